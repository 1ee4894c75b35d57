using System.Data.SqlServerCe;

namespace Sync
{
    /// <summary>
    /// Holds three display strings, including the total, which is kept as text rather than as a
    /// number.
    /// </summary>
    public class ReportItem
    {

        private string strInfo;
        private string strTotal;
        private string strCurrency;

        public string Info
        {
            get { return strInfo; }
        }
        public string Total
        {
            get { return strTotal; }
        }
        public string Currency
        {
            get { return strCurrency; }
        }



        /// <summary>
        /// All three values come only through this constructor; the properties have no setters, so
        /// an item cannot change afterwards.
        /// </summary>
        public ReportItem(string aInfo, string aTotal, string aCurrency)
        {
            strInfo = aInfo;
            strTotal = aTotal;
            strCurrency = aCurrency;
        }
    }
}
