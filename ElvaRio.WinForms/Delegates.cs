using System.Windows.Forms;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms
{
    /// <summary>
    /// This is the delegate type for parameterless call back methods.
    /// </summary>
    public delegate void SimpleDelegate();
}


namespace ElvaRio.WinForms.Models
{

    /// <summary>
    /// This is the delegate type for call back methods to be executed before the text of a cell is set.
    /// </summary>
    /// <param name="sender">Calling object.</param>
    /// <param name="e">Event arguments.</param>
    public delegate void BeforeSettingCellTextEventHandler(object sender, BeforeSettingCellTextEventArgs e);
}
