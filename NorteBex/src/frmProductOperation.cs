/*
 * A Windows CE form class whose shown part is mostly state: references to Resco AdvancedList and
 * DetailView controls, panels and labels, a SQL Server Compact DataSet with five data adapters,
 * running money totals, serial-port objects and many configuration flags. Field initializers
 * create the string lists, the DataSet and the adapters before the constructor body runs, and then
 * the constructor calls InitializeComponent. Two imports of the coredll SendMessage entry point
 * and one of GetCapture let the form send Win32 messages and check mouse capture directly. Fields
 * without initializers start as null, zero or false, and several integer identifiers start at -1
 * instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Microsoft.WindowsCE.Forms;
using Bluebird.Printer;
using System.Collections;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private Resco.Controls.AdvancedList.AdvancedList MasterList;
		private System.Collections.ArrayList globalCustomerNames;
        private System.Windows.Forms.Panel plListHeader;
        private System.Windows.Forms.Panel plList;
        private Resco.Controls.DetailView.DetailView MasterView;
        private System.Windows.Forms.Panel plDetail;
		private System.Windows.Forms.Panel plMaster;
        private System.Windows.Forms.Panel plMasterHeader;
        private System.Windows.Forms.Panel plDetailHeader;
        private LorreRex.CF.ByteLabel lbDetailBack;
        /// <summary>
        /// Public fields that any code holding the form can assign; the constructor does not set
        /// them, so each keeps its type's default value until assigned.
        /// </summary>
        public StockProcessType ProcType;
        public CurrentProcessType CurrType;
        public OperationType OpType;
        private int checkDocumentTotal = 0;
		private Resco.Controls.AdvancedList.AdvancedList DetailsList;
		private InputPanel inputPanel;
        private LorreRex.CF.NumericTextBox tbGridInput;
        private Label lbListHeaderText;
        private LorreRex.CF.ByteLabel lbDetailNext;
        private ImageButton btnDetailKeyPad;
        private ComboBox cbGridInput;
        private Panel plProductSearch;
        private Panel plCustomerSearch;
        private Panel plProductSearchResult;
	      private Resco.Controls.AdvancedList.AdvancedList ProductSearchResultList;
        private LorreRex.CF.ByteLabel lbProductFind;
        private LorreRex.CF.ByteLabel lbProductSearchCriteria;
        private TextBox tbProductSearchText;
        private LorreRex.CF.ByteLabel lbProductSearchField;
        private LorreRex.CF.ByteLabel lbCustomerFind;
        private LorreRex.CF.ByteLabel lbCustomerSearchCriteria;
        private TextBox tbCustomerSearchText;
        private LorreRex.CF.ByteLabel lbCustomerSearchField;
        private Panel plCustomerSearchResult;
        private Panel plSummary;
        private Panel plSummaryHeader;
        private LorreRex.CF.ByteLabel lbSummaryNext;
        private LorreRex.CF.ByteLabel lbSummaryBack;
        private Resco.Controls.DetailView.DetailView SummaryView;
        private Panel plPriceListResult;
        private Resco.Controls.AdvancedList.AdvancedList PriceListResultList;
        private Resco.Controls.AdvancedList.AdvancedList CustomerSearchResultList;
        private LorreRex.CF.ByteLabel lbDelete;
        private LorreRex.CF.ByteLabel lbCloseOperationList;
        private LorreRex.CF.ByteLabel lbMasterNext;
        private LorreRex.CF.ByteLabel lbSelectOperation;
        private LorreRex.CF.ByteLabel lbNew;
        private LorreRex.CF.ByteLabel lbPrint;
        private ImageList FunctionsIL;
        private LorreRex.CF.ByteLabel lbPrepare;
        private ComboBox cbDays;
        private EventHandler InputPanelChanged;
        private Panel plStockQueryResult;
        private Resco.Controls.AdvancedList.AdvancedList StockQueryResultList;
        private Button btnExit;
        private Button btnPrint;
        private Resco.Controls.DetailView.DetailView dvPrint;
        private Panel plPrint;
        #endregion

        /// <summary>
        /// Declared uint to match the msg parameter of the second SendMessage import.
        /// </summary>
        private const uint CB_SHOWDROPDOWN = 335u;
        /// <summary>
        /// Integer forms of the Win32 BOOL values, for P/Invoke arguments such as wParam, where any
        /// nonzero value means true.
        /// </summary>
        private const int TRUE = 1;
        private const int FALSE = 0;

        /// <summary>
        /// Binds coredll's SendMessage with an int message and an IntPtr lParam, for messages whose
        /// lParam is a pointer or handle. C# chooses between this import and the uint/int one
        /// further down by the argument types at each call.
        /// </summary>
        [DllImport("coredll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Imports Win32 GetCapture from coredll, which returns the handle of the window that has
        /// captured the mouse or stylus in the calling thread, or IntPtr.Zero if no window has.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern IntPtr GetCapture();


        /// <summary>
        /// State kept from the previous search; the start index begins at -1, which is never a
        /// valid zero-based position.
        /// </summary>
        private string lastSearchField = "";
        private string lastSearchFieldValue = "";
        private int lastSearchStartIndex = -1;
        

        /// <summary>
        /// Null until assigned, so any member access before then throws NullReferenceException.
        /// </summary>
        private Resco.Controls.DetailView.ItemTextBox mvStoreCodeItem = null; 
        private Resco.Controls.DetailView.ItemComboBox mvStoreItem = null;
        /// <summary>
        /// Public and starting at -1, so callers can read it or preset it before the form uses it.
        /// </summary>
        public int SelectedStoreID = -1;
        private bool isNewOperation = false;
        
        /// <summary>
        /// Created by its field initializer, unlike CurrencyList, CodeFormatList, IDList and
        /// FieldList, which stay null until assigned.
        /// </summary>
        TStringList CodeQtyList = new TStringList();
        /// <summary>
        /// No initializer, so it is null until assigned; items in an untyped ArrayList come back as
        /// object and need a cast.
        /// </summary>
        ArrayList FieldList;

        int RowCount = 0;
        int ColumnCount = 0;
        int HeaderRowCount = 0;
        int DetailRowCount = 0;
        int FooterRowCount = 0;
        int SummaryRowCount = 0;

        
        TStringList ProductIDList = new TStringList();

		/// <summary>
		/// Row-edit state: myEditRowIndex starts at -1, which is not a valid zero-based row, while
		/// ActiveCellIndex starts at 0; myActiveList stays null until a list is assigned.
		/// </summary>
		private int dtListType = 0;
		private string myEditRowID = "";
		private int myEditRowIndex = -1;
		private string myEditColumn = "";
		private bool myValueChanged = false;
        private int ActiveCellIndex = 0;
        private Resco.Controls.AdvancedList.AdvancedList myActiveList = null;

        TStringList CurrencyList;

        bool isShipWithRoute = false;
        bool DontAskAnything = false;
        bool HidePurchasePrice = false;
        bool AutoHideProducts = false;
        /// <summary>
        /// Both price-group identifiers start at -1 instead of 0, like the discount group fields,
        /// ReturnStoreID and DefaultStoreID below.
        /// </summary>
        int BuyPriceGroupID = -1;
        int SellPriceGroupID = -1;
        string PrintDesignFN = "";
        double ArrestLimit = 0;
        double minRevenue = 0;
        bool CheckArrestLimit = false;


        TStringList CodeFormatList;
        string DefaultCaption = "";
        private bool forcedClose = false;
        private LorreRex.CF.ByteKeyboard byteKeyboard;
        bool showKombiniList = false;

        int DiscountTableType = -1;
        int DiscountProductGroupNo = -1;
        int DiscountCustomerGroupNo = -1;


        /// <summary>
        /// Starts at 1, unlike the -1 used for the other identifiers in this class.
        /// </summary>
        int CustomerCurrencyID = 1;
        string CustomerCurrencySymbol = "";
        bool useCurrency = false;
        private int lastSelectedCustomerId = -1;
        bool ShowPurchasePrice = false;
        bool UseWSForBalance = false;


        /// <summary>
        /// ProductDS is null until assigned, while MasterDS below is created empty at construction.
        /// </summary>
        System.Data.DataSet ProductDS = null;
        #region DataAdapters
       
        System.Data.DataSet MasterDS = new System.Data.DataSet();
        /// <summary>
        /// Each adapter is created with no commands. SqlCeDataAdapter.Fill needs a SelectCommand,
        /// and Update needs the insert, update or delete command that matches each changed row's
        /// state, so these must be set before use.
        /// </summary>
        System.Data.SqlServerCe.SqlCeDataAdapter MasterDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        System.Data.SqlServerCe.SqlCeDataAdapter OperationsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        System.Data.SqlServerCe.SqlCeDataAdapter DetailsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        System.Data.SqlServerCe.SqlCeDataAdapter SerialsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        System.Data.SqlServerCe.SqlCeDataAdapter SerialDetailsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();        
        #endregion
        TStringList IDList;

		/// <summary>
		/// Public flags and a document number that other objects holding the form can read or set
		/// directly.
		/// </summary>
		public bool FormClosing = false;
		public bool OwnedBySync = false;
		public string DocNo = "";

		private bool JoinSameRows = true;
		private bool WarnOnDuplicateProduct = false;
        private bool WarnOnDuplicateProductQty = false;

        private double DetailTotal = 0;
        private double PreVATTotal = 0;
        private double VATTotal = 0;
        private double ArrestedVATTotal = 0;

        private double StockTotal = 0;
        private double ServiceTotal = 0;
		private double DetailDiscountTotal = 0;
		private double OpRoundTotal = 0;
		private double OpDiscountRate1 = 0;
		private double OpDiscountRate2 = 0;
		private double OpDiscountTotal1 = 0;
		private double OpDiscountTotal2 = 0;
		private double scrOpDiscountTotal1 = 0;
		private double scrOpDiscountTotal2 = 0;
		private double OperationTotal = 0;
		private double CurrentOperationTotal = 0;

		double dummyValue = 0;
		double OpDiscountTotal1Frac = 0;
		double OpDiscountTotal2Frac = 0;

		/// <summary>
		/// Untyped list created empty at construction; its elements are read back as object and
		/// need a cast.
		/// </summary>
		ArrayList VatGroups = new ArrayList();

        private SerialTypes SerialState;
        /// <summary>
        /// OpenNETCF serial port and its detailed settings, both null until assigned.
        /// </summary>
        OpenNETCF.IO.Serial.Port commDevice;
        OpenNETCF.IO.Serial.DetailedPortSettings portSettings;
        private Panel plSerialList;
        private Resco.Controls.AdvancedList.AdvancedList SerialsList;
        private Panel plSerial;
        private LorreRex.CF.ByteLabel lbSerialCancel;
        private LorreRex.CF.ByteLabel lbGenerateSerial;
        private TextBox tbSerialNo;
        private LorreRex.CF.ByteLabel lbAddSerial;
        private LorreRex.CF.NumericTextBox tbWarrantyDay;
        private LorreRex.CF.ByteLabel lbSerialOk;
        private TextBox tbWarrantyStartDate;
        private LorreRex.CF.NumericTextBox tbQuantity;
        private SerialTypes SerialSearchState;
        

		double SummaryValue = 0;
		/// <summary>
		/// Starts at -1, which is not a valid zero-based row index; LastActiveRow is null until
		/// set.
		/// </summary>
		public int LastSelectedRowIndex = -1;
		public int LastAddedRowCount = 0;
		public Resco.Controls.AdvancedList.Row LastActiveRow = null;

        public int arrBuyPriceGroupID = 0;
        public int arrSellPriceGroupID = 0;
        public string arrCustomerCode = "";
        public int arrCustomerNameInt = 0;
        public string arrCustomerNameText = "";
        public string arrDiscountRate1 = "";
        public int arrBuyPRPlanNameInt = 0;
        public int arrSellPRPlanNameInt = 0;
        public string arrLoanLimit = "";
        public string arrLoanAction = "";
        /// <summary>
        /// Public like the arr fields above it; it can refer to another instance of this same form
        /// type.
        /// </summary>
        public frmProductOperation arrOwner = null;
        private int prnOperationID = -1;
        private string LastSearchCriteria = "Eşittir";
        private bool CancelDetailAdding = false;

        double LoanLimit = 0;
        int LoanAction = 0;

        /// <summary>
        /// A decimal holds base-10 digits exactly, unlike the double totals above, so comparisons
        /// against this limit are not affected by binary rounding.
        /// </summary>
        decimal MaxInputValue = 0;
        private System.Windows.Forms.Panel pnlPeykanOuter;
        private System.Windows.Forms.Panel pnlPeykanInner;
        private System.Windows.Forms.Label lblPeykan;
        private System.Windows.Forms.Button btnCancelPeykan;
        private System.Windows.Forms.Panel plPriceMonitor;
        private System.Windows.Forms.Label lbProductName;
        private System.Windows.Forms.Panel plPriceMonitorSearch;
        private LorreRex.CF.ByteLabel lbFindBarcode;
        private System.Windows.Forms.TextBox tbBarcode;
        private System.Windows.Forms.Label lbProductPricePurchase;
        private System.Windows.Forms.Panel plPriceMonitorHeader;
        private LorreRex.CF.ByteLabel lbClosePriceMonitor;
        private System.Windows.Forms.Label lbProductPriceSales;
        private System.Windows.Forms.Label lblProductBalance;
        private LorreRex.CF.ByteKeyboard LocalKeyboard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbProductVAT;
        private System.Windows.Forms.CheckBox cbDontAskAgain;
        private System.Windows.Forms.Timer BarcodeWaitTimer;
        private System.Windows.Forms.Label lbProductPriceSales2;
        private System.Windows.Forms.Label lbProductPricePurchase2;
        private System.Windows.Forms.ComboBox cbFiyatGorAramaTipi;


        /// <summary>
        /// Starts at -1, which is not a valid zero-based position in any list.
        /// </summary>
        public int ActivePrinterIndex = -1;

        /// <summary>
        /// Four independent public flags, all false at construction.
        /// </summary>
        public bool LineCountMode = false;
        public bool PacketCountMode = false;
        public bool QuantityCountMode = false;
        public bool StoreInputMode = false;

		/// <summary>
		/// Public digit counts that default to 2 for prices and 3 for quantities; callers can
		/// change them on the instance.
		/// </summary>
		public int PriceDigitCount = 2;
		public int QuantityDigitCount = 3;

        public string fmtPrice = "";
        public string fmtQuantity = "";

        private bool useTurkishKeyboard = false;
        private bool prnDontAskAgain = false;

        private bool SaveDateAndSP = true;

        private bool isArrested = false;
        private bool isSynchronized = false;

        double ArrestRevenueRate = 1;

        int LoadedSerialCount = 0;

        int ReturnStoreID = -1;
        int DefaultStoreID = -1;
        string DefaultStoreName = "";

        string sqlProductsAuthCode = "";

        string sqlCustomersAuthCode = "";

        string searchTextBackup = "";

        bool macFound = false;
        bool macStart = false;
        bool macEnd = false;
        string rcvStr = "";

        string lblMsg = "";
        


        /// <summary>
        /// Field initializers run before this body, so the string lists, the DataSet and the
        /// adapters already exist when InitializeComponent is called.
        /// </summary>
        public frmProductOperation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands all disposal to the base Form class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region frmProductOperation Methods


        /// <summary>
        /// A second import of the same coredll SendMessage, taking a uint msg and an int lParam. C#
        /// has no implicit conversion from uint to int, so a call that passes a uint message such
        /// as CB_SHOWDROPDOWN binds here. SetLastError = true lets Marshal.GetLastWin32Error report
        /// the Win32 error after a call through this import; the first import does not set it.
        /// </summary>
        [DllImport("Coredll.dll", EntryPoint = "SendMessage", SetLastError = true)]
        private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);


        #endregion

    }
}
