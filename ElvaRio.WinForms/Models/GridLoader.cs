/*
 * Builds the columns of a FlexCell grid from a GridColumn list and fills its rows from a
 * DataTable. AddGridColumns must run first, because LoadDataInRow picks its formatting from the
 * column masks that AddGridColumns sets. LoadDataInGrid walks the table, calls LoadDataInRow for
 * each record and advances a progress bar. LoadDataInRow raises BeforeSettingCellText for each
 * cell so a subscriber can rewrite the text. The order of DataTable columns must match the order
 * of the column list, because cells are read by index.
 */
using System;
using FlexCell;
using ElvaRio.Core.Models;
using System.Windows.Forms;
using System.Data;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Models
{
    public class GridLoader
    {
        #region .Fields.

	    /// <summary>
	    /// Column i of this list matches DataTable column i and grid column i + 1, since grid
	    /// column 0 is the fixed column.
	    /// </summary>
	    protected ColumnListBase<GridColumn> _gridColumns = null;

	    private Grid _flexGrid = null;
	    #endregion
        #region .Constructors.

        public GridLoader(Grid flexGrid, ColumnListBase<GridColumn> gridColumns)
        {
            _flexGrid = flexGrid;
            _gridColumns = gridColumns;
        }
        #endregion

        #region .Properties.

        public Grid FlexGrid
        {
            get { return _flexGrid; }
            set { _flexGrid = value; }
        }
        #endregion

        #region .Events.

        public event BeforeSettingCellTextEventHandler BeforeSettingCellText;

        #endregion

        #region .Methods.

        /// <summary>
        /// Returns true only when at least one record was processed, including a load that was cut
        /// short. A null or empty table returns false and leaves the grid with only its fixed rows.
        /// </summary>
        public virtual bool LoadDataInGrid(CrudeProgressBar progressBar, DataTable dt)
        {
            bool status = false;
            // When called off the UI thread, this delegate runs the same method again on the
            // grid's thread and captures its result.
            SimpleDelegate mtd = delegate
            {
                status = LoadDataInGrid(progressBar, dt);
            };

            if (_flexGrid.InvokeRequired)
            {
                _flexGrid.Invoke(mtd);
                return status;
            }
            // The grid is first shrunk to its fixed rows, which drops the previous data rows. It
            // is then grown to the new record count.
            _flexGrid.Rows = _flexGrid.FixedRows;
            // For example, 50 records with one fixed row give 51 rows; a null table gives just the
            // fixed row.
            _flexGrid.Rows = (dt != null ? dt.Rows.Count : 0) + _flexGrid.FixedRows;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Layout is suspended and the grid disabled while the rows are written. Both are
                // restored at the end of this block.
                _flexGrid.SuspendLayout();
                _flexGrid.Enabled = false;

                progressBar.Max = dt.Rows.Count;
                int row = 0;
                System.Windows.Forms.Application.DoEvents();
                progressBar.IncrementBy = Config.ProgressBarIncrementBy;
                for (row = 0; row < dt.Rows.Count; row++)
                {
                    // The progress bar's Close flag stops the load between rows, such as when the
                    // user closes it.
                    if (progressBar.Close)
                    {
                        break;
                    }
                    LoadDataInRow(row + _flexGrid.FixedRows, dt.Rows[row]);

                    // The bar moves once every IncrementBy rows. With IncrementBy 10 it moves at
                    // rows 0, 10, 20 and so on, and DoEvents keeps the UI responsive at those
                    // points.
                    if (row % progressBar.IncrementBy == 0)
                    {
                        progressBar.Increment();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                if (progressBar.Close)
                {
                    // After a stop, rows that were never filled are removed. For example, breaking
                    // at row 30 with one fixed row leaves 31 rows.
                    _flexGrid.Rows = row + _flexGrid.FixedRows;
                }
                status = true;
                _flexGrid.Enabled = true;
                _flexGrid.ResumeLayout();
            }
            return status;
        }

        /// <summary>
        /// Each DataRow column colNum goes to grid column colNum + 1 in row rowNum. Numeric
        /// (Digital mask) columns keep the raw value text; other columns are formatted through
        /// ColumnBase.GetDisplayValue.
        /// </summary>
        public virtual void LoadDataInRow(int rowNum,DataRow dataRow)
        {
			string cellText = string.Empty;
            // One args object is reused for every cell in the row. Its fields are overwritten
            // before each raise.
            BeforeSettingCellTextEventArgs ed = new BeforeSettingCellTextEventArgs(0,0,string.Empty);
			
            for (int colNum = 0; colNum < _gridColumns.Count; colNum++)
            {
                cellText = string.Empty;
                // Raw text is kept here because FlexGridPrensenter's owner-draw handler formats
                // Digital-mask cells when they are painted.
                if (_flexGrid.Column(colNum + 1).Mask == MaskEnum.Digital)
                    cellText = dataRow[colNum].ToString();
                else
                    cellText = ElvaRio.Core.Models.ColumnBase.GetDisplayValue(_gridColumns[colNum].DataType, dataRow[colNum]);

                if (BeforeSettingCellText != null)
                {
                    ed.Row = rowNum;
                    ed.Col = colNum + 1;
                    ed.CellText = cellText;
                    ed.DataType = _gridColumns[colNum].DataType;
                    BeforeSettingCellText(this, ed);
                    // Whatever text the handler leaves in CellText is what gets written to the
                    // cell.
                    cellText = ed.CellText;

                    
                }
                
                _flexGrid.Cell(rowNum, colNum + 1).WrapText = _gridColumns[colNum].WrapText;
                _flexGrid.Cell(rowNum, colNum + 1).Text =cellText;
                if (_gridColumns[colNum].Font != null)
                    _flexGrid.Cell(rowNum, colNum + 1).Font = _gridColumns[colNum].Font; 
            }
           
        }

        /// <summary>
        /// With a non-blank XML layout, header text, width and cell type are not set here; the
        /// layout is applied after the masks and, when removeFirstHeader is true, header row 0 is
        /// hidden. customResourceXML must not be null.
        /// </summary>
        public void AddGridColumns(string customResourceXML, bool removeFirstHeader)
        {
            // A layout made only of whitespace counts as no layout.
            bool hasCustomXML = customResourceXML.Trim().Length > 0;


            // One extra column is added for the fixed column 0.
            _flexGrid.Cols = _gridColumns.Count + 1;
            // Existing data rows are dropped, leaving only the fixed rows.
            _flexGrid.Rows = _flexGrid.FixedRows;
            int col = 0;

            foreach (GridColumn c in _gridColumns)
            {
                col++;
                if (!hasCustomXML)
                {
                    _flexGrid.Cell(0, col).Alignment = AlignmentEnum.Centered;
                    _flexGrid.Cell(0, col).FontBold = true;
                    _flexGrid.Cell(0, col).Text = c.HeaderText;
                    _flexGrid.Column(col).CellType = CellTypeEnum.TextBox;
                    _flexGrid.Column(col).UserSortIndicator = SortIndicatorEnum.None;
                    _flexGrid.Column(col).Width = c.Width;
                }
                // Masks and alignment are set even when an XML layout is used. Number types get a
                // Digital mask and right alignment, Bool gets a checkbox column, and all other
                // types get a Text mask.
                switch (c.DataType)
                {
                    case DataTypes.BigInt:
                    case DataTypes.Decimal:
                    case DataTypes.Float:
                    case DataTypes.Int:
                    case DataTypes.Number:
                        _flexGrid.Column(col).Mask = MaskEnum.Digital;
                        _flexGrid.Column(col).Alignment = AlignmentEnum.RightCentered;
                        break;
                    case DataTypes.Bool:
                        _flexGrid.Column(col).Mask = MaskEnum.Numeric;
                        _flexGrid.Column(col).CellType = CellTypeEnum.CheckBox;
                        _flexGrid.Column(col).Alignment = AlignmentEnum.Centered;
                        break;
                    default:
                        _flexGrid.Column(col).Alignment = AlignmentEnum.LeftTopNoWrap;
                        _flexGrid.Column(col).Mask = MaskEnum.Text;
                        break;
                }
            }
            if (hasCustomXML)
            {
                // The layout is loaded after the masks, so anything it defines overrides the
                // settings made above.
                _flexGrid.LoadFromXMLString(customResourceXML);
                if (removeFirstHeader) _flexGrid.Row(0).Visible = false;
            }
        }
        #endregion
    }
}
