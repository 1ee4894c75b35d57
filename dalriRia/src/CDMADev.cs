/*
 * Wraps the native CdmaLib.dll modem library as a component and turns its posted window messages
 * back into .NET events. The constructor creates a hidden message window, which passes its own
 * handle to CDMA_Init so the library has a window to post to. That window's WndProc maps each
 * message to an internal event, and CDMADev's private handlers update the cached m_Status before
 * re-raising a public event with the component as sender. Public methods forward to the native
 * calls and pass the current SyncMode as a uint. While the TCPCMD_SYNC bit is set, connect,
 * disconnect, socket and send-complete events are suppressed.
 */
using System;
using System.Text;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;

namespace dalriRia
{
    /// <summary>
    /// Cached connection stage: the connect message sets ST_IN_CONNECT and socket open sets
    /// ST_SOCKET_OPEN. Socket close goes back to ST_IN_CONNECT, and only the disconnect message
    /// returns to ST_IDLE.
    /// </summary>
    public enum CDMAStatus
    {
        ST_IDLE,
        ST_IN_CONNECT,
        ST_SOCKET_OPEN
    }

    /// <summary>
    /// Used as bit flags: ATCMD_SYNC is bit 1 and TCPCMD_SYNC is bit 2, so ALL_SYNC is 1 | 2 = 3.
    /// </summary>
    public enum SyncMode
    {
        ASYNC = 0,
        ATCMD_SYNC = 1,
        TCPCMD_SYNC = 2,
        ALL_SYNC = 3
    }

    public enum KeyMode
    {
        NUM_MODE = 0,
        NAT_MODE = 1,
        ENG_MODE = 2
    }

    public delegate void ConnectEventHandler(object sender);
    
    public delegate void DisconnectEventHandler(object sender);

    public delegate void SocketOpenEventHandler(object sender);

    public delegate void SocketCloseEventHandler(object sender);

    public delegate void SendCompleteEventHandler(object sender);

    /// <summary>
    /// bytes is taken from the WParam of the receive-data message.
    /// </summary>
    public delegate void DataArrivalEventHandler(object sender, int bytes);

    public delegate void ErrorEventHandler(object sender, int error_code);

    /// <summary>
    /// rssi_val is taken from the WParam of the RSSI-change message.
    /// </summary>
    public delegate void ChangeRSSIEventHandler(object sender, int rssi_val);

    public class CDMADev : Component
    {
        public CDMADev()
        {
            InitializeComponent();

            m_ServerIP = "0.0.0.0";
            m_ServerPort = 0;
            m_PhoneNum = "";

            m_SyncMode = SyncMode.ASYNC;
            // The native modem state is cast straight to the enum, so 0, 1 and 2 become ST_IDLE,
            // ST_IN_CONNECT and ST_SOCKET_OPEN.
            m_Status = (CDMAStatus)CdmaFunction.CDMA_GetModemState();

            //create handle window & set event function
            m_MsgWnd = new HiTCDMAMessageWindow();
            // Each window event goes to a private handler that re-raises it, so subscribers get
            // this component as sender rather than the hidden window.
            m_MsgWnd.OnConnect += new ConnectEventHandler(this.ConnectEvent);
            m_MsgWnd.OnDisconnect += new DisconnectEventHandler(this.DisconnectEvent);
            m_MsgWnd.OnDataArrival += new DataArrivalEventHandler(this.DataArrivalEvent);
            m_MsgWnd.OnError += new ErrorEventHandler(this.ErrorEvent);
            m_MsgWnd.OnSendComplete += new SendCompleteEventHandler(this.SendCompleteEvent);
            m_MsgWnd.OnSocketClose += new SocketCloseEventHandler(this.SocketCloseEvent);
            m_MsgWnd.OnSocketOpen += new SocketOpenEventHandler(this.SocketOpenEvent);
            m_MsgWnd.OnChangeRSSI += new ChangeRSSIEventHandler(this.ChangeRSSIEvent);
            
        }
        private void InitializeComponent()
        {


        }

        //event function
        private void ConnectEvent(object sender)
        {
            // Status is updated before the SyncMode gate, so it tracks the message even when the
            // public event is suppressed.
            m_Status = CDMAStatus.ST_IN_CONNECT;
            // Gate example: ALL_SYNC is 3, and 3 & 2 = 2 equals TCPCMD_SYNC, so nothing is raised.
            // ATCMD_SYNC is 1, and 1 & 2 = 0, so the event fires.
            if ((OnConnect != null) && ((SyncMode & SyncMode.TCPCMD_SYNC) != SyncMode.TCPCMD_SYNC))
            {
                OnConnect(this);
            }
        }
        private void DisconnectEvent(object sender)
        {
            m_Status = CDMAStatus.ST_IDLE;
            if ((OnDisconnect != null) && ((SyncMode & SyncMode.TCPCMD_SYNC) != SyncMode.TCPCMD_SYNC))
            {
                OnDisconnect(this);
            }
        }
        /// <summary>
        /// Data arrival is not gated by SyncMode and fires in every mode.
        /// </summary>
        private void DataArrivalEvent(object sender, int bytes)
        {
            if (OnDataArrival != null)
            {
                OnDataArrival(this, bytes);
            }
        }
        /// <summary>
        /// error_code is 42 for no dial tone, 43 for busy, or otherwise the library's last error
        /// code.
        /// </summary>
        private void ErrorEvent(object sender, int error_code)
        {
            if (OnError != null)
            {
                OnError(this, error_code);
            }
        }
        private void SendCompleteEvent(object sender)
        {
            if ((OnSendComplete != null) && ((SyncMode & SyncMode.TCPCMD_SYNC) != SyncMode.TCPCMD_SYNC))
            {
                OnSendComplete(this);
            }
        }
        private void SocketCloseEvent(object sender)
        {
            // Closing the socket keeps the connected stage, because only DisconnectEvent sets
            // ST_IDLE.
            m_Status = CDMAStatus.ST_IN_CONNECT;
            if ((OnSocketClose != null) && ((SyncMode & SyncMode.TCPCMD_SYNC) != SyncMode.TCPCMD_SYNC))
            {
                OnSocketClose(this);
            }
        }
        private void SocketOpenEvent(object sender)
        {
            m_Status = CDMAStatus.ST_SOCKET_OPEN;
            if ((OnSocketOpen != null) && ((SyncMode & SyncMode.TCPCMD_SYNC) != SyncMode.TCPCMD_SYNC))
            {
                OnSocketOpen(this);
            }
        }
        private void ChangeRSSIEvent(object sender, int rssi_val)
        {
            if (OnChangeRSSI != null)
            {
                OnChangeRSSI(this, rssi_val);
            }
        }

        #region "property"
        public event ConnectEventHandler OnConnect;
        public event DisconnectEventHandler OnDisconnect;
        public event SocketOpenEventHandler OnSocketOpen;
        public event SocketCloseEventHandler OnSocketClose;
        public event SendCompleteEventHandler OnSendComplete;
        public event DataArrivalEventHandler OnDataArrival;
        public event ErrorEventHandler OnError;
        public event ChangeRSSIEventHandler OnChangeRSSI;

        /// <summary>
        /// ServerIP and ServerPort are only stored here and are read when SocketOpen is called.
        /// </summary>
        public string ServerIP
        {
            get
            {
                return m_ServerIP;
            }
            set
            {
                m_ServerIP = value;
            }
        }

        public int ServerPort
        {
            get
            {
                return m_ServerPort;
            }
            set
            {
                m_ServerPort = value;
            }
        }

        /// <summary>
        /// A new value applies to later native calls and to which events are raised from then on.
        /// </summary>
        public SyncMode SyncMode
        {
            get
            {
                return m_SyncMode;
            }
            set
            {
                m_SyncMode = value;
            }
        }

        /// <summary>
        /// Combines live modem state with the cache. A state of 0 gives ST_IDLE even if the cache
        /// says ST_SOCKET_OPEN, while a nonzero state with a cached ST_IDLE gives ST_IN_CONNECT.
        /// </summary>
        public CDMAStatus Status
        {
            get
            {
                if (0 == CdmaFunction.CDMA_GetModemState())
                    return CDMAStatus.ST_IDLE;

                if (CDMAStatus.ST_SOCKET_OPEN == m_Status)
                    return CDMAStatus.ST_SOCKET_OPEN;
                
                return CDMAStatus.ST_IN_CONNECT;
            }
        }

        /// <summary>
        /// Queried from the library on every access; nothing is cached.
        /// </summary>
        public int LastErrorCode
        {
            get
            {
                return (int)CdmaFunction.CDMA_GetLastError();
            }
        }

        public int LastSysErrorCode
        {
            get
            {
                return (int)CdmaFunction.CDMA_GetSysLastError();
            }
        }

        /// <summary>
        /// Polled from the driver on each read, whereas OnChangeRSSI delivers changes as they are
        /// posted.
        /// </summary>
        public int RSSI
        {
            get
            {
                return (int)CdmaFunction.CDMA_GetRSSIToDriver();
            }
        }

        public string PhoneNum
        {
            get
            {
                {
                    // Fetched lazily and kept after the first success. If the native call does not
                    // return 1, the number stays empty and the fetch is retried on the next get.
                    if (m_PhoneNum.Length < 1)
                    {
                        // This 256-character buffer is filled by the native call.
                        StringBuilder sb = new StringBuilder(256);
                        if (CdmaFunction.CDMA_GetPhoneNum(sb) == 1)
                        {
                            m_PhoneNum = sb.ToString();
                        }
                    }
                }
                return m_PhoneNum;
            }
        }

        #endregion "property"
        #region "public method"
        //connect
        public bool Connect()
        {
            // Registers this instance's window handle first so the library's notifications for
            // this connection reach this component's window.
            SetActiveHandle();

            // The library's bool is returned unchanged.
            return CdmaFunction.CDMA_TCPConnect((uint)SyncMode);
        }

        public bool Disconnect()
        {
            return CdmaFunction.CDMA_TCPDisconnect((uint)SyncMode);
        }
        //socket
        public bool SocketOpen()
        {
            // The int port is cast to uint, so a negative value wraps: -1 becomes 4294967295.
            return CdmaFunction.CDMA_TCPSocket(ServerIP, (uint)ServerPort, (uint)SyncMode);
        }

        public bool SocketClose()
        {
            return CdmaFunction.CDMA_TCPClose((uint)SyncMode);
        }

        public bool SendString(String data)
        {
            return CdmaFunction.CDMA_TCPSendU(data, (uint)SyncMode);
        }

        public bool SendByte(byte[] data, int bytes)
        {
            // bytes is the count to send from data, so it must not exceed data.Length.
            return CdmaFunction.CDMA_TCPSendA(data, (uint)bytes, (uint)SyncMode);
        }

        public int ReadString(ref String data, int bytes, int timeout)
        {
            // The buffer capacity equals the requested count.
            StringBuilder rdata = new StringBuilder(bytes);
            UInt32 readlen = 0;
            readlen = CdmaFunction.CDMA_TCPReadU(rdata, bytes, timeout);
            // If nothing is read, the caller's string is left as it was and 0 is returned.
            if (readlen > 0)
                data = rdata.ToString();
            return (int)readlen;
        }

        public int ReadByte(ref byte[] data, int bytes, int timeout)
        {
            // Each call allocates a new array of length bytes. If 100 are requested and 30 arrive,
            // data has length 100 but the return is 30, so the caller must use the return value.
            byte[] rdata = new byte[bytes];
            UInt32 readlen = 0;
            readlen = CdmaFunction.CDMA_TCPReadA(rdata, bytes, timeout);
            if (readlen > 0)
                data = rdata;
            return (int)readlen;
        }

        public void SetActiveHandle()
        {
            // This is the same handle the window passed to CDMA_Init when it was created.
            CdmaFunction.CDMA_SetWindowHandle(m_MsgWnd.Hwnd);
        }

        #endregion "public method"
        #region "Protected Method"
        protected override void Dispose(bool disposing)
        {
            // The message window is disposed first, then the base component.
            m_MsgWnd.Dispose();
            base.Dispose(disposing);
        }

        #endregion "Protected Method"
        #region "private field"
        private String m_ServerIP;
        private int m_ServerPort;
        private SyncMode m_SyncMode;
        private CDMAStatus m_Status;
        private String m_PhoneNum;
        private HiTCDMAMessageWindow m_MsgWnd;
        #endregion "private field"
        #region "private class"
        /// <summary>
        /// A hidden window that receives the library's posted messages and exposes them as events.
        /// </summary>
        class HiTCDMAMessageWindow : MessageWindow
        {
            /// <summary>
            /// WM_APP is the Windows base value for application-defined messages.
            /// </summary>
            public const Int32 WM_APP = 0x8000;
            public const Int32 WM_CDMA_OK = (WM_APP + 101);
            public const Int32 WM_CDMA_CONNECT = (WM_APP + 102);              //Á¬Â˝łÉą¦
            public const Int32 WM_CDMA_RING = (WM_APP + 103);                 //ĐéÄâDSRĐĹşĹ
            public const Int32 WM_CDMA_NOCARRIER = (WM_APP + 104);            //ą©ÄŁżéÓë×Ô¶ŻÉîĘľ
            public const Int32 WM_CDMA_ERROR = (WM_APP + 105);                //˛Ů×÷łöĎÖ´íÎó»ň˛»ÄÜÖ´ĐĐµÄ˛Ů×÷
            public const Int32 WM_CDMA_NODIALTONE = (WM_APP + 106);           //·ŮÂö˛»ĎìÓë»ňÓĐ¶Ď·ű˛»ÄÜÖ´ĐĐµÄ˛Ů×÷
            public const Int32 WM_CDMA_BUSY = (WM_APP + 107);                 //Íł·ä
            public const Int32 WM_CDMA_NOANSWER = (WM_APP + 108);             //·Ç®ÓÚË®
            public const Int32 WM_CDMA_NEWSMS = (WM_APP + 111);               //ÓĐĐÂ¶ĚĐˇŔ×˛âÄ©
            public const Int32 WM_CDMA_NEWVOICE = (WM_APP + 112);             //ÓĐĐÂÓďŇô˛âÄ©
            public const Int32 WM_CDMA_CHANGERSSI = (WM_APP + 113);           //ĐĐĘˇ×ŞĂŽ
            public const Int32 WM_CDMA_NOSVC = (WM_APP + 114);                //Ă»ÓĐ·ţÎń
            /// <summary>
            /// TCPCONNECTOK shares WM_APP + 102 with WM_CDMA_CONNECT, and TCPDISCONNECT is the same
            /// value as NOCARRIER, so one switch case covers each pair.
            /// </summary>
            public const Int32 WM_CDMA_TCPCONNECTOK = (WM_APP + 102);         //Ucp_Á¬Â˝łÉą¦
            public const Int32 WM_CDMA_TCPDISCONNECT = WM_CDMA_NOCARRIER;     //Ucp_¶Ď˝â
            public const Int32 WM_CDMA_TCPOPEN = (WM_APP + 203);              //Ucp_socket´ňżŞł˘ĘÔ˝áąű
            public const Int32 WM_CDMA_TCPCLOSED = (WM_APP + 204);            //socket¶Ď˝â
            public const Int32 WM_CDMA_TCPSENDDONE = (WM_APP + 205);          //socketÖ¸Áî·˘ËÍÍęłÉ
            public const Int32 WM_CDMA_TCPRECVDATA = (WM_APP + 206);          //socketĘýľÝ˝ÓĘŐ

            public event ConnectEventHandler OnConnect;
            public event DisconnectEventHandler OnDisconnect;
            public event SocketOpenEventHandler OnSocketOpen;
            public event SocketCloseEventHandler OnSocketClose;
            public event SendCompleteEventHandler OnSendComplete;
            public event DataArrivalEventHandler OnDataArrival;
            public event ChangeRSSIEventHandler OnChangeRSSI;
            public event ErrorEventHandler OnError;

            public HiTCDMAMessageWindow()
            {
                // Constructing the window, and therefore a CDMADev, initialises the library with
                // this window's handle.
                CDMADev.CdmaFunction.CDMA_Init(this.Hwnd);
            }
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_CDMA_TCPCONNECTOK:
                        // Events are invoked directly; CDMADev subscribes to all eight in its
                        // constructor.
                        OnConnect(this);
                        break;
                    case WM_CDMA_TCPDISCONNECT:
                        OnDisconnect(this);
                        break;
                    case WM_CDMA_TCPOPEN:
                        OnSocketOpen(this);
                        break;
                    case WM_CDMA_TCPCLOSED:
                        OnSocketClose(this);
                        break;
                    case WM_CDMA_TCPSENDDONE:
                        OnSendComplete(this);
                        break;
                    case WM_CDMA_TCPRECVDATA:
                        OnDataArrival(this, (int)m.WParam);
                        break;
                    case WM_CDMA_NODIALTONE:
                        // No dial tone and busy map to the fixed codes 42 and 43 instead of the
                        // library's last error.
                        OnError(this, 42);
                        break;
                    case WM_CDMA_BUSY:
                        OnError(this, 43);
                        break;
                    case WM_CDMA_ERROR:
                        OnError(this, (int)CDMADev.CdmaFunction.CDMA_GetLastError());
                        break;
                    case WM_CDMA_CHANGERSSI:
                        OnChangeRSSI(this, (int)m.WParam);
                        break;
                    // Ring and unlisted messages raise no event and only reach base.WndProc.
                    case WM_CDMA_RING:
                        break;
                    default:
                        break;
                }
                // Every message is passed on to the base handler after any event.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// P/Invoke declarations for CdmaLib.dll, where StringBuilder arguments are marshalled as
        /// writable buffers.
        /// </summary>
        private class CdmaFunction
        {
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_Init(IntPtr appWnd);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_DeInit();
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_Reset(bool bViewNotifyWnd);
            [DllImport("CdmaLib.dll")]
            public static extern void CDMA_SetWindowHandle(IntPtr appWnd);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_TCPConnect(UInt32 syncMode);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_TCPDisconnect(UInt32 syncMode);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_TCPSocket(String uIPAddr, UInt32 port, uint syncMode);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_TCPClose(uint syncMode);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_TCPSendA(byte[] pData, UInt32 len, uint syncMode);
            [DllImport("CdmaLib.dll")]
            public static extern bool CDMA_TCPSendU(String pUniData, uint syncMode);
            [DllImport("CdmaLib.dll")]
            public static extern UInt32 CDMA_TCPReadA(byte[] pData, int len, int timeout);
            /// <summary>
            /// len gives the buffer capacity, and the returned count is the number of characters
            /// read.
            /// </summary>
            [DllImport("CdmaLib.dll")]
            public static extern UInt32 CDMA_TCPReadU(StringBuilder pData, int len, int timeout);
            [DllImport("CdmaLib.dll")]
            public static extern void CDMA_TCPSetEndChar(byte chr);
            [DllImport("CdmaLib.dll")]
            public static extern UInt32 CDMA_GetLastError();
            [DllImport("CdmaLib.dll")]
            public static extern UInt32 CDMA_GetSysLastError();
            /// <summary>
            /// Status treats a return of 0 as idle, and the constructor casts this value to
            /// CDMAStatus.
            /// </summary>
            [DllImport("CdmaLib.dll")]
            public static extern int CDMA_GetModemState();
            [DllImport("CdmaLib.dll")]
            public static extern UInt32 CDMA_GetRSSIToDriver();
            [DllImport("CdmaLib.dll")]
            public static extern int CDMA_GetPhoneNum(StringBuilder pPhoneNum);


        }

        #endregion "private class"

    }
}
