// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeParameter and
// SqlCeParameterCollection. A value is turned into the parameter's SqlDbType when one was given,
// then into what SQLite stores (see ToSqlite).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        /// <summary>The text form of datetime values in the database; it sorts and compares in time order.</summary>
        internal const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

        string name = "";
        string sourceColumn = "";
        SqlDbType sqlDbType = SqlDbType.NVarChar;
        bool typeGiven;

        /// <summary>
        /// Unlike SQL Server Compact, where the parameterless constructor is public, this stub's
        /// one is internal, so callers outside must pass a name and value or go through the
        /// collection's Add overloads.
        /// </summary>
        internal SqlCeParameter()
        {
            SourceVersion = DataRowVersion.Current;
            Direction = ParameterDirection.Input;
        }

        public SqlCeParameter(string parameterName, object value)
            : this()
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override string ParameterName
        {
            get { return name; }
            set { name = value ?? ""; }
        }

        /// <summary>
        /// Unlike SQL Server Compact, this SqlDbType is internal and does not update DbType when
        /// set; DbType here is a separate auto-property that starts at its enum default rather than
        /// String.
        /// </summary>
        internal SqlDbType SqlDbType
        {
            get { return sqlDbType; }
            set { sqlDbType = value; typeGiven = true; }
        }

        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get { return sourceColumn; }
            set { sourceColumn = value ?? ""; }
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        /// <summary>
        /// Unlike SQL Server Compact, which resets the parameter's type to its default, this stub
        /// only clears the flag. SqlDbType and DbType keep their values, but ToSqlite no longer
        /// converts the value to the declared type.
        /// </summary>
        public override void ResetDbType()
        {
            typeGiven = false;
        }

        /// <summary>
        /// The value as SQLite takes it: null/DBNull as NULL, whole numbers as long, other numbers
        /// as double, datetime as sortable text, everything else as text (or bytes).
        /// </summary>
        internal object ToSqlite()
        {
            object v = Value;
            if (v == null || v is DBNull)
                return DBNull.Value;
            if (typeGiven)
                v = ToDeclaredType(v);
            if (v is DateTime)
                return ((DateTime)v).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
            if (v is Enum)
                return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            if (v is bool)
                return (bool)v ? 1L : 0L;
            if (v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint || v is long)
                return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            if (v is float || v is double || v is decimal || v is ulong)
                return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (v is byte[])
                return v;
            if (v is char)
                return v.ToString();
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        // SQL CE converts the value to the parameter's declared type before it is used.
        object ToDeclaredType(object v)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            switch (sqlDbType)
            {
                case SqlDbType.Int:
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt:
                case SqlDbType.BigInt:
                case SqlDbType.Bit:
                    if (v is string)
                        return Convert.ToInt64(((string)v).Trim(), culture);
                    if (v is double || v is float || v is decimal)
                        return Convert.ToInt64(v, culture);
                    return v;
                case SqlDbType.Float:
                case SqlDbType.Real:
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney:
                    if (v is string)
                        return Convert.ToDouble(((string)v).Trim(), culture);
                    return v;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime:
                    if (v is string)
                        return Convert.ToDateTime(v, culture);
                    return v;
                case SqlDbType.NVarChar:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.VarChar:
                case SqlDbType.Char:
                case SqlDbType.Text:
                    if (v is DateTime || v is byte[] || v is Enum)
                        return v;
                    return Convert.ToString(v, culture);
                default:
                    return v;
            }
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        internal SqlCeParameterCollection()
        {
        }

        public new SqlCeParameter this[string parameterName]
        {
            get
            {
                int index = IndexOf(parameterName);
                if (index < 0)
                    throw new IndexOutOfRangeException("An SqlCeParameter with ParameterName '" + parameterName + "' is not contained by this SqlCeParameterCollection.");
                return items[index];
            }
        }

        internal SqlCeParameter At(int index)
        {
            return items[index];
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            items.Add(value);
            return value;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type)
        {
            SqlCeParameter p = new SqlCeParameter();
            p.ParameterName = parameterName;
            p.SqlDbType = type;
            return Add(p);
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size)
        {
            SqlCeParameter p = Add(parameterName, type);
            p.Size = size;
            return p;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType type, int size, string sourceColumn)
        {
            SqlCeParameter p = Add(parameterName, type, size);
            p.SourceColumn = sourceColumn;
            return p;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        /// <summary>Names match with or without the leading '@', regardless of case.</summary>
        public override int IndexOf(string parameterName)
        {
            string wanted = Bare(parameterName);
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(Bare(items[i].ParameterName), wanted, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        static string Bare(string name)
        {
            return (name ?? "").TrimStart('@');
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        // The members below are the ones DbParameterCollection requires.

        public override object SyncRoot
        {
            get { return ((ICollection)items).SyncRoot; }
        }

        public override int Add(object value)
        {
            Add((SqlCeParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
                Add((SqlCeParameter)value);
        }

        public override bool Contains(object value)
        {
            return items.Contains(value as SqlCeParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf(value as SqlCeParameter);
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (SqlCeParameter)value);
        }

        public override void Remove(object value)
        {
            items.Remove(value as SqlCeParameter);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (SqlCeParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (SqlCeParameter)value;
        }
    }
}
