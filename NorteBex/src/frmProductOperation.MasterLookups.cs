/*
 * Imports sales invoices and lets the user pick a customer for the product operation form. A sales
 * invoice is fetched by document number from the web service and copied into the local master and
 * detail tables. Customers are searched in the local SQL Server Compact database through a search
 * panel. The invoice import resolves the customer with SelectCustomer first, and only then adds
 * each detail line through AddToDetails, patching the new row and copying any matching serial
 * rows. The search panel shares MasterDS, MasterDA and the CustomerSearchResult table with its
 * find and close handlers, and it is refused while Details has rows. The remaining helpers create,
 * sum and reset the per-rate VatGroup objects kept in VatGroups for the summary totals.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using System.Data.Common;
using Customers;
using Sync;

namespace NorteBex {
	public partial class frmProductOperation : System.Windows.Forms.Form {
		/// <summary>
		/// Handles taps on the master view. On a sales invoice, tapping DocumentNo asks for
		/// confirmation and then downloads and imports that document. Tapping CustomerName opens
		/// the customer search panel, but only while no detail lines exist, because the customer of
		/// a document with stock lines cannot be changed.
		/// </summary>
		private void MasterView_ItemClick(object sender, Resco.Controls.DetailView.ItemEventArgs e) {
			if (OpType == OperationType.opSalesInvoice && e.item.Name == "DocumentNo") {
				DialogResult Result = MessageBox.Show(MasterView.Items["DocumentNo"].Text + " numaralı fiş merkezden alınacaktır! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
				if (Result == DialogResult.Yes) {
					bool WEB_err = false;
					DataSet ds = null;

					// The wait cursor is set and DoEvents lets it paint before the blocking web
					// call.
					Cursor.Current = Cursors.WaitCursor;
					Application.DoEvents();

					try {
						// Only a WebException is caught here. It sets WEB_err, so the import below
						// is skipped while ds stays null.
						ds = frmMain.ByteWS.GetInvoice(frmMain.WebServicePass, frmMain.DBName, MasterView.Items["DocumentNo"].Text, 20);
					}
					catch (System.Net.WebException) {
						WEB_err = true;

						MessageBox.Show("Bağlantı Kurulamadı!");
					}

					Cursor.Current = Cursors.Default;
					Application.DoEvents();

					if (!WEB_err) {
						// An empty Operations table means the document was not found. Otherwise
						// the first Operations row supplies the header values.
						if (ds.Tables["Operations"].Rows.Count == 0) {
							MessageBox.Show(MasterView.Items["DocumentNo"].Text + " numaralı fiş bulunamadı!");
						}
						else {
							int ItemOrderNo = 0;
							int insertID = 0;
							string UnitCode = "";
							string CurrencySymbol = "";
							bool CustExist = false;
							bool ProdExist = false;
							DataRow dr = null;
							DataRow drOri = null;
							DataRow drNew = null;

							// The header discount rates go to the summary view before the customer
							// is checked, so they are set even when the customer lookup fails.
							SummaryView.Items["DiscountRate1"].Value = ds.Tables["Operations"].Rows[0]["ISKORAN1"];
							SummaryView.Items["DiscountRate2"].Value = ds.Tables["Operations"].Rows[0]["ISKORAN2"];

							SqlCeCommand Command = new SqlCeCommand();
							SqlCeDataReader DataReader = null;
							try {
								Command.Connection = frmMain.DBConnection;
								// CustomerBalance is the absolute value of CreditTotal minus
								// LoanTotal, and 0 when the customer has no Balances row in the
								// local currency. For example, credit 100 and loan 250 give -150,
								// shown as 150 with BalanceType 'B'.
								Command.CommandText = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, Customers.GeneralDiscount, Customers.LoanLimit, Customers.LoanAction, Customers.BuyPRPlanID, Customers.SellPRPlanID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN \'B\' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN \'A\' ELSE \' \' END END AS BalanceType, Currencies.Symbol CurrencySymbol FROM Customers LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") WHERE (Customers.Code = @Code)";
								Command.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
								// The customer code comes from CARIKOD in the first Operations row
								// and is bound as a parameter limited to 20 characters.
								Command.Parameters["@Code"].Value = Convert.ToString(ds.Tables["Operations"].Rows[0]["CARIKOD"]);
								DataReader = Command.ExecuteReader();
								if (DataReader.Read()) {
									// Column ordinals follow the SELECT list: 3 and 4 are the
									// price groups, 1 the code, 0 the ID, 2 the name, 8 and 9 the
									// plan IDs, and 6 and 7 the loan limit and action.
									// OpDiscountRate1 is passed rather than the customer's
									// GeneralDiscount.
									SelectCustomer(DataReader.GetInt32(3), DataReader.GetInt32(4), DataReader.GetString(1), DataReader.GetInt32(0), DataReader.GetString(2), Convert.ToString(OpDiscountRate1), DataReader.GetInt32(8), DataReader.GetInt32(9), Convert.ToString(DataReader.GetValue(6)), Convert.ToString(DataReader.GetValue(7)));
									DataReader.Close();
									DataReader.Dispose();
									CustExist = true;
								}
								else {
									MessageBox.Show("Fişe ait cari kart bulunamadı!");
								}
							}
							catch {
								MessageBox.Show("Cari Getirilemedi!");
							}
							finally {
								Command.Dispose();
							}

							if (CustExist) {

								// BeginInit and EndInit bracket the whole batch of added detail
								// lines for the list control.
								DetailsList.BeginInit();

								foreach (DataRow currentDataRow in ds.Tables["Details"].Rows) {
									// Each downloaded line is handled on its own. A failure here
									// or in the add below shows a message and moves on to the next
									// line instead of stopping the import.
									try {
										ProdExist = true;
										string ProductIDText = Convert.ToInt32(currentDataRow["KARTID"]).ToString(CultureInfo.InvariantCulture);
										string UnitIDText = Convert.ToInt32(currentDataRow["BIRIMID"]).ToString(CultureInfo.InvariantCulture);
										string CurrencyIDText = Convert.ToInt32(currentDataRow["DOVIZID"]).ToString(CultureInfo.InvariantCulture);
										// The unit's SequenceNo is stored plus one as
										// UnitSequenceNo. Any exception from these three lookups
										// or their casts marks the product as not found and skips
										// the line.
										ItemOrderNo = (byte)DB.ExecuteScalar("SELECT Units.SequenceNo FROM Units WHERE (ProductID = " + ProductIDText + ") AND (UnitID = " + UnitIDText + ")");
										ItemOrderNo = ItemOrderNo + 1;
										UnitCode = (string)DB.ExecuteScalar("SELECT Lookups.Code UnitCode FROM Units LEFT JOIN Lookups ON (Units.UnitID = Lookups.ID) WHERE (ProductID = " + ProductIDText + ") AND (UnitID = " + UnitIDText + ")");
										CurrencySymbol = (string)DB.ExecuteScalar("SELECT Symbol FROM Currencies WHERE (ID = " + CurrencyIDText + ")");
									}
									catch {
										ProdExist = false;
										MessageBox.Show("Ürün Bulunamadı!");
									}

									if (ProdExist) {

										try {
											// AddToDetails gets only the product, barcode and
											// quantity from the line, with the other arguments at
											// -1, empty or true, and returns the key of the new
											// Details row. The unit, prices, currency, discounts,
											// plan and seller are then overwritten from the
											// downloaded line.
											insertID = AddToDetails(Convert.ToInt32(currentDataRow["KARTID"]),
												Convert.ToInt32(currentDataRow["BARKODID"]),
												-1,
												"",
												Convert.ToDouble(currentDataRow["MIKTAR"]),
												-1,
												true,
												-1,
												"",
												"");

											// Rows.Find searches by primary key, so Details must
											// be keyed by the ID that AddToDetails returns.
											dr = MasterDS.Tables["Details"].Rows.Find(insertID);

											dr["UnitID"] = currentDataRow["BIRIMID"];
											dr["UnitSequenceNo"] = ItemOrderNo;
											dr["Unit"] = UnitCode;
											dr["Multiplier1"] = currentDataRow["BIRIM1KATSAYI"];
											dr["Multiplier2"] = currentDataRow["BIRIM2KATSAYI"];
											dr["Multiplier3"] = currentDataRow["BIRIM3KATSAYI"];
											dr["SpecialGroup1"] = currentDataRow["OZELGRUP1"];
											dr["Price"] = currentDataRow["FIYAT"];
											dr["PriceCurrency"] = currentDataRow["DFIYAT"];
											dr["CurrencyID"] = currentDataRow["DOVIZID"];
											dr["CurrencySymbol"] = CurrencySymbol;
											dr["LocalCurrencyValue"] = currentDataRow["KUR_YEREL"];
											dr["DiscountRate1"] = currentDataRow["ISKONTO1"];
											dr["DiscountRate2"] = currentDataRow["ISKONTO2"];
											dr["DiscountRate3"] = currentDataRow["ISKONTO3"];
											dr["DiscountRate4"] = currentDataRow["ISKONTO4"];
											dr["DiscountRate5"] = currentDataRow["ISKONTO5"];
											dr["PRPlanID"] = currentDataRow["OTPLANID"];
											dr["SellerID"] = currentDataRow["PLASIYERID"];

											// SERIAL

											if (ds.Tables.IndexOf("Serials") > -1) {
												if (ds.Tables["Serials"].Rows.Count > 0) {
													for (int is_i = 0; is_i < ds.Tables["Serials"].Rows.Count; is_i++) {
														drOri = ds.Tables["Serials"].Rows[is_i];
														if (Convert.ToInt32(drOri["FISHARID"]) == Convert.ToInt32(currentDataRow["ID"])) {
															drNew = MasterDS.Tables["Serials"].NewRow();

															drNew["ProductID"] = drOri["STOKID"];
															// Serials are booked into the default store, and the
															// downloaded output store is kept as StoreOutID.
															drNew["StoreInID"] = this.DefaultStoreID;
															drNew["StoreOutID"] = drOri["CIKISDEPOID"];
															drNew["SerialNo"] = drOri["SERINO"];
															drNew["WarrantyMonth"] = drOri["GRN_AY"];
															drNew["WarrantyFirstDate"] = drOri["GRN_BASTAR"];
															drNew["WarrantyLastDate"] = drOri["GRN_SONTAR"];
															drNew["WarrantyFinishDate"] = drOri["GRN_BITTAR"];
															drNew["WarrantyFinishState"] = drOri["GRN_BIT_TIP"];
															drNew["State"] = 0;

															MasterDS.Tables["Serials"].Rows.Add(drNew);

															DataRow drSerial = drNew;

															drNew = MasterDS.Tables["SerialDetails"].NewRow();

															drNew["SerialNo"] = drOri["SERINO"];
															drNew["WarrantyMonth"] = drOri["GRN_AY"];
															drNew["WarrantyFirstDate"] = drOri["GRN_BASTAR"];
															drNew["WarrantyLastDate"] = drOri["GRN_SONTAR"];
															drNew["OperationType"] = (int)this.OpType;
															drNew["OperationID"] = this.MasterView.CurrentRow["ID"];
															drNew["DetailID"] = insertID;
															// The SerialDetails row is linked to the Serials row
															// just added, to the new detail row through
															// insertID, and to the current master row through
															// OperationID.
															drNew["SerialID"] = drSerial["ID"];
															drNew["StoreID"] = this.DefaultStoreID;
															drNew["State"] = 0;
															drNew["SerialState"] = 0;

															MasterDS.Tables["SerialDetails"].Rows.Add(drNew);
														}
													}
												}
											}

										}
										catch (Exception ex) {
											MessageBox.Show("Ürün Eklenemedi! - (" + ex.Message + ")");
										}
									}
								}

								// Assigning the typed text as Value commits the document number to
								// the field once the import has run.
								MasterView.Items["DocumentNo"].Value = MasterView.Items["DocumentNo"].Text;

								DetailsList.EndInit();

								MessageBox.Show(MasterView.Items["DocumentNo"].Text + " numaralı fiş aktarıldı!");
							}
						}

						// The downloaded DataSet is disposed only after a successful download,
						// since ds is null otherwise.
						ds.Dispose();
					}
				}
			}
			else if (e.item.Name == "CustomerName") {
				if (MasterDS.Tables["Details"].Rows.Count == 0) {
					plCustomerSearch.Visible = true;
					plCustomerSearchResult.Visible = true;
					lbSelectOperation.Enabled = false;
					lbMasterNext.Enabled = false;
					lbNew.Enabled = false;
					lbDelete.Enabled = false;
					MasterView.Enabled = false;
					tbCustomerSearchText.Focus();
					// Results of any earlier search are dropped so the list starts empty.
					if (MasterDS.Tables["CustomerSearchResult"] != null) {
						MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
						MasterDS.Tables.Remove("CustomerSearchResult");
					}
					CustomerSearchResultList.DataRows.Clear();
				}
				else
					MessageBox.Show("Stok Seçilmiş Fişlerin Carisi Değiştirilemez!");
			}
		}

		/// <summary>
		/// Cycles the search field through Kodu, Adı, Ö.Alan, Gün and back to Kodu. Entering Gün
		/// swaps the text box for the day list, saves the current criteria in LastSearchCriteria,
		/// locks the criteria to Eşittir and relabels the find button Kapat. Leaving Gün restores
		/// the saved criteria and the Ara label.
		/// </summary>
		private void lbCustomerSearchField_Click(object sender, System.EventArgs e) {
			switch (lbCustomerSearchField.Text) {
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

		/// <summary>
		/// Cycles the match mode through Eşittir, Başında, İçinde and Sonunda. The find handler
		/// turns these into = or LIKE, with % placed at the end, at both ends or at the start.
		/// </summary>
		private void lbCustomerSearchCriteria_Click(object sender, System.EventArgs e) {
			switch (lbCustomerSearchCriteria.Text) {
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

		/// <summary>
		/// Either closes the panel or runs a search. btnPass is true only when the sender is
		/// lbCustomerFind itself, so a Kapat label closes the panel on a tap of that button. A call
		/// with any other sender always searches, which is how a Gün search can run while the
		/// button reads Kapat.
		/// </summary>
		private void lbCustomerFind_Click(object sender, System.EventArgs e) {
			bool btnPass = false;
			if (sender is LorreRex.CF.ByteLabel)
				if (sender == lbCustomerFind)
					btnPass = true;
			
			if (btnPass && lbCustomerFind.Text == "Kapat") {
				plCustomerSearch.Visible = false;
				plCustomerSearchResult.Visible = false;
				lbSelectOperation.Enabled = true;
				lbMasterNext.Enabled = true;
				lbNew.Enabled = true;
				lbDelete.Enabled = true;
				MasterView.Enabled = true;
				if (MasterDS.Tables["CustomerSearchResult"] != null) {
					MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
					MasterDS.Tables.Remove("CustomerSearchResult");
				}
				// In Gün mode the button keeps the Kapat label after closing, matching what the
				// field cycle set.
				if (lbCustomerSearchField.Text != "Gün")
					lbCustomerFind.Text = "Ara";
			}
			else {
				// Upper-casing with the Turkish culture maps i to İ and ı to I, so "istanbul" is
				// searched as "İSTANBUL".
				tbCustomerSearchText.Text = tbCustomerSearchText.Text.ToUpper(new CultureInfo("tr-TR", false));

				// A new command is created for each search so that @SearchText parameters from
				// earlier searches do not pile up on the adapter.
				MasterDA.SelectCommand = new SqlCeCommand();
				MasterDA.SelectCommand.Connection = frmMain.DBConnection;

				if (lbCustomerSearchField.Text == "Gün") {
					// With day index 8, Routes is not used and every customer passing
					// sqlCustomersAuthCode is listed. Any other index lists the active seller's
					// route customers for that RouteDay, in Routes.OrderNo order.
					if (cbDays.SelectedIndex == 8) {
						MasterDA.SelectCommand.CommandText = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, Customers.GeneralDiscount, Customers.LoanLimit, Customers.LoanAction, Customers.BuyPRPlanID, Customers.SellPRPlanID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN \'B\' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN \'A\' ELSE \' \' END END AS BalanceType, Currencies.Symbol CurrencySymbol, Customers.EInvoice, Customers.CurrencyID CustomerCurrencyID FROM Customers LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") WHERE " + this.sqlCustomersAuthCode;
					}
					else {
						MasterDA.SelectCommand.CommandText = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, Customers.GeneralDiscount, Customers.LoanLimit, Customers.LoanAction, Customers.BuyPRPlanID, Customers.SellPRPlanID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN \'B\' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN \'A\' ELSE \' \' END END AS BalanceType, Currencies.Symbol CurrencySymbol, Customers.EInvoice, Customers.CurrencyID CustomerCurrencyID FROM Routes LEFT JOIN Customers ON (Routes.CustomerID = Customers.ID) LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") WHERE (Routes.SellerID = " + Convert.ToString(frmMain.ActiveSellerID) + ")  AND (Routes.RouteDay = " + Convert.ToString(cbDays.SelectedIndex) + ") AND " + this.sqlCustomersAuthCode + " ORDER BY Routes.OrderNo ";
					}
				}
				else {
					string sqlSelectPart = "";
					string sqlCriteriaPart = "";
					string sqlCriteriaText = tbCustomerSearchText.Text;
					string sqlBetweenPart = "";

					// Unlike the route queries, this select also returns SpecialArea1, the column
					// that the Ö.Alan field searches.
					sqlSelectPart = "SELECT Customers.ID CustomerID, Customers.Code, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, Customers.GeneralDiscount, Customers.LoanLimit, Customers.LoanAction, Customers.BuyPRPlanID, Customers.SellPRPlanID, CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 ELSE (Balances.CreditTotal - Balances.LoanTotal) END END AS CustomerBalance, CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 THEN \'B\' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 THEN \'A\' ELSE \' \' END END AS BalanceType, Currencies.Symbol CurrencySymbol, Customers.EInvoice, Customers.CurrencyID CustomerCurrencyID, Customers.SpecialArea1 FROM Customers LEFT JOIN Currencies ON (Currencies.ID = " + frmMain.LocalCurrencyID + ") LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = " + frmMain.LocalCurrencyID + ") ";

					switch (lbCustomerSearchField.Text) {
						case "Kodu":
							sqlBetweenPart = "Customers.Code";
							break;
						case "Adı":
							sqlBetweenPart = "Customers.Name";
							break;
						case "Ö.Alan":
							sqlBetweenPart = "Customers.SpecialArea1";
							break;
					}

					if (lbCustomerSearchCriteria.Text == "Eşittir")
						sqlCriteriaPart = " = ";
					else
						sqlCriteriaPart = " LIKE ";

					switch (lbCustomerSearchCriteria.Text) {
						case "Eşittir":
							sqlCriteriaText = sqlCriteriaText;
							break;
						case "Başında":
							sqlCriteriaText = sqlCriteriaText + "%";
							break;
						case "İçinde":
							sqlCriteriaText = "%" + sqlCriteriaText + "%";
							break;
						case "Sonunda":
							sqlCriteriaText = "%" + sqlCriteriaText;
							break;
					}

					// For example, field Adı, mode İçinde and text ALI give WHERE (Customers.Name
					// LIKE @SearchText) with @SearchText set to %ALI%, ordered by Customers.Name.
					// The typed text enters the query only as that parameter.
					MasterDA.SelectCommand.CommandText = sqlSelectPart + "WHERE (" + sqlBetweenPart + sqlCriteriaPart + "@SearchText) AND " + sqlCustomersAuthCode + "ORDER BY " + sqlBetweenPart;
					MasterDA.SelectCommand.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = sqlCriteriaText;

				}

				// The old result table is removed so that Fill builds CustomerSearchResult anew
				// from this query's columns.
				if (MasterDS.Tables["CustomerSearchResult"] != null) {
					MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
					MasterDS.Tables.Remove("CustomerSearchResult");
				}

				Cursor.Current = Cursors.WaitCursor;
				MasterDA.Fill(MasterDS, "CustomerSearchResult");
				Cursor.Current = Cursors.Default;

				// When nothing matches, the panel closes, navigation is re-enabled and focus
				// returns to CustomerCode.
				if (MasterDS.Tables["CustomerSearchResult"].Rows.Count == 0) {
					MessageBox.Show("Kayıt Bulunamadı!");
					MasterDS.Tables["CustomerSearchResult"].Rows.Clear();
					MasterDS.Tables.Remove("CustomerSearchResult");
					plCustomerSearch.Visible = false;
					plCustomerSearchResult.Visible = false;
					lbSelectOperation.Enabled = true;
					lbMasterNext.Enabled = true;
					lbNew.Enabled = true;
					lbDelete.Enabled = true;
					MasterView.Enabled = true;
					MasterView.Items["CustomerCode"].SetFocus();
				}
				else {
					// Results are shown only while no detail lines exist. The list is unbound and
					// then bound to the table Fill just built, its first row is made active and
					// the button becomes Kapat.
					if (MasterDS.Tables["Details"].Rows.Count == 0) {
						CustomerSearchResultList.DataSource = null;
						CustomerSearchResultList.DataSource = MasterDS.Tables["CustomerSearchResult"];
						plCustomerSearch.Visible = true;
						plCustomerSearchResult.Visible = true;
						lbSelectOperation.Enabled = false;
						lbMasterNext.Enabled = false;
						MasterView.Enabled = false;
						lbCustomerFind.Text = "Kapat";
						CustomerSearchResultList.ActiveRowIndex = 0;
						CustomerSearchResultList.Focus();
					}
					else
						MessageBox.Show("Stok Seçilmiş Fişlerin Carisi Değiştirilemez!");
				}
			}
		}

		private void lbSummaryBack_Click(object sender, System.EventArgs e) {
			plSummary.Visible = false;
			plDetail.Visible = true;
		}

		/// <summary>
		/// Returns dblPercent percent of dblValue. For example, 250 at 18 gives 250 * 18 / 100 =
		/// 45.
		/// </summary>
		private double CalculatePercent(double dblValue, double dblPercent) {
			return dblValue * dblPercent / 100.0;
		}


		/// <summary>
		/// Finds the group for a VAT rate by exact double comparison, or appends a new group with
		/// every total zeroed, so each distinct rate gets one group. Calls with rates 18 and then 8
		/// leave two groups, and a later call with 18 reuses the first.
		/// </summary>
		private VatGroup GetVatGroup(double aVatRate) {

			VatGroup tmpVatGroup = null;
			if (VatGroups.Count > 0) {
				for (int i = 0; i < VatGroups.Count; i++) {
					if (((VatGroup)VatGroups[i]).VatRate == aVatRate) {
						tmpVatGroup = (VatGroup)VatGroups[i];

						break;
					}
				}
			}
			if (tmpVatGroup == null) {
				tmpVatGroup = new VatGroup(aVatRate);

				tmpVatGroup.StockTotal = 0;
				tmpVatGroup.ServiceTotal = 0;
				tmpVatGroup.DetailDiscountTotal = 0;
				tmpVatGroup.OperationDiscountTotal = 0;
				tmpVatGroup.PreVatTotal = 0;
				tmpVatGroup.VatTotal = 0;
				tmpVatGroup.OriginalPreVat = 0;
				tmpVatGroup.PreVatFrac = 0;
				tmpVatGroup.OriginalVat = 0;
				tmpVatGroup.VatFrac = 0;

				VatGroups.Add(tmpVatGroup);
			}

			return tmpVatGroup;
		}

		/// <summary>
		/// Sums the named VatGroup property over all groups, finding it among the type's public
		/// properties through reflection. A name that matches no property adds nothing, and an
		/// empty VatGroups gives 0. With RoundNumbers set, RoundOnSum passes each group's value
		/// through myRound(…, 2) before adding; otherwise only the final sum is rounded, so the two
		/// results can differ.
		/// </summary>
		private double GetTotalValue(string aPropertyName, bool RoundNumbers, bool RoundOnSum) {
			double retVal = 0;
			if (VatGroups.Count > 0) {
				VatGroup tmpVatGroup = null;
				for (int i = 0; i < VatGroups.Count; i++) {
					tmpVatGroup = (VatGroup)VatGroups[i];
					Type tmpVatGroupType = tmpVatGroup.GetType();
					PropertyInfo[] pInfo = tmpVatGroupType.GetProperties();
					foreach (PropertyInfo p in pInfo) {
						if (p.Name == aPropertyName) {
							if (RoundNumbers && RoundOnSum) {
								retVal = retVal + myRound(Convert.ToDouble(p.GetValue(tmpVatGroup, null)), 2);
							}
							else {
								retVal = retVal + Convert.ToDouble(p.GetValue(tmpVatGroup, null));
							}
							break;
						}
					}
				}
			}
			if (RoundNumbers && !RoundOnSum)
				retVal = myRound(retVal, 2);

			return retVal;
		}



		/// <summary>
		/// Adds up each group's DetailDiscountTotal after passing it through myRound(…, 2).
		/// VatState is set to 0 on entry, so that case is taken for every group whatever value is
		/// passed in.
		/// </summary>
		private double CalculateDetailDiscountTotal(int VatState, bool RoundNumbers) {
			// byte VatState - 0 VatState excluded - 1 VatStateIncluded

			double retValue = 0;

			VatState = 0;

			if (VatGroups.Count > 0) {
				VatGroup tmpVatGroup = null;
				for (int i = 0; i < VatGroups.Count; i++) {
					tmpVatGroup = (VatGroup)VatGroups[i];
					switch (VatState) {
						case 0: //Vat Excluded
							retValue = retValue + myRound(tmpVatGroup.DetailDiscountTotal, 2);
							break;
						case 1: //Vat Included
							if (RoundNumbers) {
								// This branch takes VAT out of the discount. For example, 118 at
								// rate 18 becomes 118 / 1.18 = 100.
								retValue = retValue + myRound(tmpVatGroup.DetailDiscountTotal / (1.0 + tmpVatGroup.VatRate / 100.0), 2);
							}
							else {
								retValue = retValue + tmpVatGroup.DetailDiscountTotal / (1.0 + tmpVatGroup.VatRate / 100.0);
							}
							break;
					}
				}
			}

			return retValue;
		}


		/// <summary>
		/// Zeroes the same VatGroup totals that GetVatGroup initialises, plus the form-level
		/// totals. No group is removed from VatGroups, so rates seen earlier keep their entries for
		/// the next calculation.
		/// </summary>
		private void ResetCalculationValues() {
			if (VatGroups.Count > 0) {
				VatGroup tmpVatGroup = null;
				for (int i = VatGroups.Count - 1; i > -1; i--) {
					tmpVatGroup = (VatGroup)VatGroups[i];

					tmpVatGroup.StockTotal = 0;
					tmpVatGroup.ServiceTotal = 0;
					tmpVatGroup.DetailDiscountTotal = 0;
					tmpVatGroup.OperationDiscountTotal = 0;
					tmpVatGroup.PreVatTotal = 0;
					tmpVatGroup.VatTotal = 0;
					tmpVatGroup.OriginalPreVat = 0;
					tmpVatGroup.PreVatFrac = 0;
					tmpVatGroup.OriginalVat = 0;
					tmpVatGroup.VatFrac = 0;
				}
			}

			DetailTotal = 0;
			PreVATTotal = 0;
			VATTotal = 0;
			StockTotal = 0;
			ServiceTotal = 0;
			DetailDiscountTotal = 0;
			OperationTotal = 0;
			scrOpDiscountTotal1 = 0;
			scrOpDiscountTotal2 = 0;
			CurrentOperationTotal = 0;
			OpDiscountTotal1Frac = 0;
			OpDiscountTotal2Frac = 0;
		}
	}
}
