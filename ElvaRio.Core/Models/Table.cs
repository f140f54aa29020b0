using System;

namespace ElvaRio.Core.Models
{
    /// <summary>
    /// This class creates the table object that holds the information related to a
    /// database table: its name, its alias and whether it is the primary table of a join.
    /// </summary>
    public class Table:IEquatable<Table>
    {
        #region Constructors
        /// <summary>
        /// Is the constructor that accepts tablename
        /// </summary>
        public Table(string tableName)
            : this(tableName, string.Empty, false)
        {
        }

        /// <summary>
        /// Is the constructor that accepts tablename and alias
        /// </summary>
        public Table(string tableName, string alias): this(tableName, alias, false)
        {

        }
        /// <summary>
        /// Is the constructor that accepts tablename and isprimarytable boolean
        /// </summary>
        public Table(string tableName, bool isPrimarytable)
            : this(tableName, string.Empty, isPrimarytable)
        {

        }
        private string _name = string.Empty;
        private string _alias = string.Empty;
        private bool _isPrimaryTable = false;
        /// <summary>
        /// Constructor that accepts full set of properties
        /// </summary>
        public Table(string tableName, string alias, bool isPrimaryTable)
        {
            // Fields are assigned as given, so a null name or alias is stored as null; the shorter
            // constructors pass an empty alias and false.
            _name = tableName;
            _alias = alias;
            _isPrimaryTable = isPrimaryTable;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the table alias.
        /// </summary>
        public string Alias { get { return _alias; } set { _alias = value; } }

        /// <summary>
        /// Gets or sets the table name.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Indicates whether this is a primary table in case of SQL joins
        /// </summary>
        public bool IsPrimaryTable { get { return _isPrimaryTable; } set { _isPrimaryTable = value; } }

        #endregion
        /// <summary>
        /// Compares the name and alias of this table with another table object
        /// </summary>
        public bool Equals(Table other)
        {
            // Only name and alias are compared, case-sensitively, so two tables differing only in
            // IsPrimaryTable are equal. No table equals null.
            if(other != null && string.Equals(_name, other._name) 
                && string.Equals(_alias, other._alias))
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return (_name + " " + _alias).GetHashCode();
        }
    }
}
