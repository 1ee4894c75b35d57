/*
 * Turns a character array into a string by appending it to a StringBuilder.
 */
using System.Text;

namespace NorteBex
{
    public class AlphaClass
    {
        public static string CharArrayToString(char[] ch)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ch);
            return sb.ToString();
        }
    }
}
