/*
 * Wraps native device functions exported by HIT6100Dev.dll behind a Component whose constructor
 * opens the device and whose finalizer closes it. Input, printer and product-number calls go
 * straight through to the DLL, converting enums and ints to the native types and turning string
 * buffers or status codes into managed results. Device notifications take a separate path. Open
 * creates a hidden message window, hands its handle to the DLL, and subscribes private handlers.
 * Those handlers re-raise each window event as a public event with this component as sender, so
 * Open must run before any notification can reach callers.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using System.ComponentModel;

namespace dalriRia
{
    #region 디바이스 API 정의

    public class HiT6100Dev : Component 
    {
        #region 내부 디바이스 제어부 정의
        /// <summary>
        /// Holds the P/Invoke declarations; the public methods below are the only callers, so
        /// argument casts and buffer sizes are set there.
        /// </summary>
        private class DllFunction
        {
            [DllImport("HIT6100Dev.dll")]
            public static extern bool HITDeviceOpen();

            [DllImport("HIT6100Dev.dll")]
            public static extern bool HITDeviceClose();

            [DllImport("HIT6100Dev.dll")]
            public static extern uint GetDriverVersion( StringBuilder pData );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern uint GetUPSDVersion( StringBuilder pData );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void SetKeyEnable( bool bEnable );

            [DllImport("HIT6100Dev.dll")]
            public static extern void SetKeyMode( uint mode );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void SetMSRReader( bool bEnable );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern uint GetTrackData( uint trackNo, StringBuilder pData );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void SetBarcodeReader( uint mode );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern uint GetBarcodeData( StringBuilder pData );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void PrinterInit( );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern int SetPrinterMode( int mode );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern int SetPrintFont( int font );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern int Printing( String data );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern int PrintingWithMode(String data, int mode);
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void DefaultLineSpacing( );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void SetLineSpace( int dots );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void LineFeedByLine( int lines );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void LineFeedByDot( int nDot );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void PrintSpeed( uint speed );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void SetPrintPosition( ushort dots );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void PrintingBarcode( int barcodeType, String pData );
            
            [DllImport("HIT6100Dev.dll")]
            public static extern int PrinterControl( byte[] pCmd, int len);
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void PrintingImage( byte[] pImgData, uint width, uint size, uint offset );

            [DllImport("HIT6100Dev.dll")]
            public static extern bool PrintingImageFile(string pFileName, uint offset);
            
            [DllImport("HIT6100Dev.dll")]
            public static extern Boolean SetAppWindow(IntPtr appWnd);
            
            [DllImport("HIT6100Dev.dll")]
            public static extern void SetICCardReader(Boolean bEnable);

            [DllImport("HIT6100Dev.dll")]
            public static extern uint GetProductNo(byte[] productno, UInt64 size);
        }
        #endregion

        #region 내부 window message 처리 정의
        /// <summary>
        /// Receives the DLL's posted window messages and turns the four known message ids into
        /// events; the outer class subscribes to all four in Open.
        /// </summary>
        private class HiTDeviceMessageWindow : MessageWindow 
        {
            #region event 정의
            public event MSRReadEventHandler MSRReadEvent;
            public event BarcodeScanEventHandler BarcodeScanEvent;
            public event ICCardDetectEventHandler ICCardDetectEvent;
            public event NoPaperEventHandler NoPaperEvent;
            #endregion

            #region windows 메시지 정의
            /// <summary>
            /// Message ids are offsets from WM_APP (0x8000), so for example WM_MSR_READ is 32768 +
            /// 10001 = 42769.
            /// </summary>
            public const int WM_APP = 32768;
            public const int WM_MSR_READ = WM_APP + 10001;
            public const int WM_BAR_READ = WM_APP + 10002;
            public const int WM_ICCARD_DETECT = WM_APP + 10003;
            public const int WM_NOPAPER = WM_APP + 10004;
            #endregion

            #region 생성자
            public HiTDeviceMessageWindow()
            {

            }
            #endregion

            #region 윈도우 프로시저 정의
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_MSR_READ:
                        // Invoked without a null check; Open attaches a handler to each of the
                        // four events right after creating the window.
                        MSRReadEvent(this);
                        break;
                    case WM_BAR_READ:
                        BarcodeScanEvent(this);
                        break;
                    case WM_ICCARD_DETECT:
                        ICCardDetectEvent(this);
                        break;
                    case WM_NOPAPER:
                        NoPaperEvent(this);
                        break;
                    default:
                        break;
                }

                // Every message, handled or not, still goes to the base window procedure.
                base.WndProc(ref m);
            }
            #endregion
        }
        #endregion

        #region 이벤트 정의
        public event MSRReadEventHandler MSRReadEvent;
        public event BarcodeScanEventHandler BarcodeScanEvent;
        public event ICCardDetectEventHandler ICCardDetectEvent;
        public event NoPaperEventHandler NoPaperEvent;
        #endregion

        /// <summary>
        /// Stays null until Open runs; SetActivte checks for that, and Close expects Open to have
        /// set it.
        /// </summary>
        private HiTDeviceMessageWindow m_MsgWnd;
        
        private void InitializeComponent()
        {
        }

        #region 생성자 / 파괴자
        public HiT6100Dev()
        {
            InitializeComponent();
            // The device is opened as soon as the component is constructed, and the bool result is
            // discarded.
            DllFunction.HITDeviceOpen();
        }

        ~HiT6100Dev()
        {
            // The only place the device is closed, so it happens only when the garbage collector
            // finalizes this object, not when Close is called.
            DllFunction.HITDeviceClose();
        }
        #endregion

        #region  event 결과 처리
        /// <summary>
        /// Each of these relays discards the window's sender and raises the public event with this
        /// component as sender, skipping it when nobody has subscribed.
        /// </summary>
        private void MSRRead(Object sender)
        {
            if (MSRReadEvent != null)
                MSRReadEvent(this);
        }

        private void BarcodeScan(Object sender)
        {
            if (BarcodeScanEvent != null)
                BarcodeScanEvent(this);
        }

        private void ICCardDetect(Object sender)
        {
            if (ICCardDetectEvent != null)
                ICCardDetectEvent(this);
        }

        private void NoPaper(Object sender)
        {
            if (NoPaperEvent != null)
                NoPaperEvent(this);
        }

        #endregion

        #region 공통함수 정의
        public void Open()
        {
            // A new window is made on every call, and the previous one is not disposed here.
            m_MsgWnd = new HiTDeviceMessageWindow();

            // Registers the new window's handle with the DLL so the device knows where to post its
            // notifications.
            SetActivte();

            m_MsgWnd.MSRReadEvent += new MSRReadEventHandler(MSRRead);
            m_MsgWnd.BarcodeScanEvent += new BarcodeScanEventHandler(BarcodeScan);
            m_MsgWnd.NoPaperEvent += new NoPaperEventHandler(NoPaper);
            m_MsgWnd.ICCardDetectEvent += new ICCardDetectEventHandler(ICCardDetect);
        }

        public void Close()
        {
            // Disposes only the message window; the native device stays open until finalization.
            m_MsgWnd.Dispose();
        }
        #endregion

        /// <summary>
        /// Does nothing before Open. It can be called again later to re-register the same window
        /// handle, and the DLL's bool result is ignored.
        /// </summary>
        public void SetActivte()
        {
            if (m_MsgWnd != null)
                DllFunction.SetAppWindow(m_MsgWnd.Hwnd);
        }

        #region 외부 디바이스 - 입력장치 API 정의
        public void SetKeyEnable(bool bEnable)
        {
            DllFunction.SetKeyEnable(bEnable);
        }

        public void SetKeyMode(KeyMode mode)
        {
            DllFunction.SetKeyMode((uint)mode);
        }

        public void SetMSRReader(bool bEnable)
        {
            DllFunction.SetMSRReader(bEnable);
        }

        public Int32 GetTrackData(Int32 trackNo, ref String trackData)
        {
            // The native call fills this buffer, which is sized for up to 1024 characters.
            StringBuilder NewTrackData = new StringBuilder(1024);
            Int32 readSize = 0;

            readSize = (Int32)DllFunction.GetTrackData((uint)trackNo, NewTrackData);

            // A positive count means data was read. The first character is dropped and the count
            // is reduced to match, so a return of 5 with "X1234" gives trackData "1234" and
            // returns 4.
            if (readSize > 0)
                trackData = NewTrackData.ToString().Substring(1);
            else
                return readSize;

            return readSize - 1;
        }

        public void SetBarcodeScaner(BarcodeScanerMode mode)
        {
            DllFunction.SetBarcodeReader((uint)mode);
        }

        public Int32 GetBarcodeData(ref String barcodeData)
        {
            StringBuilder barData = new StringBuilder(256);
            Int32 barSize = 0;

            barSize = (Int32)DllFunction.GetBarcodeData(barData);
            // barcodeData is only replaced when the count is positive; otherwise the caller's
            // string is left as it was.
            if (barSize > 0)
            {
                barcodeData = barData.ToString();
            }

            return barSize;
        }
        #endregion

        #region 외부 디바이스 - 출력장치 API 정의
        public void PrinterInit()
        {
            DllFunction.PrinterInit();
        }

        public Boolean SetPrintMode(PrintMode mode)
        {
            // The native printer calls report success as 1, and any other value, including 0 or
            // negatives, is mapped to false.
            if (DllFunction.SetPrinterMode((int)mode) != 1)
                return false;

            return true;
        }

        public Boolean SetPrintFont(PrintFonts font)
        {
            if (DllFunction.SetPrintFont((int)font) != 1)
                return false;

            return true;
        }

        public Boolean Printing(string data)
        {
            if (DllFunction.Printing(data) != 1)
                return false;

            return true;
        }

        // PrintingWithMode를 통해서  PrintMode.KOR_12X24단 사용 불가능
        public Boolean PrintingWithMode(string data, PrintMode mode)
        {
            if (DllFunction.PrintingWithMode(data, (int)mode) != 1)
                return false;

            return true;
        }

        public void DefaultLineSpacing()
        {
            DllFunction.DefaultLineSpacing();
        }

        public void SetLineSpace(int dots)
        {
            DllFunction.SetLineSpace(dots);
        }

        // 1줄 = 29 dots
        public void LineFeedByLine(int lines)
        {
            DllFunction.LineFeedByLine(lines);
        }

        public void LineFeedByDot(int dots)
        {
            DllFunction.LineFeedByDot(dots);
        }

        public void PrintSpeed(int speed)
        {
            // A negative speed wraps when cast to uint, so -1 is passed as 4294967295.
            DllFunction.PrintSpeed((uint)speed);
        }

        // 인쇄 영역의 폭은 : 384 dots 이지만  5 - 379 구간에서 출력이 가능하다.
        public void SetPrintPosition(UInt16 dots)
        {
            DllFunction.SetPrintPosition(dots);
        }

        public void PrintingBarcode(BarcodeType barcodeType, string data)
        {
            // The barcode type enum is passed as its integer value, and no status is returned.
            DllFunction.PrintingBarcode((int)barcodeType, data);
        }

        // 그래픽 출력시 이미지 데이터 width : 한 라인에 출력해야 할 dots 수(byte 단위로 끊어떨어져야한다), 384 dots 를 넘어서는 안된다.
        public void PrintingImage(byte[] pImgData, int width, int size, int offset)
        {
            // All three ints are cast to uint with no range check, so negative values wrap to very
            // large numbers.
            DllFunction.PrintingImage(pImgData, (uint)width, (uint)size, (uint)offset);
        }

        public Boolean PrintingImageFile(String pFileName, int offset)
        {
            // Returns the DLL's bool directly, unlike the int-status printer calls above.
            return DllFunction.PrintingImageFile(pFileName, (uint)offset);
           
        }

        public void SetICCardReader(Boolean bEnable)
        {
            DllFunction.SetICCardReader(bEnable);
        }
        #endregion

        #region 제품 정보 확인 API 정의
        public Int32 GetProductNo(ref string productno)
        {
            // A fixed 256-byte buffer; the same size is passed to the native call as a 64-bit
            // length.
            byte[] product = new byte[256];
            Int32 retVal = 0;

            retVal = (Int32)DllFunction.GetProductNo(product, 256);
            // The whole buffer is decoded with the system default code page and trailing NUL bytes
            // are trimmed. productno is overwritten whatever retVal the DLL returns.
            productno = Encoding.Default.GetString(product, 0, product.Length).TrimEnd('\0');
            return retVal;            
        }
        #endregion
    }
    #endregion
}
