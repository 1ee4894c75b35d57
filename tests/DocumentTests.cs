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
using static Tests.Helpers;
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
            PutAside(Dir, DataFiles);
            server = StartServer(Dir, Port, ServerData);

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
            TerminalUpdate(false);
        }

        /// <summary>"Terminal Güncelle" from the menu; with routes: the seller's routes are ticked and only their customers come.</summary>
        private void TerminalUpdate(bool routes)
        {
            Menu("scSynchronizePDA", new Session("frmSync", f =>
            {
                foreach (ListViewItem route in Get<ListView>(f, "lvRoutes").Items)
                    route.Checked = routes;
                Click(f, "btnSynchronizeFromWeb");
            }));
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
            PutBack(Dir, DataFiles);
        }

        #region helpers

        /// <summary>
        /// NorteBex started again and ADMIN logged in; on the first login the program asks for the
        /// user's program settings: the vehicle store ARAC01 and the seller Ahmet Yılmaz.
        /// </summary>
        private void Login()
        {
            Login("ADMIN", "1234");
        }

        private void Login(string user, string password)
        {
            Stop(main);
            main = Start();
            Resco.Controls.DetailView.DetailView login = Get<Resco.Controls.DetailView.DetailView>(main, "dvUserLogin");
            login.Items["UserName"].Text = user;
            login.Items["UserPassword"].Text = password;
            using (Session s = new Session("frmSetup", f =>
            {
                Get<ComboBox>(f, "cbDefaultStore").SelectedValue = Convert.ToInt32(DB.ExecuteScalar("SELECT ID FROM Stores WHERE Code = 'ARAC01'"));
                Get<ComboBox>(f, "cbDefaultSeller").SelectedValue = 1;         // Ahmet Yılmaz, routes R01 and R02
                Click(f, "btnSave");
            }))
            {
                Get<Button>(main, "btnLogin").PerformClick();
                Application.DoEvents();
            }
            Assert.Equal(user, NorteBexMain.ActiveUserName);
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

        private static string Local(string sql)
        {
            return Convert.ToString(DB.ExecuteScalar(sql));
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
            /// <summary>Answers to messages that begin with a text, given whenever they come (not taken from Answers).</summary>
            public readonly Dictionary<string, DialogResult> AnswerTo = new Dictionary<string, DialogResult>();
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
                        string message = text == null ? f.Text : (string)text.GetValue(f);
                        Messages.Add(message);
                        foreach (KeyValuePair<string, DialogResult> a in AnswerTo)
                            if (message.StartsWith(a.Key))
                            {
                                f.DialogResult = a.Value;
                                return;
                            }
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

        /// <summary>The count of the product's stock on the handheld (in minus out).</summary>
        private static double Stock(int productID)
        {
            return Convert.ToDouble(DB.ExecuteScalar("SELECT StockIn - StockOut FROM Products WHERE ID = " + productID));
        }

        /// <summary>A sales invoice for the customer with the scanned lines, saved.</summary>
        private static void NewSalesInvoice(Form f, string customer, params string[] scans)
        {
            ChooseCustomer(f, customer);
            Click(f, "lbMasterNext");
            Scan(f, scans);
            Click(f, "lbDetailNext");
            Click(f, "lbSummaryNext");
            Assert.EndsWith("(Eski Kayıt)", f.Text);
        }

        /// <summary>"Seçim": the document list; the document of that number opened with a double tap.</summary>
        private static void OpenFromList(Form f, string documentNo)
        {
            Click(f, "lbSelectOperation");
            Assert.True(Get<Control>(f, "plList").Visible);
            Assert.False(Get<Control>(f, "plMaster").Visible);
            int row = Column(Table(f, "Operations"), "DocumentNo").IndexOf(documentNo);
            Assert.True(row >= 0, documentNo + " listede yok");
            DoubleTapRow(f, "MasterList", row);
            Assert.True(Get<Control>(f, "plMaster").Visible);
            Assert.Equal(documentNo, Item(f, "MasterView", "DocumentNo").Text);
        }

        /// <summary>What the serial printer stand-in received on COM2: (DOS Turkish characters read back as Latin-1).</summary>
        private string Printed()
        {
            return System.Text.Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(Dir + "COM2.prn"));
        }

        /// <summary>"Sipariş Yükle" (sales) or "Alış Siparişi Yükle" from the menu: every customer's open orders into SHOrder.</summary>
        private void LoadOrders(string shortcut)
        {
            Menu(shortcut, new Session("frmSync", f =>
            {
                Get<ListView>(f, "lvCustomerList").Items[0].Checked = true;   // Hepsi
                Click(f, "btnSynchronizeFromWeb");
            }));
        }

        #endregion

        /// <summary>
        /// A sales invoice from the menu. New number; the customer through the customer
        /// search; lines by a scanned barcode, a weighing barcode, "n*" before a code, and a name
        /// search; quantity, unit, price, discount and VAT changed in the grid; the summary's totals
        /// with a document discount and rounding; "Sakla" writes the document, its lines, the stock
        /// out, the customer's balance and the counter.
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
                // rounding: kept apart from the total, added to the amount in the document currency
                EditItem(f, "SummaryView", "RoundTotal", 0.3, "DiscountRate2");
                Assert.Equal(Math.Round(total, 2), Math.Round(Convert.ToDouble(Item(f, "SummaryView", "Total").Value), 2));
                Assert.Equal(Math.Round(total + 0.3, 2), Math.Round(Convert.ToDouble(Item(f, "SummaryView", "CurrentTotal").Value), 2));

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
            Assert.Equal("0.3", Local("SELECT RoundTotal FROM Operations"));
            Assert.Equal(Math.Round(saved + 0.3, 2), Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT CurrentOperationTotal FROM Operations")), 2));
            Assert.True(Convert.ToDouble(DB.ExecuteScalar("SELECT DiscountTotal1 FROM Operations")) > 0);
            Assert.Equal("3", Local("SELECT COUNT(*) FROM Details WHERE OperationID = (SELECT ID FROM Operations)"));
            Assert.Equal("12", Local("SELECT Quantity FROM Details WHERE ProductID = 1"));
            Assert.Equal("11", Local("SELECT UnitID FROM Details WHERE ProductID = 2"));
            // stock out in base units: 12 pieces, 2.25, 5 boxes of 24
            Assert.Equal("12", Local("SELECT StockOut FROM Products WHERE ID = 1"));
            Assert.Equal("2.25", Local("SELECT StockOut FROM Products WHERE ID = 3"));
            Assert.Equal("120", Local("SELECT StockOut FROM Products WHERE ID = 2"));
            // the customer's balance (1800 before) takes the amount in the document currency, rounding included
            Assert.Equal(Math.Round(1800 + saved + 0.3, 2), Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT LoanTotal FROM Balances WHERE CustomerID = 1 AND CurrencyID = 1")), 2));
            // the counter: the next invoice takes number 2
            Assert.Equal("STŞF000-000002", Customers.DocumentNumbering.GetLatesDocumentNumber(70));

            // a set (ST004 made one of two ST001 and one ST003): its quantity drives its parts'; a part no longer in the set keeps its own
            Execute("UPDATE Products SET CardType = 8 WHERE Code = 'ST004'");
            Execute("INSERT INTO GroupedProducts (ID, MainProductID, SubProductID, UnitID, Quantity, Price, PricePercent) VALUES (?, ?, ?, ?, ?, ?, ?)", 91, 4, 1, 10, 2.0, 5.0, 50.0);
            Execute("INSERT INTO GroupedProducts (ID, MainProductID, SubProductID, UnitID, Quantity, Price, PricePercent) VALUES (?, ?, ?, ?, ?, ?, ?)", 92, 4, 3, 10, 1.0, 5.0, 50.0);
            s = new Session("frmProductOperation", f =>
            {
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                for (int i = 0; i < 10 && Get<Control>(f, "lbProductSearchField").Text != "Barkodu"; i++)
                    Click(f, "lbProductSearchField");                   // the field left at "Adı", "İçinde" above: the list
                Scan(f, "8690504040017");
                DoubleTapRow(f, "ProductSearchResultList", 0);
                Assert.Equal(new[] { "ST004", "ST001", "ST003" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                Execute("DELETE FROM GroupedProducts WHERE SubProductID = 3");
                EditCell(f, 0, "Quantity", "3");
                TapRow(f, "DetailsList", 0);
                Assert.Equal(6.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal(1.0, Number(Line(f, "ST003", "Quantity")));
            });
            Menu("scSalesInvoice", s);
        }

        /// <summary>
        /// The other invoice types: purchase, both returns and retail, each saved from its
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
        /// The withholding (arrested) invoice: a sales invoice over the limit of parameter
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
                Item(f, "MasterView", "SpecialArea1").Text = "Kapıda";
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
            s.AnswerTo["Stok Seçilmiş Fişlerin Carisi Değiştirilemez!"] = DialogResult.OK;   // (Mono) the customer code's field loses the focus when the window opens
            s.Answers.Enqueue(DialogResult.Yes);                            // Evrak Kayıt Edilecektir!
            Menu("scSalesInvoice", s);
            Assert.Equal("Fatura tutarı tevkifat limitini aştı! Tevkifatlı fatura olarak kaydedilsinmi?", s.Messages[0]);
            Assert.Contains("Evrak Kayıt Edilecektir! Onaylıyormusunuz?", s.Messages);
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations"));
            Assert.Equal("210", Local("SELECT OperationType FROM Operations"));
            Assert.Equal("1", Local("SELECT CustomerID FROM Operations"));
            Assert.Equal("Kapıda", Local("SELECT SpecialArea1 FROM Operations"));     // the header's other values come from the first window
            Assert.Equal("10", Local("SELECT Quantity FROM Details"));
            Assert.Equal("10", Local("SELECT StockOut FROM Products WHERE ID = 1"));
        }

        /// <summary>
        /// The checks before saving: a zero total is refused when parameter 016 says so, and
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

        /// <summary>
        /// A sales order and a sales waybill, the invoice's flow without payment. The order
        /// moves neither stock nor balance; the waybill takes the stock out; the customer's risk
        /// limit (C002: 10000, ask) stops a waybill over it when the user says No.
        /// </summary>
        [Fact]
        public void OrdersAndWaybillsAreSavedWithoutPaymentAndTheRiskLimitAsks()
        {
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Satış Siparişi (Yeni Kayıt)", f.Text);
                Assert.Null(Item(f, "MasterView", "PaymentType"));
                ChooseCustomer(f, "C002");
                Click(f, "lbMasterNext");
                Scan(f, "10*8690526010018", "8690504020026");            // 10 pieces, 1 box of 24
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
                Assert.Equal("Satış Siparişi (Eski Kayıt)", f.Text);
            });
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scSalesOrder", s);
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            Assert.Equal("2", Local("SELECT COUNT(*) FROM Details WHERE OperationType = 50"));
            Assert.Equal("11", Local("SELECT UnitID FROM Details WHERE OperationType = 50 AND ProductID = 2"));
            Assert.Equal("0", Local("SELECT StockOut FROM Products WHERE ID = 1"));
            Assert.Equal("612", Local("SELECT LoanTotal FROM Balances WHERE CustomerID = 2"));

            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Satış İrsaliyesi (Yeni Kayıt)", f.Text);
                ChooseCustomer(f, "C002");
                Click(f, "lbMasterNext");
                Scan(f, "100*8690526010025");                           // 100 boxes: 100 x 12 x 18 = 21600 over the limit
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");                              // No: stays
                Assert.True(Get<Control>(f, "plSummary").Visible);
                Click(f, "lbSummaryBack");
                EditCell(f, 0, "Quantity", "2");
                TapRow(f, "DetailsList", 0);
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
                Assert.Equal("Satış İrsaliyesi (Eski Kayıt)", f.Text);
            });
            s.Answers.Enqueue(DialogResult.No);                         // Toplam Risk ... devam etmek istiyormusunuz?
            s.Answers.Enqueue(DialogResult.Yes);                        // Evrak Kayıt Edilecektir!
            Menu("scSalesWayBill", s);
            Assert.Equal(new[] { "Toplam Risk, Açık Hesap Risk limitini aşmıştır, devam etmek istiyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations WHERE OperationType = 120"));
            Assert.Equal("2", Local("SELECT Quantity FROM Details WHERE OperationType = 120"));
            Assert.Equal("24", Local("SELECT StockOut FROM Products WHERE ID = 1"));         // 2 boxes of 12
            Assert.Equal("612", Local("SELECT LoanTotal FROM Balances WHERE CustomerID = 2"));

            // the order deleted from the list takes its lines with it
            string order = Local("SELECT DocumentNo FROM Operations WHERE OperationType = 50");
            s = new Session("frmProductOperation", f =>
            {
                OpenFromList(f, order);
                Click(f, "lbDelete");
            });
            s.Answers.Enqueue(DialogResult.Yes);                        // the new document on the screen is dropped for the list
            s.Answers.Enqueue(DialogResult.Yes);                        // Kayıt Silinecektir!
            Menu("scSalesOrder", s);
            Assert.Equal("0", Local("SELECT COUNT(*) FROM Operations WHERE OperationType = 50"));
            Assert.Equal("0", Local("SELECT COUNT(*) FROM Details WHERE OperationType = 50"));
        }

        /// <summary>
        /// The stock documents, each saved from its line screen ("Sakla"): stock in, stock
        /// out, a store transfer with its stores typed by code, the vehicle accept that takes the
        /// vehicle store's balances from the server ("Al") and the vehicle return that prepares the
        /// lines from what the vehicle holds ("Hazırla").
        /// </summary>
        [Fact]
        public void StockDocumentsAreSavedFromTheLineScreen()
        {
            Action<string, string[]> simple = (shortcut, scans) =>
            {
                Session st = new Session("frmProductOperation", f =>
                {
                    Click(f, "lbMasterNext");
                    Assert.Equal("Sakla", Get<Control>(f, "lbDetailNext").Text);
                    Scan(f, scans);
                    Click(f, "lbDetailNext");
                    Assert.EndsWith("(Eski Kayıt)", f.Text);
                });
                st.Answers.Enqueue(DialogResult.Yes);
                Menu(shortcut, st);
                Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, st.Messages.ToArray());
            };
            simple("scStockIn", new[] { "20*8690526010018" });
            Assert.Equal(20.0, Stock(1));
            Assert.Equal("2", Local("SELECT StoreInID FROM Operations WHERE OperationType = 260"));
            simple("scStockOut", new[] { "5*8690526010018" });
            Assert.Equal(15.0, Stock(1));
            Assert.Equal("2", Local("SELECT StoreOutID FROM Operations WHERE OperationType = 270"));

            // store transfer: both stores are needed; typed by code
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Depo Nakil (Yeni Kayıt)", f.Text);
                Click(f, "lbMasterNext");                              // no stores yet
                Assert.True(Get<Control>(f, "plMaster").Visible);
                EditItem(f, "MasterView", "StoreOutCode", "ARAC01", "StoreInCode");
                EditItem(f, "MasterView", "StoreInCode", "MERKEZ", "StoreOutCode");
                Assert.Equal("Merkez Depo", Item(f, "MasterView", "StoreInName").Text);
                Click(f, "lbMasterNext");
                Scan(f, "3*8690526010018");
                Click(f, "lbDetailNext");
            });
            s.Answers.Enqueue(DialogResult.OK);
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scStoreTransfer", s);
            Assert.Equal(new[] { "Giriş ve Çıkış Depo Alanlarını Boş Geçemezsiniz!", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            Assert.Equal("2", Local("SELECT StoreOutID FROM Operations WHERE OperationType = 170"));
            Assert.Equal("1", Local("SELECT StoreInID FROM Operations WHERE OperationType = 170"));
            Assert.Equal("3", Local("SELECT Quantity FROM Details WHERE OperationType = 170"));

            // vehicle accept: "Al", not a transfer slip but the vehicle store's balances on the server
            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Araç Kabul (Yeni Kayıt)", f.Text);
                Click(f, "lbMasterNext");
                Assert.Equal("Al", Get<Control>(f, "lbPrepare").Text);
                Click(f, "lbPrepare");
                Assert.Equal(new[] { "ST001", "ST002", "ST003", "ST004", "ST005" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                Assert.Equal(50.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal("TL", Convert.ToString(Line(f, "ST001", "CurrencySymbol")));
                Click(f, "lbDetailNext");
            });
            s.Answers.Enqueue(DialogResult.No);                         // ... nolu depo nakil fişi merkezden alınacaktır!
            s.Answers.Enqueue(DialogResult.Yes);                        // Araç 1 Deposu deposundaki mevcutlar alınacaktır!
            s.Answers.Enqueue(DialogResult.Yes);                        // Evrak Kayıt Edilecektir!
            Menu("scStockIncoming", s);
            Assert.Equal("Araç 1 Deposu deposundaki mevcutlar alınacaktır! Onaylıyormusunuz?", s.Messages[1]);
            Assert.Equal(65.0, Stock(1));
            Assert.Equal(40.0, Stock(2));
            Assert.Equal(48.0, Stock(4));

            // vehicle return: "Hazırla" takes what the vehicle holds
            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Araç İade (Yeni Kayıt)", f.Text);
                Click(f, "lbMasterNext");
                Assert.Equal("Hazırla", Get<Control>(f, "lbPrepare").Text);
                Click(f, "lbPrepare");
                Assert.Equal(65.0, Number(Line(f, "ST001", "Quantity")));
                Click(f, "lbDetailNext");
            });
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scStockOutgoing", s);
            Assert.Equal(0.0, Stock(1));
            Assert.Equal(0.0, Stock(2));
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations WHERE OperationType = 30"));
        }

        /// <summary>
        /// The document list. A saved invoice is opened from "Seçim", changed and saved
        /// again (stock and balance follow the change), then deleted (both given back); a document
        /// sent to the server cannot be changed; a user without the delete right of section 70
        /// cannot delete.
        /// </summary>
        [Fact]
        public void DocumentListOpensEditsAndDeletesAndGuardsSentDocuments()
        {
            Session s = new Session("frmProductOperation", f =>
            {
                NewSalesInvoice(f, "C001", "2*8690526010018");
                Assert.Equal(2.0, -Stock(1));
                OpenFromList(f, "STŞF000-000001");
                Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                Assert.Equal("Yıldız Market", Item(f, "MasterView", "CustomerName").Text);
                Click(f, "lbMasterNext");
                Assert.Equal(new[] { "ST001" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                EditCell(f, 0, "Quantity", "5");
                TapRow(f, "DetailsList", 0);
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
                Assert.Equal(5.0, -Stock(1));
                Assert.Equal("90", Local("SELECT OperationTotal FROM Operations"));
                Assert.Equal("1890", Local("SELECT LoanTotal FROM Balances WHERE CustomerID = 1"));

                // delete
                OpenFromList(f, "STŞF000-000001");
                Click(f, "lbDelete");
                Assert.Equal("0", Local("SELECT COUNT(*) FROM Operations"));
                Assert.Equal("0", Local("SELECT COUNT(*) FROM Details"));
                Assert.Equal(0.0, Stock(1));
                Assert.Equal("1800", Local("SELECT LoanTotal FROM Balances WHERE CustomerID = 1"));
                Assert.Equal("Satış Faturası (Yeni Kayıt)", f.Text);

                // a document sent to the server
                NewSalesInvoice(f, "C001", "8690526010018");
                Execute("UPDATE Operations SET Synchronized = 1");
                OpenFromList(f, "STŞF000-000002");
                Click(f, "lbMasterNext");
                EditCell(f, 0, "Quantity", "3");
                TapRow(f, "DetailsList", 0);
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
            });
            s.Answers.Enqueue(DialogResult.Yes);                        // Evrak Kayıt Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);                        // again, the change
            s.Answers.Enqueue(DialogResult.Yes);                        // Kayıt Silinecektir!
            s.Answers.Enqueue(DialogResult.Yes);                        // Evrak Kayıt Edilecektir!
            Menu("scSalesInvoice", s);
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Kayıt Silinecektir! Onaylıyormusunuz?",
                "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Merkeze Gönderilmiş Evrak Değiştirilemez!" }, s.Messages.GetRange(0, 5).ToArray());
            Assert.Equal("1", Local("SELECT Quantity FROM Details"));
            Assert.Equal(-1.0, Stock(1));

            // SATIS1 has no delete right on section 70 (rule 3)
            Login("SATIS1", "1111");
            s = new Session("frmProductOperation", f =>
            {
                OpenFromList(f, "STŞF000-000002");
                Click(f, "lbDelete");
            });
            s.Answers.Enqueue(DialogResult.Yes);                        // the new document on the screen is dropped for the list
            Menu("scSalesInvoice", s);
            Assert.Equal(new[] { "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Silme Yetkiniz Yok!" }, s.Messages.GetRange(0, 2).ToArray());
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations"));
        }

        /// <summary>
        /// Printing a saved invoice through the design fatura.xml named by the setting
        /// PrintDesignFN-70. "Yazdır" is enabled only when the licence file bm.dat exists; no
        /// licence is made, so the test calls the button's handler behind that gate: the printer
        /// panel, "Yazdır", the question, and the page goes to the printer on COM2: (the stand-in's
        /// COM2.prn), or with preview.txt to the preview window.
        /// </summary>
        [Fact]
        public void SavedInvoicePrintsThroughItsDesignToThePrinterOrThePreview()
        {
            AppSettings.WriteSettingValue("Master", "cbPrinterActive1", "True");
            AppSettings.WriteSettingValue("Master", "cbPortPrefix1", "COM");
            AppSettings.WriteSettingValue("Master", "cbPrinterPort1", "1");
            AppSettings.WriteSettingValue("Configuration", "PrintDesignFN-70", Dir + "fatura.xml");
            Action<Form> print = f =>
            {
                Assert.False(Get<Control>(f, "lbPrint").Enabled);              // no bm.dat: the licence gate
                Call(f, "lbPrint_Click", Get<Control>(f, "lbPrint"), EventArgs.Empty);
                Assert.True(Get<Control>(f, "plPrint").Visible);                // the printer to print on
                Assert.Equal("Varsayılan - 1", Item(f, "dvPrint", "cbPrinterSelection").Text);
                Click(f, "btnPrint");
                Assert.False(Get<Control>(f, "plPrint").Visible);
            };
            Session s = new Session("frmProductOperation", f =>
            {
                NewSalesInvoice(f, "C001", "2*8690526010018", "5*8690504020019");
                print(f);
            });
            s.Answers.Enqueue(DialogResult.Yes);                        // Evrak Kayıt Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);                        // Fatura Yazdırılacak!
            Menu("scSalesInvoice", s);
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Fatura Yazdırılacak! Onaylıyormusunuz?", "Yazdırma İşlemi Tamamlandı!" }, s.Messages.GetRange(0, 3).ToArray());
            string printed = Printed();
            Assert.Contains("FATURA", printed);
            Assert.Contains("F000-000001", printed);
            Assert.Contains("C001", printed);
            Assert.Contains("Eti Bur", printed);
            Assert.Contains("36.00", printed);                              // 2 x 18.00
            Assert.Contains("39.00", printed);                              // 5 x 7.80
            Assert.Contains(Convert.ToDouble(DB.ExecuteScalar("SELECT OperationTotal FROM Operations")).ToString("n"), printed);
            Assert.Contains("Teslim Alan", printed);
            Assert.True(printed.IndexOf("Miktar") < printed.IndexOf("Eti Bur") && printed.IndexOf("Eti Bur") < printed.IndexOf("Ara Toplam"));

            // preview.txt: the page goes to the preview window instead
            File.Delete(Dir + "COM2.prn");
            File.WriteAllText(Dir + "preview.txt", "");
            Login();
            Assert.True(NorteBexMain.isPreviewMode);
            string shown = null;
            s = new Session("frmProductOperation", f =>
            {
                OpenFromList(f, "STŞF000-000001");
                print(f);
                for (int i = 0; i < 100 && shown == null; i++)
                    Pump(50);                                           // the preview window comes after the last message
            });
            s.Others["Form"] = preview =>
            {
                foreach (Control c in preview.Controls)
                    if (c is TextBox)
                        shown = c.Text;
                preview.Close();
            };
            s.Answers.Enqueue(DialogResult.Yes);                        // the new document on the screen is dropped for the list
            s.Answers.Enqueue(DialogResult.Yes);                        // Fatura Yazdırılacak!
            Menu("scSalesInvoice", s);
            Assert.False(File.Exists(Dir + "COM2.prn"));
            Assert.NotNull(shown);
            Assert.Contains("FATURA", shown);
            Assert.Contains("Teslim Alan", shown);
        }

        /// <summary>
        /// The price monitor ("Fiyat Gör"). A scanned barcode shows the product's name, its
        /// default sales and purchase prices of that unit, its VAT and its balance (here from the
        /// server's vehicle store, cbUseWSForBalance); an unknown barcode says so.
        /// </summary>
        [Fact]
        public void PriceMonitorShowsNamePricesVatAndBalanceOfABarcode()
        {
            AppSettings.WriteSettingValue("Master", "cbShowPurchasePrice", "True");
            AppSettings.WriteSettingValue("Master", "cbUseWSForBalance", "True");
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.True(Get<Control>(f, "plPriceMonitor").Visible);
                Assert.False(Get<Control>(f, "plMaster").Visible);
                Assert.Equal(0, Get<ComboBox>(f, "cbFiyatGorAramaTipi").SelectedIndex);   // barcode
                Type(Get<Control>(f, "tbBarcode"), "8690526010025", Keys.Enter);          // ST001 in boxes of 12
                Assert.Equal("Eti Burçak 131 g", Get<Control>(f, "lbProductName").Text);
                Assert.Equal("Satış: 170.00 TL / KOLİ", Get<Control>(f, "lbProductPriceSales").Text);
                Type(Get<Control>(f, "tbBarcode"), "8690526010018", Keys.Enter);          // the same in pieces
                Assert.Equal("Satış: 15.00 TL / ADET", Get<Control>(f, "lbProductPriceSales").Text);
                Assert.Equal("Alış: 10.00 TL / ADET", Get<Control>(f, "lbProductPricePurchase").Text);
                Assert.Equal("KDV: %20.00", Get<Control>(f, "lbProductVAT").Text);
                Assert.Equal("Mik: 50.00 ADET", Get<Control>(f, "lblProductBalance").Text);   // ARAC01 on the server
                Assert.Equal("", Get<Control>(f, "tbBarcode").Text);
                Type(Get<Control>(f, "tbBarcode"), "1234567890123", Keys.Enter);
                Click(f, "lbClosePriceMonitor");
            });
            Menu("scPriceMonitor", s);
            Assert.Equal(new[] { "Kayıt Bulunamadı!" }, s.Messages.ToArray());
        }

        /// <summary>
        /// Stock counts. A controlled count takes known products through the search; an
        /// uncontrolled count takes whatever is scanned as it is (the barcode kept on the line,
        /// repeats added up) with "Ekle" instead of the search, and a tap on a line's unit cell
        /// deletes it. Neither moves the stock.
        /// </summary>
        [Fact]
        public void StockCountsControlledAndUncontrolledAreSaved()
        {
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Stok Sayım (Yeni Kayıt)", f.Text);
                Assert.Equal("Kontrollü", Item(f, "MasterView", "IsControlled").Text);
                Item(f, "MasterView", "Notes").Text = "Raf 1";
                Click(f, "lbMasterNext");
                Assert.Equal("Sakla", Get<Control>(f, "lbDetailNext").Text);
                Scan(f, "8690526010018", "8690526010018", "12*8690504020019");
                Assert.Equal(2.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal(12.0, Number(Line(f, "ST002", "Quantity")));
                Click(f, "lbDetailNext");
                Assert.Equal("Stok Sayım (Eski Kayıt)", f.Text);

                // uncontrolled
                Click(f, "lbNew");
                ((Resco.Controls.DetailView.ItemComboBox)Item(f, "MasterView", "IsControlled")).SelectedIndex = 1;
                Click(f, "lbMasterNext");
                Assert.False(Get<Control>(f, "lbProductSearchField").Visible);
                Assert.Equal("Ekle", Get<Control>(f, "lbProductFind").Text);
                Assert.Equal(2, List(f, "DetailsList").Templates["Header"].CellTemplates.Count);
                Scan(f, "8690526010018", "9990000000001", "8690526010018", "4444");
                Assert.Equal(new[] { "8690526010018", "9990000000001", "4444" }, Column(Table(f, "Details"), "SpecialArea1").ToArray());
                Assert.Equal(new[] { "2", "1", "1" }, Column(Table(f, "Details"), "Quantity").ToArray());
                TapRow(f, "DetailsList", 2);
                TapCell(f, "DetailsList", 2, "Unit");                  // the last one was a mistake
                Assert.Equal(2, Column(Table(f, "Details"), "SpecialArea1").Count);
                Click(f, "lbDetailNext");
                Assert.Equal("Stok Sayım (Eski Kayıt)", f.Text);
            });
            s.Answers.Enqueue(DialogResult.Yes);
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scStockInventory", s);
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            Assert.Equal("2", Local("SELECT COUNT(*) FROM Operations WHERE OperationType = 10"));
            Assert.Equal("Raf 1", Local("SELECT Notes FROM Operations WHERE OperationType = 10 ORDER BY ID"));
            Assert.Equal("2", Local("SELECT Quantity FROM Details WHERE ProductID = 1"));
            Assert.Equal("2", Local("SELECT Quantity FROM Details WHERE ProductID = -1 AND SpecialArea1 = '8690526010018'"));
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Details WHERE ProductID = -1 AND SpecialArea1 = '9990000000001'"));
            Assert.Equal("0", Local("SELECT COUNT(*) FROM Details WHERE SpecialArea1 = '4444'"));
            Assert.Equal(0.0, Stock(1));
        }

        /// <summary>
        /// Shipping from the loaded orders. By route the open orders of the route's
        /// customers come as lines (such a shipment is printed, not saved); by customer the
        /// scanned quantities fill the order lines and "Sakla" saves them as the chosen document
        /// type, taking the stock out; goods receipt does the same from the purchase orders.
        /// </summary>
        [Fact]
        public void ShippingFillsTheLoadedOrdersByRouteAndByCustomer()
        {
            TerminalUpdate(true);
            LoadOrders("scLoadOrderSell");
            Assert.Equal("SS000001", Local("SELECT FISNO FROM SHOrder WHERE CARIID = 2"));

            // by route: R02 (Salı) holds Güneş Büfe, whose order SS000001 has 24 ST001 open and 24 of 36 ST004
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Sevkiyat (Yeni Kayıt)", f.Text);
                Item(f, "MasterView", "Route").Value = 2;
                Assert.Equal(2, ((System.Collections.ArrayList)((Resco.Controls.DetailView.ItemComboBox)Item(f, "MasterView", "Customer")).DataSource).Count);
                Click(f, "lbMasterNext");
                Assert.Equal(new[] { "ST001", "ST004" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                Assert.Equal(new[] { "24", "24" }, Column(Table(f, "Details"), "OrderQuantity").ToArray());
                Click(f, "lbDetailNext");
                Assert.True(Get<Control>(f, "plDetail").Visible);
            });
            Menu("scShippingSell", s);
            Assert.Equal("Rotadan oluşturulan sevkiyat kaydedilemez!", s.Messages[0]);
            Assert.Equal("0", Local("SELECT COUNT(*) FROM Operations"));

            // by customer: 10 of the 24 pieces and the 24 bottles still open as a sales waybill
            s = new Session("frmProductOperation", f =>
            {
                Item(f, "MasterView", "Customer").Value = 2;
                Assert.Equal("Satış İrsaliyesi", Item(f, "MasterView", "DocumentType").Text);
                Click(f, "lbMasterNext");
                Assert.Equal("Sakla", Get<Control>(f, "lbDetailNext").Text);
                Scan(f, "30*8690526010018");                            // more than the 24 ordered: refused, the line stays open
                Assert.Equal(0.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal("0", Convert.ToString(Line(f, "ST001", "OrderClosed")));
                Scan(f, "10*8690526010018", "24*8690504040017");
                Assert.Equal(10.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal(14.0, Number(Line(f, "ST001", "DifferenceQuantity")));
                Assert.Equal("1", Convert.ToString(Line(f, "ST004", "OrderClosed")));
                Click(f, "lbDetailNext");
                Assert.Equal("Sevkiyat (Eski Kayıt)", f.Text);
            });
            s.AnswerTo["Sipariş Edilen Miktara Ulaşıldı/Aşıldı!"] = DialogResult.OK;
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scShippingSell", s);
            Assert.Equal("Sipariş Edilen Miktara Ulaşıldı/Aşıldı!", s.Messages[0]);
            Assert.Contains("Evrak Kayıt Edilecektir! Onaylıyormusunuz?", s.Messages);
            Assert.Equal("240", Local("SELECT OperationType FROM Operations"));
            Assert.Equal("120", Local("SELECT OrderSaveType FROM Operations"));
            Assert.Equal("2", Local("SELECT CustomerID FROM Operations"));
            Assert.Equal("2", Local("SELECT COUNT(*) FROM Details WHERE OrderID = (SELECT ID FROM SHOrder WHERE FISNO = 'SS000001')"));
            Assert.Equal(10.0, -Stock(1));
            Assert.Equal(24.0, -Stock(4));

            // goods receipt from the purchase order AS000001: 50 ST003
            LoadOrders("scLoadOrderBuy");
            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Mal Kabul (Yeni Kayıt)", f.Text);
                Item(f, "MasterView", "Customer").Value = 4;
                Click(f, "lbMasterNext");
                Scan(f, "50*8690526030016");
                Click(f, "lbDetailNext");
            });
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scShippingBuy", s);
            Assert.Equal("245", Local("SELECT OperationType FROM Operations WHERE CustomerID = 4"));
            Assert.Equal(50.0, Stock(3));
        }

        /// <summary>
        /// Serial numbers. On a stock-in line of the serial product ST005 a tap on the
        /// quantity opens the serial panel: serials are generated from a first one (A98, ...,
        /// counting on), one is typed and added, the warranty start and months go with them, and
        /// "Tamam" makes their count the line's quantity; saved, they are in stock. A sales invoice
        /// then finds the product by a serial's number ("Seri No" search), the serial is ticked in
        /// the list of serials in stock and goes out.
        /// </summary>
        [Fact]
        public void SerialNumbersAreEnteredGeneratedAndSoldByTheirNumber()
        {
            string start = DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy");
            Session s = new Session("frmProductOperation", f =>
            {
                Click(f, "lbMasterNext");
                Scan(f, "8680000050015");                               // Mobil Yazıcı, serial numbers in use
                Assert.Equal("1", Convert.ToString(Line(f, "ST005", "SerialInUse")));
                TapRow(f, "DetailsList", 0);
                TapCell(f, "DetailsList", 0, "Quantity");
                Assert.True(Get<Control>(f, "plSerial").Visible);
                Assert.Equal("1", Get<Control>(f, "tbQuantity").Text);
                Assert.Equal("30", Get<Control>(f, "tbWarrantyDay").Text);
                Get<Control>(f, "tbSerialNo").Text = "A98";
                Get<Control>(f, "tbQuantity").Text = "3";
                Get<Control>(f, "tbWarrantyStartDate").Text = start;
                Get<Control>(f, "tbWarrantyDay").Text = "24";
                Click(f, "lbGenerateSerial");
                Get<Control>(f, "tbSerialNo").Text = "YZC-7";
                Click(f, "lbAddSerial");
                Assert.Equal(new[] { "A98", "A99", "B00", "YZC-7" }, Column(Table(f, "SelectSerials"), "SerialNo").ToArray());
                Assert.Equal(4, List(f, "SerialsList").SelectedRows.Length);
                Click(f, "lbSerialOk");
                Assert.False(Get<Control>(f, "plSerial").Visible);
                Assert.Equal(4.0, Number(Line(f, "ST005", "Quantity")));
                Click(f, "lbDetailNext");
            });
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scStockIn", s);
            Assert.Equal(new[] { "Evrak Kayıt Edilecektir! Onaylıyormusunuz?" }, s.Messages.ToArray());
            Assert.Equal("4", Local("SELECT COUNT(*) FROM Serials WHERE ProductID = 5 AND State = 0"));
            Assert.Equal("24", Local("SELECT WarrantyMonth FROM Serials WHERE SerialNo = 'A99'"));
            Assert.Equal(DateTime.ParseExact(start, "dd/MM/yyyy", null).AddMonths(24), Convert.ToDateTime(DB.ExecuteScalar("SELECT WarrantyLastDate FROM Serials WHERE SerialNo = 'B00'")).Date);
            Assert.Equal("4", Local("SELECT COUNT(*) FROM SerialDetails WHERE OperationType = 260"));
            Assert.Equal(4.0, Stock(5));

            // sold by its serial number
            s = new Session("frmProductOperation", f =>
            {
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                Click(f, "lbProductSearchField");                       // Seri No
                Assert.Equal("Seri No", Get<Control>(f, "lbProductSearchField").Text);
                Scan(f, "A99");
                Assert.Equal(1.0, Number(Line(f, "ST005", "Quantity")));
                // the serial itself: the quantity's tap lists the serials in stock, A99 is ticked
                TapRow(f, "DetailsList", 0);
                TapCell(f, "DetailsList", 0, "Quantity");
                Assert.True(Get<Control>(f, "plSerial").Visible);
                Assert.False(Get<Control>(f, "lbGenerateSerial").Visible);
                List<string> inStock = Column(Table(f, "SelectSerials"), "SerialNo");
                Assert.Equal(new[] { "A98", "A99", "B00", "YZC-7" }, inStock.ToArray());
                TapRow(f, "SerialsList", inStock.IndexOf("A99"));
                Assert.Equal(1, List(f, "SerialsList").SelectedRows.Length);
                Click(f, "lbSerialOk");
                Assert.Equal(1.0, Number(Line(f, "ST005", "Quantity")));
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
            });
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scSalesInvoice", s);
            Assert.Equal("1", Local("SELECT State FROM Serials WHERE SerialNo = 'A99'"));
            Assert.Equal("0", Local("SELECT State FROM Serials WHERE SerialNo = 'A98'"));
            Assert.Equal(3.0, Stock(5));
        }

        /// <summary>
        /// The server on the line screen: the stock of the line's product in every store
        /// ("Mik" header, ExecuteDS on STK_AYLIK), its price list ("Fiyat" header; a double tap
        /// takes a price), a line by tracking number (FindTrackingNumber), and a sales invoice of
        /// the server taken in by its number (a tap on "Fatura No", GetInvoice).
        /// </summary>
        [Fact]
        public void LineScreenAsksTheServerForStockPricesTrackingNumbersAndInvoices()
        {
            Session s = new Session("frmProductOperation", f =>
            {
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                Scan(f, "8690526010018");
                TapRow(f, "DetailsList", 0);

                TapHeader(f, "DetailsList", "lblQuantity");
                Assert.True(Get<Control>(f, "plStockQueryResult").Visible);
                DataTable stock = (DataTable)List(f, "StockQueryResultList").DataSource;
                Assert.Equal(new[] { "MERKEZ", "ARAC01" }, Column(stock, "CODE").ToArray());
                Assert.Equal(new[] { "400", "50" }, Column(stock, "QUANTITY").ToArray());
                Click(f, "lbProductFind");                              // Kapat
                Assert.False(Get<Control>(f, "plStockQueryResult").Visible);

                TapHeader(f, "DetailsList", "lblPrice");
                Assert.True(Get<Control>(f, "plPriceListResult").Visible);
                List<string> names = Column(Table(f, "PriceListResult"), "PriceName");
                Assert.Contains("BAYİ", names);
                DoubleTapRow(f, "PriceListResultList", names.IndexOf("BAYİ"));
                Assert.False(Get<Control>(f, "plPriceListResult").Visible);
                Assert.Equal(16.2, Number(Line(f, "ST001", "Price")));  // 13.50 + 20 % VAT

                for (int i = 0; i < 5; i++)
                    Click(f, "lbProductSearchField");
                Assert.Equal("TakipNo", Get<Control>(f, "lbProductSearchField").Text);
                Scan(f, "TK0001");
                Assert.Equal("TK0001", Convert.ToString(Line(f, "ST003", "TrackingNo")));
                Assert.True(Convert.ToDouble(Line(f, "ST003", "Quantity")) > 0);
                Scan(f, "TK9999");

                // a new invoice: the server's FS000001 by its number
                Click(f, "lbDetailBack");
                Click(f, "lbNew");
                Item(f, "MasterView", "DocumentNo").Text = "FS000001";
                TapItem(f, "MasterView", "DocumentNo");
                Assert.Equal("C001", Item(f, "MasterView", "CustomerCode").Text);
                Assert.Equal(new[] { "ST001" }, Column(Table(f, "Details"), "ProductCode").ToArray());
                Assert.Equal(100.0, Number(Line(f, "ST001", "Quantity")));
                Assert.Equal(15.0, Number(Line(f, "ST001", "Price")));
            });
            s.Answers.Enqueue(DialogResult.OK);                         // Takip No Bulunamadı!
            s.Answers.Enqueue(DialogResult.Yes);                        // Yaptığınız Değişiklikler İptal Edilecektir!
            s.Answers.Enqueue(DialogResult.Yes);                        // FS000001 numaralı fiş merkezden alınacaktır!
            Menu("scSalesInvoice", s);
            Assert.Equal(new[] { "Takip No Bulunamadı!", "Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?",
                "FS000001 numaralı fiş merkezden alınacaktır! Onaylıyormusunuz?", "FS000001 numaralı fiş aktarıldı!" }, s.Messages.GetRange(0, 4).ToArray());
        }

        /// <summary>
        /// Saving with the server: with auto-send on for sales invoices and the stock check
        /// (the handheld's, then the server's), a line within the handheld's stock but over the
        /// vehicle store's balance on the server is refused by the server; within it the invoice is
        /// saved, sent (OnlineSync) and marked sent.
        /// </summary>
        [Fact]
        public void InvoiceIsCheckedAgainstTheServersStockAndSentAfterSaving()
        {
            AppSettings.WriteSettingValue("Master", "cbAutoSync", "True");
            AppSettings.WriteSettingValue("Master", "AutoSyncSection-70", "True");
            AppSettings.WriteSettingValue("Master", "cbCheckProductBalance", "True");
            // the handheld's own stock check comes first: 100 pieces taken in
            Session s = new Session("frmProductOperation", f =>
            {
                Click(f, "lbMasterNext");
                Scan(f, "100*8690526010018");
                Click(f, "lbDetailNext");
            });
            s.Answers.Enqueue(DialogResult.Yes);
            Menu("scStockIn", s);
            Assert.Equal(100.0, Stock(1));

            s = new Session("frmProductOperation", f =>
            {
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                Scan(f, "60*8690526010018");                           // ARAC01 holds 50 on the server
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
                Assert.Equal("0", Local("SELECT COUNT(*) FROM Operations WHERE OperationType = 70"));
                Click(f, "lbMasterNext");                               // refused: back on the header
                EditCell(f, 0, "Quantity", "5");
                TapRow(f, "DetailsList", 0);
                Click(f, "lbDetailNext");
                Click(f, "lbSummaryNext");
                Assert.Equal("Satış Faturası (Eski Kayıt)", f.Text);
            });
            s.AnswerTo["Evrak Kayıt Edilip Merkeze Gönderilecektir!"] = DialogResult.Yes;
            Menu("scSalesInvoice", s);
            Assert.Equal("Evrak Kayıt Edilip Merkeze Gönderilecektir! Onaylıyormusunuz?", s.Messages[0]);
            Assert.Contains("Eti Burçak", s.Messages[1]);
            Assert.Contains("Evrak Merkeze Gönderildi!", s.Messages);
            Assert.Equal("1", Local("SELECT COUNT(*) FROM Operations WHERE OperationType = 70"));
            Assert.Equal("1", Local("SELECT Synchronized FROM Operations WHERE OperationType = 70"));
            DataTable sent = NorteBexMain.ByteWS.ExecuteDS("1234", "ORNEK", "Fatura", "SELECT FISNO, GENELTOPLAM FROM FATURA WHERE FISNO = 'STŞF000-000001'").Tables["Fatura"];
            Assert.Equal(1, sent.Rows.Count);
            Assert.Equal(Math.Round(Convert.ToDouble(DB.ExecuteScalar("SELECT OperationTotal FROM Operations WHERE OperationType = 70")), 2), Math.Round(Convert.ToDouble(sent.Rows[0]["GENELTOPLAM"]), 2));
        }

        /// <summary>
        /// Cash payment: with the collections module (a licensed module, switched on for
        /// the test as the licence would: the payment types other than "Açık" are offered only
        /// then) a cash sales invoice takes its collection while it is saved (the collection
        /// window owned by the invoice, "Sakla"), and with "go to collection after saving" the
        /// collection screen opens afterwards.
        /// </summary>
        [Fact]
        public void CashSalesInvoiceTakesItsCollectionAndOpensTheCollectionScreen()
        {
            AppSettings.WriteSettingValue("Master", "cbGoRevenueAfterSave", "True");
            bool revenueEnabled = NorteBexMain.RevenueEnabled;
            NorteBexMain.RevenueEnabled = true;
            try
            {
                List<NorteBex.frmRevenue> collections = new List<NorteBex.frmRevenue>();
                Session s = new Session("frmProductOperation", f =>
                {
                    Resco.Controls.DetailView.ItemComboBox payment = (Resco.Controls.DetailView.ItemComboBox)Item(f, "MasterView", "PaymentType");
                    payment.SelectedIndex = 1;
                    Assert.Equal("Nakit", payment.Text);
                    ChooseCustomer(f, "C001");
                    Click(f, "lbMasterNext");
                    Scan(f, "10*8690526010018");                        // 180.00
                    Click(f, "lbDetailNext");
                    Click(f, "lbSummaryNext");
                    Assert.Equal("Satış Faturası (Eski Kayıt)", f.Text);
                });
                s.Others["frmRevenue"] = r =>
                {
                    NorteBex.frmRevenue collection = (NorteBex.frmRevenue)r;
                    collections.Add(collection);
                    if (collection.oboRelatedRevenue)
                    {
                        Assert.Equal(180.0, collection.oboTotal);
                        Click(r, "lbSave");                             // the invoice's own collection
                    }
                    else
                        r.Close();                                      // the collection screen after saving
                };
                s.AnswerTo["Evrak Kayıt Edilecektir!"] = DialogResult.Yes;
                Menu("scSalesInvoice", s);
                Assert.Equal(2, collections.Count);
                Assert.True(collections[0].oboRelatedRevenue);
                Assert.False(collections[1].oboRelatedRevenue);
                Assert.Equal(Sync.PaymentType.ptCash, collections[1].oboPayment);
                Assert.Equal("1", Local("SELECT PaymentType FROM Operations"));
                string revenue = Local("SELECT RevenueID FROM Operations");
                Assert.True(Convert.ToInt32(revenue) > 0);
                Assert.Equal(Local("SELECT ID FROM Operations"), Local("SELECT OperationID FROM CurrentMT WHERE ID = " + revenue));
                Assert.Equal("180", Local("SELECT SUM(Total) FROM CurrentDT WHERE CurrentID = " + revenue));
                // the debt of the invoice and the collection against it
                Assert.Equal("1980", Local("SELECT LoanTotal FROM Balances WHERE CustomerID = 1"));
                Assert.Equal("680", Local("SELECT CreditTotal FROM Balances WHERE CustomerID = 1"));
            }
            finally
            {
                NorteBexMain.RevenueEnabled = revenueEnabled;
            }
        }

        /// <summary>
        /// The line layouts of Design\SI_DL_WOC.Xml and SI_DL_WC.Xml as the settings cut them: the
        /// selected line keeps its discount and payment-plan rows only when those are in use; with
        /// currencies a line shows and edits its currency and rate; the detail special area takes
        /// the last column.
        /// </summary>
        [Fact]
        public void LineLayoutsFollowTheCurrencyDiscountPlanAndSpecialAreaSettings()
        {
            Func<Form, List<string>> selected = f =>
            {
                List<string> names = new List<string>();
                foreach (Resco.Controls.AdvancedList.Cell c in List(f, "DetailsList").Templates["Selected"].CellTemplates)
                    names.Add(c.Name);
                return names;
            };
            // without currency: 5 cells, + 10 discount cells, + 6 plan cells
            Session s = new Session("frmProductOperation", f =>
            {
                Assert.Equal(new[] { "Name", "lblDelete", "Quantity", "Unit", "Price" }, selected(f).ToArray());
                Assert.Equal(20, List(f, "DetailsList").Templates["Selected"].Height);
            });
            Menu("scSalesInvoice", s);
            AppSettings.WriteSettingValue("Master", "cbUseDiscounts", "True");
            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal(15, selected(f).Count);
                Assert.Equal("Discount5", selected(f)[14]);
                Assert.Equal(60, List(f, "DetailsList").Templates["Selected"].Height);
            });
            Menu("scSalesInvoice", s);

            // with currency, plans on and discounts off: 13 + 6 cells; the rate of a foreign line edited
            AppSettings.WriteSettingValue("Master", "cbUseDiscounts", "False");
            AppSettings.WriteSettingValue("Master", "cbUsePRPlans", "True");
            AppSettings.WriteSettingValue("Master", "cbUseCurrency", "True");
            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal(19, selected(f).Count);
                Assert.Equal(new[] { "Currency", "CurrencyValue" }, selected(f).GetRange(9, 2).ToArray());
                Assert.Equal("PRPlan", selected(f)[18]);
                ChooseCustomer(f, "C001");
                Click(f, "lbMasterNext");
                Scan(f, "8680000050015");                               // Mobil Yazıcı: 95.00 USD
                Assert.Equal("USD", Convert.ToString(Line(f, "ST005", "CurrencySymbol")));
                EditCell(f, 0, "CurrencyValue", "32.5");
                TapRow(f, "DetailsList", 0);
                Assert.Equal(32.5, Number(Line(f, "ST005", "LocalCurrencyValue")));
                Assert.Equal(Math.Round(Convert.ToDouble(Line(f, "ST005", "PriceCurrency")) * 32.5, 2), Number(Line(f, "ST005", "Price")));
                // a typed price is in local currency: the currency price follows at the rate
                EditCell(f, 0, "Price", "3250");
                TapRow(f, "DetailsList", 0);
                Assert.Equal(3250.0, Number(Line(f, "ST005", "Price")));
                Assert.Equal(100.0, Number(Line(f, "ST005", "PriceCurrency")));
            });
            Menu("scSalesInvoice", s);

            // the detail special area (without currency)
            AppSettings.WriteSettingValue("Master", "cbUseCurrency", "False");
            AppSettings.WriteSettingValue("Master", "cbUseDetailSA", "True");
            AppSettings.WriteSettingValue("Master", "tbUseDetailSA", "Not");
            s = new Session("frmProductOperation", f =>
            {
                Assert.Equal("Not", List(f, "DetailsList").Templates["Header"].CellTemplates[4].CellSource.ConstantData);
                Assert.Equal("SpecialArea2", selected(f)[selected(f).Count - 1]);
            });
            Menu("scSalesInvoice", s);
        }

        /// <summary>
        /// The customer search's fields and criteria: by a part of the name, and by route
        /// day (the seller's routes loaded with the terminal update).
        /// </summary>
        [Fact]
        public void CustomerIsFoundByPartOfTheNameAndByRouteDay()
        {
            TerminalUpdate(true);
            Session s = new Session("frmProductOperation", f =>
            {
                TapItem(f, "MasterView", "CustomerName");
                Click(f, "lbCustomerSearchField");                       // Adı
                Click(f, "lbCustomerSearchCriteria");                    // Başında
                Click(f, "lbCustomerSearchCriteria");                    // İçinde
                Assert.Equal("Adı", Get<Control>(f, "lbCustomerSearchField").Text);
                Assert.Equal("İçinde", Get<Control>(f, "lbCustomerSearchCriteria").Text);
                Type(Get<Control>(f, "tbCustomerSearchText"), "market", Keys.Enter);
                Assert.Equal(new[] { "C001" }, Column(Table(f, "CustomerSearchResult"), "Code").ToArray());
                Click(f, "lbCustomerFind");                              // Kapat

                TapItem(f, "MasterView", "CustomerName");
                Click(f, "lbCustomerSearchField");                       // Ö.Alan
                Click(f, "lbCustomerSearchField");                       // Gün
                ComboBox days = Get<ComboBox>(f, "cbDays");
                Assert.True(days.Visible);
                days.SelectedIndex = 2;                                  // Salı: route R02
                Application.DoEvents();
                Assert.Equal(new[] { "C002" }, Column(Table(f, "CustomerSearchResult"), "Code").ToArray());
                DoubleTapRow(f, "CustomerSearchResultList", 0);
                Assert.Equal("C002", Item(f, "MasterView", "CustomerCode").Text);
                Assert.Equal("Güneş Büfe", Item(f, "MasterView", "CustomerName").Text);
            });
            Menu("scSalesInvoice", s);
        }
    }
}
