/*
 * Fills the sync form's controls when it loads: the SyncType value picks which panel is shown, and
 * checkboxes, list views and combo boxes are set from saved AppSettings values and from the local
 * SQL Server CE database reached through frmMain.DBConnection. Helpers build ListView rows that
 * keep a numeric ID in Tag. They list the companies and licensed sections for server sync, and
 * bind lookup groups to label and combo pairs. Remote calls go through frmMain.ByteWS with
 * frmMain.WebServicePass and the DBName field, which the load handler reads from settings, so
 * those calls depend on that handler having run first. A WebException is shown in a message box,
 * and the caller then gets -1 or null; AddToStatus turns table names in log lines into Turkish
 * captions and appends them to the status list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Customers;
using NorteBex;
using frmMain = Customers.frmMain;

namespace Sync
{
    public partial class frmSync : System.Windows.Forms.Form
    {
        #region CreateLVItem
        /// <summary>
        /// Builds a row whose Tag holds the ID as a boxed int, so later code can read back which
        /// record or section a checked row stands for; the text and check state come straight from
        /// the arguments.
        /// </summary>
        private ListViewItem CreateLVItem(int aID, String aText, bool aChecked) {
            ListViewItem li = new ListViewItem();
            li.Tag = aID;
            li.Text = aText;
            li.Checked = aChecked;
            return li;
        }
        #endregion

        #region LoadCompanies
        /// <summary>
        /// Adds one lvSyncCompanies row per Companies record, showing CODE and keeping ID in Tag.
        /// Each row's check state comes from a setting key built from the ID. For example, ID 3
        /// reads "syncCompanyID=3", and the row is checked only when the stored text is "True"; a
        /// missing key falls back to "False". ExecuteReader needs the shared connection to be open
        /// already.
        /// </summary>
        private void LoadCompanies() {
            System.Data.SqlServerCe.SqlCeDataReader dr;

            System.Data.SqlServerCe.SqlCeCommand dC = new System.Data.SqlServerCe.SqlCeCommand();
            dC = new System.Data.SqlServerCe.SqlCeCommand();
            dC.Connection = frmMain.DBConnection;
            dC.CommandText = "SELECT ID, CODE, NAME, PATH FROM Companies";

            dr = dC.ExecuteReader();
            while (dr.Read())
            {
                // The comparison is ordinal and case-sensitive, so a stored "true" leaves the row
                // unchecked.
                lvSyncCompanies.Items.Add(CreateLVItem(dr.GetInt32(0), dr.GetString(1), AppSettings.ReadSettingValue("Configuration", "syncCompanyID=" + Convert.ToString(dr.GetInt32(0)), "False") == "True"));
            }
            dr.Close();
        }
        #endregion

        #region CreateLicenseItem
        /// <summary>
        /// Section rows always start unchecked; the section ID is kept in Tag.
        /// </summary>
        private void CreateLicenseItem(int aID, String aText) {
            lvSyncSections.Items.Add(CreateLVItem(aID, aText, false));
        }
        #endregion

        #region LoadLicencedSections
        /// <summary>
        /// The row with ID 180 is always added. Each other row is added only when its bit is set in
        /// frmMain.ModuleInfo. Rows appear in the order of these checks, not in order of ID. Bit 16
        /// adds three rows (170, 560 and 570), and bit 20 adds two (544 and 545), so one flag can
        /// add several sections.
        /// </summary>
        private void LoadLicencedSections() {
            CreateLicenseItem(180, "Cari Kartlar"); 

            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 2)) 
                CreateLicenseItem(10, "Stok Sayım");            
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 16)) 
                CreateLicenseItem(170, "Depo Nakil"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 3)) 
                CreateLicenseItem(20, "Araç Kabul"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 4)) 
                CreateLicenseItem(30, "Araç İade"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 5)) 
                CreateLicenseItem(60, "Alış Faturası"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 12)) 
                CreateLicenseItem(80, "Alış İade Faturası"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 6)) 
                CreateLicenseItem(70, "Satış Faturası"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 13)) 
                CreateLicenseItem(90, "Satış İade Faturası"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 17)) 
                CreateLicenseItem(100, "Perakende Satış Faturası"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 18)) 
                CreateLicenseItem(520, "Tevkifatlı Alış"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 19)) 
                CreateLicenseItem(510, "Tevkifatlı Satış"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 7)) 
                CreateLicenseItem(110, "Alış İrsaliyesi"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 14)) 
                CreateLicenseItem(130, "Alış İade İrsaliyesi"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 8)) 
                CreateLicenseItem(120, "Satış İrsaliyesi"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 15)) 
                CreateLicenseItem(140, "Satış İade İrsaliyesi"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 9)) 
                CreateLicenseItem(40, "Alış Siparişi"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 10)) 
                CreateLicenseItem(50, "Satış Siparişi"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 11)) 
                CreateLicenseItem(160, "Tahsilat"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 21)) 
                CreateLicenseItem(550, "GPS Bilgileri"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 16)) 
                CreateLicenseItem(560, "Stok Giriş"); 
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 16)) 
                CreateLicenseItem(570, "Stok Çıkış");
            if (BitHelper.BitIsSet(frmMain.ModuleInfo, 20))
            {
                CreateLicenseItem(544, "Sevkiyat");
                CreateLicenseItem(545, "Mal Kabul");
            }
        }
        #endregion

        #region SetSpecialGroup
        /// <summary>
        /// Loads the parameter text stored for SectionID into a TStringList and looks up ParamKey
        /// in it. When that value is not empty, it becomes the label caption, and the combo is
        /// bound to the Lookups rows of type LookupKey. When the value is empty, both controls are
        /// hidden. Convert.ToString turns a null or DBNull scalar into an empty string, so a
        /// missing Parameters row gives empty text rather than an exception.
        /// </summary>
        private void SetSpecialGroup(int SectionID, String ParamKey, String LookupKey, Label lblIn, ComboBox cbIn)
        {
            TStringList aSettings = new TStringList();
            System.Data.SqlServerCe.SqlCeCommand dC = new System.Data.SqlServerCe.SqlCeCommand();
            dC.Connection = frmMain.DBConnection;
            dC.CommandText = "SELECT ParameterText FROM Parameters WHERE SectionID = @SectionID";
            dC.Parameters.AddWithValue("@SectionID", SectionID);
            aSettings.Text = Convert.ToString(dC.ExecuteScalar());

            // Whether the pair is shown depends only on ParamKey having a value in this section;
            // the lookup rows are queried only in that case.
            if (aSettings.Values(ParamKey) != "")
            {
                lblIn.Visible = true;
                cbIn.Visible = true;
                //Dosyadan Özel Grup Tanımını al.
                lblIn.Text = aSettings.Values(ParamKey);

                System.Data.SqlServerCe.SqlCeDataAdapter dy = new System.Data.SqlServerCe.SqlCeDataAdapter();
                dy.SelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
                dy.SelectCommand.Connection = frmMain.DBConnection;
                dy.SelectCommand.CommandText = "SELECT * FROM Lookups WHERE LookupType = @LookupType";
                dy.SelectCommand.Parameters.AddWithValue("@LookupType", LookupKey);
                DataTable aGroups = new DataTable();
                dy.Fill(aGroups);

                // A blank row with ID -1 is put at index 0 before binding, so the combo offers a
                // "no group" choice first and SelectedValue = -1 can find it. The filled table
                // needs ID and Information columns, or these assignments throw.
                DataRow dr = aGroups.NewRow();
                dr["ID"] = -1;
                dr["Information"] = "";
                aGroups.Rows.InsertAt(dr, 0);

                // DisplayMember and ValueMember are set before DataSource, so the combo binds to
                // the right columns as soon as the data arrives.
                cbIn.DisplayMember = "Information";
                cbIn.ValueMember = "ID";
                cbIn.DataSource = aGroups;
                cbIn.DropDownStyle = ComboBoxStyle.DropDownList;
                cbIn.SelectedValue = -1;
            }
            else
            {
                lblIn.Visible = false;
                cbIn.Visible = false;
                // Even a hidden combo gets SelectedValue -1, so later code reading it sees the
                // same value as the blank choice.
                cbIn.SelectedValue = -1;
            }
            dC.Dispose();
        }
        #endregion

        #region ConvertToInt
        /// <summary>
        /// Returns the parsed integer, or -1 when inStr is null, empty, not a number or outside the
        /// int range, because every exception is swallowed. For example, "12" gives 12 and "abc"
        /// gives -1, the same ID as the blank lookup row.
        /// </summary>
        private int ConvertToInt(string inStr)
        {
            int result = -1;

            try
            {
                result = int.Parse(inStr);
            }
            catch { }

            return result;
        }
        #endregion

        #region frmSynchroniztion_Load
        private void frmSynchroniztion_Load(object sender, System.EventArgs e)
        {
            #region WinCE Cotrolleri
            // WinMobile is checked only inside the WinCE branch. Windows CE gets a fixed,
            // maximized form, and Windows Mobile then switches it back to the normal window state.
            if (frmMain.WinCE)
            {
                FormBorderStyle = FormBorderStyle.FixedSingle;
                WindowState = FormWindowState.Maximized;

                if (frmMain.WinMobile)
                {
                    WindowState = FormWindowState.Normal;
                }
            }
            #endregion

            #region BatterProjection
            // With battery protection on, the warning panel is put above other controls and shown,
            // BlinkTimer starts, and Wi-Fi is switched on through NetworkAdapter before any sync
            // runs.
            if (frmMain.BatteryProtectionEnabled)
            {
                plBatteryWarning.BringToFront();
                plBatteryWarning.Visible = true;
                BlinkTimer.Enabled = true;
                NetworkAdapter.WifiOn();
            }
            #endregion

            #region Sunucu boş konfliks tablolarının oluşturulması
            // ConflictDT is rebuilt empty on each load with two Int32 columns, PartID and ID, so
            // it never carries rows over from an earlier load of the form.
            DataColumn conflictTypColumn = new DataColumn();
            conflictTypColumn.DataType = Type.GetType("System.Int32");
            conflictTypColumn.ColumnName = "PartID";

            DataColumn conflictIDColumn = new DataColumn();
            conflictIDColumn.DataType = Type.GetType("System.Int32");
            conflictIDColumn.ColumnName = "ID";

            ConflictDT = new DataTable();
            ConflictDT.Columns.Add(conflictTypColumn);
            ConflictDT.Columns.Add(conflictIDColumn);

            // DBName falls back to "ORNEK" when the setting is missing. Convert.ToBoolean accepts
            // only "True" or "False" in any letter case and throws FormatException for other
            // stored text.
            DBName = AppSettings.ReadSettingValue("Configuration", "DBName", "ORNEK");
            useTurkishKeyboard = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbTurkishKeyboard", "False"));
            #endregion

            // Each SyncType sets its own title and shows its own panel. A value with no case here
            // changes no panel, and only the button reordering after the switch runs.
            switch (SyncType)
            {
                #region stSynchronizeTerminal
                case SynchronizationType.stSynchronizeTerminal:
                    this.Text = "Terminali Güncelle";
                    plSynchronizeTerminal.Visible = true;

                    //Özel Gruplar
                    SetSpecialGroup(11000, "101_21", "100", lblPRSGCaption1, cbPRSG1);
                    SetSpecialGroup(11000, "102_21", "101", lblPRSGCaption2, cbPRSG2);
                    SetSpecialGroup(11000, "103_21", "102", lblPRSGCaption3, cbPRSG3);
                    SetSpecialGroup(11000, "104_21", "103", lblPRSGCaption4, cbPRSG4);
                    SetSpecialGroup(11000, "105_21", "104", lblPRSGCaption5, cbPRSG5);
                    SetSpecialGroup(11000, "106_21", "105", lblPRSGCaption6, cbPRSG6);
                    SetSpecialGroup(11000, "107_21", "106", lblPRSGCaption7, cbPRSG7);
                    SetSpecialGroup(11000, "108_21", "107", lblPRSGCaption8, cbPRSG8);

                    // The second block uses section 11200 with lookup types 700 to 707 for the
                    // CSSG controls. Both blocks read the same keys, "101_21" to "108_21", but
                    // from different parameter sections.
                    SetSpecialGroup(11200, "101_21", "700", lblCSSGCaption1, cbCSSG1);
                    SetSpecialGroup(11200, "102_21", "701", lblCSSGCaption2, cbCSSG2);
                    SetSpecialGroup(11200, "103_21", "702", lblCSSGCaption3, cbCSSG3);
                    SetSpecialGroup(11200, "104_21", "703", lblCSSGCaption4, cbCSSG4);
                    SetSpecialGroup(11200, "105_21", "704", lblCSSGCaption5, cbCSSG5);
                    SetSpecialGroup(11200, "106_21", "705", lblCSSGCaption6, cbCSSG6);
                    SetSpecialGroup(11200, "107_21", "706", lblCSSGCaption7, cbCSSG7);
                    SetSpecialGroup(11200, "108_21", "707", lblCSSGCaption8, cbCSSG8);

                    //Seçili olanları veritabanından al.
                    cbPRSG1.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG1", "-1"));
                    // Each restore has to follow the SetSpecialGroup calls, because SelectedValue
                    // is matched against the rows bound there. A missing or unparsable setting
                    // gives -1, which selects the blank row.
                    cbPRSG2.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG2", "-1"));
                    cbPRSG3.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG3", "-1"));
                    cbPRSG4.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG4", "-1"));
                    cbPRSG5.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG5", "-1"));
                    cbPRSG6.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG6", "-1"));
                    cbPRSG7.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG7", "-1"));
                    cbPRSG8.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbPRSG8", "-1"));

                    cbCSSG1.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG1", "-1"));
                    cbCSSG2.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG2", "-1"));
                    cbCSSG3.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG3", "-1"));
                    cbCSSG4.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG4", "-1"));
                    cbCSSG5.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG5", "-1"));
                    cbCSSG6.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG6", "-1"));
                    cbCSSG7.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG7", "-1"));
                    cbCSSG8.SelectedValue = ConvertToInt(AppSettings.ReadSettingValue("Configuration", "cbCSSG8", "-1"));

                    //Son Hareketler
                    cbSynchronizeLastDetails.Checked = AppSettings.ReadSettingValue("Configuration", "cbSynchorizeLastDetails", "False") == "True";
                    // The detail count is restored as raw text with a default of "10"; nothing
                    // here checks that it is numeric.
                    teDetailCount.Text = AppSettings.ReadSettingValue("Configuration", "teDetailCount", "10");
                    // The handler is called directly with a null sender, so controls that depend
                    // on the checkbox match its restored state.
                    cbSynchronizeLastDetails_CheckStateChanged(null, EventArgs.Empty);

                    //Sipariş Fişi / Stok Fişinden Yükleme
                    cbGetFromStockIn.Checked = AppSettings.ReadSettingValue("Configuration", "cbGetFromStockIn", "False") == "True";
                    tbStockInDocumentNo.Enabled = AppSettings.ReadSettingValue("Configuration", "tbStockInDocumentNo", "False") == "True";

                    //Genel Ayarlar
                    //Ana Depoları otomatik al.
                    cbGetStoreBalances.Checked = AppSettings.ReadSettingValue("Configuration", "cbGetStoreBalances", "False") == "True";
                    //Sadece Sipariş Fişinde Olan Stokları Yükle
                    cbGetOnlyExists.Checked = AppSettings.ReadSettingValue("Configuration", "cbGetOnlyExists", "False") == "True";
                    //Servis Kayıtlarını Yükle
                    cbGetServices.Checked = AppSettings.ReadSettingValue("Configuration", "cbGetServices", "False") == "True";
                    
                    // Called after all the related checkboxes and the document-number field are
                    // restored, so the handler works on the loaded values.
                    cbGetFromStockIn_CheckStateChanged(null, EventArgs.Empty);

                    //Mevcutta satılan ürünler için aktif depoların stoklarını getir.
                    cbSaveStockBalances.Checked = AppSettings.ReadSettingValue("Configuration", "cbSaveStockBalances", "False") == "True";
                    
                    //Fiyatları Senkronize Et
                    cbSynchronizePrices.Checked = AppSettings.ReadSettingValue("Configuration", "cbSynchronizePrices", "True") == "True";

                    //Cari Bakiyelerini Senkronize Et
                    cbSynchorizeCustomerBalances.Checked = AppSettings.ReadSettingValue("Configuration", "cbSynchorizeCustomerBalances", "True") == "True";
                    //Adresleri Senkronize Et
                    cbSynchorizeAddresses.Checked = AppSettings.ReadSettingValue("Configuration", "cbSynchorizeAddresses", "False") == "True";

                    // The default index 3 needs cbCustomerType to hold at least four items; a
                    // stored index outside the item range makes SelectedIndex throw.
                    cbCustomerType.SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "cbCustomerTypeSelectedIndex", "3"));

                    #region Fiyat Listeleri Tanımları
                    System.Data.SqlServerCe.SqlCeDataReader dr;

                    System.Data.SqlServerCe.SqlCeCommand dC = new System.Data.SqlServerCe.SqlCeCommand();
                    dC.Connection = frmMain.DBConnection;

                    // Each price group starts with an "all" row with a negative ID (-1 for the
                    // LookupType 10 rows, -2 for the LookupType 11 rows), which defaults to
                    // checked. The individual rows after it default to unchecked. The key is
                    // "PriceID=" plus the ID; for example, lookup 7 is stored under "PriceID=7".
                    // Rows whose Code is NULL are skipped.
                    lvPrices.Items.Add(CreateLVItem(-1, "ALIŞ - Hepsi", AppSettings.ReadSettingValue("Configuration", "PriceID=-1", "True") == "True"));
                    dC.CommandText = "SELECT ID, Code FROM Lookups WHERE LookupType=10";
                    dr = dC.ExecuteReader();
                    while (dr.Read())
                    {
                        if (!dr.IsDBNull(1))
                            lvPrices.Items.Add(CreateLVItem(dr.GetInt32(0), "ALIŞ - " + dr.GetString(1), AppSettings.ReadSettingValue("Configuration", "PriceID=" + Convert.ToString(dr.GetInt32(0)), "False") == "True"));
                    }
                    dr.Close();

                    lvPrices.Items.Add(CreateLVItem(-2, "SATIŞ - Hepsi", AppSettings.ReadSettingValue("Configuration", "PriceID=-2", "True") == "True"));
                    dC.CommandText = "SELECT ID, Code FROM Lookups WHERE LookupType=11";
                    dr = dC.ExecuteReader();
                    while (dr.Read())
                    {
                        if (!dr.IsDBNull(1))
                            lvPrices.Items.Add(CreateLVItem(dr.GetInt32(0), "SATIŞ - " + dr.GetString(1), AppSettings.ReadSettingValue("Configuration", "PriceID=" + Convert.ToString(dr.GetInt32(0)), "False") == "True"));
                    }
                    dr.Close();

                    // Retail rows do not come from the database: an "all" row with ID -1 under the
                    // separate "RetailID=" prefix, so it does not clash with "PriceID=-1", then
                    // IDs 1 to 15, since the loop stops before 16.
                    lvRetailPrices.Items.Add(CreateLVItem(-1, "Market Fiyat - Hepsi", AppSettings.ReadSettingValue("Configuration", "RetailID=-1", "True") == "True"));
                    for (int i = 1; i < 16; i++)
                    {
                        lvRetailPrices.Items.Add(CreateLVItem(i, "Market Fiyat - " + Convert.ToString(i), AppSettings.ReadSettingValue("Configuration", "RetailID=" + Convert.ToString(i), "False") == "True"));
                    }
                    #endregion

                    #region Rota Planları Tanımları
                    // The command object is reused, so @SellerID is added only here, after the
                    // price queries, which take no parameters. Only routes of
                    // frmMain.ActiveSellerID are listed.
                    dC.CommandText = "SELECT ID, Name FROM RouteCard WHERE SellerID=@SellerID";
                    dC.Parameters.AddWithValue("@SellerID", frmMain.ActiveSellerID);
                    dr = dC.ExecuteReader();
                    while (dr.Read())
                    {
                        lvRoutes.Items.Add(CreateLVItem(dr.GetInt32(0), dr.GetString(1), AppSettings.ReadSettingValue("Configuration", "RouteID=" + Convert.ToString(dr.GetInt32(0)), "False") == "True"));
                    }
                    dr.Close();

                    dC.Dispose();
                    dr.Dispose();
                    #endregion

                    // Runs after lvPrices and lvRetailPrices are filled, so the handler acts on
                    // the loaded rows.
                    cbSynchronizePrices_CheckStateChanged(null, System.EventArgs.Empty);
                    break;
                #endregion

                #region stSynchronizeServer
                case SynchronizationType.stSynchronizeServer:
                    this.Text = "Merkezi Güncelle";
                    plSynchronizeServer.Visible = true;

                    cbSendAll.Checked = AppSettings.ReadSettingValue("Configuration", "cbSendAll", "True") == "True";
                    // Companies and then sections are listed. The first company is focused and
                    // selected, and the selection handler is called directly, so its work is done
                    // for that row while the form loads.
                    LoadCompanies();
                    LoadLicencedSections();
                    if (lvSyncCompanies.Items.Count > 0)
                    {
                        lvSyncCompanies.Items[0].Focused = true;
                        lvSyncCompanies.Items[0].Selected = true;
                        lvSyncCompanies.Focus();
                        lvSyncCompanies_SelectedIndexChanged(null, EventArgs.Empty);
                    }
                    break;
                #endregion

                #region stResetTerminal
                // Reset mode reuses the web button, relabelled "Sıfırla", and hides the file
                // button.
                case SynchronizationType.stResetTerminal:
                    this.Text = "Bilgi Sıfırlama";
                    btnSynchronizeFromWeb.Text = "Sıfırla";
                    btnSynchronizeFromFile.Visible = false;
                    plResetData.Visible = true;
                    break;
                #endregion

                #region stLoadOrderSell, stLoadOrderBuy
                case SynchronizationType.stLoadOrderSell:
                case SynchronizationType.stLoadOrderBuy:
                    {
                        // sipTip is spliced into the remote SQL as the TIP value: "20" for sell
                        // orders and "10" for buy orders. For buy orders, the route,
                        // shipping-order and available-products options are unchecked and disabled
                        // before their settings are read below.
                        String sipTip = "";

                        if (SyncType == SynchronizationType.stLoadOrderSell)
                        {
                            sipTip = "20";
                            label11.Text = "Sipariş Yükle (Sevkiyat)";
                        }
                        else if (SyncType == SynchronizationType.stLoadOrderBuy)
                        {
                            sipTip = "10";
                            label11.Text = "Sipariş Yükle (Mal Kabul)";
                            //Bu özellikler alımın özellikleri değil. Aktif değil.
                            cbLoadFromRoute.Enabled = false;
                            cbLoadFromRoute.Checked = false;

                            cbLoadFromShippingOrder.Enabled = false;
                            cbLoadFromShippingOrder.Checked = false;

                            cbGetAvailableProducts.Enabled = false;
                            cbGetAvailableProducts.Checked = false;
                        }

                        btnSynchronizeFromWeb.Text = "Yükle";
                        btnSynchronizeFromFile.Visible = false;

                        // Runs on the server through ExecuteDataSet under the table name "xC". It
                        // lists distinct customers that have order lines with TESLIM_ED_MIKTAR
                        // below MIKTAR and TESLIMEDILDI = 0, on orders of the chosen TIP with
                        // ONODEMELISIPARIS = 0, sorted by ADI.
                        DataSet ds = ExecuteDataSet("xC",
                            "SELECT DISTINCT C.ID, C.ADI FROM " +
                            "SIP_HAR H " +
                            "LEFT JOIN SIPARIS F ON (H.FISID = F.ID AND F.ONODEMELISIPARIS=0) " +
                            "LEFT JOIN CARI C ON (C.ID = F.CARIID) " +
                            "WHERE (F.TIP = " + sipTip + ")" +
                            "AND(TESLIM_ED_MIKTAR<MIKTAR) " +
                            "AND (TESLIMEDILDI=0) " +
                            "ORDER BY C.ADI");

                        // After a WebException, ExecuteDataSet returns null, so ds.Tables throws;
                        // the empty catch turns that into a null table, handled the same way as an
                        // empty result.
                        DataTable dtCari = null;
                        try { dtCari = ds.Tables["xC"]; }
                        catch { }
                        if (dtCari == null || dtCari.Rows.Count == 0)
                        {
                            lvCustomerList.Enabled = false;
                            cbLoadFromCustomer.Checked = false;
                            cbLoadFromCustomer.Enabled = false;
                        }
                        else
                        {
                            // A "Hepsi" row with ID -1 goes in at index 0, so it is listed first.
                            // Rows with a NULL ID or ADI, which the LEFT JOINs can produce, are
                            // skipped, and every list item starts unchecked.
                            DataRow drAll = dtCari.NewRow();
                            drAll["ID"] = -1;
                            drAll["ADI"] = "Hepsi";
                            dtCari.Rows.InsertAt(drAll, 0);

                            foreach (DataRow dr0 in dtCari.Rows)
                                if (dr0["ID"] != DBNull.Value && dr0["ADI"] != DBNull.Value)
                                    lvCustomerList.Items.Add(CreateLVItem(Convert.ToInt32(dr0["ID"]), Convert.ToString(dr0["ADI"]), false));
                        }

                        // The route combo is bound to the active seller's RouteCard rows, showing
                        // Name and using ID as the value.
                        System.Data.SqlServerCe.SqlCeDataAdapter dA = new System.Data.SqlServerCe.SqlCeDataAdapter();
                        dA.SelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
                        dA.SelectCommand.Connection = frmMain.DBConnection;
                        dA.SelectCommand.CommandText = "SELECT ID, Name FROM RouteCard WHERE SellerID=@SellerID";
                        dA.SelectCommand.Parameters.AddWithValue("@SellerID", frmMain.ActiveSellerID);

                        DataTable aDT = new DataTable();
                        dA.Fill(aDT);
                        cbRouteList.DisplayMember = "Name";
                        cbRouteList.ValueMember = "ID";
                        cbRouteList.DataSource = aDT;
                        cbRouteList.DropDownStyle = ComboBoxStyle.DropDownList;

                        cbLoadFromRoute.Checked = AppSettings.ReadSettingValue("Configuration", "cbLoadFromRoute", "False") == "True";
                        cbLoadFromCustomer.Checked = AppSettings.ReadSettingValue("Configuration", "cbLoadFromCustomer", "True") == "True";
                        cbLoadFromOrder.Checked = AppSettings.ReadSettingValue("Configuration", "cbLoadFromOrder", "False") == "True";
                        cbLoadFromShippingOrder.Checked = AppSettings.ReadSettingValue("Configuration", "cbLoadFromShippingOrder", "False") == "True";

                        // The setting holds a list position, not a route ID. It is applied only
                        // when it is below the item count, so a saved index past the end keeps the
                        // default selection, while the default "-1" clears the selection.
                        int RouteIndex = 0;
                        RouteIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "cbRouteList", "-1"));
                        if (RouteIndex < cbRouteList.Items.Count)
                            cbRouteList.SelectedIndex = RouteIndex;

                        cbGetAvailableProducts.Checked = AppSettings.ReadSettingValue("Configuration", "cbGetAvailableProducts", "False") == "True";
                        // The panel is shown only after every option above is set.
                        plLoadOrder.Visible = true;
                    }
                    break;
                #endregion

                // The address comes from DownloadDBAddr. When that is empty, it falls back to the
                // WebService setting and then to that setting's built-in default.
                case SynchronizationType.stDownloadDB:
                    this.Text = "DataBase Dosyasını Al";
                    btnSynchronizeFromWeb.Text = "Al";
                    btnSynchronizeFromFile.Visible = false;

                    tbDownloadAddr.Text = AppSettings.ReadSettingValue("Configuration", "DownloadDBAddr", "");
                    if (tbDownloadAddr.Text == "")
                        tbDownloadAddr.Text = AppSettings.ReadSettingValue("Configuration", "WebService", "192.168.0.1");

                    cbDownloadCompressed.Checked = AppSettings.ReadSettingValue("Configuration", "cbDownloadCompressed", "True") == "True";

                    plDownloadDB.Visible = true;
                    break;
            }
            // A panel shown here can end up stacked over the buttons (Mono); they go back on top,
            // under the keyboard, as the designer orders them.
            btnSynchronizeFromWeb.BringToFront();
            btnSynchronizeFromFile.BringToFront();
            btnExit.BringToFront();
            LocalKeyboard.BringToFront();
            // Sets the cursor back to the default once loading ends, so a wait cursor set before
            // the load does not stay.
            Cursor.Current = Cursors.Default;
        } 
        #endregion

        /// <summary>
        /// Asks the web service for the operation ID of DocumentNo in the database named by the
        /// DBName field. After a WebException, it shows the message, status, inner exception and
        /// any HTTP status, then returns -1. Other exception types are not caught and reach the
        /// caller.
        /// </summary>
        public int ExecuteOperationID(String DBNamestring, String DocumentNo)
        {
            int retInt = -1;
            try
            {
                retInt = frmMain.ByteWS.GetOperationID(frmMain.WebServicePass, DBName, DocumentNo);
            }
            catch (WebException aW)
            {
                StringBuilder aSb = new StringBuilder();
                aSb.Append(String.Format("Messsage: {0}", aW.Message));
                aSb.Append("\n");
                aSb.Append("Status: " + aW.Status);
                aSb.Append("\n");
                if (null != aW.InnerException)
                {
                    aSb.Append("InnerException: " + aW.InnerException.ToString());
                    aSb.Append("\n");
                }
                // Only a failure that got an HTTP reply carries an HttpWebResponse. It is closed
                // after its status is read. For example, a 404 reply with description "Not Found"
                // adds "404-NotFoundNot Found", because the name and description are joined with
                // no separator.
                HttpWebResponse response = aW.Response as HttpWebResponse;
                if (null != response)
                {
                    HttpStatusCode status = response.StatusCode;
                    String msg = (int)status + "-" + status + response.StatusDescription;
                    aSb.Append(msg);
                    aSb.Append("\n");
                    response.Close();
                }
                MessageBox.Show(aSb.ToString());
            }

            return retInt;
        }

        /// <summary>
        /// Sends SQL text and result table names to the web service and returns the DataSet it
        /// builds. Callers then read each result table by the name they passed, as the order load
        /// reads "xC". Returns null after a WebException, which is reported the same way as in
        /// ExecuteOperationID.
        /// </summary>
        public System.Data.DataSet ExecuteDataSet(String sqlTableNames, String sqlStrings)
        {
            System.Data.DataSet retDataSet = null;
            try
            {
                retDataSet = frmMain.ByteWS.ExecuteDS(frmMain.WebServicePass, DBName, sqlTableNames, sqlStrings);
            }
            catch (WebException aW)
            {
                StringBuilder aSb = new StringBuilder();
                aSb.Append(String.Format("Messsage: {0}", aW.Message));
                aSb.Append("\n");
                aSb.Append("Status: " + aW.Status);
                aSb.Append("\n");
                if (null != aW.InnerException)
                {
                    aSb.Append("InnerException: " + aW.InnerException.ToString());
                    aSb.Append("\n");
                }
                HttpWebResponse response = aW.Response as HttpWebResponse;
                if (null != response)
                {
                    HttpStatusCode status = response.StatusCode;
                    String msg = (int)status + "-" + status + response.StatusDescription;
                    aSb.Append(msg);
                    aSb.Append("\n");
                    response.Close();
                }
                MessageBox.Show(aSb.ToString());
            }

            return retDataSet;
        }

        public void AddToStatus(String strLogLine)
        {
            // Replacements run in order on substrings, so "GroupedProducts" must come before
            // "Products"; in the other order it would turn into "GroupedStoklar".
            strLogLine = strLogLine.Replace("GroupedProducts", "Gruplu Stoklar");
            strLogLine = strLogLine.Replace("Products", "Stoklar");
            strLogLine = strLogLine.Replace("Units", "Birimler");
            strLogLine = strLogLine.Replace("CodeFormats", "PLU");
            strLogLine = strLogLine.Replace("Barcodes", "Barkodlar");
            strLogLine = strLogLine.Replace("Prices", "Fiyatlar");
            strLogLine = strLogLine.Replace("Currencies", "Dövizler");
            strLogLine = strLogLine.Replace("Customers", "Cariler");
            strLogLine = strLogLine.Replace("Balances", "Bakiyeler");
            strLogLine = strLogLine.Replace("Routes", "Rotalar");
            strLogLine = strLogLine.Replace("Banks", "Bankalar");
            strLogLine = strLogLine.Replace("Arrests", "Tevkifat");
            strLogLine = strLogLine.Replace("Sellers", "Plasiyerler");
            strLogLine = strLogLine.Replace("Stores", "Depolar");
            strLogLine = strLogLine.Replace("Cashes", "Kasalar");
            strLogLine = strLogLine.Replace("PRPlans", "Ö.T. Planları");
            strLogLine = strLogLine.Replace("PRPlanDetails", "Ö.T. Planları");
            strLogLine = strLogLine.Replace("Lookups", "Tanımlar");
            strLogLine = strLogLine.Replace("Users", "Kullanıcılar");

            // Selecting the newest line scrolls the list to it, and Refresh repaints at once, so
            // progress shows during long work on the UI thread.
            lbStatus.Items.Add(strLogLine);
            lbStatus.SelectedIndex = lbStatus.Items.Count - 1;
            lbStatus.Refresh();
        }

        /// <summary>
        /// Removes every apostrophe by finding and deleting the first one until none remain; for
        /// example, "O'Neil's" becomes "ONeils". A null aStr throws NullReferenceException.
        /// </summary>
        private String ValidateSqlValue(String aStr)
        {
            int aPos = aStr.IndexOf("'");
            if (aPos > - 1) for (; aPos > -1; aPos = aStr.IndexOf("'"))
            {
                aStr = aStr.Remove(aPos, 1);
            }

            return aStr;
        }
    }
}
