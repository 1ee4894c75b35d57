/*
 * Holds a printer name, a selected port and a threshold value. All three are set once in the
 * constructor and read back through get-only properties.
 */
namespace Customers
{
    /// <summary>
    /// SerialPrinter
    /// </summary>
    public class SerialPrinter
    {
        private string strPrinterName;
        private string strSelectedPort;
        private int intTreshold;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public SerialPrinter(string inPrinterName, string inSelectedPort, int intTreshold)
        {
            strPrinterName = inPrinterName;
            strSelectedPort = inSelectedPort;
            // The parameter has the same name as the field, so this. is needed here. Without it
            // the parameter would be assigned to itself and the field would stay 0.
            this.intTreshold = intTreshold;
        }
        /// <summary>
        /// Printer Name
        /// </summary>
        public string PrinterName
        {
            get { return strPrinterName; }
        }

        /// <summary>
        /// Selected Port
        /// </summary>
        public string SelectedPort
        {
            get { return strSelectedPort; }
        }

        /// <summary>
        /// Treshold
        /// </summary>
        public int Treshold
        {
            get { return intTreshold; }
        }
    }
}
