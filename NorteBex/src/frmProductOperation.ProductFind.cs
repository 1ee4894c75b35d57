/*
 * Handles product lookup on the operation form: a barcode-scanner Enter key or the find button
 * starts a search, and matches are either added straight to the document's detail lines or listed
 * for the user to pick from. The find button toggles between two modes by its own caption, "Ara"
 * to search and "Kapat" to close whichever result panel is open and re-enable the controls.
 * Fiş.Kodu and Fiş.Adı searches are handed to makeRowVisibleByCodeName. TakipNo goes to a web
 * service, and every other field builds a parameterised SQL CE query into MasterDS's
 * "ProductSearchResult" table through MasterDA. Shared state includes searchTextBackup, the
 * lastSearch* fields, ProductIDList and the MasterDS tables, which are removed and refilled on
 * each search.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using LorreRex.CF;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        #region Tus Barkod Okuyucu
        /// <summary>
        /// Fires once, 10 ms after the last Enter press. It is stopped first so it does not repeat,
        /// then it puts the captured text back into the search box and runs the same search as a
        /// click on the find button. Clearing searchTextBackup lets the next Enter capture fresh
        /// text.
        /// </summary>
        private void BarcodeWaitTimer_Tick(object sender, EventArgs e)
        {
            BarcodeWaitTimer.Enabled = false;
            tbProductSearchText.Text = searchTextBackup;
            searchTextBackup = "";
            lbFind_Click(lbProductFind, EventArgs.Empty);        
        }

        /// <summary>
        /// Enter does not search at once; it arms BarcodeWaitTimer. Only the first Enter since the
        /// last tick stores the box text, so several quick Enters keep that first text. Turning the
        /// timer off and on again restarts its 10 ms count, so a burst of Enters leads to a single
        /// search.
        /// </summary>
        private void tbSearchText_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (searchTextBackup == "") searchTextBackup = tbProductSearchText.Text;
                BarcodeWaitTimer.Interval = 10;
                BarcodeWaitTimer.Enabled = false;
                BarcodeWaitTimer.Enabled = true;
            }
        }
        #endregion

        #region lbProductFind
        /// <summary>
        /// Toggles by the caption of lbProductFind. "Kapat" closes result panels and restores the
        /// controls. Any other caption runs a search, which either adds a detail line directly or
        /// opens a result list and switches the caption to "Kapat".
        /// </summary>
        private void lbFind_Click(object sender, EventArgs e)
        {
            // Close mode: each result panel that is visible is hidden and its data is dropped, so
            // the next search starts with no leftover rows.
            if (lbProductFind.Text == "Kapat")
            {
                if (plStockQueryResult.Visible)
                {
                    plStockQueryResult.Visible = false;
                    if (ProductDS != null)
                    {
                        // The named table is cleared first, then the whole ProductDS.
                        ProductDS.Tables["ProductQuery"].Clear();
                        ProductDS.Clear();
                    }
                }
                if (plProductSearchResult.Visible)
                {
                    plProductSearchResult.Visible = false;
                    // The table is removed, not just emptied, so the next search can fill it again
                    // from scratch with its own column set.
                    if (MasterDS.Tables["ProductSearchResult"] != null)
                    {
                        MasterDS.Tables["ProductSearchResult"].Rows.Clear();
                        MasterDS.Tables.Remove("ProductSearchResult");
                    }
                }
                if (plPriceListResult.Visible)
                {
                    plPriceListResult.Visible = false;
                    if (MasterDS.Tables["PriceListResult"] != null)
                    {
                        MasterDS.Tables["PriceListResult"].Rows.Clear();
                        MasterDS.Tables.Remove("PriceListResult");
                    }
                }
                // These controls are disabled while a result list is open, and this turns them
                // back on. Restoring the "Ara" caption puts the button back into search mode.
                lbDetailBack.Enabled = true;
                lbDetailNext.Enabled = true;
                lbPrepare.Enabled = true;
                lbProductSearchField.Enabled = true;
                lbProductSearchCriteria.Enabled = true;
                tbProductSearchText.Enabled = true;
                lbProductFind.Text = "Ara";
            }
            else
            {
                // if the user searches a fiş kodu, we do not use SQL Query Language.
                if (lbProductSearchField.Text == "Fiş.Kodu" || lbProductSearchField.Text == "Fiş.Adı")
                {
                    // lastSearchStartIndex goes back to -1 only when the field or the text differs
                    // from the previous search. Repeating the same search keeps the stored index,
                    // and makeRowVisibleByCodeName receives the column name and the text.
                    if (lastSearchField != lbProductSearchField.Text || lastSearchFieldValue != tbProductSearchText.Text)
                        lastSearchStartIndex = -1;

                    if (lbProductSearchField.Text == "Fiş.Kodu")
                        makeRowVisibleByCodeName("ProductCode", tbProductSearchText.Text);
                    if (lbProductSearchField.Text == "Fiş.Adı")
                        makeRowVisibleByCodeName("Name", tbProductSearchText.Text);

                    // These values are saved so the comparison above can spot a repeated search
                    // the next time.
                    lastSearchField = lbProductSearchField.Text;
                    lastSearchFieldValue = tbProductSearchText.Text;
                }
                else // get in with SQL Query
                {
                    // Upper-cases the text with Turkish casing rules, so 'i' becomes 'İ' and 'ı'
                    // becomes 'I', and writes it back into the box. Later steps read the box, so
                    // they all see the upper-cased form.
                    tbProductSearchText.Text = tbProductSearchText.Text.ToUpper(new System.Globalization.CultureInfo("tr-TR", false));

                    // Any exception in the search path ends up in the catch at the bottom, which
                    // shows its message and returns.
                    try
                    {
                        // check for uncontrolled stock search
                        bool kontrol = true;
                        // During a stock inventory whose IsControlled item reads "Kontrolsüz", no
                        // lookup is done. The typed text is added as a detail line with quantity 1
                        // and IDs of -1, and kontrol = false skips the whole query block.
                        if (OpType == OperationType.opStockInventory)
                        {
                            if (((ItemComboBox)MasterView.Items["IsControlled"]).Text == "Kontrolsüz")
                            {
                                kontrol = false;
                                AddToDetails(-1, -1, -1, tbProductSearchText.Text, 1, -1, false, -1, "", "");
                                tbProductSearchText.Text = "";
                            }
                        }

                        if (kontrol)
                        {
                            // cardNumber collects serial IDs to exclude. wSearchText is the column
                            // tested in WHERE, productCode is the ORDER BY expression, and
                            // pBarcodeQuantity is the quantity used when a single match is added
                            // directly; it defaults to 1.
                            string cardNumber = "";
                            string productCode = "";
                            string searchText = tbProductSearchText.Text;
                            string wSearchText = "";
                            string searchOperator = "";
                            string autoSerialsFilter = "";
                            string sqlQuery = "";
                            double pBarcodeQuantity = 1;

                            // Weighed-item style barcodes. When a configured format's StartCode is
                            // at position 0 and the length equals 2 + CodeLength + InfoLength +
                            // DecimalLength + 1, the code and an embedded quantity are cut out.
                            // For example, with CodeLength 5, InfoLength 3 and DecimalLength 2, a
                            // 13-character barcode gives searchText from characters 2–6, and the
                            // quantity from characters 7–9 and 10–11 joined by the current decimal
                            // separator, so "001" and "25" give 1.25.
                            if (lbProductSearchField.Text == "Barkodu" && lbProductSearchCriteria.Text == "Eşittir" && CodeFormatList.Count > 0)
                            {
                                searchText = tbProductSearchText.Text.Trim();
                                System.Globalization.NumberFormatInfo doubles = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                                string separator = doubles.NumberDecimalSeparator;

                                for (int i = 0; i < CodeFormatList.Count; i++)
                                {
                                    CodeFormat cF = (CodeFormat)CodeFormatList.Objects(i);
                                    if (searchText.IndexOf(cF.StartCode) == 0 && searchText.Length == (2 + cF.CodeLength + cF.InfoLength + cF.DecimalLength + 1))
                                    {
                                        searchText = tbProductSearchText.Text.Substring(2, cF.CodeLength);
                                        pBarcodeQuantity = Convert.ToDouble(tbProductSearchText.Text.Substring(2 + cF.CodeLength, cF.InfoLength) + separator + tbProductSearchText.Text.Substring(2 + cF.CodeLength + cF.InfoLength, cF.DecimalLength));
                                    }
                                }
                            }

                            // ProductIDList is emptied at the start of every query-based search.
                            ProductIDList.Clear();

                            // A "quantity*code" prefix sets the quantity and removes itself from
                            // the search text, so "3*ABC" gives quantity 3 and search text "ABC".
                            // A prefix that does not parse gives quantity 0. This runs after the
                            // barcode-format step, so a prefix overrides any quantity taken from
                            // the barcode.
                            int multiplySep = searchText.IndexOf("*");
                            if (multiplySep > -1)
                            {
                                try
                                {
                                    pBarcodeQuantity = double.Parse(searchText.Substring(0, multiplySep));
                                }
                                catch
                                {
                                    pBarcodeQuantity = 0;
                                }
                                searchText = searchText.Remove(0, multiplySep + 1);
                            }

                            // Each field picks its SQL shape. All shapes return the same column
                            // names (ProductID, CodeBarcode, Name, BarcodeID, SerialID, Quantity,
                            // Unit, UnitID, EQuantity), so the result list and AddToDetails read
                            // them the same way. Quantity is stock in minus stock out divided by
                            // the unit multiplier, and EQuantity is always zero.
                            switch (lbProductSearchField.Text)
                            {
                                // Searches Barcodes, joined to the unit the barcode belongs to.
                                // This is the only shape that also returns Products.CardType,
                                // which the combination check further down needs.
                                case "Barkodu":
                                    wSearchText = "Barcodes.Barcode";
                                    productCode = "Barcodes.Barcode";
                                    sqlQuery = "SELECT Products.ID ProductID, " +
                                        "Barcodes.Barcode CodeBarcode, " +
                                        "Products.Name, Barcodes.ID BarcodeID, " +
                                        "-1 SerialID, " +
                                        "(Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                                        "Lookups.Code Unit, " +
                                        "Units.UnitID, " +
                                        "0 * 1.5 EQuantity, " +
                                        "Products.CardType " +
                                        "FROM Barcodes LEFT JOIN Products ON Barcodes.ProductID = Products.ID " +
                                        "LEFT JOIN Units ON (Barcodes.ProductID = Units.ProductID) AND (Barcodes.UnitID = Units.UnitID) " +
                                        "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID)";
                                    break;
                                // Non-barcode shapes join a single unit per product: the default
                                // unit when ProductType is 0, or the unit with SequenceNo 0 when
                                // ProductType is 1.
                                case "Kodu":
                                    wSearchText = "Products.Code";
                                    productCode = "Products.Code";
                                    sqlQuery = "SELECT Products.ID ProductID, " +
                                        "Products.Code CodeBarcode, " +
                                        "Products.Name, -1 BarcodeID, " +
                                        "-1 SerialID, " +
                                        "(Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                                        "Lookups.Code Unit, " +
                                        "Units.UnitID, " +
                                        "0 * 1.5 EQuantity " +
                                        "FROM Products " +
                                        "LEFT JOIN Units ON " +
                                        "(Units.ProductID = Products.ID) AND " +
                                        "(((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                                        "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID)";
                                    break;
                                // Builds a comma list of SerialIDs from SerialDetails rows in the
                                // Added state and strips the trailing comma, for example "12,15,"
                                // becomes "12,15". Later this becomes a NOT IN filter, so serials
                                // already picked on this document are not offered again.
                                case "Seri No":
                                    foreach (DataRow SD in MasterDS.Tables["SerialDetails"].Rows)
                                    {
                                        if (SD.RowState == DataRowState.Added)
                                            cardNumber = cardNumber + Convert.ToString(SD["SerialID"]) + ",";
                                    }
                                    if (cardNumber != "")
                                    {
                                        if (cardNumber[cardNumber.Length - 1] == ',')
                                            cardNumber = cardNumber.Remove(cardNumber.Length - 1, 1);
                                    }

                                    wSearchText = "Serials.SerialNo";
                                    productCode = "Serials.SerialNo";
                                    // Limits serials to the state held in SerialSearchState,
                                    // written into the SQL as its integer value.
                                    autoSerialsFilter = "(Serials.State = " + Convert.ToString((int)SerialSearchState) + ") AND ";
                                    sqlQuery = "SELECT Products.ID ProductID, " +
                                        "Serials.SerialNo CodeBarcode,  " +
                                        "Products.Name, -1 BarcodeID, " +
                                        "Serials.ID SerialID, " +
                                        "(Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                                        "Lookups.Code Unit, " +
                                        "Units.UnitID, " +
                                        "0 * 1.5 EQuantity " +
                                        "FROM Serials LEFT JOIN Products ON Serials.ProductID = Products.ID " +
                                        "LEFT JOIN Units ON (Units.ProductID = Products.ID) AND " +
                                        "(((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                                        "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID)";
                                    break;
                                case "Adı":
                                    wSearchText = "Products.Name";
                                    productCode = "Products.Name";
                                    sqlQuery = "SELECT Products.ID ProductID, " +
                                        "Products.Code CodeBarcode, " +
                                        "Products.Name, -1 BarcodeID, " +
                                        "-1 SerialID, " +
                                        "(Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                                        "Lookups.Code Unit, " +
                                        "Units.UnitID, " +
                                        "0 * 1.5 EQuantity " +
                                        "FROM Products " +
                                        "LEFT JOIN Units ON " +
                                        "(Units.ProductID = Products.ID) AND " +
                                        "(((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                                        "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID)";
                                    break;
                                // Compares stock on hand (in minus out) with the entered number.
                                // Results are ordered by name when the cbSortOnName setting reads
                                // true, otherwise by that stock figure.
                                case "Miktarı":
                                    wSearchText = "Products.StockIn - Products.StockOut";
                                    if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbSortOnName", "False")))
                                        productCode = "Products.Name";
                                    else
                                        productCode = "Products.StockIn - Products.StockOut";
                                    sqlQuery = "SELECT Products.ID ProductID, " +
                                        "Products.Code CodeBarcode, " +
                                        "Products.Name, -1 BarcodeID, " +
                                        "-1 SerialID, " +
                                        "(Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                                        "Lookups.Code Unit, " +
                                        "Units.UnitID, " +
                                        "0 * 1.5 EQuantity " +
                                        "FROM Products " +
                                        "LEFT JOIN Units ON " +
                                        "(Units.ProductID = Products.ID) AND " +
                                        "(((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                                        "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID)";
                                    break;
                                // Tracking numbers are looked up through the web service, not the
                                // local database. This case always ends with return, so the
                                // generic query below never runs for TakipNo.
                                case "TakipNo":
                                    Cursor.Current = Cursors.WaitCursor;
                                    DataSet ds = null;
                                    try
                                    {
                                        ds = frmMain.ByteWS.FindTrackingNumber(frmMain.WebServicePass, frmMain.DBName, searchText);
                                    }
                                    catch (System.Net.WebException)
                                    {
                                        Cursor.Current = Cursors.Default;
                                        MessageBox.Show("Bağlantı Kurulamadı!");
                                        kontrol = false;
                                    }

                                    Cursor.Current = Cursors.Default;

                                    if (kontrol == true)
                                    {
                                        // The first row of the "VariableFactor" table is read
                                        // positionally: column 0 is the tracking number, 1 the
                                        // product ID, 2 the quantity in and 3 the quantity already
                                        // out.
                                        if (ds.Tables["VariableFactor"].Rows.Count > 0)
                                        {
                                            bool sameTrackingNoOnDetailsTable = false;
                                            bool sameTrackingProductOnDatabase = false;
                                            int trackingNo = Convert.ToInt32(ds.Tables["VariableFactor"].Rows[0][0]);
                                            int productID = Convert.ToInt32(ds.Tables["VariableFactor"].Rows[0][1]);
                                            double quantity = Convert.ToDouble(ds.Tables["VariableFactor"].Rows[0][2]);
                                            double quantitytOut = Convert.ToDouble(ds.Tables["VariableFactor"].Rows[0][3]);

                                            // Detail rows marked Deleted are skipped, because
                                            // their values cannot be read in the normal way and
                                            // they no longer count as lines on the document.
                                            if (MasterDS.Tables["Details"].Rows.Count > 0)
                                            {
                                                for (int i = 0; i < MasterDS.Tables["Details"].Rows.Count; i++)
                                                {
                                                    if (MasterDS.Tables["Details"].Rows[i].RowState != DataRowState.Deleted && Convert.ToInt32(MasterDS.Tables["Details"].Rows[i]["TrackingID"]) == trackingNo)
                                                        sameTrackingNoOnDetailsTable = true;
                                                }
                                            }
                                            if (!sameTrackingNoOnDetailsTable)
                                            {
                                                // Checks the local Details table for any row already
                                                // holding this tracking ID. A non-null ID of -1 or
                                                // more counts as a match.
                                                object ob = DB.ExecuteScalar("select ID from Details Where TrackingID= " + Convert.ToString(trackingNo));
                                                if (ob != null && ob != DBNull.Value)
                                                    sameTrackingProductOnDatabase = Convert.ToInt32(ob) > -1;
                                            }

                                            // A tracking number already on this document or in the
                                            // stored Details table, or with nothing left, where out
                                            // is equal to or greater than in, adds no line.
                                            if (sameTrackingNoOnDetailsTable || sameTrackingProductOnDatabase || quantitytOut >= quantity)
                                            {
                                                MessageBox.Show("Takip No'dan Yeterli Miktar Yok!");
                                            }
                                            else
                                            {
                                                // Joining, duplicate-product warnings and
                                                // duplicate-quantity warnings are switched off only
                                                // for this one AddToDetails call, then restored to
                                                // their saved values. The line gets the remaining
                                                // quantity; for example, 10 in and 4 out adds 6,
                                                // tagged with the tracking number and the entered
                                                // text.
                                                bool tempjoinRows = JoinSameRows;
                                                bool tempWarn = WarnOnDuplicateProduct;
                                                bool tempWarn2 = WarnOnDuplicateProductQty;
                                                JoinSameRows = false;
                                                WarnOnDuplicateProduct = false;
                                                WarnOnDuplicateProductQty = false;
                                                AddToDetails(productID, -1, -1, "", quantity - quantitytOut, -1, false, trackingNo, searchText, "");
                                                JoinSameRows = tempjoinRows;
                                                WarnOnDuplicateProduct = tempWarn;
                                                WarnOnDuplicateProductQty = tempWarn2;
                                                tbProductSearchText.Text = "";
                                                tbProductSearchText.Focus();
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Takip No Bulunamadı!");
                                        }
                                        ds.Dispose();
                                        Cursor.Current = Cursors.Default;
                                    }
                                    return;
                                default:
                                    break;
                            }

                            // Generic query path for Barkodu, Kodu, Seri No, Adı and Miktarı.
                            if (kontrol == true)
                            {
                                // For Miktarı, text that does not parse as a number is replaced by
                                // "0", so the comparison below always has a value.
                                if (lbProductSearchField.Text == "Miktarı")
                                {
                                    try
                                    {
                                        double dtemp = Convert.ToDouble(searchText);
                                    }
                                    catch
                                    {
                                        searchText = "0";
                                    }
                                }

                                // Maps the criterion to an SQL operator. The LIKE variants add %
                                // wildcards, for example "AB" with "İçinde" becomes "%AB%". An
                                // unknown criterion leaves the operator empty.
                                switch (lbProductSearchCriteria.Text)
                                {
                                    case "Eşittir":
                                        searchOperator = " = ";
                                        break;
                                    case "Başında":
                                        searchOperator = " LIKE ";
                                        searchText = searchText + "%";
                                        break;
                                    case "İçinde":
                                        searchOperator = " LIKE ";
                                        searchText = "%" + searchText + "%";
                                        break;
                                    case "Sonunda":
                                        searchOperator = " LIKE ";
                                        searchText = "%" + searchText;
                                        break;
                                    case "Büyüktür":
                                        searchOperator = " > ";
                                        break;
                                    case "Küçüktür":
                                        searchOperator = " < ";
                                        break;
                                    default:
                                        break;
                                }

                                // The value is passed as a number only for Miktarı with > or <, so
                                // the stock comparison is numeric. In every other case the string
                                // is passed.
                                object searchValue = searchText;
                                if (lbProductSearchField.Text == "Miktarı" && (searchOperator == " > " || searchOperator == " < "))
                                    searchValue = Convert.ToDouble(searchText);

                                // Turns the serial list into " AND (Serials.ID NOT IN (12,15))".
                                // When it is empty, no clause is added.
                                if (cardNumber != "")
                                    cardNumber = " AND (Serials.ID NOT IN (" + cardNumber + "))";

                                SqlCeCommand CE = new SqlCeCommand();
                                CE.Connection = frmMain.DBConnection;
                                // WHERE is put together as the optional serial-state filter, the
                                // field test against the @SearchText parameter, the optional
                                // serial exclusion and sqlProductsAuthCode, and is then ordered by
                                // productCode. The adapter's SelectCommand is replaced on every
                                // search.
                                CE.CommandText = sqlQuery + " WHERE " + autoSerialsFilter + "(" + wSearchText + searchOperator + "@SearchText)" + cardNumber + " AND " + sqlProductsAuthCode + " ORDER BY " + productCode;
                                CE.Parameters.Add(new SqlCeParameter("@SearchText", searchValue));
                                MasterDA.SelectCommand = CE;

                                // Any earlier result table is dropped so Fill builds a new one
                                // holding only this query's rows and columns. The shapes differ,
                                // for example only Barkodu returns CardType.
                                if (MasterDS.Tables["ProductSearchResult"] != null)
                                {
                                    MasterDS.Tables["ProductSearchResult"].Rows.Clear();
                                    MasterDS.Tables.Remove("ProductSearchResult");
                                }

                                Cursor.Current = Cursors.WaitCursor;
                                MasterDA.Fill(MasterDS, "ProductSearchResult");
                                Cursor.Current = Cursors.Default;

                                // No match: the search box is cleared, the empty table is dropped,
                                // the list stays hidden and the navigation buttons are re-enabled
                                // before returning.
                                if (MasterDS.Tables["ProductSearchResult"].Rows.Count == 0)
                                {
                                    MessageBox.Show("Kayıt Bulunamadı!");
                                    tbProductSearchText.Text = "";
                                    tbProductSearchText.Focus();
                                    MasterDS.Tables["ProductSearchResult"].Rows.Clear();
                                    MasterDS.Tables.Remove("ProductSearchResult");
                                    plProductSearchResult.Visible = false;
                                    lbDetailBack.Enabled = true;
                                    lbDetailNext.Enabled = true;
                                    lbPrepare.Enabled = true;
                                    return;
                                }

                                bool showProductSearchResultList = true;

                                // parçalı kombini kontrolü
                                if (showKombiniList == true && lbProductSearchField.Text == "Barkodu" && lbProductSearchCriteria.Text == "Eşittir")
                                {
                                    if (MasterDS.Tables["ProductSearchResult"].Rows.Count == 1 && Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[0]["CardType"]) == 6)
                                    {
                                        int newProductID = Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[0]["ProductID"]);
                                        MasterDS.Tables["ProductSearchResult"].Rows.Clear();
                                        MasterDS.Tables.Remove("ProductSearchResult");
                                        // The new command text has no @SearchText, so the old
                                        // parameter is removed. The product ID is written straight
                                        // into the SQL as a number.
                                        MasterDA.SelectCommand.Parameters.Clear();
                                        MasterDA.SelectCommand.CommandText = "SELECT Products.ID ProductID, " +
                                            "Products.Code CodeBarcode, " +
                                            "Products.Name, -1 BarcodeID, " +
                                            "-1 SerialID, " +
                                            "(Products.StockIn - Products.StockOut) / Units.Multiplier Quantity, " +
                                            "Lookups.Code Unit, " +
                                            "Units.UnitID, " +
                                            "0 * 1.5 EQuantity " +
                                            "FROM Products " +
                                            "LEFT JOIN Units ON " +
                                            "(Units.ProductID = Products.ID) AND " +
                                            "(((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) " +
                                            "LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) " +
                                            "WHERE (Products.ID = " + Convert.ToString(newProductID) + ") OR (Products.OwnerID = " + Convert.ToString(newProductID) + ") " +
                                            "ORDER BY Products.Code";
                                        Cursor.Current = Cursors.WaitCursor;
                                        MasterDA.Fill(MasterDS, "ProductSearchResult");
                                        Cursor.Current = Cursors.Default;
                                        // The box is cleared here, so if the re-query gives one
                                        // row, the direct add below passes an empty barcode.
                                        tbProductSearchText.Text = "";
                                    }
                                }

                                // An exact search with exactly one row skips the list and adds
                                // that row at once, using the barcode-derived or "*"-prefixed
                                // quantity. The typed text is passed as the barcode only when
                                // searching by Barkodu.
                                if (lbProductSearchCriteria.Text == "Eşittir" && MasterDS.Tables["ProductSearchResult"].Rows.Count == 1)
                                {
                                    string passedBarcode = "";
                                    if (lbProductSearchField.Text == "Barkodu")
                                        passedBarcode = tbProductSearchText.Text;

                                    showProductSearchResultList = false;
                                    AddToDetails(Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[0]["ProductID"]), Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[0]["BarcodeID"]), Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[0]["SerialID"]), "", pBarcodeQuantity, -1, false, -1, "", passedBarcode);
                                    tbProductSearchText.Text = "";
                                    tbProductSearchText.Focus();
                                }

                                // Several rows, or a non-exact criterion, open the pick list bound
                                // to the result table. Navigation and prepare are disabled while
                                // it is open, and the "Kapat" caption makes the next click close
                                // it.
                                if (showProductSearchResultList)
                                {
                                    ProductSearchResultList.DataSource = MasterDS.Tables["ProductSearchResult"];
                                    plProductSearchResult.Visible = true;
                                    lbDetailBack.Enabled = false;
                                    lbDetailNext.Enabled = false;
                                    lbPrepare.Enabled = false;
                                    lbProductFind.Text = "Kapat";
                                    ProductSearchResultList.Focus();
                                }
                            }
                        }

                    }
                    catch (Exception ec)
                    {
                        // Shows "HATA : " followed by the exception message and stops the search.
                        // Any result table already filled stays in MasterDS until the next search
                        // or close removes it.
                        MessageBox.Show("HATA : " + ec.Message);
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
