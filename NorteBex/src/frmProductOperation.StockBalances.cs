/*
 * Reopens a saved operation from the master list for editing and, when rows change, pushes their
 * effects into product stock totals, customer balances and serial states in the local SQL CE
 * database. Form fields set outside these methods decide which adjustments run: OpType, ProcType,
 * CurrType, MasterDS and DefaultStoreID. ApplyStockInOutValues works on one detail row and
 * ApplyCustomerLoanCreditValues on one header row. Both rely on RowState and on the Original row
 * version to undo old amounts, so each must see a row before its changes are accepted.
 * CheckRelations removes detail records whose OperationID is -1 and resets the form, and
 * UpdateSerialStatus refreshes the Serials table from the newest SerialDetails entry before
 * writing it back through SerialsDA.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Web.Services.Protocols;
using System.Resources;
using LorreRex.CF;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using Customers;
using Sync;


namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        #region MasterList Events

        /// <summary>
        /// Double-clicking a list row loads that operation for editing. ActiveRowIndex is used
        /// directly as a row index into the Operations table, so the list must show the Operations
        /// rows in table order.
        /// </summary>
        private void MasterList_DoubleClick(object sender, System.EventArgs e)
        {
            // An index of -1 means no row is selected, and then nothing happens.
            if (MasterList.ActiveRowIndex > -1)
            {
                // Clears the new-operation flag and LastActiveRow before EditOperation loads the
                // chosen row.
                isNewOperation = false;
                LastActiveRow = null;
                EditOperation(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]);
                // Switches from the list panel to the edit panel.
                plList.Visible = false;
                plMaster.Visible = true;
                // The discount and rounding values are read from MasterView.CurrentRow after
                // EditOperation has run. They are kept as doubles in the Op fields and mirrored as
                // text in SummaryView.
                OpDiscountRate1 = Convert.ToDouble(MasterView.CurrentRow["DiscountRate1"]);
                OpDiscountTotal1 = Convert.ToDouble(MasterView.CurrentRow["DiscountTotal1"]);
                OpDiscountRate2 = Convert.ToDouble(MasterView.CurrentRow["DiscountRate2"]);
                OpDiscountTotal2 = Convert.ToDouble(MasterView.CurrentRow["DiscountTotal2"]);
                OpRoundTotal = Convert.ToDouble(MasterView.CurrentRow["RoundTotal"]);
                SummaryView.Items["DiscountRate1"].Value = Convert.ToString(MasterView.CurrentRow["DiscountRate1"]);
                SummaryView.Items["DiscountTotal1"].Value = Convert.ToString(MasterView.CurrentRow["DiscountTotal1"]);
                SummaryView.Items["DiscountRate2"].Value = Convert.ToString(MasterView.CurrentRow["DiscountRate2"]);
                SummaryView.Items["DiscountTotal2"].Value = Convert.ToString(MasterView.CurrentRow["DiscountTotal2"]);
                SummaryView.Items["RoundTotal"].Value = Convert.ToString(MasterView.CurrentRow["RoundTotal"]);
                SummaryView.Items["CurrentCurrencyValue"].Value = Convert.ToString(MasterView.CurrentRow["CurrentCurrencyValue"]);
                // Set only when the header view has a CustomerName item, and the customer lookup
                // below runs only then.
                bool LookForCustomerInfo = false;
                // Only items that exist in MasterView are filled, so a header layout without one
                // of these three fields simply skips it.
                foreach (Item HeaderItem in MasterView.Items)
                {
                    switch (HeaderItem.Name)
                    {
                        case "SpecialArea1":
                            MasterView.Items["SpecialArea1"].Text = Convert.ToString(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["SpecialArea1"]);
                            break;
                        case "CustomerCode":
                            MasterView.Items["CustomerCode"].Text = Convert.ToString(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["CustomerCode"]);
                            break;
                        case "CustomerName":
                            LookForCustomerInfo = true;
                            MasterView.Items["CustomerName"].Text = Convert.ToString(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["CustomerName"]);
                            // The item's Text holds the customer name for display, while its Value
                            // carries the CustomerID that the address load and the lookup below
                            // read back.
                            MasterView.Items["CustomerName"].Value = Convert.ToString(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["CustomerID"]);
                            // Fills the customer's address codes; the shipping branch further down
                            // then sets the Address combo text from the saved AddressCode.
                            LoadCustomerAddressCodes(false, Convert.ToInt32(MasterView.Items["CustomerName"].Value));
                            break;
                    }
                }
                if (LookForCustomerInfo)
                {
                    SqlCeCommand CmdCustomerInfo = new SqlCeCommand();
                    try
                    {
                        CmdCustomerInfo.Connection = frmMain.DBConnection;
                        // For example, CreditTotal 100 and LoanTotal 150 give a difference of -50,
                        // so CustomerBalance is 50 and BalanceType is 'B'. A difference of +50
                        // gives 50 and 'A'. With no Balances row for the local currency, the LEFT
                        // JOIN yields NULLs, CustomerBalance becomes 0 and, since both comparisons
                        // with NULL fail, BalanceType is ' '.
                        CmdCustomerInfo.CommandText = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, " +
                                "Customers.BuyPriceGroupID, Customers.SellPriceGroupID, Customers.GeneralDiscount, " +
                                "Customers.LoanLimit, Customers.LoanAction, Customers.BuyPRPlanID, Customers.SellPRPlanID, " +
                                "CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 " +
                                "THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 " +
                                "ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, " +
                                "CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN 'B' " +
                                "ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN 'A' ELSE ' ' END END AS BalanceType, " +
                                "Currencies.Symbol CurrencySymbol " +
                                "FROM Customers LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") " +
                                "LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) " +
                                "AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") WHERE (Customers.ID = @csid)";
                        // Only the customer ID is bound as a parameter; the local currency ID is
                        // written into the SQL text.
                        CmdCustomerInfo.Parameters.Add("@csid", System.Data.SqlDbType.Int);
                        CmdCustomerInfo.Parameters["@csid"].Value = Convert.ToString(MasterView.Items["CustomerName"].Value);
                        SqlCeDataReader SqlCeReaderCustomerInfo = CmdCustomerInfo.ExecuteReader();
                        if (SqlCeReaderCustomerInfo.Read())
                        {
                            // Arguments are taken by column ordinal: 3 and 4 are the buy and sell
                            // price groups, 1 the code, 0 the ID, 2 the name, 8 and 9 the buy and
                            // sell plan IDs, 6 the loan limit and 7 the loan action. The discount
                            // argument is the operation's stored OpDiscountRate1, not the
                            // customer's GeneralDiscount in column 5.
                            SelectCustomer(SqlCeReaderCustomerInfo.GetInt32(3), SqlCeReaderCustomerInfo.GetInt32(4), SqlCeReaderCustomerInfo.GetString(1), SqlCeReaderCustomerInfo.GetInt32(0), SqlCeReaderCustomerInfo.GetString(2), 
                                Convert.ToString(OpDiscountRate1), SqlCeReaderCustomerInfo.GetInt32(8), 
                                SqlCeReaderCustomerInfo.GetInt32(9), Convert.ToString(SqlCeReaderCustomerInfo.GetValue(6)), Convert.ToString(SqlCeReaderCustomerInfo.GetValue(7)));

                            SqlCeReaderCustomerInfo.Close();
                            SqlCeReaderCustomerInfo.Dispose();
                        }
                        else
                        {
                            // When no customer row matches the stored ID, a message is shown and
                            // SelectCustomer is not called.
                            MessageBox.Show("Fişe ait cari kart bulunamadı!");
                        }
                    }
                    catch (Exception Ep)
                    {
                        // Any failure in the lookup or in SelectCustomer is shown as a message
                        // instead of ending the edit, and the command is still disposed in
                        // finally.
                        MessageBox.Show(Ep.Message + " - Cari Getirilemedi!");
                    }
                    finally
                    {
                        CmdCustomerInfo.Dispose();
                    }
                }

                // For stock inventory documents, the IsControlled combo is derived from the first
                // detail row. It gets index 0 when that row has a ProductID or BarcodeID above -1,
                // and index 1 when both are -1. With no detail rows, the combo is left as it was.
                if (OpType == OperationType.opStockInventory)
                {
                    if (MasterDS.Tables["Details"].Rows.Count > 0)
                    {
                        if (Convert.ToInt32(MasterDS.Tables["Details"].Rows[0]["ProductID"]) > -1 || Convert.ToInt32(MasterDS.Tables["Details"].Rows[0]["BarcodeID"]) > -1)
                            ((ItemComboBox)(MasterView.Items["IsControlled"])).SelectedIndex = 0;
                        else
                            ((ItemComboBox)(MasterView.Items["IsControlled"])).SelectedIndex = 1;
                    }
                }

                // For shipping documents, the Address combo shows the saved AddressCode text.
                if (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
                {
                    ((ItemComboBox)(MasterView.Items["Address"])).Text = Convert.ToString(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["AddressCode"]);
                }
                

                // The caption suffix marks the form as showing an existing record.
                this.Text = DefaultCaption + " (Eski Kayıt)";
            }
        }

        #endregion


        #region DetailsList Events

        /// <summary>
        /// Gives the details list focus on click when it does not already have it.
        /// </summary>
        private void DetailsList_Click(object sender, System.EventArgs e)
        {
            if (!DetailsList.Focused)
                DetailsList.Focus();
        }

        /// <summary>
        /// Returns true when the header row is Added or Modified, or when any row of the Details
        /// table is Added, Modified or Deleted. Returns false when no header row is current. A
        /// Deleted header row on its own does not count.
        /// </summary>
        private bool OperationOrDetailsHasChanges()
        {
            bool Result = false;
            if (MasterView.CurrentRow != null)
            {
                Result = (MasterView.CurrentRow.RowState == DataRowState.Added || MasterView.CurrentRow.RowState == DataRowState.Modified);

                if (!Result)
                {
                    // The loop stops at the first changed detail row.
                    foreach (DataRow DetailRow in MasterDS.Tables["Details"].Rows)
                    {
                        if (DetailRow.RowState == DataRowState.Added || DetailRow.RowState == DataRowState.Modified || DetailRow.RowState == DataRowState.Deleted)
                        {
                            Result = true;
                            break;
                        }
                    }
                }
            }
            return Result;
        }
        #endregion


        #region Functions
        /// <summary>
        /// Adjusts the product's StockIn or StockOut total for one detail row according to its
        /// RowState. For stock accept documents it then copies the row price into the product's
        /// ReturnPrice. It must run before the row's changes are accepted, because Unchanged rows
        /// skip the stock step and the Original version is read for deleted and modified rows.
        /// </summary>
        private void ApplyStockInOutValues(DataRow StockRow)
        {
            // Operations with no stock effect change nothing here, including ReturnPrice.
            if (ProcType == StockProcessType.sptNone)
            {
                return;
            }
            // Unchanged and detached rows skip the stock adjustment but still reach the
            // ReturnPrice step below.
            if (StockRow.RowState == DataRowState.Added || StockRow.RowState == DataRowState.Modified || StockRow.RowState == DataRowState.Deleted)
            {
                int ProductID = -1;
                int ProcessType = -1;
                int NewProductID = -1;
                double StockTotal = 0;
                double OldMultiplier = 1;
                double NewMultiplier = 1;
                string StockColName = "";
                SqlCeCommand CmdProduct = new SqlCeCommand();
                CmdProduct.Connection = frmMain.DBConnection;
                SqlCeCommand CmdProductUpdate = new SqlCeCommand();
                try
                {
                    switch (StockRow.RowState)
                    {
                        case DataRowState.Added:
                            ProductID = Convert.ToInt32(StockRow["ProductID"]);
                            NewMultiplier = Convert.ToDouble(StockRow["Multiplier1"]);
                            ProcessType = Convert.ToInt32(StockRow["ProcessType"]);
                            break;
                        case DataRowState.Deleted:
                            // A deleted row only exposes its values through
                            // DataRowVersion.Original.
                            ProductID = Convert.ToInt32(StockRow["ProductID", DataRowVersion.Original]);
                            OldMultiplier = Convert.ToDouble(StockRow["Multiplier1", DataRowVersion.Original]);
                            ProcessType = Convert.ToInt32(StockRow["ProcessType", DataRowVersion.Original]);
                            break;
                        case DataRowState.Modified:
                            // For an edit, the old quantity is taken from the original product and
                            // the new quantity is booked on the current product.
                            ProductID = Convert.ToInt32(StockRow["ProductID", DataRowVersion.Original]);
                            NewProductID = Convert.ToInt32(StockRow["ProductID"]);
                            OldMultiplier = Convert.ToDouble(StockRow["Multiplier1", DataRowVersion.Original]);
                            NewMultiplier = Convert.ToDouble(StockRow["Multiplier1"]);
                            // ProcessType comes from the current version here, so the column used
                            // both to undo and to rebook follows the edited row's process type.
                            ProcessType = Convert.ToInt32(StockRow["ProcessType"]);
                            break;
                    }
                    // Process type 1 books into StockIn and 2 into StockOut; any other value
                    // leaves the column name empty.
                    if (ProcessType == 1)
                        StockColName = "StockIn";
                    if (ProcessType == 2)
                        StockColName = "StockOut";
                    // Reads the current total of the chosen column for the product that the old
                    // (or only) quantity belongs to; a NULL column counts as 0.
                    object StockResult = DB.ExecuteScalar("SELECT " + StockColName + " FROM Products WHERE ID = " + Convert.ToString(ProductID));
                    StockTotal = 0;
                    if (StockResult != DBNull.Value)
                        StockTotal = Convert.ToDouble(StockResult);
                    switch (StockRow.RowState)
                    {
                        case DataRowState.Added:
                            // Example for an added row: StockIn 10, Quantity 3 and Multiplier1 12
                            // give 10 + 36 = 46.
                            StockTotal = StockTotal + (Convert.ToDouble(StockRow["Quantity", DataRowVersion.Current]) * NewMultiplier);
                            break;
                        case DataRowState.Deleted:
                            // Deleting takes back the original quantity times the original
                            // multiplier. For example, StockOut 20 minus 2 × 6 gives 8.
                            StockTotal = StockTotal - (Convert.ToDouble(StockRow["Quantity", DataRowVersion.Original]) * OldMultiplier);
                            break;
                        case DataRowState.Modified:
                            // First removes the old amount from the original product's total.
                            StockTotal = StockTotal - (Convert.ToDouble(StockRow["Quantity", DataRowVersion.Original]) * OldMultiplier);
                            // When the product changed, the reduced total is written to the old
                            // product at once and the new product's total is read fresh, so the
                            // new amount lands on the right product. Example: product A has
                            // StockOut 20 and an old quantity of 2 × 1, and the row moves to
                            // product B with StockOut 5 and quantity 4 × 6. A is written as 18,
                            // and B becomes 5 + 24 = 29.
                            if (NewProductID != ProductID)
                            {
                                CmdProduct.CommandText = "UPDATE Products SET " + StockColName + " = ? WHERE ID = ?";
                                CmdProduct.Parameters.Add("@" + StockColName, SqlDbType.Float, 8, StockColName).Value = StockTotal;
                                CmdProduct.Parameters.Add("@ID", SqlDbType.Int, 4, "ID").Value = ProductID;
                                CmdProduct.ExecuteNonQuery();
                                ProductID = NewProductID;
                                StockResult = DB.ExecuteScalar("SELECT " + StockColName + " FROM Products WHERE ID = " + Convert.ToString(ProductID));
                                StockTotal = 0;
                                if (StockResult != DBNull.Value)
                                    StockTotal = Convert.ToDouble(StockResult);
                            }
                            // When the product is unchanged, the old and new amounts net out in
                            // one write. For example, StockIn 50 with old 3 × 1 and new 5 × 1
                            // gives 52.
                            StockTotal = StockTotal + (Convert.ToDouble(StockRow["Quantity", DataRowVersion.Current]) * NewMultiplier);
                            break;
                    }
                    CmdProductUpdate.Connection = frmMain.DBConnection;
                    CmdProductUpdate.CommandText = "UPDATE Products SET " + StockColName + " = ? WHERE ID = ?";
                    CmdProductUpdate.Parameters.Add("@" + StockColName, SqlDbType.Float, 8, StockColName);
                    CmdProductUpdate.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    CmdProductUpdate.Parameters["@ID"].Value = ProductID;
                    CmdProductUpdate.Parameters["@" + StockColName].Value = StockTotal;
                    // Writes the final total to ProductID, which by now is the new product when
                    // the product was changed.
                    CmdProductUpdate.ExecuteNonQuery();
                    CmdProductUpdate.Dispose();
                }
                finally
                {
                    CmdProduct.Dispose();
                }
            }
            // Stock accept documents also record each non-deleted row's Price as the product's
            // ReturnPrice. This runs for unchanged rows too, and the last row processed for a
            // product sets its value.
            if (OpType == OperationType.opStockAccept)
            {
                if (StockRow.RowState != DataRowState.Deleted)
                {
                    SqlCeCommand CmdProductUpdate = new SqlCeCommand();
                    try
                    {
                        CmdProductUpdate.Connection = frmMain.DBConnection;
                        CmdProductUpdate.CommandText = "UPDATE Products SET ReturnPrice = ? WHERE ID = ?";
                        CmdProductUpdate.Parameters.Add("@ReturnPrice", SqlDbType.Float, 8, "ReturnPrice");
                        CmdProductUpdate.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                        CmdProductUpdate.Parameters["@ID"].Value = Convert.ToInt32(StockRow["ProductID"]);
                        CmdProductUpdate.Parameters["@ReturnPrice"].Value = Convert.ToDouble(StockRow["Price"]);
                        CmdProductUpdate.ExecuteNonQuery();
                    }
                    finally
                    {
                        CmdProductUpdate.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the header row's CurrentOperationTotal between customer balances, in either the
        /// LoanTotal or the CreditTotal column of Balances, keyed by customer and currency. Like
        /// the stock method, it depends on RowState and the Original version, so it must run before
        /// the row's changes are accepted.
        /// </summary>
        private void ApplyCustomerLoanCreditValues(DataRow HeaderRow)
        {
            // Operations of type cptNone leave balances untouched.
            if (CurrType == CurrentProcessType.cptNone)
            {
                return;
            }
            if (HeaderRow.RowState == DataRowState.Added || HeaderRow.RowState == DataRowState.Modified || HeaderRow.RowState == DataRowState.Deleted)
            {
                int OldCurrencyID = -1;
                int NewCustomerID = -1;
                int NewCurrencyID = -1;
                int OldCustomerID = -1;
                double BalanceTotal = 0;
                double OldOperationTotal = 0;
                double NewOperationTotal = 0;
                string BalanceColName = "";
                SqlCeCommand CmdBalance = new SqlCeCommand();
                CmdBalance.Connection = frmMain.DBConnection;
                SqlCeCommand CmdBalanceUpdate = new SqlCeCommand();
                CmdBalanceUpdate.Connection = frmMain.DBConnection;
                try
                {
                    if (CurrType == CurrentProcessType.cptLoan)
                        BalanceColName = "LoanTotal";
                    // cptLoan writes LoanTotal and cprCredit writes CreditTotal; any other value
                    // leaves the column name empty.
                    if (CurrType == CurrentProcessType.cprCredit)
                        BalanceColName = "CreditTotal";
                    switch (HeaderRow.RowState)
                    {
                        case DataRowState.Added:
                            NewCustomerID = Convert.ToInt32(HeaderRow["CustomerID"]);
                            NewCurrencyID = Convert.ToInt32(HeaderRow["CurrentCurrencyID"]);
                            NewOperationTotal = Convert.ToDouble(HeaderRow["CurrentOperationTotal"]);
                            break;
                        case DataRowState.Deleted:
                            OldCustomerID = Convert.ToInt32(HeaderRow["CustomerID", DataRowVersion.Original]);
                            OldCurrencyID = Convert.ToInt32(HeaderRow["CurrentCurrencyID", DataRowVersion.Original]);
                            OldOperationTotal = Convert.ToDouble(HeaderRow["CurrentOperationTotal", DataRowVersion.Original]);
                            break;
                        case DataRowState.Modified:
                            OldCustomerID = Convert.ToInt32(HeaderRow["CustomerID", DataRowVersion.Original]);
                            OldCurrencyID = Convert.ToInt32(HeaderRow["CurrentCurrencyID", DataRowVersion.Original]);
                            OldOperationTotal = Convert.ToDouble(HeaderRow["CurrentOperationTotal", DataRowVersion.Original]);
                            NewCustomerID = Convert.ToInt32(HeaderRow["CustomerID"]);
                            NewCurrencyID = Convert.ToInt32(HeaderRow["CurrentCurrencyID"]);
                            NewOperationTotal = Convert.ToDouble(HeaderRow["CurrentOperationTotal"]);
                            break;
                    }
                    // The existence check and the INSERT use the new customer and currency pair.
                    // The inserted row starts with zero LoanTotal and CreditTotal, so the UPDATE
                    // for the new side has a row to change.
                    if (DB.ExecuteScalar("SELECT CustomerID FROM Balances WHERE (CustomerID = " + Convert.ToString(NewCustomerID) + ") AND (CurrencyID = " + Convert.ToString(NewCurrencyID) + ")") == null)
                    {
                        //Borç Kaydı Yoksa Borcu Olmayan Cari Olduğunu Varsayıyor Ve Borç Kaydı Yaratıyor
                        CmdBalanceUpdate.CommandText = "INSERT INTO Balances (CustomerID, CurrencyID, LoanTotal, CreditTotal) VALUES (?, ?, ?, ?)";
                        CmdBalanceUpdate.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
                        CmdBalanceUpdate.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                        CmdBalanceUpdate.Parameters.Add("@LoanTotal", SqlDbType.Float, 8, "LoanTotal");
                        CmdBalanceUpdate.Parameters.Add("@CreditTotal", SqlDbType.Float, 8, "CreditTotal");
                        CmdBalanceUpdate.Parameters["@CustomerID"].Value = NewCustomerID;
                        CmdBalanceUpdate.Parameters["@CurrencyID"].Value = NewCurrencyID;
                        CmdBalanceUpdate.Parameters["@LoanTotal"].Value = 0;
                        CmdBalanceUpdate.Parameters["@CreditTotal"].Value = 0;
                        CmdBalanceUpdate.ExecuteNonQuery();
                    }

                    // OldCurrencyID stays -1 for Added rows, so only deleted and modified rows
                    // reverse their old total here.
                    if (OldCurrencyID > -1)
                    {
                        // The CASE turns a NULL balance into 0 before the subtraction.
                        BalanceTotal = Convert.ToDouble(DB.ExecuteScalar("SELECT CASE WHEN " + BalanceColName + " IS NULL THEN 0 ELSE " + BalanceColName + " END FROM Balances WHERE (CustomerID = " + Convert.ToString(OldCustomerID) + ") AND (CurrencyID = " + Convert.ToString(OldCurrencyID) + ")"));
                        BalanceTotal = BalanceTotal - OldOperationTotal;
                        CmdBalanceUpdate.CommandText = "UPDATE Balances SET " + BalanceColName + " = ? WHERE (CustomerID = " + Convert.ToString(OldCustomerID) + ") AND (CurrencyID = " + Convert.ToString(OldCurrencyID) + ")";
                        // Clear is needed because the INSERT above may have left four parameters
                        // on this command, while the UPDATE has a single positional placeholder.
                        CmdBalanceUpdate.Parameters.Clear();
                        CmdBalanceUpdate.Parameters.Add("@" + BalanceColName, SqlDbType.Float, 8, BalanceColName);
                        CmdBalanceUpdate.Parameters["@" + BalanceColName].Value = BalanceTotal;
                        // The reversal is written before the new side is read, so when old and new
                        // point at the same balance, the addition below builds on the reduced
                        // value. For example, LoanTotal 500 with an old total of 100 and a new
                        // total of 150 gives 400 here and 550 after the next step.
                        CmdBalanceUpdate.ExecuteNonQuery();
                    }
                    // NewCurrencyID stays -1 for deleted rows, so they only reverse.
                    if (NewCurrencyID > -1)
                    {
                        BalanceTotal = Convert.ToDouble(DB.ExecuteScalar("SELECT CASE WHEN " + BalanceColName + " IS NULL THEN 0 ELSE " + BalanceColName + " END FROM Balances WHERE (CustomerID = " + Convert.ToString(NewCustomerID) + ") AND (CurrencyID = " + Convert.ToString(NewCurrencyID) + ")"));
                        BalanceTotal = BalanceTotal + NewOperationTotal;
                        CmdBalanceUpdate.CommandText = "UPDATE Balances SET " + BalanceColName + " = ? WHERE (CustomerID = " + Convert.ToString(NewCustomerID) + ") AND (CurrencyID = " + Convert.ToString(NewCurrencyID) + ")";
                        CmdBalanceUpdate.Parameters.Clear();
                        CmdBalanceUpdate.Parameters.Add("@" + BalanceColName, SqlDbType.Float, 8, BalanceColName);
                        CmdBalanceUpdate.Parameters["@" + BalanceColName].Value = BalanceTotal;
                        CmdBalanceUpdate.ExecuteNonQuery();
                    }
                }
                finally
                {
                    CmdBalance.Dispose();
                    CmdBalanceUpdate.Dispose();
                }
            }
        }

        /// <summary>
        /// Looks for detail records whose OperationID is -1. If any exist, it deletes all of them,
        /// shows an error message, resets the form through the New and Select Operation handlers
        /// and returns false. Otherwise it returns true.
        /// </summary>
        private bool CheckRelations()
        {
            bool HasNoErrors = true;
            object Temp = null;
            Temp = DB.ExecuteScalar("SELECT ID FROM Details WHERE OperationID = -1");
            // A non-null result means at least one such detail record exists.
            if (Temp != null)
            {
                // The DELETE is run through ExecuteScalar, and its result is only stored in Temp.
                Temp = DB.ExecuteScalar("DELETE FROM Details WHERE OperationID = -1");
                MessageBox.Show("Fiş Kaydında Hata Oluştu! Lütfen Fişi Bularak Kontol Edin!");
                HasNoErrors = false;
                // The handlers run in this order: first a new blank operation, then the operation
                // list.
                lbNew_Click(lbNew, EventArgs.Empty);
                lbSelectOperation_Click(lbSelectOperation, EventArgs.Empty);
            }
            return HasNoErrors;
        }

        /// <summary>
        /// Brings each row of the in-memory Serials table in line with the newest SerialDetails
        /// entry for that serial, then saves the table through SerialsDA. With an empty table,
        /// nothing is queried or saved.
        /// </summary>
        private void UpdateSerialStatus()
        {
            if (MasterDS.Tables["Serials"].Rows.Count > 0)
            {
                object Temp;
                for (int SerialsCounter = 0; SerialsCounter < MasterDS.Tables["Serials"].Rows.Count; SerialsCounter++)
                {
                    // TOP(1) with ORDER BY ID DESC picks the entry with the highest ID as the
                    // current state.
                    Temp = DB.ExecuteScalar("SELECT TOP(1) State FROM SerialDetails WHERE SerialID = " + Convert.ToString(MasterDS.Tables["Serials"].Rows[SerialsCounter]["ID"]) + " ORDER BY ID DESC");
                    // A serial with no SerialDetails entry at all is deleted from the Serials
                    // table before the Update below. A NULL state leaves the row as it is.
                    if (Temp == null)
                        MasterDS.Tables["Serials"].Rows[SerialsCounter].Delete();
                    else if(Temp != DBNull.Value)
                    {
                        MasterDS.Tables["Serials"].Rows[SerialsCounter]["State"] = Convert.ToInt32(Temp);
                        // State 0 sets StoreInID and state 1 sets StoreOutID to DefaultStoreID;
                        // any other state changes only State.
                        if (Convert.ToInt32(MasterDS.Tables["Serials"].Rows[SerialsCounter]["State"]) == 0)
                            MasterDS.Tables["Serials"].Rows[SerialsCounter]["StoreInID"] = DefaultStoreID;
                        if (Convert.ToInt32(MasterDS.Tables["Serials"].Rows[SerialsCounter]["State"]) == 1)
                            MasterDS.Tables["Serials"].Rows[SerialsCounter]["StoreOutID"] = DefaultStoreID;
                    }
                }
                // One Update call sends every State change, store ID change and deletion made in
                // the loop.
                SerialsDA.Update(MasterDS, "Serials");
            }
        }
        #endregion
    }
}
