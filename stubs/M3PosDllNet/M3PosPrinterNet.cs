// Stand-in for M3PosDllNet, the printer library of the M3 POS handheld. There is no such printer
// here: text saved to the spool is appended to M3POS.prn in the program folder when the spool is
// printed, one byte per character (ISO-8859-1), so a printout can be read back.
using System;
using System.IO;
using System.Text;

namespace M3PosDllNet
{
    public class M3PosPrinterNet
    {
        private const string FileName = "M3POS.prn";
        // Status bit 1: the printer cannot print (here: it has not been initialised).
        private const int StatusError = 1;

        private bool initialised;
        private StringBuilder spool = new StringBuilder();

        public bool Init(IntPtr hMsgWnd, string port, uint baudRate)
        {
            initialised = true;
            return true;
        }

        // An initialised printer is idle at once: it is neither busy nor in error.
        public int Get_POSStatus_Printer()
        {
            return initialised ? 0 : StatusError;
        }

        public bool IsReady()
        {
            return initialised;
        }

        public bool Save_Spool(string text, int option, bool flag)
        {
            if (!initialised)
                return false;
            spool.Append(text);
            return true;
        }

        public bool Print_Spool(bool flag)
        {
            if (!initialised)
                return false;
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName), spool.ToString(), Encoding.GetEncoding(28591));
            spool.Length = 0;
            return true;
        }

        // Feeding paper moves the paper only; nothing is printed by it.
        public bool FeedPaper_Printer(byte dots)
        {
            return initialised;
        }

        // The spool has gone to the printer in Print_Spool, which leaves nothing pending here.
        public bool Print_Spool_Printer(bool flag)
        {
            return initialised;
        }

        public void Deinit()
        {
            initialised = false;
            spool.Length = 0;
        }
    }
}
