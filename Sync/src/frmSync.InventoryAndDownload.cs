/*
 * Sends the stock inventory operations not yet synchronized from the local SQL Server Compact
 * database, either as one file per document in an export folder or as one DataSet to a web
 * service, and in a second pass marks them as synchronized or deletes them.
 * Synchronize_Inventories fills an "Operations" table and then the "Details" table in one DataSet,
 * all over the shared frmMain.DBConnection, and writes changes back only when DeleteMarkRows is
 * set. A replacement database is also downloaded over HTTP: ResponseReceived opens the local file,
 * OnDataRead chains reads until the stream ends, and AllDone then unpacks byte.zip with Decompress
 * if asked and swaps the database file while the connection is closed. The network callbacks
 * update the form only through Invoke, and share the stream, buffer and byte counters kept in
 * fields.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.IO.Compression;
using System.Data;
using System.Data.SqlServerCe;

using System.ServiceModel;
using System.Xml;
using Customers;
using NorteBex;
using frmMain = Customers.frmMain;

namespace Sync
{
    public partial class frmSync : Form
    {
        #region Synchronizations
        /// <summary>
        /// DeleteMarkRows false is the export pass, which writes files or calls the service and
        /// leaves the database unchanged; true is the mark pass, which sets Synchronized and, if
        /// the checkbox asks, deletes rows, then saves. toFile picks files over the web service in
        /// both passes.
        /// </summary>
        private void Synchronize_Inventories(bool DeleteMarkRows, bool toFile)
        {
            char chr = '\\';
            // A trailing backslash is added so that document numbers can be appended directly,
            // e.g. "\Export" becomes "\Export\"; an empty setting stays empty.
            string strPath = AppSettings.ReadSettingValue("Configuration", "ExportFolder", "\\My Documents\\");
            if (strPath.Length > 0)
                if (strPath[strPath.Length - 1] != chr)
                    strPath += chr;
            // Counts operations handled by the loops below; in file mode an operation whose
            // details fail to load is not counted.
            int cnt = 0;
            // One DataSet holds both tables; the Details table is created by the first detail
            // Fill.
            DataSet osOperations = new DataSet();
            SqlCeDataAdapter osAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter osDetailAdapter = new SqlCeDataAdapter();
            // 1) Operation fill command
            SqlCeCommand osFillCommand = new SqlCeCommand();
            osFillCommand.Connection = frmMain.DBConnection;
            // The ? placeholders are bound in the order the parameters are added; the names only
            // serve the lookups further down.
            osFillCommand.CommandText = "SELECT Operations.ID, OperationType, Synchronized, DocumentNo, CustomerID, Notes, CreationDate, SellerID, LogUserID, LogDate, Users.UserName UsrName FROM Operations LEFT JOIN Users ON Operations.LogUserID = Users.ID WHERE (Operations.OperationType = ?) AND (Operations.Synchronized = ?)";
            osFillCommand.Parameters.Add("OperationType", SqlDbType.Int, 4);
            osFillCommand.Parameters.Add("Synchronized", SqlDbType.TinyInt, 1);
            // 2) Operation delete command
            SqlCeCommand osDeleteCommand = new SqlCeCommand();
            osDeleteCommand.Connection = frmMain.DBConnection;
            osDeleteCommand.CommandText = "DELETE Operations WHERE ID = ?";
            osDeleteCommand.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            // The key is taken from the row as loaded, so a row marked deleted still supplies its
            // ID.
            osDeleteCommand.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;
            // 3) Operation update command
            SqlCeCommand osUpdateCommand = new SqlCeCommand(); 
            osUpdateCommand.Connection = frmMain.DBConnection;
            // Sends back Synchronized, which the mark pass changes, together with the other
            // editable columns; only rows changed in memory are sent.
            osUpdateCommand.CommandText = "UPDATE Operations SET " +
                " OperationType = ?, " +
                " Synchronized = ?, " +
                " CustomerID = ?, " +
                " Notes = ?, " +
                " CreationDate = ? " +
                "WHERE ID = ?";
            osUpdateCommand.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            osUpdateCommand.Parameters.Add("@Synchronized", SqlDbType.TinyInt, 1, "Synchronized");
            osUpdateCommand.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
            osUpdateCommand.Parameters.Add("@Notes", SqlDbType.NVarChar, 50, "Notes");
            osUpdateCommand.Parameters.Add("@CreationDate", SqlDbType.DateTime, 8, "CreationDate");
            osUpdateCommand.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            osUpdateCommand.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            osAdapter.SelectCommand = osFillCommand;
            osAdapter.DeleteCommand = osDeleteCommand;
            osAdapter.UpdateCommand = osUpdateCommand;

            // Detail part
            // 1) Detail fill
            SqlCeCommand osDetailFillCommand = new SqlCeCommand();
            osDetailFillCommand.Connection = frmMain.DBConnection;
            // The LEFT JOINs keep detail rows whose product, unit or currency is missing; those
            // columns then come back as DBNull.
            osDetailFillCommand.CommandText = "SELECT Details.ID, Details.OperationID, Details.ProductID, Details.BarcodeID, Products.Code, Products.Name, Details.Quantity, Details.SpecialArea1, Lookups.Code Unit, Details.Price, Currencies.Symbol CurrencySymbol FROM Details LEFT JOIN Products ON Details.ProductID = Products.ID LEFT JOIN Lookups ON Details.UnitID = Lookups.ID LEFT JOIN Currencies ON Details.CurrencyID = Currencies.ID WHERE Details.OperationID = ?";
            osDetailFillCommand.Parameters.Add("OperationID", SqlDbType.Int, 4);
            // 2) Detail delete command
            SqlCeCommand osDetailDeleteCommand = new SqlCeCommand();
            osDetailDeleteCommand.Connection = frmMain.DBConnection;
            osDetailDeleteCommand.CommandText = "DELETE Details WHERE ID = ?";
            osDetailDeleteCommand.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            osDetailDeleteCommand.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            osDetailAdapter.SelectCommand = osDetailFillCommand;
            // Details get only a delete command because they are never changed, only deleted.
            osDetailAdapter.DeleteCommand = osDetailDeleteCommand;

            // Open adapter
            osAdapter.SelectCommand.Parameters["OperationType"].Value = OperationType.opStockInventory;
            // Only inventory operations not yet synchronized are read, so a mark pass sees the
            // same rows as the export pass until they are marked.
            osAdapter.SelectCommand.Parameters["Synchronized"].Value = OperationSynchronizationType.ostNotSynchronized;
            osAdapter.Fill(osOperations, "Operations");
            AddToStatus(DateTime.Now.ToLongTimeString() + " - Sayım fişleri aktarılıyor...");
            if (toFile)
            {
                pbStatus.Value = 0;
                pbStatus.Minimum = 0;
                pbStatus.Maximum = osOperations.Tables["Operations"].Rows.Count;
                foreach (DataRow osOperation in osOperations.Tables["Operations"].Rows)    // Operation
                {
                    // Details is cleared at the end of each iteration, so this Fill leaves only
                    // this operation's rows in it.
                    osDetailAdapter.SelectCommand.Parameters["OperationID"].Value = Convert.ToInt32(osOperation["ID"]);
                    try
                    {
                        osDetailAdapter.Fill(osOperations, "Details");
                    }
                    catch (Exception eError)
                    {
                        // A failed detail load is shown and that document is skipped, so it is
                        // neither written nor marked in this pass.
                        MessageBox.Show(eError.Message);
                        continue;
                    }
                    if (!DeleteMarkRows)
                    {
                        // An operation with no detail rows writes no file but is still counted
                        // and, in the mark pass, marked.
                        if (osOperations.Tables["Details"].Rows.Count > 0)
                        {
                            // Only the first detail row decides the format: a ProductID or
                            // BarcodeID above -1 gives XML; if both are -1, e.g. lines entered
                            // without a matched product, a text file is written instead.
                            if (Convert.ToInt32(osOperations.Tables["Details"].Rows[0]["ProductID"]) > -1 ||
                                Convert.ToInt32(osOperations.Tables["Details"].Rows[0]["BarcodeID"]) > -1)
                            {
                                // The file is named after DocumentNo; FileMode.Create overwrites a
                                // file of the same name from an earlier export.
                                FileStream syncFile = new FileStream(strPath + Convert.ToString(osOperation["DocumentNo"]) + ".xml", FileMode.Create, FileAccess.Write);
                                XmlTextWriter tw = new XmlTextWriter(syncFile, System.Text.Encoding.UTF8);
                                // No XML declaration is written; the shape is Fis > Satirlar > one
                                // Satir per detail with Kodu, Adı, Birim, Miktar and an empty
                                // Barkodlar.
                                tw.WriteStartElement("Fis");
                                tw.WriteStartElement("Satirlar");
                                foreach (DataRow osDetail in osOperations.Tables["Details"].Rows)
                                {
                                    tw.WriteStartElement("Satir");

                                    tw.WriteStartElement("Kodu");
                                    tw.WriteString(osDetail["Code"].ToString());
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("Adı");
                                    tw.WriteString(osDetail["Name"].ToString());
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("Birim");
                                    tw.WriteString(osDetail["Unit"].ToString());
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("Miktar");
                                    tw.WriteString(osDetail["Quantity"].ToString());
                                    tw.WriteEndElement();

                                    tw.WriteStartElement("Barkodlar");
                                    tw.WriteEndElement();

                                    tw.WriteEndElement();

                                }
                                // These two calls close Satirlar and then Fis.
                                tw.WriteEndElement();
                                tw.WriteEndElement();
                                tw.Flush();
                                tw.Close();
                                syncFile.Close();
                            }
                            else
                            {
                                TStringList outFile = new TStringList();
                                foreach (DataRow osDetail in osOperations.Tables["Details"].Rows)
                                {
                                    // Each detail becomes one line of SpecialArea1 and Quantity
                                    // joined by a semicolon, e.g. "A12;5".
                                    outFile.Append(Convert.ToString(osDetail["SpecialArea1"]) + ";" + Convert.ToString(osDetail["Quantity"]));
                                }
                                outFile.SaveToFile(strPath + Convert.ToString(osOperation["DocumentNo"]) + ".txt");
                            }
                        }
                    }
                    // Update counter
                    cnt++;

                    // Mark synchronized
                    if (DeleteMarkRows)
                    {
                        // The new Synchronized value stays in memory until osAdapter.Update at the
                        // end of the method.
                        osOperation["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                        // Details are deleted and saved right away because the Details table is
                        // cleared before the next operation; the operation row's DELETE waits for
                        // the final Update, where it takes the place of the UPDATE.
                        if (cbDeleteAfterSynchronization.Checked)
                        {
                            foreach (DataRow osDetail in osOperations.Tables["Details"].Rows) 
                                osDetail.Delete();
                            osDetailAdapter.Update(osOperations, "Details");
                            osOperation.Delete();
                        }
                    }

                    // Also drops deleted rows that Update has already applied, so the next Fill
                    // starts from an empty table.
                    osOperations.Tables["Details"].Clear();
                    // One step per operation, matching the Maximum of the row count.
                    pbStatus.Value += 1;
                }
            }  
            // else  to WebService
            else
            { 
                pbStatus.Value = 0;
                pbStatus.Minimum = 0;
                pbStatus.Maximum = osOperations.Tables["Operations"].Rows.Count;
                foreach (DataRow osOperation in osOperations.Tables["Operations"].Rows)     // Operations
                {
                    // Here Details is never cleared, so every operation's rows build up to send
                    // the whole batch in one call; a failed Fill is not caught and leaves the
                    // method.
                    osDetailAdapter.SelectCommand.Parameters["OperationID"].Value = osOperation["ID"];
                    osDetailAdapter.Fill(osOperations, "Details");
                    // Update counter
                    cnt++;
                    pbStatus.Value += 1;
                }

                // Nothing is sent or marked unless there is at least one operation and one detail
                // row.
                if (osOperations.Tables["Operations"].Rows.Count > 0 &&
                    osOperations.Tables["Details"].Rows.Count > 0)
                {
                    DataSet intranetResult = null;
                    if (!DeleteMarkRows)
                    {
                        try
                        {
                            // The whole DataSet, both tables, goes to the service; the returned
                            // DataSet carries any errors.
                            intranetResult = frmMain.ByteWS.SetInventory(frmMain.WebServicePass, DBName, osOperations);
                        }
                        catch (WebException weError)
                        {
                            // Collects message, status, inner exception and, for an HTTP reply,
                            // code, name and description, e.g. "500-InternalServerError" followed
                            // by the server's text.
                            System.Text.StringBuilder outString = new System.Text.StringBuilder();
                            outString.Append(string.Format("Messsage: {0}", weError.Message));
                            outString.Append("\n");
                            outString.Append("Status: " + weError.Status);
                            outString.Append("\n");
                            if (null != weError.InnerException)
                            {
                                outString.Append("InnerException: " + weError.InnerException.ToString());
                                outString.Append("\n");
                            }
                            HttpWebResponse response = weError.Response as HttpWebResponse;
                            if (null != response)
                            {
                                System.Net.HttpStatusCode status;
                                status = response.StatusCode;
                                string tempStr = ((int)status).ToString() + "-" + status + response.StatusDescription;
                                outString.Append(tempStr);
                                outString.Append("\n");

                                // Closing the response releases its connection.
                                response.Close();
                            }
                            // ExceptionFlag is a field of the form; this method only ever sets it
                            // to true.
                            ExceptionFlag = true; 
                            MessageBox.Show(outString.ToString());
                        }
                        // Check Error message table
                        if (!ExceptionFlag)
                            if (intranetResult.Tables.IndexOf("Message") > -1) 
                                ExceptionFlag = (intranetResult.Tables["Message"].Rows.Count > 0);
                    }
                    // In the mark pass no call is made, so marking depends on ExceptionFlag as it
                    // already stands.
                    if (ExceptionFlag)
                    {
                        if (intranetResult != null)
                        {
                            // The first message row is shown; any text containing "duplicate key",
                            // in any case, is replaced by a fixed local message about an existing
                            // document number.
                            string serverMessage = Convert.ToString(intranetResult.Tables["Message"].Rows[0]["Information"]);
                            if (serverMessage.ToLower().IndexOf("duplicate key") > -1)
                                serverMessage = "Tahsilata bağlı fiş numarası mevcut!";
                            MessageBox.Show("EXP 1 : " + serverMessage);
                        }
                    }
                    else
                    {
                        if (DeleteMarkRows)
                        {
                            // Same marking as in file mode, but Details holds the whole batch: the
                            // first operation with deletion on deletes and saves every detail row,
                            // Update then drops them from the table, and later operations find it
                            // empty.
                            foreach (DataRow osOperation in osOperations.Tables["Operations"].Rows)
                            {
                                osOperation["Synchronized"] = OperationSynchronizationType.ostSynchronized;
                                if (cbDeleteAfterSynchronization.Checked)
                                {
                                    foreach (DataRow osDetail in osOperations.Tables["Details"].Rows)
                                        osDetail.Delete();
                                    osDetailAdapter.Update(osOperations, "Details");
                                    osOperation.Delete();
                                }
                            }
                        }
                    }
                }
            }
            if (DeleteMarkRows)
                AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(cnt) + " adet fiş işaretlendi/silindi!");
            else
                AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(cnt) + " adet fiş aktarıldı!");
            // One Update saves all Synchronized changes and operation deletions; the export pass
            // never writes back.
            if (DeleteMarkRows)
                osAdapter.Update(osOperations, "Operations");
        }
        #endregion

        #region Async Operations
        // The database download: the request and its response, the file being written
        // (<dlFolder>byte<extFile>), one read buffer, and the bytes read so far against the length.
        private const int DataBlockSize = 8192;
        /// <summary>
        /// Only one read is pending at a time and OnDataRead writes this buffer out before starting
        /// the next, so one buffer serves the whole download.
        /// </summary>
        private byte[] dataBuffer;
        /// <summary>
        /// Used by plain string concatenation, so it must end with a path separator.
        /// </summary>
        private string dlFolder = "";
        private string downloadUrl = "";
        /// <summary>
        /// Appended to "byte" for the downloaded file name; AllDone handles only byte.zip and
        /// byte.sdf.
        /// </summary>
        private string extFile = "";
        private HttpWebRequest m_req;
        private HttpWebResponse m_resp;
        private FileStream m_fs;
        /// <summary>
        /// maxVal holds the response length and pbVal the running byte total, both read by
        /// UpdateProgressValue on the UI thread.
        /// </summary>
        private int maxVal = 0;
        private int pbVal = 0;

        /// <summary>
        /// Runs as the asynchronous callback of m_req, not on the UI thread, so form controls are
        /// reached only through Invoke.
        /// </summary>
        private void ResponseReceived(IAsyncResult res)
        {
            try 
            {
                // EndGetResponse also throws WebException for error status codes such as 404,
                // which the catch below sorts out.
                m_resp = (HttpWebResponse) m_req.EndGetResponse(res);
            }
            catch (WebException ex)
            {
                // Without a response, as with a DNS or connection failure, no message is shown;
                // DownloadFailed leaves the notice in the status label, as a failed start does.
                HttpWebResponse webResponse = ex.Response as HttpWebResponse;
                if (webResponse != null)
                {
                    if (webResponse.StatusCode == HttpStatusCode.NotFound)
                    {
                        MessageBox.Show("DB Dosyası Bulunamadı!");
                    }
                    else
                    {
                        MessageBox.Show("Hata! (" + webResponse.StatusCode.ToString() + ")");
                    }
                }
                // Invoke waits until DownloadFailed has run on the UI thread.
                Invoke(new EventHandler(DownloadFailed));
                return;
            }

            dataBuffer = new byte[DataBlockSize];
            // ContentLength is -1 when the server sends no length; UpdateProgressValue then leaves
            // the bar as it is.
            maxVal = (int) m_resp.ContentLength;
            // Progress bar
            pbProgress.Invoke(new EventHandler(SetProgressMax));
            // FileMode.Create truncates a file left from an earlier download.
            m_fs = new FileStream(GetCurrentDirectory() + "byte" + extFile, FileMode.Create);
            // Start reading data
            Stream ReadStream = m_resp.GetResponseStream();
            // Each completed read starts the next from OnDataRead, so reads form a chain until the
            // stream ends; the state object is not read back.
            ReadStream.BeginRead(dataBuffer, 0, DataBlockSize, new AsyncCallback(OnDataRead), this);
        }

        private void OnDataRead(IAsyncResult res)
        {
            Stream ReadStream = m_resp.GetResponseStream();
            // EndRead returns 0 once the stream ends; writing zero bytes changes nothing, and
            // progress is updated before the end is checked, so the final value is shown.
            int byteOut = ReadStream.EndRead(res);
            m_fs.Write(dataBuffer, 0, byteOut);
            pbVal += byteOut;
            pbProgress.Invoke(new EventHandler(UpdateProgressValue));
            if (byteOut > 0) 
            {
                ReadStream.BeginRead(dataBuffer, 0, DataBlockSize, new AsyncCallback(OnDataRead), this);
            }
            else 
            {
                // The file is closed before AllDone so it can be unpacked, deleted or moved.
                m_fs.Close();
                m_fs = null;
                Invoke(new EventHandler(AllDone));
            }
        }
        #endregion

        private string GetCurrentDirectory()
        {
            return dlFolder;
        }

        /// <summary>
        /// Take actions after download is finished
        /// </summary>
        private void AllDone(object sender, EventArgs e)
        {
            // Runs on the UI thread through Invoke from OnDataRead.
            lbDownloadStatus.Text = "DB Dosyası Alındı!";
            if (cbDownloadCompressed.Checked)
            {
                lbDownloadStatus.Text = "DB Dosyası Alındı! Açılıyor...";
                DirectoryInfo directorySelected = new DirectoryInfo(GetCurrentDirectory());
                // The exact pattern finds at most the one file byte.zip; Decompress writes
                // byte.sdf under frmMain.ApplicationPath.
                foreach (FileInfo fileToDecompress in directorySelected.GetFiles("byte.zip"))
                {
                    try
                    {
                        Decompress(fileToDecompress, pbProgress);
                        lbDownloadStatus.Text = "DB Dosyası Alındı!";
                    }
                    catch (Exception)
                    {
                        lbDownloadStatus.Text = "DB Dosyası Açılırken Hata Oluştu!";
                        // The partly written database must not replace the one in use.
                        File.Delete(frmMain.ApplicationPath + "byte.sdf");
                    }
                }
            }
            // The archive is removed whether or not unpacking worked.
            if (File.Exists(dlFolder + "byte.zip"))
                File.Delete(dlFolder + "byte.zip");
            // Change database; an empty download leaves the one in use.
            if (File.Exists(frmMain.ApplicationPath + "byte.sdf") && new FileInfo(frmMain.ApplicationPath + "byte.sdf").Length == 0)
                lbDownloadStatus.Text = "DB Dosyası Alınamadı!";
            else if (File.Exists(frmMain.ApplicationPath + "byte.sdf"))
            {
                // The connection is closed so the database file can be deleted and replaced.
                frmMain.DBConnection.Close();

                if (File.Exists(frmMain.ApplicationPath + "NorteBex.sdf"))
                    File.Delete(frmMain.ApplicationPath + "NorteBex.sdf");

                // The check above looks under frmMain.ApplicationPath while the move reads from
                // dlFolder, so both must name the same folder.
                File.Move(dlFolder + "byte.sdf", frmMain.ApplicationPath + "NorteBex.sdf");

                // Reopens the shared connection on the new file.
                frmMain.DBConnection.Open();
            }

            // Activate send/receive button
            btnExit.Enabled = true;
            btnSynchronizeFromWeb.Enabled = true;
            Cursor.Current = Cursors.Default;
            // Shows the final status text and closes the form in every outcome.
            MessageBox.Show(lbDownloadStatus.Text);
            Close();
        }

        /// <summary>
        /// Gives the buttons back after a download that got no response
        /// </summary>
        private void DownloadFailed(object sender, EventArgs e)
        {
            // Runs on the UI thread through Invoke from ResponseReceived; unlike AllDone, it
            // leaves the form open and the database untouched.
            lbDownloadStatus.Text = "DB Dosyası Alınamadı!";
            btnExit.Enabled = true;
            btnSynchronizeFromWeb.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        #region Input/Output Operations
        /// <summary>
        /// The input is read with GZipStream, so the file must be in gzip format despite its .zip
        /// name.
        /// </summary>
        public static void Decompress(FileInfo fi, ProgressBar inPB)
        {
            using (FileStream inFile = fi.OpenRead())
            {
                string origName = "byte.sdf";
                // Init progress bar
                using (FileStream inFileInfo = File.OpenRead(fi.FullName))
                {
                    // The last four bytes of a gzip file hold the uncompressed size modulo 2^32 in
                    // little-endian order, e.g. 00 00 10 00 gives 1,048,576; BitConverter reads
                    // them in the device's byte order.
                    inFileInfo.Position = inFileInfo.Length - 4;
                    // Read the last 4 bytes and convert to Int32 
                    // to get the length of target file
                    byte[] lengthBytes = new byte[4];
                    inFileInfo.Read(lengthBytes, 0, 4);
                    uint uncompressedLength = BitConverter.ToUInt32(lengthBytes, 0);
                    // Convert.ToInt32 throws OverflowException for sizes above Int32.MaxValue.
                    inPB.Maximum = Convert.ToInt32(uncompressedLength);
                    inPB.Minimum = 0;
                    inPB.Value = 0;
                }
                // Output always goes to byte.sdf under frmMain.ApplicationPath, overwriting any
                // earlier file.
                using (FileStream outFile = File.Create(frmMain.ApplicationPath + origName))
                {
                    using (GZipStream decompress = new GZipStream(inFile, CompressionMode.Decompress))
                    {
                        byte[] buffer = new byte[4096];

                        int numRead;
                        // Read returns 0 only at the end of the compressed data.
                        while ((numRead = decompress.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            outFile.Write(buffer, 0, numRead);
                            // Progress counts uncompressed bytes, so it reaches Maximum when the
                            // size in the trailer matches.
                            inPB.Value += numRead;
                            // Decompression runs on the UI thread, so DoEvents keeps the form
                            // redrawing between blocks.
                            Application.DoEvents();
                        }
                    }
                }
            }
        }
        #endregion 

        #region Progress Bar Sets
        public void UpdateProgressValue(object sender, EventArgs e)
        {
            // Progress is shown as a percentage of 0..100; for example, 30,000 of 120,000 bytes
            // gives 25. Without a length (-1) or with an empty response the bar is left as it is.
            if (maxVal > 0)
                pbProgress.Value = Convert.ToInt32(((double)pbVal / (double)maxVal) * 100);
            // Lets the bar redraw while the UI thread is held by Invoke.
            Application.DoEvents();
        }
        public void SetProgressMax(object sender, EventArgs e)
        {
            // The bar is set to 100 because UpdateProgressValue reports percentages rather than
            // bytes.
            pbProgress.Maximum = 100;
            Application.DoEvents();
        }
        #endregion
    }
}
