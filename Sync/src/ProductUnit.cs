/*
 * Pairs a unit ID with its unit code string; both are set in the constructor and exposed
 * read-only.
 */
namespace Sync
{
    public class ProductUnit
    {
        private int intUnitID;
        private string strUnitCode;
        public ProductUnit(int aUnitID, string aUnitCode)
        {
            intUnitID = aUnitID;
            strUnitCode = aUnitCode;
        }

        public int UnitID
        {
            get { return intUnitID; }
        }

        public string UnitCode
        {
            get { return strUnitCode; }
        }
    }
}
