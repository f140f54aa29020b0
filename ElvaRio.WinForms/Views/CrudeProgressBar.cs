using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Progress of a grid load: Max steps, moved IncrementBy at a time; Close asks the load to stop.
    /// </summary>
    public class CrudeProgressBar : ProgressBar
    {
        public CrudeProgressBar()
        {
            IncrementBy = 1;
        }

        public int Max
        {
            get { return Maximum; }
            set { Maximum = value; }
        }

        public int IncrementBy { get; set; }

        /// <summary>
        /// Set to stop the load; GridLoader keeps the rows loaded so far.
        /// </summary>
        public bool Close { get; set; }

        public void Increment()
        {
            Increment(IncrementBy);
        }
    }
}
