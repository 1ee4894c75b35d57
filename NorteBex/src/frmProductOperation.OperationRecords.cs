/*
 * Record handling for the product-operation form: switching back to the operation list, deleting
 * or loading an operation, deleting a linked revenue record, and turning open order lines into new
 * detail rows. All of it works on the shared MasterDS tables (Operations, Details, SerialDetails,
 * Serials, plus temporary CurrentMT/CurrentDT tables) through the form's data adapters and
 * frmMain.DBConnection. Stock and customer balances live in the Products and Balances tables. They
 * are kept in step by reading the stored value, adjusting it in memory and writing it back. That
 * happens before or alongside the adapter Update calls that delete or save the rows themselves.
 */
namespace NorteBex
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    using Resco.Controls.DetailView;
    using Customers;
    using Sync;

    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Leaves the master panel and returns to the operation list. Unsaved edits are discarded
        /// only after the user confirms; the confirmation defaults to No (Button2).
        /// </summary>
        private void lbSelectOperation_Click(object sender, EventArgs e)
        {
            bool canContinue = true;
            // If the user confirms, RejectChanges rolls back all four working tables together.
            // This keeps serials, serial details, details and the operation from being left
            // half-edited relative to each other.
            if (this.OperationOrDetailsHasChanges())
            {
                DialogResult result = MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    this.MasterDS.Tables["Serials"].RejectChanges();
                    this.MasterDS.Tables["SerialDetails"].RejectChanges();
                    this.MasterDS.Tables["Details"].RejectChanges();
                    this.MasterDS.Tables["Operations"].RejectChanges();
                }
                else
                {
                    // Answering No keeps the master panel open with its pending changes untouched.
                    canContinue = false;
                }
            }
            if (canContinue)
            {
                // The list is reloaded before it is shown, so it reflects any rows that were saved
                // or rolled back.
                this.Refresh_Data();
                this.plList.Visible = true;
                this.plMaster.Visible = false;
            }
        }

        /// <summary>
        /// Goes from the detail panel back to the master panel, hiding the on-screen keyboard first
        /// so it does not stay over the master view.
        /// </summary>
        private void lbDetailBack_Click(object sender, EventArgs e)
        {
            this.ToggleKeyboard(false, false);
            this.plDetail.Visible = false;
            this.plMaster.Visible = true;
        }

        /// <summary>
        /// Moves one current-account detail line's amount between customer balances. The old values
        /// (Original version) are subtracted from the old customer/currency row, and the new values
        /// (Current version) are added to the new one. The caller must set the detail row's state
        /// first: Added only adds, Deleted only subtracts, and Modified does both. That is why
        /// DeleteRevenue calls Delete on the row before calling this. Unchanged rows leave both IDs
        /// at -1, so no update branch runs.
        /// </summary>
        private void ApplyCustomerLoanCreditValues(DataRow CurrentMTRow, DataRow CurrentDTRow, OperationType aOpType)
        {
            int oldCurrencyID = -1;
            int newCurrencyID = -1;
            int oldCustomerID = -1;
            int newCustomerID = -1;
            double balance = 0.0;
            double oldTotal = 0.0;
            double newTotal = 0.0;
            string fieldName = "";
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = frmMain.DBConnection;
            SqlCeCommand command2 = new SqlCeCommand();
            command2.Connection = frmMain.DBConnection;
            // opPayment adjusts the LoanTotal column and opRevenue adjusts CreditTotal. The column
            // name is spliced into the SELECT and UPDATE text below.
            if (aOpType == OperationType.opPayment)
            {
                fieldName = "LoanTotal";
            }
            if (aOpType == OperationType.opRevenue)
            {
                fieldName = "CreditTotal";
            }
            try
            {
                switch (CurrentDTRow.RowState)
                {
                    case DataRowState.Added:
                        newCustomerID = Convert.ToInt32(CurrentMTRow["CustomerID"]);
                        newCurrencyID = Convert.ToInt32(CurrentMTRow["CurrentCurrencyID"]);
                        // The amount is converted into the master's currency. For example, Total
                        // 100 with LocalCurrencyValue 3 and CurrentCurrencyValue 1.5 gives 100 * 3
                        // / 1.5 = 200.
                        newTotal = (Convert.ToDouble(CurrentDTRow["Total"]) * Convert.ToDouble(CurrentDTRow["LocalCurrencyValue"])) / Convert.ToDouble(CurrentMTRow["CurrentCurrencyValue"]);
                        break;

                    case DataRowState.Deleted:
                        // A deleted row only has its Original version readable, so every value for
                        // the reversal comes from DataRowVersion.Original.
                        oldCustomerID = Convert.ToInt32(CurrentMTRow["CustomerID", DataRowVersion.Original]);
                        oldCurrencyID = Convert.ToInt32(CurrentMTRow["CurrentCurrencyID", DataRowVersion.Original]);
                        oldTotal = (Convert.ToDouble(CurrentDTRow["Total", DataRowVersion.Original]) * Convert.ToDouble(CurrentDTRow["LocalCurrencyValue", DataRowVersion.Original])) / Convert.ToDouble(CurrentMTRow["CurrentCurrencyValue", DataRowVersion.Original]);
                        break;

                    // In a modified row the customer or currency may have changed. The old amount
                    // is taken off the old pair and the new amount is added to the new pair, which
                    // correctly moves a line between customers.
                    case DataRowState.Modified:
                        oldCustomerID = Convert.ToInt32(CurrentMTRow["CustomerID", DataRowVersion.Original]);
                        oldCurrencyID = Convert.ToInt32(CurrentMTRow["CurrentCurrencyID", DataRowVersion.Original]);
                        oldTotal = (Convert.ToDouble(CurrentDTRow["Total", DataRowVersion.Original]) * Convert.ToDouble(CurrentDTRow["LocalCurrencyValue", DataRowVersion.Original])) / Convert.ToDouble(CurrentMTRow["CurrentCurrencyValue", DataRowVersion.Original]);
                        newCustomerID = Convert.ToInt32(CurrentMTRow["CustomerID"]);
                        newCurrencyID = Convert.ToInt32(CurrentMTRow["CurrentCurrencyID"]);
                        newTotal = (Convert.ToDouble(CurrentDTRow["Total"]) * Convert.ToDouble(CurrentDTRow["LocalCurrencyValue"])) / Convert.ToDouble(CurrentMTRow["CurrentCurrencyValue"]);
                        break;
                }
                // Makes sure a Balances row exists for the new customer/currency pair, with both
                // totals at zero. Without it, the read-modify-write below would find nothing to
                // update.
                if (DB.ExecuteScalar("SELECT CustomerID FROM Balances WHERE (CustomerID = " + Convert.ToString(newCustomerID) + ") AND (CurrencyID = " + Convert.ToString(newCurrencyID) + ")") == null)
                {
                    command.CommandText = "INSERT INTO Balances (CustomerID, CurrencyID, LoanTotal, CreditTotal) VALUES (?, ?, ?, ?)";
                    command.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
                    command.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                    command.Parameters.Add("@LoanTotal", SqlDbType.Float, 8, "LoanTotal");
                    command.Parameters.Add("@CreditTotal", SqlDbType.Float, 8, "CreditTotal");
                    command.Parameters["@CustomerID"].Value = newCustomerID;
                    command.Parameters["@CurrencyID"].Value = newCurrencyID;
                    command.Parameters["@LoanTotal"].Value = 0;
                    command.Parameters["@CreditTotal"].Value = 0;
                    command.ExecuteNonQuery();
                }
                if (oldCurrencyID > -1)
                {
                    // Read-modify-write for the old pair. For example, a stored CreditTotal of 500
                    // with an oldTotal of 200 is written back as 300.
                    balance = Convert.ToDouble(DB.ExecuteScalar("SELECT " + fieldName + " FROM Balances WHERE (CustomerID = " + Convert.ToString(oldCustomerID) + ") AND (CurrencyID = " + Convert.ToString(oldCurrencyID) + ")"));
                    balance -= oldTotal;
                    command2.CommandText = "UPDATE Balances SET " + fieldName + " = ? WHERE (CustomerID = " + Convert.ToString(oldCustomerID) + ") AND (CurrencyID = " + Convert.ToString(oldCurrencyID) + ")";
                    command2.Parameters.Clear();
                    command2.Parameters.Add("@" + fieldName, SqlDbType.Float, 8, fieldName);
                    command2.Parameters["@" + fieldName].Value = balance;
                    command2.ExecuteNonQuery();
                }
                if (newCurrencyID > -1)
                {
                    // Same read-modify-write for the new pair, adding newTotal instead of
                    // subtracting.
                    balance = Convert.ToDouble(DB.ExecuteScalar("SELECT " + fieldName + " FROM Balances WHERE (CustomerID = " + Convert.ToString(newCustomerID) + ") AND (CurrencyID = " + Convert.ToString(newCurrencyID) + ")"));
                    balance += newTotal;
                    command2.CommandText = "UPDATE Balances SET " + fieldName + " = ? WHERE (CustomerID = " + Convert.ToString(newCustomerID) + ") AND (CurrencyID = " + Convert.ToString(newCurrencyID) + ")";
                    command2.Parameters.Clear();
                    command2.Parameters.Add("@" + fieldName, SqlDbType.Float, 8, fieldName);
                    command2.Parameters["@" + fieldName].Value = balance;
                    command2.ExecuteNonQuery();
                }
            }
            finally
            {
                command.Dispose();
                command2.Dispose();
            }
        }

        /// <summary>
        /// Deletes the current-account record that an operation points to through its RevenueID
        /// column, along with that record's detail lines. CurrentMT and CurrentDT are loaded into
        /// MasterDS as temporary tables. Each line's amount is reversed out of the customer's
        /// CreditTotal, both deletions are written back, and the temporary tables are then removed
        /// from the DataSet.
        /// </summary>
        private void DeleteRevenue(DataRow OperationRow)
        {
            SqlCeDataAdapter adapter = new SqlCeDataAdapter();
            SqlCeDataAdapter adapter2 = new SqlCeDataAdapter();
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = frmMain.DBConnection;
            SqlCeCommand command2 = new SqlCeCommand();
            command2.Connection = frmMain.DBConnection;
            SqlCeCommand command3 = new SqlCeCommand();
            command3.Connection = frmMain.DBConnection;
            SqlCeCommand command4 = new SqlCeCommand();
            command4.Connection = frmMain.DBConnection;
            try
            {
                // The master select joins Balances in the local currency and Customers only to
                // fill display columns. The WHERE clause restricts the result to the single record
                // whose ID is the operation's RevenueID.
                command.CommandText = "SELECT CurrentMT.ID, CurrentMT.Synchronized, CurrentMT.OperationType, CurrentMT.Cancelled, CurrentMT.OperationID, CurrentMT.DocumentNo, CurrentMT.CustomerID, Customers.Name CustomerName, Customers.Code CustomerCode, CurrentMT.Notes, CurrentMT.CreationDate, Balances.LoanTotal - Balances.CreditTotal CustomerBalance, CurrentMT.CurrentCurrencyID, CurrentMT.CurrentCurrencyValue FROM CurrentMT LEFT JOIN Balances ON (CurrentMT.CustomerID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Customers ON CurrentMT.CustomerID = Customers.ID WHERE CurrentMT.ID = ?";
                command.Parameters.Add("ID", SqlDbType.Int, 4);
                command2.CommandText = "DELETE FROM CurrentMT WHERE ID = ?";
                command2.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
                // Delete commands bind the key from the Original version, because deleted rows no
                // longer expose a Current version.
                command2.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;
                adapter.SelectCommand = command;
                adapter.DeleteCommand = command2;
                adapter.SelectCommand.Parameters["ID"].Value = Convert.ToInt32(OperationRow["RevenueID"]);
                adapter.Fill(this.MasterDS, "CurrentMT");
                command3.CommandText = "SELECT CurrentDT.ID, CurrentDT.CurrentID, CurrentDT.DetailType, CurrentDT.ProcessType, CurrentDT.Total, CurrentDT.CurrencyID, Currencies.Symbol CurrencySymbol, CurrentDT.LocalCurrencyValue, CurrentDT.LocalTotal, CurrentDT.ReportCurrencyValue, CurrentDT.Cancelled, CurrentDT.ReceiptNo, CurrentDT.PeriodDate, CurrentDT.BankID, CurrentDT.ReceiptOwner FROM CurrentDT LEFT JOIN Currencies ON (CurrentDT.CurrencyID = Currencies.ID) WHERE CurrentDT.CurrentID = ?";
                command3.Parameters.Add("CurrentID", SqlDbType.Int, 4);
                command4.CommandText = "DELETE FROM CurrentDT WHERE ID = ?";
                command4.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
                command4.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;
                adapter2.SelectCommand = command3;
                adapter2.DeleteCommand = command4;
                adapter2.SelectCommand.Parameters["CurrentID"].Value = Convert.ToInt32(OperationRow["RevenueID"]);
                adapter2.Fill(this.MasterDS, "CurrentDT");
                // If no CurrentMT row matches RevenueID, nothing is deleted and no balance
                // changes. The temporary tables are still dropped below.
                if (this.MasterDS.Tables["CurrentMT"].Rows.Count > 0)
                {
                    DataRow currentMTRow = this.MasterDS.Tables["CurrentMT"].Rows[0];
                    foreach (DataRow currentDTRow in this.MasterDS.Tables["CurrentDT"].Rows)
                    {
                        // Delete is called before ApplyCustomerLoanCreditValues so the row is in
                        // the Deleted state and its full amount is subtracted from CreditTotal.
                        currentDTRow.Delete();
                        this.ApplyCustomerLoanCreditValues(currentMTRow, currentDTRow, OperationType.opRevenue);
                    }
                    currentMTRow.Delete();
                    // Detail rows are written before the master row, so child records are removed
                    // before their parent.
                    adapter2.Update(this.MasterDS.Tables["CurrentDT"]);
                    adapter.Update(this.MasterDS.Tables["CurrentMT"]);
                }
                // The temporary tables are removed so the next call's Fill creates them fresh
                // instead of appending to rows left from this call.
                if (this.MasterDS.Tables["CurrentMT"] != null)
                {
                    this.MasterDS.Tables["CurrentMT"].Rows.Clear();
                    this.MasterDS.Tables.Remove("CurrentMT");
                }
                if (this.MasterDS.Tables["CurrentDT"] != null)
                {
                    this.MasterDS.Tables["CurrentDT"].Rows.Clear();
                    this.MasterDS.Tables.Remove("CurrentDT");
                }
            }
            finally
            {
                command.Dispose();
                command2.Dispose();
                command3.Dispose();
                command4.Dispose();
                adapter.Dispose();
                adapter2.Dispose();
            }
        }

        /// <summary>
        /// Deletes an operation together with its details and serial details, writes the deletions
        /// to the database and refreshes serial status. For operation types other than purchase and
        /// sales orders, each stock-moving detail first has its quantity taken back out of the
        /// product's stock counter. The Details and SerialDetails tables are reloaded for this
        /// operation only, so only its rows are marked deleted.
        /// </summary>
        private void DeleteOperation(DataRow OperationRow)
        {
            this.MasterDS.Tables["Details"].Clear();
            this.DetailsDA.SelectCommand.Parameters["OperationID"].Value = OperationRow["ID"];
            this.DetailsDA.Fill(this.MasterDS, "Details");
            this.MasterDS.Tables["SerialDetails"].Clear();
            this.SerialDetailsDA.SelectCommand.Parameters["OperationID"].Value = OperationRow["ID"];
            this.SerialDetailsDA.Fill(this.MasterDS, "SerialDetails");
            // Orders do not move stock, so for order types the detail rows are only marked
            // deleted.
            if ((this.OpType != OperationType.opPurchaseOrder) && (this.OpType != OperationType.opSalesOrder))
            {
                double multiplier = 1.0;
                double stockValue = 0.0;
                string fieldName = "";
                foreach (DataRow detailRow in this.MasterDS.Tables["Details"].Rows)
                {
                    // ProcessType 0 lines change no stock. Type 1 reverses StockIn and type 2
                    // reverses StockOut.
                    if (Convert.ToInt32(detailRow["ProcessType"]) != 0)
                    {
                        multiplier = Convert.ToDouble(detailRow["Multiplier1"]);
                        if (Convert.ToInt32(detailRow["ProcessType"]) == 1)
                        {
                            fieldName = "StockIn";
                        }
                        if (Convert.ToInt32(detailRow["ProcessType"]) == 2)
                        {
                            fieldName = "StockOut";
                        }
                        // The quantity is converted to the base unit with Multiplier1 before it is
                        // subtracted. For example, 5 boxes with Multiplier1 12 take 60 off the
                        // product's StockIn or StockOut value.
                        stockValue = Convert.ToDouble(DB.ExecuteScalar("SELECT " + fieldName + " FROM Products WHERE ID = " + Convert.ToString(detailRow["ProductID"]))) - (Convert.ToDouble(detailRow["Quantity"]) * multiplier);
                        SqlCeCommand command = new SqlCeCommand();
                        try
                        {
                            command.Connection = frmMain.DBConnection;
                            command.CommandText = "UPDATE Products SET " + fieldName + " = ? WHERE ID = ?";
                            command.Parameters.Add("@" + fieldName, SqlDbType.Float, 8, fieldName);
                            command.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                            command.Parameters["@" + fieldName].Value = stockValue;
                            command.Parameters["@ID"].Value = Convert.ToInt32(detailRow["ProductID"]);
                            command.ExecuteNonQuery();
                        }
                        finally
                        {
                            command.Dispose();
                        }
                    }
                    detailRow.Delete();
                }
            }
            else
            {
                foreach (DataRow detailRow in this.MasterDS.Tables["Details"].Rows)
                {
                    detailRow.Delete();
                }
            }
            foreach (DataRow serialRow in this.MasterDS.Tables["SerialDetails"].Rows)
            {
                serialRow.Delete();
            }
            // The operation row is marked deleted before its balance effect is applied, so the
            // balance routine sees it in the Deleted state.
            OperationRow.Delete();
            this.ApplyCustomerLoanCreditValues(OperationRow);
            // Updates run from child to parent (serial details, then details, then operations), so
            // dependent rows are gone before the operation row is deleted.
            this.SerialDetailsDA.Update(this.MasterDS.Tables["SerialDetails"]);
            this.DetailsDA.Update(this.MasterDS.Tables["Details"]);
            this.OperationsDA.Update(this.MasterDS.Tables["Operations"]);
            this.UpdateSerialStatus();
        }

        /// <summary>
        /// Loads an operation for editing. It stores its ID in prnOperationID and fills Details and
        /// SerialDetails for that operation. It then fetches the Serials row for each serial detail
        /// and puts the document number into the master view.
        /// </summary>
        private void EditOperation(DataRow OperationRow)
        {
            this.prnOperationID = Convert.ToInt32(OperationRow["ID"]);
            this.MasterDS.Tables["Details"].Clear();
            this.DetailsDA.SelectCommand.Parameters["OperationID"].Value = OperationRow["ID"];
            this.DetailsDA.Fill(this.MasterDS, "Details");
            this.MasterDS.Tables["SerialDetails"].Clear();
            this.SerialDetailsDA.SelectCommand.Parameters["OperationID"].Value = Convert.ToInt32(OperationRow["ID"]);
            this.SerialDetailsDA.Fill(this.MasterDS, "SerialDetails");
            this.MasterDS.Tables["Serials"].Clear();
            // Each Fill appends one serial, queried by the SerialID of one serial detail. The
            // Serials table was cleared above, so it ends up holding only this operation's
            // serials.
            for (int i = 0; i < this.MasterDS.Tables["SerialDetails"].Rows.Count; i++)
            {
                this.SerialsDA.SelectCommand.Parameters["ID"].Value = Convert.ToInt32(this.MasterDS.Tables["SerialDetails"].Rows[i]["SerialID"]);
                this.SerialsDA.Fill(this.MasterDS, "Serials");
            }
            for (int j = 0; j < this.MasterDS.Tables["Details"].Rows.Count; j++)
            {
                // A null SerialInUse is normalised to 0 so that code reading it as a number does
                // not fail on DBNull.
                if (this.MasterDS.Tables["Details"].Rows[j]["SerialInUse"] == DBNull.Value)
                {
                    this.MasterDS.Tables["Details"].Rows[j]["SerialInUse"] = 0;
                }
            }
            this.MasterView.Items["DocumentNo"].Text = Convert.ToString(OperationRow["DocumentNo"]);
        }

        /// <summary>
        /// Turns open order lines into new Details rows for the current operation. Only lines whose
        /// KDVDAHIL flag matches isVATIncluded are used, and only when some quantity is still
        /// undelivered. The order-level discount totals of the used lines are summed into
        /// SummaryView and the OpDiscount fields. detailIDs records, for each added line, the order
        /// line ID against the new detail row's ID. A second pass uses it to point OwnerDetailID at
        /// detail rows instead of order lines.
        /// </summary>
        private void AddOrdersToDetail(DataTable OrdersTable, bool isVATIncluded)
        {
            object cardTypeValue;
            double deliveredQuantity = 0.0;
            object sumValue = null;
            SqlCeCommand command = new SqlCeCommand();
            command.Connection = frmMain.DBConnection;
            SqlCeCommand command2 = new SqlCeCommand();
            command2.Connection = frmMain.DBConnection;
            SqlCeCommand command3 = new SqlCeCommand();
            command3.Connection = frmMain.DBConnection;
            object unitValue = null;
            string unitCode = "";
            bool include = false;
            int cardType = 0;
            double discountTotal1 = 0.0;
            double discountTotal2 = 0.0;
            TStringList detailIDs = new TStringList();
            detailIDs.NameValueSeparator = '=';
            foreach (DataRow orderRow in OrdersTable.Rows)
            {
                if (isVATIncluded)
                {
                    include = Convert.ToBoolean(orderRow["KDVDAHIL"]);
                }
                else
                {
                    include = !Convert.ToBoolean(orderRow["KDVDAHIL"]);
                }
                if (include)
                {
                    // Sums quantities already entered against this order line in local Details
                    // rows; a null or DBNull result counts as 0.
                    command2.CommandText = "SELECT SUM(Quantity) FROM Details D LEFT JOIN Operations O ON O.ID = D.OperationID WHERE (D.OrderID = ?) AND (D.OrderDetailID = ?)";
                    command2.Parameters.Clear();
                    command2.Parameters.Add("@OrderID", SqlDbType.Int).Value = orderRow["FISID"];
                    command2.Parameters.Add("@OrderDetailID", SqlDbType.Int).Value = orderRow["ID"];
                    sumValue = command2.ExecuteScalar();
                    deliveredQuantity = 0.0;
                    if ((sumValue != null) && (sumValue != DBNull.Value))
                    {
                        deliveredQuantity = Convert.ToDouble(sumValue);
                    }
                    // The open quantity is the ordered amount minus both the amount delivered
                    // according to the order and the amount recorded locally. For example, 10
                    // ordered, 4 delivered and 3 local leaves 3, so the line is used; 10, 6 and 4
                    // leaves 0, so it is skipped.
                    if ((Convert.ToDouble(orderRow["MIKTAR"]) - (Convert.ToDouble(orderRow["TESLIM_ED_MIKTAR"]) + deliveredQuantity)) > 0.0)
                    {
                        // Order-level discounts are added for every line with an open quantity,
                        // even if the owner check below then skips adding the row.
                        discountTotal1 += Convert.ToDouble(orderRow["FISISK1TUTAR"]);
                        discountTotal2 += Convert.ToDouble(orderRow["FISISK2TUTAR"]);
                        command3.CommandText = "SELECT Lookups.Code FROM Units LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) WHERE (Units.ProductID = " + Convert.ToInt32(orderRow["KARTID"]) + ") AND       (Units.UnitID = " + Convert.ToInt32(orderRow["BIRIMID"]) + ")";
                        unitValue = command3.ExecuteScalar();
                        unitCode = "";
                        if ((unitValue != null) && (unitValue != DBNull.Value))
                        {
                            unitCode = Convert.ToString(unitValue);
                        }
                        command.CommandText = "SELECT CardType FROM Products WHERE ID =" + Convert.ToString(orderRow["KARTID"]);
                        cardTypeValue = command.ExecuteScalar();
                        if ((cardTypeValue != null) && (cardTypeValue != DBNull.Value))
                        {
                            cardType = Convert.ToInt32(cardTypeValue);
                        }
                        // A line is added if it is top-level (OWNER_TREE_ID of -1) or if its owner
                        // line has already been added, meaning detailIDs has a non-empty value for
                        // it. Child lines listed before their owner in OrdersTable are therefore
                        // not added.
                        if ((Convert.ToInt32(orderRow["OWNER_TREE_ID"]) == -1) || ((Convert.ToInt32(orderRow["OWNER_TREE_ID"]) > -1) && (detailIDs.Values(Convert.ToString(orderRow["OWNER_TREE_ID"])) != "")))
                        {
                            DataRow detailRow = this.MasterDS.Tables["Details"].NewRow();
                            detailRow["SellerID"] = frmMain.ActiveSellerID;
                            detailRow["OperationID"] = this.MasterView.CurrentRow["ID"];
                            detailRow["OperationType"] = this.OpType;
                            detailRow["ProcessType"] = this.ProcType;
                            detailRow["ProductType"] = ProductType.ptStock;
                            detailRow["ProductID"] = Convert.ToInt32(orderRow["KARTID"]);
                            detailRow["BarcodeID"] = Convert.ToInt32(orderRow["BARKODID"]);
                            detailRow["CodeBarcode"] = "";
                            detailRow["ProductCode"] = Convert.ToString(orderRow["CODE"]);
                            detailRow["Name"] = Convert.ToString(orderRow["NAME"]);
                            // The new row starts with Quantity 0, so DifferenceQuantity equals the
                            // full open quantity until the user enters an amount.
                            detailRow["Quantity"] = 0;
                            detailRow["UnitID"] = Convert.ToInt32(orderRow["BIRIMID"]);
                            detailRow["UnitSequenceNo"] = 0;
                            detailRow["Unit"] = unitCode;
                            detailRow["Multiplier1"] = Convert.ToDouble(orderRow["BIRIM1KATSAYI"]);
                            detailRow["Multiplier2"] = Convert.ToDouble(orderRow["BIRIM2KATSAYI"]);
                            detailRow["Multiplier3"] = Convert.ToDouble(orderRow["BIRIM3KATSAYI"]);
                            detailRow["VATRate"] = Convert.ToDouble(orderRow["KDVORANI"]);
                            detailRow["Price"] = Convert.ToDouble(orderRow["FIYAT"]);
                            detailRow["PriceCurrency"] = Convert.ToDouble(orderRow["DFIYAT"]);
                            detailRow["CurrencyID"] = Convert.ToInt32(orderRow["DOVIZID"]);
                            detailRow["CurrencySymbol"] = "";
                            detailRow["PRPlanID"] = Convert.ToInt32(orderRow["OTPLANID"]);
                            detailRow["DiscountRate1"] = Convert.ToDouble(orderRow["ISKONTO1"]);
                            detailRow["DiscountRate2"] = Convert.ToDouble(orderRow["ISKONTO2"]);
                            detailRow["DiscountRate3"] = Convert.ToDouble(orderRow["ISKONTO3"]);
                            detailRow["DiscountRate4"] = Convert.ToDouble(orderRow["ISKONTO4"]);
                            detailRow["DiscountRate5"] = Convert.ToDouble(orderRow["ISKONTO5"]);
                            detailRow["DiscountTotal1"] = Convert.ToDouble(orderRow["ISKONTO1TUTAR"]);
                            detailRow["DiscountTotal2"] = Convert.ToDouble(orderRow["ISKONTO2TUTAR"]);
                            detailRow["DiscountTotal3"] = Convert.ToDouble(orderRow["ISKONTO3TUTAR"]);
                            detailRow["DiscountTotal4"] = Convert.ToDouble(orderRow["ISKONTO4TUTAR"]);
                            detailRow["DiscountTotal5"] = Convert.ToDouble(orderRow["ISKONTO5TUTAR"]);
                            detailRow["LocalCurrencyValue"] = Convert.ToDouble(orderRow["KUR_YEREL"]);
                            detailRow["ReportCurrencyValue"] = Convert.ToDouble(orderRow["KUR_RAPOR"]);
                            detailRow["SpecialGroup1"] = -1;
                            detailRow["SpecialGroup2"] = -1;
                            detailRow["SpecialArea1"] = "";
                            detailRow["SpecialArea2"] = "";
                            detailRow["PacketCount"] = 0;
                            detailRow["SerialInUse"] = 0;
                            detailRow["CustomerName"] = Convert.ToString(orderRow["CARIADI"]);
                            detailRow["OrderQuantity"] = Convert.ToDouble(orderRow["MIKTAR"]) - (Convert.ToDouble(orderRow["TESLIM_ED_MIKTAR"]) + deliveredQuantity);
                            detailRow["DifferenceQuantity"] = Convert.ToDouble(detailRow["OrderQuantity"]) - Convert.ToDouble(detailRow["Quantity"]);
                            detailRow["OrderClosed"] = Convert.ToInt32(orderRow["TESLIMEDILDI"]);
                            detailRow["OrderNo"] = Convert.ToString(orderRow["FISNO"]);
                            detailRow["OrderDate"] = Convert.ToDateTime(orderRow["FISTAR"]);
                            detailRow["OrderID"] = Convert.ToInt32(orderRow["FISID"]);
                            detailRow["OrderDetailID"] = Convert.ToInt32(orderRow["ID"]);
                            detailRow["OwnerDetailID"] = Convert.ToInt32(orderRow["OWNER_TREE_ID"]);
                            detailRow["OwnerProductID"] = Convert.ToInt32(orderRow["OWNER_STOK_ID"]);
                            detailRow["TrackingID"] = -1;
                            detailRow["TrackingNo"] = "";
                            detailRow["StoreID"] = this.SelectedStoreID;
                            detailRow["CardType"] = cardType;
                            this.MasterDS.Tables["Details"].Rows.Add(detailRow);
                            // The new row is added to the table before its ID is read. The order
                            // line ID to detail ID pair is what lets later child lines pass the
                            // owner check and be remapped below.
                            detailIDs.Append(Convert.ToString(orderRow["ID"]) + "=" + Convert.ToString(detailRow["ID"]));
                        }
                    }
                }
            }
            if (this.MasterDS.Tables["Details"].Rows.Count > 0)
            {
                // Every Details row with an OwnerDetailID above -1 is looked up in detailIDs by
                // that value. If the conversion fails, the exception is caught and the row keeps
                // its value.
                foreach (DataRow ownedRow in this.MasterDS.Tables["Details"].Rows)
                {
                    try
                    {
                        if (Convert.ToInt32(ownedRow["OwnerDetailID"]) > -1)
                        {
                            ownedRow["OwnerDetailID"] = Convert.ToInt32(detailIDs.Values(Convert.ToString(ownedRow["OwnerDetailID"])));
                        }
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
            // Discount rates are set to 0 and the summed amounts are placed in the totals. The
            // OpDiscountTotal fields are read back from SummaryView so they hold the value the
            // view accepted.
            this.SummaryView.Items["DiscountRate1"].Value = 0;
            this.SummaryView.Items["DiscountTotal1"].Value = discountTotal1;
            this.OpDiscountRate1 = 0.0;
            this.OpDiscountTotal1 = Convert.ToDouble(this.SummaryView.Items["DiscountTotal1"].Value);
            this.SummaryView.Items["DiscountRate2"].Value = 0;
            this.SummaryView.Items["DiscountTotal2"].Value = discountTotal2;
            this.OpDiscountRate2 = 0.0;
            this.OpDiscountTotal2 = Convert.ToDouble(this.SummaryView.Items["DiscountTotal2"].Value);
            command2.Dispose();
            command3.Dispose();
            command.Dispose();
        }
    }
}
