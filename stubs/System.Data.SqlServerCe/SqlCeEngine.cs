// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeEngine, which makes
// a new database file and checks an existing one.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        readonly string path;

        public SqlCeEngine(string connectionString)
        {
            path = SqlCeConnection.FilePath(connectionString);
        }

        /// <summary>Makes the empty database file; an existing file is an error, as in SQL CE.</summary>
        public void CreateDatabase()
        {
            if (File.Exists(path))
                throw new SqlCeException("The database file already exists. [ Data Source = " + path + " ]");
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                throw new SqlCeException("The path to the database is not valid. [ Data Source = " + path + " ]");
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            using (SqliteConnection connection = new SqliteConnection(builder.ToString()))
            {
                try
                {
                    connection.Open();
                }
                catch (SqliteException e)
                {
                    throw SqlCeException.From(e);
                }
                connection.Close();
            }
        }

        /// <summary>
        /// SQL CE rewrites an older file format here. An SQLite file has one format, so the file
        /// is only checked: it must open and pass SQLite's integrity check.
        /// </summary>
        public void Upgrade()
        {
            using (SqliteConnection connection = SqlCeConnection.OpenFile(path))
            using (SqliteCommand check = connection.CreateCommand())
            {
                check.CommandText = "PRAGMA integrity_check";
                object result;
                try
                {
                    result = check.ExecuteScalar();
                }
                catch (SqliteException e)
                {
                    throw SqlCeException.From(e);
                }
                if (!string.Equals(Convert.ToString(result), "ok", StringComparison.OrdinalIgnoreCase))
                    throw new SqlCeException("The database file is damaged: " + Convert.ToString(result));
            }
        }

        public void Dispose()
        {
        }
    }
}
