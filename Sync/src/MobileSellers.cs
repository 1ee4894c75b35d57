/*
 * Holds a seller's ID and name, set once by the constructor and exposed as read-only properties.
 */
namespace Sync
{
    public class MobileSellers
    {
        private int sID;
        private string sName;

        public MobileSellers(int aID, string aName)
        {
            sID = aID;
            sName = aName;
        }

        public int SellerID
        {
            get { return sID; }
        }
        public string SellerName
        {
            get { return sName; }
        }
    }
}
