namespace Customers
{
    /// <summary>
    /// class User Mobile sellers
    /// </summary>
    public class MobileSellers
    {
        /// <summary>
        /// An ID and name pair that is fixed at construction; no property exposes a setter.
        /// </summary>
        private int sID;
        private string sName;

        /// <summary>
        /// Constructor
        /// </summary>
        public MobileSellers(int aID, string aName)
        {
            sID = aID;
            sName = aName;
        }

        /// <summary>
        /// Satıcı ID
        /// </summary>
        public int SellerID
        {
            get { return sID; }
        }

        /// <summary>
        /// Satıcı Adı
        /// </summary>
        public string SellerName
        {
            get { return sName; }
        }
    }
}
