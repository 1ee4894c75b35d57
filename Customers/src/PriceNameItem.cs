namespace Customers
{
    /// <summary>
    /// Price Name İtem
    /// </summary>
    public class PriceNameItem
    {
        /// <summary>
        /// A price ID and name pair; both values come from the constructor and stay unchanged for
        /// the object's life.
        /// </summary>
        private int intPriceID;
        private string strPriceName;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public PriceNameItem(int aPriceID, string aPriceName)
        {
            intPriceID = aPriceID;
            strPriceName = aPriceName;
        }

        /// <summary>
        /// PriceID
        /// </summary>
        public int PriceID
        {
            get { return intPriceID; }
        }

        /// <summary>
        /// Fiyat Adı
        /// </summary>
        public string PriceName
        {
            get { return strPriceName; }
        }
    }
}
