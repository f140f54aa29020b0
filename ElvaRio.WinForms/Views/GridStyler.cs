/*
 * Applies a fixed FlexCell grid style through the IStyle interface. The style is owner drawing, a
 * gray second background, black text, user sorting, an extended last column and single selection.
 */
using System;
using FlexCell;
using System.Drawing;
using ElvaRio.Core.Views;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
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
            if (control is Grid)
            {
                SetGridStyle((Grid) control);
            }
            else
            {
                // Any control that is not a FlexCell Grid is rejected with an exception.
                throw new Exception("Invalid control type! Control  must be an object of FlexCell.Grid type");
            }

        }

            private void SetGridStyle(Grid flexGrid)
            {
                // With owner drawing on, the grid raises OwnerDrawCell, which FlexGridPrensenter
                // handles to format number cells.
                flexGrid.DrawMode = DrawModeEnum.OwnerDraw;
                flexGrid.BackColor2 = Color.Gray;
                flexGrid.ForeColor = Color.Black;
                flexGrid.AllowUserSort = true;
                flexGrid.ExtendLastCol = true;
                flexGrid.MultiSelect = false;
            }

            /// <summary>
            /// The parameterless overload always throws.
            /// </summary>
            public void SetStyle()
            {
                throw new Exception("The method or operation is not implemented.");
            }
        #endregion
    }
}
