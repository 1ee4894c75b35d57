/*
 * Main window of a handheld sales and stock program, and the shared session state for the rest of
 * it. Load runs Initialize_DataBase to create or open the two SQL CE files, opens both connections
 * for the session, reads settings in Load_Configuration and calls ShowLoginDialog. After a login,
 * or straight away when the Users table is empty, CheckLicense matches bm.dat against this device
 * and builds the operations group, and ApplyUserRules enables the synchronization and
 * configuration shortcuts. A tapped shortcut goes through MainBar_ShortcutEntered, which may ask
 * for a password, into ExecuteShortcut. That method opens an operation form or loads a plugin
 * assembly and passes it the static user, currency and connection fields. Three panels (login,
 * currency rate, code or password) share the window; each one disables MainBar when shown and
 * enables it again when closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Resco.Controls.DetailView;
using Microsoft.WindowsCE.Forms;
using OpenNETCF.IO.Serial;
using Bluebird.Printer;
using GalneNiaService;
using Customers;
using Sync;

namespace NorteBex
{
    #region frmMain

    public class frmMain : System.Windows.Forms.Form
    {
        #region Object

        private delegate void SetGPSCoordinatesCallback(string strLatitude, string strLongtitude);
        private delegate void SetGPSStatusCallback(string strName, string strStatus);
        private delegate void SetGPSSignalCallback(double pdopValue);

        private System.Windows.Forms.ImageList MainImageList;
        private Resco.Controls.DetailView.DetailView dvUserLogin;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnExit;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private Resco.Controls.OutlookControls.OutlookShortcutBar MainBar;
        private Resco.Controls.DetailView.DetailView dvCurrencyInput;
        private System.Windows.Forms.Button btnCancelCurrency;
        private System.Windows.Forms.Button btnSaveCurrency;
        private System.Windows.Forms.Button btnCancelLicenseCode;
        private System.Windows.Forms.Button btnContinueLicense;
        private Resco.Controls.DetailView.DetailView dvCodeInput;
        /// <summary>
        /// Rules per user. Initialize_DataBase loads this list from Rules.Txt and replaces its text
        /// with the decrypted lines. Each line has the form "UserID-SectionID-RuleID=value".
        /// CheckSection and GetSectionPassword read the list, and ExecuteShortcut passes its whole
        /// text to the Customers plugin. The list stays null until Initialize_DataBase runs, so a
        /// rule check for any user other than 1 must not happen before that.
        /// </summary>
        public static TStringList RulesList;
        /// <summary>
        /// Module bit field of the licence record that matched this device. CheckLicense sets it
        /// only on a match, and ExecuteShortcut passes it to every Sync.dll call.
        /// </summary>
        public static long ModuleInfo = 0;
        /// <summary>
        /// Static so that the catch block in Main can still take the window out of full screen
        /// after Application.Run has thrown.
        /// </summary>
        public static FSEngine myFSEngine = new FSEngine();
        /// <summary>
        /// -1 means nobody is logged in; ShowLoginDialog sets this when the Users table is empty.
        /// CheckSection treats the value 1 as a user that holds every right.
        /// </summary>
        public static int ActiveUserID = -1;
        public static string ActiveUserName = "";
        public static int ActiveSellerID = -1;
        public static string ActiveSellerName = "";
        /// <summary>
        /// Currency IDs come from settings in Load_Configuration, and -1 means none is set.
        /// ReportCurrencyValue is read from CurrencyValues before an invoice shortcut runs.
        /// </summary>
        public static int LocalCurrencyID = -1;
        public static int ReportCurrencyID = -1;
        public static double LocalCurrencyValue = 1;
        public static double ReportCurrencyValue = 1;
        public static string LocalCurrencySymbol = "";
        public static string ReportCurrencySymbol = "";
        public static string ActiveUserAccess = "";
        public static string WebServicePass;
        public static bool WebServiceEnabled = false;
        public static bool RevenueEnabled = false;
        public static bool GPSEnabled = false;
        public static bool BatteryProtectionEnabled = false;
        /// <summary>
        /// Last three characters of the licence label, taken in CheckLicense. The value stays "000"
        /// when no label of at least three characters matched, and it is passed to every Setup.dll
        /// call.
        /// </summary>
        public static string DNCode = "000";
        public static bool TestMode = false;
        /// <summary>
        /// Load sets both flags, and every plugin call receives them. WinMobile also decides
        /// whether Bluetooth is queried at all.
        /// </summary>
        public static bool WinCE = true;
        public static bool WinMobile = true;
        public static bool isSuperUser = false;
        /// <summary>
        /// True when a file named preview.txt sits in ApplicationPath. Load checks for it once.
        /// </summary>
        public static bool isPreviewMode = false;
        public static bool isPeykanMode = false;
        public static BMServiceClient ByteWS;
        public static ByteLicense LicenseWS;
        /// <summary>
        /// Version strings passed to Sync.dll and Setup.dll.
        /// </summary>
        public static string WSVersion = "8.1.2";
        public static string DBVersion = "6.4.4-6.4.5-6.4.6-6.4.7-6.4.8-6.4.9-6.5.0-6.5.1-6.5.2-6.5.3-6.5.4-6.5.6";
        public static string ApplicationPath;
        public static SqlCeConnection DBConnection;
        public static SqlCeConnection CFGConnection;
        /// <summary>
        /// Makes sure frmMain_Paint moves the panels only on the first paint.
        /// </summary>
        public bool Painted = false;

        /// <summary>
        /// Set by btnContinueLicense once the close password is accepted. frmMain_Closing then lets
        /// the window close without asking again.
        /// </summary>
        public bool CloseNorteBex = false;

        /// <summary>
        /// Built in Load with a query that selects the GPSLOG rows whose Synchronized column is
        /// still 0.
        /// </summary>
        public DataSet LogDS;
        public SqlCeDataAdapter LogDA;

        public int LastTickCount = 0;

        public bool GPSSaved = false;
        public bool GPSStored = false;

        public bool GPSCollectData = false;
        public bool GPSCoordinate = false;
        public bool GPSPeriodically = false;
        /// <summary>
        /// Load_Configuration stores this in milliseconds: it multiplies the number of seconds in
        /// the setting by 1000.
        /// </summary>
        public int GPSCollectInterval = 0;

        public bool GPSSendData = false;
        public bool GPSSendImmediately = false;
        public bool GPSSendPeriodically = false;
        public int GPSSendInterval = 0;

        /// <summary>
        /// True only after the last communication setup returned "ConnectionOK".
        /// MainBar_ShortcutEntered then rebuilds the service client and shows the login again.
        /// </summary>
        public bool ConnectionTestOK = false;

        public bool inGPSDetection = false;
        public bool GPSDetectionCancelled = false;
        public string LastLatitude = "";
        public string LastLongitude = "";
        public double LastPDOP = 0;
        /// <summary>
        /// Name of the remote database. ExecuteDS calls send it, and Load_Configuration reads it
        /// from settings, with "ORNEK" when the setting is absent.
        /// </summary>
        public static string DBName = "";

        #endregion

        // -------------------------------------------------------------------

        #region C O N S T R U C T O R

        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

           // A first client with a fixed address. Load and a successful communication setup
           // replace it with one built from the "WebService" setting.
           string Client = "http://192.168.0.1/BMService";

            BasicHttpBinding BindingConfig = new BasicHttpBinding();
            // Raising the limit from the default of 65,536 bytes lets large DataSet answers, such
            // as the currency query in ExecuteShortcut, be received.
            BindingConfig.MaxReceivedMessageSize = int.MaxValue;

            ByteWS = new BMServiceClient(BindingConfig, new System.ServiceModel.EndpointAddress(Client));
            // Starts with the address set in the ByteLicense constructor. Load replaces Url with
            // the "LicenseService" setting.
            LicenseWS = new ByteLicense();

            // The header object stays on the proxy, so every RegisterProduct call from
            // btnContinueLicense carries these credentials.
            AuthHeader LicenseHeader = new AuthHeader();
            LicenseHeader.UserName = "<LICENSE_SERVICE_USER>";
            LicenseHeader.Password = "<LICENSE_SERVICE_PASSWORD>";
            LicenseWS.AuthHeaderValue = LicenseHeader;
            // Both connections are created without a connection string. Initialize_DataBase sets
            // the strings, so any Open before that call fails.
            DBConnection = new SqlCeConnection();
            CFGConnection = new SqlCeConnection();
        }
        #endregion

        // -------------------------------------------------------------------

        #region D I S P O S E

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}
		#endregion

        // -------------------------------------------------------------------

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the bar and three hidden panels. The groups are added in the order Operations,
        /// Synchronization, Configuration; ApplyUserRules reaches them by index 1 and 2, and
        /// CheckLicense reaches the first by the name "sgOperations", so reordering the Add calls
        /// changes which group those methods touch. The currency and code panels are placed at x
        /// 256 and 480, to the right of the 248-pixel bar, until frmMain_Paint moves them.
        /// KeyPreview lets frmMain_KeyUp see keys while a child control has focus. The operations
        /// group starts with no shortcuts; CheckLicense fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            Resco.Controls.OutlookControls.Group groupOperations = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Group groupSynchronization = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcutSynchronizePDA = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutSynchronizeServer = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutCurrencyInput = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutClearData = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutDownloadDB = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Group groupConfiguration = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcutCommunicationSetup = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutProgramSetup = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutModuleSetup = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutPrintSetup = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcutRegistration = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.DetailView.Item userNameItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemComboBox itemComboBoxUserName = new Resco.Controls.DetailView.ItemComboBox();
            Resco.Controls.DetailView.Item userPasswordLabelItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemTextBox itemTextBoxPassword = new Resco.Controls.DetailView.ItemTextBox();
            Resco.Controls.DetailView.Item currencyTypeLabelItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemComboBox itemComboBoxType = new Resco.Controls.DetailView.ItemComboBox();
            Resco.Controls.DetailView.Item currencyDateLabelItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemDateTime currencyDateItem = new Resco.Controls.DetailView.ItemDateTime();
            Resco.Controls.DetailView.Item currenycValueLabelItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemNumeric currenycValueItem = new Resco.Controls.DetailView.ItemNumeric();
            Resco.Controls.DetailView.Item licenseCodeLabelItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.Item licenseCodeTextboxItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.Item licenseCodeDescriptionItem = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemTextBox itemTextBoxLicenseCode = new Resco.Controls.DetailView.ItemTextBox();
            this.MainImageList = new System.Windows.Forms.ImageList();
            this.MainBar = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.dvUserLogin = new Resco.Controls.DetailView.DetailView();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.dvCurrencyInput = new Resco.Controls.DetailView.DetailView();
            this.btnCancelCurrency = new System.Windows.Forms.Button();
            this.btnSaveCurrency = new System.Windows.Forms.Button();
            this.dvCodeInput = new Resco.Controls.DetailView.DetailView();
            this.btnCancelLicenseCode = new System.Windows.Forms.Button();
            this.btnContinueLicense = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MainImageList
            // 
            this.MainImageList.ImageSize = new System.Drawing.Size(24, 24);
            this.MainImageList.Images.Clear();
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.MainImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            // 
            // groupOperations
            // 
            groupOperations.Name = "sgOperations";
            groupOperations.ShortcutsFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            groupOperations.ShortcutsImageList = this.MainImageList;
            groupOperations.Text = "İşlemler";
            // 
            // groupSynchronization
            // 
            groupSynchronization.Name = "sgSynchronization";
            // 
            // shortcutSynchronizePDA
            // 
            shortcutSynchronizePDA.AutoTransparent = true;
            shortcutSynchronizePDA.ImageIndex = 8;
            shortcutSynchronizePDA.Name = "scSynchronizePDA";
            shortcutSynchronizePDA.Text = "Terminali Güncelle";
            // 
            // shortcutSynchronizeServer
            // 
            shortcutSynchronizeServer.AutoTransparent = true;
            shortcutSynchronizeServer.ImageIndex = 9;
            shortcutSynchronizeServer.Name = "scSynchronizeServer";
            shortcutSynchronizeServer.Text = "Merkezi Güncelle";
            // 
            // shortcutCurrencyInput
            // 
            shortcutCurrencyInput.AutoTransparent = true;
            shortcutCurrencyInput.ImageIndex = 12;
            shortcutCurrencyInput.Name = "scCurrencyInput";
            shortcutCurrencyInput.Text = "Döviz Kur Girişi";
            // 
            // shortcutClearData
            // 
            shortcutClearData.AutoTransparent = true;
            shortcutClearData.ImageIndex = 16;
            shortcutClearData.Name = "scClearData";
            shortcutClearData.Text = "Bilgi Sıfırlama";
            // 
            // shortcutDownloadDB
            // 
            shortcutDownloadDB.AutoTransparent = true;
            shortcutDownloadDB.ImageIndex = 8;
            shortcutDownloadDB.Name = "scDownloadDB";
            shortcutDownloadDB.Text = "DataBase Dosyasını Al";
            // 
            // groupSynchronization
            // 
            groupSynchronization.Shortcuts.Add(shortcutSynchronizePDA);
            groupSynchronization.Shortcuts.Add(shortcutSynchronizeServer);
            groupSynchronization.Shortcuts.Add(shortcutCurrencyInput);
            groupSynchronization.Shortcuts.Add(shortcutClearData);
            groupSynchronization.Shortcuts.Add(shortcutDownloadDB);
            groupSynchronization.ShortcutsFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            groupSynchronization.ShortcutsImageList = this.MainImageList;
            groupSynchronization.Text = "Güncelleme";
            // 
            // groupConfiguration
            // 
            groupConfiguration.Name = "sgConfiguration";
            // 
            // shortcutCommunicationSetup
            // 
            shortcutCommunicationSetup.AutoTransparent = true;
            shortcutCommunicationSetup.ImageIndex = 10;
            shortcutCommunicationSetup.Name = "scCommunicationSetup";
            shortcutCommunicationSetup.Text = "İletişim Ayarları";
            // 
            // shortcutProgramSetup
            // 
            shortcutProgramSetup.AutoTransparent = true;
            shortcutProgramSetup.ImageIndex = 11;
            shortcutProgramSetup.Name = "scProgramSetup";
            shortcutProgramSetup.Text = "Program Ayarları";
            // 
            // shortcutModuleSetup
            // 
            shortcutModuleSetup.AutoTransparent = true;
            shortcutModuleSetup.ImageIndex = 11;
            shortcutModuleSetup.Name = "scModuleSetup";
            shortcutModuleSetup.Text = "Bölüm Ayarları";
            // 
            // shortcutPrintSetup
            // 
            shortcutPrintSetup.AutoTransparent = true;
            shortcutPrintSetup.ImageIndex = 17;
            shortcutPrintSetup.Name = "scPrintSetup";
            shortcutPrintSetup.Text = "Yazıcı Ayarları";
            // 
            // shortcutRegistration
            // 
            shortcutRegistration.AutoTransparent = true;
            shortcutRegistration.ImageIndex = 13;
            shortcutRegistration.Name = "scRegistration";
            shortcutRegistration.Text = "Lisans";
            // 
            // groupConfiguration
            // 
            groupConfiguration.Shortcuts.Add(shortcutCommunicationSetup);
            groupConfiguration.Shortcuts.Add(shortcutProgramSetup);
            groupConfiguration.Shortcuts.Add(shortcutModuleSetup);
            groupConfiguration.Shortcuts.Add(shortcutPrintSetup);
            groupConfiguration.Shortcuts.Add(shortcutRegistration);
            groupConfiguration.ShortcutsFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            groupConfiguration.ShortcutsImageList = this.MainImageList;
            groupConfiguration.Text = "Ayarlar";
            // 
            // MainBar
            // 
            this.MainBar.Groups.Add(groupOperations);
            this.MainBar.Groups.Add(groupSynchronization);
            this.MainBar.Groups.Add(groupConfiguration);
            this.MainBar.GroupsBackColor = System.Drawing.SystemColors.InactiveCaption;
            this.MainBar.GroupsFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.MainBar.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.MainBar.GroupStyle = Resco.Controls.OutlookControls.GroupStyle.ContentList;
            this.MainBar.Location = new System.Drawing.Point(0, 0);
            this.MainBar.Name = "MainBar";
            this.MainBar.SelGroupsBackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.MainBar.SelGroupsForeColor = System.Drawing.Color.PeachPuff;
            this.MainBar.ShowTitle = true;
            this.MainBar.Size = new System.Drawing.Size(248, 264);
            this.MainBar.TabIndex = 9;
            this.MainBar.Text = "NorteBex 1.2";
            this.MainBar.TitleBackColor = System.Drawing.SystemColors.ControlDark;
            this.MainBar.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.MainBar.TitleForeColor = System.Drawing.Color.PeachPuff;
            this.MainBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.MainBar_ShortcutEntered);
            this.MainBar.SelectedGroupIndexChanged += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.MainBar_SelectedGroupIndexChanged);
            // 
            // dvUserLogin
            // 
            this.dvUserLogin.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.ImageList;
            this.dvUserLogin.BackColor = System.Drawing.Color.AliceBlue;
            this.dvUserLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvUserLogin.ForeColor = System.Drawing.SystemColors.HighlightText;
            userNameItem.Enabled = false;
            userNameItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemComboBoxUserName.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.Editable;
            itemComboBoxUserName.Label = "Kullanıcı Adı";
            itemComboBoxUserName.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            itemComboBoxUserName.LabelForeColor = System.Drawing.SystemColors.Desktop;
            itemComboBoxUserName.Name = "UserName";
            itemComboBoxUserName.Style = Resco.Controls.DetailView.RescoItemStyle.Modern;
            itemComboBoxUserName.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            userPasswordLabelItem.Enabled = false;
            userPasswordLabelItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemTextBoxPassword.Label = "Kullanıcı Şifresi";
            itemTextBoxPassword.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            itemTextBoxPassword.LabelForeColor = System.Drawing.SystemColors.Desktop;
            itemTextBoxPassword.Name = "UserPassword";
            itemTextBoxPassword.PasswordChar = '*';
            itemTextBoxPassword.Style = Resco.Controls.DetailView.RescoItemStyle.Modern;
            itemTextBoxPassword.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.dvUserLogin.Items.Add(userNameItem);
            this.dvUserLogin.Items.Add(itemComboBoxUserName);
            this.dvUserLogin.Items.Add(userPasswordLabelItem);
            this.dvUserLogin.Items.Add(itemTextBoxPassword);
            this.dvUserLogin.Location = new System.Drawing.Point(11, 71);
            this.dvUserLogin.Name = "dvUserLogin";
            this.dvUserLogin.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Classic;
            this.dvUserLogin.Size = new System.Drawing.Size(216, 136);
            this.dvUserLogin.TabIndex = 8;
            this.dvUserLogin.Visible = false;
            this.dvUserLogin.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.dvUserLogin_ItemLostFocus);
            this.dvUserLogin.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.dvUserLogin_ItemGotFocus);
            this.dvUserLogin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dvUserLogin_KeyUp);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(88, 179);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(66, 23);
            this.btnLogin.TabIndex = 7;
            this.btnLogin.Text = "Tamam";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(155, 179);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 23);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "Çıkış";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // dvCurrencyInput
            // 
            this.dvCurrencyInput.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.ImageList;
            this.dvCurrencyInput.BackColor = System.Drawing.Color.AliceBlue;
            this.dvCurrencyInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvCurrencyInput.ForeColor = System.Drawing.SystemColors.HighlightText;
            currencyTypeLabelItem.Enabled = false;
            currencyTypeLabelItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemComboBoxType.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.Editable;
            itemComboBoxType.Label = "Kur Tipi";
            itemComboBoxType.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            itemComboBoxType.LabelForeColor = System.Drawing.SystemColors.Desktop;
            itemComboBoxType.Name = "CurrencyType";
            itemComboBoxType.Style = Resco.Controls.DetailView.RescoItemStyle.Modern;
            currencyDateLabelItem.Enabled = false;
            currencyDateLabelItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            currencyDateItem.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Normal;
            currencyDateItem.Label = "Kur Tarihi";
            currencyDateItem.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            currencyDateItem.LabelForeColor = System.Drawing.SystemColors.Desktop;
            currencyDateItem.Name = "CurrencyDate";
            currencyDateItem.Style = Resco.Controls.DetailView.RescoItemStyle.Modern;
            currencyDateItem.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            currenycValueLabelItem.Enabled = false;
            currenycValueLabelItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            currenycValueItem.Label = "Kur Değeri";
            currenycValueItem.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            currenycValueItem.LabelForeColor = System.Drawing.SystemColors.Desktop;
            currenycValueItem.Name = "CurrencyValue";
            currenycValueItem.Style = Resco.Controls.DetailView.RescoItemStyle.Modern;
            currenycValueItem.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.dvCurrencyInput.Items.Add(currencyTypeLabelItem);
            this.dvCurrencyInput.Items.Add(itemComboBoxType);
            this.dvCurrencyInput.Items.Add(currencyDateLabelItem);
            this.dvCurrencyInput.Items.Add(currencyDateItem);
            this.dvCurrencyInput.Items.Add(currenycValueLabelItem);
            this.dvCurrencyInput.Items.Add(currenycValueItem);
            this.dvCurrencyInput.Location = new System.Drawing.Point(256, 38);
            this.dvCurrencyInput.Name = "dvCurrencyInput";
            this.dvCurrencyInput.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Classic;
            this.dvCurrencyInput.Size = new System.Drawing.Size(216, 190);
            this.dvCurrencyInput.TabIndex = 5;
            this.dvCurrencyInput.Visible = false;
            this.dvCurrencyInput.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.dvCurrencyInput_ItemLostFocus);
            this.dvCurrencyInput.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.dvCurrencyInput_ItemGotFocus);
            this.dvCurrencyInput.ItemChanged += new Resco.Controls.DetailView.ItemEventHandler(this.dvCurrencyInput_ItemChanged);
            // 
            // btnCancelCurrency
            // 
            this.btnCancelCurrency.Location = new System.Drawing.Point(397, 197);
            this.btnCancelCurrency.Name = "btnCancelCurrency";
            this.btnCancelCurrency.Size = new System.Drawing.Size(66, 23);
            this.btnCancelCurrency.TabIndex = 3;
            this.btnCancelCurrency.Text = "Vazgeç";
            this.btnCancelCurrency.Visible = false;
            this.btnCancelCurrency.Click += new System.EventHandler(this.btnCancelCurrency_Click);
            // 
            // btnSaveCurrency
            // 
            this.btnSaveCurrency.Location = new System.Drawing.Point(328, 197);
            this.btnSaveCurrency.Name = "btnSaveCurrency";
            this.btnSaveCurrency.Size = new System.Drawing.Size(66, 23);
            this.btnSaveCurrency.TabIndex = 4;
            this.btnSaveCurrency.Text = "Sakla";
            this.btnSaveCurrency.Visible = false;
            this.btnSaveCurrency.Click += new System.EventHandler(this.btnSaveCurrency_Click);
            // 
            // dvCodeInput
            // 
            this.dvCodeInput.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.ImageList;
            this.dvCodeInput.BackColor = System.Drawing.Color.AliceBlue;
            this.dvCodeInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvCodeInput.ForeColor = System.Drawing.SystemColors.HighlightText;
            licenseCodeLabelItem.Enabled = false;
            licenseCodeLabelItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            licenseCodeTextboxItem.Enabled = false;
            licenseCodeTextboxItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            licenseCodeDescriptionItem.Enabled = false;
            licenseCodeDescriptionItem.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemTextBoxLicenseCode.Label = "Lisans Kodu";
            itemTextBoxLicenseCode.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            itemTextBoxLicenseCode.LabelForeColor = System.Drawing.SystemColors.Desktop;
            itemTextBoxLicenseCode.Name = "Code";
            itemTextBoxLicenseCode.Style = Resco.Controls.DetailView.RescoItemStyle.Modern;
            itemTextBoxLicenseCode.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.dvCodeInput.Items.Add(licenseCodeLabelItem);
            this.dvCodeInput.Items.Add(licenseCodeTextboxItem);
            this.dvCodeInput.Items.Add(licenseCodeDescriptionItem);
            this.dvCodeInput.Items.Add(itemTextBoxLicenseCode);
            this.dvCodeInput.Location = new System.Drawing.Point(480, 64);
            this.dvCodeInput.Name = "dvCodeInput";
            this.dvCodeInput.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Classic;
            this.dvCodeInput.Size = new System.Drawing.Size(216, 144);
            this.dvCodeInput.TabIndex = 2;
            this.dvCodeInput.Visible = false;
            this.dvCodeInput.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.dvLicenseCodeInput_ItemLostFocus);
            this.dvCodeInput.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.dvLicenseCodeInput_ItemGotFocus);
            // 
            // btnCancelLicenseCode
            // 
            this.btnCancelLicenseCode.Location = new System.Drawing.Point(624, 176);
            this.btnCancelLicenseCode.Name = "btnCancelLicenseCode";
            this.btnCancelLicenseCode.Size = new System.Drawing.Size(66, 23);
            this.btnCancelLicenseCode.TabIndex = 0;
            this.btnCancelLicenseCode.Text = "Vazgeç";
            this.btnCancelLicenseCode.Visible = false;
            this.btnCancelLicenseCode.Click += new System.EventHandler(this.btnCancelLicenseCode_Click);
            // 
            // btnContinueLicense
            // 
            this.btnContinueLicense.Location = new System.Drawing.Point(554, 176);
            this.btnContinueLicense.Name = "btnContinueLicense";
            this.btnContinueLicense.Size = new System.Drawing.Size(66, 23);
            this.btnContinueLicense.TabIndex = 1;
            this.btnContinueLicense.Text = "Devam";
            this.btnContinueLicense.Visible = false;
            this.btnContinueLicense.Click += new System.EventHandler(this.btnContinueLicense_Click);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(958, 312);
            this.Controls.Add(this.btnCancelLicenseCode);
            this.Controls.Add(this.btnContinueLicense);
            this.Controls.Add(this.dvCodeInput);
            this.Controls.Add(this.btnCancelCurrency);
            this.Controls.Add(this.btnSaveCurrency);
            this.Controls.Add(this.dvCurrencyInput);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.dvUserLogin);
            this.Controls.Add(this.MainBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "NorteBex";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Closed += new System.EventHandler(this.frmMain_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.ResumeLayout(false);
        }
        #endregion

        // -------------------------------------------------------------------

        #region M A I N 
        /// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main () 
		{
            // Any exception that escapes the message loop ends the program here. The message and
            // any inner message are written to Exception.txt, full screen is turned off and a
            // message box is shown.
            try
            {
                Application.Run(new frmMain());
            }
            catch (Exception exp)
            {
                TStringList tsl = new TStringList();
                tsl.Add(exp.Message);
                if (exp.InnerException != null)
                    tsl.Add(exp.InnerException.Message);
                
                // If the exception came before Initialize_DataBase set ApplicationPath, the null
                // path concatenates to nothing, and the file name "Exception.txt" is used as it
                // is.
                tsl.SaveToFile(ApplicationPath + "Exception.txt");
                tsl.Clear();
                tsl = null;
                // DoFullScreen returns without doing anything when the window is already disposed
                // or was never made full screen.
                myFSEngine.DoFullScreen(false);
                MessageBox.Show("Beklenmeyen Hata! (" + exp.Message + ")");
            }

        }
		#endregion

        // -------------------------------------------------------------------

        #region Set VISIBLE
        /// <summary>
		/// Property Form Visibility
		/// </summary>
		public static void setVisible( frmMain inForm, bool inVisible )
		{
			inForm.Visible = inVisible;
		}

        /// <summary>
        /// Only wParam 4 with lParam 1 shows a message, the warning that the printer cover is open.
        /// Every call returns 1.
        /// </summary>
        public long OnPrinterMessage(int wParam, int lParam)
        {
            switch (wParam)
            {
                case 4:
                    if (lParam == 1)
                        MessageBox.Show("Yazıcı kapağı açık");
                    break;
            }
            return 1;
        }

        #endregion

        // -------------------------------------------------------------------

        #region CLASS METODLAR

        private void replaceChar(ref string text, int index, char charToUse)
        {
            // Strings are immutable, so the text is copied to an array, one character is changed
            // and a new string is built. The index must be below text.Length or the array access
            // throws.
            char[] regChars = text.ToCharArray();
            regChars[index] = charToUse;
            text = new string(regChars);
        }

        /// <summary>
        /// Replaces with '.' every character that is not a digit, 'N', 'E', 'S', 'W' or '.'. For
        /// example, "41,0123N" becomes "41.0123N". A lower-case "n" is replaced too, because the
        /// test is case-sensitive. An empty string is returned unchanged.
        /// </summary>
        public string gpsFormatValue(string inValue)
        {
            if (inValue != "")
            {
                // The accepted characters are kept as one-character strings because Array.IndexOf
                // compares with Convert.ToString of each character.
                string[] charAccepted = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "N", "E", "S", "W", "." };
                for (short i = 0; i < inValue.Length; i++)
                    if (Array.IndexOf(charAccepted, Convert.ToString(inValue[i])) == -1)
                        replaceChar(ref inValue, i, '.');
            }
            return inValue;
        }

        /// <summary>
        /// Runs only when BMConfig.sdf has just been created. Running it on an existing file fails
        /// on the first CREATE TABLE, because the table is already there.
        /// </summary>
        private void Create_ConfigTables()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = CFGConnection;
            CFGConnection.Open();
            // config table
            cmd.CommandText = "CREATE TABLE Config" +
                              "(Section nvarchar(60), SectionKey nvarchar(60), SectionValue nvarchar(60) )";
            // Config keeps settings as Section/SectionKey/SectionValue triples, all nvarchar(60).
            // The two indexes support lookups by section and by key.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxConfig1 ON Config(Section)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxConfig2 ON Config(SectionKey)";
            cmd.ExecuteNonQuery();
            // Close DB Connection
            CFGConnection.Close();
            cmd.Dispose();
        }

        /// <summary>
        /// Schema of NorteBex.sdf. Initialize_DataBase calls it only right after creating the file.
        /// Each statement runs as its own command, so a failure partway leaves the tables made
        /// before it in place. Tables declared with IDENTITY number their rows on insert, while
        /// tables with a plain "int Primary Key" take the ID given in the insert.
        /// </summary>
        private void Create_LocalTables()
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = DBConnection;
            DBConnection.Open();
            // Products Definitions
            cmd.CommandText = "CREATE TABLE Products "+
                              "(ID int Primary Key, ProductType tinyint, CardType tinyint, OwnerID int, Code nvarchar(100), Name nvarchar(150), " +
                              "Vat float, VatRetail float, SerialInUse tinyint, WarrantyMonth tinyint, WarrantyStartType tinyint, SerialSpecialCode nvarchar(5)," +
                              "StockIn float DEFAULT 0, StockOut float DEFAULT 0,ReturnPrice float DEFAULT 0,AuthCodeID int DEFAULT -1, UseGroupPrice tinyint," +
                              "SpecialGroup1 int, SpecialGroup2 int, SpecialGroup3 int, SpecialGroup4 int, SpecialGroup5 int, SpecialGroup6 int, SpecialGroup7 int, SpecialGroup8 int, SpecialGroup9 int, SpecialGroup10 int )";
            // Products.StockIn, StockOut and ReturnPrice default to 0, and AuthCodeID defaults to
            // -1. An insert that leaves them out gets these values.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxProducts1 ON Products(Code)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxProducts2 ON Products(Name)";
            cmd.ExecuteNonQuery();

            //Grouped Product Definition
            cmd.CommandText = "CREATE TABLE GroupedProducts "+
                              "(ID int Primary Key, MainProductID int, SubProductID int, UnitID int, Quantity float, Price float, PricePercent float)";
            cmd.ExecuteNonQuery();

            // Unit Definitions
            cmd.CommandText = "CREATE TABLE Units (ProductID int, SequenceNo tinyint, UnitID int, Multiplier float,DefaultUnit tinyint)";
            // Units is keyed by ProductID plus SequenceNo, with no primary key. The composite
            // index serves lookups of a product's nth unit.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxUnits1 ON Units(UnitID)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxUnits2 ON Units(ProductID, SequenceNo)";
            cmd.ExecuteNonQuery();
            // Barcode Definitions
            cmd.CommandText = "CREATE TABLE Barcodes (ID int Primary Key, ProductID int, UnitID int, Barcode nvarchar(20))";
            // Barcodes.Barcode is indexed for scanner lookups. Barcode values are limited to 20
            // characters.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxBarcode ON Barcodes(Barcode)";
            cmd.ExecuteNonQuery();
            //Codes Table
            cmd.CommandText = "CREATE TABLE CodeFormats (ID int Primary Key, CodeType tinyint, Content tinyint, StartCode nvarchar(3),CodeLength tinyint, InfoLength tinyint, DecimalLength tinyint)";
            cmd.ExecuteNonQuery();
            // Product Group Discount
            cmd.CommandText = "CREATE TABLE DiscountGroup (ProductGroupID int, CustomerGroupID int, Discount1 float, Discount2 float, Discount3 float, Discount4 float, Discount5 float  )";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE DiscountProduct (MatrixID int, ProductID int, Discount1 float, Discount2 float, Discount3 float, Discount4 float, Discount5 float  )";
            cmd.ExecuteNonQuery();

            // Prices
            cmd.CommandText = "CREATE TABLE Prices (ID int Primary Key, PartID int, ProductID int, Type nchar(1), NameID int, CustomerID int, GroupID int, " +
                              "DefaultPrice tinyint, ProductionPrice tinyint, UnitID int, Price float, CurrencyID int, PaymentPlanID int, VatIncluded tinyint, " +
                              "StartDate datetime, FinishDate datetime, PosPriceNumber tinyint, UpdateDate datetime, " +
                              "Discount1 float, Discount2 float, Discount3 float, Discount4 float, Discount5 float )";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxPrices1 ON Prices(UnitID)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxPrices2 ON Prices(ProductID, Type)";
            cmd.ExecuteNonQuery();

            // Payment Plans
            cmd.CommandText = "CREATE TABLE PRPlans " +
                              "(ID int Primary Key, State tinyint, Type tinyint, Code nvarchar(20), Name nvarchar(40), " +
                              "AvgProduct int, AvgService int, AvgTax int )";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE PRPlanDetails " +
                              "(ID int Primary Key, PRPlanID int, Type nchar(1), Day int, Amount int, Rate int )";
            cmd.ExecuteNonQuery();
            
            // Lookups
            cmd.CommandText = "CREATE TABLE Lookups (ID int Primary Key, LookupType int, Code nvarchar(20), Information nvarchar(40) )";
            cmd.ExecuteNonQuery();

            // Currency Definitions
            cmd.CommandText = "CREATE TABLE Currencies (ID int Primary Key, Symbol nvarchar(5), Name nvarchar(30), SubSymbol nvarchar(5), SubName nvarchar(30) )";
            cmd.ExecuteNonQuery();
            // CurrencyValues holds one rate per currency and date. No constraint enforces that;
            // SetCurrencyValue keeps a single row per pair by updating the row it finds instead of
            // inserting a second one.
            cmd.CommandText = "CREATE TABLE CurrencyValues (ID int IDENTITY(1, 1) PRIMARY KEY, CurrencyID int, CurrencyDate DateTime, CurrencyValue float )";
            cmd.ExecuteNonQuery();

            // Arrest Definitions
            cmd.CommandText = "CREATE TABLE Arrests (ID int, Name nvarchar(50), Divisor tinyint, ArrestRate tinyint, RevenueRate tinyint )";
            cmd.ExecuteNonQuery();

            // Serial Tables
            cmd.CommandText = "CREATE TABLE Serials " +
                              "(ID int IDENTITY(1, 1) PRIMARY KEY, ProductID int, StoreInID int, StoreOutID int, SerialNo nvarchar(30), " +
                              " WarrantyMonth tinyint, WarrantyFirstDate DateTime, WarrantyLastDate DateTime, WarrantyFinishDate DateTime, " +
                              " WarrantyFinishState tinyint, State tinyint)";
            // Serials and SerialDetails use IDENTITY keys, so serials added on the device get
            // local IDs.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxSerials1 ON Serials(SerialNo)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxSerials2 ON Serials(ProductID)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE SerialDetails " +
                              "(ID int IDENTITY(1, 1) PRIMARY KEY, OperationType int, OperationID int, DetailID int, SerialID int, StoreID int, State tinyint)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxSerialDetails1 ON SerialDetails(SerialID)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxSerialDetails2 ON SerialDetails(OperationID)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxSerialDetails3 ON SerialDetails(DetailID)";
            cmd.ExecuteNonQuery();

            // Customer Definitions
            cmd.CommandText = "CREATE TABLE Customers " +
                              "(ID int Primary Key NOT NULL, RecordState tinyint, Code nvarchar(20), Name nvarchar(60), TaxOffice nvarchar(20), TaxNumber nvarchar(20), " +
                              "Address1 nvarchar(40), Address2 nvarchar(40), Country nvarchar(30), City nvarchar(30), County nvarchar(30), Part nvarchar(30), " +
                              "Phone1 nvarchar(30), Phone2 nvarchar(30), Fax nvarchar(30), GSM nvarchar(30), " +
                              "BuyPriceGroupID int, SellPriceGroupID int, GeneralDiscount float, " +
                              "LoanLimit float, LoanAction tinyint, CheckLimit float, CheckAction tinyint, LogUserID int,LogDate DateTime, " +
                              "BuyPRPlanID int, SellPRPlanID int,Latitude nvarchar(10), Longitude nvarchar(10), AuthCodeID int DEFAULT -1, TermDays int DEFAULT 0, " +
                              "DiscountMatrixID int, SpecialGroup1 int, SpecialGroup2 int, SpecialGroup3 int, SpecialGroup4 int, SpecialGroup5 int, " +
                              "EInvoice tinyint, CurrencyID int, SpecialArea1 nvarchar(40) )";
            // Customers.Latitude and Longitude are nvarchar(10) text, and gpsFormatValue produces
            // that kind of text.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE CurrentDetails " +
                              "(CustomerID int, EX_HAREKET_ID int, EX_ISLEM_TARIHI DateTime, EX_ISLEM_ACIKLAMASI nvarchar(100), EX_ISLEM_TIPI nvarchar(10), EX_ISLEM_TUTAR_YEREL float)";
            cmd.ExecuteNonQuery();

            // Balances
            cmd.CommandText = "CREATE TABLE Balances " +
                              "(CustomerID int, CurrencyID int, LoanTotal float DEFAULT 0, CreditTotal float DEFAULT 0  )";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxBalances1 ON Balances(CustomerID, CurrencyID)";
            cmd.ExecuteNonQuery();
            

            // Route Data
            cmd.CommandText = "CREATE TABLE RouteCard (ID int, Code nvarchar(20), Name nvarchar(60), SellerID int)";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE Routes (OrderNo int, RouteID int, SellerID int, CustomerID int, RouteDay tinyint )";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE INDEX indxRoutes1 ON Routes(SellerID, RouteDay)";
            cmd.ExecuteNonQuery();

            // Bank Table
            cmd.CommandText = "CREATE TABLE Banks (ID int Primary Key NOT NULL, Type tinyint, AccountNo nvarchar(40), CurrencyID int,Name nvarchar(60),BranchCode nvarchar(30),BranchName nvarchar(30),UsingPos tinyint,PosAccountDay tinyint)";
            cmd.ExecuteNonQuery();
            // Cash Table
            cmd.CommandText = "CREATE TABLE Cashes (ID int Primary Key NOT NULL, Code nvarchar(20),Name nvarchar(60),CurrencyID int)";
            cmd.ExecuteNonQuery();
            // User Table
            cmd.CommandText = "CREATE TABLE Users (ID int Primary Key NOT NULL, UserName nvarchar(10), NameSurname nvarchar(40), Password nvarchar(40), Access nvarchar(200))";
            // Column order matters here: ShowLoginDialog reads Users by ordinal, with 1 as
            // UserName and 3 as Password. Inserting a column before Password changes what it
            // reads.
            cmd.ExecuteNonQuery();
            // Seller Table
            cmd.CommandText = "CREATE TABLE Sellers (ID int Primary Key NOT NULL, NameSurname nvarchar(40))";
            cmd.ExecuteNonQuery();

            // Store Table
            cmd.CommandText = "CREATE TABLE Stores (ID int Primary Key NOT NULL, Code nvarchar(20), Name nvarchar(60),TaxOffice nvarchar(20), TaxNumber nvarchar(20), " +
                              "Address1 nvarchar(40), Address2 nvarchar(40), Country nvarchar(30), City nvarchar(30), County nvarchar(30), Part nvarchar(30) )";
            cmd.ExecuteNonQuery();
            // User-Store Matrix Table
            cmd.CommandText = "CREATE TABLE UserBranchStore (ID int Primary Key NOT NULL, UserID int, BranchID int, StoreID int,IsDefaultStore tinyint)";
            cmd.ExecuteNonQuery();

            // User-Auth Code Matrix Table
            cmd.CommandText = "CREATE TABLE UserAuth (ID int Primary Key NOT NULL, UserID int, AuthID int, PartID int, DocID int, IsDefaultAuthCode tinyint)";
            cmd.ExecuteNonQuery();
            
            // Company table
            cmd.CommandText = "CREATE TABLE Companies (ID int Primary Key NOT NULL, Code nvarchar(60), Name nvarchar(60), Path nvarchar(200),Server nvarchar(100), Instance nvarchar(100), Authentication tinyint, Username nvarchar(100), Password nvarchar(100))";
            cmd.ExecuteNonQuery();
            
            // Parameter Table
            cmd.CommandText = "CREATE TABLE Parameters (ID int , SectionID int, ParameterText ntext)";
            cmd.ExecuteNonQuery();

            // Operations Table
            cmd.CommandText = "CREATE TABLE Operations" +
                              "(ID int IDENTITY(1, 1) PRIMARY KEY, OperationType int, PaymentType int, RevenueID int, Synchronized tinyint, Cancelled tinyint, DocumentNo nvarchar(15), " +
                              " CustomerID int DEFAULT -1, Notes nvarchar(50), CreationDate DateTime, ShippingDate DateTime, StoreInID int DEFAULT -1, StoreOutID int DEFAULT -1, VatState tinyint DEFAULT 0, PRPlanID int DEFAULT -1, DefaultPriceID int DEFAULT -1, " +
                              " ProductTotal float DEFAULT 0, ServiceTotal float DEFAULT 0, DetailDiscountTotal float DEFAULT 0, DetailVATTotal float DEFAULT 0, " +
                              " DiscountRate1 float DEFAULT 0, DiscountTotal1 float DEFAULT 0, DiscountRate2 float DEFAULT 0, DiscountTotal2 float DEFAULT 0, " +
                              "PreTotal float DEFAULT 0, VATTotal float DEFAULT 0,\tRoundTotal float DEFAULT 0, OperationTotal float DEFAULT 0, ReportCurrency float DEFAULT 0, OperationTotalReport float DEFAULT 0," +
                              "CurrentCurrencyID int DEFAULT -1, CurrentCurrencyValue float DEFAULT 0, CurrentOperationTotal float DEFAULT 0, SpecialArea1 nvarchar(40), SpecialGroup1 int, SellerID int, ArrestID int, LogUserID int,LogDate DateTime, OrderSaveType int, AddressCode nvarchar(20), TermDate DateTime )";
            // Foreign-key style columns in Operations default to -1 and money columns default to
            // 0, so rows saved with some columns left out still hold usable values.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE Details " +
                              "(ID int IDENTITY(1, 1) PRIMARY KEY, OperationID int, OperationType int, ProcessType tinyint, " +
                              "SellerID int DEFAULT -1, StoreID int DEFAULT -1, StoreInID int DEFAULT -1, StoreOutID int DEFAULT -1, ProductID int DEFAULT -1, BarcodeID int DEFAULT -1, " +
                              "Quantity float DEFAULT 0, UnitID int DEFAULT -1, UnitSequenceNo tinyint, Multiplier1 float DEFAULT 1, Multiplier2 float DEFAULT 1, " +
                              "Multiplier3 float DEFAULT 1, Price float DEFAULT 0, PriceCurrency float DEFAULT 0, CurrencyID int DEFAULT -1, LocalCurrencyValue float DEFAULT 0, " +
                              "ReportCurrencyValue float DEFAULT 0, CurrentCurrencyValue float DEFAULT 0, CurrentCurrencyID int DEFAULT -1," +
                              "Total float DEFAULT 0, CurrencyTotal float DEFAULT 0, VATRate float DEFAULT 0, TotalBeforeVAT float DEFAULT 0, VATTotal float DEFAULT 0, " +
                              "DiscountRate1 float DEFAULT 0, DiscountTotal1 float DEFAULT 0, " +
                              "DiscountRate2 float DEFAULT 0, DiscountTotal2 float DEFAULT 0, " +
                              "DiscountRate3 float DEFAULT 0, DiscountTotal3 float DEFAULT 0, " +
                              "DiscountRate4 float DEFAULT 0, DiscountTotal4 float DEFAULT 0, " +
                              "DiscountRate5 float DEFAULT 0, DiscountTotal5 float DEFAULT 0, " +
                              "OperationDiscountTotal1 float DEFAULT 0, OperationDiscountTotal2 float DEFAULT 0, " +
                              "PRPlanID int DEFAULT -1, Cancelled tinyint DEFAULT 0, SpecialGroup1 int DEFAULT -1, SpecialGroup2 int DEFAULT -1, SpecialArea1 nvarchar(40), SpecialArea2 nvarchar(40), PacketCount int DEFAULT 0, OrderQuantity float DEFAULT 0, DifferenceQuantity float DEFAULT 0, OrderClosed tinyint DEFAULT 0, " +
                              "OrderNo nvarchar(15), OrderDate DateTime, OrderID int DEFAULT -1, OrderDetailID int DEFAULT -1, OwnerDetailID int DEFAULT -1, OwnerProductID int DEFAULT -1, " +
                              " DetailParentID int DEFAULT -1, TrackingID int DEFAULT -1, TrackingNo nvarchar(40) )";
            // Most ID columns of Details default to -1 and quantities and totals to 0. Multiplier1
            // to Multiplier3 default to 1.
            cmd.ExecuteNonQuery();
           
            cmd.CommandText = "CREATE TABLE CurrentMT(ID int IDENTITY(1, 1) PRIMARY KEY, OperationType int, Synchronized tinyint, Cancelled tinyint, " +
                              "OperationID int, DocumentNo nvarchar(15), CustomerID int DEFAULT -1, Notes nvarchar(50), CreationDate DateTime, CurrentCurrencyID int DEFAULT -1, CurrentCurrencyValue float DEFAULT 0, SellerID int, LogUserID int, LogDate DateTime )";
            // CurrentMT and CurrentDT have IDENTITY keys and default -1 currency IDs, following
            // the Operations and Details pattern.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE CurrentDT(ID int IDENTITY(1, 1) PRIMARY KEY, CurrentID int, DetailType int, ProcessType int, Total float DEFAULT 0, " +
                              "CurrencyID int DEFAULT -1, LocalCurrencyValue float DEFAULT 0, LocalTotal float DEFAULT 0, ReportCurrencyValue float DEFAULT 0, " +
                              "Cancelled tinyint DEFAULT 0, ReceiptNo nvarchar(15), BankID int, PeriodDate DateTime, ReceiptOwner tinyint )";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE SHOrder(ID int, TIP tinyint, FISNO nvarchar(15), FISTAR DateTime, FISSAAT DateTime, KDVDAHIL tinyint, KDVDAHILISK tinyint, " +
                              "CARIID int, DOVIZUSETIP tinyint, VADESI DateTime, OTPLANID int, DEPOID int, STOKTOPLAM float DEFAULT 0, HIZMETTOPLAM float DEFAULT 0, " +
                              "KALEMISKTOPLAM float DEFAULT 0, KALEMKDVTOPLAM float DEFAULT 0, ISKORAN1 float DEFAULT 0, ISKTUTAR1 float DEFAULT 0, " +
                              "ISKORAN2 float DEFAULT 0, ISKTUTAR2 float DEFAULT 0, ARATOPLAM float DEFAULT 0, FISKDVTUTARI float DEFAULT 0, GENELTOPLAM float DEFAULT 0, " +
                              "KUR_RAPOR float DEFAULT 0, GENELTOPLAM_RAPOR float DEFAULT 0, CARIADI nvarchar(60), ADRES1 nvarchar(40), ADRES2 nvarchar(40), " +
                              "ULKE nvarchar(40), SEHIR nvarchar(40), ILCE nvarchar(20), POSTAKODU nvarchar(10), VERGINO nvarchar(20), VERGIDAIRESI nvarchar(20), BASILDI tinyint, DOVIZLIHARCOUNT int, " +
                              "OZELGRUP1 int, OZELGRUP2 int, OZELGRUP3 int, OZELGRUP4 int, OZELGRUP5 int, OZELALAN1 nvarchar(40), OZELALAN2 nvarchar(40), OZELALAN3 nvarchar(40), " +
                              "OZELALAN4 nvarchar(40), OZELALAN5 nvarchar(40), PLASIYERID int, DOVIZID int, KUR_VALUE float DEFAULT 0, GENELTOPLAM_CARI float DEFAULT 0, " +
                              "ONODEMELISIPARIS tinyint, IRSALIYEID int, FATURAID int, OTVTOPLAMI float DEFAULT 0, ADRESKODU nvarchar(20))";
            // SHOrder and SHOrderDetail use Turkish column names, and their ID columns are plain
            // int with no IDENTITY, so IDs are not generated locally.
            cmd.ExecuteNonQuery();
            cmd.CommandText = "CREATE TABLE SHOrderDetail(ID int, SIRANO int, FISTIP tinyint, FISID int, FISTAR DateTime, KARTTIPI nvarchar(1), KARTID int, BARKODID int, " +
                              "MIKTAR float DEFAULT 0, BIRIMID int, BIRIM1KATSAYI float DEFAULT 0, BIRIM2KATSAYI float DEFAULT 0, BIRIM3KATSAYI float DEFAULT 0, " +
                              "FIYAT float DEFAULT 0, DFIYAT float DEFAULT 0, DOVIZID int, KUR_YEREL float DEFAULT 0, KUR_RAPOR float DEFAULT 0, TUTAR float DEFAULT 0, " +
                              "DTUTAR float DEFAULT 0, KDVORANI float DEFAULT 0, KDVMATRAHI float DEFAULT 0, KDVTUTARI float DEFAULT 0, " +
                              "ISKONTO1 float DEFAULT 0, ISKONTO2 float DEFAULT 0, ISKONTO3 float DEFAULT 0, ISKONTO4 float DEFAULT 0, ISKONTO5 float DEFAULT 0, " +
                              "ISKONTO1TUTAR float DEFAULT 0, ISKONTO2TUTAR float DEFAULT 0, ISKONTO3TUTAR float DEFAULT 0, ISKONTO4TUTAR float DEFAULT 0, ISKONTO5TUTAR float DEFAULT 0, " +
                              "FISISK1TUTAR float DEFAULT 0, FISISK2TUTAR float DEFAULT 0, OTPLANID int, VADE_TARIHI DateTime, DEPOID int, TESLIM_ED_MIKTAR float DEFAULT 0, " +
                              "TESLIMEDILDI tinyint, PLAN_TESLIM_TAR DateTime, RESERVE tinyint, OZELGRUP1 int, OZELGRUP2 int, OZELALAN1 nvarchar(40), OZELALAN2 nvarchar(40), ACIKLAMA nvarchar(100), " +
                              "OWNER_STOK_ID int, OWNER_TREE_ID int, OTVID int, OTVHARID int, OTVMATRAHI float DEFAULT 0, OTVTUTARI float DEFAULT 0, OTVINDIRIMI float DEFAULT 0 )";
            cmd.ExecuteNonQuery();
            
            // GPSLog table
            cmd.CommandText = 
                "CREATE TABLE GPSLog" +
                "(ID int IDENTITY(1, 1) PRIMARY KEY, Synchronized tinyint, SellerID int, Latitude nvarchar(10), Longitude nvarchar(10), LogDate DateTime, LogTime DateTime, Speed int,Altitude float)";
            // GPSLog rows start with Synchronized set to a value the inserting code supplies. The
            // LogDA query in Load picks those with 0.
            cmd.ExecuteNonQuery();

            // Address Table
            cmd.CommandText =
                "CREATE TABLE Addresses" +
                "(ID int, CustomerID int, Code nvarchar(20), Latitude nvarchar(10), Longitude nvarchar(10), Address1 nvarchar(40), " +
                "Address2 nvarchar(40), Country nvarchar(30), City nvarchar(30), County nvarchar(30), Part nvarchar(30))";
            cmd.ExecuteNonQuery();
            
            // Close DB Connection
            DBConnection.Close();
            cmd.Dispose();
        }

        /// <summary>
        /// Always adds to "sgOperations" with no duplicate check, so calling it twice with one name
        /// gives two entries. CheckLicense clears that group before it calls this.
        /// </summary>
        private void AddShortCut(string scName, string scText, int scImageIndex)
        {
            Resco.Controls.OutlookControls.Shortcut ShortCut = new Resco.Controls.OutlookControls.Shortcut();
            ShortCut.Name = scName;
            ShortCut.Text = scText;
            ShortCut.ImageIndex = scImageIndex;
            ShortCut.AutoTransparent = true;
            this.MainBar.Groups["sgOperations"].Shortcuts.Add(ShortCut);
        }

        /// <summary>
        /// Returns without adding when the group already has a shortcut of that name. CheckLicense
        /// never clears "sgSynchronization", so repeated licence checks would otherwise stack
        /// copies of the order-loading shortcuts there.
        /// </summary>
        private void AddShortCut(string scName, string scText, int scImageIndex, string scGroupName)
        {
            Resco.Controls.OutlookControls.Shortcut ShortCut = new Resco.Controls.OutlookControls.Shortcut();
            ShortCut.Name = scName;
            ShortCut.Text = scText;
            ShortCut.ImageIndex = scImageIndex;
            ShortCut.AutoTransparent = true;
            // The new Shortcut is built before the search and simply dropped when a match is
            // found.
            for (int i = 0; i < this.MainBar.Groups[scGroupName].Shortcuts.Count; i++)
                if (this.MainBar.Groups[scGroupName].Shortcuts[i].Name == scName) return;
            this.MainBar.Groups[scGroupName].Shortcuts.Add(ShortCut);
        }

        /// <summary>
        /// Counts the '|' characters in inStr. CheckLicense uses the count to tell a three-field
        /// licence record from a two-field one. For example, "XY-0042|&lt;hash&gt;|2050" gives 2.
        /// </summary>
        private int CharCount(string inStr, char inCh)
        {
            int res = 0;
            foreach(char ch in inStr.ToCharArray()){
                if (ch == '|')
                    res++;
            }
            return res;
        }

        /// <summary>
        /// Decides whether the active user holds a rule in a section. Callers pass RuleTypes values
        /// such as rtSee or rtAskPassword.
        /// </summary>
        public static bool CheckSection(int SectionID, int RuleID)
        {
            // Section numbers 245, 240, 260, 270, 210 and 220 are mapped to 530, 540, 560, 570,
            // 510 and 520, so both numbering schemes read the same rule keys. For example,
            // CheckSection(240, r) looks up the same key as CheckSection(540, r).
            if (SectionID  == 245)
                SectionID = 530;
            if (SectionID == 240)
                SectionID = 540;
            if (SectionID == 260)
                SectionID = 560;
            if (SectionID == 270)
                SectionID = 570;

            if (SectionID == 210)
                SectionID = 510;
            if (SectionID == 220)
                SectionID = 520;
            // User 1 holds every right except rtAskPassword, so user 1 is never asked for a
            // section or close password.
            if (ActiveUserID == 1)
            {
                if (RuleID == (int)RuleTypes.rtAskPassword)
                    return false;
                else
                    return true;
            }
            else
            {
                // Builds the key from user, section and rule joined with '-'. For user 7, section
                // 60 and rule value r, the key is "7-60-r". Only the value "1" grants the right,
                // so a missing line denies it. When nobody is logged in, the keys start with
                // "-1-".
                return (RulesList.Values(Convert.ToString(ActiveUserID) + "-" + Convert.ToString(SectionID) + "-" + Convert.ToString(RuleID)) == "1");
            }

        }

        /// <summary>
        /// Returns the password stored for the section under rule rtPassword. btnContinueLicense
        /// compares it as plain text with what was typed. User 1 gets "", but CheckSection never
        /// asks user 1 for a password, so that case is not reached from the shortcut path.
        /// </summary>
        public string GetSectionPassword(int SectionID)
        {
            if (ActiveUserID == 1)
            {
                return "";
            }
            else
            {
                return RulesList.Values(Convert.ToString(ActiveUserID) + "-" + Convert.ToString(SectionID) + "-" + Convert.ToString((int)RuleTypes.rtPassword));
            }

        }

        /// <summary>
        /// Reads bm.dat, which holds encrypted licence records joined by "|sep|", and searches for
        /// one whose holder equals the SHA-1 of the device ID plus an adapter address. On a match
        /// it applies the record's module bits and rebuilds the operations group. With no match the
        /// title shows "Hatalı Cihaz!". An empty file gives demo mode with every shortcut. Load,
        /// the login paths and a successful registration call it.
        /// </summary>
        private void CheckLicense()
        {
            // Without a usable Ethernet or Bluetooth adapter there is no device identity to match,
            // so the window is closed. frmMain_Closing may still cancel that close and ask for the
            // close password.
            if (!NetworkAdapter.EthernetAdapterAvail() && !BluetoothAdapterAvail())
            {
                MessageBox.Show("NorteBex WiFi/Bluetooth aktif olmadan çalışmamaktadır!");
                this.Close();
            }
            else
            {

                Assembly assembly = Assembly.GetExecutingAssembly();
                AssemblyName myAsName = assembly.GetName();
                this.Text = "NorteBex " + myAsName.Version.Major + "." + myAsName.Version.Minor + "." + myAsName.Version.Build + " " ;

                //Degiskenler
                string LicenseCode;
                string TempStr = "";
                string TempStr2 = "";
                string LicenseHolder;
                string MAC = "";
                long ModuleData = 0;

                // Cihazı Kontrol Et
                TempStr = FileIO.Reader(ApplicationPath + "bm.dat");
                // Empty file text means demo mode, handled in the else branch.
                if (TempStr != "")
                {
                    // Each pass takes one record off the front of TempStr. The loop ends when a
                    // record matches this device (TempStr is then set to "") or when no records
                    // remain.
                    do
                    {
                        try
                        {
                            // For "A|sep|B|sep|C", the first pass takes "A" and leaves "B|sep|C".
                            // The +5 skips the five characters of "|sep|". The last record has no
                            // separator and takes the rest.
                            if (TempStr.IndexOf("|sep|", 0) > -1)
                            {
                                LicenseCode = TempStr.Substring(0, TempStr.IndexOf("|sep|", 0));
                                TempStr = TempStr.Remove(0, TempStr.IndexOf("|sep|", 0)+5);
                            }
                            else
                            {
                                LicenseCode = TempStr;
                                TempStr = "";
                            }

                            LicenseCode = CryptoAPI.DecryptString(LicenseCode, "");

                            // A record with two or more pipes starts with a label. For example,
                            // "XY-0042|<hash>|2050" gives TempStr2 "XY-0042", holder "<hash>" and
                            // modules 2050. With one pipe, as in "<hash>|2050", there is no label,
                            // and TempStr2 keeps the label of the last record that had one.
                            if (CharCount(LicenseCode, '|') > 1)
                            {
                                TempStr2 = LicenseCode.Substring(0, LicenseCode.IndexOf("|", 0));
                                LicenseCode = LicenseCode.Remove(0, LicenseCode.IndexOf("|", 0) + 1);
                            }
                            LicenseHolder = LicenseCode.Substring(0, LicenseCode.IndexOf("|", 0));
                            LicenseCode = LicenseCode.Remove(0, LicenseCode.IndexOf("|", 0) + 1);
                            ModuleData = Convert.ToInt64(LicenseCode);
                        }
                        catch
                        {
                            // A record that fails to decrypt, split or parse leaves an empty
                            // holder and module value 0, and the loop moves on to the next record.
                            LicenseHolder = "";
                            ModuleData = 0;
                        }
                        // Bluetooth is tried first. A match empties TempStr, and the loop then
                        // stops with MAC still equal to the holder.
                        if (BluetoothAdapterAvail())
                        {
                            MAC = CryptoAPI.GenerateHash(DeviceID.GetDeviceID() + GetMacAddr(IDType.idtBluetooth));
                            if (LicenseHolder == MAC)
                                TempStr = ""; // Bluetooth üzerinden de kontrol edildi ...
                        }
                        // The Ethernet hash is tried only when the Bluetooth hash did not match,
                        // or was never computed.
                        if (LicenseHolder != MAC)
                        {
                            // Bluetooth ile ilgili uygun kayıt bulunamadı
                            if (NetworkAdapter.EthernetAdapterAvail())
                            {
                                MAC = CryptoAPI.GenerateHash(DeviceID.GetDeviceID() + GetMacAddr(IDType.idtEthernet));
                                if (LicenseHolder == MAC)
                                    TempStr = ""; // Ethernet üzerinden de kontrol edildi ...
                            }
                        }
                    }
                    while (TempStr != "");
                    // The test uses the last MAC computed in the loop, which equals the holder
                    // only when the loop stopped on a match.
                    if (LicenseHolder == MAC)
                    {
                        ModuleInfo = ModuleData;
                        this.Text = this.Text + "(" + TempStr2 + ")";
                        // DNCode takes the last three characters of the label. For "XY-0042", that
                        // is "042".
                        if (TempStr2.Length >= 3)
                            DNCode = TempStr2.Substring(TempStr2.Length - 3, 3);
                        // These flags follow bits 21, 11 and 1 of the licence, the same bits that
                        // gate the GPS and collection shortcuts below.
                        GPSEnabled = BitHelper.BitIsSet(ModuleData, 21);
                        RevenueEnabled = BitHelper.BitIsSet(ModuleData, 11);
                        WebServiceEnabled = BitHelper.BitIsSet(ModuleData, 1);

                        // Each entry needs both the rtSee right of its section and its module bit.
                        // Customers and reports need only the right, and price monitor is always
                        // added. Several sections share a bit; bit 16, for example, gates store
                        // transfer and both stock entries.
                        this.MainBar.Groups["sgOperations"].Shortcuts.Clear();
                        if (CheckSection(180, (int)RuleTypes.rtSee))
                            AddShortCut("scCustomers", "Cari Kartlar", 0);

                        if (CheckSection(10, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 2))
                                AddShortCut("scStockInventory", "Stok Sayım", 1);

                        if (CheckSection(170, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 16))
                                AddShortCut("scStoreTransfer", "Depo Nakil", 2);

                        if (CheckSection(20, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 3))
                                AddShortCut("scStockIncoming", "Araç Kabul", 2);

                        if (CheckSection(30, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 4))
                                AddShortCut("scStockOutgoing", "Araç İade", 3);
                        
                        if (CheckSection(60, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 5))
                                AddShortCut("scPurchaseInvoice", "Alış Faturası", 4);

                        if (CheckSection(80, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 12))
                                AddShortCut("scPurchaseInvoiceReturn", "A. İade Faturası", 4);

                        if (CheckSection(70, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 6))
                                AddShortCut("scSalesInvoice", "Satış Faturası", 4);

                        if (CheckSection(90, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 13))
                                AddShortCut("scSalesInvoiceReturn", "S. İade Faturası", 4);

                        if (CheckSection(100, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 17))
                                AddShortCut("scRetailInvoice", "Perakende Fatura", 4);

                        if (CheckSection(520, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 18))
                                AddShortCut("scArrestedPurchaseInvoice", "Tevkifatlı Alış", 4);

                        if (CheckSection(510, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 19))
                                AddShortCut("scArrestedSalesInvoice", "Tevkifatlı Satış", 4);

                        if (CheckSection(110, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 7))
                                AddShortCut("scPurchaseWayBill", "Alış İrsaliyesi", 5);

                        if (CheckSection(130, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 14))
                                AddShortCut("scPurchaseWayBillReturn", "Alış İade İrsaliyesi", 5);

                        if (CheckSection(120, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 8))
                                AddShortCut("scSalesWayBill", "Satış İrsaliyesi", 5);

                        if (CheckSection(140, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 15))
                                AddShortCut("scSalesWayBillReturn", "S. İade İrsaliyesi", 5);
                        
                        if (CheckSection(40, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 9))
                                AddShortCut("scPurchaseOrder", "Alış Siparişi", 6);

                        if (CheckSection(50, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 10))
                                AddShortCut("scSalesOrder", "Satış Siparişi", 6);

                        if (CheckSection(160, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 11))
                                AddShortCut("scRevenue", "Tahsilat", 7);

                        if (CheckSection(550, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 21))
                                AddShortCut("scGPS", "GPS", 19);

                        if (CheckSection(200, (int)RuleTypes.rtSee))
                            AddShortCut("scReports", "Raporlar", 15);

                        //STOK GİRİS - CIKIS ----
                        if (CheckSection(560, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 16))
                                AddShortCut("scStockIn", "Stok Giriş", 1);
                        if (CheckSection(570, (int)RuleTypes.rtSee))
                            if (BitHelper.BitIsSet(ModuleData, 16))
                                AddShortCut("scStockOut", "Stok Çıkış", 1);

                        // Bit 20 gates both receiving and shipping, and each also adds an
                        // order-loading shortcut to the synchronization group through the
                        // duplicate-checking overload.
                        if (CheckSection(530, (int)RuleTypes.rtSee))
                        {
                            if (BitHelper.BitIsSet(ModuleData, 20))
                            {
                                AddShortCut("scShippingBuy", "Mal Kabul", 18);
                                AddShortCut("scLoadOrderBuy", "Sipariş Yükle (Mal Kabul)", 6, "sgSynchronization");
                            }

                        }

                        if (CheckSection(540, (int)RuleTypes.rtSee))
                        {
                            if (BitHelper.BitIsSet(ModuleData, 20))
                            {
                                AddShortCut("scShippingSell", "Sevkiyat", 18);
                                AddShortCut("scLoadOrderSell", "Sipariş Yükle (Sevkiyat)", 6, "sgSynchronization");
                            }
                        }

                        AddShortCut("scPriceMonitor", "Fiyat Gör", 1);

                    }
                    else
                    {
                        // The whole title is replaced, version included. The operations group is
                        // not cleared here, so it keeps what it had: nothing on first start, or
                        // the previous user's entries after an earlier match.
                        this.Text = "Hatalı Cihaz! (" + TempStr2 + ")";
                    }
                }
                else
                {
                    // Demo title is, for example, "NorteBex 1.2.0 Demo". Every operation shortcut
                    // is added with no right or bit check.
                    this.Text = this.Text + "Demo";
                    this.MainBar.Groups["sgOperations"].Shortcuts.Clear();
                    AddShortCut("scCustomers", "Cari Kartlar", 0);
                    AddShortCut("scStockInventory", "Stok Sayım", 1);
                    AddShortCut("scStoreTransfer", "Depo Nakil", 2);
                    AddShortCut("scStockIncoming", "Araç Kabul", 2);
                    AddShortCut("scStockOutgoing", "Araç İade", 3);
                    AddShortCut("scPurchaseInvoice", "Alış Faturası", 4);
                    AddShortCut("scPurchaseInvoiceReturn", "A. İade Faturası", 4);
                    AddShortCut("scSalesInvoice", "Satış Faturası", 4);
                    AddShortCut("scSalesInvoiceReturn", "S. İade Faturası", 4);
                    AddShortCut("scRetailInvoice", "Perakende Fatura", 4);
                    AddShortCut("scArrestedPurchaseInvoice", "Tevkifatlı Alış", 4);
                    AddShortCut("scArrestedSalesInvoice", "Tevkifatlı Satış", 4);
                    AddShortCut("scPurchaseWayBill", "Alış İrsaliyesi", 5);
                    AddShortCut("scPurchaseWayBillReturn", "Alış İade İrsaliyesi", 5);
                    AddShortCut("scSalesWayBill", "Satış İrsaliyesi", 5);
                    AddShortCut("scSalesWayBillReturn", "S. İade İrsaliyesi", 5);
                    AddShortCut("scPurchaseOrder", "Alış Siparişi", 6);
                    AddShortCut("scSalesOrder", "Satış Siparişi", 6);
                    AddShortCut("scRevenue", "Tahsilat", 7);
                    AddShortCut("scShippingSell", "Sevkiyat", 18);
                    AddShortCut("scShippingBuy", "Mal Kabul", 18);
                    AddShortCut("scLoadOrderSell", "Sipariş Yükle (Sevkiyat)", 6, "sgSynchronization");
                    AddShortCut("scLoadOrderBuy", "Sipariş Yükle (Mal Kabul)", 6, "sgSynchronization");
                    AddShortCut("scGPS", "GPS", 19);
                    AddShortCut("scReports", "Raporlar", 15);
                    AddShortCut("scStockIn", "Stok Giriş", 1);
                    AddShortCut("scStockOut", "Stok Çıkış", 1);
                    AddShortCut("scPriceMonitor", "Fiyat Gör", 1);
                    // Groups[1] is the synchronization group. In both login paths, ApplyUserRules
                    // runs right after CheckLicense and sets this shortcut's Enabled again from
                    // section 310.
                    MainBar.Groups[1].Shortcuts["scSynchronizeServer"].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Enables or disables the fixed shortcuts of the synchronization and configuration groups
        /// from section rights. It walks each group from the last item down to index 0. The
        /// do-while reads an item before testing the count, so it relies on each group holding
        /// shortcuts, five of them from InitializeComponent. The registration shortcut is never
        /// touched, so it stays enabled.
        /// </summary>
        private void ApplyUserRules()
        {
            int ii = this.MainBar.Groups[1].Shortcuts.Count;
            Resco.Controls.OutlookControls.Shortcut sc;
            do
            {
                ii--;
                sc = this.MainBar.Groups[1].Shortcuts[ii];
                // PDA sync and database download are also allowed when nobody is logged in
                // (ActiveUserID -1). On a device with an empty Users table these shortcuts then
                // stay usable.
                if (sc.Name == "scSynchronizePDA")
                    sc.Enabled = CheckSection(300, (int)RuleTypes.rtSee) || ActiveUserID == -1;
                if (sc.Name == "scSynchronizeServer")
                    sc.Enabled = CheckSection(310, (int)RuleTypes.rtSee);
                if (sc.Name == "scCurrencyInput")
                    sc.Enabled = CheckSection(320, (int)RuleTypes.rtSee);
                if (sc.Name == "scClearData")
                    sc.Enabled = CheckSection(330, (int)RuleTypes.rtSee);
                if (sc.Name == "scLoadOrderSell")
                    sc.Enabled = CheckSection(540, (int)RuleTypes.rtSee);
                if (sc.Name == "scLoadOrderBuy") 
                    sc.Enabled = CheckSection(530, (int)RuleTypes.rtSee);
                if (sc.Name == "scDownloadDB")
                    sc.Enabled = CheckSection(300, (int)RuleTypes.rtSee) || ActiveUserID == -1;
            } while (ii > 0);

            // In the configuration group, communication setup is open to the no-login state, and
            // program, module and print setup are open to user 1. CheckSection already grants
            // rtSee to user 1.
            ii = this.MainBar.Groups[2].Shortcuts.Count;
            do
            {
                ii--;
                sc = this.MainBar.Groups[2].Shortcuts[ii];
                if (sc.Name == "scCommunicationSetup")
                    sc.Enabled = CheckSection(400, (int)RuleTypes.rtSee) || ActiveUserID == -1;
                if (sc.Name == "scProgramSetup")
                    sc.Enabled = CheckSection(410, (int)RuleTypes.rtSee) || ActiveUserID == 1;
                if (sc.Name == "scPrintSetup")
                    sc.Enabled = CheckSection(430, (int)RuleTypes.rtSee) || ActiveUserID == 1;
                if (sc.Name == "scModuleSetup")
                    sc.Enabled = CheckSection(420, (int)RuleTypes.rtSee) || ActiveUserID == 1;
            } while (ii > 0);
        }

        /// <summary>
        /// Sets ApplicationPath and loads the rule list. It creates NorteBex.sdf with its schema
        /// and BMConfig.sdf with its Config table when missing, then test-opens each database. A
        /// failed open runs SqlCeEngine.Upgrade on that file. Both connections are left closed;
        /// Load opens them right after this call.
        /// </summary>
        private void Initialize_DataBase()
        {
            // Every data file the program reads or writes by path sits next to the executable:
            // Rules.Txt, bm.dat, both .sdf files, preview.txt, nobluetooth.txt, Exception.txt and
            // Currencies.txt. The trailing backslash lets callers append a bare file name.
            ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";
            RulesList = new TStringList();
            RulesList.NameValueSeparator = '=';
            if (File.Exists(ApplicationPath + @"Rules.Txt"))
            {
                RulesList.LoadFromFile(ApplicationPath + @"Rules.Txt");
                // The file's text is replaced by its plaintext, so the list then holds the
                // "key=value" rule lines. Without the file the list stays empty and CheckSection
                // denies every right to users other than 1.
                RulesList.Text = CryptoAPI.DecryptString(RulesList.Text, "<ENCRYPTION_KEY>");
            }
            // LCID=1055 sets the database's locale for sorting and comparing.
            DBConnection.ConnectionString = @"Data Source = " + ApplicationPath + @"NorteBex.sdf; LCID=1055";
            if (!File.Exists(ApplicationPath + @"NorteBex.sdf"))
            {
                SqlCeEngine engine = new SqlCeEngine(@"Data Source = " + ApplicationPath + @"NorteBex.sdf");
                engine.CreateDatabase();
                engine.Dispose();
                Create_LocalTables();
            }
            try
            {
                DBConnection.Open();
            }
            catch (Exception exp)
            {
                // The open error is shown before the upgrade. No second open is tried here.
                MessageBox.Show(exp.Message);
                SqlCeEngine engine = new SqlCeEngine(@"Data Source = " + ApplicationPath + @"NorteBex.sdf");
                engine.Upgrade();
                engine.Dispose();
            }
            
            if(DBConnection.State == ConnectionState.Open)
                DBConnection.Close();

            CFGConnection.ConnectionString = @"Data Source = " + ApplicationPath + @"BMConfig.sdf";
            if (!File.Exists(ApplicationPath + @"BMConfig.sdf"))
            {
                SqlCeEngine engine = new SqlCeEngine(@"Data Source = " + ApplicationPath + @"BMConfig.sdf");
                engine.CreateDatabase();
                engine.Dispose();
                Create_ConfigTables();
            }
            try
            {
                CFGConnection.Open();
            }
            catch 
            {
                // veritabanini guncelle
                SqlCeEngine engine = new SqlCeEngine(@"Data Source = " + ApplicationPath + @"BMConfig.sdf");
                engine.Upgrade();
                engine.Dispose();
            }
            // Closed again, like DBConnection above, so both connections leave this method closed.
            if (CFGConnection.State == ConnectionState.Open)
                CFGConnection.Close();
        }

        /// <summary>
        /// Returns the ReturnColumn value of the CurrencyValues row with this currency and exactly
        /// this date, as a double. It gives -1 when there is no row, when the value is NULL and on
        /// any exception, so a stored -1 looks the same as a missing rate. ReturnColumn is placed
        /// in the SQL text as it is; callers pass "ID" or "CurrencyValue". Callers pass
        /// DateTime.Now.Date or a picker date, so stored dates must carry no time of day to match.
        /// </summary>
        public static double GetCurrencyValue(int CurrencyID, DateTime CurrencyDate, string ReturnColumn)
        {
            object tmpVal;
            double tmpVal2 = -1;
            try
            {
                string sQry;
                sQry = "SELECT " + ReturnColumn + " FROM CurrencyValues WHERE (CurrencyID = ?) AND (CurrencyDate = ?)";
                SqlCeParameter[] pList = { new SqlCeParameter("CurrencyID", CurrencyID),
                                            new SqlCeParameter("CurrencyDate", CurrencyDate)};
                tmpVal = DB.ExecuteScalar(sQry, pList);
                if ((tmpVal != null) && (tmpVal != System.DBNull.Value))
                    tmpVal2 = Convert.ToDouble(tmpVal);
            }
            catch
            {
                tmpVal2 = -1;
            }

            return tmpVal2;
        }

        /// <summary>
        /// Insert-or-update on the pair (currency, date). It asks GetCurrencyValue for the row's
        /// ID: -1 inserts a new row, and anything else updates that row. For example, (3, today,
        /// 34.5) inserts, and a later (3, today, 35.1) overwrites the same row. DBConnection must
        /// already be open.
        /// </summary>
        public static void SetCurrencyValue(int CurrencyID, DateTime CurrencyDate, double CurrencyValue)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = DBConnection;
            double rID = GetCurrencyValue(CurrencyID, CurrencyDate, "ID");
            if (rID == -1)
            {
                cmd.CommandText = "INSERT INTO CurrencyValues (CurrencyID, CurrencyDate, CurrencyValue) VALUES ( ?, ?, ? )";
                // SQL CE uses positional '?' markers, so parameters are matched by the order they
                // are added, not by name.
                cmd.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                cmd.Parameters.Add("@CurrencyDate", SqlDbType.DateTime, 8, "CurrencyDate");
                cmd.Parameters.Add("@CurrencyValue", SqlDbType.Float, 8, "CurrencyValue");
                cmd.Parameters["@CurrencyID"].Value = CurrencyID;
                cmd.Parameters["@CurrencyDate"].Value = CurrencyDate;
                cmd.Parameters["@CurrencyValue"].Value = CurrencyValue;
            }
            else
            {
                cmd.CommandText = "UPDATE CurrencyValues SET CurrencyID = ?, CurrencyDate = ?, CurrencyValue = ? WHERE (ID = ?)";
                cmd.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                cmd.Parameters.Add("@CurrencyDate", SqlDbType.DateTime, 8, "CurrencyDate");
                cmd.Parameters.Add("@CurrencyValue", SqlDbType.Float, 8, "CurrencyValue");
                cmd.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                cmd.Parameters["@CurrencyID"].Value = CurrencyID;
                cmd.Parameters["@CurrencyDate"].Value = CurrencyDate;
                cmd.Parameters["@CurrencyValue"].Value = CurrencyValue;
                // The ID comes back from GetCurrencyValue as a double and is passed to an Int
                // parameter.
                cmd.Parameters["@ID"].Value = rID;
            }
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // The command is disposed even when the statement fails. The exception still
                // reaches the caller.
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Reads the default seller, the local and report currencies, the remote database name and
        /// the GPS options. It fills the currency-type combo from the Currencies table. Load calls
        /// it once, and ExecuteShortcut calls it again after program or module setup. DBConnection
        /// must be open for the reader.
        /// </summary>
        private void Load_Configuration()
        {
            try
            {
                // Each numeric setting sits in its own try block. A bad value falls back to -1 and
                // an empty name instead of stopping the method.
                ActiveSellerID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultSellerID", "-1"));
                ActiveSellerName = AppSettings.ReadSettingValue("Configuration", "DefaultSellerName", "");
            }
            catch
            {
                ActiveSellerID = -1;
                ActiveSellerName = "";
            }

            try
            {
                LocalCurrencyID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "LocalCurrencyID", "-1"));
                LocalCurrencySymbol = AppSettings.ReadSettingValue("Configuration", "LocalCurrencyName", "");
            }
            catch
            {
                LocalCurrencyID = -1;
                LocalCurrencySymbol = "";
            }

            try
            {
                // Profile value 35 is also the currency that MainBar_ShortcutEntered gives a rate
                // of 1 when profile value 22 is not "1".
                ReportCurrencyID = Convert.ToInt32(GetProfileValue.GetValue(35, "-1"));
            }
            catch
            {
                ReportCurrencyID = -1;
            }

            Resco.Controls.DetailView.ItemComboBox ICmBox = (Resco.Controls.DetailView.ItemComboBox)this.dvCurrencyInput.Items["CurrencyType"];
            ICmBox.Clear();

            System.Collections.ArrayList currList = new System.Collections.ArrayList();
            SqlCeDataReader rdr;
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = DBConnection;
            cmd.CommandText = "Select ID, Name from Currencies";
            rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // The local currency is left out, so the rate panel only offers the other
                // currencies.
                if (rdr.GetInt32(0) != LocalCurrencyID)
                    currList.Add(new CurrencyItem(rdr.GetInt32(0), rdr.GetString(1)));
            }
            rdr.Dispose();
            cmd.Dispose();
            // The combo shows Name and returns Id, both properties of CurrencyItem.
            ICmBox.DataSource = currList;
            ICmBox.DisplayMember = "Name";
            ICmBox.ValueMember = "Id";

            this.dvCurrencyInput.Items["CurrencyValue"].Label = "Kur Değerini Giriniz";
            DBName = AppSettings.ReadSettingValue("Configuration", "DBName", "ORNEK");
            // These conversions sit outside any try block. A setting whose text is not
            // "True"/"False", or not an integer, throws out of the method.
            GPSCollectData = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSCollectData", "False"));
            GPSCoordinate = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSCoordinate", "True"));
            GPSPeriodically = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSPeriodically", "False"));
            // For example, "30" becomes 30000 milliseconds. GPSSendInterval below is computed the
            // same way.
            GPSCollectInterval = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "neGPSCollectInterval", "30")) * 1000;
            
            GPSSendData = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSSendData", "False"));
            GPSSendImmediately = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSSendImmediately", "True"));
            GPSSendPeriodically = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSSendPeriodically", "False"));
            GPSSendInterval = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "neGPSSendInterval", "30")) * 1000;
        }
        
        /// <summary>
        /// With rows in Users, it fills the user combo, preselects the last user name, disables the
        /// bar and shows the login panel. With no rows, it runs in no-login mode: user and seller
        /// are reset, the configuration group is selected, and the licence and rules are applied at
        /// once.
        /// </summary>
        private void ShowLoginDialog()
        {
            SqlCeDataReader rdr;
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = DBConnection;
            Resco.Controls.DetailView.ItemComboBox ICmBox = (Resco.Controls.DetailView.ItemComboBox)this.dvUserLogin.Items["UserName"];
            ICmBox.Clear();

            System.Collections.ArrayList userList = new System.Collections.ArrayList();

            cmd.CommandText = "Select * from Users";
            rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // Reads by ordinal: 1 is UserName and 3 is Password, in the column order set in
                // Create_LocalTables. GetString throws when either column holds NULL.
                userList.Add(new MobileUser(rdr.GetString(1), rdr.GetString(3)));
            }


            if (userList.Count > 0)
            {
                // ValueMember "UserPassword" makes the combo's Value the stored password, which
                // btnLogin_Click compares with what was typed.
                ICmBox.DataSource = userList;
                ICmBox.DisplayMember = "UserName";
                ICmBox.ValueMember = "UserPassword";
                ((Resco.Controls.DetailView.Item)ICmBox).Text = AppSettings.ReadSettingValue("StartUp", "LastUserName", "");
                MainBar.SelectedIndex = 0;
                this.MainBar.Enabled = false;
                this.btnLogin.Visible = true;
                this.btnExit.Visible = true;
                this.dvUserLogin.Visible = true;
            }
            else
            {
                ActiveUserID = -1;
                ActiveSellerID = -1;
                ActiveSellerName = "";
                MainBar.SelectedIndex = 2;
                MainBar.Enabled = true;
                this.dvUserLogin.Visible = false;
                this.btnLogin.Visible = false;
                this.btnExit.Visible = false;
                this.MainBar.Enabled = true;
                CheckLicense();
                ApplyUserRules();
            }
            // The reader stays open until after the panel or licence work above, and is disposed
            // only here.
            rdr.Dispose();
            cmd.Dispose();
        }
        #endregion

        // -------------------------------------------------------------------

        #region FORM EVENTS

        private void frmMain_Load(object sender, System.EventArgs e)
        {
                // Clears the GPS detection flags before any other setup.
                inGPSDetection = false;
                GPSDetectionCancelled = false;

                // Cihaz seçimi yapsın
                WinCE = true;

                // Pocket PC and Smartphone set WinMobile to true, and HPC sets it to false. Any
                // other platform shows a message, but start-up goes on with WinMobile still true
                // from its initializer.
                switch (Microsoft.WindowsCE.Forms.SystemSettings.Platform)
                {
                    case Microsoft.WindowsCE.Forms.WinCEPlatform.Pocket_PC:
                        WinMobile = true;
                        break;
                    case Microsoft.WindowsCE.Forms.WinCEPlatform.Smartphone:
                        WinMobile = true;
                        break;
                    case Microsoft.WindowsCE.Forms.WinCEPlatform.HPC:
                        WinMobile = false;
                        break;
                    default:
                        MessageBox.Show("Cihaz Tipi Tanımlanamadı!");
                        break;
                }

                // The adapter test is repeated from CheckLicense. Without either adapter the
                // window closes before any database is touched.
                if (!NetworkAdapter.EthernetAdapterAvail() && !BluetoothAdapterAvail())
                {
                    MessageBox.Show("NorteBex WiFi/Bluetooth aktif olmadan çalışmamaktadır!");
                    this.Close();
                }
                else
                {

                    // WinCE was set to true just above, so this block always runs. Full screen is
                    // used only on devices that are not Windows Mobile.
                    if (WinCE) 
                    { 
                        this.FormBorderStyle = FormBorderStyle.FixedSingle;  
                        if (!WinMobile)
                        {
                            myFSEngine.InitFullScreen();
                            myFSEngine.DoFullScreen(true);
                        }
                        // Maximized first, then back to Normal on Windows Mobile devices.
                        this.WindowState = FormWindowState.Maximized;
                        if (WinMobile)
                            this.WindowState = FormWindowState.Normal;
                    }


                    // Initialize_DataBase leaves both connections closed and with their connection
                    // strings set. They are opened here and stay open for the whole session, are
                    // handed to every plugin, and are closed in frmMain_Closed.
                    Initialize_DataBase();
                    DBConnection.Open();
                    CFGConnection.Open();


                    string Client = "http://" + AppSettings.ReadSettingValue("Configuration", "WebService", "192.168.0.1") + "/BMService";

                    BasicHttpBinding BindingConfig = new BasicHttpBinding();
                    BindingConfig.MaxReceivedMessageSize = int.MaxValue;

                    ByteWS = new BMServiceClient(BindingConfig, new System.ServiceModel.EndpointAddress(Client));
                    WebServicePass = AppSettings.ReadSettingValue("Configuration", "WebServicePass", "");
                    // The licence address can be changed in settings without a new build.
                    LicenseWS.Url = AppSettings.ReadSettingValue("Configuration", "LicenseService", "http://licensing.example/ByteLicenseWS/ByteLicense.asmx");

                    LogDS = new DataSet();
                    LogDA = new SqlCeDataAdapter();
                    LogDA.SelectCommand = new SqlCeCommand();
                    LogDA.SelectCommand.Connection = DBConnection;
                    LogDA.SelectCommand.CommandText = "SELECT * FROM GPSLOG WHERE Synchronized = 0";

                    // Load_Configuration needs the open DBConnection for the currency list, and
                    // ShowLoginDialog needs it for the Users table.
                    Load_Configuration();
                    ShowLoginDialog();
                }

                // This runs even when the adapter check above has already closed the window.
                isPreviewMode = File.Exists(ApplicationPath + @"preview.txt");
                
                if (TestMode)
                    this.Text = "Test Mode";
        }

        #endregion

        // -------------------------------------------------------------------

        #region SHORTCUT BAR

        private void MainBar_SelectedGroupIndexChanged(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
            // The bar's caption shows the name of the group just selected, replacing "NorteBex
            // 1.2".
            this.MainBar.Text = this.MainBar.Groups[e.GroupIndex].Text;
        }

        /// <summary>
        /// True when UserBranchStore has any row for this user and store. Both IDs are integers
        /// written into the SQL text.
        /// </summary>
        private bool isUserGrantedOnStore(int UserID, int StoreID)
        {
            return DB.ExecuteScalar("SELECT ID FROM UserBranchStore WHERE (UserID  = " + Convert.ToString(UserID) + ") AND (StoreID = " + Convert.ToString(StoreID) + ")") != null;
        }

        /// <summary>
        /// Checks the password of the selected user, then records the user and checks that the user
        /// may work in the default store. If not, it opens program setup once and checks again. If
        /// the store is granted, the licence and rules are applied; if not, the window is closed.
        /// </summary>
        private void btnLogin_Click(object sender, System.EventArgs e)
        {
            Resco.Controls.DetailView.ItemComboBox ICmBox = (Resco.Controls.DetailView.ItemComboBox)this.dvUserLogin.Items["UserName"];
            if (ICmBox.SelectedIndex == -1)
                MessageBox.Show("Bir Kullanıcı Seçiniz!");
            else
            {
                // The stored password is trimmed and the typed one is upper-cased, so typed "abc"
                // matches a stored "ABC " but not a stored "abc". isSuperUser skips the
                // comparison.
                if (isSuperUser || ((ICmBox.Value).ToString().Trim() == dvUserLogin.Items["UserPassword"].Text.ToUpper()))
                {
                    AppSettings.WriteSettingValue("StartUp", "LastUserName", dvUserLogin.Items["UserName"].Text);
                    this.dvUserLogin.Visible = false;
                    this.btnLogin.Visible = false;
                    this.btnExit.Visible = false;
                    this.MainBar.Enabled = true;
                    // The combo is editable, so an empty name skips the lookup and leaves
                    // ActiveUserID as it was.
                    if (dvUserLogin.Items["UserName"].Text != "")
                    {
                        // Convert.ToInt32 turns a null scalar into 0 rather than throwing.
                        ActiveUserID = Convert.ToInt32(DB.ExecuteScalar("SELECT ID FROM Users WHERE UserName = ?",
                            new SqlCeParameter[] { new SqlCeParameter("UserName", dvUserLogin.Items["UserName"].Text) }));
                        ActiveUserName = dvUserLogin.Items["UserName"].Text;
                        ActiveUserAccess = (string)DB.ExecuteScalar("SELECT Access FROM Users WHERE UserName = ?",
                            new SqlCeParameter[] { new SqlCeParameter("UserName", dvUserLogin.Items["UserName"].Text) });
                        
                    }
                    // The default store setting is read as an integer, with -1 when absent. A user
                    // with no grant for that store is sent to program setup, where it can be
                    // changed.
                    if (!isUserGrantedOnStore(ActiveUserID, Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"))))
                    {
                        MessageBox.Show("Giriş Yapılan Kullanıcı İçin Program Ayarlarını Yapınız!");
                        ExecuteShortcut("scProgramSetup");
                    }

                    // The second check sees any change made in program setup. If it still fails,
                    // the window closes, subject to frmMain_Closing.
                    if (isUserGrantedOnStore(ActiveUserID, Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"))))
                    {
                        CheckLicense();
                        ApplyUserRules();
                    }
                    else
                        this.Close();
                }
                else
                {
                    MessageBox.Show("Girilen Şifre Hatalı!");
                }
            }

        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A combo item drops its list open on focus. The password item shows the soft keyboard,
        /// and failures of the input panel are swallowed.
        /// </summary>
        private void dvUserLogin_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            if(e.item is Resco.Controls.DetailView.ItemComboBox)
            {
                ((Resco.Controls.DetailView.ItemComboBox)(e.item)).DroppedDown = true;
                
            }
            else
                try
                {
                    if (e.Name == "UserPassword") inputPanel.Enabled = true;
                }
                catch
                {
                }
        }

        /// <summary>
        /// The keyboard is hidden only when the password item loses focus.
        /// </summary>
        private void dvUserLogin_ItemLostFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            try
            {
                if (e.Name == "UserPassword") inputPanel.Enabled = false;
            }
            catch
            {
            }
        }

        private void dvUserLogin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter on the password item acts like pressing the login button.
            if ((this.dvUserLogin.SelectedItem.Name == "UserPassword") && (e.KeyCode == Keys.Enter))
            {
                this.btnLogin.Focus();
                this.btnLogin_Click(this.btnLogin, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs one shortcut by name. Operation shortcuts open frmProductOperation, or frmRevenue
        /// for collection, modally with the matching OpType. Other shortcuts load Customers.dll,
        /// Sync.dll, Setup.dll or Reports.dll, create the named type and call its DoAction with a
        /// positional argument array that must match that method's parameter list. The first
        /// argument picks the action in Sync.dll (0, 1, 2, 5 or a SynchronizationType value) and in
        /// Setup.dll (0 to 3). Any form it opened is disposed at the end.
        /// </summary>
        private void ExecuteShortcut(string ItemName)
        {
            frmProductOperation frm = null;
            frmRevenue frm1 = null;
            Cursor.Current = Cursors.WaitCursor;
            System.AppDomain TempDomain;
            Assembly TempAssembly;
            System.Type TempType;
            Object TempObj;
            MethodInfo mi;
            string tmpDocNo = "";

            switch (ItemName)
            {

                case "scCustomers":
                    // The file name is relative, so Assembly.LoadFrom resolves it against the
                    // current directory rather than ApplicationPath.
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Customers.dll");

                    TempType = TempAssembly.GetType("Customers.CustomersForm");

                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    mi.Invoke(TempObj, new object[] { ApplicationPath, ActiveUserAccess, RulesList.Text, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    break;
                case "scStockInventory":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opStockInventory;
                    frm.ShowDialog();
                    break;
                case "scStockIn":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opStockIn;
                    frm.ShowDialog();
                    break;
                case "scStockOut":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opStockOut;
                    frm.ShowDialog();
                    break;
                case "scStoreTransfer":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opStoreTransfer;
                    frm.ShowDialog();
                    break;
                case "scStockIncoming":
                    // Vehicle accept and vehicle return open only when AccessCodes.IsAllowed
                    // passes with these fixed arguments. Otherwise "Yetkiniz Yok!" is shown.
                    if (AccessCodes.IsAllowed(11002, 70, 'S'))
                    {
                        frm = new frmProductOperation();
                        frm.Owner = this;
                        frm.OpType = OperationType.opStockAccept;
                        frm.ShowDialog();
                    }
                    else
                        MessageBox.Show("Yetkiniz Yok!");
                    break;
                case "scStockOutgoing":
                    if (AccessCodes.IsAllowed(11002, 70, 'S'))
                    {
                        frm = new frmProductOperation();
                        frm.Owner = this;
                        frm.OpType = OperationType.opStockReturn;
                        frm.ShowDialog();
                    }
                    else
                        MessageBox.Show("Yetkiniz Yok!");
                    break;
                case "scPurchaseInvoice":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opPurchaseInvoice;
                    frm.ShowDialog();
                    break;
                case "scPurchaseInvoiceReturn":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opPurchaseInvoiceReturn;
                    frm.ShowDialog();
                    break;
                case "scSalesInvoice":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opSalesInvoice;
                    frm.ShowDialog();
                    break;
                case "scSalesInvoiceReturn":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opSalesInvoiceReturn;
                    frm.ShowDialog();
                    break;
                case "scRetailInvoice":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opRetailInvoice;
                    frm.ShowDialog();
                    break;
                case "scArrestedPurchaseInvoice":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opArrestedPurchaseInvoice;
                    frm.ShowDialog();
                    break;
                case "scArrestedSalesInvoice":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opArrestedSalesInvoice;
                    frm.ShowDialog();
                    break;
                case "scPurchaseWayBill":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opPurchaseWayBill;
                    frm.ShowDialog();
                    break;
                case "scPurchaseWayBillReturn":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opPurchaseWayBillReturn;
                    frm.ShowDialog();
                    break;
                case "scSalesWayBill":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opSalesWayBill;
                    frm.ShowDialog();
                    break;
                case "scSalesWayBillReturn":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opSalesWayBillReturn;
                    frm.ShowDialog();
                    break;
                case "scPurchaseOrder":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opPurchaseOrder;
                    frm.ShowDialog();
                    break;
                case "scSalesOrder":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opSalesOrder;
                    frm.ShowDialog();
                    break;
                case "scRevenue":
                    frm1 = new frmRevenue();
                    frm1.Owner = this;
                    frm1.OpType = OperationType.opRevenue;
                    frm1.PrType = CurrentProcessType.cprCredit;
                    frm1.ShowDialog();
                    break;
                case "scPriceMonitor":
                    frm = new frmProductOperation();
                    frm.Owner = this;
                    frm.OpType = OperationType.opPriceMonitor;
                    frm.ShowDialog();
                    break;
                case "scSynchronizePDA":

                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Sync.dll");
                    TempType = TempAssembly.GetType("Sync.SyncForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    // A non-empty string returned by the sync is a document number. It opens a
                    // stock accept form for that document with OwnedBySync set and no Owner.
                    // Database download handles its result the same way.
                    tmpDocNo = (string)mi.Invoke(TempObj, new object[] { 0, ApplicationPath, ActiveUserAccess, ActiveSellerName, WSVersion, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, BatteryProtectionEnabled, ModuleInfo, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);

                    TempDomain = null;

                    if (tmpDocNo != "")
                    {
                        frm = new frmProductOperation();
                        frm.OwnedBySync = true;
                        frm.DocNo = tmpDocNo;
                        frm.OpType = OperationType.opStockAccept;
                        frm.ShowDialog();
                    }

                    break;

                case "scSynchronizeServer":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Sync.dll");
                    TempType = TempAssembly.GetType("Sync.SyncForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    mi.Invoke(TempObj, new object[] { 1, ApplicationPath, ActiveUserAccess, ActiveSellerName, WSVersion, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, BatteryProtectionEnabled, ModuleInfo, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    TempDomain = null;
                    break;
                case "scClearData":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Sync.dll");
                    TempType = TempAssembly.GetType("Sync.SyncForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    mi.Invoke(TempObj, new object[] { 2, ApplicationPath, ActiveUserAccess, ActiveSellerName, WSVersion, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, BatteryProtectionEnabled, ModuleInfo, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    break;
                case "scLoadOrderSell":
                case "scLoadOrderBuy":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Sync.dll");
                    TempType = TempAssembly.GetType("Sync.SyncForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    if (ItemName == "scLoadOrderSell")
                        mi.Invoke(TempObj, new object[] { (int)SynchronizationType.stLoadOrderSell, ApplicationPath, ActiveUserAccess, ActiveSellerName, WSVersion, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, BatteryProtectionEnabled, ModuleInfo, DBConnection, CFGConnection });
                    else
                        mi.Invoke(TempObj, new object[] { (int)SynchronizationType.stLoadOrderBuy, ApplicationPath, ActiveUserAccess, ActiveSellerName, WSVersion, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, BatteryProtectionEnabled, ModuleInfo, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);

                    break;

                case "scDownloadDB":

                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Sync.dll");
                    TempType = TempAssembly.GetType("Sync.SyncForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    tmpDocNo = (string)mi.Invoke(TempObj, new object[] { 5, ApplicationPath, ActiveUserAccess, ActiveSellerName, WSVersion, ActiveUserID, ActiveSellerID, LocalCurrencyID, WinCE, WinMobile, isPreviewMode, TestMode, BatteryProtectionEnabled, ModuleInfo, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);

                    if (tmpDocNo != "")
                    {
                        frm = new frmProductOperation();
                        frm.OwnedBySync = true;
                        frm.DocNo = tmpDocNo;
                        frm.OpType = OperationType.opStockAccept;
                        frm.ShowDialog();
                    }

                    break;

                case "scCurrencyInput":
                    // Yes fetches the latest rates from the service into Currencies.txt. No, the
                    // default button, opens the manual rate panel dated today.
                    DialogResult dlgRes = MessageBox.Show("Kur Bilgilerini Entegreden Almak İstiyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (dlgRes == DialogResult.Yes)
                    {
                        DataSet mDS = null;
                        Cursor.Current = Cursors.WaitCursor;
                        try
                        {
                            // The query result must have a DOVIZID and a KURVALUE column in its
                            // first table, as the loop below reads them.
                            mDS = ByteWS.ExecuteDS(WebServicePass, DBName, "Currencies", "SELECT TOP 10 KGM.* FROM KURGIRIS KGM JOIN (Select DOVIZID, max(ID) as MAXID From KURGIRIS Where KURYERIID=dbo.GETBLOBKEY(10000, '23') Group By DOVIZID) KG on KGM.ID = KG.MAXID ORDER BY KGM.TARIH DESC");

                            TStringList tmpTSL2 = new TStringList();
                            foreach (DataRow curRow in mDS.Tables[0].Rows)
                                tmpTSL2.Append(Convert.ToString(curRow["DOVIZID"]) + "=" + Convert.ToString(Convert.ToDouble(curRow["KURVALUE"])));
                            tmpTSL2.SaveToFile(ApplicationPath + @"Currencies.txt");
                            MessageBox.Show("Kur Bilgileri Alındı!");
                         }
                        catch (System.Net.WebException)
                        {
                            MessageBox.Show("Kur Bilgileri Alınırken Hata Oluştu!");
                        }
                        finally
                        {
                            if (mDS != null) mDS.Dispose();
                        }

                    }
                    else
                    {
                        this.dvCurrencyInput.Items["CurrencyDate"].Value = System.DateTime.Now.Date;
                        this.MainBar.Enabled = false;
                        this.dvCurrencyInput.Visible = true;
                        this.btnSaveCurrency.Visible = true;
                        this.btnCancelCurrency.Visible = true;
                    }
                    break;
                case "scCommunicationSetup":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Setup.dll");
                    TempType = TempAssembly.GetType("Setup.SetupForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    // The setup plugin returns "ConnectionOK" after a successful connection test.
                    // MainBar_ShortcutEntered then rebuilds the service client and shows the login
                    // again.
                    string tempMsg = (string)mi.Invoke(TempObj, new object[] { 0, ApplicationPath, ActiveUserAccess, DNCode, WSVersion, DBVersion, WinCE, WinMobile, TestMode, WebServiceEnabled, BatteryProtectionEnabled, LocalCurrencyID, LocalCurrencySymbol, ActiveUserID, DBConnection,CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    ConnectionTestOK = (tempMsg == "ConnectionOK");
                    break;
                case "scProgramSetup":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Setup.dll");
                    TempType = TempAssembly.GetType("Setup.SetupForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    mi.Invoke(TempObj, new object[] { 1, ApplicationPath, ActiveUserAccess, DNCode, WSVersion, DBVersion, WinCE, WinMobile, TestMode, WebServiceEnabled, BatteryProtectionEnabled, LocalCurrencyID, LocalCurrencySymbol, ActiveUserID,DBConnection,CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    // Program and module setup can change the seller, the currencies and the GPS
                    // settings, so they are read again here.
                    Load_Configuration();
                    break;
                case "scModuleSetup":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Setup.dll");
                    TempType = TempAssembly.GetType("Setup.SetupForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    mi.Invoke(TempObj, new object[] { 2, ApplicationPath, ActiveUserAccess, DNCode, WSVersion, DBVersion, WinCE, WinMobile, TestMode, WebServiceEnabled, BatteryProtectionEnabled, LocalCurrencyID, LocalCurrencySymbol, ActiveUserID,DBConnection,CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    Load_Configuration();
                    break;
                case "scPrintSetup":
                    // With TopMost off, the print setup windows can come above this form. It is
                    // switched back on after the plugin returns.
                    this.TopMost = false;
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Setup.dll");
                    TempType = TempAssembly.GetType("Setup.SetupForm");
                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");
                    mi.Invoke(TempObj, new object[] { 3, ApplicationPath, ActiveUserAccess, DNCode, WSVersion, DBVersion, WinCE, WinMobile, TestMode, WebServiceEnabled, BatteryProtectionEnabled, LocalCurrencyID, LocalCurrencySymbol, ActiveUserID,DBConnection,CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    this.TopMost = true;
                    break;
                // The code panel is reused for the licence code. Tag "License" routes
                // btnContinueLicense to registration.
                case "scRegistration":
                    this.MainBar.Enabled = false;
                    this.dvCodeInput.Visible = true;
                    this.btnContinueLicense.Visible = true;
                    this.btnCancelLicenseCode.Visible = true;
                    this.dvCodeInput.Items["Code"].Label = "Lisans Kodu";
                    this.dvCodeInput.Items["Code"].Tag = "License";
                    this.dvCodeInput.Items["Code"].SetFocus();
                    break;
                case "scReports":
                    TempDomain = System.AppDomain.CreateDomain("TempDomain");
                    TempAssembly = Assembly.LoadFrom("Reports.dll");
                    TempType = TempAssembly.GetType("Reports.ReportsForm");

                    TempObj = Activator.CreateInstance(TempType);
                    mi = TempType.GetMethod("DoAction");

                    mi.Invoke(TempObj, new object[] { ApplicationPath, ActiveUserAccess, ActiveUserID, ActiveSellerID, WinCE, WinMobile, isPreviewMode, DBConnection, CFGConnection });
                    System.AppDomain.Unload(TempDomain);
                    break;
                // The shipping forms get no Owner, unlike most operation forms.
                case "scShippingSell":
                    frm = new frmProductOperation();
                    frm.OpType = OperationType.opShippingSell;
                    frm.ShowDialog();
                    break;
                case "scShippingBuy":
                    frm = new frmProductOperation();
                    frm.OpType = OperationType.opShippingBuy;
                    frm.ShowDialog();
                    break;
            }
            // Forms are disposed and a collection is forced after each shortcut. Activate brings
            // the main window back in front of whatever the shortcut opened.
            if (frm != null) frm.Dispose();
            if (frm1 != null) frm1.Dispose();
            frm = null;
            frm1 = null;
            GC.Collect();
            Cursor.Current = Cursors.Default;
            this.Activate();
        }

        /// <summary>
        /// Handles a shortcut tap. If the shortcut's section asks for a password, the code panel
        /// opens with Tag set to the shortcut name, and btnContinueLicense runs the shortcut once
        /// the password matches. Invoice shortcuts may need today's report-currency rate first and
        /// open the rate panel when it is missing. A successful communication setup rebuilds the
        /// service client and returns to the login panel.
        /// </summary>
        private void MainBar_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
            this.MainBar.Enabled = false;
            bool statComp = true;
            string scName = MainBar.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name;

            if ((scName == "scProgramSetup") || (scName == "scCommunicationSetup") || (scName == "scRegistration"))
            {
                statComp = true;
            }
            else
            {
                string ErrMsg = "";
                if (scName != "scSynchronizePDA")
                {
                    try
                    {
                        if (Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1")) == -1)
                            ErrMsg += ", Depo";
                    }
                    catch 
                    {
                    }
                    try
                    {
                        if (Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "-1")) == -1)
                            ErrMsg += ", Kasa";
                    }
                    catch 
                    {
                    }
                    try
                    {
                        if (Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "LocalCurrencyID", "-1")) == -1)
                            ErrMsg += ", Varsayılan Para Birimi";
                    }
                    catch
                    {
                    }

                }
                ErrMsg = "";
                if (ErrMsg == "")
                    statComp = true;
                else
                {
                    statComp = false;
                    MessageBox.Show(ErrMsg + " Seçilmemiş!");
                }
            }

            if (statComp)
            {
                bool mDisp = false;
                // The section numbers are the ones CheckLicense uses for rtSee. The order-loading
                // shortcuts share 540 and 530 with shipping and receiving.
                if (scName == "scCustomers") mDisp = CheckSection(180, (int)RuleTypes.rtAskPassword);
                if (scName == "scStockInventory") mDisp = CheckSection(10, (int)RuleTypes.rtAskPassword);
                if (scName == "scStoreTransfer") mDisp = CheckSection(170, (int)RuleTypes.rtAskPassword);
                if (scName == "scStockIncoming") mDisp = CheckSection(20, (int)RuleTypes.rtAskPassword);
                if (scName == "scStockOutgoing") mDisp = CheckSection(30, (int)RuleTypes.rtAskPassword);
                if (scName == "scPurchaseInvoice") mDisp = CheckSection(60, (int)RuleTypes.rtAskPassword);
                if (scName == "scPurchaseInvoiceReturn") mDisp = CheckSection(80, (int)RuleTypes.rtAskPassword);
                if (scName == "scSalesInvoice") mDisp = CheckSection(70, (int)RuleTypes.rtAskPassword);
                if (scName == "scSalesInvoiceReturn") mDisp = CheckSection(90, (int)RuleTypes.rtAskPassword);
                if (scName == "scRetailInvoice") mDisp = CheckSection(100, (int)RuleTypes.rtAskPassword);
                if (scName == "scArrestedPurchaseInvoice") mDisp = CheckSection(520, (int)RuleTypes.rtAskPassword);
                if (scName == "scArrestedSalesInvoice") mDisp = CheckSection(510, (int)RuleTypes.rtAskPassword);
                if (scName == "scPurchaseWayBill") mDisp = CheckSection(110, (int)RuleTypes.rtAskPassword);
                if (scName == "scPurchaseWayBillReturn") mDisp = CheckSection(130, (int)RuleTypes.rtAskPassword);
                if (scName == "scSalesWayBill") mDisp = CheckSection(120, (int)RuleTypes.rtAskPassword);
                if (scName == "scSalesWayBillReturn") mDisp = CheckSection(140, (int)RuleTypes.rtAskPassword);
                if (scName == "scPurchaseOrder") mDisp = CheckSection(40, (int)RuleTypes.rtAskPassword);
                if (scName == "scSalesOrder") mDisp = CheckSection(50, (int)RuleTypes.rtAskPassword);
                if (scName == "scRevenue") mDisp = CheckSection(160, (int)RuleTypes.rtAskPassword);
                if (scName == "scReports") mDisp = CheckSection(200, (int)RuleTypes.rtAskPassword);
                if (scName == "scSynchronizePDA") mDisp = CheckSection(300, (int)RuleTypes.rtAskPassword);
                if (scName == "scSynchronizeServer") mDisp = CheckSection(310, (int)RuleTypes.rtAskPassword);
                if (scName == "scCurrencyInput") mDisp = CheckSection(320, (int)RuleTypes.rtAskPassword);
                if (scName == "scClearData") mDisp = CheckSection(330, (int)RuleTypes.rtAskPassword);
                if (scName == "scCommunicationSetup") mDisp = CheckSection(400, (int)RuleTypes.rtAskPassword);
                if (scName == "scProgramSetup") mDisp = CheckSection(410, (int)RuleTypes.rtAskPassword);
                if (scName == "scModuleSetup") mDisp = CheckSection(420, (int)RuleTypes.rtAskPassword);
                if (scName == "scPrintSetup") mDisp = CheckSection(430, (int)RuleTypes.rtAskPassword);
                if (scName == "scShippingSell") mDisp = CheckSection(540, (int)RuleTypes.rtAskPassword);
                if (scName == "scShippingBuy") mDisp = CheckSection(530, (int)RuleTypes.rtAskPassword);
                if (scName == "scGPS") mDisp = CheckSection(550, (int)RuleTypes.rtAskPassword);
                if (scName == "scLoadOrderSell") mDisp = CheckSection(540, (int)RuleTypes.rtAskPassword);
                if (scName == "scLoadOrderBuy") mDisp = CheckSection(530, (int)RuleTypes.rtAskPassword);

                if (scName == "scStockIn") mDisp = CheckSection(560, (int)RuleTypes.rtAskPassword);
                if (scName == "scStockOut") mDisp = CheckSection(570, (int)RuleTypes.rtAskPassword);

                // statComp is set to false so the shortcut does not run now. It runs later from
                // btnContinueLicense, with the shortcut name kept in Tag.
                if (mDisp)
                {
                    statComp = false;
                    this.MainBar.Enabled = false;
                    this.dvCodeInput.Visible = true;
                    this.btnContinueLicense.Visible = true;
                    this.btnCancelLicenseCode.Visible = true;
                    this.dvCodeInput.Items["Code"].Label = "Şifre";
                    this.dvCodeInput.Items["Code"].Tag = scName;
                    this.dvCodeInput.Items["Code"].SetFocus();

                }

            }

            if (statComp)
            {
                switch (scName)
                {
                    case "scRetailInvoice":
                    case "scSalesInvoice":
                    case "scSalesInvoiceReturn":
                    case "scPurchaseInvoice":
                    case "scPurchaseInvoiceReturn":
                    case "scArrestedPurchaseInvoice":
                    case "scArrestedSalesInvoice":
                        // Profile value "1" means invoices need today's rate for the report
                        // currency. Any other value stores a rate of 1 for the profile-35 currency
                        // for today instead.
                        if (GetProfileValue.GetValue(22, "") == "1")
                        {
                            ReportCurrencyValue = GetCurrencyValue(ReportCurrencyID, System.DateTime.Now.Date, "CurrencyValue");
                            // A stored 0 is taken as 1. The -1 test below still catches a missing
                            // rate.
                            if (ReportCurrencyValue == 0)
                                ReportCurrencyValue = 1;

                            // A missing rate opens the rate panel dated today instead of the
                            // invoice. The user has to save the rate and tap the shortcut again.
                            if (ReportCurrencyValue == -1)
                            {
                                this.dvCurrencyInput.Items["CurrencyDate"].Value = System.DateTime.Now.Date;
                                statComp = false;
                                this.MainBar.Enabled = false;
                                this.dvCurrencyInput.Visible = true;
                                this.btnSaveCurrency.Visible = true;
                                this.btnCancelCurrency.Visible = true;
                            }
                        }
                        else
                        {
                            SetCurrencyValue(Convert.ToInt32(GetProfileValue.GetValue(35, "-1")), System.DateTime.Now.Date, 1);
                        }
                        break;
                }
            }
            if (statComp)
                ExecuteShortcut(scName);
            // After communication setup the service address and password may have changed, so a
            // new client is built from settings and the login panel is shown again.
            if (scName == "scCommunicationSetup" && ConnectionTestOK)
            {
                DBName = AppSettings.ReadSettingValue("Configuration", "DBName", "ORNEK");
                string Client = "http://" + AppSettings.ReadSettingValue("Configuration", "WebService", "192.168.0.1") + "/BMService";
                BasicHttpBinding BindingConfig = new BasicHttpBinding();
                BindingConfig.MaxReceivedMessageSize = int.MaxValue;
                ByteWS = new BMServiceClient(BindingConfig, new System.ServiceModel.EndpointAddress(Client));
                WebServicePass = AppSettings.ReadSettingValue("Configuration", "WebServicePass", "");
                ShowLoginDialog();
            }
            else
                this.MainBar.Enabled = true;
        }
        #endregion

        // -------------------------------------------------------------------

        #region DIALOG

        private void frmMain_Closed(object sender, System.EventArgs e)
        {
            // Turns off full screen and the soft keyboard and closes both session connections
            // after the window has closed. The keyboard step may fail and is ignored.
            try
            {
                inputPanel.Enabled = false;
            }
            catch
            {
            }
            myFSEngine.DoFullScreen(false);
            DBConnection.Close();
            CFGConnection.Close();
        }

        /// <summary>
        /// Saves the typed rate for the chosen currency and date through SetCurrencyValue, which
        /// updates an existing row for that pair. A rate of 0 or no selected currency keeps the
        /// panel open with a message.
        /// </summary>
        private void btnSaveCurrency_Click(object sender, System.EventArgs e)
        {
            if (Convert.ToDouble(this.dvCurrencyInput.Items["CurrencyValue"].Value) == 0)
            {
                MessageBox.Show("Kur Değeri Sıfır Olamaz!");
            }
            else
            {
                ItemComboBox ICmBox = (ItemComboBox)this.dvCurrencyInput.Items["CurrencyType"];
                if (ICmBox.SelectedIndex == -1)
                    MessageBox.Show("Bir Kur Seçiniz!");
                else
                {
                    SetCurrencyValue(Convert.ToInt32(ICmBox.Value), Convert.ToDateTime(this.dvCurrencyInput.Items["CurrencyDate"].Value),  Convert.ToDouble(this.dvCurrencyInput.Items["CurrencyValue"].Value));
                    this.MainBar.Enabled = true;
                    this.dvCurrencyInput.Visible = false;
                    this.btnSaveCurrency.Visible = false;
                    this.btnCancelCurrency.Visible = false;
                }
            }
        }

        private void btnCancelCurrency_Click(object sender, System.EventArgs e)
        {
                this.MainBar.Enabled = true;
                this.dvCurrencyInput.Visible = false;
                this.btnSaveCurrency.Visible = false;
                this.btnCancelCurrency.Visible = false;
        }

        /// <summary>
        /// Changing the date or the currency loads the stored rate into the value field, or 0 when
        /// none is stored, which Save then rejects. With no currency selected, the report
        /// currency's rate is looked up.
        /// </summary>
        private void dvCurrencyInput_ItemChanged(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            if (e.Name == "CurrencyDate" || e.Name == "CurrencyType")
            {
                ItemComboBox ICmBox = (ItemComboBox)this.dvCurrencyInput.Items["CurrencyType"];
                double tmpValue = GetCurrencyValue(ICmBox.SelectedIndex == -1 ? ReportCurrencyID : Convert.ToInt32(ICmBox.Value), Convert.ToDateTime(this.dvCurrencyInput.Items["CurrencyDate"].Value), "CurrencyValue");
                if (tmpValue > -1)
                {
                    this.dvCurrencyInput.Items["CurrencyValue"].Value = tmpValue;
                }
                else
                {
                    this.dvCurrencyInput.Items["CurrencyValue"].Value = 0;
                }
            }
        }

        private void dvCurrencyInput_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            if (e.Name == "CurrencyValue")
            {
                try
                {
                    inputPanel.Enabled = true;
                }
                catch
                {
                }
            }
        }

        private void dvCurrencyInput_ItemLostFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            try
            {
                inputPanel.Enabled = false;
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Acts on the code panel according to its Tag. "Close" checks the close password (section
        /// 500). "License" registers a licence code with the service and appends the returned
        /// record to bm.dat. Any other Tag is a shortcut name whose section password must match
        /// before ExecuteShortcut runs it. In every case the panel is then cleared and hidden.
        /// </summary>
        private void btnContinueLicense_Click(object sender, System.EventArgs e)
        {
            switch (Convert.ToString(this.dvCodeInput.Items["Code"].Tag))
            {
                case "Close":
                    if (GetSectionPassword(500) == Convert.ToString(dvCodeInput.Items["Code"].Value))
                    {
                        CloseNorteBex = true;
                    }
                    else
                    {
                        MessageBox.Show("Hatalı Şifre!");
                    }
                    break;
                
                case "License":
                    string inLicense = "";
                    string outLicense = "";
                    string LicenseHolder = "";
                    string Seperator = "";
                    string MAC = "";
                    long ModuleData = 0;
                    
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // Bluetooth is preferred over Ethernet for the device hash, the same
                            // order CheckLicense tries.
                            if (BluetoothAdapterAvail())
                                MAC = CryptoAPI.GenerateHash(DeviceID.GetDeviceID() + GetMacAddr(IDType.idtBluetooth));
                            else if (NetworkAdapter.EthernetAdapterAvail())
                                MAC = CryptoAPI.GenerateHash(DeviceID.GetDeviceID() + GetMacAddr(IDType.idtEthernet));

                            // The request is "code|hash", encrypted before sending.
                            inLicense = dvCodeInput.Items["Code"].Value + "|" + MAC;
                            inLicense = CryptoAPI.EncryptString(inLicense, "<LICENSE_REQUEST_KEY>");
                            
                            try
                            {
                                outLicense = LicenseWS.RegisterProduct(inLicense);
                            }
                            catch (WebException ee)
                            {
                                // Collects the exception message, status, inner exception and HTTP
                                // status into one message box. outLicense stays "", so the decrypt
                                // below throws and the outer catch shows "Tanımsız Hata!" as well.
                                StringBuilder sb = new StringBuilder();
                                sb.Append(string.Format("Messsage: {0}", ee.Message));
                                sb.Append("\n");
                                sb.Append("Status: " + ee.Status);
                                sb.Append("\n");
                                if (null != ee.InnerException)
                                {
                                    sb.Append("InnerException: " + ee.InnerException.ToString());
                                    sb.Append("\n");
                                }
                                HttpWebResponse webResponse = ee.Response as HttpWebResponse;
                                if (null != webResponse)
                                {


                                    HttpStatusCode httpStatusCode = webResponse.StatusCode;
                                    string temp = string.Format("{0}-{1}{2}", (int)httpStatusCode
                                   , httpStatusCode, webResponse.StatusDescription);
                                    sb.Append(temp);
                                    sb.Append("\n");
                                    ((WebResponse)(webResponse)).Close();
                                }
                                MessageBox.Show(sb.ToString());
                            }

                            // The answer is "status|holder|modules". For example,
                            // "000|<hash>|2050" gives status "000", holder "<hash>" and modules
                            // 2050. Any other shape throws into the outer catch.
                            outLicense = CryptoAPI.DecryptString(outLicense, "");
                            inLicense = outLicense.Substring(0, outLicense.IndexOf("|", 0));
                            outLicense = outLicense.Remove(0, outLicense.IndexOf("|", 0) + 1);
                            LicenseHolder = outLicense.Substring(0, outLicense.IndexOf("|", 0));
                            outLicense = outLicense.Remove(0, outLicense.IndexOf("|", 0) + 1);
                            ModuleData = Convert.ToInt64(outLicense);
                            switch (inLicense)
                            {
                                case "100":
                                    MessageBox.Show("Bu Lisans Kodu Kilitli!");
                                    break;
                                case "200":
                                    MessageBox.Show("Lisans Kodu Farklı Cihaza Ait!");
                                    break;
                                case "300":
                                    MessageBox.Show("Lisans Kodu Bulunamadı!");
                                    break;
                                case "400":
                                    MessageBox.Show("Bilinmeyen Sunucu Hatası!");
                                    break;
                                // On success the record "code|hash|modules" is encrypted and
                                // appended to bm.dat after "|sep|". CheckLicense then reads the
                                // licence code as the label, so code "AB-12345" shows as
                                // "(AB-12345)" in the title and gives DNCode "345".
                                case "000":
                                    Seperator = "";
                                    if (BluetoothAdapterAvail())
                                    {
                                        MAC = CryptoAPI.GenerateHash(DeviceID.GetDeviceID() + GetMacAddr(IDType.idtBluetooth));
                                        Seperator = CryptoAPI.EncryptString(dvCodeInput.Items["Code"].Value + "|" + MAC + "|" + Convert.ToString(ModuleData), "<LICENSE_FILE_KEY>");
                                        if (File.Exists(ApplicationPath + @"bm.dat"))
                                            Seperator = FileIO.Reader(ApplicationPath + @"bm.dat") + "|sep|" + Seperator;
                                        FileIO.Writer(ApplicationPath + @"bm.dat", Seperator);
                                    }
                                    else
                                    {
                                        if (NetworkAdapter.EthernetAdapterAvail())
                                        {
                                            MAC = CryptoAPI.GenerateHash(DeviceID.GetDeviceID() + GetMacAddr(IDType.idtEthernet));
                                            Seperator = CryptoAPI.EncryptString(dvCodeInput.Items["Code"].Value + "|" + MAC + "|" + Convert.ToString(ModuleData), "<LICENSE_FILE_KEY>");
                                            if (File.Exists(ApplicationPath + @"bm.dat"))
                                                Seperator = FileIO.Reader(ApplicationPath + @"bm.dat") + "|sep|" + Seperator;
                                            FileIO.Writer(ApplicationPath + @"bm.dat", Seperator);
                                        }
                                    }
                                    MessageBox.Show("Lisans İşlemi Tamamlandı!");
                                    // ApplyUserRules is not called here, so the enabled state of
                                    // the synchronization and configuration shortcuts stays as it
                                    // was.
                                    CheckLicense();
                                    break;
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Tanımsız Hata!");
                        }
                    break;
                
                default: // Ext
                    bool drm = false;
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scCustomers")
                        drm = GetSectionPassword(180) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scStockInventory")
                        drm = GetSectionPassword(010) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scStoreTransfer")
                        drm = GetSectionPassword(170) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scStockIncoming")
                        drm = GetSectionPassword(20) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scStockOutgoing")
                        drm = GetSectionPassword(30) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scPurchaseInvoice")
                        drm = GetSectionPassword(60) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scPurchaseInvoiceReturn")
                        drm = GetSectionPassword(80) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSalesInvoice")
                        drm = GetSectionPassword(70) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSalesInvoiceReturn")
                        drm = GetSectionPassword(90) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scRetailInvoice")
                        drm = GetSectionPassword(100) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scArrestedPurchaseInvoice")
                        drm = GetSectionPassword(520) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scArrestedSalesInvoice")
                        drm = GetSectionPassword(510) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scPurchaseWayBill")
                        drm = GetSectionPassword(110) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scPurchaseWayBillReturn")
                        drm = GetSectionPassword(130) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSalesWayBill")
                        drm = GetSectionPassword(120) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSalesWayBillReturn")
                        drm = GetSectionPassword(140) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scPurchaseOrder")
                        drm = GetSectionPassword(40) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSalesOrder")
                        drm = GetSectionPassword(50) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scRevenue")
                        drm = GetSectionPassword(160) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scReports")
                        drm = GetSectionPassword(200) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSynchronizePDA")
                        drm = GetSectionPassword(300) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scSynchronizeServer")
                        drm = GetSectionPassword(310) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scCurrencyInput")
                        drm = GetSectionPassword(320) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scClearData")
                        drm = GetSectionPassword(330) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scCommunicationSetup")
                        drm = GetSectionPassword(400) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scProgramSetup")
                        drm = GetSectionPassword(410) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scModuleSetup")
                        drm = GetSectionPassword(420) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scPrintSetup")
                        drm = GetSectionPassword(430) == Convert.ToString(dvCodeInput.Items["Code"].Value); 

                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scShippingSell")
                        drm = GetSectionPassword(540) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scShippingBuy")
                        drm = GetSectionPassword(530) == Convert.ToString(dvCodeInput.Items["Code"].Value);

                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scGPS")
                        drm = GetSectionPassword(550) == Convert.ToString(dvCodeInput.Items["Code"].Value);

                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scLoadOrderSell")
                        drm = GetSectionPassword(540) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scLoadOrderBuy")
                        drm = GetSectionPassword(530) == Convert.ToString(dvCodeInput.Items["Code"].Value);

                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scStockIn")
                        drm = GetSectionPassword(560) == Convert.ToString(dvCodeInput.Items["Code"].Value);
                    if (Convert.ToString(dvCodeInput.Items["Code"].Tag) == "scStockOut")
                        drm = GetSectionPassword(570) == Convert.ToString(dvCodeInput.Items["Code"].Value);

                    // When no Tag test matched, drm stays false and the password is reported as
                    // wrong.
                    if (drm)
                        ExecuteShortcut(Convert.ToString(this.dvCodeInput.Items["Code"].Tag));
                    else
                        MessageBox.Show("Hatalı Şifre!");
                    break;

            }
            // The typed code is cleared here after every outcome. Cancel only hides the panel.
            this.dvCodeInput.Items["Code"].Text = "";
            this.MainBar.Enabled = true;
            this.dvCodeInput.Visible = false;
            this.btnContinueLicense.Visible = false;
            this.btnCancelLicenseCode.Visible = false;
            Cursor.Current = Cursors.Default;

            // The flag set by the "Close" case lets frmMain_Closing allow this close.
            if (CloseNorteBex)
                this.Close();
        }
        
        /// <summary>
        /// Hides the code panel. The typed text and the Tag stay as they are.
        /// </summary>
        private void btnCancelLicenseCode_Click(object sender, EventArgs e)
        {
            this.MainBar.Enabled = true;
            this.dvCodeInput.Visible = false;
            this.btnContinueLicense.Visible = false;
            this.btnCancelLicenseCode.Visible = false;
        }

        private void dvLicenseCodeInput_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            try
            {
                if (e.Name == "Code") inputPanel.Enabled = true;
            }
            catch
            {
            }
        }

        private void dvLicenseCodeInput_ItemLostFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            try
            {
                if (e.Name == "Code") inputPanel.Enabled = false;
            }
            catch
            {
            }
        }
        #endregion

        // -------------------------------------------------------------------

        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unless the close password was already accepted, a section-500 password prompt
            // cancels the close and opens the code panel with Tag "Close". With battery protection
            // on, WiFi is switched back on first.
            if (!CloseNorteBex)
            {
                if (BatteryProtectionEnabled)
                    NetworkAdapter.WifiOn();

                if (CheckSection(500, (int)RuleTypes.rtAskPassword))
                {
                    e.Cancel = true;
                    this.MainBar.Enabled = false;
                    this.dvCodeInput.Visible = true;
                    this.btnContinueLicense.Visible = true;
                    this.btnCancelLicenseCode.Visible = true;
                    this.dvCodeInput.Items["Code"].Label = "Şifre";
                    this.dvCodeInput.Items["Code"].Tag = "Close";
                    this.dvCodeInput.Items["Code"].SetFocus();
                }
                else
                {
                    e.Cancel = false;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        // -------------------------------------------------------------------

        private void frmMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // On the first paint the bar fills the window, and the currency and code panels and
            // their buttons move to the login panel's x. For example, dvCurrencyInput moves from
            // 256 to 11.
            if (!Painted)
            {
                Painted = true;
                this.MainBar.Left = 0;
                this.MainBar.Top = 0;
                this.MainBar.Width = this.Width;
                this.MainBar.Height = this.ClientRectangle.Height;
                this.dvCurrencyInput.Left = this.dvUserLogin.Left;
                this.btnSaveCurrency.Left = this.btnLogin.Left;
                this.btnCancelCurrency.Left = this.btnExit.Left;
                this.dvCodeInput.Left = this.dvUserLogin.Left;
                this.btnContinueLicense.Left = this.btnLogin.Left;
                this.btnCancelLicenseCode.Left = this.btnExit.Left;
            }
        }

        /// <summary>
        /// False when nobluetooth.txt exists, on devices that are not Windows Mobile, and on any
        /// error, including a missing radio. Otherwise the radio counts as present when its local
        /// address text is not empty.
        /// </summary>
        private bool BluetoothAdapterAvail()
        {

            bool retVal = false;
            if (File.Exists(ApplicationPath + @"nobluetooth.txt"))
                return false;
            else
            {
                try
                {
                    if (WinMobile)
                    {
                        InTheHand.Net.Bluetooth.BluetoothRadio bluetoothStatus = InTheHand.Net.Bluetooth.BluetoothRadio.PrimaryRadio;
                        retVal = !string.IsNullOrEmpty(bluetoothStatus.LocalAddress.ToString().Trim());
                    }
                }
                catch
                {
                    retVal = false;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Returns the primary radio's address text, or "" when the device is not Windows Mobile or
        /// the query fails.
        /// </summary>
        private string GetBluetoothMacAddr()
        {
            string retVal = "";
            try
            {
                if (WinMobile)
                {
                    InTheHand.Net.Bluetooth.BluetoothRadio bluetoothStatus = InTheHand.Net.Bluetooth.BluetoothRadio.PrimaryRadio;
                    retVal = bluetoothStatus.LocalAddress.ToString().Trim();
                }
            }
            catch
            {
                retVal = "";
            }

            return retVal;
        }
        /// <summary>
        /// Checks again that the chosen adapter is available. An absent adapter gives "", and the
        /// device hash then covers the device ID alone.
        /// </summary>
        private string GetMacAddr(IDType inType)
        {
            string retVal = "";
            try
            {
                switch (inType)
                {
                    case IDType.idtEthernet:
                        if (NetworkAdapter.EthernetAdapterAvail())
                            retVal = NetworkAdapter.GetEthernetMacAddr();
                        break;
                    case IDType.idtBluetooth:
                        if (BluetoothAdapterAvail())
                            retVal = GetBluetoothMacAddr();
                        break;
                }
            }
            catch
            {
                retVal = "";
            }
            return retVal;
        }

        /// <summary>
        /// F4, KanaMode, or a key whose name text is "RButton, Clear" closes the window, going
        /// through frmMain_Closing. KeyPreview, set in InitializeComponent, lets these keys reach
        /// this handler while a child control has focus.
        /// </summary>
        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.KanaMode || e.KeyCode.ToString() == "RButton, Clear")
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
    #endregion
}
