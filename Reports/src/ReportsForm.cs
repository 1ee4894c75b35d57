using System.Windows.Forms;
using System.Data.SqlServerCe;
using Customers;

namespace Reports
{
    public class ReportsForm
    {
        #region Fields

        /// <summary>
        /// Copies the caller's session into frmMain's static fields. This must happen before any
        /// setting is read, because AppSettings and the form read those fields.
        /// </summary>
        public void DoAction(string ApplicationPath, string ActiveUserAccess, int ActiveUserID, int ActiveSellerID, bool WinCE, bool WinMobile, bool isPreviewMode, SqlCeConnection DBConnection, SqlCeConnection CFGConnection)
        {
            // ApplicationPath Bilgisi set ediliyor.
            frmMain.ApplicationPath = ApplicationPath;
            // ActiveUserAccess Bilgisi set ediliyor.
            frmMain.ActiveUserAccess = ActiveUserAccess;
            // ActiveUserID Bilgisi set ediliyor.
            frmMain.ActiveUserID = ActiveUserID;
            // ActiveSellerID Bilgisi set ediliyor.
            frmMain.ActiveSellerID = ActiveSellerID;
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

            // kendi formumuz oluşturuluyor.
            frmReports mForm = new frmReports();
            // Blocks until the form closes. The frmMain fields stay set afterwards.
            mForm.ShowDialog();
            mForm.Dispose();
        }

        #endregion

    }
}
