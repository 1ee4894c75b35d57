/*
 * These xUnit tests drive the Sync plug-in's form end to end. Setup puts the program's data files
 * aside, starts the server process on a free port with its own temporary folder, starts the main
 * window, and writes the communication settings plus one company row and one store row. Dispose
 * undoes all of this. Each test seeds local rows, queues answers for the message boxes it expects,
 * and passes a User to Open. Open blocks inside DoAction while the User's WinForms timers find the
 * Sync form, run the test's steps on it and close it. Afterwards the assertions check the returned
 * document number, the box texts, the local tables and the server's company database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Customers;
using NorteBex;
using Sync;
using Xunit;
using static Tests.Helpers;

// Mono's WinForms takes one UI thread at a time: a test class showing forms on another thread
// at the same time (LibrariesTests) keeps the database download's Invoke calls from arriving.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The Sync plug-in's jobs, each opened through Sync.SyncForm.DoAction with NorteBex's session as
    /// its menu passes it, against the BMService stand-in (started on a free port with a fresh data
    /// folder). NorteBex's main window makes the databases as on a first start; the settings are those
    /// communication setup leaves (server address, password, company ORNEK, vehicle store ARAC01).
    /// The form is worked as a user would: options set, the button clicked, questions answered.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// The same list goes to PutAside before each test and to PutBack after it, so a name added
        /// here is handled at both ends. The download tests check afterwards that byte.sdf and
        /// byte.zip are absent from Dir.
        /// </summary>
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat", "byte.sdf", "byte.zip" };
        /// <summary>
        /// This ends with a separator, so the tests can build paths by concatenation, as in Dir +
        /// "NorteBex.sdf".
        /// </summary>
        private readonly string Dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location) + Path.DirectorySeparatorChar;
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own folder; the
        /// "N" format gives 32 hex digits without hyphens. Dispose deletes the folder.
        /// </summary>
        private readonly string ServerData = Path.Combine(Path.GetTempPath(), "SyncTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so Port is already set when
        /// StartServer and the WebService setting use it.
        /// </summary>
        private readonly int Port = FreePort();
        private readonly Process server;
        private readonly frmMain main;

        /// <summary>
        /// The data files are set aside before the server and main window start. The settings and
        /// rows are written after Start, because the inserts need the databases the main window
        /// makes.
        /// </summary>
        public SyncTests()
        {
            PutAside(Dir, DataFiles);

            server = StartServer(Dir, Port, ServerData);
            main = Start();

            AppSettings.WriteSettingValue("Configuration", "WebService", "127.0.0.1:" + Port);
            AppSettings.WriteSettingValue("Configuration", "WebServicePass", "1234");
            AppSettings.WriteSettingValue("Configuration", "DBName", "ORNEK");
            AppSettings.WriteSettingValue("Configuration", "CompanyCode", "ORNEK");
            AppSettings.WriteSettingValue("Configuration", "CompanyID", "1");
            // Store 2 matches the ARAC01 row inserted below and the StoreOutID 2 that
            // MakeSalesInvoice writes. The export test expects DEPOKOD to be ARAC01.
            AppSettings.WriteSettingValue("Configuration", "DefaultStoreID", "2");
            AppSettings.WriteSettingValue("Configuration", "DefaultCashID", "2");
            // Company ID 1 matches the CompanyID setting and the "syncCompanyID=1" and
            // "Company1-SectionNN" keys the server-update tests write.
            Execute("INSERT INTO Companies (ID, Code, Name, Path) VALUES (?, ?, ?, ?)", 1, "ORNEK", "Örnek Gıda Dağıtım A.Ş.", "ORNEK.db3");
            Execute("INSERT INTO Stores (ID, Code, Name) VALUES (?, ?, ?)", 2, "ARAC01", "Araç 1 Deposu");
        }

        /// <summary>
        /// Teardown runs in reverse order of setup: the main window stops, the server is killed if
        /// it is still running, the data files go back, and the temporary folder is removed.
        /// </summary>
        public void Dispose()
        {
            Stop(main);
            if (!server.HasExited)
                server.Kill();
            // The bool result is ignored, so teardown goes on after at most 5000 ms even if the
            // process has not exited.
            server.WaitForExit(5000);
            PutBack(Dir, DataFiles);
            // Only IOException is swallowed, so a file still held open leaves the folder behind
            // rather than failing the test; other exceptions still propagate.
            try { Directory.Delete(ServerData, true); } catch (IOException) { }
        }

        #region helpers

        /// <summary>
        /// Works the Sync form while DoAction holds it open: once the form shows, runs the user's
        /// steps on it, answers the message boxes in order (remembering their texts) and, unless the
        /// form closes itself, closes it afterwards with "Tamam" and "Kapat". The boxes have their own timer,
        /// since a timer does not tick again while its handler (the steps) waits on a box.
        /// </summary>
        private class User : IDisposable
        {
            /// <summary>
            /// These are the box texts, in the order the boxes were answered; tests compare the
            /// whole array, so an unexpected box fails the assertion.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Each box takes the next answer from this queue. For example, the data reset test
            /// queues Yes, Yes for its two confirmations.
            /// </summary>
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            /// <summary>
            /// This is set when the steps throw inside a timer tick. Open rethrows it after
            /// DoAction returns, wrapped with the original as the inner exception.
            /// </summary>
            public Exception Failure;
            private readonly Action<Form> steps;
            private readonly bool closesItself;
            /// <summary>
            /// The deadline is fixed at construction; once 120 seconds have passed, Act closes the
            /// form on its next tick whatever state it is in.
            /// </summary>
            private readonly DateTime deadline = DateTime.Now.AddSeconds(120);
            private readonly System.Windows.Forms.Timer stepTimer = new System.Windows.Forms.Timer();
            private readonly System.Windows.Forms.Timer boxTimer = new System.Windows.Forms.Timer();
            /// <summary>
            /// This makes the steps run once, on the first tick that finds the form visible.
            /// </summary>
            private bool done;

            /// <summary>
            /// Both timers start here, but WinForms timers tick only through this thread's message
            /// loop, so they act while DoAction holds the form open. Boxes are checked every 50 ms
            /// and the form every 100 ms.
            /// </summary>
            public User(Action<Form> steps, bool closesItself)
            {
                this.steps = steps;
                this.closesItself = closesItself;
                boxTimer.Interval = 50;
                boxTimer.Tick += delegate { Answer(); };
                boxTimer.Start();
                stepTimer.Interval = 100;
                stepTimer.Tick += delegate { Act(); };
                stepTimer.Start();
            }

            /// <summary>
            /// The snapshot lets forms open or close during a caller's loop without disturbing
            /// enumeration of the live OpenForms collection.
            /// </summary>
            private static List<Form> Forms()
            {
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                return forms;
            }

            /// <summary>
            /// This handles at most one box per tick; a second box waiting is handled on a later
            /// tick.
            /// </summary>
            private void Answer()
            {
                foreach (Form f in Forms())
                {
                    // The box's form is matched by its type name string, so the test needs no
                    // reference to that type.
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        // The message text is read from a private field by reflection. If the
                        // field is absent, the window caption is recorded instead.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        // Setting DialogResult closes a modally shown form. With the queue empty,
                        // OK is used, so an unexpected box is still dismissed and shows up in
                        // Messages rather than hanging the test.
                        f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                        return;
                    }
                }
            }

            /// <summary>
            /// On each tick this does nothing until a visible frmSync exists. The first such tick
            /// runs the steps; later ticks close the form on failure or timeout, or, when the form
            /// does not close itself, press "Tamam" if showing and then "Kapat". With closesItself
            /// true and no failure, later ticks leave the form to DoAction.
            /// </summary>
            private void Act()
            {
                Form sync = Forms().Find(delegate (Form f) { return f is frmSync && f.Visible; });
                if (sync == null)
                    return;
                if (!done)
                {
                    done = true;
                    try
                    {
                        // The steps may block inside a box; boxTimer keeps answering meanwhile.
                        steps(sync);
                    }
                    catch (Exception e)
                    {
                        // The exception is stored, not thrown out of the tick; the next tick sees
                        // Failure and closes the form so that Open can return.
                        Failure = e;
                    }
                }
                else if (Failure != null || DateTime.Now > deadline)
                    sync.Close();
                else if (!closesItself)
                {
                    // "Tamam" on the status panel gives the buttons back, then "Kapat"
                    if (Get<Panel>(sync, "plStatus").Visible && Get<Button>(sync, "btnCloseStatus").Text == "Tamam")
                        Get<Button>(sync, "btnCloseStatus").PerformClick();
                    // "Kapat" is pressed on every tick until the form is gone.
                    Get<Button>(sync, "btnExit").PerformClick();
                }
            }

            /// <summary>
            /// Open disposes the User once DoAction returns, so its timers stop before the next
            /// Open in the same test.
            /// </summary>
            public void Dispose()
            {
                stepTimer.Stop();
                stepTimer.Dispose();
                boxTimer.Stop();
                boxTimer.Dispose();
            }
        }

        /// <summary>Opens the Sync form of that type as NorteBex's menu does and returns what DoAction returns.</summary>
        private string Open(int type, long moduleInfo, User user)
        {
            // The using block disposes the User even if DoAction throws; the static frmMain values
            // are passed in the order the menu passes them.
            string result;
            using (user)
                result = new SyncForm().DoAction(type, frmMain.ApplicationPath, frmMain.ActiveUserAccess, frmMain.ActiveSellerName, frmMain.WSVersion,
                    frmMain.ActiveUserID, frmMain.ActiveSellerID, frmMain.LocalCurrencyID, frmMain.WinCE, frmMain.WinMobile, frmMain.isPreviewMode,
                    frmMain.TestMode, frmMain.BatteryProtectionEnabled, moduleInfo, frmMain.DBConnection, frmMain.CFGConnection);
            // Failure is checked only after DoAction has returned, so the form is closed before
            // the test fails.
            if (user.Failure != null)
                throw new Exception("Sync formu: " + user.Failure.Message, user.Failure);
            return result;
        }

        /// <summary>
        /// DoEvents handles the messages the click posted before the steps go on, so assertions
        /// made right after the click, such as the lbStatus check, see the result.
        /// </summary>
        private static void Click(Form sync, string button)
        {
            Get<Button>(sync, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Besides counts, this also reads single integer columns such as Synchronized and
        /// SellPriceGroupID.
        /// </summary>
        private static int Count(string sql)
        {
            return Convert.ToInt32(DB.ExecuteScalar(sql));
        }

        /// <summary>A table read back from the server's company database (the stand-in keeps it in SQLite, ORNEK.db3).</summary>
        private DataTable Server(string sql)
        {
            // Each call opens a new connection to ORNEK.db3 in the server's data folder, fills a
            // new table and closes the connection again.
            DataTable t = new DataTable();
            using (SqlCeConnection c = new SqlCeConnection())
            using (SqlCeDataAdapter da = new SqlCeDataAdapter())
            {
                c.ConnectionString = "Data Source=" + Path.Combine(ServerData, "ORNEK.db3");
                c.Open();
                da.SelectCommand = new SqlCeCommand();
                da.SelectCommand.Connection = c;
                da.SelectCommand.CommandText = sql;
                da.Fill(t);
            }
            return t;
        }

        /// <summary>A customer and a product as terminal update leaves them, and a saved sales invoice of 10 pieces (or a document of another type with that line).</summary>
        private static void MakeSalesInvoice(string documentNo, int type = 70)
        {
            // Customer 1 and product 1 are inserted only into empty tables, so further calls in
            // the same test add documents only. The collection test inserts C001 itself first, so
            // the check then skips it.
            if (Count("SELECT COUNT(*) FROM Customers") == 0)
                Execute("INSERT INTO Customers (ID, RecordState, Code, Name) VALUES (?, ?, ?, ?)", 1, 0, "C001", "Yıldız Market");
            if (Count("SELECT COUNT(*) FROM Products") == 0)
                Execute("INSERT INTO Products (ID, ProductType, Code, Name) VALUES (?, ?, ?, ?)", 1, 0, "ST001", "Eti Burçak 131 g");
            // Synchronized 0 marks the document as unsent. StoreOutID 2 is ARAC01. The totals
            // follow the line: 10 × 15.0 = 150.0, 20% VAT gives 30.0, and 150.0 + 30.0 = 180.0.
            Execute("INSERT INTO Operations (OperationType, PaymentType, RevenueID, Synchronized, Cancelled, DocumentNo, CustomerID, CreationDate, StoreOutID, VatState, ProductTotal, PreTotal, VATTotal, OperationTotal, CurrentCurrencyID, CurrentCurrencyValue, SellerID, LogUserID, LogDate) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                type, 0, -1, 0, 0, documentNo, 1, DateTime.Now, 2, 0, 150.0, 150.0, 30.0, 180.0, 1, 1.0, 1, 1, DateTime.Now);
            // The new ID is read back as MAX(ID) right after the insert, which holds because tests
            // do not run in parallel.
            int id = Count("SELECT MAX(ID) FROM Operations");
            // The line carries the header's ID and type, and its Quantity, Price, Total and VAT
            // values match the header sums above.
            Execute("INSERT INTO Details (OperationID, OperationType, ProcessType, StoreID, StoreOutID, ProductID, Quantity, UnitID, UnitSequenceNo, Price, CurrencyID, LocalCurrencyValue, Total, VATRate, TotalBeforeVAT, VATTotal) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                id, type, 1, 2, 2, 1, 10.0, 10, 1, 15.0, 1, 1.0, 150.0, 20.0, 150.0, 30.0);
        }

        #endregion

        /// <summary>
        /// Terminal update (type 0): the form closes itself once the update ends, and Open returns
        /// the stock-in document number that was taken.
        /// </summary>
        [Fact]
        public void TerminalUpdateTakesTheServersCardsAndReturnsTheStockInDocument()
        {
            User user = new User(delegate (Form sync)
            {
                Get<CheckBox>(sync, "cbSynchorizeCustomerBalances").Checked = true;
                Get<CheckBox>(sync, "cbSynchronizeLastDetails").Checked = true;
                Get<CheckBox>(sync, "cbGetFromStockIn").Checked = true;
                Get<TextBox>(sync, "tbStockInDocumentNo").Text = "DN000001";
                Click(sync, "btnSynchronizeFromWeb");
            }, true);
            // The queued Yes answers the confirmation box whose full text is asserted below.
            user.Answers.Enqueue(DialogResult.Yes);     // "DN000001 Numaralı Depo Nakil Fişi Alınacaktır!"

            Assert.Equal("DN000001", Open(0, 0, user));

            Assert.Equal(new string[] { "DN000001 Numaralı Depo Nakil Fişi Alınacaktır! Onaylıyormusunuz?" }, user.Messages.ToArray());
            // the document's products only (ST001 and the printer), every active customer with its balance
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Products"));
            Assert.Equal("Mobil Yazıcı 58 mm", DB.ExecuteScalar("SELECT Name FROM Products WHERE Code = 'ST005'"));
            Assert.Equal(4, Count("SELECT COUNT(*) FROM Customers"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Customers WHERE BuyPriceGroupID <> 20"));      // ALIS_GRUPID: the purchase price group
            Assert.Equal(22, Count("SELECT SellPriceGroupID FROM Customers WHERE Code = 'C002'"));     // SATIS_GRUPID
            Assert.True(Count("SELECT COUNT(*) FROM Balances") > 0);
            Assert.Equal(3, Count("SELECT COUNT(*) FROM Stores"));
            Assert.True(Count("SELECT COUNT(*) FROM Parameters WHERE SectionID = 11000") == 1);
            // The "d" format gives today's short date in the current culture, the form the setting
            // is expected to hold.
            Assert.Equal(DateTime.Today.ToString("d"), AppSettings.ReadSettingValue("Synchronization", "LastUpdateTime", ""));
            // the last movements of each customer
            Assert.True(Count("SELECT COUNT(*) FROM CurrentDetails WHERE CustomerID = 1") > 0);
        }

        /// <summary>
        /// Server update (type 1) with company 1 and section 70 checked; type 70 is
        /// MakeSalesInvoice's default document type.
        /// </summary>
        [Fact]
        public void ServerUpdateSendsTheSalesInvoiceAndMarksItSent()
        {
            MakeSalesInvoice("TST000001");
            AppSettings.WriteSettingValue("Configuration", "syncCompanyID=1", "True");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section70", "Checked");
            User user = new User(delegate (Form sync)
            {
                Assert.Equal("Merkezi Güncelle", sync.Text);
                Click(sync, "btnSynchronizeFromWeb");
                // This assertion runs inside the steps; if it fails, the exception becomes Failure
                // and Open rethrows it.
                Assert.Contains(Get<ListBox>(sync, "lbStatus").Items.Cast<object>(), delegate (object line) { return line.ToString().EndsWith("1 adet Fatura aktarıldı!"); });
            }, false);

            // 1L << 5 is 32.
            Open(1, 1L << 5, user);                      // bit 6: sales invoices licensed

            Assert.Empty(user.Messages);
            DataTable invoice = Server("SELECT FATURA.FISNO, CARI.KOD, FATURA.GENELTOPLAM FROM FATURA LEFT JOIN CARI ON CARI.ID = FATURA.CARIID WHERE FATURA.FISNO = 'TST000001'");
            Assert.Single(invoice.Rows);
            Assert.Equal("C001", invoice.Rows[0]["KOD"]);
            // Once the invoice has been sent, its Synchronized flag changes from 0 to 1.
            Assert.Equal(1, Count("SELECT Synchronized FROM Operations WHERE DocumentNo = 'TST000001'"));
        }

        [Fact]
        public void DataResetDeletesTheDocumentsAndCustomersAfterConfirmation()
        {
            MakeSalesInvoice("TST000002");
            // The reset runs over a document already marked as sent.
            Execute("UPDATE Operations SET Synchronized = 1");
            User user = new User(delegate (Form sync)
            {
                Assert.Equal("Bilgi Sıfırlama", sync.Text);
                Get<CheckBox>(sync, "cbResetCustomerStock").Checked = true;
                Get<CheckBox>(sync, "cbDeleteCustomers").Checked = true;
                Click(sync, "btnSynchronizeFromWeb");
            }, false);
            // There is one Yes for each of the two confirmations, answered in the order asserted
            // below.
            user.Answers.Enqueue(DialogResult.Yes);
            user.Answers.Enqueue(DialogResult.Yes);

            Open(2, 0, user);

            Assert.Equal(new string[] { "Silme İşlemini Onaylıyormusunuz?", "Cari kartlar silinecektir! Onaylıyormusunuz?" }, user.Messages.ToArray());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Operations"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Details"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Customers"));
            // The product stays, since only the document and customer options were checked.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Products"));
        }

        [Fact]
        public void OrderLoadingWritesTheOpenSalesOrdersAndTheirCustomer()
        {
            User user = new User(delegate (Form sync)
            {
                ListView customers = Get<ListView>(sync, "lvCustomerList");
                // Item 0 is "Hepsi"; checking it selects the whole customer list.
                Assert.Equal("Hepsi", customers.Items[0].Text);
                customers.Items[0].Checked = true;
                Click(sync, "btnSynchronizeFromWeb");
            }, false);

            Open((int)SynchronizationType.stLoadOrderSell, 0, user);

            Assert.Empty(user.Messages);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SHOrder WHERE FISNO = 'SS000001'"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM SHOrderDetail WHERE FISID = (SELECT ID FROM SHOrder WHERE FISNO = 'SS000001')"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Customers WHERE ID = (SELECT CARIID FROM SHOrder WHERE FISNO = 'SS000001')"));
            // Only type 20 orders are written by the sales-order load.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM SHOrder WHERE TIP <> 20"));
        }

        [Fact]
        public void PurchaseOrderLoadingWritesTheOpenPurchaseOrder()
        {
            User user = new User(delegate (Form sync)
            {
                // The route option is disabled when purchase orders are loaded.
                Assert.False(Get<CheckBox>(sync, "cbLoadFromRoute").Enabled);
                Get<ListView>(sync, "lvCustomerList").Items[0].Checked = true;
                Click(sync, "btnSynchronizeFromWeb");
            }, false);

            Open((int)SynchronizationType.stLoadOrderBuy, 0, user);

            Assert.Empty(user.Messages);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SHOrder WHERE FISNO = 'AS000001' AND TIP = 10"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SHOrderDetail"));
        }

        [Fact]
        public void DatabaseDownloadReplacesTheDatabaseAndReturnsNoDocument()
        {
            // the server's byte.sdf is this database with one customer more
            Execute("INSERT INTO Customers (ID, RecordState, Code, Name) VALUES (?, ?, ?, ?)", 77, 0, "SRV77", "Sunucudaki Cari");
            // The server copy is taken while customer 77 is in the database, and the local
            // customers are then deleted, so only a replaced database can answer the query at the
            // end.
            File.Copy(Dir + "NorteBex.sdf", Path.Combine(ServerData, "byte.sdf"));
            Execute("DELETE FROM Customers");
            // a document number left by an earlier terminal update must not come back
            Type session = Type.GetType("Customers.frmMain, Customers");
            session.GetField("ResultCode").SetValue(null, "DN000001");
            User user = new User(delegate (Form sync)
            {
                Assert.Equal("DataBase Dosyasını Al", sync.Text);
                Assert.Equal("127.0.0.1:" + Port, Get<TextBox>(sync, "tbDownloadAddr").Text);
                Click(sync, "btnSynchronizeFromWeb");
            }, true);

            Assert.Equal("", Open(5, 0, user));

            Assert.Equal(new string[] { "DB Dosyası Alındı!" }, user.Messages.ToArray());
            Assert.Equal("Sunucudaki Cari", DB.ExecuteScalar("SELECT Name FROM Customers WHERE ID = 77"));
            Assert.False(File.Exists(Dir + "byte.zip"));
            Assert.False(File.Exists(Dir + "byte.sdf"));
        }

        [Fact]
        public void TerminalUpdateIsRefusedWhileDocumentsWaitToBeSent()
        {
            MakeSalesInvoice("TST000003");
            // closesItself is false, so after the refusal box the User closes the form with
            // "Tamam" and "Kapat".
            User user = new User(delegate (Form sync) { Click(sync, "btnSynchronizeFromWeb"); }, false);

            Assert.Equal("", Open(0, 0, user));

            Assert.Equal(new string[] { "Merkeze aktarılmamış fişler var! Terminali Güncelleyemezsiniz!" }, user.Messages.ToArray());
            // The counts are those MakeSalesInvoice left, so nothing was downloaded.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Products"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Customers"));
        }

        [Fact]
        public void ServerUpdateLeavesANumberTheServerAlreadyHasUnsent()
        {
            MakeSalesInvoice("TST000004");
            AppSettings.WriteSettingValue("Configuration", "syncCompanyID=1", "True");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section70", "Checked");
            Open(1, 1L << 5, new User(delegate (Form sync) { Click(sync, "btnSynchronizeFromWeb"); }, false));
            Assert.Equal(1, Count("SELECT Synchronized FROM Operations WHERE DocumentNo = 'TST000004'"));

            // made sendable again (Bilgi Sıfırlama) and sent a second time
            Execute("UPDATE Operations SET Synchronized = 0");
            User user = new User(delegate (Form sync) { Click(sync, "btnSynchronizeFromWeb"); }, false);
            Open(1, 1L << 5, user);

            Assert.Equal(new string[] { "ORNEK firmasına Satış Faturası fişlerinin bazıları fiş numaralarının mükerrer olması nedeniyle aktarılamadı!" }, user.Messages.ToArray());
            // The refused document keeps Synchronized 0, and the server still holds exactly one
            // FATURA row for the number.
            Assert.Equal(0, Count("SELECT Synchronized FROM Operations WHERE DocumentNo = 'TST000004'"));
            Assert.Single(Server("SELECT ID FROM FATURA WHERE FISNO = 'TST000004'").Rows);
        }

        [Fact]
        public void ServerUpdateSendsACollectionAndDeletesItAfterSending()
        {
            Execute("INSERT INTO Customers (ID, RecordState, Code, Name) VALUES (?, ?, ?, ?)", 1, 0, "C001", "Yıldız Market");
            Execute("INSERT INTO Cashes (ID, Code, Name) VALUES (?, ?, ?)", 2, "KASA02", "Araç 1 Kasası");
            // A collection of type 160 matches the Section160 setting and bit 1L << 10. Its one
            // line of 250.0 is checked on the server below, and cash 2 matches DefaultCashID.
            Execute("INSERT INTO CurrentMT (OperationType, Synchronized, Cancelled, OperationID, DocumentNo, CustomerID, CreationDate, CurrentCurrencyID, CurrentCurrencyValue, SellerID, LogUserID, LogDate) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                160, 0, 0, -1, "TH900001", 1, DateTime.Now, 1, 1.0, 1, 1, DateTime.Now);
            int id = Count("SELECT MAX(ID) FROM CurrentMT");
            Execute("INSERT INTO CurrentDT (CurrentID, DetailType, ProcessType, Total, CurrencyID, LocalCurrencyValue, LocalTotal, Cancelled) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                id, 1, 0, 250.0, 1, 1.0, 250.0, 0);
            // two documents of each kind that is sent in one batch: invoices, stock-in slips, stock counts
            MakeSalesInvoice("TST000007");
            MakeSalesInvoice("TST000008");
            MakeSalesInvoice("SG000001", 260);
            MakeSalesInvoice("SG000002", 260);
            MakeSalesInvoice("SY000001", 10);
            MakeSalesInvoice("SY000002", 10);
            AppSettings.WriteSettingValue("Configuration", "syncCompanyID=1", "True");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section160", "Checked");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section70", "Checked");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section560", "Checked");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section10", "Checked");
            User user = new User(delegate (Form sync)
            {
                Get<CheckBox>(sync, "cbDeleteAfterSynchronization").Checked = true;
                Click(sync, "btnSynchronizeFromWeb");
            }, false);

            // bit 11: collections, 6: sales invoices, 16: stock in, 2: stock counts licensed
            Open(1, (1L << 10) | (1L << 5) | (1L << 15) | (1L << 1), user);

            Assert.Empty(user.Messages);
            DataTable revenue = Server("SELECT TOPLAM, CARIID FROM TAHSILAT WHERE FISNO = 'TH900001'");
            Assert.Single(revenue.Rows);
            Assert.Equal(250.0, Convert.ToDouble(revenue.Rows[0]["TOPLAM"]));
            // COUNT comes back in the provider's numeric type, so NumberComparer compares it as a
            // double rather than by boxed-type equality with the int 1.
            Assert.Equal(1, Server("SELECT COUNT(*) N FROM KASA_HAREKET WHERE FISNO = 'TH900001' AND KASAID = 2").Rows[0]["N"], new NumberComparer());
            // The collection rows are gone because cbDeleteAfterSynchronization was checked.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CurrentMT"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM CurrentDT"));
            Assert.Equal(2, Server("SELECT ID FROM FATURA WHERE FISNO IN ('TST000007', 'TST000008')").Rows.Count);
            // every document is deleted with its lines
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Operations"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Details"));
        }

        [Fact]
        public void FromFileWritesTheInvoiceIntoTheExportFolderAndMarksIt()
        {
            // The trailing separator is needed because the file path below is built by
            // concatenation.
            string folder = Path.Combine(ServerData, "Export") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            AppSettings.WriteSettingValue("Configuration", "ExportFolder", folder);
            MakeSalesInvoice("TST000005");
            Execute("INSERT INTO Stores (ID, Code, Name) VALUES (?, ?, ?)", 1, "MERKEZ", "Merkez Depo");
            AppSettings.WriteSettingValue("Configuration", "Company1-Section70", "Checked");
            // This button writes the documents to ExportFolder as XML files named by document
            // number, instead of sending them.
            User user = new User(delegate (Form sync) { Click(sync, "btnSynchronizeFromFile"); }, false);

            Open(1, 1L << 5, user);

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(folder + "TST000005.xml");
            Assert.Equal("12700", doc.SelectSingleNode("/Fis/OWNERID").InnerText);
            Assert.Equal("C001", doc.SelectSingleNode("/Fis/CARIID").InnerText);
            Assert.Equal("ST001", doc.SelectSingleNode("/Fis/Satirlar/Satir/STOKKOD").InnerText);
            // DEPOKOD is ARAC01 because the invoice's StoreOutID is 2.
            Assert.Equal("ARAC01", doc.SelectSingleNode("/Fis/Satirlar/Satir/DEPOKOD").InnerText);
            Assert.Equal(1, Count("SELECT Synchronized FROM Operations WHERE DocumentNo = 'TST000005'"));
        }

        [Fact]
        public void DatabaseDownloadIsRefusedWhileDocumentsWaitToBeSent()
        {
            MakeSalesInvoice("TST000006");
            // The server has a file to offer, so the unchanged state shows the download was
            // refused before anything was fetched.
            File.WriteAllText(Path.Combine(ServerData, "byte.sdf"), "");
            User user = new User(delegate (Form sync) { Click(sync, "btnSynchronizeFromWeb"); }, false);

            Assert.Equal("", Open(5, 0, user));

            Assert.Equal(new string[] { "Merkeze aktarılmamış fişler var! Terminali Güncelleyemezsiniz!" }, user.Messages.ToArray());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Operations"));
            Assert.False(File.Exists(Dir + "byte.sdf"));
        }

        [Fact]
        public void DatabaseDownloadThatFailsKeepsTheDatabaseAndGivesTheButtonsBack()
        {
            // the server's compressed file: this database before the customer, broken off in its middle
            byte[] packed;
            // The GZipStream is disposed before ToArray so that its final block and trailer are in
            // the buffer; ToArray still works on the closed MemoryStream.
            using (MemoryStream ms = new MemoryStream())
            {
                using (System.IO.Compression.GZipStream gz = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress))
                {
                    byte[] data = File.ReadAllBytes(Dir + "NorteBex.sdf");
                    gz.Write(data, 0, data.Length);
                }
                packed = ms.ToArray();
            }
            // Bytes from the middle up to the last eight are overwritten with 0xFF, leaving the
            // gzip trailer in place. For 1000 bytes, indexes 500 to 991 change.
            for (int i = packed.Length / 2; i < packed.Length - 8; i++)
                packed[i] = 0xFF;
            // The customer is inserted after the database was packed, so it stays only if a failed
            // download leaves the local database alone.
            Execute("INSERT INTO Customers (ID, RecordState, Code, Name) VALUES (?, ?, ?, ?)", 1, 0, "C001", "Yıldız Market");
            // no server at the address: the label tells it and the buttons come back
            User user = new User(delegate (Form sync)
            {
                // A fresh free port has no listener, so the connection fails.
                Get<TextBox>(sync, "tbDownloadAddr").Text = "127.0.0.1:" + FreePort();
                Click(sync, "btnSynchronizeFromWeb");
                // The download runs while the steps wait. Messages are pumped for up to 20 s until
                // "Kapat" is enabled again, and only then are the label and button checked.
                DateTime until = DateTime.Now.AddSeconds(20);
                while (!Get<Button>(sync, "btnExit").Enabled && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal("DB Dosyası Alınamadı!", Get<Label>(sync, "lbDownloadStatus").Text);
                Assert.True(Get<Button>(sync, "btnSynchronizeFromWeb").Enabled);
            }, false);
            Open(5, 0, user);
            // A connection failure is shown only in the label, not in a message box.
            Assert.Empty(user.Messages);

            // an empty file from the server
            File.WriteAllText(Path.Combine(ServerData, "byte.sdf"), "");
            user = new User(delegate (Form sync)
            {
                Get<TextBox>(sync, "tbDownloadAddr").Text = "127.0.0.1:" + Port;
                // With compression off, the empty byte.sdf is fetched as it is and is rejected
                // with a box.
                Get<CheckBox>(sync, "cbDownloadCompressed").Checked = false;
                Click(sync, "btnSynchronizeFromWeb");
            }, true);
            Open(5, 0, user);
            Assert.Equal(new string[] { "DB Dosyası Alınamadı!" }, user.Messages.ToArray());
            Assert.Equal("Yıldız Market", DB.ExecuteScalar("SELECT Name FROM Customers WHERE ID = 1"));

            // the compressed file that breaks off while it is opened
            File.WriteAllBytes(Path.Combine(ServerData, "byte.zip"), packed);
            user = new User(delegate (Form sync)
            {
                Get<CheckBox>(sync, "cbDownloadCompressed").Checked = true;
                // With compression on, byte.zip is fetched; opening it fails partway and gives a
                // different message, and no byte.sdf remains in Dir.
                Click(sync, "btnSynchronizeFromWeb");
            }, true);
            Open(5, 0, user);
            Assert.Equal(new string[] { "DB Dosyası Açılırken Hata Oluştu!" }, user.Messages.ToArray());
            Assert.Equal("Yıldız Market", DB.ExecuteScalar("SELECT Name FROM Customers WHERE ID = 1"));
            Assert.False(File.Exists(Dir + "byte.sdf"));
        }

        /// <summary>
        /// This compares boxed numbers of any numeric type by their double value, so int 1 equals
        /// long 1. The hash uses the same double, so equal values hash alike.
        /// </summary>
        private class NumberComparer : IEqualityComparer<object>
        {
            /// <summary>
            /// "new" hides the static object.Equals(object, object) while implementing the
            /// interface method.
            /// </summary>
            public new bool Equals(object x, object y) { return Convert.ToDouble(x) == Convert.ToDouble(y); }
            public int GetHashCode(object o) { return Convert.ToDouble(o).GetHashCode(); }
        }
    }
}
