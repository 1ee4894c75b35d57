// Stand-in for Bluebird.Printer, the built-in thermal printer of the Bluebird Pidion handhelds.
// There is no such printer here: what is printed is appended to PIDION.prn in the program folder,
// one byte per character (ISO-8859-1), so a printout can be read back.
using System;
using System.IO;
using System.Text;

namespace Bluebird.Printer
{
    public class Printer
    {
        private const string FileName = "PIDION.prn";

        private bool opened;

        public bool Open(int port)
        {
            opened = true;
            return true;
        }

        // Line spacing, print density and font change how the paper looks, not the text on it.
        public void SetLineSpacing(int spacing)
        {
            CheckOpen();
        }

        public void SetDensity(int density)
        {
            CheckOpen();
        }

        public void RegisterFontType(int fontType)
        {
            CheckOpen();
        }

        public void PrintText(string text, int option)
        {
            CheckOpen();
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName), text, Encoding.GetEncoding(28591));
        }

        // PrintText has written its text before it returns, so there is nothing left to wait for.
        public void WaitUntilPrintEnd()
        {
        }

        public void Close()
        {
            opened = false;
        }

        private void CheckOpen()
        {
            if (!opened)
                throw new InvalidOperationException("Printer is not open.");
        }
    }
}
