using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Text box whose CrudeValue is its text.
    /// </summary>
    public class CrudeTextBox : TextBox, ICrudeControl
    {
        private ControlEffectController _controlEffect = null;

        public CrudeTextBox()
        {
            DefaultBackColor = Color.Gainsboro;
            DefaultForeColor = Color.Black;
            DefaultStyle = FontStyle.Regular;
            EnableFocusEffect = true;
            _controlEffect = new ControlEffectController(this, SelectAll);
        }

        public event ValueResetedEventHandler ValueReseted;

        public ValueResetTypes ValueResetType { get; set; }
        public new Color DefaultBackColor { get; set; }
        public FontStyle DefaultStyle { get; set; }
        public new Color DefaultForeColor { get; set; }
        public bool EnableFocusEffect { get; set; }

        /// <summary>
        /// The text; null sets it empty.
        /// </summary>
        public object CrudeValue
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : value.ToString(); }
        }

        /// <summary>
        /// Empty clears the text, NoChange keeps it; ValueReseted is raised after both.
        /// </summary>
        public void ResetValue()
        {
            if (ValueResetType == ValueResetTypes.Empty)
                Text = string.Empty;
            if (ValueReseted != null)
                ValueReseted(this, EventArgs.Empty);
        }

        public void SetFocus()
        {
            Focus();
        }
    }
}
