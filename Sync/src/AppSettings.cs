/*
 * Reads and writes string settings kept as Section/SectionKey/SectionValue rows of the Config
 * table, through the shared frmMain.CFGConnection. ReadSettingValue falls back to a caller-given
 * default when the row or its value is missing. WriteSettingValue first looks the row up and then
 * either updates it or inserts it, so each section and key pair is meant to have at most one row.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace Sync
{
    public class AppSettings
    {
        /// <summary>
        /// The folder of the executing assembly's CodeBase, with a trailing backslash so a file
        /// name can be appended directly.
        /// </summary>
        static string ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\";

        public static string ReadSettingValue(string section, string sectionkey, string defaultValue)
        {
            string returnValue = defaultValue;

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.CFGConnection;
                // The "?" placeholders are positional, so parameters must be added in the same
                // order as they appear in the SQL text; the "@" names only serve to set their
                // values.
                cmd.CommandText = "SELECT SectionValue FROM Config WHERE (Section = ?) AND (SectionKey = ?)";

                cmd.Parameters.Add("@Section", System.Data.SqlDbType.NVarChar, 60);
                cmd.Parameters.Add("@SectionKey", System.Data.SqlDbType.NVarChar, 60);

                cmd.Parameters["@Section"].Value = section;
                cmd.Parameters["@SectionKey"].Value = sectionkey;

                object data = cmd.ExecuteScalar();

                // No row gives null and a NULL column gives DBNull; either way the default is
                // returned unchanged.
                if (data != null && data != DBNull.Value)
                    returnValue = Convert.ToString(data);

            }
            return returnValue;
        }
        
        /// <summary>
        /// Upserts one setting: a SELECT decides between UPDATE and INSERT, and both use the same
        /// shared connection, which must already be open.
        /// </summary>
        public static void WriteSettingValue(string section, string sectionkey, string dataValue)
        {
            object result = null;

            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.CFGConnection;
                cmd.CommandText = "SELECT SectionValue FROM Config WHERE (Section = ?) AND (SectionKey = ?)";

                cmd.Parameters.Add("@Section", System.Data.SqlDbType.NVarChar, 60);
                cmd.Parameters.Add("@SectionKey", System.Data.SqlDbType.NVarChar, 60);

                cmd.Parameters["@Section"].Value = section;
                cmd.Parameters["@SectionKey"].Value = sectionkey;

                result = cmd.ExecuteScalar();
            }

            // A row whose SectionValue is NULL returns DBNull rather than null, so it still takes
            // the update path and no duplicate row is inserted.
            if (result != null)
            {
                using (SqlCeCommand cmdUp = new SqlCeCommand())
                {
                    cmdUp.Connection = frmMain.CFGConnection;
                    // SectionValue is the first placeholder here, so its parameter is added first;
                    // in the INSERT below it is the last.
                    cmdUp.CommandText = "UPDATE Config SET SectionValue = ? WHERE (Section = ?) AND (SectionKey = ?)";

                    cmdUp.Parameters.Add("@SectionValue", System.Data.SqlDbType.NVarChar, 60);
                    cmdUp.Parameters.Add("@Section", System.Data.SqlDbType.NVarChar, 60);
                    cmdUp.Parameters.Add("@SectionKey", System.Data.SqlDbType.NVarChar, 60);

                    cmdUp.Parameters["@SectionValue"].Value = dataValue;
                    cmdUp.Parameters["@Section"].Value = section;
                    cmdUp.Parameters["@SectionKey"].Value = sectionkey;

                    cmdUp.ExecuteNonQuery();
                }

            }
            else
            {
                using (SqlCeCommand cmdIns = new SqlCeCommand())
                {
                    cmdIns.Connection = frmMain.CFGConnection;
                    cmdIns.CommandText = "INSERT INTO Config (Section, SectionKey, SectionValue) VALUES (?, ?, ?)";

                    cmdIns.Parameters.Add("@Section", System.Data.SqlDbType.NVarChar, 60);
                    cmdIns.Parameters.Add("@SectionKey", System.Data.SqlDbType.NVarChar, 60);
                    cmdIns.Parameters.Add("@SectionValue", System.Data.SqlDbType.NVarChar, 60);

                    cmdIns.Parameters["@Section"].Value = section;
                    cmdIns.Parameters["@SectionKey"].Value = sectionkey;
                    cmdIns.Parameters["@SectionValue"].Value = dataValue;

                    cmdIns.ExecuteNonQuery();
                }
            }
        }

    }
}
