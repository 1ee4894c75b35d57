// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeException, raised
// for every error of the database engine (SQLite's errors are handed on as this exception).
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        internal SqlCeException(string message)
            : base(message)
        {
        }

        internal SqlCeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal static SqlCeException From(Mono.Data.Sqlite.SqliteException e)
        {
            return new SqlCeException(e.Message.Replace("\r", "").Replace("\n", ": "), e);
        }
    }
}
