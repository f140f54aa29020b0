/*
 * Adds a method for applying a style to a WinForms control.
 */
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    public interface IStyle : Core.Views.IStyle
    {
        void SetStyle(Control control);
    }
}
