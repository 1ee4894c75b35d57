/*
 * Fills the setup form's drop-down lists from the shared SQL Server Compact connection on frmMain
 * and preselects values saved in the application settings. LoadComboBoxes uses one data adapter
 * for all its queries, changing its command text between them, and binds each result table to a
 * combo by display and value member. The local currency can be fixed by a stored parameter, which
 * also locks that combo. Each saved default ID falls back to a fixed value when reading or
 * converting it fails. LoadCompanies binds the company list the same way.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using Customers;
using NorteBex;
using frmMain = Customers.frmMain;

namespace Setup
{
	public partial class frmSetup : System.Windows.Forms.Form
	{
        private void LoadComboBoxes()
        {
            SqlCeDataAdapter SCComboData = new SqlCeDataAdapter();
            SCComboData.SelectCommand = new SqlCeCommand();
            SCComboData.SelectCommand.Connection = frmMain.DBConnection;

            // DISTINCT keeps a store from being listed twice when the user reaches it through
            // several UserBranchStore rows.
            SCComboData.SelectCommand.CommandText = "SELECT DISTINCT ST.* FROM UserBranchStore UBS " +
                "LEFT JOIN Stores ST ON ST.ID = UBS.StoreID WHERE UBS.UserID = @UserID";
            SCComboData.SelectCommand.Parameters.AddWithValue("@UserID", frmMain.ActiveUserID);
            DataTable dtStores = new DataTable();
            SCComboData.Fill(dtStores);
            // The same query fills a second table so each store combo has its own list; two combos
            // bound to one DataTable share a currency manager, and choosing in one would move the
            // other.
            DataTable dtReturnStores = new DataTable();
            SCComboData.Fill(dtReturnStores);
            // The later queries use no parameters, so @UserID is removed before the adapter runs
            // them.
            SCComboData.SelectCommand.Parameters.Clear();

            cbDefaultStore.DisplayMember = "Name";
            cbDefaultStore.ValueMember = "ID";
            cbDefaultStore.DataSource = dtStores;
            cbDefaultStore.DropDownStyle = ComboBoxStyle.DropDownList;

            cbReturnStore.DisplayMember = "Name";
            cbReturnStore.ValueMember = "ID";
            cbReturnStore.DataSource = dtReturnStores;
            cbReturnStore.DropDownStyle = ComboBoxStyle.DropDownList;

            // The handler is attached only after both store lists are bound, so binding does not
            // raise it. Setting the default store from the settings further down can raise it.
            cbDefaultStore.SelectedIndexChanged += new System.EventHandler(this.cbDefaultStore_SelectedIndexChanged);

            SCComboData.SelectCommand.CommandText = "SELECT Currencies.ID, Currencies.Symbol FROM Currencies";
            DataTable dtLocalCurrency = new DataTable();
            SCComboData.Fill(dtLocalCurrency);
            cbLocalCurrency.DisplayMember = "Symbol";
            cbLocalCurrency.ValueMember = "ID";
            cbLocalCurrency.DataSource = dtLocalCurrency;
            cbLocalCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLocalCurrency.SelectedValue = 0;

            TStringList PCListLocalCurrency = new TStringList();
            // Check for a default currency parameter
            object currencyParameter = null;
            SqlCeCommand SCGetID = new SqlCeCommand();
            SCGetID.Connection = frmMain.DBConnection;
            // ExecuteScalar returns the first column of the first row, or null when no row
            // matches, which the check below handles as no fixed currency.
            SCGetID.CommandText = "SELECT ParameterText FROM Parameters WHERE SectionID = 10000";
            currencyParameter = SCGetID.ExecuteScalar();
            if (!((currencyParameter == null) || (currencyParameter == System.DBNull.Value)))
            {
                // The parameter text is loaded into the list so that the entry under key "36" can
                // be read as the currency ID.
                PCListLocalCurrency.Text = Convert.ToString(currencyParameter);
                try
                {
                    // The combo is disabled before the value is applied, so it stays locked even
                    // when the conversion fails and the catch sets -1.
                    cbLocalCurrency.Enabled = false;
                    cbLocalCurrency.SelectedValue = Convert.ToInt32(PCListLocalCurrency.Values("36"));
                }
                catch (Exception)
                {
                    cbLocalCurrency.SelectedValue = -1;
                }
            }
            SCGetID.Dispose();

            // The cash and seller lists are bound here with 0 preselected; the saved defaults read
            // afterwards replace that value.
            SCComboData.SelectCommand.CommandText = "SELECT Cashes.ID, Cashes.Name FROM Cashes";
            DataTable dtCash = new DataTable();
            SCComboData.Fill(dtCash);
            cbDefaultCash.DisplayMember = "Name";
            cbDefaultCash.ValueMember = "ID";
            cbDefaultCash.DataSource = dtCash;
            cbDefaultCash.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDefaultCash.SelectedValue = 0;

            SCComboData.SelectCommand.CommandText = "SELECT * FROM Sellers";
            DataTable dtSeller = new DataTable();
            SCComboData.Fill(dtSeller);
            cbDefaultSeller.DisplayMember = "NameSurname";
            cbDefaultSeller.ValueMember = "ID";
            cbDefaultSeller.DataSource = dtSeller;
            cbDefaultSeller.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDefaultSeller.SelectedValue = 0;

            try
            {
                // Any failure while reading or applying the stored value falls back to cash 1.
                // The stored text is made an Int32 like the ID columns, which Mono's combo compares with Equals.
                cbDefaultCash.SelectedValue = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultCashID", "1"));
            }
            catch
            {
                // A failed read or conversion selects cash ID 1, which matches the default passed
                // to ReadSettingValue above.
                cbDefaultCash.SelectedValue = 1;
            }
            try
            {
                // The store, return-store and seller defaults fall back to -1 both when the
                // setting is missing and when it fails to convert.
                cbDefaultStore.SelectedValue = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1"));
            }
            catch
            {
                cbDefaultStore.SelectedValue = -1;
            }
            try
            {
                cbReturnStore.SelectedValue = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "ReturnStoreID", "-1"));
            }
            catch
            {
                cbReturnStore.SelectedValue = -1;
            }
            try
            {
                cbDefaultSeller.SelectedValue = Convert.ToInt32(AppSettings.ReadSettingValue("Configuration", "DefaultSellerID", "-1"));
            }
            catch
            {
                cbDefaultSeller.SelectedValue = -1;
            }
        }

        private void LoadCompanies()
        {
            // This builds its own adapter on frmMain.DBConnection and does not depend on
            // LoadComboBoxes having run first.
            SqlCeDataAdapter SCComboData = new SqlCeDataAdapter();
            SCComboData.SelectCommand = new SqlCeCommand();
            SCComboData.SelectCommand.Connection = frmMain.DBConnection;

            SCComboData.SelectCommand.CommandText = "SELECT ID, CODE, NAME, PATH FROM Companies";
            DataTable dtCompanies = new DataTable();
            SCComboData.Fill(dtCompanies);
            // The company combo shows the company code and returns its ID as the selected value.
            cbCompany.DisplayMember = "Code";
            cbCompany.ValueMember = "ID";
            cbCompany.DataSource = dtCompanies;
            cbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
        }
	}
}
