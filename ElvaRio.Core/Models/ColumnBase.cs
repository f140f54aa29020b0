using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ElvaRio.Core.Models
{
    /// <summary>
    /// What a column list needs of its items: name, table, and the check of its value.
    /// </summary>
    public interface IColumnBase
    {
        string ColumnName { get; set; }
        Table Table { get; set; }
        string ErrorMsg { get; set; }
        void SetValue();
        bool IsValid();
        void SetFocus();
    }

    /// <summary>
    /// A query column: its name (or expression), data type, key type, new-id source and custom
    /// value, and the text it gives to the SQL and to the display.
    /// </summary>
    public class ColumnBase : IColumnBase
    {
        #region .Fields.
        protected string _columnName = string.Empty;
        protected string _columnAlias = string.Empty;
        protected DataTypes _dataType = DataTypes.Unknown;
        protected ColumnKeyTypes _columnKeyType = ColumnKeyTypes.None;
        protected NewIDSources _newIDSource = NewIDSources.None;
        protected object _customValue = null;
        protected Table _table = null;
        protected string _errMsg = string.Empty;
        #endregion

        public ColumnBase()
        {
        }

        public ColumnBase(string columnName, DataTypes dataType)
        {
            _columnName = columnName;
            _dataType = dataType;
        }

        #region .Properties.
        public string ColumnName { get { return _columnName; } set { _columnName = value; } }

        /// <summary>
        /// Name the result column gets (AS alias); empty for none.
        /// </summary>
        public string ColumnAlias { get { return _columnAlias; } set { _columnAlias = value; } }

        public DataTypes DataType { get { return _dataType; } set { _dataType = value; } }

        public ColumnKeyTypes ColumnKeyType { get { return _columnKeyType; } set { _columnKeyType = value; } }

        public NewIDSources NewIDSource { get { return _newIDSource; } set { _newIDSource = value; } }

        /// <summary>
        /// The value the column writes. With NewIDSource CustomValue it is an SQL expression
        /// written as it is (for example the database's date function).
        /// </summary>
        public object CustomValue { get { return _customValue; } set { _customValue = value; } }

        /// <summary>
        /// Table of the column; when null the primary table of the query is used.
        /// </summary>
        public Table Table { get { return _table; } set { _table = value; } }

        public string ErrorMsg { get { return _errMsg; } set { _errMsg = value; } }
        #endregion

        #region .Virtual members.
        /// <summary>
        /// Copies the column's input into its value; a plain column holds its value already.
        /// </summary>
        public virtual void SetValue()
        {
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual void SetFocus()
        {
        }

        /// <summary>
        /// The value of this column as SQL text.
        /// </summary>
        public virtual string GetDBValue(bool forCrystalReport)
        {
            if (_newIDSource == NewIDSources.CustomValue)
                return Convert.ToString(_customValue);
            return GetDBValue(_dataType, _customValue, forCrystalReport);
        }
        #endregion

        /// <summary>
        /// The column as it stands in the SELECT list: qualified by its table and followed by its
        /// alias.
        /// </summary>
        public string GetSelectClause(TableDictionary tables, bool forCrystalReport)
        {
            string column = GetQualifiedName(tables);
            if (!string.IsNullOrEmpty(_columnAlias))
                column = string.Format("{0} AS {1}", column, _columnAlias);
            return column;
        }

        /// <summary>
        /// A plain column name is prefixed with the alias (or the name) of its table, else of the
        /// table flagged primary in the list, else of the first table; an expression such as
        /// "m.salary" or "avg(e.salary)" is kept as written.
        /// </summary>
        protected string GetQualifiedName(TableDictionary tables)
        {
            Table table = _table;
            if (table == null && tables != null)
            {
                foreach (Table t in tables.Values)
                {
                    if (table == null || (t.IsPrimaryTable && !table.IsPrimaryTable))
                        table = t;
                }
            }
            if (table == null || !Regex.IsMatch(_columnName, @"^\w+$"))
                return _columnName;
            return string.Format("{0}.{1}", string.IsNullOrEmpty(table.Alias) ? table.Name : table.Alias, _columnName);
        }

        #region .Static members.
        /// <summary>
        /// A value as SQL text: NULL for null or empty, Unicode text through the connection's
        /// GetDBUnicodeString, ANSI text quoted, dates through GetDBDate/GetDBDateTime, numbers
        /// in invariant form, booleans as '1'/'0'.
        /// </summary>
        public static string GetDBValue(DataTypes dataType, object value, bool forCrystalReport)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value == null || value == DBNull.Value || (text.Trim().Length == 0 && dataType != DataTypes.String && dataType != DataTypes.ANSI_String))
                return "NULL";

            switch (dataType)
            {
                case DataTypes.String:
                    return Globals.Connection.GetDBUnicodeString(text);
                case DataTypes.Date:
                    return Globals.Connection.GetDBDate(value);
                case DataTypes.DateTime:
                    return Globals.Connection.GetDBDateTime(value);
                case DataTypes.Int:
                case DataTypes.BigInt:
                case DataTypes.Decimal:
                case DataTypes.Float:
                case DataTypes.Number:
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case DataTypes.Bool:
                    return ToBool(value) ? "'1'" : "'0'";
                default:
                    return string.Format("'{0}'", text.Replace("'", "''"));
            }
        }

        /// <summary>
        /// A value as the grid shows it: dates in the connection's DATE_FORMAT / DATETIME_FORMAT,
        /// decimals with thousand separators, booleans as 1/0, the rest as text.
        /// </summary>
        public static string GetDisplayValue(DataTypes dataType, object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            double number;
            switch (dataType)
            {
                case DataTypes.Date:
                case DataTypes.DateTime:
                    if (!(value is DateTime))
                        break;
                    Data.DateFormats formats = Globals.Connection == null ? null : Globals.Connection.DateFormates;
                    string format = dataType == DataTypes.Date ? (formats == null ? "yyyy/MM/dd" : formats.DATE_FORMAT)
                                                               : (formats == null ? "yyyy/MM/dd HH:mm" : formats.DATETIME_FORMAT);
                    return ((DateTime)value).ToString(format);
                case DataTypes.Decimal:
                case DataTypes.Float:
                case DataTypes.Number:
                    if (double.TryParse(Convert.ToString(value), out number))
                        return number.ToString("#,##0.##");
                    break;
                case DataTypes.Bool:
                    return ToBool(value) ? "1" : "0";
            }
            return Convert.ToString(value);
        }

        private static bool ToBool(object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
