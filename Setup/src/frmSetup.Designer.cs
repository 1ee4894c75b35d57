using System;
using System.Windows.Forms;

namespace Setup
{
    public partial class frmSetup : Form
    {
        /// <summary>
        /// Builds the four hidden setup pages, the battery warning panel and all their control
        /// wiring.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Cari Kartlar");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Alış Faturaları");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Alış İade Faturaları");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Satış Faturaları");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Perakende Faturaları");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Satış İade Faturaları");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Tevkifatlı Alış Faturaları");
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Tevkifatlı Satış Faturaları");
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Alış İrsaliyeleri");
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Alış İade İrsaliyeleri");
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("Satış İrsaliyeleri");
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem("Satış İade İrsaliyeleri");
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem("Alış Siparişleri");
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem("Satış Siparişleri");
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem("Sevkiyat Fişleri");
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem("Tahsilatlar");
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem("Depo Nakil Fişi");
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem("Stok Giriş");
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem("Stok Çıkış");
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.plConfigurationPage1 = new System.Windows.Forms.Panel();
            this.lbWSPass = new System.Windows.Forms.Label();
            this.tbWebServicePass = new System.Windows.Forms.TextBox();
            this.cbVerifyCurrent = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lbSelectExportFolder = new LorreRex.CF.ByteLabel();
            this.lbSelectImportFolder = new LorreRex.CF.ByteLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.tbExportFolder = new System.Windows.Forms.TextBox();
            this.tbImportFolder = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.clickLabel1 = new LorreRex.CF.ByteLabel();
            this.lbCompany = new System.Windows.Forms.Label();
            this.lbWSAddr = new System.Windows.Forms.Label();
            this.lbTestConnection = new LorreRex.CF.ByteLabel();
            this.cbCompany = new System.Windows.Forms.ComboBox();
            this.tbWebServiceAddr = new System.Windows.Forms.TextBox();
            this.lbWebServiceHeader = new System.Windows.Forms.Label();
            this.gbWebServiceAddr = new LorreRex.CF.ByteLabel();
            this.plSynchronizeTerminalHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.plConfigurationPage2 = new System.Windows.Forms.Panel();
            this.ntbCounter = new LorreRex.CF.NumericTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbReturnStore = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cbDefaultSeller = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbDefaultCash = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbLocalCurrency = new System.Windows.Forms.ComboBox();
            this.lbPreview = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbPadToRight = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ntbTotalLength = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFirstCode = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbParts = new System.Windows.Forms.ComboBox();
            this.clickLabel2 = new LorreRex.CF.ByteLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDefaultStore = new System.Windows.Forms.ComboBox();
            this.clickLabel3 = new LorreRex.CF.ByteLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.plConfigurationPage4 = new System.Windows.Forms.Panel();
            this.tbPrintConfig = new System.Windows.Forms.TabControl();
            this.tbPrint1 = new System.Windows.Forms.TabPage();
            this.ntTreshold2 = new System.Windows.Forms.NumericUpDown();
            this.ntTreshold1 = new System.Windows.Forms.NumericUpDown();
            this.cbPortPrefix2 = new System.Windows.Forms.ComboBox();
            this.cbPortPrefix1 = new System.Windows.Forms.ComboBox();
            this.cbPrinterActive2 = new System.Windows.Forms.CheckBox();
            this.cbPrinterActive1 = new System.Windows.Forms.CheckBox();
            this.tbPrinterName2 = new System.Windows.Forms.TextBox();
            this.cbPrinterPort2 = new System.Windows.Forms.ComboBox();
            this.tbPrinterName1 = new System.Windows.Forms.TextBox();
            this.cbPrinterPort1 = new System.Windows.Forms.ComboBox();
            this.lbSelectFile = new LorreRex.CF.ByteLabel();
            this.tbPrinterFN = new System.Windows.Forms.TextBox();
            this.cbPrinterParts = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbPrint2 = new System.Windows.Forms.TabPage();
            this.btnSelectDesign = new LorreRex.CF.ByteLabel();
            this.label27 = new System.Windows.Forms.Label();
            this.tbEFaturaDesign = new System.Windows.Forms.TextBox();
            this.cbPrintCodeInsteadName = new System.Windows.Forms.CheckBox();
            this.tbPrinterInitString = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cbPrintGrouped = new System.Windows.Forms.ComboBox();
            this.cbPrintDetails = new System.Windows.Forms.CheckBox();
            this.cbNonZeroDocuments = new System.Windows.Forms.CheckBox();
            this.cbPrintByNetwork = new System.Windows.Forms.CheckBox();
            this.cbCalculateQuantities = new System.Windows.Forms.CheckBox();
            this.cbResetPrinterDefaults = new System.Windows.Forms.CheckBox();
            this.BatteryTimer = new System.Windows.Forms.Timer();
            this.BlinkTimer = new System.Windows.Forms.Timer();
            this.tbSectionConfig = new System.Windows.Forms.TabControl();
            this.tbSection1 = new System.Windows.Forms.TabPage();
            this.cbUseNumericSA = new System.Windows.Forms.CheckBox();
            this.cbTurkishKeyboard = new System.Windows.Forms.CheckBox();
            this.tbUseDetailSA = new System.Windows.Forms.TextBox();
            this.cbUseDetailSA = new System.Windows.Forms.CheckBox();
            this.ntbQuantityDigitCount = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.cbLockVAT = new System.Windows.Forms.CheckBox();
            this.cbSaveDateAndSP = new System.Windows.Forms.CheckBox();
            this.ntbPriceDigitCount = new System.Windows.Forms.NumericUpDown();
            this.cbUseDiscounts = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbUsePRPlans = new System.Windows.Forms.CheckBox();
            this.cbUseCurrency = new System.Windows.Forms.CheckBox();
            this.tbSection2 = new System.Windows.Forms.TabPage();
            this.cbCanChangeStore = new System.Windows.Forms.CheckBox();
            this.cbBlockQuantity = new System.Windows.Forms.CheckBox();
            this.cbCountLine = new System.Windows.Forms.CheckBox();
            this.cbJoinSameRows = new System.Windows.Forms.CheckBox();
            this.cbCountPacket = new System.Windows.Forms.CheckBox();
            this.cbGoRevenueAfterSave = new System.Windows.Forms.CheckBox();
            this.cbPrintAfterSave = new System.Windows.Forms.CheckBox();
            this.tbSection3 = new System.Windows.Forms.TabPage();
            this.cbCheckProductBalance = new System.Windows.Forms.CheckBox();
            this.cbDeleteAfterSend = new System.Windows.Forms.CheckBox();
            this.nbtbNumberOfDaysForEdit = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.AutoSyncSections = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cbAutoSync = new System.Windows.Forms.CheckBox();
            this.tbSection4 = new System.Windows.Forms.TabPage();
            this.cbCountQuantity = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.cbAutoHideProducts = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cbShowKombiniList = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbSyncWaybillToConsigned = new System.Windows.Forms.CheckBox();
            this.cbHidePurchasePrice = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cbBuildProductTree = new System.Windows.Forms.CheckBox();
            this.tbGPS = new System.Windows.Forms.TabPage();
            this.lblGPSSendInterval = new System.Windows.Forms.Label();
            this.cbGPSSendPeriodically = new System.Windows.Forms.CheckBox();
            this.cbGPSSendImmediately = new System.Windows.Forms.CheckBox();
            this.cbGPSSendData = new System.Windows.Forms.CheckBox();
            this.byteLabel5 = new LorreRex.CF.ByteLabel();
            this.lblGPSCollectInterval = new System.Windows.Forms.Label();
            this.neGPSCollectInterval = new System.Windows.Forms.NumericUpDown();
            this.cbGPSPeriodically = new System.Windows.Forms.CheckBox();
            this.cbGPSCoordinate = new System.Windows.Forms.CheckBox();
            this.cbGPSCollectData = new System.Windows.Forms.CheckBox();
            this.byteLabel4 = new LorreRex.CF.ByteLabel();
            this.cbGPSAutoRun = new System.Windows.Forms.CheckBox();
            this.tbAuthority = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.cbCanChangeDoc = new System.Windows.Forms.CheckBox();
            this.cbCanChangeGD = new System.Windows.Forms.CheckBox();
            this.tbDiscountRate = new LorreRex.CF.NumericTextBox();
            this.cbCanChangeDR5 = new System.Windows.Forms.CheckBox();
            this.cbCanChangeDR4 = new System.Windows.Forms.CheckBox();
            this.cbCanChangeDR3 = new System.Windows.Forms.CheckBox();
            this.cbCanChangeDR2 = new System.Windows.Forms.CheckBox();
            this.cbCanChangeDR1 = new System.Windows.Forms.CheckBox();
            this.cbChangeQuantity = new System.Windows.Forms.CheckBox();
            this.cbChangePrice = new System.Windows.Forms.CheckBox();
            this.tbPriceMonitor = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.cbUseWSForBalance = new System.Windows.Forms.CheckBox();
            this.cbShowPurchasePrice = new System.Windows.Forms.CheckBox();
            this.plConfigurationPage3 = new System.Windows.Forms.Panel();
            this.plBatteryWarning = new System.Windows.Forms.Panel();
            this.lbBatteryWarning = new System.Windows.Forms.Label();
            this.byteLabel6 = new LorreRex.CF.ByteLabel();
            this.cbForcePRPlan = new System.Windows.Forms.CheckBox();
            this.cbShowWarningOnDuplicateQty = new System.Windows.Forms.CheckBox();
            this.cbCloseRevenueAfterSave = new System.Windows.Forms.CheckBox();
            this.cbBlockNewProduct = new System.Windows.Forms.CheckBox();
            this.cbSortOnName = new System.Windows.Forms.CheckBox();
            this.cbShowWarningOnDuplicate = new System.Windows.Forms.CheckBox();
            this.neGPSSendInterval = new System.Windows.Forms.NumericUpDown();
            this.plConfigurationPage1.SuspendLayout();
            this.plSynchronizeTerminalHeader.SuspendLayout();
            this.plConfigurationPage2.SuspendLayout();
            this.plConfigurationPage4.SuspendLayout();
            this.tbPrintConfig.SuspendLayout();
            this.tbPrint1.SuspendLayout();
            this.tbPrint2.SuspendLayout();
            this.tbSectionConfig.SuspendLayout();
            this.tbSection1.SuspendLayout();
            this.tbSection2.SuspendLayout();
            this.tbSection3.SuspendLayout();
            this.tbSection4.SuspendLayout();
            this.tbGPS.SuspendLayout();
            this.tbAuthority.SuspendLayout();
            this.tbPriceMonitor.SuspendLayout();
            this.plConfigurationPage3.SuspendLayout();
            this.plBatteryWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(167, 267);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Vazgeç";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(99, 267);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(66, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Sakla";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // plConfigurationPage1
            // 
            this.plConfigurationPage1.BackColor = System.Drawing.Color.White;
            this.plConfigurationPage1.Controls.Add(this.lbWSPass);
            this.plConfigurationPage1.Controls.Add(this.tbWebServicePass);
            this.plConfigurationPage1.Controls.Add(this.cbVerifyCurrent);
            this.plConfigurationPage1.Controls.Add(this.label11);
            this.plConfigurationPage1.Controls.Add(this.lbSelectExportFolder);
            this.plConfigurationPage1.Controls.Add(this.lbSelectImportFolder);
            this.plConfigurationPage1.Controls.Add(this.label10);
            this.plConfigurationPage1.Controls.Add(this.tbExportFolder);
            this.plConfigurationPage1.Controls.Add(this.tbImportFolder);
            this.plConfigurationPage1.Controls.Add(this.label4);
            this.plConfigurationPage1.Controls.Add(this.clickLabel1);
            this.plConfigurationPage1.Controls.Add(this.lbCompany);
            this.plConfigurationPage1.Controls.Add(this.lbWSAddr);
            this.plConfigurationPage1.Controls.Add(this.lbTestConnection);
            this.plConfigurationPage1.Controls.Add(this.cbCompany);
            this.plConfigurationPage1.Controls.Add(this.tbWebServiceAddr);
            this.plConfigurationPage1.Controls.Add(this.lbWebServiceHeader);
            this.plConfigurationPage1.Controls.Add(this.gbWebServiceAddr);
            this.plConfigurationPage1.Controls.Add(this.plSynchronizeTerminalHeader);
            this.plConfigurationPage1.Location = new System.Drawing.Point(3, 8);
            this.plConfigurationPage1.Name = "plConfigurationPage1";
            this.plConfigurationPage1.Size = new System.Drawing.Size(237, 270);
            this.plConfigurationPage1.Visible = false;
            // 
            // lbWSPass
            // 
            this.lbWSPass.Location = new System.Drawing.Point(9, 167);
            this.lbWSPass.Name = "lbWSPass";
            this.lbWSPass.Size = new System.Drawing.Size(82, 14);
            this.lbWSPass.Text = "Servis Şifresi";
            // 
            // tbWebServicePass
            // 
            this.tbWebServicePass.Location = new System.Drawing.Point(96, 164);
            this.tbWebServicePass.Name = "tbWebServicePass";
            this.tbWebServicePass.PasswordChar = '*';
            this.tbWebServicePass.Size = new System.Drawing.Size(128, 23);
            this.tbWebServicePass.TabIndex = 40;
            this.tbWebServicePass.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbWebServicePass.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // cbVerifyCurrent
            // 
            this.cbVerifyCurrent.Location = new System.Drawing.Point(8, 92);
            this.cbVerifyCurrent.Name = "cbVerifyCurrent";
            this.cbVerifyCurrent.Size = new System.Drawing.Size(216, 20);
            this.cbVerifyCurrent.TabIndex = 32;
            this.cbVerifyCurrent.Text = "Güncellemelerde veri kontrolü yap!";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 45);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 14);
            this.label11.Text = "Alma Dizini";
            // 
            // lbSelectExportFolder
            // 
            this.lbSelectExportFolder.BackColor = System.Drawing.Color.AliceBlue;
            this.lbSelectExportFolder.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbSelectExportFolder.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbSelectExportFolder.blText = "Seç";
            this.lbSelectExportFolder.BorderColor = System.Drawing.Color.SteelBlue;
            this.lbSelectExportFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSelectExportFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSelectExportFolder.FontName = "Tahoma";
            this.lbSelectExportFolder.FontSize = 8;
            this.lbSelectExportFolder.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbSelectExportFolder.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbSelectExportFolder.Location = new System.Drawing.Point(199, 67);
            this.lbSelectExportFolder.Name = "lbSelectExportFolder";
            this.lbSelectExportFolder.Size = new System.Drawing.Size(28, 23);
            this.lbSelectExportFolder.TabIndex = 1;
            this.lbSelectExportFolder.Text = "Seç";
            this.lbSelectExportFolder.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lbSelectExportFolder.Click += new System.EventHandler(this.lbSelectExportFolder_Click);
            // 
            // lbSelectImportFolder
            // 
            this.lbSelectImportFolder.BackColor = System.Drawing.Color.AliceBlue;
            this.lbSelectImportFolder.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbSelectImportFolder.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbSelectImportFolder.blText = "Seç";
            this.lbSelectImportFolder.BorderColor = System.Drawing.Color.SteelBlue;
            this.lbSelectImportFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSelectImportFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSelectImportFolder.FontName = "Tahoma";
            this.lbSelectImportFolder.FontSize = 8;
            this.lbSelectImportFolder.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbSelectImportFolder.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbSelectImportFolder.Location = new System.Drawing.Point(199, 41);
            this.lbSelectImportFolder.Name = "lbSelectImportFolder";
            this.lbSelectImportFolder.Size = new System.Drawing.Size(28, 23);
            this.lbSelectImportFolder.TabIndex = 2;
            this.lbSelectImportFolder.Text = "Seç";
            this.lbSelectImportFolder.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lbSelectImportFolder.Click += new System.EventHandler(this.lbSelectImportFolder_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 71);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 14);
            this.label10.Text = "Gön. Dizini";
            // 
            // tbExportFolder
            // 
            this.tbExportFolder.Location = new System.Drawing.Point(85, 67);
            this.tbExportFolder.Name = "tbExportFolder";
            this.tbExportFolder.Size = new System.Drawing.Size(112, 23);
            this.tbExportFolder.TabIndex = 4;
            // 
            // tbImportFolder
            // 
            this.tbImportFolder.Location = new System.Drawing.Point(85, 41);
            this.tbImportFolder.Name = "tbImportFolder";
            this.tbImportFolder.Size = new System.Drawing.Size(112, 23);
            this.tbImportFolder.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(9, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 14);
            this.label4.Text = " Import/Export Ayarları";
            // 
            // clickLabel1
            // 
            this.clickLabel1.BackColor = System.Drawing.Color.White;
            this.clickLabel1.blBackColor = System.Drawing.Color.White;
            this.clickLabel1.blForeColor = System.Drawing.Color.Red;
            this.clickLabel1.blText = "";
            this.clickLabel1.BorderColor = System.Drawing.Color.Gray;
            this.clickLabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clickLabel1.FontName = "Tahoma";
            this.clickLabel1.FontSize = 8;
            this.clickLabel1.FontStyle = System.Drawing.FontStyle.Bold;
            this.clickLabel1.ForeColor = System.Drawing.Color.Red;
            this.clickLabel1.Location = new System.Drawing.Point(4, 32);
            this.clickLabel1.Name = "clickLabel1";
            this.clickLabel1.Size = new System.Drawing.Size(228, 81);
            this.clickLabel1.TabIndex = 7;
            this.clickLabel1.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbCompany
            // 
            this.lbCompany.Location = new System.Drawing.Point(9, 239);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(61, 14);
            this.lbCompany.Text = "Firma";
            // 
            // lbWSAddr
            // 
            this.lbWSAddr.Location = new System.Drawing.Point(9, 137);
            this.lbWSAddr.Name = "lbWSAddr";
            this.lbWSAddr.Size = new System.Drawing.Size(86, 14);
            this.lbWSAddr.Text = "Servis Adresi";
            // 
            // lbTestConnection
            //
            this.lbTestConnection.BackColor = System.Drawing.Color.AliceBlue;
            this.lbTestConnection.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbTestConnection.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbTestConnection.blText = "Bağlan";
            this.lbTestConnection.BorderColor = System.Drawing.Color.SteelBlue;
            this.lbTestConnection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTestConnection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTestConnection.FontName = "Tahoma";
            this.lbTestConnection.FontSize = 8;
            this.lbTestConnection.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbTestConnection.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbTestConnection.Location = new System.Drawing.Point(164, 193);
            this.lbTestConnection.Name = "lbTestConnection";
            this.lbTestConnection.Size = new System.Drawing.Size(60, 23);
            this.lbTestConnection.TabIndex = 12;
            this.lbTestConnection.Text = "Bağlan";
            this.lbTestConnection.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lbTestConnection.Click += new System.EventHandler(this.lbTestConnection_Click);
            // 
            // cbCompany
            // 
            this.cbCompany.Location = new System.Drawing.Point(82, 235);
            this.cbCompany.Name = "cbCompany";
            this.cbCompany.Size = new System.Drawing.Size(146, 23);
            this.cbCompany.TabIndex = 13;
            // 
            // tbWebServiceAddr
            // 
            this.tbWebServiceAddr.Location = new System.Drawing.Point(96, 133);
            this.tbWebServiceAddr.Name = "tbWebServiceAddr";
            this.tbWebServiceAddr.Size = new System.Drawing.Size(128, 23);
            this.tbWebServiceAddr.TabIndex = 14;
            this.tbWebServiceAddr.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbWebServiceAddr.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // lbWebServiceHeader
            // 
            this.lbWebServiceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbWebServiceHeader.Location = new System.Drawing.Point(9, 116);
            this.lbWebServiceHeader.Name = "lbWebServiceHeader";
            this.lbWebServiceHeader.Size = new System.Drawing.Size(127, 14);
            this.lbWebServiceHeader.Text = " Web Servisi Ayarları";
            // 
            // gbWebServiceAddr
            // 
            this.gbWebServiceAddr.BackColor = System.Drawing.Color.White;
            this.gbWebServiceAddr.blBackColor = System.Drawing.Color.White;
            this.gbWebServiceAddr.blForeColor = System.Drawing.Color.Red;
            this.gbWebServiceAddr.blText = "";
            this.gbWebServiceAddr.BorderColor = System.Drawing.Color.Gray;
            this.gbWebServiceAddr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbWebServiceAddr.FontName = "Tahoma";
            this.gbWebServiceAddr.FontSize = 8;
            this.gbWebServiceAddr.FontStyle = System.Drawing.FontStyle.Bold;
            this.gbWebServiceAddr.ForeColor = System.Drawing.Color.Red;
            this.gbWebServiceAddr.Location = new System.Drawing.Point(4, 121);
            this.gbWebServiceAddr.Name = "gbWebServiceAddr";
            this.gbWebServiceAddr.Size = new System.Drawing.Size(228, 144);
            this.gbWebServiceAddr.TabIndex = 16;
            this.gbWebServiceAddr.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // plSynchronizeTerminalHeader
            // 
            this.plSynchronizeTerminalHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plSynchronizeTerminalHeader.Controls.Add(this.label1);
            this.plSynchronizeTerminalHeader.Location = new System.Drawing.Point(0, 0);
            this.plSynchronizeTerminalHeader.Name = "plSynchronizeTerminalHeader";
            this.plSynchronizeTerminalHeader.Size = new System.Drawing.Size(352, 24);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.PeachPuff;
            this.label1.Location = new System.Drawing.Point(6, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 19);
            this.label1.Text = "Program Parametreleri";
            // 
            // plConfigurationPage2
            // 
            this.plConfigurationPage2.BackColor = System.Drawing.Color.White;
            this.plConfigurationPage2.Controls.Add(this.ntbCounter);
            this.plConfigurationPage2.Controls.Add(this.label16);
            this.plConfigurationPage2.Controls.Add(this.cbReturnStore);
            this.plConfigurationPage2.Controls.Add(this.label19);
            this.plConfigurationPage2.Controls.Add(this.cbDefaultSeller);
            this.plConfigurationPage2.Controls.Add(this.label18);
            this.plConfigurationPage2.Controls.Add(this.label8);
            this.plConfigurationPage2.Controls.Add(this.cbDefaultCash);
            this.plConfigurationPage2.Controls.Add(this.label12);
            this.plConfigurationPage2.Controls.Add(this.cbLocalCurrency);
            this.plConfigurationPage2.Controls.Add(this.lbPreview);
            this.plConfigurationPage2.Controls.Add(this.label9);
            this.plConfigurationPage2.Controls.Add(this.cbPadToRight);
            this.plConfigurationPage2.Controls.Add(this.label7);
            this.plConfigurationPage2.Controls.Add(this.ntbTotalLength);
            this.plConfigurationPage2.Controls.Add(this.label6);
            this.plConfigurationPage2.Controls.Add(this.tbFirstCode);
            this.plConfigurationPage2.Controls.Add(this.label5);
            this.plConfigurationPage2.Controls.Add(this.label3);
            this.plConfigurationPage2.Controls.Add(this.cbParts);
            this.plConfigurationPage2.Controls.Add(this.clickLabel2);
            this.plConfigurationPage2.Controls.Add(this.label2);
            this.plConfigurationPage2.Controls.Add(this.cbDefaultStore);
            this.plConfigurationPage2.Controls.Add(this.clickLabel3);
            this.plConfigurationPage2.Location = new System.Drawing.Point(248, 8);
            this.plConfigurationPage2.Name = "plConfigurationPage2";
            this.plConfigurationPage2.Size = new System.Drawing.Size(237, 280);
            this.plConfigurationPage2.Visible = false;
            // 
            // ntbCounter
            // 
            this.ntbCounter.AllowSpace = false;
            this.ntbCounter.AllowText = false;
            this.ntbCounter.Location = new System.Drawing.Point(161, 207);
            this.ntbCounter.Name = "ntbCounter";
            this.ntbCounter.Size = new System.Drawing.Size(68, 23);
            this.ntbCounter.TabIndex = 35;
            this.ntbCounter.Text = "0";
            this.ntbCounter.TextChanged += new System.EventHandler(this.ntbCounter_TextChanged);
            this.ntbCounter.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.ntbCounter.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            this.ntbCounter.Validating += new System.ComponentModel.CancelEventHandler(this.ntbCounter_Validating);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label16.Location = new System.Drawing.Point(9, 71);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 14);
            this.label16.Text = " İade Deposu";
            // 
            // cbReturnStore
            // 
            this.cbReturnStore.Location = new System.Drawing.Point(101, 69);
            this.cbReturnStore.Name = "cbReturnStore";
            this.cbReturnStore.Size = new System.Drawing.Size(127, 23);
            this.cbReturnStore.TabIndex = 23;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label19.Location = new System.Drawing.Point(9, 122);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 14);
            this.label19.Text = " Plasiyer";
            // 
            // cbDefaultSeller
            // 
            this.cbDefaultSeller.Location = new System.Drawing.Point(101, 120);
            this.cbDefaultSeller.Name = "cbDefaultSeller";
            this.cbDefaultSeller.Size = new System.Drawing.Size(127, 23);
            this.cbDefaultSeller.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(12, 2);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(116, 14);
            this.label18.Text = " Varsayılan Ayarlar";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(7, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 14);
            this.label8.Text = " Varsayılan Kasa";
            // 
            // cbDefaultCash
            // 
            this.cbDefaultCash.Location = new System.Drawing.Point(101, 17);
            this.cbDefaultCash.Name = "cbDefaultCash";
            this.cbDefaultCash.Size = new System.Drawing.Size(127, 23);
            this.cbDefaultCash.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(9, 97);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 14);
            this.label12.Text = " Yerel Para Birimi";
            // 
            // cbLocalCurrency
            // 
            this.cbLocalCurrency.Location = new System.Drawing.Point(101, 95);
            this.cbLocalCurrency.Name = "cbLocalCurrency";
            this.cbLocalCurrency.Size = new System.Drawing.Size(127, 23);
            this.cbLocalCurrency.TabIndex = 6;
            // 
            // lbPreview
            // 
            this.lbPreview.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbPreview.Location = new System.Drawing.Point(81, 254);
            this.lbPreview.Name = "lbPreview";
            this.lbPreview.Size = new System.Drawing.Size(136, 16);
            this.lbPreview.Text = "...";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(7, 254);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 16);
            this.label9.Text = "Önizleme :";
            // 
            // cbPadToRight
            // 
            this.cbPadToRight.Location = new System.Drawing.Point(9, 232);
            this.cbPadToRight.Name = "cbPadToRight";
            this.cbPadToRight.Size = new System.Drawing.Size(164, 20);
            this.cbPadToRight.TabIndex = 9;
            this.cbPadToRight.Text = "Başı Sıfır İle Doldur!";
            this.cbPadToRight.CheckStateChanged += new System.EventHandler(this.cbPadToRight_CheckStateChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(161, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 16);
            this.label7.Text = "Sayaç";
            // 
            // ntbTotalLength
            // 
            this.ntbTotalLength.Location = new System.Drawing.Point(84, 206);
            this.ntbTotalLength.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.ntbTotalLength.Name = "ntbTotalLength";
            this.ntbTotalLength.Size = new System.Drawing.Size(68, 24);
            this.ntbTotalLength.TabIndex = 12;
            this.ntbTotalLength.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.ntbTotalLength.Validating += new System.ComponentModel.CancelEventHandler(this.ntbTotalLength_Validating);
            this.ntbTotalLength.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(84, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 16);
            this.label6.Text = "Top. Uz.";
            // 
            // tbFirstCode
            // 
            this.tbFirstCode.Location = new System.Drawing.Point(9, 207);
            this.tbFirstCode.Name = "tbFirstCode";
            this.tbFirstCode.Size = new System.Drawing.Size(68, 23);
            this.tbFirstCode.TabIndex = 14;
            this.tbFirstCode.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbFirstCode.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            this.tbFirstCode.Validating += new System.ComponentModel.CancelEventHandler(this.tbFirstCode_Validating);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(9, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.Text = "Ön Ek";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(12, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 14);
            this.label3.Text = " Fiş Numaraları";
            // 
            // cbParts
            // 
            this.cbParts.Location = new System.Drawing.Point(9, 166);
            this.cbParts.Name = "cbParts";
            this.cbParts.Size = new System.Drawing.Size(220, 23);
            this.cbParts.TabIndex = 17;
            this.cbParts.SelectedIndexChanged += new System.EventHandler(this.cbParts_SelectedIndexChanged);
            // 
            // clickLabel2
            // 
            this.clickLabel2.BackColor = System.Drawing.Color.White;
            this.clickLabel2.blBackColor = System.Drawing.Color.White;
            this.clickLabel2.blForeColor = System.Drawing.Color.Red;
            this.clickLabel2.blText = "";
            this.clickLabel2.BorderColor = System.Drawing.Color.Gray;
            this.clickLabel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clickLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.clickLabel2.FontName = "Tahoma";
            this.clickLabel2.FontSize = 8;
            this.clickLabel2.FontStyle = System.Drawing.FontStyle.Bold;
            this.clickLabel2.ForeColor = System.Drawing.Color.Red;
            this.clickLabel2.Location = new System.Drawing.Point(5, 157);
            this.clickLabel2.Name = "clickLabel2";
            this.clickLabel2.Size = new System.Drawing.Size(227, 114);
            this.clickLabel2.TabIndex = 18;
            this.clickLabel2.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(9, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 14);
            this.label2.Text = " Varsayılan Depo";
            // 
            // cbDefaultStore
            // 
            this.cbDefaultStore.Location = new System.Drawing.Point(101, 43);
            this.cbDefaultStore.Name = "cbDefaultStore";
            this.cbDefaultStore.Size = new System.Drawing.Size(127, 23);
            this.cbDefaultStore.TabIndex = 20;
            // 
            // clickLabel3
            // 
            this.clickLabel3.BackColor = System.Drawing.Color.White;
            this.clickLabel3.blBackColor = System.Drawing.Color.White;
            this.clickLabel3.blForeColor = System.Drawing.Color.Red;
            this.clickLabel3.blText = "";
            this.clickLabel3.BorderColor = System.Drawing.Color.Gray;
            this.clickLabel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clickLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.clickLabel3.FontName = "Tahoma";
            this.clickLabel3.FontSize = 8;
            this.clickLabel3.FontStyle = System.Drawing.FontStyle.Bold;
            this.clickLabel3.ForeColor = System.Drawing.Color.Red;
            this.clickLabel3.Location = new System.Drawing.Point(5, 7);
            this.clickLabel3.Name = "clickLabel3";
            this.clickLabel3.Size = new System.Drawing.Size(227, 141);
            this.clickLabel3.TabIndex = 21;
            this.clickLabel3.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Dizayn Dosyaları (*.xml)|*.xml";
            this.openFileDialog.InitialDirectory = "\\Program Files\\NorteBex";
            // 
            // plConfigurationPage4
            // 
            this.plConfigurationPage4.BackColor = System.Drawing.Color.White;
            this.plConfigurationPage4.Controls.Add(this.tbPrintConfig);
            this.plConfigurationPage4.Location = new System.Drawing.Point(744, 8);
            this.plConfigurationPage4.Name = "plConfigurationPage4";
            this.plConfigurationPage4.Size = new System.Drawing.Size(237, 280);
            this.plConfigurationPage4.Visible = false;
            // 
            // tbPrintConfig
            // 
            this.tbPrintConfig.Controls.Add(this.tbPrint1);
            this.tbPrintConfig.Controls.Add(this.tbPrint2);
            this.tbPrintConfig.Location = new System.Drawing.Point(7, 5);
            this.tbPrintConfig.Name = "tbPrintConfig";
            this.tbPrintConfig.SelectedIndex = 0;
            this.tbPrintConfig.Size = new System.Drawing.Size(229, 264);
            this.tbPrintConfig.TabIndex = 41;
            // 
            // tbPrint1
            // 
            this.tbPrint1.BackColor = System.Drawing.Color.White;
            this.tbPrint1.Controls.Add(this.ntTreshold2);
            this.tbPrint1.Controls.Add(this.ntTreshold1);
            this.tbPrint1.Controls.Add(this.cbPortPrefix2);
            this.tbPrint1.Controls.Add(this.cbPortPrefix1);
            this.tbPrint1.Controls.Add(this.cbPrinterActive2);
            this.tbPrint1.Controls.Add(this.cbPrinterActive1);
            this.tbPrint1.Controls.Add(this.tbPrinterName2);
            this.tbPrint1.Controls.Add(this.cbPrinterPort2);
            this.tbPrint1.Controls.Add(this.tbPrinterName1);
            this.tbPrint1.Controls.Add(this.cbPrinterPort1);
            this.tbPrint1.Controls.Add(this.lbSelectFile);
            this.tbPrint1.Controls.Add(this.tbPrinterFN);
            this.tbPrint1.Controls.Add(this.cbPrinterParts);
            this.tbPrint1.Controls.Add(this.label17);
            this.tbPrint1.Location = new System.Drawing.Point(4, 25);
            this.tbPrint1.Name = "tbPrint1";
            this.tbPrint1.Size = new System.Drawing.Size(221, 235);
            this.tbPrint1.Text = "Genel";
            // 
            // ntTreshold2
            // 
            this.ntTreshold2.Location = new System.Drawing.Point(5, 133);
            this.ntTreshold2.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.ntTreshold2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ntTreshold2.Name = "ntTreshold2";
            this.ntTreshold2.Size = new System.Drawing.Size(60, 24);
            this.ntTreshold2.TabIndex = 61;
            this.ntTreshold2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // ntTreshold1
            // 
            this.ntTreshold1.Location = new System.Drawing.Point(5, 55);
            this.ntTreshold1.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.ntTreshold1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ntTreshold1.Name = "ntTreshold1";
            this.ntTreshold1.Size = new System.Drawing.Size(60, 24);
            this.ntTreshold1.TabIndex = 60;
            this.ntTreshold1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cbPortPrefix2
            // 
            this.cbPortPrefix2.Items.Add("COM");
            this.cbPortPrefix2.Items.Add("BSP");
            this.cbPortPrefix2.Location = new System.Drawing.Point(71, 133);
            this.cbPortPrefix2.Name = "cbPortPrefix2";
            this.cbPortPrefix2.Size = new System.Drawing.Size(70, 23);
            this.cbPortPrefix2.TabIndex = 58;
            this.cbPortPrefix2.SelectedIndexChanged += new System.EventHandler(this.cbPortPrefix2_SelectedIndexChanged);
            // 
            // cbPortPrefix1
            // 
            this.cbPortPrefix1.Items.Add("COM");
            this.cbPortPrefix1.Items.Add("BSP");
            this.cbPortPrefix1.Location = new System.Drawing.Point(71, 55);
            this.cbPortPrefix1.Name = "cbPortPrefix1";
            this.cbPortPrefix1.Size = new System.Drawing.Size(70, 23);
            this.cbPortPrefix1.TabIndex = 57;
            this.cbPortPrefix1.SelectedIndexChanged += new System.EventHandler(this.cbPortPrefix1_SelectedIndexChanged);
            // 
            // cbPrinterActive2
            // 
            this.cbPrinterActive2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbPrinterActive2.Location = new System.Drawing.Point(1, 87);
            this.cbPrinterActive2.Name = "cbPrinterActive2";
            this.cbPrinterActive2.Size = new System.Drawing.Size(86, 16);
            this.cbPrinterActive2.TabIndex = 41;
            this.cbPrinterActive2.Text = " Yazıcı - 2";
            this.cbPrinterActive2.CheckStateChanged += new System.EventHandler(this.cbPrinterActive2_CheckStateChanged);
            // 
            // cbPrinterActive1
            // 
            this.cbPrinterActive1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbPrinterActive1.Location = new System.Drawing.Point(1, 10);
            this.cbPrinterActive1.Name = "cbPrinterActive1";
            this.cbPrinterActive1.Size = new System.Drawing.Size(88, 16);
            this.cbPrinterActive1.TabIndex = 42;
            this.cbPrinterActive1.Text = " Yazıcı - 1";
            this.cbPrinterActive1.CheckStateChanged += new System.EventHandler(this.cbPrinterActive1_CheckStateChanged);
            // 
            // tbPrinterName2
            // 
            this.tbPrinterName2.Location = new System.Drawing.Point(5, 105);
            this.tbPrinterName2.Name = "tbPrinterName2";
            this.tbPrinterName2.Size = new System.Drawing.Size(212, 23);
            this.tbPrinterName2.TabIndex = 43;
            this.tbPrinterName2.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbPrinterName2.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // cbPrinterPort2
            // 
            this.cbPrinterPort2.Items.Add("COM1");
            this.cbPrinterPort2.Items.Add("COM2");
            this.cbPrinterPort2.Items.Add("COM3");
            this.cbPrinterPort2.Items.Add("COM4");
            this.cbPrinterPort2.Items.Add("COM5");
            this.cbPrinterPort2.Items.Add("COM6");
            this.cbPrinterPort2.Items.Add("COM7");
            this.cbPrinterPort2.Items.Add("COM8");
            this.cbPrinterPort2.Items.Add("COM9");
            this.cbPrinterPort2.Items.Add("COM10");
            this.cbPrinterPort2.Items.Add("COM11");
            this.cbPrinterPort2.Items.Add("H&T HIT-6100");
            this.cbPrinterPort2.Items.Add("PIDION");
            this.cbPrinterPort2.Items.Add("M3 POS");
            this.cbPrinterPort2.Items.Add("COM0");
            this.cbPrinterPort2.Location = new System.Drawing.Point(147, 132);
            this.cbPrinterPort2.Name = "cbPrinterPort2";
            this.cbPrinterPort2.Size = new System.Drawing.Size(70, 23);
            this.cbPrinterPort2.TabIndex = 45;
            // 
            // tbPrinterName1
            // 
            this.tbPrinterName1.Location = new System.Drawing.Point(5, 28);
            this.tbPrinterName1.Name = "tbPrinterName1";
            this.tbPrinterName1.Size = new System.Drawing.Size(212, 23);
            this.tbPrinterName1.TabIndex = 47;
            this.tbPrinterName1.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbPrinterName1.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // cbPrinterPort1
            // 
            this.cbPrinterPort1.Items.Add("COM1");
            this.cbPrinterPort1.Items.Add("COM2");
            this.cbPrinterPort1.Items.Add("COM3");
            this.cbPrinterPort1.Items.Add("COM4");
            this.cbPrinterPort1.Items.Add("COM5");
            this.cbPrinterPort1.Items.Add("COM6");
            this.cbPrinterPort1.Items.Add("COM7");
            this.cbPrinterPort1.Items.Add("COM8");
            this.cbPrinterPort1.Items.Add("COM9");
            this.cbPrinterPort1.Items.Add("COM10");
            this.cbPrinterPort1.Items.Add("COM11");
            this.cbPrinterPort1.Items.Add("H&T HIT-6100");
            this.cbPrinterPort1.Items.Add("PIDION");
            this.cbPrinterPort1.Items.Add("M3 POS");
            this.cbPrinterPort1.Items.Add("COM0");
            this.cbPrinterPort1.Location = new System.Drawing.Point(147, 55);
            this.cbPrinterPort1.Name = "cbPrinterPort1";
            this.cbPrinterPort1.Size = new System.Drawing.Size(70, 23);
            this.cbPrinterPort1.TabIndex = 49;
            // 
            // lbSelectFile
            // 
            this.lbSelectFile.BackColor = System.Drawing.Color.AliceBlue;
            this.lbSelectFile.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbSelectFile.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbSelectFile.blText = "Seç";
            this.lbSelectFile.BorderColor = System.Drawing.Color.SteelBlue;
            this.lbSelectFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSelectFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSelectFile.FontName = "Tahoma";
            this.lbSelectFile.FontSize = 8;
            this.lbSelectFile.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbSelectFile.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbSelectFile.Location = new System.Drawing.Point(177, 200);
            this.lbSelectFile.Name = "lbSelectFile";
            this.lbSelectFile.Size = new System.Drawing.Size(40, 22);
            this.lbSelectFile.TabIndex = 51;
            this.lbSelectFile.Text = "Seç";
            this.lbSelectFile.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lbSelectFile.Click += new System.EventHandler(this.lbSelectFile_Click);
            // 
            // tbPrinterFN
            // 
            this.tbPrinterFN.Location = new System.Drawing.Point(5, 200);
            this.tbPrinterFN.Name = "tbPrinterFN";
            this.tbPrinterFN.Size = new System.Drawing.Size(167, 23);
            this.tbPrinterFN.TabIndex = 52;
            this.tbPrinterFN.TextChanged += new System.EventHandler(this.tbPrinterFN_TextChanged);
            this.tbPrinterFN.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbPrinterFN.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // cbPrinterParts
            // 
            this.cbPrinterParts.Location = new System.Drawing.Point(5, 175);
            this.cbPrinterParts.Name = "cbPrinterParts";
            this.cbPrinterParts.Size = new System.Drawing.Size(214, 23);
            this.cbPrinterParts.TabIndex = 53;
            this.cbPrinterParts.SelectedIndexChanged += new System.EventHandler(this.cbPrinterParts_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(3, 160);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(106, 14);
            this.label17.Text = " Yazıcı Dizaynları";
            // 
            // tbPrint2
            // 
            this.tbPrint2.BackColor = System.Drawing.Color.White;
            this.tbPrint2.Controls.Add(this.btnSelectDesign);
            this.tbPrint2.Controls.Add(this.label27);
            this.tbPrint2.Controls.Add(this.tbEFaturaDesign);
            this.tbPrint2.Controls.Add(this.cbPrintCodeInsteadName);
            this.tbPrint2.Controls.Add(this.tbPrinterInitString);
            this.tbPrint2.Controls.Add(this.label26);
            this.tbPrint2.Controls.Add(this.cbPrintGrouped);
            this.tbPrint2.Controls.Add(this.cbPrintDetails);
            this.tbPrint2.Controls.Add(this.cbNonZeroDocuments);
            this.tbPrint2.Controls.Add(this.cbPrintByNetwork);
            this.tbPrint2.Controls.Add(this.cbCalculateQuantities);
            this.tbPrint2.Controls.Add(this.cbResetPrinterDefaults);
            this.tbPrint2.Location = new System.Drawing.Point(4, 25);
            this.tbPrint2.Name = "tbPrint2";
            this.tbPrint2.Size = new System.Drawing.Size(221, 235);
            this.tbPrint2.Text = "Seçenekler";
            // 
            // btnSelectDesign
            // 
            this.btnSelectDesign.BackColor = System.Drawing.Color.AliceBlue;
            this.btnSelectDesign.blBackColor = System.Drawing.Color.AliceBlue;
            this.btnSelectDesign.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.btnSelectDesign.blText = "Seç";
            this.btnSelectDesign.BorderColor = System.Drawing.Color.SteelBlue;
            this.btnSelectDesign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnSelectDesign.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnSelectDesign.FontName = "Tahoma";
            this.btnSelectDesign.FontSize = 8;
            this.btnSelectDesign.FontStyle = System.Drawing.FontStyle.Bold;
            this.btnSelectDesign.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.btnSelectDesign.Location = new System.Drawing.Point(171, 205);
            this.btnSelectDesign.Name = "btnSelectDesign";
            this.btnSelectDesign.Size = new System.Drawing.Size(40, 22);
            this.btnSelectDesign.TabIndex = 60;
            this.btnSelectDesign.Text = "Seç";
            this.btnSelectDesign.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            this.btnSelectDesign.Click += new System.EventHandler(this.btnSelectDesign_Click);
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label27.Location = new System.Drawing.Point(9, 191);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(143, 14);
            this.label27.Text = "E-Fatura Yazıcı Dizaynı";
            // 
            // tbEFaturaDesign
            // 
            this.tbEFaturaDesign.Location = new System.Drawing.Point(9, 205);
            this.tbEFaturaDesign.Name = "tbEFaturaDesign";
            this.tbEFaturaDesign.Size = new System.Drawing.Size(156, 23);
            this.tbEFaturaDesign.TabIndex = 58;
            // 
            // cbPrintCodeInsteadName
            // 
            this.cbPrintCodeInsteadName.Location = new System.Drawing.Point(4, 93);
            this.cbPrintCodeInsteadName.Name = "cbPrintCodeInsteadName";
            this.cbPrintCodeInsteadName.Size = new System.Drawing.Size(225, 17);
            this.cbPrintCodeInsteadName.TabIndex = 56;
            this.cbPrintCodeInsteadName.Text = "Adı Yerine Kodunu Yazdır!";
            // 
            // tbPrinterInitString
            // 
            this.tbPrinterInitString.Location = new System.Drawing.Point(9, 161);
            this.tbPrinterInitString.Name = "tbPrinterInitString";
            this.tbPrinterInitString.Size = new System.Drawing.Size(202, 23);
            this.tbPrinterInitString.TabIndex = 54;
            this.tbPrinterInitString.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbPrinterInitString.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label26.Location = new System.Drawing.Point(7, 144);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(106, 14);
            this.label26.Text = " Yazıcı Ayar Dizisi";
            // 
            // cbPrintGrouped
            // 
            this.cbPrintGrouped.Items.Add("Gruplu Mal Detaylı Yazdır!");
            this.cbPrintGrouped.Items.Add("Sadece Grup Kart Yazdır!");
            this.cbPrintGrouped.Items.Add("Sadece Grup Detay Yazdır!");
            this.cbPrintGrouped.Location = new System.Drawing.Point(7, 114);
            this.cbPrintGrouped.Name = "cbPrintGrouped";
            this.cbPrintGrouped.Size = new System.Drawing.Size(202, 23);
            this.cbPrintGrouped.TabIndex = 42;
            // 
            // cbPrintDetails
            // 
            this.cbPrintDetails.Location = new System.Drawing.Point(4, 58);
            this.cbPrintDetails.Name = "cbPrintDetails";
            this.cbPrintDetails.Size = new System.Drawing.Size(225, 17);
            this.cbPrintDetails.TabIndex = 41;
            this.cbPrintDetails.Text = "Renk-Beden Detaylı Yazdır!";
            // 
            // cbNonZeroDocuments
            // 
            this.cbNonZeroDocuments.Location = new System.Drawing.Point(4, 40);
            this.cbNonZeroDocuments.Name = "cbNonZeroDocuments";
            this.cbNonZeroDocuments.Size = new System.Drawing.Size(218, 17);
            this.cbNonZeroDocuments.TabIndex = 40;
            this.cbNonZeroDocuments.Text = "Raporda Hareket Gör. Yazdır!";
            // 
            // cbPrintByNetwork
            // 
            this.cbPrintByNetwork.Location = new System.Drawing.Point(4, 75);
            this.cbPrintByNetwork.Name = "cbPrintByNetwork";
            this.cbPrintByNetwork.Size = new System.Drawing.Size(225, 17);
            this.cbPrintByNetwork.TabIndex = 39;
            this.cbPrintByNetwork.Text = "Network Yazdırmayı Aktifleştir!";
            // 
            // cbCalculateQuantities
            // 
            this.cbCalculateQuantities.Location = new System.Drawing.Point(4, 22);
            this.cbCalculateQuantities.Name = "cbCalculateQuantities";
            this.cbCalculateQuantities.Size = new System.Drawing.Size(218, 17);
            this.cbCalculateQuantities.TabIndex = 37;
            this.cbCalculateQuantities.Text = "Raporda Miktar Toplamları Al!";
            // 
            // cbResetPrinterDefaults
            // 
            this.cbResetPrinterDefaults.Location = new System.Drawing.Point(4, 4);
            this.cbResetPrinterDefaults.Name = "cbResetPrinterDefaults";
            this.cbResetPrinterDefaults.Size = new System.Drawing.Size(218, 17);
            this.cbResetPrinterDefaults.TabIndex = 36;
            this.cbResetPrinterDefaults.Text = "Yazdırmadan Önce Yazıcı Seç!";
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
            this.BlinkTimer.Tick += new System.EventHandler(this.Blinktimer_Tick);
            // 
            // tbSectionConfig
            // 
            this.tbSectionConfig.Controls.Add(this.tbSection1);
            this.tbSectionConfig.Controls.Add(this.tbSection2);
            this.tbSectionConfig.Controls.Add(this.tbSection3);
            this.tbSectionConfig.Controls.Add(this.tbSection4);
            this.tbSectionConfig.Controls.Add(this.tbGPS);
            this.tbSectionConfig.Controls.Add(this.tbAuthority);
            this.tbSectionConfig.Controls.Add(this.tbPriceMonitor);
            this.tbSectionConfig.Location = new System.Drawing.Point(5, 7);
            this.tbSectionConfig.Name = "tbSectionConfig";
            this.tbSectionConfig.SelectedIndex = 0;
            this.tbSectionConfig.Size = new System.Drawing.Size(229, 264);
            this.tbSectionConfig.TabIndex = 74;
            // 
            // tbSection1
            // 
            this.tbSection1.BackColor = System.Drawing.Color.White;
            this.tbSection1.Controls.Add(this.cbUseNumericSA);
            this.tbSection1.Controls.Add(this.cbTurkishKeyboard);
            this.tbSection1.Controls.Add(this.tbUseDetailSA);
            this.tbSection1.Controls.Add(this.cbUseDetailSA);
            this.tbSection1.Controls.Add(this.ntbQuantityDigitCount);
            this.tbSection1.Controls.Add(this.label25);
            this.tbSection1.Controls.Add(this.cbForcePRPlan);
            this.tbSection1.Controls.Add(this.cbLockVAT);
            this.tbSection1.Controls.Add(this.cbSaveDateAndSP);
            this.tbSection1.Controls.Add(this.ntbPriceDigitCount);
            this.tbSection1.Controls.Add(this.cbUseDiscounts);
            this.tbSection1.Controls.Add(this.label14);
            this.tbSection1.Controls.Add(this.cbUsePRPlans);
            this.tbSection1.Controls.Add(this.cbUseCurrency);
            this.tbSection1.Location = new System.Drawing.Point(4, 25);
            this.tbSection1.Name = "tbSection1";
            this.tbSection1.Size = new System.Drawing.Size(221, 235);
            this.tbSection1.Text = "Fiş Ayarları - 1";
            // 
            // cbUseNumericSA
            // 
            this.cbUseNumericSA.Location = new System.Drawing.Point(20, 158);
            this.cbUseNumericSA.Name = "cbUseNumericSA";
            this.cbUseNumericSA.Size = new System.Drawing.Size(204, 20);
            this.cbUseNumericSA.TabIndex = 84;
            this.cbUseNumericSA.Text = "Sadece sayısal girişe izin ver!";
            // 
            // cbTurkishKeyboard
            // 
            this.cbTurkishKeyboard.Location = new System.Drawing.Point(4, 118);
            this.cbTurkishKeyboard.Name = "cbTurkishKeyboard";
            this.cbTurkishKeyboard.Size = new System.Drawing.Size(211, 20);
            this.cbTurkishKeyboard.TabIndex = 81;
            this.cbTurkishKeyboard.Text = "Türkçe Klavyeyi etkinleştir!";
            // 
            // tbUseDetailSA
            // 
            this.tbUseDetailSA.Location = new System.Drawing.Point(24, 180);
            this.tbUseDetailSA.Name = "tbUseDetailSA";
            this.tbUseDetailSA.Size = new System.Drawing.Size(194, 23);
            this.tbUseDetailSA.TabIndex = 78;
            this.tbUseDetailSA.GotFocus += new System.EventHandler(this.tbInput_GotFocus);
            this.tbUseDetailSA.LostFocus += new System.EventHandler(this.tbInput_LostFocus);
            // 
            // cbUseDetailSA
            // 
            this.cbUseDetailSA.Location = new System.Drawing.Point(4, 137);
            this.cbUseDetailSA.Name = "cbUseDetailSA";
            this.cbUseDetailSA.Size = new System.Drawing.Size(208, 20);
            this.cbUseDetailSA.TabIndex = 77;
            this.cbUseDetailSA.Text = "Satırda Özel Alan Kullan!!";
            this.cbUseDetailSA.Click += new System.EventHandler(this.cbUseDetailSA_Click);
            // 
            // ntbQuantityDigitCount
            // 
            this.ntbQuantityDigitCount.Location = new System.Drawing.Point(184, 207);
            this.ntbQuantityDigitCount.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ntbQuantityDigitCount.Name = "ntbQuantityDigitCount";
            this.ntbQuantityDigitCount.Size = new System.Drawing.Size(34, 24);
            this.ntbQuantityDigitCount.TabIndex = 74;
            this.ntbQuantityDigitCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(115, 211);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(74, 20);
            this.label25.Text = "Miktar O.H.";
            // 
            // cbForcePRPlan
            // 
            this.cbForcePRPlan.Location = new System.Drawing.Point(4, 80);
            this.cbForcePRPlan.Name = "cbForcePRPlan";
            this.cbForcePRPlan.Size = new System.Drawing.Size(208, 20);
            this.cbForcePRPlan.TabIndex = 72;
            this.cbForcePRPlan.Text = "Ödeme Planı seçimi zorunlu!";
            // 
            // cbLockVAT
            // 
            this.cbLockVAT.Location = new System.Drawing.Point(4, 99);
            this.cbLockVAT.Name = "cbLockVAT";
            this.cbLockVAT.Size = new System.Drawing.Size(208, 20);
            this.cbLockVAT.TabIndex = 71;
            this.cbLockVAT.Text = "KDV değiştirilemesin!";
            // 
            // cbSaveDateAndSP
            // 
            this.cbSaveDateAndSP.Location = new System.Drawing.Point(4, 61);
            this.cbSaveDateAndSP.Name = "cbSaveDateAndSP";
            this.cbSaveDateAndSP.Size = new System.Drawing.Size(209, 20);
            this.cbSaveDateAndSP.TabIndex = 70;
            this.cbSaveDateAndSP.Text = "Sevk Tar. ve Özel Alanı sakla!";
            // 
            // ntbPriceDigitCount
            // 
            this.ntbPriceDigitCount.Location = new System.Drawing.Point(75, 208);
            this.ntbPriceDigitCount.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ntbPriceDigitCount.Name = "ntbPriceDigitCount";
            this.ntbPriceDigitCount.Size = new System.Drawing.Size(34, 24);
            this.ntbPriceDigitCount.TabIndex = 23;
            this.ntbPriceDigitCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // cbUseDiscounts
            // 
            this.cbUseDiscounts.Location = new System.Drawing.Point(4, 4);
            this.cbUseDiscounts.Name = "cbUseDiscounts";
            this.cbUseDiscounts.Size = new System.Drawing.Size(195, 20);
            this.cbUseDiscounts.TabIndex = 16;
            this.cbUseDiscounts.Text = "İskonto kullanılacak!";
            this.cbUseDiscounts.CheckStateChanged += new System.EventHandler(this.cbUseDiscounts_CheckStateChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 212);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 20);
            this.label14.Text = "Fiyat O. H.";
            // 
            // cbUsePRPlans
            // 
            this.cbUsePRPlans.Location = new System.Drawing.Point(4, 42);
            this.cbUsePRPlans.Name = "cbUsePRPlans";
            this.cbUsePRPlans.Size = new System.Drawing.Size(209, 20);
            this.cbUsePRPlans.TabIndex = 17;
            this.cbUsePRPlans.Text = "Ödeme Planı kullanılacak!";
            this.cbUsePRPlans.CheckStateChanged += new System.EventHandler(this.cbUserPRPlans_CheckStateChanged);
            // 
            // cbUseCurrency
            // 
            this.cbUseCurrency.Location = new System.Drawing.Point(4, 23);
            this.cbUseCurrency.Name = "cbUseCurrency";
            this.cbUseCurrency.Size = new System.Drawing.Size(210, 20);
            this.cbUseCurrency.TabIndex = 18;
            this.cbUseCurrency.Text = "Döviz kullanılacak!";
            // 
            // tbSection2
            // 
            this.tbSection2.BackColor = System.Drawing.Color.White;
            this.tbSection2.Controls.Add(this.cbShowWarningOnDuplicateQty);
            this.tbSection2.Controls.Add(this.cbCanChangeStore);
            this.tbSection2.Controls.Add(this.cbCloseRevenueAfterSave);
            this.tbSection2.Controls.Add(this.cbBlockNewProduct);
            this.tbSection2.Controls.Add(this.cbBlockQuantity);
            this.tbSection2.Controls.Add(this.cbSortOnName);
            this.tbSection2.Controls.Add(this.cbShowWarningOnDuplicate);
            this.tbSection2.Controls.Add(this.cbCountLine);
            this.tbSection2.Controls.Add(this.cbJoinSameRows);
            this.tbSection2.Controls.Add(this.cbCountPacket);
            this.tbSection2.Controls.Add(this.cbGoRevenueAfterSave);
            this.tbSection2.Controls.Add(this.cbPrintAfterSave);
            this.tbSection2.Location = new System.Drawing.Point(4, 25);
            this.tbSection2.Name = "tbSection2";
            this.tbSection2.Size = new System.Drawing.Size(221, 235);
            this.tbSection2.Text = "Fiş Ayarları - 2";
            // 
            // cbShowWarningOnDuplicateQty
            // 
            this.cbShowWarningOnDuplicateQty.Location = new System.Drawing.Point(4, 74);
            this.cbShowWarningOnDuplicateQty.Name = "cbShowWarningOnDuplicateQty";
            this.cbShowWarningOnDuplicateQty.Size = new System.Drawing.Size(211, 20);
            this.cbShowWarningOnDuplicateQty.TabIndex = 67;
            this.cbShowWarningOnDuplicateQty.Text = "Aynı stok+miktar seç. uyar!";
            this.cbShowWarningOnDuplicateQty.CheckStateChanged += new System.EventHandler(this.cbShowWarningOnDuplicateQty_CheckStateChanged);
            // 
            // cbCanChangeStore
            // 
            this.cbCanChangeStore.Location = new System.Drawing.Point(4, 130);
            this.cbCanChangeStore.Name = "cbCanChangeStore";
            this.cbCanChangeStore.Size = new System.Drawing.Size(195, 20);
            this.cbCanChangeStore.TabIndex = 66;
            this.cbCanChangeStore.Text = "Depo Seçimine İzin Ver!";
            // 
            // cbCloseRevenueAfterSave
            // 
            this.cbCloseRevenueAfterSave.Checked = true;
            this.cbCloseRevenueAfterSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCloseRevenueAfterSave.Location = new System.Drawing.Point(4, 204);
            this.cbCloseRevenueAfterSave.Name = "cbCloseRevenueAfterSave";
            this.cbCloseRevenueAfterSave.Size = new System.Drawing.Size(215, 20);
            this.cbCloseRevenueAfterSave.TabIndex = 65;
            this.cbCloseRevenueAfterSave.Text = "Tahsilatı kayıttan sonra kapat!";
            // 
            // cbBlockNewProduct
            // 
            this.cbBlockNewProduct.Checked = true;
            this.cbBlockNewProduct.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBlockNewProduct.Location = new System.Drawing.Point(4, 185);
            this.cbBlockNewProduct.Name = "cbBlockNewProduct";
            this.cbBlockNewProduct.Size = new System.Drawing.Size(215, 20);
            this.cbBlockNewProduct.TabIndex = 64;
            this.cbBlockNewProduct.Text = "Sevkiyatta yeni ürün engelle!";
            // 
            // cbBlockQuantity
            // 
            this.cbBlockQuantity.Checked = true;
            this.cbBlockQuantity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBlockQuantity.Location = new System.Drawing.Point(4, 166);
            this.cbBlockQuantity.Name = "cbBlockQuantity";
            this.cbBlockQuantity.Size = new System.Drawing.Size(211, 20);
            this.cbBlockQuantity.TabIndex = 63;
            this.cbBlockQuantity.Text = "Sevkiyatta miktarı sınırla!";
            // 
            // cbSortOnName
            // 
            this.cbSortOnName.Location = new System.Drawing.Point(4, 148);
            this.cbSortOnName.Name = "cbSortOnName";
            this.cbSortOnName.Size = new System.Drawing.Size(215, 20);
            this.cbSortOnName.TabIndex = 62;
            this.cbSortOnName.Text = "Stok seçim miktara göre sırala!";
            // 
            // cbShowWarningOnDuplicate
            // 
            this.cbShowWarningOnDuplicate.Location = new System.Drawing.Point(4, 56);
            this.cbShowWarningOnDuplicate.Name = "cbShowWarningOnDuplicate";
            this.cbShowWarningOnDuplicate.Size = new System.Drawing.Size(211, 20);
            this.cbShowWarningOnDuplicate.TabIndex = 61;
            this.cbShowWarningOnDuplicate.Text = "Aynı stok seçildiğinde uyar!";
            this.cbShowWarningOnDuplicate.CheckStateChanged += new System.EventHandler(this.cbShowWarningOnDuplicateQty_CheckStateChanged);
            // 
            // cbCountLine
            // 
            this.cbCountLine.Location = new System.Drawing.Point(4, 112);
            this.cbCountLine.Name = "cbCountLine";
            this.cbCountLine.Size = new System.Drawing.Size(211, 20);
            this.cbCountLine.TabIndex = 37;
            this.cbCountLine.Text = "Satır sayısını göster!";
            // 
            // cbJoinSameRows
            // 
            this.cbJoinSameRows.Location = new System.Drawing.Point(4, 38);
            this.cbJoinSameRows.Name = "cbJoinSameRows";
            this.cbJoinSameRows.Size = new System.Drawing.Size(211, 20);
            this.cbJoinSameRows.TabIndex = 36;
            this.cbJoinSameRows.Text = "Aynı stok satırlarını birleştir!";
            // 
            // cbCountPacket
            // 
            this.cbCountPacket.Location = new System.Drawing.Point(4, 93);
            this.cbCountPacket.Name = "cbCountPacket";
            this.cbCountPacket.Size = new System.Drawing.Size(211, 20);
            this.cbCountPacket.TabIndex = 35;
            this.cbCountPacket.Text = "Paket sayısını göster!";
            // 
            // cbGoRevenueAfterSave
            // 
            this.cbGoRevenueAfterSave.Location = new System.Drawing.Point(4, 20);
            this.cbGoRevenueAfterSave.Name = "cbGoRevenueAfterSave";
            this.cbGoRevenueAfterSave.Size = new System.Drawing.Size(211, 20);
            this.cbGoRevenueAfterSave.TabIndex = 13;
            this.cbGoRevenueAfterSave.Text = "Kayıttan sonra tahsilatı aç!";
            // 
            // cbPrintAfterSave
            // 
            this.cbPrintAfterSave.Location = new System.Drawing.Point(4, 2);
            this.cbPrintAfterSave.Name = "cbPrintAfterSave";
            this.cbPrintAfterSave.Size = new System.Drawing.Size(211, 20);
            this.cbPrintAfterSave.TabIndex = 14;
            this.cbPrintAfterSave.Text = "Kayıttan sonra yazdır!";
            // 
            // tbSection3
            // 
            this.tbSection3.BackColor = System.Drawing.Color.White;
            this.tbSection3.Controls.Add(this.cbCheckProductBalance);
            this.tbSection3.Controls.Add(this.cbDeleteAfterSend);
            this.tbSection3.Controls.Add(this.nbtbNumberOfDaysForEdit);
            this.tbSection3.Controls.Add(this.label13);
            this.tbSection3.Controls.Add(this.AutoSyncSections);
            this.tbSection3.Controls.Add(this.cbAutoSync);
            this.tbSection3.Location = new System.Drawing.Point(4, 25);
            this.tbSection3.Name = "tbSection3";
            this.tbSection3.Size = new System.Drawing.Size(221, 235);
            this.tbSection3.Text = "Fiş Ayarları - 3";
            // 
            // cbCheckProductBalance
            // 
            this.cbCheckProductBalance.Location = new System.Drawing.Point(5, 40);
            this.cbCheckProductBalance.Name = "cbCheckProductBalance";
            this.cbCheckProductBalance.Size = new System.Drawing.Size(211, 20);
            this.cbCheckProductBalance.TabIndex = 22;
            this.cbCheckProductBalance.Text = "Stok Seviye Kontrolü Yap!";
            // 
            // cbDeleteAfterSend
            // 
            this.cbDeleteAfterSend.Location = new System.Drawing.Point(5, 19);
            this.cbDeleteAfterSend.Name = "cbDeleteAfterSend";
            this.cbDeleteAfterSend.Size = new System.Drawing.Size(211, 20);
            this.cbDeleteAfterSend.TabIndex = 20;
            this.cbDeleteAfterSend.Text = "Güncellenenleri Sil!";
            // 
            // nbtbNumberOfDaysForEdit
            // 
            this.nbtbNumberOfDaysForEdit.Location = new System.Drawing.Point(160, 205);
            this.nbtbNumberOfDaysForEdit.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nbtbNumberOfDaysForEdit.Name = "nbtbNumberOfDaysForEdit";
            this.nbtbNumberOfDaysForEdit.Size = new System.Drawing.Size(56, 24);
            this.nbtbNumberOfDaysForEdit.TabIndex = 18;
            this.nbtbNumberOfDaysForEdit.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(5, 209);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(158, 20);
            this.label13.Text = "Fiş Değiştirme Gün Sayısı";
            // 
            // AutoSyncSections
            // 
            this.AutoSyncSections.CheckBoxes = true;
            this.AutoSyncSections.Columns.Add(this.columnHeader1);
            this.AutoSyncSections.FullRowSelect = true;
            listViewItem1.Tag = "180";
            listViewItem2.Tag = "60";
            listViewItem3.Tag = "80";
            listViewItem4.Tag = "70";
            listViewItem5.Tag = "100";
            listViewItem6.Tag = "90";
            listViewItem7.Tag = "220";
            listViewItem8.Tag = "210";
            listViewItem9.Tag = "110";
            listViewItem10.Tag = "130";
            listViewItem11.Tag = "120";
            listViewItem12.Tag = "140";
            listViewItem13.Tag = "40";
            listViewItem14.Tag = "50";
            listViewItem15.Tag = "240";
            listViewItem16.Tag = "160";
            listViewItem17.Tag = "170";
            listViewItem18.Tag = "260";
            listViewItem19.Tag = "270";
            this.AutoSyncSections.Items.Add(listViewItem1);
            this.AutoSyncSections.Items.Add(listViewItem2);
            this.AutoSyncSections.Items.Add(listViewItem3);
            this.AutoSyncSections.Items.Add(listViewItem4);
            this.AutoSyncSections.Items.Add(listViewItem5);
            this.AutoSyncSections.Items.Add(listViewItem6);
            this.AutoSyncSections.Items.Add(listViewItem7);
            this.AutoSyncSections.Items.Add(listViewItem8);
            this.AutoSyncSections.Items.Add(listViewItem9);
            this.AutoSyncSections.Items.Add(listViewItem10);
            this.AutoSyncSections.Items.Add(listViewItem11);
            this.AutoSyncSections.Items.Add(listViewItem12);
            this.AutoSyncSections.Items.Add(listViewItem13);
            this.AutoSyncSections.Items.Add(listViewItem14);
            this.AutoSyncSections.Items.Add(listViewItem15);
            this.AutoSyncSections.Items.Add(listViewItem16);
            this.AutoSyncSections.Items.Add(listViewItem17);
            this.AutoSyncSections.Items.Add(listViewItem18);
            this.AutoSyncSections.Items.Add(listViewItem19);
            this.AutoSyncSections.Location = new System.Drawing.Point(4, 63);
            this.AutoSyncSections.Name = "AutoSyncSections";
            this.AutoSyncSections.Size = new System.Drawing.Size(212, 136);
            this.AutoSyncSections.TabIndex = 16;
            this.AutoSyncSections.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Entegre Edilecek Bölümler";
            this.columnHeader1.Width = 194;
            // 
            // cbAutoSync
            // 
            this.cbAutoSync.Location = new System.Drawing.Point(5, 0);
            this.cbAutoSync.Name = "cbAutoSync";
            this.cbAutoSync.Size = new System.Drawing.Size(211, 20);
            this.cbAutoSync.TabIndex = 15;
            this.cbAutoSync.Text = "Kayıttan Sonra Entegrasyon!";
            this.cbAutoSync.Click += new System.EventHandler(this.cbAutoSync_Click);
            // 
            // tbSection4
            // 
            this.tbSection4.BackColor = System.Drawing.Color.White;
            this.tbSection4.Controls.Add(this.cbCountQuantity);
            this.tbSection4.Controls.Add(this.label23);
            this.tbSection4.Controls.Add(this.cbAutoHideProducts);
            this.tbSection4.Controls.Add(this.label22);
            this.tbSection4.Controls.Add(this.cbShowKombiniList);
            this.tbSection4.Controls.Add(this.label21);
            this.tbSection4.Controls.Add(this.cbSyncWaybillToConsigned);
            this.tbSection4.Controls.Add(this.cbHidePurchasePrice);
            this.tbSection4.Controls.Add(this.label20);
            this.tbSection4.Controls.Add(this.cbBuildProductTree);
            this.tbSection4.Location = new System.Drawing.Point(4, 25);
            this.tbSection4.Name = "tbSection4";
            this.tbSection4.Size = new System.Drawing.Size(221, 235);
            this.tbSection4.Text = "Fiş Ayarları - 4";
            // 
            // cbCountQuantity
            // 
            this.cbCountQuantity.Location = new System.Drawing.Point(4, 183);
            this.cbCountQuantity.Name = "cbCountQuantity";
            this.cbCountQuantity.Size = new System.Drawing.Size(211, 20);
            this.cbCountQuantity.TabIndex = 36;
            this.cbCountQuantity.Text = "Miktar toplamlarını göster!";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(26, 160);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(191, 20);
            this.label23.Text = "otomatik gizle!";
            // 
            // cbAutoHideProducts
            // 
            this.cbAutoHideProducts.Location = new System.Drawing.Point(3, 141);
            this.cbAutoHideProducts.Name = "cbAutoHideProducts";
            this.cbAutoHideProducts.Size = new System.Drawing.Size(211, 21);
            this.cbAutoHideProducts.TabIndex = 25;
            this.cbAutoHideProducts.Text = "Kombini/Gruplu ürünleri";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(26, 121);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(191, 20);
            this.label22.Text = "seçim için beklet!";
            // 
            // cbShowKombiniList
            // 
            this.cbShowKombiniList.Location = new System.Drawing.Point(3, 102);
            this.cbShowKombiniList.Name = "cbShowKombiniList";
            this.cbShowKombiniList.Size = new System.Drawing.Size(211, 21);
            this.cbShowKombiniList.TabIndex = 21;
            this.cbShowKombiniList.Text = "Kombini barkod okutulunca";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(27, 85);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(191, 20);
            this.label21.Text = "Gönder!";
            // 
            // cbSyncWaybillToConsigned
            // 
            this.cbSyncWaybillToConsigned.Location = new System.Drawing.Point(4, 66);
            this.cbSyncWaybillToConsigned.Name = "cbSyncWaybillToConsigned";
            this.cbSyncWaybillToConsigned.Size = new System.Drawing.Size(211, 21);
            this.cbSyncWaybillToConsigned.TabIndex = 18;
            this.cbSyncWaybillToConsigned.Text = "İrsaliyeleri Konsinye Olarak";
            // 
            // cbHidePurchasePrice
            // 
            this.cbHidePurchasePrice.Location = new System.Drawing.Point(4, 43);
            this.cbHidePurchasePrice.Name = "cbHidePurchasePrice";
            this.cbHidePurchasePrice.Size = new System.Drawing.Size(211, 23);
            this.cbHidePurchasePrice.TabIndex = 16;
            this.cbHidePurchasePrice.Text = "Alış Fiyatlarını Gizle!";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(27, 24);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(191, 20);
            this.label20.Text = "olmayan stokları birleştir!";
            // 
            // cbBuildProductTree
            // 
            this.cbBuildProductTree.Location = new System.Drawing.Point(4, 4);
            this.cbBuildProductTree.Name = "cbBuildProductTree";
            this.cbBuildProductTree.Size = new System.Drawing.Size(211, 23);
            this.cbBuildProductTree.TabIndex = 15;
            this.cbBuildProductTree.Text = "Entegrasyonda üst ürünü ";
            // 
            // tbGPS
            // 
            this.tbGPS.BackColor = System.Drawing.Color.White;
            this.tbGPS.Controls.Add(this.lblGPSSendInterval);
            this.tbGPS.Controls.Add(this.neGPSSendInterval);
            this.tbGPS.Controls.Add(this.cbGPSSendPeriodically);
            this.tbGPS.Controls.Add(this.cbGPSSendImmediately);
            this.tbGPS.Controls.Add(this.cbGPSSendData);
            this.tbGPS.Controls.Add(this.byteLabel5);
            this.tbGPS.Controls.Add(this.lblGPSCollectInterval);
            this.tbGPS.Controls.Add(this.neGPSCollectInterval);
            this.tbGPS.Controls.Add(this.cbGPSPeriodically);
            this.tbGPS.Controls.Add(this.cbGPSCoordinate);
            this.tbGPS.Controls.Add(this.cbGPSCollectData);
            this.tbGPS.Controls.Add(this.byteLabel4);
            this.tbGPS.Controls.Add(this.cbGPSAutoRun);
            this.tbGPS.Location = new System.Drawing.Point(4, 25);
            this.tbGPS.Name = "tbGPS";
            this.tbGPS.Size = new System.Drawing.Size(221, 235);
            this.tbGPS.Text = "GPS Ayarları";
            // 
            // lblGPSSendInterval
            // 
            this.lblGPSSendInterval.Enabled = false;
            this.lblGPSSendInterval.Location = new System.Drawing.Point(108, 197);
            this.lblGPSSendInterval.Name = "lblGPSSendInterval";
            this.lblGPSSendInterval.Size = new System.Drawing.Size(100, 20);
            this.lblGPSSendInterval.Text = "Sn. \'de bir.";
            // 
            // neGPSSendInterval
            // 
            this.neGPSSendInterval.Enabled = false;
            this.neGPSSendInterval.Location = new System.Drawing.Point(33, 193);
            this.neGPSSendInterval.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.neGPSSendInterval.Name = "neGPSSendInterval";
            this.neGPSSendInterval.Size = new System.Drawing.Size(68, 24);
            this.neGPSSendInterval.TabIndex = 28;
            // 
            // cbGPSSendPeriodically
            // 
            this.cbGPSSendPeriodically.Enabled = false;
            this.cbGPSSendPeriodically.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cbGPSSendPeriodically.Location = new System.Drawing.Point(9, 176);
            this.cbGPSSendPeriodically.Name = "cbGPSSendPeriodically";
            this.cbGPSSendPeriodically.Size = new System.Drawing.Size(130, 16);
            this.cbGPSSendPeriodically.TabIndex = 27;
            this.cbGPSSendPeriodically.Text = "Zamana Bağlı!";
            this.cbGPSSendPeriodically.CheckStateChanged += new System.EventHandler(this.cbGPSSendPeriodically_CheckStateChanged);
            // 
            // cbGPSSendImmediately
            // 
            this.cbGPSSendImmediately.Enabled = false;
            this.cbGPSSendImmediately.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cbGPSSendImmediately.Location = new System.Drawing.Point(9, 154);
            this.cbGPSSendImmediately.Name = "cbGPSSendImmediately";
            this.cbGPSSendImmediately.Size = new System.Drawing.Size(130, 16);
            this.cbGPSSendImmediately.TabIndex = 26;
            this.cbGPSSendImmediately.Text = "Veri Topladıkça!";
            this.cbGPSSendImmediately.CheckStateChanged += new System.EventHandler(this.cbGPSSendImmediately_CheckStateChanged);
            // 
            // cbGPSSendData
            // 
            this.cbGPSSendData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbGPSSendData.Location = new System.Drawing.Point(9, 133);
            this.cbGPSSendData.Name = "cbGPSSendData";
            this.cbGPSSendData.Size = new System.Drawing.Size(149, 16);
            this.cbGPSSendData.TabIndex = 23;
            this.cbGPSSendData.Text = " GPS Verisini Gönder!";
            this.cbGPSSendData.CheckStateChanged += new System.EventHandler(this.cbGPSSendData_CheckStateChanged);
            // 
            // byteLabel5
            // 
            this.byteLabel5.BackColor = System.Drawing.Color.White;
            this.byteLabel5.blBackColor = System.Drawing.Color.White;
            this.byteLabel5.blForeColor = System.Drawing.Color.Red;
            this.byteLabel5.blText = "";
            this.byteLabel5.BorderColor = System.Drawing.Color.Gray;
            this.byteLabel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.byteLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.byteLabel5.FontName = "Tahoma";
            this.byteLabel5.FontSize = 8;
            this.byteLabel5.FontStyle = System.Drawing.FontStyle.Bold;
            this.byteLabel5.ForeColor = System.Drawing.Color.Red;
            this.byteLabel5.Location = new System.Drawing.Point(2, 140);
            this.byteLabel5.Name = "byteLabel5";
            this.byteLabel5.Size = new System.Drawing.Size(216, 84);
            this.byteLabel5.TabIndex = 24;
            this.byteLabel5.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblGPSCollectInterval
            // 
            this.lblGPSCollectInterval.Enabled = false;
            this.lblGPSCollectInterval.Location = new System.Drawing.Point(108, 100);
            this.lblGPSCollectInterval.Name = "lblGPSCollectInterval";
            this.lblGPSCollectInterval.Size = new System.Drawing.Size(100, 20);
            this.lblGPSCollectInterval.Text = "Sn. \'de bir.";
            // 
            // neGPSCollectInterval
            // 
            this.neGPSCollectInterval.Enabled = false;
            this.neGPSCollectInterval.Location = new System.Drawing.Point(33, 96);
            this.neGPSCollectInterval.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.neGPSCollectInterval.Name = "neGPSCollectInterval";
            this.neGPSCollectInterval.Size = new System.Drawing.Size(68, 24);
            this.neGPSCollectInterval.TabIndex = 21;
            // 
            // cbGPSPeriodically
            // 
            this.cbGPSPeriodically.Enabled = false;
            this.cbGPSPeriodically.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cbGPSPeriodically.Location = new System.Drawing.Point(9, 79);
            this.cbGPSPeriodically.Name = "cbGPSPeriodically";
            this.cbGPSPeriodically.Size = new System.Drawing.Size(130, 16);
            this.cbGPSPeriodically.TabIndex = 19;
            this.cbGPSPeriodically.Text = "Zamana Bağlı!";
            this.cbGPSPeriodically.CheckStateChanged += new System.EventHandler(this.cbGPSPeriodically_CheckStateChanged);
            // 
            // cbGPSCoordinate
            // 
            this.cbGPSCoordinate.Enabled = false;
            this.cbGPSCoordinate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.cbGPSCoordinate.Location = new System.Drawing.Point(9, 57);
            this.cbGPSCoordinate.Name = "cbGPSCoordinate";
            this.cbGPSCoordinate.Size = new System.Drawing.Size(130, 16);
            this.cbGPSCoordinate.TabIndex = 18;
            this.cbGPSCoordinate.Text = "Konum Değiştikçe!";
            this.cbGPSCoordinate.CheckStateChanged += new System.EventHandler(this.cbGPSCoordinate_CheckStateChanged);
            // 
            // cbGPSCollectData
            // 
            this.cbGPSCollectData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbGPSCollectData.Location = new System.Drawing.Point(9, 35);
            this.cbGPSCollectData.Name = "cbGPSCollectData";
            this.cbGPSCollectData.Size = new System.Drawing.Size(130, 16);
            this.cbGPSCollectData.TabIndex = 16;
            this.cbGPSCollectData.Text = " GPS Verisi Topla!";
            this.cbGPSCollectData.CheckStateChanged += new System.EventHandler(this.cbGPSCollectData_CheckStateChanged);
            // 
            // byteLabel4
            // 
            this.byteLabel4.BackColor = System.Drawing.Color.White;
            this.byteLabel4.blBackColor = System.Drawing.Color.White;
            this.byteLabel4.blForeColor = System.Drawing.Color.Red;
            this.byteLabel4.blText = "";
            this.byteLabel4.BorderColor = System.Drawing.Color.Gray;
            this.byteLabel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.byteLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.byteLabel4.FontName = "Tahoma";
            this.byteLabel4.FontSize = 8;
            this.byteLabel4.FontStyle = System.Drawing.FontStyle.Bold;
            this.byteLabel4.ForeColor = System.Drawing.Color.Red;
            this.byteLabel4.Location = new System.Drawing.Point(2, 42);
            this.byteLabel4.Name = "byteLabel4";
            this.byteLabel4.Size = new System.Drawing.Size(216, 84);
            this.byteLabel4.TabIndex = 17;
            this.byteLabel4.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbGPSAutoRun
            // 
            this.cbGPSAutoRun.Location = new System.Drawing.Point(9, 9);
            this.cbGPSAutoRun.Name = "cbGPSAutoRun";
            this.cbGPSAutoRun.Size = new System.Drawing.Size(214, 20);
            this.cbGPSAutoRun.TabIndex = 0;
            this.cbGPSAutoRun.Text = "Girişte Otomatik Çalıştır!";
            // 
            // tbAuthority
            // 
            this.tbAuthority.BackColor = System.Drawing.Color.White;
            this.tbAuthority.Controls.Add(this.label15);
            this.tbAuthority.Controls.Add(this.cbCanChangeDoc);
            this.tbAuthority.Controls.Add(this.cbCanChangeGD);
            this.tbAuthority.Controls.Add(this.tbDiscountRate);
            this.tbAuthority.Controls.Add(this.cbCanChangeDR5);
            this.tbAuthority.Controls.Add(this.cbCanChangeDR4);
            this.tbAuthority.Controls.Add(this.cbCanChangeDR3);
            this.tbAuthority.Controls.Add(this.cbCanChangeDR2);
            this.tbAuthority.Controls.Add(this.cbCanChangeDR1);
            this.tbAuthority.Controls.Add(this.cbChangeQuantity);
            this.tbAuthority.Controls.Add(this.cbChangePrice);
            this.tbAuthority.Location = new System.Drawing.Point(4, 25);
            this.tbAuthority.Name = "tbAuthority";
            this.tbAuthority.Size = new System.Drawing.Size(221, 235);
            this.tbAuthority.Text = "Yetkiler";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(20, 210);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(208, 20);
            this.label15.Text = "faturalar değiştirilebilsin!";
            // 
            // cbCanChangeDoc
            // 
            this.cbCanChangeDoc.Location = new System.Drawing.Point(4, 188);
            this.cbCanChangeDoc.Name = "cbCanChangeDoc";
            this.cbCanChangeDoc.Size = new System.Drawing.Size(213, 20);
            this.cbCanChangeDoc.TabIndex = 74;
            this.cbCanChangeDoc.Text = "Merkez güncellemede mevcut";
            // 
            // cbCanChangeGD
            // 
            this.cbCanChangeGD.Location = new System.Drawing.Point(4, 165);
            this.cbCanChangeGD.Name = "cbCanChangeGD";
            this.cbCanChangeGD.Size = new System.Drawing.Size(214, 20);
            this.cbCanChangeGD.TabIndex = 73;
            this.cbCanChangeGD.Text = "Genel İskonto değiştirilebilsin!";
            // 
            // tbDiscountRate
            // 
            this.tbDiscountRate.AllowSpace = false;
            this.tbDiscountRate.AllowText = false;
            this.tbDiscountRate.Location = new System.Drawing.Point(181, 49);
            this.tbDiscountRate.Name = "tbDiscountRate";
            this.tbDiscountRate.Size = new System.Drawing.Size(36, 23);
            this.tbDiscountRate.TabIndex = 65;
            this.tbDiscountRate.Text = "100";
            this.tbDiscountRate.Visible = false;
            this.tbDiscountRate.GotFocus += new System.EventHandler(this.tbDiscountRate_GotFocus);
            this.tbDiscountRate.LostFocus += new System.EventHandler(this.tbDiscountRate_LostFocus);
            // 
            // cbCanChangeDR5
            // 
            this.cbCanChangeDR5.Location = new System.Drawing.Point(4, 142);
            this.cbCanChangeDR5.Name = "cbCanChangeDR5";
            this.cbCanChangeDR5.Size = new System.Drawing.Size(182, 20);
            this.cbCanChangeDR5.TabIndex = 66;
            this.cbCanChangeDR5.Text = "İskonto 5 değiştirilebilsin!";
            this.cbCanChangeDR5.GotFocus += new System.EventHandler(this.cbCanChangeDR1_GotFocus);
            this.cbCanChangeDR5.LostFocus += new System.EventHandler(this.cbCanChangeDR5_LostFocus);
            // 
            // cbCanChangeDR4
            // 
            this.cbCanChangeDR4.Location = new System.Drawing.Point(4, 119);
            this.cbCanChangeDR4.Name = "cbCanChangeDR4";
            this.cbCanChangeDR4.Size = new System.Drawing.Size(182, 20);
            this.cbCanChangeDR4.TabIndex = 67;
            this.cbCanChangeDR4.Text = "İskonto 4 değiştirilebilsin!";
            this.cbCanChangeDR4.GotFocus += new System.EventHandler(this.cbCanChangeDR1_GotFocus);
            this.cbCanChangeDR4.LostFocus += new System.EventHandler(this.cbCanChangeDR5_LostFocus);
            // 
            // cbCanChangeDR3
            // 
            this.cbCanChangeDR3.Location = new System.Drawing.Point(4, 96);
            this.cbCanChangeDR3.Name = "cbCanChangeDR3";
            this.cbCanChangeDR3.Size = new System.Drawing.Size(182, 20);
            this.cbCanChangeDR3.TabIndex = 68;
            this.cbCanChangeDR3.Text = "İskonto 3 değiştirilebilsin!";
            this.cbCanChangeDR3.GotFocus += new System.EventHandler(this.cbCanChangeDR1_GotFocus);
            this.cbCanChangeDR3.LostFocus += new System.EventHandler(this.cbCanChangeDR5_LostFocus);
            // 
            // cbCanChangeDR2
            // 
            this.cbCanChangeDR2.Location = new System.Drawing.Point(4, 73);
            this.cbCanChangeDR2.Name = "cbCanChangeDR2";
            this.cbCanChangeDR2.Size = new System.Drawing.Size(182, 20);
            this.cbCanChangeDR2.TabIndex = 69;
            this.cbCanChangeDR2.Text = "İskonto 2 değiştirilebilsin!";
            this.cbCanChangeDR2.GotFocus += new System.EventHandler(this.cbCanChangeDR1_GotFocus);
            this.cbCanChangeDR2.LostFocus += new System.EventHandler(this.cbCanChangeDR5_LostFocus);
            // 
            // cbCanChangeDR1
            // 
            this.cbCanChangeDR1.Location = new System.Drawing.Point(4, 50);
            this.cbCanChangeDR1.Name = "cbCanChangeDR1";
            this.cbCanChangeDR1.Size = new System.Drawing.Size(182, 20);
            this.cbCanChangeDR1.TabIndex = 70;
            this.cbCanChangeDR1.Text = "İskonto 1 değiştirilebilsin!";
            this.cbCanChangeDR1.GotFocus += new System.EventHandler(this.cbCanChangeDR1_GotFocus);
            this.cbCanChangeDR1.LostFocus += new System.EventHandler(this.cbCanChangeDR5_LostFocus);
            // 
            // cbChangeQuantity
            // 
            this.cbChangeQuantity.Location = new System.Drawing.Point(4, 4);
            this.cbChangeQuantity.Name = "cbChangeQuantity";
            this.cbChangeQuantity.Size = new System.Drawing.Size(210, 20);
            this.cbChangeQuantity.TabIndex = 71;
            this.cbChangeQuantity.Text = "Miktar değiştirilebilsin!";
            // 
            // cbChangePrice
            // 
            this.cbChangePrice.Location = new System.Drawing.Point(4, 27);
            this.cbChangePrice.Name = "cbChangePrice";
            this.cbChangePrice.Size = new System.Drawing.Size(212, 20);
            this.cbChangePrice.TabIndex = 72;
            this.cbChangePrice.Text = "Fiyat değiştirilebilsin!";
            // 
            // tbPriceMonitor
            // 
            this.tbPriceMonitor.BackColor = System.Drawing.Color.White;
            this.tbPriceMonitor.Controls.Add(this.label24);
            this.tbPriceMonitor.Controls.Add(this.cbUseWSForBalance);
            this.tbPriceMonitor.Controls.Add(this.cbShowPurchasePrice);
            this.tbPriceMonitor.Location = new System.Drawing.Point(4, 25);
            this.tbPriceMonitor.Name = "tbPriceMonitor";
            this.tbPriceMonitor.Size = new System.Drawing.Size(221, 235);
            this.tbPriceMonitor.Text = "Fiyat Gör";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(28, 49);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(68, 16);
            this.label24.Text = "Sorgula!";
            // 
            // cbUseWSForBalance
            // 
            this.cbUseWSForBalance.Location = new System.Drawing.Point(4, 29);
            this.cbUseWSForBalance.Name = "cbUseWSForBalance";
            this.cbUseWSForBalance.Size = new System.Drawing.Size(211, 20);
            this.cbUseWSForBalance.TabIndex = 83;
            this.cbUseWSForBalance.Text = "Stok Bakiyesini Entegre\'den ";
            // 
            // cbShowPurchasePrice
            // 
            this.cbShowPurchasePrice.Location = new System.Drawing.Point(4, 4);
            this.cbShowPurchasePrice.Name = "cbShowPurchasePrice";
            this.cbShowPurchasePrice.Size = new System.Drawing.Size(211, 20);
            this.cbShowPurchasePrice.TabIndex = 82;
            this.cbShowPurchasePrice.Text = "Alış Fiyatlarını Göster!";
            // 
            // plConfigurationPage3
            // 
            this.plConfigurationPage3.BackColor = System.Drawing.Color.White;
            this.plConfigurationPage3.Controls.Add(this.tbSectionConfig);
            this.plConfigurationPage3.Location = new System.Drawing.Point(492, 8);
            this.plConfigurationPage3.Name = "plConfigurationPage3";
            this.plConfigurationPage3.Size = new System.Drawing.Size(237, 278);
            this.plConfigurationPage3.Visible = false;
            // 
            // plBatteryWarning
            // 
            this.plBatteryWarning.BackColor = System.Drawing.Color.AliceBlue;
            this.plBatteryWarning.Controls.Add(this.lbBatteryWarning);
            this.plBatteryWarning.Controls.Add(this.byteLabel6);
            this.plBatteryWarning.Location = new System.Drawing.Point(253, 317);
            this.plBatteryWarning.Name = "plBatteryWarning";
            this.plBatteryWarning.Size = new System.Drawing.Size(224, 47);
            this.plBatteryWarning.Visible = false;
            // 
            // lbBatteryWarning
            // 
            this.lbBatteryWarning.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbBatteryWarning.ForeColor = System.Drawing.Color.SteelBlue;
            this.lbBatteryWarning.Location = new System.Drawing.Point(3, 14);
            this.lbBatteryWarning.Name = "lbBatteryWarning";
            this.lbBatteryWarning.Size = new System.Drawing.Size(214, 20);
            this.lbBatteryWarning.Text = "WIFI Etkinleştiriliyor";
            this.lbBatteryWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // byteLabel6
            // 
            this.byteLabel6.BackColor = System.Drawing.Color.AliceBlue;
            this.byteLabel6.blBackColor = System.Drawing.Color.AliceBlue;
            this.byteLabel6.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.byteLabel6.blText = "";
            this.byteLabel6.BorderColor = System.Drawing.Color.SteelBlue;
            this.byteLabel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.byteLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.byteLabel6.FontName = "Tahoma";
            this.byteLabel6.FontSize = 8;
            this.byteLabel6.FontStyle = System.Drawing.FontStyle.Bold;
            this.byteLabel6.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.byteLabel6.Location = new System.Drawing.Point(1, 1);
            this.byteLabel6.Name = "byteLabel6";
            this.byteLabel6.Size = new System.Drawing.Size(222, 45);
            this.byteLabel6.TabIndex = 2;
            this.byteLabel6.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // frmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.plBatteryWarning);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.plConfigurationPage2);
            this.Controls.Add(this.plConfigurationPage3);
            this.Controls.Add(this.plConfigurationPage4);
            this.Controls.Add(this.plConfigurationPage1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetup";
            this.Text = "Program Ayarları";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmConfiguration_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmConfiguration_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmConfiguration_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSetup_KeyUp);
            this.plConfigurationPage1.ResumeLayout(false);
            this.plSynchronizeTerminalHeader.ResumeLayout(false);
            this.plConfigurationPage2.ResumeLayout(false);
            this.plConfigurationPage4.ResumeLayout(false);
            this.tbPrintConfig.ResumeLayout(false);
            this.tbPrint1.ResumeLayout(false);
            this.tbPrint2.ResumeLayout(false);
            this.tbSectionConfig.ResumeLayout(false);
            this.tbSection1.ResumeLayout(false);
            this.tbSection2.ResumeLayout(false);
            this.tbSection3.ResumeLayout(false);
            this.tbSection4.ResumeLayout(false);
            this.tbGPS.ResumeLayout(false);
            this.tbAuthority.ResumeLayout(false);
            this.tbPriceMonitor.ResumeLayout(false);
            this.plConfigurationPage3.ResumeLayout(false);
            this.plBatteryWarning.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
