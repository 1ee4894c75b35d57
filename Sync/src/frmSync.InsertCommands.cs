/*
 * Builds parameterized INSERT commands for the local SQL Server Compact database, one shape per
 * table name, so other code can copy rows into the device tables. A single method picks the table
 * by exact name, sets the SQL text with positional ? placeholders, and adds one typed parameter
 * per column, each mapped to a source column of the same name. Every command runs on the
 * connection held by frmMain.DBConnection, which this code reads but does not open or close.
 * Before returning, every parameter is reset to nullable with a database NULL value, so a
 * parameter the caller never fills sends NULL.
 */
using System;
using System.Data;
using System.Windows.Forms;

using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using System.Xml.Serialization;
using Customers;

namespace Sync
{
    public partial class frmSync : Form
    {
        #region TABLE INSERT COMMANDS
        /// <summary>
        /// Returns a new, unexecuted insert command for TableName, or a command with no SQL text
        /// and no parameters when the name matches no case. The result is built fresh on every
        /// call, so the caller owns it and may change its parameters without affecting later calls.
        /// Values come from each parameter's source column (the fourth Add argument) when a data
        /// adapter runs it as its insert command, or from Value when the caller sets them directly.
        /// Column list, placeholder list and parameter list must stay the same length and in the
        /// same order in every case.
        /// </summary>
        private SqlCeCommand GetTableInsertCommand(string TableName)
        {
            // A separate command object per call, so two tables being filled in turn never share a
            // parameter collection or SQL text.
            SqlCeCommand TableInsertCommand = new SqlCeCommand();

            // Only the connection reference is attached here; its open state is left to whoever
            // executes the command, and executing on a closed connection is the caller's concern.
            TableInsertCommand.Connection = frmMain.DBConnection;
            // A C# string switch compares exactly and case-sensitively, so "products" or "Products
            // " falls through every case. With no default branch, such a name leaves CommandText
            // unset and the parameter list empty, and the reset loop below then has nothing to
            // visit.
            switch (TableName)
            {
                #region Products
                // Product master rows: 26 columns, 26 placeholders and 26 parameters, listed in
                // the same order.
                case "Products":
                    // SQL Server Compact binds ? placeholders by position, not by parameter name,
                    // so the Nth ? receives the Nth parameter added below. For example the 7th
                    // column, Vat, pairs with the 7th placeholder and the 7th Add call, @Vat.
                    // Inserting, removing or reordering a column here without the same change to
                    // the placeholders and the Add calls shifts every later value into the wrong
                    // column.
                    TableInsertCommand.CommandText = @"INSERT INTO Products 
                    ( 
                        ID,
                        ProductType,
                        CardType,
                        OwnerID,
                        Code,
                        Name,
                        Vat,
                        VatRetail, 
                        SerialInUse,
                        WarrantyMonth, 
                        WarrantyStartType,
                        SerialSpecialCode,
                        StockIn,
                        StockOut,
                        AuthCodeID, 
                        UseGroupPrice, 
                        SpecialGroup1,
                        SpecialGroup2,
                        SpecialGroup3,
                        SpecialGroup4,
                        SpecialGroup5, 
                        SpecialGroup6,
                        SpecialGroup7,
                        SpecialGroup8,
                        SpecialGroup9,
                        SpecialGroup10
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    // Each Add takes a parameter name, a column type, a size and a source column.
                    // The size is the byte width for fixed types (Int 4, TinyInt 1, Float 8,
                    // DateTime 8) and the maximum character count for NVarChar. The source column
                    // names the DataRow column a data adapter reads for this value, so it must
                    // match the incoming table's column name.
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    // TinyInt holds a byte, 0 to 255, so a value such as 300 or -1 in the source
                    // column can't be converted and the insert fails for that row.
                    TableInsertCommand.Parameters.Add("@ProductType", SqlDbType.TinyInt, 1, "ProductType");
                    TableInsertCommand.Parameters.Add("@CardType", SqlDbType.TinyInt, 1, "CardType");
                    TableInsertCommand.Parameters.Add("@OwnerID", SqlDbType.Int, 4, "OwnerID");
                    // NVarChar with size 100 declares a string of up to 100 characters for the
                    // product code.
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 100, "Code");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 150, "Name");
                    // Float is an 8-byte double; VatRetail, StockIn and StockOut below use the
                    // same type, so fractional rates and stock quantities keep their decimals.
                    TableInsertCommand.Parameters.Add("@Vat", SqlDbType.Float, 8, "Vat");
                    TableInsertCommand.Parameters.Add("@VatRetail", SqlDbType.Float, 8, "VatRetail");
                    TableInsertCommand.Parameters.Add("@SerialInUse", SqlDbType.TinyInt, 1, "SerialInUse");
                    TableInsertCommand.Parameters.Add("@WarrantyMonth", SqlDbType.TinyInt, 1, "WarrantyMonth");
                    TableInsertCommand.Parameters.Add("@WarrantyStartType", SqlDbType.TinyInt, 1, "WarrantyStartType");
                    TableInsertCommand.Parameters.Add("@SerialSpecialCode", SqlDbType.NVarChar, 5, "SerialSpecialCode");
                    TableInsertCommand.Parameters.Add("@StockIn", SqlDbType.Float, 8, "StockIn");
                    TableInsertCommand.Parameters.Add("@StockOut", SqlDbType.Float, 8, "StockOut");
                    TableInsertCommand.Parameters.Add("@AuthCodeID", SqlDbType.Int, 4, "AuthCodeID");
                    TableInsertCommand.Parameters.Add("@UseGroupPrice", SqlDbType.TinyInt, 1, "UseGroupPrice");
                    // Ten integer group columns added in order 1 to 10, matching the last ten
                    // columns and placeholders; they are the 17th to 26th values.
                    TableInsertCommand.Parameters.Add("@SpecialGroup1", SqlDbType.Int, 4, "SpecialGroup1");
                    TableInsertCommand.Parameters.Add("@SpecialGroup2", SqlDbType.Int, 4, "SpecialGroup2");
                    TableInsertCommand.Parameters.Add("@SpecialGroup3", SqlDbType.Int, 4, "SpecialGroup3");
                    TableInsertCommand.Parameters.Add("@SpecialGroup4", SqlDbType.Int, 4, "SpecialGroup4");
                    TableInsertCommand.Parameters.Add("@SpecialGroup5", SqlDbType.Int, 4, "SpecialGroup5");
                    TableInsertCommand.Parameters.Add("@SpecialGroup6", SqlDbType.Int, 4, "SpecialGroup6");
                    TableInsertCommand.Parameters.Add("@SpecialGroup7", SqlDbType.Int, 4, "SpecialGroup7");
                    TableInsertCommand.Parameters.Add("@SpecialGroup8", SqlDbType.Int, 4, "SpecialGroup8");
                    TableInsertCommand.Parameters.Add("@SpecialGroup9", SqlDbType.Int, 4, "SpecialGroup9");
                    TableInsertCommand.Parameters.Add("@SpecialGroup10", SqlDbType.Int, 4, "SpecialGroup10");
                    break;
                #endregion

                #region GroupedProducts
                case "GroupedProducts":
                    // Links a main product to a sub product: 7 columns, each bound in the order
                    // listed, with the integer references first and the three numeric amounts
                    // last.
                    TableInsertCommand.CommandText = @"INSERT INTO GroupedProducts 
                    ( 
                        ID,
                        MainProductID,
                        SubProductID,
                        UnitID,
                        Quantity,
                        Price,
                        PricePercent 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@MainProductID", SqlDbType.Int, 4, "MainProductID");
                    TableInsertCommand.Parameters.Add("@SubProductID", SqlDbType.Int, 4, "SubProductID");
                    TableInsertCommand.Parameters.Add("@UnitID", SqlDbType.Int, 4, "UnitID");
                    // Quantity, Price and PricePercent are doubles, so part quantities and
                    // percentages such as 12.5 are stored without rounding.
                    TableInsertCommand.Parameters.Add("@Quantity", SqlDbType.Float, 8, "Quantity");
                    TableInsertCommand.Parameters.Add("@Price", SqlDbType.Float, 8, "Price");
                    TableInsertCommand.Parameters.Add("@PricePercent", SqlDbType.Float, 8, "PricePercent");
                    break;
                #endregion

                #region Units
                case "Units":
                    // Unit rows carry no ID column; each row is described by ProductID, SequenceNo
                    // and UnitID, with Multiplier as a double and DefaultUnit as a 0 to 255 flag
                    // byte.
                    TableInsertCommand.CommandText = @"INSERT INTO Units
                    (
                        ProductID,
                        SequenceNo,
                        UnitID,
                        Multiplier,
                        DefaultUnit
                    )
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ProductID", SqlDbType.Int, 4, "ProductID");
                    TableInsertCommand.Parameters.Add("@SequenceNo", SqlDbType.TinyInt, 1, "SequenceNo");
                    TableInsertCommand.Parameters.Add("@UnitID", SqlDbType.Int, 8, "UnitID");
                    TableInsertCommand.Parameters.Add("@Multiplier", SqlDbType.Float, 8, "Multiplier");
                    TableInsertCommand.Parameters.Add("@DefaultUnit", SqlDbType.TinyInt, 1, "DefaultUnit");
                    break;
                #endregion

                #region CodeFormats
                case "CodeFormats":
                    // Code format rows: 7 columns, all small numbers except StartCode, bound in
                    // the order listed.
                    TableInsertCommand.CommandText = @"INSERT INTO CodeFormats 
                    ( 
                        ID,
                        CodeType,
                        Content,
                        StartCode,
                        CodeLength,
                        InfoLength,
                        DecimalLength 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@CodeType", SqlDbType.TinyInt, 1, "CodeType");
                    TableInsertCommand.Parameters.Add("@Content", SqlDbType.TinyInt, 1, "Content");
                    // StartCode is a string of at most 3 characters; CodeType, Content and the
                    // three length columns are single bytes, so each length is limited to 0 to
                    // 255.
                    TableInsertCommand.Parameters.Add("@StartCode", SqlDbType.NVarChar, 3, "StartCode");
                    TableInsertCommand.Parameters.Add("@CodeLength", SqlDbType.TinyInt, 1, "CodeLength");
                    TableInsertCommand.Parameters.Add("@InfoLength", SqlDbType.TinyInt, 1, "InfoLength");
                    TableInsertCommand.Parameters.Add("@DecimalLength", SqlDbType.TinyInt, 1, "DecimalLength");
                    break;
                #endregion

                #region Barcodes
                case "Barcodes":
                    // Barcode rows tie a barcode string to a product and a unit; 4 columns, 4
                    // placeholders and 4 parameters in matching order.
                    TableInsertCommand.CommandText = @"INSERT INTO Barcodes 
                    ( 
                        ID,
                        ProductID,
                        UnitID,
                        Barcode 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@ProductID", SqlDbType.Int, 4, "ProductID");
                    TableInsertCommand.Parameters.Add("@UnitID", SqlDbType.Int, 8, "UnitID");
                    // Barcodes are stored as text of up to 20 characters, so leading zeros in a
                    // code are kept as entered.
                    TableInsertCommand.Parameters.Add("@Barcode", SqlDbType.NVarChar, 20, "Barcode");
                    break;
                #endregion

                #region DiscountGroup
                // Discount rows for a product group and customer group pair: two integer IDs
                // followed by five double discount values, with no separate ID column.
                case "DiscountGroup":
                    TableInsertCommand.CommandText = @"INSERT INTO DiscountGroup 
                    ( 
                        ProductGroupID,
                        CustomerGroupID,
                        Discount1,
                        Discount2,
                        Discount3,
                        Discount4,
                        Discount5 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ProductGroupID", SqlDbType.Int, 4, "ProductGroupID");
                    TableInsertCommand.Parameters.Add("@CustomerGroupID", SqlDbType.Int, 4, "CustomerGroupID");
                    TableInsertCommand.Parameters.Add("@Discount1", SqlDbType.Float, 8, "Discount1");
                    TableInsertCommand.Parameters.Add("@Discount2", SqlDbType.Float, 8, "Discount2");
                    TableInsertCommand.Parameters.Add("@Discount3", SqlDbType.Float, 8, "Discount3");
                    TableInsertCommand.Parameters.Add("@Discount4", SqlDbType.Float, 8, "Discount4");
                    TableInsertCommand.Parameters.Add("@Discount5", SqlDbType.Float, 8, "Discount5");
                    break;
                #endregion

                #region DiscountProduct
                case "DiscountProduct":
                    // Same five-discount layout as DiscountGroup, but keyed by MatrixID and
                    // ProductID instead of two group IDs; the two cases differ only in their first
                    // two columns.
                    TableInsertCommand.CommandText = @"INSERT INTO DiscountProduct 
                    ( 
                        MatrixID,
                        ProductID,
                        Discount1,
                        Discount2,
                        Discount3,
                        Discount4,
                        Discount5 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@MatrixID", SqlDbType.Int, 4, "MatrixID");
                    TableInsertCommand.Parameters.Add("@ProductID", SqlDbType.Int, 4, "ProductID");
                    TableInsertCommand.Parameters.Add("@Discount1", SqlDbType.Float, 8, "Discount1");
                    TableInsertCommand.Parameters.Add("@Discount2", SqlDbType.Float, 8, "Discount2");
                    TableInsertCommand.Parameters.Add("@Discount3", SqlDbType.Float, 8, "Discount3");
                    TableInsertCommand.Parameters.Add("@Discount4", SqlDbType.Float, 8, "Discount4");
                    TableInsertCommand.Parameters.Add("@Discount5", SqlDbType.Float, 8, "Discount5");
                    break;
                #endregion

                #region Prices
                case "Prices":
                    // Price rows: 23 columns. The first 18 mix IDs, flags, the price itself and
                    // three dates, and the last five are Discount1 to Discount5. Parameters follow
                    // the same order, so UpdateDate is the 18th value and Discount1 the 19th.
                    TableInsertCommand.CommandText = @"INSERT INTO Prices 
                    (ID, 
                    PartID, 
                    ProductID, 
                    Type,
                    NameID,
                    CustomerID,
                    GroupID,
                    DefaultPrice, 
                    ProductionPrice,
                    UnitID, 
                    Price, 
                    CurrencyID, 
                    PaymentPlanID, 
                    VatIncluded, 
                    StartDate,
                    FinishDate,
                    PosPriceNumber,
                    UpdateDate, 
                    Discount1, 
                    Discount2, 
                    Discount3, 
                    Discount4, 
                    Discount5 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@PartID", SqlDbType.Int, 4, "PartID");
                    TableInsertCommand.Parameters.Add("@ProductID", SqlDbType.Int, 4, "ProductID");
                    // Type here is a fixed single character (NChar 1), unlike the TinyInt Type
                    // columns used for other tables.
                    TableInsertCommand.Parameters.Add("@Type", SqlDbType.NChar, 1, "Type");
                    TableInsertCommand.Parameters.Add("@NameID", SqlDbType.Int, 4, "NameID");
                    TableInsertCommand.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
                    TableInsertCommand.Parameters.Add("@GroupID", SqlDbType.Int, 4, "GroupID");
                    // DefaultPrice and ProductionPrice are single bytes, 0 to 255; VatIncluded and
                    // PosPriceNumber below use the same type.
                    TableInsertCommand.Parameters.Add("@DefaultPrice", SqlDbType.TinyInt, 1, "DefaultPrice");
                    TableInsertCommand.Parameters.Add("@ProductionPrice", SqlDbType.TinyInt, 1, "ProductionPrice");
                    TableInsertCommand.Parameters.Add("@UnitID", SqlDbType.Int, 4, "UnitID");
                    TableInsertCommand.Parameters.Add("@Price", SqlDbType.Float, 8, "Price");
                    TableInsertCommand.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                    TableInsertCommand.Parameters.Add("@PaymentPlanID", SqlDbType.Int, 4, "PaymentPlanID");
                    TableInsertCommand.Parameters.Add("@VatIncluded", SqlDbType.TinyInt, 1, "VatIncluded");
                    // StartDate, FinishDate and UpdateDate are DateTime values of 8 bytes; when a
                    // source column is empty the value sent is a database NULL.
                    TableInsertCommand.Parameters.Add("@StartDate", SqlDbType.DateTime, 8, "StartDate");
                    TableInsertCommand.Parameters.Add("@FinishDate", SqlDbType.DateTime, 8, "FinishDate");
                    TableInsertCommand.Parameters.Add("@PosPriceNumber", SqlDbType.TinyInt, 1, "PosPriceNumber");
                    TableInsertCommand.Parameters.Add("@UpdateDate", SqlDbType.DateTime, 8, "UpdateDate");
                    TableInsertCommand.Parameters.Add("@Discount1", SqlDbType.Float, 8, "Discount1");
                    TableInsertCommand.Parameters.Add("@Discount2", SqlDbType.Float, 8, "Discount2");
                    TableInsertCommand.Parameters.Add("@Discount3", SqlDbType.Float, 8, "Discount3");
                    TableInsertCommand.Parameters.Add("@Discount4", SqlDbType.Float, 8, "Discount4");
                    TableInsertCommand.Parameters.Add("@Discount5", SqlDbType.Float, 8, "Discount5");
                    break;
                #endregion

                #region Currencies
                case "Currencies":
                    // Currency rows: an integer ID plus two short symbols of up to 5 characters
                    // and two names of up to 30 characters.
                    TableInsertCommand.CommandText = @"INSERT INTO Currencies 
                    ( 
                        ID,
                        Symbol,
                        Name,
                        SubSymbol,
                        SubName 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@Symbol", SqlDbType.NVarChar, 5, "Symbol");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 30, "Name");
                    TableInsertCommand.Parameters.Add("@SubSymbol", SqlDbType.NVarChar, 5, "SubSymbol");
                    TableInsertCommand.Parameters.Add("@SubName", SqlDbType.NVarChar, 30, "SubName");
                    break;
                #endregion

                #region Customers
                case "Customers":
                    // Customer rows: 35 columns, 35 placeholders and 35 parameters in one order.
                    // Text fields come first, then price groups, limits, plans, special groups,
                    // EInvoice, CurrencyID and SpecialArea1.
                    TableInsertCommand.CommandText = @"INSERT INTO Customers 
                    ( 
                        ID, 
                        Code, 
                        Name, 
                        TaxOffice, 
                        TaxNumber, 
                        Address1, 
                        Address2, 
                        Country, 
                        City, 
                        County, 
                        Part, 
                        Phone1,
                        Phone2,
                        Fax,
                        GSM,
                        BuyPriceGroupID, 
                        SellPriceGroupID,
                        GeneralDiscount, 
                        LoanLimit, 
                        LoanAction, 
                        CheckLimit, 
                        CheckAction, 
                        BuyPRPlanID, 
                        SellPRPlanID,
                        AuthCodeID, 
                        TermDays,
                        DiscountMatrixID,
                        SpecialGroup1, 
                        SpecialGroup2, 
                        SpecialGroup3, 
                        SpecialGroup4, 
                        SpecialGroup5, 
                        EInvoice, 
                        CurrencyID, 
                        SpecialArea1 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,   
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
                    TableInsertCommand.Parameters.Add("@TaxOffice", SqlDbType.NVarChar, 20, "TaxOffice");
                    TableInsertCommand.Parameters.Add("@TaxNumber", SqlDbType.NVarChar, 20, "TaxNumber");
                    TableInsertCommand.Parameters.Add("@Address1", SqlDbType.NVarChar, 40, "Address1");
                    TableInsertCommand.Parameters.Add("@Address2", SqlDbType.NVarChar, 40, "Address2");
                    TableInsertCommand.Parameters.Add("@Country", SqlDbType.NVarChar, 30, "Country");
                    TableInsertCommand.Parameters.Add("@City", SqlDbType.NVarChar, 30, "City");
                    TableInsertCommand.Parameters.Add("@County", SqlDbType.NVarChar, 30, "County");
                    TableInsertCommand.Parameters.Add("@Part", SqlDbType.NVarChar, 30, "Part");
                    TableInsertCommand.Parameters.Add("@Phone1", SqlDbType.NVarChar, 30, "Phone1");
                    TableInsertCommand.Parameters.Add("@Phone2", SqlDbType.NVarChar, 30, "Phone2");
                    TableInsertCommand.Parameters.Add("@Fax", SqlDbType.NVarChar, 30, "Fax");
                    TableInsertCommand.Parameters.Add("@GSM", SqlDbType.NVarChar, 30, "GSM");
                    TableInsertCommand.Parameters.Add("@BuyPriceGroupID", SqlDbType.Int, 4, "BuyPriceGroupID");
                    TableInsertCommand.Parameters.Add("@SellPriceGroupID", SqlDbType.Int, 4, "SellPriceGroupID");
                    // GeneralDiscount is the 18th column, so it takes the 18th placeholder.
                    // Counting the Add calls from @ID confirms the match: 15 text fields, two
                    // price group IDs, then this one.
                    TableInsertCommand.Parameters.Add("@GeneralDiscount", SqlDbType.Float, 8, "GeneralDiscount");
                    TableInsertCommand.Parameters.Add("@LoanLimit", SqlDbType.Float, 8, "LoanLimit");
                    // LoanAction and CheckAction are single bytes beside their double limits
                    // LoanLimit and CheckLimit, so each action is limited to 0 to 255.
                    TableInsertCommand.Parameters.Add("@LoanAction", SqlDbType.TinyInt, 1, "LoanAction");
                    TableInsertCommand.Parameters.Add("@CheckLimit", SqlDbType.Float, 8, "CheckLimit");
                    TableInsertCommand.Parameters.Add("@CheckAction", SqlDbType.TinyInt, 1, "CheckAction");
                    TableInsertCommand.Parameters.Add("@BuyPRPlanID", SqlDbType.Int, 4, "BuyPRPlanID");
                    TableInsertCommand.Parameters.Add("@SellPRPlanID", SqlDbType.Int, 4, "SellPRPlanID");
                    TableInsertCommand.Parameters.Add("@AuthCodeID", SqlDbType.Int, 4, "AuthCodeID");
                    TableInsertCommand.Parameters.Add("@TermDays", SqlDbType.Int, 4, "TermDays");
                    TableInsertCommand.Parameters.Add("@DiscountMatrixID", SqlDbType.Int, 4, "DiscountMatrixID");
                    // Customers carry five integer special groups, not the ten used for products;
                    // they are the 28th to 32nd values.
                    TableInsertCommand.Parameters.Add("@SpecialGroup1", SqlDbType.Int, 4, "SpecialGroup1");
                    TableInsertCommand.Parameters.Add("@SpecialGroup2", SqlDbType.Int, 4, "SpecialGroup2");
                    TableInsertCommand.Parameters.Add("@SpecialGroup3", SqlDbType.Int, 4, "SpecialGroup3");
                    TableInsertCommand.Parameters.Add("@SpecialGroup4", SqlDbType.Int, 4, "SpecialGroup4");
                    TableInsertCommand.Parameters.Add("@SpecialGroup5", SqlDbType.Int, 4, "SpecialGroup5");
                    TableInsertCommand.Parameters.Add("@EInvoice", SqlDbType.TinyInt, 1, "EInvoice");
                    TableInsertCommand.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                    TableInsertCommand.Parameters.Add("@SpecialArea1", SqlDbType.NVarChar, 40, "SpecialArea1");
                    break;
                #endregion

                #region Balances
                case "Balances":
                    // Balance rows: one customer and currency pair with two double totals, and no
                    // ID column of its own.
                    TableInsertCommand.CommandText = @"INSERT INTO Balances
                    ( 
                        CustomerID, 
                        CurrencyID, 
                        LoanTotal, 
                        CreditTotal 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
                    TableInsertCommand.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                    TableInsertCommand.Parameters.Add("@LoanTotal", SqlDbType.Float, 8, "LoanTotal");
                    TableInsertCommand.Parameters.Add("@CreditTotal", SqlDbType.Float, 8, "CreditTotal");
                    break;
                #endregion

                #region Addresses
                case "Addresses":
                    // Address rows for a customer: 11 columns, including a code and coordinates,
                    // bound in the order listed.
                    TableInsertCommand.CommandText = @"INSERT INTO Addresses
                    ( 
                        ID, 
                        CustomerID,
                        Code,
                        Latitude,
                        Longitude, 
                        Address1, 
                        Address2, 
                        Country, 
                        City, 
                        County, 
                        Part
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                    // Latitude and Longitude are stored as text of at most 10 characters each, not
                    // as numbers, so the source column must hold strings or values that convert to
                    // strings.
                    TableInsertCommand.Parameters.Add("@Latitude", SqlDbType.NVarChar, 10, "Latitude");
                    TableInsertCommand.Parameters.Add("@Longitude", SqlDbType.NVarChar, 10, "Longitude");
                    TableInsertCommand.Parameters.Add("@Address1", SqlDbType.NVarChar, 40, "Address1");
                    TableInsertCommand.Parameters.Add("@Address2", SqlDbType.NVarChar, 40, "Address2");
                    TableInsertCommand.Parameters.Add("@Country", SqlDbType.NVarChar, 30, "Country");
                    TableInsertCommand.Parameters.Add("@City", SqlDbType.NVarChar, 30, "City");
                    TableInsertCommand.Parameters.Add("@County", SqlDbType.NVarChar, 30, "County");
                    TableInsertCommand.Parameters.Add("@Part", SqlDbType.NVarChar, 30, "Part");
                    break;
                #endregion

                #region Routes
                case "Routes":
                    // Route rows: four integers and a single byte for RouteDay, so the day value
                    // must be in 0 to 255.
                    TableInsertCommand.CommandText = @"INSERT INTO Routes 
                    ( 
                        OrderNo,
                        RouteID,
                        SellerID,
                        CustomerID,
                        RouteDay 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@OrderNo", SqlDbType.Int, 4, "OrderNo");
                    TableInsertCommand.Parameters.Add("@RouteID", SqlDbType.Int, 4, "RouteID");
                    TableInsertCommand.Parameters.Add("@SellerID", SqlDbType.Int, 4, "SellerID");
                    TableInsertCommand.Parameters.Add("@CustomerID", SqlDbType.Int, 4, "CustomerID");
                    TableInsertCommand.Parameters.Add("@RouteDay", SqlDbType.TinyInt, 1, "RouteDay");
                    break;
                #endregion

                #region Banks
                case "Banks":
                    // Bank account rows: 9 columns. Type, UsingPos and PosAccountDay are single
                    // bytes, and the rest are integer IDs or names of up to 30 to 60 characters.
                    TableInsertCommand.CommandText = @"INSERT INTO Banks 
                    ( 
                        ID, 
                        Type, 
                        AccountNo, 
                        CurrencyID,
                        Name, 
                        BranchCode, 
                        BranchName, 
                        UsingPos, 
                        PosAccountDay 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@Type", SqlDbType.TinyInt, 1, "Type");
                    TableInsertCommand.Parameters.Add("@AccountNo", SqlDbType.NVarChar, 40, "AccountNo");
                    TableInsertCommand.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
                    TableInsertCommand.Parameters.Add("@BranchCode", SqlDbType.NVarChar, 30, "BranchCode");
                    TableInsertCommand.Parameters.Add("@BranchName", SqlDbType.NVarChar, 30, "BranchName");
                    TableInsertCommand.Parameters.Add("@UsingPos", SqlDbType.TinyInt, 1, "UsingPos");
                    TableInsertCommand.Parameters.Add("@PosAccountDay", SqlDbType.TinyInt, 1, "PosAccountDay");
                    break;
                #endregion

                #region Arrests
                case "Arrests":
                    // Arrests rows: an ID, a name of up to 50 characters, and three single-byte
                    // numbers. Divisor, ArrestRate and RevenueRate are therefore whole values from
                    // 0 to 255.
                    TableInsertCommand.CommandText = @"INSERT INTO Arrests 
                    ( 
                        ID, 
                        Name, 
                        Divisor, 
                        ArrestRate, 
                        RevenueRate 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 50, "Name");
                    TableInsertCommand.Parameters.Add("@Divisor", SqlDbType.TinyInt, 1, "Divisor");
                    TableInsertCommand.Parameters.Add("@ArrestRate", SqlDbType.TinyInt, 1, "ArrestRate");
                    TableInsertCommand.Parameters.Add("@RevenueRate", SqlDbType.TinyInt, 1, "RevenueRate");
                    break;
                #endregion

                #region Cashes
                case "Cashes":
                    // Cash register rows: 4 columns with a code of up to 20 characters and a name
                    // of up to 60.
                    TableInsertCommand.CommandText = @"INSERT INTO Cashes 
                    ( 
                        ID, 
                        Code, 
                        Name, 
                        CurrencyID 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
                    TableInsertCommand.Parameters.Add("@CurrencyID", SqlDbType.Int, 4, "CurrencyID");
                    break;
                #endregion

                #region Users
                case "Users":
                    // User rows: 5 columns, all text except ID. The values are written exactly as
                    // the source columns give them, with Access holding up to 200 characters.
                    TableInsertCommand.CommandText = @"INSERT INTO Users 
                    ( 
                        ID, 
                        UserName, 
                        NameSurname, 
                        Password, 
                        Access 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@UserName", SqlDbType.NVarChar, 10, "UserName");
                    TableInsertCommand.Parameters.Add("@NameSurname", SqlDbType.NVarChar, 40, "NameSurname");
                    TableInsertCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 40, "Password");
                    TableInsertCommand.Parameters.Add("@Access", SqlDbType.NVarChar, 200, "Access");
                    break;
                #endregion

                #region Sellers
                case "Sellers":
                    // The SQL column is written in upper case, but placement still comes from
                    // position: the 2nd placeholder takes the 2nd parameter.
                    TableInsertCommand.CommandText = @"INSERT INTO Sellers 
                    ( 
                        ID,
                        NAMESURNAME 
                    ) 
                    VALUES
                    (
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    // The parameter name's spelling differs from the SQL column, which has no
                    // effect because binding is positional. The value is read from the source
                    // column NameSurname, so the incoming table must use that name.
                    TableInsertCommand.Parameters.Add("@NameSurName", SqlDbType.NVarChar, 40, "NameSurname");
                    break;
                #endregion

                #region Stores
                case "Stores":
                    // Store rows: 11 columns with the same address fields and sizes as Customers,
                    // except that Name is limited to 40 characters instead of 60.
                    TableInsertCommand.CommandText = @"INSERT INTO Stores 
                    ( 
                        ID, 
                        Code,
                        Name,
                        TaxOffice, 
                        TaxNumber, 
                        Address1, 
                        Address2, 
                        Country, 
                        City, 
                        County, 
                        Part
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 40, "Name");
                    TableInsertCommand.Parameters.Add("@TaxOffice", SqlDbType.NVarChar, 20, "TaxOffice");
                    TableInsertCommand.Parameters.Add("@TaxNumber", SqlDbType.NVarChar, 20, "TaxNumber");
                    TableInsertCommand.Parameters.Add("@Address1", SqlDbType.NVarChar, 40, "Address1");
                    TableInsertCommand.Parameters.Add("@Address2", SqlDbType.NVarChar, 40, "Address2");
                    TableInsertCommand.Parameters.Add("@Country", SqlDbType.NVarChar, 30, "Country");
                    TableInsertCommand.Parameters.Add("@City", SqlDbType.NVarChar, 30, "City");
                    TableInsertCommand.Parameters.Add("@County", SqlDbType.NVarChar, 30, "County");
                    TableInsertCommand.Parameters.Add("@Part", SqlDbType.NVarChar, 30, "Part");
                    break;
                #endregion

                #region PRPlans
                case "PRPlans":
                    // Payment plan header rows: 8 columns. State and Type are bytes, Code and Name
                    // are text, and the three Avg columns are integers.
                    TableInsertCommand.CommandText = @"INSERT INTO PRPlans 
                    ( 
                        ID,
                        State,
                        Type,
                        Code,
                        Name,
                        AvgProduct,
                        AvgService,
                        AvgTax 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@State", SqlDbType.TinyInt, 1, "State");
                    TableInsertCommand.Parameters.Add("@Type", SqlDbType.TinyInt, 1, "Type");
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                    TableInsertCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
                    // AvgProduct, AvgService and AvgTax are 4-byte integers, so fractional
                    // averages would lose their decimals on the way in.
                    TableInsertCommand.Parameters.Add("@AvgProduct", SqlDbType.Int, 4, "AvgProduct");
                    TableInsertCommand.Parameters.Add("@AvgService", SqlDbType.Int, 4, "AvgService");
                    TableInsertCommand.Parameters.Add("@AvgTax", SqlDbType.Int, 4, "AvgTax");
                    break;
                #endregion

                #region PRPlanDetails
                case "PRPlanDetails":
                    // Plan detail rows, each pointing to a plan through PRPlanID. Type is a single
                    // fixed character here, while PRPlans stores its Type as a byte.
                    TableInsertCommand.CommandText = @"INSERT INTO PRPlanDetails 
                    ( 
                        ID, 
                        PRPlanID, 
                        Type, 
                        Day, 
                        Amount, 
                        Rate 
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@PRPlanID", SqlDbType.Int, 4, "PRPlanID");
                    TableInsertCommand.Parameters.Add("@Type", SqlDbType.NChar, 1, "Type");
                    TableInsertCommand.Parameters.Add("@Day", SqlDbType.Int, 4, "Day");
                    // Amount and Rate are integers, like Day, so only whole numbers are stored for
                    // this table.
                    TableInsertCommand.Parameters.Add("@Amount", SqlDbType.Int, 4, "Amount");
                    TableInsertCommand.Parameters.Add("@Rate", SqlDbType.Int, 4, "Rate");
                    break;
                #endregion

                #region Lookups
                case "Lookups":
                    // Lookup rows: an ID, an integer LookupType, a code of up to 20 characters and
                    // information of up to 40 characters.
                    TableInsertCommand.CommandText = @"INSERT INTO Lookups
                    ( 
                        ID,
                        LookupType,
                        Code,
                        Information  
                    ) 
                    VALUES
                    (
                        ?,
                        ?,
                        ?,
                        ?
                    )";

                    TableInsertCommand.Parameters.Clear();
                    TableInsertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
                    TableInsertCommand.Parameters.Add("@LookupType", SqlDbType.Int, 4, "LookupType");
                    TableInsertCommand.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
                    TableInsertCommand.Parameters.Add("@Information", SqlDbType.NVarChar, 40, "Information");
                    break;
                #endregion
            }

            // Runs once for every parameter the chosen case added, and not at all for an unknown
            // table name.
            foreach (SqlCeParameter newParameter in TableInsertCommand.Parameters)
            {
                // Marks every column value as allowed to be NULL, so empty fields in the source
                // data are accepted by the parameter.
                newParameter.IsNullable = true;
                // Starts each parameter as a database NULL rather than leaving Value unset. A data
                // adapter overwrites this from the source column for each row, and a caller
                // setting values by hand only needs to fill the columns it knows; any value left
                // alone is inserted as NULL.
                newParameter.Value = DBNull.Value;
            }

            // The command is returned with its connection, text and parameters set, but it has not
            // been prepared or executed.
            return TableInsertCommand;
        }
        #endregion
    }
}
