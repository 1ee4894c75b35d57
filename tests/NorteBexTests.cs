/*
 * Drives NorteBex's main window through whole user tasks. A test usually starts frmMain, seeds the
 * database, settings or Rules.Txt, then stops and restarts it so that startup reads the seeded
 * data. It then works the shortcut bar, buttons and detail views through reflection. The
 * constructor moves the real data files aside, and Dispose stops every started window, kills the
 * licence server and moves the files back, so each test begins without data files. Dialogs answers
 * message boxes and closes modal windows on a timer, recording them, while tests that need a
 * server run one under mono on a free loopback port.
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
using System.Threading;
using System.Windows.Forms;
using NorteBex;
using Sync;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
    /// <summary>
    /// The jobs of NorteBex.exe's main window, driven through frmMain as Main builds it
    /// (new frmMain(), shown), with the program's own data files in the program folder. The data
    /// files that were there are put aside for the test and back afterwards.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class NorteBexTests : IDisposable
    {
        /// <summary>
        /// Every file the program creates or reads in its folder; a file left off this list would
        /// carry over between tests and overwrite the real one.
        /// </summary>
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat" };
        /// <summary>
        /// The program folder with a trailing separator, because the helpers build paths by plain
        /// concatenation.
        /// </summary>
        private readonly string Dir = Path.GetDirectoryName(typeof(frmMain).Assembly.Location) + Path.DirectorySeparatorChar;
        /// <summary>
        /// Every window this class's Start opened, so that Dispose can stop any a test left
        /// running; Stop skips those already disposed.
        /// </summary>
        private readonly List<frmMain> started = new List<frmMain>();
        /// <summary>
        /// Set only by the licence test; Dispose kills the process if it is still running.
        /// </summary>
        private Process licenseServer;

        public NorteBexTests()
        {
            PutAside(Dir, DataFiles);
        }

        public void Dispose()
        {
            foreach (frmMain frm in started)
                Stop(frm);
            if (licenseServer != null && !licenseServer.HasExited)
                licenseServer.Kill();
            // Files are restored only after the windows are stopped and the server is killed.
            PutBack(Dir, DataFiles);
        }

        #region helpers

        /// <summary>
        /// Answers the message boxes and closes the document windows that the program opens
        /// modally, and remembers what they said or were.
        /// </summary>
        private class Dialogs : IDisposable
        {
            /// <summary>
            /// Message box texts in the order they appeared.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            public readonly List<Form> Opened = new List<Form>();
            /// <summary>
            /// One answer is used up per message box; when the queue is empty the box gets OK.
            /// </summary>
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, also inside a modal loop, so it can
            /// act while the program waits in ShowDialog.
            /// </summary>
            private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

            public Dialogs()
            {
                timer.Interval = 50;
                timer.Tick += delegate { Watch(); };
                timer.Start();
            }

            private void Watch()
            {
                // A copy is taken first because closing a form changes Application.OpenForms while
                // it is being walked.
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                foreach (Form f in forms)
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The text is read from the internal message box form's private field; if
                        // that field is missing, the window title is recorded instead.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        // Setting DialogResult ends the box's modal loop with that answer.
                        f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    }
                    else if (f.Modal && f.Visible && !(f is frmMain))
                    {
                        Opened.Add(f);
                        f.Close();
                    }
                }
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Unlike Helpers.Start, this adds the window to started so that Dispose stops it.
        /// </summary>
        private frmMain Start()
        {
            frmMain frm = new frmMain();
            started.Add(frm);
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private static object Call(object o, string name, params object[] args)
        {
            try
            {
                // Looks up an instance method of any access by name and calls it; the name must
                // match exactly one method.
                return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets the program's own error reach the test
                // instead of the reflection wrapper.
                throw e.InnerException;
            }
        }

        private static Resco.Controls.OutlookControls.OutlookShortcutBar Bar(frmMain frm)
        {
            return Get<Resco.Controls.OutlookControls.OutlookShortcutBar>(frm, "MainBar");
        }

        private static Resco.Controls.DetailView.DetailView View(frmMain frm, string name)
        {
            return Get<Resco.Controls.DetailView.DetailView>(frm, name);
        }

        private static void Click(frmMain frm, string button)
        {
            // PerformClick raises the Click event as a tap would, and DoEvents runs whatever that
            // triggers.
            Get<Button>(frm, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A click on the shortcut of that name, wherever it is in the bar (enabled, as a user can click only those).</summary>
        private static void Enter(frmMain frm, string shortcut)
        {
            Resco.Controls.OutlookControls.OutlookShortcutBar bar = Bar(frm);
            // Searches groups 0 to 2 and acts on the first shortcut with that name.
            for (int g = 0; g < 3; g++)
                for (int s = 0; s < bar.Groups[g].Shortcuts.Count; s++)
                    if (bar.Groups[g].Shortcuts[s].Name == shortcut)
                    {
                        Assert.True(bar.Enabled && bar.Groups[g].Shortcuts[s].Enabled, shortcut + " kapalı");
                        // Calls the bar's handler directly with the group and shortcut index, the
                        // same path a tap takes.
                        Call(frm, "MainBar_ShortcutEntered", bar, new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(g, s));
                        Application.DoEvents();
                        return;
                    }
            throw new InvalidOperationException(shortcut + " yok");
        }

        private static int CountShortcuts(frmMain frm, int group, string name)
        {
            int n = 0;
            Resco.Controls.OutlookControls.ShortcutList list = Bar(frm).Groups[group].Shortcuts;
            for (int i = 0; i < list.Count; i++)
                if (name == null || list[i].Name == name)
                    n++;
            return n;
        }

        /// <summary>A user (password kept upper case, as the login compares it) allowed on the default store -1.</summary>
        private static void AddUser(int id, string name, string password)
        {
            Execute("INSERT INTO Users (ID, UserName, NameSurname, Password, Access) VALUES (?, ?, ?, ?, ?)", id, name, name, password, "");
            // The same id serves as the user row's ID and as this row's ID and UserID; branch 1,
            // store -1, marked as the default store.
            Execute("INSERT INTO UserBranchStore (ID, UserID, BranchID, StoreID, IsDefaultStore) VALUES (?, ?, ?, ?, ?)", id, id, 1, -1, 1);
        }

        /// <summary>Rules.Txt as the Setup plug-in writes it: "uid-section-rule=value" lines, encrypted.</summary>
        private void WriteRules(params string[] lines)
        {
            TStringList sl = new TStringList();
            sl.NameValueSeparator = '=';
            foreach (string line in lines)
                sl.Append(line);
            // The whole joined text is encrypted as one string before saving, so no plain line is
            // written.
            sl.Text = CryptoAPI.EncryptString(sl.Text, "<ENCRYPTION_KEY>");
            sl.SaveToFile(Dir + "Rules.Txt");
        }

        private static void Login(frmMain frm, string user, string password)
        {
            Resco.Controls.DetailView.DetailView login = View(frm, "dvUserLogin");
            login.Items["UserName"].Text = user;
            login.Items["UserPassword"].Text = password;
            Click(frm, "btnLogin");
        }

        private static void TypeCode(frmMain frm, string code)
        {
            View(frm, "dvCodeInput").Items["Code"].Text = code;
            Click(frm, "btnContinueLicense");
        }

        #endregion

        [Fact]
        public void FirstStartCreatesTheDatabasesAndOpensInDemoModeOnTheSettings()
        {
            frmMain frm = Start();

            // Startup's adapter check would have closed the window; seeing it still open means the
            // check passed.
            Assert.False(frm.IsDisposed);                 // the adapter check passed
            Assert.True(File.Exists(Dir + "NorteBex.sdf"));
            Assert.True(File.Exists(Dir + "BMConfig.sdf"));
            // Each of these tables must exist and be empty after a first start.
            foreach (string table in new string[] { "Products", "GroupedProducts", "Units", "Barcodes", "CodeFormats", "DiscountGroup", "DiscountProduct", "Prices", "PRPlans", "PRPlanDetails", "Lookups", "Currencies", "CurrencyValues", "Arrests", "Serials", "SerialDetails", "Customers", "CurrentDetails", "Balances", "RouteCard", "Routes", "Banks", "Cashes", "Users", "Sellers", "Stores", "UserBranchStore", "UserAuth", "Companies", "Parameters", "Operations", "Details", "CurrentMT", "CurrentDT", "SHOrder", "SHOrderDetail", "GPSLog", "Addresses" })
                Assert.Equal(0, Convert.ToInt32(Customers.DB.ExecuteScalar("SELECT COUNT(*) FROM " + table)));
            Assert.Equal("", Customers.AppSettings.ReadSettingValue("StartUp", "LastUserName", ""));

            // Without bm.dat the title ends in Demo, and registration never ran.
            Assert.EndsWith("Demo", frm.Text);
            Assert.False(File.Exists(Dir + "bm.dat"));
            Assert.Equal(26, CountShortcuts(frm, 0, null));
            Assert.Equal(1, CountShortcuts(frm, 1, "scLoadOrderSell"));
            // It opens on group 2, the settings: communication setup is enabled and program setup
            // is not, while synchronisation in group 1 is enabled.
            Assert.Equal(2, Bar(frm).SelectedIndex);
            Assert.Equal("Ayarlar", Bar(frm).Text);
            Assert.True(Bar(frm).Enabled);
            Assert.True(Bar(frm).Groups[2].Shortcuts["scCommunicationSetup"].Enabled);
            Assert.False(Bar(frm).Groups[2].Shortcuts["scProgramSetup"].Enabled);
            Assert.True(Bar(frm).Groups[1].Shortcuts["scSynchronizePDA"].Enabled);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndRemembersTheUser()
        {
            frmMain frm = Start();
            AddUser(2, "ALI", "GIZLI");
            // Restarting makes the new window's login screen read the user just inserted; until
            // login the bar is disabled.
            Stop(frm);

            frm = Start();
            Assert.True(View(frm, "dvUserLogin").Visible);
            Assert.False(Bar(frm).Enabled);
            using (Dialogs dialogs = new Dialogs())
            {
                Login(frm, "ALI", "yanlis");
                // A wrong password gives exactly one message and leaves the bar disabled.
                Assert.Equal(new string[] { "Girilen Şifre Hatalı!" }, dialogs.Messages.ToArray());
                Assert.False(Bar(frm).Enabled);

                // Lower-case "gizli" matches the stored "GIZLI", because the login compares in
                // upper case; no second message follows.
                Login(frm, "ALI", "gizli");
                Assert.Single(dialogs.Messages);
            }
            Assert.True(Bar(frm).Enabled);
            Assert.False(View(frm, "dvUserLogin").Visible);
            Assert.Equal(2, frmMain.ActiveUserID);
            Assert.EndsWith("Demo", frm.Text);
            // The last user name is saved to the settings and filled in at the next start.
            Assert.Equal("ALI", Customers.AppSettings.ReadSettingValue("StartUp", "LastUserName", ""));
            Stop(frm);

            frm = Start();
            Assert.Equal("ALI", View(frm, "dvUserLogin").Items["UserName"].Text);
        }

        [Fact]
        public void MenuOpensTheScreensAndAsksTheSectionPasswordFirst()
        {
            frmMain frm = Start();
            AddUser(2, "ALI", "1");
            Stop(frm);
            // For user 2, sections 160 and 520 have rule 6 set to 1 and passwords 4321 and 111 in
            // rule 7, while section 60 has only a rule-7 value of 999.
            WriteRules("2-160-6=1", "2-160-7=4321", "2-520-6=1", "2-520-7=111", "2-60-7=999");

            frm = Start();
            using (Dialogs dialogs = new Dialogs())
            {
                Login(frm, "ALI", "1");
                Assert.Equal(26, CountShortcuts(frm, 0, null));
                // Running CheckLicense again must not add shortcuts twice: group 0 stays at 26 and
                // each load-order shortcut appears once.
                Call(frm, "CheckLicense");          // runs again, as after registration
                Assert.Equal(26, CountShortcuts(frm, 0, null));
                Assert.Equal(1, CountShortcuts(frm, 1, "scLoadOrderSell"));
                Assert.Equal(1, CountShortcuts(frm, 1, "scLoadOrderBuy"));

                // This section has no password rule, so the screen opens at once as a modal
                // window, which Dialogs closes and records.
                Enter(frm, "scPriceMonitor");
                Assert.Single(dialogs.Opened);
                Assert.Equal(OperationType.opPriceMonitor, ((frmProductOperation)dialogs.Opened[0]).OpType);

                // Tahsilat asks for section 160's password first
                Enter(frm, "scRevenue");
                Assert.Single(dialogs.Opened);
                // No window opens yet; the shared code view asks for the section password instead.
                Assert.True(View(frm, "dvCodeInput").Visible);
                Assert.Equal("Şifre", View(frm, "dvCodeInput").Items["Code"].Label);
                // A wrong code gives one message and opens nothing, so the shortcut must be
                // entered again before the right code.
                TypeCode(frm, "0000");
                Assert.Equal(new string[] { "Hatalı Şifre!" }, dialogs.Messages.ToArray());
                Assert.Single(dialogs.Opened);
                Enter(frm, "scRevenue");
                TypeCode(frm, "4321");
                Assert.Equal(2, dialogs.Opened.Count);
                Assert.Equal(OperationType.opRevenue, ((frmRevenue)dialogs.Opened[1]).OpType);

                // the arrested purchase invoice is asked under section 520, so 520's password counts, not 60's
                Enter(frm, "scArrestedPurchaseInvoice");
                Assert.Equal(2, dialogs.Opened.Count);
                // 999 is section 60's value, so under section 520, whose password is 111, it is
                // refused a second time.
                TypeCode(frm, "999");
                Assert.Equal(new string[] { "Hatalı Şifre!", "Hatalı Şifre!" }, dialogs.Messages.ToArray());
            }
        }

        [Fact]
        public void ManualCurrencyInputSavesAndShowsTheRateOfTheDay()
        {
            frmMain frm = Start();
            // Currency ID 2 is the one chosen by its name below.
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 1, "TL", "Türk Lirası");
            Execute("INSERT INTO Currencies (ID, Symbol, Name) VALUES (?, ?, ?)", 2, "USD", "Amerikan Doları");
            AddUser(1, "ADMIN", "1");                   // user 1 may use every function
            Stop(frm);

            frm = Start();
            Login(frm, "ADMIN", "1");
            Resco.Controls.DetailView.DetailView dv = View(frm, "dvCurrencyInput");
            // A fixed day, so that the next day is known to hold no rate.
            DateTime day = new DateTime(2024, 3, 15);
            using (Dialogs dialogs = new Dialogs())
            {
                // The first message asks whether to fetch rates from the integration server; No
                // leads to manual input.
                dialogs.Answers.Enqueue(DialogResult.No);    // not from the server
                Enter(frm, "scCurrencyInput");
                Assert.True(dv.Visible);
                // The date field starts at today.
                Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(dv.Items["CurrencyDate"].Value));

                dv.Items["CurrencyType"].Text = "";
                dv.Items["CurrencyDate"].Value = day;
                dv.Items["CurrencyValue"].Value = 0;
                Click(frm, "btnSaveCurrency");
                dv.Items["CurrencyValue"].Value = 31.75;
                Click(frm, "btnSaveCurrency");
                // The zero value is refused first and the missing currency second, so the value is
                // checked before the currency.
                Assert.Equal(new string[] { "Kur Bilgilerini Entegreden Almak İstiyormusunuz?", "Kur Değeri Sıfır Olamaz!", "Bir Kur Seçiniz!" }, dialogs.Messages.ToArray());

                dv.Items["CurrencyType"].Text = "Amerikan Doları";
                // Choosing a currency loads its stored rate for the date, and 0 when there is
                // none.
                Assert.Equal(0.0, Convert.ToDouble(dv.Items["CurrencyValue"].Value));   // no rate of that day yet
                dv.Items["CurrencyValue"].Value = 31.75;
                Click(frm, "btnSaveCurrency");
                // A valid save hides the view, and the rate can then be read back from the
                // database.
                Assert.False(dv.Visible);
                Assert.Equal(31.75, frmMain.GetCurrencyValue(2, day, "CurrencyValue"));

                // shown again for that day; a second save of the day replaces the rate
                dialogs.Answers.Enqueue(DialogResult.No);
                Enter(frm, "scCurrencyInput");
                dv.Items["CurrencyType"].Text = "Amerikan Doları";
                // Changing the date reloads the value: 0 for the next day, 31.75 again for the
                // saved day.
                dv.Items["CurrencyDate"].Value = day.AddDays(1);
                Assert.Equal(0.0, Convert.ToDouble(dv.Items["CurrencyValue"].Value));
                dv.Items["CurrencyDate"].Value = day;
                Assert.Equal(31.75, Convert.ToDouble(dv.Items["CurrencyValue"].Value));
                dv.Items["CurrencyValue"].Value = 32.5;
                Click(frm, "btnSaveCurrency");
            }
            Assert.Equal(32.5, frmMain.GetCurrencyValue(2, day, "CurrencyValue"));
            // Saving the same currency and day again replaced the rate, so there is still one row.
            Assert.Equal(1, Convert.ToInt32(Customers.DB.ExecuteScalar("SELECT COUNT(*) FROM CurrencyValues")));
            // GetCurrencyValue gives -1 for a day without a stored rate.
            Assert.Equal(-1.0, frmMain.GetCurrencyValue(2, day.AddDays(1), "CurrencyValue"));
        }

        [Fact]
        public void LicenceRegistrationIsRefusedAndTheProgramStaysInDemoMode()
        {
            int port;
            // Binding to port 0 makes the system pick a free port, which is read and then released
            // for the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "LicenseServer.exe 127.0.0.1 " + port);
            psi.WorkingDirectory = Dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            licenseServer = Process.Start(psi);
            // Waits up to about ten seconds, 100 tries 100 ms apart, until the server accepts a
            // connection; after that the test goes on anyway.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", port))
                        break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }

            frmMain frm = Start();
            // The licence service address is written before the restart so the new window reads
            // it.
            Customers.AppSettings.WriteSettingValue("Configuration", "LicenseService", "http://127.0.0.1:" + port + "/ByteLicenseWS/ByteLicense.asmx");
            Stop(frm);

            frm = Start();
            using (Dialogs dialogs = new Dialogs())
            {
                Enter(frm, "scRegistration");
                Assert.True(View(frm, "dvCodeInput").Visible);
                Assert.Equal("Lisans Kodu", View(frm, "dvCodeInput").Items["Code"].Label);
                // The server does not know this code: one message, the view hides, the title still
                // ends in Demo, no bm.dat is written and the shortcuts are unchanged.
                TypeCode(frm, "NB-2024-0001");
                Assert.Equal(new string[] { "Lisans Kodu Bulunamadı!" }, dialogs.Messages.ToArray());
            }
            Assert.False(View(frm, "dvCodeInput").Visible);
            Assert.EndsWith("Demo", frm.Text);
            Assert.False(File.Exists(Dir + "bm.dat"));
            Assert.Equal(26, CountShortcuts(frm, 0, null));
        }

        [Fact]
        public void CurrencyDownloadWritesTheServersLatestRatesAndFailsWithTheServerStopped()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A separate data folder per port under the temp path, deleted in finally.
            string data = Path.Combine(Path.GetTempPath(), "bmservice-" + port);
            ProcessStartInfo psi = new ProcessStartInfo("mono", "BMService.exe 127.0.0.1 " + port + " \"" + data + "\"");
            psi.WorkingDirectory = Dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process server = Process.Start(psi);
            try
            {
                // Also stops waiting if the server process has already exited.
                for (int i = 0; i < 200 && !server.HasExited; i++)
                {
                    try
                    {
                        using (TcpClient c = new TcpClient("127.0.0.1", port))
                            break;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }

                frmMain frm = Start();
                // The address, password and database name of the integration service, written
                // before the restart so login and the fetch use them.
                Customers.AppSettings.WriteSettingValue("Configuration", "WebService", "127.0.0.1:" + port);
                Customers.AppSettings.WriteSettingValue("Configuration", "WebServicePass", "1234");
                Customers.AppSettings.WriteSettingValue("Configuration", "DBName", "ORNEK");
                AddUser(1, "ADMIN", "1");
                Stop(frm);

                frm = Start();
                Login(frm, "ADMIN", "1");
                using (Dialogs dialogs = new Dialogs())
                {
                    // Yes fetches the rates, and success is the second message.
                    dialogs.Answers.Enqueue(DialogResult.Yes);
                    Enter(frm, "scCurrencyInput");
                    Assert.Equal(new string[] { "Kur Bilgilerini Entegreden Almak İstiyormusunuz?", "Kur Bilgileri Alındı!" }, dialogs.Messages.ToArray());
                }
                // the latest rate of each currency from the rate source that parameter 23 names
                TStringList rates = new TStringList();
                // The fetched rates are stored in Currencies.txt under the currency IDs 2 and 3
                // and compared to 3 and 4 decimal places.
                rates.LoadFromFile(Dir + "Currencies.txt");
                Assert.Equal(2, rates.Count);
                Assert.Equal(32.348, Convert.ToDouble(rates.Values("2")), 3);
                Assert.Equal(35.1025, Convert.ToDouble(rates.Values("3")), 4);

                server.Kill();
                // Waiting for the exit makes sure nothing still answers on the port, so the second
                // fetch reports the error as its second message.
                server.WaitForExit();
                using (Dialogs dialogs = new Dialogs())
                {
                    dialogs.Answers.Enqueue(DialogResult.Yes);
                    Enter(frm, "scCurrencyInput");
                    Assert.Equal("Kur Bilgileri Alınırken Hata Oluştu!", dialogs.Messages[1]);
                }
            }
            finally
            {
                // The server is killed and its data folder removed even when an assertion fails.
                if (!server.HasExited)
                    server.Kill();
                if (Directory.Exists(data))
                    Directory.Delete(data, true);
            }
        }

        [Fact]
        public void ExitClosesAndAsksSection500sPasswordWhenItsRuleSaysSo()
        {
            frmMain frm = Start();
            AddUser(2, "ALI", "1");
            AddUser(3, "VELI", "1");
            Stop(frm);
            // Only ALI, user 2, has section 500's rule, with password 77; VELI has none.
            WriteRules("2-500-6=1", "2-500-7=77");

            frm = Start();
            Login(frm, "VELI", "1");
            // For VELI, Close ends the program at once and the window is disposed.
            frm.Close();
            Application.DoEvents();
            Assert.True(frm.IsDisposed);

            frm = Start();
            // Exit on the login screen closes the program without anyone logged in.
            Click(frm, "btnExit");                       // "Çıkış" on the login screen
            Assert.True(frm.IsDisposed);

            frm = Start();
            using (Dialogs dialogs = new Dialogs())
            {
                Login(frm, "ALI", "1");
                // For ALI, Close is stopped and the code view opens tagged "Close", so that a
                // correct code ends the program.
                frm.Close();
                Application.DoEvents();
                Assert.False(frm.IsDisposed);
                Assert.True(View(frm, "dvCodeInput").Visible);
                Assert.Equal("Close", View(frm, "dvCodeInput").Items["Code"].Tag);
                // "7" is wrong: one message and the window stays open; a new Close asks again, and
                // "77" then closes it.
                TypeCode(frm, "7");
                Assert.Equal(new string[] { "Hatalı Şifre!" }, dialogs.Messages.ToArray());
                Assert.False(frm.IsDisposed);
                frm.Close();
                Application.DoEvents();
                TypeCode(frm, "77");
                Assert.True(frm.IsDisposed);
            }
        }
    }
}
