using System;
using System.IO;

namespace Sync
{
    public class GetProfileValue
    {

        /// <summary>
        /// Looks up a key in Profile.Txt, a name=value file in the application folder. The key is
        /// the number padded on the left with '0' to two characters, so 5 becomes "05" and 12
        /// stays "12". A missing file or an empty value returns DefaultValue.
        /// </summary>
        public static string GetValue(int intProfileKey, string DefaultValue)
        {
            string Result = DefaultValue;
            string cKey = Convert.ToString(intProfileKey).PadLeft(2, '0');

            if (File.Exists(frmMain.ApplicationPath + "Profile.Txt"))
            {
                TStringList sl = new TStringList();
                sl.NameValueSeparator = '=';
                sl.LoadFromFile(frmMain.ApplicationPath + "Profile.Txt");
                Result = sl.Values(cKey);
                if (Result == "") Result = DefaultValue;
            }

            return Result;
        }
    }
}
