/*
 * Sends one locally stored document at a time to the web service held in frmMain.ByteWS. Each
 * static method builds SqlCeDataAdapter objects over the shared frmMain.DBConnection and loads the
 * document by ID into a fresh DataSet: the header row plus its details and serials, or its linked
 * CurrentMT/CurrentDT rows. It then passes the whole DataSet to one service call, along with
 * session values from frmMain and settings read through AppSettings. A WebException from that call
 * becomes a message box and a false result, and a "Message" table with rows in the reply is shown
 * as a service error. Synchronize_Operation and Synchronize_RevenuePayment then set the
 * Synchronized column on header rows and write it back through the adapters' UpdateCommand, while
 * Synchronize_StockInOut only reports whether the call returned.
 */
using System;
using System.Windows.Forms;
using System.Data;

using System.Data.SqlServerCe;
using System.Text;
using System.Net;
using Customers;
using Sync;

namespace NorteBex
{
    /// <summary>
    /// Holds only static methods with their own local adapters and DataSets; nothing is kept
    /// between calls apart from what frmMain exposes.
    /// </summary>
    public class OnlineSync
    {
        /// <summary>
        /// Uploads the operation with ID DocumentID, its Details rows and their Serials rows
        /// through SetOperation. Returns true as soon as the service call returns without a
        /// WebException, and writes nothing back to the local tables.
        /// </summary>
        public static bool Synchronize_StockInOut(OperationType StockOpType, int DocumentID)
        {
            bool OperationSended = false;
            // SendError is set by a WebException or by a reply whose Message table has rows; it
            // only decides which message box is shown and does not affect the return value.
            bool SendError = false;

            // Şartlanmış nesnelerin hazırlanması

            int OperationSynCount = 0;
            // The DataSet is filled table by table, and the table names given to Fill
            // ("Operations", "Details", "Serials") are the names the service receives.
            DataSet Serv = new DataSet();
            SqlCeDataAdapter OperationsAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter DetailsAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter SerialsAdapter = new SqlCeDataAdapter();

            char StorageFolderDelimiter = '\\';
            string ExportFilePath = AppSettings.ReadSettingValue("Configuration", "ExportFolder", @"\My Documents\");
            if (ExportFilePath.Length > 0)
                if (ExportFilePath[ExportFilePath.Length - 1] != StorageFolderDelimiter)
                    ExportFilePath += StorageFolderDelimiter;

            SqlCeCommand OperationsA_Cmd = new SqlCeCommand();
            OperationsA_Cmd.Connection = frmMain.DBConnection;
            // SQL Server Compact binds ? placeholders by position, so the single ID parameter
            // added below fills the WHERE clause. Stores is joined twice, under aliases SI and SO,
            // so the in-store and out-store codes come back as separate columns.
            OperationsA_Cmd.CommandText = @"SELECT Operations.*, Users.UserName UsrName,
                                                SI.Code InStoreCode, SO.Code OutStoreCode
                                            FROM Operations
                                                LEFT JOIN Users ON Operations.LogUserID = Users.ID
                                                LEFT JOIN Stores SI ON Operations.StoreInID = SI.ID
                                                LEFT JOIN Stores SO ON Operations.StoreOutID = SO.ID
                                            WHERE (Operations.ID = ?)";
            OperationsA_Cmd.Parameters.Add("ID", SqlDbType.Int, 4);

            // Delete Command
            SqlCeCommand OperationsA_DelCmd = new SqlCeCommand();
            OperationsA_DelCmd.Connection = frmMain.DBConnection;
            OperationsA_DelCmd.CommandText = @"DELETE Operations WHERE ID = ?";

            // The key is taken from the row's Original version, so the WHERE clause still matches
            // the stored row even if ID was edited in memory.
            OperationsA_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            OperationsA_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            // Update Command
            SqlCeCommand OperationsA_UpCmd = new SqlCeCommand();
            OperationsA_UpCmd.Connection = frmMain.DBConnection;
            OperationsA_UpCmd.CommandText = @"UPDATE Operations SET 
                                               Synchronized = ?, 
                                               DocumentNo = ?
                                           WHERE ID = ?";

            // These Add calls must stay in the same order as the three ? marks in the UPDATE text,
            // because binding is positional; swapping them would put DocumentNo into the
            // Synchronized slot.
            OperationsA_UpCmd.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            OperationsA_UpCmd.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            OperationsA_UpCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            OperationsA_UpCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            OperationsAdapter.SelectCommand = OperationsA_Cmd;
            OperationsAdapter.DeleteCommand = OperationsA_DelCmd;
            OperationsAdapter.UpdateCommand = OperationsA_UpCmd;

            // 'Operations' section...

            // Select Command
            SqlCeCommand DetailsA_Cmd = new SqlCeCommand();
            DetailsA_Cmd.Connection = frmMain.DBConnection;
            // Each detail row comes back with its product code and name, its unit code from
            // Lookups and the codes of both of its stores.
            DetailsA_Cmd.CommandText = @"SELECT Details.*, Products.Code, Products.Name, Lookups.Code Unit,
                                              SI.Code InStoreCode, SO.Code OutStoreCode
                                          FROM Details
                                              LEFT JOIN Products ON Details.ProductID = Products.ID
                                              LEFT JOIN Lookups ON Details.UnitID = Lookups.ID
  											  LEFT JOIN Stores SI ON Details.StoreInID = SI.ID
                                              LEFT JOIN Stores SO ON Details.StoreOutID = SO.ID
                                          WHERE Details.OperationID = ?";
            DetailsA_Cmd.Parameters.Add("OperationID", SqlDbType.Int, 4);

            SqlCeCommand DetailsA_DelCmd = new SqlCeCommand();
            DetailsA_DelCmd.Connection = frmMain.DBConnection;
            DetailsA_DelCmd.CommandText = @"DELETE Details WHERE ID = ?";

            DetailsA_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            DetailsA_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            DetailsAdapter.SelectCommand = DetailsA_Cmd;
            DetailsAdapter.DeleteCommand = DetailsA_DelCmd;

            // 'Details' section...

            // Select Command
            SqlCeCommand SerialsA_Cmd = new SqlCeCommand();
            SerialsA_Cmd.Connection = frmMain.DBConnection;
            // Serials are reached through the SerialDetails link table. Because the LEFT JOIN
            // starts from SerialDetails, a link whose serial row is missing still yields a row,
            // with null Serials columns.
            SerialsA_Cmd.CommandText = @"SELECT Serials.*, SerialDetails.DetailID, SerialDetails.State DetailState
                                              FROM SerialDetails
                                                  LEFT JOIN Serials ON SerialDetails.SerialID = Serials.ID
                                              WHERE SerialDetails.DetailID = ?";
            SerialsA_Cmd.Parameters.Add("DetailID", SqlDbType.Int, 4);

            SerialsAdapter.SelectCommand = SerialsA_Cmd;

            // 'Serials' section

            OperationsAdapter.SelectCommand.Parameters["ID"].Value = DocumentID;
            // Only the row whose ID equals DocumentID is loaded, so the loop below normally runs
            // at most once.
            OperationsAdapter.Fill(Serv, "Operations");

            DataTable OperationsTable = Serv.Tables["Operations"];
            // With a primary key on ID, a later Fill into Operations would merge rows that have
            // the same ID instead of appending duplicates.
            OperationsTable.PrimaryKey = new DataColumn[] { Serv.Tables["Operations"].Columns["ID"] };

            int DetailsCount = 0;
            // Filling with -1 first makes the adapter create the Details and Serials tables with
            // all their columns even if nothing matches. Serv.Tables["Details"] therefore exists
            // before the loop reads its row count, and the service receives both tables even when
            // they are empty.
            DetailsA_Cmd.Parameters["OperationID"].Value = -1;
            DetailsAdapter.Fill(Serv, "Details");

            SerialsA_Cmd.Parameters["DetailID"].Value = -1;
            SerialsAdapter.Fill(Serv, "Serials");

            foreach (DataRow OperationsRow in Serv.Tables["Operations"].Rows)
            {
                // The number of detail rows before this fill is recorded so that serials are
                // loaded only for rows appended now. Example: 0 rows before and 3 appended gives I
                // = 0, 1, 2; a second operation appending 2 more would give I = 3, 4.
                DetailsCount = Serv.Tables["Details"].Rows.Count;
                DetailsA_Cmd.Parameters["OperationID"].Value = OperationsRow["ID"];
                DetailsAdapter.Fill(Serv, "Details");

                if (Serv.Tables["Details"].Rows.Count > DetailsCount)
                {
                    for (int I = DetailsCount; I < Serv.Tables["Details"].Rows.Count; I++)
                    {
                        // Every fill appends to the single Serials table; the DetailID column
                        // selected with each serial ties it back to its detail row.
                        SerialsA_Cmd.Parameters["DetailID"].Value = Convert.ToInt32(Serv.Tables["Details"].Rows[I]["ID"]);
                        SerialsAdapter.Fill(Serv, "Serials");
                    }
                }
                ++OperationSynCount;
            }

            DataSet ResultDS = null;
            bool ServiceErrorExists = false;
            try
            {
                // Convert.ToBoolean accepts only "True" or "False" (case-insensitive) for
                // cbBuildProductTree, which defaults to "False" when unset. Any other stored text
                // throws a FormatException, which this try block does not catch.
                ResultDS = frmMain.ByteWS.SetOperation(frmMain.WebServicePass, frmMain.DBName, Serv, frmMain.ActiveUserID,
                    11002, (byte)70, (byte)1,
                    Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False")), frmMain.ActiveSellerID);

                // This line is reached only if the call returned. It runs before the reply is
                // inspected, so a reply carrying Message rows still leaves the result true.
                OperationSended = true;
            }
            catch (System.Net.WebException WebError)
            {
                // Builds multi-line text from the WebException: its message and status, the inner
                // exception when present, and for HTTP failures the numeric code followed by the
                // enum name and status description, for example "404-NotFoundNot Found".
                StringBuilder Msg = new StringBuilder();
                Msg.Append(string.Format("Messsage: {0}", WebError.Message));
                Msg.Append("\n");
                Msg.Append("Status: " + WebError.Status);
                Msg.Append("\n");

                if (null != WebError.InnerException)
                {
                    Msg.Append("InnerException: " + WebError.InnerException.ToString());
                    Msg.Append("\n");
                }

                HttpWebResponse httpResponse = WebError.Response as HttpWebResponse;

                if (null != httpResponse) {
                    HttpStatusCode httpCode = httpResponse.StatusCode;
                    string PrStr = (int)httpCode + "-" + httpCode + httpResponse.StatusDescription;
                    Msg.Append(PrStr);
                    Msg.Append("\n");
                    // Closing the HttpWebResponse held by the exception releases its connection
                    // before the message box blocks the thread.
                    httpResponse.Close();
                }
                SendError = true;
                MessageBox.Show(Msg.ToString());
            }

            // This check runs only when no WebException occurred, since ResultDS then holds the
            // reply; a "Message" table with any rows counts as a service error.
            if (!SendError && ResultDS.Tables.IndexOf("Message")>-1) SendError = (ResultDS.Tables["Message"].Rows.Count > 0);
            // After a WebException ResultDS is still null, so only the service-error case reaches
            // this box, which shows the Information column of the first Message row.
            if (SendError && ResultDS != null)
            {
                MessageBox.Show("EXP 2 : " + Convert.ToString(ResultDS.Tables["Message"].Rows[0]["Information"]));
            }

            // Only the commands and the DataSet are disposed; the shared frmMain.DBConnection
            // stays open for the rest of the program.
            OperationsAdapter.SelectCommand.Dispose();
            OperationsAdapter.UpdateCommand.Dispose();
            OperationsAdapter.DeleteCommand.Dispose();
            DetailsAdapter.SelectCommand.Dispose();
            DetailsAdapter.DeleteCommand.Dispose();
            SerialsAdapter.SelectCommand.Dispose();
            Serv.Dispose();

            return OperationSended;
        }

        /// <summary>
        /// Uploads a document of type IWOType through SetIWO: the operation row, its details and
        /// serials, and any linked CurrentMT/CurrentDT revenue rows. Afterwards it marks the
        /// operation and its revenue header as synchronized. Returns true only when the reply has
        /// no Message rows and an empty Result table and the local updates ran.
        /// </summary>
        public static bool Synchronize_Operation(OperationType IWOType, int DocumentID)
        {
            bool OperationSended = false;

            // Şartlanmış nesnelerin hazırlanması
            int IWOSynCount = 0;
            int StoreOutID = -1;
            int ReturnStoreID = -1;
            string StoreOutName = "";
            string StoreInCode = "";
            DataSet Serv = new DataSet();
            SqlCeDataAdapter OperationsAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter DetailsAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter SerialsAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter CurrentMTAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter CurrentDTAdapter = new SqlCeDataAdapter();

            // Both store IDs default to -1 when the setting is absent. The default store's code is
            // later sent for ordinary documents and the return store's code for sales returns.
            StoreOutID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"));
            ReturnStoreID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "ReturnStoreID", "-1"));

            SqlCeCommand dbc = new SqlCeCommand();
            dbc.Connection = frmMain.DBConnection;
            dbc.CommandText = "SELECT CODE FROM Stores WHERE ID=?";
            dbc.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
            dbc.Parameters["@ID"].Value = StoreOutID;
            // If no store has the ID, ExecuteScalar returns null and Convert.ToString turns that
            // into an empty string, so an empty code is sent rather than an exception being
            // raised.
            StoreOutName = Convert.ToString(dbc.ExecuteScalar());
            // The same command runs a second time with only the parameter value changed.
            dbc.Parameters["@ID"].Value = ReturnStoreID;
            StoreInCode = Convert.ToString(dbc.ExecuteScalar());
            dbc.Dispose();

            // Select Command
            SqlCeCommand OperationsA_Cmd = new SqlCeCommand();
            OperationsA_Cmd.Connection = frmMain.DBConnection;
            // Customer, currency, user, seller and out-store details are joined in so the service
            // receives codes and names alongside the operation row.
            OperationsA_Cmd.CommandText = @"SELECT Operations.*, Customers.Code CustomerCode, Customers.Name CustomerName, Customers.Address1, Customers.Address2, 
                                                Customers.Country, Customers.City, Customers.County, Customers.TaxOffice, Customers.TaxNumber,
                                                Currencies.Symbol CurrentCurrencySymbol, Users.UserName UsrName, Sellers.NameSurname SellerName, ST.Code StoreCode, Customers.EInvoice
                                              FROM Operations
                                                  LEFT JOIN Customers ON Operations.CustomerID = Customers.ID
                                                  LEFT JOIN Currencies ON Operations.CurrentCurrencyID = Currencies.ID
                                                  LEFT JOIN Users ON Operations.LogUserID = Users.ID
                                                  LEFT JOIN Sellers ON Operations.SellerID=Sellers.ID
                                                  LEFT JOIN Stores ST ON Operations.StoreOutID = ST.ID
                                              WHERE (Operations.ID = ?)";

            OperationsA_Cmd.Parameters.Add("ID", SqlDbType.Int, 4);

            // Update Command
            SqlCeCommand OperationsA_UpCmd = new SqlCeCommand();
            OperationsA_UpCmd.Connection = frmMain.DBConnection;
            OperationsA_UpCmd.CommandText = @"UPDATE Operations SET 
                                               Synchronized = ?, 
                                               DocumentNo = ?
                                           WHERE ID = ?";

            OperationsA_UpCmd.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            OperationsA_UpCmd.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            OperationsA_UpCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            OperationsA_UpCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            // Delete Command
            SqlCeCommand OperationsA_DelCmd = new SqlCeCommand();
            OperationsA_DelCmd.Connection = frmMain.DBConnection;
            OperationsA_DelCmd.CommandText = @"DELETE Operations WHERE ID = ?";

            OperationsA_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            OperationsA_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            OperationsAdapter.SelectCommand = OperationsA_Cmd;
            OperationsAdapter.UpdateCommand = OperationsA_UpCmd;
            OperationsAdapter.DeleteCommand = OperationsA_DelCmd;

            // 'Operations' section...

            // Select Command
            SqlCeCommand DetailsA_Cmd = new SqlCeCommand();
            DetailsA_Cmd.Connection = frmMain.DBConnection;
            // Unlike the stock variant, details here carry one StoreID and also bring back the
            // barcode, unit code and currency symbol.
            DetailsA_Cmd.CommandText = @"SELECT Details.*, Products.ProductType, Products.Code, Products.Name, Barcodes.Barcode, 
                                              Lookups.Code UnitCode, Currencies.Symbol CurrencySymbol, ST.Code StoreCode
                                          FROM Details
                                              LEFT JOIN Products ON Details.ProductID = Products.ID
                                              LEFT JOIN Barcodes ON Details.BarcodeID = Barcodes.ID
                                              LEFT JOIN Lookups ON (Details.UnitID = Lookups.ID)
                                              LEFT JOIN Currencies ON (Details.CurrencyID = Currencies.ID)
                                              LEFT JOIN Stores ST ON Details.StoreID = ST.ID
                                          WHERE Details.OperationID = ?";
            DetailsA_Cmd.Parameters.Add("OperationID", SqlDbType.Int, 4);

            SqlCeCommand DetailsA_DelCmd = new SqlCeCommand();
            DetailsA_DelCmd.Connection = frmMain.DBConnection;
            DetailsA_DelCmd.CommandText = @"DELETE Details WHERE ID = ?";

            DetailsA_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            DetailsA_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            DetailsAdapter.SelectCommand = DetailsA_Cmd;
            DetailsAdapter.DeleteCommand = DetailsA_DelCmd;

            // 'Details' section...

            // Select Command
            SqlCeCommand SerialsA_Cmd = new SqlCeCommand();
            SerialsA_Cmd.Connection = frmMain.DBConnection;
            SerialsA_Cmd.CommandText = @"SELECT Serials.*, SerialDetails.DetailID, SerialDetails.State DetailState
                                              FROM SerialDetails
                                                  LEFT JOIN Serials ON SerialDetails.SerialID = Serials.ID
                                              WHERE SerialDetails.DetailID = ?";
            SerialsA_Cmd.Parameters.Add("DetailID", SqlDbType.Int, 4);

            SerialsAdapter.SelectCommand = SerialsA_Cmd;

            // 'Serials' section

            // Discount Commands
            string GTCode = "";
            string GTDescription = "";
            int GeneralTotalID = -1;

            SqlCeCommand GT_Cmd = new SqlCeCommand();
            GT_Cmd.Connection = frmMain.DBConnection;
            GT_Cmd.CommandText = @"SELECT CASHES.CODE, CASHES.NAME FROM CASHES WHERE (ID = ?)";
            // The cash ID comes from the DefaultCashID setting, which defaults to 1. Its code and
            // name are read once here and embedded in the CurrentDT query further down.
            GT_Cmd.Parameters.Add("@ID", SqlDbType.Int, 4).Value = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            SqlCeDataReader DataRead = GT_Cmd.ExecuteReader();
            // If no cash row matches, GeneralTotalID stays -1 and GTDescription stays empty, and
            // those values are still embedded; this does not stop the upload, unlike in
            // Synchronize_RevenuePayment.
            if (DataRead.Read())
            {
                GTCode = DataRead.GetString(0);
                GTDescription = DataRead.GetString(1);
                GeneralTotalID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1")); ;
            }
            DataRead.Dispose();
            GT_Cmd.Dispose();

            // Select Command
            SqlCeCommand CMT_Cmd = new SqlCeCommand();
            CMT_Cmd.Connection = frmMain.DBConnection;
            // Reads a revenue header by ID, together with its customer code and name and its
            // seller's name.
            CMT_Cmd.CommandText = @"SELECT CurrentMT.*, Customers.Code CustomerCode, Customers.Name CustomerName, Sellers.NameSurname SellerName 
                                      FROM CurrentMT
                                          LEFT JOIN Customers ON CurrentMT.CustomerID = Customers.ID
                                          LEFT JOIN Sellers ON CurrentMT.SellerID=Sellers.ID
                                      WHERE (CurrentMT.ID = ?)";

            CMT_Cmd.Parameters.Add("ID", SqlDbType.Int, 4);

            // Update Command
            SqlCeCommand CMT_UpCmd = new SqlCeCommand();
            CMT_UpCmd.Connection = frmMain.DBConnection;
            CMT_UpCmd.CommandText = @"UPDATE CurrentMT SET 
                                               Synchronized = ?, 
                                               DocumentNo = ?
                                           WHERE ID = ?";

            CMT_UpCmd.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            CMT_UpCmd.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            CMT_UpCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            CMT_UpCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            // Delete Command
            SqlCeCommand CMT_DelCmd = new SqlCeCommand();
            CMT_DelCmd.Connection = frmMain.DBConnection;
            CMT_DelCmd.CommandText = @"DELETE CurrentMT WHERE ID = ?";

            CMT_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            CMT_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            CurrentMTAdapter.SelectCommand = CMT_Cmd;
            CurrentMTAdapter.UpdateCommand = CMT_UpCmd;
            CurrentMTAdapter.DeleteCommand = CMT_DelCmd;

            // 'CurrentMT' section...

            // Select Command
            SqlCeCommand CDT_Cmd = new SqlCeCommand();
            CDT_Cmd.Connection = frmMain.DBConnection;
            // The cash ID and name are spliced into the SQL as constant columns CashID and
            // CashName, so every CurrentDT row carries the default cash. Single quotes in the name
            // are doubled so the SQL string literal is not cut short; the ID is an int and needs
            // no quoting.
            CDT_Cmd.CommandText = @"SELECT CurrentDT.*, Currencies.Symbol CurrencySymbol, Banks.AccountNo, Banks.Name BankName, " + GeneralTotalID + " CashID, '" + GTDescription.Replace("'", "''") + "' CashName " +
                                      " FROM CurrentDT" +
                                              " LEFT JOIN Currencies ON (CurrentDT.CurrencyID = Currencies.ID)" +
                                              " LEFT JOIN Banks ON (CurrentDT.BankID = Banks.ID)" +
                                      " WHERE CurrentDT.CurrentID = ?";

            CDT_Cmd.Parameters.Add("CurrentID", SqlDbType.Int, 4);

            // Delete Command
            SqlCeCommand CDT_DelCmd = new SqlCeCommand();
            CDT_DelCmd.Connection = frmMain.DBConnection;
            CDT_DelCmd.CommandText = @"DELETE CurrentDT WHERE ID = ?";

            CDT_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            CDT_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            CurrentDTAdapter.SelectCommand = CDT_Cmd;
            CurrentDTAdapter.DeleteCommand = CDT_DelCmd;

            // 'CurrentDT' section

            OperationsAdapter.SelectCommand.Parameters["ID"].Value = DocumentID;
            OperationsAdapter.Fill(Serv, "Operations");

            DataTable OperationsTable = Serv.Tables["Operations"];
            OperationsTable.PrimaryKey = new DataColumn[] { Serv.Tables["Operations"].Columns["ID"] };

            double AmountSum = 0;
            double QuantitySum = 0;
            double TotalLocalPriceSum = 0;
            double VATTotalSum = 0;
            double TotalSum = 0;

            int DetailsCount = 0;
            // As in Synchronize_StockInOut, this pre-fill with -1 creates the Details and Serials
            // tables. The row-count check before sending relies on Details existing even if the
            // operation was not found.
            DetailsA_Cmd.Parameters["OperationID"].Value = -1;
            DetailsAdapter.Fill(Serv, "Details");

            SerialsA_Cmd.Parameters["DetailID"].Value = -1;
            SerialsAdapter.Fill(Serv, "Serials");

            ReturnStoreID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "ReturnStoreID", "-1"));

            foreach (DataRow OperationsRow in Serv.Tables["Operations"].Rows)
            {
                DetailsCount = Serv.Tables["Details"].Rows.Count;
                DetailsA_Cmd.Parameters["OperationID"].Value = OperationsRow["ID"];
                DetailsAdapter.Fill(Serv, "Details");

                if (Serv.Tables["Details"].Rows.Count > DetailsCount)
                {
                    for (int I = DetailsCount; I < Serv.Tables["Details"].Rows.Count; I++)
                    {
                        SerialsA_Cmd.Parameters["DetailID"].Value = Convert.ToInt32(Serv.Tables["Details"].Rows[I]["ID"]);
                        SerialsAdapter.Fill(Serv, "Serials");
                    }
                }

                // A RevenueID above -1 links the operation to a CurrentMT header. Only then are
                // the CurrentMT and CurrentDT tables created, which is why the update code later
                // checks Serv.Tables.IndexOf before using them.
                if (Convert.ToInt32(OperationsRow["RevenueID"]) > -1)
                {
                    CMT_Cmd.Parameters["ID"].Value = OperationsRow["RevenueID"];
                    CurrentMTAdapter.Fill(Serv, "CurrentMT");

                    // CurrentDT lines are found by CurrentID, which holds the header's ID and so
                    // is the same RevenueID value.
                    CDT_Cmd.Parameters["CurrentID"].Value = OperationsRow["RevenueID"];
                    CurrentDTAdapter.Fill(Serv, "CurrentDT");
                }

                ++IWOSynCount;
            }

            // Nothing is sent unless the operation exists and has at least one detail row; in that
            // case the method returns false without showing any message.
            if (Serv.Tables["Operations"].Rows.Count > 0 && Serv.Tables["Details"].Rows.Count > 0)
            {
                DataSet ResultDS = null;
                try
                {
                    // Sales invoice returns and sales waybill returns send the return store's
                    // code, and every other type sends the default store's code. cbVerifyCurrent
                    // defaults to True, nbtbNumberOfDaysForEdit to 3, and cbCanChangeDoc and
                    // cbBuildProductTree to False.
                    switch (IWOType)
                    {
                        case OperationType.opSalesInvoiceReturn:
                        case OperationType.opSalesWayBillReturn:
                            ResultDS = frmMain.ByteWS.SetIWO(frmMain.WebServicePass, frmMain.DBName, Serv, frmMain.ActiveUserID, (int)IWOType, StoreInCode, frmMain.LocalCurrencyID, frmMain.ActiveSellerID,
                                Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True")),
                                Convert.ToInt32(AppSettings.ReadSettingValue("Master", "nbtbNumberOfDaysForEdit", "3")),
                                Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDoc", "False")),
                                Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False")));
                            break;

                        default:
                            ResultDS = frmMain.ByteWS.SetIWO(frmMain.WebServicePass, frmMain.DBName, Serv, frmMain.ActiveUserID, (int)IWOType, StoreOutName, frmMain.LocalCurrencyID, frmMain.ActiveSellerID,
                                Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True")),
                                Convert.ToInt32(AppSettings.ReadSettingValue("Master", "nbtbNumberOfDaysForEdit", "3")),
                                 Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDoc", "False")),
                                 Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False")));
                            break;
                    }
                }
                catch (System.Net.WebException WebError)
                {
                    StringBuilder Msg = new StringBuilder();
                    Msg.Append(string.Format("Messsage: {0}", WebError.Message));
                    Msg.Append("\n");
                    Msg.Append("Status: " + WebError.Status);
                    Msg.Append("\n");

                    if (null != WebError.InnerException)
                    {
                        Msg.Append("InnerException: " + WebError.InnerException.ToString());
                        Msg.Append("\n");
                    }

                    HttpWebResponse httpResponse = WebError.Response as HttpWebResponse;

                    if (null != httpResponse) {
                        HttpStatusCode httpCode = httpResponse.StatusCode;
                        string PrStr = (int)httpCode + "-" + httpCode + httpResponse.StatusDescription;
                        Msg.Append(PrStr);
                        Msg.Append("\n");
                        httpResponse.Close();
                    }
                    // After a WebException ResultDS stays null, so the block below is skipped and
                    // the method returns false.
                    MessageBox.Show(Msg.ToString());
                }

                if (ResultDS != null)
                {
                    // Here a reply without any Message table is treated as an error and shown with
                    // empty text, while a Message table with no rows means success.
                    bool ServiceErrorExists = true;
                    if (ResultDS.Tables.IndexOf("Message") > -1) ServiceErrorExists = (ResultDS.Tables["Message"].Rows.Count > 0);
                    if (ServiceErrorExists)
                    {
                        string ReturnStr = (ResultDS.Tables.IndexOf("Message") > -1) ? Convert.ToString(ResultDS.Tables["Message"].Rows[0]["Information"]) : "";
                        MessageBox.Show("EXP 1 : " + ReturnStr);
                    }
                    else
                    {
                        // A non-empty Result table triggers a warning that the saved document
                        // number already exists; nothing is marked and false is returned.
                        if (ResultDS.Tables["Result"].Rows.Count > 0)
                        {
                            OperationSended = false;
                            MessageBox.Show("Kayıt edilen fiş numarasının mevcut olması nedeniyle aktarım gerçekleşemiyor!");
                        }
                        else
                        {
                            IWOSynCount -= ResultDS.Tables["Result"].Rows.Count;
                            foreach (DataRow OperationsRow in Serv.Tables["Operations"].Rows)
                            {
                                // Rows.Find needs a primary key on the reply's Result table.
                                // Because this branch runs only when Result is empty, every
                                // operation row ends up marked synchronized, along with its linked
                                // CurrentMT header.
                                DataRow Result = ResultDS.Tables["Result"].Rows.Find(Convert.ToInt32(OperationsRow["ID"]));
                                if (Result == null)
                                {
                                    OperationsRow["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                    if (Convert.ToInt32(OperationsRow["RevenueID"]) > -1)
                                    {
                                        // The CurrentMT header is found by scanning that table for
                                        // the row whose ID equals the operation's RevenueID.
                                        foreach (DataRow CurrentMTRow in Serv.Tables["CurrentMT"].Rows)
                                            if (Convert.ToInt32(CurrentMTRow["ID"]) == Convert.ToInt32(OperationsRow["RevenueID"]))
                                                CurrentMTRow["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                    }
                                }

                                // Details and CurrentDT rows have not changed since they were
                                // filled, so these Update calls send nothing for them. CurrentMT
                                // sends its changed Synchronized value through CMT_UpCmd, matched
                                // on the original ID.
                                DetailsAdapter.Update(Serv, "Details");
                                if (Serv.Tables.IndexOf("CurrentMT") > -1) CurrentMTAdapter.Update(Serv, "CurrentMT");
                                if (Serv.Tables.IndexOf("CurrentDT") > -1) CurrentDTAdapter.Update(Serv, "CurrentDT");
                                // Rows.Clear removes the rows without marking them Deleted, so the
                                // Details DeleteCommand is never run; later passes of the loop
                                // find Details empty.
                                Serv.Tables["Details"].Rows.Clear();
                            }
                            // Writes Synchronized, and the unchanged DocumentNo, for every
                            // operation row changed above, matching each one on its original ID.
                            OperationsAdapter.Update(Serv, "Operations");
                            OperationSended = true;
                        }
                    }
                }
            }

            OperationsAdapter.SelectCommand.Dispose();
            OperationsAdapter.UpdateCommand.Dispose();
            OperationsAdapter.DeleteCommand.Dispose();
            DetailsAdapter.SelectCommand.Dispose();
            DetailsAdapter.DeleteCommand.Dispose();
            SerialsAdapter.SelectCommand.Dispose();
            CurrentMTAdapter.SelectCommand.Dispose();
            CurrentMTAdapter.UpdateCommand.Dispose();
            CurrentMTAdapter.DeleteCommand.Dispose();
            CurrentDTAdapter.SelectCommand.Dispose();
            CurrentDTAdapter.DeleteCommand.Dispose();
            Serv.Dispose();

            return OperationSended;
        }

        /// <summary>
        /// Uploads a revenue or payment document: the CurrentMT header with ID DocumentID and its
        /// CurrentDT lines, sent through SetRevenuePayment, after which the header is marked
        /// synchronized. The cash row named by DefaultCashID must exist; otherwise nothing is
        /// queried or sent and false is returned.
        /// </summary>
        public static bool Synchronize_RevenuePayment(OperationType IWOType, int DocumentID)
        {
            bool Result = false;

            int IWOSynCount = 0;
            DataSet Serv = new DataSet();
            SqlCeDataAdapter CMTAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter CDTAdapter = new SqlCeDataAdapter();
            // ReturnValue records whether the default cash row was found. It gates both the whole
            // upload and the final disposal of the adapter commands.
            bool ReturnValue = true;
            int CashID = 0;
            string CashCode = "";
            string CashName = "";
            string DefaultStoppageStoreCode = "";

            SqlCeCommand DefaultCash_Cmd = new SqlCeCommand();
            DefaultCash_Cmd.Connection = frmMain.DBConnection;
            DefaultCash_Cmd.CommandText = @"SELECT CASHES.CODE, CASHES.NAME FROM CASHES WHERE (ID = ?)";
            DefaultCash_Cmd.Parameters.Add("@ID", SqlDbType.Int, 4).Value = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            SqlCeDataReader reader = DefaultCash_Cmd.ExecuteReader();
            if (reader.Read())
            {
                CashCode = reader.GetString(0);
                CashName = reader.GetString(1);
                CashID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            }
            else
            {
                ReturnValue = false;
            }
            reader.Dispose();
            DefaultCash_Cmd.Dispose();

            SqlCeCommand dbc = new SqlCeCommand();
            dbc.Connection = frmMain.DBConnection;
            dbc.CommandText = "SELECT CODE FROM Stores WHERE ID=?";
            dbc.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
            dbc.Parameters["@ID"].Value = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"));
            // The code of the default store, or an empty string if none matches, is passed to the
            // service as the last argument.
            string CMTStoppageStoreCode = Convert.ToString(dbc.ExecuteScalar());
            dbc.Dispose();

            if (ReturnValue)
            {
                SqlCeCommand CMT_Cmd = new SqlCeCommand();
                CMT_Cmd.Connection = frmMain.DBConnection;
                CMT_Cmd.CommandText = @"SELECT CurrentMT.*, Customers.Code CustomerCode, Customers.Name CustomerName, Users.UserName UsrName, Sellers.NameSurname SellerName 
                                                    FROM CurrentMT
                                                        LEFT JOIN Customers ON CurrentMT.CustomerID = Customers.ID
                                                        LEFT JOIN Users ON CurrentMT.LogUserID = Users.ID
                                                        LEFT JOIN Sellers ON CurrentMT.SellerID=Sellers.ID
                                                    WHERE (CurrentMT.ID = ?)";
                CMT_Cmd.Parameters.Add("ID", SqlDbType.Int, 4);

                // Update Command
                SqlCeCommand CMT_UpCmd = new SqlCeCommand();
                CMT_UpCmd.Connection = frmMain.DBConnection;
                CMT_UpCmd.CommandText = @"UPDATE CurrentMT SET 
                                               Synchronized = ?, 
                                               DocumentNo = ?
                                           WHERE ID = ?";

                CMT_UpCmd.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
                CMT_UpCmd.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
                CMT_UpCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
                CMT_UpCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

                // Delete Command
                SqlCeCommand CMT_DelCmd = new SqlCeCommand();
                CMT_DelCmd.Connection = frmMain.DBConnection;
                CMT_DelCmd.CommandText = @"DELETE CurrentMT WHERE ID = ?";

                CMT_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
                CMT_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

                CMTAdapter.SelectCommand = CMT_Cmd;
                CMTAdapter.UpdateCommand = CMT_UpCmd;
                CMTAdapter.DeleteCommand = CMT_DelCmd;

                // 'CurrentMT' section...

                // Select Command
                SqlCeCommand CDT_Cmd = new SqlCeCommand();
                CDT_Cmd.Connection = frmMain.DBConnection;
                // Embeds the cash ID and name as constant columns with doubled quotes, exactly as
                // Synchronize_Operation does, so every line sent carries the default cash.
                CDT_Cmd.CommandText = @"SELECT CurrentDT.*, Currencies.Symbol CurrencySymbol, Banks.AccountNo, Banks.Name BankName, " + CashID + " CashID, '" + CashName.Replace("'", "''") + "' CashName " +
                                          " FROM CurrentDT" +
                                                  " LEFT JOIN Currencies ON (CurrentDT.CurrencyID = Currencies.ID)" +
                                                  " LEFT JOIN Banks ON (CurrentDT.BankID = Banks.ID)" +
                                          " WHERE CurrentDT.CurrentID = ?";

                CDT_Cmd.Parameters.Add("CurrentID", SqlDbType.Int, 4);

                // Delete Command
                SqlCeCommand CDT_DelCmd = new SqlCeCommand();
                CDT_DelCmd.Connection = frmMain.DBConnection;
                CDT_DelCmd.CommandText = @"DELETE CurrentDT WHERE ID = ?";

                CDT_DelCmd.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
                CDT_DelCmd.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

                CDTAdapter.SelectCommand = CDT_Cmd;
                CDTAdapter.DeleteCommand = CDT_DelCmd;

                CMTAdapter.SelectCommand.Parameters["ID"].Value = DocumentID;
                // Loads the single header; the primary key set next lets a refill merge rows
                // rather than duplicate them.
                CMTAdapter.Fill(Serv, "CurrentMT");

                DataTable CMTTable = Serv.Tables["CurrentMT"];
                CMTTable.PrimaryKey = new DataColumn[] { Serv.Tables["CurrentMT"].Columns["ID"] };

                foreach (DataRow CMTRow in Serv.Tables["CurrentMT"].Rows)
                {
                    CDTAdapter.SelectCommand.Parameters["CurrentID"].Value = CMTRow["ID"];
                    CDTAdapter.Fill(Serv, "CurrentDT");

                    ++IWOSynCount;
                }

                // CurrentDT exists only after at least one header row has been filled. Because &&
                // stops early when CurrentMT is empty, the missing table is never read.
                if (Serv.Tables["CurrentMT"].Rows.Count > 0 && Serv.Tables["CurrentDT"].Rows.Count > 0)
                {
                    DataSet ResultDS = null;
                    try
                    {
                        ResultDS = frmMain.ByteWS.SetRevenuePayment(frmMain.WebServicePass, frmMain.DBName, Serv, frmMain.ActiveUserID, (int)IWOType,
                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True")),
                            CMTStoppageStoreCode);
                    }
                    catch (System.Net.WebException WebError)
                    {
                        StringBuilder Msg = new StringBuilder();
                        Msg.Append(string.Format("Messsage: {0}", WebError.Message));
                        Msg.Append("\n");
                        Msg.Append("Status: " + WebError.Status);
                        Msg.Append("\n");

                        if (null != WebError.InnerException)
                        {
                            Msg.Append("InnerException: " + WebError.InnerException.ToString());
                            Msg.Append("\n");
                        }

                        HttpWebResponse httpResponse = WebError.Response as HttpWebResponse;

                        if (null != httpResponse) {
                            HttpStatusCode httpCode = httpResponse.StatusCode;
                            string PrStr = (int)httpCode + "-" + httpCode + httpResponse.StatusDescription;
                            Msg.Append(PrStr);
                            Msg.Append("\n");
                            httpResponse.Close();
                        }
                        MessageBox.Show(Msg.ToString());
                    }

                    if (ResultDS != null)
                    {
                        // Unlike Synchronize_Operation, a reply without any Message table counts
                        // as success here.
                        bool ServiceErrorExists = false;
                        if (ResultDS.Tables.IndexOf("Message") > -1) ServiceErrorExists = (ResultDS.Tables["Message"].Rows.Count > 0);
                        if (ServiceErrorExists)
                        {
                            MessageBox.Show("EXP 3 : " + Convert.ToString(ResultDS.Tables["Message"].Rows[0]["Information"]));
                        }
                        else
                        {
                            // Headers whose ID appears in the reply's Result table keep their old
                            // Synchronized value; all other headers get the flag.
                            IWOSynCount -= ResultDS.Tables["Result"].Rows.Count;
                            foreach (DataRow CMTRow in Serv.Tables["CurrentMT"].Rows)
                            {
                                DataRow ResultRow = ResultDS.Tables["Result"].Rows.Find(Convert.ToInt32(CMTRow["ID"]));

                                if (ResultRow == null)
                                    CMTRow["Synchronized"] = OperationSynchronizationType.ostSynchronized;

                                // CurrentDT rows are unchanged, so this Update sends nothing. The
                                // Clear that follows removes the rows without marking them
                                // deleted, so CDT_DelCmd never runs.
                                CDTAdapter.Update(Serv, "CurrentDT");
                                Serv.Tables["CurrentDT"].Rows.Clear();
                            }
                            // Sends each changed Synchronized value through CMT_UpCmd, keyed on
                            // the row's original ID.
                            CMTAdapter.Update(Serv, "CurrentMT");

                            // The result is true once the local update has run, even if some
                            // headers were listed in Result and left unmarked.
                            Result = true;
                        }
                    }
                }
            }

            // When the cash row was missing, no commands were ever assigned to these adapters and
            // their command properties are still null, so this guard skips disposing them.
            if (ReturnValue)
            {
                CMTAdapter.SelectCommand.Dispose();
                CMTAdapter.UpdateCommand.Dispose();
                CMTAdapter.DeleteCommand.Dispose();
                CDTAdapter.SelectCommand.Dispose();
                CDTAdapter.DeleteCommand.Dispose();
            }
            Serv.Dispose();

            return Result;
        }
    }
}
