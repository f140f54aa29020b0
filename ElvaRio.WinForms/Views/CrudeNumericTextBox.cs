using System;
using System.Drawing;
using MelviNia.CommonControls;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Numeric text box whose CrudeValue is its number without separators.
    /// </summary>
    public class CrudeNumericTextBox : NumericTextBox, ICrudeControl
    {
        private ControlEffectController _controlEffect = null;

        public CrudeNumericTextBox()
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
        /// The number as plain text ("" when blank); a value that is no number of InputType is
        /// ignored.
        /// </summary>
        public object CrudeValue
        {
            get { return Number; }
            set { Number = value == null ? string.Empty : value.ToString(); }
        }

        /// <summary>
        /// Empty clears the box, which then shows DefaultValue; NoChange keeps it. ValueReseted is
        /// raised after both.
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
