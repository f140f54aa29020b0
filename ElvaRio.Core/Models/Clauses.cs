using System.Collections.Generic;
using System.Text;

namespace ElvaRio.Core.Models
{
    /// <summary>
    /// The tables of a query, keyed by name and alias, so that two aliases of one table both stand.
    /// </summary>
    public class TableDictionary : Dictionary<string, Table>
    {
        public Table Add(Table table)
        {
            base.Add(table.Name + " " + table.Alias, table);
            return table;
        }
    }

    /// <summary>
    /// LeftTable JOIN RightTable ON LeftTable.LeftTable_ColumnName = RightTable.RightTable_ColumnName.
    /// </summary>
    public class JoinClause
    {
        public JoinClause(Table leftTable, string leftTableColumnName, JoinType joinType, Table rightTable, string rightTableColumnName)
        {
            LeftTable = leftTable;
            LeftTable_ColumnName = leftTableColumnName;
            JoinType = joinType;
            RightTable = rightTable;
            RightTable_ColumnName = rightTableColumnName;
        }

        public Table LeftTable { get; set; }
        public string LeftTable_ColumnName { get; set; }
        public JoinType JoinType { get; set; }
        public Table RightTable { get; set; }
        public string RightTable_ColumnName { get; set; }
    }

    /// <summary>
    /// A column of the ORDER BY statement with its direction.
    /// </summary>
    public class OrderByClause : ColumnBase
    {
        private SortTypes _sortType = SortTypes.Ascending;

        public OrderByClause(string columnName, SortTypes sortType, Table table)
        {
            _columnName = columnName;
            _sortType = sortType;
            _table = table;
        }

        public string GetOrderClause(TableDictionary tables)
        {
            return string.Format("{0} {1}", GetQualifiedName(tables), _sortType == SortTypes.Descending ? "DESC" : "ASC");
        }
    }

    /// <summary>
    /// A column of the GROUP BY statement.
    /// </summary>
    public class GroupByClause : ColumnBase
    {
        public GroupByClause(string columnName)
        {
            _columnName = columnName;
        }

        public string GetGroupByClause(TableDictionary tables)
        {
            return GetQualifiedName(tables);
        }
    }

    public delegate void ClauseCreatedEventHandler(object sender, ClauseCreatedEventArgs e);

    /// <summary>
    /// Carries a clause just built; a handler may replace QueryClause, and the query takes the new one.
    /// </summary>
    public class ClauseCreatedEventArgs : System.EventArgs
    {
        public ClauseCreatedEventArgs(QueryTypes queryType, StringBuilder queryClause)
        {
            QueryType = queryType;
            QueryClause = queryClause;
        }

        public QueryTypes QueryType { get; private set; }
        public StringBuilder QueryClause { get; set; }
    }

    public delegate void QueryCreatedEventHandler(object sender, QueryCreatedEventArgs e);

    /// <summary>
    /// Carries the whole query just built; a handler may replace Query.
    /// </summary>
    public class QueryCreatedEventArgs : System.EventArgs
    {
        public QueryCreatedEventArgs(QueryTypes queryType, StringBuilder query)
        {
            QueryType = queryType;
            Query = query;
        }

        public QueryTypes QueryType { get; private set; }
        public StringBuilder Query { get; set; }
    }

    public interface IQueryBuilder
    {
        QueryTypes QueryType { get; set; }
        StringBuilder BuildQuery();
        StringBuilder BuildQuery(QueryTypes queryType);
    }
}
