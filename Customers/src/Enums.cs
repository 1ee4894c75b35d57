/*
 * Enumerations shared by the Customers code for stock and current-account entries, document and
 * permission codes, synchronization and record state, setup pages, text alignment, serial
 * directions, field kinds and card kinds. Most have explicit values, so code that reads stored
 * numbers depends on the values staying as they are. The byte-backed enums keep every value within
 * 0–255.
 */
namespace Customers
{
    /// <summary>
    /// Direction of a stock movement; 0 means none.
    /// </summary>
    public enum StockProcessType : byte
    {
        sptNone = 0,
        sptProductIn = 1,
        sprProductOut = 2,
    }

    /// <summary>
    /// Kind of revenue entry in a current-account detail, split by how the money came in.
    /// </summary>
    public enum CurrentDetailType : byte
    {
        cdNone = 0,
        cdCashRevenue = 1,
        cdCreditCardRevenue = 2,
        cdBankCheckRevenue = 3,
        cdVoucherRevenue = 4,
    }

    /// <summary>
    /// Kind of current-account movement; 0 means none.
    /// </summary>
    public enum CurrentProcessType : byte
    {
        cptNone = 0,
        cptLoan = 1,
        cprCredit = 2,
    }

    /// <summary>
    /// Tells whether a product is stocked goods (0) or a service (1).
    /// </summary>
    public enum  ProductType : byte
    {
        ptStock = 0,
        ptService = 1,
    }

    /// <summary>
    /// Has no explicit values, so Ignore is 0, Accept is 1 and Error is 2.
    /// </summary>
    public enum TDuplicates { Ignore, Accept, Error }

    /// <summary>
    /// Document and module codes in steps of ten. From 10 to 200 they match the RuleSections
    /// numbers.
    /// </summary>
    public enum OperationType : int
    {
        opStockInventory = 10,
        opStockAccept = 20,
        opStockReturn = 30,
        opPurchaseOrder = 40,
        opSalesOrder = 50,
        opPurchaseInvoice = 60,
        opSalesInvoice = 70,
        opPurchaseInvoiceReturn = 80,
        opSalesInvoiceReturn = 90,
        opRetailInvoice = 100,
        opPurchaseWayBill = 110,
        opSalesWayBill = 120,
        opPurchaseWayBillReturn = 130,
        opSalesWayBillReturn = 140,
        opPayment = 150,
        opRevenue = 160,
        opStoreTransfer = 170,
        opCustomers = 180,
        opProducts = 190,
        opReports = 200,
        /// <summary>
        /// From here on the matching RuleSections member is 300 higher, as in 210 against 510 and
        /// 270 against 570.
        /// </summary>
        opArrestedSalesInvoice = 210,
        opArrestedPurchaseInvoice = 220,
        opPurchase = 230,
        opShipping = 240,
        opGPS = 250,
        opStockIn = 260,
        opStockOut = 270,
        opPurchaseConsignedWayBill = 280,
        opSalesConsignedWayBill = 290,
    }

    public enum PaymentType : byte
    {
        ptOpen = 0,
        ptCash = 1,
        ptCreditCard = 2,
        ptMultiple = 3,
        ptNone = 4,
    }
    
    /// <summary>
    /// Permission kinds that are checked against a RuleSections value.
    /// </summary>
    public enum RuleTypes : int
    {
        rtSee = 1,
        rtNew = 2,
        rtDelete = 3,
        rtEdit = 4,
        rtPrint = 5,
        rtAskPassword = 6,
        rtPassword = 7,
    }

    /// <summary>
    /// Uses the OperationType numbers for document sections. Values from 300 up cover
    /// synchronization, setup and program functions that have no document.
    /// </summary>
    public enum RuleSections : int
    {
        rsAll = 0,
        rsStockInventory = 10,
        rsStockAccept = 20,
        rsStockReturn = 30,
        rsPurchaseOrder = 40,
        rsSalesOrder = 50,
        rsPurchaseInvoice = 60,
        rsSalesInvoice = 70,
        rsPurchaseInvoiceReturn = 80,
        rsSalesInvoiceReturn = 90,
        rsRetailInvoice = 100,
        rsPurchaseWayBill = 110,
        rsSalesWayBill = 120,
        rsPurchaseWayBillReturn = 130,
        rsSalesWayBillReturn = 140,
        rsPayment = 150,
        rsRevenue = 160,
        rsStoreTransfer = 170,
        rsCustomers = 180,
        rsProducts = 190,
        rsReports = 200,
        rsSynchronizeTerminal = 300,
        rsSynchronizeServer = 310,
        rsCurrencyInput = 320,
        rsEmptyTerminal = 330,
        rsCommunicationSetup = 400,
        rsProgramSetup = 410,
        rsModuleSetup = 420,
        rsPrintSetup = 430,
        rsExitToWindows = 500,
        rsArrestedSalesInvoice = 510,
        rsArrestedPurchaseInvoice = 520,
        rsPurchase = 530,
        rsShipping = 540,
        rsGPS = 550,
        rsStockIn = 560,
        rsStockOut = 570,
    }

    public enum OperationSynchronizationType : byte
    {
        ostNotSynchronized = 0,
        ostSynchronized = 1,
    }

    public enum SetupType : byte
    {
        stImportExport = 0,
        stProgram = 1,
        stMaster = 2,
        stPrinter = 3,
    }

    /// <summary>
    /// Whether a record is new (rsInsert) or changed (rsUpdate).
    /// </summary>
    public enum RecordState : int
    {
        rsNone = 0,
        rsInsert = 1,
        rsUpdate = 2,
    }

    /// <summary>
    /// Values 0 and 1 are the Alignment values that SmartDevicePrintEngine.WriteToLogicalPage
    /// accepts, and 2 is not.
    /// </summary>
    public enum AlignmentType : int
    {
        atRigt = 0,
        atLeft = 1,
        atCenter = 2,
    }

    public enum SerialTypes : int
    {
        stIn = 0,
        stOut = 1,
        stSalesReturn = 2,
        stPurchaseReturn = 3,
        stNone = 4,
    }

    /// <summary>
    /// Whether a field holds fixed (ftStatic) or computed (ftDynamic) content.
    /// </summary>
    public enum FieldType : int
    {
        ftNone = 0,
        ftStatic = 1,
        ftDynamic = 2,
    }

    public enum CardType : int
    {
        ctNone = 0,
        ctProduct = 1,
        ctCustomer = 2,
    }
}
