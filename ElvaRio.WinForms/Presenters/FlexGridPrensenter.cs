/*
 * Wraps a FlexCell grid with a GridLoader and turns grid input into events. Enter and double-click
 * raise GridRowSelected, and the character code 4 raises GridDeleteKeyPressed. The Delete key
 * press is suppressed. The loader's BeforeSettingCellText event is re-raised with this presenter
 * as sender. An owner-draw handler paints Digital and NumericText cells through
 * ColumnBase.GetDisplayValue, which is why the loader stores raw text in those columns.
 */
using System;
using FlexCell;
using System.Windows.Forms;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using System.Drawing;

namespace ElvaRio.WinForms.Presenters
{
    public class FlexGridPrensenter
    {
        #region .Fields.

        protected ColumnListBase<GridColumn> _gridColumns = null;
        private Grid _flexGrid = null;
        private GridLoader _gridLoader = null;
        #endregion
        #region .Constructors.

        public FlexGridPrensenter(Grid flexGrid, ColumnListBase<GridColumn> gridColumns)
        {
            _flexGrid = flexGrid;
            _gridColumns = gridColumns;
            // The fields are assigned before this check, but the exception stops construction
            // before any handler is attached.
            if (flexGrid == null)
                throw new Exception("Grid can't be null.");

            SetGridStyle();
            _gridLoader = new GridLoader(flexGrid, gridColumns);

            // Subscribers attach to this presenter's own event; the loader's event is only
            // relayed.
            _gridLoader.BeforeSettingCellText += new BeforeSettingCellTextEventHandler(gridLoader_BeforeSettingCellText);

            flexGrid.KeyPress += new Grid.KeyPressEventHandler(flexGrid_KeyPress);
            flexGrid.KeyDown += new Grid.KeyDownEventHandler(flexGrid_KeyDown);
            flexGrid.DoubleClick += new Grid.DoubleClickEventHandler(flexGrid_DoubleClick);
            
            _flexGrid.OwnerDrawCell += new Grid.OwnerDrawCellEventHandler(flexGrid_OwnerDrawCell);

        }

        #endregion

        #region .Properties.

        public Grid FlexGrid
        {
            get { return _flexGrid; }
            set { _flexGrid = value; }
        }
        
        public GridLoader GridLoader
        {
            get { return _gridLoader; }
            set { _gridLoader = value; }
        }
        #endregion

        #region .Events.

        /// <summary>
        /// Event raised when a row is selected by Enter key or double click.
        /// </summary> 
        public event EventHandler GridRowSelected;

        /// <summary>
        /// Event raised when delete key is pressed.
        /// </summary> 
        public event EventHandler GridDeleteKeyPressed;


        /// <summary>
        /// This event rasiedwhen data is loaded in FlexGrid and just before setting text value in each cells,
        /// users can override with personalized format.
        /// </summary> 
        public event BeforeSettingCellTextEventHandler BeforeSettingCellText;
        #endregion

        #region .Private Methods.

        private void SetGridStyle()
        {
           _flexGrid.SelectionMode = SelectionModeEnum.ByRow;
        }
        private void flexGrid_OwnerDrawCell(object Sender, Grid.OwnerDrawCellEventArgs e)
        {
            if (e.Graphics == null) return;

            // Row 0 and empty cells fall through to the grid's normal drawing.
            if (e.Row != 0)
            {
                if (_flexGrid.Cell(e.Row, e.Col).Text == "")
                {
                    return;
                }
                // Only Digital and NumericText columns are drawn here. Other masks are left to the
                // grid.
                if (_flexGrid.Column(e.Col).Mask == MaskEnum.Digital || _flexGrid.Column(e.Col).Mask == MaskEnum.NumericText)
                {
                    StringFormat sf = new StringFormat();

                    // The cell's alignment is matched by its enum name. Names containing RIGHT map
                    // to Near, LEFT or GENERAL map to Far, and all others map to Center.
                    if (_flexGrid.Cell(e.Row, e.Col).Alignment.ToString().ToUpper().Contains("RIGHT"))
                    {
                        sf.Alignment = StringAlignment.Near;
                    }
                    else if (_flexGrid.Cell(e.Row, e.Col).Alignment.ToString().ToUpper().Contains("LEFT") || _flexGrid.Cell(e.Row, e.Col).Alignment.ToString().ToUpper().Contains("GENERAL"))
                    {
                        sf.Alignment = StringAlignment.Far;
                    }
                    else
                    {
                        sf.Alignment = StringAlignment.Center;
                    }

                    // Grid column e.Col maps to list index e.Col - 1, because of the fixed column
                    // 0.
                    string ret = ColumnBase.GetDisplayValue(_gridColumns[e.Col - 1].DataType, _flexGrid.Cell(e.Row, e.Col).Text);

                    if (e.Graphics != null)
                    {
                        using (SolidBrush brush = new SolidBrush(_flexGrid.ForeColor))
                            e.Graphics.DrawString(ret, _flexGrid.Cell(e.Row, e.Col).Font, brush, new System.Drawing.Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
                        // Setting Handled stops the grid from also drawing the raw text.
                        e.Handled = true;
                    }
                    sf.Dispose();
                }
            }                          
        }

        private void flexGrid_KeyDown(object Sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Suppressing the Delete key stops the grid's own handling of it.
                e.SuppressKeyPress = true;
            }
        }

        private void flexGrid_KeyPress(object Sender, KeyPressEventArgs e)
        {
            // Enter is marked handled so the grid does not act on it.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                if (GridRowSelected != null)
                    GridRowSelected(this, new EventArgs());
            }
            else if (e.KeyChar == 4)
            {
                if (GridDeleteKeyPressed != null)
                    GridDeleteKeyPressed(this, new EventArgs());
                e.KeyChar = '\u0001';
                
            }
        }
   

        private void flexGrid_DoubleClick(object Sender, EventArgs e)
        {
            if (GridRowSelected != null)
                GridRowSelected(this, new EventArgs());
        }

        /// <summary>
        /// Re-raises the loader's event with this presenter as sender, passing the same args, so
        /// text a handler changes reaches the grid.
        /// </summary>
        private void gridLoader_BeforeSettingCellText(object sender, BeforeSettingCellTextEventArgs e)
        {
            if (this.BeforeSettingCellText != null)
                this.BeforeSettingCellText(this, e);
        }
        #endregion
    }
}
