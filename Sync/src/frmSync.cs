/*
 * Declares and lays out a full-screen, borderless, top-most form for moving data between a
 * handheld terminal and a server. Option panels sit side by side on a wide design surface and all
 * start hidden. A status panel, a battery-warning strip and an on-screen keyboard sit beside them,
 * with three action buttons along the bottom. Every control event is routed to a named handler on
 * this form. SyncType, DBName and ConflictDT carry the job, the target database and the refused
 * documents across those handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data.Common;
using Microsoft.WindowsCE.Forms;

using LorreRex.CF;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sync
{
    public partial class frmSync : System.Windows.Forms.Form
    {
        #region Forms Generate Code

        /// <summary>
        /// Sits at (8,8) and starts hidden. It wraps tcTerminal, whose five tab pages hold the
        /// terminal download options.
        /// </summary>
        internal System.Windows.Forms.Panel plSynchronizeTerminal;
        internal System.Windows.Forms.TabControl tcTerminal;
        internal System.Windows.Forms.TabPage tbProducts1;
        internal System.Windows.Forms.CheckBox cbGetOnlyExists;
        internal System.Windows.Forms.CheckBox cbSynchronizePrices;
        internal System.Windows.Forms.CheckBox cbGetServices;
        internal System.Windows.Forms.CheckBox cbGetStoreBalances;
        internal System.Windows.Forms.CheckBox cbSaveStockBalances;
        /// <summary>
        /// Starts disabled. Its focus handlers differ from the ones shared by tbUpdateDocumentNo,
        /// edOrderNo and tbDownloadAddr, so keyboard behaviour changes for that group do not reach
        /// this box.
        /// </summary>
        internal System.Windows.Forms.TextBox tbStockInDocumentNo;
        /// <summary>
        /// Its CheckStateChanged handler is the only shown hook into the stock-in document box. Any
        /// rule that enables or clears that box belongs there.
        /// </summary>
        internal System.Windows.Forms.CheckBox cbGetFromStockIn;
        /// <summary>
        /// Holds eight label/combo pairs. All sixteen controls start hidden and every label has the
        /// same caption, so code that uses a pair must set both its caption and its Visible flag.
        /// </summary>
        internal System.Windows.Forms.TabPage tbProducts2;
        internal System.Windows.Forms.Label lblPRSGCaption8;
        internal System.Windows.Forms.Label lblPRSGCaption7;
        internal System.Windows.Forms.Label lblPRSGCaption6;
        internal System.Windows.Forms.Label lblPRSGCaption5;
        internal System.Windows.Forms.ComboBox cbPRSG8;
        internal System.Windows.Forms.ComboBox cbPRSG7;
        internal System.Windows.Forms.ComboBox cbPRSG6;
        internal System.Windows.Forms.ComboBox cbPRSG5;
        internal System.Windows.Forms.Label lblPRSGCaption4;
        internal System.Windows.Forms.Label lblPRSGCaption3;
        internal System.Windows.Forms.Label lblPRSGCaption2;
        internal System.Windows.Forms.Label lblPRSGCaption1;
        internal System.Windows.Forms.ComboBox cbPRSG4;
        internal System.Windows.Forms.ComboBox cbPRSG3;
        internal System.Windows.Forms.ComboBox cbPRSG2;
        internal System.Windows.Forms.ComboBox cbPRSG1;
        /// <summary>
        /// Hosts two checked, header-less list views stacked at y=15 and y=135; no items are added
        /// to either here.
        /// </summary>
        internal System.Windows.Forms.TabPage tbPrices;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.ListView lvRetailPrices;
        internal System.Windows.Forms.ColumnHeader columnHeader2;
        internal System.Windows.Forms.ListView lvPrices;
        internal System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Its sections run top to bottom: customer type combo, route list, three update check
        /// boxes, then the detail-count row.
        /// </summary>
        internal System.Windows.Forms.TabPage tbCustomers1;
        /// <summary>
        /// Minimum is 1 and the start value is 10, so at least one detail record is always
        /// requested. Its label starts disabled, apart from the box.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown teDetailCount;
        internal System.Windows.Forms.Label lbDetailCount;
        /// <summary>
        /// Only this box on the page has a CheckStateChanged handler, so it is the hook for the
        /// detail-count row beneath it.
        /// </summary>
        internal System.Windows.Forms.CheckBox cbSynchronizeLastDetails;
        internal System.Windows.Forms.CheckBox cbSynchorizeAddresses;
        /// <summary>
        /// Its single column reuses the price-list header text, but HeaderStyle.None keeps that
        /// text hidden.
        /// </summary>
        internal System.Windows.Forms.ListView lvRoutes;
        internal System.Windows.Forms.ColumnHeader columnHeader3;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.CheckBox cbSynchorizeCustomerBalances;
        /// <summary>
        /// It holds five fixed items in a set order, with no selected index. Code that reads
        /// SelectedIndex must handle -1 and must keep this item order.
        /// </summary>
        internal System.Windows.Forms.ComboBox cbCustomerType;
        /// <summary>
        /// Mirrors tbProducts2: eight label/combo pairs that all start hidden with identical
        /// captions.
        /// </summary>
        internal System.Windows.Forms.TabPage tbCustomers2;
        internal System.Windows.Forms.Label lblCSSGCaption8;
        internal System.Windows.Forms.Label lblCSSGCaption7;
        internal System.Windows.Forms.Label lblCSSGCaption6;
        internal System.Windows.Forms.Label lblCSSGCaption5;
        internal System.Windows.Forms.ComboBox cbCSSG8;
        internal System.Windows.Forms.ComboBox cbCSSG7;
        internal System.Windows.Forms.ComboBox cbCSSG6;
        internal System.Windows.Forms.ComboBox cbCSSG5;
        internal System.Windows.Forms.Label lblCSSGCaption4;
        internal System.Windows.Forms.Label lblCSSGCaption3;
        internal System.Windows.Forms.Label lblCSSGCaption2;
        internal System.Windows.Forms.Label lblCSSGCaption1;
        internal System.Windows.Forms.ComboBox cbCSSG4;
        internal System.Windows.Forms.ComboBox cbCSSG3;
        internal System.Windows.Forms.ComboBox cbCSSG2;
        internal System.Windows.Forms.ComboBox cbCSSG1;
        /// <summary>
        /// The three buttons share y=305 below the panels: web update at x=8, file at x=77 and
        /// close at x=168.
        /// </summary>
        internal System.Windows.Forms.Button btnExit;
        internal System.Windows.Forms.Button btnSynchronizeFromWeb;

        //Güncelleme Paneli
        internal System.Windows.Forms.Panel plStatus;
        /// <summary>
        /// This is the header bar at the top of panel4; lbHeader is drawn in bold white on it.
        /// </summary>
        internal System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Status list box filling the area between the header bar and lbRecordCount.
        /// </summary>
        internal System.Windows.Forms.ListBox lbStatus;
        internal System.Windows.Forms.Panel panel4;
        internal System.Windows.Forms.Label lbHeader;
        internal System.Windows.Forms.Button btnCloseStatus;
        /// <summary>
        /// Sits under lbRecordCount and just above btnCloseStatus inside panel4.
        /// </summary>
        internal System.Windows.Forms.ProgressBar pbStatus;
        private System.Windows.Forms.Label lbRecordCount;

        //Resetleme Paneli
        internal System.Windows.Forms.Panel plSynchronizeServer;
        /// <summary>
        /// Sits at (480,8), so it must be moved as well as shown to appear in the client area.
        /// </summary>
        internal System.Windows.Forms.Panel plResetData;

        /// <summary>
        /// Both document-update boxes have CheckStateChanged handlers; tbUpdateDocumentNo sits
        /// directly below them.
        /// </summary>
        internal System.Windows.Forms.CheckBox cbUpdateCurrentDocuments;
        internal System.Windows.Forms.CheckBox cbUpdateStockDocuments;
        /// <summary>
        /// Draws a bordered frame around the re-update group. It is added to plResetData after the
        /// controls it frames, and a later Controls.Add places a control lower in z-order. Adding
        /// it earlier would cover those boxes. clickLabel2 and byteLabel2 follow the same rule.
        /// </summary>
        internal ByteLabel byteLabel1;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.CheckBox cbResetCustomerStock;
        internal System.Windows.Forms.CheckBox cbDeleteCustomers;
        internal System.Windows.Forms.TextBox tbUpdateDocumentNo;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.CheckBox cbDeleteStocks;
        internal System.Windows.Forms.OpenFileDialog openFileDialog;
        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Clicking it runs btnSynchronizeFromFile_Click; it is the middle of the three bottom
        /// buttons.
        /// </summary>
        internal System.Windows.Forms.Button btnSynchronizeFromFile;
        internal System.Windows.Forms.Panel panel7;
        internal System.Windows.Forms.Label label5;
        /// <summary>
        /// Unchecked by default, unlike cbSendAll, so synchronized records are kept unless the user
        /// ticks it.
        /// </summary>
        internal System.Windows.Forms.CheckBox cbDeleteAfterSynchronization;
        /// <summary>
        /// The only shown ItemCheck hook for the sections list. lvSyncCompanies handles both
        /// ItemCheck and SelectedIndexChanged, and uses two-click activation.
        /// </summary>
        internal System.Windows.Forms.ListView lvSyncSections;
        internal System.Windows.Forms.ColumnHeader columnHeader5;
        /// <summary>
        /// Placed above lvSyncSections; both are checked list views with hidden headers and no
        /// items added here.
        /// </summary>
        internal System.Windows.Forms.ListView lvSyncCompanies;
        internal System.Windows.Forms.ColumnHeader columnHeader4;

        /// <summary>
        /// It is the only component built with the components container; the two timers are created
        /// without it.
        /// </summary>
        internal Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        /// <summary>
        /// Checked by default, so bulk transfer is on unless the user clears it.
        /// </summary>
        internal System.Windows.Forms.CheckBox cbSendAll;
          /// <summary>
          /// Sits at (248,332), right of LocalKeyboard, and starts hidden with a white bold
          /// caption.
          /// </summary>
          internal System.Windows.Forms.Panel plBatteryWarning;
        internal System.Windows.Forms.Label lbBatteryWarning;
        /// <summary>
        /// Enabled at design time with a 10000 ms interval, so its first tick comes about ten
        /// seconds after the form is created, whatever panel is showing.
        /// </summary>
        internal System.Windows.Forms.Timer BatteryTimer;
        /// <summary>
        /// Disabled at design time with a 500 ms interval. It runs only when code starts it, for
        /// example to flash plBatteryWarning.
        /// </summary>
        internal System.Windows.Forms.Timer BlinkTimer;
        /// <summary>
        /// Active at design time and placed beside plBatteryWarning, below the sync buttons. Its
        /// KeyboardPressed handler is the input path for the shared text-box focus handlers.
        /// </summary>
        private ByteKeyboard LocalKeyboard;
        
        /// <summary>
        /// Sits at (736,8) and starts hidden. The whole criteria group is framed by byteLabel2,
        /// which is added after it.
        /// </summary>
        internal Panel plLoadOrder;
        internal Panel panel5;
        internal Label label11;
        internal ByteLabel clickLabel2;
        internal Label lblOrderNo;
        /// <summary>
        /// cbLoadFromRoute, cbLoadFromOrder and cbLoadFromCustomer share one CheckStateChanged
        /// handler. A change to one criterion's enabling logic affects all three.
        /// </summary>
        internal CheckBox cbLoadFromOrder;
        internal Label label9;
        internal CheckBox cbLoadFromRoute;
        internal ByteLabel byteLabel2;
        /// <summary>
        /// Starts disabled, like lblOrderNo and cbRouteList. Their Enabled state is driven from the
        /// shared load-criteria handler.
        /// </summary>
        internal TextBox edOrderNo;
        /// <summary>
        /// Starts disabled and empty; cbLoadFromRoute sits just above it.
        /// </summary>
        private ComboBox cbRouteList;
        private CheckBox cbGetAvailableProducts;
        /// <summary>
        /// Checked by default, so existing order records are deleted unless the user unticks this
        /// box.
        /// </summary>
        private CheckBox cbClearOrders;
        /// <summary>
        /// Unlike the route and order inputs, lvCustomerList below this box starts enabled.
        /// </summary>
        private CheckBox cbLoadFromCustomer;
        private ListView lvCustomerList;
        private ColumnHeader columnHeader6;
        /// <summary>
        /// Placed at (480,262), directly under plResetData; the two 240x240 panels do not overlap.
        /// </summary>
        private Panel plDownloadDB;
        private Panel panel6;
        private Label label15;
        private CheckBox cbDownloadCompressed;
        private Label lbDownloadStatus;
        private ProgressBar pbProgress;
        /// <summary>
        /// It shares GotFocus and LostFocus handlers with tbUpdateDocumentNo and edOrderNo.
        /// </summary>
        private TextBox tbDownloadAddr;
        private Label label12;
        /// <summary>
        /// Also checked by default.
        /// </summary>
        private CheckBox cbLoadFromShippingOrder;

        /// <summary>
        /// Passed to the InputPanel constructor, so that component is registered in this container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Which job the form does; SyncForm.DoAction sets it before the form is shown.
        /// </summary>
        public SynchronizationType SyncType;
        /// <summary>
        /// Documents the server refused (PartID = section, ID = local ID); the marking pass skips them.
        /// </summary>
        private System.Data.DataTable ConflictDT;
        /// <summary>
        /// The company database the web-service calls go to.
        /// </summary>
        private string DBName;
        /// <summary>
        /// These four flags all start false, and the layout code never sets them.
        /// </summary>
        private bool ExceptionFlag;
        private bool OperationCancelled;
        private bool Painted;
        private bool useTurkishKeyboard;

        /// <summary>
        /// InitializeComponent must run before any control field is touched, since each is null
        /// until then. It also wires the Load, Paint, Closing and KeyUp handlers. KeyPreview is on,
        /// so frmSync_KeyUp sees key presses before the focused control does.
        /// </summary>
        public frmSync()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Designer-managed layout. Every panel starts hidden, and plStatus sits at x=991, outside
        /// the 638-pixel client area, so code must move a panel as well as show it. Edits made here
        /// by hand are lost when the designer regenerates the method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plSynchronizeTerminal = new System.Windows.Forms.Panel();
            this.tcTerminal = new System.Windows.Forms.TabControl();
            this.tbProducts1 = new System.Windows.Forms.TabPage();
            this.cbGetOnlyExists = new System.Windows.Forms.CheckBox();
            this.cbSynchronizePrices = new System.Windows.Forms.CheckBox();
            this.cbGetServices = new System.Windows.Forms.CheckBox();
            this.cbGetStoreBalances = new System.Windows.Forms.CheckBox();
            this.cbSaveStockBalances = new System.Windows.Forms.CheckBox();
            this.tbStockInDocumentNo = new System.Windows.Forms.TextBox();
            this.cbGetFromStockIn = new System.Windows.Forms.CheckBox();
            this.tbProducts2 = new System.Windows.Forms.TabPage();
            this.lblPRSGCaption8 = new System.Windows.Forms.Label();
            this.lblPRSGCaption7 = new System.Windows.Forms.Label();
            this.lblPRSGCaption6 = new System.Windows.Forms.Label();
            this.lblPRSGCaption5 = new System.Windows.Forms.Label();
            this.cbPRSG8 = new System.Windows.Forms.ComboBox();
            this.cbPRSG7 = new System.Windows.Forms.ComboBox();
            this.cbPRSG6 = new System.Windows.Forms.ComboBox();
            this.cbPRSG5 = new System.Windows.Forms.ComboBox();
            this.lblPRSGCaption4 = new System.Windows.Forms.Label();
            this.lblPRSGCaption3 = new System.Windows.Forms.Label();
            this.lblPRSGCaption2 = new System.Windows.Forms.Label();
            this.lblPRSGCaption1 = new System.Windows.Forms.Label();
            this.cbPRSG4 = new System.Windows.Forms.ComboBox();
            this.cbPRSG3 = new System.Windows.Forms.ComboBox();
            this.cbPRSG2 = new System.Windows.Forms.ComboBox();
            this.cbPRSG1 = new System.Windows.Forms.ComboBox();
            this.tbPrices = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lvRetailPrices = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvPrices = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tbCustomers1 = new System.Windows.Forms.TabPage();
            this.teDetailCount = new System.Windows.Forms.NumericUpDown();
            this.lbDetailCount = new System.Windows.Forms.Label();
            this.cbSynchronizeLastDetails = new System.Windows.Forms.CheckBox();
            this.cbSynchorizeAddresses = new System.Windows.Forms.CheckBox();
            this.lvRoutes = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSynchorizeCustomerBalances = new System.Windows.Forms.CheckBox();
            this.cbCustomerType = new System.Windows.Forms.ComboBox();
            this.tbCustomers2 = new System.Windows.Forms.TabPage();
            this.lblCSSGCaption8 = new System.Windows.Forms.Label();
            this.lblCSSGCaption7 = new System.Windows.Forms.Label();
            this.lblCSSGCaption6 = new System.Windows.Forms.Label();
            this.lblCSSGCaption5 = new System.Windows.Forms.Label();
            this.cbCSSG8 = new System.Windows.Forms.ComboBox();
            this.cbCSSG7 = new System.Windows.Forms.ComboBox();
            this.cbCSSG6 = new System.Windows.Forms.ComboBox();
            this.cbCSSG5 = new System.Windows.Forms.ComboBox();
            this.lblCSSGCaption4 = new System.Windows.Forms.Label();
            this.lblCSSGCaption3 = new System.Windows.Forms.Label();
            this.lblCSSGCaption2 = new System.Windows.Forms.Label();
            this.lblCSSGCaption1 = new System.Windows.Forms.Label();
            this.cbCSSG4 = new System.Windows.Forms.ComboBox();
            this.cbCSSG3 = new System.Windows.Forms.ComboBox();
            this.cbCSSG2 = new System.Windows.Forms.ComboBox();
            this.cbCSSG1 = new System.Windows.Forms.ComboBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSynchronizeFromWeb = new System.Windows.Forms.Button();
            this.plStatus = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbRecordCount = new System.Windows.Forms.Label();
            this.btnCloseStatus = new System.Windows.Forms.Button();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.lbStatus = new System.Windows.Forms.ListBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbHeader = new System.Windows.Forms.Label();
            this.plSynchronizeServer = new System.Windows.Forms.Panel();
            this.cbSendAll = new System.Windows.Forms.CheckBox();
            this.lvSyncSections = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.lvSyncCompanies = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.cbDeleteAfterSynchronization = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnSynchronizeFromFile = new System.Windows.Forms.Button();
            this.plResetData = new System.Windows.Forms.Panel();
            this.tbUpdateDocumentNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbUpdateCurrentDocuments = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbUpdateStockDocuments = new System.Windows.Forms.CheckBox();
            this.byteLabel1 = new LorreRex.CF.ByteLabel();
            this.cbDeleteCustomers = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDeleteStocks = new System.Windows.Forms.CheckBox();
            this.cbResetCustomerStock = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.clickLabel2 = new LorreRex.CF.ByteLabel();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.plBatteryWarning = new System.Windows.Forms.Panel();
            this.lbBatteryWarning = new System.Windows.Forms.Label();
            this.BatteryTimer = new System.Windows.Forms.Timer();
            this.BlinkTimer = new System.Windows.Forms.Timer();
            this.LocalKeyboard = new LorreRex.CF.ByteKeyboard();
            this.plLoadOrder = new System.Windows.Forms.Panel();
            this.cbLoadFromShippingOrder = new System.Windows.Forms.CheckBox();
            this.lvCustomerList = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.cbGetAvailableProducts = new System.Windows.Forms.CheckBox();
            this.cbClearOrders = new System.Windows.Forms.CheckBox();
            this.cbLoadFromCustomer = new System.Windows.Forms.CheckBox();
            this.cbRouteList = new System.Windows.Forms.ComboBox();
            this.edOrderNo = new System.Windows.Forms.TextBox();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.cbLoadFromOrder = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbLoadFromRoute = new System.Windows.Forms.CheckBox();
            this.byteLabel2 = new LorreRex.CF.ByteLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.plDownloadDB = new System.Windows.Forms.Panel();
            this.cbDownloadCompressed = new System.Windows.Forms.CheckBox();
            this.lbDownloadStatus = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.tbDownloadAddr = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.plSynchronizeTerminal.SuspendLayout();
            this.tcTerminal.SuspendLayout();
            this.tbProducts1.SuspendLayout();
            this.tbProducts2.SuspendLayout();
            this.tbPrices.SuspendLayout();
            this.tbCustomers1.SuspendLayout();
            this.tbCustomers2.SuspendLayout();
            this.plStatus.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.plSynchronizeServer.SuspendLayout();
            this.panel7.SuspendLayout();
            this.plResetData.SuspendLayout();
            this.panel2.SuspendLayout();
            this.plBatteryWarning.SuspendLayout();
            this.plLoadOrder.SuspendLayout();
            this.panel5.SuspendLayout();
            this.plDownloadDB.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // plSynchronizeTerminal
            // 
            this.plSynchronizeTerminal.BackColor = System.Drawing.Color.White;
            this.plSynchronizeTerminal.Controls.Add(this.tcTerminal);
            this.plSynchronizeTerminal.Location = new System.Drawing.Point(8, 8);
            this.plSynchronizeTerminal.Name = "plSynchronizeTerminal";
            this.plSynchronizeTerminal.Size = new System.Drawing.Size(224, 288);
            this.plSynchronizeTerminal.Visible = false;
            // 
            // tcTerminal
            // 
            this.tcTerminal.Controls.Add(this.tbProducts1);
            this.tcTerminal.Controls.Add(this.tbProducts2);
            this.tcTerminal.Controls.Add(this.tbPrices);
            this.tcTerminal.Controls.Add(this.tbCustomers1);
            this.tcTerminal.Controls.Add(this.tbCustomers2);
            this.tcTerminal.Location = new System.Drawing.Point(2, 2);
            this.tcTerminal.Name = "tcTerminal";
            this.tcTerminal.SelectedIndex = 0;
            this.tcTerminal.Size = new System.Drawing.Size(228, 258);
            this.tcTerminal.TabIndex = 14;
            // 
            // tbProducts1
            // 
            this.tbProducts1.BackColor = System.Drawing.Color.White;
            this.tbProducts1.Controls.Add(this.cbGetOnlyExists);
            this.tbProducts1.Controls.Add(this.cbSynchronizePrices);
            this.tbProducts1.Controls.Add(this.cbGetServices);
            this.tbProducts1.Controls.Add(this.cbGetStoreBalances);
            this.tbProducts1.Controls.Add(this.cbSaveStockBalances);
            this.tbProducts1.Controls.Add(this.tbStockInDocumentNo);
            this.tbProducts1.Controls.Add(this.cbGetFromStockIn);
            this.tbProducts1.Location = new System.Drawing.Point(4, 25);
            this.tbProducts1.Name = "tbProducts1";
            this.tbProducts1.Size = new System.Drawing.Size(220, 229);
            this.tbProducts1.Text = "Stok-1";
            // 
            // cbGetOnlyExists
            // 
            this.cbGetOnlyExists.Location = new System.Drawing.Point(6, 66);
            this.cbGetOnlyExists.Name = "cbGetOnlyExists";
            this.cbGetOnlyExists.Size = new System.Drawing.Size(208, 20);
            this.cbGetOnlyExists.TabIndex = 34;
            this.cbGetOnlyExists.Text = "Depoda Mevcut Olanları Al!";
            // 
            // cbSynchronizePrices
            // 
            this.cbSynchronizePrices.Location = new System.Drawing.Point(6, 121);
            this.cbSynchronizePrices.Name = "cbSynchronizePrices";
            this.cbSynchronizePrices.Size = new System.Drawing.Size(219, 20);
            this.cbSynchronizePrices.TabIndex = 33;
            this.cbSynchronizePrices.Text = "Fiyatları Al!";
            this.cbSynchronizePrices.CheckStateChanged += new System.EventHandler(this.cbSynchronizePrices_CheckStateChanged);
            // 
            // cbGetServices
            // 
            this.cbGetServices.Location = new System.Drawing.Point(6, 103);
            this.cbGetServices.Name = "cbGetServices";
            this.cbGetServices.Size = new System.Drawing.Size(216, 20);
            this.cbGetServices.TabIndex = 32;
            this.cbGetServices.Text = "Hizme/Masraf Kartlarını Al!";
            // 
            // cbGetStoreBalances
            // 
            this.cbGetStoreBalances.Location = new System.Drawing.Point(6, 47);
            this.cbGetStoreBalances.Name = "cbGetStoreBalances";
            this.cbGetStoreBalances.Size = new System.Drawing.Size(171, 20);
            this.cbGetStoreBalances.TabIndex = 31;
            this.cbGetStoreBalances.Text = "Depo Bakiyelerini Al!";
            this.cbGetStoreBalances.CheckStateChanged += new System.EventHandler(this.cbGetStoreBalances_CheckStateChanged);
            // 
            // cbSaveStockBalances
            // 
            this.cbSaveStockBalances.Location = new System.Drawing.Point(6, 85);
            this.cbSaveStockBalances.Name = "cbSaveStockBalances";
            this.cbSaveStockBalances.Size = new System.Drawing.Size(208, 20);
            this.cbSaveStockBalances.TabIndex = 30;
            this.cbSaveStockBalances.Text = "Terminaldeki Bakiyeleri Koru!";
            this.cbSaveStockBalances.CheckStateChanged += new System.EventHandler(this.cbSaveStockBalances_CheckStateChanged);
            // 
            // tbStockInDocumentNo
            // 
            this.tbStockInDocumentNo.Enabled = false;
            this.tbStockInDocumentNo.Location = new System.Drawing.Point(30, 22);
            this.tbStockInDocumentNo.Name = "tbStockInDocumentNo";
            this.tbStockInDocumentNo.Size = new System.Drawing.Size(132, 23);
            this.tbStockInDocumentNo.TabIndex = 28;
            this.tbStockInDocumentNo.GotFocus += new System.EventHandler(this.tbStockInDocumentNo_GotFocus_1);
            this.tbStockInDocumentNo.LostFocus += new System.EventHandler(this.tbStockInDocumentNo_LostFocus_1);
            // 
            // cbGetFromStockIn
            // 
            this.cbGetFromStockIn.Location = new System.Drawing.Point(6, 3);
            this.cbGetFromStockIn.Name = "cbGetFromStockIn";
            this.cbGetFromStockIn.Size = new System.Drawing.Size(223, 18);
            this.cbGetFromStockIn.TabIndex = 29;
            this.cbGetFromStockIn.Text = "Depo Nakil Fişinden Al!";
            this.cbGetFromStockIn.CheckStateChanged += new System.EventHandler(this.cbGetFromStockIn_CheckStateChanged);
            // 
            // tbProducts2
            // 
            this.tbProducts2.BackColor = System.Drawing.Color.White;
            this.tbProducts2.Controls.Add(this.lblPRSGCaption8);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption7);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption6);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption5);
            this.tbProducts2.Controls.Add(this.cbPRSG8);
            this.tbProducts2.Controls.Add(this.cbPRSG7);
            this.tbProducts2.Controls.Add(this.cbPRSG6);
            this.tbProducts2.Controls.Add(this.cbPRSG5);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption4);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption3);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption2);
            this.tbProducts2.Controls.Add(this.lblPRSGCaption1);
            this.tbProducts2.Controls.Add(this.cbPRSG4);
            this.tbProducts2.Controls.Add(this.cbPRSG3);
            this.tbProducts2.Controls.Add(this.cbPRSG2);
            this.tbProducts2.Controls.Add(this.cbPRSG1);
            this.tbProducts2.Location = new System.Drawing.Point(4, 25);
            this.tbProducts2.Name = "tbProducts2";
            this.tbProducts2.Size = new System.Drawing.Size(220, 229);
            this.tbProducts2.Text = "Stok-2";
            // 
            // lblPRSGCaption8
            // 
            this.lblPRSGCaption8.Location = new System.Drawing.Point(0, 181);
            this.lblPRSGCaption8.Name = "lblPRSGCaption8";
            this.lblPRSGCaption8.Size = new System.Drawing.Size(68, 14);
            this.lblPRSGCaption8.Text = "Firma";
            this.lblPRSGCaption8.Visible = false;
            // 
            // lblPRSGCaption7
            // 
            this.lblPRSGCaption7.Location = new System.Drawing.Point(0, 156);
            this.lblPRSGCaption7.Name = "lblPRSGCaption7";
            this.lblPRSGCaption7.Size = new System.Drawing.Size(68, 16);
            this.lblPRSGCaption7.Text = "Firma";
            this.lblPRSGCaption7.Visible = false;
            // 
            // lblPRSGCaption6
            // 
            this.lblPRSGCaption6.Location = new System.Drawing.Point(0, 133);
            this.lblPRSGCaption6.Name = "lblPRSGCaption6";
            this.lblPRSGCaption6.Size = new System.Drawing.Size(68, 14);
            this.lblPRSGCaption6.Text = "Firma";
            this.lblPRSGCaption6.Visible = false;
            // 
            // lblPRSGCaption5
            // 
            this.lblPRSGCaption5.Location = new System.Drawing.Point(0, 110);
            this.lblPRSGCaption5.Name = "lblPRSGCaption5";
            this.lblPRSGCaption5.Size = new System.Drawing.Size(68, 14);
            this.lblPRSGCaption5.Text = "Firma";
            this.lblPRSGCaption5.Visible = false;
            // 
            // cbPRSG8
            // 
            this.cbPRSG8.Location = new System.Drawing.Point(71, 178);
            this.cbPRSG8.Name = "cbPRSG8";
            this.cbPRSG8.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG8.TabIndex = 53;
            this.cbPRSG8.Visible = false;
            // 
            // cbPRSG7
            // 
            this.cbPRSG7.Location = new System.Drawing.Point(71, 154);
            this.cbPRSG7.Name = "cbPRSG7";
            this.cbPRSG7.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG7.TabIndex = 52;
            this.cbPRSG7.Visible = false;
            // 
            // cbPRSG6
            // 
            this.cbPRSG6.Location = new System.Drawing.Point(71, 130);
            this.cbPRSG6.Name = "cbPRSG6";
            this.cbPRSG6.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG6.TabIndex = 51;
            this.cbPRSG6.Visible = false;
            // 
            // cbPRSG5
            // 
            this.cbPRSG5.Location = new System.Drawing.Point(71, 106);
            this.cbPRSG5.Name = "cbPRSG5";
            this.cbPRSG5.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG5.TabIndex = 50;
            this.cbPRSG5.Visible = false;
            // 
            // lblPRSGCaption4
            // 
            this.lblPRSGCaption4.Location = new System.Drawing.Point(0, 83);
            this.lblPRSGCaption4.Name = "lblPRSGCaption4";
            this.lblPRSGCaption4.Size = new System.Drawing.Size(68, 14);
            this.lblPRSGCaption4.Text = "Firma";
            this.lblPRSGCaption4.Visible = false;
            // 
            // lblPRSGCaption3
            // 
            this.lblPRSGCaption3.Location = new System.Drawing.Point(0, 58);
            this.lblPRSGCaption3.Name = "lblPRSGCaption3";
            this.lblPRSGCaption3.Size = new System.Drawing.Size(68, 16);
            this.lblPRSGCaption3.Text = "Firma";
            this.lblPRSGCaption3.Visible = false;
            // 
            // lblPRSGCaption2
            // 
            this.lblPRSGCaption2.Location = new System.Drawing.Point(0, 35);
            this.lblPRSGCaption2.Name = "lblPRSGCaption2";
            this.lblPRSGCaption2.Size = new System.Drawing.Size(68, 14);
            this.lblPRSGCaption2.Text = "Firma";
            this.lblPRSGCaption2.Visible = false;
            // 
            // lblPRSGCaption1
            // 
            this.lblPRSGCaption1.Location = new System.Drawing.Point(0, 12);
            this.lblPRSGCaption1.Name = "lblPRSGCaption1";
            this.lblPRSGCaption1.Size = new System.Drawing.Size(68, 14);
            this.lblPRSGCaption1.Text = "Firma";
            this.lblPRSGCaption1.Visible = false;
            // 
            // cbPRSG4
            // 
            this.cbPRSG4.Location = new System.Drawing.Point(71, 80);
            this.cbPRSG4.Name = "cbPRSG4";
            this.cbPRSG4.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG4.TabIndex = 45;
            this.cbPRSG4.Visible = false;
            // 
            // cbPRSG3
            // 
            this.cbPRSG3.Location = new System.Drawing.Point(71, 56);
            this.cbPRSG3.Name = "cbPRSG3";
            this.cbPRSG3.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG3.TabIndex = 44;
            this.cbPRSG3.Visible = false;
            // 
            // cbPRSG2
            // 
            this.cbPRSG2.Location = new System.Drawing.Point(71, 32);
            this.cbPRSG2.Name = "cbPRSG2";
            this.cbPRSG2.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG2.TabIndex = 43;
            this.cbPRSG2.Visible = false;
            // 
            // cbPRSG1
            // 
            this.cbPRSG1.Location = new System.Drawing.Point(71, 8);
            this.cbPRSG1.Name = "cbPRSG1";
            this.cbPRSG1.Size = new System.Drawing.Size(150, 23);
            this.cbPRSG1.TabIndex = 42;
            this.cbPRSG1.Visible = false;
            // 
            // tbPrices
            // 
            this.tbPrices.BackColor = System.Drawing.Color.White;
            this.tbPrices.Controls.Add(this.label10);
            this.tbPrices.Controls.Add(this.label8);
            this.tbPrices.Controls.Add(this.lvRetailPrices);
            this.tbPrices.Controls.Add(this.lvPrices);
            this.tbPrices.Location = new System.Drawing.Point(4, 25);
            this.tbPrices.Name = "tbPrices";
            this.tbPrices.Size = new System.Drawing.Size(220, 229);
            this.tbPrices.Text = "Fiyatlar";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(3, 119);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(123, 14);
            this.label10.Text = "Market Fiyatları";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, -1);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(134, 15);
            this.label8.Text = "Alış/Satış Fiyatları";
            // 
            // lvRetailPrices
            // 
            this.lvRetailPrices.CheckBoxes = true;
            this.lvRetailPrices.Columns.Add(this.columnHeader2);
            this.lvRetailPrices.FullRowSelect = true;
            this.lvRetailPrices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRetailPrices.Location = new System.Drawing.Point(1, 135);
            this.lvRetailPrices.Name = "lvRetailPrices";
            this.lvRetailPrices.Size = new System.Drawing.Size(221, 104);
            this.lvRetailPrices.TabIndex = 24;
            this.lvRetailPrices.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Fiyatlar";
            this.columnHeader2.Width = 200;
            // 
            // lvPrices
            // 
            this.lvPrices.CheckBoxes = true;
            this.lvPrices.Columns.Add(this.columnHeader1);
            this.lvPrices.FullRowSelect = true;
            this.lvPrices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPrices.Location = new System.Drawing.Point(1, 15);
            this.lvPrices.Name = "lvPrices";
            this.lvPrices.Size = new System.Drawing.Size(221, 104);
            this.lvPrices.TabIndex = 23;
            this.lvPrices.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Fiyatlar";
            this.columnHeader1.Width = 200;
            // 
            // tbCustomers1
            // 
            this.tbCustomers1.BackColor = System.Drawing.Color.White;
            this.tbCustomers1.Controls.Add(this.teDetailCount);
            this.tbCustomers1.Controls.Add(this.lbDetailCount);
            this.tbCustomers1.Controls.Add(this.cbSynchronizeLastDetails);
            this.tbCustomers1.Controls.Add(this.cbSynchorizeAddresses);
            this.tbCustomers1.Controls.Add(this.lvRoutes);
            this.tbCustomers1.Controls.Add(this.label7);
            this.tbCustomers1.Controls.Add(this.label6);
            this.tbCustomers1.Controls.Add(this.cbSynchorizeCustomerBalances);
            this.tbCustomers1.Controls.Add(this.cbCustomerType);
            this.tbCustomers1.Location = new System.Drawing.Point(4, 25);
            this.tbCustomers1.Name = "tbCustomers1";
            this.tbCustomers1.Size = new System.Drawing.Size(220, 229);
            this.tbCustomers1.Text = "Cari-1";
            // 
            // teDetailCount
            // 
            this.teDetailCount.Location = new System.Drawing.Point(163, 171);
            this.teDetailCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.teDetailCount.Name = "teDetailCount";
            this.teDetailCount.Size = new System.Drawing.Size(58, 24);
            this.teDetailCount.TabIndex = 62;
            this.teDetailCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lbDetailCount
            // 
            this.lbDetailCount.Enabled = false;
            this.lbDetailCount.Location = new System.Drawing.Point(23, 173);
            this.lbDetailCount.Name = "lbDetailCount";
            this.lbDetailCount.Size = new System.Drawing.Size(145, 20);
            this.lbDetailCount.Text = "Alınacak Hareket Sayısı";
            // 
            // cbSynchronizeLastDetails
            // 
            this.cbSynchronizeLastDetails.Location = new System.Drawing.Point(2, 152);
            this.cbSynchronizeLastDetails.Name = "cbSynchronizeLastDetails";
            this.cbSynchronizeLastDetails.Size = new System.Drawing.Size(222, 20);
            this.cbSynchronizeLastDetails.TabIndex = 59;
            this.cbSynchronizeLastDetails.Text = "Extre İçin Hareket Güncellensin!";
            this.cbSynchronizeLastDetails.CheckStateChanged += new System.EventHandler(this.cbSynchronizeLastDetails_CheckStateChanged);
            // 
            // cbSynchorizeAddresses
            // 
            this.cbSynchorizeAddresses.Location = new System.Drawing.Point(2, 134);
            this.cbSynchorizeAddresses.Name = "cbSynchorizeAddresses";
            this.cbSynchorizeAddresses.Size = new System.Drawing.Size(218, 20);
            this.cbSynchorizeAddresses.TabIndex = 56;
            this.cbSynchorizeAddresses.Text = "Adres Bilgileri Güncellensin!";
            // 
            // lvRoutes
            // 
            this.lvRoutes.CheckBoxes = true;
            this.lvRoutes.Columns.Add(this.columnHeader3);
            this.lvRoutes.FullRowSelect = true;
            this.lvRoutes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvRoutes.Location = new System.Drawing.Point(0, 56);
            this.lvRoutes.Name = "lvRoutes";
            this.lvRoutes.Size = new System.Drawing.Size(221, 59);
            this.lvRoutes.TabIndex = 49;
            this.lvRoutes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Fiyatlar";
            this.columnHeader3.Width = 200;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 40);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(175, 14);
            this.label7.Text = "Rota Seçimi";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(175, 14);
            this.label6.Text = "Cari Kart Tipi";
            // 
            // cbSynchorizeCustomerBalances
            // 
            this.cbSynchorizeCustomerBalances.Location = new System.Drawing.Point(2, 116);
            this.cbSynchorizeCustomerBalances.Name = "cbSynchorizeCustomerBalances";
            this.cbSynchorizeCustomerBalances.Size = new System.Drawing.Size(218, 20);
            this.cbSynchorizeCustomerBalances.TabIndex = 25;
            this.cbSynchorizeCustomerBalances.Text = "Cari Bakiyeler Güncellensin!";
            // 
            // cbCustomerType
            // 
            this.cbCustomerType.Items.Add("Alıcı");
            this.cbCustomerType.Items.Add("Satıcı");
            this.cbCustomerType.Items.Add("Alıcı + Satıcı");
            this.cbCustomerType.Items.Add("Hepsi");
            this.cbCustomerType.Items.Add("Hiçbiri");
            this.cbCustomerType.Location = new System.Drawing.Point(0, 17);
            this.cbCustomerType.Name = "cbCustomerType";
            this.cbCustomerType.Size = new System.Drawing.Size(221, 23);
            this.cbCustomerType.TabIndex = 22;
            // 
            // tbCustomers2
            // 
            this.tbCustomers2.BackColor = System.Drawing.Color.White;
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption8);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption7);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption6);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption5);
            this.tbCustomers2.Controls.Add(this.cbCSSG8);
            this.tbCustomers2.Controls.Add(this.cbCSSG7);
            this.tbCustomers2.Controls.Add(this.cbCSSG6);
            this.tbCustomers2.Controls.Add(this.cbCSSG5);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption4);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption3);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption2);
            this.tbCustomers2.Controls.Add(this.lblCSSGCaption1);
            this.tbCustomers2.Controls.Add(this.cbCSSG4);
            this.tbCustomers2.Controls.Add(this.cbCSSG3);
            this.tbCustomers2.Controls.Add(this.cbCSSG2);
            this.tbCustomers2.Controls.Add(this.cbCSSG1);
            this.tbCustomers2.Location = new System.Drawing.Point(4, 25);
            this.tbCustomers2.Name = "tbCustomers2";
            this.tbCustomers2.Size = new System.Drawing.Size(220, 229);
            this.tbCustomers2.Text = "Cari-2";
            // 
            // lblCSSGCaption8
            // 
            this.lblCSSGCaption8.Location = new System.Drawing.Point(0, 175);
            this.lblCSSGCaption8.Name = "lblCSSGCaption8";
            this.lblCSSGCaption8.Size = new System.Drawing.Size(68, 14);
            this.lblCSSGCaption8.Text = "Firma";
            this.lblCSSGCaption8.Visible = false;
            // 
            // lblCSSGCaption7
            // 
            this.lblCSSGCaption7.Location = new System.Drawing.Point(0, 151);
            this.lblCSSGCaption7.Name = "lblCSSGCaption7";
            this.lblCSSGCaption7.Size = new System.Drawing.Size(68, 16);
            this.lblCSSGCaption7.Text = "Firma";
            this.lblCSSGCaption7.Visible = false;
            // 
            // lblCSSGCaption6
            // 
            this.lblCSSGCaption6.Location = new System.Drawing.Point(0, 129);
            this.lblCSSGCaption6.Name = "lblCSSGCaption6";
            this.lblCSSGCaption6.Size = new System.Drawing.Size(68, 14);
            this.lblCSSGCaption6.Text = "Firma";
            this.lblCSSGCaption6.Visible = false;
            // 
            // lblCSSGCaption5
            // 
            this.lblCSSGCaption5.Location = new System.Drawing.Point(0, 107);
            this.lblCSSGCaption5.Name = "lblCSSGCaption5";
            this.lblCSSGCaption5.Size = new System.Drawing.Size(68, 14);
            this.lblCSSGCaption5.Text = "Firma";
            this.lblCSSGCaption5.Visible = false;
            // 
            // cbCSSG8
            // 
            this.cbCSSG8.Location = new System.Drawing.Point(71, 173);
            this.cbCSSG8.Name = "cbCSSG8";
            this.cbCSSG8.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG8.TabIndex = 61;
            this.cbCSSG8.Visible = false;
            // 
            // cbCSSG7
            // 
            this.cbCSSG7.Location = new System.Drawing.Point(71, 150);
            this.cbCSSG7.Name = "cbCSSG7";
            this.cbCSSG7.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG7.TabIndex = 60;
            this.cbCSSG7.Visible = false;
            // 
            // cbCSSG6
            // 
            this.cbCSSG6.Location = new System.Drawing.Point(71, 127);
            this.cbCSSG6.Name = "cbCSSG6";
            this.cbCSSG6.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG6.TabIndex = 59;
            this.cbCSSG6.Visible = false;
            // 
            // cbCSSG5
            // 
            this.cbCSSG5.Location = new System.Drawing.Point(71, 104);
            this.cbCSSG5.Name = "cbCSSG5";
            this.cbCSSG5.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG5.TabIndex = 58;
            this.cbCSSG5.Visible = false;
            // 
            // lblCSSGCaption4
            // 
            this.lblCSSGCaption4.Location = new System.Drawing.Point(0, 81);
            this.lblCSSGCaption4.Name = "lblCSSGCaption4";
            this.lblCSSGCaption4.Size = new System.Drawing.Size(68, 14);
            this.lblCSSGCaption4.Text = "Firma";
            this.lblCSSGCaption4.Visible = false;
            // 
            // lblCSSGCaption3
            // 
            this.lblCSSGCaption3.Location = new System.Drawing.Point(0, 57);
            this.lblCSSGCaption3.Name = "lblCSSGCaption3";
            this.lblCSSGCaption3.Size = new System.Drawing.Size(68, 16);
            this.lblCSSGCaption3.Text = "Firma";
            this.lblCSSGCaption3.Visible = false;
            // 
            // lblCSSGCaption2
            // 
            this.lblCSSGCaption2.Location = new System.Drawing.Point(0, 35);
            this.lblCSSGCaption2.Name = "lblCSSGCaption2";
            this.lblCSSGCaption2.Size = new System.Drawing.Size(68, 14);
            this.lblCSSGCaption2.Text = "Firma";
            this.lblCSSGCaption2.Visible = false;
            // 
            // lblCSSGCaption1
            // 
            this.lblCSSGCaption1.Location = new System.Drawing.Point(0, 13);
            this.lblCSSGCaption1.Name = "lblCSSGCaption1";
            this.lblCSSGCaption1.Size = new System.Drawing.Size(68, 14);
            this.lblCSSGCaption1.Text = "Firma";
            this.lblCSSGCaption1.Visible = false;
            // 
            // cbCSSG4
            // 
            this.cbCSSG4.Location = new System.Drawing.Point(71, 79);
            this.cbCSSG4.Name = "cbCSSG4";
            this.cbCSSG4.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG4.TabIndex = 53;
            this.cbCSSG4.Visible = false;
            // 
            // cbCSSG3
            // 
            this.cbCSSG3.Location = new System.Drawing.Point(71, 56);
            this.cbCSSG3.Name = "cbCSSG3";
            this.cbCSSG3.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG3.TabIndex = 52;
            this.cbCSSG3.Visible = false;
            // 
            // cbCSSG2
            // 
            this.cbCSSG2.Location = new System.Drawing.Point(71, 33);
            this.cbCSSG2.Name = "cbCSSG2";
            this.cbCSSG2.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG2.TabIndex = 51;
            this.cbCSSG2.Visible = false;
            // 
            // cbCSSG1
            // 
            this.cbCSSG1.Location = new System.Drawing.Point(71, 10);
            this.cbCSSG1.Name = "cbCSSG1";
            this.cbCSSG1.Size = new System.Drawing.Size(150, 23);
            this.cbCSSG1.TabIndex = 50;
            this.cbCSSG1.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(168, 305);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 22);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Kapat";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSynchronizeFromWeb
            // 
            this.btnSynchronizeFromWeb.Location = new System.Drawing.Point(8, 305);
            this.btnSynchronizeFromWeb.Name = "btnSynchronizeFromWeb";
            this.btnSynchronizeFromWeb.Size = new System.Drawing.Size(66, 22);
            this.btnSynchronizeFromWeb.TabIndex = 3;
            this.btnSynchronizeFromWeb.Text = "Güncelle";
            this.btnSynchronizeFromWeb.Click += new System.EventHandler(this.btnSynchronizeFromWeb_Click);
            // 
            // plStatus
            // 
            this.plStatus.BackColor = System.Drawing.Color.DarkGray;
            this.plStatus.Controls.Add(this.panel4);
            this.plStatus.Location = new System.Drawing.Point(991, 8);
            this.plStatus.Name = "plStatus";
            this.plStatus.Size = new System.Drawing.Size(224, 232);
            this.plStatus.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.AliceBlue;
            this.panel4.Controls.Add(this.lbRecordCount);
            this.panel4.Controls.Add(this.btnCloseStatus);
            this.panel4.Controls.Add(this.pbStatus);
            this.panel4.Controls.Add(this.lbStatus);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Location = new System.Drawing.Point(2, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(220, 228);
            // 
            // lbRecordCount
            // 
            this.lbRecordCount.Location = new System.Drawing.Point(3, 167);
            this.lbRecordCount.Name = "lbRecordCount";
            this.lbRecordCount.Size = new System.Drawing.Size(213, 16);
            this.lbRecordCount.Text = "Kayıt : ... - ...";
            // 
            // btnCloseStatus
            // 
            this.btnCloseStatus.Location = new System.Drawing.Point(147, 202);
            this.btnCloseStatus.Name = "btnCloseStatus";
            this.btnCloseStatus.Size = new System.Drawing.Size(66, 22);
            this.btnCloseStatus.TabIndex = 1;
            this.btnCloseStatus.Text = "Tamam";
            this.btnCloseStatus.Click += new System.EventHandler(this.btnCloseStatus_Click);
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(4, 186);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(212, 11);
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(-1, 23);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(224, 130);
            this.lbStatus.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel3.Controls.Add(this.lbHeader);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(220, 24);
            // 
            // lbHeader
            // 
            this.lbHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbHeader.ForeColor = System.Drawing.Color.White;
            this.lbHeader.Location = new System.Drawing.Point(6, 5);
            this.lbHeader.Name = "lbHeader";
            this.lbHeader.Size = new System.Drawing.Size(202, 16);
            this.lbHeader.Text = "Veri Güncelleme";
            // 
            // plSynchronizeServer
            // 
            this.plSynchronizeServer.BackColor = System.Drawing.Color.White;
            this.plSynchronizeServer.Controls.Add(this.cbSendAll);
            this.plSynchronizeServer.Controls.Add(this.lvSyncSections);
            this.plSynchronizeServer.Controls.Add(this.lvSyncCompanies);
            this.plSynchronizeServer.Controls.Add(this.cbDeleteAfterSynchronization);
            this.plSynchronizeServer.Controls.Add(this.panel7);
            this.plSynchronizeServer.Location = new System.Drawing.Point(240, 8);
            this.plSynchronizeServer.Name = "plSynchronizeServer";
            this.plSynchronizeServer.Size = new System.Drawing.Size(224, 286);
            this.plSynchronizeServer.Visible = false;
            // 
            // cbSendAll
            // 
            this.cbSendAll.Checked = true;
            this.cbSendAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSendAll.Location = new System.Drawing.Point(5, 236);
            this.cbSendAll.Name = "cbSendAll";
            this.cbSendAll.Size = new System.Drawing.Size(183, 18);
            this.cbSendAll.TabIndex = 55;
            this.cbSendAll.Text = "Toplu Aktarım!";
            // 
            // lvSyncSections
            // 
            this.lvSyncSections.CheckBoxes = true;
            this.lvSyncSections.Columns.Add(this.columnHeader5);
            this.lvSyncSections.FullRowSelect = true;
            this.lvSyncSections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSyncSections.Location = new System.Drawing.Point(6, 100);
            this.lvSyncSections.Name = "lvSyncSections";
            this.lvSyncSections.Size = new System.Drawing.Size(221, 134);
            this.lvSyncSections.TabIndex = 53;
            this.lvSyncSections.View = System.Windows.Forms.View.Details;
            this.lvSyncSections.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSyncSections_ItemCheck);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Firma Seçimi";
            this.columnHeader5.Width = 200;
            // 
            // lvSyncCompanies
            // 
            this.lvSyncCompanies.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvSyncCompanies.CheckBoxes = true;
            this.lvSyncCompanies.Columns.Add(this.columnHeader4);
            this.lvSyncCompanies.FullRowSelect = true;
            this.lvSyncCompanies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSyncCompanies.Location = new System.Drawing.Point(6, 27);
            this.lvSyncCompanies.Name = "lvSyncCompanies";
            this.lvSyncCompanies.Size = new System.Drawing.Size(221, 70);
            this.lvSyncCompanies.TabIndex = 50;
            this.lvSyncCompanies.View = System.Windows.Forms.View.Details;
            this.lvSyncCompanies.SelectedIndexChanged += new System.EventHandler(this.lvSyncCompanies_SelectedIndexChanged);
            this.lvSyncCompanies.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSyncCompanies_ItemCheck);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Firma Seçimi";
            this.columnHeader4.Width = 200;
            // 
            // cbDeleteAfterSynchronization
            // 
            this.cbDeleteAfterSynchronization.Location = new System.Drawing.Point(5, 254);
            this.cbDeleteAfterSynchronization.Name = "cbDeleteAfterSynchronization";
            this.cbDeleteAfterSynchronization.Size = new System.Drawing.Size(183, 18);
            this.cbDeleteAfterSynchronization.TabIndex = 10;
            this.cbDeleteAfterSynchronization.Text = "Güncellenenleri Sil!";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel7.Controls.Add(this.label5);
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(352, 24);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.PeachPuff;
            this.label5.Location = new System.Drawing.Point(6, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(210, 25);
            this.label5.Text = "Güncellenecek Hareketler";
            // 
            // btnSynchronizeFromFile
            // 
            this.btnSynchronizeFromFile.Location = new System.Drawing.Point(77, 305);
            this.btnSynchronizeFromFile.Name = "btnSynchronizeFromFile";
            this.btnSynchronizeFromFile.Size = new System.Drawing.Size(66, 22);
            this.btnSynchronizeFromFile.TabIndex = 0;
            this.btnSynchronizeFromFile.Text = "Dosyadan";
            this.btnSynchronizeFromFile.Click += new System.EventHandler(this.btnSynchronizeFromFile_Click);
            // 
            // plResetData
            // 
            this.plResetData.BackColor = System.Drawing.Color.White;
            this.plResetData.Controls.Add(this.tbUpdateDocumentNo);
            this.plResetData.Controls.Add(this.label4);
            this.plResetData.Controls.Add(this.cbUpdateCurrentDocuments);
            this.plResetData.Controls.Add(this.label1);
            this.plResetData.Controls.Add(this.cbUpdateStockDocuments);
            this.plResetData.Controls.Add(this.byteLabel1);
            this.plResetData.Controls.Add(this.cbDeleteCustomers);
            this.plResetData.Controls.Add(this.label2);
            this.plResetData.Controls.Add(this.cbDeleteStocks);
            this.plResetData.Controls.Add(this.cbResetCustomerStock);
            this.plResetData.Controls.Add(this.panel2);
            this.plResetData.Controls.Add(this.clickLabel2);
            this.plResetData.Location = new System.Drawing.Point(480, 8);
            this.plResetData.Name = "plResetData";
            this.plResetData.Size = new System.Drawing.Size(240, 240);
            this.plResetData.Visible = false;
            // 
            // tbUpdateDocumentNo
            // 
            this.tbUpdateDocumentNo.Location = new System.Drawing.Point(78, 183);
            this.tbUpdateDocumentNo.Name = "tbUpdateDocumentNo";
            this.tbUpdateDocumentNo.Size = new System.Drawing.Size(127, 23);
            this.tbUpdateDocumentNo.TabIndex = 12;
            this.tbUpdateDocumentNo.GotFocus += new System.EventHandler(this.tbStockInDocumentNo_GotFocus);
            this.tbUpdateDocumentNo.LostFocus += new System.EventHandler(this.tbStockInDocumentNo_LostFocus);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(36, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 20);
            this.label4.Text = "Fiş No";
            // 
            // cbUpdateCurrentDocuments
            // 
            this.cbUpdateCurrentDocuments.Location = new System.Drawing.Point(11, 160);
            this.cbUpdateCurrentDocuments.Name = "cbUpdateCurrentDocuments";
            this.cbUpdateCurrentDocuments.Size = new System.Drawing.Size(205, 18);
            this.cbUpdateCurrentDocuments.TabIndex = 7;
            this.cbUpdateCurrentDocuments.Text = "Cari fişini güncellenebilir yap!";
            this.cbUpdateCurrentDocuments.CheckStateChanged += new System.EventHandler(this.cbUpdateCurrentDocuments_CheckStateChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(17, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 14);
            this.label1.Text = "Yeniden Güncelleme";
            // 
            // cbUpdateStockDocuments
            // 
            this.cbUpdateStockDocuments.Location = new System.Drawing.Point(11, 138);
            this.cbUpdateStockDocuments.Name = "cbUpdateStockDocuments";
            this.cbUpdateStockDocuments.Size = new System.Drawing.Size(214, 18);
            this.cbUpdateStockDocuments.TabIndex = 8;
            this.cbUpdateStockDocuments.Text = "Stok fişini güncellenebilir yap!";
            this.cbUpdateStockDocuments.CheckStateChanged += new System.EventHandler(this.cbUpdateStockDocuments_CheckStateChanged);
            // 
            // byteLabel1
            // 
            this.byteLabel1.BackColor = System.Drawing.Color.White;
            this.byteLabel1.blBackColor = System.Drawing.Color.White;
            this.byteLabel1.blForeColor = System.Drawing.Color.Red;
            this.byteLabel1.blText = "";
            this.byteLabel1.BorderColor = System.Drawing.Color.Gray;
            this.byteLabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.byteLabel1.FontName = "Tahoma";
            this.byteLabel1.FontSize = 8;
            this.byteLabel1.FontStyle = System.Drawing.FontStyle.Bold;
            this.byteLabel1.ForeColor = System.Drawing.Color.Red;
            this.byteLabel1.Location = new System.Drawing.Point(6, 128);
            this.byteLabel1.Name = "byteLabel1";
            this.byteLabel1.Size = new System.Drawing.Size(227, 86);
            this.byteLabel1.TabIndex = 9;
            this.byteLabel1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cbDeleteCustomers
            // 
            this.cbDeleteCustomers.Location = new System.Drawing.Point(10, 68);
            this.cbDeleteCustomers.Name = "cbDeleteCustomers";
            this.cbDeleteCustomers.Size = new System.Drawing.Size(200, 18);
            this.cbDeleteCustomers.TabIndex = 0;
            this.cbDeleteCustomers.Text = "Cari kartları sil!";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(16, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.Text = " Sıfırlama";
            // 
            // cbDeleteStocks
            // 
            this.cbDeleteStocks.Location = new System.Drawing.Point(10, 90);
            this.cbDeleteStocks.Name = "cbDeleteStocks";
            this.cbDeleteStocks.Size = new System.Drawing.Size(200, 18);
            this.cbDeleteStocks.TabIndex = 2;
            this.cbDeleteStocks.Text = "Stok kartlarını sil!";
            // 
            // cbResetCustomerStock
            // 
            this.cbResetCustomerStock.Location = new System.Drawing.Point(10, 46);
            this.cbResetCustomerStock.Name = "cbResetCustomerStock";
            this.cbResetCustomerStock.Size = new System.Drawing.Size(214, 18);
            this.cbResetCustomerStock.TabIndex = 3;
            this.cbResetCustomerStock.Text = "Stok cari hareket ve bakiyeleri sil!";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(352, 24);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.PeachPuff;
            this.label3.Location = new System.Drawing.Point(6, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(154, 25);
            this.label3.Text = "Bilgi Sıfırlama";
            // 
            // clickLabel2
            // 
            this.clickLabel2.BackColor = System.Drawing.Color.White;
            this.clickLabel2.blBackColor = System.Drawing.Color.White;
            this.clickLabel2.blForeColor = System.Drawing.Color.Red;
            this.clickLabel2.blText = "";
            this.clickLabel2.BorderColor = System.Drawing.Color.Gray;
            this.clickLabel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clickLabel2.FontName = "Tahoma";
            this.clickLabel2.FontSize = 8;
            this.clickLabel2.FontStyle = System.Drawing.FontStyle.Bold;
            this.clickLabel2.ForeColor = System.Drawing.Color.Red;
            this.clickLabel2.Location = new System.Drawing.Point(5, 36);
            this.clickLabel2.Name = "clickLabel2";
            this.clickLabel2.Size = new System.Drawing.Size(227, 78);
            this.clickLabel2.TabIndex = 5;
            this.clickLabel2.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // plBatteryWarning
            // 
            this.plBatteryWarning.BackColor = System.Drawing.Color.SlateBlue;
            this.plBatteryWarning.Controls.Add(this.lbBatteryWarning);
            this.plBatteryWarning.Location = new System.Drawing.Point(248, 332);
            this.plBatteryWarning.Name = "plBatteryWarning";
            this.plBatteryWarning.Size = new System.Drawing.Size(219, 40);
            this.plBatteryWarning.Visible = false;
            // 
            // lbBatteryWarning
            // 
            this.lbBatteryWarning.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbBatteryWarning.ForeColor = System.Drawing.Color.White;
            this.lbBatteryWarning.Location = new System.Drawing.Point(3, 10);
            this.lbBatteryWarning.Name = "lbBatteryWarning";
            this.lbBatteryWarning.Size = new System.Drawing.Size(213, 20);
            this.lbBatteryWarning.Text = "WIFI Etkinleştiriliyor";
            this.lbBatteryWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // BatteryTimer
            // 
            this.BatteryTimer.Enabled = true;
            this.BatteryTimer.Interval = 10000;
            this.BatteryTimer.Tick += new System.EventHandler(this.BatteryTimer_Tick);
            // 
            // BlinkTimer
            // 
            this.BlinkTimer.Interval = 500;
            this.BlinkTimer.Tick += new System.EventHandler(this.BlinkTimer_Tick);
            // 
            // LocalKeyboard
            // 
            this.LocalKeyboard.Active = true;
            this.LocalKeyboard.Location = new System.Drawing.Point(8, 329);
            this.LocalKeyboard.Name = "LocalKeyboard";
            this.LocalKeyboard.Size = new System.Drawing.Size(246, 123);
            this.LocalKeyboard.TabIndex = 7;
            this.LocalKeyboard.TabStop = false;
            this.LocalKeyboard.Text = "LocalKeyboard";
            this.LocalKeyboard.KeyboardPressed += new LorreRex.CF.OnKeyboardPressedEventHandler(this.LocalKeyboard_KeyboardPressed);
            // 
            // plLoadOrder
            // 
            this.plLoadOrder.BackColor = System.Drawing.Color.White;
            this.plLoadOrder.Controls.Add(this.cbLoadFromShippingOrder);
            this.plLoadOrder.Controls.Add(this.lvCustomerList);
            this.plLoadOrder.Controls.Add(this.cbGetAvailableProducts);
            this.plLoadOrder.Controls.Add(this.cbClearOrders);
            this.plLoadOrder.Controls.Add(this.cbLoadFromCustomer);
            this.plLoadOrder.Controls.Add(this.cbRouteList);
            this.plLoadOrder.Controls.Add(this.edOrderNo);
            this.plLoadOrder.Controls.Add(this.lblOrderNo);
            this.plLoadOrder.Controls.Add(this.cbLoadFromOrder);
            this.plLoadOrder.Controls.Add(this.label9);
            this.plLoadOrder.Controls.Add(this.cbLoadFromRoute);
            this.plLoadOrder.Controls.Add(this.byteLabel2);
            this.plLoadOrder.Controls.Add(this.panel5);
            this.plLoadOrder.Location = new System.Drawing.Point(736, 8);
            this.plLoadOrder.Name = "plLoadOrder";
            this.plLoadOrder.Size = new System.Drawing.Size(240, 266);
            this.plLoadOrder.Visible = false;
            // 
            // cbLoadFromShippingOrder
            // 
            this.cbLoadFromShippingOrder.Checked = true;
            this.cbLoadFromShippingOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLoadFromShippingOrder.Location = new System.Drawing.Point(10, 202);
            this.cbLoadFromShippingOrder.Name = "cbLoadFromShippingOrder";
            this.cbLoadFromShippingOrder.Size = new System.Drawing.Size(220, 18);
            this.cbLoadFromShippingOrder.TabIndex = 35;
            this.cbLoadFromShippingOrder.Text = "Kullanıcı sevk emrine göre!";
            // 
            // lvCustomerList
            // 
            this.lvCustomerList.CheckBoxes = true;
            this.lvCustomerList.Columns.Add(this.columnHeader6);
            this.lvCustomerList.FullRowSelect = true;
            this.lvCustomerList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvCustomerList.Location = new System.Drawing.Point(36, 154);
            this.lvCustomerList.Name = "lvCustomerList";
            this.lvCustomerList.Size = new System.Drawing.Size(193, 43);
            this.lvCustomerList.TabIndex = 31;
            this.lvCustomerList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Fiyatlar";
            this.columnHeader6.Width = 160;
            // 
            // cbGetAvailableProducts
            // 
            this.cbGetAvailableProducts.Location = new System.Drawing.Point(6, 245);
            this.cbGetAvailableProducts.Name = "cbGetAvailableProducts";
            this.cbGetAvailableProducts.Size = new System.Drawing.Size(231, 18);
            this.cbGetAvailableProducts.TabIndex = 27;
            this.cbGetAvailableProducts.Text = "Depoda mevcut olan stokları al!";
            // 
            // cbClearOrders
            // 
            this.cbClearOrders.Checked = true;
            this.cbClearOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbClearOrders.Location = new System.Drawing.Point(6, 225);
            this.cbClearOrders.Name = "cbClearOrders";
            this.cbClearOrders.Size = new System.Drawing.Size(205, 18);
            this.cbClearOrders.TabIndex = 23;
            this.cbClearOrders.Text = "Mevcut sipariş kayıtlarını sil!";
            // 
            // cbLoadFromCustomer
            // 
            this.cbLoadFromCustomer.Location = new System.Drawing.Point(9, 135);
            this.cbLoadFromCustomer.Name = "cbLoadFromCustomer";
            this.cbLoadFromCustomer.Size = new System.Drawing.Size(214, 18);
            this.cbLoadFromCustomer.TabIndex = 18;
            this.cbLoadFromCustomer.Text = "Cari Karta Göre!";
            this.cbLoadFromCustomer.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            // 
            // cbRouteList
            // 
            this.cbRouteList.Enabled = false;
            this.cbRouteList.Location = new System.Drawing.Point(36, 60);
            this.cbRouteList.Name = "cbRouteList";
            this.cbRouteList.Size = new System.Drawing.Size(188, 23);
            this.cbRouteList.TabIndex = 17;
            // 
            // edOrderNo
            // 
            this.edOrderNo.Enabled = false;
            this.edOrderNo.Location = new System.Drawing.Point(78, 108);
            this.edOrderNo.Name = "edOrderNo";
            this.edOrderNo.Size = new System.Drawing.Size(144, 23);
            this.edOrderNo.TabIndex = 12;
            this.edOrderNo.GotFocus += new System.EventHandler(this.tbStockInDocumentNo_GotFocus);
            this.edOrderNo.LostFocus += new System.EventHandler(this.tbStockInDocumentNo_LostFocus);
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.Enabled = false;
            this.lblOrderNo.Location = new System.Drawing.Point(36, 110);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(43, 20);
            this.lblOrderNo.Text = "Fiş No";
            // 
            // cbLoadFromOrder
            // 
            this.cbLoadFromOrder.Location = new System.Drawing.Point(9, 87);
            this.cbLoadFromOrder.Name = "cbLoadFromOrder";
            this.cbLoadFromOrder.Size = new System.Drawing.Size(205, 18);
            this.cbLoadFromOrder.TabIndex = 7;
            this.cbLoadFromOrder.Text = "Sipariş Fişine Göre!";
            this.cbLoadFromOrder.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(17, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(157, 14);
            this.label9.Text = "Sipariş Yükleme Kriterleri";
            // 
            // cbLoadFromRoute
            // 
            this.cbLoadFromRoute.Location = new System.Drawing.Point(9, 41);
            this.cbLoadFromRoute.Name = "cbLoadFromRoute";
            this.cbLoadFromRoute.Size = new System.Drawing.Size(214, 18);
            this.cbLoadFromRoute.TabIndex = 8;
            this.cbLoadFromRoute.Text = "Rotaya Göre!";
            this.cbLoadFromRoute.CheckStateChanged += new System.EventHandler(this.cbLoadFromRoute_CheckStateChanged);
            // 
            // byteLabel2
            // 
            this.byteLabel2.BackColor = System.Drawing.Color.White;
            this.byteLabel2.blBackColor = System.Drawing.Color.White;
            this.byteLabel2.blForeColor = System.Drawing.Color.Red;
            this.byteLabel2.blText = "";
            this.byteLabel2.BorderColor = System.Drawing.Color.Gray;
            this.byteLabel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.byteLabel2.FontName = "Tahoma";
            this.byteLabel2.FontSize = 8;
            this.byteLabel2.FontStyle = System.Drawing.FontStyle.Bold;
            this.byteLabel2.ForeColor = System.Drawing.Color.Red;
            this.byteLabel2.Location = new System.Drawing.Point(6, 32);
            this.byteLabel2.Name = "byteLabel2";
            this.byteLabel2.Size = new System.Drawing.Size(227, 191);
            this.byteLabel2.TabIndex = 9;
            this.byteLabel2.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel5.Controls.Add(this.label11);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(352, 24);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.PeachPuff;
            this.label11.Location = new System.Drawing.Point(6, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(154, 25);
            this.label11.Text = "Sipariş Yükleme";
            // 
            // plDownloadDB
            // 
            this.plDownloadDB.BackColor = System.Drawing.Color.White;
            this.plDownloadDB.Controls.Add(this.cbDownloadCompressed);
            this.plDownloadDB.Controls.Add(this.lbDownloadStatus);
            this.plDownloadDB.Controls.Add(this.pbProgress);
            this.plDownloadDB.Controls.Add(this.tbDownloadAddr);
            this.plDownloadDB.Controls.Add(this.label12);
            this.plDownloadDB.Controls.Add(this.panel6);
            this.plDownloadDB.Location = new System.Drawing.Point(480, 262);
            this.plDownloadDB.Name = "plDownloadDB";
            this.plDownloadDB.Size = new System.Drawing.Size(240, 240);
            this.plDownloadDB.Visible = false;
            // 
            // cbDownloadCompressed
            // 
            this.cbDownloadCompressed.Location = new System.Drawing.Point(13, 85);
            this.cbDownloadCompressed.Name = "cbDownloadCompressed";
            this.cbDownloadCompressed.Size = new System.Drawing.Size(212, 20);
            this.cbDownloadCompressed.TabIndex = 58;
            this.cbDownloadCompressed.Text = "Dosyayı Sıkıştırılmış Olarak Al!";
            // 
            // lbDownloadStatus
            // 
            this.lbDownloadStatus.Location = new System.Drawing.Point(4, 128);
            this.lbDownloadStatus.Name = "lbDownloadStatus";
            this.lbDownloadStatus.Size = new System.Drawing.Size(228, 20);
            this.lbDownloadStatus.Text = "Bekliyor...";
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(4, 149);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(231, 12);
            // 
            // tbDownloadAddr
            // 
            this.tbDownloadAddr.Location = new System.Drawing.Point(17, 52);
            this.tbDownloadAddr.Name = "tbDownloadAddr";
            this.tbDownloadAddr.Size = new System.Drawing.Size(211, 23);
            this.tbDownloadAddr.TabIndex = 18;
            this.tbDownloadAddr.GotFocus += new System.EventHandler(this.tbStockInDocumentNo_GotFocus);
            this.tbDownloadAddr.LostFocus += new System.EventHandler(this.tbStockInDocumentNo_LostFocus);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(16, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(132, 20);
            this.label12.Text = "Dosya Sunucu Adresi";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel6.Controls.Add(this.label15);
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(352, 24);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.PeachPuff;
            this.label15.Location = new System.Drawing.Point(6, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(154, 25);
            this.label15.Text = "DataBase Dosyasını Al";
            // 
            // frmSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.plDownloadDB);
            this.Controls.Add(this.plLoadOrder);
            this.Controls.Add(this.LocalKeyboard);
            this.Controls.Add(this.plBatteryWarning);
            this.Controls.Add(this.btnSynchronizeFromFile);
            this.Controls.Add(this.plStatus);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSynchronizeFromWeb);
            this.Controls.Add(this.plSynchronizeServer);
            this.Controls.Add(this.plResetData);
            this.Controls.Add(this.plSynchronizeTerminal);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSync";
            this.Text = "Bilgi Güncelleme";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSynchroniztion_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSynchroniztion_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSynchroniztion_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSync_KeyUp);
            this.plSynchronizeTerminal.ResumeLayout(false);
            this.tcTerminal.ResumeLayout(false);
            this.tbProducts1.ResumeLayout(false);
            this.tbProducts2.ResumeLayout(false);
            this.tbPrices.ResumeLayout(false);
            this.tbCustomers1.ResumeLayout(false);
            this.tbCustomers2.ResumeLayout(false);
            this.plStatus.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.plSynchronizeServer.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.plResetData.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.plBatteryWarning.ResumeLayout(false);
            this.plLoadOrder.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.plDownloadDB.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
