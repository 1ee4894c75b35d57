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

			outValue=(frmMain.ActiveUserAccess.IndexOf("10100_0_1=1")>-1);
			if(!outValue)
			{
				outValue=(frmMain.ActiveUserAccess.IndexOf(strFixedName)>-1);
			}
			if(!outValue)
			{
				outValue=((frmMain.ActiveUserAccess.IndexOf(Convert.ToString(PartID)+"_"+Convert.ToString(OperationTypeID)+"_0"+AccessType+"=")==-1));
			}
			return outValue;
		}
	}
}
