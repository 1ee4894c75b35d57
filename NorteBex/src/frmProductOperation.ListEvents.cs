/*
 * Event handlers for the product operation form's lists and master view. DetailsList header clicks
 * rebuild the leading cells of its "Selected" and "UnSelected" templates in a cycle driven by the
 * shared dtListType counter. The same handler can open a stock query panel filled from a web
 * service call, or open the price panel. In ProductSearchResultList, a click on the quantity cell
 * or a typed digit lays the shared tbGridInput text box over the cell and records the row, index
 * and column being edited in the myEdit* fields. The DetailsList footer cells are refreshed from
 * sums over its bound DataTable whenever the active row changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bluebird;
using Microsoft.WindowsCE.Forms;
using System.Data;
using System.Data.SqlServerCe;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using LorreRex.CF;
using Customers;
using Sync;


namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the first template cell of both row templates so each list row shows the chosen
        /// columns, then handles clicks on the quantity and price headers. Both templates are
        /// always changed together so selected and unselected rows keep the same cell layout.
        /// </summary>
        private void DetailsList_HeaderClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            Cell tmpCell;
            // "Name" header: dtListType alternates 0, 1, 0 and the first cell is replaced by a
            // clone bound to Name or ProductCode. The Selected copy reads from DataSource while
            // the UnSelected copy uses Binding.
            if (e.Cell.Name == "Name")
            {
                dtListType++;
                if (dtListType == 2) dtListType = 0;
                string NewName = "";
                if (dtListType == 0) NewName = "Name";
                if (dtListType == 1) NewName = "ProductCode";
                tmpCell = DetailsList.Templates["Selected"].CellTemplates[0].Clone();
                tmpCell.Name = NewName;
                tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.DataSource;
                tmpCell.CellSource.ColumnName = NewName;
                // The clone is inserted at index 0 after the old cell is removed, so the cell
                // count and the order of the other cells stay unchanged.
                DetailsList.Templates["Selected"].CellTemplates.RemoveAt(0);
                DetailsList.Templates["Selected"].CellTemplates.Insert(0, tmpCell);
                tmpCell = DetailsList.Templates["UnSelected"].CellTemplates[0].Clone();
                tmpCell.Name = NewName;
                tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.Binding;
                tmpCell.CellSource.ColumnName = NewName;
                DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(0);
                DetailsList.Templates["UnSelected"].CellTemplates.Insert(0, tmpCell);
            }
            // "lblName" header: dtListType cycles 0, 1, 2, 0 through three layouts. Starting from
            // one Name cell 80 wide, case 1 gives one ProductCode cell, case 2 gives ProductCode
            // at x 0 to 40 beside Name at x 40 to 80, and case 0 drops the leading cell and widens
            // the rest back to 80.
            if (e.Cell.Name == "lblName")
            {
                dtListType++;
                if (dtListType == 3) dtListType = 0;
                Rectangle rec;
                switch (dtListType)
                {
                    case 0:
                        rec = new Rectangle(0, 0, 80, 20);
                        // Undoes case 2: removing index 0 drops the inserted ProductCode cell, and
                        // the cell left behind is reset to the full 80 pixel width and bound to
                        // Name.
                        DetailsList.Templates["Selected"].CellTemplates.RemoveAt(0);
                        DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(0);
                        DetailsList.Templates["Selected"].CellTemplates[0].Bounds = rec;
                        DetailsList.Templates["Selected"].CellTemplates[0].CellSource.ColumnName = "Name";
                        DetailsList.Templates["UnSelected"].CellTemplates[0].Bounds = rec;
                        DetailsList.Templates["UnSelected"].CellTemplates[0].CellSource.ColumnName = "Name";
                        break;
                    case 1:
                        // The ProductCode clone goes in front, and RemoveAt(1) then drops the old
                        // cell that the insert pushed to index 1, so the cell count stays the
                        // same.
                        tmpCell = DetailsList.Templates["Selected"].CellTemplates[0].Clone();
                        tmpCell.Name = "ProductCode";
                        tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.DataSource;
                        tmpCell.CellSource.ColumnName = "ProductCode";
                        DetailsList.Templates["Selected"].CellTemplates.Insert(0, tmpCell);
                        tmpCell = DetailsList.Templates["UnSelected"].CellTemplates[0].Clone();
                        tmpCell.Name = "ProductCode";
                        tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.Binding;
                        tmpCell.CellSource.ColumnName = "ProductCode";
                        DetailsList.Templates["UnSelected"].CellTemplates.Insert(0, tmpCell);
                        DetailsList.Templates["Selected"].CellTemplates.RemoveAt(1);
                        DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(1);
                        break;
                    case 2:
                        Rectangle rec1 = new Rectangle(0, 0, 40, 20);
                        Rectangle rec2 = new Rectangle(40, 0, 40, 20);

                        // The existing first cell is moved to the right half and rebound to Name.
                        // The clone made from it is then given the left half and ProductCode, and
                        // is inserted in front.
                        tmpCell = DetailsList.Templates["Selected"].CellTemplates[0];
                        tmpCell.Bounds = rec2;
                        tmpCell.CellSource.ColumnName = "Name";
                        tmpCell = DetailsList.Templates["UnSelected"].CellTemplates[0];
                        tmpCell.Bounds = rec2;
                        tmpCell.CellSource.ColumnName = "Name";

                        tmpCell = DetailsList.Templates["Selected"].CellTemplates[0].Clone();
                        tmpCell.Name = "ProductCode";
                        tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.DataSource;
                        tmpCell.CellSource.ColumnName = "ProductCode";
                        tmpCell.Bounds = rec1;
                        DetailsList.Templates["Selected"].CellTemplates.Insert(0, tmpCell);
                        tmpCell = DetailsList.Templates["UnSelected"].CellTemplates[0].Clone();
                        tmpCell.Name = "ProductCode";
                        tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.Binding;
                        tmpCell.CellSource.ColumnName = "ProductCode";
                        tmpCell.Bounds = rec1;
                        DetailsList.Templates["UnSelected"].CellTemplates.Insert(0, tmpCell);
                        break;
                }
            }

            // The stock and price actions need a product row. If LastActiveRow has not been set
            // yet, it is taken from the active row, and only when the list has rows and a row is
            // active.
            if (LastActiveRow == null && DetailsList.DataRows.Count > 0)
                if (DetailsList.ActiveRowIndex > -1)
                    LastActiveRow = DetailsList.DataRows[DetailsList.ActiveRowIndex];
            if (LastActiveRow != null)
            {
                // Shows the stock panel and disables the navigation and search controls while it
                // is open. The find button's text is switched for as long as the panel stays up.
                if (e.Cell.Name == "lblQuantity")
                {
                    plStockQueryResult.Visible = true;
                    lbDetailBack.Enabled = false;
                    lbDetailNext.Enabled = false;
                    lbPrepare.Enabled = false;
                    lbProductSearchField.Enabled = false;
                    lbProductSearchCriteria.Enabled = false;
                    tbProductSearchText.Enabled = false;
                    lbProductFind.Text = "Kapat";
                    StockQueryResultList.Focus();
                    // The product ID goes through Convert.ToInt32 and back to a string, so the
                    // WHERE clause always gets a plain integer. A non-numeric ProductID throws
                    // here, before any web call is made.
                    string SQLSelect = "SELECT DEPO.KOD CODE, DEPO.ADI NAME, STK_AYLIK.MEVCUT QUANTITY, GRUP.KOD UNIT " +
                        "FROM STK_AYLIK LEFT JOIN " +
                        "STK_BIRIM ON (STK_BIRIM.STOKID = STK_AYLIK.KARTID) AND (STK_BIRIM.SIRANO = 0) LEFT JOIN " +
                        "GRUP ON (GRUP.ID = STK_BIRIM.BIRIMID) AND (STK_BIRIM.SIRANO = 0) LEFT JOIN " +
                        "DEPO ON (DEPO.ID = STK_AYLIK.DEPOID) " +
                        "WHERE (STK_AYLIK.KARTID = " + Convert.ToString(Convert.ToInt32(LastActiveRow["ProductID"])) +
                        ") AND (STK_AYLIK.DEPOID > 0) AND (STK_AYLIK.YIL = 0) AND (STK_AYLIK.AY = 0)";
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        // Runs the query remotely and gets back a DataSet whose result table is
                        // named "ProductQuery". The list below binds to that table by the same
                        // name.
                        ProductDS = frmMain.ByteWS.ExecuteDS(frmMain.WebServicePass, frmMain.DBName, "ProductQuery", SQLSelect);
                    }
                    catch (System.Net.WebException err)
                    {
                        // Clearing ProductDS on failure stops the list below from being bound to a
                        // stale result. Only WebException is caught here; any other exception
                        // leaves this handler.
                        ProductDS = null;
                        //Hata durumunda HTTP cevaptan gonderilen mesajlara ulas.
                        System.Text.StringBuilder messages = new System.Text.StringBuilder();
                        messages.Append(string.Format("Messsage: {0}", err.Message));
                        messages.Append("\n");
                        messages.Append("Status: " + err.Status);
                        messages.Append("\n");
                        if (null != err.InnerException)
                        {
                            messages.Append("InnerException: " + err.InnerException.ToString());
                            messages.Append("\n");
                        }
                        // Response is an HttpWebResponse only when the server answered. The status
                        // is then added as number, name and description, for example
                        // "404-NotFound" followed by the description. The response is closed once
                        // it has been read.
                        System.Net.HttpWebResponse httpResponse = err.Response as System.Net.HttpWebResponse;
                        if (null != httpResponse)
                        {
                            System.Net.HttpStatusCode errorCode = httpResponse.StatusCode;
                            string httpErrorMsg = ((int)errorCode).ToString() + "-" +
                                errorCode.ToString() +
                                httpResponse.StatusDescription;
                            messages.Append(httpErrorMsg);
                            messages.Append("\n");

                            httpResponse.Close();
                        }
                        MessageBox.Show(messages.ToString());
                    }
                    Cursor.Current = Cursors.Default;
                    // If the call failed, the result list keeps whatever it showed before.
                    if (ProductDS != null)
                        StockQueryResultList.DataSource = ProductDS.Tables["ProductQuery"];
                }
                if (e.Cell.Name == "lblPrice")
                {
                    // The price panel opens only when purchase prices are not hidden and the
                    // "cbChangePrice" setting converts to true. Convert.ToBoolean accepts "true"
                    // or "false" in any case and throws FormatException on any other text.
                    if (!HidePurchasePrice && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangePrice", "true")))
                    {
                        ShowPricesPanel(Convert.ToInt32(LastActiveRow["ProductID"]));
                    }
                }

            }
        }
        /// <summary>
        /// Opens the overlay editor on the EQuantity cell. This happens only when the clicked row
        /// is drawn with the selected template, that is, when it is the active row.
        /// </summary>
        private void ProductSearchResultList_CellClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            myActiveList = ProductSearchResultList;
            if (e.DataRow.CurrentTemplateIndex == ProductSearchResultList.SelectedTemplateIndex)
            {
                ActiveCellIndex = e.CellIndex;
                if (e.Cell.Name == "EQuantity")
                {

                    // The editor is hidden while it is moved and resized, then shown, focused and
                    // fully selected. A click therefore replaces the old quantity as soon as the
                    // user types.
                    tbGridInput.Parent = plDetail;
                    tbGridInput.Visible = false;
                    myEditRowID = e.DataRow["ProductID"].ToString();
                    myEditRowIndex = e.RowIndex;
                    myEditColumn = e.Cell.CellSource.ColumnName.ToString();
                    tbGridInput.Left = ProductSearchResultList.Left + e.Cell.Bounds.Left;
                    // e.Offset is the row's vertical position inside the list, and the extra pixel
                    // keeps the box inside the cell's border.
                    tbGridInput.Top = DetailsList.Top + e.Cell.Bounds.Top + e.Offset + 1;
                    // A width of -1 means the cell runs to the list's right edge. For example, a
                    // 240 pixel list and a cell starting at x 100 give an editor 240 - 100 - 12 =
                    // 128 pixels wide.
                    if (e.Cell.Bounds.Width != -1)
                    {
                        tbGridInput.Width = e.Cell.Bounds.Width;
                    }
                    else
                    {
                        tbGridInput.Width = ProductSearchResultList.Width - e.Cell.Bounds.Left - 12;
                    }
                    tbGridInput.Height = e.Cell.Bounds.Height - 2;
                    tbGridInput.Text = e.CellData.ToString(); ;
                    // Opening by click starts unchanged, whereas a typed digit in KeyDown sets
                    // myValueChanged to true because that digit is already an edit.
                    myValueChanged = false;
                    tbGridInput.MaxLength = 10;
                    tbGridInput.Visible = true;
                    tbGridInput.BringToFront();
                    tbGridInput.Focus();
                    tbGridInput.SelectAll();
                }
            }
        }

        /// <summary>
        /// A new row selection or a scroll moves the cell away from where the editor was placed, so
        /// the editor is hidden rather than left over the wrong row.
        /// </summary>
        private void ProductSearchResultList_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
        {
            tbGridInput.Visible = false;
        }

        private void ProductSearchResultList_Scroll(object sender, EventArgs e)
        {
            tbGridInput.Visible = false;
        }

        private void ProductSearchResultList_Click(object sender, EventArgs e)
        {
            if (!ProductSearchResultList.Focused)
                ProductSearchResultList.Focus();
        }

        /// <summary>
        /// Arrow keys move the active row by one and stop at the first and last rows. Enter acts
        /// like a double-click, and a digit key opens the quantity editor already holding that
        /// digit.
        /// </summary>
        private void ProductSearchResultList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Right:
                case Keys.Down:
                    ProductSearchResultList.Focus();
                    if (ProductSearchResultList.ActiveRowIndex < ProductSearchResultList.DataRows.Count - 1)
                        ProductSearchResultList.ActiveRowIndex += 1;
                    break;
                case Keys.Left:
                case Keys.Up:
                    ProductSearchResultList.Focus();
                    if (ProductSearchResultList.ActiveRowIndex > 0)
                        ProductSearchResultList.ActiveRowIndex -= 1;
                    break;
                case Keys.Enter:
                    ProductSearchResultList_DoubleClick(ProductSearchResultList, EventArgs.Empty);
                    break;
                default:
                    if (e.KeyCode == Keys.Enter ||
                        e.KeyCode == Keys.D0 ||
                        e.KeyCode == Keys.D1 ||
                        e.KeyCode == Keys.D2 ||
                        e.KeyCode == Keys.D3 ||
                        e.KeyCode == Keys.D4 ||
                        e.KeyCode == Keys.D5 ||
                        e.KeyCode == Keys.D6 ||
                        e.KeyCode == Keys.D7 ||
                        e.KeyCode == Keys.D8 ||
                        e.KeyCode == Keys.D9)
                    {
                        // Reads the row from the ProductSearchResult table at the list's active
                        // index, so the list's rows must be in the same order as that table's
                        // rows.
                        if (ProductSearchResultList.ActiveRowIndex > -1)
                        {
                            Cell tmpCell = null;
                            DataRow tmpRow = MasterDS.Tables["ProductSearchResult"].Rows[ProductSearchResultList.ActiveRowIndex];
                            // When the first template cell is "CodeBarcode", the quantity cell is
                            // at index 2; otherwise it is at index 1.
                            if (ProductSearchResultList.Templates["Selected"].CellTemplates[0].Name == "CodeBarcode")
                                tmpCell = ProductSearchResultList.Templates["Selected"].CellTemplates[2];
                            else
                                tmpCell = ProductSearchResultList.Templates["Selected"].CellTemplates[1];

                            tbGridInput.Parent = plDetail;
                            tbGridInput.Visible = false;
                            myEditRowID = tmpRow["ProductID"].ToString();
                            myEditRowIndex = ProductSearchResultList.ActiveRowIndex;
                            myEditColumn = tmpCell.CellSource.ColumnName.ToString();
                            tbGridInput.Left = ProductSearchResultList.Left + tmpCell.Bounds.Left;
                            // EnsureVisible scrolls the active row into view and gives back its
                            // offset, which places the editor on that row.
                            tbGridInput.Top = plProductSearchResult.Top + tmpCell.Bounds.Top + ProductSearchResultList.EnsureVisible(ProductSearchResultList.ActiveRowIndex, true) + 1;
                            if (tmpCell.Bounds.Width != -1)
                            {
                                tbGridInput.Width = tmpCell.Bounds.Width;
                            }
                            else
                            {
                                tbGridInput.Width = ProductSearchResultList.Width - tmpCell.Bounds.Left - 12;
                            }
                            // For D0 to D9 the key values are 48 to 57, so Convert.ToChar turns,
                            // for example, D7 (55) into "7" as the editor's first character.
                            if (e.KeyCode != Keys.Enter) tbGridInput.Text = Convert.ToString(Convert.ToChar(e.KeyValue));
                            tbGridInput.Height = tmpCell.Bounds.Height - 2;
                            myValueChanged = true;
                            tbGridInput.MaxLength = 10;
                            tbGridInput.Visible = true;
                            tbGridInput.BringToFront();
                            tbGridInput.Focus();
                            // Places the caret after the typed digit, so further digits are
                            // appended instead of replacing it.
                            tbGridInput.SelectionStart = tbGridInput.Text.Length + 1;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// myActiveList records which list last had focus or was clicked, so other handlers on this
        /// form can tell which list a command is meant for.
        /// </summary>
        private void ProductSearchResultList_GotFocus(object sender, System.EventArgs e)
        {
            myActiveList = ProductSearchResultList;
        }

        private void DetailsList_GotFocus(object sender, EventArgs e)
        {
            myActiveList = DetailsList;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnGetOrder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter on one of the four code fields moves the selection to the next item in
        /// MasterView.
        /// </summary>
        private void MasterView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && (
                MasterView.SelectedItem.Name == "CustomerCode" ||
                MasterView.SelectedItem.Name == "StoreOutCode" ||
                MasterView.SelectedItem.Name == "StoreInCode" ||
                MasterView.SelectedItem.Name == "StoreCode"
                ))
                MasterView.SelectedItem = MasterView.Items[MasterView.SelectedItem.Index + 1];
        }

        /// <summary>
        /// Writes the footer's second cell. PacketCountMode shows the active row's packet count and
        /// the total, for example "3-12". QuantityCountMode shows the quantity total minus the
        /// CardType 8 quantities, for example 50 - 5 = "45". If both modes are on, the quantity
        /// text wins because it is written last.
        /// </summary>
        private void RefreshPacketCountDisplay(int ActiveRI)
        {
            if (ActiveRI > -1)
            {
                object q1 = ((DataTable)DetailsList.DataSource).Compute("Sum(PacketCount)", "");
                object q2 = ((DataTable)DetailsList.DataSource).Compute("Sum(Quantity)", "");
                object q3 = ((DataTable)DetailsList.DataSource).Compute("Sum(Quantity)", "CardType = 8");
                // Compute returns DBNull when no rows have CardType 8, so it is replaced with 0
                // before the subtraction.
                if (q3 == DBNull.Value)
                    q3 = 0;
                if (PacketCountMode)
                    DetailsList.Templates["Footer"].CellTemplates[1].CellSource.ConstantData = Convert.ToString(DetailsList.DataRows[ActiveRI]["PacketCount"]) + "-" + Convert.ToString(q1);
                if (QuantityCountMode)
                    DetailsList.Templates["Footer"].CellTemplates[1].CellSource.ConstantData = Convert.ToString(Convert.ToDouble(q2) - Convert.ToDouble(q3));
            }
        }
        private void RefreshLineCountDisplay()
        {
            // The line count is written only when the footer has a fourth cell.
            if (DetailsList.Templates["Footer"].CellTemplates.Count > 3)
                DetailsList.Templates["Footer"].CellTemplates[3].CellSource.ConstantData = Convert.ToString(DetailsList.DataRows.Count);
        }

        /// <summary>
        /// Shipping operations show the active row's order number and customer name in the first
        /// footer cell. Other operations refresh the count cell, and purchase invoices also show
        /// the row's store name in footer cell 5.
        /// </summary>
        private void DetailsList_ActiveRowChanged(object sender, System.EventArgs e)
        {
            switch (OpType)
            {
                case OperationType.opShippingSell:
                case OperationType.opShippingBuy:
                    if (DetailsList.ActiveRowIndex > -1)
                    {
                        DetailsList.Templates["Footer"].CellTemplates[0].CellSource.ConstantData =
                            Convert.ToString(DetailsList.DataRows[DetailsList.ActiveRowIndex]["OrderNo"]) + " - " +
                            Convert.ToString(DetailsList.DataRows[DetailsList.ActiveRowIndex]["CustomerName"]);
                    }
                    break;
                default:
                    if (DetailsList.ActiveRowIndex > -1)
                    {
                        RefreshPacketCountDisplay(DetailsList.ActiveRowIndex);
                        if (OpType == OperationType.opPurchaseInvoice)
                            DetailsList.Templates["Footer"].CellTemplates[5].CellSource.ConstantData = Convert.ToString(DetailsList.DataRows[DetailsList.ActiveRowIndex]["StoreName"]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Clicking the Code header toggles the Code column. If Code is shown, it is removed and
        /// the remaining cell is widened to x 0 to 110. Otherwise the first cell is narrowed to x
        /// 40 to 110 and a Code clone is put in front at x 0 to 40.
        /// </summary>
        private void CustomerSearchResultList_HeaderClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            if (e.Cell.Name == "Code")
            {
                if (CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Name == "Code")
                {
                    Rectangle rec = new Rectangle(0, 0, 110, 20);
                    CustomerSearchResultList.Templates["Selected"].CellTemplates.RemoveAt(0);
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates.RemoveAt(0);
                    CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Bounds = rec;
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates[0].Bounds = rec;
                }
                else
                {
                    Cell tmpCell;
                    Rectangle rec1 = new Rectangle(0, 0, 40, 20);
                    Rectangle rec2 = new Rectangle(40, 0, 70, 20);
                    CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Bounds = rec2;
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates[0].Bounds = rec2;

                    tmpCell = CustomerSearchResultList.Templates["Selected"].CellTemplates[0].Clone();
                    tmpCell.Name = "Code";
                    tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.Binding;
                    tmpCell.CellSource.ColumnName = "Code";
                    tmpCell.Bounds = rec1;
                    CustomerSearchResultList.Templates["Selected"].CellTemplates.Insert(0, tmpCell);
                    tmpCell = CustomerSearchResultList.Templates["UnSelected"].CellTemplates[0].Clone();
                    tmpCell.Name = "Code";
                    tmpCell.CellSource.SourceType = Resco.Controls.AdvancedList.CellSourceType.Binding;
                    tmpCell.CellSource.ColumnName = "Code";
                    tmpCell.Bounds = rec1;
                    CustomerSearchResultList.Templates["UnSelected"].CellTemplates.Insert(0, tmpCell);
                }
            }
        }

        /// <summary>
        /// Closes the print panel and re-enables the master view and its navigation, new and delete
        /// controls.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            plPrint.Visible = false;
            lbSelectOperation.Enabled = true;
            lbMasterNext.Enabled = true;
            lbNew.Enabled = true;
            lbDelete.Enabled = true;
            MasterView.Enabled = true;
        }

    }
}
