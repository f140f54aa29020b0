using System;
using System.Windows.Forms;
using FlexCell;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Presenters
{
    /// <summary>
    /// A list edited in its grid: a column's crude control shows over the active cell (double
    /// click or Enter), and Enter or leaving it puts its value in the cell and saves the row, by
    /// its key with an UPDATE of that column, or, when the row has no key yet, with an INSERT of
    /// the whole row whose key is the column's MAX + 1. Escape drops the edit. New with no child
    /// form adds an empty row to fill in; Delete is the list's.
    /// </summary>
    public class EditableListPresenter : ListPresenter
    {
        #region .Fields.

        private Control _editor = null;
        private int _editRow = 0;
        private int _editCol = 0;

        #endregion

        #region .Constructors.

        public EditableListPresenter(FormBase viewForm, Grid flexGrid)
            : base(viewForm, flexGrid)
        {
            flexGrid.SelectionMode = SelectionModeEnum.Cell;
        }

        #endregion

        #region .Methods.

        /// <summary>
        /// Adds the column; its crude control waits hidden in the grid as the column's editor.
        /// </summary>
        public override GridColumn AddColumn(GridColumn column)
        {
            base.AddColumn(column);
            Control editor = column.CrudeControl as Control;
            if (editor != null)
            {
                editor.Visible = false;
                editor.KeyDown += editor_KeyDown;
                editor.Leave += delegate { EndEdit(true); };
                _flexGrid.Controls.Add(editor);
            }
            return column;
        }

        /// <summary>
        /// Shows the column's control over the cell with the cell's text; the key column and
        /// columns without a control are not edited.
        /// </summary>
        public void EditCell(int row, int col)
        {
            EndEdit(true);
            if (row < _flexGrid.FixedRows || col < 1 || col > _selectedColumns.Count)
                return;
            GridColumn column = _selectedColumns[col - 1];
            if (column.CrudeControl == null || column.ColumnKeyType == ColumnKeyTypes.Primary)
                return;
            _flexGrid.Cell(row, col).SetFocus();
            _editRow = row;
            _editCol = col;
            _editor = (Control)column.CrudeControl;
            _editor.Bounds = _flexGrid.Cell(row, col).Bounds;
            column.CrudeControl.CrudeValue = _flexGrid.Cell(row, col).Text;
            _editor.Visible = true;
            _editor.BringToFront();
            column.CrudeControl.SetFocus();
        }

        /// <summary>
        /// Edit works on the active cell; Insert adds an empty row and edits its first cell.
        /// </summary>
        protected override void OpenWithoutChildForm(QueryTypes formMode)
        {
            if (formMode == QueryTypes.Insert)
            {
                EndEdit(true);
                _flexGrid.Rows++;
                for (int col = 1; col <= _selectedColumns.Count && _editor == null; col++)
                    EditCell(_flexGrid.Rows - 1, col);
            }
            else if (formMode == QueryTypes.Edit)
                EditCell(_flexGrid.ActiveCell.Row, _flexGrid.ActiveCell.Col);
        }

        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape)
                return;
            e.SuppressKeyPress = true;
            EndEdit(e.KeyCode == Keys.Enter);
        }

        /// <summary>
        /// Hides the editor; with save, a changed value goes in the cell and the row is saved, and
        /// when saving fails the cell gets its old text back.
        /// </summary>
        private void EndEdit(bool save)
        {
            Control editor = _editor;
            if (editor == null)
                return;
            _editor = null;
            string text = Convert.ToString(((ICrudeControl)editor).CrudeValue);
            _flexGrid.Focus();
            editor.Visible = false;
            Cell cell = _flexGrid.Cell(_editRow, _editCol);
            string old = cell.Text;
            if (!save || text == old)
                return;
            cell.Text = text;
            if (!SaveRow(_editRow, _editCol))
                cell.Text = old;
        }

        private bool SaveRow(int row, int col)
        {
            GridColumn key = GetPrimaryColumn();
            Cell keyCell = _flexGrid.Cell(row, _selectedColumns.IndexOf(key) + 1);
            bool isNew = keyCell.Text.Length == 0;
            _selectedColumns.GetPrimaryTable();
            Table table = _selectedColumns.PrimaryTable;

            QueryBuilder qb = new QueryBuilder(isNew ? QueryTypes.Insert : QueryTypes.Update);
            qb.AddTable(table);
            for (int n = 1; n <= _selectedColumns.Count; n++)
            {
                GridColumn c = _selectedColumns[n - 1];
                if (c == key && isNew)
                    qb.AddColumn(new ColumnBase(c.ColumnName, c.DataType) { ColumnKeyType = ColumnKeyTypes.Primary, NewIDSource = NewIDSources.MaxValue });
                else if (c != key && (isNew || n == col) && qb.SelectedColumns.GetColumnIndex(c.ColumnName) < 0)
                    qb.AddColumn(new ColumnBase(c.ColumnName, c.DataType) { CustomValue = _flexGrid.Cell(row, n).Text });
            }
            if (!isNew)
                qb.AddWhere(new WhereClauseBase(key.ColumnName, key.DataType, ComparisionTypes.Equals, keyCell.Text));

            if (PeformDML(qb.BuildQuery()) < 1)
            {
                DisplayErrorMessage(Globals.LangResource.Error["db_operation_failed"]);
                return false;
            }
            if (isNew)
                keyCell.Text = Convert.ToString(Globals.Connection.ExecuteScalar(string.Format("SELECT MAX({0}) FROM {1}", key.ColumnName, table.Name)));
            return true;
        }

        #endregion
    }
}
