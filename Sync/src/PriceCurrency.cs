/*
 * Pairs a currency ID with its currency code string; both values are set once by the constructor
 * and cannot be changed later.
 */
namespace Sync
{
    public class PriceCurrency
    {
        private int intCurrencyID;
        private string strCurrencyCode;

        public PriceCurrency(int aCurrencyID, string aCurrencyCode)
        {
            intCurrencyID = aCurrencyID;
            strCurrencyCode = aCurrencyCode;
        }

        public int CurrencyID
        {
            get { return intCurrencyID; }
        }
        public string CurrencyCode
        {
            get { return strCurrencyCode; }
        }
    }
}
