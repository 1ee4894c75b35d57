/*
 * Commits choices and in-grid edits into the rows of the Details table and the master and summary
 * views of a product operation form. Double-clicking a price list result copies its price,
 * currency and discounts into the selected detail line. It converts between VAT-included and
 * VAT-excluded prices according to the master's VatState, then derives the local price and totals
 * through GetCurrency and myRound. A customer picked from the search list flows through
 * SelectCustomer, which stores the customer values in fields, fills the views and closes the
 * search panels. The grid's text box and combo box share myValueChanged: their change events set
 * it, and their LostFocus handlers write the edit back, mostly through UpdateDetailRow.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Media;
using System.Windows.Forms;
using LorreRex.CF;
using Microsoft.WindowsCE.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        /// <summary>
        /// Nothing happens unless the list has an active row (ActiveRowIndex above -1), so a
        /// double-click on empty space leaves the panel open.
        /// </summary>
        private void PriceListResultList_DoubleClick(object sender, EventArgs e)
        {
            if (PriceListResultList.ActiveRowIndex > -1)
            {
                // Closes the price list panel and re-enables the detail navigation and product
                // search controls, putting the find button's caption back.
                plPriceListResult.Visible = false;
                lbDetailBack.Enabled = true;
                lbDetailNext.Enabled = true;
                lbPrepare.Enabled = true;
                lbProductSearchField.Enabled = true;
                lbProductSearchCriteria.Enabled = true;
                tbProductSearchText.Enabled = true;
                lbProductFind.Text = "Ara";

                // The list's active row index is used directly as a row index into the
                // PriceListResult table, so the list's rows must be in the same order as the
                // table's.
                DataRow PriceListRow = MasterDS.Tables["PriceListResult"].Rows[PriceListResultList.ActiveRowIndex];
                // The detail line is found by primary key from the ID of the row selected in
                // DetailsList, so Details must have a primary key on that column.
                DataRow DetailsRow = MasterDS.Tables["Details"].Rows.Find(DetailsList.SelectedRow["ID"]);

                // For stock accept, stock return and store transfer, only price and currency are
                // copied; discounts and the VAT conversion are skipped, so the list price is used
                // as it stands.
                if (OpType == OperationType.opStockAccept || OpType == OperationType.opStockReturn || OpType == OperationType.opStoreTransfer)		//Stok Alım | Stock Entry
                {
                    // Each field is copied only when the price list value is not null; a null
                    // leaves the detail line's current value in place.
                    if (!PriceListRow.IsNull("Price"))
                        DetailsRow["Price"] = PriceListRow["Price"];
                    if (!PriceListRow.IsNull("CurrencyID"))
                        DetailsRow["CurrencyID"] = PriceListRow["CurrencyID"];
                    if (!PriceListRow.IsNull("Currency"))
                        DetailsRow["CurrencySymbol"] = PriceListRow["Currency"];
                }
                else
                {
                    // Other operation types copy price and currency the same way, then also take
                    // discounts and adjust the price for VAT.
                    if (!PriceListRow.IsNull("Price"))
                        DetailsRow["Price"] = PriceListRow["Price"];
                    if (!PriceListRow.IsNull("CurrencyID"))
                        DetailsRow["CurrencyID"] = PriceListRow["CurrencyID"];
                    if (!PriceListRow.IsNull("Currency"))
                        DetailsRow["CurrencySymbol"] = PriceListRow["Currency"];

                    // Price list columns Discount1 to Discount5 map one-to-one onto DiscountRate1
                    // to DiscountRate5 of the detail line.
                    if (!PriceListRow.IsNull("Discount1"))
                        DetailsRow["DiscountRate1"] = PriceListRow["Discount1"];
                    if (!PriceListRow.IsNull("Discount2"))
                        DetailsRow["DiscountRate2"] = PriceListRow["Discount2"];
                    if (!PriceListRow.IsNull("Discount3"))
                        DetailsRow["DiscountRate3"] = PriceListRow["Discount3"];
                    if (!PriceListRow.IsNull("Discount4"))
                        DetailsRow["DiscountRate4"] = PriceListRow["Discount4"];
                    if (!PriceListRow.IsNull("Discount5"))
                        DetailsRow["DiscountRate5"] = PriceListRow["Discount5"];

                    // The VAT conversion runs only when the line has a positive VAT rate; with a
                    // zero rate the copied price is kept. When the master's VatState and the
                    // list's VatIncluded agree, the price is also left unchanged.
                    if (Convert.ToDouble(DetailsRow["VATRate"]) > 0)
                    {
                        // Example with VATRate 18: VATRatio is 1.18, a VAT-excluded list price of
                        // 100 on a VAT-included master becomes 118, and a VAT-included 118 on a
                        // VAT-excluded master becomes 100, both rounded to PriceDigitCount. The
                        // base is always the list's price, not the detail line's.
                        Double VATRatio = 1 + (Convert.ToDouble(DetailsRow["VATRate"]) / 100);
                        //Master Fişte KDV Dahil==Yes
                        if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 1)
                        {
                            //Fiyat Listesindeki KDV Dahil==No
                            if (Convert.ToInt32(PriceListRow["VatIncluded"]) == 0)
                                DetailsRow["Price"] = myRound(Convert.ToDouble(PriceListRow["Price"]) * VATRatio, PriceDigitCount);
                        }

                        //Master Fişte KDV Dahil==No
                        if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 0)
                        {
                            //Fiyat Listesindeki KDV Dahil==Yes
                            if (Convert.ToInt32(PriceListRow["VatIncluded"]) == 1)
                                DetailsRow["Price"] = myRound(Convert.ToDouble(PriceListRow["Price"]) / VATRatio, PriceDigitCount);

                        }
                    }
                }
                //Seçilen Dövize Karşılık Fiyatı Hesapla
                DetailsRow["PriceCurrency"] = DetailsRow["Price"];

                // The line's price is in its own currency, so it is kept as PriceCurrency and the
                // rate for CurrencyID is stored next to it.
                DetailsRow["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(DetailsRow["CurrencyID"]));
                // Price is converted to local currency: PriceCurrency 10 at a rate of 30 gives
                // Price 300.
                DetailsRow["Price"] = myRound(Convert.ToDouble(DetailsRow["PriceCurrency"]) * Convert.ToDouble(DetailsRow["LocalCurrencyValue"]), PriceDigitCount);
                // Totals are rounded to 2 digits while prices use PriceDigitCount; with Quantity 2
                // the example gives Total 600 and CurrencyTotal 20.
                DetailsRow["Total"] = myRound(Convert.ToDouble(DetailsRow["Quantity"]) * Convert.ToDouble(DetailsRow["Price"]), 2);
                DetailsRow["CurrencyTotal"] = myRound(Convert.ToDouble(DetailsRow["Quantity"]) * Convert.ToDouble(DetailsRow["PriceCurrency"]), 2);

                // The result table is dropped from the dataset after use, so the next price list
                // search builds it again from scratch.
                if (MasterDS.Tables["PriceListResult"] != null)
                {
                    MasterDS.Tables["PriceListResult"].Rows.Clear();
                    MasterDS.Tables.Remove("PriceListResult");
                }

            }
        }

        /// <summary>
        /// Applies a chosen customer to the form. It keeps every argument in the arr fields, fills
        /// the master and summary views, picks the payment plan by operation type, and parses the
        /// discount, loan limit and loan action into numbers with 0 as the fallback. It then closes
        /// the customer search panels and re-enables master editing.
        /// </summary>
        public void SelectCustomer(Int32 inBuyPriceGroupID, Int32 inSellPriceGroupID, String inCustomerCode, Int32 inCustomerNameInt, String inCustomerNameText, String inDiscountRate1, Int32 inBuyPRPlanNameInt, Int32 inSellPRPlanNameInt, String inLoanLimit, String inLoanAction)
        {
            // The customer ID is kept both in lastSelectedCustomerId and in arrCustomerNameInt.
            lastSelectedCustomerId = inCustomerNameInt;

            arrBuyPriceGroupID = inBuyPriceGroupID;
            arrSellPriceGroupID = inSellPriceGroupID;
            arrCustomerCode = inCustomerCode;
            arrCustomerNameInt = inCustomerNameInt;
            arrCustomerNameText = inCustomerNameText;
            arrDiscountRate1 = inDiscountRate1;
            arrBuyPRPlanNameInt = inBuyPRPlanNameInt;
            arrSellPRPlanNameInt = inSellPRPlanNameInt;
            arrLoanLimit = inLoanLimit;
            arrLoanAction = inLoanAction;


            // The price group IDs are also written to BuyPriceGroupID and SellPriceGroupID, apart
            // from their arr copies.
            BuyPriceGroupID = inBuyPriceGroupID;
            SellPriceGroupID = inSellPriceGroupID;

            MasterView.Items["CustomerCode"].Text = inCustomerCode;
            // The CustomerName item holds the customer ID as its Value and the display name as its
            // Text.
            MasterView.Items["CustomerName"].Value = inCustomerNameInt;
            MasterView.Items["CustomerName"].Text = inCustomerNameText;

            // The discount goes into the summary view as a string and is read back as a number
            // below.
            SummaryView.Items["DiscountRate1"].Value = inDiscountRate1;
            // Purchase documents and sales returns take the buy payment plan; sales documents and
            // purchase returns take the sell plan. Other operation types leave PRPlanName as it
            // was. Any exception while setting the item is swallowed.
            try
            {
                switch (OpType)
                {
                    case OperationType.opPurchaseOrder:
                    case OperationType.opPurchaseInvoice:
                    case OperationType.opSalesInvoiceReturn:
                    case OperationType.opPurchaseWayBill:
                    case OperationType.opSalesWayBillReturn:
                    case OperationType.opArrestedPurchaseInvoice:
                        MasterView.Items["PRPlanName"].Value = inBuyPRPlanNameInt;
                        break;

                    case OperationType.opSalesOrder:
                    case OperationType.opSalesInvoice:
                    case OperationType.opPurchaseInvoiceReturn:
                    case OperationType.opRetailInvoice:
                    case OperationType.opSalesWayBill:
                    case OperationType.opPurchaseWayBillReturn:
                    case OperationType.opArrestedSalesInvoice:
                        MasterView.Items["PRPlanName"].Value = inSellPRPlanNameInt;
                        break;
                }
            }
            catch { }
            try
            {
                // A value that cannot be converted, such as an empty string, falls back to 0
                // through the catch.
                OpDiscountRate1 = Convert.ToDouble(SummaryView.Items["DiscountRate1"].Value);
            }
            catch
            {
                OpDiscountRate1 = 0;
            }
            // The running discount total is reset to 0 for the newly chosen customer.
            OpDiscountTotal1 = 0;

            try
            {
                // Loan limit and action arrive as strings; any conversion failure leaves them at
                // 0.
                LoanLimit = Convert.ToDouble(inLoanLimit);
            }
            catch
            {
                LoanLimit = 0;
            }

            try
            {
                LoanAction = Convert.ToInt32(inLoanAction);
            }
            catch
            {
                LoanAction = 0;
            }

            // Hiding both search panels and re-enabling the master controls returns the form to
            // normal master editing.
            plCustomerSearch.Visible = false;
            plCustomerSearchResult.Visible = false;

            lbSelectOperation.Enabled = true;
            lbMasterNext.Enabled = true;
            lbNew.Enabled = true;
            lbDelete.Enabled = true;
            MasterView.Enabled = true;
            lbCustomerFind.Text = "Ara";

            // Search results are removed from both the dataset and the list, so a later search
            // starts empty.
            if (MasterDS.Tables["CustomerSearchResult"] != null)
            {
                MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
                MasterDS.Tables.Remove("CustomerSearchResult");
            }
            CustomerSearchResultList.DataRows.Clear();
        }

        /// <summary>
        /// Acts only when a row is both selected and active. The active index is used directly as a
        /// row index into the CustomerSearchResult table.
        /// </summary>
        private void CustomerSearchResultList_DoubleClick(object sender, EventArgs e)
        {
            { 
            if (CustomerSearchResultList.SelectedRow != null)
                if (CustomerSearchResultList.ActiveRowIndex > -1)
                {
                    Object InputValue = MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["CustomerCurrencyID"];
                    // The customer's currency defaults to the local currency and is replaced only
                    // when the result row holds a non-null CustomerCurrencyID.
                    CustomerCurrencyID = frmMain.LocalCurrencyID;
                    if (InputValue != null)
                        if (InputValue != DBNull.Value)
                            CustomerCurrencyID = Convert.ToInt32(InputValue);

                    // If no Currencies row matches, ExecuteScalar returns null and the symbol is
                    // left null.
                    CustomerCurrencySymbol = (String)DB.ExecuteScalar("SELECT Symbol FROM Currencies WHERE (ID = " + Convert.ToString(CustomerCurrencyID) + ")");

                    // The summary's currency and rate are set before SelectCustomer, which does
                    // not change them.
                    SummaryView.Items["CurrentCurrency"].Value = CustomerCurrencyID;
                    SummaryView.Items["CurrentCurrencyValue"].Value = GetCurrency(CustomerCurrencyID);
                    //Cari Seçildi
                    SelectCustomer(Convert.ToInt32(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["BuyPriceGroupID"]),
                        Convert.ToInt32(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["SellPriceGroupID"]),
                        Convert.ToString(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["Code"]),
                        Convert.ToInt32(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["CustomerID"]),
                        Convert.ToString(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["Name"]),
                        Convert.ToString(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["GeneralDiscount"]),
                        Convert.ToInt32(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["BuyPRPlanID"]),
                        Convert.ToInt32(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["SellPRPlanID"]),
                        Convert.ToString(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["LoanLimit"]),
                        Convert.ToString(MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["LoanAction"]));
                }
            }
        }
        #region GridKeyboard
        /// <summary>
        /// Ends a text edit in the grid. The text is written back through UpdateDetailRow only if
        /// TextChanged has set myValueChanged. The cell index is reset, and the box and keyboard
        /// are hidden.
        /// </summary>
        private void tbGridInput_LostFocus(object sender, EventArgs e)
        {
            ActiveCellIndex = 0;
            if (myValueChanged)
                UpdateDetailRow(myEditColumn, tbGridInput.Text);

            // Hiding the box raises VisibleChanged. If the box still has focus, that handler calls
            // back into this method, but setting Visible to false again changes nothing, so it is
            // not re-entered.
            tbGridInput.Visible = false;
            ToggleKeyboard(false, false);
        }
        /// <summary>
        /// Windows CE moves the focus off a control that is hidden and raises its LostFocus, which
        /// ends the edit; Mono keeps the focus on the hidden box, so hiding it ends the edit here.
        /// </summary>
        private void tbGridInput_VisibleChanged(object sender, EventArgs e)
        {
            if (!tbGridInput.Visible && tbGridInput.Focused)
                tbGridInput_LostFocus(sender, e);
        }
        private void tbGridInput_TextChanged(object sender, EventArgs e)
        {
            // This flag is shared with the combo box and read by both LostFocus handlers.
            myValueChanged = true;
        }

        /// <summary>
        /// Only numeric input (AllowText false) is checked, and the event is never cancelled. With
        /// MaxInputValue 50, typing 75 turns the text into 50. When MaxInputValue is 0 or less,
        /// empty input becomes 0; when a maximum is set, empty input is left as it is.
        /// </summary>
        private void tbGridInput_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!tbGridInput.AllowText)
            {
                // The sender is cast to NumericTextBox, so this handler must only be attached to
                // such a control.
                NumericTextBox tbInput = (NumericTextBox)sender;
                if (MaxInputValue > 0)
                {
                    if (tbGridInput.DecimalValue > MaxInputValue)
                    {
                        tbInput.Text = Convert.ToString(MaxInputValue);
                    }
                }
                else
                {

                    if (tbInput.Text == "")
                    {
                        tbInput.Text = "0";
                    }
                }
            }
        }
        #endregion

        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            // When useTurkishKeyboard is set, LocalKeyboard is toggled instead of the system input
            // panel.
            if (useTurkishKeyboard)
            {
                LocalKeyboard.Active = !LocalKeyboard.Active;
            }
            else
            {
                try
                {
                    // InputPanelChanged is detached while the panel is toggled, so it does not run
                    // for this toggle, and is attached again afterwards. Any exception is
                    // swallowed.
                    inputPanel.EnabledChanged -= InputPanelChanged;
                    inputPanel.Enabled = !inputPanel.Enabled;
                    inputPanel.EnabledChanged += InputPanelChanged;
                }
                catch { }
            }
        }

        private void inputPanel_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the detail keypad button's pushed state in step with the input panel.
                btnDetailKeyPad.Pushed = inputPanel.Enabled;
            }
            catch { }
        }

        #region GridComboBox
        /// <summary>
        /// Ends a combo box edit in the grid. It commits only if SelectedValueChanged has set
        /// myValueChanged, and ValueMember tells which column was edited. The combo is hidden in
        /// every case.
        /// </summary>
        private void cbGridInput_LostFocus(object sender, EventArgs e)
        {
            if (myValueChanged)
            {
                DataRow DetailsRow;

                if (cbGridInput.ValueMember == "UnitID")
                {
                    DetailsRow = MasterDS.Tables["Details"].Rows.Find(myEditRowID);
                    // The unit text is expected to look like "Box (12)"; the part up to one
                    // character before the last '(' is kept, giving "Box". Text without a '('
                    // preceded by at least one character makes Substring throw.
                    DetailsRow["Unit"] = cbGridInput.Text.Substring(0, cbGridInput.Text.LastIndexOf('(') - 1);
                    DetailsRow["UnitID"] = cbGridInput.SelectedValue;

                    // A parameterised query fetches the product's code; when one is found,
                    // BarcodeID is set to -1 and CodeBarcode takes the product code.
                    SqlCeCommand Command = new SqlCeCommand();
                    Command.Connection = frmMain.DBConnection;
                    Command.CommandText = "SELECT Code FROM Products WHERE ID = ?";
                    Command.Parameters.Add("ID", SqlDbType.Int, 4).Value = DetailsRow["ProductID"];
                    Object tmpResult = Command.ExecuteScalar();
                    if (tmpResult != null)
                        if (tmpResult != DBNull.Value)
                        {
                            DetailsRow["BarcodeID"] = -1;
                            DetailsRow["CodeBarcode"] = Convert.ToString(tmpResult);
                        }
                    Command.Dispose();
                    Command = null;

                    // PriceType stays a blank character for operation types not listed, so the
                    // price query matches only rows with that Type. Unlike the plan choice in
                    // SelectCustomer, each return is grouped here with its own side.
                    Char PriceType = ' ';
                    SqlCeCommand PriceCommand = new SqlCeCommand();
                    SqlCeDataAdapter PriceAdapter = new SqlCeDataAdapter();
                    DataTable PriceTable = new DataTable();

                    PriceCommand.Connection = frmMain.DBConnection;
                    PriceAdapter.SelectCommand = PriceCommand;

                    try
                    {
                        switch (OpType)
                        {
                            case OperationType.opPurchaseOrder:
                            case OperationType.opPurchaseInvoice:
                            case OperationType.opPurchaseInvoiceReturn:
                            case OperationType.opArrestedPurchaseInvoice:
                            case OperationType.opPurchaseWayBill:
                            case OperationType.opPurchaseWayBillReturn:

                                PriceType = 'A';
                                break;

                            case OperationType.opSalesOrder:
                            case OperationType.opSalesInvoice:
                            case OperationType.opSalesInvoiceReturn:
                            case OperationType.opRetailInvoice:
                            case OperationType.opArrestedSalesInvoice:
                            case OperationType.opSalesWayBill:
                            case OperationType.opSalesWayBillReturn:

                                PriceType = 'S';
                                break;

                            default:
                                break;
                        }

                        // The base query joins the currency symbol onto each price row by
                        // CurrencyID for a product and type.
                        String priceQuery = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.Type = ?)";

                        // The query is narrowed to the default price for the newly chosen unit.
                        // Its placeholders are positional, so the parameters must be added in the
                        // order the placeholders appear.
                        PriceCommand.CommandText = priceQuery + " AND (Prices.DefaultPrice = ?) AND (Prices.UnitID = ?)";
                        PriceCommand.Parameters.Clear();
                        PriceCommand.Parameters.Add("ProductID", SqlDbType.Int, 4);
                        PriceCommand.Parameters.Add("Type", SqlDbType.NChar, 1);
                        PriceCommand.Parameters.Add("DefaultPrice", SqlDbType.TinyInt, 1);
                        PriceCommand.Parameters.Add("UnitID", SqlDbType.Int, 4);

                        PriceCommand.Parameters["ProductID"].Value = Convert.ToInt32(DetailsRow["ProductID"]);
                        PriceCommand.Parameters["Type"].Value = PriceType;
                        PriceCommand.Parameters["DefaultPrice"].Value = 1;
                        PriceCommand.Parameters["UnitID"].Value = Convert.ToInt32(cbGridInput.SelectedValue);

                        // Fill loads every matching row, but only the first is used below.
                        PriceAdapter.Fill(PriceTable);

                        Double Multiplier1 = 1;
                        Double Multiplier2 = 1;
                        Double Multiplier3 = 1;
                        Byte UnitSequenceNo = 0;

                        // The unit sequence number and multipliers for the new unit are written
                        // before the price check, so they update even when no price is found.
                        CalculateMultiplierValues(Convert.ToInt32(DetailsRow["ProductID"]), Convert.ToInt32(DetailsRow["UnitID"]), out UnitSequenceNo, out Multiplier1, out Multiplier2, out Multiplier3);
                        DetailsRow["UnitSequenceNo"] = UnitSequenceNo;
                        DetailsRow["Multiplier1"] = Multiplier1;
                        DetailsRow["Multiplier2"] = Multiplier2;
                        DetailsRow["Multiplier3"] = Multiplier3;

                        // When no default price exists for this unit, the line is reset to price 0
                        // in local currency with all five discounts at 0.
                        if (PriceTable.Rows.Count > 0)
                        {
                            if (!PriceTable.Rows[0].IsNull("Price"))
                                DetailsRow["Price"] = PriceTable.Rows[0]["Price"];
                            if (!PriceTable.Rows[0].IsNull("CurrencyID"))
                                DetailsRow["CurrencyID"] = PriceTable.Rows[0]["CurrencyID"];
                            if (!PriceTable.Rows[0].IsNull("CurrencySymbol"))
                                DetailsRow["CurrencySymbol"] = PriceTable.Rows[0]["CurrencySymbol"];

                            if (!PriceTable.Rows[0].IsNull("Discount1"))
                                DetailsRow["DiscountRate1"] = PriceTable.Rows[0]["Discount1"];
                            if (!PriceTable.Rows[0].IsNull("Discount2"))
                                DetailsRow["DiscountRate2"] = PriceTable.Rows[0]["Discount2"];
                            if (!PriceTable.Rows[0].IsNull("Discount3"))
                                DetailsRow["DiscountRate3"] = PriceTable.Rows[0]["Discount3"];
                            if (!PriceTable.Rows[0].IsNull("Discount4"))
                                DetailsRow["DiscountRate4"] = PriceTable.Rows[0]["Discount4"];
                            if (!PriceTable.Rows[0].IsNull("Discount5"))
                                DetailsRow["DiscountRate5"] = PriceTable.Rows[0]["Discount5"];

                            // Unlike the price list handler, the VAT conversion here runs when the
                            // price is positive and works on the price already copied into the
                            // line. A zero VAT rate gives a ratio of 1, so the price is unchanged.
                            if (Convert.ToDouble(DetailsRow["Price"]) > 0)
                            {
                                Double VATRatio = 1 + Convert.ToDouble(DetailsRow["VATRate"]) / 100;
                                //Master Fişte KDV Dahil==Yes
                                if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 1)
                                {
                                    //Fiyat Listesindeki KDV Dahil==No
                                    if (Convert.ToInt32(PriceTable.Rows[0]["VatIncluded"]) == 0)
                                        DetailsRow["Price"] = myRound(Convert.ToDouble(DetailsRow["Price"]) * VATRatio, PriceDigitCount);
                                }
                                //Master Fişte KDV Dahil==No
                                if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 0)
                                {
                                    //Fiyat Listesindeki KDV Dahil==Yes
                                    if (Convert.ToInt32(PriceTable.Rows[0]["VatIncluded"]) == 1)
                                        DetailsRow["Price"] = myRound(Convert.ToDouble(DetailsRow["Price"]) / VATRatio, PriceDigitCount);
                                }
                            }


                        }
                        else
                        {
                            DetailsRow["Price"] = 0;
                            DetailsRow["CurrencyID"] = frmMain.LocalCurrencyID;
                            DetailsRow["CurrencySymbol"] = frmMain.LocalCurrencySymbol;
                            DetailsRow["DiscountRate1"] = 0;
                            DetailsRow["DiscountRate2"] = 0;
                            DetailsRow["DiscountRate3"] = 0;
                            DetailsRow["DiscountRate4"] = 0;
                            DetailsRow["DiscountRate5"] = 0;
                        }
                    }
                    finally
                    {
                        // The finally block releases the table, command and adapter whether or not
                        // the query or the copy threw.
                        PriceTable.Clear();
                        PriceCommand.Dispose();
                        PriceAdapter.Dispose();
                    }

                    // The rate is fetched again for the currency that may have been replaced.
                    // UpdateDetailRow then recalculates the line from the new price, given in
                    // local currency as a typed price is.
                    DetailsRow["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(DetailsRow["CurrencyID"]));
                    // A price of 10 in a currency with a rate of 30 is passed on as a local price
                    // of 300.
                    UpdateDetailRow("Price", Convert.ToString(Convert.ToDouble(DetailsRow["Price"]) * Convert.ToDouble(DetailsRow["LocalCurrencyValue"])));
                }
                // Changing the currency sets the line's symbol, ID and rate from the chosen item.
                // Each ValueMember is tested separately, but only one branch can match.
                if (cbGridInput.ValueMember == "CurrencyID")
                {
                    DetailsRow = MasterDS.Tables["Details"].Rows.Find(myEditRowID);
                    DetailsRow["CurrencySymbol"] = cbGridInput.Text;
                    DetailsRow["CurrencyID"] = cbGridInput.SelectedValue;
                    DetailsRow["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(DetailsRow["CurrencyID"]));

                    // For a package line, every component row whose OwnerDetailID equals the
                    // package's ID takes the same currency and rate.
                    if (Convert.ToInt32(DetailsRow["CardType"]) == (int)StockCardTypeConstants.scPackage)
                    {
                        foreach (DataRow Row in MasterDS.Tables["Details"].Rows)
                        {
                            if (Convert.ToInt32(Row["OwnerDetailID"]) == Convert.ToInt32(DetailsRow["ID"]))
                            {
                                Row["CurrencySymbol"] = cbGridInput.Text;
                                Row["CurrencyID"] = cbGridInput.SelectedValue;
                                Row["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(DetailsRow["CurrencyID"]));
                            }
                        }
                    }

                    // The new rate is committed through UpdateDetailRow as the edited column.
                    UpdateDetailRow("LocalCurrencyValue", Convert.ToString(DetailsRow["LocalCurrencyValue"]));
                }
                // A payment plan change only updates the name and ID; no totals are recalculated.
                if (cbGridInput.ValueMember == "PRPlanID")
                {
                    DetailsRow = MasterDS.Tables["Details"].Rows.Find(myEditRowID);
                    DetailsRow["PRPlanName"] = cbGridInput.Text;
                    DetailsRow["PRPlanID"] = cbGridInput.SelectedValue;
                }

                if (cbGridInput.ValueMember == "StoreID")
                {
                    DetailsRow = MasterDS.Tables["Details"].Rows.Find(myEditRowID);
                    DetailsRow["StoreName"] = cbGridInput.Text;
                    DetailsRow["StoreID"] = cbGridInput.SelectedValue;
                    // After a store change, DetailsList_ActiveRowChanged is called with a null
                    // sender to refresh what depends on the active detail row.
                    DetailsList_ActiveRowChanged(null, EventArgs.Empty);
                }

            }
            // The combo is hidden whether or not a change was committed.
            cbGridInput.Visible = false;
        }
        private void cbGridInput_SelectedValueChanged(object sender, EventArgs e)
        {
            // Sets the same flag as the text box, which cbGridInput_LostFocus reads.
            myValueChanged = true;
        }
        #endregion
    }
}
