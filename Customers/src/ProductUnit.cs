namespace Customers
{
    /// <summary>
    /// ProductUnit
    /// </summary>
    public class ProductUnit
    {
        /// <summary>
        /// Unit ID and code are set in the constructor; UnitID and UnitCode expose them without
        /// setters.
        /// </summary>
        private int intUnitID;
        private string strUnitCode;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public ProductUnit(int aUnitID, string aUnitCode)
        {
            intUnitID = aUnitID;
            strUnitCode = aUnitCode;
        }

        /// <summary>
        /// Unit ID
        /// </summary>
        public int UnitID
        {
            get { return intUnitID; }
        }

        /// <summary>
        /// Unit Code
        /// </summary>
        public string UnitCode
        {
            get { return strUnitCode; }
        }
    }
}
