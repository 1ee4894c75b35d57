using System;

namespace NorteBex
{
    /// <summary>
    /// A currency in the currency-input combo: Name is shown, Id is the value.
    /// </summary>
    public class CurrencyItem
    {
        private int _Id;
        private string _Name;

        public CurrencyItem(int Id, string Name)
        {
            _Id = Id;
            _Name = Name;
        }

        public int Id
        {
            get { return _Id; }
        }

        public string Name
        {
            get { return _Name; }
        }
    }
}
