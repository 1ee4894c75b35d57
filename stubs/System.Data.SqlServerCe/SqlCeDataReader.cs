// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeDataReader. Values
// come back with the .NET types SQL CE gives for the declared column types: int -> Int32,
// tinyint -> Byte, float -> Double, nvarchar/nchar/ntext -> String, datetime -> DateTime.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        static readonly string[] DateTimeFormats =
        {
            SqlCeParameter.DateTimeFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm",
            "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK"
        };

        readonly SqliteCommand command;
        readonly SqliteDataReader inner;
        readonly CommandBehavior behavior;
        readonly SqlCeConnection connection;
        bool closed;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader inner, CommandBehavior behavior, SqlCeConnection connection)
        {
            this.command = command;
            this.inner = inner;
            this.behavior = behavior;
            this.connection = connection;
        }

        public override bool Read()
        {
            try
            {
                return inner.Read();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public override int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            if (inner.IsDBNull(ordinal))
                return DBNull.Value;
            string declared = Declared(ordinal);
            if (declared == "datetime")
                return ToDateTime(inner.GetString(ordinal));
            object v = inner.GetValue(ordinal);
            if (declared == "integer" || declared == "")
            {
                // Whole numbers come from SQLite as Int64; SQL CE's int is Int32.
                if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
                    return (int)(long)v;
            }
            return v;
        }

        public override Type GetFieldType(int ordinal)
        {
            string declared = Declared(ordinal);
            if (declared == "datetime")
                return typeof(DateTime);
            if (declared == "integer")
                return typeof(int);
            Type type = inner.GetFieldType(ordinal);
            // An expression has no declared type; its first value may be a whole number where
            // later rows have fractions (CASE ... THEN 0 ELSE <float> END), so no narrower type
            // than object is claimed for it.
            if (declared == "" && type != typeof(double) && type != typeof(string) && type != typeof(byte[]))
                return typeof(object);
            return type;
        }

        public override int GetInt32(int ordinal)
        {
            // The typed getters here convert whatever value the column holds through Convert with
            // the current culture, so GetInt32 on a text value "42" gives 42. SQL Server Compact's
            // typed getters instead throw InvalidCastException when the column's type does not
            // match the getter.
            return Convert.ToInt32(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override string GetString(int ordinal)
        {
            return Convert.ToString(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override byte GetByte(int ordinal)
        {
            return Convert.ToByte(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override void Close()
        {
            if (closed)
                return;
            closed = true;
            inner.Close();
            command.Dispose();
            if ((behavior & CommandBehavior.CloseConnection) != 0 && connection != null)
                connection.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        string Declared(int ordinal)
        {
            string name = inner.GetDataTypeName(ordinal) ?? "";
            int paren = name.IndexOf('(');
            if (paren >= 0)
                name = name.Substring(0, paren);
            return name.Trim().ToLowerInvariant();
        }

        object NotNull(int ordinal)
        {
            object v = GetValue(ordinal);
            if (v is DBNull)
                throw new SqlNullValueException();
            return v;
        }

        static DateTime ToDateTime(string text)
        {
            DateTime value;
            if (DateTime.TryParseExact(text, DateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        // The members below are the ones DbDataReader requires.

        public override int Depth
        {
            get { return 0; }
        }

        public override bool HasRows
        {
            get { return inner.HasRows; }
        }

        public override bool IsClosed
        {
            get { return closed; }
        }

        public override int RecordsAffected
        {
            get { return inner.RecordsAffected; }
        }

        public override bool NextResult()
        {
            return false;
        }

        public override string GetName(int ordinal)
        {
            return inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return inner.GetOrdinal(name);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return inner.GetDataTypeName(ordinal);
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override bool GetBoolean(int ordinal)
        {
            return Convert.ToBoolean(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override char GetChar(int ordinal)
        {
            return Convert.ToChar(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return Convert.ToDateTime(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override float GetFloat(int ordinal)
        {
            return Convert.ToSingle(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override Guid GetGuid(int ordinal)
        {
            object v = NotNull(ordinal);
            return v is Guid ? (Guid)v : new Guid(Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        public override short GetInt16(int ordinal)
        {
            return Convert.ToInt16(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(NotNull(ordinal), CultureInfo.CurrentCulture);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])NotNull(ordinal);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }
}
