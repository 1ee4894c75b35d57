/*
 * Runs part of a product operation form. It edits a detail row's store through a combo box placed
 * over the grid, and hides or colours detail rows by switching their templates. It imports counter
 * readings from a text file into detail rows, and looks up a product's prices, VAT and stock by
 * barcode or by tracking number. Shared state lives on the form and on frmMain: frmMain supplies
 * the database connection, web service and settings, the myEdit fields record the row and column
 * under edit, and MasterDA and MasterDS are reused for each lookup query, with their tables
 * dropped before every fill. The import matches format markers in data.txt, maps selection numbers
 * to product codes through name=value files, and adds one detail row per matched product plus one
 * for the TEST product.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using System.Data.SqlServerCe;
using Resco.Controls.AdvancedList;
using System.Collections;
using System.Text;
using System.Globalization;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        /// <summary>
        /// When the footer cell named lbStore is clicked, opens a store picker over the store cell
        /// of the selected row. The store list is reloaded from Stores on every click. The combo is
        /// sized to cell 5 of template 3. The row ID, row index and column name StoreID are kept in
        /// the form's edit fields, and myValueChanged is reset so a later change can be told apart
        /// from the initial text.
        /// </summary>
        private void DetailsList_FooterClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            // Nothing happens without a selected row, because the row's ID is read further down.
            if (e.Cell.Name == "lbStore" && DetailsList.SelectedRow != null) 
            {
                SqlCeCommand SqlCeCommandQuery = new SqlCeCommand();
                try
                {
                    SqlCeCommandQuery.Connection = frmMain.DBConnection;
                    SqlCeCommandQuery.CommandText = "SELECT Stores.ID, Stores.Name FROM Stores";
                    ArrayList DS = new ArrayList();
                    SqlCeDataReader SqlCeDataReaderQuery = SqlCeCommandQuery.ExecuteReader();
                    while (SqlCeDataReaderQuery.Read())
                    {
                        // Each store becomes a clStore; the DisplayMember and ValueMember bindings
                        // below name its StoreName and StoreID members, so those must exist on
                        // that type.
                        DS.Add(new clStore(SqlCeDataReaderQuery.GetInt32(0), SqlCeDataReaderQuery.GetString(1)));
                    }
                    SqlCeDataReaderQuery.Close();
                    SqlCeDataReaderQuery.Dispose();
                    cbGridInput.DataSource = DS;
                    cbGridInput.DisplayMember = "StoreName";
                    cbGridInput.ValueMember = "StoreID";
                }
                finally
                {
                    // Disposing here releases the command even when the query or the reading
                    // throws.
                    SqlCeCommandQuery.Dispose();
                }

                // The combo stays hidden while its parent and bounds change and is shown only
                // after it is placed and filled.
                cbGridInput.Parent = plDetail;
                cbGridInput.Visible = false;
                myEditRowID = DetailsList.SelectedRow["ID"].ToString();
                myEditRowIndex = DetailsList.ActiveRowIndex;
                myEditColumn = "StoreID";

                // Cell bounds are relative to the list, so the list's Left and Top are added, and
                // e.Offset shifts the combo down to the clicked row.
                Cell SmartCell = DetailsList.Templates[3].CellTemplates[5];
                // AdvancedList has no border but ComboBox has, put the difference for fix - only AdvancedList Width should set  (2009-05-29)
                cbGridInput.Left = DetailsList.Left + SmartCell.Bounds.Left - 1;
                cbGridInput.Top = DetailsList.Top + SmartCell.Bounds.Top + e.Offset;
                // A width of -1 is treated as a cell that runs to the list's right side. For
                // example, a list 240 wide with the cell's left at 100 gives 240 - 100 - 12 + 1 =
                // 129.
                if (SmartCell.Bounds.Width != -1)
                {
                    // The 2 extra pixels pair with the -1 on Left, so the combo's border sits just
                    // outside the borderless cell on both sides.
                    cbGridInput.Width = SmartCell.Bounds.Width + 2;
                }
                else
                {
                    cbGridInput.Width = DetailsList.Width - SmartCell.Bounds.Left - 12 + 1;
                }
                cbGridInput.Height = SmartCell.Bounds.Height - 2;

                // The clicked cell's current text is shown first; the style is switched to
                // DropDownList afterwards, which limits the user to entries from the store list.
                cbGridInput.Text = e.CellData.ToString();
                myValueChanged = false;

                cbGridInput.DropDownStyle = ComboBoxStyle.DropDownList;

                cbGridInput.Visible = true;
                cbGridInput.BringToFront();
                cbGridInput.Focus();
                // CB_SHOWDROPDOWN with a wParam of 1 opens the list at once, so the user sees the
                // stores without a second tap; Focus must come first.
                SendMessage(cbGridInput.Handle, CB_SHOWDROPDOWN, 1, 0);
            }
        }

        /// <summary>
        /// Hides or restores some detail rows by swapping their templates, then repaints. Hiding
        /// gives matching rows the last template in the list's collection for both normal and
        /// selected states. Showing gives them the list-wide default template indexes again. Rows
        /// that don't match are never changed.
        /// </summary>
        private void ShowHideRows(bool isHide)
        {
            foreach (Row DetailsListRow in DetailsList.DataRows)
            {
                // A CardType 7 row matches whatever its owner is. A CardType 0 row matches only
                // when OwnerDetailID is not -1: owner 12 matches, owner -1 does not.
                if ((Convert.ToInt32(DetailsListRow["CardType"]) == 7) || (Convert.ToInt32(DetailsListRow["OwnerDetailID"]) != -1 && Convert.ToInt32(DetailsListRow["CardType"]) == 0))
                {
                    if (isHide)
                    {
                        DetailsListRow.TemplateIndex = DetailsList.Templates.Count - 1;
                        DetailsListRow.SelectedTemplateIndex = DetailsList.Templates.Count - 1;
                    }
                    else
                    {
                        DetailsListRow.TemplateIndex = DetailsList.TemplateIndex;
                        DetailsListRow.SelectedTemplateIndex = DetailsList.SelectedTemplateIndex;
                    }
                }
            }
            DetailsList.Refresh();
        }

        /// <summary>
        /// Does something only for shipping sell and buy operations. Rows get template 5 when
        /// OrderClosed is 1, otherwise template 4. Only TemplateIndex is set, and the list is not
        /// refreshed here.
        /// </summary>
        private void HightlightShippingRows(int rowID)
        {
            if (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
            {
                Row detailRow = null;
                for (int i = 0; i < DetailsList.DataRows.Count; i++)
                {
                    detailRow = DetailsList.DataRows[i];
                    // A rowID of 0 recolours every row; any other value recolours only the row
                    // with that ID. The else belongs to the inner if.
                    if (Convert.ToInt32(detailRow["ID"]) == rowID || rowID == 0)
                        if (Convert.ToInt32(detailRow["OrderClosed"]) == 1)
                            detailRow.TemplateIndex = 5;
                        else detailRow.TemplateIndex = 4;
                }
            }
        }

        /// <summary>
        /// Drops every character for which char.IsControl is true, including CR, LF and tab, so
        /// "a\r\nb" becomes "ab" and a multi-line file becomes one string. Null and empty input
        /// come back unchanged.
        /// </summary>
        public static string CleanString(string s)
        {
            //This will remove control characters
            if (s != null && s.Length > 0)
            {
                StringBuilder sb = new StringBuilder(s.Length);
                foreach (char c in s)
                {
                    if (char.IsControl(c))
                        continue;
                    sb.Append(c);
                }

                s = sb.ToString();
            }
            return s;
        }
        /// <summary>
        /// Removes every character that is neither a word character nor whitespace, then trims, so
        /// " 12.5 " becomes "125" and "1,234" becomes "1234". A null argument makes Regex.Replace
        /// throw.
        /// </summary>
        public string CleanNonNumeric(string inStr)
        {
            return System.Text.RegularExpressions.Regex.Replace(inStr, @"[^\w\s]", string.Empty).Trim();
        }

        /// <summary>
        /// Closes and releases commDevice, then either imports the counter file or only cancels,
        /// depending on the button caption. Any failure while closing is swallowed, including a
        /// device that is already null. The state reset at the end runs in both modes.
        /// </summary>
        private void btnCancelPeykan_Click(object sender, EventArgs e)
        {
            try
            {
                commDevice.Close();
                commDevice.Dispose();
                commDevice = null;
            }
            catch
            { }
            // Only the caption "Aktar" runs the import; with any other caption only the closing
            // steps below run.
            if (btnCancelPeykan.Text == "Aktar")
            {
                Cursor.Current = Cursors.WaitCursor;
                TStringList myFile = new TStringList();
                myFile.LoadFromFile(frmMain.ApplicationPath + "data.txt");
                // Positions below are fixed character offsets counted from each marker in this
                // joined, control-free text. Lowercasing with en-US rules makes markers match
                // whatever their case, without the Turkish dotless-i mapping.
                myFile.Text = CleanString(myFile.Text);
                myFile.Text = myFile.Text.ToLower(new CultureInfo("en-US", false));
                TStringList myKikkoTurSelections = new TStringList();
                int myRowID = -1;
                int myPos = -1;
                double myValue = 0;
                double myTestValue = 0;
                string myTotalCount = "";
                string barcode = "";
                object myIDObj = null;
                // One positional command is reused for every product code lookup in this import;
                // only the @Code value changes between runs.
                SqlCeCommand SqlCeCommandQuery = new SqlCeCommand();
                SqlCeCommandQuery.Connection = frmMain.DBConnection;
                SqlCeCommandQuery.CommandText = "Select ID from Products where Code = ?";
                SqlCeCommandQuery.Parameters.Add("@Code", SqlDbType.NVarChar);
                //Kikko Tur
                if (myFile.Text.IndexOf("kikko tur") > -1)
                {
                    // The mapping file holds lines like 3=CODE, and Values("3") returns the
                    // product code for selection 3.
                    myKikkoTurSelections.NameValueSeparator = '=';
                    myKikkoTurSelections.LoadFromFile(frmMain.ApplicationPath + "kikkotur.txt");
                    // First format: selections 1 to 16, each found by a marker ending in its
                    // two-digit number, so 3 looks for "...03". The quantity is the 6 characters
                    // starting 26 after the marker. IndexOf finds only the first occurrence of
                    // each marker.
                    for (int i = 1; i <= 16; i++)
                    {
                        myPos = myFile.Text.IndexOf("secim        " + Convert.ToString(i).PadLeft(2, '0'));
                        if (myPos > -1)
                        {
                            try
                            {
                                barcode = myKikkoTurSelections.Values(Convert.ToString(i));
                                myValue = Convert.ToDouble(myFile.Text.Substring(myPos + 26, 6).Trim());
                            }
                            catch
                            {
                                barcode = "";
                                myValue = 0;
                            }
                            if (barcode != "")
                            {
                                SqlCeCommandQuery.Parameters["@Code"].Value = barcode;
                                myIDObj = SqlCeCommandQuery.ExecuteScalar();
                                if (myIDObj != null && myIDObj != DBNull.Value)
                                {
                                    myRowID = Convert.ToInt32(myIDObj);
                                    // Each matched product gets its own AddToDetails call with the
                                    // read value as quantity; the other arguments are passed as
                                    // -1, empty or false.
                                    myRowID = AddToDetails(myRowID, -1, -1, "", myValue, -1, false, -1, "", "");
                                }
                            }
                        }

                    }
                    // Only the first "test" in the file is used. A value that cannot be parsed
                    // here is taken as zero.
                    myPos = myFile.Text.IndexOf("test");
                    if (myPos > -1)
                    {
                        try
                        {
                            myTestValue = Convert.ToDouble(myFile.Text.Substring(myPos + 25, 7).Trim());
                        }
                        catch
                        {
                            myTestValue = 0;
                        }
                    }
                    // Check total count
                    myPos = myFile.Text.IndexOf("toplam sayimi");
                    if (myPos > -1)
                    {
                        // The total count is kept as raw text, 6 characters from 15 after the
                        // marker, with no trimming or parsing. It is written to SpecialArea1 only
                        // at the end.
                        myTotalCount = myFile.Text.Substring(myPos + 15, 6);
                    }

                }
                //Zanussi Vending
                if (myFile.Text.IndexOf("zanussi vending") > -1)
                {
                    myKikkoTurSelections.NameValueSeparator = '=';
                    myKikkoTurSelections.LoadFromFile(frmMain.ApplicationPath + "zanussivending.txt");
                    // Second format: selections 1 to 9, each found by "sec. " and its unpadded
                    // number. The quantity is the sum of two 5-character fields, at 16 and 31
                    // after the marker. For example, 12 and 3 give 15.
                    for (int i = 1; i <= 9; i++)
                    {
                        myPos = myFile.Text.IndexOf("sec. " + Convert.ToString(i));
                        if (myPos > -1)
                        {
                            try
                            {
                                barcode = myKikkoTurSelections.Values(Convert.ToString(i));
                                myValue = Convert.ToDouble(myFile.Text.Substring(myPos + 16, 5).Trim()) + Convert.ToDouble(myFile.Text.Substring(myPos + 31, 5).Trim());
                                // Test counts from every selection add up across the loop. A test
                                // count that cannot be parsed is skipped and the selection is kept.
                                try
                                {
                                    // CleanNonNumeric drops separators before parsing, so "1.5"
                                    // here is read as 15.
                                    myTestValue += Convert.ToDouble(CleanNonNumeric(myFile.Text.Substring(myPos + 48, 5)));
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                                barcode = "";
                                myValue = 0;
                            }
                            // Unlike the other formats, a selection whose quantity is 0 or below
                            // adds no row.
                            if (barcode != "" && myValue > 0)
                            {
                                SqlCeCommandQuery.Parameters["@Code"].Value = barcode;
                                myIDObj = SqlCeCommandQuery.ExecuteScalar();
                                if (myIDObj != null && myIDObj != DBNull.Value)
                                {
                                    myRowID = Convert.ToInt32(myIDObj);
                                    myRowID = AddToDetails(myRowID, -1, -1, "", myValue, -1, false, -1, "", "");
                                }
                            }
                        }

                    }
                }
                // Kikko Max UK
                if (myFile.Text.IndexOf("kikko max uk") > -1)
                {
                    myKikkoTurSelections.NameValueSeparator = '=';
                    myKikkoTurSelections.LoadFromFile(frmMain.ApplicationPath + "kikkomaxuk.txt");
                    // Third format: selections 1 to 30, each found by a number padded with a
                    // space, so 7 becomes " 7". The quantity is the 5 characters at 35 after the
                    // marker.
                    for (int i = 1; i <= 30; i++)
                    {
                        myPos = myFile.Text.IndexOf("selection num.   " + Convert.ToString(i).PadLeft(2, ' '));
                        if (myPos > -1)
                        {
                            try
                            {
                                barcode = myKikkoTurSelections.Values(Convert.ToString(i));
                                myValue = Convert.ToDouble(myFile.Text.Substring(myPos + 35, 5).Trim());
                            }
                            catch
                            {
                                barcode = "";
                                myValue = 0;
                            }
                            if (barcode != "")
                            {
                                SqlCeCommandQuery.Parameters["@Code"].Value = barcode;
                                myIDObj = SqlCeCommandQuery.ExecuteScalar();
                                if (myIDObj != null && myIDObj != DBNull.Value)
                                {
                                    myRowID = Convert.ToInt32(myIDObj);
                                    myRowID = AddToDetails(myRowID, -1, -1, "", myValue, -1, false, -1, "", "");
                                }
                            }
                        }

                    }
                    myPos = myFile.Text.IndexOf("test");
                    if (myPos > -1)
                    {
                        // This overwrites any test value collected above when a file holds markers
                        // for more than one machine format. A value that cannot be parsed is
                        // taken as zero.
                        try
                        {
                            // The test value for this format is the 10 characters at 30 after the
                            // first "test".
                            myTestValue = Convert.ToDouble(myFile.Text.Substring(myPos + 30, 10).Trim());
                        }
                        catch
                        {
                            myTestValue = 0;
                        }
                    }
                    // Check total count
                    myPos = myFile.Text.IndexOf("total count");
                    if (myPos > -1)
                    {
                        // The total count for this format is the 10 raw characters at 16 after its
                        // marker. It replaces any total found by the first format.
                        myTotalCount = myFile.Text.Substring(myPos + 16, 10);
                    }

                }
                //Common Tests
                SqlCeCommandQuery.Parameters["@Code"].Value = "TEST";
                // The product with code TEST gets one row carrying the collected test value
                // whenever it exists. This holds even if no format matched, in which case the
                // value is 0.
                myIDObj = SqlCeCommandQuery.ExecuteScalar();
                if (myIDObj != null && myIDObj != DBNull.Value)
                {
                    myRowID = Convert.ToInt32(myIDObj);
                    myRowID = AddToDetails(myRowID, -1, -1, "", myTestValue, -1, false, -1, "", "");
                }
                // SpecialArea1 keeps its previous text when the file has no total.
                if (myTotalCount != "")
                    MasterView.Items["SpecialArea1"].Text = myTotalCount;
                myKikkoTurSelections = null;
                myFile = null;
            }

            // Runs after both cancel and import: it restores the form state, hides the panel and
            // puts the cancel caption back on the button.
            ChangeState(true);
            pnlPeykanOuter.Visible = false;
            btnCancelPeykan.Text = "İptal";
            Cursor.Current = Cursors.Default;
        }

        private void frmProductOperation_KeyUp(object sender, KeyEventArgs e)
        {
            // Closes the form on F4, on KanaMode, or on a key code whose name is the combined
            // flags text "RButton, Clear".
            if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.KanaMode || e.KeyCode.ToString() == "RButton, Clear")
            {
                e.Handled = true;
                this.Close();
            }
        }

        private void lbClosePriceMonitor_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Looks up a product and fills the price panel. Search type 0 finds the barcode in the
        /// local Barcodes table. Search type 1 asks the web service for a tracking number, then
        /// reads that product with its default unit. The first product row then drives a
        /// default-price query, the VAT and stock labels, and an optional remote stock query. The
        /// barcode box is always cleared and refocused at the end.
        /// </summary>
        private void lbFindBarcode_Click_1(object sender, EventArgs e)
        {
            System.Data.SqlServerCe.SqlCeCommand SqlCeCommandQuery = new System.Data.SqlServerCe.SqlCeCommand();
            SqlCeCommandQuery.Connection = frmMain.DBConnection;
            bool GetData = true;

            if (cbFiyatGorAramaTipi.SelectedIndex == 0)
            {
                SqlCeCommandQuery.CommandText = "SELECT Products.ID ProductID, " + 
                    "Products.Name ProductName, Vat, (Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                    "Units.UnitID, Lookups.Code UnitCode FROM Barcodes LEFT JOIN Products ON Barcodes.ProductID = Products.ID " +
                    "LEFT JOIN Units ON (Barcodes.ProductID = Units.ProductID) AND (Barcodes.UnitID = Units.UnitID) " +
                    "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) WHERE Barcodes.Barcode = ?";
                SqlCeCommandQuery.Parameters.Add("@Barcode", SqlDbType.NVarChar);
                SqlCeCommandQuery.Parameters["@Barcode"].Value = this.tbBarcode.Text;
            }

            if (cbFiyatGorAramaTipi.SelectedIndex == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                System.Data.DataSet WSDS = null;
                try
                {
                    // Only WebException is caught here; the user is told and no query runs. Any
                    // other exception leaves the method.
                    WSDS = frmMain.ByteWS.FindTrackingNumber(frmMain.WebServicePass, frmMain.DBName, this.tbBarcode.Text);
                }
                catch (System.Net.WebException wex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Bağlantı Kurulamadı!");
                    GetData = false;
                }
                Cursor.Current = Cursors.Default;
                if (GetData)
                {
                    if (WSDS.Tables[@"VariableFactor"].Rows.Count > 0)
                    {
                        // The first VariableFactor row is used, and only ProductID from it goes
                        // into the query below.
                        int TrackingType = Convert.ToInt32(WSDS.Tables[@"VariableFactor"].Rows[0][0]);
                        int ProductID = Convert.ToInt32(WSDS.Tables[@"VariableFactor"].Rows[0][1]);
                        double TrackingFactor = Convert.ToDouble(WSDS.Tables[@"VariableFactor"].Rows[0][2]);
                        double DefaultQuantity = Convert.ToDouble(WSDS.Tables[@"VariableFactor"].Rows[0][3]);

                        // The unit is picked by product type: DefaultUnit = 1 for type 0 and
                        // SequenceNo = 0 for type 1. Quantity is (StockIn - StockOut) /
                        // Multiplier; for example, (120 - 24) / 12 gives 8.
                        SqlCeCommandQuery.CommandText = "SELECT Products.ID ProductID, " +
                            "Products.Name ProductName, Vat, (Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                            "Units.UnitID, Lookups.Code UnitCode FROM Products " +
                            "LEFT JOIN Units ON (Units.ProductID = Products.ID) " +
                            "AND (((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                            "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) WHERE Products.ID = " + Convert.ToString(ProductID);
                    }
                    else
                    {
                        GetData = false;
                        MessageBox.Show("Takip No Bulunamadı!");
                    }
                }
            }

            if (GetData)
            {
                // MasterDA is shared between this query and the price query, so its SelectCommand
                // is swapped before each Fill.
                MasterDA.SelectCommand = SqlCeCommandQuery;
                //First Cleaning Before Retrieving
                if (MasterDS.Tables[@"ProductList"] != null)
                {
                    // Dropping the table lets Fill build it fresh with this query's columns,
                    // instead of adding rows to the previous result.
                    MasterDS.Tables[@"ProductList"].Rows.Clear();
                    MasterDS.Tables.Remove(@"ProductList");
                }

                Cursor.Current = Cursors.WaitCursor;
                //Retrieve From Database
                MasterDA.Fill(MasterDS, @"ProductList");
                Cursor.Current = Cursors.Default;
                if (MasterDS.Tables[@"ProductList"].Rows.Count > 0)
                {
                    // Only the first row is used, so a barcode matching several rows shows the
                    // first product.
                    DataRow PrdRow = MasterDS.Tables[@"ProductList"].Rows[0];
                    this.lbProductName.Text = Convert.ToString(PrdRow[@"ProductName"]);

                    SqlCeCommand SqlCeCommandQuery1 = new SqlCeCommand();
                    SqlCeCommandQuery1.Connection = frmMain.DBConnection;
                    SqlCeCommandQuery1.CommandText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, " +
                        "Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, " +
                        "Currencies.Symbol CurrencySymbol, Prices.Type PriceType FROM Prices " +
                        "LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) " +
                        "WHERE (Prices.ProductID = ?) AND (Prices.DefaultPrice = ?) AND (Prices.UnitID = ?)";
                    // The ? placeholders are bound by position, so these parameters must be added
                    // in the order ProductID, DefaultPrice, UnitID.
                    SqlCeCommandQuery1.Parameters.Clear();
                    SqlCeCommandQuery1.Parameters.Add(@"ProductID", SqlDbType.Int,4);
                    SqlCeCommandQuery1.Parameters.Add(@"DefaultPrice", SqlDbType.TinyInt, 1);
                    SqlCeCommandQuery1.Parameters.Add(@"UnitID", SqlDbType.Int, 4);
                    SqlCeCommandQuery1.Parameters[@"ProductID"].Value = Convert.ToInt32(PrdRow[@"ProductID"]);
                    SqlCeCommandQuery1.Parameters[@"DefaultPrice"].Value = 1;
                    SqlCeCommandQuery1.Parameters[@"UnitID"].Value = Convert.ToInt32(PrdRow[@"UnitID"]);

                    MasterDA.SelectCommand = SqlCeCommandQuery1;

                    //First Cleaning Before Retrieving
                    if (MasterDS.Tables[@"PriceList"] != null)
                    {
                        MasterDS.Tables[@"PriceList"].Rows.Clear();
                        MasterDS.Tables.Remove(@"PriceList");
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    //Retrieve From Database
                    MasterDA.Fill(MasterDS, @"PriceList");
                    Cursor.Current = Cursors.Default;

                    // With purchase prices hidden, this placeholder stays, because type A rows
                    // update the label only when ShowPurchasePrice is true.
                    if (!ShowPurchasePrice)
                        lbProductPricePurchase.Text = @"Alış: ...";

                    if (MasterDS.Tables[@"PriceList"].Rows.Count > 0)
                    {
                        foreach (DataRow PrlRow in MasterDS.Tables[@"PriceList"].Rows)
                        {
                            double dPrice = 0, dDiscount1 = 0, dDiscount2 = 0, dDiscount3 = 0, dDiscount4 = 0, dDiscount5 = 0;
                            int nCurrencyID = 0;

                            if (PrlRow[@"Price"] != DBNull.Value)
                                dPrice = Convert.ToDouble(PrlRow[@"Price"]);

                            if (PrlRow[@"Discount1"] != DBNull.Value)
                                dDiscount1 = Convert.ToDouble(PrlRow[@"Discount1"]);

                            if (PrlRow[@"Discount2"] != DBNull.Value)
                                dDiscount2 = Convert.ToDouble(PrlRow[@"Discount2"]);

                            if (PrlRow[@"Discount3"] != DBNull.Value)
                                dDiscount3 = Convert.ToDouble(PrlRow[@"Discount3"]);

                            if (PrlRow[@"Discount4"] != DBNull.Value)
                                dDiscount4 = Convert.ToDouble(PrlRow[@"Discount4"]);

                            if (PrlRow[@"Discount5"] != DBNull.Value)
                                dDiscount5 = Convert.ToDouble(PrlRow[@"Discount5"]);

                            // Discounts apply in turn, each to the already reduced price: 100 with
                            // 10 and 5 gives 90 and then 85.5, not 85. A zero or null price skips
                            // them.
                            if (dPrice > 0)
                            {
                                if (dDiscount1 > 0) dPrice -= (dPrice * dDiscount1 / 100);
                                if (dDiscount2 > 0) dPrice -= (dPrice * dDiscount2 / 100);
                                if (dDiscount3 > 0) dPrice -= (dPrice * dDiscount3 / 100);
                                if (dDiscount4 > 0) dPrice -= (dPrice * dDiscount4 / 100);
                                if (dDiscount5 > 0) dPrice -= (dPrice * dDiscount5 / 100);
                            }
                            
                            // Type A rows fill the purchase labels and type S rows fill the sales
                            // labels. When several rows share a type, the last one wins.
                            if (ShowPurchasePrice && Convert.ToString(PrlRow["PriceType"]) == "A")
                            {
                                this.lbProductPricePurchase.Text = @"Alış: " + string.Format("{0:0.00}", dPrice) + @" " + Convert.ToString(PrlRow[@"CurrencySymbol"]) + @" / " + Convert.ToString(PrdRow[@"UnitCode"]);
                                nCurrencyID = Convert.ToInt32(PrlRow["CurrencyID"]);
                                this.lbProductPricePurchase2.Visible = (nCurrencyID != frmMain.LocalCurrencyID);
                                // For a foreign currency, the second label shows the price times
                                // GetCurrency's rate for that currency, rounded to
                                // PriceDigitCount. For example, 10 at a rate of 30 gives 300.
                                // dPrice is reset for each row, so the conversion doesn't carry
                                // over.
                                if (nCurrencyID != frmMain.LocalCurrencyID)
                                {
                                    dPrice = myRound(dPrice * GetCurrency(Convert.ToInt32(PrlRow["CurrencyID"])), PriceDigitCount);
                                    this.lbProductPricePurchase2.Text = @"Alış: " + string.Format("{0:0.00}", dPrice) + @"  TL / " + Convert.ToString(PrdRow[@"UnitCode"]);
                                }
                            }
                        
                            if (Convert.ToString(PrlRow["PriceType"]) == "S")
                            {
                                this.lbProductPriceSales.Text = @"Satış: " + string.Format("{0:0.00}", dPrice) + @" " + Convert.ToString(PrlRow[@"CurrencySymbol"]) + @" / " + Convert.ToString(PrdRow[@"UnitCode"]);
                                nCurrencyID = Convert.ToInt32(PrlRow["CurrencyID"]);
                                this.lbProductPriceSales2.Visible = (nCurrencyID != frmMain.LocalCurrencyID);
                                if (nCurrencyID != frmMain.LocalCurrencyID)
                                {
                                    dPrice = myRound(dPrice * GetCurrency(Convert.ToInt32(PrlRow["CurrencyID"])), PriceDigitCount);
                                    this.lbProductPriceSales2.Text = @"Satış: " + string.Format("{0:0.00}", dPrice) + @"  TL / " + Convert.ToString(PrdRow[@"UnitCode"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no default price rows, the labels say so; the purchase label does
                        // so only when purchase prices are shown.
                        if (ShowPurchasePrice)
                            lbProductPricePurchase.Text = @"Alış Fiyatı Yok!";

                        lbProductPriceSales.Text = @"Satış Fiyatı Yok!";
                    }
                    
                    SqlCeCommandQuery1.Dispose();
                    SqlCeCommandQuery1 = null;
                   
                    // VAT and local stock are shown with two decimals; the stock uses the unit
                    // code from the product query.
                    this.lbProductVAT.Text = @"KDV: %" + string.Format("{0:0.00}", PrdRow[@"Vat"]);
                    this.lblProductBalance.Text = @"Mik: " + string.Format("{0:0.00}", PrdRow[@"Quantity"]) + " " + Convert.ToString(PrdRow[@"UnitCode"]);

                    // Queries another schema through the web service: the STK_AYLIK row with YIL 0
                    // and AY 0 for this product and DefaultStoreID, with its unit taken from the
                    // STK_BIRIM row with SIRANO 0.
                    string strQuery = "SELECT DEPO.KOD CODE, DEPO.ADI NAME, " +
                        "STK_AYLIK.MEVCUT QUANTITY, GRUP.KOD UNIT FROM STK_AYLIK " +
                        "LEFT JOIN STK_BIRIM ON (STK_BIRIM.STOKID = STK_AYLIK.KARTID) AND (STK_BIRIM.SIRANO = 0) " +
                        "LEFT JOIN GRUP ON (GRUP.ID = STK_BIRIM.BIRIMID) AND (STK_BIRIM.SIRANO = 0) " +
                        "LEFT JOIN DEPO ON (DEPO.ID = STK_AYLIK.DEPOID) " +
                        "WHERE (STK_AYLIK.KARTID = " + Convert.ToString(MasterDS.Tables[@"ProductList"].Rows[0]["ProductID"]) + ") AND (STK_AYLIK.DEPOID = " +
                        Convert.ToString(DefaultStoreID) + ") AND (STK_AYLIK.YIL = 0) AND (STK_AYLIK.AY = 0)";
                    ProductDS = null;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        // Without UseWSForBalance, ProductDS stays null and the local stock label
                        // is kept.
                        if (UseWSForBalance)
                            ProductDS = frmMain.ByteWS.ExecuteDS(frmMain.WebServicePass, frmMain.DBName, @"ProductQuery", strQuery);
                    }
                    catch (System.Net.WebException wex)
                    {
                        ProductDS = null;
                    }

                    Cursor.Current = Cursors.Default;

                    if (ProductDS != null)
                    {

                        // When remote data arrives, the local stock is replaced by a placeholder,
                        // then by the first remote row if there is one.
                        this.lblProductBalance.Text = @"Mik: ...";
                        if (ProductDS.Tables[@"ProductQuery"].Rows.Count > 0)
                            this.lblProductBalance.Text = @"Mik: " + string.Format("{0:0.00}", ProductDS.Tables[@"ProductQuery"].Rows[0][@"QUANTITY"]) + " " + Convert.ToString(ProductDS.Tables[@"ProductQuery"].Rows[0][@"UNIT"]);
                    }
                }
                else
                {
                    // Shown when neither the barcode nor the product ID gave a product row.
                    MessageBox.Show("Kayıt Bulunamadı!");
                }                
            }
            // Runs on every path that doesn't throw, so the box is ready for the next scan.
            SqlCeCommandQuery.Dispose();
            SqlCeCommandQuery = null;
            this.tbBarcode.Text = "";
            this.tbBarcode.Focus();
        }
        #region [200] Klavye
        /// <summary>
        /// Gerekli tespitleri ve gerekli eylemleri gerçekleştirir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the lookup with a null sender, the same as clicking the find button.
            if (e.KeyCode == Keys.Enter)
                lbFindBarcode_Click_1(null, EventArgs.Empty);

        }
        #endregion

        /// <summary>
        /// Treats the web service as reachable only when GetWBVersion returns a non-empty string.
        /// Any exception counts as unreachable.
        /// </summary>
        private bool CheckWSConnection()
        {
            string wbVersion = string.Empty;
            try
            {
                wbVersion = frmMain.ByteWS.GetWBVersion(frmMain.WebServicePass);
            }
            catch
            {
                wbVersion = string.Empty;
            }

            return wbVersion != string.Empty;
        }
    }

    /// <summary>
    /// Pairs a string with an arbitrary object; both fields are public and set only by the
    /// constructor.
    /// </summary>
    internal class TStringItem
    {
        public string FString;
        public object FObject;

        public TStringItem(string AString, object AObject)
        {
            this.FString = AString;
            this.FObject = AObject;
        }
    }

}
