/*
 * Holds the values for one item: its text, an ID, a first code, a total length, a counter, a
 * pad-to-right flag and a printer design file name. The constructor sets every value, and each can
 * be changed later through a read-write property. Each property stores and returns its field as it
 * is, with no checks or conversions.
 */
namespace Customers
{
    /// <summary>
    /// class n ComboItem
    /// </summary>
    public class gnComboItem
    {
        /// <summary>
        /// Yapıcı
        /// </summary>
        public gnComboItem(string aText, int aID, string aFirstCode, int aTotalLength, int aCounter, bool aPadToRight, string aPrinterDesignFN)
        {
            // Arguments are stored in the order given, so aText becomes ItemText and aID becomes
            // ItemID; no argument is checked for null or range.
            ciItemText = aText;
            ciItemID = aID;
            ciFirstCode = aFirstCode;
            ciTotalLength = aTotalLength;
            ciCounter = aCounter;
            ciPadToRight = aPadToRight;
            ciPrinterDesignFN = aPrinterDesignFN;
        }

        /// <summary>
        /// The fields are declared after the constructor, which C# allows because member order does
        /// not affect access.
        /// </summary>
        private string ciItemText;
        private int ciItemID;
        private string ciFirstCode;
        private int ciTotalLength;
        private int ciCounter;
        private bool ciPadToRight;
        private string ciPrinterDesignFN;

        /// <summary>
        /// Item Text
        /// </summary>
        public string ItemText
        {
            get { return ciItemText; }
            set { ciItemText = value; }
        }

        /// <summary>
        /// Item ID
        /// </summary>
        public int ItemID
        {
            get { return ciItemID; }
            set { ciItemID = value; }
        }

        /// <summary>
        /// FirstCode value
        /// </summary>
        public string FirstCode
        {
            get { return ciFirstCode; }
            set { ciFirstCode = value; }
        }

        /// <summary>
        /// TotalLength value
        /// </summary>
        public int TotalLength
        {
            get { return ciTotalLength; }
            set { ciTotalLength = value; }
        }

        /// <summary>
        /// Counter value
        /// </summary>
        public int Counter
        {
            get { return ciCounter; }
            set { ciCounter = value; }
        }

        /// <summary>
        /// PadToRight boolean value
        /// </summary>
        public bool PadToRight
        {
            get { return ciPadToRight; }
            set { ciPadToRight = value; }
        }

        /// <summary>
        /// PrinterDesignFileName value
        /// </summary>
        public string PrintDesignFN
        {
            // The property is named PrintDesignFN, not PrinterDesignFN, so callers read the value
            // passed as aPrinterDesignFN through this shorter name.
            get { return ciPrinterDesignFN; }
            set { ciPrinterDesignFN = value; }
        }
    }
}
