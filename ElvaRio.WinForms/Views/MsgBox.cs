using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Shows a message in frmMessageBox and returns the button pressed.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult Show(Form owner, string text, MessageBoxButtons buttons)
        {
            using (frmMessageBox box = new frmMessageBox())
                return box.Show(owner, Application.ProductName, text, buttons);
        }
    }
}
