using System.Globalization;

namespace ElvaRio.Common
{
	public static class Validation
	{
		/// <summary>
		/// True when the text is a number in the current culture (sign, thousands and decimal separators allowed).
		/// </summary>
		public static bool IsNumeric(string value)
		{
			double d;
			return value != null && double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
		}
	}
}
