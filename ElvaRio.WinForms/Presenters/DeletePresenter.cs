/*
 * Deletes one record by primary key through PresenterBase's query building and DML execution. When
 * physical delete is off, it turns the delete into an update that sets the is-deleted flag and
 * stamps the last-updated column with the connection's date function. On success it removes the
 * active row from the grid. Every exit path raises PresenterTaskCompleted.
 */
using System;
using FlexCell;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Presenters
{
    public class DeletePresenter : PresenterBase<GridColumn>
    {
        #region .Contructors.

        public DeletePresenter(FormBase viewForm, Grid flexGrid) : base(viewForm,flexGrid,QueryTypes.Delete)
        {
            // The query type starts as Delete for every new presenter, but a soft delete switches
            // it to Update.
            _queryType = QueryTypes.Delete;
        }

        #endregion

        #region .Methods.
        /// <summary>
        /// Deletes the record with the given primary key value.
        /// </summary>
        /// <param name="primaryKeyValue">Primary Key Value</param>
        /// <returns>True if the record was deleted.</returns>
        public virtual bool Delete(int primaryKeyValue)
        {
            _primaryKeyValue = primaryKeyValue;

            // Keys below 1 are rejected as "no record" without asking the user or touching the
            // database.
            if (_primaryKeyValue < 1)
            {
                this.RaisePresenterTaskCompleted();
                return false;
            }

            bool retVal = false;

            if (!GetConfirmation())
            {
                this.RaisePresenterTaskCompleted();
                return false;
            }

            ColumnBase pkcolumn = GetPrimaryColumn();
            // Soft delete builds an UPDATE from three columns: the key, the is-deleted flag set to
            // true, and last-updated set to the database date function.
            if (!_performPhysicalDelete)
            {
                _queryType = QueryTypes.Update;
                _selectedColumns = new ColumnListBase<GridColumn>();
                _selectedColumns.Add((GridColumn)pkcolumn);

                //Add is_deleted column.
                GridColumn isDel = new GridColumn(_isDeletedColumnName,10,_isDeletedColumnName,DataTypes.Bool,true);
                isDel.CustomValue = true;

                _selectedColumns.Add(isDel);
                //Add last_updated column
                GridColumn lastUpdated = new GridColumn(_lastUpdatedColumnName, 10, _lastUpdatedColumnName, DataTypes.Date, true);
                lastUpdated.NewIDSource = NewIDSources.CustomValue;
                lastUpdated.CustomValue = Globals.Connection.DBFunctions.DBDateFunction;
                _selectedColumns.Add(lastUpdated);

                _selectedColumns.SelectedTableList = _selectedTables;
            }
            //Clear previous where columns.
            _whereStatement.Clear();

            _whereStatement.SelectedTableList = _selectedTables;

            // The WHERE clause matches only the primary key column. It is typed as Decimal and
            // compared for equality with the given value.
            this.AddWhere(new WhereClause(pkcolumn.ColumnName, DataTypes.Decimal, ComparisionTypes.Equals, _primaryKeyValue));

            _sql = BuildQuery();
           

            // Success means the statement affected at least one row. Zero rows shows the
            // "db_operation_failed" message and returns false.
            if (this.PeformDML(_sql) > 0)
                retVal = true;

            if (!retVal)
            {
                this.DisplayErrorMessage(Globals.LangResource.Error["db_operation_failed"]);
                this.RaisePresenterTaskCompleted();
                return false;
            }
            int activeRow = _flexGrid.ActiveCell.Row;
            int activeCol = _flexGrid.ActiveCell.Col;
            // The grid row is removed only when the active cell lies in the data area, outside the
            // fixed rows and columns.
            if (activeCol >= _flexGrid.FixedCols && activeRow >= _flexGrid.FixedRows)
            {
                if (!(_flexGrid.Rows < activeRow))
                {
                    this._flexGrid.RemoveItem(activeRow);
                }
            }

            this.RaisePresenterTaskCompleted();
            return retVal;
        }

        private bool DeleteData()
        {
            return true;
        }

        #endregion

    }
}
