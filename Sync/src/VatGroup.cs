/*
 * Keeps one set of running totals for a single VAT rate, all as doubles starting at zero except
 * the rate itself. Every property is a plain get and set over its field with no checks or
 * arithmetic, so callers compute and store every total themselves.
 */
namespace Sync
{
    public class VatGroup
    {
        double FVatRate = 0;
        double FStockTotal = 0;
        double FServiceTotal = 0;
        double FDetailDiscountTotal = 0;
        double FOperationDiscountTotal = 0;
        double FPreVatTotal = 0;
        double FVatTotal = 0;
        double FOriginalPreVat = 0;
        double FPreVatFrac = 0;
        double FOriginalVat = 0;
        double FVatFrac = 0;

        /// <summary>
        /// Only the rate is taken here; all totals stay at zero until a caller sets them.
        /// </summary>
        public VatGroup(double aVatRate)
        {
            FVatRate = aVatRate;
        }

        public double VatRate
        {
            get { return FVatRate; }
            // The rate can be changed after construction and is not checked against the stored
            // totals, so they can end up computed under a different rate.
            set { FVatRate = value; }
        }

        public double StockTotal
        {
            get { return FStockTotal; }
            set { FStockTotal = value; }
        }

        public double ServiceTotal
        {
            get { return FServiceTotal; }
            set { FServiceTotal = value; }
        }

        public double DetailDiscountTotal
        {
            get { return FDetailDiscountTotal; }
            set { FDetailDiscountTotal = value; }
        }

        public double OperationDiscountTotal
        {
            get { return FOperationDiscountTotal; }
            set { FOperationDiscountTotal = value; }
        }

        public double PreVatTotal
        {
            get { return FPreVatTotal; }
            set { FPreVatTotal = value; }
        }

        public double VatTotal
        {
            get { return FVatTotal; }
            set { FVatTotal = value; }
        }

        public double OriginalPreVat
        {
            get { return FOriginalPreVat; }
            set { FOriginalPreVat = value; }
        }

        public double PreVatFrac
        {
            get { return FPreVatFrac; }
            set { FPreVatFrac = value; }
        }
        public double OriginalVat
        {
            get { return FOriginalVat; }
            set { FOriginalVat = value; }
        }
        public double VatFrac
        {
            get { return FVatFrac; }
            set { FVatFrac = value; }
        }

    }
}
