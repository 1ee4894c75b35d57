// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeCommand. The SQL CE
// text is translated (SqlCeDialect) and run by SQLite on the connection's database file.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        string commandText = "";
        SqlCeConnection connection;
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand()
        {
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.Both;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? ""; }
        }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare(CommandBehavior.Default))
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException e)
                {
                    throw SqlCeException.From(e);
                }
            }
        }

        /// <summary>The first column of the first row, or null when there is no row.</summary>
        public override object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                if (reader.Read() && reader.FieldCount > 0)
                    return reader.GetValue(0);
                return null;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return Execute(CommandBehavior.Default);
        }

        SqlCeDataReader Execute(CommandBehavior behavior)
        {
            SqliteCommand command = Prepare(behavior);
            try
            {
                return new SqlCeDataReader(command, command.ExecuteReader(), behavior, connection);
            }
            catch (SqliteException e)
            {
                command.Dispose();
                throw SqlCeException.From(e);
            }
        }

        SqliteCommand Prepare(CommandBehavior behavior)
        {
            if (connection == null)
                throw new InvalidOperationException("The command has no Connection.");
            if (commandText.Trim().Length == 0)
                throw new InvalidOperationException("The command has no CommandText.");
            SqliteConnection sqlite = connection.Inner;
            SqlCeStatement statement = SqlCeDialect.Translate(commandText, parameters);
            SqliteCommand command = sqlite.CreateCommand();
            command.CommandText = statement.Text;
            for (int i = 0; i < statement.Bindings.Count; i++)
                command.Parameters.Add(new SqliteParameter("@p" + i, statement.Bindings[i].ToSqlite()));
            return command;
        }

        // The members below are the ones DbCommand requires.

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        /// <summary>
        /// Unlike SQL Server Compact's SqlCeCommand, which accepts a SqlCeTransaction here, this
        /// stub always reads back null and throws NotSupportedException for any non-null
        /// transaction, so a command cannot be enlisted in one.
        /// </summary>
        protected override DbTransaction DbTransaction
        {
            get { return null; }
            set
            {
                if (value != null)
                    throw new NotSupportedException("Transactions are not used by this program.");
            }
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter(null, null);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Execute(behavior);
        }

        public override void Cancel()
        {
        }

        /// <summary>
        /// Empty in this stub, unlike SQL Server Compact, whose Prepare builds a compiled version
        /// of the command ahead of execution; here the text is translated and a new SQLite command
        /// is built on every execution instead.
        /// </summary>
        public override void Prepare()
        {
        }
    }
}
