namespace Customers
{
    /// <summary>
    /// Process Priority Plan
    /// </summary>
    public class OperationPRPlan
    {
        /// <summary>
        /// Plan ID and name are assigned once in the constructor and exposed read-only through
        /// PRPlanID and PRPlanName.
        /// </summary>
        private int intPRPlanID;
        private string strPRPlanName;

        /// <summary>
        /// Constuctor
        /// </summary>
        public OperationPRPlan(int aPRPlanID, string aPRPlanName)
        {
            intPRPlanID = aPRPlanID;
            strPRPlanName = aPRPlanName;
        }

        /// <summary>
        /// PRPlanID
        /// </summary>
        public int PRPlanID
        {
            get { return intPRPlanID; }
        }

        /// <summary>
        /// PRPlanName
        /// </summary>
        public string PRPlanName
        {
            get { return strPRPlanName; }
        }
    }
}
