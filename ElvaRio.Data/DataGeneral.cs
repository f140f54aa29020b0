/*
 * Helpers that tolerate null and clear or dispose ADO.NET objects and collections. In the by-value
 * overloads, the final null assignment only clears the parameter, so the caller's variable still
 * holds the disposed object; the ref overloads also clear the caller's variable.
 */
using System;
using System.Collections;
using System.Data;

namespace ElvaRio.Data
{
	#region DataGeneral Class

	/// <summary>
	/// 
	/// </summary>
	public static class DataGeneral
	{

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dt"></param>
		public static void DisposeObject(DataTable dt)
		{
			if (dt != null)
			{
				if (dt.Rows != null)
					dt.Rows.Clear();

				dt.Clear();
				dt.Dispose();
				dt = null;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataRdr"></param>
		public static void DisposeObject(IDataReader dataRdr)
		{
			if (dataRdr != null)
			{
				dataRdr.Close();
				dataRdr.Dispose();
				dataRdr = null;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="cmd"></param>
		public static void DisposeObject(IDbCommand cmd)
		{
			if (cmd != null)
			{
				// CommandText is emptied before Dispose so the SQL text is no longer held by the
				// command object.
				cmd.CommandText = string.Empty;
				cmd.Dispose();
				cmd = null;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="arr"></param>
		public static void DisposeObject(ref byte[] arr)
		{
			if (arr != null)
			{
				// The bytes are zeroed before the reference is dropped, so the caller's array no
				// longer holds its content.
				Array.Clear(arr, 0, arr.Length);
				arr = null;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="arrList"></param>
		public static void DisposeObject(ref ArrayList arrList)
		{
			if (arrList != null)
			{
				arrList.Clear();
				arrList = null;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="objArr"></param>
		public static void DisposeObject(ref object[] objArr)
		{
			if (objArr != null)
			{
				objArr = null;
			}
		}

	}

	#endregion
}
