namespace ElvaRio.Data
{
	#region DBFunctions Class

	/// <summary>
	/// 
	/// </summary>
	public class DBFunctions
	{

		#region Protected member variable

		/// <summary>
		/// 
		/// </summary>
		protected string _dbDateFunction = string.Empty;

		#endregion

		#region Default Constructor(s)

		/// <summary>
		/// 
		/// </summary>
		public DBFunctions()
		{

		}

		#endregion

		#region Public Properties

		/// <summary>
		/// 
		/// </summary>
		public string DBDateFunction
		{
			// This is read-only here and stays empty unless a derived class sets the protected
			// field.
			get { return _dbDateFunction; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 
		/// </summary>
		/// <param name="columnOrValue"></param>
		/// <param name="alt_columnOrValue"></param>
		/// <returns></returns>
		public virtual string IsNull(string columnOrValue, string alt_columnOrValue)
		{
			// The base returns an empty string. Derived classes build the database's
			// null-replacement expression from the two arguments.
			return string.Empty;
		}

		/// <summary>
		/// The expression that takes a sequence's next value into an INSERT (here Oracle's form).
		/// </summary>
		public virtual string GetSequenceNextValue(string sequenceName)
		{
			return sequenceName + ".NEXTVAL";
		}

		#endregion
	}

	#endregion
}
