using System.Windows.Forms;
using System.Data.SqlServerCe;
using Customers;
using GalneNiaService;
using frmMain = Customers.frmMain;

namespace Sync
{
    public class SyncForm
    {
        #region Fields

        /// <summary>
        /// Copies the caller's session into frmMain's static fields, connects the web service from
        /// the settings and shows frmSync for the given SynchronizationType. Returns the stock-in
        /// document number the form leaves in frmMain.ResultCode (terminal update), or "".
        /// </summary>
        public string DoAction(int type, string ApplicationPath, string ActiveUserAccess, string ActiveSellerName, string WSVersion, int ActiveUserID, int ActiveSellerID, int LocalCurrencyID, bool WinCE, bool WinMobile, bool isPreviewMode, bool TestMode, bool BatteryProtectionEnabled, long ModuleInfo, SqlCeConnection DBConnection, SqlCeConnection CFGConnection)
        {
            // ApplicationPath Bilgisi set ediliyor.
            frmMain.ApplicationPath = ApplicationPath;
            // ActiveUserAccess Bilgisi set ediliyor.
            frmMain.ActiveUserAccess = ActiveUserAccess;
            // ActiveSellerName Bilgisi set ediliyor.
            frmMain.ActiveSellerName = ActiveSellerName;
            // Web Service sürümü set ediliyor.
            frmMain.WSVersion = WSVersion;
            // ActiveUserID Bilgisi set ediliyor.
            frmMain.ActiveUserID = ActiveUserID;
            // ActiveSellerID Bilgisi set ediliyor.
            frmMain.ActiveSellerID = ActiveSellerID;
            // LocalCurrencyID Bilgisi set ediliyor.
            frmMain.LocalCurrencyID = LocalCurrencyID;
            // WindowsCE? Bilgisi set ediliyor.
            frmMain.WinCE = WinCE;
            // WindowsMobile? Bilgisi set ediliyor.
            frmMain.WinMobile = WinMobile;
            // isPreviewMode set ediliyor.
            frmMain.isPreviewMode = isPreviewMode;
            // Pil koruması set ediliyor.
            frmMain.BatteryProtectionEnabled = BatteryProtectionEnabled;
            // Lisanslı modüller set ediliyor.
            frmMain.ModuleInfo = ModuleInfo;

            // ana DB Connection set ediliyor.
            frmMain.DBConnection = DBConnection;
            // konfigurasyon DB Connection set ediliyor.
            frmMain.CFGConnection = CFGConnection;

            // A result left by an earlier call must not be returned again.
            frmMain.ResultCode = "";

            // WebService bilgisi
            string myUriString = "http://" + AppSettings.ReadSettingValue("Configuration", "WebService", "192.168.0.1") + "/BMService";

            System.ServiceModel.BasicHttpBinding myBinding = new System.ServiceModel.BasicHttpBinding();
            myBinding.MaxReceivedMessageSize = 2147483647;
            System.ServiceModel.EndpointAddress myEndpoint = new System.ServiceModel.EndpointAddress(myUriString);

            frmMain.ByteWS = new BMServiceClient(myBinding, myEndpoint);
            // An empty password is used when the setting is missing.
            frmMain.WebServicePass = AppSettings.ReadSettingValue("Configuration", "WebServicePass", "");

            // kendi formumuz oluşturuluyor.
            frmSync mForm = new frmSync();
            mForm.SyncType = (SynchronizationType)type;
            // Blocks until the form closes; closing sets frmMain.ByteWS back to null.
            mForm.ShowDialog();
            mForm.Dispose();

            return frmMain.ResultCode ?? "";
        }

        #endregion
    }
}
