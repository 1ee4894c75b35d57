using System.IO;

namespace Customers
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	public class FileIO
	{
		/// <summary>
		/// Triggers On Sql Server File Writer
		/// </summary>
		public static void Writer(string FName,string inValue)
		{
			// Creates or overwrites the file, and a line terminator follows the value.
			StreamWriter SW=File.CreateText(FName);
			SW.WriteLine(inValue);
			SW.Close();
		}

		/// <summary>
		/// Triggers On Sql Server File Reader
		/// </summary>
		public static string Reader(string FName)
		{
			string strLine;
			string outStr="";
			// Only the first line is returned; a missing or empty file gives an empty string.
			if (File.Exists(FName)) 
			{	
				StreamReader SR=File.OpenText(FName);
				strLine=SR.ReadLine();
				if (strLine != null)
					outStr=strLine;
				SR.Close();
			}
			return outStr;
		}
	}
}
