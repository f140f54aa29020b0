using ElvaRio.Core.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Models
{
    /// <summary>
    /// A where condition comparing a column with a crude control's value, read each time the query
    /// is built, or with a constant; a control left empty adds no condition.
    /// </summary>
    public class WhereClause : WhereClauseBase
    {
        private ICrudeControl _crudeControl = null;

        public WhereClause(string columnName, DataTypes dataType, ComparisionTypes comparisionType, ICrudeControl crudeControl)
            : base(columnName, dataType, comparisionType, null)
        {
            _crudeControl = crudeControl;
        }

        public WhereClause(string columnName, DataTypes dataType, ComparisionTypes comparisionType, object value)
            : base(columnName, dataType, comparisionType, value)
        {
        }

        /// <summary>
        /// Takes the control's value; a constant clause keeps its own.
        /// </summary>
        public override void SetValue()
        {
            if (_crudeControl != null)
                _customValue = _crudeControl.CrudeValue;
        }
    }
}
