/*
 * Base for database schema maintenance: subclasses implement the existence checks and the column
 * add, alter and drop operations, while this class supplies convenience overloads, table creation
 * and table removal on top of them. The overloads pass either a type name looked up in the
 * DATATYPES section of DBKeywords or a literal NUMBER, and use zero for any length, precision or
 * scale the caller does not give. CreateTable and DropTable check DoesTableExists first and run
 * their SQL through the DBConnectionBase this object holds. That connection is owned here: it is
 * opened in the constructor and closed and disposed by Dispose.
 */
namespace ElvaRio.Data
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Text;
    using System.Collections.Generic;

    using ElvaRio.Common;
    using ElvaRio.Data.PInvoke;
    using ElvaRio.Common.Log;

    #endregion

    /// <summary>
    /// 
    /// </summary>
    public abstract class DBStructureBase : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="dataType"></param>
        /// <param name="dataLength"></param>
        /// <param name="dataPrecision"></param>
        /// <param name="dataScale"></param>
        /// <returns></returns>
        public abstract bool DoesColumnExists(string tableName, string columnName, string dataType, int dataLength, int dataPrecision, int dataScale);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="dataType"></param>
        /// <param name="dataLength"></param>
        /// <param name="dataPrecision"></param>
        /// <param name="dataScale"></param>
        public abstract bool AddColumn(string tableName, string columnName, string dataType, int dataLength, int dataPrecision, int dataScale);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columnName"></param>
        /// <param name="newDataType"></param>
        public abstract bool AlterColumn(string table, string columnName, string newDataType);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <param name="columnName"></param>
        /// <param name="newDataType"></param>
        public abstract bool DropColumn(string table, string columnName, string newDataType);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="objectName"></param>
        public abstract bool DoesObjectExists(string objectName, string objectType);

        /// <summary>
        /// CreateTable and DropTable use this check to decide whether to run their SQL at all.
        /// </summary>
        public abstract bool DoesTableExists(string tableName);

        public abstract bool DoesConstraintExists(string constraintName, string tableName);

        #endregion

        #region Protected member variable

        /// <summary>
        /// 
        /// </summary>
        private bool _enableTraceLog = false;

        /// <summary>
        /// 
        /// </summary>
        protected string _connectionString = string.Empty;

        #endregion

        #region Private member variable

        /// <summary>
        /// 
        /// </summary>
        private DBConnectionBase _con = null;

        /// <summary>
        /// 
        /// </summary>
        private IntPtr handle;

        /// <summary>
        /// 
        /// </summary>
        private System.Text.StringBuilder sql = new StringBuilder();

        /// <summary>
        /// 
        /// </summary>
        private IDbCommand cmd;

        /// <summary>
        /// Supplies the type names that DateType, VarcharType and NVarcharType read and write.
        /// </summary>
        private DBKeywords _dbKeyWords = null;

        /// <summary>
        /// Set the first time Dispose(bool) runs, so cleanup happens only once.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Default Constructor(s)

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dbKeywords"></param>
        public DBStructureBase(DBKeywords dbKeywords)
            : this(dbKeywords, null, true)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dbKeywords"></param>
        /// <param name="con"></param>
        public DBStructureBase(DBKeywords dbKeywords, DBConnectionBase con)
            : this(dbKeywords, con, true)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dbKeywords"></param>
        /// <param name="con"></param>
        /// <param name="enableTraceLog"></param>
        public DBStructureBase(DBKeywords dbKeywords, DBConnectionBase con, bool enableTraceLog)
        {
            // The keywords object is stored as given; the type properties dereference it, so a
            // null one makes them throw.
            _dbKeyWords = dbKeywords;
            _enableTraceLog = enableTraceLog;
            _con = con;
            // A passed connection is opened immediately, so the constructor throws if
            // ConnectDatabase cannot connect. With no connection, Connection must be set before
            // CreateTable or DropTable is called.
            if (_con != null)
                _con.Open();
        }
        #endregion

        ~DBStructureBase()
        {
            // The finalizer releases only the handle, because the connection may already have been
            // finalized.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The connection given to this object is closed and disposed here, so callers
                    // must not keep using it after disposing this object.
                    if (_con != null)
                    {
                        _con.Close();
                        _con.Dispose();
                    }
                }

                // Win32.CloseHandle skips a zero handle.
                Win32.CloseHandle(handle);
                handle = IntPtr.Zero;
                disposed = true;
            }
        }
        #region Public Properties

        /// <summary>
        /// 
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public DBConnectionBase Connection
        {
            get { return _con; }
            set
            {
                _con = value;
                // A null value throws here. The new connection is not opened by the setter; its
                // first execute call opens it through DoesDBConnectionExists.
                _connectionString = _con.ConnectionString;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool EnableTraceLog
        {
            get { return _enableTraceLog; }
            set { _enableTraceLog = value; }
        }

        public virtual string DateType
        {
            // The section keys are looked up in lower case, and the INI lookup is case-sensitive,
            // so DATATYPES must contain datetime, varchar and nvarchar exactly. The setters change
            // the shared in-memory dictionary, not the file.
            get { return _dbKeyWords.DataTypes["datetime"]; }
            set { _dbKeyWords.DataTypes["datetime"] = value; }
        }

        public virtual string VarcharType
        {
            get { return _dbKeyWords.DataTypes["varchar"]; }
            set { _dbKeyWords.DataTypes["varchar"] = value; }
        }

        public virtual string NVarcharType
        {
            get { return _dbKeyWords.DataTypes["nvarchar"]; }
            set { _dbKeyWords.DataTypes["nvarchar"] = value; }
        }

        public Dictionary<string, string> DataTypes
        {
            // This returns the live dictionary, so changes made through it affect every user of
            // the same DBKeywords object.
            get { return _dbKeyWords.DataTypes; }
        }

        public DBKeywords DbKeyWords
        {
            get { return _dbKeyWords; }
            set { _dbKeyWords = value; }
        }


        #endregion

        #region Common Public Method(s)

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public virtual bool DoesColumnExists(string tableName, string columnName)
        {
            // Forwards with an empty type and zero length, precision and scale to the six-argument
            // abstract check.
            return DoesColumnExists(tableName, columnName, string.Empty, 0, 0, 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public virtual bool DoesColumnExists(string tableName, string columnName, string dataType)
        {
            return DoesColumnExists(tableName, columnName, dataType, 0, 0, 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="dataLength"></param>
        /// <returns></returns>
        public virtual bool DoesVarchar2ColumnExists(string tableName, string columnName, int dataLength)
        {
            // Despite the method name, the type comes from the varchar keyword, so the actual name
            // depends on the INI file.
            return DoesColumnExists(tableName, columnName, VarcharType, dataLength, 0, 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="dataPrecision"></param>
        /// <param name="dataScale"></param>
        /// <returns></returns>
        public virtual bool DoesNumberColumnExists(string tableName, string columnName, int dataPrecision, int dataScale)
        {
            // NUMBER is a literal here and is not looked up in the keyword file.
            return DoesColumnExists(tableName, columnName, "NUMBER", 0, dataPrecision, dataScale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="dataLength"></param>
        /// <returns></returns>
        public virtual bool AddVarchar2Column(string tableName, string columnName, int dataLength)
        {
            return AddColumn(tableName, columnName, VarcharType, dataLength, 0, 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        public virtual bool AddColumn(string tableName, string columnName, string dataType)
        {
            return AddColumn(tableName, columnName, dataType, 0, 0, 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="dataPrecision"></param>
        /// <param name="dataScale"></param>
        public virtual bool AddNumberColumn(string tableName, string columnName, int dataPrecision, int dataScale)
        {
            return AddColumn(tableName, columnName, "NUMBER", 0, dataPrecision, dataScale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pTable"></param>
        /// <param name="createTableQuery"></param>
        public virtual bool CreateTable(string pTable, string createTableQuery)
        {
            // True only when the table did not exist and the statement ran without an exception
            // reaching this method; an existing table returns false. ExecuteNonQuery logs its own
            // execution errors and returns -1, and that result still leads to true here.
            if (!DoesTableExists(pTable))
            {

                // The command created here goes unused and is disposed when the using block ends;
                // the SQL runs on a separate command that ExecuteNonQuery builds.
                using (cmd = _con.Connection.CreateCommand())
                try
                {
                    _con.ExecuteNonQuery(createTableQuery);
                    LogTrace.WriteInfoLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("TABLE [{0}] created successfully. Create Table Statement is {1}", pTable, createTableQuery));
                    return true;
                }
                catch (Exception e)
                {
                    LogTrace.WriteErrorLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Problem while creating TABLE [{0}]. Please check the query statement {1}. Error Description {2}.", pTable, createTableQuery, e.ToString()));
                }
            }

            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pTable"></param>
        public virtual void DropTable(string pTable)
        {
            if (DoesTableExists(pTable))
            {
                using (cmd = _con.Connection.CreateCommand())
                {
                    // The table name is inserted into the SQL exactly as given, including any
                    // quoting or schema prefix.
                    string sqlDropTable = string.Format("drop table {0}", pTable);
                    try
                    {
                        _con.ExecuteNonQuery(sqlDropTable);
                        LogTrace.WriteInfoLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, string.Format("Table [{0}] dropped. Drop sql query {1}", pTable, sqlDropTable));
                    }
                    catch (Exception ex)
                    {
                        LogTrace.WriteErrorLog(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString(), false);
                    }
                }
            }
        }

        #endregion
    }
}
