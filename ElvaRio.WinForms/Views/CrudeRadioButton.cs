/*
 * A radio button that exposes its checked state as a generic object value and can be reset
 * according to a configurable reset mode. The constructor wires a ControlEffectController to this
 * control and to an empty text-selection method. The reset mode, focus-effect flag, default
 * colours and font style are plain stored settings. ResetValue applies the mode, then notifies
 * ValueReseted listeners.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace ElvaRio.WinForms.Views
{
    public class CrudeRadioButton : RadioButton, ICrudeControl
    {
        private System.ComponentModel.IContainer components = null;

        Color _defaultBackColor = Color.Gainsboro;
        FontStyle _defaultStyle = FontStyle.Regular;
        Color _defaultForeColor = Color.Black;

        ControlEffectController _controlEffect = null;
        /// <summary>
        /// Empty by default, so ResetValue clears the check unless this is set to NoChange.
        /// </summary>
        ValueResetTypes _resetValueType = ValueResetTypes.Empty;

        bool _enableFocusEffect = true;

        #region Constructor

        public CrudeRadioButton()
        {
            // Creates the container that Dispose later releases, so it runs first.
            InitializeComponent();

            // The controller gets this control and SelectText; a radio button has no editable
            // text, so SelectText does nothing.
            _controlEffect =
                new ControlEffectController(this,
                new
                ControlEffectController.DelegateSelectAllText(SelectText));
        }

        #endregion

        #region Events

        public event ValueResetedEventHandler ValueReseted;

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #endregion

        #region Methods

        public object CrudeValue
        {
            get { return this.Checked; }
            // Unboxes directly, so a non-bool value throws InvalidCastException and null throws
            // NullReferenceException; with AutoCheck on, setting true unchecks sibling radio
            // buttons.
            set { this.Checked = (bool)value; }
        }

        public bool EnableFocusEffect
        {
            get { return _enableFocusEffect; }
            set { _enableFocusEffect = value; }
        }

        public ValueResetTypes ValueResetType
        {
            get { return _resetValueType; }
            set { _resetValueType = value; }
        }

        public Color DefaultBackColor
        {
            get { return _defaultBackColor; }
            set { _defaultBackColor = value; }
        }

        public FontStyle DefaultStyle
        {
            get { return _defaultStyle; }
            set { _defaultStyle = value; }
        }

        public Color DefaultForeColor
        {
            get { return _defaultForeColor; }
            set { _defaultForeColor = value; }
        }


        /// <summary>
        /// Empty clears the checked state and keeps the caption; NoChange, or any value outside
        /// the switch, leaves the control as is.
        /// </summary>
        public void ResetValue()
        {
            switch (_resetValueType)
            {
                case ValueResetTypes.Empty:
                    this.Checked = false;
                    break;
                case ValueResetTypes.NoChange:
                    break;
            }

            // The event is raised after every reset, including NoChange, so listeners cannot
            // assume the checked state changed.
            if (ValueReseted != null)
                ValueReseted(this, new EventArgs());
        }
        #endregion

        #region Private Methods

        private void SelectText()
        {

        }
        #endregion

        #region ICrudeControl Members


        public void SetFocus()
        {
            // The bool from Focus is dropped, so callers cannot tell whether focus was taken, as
            // when the control is hidden or disabled.
            this.Focus();
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // On the finalizer path disposing is false, so the managed container is left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
