using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// Date picker whose CrudeValue is its date.
    /// </summary>
    public class CrudeDateTimePicker : DateTimePicker, ICrudeControl
    {
        private ControlEffectController _controlEffect = null;

        public CrudeDateTimePicker()
        {
            DefaultBackColor = Color.Gainsboro;
            DefaultForeColor = Color.Black;
            DefaultStyle = FontStyle.Regular;
            EnableFocusEffect = true;
            _controlEffect = new ControlEffectController(this, delegate { });
        }

        public event ValueResetedEventHandler ValueReseted;

        public ValueResetTypes ValueResetType { get; set; }
        public new Color DefaultBackColor { get; set; }
        public FontStyle DefaultStyle { get; set; }
        public new Color DefaultForeColor { get; set; }
        public bool EnableFocusEffect { get; set; }

        /// <summary>
        /// The date; set from a DateTime or a date string.
        /// </summary>
        public object CrudeValue
        {
            get { return Value; }
            set { Value = Convert.ToDateTime(value); }
        }

        /// <summary>
        /// Empty sets today's date, NoChange keeps the date; ValueReseted is raised after both.
        /// </summary>
        public void ResetValue()
        {
            if (ValueResetType == ValueResetTypes.Empty)
                Value = DateTime.Today;
            if (ValueReseted != null)
                ValueReseted(this, EventArgs.Empty);
        }

        public void SetFocus()
        {
            Focus();
        }
    }
}
