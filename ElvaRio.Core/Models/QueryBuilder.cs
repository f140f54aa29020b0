/*
 * Closes the generic query builder over ColumnBase and WhereClauseBase, passing the query type
 * straight to the base constructor.
 */
using ElvaRio.Core.Collections;

namespace ElvaRio.Core.Models
{
    public class QueryBuilder : QueryBuilderBase<ColumnBase, WhereClauseBase>
    {
        public QueryBuilder(QueryTypes queryType):
            base(queryType)
        {
        }
    }
}
