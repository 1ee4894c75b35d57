using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using GalneNiaService;
using NorteBex;

namespace Customers
{
    public class CustomersForm
    {
        #region Fields

        /// <summary>
        /// Copies the caller's session into frmMain's static fields. This must happen before any
        /// setting is read, because AppSettings and the form read those fields.
        /// </summary>
        public void DoAction(string ApplicationPath, string ActiveUserAccess, string RulesListText, int ActiveUserID, int ActiveSellerID, int LocalCurrencyID, bool WinCE, bool WinMobile, bool isPreviewMode, bool TestMode, SqlCeConnection DBConnection, SqlCeConnection CFGConnection)
        {
            // ApplicationPath Bilgisi set ediliyor.
            frmMain.ApplicationPath = ApplicationPath;
            // ActiveUserAccess Bilgisi set ediliyor.
            frmMain.ActiveUserAccess = ActiveUserAccess;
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

            // ana DB Connection set ediliyor.
            frmMain.DBConnection = DBConnection;
            // konfigurasyon DB Connection set ediliyor.
            frmMain.CFGConnection = CFGConnection;

            // RulesList set ediliyor.
            frmMain.RulesList = new TStringList();
            // Entries are "name=value". CheckSection looks them up under names of the form
            // "userID-sectionID-ruleID".
            frmMain.RulesList.NameValueSeparator = '=';
            frmMain.RulesList.Text = RulesListText;

            

            // WebService bilgisi
            string myUriString = "http://" + AppSettings.ReadSettingValue("Configuration", "WebService", "192.168.0.1") + "/BMService";

            System.ServiceModel.BasicHttpBinding myBinding = new System.ServiceModel.BasicHttpBinding();
            // 2147483647 is int.MaxValue. It lifts the binding's default 65536-byte limit so large
            // replies are not rejected.
            myBinding.MaxReceivedMessageSize = 2147483647;
            System.ServiceModel.EndpointAddress myEndpoint = new System.ServiceModel.EndpointAddress(myUriString);

            frmMain.ByteWS = new BMServiceClient(myBinding, myEndpoint);
            // An empty password is used when the setting is missing.
            frmMain.WebServicePass = AppSettings.ReadSettingValue("Configuration", "WebServicePass", "");

            // kendi formumuz oluşturuluyor.
            frmCustomers mForm = new frmCustomers();
            // Blocks until the form closes. The frmMain fields stay set afterwards.
            mForm.ShowDialog();
            mForm.Dispose();
        }

        #endregion

    }
}
