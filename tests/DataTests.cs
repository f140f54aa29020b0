/*
 * Tests the PostgreSQL data layer directly. It covers PostgreSqlConnection queries, transactions
 * and SQL helpers, PostgreSqlStructure schema changes and lookups, parsing by DBKeywords and
 * INISetting, and failed queries being logged instead of thrown. Each test instance opens its own
 * connection in the constructor and closes it in Dispose. The write tests remove the rows they add
 * and use negative employee ids so they stay apart from the seeded rows.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ElvaRio.Common;
using ElvaRio.Common.Log;
using ElvaRio.Data;
using ElvaRio.Data.PostgreSql;
using Xunit;

namespace ElvaRio.Tests
{
    // Against the elvario database that scripts/services.sh creates from ElvaRio/Database/ElvaRio.sql.
    public class DataTests : IDisposable
    {
        const string Cs = "Host=127.0.0.1;Port=5432;Database=elvario;Username=elvario;Password=elvario";
        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, so every test runs
        /// on its own open connection.
        /// </summary>
        readonly PostgreSqlConnection _con = new PostgreSqlConnection(Cs);

        public DataTests() { _con.Open(); }

        public void Dispose() { _con.Close(); }

        [Fact]
        public void Connection_reads_and_writes_rows()
        {
            DataTable dt = _con.ExecuteDataTable("SELECT employee_id, first_name, last_name FROM employees WHERE manager_id = 145 ORDER BY 1");
            // GetStringData reads by column name or by index; both forms are used on the two rows
            // for manager 145, ordered by id.
            Assert.Equal(new[] { "Peter", "राम" }, new[] { DBConnectionBase.GetStringData(dt.Rows[0], "first_name"), DBConnectionBase.GetStringData(dt.Rows[1], 1) });
            Assert.Equal(150, DBConnectionBase.GetIntegerData(dt.Rows[0], "employee_id"));
            // Two statements in one command give two tables in the DataSet, in statement order.
            DataSet ds = _con.ExecuteDataSet("SELECT job_title FROM jobs1 WHERE job_id = 3; SELECT department_name FROM departments WHERE department_id = 20");
            Assert.Equal("Programmer|IT", ds.Tables[0].Rows[0][0] + "|" + ds.Tables[1].Rows[0][0]);
            Assert.Equal("शर्मा", _con.ExecuteScalar("SELECT last_name FROM employees WHERE employee_id = 160"));
            // DBDateFunction is inserted as unquoted SQL text. The row with id -1 is removed on
            // the next line.
            Assert.Equal(1, _con.ExecuteNonQuery("INSERT INTO employees_salary_change_log VALUES (-1, " + _con.DBFunctions.DBDateFunction + ", 100)"));
            Assert.Equal(1, _con.ExecuteNonQuery("DELETE FROM employees_salary_change_log WHERE employee_id = -1"));
            object next = _con.ExecuteScalar("SELECT nextval('employees_seq')");
            // GetAutoNumber must equal the number nextval has just given on this connection, so
            // calling it does not take a further number from employees_seq.
            Assert.Equal(Convert.ToInt32(next), _con.GetAutoNumber());
            // The reader is disposed by the using after its single Read.
            using (IDataReader reader = _con.ExecuteDataReader("SELECT first_name FROM employees WHERE employee_id = 160"))
                Assert.Equal("राम", reader.Read() ? reader.GetString(0) : null);
        }

        [Fact]
        public void Dispose_closes_the_open_connection()
        {
            var con = new PostgreSqlConnection(Cs);
            con.Open();
            // The inner IDbConnection is kept before Dispose so its state can still be checked
            // afterwards.
            IDbConnection inner = con.Connection;
            con.Dispose();
            Assert.Equal(ConnectionState.Closed, inner.State);
        }

        [Theory]
        [InlineData(true, 1L)]
        [InlineData(false, 0L)]
        public void Transaction_commits_or_rolls_back(bool commit, long expected)
        {
            // The insert runs on _con while the transaction is open, and the count after commit or
            // rollback shows whether the row was kept. count(*) is bigint, hence the long expected
            // values, and the closing delete removes a committed row.
            IDbTransaction tr = _con.BeginTransaction();
            _con.ExecuteNonQuery("INSERT INTO employees_salary_change_log VALUES (-2, now(), 1)");
            if (commit) _con.CommitTransaction(tr); else _con.RollbackTransaction(tr);
            Assert.Equal(expected, _con.ExecuteScalar("SELECT count(*) FROM employees_salary_change_log WHERE employee_id = -2"));
            _con.ExecuteNonQuery("DELETE FROM employees_salary_change_log WHERE employee_id = -2");
        }

        [Theory]
        [InlineData("date", "2024-03-05 10:20:30", "2024-03-05 00:00:00")]
        [InlineData("datetime", "2024-03-05 10:20:30", "2024-03-05 10:20:30")]
        [InlineData("date", "", null)]
        [InlineData("isnull", "NULL", "7")]
        [InlineData("isnull", "3", "3")]
        public void Sql_expressions_evaluate_in_postgresql(string kind, string value, string expected)
        {
            // kind picks the helper. GetDBDate drops the time part, GetDBDateTime keeps it, and an
            // empty date gives NULL. IsNull returns "7" only when the first value is NULL.
            string sql = kind == "date" ? _con.GetDBDate(value) : kind == "datetime" ? _con.GetDBDateTime(value) : _con.DBFunctions.IsNull(value, "7");
            object result = _con.ExecuteScalar("SELECT " + sql);
            // Dates are formatted to fixed text and DBNull becomes null, so every row compares
            // strings.
            Assert.Equal(expected, result is DateTime ? ((DateTime)result).ToString("yyyy-MM-dd HH:mm:ss") : result is DBNull ? null : result.ToString());
        }

        [Fact]
        public void Structure_creates_checks_and_drops_a_table_and_columns()
        {
            using (PostgreSqlStructure st = new PostgreSqlStructure(new PostgreSqlConnection(Cs)))
            {
                // The table is dropped first so the test starts clean even if a previous run
                // stopped partway.
                st.DropTable("DATA_TEST_T");
                Assert.True(st.CreateTable("DATA_TEST_T", "CREATE TABLE DATA_TEST_T (ID integer CONSTRAINT DATA_TEST_PK PRIMARY KEY)"));
                // CreateTable returns false for a table name that already exists.
                Assert.False(st.CreateTable("DATA_TEST_T", "CREATE TABLE DATA_TEST_T (ID integer)"));
                Assert.True(st.DoesConstraintExists("DATA_TEST_PK", "DATA_TEST_T"));
                Assert.True(st.AddNumberColumn("DATA_TEST_T", "AMOUNT", 8, 2));
                Assert.True(st.DoesNumberColumnExists("DATA_TEST_T", "AMOUNT", 8, 2));
                // DoesNumberColumnExists also matches precision, so asking for 9,2 fails on the
                // 8,2 column.
                Assert.False(st.DoesNumberColumnExists("DATA_TEST_T", "AMOUNT", 9, 2));
                Assert.True(st.AddColumn("DATA_TEST_T", "STAMP", st.DateType));
                // The column added with st.DateType is found when asked for as datetime.
                Assert.True(st.DoesColumnExists("DATA_TEST_T", "STAMP", "datetime"));
                Assert.True(st.AddVarchar2Column("DATA_TEST_T", "NAME", 20));
                Assert.True(st.AlterColumn("DATA_TEST_T", "NAME", "varchar(40)"));
                Assert.True(st.DoesVarchar2ColumnExists("DATA_TEST_T", "NAME", 40));
                Assert.True(st.DropColumn("DATA_TEST_T", "NAME", null));
                Assert.False(st.DoesColumnExists("DATA_TEST_T", "NAME"));
                // Adding a column to a table that does not exist returns false instead of
                // throwing.
                Assert.False(st.AddColumn("DATA_TEST_MISSING", "X", "integer"));
                st.DropTable("DATA_TEST_T");
                Assert.False(st.DoesTableExists("DATA_TEST_T"));
            }
        }

        [Theory]
        [InlineData("EMPLOYEES", "TABLE", true)]
        [InlineData("jobs1", "VIEW", true)]
        [InlineData("jobs1", "TABLE", false)]
        [InlineData("employees_seq", "SEQUENCE", true)]
        [InlineData("departments", "", true)]
        [InlineData("no_such_object", "", false)]
        public void Structure_finds_objects_by_name_and_type(string name, string type, bool expected)
        {
            // An empty type matches any kind of object. jobs1 is found as a VIEW but not as a
            // TABLE, and the upper-case EMPLOYEES still matches.
            using (PostgreSqlStructure st = new PostgreSqlStructure(new PostgreSqlConnection(Cs)))
                Assert.Equal(expected, st.DoesObjectExists(name, type));
        }

        [Fact]
        public void DBKeywords_reads_types_from_the_embedded_resource()
        {
            // The ini file next to the application is deleted, so DBKeywords must read the copy
            // embedded in the assembly.
            File.Delete(Path.Combine(Application.StartupPath, "ElvaRio.Resources", "ElvaRio.Data.Keywords.ini"));
            DBKeywords kw = new DBKeywords(typeof(DBKeywords).Assembly);
            // datetime maps to timestamp, both varchar and nvarchar map to varchar, and the date
            // function is now().
            Assert.Equal("timestamp|varchar|varchar|now()", kw.DataTypes["datetime"] + "|" + kw.DataTypes["varchar"] + "|" + kw.DataTypes["nvarchar"] + "|" + kw.Misc["DateFunction"]);
        }

        [Theory]
        [InlineData("utf-8", false)]
        [InlineData("utf-16", true)]
        public void INISetting_reads_sections_keys_and_encoding(string encoding, bool caseSensitive)
        {
            string path = Path.GetTempFileName();
            // The text starts with a comment line, has spaces around one equals sign, and has a
            // value that itself contains '='. It is written in the encoding under test.
            File.WriteAllText(path, "; comment\n[Main]\nKey = Value\n[Other]\nName=राम=x\n", Encoding.GetEncoding(encoding));
            INISetting ini = new INISetting(path) { IsKeyCaseSensetive = caseSensitive };
            ini.Load();
            // The temp file is deleted before the asserts, so it is removed even when an assert
            // fails.
            File.Delete(path);
            // Encode reports the encoding Load detected; the utf-16 row relies on the byte order
            // mark File.WriteAllText writes.
            Assert.Equal(encoding, ini.Encode.WebName);
            // Only the first '=' splits key from value, and the spaces around it are trimmed.
            Assert.Equal("Value|राम=x", ini.Settings["Main"]["Key"] + "|" + ini.Settings["Other"]["Name"]);
            // When keys are not case sensitive, the lower-case section name and the upper-case key
            // both resolve.
            Assert.Equal(!caseSensitive, ini.Settings.ContainsKey("main") && ini.Settings["Main"].ContainsKey("KEY"));
        }

        [Theory]
        [InlineData("table")]
        [InlineData("scalar")]
        [InlineData("nonquery")]
        public void Failed_query_is_logged_not_thrown(string method)
        {
            string sql = "SELECT * FROM no_such_table_" + method;
            // Each Execute method catches the failure: the table method gives an empty table, the
            // scalar method null, and the non-query method -1.
            object result = method == "table" ? _con.ExecuteDataTable(sql).Rows.Count : method == "scalar" ? _con.ExecuteScalar(sql) : _con.ExecuteNonQuery(sql);
            Assert.Equal(method == "table" ? 0 : method == "scalar" ? null : (object)-1, result);
            // The PostgreSQL error text naming the missing table must reach the log.
            Assert.Contains("relation \"no_such_table_" + method + "\" does not exist", Support.Log());
        }

        [Fact]
        public void Unreachable_database_gives_the_open_error()
        {
            PostgreSqlConnection con = new PostgreSqlConnection(Cs.Replace("Password=elvario", "Password=wrong"));
            // The open failure surfaces as a plain Exception with a fixed message, while the
            // server's own message goes to the log.
            Assert.Equal("Error while opening DB.", Assert.Throws<Exception>(() => con.Open()).Message);
            Assert.Contains("password authentication failed", Support.Log());
        }
    }
}
