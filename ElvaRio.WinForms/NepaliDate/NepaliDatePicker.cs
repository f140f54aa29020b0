using System.Windows.Forms;

namespace ElvaRio.NepaliDate
{
    /// <summary>
    /// Text box holding a Nepali date as yyyy/MM/dd.
    /// </summary>
    public class NepaliDatePicker : TextBox
    {
        /// <summary>
        /// The date in Text; null when Text holds no valid date.
        /// </summary>
        public NepaliDate Value
        {
            get { return NepaliDate.Parse(Text); }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }
    }
}
