using System;
using Sync;

namespace Customers
{
    /// <summary>
    /// Rapor Elemanı
    /// </summary>
    public class ReportItem
    {
        private string strInfo;
        private string strTotal;
        private string strCurrency;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public ReportItem(string aInfo, string aTotal, string aCurrency)
        {
            strInfo = aInfo;
            strTotal = aTotal;
            strCurrency = aCurrency;
        }

        /// <summary>
        /// Bilgi
        /// </summary>
        public string Info
        {
            get { return strInfo; }
        }

        /// <summary>
        /// Toplam
        /// </summary>
        public string Total
        {
            get { return strTotal; }
        }

        /// <summary>
        /// Para Birimi
        /// </summary>
        public string Currency
        {
            get { return strCurrency; }
        }
    }

    /// <summary>
    /// Report Field
    /// </summary>
    public class ReportField
    {
        /// <summary>
        /// Column Index
        /// </summary>
        public int ColumnIndex = 0;
        /// <summary>
        /// Row Index
        /// </summary>
        public int RowIndex = 0;
        /// <summary>
        /// Length
        /// </summary>
        public int Length = 0;
        /// <summary>
        /// PrintField Type
        /// </summary>
        public FieldType FT = FieldType.ftNone;
        /// <summary>
        /// Static Text
        /// </summary>
        public string StaticText = "";
        /// <summary>
        /// Print Exception for only Dynamic Text
        /// </summary>
        public string DynamicText = "";
        /// <summary>
        /// Alignment Type
        /// </summary>
        public AlignmentType AL = AlignmentType.atRigt;
        /// <summary>
        /// Selected Field for use
        /// </summary>
        public bool Selected = false;
    }
}
