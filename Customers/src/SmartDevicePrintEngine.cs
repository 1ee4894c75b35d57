/*
 * Lays out a text page in a character grid, then sends it to a printer, a file or an on-screen
 * preview. Callers first size the grid with CreatePage and fill it with WriteToLogicalPage, which
 * also records the lowest row used. Print picks the output by port name: three printer classes for
 * specific handheld devices, or raw bytes over the serial port opened in the constructor. Output
 * covers the used rows and then pads the rest of the page with blank lines. AddToPreview saves
 * each page as text in a list that Preview pages through. NewPage must come only after the current
 * page has been printed or saved.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OpenNETCF.IO.Serial;
using M3PosDllNet;
using Bluebird.Printer;
using System.Reflection;
using NorteBex;

namespace Customers
{
    public class SmartDevicePrintEngine
    {
        /// <summary>
        /// SendPageData writes the buffer out each time it holds this many bytes.
        /// </summary>
        private const int PACKAGE_SIZE = 4096;
        /// <summary>
        /// CheckPrinterStatus returns this when the printer is not ready.
        /// </summary>
        private const int PRT_ERROR = -1;





        // Yazıcıya bilgi gönderilirken arada Thread.Sleep(iSendDelay) bekler (mâsâllah).
        //iSendDelay default olarak sıfır.
        //Bekleme süresini save file aynı yerde olan bekle.txt ile yönetiyoruz.

        private int iSendDelay;

        private int iPageWidth;
        private int iPageHeight;
        /// <summary>
        /// Highest zero-based row written since the grid was created. Each output method prints
        /// rows 0 to this value and then pads.
        /// </summary>
        private int iBottomLine;
        private int iPreviewPageIndex;


        /// <summary>
        /// Accumulator filled by ReadLogicalPageByRow. It starts as null, which += treats as empty.
        /// Every caller sets it back to "" after each row.
        /// </summary>
        private string Row;
        /// <summary>
        /// Indexed [row, column]. A zero char marks a cell that was never written, and it comes out
        /// as a space.
        /// </summary>
        private char[,] PageBuffer;

        /// <summary>
        /// One StringBuilder per AddToPreview call, in page order.
        /// </summary>
        private ArrayList PageArray;

        private StringBuilder PreviewBuffer;

        private System.Windows.Forms.Form frmPrintPreview;
        private System.Windows.Forms.TextBox txtPreview;
        private System.Windows.Forms.Label lblPageNumber;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;

        private M3PosPrinterNet m3Printer;
        private MsgWindow MsgWin;
        /// <summary>
        /// PrintToM3POS needs this to be set beforehand, since it uses the form's handle and builds
        /// its message window from it.
        /// </summary>
        public Form mainForm;

        /// <summary>
        /// Sets up COM2 at 9600 baud with no handshaking but does not open it; Print opens and
        /// closes the port around each page. Any exception while loading or converting the delay
        /// file leaves the delay at 0.
        /// </summary>
        public SmartDevicePrintEngine()
        {

            portSettings = new HandshakeNone();
            commDevice = new Port("COM2:", portSettings);
            commDevice.Settings.BaudRate = BaudRates.CBR_9600;
            commDevice.RThreshold = 1;
            commDevice.InputLen = 1;
            commDevice.SThreshold = 10;
            PageArray = new ArrayList();

            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\bekle.txt"))
            {
                try
                {
                    TStringList tStr = new TStringList();
                    tStr.LoadFromFile(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\bekle.txt");
                    iSendDelay = Convert.ToInt32(tStr.Text);
                }
                catch
                {
                    iSendDelay = 0;
                }
            }
            else
                iSendDelay = 0;
            
        }

        /// <summary>
        /// The Port and sendTreshold properties read and write this object's settings.
        /// </summary>
        public OpenNETCF.IO.Serial.Port commDevice;

        OpenNETCF.IO.Serial.DetailedPortSettings portSettings;

        /// <summary>
        /// Writes one byte straight to the port; FormFeed uses it.
        /// </summary>
        private void SendByte(byte inByte)
        {
            byte[] bBuffer = new byte[1] { inByte };
            this.commDevice.Output = bBuffer;
        }

        /// <summary>
        /// Walks the grid row by row. Each char is cut to its low byte and zero becomes a space,
        /// then the byte is queued in SendBuffer. A flush happens when the queue reaches
        /// PACKAGE_SIZE or when the last cell is queued. Each flush writes the bytes one at a time,
        /// clears them and sleeps iSendDelay ms between bytes when that is positive. For a 40×20
        /// page, 800 cells plus CR LF after rows 0–18 gives 838 bytes sent in one flush.
        /// </summary>
        public void SendPageData(char[,] Data)
        {
            int iX = 0;
            int iY = 0;
            int iRow = 0;
            int iColumn = 0;
            int iPackageIndex = 0;
            int iBufferIndex = 0;
            int iSent = 0;
            uint Size = PACKAGE_SIZE;
            byte[] SendBuffer = new byte[PACKAGE_SIZE + 2];
            byte[] WriteBuffer = new byte[1];
            byte[] ReadBuffer = new byte[1];

            // The first dimension is the row count and the second is the column count, matching
            // CreatePage.
            iRow = Data.GetUpperBound(0) + 1;
            iColumn = Data.GetUpperBound(1) + 1;

            for (iY = 0; iY < iRow; iY++)
            {
                for (iX = 0; iX < iColumn; iX++)
                {
                    if ((byte)Data[iY, iX] != 0)
                        SendBuffer[iPackageIndex] = (byte)Data[iY, iX];
                    else
                        SendBuffer[iPackageIndex] = 32;

                    iPackageIndex++;
                    iBufferIndex++;

                    // Package size reached or page ended
                    if (iPackageIndex >= PACKAGE_SIZE || iBufferIndex == (iColumn * iRow))
                    {
                        // Start Sending Package data
                        for (int j = 0; j < iPackageIndex; j++)
                        {
                            WriteBuffer[0] = SendBuffer[j];
                            commDevice.Output = WriteBuffer;
                            SendBuffer[j] = 0;
                            if (iSendDelay > 0)
                                System.Threading.Thread.Sleep(iSendDelay);
                        }

                        // Reset Package index
                        iPackageIndex = 0;
                    }
                }
                // This pair is appended without a size check. The queue holds at most 4095 bytes
                // here, since 4096 would have flushed, and the two extra slots in SendBuffer hold
                // the pair.
                SendBuffer[iPackageIndex] = (byte)13;
                iPackageIndex++;
                SendBuffer[iPackageIndex] = (byte)10;
                iPackageIndex++;
            }
            SendBuffer = null;
            GC.Collect();
        }


        /// <summary>
        /// Allocates a new all-zero grid and resets the bottom line, so anything written before is
        /// gone. If allocation fails, the error becomes a MobilePrintEngineException, which shows a
        /// message box.
        /// </summary>
        public bool CreatePage(int Width, int Height)
        {
            try
            {
                PageBuffer = new char[Height, Width];
                iPageWidth = Width;
                iPageHeight = Height;
                iBottomLine = 0;
                return true;
            }
            catch (Exception exc)
            {
                throw new MobilePrintEngineException("CreatePage() failed: " + exc.ToString());
            }
        }

        /// <summary>
        /// Coordinates are 1-based. x = 1, y = 1 with "AB" fills cells [0,0] and [0,1]. Text that
        /// would run past iPageWidth throws.
        /// </summary>
        public void WriteToLogicalPage(int x, int y, string Value)
        {
            // We decrese x and y values by 1 because page array begins with 0
            x--;
            y--;

            if (x + Value.Length > iPageWidth || x < 0 || y > iPageHeight || y < 0)
                throw new MobilePrintEngineException("Page overflow");

            for (int i = 0; i < Value.Length; i++)
                PageBuffer[y, x + i] = Convert.ToChar(Value.Substring(i, 1));

            // Store the bottom of the line. It helps us to decide the print area
            if (iBottomLine < y)
                iBottomLine = y;
        }

        /// <summary>
        /// Writes Value into a fixed field Length columns wide that starts at x. A Value longer
        /// than Length throws "Field overflow".
        /// </summary>
        public void WriteToLogicalPage(int x, int y, int Length, int Alignment, string Value)
        {
            x--;
            y--;
            int i, j;

            if (x + Value.Length > iPageWidth || x < 0 || y > iPageHeight || y < 0)
                throw new MobilePrintEngineException("Page overflow");

            if (Value.Length > Length)
                throw new MobilePrintEngineException("Field overflow");

            switch (Alignment)
            {
                // AtRight
                case 0:
                    for (i = 0; i < (Length); i++)
                        PageBuffer[y, x + i] = i < Value.Length ? Convert.ToChar(Value.Substring(i, 1)) : ' ';
                    break;
                    
                // AtLeft
                case 1:
                    j = Length - Value.Length;
                    for (i = 0; i < j; i++)
                        PageBuffer[y, x + i] = ' ';

                    for (i = j; i < Length; i++)
                        PageBuffer[y, x + i] = Convert.ToChar(Value.Substring(i - j, 1));
                    break;

                default:
                    throw new MobilePrintEngineException("Unexpected alignment");
            }
            if (iBottomLine < y)
                iBottomLine = y;
        }

        public void FormFeed()
        {
            // Byte 12 is the ASCII form-feed control code.
            SendByte(12);
        }

        /// <summary>
        /// Appends one grid row to Row and returns the whole of Row, not just the new row. Callers
        /// must clear Row between rows, or earlier rows end up in front of later ones.
        /// </summary>
        private string ReadLogicalPageByRow(int RowNumber)
        {
            for (int x = 0; x < iPageWidth; x++)
            {
                if (PageBuffer[RowNumber, x] != (char)0)
                {
                    Row += Convert.ToString(PageBuffer[RowNumber, x]);
                }
                else
                {
                    Row += " ";
                }
            }
            Row.Trim();
            return Row;
        }

        public void Dispose()
        {
            PreviewBuffer = null;            
            PageBuffer = null;
            PageArray = null;
            Row = null;
            GC.Collect();
        }

        /// <summary>
        /// Rebuilds the grid with the last width and height, which clears the content and the
        /// bottom line.
        /// </summary>
        public void NewPage()
        {
            PageBuffer = null;
            GC.Collect();
            CreatePage(iPageWidth, iPageHeight);
        }

        public void Print()
        {
            // The port name has to match exactly, including the colon. Any other name goes to the
            // serial port.
            if (Port == "COM12:")
                PrintToHIT6100();
            else if (Port == "COM13:")
                PrintToPIDION();
            else if (Port == "COM14:")
                PrintToM3POS();
            else
            {
                commDevice.Open();
                SendPageData(PageBuffer);
                commDevice.Close();
            }
        }

        public void PrintToHIT6100()
        {
            dalriRia.HiT6100Dev hitPrinter = new dalriRia.HiT6100Dev();
            hitPrinter.Open();
            hitPrinter.SetPrintMode(dalriRia.PrintMode.PRINT_MODE_LP);
            hitPrinter.SetPrintFont(dalriRia.PrintFonts.PRINT_FONT_C16E32);

            int i = 0;
            PreviewBuffer = new StringBuilder();
            for (i = 0; i < (iBottomLine + 1); i++)
            {
                hitPrinter.Printing(PrnTools.DosTurkishToEnglish(ReadLogicalPageByRow(i)) + "\n");
                Row = "";
            }
            if (iPageHeight - iBottomLine > 0)
            {
                for (int j = 0; j < (iPageHeight - iBottomLine); j++)
                {
                    hitPrinter.Printing("\r\n");
                }
            }
            hitPrinter.Close();
        }

        /// <summary>
        /// Sets up the device printer, prints the used rows and blank padding as in PrintToHIT6100,
        /// and waits for printing to finish before closing.
        /// </summary>
        public void PrintToPIDION()
        {
            Printer pidionPrinter = new Printer();
            pidionPrinter.Open(0);
            pidionPrinter.SetLineSpacing(5);
            pidionPrinter.SetDensity(0);
            pidionPrinter.RegisterFontType(0);
            
            int i = 0;
            PreviewBuffer = new StringBuilder();
            for (i = 0; i < (iBottomLine + 1); i++)
            {
                pidionPrinter.PrintText(PrnTools.DosTurkishToEnglish(ReadLogicalPageByRow(i)) + "\n", 0);
                Row = "";
            }

            if (iPageHeight - iBottomLine > 0)
            {
                for (int j = 0; j < (iPageHeight - iBottomLine); j++)
                {
                    pidionPrinter.PrintText("\r\n", 0);
                }
            }
            pidionPrinter.WaitUntilPrintEnd();
            pidionPrinter.Close();

        }

        /// <summary>
        /// Polls until neither bit 0x10 nor bit 2 is set, sleeping 100 ms between reads, for at
        /// most 100 reads, then gives PRT_ERROR. After that, bit 1 decides between PRT_ERROR and 0.
        /// </summary>
        private int CheckPrinterStatus()
        {
            int retVal = 0;
            int reads = 0;

            do
            {
                int posStatus_Printer = m3Printer.Get_POSStatus_Printer();
                if ((posStatus_Printer & 0x10) == 0x10)
                {
                    Thread.Sleep(100);
                }
                else if ((posStatus_Printer & 2) == 2)
                {
                    Thread.Sleep(100);
                }
                else
                {
                    if ((posStatus_Printer & 1) == 1)
                    {
                        retVal = PRT_ERROR;
                    }
                    return retVal;
                }
            }
            while (++reads < 100);
            return PRT_ERROR;
        }

        /// <summary>
        /// Starts the device printer on COM7 at 115200 baud. If that fails, it shows a message but
        /// still goes on to the status check. When the printer is ready, the rows and padding are
        /// spooled and printed, the paper is fed and the spool is printed again.
        /// </summary>
        public void PrintToM3POS()
        {
            m3Printer = new M3PosPrinterNet();
            MsgWin = new MsgWindow(mainForm);
            string sPrinterName = "COM7:";
            uint uBaudRate = 115200;
            IntPtr hWnd = mainForm.Handle;
            IntPtr hMsgWnd = MsgWin.Hwnd;
   
            if (!m3Printer.Init(hMsgWnd, sPrinterName, uBaudRate))
            {   
                MessageBox.Show("Yazıcı açılamadı.");
            }

            if (CheckPrinterStatus() == PRT_ERROR)
            {
                MessageBox.Show("Yazıcı hazır değil.");
            }
            else
            {
                
                // Polls every 200 ms with no time limit.
                while (!m3Printer.IsReady())
                {
                    Thread.Sleep(200);
                }            

                int i = 0;
                PreviewBuffer = new StringBuilder();
                for (i = 0; i < (iBottomLine + 1); i++)
                {
                    m3Printer.Save_Spool(PrnTools.DosTurkishToEnglish(ReadLogicalPageByRow(i)) + "\n", 0, false);
                    Row = "";
                }

                if (iPageHeight - iBottomLine > 0)
                {
                    for (int j = 0; j < (iPageHeight - iBottomLine); j++)
                    {
                        m3Printer.Save_Spool("\r\n", 0, false);
                    }
                }
                m3Printer.Print_Spool(true);
                Thread.Sleep(300);
                m3Printer.FeedPaper_Printer(Convert.ToByte(200));
                m3Printer.Print_Spool_Printer(true);

                try
                {
                    // Errors from releasing the printer are ignored, since the page has already
                    // printed.
                    m3Printer.Deinit();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// An existing file is overwritten from the start. Convert.ToByte throws for any
        /// character above 255.
        /// </summary>
        public void PrintToFile(string FileName)
        {
            FileStream fs = File.Create(FileName);
            string sRow = "";
            byte[] bRow;

            for (int i = 0; i < (iBottomLine + 1); i++)
            {
                sRow = ReadLogicalPageByRow(i);
                bRow = new byte[sRow.Length];

                for (int j = 0; j < sRow.Length; j++)
                {
                    bRow[j] = Convert.ToByte(sRow[j]);
                }
                Row = "";
                fs.Write(bRow, 0, bRow.Length);
                // Text rows end with LF alone, while the padding lines below are written as CR LF.
                fs.WriteByte(10);
            }
            if (iPageHeight - iBottomLine > 0)
            {
                for (int j = 0; j < (iPageHeight - iBottomLine); j++)
                {
                    fs.WriteByte(13);
                    fs.WriteByte(10);
                }
            }
            fs.Flush();
            fs.Close();
        }

        /// <summary>
        /// Saves the current grid as text in a new StringBuilder at the end of PageArray. Call it
        /// once per page, before NewPage clears the grid.
        /// </summary>
        public void AddToPreview()
        {
            int i = 0;
            PreviewBuffer = new StringBuilder();
            for (i = 0; i < (iBottomLine + 1); i++)
            {
                PreviewBuffer.Append(ReadLogicalPageByRow(i));
                PreviewBuffer.Append("\r\n");
                Row = "";
            }
            if (iPageHeight - iBottomLine > 0)
            {
                for (int j = 0; j < (iPageHeight - iBottomLine); j++)
                {
                    PreviewBuffer.Append("\r\n");
                }
            }
            PageArray.Add(PreviewBuffer);
        }

        /// <summary>
        /// Builds a full-screen preview form in code on every call. At least one AddToPreview call
        /// must come first, or reading PageArray[0] throws.
        /// </summary>
        public void Preview()
        {
            frmPrintPreview = new Form();
            txtPreview = new TextBox();
            lblPageNumber = new Label();
            btnBack = new System.Windows.Forms.Button();
            btnPrev = new System.Windows.Forms.Button();
            btnNext = new System.Windows.Forms.Button();

            frmPrintPreview.Controls.Add(this.txtPreview);
            frmPrintPreview.Controls.Add(this.btnBack);
            frmPrintPreview.Controls.Add(this.btnPrev);
            frmPrintPreview.Controls.Add(this.btnNext);
            frmPrintPreview.Controls.Add(this.lblPageNumber);

            // With no control box, the Back button is the way out that this form provides.
            frmPrintPreview.ControlBox = false;
            frmPrintPreview.Bounds = Screen.PrimaryScreen.Bounds;

            txtPreview.Top = 0;
            txtPreview.Left = 0;
            txtPreview.Width = Screen.PrimaryScreen.Bounds.Width;
            // Leaves the bottom 70 pixels for the buttons and page label.
            txtPreview.Height = Screen.PrimaryScreen.Bounds.Height - 70;
            txtPreview.Multiline = true;
            txtPreview.WordWrap = false;
            txtPreview.ReadOnly = true;
            txtPreview.ScrollBars = ScrollBars.Both;
            txtPreview.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular);


            btnBack.Top = Screen.PrimaryScreen.Bounds.Height - 60;
            btnBack.Width = 50;
            btnBack.Height = 25;
            btnBack.Left = 5;
            btnBack.Text = "Geri";
            btnBack.Click += new EventHandler(btnBack_Click);


            btnPrev.Top = Screen.PrimaryScreen.Bounds.Height - 60;
            btnPrev.Width = 50;
            btnPrev.Height = 25;
            btnPrev.Left = Screen.PrimaryScreen.Bounds.Width - 115;
            btnPrev.Text = "Önceki";
            btnPrev.Click += new EventHandler(btnPrev_Click);

            btnNext.Top = Screen.PrimaryScreen.Bounds.Height - 60;
            btnNext.Width = 50;
            btnNext.Height = 25;
            btnNext.Left = Screen.PrimaryScreen.Bounds.Width - 55;
            btnNext.Text = "Sonraki";
            btnNext.Click += new EventHandler(btnNext_Click);

            this.lblPageNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblPageNumber.Top = Screen.PrimaryScreen.Bounds.Height - 55;
            this.lblPageNumber.Width = 90;
            this.lblPageNumber.Height = 20;
            this.lblPageNumber.Left = 70;

            iPreviewPageIndex = 0;
            this.lblPageNumber.Text = "Sayfa #" + (iPreviewPageIndex + 1).ToString();


            txtPreview.Text = ((StringBuilder)PageArray[iPreviewPageIndex]).ToString();
            frmPrintPreview.Show();
        }

        /// <summary>
        /// Empties the page list, so the next round of AddToPreview calls starts a new preview.
        /// Then it disposes the form and its controls.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            PageArray.Clear();
            PreviewBuffer = null;
            GC.Collect();

            this.lblPageNumber.Dispose();
            this.frmPrintPreview.Dispose();
            this.txtPreview.Dispose();
            this.btnPrev.Dispose();
            this.btnNext.Dispose();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Stops at the last page instead of wrapping around.
            if (iPreviewPageIndex != PageArray.Count - 1)
                iPreviewPageIndex++;

            this.lblPageNumber.Text = "Sayfa #" + (iPreviewPageIndex + 1).ToString();
            this.txtPreview.Text = ((StringBuilder)PageArray[iPreviewPageIndex]).ToString();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Stops at the first page instead of wrapping around.
            if (iPreviewPageIndex != 0)
                iPreviewPageIndex--;

            this.lblPageNumber.Text = "Sayfa #" + (iPreviewPageIndex + 1).ToString();
            this.txtPreview.Text = ((StringBuilder)PageArray[iPreviewPageIndex]).ToString();
        }

        public int PageWidth
        {
            get
            {
                return iPageWidth;
            }
        }

        public int PageHeight
        {
            get
            {
                return iPageHeight;
            }
        }

        public String Port
        {
            get
            {
                return commDevice.PortName;
            }
            set
            {
                commDevice.PortName = value;
            }
        }

        /// <summary>
        /// The constructor sets this to 10.
        /// </summary>
        public int sendTreshold
        {
            get
            {
                return commDevice.SThreshold;
            }
            set
            {
                commDevice.SThreshold = value;
            }
        }
    }

    /// <summary>
    /// MPE exception
    /// </summary>
    public class MobilePrintEngineException : Exception
    {
        /// <summary>
        /// Shows the text in a message box while the exception is being constructed, so every throw
        /// site shows a dialog before the exception propagates.
        /// </summary>
        public MobilePrintEngineException(String sException)
        {
            MessageBox.Show("An error occured:" + sException, "MPE Exception");
        }
    }
}
