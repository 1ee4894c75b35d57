/*
 * Holds a user name and password exactly as given to the constructor; neither can be changed after
 * construction.
 */
namespace Sync
{
    public class MobileUser
    {
        private string strUserName;
        private string strUserPassword;

        public MobileUser(string aUserName, string aUserPassword)
        {
            strUserName = aUserName;
            strUserPassword = aUserPassword;
        }

        public string UserName
        {
            get { return strUserName; }
        }

        public string UserPassword
        {
            get { return strUserPassword; }
        }
    }
}
