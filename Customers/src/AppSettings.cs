/*
 * Stores and reads string settings in the Config table, each found by a section and a key within
 * it. Both methods use the shared frmMain.CFGConnection, which must already be assigned and open.
 * Reading falls back to a default the caller supplies. Writing first looks the pair up, then
 * updates the existing row or inserts a new one.
 */
using System;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.SqlServerCe;
using NorteBex;

namespace Customers
{
    public class AppSettings
    {

        public static string ReadSettingValue(string section, string sectionkey, string defaultValue)
        {
            string result = defaultValue;

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.CFGConnection;
                // The ? placeholders are positional, so parameters are added in the same order as
                // the marks; the @ names are only used to look them up when setting values.
                cmd.CommandText = "SELECT SectionValue FROM Config WHERE (Section = ?) AND (SectionKey = ?)";
                cmd.Parameters.Add("@Section", SqlDbType.NVarChar, 60);
                cmd.Parameters.Add("@SectionKey", SqlDbType.NVarChar, 60);
                cmd.Parameters["@Section"].Value = section;
                cmd.Parameters["@SectionKey"].Value = sectionkey;
                object res = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row matches and DBNull when the row exists but
                // holds NULL; both keep the default.
                if (res != null && res != DBNull.Value)
                    result = Convert.ToString(res);
            }

            return result;
        }

        public static void WriteSettingValue(string section, string sectionkey, string dataValue)
        {
            object res = null;
            using (SqlCeCommand readCmd = new SqlCeCommand())
            {
                readCmd.Connection = frmMain.CFGConnection;
                readCmd.CommandText = "SELECT SectionValue FROM Config WHERE (Section = ?) AND (SectionKey = ?)";
                readCmd.Parameters.Add("@Section", SqlDbType.NVarChar, 60);
                readCmd.Parameters.Add("@SectionKey", SqlDbType.NVarChar, 60);
                readCmd.Parameters["@Section"].Value = section;
                readCmd.Parameters["@SectionKey"].Value = sectionkey;
                res = readCmd.ExecuteScalar();
            }

            // A row holding NULL yields DBNull, not null, so it is updated rather than inserted
            // again; only a missing pair leads to the insert.
            if (res != null)
            {
                #region //Update
                using (SqlCeCommand cmd = new SqlCeCommand())
                {
                    cmd.Connection = frmMain.CFGConnection;
                    cmd.CommandText = "UPDATE Config SET SectionValue = ? WHERE (Section = ?) AND (SectionKey = ?)";
                    // Added first because SectionValue fills the first placeholder, the one in the
                    // SET clause.
                    cmd.Parameters.Add("@SectionValue", SqlDbType.NVarChar, 60);
                    cmd.Parameters.Add("@Section", SqlDbType.NVarChar, 60);
                    cmd.Parameters.Add("@SectionKey", SqlDbType.NVarChar, 60);
                    cmd.Parameters["@SectionValue"].Value = dataValue;
                    cmd.Parameters["@Section"].Value = section;
                    cmd.Parameters["@SectionKey"].Value = sectionkey;
                    cmd.ExecuteNonQuery();
                }
                #endregion
            }
            else
            {
                #region //Insert
                using (SqlCeCommand cmd = new SqlCeCommand())
                {
                    cmd.Connection = frmMain.CFGConnection;
                    cmd.CommandText = "INSERT INTO Config (Section, SectionKey, SectionValue) VALUES (?, ?, ?)";
                    cmd.Parameters.Add("@Section", SqlDbType.NVarChar, 60);
                    cmd.Parameters.Add("@SectionKey", SqlDbType.NVarChar, 60);
                    cmd.Parameters.Add("@SectionValue", SqlDbType.NVarChar, 60);
                    cmd.Parameters["@Section"].Value = section;
                    cmd.Parameters["@SectionKey"].Value = sectionkey;
                    cmd.Parameters["@SectionValue"].Value = dataValue;
                    cmd.ExecuteNonQuery();
                }
                #endregion
            }
        }

        /// <summary>
        /// Directory of the running assembly with a backslash appended, so a file name can be
        /// concatenated directly.
        /// </summary>
        private static string ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";

        
    }
}
