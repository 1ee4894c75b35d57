// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeDataAdapter and its
// RowUpdated event. Fill and Update are those of DbDataAdapter, run on the SqlCe commands:
// Fill appends to (or, with a primary key, refreshes) an existing table; Update sends each
// added, changed and deleted row through the matching command, taking parameter values from
// SourceColumn in the parameter's SourceVersion, and raises RowUpdated after each row.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public delegate void SqlCeRowUpdatedEventHandler(object sender, SqlCeRowUpdatedEventArgs e);

    public sealed class SqlCeRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        internal SqlCeRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter()
        {
        }

        public event SqlCeRowUpdatedEventHandler RowUpdated;

        public new SqlCeCommand SelectCommand
        {
            get { return (SqlCeCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }

        public new SqlCeCommand InsertCommand
        {
            get { return (SqlCeCommand)base.InsertCommand; }
            set { base.InsertCommand = value; }
        }

        public new SqlCeCommand UpdateCommand
        {
            get { return (SqlCeCommand)base.UpdateCommand; }
            set { base.UpdateCommand = value; }
        }

        public new SqlCeCommand DeleteCommand
        {
            get { return (SqlCeCommand)base.DeleteCommand; }
            set { base.DeleteCommand = value; }
        }

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new SqlCeRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            SqlCeRowUpdatedEventHandler handler = RowUpdated;
            if (handler != null)
                handler(this, (SqlCeRowUpdatedEventArgs)value);
        }
    }
}
