using System;

namespace Sync
{
    public class AccessCodes
    {
        public AccessCodes()
        {
        }
        /// <summary>
        /// Access entries look like "PartID_OpType_0X=1". Admin entry 10100_0_1=1 grants
        /// everything. An operation that has no entry at all is allowed; it is denied only when an
        /// entry exists with a value other than 1.
        /// </summary>
        public static bool IsAllowed(int PartID, int OperationTypeID, char AccessType)
        {
            bool Result = false;
            string TsmPartOpType = "";
            TsmPartOpType = Convert.ToString(PartID) + "_" + Convert.ToString(OperationTypeID) + "_0" + AccessType + "=1";

            Result = ((frmMain.ActiveUserAccess.IndexOf("10100_0_1=1")) > -1);   //Admine full yetki veriliyor.
            if (!Result)
            {
                Result = (frmMain.ActiveUserAccess.IndexOf(TsmPartOpType) > -1);
            }
            if (!Result)
            {
                Result = (frmMain.ActiveUserAccess.IndexOf(Convert.ToString(PartID) + "_" + Convert.ToString(OperationTypeID) + "_0" + AccessType + "=" ) == -1);
            }
            return Result;
        }
    }
}
