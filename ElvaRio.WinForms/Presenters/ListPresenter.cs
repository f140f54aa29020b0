using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FlexCell;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// Lists the rows of a SELECT in a FlexCell grid: each added column becomes a grid column, the
    /// where clauses read the form's controls when the query is built, and the selected row can be
    /// deleted or opened in a child form.
    /// </summary>
    public class ListPresenter : PresenterBase<GridColumn>
    {
        #region .Fields.

        protected FlexGridPrensenter _flexGridPresenter = null;
        protected CrudeProgressBar _progressBar = new CrudeProgressBar();
        private string _customGridFormattingXML = string.Empty;
        private WhereClause _notDeleted = null;

        #endregion

        #region .Constructors.

        public ListPresenter(FormBase viewForm, Grid flexGrid)
            : base(viewForm, flexGrid, QueryTypes.Select)
        {
            _flexGridPresenter = new FlexGridPrensenter(flexGrid, _selectedColumns);
            _flexGridPresenter.BeforeSettingCellText += delegate(object sender, BeforeSettingCellTextEventArgs e)
            {
                if (BeforeSettingCellText != null)
                    BeforeSettingCellText(this, e);
            };
            _flexGridPresenter.GridRowSelected += delegate { OpenChildForm(QueryTypes.Edit); };
            _flexGridPresenter.GridDeleteKeyPressed += delegate { Delete(); };
            _progressBar.SetBounds(10, 40, 280, 20);
        }

        #endregion

        #region .Properties and Events.

        /// <summary>
        /// Grid layout (the grid's XML format) applied over the columns; empty for none.
        /// </summary>
        public string CustomGridFormattingXML
        {
            get { return _customGridFormattingXML; }
            set { _customGridFormattingXML = value; }
        }

        /// <summary>
        /// Raised after an added column is set in the grid.
        /// </summary>
        public event EventHandler GridColumnAdded;

        /// <summary>
        /// Raised for each cell before its text is set; the handler may change the text.
        /// </summary>
        public event BeforeSettingCellTextEventHandler BeforeSettingCellText;

        /// <summary>
        /// Raised before a child form opens; the handler gives the form in e.ChildForm.
        /// </summary>
        public event BeforeOpeningChildFormEventHandler BeforeOpeningChildForm;

        #endregion

        #region .Methods.

        /// <summary>
        /// Adds the column to the SELECT and sets the grid's columns again.
        /// </summary>
        public override GridColumn AddColumn(GridColumn column)
        {
            base.AddColumn(column);
            _flexGridPresenter.GridLoader.AddGridColumns(_customGridFormattingXML, true);
            if (GridColumnAdded != null)
                GridColumnAdded(this, EventArgs.Empty);
            return column;
        }

        /// <summary>
        /// With PerformPhysicalDelete off, the SELECT leaves out the rows marked deleted.
        /// </summary>
        public override StringBuilder BuildQuery(QueryTypes queryType)
        {
            if (!_performPhysicalDelete && _notDeleted == null)
                AddWhere(_notDeleted = new WhereClause(_isDeletedColumnName, DataTypes.Bool, ComparisionTypes.Equals, false));
            return base.BuildQuery(queryType);
        }

        /// <summary>
        /// Runs the SELECT and loads its rows in the grid.
        /// </summary>
        public void LoadData()
        {
            _sql = BuildQuery(QueryTypes.Select);
            _progressBar.Close = false;
            _flexGridPresenter.GridLoader.LoadDataInGrid(_progressBar, Globals.Connection.ExecuteDataTable(_sql));
        }

        /// <summary>
        /// Builds the SELECT here (the where clauses read the controls), fetches the rows on a
        /// worker thread and loads them with the progress bar shown; closing the progress bar keeps
        /// the rows loaded so far. PresenterTaskCompleted is raised on the form's thread at the end.
        /// </summary>
        public void LoadDataAsync()
        {
            _sql = BuildQuery(QueryTypes.Select);
            string sql = _sql.ToString();
            FormBase form = Globals.ProgressBarForm;
            FormClosingEventHandler stop = delegate(object sender, FormClosingEventArgs e)
            {
                e.Cancel = true;
                _progressBar.Close = true;
            };
            _progressBar.Close = false;
            _progressBar.Value = 0;
            form.Controls.Add(_progressBar);
            form.ClientSize = new Size(300, 70);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.FormClosing += stop;
            form.Show(_viewForm);

            ThreadPool.QueueUserWorkItem(delegate
            {
                DataTable dt = Globals.Connection.ExecuteDataTable(sql);
                _flexGridPresenter.GridLoader.LoadDataInGrid(_progressBar, dt);
                _flexGrid.Invoke((SimpleDelegate)delegate
                {
                    form.FormClosing -= stop;
                    form.Hide();
                    RaisePresenterTaskCompleted();
                });
            });
        }

        /// <summary>
        /// Deletes the record of the grid's active row through DeletePresenter: physically, or
        /// with PerformPhysicalDelete off by setting IS_DELETED and LAST_UPDATED.
        /// </summary>
        public bool Delete()
        {
            int key = 0;
            int.TryParse(_flexGrid.Cell(_flexGrid.ActiveCell.Row, _selectedColumns.IndexOf(GetPrimaryColumn()) + 1).Text, out key);
            DeletePresenter presenter = new DeletePresenter(_viewForm, _flexGrid);
            presenter.SelectedTables = _selectedTables;
            presenter.SelectedColumns = _selectedColumns;
            presenter.PerformPhysicalDelete = _performPhysicalDelete;
            return presenter.Delete(key);
        }

        /// <summary>
        /// Raises BeforeOpeningChildForm and shows the form its handler gives as a dialog, handing
        /// it the mode and the active row's key, and reloads the list when the form has saved;
        /// without one, OpenWithoutChildForm acts.
        /// </summary>
        public void OpenChildForm(QueryTypes formMode)
        {
            BeforeOpeningChildFormEventArg e = new BeforeOpeningChildFormEventArg(formMode, null);
            if (BeforeOpeningChildForm != null)
                BeforeOpeningChildForm(this, e);
            if (e.ChildForm != null)
            {
                int key = 0;
                int.TryParse(_flexGrid.Cell(_flexGrid.ActiveCell.Row, _selectedColumns.IndexOf(GetPrimaryColumn()) + 1).Text, out key);
                e.ChildForm.FormMode = e.FormMode;
                e.ChildForm.PrimaryKeyValue = key;
                e.ChildForm.ShowDialog(_viewForm);
                if (e.ChildForm.IsDataSaved)
                    LoadData();
            }
            else
                OpenWithoutChildForm(formMode);
        }

        /// <summary>
        /// Called when no child form is given; a list that edits in its grid acts here.
        /// </summary>
        protected virtual void OpenWithoutChildForm(QueryTypes formMode)
        {
        }

        #endregion
    }
}
