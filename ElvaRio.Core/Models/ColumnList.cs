using System;
using System.Text;

namespace ElvaRio.Core.Models
{
    /// <summary>
    /// Base list of query columns. Table resolution relies on _primaryTable, which GetPrimaryTable
    /// fills from _selectedTableList.
    /// </summary>
    public class ColumnListBase<T> : ElvaRio.Core.Collections.CrudeList<T> where T : IColumnBase
    {
        protected string _errMsg = string.Empty;
        protected Table _primaryTable = null;
        protected TableDictionary _selectedTableList = new TableDictionary();

        public ColumnListBase()
            : base()
        {
        }

        public ColumnListBase(string tableName)
        {

        }

        public string ErrorMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        /// <summary>
        /// Gets or sets the column with the specified columnname in the list.
        /// </summary>
        public T this[string columnName]
        {
            // A missing name gives index -1, which makes the List indexer throw
            // ArgumentOutOfRangeException.
            get { return this[this.GetColumnIndex(columnName)]; }
            set { this[this.GetColumnIndex(columnName)] = value; }
        }

        /// <summary>
        /// Gets the default table for this list.
        /// </summary>
        public Table PrimaryTable { get { return _primaryTable; } set { _primaryTable = value; } }

        /// <summary>
        /// Gets or sets list of tables selected along with its column.
        /// </summary>
        public TableDictionary SelectedTableList { get { return _selectedTableList; } set { _selectedTableList = value; GetPrimaryTable(); } }

        /// <summary>
        /// Sets the default table to the table marked as primary, or to the first table in the list if no primary table is defined.
        /// Returns the table marked as primary, otherwise null.
        /// </summary>
        /// <returns></returns>
        public Table GetPrimaryTable()
        {
            // An empty or null table list leaves _primaryTable unchanged.
            if (_selectedTableList != null && _selectedTableList.Count > 0)
            {
                Table returnTable = null;
                foreach (Table table in _selectedTableList.Values)
                {
                    if (table.IsPrimaryTable)
                    {
                        // The first table flagged primary wins, even if later tables are also
                        // flagged.
                        this._primaryTable = table;
                        return table;
                    }
                    else
                    {
                        if (returnTable == null)
                        {
                            returnTable = table;// keep the first table as fallback
                        }
                    }
                }
                // With no flagged table, the first table becomes the default, but the method still
                // returns null. Only a flagged table is ever returned.
                this._primaryTable = returnTable;
            }
            return null;
        }

        /// <summary>
        /// Gets the index of the item that has the specified columnname.
        /// </summary>
        public int GetColumnIndex(string columnName)
        {
            int index = -1;
            int i = 0;
            foreach (T item in this)
            {
                // The match is case-sensitive and ordinal. Only the first column with that name is
                // found.
                if (item.ColumnName.Equals(columnName))
                {
                    index = i;
                    break;
                }
                i++;
            }
            return index;
        }

        public StringBuilder RemoveLastComma(StringBuilder sb)
        {
            // Only the final character is replaced, and only if it is a comma. "a,b," becomes
            // "a,b", while "a,b" and an empty builder are unchanged.
            if (sb.Length > 0)
                sb.Replace(",", "", sb.Length - 1, 1);
            return sb;
        }

        public void Remove(string columnName)
        {
            // A missing column name gives index -1, and RemoveAt throws.
            this.RemoveAt(GetColumnIndex(columnName));
        }

        /// <summary>
        /// This method checks all fields in the list and returns false
        /// if any of them have invalid entry. In such case the error message
        /// and the focus is given to that particular invalid control.
        /// </summary>
        /// <returns>true if all fields in list are valid</returns>
        public bool AreAllFieldsValid()
        {
            try
            {
                if (this.Count > 0)
                {
                    foreach (T field in this)
                    {
                        // Each field first copies its input into its value, so validation checks
                        // the current input.
                        field.SetValue();
                        // Checking stops at the first invalid field. Its message and focus are
                        // kept, and later fields are not checked.
                        if (!field.IsValid())
                        {
                            this._errMsg = field.ErrorMsg;
                            field.SetFocus();
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this._errMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method gets the tablename from given column expression of name.column(select column name, table.column).
        /// If the expression holds no table part, the name of the primary table is returned.
        /// </summary>
        protected string GetTableName(string dbColumnNameExpress)
        {
            if (this._selectedTableList.Count == 0)
                return string.Empty;

            string tableName = string.Empty;

            // Only the part before the first dot is used. "o.Total" gives "o", and "dbo.o.Total"
            // gives "dbo".
            if (dbColumnNameExpress.Contains("."))
            {
                string[] colValues = dbColumnNameExpress.Split('.');
                tableName = colValues[0].Trim();
            }

            // An expression without a table part, such as "Total", falls back to the primary
            // table's name. _primaryTable must therefore already be set.
            if (tableName.Trim().Length == 0)
                tableName = this._primaryTable.Name;

            return tableName;
        }

        /// <summary>
        /// This method tries to set the column's table reference if the table reference is not set. It sets the PrimaryTable of this instance as the column's table.
        /// If that too not set/available the exception is thrown.
        /// </summary>
        protected Table GetTable(IColumnBase column)
        {
            if (column.Table == null)
            {
                // A column with no table is bound to the primary table permanently, not only for
                // this call.
                column.Table = this._primaryTable;
            }
            if (column.Table == null)
                throw new Exception("The column is not related to any table.");

            return column.Table;
        }


    }


    public class OrderByClauseList : ColumnListBase<OrderByClause>
    {
        public OrderByClauseList()
            : base()
        {
        }

        public StringBuilder GetOrderByClause()
        {
            StringBuilder sb = new StringBuilder();
            string orderClause = string.Empty;

            // The primary table is refreshed first so that GetTable can bind columns that have no
            // table of their own.
            this.GetPrimaryTable();
            foreach (OrderByClause item in this)
            {
                // This is called for its side effect of binding the column to a table. It throws
                // if neither the column nor the list has a table.
                this.GetTable(item);
                orderClause = item.GetOrderClause(this.SelectedTableList);
                if (orderClause.Trim().Length > 0)
                {
                    // Each clause is followed by a newline, a tab and a comma. Clauses that are
                    // empty or only whitespace are skipped.
                    sb.AppendFormat("{0}\n\t,", orderClause);
                }
            }
            //Now remove the last comma
            if (sb.Length > 1)
            {
                // Only the trailing comma is removed, so "a ASC\n\t,b DESC\n\t," becomes "a
                // ASC\n\t,b DESC\n\t".
                sb.Remove(sb.Length - 1, 1);
            }
            return sb;
        }
    }

    public class GroupByClauseList : ColumnListBase<GroupByClause>
    {
        public GroupByClauseList() : base()
        {
        }

        public StringBuilder GetGroupByClause()
        {
            StringBuilder sb = new StringBuilder();
            string groupClause = string.Empty;
            // As with ORDER BY, the primary table must be resolved before columns are bound to it.
            this.GetPrimaryTable();
            foreach (GroupByClause item in this)
            {
                this.GetTable(item);// get the table to get columnname correctly
                groupClause = item.GetGroupByClause(this.SelectedTableList);
                if (groupClause.Trim().Length > 0)
                {
                    sb.AppendFormat("{0}\n\t,", groupClause);
                }
            }
            //Now remove the last comma
            if (sb.Length > 1)
            {
                // Only the final comma is dropped. The trailing "\n\t" stays in the output.
                sb.Remove(sb.Length - 1, 1);
            }
            return sb;
        }
    }


}
