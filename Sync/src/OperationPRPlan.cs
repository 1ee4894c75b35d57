/*
 * Holds a plan ID and its name, set once by the constructor and exposed only through read-only
 * properties.
 */
namespace Sync
{
    public class OperationPRPlan
    {
        private int intPRPlanID;
        private string strPRPlanName;
        public OperationPRPlan(int aPRPlanID, string aPRPlanName)
        {
            intPRPlanID = aPRPlanID;
            strPRPlanName = aPRPlanName;
        }

        public int PRPlanID
        {
            get { return intPRPlanID; }
        }

        public string PRPlanName
        {
            get { return strPRPlanName; }
        }
    }
}
