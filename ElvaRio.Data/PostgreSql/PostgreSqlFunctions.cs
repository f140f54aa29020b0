namespace ElvaRio.Data.PostgreSql
{
	public class PostgreSqlFunctions : DBFunctions
	{
		public PostgreSqlFunctions()
		{
			_dbDateFunction = "now()";
		}

		public override string IsNull(string columnOrValue, string alt_columnOrValue)
		{
			return string.Format("COALESCE({0}, {1})", columnOrValue, alt_columnOrValue);
		}

		/// <summary>
		/// nextval('name'); the connection's GetAutoNumber (lastval()) then gives the value.
		/// </summary>
		public override string GetSequenceNextValue(string sequenceName)
		{
			return string.Format("nextval('{0}')", sequenceName);
		}
	}
}
