/*
 * Holds two sets of date format strings as overridable, settable properties: masks written in the
 * database's own syntax (the HH24 and MI style of an Oracle TO_DATE mask) and .NET format strings
 * for DateTime.ToString and parsing. The DB_* .NET formats use MMM, which writes the abbreviated
 * month name of the current culture, so the text they produce depends on culture settings.
 */
namespace ElvaRio.Data
{
	#region DateFormate Class

	/// <summary>
	/// 
	/// </summary>
	public class DateFormats
	{
		#region Protected member variable

		/// <summary>
		/// 
		/// </summary>
		protected string _DB_DATE_FORMAT_STRING = "DD-MON-yyyy";
		/// <summary>
		/// 
		/// </summary>
		protected string _DB_DATETIME_FORMAT_STRING = "DD-MON-yyyy HH24:MI:ss";

		/// <summary>
		/// 
		/// </summary>
		protected string _DATE_FORMAT = "yyyy/MM/dd";
		/// <summary>
		/// 
		/// </summary>
		protected string _DATETIME_FORMAT = "yyyy/MM/dd HH:mm";

		/// <summary>
		/// 
		/// </summary>
		protected string _DB_DATE_FORMAT = "dd-MMM-yyyy";
		/// <summary>
		/// 
		/// </summary>
		protected string _DB_DATETIME_FORMAT = "dd-MMM-yyyy HH:mm:ss";

		#endregion

		#region Default Constructor

		/// <summary>
		/// All defaults come from the field initializers; a subclass changes them by overriding the
		/// properties or assigning the fields.
		/// </summary>
		public DateFormats()
		{

		}

		#endregion

		#region Public Properties

		public virtual string DB_DATE_FORMAT_STRING
		{
			get { return _DB_DATE_FORMAT_STRING; }
			set { _DB_DATE_FORMAT_STRING = value; }
		}

		public virtual string DB_DATETIME_FORMAT_STRING
		{
			get { return _DB_DATETIME_FORMAT_STRING; }
			set { _DB_DATETIME_FORMAT_STRING = value; }
		}

		public virtual string DATE_FORMAT
		{
			get { return _DATE_FORMAT; }
			set { _DATE_FORMAT = value; }
		}

		public virtual string DATETIME_FORMAT
		{
			get { return _DATETIME_FORMAT; }
			set { _DATETIME_FORMAT = value; }
		}

		public virtual string DB_DATE_FORMAT
		{
			get { return _DB_DATE_FORMAT; }
			set { _DB_DATE_FORMAT = value; }
		}

		public virtual string DB_DATETIME_FORMAT
		{
			get { return _DB_DATETIME_FORMAT; }
			set { _DB_DATETIME_FORMAT = value; }
		}


		#endregion
	}

	#endregion
}
