namespace Customers
{
    /// <summary>
    /// Summary description for MobileUsers.
    /// </summary>
    public class MobileUser
    {
        /// <summary>
        /// The name and password are stored exactly as passed in, and UserPassword returns the
        /// password unchanged.
        /// </summary>
        private string strUserName;
        private string strUserPassword;

        /// <summary>
        /// Yapıcı
        /// </summary>
        public MobileUser(string aUserName, string aUserPassword)
        {
            strUserName = aUserName;
            strUserPassword = aUserPassword;
        }

        /// <summary>
        /// User Name
        /// </summary>
        public string UserName
        {
            get { return strUserName; }
        }

        /// <summary>
        /// User Password
        /// </summary>
        public string UserPassword
        {
            get { return strUserPassword; }
        }
    }
}
