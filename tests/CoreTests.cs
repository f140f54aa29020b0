/*
 * Builds SQL with QueryBuilder for select, insert, update and delete queries. Each test compares
 * the generated text character by character and then runs it against the seeded PostgreSQL
 * database through the shared Globals.Connection. Rows flattens a result table into pipe-joined
 * strings so results compare as arrays. InsertEmployee and Remove create and delete a throwaway
 * employee for the write tests. Other tests cover the clause and query events, qualifying bare
 * names with the first table's alias, the error log for a builder with no table, value writing by
 * data type, field validation, Table equality and reloading the language resource.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ElvaRio.Common.Log;
using ElvaRio.Core;
using ElvaRio.Core.Models;
using ElvaRio.Data.PostgreSql;
using ElvaRio.Language;
using Xunit;

namespace ElvaRio.Tests
{
    // Query model (002) against the seeded elvario database, through QueryBuilder as the presenters use it.
    [Collection("Database")]
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the connection is opened only once and
        /// kept in Globals for later instances. The Database collection runs the tests in that
        /// collection one at a time on this shared connection.
        /// </summary>
        public CoreTests()
        {
            if (Globals.Connection == null)
            {
                Globals.Connection = new PostgreSqlConnection("Host=127.0.0.1;Port=5432;Database=elvario;Username=elvario;Password=elvario");
                Globals.Connection.Open();
            }
        }

        static string[] Rows(DataTable dt)
        {
            // ItemArray values are joined by their ToString text, so numeric columns show their
            // database scale, as in 9000.00, and booleans show True or False.
            return dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        static ColumnBase Col(string name, DataTypes type, object value, NewIDSources source = NewIDSources.None)
        {
            // CustomValue supplies the column's value and NewIDSource says where the builder takes
            // it from. With the default None, the test rows store CustomValue as given.
            return new ColumnBase(name, type) { CustomValue = value, NewIDSource = source };
        }

        // Inserts an employee whose id is MAX + 1 and returns that id.
        static int InsertEmployee(string firstName, string lastName)
        {
            // The expected id is read as MAX(employee_id) + 1 before the insert, because the
            // builder fills the NewIdPrimaryKey column from MaxColumnValue itself. The returned id
            // matches only if no other insert lands in between.
            int id = Convert.ToInt32(Globals.Connection.ExecuteScalar("SELECT MAX(employee_id) FROM employees")) + 1;
            var qb = new QueryBuilder(QueryTypes.Add);
            qb.AddTable(new Table("EMPLOYEES", true));
            qb.AddColumn(new ColumnBase("EMPLOYEE_ID", DataTypes.Long) { ColumnKeyType = ColumnKeyTypes.NewIdPrimaryKey, NewIDSource = NewIDSources.MaxColumnValue });
            qb.AddColumn(Col("FIRST_NAME", DataTypes.Character, firstName));
            qb.AddColumn(Col("LAST_NAME", DataTypes.AnsiVarchar, lastName));
            qb.AddColumn(Col("HIRE_DATE", DataTypes.Date, new DateTime(2024, 3, 5)));
            qb.AddColumn(Col("IS_DELETED", DataTypes.Bool, false));
            // LAST_UPDATED gets no custom value. SystemDateTime has the builder fill it, which the
            // insert test checks by requiring last_updated to be non-null.
            qb.AddColumn(Col("LAST_UPDATED", DataTypes.DateTime, null, NewIDSources.SystemDateTime));
            // BuildQuery returns a StringBuilder that is passed straight to ExecuteNonQuery, and
            // exactly one row must be affected.
            Assert.Equal(1, Globals.Connection.ExecuteNonQuery(qb.BuildQuery()));
            return id;
        }

        static void Remove(int id)
        {
            Globals.Connection.ExecuteNonQuery("DELETE FROM employees WHERE employee_id = " + id);
        }

        [Fact]
        public void Select_joins_filters_groups_and_orders()
        {
            var qb = new QueryBuilder(QueryTypes.Select);
            // Two aliases of EMPLOYEES make a self join: e for the employee and m for the manager.
            // OuterJoin is written as FULL OUTER JOIN.
            Table e = qb.AddTable(new Table("EMPLOYEES", "e", true));
            Table m = qb.AddTable(new Table("EMPLOYEES", "m"));
            qb.AddJoin(new JoinClause(e, "MANAGER_ID", JoinType.Left, m, "EMPLOYEE_ID"));
            qb.AddJoin(new JoinClause(e, "DEPARTMENT_ID", JoinType.OuterJoin, qb.AddTable(new Table("DEPARTMENTS", "d")), "DEPARTMENT_ID"));
            // Names that already hold a qualifier or a function call are written as given.
            // ColumnAlias adds AS n and AS total.
            qb.AddColumn(new ColumnBase("m.FIRST_NAME", DataTypes.String));
            qb.AddColumn(new ColumnBase("count(*)", DataTypes.Int)).ColumnAlias = "n";
            qb.AddColumn(new ColumnBase("sum(e.SALARY)", DataTypes.Number)).ColumnAlias = "total";
            // As the expected text shows, Like wraps the value in % on both sides and StartsWith
            // adds % only after it. String values get the N prefix and ANSI_String values do not,
            // a false Bool is written '0', and bare names get the e alias.
            qb.AddWhere(new WhereClauseBase("FIRST_NAME", DataTypes.String, ComparisionTypes.Like, "a"));
            qb.AddWhere(new WhereClauseBase("PHONE_NUMBER", DataTypes.ANSI_String, ComparisionTypes.StartsWith, "5"));
            qb.AddWhere(new WhereClauseBase("IS_DELETED", DataTypes.Bool, ComparisionTypes.Equals, false));
            // AddSubClause joins its condition to this one with AND inside brackets.
            qb.AddWhere(new WhereClauseBase("SALARY", DataTypes.Number, ComparisionTypes.GreaterThanEquals, 4000))
              .AddSubClause(new WhereClauseBase("MANAGER_ID", DataTypes.Int, ComparisionTypes.GreaterThanEquals, 1));
            qb.AddGroupBy(new GroupByClause("m.FIRST_NAME"));
            qb.AddHaving(new WhereClauseBase("sum(e.SALARY)", DataTypes.Number, ComparisionTypes.GreaterThanEquals, 9000));
            // Giving OrderByClause the m table qualifies the name with m instead of the first
            // table's alias.
            qb.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Ascending, m));

            string sql = qb.BuildQuery().ToString();

            // The expected text keeps the builder's exact layout, including the tab after the
            // GROUP BY and ORDER BY lists, so any change in whitespace fails this test.
            Assert.Equal("SELECT \n\tm.FIRST_NAME,\n\tcount(*) AS n,\n\tsum(e.SALARY) AS total"
                + "\nFROM EMPLOYEES e\n\t LEFT JOIN EMPLOYEES m ON e.MANAGER_ID = m.EMPLOYEE_ID"
                + "\n\t FULL OUTER JOIN DEPARTMENTS d ON e.DEPARTMENT_ID = d.DEPARTMENT_ID"
                + "\nWHERE e.FIRST_NAME LIKE N'%a%'\n\tAND e.PHONE_NUMBER LIKE '5%'\n\tAND e.IS_DELETED = '0'"
                + "\n\tAND (e.SALARY >= 4000 AND e.MANAGER_ID >= 1)"
                + "\nGROUP BY m.FIRST_NAME\n\t\nHAVING sum(e.SALARY) >= 9000\nORDER BY m.FIRST_NAME ASC\n\t", sql);
            // Only groups whose salary sum reaches 9000 remain, ordered by the manager's first
            // name.
            Assert.Equal(new[] { "Nancy|1|9000.00", "Neena|2|21008.00", "Steven|1|17000.00" }, Rows(Globals.Connection.ExecuteDataTable(sql)));
        }

        [Fact]
        public void Insert_takes_max_plus_one_and_keeps_devanagari_and_quotes()
        {
            // A Devanagari first name and an apostrophe in the last name check Unicode storage and
            // quote doubling through the insert.
            int id = InsertEmployee("सीता", "O'Neil");
            try
            {
                // Requiring last_updated IS NOT NULL shows SystemDateTime filled that column. The
                // hire date is read back through to_char so the comparison does not depend on date
                // formatting.
                Assert.Equal(new[] { "सीता|O'Neil|2024-03-05|False" },
                    Rows(Globals.Connection.ExecuteDataTable("SELECT first_name, last_name, to_char(hire_date, 'YYYY-MM-DD'), is_deleted FROM employees WHERE employee_id = " + id + " AND last_updated IS NOT NULL")));
            }
            finally { Remove(id); }
        }

        [Fact]
        public void Update_sets_columns_of_the_row_in_where()
        {
            int id = InsertEmployee("Hari", "Old");
            try
            {
                var qb = new QueryBuilder(QueryTypes.Edit);
                qb.AddTable(new Table("EMPLOYEES", "e", true));
                // The PrimaryKey column does not appear in SET, as the expected text shows; the
                // WHERE clause below selects the row.
                qb.AddColumn(new ColumnBase("EMPLOYEE_ID", DataTypes.Int) { ColumnKeyType = ColumnKeyTypes.PrimaryKey, CustomValue = id });
                qb.AddColumn(Col("LAST_NAME", DataTypes.ANSI_String, "New"));
                qb.AddColumn(Col("SALARY", DataTypes.Decimal, 1234.5m));
                qb.AddColumn(Col("IS_DELETED", DataTypes.Bool, true));
                // As DeletePresenter's soft delete writes LAST_UPDATED: the date function as it is.
                qb.AddColumn(Col("LAST_UPDATED", DataTypes.Date, Globals.Connection.DBFunctions.DBDateFunction, NewIDSources.CustomValue));
                // The WHERE column is typed Decimal while the id is an int. The number is written
                // bare either way.
                qb.AddWhere(new WhereClauseBase("EMPLOYEE_ID", DataTypes.Decimal, ComparisionTypes.Equals, id));
                // last_updated is cleared first, so the final check can only pass if this UPDATE
                // set it again.
                Globals.Connection.ExecuteNonQuery("UPDATE employees SET last_updated = NULL WHERE employee_id = " + id);

                StringBuilder sql = qb.BuildQuery();

                // The decimal 1234.5m is written as 1234.5 and true as '1'. No alias appears in
                // the UPDATE even though the table was given alias e.
                Assert.Equal(string.Format("UPDATE EMPLOYEES\nSET LAST_NAME = 'New'\n\t, SALARY = 1234.5\n\t, IS_DELETED = '1'\n\t, LAST_UPDATED = now()\n\t\nWHERE EMPLOYEE_ID = {0}", id), sql.ToString());
                Assert.Equal(1, Globals.Connection.ExecuteNonQuery(sql));
                Assert.Equal(new[] { "Hari|New|1234.50|True" },
                    Rows(Globals.Connection.ExecuteDataTable("SELECT first_name, last_name, salary, is_deleted FROM employees WHERE last_updated IS NOT NULL AND employee_id = " + id)));
            }
            finally { Remove(id); }
        }

        [Fact]
        public void Delete_removes_the_row_in_where()
        {
            int id = InsertEmployee("Gone", "Soon");
            var qb = new QueryBuilder(QueryTypes.Delete);
            qb.AddTable(new Table("EMPLOYEES", "e", true));
            qb.AddWhere(new WhereClauseBase("EMPLOYEE_ID", DataTypes.Int, ComparisionTypes.Equals, id));

            Assert.Equal(1, Globals.Connection.ExecuteNonQuery(qb.BuildQuery()));
            // PostgreSQL returns count(*) as bigint, so the expected value is a long 0. No
            // try/finally is needed because the delete under test removes the row itself.
            Assert.Equal(0L, Globals.Connection.ExecuteScalar("SELECT count(*) FROM employees WHERE employee_id = " + id));
        }

        [Fact]
        public void Clause_and_query_events_replace_the_text()
        {
            var qb = new QueryBuilder(QueryTypes.Select);
            qb.AddTable(new Table("EMPLOYEES", "e", true));
            qb.AddColumn(new ColumnBase("FIRST_NAME", DataTypes.String));
            qb.AddWhere(new WhereClauseBase("EMPLOYEE_ID", DataTypes.Int, ComparisionTypes.Equals, 100));
            // WhereClauseCreated replaces the generated condition text. QueryCreated receives the
            // finished query and appends to it, so both handlers run during BuildQuery.
            qb.WhereClauseCreated += (s, a) => a.QueryClause = new StringBuilder("e.EMPLOYEE_ID IN (100, 101)");
            qb.QueryCreated += (s, a) => a.Query = new StringBuilder(a.Query + "\nORDER BY 1 DESC LIMIT 1");

            string sql = qb.BuildQuery().ToString();

            Assert.Equal("SELECT \n\te.FIRST_NAME\nFROM EMPLOYEES e\nWHERE e.EMPLOYEE_ID IN (100, 101)\nORDER BY 1 DESC LIMIT 1", sql);
            Assert.Equal(new[] { "Steven" }, Rows(Globals.Connection.ExecuteDataTable(sql)));
        }

        [Fact]
        public void Columns_without_table_fall_back_to_the_first_table()
        {
            var qb = new QueryBuilder(QueryTypes.Select);
            // The column, the where clause and the order-by give no table, yet all three are
            // qualified with x, the alias of the first table.
            qb.AddTable(new Table("EMPLOYEES", "x"));
            qb.AddColumn(new ColumnBase("FIRST_NAME", DataTypes.String));
            qb.AddWhere(new WhereClauseBase("MANAGER_ID", DataTypes.Int, ComparisionTypes.Equals, 145));
            // A null table in OrderByClause falls back to the first table in the same way.
            qb.AddOrderBy(new OrderByClause("FIRST_NAME", SortTypes.Descending, null));

            string sql = qb.BuildQuery().ToString();

            Assert.Equal("SELECT \n\tx.FIRST_NAME\nFROM EMPLOYEES x\nWHERE x.MANAGER_ID = 145\nORDER BY x.FIRST_NAME DESC\n\t", sql);
            // Descending order on first name puts the Devanagari name before the Latin one in this
            // database.
            Assert.Equal(new[] { "राम", "Peter" }, Rows(Globals.Connection.ExecuteDataTable(sql)));
        }

        [Theory]
        [InlineData(QueryTypes.Select)]
        [InlineData(QueryTypes.Insert)]
        [InlineData(QueryTypes.Update)]
        [InlineData(QueryTypes.Delete)]
        public void Query_without_table_is_logged_and_empty(QueryTypes type)
        {
            var qb = new QueryBuilder(type);
            qb.AddWhere(new WhereClauseBase("FIRST_NAME", DataTypes.String, ComparisionTypes.Equals, "x"));
            // The log length is taken before building so that only the text written after it is
            // searched. Math.Min covers a log that is shorter than the stored length.
            long logLength = File.Exists(LogTrace.LogFilePath) ? new FileInfo(LogTrace.LogFilePath).Length : 0;

            // No table was added, so BuildQuery returns empty text and writes an error rather than
            // throwing.
            Assert.Equal("", qb.BuildQuery().ToString());
            string log = Support.Log();
            Assert.Contains("[ERROR] QueryBuilder.BuildQuery", log.Substring((int)Math.Min(logLength, log.Length)));
        }

        [Theory]
        [InlineData(QueryTypes.Select, "", true, "WHERE x.MANAGER_ID >= 1")]
        [InlineData(QueryTypes.Select, "", false, "")]
        [InlineData(QueryTypes.Delete, "5", true, "WHERE (MANAGER_ID = 5 AND MANAGER_ID >= 1)")]
        public void Empty_value_adds_no_condition_and_only_select_qualifies(QueryTypes type, string value, bool withSubClause, string expectedWhere)
        {
            // For Select, an empty value adds no condition. The sub clause alone stays and is
            // qualified with x, and with no sub clause the WHERE goes away. For Delete the names
            // are not qualified, and the value 5 gives the bracketed AND form.
            var qb = new QueryBuilder(type);
            qb.AddTable(new Table("EMPLOYEES", "x", true));
            if (type == QueryTypes.Select)
                qb.AddColumn(new ColumnBase("FIRST_NAME", DataTypes.String));
            WhereClauseBase wc = qb.AddWhere(new WhereClauseBase("MANAGER_ID", DataTypes.Int, ComparisionTypes.Equals, value));
            if (withSubClause)
                wc.AddSubClause(new WhereClauseBase("MANAGER_ID", DataTypes.Int, ComparisionTypes.GreaterThanEquals, 1));

            string sql = qb.BuildQuery().ToString();

            // The text from WHERE to the end is compared, or an empty string when the query has no
            // WHERE line.
            Assert.Equal(expectedWhere, sql.Contains("\nWHERE ") ? sql.Substring(sql.IndexOf("WHERE ")) : "");
        }

        class Unconvertible : ColumnBase
        {
            public Unconvertible() : base("SALARY", DataTypes.Double) { }
            /// <summary>
            /// double.Parse throws a FormatException here, so this column can never take its value.
            /// </summary>
            public override void SetValue() { CustomValue = double.Parse("12a"); }
        }

        [Fact]
        public void Field_that_cannot_take_its_input_is_invalid_with_the_error_as_message()
        {
            var columns = new ColumnListBase<ColumnBase> { new ColumnBase("FIRST_NAME", DataTypes.String), new Unconvertible() };

            // AreAllFieldsValid reports false instead of throwing, and ErrorMsg carries the
            // exception's message, which for a parse failure contains "format".
            Assert.False(columns.AreAllFieldsValid());
            Assert.Contains("format", columns.ErrorMsg);
        }

        [Fact]
        public void Tables_are_equal_by_name_and_alias_and_never_equal_null()
        {
            var e = new Table("EMPLOYEES", "e", true);

            // Equality compares name and alias only. The first pair differs in the true flag yet
            // is equal, null gives false, and a null alias does not equal e.
            Assert.True(e.Equals(new Table("EMPLOYEES", "e")));
            Assert.False(e.Equals(null));
            Assert.False(new Table("EMPLOYEES", null).Equals(e));
        }

        [Theory]
        [InlineData(DataTypes.String, "it's", "N'it''s'")]
        [InlineData(DataTypes.ANSI_String, "it's", "'it''s'")]
        [InlineData(DataTypes.String, null, "NULL")]
        [InlineData(DataTypes.Integer, "", "NULL")]
        [InlineData(DataTypes.Double, 12.5, "12.5")]
        [InlineData(DataTypes.Bool, true, "'1'")]
        [InlineData(DataTypes.Year, "2024-03-05", "to_date('2024-03-05', 'YYYY-MM-DD')")]
        public void Values_are_written_by_data_type(DataTypes type, object value, string expected)
        {
            // Strings are quoted with inner quotes doubled, and only String gets the N prefix.
            // Null or empty becomes NULL, a double stays bare, true becomes '1', and the Year text
            // is wrapped in to_date. The third argument is false in every row.
            Assert.Equal(expected, ColumnBase.GetDBValue(type, value, false));
        }

        [Fact]
        public void Language_file_holds_the_keys_the_code_reads()
        {
            Globals.Initialize();
            LangResource first = Globals.LangResource;
            // Assigning LangSetting its own value must still load a new LangResource object, so
            // reassigning the setting reloads the language file.
            Globals.LangSetting = Globals.LangSetting;

            Assert.NotSame(first, Globals.LangResource);
            // A button caption, an error text and the font size are read to show the file was
            // parsed into its sections.
            Assert.Equal("OK", Globals.LangResource.Common["button_ok"]);
            Assert.NotEmpty(Globals.LangResource.Error["db_operation_failed"]);
            Assert.Equal(8.25f, Globals.LangResource.Font.Size);
        }
    }
}
