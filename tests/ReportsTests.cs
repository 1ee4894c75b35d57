/*
 * Drives the Reports plug-in end to end against a freshly created NorteBex database. The
 * constructor sets the program folder's data files aside, starts the main window so the databases
 * exist, and inserts two products and a fixed set of documents. Each test calls Open, which shows
 * the reports form through ReportsForm.DoAction while two WinForms timers tick inside its message
 * loop: one runs the test's script once the form has painted, and the other records and answers
 * every message box. Scripts pick a report and dates with Run, read the list's data source or
 * click print. The tests then compare the rows, the recorded messages, the printer file and the
 * saved settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Reports;
using Xunit;
using static Tests.Helpers;
using AppSettings = Customers.AppSettings;
using PrnTools = Customers.PrnTools;
using ReportItem = Customers.ReportItem;
using NorteBexMain = NorteBex.frmMain;

namespace Tests
{
    /// <summary>
    /// The Reports plug-in's jobs, each opened through Reports.ReportsForm.DoAction with NorteBex's
    /// session as its "Raporlar" shortcut passes it. NorteBex's main window makes the databases as on
    /// a first start; the documents are written into Operations/Details/CurrentMT/CurrentDT as the
    /// program's own Sakla writes them. The form is worked as a user would: report type and dates
    /// set, "Devam" and "Yazdır" clicked, questions answered.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class ReportsTests : IDisposable
    {
        /// <summary>
        /// Files of the program folder that a run creates or changes, moved aside before the
        /// program starts and put back afterwards; COM2.prn is among them because printing writes
        /// it.
        /// </summary>
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat", "COM2.prn" };
        /// <summary>
        /// The program folder, taken from the NorteBex assembly's location and ending in a
        /// separator so file names can be appended directly.
        /// </summary>
        private readonly string Dir = Path.GetDirectoryName(typeof(NorteBexMain).Assembly.Location) + Path.DirectorySeparatorChar;
        private readonly NorteBexMain main;
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Midnight of the run's day; every document is stamped relative to it, so the today-only
        /// reports match on whatever day the tests run.
        /// </summary>
        private readonly DateTime today = DateTime.Now.Date;

        public ReportsTests()
        {
            // The order matters: the files must be out of the way before Start creates fresh
            // databases, and the documents can only be inserted once those databases exist.
            PutAside(Dir, DataFiles);
            main = Start();
            MakeDocuments();
        }

        public void Dispose()
        {
            // The program is stopped before PutBack, so it is closed before its files are
            // replaced.
            Stop(main);
            PutBack(Dir, DataFiles);
        }

        #region helpers

        /// <summary>The ID the last row inserted into table got.</summary>
        private static int LastID(string table)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = NorteBexMain.DBConnection;
                // MAX(ID) stands for the row just inserted because IDs grow and the test is the
                // only writer; it is only called right after an insert, so the table is never
                // empty here.
                cmd.CommandText = "SELECT MAX(ID) FROM " + table;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>A document header and its lines (product, unit, quantity) as Sakla writes them.</summary>
        private void Document(int opType, string docNo, DateTime date, double total, params object[] lines)
        {
            // ProductTotal, PreTotal, OperationTotal and CurrentOperationTotal all get the same
            // figure, with zero VAT and currency 1 at rate 1.0, so the summary report's totals
            // equal the total argument; customer, seller and user are all 1.
            Execute("INSERT INTO Operations (OperationType, PaymentType, RevenueID, Synchronized, Cancelled, DocumentNo, CustomerID, Notes, CreationDate, ShippingDate, StoreInID, StoreOutID, VATState, PRPlanID, DefaultPriceID, ProductTotal, PreTotal, VATTotal, OperationTotal, CurrentCurrencyID, CurrentCurrencyValue, CurrentOperationTotal, SellerID, LogUserID, LogDate) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                opType, 0, -1, 0, 0, docNo, 1, "", date, date, -1, 1, 0, -1, -1, total, total, 0.0, total, 1, 1.0, total, 1, 1, date);
            // The header's new ID ties every detail row below to it.
            int id = LastID("Operations");
            // lines comes in triples (product, unit ID, quantity); for example 1, 10, 10.0, 2, 11,
            // 2.0 gives ten of unit 10 for product 1 and two of unit 11 for product 2.
            // UnitSequenceNo is 0 for unit 10 and 1 otherwise, matching the sequence numbers the
            // Units rows give ADET and KOLİ; the cast needs the unit passed as an int.
            for (int i = 0; i < lines.Length; i += 3)
                Execute("INSERT INTO Details (OperationID, OperationType, ProcessType, SellerID, StoreID, ProductID, Quantity, UnitID, UnitSequenceNo, Multiplier1, Price, CurrencyID, Total, Cancelled) " +
                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    id, opType, 1, 1, 1, lines[i], lines[i + 2], lines[i + 1], (int)lines[i + 1] == 10 ? 0 : 1, 1.0, 1.0, 1, 1.0, 0);
        }

        /// <summary>A collection (Tahsilat) header with one credit line of the given detail type.</summary>
        private void Revenue(string docNo, DateTime date, int detailType, double total)
        {
            // Header of operation type 160, linked to no operation (OperationID -1). Its single
            // CurrentDT line carries the amount as both Total and LocalTotal at rate 1.0. In the
            // summary test, detail type 1 is counted as a cash collection and 2 as a card
            // collection.
            Execute("INSERT INTO CurrentMT (OperationType, Synchronized, Cancelled, OperationID, DocumentNo, CustomerID, Notes, CreationDate, CurrentCurrencyID, CurrentCurrencyValue, SellerID, LogUserID, LogDate) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", 160, 0, 0, -1, docNo, 1, "", date, 1, 1.0, 1, 1, date);
            int id = LastID("CurrentMT");
            Execute("INSERT INTO CurrentDT (CurrentID, DetailType, ProcessType, Total, CurrencyID, LocalCurrencyValue, LocalTotal, ReportCurrencyValue, Cancelled, ReceiptNo, BankID, PeriodDate, ReceiptOwner) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", id, detailType, 2, total, 1, 1.0, total, 1.0, 0, "", -1, date, 0);
        }

        /// <summary>
        /// Two products with units ADET (base) and KOLİ, as synchronization leaves them, and a few
        /// documents of today: sales, retail sales, order, waybill, purchase, return, vehicle
        /// accept, two collections; and one sales invoice of ten days ago.
        /// </summary>
        private void MakeDocuments()
        {
            // Lookup IDs 10 and 11 are the unit IDs that the Units rows and the document lines
            // refer to.
            Execute("INSERT INTO Lookups (ID, LookupType, Code, Information) VALUES (?, ?, ?, ?)", 10, 6, "ADET", "Adet");
            Execute("INSERT INTO Lookups (ID, LookupType, Code, Information) VALUES (?, ?, ?, ?)", 11, 6, "KOLİ", "Koli");
            Execute("INSERT INTO Products (ID, ProductType, CardType, Code, Name, Vat, VatRetail) VALUES (?, ?, ?, ?, ?, ?, ?)", 1, 0, 0, "ST001", "Eti Burçak 131 g", 10.0, 10.0);
            Execute("INSERT INTO Products (ID, ProductType, CardType, Code, Name, Vat, VatRetail) VALUES (?, ?, ?, ?, ?, ?, ?)", 2, 0, 0, "ST002", "Ülker Çikolatalı Gofret", 10.0, 10.0);
            // For each product, ADET is sequence 0 with multiplier 1 and is the default unit; KOLİ
            // is sequence 1 with multiplier 12 for product 1 and 24 for product 2.
            Execute("INSERT INTO Units (ProductID, SequenceNo, UnitID, Multiplier, DefaultUnit) VALUES (?, ?, ?, ?, ?)", 1, 0, 10, 1.0, 1);
            Execute("INSERT INTO Units (ProductID, SequenceNo, UnitID, Multiplier, DefaultUnit) VALUES (?, ?, ?, ?, ?)", 1, 1, 11, 12.0, 0);
            Execute("INSERT INTO Units (ProductID, SequenceNo, UnitID, Multiplier, DefaultUnit) VALUES (?, ?, ?, ?, ?)", 2, 0, 10, 1.0, 1);
            Execute("INSERT INTO Units (ProductID, SequenceNo, UnitID, Multiplier, DefaultUnit) VALUES (?, ?, ?, ?, ?)", 2, 1, 11, 24.0, 0);

            // Half past ten today, well inside the day, so the date ranges do not depend on the
            // time part; the retail invoice is an hour later and the vehicle accept at eight.
            DateTime now = today.AddHours(10).AddMinutes(30);
            // The tests count type 70 as a sale, 100 as a retail sale, 50 as an order, 60 as a
            // purchase, 90 as a return and 20 as a vehicle accept with a zero total; the waybill
            // report lists type 120.
            Document(70, "SF000001", now, 120.0, 1, 10, 10.0, 2, 11, 2.0);
            Document(100, "PF000001", now.AddHours(1), 30.5, 1, 10, 5.0);
            Document(50, "SS000001", now, 200.0, 2, 11, 3.0, 1, 10, 4.0);
            Document(120, "SI000001", now, 80.0, 1, 10, 6.0);
            Document(60, "AF000001", now, 500.0, 1, 11, 20.0);
            Document(90, "IF000001", now, 15.0, 1, 10, 1.0);
            Document(20, "AK000001", today.AddHours(8), 0.0, 1, 11, 40.0);
            // The only older document: a sale ten days back with 100 ADET, seen only by ranges
            // that reach back that far.
            Document(70, "SF000000", now.AddDays(-10), 999.0, 1, 10, 100.0);
            Revenue("TH000001", now, 1, 100.0);
            Revenue("TH000002", now, 2, 50.0);
        }

        /// <summary>A click on the form's button or label of that name (its Click handler).</summary>
        private static void Click(Form frm, string handler)
        {
            try
            {
                // The private handler is looked up by name and called with a null sender and empty
                // EventArgs, the way the scripts click buttons and labels without a real control.
                frm.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception instead of the reflection wrapper, so the
                // test reports the form's error.
                throw e.InnerException;
            }
            // Lets the form process the messages the handler queued, such as repaints and list
            // updates, before the script reads the form.
            Application.DoEvents();
        }

        /// <summary>Chooses the report and the dates (dd/MM/yyyy as typed) and clicks "Devam".</summary>
        private static void Run(Form frm, int report, DateTime first, DateTime last)
        {
            // Setting SelectedIndex picks the report as a user's choice would; the dates go in as
            // typed text, in the dd/MM/yyyy format the form accepts.
            Get<ComboBox>(frm, "cbReportType").SelectedIndex = report;
            Get<TextBox>(frm, "tbFirstDate").Text = first.ToString("dd/MM/yyyy");
            Get<TextBox>(frm, "tbLastDate").Text = last.ToString("dd/MM/yyyy");
            Click(frm, "lbGo_Click");
        }

        private static object Data(Form frm)
        {
            // The report list's data source holds the last result, an ArrayList of ReportItem for
            // the summary report and a DataTable for the product reports, as the tests cast it.
            return Get<Resco.Controls.AdvancedList.AdvancedList>(frm, "ReportList").DataSource;
        }

        private static string Money(double value)
        {
            // Totals are compared as text in the current culture's "n" format (two decimals with
            // group separators), so the expectations are built with the same format.
            return String.Format("{0:n}", value);
        }

        /// <summary>
        /// Opens the reports as NorteBex's "Raporlar" shortcut does and, once the form has painted,
        /// works it with script; message boxes are answered "Yes" (or OK) and their text kept.
        /// </summary>
        private void Open(bool isPreviewMode, Action<Form> script)
        {
            // Set inside the starter's tick and read after DoAction returns, so an exception
            // thrown by the script is rethrown by the test and not inside the form's message loop.
            Exception failure = null;
            bool started = false;
            // Two timers: the script runs inside one tick, and the message boxes it raises are
            // answered by the other, whose ticks go on in the boxes' own message loops.
            System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
            System.Windows.Forms.Timer starter = new System.Windows.Forms.Timer();
            // Ticks every 50 ms; the ticks go on while a message box runs its own modal loop, and
            // that is what lets this handler close the box.
            dialogs.Interval = 50;
            dialogs.Tick += delegate
            {
                // Copies the open forms first, because setting DialogResult closes a box and would
                // change Application.OpenForms during the loop.
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                foreach (Form f in forms)
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        // The box text comes from a private field when the message box form has
                        // one; otherwise the box's title is kept.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        // Every box is answered Yes, so confirmations go ahead and information
                        // boxes close too.
                        f.DialogResult = DialogResult.Yes;
                    }
            };
            starter.Interval = 50;
            starter.Tick += delegate
            {
                // Waits for the form's Painted flag so the script does not act on a form that is
                // still loading; started keeps a later tick from running the script a second time.
                foreach (Form f in Application.OpenForms)
                    if (f is frmReports && !started && ((frmReports)f).Painted)
                    {
                        started = true;
                        // Stopped before the script runs, because message boxes raised by the
                        // script pump messages and would let this timer tick again inside it.
                        starter.Stop();
                        try
                        {
                            script(f);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                        }
                        // Closed whether the script passed or failed, which ends DoAction's window
                        // so the test can go on.
                        f.Close();
                        break;
                    }
            };
            // Both timers start before DoAction, because the form DoAction shows is only worked by
            // their ticks.
            dialogs.Start();
            starter.Start();
            try
            {
                // Called the way NorteBex's shortcut calls it: the program path, the active user's
                // access, the flags with isPreviewMode, and the two open connections that hold the
                // test data.
                new ReportsForm().DoAction(NorteBexMain.ApplicationPath, NorteBexMain.ActiveUserAccess, 1, 1, false, false, isPreviewMode, NorteBexMain.DBConnection, NorteBexMain.CFGConnection);
            }
            finally
            {
                // The timers are stopped and disposed even if DoAction throws, so they do not tick
                // into the next test.
                starter.Stop();
                dialogs.Stop();
                starter.Dispose();
                dialogs.Dispose();
            }
            // Fails when the form never opened or never painted, so a test cannot pass without its
            // checks having run.
            Assert.True(started, "Raporlar açılmadı");
            // The script's exception is rethrown here, outside the message loop, and kept as the
            // inner exception.
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        private static string ReadPrinter(string file)
        {
            // Code page 28591 maps each byte to the character with the same value, so the printed
            // bytes can be compared with strings passed through PrnTools.ConvertToDosCharSet. A
            // missing file reads as an empty string.
            return File.Exists(file) ? Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file)) : "";
        }

        #endregion

        [Fact]
        public void SalesSummaryCountsAndTotalsTheDocumentsOfTheRange()
        {
            // With CalculateQuantities on, the summary adds per-unit sold quantities after its
            // document rows.
            AppSettings.WriteSettingValue("Master", "CalculateQuantities", "True");
            ArrayList rows = null;
            ArrayList older = null;
            Open(false, delegate(Form frm)
            {
                Assert.Equal("Satış Raporu", Get<ComboBox>(frm, "cbReportType").Text);
                // Today only, which takes in every document except the sale from ten days ago.
                Run(frm, 0, today, today);
                rows = (ArrayList)Data(frm);
                Run(frm, 0, today.AddDays(-10), today.AddDays(-10));
                older = (ArrayList)Data(frm);
                // A date typed in another format brings up the form's format message, the only
                // message this test expects.
                Get<TextBox>(frm, "tbFirstDate").Text = "2024-05-01";                   // not as the form asks
                Click(frm, "lbGo_Click");
            });

            // One pair per summary row in the report's order: a label with the document count,
            // then the total. For example, purchases are the single type 60 document of 500, and
            // cash collections are TH000001 with detail type 1 and 100.
            string[] expected = {
                "Alışlar (1 fiş)", Money(500),
                "Tevkifatlı Alışlar (0 fiş)", Money(0),
                "İadeler (1 fiş)", Money(15),
                "Satışlar (1 fiş)", Money(120),
                "Perakende Satışlar (1 fiş)", Money(30.5),
                "Tevkifatlı Satışlar (0 fiş)", Money(0),
                "Siparişler (1 fiş)", Money(200),
                "Nakit Tahsilatlar (1 fiş)", Money(100),
                "K.K. Tahsilatlar (1 fiş)", Money(50),
                "Çek (0 fiş)", Money(0),
                "Senet (0 fiş)", Money(0),
                "Araç Kabul (1 fiş)", Money(0),
                "Araç İade (0 fiş)", Money(0) };
            // Only the first thirteen rows are document rows; row 13 is not checked.
            for (int i = 0; i < 13; i++)
            {
                Assert.Equal(expected[2 * i], ((ReportItem)rows[i]).Info);
                Assert.Equal(expected[2 * i + 1], ((ReportItem)rows[i]).Total);
                Assert.Equal("TL", ((ReportItem)rows[i]).Currency);
            }
            // CalculateQuantities: sold (sales and retail invoices) quantities per unit
            Assert.Equal(17, rows.Count);
            // 17 rows: thirteen document rows, an unchecked row 13, the heading at 14, and rows 15
            // and 16 with one quantity per unit.
            Assert.Equal("Satış Miktar Toplamları", ((ReportItem)rows[14]).Info);
            List<string> quantities = new List<string>();
            // Quantities are summed per unit over today's sales and retail invoices: ADET is 10
            // from SF000001 plus 5 from PF000001, giving 15, and KOLİ is 2 from SF000001. Currency
            // holds the unit name in these rows, and sorting makes the check independent of row
            // order.
            for (int i = 15; i < rows.Count; i++)
                quantities.Add(((ReportItem)rows[i]).Total + " " + ((ReportItem)rows[i]).Currency);
            quantities.Sort();
            Assert.Equal(new string[] { Money(15) + " ADET", Money(2) + " KOLİ" }, quantities.ToArray());

            // Ten days back only the older sale of 999 is in range, so purchases show zero
            // documents.
            Assert.Equal("Satışlar (1 fiş)", ((ReportItem)older[3]).Info);
            Assert.Equal(Money(999), ((ReportItem)older[3]).Total);
            Assert.Equal("Alışlar (0 fiş)", ((ReportItem)older[0]).Info);
            // The format message shows today's date as its example, so the expectation is built
            // from DateTime.Now in the same format.
            Assert.Equal(new string[] { "Tarih " + DateTime.Now.ToString("dd/MM/yyyy") + " biçiminde olmalıdır!" }, messages.ToArray());
        }

        [Fact]
        public void OrderWaybillAndInvoiceReportsSumTheProductsOfTheRange()
        {
            DataTable orders = null, waybills = null, invoices = null, none = null;
            Open(false, delegate(Form frm)
            {
                // Report 1 lists ordered products, report 2 waybill products and report 3 invoiced
                // products, each summed per product and unit over the range.
                Run(frm, 1, today, today);
                orders = (DataTable)Data(frm);
                Run(frm, 2, today, today);
                waybills = (DataTable)Data(frm);
                // A thirty-day range takes in the older sale, so ST001 ADET is 10 today plus 100
                // ten days back, 110; the retail invoice's 5 ADET is not part of this report.
                Run(frm, 3, today.AddDays(-30), today);
                invoices = (DataTable)Data(frm);
                // A range wholly in the future finds nothing and brings up the form's no-records
                // message.
                Run(frm, 3, today.AddDays(1), today.AddDays(2));
                none = (DataTable)Data(frm);
            });

            Func<DataTable, string[]> lines = delegate(DataTable t)
            {
                List<string> l = new List<string>();
                foreach (DataRow r in t.Rows)
                    l.Add(r["Code"] + "|" + r["Name"] + "|" + r["Unit"] + "|" + Convert.ToDouble(r["Quantity"]));
                l.Sort();
                return l.ToArray();
            };
            Assert.Equal(new string[] { "ST001|Eti Burçak 131 g|ADET|4", "ST002|Ülker Çikolatalı Gofret|KOLİ|3" }, lines(orders));
            Assert.Equal(new string[] { "ST001|Eti Burçak 131 g|ADET|6" }, lines(waybills));
            Assert.Equal(new string[] { "ST001|Eti Burçak 131 g|ADET|110", "ST002|Ülker Çikolatalı Gofret|KOLİ|2" }, lines(invoices));
            Assert.Equal(0, none.Rows.Count);
            // Only the empty run raises a message; the other three runs have rows.
            Assert.Equal(new string[] { "Kriterlere Uyan Kayıt Buunamadı!" }, messages.ToArray());
        }

        [Fact]
        public void ReportsPrintToThePrinterOrThePreviewAndTheLastTypeIsRemembered()
        {
            // printer 1 on COM2: as print setup leaves it
            AppSettings.WriteSettingValue("Master", "cbPrinterActive1", "True");
            // Port setting 1 is what makes printer 1 write into COM2.prn in the base directory,
            // the file read below.
            AppSettings.WriteSettingValue("Master", "cbPrinterPort1", "1");
            // The seller name printed in the report header, checked below.
            AppSettings.WriteSettingValue("Configuration", "DefaultSellerName", "Ahmet Yılmaz");
            string printer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "COM2.prn");

            Open(false, delegate(Form frm)
            {
                Run(frm, 0, today, today);
                // Each print asks for confirmation and then reports completion, so two prints
                // leave four messages in that order.
                Click(frm, "lbPrint_Click");
                Run(frm, 1, today, today);
                Click(frm, "lbPrint_Click");
            });
            Assert.Equal(new string[] { "Rapor Yazdırılacak! Onaylıyormusunuz?", "Yazdırma İşlemi Tamamlandı!", "Rapor Yazdırılacak! Onaylıyormusunuz?", "Yazdırma İşlemi Tamamlandı!" }, messages.ToArray());
            string printed = ReadPrinter(printer);
            string date = today.ToString("dd/MM/yyyy");
            // The printed text is in the DOS character set, so expectations with Turkish letters
            // go through the same conversion; amounts are right-aligned in ten columns and
            // followed by TL.
            Assert.Contains(PrnTools.ConvertToDosCharSet(date + " - " + date + " Tarihleri Arası Hareket Raporu"), printed);
            Assert.Contains(PrnTools.ConvertToDosCharSet("Plasiyer : Ahmet Yılmaz"), printed);
            Assert.Contains(PrnTools.ConvertToDosCharSet("Satışlar (1 fiş)"), printed);
            Assert.Contains(Money(120).PadLeft(10) + " TL", printed);
            Assert.Contains(PrnTools.ConvertToDosCharSet(date + " - " + date + " Tarihleri Arası Sipariş Raporu"), printed);
            Assert.Contains(PrnTools.ConvertToDosCharSet("ST002          Ülker Çikolatalı Gofret  KOLİ      " + Money(3)), printed);
            // The order report was the last one run, so index 1 is stored and the next opening
            // starts on it.
            Assert.Equal("1", AppSettings.ReadSettingValue("Report", "LastSelectedReportIndex", ""));

            // in preview mode the pages are shown, not printed; the order report was the last one used
            long printedLength = new FileInfo(printer).Length;
            string shown = null;
            messages.Clear();
            // In preview mode the page appears in a window holding a multiline TextBox instead of
            // going to the printer file, whose length is compared afterwards.
            Open(true, delegate(Form frm)
            {
                Assert.Equal("Sipariş Raporu", Get<ComboBox>(frm, "cbReportType").Text);
                Run(frm, 1, today, today);
                Click(frm, "lbPrint_Click");
                // Preview windows are collected first and closed after the loop, since closing
                // them inside it would change Application.OpenForms.
                List<Form> previews = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    foreach (Control c in f.Controls)
                        if (c is TextBox && ((TextBox)c).Multiline)
                        {
                            shown = c.Text;
                            previews.Add(f);
                        }
                foreach (Form f in previews)
                    f.Close();
            });
            // The printer file is exactly as long as before, so nothing was appended.
            Assert.Equal(printedLength, new FileInfo(printer).Length);
            Assert.Contains("ST001", shown);
            Assert.Contains(PrnTools.ConvertToDosCharSet("Tarihleri Arası Sipariş Raporu"), shown);
            // The same two messages as on the printer: the confirmation and the completion notice.
            Assert.Equal(new string[] { "Rapor Yazdırılacak! Onaylıyormusunuz?", "Yazdırma İşlemi Tamamlandı!" }, messages.ToArray());
        }

        [Fact]
        public void PrintBeforeRunningTheReportAsksForTheReportFirst()
        {
            // The printer is active as in the printing test; the difference here is that Devam was
            // never clicked.
            AppSettings.WriteSettingValue("Master", "cbPrinterActive1", "True");
            bool enabled = false;
            Open(false, delegate(Form frm)
            {
                Click(frm, "lbPrint_Click");
                // Both buttons must still be usable after the refusal.
                enabled = Get<Control>(frm, "lbGo").Enabled && Get<Control>(frm, "lbPrint").Enabled;
            });
            Assert.Equal(new string[] { "Yazdırılacak Rapor Yok! Önce Devam ile raporu alınız." }, messages.ToArray());
            Assert.True(enabled);
            // Nothing was written to the printer file.
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "COM2.prn")));
        }
    }
}
