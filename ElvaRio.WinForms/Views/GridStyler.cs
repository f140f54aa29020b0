using System;
using FlexCell;
using System.Drawing;
using ElvaRio.Core.Views;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Applies a fixed look to a FlexCell Grid through the IStyle interface.
    /// </summary>
    public class GridStyler : IStyle
    {
        #region .Constructors.

        public GridStyler()
        {
        }

        #endregion

        #region .IStyle Interface.

            public void SetStyle(Control control)
        {
            // Only a FlexCell Grid is accepted; any other control, including null, throws.
            if (control is Grid)
            {
                SetGridStyle((Grid) control);
            }
            else
            {
                throw new Exception("Invalid control type! Control  must be an object of FlexCell.Grid type");
            }

        }

            private void SetGridStyle(Grid _flexGrid)
            {
                _flexGrid.DrawMode = DrawModeEnum.OwnerDraw;
                _flexGrid.BackColor2 = Color.Gray;
                _flexGrid.ForeColor = Color.Black;
                _flexGrid.AllowUserSort = true;
                _flexGrid.ExtendLastCol = true;
                _flexGrid.MultiSelect = false;
            }

            public void SetStyle()
            {
                throw new Exception("The method or operation is not implemented.");
            }
        #endregion
    }
}
