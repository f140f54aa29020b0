using System.Data;
using ElvaRio.Core.Collections;
using ElvaRio.Core.Models;
using ElvaRio.WinForms.Views;

namespace ElvaRio.WinForms.Models
{
    /// <summary>
    /// What fills one combo box: the key and text columns (or expressions) of a table, an optional
    /// condition and ordering, and whether an empty item comes first.
    /// </summary>
    public class ComboBoxLoadInfo
    {
        public string ValueColumn;
        public string TextColumn;
        /// <summary>
        /// ORDER BY expression; empty orders by the text.
        /// </summary>
        public string OrderBy;
        public DataTypes DataType;
        public string TableName;
        public bool AddEmptyItem;
        public string WhereClause;
        public CrudeComboBox ComboBox;

        public ComboBoxLoadInfo(string valueColumn, string textColumn, string tableName, CrudeComboBox comboBox, bool addEmptyItem)
            : this(valueColumn, textColumn, string.Empty, DataTypes.Int, tableName, addEmptyItem, string.Empty, comboBox)
        {
        }

        public ComboBoxLoadInfo(string valueColumn, string textColumn, string orderBy, DataTypes dataType, string tableName, bool addEmptyItem, string whereClause, CrudeComboBox comboBox)
        {
            ValueColumn = valueColumn;
            TextColumn = textColumn;
            OrderBy = orderBy;
            DataType = dataType;
            TableName = tableName;
            AddEmptyItem = addEmptyItem;
            WhereClause = whereClause;
            ComboBox = comboBox;
        }
    }

    /// <summary>
    /// Fills combo boxes with ComboItems (key, text) read from the database.
    /// </summary>
    public class ComboBoxLoader
    {
        public CrudeList<ComboBoxLoadInfo> ComboLoadinfoItems = new CrudeList<ComboBoxLoadInfo>();

        /// <summary>
        /// Fills every combo box of ComboLoadinfoItems.
        /// </summary>
        public void LoadData()
        {
            foreach (ComboBoxLoadInfo info in ComboLoadinfoItems)
                LoadData(info);
        }

        /// <summary>
        /// Replaces the items of info's combo box with the rows of its table.
        /// </summary>
        public static void LoadData(ComboBoxLoadInfo info)
        {
            string sql = string.Format("SELECT {0}, {1} FROM {2}", info.ValueColumn, info.TextColumn, info.TableName);
            if (info.WhereClause.Trim().Length > 0)
                sql += " WHERE " + info.WhereClause;
            sql += " ORDER BY " + (info.OrderBy.Trim().Length > 0 ? info.OrderBy : info.TextColumn);
            DataTable dt = Globals.Connection.ExecuteDataTable(sql);

            info.ComboBox.Items.Clear();
            if (info.AddEmptyItem)
                info.ComboBox.Items.Add(new ComboItem(null, string.Empty));
            if (dt == null)
                return;
            foreach (DataRow row in dt.Rows)
                info.ComboBox.Items.Add(new ComboItem(row[0], System.Convert.ToString(row[1])));
        }
    }
}
