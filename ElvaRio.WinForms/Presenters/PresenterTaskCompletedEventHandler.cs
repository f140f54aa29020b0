using System.Windows.Forms;


namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// This is the delegate type for call back methods to be executed when a presenter task has completed.
    /// </summary>
    /// <param name="sender">Calling object.</param>
    /// <param name="e">Event arguments.</param>
    public delegate void PresenterTaskCompletedEventHandler(object sender, PresenterTaskCompletedEventArgs e);
}
