/*
 * Drives the Customers plug-in's card window through NorteBex's real login and plug-in loading.
 * Each test seeds local rows and settings, then restarts the main window to log in, then hands
 * OpenCustomers a Session. While DoAction keeps the window open, the Session's runner timer runs
 * one queued step per tick against the visible frmCustomers form, and a second timer answers
 * message boxes from a queue and records their texts. After the window closes, the tests check the
 * recorded messages and the local database, settings, printer file or server data. The constructor
 * sets program-folder files aside and Dispose puts them back, so each test starts from the same
 * seeded state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Tests.Helpers;
using AppSettings = Customers.AppSettings;
using DB = Customers.DB;
using NorteBexMain = NorteBex.frmMain;

namespace Tests
{
    /// <summary>
    /// The Customers plug-in's jobs ("Cari Kartlar"), each opened as NorteBex's menu opens it:
    /// Customers.dll loaded from the program folder, Customers.CustomersForm created and its DoAction
    /// called with NorteBex's session after a login. NorteBex's main window makes the databases as on
    /// a first start; the BMService stand-in runs on a free port with a fresh data folder (company
    /// ORNEK, password 1234). The card window is worked as a user would: labels and buttons clicked,
    /// fields typed, rows clicked, questions answered.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class CustomersTests : IDisposable
    {
        /// <summary>
        /// Files in the program folder that the tests create or change. They are set aside in the
        /// constructor and restored in Dispose; COM2.prn is where printed statements end up, and
        /// preview.txt switches NorteBex to preview mode.
        /// </summary>
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat", "preview.txt", "COM2.prn" };
        /// <summary>
        /// Ends with a separator because file names are appended to it directly, as in Dir +
        /// "Customers.dll".
        /// </summary>
        private readonly string Dir = Path.GetDirectoryName(typeof(NorteBexMain).Assembly.Location) + Path.DirectorySeparatorChar;
        /// <summary>
        /// A separate server data folder per test instance, using the 32-hex-digit "N" Guid form.
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string ServerData = Path.Combine(Path.GetTempPath(), "CustomersTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Picked once per instance; it is written into the WebService setting, so the plug-in
        /// reaches the server that StartServer starts on the same port.
        /// </summary>
        private readonly int Port = FreePort();
        /// <summary>
        /// Only set by the tests that start a server; it stays null otherwise, hence the null check
        /// in Dispose.
        /// </summary>
        private Process server;
        private NorteBexMain main;

        public CustomersTests()
        {
            // This must come before Start, so the main window builds fresh databases instead of
            // reusing files left by another run.
            PutAside(Dir, DataFiles);

            // first start: the databases; the data and settings a synchronised handheld holds
            main = Start();
            // ADMIN gets ID 1 with password 1234 and an empty Access string. The UserBranchStore
            // row ties user 1 to branch 1 with store -1 as its default.
            Execute("INSERT INTO Users (ID, UserName, NameSurname, Password, Access) VALUES (?, ?, ?, ?, ?)", 1, "ADMIN", "Yönetici", "1234", "");
            Execute("INSERT INTO UserBranchStore (ID, UserID, BranchID, StoreID, IsDefaultStore) VALUES (?, ?, ?, ?, ?)", 1, 1, 1, -1, 1);
            // The special areas are chosen for the search test: both MARKET and TOPTAN MARKET end
            // in MARKET, and only BÜFE equals BÜFE.
            AddCustomer(1, "C001", "Yıldız Market", "MARKET");
            AddCustomer(2, "C002", "Güneş Büfe", "BÜFE");
            AddCustomer(3, "C003", "Ankara Gıda Toptan", "TOPTAN MARKET");
            // Each customer is on a different RouteDay (1, 2, 3), so the day filter at index 2
            // leaves only customer 2 (C002).
            Execute("INSERT INTO Routes (OrderNo, RouteID, SellerID, CustomerID, RouteDay) VALUES (?, ?, ?, ?, ?)", 1, 1, -1, 1, 1);
            Execute("INSERT INTO Routes (OrderNo, RouteID, SellerID, CustomerID, RouteDay) VALUES (?, ?, ?, ?, ?)", 1, 2, -1, 2, 2);
            Execute("INSERT INTO Routes (OrderNo, RouteID, SellerID, CustomerID, RouteDay) VALUES (?, ?, ?, ?, ?)", 1, 3, -1, 3, 3);
            // Points the plug-in at the loopback server on this instance's port. The password and
            // company name match what the server data is started with.
            AppSettings.WriteSettingValue("Configuration", "WebService", "127.0.0.1:" + Port);
            AppSettings.WriteSettingValue("Configuration", "WebServicePass", "1234");
            AppSettings.WriteSettingValue("Configuration", "DBName", "ORNEK");
            // card codes M000008, M000009, ...
            AppSettings.WriteSettingValue("Configuration", "FirstCode-180", "M");
            // With a seven-character code, the prefix M and counter 7, the window offers M000008
            // for the first new card. Saving it moves Counter-180 to 8, as the new-card test
            // checks.
            AppSettings.WriteSettingValue("Configuration", "TotalLength-180", "7");
            AppSettings.WriteSettingValue("Configuration", "Counter-180", "7");
            AppSettings.WriteSettingValue("Configuration", "PadToRight-180", "1");
        }

        public void Dispose()
        {
            // The main window may already be gone when a test fails in the middle of a restart, so
            // Stop only runs on a live one.
            if (main != null && !main.IsDisposed)
                Stop(main);
            if (server != null && !server.HasExited)
            {
                // Waiting for the exit before deleting ServerData means the process no longer
                // holds files in that folder.
                server.Kill();
                server.WaitForExit();
            }
            if (Directory.Exists(ServerData))
                Directory.Delete(ServerData, true);
            // Done last, after the main window and server have stopped, so the database files are
            // no longer in use when they are replaced.
            PutBack(Dir, DataFiles);
        }

        #region helpers

        /// <summary>NorteBex started again with the data above and the user logged in.</summary>
        private void Login(string user, string password)
        {
            // A restart, not a second login on the same window. This makes NorteBex reread files
            // written since the last start, such as Rules.Txt and preview.txt.
            Stop(main);
            main = Start();
            Resco.Controls.DetailView.DetailView login = Get<Resco.Controls.DetailView.DetailView>(main, "dvUserLogin");
            login.Items["UserName"].Text = user;
            login.Items["UserPassword"].Text = password;
            Get<Button>(main, "btnLogin").PerformClick();
            // Lets the messages queued by the login click run before the logged-in user is
            // checked.
            Application.DoEvents();
            // ActiveUserName is only set to this user when the login succeeded, so a wrong
            // password fails here rather than inside a step.
            Assert.Equal(user, NorteBexMain.ActiveUserName);
        }

        private static void AddCustomer(int id, string code, string name, string specialArea)
        {
            // Every column other than ID, Code, Name and SpecialArea1 gets the same value:
            // RecordState 0, -1 for price groups, plans and auth code, user 1 as LogUserID, and a
            // fixed log date.
            Execute("INSERT INTO Customers (ID, RecordState, Code, Name, TaxOffice, TaxNumber, Address1, Address2, Country, City, County, Part, Phone1, Phone2, Fax, GSM, " +
                "BuyPriceGroupID, SellPriceGroupID, GeneralDiscount, LoanLimit, LoanAction, LogUserID, LogDate, BuyPRPlanID, SellPRPlanID, AuthCodeID, EInvoice, SpecialArea1) " +
                "VALUES (?, 0, ?, ?, '', '', '', '', '', '', '', '', '', '', '', '', -1, -1, 0, 0, 0, 1, ?, -1, -1, -1, 0, ?)", id, code, name, new DateTime(2024, 1, 10), specialArea);
        }

        private static string Local(string sql)
        {
            // Convert.ToString turns a null or DBNull result into an empty string, so a missing
            // row compares as "" and counts or IDs compare as text, for example "-1".
            return Convert.ToString(DB.ExecuteScalar(sql));
        }

        /// <summary>A click on a label or button of the window, as the user's tap raises it.</summary>
        private static void Click(Form f, string name)
        {
            // Buttons have a public PerformClick. Labels do not, so the protected OnClick is
            // invoked through reflection, which raises the same Click handlers a tap would.
            Control c = Get<Control>(f, name);
            Button b = c as Button;
            if (b != null)
                b.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>A tap on row <paramref name="index"/> of a list (the header and each row are 20 high).</summary>
        private static void ClickRow(Form f, string list, int index)
        {
            Control c = Get<Control>(f, list);
            // The header and each row are 20 high, so y = 20 + index * 20 + 10 lands in the middle
            // of the row. For example, index 1 gives y = 50, halfway through the second row (40 to
            // 60); x = 30 is inside the first column.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 20 + index * 20 + 10, 0) });
        }

        private static void DoubleClickRow(Form f, string list, int index)
        {
            // The mouse-down first selects the row, so the double-click that follows opens that
            // row's card.
            ClickRow(f, list, index);
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(f, list), new object[] { EventArgs.Empty });
        }

        private static Resco.Controls.DetailView.Item Item(Form f, string view, string name)
        {
            return Get<Resco.Controls.DetailView.DetailView>(f, view).Items[name];
        }

        private static DataTable Cards(Form f)
        {
            // The table behind the list. After a find or day filter it holds only the matching
            // rows, so the tests read search results from it.
            return Get<DataSet>(f, "MasterDS").Tables["Customers"];
        }

        private static List<string> Column(DataTable t, string column)
        {
            // Values are converted to strings in row order, so a result can be compared with a
            // string array, order included.
            List<string> l = new List<string>();
            foreach (DataRow r in t.Rows)
                l.Add(Convert.ToString(r[column]));
            return l;
        }

        private static Resco.Controls.AdvancedList.AdvancedList List(Form f, string name)
        {
            return Get<Resco.Controls.AdvancedList.AdvancedList>(f, name);
        }

        /// <summary>
        /// "Cari Kartlar" as NorteBex's menu opens it (frmMain.ExecuteShortcut): Customers.dll from the
        /// program folder, DoAction with NorteBex's session. While the card window is open the steps
        /// run one after the other on it, then the window is closed; message boxes are answered from
        /// Answers (OK when it is empty) and their texts kept in Messages.
        /// </summary>
        private void OpenCustomers(Session s)
        {
            // The DLL is loaded from the program folder and its entry type is created with its
            // parameterless constructor, as the menu does it.
            Assembly plugIn = Assembly.LoadFrom(Dir + "Customers.dll");
            Type entry = plugIn.GetType("Customers.CustomersForm");
            object obj = Activator.CreateInstance(entry);
            // Disposing the session stops both timers once DoAction returns or throws, so no tick
            // reaches a later test.
            using (s)
            {
                try
                {
                    // The session's WinForms timers tick on this thread during the call. Steps and
                    // message-box answers therefore run while DoAction is still working, and the
                    // call returns only after the card window has closed.
                    entry.GetMethod("DoAction").Invoke(obj, new object[] { NorteBexMain.ApplicationPath, NorteBexMain.ActiveUserAccess, NorteBexMain.RulesList.Text,
                        NorteBexMain.ActiveUserID, NorteBexMain.ActiveSellerID, NorteBexMain.LocalCurrencyID, NorteBexMain.WinCE, NorteBexMain.WinMobile,
                        NorteBexMain.isPreviewMode, NorteBexMain.TestMode, NorteBexMain.DBConnection, NorteBexMain.CFGConnection });
                }
                catch (TargetInvocationException e)
                {
                    // Rethrows the plug-in's own exception so the test reports it instead of the
                    // reflection wrapper.
                    throw e.InnerException;
                }
            }
            // A step's exception is only recorded while the window is open. It is rethrown here,
            // after the window has closed and DoAction has returned.
            if (s.Failure != null)
                throw new Exception("Adım başarısız", s.Failure);
            // A step still queued means the window closed early or the deadline ran out before
            // every step had run.
            Assert.Equal(0, s.Steps.Count);
        }

        private class Session : IDisposable
        {
            /// <summary>
            /// Message-box texts in the order the boxes appeared, including the ones answered with
            /// the default OK.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Consumed one per message box, in order; when the queue is empty, OK is the answer.
            /// </summary>
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            public readonly Queue<Action<Form>> Steps = new Queue<Action<Form>>();
            /// <summary>
            /// Plain Form windows seen open, each added once. Only these are taken for print
            /// previews.
            /// </summary>
            public readonly List<Form> Previews = new List<Form>();
            public Exception Failure;
            /// <summary>
            /// Checks for message boxes every 50 ms; the runner starts a step at most every 100 ms.
            /// </summary>
            private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
            private readonly System.Windows.Forms.Timer runner = new System.Windows.Forms.Timer();
            /// <summary>
            /// Counted from the session's creation. After 90 seconds the remaining steps are
            /// skipped and the window is closed, which then fails the step count check in
            /// OpenCustomers.
            /// </summary>
            private readonly DateTime deadline = DateTime.Now.AddSeconds(90);
            /// <summary>
            /// A step that shows a modal message box runs a nested message loop in which the runner
            /// ticks again. This flag makes those ticks return, so the next step cannot start
            /// inside the current one, while the dialogs timer keeps answering the box.
            /// </summary>
            private bool busy;

            public Session(params Action<Form>[] steps)
            {
                foreach (Action<Form> step in steps)
                    Steps.Enqueue(step);
                dialogs.Interval = 50;
                dialogs.Tick += delegate { Answer(); };
                dialogs.Start();
                runner.Interval = 100;
                runner.Tick += delegate { Run(); };
                runner.Start();
            }

            private static List<Form> Open()
            {
                // Copied first because setting DialogResult closes a form, which would change
                // Application.OpenForms while it is being enumerated.
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                return forms;
            }

            private void Answer()
            {
                foreach (Form f in Open())
                {
                    // Message boxes are found by type name. The text comes from the private
                    // msgbox_text field when that field exists, otherwise from the caption.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        // Setting DialogResult on the modal box closes it, and the value becomes
                        // what the plug-in's MessageBox.Show call returns.
                        f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    }
                    else if (f.GetType().Name == "ThreadExceptionDialog")
                    {
                        // An unhandled-exception dialog is recorded with an "Exception: " prefix
                        // and closed with Abort, so the run neither hangs nor passes silently over
                        // the error.
                        Messages.Add("Exception: " + f.Text);
                        f.DialogResult = DialogResult.Abort;
                    }
                    else if (f.GetType() == typeof(Form) && !Previews.Contains(f))
                        Previews.Add(f);       // the print engine's preview window
                }
            }

            private void Run()
            {
                if (busy)
                    return;
                Form card = null;
                // Only a visible frmCustomers counts. Before the window is shown, and after it
                // closes, ticks do nothing.
                foreach (Form f in Open())
                    if (f.GetType().Name == "frmCustomers" && f.Visible)
                        card = f;
                if (card == null)
                    return;
                busy = true;
                try
                {
                    // One step per tick. With no steps left, after a failure or past the deadline,
                    // the window is closed instead, which ends DoAction's call.
                    if (Steps.Count > 0 && Failure == null && DateTime.Now < deadline)
                        Steps.Dequeue()(card);
                    else
                        card.Close();
                }
                catch (Exception e)
                {
                    // Only the exception is kept and the window is closed, so the test does not
                    // hang on an open window; OpenCustomers rethrows it.
                    Failure = e;
                    card.Close();
                }
                finally
                {
                    busy = false;
                }
            }

            public void Dispose()
            {
                // Both timers are stopped before being disposed, so no tick arrives after the
                // session ends.
                dialogs.Stop();
                runner.Stop();
                dialogs.Dispose();
                runner.Dispose();
            }
        }

        #endregion

        [Fact]
        public void ListsAndSearchesCustomersByCodeNameSpecialAreaAndRouteDay()
        {
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    // Before any search the list holds all three seeded cards, in code order.
                    Assert.Equal(new[] { "C001", "C002", "C003" }, Column(Cards(f), "Code"));
                    Assert.Equal(3, List(f, "CustomerList").DataRows.Count);

                    Click(f, "lbCustomerSearchField");                       // Kodu -> Adı
                    Click(f, "lbCustomerSearchCriteria");                    // Eşittir -> Başında
                    Click(f, "lbCustomerSearchCriteria");                    // -> İçinde
                    // The lowercase text matches "Yıldız Market", so the "contains" search on
                    // names is expected to ignore case; the other two names do not contain it.
                    Get<TextBox>(f, "tbCustomerSearchText").Text = "market";
                    Click(f, "lbCustomerFind");
                    Assert.Equal(new[] { "C001" }, Column(Cards(f), "Code"));

                    // The field moves from the name to the special area and the criterion to "ends
                    // with"; both MARKET and TOPTAN MARKET end in MARKET.
                    Click(f, "lbCustomerSearchField");                       // -> Ö.Alan
                    Click(f, "lbCustomerSearchCriteria");                    // -> Sonunda
                    Get<TextBox>(f, "tbCustomerSearchText").Text = "MARKET";
                    Click(f, "lbCustomerFind");
                    Assert.Equal(new[] { "C001", "C003" }, Column(Cards(f), "Code"));

                    Click(f, "lbCustomerSearchCriteria");                    // -> Eşittir
                    // Equality on the special area matches only BÜFE.
                    Get<TextBox>(f, "tbCustomerSearchText").Text = "BÜFE";
                    Click(f, "lbCustomerFind");
                    Assert.Equal(new[] { "C002" }, Column(Cards(f), "Code"));
                    // After this find the search box is expected to be empty again.
                    Assert.Equal("", Get<TextBox>(f, "tbCustomerSearchText").Text);

                    // A text that matches nothing leaves the table empty and shows "Kayıt
                    // Bulunamadı!", the only message of this whole run.
                    Get<TextBox>(f, "tbCustomerSearchText").Text = "X";
                    Click(f, "lbCustomerFind");
                    Assert.Equal(0, Cards(f).Rows.Count);

                    Click(f, "lbCustomerSearchField");                       // -> Gün
                    // The day field replaces the text box with this combo box, and choosing an
                    // item filters at once, with no find click.
                    ComboBox days = Get<ComboBox>(f, "cbDays");
                    Assert.True(days.Visible);
                    // Index 2 is RouteDay 2, so only C002 remains; index 0 shows every card again.
                    days.SelectedIndex = 2;                                  // Salı
                    Assert.Equal(new[] { "C002" }, Column(Cards(f), "Code"));
                    days.SelectedIndex = 0;                                  // Hepsi
                    Assert.Equal(new[] { "C001", "C002", "C003" }, Column(Cards(f), "Code"));

                    // typing does not close the window; F4 does
                    f.GetType().GetMethod("frmCustomers_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, new KeyEventArgs(Keys.A) });
                    // The key handler is invoked directly, as the form's KeyUp would call it. A
                    // letter key must leave the window open.
                    Assert.True(f.Visible);
                    f.GetType().GetMethod("frmCustomers_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, new KeyEventArgs(Keys.F4) });
                    // After F4 the window is closed or hidden, so the runner finds no visible card
                    // and the session ends with no steps left.
                    Assert.True(f.IsDisposed || !f.Visible);
                });
            OpenCustomers(s);
            Assert.Equal(new[] { "Kayıt Bulunamadı!" }, s.Messages.ToArray());
        }

        [Fact]
        public void NewCardTakesTheNextCodeAndIsSavedEditedAndARepeatedCodeRefused()
        {
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    // The offered code comes from the Counter-180 setting: 7 + 1 gives M000008.
                    Click(f, "lbNew");
                    Assert.Equal("M000008", Item(f, "MasterView", "Code").Text);
                    Item(f, "MasterView", "Name").Text = "Deniz Bakkal";
                    Item(f, "MasterView", "City").Text = "İzmir";
                    Click(f, "lbMasterNext");                               // Sakla
                    // A confirmed save goes back to the list panel.
                    Assert.True(Get<Panel>(f, "plList").Visible);

                    Click(f, "lbNew");
                    // The code offered next is M000009, because the saved card advanced the
                    // counter.
                    Assert.Equal("M000009", Item(f, "MasterView", "Code").Text);
                    // Overwriting the offered code with an existing one makes the save fail after
                    // its confirmation, and the window stays on the card panel.
                    Item(f, "MasterView", "Code").Text = "C001";
                    Item(f, "MasterView", "Name").Text = "Aynı Kod";
                    Click(f, "lbMasterNext");                               // refused: the code is there
                    Assert.True(Get<Panel>(f, "plMaster").Visible);
                    Click(f, "lbSelectOperation");                          // Geri: changes dropped
                    Assert.True(Get<Panel>(f, "plList").Visible);

                    // Row 1 is C002 because the list is in code order. An existing card's code
                    // field is then disabled.
                    DoubleClickRow(f, "CustomerList", 1);                   // C002
                    Assert.Equal("C002", Item(f, "MasterView", "Code").Text);
                    Assert.False(Item(f, "MasterView", "Code").Enabled);
                    Item(f, "MasterView", "Phone1").Text = "0312 444 44 44";
                    Click(f, "lbMasterNext");
                });
            // The answers follow the order the boxes appear: confirm the save, confirm the second
            // save, OK to the duplicate-code refusal, confirm discarding the changes, confirm the
            // edit.
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);      // again, then "Girilen Cari Kod Mevcut!"
            s.Answers.Enqueue(DialogResult.OK);
            s.Answers.Enqueue(DialogResult.Yes);      // Değişiklikler İptal Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            OpenCustomers(s);

            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Girilen Cari Kod Mevcut!",
                "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            // A new card saved without a server round trip gets ID -1 locally.
            Assert.Equal("-1", Local("SELECT ID FROM Customers WHERE Code = 'M000008'"));
            Assert.Equal("Deniz Bakkal", Local("SELECT Name FROM Customers WHERE Code = 'M000008'"));
            Assert.Equal("İzmir", Local("SELECT City FROM Customers WHERE Code = 'M000008'"));
            // The refused card did not create a second C001.
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Customers WHERE Code = 'C001'"));
            Assert.Equal("0312 444 44 44", Local("SELECT Phone1 FROM Customers WHERE Code = 'C002'"));
            // Only the saved card advanced the counter; the offered M000009 was dropped and did
            // not.
            Assert.Equal("8", AppSettings.ReadSettingValue("Configuration", "Counter-180", ""));
            // Three seeded cards plus the one new card.
            Assert.Equal("4", Local("SELECT COUNT(*) FROM Customers"));
        }

        [Fact]
        public void SavingNeedsTheRightsOfSection180()
        {
            // A second user with no Access string, whose rights come only from Rules.Txt.
            Execute("INSERT INTO Users (ID, UserName, NameSurname, Password, Access) VALUES (?, ?, ?, ?, ?)", 2, "ALI", "Ali", "1", "");
            Execute("INSERT INTO UserBranchStore (ID, UserID, BranchID, StoreID, IsDefaultStore) VALUES (?, ?, ?, ?, ?)", 2, 2, 1, -1, 1);
            // rule 2 (new) granted, rule 4 (change) not: Rules.Txt as the Setup plug-in writes it
            NorteBex.TStringList rules = new NorteBex.TStringList();
            rules.Append("2-180-2=1");
            rules.Text = NorteBex.CryptoAPI.EncryptString(rules.Text, "<ENCRYPTION_KEY>");
            // Written before the login, because the restart in Login is what makes NorteBex read
            // it.
            rules.SaveToFile(Dir + "Rules.Txt");
            Login("ALI", "1");

            Session s = new Session(
                f =>
                {
                    // Editing C001 is refused with "Değiştirme Yetkiniz Yok!" before any save
                    // confirmation, as the expected messages show.
                    DoubleClickRow(f, "CustomerList", 0);
                    Item(f, "MasterView", "Name").Text = "Yıldız Market 2";
                    Click(f, "lbMasterNext");
                    Click(f, "lbSelectOperation");
                    // Creating a card is allowed, so this save is confirmed and stored.
                    Click(f, "lbNew");
                    Item(f, "MasterView", "Name").Text = "Yeni Cari";
                    Click(f, "lbMasterNext");
                });
            s.Answers.Enqueue(DialogResult.OK);       // Değiştirme Yetkiniz Yok!
            s.Answers.Enqueue(DialogResult.Yes);      // Değişiklikler İptal Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);      // Evrak Kayıt Edilecektir!
            OpenCustomers(s);
            Assert.Equal(new[] { "Değiştirme Yetkiniz Yok!", "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            // The refused edit left C001's name unchanged in the database.
            Assert.Equal("Yıldız Market", Local("SELECT Name FROM Customers WHERE ID = 1"));
            // The allowed new card took the first code from the counter.
            Assert.Equal("Yeni Cari", Local("SELECT Name FROM Customers WHERE Code = 'M000008'"));

            // without rule 2 a new card is refused too
            File.Delete(Dir + "Rules.Txt");
            // Restarted so that the deleted rules file is no longer in effect.
            Login("ALI", "1");
            s = new Session(
                f =>
                {
                    Click(f, "lbNew");
                    Click(f, "lbMasterNext");
                });
            OpenCustomers(s);
            // Without the rule the new card is refused straight away, with no save confirmation
            // before it.
            Assert.Equal(new[] { "Yeni Evrak Kayıt Yetkiniz Yok!" }, s.Messages.ToArray());
        }

        [Fact]
        public void StatementListsLocalMovementsOrTheServersWithInvoiceLines()
        {
            // This test needs the server, for the statement and for the invoice lines.
            server = StartServer(Dir, Port, ServerData);
            // Local movements: one for customer 1 and one for customer 2. C001's local statement
            // must show only the first.
            Execute("INSERT INTO CurrentDetails VALUES (?, ?, ?, ?, ?, ?)", 1, 2, new DateTime(2024, 5, 2), "FS000001 Satış Faturası", "B", 1800.0);
            Execute("INSERT INTO CurrentDetails VALUES (?, ?, ?, ?, ?, ?)", 2, 4, new DateTime(2024, 5, 15), "FS000002 Satış Faturası", "B", 612.0);
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    DoubleClickRow(f, "CustomerList", 0);                   // C001
                    Click(f, "lbDetails");                                  // Extre; "No": the local movements
                    Assert.True(Get<Panel>(f, "plReport").Visible);
                    DataTable local = (DataTable)List(f, "ReportList").DataSource;
                    Assert.Equal(new[] { "FS000001 Satış Faturası" }, Column(local, "EX_ISLEM_ACIKLAMASI"));

                    Click(f, "lbBack");
                    Click(f, "lbDetails");                                  // "Yes": from the server
                    // After the Yes answer, a start date is asked for before anything is fetched
                    // from the server.
                    Assert.True(Get<Control>(f, "dvDateInput").Visible);
                    Item(f, "dvDateInput", "DateTimeInput").Value = new DateTime(2024, 5, 1);
                    Click(f, "btnContinueSummary");
                    DataTable remote = (DataTable)List(f, "ReportList").DataSource;
                    // The server's statement for C001 holds its invoice and a cash collection,
                    // with types B and A.
                    Assert.Equal(new[] { "FS000001 Satış Faturası", "TH000001 Nakit Tahsilat" }, Column(remote, "EX_ISLEM_ACIKLAMASI"));
                    Assert.Equal(new[] { "B", "A" }, Column(remote, "EX_ISLEM_TIPI"));

                    Resco.Controls.AdvancedList.AdvancedList list = List(f, "ReportList");
                    // Clicking the invoice inserts its lines below it. Movement rows use template
                    // 2 and line rows template 3, which gives 3 rows here.
                    ClickRow(f, "ReportList", 0);                           // the invoice: its lines below it
                    Assert.Equal(3, list.DataRows.Count);
                    Assert.Equal(2, list.DataRows[0].CurrentTemplateIndex);
                    Assert.Equal(3, list.DataRows[1].CurrentTemplateIndex);
                    Assert.Equal("Eti Burçak 131 g", Convert.ToString(list.DataRows[1]["Name"]));
                    Assert.Equal(100.0, Convert.ToDouble(list.DataRows[1]["Quantity"]));
                    // The payment is row 2 because one line was inserted at row 1. Clicking it
                    // closes the invoice's lines and adds none, leaving 2 rows.
                    ClickRow(f, "ReportList", 2);                           // the payment: lines closed, none of its own
                    Assert.Equal(2, list.DataRows.Count);
                    Assert.Equal(2, list.DataRows[1].CurrentTemplateIndex);
                    // the server gone: the invoice's lines are not fetched, the list stays
                    server.Kill();
                    server.WaitForExit();
                    ClickRow(f, "ReportList", 0);
                    // The list keeps its 2 rows.
                    Assert.Equal(2, list.DataRows.Count);
                });
            s.Answers.Enqueue(DialogResult.No);
            s.Answers.Enqueue(DialogResult.Yes);
            OpenCustomers(s);
            // Only the two statement questions were recorded, so the failed line fetch after the
            // kill showed no message box.
            Assert.Equal(2, s.Messages.Count);

            // the server down: the program's message
            s = new Session(
                f =>
                {
                    DoubleClickRow(f, "CustomerList", 0);
                    Click(f, "lbDetails");
                    Click(f, "btnContinueSummary");
                });
            // This second window is opened with the server still down. The Yes goes to the
            // statement question, and the fetch then fails.
            s.Answers.Enqueue(DialogResult.Yes);
            OpenCustomers(s);
            Assert.Equal(2, s.Messages.Count);
            // The second message is the program's error text, with the WebException status
            // ConnectFailure in it.
            Assert.StartsWith("Messsage: ", s.Messages[1]);
            Assert.Contains("Status: ConnectFailure", s.Messages[1]);
        }

        [Fact]
        public void StatementPrintsEveryPageToThePrinterOrThePreview()
        {
            // Seventy local movements for customer 1, described "Fis 01" to "Fis 70", with amounts
            // of ten times the number.
            for (int i = 1; i <= 70; i++)
                Execute("INSERT INTO CurrentDetails VALUES (?, ?, ?, ?, ?, ?)", 1, 100 + i, new DateTime(2024, 5, 1).AddDays(i), "Fis " + i.ToString("00"), "B", 10.0 * i);
            Login("ADMIN", "1234");
            // The same steps for every run below: open C001, take the local statement (answered
            // No), then print.
            Action<Form> print = f =>
            {
                DoubleClickRow(f, "CustomerList", 0);
                Click(f, "lbDetails");                                      // "No": the 70 local movements
                Click(f, "lbPrint");
            };

            Session s = new Session(print);
            s.Answers.Enqueue(DialogResult.No);
            OpenCustomers(s);
            // With no printer configured, printing stops with "Tanımlanmış Yazıcı Yok!", answered
            // with the default OK.
            Assert.Equal(new[] { "Extre Internet Üzerinden Alınacaktır! Onaylıyormusunuz?", "Tanımlanmış Yazıcı Yok!" }, s.Messages.ToArray());

            // printer 1 on COM2:
            AppSettings.WriteSettingValue("Master", "cbPrinterActive1", "True");
            AppSettings.WriteSettingValue("Master", "cbPortPrefix1", "COM");
            AppSettings.WriteSettingValue("Master", "cbPrinterPort1", "1");
            s = new Session(print);
            s.Answers.Enqueue(DialogResult.No);
            s.Answers.Enqueue(DialogResult.Yes);     // Extre Yazdırılacak!
            OpenCustomers(s);
            Assert.Equal("Yazdırma İşlemi Tamamlandı!", s.Messages[s.Messages.Count - 1]);
            // Read as ISO-8859-1, so each byte the port wrote becomes one character.
            string printed = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(Dir + "COM2.prn"));
            // Splitting on the title gives two parts only when the title occurs exactly once.
            Assert.Equal(2, printed.Split(new[] { "Cari Hesap Extresi" }, StringSplitOptions.None).Length);   // the title on page 1 only
            for (int i = 1; i <= 70; i++)
                Assert.Contains("Fis " + i.ToString("00"), printed);
            // Every movement is printed in order; the first page ends after Fis 58, as the preview
            // below shows.
            Assert.True(printed.IndexOf("Fis 58") < printed.IndexOf("Fis 59"));

            // preview.txt: the pages go to the preview window
            File.Delete(Dir + "COM2.prn");
            // The file's presence, not its content, is what the assertion after the next login
            // expects to switch on preview mode.
            File.WriteAllText(Dir + "preview.txt", "");
            Login("ADMIN", "1234");
            Assert.True(NorteBexMain.isPreviewMode);
            s = new Session(print);
            s.Answers.Enqueue(DialogResult.No);
            s.Answers.Enqueue(DialogResult.Yes);
            OpenCustomers(s);
            // In preview mode nothing is written to the port file.
            Assert.False(File.Exists(Dir + "COM2.prn"));
            // The preview window stays open after the card window closes, so the first one not yet
            // disposed is taken.
            Form preview = s.Previews.Find(p => !p.IsDisposed);
            Assert.NotNull(preview);
            TextBox page = null;
            Button next = null;
            // The page text box and the "Sonraki" button are looked up among the preview window's
            // direct children.
            foreach (Control c in preview.Controls)
            {
                if (c is TextBox)
                    page = (TextBox)c;
                if (c.Text == "Sonraki")
                    next = (Button)c;
            }
            Assert.Contains("Cari Hesap Extresi", page.Text);
            Assert.Contains("Fis 58", page.Text);
            // Page 1 holds the title and movements up to Fis 58.
            Assert.DoesNotContain("Fis 59", page.Text);
            next.PerformClick();
            // The next page holds the rest, from Fis 59 to Fis 70.
            Assert.Contains("Fis 59", page.Text);
            Assert.Contains("Fis 70", page.Text);
            // Disposed here because nothing else closes the preview window.
            preview.Dispose();
        }

        [Fact]
        public void SavedNewCardIsSentAndTakesTheServersId()
        {
            server = StartServer(Dir, Port, ServerData);
            // Turns on automatic sending for section 180, so a saved card goes to the server
            // straight away.
            AppSettings.WriteSettingValue("Master", "cbAutoSync", "True");
            AppSettings.WriteSettingValue("Master", "AutoSyncSection-180", "True");
            // a document, a collection and a balance already written for the card about to be made (-1)
            Execute("INSERT INTO Operations (OperationType, DocumentNo, CustomerID) VALUES (?, ?, ?)", 70, "FS000100", -1);
            Execute("INSERT INTO CurrentMT (OperationType, DocumentNo, CustomerID) VALUES (?, ?, ?)", 150, "TH000100", -1);
            Execute("INSERT INTO Balances (CustomerID, CurrencyID, LoanTotal, CreditTotal) VALUES (?, ?, ?, ?)", -1, 1, 100.0, 0.0);
            Login("ADMIN", "1234");
            Session s = new Session(
                f =>
                {
                    Click(f, "lbNew");
                    Item(f, "MasterView", "Name").Text = "Deniz Bakkal";
                    Item(f, "MasterView", "SpecialArea1").Text = "BAKKAL";
                    Click(f, "lbMasterNext");
                });
            s.Answers.Enqueue(DialogResult.Yes);
            OpenCustomers(s);
            // The second message confirms that the card was sent.
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Cari Kart Gönderildi!" }, s.Messages.ToArray());

            // Asks the server directly, with the configured password and company name, for the
            // card by its code.
            DataTable cari = NorteBexMain.ByteWS.ExecuteDS("1234", "ORNEK", "Cari", "SELECT ID, KOD, ADI FROM CARI WHERE KOD = 'M000008'").Tables["Cari"];
            Assert.Equal(1, cari.Rows.Count);
            Assert.Equal("Deniz Bakkal", Convert.ToString(cari.Rows[0]["ADI"]));
            string id = Convert.ToString(cari.Rows[0]["ID"]);
            // The server gives the card a positive ID, which replaces -1 locally.
            Assert.True(Convert.ToInt32(id) > 0);
            Assert.Equal(id, Local("SELECT ID FROM Customers WHERE Code = 'M000008'"));
            // RecordState returns to 0 once the card has been sent.
            Assert.Equal("0", Local("SELECT RecordState FROM Customers WHERE Code = 'M000008'"));
            // The document, the collection and the balance now all carry the server's ID.
            Assert.Equal(id, Local("SELECT CustomerID FROM Operations WHERE DocumentNo = 'FS000100'"));
            Assert.Equal(id, Local("SELECT CustomerID FROM CurrentMT WHERE DocumentNo = 'TH000100'"));
            Assert.Equal(id, Local("SELECT CustomerID FROM Balances"));
        }
    }
}
