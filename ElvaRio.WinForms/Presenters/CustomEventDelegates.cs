namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// This is the delegate type for call back methods to be executed before a child form is opened.
    /// </summary>
    /// <param name="sender">Calling object.</param>
    /// <param name="e">Event arguments.</param>
    public delegate void BeforeOpeningChildFormEventHandler(object sender, BeforeOpeningChildFormEventArg e);
}
