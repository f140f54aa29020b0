/*
 * Carries one grid cell's row, column, text and column data type to BeforeSettingCellText
 * handlers. A handler may replace CellText, and GridLoader then writes the returned text into the
 * cell.
 */
using System;
using FlexCell;
using ElvaRio.Core.Models;

namespace ElvaRio.WinForms.Models
{
	public class BeforeSettingCellTextEventArgs : EventArgs
	{
		#region .Fields.
		private int _row = 0;
		private int _col = 0;
		private string  _cellText = string.Empty;
        /// <summary>
        /// The constructor does not set this, so it stays Unknown unless assigned. GridLoader
        /// assigns it before each raise.
        /// </summary>
        private DataTypes _dataType = DataTypes.Unknown;
		#endregion

		#region .Constructors.
		public BeforeSettingCellTextEventArgs(int row, int col,string cellText)
		{
			_row = row;
			_col = col;
			_cellText = cellText;

		}
		#endregion

		#region .Properties.	
        public DataTypes  DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
		public int Row
		{
			get { return _row; }
			set { _row = value; }
		}
		public int Col
		{
			get { return _col; }
			set { _col = value; }
		}
		public string CellText
		{
			get { return _cellText; }
			set { _cellText = value; }
		}
		#endregion
	}
}
