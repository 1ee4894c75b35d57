using System;
using System.Globalization;
using System.Windows.Forms;


namespace LorreRex.CF
{
    /// <summary>
    /// TextBox that accepts a number only: digits, the decimal and group separators and the
    /// negative sign. AllowSpace lets a space through as well; AllowText turns the filter off.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private bool allowSpace;
        private bool allowText;

        public bool AllowSpace
        {
            get { return allowSpace; }
            set { allowSpace = value; }
        }

        public bool AllowText
        {
            get { return allowText; }
            set { allowText = value; }
        }

        /// <summary>
        /// The text as a number; zero when it holds none.
        /// </summary>
        public decimal DecimalValue
        {
            get
            {
                decimal value;
                if (Decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                    return value;
                return 0;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (allowText || e.Handled)
                return;

            NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
            string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar) || e.KeyChar == '\b')
            {
            }
            else if (keyInput == numberFormat.NumberDecimalSeparator || keyInput == numberFormat.NumberGroupSeparator || keyInput == numberFormat.NegativeSign)
            {
            }
            else if (allowSpace && e.KeyChar == ' ')
            {
            }
            else
            {
                e.Handled = true;
            }
        }
    }

}
