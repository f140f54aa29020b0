/*
 * An event-argument type adding no members beyond those inherited from EventArgs.
 */
using System;

namespace ElvaRio.WinForms.Presenters
{
    public class PresenterTaskCompletedEventArgs:EventArgs
    {
        public PresenterTaskCompletedEventArgs()
        {
        }
    }
}
