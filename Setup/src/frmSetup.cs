/*
 * Declares the controls and public state of a setup form for a Windows CE device. The form has
 * panels, tab pages, check boxes, combo boxes, numeric inputs and text boxes, plus public fields
 * that hold a setup type, five discount-rate strings and a few flags. The constructor only calls
 * InitializeComponent, so every control field stays null until that call returns. Dispose simply
 * hands on to the base Form.
 */
#region USING DIRECTIVES


using System.IO;
using System.Windows.Forms;
using Sync;
using LorreRex.CF;
using IOPath = System.IO.Path;
#endregion

namespace Setup
{
    public partial class frmSetup : System.Windows.Forms.Form
    {
        private CheckBox cbForcePRPlan;
        private CheckBox cbShowWarningOnDuplicateQty;
        private CheckBox cbCloseRevenueAfterSave;
        private CheckBox cbBlockNewProduct;
        private CheckBox cbSortOnName;
        private CheckBox cbShowWarningOnDuplicate;
        private NumericUpDown neGPSSendInterval;
        private Panel plSynchronizeTerminalHeader;
        private Label label1;
        private Button btnCancel;
        /// <summary>
        /// The type is used as it stands; only its name and its role as a control field show here.
        /// </summary>
        private ByteLabel gbWebServiceAddr;
        private TextBox tbWebServiceAddr;
        private ComboBox cbCompany;
        private ByteLabel lbTestConnection;
        /// <summary>
        /// This is the Windows CE soft input panel, the on-screen keyboard, from
        /// Microsoft.WindowsCE.Forms. It is declared alongside the ordinary WinForms controls.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        /// <summary>
        /// The four configuration panels, numbered 1 to 4, are separate Panel fields. Each is null
        /// until InitializeComponent assigns it.
        /// </summary>
        private Panel plConfigurationPage1;
        private Panel plConfigurationPage2;
        private ComboBox cbDefaultStore;
        private Label label2;
        private Button btnSave;
        private Label label11;
        private ByteLabel lbSelectExportFolder;
        private ByteLabel lbSelectImportFolder;
        private Label label10;
        private TextBox tbExportFolder;
        private TextBox tbImportFolder;
        private Label label4;
        private ByteLabel clickLabel1;
        private Label lbWebServiceHeader;
        private Label lbWSAddr;
        private Label lbCompany;
        private Label label3;
        private ByteLabel clickLabel2;
        private Label label5;
        private Label label6;
        private NumericUpDown ntbTotalLength;
        private Label label7;
        private CheckBox cbPadToRight;
        private Label label9;
        private Label lbPreview;
        private TextBox tbFirstCode;
        private ComboBox cbParts;
        private Label label12;
        private ComboBox cbLocalCurrency;
        private Label label8;
        private ComboBox cbDefaultCash;
        private OpenFileDialog openFileDialog;
        private Label label18;
        private ByteLabel clickLabel3;
        private Label label19;
        private ComboBox cbDefaultSeller;
        private Panel plConfigurationPage4;
        /// <summary>
        /// Only System.Windows.Forms is imported among the timer namespaces, so Timer here resolves
        /// to the WinForms timer. Its Tick events run on the form's UI thread.
        /// </summary>
        private Timer BatteryTimer;
        private Timer BlinkTimer;
        private Label label16;
        private ComboBox cbReturnStore;
        /// <summary>
        /// This field is public and is not initialised here, so it holds the SetupType default
        /// until code outside the constructor sets it.
        /// </summary>
        public SetupType stType;
        private CheckBox cbVerifyCurrent;
        private TabControl tbSectionConfig;
        private TabPage tbSection1;
        private NumericUpDown ntbQuantityDigitCount;
        private Label label25;
        private CheckBox cbLockVAT;
        private CheckBox cbSaveDateAndSP;
        private NumericUpDown ntbPriceDigitCount;
        private CheckBox cbUseDiscounts;
        private Label label14;
        private CheckBox cbUsePRPlans;
        private CheckBox cbUseCurrency;
        private TabPage tbSection2;
        private CheckBox cbCountLine;
        private CheckBox cbJoinSameRows;
        private CheckBox cbCountPacket;
        private CheckBox cbGoRevenueAfterSave;
        private CheckBox cbPrintAfterSave;
        private TabPage tbAuthority;
        private CheckBox cbCanChangeGD;
        private NumericTextBox tbDiscountRate;
        private CheckBox cbCanChangeDR5;
        private CheckBox cbCanChangeDR4;
        private CheckBox cbCanChangeDR3;
        private CheckBox cbCanChangeDR2;
        private CheckBox cbCanChangeDR1;
        private CheckBox cbChangeQuantity;
        private CheckBox cbChangePrice;
        private Panel plConfigurationPage3;
        private CheckBox cbBlockQuantity;
        private TextBox tbUseDetailSA;
        private CheckBox cbUseDetailSA;
        /// <summary>
        /// This is the designer container field of the form. The Dispose override below never
        /// touches it directly and passes straight to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabPage tbSection3;
        private CheckBox cbAutoSync;
        /// <summary>
        /// This is public, unlike nearly every other control field, so code outside the form can
        /// reach this ListView and its items directly.
        /// </summary>
        public ListView AutoSyncSections;
        private ColumnHeader columnHeader1;
        private Label label13;
        private NumericUpDown nbtbNumberOfDaysForEdit;
        private TabPage tbGPS;
        private CheckBox cbGPSCollectData;
        private ByteLabel byteLabel4;
        private CheckBox cbGPSAutoRun;
        private CheckBox cbGPSSendData;
        private ByteLabel byteLabel5;
        private Label lblGPSCollectInterval;
        private NumericUpDown neGPSCollectInterval;
        private CheckBox cbGPSPeriodically;
        private CheckBox cbGPSCoordinate;
        private Label lblGPSSendInterval;
        private CheckBox cbGPSSendPeriodically;
        private CheckBox cbGPSSendImmediately;
        private CheckBox cbTurkishKeyboard;
        private TabControl tbPrintConfig;
        private TabPage tbPrint1;
        private TabPage tbPrint2;
        private ComboBox cbPortPrefix2;
        private ComboBox cbPortPrefix1;
        private CheckBox cbPrinterActive2;
        private CheckBox cbPrinterActive1;
        private TextBox tbPrinterName2;
        private ComboBox cbPrinterPort2;
        private TextBox tbPrinterName1;
        private ComboBox cbPrinterPort1;
        private ByteLabel lbSelectFile;
        private TextBox tbPrinterFN;
        private ComboBox cbPrinterParts;
        private Label label17;
        private CheckBox cbCalculateQuantities;
        private CheckBox cbResetPrinterDefaults;
        private CheckBox cbPrintByNetwork;
        private CheckBox cbUseNumericSA;
        /// <summary>
        /// NumericTextBox is declared for this counter and for the discount rate, while other
        /// numeric inputs use NumericUpDown.
        /// </summary>
        private NumericTextBox ntbCounter;
        private CheckBox cbNonZeroDocuments;
        private CheckBox cbPrintDetails;
        private NumericUpDown ntTreshold2;
        private NumericUpDown ntTreshold1;
        private CheckBox cbCanChangeDoc;
        private Label label15;
        private CheckBox cbDeleteAfterSend;
        private Panel plBatteryWarning;
        private Label lbBatteryWarning;
        private ByteLabel byteLabel6;
        private CheckBox cbCanChangeStore;
        private TabPage tbSection4;
        private Label label20;
        private CheckBox cbBuildProductTree;
        private CheckBox cbHidePurchasePrice;
        private CheckBox cbSyncWaybillToConsigned;
        private Label label21;
        private Label label22;
        private CheckBox cbShowKombiniList;
        private Label label23;
        private CheckBox cbAutoHideProducts;
        private ComboBox cbPrintGrouped;
        private TabPage tbPriceMonitor;
        private Label label24;
        private CheckBox cbUseWSForBalance;
        private CheckBox cbShowPurchasePrice;
        private CheckBox cbCheckProductBalance;
        private CheckBox cbCountQuantity;
        private TextBox tbPrinterInitString;
        private Label label26;
        private Label lbWSPass;
        private TextBox tbWebServicePass;
        private CheckBox cbPrintCodeInsteadName;
        private Label label27;
        private TextBox tbEFaturaDesign;
        private ByteLabel btnSelectDesign;

        /// <summary>
        /// Starts as null, so any code that reads it before it is assigned must allow for no check
        /// box being set.
        /// </summary>
        public CheckBox LastCB = null;

        /// <summary>
        /// Both flags start false. They are public, so code outside this class can read and reset
        /// them.
        /// </summary>
        public bool Painted = false;
        public bool ComboChanged = false;


        /// <summary>
        /// The five discount-rate values are kept as strings, not numbers, and each starts as "0".
        /// Any code that does arithmetic with them must parse the text first.
        /// </summary>
        public string DR1 = "0";
        public string DR2 = "0";
        public string DR3 = "0";
        public string DR4 = "0";
        public string DR5 = "0";


        /// <summary>
        /// Starts false when the form is created. Nothing in the constructor sets it, so it reads
        /// false until other code assigns it.
        /// </summary>
        public bool ConnectionTestSucceed = false;
        /// <summary>
        /// The constructor calls only InitializeComponent, so fields set elsewhere keep the initial
        /// values declared above: null, false or "0".
        /// </summary>
        public frmSetup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// The override adds nothing of its own. Both the disposing and finalizer paths go straight
        /// to Form.Dispose(bool).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
