/*
 * AddToDetails puts one scanned or chosen item into MasterDS's "Details" table for the operation
 * shown in MasterView. It either merges the item into an existing row or builds a new one. Items
 * with no product, barcode or serial ID become text-only rows keyed by BarcodeText. Other items
 * are looked up in the local database, priced through a chain of fallback queries and discounted,
 * or are spread over open order rows on shipping operations. Items of CardType 6 or package type
 * call AddToDetails again for each component and link each component row back through
 * OwnerDetailID. Afterwards the DetailsList selection is moved, and the ID of the row written, or
 * -1, is returned.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Collections;
using Resco.Controls.AdvancedList;
using Microsoft.WindowsCE.Forms;
using Resco.Controls.DetailView;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web.Services;
using System.IO.Ports;
using Customers;
using Sync;
namespace NorteBex
{
    public partial class frmProductOperation : Form
    {
        /// <summary>
        /// Returns the "ID" of the detail row that was written or merged into, or -1 when no row
        /// was kept. Passing -1 for ProductID, BarcodeID and SerialID selects the text-only path.
        /// Any of them above -1 selects the database path, where BarcodeID wins over ProductID and
        /// ProductID wins over SerialID. Price -1 means "look the price up". Any other value is
        /// used as the price as given. SerialsAddedLater is not read in this method. barcodeNo,
        /// trackingID and trackingNo are copied only onto newly created product rows.
        /// </summary>
        private int AddToDetails(int ProductID, int BarcodeID, int SerialID, string BarcodeText, double Quantity, double Price, bool SerialsAddedLater, int trackingID, string trackingNo, string barcodeNo)
        {
            // RowUpdated becomes true once an existing detail row has been chosen to absorb this
            // item. Later it decides whether a price is looked up, how the selection is moved and
            // whether the totals are recalculated for a new or an old row.
            bool RowUpdated = false;
            // UpdatedRowID keeps the "ID" of the merged row so that the matching DetailsList row
            // can be found and selected at the end.
            int UpdatedRowID = -1;
            // rowNo is advanced only by the shipping loop. It ends as the table index of the last
            // row visited there, and it is reset to -1 when the product is not on the order.
            int rowNo = -1;
            DataRow myDestRow = null;

            // Text-only path: with no IDs at all, the item is stored under its BarcodeText alone.
            // The database path below is then skipped, because its condition needs at least one ID
            // above -1.
            if (ProductID == -1 && BarcodeID == -1 && SerialID == -1)
            {
                if (MasterDS.Tables["Details"].Rows.Count > 0)
                {
                    for (int i = 0; i < MasterDS.Tables["Details"].Rows.Count; i++)
                    {
                        // Deleted rows are skipped because ADO.NET throws when a deleted DataRow's
                        // current values are read. A match is an exact string comparison between
                        // SpecialArea1 and BarcodeText, so the first live row holding the same
                        // text is reused.
                        if (MasterDS.Tables["Details"].Rows[i].RowState != DataRowState.Deleted && Convert.ToString(MasterDS.Tables["Details"].Rows[i]["SpecialArea1"]) == BarcodeText)
                        {
                            myDestRow = MasterDS.Tables["Details"].Rows[i];
                            RowUpdated = true;
                            UpdatedRowID = Convert.ToInt32(myDestRow["ID"]);
                            break;
                        }
                    }
                }

                // For a merged row the new amount is added to the old one. For example, a row with
                // Quantity 2 scanned again with Quantity 1 ends up with 3 when Quantity is written
                // back a few lines below.
                if (RowUpdated)
                    Quantity = Convert.ToDouble(myDestRow["Quantity"]) + Quantity;
                else
                    myDestRow = MasterDS.Tables["Details"].NewRow();
                // Every column is written again even on a merged row. Product, unit, price and
                // currency get neutral placeholders (-1, 0 or empty), so a text-only row always
                // has price 0 and carries no totals.
                myDestRow["SellerID"] = frmMain.ActiveSellerID;
                myDestRow["OperationID"] = MasterView.CurrentRow["ID"];
                myDestRow["OperationType"] = OpType;
                myDestRow["ProcessType"] = ProcType;
                myDestRow["ProductType"] = ProductType.ptStock;
                myDestRow["ProductID"] = -1;
                myDestRow["BarcodeID"] = -1;
                myDestRow["CodeBarcode"] = BarcodeText;
                myDestRow["Name"] = "";
                myDestRow["Quantity"] = Quantity;
                myDestRow["UnitID"] = -1;
                myDestRow["UnitSequenceNo"] = 0;
                myDestRow["Unit"] = "";
                myDestRow["Multiplier1"] = 0;
                myDestRow["Multiplier2"] = 0;
                myDestRow["Multiplier3"] = 0;
                myDestRow["VATRate"] = 0;
                myDestRow["Price"] = 0;
                myDestRow["PriceCurrency"] = 0;
                myDestRow["CurrencyID"] = -1;
                myDestRow["CurrencySymbol"] = "";
                myDestRow["PRPlanID"] = -1;
                myDestRow["DiscountRate1"] = 0;
                myDestRow["DiscountRate2"] = 0;
                myDestRow["DiscountRate3"] = 0;
                myDestRow["DiscountRate4"] = 0;
                myDestRow["DiscountRate5"] = 0;
                myDestRow["LocalCurrencyValue"] = 1;
                myDestRow["ReportCurrencyValue"] = 0;
                myDestRow["SpecialGroup1"] = -1;
                myDestRow["SpecialGroup2"] = -1;
                myDestRow["SpecialArea1"] = BarcodeText;
                myDestRow["SpecialArea2"] = "";
                myDestRow["PacketCount"] = 0;
                myDestRow["SerialInUse"] = 0;
                myDestRow["StoreID"] = SelectedStoreID;
                myDestRow["CardType"] = 0;
                myDestRow["TrackingID"] = -1;
                myDestRow["TrackingNo"] = "";
                // Only a new row is added, because adding a row that already belongs to the table
                // makes ADO.NET throw.
                if (!RowUpdated)
                    MasterDS.Tables["Details"].Rows.Add(myDestRow);
            }

            // Database path: look the item up, choose a price, then merge, distribute or create
            // the row, and expand sets or packages.
            if (ProductID > -1 || BarcodeID > -1 || SerialID > -1)
            {
                // LastActiveRow is cleared at the start of every database add, including the
                // recursive ones made for set components.
                LastActiveRow = null;
                char ChannelType = ' ';
                int UnitPriceGroupID = -1;
                // Pair 0 (command, adapter, table) holds the product lookup result, whose first
                // row feeds nearly everything below. Pair 1 holds the price rows. All six objects
                // are cleared or disposed in the finally block, even on the early return.
                SqlCeCommand myCommand0 = new SqlCeCommand();
                SqlCeDataAdapter myDataAdapter0 = new SqlCeDataAdapter();
                DataTable myDataTable0 = new DataTable();

                SqlCeCommand myCommand1 = new SqlCeCommand();
                SqlCeDataAdapter myDataAdapter1 = new SqlCeDataAdapter();
                DataTable myDataTable1 = new DataTable();

                myCommand0.Connection = frmMain.DBConnection;
                myDataAdapter0.SelectCommand = myCommand0;

                try
                {
                    // Only one of the three lookups runs. All three return the same column aliases
                    // (ID, BarcodeID, CodeBarcode, ProductCode, Name, UnitID, Unit, VAT,
                    // VatRetail, UseGroupPrice, CardType and so on), so later code can read
                    // myDataTable0.Rows[0] the same way whatever the source was.
                    if (BarcodeID > -1)
                    {
                        // The barcode lookup takes the unit from the barcode's own UnitID. A
                        // barcode printed for a given unit therefore produces a line in that unit,
                        // and BarcodeID and CodeBarcode come from the Barcodes row.
                        myCommand0.CommandText = "SELECT Products.ID, Products.OwnerID, Products.CardType, Products.ProductType, Barcodes.ID BarcodeID, Barcodes.Barcode CodeBarcode, Products.Code, Products.Code ProductCode, Products.Name, Units.UnitID, Lookups.Code Unit, Products.VAT, Products.VatRetail, Products.UseGroupPrice FROM Barcodes LEFT JOIN Products ON Products.ID = Barcodes.ProductID LEFT JOIN Units ON (Units.ProductID = Barcodes.ProductID) AND (Units.UnitID = Barcodes.UnitID) LEFT JOIN Lookups ON (Lookups.ID = Units.UnitID) WHERE (Barcodes.ID = ?)";
                        myCommand0.Parameters.Clear();
                        myCommand0.Parameters.Add("ID", SqlDbType.Int, 4);
                        myCommand0.Parameters["ID"].Value = BarcodeID;
                    }
                    else
                        if (ProductID > -1)
                        {
                            // The product lookup has no barcode, so BarcodeID is the literal -1
                            // and CodeBarcode is the product code. The unit join picks the unit
                            // with DefaultUnit = 1 when ProductType is 0, or the unit with
                            // SequenceNo 0 when ProductType is 1.
                            myCommand0.CommandText = "SELECT Products.ID, Products.OwnerID, Products.CardType, Products.ProductType, -1 BarcodeID, Products.Code CodeBarcode, Products.Code ProductCode, Products.Name, Units.UnitID, Lookups.Code Unit, Products.VAT, Products.VatRetail, Products.UseGroupPrice FROM Products LEFT JOIN Units ON (Units.ProductID = Products.ID) AND (((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) LEFT JOIN Lookups ON (Lookups.ID = Units.UnitID) WHERE (Products.ID = ?)";
                            myCommand0.Parameters.Clear();
                            myCommand0.Parameters.Add("ID", SqlDbType.Int, 4);
                            myCommand0.Parameters["ID"].Value = ProductID;
                        }
                        else
                            if (SerialID > -1)
                            {
                                // The serial lookup picks its unit the same way as the product
                                // lookup, but CodeBarcode carries the serial number, so that
                                // number is what appears on a new row.
                                myCommand0.CommandText = "SELECT Products.ID, Products.OwnerID, Products.CardType, Products.ProductType, -1 BarcodeID, Serials.SerialNo CodeBarcode, Products.Code, Products.Code ProductCode, Products.Name, Units.UnitID, Lookups.Code Unit, Products.VAT, Products.VatRetail, Products.UseGroupPrice FROM Serials LEFT JOIN Products ON Products.ID = Serials.ProductID LEFT JOIN Units ON (Units.ProductID = Products.ID) AND (((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) LEFT JOIN Lookups ON (Lookups.ID = Units.UnitID) WHERE (Serials.ID = ?)";
                                myCommand0.Parameters.Clear();
                                myCommand0.Parameters.Add("ID", SqlDbType.Int, 4);
                                myCommand0.Parameters["ID"].Value = SerialID;
                            }
                    myDataAdapter0.Fill(myDataTable0);

                    #region Son Birim Fiyat Grubunu Belirleme
                    // ChannelType becomes the Prices.Type filter used by the price chain, and
                    // UnitPriceGroupID becomes the group used in the group-price step. Buy-side
                    // and stock-transfer operations get 'A' with BuyPriceGroupID, and sales-side
                    // operations get 'S' with SellPriceGroupID. Any other operation type keeps ' '
                    // and -1, so the customer, group and default price queries are run with Type '
                    // '.
                    switch (OpType)
                    {
                        case OperationType.opStockAccept:
                        case OperationType.opStockReturn:
                        case OperationType.opStoreTransfer:
                            ChannelType = 'A';
                            UnitPriceGroupID = BuyPriceGroupID;
                            break;
                        case OperationType.opPurchaseOrder:
                        case OperationType.opPurchaseInvoice:
                        case OperationType.opPurchaseInvoiceReturn:
                        case OperationType.opPurchaseWayBill:
                        case OperationType.opPurchaseWayBillReturn:
                        case OperationType.opArrestedPurchaseInvoice:
                        case OperationType.opStockIn:
                            ChannelType = 'A';
                            UnitPriceGroupID = BuyPriceGroupID;
                            break;
                        case OperationType.opSalesOrder:
                        case OperationType.opSalesInvoice:
                        case OperationType.opSalesInvoiceReturn:
                        case OperationType.opRetailInvoice:
                        case OperationType.opSalesWayBill:
                        case OperationType.opSalesWayBillReturn:
                        case OperationType.opArrestedSalesInvoice:
                        case OperationType.opStockOut:
                            ChannelType = 'S';
                            UnitPriceGroupID = SellPriceGroupID;
                            break;
                    }
                    #endregion
                    #region Stok Girişi, Stok çıkışı ya da Sevk belgesinden farklı Belge tipleri için Farklı ürün kontrolleri
                    // Shipping operations skip this duplicate search entirely. They do their own
                    // matching against order rows further down.
                    if (OpType != OperationType.opShippingSell && OpType != OperationType.opShippingBuy)
                    {
                        if (JoinSameRows || WarnOnDuplicateProduct || WarnOnDuplicateProductQty)
                        {
                            // A duplicate is a live row with the same ProductID and UnitID,
                            // compared as strings, whose OwnerDetailID is -1. Only top-level rows
                            // qualify, never component rows. RowUpdated is set whichever of the
                            // three flags enabled the search. So with only a warning flag on, the
                            // price lookup below is still skipped.
                            foreach (DataRow myRow in MasterDS.Tables["Details"].Rows)
                                if (myRow.RowState != DataRowState.Deleted)
                                    if (myRow["ProductID"].ToString() == myDataTable0.Rows[0]["ID"].ToString() && myRow["UnitID"].ToString() == myDataTable0.Rows[0]["UnitID"].ToString() && Convert.ToInt32(myRow["OwnerDetailID"]) == -1)
                                    {
                                        RowUpdated = true;
                                        UpdatedRowID = Convert.ToInt32(myRow["ID"]);
                                        myDestRow = myRow;
                                        break;
                                    }
                            // When the duplicate is a package row, the normal merge is bypassed.
                            // The row is edited through UpdateDetailRow as if its Quantity cell
                            // had been typed, and the method returns at once. The incoming
                            // Quantity is ignored and the package always grows by exactly 1; for
                            // example, Quantity 2 becomes "3".
                            if (RowUpdated && Convert.ToInt32(myDestRow["CardType"]) == (int)StockCardTypeConstants.scPackage)
                            {
                                // myEditRowIndex, myEditRowID and myEditColumn are set before
                                // UpdateDetailRow is called, because they tell it which grid row
                                // and column are being edited. The index stays 0 when no
                                // DetailsList row has the merged ID.
                                myEditRowIndex = 0;
                                for (int i = 0; i < DetailsList.DataRows.Count; i++)
                                {
                                    Row ActiveRow = DetailsList.DataRows[i];
                                    if (Convert.ToInt32(ActiveRow["ID"]) == UpdatedRowID)
                                        myEditRowIndex = i;
                                }
                                myEditRowID = myDestRow["ID"].ToString();
                                myEditColumn = "Quantity";
                                UpdateDetailRow(myEditColumn, Convert.ToString(Convert.ToDouble(myDestRow["Quantity"]) + 1));
                                return Convert.ToInt32(myDestRow["ID"]);
                            }

                        }

                    }
                    #endregion

                        // Pair 1 shares the same open connection as the lookup. Its command text
                        // and parameters are replaced on every step of the price chain.
                        myCommand1.Connection = frmMain.DBConnection;
                    myDataAdapter1.SelectCommand = myCommand1;

                    // SQL is the common stem for the customer, group and default price steps. Each
                    // step appends its own clauses after the ProductID and Type markers.
                    string SQL = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.Type = ?)";

                    #region Ürünün Son Birim Fiyatı
                    // A price is looked up only for a row that will be new and when the operation
                    // is not a stock inventory. A merged row keeps whatever price it already has.
                    if (!RowUpdated)
                        if (OpType != OperationType.opStockInventory)
                        {
                            // A caller-supplied price (anything above -1, such as a package
                            // component's stored price) skips the price chain. A single price row
                            // is built instead: local currency, VatIncluded 1 and all five
                            // discounts 0.
                            if (Price > -1)
                            {
                                // The query is run with -100 for both markers, and Fill is called
                                // on it so that myDataTable1 gets the Prices column layout. NewRow
                                // below needs columns such as CustomerID, Price and CurrencySymbol
                                // to exist.
                                myCommand1.CommandText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.NameID = ?)";
                                myCommand1.Parameters.Clear();
                                myCommand1.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                myCommand1.Parameters.Add("NameID", SqlDbType.Int, 4);
                                myCommand1.Parameters["ProductID"].Value = -100;
                                myCommand1.Parameters["NameID"].Value = -100;
                                myDataAdapter1.Fill(myDataTable1);
                                DataRow myNewRow = myDataTable1.NewRow();
                                myNewRow["CustomerID"] = -1;
                                myNewRow["GroupID"] = -1;
                                myNewRow["Price"] = Price;
                                myNewRow["CurrencyID"] = frmMain.LocalCurrencyID;
                                myNewRow["VatIncluded"] = 1;
                                myNewRow["Discount1"] = 0;
                                myNewRow["Discount2"] = 0;
                                myNewRow["Discount3"] = 0;
                                myNewRow["Discount4"] = 0;
                                myNewRow["Discount5"] = 0;
                                myNewRow["CurrencySymbol"] = frmMain.LocalCurrencySymbol;
                                myDataTable1.Rows.Add(myNewRow);
                            }
                            else
                            {
                                #region ürün modundan seçilen fişe açılmışsa ve o üründe fiyatı varsa
                                // The master row's DefaultPriceID picks the price source. Above 0
                                // means a named price list, exactly 0 means the product's
                                // ReturnPrice, and -1 or lower means the customer → group →
                                // default chain.
                                if (Convert.ToInt32(MasterView.CurrentRow["DefaultPriceID"]) > -1)
                                {
                                    if (Convert.ToInt32(MasterView.CurrentRow["DefaultPriceID"]) == 0)
                                    {
                                        SqlCeCommand myPriceCommand = new SqlCeCommand();
                                        try
                                        {
                                            myPriceCommand.Connection = frmMain.DBConnection;
                                            // ReturnPrice is read with its own command. If it is
                                            // null or DBNull, myDataTable1 is never filled, so the
                                            // new row later falls into the no-price case and gets
                                            // price 0 in the customer's currency.
                                            myPriceCommand.CommandText = "SELECT ReturnPrice FROM Products WHERE ID = ?";
                                            myPriceCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                                            myPriceCommand.Parameters["@ID"].Value = Convert.ToInt32(myDataTable0.Rows[0]["ID"]);
                                            object obj = null;
                                            obj = myPriceCommand.ExecuteScalar();
                                            if (obj != null && obj != System.DBNull.Value)
                                            {
                                                // The same -100 query as above is used only to give
                                                // myDataTable1 its columns before the ReturnPrice
                                                // row is added.
                                                myCommand1.CommandText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.NameID = ?)";
                                                myCommand1.Parameters.Clear();
                                                myCommand1.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                                myCommand1.Parameters.Add("NameID", SqlDbType.Int, 4);
                                                myCommand1.Parameters["ProductID"].Value = -100;
                                                myCommand1.Parameters["NameID"].Value = -100;
                                                myDataAdapter1.Fill(myDataTable1);
                                                DataRow myNewRow = myDataTable1.NewRow();
                                                myNewRow["CustomerID"] = -1;
                                                myNewRow["GroupID"] = -1;
                                                myNewRow["Price"] = Convert.ToDouble(obj);
                                                myNewRow["CurrencyID"] = frmMain.LocalCurrencyID;
                                                myNewRow["VatIncluded"] = 1;
                                                myNewRow["Discount1"] = 0;
                                                myNewRow["Discount2"] = 0;
                                                myNewRow["Discount3"] = 0;
                                                myNewRow["Discount4"] = 0;
                                                myNewRow["Discount5"] = 0;
                                                myNewRow["CurrencySymbol"] = frmMain.LocalCurrencySymbol;
                                                myDataTable1.Rows.Add(myNewRow);
                                            }

                                        }
                                        finally
                                        {
                                            // The ReturnPrice command is disposed in a finally
                                            // block, so an exception from ExecuteScalar or Fill
                                            // still releases it before it propagates to the outer
                                            // finally.
                                            myPriceCommand.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        // A named price list matches on ProductID and NameID only.
                                        // Unlike the chain below, it does not filter by channel
                                        // Type or unit.
                                        myCommand1.CommandText = "SELECT Prices.CustomerID, Prices.GroupID, Prices.Price, Prices.CurrencyID, Prices.VatIncluded, Prices.Discount1, Prices.Discount2, Prices.Discount3, Prices.Discount4, Prices.Discount5, Currencies.Symbol CurrencySymbol FROM Prices LEFT JOIN Currencies ON (Prices.CurrencyID = Currencies.ID) WHERE (Prices.ProductID = ?) AND (Prices.NameID = ?)";
                                        myCommand1.Parameters.Clear();
                                        myCommand1.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                        myCommand1.Parameters.Add("NameID", SqlDbType.Int, 4);
                                        myCommand1.Parameters["ProductID"].Value = myDataTable0.Rows[0]["ID"];
                                        myCommand1.Parameters["NameID"].Value = MasterView.CurrentRow["DefaultPriceID"];
                                        myDataAdapter1.Fill(myDataTable1);
                                    }
                                }
                                #endregion
                                else
                                {
                                    #region Fişte Seçilmiş Müşteriye Özel Fiyatı
                                    // The first step of the chain is a price tied to this
                                    // operation's customer, for the same channel Type and unit.
                                    // The ? markers are bound by position, so the Add calls follow
                                    // the order of the markers: ProductID, Type, CustomerID,
                                    // UnitID.
                                    myCommand1.CommandText = SQL + " AND (Prices.CustomerID > 0) AND (Prices.CustomerID = ?) AND (Prices.UnitID = ?)";
                                    myCommand1.Parameters.Clear();
                                    myCommand1.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                    myCommand1.Parameters.Add("Type", SqlDbType.NChar, 1);
                                    myCommand1.Parameters.Add("CustomerID", SqlDbType.Int, 4);
                                    myCommand1.Parameters.Add("UnitID", SqlDbType.Int, 4);
                                    myCommand1.Parameters["ProductID"].Value = myDataTable0.Rows[0]["ID"];
                                    myCommand1.Parameters["Type"].Value = ChannelType;
                                    myCommand1.Parameters["CustomerID"].Value = MasterView.CurrentRow["CustomerID"];
                                    myCommand1.Parameters["UnitID"].Value = myDataTable0.Rows[0]["UnitID"];
                                    myDataAdapter1.Fill(myDataTable1);
                                    #endregion

                                    #region Fişte Seçilmiş Müşteriye Ait Gruba Özel Fiyatı
                                    // The group step runs only when no customer price came back.
                                    // It uses UnitPriceGroupID, so a buy-side operation checks the
                                    // buy group and a sales-side one the sell group. With -1
                                    // (other operation types) the GroupID > 0 clause can never
                                    // match.
                                    if (myDataTable1.Rows.Count == 0)
                                    {
                                        myCommand1.CommandText = SQL + " AND (Prices.GroupID > 0) AND (Prices.GroupID = ?) AND (Prices.UnitID = ?)";
                                        myCommand1.Parameters.Clear();
                                        myCommand1.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                        myCommand1.Parameters.Add("Type", SqlDbType.NChar, 1);
                                        myCommand1.Parameters.Add("GroupID", SqlDbType.Int, 4);
                                        myCommand1.Parameters.Add("UnitID", SqlDbType.Int, 4);
                                        myCommand1.Parameters["ProductID"].Value = myDataTable0.Rows[0]["ID"];
                                        myCommand1.Parameters["Type"].Value = ChannelType;
                                        myCommand1.Parameters["GroupID"].Value = UnitPriceGroupID;
                                        myCommand1.Parameters["UnitID"].Value = myDataTable0.Rows[0]["UnitID"];
                                        myDataAdapter1.Fill(myDataTable1);
                                    #endregion

                                        #region Varsayılan Fiyatı
                                        // The last step takes the row flagged DefaultPrice = 1 for
                                        // this product, Type and unit. If it also returns nothing,
                                        // the new row is treated as having no price.
                                        if (myDataTable1.Rows.Count == 0)
                                        {
                                            myCommand1.CommandText = SQL + " AND (Prices.DefaultPrice = ?) AND (Prices.UnitID = ?)";
                                            myCommand1.Parameters.Clear();
                                            myCommand1.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                            myCommand1.Parameters.Add("Type", SqlDbType.NChar, 1);
                                            myCommand1.Parameters.Add("DefaultPrice", SqlDbType.Bit, 1);
                                            myCommand1.Parameters.Add("UnitID", SqlDbType.Int, 4);
                                            myCommand1.Parameters["ProductID"].Value = myDataTable0.Rows[0]["ID"];
                                            myCommand1.Parameters["Type"].Value = ChannelType;
                                            myCommand1.Parameters["DefaultPrice"].Value = 1;
                                            myCommand1.Parameters["UnitID"].Value = myDataTable0.Rows[0]["UnitID"];
                                            myDataAdapter1.Fill(myDataTable1);
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    #endregion
                    #region sevk
                    // AddRow decides whether the quantity is written to a row at all.
                    // MasterRowsExists decides whether set or package expansion and the owner
                    // roll-up run afterwards. Both start true and are cleared when an add is
                    // blocked or declined.
                    bool AddRow = true;
                    bool MasterRowsExists = true;
                    // On shipping operations the incoming quantity is spread over detail rows that
                    // still have open order quantity, instead of being merged into one row.
                    if (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
                    {
                        bool DetailRowsExists = false;
                        ArrayList RowList = new ArrayList();
                        ArrayList OldQuantityList = new ArrayList();
                        double QuantityInPCS = 1;
                        double MultiplierForUnit1 = 1;
                        double MultiplierForUnit2 = 1;
                        double MultiplierForUnit3 = 1;
                        byte ByPCSMultiplierDivide = 0;
                        double mQuantity = 1;
                        double pQuantity = 1;
                        double aQuantity = 1;
                        double OrderQuantityInPCS = 1;
                        byte vByPCSMultiplierDivide = 0;
                        // ProductAddingType, from the master's combo box, chooses which rows may
                        // absorb the quantity. 0 allows any row of the product, 1 only rows with
                        // an OwnerDetailID, and 2 only top-level rows with OwnerDetailID -1.
                        int ProductAddingType = ((ItemComboBox)MasterView.Items["ProductAddingType"]).SelectedIndex;
                        // The incoming amount is converted to the base amount through
                        // MultiplierForUnit1. For example, Quantity 2 with a multiplier of 12
                        // gives QuantityInPCS 24. Every order row is then compared in that same
                        // base amount.
                        CalculateMultiplierValues(Convert.ToInt32(myDataTable0.Rows[0]["ID"]), Convert.ToInt32(myDataTable0.Rows[0]["UnitID"]), out ByPCSMultiplierDivide, out MultiplierForUnit1, out MultiplierForUnit2, out MultiplierForUnit3);
                        QuantityInPCS = Quantity * MultiplierForUnit1;
                        // rowNo is advanced for every row, deleted ones included, so it stays
                        // aligned with the table's Rows index.
                        foreach (DataRow myRow in MasterDS.Tables["Details"].Rows)
                        {
                            rowNo++;
                            if (myRow.RowState != DataRowState.Deleted
                                && ((ProductAddingType == 0 && myRow["ProductID"].ToString() == myDataTable0.Rows[0]["ID"].ToString())
                                    || (ProductAddingType == 1 && myRow["ProductID"].ToString() == myDataTable0.Rows[0]["ID"].ToString()
                                        && Convert.ToInt32(myRow["OwnerDetailID"]) != -1)
                                    || (ProductAddingType == 2 && myRow["ProductID"].ToString() == myDataTable0.Rows[0]["ID"].ToString()
                                        && Convert.ToInt32(myRow["OwnerDetailID"]) == -1))
                               )
                            {
                                myDestRow = myRow;
                                DetailRowsExists = true;
                                // Only rows with Quantity below OrderQuantity take quantity. Each
                                // one is remembered in RowList, with its old Quantity at the same
                                // position in OldQuantityList, so a blocked add can be rolled
                                // back.
                                if (Convert.ToDouble(myRow["Quantity"]) < Convert.ToDouble(myRow["OrderQuantity"]))
                                {
                                    RowList.Add(myRow);
                                    OldQuantityList.Add(Convert.ToDouble(myRow["Quantity"]));
                                    CalculateMultiplierValues(Convert.ToInt32(myRow["ProductID"]), Convert.ToInt32(myRow["UnitID"]), out vByPCSMultiplierDivide, out mQuantity, out pQuantity, out aQuantity);
                                    // The row's open amount is converted to the base amount with
                                    // that row's own unit multiplier. For example, OrderQuantity
                                    // 10, Quantity 7 and mQuantity 12 give 36.
                                    OrderQuantityInPCS = mQuantity * (Convert.ToDouble(myRow["OrderQuantity"]) - Convert.ToDouble(myRow["Quantity"]));
                                    // A row takes as much as it still needs. With 48 available
                                    // against 36 open, the row reaches 10, 12 is left over and the
                                    // loop moves to the next open row. With 24 against 36, the row
                                    // reaches 7 + 24/12 = 9 and nothing is left over.
                                    if (QuantityInPCS >= OrderQuantityInPCS)
                                    {
                                        QuantityInPCS -= OrderQuantityInPCS;
                                        myRow["Quantity"] = Convert.ToDouble(myRow["Quantity"]) + OrderQuantityInPCS / mQuantity;
                                    }
                                    else
                                    {
                                        myRow["Quantity"] = Convert.ToDouble(myRow["Quantity"]) + QuantityInPCS / mQuantity;
                                        QuantityInPCS = 0;
                                    }
                                    // DifferenceQuantity is the remaining order amount in the
                                    // row's unit. OrderClosed is set only when it reaches exactly
                                    // 0.
                                    myRow["DifferenceQuantity"] = Convert.ToDouble(myRow["OrderQuantity"]) - Convert.ToDouble(myRow["Quantity"]);
                                    if (Convert.ToDouble(myRow["DifferenceQuantity"]) == 0)
                                        myRow["OrderClosed"] = 1;
                                    // Once the incoming amount is used up, the loop stops and this
                                    // row counts as the updated row. Quantity becomes 0, so
                                    // nothing extra is added to it later.
                                    if (QuantityInPCS == 0)
                                    {
                                        RowUpdated = true;
                                        UpdatedRowID = Convert.ToInt32(myRow["ID"]);
                                        Quantity = 0;
                                        break;
                                    }
                                }
                                // Among matching rows, one in the looked-up unit becomes the
                                // target for any leftover quantity that the settings allow to be
                                // added.
                                if (myRow["UnitID"].ToString() == myDataTable0.Rows[0]["UnitID"].ToString())
                                    myDestRow = myRow;
                            }
                        }
                        // The leftover is converted back to the incoming unit. For example, 12
                        // left with MultiplierForUnit1 12 gives Quantity 1. If nothing is left,
                        // Quantity is 0.
                        Quantity = 0;
                        if (QuantityInPCS > 0)
                            Quantity = QuantityInPCS / MultiplierForUnit1;
                        // The product is on the order. A leftover means the order amount was
                        // reached or passed, and no leftover means everything has already been
                        // written into open rows, so AddRow is false.
                        if (DetailRowsExists)
                        {
                            if (Quantity > 0)
                            {
                                // With cbBlockQuantity on (the default "True"), the whole scan is
                                // refused. CancelDetailAdding is set, a message is shown, and
                                // every row changed above gets its old quantity, difference and
                                // closed flag back.
                                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBlockQuantity", "True")))
                                {
                                    CancelDetailAdding = true;
                                    AddRow = false;
                                    MasterRowsExists = false;
                                    MessageBox.Show("Sipariş Edilen Miktara Ulaşıldı/Aşıldı!");
                                    foreach (DataRow myRow in RowList)
                                    {
                                        // RowList and OldQuantityList were filled in pairs, so the
                                        // row's position in one list gives its old value in the
                                        // other.
                                        myRow["Quantity"] = OldQuantityList[RowList.IndexOf(myRow)];
                                        myRow["DifferenceQuantity"] = Convert.ToDouble(myRow["OrderQuantity"]) - Convert.ToDouble(myRow["Quantity"]);
                                        myRow["OrderClosed"] = Convert.ToDouble(myRow["DifferenceQuantity"]) == 0 ? 1 : 0;
                                    }
                                }
                                else
                                    AddRow = true;
                            }
                            else
                                AddRow = false;
                        }
                        else
                        {
                            // The product is not on the order at all. rowNo is reset so the
                            // selection is not moved, and cbBlockNewProduct (default "True")
                            // decides between refusing the item and adding it as a new row.
                            rowNo = -1;
                            if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBlockNewProduct", "True")))
                            {
                                CancelDetailAdding = true;
                                AddRow = false;
                                MasterRowsExists = false;
                                MessageBox.Show("Bu Ürün Sipariş Listesinde Bulunmamaktadır!");
                            }
                            else
                                AddRow = true;
                        }
                    }
                    else
                    #endregion
                    {
                        // A duplicate found by the search above asks for confirmation. The second
                        // button (No) is the default, so confirming without choosing cancels the
                        // add.
                        if (WarnOnDuplicateProduct && RowUpdated)
                        {
                            DialogResult result = MessageBox.Show("Seçilen Ürün Fişte Mevcut! Devam Edilsinmi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.No)
                                AddRow = false;
                        }
                        // The key is built from the quantity as passed in. For example, product
                        // 15, unit 3 and Quantity 2 give "15-3-2", so scanning 2 again warns while
                        // scanning 3 does not.
                        if (WarnOnDuplicateProductQty && RowUpdated)
                        {
                            // CodeQtyList holds keys of the form "productID-unitID-quantity", which
                            // is how a repeat scan of the same amount is noticed.
                            if (CodeQtyList.IndexOf(Convert.ToString(myDataTable0.Rows[0]["ID"]) + "-" + Convert.ToString(myDataTable0.Rows[0]["UnitID"]) + "-" + Convert.ToString(Quantity)) > -1)
                            {
                                DialogResult result = MessageBox.Show("Bu Ürün Aynı Miktarda Daha Önce Eklenmiş! Devam Edilsinmi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                                if (result == DialogResult.No)
                                    AddRow = false;
                            }
                        }
                        // Without JoinSameRows, even a confirmed duplicate gets a new row, because
                        // clearing myDestRow sends the code into the new-row branch. RowUpdated
                        // stays true, however, so the price lookup was already skipped and the
                        // selection at the end goes to the old row.
                        if (!JoinSameRows)
                            myDestRow = null;
                        // A declined add also turns off set or package expansion and the owner
                        // roll-up.
                        if (!AddRow)
                            MasterRowsExists = false;
                        // The key is recorded whether the add went ahead or not, and only once. So
                        // the first repeat of the same product, unit and quantity is what triggers
                        // the warning above.
                        if (CodeQtyList.IndexOf(Convert.ToString(myDataTable0.Rows[0]["ID"]) + "-" + Convert.ToString(myDataTable0.Rows[0]["UnitID"]) + "-" + Convert.ToString(Quantity)) == -1)
                            CodeQtyList.Append(Convert.ToString(myDataTable0.Rows[0]["ID"]) + "-" + Convert.ToString(myDataTable0.Rows[0]["UnitID"]) + "-" + Convert.ToString(Quantity));
                    }

                    if (AddRow)
                    {
                        #region Make Updation of Existing Row
                        // A merge only adds the quantity. Price, discounts and currency stay as
                        // they are, and the totals are recalculated in the shared steps after this
                        // branch.
                        if (myDestRow != null)
                        {
                            myDestRow["Quantity"] = Convert.ToDouble(myDestRow["Quantity"]) + Quantity;
                        }
                        #endregion
                        #region Make Additions on New Row
                        else
                        {
                            double mMultiplyer = 1;
                            double mdivider = 1;
                            double mAmount = 1;
                            byte EBMDivide = 0;
                            int mSerialInUse = 0;
                            // SerialInUse is read from the product row and copied onto the new
                            // detail row.
                            mSerialInUse = Convert.ToInt32(DB.ExecuteScalar("SELECT SerialInUse FROM Products WHERE ID = @ID", new SqlCeParameter[] { new SqlCeParameter("@ID", myDataTable0.Rows[0]["ID"]) }));
                            // CalculateMultiplierValues is called with the looked-up ID, not the
                            // ProductID argument, which can be -1 for a barcode or serial lookup.
                            CalculateMultiplierValues(Convert.ToInt32(myDataTable0.Rows[0]["ID"]), Convert.ToInt32(myDataTable0.Rows[0]["UnitID"]), out EBMDivide, out mMultiplyer, out mdivider, out mAmount);
                            // The new row is filled completely before it is added to the table.
                            // Price starts at 0 in local currency and is replaced below when a
                            // price row exists.
                            myDestRow = MasterDS.Tables["Details"].NewRow();
                            myDestRow["SellerID"] = frmMain.ActiveSellerID;
                            myDestRow["OperationID"] = MasterView.CurrentRow["ID"];
                            myDestRow["OperationType"] = OpType;
                            myDestRow["ProcessType"] = ProcType;
                            myDestRow["ProductType"] = myDataTable0.Rows[0]["ProductType"];
                            myDestRow["ProductID"] = myDataTable0.Rows[0]["ID"];
                            myDestRow["BarcodeID"] = myDataTable0.Rows[0]["BarcodeID"];
                            myDestRow["CodeBarcode"] = myDataTable0.Rows[0]["CodeBarcode"];
                            myDestRow["Name"] = myDataTable0.Rows[0]["Name"];
                            // Order fields start empty (OrderQuantity 0, OrderID and OrderDetailID
                            // -1, OrderDate DBNull), and OwnerDetailID starts at -1. A set
                            // expansion later overwrites OwnerDetailID on component rows.
                            myDestRow["ProductCode"] = myDataTable0.Rows[0]["ProductCode"];
                            myDestRow["Quantity"] = Quantity;
                            myDestRow["UnitID"] = myDataTable0.Rows[0]["UnitID"];
                            myDestRow["UnitSequenceNo"] = EBMDivide;
                            myDestRow["Unit"] = myDataTable0.Rows[0]["Unit"];
                            myDestRow["Multiplier1"] = mMultiplyer;
                            myDestRow["Multiplier2"] = mdivider;
                            myDestRow["Multiplier3"] = mAmount;
                            myDestRow["Price"] = 0;
                            myDestRow["PriceCurrency"] = 0;
                            myDestRow["CurrencyID"] = frmMain.LocalCurrencyID;
                            myDestRow["CurrencySymbol"] = frmMain.LocalCurrencySymbol;
                            myDestRow["PRPlanID"] = MasterView.CurrentRow["PRPlanID"];
                            myDestRow["DiscountRate1"] = 0;
                            myDestRow["DiscountRate2"] = 0;
                            myDestRow["DiscountRate3"] = 0;
                            myDestRow["DiscountRate4"] = 0;
                            myDestRow["DiscountRate5"] = 0;
                            myDestRow["LocalCurrencyValue"] = 1;
                            myDestRow["ReportCurrencyValue"] = Convert.ToDouble(frmMain.ReportCurrencyValue);
                            myDestRow["SpecialGroup1"] = -1;
                            myDestRow["SpecialGroup2"] = -1;
                            myDestRow["SpecialArea1"] = "";
                            myDestRow["SpecialArea2"] = "";
                            myDestRow["PacketCount"] = 0;
                            myDestRow["SerialInUse"] = mSerialInUse;
                            myDestRow["OrderQuantity"] = 0;
                            myDestRow["DifferenceQuantity"] = 0;
                            myDestRow["OrderClosed"] = 0;
                            myDestRow["OrderNo"] = "";
                            myDestRow["OrderDate"] = System.DBNull.Value;
                            myDestRow["OrderID"] = -1;
                            myDestRow["OrderDetailID"] = -1;
                            myDestRow["OwnerDetailID"] = -1;
                            myDestRow["OwnerProductID"] = -1;
                            myDestRow["StoreID"] = SelectedStoreID;
                            myDestRow["CardType"] = myDataTable0.Rows[0]["CardType"];
                            myDestRow["TrackingID"] = trackingID;
                            myDestRow["TrackingNo"] = trackingNo;
                            // A non-empty barcodeNo is stored in SpecialArea1, which otherwise
                            // stays empty on product rows.
                            if (barcodeNo != "")
                                myDestRow["SpecialArea1"] = barcodeNo;
                            // Retail invoices take the product's VatRetail rate, and every other
                            // operation takes VAT. The VAT adjustment below uses this rate.
                            if (OpType == OperationType.opRetailInvoice)
                                myDestRow["VATRate"] = myDataTable0.Rows[0]["VatRetail"];
                            else
                                myDestRow["VATRate"] = myDataTable0.Rows[0]["VAT"];
                            // No price row means the line gets price 0 in the customer's currency.
                            // The summary view is also switched to that currency and its rate.
                            // This happens when no step of the chain matched, when ReturnPrice was
                            // empty, or when the price lookup was skipped because of a duplicate.
                            if (myDataTable1.Rows.Count == 0)
                            {
                                SummaryView.Items["CurrentCurrency"].Value = CustomerCurrencyID;
                                SummaryView.Items["CurrentCurrencyValue"].Value = GetCurrency(CustomerCurrencyID);
                                myDestRow["CurrencyID"] = CustomerCurrencyID;
                                myDestRow["CurrencySymbol"] = CustomerCurrencySymbol;
                            }
                            else
                            {
                                // Stock-movement operations copy only price and currency from the
                                // first price row. They take no discounts and get no VAT
                                // adjustment.
                                if (OpType == OperationType.opStockIn || OpType == OperationType.opStockOut || OpType == OperationType.opStockAccept || OpType == OperationType.opStockReturn || OpType == OperationType.opStoreTransfer)
                                {
                                    if (myDataTable1.Rows[0].IsNull("Price") == false) myDestRow["Price"] = myDataTable1.Rows[0]["Price"];
                                    if (myDataTable1.Rows[0].IsNull("CurrencyID") == false) myDestRow["CurrencyID"] = myDataTable1.Rows[0]["CurrencyID"];
                                    if (myDataTable1.Rows[0].IsNull("CurrencySymbol") == false) myDestRow["CurrencySymbol"] = myDataTable1.Rows[0]["CurrencySymbol"];
                                }
                                else
                                {
                                    if (myDataTable1.Rows[0].IsNull("Price") == false) myDestRow["Price"] = myDataTable1.Rows[0]["Price"];
                                    if (myDataTable1.Rows[0].IsNull("CurrencyID") == false) myDestRow["CurrencyID"] = myDataTable1.Rows[0]["CurrencyID"];
                                    if (myDataTable1.Rows[0].IsNull("CurrencySymbol") == false) myDestRow["CurrencySymbol"] = myDataTable1.Rows[0]["CurrencySymbol"];
                                    if (myDataTable1.Rows[0].IsNull("Discount1") == false) myDestRow["DiscountRate1"] = myDataTable1.Rows[0]["Discount1"];
                                    if (myDataTable1.Rows[0].IsNull("Discount2") == false) myDestRow["DiscountRate2"] = myDataTable1.Rows[0]["Discount2"];
                                    if (myDataTable1.Rows[0].IsNull("Discount3") == false) myDestRow["DiscountRate3"] = myDataTable1.Rows[0]["Discount3"];
                                    if (myDataTable1.Rows[0].IsNull("Discount4") == false) myDestRow["DiscountRate4"] = myDataTable1.Rows[0]["Discount4"];
                                    if (myDataTable1.Rows[0].IsNull("Discount5") == false) myDestRow["DiscountRate5"] = myDataTable1.Rows[0]["Discount5"];
                                    // Only a looked-up, positive price is moved between net and
                                    // gross, to match the document's VatState. For example, with
                                    // VATRate 18, a net 100 on a VAT-included document becomes
                                    // 118, and a gross 118 on a VAT-excluded document becomes 100.
                                    // Caller-supplied prices are never adjusted.
                                    if (Convert.ToDouble(myDestRow["Price"]) > 0 && Price == -1)
                                    {
                                        double VAT = 1 + Convert.ToDouble(myDestRow["VATRate"]) / 100;
                                        if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 1)
                                        {
                                            if (Convert.ToInt32(myDataTable1.Rows[0]["VatIncluded"]) == 0)
                                                myDestRow["Price"] = myRound(Convert.ToDouble(myDestRow["Price"]) * VAT, PriceDigitCount);
                                        }
                                        if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 0)
                                        {
                                            if (Convert.ToInt32(myDataTable1.Rows[0]["VatIncluded"]) == 1)
                                                myDestRow["Price"] = myRound(Convert.ToDouble(myDestRow["Price"]) / VAT, PriceDigitCount);
                                        }
                                    }
                                }
                                // PriceCurrency keeps the price in the row's own currency. The
                                // shared step after this branch turns it into the local-currency
                                // Price.
                                myDestRow["PriceCurrency"] = myDestRow["Price"];
                            }

                            // The discounts start from the price row's values, or from 0. They are
                            // replaced only by columns that the discount table returns as
                            // non-null.
                            double DiscountRate1 = Convert.ToDouble(myDestRow["DiscountRate1"]);
                            double DiscountRate2 = Convert.ToDouble(myDestRow["DiscountRate2"]);
                            double DiscountRate3 = Convert.ToDouble(myDestRow["DiscountRate3"]);
                            double DiscountRate4 = Convert.ToDouble(myDestRow["DiscountRate4"]);
                            double DiscountRate5 = Convert.ToDouble(myDestRow["DiscountRate5"]);

                            // The group discount table is used when DiscountTableType is 1 and
                            // both group numbers are set. The numbers are 0-based, so
                            // DiscountProductGroupNo 0 reads Products.SpecialGroup1 and
                            // DiscountCustomerGroupNo 2 reads Customers.SpecialGroup3.
                            if (DiscountTableType == 1 && DiscountProductGroupNo > -1 && DiscountCustomerGroupNo > -1)
                            {
                                int ProductTypeID = -1;
                                int CustomerTypeID = -1;
                                string productGroupNo = Convert.ToString(DiscountProductGroupNo + 1);
                                string customerGroupNo = Convert.ToString(DiscountCustomerGroupNo + 1);
                                object am = DB.ExecuteScalar("select SpecialGroup" + productGroupNo + " from Products Where ID= " + Convert.ToString(myDataTable0.Rows[0]["ID"]));
                                if (am != null && am != System.DBNull.Value)
                                    ProductTypeID = Convert.ToInt32(am);
                                am = DB.ExecuteScalar("select SpecialGroup" + customerGroupNo + " from Customers Where ID= " + Convert.ToString(MasterView.CurrentRow["CustomerID"]));
                                if (am != null && am != System.DBNull.Value)
                                    CustomerTypeID = Convert.ToInt32(am);
                                // A discount applies only when both the product's group and the
                                // customer's group were found. If the reader returns several rows,
                                // the last non-null value of each column wins.
                                if (ProductTypeID > -1 && CustomerTypeID > -1)
                                {
                                    SqlCeCommand myDiscountCommand = new SqlCeCommand();
                                    myDiscountCommand.Connection = frmMain.DBConnection;
                                    myDiscountCommand.CommandText = "SELECT Discount1, Discount2, Discount3, Discount4, Discount5 FROM DiscountGroup WHERE (ProductGroupID = ?) and (CustomerGroupID = ?)";
                                    myDiscountCommand.Parameters.Add("ProductGroupID", SqlDbType.Int, 4);
                                    myDiscountCommand.Parameters.Add("CustomerGroupID", SqlDbType.Int, 4);
                                    myDiscountCommand.Parameters["ProductGroupID"].Value = ProductTypeID;
                                    myDiscountCommand.Parameters["CustomerGroupID"].Value = CustomerTypeID;
                                    SqlCeDataReader myDiscountReader = myDiscountCommand.ExecuteReader();
                                    while (myDiscountReader.Read())
                                    {
                                        if (!myDiscountReader.IsDBNull(0))
                                            DiscountRate1 = myDiscountReader.GetDouble(0);
                                        if (!myDiscountReader.IsDBNull(1))
                                            DiscountRate2 = myDiscountReader.GetDouble(1);
                                        if (!myDiscountReader.IsDBNull(2))
                                            DiscountRate3 = myDiscountReader.GetDouble(2);
                                        if (!myDiscountReader.IsDBNull(3))
                                            DiscountRate4 = myDiscountReader.GetDouble(3);
                                        if (!myDiscountReader.IsDBNull(4))
                                            DiscountRate5 = myDiscountReader.GetDouble(4);
                                    }
                                    myDiscountReader.Close();
                                    myDiscountReader.Dispose();
                                    myDiscountCommand.Dispose();
                                }
                            }
                            else
                            {
                                // Otherwise the customer's DiscountMatrixID decides. A null or
                                // missing value means no matrix, and the price-row discounts are
                                // kept.
                                int MatrixID = -1;
                                object am = DB.ExecuteScalar("select DiscountMatrixID from Customers Where ID= " + Convert.ToString(MasterView.CurrentRow["CustomerID"]));
                                if (am != null && am != System.DBNull.Value)
                                    MatrixID = Convert.ToInt32(am);
                                else
                                    MatrixID = -1;
                                if (MatrixID > -1)
                                {
                                    SqlCeCommand myDiscountCommand = new SqlCeCommand();
                                    myDiscountCommand.Connection = frmMain.DBConnection;
                                    myDiscountCommand.CommandText = "SELECT Discount1, Discount2, Discount3, Discount4, Discount5 FROM DiscountProduct WHERE (MatrixID = ?) and (ProductID = ?)";
                                    myDiscountCommand.Parameters.Add("MatrixID", SqlDbType.Int, 4);
                                    myDiscountCommand.Parameters.Add("ProductID", SqlDbType.Int, 4);
                                    myDiscountCommand.Parameters["MatrixID"].Value = MatrixID;
                                    myDiscountCommand.Parameters["ProductID"].Value = myDataTable0.Rows[0]["ID"];
                                    SqlCeDataReader myDiscountReader = myDiscountCommand.ExecuteReader();
                                    while (myDiscountReader.Read())
                                    {
                                        if (!myDiscountReader.IsDBNull(0))
                                            DiscountRate1 = myDiscountReader.GetDouble(0);
                                        if (!myDiscountReader.IsDBNull(1))
                                            DiscountRate2 = myDiscountReader.GetDouble(1);
                                        if (!myDiscountReader.IsDBNull(2))
                                            DiscountRate3 = myDiscountReader.GetDouble(2);
                                        if (!myDiscountReader.IsDBNull(3))
                                            DiscountRate4 = myDiscountReader.GetDouble(3);
                                        if (!myDiscountReader.IsDBNull(4))
                                            DiscountRate5 = myDiscountReader.GetDouble(4);
                                    }
                                    myDiscountReader.Close();
                                    myDiscountReader.Dispose();
                                    myDiscountCommand.Dispose();
                                }
                            }
                            myDestRow["DiscountRate1"] = DiscountRate1;
                            myDestRow["DiscountRate2"] = DiscountRate2;
                            myDestRow["DiscountRate3"] = DiscountRate3;
                            myDestRow["DiscountRate4"] = DiscountRate4;
                            myDestRow["DiscountRate5"] = DiscountRate5;

                            // The row is added only after all its fields are set, so the table
                            // never holds a half-filled detail row.
                            MasterDS.Tables["Details"].Rows.Add(myDestRow);
                        }
                        #endregion

                        // These totals are recalculated for both merged and new rows. For example,
                        // PriceCurrency 10 at a rate of 30 gives Price 300, and Quantity 3 then
                        // gives Total 900 and CurrencyTotal 30. Price is rounded to
                        // PriceDigitCount and the totals to 2 decimals.
                        myDestRow["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(myDestRow["CurrencyID"]));
                        myDestRow["Price"] = myRound(Convert.ToDouble(myDestRow["PriceCurrency"]) * Convert.ToDouble(myDestRow["LocalCurrencyValue"]), PriceDigitCount);
                        myDestRow["Total"] = myRound(Convert.ToDouble(myDestRow["Quantity"]) * Convert.ToDouble(myDestRow["Price"]), 2);
                        myDestRow["CurrencyTotal"] = myRound(Convert.ToDouble(myDestRow["Quantity"]) * Convert.ToDouble(myDestRow["PriceCurrency"]), 2);
                        // PacketCount counts adds (scans), not units. Adding Quantity 5 at once
                        // raises it by only 1.
                        myDestRow["PacketCount"] = Convert.ToInt32(myDestRow["PacketCount"]) + 1;
                        // Rows that are not tied to an order have OrderQuantity 0, so any positive
                        // Quantity gives a negative difference. The <= test therefore marks them
                        // OrderClosed.
                        myDestRow["DifferenceQuantity"] = Convert.ToDouble(myDestRow["OrderQuantity"]) - Convert.ToDouble(myDestRow["Quantity"]);
                        if (Convert.ToDouble(myDestRow["DifferenceQuantity"]) <= 0)
                            myDestRow["OrderClosed"] = 1;
                        // In PacketCountMode the scan count replaces whatever SpecialArea1 held,
                        // including a barcodeNo stored above.
                        if (PacketCountMode)
                            myDestRow["SpecialArea1"] = Convert.ToString(myDestRow["PacketCount"]);
                        // A newly created row is selected by taking the table's last index as
                        // DetailsList's active row. Shipping operations do not refresh the packet
                        // count display here.
                        if (!RowUpdated && MasterDS.Tables["Details"].Rows.Count > 0)
                        {
                            DetailsList.ActiveRowIndex = MasterDS.Tables["Details"].Rows.Count - 1;
                            if (OpType != OperationType.opShippingSell && OpType != OperationType.opShippingBuy)
                                RefreshPacketCountDisplay(DetailsList.ActiveRowIndex);
                        }

                    }

                    // MasterRowsExists is still true here unless the add was blocked by the
                    // shipping settings or declined at a duplicate prompt.
                    if (MasterRowsExists)
                    {
                        #region Seti Aktar
                        // Sets of CardType 6 and packages are expanded into component rows right
                        // after the owner row is written, so the owner's ID is already there to
                        // link to.
                        if (Convert.ToInt32(myDataTable0.Rows[0]["CardType"]) == 6 || Convert.ToInt32(myDataTable0.Rows[0]["CardType"]) == (int)StockCardTypeConstants.scPackage)
                        {
                            SqlCeCommand myCommand = new SqlCeCommand();
                            myCommand.Connection = frmMain.DBConnection;
                            SqlCeDataReader myReader = null;
                            int RowID = -1;
                            double PartsCount = 0;
                            DataRow mySourceRow = null;
                            // For CardType 6, every product whose OwnerID is this product is added
                            // once with quantity 1 and a looked-up price. The component quantities
                            // are summed into PartsCount, which becomes the owner's quantity.
                            if (Convert.ToInt32(myDataTable0.Rows[0]["CardType"]) == 6)
                            {
                                myCommand.CommandText = "Select ID from Products where OwnerID = ?";
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.Add("OwnerID", SqlDbType.Int, 4);
                                myCommand.Parameters["OwnerID"].Value = myDataTable0.Rows[0]["ID"];
                                myReader = myCommand.ExecuteReader();
                                // CancelDetailAdding is reset before the loop. A recursive call
                                // that blocks an item sets it again, and then the remaining
                                // components are not added.
                                CancelDetailAdding = false;
                                while (myReader.Read())
                                {
                                    if (CancelDetailAdding == false)
                                    {
                                        #region
                                        // The recursive call goes through the full normal path,
                                        // duplicate checks included, and returns the component
                                        // row's ID. If that ID has no row, Find returns null, the
                                        // assignment throws, and the empty catch leaves that
                                        // component unlinked and uncounted.
                                        RowID = AddToDetails(myReader.GetInt32(0), -1, -1, "", 1, -1, false, -1, "", "");
                                        try
                                        {
                                            mySourceRow = MasterDS.Tables["Details"].Rows.Find(RowID);
                                            mySourceRow["OwnerDetailID"] = Convert.ToInt32(myDestRow["ID"]);
                                            PartsCount += Convert.ToDouble(mySourceRow["Quantity"]);
                                        }
                                        catch { }
                                        #endregion
                                    }
                                }
                            }
                            if (Convert.ToInt32(myDataTable0.Rows[0]["CardType"]) == (int)StockCardTypeConstants.scPackage)
                            {
                                // For packages, the three duplicate flags are saved and switched
                                // off, so each component call always creates its own row and never
                                // prompts. They are restored after the loop.
                                double DetailTotal = 0;
                                double DetailCurrencyTotal = 0;
                                bool RT1 = JoinSameRows;
                                bool RT2 = WarnOnDuplicateProduct;
                                bool RT3 = WarnOnDuplicateProductQty;
                                JoinSameRows = false;
                                WarnOnDuplicateProduct = false;
                                WarnOnDuplicateProductQty = false;
                                myCommand.CommandText = "Select SubProductID, Quantity, Price from GroupedProducts where MainProductID = ?";
                                myCommand.Parameters.Clear();
                                myCommand.Parameters.Add("MainProductID", SqlDbType.Int, 4);
                                myCommand.Parameters["MainProductID"].Value = myDataTable0.Rows[0]["ID"];
                                myReader = myCommand.ExecuteReader();
                                CancelDetailAdding = false;
                                while (myReader.Read())
                                {
                                    if (CancelDetailAdding == false)
                                    {
                                        #region
                                        // When UseGroupPrice is 1 the component is priced through
                                        // the normal price chain. Otherwise the price stored in
                                        // GroupedProducts is passed on as a fixed price. Either
                                        // way, the GroupedProducts quantity is used.
                                        if (Convert.ToInt32(myDataTable0.Rows[0]["UseGroupPrice"]) == 1)
                                            RowID = AddToDetails(myReader.GetInt32(0), -1, -1, "", myReader.GetDouble(1), -1, false, -1, "", ""); // Setin Ürünlerini Satmak İçin
                                        else
                                            RowID = AddToDetails(myReader.GetInt32(0), -1, -1, "", myReader.GetDouble(1), myReader.GetDouble(2), false, -1, "", ""); // Setlerdeki Ürünlerin Fiyatını Toplamak İçin
                                        try
                                        {
                                            mySourceRow = MasterDS.Tables["Details"].Rows.Find(RowID);
                                            mySourceRow["OwnerDetailID"] = Convert.ToInt32(myDestRow["ID"]);
                                            // A package owner's quantity ends up as 1 however many
                                            // components it has, because PartsCount is set to 1
                                            // rather than summed.
                                            PartsCount = 1;
                                            if (Convert.ToInt32(mySourceRow["OwnerDetailID"]) != -1)
                                            {
                                                // Without useCurrency, PriceCurrency is simply set
                                                // to the local Price. With it, a component priced in
                                                // another currency is converted to the customer's
                                                // currency. For example, PriceCurrency 10 at a rate
                                                // of 30 with a customer rate of 15 gives Price 300
                                                // and PriceCurrency 20.
                                                if (useCurrency == false)
                                                {
                                                    mySourceRow["PriceCurrency"] = Convert.ToDouble(mySourceRow["Price"]);
                                                }
                                                else
                                                {
                                                    if (Convert.ToInt32(mySourceRow["CurrencyID"]) != CustomerCurrencyID) // Aynı değil ise
                                                    {
                                                        mySourceRow["Price"] = myRound(Convert.ToDouble(mySourceRow["PriceCurrency"]) * GetCurrency(Convert.ToInt32(mySourceRow["CurrencyID"])), PriceDigitCount);
                                                        mySourceRow["PriceCurrency"] = myRound(Convert.ToDouble(mySourceRow["PriceCurrency"]) * GetCurrency(Convert.ToInt32(mySourceRow["CurrencyID"])) / GetCurrency(CustomerCurrencyID), PriceDigitCount);
                                                        mySourceRow["LocalCurrencyValue"] = GetCurrency(CustomerCurrencyID);
                                                        mySourceRow["CurrencyID"] = CustomerCurrencyID;
                                                        mySourceRow["CurrencySymbol"] = CustomerCurrencySymbol;
                                                    }
                                                    else
                                                    {
                                                        mySourceRow["Price"] = myRound(Convert.ToDouble(mySourceRow["PriceCurrency"]) * GetCurrency(Convert.ToInt32(mySourceRow["CurrencyID"])), PriceDigitCount);
                                                    }
                                                }
                                                mySourceRow["Total"] = myRound(Convert.ToDouble(mySourceRow["Quantity"]) * Convert.ToDouble(mySourceRow["Price"]), 2);
                                                mySourceRow["CurrencyTotal"] = myRound(Convert.ToDouble(mySourceRow["Quantity"]) * Convert.ToDouble(mySourceRow["PriceCurrency"]), 2);
                                            }
                                            // DetailTotal adds up quantity × price over all linked
                                            // components. For example, 2 × 50 plus 1 × 30 gives
                                            // 130.
                                            DetailTotal += Convert.ToDouble(mySourceRow["Quantity"]) * Convert.ToDouble(mySourceRow["Price"]); // Setin Ürünlerinin Birim Fiyatına Göre Toplanıyor
                                            DetailCurrencyTotal += Convert.ToDouble(mySourceRow["Quantity"]) * Convert.ToDouble(mySourceRow["PriceCurrency"]);
                                        }
                                        catch { }
                                        #endregion
                                    }
                                }
                                // A positive component total becomes the package's unit price. The
                                // shared step below then recalculates Price from PriceCurrency ×
                                // LocalCurrencyValue, so the value that remains is
                                // DetailCurrencyTotal converted at the owner's rate.
                                if (DetailTotal > 0)
                                {
                                    myDestRow["Price"] = DetailTotal;
                                    myDestRow["PriceCurrency"] = DetailCurrencyTotal;
                                }

                                JoinSameRows = RT1;
                                WarnOnDuplicateProduct = RT2;
                                WarnOnDuplicateProductQty = RT3;
                            }
                            // The reader is closed once here. Every row reaching this block is
                            // either CardType 6 or a package, so one of the two branches has
                            // opened it.
                            myReader.Close();
                            myReader.Dispose();
                            myCommand.Dispose();
                            // The owner's quantity becomes PartsCount. For example, three CardType
                            // 6 components of quantity 1 give 3, and a package always gives 1. Its
                            // difference, price and totals are recalculated to match.
                            myDestRow["Quantity"] = PartsCount;
                            myDestRow["DifferenceQuantity"] = Convert.ToDouble(myDestRow["OrderQuantity"]) - Convert.ToDouble(myDestRow["Quantity"]);
                            if (Convert.ToDouble(myDestRow["DifferenceQuantity"]) == 0)
                                myDestRow["OrderClosed"] = 1;
                            myDestRow["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(myDestRow["CurrencyID"]));
                            myDestRow["Price"] = myRound(Convert.ToDouble(myDestRow["PriceCurrency"]) * Convert.ToDouble(myDestRow["LocalCurrencyValue"]), PriceDigitCount);
                            myDestRow["Total"] = myRound(Convert.ToDouble(myDestRow["Quantity"]) * Convert.ToDouble(myDestRow["Price"]), 2);
                            myDestRow["CurrencyTotal"] = myRound(Convert.ToDouble(myDestRow["Quantity"]) * Convert.ToDouble(myDestRow["PriceCurrency"]), 2);
                            // This adds to the PacketCount increase already made when the owner
                            // row was written, so each set or package add raises the owner's count
                            // by 2.
                            myDestRow["PacketCount"] = Convert.ToInt32(myDestRow["PacketCount"]) + 1;
                        }
                        #endregion

                        #region Update master row if current row is a detail row of a set
                        // A CardType 7 row is a set component. Its owner row's quantity is set
                        // again to the sum of all rows sharing that OwnerDetailID, and its totals
                        // are worked out again. Deleted rows are skipped in this sum.
                        if (Convert.ToInt32(myDataTable0.Rows[0]["CardType"]) == 7)
                        {
                            double PartsCount = 0;
                            foreach (DataRow myRow in MasterDS.Tables["Details"].Rows)
                                if (myRow.RowState != DataRowState.Deleted && Convert.ToInt32(myRow["OwnerDetailID"]) == Convert.ToInt32(myDestRow["OwnerDetailID"]))
                                    PartsCount += Convert.ToDouble(myRow["Quantity"]);

                            // Find looks up the owner by primary key. An OwnerDetailID of -1, or
                            // one with no matching row, gives null, and then nothing is updated.
                            // During a CardType 6 expansion the owner is reworked after each
                            // component is added, then overwritten again by the outer call.
                            DataRow masterRow = MasterDS.Tables["Details"].Rows.Find(Convert.ToInt32(myDestRow["OwnerDetailID"]));
                            if (masterRow != null)
                            {
                                masterRow["Quantity"] = PartsCount;
                                masterRow["DifferenceQuantity"] = Convert.ToDouble(masterRow["OrderQuantity"]) - Convert.ToDouble(masterRow["Quantity"]);
                                if (Convert.ToDouble(masterRow["DifferenceQuantity"]) == 0)
                                    masterRow["OrderClosed"] = 1;
                                masterRow["LocalCurrencyValue"] = GetCurrency(Convert.ToInt32(masterRow["CurrencyID"]));
                                masterRow["Price"] = myRound(Convert.ToDouble(masterRow["PriceCurrency"]) * Convert.ToDouble(masterRow["LocalCurrencyValue"]), PriceDigitCount);
                                masterRow["Total"] = myRound(Convert.ToDouble(masterRow["Quantity"]) * Convert.ToDouble(masterRow["Price"]), 2);
                                masterRow["CurrencyTotal"] = myRound(Convert.ToDouble(masterRow["Quantity"]) * Convert.ToDouble(masterRow["PriceCurrency"]), 2);
                                // The owner's PacketCount also goes up by one for every component
                                // add that reaches this point.
                                masterRow["PacketCount"] = Convert.ToInt32(masterRow["PacketCount"]) + 1;
                            }
                        }
                        #endregion
                    }
                    // Line count and focus are refreshed on every database add, so a set expansion
                    // refreshes them once per component as well.
                    RefreshLineCountDisplay();
                    DetailsList.Focus();
                }
                finally
                {
                    // This block also runs on the early package return and when a query throws, so
                    // the lookup and price objects are always released.
                    myDataTable0.Clear();
                    myCommand0.Dispose();
                    myDataAdapter0.Dispose();
                    myDataTable1.Clear();
                    myCommand1.Dispose();
                    myDataAdapter1.Dispose();
                }
            }
            #region Sevk
            // On shipping operations the selection jumps to the last order row visited, unless the
            // product was not on the order. Rows are highlighted only when the target row holds a
            // positive quantity.
            if (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy)
            {
                if (rowNo > -1)
                    DetailsList.ActiveRowIndex = rowNo;
                if (myDestRow != null && Convert.ToDouble(myDestRow["Quantity"]) > 0)
                    HightlightShippingRows(Convert.ToInt32(myDestRow["ID"]));
            }
            else
            {
                // For a merged row, the grid row with the same ID is selected, scrolled into view
                // and its packet count refreshed. Text-only merges reach here too, because they
                // also set UpdatedRowID.
                if (RowUpdated)
                {
                    if (DetailsList.DataRows.Count > 0)
                    {
                        for (int i = 0; i < DetailsList.DataRows.Count; i++)
                        {
                            if (Convert.ToInt32(DetailsList.DataRows[i]["ID"]) == UpdatedRowID)
                            {
                                DetailsList.ActiveRowIndex = i;
                                DetailsList.EnsureVisible(DetailsList.DataRows[i]);
                                RefreshPacketCountDisplay(i);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A new row is brought into view through its ProductID, which is -1 for a
                    // text-only row.
                    if (myDestRow != null)
                        makeRowVisible(Convert.ToInt32(myDestRow["ProductID"]));
                }

            }
            #endregion

            // With AutoHideProducts on, ShowHideRows(true) runs after every add, the recursive
            // component adds included.
            if (AutoHideProducts)
                ShowHideRows(true);
            // The ID returned is the ID the set expansion uses to link components. A row declined
            // at the duplicate prompt still returns the existing row's ID when JoinSameRows kept
            // it, and returns -1 when myDestRow was cleared.
            if (myDestRow != null)
                return Convert.ToInt32(myDestRow["ID"]);
            else
                return -1;
        }

    }//End of Class
}//End of NameSpace
