/*
 * A TextBox that accepts only numbers of a chosen type and shows them with thousand grouping.
 * Keystrokes (OnKeyPress) and pastes (ProcessCmdKey) are checked by building the text as it would
 * look after the edit and passing it to IsValid, which parses it as the type set in InputType; a
 * rejected edit never reaches the box. The Text, Number and Value setters also go through IsValid
 * and then GetFormattedText, which groups digits in the English or Nepali style held in
 * ThousandSeparateType. When focus leaves, OnLeave strips commas, checks the text again and
 * reformats it, falling back to DefaultValue. Number reads the text back without separators.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MelviNia.CommonControls
{
    [ToolboxBitmap(typeof(NumericTextBox))]
    public class NumericTextBox : TextBox
    {
        #region Inner Types
        /// <summary>
        /// Chooses the type IsValid parses with. NumericWithoutComma is another name for Decimal,
        /// so the two behave alike.
        /// </summary>
        public enum NumEditType
        {
            Currency,
            Decimal,
            Single,
            Double,
            SmallInteger,
            Integer,
            LargeInteger,
            NumericWithoutComma = Decimal
        }

        /// <summary>
        /// Styles for GetFormattedText. English groups by three. Nepali keeps the last three digits
        /// together and then groups by two. Active and MILLON share the values of Nepali and
        /// English.
        /// </summary>
        public enum ThousandSeparaterTypes
        {
            NONE,
            English,
            Nepali,
            Active = Nepali,
            MILLON = English
        }

        #endregion


        #region private properties
        /// <summary>
        /// Nepali grouping is the default. The ThousandSeparateType setter reformats the text
        /// already shown.
        /// </summary>
        private ThousandSeparaterTypes _thousandSeparateType = ThousandSeparaterTypes.Nepali;
        /// <summary>
        /// Read only by the Nepali branch of GetFormattedText. There, 0 means up to two decimal
        /// digits with no zero padding.
        /// </summary>
        private int _decimalPlaces;

        public int DecimalPlaces
        {
            get { return _decimalPlaces; }
            set { _decimalPlaces = value; }
        }
        /// <summary>
        /// Shown when the box is blank, when the text formats to nothing, and when OnLeave finds
        /// the text invalid.
        /// </summary>
        private string _defaultValue = "0";

        public string DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                int i = 0;

                try
                {
                    // Accepts blank text or a whole Int32 such as "12", while "1.5" or "abc" reach
                    // the throw below. A null value throws inside Trim, and the catch turns that
                    // into the same exception.
                    if (value.Trim().Length == 0 || int.TryParse(value, out i))
                    {
                        _defaultValue = value;
                        return;
                    }
                }
                catch { }

                throw new Exception("Default value must be either an integer or empty");
            }
        }


        public ThousandSeparaterTypes ThousandSeparateType
        {
            get { return _thousandSeparateType; }
            set
            {
                _thousandSeparateType = value;
                // Regroups what is shown right away. A blank box becomes DefaultValue.
                base.Text = GetFormattedText(base.Text);
            }
        }
        #endregion

        #region Public Properties

        public NumericTextBox()
        {
            InitializeComponent();
            InputType = NumEditType.Integer;//This is the default value. You can change this by setting the input type to something else.
            this.ImeMode = ImeMode.Off;
            this.TextAlign = HorizontalAlignment.Right;//aligning the text at right
            // An empty ContextMenu replaces the TextBox's own menu, so no paste is offered by
            // right-click; keyboard pastes are checked in ProcessCmdKey.
            this.ContextMenu = new ContextMenu();
        }

        /// <summary>
        /// Only registers with the container. InputType stays at the enum's zero value, Currency,
        /// and the alignment, IME mode and menu set by the other constructor keep the TextBox
        /// defaults.
        /// </summary>
        public NumericTextBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        [Description("Sets the numeric type allowed"), Category("Behavior")]
        public NumEditType InputType
        {
            get { return _mInpType; }
            set
            {
                _mInpType = value;
            }
        }

        /// <summary>
        /// Parsing allows group separators, so text already grouped in either style can be parsed
        /// and regrouped. Parsing and ToString use the current culture. The value is parsed as a
        /// decimal, so all its digits are kept.
        /// </summary>
        public static string  GetFormattedText(string value,ThousandSeparaterTypes thousandSeparateType,int decimalPlaces)
        {
            bool isNegative = false;
            // decimal.Parse throws on text that is not a number, so the callers validate first or
            // screen out blank text and a lone "-".
            switch (thousandSeparateType)
            {
                case ThousandSeparaterTypes.English:
                   // The pattern groups by three and rounds to at most two decimals whatever
                   // decimalPlaces is. Trailing zeros are dropped and a zero value formats to an
                   // empty string, e.g. 1234567.456 gives "1,234,567.46".
                   decimal d=decimal.Parse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);

                   value = d.ToString("##,###.##");
                    
                    break;
                case ThousandSeparaterTypes.Nepali:
                        
                        // Only a leading minus marks the value negative. Every minus is then
                        // removed so the digits are grouped as a positive number, and the sign is
                        // put back at the end.
                        if (value.StartsWith("-"))
                        {
                            isNegative = true;
                        }
                        value = value.Replace("-", string.Empty);

                    decimal number=decimal.Parse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
                    string decimalFormat = "";

                    // One or more places pad with zeros, e.g. 2 gives "00" and 1.5 shows as
                    // "1.50". A value of 0 gives "##", which keeps up to two digits and pads none.
                    decimalFormat = decimalPlaces == 0 ? "##" : "0".PadRight(decimalPlaces, '0');

                     // '~' takes the separator's place in the pattern because a ',' there would be
                     // read as a group or scale marker. After the swap, Trim(',') removes commas
                     // left at the ends by unused placeholders, so 1234567.5 with two places gives
                     // "12,34,567.50".
                     value = number.ToString("##~##~##~##~##~##~###." + decimalFormat).Replace("~", ",").Trim(',');

                    if (isNegative == true)
                        value = "-" + value;
                    
                    break;
                case ThousandSeparaterTypes.NONE:
                    // Drops grouping and trailing zeros: "1,234.50" gives "1234.5".
                    value = decimal.Parse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands).ToString("G29").Replace(",", string.Empty);
                    break;
                // Reached only for values outside the enum, and the text is returned unchanged.
                default:
                    break;
            }
            return  value;
        }
        

       /// <summary>
       /// Blank input, and input that formats to nothing (a zero under '#'-only patterns), both
       /// fall back to DefaultValue. A lone minus sign is kept as it is.
       /// </summary>
       public string GetFormattedText(string value)
        {
            if (value.Trim().Length == 0)
                return _defaultValue;
            if (value.Trim() == "-")
                return value;
            value = GetFormattedText(value, _thousandSeparateType, _decimalPlaces);
            
            if (value.Trim().Length == 0)
                value = _defaultValue;
            return value;
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Invalid values are dropped silently and the previous text stays. Valid ones are
                // stored formatted, so reading Text back can differ from what was set, e.g. "1234"
                // reads "1,234".
                if (IsValid(value, true))
                    base.Text = GetFormattedText(value);
            }
        }
        #region Number and Value

        /// <summary>
        /// gets the entered number as plain text without thousand separators; sets the text formatted when the value is valid
        /// </summary>
        public string Number
        {

            // Returns the number without separators: "12,34,567.5" gives "1234567.5". A blank box,
            // or one holding only a minus sign, gives an empty string.
            get
            {
                if (base.Text.Trim().Length == 0 || base.Text.Trim() == "-")
                    return string.Empty;
                return decimal.Parse(base.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands).ToString("G29");
            }
            set
            {
                if (IsValid(value, true))
                    base.Text = GetFormattedText(value);
            }
        }
        /// <summary>
        /// same as Number
        /// </summary>
        public string Value
        {
            get { return Number; }
            set { Number = value; }
        }

        #endregion


        #endregion

        #region Public Members
        /// <summary>
        /// Returns true when val parses as InputType's type under the current culture, and false
        /// when the parse throws. An empty string passes, and a lone "-" passes when user is true,
        /// so a sign can be typed before its digits. A value outside NumEditType is never parsed
        /// and counts as valid.
        /// </summary>
        private bool IsValid(string val, bool user)
        {
            bool valid = true;
            int pointIndex;
            if (val.Length.Equals(0))
                return valid;//Empty string is allowed
            else if (user && val.Equals("-"))
                return valid;//- sign is allowed
            try
            {
                if (Enum.IsDefined(typeof(NumEditType), _mInpType))
                {
                    switch (_mInpType)
                    {

                        case NumEditType.Currency:
                            Decimal.Parse(val, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                            // Allows at most two digits after the point. The substring includes
                            // the point, so "12.34" gives ".34" (length 3, valid) while "12.345"
                            // gives length 4.
                            pointIndex = val.IndexOf(".");
                            if (pointIndex!=-1)
                                valid=val.Substring(pointIndex).Length < 4;
                            break;
                        case NumEditType.Single:
                            Single.Parse(val, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        case NumEditType.Double:
                            double.Parse(val, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        case NumEditType.Decimal:
                            Decimal.Parse(val, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        case NumEditType.SmallInteger:
                            // The integer types allow no decimal point, so "1.5" fails.
                            // Out-of-range input such as "40000" for Int16 throws an overflow and
                            // fails too.
                            Int16.Parse(val, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        case NumEditType.Integer:
                            Int32.Parse(val, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        case NumEditType.LargeInteger:
                            Int64.Parse(val, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowThousands);
                            break;
                        default:
                            throw new System.ApplicationException();
                    }
                }
            }
            catch
            {
                valid = false;
            }
            return valid;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool isPasteChar = keyData == (Keys.V | Keys.Control);//Identifies whether the keydata is paste char
            bool isShiftInsert = keyData == (Keys.Insert | Keys.Shift); //Shift+Insert, the other paste shortcut

            //If the key pressed is a paste shortcut, then it takes the string inside the clipboard and assigns it to verifyText. 
            if (isPasteChar || isShiftInsert)
            {
                IDataObject clipBoardObject = Clipboard.GetDataObject();
                // Builds the text as it would be after the paste replaces the selection. "1234"
                // with "34" selected and "5" on the clipboard gives "125".
                string verifyText = this.Text.Substring(0, this.SelectionStart);
                verifyText += (string)clipBoardObject.GetData(System.Windows.Forms.DataFormats.Text);
                verifyText += this.Text.Substring(this.SelectionStart + this.SelectionLength);
                // Returning true marks the key as handled, so an invalid paste never takes place.
                if (!IsValid(verifyText, true))
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnLeave(EventArgs eventArgs)
        {
            // Commas are stripped first so that the grouped text on show can be checked and
            // regrouped.
            string txt = this.Text;
            string val = txt.Replace(",", string.Empty);
            if (!val.Length.Equals(0))
            {
                
                // A lone "-" stays and invalid text becomes DefaultValue. Any zero such as "0.00"
                // becomes "0", and plain digits with an optional sign and point are regrouped.
                // Valid text of another shape, such as "1e3" under Double, is left as typed.
                if (val.Trim() == "-")
                    base.Text = "-";

                else if (!IsValid(val, true))
                    base.Text = _defaultValue;
                else if (Double.Parse(val).Equals(0))
                    base.Text = "0";
                else if (Regex.IsMatch(val, "^-?\\d+(\\.\\d*)?$"))
                {
                    base.Text = GetFormattedText(val);
                }
            }
            else
                base.Text = _defaultValue;
            base.OnLeave(eventArgs);
        }

        /// <summary>
        /// Letters fail the pattern and are replaced by the null char. Digits, '-', '.' and
        /// non-word characters such as Backspace pass, the last through the \B$ branch. A passing
        /// printable character is tried in a copy of the text, and the key is marked handled if
        /// IsValid rejects the result, e.g. a third decimal digit under Currency.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs eventArgs)
        {
            //if the key pressed is ^-|\d|\.|\B$, only then it gets processed furthur, else it remains silent and no action is done
            if (Regex.IsMatch(eventArgs.KeyChar.ToString(), "^-|\\d|\\.|\\B$"))
            {
                char theChar = eventArgs.KeyChar;
                if (!Char.IsControl(theChar))
                {
                    if (theChar.ToString().Length.Equals(0))
                    {
                        eventArgs.Handled = true;
                        return;
                    }
                    // Typing "5" into "12.3" with the caret at the end gives "12.35", and with "3"
                    // selected gives "12.5".
                    string newText = this.Text.Substring(0, this.SelectionStart) + theChar.ToString() +
                    this.Text.Substring(this.SelectionStart + this.SelectionLength);
                    if (!IsValid(newText, true))
                        eventArgs.Handled = true;
                }
            }
            else
                eventArgs.KeyChar = (char)0;

            base.OnKeyPress(eventArgs);
        }

        #endregion
        /// <summary>
        /// Backing field for InputType. Left unset it holds Currency, the enum's zero value.
        /// </summary>
        private NumEditType _mInpType;

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code /// <summary> /// Required method for Designer support - do not modify /// the contents of this method with the code editor. /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        { this.components = new System.ComponentModel.Container(); }
        #endregion

    }

}
