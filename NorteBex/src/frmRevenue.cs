/*
 * Declares the state of a Windows CE form: panels, labels, a text box, a combo box, buttons, Resco
 * AdvancedList and DetailView controls, a DataSet with three SqlCe data adapters, and many public
 * fields that any other code can read or set, before or after the form is shown. The constructor
 * only calls InitializeComponent, and the data objects and counters start with the values given
 * inline. Dispose forwards to the base form.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Bluebird.Printer;
using LorreRex.CF;
using Sync;

namespace NorteBex
{
    public partial class frmRevenue : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel plMaster;
        private System.Windows.Forms.Panel plCustomerSearchResult;
        private Resco.Controls.AdvancedList.AdvancedList CustomerSearchResultList;
        private System.Windows.Forms.Panel plCustomerSearch;
        private LorreRex.CF.ByteLabel lbCustomerFind;
        private LorreRex.CF.ByteLabel lbCustomerSearchCriteria;
        private System.Windows.Forms.TextBox tbCustomerSearchText;
        private LorreRex.CF.ByteLabel lbCustomerSearchField;
        private System.Windows.Forms.Panel plMasterHeader;
        private LorreRex.CF.ByteLabel lbAdd;
        private LorreRex.CF.ByteLabel lbRevenueType;        
        private LorreRex.CF.ByteLabel lbSave;
        private Resco.Controls.DetailView.DetailView RevenueView;
        private Resco.Controls.DetailView.DetailView MasterView;
        private System.Collections.ArrayList FieldList;
        /// <summary>
        /// The DataSet and the three adapters are created by field initializers, which run before
        /// the constructor body, so they exist before InitializeComponent is called.
        /// </summary>
        private System.Data.DataSet MasterDS = new System.Data.DataSet();
        private System.Data.SqlServerCe.SqlCeDataAdapter MasterDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        private System.Data.SqlServerCe.SqlCeDataAdapter CurrentMTDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
        private System.Data.SqlServerCe.SqlCeDataAdapter CurrentDTDA = new System.Data.SqlServerCe.SqlCeDataAdapter();

        /// <summary>
        /// Six counters declared in one statement, each starting at zero.
        /// </summary>
        private int RowCount = 0,
            ColumnCount = 0,
            HeaderRowCount = 0,
            DetailRowCount = 0,
            FooterRowCount = 0,
            SummaryRowCount = 0;
        /// <summary>
        /// Starts at -1, which can never be a valid list row index, so it differs from every real
        /// row until it is assigned.
        /// </summary>
        public int LastSelectedRowIndex=-1;
        public int LastAddedRowCount=0;
        public double minRevenue = 0;
        public int loanAction = 0;

        private TStringList CurrencyList;
        private int DefaultCashCurrencyID;
        
        public bool OwnedByOperation = false;
        public string oboCustomerCode = "";
        public string oboCustomerName = "";
        /// <summary>
        /// Starts at -1 rather than 0, like oboCurrentCurrencyID and prnRevenueID below.
        /// </summary>
        public int oboCustomerID = -1;
        public double oboTotal = 0;
        public double oboCurrentTotal = 0;
        public int oboCurrentCurrencyID = -1;
        public double oboCurrentCurrencyValue = 0;
        public bool oboRelatedRevenue = false;
        /// <summary>
        /// The two payment fields start out different: the old one as ptNone and the current one as
        /// ptCash.
        /// </summary>
        public PaymentType oboOldPayment = PaymentType.ptNone;
        public PaymentType oboPayment = PaymentType.ptCash;
        
        private string LastButtonText = "";
        private string LastSearchCriteria = "Eşittir";
        private string PrintDesignFN="";
        public bool FormClosing = false;
        private System.Windows.Forms.Panel plList;
        private System.Windows.Forms.Label lbListHeaderText;
        private Resco.Controls.AdvancedList.AdvancedList MasterList;
        private LorreRex.CF.ByteLabel lbCloseRevenueList;
        private System.Windows.Forms.Panel plDetailListHeader;
        private System.Windows.Forms.Panel plListHeader;
        private Resco.Controls.AdvancedList.AdvancedList RevenueList;
        private LorreRex.CF.ByteLabel lbNew;
        private LorreRex.CF.ByteLabel lbDelete;
        private LorreRex.CF.ByteLabel lbSelectRevenue;
        private LorreRex.CF.ByteLabel lbPrint;
        public int prnRevenueID = -1;
        /// <summary>
        /// Declared with no access modifier, so C# makes it private.
        /// </summary>
        Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        public System.DateTime oboDocumentDate;
        private System.Windows.Forms.ComboBox cbDays;
        private System.Windows.Forms.ImageList FunctionsIL;
        public bool isNewOperation=false;
        private string sqlCustomersAuthCode = "";
        public OperationType OpType = OperationType.opRevenue;
        public CurrentProcessType PrType = CurrentProcessType.cprCredit;
        private System.Windows.Forms.Panel plPrint;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnPrint;
        private Resco.Controls.DetailView.DetailView dvPrint;
        public int ActivePrinterIndex=-1;
        public bool Painted = false;
        private ImageButton btnDetailKeyPad;
        private LorreRex.CF.ByteKeyboard LocalKeyboard;
        private System.Windows.Forms.CheckBox cbDontAskAgain;
        /// <summary>
        /// These three flags start false and are set only after construction.
        /// </summary>
        private bool forcedClose = false;
        private bool useTurkishKeyboard = false;
        private bool prnDontAskAgain = false;
        private System.ComponentModel.IContainer components;

        // Constructor  
        public frmRevenue()
        {
            // The control fields above have no initializer, so each holds null until this call or
            // later code assigns it.
            InitializeComponent();
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            // Passes the disposing flag straight to Form.Dispose, which releases the window and
            // its child controls.
            base.Dispose(disposing);
        }
    }
}
