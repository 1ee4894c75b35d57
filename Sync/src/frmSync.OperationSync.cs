/*
 * Moves unsynchronized records out of the local SQL Server Compact database during a form's sync
 * run. It handles two kinds of record: documents of one OperationType (Operations headers with
 * their Details, Serials and any linked CurrentMT/CurrentDT collection), and standalone
 * collections (CurrentMT headers with CurrentDT lines). Each method runs in one of three modes set
 * by its flags: ToFile writes one XML file per record, a web pass hands a DataSet to
 * frmMain.ByteWS, and DeleteMarkRows marks rows Synchronized or deletes them through the adapters'
 * commands. A web pass records rejected IDs in the form's ConflictDT and sets ExceptionFlag on
 * failure. A later marking call on the web path reads both, so the sending call must come first
 * for rejected records to stay unsynchronized.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml;
using Customers;
using NorteBex;
using frmMain = Customers.frmMain;

namespace Sync
{
    public partial class frmSync : Form
    {
        #region Synchronize_Operation
        /// <summary>
        /// Works in batches. The IDs of every unsynchronized operation of IWOType are read once.
        /// Each pass of the outer loop then loads the next few headers into ds, fills in their
        /// addresses, and exports, sends or marks that batch before loading the next one. ToFile
        /// with DeleteMarkRows false writes XML, and ToFile false with DeleteMarkRows false calls
        /// SetIWO. DeleteMarkRows true on either path changes nothing remote and only marks or
        /// deletes local rows. intCount ends as the number of operations handled, less those the
        /// server returned as conflicts.
        /// </summary>
        private void Synchronize_Operation(OperationType IWOType, bool ToFile, bool DeleteMarkRows)
        {
            int intCount = 0;
            int intStoreOutID = -1;
            int intStoreInID = -1;
            string strStoreOutCode = "";
            string strStoreInCode = "";

            DataSet ds = new DataSet();

            SqlCeDataAdapter SqlCeDataAdapter_Operations = new SqlCeDataAdapter();
            SqlCeDataAdapter SqlCeDataAdapter_Details = new SqlCeDataAdapter();
            SqlCeDataAdapter SqlCeDataAdapter_Serials = new SqlCeDataAdapter();
            SqlCeDataAdapter SqlCeDataAdapter_CurrentMT = new SqlCeDataAdapter();
            SqlCeDataAdapter SqlCeDataAdapter_CurrentDT = new SqlCeDataAdapter();

            // Both store codes are looked up once, before any batch. If a Stores row does not
            // exist, Convert.ToString turns the null or DBNull result into an empty string, so
            // SetIWO then receives an empty store code.
            intStoreOutID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"));
            intStoreInID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "ReturnStoreID", "-1"));
            // One command serves both lookups; only the parameter value changes between the two
            // ExecuteScalar calls.
            SqlCeCommand cmd2 = new SqlCeCommand();
            cmd2.Connection = frmMain.DBConnection;
            cmd2.CommandText = "SELECT CODE FROM Stores WHERE ID=?";
            cmd2.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
            cmd2.Parameters["@ID"].Value = intStoreOutID;
            strStoreOutCode = Convert.ToString(cmd2.ExecuteScalar());
            cmd2.Parameters["@ID"].Value = intStoreInID;
            strStoreInCode = Convert.ToString(cmd2.ExecuteScalar());
            cmd2.Dispose();
            cmd2 = null;

            // Operation SelectCommand
            SqlCeCommand SqlCeCommand_Operations = new SqlCeCommand();
            SqlCeCommand_Operations.Connection = frmMain.DBConnection;
            // Header query: customer, currency, user, seller and store columns come along with
            // each Operations row, and Part is a constant empty column so that an Addresses row
            // can fill it later. Every join is LEFT, so an operation with no customer or seller
            // still comes back, with nulls in those columns.
            SqlCeCommand_Operations.CommandText = "SELECT Operations.*, Customers.Code CustomerCode, Customers.Name CustomerName, Customers.Address1, Customers.Address2, Customers.Country, Customers.City, Customers.County, '' Part, Customers.TaxOffice, Customers.TaxNumber, Currencies.Symbol CurrentCurrencySymbol, Users.UserName UsrName, Sellers.NameSurname SellerName, ST.Code StoreCode, Customers.EInvoice FROM Operations LEFT JOIN Customers ON Operations.CustomerID = Customers.ID LEFT JOIN Currencies ON Operations.CurrentCurrencyID = Currencies.ID LEFT JOIN Users ON Operations.LogUserID = Users.ID LEFT JOIN Sellers ON Operations.SellerID=Sellers.ID LEFT JOIN Stores ST ON Operations.StoreOutID = ST.ID WHERE (Operations.ID = ?)";
            SqlCeCommand_Operations.Parameters.Add("ID", SqlDbType.Int, 4);

            // Operation UpdateCommand
            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_Operations = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_Operations.Connection = frmMain.DBConnection;
            // The update writes back only Synchronized and DocumentNo, keyed by ID. Any other
            // in-memory change to a loaded row, such as the consigned OperationType remap below,
            // never reaches the database.
            SqlCeCommand_SqlCeDataAdapter_Operations.CommandText = "UPDATE Operations SET  Synchronized = ?,  DocumentNo = ? WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_Operations.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            SqlCeCommand_SqlCeDataAdapter_Operations.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            // SourceVersion Original makes the WHERE clause use the ID as it was loaded. A row
            // flagged Deleted has no Current version, so the delete commands depend on this to
            // find the stored row.
            SqlCeCommand_SqlCeDataAdapter_Operations.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_Operations2 = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_Operations2.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_Operations2.CommandText = "DELETE Operations WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_Operations2.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeDataAdapter_Operations.SelectCommand = SqlCeCommand_Operations;
            SqlCeDataAdapter_Operations.UpdateCommand = SqlCeCommand_SqlCeDataAdapter_Operations;
            // No insert command is set. Rows that come in through Fill are accepted as unchanged,
            // so Update on this adapter only issues UPDATE for edited headers and DELETE for
            // deleted ones.
            SqlCeDataAdapter_Operations.DeleteCommand = SqlCeCommand_SqlCeDataAdapter_Operations2;



            // Details SelectCommand
            SqlCeCommand SqlCeCommand_Details = new SqlCeCommand();
            SqlCeCommand_Details.Connection = frmMain.DBConnection;
            // Line query: it joins product, barcode, unit lookup, currency and store, so the XML
            // export can write codes and symbols without further queries. Filtering on OperationID
            // means one fill loads all lines of one document.
            SqlCeCommand_Details.CommandText = "SELECT Details.*, Products.ProductType, Products.Code, Products.Name, Barcodes.Barcode, Lookups.Code UnitCode, Currencies.Symbol CurrencySymbol, ST.Code StoreCode  FROM Details LEFT JOIN Products ON Details.ProductID = Products.ID LEFT JOIN Barcodes ON Details.BarcodeID = Barcodes.ID LEFT JOIN Lookups ON (Details.UnitID = Lookups.ID) LEFT JOIN Currencies ON (Details.CurrencyID = Currencies.ID) LEFT JOIN Stores ST ON Details.StoreID = ST.ID WHERE Details.OperationID = ?";
            SqlCeCommand_Details.Parameters.Add("OperationID", SqlDbType.Int, 4);

            // Details DeleteCommand
            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_Details = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_Details.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_Details.CommandText = "DELETE Details WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_Details.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeDataAdapter_Details.SelectCommand = SqlCeCommand_Details;
            // Details needs only a delete command, because lines are removed when
            // cbDeleteAfterSynchronization is checked but are never updated in place.
            SqlCeDataAdapter_Details.DeleteCommand = SqlCeCommand_SqlCeDataAdapter_Details;

            


            // Serials SelectCommand
            SqlCeCommand SqlCeCommand_Serials = new SqlCeCommand();
            SqlCeCommand_Serials.Connection = frmMain.DBConnection;
            // Serials are reached through SerialDetails, which holds one link row per serial on a
            // line; DetailID and the link's State (as DetailState) come along with each serial.
            // The LEFT JOIN keeps a link row even when its Serials row cannot be matched.
            SqlCeCommand_Serials.CommandText = "SELECT Serials.*, SerialDetails.DetailID, SerialDetails.State DetailState FROM SerialDetails LEFT JOIN Serials ON SerialDetails.SerialID = Serials.ID WHERE SerialDetails.DetailID = ?";
            SqlCeCommand_Serials.Parameters.Add("DetailID", SqlDbType.Int, 4);

            // Serials has only a select command: serials are loaded to be sent with the batch, and
            // no branch here changes or deletes them.
            SqlCeDataAdapter_Serials.SelectCommand = SqlCeCommand_Serials;
            SqlCeCommand SqlCeCommand_Cashes = new SqlCeCommand();
            SqlCeCommand_Cashes.Connection = frmMain.DBConnection;
            string strCashCode = "";
            string strCashName = "";
            int intCashID = -1;
            // The default cash is read once. Its name is used only if the Cashes row exists;
            // otherwise intCashID stays -1 and the name stays empty, and those values go into
            // every CurrentDT row loaded below.
            SqlCeCommand_Cashes.CommandText = "SELECT CASHES.CODE, CASHES.NAME FROM CASHES WHERE (ID = ?)";
            SqlCeCommand_Cashes.Parameters.Add("@ID", SqlDbType.Int, 4);
            SqlCeCommand_Cashes.Parameters["@ID"].Value = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            SqlCeDataReader reader3 = SqlCeCommand_Cashes.ExecuteReader();
            if (reader3.Read())
            {
                strCashCode = reader3.GetString(0);
                strCashName = reader3.GetString(1);
                // intCashID reads the setting again rather than a column of the row, so it equals
                // the query parameter.
                intCashID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            }
            reader3.Dispose();
            SqlCeCommand_Cashes.Dispose();
            reader3 = null;
            SqlCeCommand_Cashes = null;

            // CurrentMT SelectCommand
            SqlCeCommand SqlCeCommand_CurrentMT = new SqlCeCommand();
            SqlCeCommand_CurrentMT.Connection = frmMain.DBConnection;
            // Collection header by its own ID. On this path a header is loaded only for an
            // operation whose RevenueID points at it.
            SqlCeCommand_CurrentMT.CommandText = "SELECT CurrentMT.*, Customers.Code CustomerCode, Customers.Name CustomerName, Sellers.NameSurname SellerName FROM CurrentMT LEFT JOIN Customers ON CurrentMT.CustomerID = Customers.ID LEFT JOIN Sellers ON CurrentMT.SellerID=Sellers.ID WHERE (CurrentMT.ID = ?)";
            SqlCeCommand_CurrentMT.Parameters.Add("ID", SqlDbType.Int, 4);

            // CurrentMT UpdateCommand
            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_CurrentMT = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.CommandText = "UPDATE CurrentMT SET  Synchronized = ?,  DocumentNo = ? WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_CurrentMT2 = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.CommandText = "DELETE CurrentMT WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeDataAdapter_CurrentMT.SelectCommand = SqlCeCommand_CurrentMT;
            SqlCeDataAdapter_CurrentMT.UpdateCommand = SqlCeCommand_SqlCeDataAdapter_CurrentMT;
            SqlCeDataAdapter_CurrentMT.DeleteCommand = SqlCeCommand_SqlCeDataAdapter_CurrentMT2;



            // CurrentDT SelectCommand
            SqlCeCommand SqlCeCommand_CurrentDT = new SqlCeCommand();
            SqlCeCommand_CurrentDT.Connection = frmMain.DBConnection;
            // The cash ID and name are written into the SQL text as constants, so every CurrentDT
            // row has CashID and CashName columns. Doubling single quotes keeps a name such as
            // Main's inside the literal, where it becomes 'Main''s'. intCashID is an int and needs
            // no quoting.
            SqlCeCommand_CurrentDT.CommandText = "SELECT CurrentDT.*, Currencies.Symbol CurrencySymbol, Banks.AccountNo, Banks.Name BankName, " + intCashID + " CashID, '"  + strCashName.Replace("'", "''") + "' CashName FROM CurrentDT LEFT JOIN Currencies ON (CurrentDT.CurrencyID = Currencies.ID) LEFT JOIN Banks ON (CurrentDT.BankID = Banks.ID) WHERE CurrentDT.CurrentID = ?";
            SqlCeCommand_CurrentDT.Parameters.Add("CurrentID", SqlDbType.Int, 4);


            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_CurrentDT = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.CommandText = "DELETE CurrentDT WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeDataAdapter_CurrentDT.SelectCommand = SqlCeCommand_CurrentDT;
            // CurrentDT gets only a delete command: lines are never rewritten, and a collection's
            // Synchronized flag lives on its CurrentMT header.
            SqlCeDataAdapter_CurrentDT.DeleteCommand = SqlCeCommand_SqlCeDataAdapter_CurrentDT;


            // Operation Fill
            SqlCeDataAdapter_Operations.SelectCommand.Parameters["ID"].Value = -1;
            // This first fill, with -1, only gives ds an Operations table whose columns the later
            // per-ID fills reuse and which the batch loop can clear by name.
            SqlCeDataAdapter_Operations.Fill(ds, "Operations");
            DataTable dt4 = ds.Tables["Operations"];
            DataColumn[] col4 = new DataColumn[1];
            col4[0] = ds.Tables["Operations"].Columns["ID"];
            // With ID as the primary key, a fill that returns an ID already in the table refreshes
            // that row instead of adding a second one. The other tables have no key and simply
            // append.
            dt4.PrimaryKey = col4;
            // Details Fill
            SqlCeDataAdapter_Details.SelectCommand.Parameters["OperationID"].Value = -1;
            // Details, Serials, CurrentMT and CurrentDT get their tables the same way, so
            // ds.Tables[name] is never null later, even when a batch loads no rows of that kind.
            SqlCeDataAdapter_Details.Fill(ds, "Details");

            // Serials Fill
            SqlCeDataAdapter_Serials.SelectCommand.Parameters["DetailID"].Value = -1;
            SqlCeDataAdapter_Serials.Fill(ds, "Serials");

            // CurrentMT Fill
            SqlCeDataAdapter_CurrentMT.SelectCommand.Parameters["ID"].Value = -1;
            SqlCeDataAdapter_CurrentMT.Fill(ds, "CurrentMT");

            // CurrentDT Fill
            SqlCeDataAdapter_CurrentDT.SelectCommand.Parameters["CurrentID"].Value = -1;
            SqlCeDataAdapter_CurrentDT.Fill(ds, "CurrentDT");


            SqlCeCommand cmdOp = new SqlCeCommand();
            SqlCeCommand cmd = new SqlCeCommand();
            cmdOp.Connection = frmMain.DBConnection;
            // All candidates are chosen up front: every operation of the requested type still
            // flagged ostNotSynchronized. A document marked synchronized by an earlier run is
            // therefore not picked again.
            cmdOp.CommandText = "SELECT ID FROM Operations WHERE (Operations.OperationType = ?) AND (Operations.Synchronized = ?)";
            cmdOp.Parameters.Add("OperationType", SqlDbType.Int, 4);
            cmdOp.Parameters.Add("Synchronized", SqlDbType.TinyInt, 1);
            cmdOp.Parameters["OperationType"].Value = IWOType;
            cmdOp.Parameters["Synchronized"].Value = OperationSynchronizationType.ostNotSynchronized;


            // This reader stays open for the whole method and is closed only in the cleanup at the
            // end.
            SqlCeDataReader reader = cmdOp.ExecuteReader();


            int i;
            int max;
            bool boolContinue;
            bool boolFinished;
            string strName;
            // IDs are held as strings and consumed from the front (IDs[0], then Delete(0)), so
            // documents go out in the order the reader returned them.
            TStringList IDs = new TStringList();
            while (reader.Read())
            {
                IDs.Add(Convert.ToString(reader.GetInt32(0)));
            }

            // Batch size: the inner loop admits an operation while i <= max, so a batch holds max
            // + 1 documents, which is 51 with cbSendAll checked and 3 otherwise. For example, with
            // max 2, i goes from 0 to 1, 1 to 2 and 2 to 3; then 3 <= 2 fails and the batch closes
            // with three IDs.
            if (cbSendAll.Checked)
                max = 50;
            else
                max = 2;
            // Each pass of this loop handles one batch. ds is reused, so all five tables are
            // emptied first; otherwise rows of the previous batch would be exported, sent or
            // marked again.
            do
            {
                boolFinished = false;
                i = 0;
                ds.Tables["Operations"].Rows.Clear();
                ds.Tables["Details"].Rows.Clear();
                ds.Tables["Serials"].Rows.Clear();
                ds.Tables["CurrentMT"].Rows.Clear();
                ds.Tables["CurrentDT"].Rows.Clear();

                do
                {
                    // Either limit ends the batch. When the list is already empty the batch stays
                    // empty, and the steps below find no rows.
                    if ((IDs.Count > 0) && (i <= max))
                    {
                        i++;
                        SqlCeDataAdapter_Operations.SelectCommand.Parameters["ID"].Value = Convert.ToInt32(IDs[0]);
                        // Each fill appends one header to Operations. The ID is then dropped from
                        // the list, so no later batch loads it again.
                        SqlCeDataAdapter_Operations.Fill(ds, "Operations");
                        IDs.Delete(0);
                    }
                    else
                        boolFinished = true;
                } while (boolFinished == false);
                // The outer loop ends after the batch that drained the list. If no operation
                // matched at all, it still runs once with empty tables and reports a count of 0.
                boolContinue = (IDs.Count == 0);
                strName = "";
                // strName, the document kind, is used only in the final count message. Types not
                // listed here leave it empty and show no start message.
                switch (IWOType)
                {
                    case OperationType.opPurchaseInvoice:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Alış Faturaları aktarılıyor...");
                        break;
                    case OperationType.opPurchaseInvoiceReturn:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Alış İade Faturaları aktarılıyor...");
                        break;
                    case OperationType.opSalesInvoice:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Satış Faturaları aktarılıyor...");
                        break;
                    case OperationType.opRetailInvoice:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Perakende Faturaları aktarılıyor...");
                        break;
                    case OperationType.opSalesInvoiceReturn:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Satış İade Faturaları aktarılıyor...");
                        break;
                    case OperationType.opArrestedPurchaseInvoice:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Tevkifatlı Alış Faturaları aktarılıyor...");
                        break;
                    case OperationType.opArrestedSalesInvoice:
                        strName = "Fatura";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Tevkifatlı Satış Faturaları aktarılıyor...");
                        break;
                    case OperationType.opPurchaseWayBill:
                        strName = "İrsaliye";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Alış İrsaliyeleri aktarılıyor...");
                        break;
                    case OperationType.opPurchaseWayBillReturn:
                        strName = "İrsaliye";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Alış İade İrsaliyeleri aktarılıyor...");
                        break;
                    case OperationType.opSalesWayBill:
                        strName = "İrsaliye";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Satış İrsaliyeleri aktarılıyor...");
                        break;
                    case OperationType.opSalesWayBillReturn:
                        strName = "İrsaliye";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Satış İade İrsaliyeleri aktarılıyor...");
                        break;
                    case OperationType.opPurchaseOrder:
                        strName = "Sipariş";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Alış Siparişleri aktarılıyor...");
                        break;
                    case OperationType.opSalesOrder:
                        strName = "Sipariş";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Satış Siparişleri aktarılıyor...");
                        break;
                    case OperationType.opShippingSell:
                        strName = "Sevkiyat";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Sevkiyat fişleri aktarılıyor...");
                        break;
                    case OperationType.opShippingBuy:
                        strName = "Mal Kabul";
                        AddToStatus(DateTime.Now.ToLongTimeString() + " - Mal Kabul fişleri aktarılıyor...");
                        break;
                }
                // With cbSyncWaybillToConsigned, purchase and sales waybills get a second start
                // message and the consigned name. The actual type change is applied per row in the
                // web branch below. The setting is read again for every batch.
                bool cbSyncWaybillToConsigned = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbSyncWaybillToConsigned", "False"));
                if (cbSyncWaybillToConsigned)
                {
                    switch (IWOType)
                    {
                        case OperationType.opPurchaseWayBill:
                            strName = "Konsinye İrsaliye";
                            AddToStatus(DateTime.Now.ToLongTimeString() + " - Konsinye Alış İrsaliyeleri aktarılıyor...");
                            break;
                        case OperationType.opSalesWayBill:
                            strName = "Konsinye İrsaliye";
                            AddToStatus(DateTime.Now.ToLongTimeString() + " - Konsinye Satış İrsaliyeleri aktarılıyor...");
                            break;
                    }
                }

                double dblPrice = 0;
                double dblPriceDoc = 0;
                double dblPriceTrn = 0;
                double dblPriceDocTrn = 0;
                double dblCurrentCurrencyValue = 0;

                string strProductType = "";

                string strST;

                // Delivery address override: when an operation names an AddressCode, the matching
                // Addresses row of its customer replaces the customer's default address columns
                // and fills Part. Only non-null columns overwrite, so a null City keeps the
                // customer's city. If several rows match, the last one read wins.
                foreach (DataRow dr in ds.Tables["Operations"].Rows)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(dr["AddressCode"])))
                    {
                        SqlCeCommand SqlCeCommand_Address = new SqlCeCommand();
                        SqlCeCommand_Address.Connection = frmMain.DBConnection;
                        SqlCeCommand_Address.CommandText = "SELECT Address1, Address2, Country, City, County, Part FROM Addresses WHERE CustomerID=? and Code=?";
                        SqlCeCommand_Address.Parameters.Add("@CustomerID", SqlDbType.Int);
                        SqlCeCommand_Address.Parameters.Add("@Code", SqlDbType.NVarChar, 20);
                        // Convert.ToInt32 throws on DBNull, so an operation that carries an
                        // address code must also carry a CustomerID.
                        SqlCeCommand_Address.Parameters["@CustomerID"].Value = Convert.ToInt32(dr["CustomerID"]);
                        SqlCeCommand_Address.Parameters["@Code"].Value = Convert.ToString(dr["AddressCode"]);
                        ArrayList SearchAttributes = new ArrayList();
                        SqlCeDataReader reader4 = SqlCeCommand_Address.ExecuteReader();
                        while (reader4.Read())
                        {
                            if (!reader4.IsDBNull(0))
                                dr["Address1"] = reader4.GetString(0);
                            if (!reader4.IsDBNull(1))
                                dr["Address2"] = reader4.GetString(1);
                            if (!reader4.IsDBNull(2))
                                dr["Country"] = reader4.GetString(2);
                            if (!reader4.IsDBNull(3))
                                dr["City"] = reader4.GetString(3);
                            if (!reader4.IsDBNull(4))
                                dr["County"] = reader4.GetString(4);
                            if (!reader4.IsDBNull(5))
                                dr["Part"] = reader4.GetString(5);
                        }
                        reader4.Close();
                        reader4.Dispose();
                        SqlCeCommand_Address.Dispose();
                    }
                }
                // ToFile path: each header is written or marked in turn, and its lines are loaded
                // one operation at a time. Serials and linked collections are not loaded on this
                // path.
                if (ToFile)
                {
                    string strPath = "";
                    char c = '\\';
                    // The folder is made to end in a backslash before file names are appended; for
                    // example, \Export becomes \Export\. A folder already ending in one is left as
                    // is.
                    strPath = AppSettings.ReadSettingValue("Configuration", "ExportFolder", @"\My Documents\");
                    if (strPath.Length > 0)
                        if (strPath[strPath.Length - 1] != c)
                            strPath += c;

                    // The progress bar counts only this batch's headers and restarts at 0 for
                    // every batch.
                    pbStatus.Value = 0;
                    pbStatus.Minimum = 0;
                    pbStatus.Maximum = ds.Tables["Operations"].Rows.Count;

                    foreach (DataRow dr in ds.Tables["Operations"].Rows)
                    {
                        // Details has no key, so this fill appends. The table is cleared after
                        // each operation, so the XML and the delete loop see only this operation's
                        // lines.
                        SqlCeDataAdapter_Details.SelectCommand.Parameters["OperationID"].Value = dr["ID"];
                        SqlCeDataAdapter_Details.Fill(ds, "Details");

                        if (!DeleteMarkRows)
                        {
                            // One file is written per operation, named after DocumentNo.
                            // FileMode.Create replaces an existing file of that name, so two
                            // documents with the same number leave only the later one.
                            System.IO.FileStream fsOp = new System.IO.FileStream((strPath + Convert.ToString(dr["DocumentNo"]) + ".xml"), FileMode.Create, FileAccess.Write);
                            XmlTextWriter wrtOp = new XmlTextWriter(fsOp, Encoding.UTF8);
                            wrtOp.WriteStartElement("Fis");
                            DateTime dtFicheDateTime = Convert.ToDateTime(dr["CreationDate"]);
                            double dblOADate = myGetOADate(dtFicheDateTime);
                            NumberFormatInfo numberFormat = null;
                            CultureInfo uiCulture = CultureInfo.CurrentUICulture;
                            // numberFormat is a copy of the UI culture's number format, used only
                            // for its decimal separator in the fallback below.
                            numberFormat = (NumberFormatInfo)uiCulture.NumberFormat.Clone();
                            string strDateInt = "";
                            string strTimeInt = "";
                            // CreationDate becomes an OA date printed as text and is split at its
                            // first non-digit. For example, 45000.75 gives FISTAR 45000 and
                            // FISSAAT 0.75 with a point separator. A time of exactly midnight
                            // prints as 45000 with no separator, so the fallback appends the
                            // separator and 0, giving FISSAAT 0.0.
                            string strDate = Convert.ToString(dblOADate);
                            string strSep = FindSeparator(strDate);
                            if (strSep == "")
                            {
                                strSep = numberFormat.NumberDecimalSeparator;
                                strDate = strDate + numberFormat.NumberDecimalSeparator + "0";
                            }
                            strDateInt = strDate.Substring(0, strDate.IndexOf(strSep));
                            // The time part keeps the separator it was split on: "0" plus ",75"
                            // gives "0,75" in a culture that prints commas.
                            strTimeInt = "0" + strDate.Remove(0, strDate.IndexOf(strSep));
                            // OWNERID is chosen by document group: orders, waybills and invoices
                            // each get a fixed value. Shipping and goods-receipt types match no
                            // case and get no OWNERID element at all.
                            switch (IWOType)
                            {
                                case OperationType.opPurchaseOrder:
                                case OperationType.opSalesOrder:
                                    WriteXmlElement(wrtOp, "OWNERID", "12500");
                                    break;
                                case OperationType.opPurchaseWayBill:
                                case OperationType.opSalesWayBill:
                                case OperationType.opPurchaseWayBillReturn:
                                case OperationType.opSalesWayBillReturn:
                                    WriteXmlElement(wrtOp, "OWNERID", "12600");
                                    break;
                                case OperationType.opPurchaseInvoice:
                                case OperationType.opSalesInvoice:
                                case OperationType.opPurchaseInvoiceReturn:
                                case OperationType.opSalesInvoiceReturn:
                                case OperationType.opRetailInvoice:
                                case OperationType.opArrestedSalesInvoice:
                                case OperationType.opArrestedPurchaseInvoice:
                                    WriteXmlElement(wrtOp, "OWNERID", "12700");
                                    break;
                            }
                            // Header elements. The address values are those of the override above
                            // when an address code matched. POSTAKODU is always written empty, and
                            // PLASIYERID carries frmMain's active seller name rather than the
                            // row's SellerName.
                            WriteXmlElement(wrtOp, "FISNO", Convert.ToString(dr["DocumentNo"]));
                            WriteXmlElement(wrtOp, "CARIID", Convert.ToString(dr["CustomerCode"]));
                            WriteXmlElement(wrtOp, "CARIADI", Convert.ToString(dr["CustomerName"]));
                            WriteXmlElement(wrtOp, "ADRES1", Convert.ToString(dr["Address1"]));
                            WriteXmlElement(wrtOp, "ADRES2", Convert.ToString(dr["Address2"]));
                            WriteXmlElement(wrtOp, "ILCE", Convert.ToString(dr["County"]));
                            WriteXmlElement(wrtOp, "SEHIR", Convert.ToString(dr["City"]));
                            WriteXmlElement(wrtOp, "ULKE", Convert.ToString(dr["Country"]));
                            WriteXmlElement(wrtOp, "POSTAKODU", "");
                            WriteXmlElement(wrtOp, "VERGIDAIRESI", Convert.ToString(dr["TaxOffice"]));
                            WriteXmlElement(wrtOp, "VERGINO", Convert.ToString(dr["TaxNumber"]));
                            WriteXmlElement(wrtOp, "PLASIYERID", frmMain.ActiveSellerName);
                            WriteXmlElement(wrtOp, "KDVDAHIL", Convert.ToString(dr["VatState"]));
                            WriteXmlElement(wrtOp, "FISTAR", strDateInt);
                            WriteXmlElement(wrtOp, "FISSAAT", strTimeInt);
                            WriteXmlElement(wrtOp, "ISKORAN1", Convert.ToString(dr["DiscountRate1"]));
                            WriteXmlElement(wrtOp, "ISKORAN2", Convert.ToString(dr["DiscountRate2"]));
                            WriteXmlElement(wrtOp, "ISKTUTAR1", Convert.ToString(dr["DiscountTotal1"]));
                            WriteXmlElement(wrtOp, "ISKTUTAR2", Convert.ToString(dr["DiscountTotal2"]));
                            WriteXmlElement(wrtOp, "KURVALUE", Convert.ToString(dr["CurrentCurrencyValue"]));
                            WriteXmlElement(wrtOp, "DOVIZID", Convert.ToString(dr["CurrentCurrencySymbol"]));
                            // Satirlar wraps one Satir per row now in Details, which at this point
                            // holds only this operation's lines.
                            wrtOp.WriteStartElement("Satirlar");
                            foreach (DataRow dr1 in ds.Tables["Details"].Rows)
                            {
                                wrtOp.WriteStartElement("Satir");
                                // Product type 0 is written as S and type 1 as H.
                                if (Convert.ToInt32(dr1["ProductType"]) == 0)
                                    strProductType = "S";
                                if (Convert.ToInt32(dr1["ProductType"]) == 1)
                                    strProductType = "H";

                                // Prices are written twice: in local currency (FIYAT, TUTAR) and
                                // in the line's own currency (DFIYAT, DTUTAR). A local-currency
                                // line copies Price and Total into both. A foreign line converts
                                // with LocalCurrencyValue and rebuilds both totals from Quantity.
                                // For example, Price 10, rate 30 and Quantity 2 give FIYAT 300,
                                // DFIYAT 10, TUTAR 600 and DTUTAR 20, so the stored Total plays no
                                // part.
                                if (Convert.ToInt32(dr1["CurrencyID"]) == frmMain.LocalCurrencyID)
                                {
                                    dblPrice = Convert.ToDouble(dr1["Price"]);
                                    dblPriceDoc = Convert.ToDouble(dr1["Price"]);
                                    dblPriceTrn = Convert.ToDouble(dr1["Total"]);
                                    dblPriceDocTrn = Convert.ToDouble(dr1["Total"]);
                                    dblCurrentCurrencyValue = 1;
                                }
                                else
                                {
                                    dblPrice = (Convert.ToDouble(dr1["Price"]) * Convert.ToDouble(dr1["LocalCurrencyValue"]));
                                    dblPriceDoc = Convert.ToDouble(dr1["Price"]);
                                    dblPriceTrn = dblPrice * Convert.ToDouble(dr1["Quantity"]);
                                    dblPriceDocTrn = dblPriceDoc * Convert.ToDouble(dr1["Quantity"]);
                                }
                                strST = "";
                                // DEPOKOD comes from the line's own StoreID, so the lines of one
                                // document can name different stores. The value is used only when
                                // DB.ExecuteScalar returns something other than null or DBNull;
                                // otherwise DEPOKOD is written empty.
                                object dummy = DB.ExecuteScalar("Select Code from Stores Where ID = " + (Convert.ToString(dr1["StoreID"])));
                                if (dummy != null)
                                    if (dummy != DBNull.Value)
                                        strST = Convert.ToString(dummy);

                                WriteXmlElement(wrtOp, "KARTTIPI", strProductType);
                                WriteXmlElement(wrtOp, "STOKKOD", Convert.ToString(dr1["Code"]));
                                WriteXmlElement(wrtOp, "BARKOD", Convert.ToString(dr1["Barcode"]));
                                WriteXmlElement(wrtOp, "STOKADI", Convert.ToString(dr1["Name"]));
                                WriteXmlElement(wrtOp, "MIKTAR", Convert.ToString(dr1["Quantity"]));
                                WriteXmlElement(wrtOp, "BIRIMKOD", Convert.ToString(dr1["UnitCode"]));
                                WriteXmlElement(wrtOp, "FIYAT", Convert.ToString(dblPrice));
                                WriteXmlElement(wrtOp, "DFIYAT", Convert.ToString(dblPriceDoc));
                                WriteXmlElement(wrtOp, "SEMBOL", Convert.ToString(dr1["CurrencySymbol"]));
                                WriteXmlElement(wrtOp, "KUR_YEREL", Convert.ToString(dr1["LocalCurrencyValue"]));
                                WriteXmlElement(wrtOp, "DTUTAR", Convert.ToString(dblPriceDocTrn));
                                WriteXmlElement(wrtOp, "TUTAR", Convert.ToString(dblPriceTrn));
                                WriteXmlElement(wrtOp, "VADE_TARIHI", "");
                                WriteXmlElement(wrtOp, "KDVORANI", Convert.ToString(dr1["VATRate"]));
                                WriteXmlElement(wrtOp, "KDVTUTARI", Convert.ToString(dr1["VATTotal"]));
                                WriteXmlElement(wrtOp, "ISKONTO1", Convert.ToString(dr1["DiscountRate1"]));
                                WriteXmlElement(wrtOp, "ISKONTO1TUTAR", Convert.ToString(dr1["DiscountTotal1"]));
                                WriteXmlElement(wrtOp, "ISKONTO2", Convert.ToString(dr1["DiscountRate2"]));
                                WriteXmlElement(wrtOp, "ISKONTO2TUTAR", Convert.ToString(dr1["DiscountTotal2"]));
                                WriteXmlElement(wrtOp, "ISKONTO3", Convert.ToString(dr1["DiscountRate3"]));
                                WriteXmlElement(wrtOp, "ISKONTO3TUTAR", Convert.ToString(dr1["DiscountTotal3"]));
                                WriteXmlElement(wrtOp, "ISKONTO4", Convert.ToString(dr1["DiscountRate4"]));
                                WriteXmlElement(wrtOp, "ISKONTO4TUTAR", Convert.ToString(dr1["DiscountTotal4"]));
                                WriteXmlElement(wrtOp, "ISKONTO5", Convert.ToString(dr1["DiscountRate5"]));
                                WriteXmlElement(wrtOp, "ISKONTO5TUTAR", Convert.ToString(dr1["DiscountTotal5"]));
                                WriteXmlElement(wrtOp, "DEPOKOD", strST);
                                // This closes Satir. The two closes after the loop end Satirlar
                                // and Fis, and Flush before Close pushes the buffered XML into the
                                // file stream.
                                wrtOp.WriteEndElement();
                            }
                            wrtOp.WriteEndElement();
                            wrtOp.WriteEndElement();
                            wrtOp.Flush();
                            wrtOp.Close();
                            fsOp.Close();
                        }
                        // Marking on the ToFile path consults no ConflictDT. Every operation of
                        // the batch is marked synchronized and, with cbDeleteAfterSynchronization,
                        // also deleted together with its lines.
                        if (DeleteMarkRows)
                        {
                            dr["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                            if (cbDeleteAfterSynchronization.Checked)
                            {
                                foreach (DataRow dr1 in ds.Tables["Details"].Rows)
                                {
                                    // Delete only flags a loaded row. The Details adapter's Update
                                    // then runs DELETE for each flagged line by its ID, before the
                                    // header row itself is flagged.
                                    dr1.Delete();
                                }
                                SqlCeDataAdapter_Details.Update(ds, "Details");
                                dr.Delete();
                            }
                        }
                        // Clearing the lines here keeps the next operation's fill from stacking
                        // onto this one's.
                        ds.Tables["Details"].Rows.Clear();
                        intCount++;
                        pbStatus.Value += 1;
                    }
                    // One Update writes every header of the batch: UPDATE for the marked ones and
                    // DELETE for the deleted ones, whose lines are already gone.
                    if (DeleteMarkRows)
                        SqlCeDataAdapter_Operations.Update(ds, "Operations");
                }
                else
                {
                    int cnt;
                    int intStoreInID_1 = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "ReturnStoreID", "-1"));
                    // Web path: each header of the batch gets its lines, the serials of those
                    // lines and any linked collection loaded into ds. The whole DataSet then goes
                    // out in a single SetIWO call.
                    pbStatus.Value = 0;
                    pbStatus.Minimum = 0;
                    pbStatus.Maximum = ds.Tables["Operations"].Rows.Count;
                    foreach (DataRow dr in ds.Tables["Operations"].Rows)
                    {
                        // cnt marks where this operation's lines begin in Details, which
                        // accumulates across the batch, and only rows from cnt onward get their
                        // serials loaded. For example, with two lines already loaded and three
                        // added by this fill, serials are fetched for rows 2 to 4.
                        cnt = ds.Tables["Details"].Rows.Count;

                        if (cbSyncWaybillToConsigned)
                        {
                            // With the consigned setting on, waybills are sent as consigned waybills.
                            // Only the in-memory row changes; the Operations update command does
                            // not write OperationType back.
                            if (Convert.ToInt32(dr["OperationType"]) == (int)OperationType.opPurchaseWayBill)
                                dr["OperationType"] = (int)OperationType.opPurchaseConsignedWayBill;
                            if (Convert.ToInt32(dr["OperationType"]) == (int)OperationType.opSalesWayBill)
                                dr["OperationType"] = (int)OperationType.opSalesConsignedWayBill;
                        }

                        SqlCeDataAdapter_Details.SelectCommand.Parameters["OperationID"].Value = dr["ID"];
                        SqlCeDataAdapter_Details.Fill(ds, "Details");
                        if (ds.Tables["Details"].Rows.Count > cnt)
                        {
                            for (int j = cnt; j < ds.Tables["Details"].Rows.Count; j++)
                            {
                                SqlCeDataAdapter_Serials.SelectCommand.Parameters["DetailID"].Value = Convert.ToInt32(ds.Tables["Details"].Rows[j]["ID"]);
                                SqlCeDataAdapter_Serials.Fill(ds, "Serials");
                            }
                        }

                        // A RevenueID of -1 means there is no linked collection. Otherwise its
                        // CurrentMT header and CurrentDT lines join the batch, so the server
                        // receives the collection together with the document. Convert.ToInt32
                        // throws on DBNull, so every header needs a RevenueID.
                        if (Convert.ToInt32(dr["RevenueID"]) > -1)
                        {
                            SqlCeDataAdapter_CurrentMT.SelectCommand.Parameters["ID"].Value = dr["RevenueID"];
                            SqlCeDataAdapter_CurrentMT.Fill(ds, "CurrentMT");

                            SqlCeDataAdapter_CurrentDT.SelectCommand.Parameters["CurrentID"].Value = dr["RevenueID"];
                            SqlCeDataAdapter_CurrentDT.Fill(ds, "CurrentDT");
                        }

                        intCount++;
                        pbStatus.Value += 1;
                    }
                    DataSet ds1 = null;
                    // Nothing is sent or marked unless the batch has at least one header and at
                    // least one line in total. A batch of headers without any lines stays
                    // unsynchronized.
                    if (ds.Tables["Operations"].Rows.Count > 0 && ds.Tables["Details"].Rows.Count > 0)
                    {
                        // In a marking call this block is skipped and ds1 stays null. What gets
                        // marked is then decided only by ExceptionFlag and by the ConflictDT rows
                        // left by earlier sending calls.
                        if (!DeleteMarkRows)
                        {
                            try
                            {
                                // Sales invoice returns and sales waybill returns are sent with
                                // the return store's code; every other type is sent with the
                                // default store's code.
                                switch (IWOType)
                                {
                                    case OperationType.opSalesInvoiceReturn:
                                    case OperationType.opSalesWayBillReturn:
                                        ds1 = frmMain.ByteWS.SetIWO(frmMain.WebServicePass, DBName, ds, frmMain.ActiveUserID, (int)IWOType, strStoreInCode, frmMain.LocalCurrencyID, frmMain.ActiveSellerID,
                                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True")), -1,
                                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDoc", "False")),
                                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False")));
                                        break;
                                    default:
                                        ds1 = frmMain.ByteWS.SetIWO(frmMain.WebServicePass, DBName, ds, frmMain.ActiveUserID, (int)IWOType, strStoreOutCode, frmMain.LocalCurrencyID, frmMain.ActiveSellerID,
                                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True")), -1,
                                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDoc", "False")),
                                            Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False")));
                                        break;
                                }
                            }
                            catch (System.Net.WebException we)
                            {
                                // Only WebException is caught. The message collects the exception
                                // text, status and inner exception and, for an HTTP reply, the
                                // numeric and named status code with its description. Any other
                                // exception leaves this method.
                                StringBuilder msgError = new StringBuilder();
                                msgError.Append(string.Format("Messsage: {0}", we.Message));
                                msgError.Append("\n");
                                msgError.Append("Status: " + we.Status);
                                msgError.Append("\n");
                                if (null != we.InnerException)
                                {
                                    msgError.Append("InnerException: " + we.InnerException.ToString());
                                    msgError.Append("\n");
                                }
                                // Get HttpWebResponse so that you can check the HTTP status code.
                                System.Net.HttpWebResponse httpResponse = we.Response as System.Net.HttpWebResponse;
                                if (null != httpResponse)
                                {
                                    System.Net.HttpStatusCode statuscode = httpResponse.StatusCode;
                                    // For example, a 500 reply adds "500-InternalServerError"
                                    // followed directly by the status description.
                                    String msgStatusCode = ((int)statuscode) + "-" + statuscode + httpResponse.StatusDescription;
                                    msgError.Append(msgStatusCode);
                                    msgError.Append("\n");
                                    // The response is closed here because its body is never read.
                                    httpResponse.Close();
                                }
                                // ExceptionFlag is a form field. This method only ever sets it, so
                                // once raised it also blocks marking in later calls until other
                                // code clears it.
                                ExceptionFlag = true;
                                MessageBox.Show(msgError.ToString());
                            }
                            // The server's Result table lists IDs it did not accept. Each one is
                            // subtracted from the count and stored in ConflictDT under this
                            // document type, where the marking pass looks it up. For example, a
                            // batch of 3 with one Result row adds only 2 to the count.
                            if (ds1 != null && ds1.Tables.IndexOf("Result") > -1)
                            {
                                intCount = intCount - ds1.Tables["Result"].Rows.Count;
                                foreach (DataRow dr in ds1.Tables["Result"].Rows)
                                {
                                    DataRow drc = ConflictDT.NewRow();
                                    drc["PartID"] = Convert.ToInt32(IWOType);
                                    drc["ID"] = Convert.ToInt32(dr["ID"]);
                                    ConflictDT.Rows.Add(drc);
                                }
                            }
                            // A non-empty Message table from the server also counts as failure,
                            // but it is checked only when no WebException has already raised the
                            // flag.
                            if (!ExceptionFlag && ds1 != null)
                                if (ds1.Tables.IndexOf("Message") > -1)
                                    ExceptionFlag = (ds1.Tables["Message"].Rows.Count > 0);
                        }
                        if (ExceptionFlag)
                        {
                            // Only the first Message row is shown. A server text containing
                            // "duplicate key" is replaced by a fixed Turkish notice before it is
                            // shown.
                            if (ds1 != null && ds1.Tables.IndexOf("Message") > -1 && ds1.Tables["Message"].Rows.Count > 0)
                            {
                                string endString = Convert.ToString(ds1.Tables["Message"].Rows[0]["Information"]);
                                if (endString.ToLower().IndexOf("duplicate key") > -1)
                                    endString = "Tahsilata bağlı fiş numarası mevcut!";
                                MessageBox.Show("EXP 1 : " + endString);
                            }
                        }
                        else
                        {
                            // Marking pass: each header not listed in ConflictDT under this type
                            // is either deleted together with its lines and linked collection, or
                            // marked synchronized along with its linked CurrentMT header. Headers
                            // in conflict keep ostNotSynchronized and are picked up again on the
                            // next run.
                            if (DeleteMarkRows)
                            {
                                foreach (DataRow dr in ds.Tables["Operations"].Rows)
                                {
                                    DataRow[] drFound = ConflictDT.Select("[PartID]=" + Convert.ToInt32(IWOType) + " and [ID]=" + Convert.ToInt32(dr["ID"]));
                                    if (drFound.Length == 0)
                                    {
                                        if (cbDeleteAfterSynchronization.Checked)
                                        {
                                            foreach (DataRow dr1 in ds.Tables["Details"].Rows)
                                            {
                                                // Details holds the lines of the whole batch, so
                                                // only the lines whose OperationID matches this
                                                // header are flagged.
                                                if (Convert.ToInt32(dr1["OperationID"]) == Convert.ToInt32(dr["ID"]))
                                                    dr1.Delete();
                                            }
                                            // The linked collection goes too: its CurrentMT header
                                            // is matched by ID and its CurrentDT lines by
                                            // CurrentID.
                                            if (Convert.ToInt32(dr["RevenueID"]) > -1)
                                            {
                                                foreach (DataRow dr1 in ds.Tables["CurrentMT"].Rows)
                                                {
                                                    if (Convert.ToInt32(dr1["ID"]) == Convert.ToInt32(dr["RevenueID"]))
                                                        dr1.Delete();
                                                }
                                                foreach (DataRow dr1 in ds.Tables["CurrentDT"].Rows)
                                                {
                                                    if (Convert.ToInt32(dr1["CurrentID"]) == Convert.ToInt32(dr["RevenueID"]))
                                                        dr1.Delete();
                                                }
                                            }
                                            dr.Delete();
                                        }
                                        else
                                        {
                                            // Without deletion only flags change. The linked
                                            // CurrentDT lines have no flag and stay as they are.
                                            dr["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                            if (Convert.ToInt32(dr["RevenueID"]) > -1)
                                            {
                                                foreach (DataRow dr1 in ds.Tables["CurrentMT"].Rows)
                                                {
                                                    if (Convert.ToInt32(dr1["ID"]) == Convert.ToInt32(dr["RevenueID"]))
                                                        dr1["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                                }
                                            }

                                        }
                                        // The line and collection adapters are updated after each
                                        // header, so line deletions reach the database before the
                                        // single Operations update that follows the loop. Update
                                        // accepts the rows it has written, so later calls in this
                                        // loop do not repeat them.
                                        SqlCeDataAdapter_Details.Update(ds, "Details");

                                        if (ds.Tables.IndexOf("CurrentMT") > -1)
                                            SqlCeDataAdapter_CurrentMT.Update(ds, "CurrentMT");
                                        if (ds.Tables.IndexOf("CurrentDT") > -1)
                                            SqlCeDataAdapter_CurrentDT.Update(ds, "CurrentDT");
                                    }
                                }
                                // Details is cleared once every operation of the batch has had
                                // its lines deleted. Their serials stay loaded.
                                ds.Tables["Details"].Rows.Clear();
                                // Headers go last, after their lines and collections, in one
                                // Update for the whole batch.
                                SqlCeDataAdapter_Operations.Update(ds, "Operations");
                            }
                        }
                    }
                }
            } while (boolContinue == false);
            // strName is the label set by the last batch. Every batch uses the same IWOType, so
            // the label is the same for all of them.
            if (DeleteMarkRows)
            {
                AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(intCount) + " adet " + strName + " işaretlendi/silindi!");
            }
            else
            {
                AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(intCount) + " adet " + strName + " aktarıldı!");
            }

            // After the ID reader is closed, each command and adapter built above and the DataSet
            // are disposed.
            reader.Close();
            reader = null;
            cmdOp.Dispose();
            cmdOp = null;
            SqlCeCommand_Operations.Dispose();
            SqlCeCommand_Operations = null;
            SqlCeCommand_SqlCeDataAdapter_Operations.Dispose();
            SqlCeCommand_SqlCeDataAdapter_Operations = null;
            SqlCeCommand_SqlCeDataAdapter_Operations2.Dispose();
            SqlCeCommand_SqlCeDataAdapter_Operations2 = null;
            SqlCeCommand_Details.Dispose();
            SqlCeCommand_Details = null;
            SqlCeCommand_SqlCeDataAdapter_Details.Dispose();
            SqlCeCommand_SqlCeDataAdapter_Details = null;
            SqlCeCommand_Serials.Dispose();
            SqlCeCommand_Serials = null;
            SqlCeCommand_CurrentMT.Dispose();
            SqlCeCommand_CurrentMT = null;
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Dispose();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT = null;
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.Dispose();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2 = null;
            SqlCeCommand_CurrentDT.Dispose();
            SqlCeCommand_CurrentDT = null;
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.Dispose();
            SqlCeCommand_SqlCeDataAdapter_CurrentDT = null;

            SqlCeDataAdapter_Operations.Dispose();
            SqlCeDataAdapter_Operations = null;
            SqlCeDataAdapter_Details.Dispose();
            SqlCeDataAdapter_Details = null;
            SqlCeDataAdapter_Serials.Dispose();
            SqlCeDataAdapter_Serials = null;
            SqlCeDataAdapter_CurrentMT.Dispose();
            SqlCeDataAdapter_CurrentMT = null;
            SqlCeDataAdapter_CurrentDT.Dispose();
            SqlCeDataAdapter_CurrentDT = null;

            ds.Dispose();
            ds = null;
        }
        #endregion

        #region Synchronize_RevenuePayment
        /// <summary>
        /// Sends, exports or marks the unsynchronized collections of one type (CurrentMT headers with
        /// their CurrentDT lines), the way Synchronize_Operation does for documents. A collection
        /// made on a document (OperationID other than -1) travels with that document through SetIWO
        /// and is left out here. The web pass sends them all in one SetRevenuePayment call: rows of
        /// the reply's Result table go to ConflictDT, and a Message row or a WebException sets
        /// ExceptionFlag. With DeleteMarkRows the same collections are marked synchronized, or
        /// deleted with their lines when cbDeleteAfterSynchronization is checked; conflicts are
        /// skipped. With ToFile each collection is written as &lt;DocumentNo&gt;.xml to the export folder.
        /// </summary>
        private void Synchronize_RevenuePayment(OperationType IWOType, bool ToFile, bool DeleteMarkRows)
        {
            // intCount counts headers handled, less those the server returns as conflicts.
            // intCashID stays -1 when the default cash row cannot be read.
            int intCount = 0;
            int intCashID = -1;
            string strCashName = "";
            string strStoreCode = "";

            DataSet ds = new DataSet();
            SqlCeDataAdapter SqlCeDataAdapter_CurrentMT = new SqlCeDataAdapter();
            SqlCeDataAdapter SqlCeDataAdapter_CurrentDT = new SqlCeDataAdapter();

            // The default cash goes with every line, as in Synchronize_Operation.
            SqlCeCommand SqlCeCommand_Cashes = new SqlCeCommand();
            SqlCeCommand_Cashes.Connection = frmMain.DBConnection;
            SqlCeCommand_Cashes.CommandText = "SELECT CASHES.CODE, CASHES.NAME FROM CASHES WHERE (ID = ?)";
            SqlCeCommand_Cashes.Parameters.Add("@ID", SqlDbType.Int, 4);
            SqlCeCommand_Cashes.Parameters["@ID"].Value = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            SqlCeDataReader reader3 = SqlCeCommand_Cashes.ExecuteReader();
            if (reader3.Read())
            {
                strCashName = reader3.GetString(1);
                intCashID = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            }
            reader3.Dispose();
            SqlCeCommand_Cashes.Dispose();

            // The store code sent with the collections is the default store's.
            SqlCeCommand cmd2 = new SqlCeCommand();
            cmd2.Connection = frmMain.DBConnection;
            cmd2.CommandText = "SELECT CODE FROM Stores WHERE ID=?";
            cmd2.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
            cmd2.Parameters["@ID"].Value = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"));
            // A store that does not exist yields an empty code, since Convert.ToString turns null
            // or DBNull into an empty string.
            strStoreCode = Convert.ToString(cmd2.ExecuteScalar());
            cmd2.Dispose();

            // CurrentMT SelectCommand
            SqlCeCommand SqlCeCommand_CurrentMT = new SqlCeCommand();
            SqlCeCommand_CurrentMT.Connection = frmMain.DBConnection;
            // Unlike the document path, one query loads every candidate header at once:
            // unsynchronized, of the requested type and with OperationID -1. They are handled in a
            // single pass with no batching.
            SqlCeCommand_CurrentMT.CommandText = "SELECT CurrentMT.*, Customers.Code CustomerCode, Customers.Name CustomerName, Users.UserName UsrName, Sellers.NameSurname SellerName FROM CurrentMT LEFT JOIN Customers ON CurrentMT.CustomerID = Customers.ID LEFT JOIN Users ON CurrentMT.LogUserID = Users.ID LEFT JOIN Sellers ON CurrentMT.SellerID=Sellers.ID WHERE (CurrentMT.OperationType = ?) AND (CurrentMT.Synchronized = ?) AND (CurrentMT.OperationID = -1)";
            SqlCeCommand_CurrentMT.Parameters.Add("OperationType", SqlDbType.Int, 4);
            SqlCeCommand_CurrentMT.Parameters.Add("Synchronized", SqlDbType.TinyInt, 1);

            // CurrentMT UpdateCommand
            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_CurrentMT = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Connection = frmMain.DBConnection;
            // As for documents, the update writes back only Synchronized and DocumentNo, keyed by
            // the ID as it was loaded.
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.CommandText = "UPDATE CurrentMT SET  Synchronized = ?,  DocumentNo = ? WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            // CurrentMT DeleteCommand
            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_CurrentMT2 = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.CommandText = "DELETE CurrentMT WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeDataAdapter_CurrentMT.SelectCommand = SqlCeCommand_CurrentMT;
            SqlCeDataAdapter_CurrentMT.UpdateCommand = SqlCeCommand_SqlCeDataAdapter_CurrentMT;
            SqlCeDataAdapter_CurrentMT.DeleteCommand = SqlCeCommand_SqlCeDataAdapter_CurrentMT2;

            // CurrentDT SelectCommand
            SqlCeCommand SqlCeCommand_CurrentDT = new SqlCeCommand();
            SqlCeCommand_CurrentDT.Connection = frmMain.DBConnection;
            // The cash ID and name are embedded as constant columns. Quotes in the name are
            // doubled so that the SQL literal stays closed.
            SqlCeCommand_CurrentDT.CommandText = "SELECT CurrentDT.*, Currencies.Symbol CurrencySymbol, Banks.AccountNo, Banks.Name BankName, " + intCashID + " CashID, '" + strCashName.Replace("'", "''") + "' CashName FROM CurrentDT LEFT JOIN Currencies ON (CurrentDT.CurrencyID = Currencies.ID) LEFT JOIN Banks ON (CurrentDT.BankID = Banks.ID) WHERE CurrentDT.CurrentID = ?";
            SqlCeCommand_CurrentDT.Parameters.Add("CurrentID", SqlDbType.Int, 4);

            // CurrentDT DeleteCommand
            SqlCeCommand SqlCeCommand_SqlCeDataAdapter_CurrentDT = new SqlCeCommand();
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.Connection = frmMain.DBConnection;
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.CommandText = "DELETE CurrentDT WHERE ID = ?";
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID").SourceVersion = DataRowVersion.Original;

            SqlCeDataAdapter_CurrentDT.SelectCommand = SqlCeCommand_CurrentDT;
            SqlCeDataAdapter_CurrentDT.DeleteCommand = SqlCeCommand_SqlCeDataAdapter_CurrentDT;

            // CurrentMT Fill
            SqlCeDataAdapter_CurrentMT.SelectCommand.Parameters["OperationType"].Value = IWOType;
            SqlCeDataAdapter_CurrentMT.SelectCommand.Parameters["Synchronized"].Value = OperationSynchronizationType.ostNotSynchronized;
            SqlCeDataAdapter_CurrentMT.Fill(ds, "CurrentMT");
            // ID becomes the primary key of CurrentMT, as Operations' ID does on the document
            // path.
            ds.Tables["CurrentMT"].PrimaryKey = new DataColumn[] { ds.Tables["CurrentMT"].Columns["ID"] };

            // CurrentDT Fill (-1 gives the empty table with its columns)
            SqlCeDataAdapter_CurrentDT.SelectCommand.Parameters["CurrentID"].Value = -1;
            SqlCeDataAdapter_CurrentDT.Fill(ds, "CurrentDT");

            // Any type other than opPayment is reported as collections in the start message.
            if (IWOType == OperationType.opPayment)
                AddToStatus(DateTime.Now.ToLongTimeString() + " - Ödemeler aktarılıyor...");
            else
                AddToStatus(DateTime.Now.ToLongTimeString() + " - Tahsilatlar aktarılıyor...");

            pbStatus.Value = 0;
            pbStatus.Minimum = 0;
            // The progress bar spans all headers, since they are handled in one pass.
            pbStatus.Maximum = ds.Tables["CurrentMT"].Rows.Count;

            if (ToFile)
            {
                char c = '\\';
                string strPath = AppSettings.ReadSettingValue("Configuration", "ExportFolder", @"\My Documents\");
                if (strPath.Length > 0)
                    if (strPath[strPath.Length - 1] != c)
                        strPath += c;

                foreach (DataRow dr in ds.Tables["CurrentMT"].Rows)
                {
                    // This header's lines are appended to CurrentDT and cleared again at the end
                    // of the iteration, so the file and the deletes see only this header's lines.
                    SqlCeDataAdapter_CurrentDT.SelectCommand.Parameters["CurrentID"].Value = dr["ID"];
                    SqlCeDataAdapter_CurrentDT.Fill(ds, "CurrentDT");

                    if (!DeleteMarkRows)
                    {
                        // FileMode.Create replaces any earlier file of the same DocumentNo in the
                        // export folder.
                        System.IO.FileStream fsOp = new System.IO.FileStream((strPath + Convert.ToString(dr["DocumentNo"]) + ".xml"), FileMode.Create, FileAccess.Write);
                        XmlTextWriter wrtOp = new XmlTextWriter(fsOp, Encoding.UTF8);
                        wrtOp.WriteStartElement("Fis");
                        // The date is split into day and time of day as in Synchronize_Operation.
                        string strDate = Convert.ToString(myGetOADate(Convert.ToDateTime(dr["CreationDate"])));
                        string strSep = FindSeparator(strDate);
                        if (strSep == "")
                        {
                            strSep = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                            strDate = strDate + strSep + "0";
                        }
                        // A collection header has no OWNERID and no address elements; ACIKLAMA
                        // carries the header's Notes.
                        WriteXmlElement(wrtOp, "FISNO", Convert.ToString(dr["DocumentNo"]));
                        WriteXmlElement(wrtOp, "CARIID", Convert.ToString(dr["CustomerCode"]));
                        WriteXmlElement(wrtOp, "CARIADI", Convert.ToString(dr["CustomerName"]));
                        WriteXmlElement(wrtOp, "PLASIYERID", frmMain.ActiveSellerName);
                        WriteXmlElement(wrtOp, "FISTAR", strDate.Substring(0, strDate.IndexOf(strSep)));
                        WriteXmlElement(wrtOp, "FISSAAT", "0" + strDate.Remove(0, strDate.IndexOf(strSep)));
                        WriteXmlElement(wrtOp, "KURVALUE", Convert.ToString(dr["CurrentCurrencyValue"]));
                        WriteXmlElement(wrtOp, "ACIKLAMA", Convert.ToString(dr["Notes"]));
                        wrtOp.WriteStartElement("Satirlar");
                        foreach (DataRow dr1 in ds.Tables["CurrentDT"].Rows)
                        {
                            wrtOp.WriteStartElement("Satir");
                            // TIP is the line's DetailType as stored, TUTAR the local amount and
                            // DTUTAR the amount in the line's currency. KASA is the default cash
                            // name embedded in the query, the same for every line.
                            WriteXmlElement(wrtOp, "TIP", Convert.ToString(dr1["DetailType"]));
                            WriteXmlElement(wrtOp, "TUTAR", Convert.ToString(dr1["LocalTotal"]));
                            WriteXmlElement(wrtOp, "DTUTAR", Convert.ToString(dr1["Total"]));
                            WriteXmlElement(wrtOp, "SEMBOL", Convert.ToString(dr1["CurrencySymbol"]));
                            WriteXmlElement(wrtOp, "KUR_YEREL", Convert.ToString(dr1["LocalCurrencyValue"]));
                            WriteXmlElement(wrtOp, "BELGENO", Convert.ToString(dr1["ReceiptNo"]));
                            WriteXmlElement(wrtOp, "VADE_TARIHI", Convert.ToString(dr1["PeriodDate"]));
                            WriteXmlElement(wrtOp, "BANKA", Convert.ToString(dr1["BankName"]));
                            WriteXmlElement(wrtOp, "HESAPNO", Convert.ToString(dr1["AccountNo"]));
                            WriteXmlElement(wrtOp, "KASA", Convert.ToString(dr1["CashName"]));
                            wrtOp.WriteEndElement();
                        }
                        wrtOp.WriteEndElement();
                        wrtOp.WriteEndElement();
                        wrtOp.Flush();
                        wrtOp.Close();
                        fsOp.Close();
                    }
                    // As on the document ToFile path, marking here consults no ConflictDT.
                    if (DeleteMarkRows)
                    {
                        dr["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                        if (cbDeleteAfterSynchronization.Checked)
                        {
                            foreach (DataRow dr1 in ds.Tables["CurrentDT"].Rows)
                                dr1.Delete();
                            // Lines are deleted in the database at once, one header at a time. The
                            // headers follow in a single Update after the loop.
                            SqlCeDataAdapter_CurrentDT.Update(ds, "CurrentDT");
                            dr.Delete();
                        }
                    }
                    ds.Tables["CurrentDT"].Rows.Clear();
                    intCount++;
                    pbStatus.Value += 1;
                }
                if (DeleteMarkRows)
                    SqlCeDataAdapter_CurrentMT.Update(ds, "CurrentMT");
            }
            else
            {
                // All lines of all headers are loaded before the call, and CurrentDT is not
                // cleared on this path, so they are sent together.
                foreach (DataRow dr in ds.Tables["CurrentMT"].Rows)
                {
                    SqlCeDataAdapter_CurrentDT.SelectCommand.Parameters["CurrentID"].Value = dr["ID"];
                    SqlCeDataAdapter_CurrentDT.Fill(ds, "CurrentDT");
                    intCount++;
                    pbStatus.Value += 1;
                }

                DataSet ds1 = null;
                // Nothing is sent unless there is a header with at least one line.
                if (ds.Tables["CurrentMT"].Rows.Count > 0 && ds.Tables["CurrentDT"].Rows.Count > 0)
                {
                    if (!DeleteMarkRows)
                    {
                        try
                        {
                            // strStoreCode is always the default store's; there is no return-store
                            // choice as there is for SetIWO.
                            ds1 = frmMain.ByteWS.SetRevenuePayment(frmMain.WebServicePass, DBName, ds, frmMain.ActiveUserID, (int)IWOType,
                                Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbVerifyCurrent", "True")), strStoreCode);
                        }
                        catch (System.Net.WebException we)
                        {
                            StringBuilder msgError = new StringBuilder();
                            msgError.Append(string.Format("Messsage: {0}", we.Message));
                            msgError.Append("\n");
                            msgError.Append("Status: " + we.Status);
                            msgError.Append("\n");
                            if (null != we.InnerException)
                            {
                                msgError.Append("InnerException: " + we.InnerException.ToString());
                                msgError.Append("\n");
                            }
                            System.Net.HttpWebResponse httpResponse = we.Response as System.Net.HttpWebResponse;
                            if (null != httpResponse)
                            {
                                System.Net.HttpStatusCode statuscode = httpResponse.StatusCode;
                                String msgStatusCode = ((int)statuscode) + "-" + statuscode + httpResponse.StatusDescription;
                                msgError.Append(msgStatusCode);
                                msgError.Append("\n");
                                httpResponse.Close();
                            }
                            ExceptionFlag = true;
                            MessageBox.Show(msgError.ToString());
                        }
                        // Collections the server did not take (a number it already has) stay
                        // unsynchronized: the marking pass skips what ConflictDT lists.
                        if (ds1 != null && ds1.Tables.IndexOf("Result") > -1)
                        {
                            // For example, five headers sent and two Result rows give a count of
                            // 3.
                            intCount = intCount - ds1.Tables["Result"].Rows.Count;
                            foreach (DataRow dr in ds1.Tables["Result"].Rows)
                            {
                                DataRow drc = ConflictDT.NewRow();
                                drc["PartID"] = Convert.ToInt32(IWOType);
                                drc["ID"] = Convert.ToInt32(dr["ID"]);
                                ConflictDT.Rows.Add(drc);
                            }
                        }
                        if (!ExceptionFlag && ds1 != null)
                            if (ds1.Tables.IndexOf("Message") > -1)
                                ExceptionFlag = (ds1.Tables["Message"].Rows.Count > 0);
                    }
                    // In a marking call ds1 is null, so a raised flag blocks marking without
                    // showing any message.
                    if (ExceptionFlag)
                    {
                        // Only the first Message row is shown, with none of the duplicate-key
                        // rewriting done for documents.
                        if (ds1 != null && ds1.Tables.IndexOf("Message") > -1 && ds1.Tables["Message"].Rows.Count > 0)
                            MessageBox.Show("EXP 3 : " + Convert.ToString(ds1.Tables["Message"].Rows[0]["Information"]));
                    }
                    else
                    {
                        // Marking pass for collections: headers listed in ConflictDT under this
                        // type are skipped and stay unsynchronized.
                        if (DeleteMarkRows)
                        {
                            foreach (DataRow dr in ds.Tables["CurrentMT"].Rows)
                            {
                                DataRow[] drFound = ConflictDT.Select("[PartID]=" + Convert.ToInt32(IWOType) + " and [ID]=" + Convert.ToInt32(dr["ID"]));
                                if (drFound.Length == 0)
                                {
                                    if (cbDeleteAfterSynchronization.Checked)
                                    {
                                        // The lines go first, then the header.
                                        foreach (DataRow dr1 in ds.Tables["CurrentDT"].Rows)
                                        {
                                            if (Convert.ToInt32(dr1["CurrentID"]) == Convert.ToInt32(dr["ID"]))
                                                dr1.Delete();
                                        }
                                        dr.Delete();
                                    }
                                    else
                                        dr["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                }
                            }
                            // Lines are written before headers, so the DELETE of each header
                            // follows the DELETEs of its lines. Headers that are only marked need
                            // just the CurrentMT update.
                            SqlCeDataAdapter_CurrentDT.Update(ds, "CurrentDT");
                            SqlCeDataAdapter_CurrentMT.Update(ds, "CurrentMT");
                        }
                    }
                }
            }
            // The final message uses the same generic document word for both payments and
            // collections.
            if (DeleteMarkRows)
                AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(intCount) + " adet fiş işaretlendi/silindi!");
            else
                AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(intCount) + " adet fiş aktarıldı!");

            // The commands, adapters and DataSet are released as in Synchronize_Operation.
            SqlCeCommand_CurrentMT.Dispose();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT.Dispose();
            SqlCeCommand_SqlCeDataAdapter_CurrentMT2.Dispose();
            SqlCeCommand_CurrentDT.Dispose();
            SqlCeCommand_SqlCeDataAdapter_CurrentDT.Dispose();
            SqlCeDataAdapter_CurrentMT.Dispose();
            SqlCeDataAdapter_CurrentDT.Dispose();
            ds.Dispose();
        }
        #endregion

        #region XML
        /// <summary>
        /// Writes one element holding only text, &lt;name&gt;value&lt;/name&gt;.
        /// </summary>
        private void WriteXmlElement(XmlTextWriter writer, string name, string value)
        {
            // Start, text, end, in that order. WriteString escapes characters such as < and &, so
            // any field text keeps the file well-formed.
            writer.WriteStartElement(name);
            writer.WriteString(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// The OLE Automation date: days since 30 December 1899, the time of day as the fraction.
        /// </summary>
        private double myGetOADate(DateTime value)
        {
            // For example, 1 January 1900 at noon gives 2.5; a time of exactly midnight gives a
            // whole number.
            return value.ToOADate();
        }

        /// <summary>
        /// The first character of the text that is not a digit (the decimal separator of a printed
        /// number), or "" when there is none.
        /// </summary>
        private string FindSeparator(string value)
        {
            // Scans from the left, so "45000,75" returns the comma and "45000.75" returns the
            // point.
            foreach (char ch in value)
            {
                if (!char.IsDigit(ch))
                    return Convert.ToString(ch);
            }
            // A whole number printed as, say, "45000" reaches this point, and the callers then
            // append a separator and 0 themselves.
            return "";
        }
        #endregion
    }
}
