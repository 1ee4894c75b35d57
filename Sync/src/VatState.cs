/*
 * Pairs a byte state code, limited to 0 to 255, with its display text; both are read-only after
 * construction.
 */
namespace Sync
{
    public class VatState
    {
        private byte intState;
        private string strStateText;

        public VatState(byte aState, string aStateText)
        {
            intState = aState;
            strStateText = aStateText;
        }

        public byte State
        {
            get { return intState; }
        }
        public string StateText
        {
            get { return strStateText; }
        }
    }
}
