/*
 * Fills the setup form's controls from stored settings when it loads, and shows one of four
 * configuration pages chosen by stType. The flags on frmMain are applied first, for every page:
 * the platform flags set the window style and WebServiceEnabled sets control visibility. A single
 * switch then reads only the values that belong to the chosen page, through
 * AppSettings.ReadSettingValue, which is always given a section name, a key and a default string.
 * The stProgram and stPrinter pages each build a list of gnComboItem entries, one per operation
 * type, and bind it to a combo box, so each operation's settings travel with its item instead of
 * living in separate controls. The printer page calls some of the form's own event handlers
 * directly so that their effects match the loaded values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;
using Customers;
using Sync;
using frmMain = Customers.frmMain;
namespace Setup
{
    public partial class frmSetup : Form
    {
        /// <summary>
        /// Runs once per load and reads stType, so stType must be set before the form is shown. The
        /// switch below has no default branch, so a value it does not list makes none of the page
        /// panels visible here and loads no settings at all; only the window style, the web-service
        /// visibility and the cursor reset still happen.
        /// </summary>
        private void frmConfiguration_Load(object sender, EventArgs e)
        {
            // When frmMain.WinCE is set, the form gets a fixed single border and is maximized. A
            // form with WinMobile set but WinCE clear gets neither change, because the WinMobile
            // check sits inside this block.
            if (frmMain.WinCE)
            {
                FormBorderStyle = FormBorderStyle.FixedSingle;
                // Maximized is assigned first and then overridden to Normal just below when
                // frmMain.WinMobile is set. The WinMobile check must stay after this line, or the
                // maximize would win.
                WindowState = FormWindowState.Maximized;

                // Make form to fit desktop if it is WM5
                if (frmMain.WinMobile)
                    WindowState = FormWindowState.Normal;
            }

            // One flag drives nine controls: the header label, the group box, three labels, both
            // text boxes, the company combo and the test-connection label. This happens before the
            // switch, so it applies whatever page is shown. A new web-service control needs its
            // own line here, or it keeps its designer visibility when the flag is off.
            lbWebServiceHeader.Visible = frmMain.WebServiceEnabled;
            gbWebServiceAddr.Visible = frmMain.WebServiceEnabled;
            lbWSAddr.Visible = frmMain.WebServiceEnabled;
            lbWSPass.Visible = frmMain.WebServiceEnabled;
            lbCompany.Visible = frmMain.WebServiceEnabled;
            tbWebServiceAddr.Visible = frmMain.WebServiceEnabled;
            tbWebServicePass.Visible = frmMain.WebServiceEnabled;
            cbCompany.Visible = frmMain.WebServiceEnabled;
            lbTestConnection.Visible = frmMain.WebServiceEnabled;

            // comboBoxItems, aSection and anItem are shared by the stProgram and stPrinter
            // branches. Only one branch runs per load, so the list never mixes entries from both
            // pages. The other two branches leave the list empty and unused.
            var comboBoxItems = new ArrayList();
            // aSection holds the operation's enum value as text. It is both appended to setting
            // keys and converted back to the item's integer ID, so the ID and the key suffix
            // always carry the same digits.
            string aSection = "";
            gnComboItem anItem = null;
            switch (stType)
            {
                // The import/export page reads its connection and folder values from the
                // Configuration section, plus one flag from Master.
                case (SetupType.stImportExport):
                    Text = "İletişim Ayarları";
                    plConfigurationPage1.Visible = true;
                    // LoadCompanies runs before cbCompany.Text is assigned, so the company list is
                    // in place when the stored company code is applied. The default here is an
                    // empty string, so with no stored code the combo text ends up empty.
                    LoadCompanies();
                    cbCompany.Text = AppSettings.ReadSettingValue("Configuration", "CompanyCode", "");
                    // The address default is a fixed host string, while the password and company
                    // defaults are empty. The stored address is put into the text box as-is, with
                    // no checking here.
                    tbWebServiceAddr.Text = AppSettings.ReadSettingValue("Configuration", "WebService", "192.168.0.1");
                    tbWebServicePass.Text = AppSettings.ReadSettingValue("Configuration", "WebServicePass", "");
                    // Both folder defaults are the same device path. The doubled backslashes are
                    // C# escapes, so the actual default is a single-backslash path that ends with
                    // a separator.
                    tbImportFolder.Text = AppSettings.ReadSettingValue("Configuration", "ImportFolder", "\\My Documents\\");
                    tbExportFolder.Text = AppSettings.ReadSettingValue("Configuration", "ExportFolder", "\\My Documents\\");
                    // This flag is read from the Master section, not Configuration like the rest
                    // of this page, so its key sits beside the stMaster page's keys.
                    // Convert.ToBoolean accepts True or False in any letter case. Any other stored
                    // text, including an empty string, throws FormatException and ends the load
                    // before the cursor reset.
                    cbVerifyCurrent.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True"));
                    break;
                // Builds one gnComboItem per operation type, holding its first code, total length,
                // counter and pad flag. Each value comes from a Configuration key ending in the
                // operation's integer value: an operation whose enum value were 7 would read
                // FirstCode-7, TotalLength-7, Counter-7 and PadToRight-7. The last constructor
                // argument stays empty on this page.
                case (SetupType.stProgram):
                    Text = "Program Ayarları";
                    plConfigurationPage2.Visible = true;
                    // LoadComboBoxes runs before cbParts is bound below. It cannot touch
                    // comboBoxItems, which is a local still empty at this point.
                    LoadComboBoxes();

                    // The round trip from enum to int to string and back through Convert.ToInt32
                    // makes the item's ID equal the enum value. A stored TotalLength or Counter
                    // that is not a whole number makes Convert.ToInt32 throw FormatException and
                    // stops the load. Their defaults are 14 and 0.
                    aSection = Convert.ToString((int)OperationType.opCustomers);
                    // Every entry in this branch follows this same pattern; only the display text,
                    // the enum member and the prefix of the default first code change. The pad
                    // flag is true only when the stored text is exactly "1". So "0", "true" or an
                    // empty value all give false, while the default passed is "1" and so gives
                    // true.
                    anItem = new gnComboItem("Cari Kart",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "CARİ" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    // Items are added in the order the combo lists them. Binding a non-empty list
                    // selects the first position, so opCustomers is the initial selection.
                    comboBoxItems.Add(anItem);

                    // The default first code is the prefix, then frmMain.DNCode, then a dash. With
                    // DNCode equal to "01" this entry's default is "SYMF01-". DNCode is appended
                    // as-is, so an empty DNCode gives "SYMF-".
                    aSection = Convert.ToString((int)OperationType.opStockInventory);
                    anItem = new gnComboItem("Sayım Fişi",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "SYMF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockIn);
                    anItem = new gnComboItem("Stok Giriş",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "SG" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockOut);
                    anItem = new gnComboItem("Stok Çıkış",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "SÇ" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockAccept);
                    anItem = new gnComboItem("Araç Kabul",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "MKAB" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockReturn);
                    anItem = new gnComboItem("Araç İade",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "MİAD" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchaseOrder);
                    anItem = new gnComboItem("Alış Siparişi",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "ALŞS" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesOrder);
                    anItem = new gnComboItem("Satış Siparişi",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "STŞS" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchaseInvoice);
                    anItem = new gnComboItem("Alış Faturası",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "ALŞF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesInvoice);
                    anItem = new gnComboItem("Satış Faturası",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "STŞF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    // opSalesInvoiceReturn is on this list, but opPurchaseInvoiceReturn and the
                    // two way-bill return types are not. The printer list further down has all
                    // four, so the two combos do not cover the same operations.
                    aSection = Convert.ToString((int)OperationType.opSalesInvoiceReturn);
                    anItem = new gnComboItem("Satış İade Faturası",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "STİF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opRetailInvoice);
                    anItem = new gnComboItem("Perakende Fatura",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "PERF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opArrestedPurchaseInvoice);
                    anItem = new gnComboItem("Tevkifatlı Alış Faturası",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "TVAF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opArrestedSalesInvoice);
                    anItem = new gnComboItem("Tevkifatlı Satış Faturası",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "TVSF" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchaseWayBill);
                    anItem = new gnComboItem("Alış İrsaliyesi",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "ALŞİ" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesWayBill);
                    anItem = new gnComboItem("Satış İrsaliyesi",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "STŞİ" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    // opRevenue follows the same pattern here. Its separate design-file default
                    // appears only on the printer page.
                    aSection = Convert.ToString((int)OperationType.opRevenue);
                    anItem = new gnComboItem("Çoklu Tahsilat",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "ÇTHS" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStoreTransfer);
                    anItem = new gnComboItem("Depo Nakil",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "DPNK" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchase);
                    anItem = new gnComboItem("Mal Kabul",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "MKBL" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    // opShippingSell is the last entry, which leaves 20 items in comboBoxItems for
                    // cbParts.
                    aSection = Convert.ToString((int)OperationType.opShippingSell);
                    anItem = new gnComboItem("Sevkiyat",
                        Convert.ToInt32(aSection),
                        AppSettings.ReadSettingValue("Configuration", "FirstCode-" + aSection, "SVKT" + frmMain.DNCode + "-"),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "TotalLength-" + aSection, "14")),
                        Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "Counter-" + aSection, "0")),
                        (AppSettings.ReadSettingValue("Configuration", "PadToRight-" + aSection, "1") == "1"),
                        ""
                        );
                    comboBoxItems.Add(anItem);

                    // DisplayMember and ValueMember are set before DataSource so the list is bound
                    // with the right members from the start. The names must match public
                    // properties of gnComboItem, or the combo cannot resolve ItemText and ItemID.
                    cbParts.DisplayMember = "ItemText";
                    cbParts.ValueMember = "ItemID";
                    // The combo holds the gnComboItem objects themselves. SelectedValue is
                    // therefore the operation's enum value, and SelectedItem exposes the settings
                    // loaded above for that operation.
                    cbParts.DataSource = comboBoxItems;
                    
                    break;
                // Most values on this page are check boxes, each read from a Master key named
                // after its control. A stored value other than True or False throws
                // FormatException, which stops this branch and leaves every later control at its
                // designer value.
                case (SetupType.stMaster):
                    Text = "Fiş Ayarları";
                    plConfigurationPage3.Visible = true;
                    cbUseCurrency.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseCurrency", "False"));
                    cbUseDiscounts.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseDiscounts", "False"));
                    cbUsePRPlans.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUsePRPlans", "False"));
                    cbPrintAfterSave.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintAfterSave", "False"));
                    cbGoRevenueAfterSave.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGoRevenueAfterSave", "False"));
                    cbCountPacket.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCountPacket", "False"));
                    cbCountQuantity.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCountQuantity", "False"));
                    cbCountLine.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCountLine", "False"));
                    // cbJoinSameRows and cbSaveDateAndSP default to True, unlike most of the flags
                    // around them. The default passed is what each box shows whenever
                    // ReadSettingValue falls back to it.
                    cbJoinSameRows.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbJoinSameRows", "True"));
                    cbSaveDateAndSP.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbSaveDateAndSP", "True"));
                    cbShowWarningOnDuplicate.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowWarningOnDuplicate", "False"));
                    cbShowWarningOnDuplicateQty.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowWarningOnDuplicateQty", "False"));
                    cbLockVAT.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbLockVAT", "False"));
                    cbSortOnName.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbSortOnName", "False"));
                    cbForcePRPlan.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbForcePRPlan", "False"));
                    cbUseDetailSA.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseDetailSA", "False"));
                    cbUseNumericSA.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseNumericSA", "True"));
                    tbUseDetailSA.Text = AppSettings.ReadSettingValue("Master", "tbUseDetailSA", "Ö.A.");
                    // These two Enabled assignments read cbUseDetailSA.Checked, so they must stay
                    // below the line that loads it. They only set the starting enabled state to
                    // match the value just loaded.
                    tbUseDetailSA.Enabled = cbUseDetailSA.Checked;
                    cbUseNumericSA.Enabled = cbUseDetailSA.Checked;
                    cbBuildProductTree.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False"));
                    cbHidePurchasePrice.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbHidePurchasePrice", "False"));
                    cbSyncWaybillToConsigned.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbSyncWaybillToConsigned", "False"));
                    cbShowKombiniList.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowKombiniList", "False"));
                    cbAutoHideProducts.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoHideProducts", "False"));
                    // The cbChangeQuantity and cbChangePrice group, up to cbCanChangeGD, defaults
                    // to True. cbCanChangeDoc is the exception and defaults to False.
                    cbChangeQuantity.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangeQuantity", "True"));
                    cbChangePrice.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangePrice", "True"));
                    cbCanChangeDR1.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR1", "True"));
                    cbCanChangeDR2.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR2", "True"));
                    cbCanChangeDR3.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR3", "True"));
                    cbCanChangeDR4.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR4", "True"));
                    cbCanChangeDR5.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR5", "True"));
                    cbCanChangeGD.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeGD", "True"));
                    cbCanChangeDoc.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDoc", "False"));
                    // DR1 to DR5 are kept as strings, not parsed, and each defaults to "100". They
                    // go into form members rather than controls, so no conversion error can come
                    // from them here.
                    DR1 = AppSettings.ReadSettingValue("Master", "DR1", "100");
                    DR2 = AppSettings.ReadSettingValue("Master", "DR2", "100");
                    DR3 = AppSettings.ReadSettingValue("Master", "DR3", "100");
                    DR4 = AppSettings.ReadSettingValue("Master", "DR4", "100");
                    DR5 = AppSettings.ReadSettingValue("Master", "DR5", "100");
                    cbTurkishKeyboard.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbTurkishKeyboard", "False"));
                    // The digit counts go through Convert.ToInt32, so non-numeric stored text
                    // throws FormatException. The defaults are 2 price digits and 3 quantity
                    // digits.
                    ntbPriceDigitCount.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntbPriceDigitCount", "2"));
                    ntbQuantityDigitCount.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntbQuantityDigitCount", "3"));
                    cbBlockQuantity.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBlockQuantity", "True"));
                    cbBlockNewProduct.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBlockNewProduct", "True"));
                    cbCloseRevenueAfterSave.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCloseRevenueAfterSave", "True"));
                    cbCanChangeStore.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeStore", "False"));
                    cbAutoSync.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False"));
                    cbDeleteAfterSend.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbDeleteAfterSend", "False"));
                    cbCheckProductBalance.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCheckProductBalance", "False"));
                    // Each list item's key is built from its Tag, so a Tag of 4 reads
                    // AutoSyncSection-4. Convert.ToString turns a null Tag into an empty string,
                    // so every item without a Tag reads the same key, AutoSyncSection-, and gets
                    // the same checked state.
                    foreach (ListViewItem anItem2 in AutoSyncSections.Items)
                        anItem2.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString(anItem2.Tag), "False"));
                    // The day count defaults to 3 and is parsed the same way as the digit counts
                    // above.
                    nbtbNumberOfDaysForEdit.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "nbtbNumberOfDaysForEdit", "3"));

                    // GPS Ayarları
                    cbGPSAutoRun.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSAutoRun", "False"));
                    // Each GPS flag and interval is loaded on its own, with nothing here tying one
                    // to another. The intervals are still loaded when their related check box is
                    // off.
                    cbGPSCollectData.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSCollectData", "False"));
                    cbGPSCoordinate.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSCoordinate", "True"));
                    cbGPSPeriodically.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSPeriodically", "False"));
                    neGPSCollectInterval.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "neGPSCollectInterval", "30"));
                    cbGPSSendData.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSSendData", "False"));
                    // cbGPSSendImmediately and cbGPSCoordinate default to True, while the other
                    // GPS flags default to False.
                    cbGPSSendImmediately.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSSendImmediately", "True"));
                    cbGPSSendPeriodically.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGPSSendPeriodically", "False"));
                    neGPSSendInterval.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "neGPSSendInterval", "30"));
                    // cbShowPurchasePrice and cbHidePurchasePrice use separate keys, both
                    // defaulting to False, so nothing here stops both from being checked at once.
                    cbShowPurchasePrice.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbShowPurchasePrice", "False"));
                    cbUseWSForBalance.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseWSForBalance", "False"));
                    break;
                // The printer page holds two printer slots, each with a port prefix, a threshold,
                // an active flag, a name and a port index, plus a list of print design files per
                // operation.
                case (SetupType.stPrinter):
                    Text = "Yazıcı Ayarları";
                    plConfigurationPage4.Visible = true;
                    // Both prefixes default to COM, and both thresholds below default to 10.
                    cbPortPrefix1.Text = AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM");
                    cbPortPrefix2.Text = AppSettings.ReadSettingValue("Master", "cbPortPrefix2", "COM");
                    ntTreshold1.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold1", "10"));
                    ntTreshold2.Value = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold2", "10"));
                    // The prefix handlers and the check-state handlers further down are called
                    // directly with a null sender. Setting Text or Checked raises no change event
                    // when the value is already the same, so calling them here makes sure they run
                    // for the loaded values. Any handler called this way must not use sender.
                    cbPortPrefix1_SelectedIndexChanged(null, EventArgs.Empty);
                    cbPortPrefix2_SelectedIndexChanged(null, EventArgs.Empty);
                    // This key is CalculateQuantities, with no cb prefix, unlike the control's
                    // name and the other keys on this page.
                    cbCalculateQuantities.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "CalculateQuantities", "False"));
                    cbNonZeroDocuments.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbNonZeroDocuments", "False"));
                    cbPrintByNetwork.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintByNetwork", "False"));
                    cbPrintDetails.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintDetails", "False"));
                    cbPrintCodeInsteadName.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintCodeInsteadName", "False"));
                    // SelectedIndex comes from a stored integer, defaulting to 0 here. An index
                    // outside the combo's items throws ArgumentOutOfRangeException, so the stored
                    // value must fit the entries the combo already has.
                    cbPrintGrouped.SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrintGrouped", "0"));
                    // The init string and the e-invoice design name both default to empty text and
                    // are shown unchanged.
                    tbPrinterInitString.Text = AppSettings.ReadSettingValue("Master", "tbPrinterInitString", "");
                    tbEFaturaDesign.Text = AppSettings.ReadSettingValue("Master", "tbEFaturaDesign", "");
                    // Printer 1 defaults to active and printer 2 to inactive. Each name defaults
                    // to a fixed label.
                    cbPrinterActive1.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive1", "True"));
                    tbPrinterName1.Text = AppSettings.ReadSettingValue("Master", "tbPrinterName1", "Varsayılan - 1");
                    // The port index is restored only after the prefix handlers above have run, so
                    // anything they do to the port combos happens before the saved position is
                    // applied. The default of 1 is the second entry, so each port combo needs at
                    // least two items by this point.
                    cbPrinterPort1.SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1"));
                    cbPrinterActive2.Checked = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive2", "False"));
                    tbPrinterName2.Text = AppSettings.ReadSettingValue("Master", "tbPrinterName2", "Varsayılan - 2");
                    cbPrinterPort2.SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort2", "1"));
                    // Called after both printers' active flags, names and ports are loaded, so the
                    // handlers see every value for both slots.
                    cbPrinterActive1_CheckStateChanged(null, EventArgs.Empty);
                    cbPrinterActive2_CheckStateChanged(null, EventArgs.Empty);

                    // Printer entries reuse gnComboItem with an empty first code, zero length and
                    // counter, and a false pad flag. Only the last argument, read from
                    // PrintDesignFN plus the enum value, carries data: an operation whose value
                    // were 12 would read PrintDesignFN-12. The stock entries up to opStockReturn
                    // default to an empty file name.
                    aSection = Convert.ToString((int)OperationType.opStockInventory);
                    anItem = new gnComboItem("Sayım Fişi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, "")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockIn);
                    anItem = new gnComboItem("Stok Giriş",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, "")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockOut);
                    anItem = new gnComboItem("Stok Çıkış",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, "")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockAccept);
                    anItem = new gnComboItem("Araç Kabul",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, "")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStockReturn);
                    anItem = new gnComboItem("Araç İade",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, "")
                        );
                    comboBoxItems.Add(anItem);

                    // From here the default is frmMain.ApplicationPath followed directly by
                    // fatura.xml, with no separator added. If ApplicationPath were \Program\App\
                    // the default would be \Program\App\fatura.xml, so ApplicationPath must end
                    // with a separator for the default to point inside that folder.
                    aSection = Convert.ToString((int)OperationType.opPurchaseOrder);
                    anItem = new gnComboItem("Alış Siparişi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesOrder);
                    anItem = new gnComboItem("Satış Siparişi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchaseInvoice);
                    anItem = new gnComboItem("Alış Faturası",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesInvoice);
                    anItem = new gnComboItem("Satış Faturası",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opRetailInvoice);
                    anItem = new gnComboItem("Perakende Fatura",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opArrestedPurchaseInvoice);
                    anItem = new gnComboItem("Tevkifatlı Alış Fatura",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opArrestedSalesInvoice);
                    anItem = new gnComboItem("Tevkifatlı Satış Fatura",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchaseWayBill);
                    anItem = new gnComboItem("Alış İrsaliyesi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesWayBill);
                    anItem = new gnComboItem("Satış İrsaliyesi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    // opRevenue is the only entry whose default design file is tahsilat.xml
                    // instead of fatura.xml.
                    aSection = Convert.ToString((int)OperationType.opRevenue);
                    anItem = new gnComboItem("Çoklu Tahsilat",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "tahsilat.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opStoreTransfer);
                    anItem = new gnComboItem("Depo Nakil",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    // opPurchaseInvoiceReturn, opPurchaseWayBillReturn and opSalesWayBillReturn
                    // appear only on this printer list, not in the stProgram list above.
                    aSection = Convert.ToString((int)OperationType.opPurchaseInvoiceReturn);
                    anItem = new gnComboItem("Alış İade Faturası",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesInvoiceReturn);
                    anItem = new gnComboItem("Satış İade Faturası",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchaseWayBillReturn);
                    anItem = new gnComboItem("Alış İade İrsaliyesi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opSalesWayBillReturn);
                    anItem = new gnComboItem("Satış İade İrsaliyesi",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    aSection = Convert.ToString((int)OperationType.opPurchase);
                    anItem = new gnComboItem("Mal Kabul",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);

                    // opShippingSell is the last entry, so cbPrinterParts gets 22 items in the
                    // order shown.
                    aSection = Convert.ToString((int)OperationType.opShippingSell);
                    anItem = new gnComboItem("Sevkiyat",
                        Convert.ToInt32(aSection),
                        "", 0, 0, false,
                        AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + aSection, frmMain.ApplicationPath + "fatura.xml")
                        );
                    comboBoxItems.Add(anItem);


                    // Bound the same way as cbParts but to its own combo. Reusing the local list
                    // works because only this branch ran during this load. The first entry,
                    // opStockInventory, starts out selected.
                    cbPrinterParts.DisplayMember = "ItemText";
                    cbPrinterParts.ValueMember = "ItemID";
                    cbPrinterParts.DataSource = comboBoxItems;

                    break;
            }

            // Reached after any branch, and also when stType matches no case. An exception thrown
            // by a conversion above skips this line and leaves the current cursor in place.
            Cursor.Current = Cursors.Default;
        }
    }
}
