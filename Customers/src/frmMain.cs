using System.Windows.Forms;
using System.Data.SqlServerCe;
using GalneNiaService;
using NorteBex;

namespace Customers
{
    /// <summary>
    /// Session state shared by the whole module through static fields, which are filled by
    /// CustomersForm.DoAction.
    /// </summary>
    public class frmMain
    {
        #region Fields

        public static BMServiceClient ByteWS;
        public static string WebServicePass;

        public static string ApplicationPath;
        public static SqlCeConnection DBConnection;
        public static SqlCeConnection CFGConnection;

        public static int ActiveUserID;
        public static int ActiveSellerID;

        /// <summary>
        /// Stays -1 until DoAction assigns it.
        /// </summary>
        public static int LocalCurrencyID = -1;

        /// <summary>
        /// Aktif kullanıcı TSTringList nesnesi.
        /// </summary>
        public static TStringList RulesList;

        /// <summary>
        /// User 1 is granted every rule except rule 6. Any other user needs the RulesList entry
        /// "userID-section-rule" to be "1". For example, user 7, section 3, rule 2 is looked up as
        /// "7-3-2". RulesList must be set before this is called.
        /// </summary>
        public static bool CheckSection(int SectionID, int RuleID)
        {
            // Sunucuda login olan "byte" appsource kullanıcısı, yetkisiz işlemi boş geçirebilmek için root userID'si 1 olarak set edilmiştir.
            if (ActiveUserID == 1)
            {
                // yönetici kullanıcı olduğu için true

                // Yönetici kullanıcı "Kullanıcı Sil" işlevini de kullanamaz.
                if (RuleID == 6)
                    return false;
                else
                    return true;

            }
            else
                return (RulesList.Values(ActiveUserID.ToString() + "-" + SectionID.ToString() + "-" + RuleID.ToString()) == "1");
        }

        public static string ActiveUserAccess;

        public static bool WinCE;
        public static bool WinMobile;
        public static bool isPreviewMode;

        // Setup.SetupForm.DoAction fills these for the Setup plug-in.
        public static string DNCode;
        public static string WSVersion;
        public static string DBVersion;
        public static bool WebServiceEnabled;
        public static bool BatteryProtectionEnabled;
        public static string LocalCurrencySymbol;

        /// <summary>
        /// What a plug-in form leaves for its DoAction to return, for example "ConnectionOK" after
        /// a successful communication setup.
        /// </summary>
        public static string ResultCode = "";

        // Sync.SyncForm.DoAction fills these for the Sync plug-in.
        public static string ActiveSellerName;
        /// <summary>
        /// The licensed modules, one bit per module (BitHelper.BitIsSet).
        /// </summary>
        public static long ModuleInfo;

        #endregion
    }

}
