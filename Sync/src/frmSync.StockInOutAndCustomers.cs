/*
 * Sends unsynchronized stock documents and changed customer records from the local SQL Server CE
 * database outward, then marks or deletes what was sent. Synchronize_StockInOut loads the
 * operations of one type that are not yet synchronized and, per operation, their Details rows
 * (plus Serials on the web path) into one DataSet. It either writes one XML file per document or
 * posts the whole DataSet to frmMain.ByteWS. When DeleteMarkRows is true, it skips sending and
 * instead flags or deletes those rows. Synchronize_Customers posts changed customers with their
 * addresses and rewrites local customer IDs to the ones the service returns. Both share
 * frmMain.DBConnection, AddToStatus and pbStatus, and the stock path also uses the form-level
 * ConflictDT and ExceptionFlag.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Customers;

#endregion

namespace Sync {
    /// <summary>
    /// Summary description for frmSync.
    /// </summary>
    public partial class frmSync : System.Windows.Forms.Form
    {
        /// <summary>
        /// ToFile chooses XML export versus the web service, and DeleteMarkRows chooses
        /// marking/deleting versus sending. Database writes for Operations happen only once, at the
        /// end, and only when DeleteMarkRows is true.
        /// </summary>
        private void Synchronize_StockInOut(OperationType StockOpType, bool ToFile, bool DeleteMarkRows)
        {
            int TransferedCount = 0;
            System.Data.DataSet DS = new System.Data.DataSet();
            System.Data.SqlServerCe.SqlCeDataAdapter OperationsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
            System.Data.SqlServerCe.SqlCeDataAdapter DetailsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
            System.Data.SqlServerCe.SqlCeDataAdapter SerialsDA = new System.Data.SqlServerCe.SqlCeDataAdapter();

			// A backslash is appended when missing so the document number can be concatenated
			// straight onto the folder, e.g. "\My Documents" becomes "\My Documents\"; an empty
			// setting stays empty.
			char DirSeparator = '\\';
			string ExportFolder = AppSettings.ReadSettingValue("Configuration", "ExportFolder", @"\My Documents\");
            if (ExportFolder.Length > 0)
            {
                if (ExportFolder[ExportFolder.Length - 1] != DirSeparator) ExportFolder += DirSeparator;
            }

            System.Data.SqlServerCe.SqlCeCommand OperationsSELECTCMD = new System.Data.SqlServerCe.SqlCeCommand();
            OperationsSELECTCMD.Connection = frmMain.DBConnection;
            // The ? placeholders are positional, so the parameters added below must stay in this
            // order. The joins add the user name and both store codes next to the raw IDs.
            OperationsSELECTCMD.CommandText = "SELECT Operations.*, Users.UserName UsrName, SI.Code InStoreCode, SO.Code OutStoreCode FROM Operations LEFT JOIN Users ON Operations.LogUserID = Users.ID LEFT JOIN Stores SI ON Operations.StoreInID = SI.ID LEFT JOIN Stores SO ON Operations.StoreOutID = SO.ID WHERE (Operations.OperationType = ?) AND (Operations.Synchronized = ?)";
            OperationsSELECTCMD.Parameters.Add("OperationType", System.Data.SqlDbType.Int, 4);
            OperationsSELECTCMD.Parameters.Add("Synchronized", System.Data.SqlDbType.Bit, 1);

            System.Data.SqlServerCe.SqlCeCommand OperationsDELETECMD = new System.Data.SqlServerCe.SqlCeCommand();
            OperationsDELETECMD.Connection = frmMain.DBConnection;
            OperationsDELETECMD.CommandText = "DELETE Operations WHERE ID = ?";
            OperationsDELETECMD.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            // Taking ID from the Original row version makes the delete target the key that was
            // loaded, even if the row was edited afterwards.
            OperationsDELETECMD.Parameters["@OldID"].SourceVersion = System.Data.DataRowVersion.Original;

            System.Data.SqlServerCe.SqlCeCommand OperationsUPDATECMD = new System.Data.SqlServerCe.SqlCeCommand();
            OperationsUPDATECMD.Connection = frmMain.DBConnection;
            // Only Synchronized and DocumentNo are written back by the update, so changes to any
            // other Operations column in the DataSet are not saved.
            OperationsUPDATECMD.CommandText = "UPDATE Operations SET" + " Synchronized = ?," + " DocumentNo = ?" + " WHERE ID = ?";
            OperationsUPDATECMD.Parameters.Add("@Synchronized", System.Data.SqlDbType.Bit, 1, "Synchronized");
            OperationsUPDATECMD.Parameters.Add("@DocumentNo", System.Data.SqlDbType.NVarChar, 15, "DocumentNo");
            OperationsUPDATECMD.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            OperationsUPDATECMD.Parameters["@OldID"].SourceVersion = System.Data.DataRowVersion.Original;

            OperationsDA.SelectCommand = OperationsSELECTCMD;
            OperationsDA.DeleteCommand = OperationsDELETECMD;
            OperationsDA.UpdateCommand = OperationsUPDATECMD;

            System.Data.SqlServerCe.SqlCeCommand DetailsSELECTCMD = new System.Data.SqlServerCe.SqlCeCommand();
            DetailsSELECTCMD.Connection = frmMain.DBConnection;
            // Code, Name and Unit come from the joins and are the columns the XML export reads.
            DetailsSELECTCMD.CommandText = "SELECT Details.*, Products.Code, Products.Name, Lookups.Code Unit, SI.Code InStoreCode, SO.Code OutStoreCode FROM Details LEFT JOIN Products ON Details.ProductID = Products.ID LEFT JOIN Lookups ON Details.UnitID = Lookups.ID LEFT JOIN Stores SI ON Details.StoreInID = SI.ID LEFT JOIN Stores SO ON Details.StoreOutID = SO.ID WHERE Details.OperationID = ?";
            DetailsSELECTCMD.Parameters.Add("OperationID", System.Data.SqlDbType.Int, 4);
			
            System.Data.SqlServerCe.SqlCeCommand DetailsDELETECMD = new System.Data.SqlServerCe.SqlCeCommand();
            DetailsDELETECMD.Connection = frmMain.DBConnection;
            DetailsDELETECMD.CommandText = "DELETE Details WHERE ID = ?";
            DetailsDELETECMD.Parameters.Add("@OldID", System.Data.SqlDbType.Int, 4, "ID");
            DetailsDELETECMD.Parameters["@OldID"].SourceVersion = System.Data.DataRowVersion.Original;

            // DetailsDA has no update command, which is enough because this code only ever deletes
            // Details rows through it.
            DetailsDA.SelectCommand = DetailsSELECTCMD;
            DetailsDA.DeleteCommand = DetailsDELETECMD;

            System.Data.SqlServerCe.SqlCeCommand SerialsSELECTCMD = new System.Data.SqlServerCe.SqlCeCommand();
            SerialsSELECTCMD.Connection = frmMain.DBConnection;
            // The query starts from SerialDetails with a LEFT JOIN, so a link row still arrives
            // with its DetailID and DetailState even without a matching Serials row.
            SerialsSELECTCMD.CommandText = "SELECT Serials.*, SerialDetails.DetailID, SerialDetails.State DetailState FROM SerialDetails LEFT JOIN Serials ON SerialDetails.SerialID = Serials.ID WHERE SerialDetails.DetailID = ?";
            SerialsSELECTCMD.Parameters.Add("DetailID", System.Data.SqlDbType.Int, 4);

            SerialsDA.SelectCommand = SerialsSELECTCMD;

            // Only operations of the requested type that are still not synchronized are loaded,
            // and every later step works on this set.
            OperationsDA.SelectCommand.Parameters["OperationType"].Value = StockOpType;
            OperationsDA.SelectCommand.Parameters["Synchronized"].Value = OperationSynchronizationType.ostNotSynchronized;
            OperationsDA.Fill(DS, "Operations");
            System.Data.DataTable OperationsDT = DS.Tables["Operations"];
            // Fill here does not create a key on its own, so ID is set as the primary key of the
            // loaded Operations table by hand.
            System.Data.DataColumn[] PKey = new System.Data.DataColumn[1];
            PKey[0] = DS.Tables["Operations"].Columns["ID"];
            OperationsDT.PrimaryKey = PKey;

            // One start message per known type; any other OperationType value starts without a
            // status line.
            if (StockOpType == OperationType.opStockIn) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Stok Giriş fişleri aktarılıyor...");
            if (StockOpType == OperationType.opStockOut) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Stok Çıkış fişleri aktarılıyor...");
            if (StockOpType == OperationType.opStockAccept) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Araç Kabul fişleri aktarılıyor...");
            if (StockOpType == OperationType.opStockReturn) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Araç İade fişleri aktarılıyor...");
            if (StockOpType == OperationType.opStoreTransfer) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Depo Nakil fişleri aktarılıyor...");

            if (ToFile)
            {
                // The progress bar counts one step per loaded operation; both branches advance it
                // once per operation.
                pbStatus.Value = 0;
                pbStatus.Minimum = 0;
                pbStatus.Maximum = DS.Tables["Operations"].Rows.Count;

                foreach (System.Data.DataRow row in DS.Tables["Operations"].Rows)
                {
                    // Each Fill appends to the same "Details" table, which is why it is cleared at
                    // the bottom of every iteration.
                    DetailsDA.SelectCommand.Parameters["OperationID"].Value = System.Convert.ToInt32(row["ID"]);
		    try {
                        DetailsDA.Fill(DS, "Details");
		    } catch(System.Exception Exp) {
                        System.Windows.Forms.MessageBox.Show(Exp.Message);
                        // A failed fill skips the operation entirely: it is not counted, not
                        // marked and the progress bar does not advance for it.
                        continue;
                    }

                    if (!DeleteMarkRows)
                    {
                        // The file is named after DocumentNo and FileMode.Create replaces an
                        // existing file, so two operations with the same number leave only the
                        // later one.
                        System.IO.FileStream fs = new System.IO.FileStream(ExportFolder + System.Convert.ToString(row["DocumentNo"]) + ".xml", System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.Xml.XmlTextWriter TR = new System.Xml.XmlTextWriter(fs, System.Text.Encoding.UTF8);
                        // The XML layout is Fis > Satirlar > one Satir per detail row, holding
                        // Kodu, Adı, Birim and Miktar, plus an empty Barkodlar element.
                        TR.WriteStartElement("Fis");
                        TR.WriteStartElement("Satirlar");

				    	foreach (System.Data.DataRow dr0 in DS.Tables["Details"].Rows) {
                            TR.WriteStartElement("Satir");
                            TR.WriteStartElement("Kodu");
                            TR.WriteString(dr0["Code"].ToString());
                            TR.WriteEndElement();
                            TR.WriteStartElement("Adı");
                            TR.WriteString(dr0["Name"].ToString());
                            TR.WriteEndElement();
                            TR.WriteStartElement("Birim");
                            TR.WriteString(dr0["Unit"].ToString());
                            TR.WriteEndElement();
                            TR.WriteStartElement("Miktar");
                            TR.WriteString(dr0["Quantity"].ToString());
                            TR.WriteEndElement();
                            TR.WriteStartElement("Barkodlar");
                            TR.WriteEndElement();
                            TR.WriteEndElement();
                        }

                        // Closes Satirlar and then Fis before flushing, so the document is well
                        // formed when the writer and stream are closed.
                        TR.WriteEndElement();
                        TR.WriteEndElement();
                        TR.Flush();
                        TR.Close();
                        fs.Close();
                    }
                    
                    // In file mode, a DeleteMarkRows call writes no file; it only flags or deletes
                    // the operations it loads.
                    if (DeleteMarkRows)
                    {
                        // The flag(s) those which indicate a transfer has done!
                        row["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                        // Details are deleted in the database right away, before their operation.
                        // The operation row itself is only marked here and is removed by
                        // OperationsDA.Update at the end.
                        if (cbDeleteAfterSynchronization.Checked)
                        {
                            // The row will be deleted together with details rows
                            foreach (System.Data.DataRow row0 in DS.Tables["Details"].Rows) row0.Delete();
                            DetailsDA.Update(DS, "Details");
                            // Rows from Fill are Unchanged, so Delete only marks them as deleted
                            // and leaves them in the collection, and the foreach over Operations
                            // keeps running.
                            row.Delete();
                        }
                    }

                    // Clearing is safe because any detail deletions were already saved above; it
                    // keeps the next operation's Fill from mixing with this one.
                    DS.Tables["Details"].Rows.Clear();
                    TransferedCount++;
                    pbStatus.Value += 1;
                }
            }
            else
            {
                // Filling with ID -1 creates the Details and Serials tables with their columns, so
                // both tables exist in the DataSet even when no operation has rows.
                int OldCount = 0;
                DetailsDA.SelectCommand.Parameters["OperationID"].Value = -1;
                DetailsDA.Fill(DS, "Details");
                SerialsDA.SelectCommand.Parameters["DetailID"].Value = -1;
                SerialsDA.Fill(DS, "Serials");

                pbStatus.Value = 0;
                pbStatus.Minimum = 0;
                pbStatus.Maximum = DS.Tables["Operations"].Rows.Count;

                foreach (System.Data.DataRow row in DS.Tables["Operations"].Rows)
                {
                    // OldCount marks where this operation's newly appended details begin. For
                    // example, 5 existing rows plus 3 new ones make the loop below run for i = 5,
                    // 6 and 7.
                    OldCount = DS.Tables["Details"].Rows.Count;

                    DetailsDA.SelectCommand.Parameters["OperationID"].Value = row["ID"];
                    DetailsDA.Fill(DS, "Details");

                    if (DS.Tables["Details"].Rows.Count > OldCount)
                    {
                        for (int i = OldCount; i < DS.Tables["Details"].Rows.Count; i++)
                        {
                            SerialsDA.SelectCommand.Parameters["DetailID"].Value = System.Convert.ToInt32(DS.Tables["Details"].Rows[i]["ID"]);
                            SerialsDA.Fill(DS, "Serials");
                        }
                    }
                    // Every loaded operation is counted here; the count is reduced later by the
                    // conflicts the service reports.
                    TransferedCount++;
                    pbStatus.Value += 1;
                }

                System.Data.DataSet ResultDataSet = null;
                bool ErrorsOccurred = false;

                if (!DeleteMarkRows)
                {
                    try
                    {
                        // The whole DataSet, with all operations, details and serials, goes in one
                        // call. Convert.ToBoolean throws if the cbBuildProductTree setting is not
                        // "True" or "False".
                        ResultDataSet = frmMain.ByteWS.SetOperation(frmMain.WebServicePass, DBName, DS, frmMain.ActiveUserID, 11002, 70, 1, System.Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBuildProductTree", "False")), frmMain.ActiveSellerID);
                    }
                    catch (System.Net.WebException WE)
                    {
                        // Collects the exception message, status, inner exception and any HTTP
                        // status into one text. ResultDataSet stays null on this path.
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();

                        sb.Append(string.Format("Messsage: {0}",
                                              WE.Message));
                        sb.Append("\n");
                        sb.Append("Status: " + WE.Status);
                        sb.Append("\n");
                        if (null != WE.InnerException)
                        {
                            sb.Append("InnerException: " +
                                       WE.InnerException.ToString());
                            sb.Append("\n");
                        }
                        if (WE.Response != null)
                        {// Get HttpWebResponse so that you can check the HTTP status code.
                            System.Net.HttpWebResponse httpResponse = WE.Response as System.Net.HttpWebResponse;
                            if (null != httpResponse)
                            {
                                System.Net.HttpStatusCode StatusCode = httpResponse.StatusCode;
                                // The text is the numeric code, a dash, the enum name and the
                                // description with no space between them, e.g.
                                // "500-InternalServerErrorInternal Server Error".
                                string httpStatus = ((int)StatusCode) + "-" + StatusCode + httpResponse.StatusDescription;
                                sb.Append(httpStatus);
                                sb.Append("\n");
                                httpResponse.Close();
                            }
                        }
                        // Setting ExceptionFlag blocks the success branch below.
                        ExceptionFlag = true;
                        System.Windows.Forms.MessageBox.Show(sb.ToString());
                    }

                    // Each row of the returned Result table names an operation the service did not
                    // accept. For example, 10 sent with 2 results leaves TransferedCount at 8.
                    if (ResultDataSet != null && ResultDataSet.Tables.IndexOf("Result") > -1)
                    {
                        TransferedCount = TransferedCount - ResultDataSet.Tables["Result"].Rows.Count;

                        foreach (System.Data.DataRow Row in ResultDataSet.Tables["Result"].Rows)
                        {

                            // The conflict is recorded under the operation type (PartID) and
                            // operation ID. This is what the marking pass later looks up to leave
                            // such operations untouched.
                            System.Data.DataRow Row1 = ConflictDT.NewRow();
                            Row1["PartID"] = System.Convert.ToInt32(StockOpType);
                            Row1["ID"] = System.Convert.ToInt32(Row["ID"]);
                            ConflictDT.Rows.Add(Row1);
                        }
                    }

                    // Rows in a returned Message table also count as a failure.
                    if (!ExceptionFlag)
						if (ResultDataSet.Tables.IndexOf("Message") > -1) ExceptionFlag = ResultDataSet.Tables["Message"].Rows.Count > 0;
                }
                
                if (ExceptionFlag)
                {
                    // Only the first Message row's Information text is shown.
                    if (ResultDataSet != null && ResultDataSet.Tables.IndexOf("Message") > -1 && ResultDataSet.Tables["Message"].Rows.Count > 0)
                        System.Windows.Forms.MessageBox.Show("EXP 2 : " + System.Convert.ToString(ResultDataSet.Tables["Message"].Rows[0]["Information"]));
                }
                else
                {
                    // With DeleteMarkRows, no send happens in this call, so ExceptionFlag and
                    // ConflictDT keep whatever the form already holds. A set flag means nothing is
                    // marked.
                    if (DeleteMarkRows)
                    {
                        foreach (System.Data.DataRow Row in DS.Tables["Operations"].Rows)
                        {
                            // Operations without a ConflictDT entry for this type are processed.
                            // Ones listed as conflicts stay unsynchronized and are picked up again
                            // by the next load.
                            System.Data.DataRow[] Rows = ConflictDT.Select("[PartID]=" + System.Convert.ToInt32(StockOpType) + " and [ID]=" + System.Convert.ToInt32(Row["ID"]));
                            if (Rows.Length == 0)
                            {
                                if (cbDeleteAfterSynchronization.Checked)
                                {
                                    // The row will be deleted together with detailss
                                    foreach (System.Data.DataRow Detail_Row in DS.Tables["Details"].Rows)
                                        if (System.Convert.ToInt32(Detail_Row["OperationID"]) == System.Convert.ToInt32(Row["ID"])) Detail_Row.Delete();
                                    Row.Delete();
                                }
                                else {
                                    Row["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                }
                                // Detail deletions are saved on every pass, before
                                // OperationsDA.Update removes the parents at the end.
                                DetailsDA.Update(DS, "Details");
                            }
                        }
                        // Clearing happens after the detail deletions have already been saved, so
                        // no pending change is lost.
                        DS.Tables["Details"].Rows.Clear();
                    }
                }
            }
            
            // A single update writes every Synchronized flag and every operation deletion. Deletes
            // use the original ID and updates go through the ID-keyed command.
            if (DeleteMarkRows) OperationsDA.Update(DS, "Operations");
            // In marking mode, the number reported is every loaded operation, including
            // conflicting ones that were left unmarked.
            if (DeleteMarkRows) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + System.Convert.ToString(TransferedCount) + " adet fiş işaretlendi/silindi!");
            else AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + System.Convert.ToString(TransferedCount) + " adet fiş aktarıldı!");


            // Releases every command, adapter and the DataSet created for this run.
            OperationsSELECTCMD.Dispose();
            OperationsSELECTCMD = null;

            OperationsDELETECMD.Dispose();
            OperationsDELETECMD = null;

            OperationsUPDATECMD.Dispose();
            OperationsUPDATECMD = null;

            DetailsSELECTCMD.Dispose();
            DetailsSELECTCMD = null;

            DetailsDELETECMD.Dispose();
            DetailsDELETECMD = null;
            
            SerialsSELECTCMD.Dispose();
            SerialsSELECTCMD = null;

            DS.Dispose();
            DS = null;
            OperationsDA.Dispose();
            OperationsDA = null;
            DetailsDA.Dispose();
            DetailsDA = null;
            SerialsDA.Dispose();
            SerialsDA = null;
        }

        /// <summary>
        /// When DeleteMarkRows is false, sends every customer with a nonzero RecordState to the
        /// service and adopts the IDs it returns; when true, it only resets RecordState.
        /// </summary>
        private void Synchronize_Customers(bool DeleteMarkRows)
        {
            System.Data.DataSet DS = new System.Data.DataSet();
            System.Data.SqlServerCe.SqlCeDataAdapter CustomersDA = new System.Data.SqlServerCe.SqlCeDataAdapter();
            System.Data.SqlServerCe.SqlCeDataAdapter AddressesDA = new System.Data.SqlServerCe.SqlCeDataAdapter();

            System.Data.SqlServerCe.SqlCeCommand CustomersSELECTCMD = new System.Data.SqlServerCe.SqlCeCommand();
            CustomersSELECTCMD.Connection = frmMain.DBConnection;
            // A nonzero RecordState selects the customers changed locally since the last
            // synchronization.
            CustomersSELECTCMD.CommandText = "SELECT Customers.*, Users.UserName UsrName FROM Customers LEFT JOIN Users ON Customers.LogUserID = Users.ID WHERE (Customers.RecordState <> 0)";

            System.Data.SqlServerCe.SqlCeCommand CustomersUPDATECMD = new System.Data.SqlServerCe.SqlCeCommand();
            CustomersUPDATECMD.Connection = frmMain.DBConnection;
            // The row is located by Code rather than ID because ID itself is being rewritten, so
            // Code has to match exactly one customer for this to update a single row.
            CustomersUPDATECMD.CommandText = "UPDATE Customers SET ID = ?, RecordState = ? WHERE Code = ?";
            CustomersUPDATECMD.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
            CustomersUPDATECMD.Parameters.Add("@RecordState", System.Data.SqlDbType.Bit, 1, "RecordState");
            CustomersUPDATECMD.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 20, "Code");

            CustomersDA.SelectCommand = CustomersSELECTCMD;
            CustomersDA.UpdateCommand = CustomersUPDATECMD;

            System.Data.SqlServerCe.SqlCeCommand AddressesSELECTCMD = new System.Data.SqlServerCe.SqlCeCommand();
            AddressesSELECTCMD.Connection = frmMain.DBConnection;
            // Only coordinates are loaded, for the addresses of the same set of changed customers.
            AddressesSELECTCMD.CommandText = "SELECT ID, Latitude, Longitude FROM Addresses WHERE CustomerID IN (Select ID From Customers Where RecordState<>0)";

            AddressesDA.SelectCommand = AddressesSELECTCMD;

            AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Cari Kartlar aktarılıyor...");
            CustomersDA.Fill(DS, "Customers");
            AddressesDA.Fill(DS, "Addresses");

            System.Data.DataSet ResultDataSet = null;

            // The call has no exception handling, so a service failure propagates to the caller
            // before any local ID is changed.
            if (!DeleteMarkRows)
                ResultDataSet = frmMain.ByteWS.SetCustomers(frmMain.WebServicePass, DBName, DS, frmMain.LocalCurrencyID, frmMain.ActiveUserID);

            // Row i of the returned Customers table is paired with local row i by position, so the
            // service must return the same number of rows in the same order; fewer rows make the
            // index throw.
            for (int i = 0; i < DS.Tables["Customers"].Rows.Count; i++)
            {
                if (!DeleteMarkRows)
                {
                    // Referencing rows are moved before the customer's own ID changes, because the
                    // WHERE uses the old local ID. For example, local ID 5 returned as 1203
                    // updates Operations, CurrentMT and Balances where CustomerID = 5.
                    DB.ExecuteNonQuery("UPDATE Operations SET CustomerID = " + System.Convert.ToString(System.Convert.ToInt32(ResultDataSet.Tables["Customers"].Rows[i]["ID"])) + " WHERE CustomerID = " + System.Convert.ToString(System.Convert.ToInt32(DS.Tables["Customers"].Rows[i]["ID"])));
                    DB.ExecuteNonQuery("UPDATE CurrentMT SET CustomerID = " + System.Convert.ToString(System.Convert.ToInt32(ResultDataSet.Tables["Customers"].Rows[i]["ID"])) + " WHERE CustomerID = " + System.Convert.ToString(System.Convert.ToInt32(DS.Tables["Customers"].Rows[i]["ID"])));
                    DB.ExecuteNonQuery("UPDATE Balances SET CustomerID = " + System.Convert.ToString(System.Convert.ToInt32(ResultDataSet.Tables["Customers"].Rows[i]["ID"])) + " WHERE CustomerID = " + System.Convert.ToString(System.Convert.ToInt32(DS.Tables["Customers"].Rows[i]["ID"])));
                    DS.Tables["Customers"].Rows[i]["ID"] = ResultDataSet.Tables["Customers"].Rows[i]["ID"];
                }

                // Resetting RecordState takes the customer out of the RecordState <> 0 filter for
                // later runs.
                if (DeleteMarkRows) DS.Tables["Customers"].Rows[i]["RecordState"] = RecordState.rsNone;
            }
            // Writes the new ID and RecordState of each modified row, matched by Code.
            CustomersDA.Update(DS, "Customers");
            // The count is every loaded customer, in both modes.
            if (DeleteMarkRows) AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + System.Convert.ToString(DS.Tables["Customers"].Rows.Count) + " Cari Kart işaretlendi...");
            else AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + System.Convert.ToString(DS.Tables["Customers"].Rows.Count) + " Cari Kart aktarıldı...");
        }


    }
}
