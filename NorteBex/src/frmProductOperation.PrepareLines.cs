/*
 * Runs the form's prepare button, whose caption picks the action. It can connect to a device,
 * toggle row visibility, fill detail lines from local stock, or load a slip or store balances from
 * a web service into MasterDS. Imported lines go through AddToDetails, and their unit, price,
 * currency and serial fields are then written straight onto the returned Details row.
 * ActivateNextCell and ActivateCell place an overlay text box over the next editable cell of the
 * active DetailsList row. LoadSerialPanel fills SelectSerials for one detail line. State passes
 * between them through form fields such as ActiveCellIndex, myEditRowID and MaxInputValue.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Text;

using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        /// <summary>
        /// The caption is tested by a series of separate if blocks rather than one switch, so each
        /// block sees the caption as left by the blocks before it. RefreshLineCountDisplay runs at
        /// the end of every path except the early return after a failed web call.
        /// </summary>
        private void lbPrepare_Click(object sender, System.EventArgs e)
        {
            // Stays true unless the user chooses to resend the data left in data.txt, in which
            // case no new connection is made.
            bool FlagToGet = true;

            if (lbPrepare.Text == "Bağlan")
            {
                FlagToGet = true;
                // A data.txt in the application folder holds data left from an earlier transfer.
                // The prompt defaults to the second button, No, so an accidental confirm starts a
                // fresh connection.
                if (File.Exists(frmMain.ApplicationPath + "data.txt"))
                {
                    DialogResult DR = MessageBox.Show("Önceki Aktarımdan Kalan Bilgileri Yeniden Aktarmak İstermisiniz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (DR == DialogResult.Yes)
                    {
                        FlagToGet = false;

                        // The button's caption is set to "Aktar" before its Click handler is
                        // called directly with a null sender, so the handler runs with that
                        // caption in place.
                        btnCancelPeykan.Text = "Aktar";
                        btnCancelPeykan_Click(null, EventArgs.Empty);
                    }
                }

                if (FlagToGet)
                    ConnectToPeykanDevice();
            }

            // After "Gizle" is flipped to "Göster", the else-if stops the same click from flipping
            // the caption straight back.
            if (lbPrepare.Text == "Gizle")
            {
                ShowHideRows(true);
                lbPrepare.Text = "Göster";
            }
            else if (lbPrepare.Text == "Göster")
            {
                ShowHideRows(false);
                lbPrepare.Text = "Gizle";
            }

            // Both "Hazırla" and "Al" offer to clear the existing lines first. Answering No keeps
            // them, and the new lines are added alongside.
            if (lbPrepare.Text == "Hazırla" || lbPrepare.Text == "Al")
            {
                if (MasterDS.Tables["Details"].Rows.Count > 0)
                {
                    DialogResult DR = MessageBox.Show("Mevcut kayıtların silinmesini istermisiniz", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (DR == DialogResult.Yes)
                    {
                        // The loop walks from the end, so indexes stay valid if a deletion takes a
                        // row out of the collection, as DataTable does for added rows that were
                        // never saved.
                        for (int i = MasterDS.Tables["Details"].Rows.Count - 1; i >= 0; i--)
                        {
                            DataRow row = MasterDS.Tables["Details"].Rows[i];
                            // Rows already marked Deleted are skipped because their ID can no
                            // longer be read. CanDeleteDetail can veto single rows, and those rows
                            // stay in place.
                            if (row.RowState != DataRowState.Deleted && CanDeleteDetail(Convert.ToInt32(row["ID"])))
                                DeleteDetailListItem(Convert.ToInt32(row["ID"]));
                        }
                    }
                }
            }

            if (lbPrepare.Text == "Hazırla")
            {
                Cursor.Current = Cursors.WaitCursor;

                // The adapters and commands are created before the try, so the finally block can
                // always dispose them.
                SqlCeDataAdapter PR_TA = new SqlCeDataAdapter();
                SqlCeDataAdapter RT_TA = new SqlCeDataAdapter();
                SqlCeCommand PR_CO = new SqlCeCommand();
                SqlCeCommand RT_CO = new SqlCeCommand();
                try
                {
                    PR_CO.Connection = frmMain.DBConnection;
                    // On-hand quantity is StockIn minus StockOut, divided by the multiplier of one
                    // unit per product. For ProductType 0 that is the default unit; for
                    // ProductType 1 it is the unit with SequenceNo 0. For example, StockIn 30,
                    // StockOut 6 and Multiplier 12 give 2. Products with no positive stock are not
                    // returned.
                    PR_CO.CommandText = "SELECT Products.ID ProductID, (Products.StockIn - Products.StockOut) / Units.Multiplier Quantity FROM Products " +
                        "LEFT JOIN Units ON (Units.ProductID = Products.ID) AND (((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                        "WHERE Products.StockIn - Products.StockOut > 0";
                    PR_TA.SelectCommand = PR_CO;
                    DataTable PR = new DataTable("PR");
                    PR_TA.Fill(PR);

                    DataTable RT = null;
                    // When the return store differs from the default store, quantities already
                    // recorded on operations of type 90 are taken off the on-hand figure.
                    if (DefaultStoreID != ReturnStoreID)
                    {
                        RT_CO.Connection = frmMain.DBConnection;
                        // Sums each product's detail quantities over those operations, converted
                        // with the same unit rule as the stock query, so both figures are in the
                        // same unit.
                        RT_CO.CommandText = "SELECT Details.ProductID, SUM(Details.Quantity / Units.Multiplier) Quantity FROM Details " +
						    "LEFT JOIN Products ON (Products.ID = Details.ProductID) " +
						    "LEFT JOIN Units ON (Units.ProductID = Details.ProductID) AND (((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
						    "WHERE (Details.OperationID IN (SELECT ID FROM Operations WHERE OperationType=90)) GROUP BY Details.ProductID";
                        RT_TA.SelectCommand = RT_CO;
                        RT = new DataTable("RT");
                        RT_TA.Fill(RT);
                        // The primary key on ProductID is what lets Rows.Find look up a product's
                        // returned total below.
                        RT.PrimaryKey = new DataColumn[] {RT.Columns["ProductID"]};
                    }

                    double Quantity = 0;
                    foreach (DataRow PR_Row in PR.Rows)
                    {
                        // Example: on-hand 5 and a returned total of 2 add a line with quantity 3.
                        // A product with no returned total keeps its full on-hand figure. No check
                        // follows, so a result of zero or below is still passed on.
                        Quantity = Convert.ToDouble(PR_Row["Quantity"]);
                        if (DefaultStoreID != ReturnStoreID)
                        {
                            DataRow RT_Row = RT.Rows.Find(Convert.ToInt32(PR_Row["ProductID"]));
                            if (RT_Row != null)
                                Quantity -= Convert.ToDouble(RT_Row["Quantity"]);
                        }
                        AddToDetails(Convert.ToInt32(PR_Row["ProductID"]), -1, -1, "", Quantity, -1, false, -1, "", "");
                    }
                }
                finally
                {
                    PR_CO.Dispose();
                    PR_TA.Dispose();
                    // Tests the same condition as the query block above.
                    if (DefaultStoreID != ReturnStoreID)
                    {
                        RT_CO.Dispose();
                        RT_TA.Dispose();
                    }
                }

                Cursor.Current = Cursors.Default;
            }

            if (lbPrepare.Text == "Al")
            {
                // At most one of these two flags ends up true. The balances prompt appears only
                // when the slip prompt is declined.
                bool StoreSlip = false;
                bool CurrentSlip = false;

                DialogResult DR = DialogResult.Yes;
                DR = MessageBox.Show(MasterView.Items["DocumentNo"].Text + " nolu depo nakil fişi merkezden alınacaktır! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                StoreSlip = DR == DialogResult.Yes;

                if (StoreSlip == false)
                {
                    DR = MessageBox.Show(DefaultStoreName + " deposundaki mevcutlar alınacaktır! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    CurrentSlip = DR == DialogResult.Yes;
                }
				
                if (StoreSlip || CurrentSlip)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // DoEvents lets the wait cursor paint before the blocking web service call.
                    Application.DoEvents();
                    DataSet DS = null;
                    try
                    {
                        // Balances come for DefaultStoreID; the slip is requested by the
                        // DocumentNo shown in MasterView, along with fixed numeric arguments. The
                        // rest of this block reads an "Operations" table and a "Details" table
                        // from the returned DataSet.
                        if (CurrentSlip) DS = frmMain.ByteWS.GetStoreBalances(frmMain.WebServicePass, frmMain.DBName, DefaultStoreID);
                        if (StoreSlip) DS = frmMain.ByteWS.GetOperation(frmMain.WebServicePass, frmMain.DBName, MasterView.Items["DocumentNo"].Text, 11002, 70, 0);
                    }
                    catch (WebException WE)
                    {
                        // Only WebException is caught here. The message gathers Message, Status,
                        // any inner exception and, for HTTP failures, the status code, and DS
                        // stays null.
                        StringBuilder Exceptions = new StringBuilder();
                        Exceptions.Append(string.Format("Messsage: {0}", WE.Message));
                        Exceptions.Append("\n");
                        Exceptions.Append("Status: " + WE.Status);
                        Exceptions.Append("\n");
                        if (null != WE.InnerException)
                        {
                            Exceptions.Append("InnerException: " + WE.InnerException.ToString());
                            Exceptions.Append("\n");
                        }
                        HttpWebResponse response = WE.Response as HttpWebResponse;
                        if (null != response)
                        {
                            HttpStatusCode status = response.StatusCode;
                            // Code and name are joined by a dash, and the description follows with
                            // no separator. For example, 404 gives "404-NotFound" followed
                            // directly by the server's text.
                            string statusDescription = (int)status + "-" + status + response.StatusDescription;
                            Exceptions.Append(statusDescription);
                            Exceptions.Append("\n");
                            // The error response is closed once its status has been read.
                            response.Close();
                        }
                        MessageBox.Show(Exceptions.ToString());
                    }

                    // A null DataSet comes from a caught WebException or from a call that returned
                    // nothing. The method then restores the cursor, refreshes the count and
                    // leaves.
                    if (DS == null)
                    {
                        Cursor.Current = Cursors.Default;
                        RefreshLineCountDisplay();
                        return;
                    }

					// The "Message" table is optional. Only the Information value of its first row
					// is shown, and processing carries on.
					bool ReadMessage = false; if (DS.Tables.IndexOf("Message") > -1) ReadMessage = DS.Tables["Message"].Rows.Count>0;
                    if (ReadMessage)
                    {
                        string MSG = Convert.ToString(DS.Tables["Message"].Rows[0]["Information"]);
						MessageBox.Show("EXP 1 : " + MSG);
                    }

                    if (DS.Tables["Operations"].Rows.Count > 0)
                    {
                        // The first operation row's DEPOID must equal the Value of the StoreInName
                        // item. Otherwise nothing is imported and the mismatch message is shown.
                        if (Convert.ToInt32(DS.Tables["Operations"].Rows[0]["DEPOID"]) == Convert.ToInt32(MasterView.Items["StoreInName"].Value))
                        {
                            isSynchronized = true;
                            // Unlike the clearing done at the start of this method, this removes
                            // every live detail row with DataRow.Delete and does not ask
                            // CanDeleteDetail.
                            for (int d = MasterDS.Tables["Details"].Rows.Count - 1; d >= 0; d--)
                            {
                                DataRow DR1 = MasterDS.Tables["Details"].Rows[d];
                                if (DR1.RowState != DataRowState.Deleted)
                                    DR1.Delete();
                            }
                            #region

                            // These variables are declared once and reused, so each loop pass
                            // overwrites them.
                            int UnitSequenceNo = 0;
                            int NewIn_DetailID = 0;
                            string UnitCode = "";
                            bool isProduct = false;
                            DataRow r = null;
                            DataRow pSerial = null;
                            DataRow pSerialDetail = null;
                            // BeginInit and EndInit bracket the bulk insert. Failures on a single
                            // line are caught inside the loop, so one bad line does not stop the
                            // rest.
                            DetailsList.BeginInit();
							foreach (DataRow pRow in DS.Tables["Details"].Rows)
                            {
                                try
                                {
                                    isProduct = true;
                                    // The stored SequenceNo is unboxed as a byte. Any exception
                                    // from either lookup or its cast lands in the catch, which
                                    // shows "Ürün Bulunamadı!" and skips this line.
                                    UnitSequenceNo = (byte)DB.ExecuteScalar("SELECT Units.SequenceNo FROM Units WHERE (ProductID = " + Convert.ToInt32(pRow["KARTID"]) + ") AND (UnitID = " + Convert.ToInt32(pRow["BIRIMID"]) + ")");
                                    // The row gets the stored SequenceNo plus one, so a stored 0
                                    // becomes 1.
                                    UnitSequenceNo++;
                                    UnitCode = (string)DB.ExecuteScalar("SELECT Lookups.Code UnitCode FROM Units " +
                                        "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) " +
										"WHERE (ProductID = " + Convert.ToInt32(pRow["KARTID"]) + ") AND (UnitID = " + Convert.ToInt32(pRow["BIRIMID"]) + ")");
                                }
                                catch
                                {
                                    isProduct = false;
                                    MessageBox.Show("Ürün Bulunamadı!");
                                }
								if (isProduct)
								{
									try
									{
										// AddToDetails returns the new detail ID. The row is then
										// found by that key, and its unit, multiplier, group,
										// price and currency fields are overwritten with the web
										// service values.
										NewIn_DetailID = AddToDetails(Convert.ToInt32(pRow["KARTID"]), Convert.ToInt32(pRow["BARKODID"]), -1, "", Convert.ToDouble(pRow["MIKTAR"]), -1, true, -1, "", "");
										r = MasterDS.Tables["Details"].Rows.Find(NewIn_DetailID); // Kartı aldım
										r["UnitID"] = pRow["BIRIMID"];
										r["UnitSequenceNo"] = UnitSequenceNo;
										r["Unit"] = UnitCode;
										r["Multiplier1"] = pRow["BIRIM1KATSAYI"];
										r["Multiplier2"] = pRow["BIRIM2KATSAYI"];
										r["Multiplier3"] = pRow["BIRIM3KATSAYI"];
										r["SpecialGroup1"] = pRow["OZELGRUP1"];
										r["Price"] = pRow["FIYAT"];
										r["PriceCurrency"] = pRow["DFIYAT"];
										r["CurrencyID"] = pRow["DOVIZID"];
										// Convert.ToString turns a missing symbol (null or DBNull)
										// into an empty string.
										r["CurrencySymbol"] = Convert.ToString(DB.ExecuteScalar("SELECT Symbol FROM Currencies WHERE (ID = ?)", new SqlCeParameter[] { new SqlCeParameter("ID", Convert.ToInt32(pRow["DOVIZID"])) }));
										r["LocalCurrencyValue"] = pRow["KUR_YEREL"];
										// The "Serials" table is optional. For each detail line,
										// every serial row is scanned, and those whose FISHARID
										// equals the line's ID are attached to it.
										if (DS.Tables.IndexOf("Serials") > -1)
										{
										    if (DS.Tables["Serials"].Rows.Count > 0)
										    {
										        DataRow pSerialTable;
										        for (int lp = 0; lp < DS.Tables["Serials"].Rows.Count; lp++)
										        {
										            pSerialTable = DS.Tables["Serials"].Rows[lp];
										            if (Convert.ToInt32(pSerialTable["FISHARID"]) == Convert.ToInt32(pRow["ID"]))
										            {
										                // The serial is recorded as in DefaultStoreID, with
										                // the out store taken from CIKISDEPOID, and starts
										                // at State 0.
										                pSerial = MasterDS.Tables["Serials"].NewRow();
										                pSerial["ProductID"] = pSerialTable["STOKID"];
										                pSerial["StoreInID"] = DefaultStoreID;
										                pSerial["StoreOutID"] = pSerialTable["CIKISDEPOID"];
										                pSerial["SerialNo"] = pSerialTable["SERINO"];
										                pSerial["WarrantyMonth"] = pSerialTable["GRN_AY"];
										                pSerial["WarrantyFirstDate"] = pSerialTable["GRN_BASTAR"];
										                pSerial["WarrantyLastDate"] = pSerialTable["GRN_SONTAR"];
										                pSerial["WarrantyFinishDate"] = pSerialTable["GRN_BITTAR"];
										                pSerial["WarrantyFinishState"] = pSerialTable["GRN_BIT_TIP"];
										                pSerial["State"] = 0;
										                MasterDS.Tables["Serials"].Rows.Add(pSerial);

										                // A SerialDetails row links the serial to this
										                // operation, the new detail line and DefaultStoreID.
										                // Its SerialID is read only after the Serials row
										                // has been added, so it takes whatever ID that row
										                // holds at that point.
										                pSerialDetail = MasterDS.Tables["SerialDetails"].NewRow();
										                pSerialDetail["SerialNo"] = pSerialTable["SERINO"];
										                pSerialDetail["WarrantyMonth"] = pSerialTable["GRN_AY"];
										                pSerialDetail["WarrantyFirstDate"] = pSerialTable["GRN_BASTAR"];
										                pSerialDetail["WarrantyLastDate"] = pSerialTable["GRN_SONTAR"];
										                pSerialDetail["OperationType"] = (int)OpType;
										                pSerialDetail["OperationID"] = MasterView.CurrentRow["ID"];
										                pSerialDetail["DetailID"] = NewIn_DetailID;
										                pSerialDetail["SerialID"] = pSerial["ID"];
										                pSerialDetail["StoreID"] = DefaultStoreID;
										                pSerialDetail["State"] = 0;
										                pSerialDetail["SerialState"] = 0;
										                MasterDS.Tables["SerialDetails"].Rows.Add(pSerialDetail);
										            }
										        }
										    }
										}
									}
									catch (Exception Exp)
									{
										// The error is shown and the loop moves to the next line.
										// Any fields already written to r before the failure stay
										// on it.
										MessageBox.Show("Ürün Eklenemedi! - (" + Exp.Message + ")");
									}
								}
							}
							DetailsList.EndInit();

                            #endregion

                            // All type 340 lookups are deleted even when the response has no
                            // SpecialGroups table. Each inserted row takes its LookupType from its
                            // own TIP value.
                            DB.ExecuteNonQuery("DELETE FROM Lookups WHERE LookupType = 340");
                            SqlCeCommand LookupCommand = new SqlCeCommand();
                            LookupCommand.Connection = frmMain.DBConnection;
                            // SqlServerCe binds the ? placeholders by position, so the parameters
                            // must be added in ID, LookupType, Code, Information order.
                            LookupCommand.CommandText = "INSERT INTO Lookups ( ID, LookupType, Code, Information ) VALUES ( ?, ?, ?, ? )";
                            LookupCommand.Parameters.Clear();
                            LookupCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                            LookupCommand.Parameters.Add("@LookupType", SqlDbType.Int, 4, "LookupType");
                            LookupCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                            LookupCommand.Parameters.Add("@Information", SqlDbType.NVarChar, 40, "Information");

                            if (DS.Tables.IndexOf("SpecialGroups") > -1)
                            {
                                foreach (DataRow pRow in DS.Tables["SpecialGroups"].Rows)
                                {
                                    LookupCommand.Parameters["@ID"].Value = pRow["ID"];
                                    LookupCommand.Parameters["@LookupType"].Value = pRow["TIP"];
                                    LookupCommand.Parameters["@Code"].Value = pRow["KOD"];
                                    LookupCommand.Parameters["@Information"].Value = pRow["IZAH"];
                                    LookupCommand.ExecuteNonQuery();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Fişdeki Depoyla Cihazdaki Depo Farklı!");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Fiş numarasına sahip kayıt bulunamadı!");
                    }
                    Cursor.Current = Cursors.Default;
                }
            }

            RefreshLineCountDisplay();
        }

        /// <summary>
        /// ActiveCellIndex moves forward one place, wrapping to 0 past the last cell of the
        /// "Selected" template. The method then stops at the first cell from there to the end that
        /// ActivateCell accepts. Example: with 6 cells and index 5, the index becomes 0 and cells 0
        /// to 5 are tried. The search does not wrap a second time. If nothing is accepted, or no
        /// row is active, the index stays advanced and no editor moves.
        /// </summary>
        private void ActivateNextCell()
        {
            ActiveCellIndex++;
            if (ActiveCellIndex == DetailsList.Templates["Selected"].CellTemplates.Count)
                ActiveCellIndex = 0;
            for (int i = ActiveCellIndex; i < DetailsList.Templates["Selected"].CellTemplates.Count; i++)
            {
                Cell pCell = DetailsList.Templates["Selected"].CellTemplates[i];
                if (DetailsList.ActiveRowIndex > -1)
                {
                    Row pRow = DetailsList.DataRows[DetailsList.ActiveRowIndex];
                    if (ActivateCell(i, pCell, pRow))
                    {
                        ActiveCellIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for the listed text cell names, except for CurrencyValue on a row in the
        /// local currency. Any other name returns false. The AppSettings flags, which default to
        /// "true", decide whether the overlay editor is actually shown.
        /// </summary>
        private bool ActivateCell(int inCellIndex, Cell inCell, Row inRow)
        {
            bool tbIsActive = false;
            bool cbIsActive = false;

            switch (inCell.Name)
            {
                case "Discount1":
                case "Discount2":
                case "Discount3":
                case "Discount4":
                case "Discount5":
                case "Quantity":
                case "Price":
                case "CurrencyValue":
                case "VAT":
                case "SpecialArea1":
                case "SpecialArea2":
                    bool isActive = true;
                    tbIsActive = true;
                    if (inCell.Name == "Quantity")
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangeQuantity", "true"));
                    if (inCell.Name == "Price" && isActive)
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbChangePrice", "true"));
                    if (inCell.Name == "Discount1" && isActive)
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR1", "true"));
                    if (inCell.Name == "Discount2" && isActive)
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR2", "true"));
                    if (inCell.Name == "Discount3" && isActive)
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR3", "true"));
                    if (inCell.Name == "Discount4" && isActive)
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR4", "true"));
                    if (inCell.Name == "Discount5" && isActive)
                        isActive = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbCanChangeDR5", "true"));
                    // A row already in frmMain.LocalCurrencyID has no currency value to edit, so
                    // this cell is rejected outright.
                    if (inCell.Name == "CurrencyValue")
                        if (Convert.ToInt32(inRow["CurrencyID"]) == frmMain.LocalCurrencyID)
                        {
                            isActive = false;
                            tbIsActive = false;
                        }

                    if (isActive)
                    {
                        // Input starts numeric-only. Only SpecialArea1 and SpecialArea2 can allow
                        // text, and only when cbUseNumericSA is false.
                        tbGridInput.AllowText = false;
                        tbGridInput.Parent = plDetail;
                        tbGridInput.Visible = false;
                        // These fields record which row, row index and column the overlay editor
                        // is bound to.
                        myEditRowID = inRow["ID"].ToString();
                        myEditRowIndex = DetailsList.ActiveRowIndex;
                        myEditColumn = inCell.CellSource.ColumnName.ToString();
                        tbGridInput.Left = DetailsList.Left + inCell.Bounds.Left;
						// The value EnsureVisible returns is added to the cell's top, plus a 2
						// pixel offset, to place the editor over the row after it is scrolled into
						// view.
						tbGridInput.Top = DetailsList.Top + inCell.Bounds.Top + DetailsList.EnsureVisible(DetailsList.ActiveRowIndex, true) + 2;
                        // A width of -1 means the cell stretches, so the editor runs to the list's
                        // right edge less 12 pixels.
                        if (inCell.Bounds.Width != -1)
                        {
                            tbGridInput.Width = inCell.Bounds.Width;
                        }
                        else
                        {
                            tbGridInput.Width = DetailsList.Width - inCell.Bounds.Left - 12;
                        }
                        tbGridInput.Height = inCell.Bounds.Height - 2;
                        tbGridInput.Text = Convert.ToString(inRow[inCell.CellSource.ColumnName.ToString()]);
                        // Cleared so a freshly opened editor starts as unchanged.
                        myValueChanged = false;
                        // The 2-character limit stays only for VAT. Quantity, Price, CurrencyValue
                        // and discounts get 10, and the special areas get 40.
                        tbGridInput.MaxLength = 2;
                        if ((inCell.Name == "Quantity") || (inCell.Name == "Price") || (inCell.Name == "CurrencyValue") || (inCell.Name.IndexOf("Discount") == 0))
                            tbGridInput.MaxLength = 10;
                        if ((inCell.Name == "SpecialArea1") || (inCell.Name == "SpecialArea2"))
                        {
                            tbGridInput.MaxLength = 40;
                            tbGridInput.AllowText = !Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseNumericSA", "True"));
                        }
                        tbGridInput.Visible = true;
                        tbGridInput.BringToFront();
                        tbGridInput.Focus();
                        tbGridInput.SelectAll();
                        // The limit is 0 for non-discount cells. Each discount cell gets its
                        // ceiling from DR1 to DR5, which default to 100.
                        MaxInputValue = 0;
                        if (inCell.Name.IndexOf("Discount") == 0)
                        {
                            if (inCell.Name == "Discount1")
                                MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR1", "100"));
                            if (inCell.Name == "Discount2")
                                MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR2", "100"));
                            if (inCell.Name == "Discount3")
                                MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR3", "100"));
                            if (inCell.Name == "Discount4")
                                MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR4", "100"));
                            if (inCell.Name == "Discount5")
                                MaxInputValue = Convert.ToDecimal(AppSettings.ReadSettingValue("Master", "DR5", "100"));
                        }
                    }
                    break;
            }

            if (cbIsActive)
            {
                cbGridInput.Parent = plDetail;
                cbGridInput.Visible = false;
                myEditRowID = inRow["ID"].ToString();
                myEditRowIndex = DetailsList.ActiveRowIndex;
                myEditColumn = inCell.CellSource.ColumnName.ToString();
                cbGridInput.Left = DetailsList.Left + inCell.Bounds.Left - 1;
				cbGridInput.Top = DetailsList.Top + inCell.Bounds.Top + DetailsList.EnsureVisible(DetailsList.ActiveRowIndex, true) + 3;
                if (inCell.Bounds.Width != -1)
                {
                    cbGridInput.Width = inCell.Bounds.Width + 2;
                }
                else
                {
                    cbGridInput.Width = DetailsList.Width - inCell.Bounds.Left - 12 + 1;
                }
                cbGridInput.Height = inCell.Bounds.Height - 2;
                cbGridInput.Text = Convert.ToString(inRow[inCell.CellSource.ColumnName.ToString()]);
                myValueChanged = false;
                cbGridInput.DropDownStyle = ComboBoxStyle.DropDownList;
                cbGridInput.Visible = true;
                cbGridInput.BringToFront();
                cbGridInput.Focus();
            }

            return tbIsActive;
        }

        /// <summary>
        /// Builds SelectSerials for detail dtID in three steps. First it copies unsaved
        /// SerialDetails rows from memory, then it adds the database rows for the same detail, and,
        /// when SerialState is stOut, it adds available serials of product prID. Each Fill adds to
        /// the rows already in SelectSerials.
        /// </summary>
        private void LoadSerialPanel(int dtID, int prID, bool CountLoadedSerials)
        {
            string SerialIDList = "";

            SqlCeDataAdapter pTable = new SqlCeDataAdapter();
            pTable.SelectCommand = new SqlCeCommand();
            pTable.SelectCommand.Connection = frmMain.DBConnection;

            DataRow pCopy;
            // Only rows in the Added state are copied. Saved rows come from the database query,
            // and the NOT IN filter keeps them from appearing twice.
            foreach (DataRow pRow in MasterDS.Tables["SerialDetails"].Rows)
                if ((pRow.RowState == DataRowState.Added) && (Convert.ToInt32(pRow["DetailID"]) == dtID))
                {
                    pCopy = MasterDS.Tables["SelectSerials"].NewRow();
                    pCopy["ID"] = pRow["ID"];
                    pCopy["SerialNo"] = pRow["SerialNo"];
                    pCopy["WarrantyMonth"] = pRow["WarrantyMonth"];
                    pCopy["WarrantyFirstDate"] = pRow["WarrantyFirstDate"];
                    pCopy["WarrantyLastDate"] = pRow["WarrantyLastDate"];
                    pCopy["OperationType"] = pRow["OperationType"];
                    pCopy["OperationID"] = pRow["OperationID"];
                    pCopy["DetailID"] = pRow["DetailID"];
                    pCopy["SerialID"] = pRow["SerialID"];
                    pCopy["StoreID"] = pRow["StoreID"];
                    pCopy["State"] = pRow["State"];
                    pCopy["SerialState"] = pRow["State"];
                    MasterDS.Tables["SelectSerials"].Rows.Add(pCopy);
                    SerialIDList += Convert.ToString(pRow["SerialID"]) + ",";
                }

            // Trims the trailing comma so the list fits an IN clause: "12,15," becomes "12,15".
            if (SerialIDList != "")
                if (SerialIDList[SerialIDList.Length - 1] == ',')
                    SerialIDList = SerialIDList.Remove(SerialIDList.Length - 1, 1); 

            pTable.SelectCommand.Parameters.Clear();
            pTable.SelectCommand.CommandText = "SELECT SerialDetails.*, Serials.SerialNo, Serials.SerialNo, Serials.WarrantyMonth, Serials.WarrantyFirstDate, Serials.WarrantyLastDate, Serials.State SerialState FROM SerialDetails "+
                "LEFT JOIN Serials ON (Serials.ID = SerialDetails.SerialID) WHERE (SerialDetails.DetailID = ?)";
            pTable.SelectCommand.Parameters.Add("DetailID", SqlDbType.Int, 4);
            pTable.SelectCommand.Parameters["DetailID"].Value = dtID;
            if (SerialIDList != "")
                pTable.SelectCommand.CommandText += " AND (SerialDetails.SerialID NOT IN (" + SerialIDList + ") )"; 
            pTable.Fill(MasterDS, "SelectSerials");
            // When requested, LoadedSerialCount counts the copied rows plus this detail's database
            // rows, before any stOut candidates are added.
            if (CountLoadedSerials)
                LoadedSerialCount = MasterDS.Tables["SelectSerials"].Rows.Count;

            // For stOut, serials of product prID that are in state stIn and are not linked to this
            // detail are added as candidates.
            if (SerialState == SerialTypes.stOut)
            {
                pTable.SelectCommand.Parameters.Clear();
                pTable.SelectCommand.CommandText = "SELECT SerialDetails.*, Serials.SerialNo, Serials.SerialNo, Serials.WarrantyMonth, Serials.WarrantyFirstDate, Serials.WarrantyLastDate, Serials.State SerialState FROM SerialDetails "+
                    "RIGHT JOIN Serials ON (Serials.ID = SerialDetails.SerialID) AND (Serials.ProductID = ?) AND (Serials.State = ?) WHERE (SerialDetails.DetailID <> ?)";
                // The three parameters are positional and must stay in the order of the ?
                // placeholders: ProductID, State, DetailID.
                pTable.SelectCommand.Parameters.Add("ProductID", SqlDbType.Int, 4);
                pTable.SelectCommand.Parameters.Add("State", SqlDbType.TinyInt, 1);
                pTable.SelectCommand.Parameters.Add("DetailID", SqlDbType.Int, 4);
                pTable.SelectCommand.Parameters["ProductID"].Value = prID;
                pTable.SelectCommand.Parameters["State"].Value = SerialTypes.stIn;
                pTable.SelectCommand.Parameters["DetailID"].Value = dtID;
                if (SerialIDList != "")
                    pTable.SelectCommand.CommandText += " AND (SerialDetails.SerialID NOT IN (" + SerialIDList + ") )"; 
                pTable.Fill(MasterDS, "SelectSerials");
            }

            SerialsList.DataSource = MasterDS.Tables["SelectSerials"];

            pTable.SelectCommand.Dispose();
            pTable.Dispose();
        }
    }
}
