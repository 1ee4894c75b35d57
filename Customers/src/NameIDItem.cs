namespace Customers
{
    /// <summary>
    /// NameID Item
    /// </summary>
    public class NameIDItem
    {
        /// <summary>
        /// An ID and text pair; Name returns the text supplied as aText and nothing can change
        /// either value afterwards.
        /// </summary>
        private int intID;
        private string strText;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public NameIDItem(int aID, string aText)
        {
            intID = aID;
            strText = aText;
        }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return intID; }
        }

        /// <summary>
        /// İsim
        /// </summary>
        public string Name
        {
            get { return strText; }
        }
    }
}
