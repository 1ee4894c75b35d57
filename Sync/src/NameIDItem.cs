/*
 * Pairs an integer ID with a text, both read-only after construction and exposed as ID and Name.
 */
namespace Sync
{
    public class NameIDItem
    {
        private int intID;
        private string strText;

        public NameIDItem(int aID, string aText)
        {
            intID = aID;
            strText = aText;
        }

        public int ID
        {
            get { return intID; }
        }

        public string Name
        {
            get { return strText; }
        }
    }
}
