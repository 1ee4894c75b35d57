/*
 * Switches the revenue form's detail editor between an editing state and a browsing state, using
 * the caption of lbAdd as the mode flag. RevenueViewActivation builds the field set that fits the
 * selected revenue type and binds it to the CurrentDT table. In add mode it also appends a new row
 * with default values. lbAdd_Click discards any pending edit before calling RevenueViewActivation
 * to close the editor. The Closing handler stores the search settings and disposes the adapter
 * commands. MasterView_ItemClick opens the customer search panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Resco.Controls.AdvancedList;
using System.Text;
using LorreRex.CF;
using System.Data.SqlServerCe;
using Resco.Controls.DetailView;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmRevenue : Form
    {
        /// <summary>
        /// Toggles the editor: with lbAdd showing "Ekle" or "Düzelt" it opens the editor, otherwise
        /// it closes it. Opening locks the master controls, rebuilds RevenueView for the type named
        /// on lbRevenueType and, when adding, appends a default row. It then sets the captions to
        /// "Sakla" and "Vazgeç". Closing reverses the captions and layout, so each call flips the
        /// state that the next call will see.
        /// </summary>
        private void RevenueViewActivation()
        {
            if (lbAdd.Text == "Ekle" || lbAdd.Text == "Düzelt")
            {
                // The add/edit choice is kept here because lbAdd.Text is overwritten with "Vazgeç"
                // further down, and lbAdd_Click needs to know later whether a row was appended.
                detailAdding = lbAdd.Text == "Ekle";
                lbNew.Enabled = false;
                lbDelete.Enabled = false;
                lbSelectRevenue.Enabled = false;
                lbSave.Enabled = false;
                MasterView.Enabled = false;
                // The view is unbound before its items are cleared and rebound only after the new
                // items exist, so each new item picks up its DataMember column when DataSource is
                // set again.
                RevenueView.DataSource = null;
                RevenueView.Items.Clear();

                ArrayList es = null;
                // This stays cdNone only if lbRevenueType.Text matches none of the four cases;
                // that value is then written into the new row's DetailType.
                CurrentDetailType cdt = CurrentDetailType.cdNone;
                ItemNumeric itemN = null;
                ItemDateTime itemDT;
                ItemComboBox itemCB3 = null;
                ItemTextBox itemTB;
                ItemComboBox itemCB2 = null;
                ItemNumeric itemN2 = null;

                // All four branches add a "Total" amount, a currency selection and a
                // "LocalCurrencyValue" rate. Check and voucher entries add a due date first,
                // checks also add a number, and credit card entries add a bank combo first.
                switch (lbRevenueType.Text)
                {
                    case "Nakit Tahsilat":
                        cdt = CurrentDetailType.cdCashRevenue;
                        AddDisabledItem(RevenueView, 8);
                        itemN = new ItemNumeric();
                        itemN.Label = "Tutar";
                        itemN.LabelWidth = 55;
                        itemN.Style = RescoItemStyle.LabelLeft;
                        itemN.Name = "Total";
                        itemN.DataMember = "Total";
                        itemN.DecimalPlaces = 2;
                        itemN.DisplayFormat = "{0:n}";
                        itemN.Minimum = 0;
                        itemN.Maximum = 999999999;
                        RevenueView.Items.Add(itemN);

                        AddDisabledItem(RevenueView, 8);
                        // The returned combo is kept so that the credit card path can disable it
                        // later for operation-owned payments.
                        itemCB2 = AddCurrencySelection();

                        AddDisabledItem(RevenueView, 8);
                        itemN2 = new ItemNumeric();
                        itemN2.Label = "Kur";
                        itemN2.LabelWidth = 55;
                        itemN2.Style = RescoItemStyle.LabelLeft;
                        itemN2.Name = "LocalCurrencyValue";
                        itemN2.DataMember = "LocalCurrencyValue";
                        itemN2.DecimalPlaces = 2;
                        itemN2.DisplayFormat = "{0:n}";
                        itemN2.Minimum = 0;
                        itemN2.Maximum = 999999999;
                        RevenueView.Items.Add(itemN2);

                        itemN.SetFocus();
                        break;
                    case "Kredi Kartıyla Tahsilat":
                        cdt = CurrentDetailType.cdCreditCardRevenue;
                        AddDisabledItem(RevenueView, 8);
                        itemCB3 = new ItemComboBox();
                        itemCB3.Label = "Banka";
                        itemCB3.Style = RescoItemStyle.LabelLeft;
                        itemCB3.DataMember = "BankID";
                        itemCB3.DisplayMember = "BankName";
                        itemCB3.ValueMember = "BankID";
                        itemCB3.DropDownStyle = RescoComboBoxStyle.DropDownList;
                        itemCB3.Name = "BankName";
                        RevenueView.Items.Add(itemCB3);

                        AddDisabledItem(RevenueView, 8);
                        itemN = new ItemNumeric();
                        itemN.Label = "Tutar";
                        itemN.LabelWidth = 55;
                        itemN.Style = RescoItemStyle.LabelLeft;
                        itemN.Name = "Total";
                        itemN.DataMember = "Total";
                        itemN.DecimalPlaces = 2;
                        itemN.DisplayFormat = "{0:n}";
                        itemN.Minimum = 0;
                        itemN.Maximum = 999999999;
                        RevenueView.Items.Add(itemN);

                        AddDisabledItem(RevenueView, 8);
                        itemCB2 = AddCurrencySelection();

                        AddDisabledItem(RevenueView, 8);
                        itemN2 = new ItemNumeric();
                        itemN2.Label = "Kur";
                        itemN2.LabelWidth = 55;
                        itemN2.Style = RescoItemStyle.LabelLeft;
                        itemN2.Name = "LocalCurrencyValue";
                        itemN2.DataMember = "LocalCurrencyValue";
                        itemN2.DecimalPlaces = 2;
                        itemN2.DisplayFormat = "{0:n}";
                        itemN2.Minimum = 0;
                        itemN2.Maximum = 999999999;
                        RevenueView.Items.Add(itemN2);

                        // Every row of Banks becomes a Bank object in es. The combo binds to this
                        // list through the BankName and BankID members, so the selected value is
                        // written to the row's BankID column.
                        using (SqlCeCommand ts = new SqlCeCommand())
                        {
                            es = new ArrayList();
                            ts.Connection = frmMain.DBConnection;
                            ts.CommandText = "SELECT Banks.ID, Banks.Name FROM Banks";
                            SqlCeDataReader dr = ts.ExecuteReader();

                            while (dr.Read())
                            {
                                es.Add(new Bank(dr.GetInt32(0), dr.GetString(1)));
                            }

                            dr.Close();
                            dr.Dispose();
                        }

                        itemCB3.DataSource = es;
                        itemN.SetFocus();
                        break;
                    // Check and voucher layouts use smaller spacers (2 and 4) than the cash and
                    // card layouts (8) because they show more fields.
                    case "Çek Girişi":
                        cdt = CurrentDetailType.cdBankCheckRevenue;
                        AddDisabledItem(RevenueView, 2);
                        itemTB = new ItemTextBox();
                        itemTB.Label = "Çek No";
                        itemTB.LabelWidth = 55;
                        itemTB.Style = RescoItemStyle.LabelLeft;
                        itemTB.Name = "ReceiptNo";
                        itemTB.DataMember = "ReceiptNo";
                        RevenueView.Items.Add(itemTB);

                        AddDisabledItem(RevenueView, 4);
                        itemDT = new ItemDateTime();
                        itemDT.LabelWidth = 55;
                        itemDT.Label = "Vade Tar.";
                        itemDT.Style = RescoItemStyle.LabelLeft;
                        itemDT.DateTimeStyle = RescoDateTimePickerStyle.Date;
                        itemDT.Name = "PeriodDate";
                        itemDT.DataMember = "PeriodDate";
                        RevenueView.Items.Add(itemDT);

                        AddDisabledItem(RevenueView, 4);
                        itemN = new ItemNumeric();
                        itemN.Label = "Tutar";
                        itemN.LabelWidth = 55;
                        itemN.Style = RescoItemStyle.LabelLeft;
                        itemN.Name = "Total";
                        itemN.DataMember = "Total";
                        itemN.DecimalPlaces = 2;
                        itemN.DisplayFormat = "{0:n}";
                        itemN.Minimum = 0;
                        itemN.Maximum = 999999999;
                        RevenueView.Items.Add(itemN);

                        AddDisabledItem(RevenueView, 4);
                        itemCB2 = AddCurrencySelection();

                        AddDisabledItem(RevenueView, 4);
                        itemN2 = new ItemNumeric();
                        itemN2.Label = "Kur";
                        itemN2.LabelWidth = 55;
                        itemN2.Style = RescoItemStyle.LabelLeft;
                        itemN2.Name = "LocalCurrencyValue";
                        itemN2.DataMember = "LocalCurrencyValue";
                        itemN2.DecimalPlaces = 2;
                        itemN2.DisplayFormat = "{0:n}";
                        itemN2.Minimum = 0;
                        itemN2.Maximum = 999999999;
                        RevenueView.Items.Add(itemN2);

                        break;
                    case "Senet Girişi":
                        cdt = CurrentDetailType.cdVoucherRevenue;
                        AddDisabledItem(RevenueView, 2);
                        itemDT = new ItemDateTime();
                        itemDT.LabelWidth = 55;
                        itemDT.Label = "Vade Tar.";
                        itemDT.Style = RescoItemStyle.LabelLeft;
                        itemDT.DateTimeStyle = RescoDateTimePickerStyle.Date;
                        itemDT.Name = "PeriodDate";
                        itemDT.DataMember = "PeriodDate";
                        RevenueView.Items.Add(itemDT);

                        AddDisabledItem(RevenueView, 4);
                        itemN = new ItemNumeric();
                        itemN.Label = "Tutar";
                        itemN.LabelWidth = 55;
                        itemN.Style = RescoItemStyle.LabelLeft;
                        itemN.Name = "Total";
                        itemN.DataMember = "Total";
                        itemN.DecimalPlaces = 2;
                        itemN.DisplayFormat = "{0:n}";
                        itemN.Minimum = 0;
                        itemN.Maximum = 999999999;
                        RevenueView.Items.Add(itemN);

                        AddDisabledItem(RevenueView, 4);
                        itemCB2 = AddCurrencySelection();

                        AddDisabledItem(RevenueView, 4);
                        itemN2 = new ItemNumeric();
                        itemN2.Label = "Kur";
                        itemN2.LabelWidth = 55;
                        itemN2.Style = RescoItemStyle.LabelLeft;
                        itemN2.Name = "LocalCurrencyValue";
                        itemN2.DataMember = "LocalCurrencyValue";
                        itemN2.DecimalPlaces = 2;
                        itemN2.DisplayFormat = "{0:n}";
                        itemN2.Minimum = 0;
                        itemN2.Maximum = 999999999;
                        RevenueView.Items.Add(itemN2);
                        break;
                }

                // Items whose exact runtime type is the base Item class are skipped. Only the
                // derived editor items get AutoHeight and LabelWidth -1, which replaces the 55 set
                // on each one above.
                for (int s = 0; s < RevenueView.Items.Count; s++)
                {
                    if (RevenueView.Items[s].GetType().FullName != "Resco.Controls.DetailView.Item")
                    {
                        RevenueView.Items[s].AutoHeight = true;
                        RevenueView.Items[s].AutoHeight = true;
                        RevenueView.Items[s].LabelWidth = -1;
                    }
                }

                // Binding happens after all items are added, so the fields show the table's
                // current row.
                RevenueView.DataSource = MasterDS.Tables["CurrentDT"];

                // The "Ekle" check is repeated here because, in "Düzelt" mode, the view edits the
                // existing current row and no row is created.
                if (lbAdd.Text == "Ekle")
                {
                    DataRow drc = MasterDS.Tables["CurrentDT"].NewRow();
                    drc["DetailType"] = cdt;
                    drc["ProcessType"] = PrType;
                    drc["CurrencyID"] = frmMain.LocalCurrencyID;
                    drc["PeriodDate"] = System.DateTime.Now;
                    drc["LocalCurrencyValue"] = 1;
                    drc["ReceiptOwner"] = 1;
                    // These defaults assume a rate of 1 against the local currency. A cash entry
                    // overrides the currency and rate just below.
                    drc["BankID"] = -1;

                    // For cash, the row takes DefaultCashCurrencyID and the rate GetCurrency
                    // returns for it. When that ID is -1, CurrencyID falls back to the local
                    // currency, but the rate keeps whatever GetCurrency returned for -1.
                    if (lbRevenueType.Text == "Nakit Tahsilat")
                    {
                        drc["CurrencyID"] = DefaultCashCurrencyID;
                        drc["LocalCurrencyValue"] = GetCurrency(DefaultCashCurrencyID);

                        if (DefaultCashCurrencyID == -1)
                            drc["CurrencyID"] = frmMain.LocalCurrencyID;
                    }

                    MasterDS.Tables["CurrentDT"].Rows.Add(drc);
                    // The new row is the last one in the table. Moving RevenueList to it puts the
                    // editor on that row, and lbAdd_Click relies on the same last-row position
                    // when it cancels.
                    RevenueList.ActiveRowIndex = RevenueList.DataRows.Count - 1;

                    if (lbRevenueType.Text == "Kredi Kartıyla Tahsilat")
                    {
                        // A default bank is looked up only when at least one bank was loaded,
                        // because the combo has nothing to select otherwise.
                        if (es.Count > 0)
                        {
                            TStringList tsl = new TStringList();
                            Object o = null;
                            SqlCeCommand cmd = new SqlCeCommand();
                            cmd.Connection = frmMain.DBConnection;
                            cmd.CommandText = "SELECT ParameterText FROM Parameters WHERE SectionID = 11700";
                            o = cmd.ExecuteScalar();

                            // The parameter text is loaded into a TStringList and its "003" entry
                            // is taken as a bank ID. A null or DBNull result skips the
                            // preselection.
                            if (!(o == null) && !(o == DBNull.Value))
                            {
                                tsl.Text = Convert.ToString(o);
                                try
                                {
                                    // A missing or non-numeric entry raises inside the try and is
                                    // swallowed, so the bank combo simply stays unselected.
                                    itemCB3.Value = Convert.ToInt32(tsl.Values("003"));
                                }
                                catch (Exception)
                                {
                                }
                            }

                            cmd.Dispose();
                        }

                        // When the form is owned by an operation whose payment type is not
                        // ptMultiple, the amount, currency and rate are locked, and only the bank
                        // can be chosen.
                        if (OwnedByOperation)
                        {
                            if (oboPayment != PaymentType.ptMultiple)
                            {
                                itemN.Enabled = false;
                                itemCB2.Enabled = false;
                                itemN2.Enabled = false;
                            }
                        }
                    }
                }
                // Every case above adds an item named "Total", so focus always lands on the amount
                // field.
                RevenueView.Items["Total"].SetFocus();

                // The type caption is saved before it becomes "Sakla", so the close branch can
                // restore it.
                LastButtonText = lbRevenueType.Text;
                lbRevenueType.Text = "Sakla";
                lbRevenueType.Width = lbAdd.Width;
                lbAdd.Text = "Vazgeç";
                // This places lbRevenueType just left of lbAdd with a 2-pixel gap. For example,
                // with lbAdd.Left 180 and width 60, Left becomes 118.
                lbRevenueType.Left = lbAdd.Left - (lbRevenueType.Width + 2);
                RevenueView.Visible = true;

            }
            else
            {
                // Operation-owned forms keep new, delete, select and the master view disabled
                // after the editor closes. Only saving is re-enabled for them.
                if (!OwnedByOperation)
                {
                    lbNew.Enabled = true;
                    lbDelete.Enabled = true;
                    lbSelectRevenue.Enabled = true;
                    MasterView.Enabled = true;
                }

                lbSave.Enabled = true;
                lbRevenueType.Text = LastButtonText;
                // This stretches lbRevenueType from 2 pixels right of the keypad button to 2
                // pixels left of lbAdd. For example, with the keypad at Left 0 and Width 30 and
                // lbAdd.Left at 180, the result is Left 32 and Width 146.
                lbRevenueType.Left = btnDetailKeyPad.Left + btnDetailKeyPad.Width + 2;
                lbRevenueType.Width = lbAdd.Left - (btnDetailKeyPad.Left + btnDetailKeyPad.Width + 4);
                lbAdd.Text = "Ekle";
                RevenueView.Visible = false;
            }
        }

        /// <summary>
        /// Set when the editor opens; true means a new row was appended by RevenueViewActivation.
        /// </summary>
        private bool detailAdding;

        private void lbAdd_Click(object sender, EventArgs e)
        {
            // Cancel first discards the pending edit on the bound row. When the editor was opened
            // to add, it then removes the last row only if that row was never saved (state Added).
            // A row that was loaded and only edited is kept.
            if (lbAdd.Text == "Vazgeç")
            {
                CurrencyManager cm = (CurrencyManager)BindingContext[RevenueList.DataSource];
                cm.CancelCurrentEdit();

                // In add mode the row being cancelled is the last one in the table. That matches
                // how the add path appends and selects the new row.
                DataRow drc = MasterDS.Tables["CurrentDT"].Rows[MasterDS.Tables["CurrentDT"].Rows.Count - 1];

                if (detailAdding && drc.RowState == DataRowState.Added)
                    MasterDS.Tables["CurrentDT"].Rows.Remove(drc);
            }

            // After a cancel the caption is still "Vazgeç", so this call takes the closing branch.
            // With "Ekle" or "Düzelt" it opens the editor instead.
            RevenueViewActivation();
        }

        private void frmRevenue_Closing(object sender, CancelEventArgs e)
        {
            // The flag is set before any cleanup, so that code checking it can tell that the form
            // is shutting down.
            this.FormClosing = true;

            // The search field, search criteria and printer index are saved under the "Search"
            // section.
            AppSettings.WriteSettingValue("Search", "RevenuelbCustomerSearchField", lbCustomerSearchField.Text);
            AppSettings.WriteSettingValue("Search", "RevenuelbCustomerSearchCriteria", lbCustomerSearchCriteria.Text);
            AppSettings.WriteSettingValue("Search", "RevenueLSPI", Convert.ToString(((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex));

            // "Sakla" is only the temporary caption while the editor is open. Storing it would
            // restore the wrong revenue type next time, so only a real type caption is saved.
            if (lbRevenueType.Text != "Sakla")
                AppSettings.WriteSettingValue("Search", "lbRevenueTypeText", lbRevenueType.Text);

            // The data set is cleared first. After that, each command of the three adapters is
            // disposed only if it was ever assigned.
            MasterDS.Clear();

            if (!(MasterDA.SelectCommand == null)) MasterDA.SelectCommand.Dispose();
            if (!(MasterDA.InsertCommand == null)) MasterDA.InsertCommand.Dispose();
            if (!(MasterDA.UpdateCommand == null)) MasterDA.UpdateCommand.Dispose();
            if (!(MasterDA.DeleteCommand == null)) MasterDA.DeleteCommand.Dispose();

            if (!(CurrentMTDA.SelectCommand == null)) CurrentMTDA.SelectCommand.Dispose();
            if (!(CurrentMTDA.InsertCommand == null)) CurrentMTDA.InsertCommand.Dispose();
            if (!(CurrentMTDA.UpdateCommand == null)) CurrentMTDA.UpdateCommand.Dispose();
            if (!(CurrentMTDA.DeleteCommand == null)) CurrentMTDA.DeleteCommand.Dispose();

            if (!(CurrentDTDA.SelectCommand == null)) CurrentDTDA.SelectCommand.Dispose();
            if (!(CurrentDTDA.InsertCommand == null)) CurrentDTDA.InsertCommand.Dispose();
            if (!(CurrentDTDA.UpdateCommand == null)) CurrentDTDA.UpdateCommand.Dispose();
            if (!(CurrentDTDA.DeleteCommand == null)) CurrentDTDA.DeleteCommand.Dispose();
        }

        private void MasterView_ItemClick(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // Only a click on the CustomerName item reacts. It locks the master controls in the
            // same way the detail editor does, then shows the customer search panels.
            if (e.item.Name == "CustomerName")
            {
                lbNew.Enabled = false;
                lbDelete.Enabled = false;
                lbSelectRevenue.Enabled = false;
                lbSave.Enabled = false;
                MasterView.Enabled = false;
                tbCustomerSearchText.Focus();
                plCustomerSearch.Visible = true;
                plCustomerSearchResult.Visible = true;

                // A previous result table is emptied and removed from the data set, so the next
                // search can add a fresh table under the same name without a name clash.
                if (MasterDS.Tables["CustomerSearchResult"] != null)
                {
                    MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
                    MasterDS.Tables.Remove("CustomerSearchResult");
                }

                // The list rows are cleared separately so that no earlier results stay visible
                // while the panel is open.
                CustomerSearchResultList.DataRows.Clear();
            }
        }
    }
}
