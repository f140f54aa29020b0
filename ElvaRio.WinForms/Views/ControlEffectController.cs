using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// The focus effect of a crude control: on entering, the control takes the focus look and its
    /// text is selected; on leaving, its DefaultBackColor, DefaultForeColor and DefaultStyle come
    /// back, and a control left without a value is reset. Only while EnableFocusEffect is on.
    /// </summary>
    public class ControlEffectController
    {
        public delegate void DelegateSelectAllText();

        private static readonly Color FocusBackColor = Color.LightYellow;
        private static readonly Color FocusForeColor = Color.Navy;
        private readonly Control _control;
        private readonly DelegateSelectAllText _selectAllText;

        public ControlEffectController(Control control, DelegateSelectAllText selectAllText)
        {
            _control = control;
            _selectAllText = selectAllText;
            control.Enter += Control_Enter;
            control.Leave += Control_Leave;
        }

        private ICrudeControl Crude
        {
            get { return _control as ICrudeControl; }
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            if (!Crude.EnableFocusEffect)
                return;
            _control.BackColor = FocusBackColor;
            _control.ForeColor = FocusForeColor;
            _selectAllText();
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            if (!Crude.EnableFocusEffect)
                return;
            _control.BackColor = Crude.DefaultBackColor;
            _control.ForeColor = Crude.DefaultForeColor;
            _control.Font = new Font(_control.Font, Crude.DefaultStyle);
            if (Crude.CrudeValue == null)
                Crude.ResetValue();
        }
    }
}
