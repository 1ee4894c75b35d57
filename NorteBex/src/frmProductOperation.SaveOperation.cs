/*
 * Saves a stock or shipping document straight from the product operation form's detail panel,
 * moves other operation types to the summary panel, and adds products picked from a search result
 * list to the details. The Next handler checks permissions, the document number, shipping set
 * quantities and whether the document is empty, then copies the computed totals into the master
 * row and calls SaveOperationAndDetails. That method runs its own checks: sync state, local stock
 * balance, user confirmation and remote balance. For invoices it may open a revenue form, and then
 * it writes Operations, Details, Serials and SerialDetails through their adapters in that order,
 * remapping detail and serial IDs between steps. When auto sync is on for the operation type, the
 * saved document is sent to the web service and its Synchronized flag is set from the result.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
using LorreRex.CF;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using System.Net;
using Customers;
using Sync;

#endregion

namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        /// <summary>
        /// Handles Next on the detail panel. For the eight listed stock and shipping types it
        /// validates and saves the document here. Every other type only recalculates its totals and
        /// shows the summary panel.
        /// </summary>
        private void lbDetailNext_Click(object sender, EventArgs e)
        {
            // Moves focus to the product search box and hides the keyboard before any check can
            // show a message.
            tbProductSearchText.Focus();
            ToggleKeyboard(false, false);
            if (OpType == OperationType.opStoreTransfer || OpType == OperationType.opStockInventory || OpType == OperationType.opStockIn || OpType == OperationType.opStockOut || OpType == OperationType.opStockAccept || OpType == OperationType.opStockReturn || OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
            {
                // flSave gathers the outcome of all checks below. Most later checks test it and
                // are skipped once it is false. The route check and the set-quantity loop can
                // still show their own messages after an earlier failure.
                bool flSave = true;
                // prnOperationID above -1 means an existing document is being edited, so the edit
                // permission is checked. Otherwise the add permission is checked.
                if (prnOperationID > -1)
                {
                    if (!frmMain.CheckSection(Convert.ToInt32(OpType), (int)Section.EditOperation))
                    {
                        flSave = false;
                        System.Windows.Forms.MessageBox.Show("Değiştirme Yetkiniz Yok!");
                    }
                }
                else
                {
                    if (!frmMain.CheckSection(Convert.ToInt32(OpType), (int)Section.AddOperation))
                    {
                        flSave = false;
                        System.Windows.Forms.MessageBox.Show("Yeni Evrak Kayıt Yetkiniz Yok!");
                    }
                }
                // An empty document number blocks saving, and focus is sent back to that field.
                if (flSave && MasterView.Items["DocumentNo"].Text == "")
                {
                    flSave = false;
                    System.Windows.Forms.MessageBox.Show("Fiş No Alanını Boş Geçemezsiniz!");
                    MasterView.Items["DocumentNo"].SetFocus();
                }
                // cnDeletedRows counts zero or negative quantity shipping lines that
                // CanDeleteDetail accepts. Nothing is deleted here. The count is compared with the
                // list count later, so a document made only of such lines is treated as empty.
                int cnDeletedRows = 0;
                if (flSave && (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy))
                {
                    DataRow detailRow;
                    // Deleted rows are skipped here and in the loops below, because reading the
                    // current value of a deleted DataRow throws.
                    for (int i = MasterDS.Tables["Details"].Rows.Count - 1; i >= 0; i--)
                    {
                        detailRow = MasterDS.Tables["Details"].Rows[i];
                        if (detailRow.RowState != DataRowState.Deleted && Convert.ToDouble(detailRow["Quantity"]) <= 0)
                        {
                            if (CanDeleteDetail(System.Convert.ToInt32(detailRow["ID"]))) cnDeletedRows++;
                        }
                    }
                }
                // A shipment created from a route is refused unless DontAskAnything is set. This
                // test does not look at flSave, so its message can follow an earlier one.
                if (!DontAskAnything && isShipWithRoute)
                {
                    flSave = false;
                    System.Windows.Forms.MessageBox.Show("Rotadan oluşturulan sevkiyat kaydedilemez!");
                }
                // For shipping documents, the quantity of each package (set) line is rebuilt from
                // its component lines. The components point to the package through OwnerDetailID.
                if (flSave && (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy))
                {
                    DataRow SetRow;
                    DataRow detailRow;
                    double OneProduct = 0;
                    bool HasChild;
                    // One command is reused for every CardType lookup in the loop and is disposed
                    // after it.
                    SqlCeCommand command = new SqlCeCommand();
                    command.Connection = frmMain.DBConnection;
                    for (int i = 0; i < MasterDS.Tables["Details"].Rows.Count; i++)
                    {
                        detailRow = MasterDS.Tables["Details"].Rows[i];
                        if (detailRow.RowState == DataRowState.Deleted) continue;
                        command.CommandText = "SELECT CardType FROM Products WHERE ID = @ProductID";
                        command.Parameters.Clear();
                        command.Parameters.AddWithValue("@ProductID", detailRow["ProductID"]);
                        // Only lines whose product card type is scPackage are checked. Every other
                        // line passes unchanged.
                        if (Convert.ToInt32(command.ExecuteScalar()) == (int)StockCardTypeConstants.scPackage)
                        {
                            // HasChild is true when at least one live component line points at
                            // this package and has a positive quantity. Without such a component,
                            // the package keeps its own quantity.
                            HasChild = false;
                            for (int j = 0; j < MasterDS.Tables["Details"].Rows.Count; j++)
                            {
                                SetRow = MasterDS.Tables["Details"].Rows[j];
                                if (SetRow.RowState != DataRowState.Deleted && Convert.ToInt32(SetRow["OwnerDetailID"]) == Convert.ToInt32(detailRow["ID"]) && Convert.ToDouble(SetRow["Quantity"]) > 0) HasChild = true;
                            }
                            if (HasChild)
                            {
                                // The package quantity is reset to 0. The first matching component
                                // then sets it, and every later component must give the same
                                // value.
                                detailRow["Quantity"] = 0;
                                for (int j = 0; j < MasterDS.Tables["Details"].Rows.Count; j++)
                                {
                                    SetRow = MasterDS.Tables["Details"].Rows[j];
                                    // Components with an OwnerDetailID of -1 belong to no set and
                                    // are skipped. Any other matching OwnerDetailID is checked, as
                                    // in the earlier HasChild loop.
                                    if (SetRow.RowState != DataRowState.Deleted && (Convert.ToInt32(SetRow["OwnerDetailID"]) != -1) && (Convert.ToInt32(SetRow["OwnerDetailID"]) == Convert.ToInt32(detailRow["ID"])))
                                    {
                                        // OneProduct is the number of units of this component in
                                        // one package, taken from the ordered quantities. Example:
                                        // package ordered 2, component ordered 6, so OneProduct =
                                        // 3.
                                        OneProduct = Convert.ToDouble(SetRow["OrderQuantity"]) / Convert.ToDouble(Convert.ToString(detailRow["OrderQuantity"]));
                                        // The component quantity must be positive and a whole
                                        // multiple of OneProduct. With OneProduct 3, a quantity of
                                        // 9 gives 3 packages, while 8 (remainder 2) or 0 falls to
                                        // the error branch below.
                                        if (Convert.ToDouble(SetRow["Quantity"]) > 0 && Convert.ToDouble(SetRow["Quantity"]) % OneProduct == 0)
                                        {
                                            // The first matching component decides the package
                                            // quantity, for example 9 / 3 = 3.
                                            if (Convert.ToDouble(detailRow["Quantity"]) == 0) detailRow["Quantity"] = Convert.ToDouble(SetRow["Quantity"]) / OneProduct;
                                            else
                                            {
                                                // Each later component must give the same package
                                                // count. Example: ordered 4 against a package
                                                // ordered 2 gives OneProduct 2, so a shipped 6 gives
                                                // 3 (match) and a shipped 8 gives 4 (error).
                                                if (Convert.ToDouble(detailRow["Quantity"]) != (Convert.ToDouble(SetRow["Quantity"]) / OneProduct))
                                                {
                                                    flSave = false;
                                                    System.Windows.Forms.MessageBox.Show(Convert.ToString(detailRow["ProductCode"]) + " Ürününün sevkiyat miktarı hatalı!");
                                                    // break leaves only the component loop. The outer
                                                    // loop goes on, so more package lines can report
                                                    // their own errors.
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            flSave = false;
                                            System.Windows.Forms.MessageBox.Show(Convert.ToString(detailRow["ProductCode"]) + " Ürününün sevkiyat miktarı hatalı!");
                                            break;
                                        }
                                    }
                                }
                            }
                            // Once any package has failed, this line and every package line
                            // checked after it in this pass get quantity 0.
                            if (!flSave) detailRow["Quantity"] = 0;
                        }
                    }
                    command.Dispose();
                    command = null;
                }
                // Refuses an empty document unless DontAskAnything is set: either no rows are
                // listed, or every listed row was counted as a deletable zero-quantity line.
                // Example: 3 rows with cnDeletedRows 3.
                if (!DontAskAnything && flSave && (DetailsList.DataRows.Count == 0 || DetailsList.DataRows.Count == cnDeletedRows))
                {
                    flSave = false;
                    System.Windows.Forms.MessageBox.Show("Boş Evrak Kayıt Edilemez!");
                }
                // Runs only after every check has passed. Zero-quantity shipping lines are removed
                // through DeleteDetailListItem, walking from the last row. The address combo text
                // is then stored as AddressCode.
                if (!DontAskAnything && flSave && (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy))
                {
                    DataRow detailRow;
                    for (int i = MasterDS.Tables["Details"].Rows.Count - 1; i >= 0; i--)
                    {
                        detailRow = MasterDS.Tables["Details"].Rows[i];
                        if (detailRow.RowState != DataRowState.Deleted && Convert.ToDouble(detailRow["Quantity"]) <= 0)
                        {
                            if (CanDeleteDetail(System.Convert.ToInt32(detailRow["ID"]))) DeleteDetailListItem(System.Convert.ToInt32(detailRow["ID"]));
                        }
                    }
                    MasterView.CurrentRow["AddressCode"] = ((ItemComboBox)MasterView.Items["Address"]).Text;
                }
                if (flSave)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    // Stock inventory documents skip CalculateOperation, so the totals copied
                    // below keep whatever values the fields already hold.
                    if (OpType != OperationType.opStockInventory) CalculateOperation();
                    // The totals are copied into the master row before saving, so the Operations
                    // adapter update writes them.
                    MasterView.CurrentRow["ProductTotal"] = StockTotal;
                    MasterView.CurrentRow["ServiceTotal"] = ServiceTotal;
                    MasterView.CurrentRow["DetailDiscountTotal"] = DetailDiscountTotal;
                    MasterView.CurrentRow["DetailVATTotal"] = VATTotal;
                    MasterView.CurrentRow["DiscountRate1"] = OpDiscountRate1;
                    MasterView.CurrentRow["DiscountTotal1"] = OpDiscountTotal1;
                    MasterView.CurrentRow["DiscountRate2"] = OpDiscountRate2;
                    MasterView.CurrentRow["DiscountTotal2"] = OpDiscountTotal2;
                    MasterView.CurrentRow["PreTotal"] = PreVATTotal;
                    MasterView.CurrentRow["VATTotal"] = VATTotal;
                    MasterView.CurrentRow["RoundTotal"] = OpRoundTotal;
                    // The stored OperationTotal is net of the rounding amount. For example,
                    // 1000.40 with a rounding of 0.40 is stored as 1000.
                    MasterView.CurrentRow["OperationTotal"] = OperationTotal - OpRoundTotal;
                    MasterView.CurrentRow["ReportCurrency"] = frmMain.ReportCurrencyValue;
                    MasterView.CurrentRow["CurrentOperationTotal"] = CurrentOperationTotal;
                    // Report-currency total, rounded to 2 decimals. For example, 1000 / 25 =
                    // 40.00. A zero rate would divide by zero, and the next line overrides that
                    // case with 0.
                    MasterView.CurrentRow["OperationTotalReport"] = myRound((OperationTotal - OpRoundTotal) / frmMain.ReportCurrencyValue, 2);
                    if (OperationTotal - OpRoundTotal == 0 || frmMain.ReportCurrencyValue == 0) MasterView.CurrentRow["OperationTotalReport"] = 0;
                    // SaveOperationAndDetails can refuse the save or the user can decline it. The
                    // panels switch and CheckRelations runs in either case.
                    SaveOperationAndDetails();
                    plDetail.Visible = false;
                    plMaster.Visible = true;
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    CheckRelations();
                }
            }
            else
            {
                // Operation types other than the eight above are recalculated and shown on the
                // summary panel without saving here.
                CalculateOperation();
                // The foreign-currency total and rate fields can be edited only when the summary
                // currency is not the local currency.
                SummaryView.Items["CurrentTotal"].Enabled = (Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value) != frmMain.LocalCurrencyID);
                SummaryView.Items["CurrentCurrencyValue"].Enabled = (Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value) != frmMain.LocalCurrencyID);
                plDetail.Visible = false;
                plSummary.Visible = true;
            }
        }

        /// <summary>
        /// Adds products from the search result list on double click. With no multi-selection
        /// (ProductIDList empty), the active row is added with quantity 1. Otherwise each selected
        /// row with a positive EQuantity is added with that quantity.
        /// </summary>
        private void ProductSearchResultList_DoubleClick(object sender, EventArgs e)
        {
            if (ProductSearchResultList.ActiveRowIndex > -1)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // Hides the result panel and enables the detail buttons again, which leaves the
                // form in its normal detail state.
                plProductSearchResult.Visible = false;
                lbDetailBack.Enabled = true;
                lbDetailNext.Enabled = true;
                lbPrepare.Enabled = true;
                lbProductFind.Text = "Ara";
                if (ProductIDList.Count == 0) AddToDetails(System.Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[ProductSearchResultList.ActiveRowIndex]["ProductID"]), System.Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[ProductSearchResultList.ActiveRowIndex]["BarcodeID"]), System.Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[ProductSearchResultList.ActiveRowIndex]["SerialID"]), "", 1, -1, false, -1, string.Empty, string.Empty);
                else
                {
                    DataRow mDataRow;
                    for (int i = 0; i < ProductIDList.Count; i++)
                    {
                        // ProductIDList holds row indexes into the ProductSearchResult table, not
                        // product IDs.
                        mDataRow = MasterDS.Tables["ProductSearchResult"].Rows[System.Convert.ToInt32(ProductIDList[i])];
                        // Selected rows with zero or negative EQuantity are skipped.
                        if (Convert.ToDouble(mDataRow["EQuantity"]) > 0) AddToDetails(System.Convert.ToInt32(mDataRow["ProductID"]), System.Convert.ToInt32(mDataRow["BarcodeID"]), System.Convert.ToInt32(mDataRow["SerialID"]), "", System.Convert.ToDouble(mDataRow["EQuantity"]), -1, false, -1, string.Empty, string.Empty);
                    }
                }
                // After the products are added, the result table is emptied and removed from
                // MasterDS.
                if (MasterDS.Tables["ProductSearchResult"] != null)
                {
                    MasterDS.Tables["ProductSearchResult"].Rows.Clear();
                    MasterDS.Tables.Remove("ProductSearchResult");
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Persists the current document. A series of gates can clear SaveIt: sync state, local
        /// stock balance, whether there are changes, user confirmation, remote balance and, for
        /// invoices, the revenue form. After that, Operations, Details, Serials and SerialDetails
        /// are written in that order.
        /// </summary>
        private void SaveOperationAndDetails()
        {
            bool SaveIt = true;
            // termDays stays 0 in three cases: there is no customer (ID -1), the lookup returns
            // null or DBNull, or any exception occurs (it is swallowed). TermDate then equals
            // CreationDate.
            int termDays = 0;
            try
            {
                if (Convert.ToInt32(MasterView.CurrentRow["CustomerID"]) > -1)
                {
                    SqlCeCommand command = new SqlCeCommand();
                    command.Connection = frmMain.DBConnection;
                    command.CommandText = "SELECT TermDays FROM Customers WHERE ID = @CustomerID";
                    command.Parameters.AddWithValue("@CustomerID", Convert.ToInt32(MasterView.CurrentRow["CustomerID"]));
                    object scalarValue = command.ExecuteScalar();
                    if (scalarValue != null && scalarValue != DBNull.Value) termDays = System.Convert.ToInt32(scalarValue);
                    command.Dispose();
                    command = null;
                }
            }
            catch (Exception) { }
            // Due date is the creation date plus the customer's term days, for example a creation
            // date 30 days earlier than the due date for termDays 30.
            MasterView.CurrentRow["TermDate"] = Convert.ToDateTime(MasterView.CurrentRow["CreationDate"]).AddDays(termDays);
            // A document already marked synchronized is refused. The exception is when auto sync
            // is on both globally and for this operation type; then it can be saved and sent
            // again.
            if (Convert.ToInt32(MasterView.CurrentRow["Synchronized"]) == (int)OperationSynchronizationType.ostSynchronized && (!(Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString((int)OpType), "False")))))
            {
                SaveIt = false;
                System.Windows.Forms.MessageBox.Show("Merkeze Gönderilmiş Evrak Değiştirilemez!");
            }
            if (SaveIt)
            {
                // The local stock check runs only when the balance-check setting is on and the
                // process takes products out.
                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCheckProductBalance", "False")))
                {
                    if (ProcType == StockProcessType.sprProductOut)
                    {
                        SqlCeCommand command = new SqlCeCommand();
                        command.Connection = frmMain.DBConnection;
                        object scalarValue;
                        DataRow mDataRow;
                        double OldEntityQuantity;
                        for (int i = 0; i < MasterDS.Tables["Details"].Rows.Count; i++)
                        {
                            mDataRow = MasterDS.Tables["Details"].Rows[i];
                            if (mDataRow.RowState == DataRowState.Deleted) continue;
                            // Available stock in the line's unit is (StockIn - StockOut) divided
                            // by the unit multiplier. Example: 120 pieces with multiplier 12 gives
                            // 10. When no unit row matches, the LEFT JOIN yields NULL and the
                            // available stock is treated as 0.
                            command.CommandText = "SELECT (Products.StockIn - Products.StockOut) / Units.Multiplier " + "FROM Products LEFT JOIN Units ON (Units.ProductID = Products.ID) AND (Units.UnitID = @UnitID) " + "WHERE Products.ID = @ProductID";
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@UnitID", mDataRow["UnitID"]);
                            command.Parameters.AddWithValue("@ProductID", mDataRow["ProductID"]);
                            OldEntityQuantity = 0;
                            scalarValue = command.ExecuteScalar();
                            if (scalarValue != null && scalarValue != DBNull.Value) OldEntityQuantity = System.Convert.ToDouble(scalarValue);
                            // A new line needs available stock minus its quantity to be at least
                            // 0. Example: 10 available and 12 requested gives -2, so the save is
                            // refused.
                            if (mDataRow.RowState == DataRowState.Added)
                            {
                                // The loop keeps going after a shortage, so every short line shows
                                // its own message.
                                if (OldEntityQuantity - Convert.ToDouble(mDataRow["Quantity"]) < 0)
                                {
                                    System.Windows.Forms.MessageBox.Show(Convert.ToString(mDataRow["Name"]) + " Adlı Stok İçin Mevcut Yeterli Değil! ");
                                    SaveIt = false;
                                }
                            }
                            // A modified line has its original quantity credited back before the
                            // new quantity is taken. Example: 10 available, original 5, new 12
                            // gives 10 + 5 - 12 = 3, so the save is allowed.
                            if (mDataRow.RowState == DataRowState.Modified)
                            {
                                if (OldEntityQuantity + Convert.ToDouble(mDataRow["Quantity", DataRowVersion.Original]) - Convert.ToDouble(mDataRow["Quantity"]) < 0)
                                {
                                    System.Windows.Forms.MessageBox.Show(Convert.ToString(mDataRow["Name"]) + " Adlı Stok İçin Mevcut Yeterli Değil! ");
                                    SaveIt = false;
                                }
                            }
                        }
                        command.Dispose();
                        command = null;
                    }
                }
            }
            if (SaveIt)
            {
                // When neither the operation nor its details have changes, SaveIt becomes false
                // and nothing is written or reverted.
                if (OperationOrDetailsHasChanges())
                {
                    DialogResult mDialogResult;
                    if (!DontAskAnything)
                    {
                        // The confirmation text differs when the document will also be sent. In
                        // both cases No is the default button.
                        if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString((int)OpType), "False"))) mDialogResult = System.Windows.Forms.MessageBox.Show("Evrak Kayıt Edilip Merkeze Gönderilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                        else mDialogResult = System.Windows.Forms.MessageBox.Show("Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                        SaveIt = (mDialogResult == DialogResult.Yes);
                    }
                    else SaveIt = true;
                    if (SaveIt)
                    {
                        // The remote balance check runs only when auto sync and the balance check
                        // are both on. The web service gets the Details table. Any reply other
                        // than "OK" is shown as the message and stops the save.
                        if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString((int)OpType), "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCheckProductBalance", "False")))
                        {
                            try
                            {
                                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                                string CheckProductBalanceResult = frmMain.ByteWS.CheckProductBalance(frmMain.WebServicePass, frmMain.DBName, MasterDS.Tables["Details"]);
                                if (CheckProductBalanceResult != "OK")
                                {
                                    System.Windows.Forms.MessageBox.Show(CheckProductBalanceResult);
                                    SaveIt = false;
                                }
                            }
                            catch (WebException e1)
                            {
                                // On a network failure the save stops. The message lists the
                                // exception text, the status, any inner exception and, when there
                                // is an HTTP response, its numeric and named status code.
                                SaveIt = false;
                                StringBuilder Msg = new System.Text.StringBuilder();
                                Msg.Append(string.Format("Messsage: {0}", e1.Message));
                                Msg.Append("\n");
                                Msg.Append("Status: " + e1.Status);
                                Msg.Append("\n");
                                if (null != e1.InnerException)
                                {
                                    Msg.Append("InnerException: " + e1.InnerException.ToString());
                                    Msg.Append("\n");
                                }
                                HttpWebResponse resp = e1.Response as HttpWebResponse;
                                if (null != resp)
                                {
                                    HttpStatusCode httpCode = resp.StatusCode;
                                    Msg.Append(((int)httpCode) + "-" + httpCode + resp.StatusDescription);
                                    Msg.Append("\n");
                                    // The HTTP response is closed once its status has been read.
                                    resp.Close();
                                }
                                System.Windows.Forms.MessageBox.Show(Msg.ToString());
                            }
                        }
                    }
                    else
                    {
                        // The user declined. Uncommitted changes in all four tables are rejected,
                        // and then the form reloads: an existing document is reopened through its
                        // list row, and a new one is replaced by a fresh document.
                        SaveIt = false;
                        MasterDS.Tables["Serials"].RejectChanges();
                        MasterDS.Tables["SerialDetails"].RejectChanges();
                        MasterDS.Tables["Details"].RejectChanges();
                        MasterDS.Tables["Operations"].RejectChanges();
                        if (prnOperationID > -1)
                        {
                            int rowIndex = -1;
                            for (int i = 0; i < MasterList.DataRows.Count; i++)
                            {
                                // The rowIndex == -1 test keeps the first row whose ID matches.
                                if (rowIndex == -1 && Convert.ToInt32(MasterList.DataRows[i]["ID"]) == prnOperationID) rowIndex = i;
                            }
                            if (rowIndex > -1)
                            {
                                MasterList.ActiveRowIndex = rowIndex;
                                // Reopens the document by running the list's double-click handler
                                // against the row made active.
                                MasterList_DoubleClick(null, EventArgs.Empty);
                            }
                        }
                        else
                        {
                            AddNewOperation();
                            plList.Visible = false;
                            plMaster.Visible = true;
                        }
                    }
                }
                else
                {
                    // No changes, so nothing is saved and the form is left as it is.
                    SaveIt = false;
                }
            }
            if (SaveIt)
            {
                // isSynchronized puts the synchronized state back on the row before it is written.
                if (isSynchronized) MasterView.CurrentRow["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                // The seven invoice types keep a linked payment or revenue record in step with the
                // document's payment type.
                if (OpType == OperationType.opPurchaseInvoice || OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice || OpType == OperationType.opPurchaseInvoiceReturn || OpType == OperationType.opSalesInvoiceReturn || OpType == OperationType.opArrestedPurchaseInvoice || OpType == OperationType.opArrestedSalesInvoice)
                {
                    // An open payment type needs no linked record. For a modified operation,
                    // DeleteRevenue receives the row, and RevenueID is set to -1.
                    if (Convert.ToInt32(MasterView.Items["PaymentType"].Value) == (int)PaymentType.ptOpen)
                    {
                        // The operation row is found by the ID of the row at
                        // MasterList.ActiveRowIndex.
                        DataRow operationRow = MasterDS.Tables["Operations"].Rows.Find(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["ID"]);
                        if (operationRow.RowState == DataRowState.Modified) DeleteRevenue(operationRow);
                        MasterView.CurrentRow["RevenueID"] = -1;
                    }
                    else
                    {
                        // Any other payment type opens frmRevenue modally. Purchase invoices,
                        // sales returns and arrested purchases map to opPayment with cptLoan.
                        // Sales, purchase returns, retail and arrested sales map to opRevenue with
                        // cprCredit.
                        frmRevenue mfrmRevenue = new frmRevenue();
                        switch (OpType)
                        {
                            case OperationType.opPurchaseInvoice:
                            case OperationType.opSalesInvoiceReturn:
                            case OperationType.opArrestedPurchaseInvoice:
                                mfrmRevenue.OpType = OperationType.opPayment;
                                mfrmRevenue.PrType = CurrentProcessType.cptLoan;
                                break;

                            case OperationType.opSalesInvoice:
                            case OperationType.opPurchaseInvoiceReturn:
                            case OperationType.opRetailInvoice:
                            case OperationType.opArrestedSalesInvoice:
                                mfrmRevenue.OpType = OperationType.opRevenue;
                                mfrmRevenue.PrType = CurrentProcessType.cprCredit;
                                break;
                        }
                        mfrmRevenue.oboCustomerCode = MasterView.Items["CustomerCode"].Text;
                        mfrmRevenue.oboCustomerID = Convert.ToInt32(MasterView.Items["CustomerName"].Value);
                        mfrmRevenue.oboCustomerName = MasterView.Items["CustomerName"].Text;
                        mfrmRevenue.oboDocumentDate = Convert.ToDateTime(MasterView.Items["CreationDate"].Value);
                        mfrmRevenue.oboTotal = OperationTotal - OpRoundTotal;
                        mfrmRevenue.oboCurrentTotal = Convert.ToDouble(SummaryView.Items["CurrentTotal"].Value);
                        mfrmRevenue.oboPayment = (PaymentType)(byte)Convert.ToInt32(MasterView.Items["PaymentType"].Value);
                        mfrmRevenue.oboCurrentCurrencyID = Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value);
                        mfrmRevenue.oboCurrentCurrencyValue = Convert.ToDouble(SummaryView.Items["CurrentCurrencyValue"].Value);
                        mfrmRevenue.prnRevenueID = Convert.ToInt32(MasterView.CurrentRow["RevenueID"]);
                        mfrmRevenue.oboRelatedRevenue = true;
                        mfrmRevenue.OwnedByOperation = true;
                        mfrmRevenue.loanAction = LoanAction;
                        mfrmRevenue.minRevenue = minRevenue;
                        // For a modified document, the form also gets the payment type from the
                        // row's Original version, so it sees both the old and the new type.
                        if (MasterView.CurrentRow.RowState == DataRowState.Modified) mfrmRevenue.oboOldPayment = (PaymentType)(byte)Convert.ToInt32(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["PaymentType", DataRowVersion.Original]);
                        mfrmRevenue.ShowDialog();
                        MasterView.CurrentRow["RevenueID"] = mfrmRevenue.prnRevenueID;
                        mfrmRevenue.Dispose();
                        mfrmRevenue = null;
                        GC.Collect();
                        // The save goes on only if the revenue form leaves a RevenueID above -1. A
                        // result of -1 stops everything below.
                        SaveIt = Convert.ToInt32(MasterView.CurrentRow["RevenueID"]) > -1;
                    }
                }
            }
            if (SaveIt)
            {
                // The local currency always gets a rate of 1.
                if (Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value) == frmMain.LocalCurrencyID) MasterView.CurrentRow["CurrentCurrencyValue"] = 1;
                ApplyCustomerLoanCreditValues(MasterView.CurrentRow);
                // Operations are written before Details. prnOperationID is read from the row's ID
                // after that update, and new detail rows take the same ID as their OperationID.
                OperationsDA.Update(MasterDS, "Operations");
                prnOperationID = System.Convert.ToInt32(MasterView.CurrentRow["ID"]);
                foreach (DataRow mDetailRow in MasterDS.Tables["Details"].Rows)
                {
                    if (mDetailRow.RowState == DataRowState.Added) mDetailRow["OperationID"] = MasterView.CurrentRow["ID"];
                    ApplyStockInOutValues(mDetailRow);
                }
                if (Convert.ToInt32(MasterView.CurrentRow["RevenueID"]) > -1)
                {
                    // Links the revenue record in CurrentMT back to this operation's ID.
                    DB.ExecuteNonQuery("UPDATE CurrentMT SET OperationID = " + System.Convert.ToString(prnOperationID) + " WHERE ID = " + System.Convert.ToString(MasterView.CurrentRow["RevenueID"]));
                }
                // mTStringList records the IDs of live detail rows before the Details update, in
                // table order. Component OwnerDetailID values that hold those earlier IDs are
                // matched against it after the update.
                TStringList mTStringList = new TStringList();
                for (int i = 0; i < MasterDS.Tables["Details"].Rows.Count; i++)
                {
                    if (MasterDS.Tables["Details"].Rows[i].RowState != DataRowState.Deleted) mTStringList.Append(System.Convert.ToString(MasterDS.Tables["Details"].Rows[i]["ID"]));
                }
                // IDList is emptied before the Details update. It is read further down as a map
                // from detail IDs before the save to the saved ones, so it holds only entries made
                // from here on.
                IDList.Clear();
                DetailsDA.Update(MasterDS, "Details");
                SqlCeCommand TmpCommand = new SqlCeCommand();
                TmpCommand.Connection = frmMain.DBConnection;
                DataRow mDataRow;
                object TmpObject;
                int ProductCardType;
                for (int i = 0; i < MasterDS.Tables["Details"].Rows.Count; i++)
                {
                    mDataRow = MasterDS.Tables["Details"].Rows[i];
                    TmpCommand.CommandText = "SELECT CardType FROM Products WHERE ID = @ProductID";
                    TmpCommand.Parameters.Clear();
                    TmpCommand.Parameters.AddWithValue("@ProductID", mDataRow["ProductID"]);
                    TmpObject = TmpCommand.ExecuteScalar();
                    if (TmpObject != null && TmpObject != DBNull.Value) ProductCardType = System.Convert.ToInt32(TmpObject);
                    else ProductCardType = -1;
                    // For set lines (card type 6 or scPackage), any component whose OwnerDetailID
                    // equals the recorded ID at the same position is pointed at the line's saved
                    // ID, both in the database and in the row.
                    if (ProductCardType == 6 || ProductCardType == (int)StockCardTypeConstants.scPackage)
                    {
                        for (int j = 0; j < MasterDS.Tables["Details"].Rows.Count; j++)
                        {
                            DataRow mDataRow2 = MasterDS.Tables["Details"].Rows[j];
                            if (Convert.ToInt32(mDataRow2["OwnerDetailID"]) == Convert.ToInt32(mTStringList[i]))
                            {
                                DB.ExecuteNonQuery("UPDATE Details SET OwnerDetailID = " + System.Convert.ToString(mDataRow["ID"]) + " WHERE ID = " + System.Convert.ToString(mDataRow2["ID"]));
                                mDataRow2["OwnerDetailID"] = System.Convert.ToString(mDataRow["ID"]);
                            }
                        }
                        // AcceptChanges marks the rewritten OwnerDetailID values as unchanged, so
                        // a later adapter update does not write them again.
                        MasterDS.Tables["Details"].AcceptChanges();
                    }
                }
                TmpCommand.Dispose();
                TmpCommand = null;
                if (MasterDS.Tables["SerialDetails"].Rows.Count > 0)
                {
                    mDataRow = null;
                    for (int i = 0; i < MasterDS.Tables["SerialDetails"].Rows.Count; i++)
                    {
                        mDataRow = MasterDS.Tables["SerialDetails"].Rows[i];
                        // A live serial detail takes the mapped DetailID and the operation ID only
                        // when IDList gives a numeric value for its current DetailID. Otherwise it
                        // is left as it is.
                        if (mDataRow.RowState != DataRowState.Deleted) if (myMath.IsNumber(IDList.Values(System.Convert.ToString(mDataRow["DetailID"]))))
                            {
                                mDataRow["DetailID"] = System.Convert.ToInt32(IDList.Values(System.Convert.ToString(mDataRow["DetailID"])));
                                mDataRow["OperationID"] = System.Convert.ToInt32(MasterView.CurrentRow["ID"]);
                            }
                    }
                    // IDList is emptied again before the Serials update and then read as a map for
                    // serial IDs in the same way.
                    IDList.Clear();
                    SerialsDA.Update(MasterDS, "Serials");
                    for (int i = 0; i < MasterDS.Tables["SerialDetails"].Rows.Count; i++)
                    {
                        mDataRow = MasterDS.Tables["SerialDetails"].Rows[i];
                        if (mDataRow.RowState != DataRowState.Deleted) if (myMath.IsNumber(System.Convert.ToString(mDataRow["SerialID"])))
                            {
                                // SerialID is replaced only when both the current value and its
                                // mapped value are numeric.
                                if (myMath.IsNumber(IDList.Values(System.Convert.ToString(mDataRow["SerialID"])))) mDataRow["SerialID"] = System.Convert.ToInt32(IDList.Values(System.Convert.ToString(mDataRow["SerialID"])));
                            }
                    }
                    SerialDetailsDA.Update(MasterDS.Tables["SerialDetails"]);
                }
                UpdateSerialStatus();
                // For a new document, when DocumentNumberChanged returns false for the entered
                // number, the numbering seed for this type is set with 1.
                if (isNewOperation)
                {
                    if (!DocumentNumbering.DocumentNumberChanged((int)OpType, MasterView.Items["DocumentNo"].Text)) DocumentNumbering.SetDocumentNumberSeed((int)OpType, 1);
                }
                // Auto send runs only after everything is written locally. Stock transfer, stock
                // in and stock out go through Synchronize_StockInOut, and all other types go
                // through Synchronize_Operation.
                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString((int)OpType), "False")))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    if (OpType == OperationType.opStoreTransfer || OpType == OperationType.opStockIn || OpType == OperationType.opStockOut)
                    {
                        // Reachability is tested by asking the web service for its version. An
                        // empty reply or any exception counts as unreachable, and Synchronized is
                        // then set to 0.
                        string AppVer = string.Empty;
                        try
                        {
                            AppVer = frmMain.ByteWS.GetWBVersion(frmMain.WebServicePass);
                        }
                        catch { AppVer = string.Empty; }
                        if (AppVer != string.Empty)
                        {
                            if (OnlineSync.Synchronize_StockInOut(OpType, prnOperationID))
                            {
                                DB.ExecuteNonQuery("Update Operations Set Synchronized = 1 Where ID = " + Convert.ToString(prnOperationID));
                                System.Windows.Forms.MessageBox.Show("Evrak Merkeze Gönderildi!");
                                // After a successful send, the document is deleted locally if
                                // cbDeleteAfterSend is on.
                                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbDeleteAfterSend", "False"))) DeleteOperation();
                            }
                            else
                            {
                                DB.ExecuteNonQuery("Update Operations Set Synchronized = 0 Where ID = " + Convert.ToString(prnOperationID));
                                System.Windows.Forms.MessageBox.Show("Evrak Gönderilemedi!");
                            }
                        }
                        else
                        {
                            DB.ExecuteNonQuery("Update Operations Set Synchronized = 0 Where ID = " + Convert.ToString(prnOperationID));
                            System.Windows.Forms.MessageBox.Show("Web Servisine Ulaşılamıyor!");
                        }
                    }
                    else
                    {
                        string AppVer = string.Empty;
                        try
                        {
                            AppVer = frmMain.ByteWS.GetWBVersion(frmMain.WebServicePass);
                        }
                        catch { AppVer = string.Empty; }
                        if (AppVer != string.Empty)
                        {
                            if (OnlineSync.Synchronize_Operation(OpType, prnOperationID))
                            {
                                DB.ExecuteNonQuery("Update Operations Set Synchronized = 1 Where ID = " + Convert.ToString(prnOperationID));
                                System.Windows.Forms.MessageBox.Show("Evrak Merkeze Gönderildi!");
                                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbDeleteAfterSend", "False"))) DeleteOperation();
                            }
                            else
                            {
                                DB.ExecuteNonQuery("Update Operations Set Synchronized = 0 Where ID = " + Convert.ToString(prnOperationID));
                                System.Windows.Forms.MessageBox.Show("Evrak Gönderilemedi!");
                            }
                        }
                        else
                        {
                            DB.ExecuteNonQuery("Update Operations Set Synchronized = 0 Where ID = " + Convert.ToString(prnOperationID));
                            System.Windows.Forms.MessageBox.Show("Web Servisine Ulaşılamıyor!");
                        }
                    }
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                // The caption is marked as an existing record once the save has finished.
                Text = DefaultCaption + " (Eski Kayıt)";
                try
                {
                    // Remembers the last payment type for invoices. Any failure here, such as an
                    // empty value, is ignored.
                    AppSettings.WriteSettingValue("Invoice", "PaymentType", MasterView.Items["PaymentType"].Value.ToString());
                }
                catch { }
            }
        }
    }
}
