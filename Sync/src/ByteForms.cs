/*
 * Declares the shared enumerations and one delegate type used by the synchronization code; it
 * holds no behavior, only the integer values that other code stores, compares and casts. Several
 * enums use byte as their underlying type, so their values fit in a single byte. OperationType and
 * RuleSections use spaced numbering, and part of their ranges line up. Where a "none" member is
 * not zero, the default value of that enum is a different member.
 */
using System;
using NorteBex;

namespace Sync
{ 
    #region ENUMS
    /// <summary>
    /// Each member is 10 above the one before, giving opStockInventory 10 through opReports 200,
    /// then 210, 220 and opPurchase 230. opShippingBuy and opGPS step by only 5: opShippingSell is
    /// 240, opShippingBuy 245 and opGPS 250. The chain then resumes at opStockIn 260 and runs up to
    /// opPriceMonitor 300.
    /// </summary>
    public enum OperationType
    {
        opStockInventory = 10,
        opStockAccept = opStockInventory + 10,
        opStockReturn = opStockAccept + 10,
        opPurchaseOrder = opStockReturn + 10,
        opSalesOrder = opPurchaseOrder + 10,
        opPurchaseInvoice = opSalesOrder + 10,
        opSalesInvoice = opPurchaseInvoice + 10,
        opPurchaseInvoiceReturn = opSalesInvoice + 10,
        opSalesInvoiceReturn = opPurchaseInvoiceReturn + 10,
        opRetailInvoice = opSalesInvoiceReturn + 10,
        opPurchaseWayBill = opRetailInvoice + 10,
        opSalesWayBill = opPurchaseWayBill + 10,
        opPurchaseWayBillReturn = opSalesWayBill + 10,
        opSalesWayBillReturn = opPurchaseWayBillReturn + 10,
        opPayment = opSalesWayBillReturn + 10,
        opRevenue = opPayment + 10,
        opStoreTransfer = opRevenue + 10,
        opCustomers = opStoreTransfer + 10,
        opProducts = opCustomers + 10,
        opReports = opProducts + 10,
        opArrestedSalesInvoice = opReports + 10,
        opArrestedPurchaseInvoice = opArrestedSalesInvoice + 10,
        opPurchase = opArrestedPurchaseInvoice + 10,
        opShippingSell = opPurchase + 10,
        opShippingBuy = opShippingSell + 5,
        opGPS = opShippingBuy + 5,
        opStockIn = opGPS + 10,
        opStockOut = opStockIn + 10,
        opPurchaseConsignedWayBill = opStockOut + 10,
        opSalesConsignedWayBill = opPurchaseConsignedWayBill + 10,
        opPriceMonitor = opSalesConsignedWayBill + 10
    }

    public enum SetupType : byte
    {
        stImportExport = 0,
        stProgram = 1,
        stMaster = 2,
        stPrinter = 3
    }

    public enum StockProcessType : byte
    {
        sptNone = 0,
        sptProductIn = 1,
        sprProductOut = 2
    }

    public enum CardType
    {
        ctNone = 0,
        ctProduct = 1,
        ctCustomer = 2
    }

    public enum ProductType : byte
    {
        ptStock = 0,
        ptService = 1
    }

    public enum CurrentDetailType : byte
    {
        cdNone = 0,
        cdCashRevenue = 1,
        cdCreditCardRevenue = 2,
        cdBankCheckRevenue = 3,
        cdVoucherRevenue = 4
    }

    public enum CurrentProcessType : byte
    {
        cptNone = 0,
        cptLoan = 1,
        cprCredit = 2
    }

    /// <summary>
    /// ptNone is 4 rather than 0, so a default or zero-initialized PaymentType reads as ptOpen, not
    /// ptNone.
    /// </summary>
    public enum PaymentType : byte
    {
        ptOpen = 0,
        ptCash = 1,
        ptCreditCard = 2,
        ptMultiple = 3,
        ptNone = 4
    }

    public enum OperationSynchronizationType : byte
    {
        ostNotSynchronized = 0,
        ostSynchronized = 1
    }

    /// <summary>
    /// Values are plain ints from 0 to 5 with no gaps, so any int outside that range casts without
    /// error but matches no member.
    /// </summary>
    public enum SynchronizationType
    {
        stSynchronizeTerminal = 0,
        stSynchronizeServer = 1,
        stResetTerminal = 2,
        stLoadOrderSell = 3,
        stLoadOrderBuy = 4,
        stDownloadDB = 5
    }

    public enum FieldType
    {
        ftNone = 0,
        ftStatic = 1,
        ftDynamic = 2
    }

    /// <summary>
    /// stNone is 4, so the default SerialTypes value is stIn.
    /// </summary>
    public enum SerialTypes
    {
        stIn = 0,
        stOut = 1,
        stSalesReturn = 2,
        stPurchaseReturn = 3,
        stNone = 4
    };

    /// <summary>
    /// The numbers are not contiguous, so a loop or range check over 1 to 28 would pass through
    /// many values with no named member.
    /// </summary>
    public enum AdapterType : int
    {
        Other = 1,
        Ethernet = 6,
        TokenRing = 9,
        FDDI = 15,
        PPP = 23,
        Loopback = 24,
        SLIP = 28,
    };

    /// <summary>
    /// Values are implicit: rsNone is 0, rsInsert 1 and rsUpdate 2, so a default RecordState is
    /// rsNone.
    /// </summary>
    public enum RecordState
    {
        rsNone,
        rsInsert,
        rsUpdate
    };

    /// <summary>
    /// Members count up from 1, so rtSee is 1 and rtPassword is 7, and a zero RuleTypes value
    /// matches no member.
    /// </summary>
    public enum RuleTypes
    {
        rtSee = 1,
        rtNew = rtSee + 1,
        rtDelete = rtNew + 1,
        rtEdit = rtDelete + 1,
        rtPrint = rtEdit + 1,
        rtAskPassword = rtPrint + 1,
        rtPassword = rtAskPassword + 1
    }

    /// <summary>
    /// Sections 10 through 200 carry the same numbers as the matching OperationType members; for
    /// example, rsRetailInvoice and opRetailInvoice are both 100. From the arrested invoices on,
    /// the two numberings part: rsArrestedSalesInvoice is 510 against opArrestedSalesInvoice at
    /// 210, and rsShippingSell is 544 against 240.
    /// </summary>
    public enum RuleSections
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
        rsShippingSell = 544,
        rsShippingBuy = 545,
        rsGPS = 550,
        rsStockIn = 560,
        rsStockOut = 570
    }

    /// <summary>
    /// atRigt is 0, so a default AlignmentType is right alignment.
    /// </summary>
    public enum AlignmentType
    {
        atRigt = 0,
        atLeft = 1,
        atCenter = 2,
        atJustify = 3
    }

    public enum TDuplicates
    {
        Ignore = 0,
        Accept = 1,
        Error = 2
    }

    /// <summary>
    /// The callback receives the list and two positions rather than two items, so an implementation
    /// reads the entries out of AList itself.
    /// </summary>
    public delegate int TStringListSortCompare(TStringList AList, int AIndex1, int AIndex2);

    /// <summary>
    /// Each member is a distinct bit, so they combine and test independently; for example,
    /// Delimiter | NameValueSeparator is 5.
    /// </summary>
    [Flags]
    internal enum TStringsDefined
    {
        Delimiter = 1,
        QuoteChar = 2,
        NameValueSeparator = 4
    }

    #endregion
}
