/*
 * Runs once when the product-operation form loads and sets the form up for the operation type in
 * OpType. It reads device and user settings, chooses the stock and serial direction, and loads the
 * XML layouts of the master and detail lists. It builds the header items of MasterView with their
 * lookup data from the local SQL Server Compact database, and fills the format, printer,
 * authorisation and limit values that other handlers of the form read later. Most steps branch on
 * OpType through repeated switch statements, so a new operation type has to be added to each of
 * them. Near the end AddNewOperation starts an empty document, and when OwnedBySync is set the
 * next and prepare handlers run in that order. For the price monitor almost everything is skipped:
 * its cases only swap panels, and the large final block excludes it, leaving the DPI rescale and
 * the Peykan-mode caption.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Threading;
using Customers;
using Sync;

namespace NorteBex
{
	public partial class frmProductOperation : System.Windows.Forms.Form
	{
        #region Form Events
        private void frmProductOperation_Load(object sender, System.EventArgs e)
		{
            // The port name is built as prefix, then the stored zero-based port index plus one,
            // then a colon. With prefix 'COM' and stored index '12' the result is 'COM13:'. The
            // printer list further down uses the same formula, so only a first printer configured
            // on exactly that port takes this branch.
            if (AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":" == "COM13:")
            {
                // A Bluebird printer object is opened on port 0 after a 100 ms pause, then waited
                // on and closed straight away, all during form load.
                Bluebird.Printer.Printer p = new Bluebird.Printer.Printer();
                Thread.Sleep(100);
                try
                {
                    p.Open(0);
                }
                catch (Exception ex)
                {
                    // An open failure is only shown to the user. Execution continues, and
                    // WaitUntilPrintEnd and Close still run on the printer that failed to open.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                p.WaitUntilPrintEnd();
                p.Close();
            }
            
            // On Windows CE the form gets a fixed border and is maximized. When WinMobile is also
            // set, the window state is put back to Normal.
            if (frmMain.WinCE)
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
                if (frmMain.WinMobile) WindowState = FormWindowState.Normal;
            }
            cbFiyatGorAramaTipi.SelectedIndex = 0;

            // Convert.ToBoolean accepts 'True' or 'False' in any letter case. Any other stored
            // text throws FormatException here, outside any try block, so a malformed flag setting
            // stops the load.
            AutoHideProducts = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoHideProducts", "False"));
            useTurkishKeyboard = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbTurkishKeyboard", "False"));
            try
            {
                // The three store values are read in order inside one try. If ReturnStoreID fails
                // to convert, the other two are never read and only DefaultStoreID is reset to -1.
                // A failure on DefaultStoreID leaves ReturnStoreID already set. DefaultStoreID
                // later preselects the store combo when store changing is enabled.
                ReturnStoreID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "ReturnStoreID", "-1"));
                DefaultStoreID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"));
                DefaultStoreName = Convert.ToString(AppSettings.ReadSettingValue("Configuration", "DefaultStoreName", ""));
            }
            catch
            {
                DefaultStoreID = -1;
            }
            showKombiniList = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowKombiniList", "false"));
            ShowPurchasePrice = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowPurchasePrice", "False"));
            UseWSForBalance = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseWSForBalance", "False"));

            // Both detail views take the BindingContext of MasterList, so controls bound to the
            // same data source share one currency manager and move to the same current row
            // together.
            MasterView.BindingContext = MasterList.BindingContext;
            SummaryView.BindingContext = MasterList.BindingContext;

            // Iskonto
            try
            {
                // Profile value 105 is read with '-1' as default; a missing value and text that is
                // not an integer both end as -1.
                DiscountTableType = Convert.ToInt32(GetProfileValue.GetValue(105, "-1"));
            }
            catch (Exception ex)
            {
                DiscountTableType = -1;
            }

            // Fiyat Arttirimi
            try
            {
                // Parameter section 11000 holds text that TStringList parses, and Values looks up
                // entries by key; keys '093' and '094' give the discount product and customer
                // group numbers.
                TStringList plst    = new TStringList();
                object val          = null;
                SqlCeCommand cmd    = new SqlCeCommand();

                cmd.Connection      = frmMain.DBConnection;
                cmd.CommandText     = "SELECT ParameterText FROM Parameters WHERE SectionID = 11000";
                val                 = cmd.ExecuteScalar();
                // When the section row is missing or its text is NULL, both group numbers keep the
                // values they had before the load.
                if (val != null && val != DBNull.Value)
                {
                    plst.Text = Convert.ToString(val);
                    try
                    {
                        DiscountProductGroupNo   = Convert.ToInt32(plst.Values("093"));
                        DiscountCustomerGroupNo  = Convert.ToInt32(plst.Values("094"));
                    }
                    catch (Exception ex)
                    {
                        ArrestLimit = 0;
                        CheckArrestLimit = false;
                    }
                }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception from building or running the query sets both group numbers to -1.
                DiscountProductGroupNo = -1;
                DiscountCustomerGroupNo = -1;
            }

            // Fresh, empty lists are created on each load; IDList and CurrencyList split their
            // entries into name and value at '='.
            FieldList              = new ArrayList();
            CodeQtyList            = new TStringList();
            IDList                 = new TStringList();
            IDList.NameValueSeparator = '=';

            CurrencyList           = new TStringList();
            CurrencyList.NameValueSeparator = '=';
            // Currencies.txt is optional and looked up directly under ApplicationPath; when it is
            // absent, CurrencyList stays empty.
            if (File.Exists(frmMain.ApplicationPath + "Currencies.txt")) CurrencyList.LoadFromFile(frmMain.ApplicationPath + "Currencies.txt");

            // The handler delegate is kept in a field, so the same instance is available when it
            // has to be detached with -=.
            InputPanelChanged           = new System.EventHandler(this.inputPanel_EnabledChanged);
            inputPanel.EnabledChanged   += InputPanelChanged;

            // Assigns ProcType, SerialState and SerialSearchState per type. Every type with
            // sprProductOut gets SerialState stOut and SerialSearchState stIn. Incoming types get
            // stIn and stNone, except opShippingBuy, which searches stOut. Inventory, transfer and
            // orders get sptNone with no serial states, and the price monitor case leaves all
            // three untouched.
            switch (OpType)
			{
                // The price monitor shows only plPriceMonitor; the master, detail, summary and
                // list panels are hidden.
                case OperationType.opPriceMonitor:
                    plMaster.Visible	= false;
				    plDetail.Visible	= false;
				    plSummary.Visible	= false;
                    plList.Visible      = false;
                    plPriceMonitor.Visible=true;
                    break;


                case OperationType.opStockInventory:
                    ProcType    = StockProcessType.sptNone;
                    SerialState = SerialTypes.stNone;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opStoreTransfer:
                    ProcType    = StockProcessType.sptNone;
                    SerialState = SerialTypes.stNone;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opStockAccept:
                    ProcType    = StockProcessType.sptProductIn;
                    SerialState = SerialTypes.stIn;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opStockReturn:
                    ProcType    = StockProcessType.sprProductOut;
                    SerialState = SerialTypes.stOut;
                    SerialSearchState = SerialTypes.stIn;
                    break;
                case OperationType.opStockIn:
                    ProcType    = StockProcessType.sptProductIn;
                    SerialState = SerialTypes.stIn;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opStockOut:
                    ProcType    = StockProcessType.sprProductOut;
                    SerialState = SerialTypes.stOut;
                    SerialSearchState = SerialTypes.stIn;
                    break;
                case OperationType.opPurchaseOrder:
                    ProcType    = StockProcessType.sptNone;
                    SerialState = SerialTypes.stNone;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opSalesOrder:
                    ProcType    = StockProcessType.sptNone;
                    SerialState = SerialTypes.stNone;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opPurchaseInvoice:
                case OperationType.opSalesInvoiceReturn:
                case OperationType.opPurchaseWayBill:
                case OperationType.opSalesWayBillReturn:
                case OperationType.opArrestedPurchaseInvoice:
                    ProcType    = StockProcessType.sptProductIn;
                    SerialState = SerialTypes.stIn;
                    SerialSearchState = SerialTypes.stNone;
                    break;
                case OperationType.opShippingBuy:
                    ProcType    = StockProcessType.sptProductIn;
                    SerialState = SerialTypes.stIn;
                    SerialSearchState = SerialTypes.stOut;
                    break;
                case OperationType.opSalesInvoice:
                case OperationType.opPurchaseInvoiceReturn:
                case OperationType.opRetailInvoice:
                case OperationType.opSalesWayBill:
                case OperationType.opPurchaseWayBillReturn:
                case OperationType.opArrestedSalesInvoice:
                case OperationType.opShippingSell:
                    ProcType    = StockProcessType.sprProductOut;
                    SerialState = SerialTypes.stOut;
                    SerialSearchState = SerialTypes.stIn;
                    break;
			}

            // Only invoice types get a current-account direction. Purchase invoice, sales invoice
            // return and arrested purchase invoice use cprCredit. The four sales-side invoices use
            // cptLoan. Orders, waybills, stock, shipping and the price monitor stay cptNone.
            CurrType = CurrentProcessType.cptNone;
            switch (OpType)
            {
                case OperationType.opPriceMonitor:
                    break;
                case OperationType.opPurchaseInvoice:
                case OperationType.opSalesInvoiceReturn:
                case OperationType.opArrestedPurchaseInvoice:
                    CurrType = CurrentProcessType.cprCredit;
                    break;
                case OperationType.opSalesInvoice:
                case OperationType.opPurchaseInvoiceReturn:
                case OperationType.opRetailInvoice:
                case OperationType.opArrestedSalesInvoice:
                    CurrType = CurrentProcessType.cptLoan;
                    break;
                default:
                    CurrType = CurrentProcessType.cptNone;
                    break;
            }

            // Loads the XML list layouts by type. Stock documents share IT_DL.Xml for details and
            // differ only in the master layout, and shipping loads only a detail layout. Orders,
            // invoices and waybills take the default branch, the only place useCurrency is read
            // here, so for other types it keeps whatever value it had.
            switch (OpType)
            {
                case OperationType.opPriceMonitor:
                    break;
                case OperationType.opStockInventory:
                    MasterList.LoadXml(frmMain.ApplicationPath + "\\Design\\IT_ML.Xml");
                    DetailsList.LoadXml(frmMain.ApplicationPath + "\\Design\\IT_DL.Xml");
                    break;
                case OperationType.opStockAccept:
                case OperationType.opStockReturn:
                case OperationType.opStoreTransfer:
                case OperationType.opStockIn:
                case OperationType.opStockOut:
                    MasterList.LoadXml(frmMain.ApplicationPath + "\\Design\\SIO_ML.Xml");
                    DetailsList.LoadXml(frmMain.ApplicationPath + "\\Design\\IT_DL.Xml");
                    break;
                case OperationType.opShippingSell:
                case OperationType.opShippingBuy:
                    DetailsList.LoadXml(frmMain.ApplicationPath + "\\Design\\SHIPPING.Xml");
                    break;
                default:
                    useCurrency = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseCurrency", "false"));
                    if (useCurrency)
                    {
                        // The Selected template is emptied before the currency layout is loaded.
                        // The fixed indices removed below count positions inside this template
                        // after LoadXml, so they hold only for the cell order of SI_DL_WC.Xml.
                        DetailsList.Templates["Selected"].CellTemplates.Clear();
                        DetailsList.LoadXml(frmMain.ApplicationPath + "\\Design\\SI_DL_WC.Xml");
                        if (!Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUsePRPlans", "false")))
                        {
                            // Six removals at index 23 delete the cells at positions 23 to 28,
                            // because every removal shifts the following cells down by one. This
                            // block runs before the discount block, which removes positions 13 to
                            // 22. In the other order the plan cells would have shifted to 13, and
                            // these removals would hit other cells.
                            for (int i = 1; i <= 6; i++)
                                DetailsList.Templates["Selected"].CellTemplates.RemoveAt(23);
                            // The last height assignment wins: 100 when only the plan cells are
                            // removed, and 60 whenever the discount block also runs.
                            DetailsList.Templates["Selected"].Height = 100;
                        }
                        if (!Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseDiscounts", "false")))
                        {
                            for (int i = 1; i <= 10; i++)
                                DetailsList.Templates["Selected"].CellTemplates.RemoveAt(13);
                            DetailsList.Templates["Selected"].Height = 60;
                        }
                    }
                    else
                    {
                        // Without currency the layout is SI_DL_WOC.Xml, and the Selected template
                        // is not cleared first.
                        DetailsList.LoadXml(frmMain.ApplicationPath + "\\Design\\SI_DL_WOC.Xml");
                        if (!Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUsePRPlans", "false")))
                        {
                            // Same shifting rule with other offsets: plan cells sit at positions
                            // 15 to 20 and discount cells at 5 to 14, so the plan block again runs
                            // first. Heights become 60 without plans and 20 once discounts are
                            // removed, the later assignment winning.
                            for (int i = 1; i <= 6; i++)
                                DetailsList.Templates["Selected"].CellTemplates.RemoveAt(15);
                            DetailsList.Templates["Selected"].Height = 60;
                        }
                        if (!Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseDiscounts", "false")))
                        {
                            for (int i = 1; i <= 10; i++)
                                DetailsList.Templates["Selected"].CellTemplates.RemoveAt(5);
                            DetailsList.Templates["Selected"].Height = 20;
                        }
                        // Adds a second special-area column. Header cell 3 gets the caption 'Fyt',
                        // and header cell 4 takes its caption from tbUseDetailSA and moves to x
                        // 185, width 30. Cell 3 of UnSelected and cell 4 of Selected are narrowed
                        // to x 145, width 40. A SpecialArea2 cell then fills x 185 to 215 in both
                        // row templates. Indices 3 and 4 assume the cell order of SI_DL_WOC.Xml.
                        if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseDetailSA", "false")))
                        {
                            DetailsList.Templates["Header"].CellTemplates[3].CellSource.ConstantData = "Fyt";
                            DetailsList.Templates["Header"].CellTemplates[4].CellSource.ConstantData = AppSettings.ReadSettingValue("Master", "tbUseDetailSA", "Ö.A.");
                            DetailsList.Templates["Header"].CellTemplates[4].Bounds = new Rectangle(185, 0, 30, 20);

                            // Removing index 4 moves the later UnSelected cells down one place;
                            // cell 3 sits before it and keeps its index for the next line.
                            DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(4);
        
                            DetailsList.Templates["UnSelected"].CellTemplates[3].Bounds = new Rectangle(145, 0, 40, 20);
                            DetailsList.Templates["Selected"].CellTemplates[4].Bounds = new Rectangle(145, 0, 40, 20);
                            
                            // A new TextCell is created for each template rather than sharing one.
                            // Both are bound to the SpecialArea2 column and differ only in
                            // ForeColor: white for Selected, black for UnSelected.
                            Resco.Controls.AdvancedList.TextCell cell = new Resco.Controls.AdvancedList.TextCell();
                            cell.Bounds = new Rectangle(185, 0, 30, 20);
                            cell.CellSource.SourceType									= Resco.Controls.AdvancedList.CellSourceType.ColumnValue;
                            cell.CellSource.ColumnName									= "SpecialArea2";
                            cell.Alignment                                              = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
                            cell.ForeColor                                              = System.Drawing.Color.White;
                            cell.Name = "SpecialArea2";
                            DetailsList.Templates["Selected"].CellTemplates.Add(cell);


                            cell = new Resco.Controls.AdvancedList.TextCell();
                            cell.Bounds = new Rectangle(185, 0, 30, 20);
                            cell.CellSource.SourceType									= Resco.Controls.AdvancedList.CellSourceType.ColumnValue;
                            cell.CellSource.ColumnName									= "SpecialArea2";
                            cell.Alignment                                              = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
                            cell.ForeColor                                              = System.Drawing.Color.Black;
                            cell.Name = "SpecialArea2";
                            DetailsList.Templates["UnSelected"].CellTemplates.Add(cell);
                        }
                    }
                    break;
            }

            // These locals stay null unless the branch for the current type creates them. Later
            // steps test mvPriceItem and mvDSGITem for null to know whether the item exists, and
            // mvVATStateItem is used only for the types whose branch creates it.
            Resco.Controls.DetailView.ItemLink              mvDocNoItem         = null;
            Resco.Controls.DetailView.ItemTextBox           mvCStoreCodeItem    = null;
            Resco.Controls.DetailView.ItemComboBox          mvCStoreItem        = null;
            Resco.Controls.DetailView.ItemTextBox           mvStoreInCodeItem   = null;
            Resco.Controls.DetailView.ItemComboBox          mvStoreInItem       = null;
            Resco.Controls.DetailView.ItemComboBox          mvRouteItem         = null;
            Resco.Controls.DetailView.ItemComboBox          mvCustomerItem      = null;
            Resco.Controls.DetailView.ItemComboBox          mvAddressItem       = null;
            Resco.Controls.DetailView.ItemComboBox          mvOrderTypeItem     = null;
            Resco.Controls.DetailView.ItemComboBox          mvVATStateItem      = null;
            Resco.Controls.DetailView.ItemComboBox          mvPRPlanItem        = null;
            Resco.Controls.DetailView.ItemComboBox          mvPriceItem         = null;
            Resco.Controls.DetailView.ItemComboBox          mvPaymentTypeItem   = null;
            Resco.Controls.DetailView.ItemComboBox          mvDSGITem           = null;
            Resco.Controls.DetailView.ItemComboBox          mvProductAddingType = null;
            Resco.Controls.DetailView.ItemDateTime          mvCreationDateItem  = null;
            Resco.Controls.DetailView.ItemDateTime          mvShippingDateItem  = null;
            Resco.Controls.DetailView.ItemTextBox           mvCustomerCode      = null;
            Resco.Controls.DetailView.ItemLink              mvCustomerName      = null;
            Resco.Controls.DetailView.ItemTextBox           mvSAItem            = null;
            Resco.Controls.DetailView.ItemComboBox          mvTypeItem          = null;
            Resco.Controls.DetailView.ItemComboBox          mvCurrentCurrency   = null;
            Resco.Controls.DetailView.ItemTextBox           mvCurrentCurrencyVal= null;
            Resco.Controls.DetailView.ItemTextBox           mvCurrentTotal      = null;
            // Builds the MasterView header items per type, in display order, each preceded by
            // AddDisabledItem with a type-specific argument. DataMember binds an item to a column
            // of the master data. Items without one, such as the store codes, customer code, count
            // type and product adding type, are not bound.
            switch (OpType)
            {
                case OperationType.opPriceMonitor:
                    break;
                // Stock count header: document number, date, notes and a count type combo with two
                // fixed entries. Load_MasterData is called only after all of them are added.
                case OperationType.opStockInventory:
                    this.Text = "Stok Sayım";
                    
                    lbListHeaderText.Text = "Stok Sayım Fişleri";
                    plList.Visible = true;

                    MasterView.Items.Clear();

                    AddDisabledItem(-1);
                    mvDocNoItem = new Resco.Controls.DetailView.ItemLink();
                    mvDocNoItem.Editable = true;
                    mvDocNoItem.Label = "Fiş No";
                    mvDocNoItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvDocNoItem.DataMember = "DocumentNo";
                    mvDocNoItem.Name = "DocumentNo";
                    MasterView.Items.Add(mvDocNoItem);

                    AddDisabledItem(-1);
                    Resco.Controls.DetailView.ItemDateTime mvDate1 = new Resco.Controls.DetailView.ItemDateTime();
                    mvDate1.Label = "Tarih";
                    mvDate1.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvDate1.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Medium;
                    mvDate1.DataMember = "CreationDate";
                    mvDate1.Name = "CreationDate";
                    MasterView.Items.Add(mvDate1);
                    
                    AddDisabledItem(-1);
                    Resco.Controls.DetailView.ItemTextBox mvAciklama = new Resco.Controls.DetailView.ItemTextBox();
                    mvAciklama.Label = "Açıklama";
                    mvAciklama.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvAciklama.DataMember = "Notes";
                    mvAciklama.Name = "Notes";
                    MasterView.Items.Add(mvAciklama);

                    AddDisabledItem(-1);
                    Resco.Controls.DetailView.ItemComboBox cbCType = new Resco.Controls.DetailView.ItemComboBox();
                    cbCType.LabelWidth = 55;
                    cbCType.Label = "Sayım Tipi";
                    cbCType.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    cbCType.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    cbCType.Name = "IsControlled";
                    cbCType.Add("Kontrollü");
                    cbCType.Add("Kontrolsüz");
                    MasterView.Items.Add(cbCType);

                    Load_MasterData();
                    break;
                case OperationType.opStockAccept:
                case OperationType.opStockReturn:
                case OperationType.opStoreTransfer:
                case OperationType.opStockIn:
                case OperationType.opStockOut:
                    // One branch serves five stock documents; only the caption and list header
                    // depend on the exact type.
                    if (OpType == OperationType.opStockIn)
                    {
                        this.Text = "Stok Giriş";
                        lbListHeaderText.Text = "Stok Giriş Fişleri";
                    }
                    if (OpType == OperationType.opStockOut)
                    {
                        this.Text = "Stok Çıkış";
                        lbListHeaderText.Text = "Stok Çıkış Fişleri";
                    }
                    if (OpType == OperationType.opStockAccept)
                    {
                        this.Text = "Araç Kabul";
                        lbListHeaderText.Text = "Araç Kabul Fişleri";
                    }
                    if (OpType == OperationType.opStockReturn)
                    {
                        this.Text = "Araç İade";
                        lbListHeaderText.Text = "Araç İade Fişleri";
                    }
                    if (OpType == OperationType.opStoreTransfer)
                    {
                        this.Text = "Depo Nakil";
                        lbListHeaderText.Text = "Depo Nakil Fişleri";
                    }

                    plList.Visible = true;

                    MasterView.Items.Clear();
                    
                    AddDisabledItem(-1);
                    mvDocNoItem = new Resco.Controls.DetailView.ItemLink();
                    mvDocNoItem.Editable = true;
                    mvDocNoItem.Label = "Fiş No";
                    mvDocNoItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvDocNoItem.DataMember = "DocumentNo";
                    mvDocNoItem.Name = "DocumentNo";
                    MasterView.Items.Add(mvDocNoItem);

                    AddDisabledItem(-1);
                    Resco.Controls.DetailView.ItemDateTime mvDate = new Resco.Controls.DetailView.ItemDateTime();
                    mvDate.Label = "Tarih";
                    mvDate.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvDate.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Medium;
                    mvDate.DataMember = "CreationDate";
                    mvDate.Name = "CreationDate";
                    MasterView.Items.Add(mvDate);
                    
                    // The out-store and in-store code and combo items exist only for transfer,
                    // accept and return; stock in and stock out get no store fields here.
                    if (OpType != OperationType.opStockIn && OpType != OperationType.opStockOut)
                    {
                        AddDisabledItem(-1);
                        mvCStoreCodeItem = new Resco.Controls.DetailView.ItemTextBox();
                        mvCStoreCodeItem.Label = "Ç.Depo Kodu";
                        mvCStoreCodeItem.LabelWidth = 55;
                        mvCStoreCodeItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                        mvCStoreCodeItem.Name = "StoreOutCode";
                        MasterView.Items.Add(mvCStoreCodeItem);

                        AddDisabledItem(-1);
                        mvCStoreItem = new Resco.Controls.DetailView.ItemComboBox();
                        mvCStoreItem.Label = "Ç. Depo";
                        mvCStoreItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                        mvCStoreItem.DataMember = "StoreOutID";
                        mvCStoreItem.DisplayMember = "Name";
                        mvCStoreItem.ValueMember = "ID";
                        mvCStoreItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                        mvCStoreItem.Name = "StoreOutName";
                        MasterView.Items.Add(mvCStoreItem);
                    }

                     if (OpType != OperationType.opStockIn && OpType != OperationType.opStockOut)
                     {
                         AddDisabledItem(-1);
                         mvStoreInCodeItem = new Resco.Controls.DetailView.ItemTextBox();
                         mvStoreInCodeItem.Label = "G.Depo Kodu";
                         mvStoreInCodeItem.LabelWidth = 55;
                         mvStoreInCodeItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                         mvStoreInCodeItem.Name = "StoreInCode";
                         MasterView.Items.Add(mvStoreInCodeItem);

                         AddDisabledItem(-1);
                         mvStoreInItem = new Resco.Controls.DetailView.ItemComboBox();
                         mvStoreInItem.Label = "G. Depo";
                         mvStoreInItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                         mvStoreInItem.DataMember = "StoreInID";
                         mvStoreInItem.DisplayMember = "Name";
                         mvStoreInItem.ValueMember = "ID";
                         mvStoreInItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                         mvStoreInItem.Name = "StoreInName";
                         MasterView.Items.Add(mvStoreInItem);
                     }

                     Load_MasterData();

                    // Store lists are loaded after Load_MasterData and only for the types that
                    // created the store combos, so mvStoreInItem and mvCStoreItem are set inside
                    // this block.
                    if (OpType != OperationType.opStockIn && OpType != OperationType.opStockOut)
                    {
                        SqlCeCommand myCommand = new SqlCeCommand();
                        SqlCeDataAdapter myAdapter = new SqlCeDataAdapter();

                        myCommand.Connection = frmMain.DBConnection;
                        // DISTINCT over the user's branch-store links joined with Stores yields
                        // each store the active user is linked to once. The same query fills two
                        // tables, StoresIn and StoresOut, so each combo has its own table and its
                        // own current row.
                        myCommand.CommandText = "SELECT DISTINCT ST.* FROM UserBranchStore UBS LEFT JOIN Stores ST ON ST.ID = UBS.StoreID WHERE UBS.UserID = " + Convert.ToString(frmMain.ActiveUserID);
                        myAdapter.SelectCommand = myCommand;
                        myAdapter.Fill(MasterDS, "StoresIn");
                        myAdapter.Fill(MasterDS, "StoresOut");

                        // A blank row with ID -1 is appended to each table so a combo can show no
                        // store. It is added after Fill, so it comes last in the list.
                        DataRow dr;
                        dr = MasterDS.Tables["StoresIn"].NewRow();
                        dr["ID"] = -1;
                        dr["Code"] = "";
                        dr["Name"] = "";
                        MasterDS.Tables["StoresIn"].Rows.Add(dr);
                        dr = MasterDS.Tables["StoresOut"].NewRow();
                        dr["ID"] = -1;
                        dr["Code"] = "";
                        dr["Name"] = "";
                        MasterDS.Tables["StoresOut"].Rows.Add(dr);

                        mvStoreInItem.DataSource = MasterDS.Tables["StoresIn"];
                        mvCStoreItem.DataSource = MasterDS.Tables["StoresOut"];

                        mvStoreInItem.Enabled = true;
                        mvCStoreItem.Enabled = true;

                        // Stock accept locks the in-store fields and stock return locks the
                        // out-store fields; transfer leaves both editable.
                        if (OpType == OperationType.opStockAccept)
                        {
                            mvStoreInCodeItem.Enabled = false;
                            mvStoreInItem.Enabled = false;
                        }

                        if (OpType == OperationType.opStockReturn)
                        {
                            mvCStoreCodeItem.Enabled = false;
                            mvCStoreItem.Enabled = false;
                        }
                        
                        myCommand.Dispose();
                        myAdapter.Dispose();
                    }
                    break;
                case OperationType.opShippingSell:
                case OperationType.opShippingBuy:
                    // Shipping sell and buy share one header. Route and address are visible only
                    // when selling, and the address combo starts disabled.
                    if (OpType == OperationType.opShippingSell)
                    {
                        this.Text = "Sevkiyat";
                        lbListHeaderText.Text = "Sevkiyat";
                    }
                    if (OpType == OperationType.opShippingBuy)
                    {
                        this.Text = "Mal Kabul";
                        lbListHeaderText.Text = "Mal Kabul";
                    }

                    plList.Visible = true;

                    MasterView.Items.Clear();

                    AddDisabledItem(12);
                    mvDocNoItem = new Resco.Controls.DetailView.ItemLink();
                    mvDocNoItem.Editable = true;
                    mvDocNoItem.Label = "Fiş No";
                    mvDocNoItem.LabelWidth = 55;
                    mvDocNoItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvDocNoItem.DataMember = "DocumentNo";
                    mvDocNoItem.Name = "DocumentNo";
                    MasterView.Items.Add(mvDocNoItem);

                    AddDisabledItem(12);
                    mvRouteItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvRouteItem.LabelWidth = 55;
                    mvRouteItem.Label = "Rota";
                    mvRouteItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvRouteItem.DataMember = "";
                    mvRouteItem.DisplayMember = "Name";
                    mvRouteItem.ValueMember = "ID";
                    mvRouteItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvRouteItem.Name = "Route";
                    mvRouteItem.Visible = (OpType == OperationType.opShippingSell);
                    MasterView.Items.Add(mvRouteItem);

                    AddDisabledItem(12);
                    mvCustomerItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvCustomerItem.LabelWidth = 55;
                    mvCustomerItem.Label = "Cari";
                    mvCustomerItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvCustomerItem.DataMember = "CustomerID";
                    mvCustomerItem.DisplayMember = "Name";
                    mvCustomerItem.ValueMember = "ID";
                    mvCustomerItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvCustomerItem.Name = "Customer";
                    MasterView.Items.Add(mvCustomerItem);

                    AddDisabledItem(12);
                    mvAddressItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvAddressItem.LabelWidth = 55;
                    mvAddressItem.Label = "Adres";
                    mvAddressItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvAddressItem.DataMember = "";
                    mvAddressItem.DisplayMember = "Name";
                    mvAddressItem.ValueMember = "ID";
                    mvAddressItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvAddressItem.Name = "Address";
                    mvAddressItem.Enabled = false;
                    mvAddressItem.Visible = (OpType == OperationType.opShippingSell);
                    MasterView.Items.Add(mvAddressItem);

                    AddDisabledItem(12);
                    mvOrderTypeItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvOrderTypeItem.LabelWidth = 55;
                    mvOrderTypeItem.Label = "Döküman Tipi";
                    mvOrderTypeItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvOrderTypeItem.DataMember = "OrderSaveType";
                    mvOrderTypeItem.DisplayMember = "Name";
                    mvOrderTypeItem.ValueMember = "ID";
                    mvOrderTypeItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvOrderTypeItem.Name = "DocumentType";

                    // Document types are added as NameIDItem pairs. Through ValueMember the
                    // numeric ID is what OrderSaveType receives; the text is only shown.
                    if (OpType == OperationType.opShippingSell)
                    {
                        mvOrderTypeItem.Add(new NameIDItem(70, "Satış Faturası"));
                        mvOrderTypeItem.Add(new NameIDItem(120, "Satış İrsaliyesi"));
                        mvOrderTypeItem.Add(new NameIDItem(290, "Konsinye Satış İrsaliyesi"));
                    }
                    if (OpType == OperationType.opShippingBuy)
                    {
                        mvOrderTypeItem.Add(new NameIDItem(60, "Alış Faturası"));
                        mvOrderTypeItem.Add(new NameIDItem(110, "Alış İrsaliyesi"));
                        mvOrderTypeItem.Add(new NameIDItem(280, "Konsinye Alış İrsaliyesi"));
                    }

                    MasterView.Items.Add(mvOrderTypeItem);

                    AddDisabledItem(12);
                    mvProductAddingType = new Resco.Controls.DetailView.ItemComboBox();
                    mvProductAddingType.LabelWidth = 55;
                    mvProductAddingType.Label = "Okutulan";
                    mvProductAddingType.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvProductAddingType.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvProductAddingType.Name = "ProductAddingType";
                    mvProductAddingType.Add("Ürünü Varsayılan Sırada Ekle");
                    mvProductAddingType.Add("Ürünü Serili Ürüne Ekle");
                    mvProductAddingType.Add("Ürünü Tekli Ürüne Ekle");
                    MasterView.Items.Add(mvProductAddingType);

                    // Collects the customers that still have undelivered order quantity. cmdA
                    // lists distinct customer IDs from SHOrder of the matching TIP. For each of
                    // them, cmdB reads every order line of that customer with its remaining
                    // quantity, MIKTAR minus TESLIM_ED_MIKTAR, and cmdDetSum sums what DETAILS
                    // already holds for that order line.
                    SqlCeCommand cmd = new SqlCeCommand();
                    cmd.Connection = frmMain.DBConnection;
                    SqlCeCommand cmdA = new SqlCeCommand();
                    cmdA.Connection = frmMain.DBConnection;
                    cmdA.CommandText = "SELECT DISTINCT C.ID FROM SHOrder S LEFT JOIN Customers C ON S.CARIID = C.ID ";
                    if (OpType == OperationType.opShippingSell) cmdA.CommandText += "WHERE S.TIP=20";
                    if (OpType == OperationType.opShippingBuy) cmdA.CommandText += "WHERE S.TIP=10";
                    globalCustomerNames = new ArrayList();
                    globalCustomerNames.Add(new NameIDItem(-1, ""));
                    SqlCeDataReader cqr5 = cmdA.ExecuteReader();
                    while (cqr5.Read())
                    {
                        if (!cqr5.IsDBNull(0))
                        {
                            bool hasOpenLine = false;
                            SqlCeCommand   cmdB    = new SqlCeCommand();
                            cmdB.Connection = frmMain.DBConnection;
                            cmdB.CommandText = "SELECT     O.ID AS ORDERID,      OD.ID AS ORDERDETAILID,     OD.MIKTAR - OD.TESLIM_ED_MIKTAR AS KALAN FROM SHORDERDETAIL OD   LEFT JOIN SHORDER O ON O.ID=OD.FISID  WHERE O.CARIID=" + Convert.ToString(cqr5.GetInt32(0));
                            SqlCeDataReader qr = cmdB.ExecuteReader();
                            while (qr.Read())
                            {
                                double kalanmiktar = 0;
                                if (!qr.IsDBNull(2)) kalanmiktar = qr.GetDouble(2);
                                // Example: ordered 10 and delivered 4 leaves 6 remaining. With 5
                                // already entered in DETAILS the line is open; with 6 or more it
                                // is not. Lines with nothing remaining skip the sum query.
                                if (kalanmiktar > 0)
                                {
                                    object enteredSum = null;
                                    SqlCeCommand cmdDetSum = new SqlCeCommand();
                                    cmdDetSum.Connection = frmMain.DBConnection;
                                    cmdDetSum.CommandText = "SELECT SUM(QUANTITY) FROM DETAILS D WHERE (D.OrderID = " + Convert.ToString(qr.GetInt32(0)) + ") AND (D.OrderDetailID = " + Convert.ToString(qr.GetInt32(1)) + ")"; 
                                    enteredSum = cmdDetSum.ExecuteScalar();
                                    double enteredQuantity = 0;
                                    // SUM over no rows returns DBNull, which leaves the entered
                                    // quantity at 0 and counts the whole remaining amount as open.
                                    if (enteredSum != null) if (enteredSum != DBNull.Value) enteredQuantity = Convert.ToDouble(enteredSum);
                                    if (kalanmiktar > enteredQuantity) hasOpenLine = true;
                                    cmdDetSum.Dispose();
                                }

                            }
                            qr.Close();
                            qr.Dispose();
                            cmdB.Dispose();
                            // hasOpenLine is reset per customer. The name is fetched with the
                            // shared cmd and appended after the (-1, '') placeholder, so the blank
                            // entry is always first.
                            if (hasOpenLine)
                            {
                                cmd.CommandText = "SELECT Name FROM Customers WHERE ID = " + Convert.ToString(cqr5.GetInt32(0));
                                object ret = cmd.ExecuteScalar();
                                globalCustomerNames.Add(new NameIDItem(cqr5.GetInt32(0), Convert.ToString(ret)));
                            }
                        }
                    }
                    // The combo is bound after the reader loop; its Value is set to -1 below,
                    // which selects the blank placeholder.
                    mvCustomerItem.DataSource = globalCustomerNames;
                    cqr5.Close();
                    cqr5.Dispose();
                    cmdA.Dispose();
                    cmd.Dispose();
                    
                    SqlCeCommand myCommand5 = new SqlCeCommand();
                    myCommand5.Connection = frmMain.DBConnection;
                    // Routes belong to the active seller. Rows with a NULL ID are skipped, and a
                    // (-1, '') entry leads the list so the route can start empty.
                    myCommand5.CommandText = "SELECT ID, Name FROM RouteCard WHERE SellerID=" + Convert.ToString(frmMain.ActiveSellerID);
                    ArrayList all = new ArrayList();
                    all.Add(new NameIDItem(-1, ""));
                    SqlCeDataReader mqr = myCommand5.ExecuteReader();
                    while (mqr.Read())
                    {
                        if (!mqr.IsDBNull(0))
                        {
                            all.Add(new NameIDItem(mqr.GetInt32(0), mqr.GetString(1)));
                        }
                    }
                    mvRouteItem.DataSource = all;
                    mqr.Close();
                    mqr.Dispose();
                    myCommand5.Dispose();
                    
                    mvRouteItem.Value = -1;                
                    mvCustomerItem.Value = -1;
                    // A row template with height 0 is appended to DetailsList, and lbPrepare is
                    // shown; the order and invoice branch does the same.
                    Resco.Controls.AdvancedList.RowTemplate row = new Resco.Controls.AdvancedList.RowTemplate();
                    row.Height = 0;
                    DetailsList.Templates.Add(row);
                    lbPrepare.Text = "Gizle";
                    lbPrepare.Visible = true;
                    Load_MasterData();
                    break;
                case OperationType.opPurchaseOrder:
                case OperationType.opSalesOrder:
                case OperationType.opPurchaseInvoice:
                case OperationType.opSalesInvoice:
                case OperationType.opPurchaseInvoiceReturn:
                case OperationType.opSalesInvoiceReturn:
                case OperationType.opRetailInvoice:
                case OperationType.opPurchaseWayBill:
                case OperationType.opSalesWayBill:
                case OperationType.opPurchaseWayBillReturn:
                case OperationType.opSalesWayBillReturn:
                case OperationType.opArrestedSalesInvoice:
                case OperationType.opArrestedPurchaseInvoice:
                    // The caption word chosen per type is reused in the document number label, for
                    // example 'Fatura No' for every invoice type.
                    string orderNameCaption = "";
                    switch (OpType)
                    {
                        case OperationType.opPurchaseInvoice:
                            orderNameCaption = "Fatura";
                            this.Text = "Alış Faturası";
                            lbListHeaderText.Text = "Alış Faturaları";
                            break;
                        case OperationType.opPurchaseInvoiceReturn:
                            orderNameCaption = "Fatura";
                            this.Text = "Alış İade Faturası";
                            lbListHeaderText.Text = "Alış İade Faturaları";
                            break;
                        case OperationType.opSalesInvoice:
                            orderNameCaption = "Fatura";
                            this.Text = "Satış Faturası";
                            lbListHeaderText.Text = "Satış Faturaları";
                            break;
                        case OperationType.opSalesInvoiceReturn:
                            orderNameCaption = "Fatura";
                            this.Text = "Satış İade Faturası";
                            lbListHeaderText.Text = "Satış İade Faturaları";
                            break;
                        case OperationType.opRetailInvoice:
                            orderNameCaption = "Fatura";
                            this.Text = "Perakende Faturası";
                            lbListHeaderText.Text = "Perakende Faturaları";
                            break;
                        case OperationType.opArrestedPurchaseInvoice:
                            orderNameCaption = "Fatura";
                            this.Text = "Tev. Alış Faturası";
                            lbListHeaderText.Text = "Tev. Alış Faturaları";
                            break;
                        case OperationType.opArrestedSalesInvoice:
                            orderNameCaption = "Fatura";
                            this.Text = "Tev. Satış Faturası";
                            lbListHeaderText.Text = "Tev. Satış Faturaları";
                            break;
                        case OperationType.opPurchaseWayBill:
                            orderNameCaption = "İrsaliye";
                            this.Text = "Alış İrsaliyesi";
                            lbListHeaderText.Text = "Alış İrsaliyeleri";
                            break;
                        case OperationType.opPurchaseWayBillReturn:
                            orderNameCaption = "İrsaliye";
                            this.Text = "Alış İade İrsaliyesi";
                            lbListHeaderText.Text = "Alış İade İrsaliyeleri";
                            break;
                        case OperationType.opSalesWayBill:
                            orderNameCaption = "İrsaliye";
                            this.Text = "Satış İrsaliyesi";
                            lbListHeaderText.Text = "Satış İrsaliyeleri";
                            break;
                        case OperationType.opSalesWayBillReturn:
                            orderNameCaption = "İrsaliye";
                            this.Text = "Satış İade İrsaliyesi";
                            lbListHeaderText.Text = "Satış İade İrsaliyeleri";
                            break;
                        case OperationType.opPurchaseOrder:
                            orderNameCaption = "Sipariş";
                            this.Text = "Alış Siparişi";
                            lbListHeaderText.Text = "Alış Siparişleri";
                            break;
                        case OperationType.opSalesOrder:
                            orderNameCaption = "Sipariş";
                            this.Text = "Satış Siparişi";
                            lbListHeaderText.Text = "Satış Siparişleri";
                            break;
                    }
                    plList.Visible = true;

                    MasterView.Items.Clear();

                    AddDisabledItem(8);
                    mvDocNoItem = new Resco.Controls.DetailView.ItemLink();
                    mvDocNoItem.Editable = true;
                    mvDocNoItem.Label = orderNameCaption + " No";
                    mvDocNoItem.LabelWidth = 55;
                    mvDocNoItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvDocNoItem.DataMember = "DocumentNo";
                    mvDocNoItem.Name = "DocumentNo";
                    MasterView.Items.Add(mvDocNoItem);

                    AddDisabledItem(8);
                    mvCreationDateItem = new Resco.Controls.DetailView.ItemDateTime();
                    mvCreationDateItem.LabelWidth = 55;
                    mvCreationDateItem.Label = "Tarih";
                    mvCreationDateItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvCreationDateItem.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Medium;
                    mvCreationDateItem.DataMember = "CreationDate";
                    mvCreationDateItem.Name = "CreationDate";
                    MasterView.Items.Add(mvCreationDateItem);

                    AddDisabledItem(8);
                    mvShippingDateItem = new Resco.Controls.DetailView.ItemDateTime();
                    mvShippingDateItem.LabelWidth = 55;
                    mvShippingDateItem.Label = "Sevk Tar.";
                    mvShippingDateItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvShippingDateItem.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Medium;
                    mvShippingDateItem.DataMember = "ShippingDate";
                    mvShippingDateItem.Name = "ShippingDate";
                    MasterView.Items.Add(mvShippingDateItem);

                    AddDisabledItem(8);
                    mvCustomerCode = new Resco.Controls.DetailView.ItemTextBox();
                    mvCustomerCode.Label = "Cari Kodu";
                    mvCustomerCode.LabelWidth = 55;
                    mvCustomerCode.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvCustomerCode.Name = "CustomerCode";
                    MasterView.Items.Add(mvCustomerCode);

                    AddDisabledItem(8);
                    mvCustomerName = new Resco.Controls.DetailView.ItemLink();
                    mvCustomerName.Label = "Cari Adı";
                    mvCustomerName.LabelWidth = 55;
                    mvCustomerName.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvCustomerName.DataMember = "CustomerID";
                    mvCustomerName.Name = "CustomerName";
                    // The customer link starts with Value -1 and a prompt text until a customer is
                    // picked.
                    mvCustomerName.Value = -1;
                    mvCustomerName.Text = "---------- Cari Seçiniz ----------";
                    MasterView.Items.Add(mvCustomerName);

                    AddDisabledItem(8);
                    mvAddressItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvAddressItem.LabelWidth = 55;
                    mvAddressItem.Label = "Adres";
                    mvAddressItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvAddressItem.DataMember = "AddressCode";
                    mvAddressItem.DisplayMember = "Name";
                    // ValueMember is Name, so the AddressCode column receives the displayed
                    // address name rather than an ID.
                    mvAddressItem.ValueMember = "Name";
                    mvAddressItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvAddressItem.Name = "Address";
                    mvAddressItem.Enabled = true;
                    MasterView.Items.Add(mvAddressItem);

                    // Store fields appear only when cbCanChangeStore is on. In this method
                    // mvStoreCodeItem and mvStoreItem are assigned only here, and the store list
                    // further down is loaded only when mvStoreItem is not null. The same setting
                    // later becomes StoreInputMode.
                    if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeStore", "False")))
                    {
                        AddDisabledItem(8);
                        mvStoreCodeItem = new Resco.Controls.DetailView.ItemTextBox();
                        mvStoreCodeItem.Label = "Depo Kodu";
                        mvStoreCodeItem.LabelWidth = 55;
                        mvStoreCodeItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                        mvStoreCodeItem.Name = "StoreCode";
                        MasterView.Items.Add(mvStoreCodeItem);

                        AddDisabledItem(8);
                        mvStoreItem = new Resco.Controls.DetailView.ItemComboBox();
                        mvStoreItem.Label = "Depo";
                        mvStoreItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                        mvStoreItem.DataMember = "StoreOutID";
                        mvStoreItem.DisplayMember = "Name";
                        mvStoreItem.ValueMember = "ID";
                        mvStoreItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
                        mvStoreItem.Name = "StoreName";
                        MasterView.Items.Add(mvStoreItem);
                    }

                    AddDisabledItem(8);
                    mvVATStateItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvVATStateItem.LabelWidth = 55;
                    mvVATStateItem.Label = "KDV";
                    mvVATStateItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvVATStateItem.DataMember = "VATState";
                    mvVATStateItem.DisplayMember = "StateText";
                    mvVATStateItem.ValueMember = "State";
                    mvVATStateItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvVATStateItem.Name = "VATState";
                    // VatState 1 is shown as 'Dahil' and 0 as 'Hariç'. The selected index is
                    // restored near the end from the Latest settings, so index 0 means the first
                    // entry added here.
                    mvVATStateItem.Add(new VatState(1, "Dahil"));
                    mvVATStateItem.Add(new VatState(0, "Hariç"));
                    MasterView.Items.Add(mvVATStateItem);

                    AddDisabledItem(8);
                    mvPRPlanItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvPRPlanItem.LabelWidth = 55;
                    mvPRPlanItem.Label = "Ö/T Planı";
                    mvPRPlanItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvPRPlanItem.DataMember = "PRPlanID";
                    mvPRPlanItem.DisplayMember = "PRPlanName";
                    mvPRPlanItem.ValueMember = "PRPlanID";
                    mvPRPlanItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvPRPlanItem.Name = "PRPlanName";
                    MasterView.Items.Add(mvPRPlanItem);

                    AddDisabledItem(8);
                    mvPriceItem = new Resco.Controls.DetailView.ItemComboBox();
                    mvPriceItem.LabelWidth = 55;
                    mvPriceItem.Label = "V. Fiyat";
                    mvPriceItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                    mvPriceItem.DataMember = "DefaultPriceID";
                    mvPriceItem.DisplayMember = "PriceName";
                    mvPriceItem.ValueMember = "PriceID";
                    mvPriceItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                    mvPriceItem.Name = "DefaultPrice";
                    // The default price combo is editable only when cbChangePrice is true, which
                    // is also its default.
                    mvPriceItem.Enabled = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangePrice", "true"));
                    MasterView.Items.Add(mvPriceItem);

                    // Payment types exist only for invoice types. Entry 0 is always offered;
                    // entries 1 to 3 are added only when revenue is enabled and the invoice is
                    // sales, retail or arrested sales.
                    if (OpType == OperationType.opPurchaseInvoice ||
                        OpType == OperationType.opSalesInvoice ||
                        OpType == OperationType.opRetailInvoice ||
                        OpType == OperationType.opPurchaseInvoiceReturn ||
                        OpType == OperationType.opSalesInvoiceReturn ||
                        OpType == OperationType.opArrestedPurchaseInvoice ||
                        OpType == OperationType.opArrestedSalesInvoice)
                    {
                        AddDisabledItem(8);
                        mvPaymentTypeItem = new Resco.Controls.DetailView.ItemComboBox();
                        mvPaymentTypeItem.LabelWidth = 55;
                        mvPaymentTypeItem.Label = "Ödeme T.";
                        mvPaymentTypeItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                        mvPaymentTypeItem.DataMember = "PaymentType";
                        mvPaymentTypeItem.DisplayMember = "PaymentText";
                        mvPaymentTypeItem.ValueMember = "PaymentID";
                        mvPaymentTypeItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                        mvPaymentTypeItem.Name = "PaymentType";
                        mvPaymentTypeItem.Add(new PaymentState(0, "Açık"));
                        if (frmMain.RevenueEnabled)
                        {
                            if (OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice || OpType == OperationType.opArrestedSalesInvoice)
                            {
                                mvPaymentTypeItem.Add(new PaymentState(1, "Nakit"));
                                mvPaymentTypeItem.Add(new PaymentState(2, "Kredi Kartı"));
                                mvPaymentTypeItem.Add(new PaymentState(3, "Çoklu"));
                            }
                        }
                        MasterView.Items.Add(mvPaymentTypeItem);
                    }

                    // The currency items are taken by name from SummaryView, which already
                    // contains them. The casts throw InvalidCastException if the item under that
                    // name has another type.
                    mvCurrentCurrency   = (Resco.Controls.DetailView.ItemComboBox)SummaryView.Items["CurrentCurrency"];
                    mvCurrentCurrency.DataMember = "CurrentCurrencyID";
                    mvCurrentCurrency.DisplayMember = "Symbol";
                    mvCurrentCurrency.ValueMember = "ID";
                    mvCurrentCurrency.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;

                    mvCurrentCurrencyVal = (Resco.Controls.DetailView.ItemTextBox)SummaryView.Items["CurrentCurrencyValue"];
                    mvCurrentCurrencyVal.DataMember = "CurrentCurrencyValue";

                    mvCurrentTotal = (Resco.Controls.DetailView.ItemTextBox)SummaryView.Items["CurrentTotal"];
                    mvCurrentTotal.DataMember = "CurrentOperationTotal";

                    // Load_MasterData runs before SummaryView is bound, so the Operations table is
                    // read as it stands after that call; currencies, plans and stores are loaded
                    // afterwards.
                    Load_MasterData();

                    SummaryView.DataSource = MasterDS.Tables["Operations"];

                    SqlCeCommand myCurrCmd = new SqlCeCommand();
                    myCurrCmd.Connection = frmMain.DBConnection;
                    myCurrCmd.CommandText = "SELECT * FROM Currencies";
                    SqlCeDataAdapter myCurrAdap = new SqlCeDataAdapter();
                    myCurrAdap.SelectCommand = myCurrCmd;
                    // Currencies is read in full into MasterDS; the combo shows Symbol and writes
                    // ID into CurrentCurrencyID.
                    myCurrAdap.Fill(MasterDS, "Currencies");
                    mvCurrentCurrency.DataSource = MasterDS.Tables["Currencies"];
                    myCurrCmd.Dispose();
                    myCurrAdap.Dispose();

                    SqlCeCommand myCommand2 = new SqlCeCommand();
                    myCommand2.Connection = frmMain.DBConnection;
                    // Plans are ordered by name but listed by code, and a (-1, '') entry comes
                    // first.
                    myCommand2.CommandText = "SELECT ID, Code FROM PRPlans ORDER BY NAME";
                    ArrayList allPlans = new ArrayList();
                    allPlans.Add(new OperationPRPlan(-1, ""));
                    SqlCeDataReader planReader = myCommand2.ExecuteReader();
                    while (planReader.Read())
                    {
                        allPlans.Add(new OperationPRPlan(planReader.GetInt32(0), planReader.GetString(1)));
                    }
                    planReader.Close();
                    mvPRPlanItem.DataSource = allPlans;
                    myCommand2.Dispose();
                    planReader.Dispose();

                    // mvStoreItem is set here only when cbCanChangeStore created it above. The
                    // list uses the same user store query as the stock documents and preselects
                    // DefaultStoreID.
                    if (mvStoreItem != null)
                    {
                        SqlCeCommand myCommandA = new SqlCeCommand();
                        myCommandA.Connection = frmMain.DBConnection;
                        myCommandA.CommandText = "SELECT DISTINCT ST.* FROM UserBranchStore UBS LEFT JOIN Stores ST ON ST.ID = UBS.StoreID WHERE UBS.UserID = " + Convert.ToString(frmMain.ActiveUserID);
                        SqlCeDataAdapter myAdapterA = new SqlCeDataAdapter();
                        myAdapterA.SelectCommand = myCommandA;
                        myAdapterA.Fill(MasterDS, "Stores");
                        mvStoreItem.DataSource = MasterDS.Tables["Stores"];
                        mvStoreItem.Value = DefaultStoreID;
                        myCommandA.Dispose();
                        myAdapterA.Dispose();
                    }

                    Resco.Controls.AdvancedList.RowTemplate row2 = new Resco.Controls.AdvancedList.RowTemplate();
                    row2.Height = 0;
                    DetailsList.Templates.Add(row2);
                    lbPrepare.Text = "Gizle";
                    lbPrepare.Visible = true;
                    break;
			}

            // Fills the default price combo from the Lookups table. Purchase-side types read
            // lookup type 10, sales-side types 11, and stock types both.
            if (mvPriceItem != null)
            {
                SqlCeCommand myCommand3 = new SqlCeCommand();
                myCommand3.Connection = frmMain.DBConnection;
                switch (OpType)
                {
                    case OperationType.opPurchaseOrder:
                    case OperationType.opPurchaseInvoice:
                    case OperationType.opPurchaseInvoiceReturn:
                    case OperationType.opPurchaseWayBill:
                    case OperationType.opPurchaseWayBillReturn:
                    case OperationType.opArrestedPurchaseInvoice:
                    case OperationType.opShippingBuy:
                        myCommand3.CommandText = "SELECT ID, Code FROM Lookups WHERE LookupType=10";
                        break;
                    case OperationType.opSalesOrder:
                    case OperationType.opSalesInvoice:
                    case OperationType.opSalesInvoiceReturn:
                    case OperationType.opRetailInvoice:
                    case OperationType.opSalesWayBill:
                    case OperationType.opSalesWayBillReturn:
                    case OperationType.opArrestedSalesInvoice:
                    case OperationType.opShippingSell:
                        myCommand3.CommandText = "SELECT ID, Code FROM Lookups WHERE LookupType=11";
                        break;
                    case OperationType.opStockAccept:
                    case OperationType.opStockReturn:
                    case OperationType.opStoreTransfer:
                    case OperationType.opStockIn:
                    case OperationType.opStockOut:
                        myCommand3.CommandText = "SELECT ID, Code FROM Lookups WHERE LookupType=10 OR LookupType=11";
                        break;
                }

                // A (-1, '') entry comes first; rows with a NULL ID or NULL code are skipped.
                ArrayList allPrice = new ArrayList();
                allPrice.Add(new PriceNameItem(-1, ""));

                if (OpType == OperationType.opStockReturn) allPrice.Add(new PriceNameItem(0, "Araç Kabul Fiyatları"));

                SqlCeDataReader pqr = myCommand3.ExecuteReader();
                while (pqr.Read())
                {
                    if (!pqr.IsDBNull(0) && !pqr.IsDBNull(1))
                        allPrice.Add(new PriceNameItem(pqr.GetInt32(0), pqr.GetString(1)));
                }
                pqr.Close();
                mvPriceItem.DataSource = allPrice;

                myCommand3.Dispose();
                pqr.Dispose();
            }

			// Special area text, limited to 40 characters, and the special group combo are added
			// after the type-specific items for every type except shipping and the price monitor.
			// mvDSGITem stays null for shipping, which the group binding below checks.
			if (OpType != OperationType.opShippingSell && OpType != OperationType.opShippingBuy && OpType != OperationType.opPriceMonitor)
			{
                AddDisabledItem(8);
                mvSAItem = new Resco.Controls.DetailView.ItemTextBox();
                mvSAItem.Label = "Ö. Alan";
                mvSAItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                mvSAItem.DataMember = "SpecialArea1";
                mvSAItem.Name = "SpecialArea1";
                mvSAItem.MaxLength = 40;
                MasterView.Items.Add(mvSAItem);

                AddDisabledItem(8);
                mvDSGITem = new Resco.Controls.DetailView.ItemComboBox();
                mvDSGITem.Label = "Ö. Grup";
                mvDSGITem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                mvDSGITem.DataMember = "SpecialGroup1";
                mvDSGITem.DisplayMember = "Code";
                mvDSGITem.ValueMember = "ID";
                mvDSGITem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                mvDSGITem.Name = "SpecialGroup1";
                MasterView.Items.Add(mvDSGITem);
            }

            // Arrested invoices set isArrested and get an extra Tevkifat combo bound to ArrestID.
            // Afterwards every MasterView item whose Enabled is false is shrunk to height 6; this
            // happens only for these two types.
            if (OpType == OperationType.opArrestedPurchaseInvoice || OpType == OperationType.opArrestedSalesInvoice)
            {
                isArrested = true;

                AddDisabledItem(8);
                mvTypeItem = new Resco.Controls.DetailView.ItemComboBox();
                mvTypeItem.Label = "Tevkifat";
                mvTypeItem.Style = Resco.Controls.DetailView.RescoItemStyle.Label;
                mvTypeItem.DataMember = "ArrestID";
                mvTypeItem.DisplayMember = "Name";
                mvTypeItem.ValueMember = "ID";
                mvTypeItem.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
                mvTypeItem.Name = "Arrest";
                MasterView.Items.Add(mvTypeItem);

                foreach (Resco.Controls.DetailView.Item detailViewItem in this.MasterView.Items)
                    if (!detailViewItem.Enabled)
                        detailViewItem.Height = 6;

                SqlCeCommand myCommand3     = new SqlCeCommand();
                myCommand3.Connection       = frmMain.DBConnection;
                myCommand3.CommandText      = "SELECT * FROM Arrests";
                SqlCeDataAdapter myAdapter  = new SqlCeDataAdapter();
                myAdapter.SelectCommand     = myCommand3;
                // The Arrests table is read in full; the combo shows Name and stores ID.
                myAdapter.Fill(MasterDS, "Arrests");
                mvTypeItem.DataSource       = MasterDS.Tables["Arrests"];

                myCommand3.Dispose();
                myAdapter.Dispose();
            }
            
			// The rest of the configuration runs for every type except the price monitor.
			if (OpType != OperationType.opPriceMonitor)
			{
                // Summary items 5 to 8 are addressed by position, so their order in SummaryView
                // matters. All four follow the single cbCanChangeGD setting, which defaults to
                // True.
                SummaryView.Items[5].Enabled = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeGD", "True"));
                SummaryView.Items[6].Enabled = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeGD", "True"));
                SummaryView.Items[7].Enabled = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeGD", "True"));
                SummaryView.Items[8].Enabled = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeGD", "True"));
                
                SqlCeCommand myCommand4 = new SqlCeCommand();
                myCommand4.Connection = frmMain.DBConnection;
                myCommand4.CommandText = "SELECT * FROM Lookups ";
                string whereStr = "";
                // The special group lookup type depends on the document family: invoices use 1400,
                // waybills and shipping 1300, and orders 1200. Stock documents fall through to the
                // default 315.
                switch (OpType)
                {
                    case OperationType.opPurchaseInvoice:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opPurchaseInvoiceReturn:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opSalesInvoice:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opSalesInvoiceReturn:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opRetailInvoice:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opArrestedPurchaseInvoice:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opArrestedSalesInvoice:
                        whereStr = "WHERE LookupType = 1400";
                        break;
                    case OperationType.opPurchaseWayBill:
                        whereStr = "WHERE LookupType = 1300";
                        break;
                    case OperationType.opPurchaseWayBillReturn:
                        whereStr = "WHERE LookupType = 1300";
                        break;
                    case OperationType.opShippingSell:
                        whereStr = "WHERE LookupType = 1300";
                        break;
                    case OperationType.opShippingBuy:
                        whereStr = "WHERE LookupType = 1300";
                        break;
                    case OperationType.opSalesWayBill:
                        whereStr = "WHERE LookupType = 1300";
                        break;
                    case OperationType.opSalesWayBillReturn:
                        whereStr = "WHERE LookupType = 1300";
                        break;
                    case OperationType.opPurchaseOrder:
                        whereStr = "WHERE LookupType = 1200";
                        break;
                    case OperationType.opSalesOrder:
                        whereStr = "WHERE LookupType = 1200";
                        break;
                    default:
                        whereStr = "WHERE LookupType = 315";
                        break;
                }

                myCommand4.CommandText = myCommand4.CommandText + whereStr + " ORDER BY Code";
                SqlCeDataAdapter myAdapter4 = new SqlCeDataAdapter();
                myAdapter4.SelectCommand = myCommand4;
                // The lookup rows are filled even for shipping, where no group combo exists. A
                // blank row with ID -1 is appended after them.
                myAdapter4.Fill(MasterDS, "SpecialGroups");
                DataRow dr;
                dr = MasterDS.Tables["SpecialGroups"].NewRow();
                dr["ID"] = -1;
                dr["Code"] = "";
                MasterDS.Tables["SpecialGroups"].Rows.Add(dr);
                
                if (mvDSGITem != null) mvDSGITem.DataSource = MasterDS.Tables["SpecialGroups"];

                SaveDateAndSP = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbSaveDateAndSP", "True"));
                // Search labels start from the last saved search field and criteria, defaulting to
                // 'Kodu' and 'Barkodu' with 'Eşittir'.
                lbCustomerSearchField.Text	    = AppSettings.ReadSettingValue("Search", "OperationlbCustomerSearchField", "Kodu");
                lbCustomerSearchCriteria.Text   = AppSettings.ReadSettingValue("Search", "OperationlbCustomerSearchCriteria", "Eşittir");
                
                lbProductSearchField.Text       = AppSettings.ReadSettingValue("Search", "OperationlbProductSearchField", "Barkodu");
                lbProductSearchCriteria.Text    = AppSettings.ReadSettingValue("Search", "OperationlbProductSearchCriteria", "Eşittir");

                JoinSameRows                    = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbJoinSameRows", "True"));

                WarnOnDuplicateProduct          = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowWarningOnDuplicate", "False"));
                WarnOnDuplicateProductQty       = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowWarningOnDuplicateQty", "False"));

                bool printer1SE = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive1", "False"));
                bool printer2SE = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive2", "False"));

                // Suppressing the print prompt is stored per operation type, under a key ending in
                // the numeric OpType value; for a type whose value is 5 the key is
                // 'DontAskAgain-5'.
                prnDontAskAgain                 = Convert.ToBoolean(AppSettings.ReadSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OpType), "False"));

                // ActivePrinterIndex is -1 when neither printer is active, 0 when both are, and 1
                // or 2 when only that printer is.
                ActivePrinterIndex              = -1;
                if (printer1SE || printer2SE) 
                {
                    ActivePrinterIndex = 0;
                    if (printer1SE && !printer2SE) ActivePrinterIndex = 1;
                    if (!printer1SE && printer2SE) ActivePrinterIndex = 2;
                    
                    ArrayList SerialPrinterComboList = new ArrayList();
                    
                    // Both printers are listed whenever at least one is active, each with name,
                    // port and threshold. The port uses the same formula as the start of the load,
                    // so the default stored index '1' yields 'COM2:'. The saved OperationLSPI
                    // index reselects the last printer used.
                    SerialPrinterComboList.Add(new SerialPrinter(AppSettings.ReadSettingValue("Master", "tbPrinterName1", "Varsayılan - 1"),
                                                                 AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":",
                                                                 Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold1", "10"))));

                    SerialPrinterComboList.Add(new SerialPrinter(AppSettings.ReadSettingValue("Master", "tbPrinterName2", "Varsayılan - 2"),
                                                                 AppSettings.ReadSettingValue("Master", "cbPortPrefix2", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort2", "1")) + 1) + ":",
                                                                 Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold2", "10"))));

                   ((Resco.Controls.DetailView.ItemComboBox)this.dvPrint.Items["cbPrinterSelection"]).DisplayMember = "PrinterName";
                    ((Resco.Controls.DetailView.ItemComboBox)this.dvPrint.Items["cbPrinterSelection"]).DataSource = SerialPrinterComboList;
                    ((Resco.Controls.DetailView.ItemComboBox)this.dvPrint.Items["cbPrinterSelection"]).SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Search", "OperationLSPI", "0"));

                }
    
                // Stock accept and return show lbPrepare with their own caption; Peykan mode at
                // the end can still replace it.
                if (OpType == OperationType.opStockAccept) { lbPrepare.Text = "Al"; lbPrepare.Visible = true; }
                if (OpType == OperationType.opStockReturn) { lbPrepare.Text = "Hazırla"; lbPrepare.Visible = true; }

                // When the saved customer search field is 'Gün', the text box gives way to the
                // cbDays picker. The saved criteria is kept in LastSearchCriteria, the criteria is
                // forced to 'Eşittir' and locked, and the find button caption changes.
                if (lbCustomerSearchField.Text == "Gün")
                {
                    tbCustomerSearchText.Visible            = false;
                    cbDays.Visible                          = true;
                    LastSearchCriteria                      = lbCustomerSearchCriteria.Text;
                    lbCustomerSearchCriteria.Text           = "Eşittir";
                    lbCustomerSearchCriteria.Enabled        = false;
                    lbCustomerFind.Text                     = "Kapat";
                }
                else
                {
                    tbCustomerSearchText.Visible            = true;
                    cbDays.Visible                          = false;
                    lbCustomerSearchCriteria.Enabled        = true;
                    lbCustomerFind.Text                     = "Ara";
                }
                
                // Code formats are read by column position 0 to 6, so the CodeFormats table must
                // keep that order: an int ID, byte-sized fields and the string StartCode at
                // position 3. GetByte throws if a column is not a tinyint. Each format is stored
                // under its StartCode.
                CodeFormatList = new TStringList();
                CodeFormat      cf;
                SqlCeCommand myCommand2 = new SqlCeCommand();
                myCommand2.Connection   = frmMain.DBConnection;
                myCommand2.CommandText  = "SELECT * FROM CodeFormats";
                SqlCeDataReader  qr     = myCommand2.ExecuteReader();
                while (qr.Read())
                {
                    cf              = new CodeFormat();
                    cf.ID           = qr.GetInt32(0);
                    cf.CodeType     = qr.GetByte(1);
                    cf.Content      = qr.GetByte(2);
                    cf.StartCode    = qr.GetString(3);
                    cf.CodeLength   = qr.GetByte(4);
                    cf.InfoLength   = qr.GetByte(5);
                    cf.DecimalLength= qr.GetByte(6);

                    CodeFormatList.AddObject(cf.StartCode, cf);
                }
                qr.Close();
                myCommand2.Dispose();
                qr.Dispose();

                // DefaultCaption keeps the caption set by the type branches above, before any
                // later change to this.Text.
                DefaultCaption = this.Text;

                // Header cells named Name, lblPrice and lblQuantity are drawn in bold underlined
                // Tahoma 8; the cast requires those cells to be TextCells.
                foreach (Resco.Controls.AdvancedList.Cell hCell in DetailsList.Templates["Header"].CellTemplates)
                    if  (hCell.Name == "Name" || hCell.Name == "lblPrice" || hCell.Name == "lblQuantity")
                        ((Resco.Controls.AdvancedList.TextCell)hCell).TextFont = new Font("Tahoma", 8, FontStyle.Bold | FontStyle.Underline);

                // The three count modes and StoreInputMode feed the footer decision.
                // StoreInputMode reads the same cbCanChangeStore setting that decided whether the
                // store items were added.
                LineCountMode      = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCountLine", "False"));
                PacketCountMode    = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCountPacket", "False"));
                QuantityCountMode  = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCountQuantity", "False"));
                StoreInputMode     = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeStore", "False"));
                // The footer shows when any count mode or store input is on, or for either
                // shipping type; !(all off and not shipping sell) means any on or shipping sell.
                // Example: with all four settings off, only shipping sell and shipping buy get a
                // footer.
                DetailsList.ShowFooter = !(!PacketCountMode && !QuantityCountMode && !LineCountMode && !StoreInputMode && OpType != OperationType.opShippingSell) || OpType == OperationType.opShippingBuy; 
                if (OpType == OperationType.opPurchaseInvoice && StoreInputMode) DetailsList.ShowFooter = true;
                PriceDigitCount    = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntbPriceDigitCount", "2"));
                QuantityDigitCount = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntbQuantityDigitCount", "3"));
                // PadRight extends the text with zeros up to the digit count and never shortens
                // it. Starting from an empty string, 2 gives '00', so the format becomes
                // '{0:0.00}' and 3.5 shows as '3.50'.
                fmtPrice           = fmtPrice.PadRight(PriceDigitCount, '0');
                fmtQuantity        = fmtQuantity.PadRight(QuantityDigitCount, '0');

                // The same price and quantity formats are applied by cell name to the row
                // templates of DetailsList, ProductSearchResultList and PriceListResultList; cells
                // with other names keep the format from their layout.
                foreach (Resco.Controls.AdvancedList.Cell cell in DetailsList.Templates["UnSelected"].CellTemplates)
                {
                    if (cell.Name == "Price")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtPrice + "}";
                    if (cell.Name == "Quantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    if (cell.Name == "OrderQ")      ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    if (cell.Name == "DiffQ")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                }

                foreach (Resco.Controls.AdvancedList.Cell cell in DetailsList.Templates["Selected"].CellTemplates)
                {
                    if (cell.Name == "Price")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtPrice + "}";
                    if (cell.Name == "Quantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    if (cell.Name == "OrderQ")      ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    if (cell.Name == "DiffQ")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                }

                foreach (Resco.Controls.AdvancedList.Cell cell in ProductSearchResultList.Templates["Selected"].CellTemplates)
                {
                    if (cell.Name == "Quantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    if (cell.Name == "EQuantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                }

                foreach (Resco.Controls.AdvancedList.Cell cell in ProductSearchResultList.Templates["UnSelected"].CellTemplates)
                {
                    if (cell.Name == "Quantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    if (cell.Name == "EQuantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                }

                foreach (Resco.Controls.AdvancedList.Cell cell in PriceListResultList.Templates["UnSelected"].CellTemplates)
                {
                    if (cell.Name == "Price")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtPrice + "}";
                }

                foreach (Resco.Controls.AdvancedList.Cell cell in PriceListResultList.Templates["Selected"].CellTemplates)
                {
                    if (cell.Name == "Price")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtPrice + "}";
                }

                // Highlighted is formatted only when the loaded layout defines that template,
                // hence the null check.
                if (DetailsList.Templates["Highlighted"] != null)
                {
                    foreach (Resco.Controls.AdvancedList.Cell cell in DetailsList.Templates["Highlighted"].CellTemplates)
                    {
                        if (cell.Name == "Price")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtPrice + "}";
                        if (cell.Name == "Quantity")    ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                        if (cell.Name == "OrderQ")      ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                        if (cell.Name == "DiffQ")       ((Resco.Controls.AdvancedList.TextCell)cell).FormatString = "{0:0." + fmtQuantity + "}";
                    }
                }
          
                // The keypad image comes from the embedded resource NorteBex.keyboard.bmp. The
                // button sits at x 2 in the detail header and moves to x 52 for shipping, stock in
                // and out, accept, return, orders and sales-side invoices.
                btnDetailKeyPad                 = new ImageButton();
                btnDetailKeyPad.Image           = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("NorteBex.keyboard.bmp"));
                btnDetailKeyPad.Size            = new Size(28, 21);
                btnDetailKeyPad.Location        = new Point(2, 2);
                btnDetailKeyPad.Click           += new System.EventHandler(btnKeyPad_Click);

                this.plDetailHeader.Controls.Add(btnDetailKeyPad);

                if (OpType == OperationType.opShippingSell ||
                    OpType == OperationType.opShippingBuy ||
                    OpType == OperationType.opStockIn ||
                    OpType == OperationType.opStockOut ||
                    OpType == OperationType.opStockAccept ||
                    OpType == OperationType.opStockReturn ||
                    OpType == OperationType.opPurchaseOrder ||
                    OpType == OperationType.opSalesOrder ||
                    (OpType == OperationType.opSalesInvoice ||
                     OpType == OperationType.opRetailInvoice ||
                     OpType == OperationType.opArrestedSalesInvoice)) btnDetailKeyPad.Location = new Point(52, 2);



                // AddNewOperation is called once the lists, formats and settings above are in
                // place.
                AddNewOperation();

				Cursor.Current = Cursors.Default;

                // When sync drives the form, DocNo goes into the DocumentNo item, and the next and
                // prepare handlers are invoked in that order with a null sender, as if the buttons
                // were tapped.
                if (OwnedBySync)
                {
                    MasterView.Items["DocumentNo"].Text = DocNo;
                    lbMasterNext_Click(null, EventArgs.Empty);
                    lbPrepare_Click(null, EventArgs.Empty);
                }

                // The warranty start date defaults to today in day/month/year form.
                tbWarrantyStartDate.Text = DateTime.Now.Date.ToString("dd/MM/yyyy");

                // These cases match the branch that creates mvVATStateItem, so it is set here. The
                // stored index is looked up under 'VATState' plus the enum name, for example
                // 'VATStateopSalesInvoice'.
                switch (OpType)
                {
                    case OperationType.opPurchaseOrder:
                    case OperationType.opSalesOrder:
                    case OperationType.opPurchaseInvoice:
                    case OperationType.opSalesInvoice:
                    case OperationType.opPurchaseInvoiceReturn:
                    case OperationType.opSalesInvoiceReturn:
                    case OperationType.opRetailInvoice:
                    case OperationType.opPurchaseWayBill:
                    case OperationType.opSalesWayBill:
                    case OperationType.opPurchaseWayBillReturn:
                    case OperationType.opSalesWayBillReturn:
                    case OperationType.opArrestedSalesInvoice:
                    case OperationType.opArrestedPurchaseInvoice:
                        mvVATStateItem.SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Latest", "VATState" + Convert.ToString(OpType), "0"));
                        break;
                }

                // Items whose runtime type is exactly Resco.Controls.DetailView.Item are left
                // alone; every derived item type gets automatic height and LabelWidth -1.
                for (int ii = 0; ii < MasterView.Items.Count; ii++)
                {
                    if (MasterView.Items[ii].GetType().FullName != "Resco.Controls.DetailView.Item")
                    {
                        MasterView.Items[ii].AutoHeight = true;
                        MasterView.Items[ii].AutoHeight = true;
                        MasterView.Items[ii].LabelWidth = -1;
                    }
                }

                #region Cari Yetki Kontrolü
                // Builds a SQL condition that limits customers to the active user's authorisation
                // codes for part 11200; user ID 1 gets no restriction. Example: AuthIDs 3 and 7
                // give '3,7,', the trailing comma is removed, and the result is '
                // (Customers.AuthCodeID in (3,7)) '. With no rows, or for user 1, the condition is
                // ' (1 = 1) ', always true, so it can be joined into a WHERE clause unchanged.
                sqlCustomersAuthCode = "";
                if (frmMain.ActiveUserID != 1)
                {
                    SqlCeCommand cmd1a = new SqlCeCommand();
                    cmd1a.Connection = frmMain.DBConnection;
                    cmd1a.CommandText = "SELECT AuthID FROM UserAuth WHERE (UserID = " + Convert.ToString(frmMain.ActiveUserID) + ") AND (PartID = 11200)";
                    SqlCeDataReader  qr1a       = cmd1a.ExecuteReader();
                    while (qr1a.Read())
                    {
                        sqlCustomersAuthCode = sqlCustomersAuthCode + Convert.ToString(qr1a.GetInt32(0)) + ",";
                    }
                    if (sqlCustomersAuthCode != "")
                    {
                        sqlCustomersAuthCode = sqlCustomersAuthCode.Remove(sqlCustomersAuthCode.Length - 1, 1);
                        sqlCustomersAuthCode = " (Customers.AuthCodeID in (" + sqlCustomersAuthCode + ")) ";
                    }
                    qr1a.Dispose();
                    cmd1a.Dispose();
                }
                if (sqlCustomersAuthCode == "") sqlCustomersAuthCode = " (1 = 1) ";
                #endregion
                #region Ürün Yetki Kontrolü
                // Same construction for products with part 11000, giving a Products.AuthCodeID
                // condition or ' (1 = 1) '.
                sqlProductsAuthCode = "";
                if (frmMain.ActiveUserID != 1)
                {
                    SqlCeCommand cmd1a = new SqlCeCommand();
                    cmd1a.Connection = frmMain.DBConnection;
                    cmd1a.CommandText = "SELECT AuthID FROM UserAuth WHERE (UserID = " + Convert.ToString(frmMain.ActiveUserID) + ") AND (PartID = 11000)";
                    SqlCeDataReader qr1a = cmd1a.ExecuteReader();
                    while (qr1a.Read())
                    {
                        sqlProductsAuthCode = sqlProductsAuthCode + Convert.ToString(qr1a.GetInt32(0)) + ",";
                    }
                    if (sqlProductsAuthCode != "")
                    {
                        sqlProductsAuthCode = sqlProductsAuthCode.Remove(sqlProductsAuthCode.Length - 1, 1);
                        sqlProductsAuthCode = " (Products.AuthCodeID in (" + sqlProductsAuthCode + ")) ";
                    }
                    qr1a.Dispose();
                    cmd1a.Dispose();
                }
                if (sqlProductsAuthCode == "") sqlProductsAuthCode = " (1 = 1) ";
                #endregion

                #region Alış Faturası Fiyat Arttırım Donguleri
                // Parameter section 12700 supplies CheckArrestLimit, ArrestLimit and
                // checkDocumentTotal through keys '72', '73' and '016'. When the section is
                // missing, all three keep their earlier values.
                TStringList plst = new TStringList();
                object val = null;
                SqlCeCommand cmd = new SqlCeCommand();

                cmd.Connection = frmMain.DBConnection;
                cmd.CommandText = "SELECT ParameterText FROM Parameters WHERE SectionID = 12700";
                val = cmd.ExecuteScalar();
                if (val != null && val != DBNull.Value)
                {
                    plst.Text = Convert.ToString(val);
                    try
                    {
                        // CheckArrestLimit is true only for the exact text '1'.
                        CheckArrestLimit = plst.Values("72") == "1"; 
                        ArrestLimit = Convert.ToDouble(plst.Values("73"));
                        checkDocumentTotal = Convert.ToInt32(plst.Values("016")); 
                    }
                    catch (Exception ex)
                    {
                        // A conversion failure turns the limit check off with limit 0.
                        // checkDocumentTotal is read last, so it keeps its old value when
                        // ArrestLimit fails first.
                        ArrestLimit = 0;
                        CheckArrestLimit = false;
                    }
                }
                cmd.Dispose();
                #endregion

            }
            // The cursor is reset here as well, because the earlier reset sits inside the block
            // skipped for the price monitor.
            Cursor.Current = Cursors.Default;

            // Rescales DetailsList for the screen DPI. Dividing CurrentAutoScaleDimensions by 96
            // gives the factor, so 192 DPI gives 2. The bounds are first set to the form size
            // divided by that factor, and Scale multiplies the size back up, so the list ends
            // form-sized with its contents scaled by the same factor.
            SizeF refScreenResDpi = this.CurrentAutoScaleDimensions;
            refScreenResDpi.Height /= 96F;                                          // SizeF requires float
            refScreenResDpi.Width /= 96F;                                           // SizeF requires float
            this.DetailsList.Bounds = new Rectangle(this.DetailsList.Left, this.DetailsList.Top, Convert.ToInt32(this.Width / refScreenResDpi.Width), Convert.ToInt32(this.Height / refScreenResDpi.Height));
            this.DetailsList.Scale(refScreenResDpi);
            this.DetailsList.Bounds = this.DetailsList.Bounds;

            // In Peykan mode lbPrepare always shows 'Bağlan', replacing any caption set above.
            if (frmMain.isPeykanMode)
            {
                lbPrepare.Text = "Bağlan";
                lbPrepare.Visible = true;
            }
        }
        #endregion
    }


}
