using System.Globalization;

namespace ElvaRio.Common
{
	public static class Conversion
	{
		/// <summary>
		/// The number in the text (current culture), or 0 when it holds none.
		/// </summary>
		public static double ToDouble(string value)
		{
			double d;
			return double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
		}
	}
}
