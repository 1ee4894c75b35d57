/*
 * Holds two helpers of the product operation form: a wrapper that runs SQL through the web service
 * and returns a DataSet, and the setup that starts a new operation record. AddNewOperation zeroes
 * every running total, clears the summary discount fields, then fills a fresh Operations row with
 * defaults that depend on OpType, partly read from AppSettings. Only after all fields are set is
 * the row added, the Serials and Details tables emptied and the last master row made active.
 * AddDisabledItem appends a non-editable, borderless item to MasterView, for example as a spacer.
 */
namespace NorteBex
{
    using Resco.Controls.AdvancedList;
    using Resco.Controls.DetailView;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Customers;
    using Sync;
    
    public partial class frmProductOperation : Form
    {
        /// <summary>
        /// SQL Veritabanına bağlanıp istenen bilgilerin dataset olarak tanımlanmasını sağlamaktadır.
        /// </summary>
        public DataSet ExecuteDataSet(string sqlTableNames, string sqlStrings)
        {
            // Stays null unless ExecuteDS returns, so any failure below hands null back to the
            // caller.
            DataSet ds = null;
            try
            {
                // Passes the form-wide password and database name with the caller's table names
                // and SQL text to the web service.
                ds = frmMain.ByteWS.ExecuteDS(frmMain.WebServicePass, frmMain.DBName, sqlTableNames, sqlStrings);
                return ds;
            }
            catch (System.Net.WebException)
            {
                // A network failure shows the same connection-failed message as any other error,
                // and the caller receives null rather than an exception.
                MessageBox.Show("Bağlantı Kurulamadı!");
                return ds;
            }
            catch (System.Exception)
            {
                // Any other exception is handled the same way, so callers must check the result
                // for null.
                MessageBox.Show("Bağlantı Kurulamadı!");
                return ds;
            }
        }

        /// <summary>
        /// Resets the form to a blank operation of type OpType; field values set here act as
        /// defaults that later edits and saving start from.
        /// </summary>
        private void AddNewOperation()
        {
            // Flags the record as new and unsynchronized, and drops the remembered row so no
            // earlier row is treated as current.
            this.isNewOperation = true;
            this.isSynchronized = false;
            this.LastActiveRow = null;
            this.tbCustomerSearchText.Text = "";
            this.DetailTotal = 0.0;
            this.PreVATTotal = 0.0;
            this.VATTotal = 0.0;
            this.ArrestedVATTotal = 0.0;
            this.StockTotal = 0.0;
            this.ServiceTotal = 0.0;
            this.DetailDiscountTotal = 0.0;
            this.OpRoundTotal = 0.0;
            this.OpDiscountRate1 = 0.0;
            this.OpDiscountRate2 = 0.0;
            this.OpDiscountTotal1 = 0.0;
            this.OpDiscountTotal2 = 0.0;
            this.scrOpDiscountTotal1 = 0.0;
            this.scrOpDiscountTotal2 = 0.0;
            this.OperationTotal = 0.0;
            this.CurrentOperationTotal = 0.0;
            this.dummyValue = 0.0;
            this.OpDiscountTotal1Frac = 0.0;
            this.OpDiscountTotal2Frac = 0.0;
            // -1 means no customer has been chosen yet for this operation.
            this.lastSelectedCustomerId = -1;
            // The summary view keeps its own discount fields, so they are zeroed here as well as
            // the fields above.
            this.SummaryView.Items["DiscountRate1"].Value = 0;
            this.SummaryView.Items["DiscountTotal1"].Value = 0;
            this.SummaryView.Items["DiscountRate2"].Value = 0;
            this.SummaryView.Items["DiscountTotal2"].Value = 0;
            // The row is only created here; it joins the table at the Rows.Add call near the end,
            // after every column is filled.
            DataRow row = this.MasterDS.Tables["Operations"].NewRow();
            row["OperationType"] = this.OpType;
            row["PaymentType"] = 0;
            row["RevenueID"] = -1;
            row["Synchronized"] = OperationSynchronizationType.ostNotSynchronized;
            row["Cancelled"] = 0;
            // The document number comes from DocumentNumbering for this operation type, passed as
            // its int value.
            row["DocumentNo"] = DocumentNumbering.GetLatesDocumentNumber((int) this.OpType);
            row["CustomerID"] = -1;
            row["Notes"] = "";
            row["CreationDate"] = DateTime.Now;
            row["ShippingDate"] = DateTime.Now;
            row["VATState"] = 1;
            row["PRPlanID"] = -1;
            row["DefaultPriceID"] = -1;
            row["CurrentCurrencyID"] = frmMain.LocalCurrencyID;
            row["CurrentCurrencyValue"] = 1;
            row["CurrentOperationTotal"] = 0;
            row["SellerID"] = frmMain.ActiveSellerID;
            row["ArrestID"] = -1;

            row["LogUserID"] = frmMain.ActiveUserID;
            row["LogDate"] = DateTime.Now;          


            if (this.OpType == OperationType.opShippingSell)
            {
                // Reads the saved type with a default of 120. A stored value that is not an
                // integer makes Convert.ToInt32 throw, and that exception is not caught here.
                row["OrderSaveType"] = Convert.ToInt32(AppSettings.ReadSettingValue("SaveValues", "ShippingSellType", Convert.ToString(120)));
                row["AddressCode"] = 120;
            }
            if (this.OpType == OperationType.opShippingBuy)
            {
                row["OrderSaveType"] = Convert.ToInt32(AppSettings.ReadSettingValue("SaveValues", "ShippingBuyType", Convert.ToString(110)));
                row["AddressCode"] = 110;
            }
            // Shows the new document number before the row is added to the table.
            this.MasterView.Items["DocumentNo"].Text = Convert.ToString(row["DocumentNo"]);
            // Picks source and target stores by operation type; store transfer leaves both at -1,
            // the placeholder used for other unset IDs in this row.
            switch (this.OpType)
            {
                case OperationType.opStockIn:
                case OperationType.opStockAccept:
                case OperationType.opShippingBuy:
                    row["StoreOutID"] = 1;
                    row["StoreInID"] = this.DefaultStoreID;
                    break;

                case OperationType.opStoreTransfer:
                    row["StoreOutID"] = -1;
                    row["StoreInID"] = -1;
                    break;

                case OperationType.opStockOut:
                case OperationType.opStockReturn:
                case OperationType.opShippingSell:
                    row["StoreOutID"] = this.DefaultStoreID;
                    row["StoreInID"] = 1;
                    break;

                case OperationType.opSalesInvoice:
                case OperationType.opPurchaseInvoice:
                case OperationType.opSalesOrder:
                case OperationType.opPurchaseOrder:
                case OperationType.opPurchaseInvoiceReturn:
                case OperationType.opSalesInvoiceReturn:
                case OperationType.opArrestedSalesInvoice:
                case OperationType.opArrestedPurchaseInvoice:
                case OperationType.opRetailInvoice:
                case OperationType.opPurchaseWayBill:
                case OperationType.opSalesWayBill:
                case OperationType.opPurchaseWayBillReturn:
                case OperationType.opSalesWayBillReturn:
                    // Invoice, order and waybill types start with empty customer fields and the
                    // currency value box disabled.
                    this.MasterView.Items["CustomerCode"].Text = "";
                    this.MasterView.Items["CustomerName"].Text = "";
                    ((ItemTextBox) this.SummaryView.Items["CurrentCurrencyValue"]).Enabled = false;
                    row["StoreOutID"] = this.DefaultStoreID;
                    row["StoreInID"] = -1;
                    // Replaces the VATState of 1 set above with the last saved VAT status, stored
                    // as a string.
                    row["VATState"] = AppSettings.ReadSettingValue("Invoice", "LastVatStatus", "1");
                    if (this.SaveDateAndSP)
                    {
                        try
                        {
                            // If the saved date cannot be parsed, the empty catch keeps the
                            // DateTime.Now value set earlier.
                            row["ShippingDate"] = Convert.ToDateTime(AppSettings.ReadSettingValue("SaveValues", "ShippingDate", Convert.ToString(DateTime.Now)));
                        }
                        catch
                        {
                        }
                        row["SpecialArea1"] = AppSettings.ReadSettingValue("SaveValues", "SpecialArea1", "");
                    }
                    ((ItemComboBox) this.MasterView.Items["VATState"]).Enabled = !Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbLockVAT", "False"));
                    // Only arrested invoice types restore the saved ArrestID, default "1", into
                    // both the row and the Arrest combo.
                    if ((this.OpType == OperationType.opArrestedPurchaseInvoice) || (this.OpType == OperationType.opArrestedSalesInvoice))
                    {
                        row["ArrestID"] = Convert.ToInt32(AppSettings.ReadSettingValue("SaveValues", "ArrestID", "1"));
                        ((ItemComboBox) this.MasterView.Items["Arrest"]).Value = Convert.ToInt32(AppSettings.ReadSettingValue("SaveValues", "ArrestID", "1"));
                    }
                    // Puts focus on the customer code so the user can pick a customer first.
                    this.MasterView.Items["CustomerCode"].SetFocus();
                    break;
            }
            // A second switch adds type-specific settings; sales, arrested sales and retail
            // invoices also ran through the invoice case above.
            switch (this.OpType)
            {
                case OperationType.opStockInventory:
                    ((ItemComboBox) this.MasterView.Items["IsControlled"]).SelectedIndex = 0;
                    break;

                case OperationType.opSalesInvoice:
                case OperationType.opArrestedSalesInvoice:
                case OperationType.opRetailInvoice:
                    // Overrides the PaymentType of 0 set earlier with the saved invoice payment
                    // type.
                    row["PaymentType"] = AppSettings.ReadSettingValue("Invoice", "PaymentType", "0");
                    break;
                case OperationType.opShippingSell:
                case OperationType.opShippingBuy:
                    ((ItemComboBox)this.MasterView.Items["ProductAddingType"]).SelectedIndex = 0;
                    break;
            }
            this.MasterDS.Tables["Operations"].Rows.Add(row);
            // Emptying Serials and Details keeps lines of the previous operation out of the new
            // one.
            this.MasterDS.Tables["Serials"].Clear();
            this.MasterDS.Tables["Details"].Clear();
            // Makes the last data row active; with 5 rows the index becomes 4.
            this.MasterList.ActiveRowIndex = this.MasterList.DataRows.Count - 1;
            this.Text = this.DefaultCaption + " (Yeni Kayıt)";
        }

        /// <summary>
        /// Passing -1 keeps the item's default height; any other value is used as the height.
        /// </summary>
        private void AddDisabledItem(int itemHeight)
        {
            Item item = new Item();
            item.Enabled = false;
            item.ItemBorder = ItemBorder.None;
            if (itemHeight != -1)
            {
                item.Height = itemHeight;
            }
            MasterView.Items.Add(item);
        }
    }
}
