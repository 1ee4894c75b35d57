// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeConnection. The .sdf
// named by "Data Source" is an SQLite database file opened through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        string connectionString = "";
        SqliteConnection inner;

        public SqlCeConnection()
        {
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public override string DataSource
        {
            get { return FilePath(connectionString); }
        }

        public override string Database
        {
            get { return FilePath(connectionString); }
        }

        public override string ServerVersion
        {
            // Gives the SQLite library's version string, unlike SQL Server Compact, whose
            // ServerVersion reports the version of its own database engine.
            get { return SqliteConnection.SQLiteVersion; }
        }

        public override void Open()
        {
            if (inner != null)
                throw new InvalidOperationException("The connection is already open.");
            inner = OpenFile(FilePath(connectionString));
        }

        public override void Close()
        {
            if (inner == null)
                return;
            inner.Close();
            inner.Dispose();
            inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SQL Server Compact has one database per file.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Throws in this stub, unlike SQL Server Compact, where BeginTransaction starts a real
            // transaction that Commit or Rollback then ends.
            throw new NotSupportedException("Transactions are not used by this program.");
        }

        protected override DbCommand CreateDbCommand()
        {
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = this;
            return command;
        }

        internal SqliteConnection Inner
        {
            get
            {
                if (inner == null)
                    throw new InvalidOperationException("The command needs an open connection; the connection is closed.");
                return inner;
            }
        }

        /// <summary>
        /// The file named by "Data Source" (also "DataSource"); other keys such as LCID or
        /// Password are ignored. Windows separators become '/'.
        /// </summary>
        internal static string FilePath(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                    continue;
                string key = part.Substring(0, eq).Trim().Replace(" ", "");
                if (string.Equals(key, "DataSource", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Trim('"', '\'').Replace('\\', '/');
            }
            throw new ArgumentException("The connection string names no Data Source.");
        }

        /// <summary>
        /// Opens an existing database file; SQL CE does not make a missing file on Open.
        /// </summary>
        internal static SqliteConnection OpenFile(string path)
        {
            if (!File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            SqliteConnection connection = new SqliteConnection(builder.ToString());
            try
            {
                connection.Open();
                using (SqliteCommand pragma = connection.CreateCommand())
                {
                    // SQL CE writes its changes to disk lazily, without waiting for each one.
                    pragma.CommandText = "PRAGMA synchronous = OFF";
                    pragma.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                connection.Dispose();
                throw SqlCeException.From(e);
            }
            return connection;
        }
    }
}
