using System.Text;
using System.Windows.Forms;
using FlexCell;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// A query builder bound to a form and its grid. It asks and tells the user through the message
    /// box, runs its statements on the connection of Globals and reports when a task is done.
    /// </summary>
    /// <typeparam name="T">Column type of the query.</typeparam>
    public class PresenterBase<T> : QueryBuilderBase<T, WhereClause> where T : ColumnBase
    {
        #region .Fields.

        protected FormBase _viewForm = null;
        protected Grid _flexGrid = null;
        protected StringBuilder _sql = null;
        protected int _primaryKeyValue = 0;
        protected bool _performPhysicalDelete = true;
        protected string _isDeletedColumnName = "IS_DELETED";
        protected string _lastUpdatedColumnName = "LAST_UPDATED";

        #endregion

        #region .Constructors.

        public PresenterBase(FormBase viewForm, Grid flexGrid, QueryTypes queryType)
            : base(queryType)
        {
            _viewForm = viewForm;
            _flexGrid = flexGrid;
        }

        #endregion

        #region .Properties and Events.

        /// <summary>
        /// True deletes the row; false only sets its IS_DELETED flag and LAST_UPDATED date.
        /// </summary>
        public bool PerformPhysicalDelete
        {
            get { return _performPhysicalDelete; }
            set { _performPhysicalDelete = value; }
        }

        public event PresenterTaskCompletedEventHandler PresenterTaskCompleted;

        #endregion

        #region .Methods.

        /// <summary>
        /// Asks whether to delete the record; true when the user answers Yes.
        /// </summary>
        protected virtual bool GetConfirmation()
        {
            return MsgBox.Show(_viewForm, Globals.LangResource.Common["delete_confirm"], MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// The first selected column that is the primary key; null when there is none.
        /// </summary>
        protected T GetPrimaryColumn()
        {
            foreach (T column in _selectedColumns)
            {
                if (column.ColumnKeyType == ColumnKeyTypes.Primary)
                    return column;
            }
            return null;
        }

        protected void RaisePresenterTaskCompleted()
        {
            if (PresenterTaskCompleted != null)
                PresenterTaskCompleted(this, new PresenterTaskCompletedEventArgs());
        }

        /// <summary>
        /// Runs an INSERT, UPDATE or DELETE; returns the rows affected, -1 on failure.
        /// </summary>
        protected int PeformDML(StringBuilder sql)
        {
            return Globals.Connection.ExecuteNonQuery(sql);
        }

        protected void DisplayErrorMessage(string message)
        {
            MsgBox.Show(_viewForm, message, MessageBoxButtons.OK);
        }

        #endregion
    }
}
