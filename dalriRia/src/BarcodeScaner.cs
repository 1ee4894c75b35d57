/*
 * Declares the barcode scanner's sender-only event delegate, plus integer-valued enums for barcode
 * types and scanner modes.
 */
using Microsoft.WindowsCE.Forms;

namespace dalriRia
{
    public delegate void BarcodeScanEventHandler(object sender);

    public enum BarcodeType
    {
        PRT_BAR_EAN8 = 0, 
        PRT_BAR_EAN13 = 1, 
        PRT_BAR_CODE39 = 2
    }

    public enum BarcodeScanerMode
    {
        DISABLE = 0,
        KEYIN_MODE = 1,
        EVENT_MODE = 2
    }

}
