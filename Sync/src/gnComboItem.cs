/*
 * Holds one selectable item with its text and ID plus a numbering setup whose names match the
 * per-part settings read by DocumentNumbering: FirstCode, TotalLength, Counter and PadToRight,
 * along with a printer design file name. Every field is given by the only constructor, so the
 * field initializers are always overwritten. All properties can be read and written with no
 * checks.
 */
namespace Sync
{
    public class gnComboItem
    {
        private string ciItemText = "";
        private int ciItemID = 0;
        private string ciFirstCode = "";
        private int ciTotalLength = 0;
        private int ciCounter = 0;
        private bool ciPadToRight = true;
        private string ciPrinterDesignFN = "";

        /// <summary>
        /// Nothing is checked or converted here; every value is stored as given, including null
        /// strings.
        /// </summary>
        public gnComboItem(string aText, int aID, string aFirstCode, int aTotalLength, int aCounter, bool aPadToRight, string aPrinterDesignFN)
        {
            ciItemText = aText;
            ciItemID = aID;
            ciFirstCode = aFirstCode;
            ciTotalLength = aTotalLength;
            ciCounter = aCounter;
            ciPadToRight = aPadToRight;
            ciPrinterDesignFN = aPrinterDesignFN;
        }

        public string ItemText
        {
            set { ciItemText = value; }
            get { return ciItemText; }
        }

        public int ItemID
        {
            set { ciItemID = value; }
            get { return ciItemID; }
        }

        public string FirstCode
        {
            set { ciFirstCode = value; }
            get { return ciFirstCode; }
        }

        public int TotalLength
        {
            set { ciTotalLength = value; }
            get { return ciTotalLength; }
        }

        public int Counter
        {
            set { ciCounter = value; }
            get { return ciCounter; }
        }

        public bool PadToRight
        {
            set { ciPadToRight = value; }
            get { return ciPadToRight; }
        }
        /// <summary>
        /// The property name differs from the constructor parameter and field names, but it reads
        /// and writes that same printer design file name.
        /// </summary>
        public string PrintDesignFN
        {
            set { ciPrinterDesignFN = value; }
            get { return ciPrinterDesignFN; }
        }

    }
}
