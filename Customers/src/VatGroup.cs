namespace Customers
{
    /// <summary>
    /// class VatGroup
    /// </summary>
    public class VatGroup
    {
        /// <summary>
        /// One accumulator per VAT rate. Every amount starts at zero and has a public setter, so
        /// callers add their sums into it.
        /// </summary>
        private double FVatRate = 0;
        /// <summary>
        /// Values are double, so totals built from many amounts can carry binary rounding error.
        /// </summary>
        private double FStockTotal = 0;
        private double FServiceTotal = 0;
        private double FDetailDiscountTotal = 0;
        private double FOperationDiscountTotal = 0;
        private double FPreVatTotal = 0;
        private double FVatTotal = 0;
        /// <summary>
        /// The Original and Frac pairs sit beside PreVatTotal and VatTotal, but nothing here keeps
        /// them consistent with each other.
        /// </summary>
        private double FOriginalPreVat = 0;
        private double FPreVatFrac = 0;
        private double FOriginalVat = 0;
        private double FVatFrac = 0;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public VatGroup(double aVatRate)
        {
            // Only the rate is set; all totals stay zero until callers assign them.
            FVatRate = aVatRate;
        }

        /// <summary>
        /// Vat Rate
        /// </summary>
        public double VatRate
        {
            get { return FVatRate; }
            // The rate can change after totals are filled in, and nothing in this class recomputes
            // them.
            set { FVatRate = value; }
        }

        /// <summary>
        /// Stock Total
        /// </summary>
        public double StockTotal
        {
            get { return FStockTotal; }
            set { FStockTotal = value; }
        }

        /// <summary>
        /// Service Total
        /// </summary>
        public double ServiceTotal
        {
            get { return FServiceTotal; }
            set { FServiceTotal = value; }
        }

        /// <summary>
        /// Detail Discount Total
        /// </summary>
        public double DetailDiscountTotal
        {
            get { return FDetailDiscountTotal; }
            set { FDetailDiscountTotal = value; }
        }

        /// <summary>
        /// Operation Discount Total
        /// </summary>
        public double OperationDiscountTotal
        {
            get { return FOperationDiscountTotal; }
            set { FOperationDiscountTotal = value; }
        }

        /// <summary>
        /// Vat Içermeyen Ara Toplam
        /// </summary>
        public double PreVatTotal
        {
            get { return FPreVatTotal; }
            set { FPreVatTotal = value; }
        }

        /// <summary>
        /// Vat Toplamı
        /// </summary>
        public double VatTotal
        {
            get { return FVatTotal; }
            set { FVatTotal = value; }
        }

        /// <summary>
        /// Original Pre Vat
        /// </summary>
        public double OriginalPreVat
        {
            get { return FOriginalPreVat; }
            set { FOriginalPreVat = value; }
        }

        /// <summary>
        /// Round Up Value
        /// </summary>
        public double PreVatFrac
        {
            get { return FPreVatFrac; }
            set { FPreVatFrac = value; }
        }

        /// <summary>
        /// Original Vat
        /// </summary>
        public double OriginalVat
        {
            get { return FOriginalVat; }
            set { FOriginalVat = value; }
        }

        /// <summary>
        /// Round Up Value
        /// </summary>
        public double VatFrac
        {
            get { return FVatFrac; }
            set { FVatFrac = value; }
        }
    }
}
