/*
 * Computes an operation's totals from its detail rows, checks the operation and saves it, reacts
 * to edits in the summary panel, and shows each customer's balances per currency in the customer
 * search list. CalculateOperation first runs CalculateRows without operation discounts to get the
 * gross and line-discount totals. It then turns any fixed operation discount amounts into rates
 * from those figures, runs CalculateRows again to spread the discounts over the rows, and fills
 * SummaryView. The summary item handler updates the shared discount, rounding and currency fields
 * and recalculates; the save handler recalculates, runs its checks through a KeepGo flag, and
 * writes the totals into MasterView's current row before SaveOperationAndDetails. InsertDetails
 * and RemoveDetails add and remove balance rows under a selected customer row, tracking their
 * place through LastSelectedRowIndex and LastAddedRowCount.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.ServiceModel;
using Customers;
using Sync;

namespace NorteBex
{
	public partial class frmProductOperation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Walks the Details rows, skipping deleted ones and those with CardType 6 or the package
		/// card type, and writes per-row totals. It adds into DetailDiscountTotal,
		/// scrOpDiscountTotal1/2 and the row's VAT group without clearing them, so callers run
		/// ResetCalculationValues first. dscRate1 and dscRate2 are operation discount percentages,
		/// 0 meaning none. Example row: Quantity 3 × Price 10 gives Total 30; DiscountRate1 10
		/// takes 3.00, leaving 27; a DiscountTotal2 of 2 with rate 0 leaves 25; dscRate1 20 takes
		/// 5, leaving 20; with VatState 1 and VATRate 18, 20 / 1.18 gives TotalBeforeVAT 16.95.
		/// </summary>
		private void CalculateRows(double dscRate1, double dscRate2)
		{
			VatGroup myVatGroup;
            foreach (DataRow dr in MasterDS.Tables["Details"].Rows)
            {
                if (dr.RowState != DataRowState.Deleted && Convert.ToInt32(dr["CardType"]) != 6 && Convert.ToInt32(dr["CardType"]) != (int)StockCardTypeConstants.scPackage)
                {
                    myVatGroup = GetVatGroup(Convert.ToDouble(dr["VATRate"]));
                    // The line total is rounded to 2 decimals before any discount, and DetailTotal
                    // then carries the running amount through every discount step.
                    dr["Total"] = myRound(Convert.ToDouble(dr["Quantity"]) * Convert.ToDouble(dr["Price"]), 2);
				
                    DetailTotal = Convert.ToDouble(dr["Total"]);
				
                    // The five line discounts cascade: each percentage applies to what is left
                    // after the earlier ones and is rounded to 2 decimals, while a rate of 0 or
                    // less keeps the stored DiscountTotal amount as a fixed sum. Each amount is
                    // subtracted from the running total, added to DetailDiscountTotal and written
                    // back to its column.
                    if (Convert.ToDouble(dr["DiscountRate1"]) > 0)
                        dummyValue = myRound(DetailTotal * Convert.ToDouble(dr["DiscountRate1"]) / 100, 2);
                    else
                        dummyValue = Convert.ToDouble(dr["DiscountTotal1"]);

                    DetailTotal -= dummyValue;
                    DetailDiscountTotal += dummyValue;
                    dr["DiscountTotal1"] = dummyValue;
				
                    if (Convert.ToDouble(dr["DiscountRate2"]) > 0)
                        dummyValue = myRound(DetailTotal * Convert.ToDouble(dr["DiscountRate2"]) / 100, 2);
                    else
                        dummyValue = Convert.ToDouble(dr["DiscountTotal2"]);

                    DetailTotal -= dummyValue;
                    DetailDiscountTotal += dummyValue;
                    dr["DiscountTotal2"] = dummyValue;
				
                    if (Convert.ToDouble(dr["DiscountRate3"]) > 0)
                        dummyValue = myRound(DetailTotal * Convert.ToDouble(dr["DiscountRate3"]) / 100, 2);
                    else
                        dummyValue = Convert.ToDouble(dr["DiscountTotal3"]);

                    DetailTotal -= dummyValue;
                    DetailDiscountTotal += dummyValue;
                    dr["DiscountTotal3"] = dummyValue;
				
                    if (Convert.ToDouble(dr["DiscountRate4"]) > 0)
                        dummyValue = myRound(DetailTotal * Convert.ToDouble(dr["DiscountRate4"]) / 100, 2);
                    else
                        dummyValue = Convert.ToDouble(dr["DiscountTotal4"]);

                    DetailTotal -= dummyValue;
                    DetailDiscountTotal += dummyValue;
                    dr["DiscountTotal4"] = dummyValue;
				
                    if (Convert.ToDouble(dr["DiscountRate5"]) > 0)
                        dummyValue = myRound(DetailTotal * Convert.ToDouble(dr["DiscountRate5"]) / 100, 2);
                    else
                        dummyValue = Convert.ToDouble(dr["DiscountTotal5"]);

                    DetailTotal -= dummyValue;
                    DetailDiscountTotal += dummyValue;
                    dr["DiscountTotal5"] = dummyValue;
				
                    // The operation discount share is not rounded while it reduces DetailTotal and
                    // builds scrOpDiscountTotal1; only the copy stored in the row is rounded.
                    if (dscRate1 > 0)
                    {
                        dummyValue = DetailTotal * dscRate1 / 100;
                        dr["OperationDiscountTotal1"] = myRound(dummyValue, 2);
					
                        // When a fixed operation discount is being spread, OpDiscountTotal1Frac
                        // holds the amount not yet given to rows, and a row whose rounded share
                        // exceeds it gets only that remainder. Example: 10.00 over rows with
                        // shares 3.34, 3.33 and 3.34 leaves 6.66, then 3.33, and the third row is
                        // capped at 3.33. Once the remainder reaches 0, no further capping
                        // happens.
                        if (OpDiscountTotal1Frac > 0)
                            if (Convert.ToDouble(dr["OperationDiscountTotal1"]) > OpDiscountTotal1Frac)
                            {
                                dr["OperationDiscountTotal1"] = OpDiscountTotal1Frac;
                                OpDiscountTotal1Frac = 0;
                            }
                            else
                                OpDiscountTotal1Frac -= Convert.ToDouble(dr["OperationDiscountTotal1"]);
					
                        DetailTotal -= dummyValue;
                        scrOpDiscountTotal1 += dummyValue;
                    }

                    // The second operation discount works like the first but applies to the amount
                    // left after it, with OpDiscountTotal2Frac capping the row shares.
                    if (dscRate2 > 0)
                    {
                        dummyValue = DetailTotal * dscRate2 / 100;
                        dr["OperationDiscountTotal2"] = myRound(dummyValue, 2);
					
                        if (OpDiscountTotal2Frac > 0)
                            if (Convert.ToDouble(dr["OperationDiscountTotal2"]) > OpDiscountTotal2Frac)
                            {
                                dr["OperationDiscountTotal2"] = OpDiscountTotal2Frac;
                                OpDiscountTotal2Frac = 0;
                            }
                            else
                                OpDiscountTotal2Frac -= Convert.ToDouble(dr["OperationDiscountTotal2"]);
					
                        DetailTotal -= dummyValue;
                        scrOpDiscountTotal2 += dummyValue;
                    }

                    // Only the five line discounts go into the group's DetailDiscountTotal;
                    // operation discounts are not included.
                    myVatGroup.DetailDiscountTotal += Convert.ToDouble(dr["DiscountTotal1"]) + Convert.ToDouble(dr["DiscountTotal2"])
								 + Convert.ToDouble(dr["DiscountTotal3"]) + Convert.ToDouble(dr["DiscountTotal4"])
								 + Convert.ToDouble(dr["DiscountTotal5"]);
				
                    // With VatState 1 the running amount is treated as including VAT, so dividing
                    // by 1 + rate/100 extracts the pre-VAT part; otherwise it is already pre-VAT.
                    if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 1)
                        DetailTotal /= 1 + Convert.ToDouble(dr["VATRate"]) / 100;
				
                    myVatGroup.OriginalPreVat = DetailTotal;
                    // PreVatFrac is the rounding remainder left by earlier rows of the same VAT
                    // group, so adding it before rounding keeps the rounded row values summing to
                    // the rounded group total.
                    dr["TotalBeforeVAT"] = myRound(myVatGroup.OriginalPreVat + myVatGroup.PreVatFrac, 2);
				
                    // Stock and service totals use the gross line Total, before any discount; rows
                    // with a null ProductType or another type count toward neither.
                    if (dr["ProductType"] != DBNull.Value)
                    {
                        if ((byte)dr["ProductType"] == (byte)ProductType.ptStock)
                            myVatGroup.StockTotal += Convert.ToDouble(dr["Total"]);
                        if ((byte)dr["ProductType"] == (byte)ProductType.ptService)
                            myVatGroup.ServiceTotal += Convert.ToDouble(dr["Total"]);
                    }
				
                    // Group totals accumulate unrounded values; the carried remainders are added
                    // only afterwards, for the row columns.
                    myVatGroup.PreVatTotal += myVatGroup.OriginalPreVat;

                    myVatGroup.OriginalVat = CalculatePercent(myVatGroup.OriginalPreVat, myVatGroup.VatRate);
                    myVatGroup.VatTotal += myVatGroup.OriginalVat;

                    myVatGroup.OriginalVat += myVatGroup.VatFrac;
                    myVatGroup.OriginalPreVat += myVatGroup.PreVatFrac;

                    // With isArrested only the ArrestRevenueRate share of the VAT is written to
                    // the row, while the carried remainder stays based on the full VAT.
                    if (isArrested)
                        dr["VATTotal"] = myRound(myVatGroup.OriginalVat * ArrestRevenueRate, 2);
                    else
                        dr["VATTotal"] = myRound(myVatGroup.OriginalVat, 2);
				
                    // The part cut off by rounding is kept for the next row of the same group.
                    // Example: a VAT of 1.234 is written as 1.23 and leaves 0.004; a next VAT of
                    // 1.237 becomes 1.241, is written as 1.24 and leaves 0.001.
                    myVatGroup.PreVatFrac = myVatGroup.OriginalPreVat - myRound(myVatGroup.OriginalPreVat, 2);
                    myVatGroup.VatFrac = myVatGroup.OriginalVat - myRound(myVatGroup.OriginalVat, 2);
                }
            }

            // Totals are then taken from the VAT groups; if any of these calls throws, the
            // exception is dropped and the values set before it stay, so DetailDiscountTotal can
            // keep the sum built in the loop.
            try
            {
                StockTotal = GetTotalValue("StockTotal", false, false);
                ServiceTotal = GetTotalValue("ServiceTotal", false, false);
                DetailDiscountTotal = CalculateDetailDiscountTotal(Convert.ToInt32(MasterView.CurrentRow["VatState"]), true);
            }
            catch 
            {
            }

            // VATTotal holds the ArrestRevenueRate share rounded to 2 decimals and
            // ArrestedVATTotal the unrounded rest, which CalculateOperation also subtracts when
            // VatState is 1. Without isArrested, ArrestedVATTotal is not set here.
            if (isArrested)
            {
                VATTotal = myRound(GetTotalValue("VatTotal", true, true) * ArrestRevenueRate, 2);
                ArrestedVATTotal = GetTotalValue("VatTotal", true, true) - (GetTotalValue("VatTotal", true, true) * ArrestRevenueRate);
            }
            else
                VATTotal = GetTotalValue("VatTotal", true, true);
		}

		/// <summary>
		/// Works out the operation totals in up to two passes and shows them in SummaryView. The
		/// first pass, without operation discounts, gives the gross stock and service totals and
		/// the line discounts needed to turn a fixed discount amount into a percentage. The second
		/// pass runs only when a discount applies and spreads those percentages over the rows.
		/// </summary>
		private void CalculateOperation()
		{
			ResetCalculationValues();
			
			CalculateRows(0, 0);

			double dummy = 0;
			double dscRate1 = 0;
			double dscRate2 = 0;

			// An entered percentage wins; a fixed amount is converted to a rate only when that
			// rate is 0.
			if (OpDiscountRate1 > 0)
				dscRate1 = OpDiscountRate1;

			if (OpDiscountRate2 > 0)
				dscRate2 = OpDiscountRate2;

			if (OpDiscountTotal1 > 0 && OpDiscountRate1 == 0)
			{
				// Rate 1 is the amount over the net left after line discounts. Example: stock 150
				// + service 50 − line discounts 0 = 200, so an amount of 10 gives 5%. A net of 0
				// leaves the rate at 0.
				dummy = StockTotal + ServiceTotal - DetailDiscountTotal;

				if (dummy != 0)
					dscRate1 = OpDiscountTotal1 / dummy * 100;
			}

			if (OpDiscountTotal2 > 0 && OpDiscountRate2 == 0)
			{
				dummy = 0;

				// Rate 2 is based on the net left after discount 1. Continuing the example, 5% of
				// 200 is 10, leaving 190, so an amount of 19 gives 10%.
				if (dscRate1 > 0)
				{
					dummy = StockTotal + ServiceTotal - DetailDiscountTotal;
					dummy = dscRate1 * dummy / 100;
				}

				dscRate2 = StockTotal + ServiceTotal - (DetailDiscountTotal + dummy);

				if (dscRate2 != 0)
					dscRate2 = OpDiscountTotal2 / dscRate2 * 100;
			}

			if (dscRate1 > 0 || dscRate2 > 0)
			{
				// Accumulators are cleared again because the second pass rebuilds them, and the
				// Frac fields are set to the entered amounts so that row shares can be capped to
				// them.
				ResetCalculationValues();

				OpDiscountTotal1Frac = OpDiscountTotal1;
				OpDiscountTotal2Frac = OpDiscountTotal2;

				CalculateRows(dscRate1, dscRate2);
			}

			DetailDiscountTotal = myRound(DetailDiscountTotal, 2);
			scrOpDiscountTotal1 = myRound(scrOpDiscountTotal1, 2);
			scrOpDiscountTotal2 = myRound(scrOpDiscountTotal2, 2);
			// The discount amounts are replaced by the sums actually spread over the rows, so an
			// entered fixed amount is shown and saved as that recomputed value.
			OpDiscountTotal1 = scrOpDiscountTotal1;
			OpDiscountTotal2 = scrOpDiscountTotal2;

			// With VatState 1 the pre-VAT total is what remains of the gross after discounts and
			// VAT; with VatState 0 it is the sum of the groups' pre-VAT amounts. Any other
			// VatState leaves PreVATTotal as it was.
			if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 1)
			{
				PreVATTotal = StockTotal + ServiceTotal - (DetailDiscountTotal + scrOpDiscountTotal1 + scrOpDiscountTotal2 + VATTotal + ArrestedVATTotal);
				PreVATTotal = myRound(PreVATTotal, 2);
			}

			if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 0)
			{
				PreVATTotal = GetTotalValue("PreVatTotal", true, false);
			}
			
			// OpRoundTotal is part of OperationTotal here, but the Total item and the saved
			// OperationTotal both subtract it again.
			OperationTotal = PreVATTotal + VATTotal + OpRoundTotal;
			
			// Converts to the document currency by dividing by its rate; a rate of 0 would give an
			// infinite or undefined double, so the result is forced to 0 in that case. The
			// conversion uses OperationTotal before it is rounded.
			CurrentOperationTotal = OperationTotal / Convert.ToDouble(MasterView.CurrentRow["CurrentCurrencyValue"]);
			
			if (OperationTotal == 0 || Convert.ToDouble(MasterView.CurrentRow["CurrentCurrencyValue"]) == 0)
				CurrentOperationTotal = 0;
				
			
			OperationTotal = myRound(OperationTotal, 2);
			SummaryView.Items["StockTotal"].Value = Convert.ToString(StockTotal);
			SummaryView.Items["ServiceTotal"].Value = Convert.ToString(ServiceTotal);
			SummaryView.Items["DetailDiscountTotal"].Value = Convert.ToString(DetailDiscountTotal);
			SummaryView.Items["DiscountTotal1"].Value = Convert.ToString(OpDiscountTotal1);
			SummaryView.Items["DiscountTotal2"].Value = Convert.ToString(OpDiscountTotal2);
			SummaryView.Items["PreTotal"].Value = Convert.ToString(PreVATTotal);
			SummaryView.Items["VATTotal"].Value = Convert.ToString(VATTotal);
			SummaryView.Items["Total"].Value = Convert.ToString(OperationTotal - OpRoundTotal);
			SummaryView.Items["CurrentTotal"].Value = Convert.ToString(myRound(CurrentOperationTotal, 2));
		}

		/// <summary>
		/// Runs when the user confirms the summary panel. Each check can clear KeepGo, most later
		/// checks are skipped once it is false, and only if it survives all of them are the totals
		/// written to MasterView and saved.
		/// </summary>
		private void lbSummaryNext_Click(object sender, System.EventArgs e)
		{
			bool KeepGo = true;
			
            // A prnOperationID above -1 means an existing operation is being edited, so edit
            // rights are needed; otherwise add rights are needed.
            if (prnOperationID > -1)
            {
                if (!frmMain.CheckSection((int)OpType, (int)Section.EditOperation))
                {
                    KeepGo = false;
                    MessageBox.Show("Değiştirme Yetkiniz Yok!");
                }
            }
            else
            {
                if (!frmMain.CheckSection((int)OpType, (int)Section.AddOperation))
                {
                    KeepGo = false;
                    MessageBox.Show("Yeni Evrak Kayıt Yetkiniz Yok!");
                }
            }
			
			// Recalculates before the checks so that OperationTotal and the other totals they read
			// are current.
			CalculateOperation();

			if (DetailsList.DataRows.Count == 0)
			{
				KeepGo = false;
				MessageBox.Show("Boş Evrak Kayıt Edilemez!");
			}
			
			if (KeepGo)
			{
                if (MasterView.Items["DocumentNo"].Text == "")
				{
					KeepGo = false;
					MessageBox.Show("Fiş No Alanını Boş Geçemezsiniz!");
					MasterView.Items["DocumentNo"].SetFocus();
				}
			}
			
			if (KeepGo)
			{
                if (MasterView.Items["CustomerName"].Text == "")
				{
					KeepGo = false;
					MessageBox.Show("Cari Alanını Boş Geçemezsiniz!");
					MasterView.Items["CustomerName"].SetFocus();
				}
			}
			
			if (KeepGo)
			{
				// A checkDocumentTotal of 1 forbids a zero total, and 2 asks for confirmation with
				// No as the default; 0 allows a zero total without asking.
				if (OperationTotal == 0 && checkDocumentTotal > 0)
				{
					if (checkDocumentTotal == 1)
					{
						KeepGo = false;
						MessageBox.Show("Sıfır Tutarlı Fatura Kaydedilemez!");
					}
					
					if (checkDocumentTotal == 2)
					{
						DialogResult r = MessageBox.Show("Sıfır Tutarlı Fatura Kaydedilecek! Onaylıyormsunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						KeepGo = (r == DialogResult.Yes);
					}
				}
			}
			
			if (KeepGo)
			{
				// Over ArrestLimit, a new invoice can be re-entered as the matching arrested type:
				// this form stops saving and opens a second frmProductOperation modally with
				// arrOwner pointing back here, and retail invoices map to arrested sales. For an
				// operation being edited, only a warning is shown and saving continues.
				if (CheckArrestLimit)
				{
					if (OpType == OperationType.opPurchaseInvoice || OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice)
					{
                        if (OperationTotal - OpRoundTotal > ArrestLimit)
						{
							if (isNewOperation)
							{
								DialogResult r = MessageBox.Show("Fatura tutarı tevkifat limitini aştı! Tevkifatlı fatura olarak kaydedilsinmi?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
								
								if (r == DialogResult.Yes)
								{
									KeepGo = false;
									Cursor.Current = Cursors.WaitCursor;
									
									frmProductOperation f = new frmProductOperation();
									f.arrOwner = this;
									
									if (OpType == OperationType.opPurchaseInvoice)
										f.OpType = OperationType.opArrestedPurchaseInvoice;
									
									if (OpType == OperationType.opSalesInvoice)
										f.OpType = OperationType.opArrestedSalesInvoice;
									
									if (OpType == OperationType.opRetailInvoice)
										f.OpType = OperationType.opArrestedSalesInvoice;
									
									f.ShowDialog();
									f.Dispose();
								}
								else
									KeepGo = true;
							}
							else
								MessageBox.Show("Fatura tutarı tevkifat limitini aştı! Tevkifatlı olarak kaydediniz!");
						}
					}
				}
			}
			
			// minRevenue is cleared on every attempt and is set only by the open-account branch
			// below.
			minRevenue = 0;
			
			bool LoanCheckNeeded;

			// The credit limit check applies to payment types other than cash and credit card, and
			// only when both LoanLimit and LoanAction are positive. If the payment type value
			// cannot be converted, the check is done anyway.
			try
			{
				LoanCheckNeeded = !(Convert.ToInt32(MasterView.Items["PaymentType"].Value) == (int)PaymentType.ptCash || Convert.ToInt32(MasterView.Items["PaymentType"].Value) == (int)PaymentType.ptCreditCard) && LoanLimit > 0 && LoanAction > 0;
			}
			catch
			{
				LoanCheckNeeded = true;
			}
			
			
			if (KeepGo && LoanCheckNeeded)
			{
				switch (OpType)
				{
					case OperationType.opPurchaseInvoice:
					case OperationType.opSalesInvoice:
					case OperationType.opPurchaseInvoiceReturn:
					case OperationType.opRetailInvoice:
					case OperationType.opPurchaseWayBill:
					case OperationType.opSalesWayBill:
					case OperationType.opPurchaseWayBillReturn:
					case OperationType.opSalesWayBillReturn:
					case OperationType.opArrestedSalesInvoice:
					case OperationType.opArrestedPurchaseInvoice:
						
						double currentBalance = 0;
						double currentOperationTotal = 0;
						object o = null;
						
						SqlCeCommand dcom = new SqlCeCommand();
						dcom.Connection = frmMain.DBConnection;
						dcom.CommandText = "SELECT CurrencyID, (CASE WHEN LoanTotal IS NULL THEN 0 ELSE LoanTotal END) - (CASE WHEN CreditTotal IS NULL THEN 0 ELSE CreditTotal END) FROM Balances WHERE CustomerID = @CustomerID";
						dcom.Parameters.Add("@CustomerID", SqlDbType.Int).Value = Convert.ToInt32(MasterView.Items["CustomerName"].Value);
						
						SqlCeDataReader dread;
						
						dread = dcom.ExecuteReader();
						
						while (dread.Read())
						{
							if (!dread.IsDBNull(0))
							{
								// Balances in every currency are turned into local currency at the
								// current rate and added up, a null total counting as 0. Rows with a
								// null CurrencyID are left out.
								currentBalance += dread.GetDouble(1) * GetCurrency(dread.GetInt32(0));
							}
						}
						
						dread.Close();
						dread.Dispose();
					
						dcom.Dispose();

						// When editing a saved operation whose stored PaymentType is 0, its stored
						// total is taken off the balance before the new total is added, so the
						// projection uses the new amount in place of the old one.
						if (prnOperationID > -1)
						{
							o = DB.ExecuteScalar("SELECT PaymentType FROM Operations WHERE ID = " + Convert.ToString(prnOperationID));
							
							if (o != null)
							{
								if (Convert.ToInt32(o) == 0)
								{
									o = DB.ExecuteScalar("SELECT OperationTotal FROM Operations WHERE ID = " + Convert.ToString(prnOperationID));
									
									if (o != null)
										currentOperationTotal = Convert.ToDouble(o);
								}
							}
						}
						
						// The projected balance is compared with LoanLimit. Example: a balance of
						// 900, an old total of 0, a new total of 300 and a limit of 1000 give
						// 1200, which is over by 200.
						if (currentBalance - currentOperationTotal + (OperationTotal - OpRoundTotal) > LoanLimit)
						{
							// For invoice types on open account the excess is not blocked but
							// stored in minRevenue (200 in the example). Otherwise LoanAction 1
							// blocks the save, 2 asks with No as the default, and any other value
							// lets it continue.
							if ((OpType == OperationType.opPurchaseInvoice || OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice ||
							    OpType == OperationType.opPurchaseInvoiceReturn || OpType == OperationType.opSalesInvoiceReturn
							    || OpType == OperationType.opArrestedPurchaseInvoice || OpType == OperationType.opArrestedSalesInvoice) &&
							    (PaymentType)Convert.ToInt32(MasterView.Items["PaymentType"].Value) == PaymentType.ptOpen)
							{
								minRevenue = currentBalance - currentOperationTotal + (OperationTotal - OpRoundTotal) - LoanLimit;
							}
							else
							{
								switch (LoanAction)
								{
									case 1:
										MessageBox.Show("Toplam Risk, Açık Hesap Risk limitini aşmıştır, İşleme devam edemezsiniz!");
										KeepGo = false;
										break;
									case 2:
										DialogResult r = MessageBox.Show("Toplam Risk, Açık Hesap Risk limitini aşmıştır, devam etmek istiyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
										KeepGo = (r == DialogResult.Yes);
										break;
								}
							}
						}
						break;
				}
			}
				
			if (KeepGo)
			{
				Cursor.Current = Cursors.WaitCursor;
				
				// OperationTotal is stored without OpRoundTotal, which goes into its own
				// RoundTotal column.
				MasterView.CurrentRow["ProductTotal"] = StockTotal;
				MasterView.CurrentRow["ServiceTotal"] = ServiceTotal;
				MasterView.CurrentRow["DetailDiscountTotal"] = DetailDiscountTotal;
				MasterView.CurrentRow["DetailVATTotal"] = VATTotal;
				MasterView.CurrentRow["DiscountRate1"] = OpDiscountRate1;
				MasterView.CurrentRow["DiscountTotal1"] = OpDiscountTotal1;
				MasterView.CurrentRow["DiscountRate2"] = OpDiscountRate2;
				MasterView.CurrentRow["DiscountTotal2"] = OpDiscountTotal2;
				MasterView.CurrentRow["PreTotal"] = PreVATTotal;
				MasterView.CurrentRow["VATTotal"] = VATTotal;
				
				MasterView.CurrentRow["RoundTotal"] = OpRoundTotal;
				
				MasterView.CurrentRow["OperationTotal"] = OperationTotal - OpRoundTotal;
				MasterView.CurrentRow["ReportCurrency"] = frmMain.ReportCurrencyValue;
				MasterView.CurrentRow["CurrentOperationTotal"] = CurrentOperationTotal;
				
				// The report-currency total is set to 0 instead of dividing when either value is
				// 0.
				if (OperationTotal - OpRoundTotal == 0 || frmMain.ReportCurrencyValue == 0)
					MasterView.CurrentRow["OperationTotalReport"] = 0;
				else
					MasterView.CurrentRow["OperationTotalReport"] = myRound((OperationTotal - OpRoundTotal) / frmMain.ReportCurrencyValue, 2);

				SaveOperationAndDetails();

				plSummary.Visible = false;
				plMaster.Visible = true;

				Cursor.Current = Cursors.Default;
				
				// In isPeykanMode, the data.txt file under ApplicationPath is deleted once the
				// operation is saved.
				if (frmMain.isPeykanMode && System.IO.File.Exists(frmMain.ApplicationPath + "data.txt"))
				{
					System.IO.File.Delete(frmMain.ApplicationPath + "data.txt");
				}
				
				// When SaveDateAndSP is set, ShippingDate and SpecialArea1 are written to settings
				// under SaveValues.
				if (SaveDateAndSP)
				{
					AppSettings.WriteSettingValue("SaveValues", "ShippingDate", Convert.ToString(((Resco.Controls.DetailView.ItemDateTime)MasterView.Items["ShippingDate"]).DateTime));
					AppSettings.WriteSettingValue("SaveValues", "SpecialArea1", ((Resco.Controls.DetailView.ItemTextBox)MasterView.Items["SpecialArea1"]).Text);
				}
				
				// Printing and opening the revenue form follow only when CheckRelations returns
				// true, and each one depends on its own setting, which defaults to false.
				if (CheckRelations())
				{
					if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintAfterSave", "false")))
					{
						if (OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice || OpType == OperationType.opArrestedSalesInvoice)
							lbPrint_Click(lbSummaryNext, new EventArgs());
					}
					
					if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbGoRevenueAfterSave", "false")))
					{
						if (OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice || OpType == OperationType.opArrestedSalesInvoice)
						{
							if (Convert.ToInt32(MasterView.Items["PaymentType"].Value) == (int)PaymentType.ptCash)
							{
								frmRevenue f = new frmRevenue();
								
								// The outer check lets only sales, retail and arrested sales
								// invoices through, so this switch always takes the opRevenue and
								// cprCredit branch.
								switch (OpType)
								{
									case OperationType.opPurchaseInvoice:
									case OperationType.opSalesInvoiceReturn:
									case OperationType.opArrestedPurchaseInvoice:
										
										f.OpType = OperationType.opPayment;
										f.PrType = CurrentProcessType.cptLoan;
										
										break;
										
									case OperationType.opSalesInvoice:
									case OperationType.opPurchaseInvoiceReturn:
									case OperationType.opRetailInvoice:
									case OperationType.opArrestedSalesInvoice:

										f.OpType = OperationType.opRevenue;
										f.PrType = CurrentProcessType.cprCredit;

										break;
								}
								
								f.oboCustomerCode = MasterView.Items["CustomerCode"].Text;
								f.oboCustomerID = Convert.ToInt32(MasterView.Items["CustomerName"].Value);
								f.oboCustomerName = MasterView.Items["CustomerName"].Text;
								f.oboDocumentDate = Convert.ToDateTime(MasterView.Items["CreationDate"].Value);
								// The revenue form opens for this customer and currency with a
								// total of 0 and OwnedByOperation set; it is disposed after it
								// closes and a garbage collection is forced.
								f.oboTotal = 0;
								f.oboPayment = (PaymentType)Convert.ToInt32(MasterView.Items["PaymentType"].Value);
								f.oboCurrentCurrencyID = Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value);
								f.oboCurrentCurrencyValue = Convert.ToDouble(SummaryView.Items["CurrentCurrencyValue"].Value);
								f.oboRelatedRevenue = false;
								f.OwnedByOperation = true;
								
								f.ShowDialog();
								f.Dispose();
								
								f = null;
								System.GC.Collect();
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Copies the edited summary item into the form's fields and recalculates. Discount edits
		/// count only when the new value differs from SummaryValue. A percentage and a fixed amount
		/// for the same discount exclude each other, so entering one clears the other.
		/// </summary>
		private void SummaryView_ItemLostFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
		{
			ToggleKeyboard(false, false);
			
			if (e.Name == "DiscountRate1")
			{
				if (Convert.ToDouble(SummaryView.Items["DiscountRate1"].Value) != SummaryValue)
				{
					OpDiscountRate1 = Convert.ToDouble(SummaryView.Items["DiscountRate1"].Value);
					OpDiscountTotal1 = 0;
				}
			}
			
			if (e.Name == "DiscountRate2")
			{
				if (Convert.ToDouble(SummaryView.Items["DiscountRate2"].Value) != SummaryValue)
				{
					OpDiscountRate2 = Convert.ToDouble(SummaryView.Items["DiscountRate2"].Value);
					OpDiscountTotal2 = 0;
				}
			}
			
			if (e.Name == "DiscountTotal1")
			{
				if (Convert.ToDouble(SummaryView.Items["DiscountTotal1"].Value) != SummaryValue)
				{
					SummaryView.Items["DiscountRate1"].Value = 0;
					OpDiscountRate1 = 0;
					OpDiscountTotal1 = Convert.ToDouble(SummaryView.Items["DiscountTotal1"].Value);
				}
			}
			
			if (e.Name == "DiscountTotal2")
			{
				if (Convert.ToDouble(SummaryView.Items["DiscountTotal2"].Value) != SummaryValue)
				{
					SummaryView.Items["DiscountRate2"].Value = 0;
					OpDiscountRate2 = 0;
					OpDiscountTotal2 = Convert.ToDouble(SummaryView.Items["DiscountTotal2"].Value);
				}
			}
			
			if (e.Name == "RoundTotal")
			{
				OpRoundTotal = Convert.ToDouble(SummaryView.Items["RoundTotal"].Value);
			}
			
			// An entered document-currency total sets the rate to OperationTotal divided by it, to
			// 5 decimals; for example, 3000 over 100 gives 30. Only the displayed rate changes
			// here; MasterView's rate is updated when the CurrentCurrencyValue item itself loses
			// focus.
			if (e.Name == "CurrentTotal")
			{
				SummaryView.Items["CurrentCurrencyValue"].Value = myRound(OperationTotal / Convert.ToDouble(SummaryView.Items["CurrentTotal"].Value), 5);
			}

			// The local currency has a fixed rate of 1 and its total and rate fields are locked;
			// for another currency the rate comes from GetCurrency and falls back to 1 when it is
			// 0 or less.
			if (e.Name == "CurrentCurrency")
			{
				if (Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value) == frmMain.LocalCurrencyID)
				{
					MasterView.CurrentRow["CurrentCurrencyValue"] = 1;
					SummaryView.Items["CurrentCurrencyValue"].Value = 1;

					SummaryView.Items["CurrentTotal"].Enabled = false;
					SummaryView.Items["CurrentCurrencyValue"].Enabled = false;
				}
				else
				{
					MasterView.CurrentRow["CurrentCurrencyValue"] = Convert.ToDouble(GetCurrency(Convert.ToInt32(SummaryView.Items["CurrentCurrency"].Value)));
					SummaryView.Items["CurrentTotal"].Enabled = true;
					SummaryView.Items["CurrentCurrencyValue"].Enabled = true;
					
					if (Convert.ToDouble(MasterView.CurrentRow["CurrentCurrencyValue"]) <= 0)
						MasterView.CurrentRow["CurrentCurrencyValue"] = 1;
					
					SummaryView.Items["CurrentCurrencyValue"].Value = Convert.ToDouble(MasterView.CurrentRow["CurrentCurrencyValue"]);
				}
			}

			if (e.Name == "CurrentCurrencyValue")
			{
				MasterView.CurrentRow["CurrentCurrencyValue"] = Convert.ToDouble(SummaryView.Items["CurrentCurrencyValue"].Value);
			}
			
			// There is no recalculation after a CurrentTotal edit, because CalculateOperation
			// would rewrite CurrentTotal from MasterView's rate, which that branch has not
			// changed.
			if (e.Name != "CurrentTotal")
				CalculateOperation();
		}
		
		/// <summary>
		/// Inserts one row per foreign-currency balance of the customer directly below myRowIndex
		/// in CustomerSearchResultList and counts them in LastAddedRowCount. It stores myRowIndex
		/// in LastSelectedRowIndex so that RemoveDetails can find the rows later. Balances in the
		/// local currency are left out.
		/// </summary>
		private void InsertDetails(int myRowIndex, int myCustomerID)
		{
			LastSelectedRowIndex = myRowIndex;

			SqlCeCommand dcom = new SqlCeCommand();

			try
			{
				dcom.Connection = frmMain.DBConnection;

				// CustomerBalance is the absolute value of CreditTotal minus LoanTotal, or 0 when
				// CreditTotal is null. BalanceType is 'B' when that difference is negative, 'A'
				// when it is positive and a space when it is 0.
				dcom.CommandText = "SELECT " +
                    "Balances.CustomerID " +
                    ",Customers.Code " +
                    ",Customers.Name " +
                    ",CASE WHEN Balances.CreditTotal IS NULL " +
                    "THEN 0 " +
                    "ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 " +
                    "THEN (Balances.CreditTotal - Balances.LoanTotal) * -1 " +
                    "ELSE (Balances.CreditTotal - Balances.LoanTotal) END END " +
                    "AS CustomerBalance " +
                    ",CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) < 0 " +
                    "THEN 'B' ELSE CASE WHEN (Balances.CreditTotal - Balances.LoanTotal) > 0 " +
                    "THEN 'A' ELSE ' ' END END AS BalanceType " +
                    ",Currencies.Symbol CurrencySymbol " +
                    "FROM Balances " +
                    "LEFT JOIN Customers ON (Balances.CustomerID = Customers.ID) " +
                    "LEFT JOIN Currencies ON (Currencies.ID = Balances.CurrencyID) " +
                    "WHERE (Balances.CustomerID =" + Convert.ToString(myCustomerID) + ") " +
                    "AND (Balances.CurrencyID <> " + Convert.ToString(frmMain.LocalCurrencyID) + ")";

				SqlCeDataReader DataReader;

				DataReader = dcom.ExecuteReader();

				Resco.Controls.AdvancedList.Mapping myMapping = new Resco.Controls.AdvancedList.Mapping(DataReader);

				int i;

				CustomerSearchResultList.BeginInit();

				LastAddedRowCount = 0;
                while (DataReader.Read())
                {
                    // Each row is created with 3 as its template arguments, matching the template
                    // index RemoveDetails looks for, and copies every reader column by position.
                    Resco.Controls.AdvancedList.Row myRow = new Resco.Controls.AdvancedList.Row(3, 3, myMapping);
                    for (i = 0; i < DataReader.FieldCount; i++)
                    {
                        myRow[i] = DataReader[i];
                    }
                    // Incrementing first places each row just after the previous one, keeping
                    // query order under the selected row.
                    myRowIndex++;
                    CustomerSearchResultList.DataRows.Insert(myRowIndex, myRow);
                    LastAddedRowCount++;
                }

                DataReader.Close();
                DataReader.Dispose();

                CustomerSearchResultList.EndInit();
            }
			finally
			{
				dcom.Dispose();
			}
		}
		
		/// <summary>
		/// Removes the run of template-3 rows directly after myRowIndex, stopping at the first
		/// other row or at the end of the list. Nothing happens when myRowIndex is the last row.
		/// </summary>
		private void RemoveDetails(int myRowIndex)
		{
            if (myRowIndex < CustomerSearchResultList.DataRows.Count - 1)
            {
                CustomerSearchResultList.BeginInit();
                while (CustomerSearchResultList.DataRows[myRowIndex + 1].CurrentTemplateIndex == 3)
                {
                    CustomerSearchResultList.DataRows.RemoveAt(myRowIndex + 1);
                    if (myRowIndex == CustomerSearchResultList.DataRows.Count - 1)
                    {
                        break;
                    }
                }
                CustomerSearchResultList.EndInit();
            }
		}
		
		/// <summary>
		/// Selecting a template 1 row collapses the detail rows under it. A template 2 row first
		/// collapses the previous expansion and then expands the selected customer. Selecting a
		/// template 3 detail row is undone.
		/// </summary>
		private void CustomerSearchResultList_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			switch(e.DataRow.CurrentTemplateIndex)
			{
				case 1:
					RemoveDetails(e.RowIndex);
					break;
				case 2:
					RemoveDetails(LastSelectedRowIndex);
					// Removing rows below LastSelectedRowIndex shifts later rows up by
					// LastAddedRowCount, so only a selection below that row needs adjusting.
					// Example: with row 2 last selected and 3 detail rows at 3 to 5, picking index
					// 7 inserts under index 4, while picking index 1 uses 1 unchanged.
					if (e.RowIndex <= LastSelectedRowIndex)
						LastAddedRowCount = 0;
					InsertDetails(e.RowIndex - LastAddedRowCount, Convert.ToInt32(e.DataRow["CustomerID"]));
					break;
				case 3:
					e.DataRow.Selected = false;
					break;
			}
			
			Cursor.Current = Cursors.Default;
		}
	}
}
