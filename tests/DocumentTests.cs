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
using Xunit;
using AppSettings = Customers.AppSettings;
using DB = Customers.DB;
using NorteBexMain = NorteBex.frmMain;

namespace Tests
{
    /// <summary>
    /// The document screens (frmProductOperation), each opened from NorteBex's menu as a user does
    /// after communication setup and a terminal update: the BMService stand-in runs on a free port
    /// with a fresh data folder (company ORNEK, password 1234); the settings are those
    /// communication setup leaves; "Terminal Güncelle" (Sync.dll, through NorteBex's menu) brings
    /// the server's products, customers, prices and users; then ADMIN logs in and opens the
    /// document from its shortcut. The document window is worked as a user would: labels clicked,
    /// fields typed, rows and cells tapped, questions answered.
    /// </summary>
    [Collection("NorteBex program folder")]
    public class DocumentTests : IDisposable
    {
        private static readonly string[] DataFiles = { "NorteBex.sdf", "BMConfig.sdf", "Rules.Txt", "Profile.Txt", "Currencies.txt", "bm.dat", "preview.txt", "COM2.prn" };
        private readonly string Dir = Path.GetDirectoryName(typeof(NorteBexMain).Assembly.Location) + Path.DirectorySeparatorChar;
        private readonly string ServerData = Path.Combine(Path.GetTempPath(), "DocumentTests-" + Guid.NewGuid().ToString("N"));
        private readonly int Port = FreePort();
        private Process server;
        private NorteBexMain main;

        public DocumentTests()
        {
            foreach (string fn in DataFiles)
            {
                if (File.Exists(Dir + fn + ".testsave"))
                    File.Delete(Dir + fn + ".testsave");
                if (File.Exists(Dir + fn))
                    File.Move(Dir + fn, Dir + fn + ".testsave");
            }
            StartServer();

            // first start: communication setup and terminal update from the menu
            main = Start();
            Menu("scCommunicationSetup", new Session("frmSetup", f =>
            {
                Get<TextBox>(f, "tbWebServiceAddr").Text = "127.0.0.1:" + Port;
                Get<TextBox>(f, "tbWebServicePass").Text = "1234";
                Click(f, "lbTestConnection");                           // "Bağlan"
                ComboBox company = Get<ComboBox>(f, "cbCompany");
                company.SelectedIndex = company.FindStringExact("ORNEK");
                Click(f, "btnSave");
            }));
            Login();
            Menu("scSynchronizePDA", new Session("frmSync", f => Click(f, "btnSynchronizeFromWeb")));
        }

        public void Dispose()
        {
            if (main != null && !main.IsDisposed)
                Stop(main);
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            if (Directory.Exists(ServerData))
                Directory.Delete(ServerData, true);
            foreach (string fn in DataFiles)
            {
                if (File.Exists(Dir + fn))
                    File.Delete(Dir + fn);
                if (File.Exists(Dir + fn + ".testsave"))
                    File.Move(Dir + fn + ".testsave", Dir + fn);
            }
        }

        #region helpers

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void StartServer()
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "BMService.exe 127.0.0.1 " + Port + " \"" + ServerData + "\"");
            psi.WorkingDirectory = Dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            server = Process.Start(psi);
            server.OutputDataReceived += delegate { };
            server.BeginOutputReadLine();
            for (int i = 0; i < 200; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("BMService başlamadı");
        }

        private NorteBexMain Start()
        {
            NorteBexMain frm = new NorteBexMain();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private void Stop(NorteBexMain frm)
        {
            frm.CloseNorteBex = true;
            frm.Close();
            frm.Dispose();
            Application.DoEvents();
        }

        /// <summary>
        /// NorteBex started again and ADMIN logged in; on the first login the program asks for the
        /// user's program settings and the vehicle store ARAC01 is chosen as the default store.
        /// </summary>
        private void Login()
        {
            Stop(main);
            main = Start();
            Resco.Controls.DetailView.DetailView login = Get<Resco.Controls.DetailView.DetailView>(main, "dvUserLogin");
            login.Items["UserName"].Text = "ADMIN";
            login.Items["UserPassword"].Text = "1234";
            using (Session s = new Session("frmSetup", f =>
            {
                Get<ComboBox>(f, "cbDefaultStore").SelectedValue = Convert.ToInt32(DB.ExecuteScalar("SELECT ID FROM Stores WHERE Code = 'ARAC01'"));
                Click(f, "btnSave");
            }))
            {
                Get<Button>(main, "btnLogin").PerformClick();
                Application.DoEvents();
            }
            Assert.Equal("ADMIN", NorteBexMain.ActiveUserName);
        }

        /// <summary>A tap on the shortcut of NorteBex's menu; the session works the window it opens.</summary>
        private void Menu(string shortcut, Session s)
        {
            Resco.Controls.OutlookControls.OutlookShortcutBar bar = Get<Resco.Controls.OutlookControls.OutlookShortcutBar>(main, "MainBar");
            using (s)
            {
                for (int g = 0; g < bar.Groups.Count; g++)
                    for (int i = 0; i < bar.Groups[g].Shortcuts.Count; i++)
                        if (bar.Groups[g].Shortcuts[i].Name == shortcut)
                        {
                            Assert.True(bar.Enabled && bar.Groups[g].Shortcuts[i].Enabled, shortcut + " kapalı");
                            try
                            {
                                main.GetType().GetMethod("MainBar_ShortcutEntered", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { bar, new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(g, i) });
                            }
                            catch (TargetInvocationException e)
                            {
                                throw e.InnerException;
                            }
                            Application.DoEvents();
                            goto done;
                        }
                throw new InvalidOperationException(shortcut + " yok");
            }
        done:
            if (s.Failure != null)
                throw new Exception("Adım başarısız: " + s.Failure.Message + " [" + string.Join(" | ", s.Messages) + "]", s.Failure);
            Assert.Equal(0, s.Steps.Count);
        }

        private static void Execute(string sql, params object[] values)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = NorteBexMain.DBConnection;
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new SqlCeParameter("@p" + i, values[i]));
                cmd.ExecuteNonQuery();
            }
        }

        private static string Local(string sql)
        {
            return Convert.ToString(DB.ExecuteScalar(sql));
        }

        private static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        private static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A click on a label or button of the window, as the user's tap raises it.</summary>
        private static void Click(Form f, string name)
        {
            Control c = Get<Control>(f, name);
            Assert.True(c.Enabled && (c.Visible || !(f is NorteBex.frmProductOperation)), name + " görünmüyor veya kapalı");
            Button b = c as Button;
            if (b != null)
                b.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        private static Resco.Controls.DetailView.Item Item(Form f, string view, string name)
        {
            return Get<Resco.Controls.DetailView.DetailView>(f, view).Items[name];
        }

        private static Resco.Controls.AdvancedList.AdvancedList List(Form f, string name)
        {
            return Get<Resco.Controls.AdvancedList.AdvancedList>(f, name);
        }

        /// <summary>A tap on an item's label (for a link item: the link).</summary>
        private static void TapItem(Form f, string view, string name)
        {
            Resco.Controls.DetailView.Item item = Item(f, view, name);
            Assert.NotNull(item);
            Control label = (Control)typeof(Resco.Controls.DetailView.Item).GetField("LabelControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(label, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Lets the window's timers run for a while (the barcode wait, repaints).</summary>
        private static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Text typed into a box and a key pressed and released there, as a keyboard (or a scanner's keyboard wedge) sends them.</summary>
        private static void Type(Control box, string text, Keys key)
        {
            box.Focus();
            box.Text = text;
            KeyEventArgs e = new KeyEventArgs(key);
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
            if (!e.Handled)
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(key) });
            Pump(100);
        }

        /// <summary>A tap as Mono's WinForms delivers it: press, the click on release, release.</summary>
        private static void Tap(Control c, int x, int y)
        {
            MouseEventArgs m = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
            Application.DoEvents();
        }

        /// <summary>A tap on the cell of that name in row <paramref name="row"/> of a list, drawn through the row's current template.</summary>
        private static void TapCell(Form f, string list, int row, string cell)
        {
            Resco.Controls.AdvancedList.AdvancedList l = List(f, list);
            int top = l.EnsureVisible(row, false);
            Resco.Controls.AdvancedList.RowTemplate t = l.Templates[l.DataRows[row].CurrentTemplateIndex];
            foreach (Resco.Controls.AdvancedList.Cell c in t.CellTemplates)
                if (c.Name == cell)
                {
                    Tap(l, c.Bounds.X + 3, top + c.Bounds.Y + c.Bounds.Height / 2);
                    return;
                }
            throw new InvalidOperationException(cell + " yok");
        }

        /// <summary>A tap on a row (its first cell's left edge).</summary>
        private static void TapRow(Form f, string list, int row)
        {
            Resco.Controls.AdvancedList.AdvancedList l = List(f, list);
            int top = l.EnsureVisible(row, false);
            Tap(l, 2, top + 5);
        }

        /// <summary>A double tap on a row: a tap, then the second press that raises DoubleClick.</summary>
        private static void DoubleTapRow(Form f, string list, int row)
        {
            TapRow(f, list, row);
            Resco.Controls.AdvancedList.AdvancedList l = List(f, list);
            MouseEventArgs m = new MouseEventArgs(MouseButtons.Left, 2, 2, l.EnsureVisible(row, false) + 5, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l, new object[] { m });
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l, new object[] { m });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l, new object[] { m });
            Application.DoEvents();
        }

        /// <summary>A tap on a cell of the list's header row.</summary>
        private static void TapHeader(Form f, string list, string cell)
        {
            Resco.Controls.AdvancedList.AdvancedList l = List(f, list);
            foreach (Resco.Controls.AdvancedList.Cell c in l.Templates[l.HeaderRow.TemplateIndex].CellTemplates)
                if (c.Name == cell)
                {
                    Tap(l, c.Bounds.X + 3, 2 + c.Bounds.Y + c.Bounds.Height / 2);
                    return;
                }
            throw new InvalidOperationException(cell + " yok");
        }

        private static List<string> Column(DataTable t, string column)
        {
            List<string> l = new List<string>();
            foreach (DataRow r in t.Rows)
                if (r.RowState != DataRowState.Deleted)
                    l.Add(Convert.ToString(r[column]));
            return l;
        }

        private static DataTable Table(Form f, string name)
        {
            return Get<DataSet>(f, "MasterDS").Tables[name];
        }

        /// <summary>
        /// Works a window while the program holds it open modally: runs the steps one by one on it
        /// once it shows (a nested window of the same type gets the next steps), answers the message
        /// boxes from Answers (OK when empty; Yes while closing) and keeps their texts, hands windows
        /// of other types to Others, then closes the window (Sync: "Tamam" and "Kapat"). Every step
        /// runs from a timer of its own: a WinForms timer does not tick again while its handler
        /// waits in a window's loop, so the checks go on while a step waits.
        /// </summary>
        private class Session : IDisposable
        {
            public readonly List<string> Messages = new List<string>();
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            public readonly Queue<Action<Form>> Steps = new Queue<Action<Form>>();
            /// <summary>Windows of other types opened meanwhile (by type name): each is handed once to its action, which closes it.</summary>
            public readonly Dictionary<string, Action<Form>> Others = new Dictionary<string, Action<Form>>();
            public readonly List<Form> Opened = new List<Form>();
            public Exception Failure;
            private readonly string formType;
            private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
            private readonly System.Windows.Forms.Timer runner = new System.Windows.Forms.Timer();
            private readonly DateTime deadline = DateTime.Now.AddSeconds(120);
            private readonly List<Form> busy = new List<Form>();
            private bool closing;

            public Session(string formType, params Action<Form>[] steps)
            {
                this.formType = formType;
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
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                return forms;
            }

            /// <summary>Runs the work on the form from a one-shot timer; the form counts as busy until it returns.</summary>
            private void Later(Form form, Action<Form> work)
            {
                busy.Add(form);
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 1;
                t.Tick += delegate
                {
                    foreach (Form f in Open())
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                            return;                                     // a question is being asked first
                    FieldInfo painted = form.GetType().GetField("Painted", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                    if (painted != null && !(bool)painted.GetValue(form) && !form.IsDisposed)
                        return;                                         // the window lays itself out on its first paint
                    t.Stop();
                    t.Dispose();
                    try
                    {
                        work(form);
                    }
                    catch (Exception e)
                    {
                        if (Failure == null)
                            Failure = e;
                        closing = true;
                        if (!form.IsDisposed)
                            form.Close();
                    }
                    finally
                    {
                        busy.Remove(form);
                    }
                };
                t.Start();
            }

            private void Answer()
            {
                foreach (Form f in Open())
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                        f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : closing ? DialogResult.Yes : DialogResult.OK;
                        return;
                    }
                    if (f.GetType().Name == "ThreadExceptionDialog")
                    {
                        Messages.Add("Exception: " + f.Text);
                        f.DialogResult = DialogResult.Abort;
                        return;
                    }
                }
                foreach (Form f in Open())
                {
                    if (!f.Visible || busy.Contains(f) || f is NorteBexMain)
                        continue;
                    if (Others.ContainsKey(f.GetType().Name) && !Opened.Contains(f))
                    {
                        Opened.Add(f);
                        Later(f, Others[f.GetType().Name]);
                    }
                    else if (DateTime.Now > deadline.AddSeconds(30))
                    {
                        // a window nobody works on any more is closed, so a test cannot hang
                        if (Failure == null)
                            Failure = new TimeoutException(f.GetType().Name + " açık kaldı");
                        closing = true;
                        Later(f, x => x.Close());
                    }
                }
            }

            private void Run()
            {
                Form form = null;
                foreach (Form f in Open())
                    if (f.GetType().Name == formType && f.Visible)
                        form = f;
                // a step waits while its window is working (a question, a nested window of the same
                // type: the steps go on there)
                if (form == null || busy.Contains(form))
                    return;
                foreach (Form f in Open())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        return;
                if (Steps.Count > 0 && Failure == null && DateTime.Now < deadline)
                    Later(form, Steps.Dequeue());
                else if (formType == "frmSync")
                    Later(form, f =>
                    {
                        if (Get<Panel>(f, "plStatus").Visible && Get<Button>(f, "btnCloseStatus").Text == "Tamam")
                            Get<Button>(f, "btnCloseStatus").PerformClick();
                        else if (DateTime.Now > deadline || Get<Button>(f, "btnExit").Enabled)
                            Get<Button>(f, "btnExit").PerformClick();
                    });
                else
                {
                    closing = true;
                    Later(form, f => f.Close());
                }
            }

            public void Dispose()
            {
                dialogs.Stop();
                runner.Stop();
                dialogs.Dispose();
                runner.Dispose();
            }
        }

        #endregion

        private static void Dump(string sql)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = NorteBexMain.DBConnection;
                cmd.CommandText = sql;
                using (SqlCeDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string line = "";
                        for (int i = 0; i < r.FieldCount; i++)
                            line += Convert.ToString(r.GetValue(i)) + "|";
                        Console.WriteLine(line);
                    }
            }
        }

        /// <summary>An item's value typed in as the user does: the field entered, the value typed, the next field entered.</summary>
        private static void EditItem(Form f, string view, string name, object value, string next)
        {
            Item(f, view, name).SetFocus();
            Pump(20);
            Item(f, view, name).Value = value;
            Item(f, view, next).SetFocus();
            Pump(20);
        }

        /// <summary>A value typed into the cell of a line: the line tapped (when it is not the selected one), the cell tapped, the value typed, Enter.</summary>
        private static void EditCell(Form f, int row, string cell, string value)
        {
            Resco.Controls.AdvancedList.AdvancedList l = List(f, "DetailsList");
            if (l.ActiveRowIndex != row || !l.DataRows[row].Selected)
                TapRow(f, "DetailsList", row);
            TapCell(f, "DetailsList", row, cell);
            Control box = Get<Control>(f, "tbGridInput");
            Assert.True(box.Visible, cell + " açılmadı");
            Type(box, value, Keys.Enter);
        }

        private static object Line(Form f, string productCode, string column)
        {
            foreach (DataRow r in Table(f, "Details").Rows)
                if (r.RowState != DataRowState.Deleted && Convert.ToString(r["ProductCode"]) == productCode)
                    return r[column];
            throw new InvalidOperationException(productCode + " satırı yok");
        }

        private static double Number(object o)
        {
            return Math.Round(Convert.ToDouble(o), 2);
        }

        /// <summary>The customer chosen through the header's customer search by its code.</summary>
        private static void ChooseCustomer(Form f, string code)
        {
            TapItem(f, "MasterView", "CustomerName");
            Type(Get<Control>(f, "tbCustomerSearchText"), code, Keys.Enter);
            DoubleTapRow(f, "CustomerSearchResultList", 0);
            Assert.Equal(code, Item(f, "MasterView", "CustomerCode").Text);
        }

        /// <summary>Barcodes (or "n*barcode") scanned into the product search, each ended with Enter.</summary>
        private static void Scan(Form f, params string[] barcodes)
        {
            foreach (string barcode in barcodes)
                Type(Get<Control>(f, "tbProductSearchText"), barcode, Keys.Enter);
        }

        /// <summary>
        /// Job 1: a sales invoice from the menu. New number; the customer through the customer
        /// search; lines by a scanned barcode, a weighing barcode, "n*" before a code, and a name
        /// search; quantity, unit, price, discount and VAT changed in the grid; the summary's totals
        /// with a document discount; "Sakla" writes the document, its lines, the stock out, the
        /// customer's balance and the counter.
        /// </summary>
        [Fact]
        public void SalesInvoiceIsEnteredThroughTheSearchesAndTheGridAndSaved()
        {
            AppSettings.WriteSettingValue("Master", "cbUseDiscounts", "True");
            AppSettings.WriteSettingValue("Master", "cbUsePRPlans", "True");
            // the scale's PLU code 00003 is product ST003's barcode
            Execute("INSERT INTO Barcodes (ID, ProductID, UnitID, Barcode) VALUES (?, ?, ?, ?)", 100, 3, 10, "00003");
            string documentNo = null;
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Satış Faturası (Yeni Kayıt)", f.Text);
                Console.WriteLine("z: master " + f.Controls.GetChildIndex(Get<Control>(f, "plMaster")) + " list " + f.Controls.GetChildIndex(Get<Control>(f, "plList")) + " masterBounds " + Get<Control>(f, "plMaster").Bounds + " listBounds " + Get<Control>(f, "plList").Bounds);
                Assert.True(Get<Control>(f, "plMaster").Visible);
                documentNo = Item(f, "MasterView", "DocumentNo").Text;
                Assert.Equal("STŞF000-000001", documentNo);

                // the customer: "Cari Adı" opens the search; code C001 (typed in lower case)
                TapItem(f, "MasterView", "CustomerName");
                Assert.True(Get<Control>(f, "plCustomerSearch").Visible);
                Assert.Equal("Kodu", Get<Control>(f, "lbCustomerSearchField").Text);
                Type(Get<Control>(f, "tbCustomerSearchText"), "c001", Keys.Enter);
                Assert.Equal(1, List(f, "CustomerSearchResultList").DataRows.Count);
                DoubleTapRow(f, "CustomerSearchResultList", 0);
                Assert.False(Get<Control>(f, "plCustomerSearch").Visible);
                Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                Assert.Equal("Yıldız Market", Item(f, "MasterView", "CustomerName").Text);
                Click(f, "lbMasterNext");
                Assert.True(Get<Control>(f, "plDetail").Visible);

                // a scanned barcode (the scanner types it and Enter), the scale's barcode (PLU 00003, 1.250 kg)
                Control search = Get<Control>(f, "tbProductSearchText");
                Assert.Equal("Barkodu", Get<Control>(f, "lbProductSearchField").Text);
                Type(search, "8690526010018", Keys.Enter);
                Type(search, "2700003000012507", Keys.Enter);
                // "5*" before a code: 5 pieces
                Click(f, "lbProductSearchField");                       // Seri No
                Click(f, "lbProductSearchField");                       // Kodu
                Type(search, "5*st002", Keys.Enter);
                // by name, "İçinde": one more ST003 goes on its line
                Click(f, "lbProductSearchField");                       // Adı
                Click(f, "lbProductSearchCriteria");                    // Başında
                Click(f, "lbProductSearchCriteria");                    // İçinde
                Type(search, "form", Keys.Enter);
                Assert.True(Get<Control>(f, "plProductSearchResult").Visible);   // found by a part of the name: the list
                Assert.Equal(1, List(f, "ProductSearchResultList").DataRows.Count);
                DoubleTapRow(f, "ProductSearchResultList", 0);
                Assert.False(Get<Control>(f, "plProductSearchResult").Visible);
                Assert.Equal(new[] { "ST001", "ST003", "ST002" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                Assert.Equal(1.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal(2.25, Number(Line(f, "ST003", "Quantity")));
                Assert.Equal(5.0, Number(Line(f, "ST002", "Quantity")));
                // the customer's group has no price of its own: the default sales prices, VAT included (15 + 20 %)
                Assert.Equal(18.0, Number(Line(f, "ST001", "Price")));
                Assert.Equal(7.8, Number(Line(f, "ST002", "Price")));

                // the grid: quantity of the first line, then Enter takes the next cell (price)
                EditCell(f, 0, "Quantity", "12");
                Assert.Equal(12.0, Number(Line(f, "ST001", "Quantity")));
                Assert.True(Get<Control>(f, "tbGridInput").Visible);
                Type(Get<Control>(f, "tbGridInput"), "17.5", Keys.Enter);
                Assert.Equal(17.5, Number(Line(f, "ST001", "Price")));
                Assert.Equal(210.0, Number(Line(f, "ST001", "Total")));
                // discount 1 and VAT of the second line
                EditCell(f, 1, "Discount1", "10");
                Assert.Equal(10.0, Number(Line(f, "ST003", "DiscountRate1")));
                EditCell(f, 1, "VAT", "10");                            // the last cell: Enter stays, a tap elsewhere takes it
                TapRow(f, "DetailsList", 0);
                Assert.Equal(10.0, Number(Line(f, "ST003", "VATRate")));
                // the unit of the third line: KOLİ (24) from the unit list
                TapRow(f, "DetailsList", 2);
                TapCell(f, "DetailsList", 2, "Unit");
                ComboBox units = Get<ComboBox>(f, "cbGridInput");
                Assert.True(units.Visible);
                units.SelectedIndex = units.FindString("KOLİ");
                TapRow(f, "DetailsList", 0);                            // leaving the list box takes the unit
                Assert.Equal("KOLİ", Convert.ToString(Line(f, "ST002", "Unit")));

                // the summary
                Click(f, "lbDetailNext");
                Assert.True(Get<Control>(f, "plSummary").Visible);
                EditItem(f, "SummaryView", "DiscountRate1", 5, "DiscountRate2");
                double total = Convert.ToDouble(Item(f, "SummaryView", "Total").Value);
                double vat = Convert.ToDouble(Item(f, "SummaryView", "VATTotal").Value);
                double pre = Convert.ToDouble(Item(f, "SummaryView", "PreTotal").Value);
                Assert.Equal(Math.Round(pre + vat, 2), Math.Round(total, 2));
                Assert.True(Convert.ToDouble(Item(f, "SummaryView", "DiscountTotal1").Value) > 0);
                Assert.Equal("TL", Item(f, "SummaryView", "CurrentCurrency").Text);
                Assert.Equal(Math.Round(total, 2), Math.Round(Convert.ToDouble(Item(f, "SummaryView", "CurrentTotal").Value), 2));

                // "Sakla"
                Click(f, "lbSummaryNext");
                Assert.Equal("Satış Faturası (Eski Kayıt)", f.Text);
                Assert.True(Get<Control>(f, "plMaster").Visible);
            });
            s.Answers.Enqueue(DialogResult.Yes);                        // Evrak Kayıt Edilecektir!
            Menu("scSalesInvoice", s);
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());

            // the local tables
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations"));
            Assert.Equal(documentNo, Local("SELECT DocumentNo FROM Operations WHERE OperationType = 70"));
            Assert.Equal("1", Local("SELECT CustomerID FROM Operations"));
            Assert.Equal("2", Local("SELECT StoreOutID FROM Operations"));
            Assert.Equal("0", Local("SELECT Synchronized FROM Operations"));
            double saved = Convert.ToDouble(DB.ExecuteScalar("SELECT OperationTotal FROM Operations"));
            Assert.True(saved > 0);
            Assert.Equal(Math.Round(saved, 2), Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT PreTotal + VATTotal FROM Operations")), 2));
            Assert.Equal("3", Local("SELECT COUNT(*) FROM Details WHERE OperationID = (SELECT ID FROM Operations)"));
            Assert.Equal("12", Local("SELECT Quantity FROM Details WHERE ProductID = 1"));
            Assert.Equal("11", Local("SELECT UnitID FROM Details WHERE ProductID = 2"));
            // stock out in base units: 12 pieces, 2.25, 5 boxes of 24
            Assert.Equal("12", Local("SELECT StockOut FROM Products WHERE ID = 1"));
            Assert.Equal("2.25", Local("SELECT StockOut FROM Products WHERE ID = 3"));
            Assert.Equal("120", Local("SELECT StockOut FROM Products WHERE ID = 2"));
            // the customer's balance: 1800 before
            Assert.Equal(Math.Round(1800 + saved, 2), Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT LoanTotal FROM Balances WHERE CustomerID = 1 AND CurrencyID = 1")), 2));
            // the counter: the next invoice takes number 2
            Assert.Equal("STŞF000-000002", Customers.DocumentNumbering.GetLatesDocumentNumber(70));
        }

        /// <summary>
        /// Job 1, the other invoice types: purchase, both returns and retail, each saved from its
        /// shortcut; incoming ones add to the stock and the customer's credit, outgoing ones take
        /// from the stock and add to the customer's debt.
        /// </summary>
        [Fact]
        public void OtherInvoiceTypesMoveTheStockAndTheBalanceTheirWay()
        {
            object[][] cases =
            {
                new object[] { "scPurchaseInvoice", 60, "T001", 4, "Alış Faturası", true },
                new object[] { "scSalesInvoiceReturn", 90, "C001", 1, "Satış İade Faturası", true },
                new object[] { "scPurchaseInvoiceReturn", 80, "T001", 4, "Alış İade Faturası", false },
                new object[] { "scRetailInvoice", 100, "C002", 2, "Perakende Faturası", false },
            };
            double stockIn = 0, stockOut = 0;
            foreach (object[] c in cases)
            {
                int customerID = (int)c[3];
                double loan = Convert.ToDouble(DB.ExecuteScalar("SELECT LoanTotal FROM Balances WHERE CustomerID = " + customerID));
                double credit = Convert.ToDouble(DB.ExecuteScalar("SELECT CreditTotal FROM Balances WHERE CustomerID = " + customerID));
                Session s = new Session("frmProductOperation", f =>
                {
                    Assert.Equal((string)c[4] + " (Yeni Kayıt)", f.Text);
                    ChooseCustomer(f, (string)c[2]);
                    Click(f, "lbMasterNext");
                    Scan(f, "3*8690526010018");
                    Assert.True(Convert.ToDouble(Line(f, "ST001", "Price")) > 0);
                    Click(f, "lbDetailNext");
                    Click(f, "lbSummaryNext");
                    Assert.EndsWith("(Eski Kayıt)", f.Text);
                });
                s.Answers.Enqueue(DialogResult.Yes);
                Menu((string)c[0], s);
                Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());

                double total = Convert.ToDouble(DB.ExecuteScalar("SELECT OperationTotal FROM Operations WHERE OperationType = " + c[1]));
                Assert.True(total > 0);
                Assert.Equal("3", Local("SELECT Quantity FROM Details WHERE OperationType = " + c[1]));
                if ((bool)c[5])
                {
                    stockIn += 3;
                    Assert.Equal(Math.Round(credit + total, 2), Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT CreditTotal FROM Balances WHERE CustomerID = " + customerID)), 2));
                }
                else
                {
                    stockOut += 3;
                    Assert.Equal(Math.Round(loan + total, 2), Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT LoanTotal FROM Balances WHERE CustomerID = " + customerID)), 2));
                }
                Assert.Equal(stockIn, Convert.ToDouble(DB.ExecuteScalar("SELECT StockIn FROM Products WHERE ID = 1")));
                Assert.Equal(stockOut, Convert.ToDouble(DB.ExecuteScalar("SELECT StockOut FROM Products WHERE ID = 1")));
            }
        }

        /// <summary>
        /// Job 1, the withholding (arrested) invoice: a sales invoice over the limit of parameter
        /// 12700 is offered as a withholding invoice; the nested window takes the customer and the
        /// lines and saves an arrested sales invoice, the first one stays unsaved.
        /// </summary>
        [Fact]
        public void SalesInvoiceOverTheArrestLimitIsSavedAsAnArrestedInvoiceInTheNestedWindow()
        {
            Execute("UPDATE Parameters SET ParameterText = ? WHERE SectionID = 12700", "72=1\r\n73=100\r\n016=0");
            Session s = new Session("frmProductOperation", f =>
            {
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                Scan(f, "10*8690526010018");                               // 10 x 18 = 180 > 100
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");                                  // the question; Yes opens the nested window
            }, f =>
            {
                // the nested window: the arrested sales invoice with the customer and the line
                Assert.Equal("Tev. Satış Faturası (Yeni Kayıt)", f.Text);
                Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                Assert.Equal(new[] { "ST001" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                Click(f, "lbMasterNext");
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
                Assert.Equal("Tev. Satış Faturası (Eski Kayıt)", f.Text);
                f.Close();
            });
            s.Answers.Enqueue(DialogResult.Yes);                            // Tevkifatlı fatura olarak kaydedilsinmi?
            s.Answers.Enqueue(DialogResult.OK);                             // (Mono) the customer code's field loses the focus: Stok Seçilmiş Fişlerin Carisi Değiştirilemez!
            s.Answers.Enqueue(DialogResult.Yes);                            // Evrak Kayıt Edilecektir!
            Menu("scSalesInvoice", s);
            Assert.Equal("Fatura tutarı tevkifat limitini aştı! Tevkifatlı fatura olarak kaydedilsinmi?", s.Messages[0]);
            Assert.Contains("Evrak Kayıt Edilecektir! Onaylıyormusunuz?", s.Messages);
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations"));
            Assert.Equal("210", Local("SELECT OperationType FROM Operations"));
            Assert.Equal("1", Local("SELECT CustomerID FROM Operations"));
            Assert.Equal("10", Local("SELECT Quantity FROM Details"));
            Assert.Equal("10", Local("SELECT StockOut FROM Products WHERE ID = 1"));
        }

        /// <summary>
        /// Job 1, the checks before saving: a zero total is refused when parameter 016 says so, and
        /// an empty document is refused.
        /// </summary>
        [Fact]
        public void SalesInvoiceWithAZeroTotalOrNoLinesIsNotSaved()
        {
            Execute("UPDATE Parameters SET ParameterText = ? WHERE SectionID = 12700", "72=0\r\n73=0\r\n016=1");
            Session s = new Session("frmProductOperation", f =>
            {
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");                                  // no lines
                Click(f, "lbSummaryBack");
                Scan(f, "8690526010018");
                EditCell(f, 0, "Price", "0");
                TapRow(f, "DetailsList", 0);
                Assert.Equal(0.0, Number(Line(f, "ST001", "Total")));
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");                                  // zero total
                Assert.True(Get<Control>(f, "plSummary").Visible);
            });
            Menu("scSalesInvoice", s);
            Assert.Equal(new[] { "Boş Evrak Kayıt Edilemez!", "Sıfır Tutarlı Fatura Kaydedilemez!", "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            Assert.Equal("0", Local("SELECT COUNT(*) FROM Operations"));
        }

        [Fact]
        public void ZZProbe()
        {
            NorteBex.frmProductOperation f = new NorteBex.frmProductOperation();
            foreach (string n in new[] { "plPriceMonitor", "LocalKeyboard", "plSummary", "plMaster", "plList", "plDetail", "MasterView", "MasterList", "SummaryView", "DetailsList", "plMasterHeader", "plListHeader", "lbMasterNext", "lbCloseOperationList" })
                Console.WriteLine(n + " handle " + Get<Control>(f, n).IsHandleCreated);
        }
    }
}
