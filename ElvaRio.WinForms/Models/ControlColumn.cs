using System;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Models
{
    /// <summary>
    /// A table column bound to a crude control, or holding a fixed value, for EntryPresenter. A
    /// NotNullNotEmpty column is invalid with no value (msgNullNotAllowed) or an empty one
    /// (msgValueNeeded); an empty message falls back to the language file's.
    /// </summary>
    public class ControlColumn : ColumnBase
    {
        private ICrudeControl _control = null;
        private string _msgNullNotAllowed = string.Empty;
        private string _msgValueNeeded = string.Empty;

        public ControlColumn(string columnName, DataTypes dataType, ICrudeControl control)
            : this(columnName, dataType, control, ColumnKeyTypes.None, string.Empty, string.Empty)
        {
        }

        public ControlColumn(string columnName, DataTypes dataType, ICrudeControl control, ColumnKeyTypes keyType, NewIDSources newIDSource)
            : this(columnName, dataType, control, keyType, string.Empty, string.Empty)
        {
            _newIDSource = newIDSource;
        }

        public ControlColumn(string columnName, DataTypes dataType, ICrudeControl control, ColumnKeyTypes keyType, string msgNullNotAllowed)
            : this(columnName, dataType, control, keyType, msgNullNotAllowed, string.Empty)
        {
        }

        public ControlColumn(string columnName, DataTypes dataType, ICrudeControl control, ColumnKeyTypes keyType, string msgNullNotAllowed, string msgValueNeeded)
            : base(columnName, dataType)
        {
            _control = control;
            _columnKeyType = keyType;
            _msgNullNotAllowed = msgNullNotAllowed;
            _msgValueNeeded = msgValueNeeded;
        }

        /// <summary>
        /// A column that always writes the given value.
        /// </summary>
        public ControlColumn(string columnName, DataTypes dataType, object value)
            : base(columnName, dataType)
        {
            _customValue = value;
        }

        public ICrudeControl CrudeControl
        {
            get { return _control; }
        }

        /// <summary>
        /// Takes the control's value; a column with a new-id source or no control keeps its own.
        /// </summary>
        public override void SetValue()
        {
            if (_control != null && _newIDSource == NewIDSources.None)
                _customValue = _control.CrudeValue;
        }

        public override bool IsValid()
        {
            if (_columnKeyType != ColumnKeyTypes.NotNullNotEmpty)
                return true;
            if (_customValue == null)
                _errMsg = GetMessage(_msgNullNotAllowed, "null_not_allowed");
            else if (Convert.ToString(_customValue).Trim().Length == 0)
                _errMsg = GetMessage(_msgValueNeeded, "value_needed");
            else
                return true;
            return false;
        }

        public override void SetFocus()
        {
            if (_control != null)
                _control.SetFocus();
        }

        private string GetMessage(string message, string key)
        {
            return message.Length > 0 ? message : string.Format(Globals.LangResource.Error[key], _columnName);
        }
    }
}
