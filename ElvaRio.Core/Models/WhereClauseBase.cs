using System;
using System.Collections.Generic;
using System.Text;

namespace ElvaRio.Core.Models
{
    /// <summary>
    /// One condition: a column compared with a value (CustomValue, which a derived clause fills
    /// in SetValue, for example from a control). A null or empty value adds no condition. Sub-clauses
    /// are joined to the condition with AND inside parentheses.
    /// </summary>
    public class WhereClauseBase : ColumnBase
    {
        protected ComparisionTypes _comparisionType = ComparisionTypes.Equals;
        protected List<WhereClauseBase> _subClauses = new List<WhereClauseBase>();

        public WhereClauseBase(string columnName, DataTypes dataType, ComparisionTypes comparisionType, object value)
            : base(columnName, dataType)
        {
            _comparisionType = comparisionType;
            _customValue = value;
        }

        /// <summary>
        /// Adds a clause that goes with this one (AND) and returns it.
        /// </summary>
        public WhereClauseBase AddSubClause(WhereClauseBase clause)
        {
            _subClauses.Add(clause);
            return clause;
        }

        /// <summary>
        /// The condition with its sub-clauses; empty when none of them has a value. In a SELECT
        /// the column is qualified by its table; other queries name the bare column.
        /// </summary>
        public virtual string GetWhereClause(QueryTypes queryType, bool forCrystalReport)
        {
            List<string> parts = new List<string>();
            SetValue();
            string text = Convert.ToString(_customValue);
            if (_customValue != null && _customValue != DBNull.Value && text.Trim().Length > 0)
            {
                string column = queryType == QueryTypes.Select ? GetQualifiedName(null) : _columnName;
                switch (_comparisionType)
                {
                    case ComparisionTypes.Like:
                        parts.Add(string.Format("{0} LIKE {1}", column, GetDBValue(_dataType, "%" + text + "%", forCrystalReport)));
                        break;
                    case ComparisionTypes.StartsWith:
                        parts.Add(string.Format("{0} LIKE {1}", column, GetDBValue(_dataType, text + "%", forCrystalReport)));
                        break;
                    case ComparisionTypes.GreaterThanEquals:
                        parts.Add(string.Format("{0} >= {1}", column, GetDBValue(forCrystalReport)));
                        break;
                    default:
                        parts.Add(string.Format("{0} = {1}", column, GetDBValue(forCrystalReport)));
                        break;
                }
            }
            foreach (WhereClauseBase sub in _subClauses)
            {
                if (sub.Table == null)
                    sub.Table = _table;
                string clause = sub.GetWhereClause(queryType, forCrystalReport);
                if (clause.Length > 0)
                    parts.Add(clause);
            }
            string where = string.Join(" AND ", parts.ToArray());
            return parts.Count > 1 ? "(" + where + ")" : where;
        }
    }

    /// <summary>
    /// The conditions of a WHERE (or HAVING) statement, joined with AND.
    /// </summary>
    public class WhereClauseListBase<T> : ColumnListBase<T> where T : WhereClauseBase
    {
        private QueryTypes _queryType = QueryTypes.Select;

        public WhereClauseListBase()
            : base()
        {
        }

        public QueryTypes QueryType { get { return _queryType; } set { _queryType = value; } }

        public StringBuilder GetWhereClause(bool forCrystalReport)
        {
            StringBuilder sb = new StringBuilder();
            // As with ORDER BY, clauses without a table are bound to the primary table first.
            this.GetPrimaryTable();
            foreach (T item in this)
            {
                this.GetTable(item);
                string clause = item.GetWhereClause(_queryType, forCrystalReport);
                if (clause.Length > 0)
                    sb.AppendFormat(sb.Length > 0 ? "\n\tAND {0}" : "{0}", clause);
            }
            return sb;
        }
    }
}
