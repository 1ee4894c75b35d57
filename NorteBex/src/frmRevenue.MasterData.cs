/*
 * Loads, edits and displays revenue records for a handheld form backed by a local SQL Server
 * Compact database: master rows in CurrentMT and their payment lines in CurrentDT. Load_MasterData
 * must run first, because it builds the adapters' commands, keys and data bindings that
 * Refresh_Data, EditRevenue and the double-click handlers depend on. Double-clicking a master row
 * loads only that row's detail lines into CurrentDT. UpdateBalanceValue combines the stored
 * customer balance with the unsaved detail rows. Both adapters share da_RowUpdated, which swaps
 * the temporary negative IDs of inserted rows for the database identity values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmRevenue : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rounds half-up at the digit just past the kept ones, using decimal to avoid binary-float
        /// noise. Example myRound(2.345, 2): scaled by 10^3 to 2345; lastItem = 2345 - 234*10 = 5;
        /// newValue becomes 234, is bumped to 235 and is divided by 100, giving 2.35. Only that one
        /// digit is looked at, so 2.3449 gives 2344.9, lastItem 4, and the result is 2.34. For
        /// negatives the floors move halves toward zero: -2.345 gives -2.34.
        /// </summary>
        public double myRound(double inValue, int digits)
        {
            int lastItem = 0;
            decimal newValue = Convert.ToDecimal(inValue);

            // Scaling by one extra power of ten leaves the deciding digit as the units digit of
            // the integer part.
            newValue *= Convert.ToDecimal(Math.Pow(10, (digits + 1)));
            // Units digit of the floored value: floor(x) minus floor(x/10)*10.
            lastItem = Convert.ToInt32(System.Decimal.Floor(newValue) - (System.Decimal.Floor(newValue / 10) * 10));
            // Drops the deciding digit, leaving the value scaled by 10^digits.
            newValue = System.Decimal.Floor(newValue / 10);

            if (lastItem >= 5) newValue++;
            newValue = newValue / Convert.ToDecimal(Math.Pow(10, digits));

            return Convert.ToDouble(newValue);
        }

        /// <summary>
        /// Shows or hides an on-screen keyboard. The in-form LocalKeyboard is used when
        /// useTurkishKeyboard is set, and the platform input panel otherwise.
        /// </summary>
        private void ToggleKeyboard(bool isActive, bool isNumeric)
        {
            if (useTurkishKeyboard)
            {
                if (isActive)
                {
                    // Hidden while its size changes and shown again only after it is placed at the
                    // new height.
                    LocalKeyboard.Visible = false;
                    if (isNumeric)
                    {
                        // Numeric entry uses a single 30-pixel row with caps turned off. Text
                        // entry uses five rows at 100 pixels.
                        LocalKeyboard.SetCapsOff();
                        LocalKeyboard.RowCount = 1;
                        LocalKeyboard.Height = 30;
                    }
                    else
                    {
                        LocalKeyboard.RowCount = 5;
                        LocalKeyboard.Height = 100;
                    }
                    // Anchors the keyboard to the bottom edge of the form's client area.
                    LocalKeyboard.Top = this.ClientSize.Height - LocalKeyboard.Height;
                    LocalKeyboard.Active = true;
                    LocalKeyboard.Visible = true;
                }
                else LocalKeyboard.Active = false;
            }
            else
            {
                // Any exception from enabling or disabling the input panel is swallowed, so the
                // call never fails the caller.
                try
                {
                    inputPanel.Enabled = isActive;
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Writes the customer's balance text, such as "1.234,50 TL Borç", into the CurrentBalance
        /// item. It takes the stored credit and loan totals for one currency, adds the offsets
        /// oboTotal or oboCurrentTotal, and then applies the CurrentDT rows that are not yet saved.
        /// A CurrencyID of -1 means the currency picked in MasterView.
        /// </summary>
        private void UpdateBalanceValue(int CustomerID, int CurrencyID)
        {
            double BorcTutari = 0, AlacakTutari = 0, Bakiye = 0;
            string Tip = "";

            try
            {
                // If the CurrentCurrency item's value can't be converted, the catch falls back to
                // the local currency.
                if (CurrencyID == -1)
                    CurrencyID = Convert.ToInt32(MasterView.Items["CurrentCurrency"].Value);
            }
            catch
            {
                CurrencyID = frmMain.LocalCurrencyID;
            }

            SqlCeCommand sqlCurrency = new SqlCeCommand();
            sqlCurrency.Connection = frmMain.DBConnection;
            // The LEFT JOIN keeps the customer row even when no Balances row exists for that
            // currency; the CASE expressions then turn the missing totals into 0. The type text is
            // worked out from the raw columns, so a null total yields ' '.
            sqlCurrency.CommandText =
                "SELECT " +
                // CreditTotal
                "CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE Balances.CreditTotal END, " +
                // LoanTotal
                "CASE WHEN Balances.LoanTotal IS NULL THEN 0 ELSE Balances.LoanTotal END, " +
                // BalanceType
                "CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN 'Borç' ELSE CASE WHEN " +
                "(Balances.CreditTotal - Balances.LoanTotal) > 0 THEN 'Alacak' ELSE ' ' END END AS BalanceType " +
                "FROM Customers " +
                "LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + Convert.ToString(CurrencyID) + ") " +
                "WHERE (Customers.ID = " + Convert.ToString(CustomerID) + ")";
            // If the customer ID matches no row, the loop never runs and both totals and Tip stay
            // at 0 and "".
            SqlCeDataReader rs = sqlCurrency.ExecuteReader();
            while (rs.Read())
            {
                // Column 0 (CreditTotal) feeds BorcTutari and column 1 (LoanTotal) feeds
                // AlacakTutari. The offset added to AlacakTutari depends on whether the currency
                // is the local one.
                BorcTutari = rs.GetDouble(0);
                if (CurrencyID == frmMain.LocalCurrencyID)
                    AlacakTutari = rs.GetDouble(1) + oboTotal;
                else
                    AlacakTutari = rs.GetDouble(1) + oboCurrentTotal;

                Tip = rs.GetString(2);
            }

            // Unsaved detail rows are converted into the form's currency as Total *
            // LocalCurrencyValue / CurrentCurrencyValue. Example: 100 at rate 1 with a current
            // rate of 2 adds 50.
            foreach (DataRow row in MasterDS.Tables["CurrentDT"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                    BorcTutari += Convert.ToDouble(row["Total"]) * Convert.ToDouble(row["LocalCurrencyValue"]) /
                        Convert.ToDouble(MasterView.Items["CurrentCurrencyValue"].Value);
                // Deleted rows only expose their Original version; reading the current version of
                // a deleted row throws in ADO.NET.
                if (row.RowState == DataRowState.Deleted)
                    BorcTutari -= Convert.ToDouble(row["Total", DataRowVersion.Original]) *
                        Convert.ToDouble(row["LocalCurrencyValue", DataRowVersion.Original]) /
                        Convert.ToDouble(MasterView.Items["CurrentCurrencyValue"].Value);
                // A modified row swaps its old contribution for its new one, so only the
                // difference changes the balance.
                if (row.RowState == DataRowState.Modified)
                {
                    BorcTutari -= Convert.ToDouble(row["Total", DataRowVersion.Original]) *
                        Convert.ToDouble(row["LocalCurrencyValue", DataRowVersion.Original]) /
                        Convert.ToDouble(MasterView.Items["CurrentCurrencyValue"].Value);
                    BorcTutari += Convert.ToDouble(row["Total"]) *
                        Convert.ToDouble(row["LocalCurrencyValue"]) /
                        Convert.ToDouble(MasterView.Items["CurrentCurrencyValue"].Value);
                }
            }

            // The sign picks the label: negative becomes "Borç" and is shown as its absolute
            // value, positive becomes "Alacak", and exactly zero keeps the type text read from the
            // query.
            Bakiye = BorcTutari - AlacakTutari;

            if (Bakiye < 0)
            {
                Bakiye = Bakiye * (-1);
                Tip = "Borç";
            }
            else if (Bakiye > 0)
                Tip = "Alacak";

            // The "n" format uses the current culture's group separator and decimal places.
            MasterView.Items["CurrentBalance"].Text = string.Format("{0:n}", Bakiye) + " " +
                MasterView.Items["CurrentCurrency"].Text + " " + Tip;
        }

        private void da_RowUpdated(object sender, System.Data.SqlServerCe.SqlCeRowUpdatedEventArgs e)
        {
            if (e.Status == System.Data.UpdateStatus.Continue && e.StatementType == System.Data.StatementType.Insert)
            {
                // Load_MasterData makes ID read-only, so the lock is lifted just long enough to
                // store the real key.
                e.Row.Table.Columns["ID"].ReadOnly = false;
                e.Row["ID"] = Convert.ToInt32(DB.ExecuteScalar("SELECT @@IDENTITY FROM " + e.Row.Table.TableName));
                e.Row.Table.Columns["ID"].ReadOnly = true;
                // Marks the row Unchanged so that changing the ID doesn't leave it flagged as
                // modified for the next Update.
                e.Row.AcceptChanges();
            }
        }

        /// <summary>
        /// Fills an extra "Overall" column on each CurrentMT row with the sum of its CurrentDT
        /// totals in the local currency. It queries the database, so unsaved detail rows are not
        /// counted.
        /// </summary>
        private void CalculateRevenueDetailTotals()
        {
            // The column is added only once, so Refresh_Data can call this again without a
            // duplicate-column error.
            if (MasterDS.Tables["CurrentMT"].Columns.IndexOf("Overall") == -1)
                MasterDS.Tables["CurrentMT"].Columns.Add("Overall", typeof(System.Single));

            SqlCeCommand sqlCalculator = new SqlCeCommand();
            sqlCalculator.Connection = frmMain.DBConnection;
            // SQL Server Compact uses positional ? markers, so the parameters must be added in the
            // same order as the markers.
            sqlCalculator.CommandText =
                "SELECT SUM(Total) FROM CurrentDT WHERE (CurrentID = ?) AND (CurrencyID = ?)";
            sqlCalculator.Parameters.Add("@CurrentID", System.Data.SqlDbType.Int, 4, "CurrentID");
            sqlCalculator.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int, 4, "CurrencyID");
            // The currency is fixed for every row; detail lines in other currencies never enter
            // the sum.
            sqlCalculator.Parameters["@CurrencyID"].Value = frmMain.LocalCurrencyID;

            object Result = null;
            foreach (DataRow row in MasterDS.Tables["CurrentMT"].Rows)
            {
                sqlCalculator.Parameters["@CurrentID"].Value = Convert.ToInt32(row["ID"]); ;
                Result = sqlCalculator.ExecuteScalar();
                // SUM over no matching rows returns NULL, which arrives as DBNull; Overall is then
                // left unchanged.
                if (Result != DBNull.Value)
                {
                    row["Overall"] = Convert.ToDouble(Result);
                    // Writing the computed column would otherwise flag the row as Modified. That
                    // would make RevenueHasChanges report an edit and let the adapter issue an
                    // UPDATE for it.
                    row.AcceptChanges();
                }
            }
            sqlCalculator.Dispose();

        }

        /// <summary>
        /// Reloads the master rows for the current OpType. Because CurrentMT has a primary key,
        /// Fill updates rows with matching IDs instead of adding duplicates. The Overall totals are
        /// then worked out again.
        /// </summary>
        private void Refresh_Data()
        {
            CurrentMTDA.SelectCommand.Parameters["OperationType"].Value = OpType;
            CurrentMTDA.Fill(MasterDS, "CurrentMT");
            CalculateRevenueDetailTotals();
        }

        /// <summary>
        /// Builds the four commands for each adapter, fills both tables once to create their
        /// columns, and then sets defaults, negative auto-increment keys and the identity handler.
        /// Finally it binds the lists and detail views. Everything else in this file expects these
        /// adapters, tables and bindings to exist.
        /// </summary>
        private void Load_MasterData()
        {
            SqlCeCommand sqlMT_Select = new SqlCeCommand();
            sqlMT_Select.Connection = frmMain.DBConnection;
            // Balances is joined only for the local currency, so CustomerBalance is LoanTotal -
            // CreditTotal in that currency, or NULL when no balance row exists.
            sqlMT_Select.CommandText =
                "SELECT " +
                /* 0 */ "CurrentMT.ID, " +
                /* 1 */ "CurrentMT.Synchronized, " +
                /* 2 */ "CurrentMT.OperationType, " +
                /* 3 */ "CurrentMT.Cancelled, " +
                /* 4 */ "CurrentMT.OperationID, " +
                /* 5 */ "CurrentMT.DocumentNo, " +
                /* 6 */ "CurrentMT.CustomerID, " +
                /* 7 */ "Customers.Code CustomerCode, " +
                /* 8 */ "Customers.Name CustomerName, " +
                /* 9 */ "Customers.TaxOffice, " +
                /* 10 */ "Customers.TaxNumber, " +
                /* 11 */ "Customers.Address1, " +
                /* 12 */ "Customers.Address2, " +
                /* 13 */ "Customers.Country, " +
                /* 14 */ "Customers.City, " +
                /* 15 */ "Customers.County, " +
                /* 16 */ "Customers.Part, " +
                /* 17 */ "Customers.SpecialArea1, " +
                /* 18 */ "CurrentMT.Notes, " +
                /* 19 */ "CurrentMT.CreationDate, " +
                // Müşteri Bakiyesi
                /* 20 */ "Balances.LoanTotal - Balances.CreditTotal CustomerBalance, " +
                /* 21 */ "CurrentMT.CurrentCurrencyID, " +
                /* 22 */ "CurrentMT.CurrentCurrencyValue, " +
                /* 23 */ "CurrentMT.SellerID, " +
                /* 24 */ "CurrentMT.LogUserID, " +
                /* 25 */ "CurrentMT.LogDate " +

                "FROM CurrentMT " +
                "LEFT JOIN Balances ON (CurrentMT.CustomerID = Balances.CustomerID) AND " +
                "(Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") " +
                "LEFT JOIN Customers ON CurrentMT.CustomerID = Customers.ID " +
                "WHERE CurrentMT.OperationType = ?";
            sqlMT_Select.Parameters.Add("OperationType", SqlDbType.Int, 4);

            SqlCeCommand sqlMT_Insert = new SqlCeCommand();
            sqlMT_Insert.Connection = frmMain.DBConnection;
            // The thirteen ? markers line up, in order, with the thirteen parameters below. Each
            // parameter reads its value from the source column named last in its Add call.
            sqlMT_Insert.CommandText =
                "INSERT INTO CurrentMT( " +
                "OperationType, Synchronized, Cancelled, OperationID, DocumentNo, " +
                "CustomerID, Notes, CreationDate, CurrentCurrencyID, CurrentCurrencyValue, " +
                "SellerID, LogUserID, LogDate " +
                ") VALUES ( ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";
            sqlMT_Insert.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            sqlMT_Insert.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            sqlMT_Insert.Parameters.Add("@Cancelled", SqlDbType.TinyInt, 1, "Cancelled");
            sqlMT_Insert.Parameters.Add("@OperationID", System.Data.SqlDbType.Int, 4, "OperationID");
            sqlMT_Insert.Parameters.Add("@DocumentNo", System.Data.SqlDbType.NVarChar, 15, "DocumentNo");
            sqlMT_Insert.Parameters.Add("@CustomerID", System.Data.SqlDbType.Int, 4, "CustomerID");
            sqlMT_Insert.Parameters.Add("@Notes", System.Data.SqlDbType.NVarChar, 50, "Notes");
            sqlMT_Insert.Parameters.Add("@CreationDate", System.Data.SqlDbType.DateTime, 8, "CreationDate");
            sqlMT_Insert.Parameters.Add("@CurrentCurrencyID", System.Data.SqlDbType.Int, 4, "CurrentCurrencyID");
            sqlMT_Insert.Parameters.Add("@CurrentCurrencyValue", System.Data.SqlDbType.Float, 8, "CurrentCurrencyValue");
            sqlMT_Insert.Parameters.Add("@SellerID", System.Data.SqlDbType.Int, 4, "SellerID");
            sqlMT_Insert.Parameters.Add("@LogUserID", System.Data.SqlDbType.Int, 4, "LogUserID");
            sqlMT_Insert.Parameters.Add("@LogDate", System.Data.SqlDbType.DateTime, 8, "LogDate");

            SqlCeCommand sqlMT_Update = new SqlCeCommand();
            sqlMT_Update.Connection = frmMain.DBConnection;
            // The UPDATE writes the first ten columns only; SellerID, LogUserID and LogDate are
            // stored just when a row is inserted.
            sqlMT_Update.CommandText =
                "UPDATE CurrentMT SET " +
                " OperationType = ?, " +
                " Synchronized = ?, " +
                " Cancelled = ?, " +
                " OperationID = ?, " +
                " DocumentNo = ?, " +
                " CustomerID = ?, " +
                " Notes = ?, " +
                " CreationDate = ?, " +
                "  CurrentCurrencyID = ?, " +
                " CurrentCurrencyValue = ? " +
                "WHERE ID = ?";
            sqlMT_Update.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            sqlMT_Update.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            sqlMT_Update.Parameters.Add("@Cancelled", SqlDbType.TinyInt, 1, "Cancelled");
            sqlMT_Update.Parameters.Add("@OperationID", SqlDbType.Int, 4, "OperationID");
            sqlMT_Update.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            sqlMT_Update.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
            sqlMT_Update.Parameters.Add("@Notes", SqlDbType.NVarChar, 50, "Notes");
            sqlMT_Update.Parameters.Add("@CreationDate", SqlDbType.DateTime, 8, "CreationDate");
            sqlMT_Update.Parameters.Add("@CurrentCurrencyID", System.Data.SqlDbType.Int, 4, "CurrentCurrencyID");
            sqlMT_Update.Parameters.Add("@CurrentCurrencyValue", System.Data.SqlDbType.Float, 8, "CurrentCurrencyValue");
            sqlMT_Update.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            // The WHERE uses the row's original ID, so the statement still finds the stored record
            // even if the in-memory ID has changed.
            sqlMT_Update.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            SqlCeCommand sqlMT_Delete = new SqlCeCommand();
            sqlMT_Delete.Connection = frmMain.DBConnection;
            sqlMT_Delete.CommandText =
                "DELETE FROM CurrentMT WHERE ID = ?";
            sqlMT_Delete.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            sqlMT_Delete.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            this.CurrentMTDA.SelectCommand = sqlMT_Select;
            this.CurrentMTDA.InsertCommand = sqlMT_Insert;
            this.CurrentMTDA.UpdateCommand = sqlMT_Update;
            this.CurrentMTDA.DeleteCommand = sqlMT_Delete;

            // A first Fill filtered on OperationType -1 creates the CurrentMT table and its
            // columns from the query, so the defaults and keys below have columns to work on.
            this.CurrentMTDA.SelectCommand.Parameters["OperationType"].Value = -1;
            this.CurrentMTDA.Fill(MasterDS, "CurrentMT");
            CalculateRevenueDetailTotals();

            // New rows start with 0 in every Double column.
            foreach (DataColumn item in MasterDS.Tables["CurrentMT"].Columns)
            {
                if (item.DataType == System.Type.GetType("System.Double")) item.DefaultValue = 0;
                if (item.DataType == System.Type.GetType("System.Int")) item.DefaultValue = -1;
            }

            // With a primary key set, later Fill calls merge rows by ID instead of appending them.
            MasterDS.Tables["CurrentMT"].PrimaryKey = new DataColumn[1] { MasterDS.Tables["CurrentMT"].Columns["ID"] };
            DataColumn CMTID = MasterDS.Tables["CurrentMT"].Columns["ID"];
            CMTID.AllowDBNull = false;
            // Seed -1 and step -1 give new rows the IDs -1, -2, -3 and so on. These stay unique in
            // memory until da_RowUpdated replaces them with the database identity after the
            // insert.
            CMTID.AutoIncrement = true;
            CMTID.AutoIncrementSeed = -1;
            CMTID.AutoIncrementStep = -1;
            CMTID.ReadOnly = true;
            CMTID.Unique = true;

            CurrentMTDA.RowUpdated += new System.Data.SqlServerCe.SqlCeRowUpdatedEventHandler(da_RowUpdated);

            SqlCeCommand sqlDT_Select = new SqlCeCommand();
            sqlDT_Select.Connection = frmMain.DBConnection;
            // The Currencies and Banks joins add the display-only columns CurrencySymbol and
            // BankName, which the insert and update commands never write.
            sqlDT_Select.CommandText =
                "SELECT " +
                /* 0 */ "CurrentDT.ID, " +
                /* 1 */ "CurrentDT.CurrentID, " +
                /* 2 */ "CurrentDT.DetailType, " +
                /* 3 */ "CurrentDT.ProcessType, " +
                /* 4 */ "CurrentDT.Total, " +
                /* 5 */ "CurrentDT.CurrencyID, " +
                /* 6 */ "Currencies.Symbol CurrencySymbol, " +
                /* 7 */ "CurrentDT.LocalCurrencyValue, " +
                /* 8 */ "CurrentDT.LocalTotal, " +
                /* 9 */ "CurrentDT.ReportCurrencyValue, " +
                /* 10 */ "CurrentDT.Cancelled, " +
                /* 11 */ "CurrentDT.ReceiptNo, " +
                /* 12 */ "CurrentDT.PeriodDate, " +
                /* 13 */ "CurrentDT.BankID, " +
                /* 14 */ "CurrentDT.ReceiptOwner, " +
                /* 15 */ "Banks.Name BankName " +

                "FROM CurrentDT " +
                "LEFT JOIN Currencies ON (CurrentDT.CurrencyID = Currencies.ID) " +
                "LEFT JOIN Banks ON (CurrentDT.BankID = Banks.ID) " +
                "WHERE CurrentDT.CurrentID = ?";
            sqlDT_Select.Parameters.Add("CurrentID", System.Data.SqlDbType.Int, 4);


            SqlCeCommand sqlDT_Insert = new SqlCeCommand();
            sqlDT_Insert.Connection = frmMain.DBConnection;
            sqlDT_Insert.CommandText =
                "INSERT INTO CurrentDT ( " +
                "CurrentID, DetailType, ProcessType, " +
                "Total, CurrencyID, LocalCurrencyValue, " +
                "LocalTotal, ReportCurrencyValue, Cancelled, " +
                "ReceiptNo, BankID, PeriodDate, ReceiptOwner " +
                ") VALUES (" +
                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";
            sqlDT_Insert.Parameters.Add("@CurrentID", System.Data.SqlDbType.Int, 4, "CurrentID");
            sqlDT_Insert.Parameters.Add("@DetailType", System.Data.SqlDbType.Int, 4, "DetailType");
            sqlDT_Insert.Parameters.Add("@ProcessType", System.Data.SqlDbType.Int, 4, "ProcessType");
            sqlDT_Insert.Parameters.Add("@Total", System.Data.SqlDbType.Float, 8, "Total");
            sqlDT_Insert.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int, 4, "CurrencyID");
            sqlDT_Insert.Parameters.Add("@LocalCurrencyValue", System.Data.SqlDbType.Float, 8, "LocalCurrencyValue");
            sqlDT_Insert.Parameters.Add("@LocalTotal", System.Data.SqlDbType.Float, 8, "LocalTotal");
            sqlDT_Insert.Parameters.Add("@ReportCurrencyValue", System.Data.SqlDbType.Float, 8, "ReportCurrencyValue");
            sqlDT_Insert.Parameters.Add("@Cancelled", System.Data.SqlDbType.TinyInt, 1, "Cancelled");
            sqlDT_Insert.Parameters.Add("@ReceiptNo", System.Data.SqlDbType.NVarChar, 15, "ReceiptNo");
            sqlDT_Insert.Parameters.Add("@BankID", System.Data.SqlDbType.Int, 4, "BankID");
            sqlDT_Insert.Parameters.Add("@PeriodDate", System.Data.SqlDbType.DateTime, 8, "PeriodDate");
            sqlDT_Insert.Parameters.Add("@ReceiptOwner", System.Data.SqlDbType.TinyInt, 1, "ReceiptOwner");

            SqlCeCommand sqlDT_Update = new SqlCeCommand();
            sqlDT_Update.Connection = frmMain.DBConnection;
            sqlDT_Update.CommandText =
                "UPDATE CurrentDT SET " +
                " CurrentID = ?, " +
                " DetailType = ?, " +
                " ProcessType = ?, " +
                " Total = ?, " +
                " CurrencyID = ?, " +
                " LocalCurrencyValue = ?, " +
                " LocalTotal = ?, " +
                " ReportCurrencyValue = ?, " +
                " Cancelled = ?, " +
                " ReceiptNo = ?, " +
                " BankID = ?," +
                "       PeriodDate = ?," +
                "       ReceiptOwner = ? " +
                "WHERE ID = ?";
            sqlDT_Update.Parameters.Add("@CurrentID", System.Data.SqlDbType.Int, 4, "CurrentID");
            sqlDT_Update.Parameters.Add("@DetailType", System.Data.SqlDbType.Int, 4, "DetailType");
            sqlDT_Update.Parameters.Add("@ProcessType", System.Data.SqlDbType.Int, 4, "ProcessType");
            sqlDT_Update.Parameters.Add("@Total", System.Data.SqlDbType.Float, 8, "Total");
            sqlDT_Update.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int, 4, "CurrencyID");
            sqlDT_Update.Parameters.Add("@LocalCurrencyValue", System.Data.SqlDbType.Float, 8, "LocalCurrencyValue");
            sqlDT_Update.Parameters.Add("@LocalTotal", System.Data.SqlDbType.Float, 8, "LocalTotal");
            sqlDT_Update.Parameters.Add("@ReportCurrencyValue", System.Data.SqlDbType.Float, 8, "ReportCurrencyValue");
            sqlDT_Update.Parameters.Add("@Cancelled", System.Data.SqlDbType.TinyInt, 1, "Cancelled");
            sqlDT_Update.Parameters.Add("@ReceiptNo", System.Data.SqlDbType.NVarChar, 15, "ReceiptNo");
            sqlDT_Update.Parameters.Add("@BankID", System.Data.SqlDbType.Int, 4, "BankID");
            sqlDT_Update.Parameters.Add("@PeriodDate", System.Data.SqlDbType.DateTime, 8, "PeriodDate");
            sqlDT_Update.Parameters.Add("@ReceiptOwner", System.Data.SqlDbType.TinyInt, 1, "ReceiptOwner");
            sqlDT_Update.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            sqlDT_Update.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            SqlCeCommand sqlDT_Delete = new SqlCeCommand();
            sqlDT_Delete.Connection = frmMain.DBConnection;
            sqlDT_Delete.CommandText =
                "DELETE FROM CurrentDT WHERE ID = ?";
            sqlDT_Delete.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            sqlDT_Delete.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            this.CurrentDTDA.SelectCommand = sqlDT_Select;
            this.CurrentDTDA.InsertCommand = sqlDT_Insert;
            this.CurrentDTDA.UpdateCommand = sqlDT_Update;
            this.CurrentDTDA.DeleteCommand = sqlDT_Delete;

            // As with the master table, a Fill with CurrentID -1 creates CurrentDT's columns.
            // EditRevenue later sets the real master ID.
            CurrentDTDA.SelectCommand.Parameters["CurrentID"].Value = -1;
            this.CurrentDTDA.Fill(MasterDS, "CurrentDT");

            DataColumn RevenueType = new DataColumn("RevenueType");
            RevenueType.DataType = System.Type.GetType("System.String");
            // Computed label from DetailType: 1 Nakit, 2 Kredi Kartı, 3 Çek, 4 Senet, and an empty
            // string for any other value. Being an expression column, it is read-only and is not
            // sent to the database.
            RevenueType.Expression =
                "Iif([DetailType] = 1, 'Nakit', " +
                "Iif([DetailType] = 2, 'Kredi Kartı', " +
                "Iif([DetailType] = 3, 'Çek', " +
                "Iif([DetailType] = 4, 'Senet', '')))) ";
            MasterDS.Tables["CurrentDT"].Columns.Add(RevenueType);

            foreach (DataColumn item in MasterDS.Tables["CurrentDT"].Columns)
            {
                if (item.DataType == System.Type.GetType("System.Double")) item.DefaultValue = 0;
                if (item.DataType == System.Type.GetType("System.Int")) item.DefaultValue = -1;
            }

            MasterDS.Tables["CurrentDT"].PrimaryKey = new DataColumn[1] { MasterDS.Tables["CurrentDT"].Columns["ID"] };
            DataColumn CDTID = MasterDS.Tables["CurrentDT"].Columns["ID"];
            CDTID.AllowDBNull = false;
            CDTID.AutoIncrement = true;
            CDTID.AutoIncrementSeed = -1;
            CDTID.AutoIncrementStep = -1;
            CDTID.ReadOnly = true;
            CDTID.Unique = true;

            CurrentDTDA.RowUpdated += new System.Data.SqlServerCe.SqlCeRowUpdatedEventHandler(da_RowUpdated);

            // The list and the detail view share one table, so the row picked in the list is the
            // row edited in the view.
            MasterList.DataSource = MasterDS.Tables["CurrentMT"];
            MasterView.DataSource = MasterDS.Tables["CurrentMT"];

            RevenueList.DataSource = MasterDS.Tables["CurrentDT"];
            RevenueView.DataSource = MasterDS.Tables["CurrentDT"];
        }

        /// <summary>
        /// Returns true when the current master row is new or edited, or when any CurrentDT row is
        /// added, edited or deleted. With no current master row it returns false. CurrentDT only
        /// holds the details loaded by EditRevenue, so this checks the record on screen.
        /// </summary>
        private bool RevenueHasChanges()
        {
            bool Result = false;

            if (MasterView.CurrentRow != null)
            {
                Result =
                    MasterView.CurrentRow.RowState == DataRowState.Modified ||
                    MasterView.CurrentRow.RowState == DataRowState.Added;

                if (!Result)
                {
                    foreach (DataRow RevenueRow in MasterDS.Tables["CurrentDT"].Rows)
                    {
                        if (RevenueRow.RowState == DataRowState.Modified ||
                            RevenueRow.RowState == DataRowState.Added ||
                            RevenueRow.RowState == DataRowState.Deleted)
                        {
                            Result = true;
                            break;
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Applies the double-clicked search result to the master view: its currency (the local one
        /// when the customer has none), the exchange rate, code, name and ID. It then refreshes the
        /// balance, re-enables the edit buttons, closes the search panels and discards the
        /// CustomerSearchResult table.
        /// </summary>
        private void CustomerSearchResultList_DoubleClick(object sender, EventArgs e)
        {
            if (CustomerSearchResultList.SelectedRow != null)
                if (CustomerSearchResultList.ActiveRowIndex > -1)
                {
                    // ActiveRowIndex indexes the search result table directly, so the list's row
                    // order has to match the table's row order.
                    object CurrencyID = MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["CustomerCurrencyID"];
                    int c = frmMain.LocalCurrencyID;
                    if (CurrencyID != null)
                        if (CurrencyID != DBNull.Value)
                            c = Convert.ToInt32(CurrencyID);

                    string s = (string)DB.ExecuteScalar("SELECT Symbol FROM Currencies WHERE (ID = " + Convert.ToString(c) + ")");
                    // The currency is set before UpdateBalanceValue runs, because its -1 argument
                    // makes it read CurrentCurrency.
                    MasterView.Items["CurrentCurrency"].Value = c;
                    MasterView.Items["CurrentCurrencyValue"].Value = GetCurrency(c);
                    MasterView.Items["CustomerCode"].Text = Convert.ToString(CustomerSearchResultList.SelectedRow["Code"]);
                    // The CustomerName item keeps the customer ID as its Value and the name as its
                    // Text; UpdateBalanceValue reads the ID from Value.
                    MasterView.Items["CustomerName"].Value = Convert.ToInt32(CustomerSearchResultList.SelectedRow["CustomerID"]);
                    MasterView.Items["CustomerName"].Text = Convert.ToString(CustomerSearchResultList.SelectedRow["Name"]);
                    UpdateBalanceValue(Convert.ToInt32((MasterView.Items["CustomerName"].Value)), -1);
                    lbNew.Enabled = true;
                    lbDelete.Enabled = true;
                    lbSelectRevenue.Enabled = true;
                    lbSave.Enabled = true;
                    plCustomerSearch.Visible = false;
                    plCustomerSearchResult.Visible = false;
                    MasterView.Enabled = true;
                    lbCustomerFind.Text = "Ara";
                    // Removing the table lets the next search create CustomerSearchResult afresh.
                    if (MasterDS.Tables["CustomerSearchResult"] != null)
                    {
                        MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
                        MasterDS.Tables.Remove("CustomerSearchResult");
                    }
                    CustomerSearchResultList.DataRows.Clear();
                }
        }

        /// <summary>
        /// Opens the double-clicked detail line for editing and titles the panel by its payment
        /// type. A DetailType outside 1 to 4 leaves the label unchanged.
        /// </summary>
        private void RevenueList_DoubleClick(object sender, EventArgs e)
        {
            if (RevenueList.ActiveRowIndex > -1)
            {
                // When the revenue belongs to an operation, its lines can only be edited if the
                // payment type is ptMultiple.
                if (OwnedByOperation && oboPayment != PaymentType.ptMultiple)
                    return;

                lbAdd.Text = "Düzelt";
                switch (Convert.ToInt32(MasterDS.Tables["CurrentDT"].Rows[RevenueList.ActiveRowIndex]["DetailType"]))
                {
                    case 1:
                        lbRevenueType.Text = "Nakit Tahsilat";
                        break;
                    case 2:
                        lbRevenueType.Text = "Kredi Kartıyla Tahsilat";
                        break;
                    case 3:
                        lbRevenueType.Text = "Çek Girişi";
                        break;
                    case 4:
                        lbRevenueType.Text = "Senet Girişi";
                        break;
                }
                RevenueViewActivation();
                this.Text = "Tahsilat (Eski Kayıt)";
            }
        }

        /// <summary>
        /// Opens the double-clicked master row. It loads that row's detail lines, switches from the
        /// list panel to the master panel, copies the customer code, name and ID into the view and
        /// refreshes the balance.
        /// </summary>
        private void MasterList_DoubleClick(object sender, EventArgs e)
        {
            if (MasterList.ActiveRowIndex > -1)
            {
                isNewOperation = false;

                // MasterList row indexes are applied to CurrentMT's Rows collection, so both must
                // stay in the same order.
                EditRevenue(MasterDS.Tables["CurrentMT"].Rows[MasterList.ActiveRowIndex]);

                plList.Visible = false;
                plMaster.Visible = true;

                foreach (Resco.Controls.DetailView.Item it in MasterView.Items)
                    switch (it.Name)
                    {
                        case "CustomerCode":
                            MasterView.Items["CustomerCode"].Text = MasterDS.Tables["CurrentMT"].Rows[MasterList.ActiveRowIndex]["CustomerCode"].ToString();
                            break;
                        case "CustomerName":
                            MasterView.Items["CustomerName"].Text = MasterDS.Tables["CurrentMT"].Rows[MasterList.ActiveRowIndex]["CustomerName"].ToString();
                            // The ID is stored as a string here; the next UpdateBalanceValue call
                            // converts it back with Convert.ToInt32.
                            MasterView.Items["CustomerName"].Value = MasterDS.Tables["CurrentMT"].Rows[MasterList.ActiveRowIndex]["CustomerID"].ToString();
                            break;
                    }
                UpdateBalanceValue(Convert.ToInt32((MasterView.Items["CustomerName"].Value)), -1);
                // A record whose OperationID is anything other than -1 is opened read-only: the
                // view, the list and the delete, save, type and add controls are all disabled.
                if (!OwnedByOperation)
                {
                    MasterView.Enabled = (Convert.ToInt32(MasterView.CurrentRow["OperationID"]) == -1);
                    RevenueList.Enabled = (Convert.ToInt32(MasterView.CurrentRow["OperationID"]) == -1);
                    lbDelete.Enabled = (Convert.ToInt32(MasterView.CurrentRow["OperationID"]) == -1);
                    lbSave.Enabled = (Convert.ToInt32(MasterView.CurrentRow["OperationID"]) == -1);
                    lbRevenueType.Enabled = (Convert.ToInt32(MasterView.CurrentRow["OperationID"]) == -1);
                    lbAdd.Enabled = (Convert.ToInt32(MasterView.CurrentRow["OperationID"]) == -1);
                }
            }
        }

        /// <summary>
        /// Makes CurrentRow the revenue being edited: its ID goes into prnRevenueID and CurrentDT
        /// is reloaded with only that revenue's detail lines.
        /// </summary>
        private void EditRevenue(DataRow CurrentRow)
        {
            prnRevenueID = Convert.ToInt32(CurrentRow["ID"]);
            // Clearing first drops the previous revenue's lines, including any unsaved changes, so
            // the merge-by-key Fill cannot mix two revenues' details.
            MasterDS.Tables["CurrentDT"].Clear();
            CurrentDTDA.SelectCommand.Parameters["CurrentID"].Value = CurrentRow["ID"];
            CurrentDTDA.Fill(MasterDS, "CurrentDT");
        }
    }
}
