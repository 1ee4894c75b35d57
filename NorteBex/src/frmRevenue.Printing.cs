/*
 * Prints the saved revenue document shown on the form and lays out the form's panels on its first
 * paint. Printing goes either through a remote print service or to a serial printer, using a
 * layout from an XML design file. The print click runs a chain of guards (printer, print right,
 * saved document, design file, user confirmation) that all feed one can_print flag. It can then
 * hand the job to the network service and stop. Local printing loads the design into FieldList and
 * the row counters, fetches the customer balance, and drives SmartDevicePrintEngine page by page:
 * the header on every page, detail rows split across pages, and the summary and footer only on the
 * last page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.IO;
using Customers;
using Sync;

namespace NorteBex
{
	/// <summary>
	/// Summary description for frmRevenue.
	/// </summary>
	public partial class frmRevenue : System.Windows.Forms.Form
	{
		
		#region Print Designer Functions

		/// <summary>
		/// The guards only clear can_print and show a message. The printer and permission checks
		/// both run, so both messages can appear. The saved-document and design-file checks run
		/// only while can_print is still true.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			
			bool can_print = true;
			if (ActivePrinterIndex == -1) { can_print = false; MessageBox.Show("Tanımlanmış Yazıcı Yok!"); }
			if (!frmMain.CheckSection((int)OpType, (int)RuleTypes.rtPrint)) { can_print = false; MessageBox.Show("Yazdırma Yetkiniz Yok!"); }
			if (can_print) { if (prnRevenueID==-1) { can_print = false; MessageBox.Show("Kaydedilmemiş Bir Tahsilat Fişini Yazdıramazsınız!"); } }
			if (can_print) { if (!System.IO.File.Exists(PrintDesignFN)) { MessageBox.Show("Dizayn Dosyası Bulunamadı!"); can_print = false; } }

			DialogResult dlg;
			if (can_print) 
			{
				// Button2 is No, so pressing Enter cancels the print.
				dlg = MessageBox.Show("Tahsilat Fişi Yazdırılacak! Onaylıyormusunuz?", 
					"Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
				can_print = (dlg == DialogResult.Yes);
			}			
			
			if (can_print) {
				
				bool print_ntw = false;
				// The network question is asked only when the cbPrintByNetwork setting reads True;
				// a missing setting defaults to False.
				if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintByNetwork", "False")))
				{
					dlg = MessageBox.Show("Yazdırma işlemi ağ yazıcısı üzerindenmi yapılacak?", "Onay", 
						MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
					print_ntw = dlg == DialogResult.Yes;
				}
				if (print_ntw) {
					// Synchronized is read as a byte and widened. Zero blocks network printing
					// with a message that the document has not been sent to the center.
					int sync_type = (byte)DB.ExecuteScalar(
						"Select Synchronized From CurrentMT Where ID = " + Convert.ToString(prnRevenueID));
					if (sync_type == 0 ) MessageBox.Show("Merkeze Gönderilmemiş Evrak Ağdan Yazdırılamaz!");
					else
					{
						bool print_result = false;
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
						// The service receives the stored company code, user name and password,
						// the operation type and the DocumentNo shown in MasterView. Only its true
						// or false result is reported to the user.
						print_result = frmMain.ByteWS.PrintOverNET(frmMain.WebServicePass, frmMain.DBName, 
							AppSettings.ReadSettingValue("Configuration", "CompanyCode", ""),
							AppSettings.ReadSettingValue("StartUp", "LastUserName", ""),
							AppSettings.ReadSettingValue("StartUp", "LastUserPass", ""),
							(int)OpType, MasterView.Items["DocumentNo"].Text);
						System.Windows.Forms.Cursor.Current = Cursors.Default;
						if (print_result) MessageBox.Show("Belge Yazdırıldı!");
						else  MessageBox.Show("Belge Yazdırılamadı!"); 
					}

					// Whatever the network outcome, this clears can_print so local printing is
					// skipped.
					can_print = false;
				}
				else can_print = true;
			}

			if (can_print) {
				// The remembered choice is stored per operation type under the key "DontAskAgain-"
				// plus (int)OpType; for example, an OpType of value 3 gives "DontAskAgain-3".
				if (cbDontAskAgain.Checked)
				{
					dlg = MessageBox.Show("Bu fiş artık sürekli seçtiğiniz yazıcıdan yazdırılacak! Onaylıyormusunuz?", 
						"Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);

					if (dlg == DialogResult.Yes)
					{
						prnDontAskAgain = true;
						AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OpType), "True");
					}
				}
			}
			// Lets the closed dialogs repaint before the long printing work begins.
			Application.DoEvents();

			if (can_print)
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				Refresh_Data();
				
				// read design info from file
				string str = "";
				// Cleared first so that printing again does not append a second copy of every
				// field.
				this.FieldList.Clear();
				FileStream fs = new FileStream(PrintDesignFN, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				System.Xml.XmlTextReader xmldoc = new System.Xml.XmlTextReader(fs);
				// With no resolver, external entities and DTDs named in the design file are not
				// fetched.
				xmldoc.XmlResolver = null;
				// str keeps the name of the most recent element, and each text node is assigned by
				// that name. Field properties go to the latest Field. Text that comes before the
				// first Field element goes to this placeholder, which is never added to FieldList.
				ReportField rf = new ReportField();
				while (xmldoc.Read())
				{
					if (xmldoc.NodeType == System.Xml.XmlNodeType.Element)
					{                       
						str = xmldoc.Name;               
						if (str == "Field") { rf = new ReportField(); this.FieldList.Add(rf); }
					}
					if (xmldoc.NodeType == System.Xml.XmlNodeType.Text && str != "")
					{
						// Convert.ToInt32 throws a FormatException on non-numeric text. Nothing
						// here catches it, so a malformed design stops the print before the engine
						// is created.
						if (str == "ColumnCount")    this.ColumnCount = Convert.ToInt32(xmldoc.Value);
						if (str == "RowCount")       this.RowCount = Convert.ToInt32(xmldoc.Value);
						if (str == "HeaderRowCount") this.HeaderRowCount = Convert.ToInt32(xmldoc.Value);
						if (str == "DetailRowCount") this.DetailRowCount = Convert.ToInt32(xmldoc.Value);
						if (str == "FooterRowCount") this.FooterRowCount = Convert.ToInt32(xmldoc.Value);                
						if (str == "SummaryRowCount") this.SummaryRowCount = Convert.ToInt32(xmldoc.Value);                
						if (str == "ColumnIndex") rf.ColumnIndex = Convert.ToInt32(xmldoc.Value);
						if (str == "RowIndex") rf.RowIndex = Convert.ToInt32(xmldoc.Value);
						if (str == "Length") rf.Length = Convert.ToInt32(xmldoc.Value);
						if (str == "FieldType") rf.FT = (FieldType)Convert.ToInt32(xmldoc.Value);
						if (str == "StaticText") rf.StaticText = xmldoc.Value;
						if (str == "DynamicText") rf.DynamicText = xmldoc.Value;
						if (str == "AlignmentType") rf.AL = (AlignmentType)Convert.ToInt32(xmldoc.Value);
					}          
				}
				// The reader and the file are closed before any printing starts.
				xmldoc.Close();
				fs.Close();
				xmldoc = null;
				fs = null;
			
				// Get Reference Data
				DataRow mt;
				// Rows.Find searches by the table's primary key and returns null when no row has
				// prnRevenueID.
				mt = this.MasterDS.Tables["CurrentMT"].Rows.Find(prnRevenueID);			
				DataRow dt = null;

				// Setup printing engine
				SmartDevicePrintEngine pe = new SmartDevicePrintEngine();
				pe.mainForm = (frmMain)this.Owner;
				// A positive printer index reads its port and threshold from settings keys
				// suffixed with that index. Index 0 falls to the printer selected in the print
				// panel.
				if (ActivePrinterIndex > 0) 
				{
					string port_pfx = AppSettings.ReadSettingValue("Master", "cbPortPrefix" + Convert.ToString(ActivePrinterIndex), "COM");
					// Example: prefix "COM" and a stored port value of 1 give "COM" + (1 + 1) +
					// ":" = "COM2:". Without settings, the defaults give the same result.
					pe.Port = port_pfx + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort" + Convert.ToString(ActivePrinterIndex), "1")) + 1) + ":";
					// The send threshold defaults to 10 when the setting is missing.
					pe.sendTreshold = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold" + Convert.ToString(ActivePrinterIndex), "10"));
				}
				else
				{
					// The combo box's DataSource is an ArrayList of SerialPrinter objects, indexed
					// by the combo's SelectedIndex.
					System.Collections.ArrayList ar = (ArrayList)((Resco.Controls.DetailView.ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DataSource;
					SerialPrinter sp = (SerialPrinter)ar[((Resco.Controls.DetailView.ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex];
					pe.Port = sp.SelectedPort;
					pe.sendTreshold = sp.Treshold;
				}
				// The engine's page grid takes its size from the design file's ColumnCount and
				// RowCount.
				pe.CreatePage(ColumnCount, RowCount);

				double total_amount = 0, total_balance_with_out_this_revenue = 0;
				double total_balance_with_this_revenue = 0;
				string total_balance_with_out_this_revenue_text = "";
				string total_balance_with_this_revenue_text = "";
				string curr_symbol = "";

				total_balance_with_out_this_revenue_text = "";
				// total_amount is the sum of Total over every detail row, computed before any
				// paging.
				foreach (DataRow drx in MasterDS.Tables["CurrentDT"].Rows) total_amount += Convert.ToDouble(drx["Total"]);

				SqlCeCommand cm = new SqlCeCommand(); cm.Connection = frmMain.DBConnection;
				// The LEFT JOINs keep the customer row even without a balance or currency row. The
				// CASE expressions turn missing balance totals into 0. Both currency parameters
				// are the local currency.
				cm.CommandText = "SELECT CASE WHEN Balances.CreditTotal IS NULL THEN 0 ELSE Balances.CreditTotal END, "
					+ "CASE WHEN Balances.LoanTotal IS NULL THEN 0 ELSE Balances.LoanTotal END, Currencies.Symbol CurrencySymbol FROM Customers "
					+ "LEFT JOIN Currencies ON (Currencies.ID = @CurrencyID) "
					+ "LEFT JOIN Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = @BalanceCurrencyID) "
					+ "WHERE (Customers.ID = @CustomerID)";
				cm.Parameters.AddWithValue("@CurrencyID", frmMain.LocalCurrencyID);
				cm.Parameters.AddWithValue("@BalanceCurrencyID", frmMain.LocalCurrencyID);
				cm.Parameters.AddWithValue("@CustomerID", Convert.ToInt32(mt["CustomerID"]));
				
				double customer_credit_total = 0, customer_loan_total = 0;
				
				SqlCeDataReader cd = cm.ExecuteReader();
				// When no customer row comes back, both totals stay 0 and the currency symbol
				// stays empty.
				if (cd.Read())
				{
					customer_credit_total = cd.GetDouble(0);
					customer_loan_total = cd.GetDouble(1);
					
					curr_symbol = cd.GetString(2);
				}

				total_balance_with_out_this_revenue_text = "";
				// This balance excludes the current document by taking its total back out of the
				// credit. Example: loan 500, credit 300, document 100 gives 500 − (300 − 100) =
				// 300, labelled Borç.
				total_balance_with_out_this_revenue = customer_loan_total - (customer_credit_total - total_amount);
				if (total_balance_with_out_this_revenue > 0)
					total_balance_with_out_this_revenue_text = "Borç";
				// A negative balance is made positive and labelled Alacak. A balance of exactly
				// zero gets no label.
				if (total_balance_with_out_this_revenue < 0)
				{
					total_balance_with_out_this_revenue_text = "Alacak";
					total_balance_with_out_this_revenue *= -1;
				}
				// The currency symbol comes first; for example, symbol "$" and label Borç give "$
				// Borç".
				total_balance_with_out_this_revenue_text = curr_symbol + " " + total_balance_with_out_this_revenue_text;

				total_balance_with_this_revenue_text = "";
				// With the same numbers, 500 − 300 = 200, labelled Borç.
				total_balance_with_this_revenue = customer_loan_total - customer_credit_total;
				if (total_balance_with_this_revenue > 0)
					total_balance_with_this_revenue_text = "Borç";
				if (total_balance_with_this_revenue < 0)
				{
					total_balance_with_this_revenue_text = "Alacak";
					total_balance_with_this_revenue *= -1;
				}
				total_balance_with_this_revenue_text = curr_symbol + " " + total_balance_with_this_revenue_text;
				
				// Print Data
				try
				{
					int detail_row_index = 0;//row counter of detail
					int detail_rows_per_page = 0;
					int detail_rows_count = 0;

					int detail_row_current_row = 0;

					double detail_pages = 0;
					bool detail_page_had_record = false;

					int line_count_printed_for_details = 0;

					double detail_current_total = 0;

					string print_value = "";
					ReportField mfield = null;
					
					// Row numbers start at 1, and the four bands follow each other. Example:
					// header 4, detail 5, summary 2, footer 3 gives header rows 1–4, detail 5–9,
					// summary 10–11, footer 12–14.
					int header_start_row, header_end_row, all_start_row, all_end_row, summary_start_row, summary_end_row, footer_start_row, footer_end_row;

					header_start_row = 1;
					header_end_row = header_start_row + HeaderRowCount - 1;
					all_start_row = header_end_row + 1;
					all_end_row = all_start_row + DetailRowCount - 1;
					summary_start_row = all_end_row + 1;
					summary_end_row = summary_start_row + SummaryRowCount - 1;
					footer_start_row = summary_end_row + 1;
					footer_end_row = footer_start_row + FooterRowCount - 1;

					detail_rows_per_page = DetailRowCount;
					detail_rows_count = this.MasterDS.Tables["CurrentDT"].Rows.Count;
					// Fewer detail rows than one page holds means exactly one page. A count equal
					// to DetailRowCount goes to the else branch, where the ratio 1 also gives one
					// page.
					if (this.MasterDS.Tables["CurrentDT"].Rows.Count < DetailRowCount)
					{
						detail_pages = 1;
						detail_page_had_record = false;
					}
					else
					{
						// The page count is the ratio, rounded up to a whole number. Example: 7
						// rows at 5 per page gives 1.4, truncated to 1 and then increased to 2. 10
						// rows gives 2.0, which has no fraction and stays 2.
						detail_pages = myRound((double)detail_rows_count / (double)detail_rows_per_page, 2);
						if (myMath.myFrac(detail_pages) > 0)
						{
							detail_pages = detail_pages - myMath.myFrac(detail_pages);
							detail_pages++;
							detail_page_had_record = true;
						}
					}
									
					// Each pass builds one physical page. detail_pages is a double, so page_no is
					// compared against a whole number.
					for (int page_no = 1; page_no <= detail_pages; page_no++)
					{
						// Print header
						for (int i = 0; i < FieldList.Count; i++)
						{
							mfield = (ReportField)FieldList[i];								
							// Header fields are printed on every page at the row given in the
							// design.
							if (mfield.RowIndex >= header_start_row && mfield.RowIndex <= header_end_row)
							{                          
								if (mfield.FT == FieldType.ftStatic) PrintToEngine(pe, 
									mfield.ColumnIndex, mfield.RowIndex, mfield.StaticText, mfield.Length, mfield.AL);
								if (mfield.FT == FieldType.ftDynamic)
								{
									print_value = "";
									// Company values come from GetProfileValue by index, with an
									// empty default. Customer and document values come from the
									// master row mt.
									if (mfield.DynamicText == "FİRMA_ADI") print_value = GetProfileValue.GetValue(1, "");
									if (mfield.DynamicText == "FİRMA_ÜNVANI") print_value = GetProfileValue.GetValue(2, "");
									if (mfield.DynamicText == "FİRMA_VERGİ_DAİRESİ") print_value = GetProfileValue.GetValue(5, "");
									if (mfield.DynamicText == "FİRMA_VERGİ_NUMARASI") print_value = GetProfileValue.GetValue(6, "");
									if (mfield.DynamicText == "FİRMA_ADRES1") print_value = GetProfileValue.GetValue(9, "");
									if (mfield.DynamicText == "FİRMA_ADRES2") print_value = GetProfileValue.GetValue(10, "");
									if (mfield.DynamicText == "FİRMA_SEMT") print_value = GetProfileValue.GetValue(20, "");
									if (mfield.DynamicText == "FİRMA_İLÇE") print_value = GetProfileValue.GetValue(11, "");
									if (mfield.DynamicText == "FİRMA_ŞEHİR") print_value = GetProfileValue.GetValue(12, "");
									if (mfield.DynamicText == "FİRMA_ÜLKE") print_value = GetProfileValue.GetValue(13, "");
									if (mfield.DynamicText == "CARİ_OZEL_ALAN1") print_value = Convert.ToString(mt["SpecialArea1"]);

									if (mfield.DynamicText == "FİŞ_NUMARASI") print_value = Convert.ToString(mt["DocumentNo"]);
									if (mfield.DynamicText == "FİŞ_TARİHİ") print_value = Convert.ToDateTime(mt["CreationDate"]).ToString("dd/MM/yyyy");
									if (mfield.DynamicText == "FİŞ_SAATİ") print_value = Convert.ToDateTime(mt["CreationDate"]).ToString("HH:mm");
									if (mfield.DynamicText == "FİŞ_PLASİYER") print_value = Convert.ToString(AppSettings.ReadSettingValue("Configuration", "DefaultSellerName", ""));
									if (mfield.DynamicText == "FİŞ_KULLANICI") print_value = Convert.ToString(AppSettings.ReadSettingValue("StartUp", "LastUserName", ""));

									if (mfield.DynamicText == "CARİ_KODU") print_value = Convert.ToString(mt["CustomerCode"]);
									if (mfield.DynamicText == "CARİ_ADI") print_value = Convert.ToString(mt["CustomerName"]);
									if (mfield.DynamicText == "CARİ_VERGİ_DAİRESİ") print_value = Convert.ToString(mt["TaxOffice"]);
									if (mfield.DynamicText == "CARİ_VERGİ_NUMARASI") print_value = Convert.ToString(mt["TaxNumber"]);
									if (mfield.DynamicText == "CARİ_ADRES1") print_value = Convert.ToString(mt["Address1"]);
									if (mfield.DynamicText == "CARİ_ADRES2") print_value = Convert.ToString(mt["Address2"]);
									if (mfield.DynamicText == "CARİ_SEMT") print_value = Convert.ToString(mt["Part"]);
									if (mfield.DynamicText == "CARİ_İLÇE") print_value = Convert.ToString(mt["County"]);
									if (mfield.DynamicText == "CARİ_ŞEHİR") print_value = Convert.ToString(mt["City"]);
									if (mfield.DynamicText == "CARİ_ÜLKE") print_value = Convert.ToString(mt["Country"]);
									if (mfield.DynamicText == "CARİ_OZEL_ALAN1") print_value = Convert.ToString(mt["SpecialArea1"]);
										

									PrintToEngine(pe, mfield.ColumnIndex, mfield.RowIndex, print_value, mfield.Length, mfield.AL);
								}
							}
						}

						// Print Detail
						detail_row_index = 0;
						line_count_printed_for_details = 0;
						do
						{
							// detail_row_current_row is not reset between pages, so each page
							// continues from the row where the previous page stopped.
							dt = this.MasterDS.Tables["CurrentDT"].Rows[detail_row_current_row];
							// detail_current_total is a running total of the rows printed so far.
							// After the last page it covers every printed row.
							detail_current_total += Convert.ToDouble(dt["Total"]);

							for (int i = 0; i < FieldList.Count; i++)
							{
								mfield = (ReportField)FieldList[i];
								if (mfield.FT == FieldType.ftDynamic)
								{
									print_value = "";
									if (mfield.DynamicText == "ÇT_FİŞ_TİPİ") 
									{ 
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtCash) print_value = "Nakit Tahsilat"; 
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtSalePayment) print_value = "K. K. Tahsilat"; 
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtReceipt) print_value = "Çek Girişi"; 
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtNote) print_value = "Senet Girişi"; 
									}
									if (mfield.DynamicText == "ÇT_CARİ_KASA_BANKA")
									{
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtCash) print_value = AppSettings.ReadSettingValue("Configuration", "DefaultCashName", " "); 
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtSalePayment) print_value = Convert.ToString(dt["BankName"]); 
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtReceipt) print_value = Convert.ToString(mt["CustomerName"]);  
										if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtNote) print_value = Convert.ToString(mt["CustomerName"]);
									}
									if (mfield.DynamicText == "ÇT_FİŞ_TARİHİ") print_value = Convert.ToDateTime(mt["CreationDate"]).ToString("dd/MM/yyyy");
									if (mfield.DynamicText == "ÇT_TUTAR") print_value = string.Format("{0:n}", Convert.ToDouble(dt["Total"]));
									if (mfield.DynamicText == "ÇT_DÖVİZ") print_value = Convert.ToString(dt["CurrencySymbol"]);
									if (mfield.DynamicText == "ÇT_KUR") print_value = string.Format("{0:n}", Convert.ToDouble(dt["LocalCurrencyValue"]));
									if (mfield.DynamicText == "ÇT_YEREL_TUTAR") print_value = string.Format("{0:n}", Convert.ToDouble(dt["LocalTotal"]) * Convert.ToDouble(dt["LocalCurrencyValue"]));
									if (mfield.DynamicText == "ÇT_VADE_TARİHİ" && !dt.IsNull("PeriodDate")) print_value = Convert.ToDateTime(dt["PeriodDate"]).ToString("dd/MM/yyyy");
									if (mfield.DynamicText == "ÇT_FİŞ_NO" && !dt.IsNull("ReceiptNo")) { if (Convert.ToInt32(dt["DetailType"]) == (int)RevenueDetailType.rdtReceipt)  print_value = "Çek No:" + Convert.ToString(dt["ReceiptNo"]); }

									line_count_printed_for_details++;
									// The row position is HeaderRowCount plus the row's position
									// on this page, not the field's RowIndex. Only the column
									// comes from the design.
									PrintToEngine(pe, 
										mfield.ColumnIndex, HeaderRowCount + detail_row_index, print_value, mfield.Length, mfield.AL);
								}
							}
							
							detail_row_current_row++;
							detail_row_index++;
						} while (detail_row_index < detail_rows_per_page && detail_row_current_row < detail_rows_count);
				
						double reserved_value = 0;
						if (page_no == detail_pages)
						{
							// Unused detail lines on the last page move the summary up. Example:
							// DetailRowCount 5 with 2 rows printed gives reserved_value 3, so a
							// summary field designed for row 10 prints at row 7.
							reserved_value = DetailRowCount - detail_row_index;							
							for (int i = 0; i < FieldList.Count; i++)   
							{
								mfield = (ReportField)FieldList[i];
								if (mfield.RowIndex >= summary_start_row && mfield.RowIndex <= summary_end_row)
								{
									if (mfield.FT == FieldType.ftStatic) 
										PrintToEngine(pe, mfield.ColumnIndex, mfield.RowIndex - (int)reserved_value, mfield.StaticText, mfield.Length, mfield.AL);
									if (mfield.FT == FieldType.ftDynamic)
									{
										print_value = "";
										// The amount in words uses the running detail total, while
										// GENEL_TOPLAM prints total_amount, which was summed
										// before paging.
										if (mfield.DynamicText == "GENEL_TOPLAM_YAZI_İLE")
										{
											NumberToText ntt = new NumberToText();
											print_value = ntt.DoConversion(Convert.ToDouble(detail_current_total));
										}
										if (mfield.DynamicText == "BAKIYE_TAHSILAT_HARIC")  print_value = string.Format("{0:n}", total_balance_with_out_this_revenue) + " " + total_balance_with_out_this_revenue_text;
										if (mfield.DynamicText == "GENEL_TOPLAM") print_value = string.Format("{0:n}", total_amount);
										if (mfield.DynamicText == "BAKIYE_SON") print_value = string.Format("{0:n}", total_balance_with_this_revenue) + " " + total_balance_with_this_revenue_text;

										PrintToEngine(pe, mfield.ColumnIndex, mfield.RowIndex - (int)reserved_value, print_value, mfield.Length, mfield.AL);
									}
								}
							}
						}              
						
						if (page_no == detail_pages)
						{
							for (int i = 0; i < FieldList.Count; i++)   
							{
								mfield = (ReportField)FieldList[i];								
								// Footer fields keep their design row and are not shifted by
								// reserved_value.
								if (mfield.RowIndex >= footer_start_row && mfield.RowIndex <= footer_end_row)
								{
									if (mfield.FT == FieldType.ftStatic) 
										PrintToEngine(pe, mfield.ColumnIndex, mfield.RowIndex, mfield.StaticText, mfield.Length, mfield.AL);
									if (mfield.FT == FieldType.ftDynamic)
									{											
										print_value = "";
										if (mfield.DynamicText == "GENEL_TOPLAM_YAZI_İLE")
										{
											NumberToText ntt = new NumberToText();
											print_value = ntt.DoConversion(Convert.ToDouble(detail_current_total));
										}
										if (mfield.DynamicText == "BAKIYE_TAHSILAT_HARIC")  print_value = string.Format("{0:n}", total_balance_with_out_this_revenue) + " " + total_balance_with_out_this_revenue_text;
										if (mfield.DynamicText == "GENEL_TOPLAM") print_value = string.Format("{0:n}", total_amount);
										if (mfield.DynamicText == "BAKIYE_SON") print_value = string.Format("{0:n}", total_balance_with_this_revenue) + " " + total_balance_with_this_revenue_text;

										PrintToEngine(pe, mfield.ColumnIndex, mfield.RowIndex, print_value, mfield.Length, mfield.AL);
									}
								}
							}
						}              
						// In preview mode each page is added to the preview. Otherwise it is
						// printed at once, and a failed page shows a message while the loop goes
						// on to the next page.
						if (frmMain.isPreviewMode) pe.AddToPreview(); else {try{pe.Print();} catch (System.Exception){MessageBox.Show("Yazdırma İşlemi Başarısız!");};}
						// Starts a fresh page so the next page's fields do not land on top of this
						// page's content.
						pe.NewPage();
					}	// page loop
	
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					// The preview is shown once, after every page has been added.
					if (frmMain.isPreviewMode) pe.Preview();
					else MessageBox.Show("Yazdırma İşlemi Tamamlandı!");
				}
				finally
				{
					// The engine is disposed only outside preview mode.
					if (!frmMain.isPreviewMode) pe.Dispose();
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					// Runs whether printing finished or threw: it hides the print panel and
					// enables the list, view and editing controls again.
					this.plPrint.Visible = false;
					this.lbNew.Enabled = true;
					this.lbDelete.Enabled = true;
					this.lbSelectRevenue.Enabled = true;
					this.lbSave.Enabled = true;
					this.MasterView.Enabled = true;
					this.RevenueList.Enabled = true;
					this.RevenueView.Enabled = true;
					this.lbRevenueType.Enabled = true;
					this.lbAdd.Enabled = true;
				}
			}		
		}
		#endregion

		private void frmRevenue_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Painted makes the layout below run only on the first paint, not on every repaint.
			if (!Painted)
			{
				Painted = true;
				// Network printing and delete-after-send cannot both be on. forcedClose is set
				// before Close, and the return skips the layout.
				if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintByNetwork", "False")) &&
				    Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbDeleteAfterSend", "False")))
				{

					forcedClose = true;
					MessageBox.Show("Ağ Yazdırma ve Güncellemeden Sonra Silme Aynı Anda Kullanılamaz!");
					this.Close(); return;
				}

				// The list and master panels each fill the whole client area. The controls below
				// are positioned from their widths and heights.
				this.plList.Top = 0;
				this.plList.Left = 0;
				this.plList.Width = this.Width;
				this.plList.Height = this.ClientRectangle.Height;

				this.plListHeader.Width = this.plList.Width - 2;
				this.MasterList.Width = this.plList.Width - 2;
				this.MasterList.Height = this.plList.Height - (this.plListHeader.Height + 2);
				
				// Buttons on the right are placed from the right edge with a 2-pixel margin.
				this.lbCloseRevenueList.Left = this.plListHeader.Width - (this.lbCloseRevenueList.Width + 2);
				this.lbNew.Left = 2;
				this.lbDelete.Left = this.lbNew.Left + this.lbNew.Width;
				
				this.plMaster.Top = 0;
				this.plMaster.Left = 0;
				this.plMaster.Width = this.Width;
				this.plMaster.Height = this.ClientRectangle.Height;

				this.plMasterHeader.Width = this.plMaster.Width - 2;

				this.MasterView.Width = this.plMaster.Width - 2;
				
				this.plCustomerSearch.Width = this.plMaster.Width - 2;
				this.lbCustomerFind.Left = this.plCustomerSearch.Width - (this.lbCustomerFind.Width + 2);
				this.tbCustomerSearchText.Width = this.lbCustomerFind.Left - this.tbCustomerSearchText.Left - 1;
				
				this.plCustomerSearchResult.Left = this.MasterView.Left; 
				this.plCustomerSearchResult.Top = this.plCustomerSearch.Top + this.plCustomerSearch.Height;
				this.plCustomerSearchResult.Width = this.MasterView.Width;
				this.plCustomerSearchResult.Height = this.plMaster.Height - (this.plCustomerSearchResult.Top + 2);
				this.CustomerSearchResultList.Width = this.plCustomerSearchResult.Width;
				this.CustomerSearchResultList.Height = this.plCustomerSearchResult.Height - 1;

				this.plDetailListHeader.Left = 0;
				this.plDetailListHeader.Width = this.Width;
				this.lbAdd.Left = this.plDetailListHeader.Width - (this.lbAdd.Width + 2);
				// The revenue type label takes the space between the keypad button and the add
				// button, with 2-pixel gaps.
				this.lbRevenueType.Left = this.btnDetailKeyPad.Left + this.btnDetailKeyPad.Width + 2;
				this.lbRevenueType.Width = this.lbAdd.Left - (this.btnDetailKeyPad.Left + this.btnDetailKeyPad.Width + 4);

				this.lbSave.Left = this.plMasterHeader.Width - (this.lbSave.Width + 2);
				this.lbSelectRevenue.Left = this.lbSave.Left - (this.lbSelectRevenue.Width + 2);

				this.RevenueList.Width = this.plMaster.Width - 2;
				this.RevenueList.Height = this.plMaster.Height - (this.plDetailListHeader.Top + this.plDetailListHeader.Height);

				// Centers the print panel vertically inside plMaster.
				this.plPrint.Top = (this.plMaster.Height - this.plPrint.Height) / 2;
				this.plPrint.Width = this.RevenueList.Width - 4;
				this.dvPrint.Width = this.plPrint.Width - 2;
				this.dvPrint.Height = this.plPrint.Height - 2;
				this.btnExit.Left = this.plPrint.Width - (this.btnExit.Width + 4);
				// Places the print button to the left of the exit button, 2 pixels apart.
				this.btnPrint.Left = this.plPrint.Width - (this.btnPrint.Width + 4 + this.btnExit.Width + 2);

				// RevenueView takes exactly the same rectangle as RevenueList.
				this.RevenueView.Top = this.RevenueList.Top;
				this.RevenueView.Left = this.RevenueList.Left;
				this.RevenueView.Width = this.RevenueList.Width;
				this.RevenueView.Height = this.RevenueList.Height;

				// cbDays takes the same position and width as the customer search text box.
				this.cbDays.Left = this.tbCustomerSearchText.Left;
				this.cbDays.Top = this.tbCustomerSearchText.Top;
				this.cbDays.Width = this.tbCustomerSearchText.Width;

				this.plMaster.SendToBack();

				this.LocalKeyboard.Dock = DockStyle.Bottom;
				// Integer division applies here. Example: height 92 gives 92 / 5 = 18, 18 % 92 =
				// 18, and (18 + 1) × 5 = 95.
				this.LocalKeyboard.Height = (this.LocalKeyboard.Height / 5 % this.LocalKeyboard.Height + 1) * 5;
				this.LocalKeyboard.Width = this.Width;
				this.LocalKeyboard.Visible = useTurkishKeyboard;
				string cf = System.IO.Path.GetDirectoryName(
					System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\";
				// lbPrint is enabled only when bm.dat exists in the directory of the running
				// assembly.
				this.lbPrint.Enabled = File.Exists(cf + "bm.dat");
			}
		}


	}
}
