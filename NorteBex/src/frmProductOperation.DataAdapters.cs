/*
 * Sets up the data layer for an operation-entry form. It builds SQL Server Compact select, insert,
 * update and delete commands for the Operations, Details, Serials and SerialDetails tables, and
 * attaches them to four data adapters that all use the one connection from frmMain. Each adapter
 * then fills the shared MasterDS with a key of -1, which gives its DataTable the query's columns.
 * After each fill, the table's float columns default to 0, and its ID column becomes a primary key
 * that counts down from a negative seed for new rows. All four adapters report saved rows to the
 * same da_RowUpdated handler, and the Operations and Details tables end up bound to the form's
 * list controls.
 */
using System.Data;

namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Call this before any code that reads MasterDS.Tables for Operations, Details, Serials,
        /// SerialDetails or SelectSerials, because those tables are filled, keyed and given
        /// defaults here. Order matters throughout: the ? markers in every statement are
        /// positional, so the n-th parameter added fills the n-th marker. Each call also subscribes
        /// da_RowUpdated to all four adapters again. A second call would therefore make the handler
        /// run twice for each saved row.
        /// </summary>
        private void Load_MasterData()
        {
            // Operations Table
            System.Data.SqlServerCe.SqlCeCommand OperationsSelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
            // Every command in this method points at this one shared connection. A DbDataAdapter's
            // Fill or Update opens a closed connection and closes it again afterwards, and leaves
            // an already open connection open.
            OperationsSelectCommand.Connection = frmMain.DBConnection;
            // The LEFT JOINs keep an operation row even when its customer, store, plan, lookup or
            // currency has no match; the joined columns then come back as DBNull. Stores is joined
            // twice under two aliases, so the in-store and out-store codes and names sit on the
            // same row. AvgProduct becomes 0 when PRPlanID is -1 and otherwise takes the plan's
            // value: PRPlanID -1 gives 0, while PRPlanID 3 gives whatever PRPlans row 3 holds.
            // Rows come newest CreationDate first.
            OperationsSelectCommand.CommandText = "SELECT " +
                                                  "Operations.ID, Operations.OperationType, Operations.PaymentType, Operations.RevenueID, Operations.Synchronized, Operations.Cancelled, Operations.DocumentNo, Operations.CustomerID, Customers.Code CustomerCode, Customers.Name CustomerName, Customers.TaxOffice, Customers.TaxNumber, " +
                                                  "Customers.Address1, Customers.Address2, Customers.Country, Customers.City, Customers.County, Customers.Part, Customers.Phone1, Customers.Phone2, Customers.Fax, Customers.GSM, Customers.SpecialArea1 CustomerSpecialArea1, Operations.Notes, Operations.CreationDate, Operations.ShippingDate, " +
                                                  "Operations.StoreInID, Operations.StoreOutID, StoresIn.Code StoreInName, StoresOut.Code StoreOutName, StoresIn.Name StoreInFullName, StoresOut.Name StoreOutFullName, Operations.VATState, Operations.PRPlanID, PRPlans.Name PRPlanName, CASE WHEN Operations.PRPlanID = -1 THEN 0 ELSE PRPlans.AvgProduct END AS AvgProduct, Operations.DefaultPriceID, " +
                                                  "Operations.ProductTotal, Operations.ServiceTotal, Operations.DetailDiscountTotal, Operations.DetailVATTotal, Operations.DiscountRate1, Operations.DiscountTotal1, Operations.DiscountRate2, Operations.DiscountTotal2, Operations.PreTotal, Operations.VATTotal, Operations.RoundTotal, Operations.OperationTotal, " +
                                                  "Operations.ReportCurrency, Operations.OperationTotalReport, " +
                                                  "Operations.CurrentCurrencyID, Operations.CurrentCurrencyValue, Currencies.Symbol CurrentCurrencySymbol, Operations.CurrentOperationTotal, " +
                                                  "Operations.SpecialArea1, Operations.SpecialGroup1, Lookups.Code SpecialGroupName1, Operations.SellerID, Operations.ArrestID, " +
                                                  "Operations.LogUserID, Operations.LogDate, Operations.OrderSaveType, Operations.AddressCode, Operations.TermDate FROM Operations " +
                                                  "LEFT JOIN Customers ON Operations.CustomerID = Customers.ID " +
                                                  "LEFT JOIN Stores StoresIn ON Operations.StoreInID = StoresIn.ID " +
                                                  "LEFT JOIN Stores StoresOut ON Operations.StoreOutID = StoresOut.ID " +
                                                  "LEFT JOIN PRPlans ON Operations.PRPlanID = PRPlans.ID " +
                                                  "LEFT JOIN Lookups ON Operations.SpecialGroup1 = Lookups.ID " +
                                                  "LEFT JOIN Currencies ON Operations.CurrentCurrencyID = Currencies.ID " +
                                                  "WHERE Operations.OperationType = ? ORDER BY Operations.CreationDate desc";
            // This parameter has no @ prefix and no source column, so its value is set directly
            // rather than copied from a row. Its name must match the lookup by "OperationType"
            // where the value is assigned further down. The value is read each time Fill runs, so
            // assigning another OperationType and filling again loads that type's operations.
            OperationsSelectCommand.Parameters.Add("OperationType", System.Data.SqlDbType.Int, 4);

            // Only the Operations table's own columns are written. The joined display columns,
            // such as CustomerName, StoreInName or CurrentCurrencySymbol, exist in the DataTable
            // but no insert or update ever sends them.
            System.Data.SqlServerCe.SqlCeCommand OperationsInsertCommand = new System.Data.SqlServerCe.SqlCeCommand();
            OperationsInsertCommand.Connection = frmMain.DBConnection;
            // ID is left out of this column list, so the row's temporary negative ID is never
            // written by the insert. The 41 columns named here must keep the same order as the
            // markers appended next and the 41 parameters added after them. Adding a column to
            // only one of the three lists shifts every later value into the wrong column, or
            // breaks the statement.
            OperationsInsertCommand.CommandText = "INSERT INTO Operations (OperationType, PaymentType, RevenueID, Synchronized, Cancelled, DocumentNo, CustomerID, Notes, CreationDate, ShippingDate, StoreInID, StoreOutID, VATState, PRPlanID, DefaultPriceID, ProductTotal, ServiceTotal, DetailDiscountTotal, DetailVATTotal, DiscountRate1, DiscountTotal1, DiscountRate2, DiscountTotal2, PreTotal, VATTotal, RoundTotal, OperationTotal, ReportCurrency, OperationTotalReport, CurrentCurrencyID, CurrentCurrencyValue, CurrentOperationTotal, SpecialArea1, SpecialGroup1, SellerID, ArrestID, LogUserID, LogDate, OrderSaveType, AddressCode, TermDate " +
                                                  ") VALUES ( ";
            OperationsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?";
            OperationsInsertCommand.CommandText += " )";
            // Each Add ties a parameter to the DataRow column named in its last argument. During
            // Update the adapter copies that column's current value into the parameter. The @
            // names only label the parameters; because the markers are ?, binding follows the
            // order of the Add calls.
            OperationsInsertCommand.Parameters.Add("@OperationType", System.Data.SqlDbType.Int, 4, "OperationType");
            OperationsInsertCommand.Parameters.Add("@PaymentType", System.Data.SqlDbType.Int, 4, "PaymentType");
            OperationsInsertCommand.Parameters.Add("@RevenueID", System.Data.SqlDbType.Int, 4, "RevenueID");
            // TinyInt parameters carry values from 0 to 255 only. A flag or state column holding a
            // value outside that range fails when the row is saved.
            OperationsInsertCommand.Parameters.Add("@Synchronized", System.Data.SqlDbType.TinyInt, 1, "Synchronized");
            OperationsInsertCommand.Parameters.Add("@Cancelled", System.Data.SqlDbType.TinyInt, 1, "Cancelled");
            OperationsInsertCommand.Parameters.Add("@DocumentNo", System.Data.SqlDbType.NVarChar, 15, "DocumentNo");
            OperationsInsertCommand.Parameters.Add("@CustomerID", System.Data.SqlDbType.Int, 4, "CustomerID");
            OperationsInsertCommand.Parameters.Add("@Notes", System.Data.SqlDbType.NVarChar, 50, "Notes");
            OperationsInsertCommand.Parameters.Add("@CreationDate", System.Data.SqlDbType.DateTime, 8, "CreationDate");
            OperationsInsertCommand.Parameters.Add("@ShippingDate", System.Data.SqlDbType.DateTime, 8, "ShippingDate");
            OperationsInsertCommand.Parameters.Add("@StoreInID", System.Data.SqlDbType.Int, 4, "StoreInID");
            OperationsInsertCommand.Parameters.Add("@StoreOutID", System.Data.SqlDbType.Int, 4, "StoreOutID");
            OperationsInsertCommand.Parameters.Add("@VATState", System.Data.SqlDbType.TinyInt, 1, "VATState");
            OperationsInsertCommand.Parameters.Add("@PRPlanID", System.Data.SqlDbType.Int, 4, "PRPlanID");
            OperationsInsertCommand.Parameters.Add("@DefaultPriceID", System.Data.SqlDbType.Int, 4, "DefaultPriceID");
            // Float with size 8 is the 8-byte floating type. It matches the System.Double columns
            // in the DataTable, which receive a default of 0 after the fill further down.
            OperationsInsertCommand.Parameters.Add("@ProductTotal", System.Data.SqlDbType.Float, 8, "ProductTotal");
            OperationsInsertCommand.Parameters.Add("@ServiceTotal", System.Data.SqlDbType.Float, 8, "ServiceTotal");
            OperationsInsertCommand.Parameters.Add("@DetailDiscountTotal", System.Data.SqlDbType.Float, 8, "DetailDiscountTotal");
            OperationsInsertCommand.Parameters.Add("@DetailVATTotal", System.Data.SqlDbType.Float, 8, "DetailVATTotal");
            OperationsInsertCommand.Parameters.Add("@DiscountRate1", System.Data.SqlDbType.Float, 8, "DiscountRate1");
            OperationsInsertCommand.Parameters.Add("@DiscountTotal1", System.Data.SqlDbType.Float, 8, "DiscountTotal1");
            OperationsInsertCommand.Parameters.Add("@DiscountRate2", System.Data.SqlDbType.Float, 8, "DiscountRate2");
            OperationsInsertCommand.Parameters.Add("@DiscountTotal2", System.Data.SqlDbType.Float, 8, "DiscountTotal2");
            OperationsInsertCommand.Parameters.Add("@PreTotal", System.Data.SqlDbType.Float, 8, "PreTotal");
            OperationsInsertCommand.Parameters.Add("@VATTotal", System.Data.SqlDbType.Float, 8, "VATTotal");
            OperationsInsertCommand.Parameters.Add("@RoundTotal", System.Data.SqlDbType.Float, 8, "RoundTotal");
            OperationsInsertCommand.Parameters.Add("@OperationTotal", System.Data.SqlDbType.Float, 8, "OperationTotal");
            OperationsInsertCommand.Parameters.Add("@ReportCurrency", System.Data.SqlDbType.Float, 8, "ReportCurrency");
            OperationsInsertCommand.Parameters.Add("@OperationTotalReport", System.Data.SqlDbType.Float, 8, "OperationTotalReport");
            OperationsInsertCommand.Parameters.Add("@CurrentCurrencyID", System.Data.SqlDbType.Int, 4, "CurrentCurrencyID");
            OperationsInsertCommand.Parameters.Add("@CurrentCurrencyValue", System.Data.SqlDbType.Float, 8, "CurrentCurrencyValue");
            OperationsInsertCommand.Parameters.Add("@CurrentOperationTotal", System.Data.SqlDbType.Float, 8, "CurrentOperationTotal");
            OperationsInsertCommand.Parameters.Add("@SpecialArea1", System.Data.SqlDbType.NVarChar, 40, "SpecialArea1");
            OperationsInsertCommand.Parameters.Add("@SpecialGroup1", System.Data.SqlDbType.Int, 4, "SpecialGroup1");
            // SellerID, LogUserID and LogDate are sent by this insert but are missing from the
            // update below. They are therefore fixed once a row is inserted, and later edits to
            // them in a Modified row are not written back through OperationsDA.
            OperationsInsertCommand.Parameters.Add("@SellerID", System.Data.SqlDbType.Int, 4, "SellerID");
            OperationsInsertCommand.Parameters.Add("@ArrestID", System.Data.SqlDbType.Int, 4, "ArrestID");
            OperationsInsertCommand.Parameters.Add("@LogUserID", System.Data.SqlDbType.Int, 4, "LogUserID");
            OperationsInsertCommand.Parameters.Add("@LogDate", System.Data.SqlDbType.DateTime, 8, "LogDate");
            OperationsInsertCommand.Parameters.Add("@OrderSaveType", System.Data.SqlDbType.Int, 4, "OrderSaveType");
            OperationsInsertCommand.Parameters.Add("@AddressCode", System.Data.SqlDbType.NVarChar, 20, "AddressCode");
            OperationsInsertCommand.Parameters.Add("@TermDate", System.Data.SqlDbType.DateTime, 8, "TermDate");

            // The update rewrites every saved column except ID, SellerID, LogUserID and LogDate.
            // It finds the stored row through the trailing WHERE ID marker.
            System.Data.SqlServerCe.SqlCeCommand OperationsUpdateCommand = new System.Data.SqlServerCe.SqlCeCommand();
            OperationsUpdateCommand.Connection = frmMain.DBConnection;
            // The SET items follow the insert's order with the three insert-only columns removed,
            // and the WHERE ID marker comes last. That gives 38 SET markers plus one key marker,
            // matching the 39 parameters added below.
            OperationsUpdateCommand.CommandText = 
                                                "UPDATE Operations SET" +
                                                " OperationType = ?," +
                                                " PaymentType = ?," +
                                                " RevenueID = ?," +
                                                " Synchronized = ?," +
                                                " Cancelled = ?," +
                                                " DocumentNo = ?," +
                                                " CustomerID = ?," +
                                                " Notes = ?," +
                                                " CreationDate = ?," +
                                                " ShippingDate = ?," +
                                                " StoreInID = ?," +
                                                " StoreOutID = ?," +
                                                " VATState = ?," +
                                                " PRPlanID = ?," +
                                                " DefaultPriceID = ?," +
                                                " ProductTotal = ?," +
                                                " ServiceTotal = ?," +
                                                " DetailDiscountTotal = ?," +
                                                " DetailVATTotal = ?," +
                                                " DiscountRate1 = ?," +
                                                " DiscountTotal1 = ?," +
                                                " DiscountRate2 = ?," +
                                                " DiscountTotal2 = ?," +
                                                " PreTotal = ?," +
                                                " VATTotal = ?," +
                                                " RoundTotal = ?," +
                                                " OperationTotal = ?," +
                                                " ReportCurrency = ?," +
                                                " OperationTotalReport = ?," +
                                                " CurrentCurrencyID = ?," +
                                                " CurrentCurrencyValue = ?," +
                                                " CurrentOperationTotal = ?," +
                                                " SpecialArea1 = ?," +
                                                " SpecialGroup1 = ?," +
                                                " ArrestID = ?," +
                                                " OrderSaveType = ?," +
                                                " AddressCode = ?," +
                                                " TermDate = ? " +
                                                "WHERE ID = ?";
            OperationsUpdateCommand.Parameters.Add("@OperationType", System.Data.SqlDbType.Int, 4, "OperationType");
            OperationsUpdateCommand.Parameters.Add("@PaymentType", System.Data.SqlDbType.Int, 4, "PaymentType");
            OperationsUpdateCommand.Parameters.Add("@RevenueID", System.Data.SqlDbType.Int, 4, "RevenueID");
            OperationsUpdateCommand.Parameters.Add("@Synchronized", System.Data.SqlDbType.TinyInt, 1, "Synchronized");
            OperationsUpdateCommand.Parameters.Add("@Cancelled", System.Data.SqlDbType.TinyInt, 1, "Cancelled");
            OperationsUpdateCommand.Parameters.Add("@DocumentNo", System.Data.SqlDbType.NVarChar, 15, "DocumentNo");
            OperationsUpdateCommand.Parameters.Add("@CustomerID", System.Data.SqlDbType.Int, 4, "CustomerID");
            OperationsUpdateCommand.Parameters.Add("@Notes", System.Data.SqlDbType.NVarChar, 50, "Notes");
            OperationsUpdateCommand.Parameters.Add("@CreationDate", System.Data.SqlDbType.DateTime, 8, "CreationDate");
            OperationsUpdateCommand.Parameters.Add("@ShippingDate", System.Data.SqlDbType.DateTime, 8, "ShippingDate");
            OperationsUpdateCommand.Parameters.Add("@StoreInID", System.Data.SqlDbType.Int, 4, "StoreInID");
            OperationsUpdateCommand.Parameters.Add("@StoreOutID", System.Data.SqlDbType.Int, 4, "StoreOutID");
            OperationsUpdateCommand.Parameters.Add("@VATState", System.Data.SqlDbType.TinyInt, 1, "VATState");
            OperationsUpdateCommand.Parameters.Add("@PRPlanID", System.Data.SqlDbType.Int, 4, "PRPlanID");
            OperationsUpdateCommand.Parameters.Add("@DefaultPriceID", System.Data.SqlDbType.Int, 4, "DefaultPriceID");
            OperationsUpdateCommand.Parameters.Add("@ProductTotal", System.Data.SqlDbType.Float, 8, "ProductTotal");
            OperationsUpdateCommand.Parameters.Add("@ServiceTotal", System.Data.SqlDbType.Float, 8, "ServiceTotal");
            OperationsUpdateCommand.Parameters.Add("@DetailDiscountTotal", System.Data.SqlDbType.Float, 8, "DetailDiscountTotal");
            OperationsUpdateCommand.Parameters.Add("@DetailVATTotal", System.Data.SqlDbType.Float, 8, "DetailVATTotal");
            OperationsUpdateCommand.Parameters.Add("@DiscountRate1", System.Data.SqlDbType.Float, 8, "DiscountRate1");
            OperationsUpdateCommand.Parameters.Add("@DiscountTotal1", System.Data.SqlDbType.Float, 8, "DiscountTotal1");
            OperationsUpdateCommand.Parameters.Add("@DiscountRate2", System.Data.SqlDbType.Float, 8, "DiscountRate2");
            OperationsUpdateCommand.Parameters.Add("@DiscountTotal2", System.Data.SqlDbType.Float, 8, "DiscountTotal2");
            OperationsUpdateCommand.Parameters.Add("@PreTotal", System.Data.SqlDbType.Float, 8, "PreTotal");
            OperationsUpdateCommand.Parameters.Add("@VATTotal", System.Data.SqlDbType.Float, 8, "VATTotal");
            OperationsUpdateCommand.Parameters.Add("@RoundTotal", System.Data.SqlDbType.Float, 8, "RoundTotal");
            OperationsUpdateCommand.Parameters.Add("@OperationTotal", System.Data.SqlDbType.Float, 8, "OperationTotal");
            OperationsUpdateCommand.Parameters.Add("@ReportCurrency", System.Data.SqlDbType.Float, 8, "ReportCurrency");
            OperationsUpdateCommand.Parameters.Add("@OperationTotalReport", System.Data.SqlDbType.Float, 8, "OperationTotalReport");
            OperationsUpdateCommand.Parameters.Add("@CurrentCurrencyID", System.Data.SqlDbType.Int, 4, "CurrentCurrencyID");
            OperationsUpdateCommand.Parameters.Add("@CurrentCurrencyValue", System.Data.SqlDbType.Float, 8, "CurrentCurrencyValue");
            OperationsUpdateCommand.Parameters.Add("@CurrentOperationTotal", System.Data.SqlDbType.Float, 8, "CurrentOperationTotal");
            OperationsUpdateCommand.Parameters.Add("@SpecialArea1", System.Data.SqlDbType.NVarChar, 40, "SpecialArea1");
            OperationsUpdateCommand.Parameters.Add("@SpecialGroup1", System.Data.SqlDbType.Int, 4, "SpecialGroup1");
            // ArrestID directly follows SpecialGroup1 here because SellerID is not in the SET
            // list. Copying the insert's parameter order at this point would push every later
            // value one position off.
            OperationsUpdateCommand.Parameters.Add("@ArrestID", System.Data.SqlDbType.Int, 4, "ArrestID");
            OperationsUpdateCommand.Parameters.Add("@OrderSaveType", System.Data.SqlDbType.Int, 4, "OrderSaveType");
            OperationsUpdateCommand.Parameters.Add("@AddressCode", System.Data.SqlDbType.NVarChar, 20, "AddressCode");
            OperationsUpdateCommand.Parameters.Add("@TermDate", System.Data.SqlDbType.DateTime, 8, "TermDate");
            // @OldID is added last to feed the WHERE ID marker. Setting its SourceVersion to
            // Original takes the ID the row had when it was loaded or last accepted. The statement
            // then still targets the stored record even if the row's current ID has changed in
            // memory since.
            OperationsUpdateCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)OperationsUpdateCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            // The delete needs only the key. A deleted DataRow has no Current version, and reading
            // one throws, so the Original source version on @OldID is required for this command to
            // get any value at all.
            System.Data.SqlServerCe.SqlCeCommand OperationsDeleteCommand = new System.Data.SqlServerCe.SqlCeCommand();
            OperationsDeleteCommand.Connection = frmMain.DBConnection;
            OperationsDeleteCommand.CommandText = "DELETE FROM Operations WHERE ID = ?";
            OperationsDeleteCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)OperationsDeleteCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            // During Update the adapter chooses a command for each row from its RowState. Added
            // rows run InsertCommand, Modified rows run UpdateCommand, Deleted rows run
            // DeleteCommand, and Unchanged rows are skipped.
            this.OperationsDA.SelectCommand = OperationsSelectCommand;
            this.OperationsDA.InsertCommand = OperationsInsertCommand;
            this.OperationsDA.UpdateCommand = OperationsUpdateCommand;
            this.OperationsDA.DeleteCommand = OperationsDeleteCommand;

            // The select is run with OperationType -1. Only operations stored with that type are
            // loaded. The main effect is that Fill gives the table the select list's columns,
            // which the default-value and key steps below depend on.
            this.OperationsDA.SelectCommand.Parameters["OperationType"].Value = -1;
            // Fill creates the Operations table in MasterDS if it is missing and adds any columns
            // it lacks. By default it accepts the loaded rows, so they start as Unchanged and are
            // not sent back by the next Update unless edited.
            this.OperationsDA.Fill(this.MasterDS, "Operations");
            #region Operations Table Default Values

            // Type.GetType("System.Double") is the same type as typeof(double). Each double
            // column, including joined ones such as AvgProduct when it comes back as double, gets
            // 0 as its default. A row made with NewRow() then reads ProductTotal as 0 rather than
            // DBNull, so a cast such as (double)row["ProductTotal"] works and does not throw
            // InvalidCastException. Int, string and DateTime columns, CustomerID for example,
            // still start as DBNull.
            foreach (DataColumn dcLoop in this.MasterDS.Tables["Operations"].Columns)
                if (dcLoop.DataType == System.Type.GetType("System.Double")) dcLoop.DefaultValue = 0;

            #endregion
            // The key is set after the fill because the ID column only exists once Fill has run.
            // With a primary key in place, Rows.Find(id) works and duplicate IDs are rejected.
            // Setting the key throws if the loaded rows already contain a duplicate or null ID.
            this.MasterDS.Tables["Operations"].PrimaryKey = new DataColumn[1] { this.MasterDS.Tables["Operations"].Columns["ID"] };
            #region Operations Table Primary Key Column (ID)
            
            // New rows get IDs counting down from the seed: the first Operations row added gets
            // -1, the next -2, then -3. As long as stored IDs are not negative, these temporary
            // keys cannot collide with loaded rows. The column is also made read-only, non-null
            // and unique.
            DataColumn wkColumn = this.MasterDS.Tables["Operations"].Columns["ID"];
            wkColumn.AllowDBNull = false;
            wkColumn.AutoIncrement = true;
            wkColumn.AutoIncrementSeed = -1;
            wkColumn.AutoIncrementStep = -1;
            wkColumn.ReadOnly = true;
            wkColumn.Unique = true;
            #endregion
            // The handler runs once per row, after that row's command executes, during
            // OperationsDA.Update. The same method is attached to all four adapters. Any
            // table-specific work in it therefore has to tell the tables apart from its event
            // arguments, which carry the row being saved.
            this.OperationsDA.RowUpdated += new System.Data.SqlServerCe.SqlCeRowUpdatedEventHandler(da_RowUpdated);
            // Operations Table
            
            // Details Table
            System.Data.SqlServerCe.SqlCeCommand DetailsSelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
            DetailsSelectCommand.Connection = frmMain.DBConnection;
            // Units is joined on both ProductID and UnitID, so the Unit code comes from Lookups
            // through the product's own unit entry, and is DBNull when there is no such entry.
            // CodeBarcode shows the product code when BarcodeID is -1, and the barcode text
            // otherwise. For example, BarcodeID -1 on product "A1" yields "A1". Operations is
            // joined only to reach the customer's name for each line.
            DetailsSelectCommand.CommandText = "SELECT " +
                                               "Details.ID, Details.OperationID, Details.OperationType, Details.ProcessType,  Details.SellerID, Details.StoreID, Details.StoreInID, Details.StoreOutID,  Details.ProductID, Details.BarcodeID, Products.ProductType, Products.CardType, " +
                                               "Products.Name, Products.SerialInUse, Products.Code ProductCode, Details.Quantity, Details.UnitID, Lookups.Code Unit, Details.UnitSequenceNo, Details.Multiplier1, Details.Multiplier2, Details.Multiplier3, " +
                                               "Details.Price, Details.PriceCurrency, Details.CurrencyID, Currencies.Symbol CurrencySymbol, Details.LocalCurrencyValue, Details.ReportCurrencyValue, Details.CurrentCurrencyValue, Details.CurrentCurrencyID, Details.Total, Details.CurrencyTotal, Details.VATRate, Details.TotalBeforeVAT, Details.VATTotal, " +
                                               "Details.DiscountRate1, Details.DiscountTotal1, Details.DiscountRate2, Details.DiscountTotal2, Details.DiscountRate3, Details.DiscountTotal3, " +
                                               "Details.DiscountRate4, Details.DiscountTotal4, Details.DiscountRate5, Details.DiscountTotal5, Details.OperationDiscountTotal1, Details.OperationDiscountTotal2, " +
                                               "Details.PRPlanID, PRPlans.Name PRPlanName, Details.Cancelled, Details.SpecialGroup1, Details.SpecialGroup2, Details.SpecialArea1, Details.SpecialArea2, Details.PacketCount, Details.Total, " +
                                               "CASE WHEN Details.BarcodeID = -1 THEN Products.Code ELSE Barcodes.Barcode END AS CodeBarcode, Details.OrderQuantity, Details.DifferenceQuantity, Details.OrderClosed, Details.OrderNo, Details.OrderDate, Details.OrderID, " +
                                               "Details.OrderDetailID, Details.OwnerDetailID, Details.OwnerProductID, Customers.Name CustomerName, Stores.Name StoreName, TrackingID, TrackingNo FROM Details " +
                                               "LEFT JOIN Products ON Details.ProductID = Products.ID " +
                                               "LEFT JOIN Barcodes ON Details.BarcodeID = Barcodes.ID " +
                                               "LEFT JOIN Units ON (Details.ProductID = Units.ProductID) AND (Details.UnitID = Units.UnitID) " +
                                               "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) " +
                                               "LEFT JOIN Currencies ON (Details.CurrencyID = Currencies.ID) " +
                                               "LEFT JOIN Stores ON Details.StoreID = Stores.ID " +
                                               "LEFT JOIN PRPlans ON Details.PRPlanID = PRPlans.ID " +
                                               "LEFT JOIN Operations ON (Operations.ID = Details.OperationID) " +
                                               "LEFT JOIN Customers ON (Operations.CustomerID = Customers.ID) " +
                                               "WHERE Details.OperationID = ?";
            // A fill with this parameter loads the detail lines of one operation, the one whose ID
            // equals the value.
            DetailsSelectCommand.Parameters.Add("OperationID", System.Data.SqlDbType.Int, 4);

            // As with Operations, the joined display columns, such as Name, ProductCode, Unit,
            // CurrencySymbol, PRPlanName, CodeBarcode, CustomerName and StoreName, are read-only
            // extras. Only the Details table's own columns named in the insert are saved.
            System.Data.SqlServerCe.SqlCeCommand DetailsInsertCommand = new System.Data.SqlServerCe.SqlCeCommand();
            DetailsInsertCommand.Connection = frmMain.DBConnection;
            // The 57 columns listed here, with ID left out, must stay in the same order as the 57
            // markers and the 57 parameters that follow. Inserting a column in only one place
            // misaligns every column after it.
            DetailsInsertCommand.CommandText = "INSERT INTO Details ( OperationID, OperationType, ProcessType,  SellerID, StoreID, StoreInID, StoreOutID,  ProductID, BarcodeID, " +
                                               " Quantity, UnitID,  UnitSequenceNo, Multiplier1,  Multiplier2, Multiplier3,  Price, PriceCurrency,  CurrencyID, LocalCurrencyValue,  ReportCurrencyValue, CurrentCurrencyValue,  CurrentCurrencyID, Total,  CurrencyTotal, VATRate,  TotalBeforeVAT, VATTotal,  DiscountRate1, DiscountTotal1,  DiscountRate2, DiscountTotal2,  DiscountRate3, " +
                                               " DiscountTotal3,  DiscountRate4, DiscountTotal4,  DiscountRate5, DiscountTotal5,  OperationDiscountTotal1, OperationDiscountTotal2,  PRPlanID, Cancelled,  SpecialGroup1, SpecialGroup2, SpecialArea1, SpecialArea2,  PacketCount, OrderQuantity, DifferenceQuantity, OrderClosed, OrderNo,  OrderDate, OrderID, " +
                                               " OrderDetailID, OwnerDetailID, OwnerProductID, TrackingID, TrackingNo ) VALUES ( ";
            // The markers are appended in groups of 9, 9, 9, 10, 10 and 10, which makes 57. Each
            // group but the last ends with a comma, because the closing parenthesis follows the
            // last group.
            DetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?,";
            DetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?,";
            DetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?,";
            DetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,";
            DetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,";
            DetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?";
            DetailsInsertCommand.CommandText += " )";
            // OperationID is written from whatever the row holds when its insert runs. If the
            // parent operation's temporary negative key has not been replaced with its stored ID
            // by then, that negative value is what gets saved.
            DetailsInsertCommand.Parameters.Add("@OperationID", System.Data.SqlDbType.Int, 4, "OperationID");
            DetailsInsertCommand.Parameters.Add("@OperationType", System.Data.SqlDbType.Int, 4, "OperationType");
            DetailsInsertCommand.Parameters.Add("@ProcessType", System.Data.SqlDbType.TinyInt, 1, "ProcessType");
            DetailsInsertCommand.Parameters.Add("@SellerID", System.Data.SqlDbType.Int, 4, "SellerID");
            DetailsInsertCommand.Parameters.Add("@StoreID", System.Data.SqlDbType.Int, 4, "StoreID");
            DetailsInsertCommand.Parameters.Add("@StoreInID", System.Data.SqlDbType.Int, 4, "StoreInID");
            DetailsInsertCommand.Parameters.Add("@StoreOutID", System.Data.SqlDbType.Int, 4, "StoreOutID");
            DetailsInsertCommand.Parameters.Add("@ProductID", System.Data.SqlDbType.Int, 4, "ProductID");
            DetailsInsertCommand.Parameters.Add("@BarcodeID", System.Data.SqlDbType.Int, 4, "BarcodeID");
            DetailsInsertCommand.Parameters.Add("@Quantity", System.Data.SqlDbType.Float, 8, "Quantity");
            DetailsInsertCommand.Parameters.Add("@UnitID", System.Data.SqlDbType.Int, 4, "UnitID");
            DetailsInsertCommand.Parameters.Add("@UnitSequenceNo", System.Data.SqlDbType.TinyInt, 1, "UnitSequenceNo");
            DetailsInsertCommand.Parameters.Add("@Multiplier1", System.Data.SqlDbType.Float, 8, "Multiplier1");
            DetailsInsertCommand.Parameters.Add("@Multiplier2", System.Data.SqlDbType.Float, 8, "Multiplier2");
            DetailsInsertCommand.Parameters.Add("@Multiplier3", System.Data.SqlDbType.Float, 8, "Multiplier3");
            DetailsInsertCommand.Parameters.Add("@Price", System.Data.SqlDbType.Float, 8, "Price");
            DetailsInsertCommand.Parameters.Add("@PriceCurrency", System.Data.SqlDbType.Float, 8, "PriceCurrency");
            DetailsInsertCommand.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int, 4, "CurrencyID");
            DetailsInsertCommand.Parameters.Add("@LocalCurrencyValue", System.Data.SqlDbType.Float, 8, "LocalCurrencyValue");
            DetailsInsertCommand.Parameters.Add("@ReportCurrencyValue", System.Data.SqlDbType.Float, 8, "ReportCurrencyValue");
            DetailsInsertCommand.Parameters.Add("@CurrentCurrencyValue", System.Data.SqlDbType.Float, 8, "CurrentCurrencyValue");
            DetailsInsertCommand.Parameters.Add("@CurrentCurrencyID", System.Data.SqlDbType.Int, 4, "CurrentCurrencyID");
            DetailsInsertCommand.Parameters.Add("@Total", System.Data.SqlDbType.Float, 8, "Total");
            DetailsInsertCommand.Parameters.Add("@CurrencyTotal", System.Data.SqlDbType.Float, 8, "CurrencyTotal");
            DetailsInsertCommand.Parameters.Add("@VATRate", System.Data.SqlDbType.Float, 8, "VATRate");
            DetailsInsertCommand.Parameters.Add("@TotalBeforeVAT", System.Data.SqlDbType.Float, 8, "TotalBeforeVAT");
            DetailsInsertCommand.Parameters.Add("@VATTotal", System.Data.SqlDbType.Float, 8, "VATTotal");
            DetailsInsertCommand.Parameters.Add("@DiscountRate1", System.Data.SqlDbType.Float, 8, "DiscountRate1");
            DetailsInsertCommand.Parameters.Add("@DiscountTotal1", System.Data.SqlDbType.Float, 8, "DiscountTotal1");
            DetailsInsertCommand.Parameters.Add("@DiscountRate2", System.Data.SqlDbType.Float, 8, "DiscountRate2");
            DetailsInsertCommand.Parameters.Add("@DiscountTotal2", System.Data.SqlDbType.Float, 8, "DiscountTotal2");
            DetailsInsertCommand.Parameters.Add("@DiscountRate3", System.Data.SqlDbType.Float, 8, "DiscountRate3");
            DetailsInsertCommand.Parameters.Add("@DiscountTotal3", System.Data.SqlDbType.Float, 8, "DiscountTotal3");
            DetailsInsertCommand.Parameters.Add("@DiscountRate4", System.Data.SqlDbType.Float, 8, "DiscountRate4");
            DetailsInsertCommand.Parameters.Add("@DiscountTotal4", System.Data.SqlDbType.Float, 8, "DiscountTotal4");
            DetailsInsertCommand.Parameters.Add("@DiscountRate5", System.Data.SqlDbType.Float, 8, "DiscountRate5");
            DetailsInsertCommand.Parameters.Add("@DiscountTotal5", System.Data.SqlDbType.Float, 8, "DiscountTotal5");
            DetailsInsertCommand.Parameters.Add("@OperationDiscountTotal1", System.Data.SqlDbType.Float, 8, "OperationDiscountTotal1");
            DetailsInsertCommand.Parameters.Add("@OperationDiscountTotal2", System.Data.SqlDbType.Float, 8, "OperationDiscountTotal2");
            DetailsInsertCommand.Parameters.Add("@PRPlanID", System.Data.SqlDbType.Int, 4, "PRPlanID");
            DetailsInsertCommand.Parameters.Add("@Cancelled", System.Data.SqlDbType.TinyInt, 1, "Cancelled");
            DetailsInsertCommand.Parameters.Add("@SpecialGroup1", System.Data.SqlDbType.Int, 4, "SpecialGroup1");
            DetailsInsertCommand.Parameters.Add("@SpecialGroup2", System.Data.SqlDbType.Int, 4, "SpecialGroup2");
            DetailsInsertCommand.Parameters.Add("@SpecialArea1", System.Data.SqlDbType.NVarChar, 40, "SpecialArea1");
            DetailsInsertCommand.Parameters.Add("@SpecialArea2", System.Data.SqlDbType.NVarChar, 40, "SpecialArea2");
            DetailsInsertCommand.Parameters.Add("@PacketCount", System.Data.SqlDbType.Int, 4, "PacketCount");
            DetailsInsertCommand.Parameters.Add("@OrderQuantity", System.Data.SqlDbType.Float, 8, "OrderQuantity");
            DetailsInsertCommand.Parameters.Add("@DifferenceQuantity", System.Data.SqlDbType.Float, 8, "DifferenceQuantity");
            DetailsInsertCommand.Parameters.Add("@OrderClosed", System.Data.SqlDbType.TinyInt, 1, "OrderClosed");
            DetailsInsertCommand.Parameters.Add("@OrderNo", System.Data.SqlDbType.NVarChar, 15, "OrderNo");
            DetailsInsertCommand.Parameters.Add("@OrderDate", System.Data.SqlDbType.DateTime, 8, "OrderDate");
            DetailsInsertCommand.Parameters.Add("@OrderID", System.Data.SqlDbType.Int, 4, "OrderID");
            DetailsInsertCommand.Parameters.Add("@OrderDetailID", System.Data.SqlDbType.Int, 4, "OrderDetailID");
            DetailsInsertCommand.Parameters.Add("@OwnerDetailID", System.Data.SqlDbType.Int, 4, "OwnerDetailID");
            DetailsInsertCommand.Parameters.Add("@OwnerProductID", System.Data.SqlDbType.Int, 4, "OwnerProductID");
            DetailsInsertCommand.Parameters.Add("@TrackingID", System.Data.SqlDbType.Int, 4, "TrackingID");
            DetailsInsertCommand.Parameters.Add("@TrackingNo", System.Data.SqlDbType.NVarChar, 40, "TrackingNo");

            // The update leaves out OperationID, OperationType, ProcessType, ProductID and
            // BarcodeID, so a detail line keeps the parent, type, product and barcode it was
            // inserted with. Changing those in memory has no effect on the stored row. The SET
            // list has 52 markers plus the WHERE ID marker, matching the 53 parameters below.
            System.Data.SqlServerCe.SqlCeCommand DetailsUpdateCommand = new System.Data.SqlServerCe.SqlCeCommand();
            DetailsUpdateCommand.Connection = frmMain.DBConnection;
            DetailsUpdateCommand.CommandText = 
                                                "UPDATE Details SET" +
                                                " SellerID = ?," +
                                                " StoreID = ?," +
                                                " StoreInID = ?," +
                                                " StoreOutID = ?," +
                                                " Quantity = ?," +
                                                " UnitID = ?," +
                                                " UnitSequenceNo = ?," +
                                                " Multiplier1 = ?," +
                                                " Multiplier2 = ?," +
                                                " Multiplier3 = ?," +
                                                " Price = ?," +
                                                " PriceCurrency = ?," +
                                                " CurrencyID = ?," +
                                                " LocalCurrencyValue = ?," +
                                                " ReportCurrencyValue = ?," +
                                                " CurrentCurrencyValue = ?," +
                                                " CurrentCurrencyID = ?," +
                                                " Total = ?," +
                                                " CurrencyTotal = ?," +
                                                " VATRate = ?," +
                                                " TotalBeforeVAT = ?," +
                                                " VATTotal = ?," +
                                                " DiscountRate1 = ?," +
                                                " DiscountTotal1 = ?," +
                                                " DiscountRate2 = ?," +
                                                " DiscountTotal2 = ?," +
                                                " DiscountRate3 = ?," +
                                                " DiscountTotal3 = ?," +
                                                " DiscountRate4 = ?," +
                                                " DiscountTotal4 = ?," +
                                                " DiscountRate5 = ?," +
                                                " DiscountTotal5 = ?," +
                                                " OperationDiscountTotal1 = ?," +
                                                " OperationDiscountTotal2 = ?," +
                                                " PRPlanID = ?," +
                                                " Cancelled = ?," +
                                                " SpecialGroup1 = ?," +
                                                " SpecialGroup2 = ?," +
                                                " SpecialArea1 = ?," +
                                                " SpecialArea2 = ?," +
                                                " PacketCount = ?," +
                                                " OrderQuantity = ?," +
                                                " DifferenceQuantity = ?," +
                                                " OrderClosed = ?," +
                                                " OrderNo = ?," +
                                                " OrderDate = ?," +
                                                " OrderID = ?," +
                                                " OrderDetailID = ?," +
                                                " OwnerDetailID = ?," +
                                                " OwnerProductID = ?," +
                                                " TrackingID = ?," +
                                                " TrackingNo = ? " +
                                                "WHERE ID = ?";
            // The parameter order follows the SET list exactly, starting at SellerID. Inserting a
            // parameter anywhere other than at its SET position shifts every later value.
            DetailsUpdateCommand.Parameters.Add("@SellerID", System.Data.SqlDbType.Int, 4, "SellerID");
            DetailsUpdateCommand.Parameters.Add("@StoreID", System.Data.SqlDbType.Int, 4, "StoreID");
            DetailsUpdateCommand.Parameters.Add("@StoreInID", System.Data.SqlDbType.Int, 4, "StoreInID");
            DetailsUpdateCommand.Parameters.Add("@StoreOutID", System.Data.SqlDbType.Int, 4, "StoreOutID");
            DetailsUpdateCommand.Parameters.Add("@Quantity", System.Data.SqlDbType.Float, 8, "Quantity");
            DetailsUpdateCommand.Parameters.Add("@UnitID", System.Data.SqlDbType.Int, 4, "UnitID");
            DetailsUpdateCommand.Parameters.Add("@UnitSequenceNo", System.Data.SqlDbType.TinyInt, 1, "UnitSequenceNo");
            DetailsUpdateCommand.Parameters.Add("@Multiplier1", System.Data.SqlDbType.Float, 8, "Multiplier1");
            DetailsUpdateCommand.Parameters.Add("@Multiplier2", System.Data.SqlDbType.Float, 8, "Multiplier2");
            DetailsUpdateCommand.Parameters.Add("@Multiplier3", System.Data.SqlDbType.Float, 8, "Multiplier3");
            DetailsUpdateCommand.Parameters.Add("@Price", System.Data.SqlDbType.Float, 8, "Price");
            DetailsUpdateCommand.Parameters.Add("@PriceCurrency", System.Data.SqlDbType.Float, 8, "PriceCurrency");
            DetailsUpdateCommand.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int, 4, "CurrencyID");
            DetailsUpdateCommand.Parameters.Add("@LocalCurrencyValue", System.Data.SqlDbType.Float, 8, "LocalCurrencyValue");
            DetailsUpdateCommand.Parameters.Add("@ReportCurrencyValue", System.Data.SqlDbType.Float, 8, "ReportCurrencyValue");
            DetailsUpdateCommand.Parameters.Add("@CurrentCurrencyValue", System.Data.SqlDbType.Float, 8, "CurrentCurrencyValue");
            DetailsUpdateCommand.Parameters.Add("@CurrentCurrencyID", System.Data.SqlDbType.Int, 4, "CurrentCurrencyID");
            DetailsUpdateCommand.Parameters.Add("@Total", System.Data.SqlDbType.Float, 8, "Total");
            DetailsUpdateCommand.Parameters.Add("@CurrencyTotal", System.Data.SqlDbType.Float, 8, "CurrencyTotal");
            DetailsUpdateCommand.Parameters.Add("@VATRate", System.Data.SqlDbType.Float, 8, "VATRate");
            DetailsUpdateCommand.Parameters.Add("@TotalBeforeVAT", System.Data.SqlDbType.Float, 8, "TotalBeforeVAT");
            DetailsUpdateCommand.Parameters.Add("@VATTotal", System.Data.SqlDbType.Float, 8, "VATTotal");
            DetailsUpdateCommand.Parameters.Add("@DiscountRate1", System.Data.SqlDbType.Float, 8, "DiscountRate1");
            DetailsUpdateCommand.Parameters.Add("@DiscountTotal1", System.Data.SqlDbType.Float, 8, "DiscountTotal1");
            DetailsUpdateCommand.Parameters.Add("@DiscountRate2", System.Data.SqlDbType.Float, 8, "DiscountRate2");
            DetailsUpdateCommand.Parameters.Add("@DiscountTotal2", System.Data.SqlDbType.Float, 8, "DiscountTotal2");
            DetailsUpdateCommand.Parameters.Add("@DiscountRate3", System.Data.SqlDbType.Float, 8, "DiscountRate3");
            DetailsUpdateCommand.Parameters.Add("@DiscountTotal3", System.Data.SqlDbType.Float, 8, "DiscountTotal3");
            DetailsUpdateCommand.Parameters.Add("@DiscountRate4", System.Data.SqlDbType.Float, 8, "DiscountRate4");
            DetailsUpdateCommand.Parameters.Add("@DiscountTotal4", System.Data.SqlDbType.Float, 8, "DiscountTotal4");
            DetailsUpdateCommand.Parameters.Add("@DiscountRate5", System.Data.SqlDbType.Float, 8, "DiscountRate5");
            DetailsUpdateCommand.Parameters.Add("@DiscountTotal5", System.Data.SqlDbType.Float, 8, "DiscountTotal5");
            DetailsUpdateCommand.Parameters.Add("@OperationDiscountTotal1", System.Data.SqlDbType.Float, 8, "OperationDiscountTotal1");
            DetailsUpdateCommand.Parameters.Add("@OperationDiscountTotal2", System.Data.SqlDbType.Float, 8, "OperationDiscountTotal2");
            DetailsUpdateCommand.Parameters.Add("@PRPlanID", System.Data.SqlDbType.Int, 4, "PRPlanID");
            DetailsUpdateCommand.Parameters.Add("@Cancelled", System.Data.SqlDbType.TinyInt, 1, "Cancelled");
            DetailsUpdateCommand.Parameters.Add("@SpecialGroup1", System.Data.SqlDbType.Int, 4, "SpecialGroup1");
            DetailsUpdateCommand.Parameters.Add("@SpecialGroup2", System.Data.SqlDbType.Int, 4, "SpecialGroup2");
            DetailsUpdateCommand.Parameters.Add("@SpecialArea1", System.Data.SqlDbType.NVarChar, 40, "SpecialArea1");
            DetailsUpdateCommand.Parameters.Add("@SpecialArea2", System.Data.SqlDbType.NVarChar, 40, "SpecialArea2");
            DetailsUpdateCommand.Parameters.Add("@PacketCount", System.Data.SqlDbType.Int, 4, "PacketCount");
            DetailsUpdateCommand.Parameters.Add("@OrderQuantity", System.Data.SqlDbType.Float, 8, "OrderQuantity");
            DetailsUpdateCommand.Parameters.Add("@DifferenceQuantity", System.Data.SqlDbType.Float, 8, "DifferenceQuantity");
            DetailsUpdateCommand.Parameters.Add("@OrderClosed", System.Data.SqlDbType.TinyInt, 1, "OrderClosed");
            DetailsUpdateCommand.Parameters.Add("@OrderNo", System.Data.SqlDbType.NVarChar, 15, "OrderNo");
            DetailsUpdateCommand.Parameters.Add("@OrderDate", System.Data.SqlDbType.DateTime, 8, "OrderDate");
            DetailsUpdateCommand.Parameters.Add("@OrderID", System.Data.SqlDbType.Int, 4, "OrderID");
            DetailsUpdateCommand.Parameters.Add("@OrderDetailID", System.Data.SqlDbType.Int, 4, "OrderDetailID");
            DetailsUpdateCommand.Parameters.Add("@OwnerDetailID", System.Data.SqlDbType.Int, 4, "OwnerDetailID");
            DetailsUpdateCommand.Parameters.Add("@OwnerProductID", System.Data.SqlDbType.Int, 4, "OwnerProductID");
            DetailsUpdateCommand.Parameters.Add("@TrackingID", System.Data.SqlDbType.Int, 4, "TrackingID");
            DetailsUpdateCommand.Parameters.Add("@TrackingNo", System.Data.SqlDbType.NVarChar, 40, "TrackingNo");
            // As in the Operations update, @OldID reads the row's Original ID, so the WHERE clause
            // matches the record as it was loaded or last accepted.
            DetailsUpdateCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)DetailsUpdateCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            // The delete also relies on the Original ID, because a deleted detail row has no
            // current values to read.
            System.Data.SqlServerCe.SqlCeCommand DetailsDeleteCommand = new System.Data.SqlServerCe.SqlCeCommand();
            DetailsDeleteCommand.Connection = frmMain.DBConnection;
            DetailsDeleteCommand.CommandText = "DELETE FROM Details WHERE ID = ?";
            DetailsDeleteCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)DetailsDeleteCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            this.DetailsDA.SelectCommand = DetailsSelectCommand;
            this.DetailsDA.InsertCommand = DetailsInsertCommand;
            this.DetailsDA.UpdateCommand = DetailsUpdateCommand;
            this.DetailsDA.DeleteCommand = DetailsDeleteCommand;

            // The -1 key builds the Details table's columns, and any lines whose OperationID is -1
            // are loaded with them.
            this.DetailsDA.SelectCommand.Parameters["OperationID"].Value = -1;
            this.DetailsDA.Fill(this.MasterDS, "Details");
            #region Details Table Default Values

            // Quantity, Price, Total, the discount and VAT fields, and every other double column
            // now default to 0. A freshly added detail line can be summed before all of its
            // figures are entered. OrderDate, IDs and the text fields still default to DBNull.
            foreach (DataColumn dcLoop in this.MasterDS.Tables["Details"].Columns)
                if (dcLoop.DataType == System.Type.GetType("System.Double")) dcLoop.DefaultValue = 0;

            #endregion
            this.MasterDS.Tables["Details"].PrimaryKey = new DataColumn[1] { this.MasterDS.Tables["Details"].Columns["ID"] };
            #region Details Table Primary Key Column (ID)
            
             wkColumn = this.MasterDS.Tables["Details"].Columns["ID"];
            wkColumn.AllowDBNull = false;
            wkColumn.AutoIncrement = true;
            // The Details seed is -2, so the first new line gets -2, then -3, -4 and so on. The
            // other three tables start at -1. The temporary keys are unique only within their own
            // table.
            wkColumn.AutoIncrementSeed = -2;
            wkColumn.AutoIncrementStep = -1;
            wkColumn.ReadOnly = true;
            wkColumn.Unique = true;
            #endregion
            // Details rows go through the same handler as Operations rows, once for each row saved
            // by DetailsDA.Update.
            this.DetailsDA.RowUpdated += new System.Data.SqlServerCe.SqlCeRowUpdatedEventHandler(da_RowUpdated);
            // Details Table
            
            // Serials Table
            System.Data.SqlServerCe.SqlCeCommand SerialsSelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialsSelectCommand.Connection = frmMain.DBConnection;
            // Serials.* brings in every column the database table has, so this DataTable's shape
            // follows the schema. The insert and update below name ten columns explicitly, and any
            // further column is loaded but never saved. The filter is on Serials.ID, not on an
            // operation.
            SerialsSelectCommand.CommandText = "SELECT Serials.* FROM Serials WHERE Serials.ID = ?";
            SerialsSelectCommand.Parameters.Add("ID", System.Data.SqlDbType.Int, 4);

            System.Data.SqlServerCe.SqlCeCommand SerialsInsertCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialsInsertCommand.Connection = frmMain.DBConnection;
            // ID is left out, and the ten columns match the ten markers and the ten parameters in
            // order.
            SerialsInsertCommand.CommandText = "INSERT INTO Serials (ProductID, StoreInID, StoreOutID, SerialNo, WarrantyMonth, WarrantyFirstDate, WarrantyLastDate, WarrantyFinishDate, WarrantyFinishState, State " +
                                               ") VALUES ( ";
            SerialsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ?, ?, ?, ?, ?";
            SerialsInsertCommand.CommandText += " )";
            SerialsInsertCommand.Parameters.Add("@ProductID", System.Data.SqlDbType.Int, 4, "ProductID");
            SerialsInsertCommand.Parameters.Add("@StoreInID", System.Data.SqlDbType.Int, 4, "StoreInID");
            SerialsInsertCommand.Parameters.Add("@StoreOutID", System.Data.SqlDbType.Int, 4, "StoreOutID");
            SerialsInsertCommand.Parameters.Add("@SerialNo", System.Data.SqlDbType.NVarChar, 30, "SerialNo");
            // WarrantyMonth is sent as TinyInt, so a month count has to lie between 0 and 255.
            SerialsInsertCommand.Parameters.Add("@WarrantyMonth", System.Data.SqlDbType.TinyInt, 1, "WarrantyMonth");
            SerialsInsertCommand.Parameters.Add("@WarrantyFirstDate", System.Data.SqlDbType.DateTime, 8, "WarrantyFirstDate");
            SerialsInsertCommand.Parameters.Add("@WarrantyLastDate", System.Data.SqlDbType.DateTime, 8, "WarrantyLastDate");
            SerialsInsertCommand.Parameters.Add("@WarrantyFinishDate", System.Data.SqlDbType.DateTime, 8, "WarrantyFinishDate");
            SerialsInsertCommand.Parameters.Add("@WarrantyFinishState", System.Data.SqlDbType.TinyInt, 1, "WarrantyFinishState");
            SerialsInsertCommand.Parameters.Add("@State", System.Data.SqlDbType.TinyInt, 1, "State");

            System.Data.SqlServerCe.SqlCeCommand SerialsUpdateCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialsUpdateCommand.Connection = frmMain.DBConnection;
            // Every saved column is rewritten, in the same order as the insert, with the ID marker
            // last for the WHERE clause.
            SerialsUpdateCommand.CommandText = "UPDATE Serials SET ProductID = ?, StoreInID = ?, StoreOutID = ?, SerialNo = ?, WarrantyMonth = ?, WarrantyFirstDate = ?, WarrantyLastDate = ?, WarrantyFinishDate = ?, WarrantyFinishState = ?, State = ? WHERE ID = ?";
            SerialsUpdateCommand.Parameters.Add("@ProductID", System.Data.SqlDbType.Int, 4, "ProductID");
            SerialsUpdateCommand.Parameters.Add("@StoreInID", System.Data.SqlDbType.Int, 4, "StoreInID");
            SerialsUpdateCommand.Parameters.Add("@StoreOutID", System.Data.SqlDbType.Int, 4, "StoreOutID");
            SerialsUpdateCommand.Parameters.Add("@SerialNo", System.Data.SqlDbType.NVarChar, 30, "SerialNo");
            SerialsUpdateCommand.Parameters.Add("@WarrantyMonth", System.Data.SqlDbType.TinyInt, 1, "WarrantyMonth");
            SerialsUpdateCommand.Parameters.Add("@WarrantyFirstDate", System.Data.SqlDbType.DateTime, 8, "WarrantyFirstDate");
            SerialsUpdateCommand.Parameters.Add("@WarrantyLastDate", System.Data.SqlDbType.DateTime, 8, "WarrantyLastDate");
            SerialsUpdateCommand.Parameters.Add("@WarrantyFinishDate", System.Data.SqlDbType.DateTime, 8, "WarrantyFinishDate");
            SerialsUpdateCommand.Parameters.Add("@WarrantyFinishState", System.Data.SqlDbType.TinyInt, 1, "WarrantyFinishState");
            SerialsUpdateCommand.Parameters.Add("@State", System.Data.SqlDbType.TinyInt, 1, "State");
            // The Original version keeps the WHERE clause on the serial's stored ID.
            SerialsUpdateCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)SerialsUpdateCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            System.Data.SqlServerCe.SqlCeCommand SerialsDeleteCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialsDeleteCommand.Connection = frmMain.DBConnection;
            SerialsDeleteCommand.CommandText = "DELETE FROM Serials WHERE ID = ?";
            // The Original version gives a deleted serial row a usable ID value.
            SerialsDeleteCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)SerialsDeleteCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            this.SerialsDA.SelectCommand = SerialsSelectCommand;
            this.SerialsDA.InsertCommand = SerialsInsertCommand;
            this.SerialsDA.UpdateCommand = SerialsUpdateCommand;
            this.SerialsDA.DeleteCommand = SerialsDeleteCommand;

            // Only a serial stored with ID -1 could load here; the fill chiefly gives the Serials
            // table its columns.
            this.SerialsDA.SelectCommand.Parameters["ID"].Value = -1;
            this.SerialsDA.Fill(this.MasterDS, "Serials");
            #region Serials Table Default Values

            // Double columns in Serials, if the schema has any, default to 0 for new rows in the
            // same way as the other tables.
            foreach (DataColumn dcLoop in this.MasterDS.Tables["Serials"].Columns)
                if (dcLoop.DataType == System.Type.GetType("System.Double")) dcLoop.DefaultValue = 0;

            #endregion
            // The key is set after the fill, for the same reason as in the other tables.
            this.MasterDS.Tables["Serials"].PrimaryKey = new DataColumn[1] { this.MasterDS.Tables["Serials"].Columns["ID"] };
            #region Serials Table Primary Key Column (ID)
            
             wkColumn = this.MasterDS.Tables["Serials"].Columns["ID"];
            wkColumn.AllowDBNull = false;
            wkColumn.AutoIncrement = true;
            // New serial rows get IDs -1, -2, -3 and so on, in the order they are added.
            wkColumn.AutoIncrementSeed = -1;
            wkColumn.AutoIncrementStep = -1;
            wkColumn.ReadOnly = true;
            wkColumn.Unique = true;
            #endregion
            // Serial rows saved by SerialsDA.Update are reported to the same handler as the other
            // three tables.
            this.SerialsDA.RowUpdated += new System.Data.SqlServerCe.SqlCeRowUpdatedEventHandler(da_RowUpdated);
            // Serials Table
            
            // SerialDetails Table
            System.Data.SqlServerCe.SqlCeCommand SerialDetailsSelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialDetailsSelectCommand.Connection = frmMain.DBConnection;
            // Each link row comes with its serial's number and warranty fields. The serial's State
            // is renamed SerialState so it does not clash with SerialDetails.State. With the LEFT
            // JOIN, a link whose SerialID has no Serials row keeps the link, and its serial fields
            // come back as DBNull.
            SerialDetailsSelectCommand.CommandText = "SELECT SerialDetails.*, Serials.SerialNo, Serials.WarrantyMonth, Serials.WarrantyFirstDate, Serials.WarrantyLastDate, Serials.State SerialState " +
                                                      "FROM SerialDetails LEFT JOIN Serials ON Serials.ID = SerialDetails.SerialID WHERE SerialDetails.OperationID = ?";
            SerialDetailsSelectCommand.Parameters.Add("OperationID", System.Data.SqlDbType.Int, 4);

            System.Data.SqlServerCe.SqlCeCommand SerialDetailsInsertCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialDetailsInsertCommand.Connection = frmMain.DBConnection;
            // Only the link's own six columns are saved. SerialNo, the warranty fields and
            // SerialState come from the join and are never written here, so a serial's own data is
            // saved through SerialsDA. DetailID and SerialID are written as the row holds them
            // when the insert runs.
            SerialDetailsInsertCommand.CommandText = "INSERT INTO SerialDetails (OperationType, OperationID, DetailID, SerialID, StoreID, State " +
                                                      ") VALUES ( ";
            SerialDetailsInsertCommand.CommandText += " ?, ?, ?, ?, ?, ? ";
            SerialDetailsInsertCommand.CommandText += ")";
            SerialDetailsInsertCommand.Parameters.Add("@OperationType", System.Data.SqlDbType.Int, 4, "OperationType");
            SerialDetailsInsertCommand.Parameters.Add("@OperationID", System.Data.SqlDbType.Int, 4, "OperationID");
            SerialDetailsInsertCommand.Parameters.Add("@DetailID", System.Data.SqlDbType.Int, 4, "DetailID");
            SerialDetailsInsertCommand.Parameters.Add("@SerialID", System.Data.SqlDbType.Int, 4, "SerialID");
            SerialDetailsInsertCommand.Parameters.Add("@StoreID", System.Data.SqlDbType.Int, 4, "StoreID");
            SerialDetailsInsertCommand.Parameters.Add("@State", System.Data.SqlDbType.TinyInt, 1, "State");

            System.Data.SqlServerCe.SqlCeCommand SerialDetailsUpdateCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialDetailsUpdateCommand.Connection = frmMain.DBConnection;
            // All six link columns are rewritten, in insert order, with the ID marker last.
            SerialDetailsUpdateCommand.CommandText = 
                                                      "UPDATE SerialDetails SET OperationType = ?, OperationID = ?, DetailID = ?, SerialID = ?, StoreID = ?, State = ? WHERE ID = ?";
            SerialDetailsUpdateCommand.Parameters.Add("@OperationType", System.Data.SqlDbType.Int, 4, "OperationType");
            SerialDetailsUpdateCommand.Parameters.Add("@OperationID", System.Data.SqlDbType.Int, 4, "OperationID");
            SerialDetailsUpdateCommand.Parameters.Add("@DetailID", System.Data.SqlDbType.Int, 4, "DetailID");
            SerialDetailsUpdateCommand.Parameters.Add("@SerialID", System.Data.SqlDbType.Int, 4, "SerialID");
            SerialDetailsUpdateCommand.Parameters.Add("@StoreID", System.Data.SqlDbType.Int, 4, "StoreID");
            SerialDetailsUpdateCommand.Parameters.Add("@State", System.Data.SqlDbType.TinyInt, 1, "State");
            // The Original version keeps the WHERE clause on the link's stored ID.
            SerialDetailsUpdateCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)SerialDetailsUpdateCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            System.Data.SqlServerCe.SqlCeCommand SerialDetailsDeleteCommand = new System.Data.SqlServerCe.SqlCeCommand();
            SerialDetailsDeleteCommand.Connection = frmMain.DBConnection;
            SerialDetailsDeleteCommand.CommandText = "DELETE FROM SerialDetails WHERE ID = ?";
            // The Original version gives a deleted link row a usable ID value.
            SerialDetailsDeleteCommand.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            ((System.Data.SqlServerCe.SqlCeParameter)SerialDetailsDeleteCommand.Parameters["@OldID"]).SourceVersion = System.Data.DataRowVersion.Original;

            this.SerialDetailsDA.SelectCommand = SerialDetailsSelectCommand;
            this.SerialDetailsDA.InsertCommand = SerialDetailsInsertCommand;
            this.SerialDetailsDA.UpdateCommand = SerialDetailsUpdateCommand;
            this.SerialDetailsDA.DeleteCommand = SerialDetailsDeleteCommand;

            this.SerialDetailsDA.SelectCommand.Parameters["OperationID"].Value = -1;
            // The first fill builds the SerialDetails table from the -1 query.
            this.SerialDetailsDA.Fill(this.MasterDS, "SerialDetails");
            // The second fill uses the same command and the same -1 value, so SelectSerials gets
            // the same columns as SerialDetails. SelectSerials does not get the default values,
            // primary key or counting-down ID configured below for SerialDetails.
            this.SerialDetailsDA.Fill(this.MasterDS, "SelectSerials");
            #region SerialDetails Table Default Values

            // Double columns in SerialDetails default to 0 for new rows.
            foreach (DataColumn dcLoop in this.MasterDS.Tables["SerialDetails"].Columns)
                if (dcLoop.DataType == System.Type.GetType("System.Double")) dcLoop.DefaultValue = 0;

            #endregion
            // The key is set after the fill, for the same reason as in the other tables.
            this.MasterDS.Tables["SerialDetails"].PrimaryKey = new DataColumn[1] { this.MasterDS.Tables["SerialDetails"].Columns["ID"] };
            #region SerialDetails Table Primary Key Column (ID)
            
            wkColumn = this.MasterDS.Tables["SerialDetails"].Columns["ID"];
            wkColumn.AllowDBNull = false;
            wkColumn.AutoIncrement = true;
            // New link rows get IDs -1, -2, -3 and so on, in the order they are added.
            wkColumn.AutoIncrementSeed = -1;
            wkColumn.AutoIncrementStep = -1;
            wkColumn.ReadOnly = true;
            wkColumn.Unique = true;
            #endregion
            // Link rows saved by SerialDetailsDA.Update are reported to the same handler as the
            // other three tables.
            this.SerialDetailsDA.RowUpdated += new System.Data.SqlServerCe.SqlCeRowUpdatedEventHandler(da_RowUpdated);
            // SerialDetails Table

            MasterList.DataSource = MasterDS.Tables["Operations"];
            // MasterView is bound to the same Operations table as MasterList. DetailsList is bound
            // to the whole Details table rather than to a relation, so it shows every loaded
            // detail row, not only those of a selected operation.
            MasterView.DataSource = MasterDS.Tables["Operations"];
            DetailsList.DataSource = MasterDS.Tables["Details"];
        }
    }
}
