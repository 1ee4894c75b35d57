/*
 * Handles the detail grid of the product operation form: a cell click opens an inline editor over
 * that cell, deletes a line, or opens the serial entry panel. The editor is either the text box
 * tbGridInput or the combo box cbGridInput, filled from SQL CE lookups. Both editors record the
 * row ID, row index and column in the shared fields myEditRowID, myEditRowIndex and myEditColumn,
 * and clear myValueChanged. Keyboard handlers move the active row, clamped to the list bounds, and
 * pass Enter on to ActivateNextCell. The serial and price panels disable the navigation buttons
 * while they are open, and closing them turns the buttons back on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;

using Microsoft.WindowsCE.Forms;

using System.Data.SqlServerCe;

using OpenNETCF.IO.Serial;

using Resco.Controls.OutlookControls;
using Customers;
using Sync;


namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        #region Help Functions

        /// <summary>
        /// Shows the serial entry panel. The inputs are editable only for SerialState stIn and
        /// read-only for stOut. Any other SerialState value leaves the controls as they were. It
        /// also disables back, next and prepare, so HideSerialPanel must be called afterwards to
        /// turn them back on.
        /// </summary>
        private void ShowSerialPanel()
        {
            switch(SerialState)
            {
                case SerialTypes.stIn:
                    tbSerialNo.Enabled = true;
                    tbQuantity.Enabled = true;
                    tbWarrantyStartDate.Enabled = true;
                    tbWarrantyDay.Enabled = true;

                    lbGenerateSerial.Visible = true;
                    lbAddSerial.Visible = true;
                    break;
                case SerialTypes.stOut:
                    tbSerialNo.Enabled = false;
                    tbQuantity.Enabled = false;
                    tbWarrantyStartDate.Enabled = false;
                    tbWarrantyDay.Enabled = false;

                    lbGenerateSerial.Visible = false;
                    lbAddSerial.Visible = false;
                    break;
            }

            // Stock accept, stock return and store transfer never offer generating or adding
            // serials, even in stIn, so this check runs after the switch and overrides it.
            if ((OpType == OperationType.opStockAccept) || (OpType == OperationType.opStockReturn) || (OpType == OperationType.opStoreTransfer))
            {
                lbGenerateSerial.Visible = false;
                lbAddSerial.Visible = false;
            }

            plSerial.Visible = true;
            plSerial.BringToFront();

            plSerialList.Visible = true;

            lbDetailBack.Enabled = false;
            lbDetailNext.Enabled = false;
            lbPrepare.Enabled = false;
        }

        /// <summary>
        /// Reverses ShowSerialPanel: it turns the navigation buttons back on and hides both serial
        /// panels.
        /// </summary>
        private void HideSerialPanel()
        {
            lbDetailBack.Enabled = true;
            lbDetailNext.Enabled = true;
            lbPrepare.Enabled = true;

            plSerial.Visible = false;
            plSerial.SendToBack();

            plSerialList.Visible = false;
        }

        /// <summary>
        /// Deletes a detail line together with its serial rows and, except in stock inventory, its
        /// child lines (rows whose OwnerDetailID equals this ID). Rows.Find needs a primary key on
        /// the Details table, and dtID must exist because dr is used without a null check.
        /// </summary>
        private void DeleteDetailListItem(int dtID)
        {
            DataRow dr;

            dr = MasterDS.Tables["Details"].Rows.Find(dtID);

            DataRow drSerial;
            // Loops backwards because Delete on a newly added row removes it from the collection,
            // which would shift the indices of rows not yet visited.
            for (int i = MasterDS.Tables["SerialDetails"].Rows.Count - 1; i > -1; i--)
            {
                drSerial = MasterDS.Tables["SerialDetails"].Rows[i];

                // Fields of a row that is already deleted cannot be read, so such rows are skipped
                // before DetailID is compared.
                if (drSerial.RowState != DataRowState.Deleted)
                    if (Convert.ToInt32(drSerial["DetailID"]) == Convert.ToInt32(dr["ID"]))
                        drSerial.Delete();
            }

            for (int i = MasterDS.Tables["Details"].Rows.Count - 1; i > -1; i--)
            {
                DataRow drOtherDetail = MasterDS.Tables["Details"].Rows[i];

                // A value of -1 in OwnerDetailID marks a top-level line, so only rows pointing at
                // this line are removed as its children.
                if (drOtherDetail.RowState != DataRowState.Deleted)
                    if ((OpType != OperationType.opStockInventory))
                        if ((Convert.ToInt32(drOtherDetail["OwnerDetailID"]) != -1) && (Convert.ToInt32(drOtherDetail["OwnerDetailID"]) == Convert.ToInt32(dr["ID"])))
                            drOtherDetail.Delete();
            }

            // The line itself is deleted last, because the loops above still read dr["ID"].
            dr.Delete();

            // The cached active row may point at the deleted row, so it is dropped.
            LastActiveRow = null;

            if (MasterDS.Tables["Details"].Rows.Count > 0)
                DetailsList.ActiveRowIndex = MasterDS.Tables["Details"].Rows.Count - 1;

            RefreshLineCountDisplay();
            // When the prepare button reads "Göster", rows are currently filtered, and the filter
            // is applied again after the delete.
            if (lbPrepare.Text == "Göster")
                ShowHideRows(true);
        }

        /// <summary>
        /// Loads the price list of product prID into the PriceListResult table and shows it in a
        /// panel. The operation type picks the price type filter: 'A' for purchase-side operations,
        /// 'S' for sales-side ones, and a blank for stock accept, return or transfer. Operation
        /// types not listed also keep the blank, so those get every price type.
        /// </summary>
        private void ShowPricesPanel(int prID)
        {
            string where;
            char PriceType = ' ';

            switch (OpType)
            {
                case OperationType.opStockAccept: case OperationType.opStockReturn: case OperationType.opStoreTransfer:
                    PriceType = ' ';
                    break;
                case OperationType.opPurchaseOrder: case OperationType.opPurchaseInvoice: case OperationType.opPurchaseInvoiceReturn: case OperationType.opPurchaseWayBill: 
                case OperationType.opPurchaseWayBillReturn: case OperationType.opArrestedPurchaseInvoice: case OperationType.opStockIn:
                    PriceType = 'A';
                    break;
                case OperationType.opSalesOrder: case OperationType.opSalesInvoice: case OperationType.opSalesInvoiceReturn: case OperationType.opRetailInvoice: case OperationType.opSalesWayBill:
                case OperationType.opSalesWayBillReturn: case OperationType.opArrestedSalesInvoice: case OperationType.opStockOut:
                    PriceType = 'S';
                    break;
            }

            where = "SELECT Prices.ID, Prices.DefaultPrice, LU1.Code PriceName, LU2.Code Unit, Prices.Price, Prices.CurrencyID, Currencies.Symbol Currency, Prices.PaymentPlanID, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Prices.PosPriceNumber, Prices.VatIncluded, CASE WHEN Prices.VatIncluded = 1 THEN 'Dahil' ELSE 'Hariç' END AS VATState FROM Prices LEFT JOIN Lookups LU1 ON (Prices.NameID = LU1.ID) LEFT JOIN Lookups LU2 ON (Prices.UnitID = LU2.ID) LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = " + Convert.ToInt32(prID) + ")";

            // A blank PriceType adds no Type condition, so the query returns every price of the
            // product.
            if (PriceType != ' ')
                where += " AND (Prices.Type = '" + PriceType + "')";

            // fill adapter
            SqlCeCommand selectCommand = new SqlCeCommand();
            selectCommand.Connection = frmMain.DBConnection;
            selectCommand.CommandText = where;
            MasterDA.SelectCommand = selectCommand;

            // The earlier result table is removed before Fill, so Fill builds a fresh table from
            // this query instead of merging into the old rows and schema.
            if (MasterDS.Tables["PriceListResult"] != null)
            {
                MasterDS.Tables["PriceListResult"].Rows.Clear();
                MasterDS.Tables.Remove("PriceListResult");
            }

            Cursor.Current = Cursors.WaitCursor;
            MasterDA.Fill(MasterDS, "PriceListResult");

            foreach (DataRow dr in MasterDS.Tables["PriceListResult"].Rows)
            {
                // A positive PosPriceNumber replaces the looked-up name; for example, 2 becomes
                // "2. Fiyat".
                if (Convert.ToInt32(dr["PosPriceNumber"]) > 0)
                    dr["PriceName"] = Convert.ToString(dr["PosPriceNumber"]) + ". Fiyat";
            }

            Cursor.Current = Cursors.Default;

            // With no prices, the method shows a message, drops the empty table and restores the
            // navigation and search controls, so no panel is left open.
            if (MasterDS.Tables["PriceListResult"].Rows.Count == 0)
            {
                MessageBox.Show("Fiyat Bulunamadı!");

                MasterDS.Tables["PriceListResult"].Rows.Clear();
                MasterDS.Tables.Remove("PriceListResult");

                plPriceListResult.Visible = false;

                lbDetailBack.Enabled = true;
                lbDetailNext.Enabled = true;
                lbPrepare.Enabled = true;

                lbProductSearchField.Enabled = true;
                lbProductSearchCriteria.Enabled = true;
                tbProductSearchText.Enabled = true;
            }
            else
            {
                // With prices, the list is bound and the navigation and search controls are
                // disabled while the panel is open. The find button text changes to "Kapat" and
                // focus moves to the list.
                PriceListResultList.DataSource = MasterDS.Tables["PriceListResult"];

                plPriceListResult.Visible = true;

                lbDetailBack.Enabled = false;
                lbDetailNext.Enabled = false;
                lbPrepare.Enabled = false;

                lbProductSearchField.Enabled = false;
                lbProductSearchCriteria.Enabled = false;
                tbProductSearchText.Enabled = false;

                lbProductFind.Text = "Kapat";

                PriceListResultList.Focus();
            }
        }
        #endregion

        #region ControlEvents

        /// <summary>
        /// Handles a click in the detail grid, but only on the row currently shown in the selected
        /// template. Lookup cells (Unit, Currency, PRPlan) fill cbGridInput and clear DoNothing,
        /// and the block at the end then positions and opens the combo. Numeric and text cells are
        /// edited in place with tbGridInput inside their own branch. The delete label removes the
        /// line.
        /// </summary>
        private void DetailsList_CellClick(object sender, CellEventArgs e)
        {
            // Stays true unless a lookup branch has filled the combo; the combo block at the end
            // runs only when it is false.
            bool DoNothing = true;

            if (e.DataRow.CurrentTemplateIndex == DetailsList.SelectedTemplateIndex)
            {
                // Remembered so keyboard navigation can continue from the clicked cell.
                ActiveCellIndex = e.CellIndex;

                switch (e.Cell.Name)
                {
                    case "lblDelete":
                        {
                            bool isCritical = false;

                            // Outside stock inventory, a line whose owner line is a package
                            // (scPackage) counts as critical, and clicking delete on it does
                            // nothing at all.
                            if (OpType != OperationType.opStockInventory)

                                if (Convert.ToInt32(e.DataRow["OwnerDetailID"]) != -1)
                                {
                                    DataRow tempDetail = MasterDS.Tables["Details"].Rows.Find(Convert.ToInt32(e.DataRow["OwnerDetailID"]));
                                    if (tempDetail != null)
                                        isCritical = Convert.ToInt32(tempDetail["CardType"]) == (int)StockCardTypeConstants.scPackage;
                                }

                            if (!isCritical)
                            {
                                // CanDeleteDetail decides whether the serials of this line still
                                // allow deletion; when it refuses, the line stays and a message is
                                // shown.
                                if (CanDeleteDetail(Convert.ToInt32(e.DataRow["ID"])))
                                    DeleteDetailListItem(Convert.ToInt32(e.DataRow["ID"]));
                                else
                                    MessageBox.Show("Bu serinin çıkışı yapılmış!");
                            }

                            break;
                        }
                    case "Unit":
                        {
                            bool eligible = true;
                            // In stock inventory, clicking the unit cell deletes the line when the
                            // IsControlled item reads "Kontrolsüz", instead of opening a unit
                            // list.
                            if (OpType == OperationType.opStockInventory)
                                eligible = ((ItemComboBox)MasterView.Items["IsControlled"]).Text != "Kontrolsüz";

                            if (!eligible)
                                DeleteDetailListItem(Convert.ToInt32(e.DataRow["ID"]));
                            else
                                if (OpType != OperationType.opShippingSell && OpType != OperationType.opShippingBuy)
                                {
                                    using (SqlCeCommand selectCommand = new SqlCeCommand())
                                    {
                                        DoNothing = false;

                                        selectCommand.Connection = frmMain.DBConnection;
                                        // Lists the product's units except UnitID -1, in
                                        // SequenceNo order.
                                        selectCommand.CommandText = "SELECT Units.UnitID, Lookups.Code UnitCode, Units.Multiplier FROM Units LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) WHERE (ProductID = @ProductID) AND (UnitID <> -1) ORDER BY SequenceNo";
                                        selectCommand.Parameters.AddWithValue("@ProductID", e.DataRow["ProductID"]);

                                        ArrayList AL = new ArrayList();

                                        SqlCeDataReader rs = selectCommand.ExecuteReader();
                                        while (rs.Read())
                                            AL.Add(new ProductUnit(rs.GetInt32(0), rs.GetString(1) + " (" + Convert.ToString(rs.GetDouble(2)) + ")"));
                                        rs.Close();
                                        rs.Dispose();

                                        cbGridInput.DataSource = AL;
                                        // These member names must match property names on
                                        // ProductUnit, or the binding cannot resolve them.
                                        cbGridInput.DisplayMember = "UnitCode";
                                        cbGridInput.ValueMember = "UnitID";
                                    }
                                }
                            break;
                        }
                    case "Currency":
                        {
                            bool doSelect = true;

                            DataRow drCheck = MasterDS.Tables["Details"].Rows.Find(Convert.ToInt32(e.DataRow["ID"]));
                            // A line with CardType 7 can change currency only when it has no owner
                            // line (OwnerDetailID -1); otherwise no combo opens.
                            if (Convert.ToInt32(drCheck["CardType"]) == 7)
                                doSelect = (Convert.ToInt32(drCheck["OwnerDetailID"]) == -1);

                            if (doSelect)
                            {
                                using (SqlCeCommand selectCommand = new SqlCeCommand())
                                {
                                    DoNothing = false;

                                    selectCommand.Connection = frmMain.DBConnection;
                                    selectCommand.CommandText = "SELECT Currencies.ID, Currencies.Symbol FROM Currencies";

                                    ArrayList AL = new ArrayList();

                                    SqlCeDataReader rs = selectCommand.ExecuteReader();
                                    while (rs.Read())
                                        AL.Add(new PriceCurrency(rs.GetInt32(0), rs.GetString(1)));
                                    rs.Close();
                                    rs.Dispose();

                                    cbGridInput.DataSource = AL;
                                    cbGridInput.DisplayMember = "CurrencyCode";
                                    cbGridInput.ValueMember = "CurrencyID";
                                }
                            }
                            break;
                        }
                    // The payment plan list is loaded in every operation type, with no further
                    // condition.
                    case "PRPlan":
                        {
                            using (SqlCeCommand selectCommand = new SqlCeCommand())
                            {
                                DoNothing = false;

                                selectCommand.Connection = frmMain.DBConnection;
                                selectCommand.CommandText = "SELECT PRPlans.ID, PRPlans.Name FROM PRPlans";

                                ArrayList AL = new ArrayList();

                                SqlCeDataReader rs = selectCommand.ExecuteReader();
                                while (rs.Read())
                                    AL.Add(new OperationPRPlan(rs.GetInt32(0), rs.GetString(1)));
                                rs.Close();
                                rs.Dispose();

                                cbGridInput.DataSource = AL;
                                cbGridInput.DisplayMember = "PRPlanName";
                                cbGridInput.ValueMember = "PRPlanID";
                            }
                            break;
                        }
                    // Numeric and free-text cells are edited in the text box tbGridInput. Each
                    // cell must pass several gates before the editor opens: the purchase price
                    // hiding rule, the shipping card type check, the serial panel path, the
                    // per-field settings, the local currency rule and the package owner rule.
                    case "Discount1": case "Discount2": case "Discount3": case "Discount4": case "Discount5":
                    case "Quantity": case "Price": case "CurrencyValue": case "VAT": case "SpecialArea1": case "SpecialArea2":
                        {
                            bool DoInput = true;

                            // check if we need to hide Purchase Prices
                            if (HidePurchasePrice)
                                if (e.Cell.Name == "Price")
                                    DoInput = false;

                            if (DoInput)
                            {
                                // In shipping operations the product's CardType is read from the
                                // database, and products with CardType 8 get no inline editing.
                                if (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
                                {
                                    SqlCeCommand selectCommand = new SqlCeCommand();
                                    selectCommand.Connection = frmMain.DBConnection;
                                    selectCommand.CommandText = "SELECT CardType FROM Products WHERE ID = @ProductID";
                                    selectCommand.Parameters.AddWithValue("@ProductID", e.DataRow["ProductID"]);

                                    DoInput = (Convert.ToInt32(selectCommand.ExecuteScalar())) != 8;

                                    selectCommand.Dispose();
                                }

                                if (DoInput)
                                {
                                    bool IsGood;

                                    // For a product with serials in use, outside purchase orders,
                                    // sales orders and stock inventory, clicking Quantity opens
                                    // the serial panel instead of editing the number. Defaults are
                                    // quantity 1, warranty starting today in dd/MM/yyyy format,
                                    // and 30 warranty days.
                                    if (e.Cell.Name == "Quantity" && Convert.ToInt32(e.DataRow["SerialInUse"]) == 1 && OpType != OperationType.opPurchaseOrder && OpType != OperationType.opSalesOrder && OpType != OperationType.opStockInventory)
                                    {
                                        tbSerialNo.Text = "";
                                        tbQuantity.Text = "1";
                                        tbWarrantyStartDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                                        tbWarrantyDay.Text = "30";

                                        LoadSerialPanel(Convert.ToInt32(e.DataRow["ID"]), Convert.ToInt32(e.DataRow["ProductID"]), true);
                                        ShowSerialPanel();
                                    }
                                    else
                                    {
                                        IsGood = true;

                                        // Each cell name matches at most one of these setting
                                        // checks, and every setting defaults to "true" when it is
                                        // missing, so fields are editable by default.
                                        if (e.Cell.Name == "Quantity")
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangeQuantity", "true"));

                                        if (e.Cell.Name == "Price") // check "Price Changable" setting
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangePrice", "true"));

                                        if (e.Cell.Name == "Discount1") // check "Discount 1 Changable" setting
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR1", "true"));
                                        if (e.Cell.Name == "Discount2") // check "Discount 2 Changable" setting
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR2", "true"));
                                        if (e.Cell.Name == "Discount3") // check "Discount 3 Changable" setting
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR3", "true"));
                                        if (e.Cell.Name == "Discount4") // check "Discount 4 Changable" setting
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR4", "true"));
                                        if (e.Cell.Name == "Discount5") // check "Discount 5 Changable" setting
                                            IsGood = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR5", "true"));

                                        // The exchange rate of a line in the local currency cannot
                                        // be edited.
                                        if (e.Cell.Name == "CurrencyValue")
                                            if (Convert.ToInt32(e.DataRow["CurrencyID"]) == frmMain.LocalCurrencyID)
                                                IsGood = false;

                                        // Outside stock inventory, the quantity of a line owned by
                                        // a package is fixed. This check runs after the settings
                                        // check, so it can turn an allowed quantity back to not
                                        // allowed.
                                        if (OpType != OperationType.opStockInventory)
                                            if (e.Cell.Name == "Quantity" && IsGood)
                                            {
                                                DataRow tempDetail = MasterDS.Tables["Details"].Rows.Find(Convert.ToInt32(e.DataRow["OwnerDetailID"]));
                                                if (tempDetail != null)
                                                    IsGood = Convert.ToInt32(tempDetail["CardType"]) != (int)StockCardTypeConstants.scPackage;
                                            }

                                        if (IsGood)
                                        {
                                            // The editor is hidden and reset to numeric-only input
                                            // before it is moved and sized, so no state from the
                                            // previous cell remains.
                                            tbGridInput.AllowText = false;
                                            tbGridInput.Parent = plDetail;
                                            tbGridInput.Visible = false;

                                            // Records which row and column the text box now edits.
                                            myEditRowID = e.DataRow["ID"].ToString();
                                            myEditRowIndex = e.RowIndex;
                                            myEditColumn = e.Cell.CellSource.ColumnName.ToString();

                                            // Places the box over the cell, relative to the list's
                                            // position on plDetail, one pixel lower and two pixels
                                            // shorter than the cell.
                                            tbGridInput.Left = DetailsList.Left + e.Cell.Bounds.Left;
                                            tbGridInput.Top = DetailsList.Top + e.Cell.Bounds.Top + e.Offset + 1;
                                            // A width of -1 stretches the box to the list's right
                                            // edge minus 12; for example, list width 240 and cell
                                            // left 100 give 128.
                                            if (e.Cell.Bounds.Width != -1)
                                                tbGridInput.Width = e.Cell.Bounds.Width;
                                            else
                                                tbGridInput.Width = DetailsList.Width - e.Cell.Bounds.Left - 12;

                                            tbGridInput.Height = e.Cell.Bounds.Height - 2;
                                            tbGridInput.Text = e.CellData.ToString();
                                            myValueChanged = false;

                                            // Most fields allow 2 characters. Quantity, price,
                                            // exchange rate and discounts allow 10, and the
                                            // special areas allow 40.
                                            tbGridInput.MaxLength = 2;
                                            if (e.Cell.Name == "Quantity" || e.Cell.Name == "Price" || e.Cell.Name == "CurrencyValue" || e.Cell.Name.IndexOf("Discount") == 0)
                                                tbGridInput.MaxLength = 10;

                                            if (e.Cell.Name == "SpecialArea1" || e.Cell.Name == "SpecialArea2")
                                            {
                                                tbGridInput.MaxLength = 40;
                                                // The special areas accept free text only when
                                                // cbUseNumericSA is false; its default "True" keeps
                                                // them numeric.
                                                tbGridInput.AllowText = !Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseNumericSA", "True"));
                                            }

                                            tbGridInput.Visible = true;
                                            tbGridInput.BringToFront();
                                            tbGridInput.Focus();
                                            tbGridInput.SelectAll();

                                            // Reset for every edit; only discount cells set a
                                            // limit, read from DR1 to DR5 with a default of 100.
                                            MaxInputValue = 0;

                                            if (e.Cell.Name.IndexOf("Discount") == 0)
                                            {
                                                if (e.Cell.Name == "Discount1")
                                                    MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR1", "100"));
                                                if (e.Cell.Name == "Discount2")
                                                    MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR2", "100"));
                                                if (e.Cell.Name == "Discount3")
                                                    MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR3", "100"));
                                                if (e.Cell.Name == "Discount4")
                                                    MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR4", "100"));
                                                if (e.Cell.Name == "Discount5")
                                                    MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR5", "100"));
                                            }

                                        }
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        {
                            DoNothing = true;

                            break;
                        }
                }
                // Shared by the three lookup branches: it positions the already filled combo over
                // the clicked cell and opens its list.
                if (!DoNothing)
                {
                    cbGridInput.Parent = plDetail;
                    cbGridInput.Visible = false;

                    myEditRowID = e.DataRow["ID"].ToString();
                    myEditRowIndex = e.RowIndex;
                    myEditColumn = e.Cell.CellSource.ColumnName.ToString();

                    cbGridInput.Left = DetailsList.Left + e.Cell.Bounds.Left - 1;
                    cbGridInput.Top = DetailsList.Top + e.Cell.Bounds.Top + e.Offset;
                    // The combo is twice the cell width, so a 50-pixel cell gives 100. A width of
                    // -1 stretches it to the list's right edge minus 11.
                    if (e.Cell.Bounds.Width != -1)
                        cbGridInput.Width = e.Cell.Bounds.Width * 2;
                    else
                        cbGridInput.Width = DetailsList.Width - e.Cell.Bounds.Left - 12 + 1;

                    cbGridInput.Height = e.Cell.Bounds.Height - 2;
                    cbGridInput.Text = e.CellData.ToString();
                    myValueChanged = false;
                    // DropDownList limits the user to the loaded items.
                    cbGridInput.DropDownStyle = ComboBoxStyle.DropDownList;
                    cbGridInput.Visible = true;
                    cbGridInput.BringToFront();
                    cbGridInput.Focus();

                    // The Win32 message CB_SHOWDROPDOWN with wParam 1 opens the list straight
                    // away, so one tap both focuses the combo and shows its choices.
                    SendMessage(cbGridInput.Handle, CB_SHOWDROPDOWN, 1, 0);
                }
            }
        }

        /// <summary>
        /// Keyboard navigation in the detail grid: Escape goes back to the product search box, the
        /// arrow keys move the active row one step without leaving the list bounds, and Enter moves
        /// on through ActivateNextCell.
        /// </summary>
        private void DetailsList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        tbProductSearchText.Focus();
                        break;
                    }
                case Keys.Right: case Keys.Down:
                    {
                        DetailsList.Focus();
                        if (DetailsList.ActiveRowIndex < DetailsList.DataRows.Count - 1)
                            DetailsList.ActiveRowIndex = DetailsList.ActiveRowIndex + 1;
                        break;
                    }
                case Keys.Left: case Keys.Up:
                    {
                        DetailsList.Focus();
                        if (DetailsList.ActiveRowIndex > 0)
                            DetailsList.ActiveRowIndex = DetailsList.ActiveRowIndex - 1;
                        break;
                    }
                case Keys.Enter:
                    {
                        ActivateNextCell();
                        break;
                    }
            }
        }

        /// <summary>
        /// Keys pressed inside the text box editor act on myActiveList, the list the editor belongs
        /// to, so one editor serves more than one grid.
        /// </summary>
        private void tbGridInput_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        // Escape returns to the search box only when the detail grid is the active
                        // list.
                        if (myActiveList == DetailsList)
                            tbProductSearchText.Focus();

                        break;
                    }
                case Keys.Down:
                    {
                        myActiveList.Focus();
                        if (myActiveList.ActiveRowIndex < myActiveList.DataRows.Count - 1)
                            myActiveList.ActiveRowIndex = myActiveList.ActiveRowIndex + 1;
                        break;
                    }
                case Keys.Up: 
                    {
                        myActiveList.Focus();
                        if (myActiveList.ActiveRowIndex > 0)
                            myActiveList.ActiveRowIndex = myActiveList.ActiveRowIndex - 1;
                        break;
                    }
                case Keys.Enter: 
                    {
                        if (myActiveList == DetailsList)
                            ActivateNextCell();
                        else
                        {
                            myActiveList.Focus();
                            if (myActiveList.ActiveRowIndex > 0)
                                myActiveList.ActiveRowIndex = myActiveList.ActiveRowIndex - 1;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Moves from the search box into the grid. Right or Down selects the last line and starts
        /// cell activation from index 0, and it does nothing when the grid has no rows.
        /// </summary>
        private void tbProductSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Right: case Keys.Down:
                    {
                        if (DetailsList.DataRows.Count > 0)
                        {
                            ActiveCellIndex = 0;

                            DetailsList.Focus();
                            DetailsList.ActiveRowIndex = DetailsList.DataRows.Count - 1;
                            ActivateNextCell();
                        }

                        break;
                    }
            }
        }   

        #endregion
    }
}
