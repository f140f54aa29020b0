using System;
using System.Data;
using System.Windows.Forms;
using FlexCell;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// Binds a form's crude controls to the columns of one table. When the form loads it takes the
    /// mode its list opened it in and, in Update mode, fills the controls from the record whose key
    /// is the form's PrimaryKeyValue; Save checks the columns and inserts or updates the record.
    /// </summary>
    public class EntryPresenter : PresenterBase<ControlColumn>
    {
        private bool _loadDataOnFormLoad = true;

        public EntryPresenter(FormBase viewForm, Grid flexGrid)
            : base(viewForm, flexGrid, QueryTypes.Insert)
        {
            viewForm.Load += delegate { OnFormLoad(); };
        }

        /// <summary>
        /// True (the default): the presenter follows the form's mode and record when the form
        /// loads; false for one that only writes.
        /// </summary>
        public bool LoadDataOnFormLoad
        {
            get { return _loadDataOnFormLoad; }
            set { _loadDataOnFormLoad = value; }
        }

        private void OnFormLoad()
        {
            if (!_loadDataOnFormLoad)
                return;
            if (_viewForm.FormMode != QueryTypes.Read)
                QueryType = _viewForm.FormMode;
            if (_queryType == QueryTypes.Update)
                LoadData();
        }

        /// <summary>
        /// Fills the controls from the record whose key is the form's PrimaryKeyValue.
        /// </summary>
        public void LoadData()
        {
            QueryTypes mode = _queryType;
            QueryType = QueryTypes.Select;
            SetKeyWhere();
            DataTable dt = Globals.Connection.ExecuteDataTable(BuildQuery());
            _queryType = mode;
            if (dt == null || dt.Rows.Count == 0)
                return;
            for (int i = 0; i < _selectedColumns.Count; i++)
            {
                if (_selectedColumns[i].CrudeControl != null && dt.Rows[0][i] != DBNull.Value)
                    _selectedColumns[i].CrudeControl.CrudeValue = dt.Rows[0][i];
            }
        }

        public bool Save(bool closeForm)
        {
            return Save(closeForm, true);
        }

        /// <summary>
        /// Checks every column (the first invalid one shows its message and takes the focus), then
        /// inserts or updates. A new key (MaxValue, Sequence or AutoNumer) goes into the form's
        /// PrimaryKeyValue and the key's control. Returns whether the record was saved.
        /// </summary>
        public bool Save(bool closeForm, bool showMessage)
        {
            if (!_selectedColumns.AreAllFieldsValid())
            {
                DisplayErrorMessage(_selectedColumns.ErrorMsg);
                return false;
            }
            ControlColumn key = GetPrimaryColumn();
            if (_queryType == QueryTypes.Update)
                SetKeyWhere();
            else if (key != null && key.NewIDSource == NewIDSources.Sequence && key.CustomValue == null)
            {
                // With no sequence given, the table's own: <table>_SEQ.
                _selectedColumns.GetPrimaryTable();
                key.CustomValue = Globals.Connection.DBFunctions.GetSequenceNextValue(_selectedColumns.PrimaryTable.Name + "_SEQ");
            }
            _sql = BuildQuery();
            if (PeformDML(_sql) < 1)
            {
                DisplayErrorMessage(Globals.LangResource.Error["db_operation_failed"]);
                return false;
            }
            if (_fetchAutoNumber)
            {
                // MaxValue reads the key back; a sequence's or an auto number's value is the
                // connection's last generated one.
                _autoNumber = key.NewIDSource == NewIDSources.MaxValue ? Convert.ToInt32(Globals.Connection.ExecuteScalar(_autoNumberSQL)) : Globals.Connection.GetAutoNumber();
                _viewForm.PrimaryKeyValue = _autoNumber;
                if (key.CrudeControl != null)
                    key.CrudeControl.CrudeValue = _autoNumber;
            }
            _viewForm.IsDataSaved = true;
            if (showMessage)
                MsgBox.Show(_viewForm, Globals.LangResource.Common["save_success"], MessageBoxButtons.OK);
            if (closeForm)
                _viewForm.Close();
            return true;
        }

        private void SetKeyWhere()
        {
            ControlColumn key = GetPrimaryColumn();
            _whereStatement.Clear();
            AddWhere(new WhereClause(key.ColumnName, key.DataType, ComparisionTypes.Equals, _viewForm.PrimaryKeyValue));
        }
    }
}
