/*
 * Adapts a Nepali date picker to the ICrudeControl contract. CrudeValue reads the control's text
 * and accepts a new value only if NepaliDate validates its string form. ResetValue clears or keeps
 * the text according to ValueResetType, then raises ValueReseted. The constructor wires a
 * ControlEffectController to this control, and the colour, style and focus-effect properties just
 * store values in fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElvaRio.NepaliDate;
using ElvaRio.Common;
using ElvaRio.Language;

namespace ElvaRio.WinForms.Views
{
    public class CrudeNepaliDatePicker : NepaliDatePicker, ICrudeControl
    {
        #region Private variables
        private System.ComponentModel.IContainer components = null;
        private Color _defaultBackColor = Color.Gainsboro;
        private FontStyle _defaultStyle = FontStyle.Regular;
        private Color _defaultForeColor = Color.Black;
        private ControlEffectController _controlEffect = null;
        private ValueResetTypes _resetValueType = ValueResetTypes.Empty;
        private Boolean _enableFocusEffect = true;
        public event ValueResetedEventHandler ValueReseted;
        #endregion

        #region Constructor
        public CrudeNepaliDatePicker()
        {
            InitializeComponent();
            // The callback handed to the effect controller is SelectText, whose body is empty, so
            // invoking it changes nothing.
            _controlEffect = new ControlEffectController(this, SelectText);
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);        
        }
        #endregion

        #region Component
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, not on finalization; the base
            // cleanup runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region ICrudeControl
        public object CrudeValue
        {
            get
            {
                // Returns the raw Text without validation, so after an Empty reset this is an
                // empty string.
                return this.Text;
            }
            set
            {
                // The check works on value.ToString(), so any non-null object is judged by its
                // string form; a null value throws NullReferenceException before validation is
                // reached.
                if (ElvaRio.NepaliDate.NepaliDate.IsValidDate(value.ToString()))
                    this.Text = value.ToString();
                else
                    throw new Exception("Invalid Nepali Date format.");
            }
        }
        public bool EnableFocusEffect
        {
            set
            {
                _enableFocusEffect = value;
            }
            get
            {
                return _enableFocusEffect;
            }
        }
        public ValueResetTypes ValueResetType
        {
            set
            {
                _resetValueType = value;
            }
            get
            {
                return _resetValueType;
            }
        }
        public Color DefaultBackColor
        {
            set
            {
                _defaultBackColor = value;
            }
            get
            {
                return _defaultBackColor;
            }
        }
        public FontStyle DefaultStyle
        {
            set
            {
                _defaultStyle = value;
            }
            get
            {
                return _defaultStyle;
            }
        }
        public Color DefaultForeColor
        {
            set
            {
                _defaultForeColor = value;
            }
            get
            {
                return _defaultForeColor;
            }
        }

        private void SelectText()
        {
        }
        public void ResetValue()
        {
            // Only Empty alters the text; NoChange and any other enum value leave it as it is.
            switch (_resetValueType)
            {
                case ValueResetTypes.Empty:
                    this.Text = string.Empty;
                    break;
                case ValueResetTypes.NoChange:
                    break;
            }
            // Raised after every reset, whatever the reset type, so subscribers are notified even
            // when the text did not change.
            if (ValueReseted != null)
                ValueReseted(this, new EventArgs());
        }
        public void SetFocus()
        {
            this.Focus();
        }
        #endregion

    }
}
