// Stand-in for BMService (the sales server): its databases. The real server fronts the company's
// SQL Server ERP database; here the system database "entegre" (companies, users, settings) and one
// database per company are SQLite files in the data folder, made from seed.sql on first use. The SQL
// Server dialect the program sends through ExecuteDS is turned into SQLite's (SqlDialect below), and
// dbo.GETBLOBKEY is an SQLite function reading the PARAMETRE texts.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace BMService
{
    public static class Database
    {
        public const string SystemDBName = "entegre";
        private static string dataFolder;
        private static Dictionary<string, string> seedSections;

        public static void Init(string folder, string seedPath)
        {
            dataFolder = folder;
            Directory.CreateDirectory(dataFolder);
            seedSections = ReadSeed(seedPath);

            SqliteFunction.RegisterFunction(typeof(GetBlobKeyFunction));
            SqliteFunction.RegisterFunction(typeof(GetDateFunction));
            SqliteFunction.RegisterFunction(typeof(YearFunction));
            SqliteFunction.RegisterFunction(typeof(MonthFunction));
            SqliteFunction.RegisterFunction(typeof(DayFunction));

            string sysPath = Path.Combine(dataFolder, SystemDBName + ".db3");
            if (!File.Exists(sysPath))
                CreateFromSeed(sysPath, "SISTEM SEMA", "SISTEM VERI");

            using (SqliteConnection sys = OpenFile(sysPath))
            {
                DataTable companies = Query(sys, "SELECT KOD, PATH FROM companies", "companies");
                foreach (DataRow r in companies.Rows)
                {
                    string p = CompanyPath(Convert.ToString(r["PATH"]), Convert.ToString(r["KOD"]));
                    if (!File.Exists(p))
                        CreateFromSeed(p, "FIRMA SEMA", "FIRMA VERI");
                }
            }
        }

        // seed.sql is split into sections by lines "--@ <NAME>".
        private static Dictionary<string, string> ReadSeed(string seedPath)
        {
            Dictionary<string, string> sections = new Dictionary<string, string>();
            string current = null;
            StringBuilder sb = new StringBuilder();
            foreach (string line in File.ReadAllLines(seedPath, Encoding.UTF8))
            {
                if (line.StartsWith("--@ "))
                {
                    if (current != null) sections[current] = sb.ToString();
                    current = line.Substring(4).Trim();
                    sb.Length = 0;
                    continue;
                }
                sb.AppendLine(line);
            }
            if (current != null) sections[current] = sb.ToString();
            foreach (string need in new string[] { "SISTEM SEMA", "SISTEM VERI", "FIRMA SEMA", "FIRMA VERI" })
                if (!sections.ContainsKey(need))
                    throw new InvalidDataException("seed.sql has no section '--@ " + need + "'");
            return sections;
        }

        private static void CreateFromSeed(string path, string schemaSection, string dataSection)
        {
            string tmp = path + ".tmp";
            if (File.Exists(tmp)) File.Delete(tmp);
            using (SqliteConnection c = OpenFile(tmp))
            {
                using (SqliteTransaction t = c.BeginTransaction())
                {
                    Exec(c, seedSections[schemaSection]);
                    Exec(c, seedSections[dataSection]);
                    t.Commit();
                }
            }
            SqliteConnection.ClearAllPools();
            File.Move(tmp, path);
            Console.WriteLine("created " + path + " from seed.sql");
        }

        // Re-runs a company's schema (CREATE TABLE IF NOT EXISTS ...), adding what is missing.
        public static void ApplyCompanySchema(SqliteConnection c)
        {
            Exec(c, seedSections["FIRMA SEMA"]);
        }

        private static string CompanyPath(string path, string code)
        {
            if (string.IsNullOrEmpty(path)) path = code + ".db3";
            path = path.Replace('\\', '/');
            return Path.IsPathRooted(path) ? path : Path.Combine(dataFolder, path);
        }

        private static SqliteConnection OpenFile(string path)
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + path);
            c.Open();
            return c;
        }

        public static SqliteConnection OpenSystem()
        {
            return OpenFile(Path.Combine(dataFolder, SystemDBName + ".db3"));
        }

        // The database named DBName: "entegre" is the system database, any other name is the code
        // (KOD) of a company listed in the system's companies table.
        public static SqliteConnection Open(string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
                throw new SoapFault("s:Client", "Veritabanı adı boş!");
            if (string.Equals(dbName, SystemDBName, StringComparison.OrdinalIgnoreCase))
                return OpenSystem();
            string path;
            using (SqliteConnection sys = OpenSystem())
            {
                DataTable t = Query(sys, "SELECT KOD, PATH FROM companies WHERE UPPER(KOD) = UPPER(@p0)", "c", dbName);
                if (t.Rows.Count == 0)
                    throw new SoapFault("s:Client", dbName + " adlı firma bulunamadı!");
                path = CompanyPath(Convert.ToString(t.Rows[0]["PATH"]), Convert.ToString(t.Rows[0]["KOD"]));
            }
            if (!File.Exists(path))
                CreateFromSeed(path, "FIRMA SEMA", "FIRMA VERI");
            return OpenFile(path);
        }

        public static void CheckPassword(string servicePassword)
        {
            if (!PasswordOK(servicePassword))
                throw new SoapFault("s:Client", "Servis şifresi hatalı!");
        }

        public static bool PasswordOK(string servicePassword)
        {
            using (SqliteConnection sys = OpenSystem())
                return Convert.ToString(Scalar(sys, "SELECT DEGER FROM AYAR WHERE ANAHTAR = 'SERVISSIFRE'")) == (servicePassword ?? "");
        }

        #region Commands

        private static SqliteCommand Command(SqliteConnection c, string sql, object[] args)
        {
            SqliteCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            if (args != null)
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + i, ToDb(args[i])));
            return cmd;
        }

        // Dates are kept as "yyyy-MM-dd HH:mm:ss" texts, booleans as 0/1.
        public static object ToDb(object v)
        {
            if (v == null || v == DBNull.Value) return DBNull.Value;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (v is bool) return ((bool)v) ? 1 : 0;
            return v;
        }

        public static int Exec(SqliteConnection c, string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(c, sql, args))
                return cmd.ExecuteNonQuery();
        }

        public static object Scalar(SqliteConnection c, string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(c, sql, args))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        public static DataTable Query(SqliteConnection c, string sql, string tableName, params object[] args)
        {
            using (SqliteCommand cmd = Command(c, sql, args))
            using (SqliteDataReader r = cmd.ExecuteReader())
                return ReadTable(r, tableName);
        }

        public static int NextId(SqliteConnection c, string table)
        {
            return Convert.ToInt32(Scalar(c, "SELECT IFNULL(MAX(ID), 0) + 1 FROM " + table));
        }

        // Reads a result into a DataTable. A column takes the type its values share (an SQLite
        // expression can give a value type per row); whole numbers mixed with reals become double,
        // anything mixed with text becomes text. Repeated column names get 1, 2, ... appended.
        public static DataTable ReadTable(SqliteDataReader r, string tableName)
        {
            DataTable dt = new DataTable(tableName);
            int n = r.FieldCount;
            if (n == 0)
            {
                dt.Columns.Add("RowsAffected", typeof(int));
                dt.Rows.Add(r.RecordsAffected);
                return dt;
            }
            List<object[]> rows = new List<object[]>();
            while (r.Read())
            {
                object[] vals = new object[n];
                for (int i = 0; i < n; i++)
                    vals[i] = r.IsDBNull(i) ? DBNull.Value : r.GetValue(i);
                rows.Add(vals);
            }
            for (int i = 0; i < n; i++)
            {
                Type t = null;
                foreach (object[] row in rows)
                {
                    object v = row[i];
                    if (v == DBNull.Value) continue;
                    t = Merge(t, v.GetType());
                }
                if (t == null)
                {
                    try { t = r.GetFieldType(i); } catch { t = null; }
                    if (t == null || t == typeof(object) || t == typeof(byte[])) t = typeof(string);
                }
                string name = r.GetName(i);
                if (string.IsNullOrEmpty(name)) name = "Column" + (i + 1);
                string unique = name;
                for (int k = 1; dt.Columns.Contains(unique); k++) unique = name + k;
                dt.Columns.Add(unique, t);
            }
            foreach (object[] row in rows)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < n; i++)
                {
                    object v = row[i];
                    if (v != DBNull.Value && v.GetType() != dt.Columns[i].DataType)
                        v = dt.Columns[i].DataType == typeof(string) ? Convert.ToString(v, CultureInfo.InvariantCulture)
                                                                      : Convert.ChangeType(v, dt.Columns[i].DataType, CultureInfo.InvariantCulture);
                    dr[i] = v;
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private static Type Merge(Type a, Type b)
        {
            if (a == null || a == b) return b;
            bool aw = IsWhole(a), bw = IsWhole(b), ar = IsReal(a), br = IsReal(b);
            if (aw && bw) return typeof(long);
            if ((aw || ar) && (bw || br)) return (a == typeof(decimal) || b == typeof(decimal)) ? typeof(decimal) : typeof(double);
            return typeof(string);
        }

        private static bool IsWhole(Type t)
        {
            return t == typeof(byte) || t == typeof(short) || t == typeof(int) || t == typeof(long) || t == typeof(bool);
        }

        private static bool IsReal(Type t)
        {
            return t == typeof(double) || t == typeof(float) || t == typeof(decimal);
        }

        #endregion

        #region ExecuteDS

        // Parameter texts (PARAMETRE.PARAMETRE by BOLUMID) of the database an ExecuteDS is running
        // on, for GETBLOBKEY.
        [ThreadStatic]
        internal static Dictionary<int, string> CurrentParameters;

        // Runs the '~'-separated statements, each into a table named by the matching entry of the
        // '~'-separated table names (Table, Table1, ... when names run out).
        public static DataSet ExecuteDS(SqliteConnection c, string sqlTableNames, string sqlStrings)
        {
            string[] names = (sqlTableNames ?? "").Split('~');
            string[] statements = (sqlStrings ?? "").Split('~');
            DataSet ds = new DataSet();

            CurrentParameters = new Dictionary<int, string>();
            DataTable pt = Query(c, "SELECT BOLUMID, PARAMETRE FROM PARAMETRE", "p");
            foreach (DataRow pr in pt.Rows)
                if (pr["BOLUMID"] != DBNull.Value)
                    CurrentParameters[Convert.ToInt32(pr["BOLUMID"])] = Convert.ToString(pr["PARAMETRE"]);
            try
            {
                for (int i = 0; i < statements.Length; i++)
                {
                    if (statements[i].Trim() == "") continue;
                    string name = i < names.Length && names[i].Trim() != "" ? names[i].Trim() : (i == 0 ? "Table" : "Table" + i);
                    string sql = SqlDialect.ToSqlite(statements[i]);
                    DataTable dt;
                    try
                    {
                        dt = Query(c, sql, name);
                    }
                    catch (SqliteException ex)
                    {
                        throw new SoapFault("s:Server", ex.Message + " [" + sql.Trim() + "]");
                    }
                    ds.Tables.Add(dt);
                }
            }
            finally
            {
                CurrentParameters = null;
            }
            return ds;
        }

        // Value of key in a "key=value" line list, or null.
        public static string ParameterValue(string text, string key)
        {
            if (text == null) return null;
            foreach (string line in text.Replace("\r", "").Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    return line.Substring(eq + 1);
            }
            return null;
        }

        #endregion
    }

    // dbo.GETBLOBKEY(BOLUMID, 'key'): the value stored under key in the parameter text of that
    // section (PARAMETRE.PARAMETRE, "key=value" lines); a number when it reads as one, NULL when absent.
    [SqliteFunction(Name = "GETBLOBKEY", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class GetBlobKeyFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] == DBNull.Value || Database.CurrentParameters == null) return DBNull.Value;
            string text;
            if (!Database.CurrentParameters.TryGetValue(Convert.ToInt32(args[0], CultureInfo.InvariantCulture), out text)) return DBNull.Value;
            string v = Database.ParameterValue(text, Convert.ToString(args[1], CultureInfo.InvariantCulture));
            if (v == null) return DBNull.Value;
            long l;
            if (long.TryParse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            double d;
            if (double.TryParse(v.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            return v;
        }
    }

    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class GetDateFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            // Gives the local time as a "yyyy-MM-dd HH:mm:ss" text, whole seconds only, unlike SQL
            // Server, whose GETDATE gives a datetime value with fractions of a second.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public abstract class DatePartFunction : SqliteFunction
    {
        protected abstract int Part(DateTime d);

        /// <summary>
        /// A value that does not parse as a date gives NULL here, for example YEAR(0) or
        /// YEAR('abc'). SQL Server's YEAR, MONTH and DAY treat 0 as 1900-01-01 and raise a
        /// conversion error on such a text.
        /// </summary>
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] == DBNull.Value) return DBNull.Value;
            DateTime d;
            if (args[0] is DateTime) d = (DateTime)args[0];
            else if (!DateTime.TryParse(Convert.ToString(args[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return DBNull.Value;
            return (long)Part(d);
        }
    }

    [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class YearFunction : DatePartFunction { protected override int Part(DateTime d) { return d.Year; } }

    [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MonthFunction : DatePartFunction { protected override int Part(DateTime d) { return d.Month; } }

    [SqliteFunction(Name = "DAY", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class DayFunction : DatePartFunction { protected override int Part(DateTime d) { return d.Day; } }
}
