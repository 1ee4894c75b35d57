/*
 * Checks whether the active user may use an access type on a part and operation by searching
 * frmMain.ActiveUserAccess, a text of key=value entries. IsAllowed tries three checks in order,
 * each through HasEntry, and stops at the first that allows.
 */
using System;

namespace Sync
{
    public class AccessCodes
    {
        public AccessCodes()
        {
        }
        public static bool IsAllowed(int PartID, int OperationTypeID, char AccessType)
        {
            bool Result = false;
            string TsmPartOpType = "";
            TsmPartOpType = Convert.ToString(PartID) + "_" + Convert.ToString(OperationTypeID) + "_0" + AccessType + "=1";

            Result = HasEntry(frmMain.ActiveUserAccess, "10100_0_1=1");   //Admine full yetki veriliyor.
            if (!Result)
            {
                Result = HasEntry(frmMain.ActiveUserAccess, TsmPartOpType);
            }
            if (!Result)
            {
                // A missing key counts as allowed: part 5, operation 3, 'R' is refused only when
                // "5_3_0R=" is present and its value does not start with 1.
                Result = !HasEntry(frmMain.ActiveUserAccess, Convert.ToString(PartID) + "_" + Convert.ToString(OperationTypeID) + "_0" + AccessType + "=");
            }
            return Result;
        }

        private static bool HasEntry(string access, string entry)
        {
            int pos = access.IndexOf(entry);
            while (pos > -1)
            {
                // A hit preceded by a digit is part of a longer key, so "15_3_0R=1" does not match
                // for part 5.
                if (pos == 0 || !Char.IsDigit(access[pos - 1]))
                    return true;
                pos = access.IndexOf(entry, pos + 1);
            }
            return false;
        }
    }
}
