/*
 * Reads a value from Profile.Txt under the application path by a two-digit key (7 becomes "07"),
 * returning DefaultValue when the file is missing or the value is empty.
 */
using System;
using System.IO;
using NorteBex;

namespace Customers
{
	/// <summary>
	/// Summary description for GetProfileValue.
	/// </summary>
	public class GetProfileValue
	{
		public static string GetValue(int intProfileKey, string DefaultValue)
		{
			string outStr=DefaultValue;
			string intKey=Convert.ToString(intProfileKey).PadLeft(2,'0');
			if(File.Exists(frmMain.ApplicationPath+"Profile.Txt"))
			{
				TStringList TSL = new TStringList();
				TSL.NameValueSeparator='=';
				TSL.LoadFromFile(frmMain.ApplicationPath+"Profile.Txt");
				outStr=TSL.Values(intKey);
				if (outStr=="")
					outStr=DefaultValue;
			}
			return outStr;
		}
	}
}
