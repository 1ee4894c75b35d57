/*
 * Translates remote column names into the local column names of the SQL Server Compact tables, and
 * builds the parameterised UPDATE that writes rows back into a local table. ColumnNameMappings is
 * a pure lookup keyed first by table name and then by remote column name, and it returns an empty
 * string for any table or column it does not list. GetTableUpdateCommand creates a new command on
 * the shared frmMain.DBConnection and binds each parameter to a source column. Those source
 * columns use the same local names that the Products mapping yields, such as Code, Name and
 * SpecialGroup1. Products is the only table given an UPDATE statement.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Data.SqlServerCe;
using Customers;

namespace Sync
{
    public partial class frmSync : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the local column name for a remote column of the given table. TableName selects
        /// one case, and RemoteColumnName is then compared against that table's list. Both
        /// comparisons use == on strings, so they are exact and case-sensitive: "kod" or "KOD "
        /// does not match "KOD". An unknown table, an unlisted column or a null argument gives "".
        /// Callers can therefore test for "" to find columns that have no local counterpart.
        /// </summary>
        private string ColumnNameMappings(string TableName, string RemoteColumnName)
        {
        	// Starts as "" so that a table with no case, or a column that no if in the chosen case
        	// matches, falls through to the final return as an empty string.
        	string functionReturnValue = "";
            // A null TableName matches no case label, so the switch is skipped and "" is returned.
            switch (TableName) {
                case "Products":
                    // Each if is tested on its own, with no else. Every comparison in the case
                    // runs, and the last match would win. The remote names within a case are
                    // distinct, so at most one assignment happens. For example, "OZELGRUP10"
                    // matches only its own line, because == compares whole strings, and it yields
                    // "SpecialGroup10".
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "KARTTIPI") functionReturnValue = "ProductType";
                    if (RemoteColumnName == "KOD") functionReturnValue = "Code";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "KDVNORMAL") functionReturnValue = "Vat";
                    if (RemoteColumnName == "KDVPERAKENDE") functionReturnValue = "VatRetail";
                    if (RemoteColumnName == "SERINOUSAGE") functionReturnValue = "SerialInUse";
                    if (RemoteColumnName == "GRN_BASTIP") functionReturnValue = "WarrantyStartType";
                    if (RemoteColumnName == "GRN_AY") functionReturnValue = "WarrantyMonth";
                    if (RemoteColumnName == "SERINOBAS") functionReturnValue = "SerialSpecialCode";
                    // MEVCUT maps to StockIn here, but the Products UPDATE below has no StockIn
                    // column. CardType and OwnerID, which that UPDATE does set, have no remote
                    // name in this case.
                    if (RemoteColumnName == "MEVCUT") functionReturnValue = "StockIn";
                    if (RemoteColumnName == "YETKIKODID") functionReturnValue = "AuthCodeID";
                    if (RemoteColumnName == "USEGRUPFIYAT") functionReturnValue = "UseGroupPrice";
                    if (RemoteColumnName == "OZELGRUP1") functionReturnValue = "SpecialGroup1";
                    if (RemoteColumnName == "OZELGRUP2") functionReturnValue = "SpecialGroup2";
                    if (RemoteColumnName == "OZELGRUP3") functionReturnValue = "SpecialGroup3";
                    if (RemoteColumnName == "OZELGRUP4") functionReturnValue = "SpecialGroup4";
                    if (RemoteColumnName == "OZELGRUP5") functionReturnValue = "SpecialGroup5";
                    if (RemoteColumnName == "OZELGRUP6") functionReturnValue = "SpecialGroup6";
                    if (RemoteColumnName == "OZELGRUP7") functionReturnValue = "SpecialGroup7";
                    if (RemoteColumnName == "OZELGRUP8") functionReturnValue = "SpecialGroup8";
                    if (RemoteColumnName == "OZELGRUP9") functionReturnValue = "SpecialGroup9";
                    if (RemoteColumnName == "OZELGRUP10") functionReturnValue = "SpecialGroup10";
                    break;
                // MAINSTOKID and SUBSTOKID both point at product rows, which gives the
                // MainProductID and SubProductID pair.
                case "GroupedProducts":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "MAINSTOKID") functionReturnValue = "MainProductID";
                    if (RemoteColumnName == "SUBSTOKID") functionReturnValue = "SubProductID";
                    if (RemoteColumnName == "BIRIMID") functionReturnValue = "UnitID";
                    if (RemoteColumnName == "MIKTAR") functionReturnValue = "Quantity";
                    if (RemoteColumnName == "FIYAT") functionReturnValue = "Price";
                    if (RemoteColumnName == "YUZDE") functionReturnValue = "PricePercent";
                    break;
                // Units lists no ID entry, so a remote ID column for this table yields "". Rows
                // are described here by ProductID, SequenceNo and UnitID.
                case "Units":
                    if (RemoteColumnName == "STOKID") functionReturnValue = "ProductID";
                    if (RemoteColumnName == "SIRANO") functionReturnValue = "SequenceNo";
                    if (RemoteColumnName == "BIRIMID") functionReturnValue = "UnitID";
                    if (RemoteColumnName == "KATSAYI") functionReturnValue = "Multiplier";
                    if (RemoteColumnName == "VARSAYILAN") functionReturnValue = "DefaultUnit";
                    break;
                // KOD_UZUNLUGU and MIKTAR_TUTAR_UZUNLUK contain underscores. They must arrive
                // spelled exactly that way to map to CodeLength and InfoLength.
                case "CodeFormats":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "TIPI") functionReturnValue = "CodeType";
                    if (RemoteColumnName == "ICERIK") functionReturnValue = "Content";
                    if (RemoteColumnName == "ONKOD") functionReturnValue = "StartCode";
                    if (RemoteColumnName == "KOD_UZUNLUGU") functionReturnValue = "CodeLength";
                    if (RemoteColumnName == "MIKTAR_TUTAR_UZUNLUK") functionReturnValue = "InfoLength";
                    if (RemoteColumnName == "ONDALIKHANE") functionReturnValue = "DecimalLength";
                    break;
                // Barcodes carries both ProductID and UnitID, so each barcode is tied to a product
                // and one of its units.
                case "Barcodes":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "STOKID") functionReturnValue = "ProductID";
                    if (RemoteColumnName == "BIRIMID") functionReturnValue = "UnitID";
                    if (RemoteColumnName == "BARKOD") functionReturnValue = "Barcode";
                    break;
                // DiscountGroup has no ID entry. Its rows are keyed here by ProductGroupID and
                // CustomerGroupID, plus five discount columns.
                case "DiscountGroup":
                    if (RemoteColumnName == "STOKGRUPID") functionReturnValue = "ProductGroupID";
                    if (RemoteColumnName == "CARIGRUPID") functionReturnValue = "CustomerGroupID";
                    if (RemoteColumnName == "ISKONTO1") functionReturnValue = "Discount1";
                    if (RemoteColumnName == "ISKONTO2") functionReturnValue = "Discount2";
                    if (RemoteColumnName == "ISKONTO3") functionReturnValue = "Discount3";
                    if (RemoteColumnName == "ISKONTO4") functionReturnValue = "Discount4";
                    if (RemoteColumnName == "ISKONTO5") functionReturnValue = "Discount5";
                    break;
                // Shares the ISKONTO1 to ISKONTO5 names with DiscountGroup and Prices. All three
                // cases map them to Discount1 to Discount5.
                case "DiscountProduct":
                    if (RemoteColumnName == "MATRISID") functionReturnValue = "MatrixID";
                    if (RemoteColumnName == "STOKID") functionReturnValue = "ProductID";
                    if (RemoteColumnName == "ISKONTO1") functionReturnValue = "Discount1";
                    if (RemoteColumnName == "ISKONTO2") functionReturnValue = "Discount2";
                    if (RemoteColumnName == "ISKONTO3") functionReturnValue = "Discount3";
                    if (RemoteColumnName == "ISKONTO4") functionReturnValue = "Discount4";
                    if (RemoteColumnName == "ISKONTO5") functionReturnValue = "Discount5";
                    break;
                // Prices has the longest list in this method. The same remote name can map
                // differently in another table: TIP is Type here but LookupType under Lookups, and
                // ADI is absent from this case entirely.
                case "Prices":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "BOLUMID") functionReturnValue = "PartID";
                    if (RemoteColumnName == "STOKID") functionReturnValue = "ProductID";
                    if (RemoteColumnName == "TIP") functionReturnValue = "Type";
                    if (RemoteColumnName == "ADIID") functionReturnValue = "NameID";
                    if (RemoteColumnName == "CARIID") functionReturnValue = "CustomerID";
                    if (RemoteColumnName == "GRUPID") functionReturnValue = "GroupID";
                    if (RemoteColumnName == "DEFFIYAT") functionReturnValue = "DefaultPrice";
                    if (RemoteColumnName == "URTFIYAT") functionReturnValue = "ProductionPrice";
                    if (RemoteColumnName == "BIRIMID") functionReturnValue = "UnitID";
                    if (RemoteColumnName == "FIYAT") functionReturnValue = "Price";
                    if (RemoteColumnName == "DOVIZID") functionReturnValue = "CurrencyID";
                    if (RemoteColumnName == "OTPLANID") functionReturnValue = "PaymentPlanID";
                    if (RemoteColumnName == "KDVDAHIL") functionReturnValue = "VatIncluded";
                    if (RemoteColumnName == "ILKTARIH") functionReturnValue = "StartDate";
                    if (RemoteColumnName == "SONTARIH") functionReturnValue = "FinishDate";
                    if (RemoteColumnName == "KASAFIYATNO") functionReturnValue = "PosPriceNumber";
                    if (RemoteColumnName == "SONGUNCELTAR") functionReturnValue = "UpdateDate";
                    if (RemoteColumnName == "ISKONTO1") functionReturnValue = "Discount1";
                    if (RemoteColumnName == "ISKONTO2") functionReturnValue = "Discount2";
                    if (RemoteColumnName == "ISKONTO3") functionReturnValue = "Discount3";
                    if (RemoteColumnName == "ISKONTO4") functionReturnValue = "Discount4";
                    if (RemoteColumnName == "ISKONTO5") functionReturnValue = "Discount5";
                    break;
                // Only ID, SEMBOL, ADI, ALTSEMBOL and ALTADI are mapped. Any other remote currency
                // column returns "".
                case "Currencies":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "SEMBOL") functionReturnValue = "Symbol";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "ALTSEMBOL") functionReturnValue = "SubSymbol";
                    if (RemoteColumnName == "ALTADI") functionReturnValue = "SubName";
                    break;
                // Customers maps OZELGRUP1 to OZELGRUP5 only. OZELGRUP6 and above, which Products
                // accepts, return "" for this table. OZELALAN1 is the single SpecialArea column
                // listed.
                case "Customers":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "KOD") functionReturnValue = "Code";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "ALIS_GRUPID") functionReturnValue = "BuyPriceGroupID";
                    if (RemoteColumnName == "SATIS_GRUPID") functionReturnValue = "SellPriceGroupID";
                    if (RemoteColumnName == "VERGIDAIRESI") functionReturnValue = "TaxOffice";
                    if (RemoteColumnName == "VERGINO") functionReturnValue = "TaxNumber";
                    if (RemoteColumnName == "ADRES1") functionReturnValue = "Address1";
                    if (RemoteColumnName == "ADRES2") functionReturnValue = "Address2";
                    if (RemoteColumnName == "ULKE") functionReturnValue = "Country";
                    if (RemoteColumnName == "SEHIR") functionReturnValue = "City";
                    if (RemoteColumnName == "ILCE") functionReturnValue = "County";
                    if (RemoteColumnName == "SEMT") functionReturnValue = "Part";
                    if (RemoteColumnName == "TELEFON1") functionReturnValue = "Phone1";
                    if (RemoteColumnName == "TELEFON2") functionReturnValue = "Phone2";
                    if (RemoteColumnName == "FAX") functionReturnValue = "Fax";
                    if (RemoteColumnName == "GSM") functionReturnValue = "GSM";
                    if (RemoteColumnName == "ISKONTO") functionReturnValue = "GeneralDiscount";
                    if (RemoteColumnName == "ACIK_HES_LIMIT") functionReturnValue = "LoanLimit";
                    if (RemoteColumnName == "ACIK_HES_LIMIT_TIPI") functionReturnValue = "LoanAction";
                    if (RemoteColumnName == "CEK_SENET_LIMIT") functionReturnValue = "CheckLimit";
                    if (RemoteColumnName == "CEK_SENET_LIMIT_TIPI") functionReturnValue = "CheckAction";
                    if (RemoteColumnName == "ALIS_OT_PLANID") functionReturnValue = "BuyPRPlanID";
                    if (RemoteColumnName == "SATIS_OT_PLANID") functionReturnValue = "SellPRPlanID";
                    if (RemoteColumnName == "YETKIKODID") functionReturnValue = "AuthCodeID";
                    if (RemoteColumnName == "VADEGUNSAYISI") functionReturnValue = "TermDays";
                    if (RemoteColumnName == "ISKMATRISID") functionReturnValue = "DiscountMatrixID";
                    if (RemoteColumnName == "OZELGRUP1") functionReturnValue = "SpecialGroup1";
                    if (RemoteColumnName == "OZELGRUP2") functionReturnValue = "SpecialGroup2";
                    if (RemoteColumnName == "OZELGRUP3") functionReturnValue = "SpecialGroup3";
                    if (RemoteColumnName == "OZELGRUP4") functionReturnValue = "SpecialGroup4";
                    if (RemoteColumnName == "OZELGRUP5") functionReturnValue = "SpecialGroup5";
                    if (RemoteColumnName == "EFATKULLAN") functionReturnValue = "EInvoice";
                    if (RemoteColumnName == "DOVIZID") functionReturnValue = "CurrencyID";
                    if (RemoteColumnName == "OZELALAN1") functionReturnValue = "SpecialArea1";
                    break;
                // Balances has no ID entry. KARTID maps to CustomerID, so balance rows are related
                // to customers through that column.
                case "Balances":
                    if (RemoteColumnName == "KARTID") functionReturnValue = "CustomerID";
                    if (RemoteColumnName == "DOVIZID") functionReturnValue = "CurrencyID";
                    if (RemoteColumnName == "BORC_TUTAR") functionReturnValue = "LoanTotal";
                    if (RemoteColumnName == "ALACAK_TUTAR") functionReturnValue = "CreditTotal";
                    break;
                // SIRANO maps to OrderNo here, whereas the Units case maps the same remote name to
                // SequenceNo.
                case "Routes":
                    if (RemoteColumnName == "SIRANO") functionReturnValue = "OrderNo";
                    if (RemoteColumnName == "PLASIYERID") functionReturnValue = "SellerID";
                    if (RemoteColumnName == "CARIID") functionReturnValue = "CustomerID";
                    if (RemoteColumnName == "ROTAID") functionReturnValue = "RouteID";
                    if (RemoteColumnName == "ZIYARETGUNU") functionReturnValue = "RouteDay";
                    break;
                // HESAPTIP maps to Type and BANKAADI to Name. The local names differ from a
                // literal reading of the remote ones, so look them up here rather than derive
                // them.
                case "Banks":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "HESAPTIP") functionReturnValue = "Type";
                    if (RemoteColumnName == "HESNO") functionReturnValue = "AccountNo";
                    if (RemoteColumnName == "DOVIZID") functionReturnValue = "CurrencyID";
                    if (RemoteColumnName == "BANKAADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "SUBEKODU") functionReturnValue = "BranchCode";
                    if (RemoteColumnName == "SUBEADI") functionReturnValue = "BranchName";
                    if (RemoteColumnName == "USEPOS") functionReturnValue = "UsingPos";
                    if (RemoteColumnName == "POSHESGUN") functionReturnValue = "PosAccountDay";
                    break;
                // BOLEN, TEVKIFORANI and TAHSILORANI map to Divisor, ArrestRate and RevenueRate
                // respectively.
                case "Arrests":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "BOLEN") functionReturnValue = "Divisor";
                    if (RemoteColumnName == "TEVKIFORANI") functionReturnValue = "ArrestRate";
                    if (RemoteColumnName == "TAHSILORANI") functionReturnValue = "RevenueRate";
                    break;
                case "Cashes":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "KOD") functionReturnValue = "Code";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "DOVIZID") functionReturnValue = "CurrencyID";
                    break;
                // The remote name PASWORD is matched exactly as written here. A remote column
                // spelled PASSWORD would return "".
                case "Users":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "USERNAME") functionReturnValue = "UserName";
                    if (RemoteColumnName == "NAMESURNAME") functionReturnValue = "NameSurname";
                    if (RemoteColumnName == "PASWORD") functionReturnValue = "Password";
                    if (RemoteColumnName == "ACCESS") functionReturnValue = "Access";
                    break;
                // IZAH maps to NameSurName here, with a capital N in Sur. The same remote name
                // maps to Information in the Lookups case.
                case "Sellers":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "IZAH") functionReturnValue = "NameSurName";
                    break;
                case "Stores":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "KOD") functionReturnValue = "Code";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    break;
                // Besides ID, KOD and ADI, PRPlans maps DURUM to State, TIP to Type and the three
                // AVG columns.
                case "PRPlans":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "DURUM") functionReturnValue = "State";
                    if (RemoteColumnName == "TIP") functionReturnValue = "Type";
                    if (RemoteColumnName == "KOD") functionReturnValue = "Code";
                    if (RemoteColumnName == "ADI") functionReturnValue = "Name";
                    if (RemoteColumnName == "AVGSTOK") functionReturnValue = "AvgProduct";
                    if (RemoteColumnName == "AVGHIZMET") functionReturnValue = "AvgService";
                    if (RemoteColumnName == "AVGVERGI") functionReturnValue = "AvgTax";
                    break;
                // OTPLANID maps to PRPlanID here, whereas Prices maps the same remote name to
                // PaymentPlanID.
                case "PRPlanDetails":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "OTPLANID") functionReturnValue = "PRPlanID";
                    if (RemoteColumnName == "TIP") functionReturnValue = "Type";
                    if (RemoteColumnName == "GUN") functionReturnValue = "Day";
                    if (RemoteColumnName == "MEBLAG") functionReturnValue = "Amount";
                    if (RemoteColumnName == "ORAN") functionReturnValue = "Rate";
                    break;
                // TIP maps to LookupType and IZAH to Information, so the local name depends on
                // which table is passed.
                case "Lookups":
                    if (RemoteColumnName == "ID") functionReturnValue = "ID";
                    if (RemoteColumnName == "TIP") functionReturnValue = "LookupType";
                    if (RemoteColumnName == "KOD") functionReturnValue = "Code";
                    if (RemoteColumnName == "IZAH") functionReturnValue = "Information";
                    break;
            }
            // This is the single exit point, so every path, including unknown tables and unmatched
            // columns, returns a string and never null.
            return functionReturnValue;
        }
        
        /// <summary>
        /// Builds an UPDATE command for the named local table. A new SqlCeCommand is created on
        /// every call and attached to the shared frmMain.DBConnection. The command is not disposed
        /// here, so it stays with the caller. For a table without a case, the returned command has
        /// a connection but no CommandText and no parameters.
        /// </summary>
        private SqlCeCommand GetTableUpdateCommand(string TableName) {
            SqlCeCommand Command = new SqlCeCommand();
            Command.Connection = frmMain.DBConnection;
            // Products is the only case. Any other TableName leaves the command without
            // CommandText.
            switch (TableName) {
                case "Products":
                    // The statement uses positional ? markers rather than named ones, so values
                    // are bound by position. The Parameters.Add calls below must keep the same
                    // order as the columns in the SET list, with ID last to fill the WHERE clause.
                    // Adding, removing or reordering a column means changing both the SQL text and
                    // the Add sequence together.
                    Command.CommandText =  "UPDATE Products  SET  ProductType = ?,  CardType = ?,  OwnerID = ?,  Code = ?,  Name = ?,  Vat = ?,  VatRetail = ?,  SerialInUse = ?,  WarrantyMonth = ?,  WarrantyStartType = ?,  SerialSpecialCode = ?,  AuthCodeID = ?,  UseGroupPrice = ?,  SpecialGroup1 = ?,  SpecialGroup2 = ?,  SpecialGroup3 = ?,  SpecialGroup4 = ?,  SpecialGroup5 = ?,  SpecialGroup6 = ?,  SpecialGroup7 = ?,  SpecialGroup8 = ?,  SpecialGroup9 = ?,  SpecialGroup10 = ? WHERE ID = ?";
                    Command.Parameters.Clear();
                    // The fourth argument of Add is the source column. When the command runs as a
                    // data adapter's update command, each row's value is read from the DataRow
                    // column of that name. ProductType, for instance, is read from the ProductType
                    // column. TinyInt with size 1 is used for the small type and flag fields.
                    Command.Parameters.Add("@ProductType", System.Data.SqlDbType.TinyInt, 1, "ProductType");
                    Command.Parameters.Add("@CardType", System.Data.SqlDbType.TinyInt, 1, "CardType");
                    // OwnerID and CardType are set by this UPDATE, but ColumnNameMappings gives
                    // them no remote source for Products. Their values must come from columns
                    // already present in the local row.
                    Command.Parameters.Add("@OwnerID", System.Data.SqlDbType.Int, 4, "OwnerID");
                    // The NVarChar sizes 100 for Code, 150 for Name and 5 for SerialSpecialCode
                    // set the parameter length in characters for these text values.
                    Command.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 100, "Code");
                    Command.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 150, "Name");
                    // Vat and VatRetail are sent as 8-byte Float values.
                    Command.Parameters.Add("@Vat", System.Data.SqlDbType.Float, 8, "Vat");
                    Command.Parameters.Add("@VatRetail", System.Data.SqlDbType.Float, 8, "VatRetail");
                    Command.Parameters.Add("@SerialInUse", System.Data.SqlDbType.TinyInt, 1, "SerialInUse");
                    Command.Parameters.Add("@WarrantyMonth", System.Data.SqlDbType.TinyInt, 1, "WarrantyMonth");
                    Command.Parameters.Add("@WarrantyStartType", System.Data.SqlDbType.TinyInt, 1, "WarrantyStartType");
                    // Follows WarrantyStartType, as the SET list does. The Add order here tracks
                    // the SQL text, not the order of the mapping above, where GRN_BASTIP comes
                    // before GRN_AY.
                    Command.Parameters.Add("@SerialSpecialCode", System.Data.SqlDbType.NVarChar, 5, "SerialSpecialCode");
                    Command.Parameters.Add("@AuthCodeID", System.Data.SqlDbType.Int, 4, "AuthCodeID");
                    Command.Parameters.Add("@UseGroupPrice", System.Data.SqlDbType.TinyInt, 1, "UseGroupPrice");
                    // SpecialGroup1 to SpecialGroup10 are Int parameters of size 4, added in
                    // numeric order to match SpecialGroup1 = ? through SpecialGroup10 = ? in the
                    // statement.
                    Command.Parameters.Add("@SpecialGroup1", System.Data.SqlDbType.Int, 4, "SpecialGroup1");
                    Command.Parameters.Add("@SpecialGroup2", System.Data.SqlDbType.Int, 4, "SpecialGroup2");
                    Command.Parameters.Add("@SpecialGroup3", System.Data.SqlDbType.Int, 4, "SpecialGroup3");
                    Command.Parameters.Add("@SpecialGroup4", System.Data.SqlDbType.Int, 4, "SpecialGroup4");
                    Command.Parameters.Add("@SpecialGroup5", System.Data.SqlDbType.Int, 4, "SpecialGroup5");
                    Command.Parameters.Add("@SpecialGroup6", System.Data.SqlDbType.Int, 4, "SpecialGroup6");
                    Command.Parameters.Add("@SpecialGroup7", System.Data.SqlDbType.Int, 4, "SpecialGroup7");
                    Command.Parameters.Add("@SpecialGroup8", System.Data.SqlDbType.Int, 4, "SpecialGroup8");
                    Command.Parameters.Add("@SpecialGroup9", System.Data.SqlDbType.Int, 4, "SpecialGroup9");
                    Command.Parameters.Add("@SpecialGroup10", System.Data.SqlDbType.Int, 4, "SpecialGroup10");
                    // Added last because ID fills the final ? in WHERE ID = ?. If it were not
                    // last, the row key would be bound to a SET column.
                    Command.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
                    break;
            }
        	// The command is returned without being prepared or executed. Running it, and
        	// disposing of it, is left to the caller.
        	return Command;
        }
    }
}
