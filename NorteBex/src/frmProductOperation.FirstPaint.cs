/*
 * Lays out the product-operation form's panels on its first paint, carries an opening form's
 * header, customer, discounts and detail rows into this one, and applies the purchase-price hiding
 * setting. The paint handler does its work once, sizing every full-screen panel from the form's
 * client area, then the search panels and button chains inside each panel. The other handlers keep
 * the serial-number picker in step with the MasterDS tables. SerialDetails links the chosen
 * serials to a detail row, Serials holds the serial records loaded through SerialsDA, and
 * SelectSerials holds the rows shown for picking. LoadedSerialCount marks how many of those rows
 * were already there before the picker opened.
 */
using System;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;

#region CompactFramework
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;
using System.Web.Services;
using System.Xml.Serialization;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using LorreRex.CF;
using M3PosDllNet;
using Bluebird.Printer;
using System.Runtime.CompilerServices;
using Customers;
using Sync;
#endregion

namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        #region Design Events

        /// <summary>
        /// Guards the layout so it runs on the first Paint only, once the client area has its final
        /// size. Later repaints skip everything below.
        /// </summary>
        bool Painted = false;
        private void frmProductOperation_Paint(object sender, PaintEventArgs e)
        {
            if (!Painted)
            {
                Painted = true;

                // Ağ üzerinden yazdırma ayarını aktif ederken aynı anda güncelledikten sonra sil aktif edilmesi durumunda benzer hatalar oluşmasın.
                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintByNetwork", "False")) && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbDeleteAfterSend", "False")))
                {
                    // Set before Close() so the flag is already true while the form is closing.
                    forcedClose = true;
                    MessageBox.Show("Ağ Yazdırma ve Güncellemeden Sonra Silme Aynı Anda Kullanılamaz!");
                    this.Close();
                }
                else
                {
                    // Each full-screen panel (list, price monitor, master, detail, summary) is
                    // pinned at 0,0 and sized to the form. Only one is meant to be seen at a time.
                    plList.Top = 0;
                    plList.Left = 0;
                    plList.Width = this.Width;
                    plList.Height = this.ClientRectangle.Height;

                    plListHeader.Width = plList.Width - 2;
                    MasterList.Width = plList.Width - 2;
                    MasterList.Height = plList.Height - (plListHeader.Height + 2);

                    // The close label sits 53 px in from the header's right edge. With a header
                    // 238 wide, Left = 185.
                    lbCloseOperationList.Left = plListHeader.Width - 53;
                    lbNew.Left = 2;
                    lbDelete.Left = lbNew.Left + lbNew.Width;

                    plPriceMonitor.Top = 0;
                    plPriceMonitor.Left = 0;
                    plPriceMonitor.Width = this.Width;
                    plPriceMonitor.Height = this.ClientRectangle.Height;

                    plPriceMonitorHeader.Width = plPriceMonitor.Width - 2;
                    lbClosePriceMonitor.Left = plPriceMonitorHeader.Width - 53;
                    plPriceMonitorSearch.Width = plPriceMonitor.Width - 2;
                    // This chain is laid out from right to left. The find label gets a 2 px
                    // margin, the search-type combo sits 2 px left of it, and the textbox fills
                    // what is left. Example with header 238, label 30, combo 60 and textbox Left
                    // 2: label at 206, combo at 144, textbox width 141.
                    lbFindBarcode.Left = plPriceMonitorHeader.Width - (lbFindBarcode.Width + 2);
                    cbFiyatGorAramaTipi.Left = lbFindBarcode.Left - (cbFiyatGorAramaTipi.Width + 1) - 1;
                    tbBarcode.Width = cbFiyatGorAramaTipi.Left - tbBarcode.Left - 1;

                    plMaster.Top = 0;
                    plMaster.Left = 0;
                    plMaster.Width = this.Width;
                    plMaster.Height = this.ClientRectangle.Height;

                    plMasterHeader.Width = plMaster.Width - 2;
                    MasterView.Width = plMaster.Width - 2;
                    MasterView.Height = plMaster.Height - (plMasterHeader.Height + 2);
                    lbMasterNext.Left = plMasterHeader.Width - (lbMasterNext.Width + 2);
                    lbSelectOperation.Left = lbMasterNext.Left - (lbSelectOperation.Width + 2);
                    plCustomerSearch.Width = plMaster.Width - 2;
                    lbCustomerFind.Left = plMasterHeader.Width - (lbCustomerFind.Width + 2);
                    tbCustomerSearchText.Width = lbCustomerFind.Left - tbCustomerSearchText.Left - 1;

                    plDetail.Top = 0;
                    plDetail.Left = 0;
                    plDetail.Width = this.Width;
                    // The detail panel is 2 px shorter than the client area, so its list heights
                    // come out 2 px smaller than on the other panels.
                    plDetail.Height = this.ClientRectangle.Height - 2;

                    plDetailHeader.Width = plDetail.Width - 2;
                    plProductSearch.Width = plDetail.Width - 2;
                    DetailsList.Width = plDetail.Width - 2;
                    DetailsList.Height = plDetail.Height - (plDetailHeader.Height + plProductSearch.Height + 2);
                    lbDetailNext.Left = plDetailHeader.Width - (lbDetailNext.Width + 2);
                    lbDetailBack.Left = lbDetailNext.Left - (lbDetailBack.Width + 2);
                    lbProductFind.Left = plDetailHeader.Width - (lbProductFind.Width + 2);
                    tbProductSearchText.Width = lbProductFind.Left - tbProductSearchText.Left - 1;
                    // The product search, price list and stock query result panels each take the
                    // exact bounds of DetailsList. They overlay it rather than push it aside.
                    plProductSearchResult.Left = DetailsList.Left;
                    plProductSearchResult.Top = DetailsList.Top;
                    plProductSearchResult.Width = DetailsList.Width;
                    plProductSearchResult.Height = DetailsList.Height;
                    ProductSearchResultList.Width = plProductSearchResult.Width;
                    ProductSearchResultList.Height = plProductSearchResult.Height - 1;
                    plPriceListResult.Left = DetailsList.Left;
                    plPriceListResult.Top = DetailsList.Top;
                    plPriceListResult.Width = DetailsList.Width;
                    plPriceListResult.Height = DetailsList.Height;
                    PriceListResultList.Width = plPriceListResult.Width;
                    PriceListResultList.Height = plPriceListResult.Height - 1;
                    plStockQueryResult.Left = DetailsList.Left;
                    plStockQueryResult.Top = DetailsList.Top;
                    plStockQueryResult.Width = DetailsList.Width;
                    plStockQueryResult.Height = DetailsList.Height;
                    StockQueryResultList.Width = plStockQueryResult.Width;
                    StockQueryResultList.Height = plStockQueryResult.Height - 1;

                    // The serial panel replaces the product search bar. The serial list fills the
                    // space below it, down to the bottom of the detail panel.
                    plSerial.Top = plProductSearch.Top;
                    plSerial.Left = plProductSearch.Left;
                    plSerial.Width = plProductSearch.Width;
                    plSerialList.Left = DetailsList.Left;
                    plSerialList.Top = plSerial.Top + plSerial.Height + 2;
                    plSerialList.Width = DetailsList.Width;
                    plSerialList.Height = plDetail.Height - (plDetailHeader.Height + plSerial.Height + 2);
                    SerialsList.Width = plSerialList.Width;
                    SerialsList.Height = plSerialList.Height - 1;

                    // The customer search results start just below the customer search bar and
                    // take MasterView's width. Their height is MasterView's height less the bar.
                    plCustomerSearchResult.Left = MasterView.Left;
                    plCustomerSearchResult.Top = plCustomerSearch.Top + plCustomerSearch.Height;
                    plCustomerSearchResult.Width = MasterView.Width;
                    plCustomerSearchResult.Height = MasterView.Height - plCustomerSearch.Height;
                    CustomerSearchResultList.Width = plCustomerSearchResult.Width;
                    CustomerSearchResultList.Height = plCustomerSearchResult.Height - 1;

                    plSummary.Top = 0;
                    plSummary.Left = 0;
                    plSummary.Width = this.Width;
                    plSummary.Height = this.ClientRectangle.Height;

                    plSummaryHeader.Width = plSummary.Width - 2;
                    SummaryView.Width = plSummary.Width - 2;
                    SummaryView.Height = plSummary.Height - (plSummaryHeader.Height + 2);
                    lbSummaryNext.Left = plSummaryHeader.Width - (lbSummaryNext.Width + 2);
                    lbSummaryBack.Left = lbSummaryNext.Left - (lbSummaryBack.Width + 2);
                    // cbDays takes the same spot and width as the customer search textbox, so the
                    // two share one slot.
                    cbDays.Left = tbCustomerSearchText.Left;
                    cbDays.Top = tbCustomerSearchText.Top;
                    cbDays.Width = tbCustomerSearchText.Width;

                    // Centres the print panel vertically within the master panel. For example, a
                    // master panel 300 high and a print panel 120 high give Top = 90.
                    plPrint.Top = (plMaster.Height - plPrint.Height) / 2;
                    plPrint.Width = DetailsList.Width - 4;
                    dvPrint.Width = plPrint.Width - 2;
                    dvPrint.Height = plPrint.Height - 2;
                    btnExit.Left = plPrint.Width - (btnExit.Width + 4);
                    btnPrint.Left = plPrint.Width - (btnPrint.Width + 4 + btnExit.Width + 2);

                    plSerial.Top = plProductSearch.Top;
                    plSerial.Left = plProductSearch.Left;
                    plSerial.Width = plProductSearch.Width;

                    // Docking to Bottom moves the keyboard to the foot of the form. Setting the
                    // dock back to None keeps that position but frees the size to be set by hand.
                    LocalKeyboard.Dock = DockStyle.Bottom;
                    LocalKeyboard.Dock = DockStyle.None;
                    LocalKeyboard.Width = this.Width;
                    // Because (H/5) % H equals H/5 for any positive H, this is (H/5 + 1) * 5. The
                    // height becomes the next multiple of 5 above H, with integer division: 100
                    // gives 105, and 103 also gives 105.
                    LocalKeyboard.Height = ((LocalKeyboard.Height / 5) % LocalKeyboard.Height + 1) * 5;
                    LocalKeyboard.Visible = useTurkishKeyboard;

                    // Mono stacks the panels' windows in the order it makes them, not in the form's
                    // order (the header above the document list, the keyboard above all); the
                    // form's order is laid on them again.
                    Control[] zOrder = new Control[Controls.Count];
                    // Walks the copy from last to first, calling BringToFront on each. Index 0 is
                    // raised last, so it ends frontmost, which matches the Controls collection
                    // order.
                    Controls.CopyTo(zOrder, 0);
                    for (int i = zOrder.Length - 1; i >= 0; i--)
                        zOrder[i].BringToFront();

                    // When this form is opened from another one, the owner's current header values
                    // are written into this form's current row. ID, OperationType, DocumentNo and
                    // PaymentType keep this form's values so it keeps its own identity.
                    if (arrOwner != null)
                    {
                        // Copies by column name from the owner's table, so this form's table must
                        // have every column the owner's has.
                        DataRow drArrOwner = arrOwner.MasterView.CurrentRow;
                        DataRow dr = MasterView.CurrentRow;
                        foreach (DataColumn clmnt in drArrOwner.Table.Columns)
                        {
                            if (clmnt.ColumnName != "ID" && clmnt.ColumnName != "OperationType" && clmnt.ColumnName != "DocumentNo" && clmnt.ColumnName != "PaymentType")
                                dr[clmnt.ColumnName] = drArrOwner[clmnt.ColumnName];
                        }
                        // Applies the owner's cached customer and price-group values through the
                        // same SelectCustomer path used when a customer is picked here.
                        SelectCustomer(arrOwner.arrBuyPriceGroupID, arrOwner.arrSellPriceGroupID, arrOwner.arrCustomerCode, arrOwner.arrCustomerNameInt, arrOwner.arrCustomerNameText, arrOwner.arrDiscountRate1, arrOwner.arrBuyPRPlanNameInt, arrOwner.arrSellPRPlanNameInt, arrOwner.arrLoanLimit, arrOwner.arrLoanAction);

                        SummaryView.Items["DiscountRate1"].Value = arrOwner.SummaryView.Items["DiscountRate1"].Value;
                        SummaryView.Items["DiscountRate2"].Value = arrOwner.SummaryView.Items["DiscountRate2"].Value;

                        DataRow drDetail = null;
                        // Each owner detail row is cloned column by column into a new row of this
                        // form's Details table.
                        foreach(DataRow drArrOwnerDetail in arrOwner.MasterDS.Tables["Details"].Rows)
                        {
                            drDetail = MasterDS.Tables["Details"].NewRow();

                            foreach (DataColumn clmnt in drDetail.Table.Columns)
                            {
                                drDetail[clmnt.ColumnName] = drArrOwnerDetail[clmnt.ColumnName];
                            }

                            // Repoints the cloned detail at this form's operation row. Without
                            // this, the copied OperationID would still name the owner's record.
                            drDetail["OperationID"] = MasterView.CurrentRow["ID"];
                            MasterDS.Tables["Details"].Rows.Add(drDetail);
                        }
                        // Leaves the cursor on the "Arrest" field once the copied data is in
                        // place.
                        MasterView.Items["Arrest"].SetFocus();
                    }

                    pnlPeykanOuter.Left = 4;
                    pnlPeykanOuter.Width = plDetail.Width - 8;
                    pnlPeykanInner.Top = 1;
                    pnlPeykanInner.Left = 1;
                    pnlPeykanInner.Width = pnlPeykanOuter.Width - 2;
                    pnlPeykanInner.Height = pnlPeykanOuter.Height - 2;
                    lblPeykan.Left = 1;
                    lblPeykan.Width = pnlPeykanInner.Width - 2;
                    btnCancelPeykan.Left = (pnlPeykanInner.Width - btnCancelPeykan.Width) / 2;

                    string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
                    // Printing is offered only when bm.dat exists in the folder of the running
                    // assembly.
                    lbPrint.Enabled = File.Exists(appPath + "bm.dat");
                }

                // This block runs after either branch above. When the setting is on, the operation
                // type narrows it. Purchase-side types keep prices hidden and sales-side types
                // show them, while any type not listed keeps the setting's value.
                HidePurchasePrice = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbHidePurchasePrice", "False"));
                if (HidePurchasePrice)
                {
                    switch (OpType)
                    {
                        case OperationType.opStockInventory:
                        case OperationType.opStockAccept:
                        case OperationType.opPurchaseOrder:
                        case OperationType.opPurchaseInvoice:
                        case OperationType.opPurchaseInvoiceReturn:
                        case OperationType.opPurchaseWayBill:
                        case OperationType.opPurchaseWayBillReturn:
                        case OperationType.opStoreTransfer:
                        case OperationType.opArrestedPurchaseInvoice:
                        case OperationType.opStockIn:
                            HidePurchasePrice = true;
                            break;
                        case OperationType.opStockReturn:
                        case OperationType.opSalesOrder:
                        case OperationType.opSalesInvoice:
                        case OperationType.opSalesInvoiceReturn:
                        case OperationType.opRetailInvoice:
                        case OperationType.opSalesWayBill:
                        case OperationType.opSalesWayBillReturn:
                        case OperationType.opArrestedSalesInvoice:
                        case OperationType.opStockOut:
                            HidePurchasePrice = false;
                            break;
                    }
                }

                if (HidePurchasePrice)
                {
                    // A zero-size rectangle collapses the cell, which hides the price columns
                    // without changing the templates' structure.
                    Rectangle emptyRect = new Rectangle(0, 0, 0, 0);

                    foreach (RowTemplate detailsTemplate in DetailsList.Templates)
                    {
                        foreach (Cell cell in detailsTemplate.CellTemplates)
                        {
                            // Price and lblPrice cells are collapsed in every detail template.
                            // Only Total is collapsed in the master list, and every summary item
                            // is hidden.
                            if (cell.Name == "Price" || cell.Name == "lblPrice") { cell.Bounds = emptyRect; }
                        }
                    }

                    foreach (RowTemplate masterTemplate in MasterList.Templates)
                    {
                        foreach (Cell cell in masterTemplate.CellTemplates)
                        {
                            if (cell.Name == "Total") {  cell.Bounds = emptyRect; }
                        }
                    }

                    foreach (Item item in SummaryView.Items)
                    {
                        item.Visible = false;
                    }
                }
            }
        }

        private void MasterList_ActiveRowChanged(object sender, EventArgs e)
        {//combobox dolu gozüküyordu. MasterView 2 kere dolduruluyordu.
            // Moves the shared CurrencyManager to the list's active row, so controls bound to the
            // same data source, MasterView among them, show that row.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[MasterList.DataSource];
            cm.Position = MasterList.ActiveRowIndex;
        }

        private void LocalKeyboard_KeyboardPressed(string strKeys, byte byteKeys)
        {
            // An empty string means a single virtual key, posted as a key event. Any other text is
            // posted as a keyboard message.
            if (strKeys == "")
                KeybdEvent.PostKeyboardEvent(byteKeys);
            else
                KeybdEvent.PostKeyboardMessage(strKeys);
        }

        /// <summary>
        /// Runs per displayed serial row and marks it selected only when its SerialID appears in a
        /// non-deleted SerialDetails row. Deleted rows are skipped because reading their fields
        /// throws.
        /// </summary>
        private void SerialList_ValidateData(object sender, ValidateDataArgs e)
        {
            e.DataRow.Selected = false;
            for (int i = 0; i < MasterDS.Tables["SerialDetails"].Rows.Count; i++)
            {
                if (MasterDS.Tables["SerialDetails"].Rows[i].RowState != DataRowState.Deleted)
                    if (Convert.ToInt32(MasterDS.Tables["SerialDetails"].Rows[i]["SerialID"]) == Convert.ToInt32(e.DataRow["SerialID"]))
                    {
                        e.DataRow.Selected = true;
                        break;
                    }
            }
        }

        private void lbSerialOk_Click(object sender, EventArgs e)
        {
            // OK and Cancel share this handler and are told apart by the sender's Name. The detail
            // row is found by primary key from the list's active row.
            DataRow drDetail = MasterDS.Tables["Details"].Rows.Find(Convert.ToInt32(DetailsList.DataRows[DetailsList.ActiveRowIndex]["ID"]));
            drDetail["Quantity"] = SerialsList.SelectedRows.Length;
            if ((sender as ByteLabel).Name == "lbSerialOk")
            {
                // Reconciliation happens only when there were serials to pick from. Otherwise only
                // the quantity is updated.
                if (MasterDS.Tables["SelectSerials"].Rows.Count > 0)
                {
                    // Runs backwards because deleting an Added row removes it from the collection
                    // and shifts later indexes. Any SerialDetails row of this detail whose
                    // SerialID is no longer selected is deleted. Example: selected 5 and 7 against
                    // existing 5 and 9 deletes 9.
                    for (int i = MasterDS.Tables["SerialDetails"].Rows.Count - 1; i > -1; i--)
                    {
                        DataRow dr = MasterDS.Tables["SerialDetails"].Rows[i];
                        if (dr.RowState != DataRowState.Deleted)
                            if (Convert.ToInt32(dr["DetailID"]) == Convert.ToInt32(drDetail["ID"]))
                            {
                                bool blserialToDelete = true;
                                if (SerialsList.SelectedRows.Length > 0)
                                    foreach (Row rowSerial in SerialsList.SelectedRows)
                                    {
                                        if (blserialToDelete)
                                            if (Convert.ToInt32(rowSerial["SerialID"]) == Convert.ToInt32(dr["SerialID"]))
                                                blserialToDelete = false;
                                    }

                                if (blserialToDelete)
                                    dr.Delete();
                            }
                    }

                    if (SerialsList.SelectedRows.Length > 0)
                        foreach (Row r in SerialsList.SelectedRows)
                        {
                            // The filter matches SerialID across all details. A serial already
                            // linked to any detail is not added a second time, so in the example
                            // only 7 is added.
                            DataRow[] arrRows = MasterDS.Tables["SerialDetails"].Select("SerialID=" + Convert.ToInt32(r["SerialID"]));
                            if (arrRows.Length == 0)
                            {
                                DataRow dr = MasterDS.Tables["SerialDetails"].NewRow();
                                dr["SerialNo"] = r["SerialNo"];
                                dr["OperationType"] = (int)OpType;
                                dr["OperationID"] = MasterView.CurrentRow["ID"];
                                dr["DetailID"] = Convert.ToInt32(drDetail["ID"]);
                                dr["SerialID"] = r["SerialID"];
                                dr["StoreID"] = DefaultStoreID;
                                dr["WarrantyFirstDate"] = r["WarrantyFirstDate"];
                                dr["WarrantyLastDate"] = r["WarrantyLastDate"];
                                dr["WarrantyMonth"] = r["WarrantyMonth"];
                                dr["State"] = SerialState;
                                dr["SerialState"] = SerialState;
                                MasterDS.Tables["SerialDetails"].Rows.Add(dr);
                            }
                        }

                    // Every serial still referenced but missing from the Serials table is loaded
                    // into it, one ID at a time, through SerialsDA.
                    for (int i = 0; i < MasterDS.Tables["SerialDetails"].Rows.Count; i++)
                    {
                        if (MasterDS.Tables["SerialDetails"].Rows[i].RowState != DataRowState.Deleted)
                            if (MasterDS.Tables["Serials"].Rows.Find(Convert.ToInt32(MasterDS.Tables["SerialDetails"].Rows[i]["SerialID"])) == null)
                            {
                                SerialsDA.SelectCommand.Parameters["ID"].Value = Convert.ToInt32(MasterDS.Tables["SerialDetails"].Rows[i]["SerialID"]);
                                SerialsDA.Fill(MasterDS, "Serials");
                            }
                    }
                }
                if (SerialsList.SelectedRows.Length > 0)
                    drDetail["Quantity"] = SerialsList.SelectedRows.Length;
            }
            // Cancel rolls back to the state that held when the picker opened. Rows at index
            // LoadedSerialCount and above were added in this session and are deleted, again from
            // the end. Example: LoadedSerialCount 2 with 5 rows deletes indexes 4 and 3.
            if ((sender as ByteLabel).Name == "lbSerialCancel")
            {
                if (MasterDS.Tables["SelectSerials"].Rows.Count > 0)
                {
                    for (int i = MasterDS.Tables["SelectSerials"].Rows.Count - 1; i > LoadedSerialCount - 1; i--)
                        MasterDS.Tables["SelectSerials"].Rows[i].Delete();

                    DataRow[] arrRows = MasterDS.Tables["SerialDetails"].Select("DetailID = " + Convert.ToString(drDetail["ID"]));
                    if (arrRows.Length > 0)
                    {
                        for (int i = arrRows.Length - 1; i > LoadedSerialCount - 1; i--)
                        {
                            // Removes the matching Serials record together with its link row, so
                            // both tables shrink in step.
                            DataRow dr = MasterDS.Tables["Serials"].Rows.Find(Convert.ToInt32(arrRows[i]["SerialID"]));
                            dr.Delete();
                            arrRows[i].Delete();
                        }
                    }
                }

                // Cancel restores the quantity to the number of serials loaded before, whatever
                // was selected.
                drDetail["Quantity"] = LoadedSerialCount;
            }

            HideSerialPanel();
            // Clearing SelectSerials after the panel is hidden leaves the next opening of the
            // picker to start from an empty pick list.
            MasterDS.Tables["SelectSerials"].Clear();

            // A detail left with no serial rows is removed from the document, so a serial-tracked
            // line cannot stay without serials.
            DataRow[] arrSerialRows = MasterDS.Tables["SerialDetails"].Select("DetailID = " + Convert.ToInt32(DetailsList.SelectedRow["ID"]));
            if (arrSerialRows.Length == 0)
                DeleteDetailListItem(Convert.ToInt32(DetailsList.SelectedRow["ID"]));
        }

        private void SerialsList_RowSelect(object sender, RowEventArgs e)
        {
            // A serial with SerialState 1 and State 0 cannot be deselected. Trying to deselect it
            // selects it again and shows a message.
            if (Convert.ToInt32(e.DataRow["SerialState"]) == 1 && Convert.ToInt32(e.DataRow["State"]) == 0)
            {
                if (!e.DataRow.Selected)
                {
                    e.DataRow.Selected = true;
                    MessageBox.Show("Bu serinin çıkışı yapılmış!");
                }
            }
            // The quantity box always shows the current number of selected serials, which
            // lbSerialOk_Click later writes into the detail row.
            tbQuantity.Text = Convert.ToString(SerialsList.SelectedRows.Length);
        }
        #endregion
    }
}
