using System.Windows.Forms;
using System.Data.SqlServerCe;
using Sync;
using frmMain = Customers.frmMain;

namespace Setup
{
    public class SetupForm
    {
        #region Fields

        /// <summary>
        /// Copies the caller's session into frmMain's static fields and shows the setup page of the
        /// given mode (0 İletişim, 1 Program, 2 Fiş, 3 Yazıcı Ayarları). Returns what the form leaves
        /// in frmMain.ResultCode: "ConnectionOK" after a successful communication setup, else "".
        /// The form creates frmMain.ByteWS itself from the address typed into it.
        /// </summary>
        public string DoAction(int mode, string ApplicationPath, string ActiveUserAccess, string DNCode, string WSVersion, string DBVersion, bool WinCE, bool WinMobile, bool TestMode, bool WebServiceEnabled, bool BatteryProtectionEnabled, int LocalCurrencyID, string LocalCurrencySymbol, int ActiveUserID, SqlCeConnection DBConnection, SqlCeConnection CFGConnection)
        {
            // ApplicationPath Bilgisi set ediliyor.
            frmMain.ApplicationPath = ApplicationPath;
            // ActiveUserAccess Bilgisi set ediliyor.
            frmMain.ActiveUserAccess = ActiveUserAccess;
            // Terminal kodu, web servis ve data sürümleri set ediliyor.
            frmMain.DNCode = DNCode;
            frmMain.WSVersion = WSVersion;
            frmMain.DBVersion = DBVersion;
            // WindowsCE? / WindowsMobile? Bilgisi set ediliyor.
            frmMain.WinCE = WinCE;
            frmMain.WinMobile = WinMobile;
            frmMain.WebServiceEnabled = WebServiceEnabled;
            frmMain.BatteryProtectionEnabled = BatteryProtectionEnabled;
            // Yerel para birimi set ediliyor.
            frmMain.LocalCurrencyID = LocalCurrencyID;
            frmMain.LocalCurrencySymbol = LocalCurrencySymbol;
            // ActiveUserID Bilgisi set ediliyor.
            frmMain.ActiveUserID = ActiveUserID;

            // ana DB Connection set ediliyor.
            frmMain.DBConnection = DBConnection;
            // konfigurasyon DB Connection set ediliyor.
            frmMain.CFGConnection = CFGConnection;

            // The holder outlives this call (the plug-in stays loaded), so an earlier result is
            // cleared before the form runs.
            frmMain.ResultCode = "";

            // kendi formumuz oluşturuluyor.
            frmSetup mForm = new frmSetup();
            mForm.stType = (SetupType)mode;
            // Mono gives the page panel that Load shows a window above its older siblings, which
            // would hide the Sakla/Vazgeç buttons; they are raised again once the page is loaded.
            // Mono also validates every child control when a form closes, those of the hidden
            // pages too (.NET validates only the active one), and the numbering page's Validating
            // handlers need that page loaded; so the pages not shown do not cause validation.
            mForm.Load += delegate
            {
                mForm.Controls["btnCancel"].BringToFront();
                mForm.Controls["btnSave"].BringToFront();
                for (int i = 1; i <= 4; i++)
                    if (i != mode + 1)
                        NoValidation(mForm.Controls["plConfigurationPage" + i]);
            };
            // Blocks until the form closes.
            mForm.ShowDialog();
            mForm.Dispose();

            return frmMain.ResultCode;
        }

        private static void NoValidation(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                c.CausesValidation = false;
                NoValidation(c);
            }
        }

        #endregion

    }
}
