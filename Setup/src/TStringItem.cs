/*
 * Pairs a string with an arbitrary object so the two travel together as one item.
 */
namespace Setup {
    using System;
    using System.Windows.Forms;

    #region TStringItem

    internal class TStringItem {
        public String FString;
        /// <summary>
        /// Any object or null; the constructor stores the reference as given.
        /// </summary>
        public object FObject;

        public TStringItem( String AString, Object AObject ) {
            FString = AString;
            FObject = AObject;
        }
    }

    #endregion
}
