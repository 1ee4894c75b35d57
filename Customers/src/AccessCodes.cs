/*
 * Decides whether the current user holds a right by searching the access text in
 * frmMain.ActiveUserAccess for entries of the form part_operation_0type=value. A fixed entry
 * grants every right at once.
 */
using System;
using NorteBex;

namespace Customers
{
	/// <summary>
	/// Summary description for AccessCodes.
	/// </summary>
	public class AccessCodes
	{
		public AccessCodes()
		{}

		/// <summary>
		/// Access Var Mı?
		/// </summary>
		public static bool IsAllowed(int PartID,int OperationTypeID, char AccessType)
		{
			bool outValue=false;
			string strFixedName="";
			strFixedName=Convert.ToString(PartID)+"_"+Convert.ToString(OperationTypeID)+"_0"+AccessType+"=1";

			outValue=HasEntry(frmMain.ActiveUserAccess,"10100_0_1=1");
			if(!outValue)
			{
				outValue=HasEntry(frmMain.ActiveUserAccess,strFixedName);
			}
			if(!outValue)
			{
				// Allows when no entry carries the key at all; only the key with another value,
				// such as "5_3_0E=0", denies.
				outValue=!HasEntry(frmMain.ActiveUserAccess,Convert.ToString(PartID)+"_"+Convert.ToString(OperationTypeID)+"_0"+AccessType+"=");
			}
			return outValue;
		}

		private static bool HasEntry(string access, string entry)
		{
			int pos=access.IndexOf(entry);
			while(pos>-1)
			{
				// A digit before a hit means a longer key, so "15_3_0E=1" does not match
				// "5_3_0E=1".
				if(pos==0 || !Char.IsDigit(access[pos-1]))
					return true;
				pos=access.IndexOf(entry,pos+1);
			}
			return false;
		}
	}
}
