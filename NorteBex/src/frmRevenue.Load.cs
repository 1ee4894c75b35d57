/*
 * Sets up the revenue/payment entry form when it loads and holds the helpers that the load and the
 * detail buttons share. The load handler sizes the window for the device and reads currency rates
 * from Currencies.txt into CurrencyList. It builds the master DetailView fields, fills the
 * currency choices from the local SQL CE database, and restores search and printer settings. It
 * then either starts a blank record or, when OwnedByOperation is set, pre-fills the document from
 * the obo* fields. In that case AddOperationRevenue can add a detail line on its own by calling
 * lbAdd_Click and then lbRevenueType_Click with the text "Sakla", which commits the line.
 * GetCurrency converts amounts using the rates loaded from the file.
 */
using System;
using System.Data;
using System.IO;
using LorreRex.CF;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SqlServerCe;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmRevenue : System.Windows.Forms.Form
    {
        /// <summary>
        /// The order of steps matters here: the MasterView items must exist before Load_MasterData,
        /// AddNewRecord and the obo pre-fill run, because those look items up by Name
        /// ("CustomerCode", "CustomerName", "CreationDate", "CurrentCurrencyValue").
        /// </summary>
        private void frmRevenue_Load(object sender, System.EventArgs e)
        {
            // On Windows CE the form gets a fixed border and is maximized, but on Windows Mobile
            // the window state is set back to Normal.
            if (frmMain.WinCE)
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                if (frmMain.WinMobile)
                    this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            // Lines are stored as name=value pairs keyed by currency ID, which is how GetCurrency
            // looks them up. If the file is absent the list stays empty, and every foreign
            // currency then gets a rate of 1.
            CurrencyList = new TStringList();
            CurrencyList.NameValueSeparator = '=';
            if (File.Exists(frmMain.ApplicationPath + "Currencies.txt"))
                CurrencyList.LoadFromFile(frmMain.ApplicationPath + "Currencies.txt");
            // Any OpType other than these two leaves the form caption unchanged.
            switch (OpType)
            {
                case OperationType.opPayment:
                    this.Text = "Ödeme";
                    break;
                case OperationType.opRevenue:
                    this.Text = "Tahsilat";
                    break;
            }
            // Convert.ToBoolean accepts only "True"/"False" text (any case), so any other stored
            // value throws a FormatException here.
            useTurkishKeyboard = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbTurkishKeyboard", "False"));
            // Giving each view the same BindingContext as its list lets the view and the list
            // follow the same current row.
            MasterView.BindingContext = MasterList.BindingContext;
            RevenueView.BindingContext = RevenueList.BindingContext;
            FieldList = new ArrayList();

            // The keypad button is built from an embedded bitmap and placed in the detail list
            // header; clicking it toggles the on-screen keyboard through btnKeyPad_Click.
            btnDetailKeyPad = new ImageButton();
            btnDetailKeyPad.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("NorteBex.keyboard.bmp"));
            btnDetailKeyPad.Size = new Size(28, 19);
            btnDetailKeyPad.Location = new Point(2, 2);
            btnDetailKeyPad.Click += new System.EventHandler(btnKeyPad_Click);
            plDetailListHeader.Controls.Add(btnDetailKeyPad);
            #region Master View
            // Each field is preceded by a spacer from AddDisabledItem (height 2 before the first
            // field, 4 between fields). The sizing loop further down recognises these plain Item
            // spacers by their exact type name.
            MasterView.Items.Clear();
            AddDisabledItem(MasterView, 2);
            Resco.Controls.DetailView.ItemTextBox itemFiNo = new Resco.Controls.DetailView.ItemTextBox();
            itemFiNo.Label = "Fiş No";
            itemFiNo.LabelWidth = 55;
            itemFiNo.Style = RescoItemStyle.LabelLeft;
            // DataMember binds the field to a column of the current master row, while Name is the
            // key that other code uses with Items["..."].
            itemFiNo.DataMember = "DocumentNo";
            itemFiNo.Name = "DocumentNo";
            MasterView.Items.Add(itemFiNo);
            AddDisabledItem(MasterView, 4);
            Resco.Controls.DetailView.ItemDateTime itemFiTarih = new Resco.Controls.DetailView.ItemDateTime();
            itemFiTarih.LabelWidth = 55;
            itemFiTarih.Label = "Fiş Tar.";
            itemFiTarih.Style = RescoItemStyle.LabelLeft;
            itemFiTarih.DateTimeStyle = RescoDateTimePickerStyle.Date;
            itemFiTarih.DataMember = "CreationDate";
            itemFiTarih.Name = "CreationDate";
            MasterView.Items.Add(itemFiTarih);
            AddDisabledItem(MasterView, 4);
            Resco.Controls.DetailView.ItemTextBox itemCustomerCode = new Resco.Controls.DetailView.ItemTextBox();
            itemCustomerCode.Label = "Cari Kodu";
            itemCustomerCode.LabelWidth = 55;
            itemCustomerCode.Style = RescoItemStyle.LabelLeft;
            // CustomerCode has no DataMember, so it is not bound; AddNewRecord clears it and the
            // owned-operation path writes oboCustomerCode into it.
            itemCustomerCode.Name = "CustomerCode";
            MasterView.Items.Add(itemCustomerCode);
            AddDisabledItem(MasterView, 4);
            Resco.Controls.DetailView.ItemLink itemCustomerCombo = new Resco.Controls.DetailView.ItemLink();
            itemCustomerCombo.Label = "Cari Adı";
            itemCustomerCombo.LabelWidth = 55;
            itemCustomerCombo.Style = RescoItemStyle.LabelLeft;
            // The link is bound to CustomerID, and the starting Value of -1 matches the CustomerID
            // of -1 that AddNewRecord writes for "no customer chosen".
            itemCustomerCombo.DataMember = "CustomerID";
            itemCustomerCombo.Name = "CustomerName";
            itemCustomerCombo.Value = -1;
            itemCustomerCombo.Text = "---------- Cari Seçiniz ----------";
            MasterView.Items.Add(itemCustomerCombo);
            AddDisabledItem(MasterView, 4);
            Resco.Controls.DetailView.ItemComboBox itemCiDovizi = new Resco.Controls.DetailView.ItemComboBox();
            itemCiDovizi.Label = "C.İ. Dövizi";
            itemCiDovizi.LabelWidth = 55;
            itemCiDovizi.Style = RescoItemStyle.LabelLeft;
            itemCiDovizi.DropDownStyle = RescoComboBoxStyle.DropDownList;
            // The binding and data source for this combo are set only after the currency rows have
            // been read, further down.
            itemCiDovizi.Name = "CurrentCurrency";
            MasterView.Items.Add(itemCiDovizi);
            AddDisabledItem(MasterView, 4);
            Resco.Controls.DetailView.ItemNumeric itemCiDoviziKur = new Resco.Controls.DetailView.ItemNumeric();
            itemCiDoviziKur.Label = "C.İ.D. Kur";
            itemCiDoviziKur.LabelWidth = 55;
            itemCiDoviziKur.Style = RescoItemStyle.LabelLeft;
            itemCiDoviziKur.Name = "CurrentCurrencyValue";
            itemCiDoviziKur.DataMember = "CurrentCurrencyValue";
            // The rate is entered with two decimals and must lie between 0 and 999999999.
            itemCiDoviziKur.DecimalPlaces = 2;
            itemCiDoviziKur.DisplayFormat = "{0:n}";
            itemCiDoviziKur.Minimum = 0;
            itemCiDoviziKur.Maximum = 999999999;
            MasterView.Items.Add(itemCiDoviziKur);
            AddDisabledItem(MasterView, 4);
            Resco.Controls.DetailView.ItemTextBox itemBakiye = new Resco.Controls.DetailView.ItemTextBox();
            itemBakiye.Label = "Bakiye";
            itemBakiye.LabelWidth = 55;
            itemBakiye.Style = RescoItemStyle.LabelLeft;
            itemBakiye.Name = "CurrentBalance";
            // The balance field is read-only here; UpdateBalanceValue fills it.
            itemBakiye.Enabled = false;
            MasterView.Items.Add(itemBakiye);
            // The date defaults to today with the time part removed.
            itemFiTarih.Value = DateTime.Now.Date;
            #region Load Currency Data For Document
            // Each Currencies row becomes a PriceCurrency built from its ID and Symbol. These
            // objects later act as the data source of the CurrentCurrency combo, which displays
            // CurrencyCode and stores CurrencyID.
            SqlCeCommand cmdCurrency;
            String SelectCommand;
            ArrayList arrCurrencies = new ArrayList();
            cmdCurrency = new SqlCeCommand();
            try
            {
                cmdCurrency.Connection = frmMain.DBConnection;
                SelectCommand = "SELECT Currencies.ID, Currencies.Symbol FROM Currencies";
                cmdCurrency.CommandText = SelectCommand;
                SqlCeDataReader drvCurrency = cmdCurrency.ExecuteReader();
                while (drvCurrency.Read())
                {
                    arrCurrencies.Add(new PriceCurrency(drvCurrency.GetInt32(0), drvCurrency.GetString(1)));
                }
                drvCurrency.Close();
                drvCurrency.Dispose();
            }
            finally
            {
                // The finally block disposes the command even if the query throws.
                cmdCurrency.Dispose();
            }
            cmdCurrency = new SqlCeCommand();
            try
            {
                cmdCurrency.Connection = frmMain.DBConnection;
                // Looks up the currency of the cash box named by the DefaultCashID setting
                // (fallback "1"). If several rows came back, the last one would win; if none came
                // back, DefaultCashCurrencyID keeps whatever value it already had.
                // AddOperationRevenue uses this ID to convert a cash total.
                SelectCommand = "SELECT CurrencyID FROM Cashes WHERE ID = @ID";
                cmdCurrency.CommandText = SelectCommand;
                cmdCurrency.Parameters.AddWithValue("@ID", Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1")));
                SqlCeDataReader drvCurrency = cmdCurrency.ExecuteReader();
                while (drvCurrency.Read())
                {
                    DefaultCashCurrencyID = drvCurrency.GetInt32(0);
                }
                drvCurrency.Close();
                drvCurrency.Dispose();
            }
            finally
            {
                cmdCurrency.Dispose();
            }
            #endregion
            // The combo binds to the CurrentCurrencyID column of the master row and lists the
            // PriceCurrency objects loaded above.
            itemCiDovizi.DataMember = "CurrentCurrencyID";
            itemCiDovizi.DisplayMember = "CurrencyCode";
            itemCiDovizi.ValueMember = "CurrencyID";
            itemCiDovizi.DataSource = arrCurrencies;
            #endregion
            lbCustomerSearchField.Text = AppSettings.ReadSettingValue("Search", "RevenuelbCustomerSearchField", "Kodu");
            lbCustomerSearchCriteria.Text = AppSettings.ReadSettingValue("Search", "RevenuelbCustomerSearchCriteria", "Eşittir");
            lbRevenueType.Text = AppSettings.ReadSettingValue("Search", "lbRevenueTypeText", "Nakit Tahsilat");
            lbAdd.Text = AppSettings.ReadSettingValue("Search", "lbAddText", "Ekle");
            // When the saved search field is "Gün", the text box is replaced by the cbDays picker.
            // The criteria is forced to "Eşittir" and locked, the previous criteria is kept in
            // LastSearchCriteria, and the find button reads "Kapat" instead of "Ara".
            if (lbCustomerSearchField.Text == "Gün")
            {
                tbCustomerSearchText.Visible = false;
                cbDays.Visible = true;
                LastSearchCriteria = lbCustomerSearchCriteria.Text;
                lbCustomerSearchCriteria.Text = "Eşittir";
                lbCustomerSearchCriteria.Enabled = false;
                lbCustomerFind.Text = "Kapat";
            }
            else
            {
                tbCustomerSearchText.Visible = true;
                cbDays.Visible = false;
                lbCustomerSearchCriteria.Enabled = true;
                lbCustomerFind.Text = "Ara";
            }
            // Print design file names and the don't-ask flag are stored per operation type, using
            // the numeric value of OpType as the key suffix.
            PrintDesignFN = AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + Convert.ToString((int)OpType), "\\Program Files\\NorteBex\\tahsilat.xml");
            bool cbPrinterActive1 = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive1", "False"));
            bool cbPrinterActive2 = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive2", "False"));
            prnDontAskAgain = Convert.ToBoolean(AppSettings.ReadSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OpType), "False"));
            // ActivePrinterIndex encodes which printers are on: -1 none, 1 only the first, 2 only
            // the second, 0 both. For example, active1 true and active2 false gives 1.
            ActivePrinterIndex = -1;
            if (cbPrinterActive1 || cbPrinterActive2)
            {
                ActivePrinterIndex = 0;
                if (cbPrinterActive1 && !cbPrinterActive2) ActivePrinterIndex = 1;
                if (!cbPrinterActive1 && cbPrinterActive2) ActivePrinterIndex = 2;
                ArrayList arrPrinters = new ArrayList();
                // The port name is the prefix followed by the stored port index plus one and a
                // colon. For example, prefix "COM" with a stored index of "1" gives "COM2:". The
                // print threshold falls back to 10.
                arrPrinters.Add(new SerialPrinter(AppSettings.ReadSettingValue("Master", "tbPrinterName1", "Varsayılan - 1"), AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":", Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold1", "10"))));
                arrPrinters.Add(new SerialPrinter(AppSettings.ReadSettingValue("Master", "tbPrinterName2", "Varsayılan - 2"), AppSettings.ReadSettingValue("Master", "cbPortPrefix2", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort2", "1")) + 1) + ":", Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold2", "10"))));
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DisplayMember = "PrinterName";
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DataSource = arrPrinters;
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Search", "RevenueLSPI", "0"));
            }

            // The master data is loaded before any branch below adds or opens a record.
            Load_MasterData();
            // With no owning operation, the form simply starts on a blank record; otherwise it is
            // pre-filled from the obo* fields.
            if (OwnedByOperation)
            {
                // For ptOpen the document is only pre-filled and no detail line is added
                // automatically.
                if (oboPayment == PaymentType.ptOpen)
                {
                    AddNewRecord();
                    MasterView.Items["CustomerCode"].Text = oboCustomerCode;
                    MasterView.Items["CustomerName"].Value = oboCustomerID;
                    MasterView.Items["CustomerName"].Text = oboCustomerName;
                    MasterView.Items["CreationDate"].Value = oboDocumentDate;
                }
                else
                {
                    // A prnRevenueID of -1 means there is no saved revenue document for this
                    // operation yet. A new one is created and pre-filled, AddOperationRevenue adds
                    // its detail line, and the master fields are locked.
                    if (prnRevenueID == -1)
                    {
                        AddNewRecord();
                        MasterView.Items["CustomerCode"].Text = oboCustomerCode;
                        MasterView.Items["CustomerName"].Value = oboCustomerID;
                        MasterView.Items["CustomerName"].Text = oboCustomerName;
                        MasterView.Items["CreationDate"].Value = oboDocumentDate;
                        AddOperationRevenue();
                        MasterView.Enabled = false;
                    }
                    else
                    {
                        // Otherwise the list is searched for the row whose ID equals prnRevenueID,
                        // and the first match is kept. If there is no match, nothing is opened,
                        // but the fields below are still locked and overwritten.
                        Refresh_Data();
                        int prnIndex = -1;
                        for (int RowCounter = 0; RowCounter < MasterList.DataRows.Count; RowCounter++)
                        {
                            if (prnIndex == -1 && Convert.ToInt32(MasterList.DataRows[RowCounter]["ID"]) == prnRevenueID) prnIndex = RowCounter;
                        }
                        if (prnIndex > -1)
                        {
                            MasterList.ActiveRowIndex = prnIndex;
                            // Calling the double-click handler opens the found document exactly as
                            // a user double-click would.
                            MasterList_DoubleClick(null, new System.EventArgs());
                            // If the payment type is unchanged and the document has exactly one
                            // cash or sale-payment line, only that line's Total is replaced. For a
                            // cash line in a foreign currency the total is divided by the line's
                            // LocalCurrencyValue; for example, oboTotal 300 with a rate of 30
                            // gives 10. Any other detail layout is left as it is.
                            if (oboPayment == oboOldPayment)
                            {
                                if (MasterDS.Tables["CurrentDT"].Rows.Count == 1 &&
                                    (Convert.ToInt32(MasterDS.Tables["CurrentDT"].Rows[0]["DetailType"]) == (int)RevenueDetailType.rdtCash ||
                                    Convert.ToInt32(MasterDS.Tables["CurrentDT"].Rows[0]["DetailType"]) == (int)RevenueDetailType.rdtSalePayment))
                                {
                                    MasterDS.Tables["CurrentDT"].Rows[0]["Total"] = oboTotal;
                                    if (Convert.ToInt32(MasterDS.Tables["CurrentDT"].Rows[0]["DetailType"]) == (int)RevenueDetailType.rdtCash &&
                                        frmMain.LocalCurrencyID != Convert.ToInt32(MasterDS.Tables["CurrentDT"].Rows[0]["CurrencyID"]))
                                        MasterDS.Tables["CurrentDT"].Rows[0]["Total"] = oboTotal / Convert.ToDouble(MasterDS.Tables["CurrentDT"].Rows[0]["LocalCurrencyValue"]);
                                }
                            }
                            else
                            {
                                // If the payment type changed, every existing detail line is
                                // removed and AddOperationRevenue adds a new one for the new type.
                                foreach (DataRow drv in MasterDS.Tables["CurrentDT"].Rows)
                                {
                                    drv.Delete();
                                }
                                AddOperationRevenue();
                            }
                        }
                        MasterView.Enabled = false;
                        // Only ptMultiple lets the user keep adding or choosing detail lines on an
                        // existing document.
                        if (oboPayment != PaymentType.ptMultiple)
                        {
                            lbAdd.Enabled = false;
                            lbRevenueType.Enabled = false;
                            RevenueList.Enabled = false;
                        }
                        // The customer and date fields are written after the document is opened,
                        // so the obo values replace what was loaded.
                        MasterView.Items["CustomerCode"].Text = oboCustomerCode;
                        MasterView.Items["CustomerName"].Value = oboCustomerID;
                        MasterView.Items["CustomerName"].Text = oboCustomerName;
                        MasterView.Items["CreationDate"].Value = oboDocumentDate;
                    }
                    // New, delete and select are disabled for every owned operation except ptOpen.
                    lbNew.Enabled = false;
                    lbDelete.Enabled = false;
                    lbSelectRevenue.Enabled = false;
                }
                // On every owned path the currency and its rate come from the owning operation,
                // and the balance is then recalculated for that customer and currency.
                MasterView.Items["CurrentCurrency"].Value = oboCurrentCurrencyID;
                MasterView.Items["CurrentCurrencyValue"].Value = oboCurrentCurrencyValue;
                UpdateBalanceValue(oboCustomerID, oboCurrentCurrencyID);
            }
            else
            {
                AddNewRecord();
            }
            // Every item that is not a plain spacer gets automatic height and a LabelWidth of -1.
            // Only items whose type name is exactly "Resco.Controls.DetailView.Item" are skipped,
            // so subclasses such as text boxes are adjusted.
            for (int RowCounter = 0; RowCounter < MasterView.Items.Count; RowCounter++)
            {
                if (MasterView.Items[RowCounter].GetType().FullName != "Resco.Controls.DetailView.Item")
                {
                    MasterView.Items[RowCounter].AutoHeight = true;
                    MasterView.Items[RowCounter].AutoHeight = true;
                    MasterView.Items[RowCounter].LabelWidth = -1;
                }
            }
            for (int RowCounter = 0; RowCounter < RevenueView.Items.Count; RowCounter++)
            {
                if (RevenueView.Items[RowCounter].GetType().FullName != "Resco.Controls.DetailView.Item")
                {
                    RevenueView.Items[RowCounter].AutoHeight = true;
                    RevenueView.Items[RowCounter].AutoHeight = true;
                    RevenueView.Items[RowCounter].LabelWidth = -1;
                }
            }
            // The customer filter text starts empty and is rebuilt below for the active user.
            this.sqlCustomersAuthCode = "";
            #region Load Authenticated Customer
            // For users other than ID 1, the AuthID values granted for PartID 11200 are joined
            // with commas. For example, IDs 3 and 7 give "3,7,"; the trailing comma is then
            // trimmed and the result becomes " (Customers.AuthCodeID in (3,7)) ".
            if (frmMain.ActiveUserID != 1)
            {
                SqlCeCommand cmdSqlCustomersCount = new SqlCeCommand();
                cmdSqlCustomersCount.Connection = frmMain.DBConnection;
                cmdSqlCustomersCount.CommandText = "SELECT AuthID FROM UserAuth WHERE (UserID = " + Convert.ToString(frmMain.ActiveUserID) + ") AND (PartID = 11200)";
                SqlCeDataReader drvCustomersCount = cmdSqlCustomersCount.ExecuteReader();
                while (drvCustomersCount.Read())
                {
                    this.sqlCustomersAuthCode = this.sqlCustomersAuthCode + Convert.ToString(drvCustomersCount.GetInt32(0)) + ",";
                }
                if (this.sqlCustomersAuthCode != "")
                {
                    this.sqlCustomersAuthCode = this.sqlCustomersAuthCode.Remove(this.sqlCustomersAuthCode.Length - 1, 1);
                    this.sqlCustomersAuthCode = " (Customers.AuthCodeID in (" + this.sqlCustomersAuthCode + ")) ";
                }
                drvCustomersCount.Dispose();
                cmdSqlCustomersCount.Dispose();
            }
            // When no restriction was built, including for user 1, the filter becomes " (1 = 1) ",
            // a condition that matches every customer.
            if (this.sqlCustomersAuthCode == "")
                this.sqlCustomersAuthCode = " (1 = 1) ";
            #endregion
            // The cursor is reset and the master panel is shown only after all setup has finished.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            plMaster.Visible = true;
        }

        /// <summary>
        /// The keyboard is switched to the opposite of its current LocalKeyboard.Active state, with
        /// true as the second argument.
        /// </summary>
        private void btnKeyPad_Click(object sender, System.EventArgs e)
        {
            ToggleKeyboard(!LocalKeyboard.Active, true);
        }
        /// <summary>
        /// The four revenue type labels are cycled in a fixed order, ending back at "Nakit
        /// Tahsilat". When the text is "Sakla", the current detail row is committed instead, and
        /// AddOperationRevenue relies on this by setting that text before calling the handler. Any
        /// other text does nothing.
        /// </summary>
        private void lbRevenueType_Click(object sender, System.EventArgs e)
        {
            switch (lbRevenueType.Text)
            {
                case "Nakit Tahsilat":
                    lbRevenueType.Text = "Kredi Kartıyla Tahsilat";
                    break;
                case "Kredi Kartıyla Tahsilat":
                    lbRevenueType.Text = "Çek Girişi";
                    break;
                case "Çek Girişi":
                    lbRevenueType.Text = "Senet Girişi";
                    break;
                case "Senet Girişi":
                    lbRevenueType.Text = "Nakit Tahsilat";
                    break;
                #region Sakla
                case "Sakla":
                    bool isTransactionAcceptable = true;
                    // A sale-payment line must carry a bank. If BankID cannot be converted, for
                    // example when the column is empty, it is treated as -1, which blocks the save
                    // and shows a message.
                    if (Convert.ToInt32(RevenueList.DataRows[RevenueList.ActiveRowIndex]["DetailType"]) == (int)RevenueDetailType.rdtSalePayment)
                    {
                        int BankID = 0;
                        try
                        {
                            BankID = Convert.ToInt32(RevenueList.DataRows[RevenueList.ActiveRowIndex]["BankID"]);
                        }
                        catch
                        {
                            BankID = -1;
                        }
                        if (BankID == -1)
                        {
                            isTransactionAcceptable = false;
                            MessageBox.Show("Bir Banka Seçmelisiniz!");
                        }
                    }
                    if (isTransactionAcceptable)
                    {
                        // EndCurrentEdit pushes pending edits from the bound RevenueView into the
                        // row. The CurrencySymbol column is then filled from the currency combo's
                        // display text before RevenueViewActivation runs.
                        BindingManagerBase bm = (BindingManagerBase)this.BindingContext[RevenueList.DataSource];
                        bm.EndCurrentEdit();
                        RevenueList.DataRows[RevenueList.ActiveRowIndex]["CurrencySymbol"] = RevenueView.Items["CurrencySymbol"].Text;
                        RevenueViewActivation();
                    }
                    // The balance is refreshed for the selected customer even when the save was
                    // refused, passing -1 as the currency.
                    UpdateBalanceValue(Convert.ToInt32(MasterView.Items["CustomerName"].Value), -1);
                    break;
                #endregion
            }
        }
        /// <summary>
        /// Builds a currency combo for the detail view from the same Currencies query used on load
        /// and binds it to the detail row's CurrencyID column. It is named "CurrencySymbol" because
        /// the "Sakla" branch reads its Text through that name. The combo is added to RevenueView
        /// and also returned.
        /// </summary>
        private Resco.Controls.DetailView.ItemComboBox AddCurrencySelection()
        {
            Resco.Controls.DetailView.ItemComboBox itemCurrency;
            //Create Currency List from Local DB
            SqlCeCommand cmdCurrency = new SqlCeCommand();
            ArrayList arrList = new ArrayList();
            try
            {
                cmdCurrency.Connection = frmMain.DBConnection;
                String SelectCommand = "SELECT Currencies.ID, Currencies.Symbol FROM Currencies";
                cmdCurrency.CommandText = SelectCommand;
                SqlCeDataReader drv = cmdCurrency.ExecuteReader();
                while (drv.Read())
                {
                    arrList.Add(new PriceCurrency(drv.GetInt32(0), drv.GetString(1)));
                }
                drv.Close();
                drv.Dispose();
            }
            finally
            {
                cmdCurrency.Dispose();
            }
            itemCurrency = new Resco.Controls.DetailView.ItemComboBox();
            itemCurrency.Label = "Döviz";
            itemCurrency.Style = RescoItemStyle.LabelLeft;
            itemCurrency.DataMember = "CurrencyID";
            itemCurrency.DisplayMember = "CurrencyCode";
            itemCurrency.ValueMember = "CurrencyID";
            itemCurrency.DropDownStyle = RescoComboBoxStyle.DropDownList;
            itemCurrency.Name = "CurrencySymbol";
            itemCurrency.DataSource = arrList;
            RevenueView.Items.Add(itemCurrency);
            return itemCurrency;
        }
        /// <summary>
        /// Adds a disabled, borderless item used as a vertical spacer; an itemHeight of -1 keeps
        /// the control's default height.
        /// </summary>
        private void AddDisabledItem(DetailView itemView, int itemHeight)
        {
            Resco.Controls.DetailView.Item itemLabel = new Resco.Controls.DetailView.Item();
            itemLabel.Enabled = false;
            itemLabel.ItemBorder = ItemBorder.None;
            if (itemHeight != -1) itemLabel.Height = itemHeight;
            itemView.Items.Add(itemLabel);
        }
        /// <summary>
        /// Appends a new master row with defaults. The document number is taken from
        /// DocumentNumbering for OpType, CustomerID is -1 (no customer), and the currency is the
        /// local one at rate 1. The detail table is cleared and the list's last row is made active.
        /// </summary>
        private void AddNewRecord()
        {
            isNewOperation = true;
            (this.MasterView.Items["CustomerCode"]).Text = "";
            (this.MasterView.Items["CustomerName"]).Text = "";
            DataRow drv = MasterDS.Tables["CurrentMT"].NewRow();
            drv["OperationType"] = OpType;
            drv["Synchronized"] = OperationSynchronizationType.ostNotSynchronized;
            drv["Cancelled"] = 0;
            drv["OperationID"] = -1;
            drv["DocumentNo"] = DocumentNumbering.GetLatesDocumentNumber((int)OpType);
            drv["CustomerID"] = -1;
            drv["Notes"] = "";
            drv["CreationDate"] = DateTime.Now;
            drv["CurrentCurrencyID"] = frmMain.LocalCurrencyID;
            drv["CurrentCurrencyValue"] = 1;
            drv["SellerID"] = frmMain.ActiveSellerID;
            drv["LogUserID"] = frmMain.ActiveUserID;
            drv["LogDate"] = DateTime.Now;
            MasterDS.Tables["CurrentMT"].Rows.Add(drv);
            //Clear Detail Table
            MasterDS.Tables["CurrentDT"].Clear();
            MasterList.ActiveRowIndex = MasterList.DataRows.Count - 1;
            //Disable Currency Value
            MasterView.Items["CurrentCurrencyValue"].Enabled = false;
        }
        /// <summary>
        /// Adds one detail line on its own for the owning operation's payment type, and any other
        /// payment type adds nothing. Both cases set the labels first, call lbAdd_Click to create
        /// the line and fill Total. They then set the type label to "Sakla" and call
        /// lbRevenueType_Click, which commits the line.
        /// </summary>
        private void AddOperationRevenue()
        {
            //Create Data On Datatable
            switch (oboPayment)
            {
                case PaymentType.ptCash:
                    // Both labels are set before lbAdd_Click is called, so that handler sees the
                    // add label and the cash revenue type.
                    lbAdd.Text = "Ekle";
                    lbRevenueType.Text = "Nakit Tahsilat";
                    lbAdd_Click(null, new System.EventArgs());
                    RevenueView.Items["Total"].Value = oboTotal;
                    // When the default cash box holds a foreign currency, the total is converted
                    // with the file rate. For example, oboTotal 300 with a rate of 30 for
                    // DefaultCashCurrencyID gives 10.
                    if (frmMain.LocalCurrencyID != DefaultCashCurrencyID)
                    {
                        RevenueView.Items["Total"].Value = oboTotal / GetCurrency(DefaultCashCurrencyID);
                    }
                    lbRevenueType.Text = "Sakla";
                    lbRevenueType_Click(null, new System.EventArgs());
                    // A cash line leaves the form locked, with no further lines or master edits; a
                    // credit card line instead enables lbSave and keeps the list usable.
                    lbAdd.Enabled = false;
                    lbRevenueType.Enabled = false;
                    MasterView.Enabled = false;
                    RevenueList.Enabled = false;
                    break;
                case PaymentType.ptCreditCard:
                    lbAdd.Text = "Ekle";
                    lbRevenueType.Text = "Kredi Kartıyla Tahsilat";
                    lbAdd_Click(null, new System.EventArgs());
                    RevenueView.Items["Total"].Value = oboTotal;
                    lbRevenueType.Text = "Sakla";
                    lbRevenueType_Click(null, new System.EventArgs());
                    lbSave.Enabled = true;
                    MasterView.Enabled = false;
                    break;
            }
        }
        private double GetCurrency(int CurrencyID)
        {
            double retValue = 1;
            if (CurrencyID != frmMain.LocalCurrencyID)
            {
                string sID = Convert.ToString(CurrencyID);
                int idx = CurrencyList.IndexOfName(sID);
                string Value = CurrencyList.Values(sID);
                if (idx > -1) retValue = Convert.ToDouble(Value);
            }
            return retValue;
        }
    }
}
