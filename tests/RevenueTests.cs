/*
 * Tests the collection window against a handheld database prepared in the constructor. After
 * NorteBex's first start, the constructor inserts a user, customers, banks, a cash, routes and a
 * 1500 TL debt, writes the numbering, web service and default settings, and writes a rates file.
 * Each test logs in, which restarts the main window, then shows frmRevenue either from the menu
 * through OpenRevenue or directly as an invoice-owned window built by OwnedBy. A Session drives
 * the window from timers that tick inside its modal loop: one runs the queued steps, one per tick,
 * and closes the window when they are done, while the other records message boxes and answers them
 * from a queue. The tests then read CurrentMT, CurrentDT and Balances, the printer file, the
 * preview window, or the server's tables through frmMain.ByteWS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NorteBex;
using Sync;
using Xunit;
using static Tests.Helpers;
using AppSettings = Customers.AppSettings;
using DB = Customers.DB;

namespace Tests
{
    /// <summary>
    /// The collections screen (frmRevenue, "Tahsilat"), opened as NorteBex opens it: from the menu
    /// after a login (frmMain.ExecuteShortcut), or owned by a cash sales invoice with the obo* fields
    /// frmProductOperation fills in. The handheld holds the data a terminal update leaves (customers,
    /// banks, currencies, the cash, routes, a balance) and the rates of Currencies.txt. The window is
    /// worked as a user would: labels clicked, fields typed, rows tapped, questions answered.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class RevenueTests : IDisposable
    {
        /// <summary>
        /// preview.txt is among the set-aside files because creating it switches NorteBex into
        /// preview mode, as the printing test shows.
        /// </summary>
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat", "preview.txt", "COM2.prn" };
        private readonly string Dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location) + Path.DirectorySeparatorChar;
        /// <summary>
        /// Each instance gets its own temporary folder for the server started by the auto-send
        /// test; Dispose deletes it.
        /// </summary>
        private readonly string ServerData = Path.Combine(Path.GetTempPath(), "RevenueTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A free port chosen per instance; the web service setting points at it even in tests that
        /// start no server.
        /// </summary>
        private readonly int Port = FreePort();
        /// <summary>
        /// Only the auto-send test starts a server; Dispose kills it if it is still running.
        /// </summary>
        private Process server;
        private frmMain main;

        public RevenueTests()
        {
            // Set aside before Start, so the databases are created new.
            PutAside(Dir, DataFiles);

            // first start: the databases; then what a terminal update leaves on the handheld
            main = Start();
            Execute("INSERT INTO Users (ID, UserName, NameSurname, Password, Access) VALUES (?, ?, ?, ?, ?)", 1, "ADMIN", "Sistem Yöneticisi", "1234", "");
            // The user's default store is 2, the vehicle store inserted below.
            Execute("INSERT INTO UserBranchStore (ID, UserID, BranchID, StoreID, IsDefaultStore) VALUES (?, ?, ?, ?, ?)", 1, 1, 1, 2, 1);
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 1, "TL", "Türk Lirası");
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 2, "USD", "Amerikan Doları");
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 3, "EUR", "Euro");
            AddCustomer(1, "C001", "Yıldız Market", "MARKET");
            AddCustomer(2, "C002", "Güneş Büfe", "BÜFE");
            AddCustomer(3, "C003", "Ankara Gıda Toptan", "TOPTAN MARKET");
            Execute("INSERT INTO Banks (ID, Type, AccountNo, CurrencyID, Name) VALUES (?, ?, ?, ?, ?)", 1, 0, "TR01", 1, "Ziraat Bankası");
            Execute("INSERT INTO Banks (ID, Type, AccountNo, CurrencyID, Name) VALUES (?, ?, ?, ?, ?)", 2, 0, "TR02", 1, "Garanti Bankası");
            Execute("INSERT INTO Cashes (ID, Code, Name, CurrencyID) VALUES (?, ?, ?, ?)", 1, "KASA01", "Merkez Kasa", 1);
            Execute("INSERT INTO Stores (ID, Code, Name) VALUES (?, ?, ?)", 2, "ARAC01", "Araç 1 Deposu");
            Execute("INSERT INTO Sellers (ID, NameSurname) VALUES (?, ?)", 1, "Ahmet Yılmaz");
            // Route day 1 holds two customers in OrderNo order, customer 2 first and then customer
            // 1, while customer 3 is on day 2; the first test relies on this order.
            Execute("INSERT INTO Routes (OrderNo, RouteID, SellerID, CustomerID, RouteDay) VALUES (?, ?, ?, ?, ?)", 2, 1, 1, 1, 1);
            Execute("INSERT INTO Routes (OrderNo, RouteID, SellerID, CustomerID, RouteDay) VALUES (?, ?, ?, ?, ?)", 1, 1, 1, 2, 1);
            Execute("INSERT INTO Routes (OrderNo, RouteID, SellerID, CustomerID, RouteDay) VALUES (?, ?, ?, ?, ?)", 1, 2, 1, 3, 2);
            // Customer 1 owes 1500 in currency 1, and every balance check starts from this debt.
            Execute("INSERT INTO Balances (CustomerID, CurrencyID, LoanTotal, CreditTotal) VALUES (?, ?, ?, ?)", 1, 1, 1500.0, 0.0);
            // The web service address uses the port above; the password and database name are the
            // ones the auto-send test also passes to ByteWS.
            AppSettings.WriteSettingValue("Configuration", "WebService", "127.0.0.1:" + Port);
            AppSettings.WriteSettingValue("Configuration", "WebServicePass", "1234");
            AppSettings.WriteSettingValue("Configuration", "DBName", "ORNEK");
            AppSettings.WriteSettingValue("Configuration", "LocalCurrencyID", "1");
            AppSettings.WriteSettingValue("Configuration", "LocalCurrencyName", "TL");
            AppSettings.WriteSettingValue("Configuration", "DefaultCashID", "1");
            AppSettings.WriteSettingValue("Configuration", "DefaultCashName", "Merkez Kasa");
            AppSettings.WriteSettingValue("Configuration", "DefaultStoreID", "2");
            AppSettings.WriteSettingValue("Configuration", "DefaultSellerID", "1");
            AppSettings.WriteSettingValue("Configuration", "DefaultSellerName", "Ahmet Yılmaz");
            // collection numbers TH000001, TH000002, ...; the print design where Setup puts it
            AppSettings.WriteSettingValue("Configuration", "FirstCode-160", "TH");
            // With prefix TH, eight characters in all and counter 0, the first number is TH000001;
            // each new collection saved increases the counter by one.
            AppSettings.WriteSettingValue("Configuration", "TotalLength-160", "8");
            AppSettings.WriteSettingValue("Configuration", "Counter-160", "0");
            // The receipt layout the printing test checks is read from tahsilat.xml in the program
            // folder.
            AppSettings.WriteSettingValue("Configuration", "PrintDesignFN-160", frmMain.ApplicationPath + "tahsilat.xml");
            // Rates by currency ID: 2 at 32.5 and 3 at 35.25. The window takes them as a line's
            // LocalCurrencyValue.
            File.WriteAllText(Dir + "Currencies.txt", "2=32.5\r\n3=35.25\r\n");
        }

        public void Dispose()
        {
            // main may already be disposed; only a live window is stopped.
            if (main != null && !main.IsDisposed)
                Stop(main);
            // The server is killed and waited for before its data folder is deleted.
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            if (Directory.Exists(ServerData))
                Directory.Delete(ServerData, true);
            PutBack(Dir, DataFiles);
        }

        #region helpers

        /// <summary>NorteBex started again with the data above and the user logged in.</summary>
        private void Login(string user, string password)
        {
            // Restarting makes NorteBex read the rows and settings written since its last start;
            // the login view is then filled and its button pressed.
            Stop(main);
            main = Start();
            Resco.Controls.DetailView.DetailView login = Get<Resco.Controls.DetailView.DetailView>(main, "dvUserLogin");
            login.Items["UserName"].Text = user;
            login.Items["UserPassword"].Text = password;
            Get<Button>(main, "btnLogin").PerformClick();
            Application.DoEvents();
            // The login took effect only if the active user name now matches.
            Assert.Equal(user, frmMain.ActiveUserName);
        }

        private static void AddCustomer(int id, string code, string name, string specialArea)
        {
            // Every customer has RecordState 0, city Ankara, -1 for the IDs not used here, and
            // currency 1; SpecialArea1 holds the text given.
            Execute("INSERT INTO Customers (ID, RecordState, Code, Name, TaxOffice, TaxNumber, Address1, Address2, Country, City, County, Part, " +
                "BuyPriceGroupID, SellPriceGroupID, LoanLimit, LoanAction, AuthCodeID, CurrencyID, SpecialArea1) " +
                "VALUES (?, 0, ?, ?, '', '', '', '', '', 'Ankara', '', '', -1, -1, 0, 0, -1, 1, ?)", id, code, name, specialArea);
        }

        private static string Local(string sql)
        {
            // Results come back as invariant-culture text, so a double reads 5712.5 whatever the
            // machine's culture.
            return Convert.ToString(DB.ExecuteScalar(sql), CultureInfo.InvariantCulture);
        }

        private static DataTable Table(string sql)
        {
            DataSet ds = new DataSet();
            using (SqlCeDataAdapter da = new SqlCeDataAdapter())
            {
                da.SelectCommand = new SqlCeCommand();
                da.SelectCommand.Connection = frmMain.DBConnection;
                da.SelectCommand.CommandText = sql;
                // Fills through frmMain's own connection, so it sees what the window has just
                // saved.
                da.Fill(ds, "T");
            }
            return ds.Tables["T"];
        }

        private static void Call(object o, string name, params object[] args)
        {
            try
            {
                // Finds public or private instance methods by name; the reflection wrapper is
                // removed, so a failing handler surfaces its own exception.
                o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A tap on a label or button of the window.</summary>
        private static void Click(Form f, string name)
        {
            // Buttons are pressed with PerformClick; labels have no such method, so their
            // protected OnClick is invoked to raise the Click event.
            Control c = Get<Control>(f, name);
            Button b = c as Button;
            if (b != null)
                b.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>A tap on an item of a detail view (on a link item: the link).</summary>
        private static void Tap(Resco.Controls.DetailView.Item item)
        {
            // The item's private Editor control is the one that takes taps; invoking its OnClick
            // raises the same event a touch would.
            Control editor = (Control)typeof(Resco.Controls.DetailView.Item).GetField("Editor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { EventArgs.Empty });
        }

        /// <summary>A tap on row <paramref name="index"/> of a list (header and rows 20 high), <paramref name="x"/> pixels from its left.</summary>
        private static void ClickRow(Form f, string list, int index, int x = 30)
        {
            Control c = Get<Control>(f, list);
            // Clicks the middle of the row: the 20-pixel header, plus 20 per row, plus 10, so row
            // 4 is at y 110. The tests click a selected row at x 210 to reach its "Sil" and delete
            // the line.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 20 + index * 20 + 10, 0) });
        }

        private static void DoubleClickRow(Form f, string list, int index)
        {
            // The row is selected with a mouse-down first, so the double click acts on it.
            ClickRow(f, list, index);
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(f, list), new object[] { EventArgs.Empty });
        }

        private static Resco.Controls.DetailView.Item Item(Form f, string view, string name)
        {
            return Get<Resco.Controls.DetailView.DetailView>(f, view).Items[name];
        }

        private static DataTable Lines(Form f)
        {
            // The lines of the document being edited are in the form's MasterDS; rows deleted from
            // the list stay there marked deleted.
            return Get<DataSet>(f, "MasterDS").Tables["CurrentDT"];
        }

        /// <summary>Text as the print engine sends it: Turkish letters in the printer's DOS code page.</summary>
        private static string Dos(string text)
        {
            return Customers.PrnTools.ConvertToDosCharSet(text);
        }

        private static List<string> Column(DataTable t, string column)
        {
            List<string> l = new List<string>();
            // Rows marked deleted are skipped, because reading their values throws.
            foreach (DataRow r in t.Rows)
                if (r.RowState != DataRowState.Deleted)
                    l.Add(Convert.ToString(r[column], CultureInfo.InvariantCulture));
            return l;
        }

        /// <summary>"Ekle" with the type the type button shows, the amount typed, "Sakla".</summary>
        private static void AddLine(Form f, string type, double total)
        {
            // Each click on the type label moves it to the next line type, so it is clicked until
            // it shows the wanted one. lbAdd then opens a new line, which is kept only when the
            // caller clicks lbRevenueType again to save it.
            while (Get<Control>(f, "lbRevenueType").Text != type)
                Click(f, "lbRevenueType");
            Click(f, "lbAdd");
            Item(f, "RevenueView", "Total").Value = total;
        }

        /// <summary>The customer picked as a user does: "Cari Adı", search by name containing the text, the row double-tapped.</summary>
        private static void PickCustomer(Form f, string nameContains)
        {
            // Tapping the customer name opens the search panel; the field and criterion labels are
            // cycled the same way as the type label.
            Tap(Item(f, "MasterView", "CustomerName"));
            while (Get<Control>(f, "lbCustomerSearchField").Text != "Adı")
                Click(f, "lbCustomerSearchField");
            while (Get<Control>(f, "lbCustomerSearchCriteria").Text != "İçinde")
                Click(f, "lbCustomerSearchCriteria");
            Get<TextBox>(f, "tbCustomerSearchText").Text = nameContains;
            Click(f, "lbCustomerFind");
            // The first hit is taken, so the search text must put the wanted customer first.
            DoubleClickRow(f, "CustomerSearchResultList", 0);
        }

        /// <summary>
        /// "Tahsilat" on NorteBex's menu (frmMain.ExecuteShortcut opens frmRevenue as a dialog).
        /// While the window is open the steps run one after the other on it, then it is closed.
        /// </summary>
        private void OpenRevenue(Session s)
        {
            // Looks for an enabled scRevenue shortcut in every group of the main bar; when more
            // than one matches, the last one found is used.
            Resco.Controls.OutlookControls.OutlookShortcutBar bar = Get<Resco.Controls.OutlookControls.OutlookShortcutBar>(main, "MainBar");
            int group = -1, index = -1;
            for (int g = 0; g < bar.Groups.Count; g++)
                for (int i = 0; i < bar.Groups[g].Shortcuts.Count; i++)
                    if (bar.Groups[g].Shortcuts[i].Name == "scRevenue" && bar.Groups[g].Shortcuts[i].Enabled)
                    {
                        group = g;
                        index = i;
                    }
            Assert.True(group > -1, "Tahsilat menüde yok");
            // The handler runs inside using, so the session's timers stop once it returns, after
            // the dialog has closed.
            using (s)
                Call(main, "MainBar_ShortcutEntered", bar, new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(group, index));
            // Checked only after the window is gone, outside its message loop.
            s.Check();
        }

        /// <summary>frmRevenue as the document screen opens it after a cash invoice is saved (frmProductOperation.SaveOperation).</summary>
        private static frmRevenue OwnedBy(string customerCode, int customerID, string customerName, double total, int revenueID)
        {
            // Fields as the invoice screen fills them: a credit-side collection for the invoice's
            // customer with the invoice total, cash payment, and currency 1 at rate 1.
            // prnRevenueID passes in the collection ID given to OwnedBy, and the test reads the
            // saved collection's ID from it afterwards.
            frmRevenue frm = new frmRevenue();
            frm.OpType = OperationType.opRevenue;
            frm.PrType = CurrentProcessType.cprCredit;
            frm.oboCustomerCode = customerCode;
            frm.oboCustomerID = customerID;
            frm.oboCustomerName = customerName;
            frm.oboDocumentDate = DateTime.Today;
            frm.oboTotal = total;
            frm.oboCurrentTotal = total;
            frm.oboPayment = PaymentType.ptCash;
            frm.oboCurrentCurrencyID = 1;
            frm.oboCurrentCurrencyValue = 1;
            frm.prnRevenueID = revenueID;
            frm.oboRelatedRevenue = true;
            frm.OwnedByOperation = true;
            return frm;
        }

        private class Session : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// One answer is used per box, in order; once the queue is empty, boxes are answered
            /// OK.
            /// </summary>
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            public readonly Queue<Action<Form>> Steps = new Queue<Action<Form>>();
            public Exception Failure;
            private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
            private readonly System.Windows.Forms.Timer runner = new System.Windows.Forms.Timer();
            /// <summary>
            /// Ninety seconds after creation Run stops running steps and closes the window, so a
            /// stuck test cannot hang; Check then reports the steps left over.
            /// </summary>
            private readonly DateTime deadline = DateTime.Now.AddSeconds(90);
            /// <summary>
            /// Set while a step runs. A step that shows a message box pumps messages, and without
            /// this guard the runner's next tick would start another step inside the first one.
            /// </summary>
            private bool busy;

            public Session(params Action<Form>[] steps)
            {
                foreach (Action<Form> step in steps)
                    Steps.Enqueue(step);
                dialogs.Interval = 50;
                // Boxes are polled every 50 ms and steps every 100 ms, so a box raised by a step
                // is answered while the step waits on it.
                dialogs.Tick += delegate { Answer(); };
                dialogs.Start();
                runner.Interval = 100;
                runner.Tick += delegate { Run(); };
                runner.Start();
            }

            private static List<Form> Open()
            {
                // A copy, because answering a box closes it and would change Application.OpenForms
                // during the loop.
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                return forms;
            }

            private void Answer()
            {
                foreach (Form f in Open())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        // Setting DialogResult closes the box with that answer.
                        f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    }
                    else if (f.GetType().Name == "ThreadExceptionDialog")
                    {
                        // An unhandled-exception dialog is recorded with an "Exception: " prefix
                        // and aborted, so it shows up in Messages instead of blocking the test.
                        Messages.Add("Exception: " + f.Text);
                        f.DialogResult = DialogResult.Abort;
                    }
                }
            }

            private void Run()
            {
                if (busy)
                    return;
                Form window = null;
                foreach (Form f in Open())
                    if (f is frmRevenue && f.Visible)
                        window = f;
                if (window == null)
                    return;
                busy = true;
                try
                {
                    // One step per tick; the window closes once no steps are left, after a
                    // failure, or when the deadline has passed.
                    if (Steps.Count > 0 && Failure == null && DateTime.Now < deadline)
                        Steps.Dequeue()(window);
                    else
                        window.Close();
                }
                catch (Exception e)
                {
                    // The failure is kept for Check and the window closed, which ends the dialog
                    // and lets the test go on.
                    Failure = e;
                    window.Close();
                }
                finally
                {
                    busy = false;
                }
            }

            /// <summary>Every step ran and none failed.</summary>
            public void Check()
            {
                if (Failure != null)
                    throw new Exception("Adım başarısız", Failure);
                // Steps left over mean the window closed early, for instance at the deadline.
                Assert.Equal(0, Steps.Count);
            }

            public void Dispose()
            {
                // The timers are stopped and disposed so they do not tick into later windows or
                // tests.
                dialogs.Stop();
                runner.Stop();
                dialogs.Dispose();
                runner.Dispose();
            }
        }

        #endregion

        [Fact]
        public void NewCollectionWithEveryLineTypeIsSavedThenOpenedFromTheListChangedAndSavedAgain()
        {
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    Assert.Equal("Tahsilat", f.Text);
                    // The new number follows the counter settings: TH with counter 0 plus 1.
                    Assert.Equal("TH000001", Item(f, "MasterView", "DocumentNo").Text);

                    // the customer search: by route day (day 1: C002 then C001), then by name
                    Tap(Item(f, "MasterView", "CustomerName"));
                    Assert.True(Get<Panel>(f, "plCustomerSearch").Visible);
                    while (Get<Control>(f, "lbCustomerSearchField").Text != "Gün")
                        Click(f, "lbCustomerSearchField");
                    // Index 1 of the days list selects route day 1, whose customers come in route
                    // order.
                    Get<ComboBox>(f, "cbDays").SelectedIndex = 1;
                    Assert.Equal(new[] { "C002", "C001" }, Column(Get<DataSet>(f, "MasterDS").Tables["CustomerSearchResult"], "Code"));
                    Click(f, "lbCustomerFind");                                 // Kapat
                    Assert.False(Get<Panel>(f, "plCustomerSearch").Visible);
                    PickCustomer(f, "market");
                    Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                    Assert.Equal("Yıldız Market", Item(f, "MasterView", "CustomerName").Text);
                    // The balance line shows customer 1's debt of 1500 in the local currency.
                    Assert.Equal(string.Format("{0:n}", 1500.0) + " TL Borç", Item(f, "MasterView", "CurrentBalance").Text);

                    // a line of each type, each in a currency with its rate
                    AddLine(f, "Nakit Tahsilat", 250);
                    Click(f, "lbRevenueType");                                  // Sakla
                    AddLine(f, "Kredi Kartıyla Tahsilat", 100);
                    // Choosing currency 2 fills the line's rate from the rates file, 32.5.
                    Item(f, "RevenueView", "CurrencySymbol").Value = 2;
                    Assert.Equal(32.5, Convert.ToDouble(Item(f, "RevenueView", "LocalCurrencyValue").Value));
                    Click(f, "lbRevenueType");                                  // refused: no bank
                    // The line editor stays open after the refusal; the bank is chosen next and
                    // the line saved.
                    Assert.True(Get<Control>(f, "RevenueView").Visible);
                    Item(f, "RevenueView", "BankName").Value = 2;
                    Click(f, "lbRevenueType");
                    AddLine(f, "Çek Girişi", 400);
                    // A cheque carries a receipt number and a due date, both checked after saving.
                    Item(f, "RevenueView", "ReceiptNo").Text = "CK-4711";
                    Item(f, "RevenueView", "PeriodDate").Value = new DateTime(2027, 2, 15);
                    Click(f, "lbRevenueType");
                    AddLine(f, "Senet Girişi", 50);
                    Item(f, "RevenueView", "PeriodDate").Value = new DateTime(2027, 3, 15);
                    // The note is in currency 3, at rate 35.25.
                    Item(f, "RevenueView", "CurrencySymbol").Value = 3;
                    Click(f, "lbRevenueType");
                    AddLine(f, "Nakit Tahsilat", 10);
                    Click(f, "lbRevenueType");
                    // The lines stay in the order they were added, each named by its type.
                    Assert.Equal(new[] { "Nakit", "Kredi Kartı", "Çek", "Senet", "Nakit" }, Column(Lines(f), "RevenueType"));

                    // the first line changed, the last one deleted with its "Sil"
                    DoubleClickRow(f, "RevenueList", 0);
                    // The double tap opens the first line in the editor with its amount.
                    Assert.Equal("250", Convert.ToString(Item(f, "RevenueView", "Total").Value));
                    Item(f, "RevenueView", "Total").Value = 300;
                    Click(f, "lbRevenueType");
                    DoubleClickRow(f, "RevenueList", 1);                       // opened and given up: nothing changes
                    Click(f, "lbAdd");                                          // Vazgeç
                    Assert.Equal(5, Get<Resco.Controls.AdvancedList.AdvancedList>(f, "RevenueList").DataRows.Count);
                    // The first tap selects the last row, and the second, at x 210, hits its Sil.
                    ClickRow(f, "RevenueList", 4);
                    ClickRow(f, "RevenueList", 4, 210);
                    Assert.Equal(new[] { "300", "100", "400", "50" }, Column(Lines(f), "Total"));
                    Assert.Equal(4, Get<Resco.Controls.AdvancedList.AdvancedList>(f, "RevenueList").DataRows.Count);
                    // 300 + 100 x 32.5 + 400 + 50 x 35.25 = 5712.5 against the debt of 1500
                    Assert.Equal(string.Format("{0:n}", 4212.5) + " TL Alacak", Item(f, "MasterView", "CurrentBalance").Text);

                    // Saving asks for confirmation, which is answered Yes from the queue.
                    Click(f, "lbSave");
                });
            s.Answers.Enqueue(DialogResult.OK);       // Bir Banka Seçmelisiniz!
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            OpenRevenue(s);
            // The bank refusal came first, during the steps, and then the save confirmation.
            Assert.Equal(new[] { "Bir Banka Seçmelisiniz!", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());

            DataTable mt = Table("SELECT * FROM CurrentMT");
            Assert.Equal(1, mt.Rows.Count);
            // The single header's ID is what every line's CurrentID points to.
            int id = Convert.ToInt32(mt.Rows[0]["ID"]);
            Assert.True(id > 0);
            Assert.Equal("TH000001", mt.Rows[0]["DocumentNo"]);
            Assert.Equal(160, Convert.ToInt32(mt.Rows[0]["OperationType"]));
            Assert.Equal(1, Convert.ToInt32(mt.Rows[0]["CustomerID"]));
            // OperationID -1: the collection is tied to no invoice.
            Assert.Equal(-1, Convert.ToInt32(mt.Rows[0]["OperationID"]));
            DataTable dt = Table("SELECT * FROM CurrentDT ORDER BY ID");
            Assert.Equal(new[] { id.ToString(), id.ToString(), id.ToString(), id.ToString() }, Column(dt, "CurrentID"));
            // Detail types 1 to 4 in the order the lines were added: cash, card, cheque, note.
            Assert.Equal(new[] { "1", "2", "3", "4" }, Column(dt, "DetailType"));
            Assert.Equal(new[] { "2", "2", "2", "2" }, Column(dt, "ProcessType"));
            Assert.Equal(new[] { "1", "2", "1", "3" }, Column(dt, "CurrencyID"));
            // LocalTotal is Total times rate: 300, 100 × 32.5 = 3250, 400, and 50 × 35.25 =
            // 1762.5.
            Assert.Equal(new[] { "300", "3250", "400", "1762.5" }, Column(dt, "LocalTotal"));
            // Only the card line carries a bank, ID 2; the others hold -1.
            Assert.Equal(new[] { "-1", "2", "-1", "-1" }, Column(dt, "BankID"));
            Assert.Equal("CK-4711", dt.Rows[2]["ReceiptNo"]);
            Assert.Equal(new DateTime(2027, 2, 15), Convert.ToDateTime(dt.Rows[2]["PeriodDate"]).Date);
            Assert.Equal(new DateTime(2027, 3, 15), Convert.ToDateTime(dt.Rows[3]["PeriodDate"]).Date);
            // The credit total 300 + 3250 + 400 + 1762.5 = 5712.5 goes into the existing balance
            // row, and no new row is added.
            Assert.Equal("5712.5", Local("SELECT CreditTotal FROM Balances WHERE CustomerID = 1 AND CurrencyID = 1"));
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Balances"));
            // The counter is now 1, so the next new collection is TH000002.
            Assert.Equal("1", AppSettings.ReadSettingValue("Configuration", "Counter-160", ""));

            // opened again from the document list ("Seçim"), changed and saved again
            s = new Session(
                f =>
                {
                    // A fresh document numbered from the raised counter opens first.
                    Assert.Equal("TH000002", Item(f, "MasterView", "DocumentNo").Text);
                    Click(f, "lbSelectRevenue");                                // the new empty one is dropped
                    Assert.True(Get<Panel>(f, "plList").Visible);
                    DataTable list = (DataTable)Get<Resco.Controls.AdvancedList.AdvancedList>(f, "MasterList").DataSource;
                    // The list holds the one saved collection and its customer.
                    Assert.Equal(new[] { "TH000001" }, Column(list, "DocumentNo"));
                    Assert.Equal(new[] { "Yıldız Market" }, Column(list, "CustomerName"));
                    // 700 = 300 + 400, the two lines in currency 1; the card and note lines in
                    // other currencies are not in it.
                    Assert.Equal(new[] { "700" }, Column(list, "Overall"));     // the lines in TL
                    DoubleClickRow(f, "MasterList", 0);
                    Assert.True(Get<Panel>(f, "plMaster").Visible);
                    Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                    Assert.Equal(new[] { "300", "100", "400", "50" }, Column(Lines(f), "Total"));

                    DoubleClickRow(f, "RevenueList", 2);                        // the cheque
                    Assert.Equal("CK-4711", Item(f, "RevenueView", "ReceiptNo").Text);
                    // The cheque is raised from 400 to 450.
                    Item(f, "RevenueView", "Total").Value = 450;
                    Click(f, "lbRevenueType");
                    ClickRow(f, "RevenueList", 0);
                    ClickRow(f, "RevenueList", 0, 210);                         // the cash line deleted
                    Click(f, "lbSave");
                });
            s.Answers.Enqueue(DialogResult.Yes);      // Değişiklikler İptal Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            OpenRevenue(s);
            // Dropping the empty new document asked first, when Seçim was clicked, and the save
            // asked second.
            Assert.Equal(new[] { "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            // Still one header: the edit was saved over TH000001.
            Assert.Equal("1", Local("SELECT COUNT(*) FROM CurrentMT"));
            dt = Table("SELECT * FROM CurrentDT ORDER BY ID");
            Assert.Equal(new[] { "2", "3", "4" }, Column(dt, "DetailType"));
            // Each Total is in its line's own currency: 100 in currency 2, 450 in currency 1, and
            // 50 in currency 3.
            Assert.Equal(new[] { "100", "450", "50" }, Column(dt, "Total"));
            // 5462.5 equals the remaining lines' local totals, 3250 + 450 + 1762.5.
            Assert.Equal("5462.5", Local("SELECT CreditTotal FROM Balances WHERE CustomerID = 1 AND CurrencyID = 1"));
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Balances"));
            // Saving an existing document does not advance the counter, and the dropped TH000002
            // did not either.
            Assert.Equal("1", AppSettings.ReadSettingValue("Configuration", "Counter-160", ""));
        }
        [Fact]
        public void AfterACashSalesInvoiceTheCollectionIsTheInvoicesAndKeepsItsLinesWhenTheListIsClosed()
        {
            Login("ADMIN", "1234");
            // the cash sales invoice the document screen is saving: 1180 TL for C001
            Execute("INSERT INTO Operations (OperationType, PaymentType, RevenueID, Synchronized, Cancelled, DocumentNo, CustomerID, CreationDate, OperationTotal, CurrentCurrencyID, CurrentCurrencyValue) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", 70, 1, -1, 0, 0, "FS000001", 1, DateTime.Today, 1180.0, 1, 1.0);
            // The invoice's ID, linked to the collection below the way the invoice screen links
            // them.
            int invoice = Convert.ToInt32(Local("SELECT MAX(ID) FROM Operations"));

            // -1: no collection has been saved for this invoice yet.
            frmRevenue owned = OwnedBy("C001", 1, "Yıldız Market", 1180, -1);
            Session s = new Session(
                f =>
                {
                    Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                    Assert.Equal("Yıldız Market", Item(f, "MasterView", "CustomerName").Text);
                    Assert.Equal(new[] { "1" }, Column(Lines(f), "DetailType"));        // one cash line with the total
                    Assert.Equal(new[] { "1180" }, Column(Lines(f), "Total"));
                    // the debt of 1500 with the invoice, less this collection
                    Assert.Equal(string.Format("{0:n}", 1500.0) + " TL Borç", Item(f, "MasterView", "CurrentBalance").Text);
                    // Owned by an invoice, the window locks the customer, adding lines and the
                    // document list.
                    Assert.False(Get<Control>(f, "MasterView").Enabled);
                    Assert.False(Get<Control>(f, "lbAdd").Enabled);
                    Assert.False(Get<Control>(f, "lbSelectRevenue").Enabled);
                    Click(f, "lbSave");
                });
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            // Shown modally over the main window as the document screen shows it; the session's
            // timers tick inside its loop.
            using (s)
                owned.ShowDialog(main);
            s.Check();
            // After the save, prnRevenueID holds the ID the collection was given.
            int revenue = owned.prnRevenueID;
            owned.Dispose();
            Assert.True(revenue > 0);
            // the document screen goes on as frmProductOperation.SaveOperation does: the invoice keeps the
            // collection's id and the collection the invoice's
            Execute("UPDATE Operations SET RevenueID = ? WHERE ID = ?", revenue, invoice);
            // The other half of the link: the collection points at the invoice, and it opens
            // read-only from the menu below.
            DB.ExecuteNonQuery("UPDATE CurrentMT SET OperationID = " + invoice + " WHERE ID = " + revenue);
            Assert.Equal(new[] { "1" }, Column(Table("SELECT DetailType FROM CurrentDT WHERE CurrentID = " + revenue), "DetailType"));
            Assert.Equal("1180", Local("SELECT Total FROM CurrentDT WHERE CurrentID = " + revenue));
            // The save credited 1180 to customer 1's balance row.
            Assert.Equal("1180", Local("SELECT CreditTotal FROM Balances WHERE CustomerID = 1 AND CurrencyID = 1"));

            // from the menu: the invoice's collection is shown read-only; closing the list again
            // (item 29) leaves its line as it is
            s = new Session(
                f =>
                {
                    // Seçim from a new empty document, then the invoice's collection opened from
                    // the list.
                    Click(f, "lbSelectRevenue");
                    DoubleClickRow(f, "MasterList", 0);
                    Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                    // Saving and editing lines are both off for the invoice's collection.
                    Assert.False(Get<Control>(f, "lbSave").Enabled);
                    Assert.False(Get<Control>(f, "RevenueList").Enabled);
                    // Opening the list again and closing it returns to the same document.
                    Click(f, "lbSelectRevenue");
                    Click(f, "lbCloseRevenueList");
                    Assert.True(Get<Panel>(f, "plMaster").Visible);
                    Assert.Equal(new[] { "1180" }, Column(Lines(f), "Total"));
                    // No line is marked changed.
                    foreach (DataRow line in Lines(f).Rows)
                        Assert.Equal(DataRowState.Unchanged, line.RowState);
                    Assert.False(Get<Control>(f, "lbSave").Enabled);
                });
            s.Answers.Enqueue(DialogResult.Yes);      // the new empty collection dropped
            OpenRevenue(s);
            Assert.Equal(new[] { "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            // The link and the line are still as saved, and no extra line was created.
            Assert.Equal(invoice.ToString(), Local("SELECT OperationID FROM CurrentMT WHERE ID = " + revenue));
            Assert.Equal("1180", Local("SELECT Total FROM CurrentDT WHERE CurrentID = " + revenue));
            Assert.Equal("1", Local("SELECT COUNT(*) FROM CurrentDT"));
        }

        [Fact]
        public void TheReceiptIsPrintedFromItsDesignToThePrinterOrThePreviewBehindTheLicenceCheck()
        {
            // printer 1 on COM2:; the window stays open after saving
            AppSettings.WriteSettingValue("Master", "cbPrinterActive1", "True");
            AppSettings.WriteSettingValue("Master", "cbPortPrefix1", "COM");
            // Prefix COM and port 1 make printer 1 write COM2.prn in the program folder, the file
            // read below.
            AppSettings.WriteSettingValue("Master", "cbPrinterPort1", "1");
            AppSettings.WriteSettingValue("Master", "cbCloseRevenueAfterSave", "False");
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    PickCustomer(f, "market");
                    AddLine(f, "Nakit Tahsilat", 250);
                    Click(f, "lbRevenueType");
                    AddLine(f, "Çek Girişi", 400);
                    Item(f, "RevenueView", "ReceiptNo").Text = "CK-4711";
                    Item(f, "RevenueView", "PeriodDate").Value = new DateTime(2027, 2, 15);
                    Click(f, "lbRevenueType");
                    Click(f, "lbSave");
                    f.Refresh();
                    Assert.False(Get<Control>(f, "lbPrint").Enabled);          // no bm.dat: "Yazdır" stays off
                    Call(f, "lbPrint_Click", f, EventArgs.Empty);               // the print path behind that gate
                    // The print panel opens first; btnPrint confirms, and the panel is gone once
                    // printing ends.
                    Assert.True(Get<Panel>(f, "plPrint").Visible);
                    Click(f, "btnPrint");
                    Assert.False(Get<Panel>(f, "plPrint").Visible);
                });
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);      // Tahsilat Fişi Yazdırılacak!
            OpenRevenue(s);
            // After the save come the print confirmation and then the completion notice.
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Tahsilat Fişi Yazdırılacak! Onaylıyormusunuz?", "Yazdırma İşlemi Tamamlandı!" }, s.Messages.ToArray());
            // ISO-8859-1 keeps each printed byte as one character, matching what Dos returns; the
            // rows are split on CRLF line ends.
            string printed = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(Dir + "COM2.prn"));
            string[] rows = printed.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string today = DateTime.Today.ToString("dd/MM/yyyy");
            // Rows are checked at fixed positions of the layout: the title, number and date, the
            // customer, one row per line, the total, the amount in words, the balances and the
            // signatures.
            Assert.Equal(Dos("            TAHSİLAT MAKBUZU            "), rows[0]);
            Assert.Equal(Dos("Fiş No: TH000001        Tarih:" + today), rows[2]);
            Assert.Equal(Dos("Cari:   C001     Yıldız Market          "), rows[3]);
            Assert.Equal(Dos("Nakit Tahsilat " + today + "     250.00 TL "), rows[6]);
            Assert.Equal(Dos("Çek Girişi     15/02/2027     400.00 TL "), rows[7]);
            Assert.Equal(Dos("               Toplam:        650.00    "), rows[9]);
            // The total 650 written in words, as NumberToText converts it.
            Assert.StartsWith(Dos(new Customers.NumberToText().DoConversion(650)), rows[10]);
            Assert.StartsWith(Dos("Önceki Bakiye: " + string.Format("{0:n}", 1500.0) + " TL Borç"), rows[11]);   // before this receipt
            // The last balance is 1500 − (250 + 400) = 850, still a debt.
            Assert.StartsWith(Dos("Son Bakiye:    " + string.Format("{0:n}", 850.0) + " TL Borç"), rows[12]);
            Assert.Equal(Dos("Teslim Eden              Teslim Alan    "), rows[20]);

            // preview.txt: the page goes to the preview window instead
            File.Delete(Dir + "COM2.prn");
            // An empty preview.txt is enough for the next login to put NorteBex in preview mode.
            File.WriteAllText(Dir + "preview.txt", "");
            Login("ADMIN", "1234");
            Assert.True(frmMain.isPreviewMode);
            s = new Session(
                f =>
                {
                    // The saved TH000001 is reopened from the list and printed without being saved
                    // again.
                    Click(f, "lbSelectRevenue");
                    DoubleClickRow(f, "MasterList", 0);
                    Call(f, "lbPrint_Click", f, EventArgs.Empty);
                    Click(f, "btnPrint");
                });
            s.Answers.Enqueue(DialogResult.Yes);      // the new empty collection dropped
            s.Answers.Enqueue(DialogResult.Yes);      // Tahsilat Fişi Yazdırılacak!
            OpenRevenue(s);
            // The preview writes no printer file.
            Assert.False(File.Exists(Dir + "COM2.prn"));
            Form preview = null;
            // The preview window is an instance of plain Form, which tells it apart from
            // NorteBex's own windows; it stays open after the session ends.
            foreach (Form f in Application.OpenForms)
                if (f.GetType() == typeof(Form))
                    preview = f;                       // the print engine's preview window
            Assert.NotNull(preview);
            TextBox page = null;
            foreach (Control c in preview.Controls)
                if (c is TextBox)
                    page = (TextBox)c;
            // The page text holds the same DOS-converted lines as the printed receipt.
            Assert.Contains(Dos("Fiş No: TH000001"), page.Text);
            Assert.Contains(Dos("Çek Girişi     15/02/2027     400.00 TL"), page.Text);
            Assert.Contains("Toplam:        650.00", page.Text);
            // Disposed here because nothing else closes it.
            preview.Dispose();
        }

        [Fact]
        public void WithAutoSendOnTheSavedCollectionGoesToTheServerAndIsMarkedSent()
        {
            // A local server on this instance's port, with its own data folder.
            server = StartServer(Dir, Port, ServerData);
            AppSettings.WriteSettingValue("Master", "cbAutoSync", "True");
            // Automatic sending is switched on, and also for documents of type 160.
            AppSettings.WriteSettingValue("Master", "AutoSyncSection-160", "True");
            AppSettings.WriteSettingValue("Configuration", "Counter-160", "100");   // the server holds TH000001 already
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    PickCustomer(f, "market");
                    AddLine(f, "Nakit Tahsilat", 500);
                    Click(f, "lbRevenueType");
                    AddLine(f, "Kredi Kartıyla Tahsilat", 100);
                    Item(f, "RevenueView", "BankName").Value = 2;
                    Item(f, "RevenueView", "CurrencySymbol").Value = 2;
                    Click(f, "lbRevenueType");
                    Click(f, "lbSave");
                });
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            OpenRevenue(s);
            // Saving sends the document at once; the second message confirms that it was sent.
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Evrak Merkeze Gönderildi!" }, s.Messages.ToArray());
            // Synchronized 1 marks the document as sent; its number TH000101 follows counter 100.
            Assert.Equal("1", Local("SELECT Synchronized FROM CurrentMT WHERE DocumentNo = 'TH000101'"));

            // The server's own tables are read through the same web service client: one header of
            // type 160 for customer 1.
            DataTable tah = frmMain.ByteWS.ExecuteDS("1234", "ORNEK", "T", "SELECT ID, TIP, FISNO, CARIID, TOPLAM FROM TAHSILAT WHERE FISNO = 'TH000101'").Tables["T"];
            Assert.Equal(1, tah.Rows.Count);
            Assert.Equal(160, Convert.ToInt32(tah.Rows[0]["TIP"]));
            Assert.Equal(1, Convert.ToInt32(tah.Rows[0]["CARIID"]));
            Assert.Equal(3750.0, Convert.ToDouble(tah.Rows[0]["TOPLAM"]));             // 500 + 100 x 32.5
            string id = Convert.ToString(tah.Rows[0]["ID"]);
            // The cash line became a cash movement of 500 and the card line a bank movement of 100
            // in its own currency, both owned by the header's ID.
            Assert.Equal(500.0, Convert.ToDouble(frmMain.ByteWS.ExecuteDS("1234", "ORNEK", "K", "SELECT GIRIS FROM KASA_HAREKET WHERE OWNERID = " + id).Tables["K"].Rows[0][0]));
            Assert.Equal(100.0, Convert.ToDouble(frmMain.ByteWS.ExecuteDS("1234", "ORNEK", "B", "SELECT GIRIS FROM BANKA_HAREKET WHERE OWNERID = " + id).Tables["B"].Rows[0][0]));

            // the server down: saved here, not marked sent
            server.Kill();
            // Waiting for the exit makes sure the service is unreachable before the next save.
            server.WaitForExit();
            s = new Session(
                f =>
                {
                    PickCustomer(f, "market");
                    AddLine(f, "Nakit Tahsilat", 20);
                    Click(f, "lbRevenueType");
                    Click(f, "lbSave");
                });
            s.Answers.Enqueue(DialogResult.Yes);
            OpenRevenue(s);
            // The save still goes through locally; the failed send is reported, and the document
            // stays marked unsent with Synchronized 0.
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Web Servisine Ulaşılamıyor!" }, s.Messages.ToArray());
            Assert.Equal("0", Local("SELECT Synchronized FROM CurrentMT WHERE DocumentNo = 'TH000102'"));
        }
    }
}
