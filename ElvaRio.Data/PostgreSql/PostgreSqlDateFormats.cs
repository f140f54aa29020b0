namespace ElvaRio.Data.PostgreSql
{
	/// <summary>
	/// ISO patterns: PostgreSQL's MON reads English month names only, while .NET's MMM follows the culture.
	/// </summary>
	public class PostgreSqlDateFormats : DateFormats
	{
		public PostgreSqlDateFormats()
		{
			_DB_DATE_FORMAT_STRING = "YYYY-MM-DD";
			_DB_DATETIME_FORMAT_STRING = "YYYY-MM-DD HH24:MI:SS";
			_DB_DATE_FORMAT = "yyyy-MM-dd";
			_DB_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
		}
	}
}
