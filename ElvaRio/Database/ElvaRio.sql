-- ElvaRio demo HR database for PostgreSQL (UTF8, so text columns hold Devanagari too): schema and
-- seed data. Re-runnable: it drops what it creates first. Names are unquoted, so EMPLOYEES and
-- employees are one table. Run as the owner, e.g.
--   PGPASSWORD=elvario psql -h 127.0.0.1 -U elvario elvario -f ElvaRio/Database/ElvaRio.sql

SET client_min_messages = warning;
DROP VIEW IF EXISTS JOBS1;
DROP TABLE IF EXISTS EMPLOYEES_SALARY_CHANGE_LOG;
DROP TABLE IF EXISTS EMPLOYEES;
DROP TABLE IF EXISTS DEPARTMENTS;
DROP TABLE IF EXISTS JOBS;
DROP SEQUENCE IF EXISTS EMPLOYEES_SEQ;

CREATE TABLE JOBS (
    JOB_ID integer CONSTRAINT JOB_ID_PK PRIMARY KEY,
    JOB_TITLE varchar(35) NOT NULL,
    MIN_SALARY numeric(8,2),
    MAX_SALARY numeric(8,2)
);

-- A view of the job list.
CREATE VIEW JOBS1 AS SELECT JOB_ID, JOB_TITLE FROM JOBS;

CREATE TABLE DEPARTMENTS (
    DEPARTMENT_ID integer CONSTRAINT DEPT_ID_PK PRIMARY KEY,
    DEPARTMENT_NAME varchar(30) NOT NULL,
    MANAGER_ID integer
);

-- As in the comment in frmExample12.cs, with JOB_ID a number (the forms bind it as one), plus the
-- soft-delete columns.
CREATE TABLE EMPLOYEES (
    EMPLOYEE_ID integer CONSTRAINT EMPLOYEE_ID_PK PRIMARY KEY,
    FIRST_NAME varchar(20),
    LAST_NAME varchar(25),
    EMAIL varchar(25),
    PHONE_NUMBER varchar(20),
    HIRE_DATE timestamp,
    JOB_ID integer,
    SALARY numeric(8,2),
    COMMISSION_PCT numeric(2,2),
    MANAGER_ID integer,
    DEPARTMENT_ID integer,
    IS_DELETED boolean NOT NULL DEFAULT false,
    LAST_UPDATED timestamp
);

-- New employee ids; starts past the seed rows.
CREATE SEQUENCE EMPLOYEES_SEQ START WITH 1000;

CREATE TABLE EMPLOYEES_SALARY_CHANGE_LOG (
    EMPLOYEE_ID integer NOT NULL,
    CHANGED_DATE timestamp NOT NULL,
    SALARY numeric(8,2)
);

INSERT INTO JOBS (JOB_ID, JOB_TITLE, MIN_SALARY, MAX_SALARY) VALUES
    (1, 'President', 20000, 40000),
    (2, 'Administration Vice President', 15000, 30000),
    (3, 'Programmer', 4000, 10000),
    (4, 'Accountant', 4200, 9000),
    (5, 'Sales Representative', 3000, 8000),
    (6, 'Stock Clerk', 2000, 5000);

INSERT INTO DEPARTMENTS (DEPARTMENT_ID, DEPARTMENT_NAME, MANAGER_ID) VALUES
    (10, 'Executive', 100),
    (20, 'IT', 103),
    (30, 'Finance', 108),
    (40, 'Sales', 145),
    (50, 'Shipping', 120);

INSERT INTO EMPLOYEES (EMPLOYEE_ID, FIRST_NAME, LAST_NAME, EMAIL, PHONE_NUMBER, HIRE_DATE, JOB_ID, SALARY, COMMISSION_PCT, MANAGER_ID, DEPARTMENT_ID) VALUES
    (100, 'Steven', 'King', 'SKING', '515.123.4567', '2003-06-17', 1, 24000, NULL, NULL, 10),
    (101, 'Neena', 'Kochhar', 'NKOCHHAR', '515.123.4568', '2005-09-21', 2, 17000, NULL, 100, 10),
    (103, 'Alexander', 'Hunold', 'AHUNOLD', '590.423.4567', '2006-01-03', 3, 9000, NULL, 101, 20),
    (104, 'Bruce', 'Ernst', 'BERNST', '590.423.4568', '2007-05-21', 3, 6000, NULL, 103, 20),
    (107, 'Diana', 'Lorentz', 'DLORENTZ', '590.423.5567', '2007-02-07', 3, 4200, NULL, 103, 20),
    (108, 'Nancy', 'Greenberg', 'NGREENBE', '515.124.4569', '2002-08-17', 4, 12008, NULL, 101, 30),
    (109, 'Daniel', 'Faviet', 'DFAVIET', '515.124.4169', '2002-08-16', 4, 9000, NULL, 108, 30),
    (120, 'Matthew', 'Weiss', 'MWEISS', '650.123.1234', '2004-07-18', 6, 8000, NULL, 100, 50),
    (125, 'Julia', 'Nayer', 'JNAYER', '650.124.1214', '2005-07-16', 6, 3200, NULL, 120, 50),
    (145, 'John', 'Russell', 'JRUSSEL', '011.44.1344.429268', '2004-10-01', 5, 14000, 0.40, 100, 40),
    (150, 'Peter', 'Tucker', 'PTUCKER', '011.44.1344.129268', '2005-01-30', 5, 10000, 0.30, 145, 40),
    (160, 'राम', 'शर्मा', 'RSHARMA', '977.1.4412345', '2008-04-14', 5, 4800, 0.10, 145, 40);
