/*
 * Handles the revenue (collection) form's buttons, lists and editors, with save and delete at the
 * centre. Saving runs a chain of rights, field, duplicate-number, sync-lock and risk checks, and
 * each can clear one shared AllowSaveData flag. After that it asks for confirmation and writes the
 * master table before the detail table, then repoints the new detail rows at the saved master ID.
 * It can also push the document to the web service. The customer search list expands a customer
 * row into per-currency balance rows and collapses it again, using LastSelectedRowIndex and
 * LastAddedRowCount to track them. The printing helpers and the print panel, the on-screen
 * keyboard toggling and the binding-position syncing round out the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using LorreRex.CF;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmRevenue : Form
    {
        /// <summary>
        /// Each check below clears AllowSaveData rather than returning, so several messages can
        /// appear in one click. The later field checks only run while the flag is still true, so
        /// they report one problem at a time.
        /// </summary>
        private void lbSave_Click(object sender, EventArgs e)
        {
            bool AllowSaveData = true;
            //Cheking Section Rights
            if (prnRevenueID > -1)
            {
                // A prnRevenueID above -1 means an already saved document, so edit rights are
                // required; -1 (set by lbNew_Click) means a new one, which needs add rights
                // instead.
                if (!frmMain.CheckSection(Convert.ToInt32(OpType), (int)Section.EditOperation))
                {
                    AllowSaveData = false;
                    MessageBox.Show("Değiştirme Yetkiniz Yok!");
                };
            }
            else
            {
                if (!frmMain.CheckSection(Convert.ToInt32(OpType), (int)Section.AddOperation))
                {
                    AllowSaveData = false;
                    MessageBox.Show("Yeni Evrak Kayıt Yetkiniz Yok!");
                };
            }
            // A document with no revenue detail rows is never saved, whatever the rights check
            // decided.
            if (RevenueList.DataRows.Count == 0)
            {
                AllowSaveData = false;
                MessageBox.Show("Tahsilat Girmeden Kayıt Yapamazsınız!");
            };
            //Cheking DocNo
            if (AllowSaveData)
            {
                // The document number must be non-empty and at most 15 characters, which matches
                // the NVarChar(15) parameter used in the duplicate lookup below.
                if (MasterView.Items["DocumentNo"].Text == "")
                {
                    AllowSaveData = false;
                    MessageBox.Show("Fiş No Alanını Boş Geçemezsiniz!");
                    MasterView.Items["CustomerName"].SetFocus();
                };
            }
            if (AllowSaveData)
            {
                if (MasterView.Items["DocumentNo"].Text.Length > 15)
                {
                    AllowSaveData = false;
                    MessageBox.Show("Fiş No En Fazla 15 Karakter Olabilir!");
                    MasterView.Items["CustomerName"].SetFocus();
                };
            }
            if (AllowSaveData)
            {
                if (MasterView.Items["CustomerName"].Text == "")
                {
                    AllowSaveData = false;
                    MessageBox.Show("Cari Alanını Boş Geçemezsiniz!");
                    MasterView.Items["CustomerName"].SetFocus();
                };
            }
            if (AllowSaveData)
            {
                // Looks for another CurrentMT row of the same operation type with the same
                // document number, using positional "?" parameters filled in the order they are
                // added.
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = frmMain.DBConnection;
                cmd.CommandText = "SELECT ID FROM CurrentMT WHERE (OperationType = ?) AND (DocumentNo = ?)";
                cmd.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
                cmd.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
                cmd.Parameters["@OperationType"].Value = OpType;
                cmd.Parameters["@DocumentNo"].Value = MasterView.Items["DocumentNo"].Text;
                // ExecuteScalar returns null when no row matches, and Convert.ToInt32(null) yields
                // 0, so 0 means the number is free. A match whose ID equals prnRevenueID is the
                // document being edited (e.g. editing ID 5 and finding 5), which is allowed.
                int currentID = Convert.ToInt32(cmd.ExecuteScalar());
                if (currentID != 0 && prnRevenueID != currentID)
                {
                    AllowSaveData = false;
                    MessageBox.Show("Girilen Fiş Numarası Mevcut!");
                    MasterView.Items["DocumentNo"].SetFocus();
                };
            }
            // Runs even if an earlier check failed. A document already marked synchronized and not
            // OwnedByOperation is locked unless both the global auto-sync setting and the
            // auto-sync setting for section 160 are on.
            if ((Convert.ToInt32(MasterView.CurrentRow["Synchronized"]) == (int)OperationSynchronizationType.ostSynchronized) && !OwnedByOperation
                && (!Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False")) || !Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString(160), "False"))))
            {
                AllowSaveData = false;
                MessageBox.Show("Merkeze Gönderilmiş Evrak Değiştirilemez!");
            }
            // The risk limit check applies only when a loan action is configured and minRevenue is
            // positive.
            if ((loanAction > 0) && minRevenue > 0)
            {
                double localSubTotal = 0;
                double localTotal = 0;
                // Sums every live detail row converted to local currency into localTotal. Only
                // cash and sale-payment rows also go into localSubTotal; deleted rows are skipped
                // because their values cannot be read normally.
                foreach (DataRow detailRow in MasterDS.Tables["CurrentDT"].Rows)
                {
                    if (detailRow.RowState != DataRowState.Deleted)
                    {
                        localTotal += Convert.ToDouble(detailRow["Total"]) * Convert.ToDouble(detailRow["LocalCurrencyValue"]);
                        if (Convert.ToInt32(detailRow["DetailType"]) == (int)RevenueDetailType.rdtCash || Convert.ToInt32(detailRow["DetailType"]) == (int)RevenueDetailType.rdtSalePayment) localSubTotal += Convert.ToDouble(detailRow["Total"]) * Convert.ToDouble(detailRow["LocalCurrencyValue"]);
                    }
                }

                bool bypassRisk = false;
                // Enough cash covers the outstanding amount and skips the risk check. For example,
                // with oboTotal 100 and cash rows worth 120 in local currency, bypassRisk is true;
                // with 80 it is false, and the minRevenue comparison decides.
                if (localSubTotal > 0) bypassRisk = (localSubTotal >= this.oboTotal);

                if (!bypassRisk && (minRevenue > localTotal))
                {
                    // loanAction 1 blocks the save outright, and 2 lets the user override with Yes
                    // (the default button is No).
                    switch (loanAction)
                    {
                        case 1: //cannot exceeds limit
                            MessageBox.Show("Toplam Risk, Açık Hesap Risk limitini aşmıştır, İşleme devam edemezsiniz!");
                            AllowSaveData = false;
                            break;
                        case 2: //cannot exceeds limit, but may exceed if user accept
                            DialogResult resMsg = MessageBox.Show("Toplam Risk, Açık Hesap Risk limitini aşmıştır, devam etmek istiyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                            AllowSaveData = (resMsg == DialogResult.Yes);
                            break;
                        case 0:
                            break;
                    }
                }
            }
            if (AllowSaveData)
            {
                DialogResult Response = MessageBox.Show("Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                if (Response == DialogResult.Yes)
                {
                    // Commits any pending edit in the bound master row to the DataSet so the
                    // adapter update below sees it.
                    CurrencyManager masterCM = (CurrencyManager)this.BindingContext[MasterList.DataSource];
                    masterCM.EndCurrentEdit();

                    // Every detail row, deleted ones included, is passed to
                    // ApplyCustomerLoanCreditValues, and the row state it sees is the one left by
                    // the steps just before it.
                    foreach (DataRow detailRow in MasterDS.Tables["CurrentDT"].Rows)
                    {
                        if (detailRow.RowState == DataRowState.Added)
                        {
                            // New detail rows get CurrentID -1 as a placeholder, because the
                            // master ID is only read after the master is written; the UPDATE after
                            // the adapters replaces the -1.
                            detailRow["CurrentID"] = -1;
                            detailRow["ReportCurrencyValue"] = Convert.ToDouble(frmMain.ReportCurrencyValue);
                        }
                        if (detailRow.RowState != DataRowState.Deleted)
                        {
                            detailRow["Cancelled"] = 0;
                            // LocalTotal is stored as Total times LocalCurrencyValue, e.g. 50 at
                            // rate 30 gives 1500, matching the figure used in the risk check.
                            detailRow["LocalTotal"] = Convert.ToDouble(detailRow["Total"]) * Convert.ToDouble(detailRow["LocalCurrencyValue"]);
                        }
                        ApplyCustomerLoanCreditValues(MasterView.CurrentRow, detailRow, OpType);
                    }

                    // Master is written before details so the master row's ID is available for the
                    // placeholder replacement that follows.
                    CurrentMTDA.Update(MasterDS, "CurrentMT");
                    CurrentDTDA.Update(MasterDS, "CurrentDT");
                    prnRevenueID = Convert.ToInt32(MasterView.CurrentRow["ID"]);
                    // Repoints every CurrentDT row still holding -1, which at this point are the
                    // rows added in this save, at the saved master ID.
                    DB.ExecuteNonQuery("UPDATE CurrentDT SET CurrentID = " + Convert.ToString(prnRevenueID) + " Where CurrentID = -1");
                    if (isNewOperation)
                    {
                        // For a new document whose number DocumentNumberChanged reports as
                        // unchanged, SetDocumentNumberSeed is called with 1 for this operation
                        // type.
                        if (!DocumentNumbering.DocumentNumberChanged(Convert.ToInt32(OpType), MasterView.Items["DocumentNo"].Text)) DocumentNumbering.SetDocumentNumberSeed(Convert.ToInt32(OpType), 1);
                    }

                    // Auto-send runs only when the revenue is not oboRelatedRevenue and both the
                    // global and the section-160 auto-sync settings are on, the same pair that
                    // unlocks sent documents above.
                    if (!oboRelatedRevenue && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString(160), "False")))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        
                        string wsVersion = string.Empty;
                        // Any exception from the version call leaves wsVersion empty, which the
                        // next branch treats as the web service being unreachable.
                        try
                        {
                            wsVersion = frmMain.ByteWS.GetWBVersion(frmMain.WebServicePass);
                        }
                        catch
                        {
                            wsVersion = string.Empty;
                        }

                        if (wsVersion != string.Empty)
                        {
                            // The Synchronized flag in CurrentMT is set to 1 on a successful send
                            // and 0 on any failure, and that flag drives the lock check above on
                            // the next save.
                            if (OnlineSync.Synchronize_RevenuePayment(OpType, prnRevenueID))
                            {
                                DB.ExecuteNonQuery("Update CurrentMT Set Synchronized = 1 Where ID = " + Convert.ToString(prnRevenueID));
                                MessageBox.Show("Evrak Merkeze Gönderildi!");
                                // With the delete-after-send setting on, the just-sent document is
                                // removed locally through DeleteRevenue, which then opens a new
                                // record.
                                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbDeleteAfterSend", "False"))) DeleteRevenue();
                            }
                            else
                            {
                                DB.ExecuteNonQuery("Update CurrentMT Set Synchronized = 0 Where ID = " + Convert.ToString(prnRevenueID));
                                MessageBox.Show("Evrak Gönderilemedi!");
                            }
                        }
                        else
                        {
                            DB.ExecuteNonQuery("Update CurrentMT Set Synchronized = 0 Where ID = " + Convert.ToString(prnRevenueID));
                            MessageBox.Show("Web Servisine Ulaşılamıyor!");
                        }

                        Cursor.Current = Cursors.Default;
                    }
                    // Closing after save is on unless the setting says otherwise; the default
                    // passed here is "True".
                    if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCloseRevenueAfterSave", "True"))) this.Close();
                }
            }

        }

        /// <summary>
        /// Asks before discarding only when RevenueHasChanges reports edits; otherwise a fresh
        /// record starts straight away.
        /// </summary>
        private void lbNew_Click(object sender, EventArgs e)
        {
            bool AllowProceed = true;
            if (RevenueHasChanges())
            {
                DialogResult Response = MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                AllowProceed = (Response == DialogResult.Yes);
            };
            if (AllowProceed)
            {
                // Resetting to -1 marks the form as holding an unsaved document, which switches
                // lbSave_Click to the add-rights check and makes lbDelete_Click refuse.
                prnRevenueID = -1;
                // Rejecting changes on both tables drops pending edits so AddNewRecord starts from
                // the stored data.
                MasterDS.Tables["CurrentMT"].RejectChanges();
                MasterDS.Tables["CurrentDT"].RejectChanges();
                AddNewRecord();
                MasterView.Items["CurrentBalance"].Text = "0 " + frmMain.LocalCurrencySymbol;
                this.Text = "Tahsilat (Yeni Kayıt)";
                MasterView.Enabled = true;
                RevenueList.Enabled = true;
                lbDelete.Enabled = true;
                lbSave.Enabled = true;
                lbRevenueType.Enabled = true;
                lbAdd.Enabled = true;
                tbCustomerSearchText.Text = "";
            }
        }

        /// <summary>
        /// Deletes the master row at MasterList's active index together with all its detail rows,
        /// then opens a new record.
        /// </summary>
        private void DeleteRevenue()
        {
            DataRow MasterRow = MasterDS.Tables["CurrentMT"].Rows[MasterList.ActiveRowIndex];

            //Restore CurrentDT Data for Cancelling
            MasterDS.Tables["CurrentDT"].Clear();
            CurrentDTDA.SelectCommand.Parameters["CurrentID"].Value = MasterRow["ID"];
            CurrentDTDA.Fill(MasterDS, "CurrentDT");
            foreach (DataRow myRowDT in MasterDS.Tables["CurrentDT"].Rows)
            {
                // Each row is marked deleted before ApplyCustomerLoanCreditValues is called, so
                // that method receives it in the Deleted state.
                myRowDT.Delete();
                ApplyCustomerLoanCreditValues(MasterRow, myRowDT, OpType);
            }
            MasterRow.Delete();

            // Details are written before the master, the reverse of the save order, so no detail
            // row is left referring to a removed master.
            CurrentDTDA.Update(MasterDS.Tables["CurrentDT"]);
            CurrentMTDA.Update(MasterDS.Tables["CurrentMT"]);

            AddNewRecord();
        }

        private void lbDelete_Click(object sender, EventArgs e)
        {
            // -1 is the unsaved marker set by lbNew_Click, so there is nothing in the database to
            // delete yet.
            if (prnRevenueID == -1)
            {
                MessageBox.Show("Kaydedilmemiş Bir Tahsilat Fişini Silemezsiniz!");
            }
            else
            {
                // Delete rights are checked with RuleTypes.rtDelete, while save uses Section
                // values.
                if (frmMain.CheckSection(Convert.ToInt32(OpType), (int)RuleTypes.rtDelete))
                {
                    DialogResult Response = MessageBox.Show("Tahsilat Fişi Silinecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (Response == DialogResult.Yes)
                    {
                        DeleteRevenue();
                    }
                }
                else
                {
                    MessageBox.Show("Silme Yetkiniz Yok!");
                }
            }
        }

        private void RevenueList_CellClick(object sender, CellEventArgs e)
        {
            if (e.Cell.Name == "Delete")
            {
                // Rows.Find needs the table's primary key; the clicked row's ID is passed as a
                // string and matched against it.
                DataRow myRowDT = MasterDS.Tables["CurrentDT"].Rows.Find(((RowEventArgs)e).DataRow["ID"].ToString());
                myRowDT.Delete();
                // The balance shown is recalculated after the row is marked deleted, so the
                // removed amount no longer counts.
                UpdateBalanceValue(Convert.ToInt32(MasterView.Items["CustomerName"].Value), -1);
            }
        }

        /// <summary>
        /// Inserts one detail row per non-local-currency balance of the customer directly below the
        /// row at myRowIndex, and records that index and the count for RemoveDetails and RowSelect.
        /// </summary>
        private void InsertDetails(int myRowIndex, int myCustomerID)
        {
            LastSelectedRowIndex = myRowIndex;
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {
                cmd.Connection = frmMain.DBConnection;
                // Balance is shown as a magnitude with a side flag. For example, CreditTotal 50
                // and LoanTotal 80 give 30 with 'B', 80 and 50 give 30 with 'A', and equal totals
                // give 0 with a blank.
                cmd.CommandText = "SELECT Balances.CustomerID, Customers.Code, Customers.Name, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN 'B' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN 'A' ELSE ' ' END END AS BalanceType, Currencies.Symbol CurrencySymbol FROM Balances LEFT JOIN Customers ON (Balances.CustomerID = Customers.ID) LEFT JOIN Currencies ON (Currencies.ID = Balances.CurrencyID) WHERE (Balances.CustomerID = " + Convert.ToString(myCustomerID) + ") AND (Balances.CurrencyID <> " + Convert.ToString(frmMain.LocalCurrencyID) + ")";
                SqlCeDataReader myReader = cmd.ExecuteReader();
                Mapping OurMappings = new Mapping(myReader);
                CustomerSearchResultList.BeginInit();
                LastAddedRowCount = 0;
                while (myReader.Read())
                {
                    // Each new row uses template index 3, which RemoveDetails and RowSelect use to
                    // tell detail rows from customer rows.
                    Row NewRow = new Row(3, 3, OurMappings);
                    for (int i = 0; i < myReader.FieldCount; i++)
                        NewRow[i] = myReader[i];
                    // The index is advanced before inserting, so the first balance lands at
                    // myRowIndex + 1 and later ones follow in reader order.
                    myRowIndex++;
                    CustomerSearchResultList.DataRows.Insert(myRowIndex, NewRow);
                    LastAddedRowCount++;
                };
                myReader.Close();
                myReader.Dispose();
                CustomerSearchResultList.EndInit();
            }
            catch (SqlCeException)
            {
                cmd.Dispose();
            }
        }

        private void RemoveDetails(int myRowIndex)
        {
            // The guard makes sure at least one row follows myRowIndex; the loop then removes
            // consecutive template-3 rows until it meets another template or the list ends.
            if (myRowIndex < CustomerSearchResultList.DataRows.Count - 1)
            {
                CustomerSearchResultList.BeginInit();
                while (CustomerSearchResultList.DataRows[myRowIndex + 1].CurrentTemplateIndex == 3)
                {
                    CustomerSearchResultList.DataRows.RemoveAt(myRowIndex + 1);
                    if (myRowIndex == CustomerSearchResultList.DataRows.Count - 1)
                    {
                        break;
                    }
                };
                CustomerSearchResultList.EndInit();
            }
        }

        private void CustomerSearchResultList_RowSelect(object sender, RowEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // A row on template 1 has its detail rows collapsed. A row on template 2 first removes
            // the detail rows of the previously selected customer and then gets its own.
            switch (e.DataRow.CurrentTemplateIndex)
            {
                case 1:
                    RemoveDetails(e.RowIndex);
                    break;
                case 2:
                    RemoveDetails(LastSelectedRowIndex);
                    // Removing the old detail rows shifts later rows up. If the last selected row
                    // was 2 with 3 detail rows and the user taps row 7, the row is now at 7 - 3 =
                    // 4. A tap at or above the last selected row is not shifted, so the count is
                    // zeroed.
                    if (e.RowIndex <= LastSelectedRowIndex) LastAddedRowCount = 0;
                    InsertDetails(e.RowIndex - LastAddedRowCount, (int)e.DataRow["CustomerID"]);
                    break;
                case 3:
                    // Balance detail rows cannot be selected; the selection is cleared straight
                    // away.
                    e.DataRow.Selected = false;
                    break;
            }
            Cursor.Current = Cursors.Default;
        }

        private void MasterView_ItemGotFocus(object sender, ItemEventArgs e)
        {
            // Combo boxes open their drop-down on focus, and text boxes bring up the on-screen
            // keyboard.
            if (e.item is ItemComboBox)
            {
                ((ItemComboBox)e.item).DroppedDown = true;
            }
            if (e.item is ItemTextBox)
            {
                ToggleKeyboard(true, false);
            }
        }

        private void MasterView_ItemLostFocus(object sender, ItemEventArgs e)
        {
            // Skipped while the form is closing so no lookups or keyboard changes run on a form
            // being torn down.
            if (!FormClosing)
            {
                ToggleKeyboard(false, true);
                if (e.item.Name == "CustomerCode" && e.item.Text != "")
                {
                    string MyCode = e.item.Text;
                    // Removes the first CR LF pair from the code, e.g. "C001\r\n" becomes "C001",
                    // before the exact-match lookup.
                    if (MyCode.IndexOf("\r\n") > -1) MyCode = MyCode.Remove(MyCode.IndexOf("\r\n"), 2);
                    SqlCeCommand cmd = new SqlCeCommand();
                    try
                    {
                        cmd.Connection = frmMain.DBConnection;
                        cmd.CommandText = "SELECT Customers.ID, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID FROM Customers WHERE Customers.Code = @Code";
                        cmd.Parameters.Add("@Code", SqlDbType.NVarChar).Value = MyCode;
                        SqlCeDataReader myReader = cmd.ExecuteReader();
                        if (myReader.Read())
                        {
                            // The customer name item holds the customer ID as its Value and the
                            // name as its Text. When no code matches, Value becomes -1 with a
                            // placeholder text, and the empty-name check in lbSave_Click does not
                            // catch that placeholder.
                            MasterView.Items["CustomerName"].Value = myReader.GetInt32(0);
                            MasterView.Items["CustomerName"].Text = myReader.GetString(1);
                        }
                        else
                        {
                            MessageBox.Show("Cari Kod Bulunamadı!");
                            MasterView.Items["CustomerName"].Value = -1;
                            MasterView.Items["CustomerName"].Text = "---------- Cari Seçiniz ----------";
                        }
                        myReader.Close();
                        myReader.Dispose();

                    }
                    finally
                    {
                        cmd.Dispose();
                    }
                }


                if (e.Name == "CurrentCurrency")
                {
                    // The local currency has a fixed rate of 1, and its rate field is locked.
                    // Other currencies take the stored rate from GetCurrency and stay editable.
                    if (Convert.ToInt32(MasterView.Items["CurrentCurrency"].Value) == frmMain.LocalCurrencyID)
                    {
                        MasterView.CurrentRow["CurrentCurrencyValue"] = 1;
                        MasterView.Items["CurrentCurrencyValue"].Value = 1;
                        MasterView.Items["CurrentCurrencyValue"].Enabled = false;
                    }
                    else
                    {
                        MasterView.CurrentRow["CurrentCurrencyValue"] = Convert.ToDouble(GetCurrency(Convert.ToInt32(MasterView.Items["CurrentCurrency"].Value)));
                        MasterView.Items["CurrentCurrencyValue"].Enabled = true;
                        // A stored rate of zero or less is replaced by 1, so amounts converted
                        // with it are never zeroed or sign-flipped.
                        if (Convert.ToDouble(MasterView.CurrentRow["CurrentCurrencyValue"]) <= 0) MasterView.CurrentRow["CurrentCurrencyValue"] = 1;
                        MasterView.Items["CurrentCurrencyValue"].Value = Convert.ToDouble(MasterView.CurrentRow["CurrentCurrencyValue"]);
                    }
                }

                // Any currency or rate change refreshes the customer balance shown in the master
                // view.
                if (e.Name == "CurrentCurrency" || e.Name == "CurrentCurrencyValue") UpdateBalanceValue(Convert.ToInt32(MasterView.Items["CustomerName"].Value), -1);
            }
        }

        private void RevenueView_ItemChanged(object sender, ItemEventArgs e)
        {
            if (e.item.Name == "CurrencySymbol")
            {
                // Choosing the detail row's currency fills LocalCurrencyValue: 1 for the local
                // currency, otherwise the rate from GetCurrency; lbSave_Click multiplies Total by
                // this value.
                if (Convert.ToInt32(e.item.Value) == frmMain.LocalCurrencyID)
                    RevenueView.Items["LocalCurrencyValue"].Value = 1;
                else
                    RevenueView.Items["LocalCurrencyValue"].Value = GetCurrency(Convert.ToInt32(e.item.Value));
            }
        }

        private void tbCustomerSearchText_GotFocus(object sender, EventArgs e)
        {
            ToggleKeyboard(true, false);
        }

        private void tbCustomerSearchText_LostFocus(object sender, EventArgs e)
        {
            ToggleKeyboard(false, false);
        }

        /// <summary>
        /// Writes nothing for empty text. Otherwise the text is cut to PrnLength, converted to the
        /// printer character set, padded to that width by alignment and written at x, y.
        /// </summary>
        private void PrintToEngine(SmartDevicePrintEngine PE, int x, int y, string PrnText, int PrnLength, AlignmentType AL)
        {
            if (PrnText != "")
            {
                // Truncation happens before character set conversion and padding, e.g. "ABCDEFG"
                // with length 5 becomes "ABCDE", and "ABC" right-aligned in 5 becomes "  ABC".
                if (PrnText.Length > PrnLength) PrnText = PrnText.Substring(0, PrnLength);
                PrnText = PrnTools.ConvertToDosCharSet(PrnText);
                switch (AL)
                {
                    case AlignmentType.atLeft:
                        PrnText = PrnText.PadRight(PrnLength, ' ');
                        break;
                    case AlignmentType.atRigt:
                        PrnText = PrnText.PadLeft(PrnLength, ' ');
                        break;
                    case AlignmentType.atCenter:
                        PrnText = PrnTools.CenterString(PrnLength, PrnText);
                        break;
                    // Justified text is written as converted, without padding.
                    case AlignmentType.atJustify:
                        break;
                }
                PE.WriteToLogicalPage(x, y, PrnText);
            }
        }

        private void lbPrint_Click(object sender, EventArgs e)
        {
            // The print panel is shown when printer index 0 is active or the user has not chosen
            // to skip the prompt. Otherwise printing starts directly through btnPrint_Click with a
            // null sender.
            if (ActivePrinterIndex == 0 || (ActivePrinterIndex > 0 && !prnDontAskAgain))
            {
                // While the panel is open, every editing and navigation control is disabled;
                // btnExit_Click re-enables the same set.
                plPrint.Visible = true;
                lbNew.Enabled = false;
                lbDelete.Enabled = false;
                lbSelectRevenue.Enabled = false;
                lbSave.Enabled = false;
                MasterView.Enabled = false;
                RevenueList.Enabled = false;
                RevenueView.Enabled = false;
                lbRevenueType.Enabled = false;
                lbAdd.Enabled = false;
            }
            else
            {
                btnPrint_Click(null, EventArgs.Empty);
            }
        }

        private void CustomerSearchResultList_ValidateData(object sender, ValidateDataArgs e)
        {
        }

        private void CustomerSearchResultList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search list acts the same as a double-click on it.
            if (e.KeyCode == Keys.Enter)
                CustomerSearchResultList_DoubleClick(CustomerSearchResultList, EventArgs.Empty);
        }

        private void RevenueView_ItemGotFocus(object sender, ItemEventArgs e)
        {
            if (e.item is ItemComboBox)
                ((ItemComboBox)e.item).DroppedDown = true;

            if (e.item is ItemTextBox)
                ToggleKeyboard(true, false);
        }

        private void RevenueView_ItemLostFocus(object sender, ItemEventArgs e)
        {
            if (!FormClosing)
                ToggleKeyboard(false, true);
        }

        private void RevenueList_ActiveRowChanged(object sender, EventArgs e)
        {
            // RevenueView shares this data source; moving the currency manager keeps the editor on
            // the list's active row.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[RevenueList.DataSource];
            cm.Position = RevenueList.ActiveRowIndex;
        }

        /// <summary>
        /// Keeps the master binding position on the list's active row; DeleteRevenue reads the
        /// master row at this same index directly from the table.
        /// </summary>
        private void MasterList_ActiveRowChanged(object sender, EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[MasterList.DataSource];
            cm.Position = MasterList.ActiveRowIndex;
        }

        private void LocalKeyboard_KeyboardPressed(string strKeys, byte byteKeys)
        {
            // An empty string means a single key code is posted as a key event; otherwise the
            // whole string is posted as a keyboard message.
            if (strKeys == "")
                KeybdEvent.PostKeyboardEvent(byteKeys);
            else
                KeybdEvent.PostKeyboardMessage(strKeys);
        }

        private void frmRevenue_KeyUp(object sender, KeyEventArgs e)
        {
            // F4, KanaMode, or a key code whose enum text is the combined name "RButton, Clear"
            // closes the form and marks the key handled.
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.KanaMode || e.KeyCode.ToString() == "RButton, Clear")
            {
                e.Handled = true;
                this.Close();
            }
        }

        private void MasterView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter on the customer code item moves selection to the next item in the view.
                if (MasterView.SelectedItem.Name == "CustomerCode") MasterView.SelectedItem = MasterView.Items[MasterView.SelectedItem.Index + 1];
            }
        }

        private void tbCustomerSearchText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) lbCustomerFind_Click(lbCustomerFind, EventArgs.Empty);
        }

        /// <summary>
        /// Clicking the Code header toggles a Code column on both row templates together, so
        /// selected and unselected rows keep the same layout.
        /// </summary>
        private void CustomerSearchResultList_HeaderClick(object sender, CellEventArgs e)
        {
            if (e.Cell.Name == "Code")
            {
                // If Code is already the first cell, it is removed and the next cell takes the
                // full 110-pixel width.
                if (CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Name == "Code")
                {
                    Rectangle myR = new Rectangle(0, 0, 110, 20);
                    CustomerSearchResultList.Templates["Selected"].CellTemplates.RemoveAt(0);
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates.RemoveAt(0);
                    CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Bounds = myR;
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates[0].Bounds = myR;
                }
                else
                {
                    Cell CustomerCell;
                    // Otherwise the first cell shrinks to x 40, width 70, and a clone bound to the
                    // Code column fills x 0 to 40, keeping the total width at 110.
                    Rectangle myRect0 = new Rectangle(0, 0, 40, 20);
                    Rectangle myRect1 = new Rectangle(40, 0, 70, 20);
                    CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Bounds = myRect1;
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates[0].Bounds = myRect1;
                    CustomerCell = CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Clone();
                    CustomerCell.Name = "Code";
                    CustomerCell.CellSource.SourceType = CellSourceType.DataFiled;
                    CustomerCell.CellSource.ColumnName = "Code";
                    CustomerCell.Bounds = myRect0;
                    CustomerSearchResultList.Templates["Selected"].CellTemplates.Insert(0, CustomerCell);
                    CustomerCell = CustomerSearchResultList.Templates["UnSelected"].CellTemplates[0].Clone();
                    CustomerCell.Name = "Code";
                    CustomerCell.CellSource.SourceType = CellSourceType.DataFiled;
                    CustomerCell.CellSource.ColumnName = "Code";
                    CustomerCell.Bounds = myRect0;
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates.Insert(0, CustomerCell);
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            plPrint.Visible = false;
            lbNew.Enabled = true;
            lbDelete.Enabled = true;
            lbSelectRevenue.Enabled = true;
            lbSave.Enabled = true;
            MasterView.Enabled = true;
            RevenueList.Enabled = true;
            RevenueView.Enabled = true;
            lbRevenueType.Enabled = true;
            lbAdd.Enabled = true;
        }
    }
}
