/*
 * Checks and changes the schema of a PostgreSQL database. Existence checks run parameterised
 * count(*) queries over information_schema, limited to the current schema, through Exists. Exists
 * binds its arguments in order as p0, p1 and so on. Column changes are formatted into DDL text and
 * run through Execute, which logs the SQL and returns false when it fails. Type names go through
 * MapType before they are used.
 */
using System;
using System.Data;
using System.Reflection;

using ElvaRio.Common.Log;
using Npgsql;

namespace ElvaRio.Data.PostgreSql
{
	/// <summary>
	/// DBStructureBase for PostgreSQL: checks read information_schema of the current schema (names
	/// compared in lower case, as PostgreSQL folds unquoted names); type names pass through the
	/// DATATYPES keywords (NUMBER, datetime, varchar, nvarchar) of ElvaRio.Data.Keywords.ini.
	/// </summary>
	public class PostgreSqlStructure : DBStructureBase
	{
		/// <summary>
		/// Reads the keywords embedded in this assembly and opens the connection.
		/// </summary>
		public PostgreSqlStructure(DBConnectionBase con)
			: base(new DBKeywords(Assembly.GetExecutingAssembly()), con)
		{
		}

		public override bool DoesColumnExists(string tableName, string columnName, string dataType, int dataLength, int dataPrecision, int dataScale)
		{
			// An empty dataType, a dataLength of 0 or a dataPrecision of 0 turns off that test.
			// dataScale is compared only when dataPrecision is set. The type is lower-cased and
			// matched against either data_type or udt_name.
			return Exists("SELECT count(*) FROM information_schema.columns WHERE table_schema = current_schema()"
				+ " AND table_name = lower(@p0) AND column_name = lower(@p1) AND (@p2 = '' OR lower(@p2) IN (data_type, udt_name))"
				+ " AND (@p3 = 0 OR character_maximum_length = @p3) AND (@p4 = 0 OR (numeric_precision = @p4 AND numeric_scale = @p5))",
				tableName, columnName, dataType == null || dataType.Length == 0 ? string.Empty : MapType(dataType), dataLength, dataPrecision, dataScale);
		}

		public override bool AddColumn(string tableName, string columnName, string dataType, int dataLength, int dataPrecision, int dataScale)
		{
			string type = MapType(dataType);
			// A length takes priority over precision. For a type that MapType returns unchanged,
			// ("t","c","numeric",0,10,2) gives "ALTER TABLE t ADD c numeric(10,2)". If both length
			// and precision are 0, the bare type is used.
			if (dataLength > 0)
				type += "(" + dataLength + ")";
			else if (dataPrecision > 0)
				type += "(" + dataPrecision + "," + dataScale + ")";
			return Execute(string.Format("ALTER TABLE {0} ADD {1} {2}", tableName, columnName, type));
		}

		public override bool AlterColumn(string table, string columnName, string newDataType)
		{
			// No length or precision is appended here, so a sized type has to be passed whole in
			// newDataType.
			return Execute(string.Format("ALTER TABLE {0} ALTER COLUMN {1} TYPE {2}", table, columnName, MapType(newDataType)));
		}

		public override bool DropColumn(string table, string columnName, string newDataType)
		{
			// newDataType is ignored.
			return Execute(string.Format("ALTER TABLE {0} DROP COLUMN {1}", table, columnName));
		}

		/// <summary>
		/// objectType: TABLE, VIEW, SEQUENCE, FUNCTION or PROCEDURE; empty matches any.
		/// </summary>
		public override bool DoesObjectExists(string objectName, string objectType)
		{
			// 'BASE TABLE' is renamed to TABLE so that a TABLE query matches it; views keep the
			// type VIEW. The name is lower-cased and the type upper-cased, and a null objectType
			// becomes '' and matches any type.
			return Exists("SELECT count(*) FROM ("
				+ "SELECT table_name AS name, CASE table_type WHEN 'BASE TABLE' THEN 'TABLE' ELSE table_type END AS type FROM information_schema.tables WHERE table_schema = current_schema()"
				+ " UNION ALL SELECT sequence_name, 'SEQUENCE' FROM information_schema.sequences WHERE sequence_schema = current_schema()"
				+ " UNION ALL SELECT routine_name, routine_type FROM information_schema.routines WHERE routine_schema = current_schema()"
				+ ") o WHERE o.name = lower(@p0) AND (@p1 = '' OR o.type = upper(@p1))", objectName, objectType ?? string.Empty);
		}

		public override bool DoesTableExists(string tableName)
		{
			// Only base tables count as tables; a view of that name gives false.
			return DoesObjectExists(tableName, "TABLE");
		}

		public override bool DoesConstraintExists(string constraintName, string tableName)
		{
			return Exists("SELECT count(*) FROM information_schema.table_constraints WHERE constraint_schema = current_schema()"
				+ " AND constraint_name = lower(@p0) AND table_name = lower(@p1)", constraintName, tableName);
		}

		private string MapType(string dataType)
		{
			string type;
			// Names missing from the keyword map pass through unchanged, so native PostgreSQL type
			// names still work.
			return DataTypes.TryGetValue(dataType, out type) ? type : dataType;
		}

		private bool Exists(string sql, params object[] values)
		{
			IDataParameter[] parameters = new IDataParameter[values.Length];
			// Parameter "p" + i matches @p{i} in the SQL, so values must be given in placeholder
			// order.
			for (int i = 0; i < values.Length; i++)
				parameters[i] = new NpgsqlParameter("p" + i, values[i]);
			IDbCommand cmd = Connection.PrepareCommand(CommandType.Text, sql, parameters);
			try
			{
				// count(*) returns a bigint, hence Int64. Unlike Execute, a failing query is not
				// caught here; it propagates once the command has been disposed.
				return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
			}
			finally
			{
				DataGeneral.DisposeObject(cmd);
			}
		}

		/// <summary>
		/// Runs a DDL statement; false (and the error logged) when the database refuses it.
		/// </summary>
		private bool Execute(string sql)
		{
			IDbCommand cmd = Connection.PrepareCommand(CommandType.Text, sql, null);
			try
			{
				cmd.ExecuteNonQuery();
				// A successful statement is logged only when tracing is enabled.
				if (EnableTraceLog)
					LogTrace.WriteInfoLog(GetType().Name, "Execute", sql);
				return true;
			}
			catch (Exception e)
			{
				// A failure is always logged, with both the SQL and the exception.
				LogTrace.WriteErrorLog(GetType().Name, "Execute", sql + Environment.NewLine + e.ToString());
				return false;
			}
			finally
			{
				DataGeneral.DisposeObject(cmd);
			}
		}
	}
}
