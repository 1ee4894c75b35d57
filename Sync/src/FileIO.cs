/*
 * Writes a text file as a single line and reads back only its first line.
 */
using System.IO;

namespace Sync
{
    public class FileIO
    {
        public static void Writer(string FName, string inValue)
        {
            StreamWriter sw = File.CreateText(FName);
            sw.WriteLine(inValue);
            sw.Close();
        }

        public static string Reader(string FName)
        {
            string str;
            string retText = "";
            if (File.Exists(FName))
            {
                // A missing file or an empty file both give an empty string.
                StreamReader sr = File.OpenText(FName);
                str = sr.ReadLine();
                if( str != null ) retText = str;
                sr.Close();
            }
            return retText;
        }
    }
}
