/*
 * Handles the New, Delete and Print commands of the product operation form, and receives text from
 * a serial device. New and Delete both end by starting a fresh operation through AddNewOperation:
 * New after discarding pending DataSet edits, Delete after removing revenue and the operation.
 * Both deletion paths are blocked while a live SerialDetails row has SerialState 1 and State 0.
 * Print takes one of three routes: a merged store-transfer sheet built from every operation
 * sharing the SpecialArea1 value, a web-service print queue, or the local print panel or direct
 * print. The serial part opens a port, and dRecieved gathers incoming bytes into rcvStr using the
 * macFound and macStart flags, writing the text to data.txt when a marker byte follows data.
 * Status text passes through the shared lblMsg field to DisplayPeykanMessage, which is run through
 * Invoke.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using NorteBex;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        private void lbNew_Click(object sender, System.EventArgs e)
        {
            // Starts true so the form resets without asking when nothing has changed.
            bool result = true;

            if (OperationOrDetailsHasChanges())
            {
                // The default button is No (Button2), so pressing Enter by accident keeps the
                // edits.
                DialogResult dr = MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?",
                                    "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button2);
                result = dr == DialogResult.Yes;
            }


            if (result)
            {
                // A value of -1 marks the shown operation as unsaved; lbDelete_Click and
                // lbPrint_Click both test this value.
                prnOperationID = -1;
                // RejectChanges removes added rows and restores modified or deleted ones; child
                // tables are reverted before Operations.
                MasterDS.Tables["Serials"].RejectChanges();
                MasterDS.Tables["SerialDetails"].RejectChanges();
                MasterDS.Tables["Details"].RejectChanges();
                MasterDS.Tables["Operations"].RejectChanges();

                // After the fresh operation is created, the shipping types also get their route,
                // customer and address combo texts cleared.
                AddNewOperation();
                if (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
                {
                    ((Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Route"]).Text = "";
                    ((Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Customer"]).Text = "";
                    ((Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Address"]).Text = "";

                }
                plList.Visible = false;
                plMaster.Visible = true;
            }
        }

        /// <summary>
        /// Scans SerialDetails for live rows of the given detail and returns false at the first one
        /// with SerialState 1 and State 0; an empty table gives true. Example: a row with DetailID
        /// 5, SerialState 1 and State 0 blocks detail 5, while the same row with State 1 does not.
        /// </summary>
        private bool CanDeleteDetail(int DetailID)
        {
            bool Result = true;
            System.Data.DataRow Row;
            for (int i = 0; i < MasterDS.Tables["SerialDetails"].Rows.Count; i++)
            {
                Row = MasterDS.Tables["SerialDetails"].Rows[i];
                // Rows marked Deleted are skipped because reading their current values throws.
                if (Row.RowState != DataRowState.Deleted)
                {
                    if (Convert.ToInt32(Row["DetailID"]) == DetailID)
                    {
                        if (Convert.ToInt32(Row["SerialState"]) == 1 && Convert.ToInt32(Row["State"]) == 0)
                        {
                            Result = false;
                            break;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Applies the same SerialState 1 and State 0 test as CanDeleteDetail but with no DetailID
        /// filter, so any such live row in SerialDetails blocks the deletion.
        /// </summary>
        private bool CanDeleteOperation()
        {
            bool Result = true;
            System.Data.DataRow Row;
            for (int i = 0; i < MasterDS.Tables["SerialDetails"].Rows.Count; i++)
            {
                Row = MasterDS.Tables["SerialDetails"].Rows[i];
                if (Row.RowState != DataRowState.Deleted)
                {
                    if (Convert.ToInt32(Row["SerialState"]) == 1 && Convert.ToInt32(Row["State"]) == 0)
                    {
                        Result = false;
                        break;
                    }
                }
            }
            return Result;
        }

        private void DeleteOperation()
        {
            if (CanDeleteOperation())
            {
                // Takes the ID from the Operations row at the list's active index and looks it up
                // by primary key; Rows.Find needs a primary key defined on the table.
                System.Data.DataRow OpRow = MasterDS.Tables["Operations"].Rows.Find(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["ID"]);
                // Revenue is removed before the operation row, and a new blank operation is then
                // started so the form does not stay on the deleted record.
                DeleteRevenue(OpRow);
                DeleteOperation(OpRow);
                AddNewOperation();
            }
            else
            {
                MessageBox.Show("Silinemedi! Çıkışı Yapılmış Seriler Var!");
            }
        }

        private void lbDelete_Click(object sender, System.EventArgs e)
        {
            // Only a saved operation (prnOperationID other than -1) can be deleted.
            if (prnOperationID == -1)
            {
                MessageBox.Show("Kaydedilmemiş Bir Faturayı Silemezsiniz!");
            }
            else
            {
                // The rights check receives the operation type and the delete rule; the
                // confirmation shows only when that check passes.
                if (frmMain.CheckSection((int)OpType, (int)RuleTypes.rtDelete))
                {
                    DialogResult dr = MessageBox.Show("Kayıt Silinecektir! Onaylıyormusunuz?",
                                    "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button2);

                    if (dr == DialogResult.Yes)
                    {
                        DeleteOperation();
                    }
                }
                else
                {
                    MessageBox.Show("Silme Yetkiniz Yok!");
                }
            }
        }

        private void tbCustomerSearchText_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the customer search box runs the same handler as the customer find
            // button.
            if (e.KeyCode == Keys.Enter)
                lbCustomerFind_Click(lbProductFind, EventArgs.Empty);
        }


        /// <summary>
        /// Writes nothing for empty text. Otherwise it cuts the text to PrnLength, converts it to
        /// the DOS character set and pads it to fill the field. Example: "ABC" with length 6 and
        /// atRigt becomes "   ABC". Length is measured before conversion, and an alignment outside
        /// the three cases leaves the text unpadded.
        /// </summary>
        private void PrintToEngine(SmartDevicePrintEngine PE, int x, int y, string PrnText, int PrnLength, AlignmentType AL)
        {
            if (PrnText != "")
            {
                if (PrnText.Length > PrnLength)
                    PrnText = PrnText.Substring(0, PrnLength);

                PrnText = PrnTools.ConvertToDosCharSet(PrnText);

                switch (AL)
                {
                    case AlignmentType.atLeft: PrnText = PrnText.PadRight(PrnLength, ' '); break;
                    case AlignmentType.atRigt: PrnText = PrnText.PadLeft(PrnLength, ' '); break;
                    case AlignmentType.atCenter: PrnText = PrnTools.CenterString(PrnLength, PrnText); break;
                }
                PE.WriteToLogicalPage(x, y, PrnText);
            }
        }

        private void PrintPeykan()
        {
        }

        private void lbPrint_Click(object sender, System.EventArgs e)
        {
            // The store-transfer print in this mode merges every document sharing the SpecialArea1
            // value onto a single sheet.
            if (OpType == OperationType.opStoreTransfer && frmMain.isPeykanMode)
            {
                if (MasterView.Items["SpecialArea1"].Text.Trim() == "")
                {
                    MessageBox.Show("Yazdırmak İçin Özel Alan Bilgisi Giriniz!");
                }
                else
                {
                    System.Data.DataRow tmp;
                    System.Data.DataTable dt, pt;
                    System.Data.SqlServerCe.SqlCeDataAdapter dsp;
                    DialogResult dr;

                    System.Data.DataRow PRow, Row;

                    SmartDevicePrintEngine PE;

                    pt = new System.Data.DataTable();
                    dsp = new System.Data.SqlServerCe.SqlCeDataAdapter();
                    dsp.SelectCommand = new System.Data.SqlServerCe.SqlCeCommand();
                    dsp.SelectCommand.Connection = frmMain.DBConnection;
                    // The LEFT JOINs keep a detail line even when its product, unit or lookup row
                    // is missing; those columns then come back null.
                    dsp.SelectCommand.CommandText = "Select Products.Code, Products.Name, Lookups.Code UnitCode, Details.Quantity " +
                                                     "from Details LEFT JOIN Products ON Details.ProductID = Products.ID " +
                                                     "LEFT JOIN Units ON (Details.ProductID = Units.ProductID) AND (Details.UnitID = Units.UnitID) " +
                                                     "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) " +
                                                     "WHERE Details.OperationID IN (SELECT ID FROM Operations WHERE (Operations.OperationType = ?) AND (Operations.SpecialArea1 = ?))";
                    // SQL Server CE binds the "?" placeholders in the order the parameters are
                    // added, so OperationType must come before SpecialArea1.
                    dsp.SelectCommand.Parameters.Add("@OperationType", System.Data.SqlDbType.Int);
                    dsp.SelectCommand.Parameters.Add("@SpecialArea1", System.Data.SqlDbType.NVarChar);
                    dsp.SelectCommand.Parameters["@OperationType"].Value = OpType;
                    dsp.SelectCommand.Parameters["@SpecialArea1"].Value = MasterView.Items["SpecialArea1"].Text.Trim();

                    dsp.Fill(pt);
                    // Clone copies only the schema; dt receives the merged lines.
                    dt = pt.Clone();

                    if (pt.Rows.Count > 0)
                    {
                        SqlCeCommand scCount = new SqlCeCommand();
                        scCount.Connection = frmMain.DBConnection;
                        // The document count shown in the confirmation comes from counting
                        // Operations rows with this SpecialArea1 value.
                        scCount.CommandText = "Select Count(*) From Operations Where SpecialArea1 = @SpecialArea1";
                        scCount.Parameters.Add("@SpecialArea1", System.Data.SqlDbType.NVarChar).Value = MasterView.Items["SpecialArea1"].Text.Trim();
                        dr = MessageBox.Show(Convert.ToString(scCount.ExecuteScalar()) +
                                             " Adet Belge Yazdırılacak! Onalıyormusunuz?", "Onay",
                                              MessageBoxButtons.YesNo, MessageBoxIcon.None,
                                              MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.Yes)
                        {
                            // Merges lines sharing Code and UnitCode by summing Quantity as a
                            // double. Example: (A, KG, 2), (B, AD, 1), (A, KG, 3) become (A, KG,
                            // 5) and (B, AD, 1); dt never holds two matching rows, so at most one
                            // row matches.
                            foreach (System.Data.DataRow PRow_loopVariable in pt.Rows)
                            {
                                PRow = PRow_loopVariable;
                                tmp = null;
                                foreach (System.Data.DataRow Row_loopVariable in dt.Rows)
                                {
                                    Row = Row_loopVariable;
                                    if ((Convert.ToString(PRow["Code"]) == Convert.ToString(Row["Code"])) && (Convert.ToString(PRow["UnitCode"]) == Convert.ToString(Row["UnitCode"])))
                                        tmp = Row;
                                }
                                if (tmp == null)
                                    dt.ImportRow(PRow);
                                else
                                    tmp["Quantity"] = Convert.ToDouble(tmp["Quantity"]) + (Convert.ToDouble(PRow["Quantity"]));
                            }

                            PE = new SmartDevicePrintEngine();
                            PE.mainForm = (frmMain)base.Owner;
                            // The port name is the prefix plus the stored port number plus one.
                            // Example: prefix "COM" and setting "1" give "COM2:".
                            PE.Port = AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") +
                                 Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":";
                            PE.sendTreshold = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold1", "10"));
                            // Every later x and y position is written into this logical page.
                            PE.CreatePage(60, 66);
                            PrintToEngine(PE, 16, 3, MasterView.Items["CreationDate"].Text, 10, AlignmentType.atLeft);
                            PrintToEngine(PE, 16, 4, MasterView.Items["CreationDate"].Text, 10, AlignmentType.atLeft);
                            PrintToEngine(PE, 1, 6, MasterView.Items["StoreInName"].Text, 50, AlignmentType.atLeft);

                            SqlCeCommand scSender = new SqlCeCommand();
                            scSender.Connection = frmMain.DBConnection;
                            scSender.CommandText = "SELECT TaxOffice, TaxNumber, Address1, Address2, Country, City, County, Part FROM Stores WHERE ID = @ID";
                            scSender.Parameters.Add("@ID", System.Data.SqlDbType.Int).Value = MasterView.Items["StoreInName"].Value;
                            SqlCeDataReader sSender = scSender.ExecuteReader();

                            // The store lines are printed only when a store matches. Otherwise
                            // they are left blank.
                            if (sSender.Read())
                            {
                            if (!(sSender.IsDBNull(2))) PrintToEngine(PE, 1, 7, sSender.GetString(2), 50, AlignmentType.atLeft);
                            if (!(sSender.IsDBNull(3))) PrintToEngine(PE, 1, 8, sSender.GetString(3), 50, AlignmentType.atLeft);
                            if (!(sSender.IsDBNull(4))) PrintToEngine(PE, 1, 9, sSender.GetString(4), 50, AlignmentType.atLeft);
                            if (!(sSender.IsDBNull(5))) PrintToEngine(PE, 1, 10, sSender.GetString(5), 50, AlignmentType.atLeft);
                            if (!(sSender.IsDBNull(0)) && !(sSender.IsDBNull(1))) PrintToEngine(PE, 1, 11, sSender.GetString(0) + " " + sSender.GetString(1), 55, AlignmentType.atLeft);
                            }

                            int li = 15;
                            foreach (System.Data.DataRow Row_loopVariable in dt.Rows)
                            {
                                Row = Row_loopVariable;
                                PrintToEngine(PE, 1, li, Convert.ToString(Row["Name"]), 40, AlignmentType.atLeft);
                                PrintToEngine(PE, 40, li, Convert.ToString(Row["Quantity"]), 8, AlignmentType.atRigt);
                                PrintToEngine(PE, 54, li, Convert.ToString(Row["UnitCOde"]), 6, AlignmentType.atLeft);
                                li = li + 1;
                            }


                            // In preview mode the page is added to the preview and the engine is
                            // kept. Otherwise it is printed and then disposed, even when Print
                            // threw.
                            if (frmMain.isPreviewMode)
                            {
                                PE.AddToPreview();
                            }
                            else
                            {
                                try
                                {
                                    PE.Print();
                                }
                                catch (System.Exception)
                                {
                                    MessageBox.Show("Yazdırma İşlemi Başarısız!");
                                }
                            }

                            if (!frmMain.isPreviewMode) PE.Dispose();
                        }
                    }
                    else
                        MessageBox.Show("Yazdırılacak Kayıt Bulunamadı!");

                    // This cleanup runs both when rows were found and when they were not.
                    dsp.Dispose();
                    dsp = null;
                    pt.Dispose();
                    pt = null;
                    dt.Dispose();
                    dt = null;
                }
            }
            else
            {
                // Every other operation type prints only a saved operation.
                if (prnOperationID > -1)
                {
                    bool netPrint = false;
                    // Network printing is offered only when the setting is true, and No is the
                    // default answer.
                    if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintByNetwork", "False")))
                    {
                        DialogResult dr = MessageBox.Show("Yazdırma işlemi ağ yazıcısı üzerindenmi yapılacak?", "Onay",
                                                       MessageBoxButtons.YesNo, MessageBoxIcon.None,
                                                       MessageBoxDefaultButton.Button2);
                        netPrint = dr == DialogResult.Yes;
                    }

                    if (netPrint)
                    {
                        // The scalar is unboxed as a byte, so the Synchronized column must come
                        // back as a byte value.
                        int td = (byte)DB.ExecuteScalar("Select Synchronized From Operations Where ID = " + Convert.ToString(prnOperationID));
                        if (td == (int)OperationSynchronizationType.ostNotSynchronized)
                            MessageBox.Show("Merkeze Gönderilmemiş Evrak Ağdan Yazdırılamaz!");
                        else
                        {
                            bool res = false;
                            Cursor.Current = Cursors.WaitCursor;
                            // The wait cursor covers the web-service call, which receives
                            // credentials read from settings, the operation type and the
                            // DocumentNo text.
                            res = frmMain.ByteWS.PrintOverNET(frmMain.WebServicePass, frmMain.DBName,
                                                                AppSettings.ReadSettingValue("Configuration", "CompanyCode", ""),
                                                                 AppSettings.ReadSettingValue("StartUp", "LastUserName", ""),
                                                                 AppSettings.ReadSettingValue("StartUp", "LastUserPass", ""),
                                                                 (int)OpType, MasterView.Items["DocumentNo"].Text);
                            Cursor.Current = Cursors.Default;
                            if (res)
                                MessageBox.Show("Belge Yazdırma Kuyruğuna Gönderildi!");
                            else
                                MessageBox.Show("Belge Yazdırma Kuyruğuna Gönderilemedi!");
                        }
                    }
                    else
                    {
                        // The print panel opens when no printer is active (index 0) or when the
                        // user has not chosen to stop being asked. While it is open, navigation,
                        // New, Delete and the master view are disabled.
                        if (ActivePrinterIndex == 0 || (ActivePrinterIndex > 0 && !prnDontAskAgain))
                        {
                            plPrint.Visible = true;
                            lbSelectOperation.Enabled = false;
                            lbMasterNext.Enabled = false;
                            lbNew.Enabled = false;
                            lbDelete.Enabled = false;
                            MasterView.Enabled = false;
                        }
                        else
                        {
                            // Route-based shipping runs lbDetailNext_Click with DontAskAnything
                            // set before printing, and clears the flag afterwards.
                            if (isShipWithRoute && (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy))
                            {
                                DontAskAnything = true;
                                lbDetailNext_Click(lbPrint, System.EventArgs.Empty);
                            }

                            btnPrint_Click(null, System.EventArgs.Empty);

                            if (isShipWithRoute && (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy))
                            {
                                //Son Ürün Eklemeden Hata Olduğunda Eksik Kaydı Silmeye yarar
                                if (CanDeleteOperation())
                                {
                                    // The incomplete record is removed only when deletion is
                                    // allowed and a list row is active.
                                    if (MasterList.ActiveRowIndex > -1)
                                    {
                                        System.Data.DataRow OpRow = MasterDS.Tables["Operations"].Rows.Find(MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["ID"]);
                                        DeleteRevenue(OpRow);
                                        DeleteOperation(OpRow);
                                    }
                                }
                                DontAskAnything = false;
                            }
                        }
                    }
                }
            }
        }

        private void tbGridInput_GotFocus(object sender, EventArgs e)
        {
            // The keyboard is toggled on, and the second argument is true when the grid input does
            // not allow text.
            ToggleKeyboard(true, !tbGridInput.AllowText);
        }

        /// <summary>
        /// Enables or disables the detail-page controls together; ConnectToPeykanDevice passes
        /// false while the device panel is open and true when the port fails.
        /// </summary>
        public void ChangeState(bool inValue)
        {
            lbPrepare.Enabled = inValue;
            lbDetailBack.Enabled = inValue;
            lbDetailNext.Enabled = inValue;
            DetailsList.Enabled = inValue;
            lbProductSearchField.Enabled = inValue;
            lbProductSearchCriteria.Enabled = inValue;
            tbProductSearchText.Enabled = inValue;
            lbProductFind.Enabled = inValue;
        }

        private void DisplayPeykanMessage(object sender, EventArgs e)
        {
            // Runs on the UI thread through Invoke and shows whatever dRecieved last stored in
            // lblMsg.
            lblPeykan.Text = lblMsg;
            // The comparison must match the completion text set in dRecieved exactly; only then
            // does the cancel button read "Aktar".
            if (lblMsg == "Veri Alımı Tamamlandı")
                btnCancelPeykan.Text = "Aktar";
        }

        /// <summary>
        /// Handles the port's DataReceived event and drains the input buffer one byte at a time.
        /// Label changes are marshalled to the form through Invoke.
        /// </summary>
        private void dRecieved()
        {
            try
            {
                byte[] b = new byte[1];

                while (commDevice.InBufferCount > 0)
                {
                    b = commDevice.Input;
                    if (b.Length > 0)
                    {
                        // Any byte other than 81, 8 or 1 is appended to rcvStr as ASCII text, and
                        // the running length is shown.
                        if (b[0] != 81 && b[0] != 8 && b[0] != 1)
                        {
                            rcvStr += System.Text.Encoding.ASCII.GetString(b, 0, b.Length);
                            if (!macStart)
                                macStart = true;

                            lblMsg = "Veri Alınıyor (" + rcvStr.Length + ")";
                            Invoke(new EventHandler(DisplayPeykanMessage));
                        }
                        else
                        {
                            // The first marker byte only marks the device as found. A marker
                            // arriving after data has started ends the transfer and saves the
                            // text. A marker arriving before any data does nothing. Example: 1,
                            // 'A', 'B', 8 shows "connected", then lengths 1 and 2, then
                            // "complete", and data.txt holds "AB".
                            if (!macFound)
                            {
                                macFound = true;
                                lblMsg = "Cihaz Bağlandı";
                                Invoke(new EventHandler(DisplayPeykanMessage));

                            }
                            else if (macStart)
                            {
                                macEnd = true;
                                lblMsg = "Veri Alımı Tamamlandı";
                                Invoke(new EventHandler(DisplayPeykanMessage));

                                // macStart is never reset here, so every later marker byte saves
                                // the whole of rcvStr to the file again.
                                TStringList MyStringList = new TStringList();
                                MyStringList.Text = rcvStr;
                                MyStringList.SaveToFile(frmMain.ApplicationPath + "data.txt");
                                MyStringList = null;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception during reading stops the loop and shows "HATA".
                lblMsg = "HATA";
                Invoke(new EventHandler(DisplayPeykanMessage));
            }
        }

        private void ConnectToPeykanDevice()
        {
            // Detail-page controls stay disabled while the device panel is shown.
            ChangeState(false);
            pnlPeykanOuter.Visible = true;
            pnlPeykanOuter.BringToFront();
            lblPeykan.Enabled = true;
            btnCancelPeykan.Enabled = true;
            try
            {
                // The receive state is cleared before a new port is attached, so data from an
                // earlier session is not mixed in.
                rcvStr = "";
                macFound = false;
                macStart = false;
                macEnd = false;

                lblPeykan.Text = "Port Açılıyor";
                portSettings = new OpenNETCF.IO.Serial.HandshakeNone();
                // The port name is built as for the printer, from the second port settings.
                // Example: "COM" with "1" gives "COM2:".
                commDevice = new OpenNETCF.IO.Serial.Port(AppSettings.ReadSettingValue("Master", "cbPortPrefix2", "COM") +
                                Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort2", "1")) + 1) + ":", portSettings);
                commDevice.Settings.BaudRate = OpenNETCF.IO.Serial.BaudRates.CBR_9600;
                // Thresholds of 1 raise the event for each byte, and InputLen 1 makes Input return
                // a single byte, which matches the b[0] test in dRecieved.
                commDevice.RThreshold = 1;
                commDevice.InputLen = 1;
                commDevice.SThreshold = 1;
                // The handler is attached before Open, so it is already in place when the port
                // starts receiving.
                commDevice.DataReceived += new OpenNETCF.IO.Serial.Port.CommEvent(dRecieved);
                commDevice.Open();

                lblPeykan.Text = "Cihaz Bekleniyor";
            }
            catch
            {
                // On failure the controls are restored and the panel is hidden. The close attempt
                // sits in its own try because commDevice may be null or unopened, and its errors
                // are ignored.
                ChangeState(true);
                pnlPeykanOuter.Visible = false;
                MessageBox.Show("Port Açılamadı!");
                try
                {
                    commDevice.Close();
                    commDevice.Dispose();
                    commDevice = null;
                }
                catch
                {
                }
            }
        }
    }
}
