using System;

namespace NorteBex
{
    /// <summary>
    /// A store in the store combo: StoreName is shown, StoreID is the value.
    /// </summary>
    public class clStore
    {
        private int _StoreID;
        private string _StoreName;

        public clStore(int StoreID, string StoreName)
        {
            _StoreID = StoreID;
            _StoreName = StoreName;
        }

        public int StoreID
        {
            get { return _StoreID; }
        }

        public string StoreName
        {
            get { return _StoreName; }
        }
    }
}
