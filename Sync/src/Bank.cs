/*
 * Holds a bank's ID and name, set once by the constructor and read-only afterwards.
 */
namespace Sync
{
    public class Bank
    {
        private int intBankID;
        private string strBankName;

        public Bank(int aBankID, string aBankName)
        {
            intBankID = aBankID;
            strBankName = aBankName;
        }

        public int BankID
        {
            get { return intBankID; }
        }

        public string BankName
        {
            get { return strBankName; }
        }
    }
}
