/*
 * Defines the contract for input controls that hold a value, reset it according to a reset type,
 * keep default colours and font style, optionally show a focus effect, and can take focus.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;




namespace ElvaRio.WinForms.Views
{
    /// <summary>
    /// This is the main interface of the crude controls.
    /// </summary>
    public interface ICrudeControl
    {
        event ValueResetedEventHandler ValueReseted;

        ValueResetTypes ValueResetType { get; set; }

        Color DefaultBackColor { get; set; }

        FontStyle DefaultStyle { get; set; }

        Color DefaultForeColor { get; set; }

        bool EnableFocusEffect { get; set; }

        [Browsable(false)]
        object CrudeValue { get; set; }

        void ResetValue();

        void SetFocus();
    }

    public delegate void ValueResetedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// The enum has only two distinct values. Clear, NullObject, NullValue, Allways and Default are
    /// all equal to Empty, and None is equal to NoChange.
    /// </summary>
    public enum ValueResetTypes
    {
        Empty,
        NoChange,
        Clear = Empty,
        NullObject = Empty,
        NullValue = Empty,
        Allways = Empty,
        Default = Empty,
        None = NoChange
    }
}
