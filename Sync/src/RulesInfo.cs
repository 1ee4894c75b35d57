/*
 * Turns a RuleSections value into the Turkish label shown for that section of rules. The mapping
 * is a single switch, so adding a section to the enumeration also needs a matching case here, or
 * the new section gets an empty label. The class is static and holds no state.
 */
namespace Sync
{
    public static class RulesInfo
    {
        /// <summary>
        /// Each listed case sets one label and breaks, so no case falls through into another; the
        /// order of the cases does not affect the result.
        /// </summary>
        public static string getName(RuleSections opType)
        {
            // Starts empty so that any RuleSections value without a case, including one added
            // later, returns "" rather than throwing.
            string Result = "";
            switch (opType)
            {
                case RuleSections.rsStockInventory: Result = "Stok Sayım"; break;
                case RuleSections.rsStockAccept: Result = "Araç Kabul"; break;
                case RuleSections.rsStockReturn: Result = "Araç İade"; break;
                case RuleSections.rsPurchaseOrder: Result = "Alış Siparişi"; break;
                case RuleSections.rsSalesOrder: Result = "Satış Siparişi"; break;
                case RuleSections.rsPurchaseInvoice: Result = "Alış Faturası"; break;
                case RuleSections.rsSalesInvoice: Result = "Satış Faturası"; break;
                case RuleSections.rsPurchaseInvoiceReturn: Result = "Alış İade Faturası"; break;
                case RuleSections.rsSalesInvoiceReturn: Result = "Satış İade Faturası"; break;
                case RuleSections.rsRetailInvoice: Result = "Perakende Fatura"; break;
                case RuleSections.rsPurchaseWayBill: Result = "Alış İrsaliyesi"; break;
                case RuleSections.rsSalesWayBill: Result = "Satış İrsaliyesi"; break;
                case RuleSections.rsPurchaseWayBillReturn: Result = "Alış İade İrsaliyesi"; break;
                case RuleSections.rsSalesWayBillReturn: Result = "Satış İade İrsaliyesi"; break;
                case RuleSections.rsPayment: Result = "Ödeme"; break;
                case RuleSections.rsRevenue: Result = "Tahsilat"; break;
                case RuleSections.rsStoreTransfer: Result = "Depo Nakil"; break;
                case RuleSections.rsCustomers: Result = "Cari"; break;
                case RuleSections.rsProducts: Result = "Stok"; break;
                case RuleSections.rsReports: Result = "Rapor"; break;
                case RuleSections.rsArrestedSalesInvoice: Result = "Tevkifatlı Satış Faturası"; break;
                case RuleSections.rsArrestedPurchaseInvoice: Result = "Tevkifatlı Alış Farurası"; break;
                case RuleSections.rsPurchase: Result = "Alım"; break;
                case RuleSections.rsShipping: Result = "Sevkiyat"; break;
                case RuleSections.rsGPS: Result = "Araç Takip"; break;
            }
            return Result;
        }
    }
}
