using ElvaRio.Core.Collections;
using ElvaRio.Common.Log;
using System;
using System.Text;
using System.Collections.Generic;

namespace ElvaRio.Core.Models
{
	/// <summary>
	/// This is a generic base class for QueryBuilder.
	/// Use the QueryBuilder class for the default column and where clause types.
	/// </summary>
	/// <typeparam name="TColumn">ColumnBase Type</typeparam>
	/// <typeparam name="TWhere">WhereClauseBase Type</typeparam>
	public class QueryBuilderBase<TColumn, TWhere> : IQueryBuilder
		where TColumn : ColumnBase
		where TWhere : WhereClauseBase
	{
		#region protected variables

		protected bool _distinct;
		protected ColumnListBase<TColumn> _selectedColumns = null;
		protected TableDictionary _selectedTables = null;
		protected CrudeList<JoinClause> _joinClause = null;
		protected WhereClauseListBase<TWhere> _whereStatement = null;
		protected GroupByClauseList _groupByColumns = null;
		protected WhereClauseListBase<WhereClauseBase> _havingStatement = null;
		protected OrderByClauseList _orderByStatement = null;
		bool _forCrystalReport = false;
		protected QueryTypes _queryType = QueryTypes.Select;
		bool _createParameterizedCommand = false;


		//This is used for string building with multiple queries.
		protected StringBuilder _sb = new StringBuilder();
		protected int _autoNumber = 0;
		protected bool _fetchAutoNumber = false;
		protected string _autoNumberSQL = String.Empty;
		#endregion

		#region constructor

		/// <summary>
		/// Creates only the lists the given query type uses. Delete gets no column list, and only
		/// Select gets group-by, having and order-by lists.
		/// </summary>
		public QueryBuilderBase(QueryTypes queryType)
		{

			_queryType = queryType;
			ResetObjects();
		}
		/// <summary>
		/// This method resets all the Query objects
		/// </summary>
		private void ResetObjects()
		{
			// Lists are created only when null and never cleared. Switching the query type keeps
			// the tables, columns, joins and conditions already added and only fills in missing
			// lists. Each new clause list is given the same TableDictionary through
			// SelectedTableList.
			switch (_queryType)
			{
				case QueryTypes.Select:
					_distinct = false;
					if (_selectedTables == null)
					{
						_selectedTables = new TableDictionary();
					}
					if (_selectedColumns == null)
					{
						_selectedColumns = new ColumnListBase<TColumn>();
						_selectedColumns.SelectedTableList = _selectedTables;
					}
					if (_joinClause == null)
					{
						_joinClause = new CrudeList<JoinClause>();
					}
					if (_whereStatement == null)
					{
						_whereStatement = new WhereClauseListBase<TWhere>();
						_whereStatement.SelectedTableList = _selectedTables;
					}
					if (_groupByColumns == null)
					{
						_groupByColumns = new GroupByClauseList();
						_groupByColumns.SelectedTableList = _selectedTables;
					}
					if (_havingStatement == null)
					{
						_havingStatement = new WhereClauseListBase<WhereClauseBase>();
						_havingStatement.SelectedTableList = _selectedTables;
					}
					if (_orderByStatement == null)
					{
						_orderByStatement = new OrderByClauseList();
						_orderByStatement.SelectedTableList = _selectedTables;
					}
					break;
				case QueryTypes.Delete:
					_distinct = false;
					if (_selectedTables == null)
					{
						_selectedTables = new TableDictionary();
					}
					if (_joinClause == null)
					{
						_joinClause = new CrudeList<JoinClause>();
					}
					if (_whereStatement == null)
					{
						_whereStatement = new WhereClauseListBase<TWhere>();
						_whereStatement.SelectedTableList = _selectedTables;
					}
					break;
				case QueryTypes.Update:
					_distinct = false;
					if (_selectedTables == null)
					{
						_selectedTables = new TableDictionary();
					}
					if (_selectedColumns == null)
					{
						_selectedColumns = new ColumnListBase<TColumn>();
						_selectedColumns.SelectedTableList = _selectedTables;
					}
					if (_joinClause == null)
					{
						_joinClause = new CrudeList<JoinClause>();
					}
					if (_whereStatement == null)
					{
						_whereStatement = new WhereClauseListBase<TWhere>();
						_whereStatement.SelectedTableList = _selectedTables;
					}
					break;
				case QueryTypes.Insert:
					_distinct = false;
					if (_selectedTables == null)
					{
						_selectedTables = new TableDictionary();
					}
					if (_selectedColumns == null)
					{
						_selectedColumns = new ColumnListBase<TColumn>();
						_selectedColumns.SelectedTableList = _selectedTables;
					}
					if (_joinClause == null)
					{
						_joinClause = new CrudeList<JoinClause>();
					}
					if (_whereStatement == null)
					{
						_whereStatement = new WhereClauseListBase<TWhere>();
						_whereStatement.SelectedTableList = _selectedTables;
					}
					break;
			}
		}
		#endregion

		#region public properties

		public bool ForCrystalReport
		{
			get { return _forCrystalReport; }
			set { _forCrystalReport = value; }
		}

		public virtual ColumnListBase<TColumn> SelectedColumns
		{
			get { return _selectedColumns; }
			set { _selectedColumns = value; }
		}

		public virtual TableDictionary SelectedTables
		{
			get { return _selectedTables; }
			set { _selectedTables = value; }
		}

		public virtual CrudeList<JoinClause> JoinClause
		{
			get { return _joinClause; }
			set { _joinClause = value; }
		}

		public virtual WhereClauseListBase<TWhere> WhereStatement
		{
			get { return _whereStatement; }
			set { _whereStatement = value; }
		}

		public virtual GroupByClauseList GropuByStatement
		{
			get { return _groupByColumns; }
			set { _groupByColumns = value; }
		}

		public virtual WhereClauseListBase<WhereClauseBase> HavingStatement
		{
			get { return _havingStatement; }
			set { _havingStatement = value; }
		}

		public virtual OrderByClauseList OrderByStatement
		{
			get { return _orderByStatement; }
			set { _orderByStatement = value; }
		}

		public virtual ElvaRio.Core.Models.QueryTypes QueryType
		{
			get { return _queryType; }
			// Changing the type creates any lists the new type needs but keeps existing content.
			set
			{
				_queryType = value;
				ResetObjects();
			}
		}

		public bool CreateParameterizedCommand
		{
			get { return _createParameterizedCommand; }
			set { _createParameterizedCommand = value; }
		}

		public int AutoNumber
		{
			get { return _autoNumber; }
			set { _autoNumber = value; }
		}

		#endregion

		#region public functions
		/// <summary>
		/// Builds the query for the initialized query type
		/// </summary>
		/// <returns>string query</returns>
		public virtual StringBuilder BuildQuery()
		{
			return BuildQuery(_queryType);
		}
		/// <summary>
		/// Forcely builds the Query for the given queryType
		/// </summary>
		/// <param name="queryType"></param>
		/// <returns></returns>
		public virtual StringBuilder BuildQuery(QueryTypes queryType)
		{
			// The result is null only when the type matches none of the four cases.
			StringBuilder query = null;
			try
			{
				// Going through the property rather than the field makes sure the lists the new
				// type needs exist before building.
				if (_queryType != queryType) QueryType = queryType;
				// The where list is given the type being built before any clause text is
				// generated.
				_whereStatement.QueryType = _queryType;

				switch (queryType)
				{
					case QueryTypes.Delete:
						query = this.BuildDeleteQuery();
						break;
					case QueryTypes.Insert:
						query = this.BuildInsertQuery();
						break;
					case QueryTypes.Update:
						query = this.BuildUpdateQuery();
						break;
					case QueryTypes.Select:
						query = this.BuildSelectQuery();
						break;
				}
			}
			catch (Exception ex)
			{
				// Any failure while building is logged and returned as an empty builder, so
				// callers should treat zero length as failure.
				query = new StringBuilder();
				LogTrace.WriteErrorLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
			}
			return query;
		}
		#endregion

		#region private format query functions

		/// <summary>
		/// This method builds select query
		/// </summary>
		/// <returns></returns>
		private StringBuilder BuildSelectQuery()
		{
			_fetchAutoNumber = false;
			// Each build assigns a new StringBuilder to _sb, so a builder returned by an earlier
			// call is not changed by later builds.
			_sb = new StringBuilder();
			StringBuilder temp = new StringBuilder();

			// PrimaryTable is set before GetColumnClause runs.
			this._selectedColumns.PrimaryTable = this._selectedColumns.GetPrimaryTable();

			//Generate the select string
			_sb.AppendFormat("SELECT {0}", this.GetColumnClause());
			//Generate the from string		
			_sb.AppendFormat("\nFROM {0}", this.GetFromClause());

			//Generate the where string
			temp = this.GetWhereClause();
			if (temp.Length > 0) _sb.AppendFormat("\nWHERE {0}", temp);

			//Generate the GroupBy String
			temp = this.GetGroupByClause();
			if (temp.Length > 0) _sb.AppendFormat("\nGROUP BY {0}", temp);

			//Generate the having String
			if (this._havingStatement.Count > 0)
			{
				_sb.AppendFormat("\nHAVING {0}", this.GetHavingClause());
			}

			//Generate the OrderBy String
			temp = this.GetOrderByClause();
			if (temp.Length > 0) _sb.AppendFormat("\nORDER BY {0}", temp);

			RaiseQueryCreatedEvent(ref _sb);

			return _sb;
		}

		/// <summary>
		/// A QueryCreated handler may replace the whole query through args.Query. The ref parameter
		/// makes that replacement become the builder's result.
		/// </summary>
		private void RaiseQueryCreatedEvent(ref StringBuilder sb)
		{
			if (this.QueryCreated != null)
			{
				QueryCreatedEventArgs args =  new QueryCreatedEventArgs(_queryType, sb);
				this.QueryCreated(this, args);
				sb = args.Query;
			}
		}

		/// <summary>
		/// This method builds the insert query.
		/// </summary>
		/// <returns></returns>
		private StringBuilder BuildInsertQuery()
		{
			_fetchAutoNumber = false;
			_sb = new StringBuilder();

			_selectedColumns.PrimaryTable = this._selectedColumns.GetPrimaryTable();

			//Generate the insert string
			_sb.AppendFormat("INSERT INTO {0}", _selectedColumns.PrimaryTable.Name);
			// The column clause is built before the values because it resets the auto-number state
			// that GetInsertValueClause then sets. Both skip auto-numbered primary keys, so names
			// and values stay paired. For example, Id(AutoNumer), Name gives "(\n\tName\n)" and
			// one value.
			_sb.AppendFormat("({0}\n)", this.GetColumnClause());
			_sb.AppendFormat("\n VALUES({0})", this.GetInsertValueClause());

			RaiseQueryCreatedEvent(ref _sb);

			return _sb;
		}
		/// <summary>
		/// This method builds the query to update a row in a table.
		/// </summary>
		/// <returns></returns>
		private StringBuilder BuildUpdateQuery()
		{
			_fetchAutoNumber = false;
			_autoNumberSQL = string.Empty;
			_sb = new StringBuilder();

			// Primary key columns never appear in SET, so they cannot be changed by this
			// statement.
			this._selectedColumns.PrimaryTable = this._selectedColumns.GetPrimaryTable();

			//Generate the update string
			_sb.AppendFormat("UPDATE {0}\nSET", _selectedColumns.PrimaryTable.Name);

			//Generate the set string
			_sb.AppendFormat("{0}", this.GetUpdateValueClause());

			//Generate the where string
			StringBuilder temp = this.GetWhereClause();
			// WHERE is appended only when the conditions produced text.
			if (temp.Length > 0) _sb.AppendFormat("\nWHERE {0}", temp);

			RaiseQueryCreatedEvent(ref _sb);

			return _sb;
		}
		/// <summary>
		/// This method creats delete query
		/// </summary>
		/// <returns></returns>
		private StringBuilder BuildDeleteQuery()
		{
			_fetchAutoNumber = false;
			_sb = new StringBuilder();

			// Delete has no column list, so the target table is taken from the where list.
			this._whereStatement.PrimaryTable = this._whereStatement.GetPrimaryTable();

			//Generate the delete string
			_sb.AppendFormat("DELETE FROM {0}", _whereStatement.PrimaryTable.Name);

			//Generate the where string
			StringBuilder temp = this.GetWhereClause();
			if (temp.Length > 0) _sb.AppendFormat("\nWHERE {0}", temp);

			RaiseQueryCreatedEvent(ref _sb);

			return _sb;
		}
		#endregion

		#region public add/remove functions

		/// <summary>
		/// This method adds a ColumnBase object to the Query's selecte columns list.
		/// </summary>
		/// <param name="column"></param>
		public virtual TColumn AddColumn(TColumn column)
		{
			return _selectedColumns.Add(column);
		}
		/// <summary>
		/// This method adds a Table object to the selected table list.
		/// </summary>
		/// <param name="table"></param>
		public virtual Table AddTable(Table table)
		{

			// The check runs before adding, so the second table added to an Insert query throws.
			if (_queryType == QueryTypes.Insert && _selectedTables.Count == 1) throw new Exception("Only one table can be added in the table list in case of Insert Query.");
			return _selectedTables.Add(table);
		}
		/// <summary>
		/// This method adds a JoinClause object to the JoinClause list.
		/// Use this method to add join cluase in select,update and delete
		/// statement.
		/// </summary>
		/// <param name="newJoin"></param>
		/// <returns></returns>
		public virtual JoinClause AddJoin(JoinClause newJoin)
		{
			return _joinClause.Add(newJoin);
		}
		/// <summary>
		/// Adds a WhereClauseBase item to the _where statement in query.
		/// </summary>
		/// <param name="clause"></param>
		/// <returns>WhereClauseBase object</returns>
		public virtual TWhere AddWhere(TWhere clause)
		{
			return _whereStatement.Add(clause);
		}
		/// <summary>
		/// This adds a group by column
		/// </summary>
		/// <param name="clause"></param>
		public virtual GroupByClause AddGroupBy(GroupByClause clause)
		{
			return _groupByColumns.Add(clause);
		}
		/// <summary>
		/// Adds a WhereClauseBase item to the _Having statement in query.
		/// </summary>
		/// <param name="clause"></param>
		/// <returns>WhereClauseBase object</returns>
		public virtual WhereClauseBase AddHaving(WhereClauseBase clause)
		{
			return _havingStatement.Add(clause);
		}
		/// <summary>
		/// Adds an OrderByClause item to the order by statement
		/// </summary>
		/// <param name="clause"></param>
		/// <returns></returns>
		public virtual OrderByClause AddOrderBy(OrderByClause clause)
		{
			return _orderByStatement.Add(clause);
		}
		#endregion

		#region public functions to get different clauses.

		/// <summary>
		///This method removes last comma ,
		/// used to remove the last comma in queries
		/// </summary>
		/// <param name="sb">StringBuilder</param>
		/// <returns></returns>
		public StringBuilder RemoveLastComma(StringBuilder sb)
		{
			// Only a comma in the very last position is removed. Empty input and text ending in
			// any other character are returned unchanged, in the same instance.
			if (sb.Length > 0)
				sb.Replace(",", String.Empty, sb.Length - 1, 1);
			return sb;
		}
		/// <summary>
		/// Gets Formated Column clause
		/// </summary>
		/// <returns></returns>
		public virtual StringBuilder GetColumnClause()
		{
			// Resets the auto-number state on every call, since each build starts here (except
			// Delete).
			_fetchAutoNumber = false;
			_autoNumberSQL = String.Empty;

			StringBuilder sb = new StringBuilder();

			if (this._queryType == QueryTypes.Select)
			{
				if (_distinct) sb.Append(" DISTINCT");

				foreach (ColumnBase column in _selectedColumns)
				{
					sb.AppendFormat("\n\t{0},", column.GetSelectClause(this._selectedColumns.SelectedTableList, _forCrystalReport));
				}
			}
			else
			{
				foreach (ColumnBase column in _selectedColumns)
				{
					// Auto-numbered primary keys are left out of Insert and Update column lists
					// because the database supplies their values.
					if (column.ColumnKeyType == ColumnKeyTypes.Primary && column.NewIDSource == NewIDSources.AutoNumer)
					{
						_fetchAutoNumber = true;
					}
					else
					{
						sb.AppendFormat("\n\t{0},", column.ColumnName);
					}
				}
			}


			RemoveLastComma(sb);

			if (this.ColumnClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.ColumnClauseCreated(this, args);
				sb = args.QueryClause;
			}

			return sb;
		}
		/// <summary>
		/// Gets Formated From clause.
		/// </summary>
		/// <returns></returns>
		public virtual StringBuilder GetFromClause()
		{
			// A query with no tables throws here, and BuildQuery turns that into an empty result.
			if (_selectedTables.Count == 0) throw new Exception("No tables found for the [FROM] clause");

			StringBuilder sb = new StringBuilder();
			//Statement without join
			if (_joinClause.Count == 0)
			{
				foreach (Table table in _selectedTables.Values)
				{
					if (sb.Length > 0)
						sb.AppendFormat("\n\t, {0} {1}", table.Name, table.Alias);
					else
						sb.AppendFormat("{0} {1}", table.Name, table.Alias);
				}
			}
			else //Statement with join
			{
				// With joins, the FROM list starts at the first join's left table, and
				// SelectedTables is not read. For example, "A a\n\t INNER JOIN B b ON a.X = b.Y".
				if (_joinClause.Count > 0)
				{
					sb.AppendFormat("{0} {1}", _joinClause[0].LeftTable.Name, _joinClause[0].LeftTable.Alias);
					foreach (JoinClause joinClause in _joinClause)
					{
						string joinType = string.Empty;
						switch (joinClause.JoinType)
						{
							case JoinType.InnerJoin:
								joinType = "INNER JOIN";
								break;
							case JoinType.OuterJoin:
								joinType = "FULL OUTER JOIN";
								break;
							case JoinType.LeftJoin:
								joinType = "LEFT JOIN";
								break;
							case JoinType.RightJoin:
								joinType = "RIGHT JOIN";
								break;
						}

						sb.AppendFormat("\n\t {0} {1} {2} ON {3}.{4} = {5}.{6}"
											, joinType
											, joinClause.RightTable.Name
											, joinClause.RightTable.Alias
											, joinClause.LeftTable.Alias
											, joinClause.LeftTable_ColumnName
											, joinClause.RightTable.Alias
											, joinClause.RightTable_ColumnName);
					}
				}
			}

			sb = RemoveLastComma(sb);

			if (this.FromClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.FromClauseCreated(this, args);
				sb = args.QueryClause;
			}
			return sb;
		}
		/// <summary>
		/// This function returns the formatted group by clause.
		/// </summary>
		/// <returns>StringBuilder</returns>
		public virtual StringBuilder GetGroupByClause()
		{
			StringBuilder sb = _groupByColumns.GetGroupByClause();

			if (this.GroupByClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.GroupByClauseCreated(this, args);
				sb = args.QueryClause;
			}

			return sb;
		}
		/// <summary>
		/// This function returns the formatted having clause.
		/// </summary>
		/// <returns>StringBuilder</returns>
		public virtual StringBuilder GetHavingClause()
		{
			StringBuilder sb = _havingStatement.GetWhereClause(_forCrystalReport);

			if (this.HavingClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.HavingClauseCreated(this, args);
				sb = args.QueryClause;
			}

			return sb;
		}
		#region Insert Value Clause
		/// <summary>
		///This method iterates over the columns list and generates the values (for example "txtName.Value, param.DesignationCode")
		///seprated by ","
		/// </summary>
		/// <returns></returns>
		public virtual StringBuilder GetInsertValueClause()
		{
			_autoNumberSQL = String.Empty;
			StringBuilder sb = new StringBuilder();

			foreach (ColumnBase column in _selectedColumns)
			{
				if (column.ColumnKeyType == ColumnKeyTypes.Primary)
				{
					switch (column.NewIDSource)
					{
						// No value is emitted here, matching GetColumnClause, which also omits
						// this column.
						case NewIDSources.AutoNumer:
							_fetchAutoNumber = true;
							break;
						case NewIDSources.MaxValue:
							_fetchAutoNumber = true;
							// The new key is computed inline as a subquery. For example, with
							// MAX(Id) = 41 the row gets 42.
							_autoNumberSQL = String.Format("SELECT ({0}) + 1 FROM {1}",
															Globals.Connection.DBFunctions.IsNull(" MAX(" + column.ColumnName + ")"
																										, "0"),
															_selectedColumns.PrimaryTable.Name);
							sb.AppendFormat("\n\t({0}),", this._autoNumberSQL);
							// Reassigned without "+ 1", so after the insert this reads back the
							// key just written (42 in the example above).
							_autoNumberSQL = String.Format("SELECT ({0}) FROM {1}",
															Globals.Connection.DBFunctions.IsNull(" MAX(" + column.ColumnName + ")"
																										, "0"),
															_selectedColumns.PrimaryTable.Name);
							break;
						case NewIDSources.Sequence:
							_fetchAutoNumber = true;
							// CustomValue is emitted as is. Its first dot-separated part is
							// treated as the sequence name, so "S.NEXTVAL" gives "SELECT S.CURRVAL
							// FROM dual".
							string value = column.CustomValue == null ? string.Empty : column.CustomValue.ToString();
							sb.AppendFormat("\n\t{0},", value);
							string[] items = value.Split('.');
							if (items != null && items.Length > 0)
							{
								_autoNumberSQL = String.Format("SELECT {0}.CURRVAL FROM dual", items[0]);
							}
							break;
						case NewIDSources.SystemDateTime:
							// Uses the database's date function, so the timestamp comes from the
							// server, not the client clock.
							sb.AppendFormat("\n\t{0},", Globals.Connection.DBFunctions.DBDateFunction);
							break;
						case NewIDSources.None:
						case NewIDSources.CustomValue:
							// Primary keys with no generated source take their value from
							// CustomValue through the static GetDBValue.
							sb.AppendFormat("\n\t{0},", ColumnBase.GetDBValue(column.DataType, column.CustomValue, _forCrystalReport));
							break;
					}
				}
				else
				{
					if (column.NewIDSource == NewIDSources.SystemDateTime)
						sb.AppendFormat("\n\t{0},", Globals.Connection.DBFunctions.DBDateFunction);
					else
						sb.AppendFormat("\n\t{0},", column.GetDBValue(_forCrystalReport));
				}
			}

			sb = RemoveLastComma(sb);

			if (this.InsertValuesClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.InsertValuesClauseCreated(this, args);
				sb = args.QueryClause;
			}
			return sb;
		}
		#endregion
		#region Update Value Clause
		/// <summary>
		/// This method iterates over the columns list and generates the Assignment(for example "AgeLimit = txtAgeLimitMiny.Value") 
		/// for an "Upadate Query" seprated by ","
		/// </summary>
		/// <returns></returns>
		public virtual StringBuilder GetUpdateValueClause()
		{
			StringBuilder sb = new StringBuilder();

			foreach (ColumnBase column in _selectedColumns)
			{
				if (column.ColumnKeyType != ColumnKeyTypes.Primary)
				{
					// SystemDateTime columns get the database date function on update as well as
					// insert.
					if (column.NewIDSource == NewIDSources.SystemDateTime)
						sb.AppendFormat(" {0} = {1}\n\t,", column.ColumnName, Globals.Connection.DBFunctions.DBDateFunction);
					else
						sb.AppendFormat(" {0} = {1}\n\t,", column.ColumnName, column.GetDBValue(_forCrystalReport));
				}
			}

			sb = RemoveLastComma(sb);

			if (this.UpdateValuesClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.UpdateValuesClauseCreated(this, args);
				sb = args.QueryClause;
			}

			return sb;
		}
		#endregion
		/// <summary>
		/// This function returns the formatted where clause of the where statement.
		/// </summary>
		/// <returns>StringBuilder</returns>
		public virtual StringBuilder GetWhereClause()
		{
			StringBuilder sb = _whereStatement.GetWhereClause(_forCrystalReport);

			if (this.WhereClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.WhereClauseCreated(this, args);
				sb = args.QueryClause;
			}
			return sb;

		}
		/// <summary>
		/// This function returns the formatted order by clause of the order by statement.
		/// </summary>
		/// <returns>StringBuilder</returns>
		public virtual StringBuilder GetOrderByClause()
		{
			StringBuilder sb = _orderByStatement.GetOrderByClause();

			if (this.OrderByClauseCreated != null)
			{
				ClauseCreatedEventArgs args = new ClauseCreatedEventArgs(_queryType, sb);
				this.OrderByClauseCreated(this, args);
				sb = args.QueryClause;
			}
			return sb;
		}
		#endregion

		#region Events

		/// <summary>
		/// Every clause event handler may replace the clause through args.QueryClause. The
		/// replacement, not the original, is what gets put into the query.
		/// </summary>
		public event ClauseCreatedEventHandler ColumnClauseCreated;
		public event ClauseCreatedEventHandler FromClauseCreated;
		public event ClauseCreatedEventHandler WhereClauseCreated;
		public event ClauseCreatedEventHandler GroupByClauseCreated;
		public event ClauseCreatedEventHandler HavingClauseCreated;
		public event ClauseCreatedEventHandler InsertValuesClauseCreated;
		public event ClauseCreatedEventHandler UpdateValuesClauseCreated;
		public event ClauseCreatedEventHandler OrderByClauseCreated;
		public event QueryCreatedEventHandler QueryCreated;

		#endregion
	}
}
