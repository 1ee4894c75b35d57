/*
 * Adds serial numbers to the selected product line of an operation and keeps the detail and search
 * panels of frmProductOperation up to date. AddSerial writes a row to the in-memory Serials and
 * SerialDetails tables only when neither the database nor those tables already hold the serial.
 * GenerateSerialNumber builds the run of serials by stepping the typed serial like an odometer,
 * and the two button handlers call it or AddSerial before reloading the serial panel. The rest
 * updates the product search footer with a price found in tiers, fills the route, customer and
 * address combo boxes as master items change, and prepares summary fields when they get focus.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Resco.Controls.AdvancedList;
using Customers;
using Sync;


namespace NorteBex
{
	public partial class frmProductOperation : Form
	{
        /// <summary>
        /// Adds one serial for the product of the selected detail row, but silently does nothing if
        /// that serial is already known. It writes a Serials row and a linked SerialDetails row
        /// into MasterDS only; nothing is written to the database here.
        /// </summary>
        private void AddSerial(string inSerial)
        {
            bool Resume = true;
            object Obj;
            SqlCeCommand Command = new SqlCeCommand();

            Command.Connection = frmMain.DBConnection;
            
            // The database check matches on both product and serial, so the same serial number
            // under another product does not block the add.
            Command.CommandText = "SELECT ID FROM Serials WHERE (ProductID = ?) AND (SerialNo = ?)";
			Command.Parameters.Add("@ProductID", System.Data.SqlDbType.Int, 4, "ProductID");
			Command.Parameters.Add("@SerialNo", System.Data.SqlDbType.NVarChar, 30, "SerialNo");
			// ProductID is read from DetailsList.SelectedRow, while DetailID below is read from
			// the row at ActiveRowIndex.
			Command.Parameters["ProductID"].Value  = Convert.ToInt32(DetailsList.SelectedRow["ProductID"]);
			Command.Parameters["SerialNo"].Value = inSerial;

            Obj = Command.ExecuteScalar();

            Command.Dispose();

            DataRow[] ResultRows;
            // The in-memory check matches on SerialNo alone, across all products in the table.
            // Single quotes are doubled for the filter expression, so a serial O'1 becomes the
            // filter SerialNo = 'O''1' instead of breaking the expression.
            ResultRows = MasterDS.Tables["Serials"].Select("SerialNo = '" + inSerial.Replace("'", "''") + "'");
            
            // The serial is added only when both checks come back empty: no ID from the database
            // and no matching row in MasterDS.
            Resume = (Obj == null) && (ResultRows.Length == 0);


            if (Resume)
            {
                Object warrantyStartType;

                // The warranty start type decides whether warranty dates are stored; a missing
                // product row or a NULL value leaves dates out.
                warrantyStartType = DB.ExecuteScalar("SELECT WarrantyStartType FROM Products WHERE ID = " + Convert.ToString(DetailsList.SelectedRow["ProductID"]));
                

                #region Serials Tablosuna Kayıt

                DataRow newSerialRow;
                newSerialRow = MasterDS.Tables["Serials"].NewRow();
                
                newSerialRow["ProductID"] = DetailsList.SelectedRow["ProductID"];
                newSerialRow["StoreInID"] = DefaultStoreID;
                newSerialRow["StoreOutID"] = -1;
                newSerialRow["SerialNo"] = inSerial;
                // The warranty length in months comes from tbWarrantyDay and is converted on every
                // call, so a non-numeric value throws here.
                newSerialRow["WarrantyMonth"] = Convert.ToInt32(tbWarrantyDay.Text);
                // New serials start as PASSIVE in the Serials table.
                newSerialRow["State"] = (int)Serial_State.PASSIVE;

                DateTime firstDateTimeval;
                DateTime lastDateTimeval;

                firstDateTimeval = DateTime.Now;
                lastDateTimeval = DateTime.Now;

                Boolean warrantyDateControl;

                warrantyDateControl = false;

                if ( (warrantyStartType != null) && (warrantyStartType != DBNull.Value) )
                {
                    // Only start type 0 takes the warranty dates from the form; any other value
                    // leaves both date columns unset on both rows.
                    if ( Convert.ToInt32( warrantyStartType) == 0)
                    {
                        warrantyDateControl = true;

                        // The start date must be typed exactly as dd/MM/yyyy, or ParseExact throws
                        // a FormatException before any row is added.
                        firstDateTimeval = DateTime.ParseExact(tbWarrantyStartDate.Text, "dd/MM/yyyy", null);
                        // AddMonths adds whole calendar months and clamps the day to the end of a
                        // shorter month, so a start on the 31st plus 1 month can end on the 28th,
                        // 29th or 30th.
                        lastDateTimeval = firstDateTimeval.AddMonths(Convert.ToInt32(tbWarrantyDay.Text));

                        newSerialRow["WarrantyFirstDate"] = firstDateTimeval;
                        newSerialRow["WarrantyLastDate"] = lastDateTimeval;
                    }
                }
                


                // The Serials row is added before the detail row is built, because the detail row
                // copies its ID below.
                MasterDS.Tables["Serials"].Rows.Add(newSerialRow);

                #endregion

                #region SerialDetails Tablosuna Kayıt

                DataRow newSerialDetailRow;
                newSerialDetailRow = MasterDS.Tables["SerialDetails"].NewRow();

                // The detail row repeats the serial number and warranty data, and links it to the
                // current operation, its line and its store.
                newSerialDetailRow["SerialNo"] = inSerial;
                newSerialDetailRow["WarrantyMonth"] = Convert.ToInt32(tbWarrantyDay.Text);

                // The dates are copied only when they were set on the Serials row, so both rows
                // agree.
                if ( warrantyDateControl)
                    newSerialDetailRow["WarrantyFirstDate"] = firstDateTimeval;

                if (warrantyDateControl)
                    newSerialDetailRow["WarrantyLastDate"] = lastDateTimeval;

                newSerialDetailRow["OperationType"] = (int)OpType;
                // OperationID is the ID of the current master record and DetailID the ID of the
                // active detail line, which ties the serial to one line of one operation.
                newSerialDetailRow["OperationID"] = MasterView.CurrentRow["ID"];
                newSerialDetailRow["DetailID"] = Convert.ToInt32(DetailsList.DataRows[DetailsList.ActiveRowIndex]["ID"]);
                // SerialID is read from the Serials row after that row was added to its table, so
                // it takes whatever ID the row holds at that point.
                newSerialDetailRow["SerialID"] = newSerialRow["ID"];
                newSerialDetailRow["StoreID"] = DefaultStoreID;
                newSerialDetailRow["State"] = (int)Serial_State.PASSIVE;
                // The detail row has two state columns: State is PASSIVE and SerialState is
                // WAITING.
                newSerialDetailRow["SerialState"] = (int)Serial_State.WAITING;                

                MasterDS.Tables["SerialDetails"].Rows.Add(newSerialDetailRow);

                #endregion
            }
        }

        /// <summary>
        /// Replaces the one character at Index: newCh is inserted there, which pushes the old
        /// character to Index+1, and that character is then removed. For example "A1B" with Index 1
        /// and 'X' becomes "AX1B", then "AXB". Index must point at an existing character, or Remove
        /// throws.
        /// </summary>
        private string ReplaceChar(string inStr, int Index, char newCh)
        {
            inStr = inStr.Insert(Index, Convert.ToString(newCh));
            inStr = inStr.Remove((Index+1), 1);
            return inStr;
        }

        /// <summary>
        /// Adds tbQuantity serials that start at tbSerialNo and step like an odometer, so "A19"
        /// with quantity 3 gives A19, A20 and A21. Each candidate goes through AddSerial, so
        /// duplicates are skipped and fewer rows than the quantity can result.
        /// </summary>
        private void GenerateSerialNumber()
        {
            string CompStr;
            int StrIndex, i;
            char SourceChar;
            int CharVal;
            bool hasMustyCharFound = false;

            CompStr = tbSerialNo.Text;
            // StrIndex is the position being stepped, and it persists across outer iterations.
            // After a carry it stays to the left until the next successful increment moves it back
            // to the last character.
            StrIndex = tbSerialNo.Text.Length - 1;

            // The typed serial itself is the first of the run, so the loop below makes quantity
            // minus 1 more.
            AddSerial(CompStr);

            // j counts the serials still to make after the first; tbQuantity is parsed again on
            // every pass.
            for (int j = 1; j < Convert.ToInt32(tbQuantity.Text); j++)
            {
                // i only limits the scan to the string's length at the start of the pass. The
                // position actually read is StrIndex.
                for (i = CompStr.Length - 1; i >= 0; i--)
                {
                    SourceChar = CompStr[StrIndex];

                    CharVal = SourceChar;

                    // The characters that take part are ASCII digits and letters plus the listed
                    // Turkish letters. Anything else, such as '-' or '/', is passed over by moving
                    // StrIndex one place left.
                    if ((SourceChar == 'ö') || (SourceChar == 'ç') || (SourceChar == 'ş') || (SourceChar == 'ğ') || (SourceChar == 'ü') || (SourceChar == 'ı') || (SourceChar == 'Ö') || (SourceChar == 'Ç') || (SourceChar == 'Ş') || (SourceChar == 'Ğ') || (SourceChar == 'Ü') || (SourceChar == 'İ') || ((CharVal >= 48) && (CharVal <= 57)) || ((CharVal >= 65) && (CharVal <= 90)) || ((CharVal >= 97) && (CharVal <= 122)))
                    {
                        // A digit below 9 or a Latin letter below Z or z can simply be raised by
                        // one. 9, Z, z and the Turkish letters go to the carry branch instead.
                        if ((SourceChar != 'Z') && (SourceChar != 'z') && (SourceChar != '9') && (SourceChar != 'ö') && (SourceChar != 'ç') && (SourceChar != 'ş') && (SourceChar != 'ğ') && (SourceChar != 'ü') && (SourceChar != 'ı') && (SourceChar != 'Ö') && (SourceChar != 'Ç') && (SourceChar != 'Ş') && (SourceChar != 'Ğ') && (SourceChar != 'Ü') && (SourceChar != 'İ'))
                        {
                            // The byte cast keeps the low 8 bits of the next code point. For the
                            // ASCII digits and letters that reach this line, that is the next
                            // character, so '3' becomes '4' and 'c' becomes 'd'.
                            CompStr = ReplaceChar(CompStr, StrIndex, (char)((byte)(CompStr[StrIndex] + 1)));

                            AddSerial(CompStr);

                            // After one or more carries, the next increment sends StrIndex back to
                            // the last character, so "A19" becomes "A20" and the next pass steps
                            // the final 0.
                            if (hasMustyCharFound)
                            {
                                hasMustyCharFound = false;
                                StrIndex = CompStr.Length - 1;
                            }

                            // Each successful increment makes exactly one new serial, so the inner
                            // loop ends and the next j begins.
                            break;
                        }
                        else
                        {
                            // A carry wraps 9 to 0, Z to A and z to a. A Turkish letter is left as
                            // it is but still passes the carry one place left.
                            if (CompStr[StrIndex] == '9')
                                CompStr = ReplaceChar(CompStr, StrIndex, '0');
                            if (CompStr[StrIndex] == 'Z')
                                CompStr = ReplaceChar(CompStr, StrIndex, 'A');
                            if (CompStr[StrIndex] == 'z')
                                CompStr = ReplaceChar(CompStr, StrIndex, 'a');

                            // The carry moves one position left; the flag set in the else branch
                            // below marks that a reset is due after the next increment.
                            StrIndex -= 1;
                          
                            // When the carry passes the first position and more serials are still
                            // due, the string grows by one leading character chosen from the
                            // current first character. The longer string is added as a serial, and
                            // stepping starts again from the end.
                            if ((StrIndex < 0) && (Convert.ToInt32(tbQuantity.Text) > j))
                            {
                                // Each listed first character gets its own leading letter. A first
                                // '0' (what a string of all 9s has become after the carry) gets
                                // '1', so "99" is followed by "100" and then "101".
                                switch (CompStr[0])
                                {
                                    case '0':
                                        CompStr = '1' + CompStr;
                                        break;
                                    case 'ç':
                                        CompStr = 'd' + CompStr;
                                        break;
                                    case 'ö':
                                        CompStr = 'p' + CompStr;
                                        break;
                                    case 'ü':
                                        CompStr = 'v' + CompStr;
                                        break;
                                    case 'Ç':
                                        CompStr = 'D' + CompStr;
                                        break;
                                    case 'Ö':
                                        CompStr = 'P' + CompStr;
                                        break;
                                    case 'Ü':
                                        CompStr = 'V' + CompStr;
                                        break;
                                    case 'ı':
                                        CompStr = 'j' + CompStr;
                                        break;
                                    case 'ğ':
                                        CompStr = 'h' + CompStr;
                                        break;
                                    case 'ş':
                                        CompStr = 't' + CompStr;
                                        break;
                                    case 'İ':
                                        CompStr = 'J' + CompStr;
                                        break;
                                    case 'Ğ':
                                        CompStr = 'H' + CompStr;
                                        break;
                                    case 'Ş':
                                        CompStr = 'T' + CompStr;
                                        break;
                                    default:
                                        // For other first characters, the new leading character is
                                        // a copy of the second character, or of the only one.
                                        CompStr = CompStr[Math.Min(1, CompStr.Length - 1)] + CompStr;
                                        break;
                                }

                                // The grown string is added at once, so this step counts as the
                                // serial for this value of j.
                                AddSerial(CompStr);

                                hasMustyCharFound = false;
                                // Stepping starts again from the new last character, so the next
                                // serial is the grown string plus one, for example "10" then "11".
                                StrIndex = CompStr.Length - 1;
                            }
                            else
                                hasMustyCharFound = true;
                        }
                    }
                    else
                        StrIndex -= 1;


                }
                // The scan ran off the left end without growing the string, as when the remaining
                // characters to the left are all skipped symbols. Generation then stops, so "-9"
                // with any quantity adds only "-9".
                if (StrIndex < 0)
                    return;
            }
        }

        /// <summary>
        /// Generates a run of serials from tbSerialNo and tbQuantity, then reloads the serial panel
        /// so the new rows show.
        /// </summary>
        private void lbGenerateSerial_Click(object sender, EventArgs e)
        {
            if (tbSerialNo.Text != "")
            {
                // The quantity must be at least 1; a non-numeric quantity throws here rather than
                // reaching the message.
                if (Convert.ToInt32(tbQuantity.Text) > 0)
                {
                    GenerateSerialNumber();

                    // SelectSerials is cleared before LoadSerialPanel is called with the selected
                    // line's ID and product ID.
                    MasterDS.Tables["SelectSerials"].Clear();

                    LoadSerialPanel(Convert.ToInt32(DetailsList.SelectedRow["ID"]), Convert.ToInt32(DetailsList.SelectedRow["ProductID"]), false);
                }
                else
                {
                    MessageBox.Show("Üretilecek seri no sayısını giriniz!");
                    tbQuantity.Focus();
                }
            }
            else
            {
                MessageBox.Show("Seri No alanına geçerli bir değer giriniz!");
            }
        }

        /// <summary>
        /// Adds the single typed serial, clears the box for the next entry, and reloads the serial
        /// panel the same way as after generation.
        /// </summary>
        private void lbAddSerial_Click(object sender, EventArgs e)
        {
            if (tbSerialNo.Text != "")
            {
                AddSerial(tbSerialNo.Text);
                // The box is cleared even when AddSerial skipped the serial as a duplicate.
                tbSerialNo.Text = "";

                MasterDS.Tables["SelectSerials"].Clear();

                LoadSerialPanel(Convert.ToInt32(DetailsList.SelectedRow["ID"]), Convert.ToInt32(DetailsList.SelectedRow["ProductID"]), false);
            }
            else
            {
                MessageBox.Show("Seri No alanına geçerli bir değer giriniz!");
            }
        }

        /// <summary>
        /// Clicking the Code header toggles a narrow CodeBarcode column in front of Code. Both row
        /// templates are changed together, so selected and unselected rows keep the same layout.
        /// </summary>
        private void ProductSearchResultList_HeaderClick(object sender, CellEventArgs e)
        {
            if (e.Cell.Name == "Code")
            {
                // Only the Selected template is checked; the code assumes the UnSelected template
                // has the same first cell.
                if (ProductSearchResultList.Templates["Selected"].CellTemplates[0].Name == "CodeBarcode")
                {
                    // Removing the barcode cell lets Code take the full 110-pixel width again.
                    Rectangle newbounds = new Rectangle(0, 0, 110, 20);

                    ProductSearchResultList.Templates["Selected"].CellTemplates.RemoveAt(0);
                    ProductSearchResultList.Templates["UnSelected"].CellTemplates.RemoveAt(0);
                    ProductSearchResultList.Templates["Selected"].CellTemplates[0].Bounds = newbounds;
                    ProductSearchResultList.Templates["UnSelected"].CellTemplates[0].Bounds = newbounds;
                }
                else
                {
                    Resco.Controls.AdvancedList.Cell NewCell;
                    Rectangle newbarcodebounds = new Rectangle(0, 0, 40, 20);
                    // The barcode cell takes 40 pixels and Code the remaining 70, so the two fill
                    // the same 110 pixels that Code alone had.
                    Rectangle newCodebounds = new Rectangle(40, 0, 70, 20);

                    ProductSearchResultList.Templates["Selected"].CellTemplates[0].Bounds = newCodebounds;
                    ProductSearchResultList.Templates["UnSelected"].CellTemplates[0].Bounds = newCodebounds;

                    #region Selected Cell Ekle
                    // The new cell is cloned from the Code cell, so it keeps that cell's look, and
                    // is then bound to the CodeBarcode column instead.
                    NewCell = (Cell)ProductSearchResultList.Templates["Selected"].CellTemplates[0].Clone();
                    NewCell.Name = "CodeBarcode";
                    NewCell.CellSource.SourceType = CellSourceType.Binding;
                    NewCell.CellSource.ColumnName = "CodeBarcode";
                    NewCell.Bounds = newbarcodebounds;
                    ProductSearchResultList.Templates["Selected"].CellTemplates.Insert(0,NewCell);
                    #endregion

                    #region UnSelected Cell Ekle
                    NewCell = (Cell)ProductSearchResultList.Templates["UnSelected"].CellTemplates[0].Clone();
                    NewCell.Name = "CodeBarcode";
                    NewCell.CellSource.SourceType = CellSourceType.Binding;
                    NewCell.CellSource.ColumnName = "CodeBarcode";
                    NewCell.Bounds = newbarcodebounds;
                    ProductSearchResultList.Templates["UnSelected"].CellTemplates.Insert(0, NewCell);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Enter on the customer list does the same as a double-click.
        /// </summary>
        private void CustomerSearchResultList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                CustomerSearchResultList_DoubleClick(CustomerSearchResultList, EventArgs.Empty);
        }

        /// <summary>
        /// Shows a price for the product in the active search row in the list footer. The price is
        /// chosen by the master record's DefaultPriceID, or else by a customer, group and default
        /// tier lookup.
        /// </summary>
        private void ProductSearchResultList_ActiveRowChanged(object sender, EventArgs e)
        {
            SqlCeCommand SelectCommand = new SqlCeCommand();
            SqlCeDataAdapter SqlDATab = new SqlCeDataAdapter();
            DataTable DataTab = new DataTable();
            SqlCeCommand tmpCommand = new SqlCeCommand();
            SqlCeDataAdapter tmpAdapter = new SqlCeDataAdapter();
            DataTable tmpDataTable = new DataTable();

            try
            {
                // With no active row the footer keeps its previous text.
                if (ProductSearchResultList.ActiveRowIndex > -1)
                {
                    char FilterType = ' ';
                    int FilterGroupID = -1;
                    int ProductID = -1;
                    int UnitID = -1;

                    SelectCommand.Connection = frmMain.DBConnection;
                    SqlDATab.SelectCommand = SelectCommand;

                    ProductID = Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[ProductSearchResultList.ActiveRowIndex]["ProductID"]);
                    UnitID = Convert.ToInt32(MasterDS.Tables["ProductSearchResult"].Rows[ProductSearchResultList.ActiveRowIndex]["UnitID"]);

                    // The price type and group depend on the operation: stock moves use a blank
                    // type and group -1, purchases use type 'A' with BuyPriceGroupID, and sales
                    // use type 'S' with SellPriceGroupID. Operation types in none of these lists
                    // keep the blank type and -1.
                    if (OpType == OperationType.opStockAccept ||
                        OpType == OperationType.opStockReturn ||
                        OpType == OperationType.opStoreTransfer)
                    {
                        FilterType = ' ';
                        FilterGroupID = -1;
                    }
                    if (OpType == OperationType.opPurchaseOrder ||
                        OpType == OperationType.opPurchaseInvoice ||
                        OpType == OperationType.opPurchaseInvoiceReturn ||
                        OpType == OperationType.opPurchaseWayBill ||
                        OpType == OperationType.opPurchaseWayBillReturn ||
                        OpType == OperationType.opArrestedPurchaseInvoice ||
                        OpType == OperationType.opStockIn)
                    {
                        FilterType = 'A';
                        FilterGroupID = BuyPriceGroupID;
                    }
                    if (OpType == OperationType.opSalesOrder ||
                        OpType == OperationType.opSalesInvoice ||
                        OpType == OperationType.opSalesInvoiceReturn ||
                        OpType == OperationType.opRetailInvoice ||
                        OpType == OperationType.opSalesWayBill ||
                        OpType == OperationType.opSalesWayBillReturn ||
                        OpType == OperationType.opArrestedSalesInvoice ||
                        OpType == OperationType.opStockOut)
                    {
                        FilterType = 'S';
                        FilterGroupID = SellPriceGroupID;
                    }

                    tmpCommand.Connection = frmMain.DBConnection;
                    tmpAdapter.SelectCommand = tmpCommand;

                    // The base query returns the price, currency and discounts for a product and
                    // price type. The tier conditions below are added to it.
                    string defaultSQLText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.Type = ?)";

                    // DefaultPriceID 0 means the product's return price, and a positive value
                    // picks price rows by price name. A negative value falls through to the tier
                    // lookup below.
                    if (Convert.ToInt32(MasterView.CurrentRow["DefaultPriceID"]) > -1)
                    {
                        if (Convert.ToInt32(MasterView.CurrentRow["DefaultPriceID"]) == 0)
                        {
                            using (SqlCeCommand ReturnPriceCmd = new SqlCeCommand())
                            {
                                ReturnPriceCmd.Connection = frmMain.DBConnection;
                                ReturnPriceCmd.CommandText = "SELECT ReturnPrice FROM Products WHERE ID = ?";
                                ReturnPriceCmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
                                ReturnPriceCmd.Parameters["@ID"].Value = ProductID;

                                Object ReturnPrice = null;

                                ReturnPrice = ReturnPriceCmd.ExecuteScalar();

                                // Without a return price the table stays empty and the footer
                                // shows "...".
                                if (ReturnPrice != null && ReturnPrice != DBNull.Value)
                                {
                                    tmpCommand.CommandText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.NameID = ?)";
                                    tmpCommand.Parameters.Clear();
                                    tmpCommand.Parameters.Add("ProductID", System.Data.SqlDbType.Int, 4);
                                    tmpCommand.Parameters.Add("NameID", System.Data.SqlDbType.Int, 4);
                                    // The table is filled with -100 for both parameters so it gets
                                    // the query's column layout before the return price row is
                                    // added.
                                    tmpCommand.Parameters["ProductID"].Value = -100;
                                    tmpCommand.Parameters["NameID"].Value = -100;
                                    tmpAdapter.Fill(tmpDataTable);
                                                                       
                                    // This row stands in for a price row: the return price in
                                    // local currency with VAT included and no discounts.
                                    DataRow defaultPriceRow = tmpDataTable.NewRow();

                                    defaultPriceRow["CustomerID"] = -1;
                                    defaultPriceRow["GroupID"] = -1;
                                    defaultPriceRow["Price"] = Convert.ToDouble(ReturnPrice);
                                    defaultPriceRow["CurrencyID"] = frmMain.LocalCurrencyID;
                                    defaultPriceRow["VatIncluded"] = 1;
                                    defaultPriceRow["Discount1"] = 0;
                                    defaultPriceRow["Discount2"] = 0;
                                    defaultPriceRow["Discount3"] = 0;
                                    defaultPriceRow["Discount4"] = 0;
                                    defaultPriceRow["Discount5"] = 0;
                                    defaultPriceRow["CurrencySymbol"] = frmMain.LocalCurrencySymbol;

                                    tmpDataTable.Rows.Add(defaultPriceRow);
                                }
                            }
                        }
                        else
                        {
                            // Price rows are read by price name, without filtering on price type
                            // or unit.
                            tmpCommand.CommandText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.NameID = ?)";
                            tmpCommand.Parameters.Clear();
                            tmpCommand.Parameters.Add("ProductID", System.Data.SqlDbType.Int, 4);
                            tmpCommand.Parameters.Add("NameID", System.Data.SqlDbType.Int, 4);
                            tmpCommand.Parameters["ProductID"].Value = ProductID;
                            tmpCommand.Parameters["NameID"].Value = MasterView.CurrentRow["DefaultPriceID"];
                            tmpAdapter.Fill(tmpDataTable);
                        }
                    }
                    else
                    {
                        // This tier matches prices set for the master record's customer and the
                        // row's unit. The ? markers are filled by position, so parameters are
                        // added in the same order.
                        tmpCommand.CommandText = defaultSQLText + " AND (Prices.CustomerID > 0) AND (Prices.CustomerID = ?) AND (Prices.UnitID = ?)";
                        tmpCommand.Parameters.Clear();
                        tmpCommand.Parameters.Add("ProductID", System.Data.SqlDbType.Int, 4);
                        tmpCommand.Parameters.Add("Type", System.Data.SqlDbType.NVarChar, 1);
                        tmpCommand.Parameters.Add("CustomerID", System.Data.SqlDbType.Int, 4);
                        tmpCommand.Parameters.Add("UnitID", System.Data.SqlDbType.Int, 4);
                        tmpCommand.Parameters["ProductID"].Value = ProductID;
                        tmpCommand.Parameters["Type"].Value = FilterType;
                        tmpCommand.Parameters["CustomerID"].Value = MasterView.CurrentRow["CustomerID"];
                        tmpCommand.Parameters["UnitID"].Value = UnitID;
                        tmpAdapter.Fill(tmpDataTable);

                        if (tmpDataTable.Rows.Count == 0)
                        {
                            // Runs only when no customer price was found; prices are matched by
                            // price group and unit. For operation types that leave the group at
                            // -1, this step finds nothing because of the GroupID > 0 condition.
                            tmpCommand.CommandText = defaultSQLText + " AND (Prices.GroupID > 0) AND (Prices.GroupID = ?) AND (Prices.UnitID = ?)";
                            tmpCommand.Parameters.Clear();
                            tmpCommand.Parameters.Add("ProductID", System.Data.SqlDbType.Int, 4);
                            tmpCommand.Parameters.Add("Type", System.Data.SqlDbType.NVarChar, 1);
                            tmpCommand.Parameters.Add("GroupID", System.Data.SqlDbType.Int, 4);
                            tmpCommand.Parameters.Add("UnitID", System.Data.SqlDbType.Int, 4);
                            tmpCommand.Parameters["ProductID"].Value = ProductID;
                            tmpCommand.Parameters["Type"].Value = FilterType;
                            tmpCommand.Parameters["GroupID"].Value = FilterGroupID;
                            tmpCommand.Parameters["UnitID"].Value = UnitID;
                            tmpAdapter.Fill(tmpDataTable);
                            
                            if (tmpDataTable.Rows.Count == 0)
                            {
                                // The last tier is the product's price marked as default for this
                                // type and unit.
                                tmpCommand.CommandText = defaultSQLText + " AND (Prices.DefaultPrice = ?) AND (Prices.UnitID = ?)";
                                tmpCommand.Parameters.Clear();
                                tmpCommand.Parameters.Add("ProductID", System.Data.SqlDbType.Int, 4);
                                tmpCommand.Parameters.Add("Type", System.Data.SqlDbType.NVarChar, 1);
                                tmpCommand.Parameters.Add("DefaultPrice", System.Data.SqlDbType.Bit, 1);
                                tmpCommand.Parameters.Add("UnitID", System.Data.SqlDbType.Int, 4);

                                tmpCommand.Parameters["ProductID"].Value = ProductID;
                                tmpCommand.Parameters["Type"].Value = FilterType;
                                tmpCommand.Parameters["DefaultPrice"].Value = 1;
                                tmpCommand.Parameters["UnitID"].Value = UnitID;
                                tmpAdapter.Fill(tmpDataTable);
                            }
                        }                        
                    }


                    // "..." is shown when no tier returned a row.
                    String Price = "...";

                    if (tmpDataTable.Rows.Count > 0)
                    {
                        // Only the first row found is used. The decimal pattern comes from
                        // fmtPrice, so with fmtPrice "00", 12.5 would show as 12.50, followed by
                        // the currency symbol when there is one.
                        if (!tmpDataTable.Rows[0].IsNull("Price"))
                            Price = String.Format("{0:0." + fmtPrice + "}", Convert.ToDouble(tmpDataTable.Rows[0]["Price"]));
                        if (!tmpDataTable.Rows[0].IsNull("CurrencySymbol"))
                            Price += " " + Convert.ToString(tmpDataTable.Rows[0]["CurrencySymbol"]);
                    }

                    ProductSearchResultList.Templates["Footer"].CellTemplates[0].CellSource.ConstantData = "Fiyat : " + Price;
                }

            }
            finally
            {
                // The commands and adapters are disposed and the tables cleared even when a
                // conversion or query throws.
                DataTab.Clear();

                SelectCommand.Dispose();
                SqlDATab.Dispose();

                tmpDataTable.Clear();

                tmpCommand.Dispose();
                tmpAdapter.Dispose();
            }
        }		
		/// <summary>
		/// Updates the dependent combo boxes when a master item changes. Nothing happens until
		/// Painted is set, so changes made while the form is being filled do not cascade.
		/// </summary>
		private void MasterView_ItemChanged(object sender, Resco.Controls.DetailView.ItemEventArgs e)
		{
			if (Painted)
			{
                Resco.Controls.DetailView.ItemComboBox routes = (Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Route"];
                Resco.Controls.DetailView.ItemComboBox addresses = (Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Address"];
                Resco.Controls.DetailView.ItemComboBox customerCodes = (Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Customer"];

                // Choosing a route limits the customer combo to that route's customers; clearing
                // it brings back the full customer list.
                if (e.Name == "Route")
                {
                    if (Convert.ToInt32(MasterView.Items["Route"].Value) > 0)
                    {
                        Object customerName;
                        SqlCeCommand Command = new SqlCeCommand();

                        Command.Connection = frmMain.DBConnection;
                        Command.CommandText = "SELECT Name FROM Customers WHERE ID = ?";
                        Command.Parameters.Add("ID", System.Data.SqlDbType.Int, 4);

                        SqlCeCommand rootCustomerCmd = new SqlCeCommand();
                        rootCustomerCmd.Connection = frmMain.DBConnection;
                        rootCustomerCmd.CommandText = "SELECT DISTINCT CustomerID FROM Routes WHERE RouteID = ?";
                        rootCustomerCmd.Parameters.Add("RouteID", System.Data.SqlDbType.Int, 4);
                        rootCustomerCmd.Parameters["RouteID"].Value = Convert.ToInt32(MasterView.Items["Route"].Value);

                        ArrayList CustomerNames = new ArrayList();
                        // A blank entry with ID -1 comes first so no customer is picked by
                        // default.
                        CustomerNames.Add(new NameIDItem(-1, ""));

                        SqlCeDataReader CustomerReader = (SqlCeDataReader)rootCustomerCmd.ExecuteReader();

                        while (CustomerReader.Read())
                        {
                            // Customer names are looked up one query per customer ID. A missing
                            // name becomes an empty string through Convert.ToString.
                            Command.Parameters["ID"].Value = CustomerReader.GetInt32(0);
                            customerName = Command.ExecuteScalar();
                            CustomerNames.Add(new NameIDItem(CustomerReader.GetInt32(0), Convert.ToString(customerName)));
                        }

                        customerCodes.Enabled = true;
                        customerCodes.DataSource = CustomerNames;

                        CustomerReader.Close();
                        CustomerReader.Dispose();

                        rootCustomerCmd.Dispose();
                        Command.Dispose();

                        // Selecting index 0 leaves the blank entry chosen after the list changes.
                        if (CustomerNames.Count > 0)
                            customerCodes.SelectedIndex = 0;
                    }
                    else
                    {
                        // globalCustomerNames is the unfiltered list, and -1 clears the selection.
                        customerCodes.DataSource = globalCustomerNames;
                        customerCodes.Value = -1;
                    }
                }

                // The Customer item takes addresses from shipping orders, while CustomerName below
                // takes them from the customer's own address records.
                if (e.Name == "Customer")
                {
                    if (Convert.ToInt32(MasterView.Items["Customer"].Value) > 0)
                    {
                        LoadCustomerAddressCodes(true, Convert.ToInt32( MasterView.Items["Customer"].Value));
                    }
                    else
                    {
                        addresses.Enabled = false;
                    }
                }
			
				if (  e.Name == "CustomerName") 
				{
					if ( Convert.ToInt32( MasterView.Items["CustomerName"].Value)>0)
					{
                        LoadCustomerAddressCodes(false, Convert.ToInt32(MasterView.Items["CustomerName"].Value));
					}
					else
					{
                        addresses.Enabled = false;
					}
				}			
			}
		}

        /// <summary>
        /// Fills the address combo with the chosen customer's address codes, from the SHORDER table
        /// when fromShipping is true and from Addresses otherwise. Both queries return one column
        /// named ADRESKODU, so the reader below works for either.
        /// </summary>
        private void LoadCustomerAddressCodes(Boolean fromShipping, int customerId)
        {
            Resco.Controls.DetailView.ItemComboBox addresses = (Resco.Controls.DetailView.ItemComboBox)MasterView.Items["Address"];

            SqlCeCommand SideOrderCmd = new SqlCeCommand();
            SideOrderCmd.Connection = frmMain.DBConnection;
            if (fromShipping)
                SideOrderCmd.CommandText = "SELECT DISTINCT ADRESKODU FROM SHORDER WHERE CARIID = ?";
            else
                SideOrderCmd.CommandText = "SELECT Code ADRESKODU FROM Addresses WHERE CustomerID = ?";
            // The parameter is named CustomerID but fills the single ? marker of whichever query
            // was chosen.
            SideOrderCmd.Parameters.Add("CustomerID", System.Data.SqlDbType.Int, 4);
            SideOrderCmd.Parameters["CustomerID"].Value = customerId;

            ArrayList ShipAddress = new ArrayList();

            SqlCeDataReader SideOrderReader = (SqlCeDataReader)SideOrderCmd.ExecuteReader();
            while (SideOrderReader.Read())
            {
                // Every item gets ID 0 and carries the code as its text; a NULL code becomes an
                // empty entry.
                if (SideOrderReader.IsDBNull(0))
                    ShipAddress.Add(new NameIDItem(0, ""));
                else
                    ShipAddress.Add(new NameIDItem(0, SideOrderReader.GetString(0)));
            }

            // The combo is enabled only when codes were found; an empty result gets a -1
            // placeholder so the combo still has a data source.
            addresses.Enabled = ShipAddress.Count > 0;
            if (ShipAddress.Count == 0) ShipAddress.Add(new NameIDItem(-1, ""));

            addresses.DataSource = ShipAddress;

            SideOrderReader.Close();
            SideOrderReader.Dispose();
            SideOrderCmd.Dispose();
        }
		
        /// <summary>
        /// Prepares summary items as they get focus: it stores the current discount value, opens
        /// combo boxes and shows the keyboard for text boxes.
        /// </summary>
        private void SummaryView_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            if ((e.Name == "DiscountRate1") || (e.Name == "DiscountRate2") ||
                (e.Name == "DiscountTotal1") || (e.Name == "DiscountTotal2"))
            {
                // The discount rate or total is stored in SummaryValue as it was before editing.
                SummaryValue = Convert.ToDouble(SummaryView.Items[e.Name].Value);
            }

            // A combo box opens its list as soon as it is focused.
            if (e.item is Resco.Controls.DetailView.ItemComboBox)
                ((Resco.Controls.DetailView.ItemComboBox)e.item).DroppedDown = true;

            // A text box shows the on-screen keyboard through ToggleKeyboard.
            if (e.item is Resco.Controls.DetailView.ItemTextBox)
                ToggleKeyboard(true, true);
        }
	}
}
