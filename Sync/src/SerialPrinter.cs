/*
 * Holds a printer's name, the port chosen for it and its print interval as an integer. All three
 * are given to the constructor and exposed through read-only properties, so a changed setting
 * needs a new object.
 */
namespace Sync
{
    public class SerialPrinter
    {

        private string strPrinterName;
        private string strSelectedPort;
        private int intPrintInterval;

        public SerialPrinter(string inPrinterName, string inSelectedPort, int inPrintInterval)
        {
            strPrinterName = inPrinterName;
            strSelectedPort = inSelectedPort;
            intPrintInterval = inPrintInterval;
        }

        public string PrinterName
        {
            get { return strPrinterName; }
        }

        public string SelectedPort
        {
            get { return strSelectedPort; }
        }

        public int PrintInterval
        {
            get { return intPrintInterval; }
        }

    }
}
