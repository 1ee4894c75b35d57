/*
 * Prints a saved stock operation on a serial printer, or adds it to a preview, using a text-grid
 * layout read from an XML design file. btnPrint_Click first runs a chain of checks and
 * confirmations that all feed one okForPrinting flag, and may switch to an e-invoice or
 * VAT-inclusive design file. It then parses the design into FieldList and the form's row/column
 * counts, loads per-rate VAT totals into MasterDS, reads withholding values, and computes customer
 * balances. Next it builds a working copy of the detail rows, optionally merging or dropping some
 * of them. Last, it fills each page in order (header, detail lines with carry-over rows, then
 * summary and footer on the final page) and sends every page to a SmartDevicePrintEngine.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using NorteBex;
using System.Xml;
using System.Web.Services.Protocols;
using System.Threading;
using System.Windows;
using Customers;
using Sync;

namespace NorteBex
{
	public partial class frmProductOperation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every gate below only clears okForPrinting and never sets it back, so a later check
		/// can't undo an earlier refusal. Warnings stack: with no printer and no print permission,
		/// both messages appear before the method stops printing.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			#region RAPORLAMA İŞLEMLERİ ************

			// Single go/no-go flag for the whole handler; the parsing and printing block further
			// down runs only while it is still true.
			bool okForPrinting = true;

			// The design file is chosen per operation type, stored under the key "PrintDesignFN-"
			// followed by the numeric OpType, with the given path as the default. This value can
			// be replaced below by the e-invoice design or by the "kdv" variant.
			PrintDesignFN = AppSettings.ReadSettingValue("Configuration", "PrintDesignFN-" + Convert.ToString((int)(OpType)), @"\Program Files\NorteBex\fatura.xml");

			// An index of -1 means no printer is set up. Index 0 and positive indexes are handled
			// differently when the port is chosen further down.
			if (ActivePrinterIndex == -1)
			{
				okForPrinting = false;
				MessageBox.Show("Tanımlanmış Yazıcı Yok!");
			}

			// The permission check uses the operation type as the section and the print rule, so
			// rights are checked per document type.
			if (!frmMain.CheckSection((int)(OpType), (int)RuleTypes.rtPrint))
			{
				okForPrinting = false;
				MessageBox.Show("Yazdırma Yetkiniz Yok!");
			}

			if (okForPrinting)
			{
				// prnOperationID of -1 marks an operation that has not been saved. It is checked
				// only after the printer and permission checks have passed, so at most those
				// messages come first.
				if (prnOperationID == -1)
				{
					okForPrinting = false;
					MessageBox.Show("Kaydedilmemiş Bir Faturayı Yazdıramazsınız!");
				}
			}

			if (okForPrinting)
			{
				SqlCeCommand selectOperation1 = new SqlCeCommand();
				selectOperation1.Connection = frmMain.DBConnection;
				// Reads the EINVOICE flag of the customer linked to this operation. ExecuteScalar
				// gives null when no row matches, and the column can be DBNull, so both cases are
				// checked before the value is converted.
				selectOperation1.CommandText = "SELECT EINVOICE FROM CUSTOMERS WHERE ID IN (SELECT CUSTOMERID FROM OPERATIONS WHERE ID = @OperationID)";
				selectOperation1.Parameters.Add("@OperationID", SqlDbType.Int).Value = prnOperationID;
				object tempObject = selectOperation1.ExecuteScalar();
				selectOperation1.Dispose();
				// The e-invoice warning applies only to the four listed invoice types and only
				// when the flag equals 1. Answering Yes keeps printing enabled; the default button
				// is No.
				if (OpType == OperationType.opPurchaseInvoiceReturn || OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice || OpType == OperationType.opArrestedSalesInvoice)
					if (tempObject != null && tempObject != DBNull.Value && Convert.ToInt32(tempObject) == 1)
					{
						DialogResult drResult = MessageBox.Show("E-Fatura Kullanıcısı Olan Cari Karta Kesilen Faturanın Resmi Çıktısı Alınamaz! Devam Etmek İstiyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						okForPrinting = drResult == System.Windows.Forms.DialogResult.Yes;
						// The e-invoice design from settings replaces the normal design only when
						// that file actually exists. Otherwise the operation-type design chosen
						// above is kept.
						if (okForPrinting)
							if (File.Exists(AppSettings.ReadSettingValue("Master", "tbEFaturaDesign", "")))
								PrintDesignFN = AppSettings.ReadSettingValue("Master", "tbEFaturaDesign", "");
					}
			}

			if (okForPrinting)
			{
				// Done after any e-invoice switch, so whichever design path was finally picked is
				// the one checked for existence.
				if (!File.Exists(PrintDesignFN))
				{
					MessageBox.Show("Dizayn Dosyası Bulunamadı!");
					okForPrinting = false;
				}
			}

			if (okForPrinting)
			{
				// Final confirmation before printing. Button2 (No) is the default, so an
				// accidental Enter cancels.
				DialogResult drResult = MessageBox.Show("Fatura Yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
				okForPrinting = drResult == System.Windows.Forms.DialogResult.Yes;
			}

			if (okForPrinting)
			{
				// The "don't ask again" choice is asked to be confirmed separately. Declining here
				// still prints; it only skips saving the preference.
				if (cbDontAskAgain.Checked)
				{
					DialogResult drResult = MessageBox.Show("Bu fiş artık sürekli seçtiğiniz yazıcıdan yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
					if (drResult == System.Windows.Forms.DialogResult.Yes)
					{
						prnDontAskAgain = true;
						// The preference is saved per operation type under "DontAskAgain-" plus
						// the numeric OpType, and it is also kept in prnDontAskAgain for this
						// form.
						AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)(OpType)), Convert.ToString(true));
					}
				}
			}

			// The VAT-inclusive variant is offered only for the seven invoice types listed, and
			// only when the current master row has VatState 1. This block does not test
			// okForPrinting.
			if (OpType == OperationType.opPurchaseInvoice || OpType == OperationType.opSalesInvoice || OpType == OperationType.opRetailInvoice || OpType == OperationType.opSalesInvoiceReturn || OpType == OperationType.opPurchaseInvoiceReturn || OpType == OperationType.opArrestedPurchaseInvoice || OpType == OperationType.opArrestedSalesInvoice)
			{
				if (Convert.ToInt32(MasterView.CurrentRow["VatState"]) == 1)
				{
					// The path is lowercased so that IndexOf(".xml") also finds an upper-case
					// extension. The lowercased path is kept even if the user later declines the
					// VAT-inclusive variant.
					PrintDesignFN = PrintDesignFN.ToLower();
					// Example: "\program files\nortebex\fatura.xml" becomes "\program
					// files\nortebex\faturakdv.xml", since "kdv" is inserted just before ".xml".
					// The prompt appears only if that file exists.
					if (File.Exists(PrintDesignFN.Insert(PrintDesignFN.IndexOf(".xml"), "kdv")))
					{
						DialogResult drResult = MessageBox.Show("Fatura KDV Dahil Yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						if (drResult == System.Windows.Forms.DialogResult.Yes)
							PrintDesignFN = PrintDesignFN.Insert(PrintDesignFN.IndexOf(".xml"), "kdv");
					}
				}
			}

			// DoEvents lets the form handle pending paint messages left behind by the dialogs.
			// Refresh_Data is called whether or not printing goes ahead.
			System.Windows.Forms.Application.DoEvents();
			Refresh_Data();

			if (okForPrinting)
			{
				// Everything from here to the end runs only when every gate passed. The finally
				// block at the end restores the cursor and re-enables the form controls even if
				// printing throws.
				Cursor.Current = Cursors.WaitCursor;
				#region printing

				//Load the report
				string tempString = "";

				// FieldList is shared with the form and is rebuilt from scratch on each print, so
				// fields from an earlier design never mix in.
				FieldList.Clear();

				FileStream fs = new FileStream(PrintDesignFN, FileMode.Open, FileAccess.Read);
				XmlTextReader xtr = new XmlTextReader(fs);
				// Setting the resolver to null stops the reader from resolving external DTDs or
				// entities named in the design file.
				xtr.XmlResolver = null;

				ReportField rField = new ReportField();
				// Flat streaming parse: tempString remembers the name of the most recent start
				// element, and each text node is assigned according to that name.
				while (xtr.Read())
				{
					if (xtr.NodeType == XmlNodeType.Element)
					{
						// tempString is not reset on end elements, so a text node is always
						// credited to the last element opened before it.
						tempString = xtr.Name;
						if (tempString == "Field")
						{
							// Each Field element starts a new ReportField, which is added to
							// FieldList right away. Per-field values that follow fill in this
							// latest field. Per-field values that appear before any Field element
							// go to the starting instance, which is never added to the list.
							rField = new ReportField();
							FieldList.Add(rField);
						}
					}

					// Numeric values are converted with Convert.ToInt32; a non-numeric value for
					// any of these elements throws at this point.
					if (xtr.NodeType == XmlNodeType.Text)
					{
						if (tempString != "")
						{
							// These six layout counts are form-level values. Later, the page grid
							// is created from ColumnCount and RowCount, and the section boundaries
							// come from the header, detail, summary and footer counts.
							if (tempString == "ColumnCount") ColumnCount = Convert.ToInt32(xtr.Value);
							if (tempString == "RowCount") RowCount = Convert.ToInt32(xtr.Value);
							if (tempString == "HeaderRowCount") HeaderRowCount = Convert.ToInt32(xtr.Value);
							if (tempString == "DetailRowCount") DetailRowCount = Convert.ToInt32(xtr.Value);
							if (tempString == "FooterRowCount") FooterRowCount = Convert.ToInt32(xtr.Value);
							if (tempString == "SummaryRowCount") SummaryRowCount = Convert.ToInt32(xtr.Value);

							// FieldType and AlignmentType are stored in the file as integer enum
							// values and cast directly.
							if (tempString == "ColumnIndex") rField.ColumnIndex = Convert.ToInt32(xtr.Value);
							if (tempString == "RowIndex") rField.RowIndex = Convert.ToInt32(xtr.Value);
							if (tempString == "Length") rField.Length = Convert.ToInt32(xtr.Value);
							if (tempString == "FieldType") rField.FT = (FieldType)Convert.ToInt32(xtr.Value);
							if (tempString == "StaticText") rField.StaticText = xtr.Value;
							if (tempString == "DynamicText") rField.DynamicText = xtr.Value;
							if (tempString == "AlignmentType") rField.AL = (AlignmentType)Convert.ToInt32(xtr.Value);
						}
					}
				}
				xtr.Close();
				fs.Close();
				xtr = null;
				fs = null;

				#endregion

				#region VAT Table

				//VAT Rate etkisi ile gruplandýr
				SqlCeCommand sqlCommandVT = new SqlCeCommand();
				sqlCommandVT.Connection = frmMain.DBConnection;
				// Groups the operation's detail lines by VAT rate into one row per rate, with
				// summed base and VAT amounts and rates in ascending order. These rows feed the
				// GENEL_KDV_TABLOSU block.
				sqlCommandVT.CommandText = "SELECT VATRate, SUM(TotalBeforeVAT) TotalBeforeVAT, SUM(VATTotal) VATTotal FROM Details WHERE Details.OperationID = ? GROUP BY VATRate ORDER BY VATRate";
				sqlCommandVT.Parameters.Add("OperationID", SqlDbType.Int, 4);

				SqlCeDataAdapter sqlDataAdapterVT = new SqlCeDataAdapter();
				sqlDataAdapterVT.SelectCommand = sqlCommandVT;

				// DataAdapter.Fill appends to an existing table, so the old VATTotal rows are
				// cleared first to avoid duplicated rates when printing again.
				if (MasterDS.Tables.IndexOf("VATTotal") > -1) MasterDS.Tables["VATTotal"].Clear();

				sqlDataAdapterVT.SelectCommand.Parameters["OperationID"].Value = prnOperationID;
				// Fill creates the VATTotal table in MasterDS on the first print; on later prints
				// it refills the cleared one.
				sqlDataAdapterVT.Fill(MasterDS, "VATTotal");

				#endregion

				#region Arrest

				// The operation header row is found by primary key in the already loaded
				// Operations table. Every header, summary and footer value below is read from it.
				DataRow drOperation = MasterDS.Tables["Operations"].Rows.Find(prnOperationID);

				DataRow drDetailTemp = null;

				string ArrestName = "";
				double Divisor = 0;
				double ArrestRate = 0;

				double Grosss = 0;
				double TotalGrosss = 0;
				double ArrestedVATAmount = 0;

				// An ArrestID of -1 or lower means no withholding. In that case every withholding
				// value keeps its zero or empty default and prints as such.
				int arrestId = Convert.ToInt32(drOperation["ArrestID"]);
				if (arrestId > -1)
				{
					SqlCeCommand sqlCommandTemp = new SqlCeCommand();
					sqlCommandTemp.Connection = frmMain.DBConnection;
					sqlCommandTemp.CommandText = "SELECT Name, Divisor, ArrestRate, RevenueRate FROM Arrests WHERE ID=@ArrestID";
					sqlCommandTemp.Parameters.Add("@ArrestID", SqlDbType.Int).Value = arrestId;
					SqlCeDataReader sqlDataReaderTemp = sqlCommandTemp.ExecuteReader();
					while (sqlDataReaderTemp.Read())
					{
						ArrestName = sqlDataReaderTemp.GetString(0);
						// Divisor, ArrestRate and RevenueRate are read as bytes. If several rows
						// matched, the last one read would win.
						Divisor = sqlDataReaderTemp.GetByte(1);
						ArrestRate = sqlDataReaderTemp.GetByte(2);
						// Example: divisor 10 and withholding rate 7 give Grosss 3, the share that
						// is not withheld.
						Grosss = sqlDataReaderTemp.GetByte(1) - sqlDataReaderTemp.GetByte(2);
						// Stored as a ratio: revenue rate 3 with divisor 10 gives 0.3. Both values
						// are converted to double first, so this is not integer division.
						ArrestRevenueRate = Convert.ToDouble(sqlDataReaderTemp.GetByte(3)) / Convert.ToDouble(sqlDataReaderTemp.GetByte(1));
					}
					sqlDataReaderTemp.Close();
					sqlCommandTemp.Dispose();
					sqlDataReaderTemp.Dispose();

					// ArrestRevenueRate is assigned before CalculateOperation is called. The two
					// lines after it read ArrestedVATTotal and VATTotal only once the call has
					// returned.
					CalculateOperation();

					// TotalGrosss is the withheld VAT plus the VATTotal value; ArrestedVATAmount
					// keeps the withheld part alone for the TEVKİFAT_TEVKİF_EDİLEN field.
					TotalGrosss = ArrestedVATTotal + VATTotal;
					ArrestedVATAmount = ArrestedVATTotal;
				}
				#endregion

				#region CURRENT BALANCES

				double CustomerPrimaryBalance = 0;
				// Both totals come from the operation row. InvoiceCurrentTotal is the amount in
				// the account currency and is used in the balance formulas below.
				double InvoiceTotal = Convert.ToDouble(drOperation["OperationTotal"]);
				double InvoiceCurrentTotal = Convert.ToDouble(drOperation["CurrentOperationTotal"]);
				double CustomerFlowBalanceTRY = 0; //Afterflow TL
				double CustomerPriorBalanceTRY = 0; //Prior TL

				double CustomerBalanceTRY = 0; //Credit TL
				double CustomerLoanTRY = 0; //Loan TL

				string CustomerBalanceText = "";

				string FlowBalanceTextTRY = ""; //Afterflow TL
				string PriorBalanceTextTRY = "";//Prior TL
				string CustomerBalanceTextTRY = ""; //Currency symbol

				double CurrentTransFormerBalance = 0;
				double CustomerTRYBalance = 0;

				SqlCeCommand sqlCommand1C = new SqlCeCommand();
				sqlCommand1C.Connection = frmMain.DBConnection;
				// Looks for the current-account movement linked to this operation. ExecuteScalar
				// returns null when there is none, and then both sums stay at 0.
				sqlCommand1C.CommandText = "SELECT ID FROM CurrentMT WHERE OperationID = @OperationID";
				sqlCommand1C.Parameters.Add("@OperationID", SqlDbType.Int).Value = prnOperationID;
				object tempObject = sqlCommand1C.ExecuteScalar();
				if (tempObject != null)
				{
					int currentMTID = Convert.ToInt32(tempObject);
					sqlCommand1C.Parameters.Clear();
					sqlCommand1C.Parameters.Add("@CurrentID", SqlDbType.Int).Value = currentMTID;
					// SUM returns DBNull when no detail rows exist, which is why DBNull is checked
					// as well as null.
					sqlCommand1C.CommandText = "SELECT SUM(Total) FROM CurrentDT WHERE CurrentID = @CurrentID";
					tempObject = sqlCommand1C.ExecuteScalar();
					if (tempObject != null && tempObject != DBNull.Value) CurrentTransFormerBalance = Convert.ToDouble(tempObject);

					// Same command and parameter, with only the text changed: the local-currency
					// sum goes to CustomerTRYBalance, which is printed as TAHSİLAT_TUTAR.
					sqlCommand1C.CommandText = "SELECT SUM(LocalTotal) FROM CurrentDT WHERE CurrentID = @CurrentID";
					tempObject = sqlCommand1C.ExecuteScalar();
					if (tempObject != null && tempObject != DBNull.Value) CustomerTRYBalance = Convert.ToDouble(tempObject);
				}

				SqlCeCommand sqlCommand1 = new SqlCeCommand();
				sqlCommand1.Connection = frmMain.DBConnection;
				// The LEFT JOIN keeps the customer row even without a Balances row for this
				// currency. The CASE expressions turn the missing totals into 0, so GetDouble does
				// not fail on them. Currencies is joined on the parameter alone and only supplies
				// the currency symbol.
				sqlCommand1.CommandText = "SELECT " +
											"CASE " +
											"WHEN Balances.CreditTotal IS NULL THEN 0 " +
											"ELSE Balances.CreditTotal " +
											"END, " +
											"CASE " +
											"WHEN Balances.LoanTotal IS NULL THEN 0 " +
											"ELSE Balances.LoanTotal " +
											"END, " +
											"Currencies.Symbol CurrencySymbol " +
											"FROM " +
											"Customers " +
											"LEFT JOIN " +
											"Currencies ON (Currencies.ID = @CurrencyID1) " +
											"LEFT JOIN " +
											"Balances ON (Customers.ID = Balances.CustomerID) AND (Balances.CurrencyID = @CurrencyID2) " +
											"WHERE " +
											"(Customers.ID = @CustomerID)";
				// The same currency ID is passed twice because the query uses two separate named
				// parameters for it.
				sqlCommand1.Parameters.Add("@CurrencyID1", SqlDbType.Int).Value = Convert.ToInt32(drOperation["CurrentCurrencyID"]);
				sqlCommand1.Parameters.Add("@CurrencyID2", SqlDbType.Int).Value = Convert.ToInt32(drOperation["CurrentCurrencyID"]);
				sqlCommand1.Parameters.Add("@CustomerID", SqlDbType.Int).Value = Convert.ToInt32(drOperation["CustomerID"]);
				CustomerBalanceTRY = 0;
				CustomerLoanTRY = 0;

				// Only the first row is read. If the customer ID matches nothing, all three values
				// keep their defaults and the symbol stays empty.
				SqlCeDataReader sqlDataReader1 = sqlCommand1.ExecuteReader();
				if (sqlDataReader1.Read())
				{
					CustomerBalanceTRY = sqlDataReader1.GetDouble(0);
					CustomerLoanTRY = sqlDataReader1.GetDouble(1);
					CustomerBalanceTextTRY = sqlDataReader1.GetString(2);
				}
				sqlDataReader1.Close();
				sqlCommand1.Dispose();

				CustomerBalanceText = "";
				// Only these two process types set CustomerPrimaryBalance. Any other CurrType
				// leaves it at 0, so the label below is just the currency symbol.
				switch (CurrType)
				{ 
					case CurrentProcessType.cptLoan:
							// Loan case, for example: loan 500, credit 200, invoice 100, movement
							// total 50 gives (500 - 100) - (200 - 50) = 250, shown as a debit.
							CustomerPrimaryBalance = (CustomerLoanTRY - InvoiceCurrentTotal) - (CustomerBalanceTRY - CurrentTransFormerBalance);
						break;
					case CurrentProcessType.cprCredit:
							// Credit case: the invoice amount is taken off the credit side
							// instead. Loan 500, credit 200, invoice 100 gives 500 - (200 - 100) =
							// 400.
							CustomerPrimaryBalance = (CustomerLoanTRY) - (CustomerBalanceTRY - InvoiceCurrentTotal);
						break;
				}
			
				// A positive result is labelled "Borç" and a negative one "Alacak", and the sign
				// is then dropped so the printed amount is always non-negative. Exactly zero gets
				// no label.
				if (CustomerPrimaryBalance > 0) CustomerBalanceText = "Borç";
				if (CustomerPrimaryBalance < 0)
				{
					CustomerBalanceText = "Alacak";
					CustomerPrimaryBalance *= -1;
				}

				// The final text is the currency symbol, a space, then the label, for example "TL
				// Borç", where "TL" stands for whatever symbol the query returned.
				CustomerBalanceText = CustomerBalanceTextTRY + " " + CustomerBalanceText;

				//'2 nci Bakiye: Afterflow TL
				FlowBalanceTextTRY = "";

				// Loan minus credit, without any invoice adjustment. Loan 500 and credit 200 give
				// 300, labelled "Borç", using the same sign rule as above.
				CustomerFlowBalanceTRY = CustomerLoanTRY - CustomerBalanceTRY;
				if (CustomerFlowBalanceTRY > 0) FlowBalanceTextTRY = "Borç";
				if (CustomerFlowBalanceTRY < 0)
				{
					FlowBalanceTextTRY = "Alacak";
					CustomerFlowBalanceTRY *= -1;
				}
				FlowBalanceTextTRY = CustomerBalanceTextTRY + " " + FlowBalanceTextTRY;

				//'3 cü Bakiye: Prior TL
				PriorBalanceTextTRY = "";

				// Uses the same loan minus credit formula as the line above, so with the same
				// inputs it yields the same amount and label.
				CustomerPriorBalanceTRY = CustomerLoanTRY - CustomerBalanceTRY;
				if (CustomerPriorBalanceTRY > 0) PriorBalanceTextTRY = "Borç";
				if (CustomerPriorBalanceTRY < 0)
				{
					PriorBalanceTextTRY = "Alacak";
					CustomerPriorBalanceTRY *= -1;
				}

				PriorBalanceTextTRY = CustomerBalanceTextTRY + " " + PriorBalanceTextTRY;

				#endregion

				// The engine collects one page in a character grid and then prints it, or adds it
				// to the preview when the main form is in preview mode.
				SmartDevicePrintEngine PE = new SmartDevicePrintEngine();

				// The form's Owner is cast to frmMain; if the form is not owned by a frmMain this
				// cast throws.
				PE.mainForm = (frmMain)Owner;

				// A positive index builds the port from saved settings. Index 0 uses the printer
				// picked in the print panel combo box.
				if (ActivePrinterIndex > 0)
				{
					// The stored port number is zero-based, so 1 is added. With prefix "COM" and
					// stored "1" the port becomes "COM2:".
					PE.Port = AppSettings.ReadSettingValue("Master", "cbPortPrefix" + Convert.ToString(ActivePrinterIndex), "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort" + Convert.ToString(ActivePrinterIndex), "1")) + 1) + ":";
					// The send threshold defaults to 10 when no setting exists for this printer.
					PE.sendTreshold = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold" + Convert.ToString(ActivePrinterIndex), "10"));
				}
				else
				{
					// The combo box data source is an ArrayList of SerialPrinter objects, and the
					// selected index picks the entry whose port and threshold are used.
					ArrayList DV = (ArrayList)(((ItemComboBox)(dvPrint.Items["cbPrinterSelection"])).DataSource);
					SerialPrinter PM = (SerialPrinter)(DV[((ItemComboBox)(dvPrint.Items["cbPrinterSelection"])).SelectedIndex]);
					PE.Port = PM.SelectedPort;
					PE.sendTreshold = PM.Treshold;
				}

				// The page grid size comes from the ColumnCount and RowCount values just parsed
				// from the design file.
				PE.CreatePage(ColumnCount, RowCount);
				try
				{
					// printedOnPage counts the slots used on the current page, including
					// carry-over lines. printedOnDetailIndex is the next MasterDT row to print and
					// carries over from one page to the next.
					int printedOnPage = 0;
					int printedOnDetailIndex = 0;
					int totalRowCount = 0;
					double totalPageCount = 0;
					bool isCantFit = false;
					bool isPreviousPage = false;
					// Running sum of Total over every detail row printed so far. It is the amount
					// shown on the carry-over lines.
					double TotalHeaderProcessed = 0;
					double LastLocalCurrencyValue = 0;
					string anyString = "";
					// Label strings for the carry-in line at the top of a continued page
					// (Nakleden) and the carry-out line at the bottom of a page that continues
					// (Devreden).
					string Nakleden = "Önceki Sayfa:";
					string Devreden = "Nakleden:";
					bool cantFitPreviousPage = false;
					bool cantFitNextPage = false;
					ReportField DetailField = null;
					ReportField TotalField = null;

					// Section rows are laid out one after another. With header 8, detail 10,
					// summary 5 and footer 3 rows: header 1-8, detail 9-18, summary 19-23, footer
					// 24-26.
					int detailIndexFrom = (1); 
					int detailIndexTo = (detailIndexFrom + HeaderRowCount - 1);
					int detailTotalIndexFrom = (detailIndexTo + 1);
					int detailTotalIndexTo = (detailTotalIndexFrom + DetailRowCount - 1);
					int summaryIndexFrom = (detailTotalIndexTo + 1);
					int summaryIndexTo = (summaryIndexFrom + SummaryRowCount - 1);
					int footerIndexFrom = (summaryIndexTo + 1);
					int footerIndexTo = (footerIndexFrom + FooterRowCount - 1);

					#region Printing Cycle
				// Copy of the detail rows, so merging, deleting and reordering for print never
				// touch MasterDS. The copy also keeps the primary key that Rows.Find relies on.
				DataTable MasterDT = MasterDS.Tables["Details"].Copy();

				//Master table da olmayan column ile çalýþabilmek için satýr deðiþkenlerine deðer aktarý
				if (MasterDT.Columns.IndexOf("OWNER_STOK_ID") == -1) MasterDT.Columns.Add("OWNER_STOK_ID", typeof(int));
				// Both helper columns start at -1, meaning "not grouped". AcceptChanges after
				// filling them makes every row Unchanged, so the later Delete calls mark rows
				// rather than remove them at once.
				if (MasterDT.Columns.IndexOf("OWNER_TREE_ID") == -1) MasterDT.Columns.Add("OWNER_TREE_ID", typeof(int));
				foreach (DataRow row in MasterDT.Rows)
				{
					row["OWNER_STOK_ID"] = -1;
					row["OWNER_TREE_ID"] = -1;
				}
				MasterDT.AcceptChanges();
				// When this setting is on, SHM_ADI prints the product code in place of the name.
				bool PrintCodeInsteadName = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintCodeInsteadName", "False"));
				#region DepoTransferPrint
				//Data grouped to print receipt as user like.
				if (!Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrintDetails", "False")))
				{
					// i tracks each row's position in MasterDT and is used as the insert position
					// for merged rows. IntIndexList holds owner product IDs, ArrangedIndexList the
					// matching first position, and ItemList the merged row for each owner.
					int i = 0;
					TStringList IntIndexList = new TStringList();
					TStringList ArrangedIndexList = new TStringList();
					TStringList ItemList = new TStringList();

					SqlCeCommand tmpCommand = new SqlCeCommand();
					tmpCommand.Connection = frmMain.DBConnection;

					foreach (DataRow row in MasterDT.Rows)
					{
						// Only exit-card rows that have an owner detail row are candidates, and
						// the owner row itself must have the unknown card type.
						if (Convert.ToInt32(row["CardType"]) == (int)StockCardTypeConstants.scExit && Convert.ToInt32(row["OwnerDetailID"]) != -1)
						{
							DataRow OwnerRow = MasterDT.Rows.Find(Convert.ToInt32(row["OwnerDetailID"]));
							if (OwnerRow != null && Convert.ToInt32(OwnerRow["CardType"]) == (int)StockCardTypeConstants.scUknown)
							{
								tmpCommand.Parameters.Clear();
								// The grouping key is the product's OwnerID from Products. A
								// missing product makes ExecuteScalar return null, which
								// Convert.ToInt32 turns into 0.
								tmpCommand.CommandText = "Select OwnerID From Products WHERE (ID = @SEARCHVALUE)";
								tmpCommand.Parameters.Add("@SEARCHVALUE", SqlDbType.Int);
								tmpCommand.Parameters["@SEARCHVALUE"].Value = Convert.ToString(row["ProductID"]);
								int productID = Convert.ToInt32(tmpCommand.ExecuteScalar());
								int IDTemp;
								// The first row seen for an owner product creates the merged row:
								// a copy of that row with the temporary negative ID and the owner
								// product ID.
								if (IntIndexList.IndexOf(Convert.ToString(productID)) == -1)
								{
									// The row's position i is stored in ArrangedIndexList, and the
									// negative of i + 2 is used as the temporary ID for the merged
									// row, so it never equals the -1 default. The first row of
									// each group sets both the ID and where the merged row is
									// inserted. Row 0 gives ID -2.
									IDTemp = (i + 2) * (-1);
									IntIndexList.Append(Convert.ToString(productID));
									ArrangedIndexList.Append(Convert.ToString(i));
									DataRow NewRow = MasterDT.NewRow();
									NewRow.ItemArray = row.ItemArray;
									NewRow["ID"] = IDTemp;
									NewRow["ProductID"] = productID;
									ItemList.AddObject(Convert.ToString(productID), NewRow);
								}
								else
								{
									// Later rows of the same owner reuse the ID worked out from
									// the stored first position. If the first row was at position
									// 3, every member gets -5.
									IDTemp = (Convert.ToInt32(ArrangedIndexList[IntIndexList.IndexOf(Convert.ToString(productID))]) + 2) * (-1);
								}
								// Each member row is tagged with the group's temporary ID. That
								// tag is how the Select in the next loop finds it.
								row["OWNER_STOK_ID"] = productID;
								row["OWNER_TREE_ID"] = IDTemp;
							}
						}
						i++;
					}

					// Example: rows at positions 3 and 5 share owner product 77, with quantities 2
					// and 3 and totals 40 and 60. They are replaced by one row at position 3 with
					// quantity 5, total 100 and price 20.
					if (IntIndexList.Count > 0)
					{
						for (int j = 0; j < IntIndexList.Count; j++)
						{
							DataRow Source = (DataRow)ItemList.Objects(j);
							// Select gets every member of the group. Delete only marks the rows,
							// and they leave the table at the AcceptChanges call after this loop.
							DataRow[] Params = MasterDT.Select("OWNER_TREE_ID = " + Convert.ToString(Source["ID"]));
							double grandTotal = 0;
							double quantity = 0;
							foreach (DataRow Param in Params)
							{
								grandTotal += Convert.ToDouble(Param["Total"]);
								quantity += Convert.ToDouble(Param["Quantity"]);
								Param.Delete();
							}
							Source["Quantity"] = quantity;
							// Price is the average unit price, rounded to two places; it is worked
							// out from the summed total and summed quantity.
							Source["Price"] = myRound((grandTotal / quantity), 2);
							Source["Total"] = grandTotal;
							// The merged row goes back in at the position of the group's first
							// member, so groups stay roughly where their lines were.
							MasterDT.Rows.InsertAt(Source, Convert.ToInt32(ArrangedIndexList[j]));
						}
					}
					// Commits the deletions, so the deleted member rows leave the table before
					// counting and printing.
					MasterDT.AcceptChanges();
					tmpCommand.Dispose();
					tmpCommand = null;
				}
				#endregion

				// 0 prints every row. 1 drops rows that belong to an owner detail, so only
				// top-level lines remain. 2 drops package-card rows.
				int PrintGroupType = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrintGrouped", "0"));
				if (PrintGroupType != 0)
				{
					System.Collections.ArrayList rowsForDelete = new System.Collections.ArrayList();
					// IDs are collected first and rows removed in a second loop, because removing
					// rows from a DataRowCollection while looping over it with foreach throws.
					foreach (DataRow row in MasterDT.Rows)
					{
						//Hem içeriði yaz hemde ana karttada yaz
						if (PrintGroupType == 1 && Convert.ToInt32(row["OwnerDetailID"]) != -1) rowsForDelete.Add(Convert.ToString(row["ID"]));
						//Sadece hizmetleri yaz
						if (PrintGroupType == 2 && Convert.ToInt32(row["CardType"]) == (int)StockCardTypeConstants.scPackage) rowsForDelete.Add(Convert.ToString(row["ID"]));
					}

					foreach (string rowID in rowsForDelete)
					{
						DataRow tempRow = MasterDT.Rows.Find(rowID);
						MasterDT.Rows.Remove(tempRow);
					}
				}

				// The page count is based on the rows left after merging and filtering.
				totalRowCount = MasterDT.Rows.Count;
					// Fewer rows than detail slots means a single page with no carry-over lines.
					if (totalRowCount < DetailRowCount)
					{
						totalPageCount = 1;
						isCantFit = false;
					}
					else
					{
						double res1 = totalRowCount;
						// Two slots per page are set aside for the carry-in and carry-out lines.
						// With 10 detail slots, 8 rows are counted per page.
						double res2 = DetailRowCount - 2;
						// Example: 25 rows with 10 detail slots gives 25 / 8 = 3.125, which
						// myRound turns into 3.13. The fraction 0.13 is dropped and one page
						// added, giving 4.
						totalPageCount = myRound(res1 / res2, 2);

						// Any fraction left after rounding to two places adds one more page. In
						// every multi-page case isCantFit becomes true and the SHM_TUTAR field is
						// looked up to hold the carry-over sums.
						if (myMath.myFrac(totalPageCount) > 0)
						{
							totalPageCount -= myMath.myFrac(totalPageCount);
							totalPageCount++;
						}
						isCantFit = true;

						// The SHM_TUTAR field gives the column and width used for the carry-over
						// amounts. If it occurs more than once, the last one wins. If the design
						// has none, the carry-over slots are still used but left blank.
						for (int i=0; i < FieldList.Count; i++)
						{
							DetailField = (ReportField)FieldList[i];
							if (DetailField.FT == FieldType.ftDynamic && DetailField.DynamicText == "SHM_TUTAR")
								TotalField = DetailField;
						}
					}
					// Header fields are printed on every page; summary and footer only when j
					// reaches the last page.
					for (int j = 1; j <= totalPageCount; j++)
					{
						for (int i = 0; i < FieldList.Count; i++)
						{
							DetailField = (ReportField)FieldList[i];

							// Only fields whose design row lies inside the header band are printed
							// here, at their design position.
							if (DetailField.RowIndex >= (1) && DetailField.RowIndex <= HeaderRowCount)
							{
								if (DetailField.FT == FieldType.ftStatic)
									PrintToEngine(PE, DetailField.ColumnIndex, DetailField.RowIndex, DetailField.StaticText, DetailField.Length, DetailField.AL);
								if (DetailField.FT == FieldType.ftDynamic)
								{
									anyString = "";
									if (DetailField.DynamicText == "FİRMA_KODU") anyString = Convert.ToString(drOperation["CustomerCode"]);
									if (DetailField.DynamicText == "FİRMA_ADI") anyString = Convert.ToString(drOperation["CustomerName"]);
									if (DetailField.DynamicText == "FİRMA_ÜNVANI") anyString = "";
									if (DetailField.DynamicText == "FİRMA_VERGİ_DAİRESİ") anyString = Convert.ToString(drOperation["TaxOffice"]);
									if (DetailField.DynamicText == "FİRMA_VERGİ_NUMARASI") anyString = Convert.ToString(drOperation["TaxNumber"]);
									if (DetailField.DynamicText == "FİRMA_ADRES1") anyString = Convert.ToString(drOperation["Address1"]);
									if (DetailField.DynamicText == "FİRMA_ADRES2") anyString = Convert.ToString(drOperation["Address2"]);
									if (DetailField.DynamicText == "FİRMA_SEMT") anyString = Convert.ToString(drOperation["Part"]);
									if (DetailField.DynamicText == "FİRMA_İLÇE") anyString = Convert.ToString(drOperation["County"]);
									if (DetailField.DynamicText == "FİRMA_ŞEHİR") anyString = Convert.ToString(drOperation["City"]);
									if (DetailField.DynamicText == "FİRMA_ÜLKE") anyString = Convert.ToString(drOperation["Country"]);
									if (DetailField.DynamicText == "FİRMA_OZEL_ALAN1") anyString = Convert.ToString(drOperation["CustomerSpecialArea1"]);

									if (DetailField.DynamicText == "FİŞ_NUMARASI") anyString = Convert.ToString(drOperation["DocumentNo"]);
									// Creation date is printed as day/month/year and, for the time
									// keys, as 24-hour hours and minutes.
									if (DetailField.DynamicText == "FİŞ_TARİHİ") { DateTime dtValue = Convert.ToDateTime(drOperation["CreationDate"]); anyString = dtValue.ToString("dd/MM/yyyy"); }
									if (DetailField.DynamicText == "FİŞ_SAATİ") { DateTime dtValue = Convert.ToDateTime(drOperation["CreationDate"]); anyString = dtValue.ToString("HH:mm"); }
									if (DetailField.DynamicText == "FİŞ_FİİLİ_SEVK_TARİHİ") { DateTime dtValue = Convert.ToDateTime(drOperation["ShippingDate"]); anyString = dtValue.ToString("dd/MM/yyyy"); }
									if (DetailField.DynamicText == "FİŞ_FİİLİ_SEVK_SAATİ") { DateTime dtValue = Convert.ToDateTime(drOperation["ShippingDate"]); anyString = dtValue.ToString("HH:mm"); }
									if (DetailField.DynamicText == "FİŞ_ÖZEL_ALAN") anyString = Convert.ToString(drOperation["SpecialArea1"]);
									if (DetailField.DynamicText == "FİŞ_ÖZEL_GRUP") anyString = Convert.ToString(drOperation["SpecialGroupName1"]);
									if (DetailField.DynamicText == "FİŞ_PLASİYER") anyString = Convert.ToString(AppSettings.ReadSettingValue("Configuration", "DefaultSellerName", ""));
									if (DetailField.DynamicText == "FİŞ_KULLANICI") anyString = Convert.ToString(AppSettings.ReadSettingValue("StartUp", "LastUserName", ""));
									// The due date is the creation date plus the AvgProduct value
									// in days.
									if (DetailField.DynamicText == "FİŞ_VADETARİHİ") { DateTime dtValue = Convert.ToDateTime(drOperation["CreationDate"]); dtValue = Convert.ToDateTime(dtValue.AddDays(Convert.ToInt32(drOperation["AvgProduct"]))); anyString = dtValue.ToString("dd/MM/yyyy"); }
									if (DetailField.DynamicText == "FİŞ_GİRİŞ_DEPO_KODU") anyString = Convert.ToString(drOperation["StoreInName"]);
									if (DetailField.DynamicText == "FİŞ_GİRİŞ_DEPO_ADI") anyString = Convert.ToString(drOperation["StoreInFullName"]);
									if (DetailField.DynamicText == "FİŞ_ÇIKIŞ_DEPO_KODU") anyString = Convert.ToString(drOperation["StoreOutName"]);
									if (DetailField.DynamicText == "FİŞ_ÇIKIŞ_DEPO_ADI") anyString = Convert.ToString(drOperation["StoreOutFullName"]);

									PrintToEngine(PE, DetailField.ColumnIndex, DetailField.RowIndex, anyString, DetailField.Length, DetailField.AL);
								}
							}
						}

						// Each page's detail band starts empty; printedOnDetailIndex is not reset,
						// so the rows continue across pages.
						printedOnPage = 0;

						// The loop fills detail slots until the band is full or every row has been
						// printed. Being do-while, it always uses at least one slot per page.
						do
						{
							isPreviousPage = false;

							if (isCantFit)
							{
								cantFitPreviousPage = false;
								cantFitNextPage = false;
								// The first slot of any page after the first becomes the carry-in
								// line.
								if (j > 1 && (printedOnPage + 1) == 1)
									cantFitPreviousPage = true;
								// The last slot of any page before the final one becomes the
								// carry-out line, so a continuing page shows the running total at
								// its bottom.
								if (j < totalPageCount && (printedOnPage + 1) == DetailRowCount)
									cantFitNextPage = true;

								// A carry-over slot sets isPreviousPage. It takes up a slot but
								// moves no detail row on, so that row goes into the next free
								// slot.
								if (cantFitPreviousPage)
								{
									isPreviousPage = true;

									if (TotalField != null)
									{
										// The label is right-aligned against the amount column by
										// starting it label-length columns to the left. With a
										// TotalField column of 40, "Önceki Sayfa:" (13 characters)
										// starts at 27.
										PrintToEngine(PE, TotalField.ColumnIndex - Nakleden.Length, HeaderRowCount + printedOnPage, Nakleden, Nakleden.Length, AlignmentType.atLeft);
										PrintToEngine(PE, TotalField.ColumnIndex, HeaderRowCount + printedOnPage, Convert.ToString(TotalHeaderProcessed), TotalField.Length, TotalField.AL);
									}
								}
								if (cantFitNextPage)
								{	
									isPreviousPage = true;

									if (TotalField != null)
									{
										PrintToEngine(PE, TotalField.ColumnIndex - Devreden.Length, HeaderRowCount + printedOnPage, Devreden, Devreden.Length, AlignmentType.atLeft);
										PrintToEngine(PE, TotalField.ColumnIndex, HeaderRowCount + printedOnPage, Convert.ToString(TotalHeaderProcessed), TotalField.Length, TotalField.AL);
									}
								}
							}
							// Normal slot: fetch the next detail row and add its Total to the
							// running carry-over sum before any field is printed.
							if (!isPreviousPage)
							{
								drDetailTemp = MasterDT.Rows[printedOnDetailIndex];
								// The carry-out amount on a page therefore includes every row
								// printed up to and including that page.
								TotalHeaderProcessed += Convert.ToDouble(drDetailTemp["Total"]);

								#region DETAIL PRINTING CYCLE

								//Print Detail Rows
								for (int i = 0; i < FieldList.Count; i++)
								{
									DetailField = (ReportField)FieldList[i];

									//Print only dynamic fields.
									if (DetailField.FT == FieldType.ftDynamic)
									{
										// Every dynamic field in the design is written on this
										// detail line, whatever its design row. A key that isn't a
										// detail key leaves anyString empty, so an empty string is
										// written at that field's column.
										anyString = "";
										if (DetailField.DynamicText == "SHM_KODU") anyString = Convert.ToString(drDetailTemp["ProductCode"]);
										if (DetailField.DynamicText == "SHM_BARKODU") anyString = Convert.ToString(drDetailTemp["CodeBarcode"]);

										if (DetailField.DynamicText == "SHM_ADI")
										{
											if (PrintCodeInsteadName)
												anyString = Convert.ToString(drDetailTemp["ProductCode"]);
											else
												anyString = Convert.ToString(drDetailTemp["Name"]);
										}

										// The format string is built from the fmtQuantity digit
										// pattern; for example, if it were "00", 2.5 would print
										// as 2.50.
										if (DetailField.DynamicText == "SHM_MİKTAR") anyString = (String.Format("{0:0." + fmtQuantity + "}", Convert.ToDouble(drDetailTemp["Quantity"])));
										if (DetailField.DynamicText == "SHM_BİRİM") anyString = Convert.ToString(drDetailTemp["Unit"]);
										if (DetailField.DynamicText == "SHM_FİYAT") anyString = (String.Format("{0:0." + fmtPrice + "}", Convert.ToDouble(drDetailTemp["Price"])));
										// Unit price before VAT is the line's VAT base divided by
										// its quantity.
										if (DetailField.DynamicText == "SHM_FİYAT_İSKHARİÇ") anyString = (String.Format("{0:0." + fmtPrice + "}", (Convert.ToDouble(drDetailTemp["TotalBeforeVAT"]) / Convert.ToDouble(drDetailTemp["Quantity"]))));
										if (DetailField.DynamicText == "SHM_DÖVİZ") anyString = Convert.ToString(drDetailTemp["CurrencySymbol"]);
										if (DetailField.DynamicText == "SHM_FİYAT_DÖVİZ") anyString = (String.Format("{0:0." + fmtPrice + "}", Convert.ToDouble(drDetailTemp["PriceCurrency"])));
										// "{0:n}" uses the current culture's number format with
										// group separators and two decimals by default.
										if (DetailField.DynamicText == "SHM_KUR") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["LocalCurrencyValue"]));
										if (DetailField.DynamicText == "SHM_TUTAR") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["Total"]));
										if (DetailField.DynamicText == "SHM_TUTAR_DÖVİZ") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["CurrencyTotal"]));
										if (DetailField.DynamicText == "SHM_KDV_ORANI") anyString = Convert.ToString(drDetailTemp["VATRate"]);
										if (DetailField.DynamicText == "SHM_KDV_MATRAHI") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["TotalBeforeVAT"]));
										if (DetailField.DynamicText == "SHM_KDV_TUTARI") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["VATTotal"]));
										// This divides by the quantity and then multiplies by it
										// again, so for a non-zero quantity it prints the line's
										// VAT base.
										if (DetailField.DynamicText == "SHM_TUTAR_İSKHARİÇ") anyString = String.Format("{0:n}", ((Convert.ToDouble(drDetailTemp["TotalBeforeVAT"]) / Convert.ToDouble(drDetailTemp["Quantity"])) * Convert.ToDouble(drDetailTemp["Quantity"])));
										if (DetailField.DynamicText == "SHM_İSKONTO_ORAN1") anyString = Convert.ToString(drDetailTemp["DiscountRate1"]);
										if (DetailField.DynamicText == "SHM_İSKONTO_TUTAR1") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["DiscountTotal1"]));
										if (DetailField.DynamicText == "SHM_İSKONTO_ORAN2") anyString = Convert.ToString(drDetailTemp["DiscountRate2"]);
										if (DetailField.DynamicText == "SHM_İSKONTO_TUTAR2") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["DiscountTotal2"]));
										if (DetailField.DynamicText == "SHM_İSKONTO_ORAN3") anyString = Convert.ToString(drDetailTemp["DiscountRate3"]);
										if (DetailField.DynamicText == "SHM_İSKONTO_TUTAR3") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["DiscountTotal3"]));
										if (DetailField.DynamicText == "SHM_İSKONTO_ORAN4") anyString = Convert.ToString(drDetailTemp["DiscountRate4"]);
										if (DetailField.DynamicText == "SHM_İSKONTO_TUTAR4") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["DiscountTotal4"]));
										if (DetailField.DynamicText == "SHM_İSKONTO_ORAN5") anyString = Convert.ToString(drDetailTemp["DiscountRate5"]);
										if (DetailField.DynamicText == "SHM_İSKONTO_TUTAR5") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["DiscountTotal5"]));
										if (DetailField.DynamicText == "SHM_PAKET_SAYISI") anyString = String.Format("{0:n}", Convert.ToDouble(drDetailTemp["PacketCount"]));
										if (DetailField.DynamicText == "SHM_İSKONTO_TOPLAMI") anyString = String.Format("{0:n}", (Convert.ToDouble(drDetailTemp["DiscountTotal1"]) + Convert.ToDouble(drDetailTemp["DiscountTotal2"]) + Convert.ToDouble(drDetailTemp["DiscountTotal3"]) + Convert.ToDouble(drDetailTemp["DiscountTotal4"]) + Convert.ToDouble(drDetailTemp["DiscountTotal5"])));
										// The net unit price is turned into the line currency by
										// dividing by the exchange rate, then by quantity. The
										// _YEREL key below skips the rate.
										if (DetailField.DynamicText == "SHM_NET_BIRIM_FIYAT") anyString = String.Format("{0:n}", ((Convert.ToDouble(drDetailTemp["TotalBeforeVAT"]) / Convert.ToDouble(drDetailTemp["LocalCurrencyValue"])) / Convert.ToDouble(drDetailTemp["Quantity"])));
										if (DetailField.DynamicText == "SHM_NET_BIRIM_FIYAT_YEREL") anyString = String.Format("{0:n}", ((Convert.ToDouble(drDetailTemp["TotalBeforeVAT"])) / Convert.ToDouble(drDetailTemp["Quantity"])));

										// Detail fields are written at row HeaderRowCount plus the
										// slot number, not at their design row.
										PrintToEngine(PE, DetailField.ColumnIndex, HeaderRowCount + printedOnPage, anyString, DetailField.Length, DetailField.AL);
									}
								}

								// Only a real detail slot moves on to the next row; carry-over
								// slots leave the index alone.
								printedOnDetailIndex++;
								#endregion
							}

							// Both real and carry-over slots count against the detail band size.
							printedOnPage++;
							// Read from the row printed most recently, so after the loop it holds
							// the exchange rate of the last printed row. The summary and footer
							// use it for the foreign-currency amounts.
							LastLocalCurrencyValue = Convert.ToDouble(drDetailTemp["LocalCurrencyValue"]);
						}
						while (printedOnPage < DetailRowCount && printedOnDetailIndex < totalRowCount);

						#region SUMMARY
						// Summary and footer appear only on the last page.
						if (j == totalPageCount)
						{
							// Paddings is the number of unused detail slots on the last page.
							// Subtracting it moves the summary up to sit under the last detail
							// line. With 10 slots and 4 used, a summary field designed for row 20
							// prints at row 14.
							int Paddings = (DetailRowCount - printedOnPage);

							//Print Summary
							for (int i = 0; i < FieldList.Count; i++)
							{
								DetailField = (ReportField)FieldList[i];

								// Summary fields are chosen by design row, inside the band worked
								// out before the page loop.
								if (DetailField.RowIndex >= summaryIndexFrom && DetailField.RowIndex <= summaryIndexTo)
								{
									if (DetailField.FT == FieldType.ftStatic)
										PrintToEngine(PE, DetailField.ColumnIndex, DetailField.RowIndex - Paddings, DetailField.StaticText, DetailField.Length, DetailField.AL);

									if (DetailField.FT == FieldType.ftDynamic)
									{
										anyString = "";
										if (DetailField.DynamicText == "GENEL_STOK_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["ProductTotal"]));
										if (DetailField.DynamicText == "GENEL_HIZMET_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["ServiceTotal"]));
										if (DetailField.DynamicText == "GENEL_KDV_MATRAHI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["PreTotal"]));
										if (DetailField.DynamicText == "GENEL_KDV_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["VATTotal"]));
										// GENEL_TOPLAM is assigned twice in this block; the later
										// InvoiceTotal assignment wins, and both read the
										// operation's OperationTotal.
										if (DetailField.DynamicText == "GENEL_TOPLAM") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["OperationTotal"]));
										if (DetailField.DynamicText == "GENEL_KALEM_İSK_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["DetailDiscountTotal"]));
										if (DetailField.DynamicText == "GENEL_İSKONTO_ORAN1") anyString = Convert.ToString(drOperation["DiscountRate1"]);
										if (DetailField.DynamicText == "GENEL_İSKONTO_TOPLAM1") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["DiscountTotal1"]));
										if (DetailField.DynamicText == "GENEL_İSKONTO_ORAN2") anyString = Convert.ToString(drOperation["DiscountRate2"]);
										if (DetailField.DynamicText == "GENEL_İSKONTO_TOPLAM2") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["DiscountTotal2"]));
										if (DetailField.DynamicText == "GENEL_İSKONTO_TOPLAMI") anyString = String.Format("{0:n}", (Convert.ToDouble(drOperation["DiscountTotal1"]) + Convert.ToDouble(drOperation["DiscountTotal2"])));
										if (DetailField.DynamicText == "GENEL_CARİ_İŞLEM_TUTARI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["CurrentOperationTotal"]));
										if (DetailField.DynamicText == "GENEL_CARİ_İŞLEM_DÖVİZİ") anyString = Convert.ToString(drOperation["CurrentCurrencySymbol"]);

										if (DetailField.DynamicText == "GENEL_TOPLAM_YAZI_İLE")
										{
											// The operation total is converted to words by
											// NumberToText.
											NumberToText nT = new NumberToText();
											anyString = nT.DoConversion(Convert.ToDouble(drOperation["OperationTotal"]));
										}

										#region CURRENT BALANCES

										if (DetailField.DynamicText == "BAKIYE_FATURA_HARIC") anyString = String.Format("{0:n}", CustomerPrimaryBalance) + " " + CustomerBalanceText; //Primary
										if (DetailField.DynamicText == "BAKIYE_FATURA_DAHIL") anyString = String.Format("{0:n}", CustomerFlowBalanceTRY) + " " + FlowBalanceTextTRY; //Afterflow
										if (DetailField.DynamicText == "GENEL_TOPLAM") anyString = String.Format("{0:n}", InvoiceTotal);
										if (DetailField.DynamicText == "BAKIYE_SON") anyString = String.Format("{0:n}", CustomerPriorBalanceTRY) + " " + PriorBalanceTextTRY;
										if (DetailField.DynamicText == "GENEL_SHM_KUR") anyString = String.Format("{0:n}", LastLocalCurrencyValue); //LocalCurrency
										if (DetailField.DynamicText == "TAHSİLAT_TUTAR") anyString = String.Format("{0:n}", CustomerTRYBalance);

										// The foreign-currency amounts are printed only when the
										// last exchange rate is positive, which keeps the division
										// by zero from happening. Otherwise these keys stay empty
										// and print nothing.
										if (LastLocalCurrencyValue > 0)
										{
											if (DetailField.DynamicText == "BAKIYE_SON_DOVIZ") anyString = String.Format("{0:n}", CustomerPriorBalanceTRY / LastLocalCurrencyValue) + " " + PriorBalanceTextTRY; //LocalCurrency
											if (DetailField.DynamicText == "TAHSİLAT_TUTAR_DOVIZ") anyString = String.Format("{0:n}", CustomerTRYBalance / LastLocalCurrencyValue);
										}

										#endregion

										// The VAT table draws itself directly, so anyString stays
										// empty and the single-value print at the end of this
										// block is skipped for this field.
										if (DetailField.DynamicText == "GENEL_KDV_TABLOSU")
										{
											// The VAT table is moved up by Paddings like the other
											// summary fields. For a field at row 20 with two VAT
											// rates, the heading goes on row 20, the dashes on 21,
											// and the rates on 22 and 23.
											int TempRowIndex = DetailField.RowIndex - Paddings;
											PrintToEngine(PE, DetailField.ColumnIndex, TempRowIndex, " KDV    Matrah     Tutar  ", 26, AlignmentType.atLeft);
											PrintToEngine(PE, DetailField.ColumnIndex, TempRowIndex + 1, "--------------------------", 26, AlignmentType.atLeft);

											// Each rate line has three columns: rate at +2, base
											// at +5 and VAT at +15, the last two right-aligned in
											// nine characters. Values wider than nine characters
											// are left to PrintToEngine.
											foreach (DataRow dr in MasterDS.Tables["VATTotal"].Rows)
											{
												TempRowIndex++;
												PrintToEngine(PE, DetailField.ColumnIndex + 2, TempRowIndex + 1, Convert.ToString(dr["VATRate"]), 5, AlignmentType.atLeft);
												PrintToEngine(PE, DetailField.ColumnIndex + 5, TempRowIndex + 1, String.Format("{0:n}", Convert.ToDouble(dr["TotalBeforeVAT"])), 9, AlignmentType.atRigt);
												PrintToEngine(PE, DetailField.ColumnIndex + 15, TempRowIndex + 1, String.Format("{0:n}", Convert.ToDouble(dr["VATTotal"])), 9, AlignmentType.atRigt);
											}
										}

										if (DetailField.DynamicText == "TEVKİFAT_ADI") anyString = ArrestName;
										if (DetailField.DynamicText == "TEVKİFAT_BÖLEN") anyString = String.Format("{0:n}", Divisor);
										if (DetailField.DynamicText == "TEVKİFAT_TEVKİF_ORANI") anyString = String.Format("{0:n}", ArrestRate);
										if (DetailField.DynamicText == "TEVKİFAT_TAHSİL_ORANI") anyString = String.Format("{0:n}", Grosss);
										if (DetailField.DynamicText == "TEVKİFAT_TOPLAM_KDV") anyString = String.Format("{0:n}", TotalGrosss);
										if (DetailField.DynamicText == "TEVKİFAT_TEVKİF_EDİLEN") anyString = String.Format("{0:n}", ArrestedVATAmount);

										// Unlike the detail lines, summary and footer fields with
										// an empty value are not written at all.
										if (anyString != "")
											PrintToEngine(PE, DetailField.ColumnIndex, DetailField.RowIndex - Paddings, anyString, DetailField.Length, DetailField.AL);
									}
								}
							}
						}
						#endregion

						#region FOOTER
						// The footer is printed at its design rows with no Paddings shift, so it
						// stays at the same spot on the page however few detail lines there are.
						if (j == totalPageCount)
						{
							//Print Footer
							for (int i = 0; i < FieldList.Count; i++)
							{
								DetailField = (ReportField)FieldList[i];

								// Footer fields are chosen by design row inside the footer band.
								if (DetailField.RowIndex >= footerIndexFrom && DetailField.RowIndex <= footerIndexTo)
								{
									if (DetailField.FT == FieldType.ftStatic)
										PrintToEngine(PE, DetailField.ColumnIndex, DetailField.RowIndex, DetailField.StaticText, DetailField.Length, DetailField.AL);

									if (DetailField.FT == FieldType.ftDynamic)
									{
										anyString = "";
										if (DetailField.DynamicText == "GENEL_STOK_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["ProductTotal"]));
										if (DetailField.DynamicText == "GENEL_HIZMET_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["ServiceTotal"]));
										if (DetailField.DynamicText == "GENEL_KDV_MATRAHI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["PreTotal"]));
										if (DetailField.DynamicText == "GENEL_KDV_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["VATTotal"]));
										if (DetailField.DynamicText == "GENEL_TOPLAM") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["OperationTotal"]));
										if (DetailField.DynamicText == "GENEL_KALEM_İSK_TOPLAMI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["DetailDiscountTotal"]));
										if (DetailField.DynamicText == "GENEL_İSKONTO_ORAN1") anyString = Convert.ToString(drOperation["DiscountRate1"]);
										if (DetailField.DynamicText == "GENEL_İSKONTO_TOPLAM1") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["DiscountTotal1"]));
										if (DetailField.DynamicText == "GENEL_İSKONTO_ORAN2") anyString = Convert.ToString(drOperation["DiscountRate2"]);
										if (DetailField.DynamicText == "GENEL_İSKONTO_TOPLAM2") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["DiscountTotal2"]));
										if (DetailField.DynamicText == "GENEL_İSKONTO_TOPLAMI") anyString = String.Format("{0:n}", (Convert.ToDouble(drOperation["DiscountTotal1"]) + Convert.ToDouble(drOperation["DiscountTotal2"])));

										if (DetailField.DynamicText == "GENEL_CARİ_İŞLEM_TUTARI") anyString = String.Format("{0:n}", Convert.ToDouble(drOperation["CurrentOperationTotal"]));
										if (DetailField.DynamicText == "GENEL_CARİ_İŞLEM_DÖVİZİ") anyString = Convert.ToString(drOperation["CurrentCurrencySymbol"]);

										if (DetailField.DynamicText == "GENEL_SATIR_MİKTARLAR_TOPLAMI")
										{
											// The quantity total is computed over MasterDT after
											// merging and filtering, so it matches the lines
											// actually printed.
											double dummyDouble = Convert.ToDouble(MasterDT.Compute("Sum(Quantity)", ""));
											anyString = String.Format("{0:n}", dummyDouble);
										}

										if (DetailField.DynamicText == "GENEL_TOPLAM_YAZI_İLE")
										{
											NumberToText nT = new NumberToText();
											anyString = nT.DoConversion(Convert.ToDouble(drOperation["OperationTotal"]));
										}

										#region CURRENT BALANCES

										if (DetailField.DynamicText == "BAKIYE_FATURA_HARIC") anyString = String.Format("{0:n}", CustomerPrimaryBalance) + " " + CustomerBalanceText; //Primary
										if (DetailField.DynamicText == "BAKIYE_FATURA_DAHIL") anyString = String.Format("{0:n}", CustomerFlowBalanceTRY) + " " + FlowBalanceTextTRY; //Afterflow
										if (DetailField.DynamicText == "GENEL_TOPLAM") anyString = String.Format("{0:n}", InvoiceTotal);
										if (DetailField.DynamicText == "BAKIYE_SON") anyString = String.Format("{0:n}", CustomerPriorBalanceTRY) + " " + PriorBalanceTextTRY;
										if (DetailField.DynamicText == "GENEL_SHM_KUR") anyString = String.Format("{0:n}", LastLocalCurrencyValue); //LocalCurrency
										if (DetailField.DynamicText == "TAHSİLAT_TUTAR") anyString = String.Format("{0:n}", CustomerTRYBalance);

										if (LastLocalCurrencyValue > 0)
										{
											if (DetailField.DynamicText == "BAKIYE_SON_DOVIZ") anyString = String.Format("{0:n}", CustomerPriorBalanceTRY / LastLocalCurrencyValue) + " " + PriorBalanceTextTRY; //LocalCurrency
											if (DetailField.DynamicText == "TAHSİLAT_TUTAR_DOVIZ") anyString = String.Format("{0:n}", CustomerTRYBalance / LastLocalCurrencyValue);
										}

										#endregion

										// The same VAT table layout as in the summary, but placed
										// at the field's design row.
										if (DetailField.DynamicText == "GENEL_KDV_TABLOSU")
										{
											int TempRowIndex = DetailField.RowIndex;
											PrintToEngine(PE, DetailField.ColumnIndex, TempRowIndex, " KDV    Matrah     Tutar  ", 26, AlignmentType.atLeft);
											PrintToEngine(PE, DetailField.ColumnIndex, TempRowIndex + 1, "--------------------------", 26, AlignmentType.atLeft);

											foreach (DataRow dr in MasterDS.Tables["VATTotal"].Rows)
											{
												TempRowIndex++;
												PrintToEngine(PE, DetailField.ColumnIndex + 2, TempRowIndex + 1, Convert.ToString(dr["VATRate"]), 5, AlignmentType.atLeft);
												PrintToEngine(PE, DetailField.ColumnIndex + 5, TempRowIndex + 1, String.Format("{0:n}", Convert.ToDouble(dr["TotalBeforeVAT"])), 9, AlignmentType.atRigt);
												PrintToEngine(PE, DetailField.ColumnIndex + 15, TempRowIndex + 1, String.Format("{0:n}", Convert.ToDouble(dr["VATTotal"])), 9, AlignmentType.atRigt);
											}
										}

										if (DetailField.DynamicText == "TEVKİFAT_ADI") anyString = ArrestName;
										if (DetailField.DynamicText == "TEVKİFAT_BÖLEN") anyString = String.Format("{0:n}", Divisor);
										if (DetailField.DynamicText == "TEVKİFAT_TEVKİF_ORANI") anyString = String.Format("{0:n}", ArrestRate);
										if (DetailField.DynamicText == "TEVKİFAT_TAHSİL_ORANI") anyString = String.Format("{0:n}", Grosss);
										if (DetailField.DynamicText == "TEVKİFAT_TOPLAM_KDV") anyString = String.Format("{0:n}", TotalGrosss);
										if (DetailField.DynamicText == "TEVKİFAT_TEVKİF_EDİLEN") anyString = String.Format("{0:n}", ArrestedVATAmount);

										// Values are written at the design row, again skipping
										// empty strings.
										if (anyString != "")
											PrintToEngine(PE, DetailField.ColumnIndex, DetailField.RowIndex, anyString, DetailField.Length, DetailField.AL);
									}
								}
							}
						}
						#endregion

						// In preview mode the page is added to the preview. Otherwise it is
						// printed at once, and the engine's own page is reset by NewPage either
						// way.
						if (frmMain.isPreviewMode) 
							PE.AddToPreview();
						else
						{
							try
							{
								// A failed print shows a message for that page, and the loop goes
								// on to the next page.
								PE.Print();
							}
							catch (Exception)
							{
								MessageBox.Show("Yazdırma İşlemi Başarısız!");
							}
						}
						// Clears the engine's grid so the next page's header starts on a blank
						// page.
						PE.NewPage();

						// An optional file next to the executable holds a delay in milliseconds to
						// wait between pages. A missing file means no wait.
						if (File.Exists(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\sayfabekle.txt"))
						{
							try
							{
								TStringList ld2 = new TStringList();
								ld2.LoadFromFile(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\sayfabekle.txt");
								// The whole file text is parsed as the delay. If it can't be
								// parsed, or the wait fails, the error is swallowed and printing
								// carries on.
								Thread.Sleep(Convert.ToInt32(ld2.Text));
							}
							catch {

							}
						}
					}

				// The working copy is dropped only after every page has been built, since the
				// footer quantity total reads it.
				MasterDT.Clear();
				((System.ComponentModel.MarshalByValueComponent)(MasterDT)).Dispose();
				MasterDT = null;

					Cursor.Current = Cursors.Default;
					// The preview is shown once after all pages have been added. That is why the
					// finally block below keeps the engine alive in preview mode.
					if (frmMain.isPreviewMode)
						PE.Preview();
					MessageBox.Show("Yazdırma İşlemi Tamamlandı!");
					#endregion
				} finally {
					// The engine is disposed only outside preview mode. Whether printing succeeds
					// or throws, the cursor is reset and the print panel is hidden.
					if(!frmMain.isPreviewMode)
						PE.Dispose();
					Cursor.Current = Cursors.Default;
					// Hides the print panel and re-enables the navigation, new and delete controls
					// and the master view. This runs only when printing got past every gate; on an
					// early refusal those controls are left as they were.
					plPrint.Visible = false;
					lbSelectOperation.Enabled = true;
					lbMasterNext.Enabled = true;
					lbNew.Enabled = true;
					lbDelete.Enabled = true;
					MasterView.Enabled = true;
				}

			}
			#endregion
		}
	}


}
