namespace Customers
{
    /// <summary>
    /// Bank
    /// </summary>
    public class Bank
    {
        /// <summary>
        /// Holds a bank ID and name; both are set only in the constructor, and no setter changes
        /// them later.
        /// </summary>
        private int intBankID;
        private string strBankName;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public Bank(int aBankID, string aBankName)
        {
            intBankID = aBankID;
            strBankName = aBankName;
        }

        /// <summary>
        /// Bank ID
        /// </summary>
        public int BankID
        {
            get { return intBankID; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string BankName
        {
            get { return strBankName; }
        }
    }
}
