using System;
using System.Data;
using System.Globalization;

using Npgsql;

namespace ElvaRio.Data.PostgreSql
{
	/// <summary>
	/// DBConnectionBase for PostgreSQL (Npgsql), e.g.
	/// new PostgreSqlConnection("Host=127.0.0.1;Port=5432;Database=elvario;Username=elvario;Password=elvario").
	/// </summary>
	public class PostgreSqlConnection : DBConnectionBase
	{
		public PostgreSqlConnection(string connectionString)
			: base(connectionString)
		{
			_DBFunctions = new PostgreSqlFunctions();
			_dateFormate = new PostgreSqlDateFormats();
		}

		protected override IDbConnection GetConnection()
		{
			return new NpgsqlConnection();
		}

		protected override IDbCommand GetCommand()
		{
			return new NpgsqlCommand();
		}

		protected override System.Data.Common.DbDataAdapter GetDbDataAdapter(string commandText, IDbConnection connection)
		{
			return new NpgsqlDataAdapter(commandText, (NpgsqlConnection)connection);
		}

		/// <summary>
		/// The value the last nextval() of this session gave (a serial column's new id), or 0 when there is none.
		/// </summary>
		public override int GetAutoNumber()
		{
			object value = ExecuteScalar("SELECT lastval()");
			return value == null ? 0 : Convert.ToInt32(value);
		}

		public override string GetDBDate(object value)
		{
			return ToDBDate(value, "to_date('{0}', '{1}')", _dateFormate.DB_DATE_FORMAT, _dateFormate.DB_DATE_FORMAT_STRING);
		}

		public override string GetDBDateTime(object value)
		{
			return ToDBDate(value, "to_timestamp('{0}', '{1}')::timestamp", _dateFormate.DB_DATETIME_FORMAT, _dateFormate.DB_DATETIME_FORMAT_STRING);
		}

		/// <summary>
		/// A DateTime as it is, text parsed in the current culture; null or DBNull give DateTime's default.
		/// </summary>
		public override DateTime GetDateTime(object value)
		{
			if (value == null || value is DBNull)
				return new DateTime();
			return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
		}

		private string ToDBDate(object value, string sqlFormat, string netFormat, string dbFormat)
		{
			// No value (null, DBNull or blank text) is written as NULL.
			if (value == null || value is DBNull || value.ToString().Trim().Length == 0)
				return "NULL";
			return string.Format(sqlFormat, GetDateTime(value).ToString(netFormat, CultureInfo.InvariantCulture), dbFormat);
		}
	}
}
