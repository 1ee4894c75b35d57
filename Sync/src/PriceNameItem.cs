/*
 * Holds a price ID and its name, fixed at construction and exposed through read-only PriceID and
 * PriceName properties.
 */
namespace Sync
{
    public class PriceNameItem
    {

        private int intPriceID;
        private string strPriceName;

        public PriceNameItem(int aPriceID, string aPriceName)
        {
            intPriceID = aPriceID;
            strPriceName = aPriceName;
        }

        public int PriceID
        {
            get { return intPriceID; }
        }

        public string PriceName
        {
            get { return strPriceName; }
        }
    }
}
