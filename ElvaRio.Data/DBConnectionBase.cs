/*
 * Wraps one ADO.NET connection for the application and runs SQL text against it, turning each call
 * into a DataTable, DataSet, row count, reader or scalar. Provider-specific work is supplied
 * through virtual hooks: GetConnection creates the connection object, GetCommand and
 * GetDbDataAdapter build the command and adapter, and the date and string helpers at the end
 * format values. Each execute and transaction method first stops if the application is exiting,
 * then calls DoesDBConnectionExists, which reopens a closed, broken or still-connecting connection
 * through ConnectDatabase. Most execution errors are logged with the failing SQL text and turned
 * into null, -1 or an empty result rather than thrown.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using ElvaRio.Common.Log;
using ElvaRio.Data.PInvoke;
using ElvaRio.Common;

namespace ElvaRio.Data
{
	#region DBConnectionBase Class

	/// <summary>
	/// 
	/// </summary>
	public class DBConnectionBase : IDisposable
	{
		#region Protected member variable

		/// <summary>
		/// 
		/// </summary>
		protected IntPtr handle;

		/// <summary>
		/// 
		/// </summary>
		protected short _loginReTryCount = 0;

		/// <summary>
		/// 
		/// </summary>
		protected IDbConnection _connection = null;

		/// <summary>
		/// 
		/// </summary>
		protected string _connectionString = string.Empty;

		/// <summary>
		/// 
		/// </summary>
		private string _complexAliasSpaceReplacement = string.Empty;

		/// <summary>
		/// 
		/// </summary>
		protected DateFormats _dateFormate = null;

		/// <summary>
		/// 
		/// </summary>
		protected DBFunctions _DBFunctions = null;

		/// <summary>
		/// 
		/// </summary>
		protected bool isAppClosing = false;


		/// <summary>
		/// Set after the first Dispose(bool) call, so later Dispose calls and the finalizer do
		/// nothing more.
		/// </summary>
		protected bool disposed = false;
		#endregion

		#region Default Constructor(s)
		/// <summary>
		/// 
		/// </summary>
		/// <param name="connectionString"></param>
		public DBConnectionBase(string connectionString)
		{
			// The string is stored before InitParameter runs, but the constructor itself does not
			// open the connection; the first Open or execute call does.
			_connectionString = connectionString;
			// InitParameter calls the virtual GetConnection, so a subclass override runs before
			// that subclass's own constructor body has executed.
			InitParameter();
		}

		/// <summary>
		/// 
		/// </summary>
		public DBConnectionBase()
		{
			// Without a connection string, Open(string) or the ConnectionString setter must supply
			// one before the first connect.
			InitParameter();
		}

		/// <summary>
		/// 
		/// </summary>
		private void InitParameter()
		{
			// This value drives the loop in ConnectDatabase; with 3 the loop makes at most two
			// Open attempts (see the trace there).
			_loginReTryCount = 3;
			// The connection object is only created here, not opened, and ConnectDatabase replaces
			// it with a fresh one when it connects.
			_connection = GetConnection();
			// Subscribing to the static Application.ApplicationExit event keeps this instance
			// reachable for as long as the event holds the handler.
			AddAppExitHandler();
		}

		private void AddAppExitHandler()
		{
			// Once the application starts exiting, every execute, transaction and PrepareCommand
			// call short-circuits instead of touching the database.
			Application.ApplicationExit += new EventHandler(OnApplicationExit);
		}

		private void OnApplicationExit(object sender, EventArgs e)
		{
			// The flag is only ever set, never reset, so this instance stays unusable for queries
			// after exit begins.
			isAppClosing = true;
		}

		public bool IsApplicationClosing
		{
			get { return isAppClosing; }
		}

		#endregion

		/// <summary>
		/// 
		/// </summary>
		public void Dispose()
		{
			// Managed cleanup is done here, so the finalizer is suppressed to avoid a second,
			// unmanaged-only pass.
			Dispose(true);
			GC.SuppressFinalize(this);

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose(bool disposing)
		{
			// The disposed guard makes repeated Dispose calls harmless.
			if (!disposed)
			{
				if (disposing)
				{
					// The connection is closed and disposed only on the explicit Dispose path,
					// because during finalization the connection object may already have been
					// finalized.
					if (_connection != null)
					{
						if (Connection.State == ConnectionState.Open)
						{
							_connection.Close();
						}
						_connection.Dispose();
					}
				}

				// Win32.CloseHandle skips a zero handle, so this is harmless when no handle was
				// ever assigned.
				Win32.CloseHandle(handle);
				handle = IntPtr.Zero;
			}
			disposed = true;
		}

		/// <summary>
		/// 
		/// </summary>
		~DBConnectionBase()
		{
			// Only the unmanaged handle is released on this path.
			Dispose(false);
			GC.SuppressFinalize(this);
		}

		#region Public Property(s)

		/// <summary>
		/// 
		/// </summary>
		public ConnectionState State
		{
			get
			{
				// Reports Closed instead of throwing when no provider connection was created.
				if (_connection == null)
				{
					return ConnectionState.Closed;
				}
				else
				{
					return _connection.State;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public string ConnectionString
		{
			get { return _connectionString; }
			// Changing the string does not affect an already open connection; it is applied the
			// next time ConnectDatabase builds a new connection.
			set { _connectionString = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public IDbConnection Connection
		{
			get { return _connection; }
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsConnected
		{
			// Reading this property can open the connection as a side effect, and can throw if the
			// reconnect fails.
			get { return DoesDBConnectionExists(); }
		}

		/// <summary>
		/// 
		/// </summary>
		public string ComplexAliasSpaceReplacement
		{
			get { return _complexAliasSpaceReplacement; }
			set { _complexAliasSpaceReplacement = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public DBFunctions DBFunctions
		{
			get { return _DBFunctions; }
			set { _DBFunctions = value; }
		}

		/// <summary>
		/// 
		/// </summary>
		public DateFormats DateFormates
		{
			get { return _dateFormate; }
			set { _dateFormate = value; }
		}


		#endregion


		#region Public Methods


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public bool Open()
		{
			try
			{
				// The catch-and-rethrow passes the exception from ConnectDatabase to the caller
				// unchanged.
				return ConnectDatabase();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="connectionString"></param>
		/// <returns></returns>
		public bool Open(string connectionString)
		{
			try
			{
				// If the connection is already open, ConnectDatabase returns true at once, so the
				// new string is stored but not used until a later reconnect.
				_connectionString = connectionString;
				return ConnectDatabase();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void Close()
		{
			// The connection object is kept, so a later call reopens through
			// DoesDBConnectionExists and ConnectDatabase.
			DisconnectDatabase();
		}


		public DataTable ExecuteDataTable(StringBuilder commandText)
		{
			// A null builder throws NullReferenceException here, before any of the connection
			// checks.
			return ExecuteDataTable(commandText.ToString());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public DataTable ExecuteDataTable(string commandText)
		{
			// Returns null, not an empty table, both while exiting and when no connection could be
			// made.
			if (isAppClosing)
			{
				return null;
			}

			// ConnectDatabase either returns true or throws, so a failed reconnect comes out of
			// this method as an exception rather than as the null below.
			if (!DoesDBConnectionExists())
			{
				return null;
			}

			System.Data.Common.DbDataAdapter da = null;

			// The table is created before the try, so a failed query still returns this table
			// object and looks to the caller like an empty result.
			DataTable dt = new DataTable();
			try
			{
				da = GetDbDataAdapter(commandText, _connection);
				// BeginLoadData suspends notifications, index maintenance and constraint checks
				// while Fill loads rows; EndLoadData turns them back on.
				dt.BeginLoadData();
				da.Fill(dt);
				dt.EndLoadData();
			}
			catch (Exception e)
			{
				// The error and the SQL text are written as separate log entries so the failing
				// statement can be found.
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
				LogTrace.WriteDebugLog(GetType().Name, MethodBase.GetCurrentMethod().Name, commandText);
			}
			finally
			{
				// Only this method's local reference is cleared; the caller's string is unchanged.
				commandText = string.Empty;
				da.Dispose();
				da = null;
			}
			// On error this can hold whatever rows were loaded before the failure.
			return dt;
		}

		protected virtual System.Data.Common.DbDataAdapter GetDbDataAdapter(string commandText, IDbConnection connection)
		{
			// Returns null here; ExecuteDataTable and ExecuteDataSet need an override that returns
			// an adapter whose select command uses the given text and connection.
			return null;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public DataSet ExecuteDataSet(StringBuilder commandText)
		{
			return ExecuteDataSet(commandText.ToString());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public DataSet ExecuteDataSet(string commandText)
		{
			if (isAppClosing)
			{
				return null;
			}

			if (!DoesDBConnectionExists())
			{
				return null;
			}

			System.Data.Common.DbDataAdapter da = null;

			DataSet ds = new DataSet();
			try
			{
				da = GetDbDataAdapter(commandText, _connection);
				// Fill(DataSet) adds one table per result set the command returns, named Table,
				// Table1 and so on.
				da.Fill(ds);
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
				LogTrace.WriteDebugLog(GetType().Name, MethodBase.GetCurrentMethod().Name, commandText);
			}
			finally
			{
				commandText = string.Empty;
				da.Dispose();
				da = null;
			}
			// As with ExecuteDataTable, a failure still returns the DataSet, with no tables or
			// only those filled before the error.
			return ds;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(StringBuilder commandText)
		{
			return ExecuteNonQuery(commandText.ToString());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public virtual int GetAutoNumber()
		{
			// Returns 0 in this class; any generated-key lookup has to come from an override.
			return 0;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public int ExecuteNonQuery(string commandText)
		{
			// -1 is returned for exiting, for no connection, and for a caught execution error, so
			// callers cannot tell these cases apart from the result alone.
			if (isAppClosing)
			{
				return -1;
			}

			if (!DoesDBConnectionExists())
			{
				return -1;
			}

			// Get Command object.
			IDbCommand cmd = GetCommand(commandText);
			int rowsAffected = -1;
			// Only the execution is guarded; an exception from GetCommand above propagates to the
			// caller without being logged.
			try
			{
				rowsAffected = cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
				LogTrace.WriteDebugLog(GetType().Name, MethodBase.GetCurrentMethod().Name, commandText);
			}
			finally
			{
				commandText = string.Empty;
				commandText = null;
				// The command is disposed here; the connection it used stays open for the next
				// call.
				DataGeneral.DisposeObject(cmd);
			}
			return rowsAffected;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public System.Data.Common.DbDataReader ExecuteDataReader(string commandText)
		{
			// CommandBehavior.Default leaves the shared connection open when the reader is closed.
			return ExecuteDataReader(commandText, CommandBehavior.Default);
		}


		public System.Data.Common.DbDataReader ExecuteDataReader(StringBuilder commandText)
		{
			return ExecuteDataReader(commandText.ToString(), CommandBehavior.Default);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public System.Data.Common.DbDataReader ExecuteDataReader(string commandText, CommandBehavior behaviour)
		{
			if (isAppClosing)
			{
				return null;
			}

			if (!DoesDBConnectionExists())
			{
				return null;
			}

			System.Data.Common.DbDataReader dataReader = null;
			IDbCommand cmd = null;
			try
			{
				// Get Command object.
				cmd = GetCommand(commandText);
				// Passing CommandBehavior.CloseConnection closes the shared _connection when the
				// reader closes; the next call then finds it Closed and reconnects through
				// ConnectDatabase with a new connection object.
				dataReader = (System.Data.Common.DbDataReader)cmd.ExecuteReader(behaviour);
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
				LogTrace.WriteDebugLog(GetType().Name, MethodBase.GetCurrentMethod().Name, commandText);
			}
			finally
			{
				commandText = string.Empty;
				// The command stays with the open reader it returns.
				if (dataReader == null)
					DataGeneral.DisposeObject(cmd);
			}
			// The caller owns the returned reader and must close it. On any failure the result is
			// null, and the command has already been disposed in the finally block.
			return dataReader;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected virtual IDbCommand GetCommand()
		{
			return null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public IDbCommand GetCommand(string commandText)
		{
			// The command is bound to whatever _connection is at this moment; because
			// ConnectDatabase replaces _connection on every reconnect, a command kept across a
			// reconnect still points at the old connection object.
			IDbCommand cmd = GetCommand();
			// The connection state is not checked here; the callers in this class run
			// DoesDBConnectionExists before calling this method.
			cmd.Connection = _connection;
			cmd.CommandText = commandText;
			commandText = string.Empty;
			return cmd;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public object ExecuteScalar(StringBuilder commandText)
		{
			return ExecuteScalar(commandText.ToString());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandText"></param>
		/// <returns></returns>
		public object ExecuteScalar(string commandText)
		{
			if (isAppClosing)
			{
				return null;
			}

			if (!DoesDBConnectionExists())
			{
				return null;
			}

			object scalarValue = null;
			IDbCommand cmd = null;
			try
			{
				cmd = GetCommand(commandText);
				// The provider returns null when the query yields no rows and DBNull.Value when
				// the first column of the first row is null, so callers should check for both.
				scalarValue = cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
				LogTrace.WriteDebugLog(GetType().Name, MethodBase.GetCurrentMethod().Name, commandText);
			}
			finally
			{
				commandText = string.Empty;
				DataGeneral.DisposeObject(cmd);
			}
			// Null here can also mean exiting, no connection, or a logged error.
			return scalarValue;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public IDbTransaction BeginTransaction()
		{
			if (isAppClosing)
			{
				return null;
			}

			if (!DoesDBConnectionExists())
			{
				return null;
			}

			IDbTransaction transaction = null;
			try
			{
				// Any exception is swallowed without logging, so a null return is the only sign
				// that the transaction was not started.
				transaction = _connection.BeginTransaction();
			}
			catch
			{
			}

			// Commands made by GetCommand and PrepareCommand do not set IDbCommand.Transaction, so
			// the caller must attach this transaction to each command that should run inside it.
			return transaction;
		}

		/// <summary>
		/// 
		/// </summary>
		public void CommitTransaction(IDbTransaction transaction)
		{
			if (isAppClosing)
			{
				return;
			}

			if (!DoesDBConnectionExists())
			{
				return;
			}

			try
			{
				// A null transaction throws NullReferenceException, which the catch below logs
				// like any other commit failure.
				transaction.Commit();
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void RollbackTransaction(IDbTransaction transaction)
		{
			if (isAppClosing)
			{
				return;
			}

			if (!DoesDBConnectionExists())
			{
				return;
			}

			try
			{
				transaction.Rollback();
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dRow"></param>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public static string GetStringData(DataRow dRow, string columnName)
		{
			// DBNull becomes an empty string, so a null value and a stored empty string read the
			// same.
			if (dRow.IsNull(columnName))
			{
				return string.Empty;
			}
			else
			{
				// The column must hold a string; any other stored type throws
				// InvalidCastException.
				return (string)dRow[columnName];
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dRow"></param>
		/// <param name="columnNo"></param>
		/// <returns></returns>
		public static string GetStringData(DataRow dRow, int columnNo)
		{
			if (dRow.IsNull(columnNo))
			{
				return string.Empty;
			}
			else
			{
				return (string)dRow[columnNo];
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dRow"></param>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public static int GetIntegerData(DataRow dRow, string columnName)
		{
			// Null values and values whose text Validation.IsNumeric rejects both read as 0.
			int returnValue = 0;
			if (dRow.IsNull(columnName))
			{
				returnValue = 0;
			}
			else
			{
				if (Validation.IsNumeric(dRow[columnName].ToString()))
				{
					// This is an unboxing cast, so it works only when the value is stored as
					// Int32; a numeric value stored as a decimal or long passes the check above
					// but throws InvalidCastException here.
					returnValue = (int)dRow[columnName];
				}
			}
			return returnValue;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dRow"></param>
		/// <param name="columnNo"></param>
		/// <returns></returns>
		public static int GetIntegerData(DataRow dRow, int columnNo)
		{
			int returnValue = 0;
			if (dRow.IsNull(columnNo))
			{
				returnValue = 0;
			}
			else
			{
				if (Validation.IsNumeric(dRow[columnNo].ToString()))
				{
					// Same rule as the by-name overload: the stored value must be an Int32.
					returnValue = (int)dRow[columnNo];
				}
			}
			return returnValue;
		}


		#endregion

		#region Private Methods

		/// <summary>
		/// 
		/// </summary>
		public bool DoesDBConnectionExists()
		{
			// Open, Executing and Fetching count as connected and are used as they are; only these
			// three states trigger a reconnect.
			if ((_connection.State == ConnectionState.Closed || _connection.State == ConnectionState.Broken || _connection.State == ConnectionState.Connecting))
			{
				// On failure ConnectDatabase throws instead of returning false, so the exception
				// reaches the caller of this method.
				if (ConnectDatabase())
					return true;
				return false;
			}
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		protected void DisconnectDatabase()
		{
			if (_connection != null)
			{
				// Closing only from Open leaves an already closed or broken connection untouched.
				if (_connection.State == ConnectionState.Open)
				{
					_connection.Close();
				}
			}
		}

		#endregion

		#region Connectivity Methods

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected virtual IDbConnection GetConnection()
		{
			// Called once by InitParameter and again on every reconnect, so an override must
			// return a new, unopened connection each time.
			return null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected bool ConnectDatabase()
		{
			try
			{
				// An open connection returns true immediately, so a new connection string or a new
				// connection object is applied only when the connection is not open.
				if (_connection.State == ConnectionState.Open) return true;
				// This replaces the previous connection object without disposing it.
				_connection = GetConnection();
				_connection.ConnectionString = _connectionString;
				int tryReConnectionCount = 0;

				// Trace with _loginReTryCount = 3: the count starts at 0 and the first Open runs;
				// if the state is not Open, the count becomes 0 + 1 = 1 and a second attempt is
				// logged and run; then it becomes 1 + 2 = 3, which fails 3 <= 2, so the loop ends
				// after two attempts.
				while (tryReConnectionCount <= (_loginReTryCount - 1))
				{
					if (tryReConnectionCount > 0)
					{
						LogTrace.WriteInfoLog(GetType().Name, MethodBase.GetCurrentMethod().Name, string.Format("Trying to connect db. Count = {0}", tryReConnectionCount));
					}

					_connection.Open();
					if (_connection.State == ConnectionState.Open)
					{
						return true;
					}
					// The step grows with the count itself (0, 1, 3, 7 and so on), so the number
					// of attempts is smaller than the retry count once that count is above 2.
					tryReConnectionCount = tryReConnectionCount + (tryReConnectionCount + 1);
				}
				throw new Exception("Unable to open DB.");
			}
			catch (Exception e)
			{
				LogTrace.WriteErrorLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e.ToString());
				// The caller only sees this generic message; the original exception, including the
				// "Unable to open DB." case, is kept only in the error log.
				throw new Exception("Error while opening DB.");
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commandType"></param>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <returns></returns>
		public IDbCommand PrepareCommand(System.Data.CommandType commandType, string commandText, IDataParameter[] commandParameters)
		{
			if (isAppClosing)
			{
				return null;
			}

			if (!DoesDBConnectionExists())
			{
				return null;
			}

			// This builds the command directly from the connection rather than through GetCommand,
			// so it does not depend on a GetCommand override.
			IDbCommand cmd = _connection.CreateCommand();
			cmd.CommandText = commandText;
			cmd.CommandType = commandType;
			if (commandParameters != null)
			{
				// A null parameter array is allowed here; AttachParameters itself would throw on
				// null.
				AttachParameters(cmd, commandParameters);
			}
			commandText = string.Empty;
			return cmd;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="command"></param>
		/// <param name="commandParameters"></param>
		public void AttachParameters(IDbCommand command, IDataParameter[] commandParameters)
		{
			// Parameters are added in array order, which matters for providers that bind
			// parameters by position.
			foreach (IDataParameter p in commandParameters)
			{
				//check for unassigned output value
				if (p.Direction == ParameterDirection.InputOutput & p.Value == null)
				{
					p.Value = null;
				}

				command.Parameters.Add(p);
			}
		}

		#endregion

		#region Drived Classes Overide Methods

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual string GetDBDate(object value)
		{
			// Returns an empty string here; the base class does not format database date literals.
			return string.Empty;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual string GetDBDateTime(object value)
		{
			return string.Empty;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual System.DateTime GetDateTime(object value)
		{
			// Returns DateTime.MinValue here, whatever value is passed in.
			return new DateTime();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public virtual string GetDBUnicodeString(string value)
		{
			// Single quotes are doubled and the text is wrapped as an N-prefixed literal, so
			// O'Brien becomes N'O''Brien'; a null value becomes N'' because string.Format writes
			// null as empty.
			return string.Format("N'{0}'", value == null ? null : value.Replace("'", "''"));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public virtual string GetDateColumn(string columnName)
		{
			// Both column helpers return the name unchanged here, so SQL built with them uses the
			// raw column.
			return columnName;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public virtual string GetDateTimeColumn(string columnName)
		{
			return columnName;
		}

		#endregion
	}

	#endregion

}
