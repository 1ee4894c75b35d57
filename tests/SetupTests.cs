/*
 * Tests the Setup plug-in's form in its four modes, which show as "İletişim Ayarları" (0),
 * "Program Ayarları" (1), "Fiş Ayarları" (2) and "Yazıcı Ayarları" (3), and checks what each one
 * writes to the settings, to NorteBex's databases and to the server's copies. xUnit builds a new
 * instance for each Fact, so every test gets its own set-aside data files, server data folder,
 * port and main window, and Dispose undoes them. A test builds a User with its steps before
 * calling Open or clicking into NorteBex. The User's timers then work the form while DoAction
 * holds it modally. Open disposes the User as soon as DoAction returns, so any assertion that
 * failed inside the steps is raised from Open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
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
using Setup;
using Sync;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
    /// <summary>
    /// The Setup plug-in's four pages, each opened through Setup.SetupForm.DoAction with NorteBex's
    /// session as its menu passes it (WebServiceEnabled true, as on a device licensed for the web
    /// service; Demo mode passes false and hides the server fields). NorteBex's main window makes the
    /// databases as on a first start; the BMService stand-in runs on a free port with a fresh data
    /// folder. The form is worked as a user would: fields typed, items chosen, buttons clicked,
    /// message boxes answered.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class SetupTests : IDisposable
    {
        /// <summary>
        /// Every file a test can create or change. PutBack deletes whatever the test left under
        /// these names before it restores the saved copies, so a file missing from this list would
        /// carry over into later tests.
        /// </summary>
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat" };
        /// <summary>
        /// Ends with a separator because the helpers join the folder and the file name by plain
        /// concatenation (Dir + "Rules.Txt").
        /// </summary>
        private readonly string Dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location) + Path.DirectorySeparatorChar;
        /// <summary>
        /// A new folder name for each instance (a GUID in "N" form, 32 hex digits), so no test
        /// reads server databases another test filled; Dispose deletes it.
        /// </summary>
        private readonly string ServerData = Path.Combine(Path.GetTempPath(), "SetupTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Chosen when the instance is built. FreePort releases its listener at once, so the port
        /// is only free until someone else binds it; the server binds it later in StartServer.
        /// </summary>
        private readonly int Port = FreePort();
        /// <summary>
        /// Stays null in the tests that never call StartServer; Dispose checks this before killing
        /// it.
        /// </summary>
        private Process server;
        /// <summary>
        /// Replaced when a test restarts NorteBex, so Dispose stops whichever window is current.
        /// </summary>
        private frmMain main;

        /// <summary>
        /// The order matters: the data files are moved aside before Start, so the main window opens
        /// with none of them present.
        /// </summary>
        public SetupTests()
        {
            PutAside(Dir, DataFiles);
            Directory.CreateDirectory(ServerData);
            main = Start();
        }

        /// <summary>
        /// NorteBex is stopped and the server ended before the data files are deleted and restored,
        /// so neither program is still working on them while PutBack runs.
        /// </summary>
        public void Dispose()
        {
            Stop(main);
            if (server != null)
            {
                // Kill only when the process is still running. The wait is bounded at 5 seconds
                // and its result is not checked.
                if (!server.HasExited)
                    server.Kill();
                server.WaitForExit(5000);
            }
            // Runs even when the server was never started, because the constructor always set the
            // files aside.
            PutBack(Dir, DataFiles);
            // A leftover folder that cannot be deleted with an IOException stays in the temp
            // folder; any other exception still fails the test.
            try { Directory.Delete(ServerData, true); } catch (IOException) { }
        }

        #region helpers

        /// <summary>
        /// Works the Setup form while DoAction (or NorteBex through it) holds it open: once the form
        /// shows, runs the user's steps on it, answers the message boxes (remembering their texts)
        /// and, unless the form closed itself, closes it afterwards with "Vazgeç".
        /// </summary>
        private class User : IDisposable
        {
            /// <summary>
            /// Texts of the answered message boxes in the order they showed. The tests compare
            /// whole sequences, so both the count and the order matter.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Holds the exception from the steps, assertion failures included. Catching it keeps
            /// it from escaping a timer tick inside DoAction's modal loop; Dispose raises it
            /// afterwards.
            /// </summary>
            public Exception Failure;
            /// <summary>
            /// Run at most once, on the first tick that finds the Setup form visible.
            /// </summary>
            private readonly Action<Form> steps;
            // two timers: Mono does not fire a timer again while its Tick runs, and the steps run
            // in one (the message boxes they raise are answered from the other)
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            /// <summary>
            /// Answers message boxes on its own ticks. This lets a box raised by a button click
            /// inside the steps be closed while the steps wait in that click.
            /// </summary>
            private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
            /// <summary>
            /// A box that is still visible on the next tick after being answered is skipped here,
            /// so its text is not recorded twice.
            /// </summary>
            private readonly List<Form> answered = new List<Form>();
            /// <summary>
            /// running keeps a second Watch from starting the steps while they are under way; done
            /// switches later ticks from running the steps to cancelling.
            /// </summary>
            private bool running, done;

            /// <summary>
            /// Both timers start here and tick on the UI thread's message loop. They fire only
            /// while something pumps messages, such as DoAction's modal loop, a message box or
            /// DoEvents, so the User must be built before the form is opened.
            /// </summary>
            public User(Action<Form> steps)
            {
                this.steps = steps;
                dialogs.Interval = 50;
                dialogs.Tick += delegate { Answer(); };
                dialogs.Start();
                timer.Interval = 50;
                timer.Tick += delegate { Watch(); };
                timer.Start();
            }

            /// <summary>
            /// Answers at most one box per tick and returns after it. Boxes shown one after another
            /// are each caught by a later tick, 50 ms apart.
            /// </summary>
            private void Answer()
            {
                // The open forms are copied first, because answering a box closes it and changes
                // Application.OpenForms while it would still be enumerated.
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                foreach (Form f in forms)
                {
                    // Matched by type name. The recorded text comes from the private msgbox_text
                    // field when that field exists, and otherwise from the window title.
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && !answered.Contains(f))
                    {
                        answered.Add(f);
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        // Setting DialogResult closes a modal form, so each box is answered with
                        // OK whatever buttons it shows.
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            }

            /// <summary>
            /// When several visible Setup forms are found, the last one in OpenForms is used. When
            /// the steps close the form themselves (a save that succeeds), later ticks find none
            /// and do nothing.
            /// </summary>
            private void Watch()
            {
                Form setup = null;
                foreach (Form f in Application.OpenForms)
                    // by name: NorteBex loads Setup.dll itself (Assembly.LoadFrom), which may be another copy than the tests' one
                    if (f.GetType().FullName == "Setup.frmSetup" && f.Visible)
                        setup = f;
                if (setup == null || running)
                    return;
                if (!done)
                {
                    // Set for the whole length of the steps, including the message boxes they
                    // raise, which pump messages while they wait.
                    running = true;
                    try
                    {
                        steps(setup);
                    }
                    catch (Exception e)
                    {
                        // Caught rather than rethrown, so done is still set below and the next
                        // tick cancels the form. Without this, DoAction would keep waiting and the
                        // test would hang.
                        Failure = e;
                    }
                    running = false;
                    done = true;
                }
                else
                    Get<Button>(setup, "btnCancel").PerformClick();
            }

            /// <summary>
            /// The timers are stopped first, so no tick touches a form after DoAction has returned.
            /// The failure is wrapped with the form's label and kept as the InnerException.
            /// </summary>
            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
                dialogs.Stop();
                dialogs.Dispose();
                if (Failure != null)
                    throw new Exception("Setup formu: " + Failure.Message, Failure);
            }
        }

        /// <summary>Opens the Setup page of that mode as NorteBex's menu does and returns what DoAction returns.</summary>
        private static string Open(int mode, int userID, User user)
        {
            // The using disposes the User the moment DoAction returns. Its timers stop, and a
            // failure inside the steps is thrown from here before the result is returned.
            string result;
            using (user)
                result = new SetupForm().DoAction(mode, frmMain.ApplicationPath, frmMain.ActiveUserAccess, frmMain.DNCode, frmMain.WSVersion, frmMain.DBVersion,
                    frmMain.WinCE, frmMain.WinMobile, frmMain.TestMode, true, frmMain.BatteryProtectionEnabled, frmMain.LocalCurrencyID, frmMain.LocalCurrencySymbol,
                    userID, frmMain.DBConnection, frmMain.CFGConnection);
            // An empty string when nothing was connected or saved. Mode 0 returns "ConnectionOK"
            // after a successful save.
            return result;
        }

        /// <summary>
        /// Runs a form handler that the tests cannot trigger by focus or clicks. The method is
        /// looked up only on the form's runtime type. The reflection wrapper is removed, so an
        /// assertion or other error shows as it was thrown.
        /// </summary>
        private static void Call(object o, string name, params object[] args)
        {
            try
            {
                o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            // Lets the UI updates the handler queued take place before the next step reads the
            // form.
            Application.DoEvents();
        }

        /// <summary>
        /// A message box shown by the click is modal and blocks inside PerformClick; the User's
        /// dialogs timer answers it there.
        /// </summary>
        private static void Click(Form setup, string button)
        {
            Get<Button>(setup, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A click on one of the form's link labels ("Bağlan", "Seç").</summary>
        private static void ClickLabel(Form setup, string label)
        {
            // The handler is found by the name pattern label + "_Click" (lbTestConnection_Click)
            // and gets the label as sender.
            Call(setup, label + "_Click", Get<Control>(setup, label), EventArgs.Empty);
        }

        /// <summary>Chooses the document type of that section code in a design/numbering list.</summary>
        private static gnComboItem Choose(Form setup, string combo, int section)
        {
            // Expects the list's DataSource to be an ArrayList of gnComboItem and searches it for
            // the first item with that ItemID. If none matches, it throws with the section code
            // and "yok".
            ComboBox cb = Get<ComboBox>(setup, combo);
            ArrayList items = (ArrayList)cb.DataSource;
            for (int i = 0; i < items.Count; i++)
                if (((gnComboItem)items[i]).ItemID == section)
                {
                    // Selecting by index raises the form's selection handler, which fills the
                    // numbering or design fields for that section; DoEvents lets them update
                    // before the caller reads them.
                    cb.SelectedIndex = i;
                    Application.DoEvents();
                    return (gnComboItem)items[i];
                }
            throw new InvalidOperationException(section + " yok");
        }

        /// <summary>
        /// Ticks or clears a check box as a click does (Mono raises CheckStateChanged for a click or a
        /// CheckState change, not when only Checked is set).
        /// </summary>
        private static void Tick(CheckBox cb, bool value)
        {
            // DoEvents lets the handler's effects appear, such as tbPrinterName2 becoming enabled,
            // before the next assertion.
            cb.CheckState = value ? CheckState.Checked : CheckState.Unchecked;
            Application.DoEvents();
        }

        /// <summary>
        /// Walks the control tree depth first, each control before its children, so check boxes
        /// inside panels, group boxes and tab pages are all found in Controls order.
        /// </summary>
        private static List<CheckBox> CheckBoxes(Control parent)
        {
            List<CheckBox> list = new List<CheckBox>();
            foreach (Control c in parent.Controls)
            {
                if (c is CheckBox)
                    list.Add((CheckBox)c);
                list.AddRange(CheckBoxes(c));
            }
            return list;
        }

        /// <summary>
        /// Converts the first column of the first row returned by DB.ExecuteScalar to an int.
        /// </summary>
        private static int Count(string sql)
        {
            return Convert.ToInt32(DB.ExecuteScalar(sql));
        }

        /// <summary>A count of settings (table Config of BMConfig.sdf).</summary>
        private static int CountSettings(string where)
        {
            // Goes through frmMain.CFGConnection, the settings database, unlike Count. The
            // condition is appended as it is given.
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.CFGConnection;
                cmd.CommandText = "SELECT COUNT(*) FROM Config WHERE " + where;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Passes null as the third argument. The tests' Assert.Null checks rely on this call
        /// returning null for a key that was never written.
        /// </summary>
        private static string Setting(string section, string key)
        {
            return AppSettings.ReadSettingValue(section, key, null);
        }

        /// <summary>A table read back from one of the server's databases (the stand-in keeps them in SQLite files).</summary>
        private DataTable Server(string database, string sql)
        {
            // Opens the server's file directly, named after the database in the data folder:
            // Server("ORNEK", ...) reads ServerData/ORNEK.db3. A new connection is used for each
            // call and is closed by the using after Fill.
            DataTable t = new DataTable();
            using (SqlCeConnection c = new SqlCeConnection())
            using (SqlCeDataAdapter da = new SqlCeDataAdapter())
            {
                c.ConnectionString = "Data Source=" + Path.Combine(ServerData, database + ".db3");
                c.Open();
                da.SelectCommand = new SqlCeCommand();
                da.SelectCommand.Connection = c;
                da.SelectCommand.CommandText = sql;
                da.Fill(t);
            }
            return t;
        }

        /// <summary>What communication setup leaves for program setup: two stores of user 1, cash boxes, sellers, currencies.</summary>
        private static void Downloaded()
        {
            // Execute binds the values by position to the "?" marks, so their order must follow
            // the column list.
            Execute("INSERT INTO Stores (ID, Code, Name) VALUES (?, ?, ?)", 1, "MERKEZ", "Merkez Depo");
            Execute("INSERT INTO Stores (ID, Code, Name) VALUES (?, ?, ?)", 2, "ARAC01", "Araç 1 Deposu");
            // User 1 gets store 1 as its default store (IsDefaultStore 1) and store 2 as a further
            // store, so program setup can offer both.
            Execute("INSERT INTO UserBranchStore (ID, UserID, BranchID, StoreID, IsDefaultStore) VALUES (?, ?, ?, ?, ?)", 1, 1, 1, 1, 1);
            Execute("INSERT INTO UserBranchStore (ID, UserID, BranchID, StoreID, IsDefaultStore) VALUES (?, ?, ?, ?, ?)", 2, 1, 1, 2, 0);
            Execute("INSERT INTO Cashes (ID, Code, Name, CurrencyID) VALUES (?, ?, ?, ?)", 1, "K01", "Merkez Kasa", 1);
            Execute("INSERT INTO Cashes (ID, Code, Name, CurrencyID) VALUES (?, ?, ?, ?)", 2, "K02", "Araç 1 Kasası", 1);
            Execute("INSERT INTO Sellers (ID, NameSurname) VALUES (?, ?)", 1, "Ahmet Yılmaz");
            Execute("INSERT INTO Sellers (ID, NameSurname) VALUES (?, ?)", 2, "Mehmet Demir");
            // Currency 2 is the one the tests choose as local currency; its symbol is what
            // LocalCurrencyName is expected to hold.
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 1, "TL", "Türk Lirası");
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 2, "USD", "Amerikan Doları");
        }

        #endregion

        [Fact]
        public void CommunicationSetupDownloadsTheCompanyAndNorteBexLogsInWithItsUsersAndRules()
        {
            // Started before the form opens because "Bağlan" connects to it at once.
            server = StartServer(Dir, Port, ServerData);
            // Sits in section 11700, one of the sections counted in Parameters below, so that
            // count matches the server's only if setup does not keep this row in addition to the
            // downloaded ones.
            Execute("INSERT INTO Parameters (SectionID, ParameterText) VALUES (?, ?)", 11700, "003=9");   // left by an earlier download
            User user = new User(delegate (Form setup)
            {
                Assert.Equal("İletişim Ayarları", setup.Text);
                Assert.True(Get<TextBox>(setup, "tbWebServiceAddr").Visible);
                Get<TextBox>(setup, "tbWebServiceAddr").Text = "127.0.0.1:" + Port;
                Get<TextBox>(setup, "tbWebServicePass").Text = "1234";
                ClickLabel(setup, "lbTestConnection");              // "Bağlan"
                // Checked after the test connection, because the later test shows that a save
                // without a tested connection keeps only the folders.
                Assert.True(Get<Button>(setup, "btnSave").Enabled);
                ComboBox company = Get<ComboBox>(setup, "cbCompany");
                // Only the two companies checked below are expected from this server data.
                Assert.Equal(2, company.Items.Count);
                // FindStringExact returns -1 when no item matches, which would leave no company
                // selected.
                company.SelectedIndex = company.FindStringExact("ORNEK");
                Click(setup, "btnSave");                             // "Sakla"
            });
            // Mode 0 for the active user; "ConnectionOK" is returned only after the download and
            // save succeed.
            Assert.Equal("ConnectionOK", Open(0, frmMain.ActiveUserID, user));
            Assert.Equal(new string[] { "Bağlantı Başarılı!", "Web Service Uyumlu!" }, user.Messages.ToArray());

            // the company list, the settings and the downloaded tables
            Assert.Equal(Server("entegre", "SELECT * FROM companies").Rows.Count, Count("SELECT COUNT(*) FROM Companies"));
            // Both company codes the server offers must arrive.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Companies WHERE Code IN ('ORNEK', 'DENEME')"));
            Assert.Equal("127.0.0.1:" + Port, Setting("Configuration", "WebService"));
            Assert.Equal("1234", Setting("Configuration", "WebServicePass"));
            Assert.Equal("ORNEK", Setting("Configuration", "DBName"));
            Assert.Equal("ORNEK", Setting("Configuration", "CompanyCode"));
            // CompanyID is written as the string form of the local Companies ID of the chosen
            // code.
            Assert.Equal(Convert.ToString(DB.ExecuteScalar("SELECT ID FROM Companies WHERE Code = 'ORNEK'")), Setting("Configuration", "CompanyID"));
            Assert.Equal("\\My Documents\\", Setting("Configuration", "ImportFolder"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM DEPO").Rows.Count, Count("SELECT COUNT(*) FROM Stores"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM KASA").Rows.Count, Count("SELECT COUNT(*) FROM Cashes"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM PLASIYER").Rows.Count, Count("SELECT COUNT(*) FROM Sellers"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM DOVIZ").Rows.Count, Count("SELECT COUNT(*) FROM Currencies"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM ROTA").Rows.Count, Count("SELECT COUNT(*) FROM RouteCard"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM SUBE_DEPO_KULLANICI").Rows.Count, Count("SELECT COUNT(*) FROM UserBranchStore"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM USERS_YETKIKODU").Rows.Count, Count("SELECT COUNT(*) FROM UserAuth"));
            // Only the server's parameter rows in these five sections are expected locally, so
            // rows of any other section must not be downloaded.
            Assert.Equal(Server("ORNEK", "SELECT * FROM PARAMETRE WHERE BOLUMID IN (10000, 11000, 11200, 11700, 12700)").Rows.Count, Count("SELECT COUNT(*) FROM Parameters"));
            Assert.Equal(Server("ORNEK", "SELECT * FROM GRUP WHERE TIP IN (10, 11, 100, 101, 102, 103, 104, 105, 106, 107, 700, 701, 702, 703, 704, 705, 706, 707)").Rows.Count, Count("SELECT COUNT(*) FROM Lookups"));
            // The password comes from the server's user data.
            Assert.Equal("1111", Convert.ToString(DB.ExecuteScalar("SELECT Password FROM Users WHERE UserName = 'SATIS1'")));
            Assert.True(File.Exists(Dir + "Rules.Txt"));

            // NorteBex, started again, offers the downloaded users; SATIS1 logs in, is asked for the
            // program settings (NorteBex opens program setup) and then works under the rules Setup wrote.
            Stop(main);
            // A new main window reads the downloaded databases again. main is replaced so that
            // Dispose stops this window and not the closed one.
            main = Start();
            Resco.Controls.DetailView.DetailView login = Get<Resco.Controls.DetailView.DetailView>(main, "dvUserLogin");
            Assert.True(login.Visible);
            // The user combo on the login view is bound to an ArrayList of MobileUser.
            ArrayList users = (ArrayList)((Resco.Controls.DetailView.ItemComboBox)login.Items["UserName"]).DataSource;
            // Both the users and their order are checked.
            Assert.Equal(new string[] { "ADMIN", "SATIS1" }, users.ToArray().Select(u => ((MobileUser)u).UserName).ToArray());
            // Opened by NorteBex itself after login and not through Open, so this User is disposed
            // by the using below instead.
            User programSetup = new User(delegate (Form setup)
            {
                Assert.Equal("Program Ayarları", setup.Text);
                Get<ComboBox>(setup, "cbDefaultStore").SelectedValue = Convert.ToInt32(DB.ExecuteScalar("SELECT ID FROM Stores WHERE Code = 'ARAC01'"));
                Get<ComboBox>(setup, "cbDefaultSeller").SelectedIndex = 0;
                Click(setup, "btnSave");
            });
            // The timers work the reminder box and the program setup form while they block inside
            // the login click; leaving the block stops them and raises any failure.
            using (programSetup)
            {
                login.Items["UserName"].Text = "SATIS1";
                login.Items["UserPassword"].Text = "1111";
                Get<Button>(main, "btnLogin").PerformClick();
                Application.DoEvents();
            }
            Assert.Equal(new string[] { "Giriş Yapılan Kullanıcı İçin Program Ayarlarını Yapınız!" }, programSetup.Messages.ToArray());
            Assert.False(main.IsDisposed);
            // The downloaded ID of SATIS1 becomes the active user.
            Assert.Equal(2, frmMain.ActiveUserID);
            foreach (DataRow rule in Server("ORNEK", "SELECT * FROM YETKI").Rows)
            {
                // Each rule row yields keys like "2-30-1" for USERID 2 and BOLUMID 30. Suffix 1 is
                // compared with GORME and suffix 7 with SIFRE.
                string name = Convert.ToString(rule["USERID"]) + "-" + Convert.ToString(rule["BOLUMID"]) + "-";
                Assert.Equal(Convert.ToString(rule["GORME"]), frmMain.RulesList.Values(name + "1"));
                Assert.Equal(Convert.ToString(rule["SIFRE"]), frmMain.RulesList.Values(name + "7"));
                // CheckSection is checked only for user 2, the user now logged in.
                if (Convert.ToInt32(rule["USERID"]) == 2)
                    Assert.Equal(Convert.ToString(rule["GORME"]) == "1", frmMain.CheckSection(Convert.ToInt32(rule["BOLUMID"]), 1));
            }
        }

        [Fact]
        public void CommunicationSetupRefusesAnEmptyPasswordAWrongOneAndAnUnreachableServer()
        {
            server = StartServer(Dir, Port, ServerData);
            // Nothing listens on this port once FreePort has released it, so a connection to it
            // fails.
            int closedPort = FreePort();
            User empty = new User(delegate (Form setup)
            {
                Get<TextBox>(setup, "tbWebServiceAddr").Text = "127.0.0.1:" + Port;
                Get<TextBox>(setup, "tbWebServicePass").Text = "";
                ClickLabel(setup, "lbTestConnection");
                Click(setup, "btnSave");
                Get<TextBox>(setup, "tbWebServiceAddr").Text = "";
                Get<TextBox>(setup, "tbWebServicePass").Text = "1234";
                ClickLabel(setup, "lbTestConnection");
                Click(setup, "btnSave");
            });
            // Neither attempt saves, so DoAction returns an empty string.
            Assert.Equal("", Open(0, frmMain.ActiveUserID, empty));
            // Four boxes: the empty password and the empty address are each refused once at
            // "Bağlan" and once at "Sakla".
            Assert.Equal(Enumerable.Repeat("Servis Adresini Giriniz!", 4).ToArray(), empty.Messages.ToArray());

            User unreachable = new User(delegate (Form setup)
            {
                Get<TextBox>(setup, "tbWebServiceAddr").Text = "127.0.0.1:" + closedPort;
                Get<TextBox>(setup, "tbWebServicePass").Text = "1234";
                ClickLabel(setup, "lbTestConnection");
                // A failed connection keeps the form open, so the steps can go on.
                Assert.True(setup.Visible);
                Get<TextBox>(setup, "tbWebServiceAddr").Text = "127.0.0.1:" + Port;
                Get<TextBox>(setup, "tbWebServicePass").Text = "9999";
                ClickLabel(setup, "lbTestConnection");
                Click(setup, "btnSave");                             // no tested connection: only the folders are kept
            });
            Assert.Equal("", Open(0, frmMain.ActiveUserID, unreachable));
            // Two boxes come from the closed port and two from the wrong password; the checks
            // below show each one.
            Assert.Equal(4, unreachable.Messages.Count);
            Assert.StartsWith("Messsage: ", unreachable.Messages[0]);          // the connection error, as the program words it
            Assert.Equal("Bağlantı Kurulamadı! BMHost.Exe'nin çalıştığından emin olun!", unreachable.Messages[1]);
            Assert.Equal("Hatalı Şifre!", unreachable.Messages[2]);             // the program says this too when no table came back
            Assert.Equal("Hatalı Şifre!", unreachable.Messages[3]);             // the wrong password
            // Written even though no connection was tested, while the web service address below is
            // not.
            Assert.Equal("\\My Documents\\", Setting("Configuration", "ExportFolder"));
            Assert.Null(Setting("Configuration", "WebService"));
            // No users are downloaded, so none are in NorteBex's database.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Users"));
            Assert.False(File.Exists(Dir + "Rules.Txt"));
        }

        /// <summary>
        /// Downloaded runs first because program setup offers only the user's stores, cash boxes,
        /// sellers and currencies.
        /// </summary>
        [Fact]
        public void ProgramSetupSavesTheDefaultsAndTheDocumentNumberingAndShowsThemAgain()
        {
            Downloaded();
            User user = new User(delegate (Form setup)
            {
                Assert.Equal("Program Ayarları", setup.Text);
                // Opens with cash box 1 selected even though no default cash box was stored.
                Assert.Equal(1, Get<ComboBox>(setup, "cbDefaultCash").SelectedValue);            // cash box 1 unless set
                Get<ComboBox>(setup, "cbDefaultStore").SelectedValue = 2;
                // Choosing a default store also sets the return store, so the return store is
                // chosen only after it.
                Assert.Equal(2, Get<ComboBox>(setup, "cbReturnStore").SelectedValue);            // follows the default store
                Get<ComboBox>(setup, "cbReturnStore").SelectedValue = 1;
                Get<ComboBox>(setup, "cbDefaultCash").SelectedValue = 2;
                Get<ComboBox>(setup, "cbDefaultSeller").SelectedValue = 2;
                Get<ComboBox>(setup, "cbLocalCurrency").SelectedValue = 2;

                // the numbering of "Araç İade" (30): prefix, length, counter, padding, and the preview
                Choose(setup, "cbParts", 30);
                // The default prefix is built from "MİAD", frmMain.DNCode and a dash.
                Assert.Equal("MİAD" + frmMain.DNCode + "-", Get<TextBox>(setup, "tbFirstCode").Text);
                Assert.Equal("MİAD" + frmMain.DNCode + "-000000", Get<Label>(setup, "lbPreview").Text);
                Get<TextBox>(setup, "tbFirstCode").Text = "AI-";
                // Validating is called directly because the steps never move focus out of the box.
                Call(setup, "tbFirstCode_Validating", Get<TextBox>(setup, "tbFirstCode"), new CancelEventArgs());
                Get<NumericUpDown>(setup, "ntbTotalLength").Value = 10;
                Get<TextBox>(setup, "ntbCounter").Text = "5";
                // The 3-character prefix plus the counter padded with zeros to the total length of
                // 10: "AI-" + "0000005".
                Assert.Equal("AI-0000005", Get<Label>(setup, "lbPreview").Text);
                Tick(Get<CheckBox>(setup, "cbPadToRight"), false);
                // Without padding, the counter follows the prefix as it is: "AI-5".
                Assert.Equal("AI-5", Get<Label>(setup, "lbPreview").Text);
                Tick(Get<CheckBox>(setup, "cbPadToRight"), true);
                Click(setup, "btnSave");
            });
            // Mode 1 for user 1. An empty string is returned here even after a successful save.
            Assert.Equal("", Open(1, 1, user));
            Assert.Empty(user.Messages);

            Assert.Equal("2", Setting("Configuration", "DefaultStoreID"));
            Assert.Equal("Araç 1 Deposu", Setting("Configuration", "DefaultStoreName"));
            Assert.Equal("1", Setting("Configuration", "ReturnStoreID"));
            Assert.Equal("2", Setting("Configuration", "DefaultCashID"));
            Assert.Equal("Araç 1 Kasası", Setting("Configuration", "DefaultCashName"));
            Assert.Equal("2", Setting("Configuration", "DefaultSellerID"));
            Assert.Equal("Mehmet Demir", Setting("Configuration", "DefaultSellerName"));
            Assert.Equal("2", Setting("Configuration", "LocalCurrencyID"));
            Assert.Equal("USD", Setting("Configuration", "LocalCurrencyName"));
            // Numbering settings are stored per section under names like "FirstCode-30".
            Assert.Equal("AI-", Setting("Configuration", "FirstCode-30"));
            Assert.Equal("10", Setting("Configuration", "TotalLength-30"));
            Assert.Equal("5", Setting("Configuration", "Counter-30"));
            Assert.Equal("1", Setting("Configuration", "PadToRight-30"));
            // Section 180 was never opened, yet its default numbering was saved too.
            Assert.Equal("CARİ" + frmMain.DNCode + "-", Setting("Configuration", "FirstCode-180"));
            Assert.Equal("14", Setting("Configuration", "TotalLength-180"));
            // 20 counters are written, one for each section in the numbering list.
            Assert.Equal(20, CountSettings("SectionKey LIKE 'Counter-%'"));   // read from the settings database
            // The next number goes on from the saved counter 5 to 6, with the same padding.
            Assert.Equal("AI-0000006", DocumentNumbering.GetLatesDocumentNumber(30));           // the documents go on from the counter

            // Reopening shows that every saved value is read back into the form.
            user = new User(delegate (Form setup)
            {
                Assert.Equal(2, Get<ComboBox>(setup, "cbDefaultStore").SelectedValue);
                Assert.Equal(1, Get<ComboBox>(setup, "cbReturnStore").SelectedValue);
                Assert.Equal(2, Get<ComboBox>(setup, "cbDefaultCash").SelectedValue);
                Assert.Equal("Mehmet Demir", Get<ComboBox>(setup, "cbDefaultSeller").Text);
                Choose(setup, "cbParts", 30);
                Assert.Equal("AI-", Get<TextBox>(setup, "tbFirstCode").Text);
                // The preview shows the stored counter 5, not the next number.
                Assert.Equal("AI-0000005", Get<Label>(setup, "lbPreview").Text);
                // emptied boxes are left without harm; a prefix longer than the length takes no zeros
                Get<TextBox>(setup, "ntbCounter").Text = "";
                // Validating an empty counter and the length box must neither throw nor leave a
                // message box.
                Call(setup, "ntbCounter_Validating", Get<TextBox>(setup, "ntbCounter"), new CancelEventArgs());
                Call(setup, "ntbTotalLength_Validating", Get<NumericUpDown>(setup, "ntbTotalLength"), new CancelEventArgs());
                Get<TextBox>(setup, "ntbCounter").Text = "5";
                // 12 characters, already longer than the total length of 10, so no zeros are
                // added: "ARACIADE-30-" + "5".
                Get<TextBox>(setup, "tbFirstCode").Text = "ARACIADE-30-";
                Call(setup, "tbFirstCode_Validating", Get<TextBox>(setup, "tbFirstCode"), new CancelEventArgs());
                Assert.Equal("ARACIADE-30-5", Get<Label>(setup, "lbPreview").Text);
                Get<ComboBox>(setup, "cbLocalCurrency").SelectedValue = 2;
                Click(setup, "btnSave");
            });
            Assert.Equal("", Open(1, 1, user));
            Assert.Empty(user.Messages);
            // The counter is still 5 after it was emptied and typed again, so the next number ends
            // in 6.
            Assert.Equal("ARACIADE-30-6", DocumentNumbering.GetLatesDocumentNumber(30));
        }

        [Fact]
        public void ProgramSetupRefusesToSaveWithoutDefaults()
        {
            // No Downloaded here, so every default list is empty.
            User user = new User(delegate (Form setup)
            {
                Click(setup, "btnSave");
                Assert.True(setup.Visible);
            });
            // Each refusal is answered and the form stays open; the User cancels it afterwards, so
            // DoAction returns an empty string.
            Assert.Equal("", Open(1, 1, user));
            // A single save raises all four boxes, one after another, in this order.
            Assert.Equal(new string[] { "Varsayılan Plasiyer Seçilmemiş!", "Varsayılan Kasa Seçilmemiş!", "Varsayılan Depo Seçilmemiş!", "Yerel Para Birimi Seçilmemiş!" }, user.Messages.ToArray());
            Assert.Null(Setting("Configuration", "DefaultStoreID"));

            // a stored store that matches none of the user's stores shows no store; saving so is refused too
            Downloaded();
            // ID 7 matches none of user 1's stores from Downloaded.
            AppSettings.WriteSettingValue("Configuration", "DefaultStoreID", "7");
            user = new User(delegate (Form setup)
            {
                // The cash box needs no choice because cash box 1 is preselected.
                Get<ComboBox>(setup, "cbDefaultSeller").SelectedValue = 1;
                Get<ComboBox>(setup, "cbLocalCurrency").SelectedValue = 1;
                Click(setup, "btnSave");
                Assert.True(setup.Visible);
            });
            Assert.Equal("", Open(1, 1, user));
            Assert.Equal(new string[] { "Varsayılan Depo Seçilmemiş!" }, user.Messages.ToArray());
            // The refused save leaves the stored value as it was.
            Assert.Equal("7", Setting("Configuration", "DefaultStoreID"));
        }

        [Fact]
        public void DocumentSetupKeepsEveryOptionUnderItsControlsNameAndRefusesCurrencyWithDetailArea()
        {
            Dictionary<string, bool> saved = new Dictionary<string, bool>();
            Dictionary<string, bool> sections = new Dictionary<string, bool>();
            User user = new User(delegate (Form setup)
            {
                // Mode 2 for user 1.
                Assert.Equal("Fiş Ayarları", setup.Text);
                Assert.True(Get<CheckBox>(setup, "cbJoinSameRows").Checked);                  // the defaults of a new device
                Assert.False(Get<CheckBox>(setup, "cbUseCurrency").Checked);
                Assert.Equal("Ö.A.", Get<TextBox>(setup, "tbUseDetailSA").Text);
                Assert.Equal(2, Get<NumericUpDown>(setup, "ntbPriceDigitCount").Value);

                // Currency and the detail special area together are refused at save.
                Tick(Get<CheckBox>(setup, "cbUseCurrency"), true);
                Tick(Get<CheckBox>(setup, "cbUseDetailSA"), true);
                Click(setup, "btnSave");
                Assert.True(setup.Visible);
                // Nothing is written on a refused save.
                Assert.Null(Setting("Master", "cbUseCurrency"));

                // Currency is turned off so the next save passes. Every other check box on the
                // page is flipped, so each saved value differs from its default.
                Tick(Get<CheckBox>(setup, "cbUseCurrency"), false);
                foreach (CheckBox cb in CheckBoxes(Get<Panel>(setup, "plConfigurationPage3")))
                    if (cb.Name != "cbUseCurrency" && cb.Name != "cbUseDetailSA")
                        Tick(cb, !cb.Checked);
                // Sections whose tag is a multiple of 20 are checked: tag 20 and 40 are checked,
                // tag 30 is not.
                foreach (ListViewItem it in Get<ListView>(setup, "AutoSyncSections").Items)
                    it.Checked = Convert.ToInt32(it.Tag) % 20 == 0;
                Get<TextBox>(setup, "tbUseDetailSA").Text = "Not";
                Get<NumericUpDown>(setup, "ntbPriceDigitCount").Value = 4;
                Get<NumericUpDown>(setup, "nbtbNumberOfDaysForEdit").Value = 7;
                Get<NumericUpDown>(setup, "neGPSSendInterval").Value = 45;
                // discount rate 1, typed in the box that shows beside its check box
                Get<TabControl>(setup, "tbSectionConfig").SelectedTab = Get<TabPage>(setup, "tbAuthority");
                CheckBox dr1 = Get<CheckBox>(setup, "cbCanChangeDR1");
                // The got-focus handler shows tbDiscountRate beside the check box for DR1.
                Call(setup, "cbCanChangeDR1_GotFocus", dr1, EventArgs.Empty);
                Assert.True(Get<Control>(setup, "tbDiscountRate").Visible);
                // The lost-focus handler named for DR5 is called with DR1's check box as sender.
                Call(setup, "cbCanChangeDR5_LostFocus", dr1, EventArgs.Empty);
                Get<Control>(setup, "tbDiscountRate").Text = "15";
                // The typed rate is taken on lost focus and saved as DR1.
                Call(setup, "tbDiscountRate_LostFocus", Get<Control>(setup, "tbDiscountRate"), EventArgs.Empty);

                // Captured after every change, including those the handlers make, for the
                // comparisons after the save.
                foreach (CheckBox cb in CheckBoxes(Get<Panel>(setup, "plConfigurationPage3")))
                    saved[cb.Name] = cb.Checked;
                foreach (ListViewItem it in Get<ListView>(setup, "AutoSyncSections").Items)
                    sections[Convert.ToString(it.Tag)] = it.Checked;
                Click(setup, "btnSave");
            });
            // The first save is refused and the second succeeds, so one message is recorded.
            Assert.Equal("", Open(2, 1, user));
            Assert.Equal(new string[] { "Satırda Döviz vs Özel Alan aynı anda kullanılamaz!" }, user.Messages.ToArray());

            // 48 check boxes on the page, each saved under its own control name.
            Assert.Equal(48, saved.Count);
            foreach (KeyValuePair<string, bool> cb in saved)
                Assert.Equal(cb.Key + "=" + cb.Value, cb.Key + "=" + Setting("Master", cb.Key));
            // 19 auto-sync sections, each saved as "AutoSyncSection-" plus its tag.
            Assert.Equal(19, sections.Count);
            foreach (KeyValuePair<string, bool> section in sections)
                Assert.Equal(Convert.ToString(section.Value), Setting("Master", "AutoSyncSection-" + section.Key));
            Assert.Equal("Not", Setting("Master", "tbUseDetailSA"));
            Assert.Equal("4", Setting("Master", "ntbPriceDigitCount"));
            Assert.Equal("7", Setting("Master", "nbtbNumberOfDaysForEdit"));
            Assert.Equal("45", Setting("Master", "neGPSSendInterval"));
            Assert.Equal("15", Setting("Master", "DR1"));
            // DR2 was never typed and keeps "100".
            Assert.Equal("100", Setting("Master", "DR2"));

            user = new User(delegate (Form setup)
            {
                foreach (CheckBox cb in CheckBoxes(Get<Panel>(setup, "plConfigurationPage3")))
                    Assert.Equal(cb.Name + "=" + saved[cb.Name], cb.Name + "=" + cb.Checked);
                foreach (ListViewItem it in Get<ListView>(setup, "AutoSyncSections").Items)
                    Assert.Equal(sections[Convert.ToString(it.Tag)], it.Checked);
                Assert.Equal("Not", Get<TextBox>(setup, "tbUseDetailSA").Text);
                Assert.Equal(4, Get<NumericUpDown>(setup, "ntbPriceDigitCount").Value);
                Assert.Equal(45, Get<NumericUpDown>(setup, "neGPSSendInterval").Value);
                // DR1 is read from the form's field of that name, not from a control.
                Assert.Equal("15", Get<string>(setup, "DR1"));
            });
            Assert.Equal("", Open(2, 1, user));
        }

        [Fact]
        public void PrinterSetupSavesPrintersOptionsAndDesignsAndResetsDontAskAgain()
        {
            // Set to True beforehand, so the reset below must turn it back to False.
            AppSettings.WriteSettingValue("Print", "DontAskAgain-70", "True");
            User user = null;
            user = new User(delegate (Form setup)
            {
                Assert.Equal("Yazıcı Ayarları", setup.Text);
                // The values a new device starts with.
                Assert.Equal("Varsayılan - 1", Get<TextBox>(setup, "tbPrinterName1").Text);
                Assert.Equal("COM2", Get<ComboBox>(setup, "cbPrinterPort1").Text);
                Assert.False(Get<TextBox>(setup, "tbPrinterName2").Enabled);               // printer 2 is off

                Get<TextBox>(setup, "tbPrinterName1").Text = "Fatura Yazıcısı";
                Get<NumericUpDown>(setup, "ntTreshold1").Value = 12;
                // The index is stored, not the text: index 3 is saved as "3" and shows as "COM4"
                // on reopening.
                Get<ComboBox>(setup, "cbPrinterPort1").SelectedIndex = 3;
                Tick(Get<CheckBox>(setup, "cbPrinterActive2"), true);
                Assert.True(Get<TextBox>(setup, "tbPrinterName2").Enabled);
                // Index 1 of the prefix list is BSP. It changes the port texts, so index 4 reads
                // "BSP5".
                Get<ComboBox>(setup, "cbPortPrefix2").SelectedIndex = 1;                     // BSP
                Get<ComboBox>(setup, "cbPrinterPort2").SelectedIndex = 4;
                Assert.Equal("BSP5", Get<ComboBox>(setup, "cbPrinterPort2").Text);
                Get<TextBox>(setup, "tbPrinterName2").Text = "Etiket";
                Tick(Get<CheckBox>(setup, "cbCalculateQuantities"), true);
                Tick(Get<CheckBox>(setup, "cbPrintDetails"), true);
                Get<ComboBox>(setup, "cbPrintGrouped").SelectedIndex = 1;
                Get<TextBox>(setup, "tbPrinterInitString").Text = "27,64";
                // Resets every "DontAskAgain" setting at save. As the reopening checks, the check
                // box itself is not kept ticked.
                Tick(Get<CheckBox>(setup, "cbResetPrinterDefaults"), true);

                // the design of "Alış Faturası" (60)
                Choose(setup, "cbPrinterParts", 60);
                Assert.Equal(frmMain.ApplicationPath + "fatura.xml", Get<TextBox>(setup, "tbPrinterFN").Text);
                Click(setup, "btnSave");
            });
            // Mode 3 for user 1.
            Assert.Equal("", Open(3, 1, user));
            Assert.Empty(user.Messages);

            Assert.Equal("Fatura Yazıcısı", Setting("Master", "tbPrinterName1"));
            Assert.Equal("12", Setting("Master", "ntTreshold1"));
            Assert.Equal("3", Setting("Master", "cbPrinterPort1"));
            Assert.Equal("True", Setting("Master", "cbPrinterActive1"));
            Assert.Equal("True", Setting("Master", "cbPrinterActive2"));
            Assert.Equal("BSP", Setting("Master", "cbPortPrefix2"));
            Assert.Equal("4", Setting("Master", "cbPrinterPort2"));
            Assert.Equal("Etiket", Setting("Master", "tbPrinterName2"));
            // Stored under "CalculateQuantities", without the control name's "cb" prefix, unlike
            // the other options.
            Assert.Equal("True", Setting("Master", "CalculateQuantities"));
            Assert.Equal("True", Setting("Master", "cbPrintDetails"));
            // Written at save although the steps never touched it.
            Assert.Equal("False", Setting("Master", "cbPrintByNetwork"));
            Assert.Equal("1", Setting("Master", "cbPrintGrouped"));
            Assert.Equal("27,64", Setting("Master", "tbPrinterInitString"));
            Assert.Equal(frmMain.ApplicationPath + "fatura.xml", Setting("Configuration", "PrintDesignFN-60"));
            // Section 70 is saved with the same design file as section 60.
            Assert.Equal(frmMain.ApplicationPath + "fatura.xml", Setting("Configuration", "PrintDesignFN-70"));
            Assert.Equal(frmMain.ApplicationPath + "tahsilat.xml", Setting("Configuration", "PrintDesignFN-160"));
            Assert.Equal("", Setting("Configuration", "PrintDesignFN-10"));
            // 22 design settings are written, section 10's empty one included.
            Assert.Equal(22, CountSettings("SectionKey LIKE 'PrintDesignFN-%'"));
            Assert.Equal("False", Setting("Print", "DontAskAgain-70"));
            // The reset writes 24 "DontAskAgain" settings, all False.
            Assert.Equal(24, CountSettings("Section = 'Print' AND SectionKey LIKE 'DontAskAgain-%' AND SectionValue = 'False'"));

            user = new User(delegate (Form setup)
            {
                Assert.Equal("Fatura Yazıcısı", Get<TextBox>(setup, "tbPrinterName1").Text);
                Assert.Equal(12, Get<NumericUpDown>(setup, "ntTreshold1").Value);
                // The stored index 3 is shown as its text.
                Assert.Equal("COM4", Get<ComboBox>(setup, "cbPrinterPort1").Text);
                Assert.Equal("BSP", Get<ComboBox>(setup, "cbPortPrefix2").Text);
                Assert.Equal("BSP5", Get<ComboBox>(setup, "cbPrinterPort2").Text);
                Assert.True(Get<TextBox>(setup, "tbPrinterName2").Enabled);
                Assert.True(Get<CheckBox>(setup, "cbCalculateQuantities").Checked);
                Assert.Equal(1, Get<ComboBox>(setup, "cbPrintGrouped").SelectedIndex);
                // Comes back unticked even though the last save ticked it.
                Assert.False(Get<CheckBox>(setup, "cbResetPrinterDefaults").Checked);
                Choose(setup, "cbPrinterParts", 60);
                Assert.Equal(frmMain.ApplicationPath + "fatura.xml", Get<TextBox>(setup, "tbPrinterFN").Text);
            });
            Assert.Equal("", Open(3, 1, user));
        }
    }
}
