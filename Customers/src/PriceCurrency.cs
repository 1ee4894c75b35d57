namespace Customers
{
    /// <summary>
    /// PriceCurrency
    /// </summary>
    public class PriceCurrency
    {
        /// <summary>
        /// Currency ID and code are assigned once in the constructor and only exposed through
        /// read-only properties afterwards.
        /// </summary>
        private int intCurrencyID;
        private string strCurrencyCode;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public PriceCurrency(int aCurrencyID, string aCurrencyCode)
        {
            intCurrencyID = aCurrencyID;
            strCurrencyCode = aCurrencyCode;
        }

        /// <summary>
        /// Currency ID
        /// </summary>
        public int CurrencyID
        {
            get { return intCurrencyID; }
        }

        /// <summary>
        /// Currency Code
        /// </summary>
        public string CurrencyCode
        {
            get { return strCurrencyCode; }
        }
    }
}
