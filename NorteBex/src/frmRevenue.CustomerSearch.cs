/*
 * Runs the customer search panel, moves between the revenue list and the entry form, and keeps
 * per-customer, per-currency totals in the Balances table. The criteria and field labels change
 * their text when clicked, and lbCustomerFind_Click turns those texts into a SQL query. The query
 * fills the CustomerSearchResult table of MasterDS, which CustomerSearchResultList shows.
 * lbFind_Click and lbCloseRevenueList_Click swap plList and plMaster, discarding or reloading the
 * CurrentMT and CurrentDT tables. ApplyCustomerLoanCreditValues compares a master and detail row's
 * original and current versions and moves their local-currency amount out of one Balances row and
 * into another.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using OpenNETCF.IO.Serial;
using System.Data.SqlServerCe;
using LorreRex.CF;
using Microsoft.WindowsCE.Forms;
using Customers;
using Sync;

namespace NorteBex
{
	public partial class frmRevenue : System.Windows.Forms.Form
	{
		#region lbCustomerFind_Click
		/// <summary>
		/// Works as a toggle: while the label reads "Kapat" a click closes the search, otherwise it
		/// builds and runs a query and shows the hits.
		/// </summary>
		private void lbCustomerFind_Click(object sender, System.EventArgs e)
		{
			bool ContinueExecution = false;
			// The close branch runs only when lbCustomerFind itself is the sender. A call with any
			// other sender skips it and searches even though the label reads "Kapat", which is the
			// only way a day search can run, because day mode sets that text.
			if( sender is LorreRex.CF.ByteLabel ) if( (LorreRex.CF.ByteLabel)sender == lbCustomerFind ) ContinueExecution = true;
			if( ContinueExecution && lbCustomerFind.Text == "Kapat" )
			{
				lbNew.Enabled = true;
				lbDelete.Enabled = true;
				lbSelectRevenue.Enabled = true;
				lbSave.Enabled = true;
				MasterView.Enabled = true;
				plCustomerSearch.Visible = false;
				plCustomerSearchResult.Visible = false;
				if( MasterDS.Tables["CustomerSearchResult"] != null )
				{
					MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
					MasterDS.Tables.Remove("CustomerSearchResult");				
				}
				// In day mode the label is left at "Kapat", matching the text set when that mode
				// was entered.
				if( lbCustomerSearchField.Text != "Gün" ) lbCustomerFind.Text = "Ara";
				return;
			}
			MasterDA.SelectCommand = new SqlCeCommand();
			MasterDA.SelectCommand.Connection = frmMain.DBConnection;
			if( lbCustomerSearchField.Text == "Gün" )
			{
				// Index 8 lists every customer allowed by sqlCustomersAuthCode with no route
				// filter. Any other index is used directly as Routes.RouteDay for the active
				// seller, in route order. CustomerBalance is the absolute value of CreditTotal
				// minus LoanTotal, for example credit 100 and loan 150 give 50 with type 'B'. A
				// customer without a Balances row gets 0 and ' '.
				if( cbDays.SelectedIndex == 8 ) MasterDA.SelectCommand.CommandText = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN 'B' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN 'A' ELSE ' ' END END AS BalanceType, Currencies.Symbol CurrencySymbol, Customers.CurrencyID CustomerCurrencyID FROM Customers LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") WHERE " + sqlCustomersAuthCode;
				else MasterDA.SelectCommand.CommandText = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN 'B' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN 'A' ELSE ' ' END END AS BalanceType, Currencies.Symbol CurrencySymbol, Customers.CurrencyID CustomerCurrencyID FROM Routes LEFT JOIN Customers ON (Routes.CustomerID = Customers.ID) LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") WHERE (Routes.SellerID = " + Convert.ToString( frmMain.ActiveSellerID ) + ")  AND (Routes.RouteDay = " + Convert.ToString(cbDays.SelectedIndex) + ") AND " + sqlCustomersAuthCode + " ORDER BY Routes.OrderNo ";
			}
			else
			{
				string SearchField = "";
				string FieldName = "";
				string SearchText = tbCustomerSearchText.Text;
				string SearchMethod = "";
				// Shared SELECT for the text searches. Unlike the day queries it also returns
				// SpecialArea1.
				SearchField = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN 'B' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN 'A' ELSE ' ' END END AS BalanceType, Currencies.Symbol CurrencySymbol, Customers.SpecialArea1, Customers.CurrencyID CustomerCurrencyID FROM Customers LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") ";
				switch( lbCustomerSearchField.Text )
				{
					case "Kodu":
						FieldName = "Customers.Code";
						break;
					case "Adı":
						FieldName = "Customers.Name";
						break;
					case "Ö.Alan":
						FieldName = "Customers.SpecialArea1";
						break;
				}
				// Only "Eşittir" compares with =; the other three criteria use LIKE with the
				// wildcards added below.
				if( lbCustomerSearchCriteria.Text == "Eşittir" ) SearchMethod = " = "; else SearchMethod = " LIKE ";
				// Wildcards come from the criterion, for example "AB" becomes "AB%" for "Başında",
				// "%AB%" for "İçinde" and "%AB" for "Sonunda".
				switch( lbCustomerSearchCriteria.Text )
				{
					case "Eşittir":
						SearchText = SearchText;
						break;
					case "Başında":
						SearchText = SearchText + "%";
						break;
					case "İçinde":
						SearchText = "%" + SearchText + "%";
						break;
					case "Sonunda":
						SearchText = "%" + SearchText;
						break;
				}
				// The typed text goes into the single ? placeholder through the parameter added
				// next. The field name and sort order come only from the fixed choices above.
				MasterDA.SelectCommand.CommandText = SearchField + "WHERE (" + FieldName + SearchMethod + "?) AND " + sqlCustomersAuthCode + "ORDER BY " + FieldName;
				MasterDA.SelectCommand.Parameters.Add(new SqlCeParameter("@SearchText", SearchText));
			}
			// The previous result table is dropped before Fill so the grid gets only the new rows
			// and the new query's columns. Day and text queries return different column sets.
			if( MasterDS.Tables["CustomerSearchResult"] != null )
			{
				MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
				MasterDS.Tables.Remove("CustomerSearchResult");				
			}

			Cursor.Current = Cursors.WaitCursor;
			MasterDA.Fill(MasterDS,"CustomerSearchResult");
			Cursor.Current = Cursors.Default;
			// With no hits the table is dropped again and the form returns to its editing state,
			// with focus on the customer code item.
			if( MasterDS.Tables["CustomerSearchResult"].Rows.Count == 0 )
			{
				MessageBox.Show("Kayıt Bulunamadı!");
				MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
				MasterDS.Tables.Remove("CustomerSearchResult");							
				lbNew.Enabled = true;
				lbDelete.Enabled = true;
				lbSelectRevenue.Enabled = true;
				lbSave.Enabled = true;
				plCustomerSearch.Visible = false;
				plCustomerSearchResult.Visible = false;
				MasterView.Enabled = true;
				MasterView.Items["CustomerCode"].SetFocus();

			}
			else
			{
				// Clearing DataSource first makes the grid rebind to the newly created table.
				CustomerSearchResultList.DataSource = null;	
				CustomerSearchResultList.DataSource = MasterDS.Tables["CustomerSearchResult"];
				plCustomerSearch.Visible = true;
				plCustomerSearchResult.Visible = true;	
				MasterView.Enabled = false;
				// The label now reads "Kapat", so the next click on it closes the result panels.
				lbCustomerFind.Text = "Kapat";
				CustomerSearchResultList.ActiveRowIndex = 0;
				CustomerSearchResultList.Focus();
			}
		}
		#endregion
		#region lbCustomerSearchField_Click
		/// <summary>
		/// Cycles the search field through "Kodu", "Adı", "Ö.Alan", "Gün" and back. Any other text
		/// is left unchanged.
		/// </summary>
		private void lbCustomerSearchField_Click(object sender, System.EventArgs e)
		{
			switch( lbCustomerSearchField.Text )
			{
				case "Kodu":
					lbCustomerSearchField.Text = "Adı";
					tbCustomerSearchText.Visible = true;
					cbDays.Visible = false;
					break;
				case "Adı":
					lbCustomerSearchField.Text = "Ö.Alan";
					tbCustomerSearchText.Visible = true;
					cbDays.Visible = false;
					break;
				case "Ö.Alan":
					lbCustomerSearchField.Text = "Gün";
					tbCustomerSearchText.Visible = false;
					cbDays.Visible = true;
					// Day mode forces the "Eşittir" criterion and locks it, saving the user's
					// choice in LastSearchCriteria so that leaving day mode can restore it.
					LastSearchCriteria = lbCustomerSearchCriteria.Text;
					lbCustomerSearchCriteria.Text = "Eşittir";
					lbCustomerSearchCriteria.Enabled = false;
					lbCustomerFind.Text = "Kapat";
					break;
				case "Gün":
					lbCustomerSearchField.Text = "Kodu";
					tbCustomerSearchText.Visible = true;
					cbDays.Visible = false;
					lbCustomerSearchCriteria.Text = LastSearchCriteria;
					lbCustomerSearchCriteria.Enabled = true;
					lbCustomerFind.Text = "Ara";
					break;
			}		
		}
		#endregion
		#region lbCustomerSearchCriteria_Click
		/// <summary>
		/// Cycles the match criterion through four texts. In day mode the label is disabled, so it
		/// stays at "Eşittir".
		/// </summary>
		private void lbCustomerSearchCriteria_Click(object sender, System.EventArgs e)
		{
			switch( lbCustomerSearchCriteria.Text )
			{
				case "Eşittir":
					lbCustomerSearchCriteria.Text = "Başında";
					break;
				case "Başında":
					lbCustomerSearchCriteria.Text = "İçinde";
					break;
				case "İçinde":
					lbCustomerSearchCriteria.Text = "Sonunda";
					break;
				case "Sonunda":
					lbCustomerSearchCriteria.Text = "Eşittir";
					break;
			}		
		}
		#endregion
		#region lbFind_Click
		/// <summary>
		/// Shows the revenue list. Unsaved edits are dropped only if the user confirms.
		/// </summary>
		private void lbFind_Click(object sender, System.EventArgs e)
		{
			bool ContinueExecution = true;
			if( RevenueHasChanges() ) 
			{
				System.Windows.Forms.DialogResult prResult;
				// Button2 makes "No" the default, so an accidental confirm keeps the edits and the
				// form stays as it is.
				prResult = MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?","Onay", MessageBoxButtons.YesNo,MessageBoxIcon.None,MessageBoxDefaultButton.Button2);
				if( prResult == System.Windows.Forms.DialogResult.Yes )
				{
					// Both the master and the detail table are rolled back so they stay consistent
					// before Refresh_Data reloads the list.
					MasterDS.Tables["CurrentMT"].RejectChanges();
					MasterDS.Tables["CurrentDT"].RejectChanges();
				}
				else
				{
					ContinueExecution = false;
				}
			}
			if( ContinueExecution )
			{
				Refresh_Data();
				plList.Visible = true;
				plMaster.Visible = false;
			}
		}
		#endregion
		/// <summary>
		/// Returns from the list to the entry form, either reopening the revenue whose ID is in
		/// prnRevenueID or starting a new record when it is -1 or lower.
		/// </summary>
		private void lbCloseRevenueList_Click(object sender, System.EventArgs e)
		{
			plList.Visible = false;
			plMaster.Visible = true;
			if( prnRevenueID > -1 )
			{
				int FoundIndex = -1;
				// Linear scan. The FoundIndex guard keeps the first row whose ID matches; if none
				// matches, the form is shown without loading a record.
				for( int i = 0;i < MasterList.DataRows.Count;i++ )
				{
					if( FoundIndex == -1 )
					{
						if( Convert.ToInt32( MasterList.DataRows[i]["ID"] ) == prnRevenueID ) FoundIndex = i;
					}
				}
				if( FoundIndex > -1 ) 
				{
					MasterList.ActiveRowIndex = FoundIndex;
					// Loads the selected row the same way a double-click on the list would.
					MasterList_DoubleClick(null,EventArgs.Empty);
					// When the payment type is unchanged, only the amount on the first detail row
					// is updated. Otherwise all detail rows are marked deleted and the operation
					// row is rebuilt, so that the balance logic sees a delete followed by an add.
					// Only a form owned by an operation has obo values; a stand-alone receipt keeps its lines.
					if( OwnedByOperation )
					{
						// This assumes CurrentDT holds at least one row after the load.
						if( oboPayment == oboOldPayment ) MasterDS.Tables["CurrentDT"].Rows[0]["Total"] = oboTotal;
						else
						{
							foreach( System.Data.DataRow row in MasterDS.Tables["CurrentDT"].Rows ) row.Delete();
							AddOperationRevenue();
						}
					}
				}
			}
			else
			{
				// After a new record is added the balance shows zero in the local currency and the
				// record fields are enabled.
				AddNewRecord();
				MasterView.Items["CurrentBalance"].Text = "0 " + frmMain.LocalCurrencySymbol;
				this.Text = "Tahsilat (Yeni Kayıt)";
				MasterView.Enabled = true;
				RevenueList.Enabled = true;
			}
		}

		#region ApplyCustomerLoanCreditValues
		/// <summary>
		/// Adjusts LoanTotal for opPayment or CreditTotal for opRevenue by the amount of one detail
		/// row. An Added row only adds, a Deleted row only subtracts, a Modified row does both, and
		/// any other row state changes nothing.
		/// </summary>
		private void ApplyCustomerLoanCreditValues(DataRow CurrentMTRow,DataRow CurrentDTRow,OperationType aOpType)
		{
			int OldCurrencyID = -1;
			int CurrencyID = -1;
			int OldCustomerID = -1;
			int CustomerID = -1;
			double prTotal = 0;
			double OldTotal = 0;
			double LocalTotal = 0;
			string FieldName = "";
			if( aOpType == OperationType.opPayment ) FieldName = "LoanTotal";
			else if( aOpType == OperationType.opRevenue ) FieldName = "CreditTotal";
			SqlCeCommand aCmd = new SqlCeCommand();
			aCmd.Connection = frmMain.DBConnection;
			SqlCeCommand bCmd = new SqlCeCommand();
			bCmd.Connection = frmMain.DBConnection;
			try
			{
				if( CurrentDTRow.RowState == System.Data.DataRowState.Added )
				{
					CustomerID = Convert.ToInt32( CurrentMTRow["CustomerID"] );
					CurrencyID = Convert.ToInt32( CurrentMTRow["CurrentCurrencyID"] );
					// The amount is turned into local currency as Total × LocalCurrencyValue /
					// CurrentCurrencyValue, for example 100 × 3 / 1.5 = 200.
					LocalTotal = Convert.ToDouble( CurrentDTRow["Total"] ) * Convert.ToDouble( CurrentDTRow["LocalCurrencyValue"] ) / Convert.ToDouble( CurrentMTRow["CurrentCurrencyValue"] );
				}
				else if( CurrentDTRow.RowState == System.Data.DataRowState.Deleted )
				{
					// A deleted row's current values can't be read, so the Original versions
					// supply the customer, currency and amount to reverse.
					OldCustomerID = Convert.ToInt32( CurrentMTRow["CustomerID",System.Data.DataRowVersion.Original] );
					OldCurrencyID = Convert.ToInt32( CurrentMTRow["CurrentCurrencyID",System.Data.DataRowVersion.Original] );
					OldTotal = Convert.ToDouble( CurrentDTRow["Total",System.Data.DataRowVersion.Original] ) * Convert.ToDouble( CurrentDTRow["LocalCurrencyValue",System.Data.DataRowVersion.Original] ) / Convert.ToDouble( CurrentMTRow["CurrentCurrencyValue",System.Data.DataRowVersion.Original] );
				}
				else if( CurrentDTRow.RowState == System.Data.DataRowState.Modified )
				{
					OldCustomerID = Convert.ToInt32( CurrentMTRow["CustomerID",System.Data.DataRowVersion.Original] );
					OldCurrencyID = Convert.ToInt32( CurrentMTRow["CurrentCurrencyID",System.Data.DataRowVersion.Original] );
					OldTotal = Convert.ToDouble( CurrentDTRow["Total",System.Data.DataRowVersion.Original] ) * Convert.ToDouble( CurrentDTRow["LocalCurrencyValue",System.Data.DataRowVersion.Original] ) / Convert.ToDouble( CurrentMTRow["CurrentCurrencyValue",System.Data.DataRowVersion.Original] );
					CustomerID = Convert.ToInt32( CurrentMTRow["CustomerID"] );
					CurrencyID = Convert.ToInt32( CurrentMTRow["CurrentCurrencyID"] );
					LocalTotal = Convert.ToDouble( CurrentDTRow["Total"] ) * Convert.ToDouble( CurrentDTRow["LocalCurrencyValue"] ) / Convert.ToDouble( CurrentMTRow["CurrentCurrencyValue"] );
				}
				// For a deleted row, CustomerID and CurrencyID are still -1 here; no balance row is
				// made for that pair, only the reversal below runs.
				if( CurrencyID > -1 && DB.ExecuteScalar("SELECT CustomerID FROM Balances WHERE (CustomerID = " + Convert.ToString( CustomerID ) + ") AND (CurrencyID = " + Convert.ToString( CurrencyID ) + ")") == null )
				{
					// A zero row is created for a new customer and currency pair so that the
					// UPDATE below has a row to change.
					aCmd.CommandText = "INSERT INTO Balances (CustomerID, CurrencyID, LoanTotal, CreditTotal) VALUES (?, ?, ?, ?)";
					aCmd.Parameters.Add("@CustomerID",System.Data.SqlDbType.Int, 4, "CustomerID");
					aCmd.Parameters.Add("@CurrencyID",System.Data.SqlDbType.Int, 4, "CurrencyID");
					aCmd.Parameters.Add("@LoanTotal",System.Data.SqlDbType.Float, 8, "LoanTotal");
					aCmd.Parameters.Add("@CreditTotal",System.Data.SqlDbType.Float, 8, "CreditTotal");
					aCmd.Parameters["@CustomerID"].Value = CustomerID;
					aCmd.Parameters["@CurrencyID"].Value = CurrencyID;
					aCmd.Parameters["@LoanTotal"].Value = 0;
					aCmd.Parameters["@CreditTotal"].Value = 0;
					aCmd.ExecuteNonQuery();
				}
				// The reversal runs before the addition. When both use the same pair the addition
				// reads the reduced total: 500 − 200 (old) = 300, then 300 + 300 (new) = 600.
				if( OldCurrencyID > -1 )
				{
					// The CASE turns a NULL total into 0 before the subtraction.
					prTotal = Convert.ToDouble( DB.ExecuteScalar("SELECT CASE WHEN " + FieldName + " IS NULL THEN 0 ELSE " + FieldName + " END FROM Balances WHERE (CustomerID = " + Convert.ToString( OldCustomerID ) + ") AND (CurrencyID = " + Convert.ToString( OldCurrencyID ) + ")" ) );
					prTotal -= OldTotal;
					bCmd.CommandText = "UPDATE Balances SET " + FieldName + " = ? WHERE (CustomerID = " + Convert.ToString( OldCustomerID ) + ") AND (CurrencyID = " + Convert.ToString( OldCurrencyID ) + ")";
					bCmd.Parameters.Clear();
					bCmd.Parameters.Add("@" + FieldName,System.Data.SqlDbType.Float, 8, FieldName);
					bCmd.Parameters["@" + FieldName].Value = prTotal;
					bCmd.ExecuteNonQuery();
				}
				// Applies the new amount to the current pair, which may differ from the old one if
				// the customer or currency changed.
				if( CurrencyID > -1 )
				{
					prTotal = Convert.ToDouble( DB.ExecuteScalar("SELECT CASE WHEN " + FieldName + " IS NULL THEN 0 ELSE " + FieldName + " END FROM Balances WHERE (CustomerID = " + Convert.ToString( CustomerID ) + ") AND (CurrencyID = " + Convert.ToString( CurrencyID ) + ")" ) );
					prTotal += LocalTotal;
					bCmd.CommandText = "UPDATE Balances SET " + FieldName + " = ? WHERE (CustomerID = " + Convert.ToString( CustomerID ) + ") AND (CurrencyID = " + Convert.ToString( CurrencyID ) + ")";
					bCmd.Parameters.Clear();
					bCmd.Parameters.Add("@" + FieldName,System.Data.SqlDbType.Float, 8, FieldName);
					bCmd.Parameters["@" + FieldName].Value = prTotal;
					bCmd.ExecuteNonQuery();
				}
			}
			finally
			{
				// Both commands are disposed even if a step throws. UPDATEs that already ran are
				// not undone.
				aCmd.Dispose();
				bCmd.Dispose();
			}
		}
		#endregion
	}
}
