/*
 * Builds sales, order, waybill and invoice summaries for a date range from the local SQL CE
 * database, shows them in a list and prints them to a serial printer. The report type combo
 * decides the flow. Index 0 fills ReportList with a fixed-order ArrayList of SalesReportItem rows,
 * and indexes 1 to 3 fill it with a DataTable of product quantities. Printing reads whatever
 * ReportList.DataSource holds, so it depends on that shape and order. The first paint restores the
 * last report type, which reloads the list templates and clears the data. Go then fills the list,
 * and Print shows the printer choice panel or prints directly, depending on the printer settings
 * loaded at form load.
 */
namespace Reports
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.SqlServerCe;
	using Bluebird.Printer;
	using Microsoft.WindowsCE.Forms;
	using LorreRex.CF;
	using Resco.Controls.AdvancedList;
	using System.ComponentModel;
	using Resco.Controls.DetailView;
	using Customers;
	using Sync;
	using SalesReportItem = Customers.ReportItem;

	/// <summary>
	/// Full-screen report form. Its state is the date text boxes, the report type combo,
	/// ReportList.DataSource and the printer fields filled in frmReports_Load.
	/// </summary>
	public class frmReports : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel plMaster;
        private System.Windows.Forms.Panel plMasterHeader;
        /// <summary>
        /// Holds either an ArrayList of SalesReportItem (type 0) or a DataTable (types 1 to 3). A
        /// null DataSource is how btnPrint_Click knows no report has been run yet.
        /// </summary>
        private Resco.Controls.AdvancedList.AdvancedList ReportList;
        /// <summary>
        /// Read with DateTime.ParseExact in "dd/MM/yyyy" format by lbGo_Click; the same text is
        /// printed as is in the report title.
        /// </summary>
        private System.Windows.Forms.TextBox tbFirstDate;
        private System.Windows.Forms.TextBox tbLastDate;
        private System.Windows.Forms.Panel plFilter;
        private LorreRex.CF.ByteLabel lbGo;
        private LorreRex.CF.ByteLabel lbPrint;
        private LorreRex.CF.ByteLabel lbClose;
        /// <summary>
        /// Overlay panel for choosing a printer. lbPrint_Click shows it only when both printers are
        /// active and no choice has been saved; while it is visible the other controls are
        /// disabled.
        /// </summary>
        private System.Windows.Forms.Panel plPrint;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// Its combo item named "cbPrinterSelection" is bound in frmReports_Load to a list of two
        /// SerialPrinter objects. Its index is saved on closing and restored on load.
        /// </summary>
        private Resco.Controls.DetailView.DetailView dvPrint;
        private System.Windows.Forms.CheckBox cbDontAskAgain;
        /// <summary>
        /// Index 0 is the movement summary and indexes 1, 2 and 3 are the order, waybill and
        /// invoice quantity reports. Each handler branches on this index.
        /// </summary>
        private System.Windows.Forms.ComboBox cbReportType;

        /// <summary>
        /// Sum of the sales, retail sales and withheld sales totals from the last type 0 run; reset
        /// to zero at the start of each run.
        /// </summary>
        public double SalesTotal = 0;
        /// <summary>
        /// Sum of the cash, credit card, cheque and voucher revenue totals from the last type 0
        /// run; reset with SalesTotal.
        /// </summary>
        public double RevenueTotal = 0;
        /// <summary>
        /// -1 means no printer is active, 0 means both printers are active and the user picks one,
        /// and 1 or 2 means only that printer is active.
        /// </summary>
        public int ActivePrinterIndex = -1;
        /// <summary>
        /// Loaded from the "Print" settings key built from opReports. When true, lbPrint_Click
        /// skips the selection panel even with both printers active and uses the combo's current
        /// index.
        /// </summary>
        private bool prnDontAskAgain = false;
        /// <summary>
        /// Guards frmReports_Paint so that its layout pass and report-type restore run only on the
        /// first paint.
        /// </summary>
        public bool Painted = false;
        private LorreRex.CF.ByteKeyboard LocalKeyboard;
        /// <summary>
        /// Chooses between the form's own LocalKeyboard and the system InputPanel. Every focus and
        /// button handler checks it before enabling one of them.
        /// </summary>
        private bool useTurkishKeyboard = false;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.ComponentModel.IContainer components;

        public frmReports()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Resco.Controls.DetailView.Item item1 = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemComboBox itemComboBox1 = new Resco.Controls.DetailView.ItemComboBox();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReports));
            Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell1 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell2 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell3 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell4 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell5 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell6 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell7 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.plMaster = new System.Windows.Forms.Panel();
            this.plPrint = new System.Windows.Forms.Panel();
            this.cbDontAskAgain = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dvPrint = new Resco.Controls.DetailView.DetailView();
            this.ReportList = new Resco.Controls.AdvancedList.AdvancedList();
            this.plFilter = new System.Windows.Forms.Panel();
            this.tbLastDate = new System.Windows.Forms.TextBox();
            this.tbFirstDate = new System.Windows.Forms.TextBox();
            this.lbGo = new LorreRex.CF.ByteLabel();
            this.plMasterHeader = new System.Windows.Forms.Panel();
            this.cbReportType = new System.Windows.Forms.ComboBox();
            this.lbPrint = new LorreRex.CF.ByteLabel();
            this.lbClose = new LorreRex.CF.ByteLabel();
            this.LocalKeyboard = new LorreRex.CF.ByteKeyboard();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.plMaster.SuspendLayout();
            this.plPrint.SuspendLayout();
            this.plFilter.SuspendLayout();
            this.plMasterHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // plMaster
            // 
            this.plMaster.Controls.Add(this.plPrint);
            this.plMaster.Controls.Add(this.ReportList);
            this.plMaster.Controls.Add(this.plFilter);
            this.plMaster.Controls.Add(this.plMasterHeader);
            this.plMaster.Location = new System.Drawing.Point(0, 0);
            this.plMaster.Name = "plMaster";
            this.plMaster.Size = new System.Drawing.Size(224, 264);
            // 
            // plPrint
            // 
            this.plPrint.BackColor = System.Drawing.Color.CornflowerBlue;
            this.plPrint.Controls.Add(this.cbDontAskAgain);
            this.plPrint.Controls.Add(this.btnExit);
            this.plPrint.Controls.Add(this.btnPrint);
            this.plPrint.Controls.Add(this.dvPrint);
            this.plPrint.Location = new System.Drawing.Point(2, 94);
            this.plPrint.Name = "plPrint";
            this.plPrint.Size = new System.Drawing.Size(220, 86);
            this.plPrint.Visible = false;
            // 
            // cbDontAskAgain
            // 
            this.cbDontAskAgain.BackColor = System.Drawing.Color.AliceBlue;
            this.cbDontAskAgain.Location = new System.Drawing.Point(12, 35);
            this.cbDontAskAgain.Name = "cbDontAskAgain";
            this.cbDontAskAgain.Size = new System.Drawing.Size(197, 20);
            this.cbDontAskAgain.TabIndex = 4;
            this.cbDontAskAgain.Text = "Bu fiş için bu yazıcıyı kullan!";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(147, 62);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 20);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Vazgeç";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(78, 62);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(66, 20);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Yazdır";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dvPrint
            // 
            this.dvPrint.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.TextBoxButton;
            this.dvPrint.BackColor = System.Drawing.Color.AliceBlue;
            this.dvPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvPrint.ForeColor = System.Drawing.SystemColors.HighlightText;
            item1.Enabled = false;
            item1.Height = 10;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemComboBox1.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            itemComboBox1.Label = "Yazıcı";
            itemComboBox1.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            itemComboBox1.LabelForeColor = System.Drawing.SystemColors.Desktop;
            itemComboBox1.Name = "cbPrinterSelection";
            itemComboBox1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.dvPrint.Items.Add(item1);
            this.dvPrint.Items.Add(itemComboBox1);
            this.dvPrint.LabelWidth = 49;
            this.dvPrint.Location = new System.Drawing.Point(1, 1);
            this.dvPrint.Name = "dvPrint";
            this.dvPrint.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Compact;
            this.dvPrint.Size = new System.Drawing.Size(216, 84);
            this.dvPrint.TabIndex = 2;
            // 
            // ReportList
            // 
            this.ReportList.BackColor = System.Drawing.Color.White;
            this.ReportList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[] {
                        resources.GetString("ReportList.HeaderRow")});
            this.ReportList.KeyNavigation = true;
            this.ReportList.Location = new System.Drawing.Point(1, 52);
            this.ReportList.Name = "ReportList";
            this.ReportList.SelectedTemplateIndex = 2;
            this.ReportList.ShowHeader = true;
            this.ReportList.Size = new System.Drawing.Size(218, 203);
            this.ReportList.TabIndex = 1;
            this.ReportList.TemplateIndex = 1;
            // 
            // HeaderTemplate
            // 
            rowTemplate1.BackColor = System.Drawing.Color.CornflowerBlue;
            textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell1.Bounds = new System.Drawing.Rectangle(0, 0, 170, 18);
            textCell1.CellSource.ConstantData = "Açıklama";
            textCell1.ForeColor = System.Drawing.Color.White;
            textCell1.Name = "Info";
            textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell2.Bounds = new System.Drawing.Rectangle(170, 0, 55, 18);
            textCell2.CellSource.ConstantData = "Tutar";
            textCell2.ForeColor = System.Drawing.Color.White;
            textCell2.Name = "Total";
            textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            rowTemplate1.CellTemplates.Add(textCell1);
            rowTemplate1.CellTemplates.Add(textCell2);
            rowTemplate1.Height = 18;
            rowTemplate1.Name = "Header";
            // 
            // UnSelectedTemplate
            // 
            rowTemplate2.BackColor = System.Drawing.Color.AliceBlue;
            textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell3.Bounds = new System.Drawing.Rectangle(0, 0, 140, 18);
            textCell3.CellSource.ColumnName = "Info";
            textCell3.Name = "Info";
            textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell4.Bounds = new System.Drawing.Rectangle(140, 0, 55, 18);
            textCell4.CellSource.ColumnName = "Total";
            textCell4.FormatString = "{0:n}";
            textCell4.Name = "Total";
            textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell5.Bounds = new System.Drawing.Rectangle(195, 0, 30, 18);
            textCell5.CellSource.ColumnName = "Currency";
            textCell5.Name = "Currency";
            textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate2.CellTemplates.Add(textCell3);
            rowTemplate2.CellTemplates.Add(textCell4);
            rowTemplate2.CellTemplates.Add(textCell5);
            rowTemplate2.Height = 18;
            rowTemplate2.Name = "UnSelected";
            // 
            // SelectedTemplate
            // 
            rowTemplate3.BackColor = System.Drawing.Color.LightSteelBlue;
            textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell6.Bounds = new System.Drawing.Rectangle(0, 0, 170, 18);
            textCell6.CellSource.ColumnName = "Info";
            textCell6.ForeColor = System.Drawing.Color.White;
            textCell6.Name = "Info";
            textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell7.Bounds = new System.Drawing.Rectangle(140, 0, 55, 18);
            textCell7.CellSource.ColumnName = "Total";
            textCell7.ForeColor = System.Drawing.Color.White;
            textCell7.FormatString = "{0:n}";
            textCell7.Name = "Total";
            textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell8.Bounds = new System.Drawing.Rectangle(195, 0, 30, 18);
            textCell8.CellSource.ColumnName = "Currency";
            textCell8.ForeColor = System.Drawing.Color.White;
            textCell8.Name = "Currency";
            textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate3.CellTemplates.Add(textCell6);
            rowTemplate3.CellTemplates.Add(textCell7);
            rowTemplate3.CellTemplates.Add(textCell8);
            rowTemplate3.Height = 18;
            rowTemplate3.Name = "Selected";
            // 
            // ListTemplate
            // 
            this.ReportList.Templates.Add(rowTemplate1);
            this.ReportList.Templates.Add(rowTemplate2);
            this.ReportList.Templates.Add(rowTemplate3);
            // 
            // plFilter
            // 
            this.plFilter.BackColor = System.Drawing.Color.AliceBlue;
            this.plFilter.Controls.Add(this.tbLastDate);
            this.plFilter.Controls.Add(this.tbFirstDate);
            this.plFilter.Controls.Add(this.lbGo);
            this.plFilter.Location = new System.Drawing.Point(2, 26);
            this.plFilter.Name = "plFilter";
            this.plFilter.Size = new System.Drawing.Size(222, 25);
            // 
            // tbLastDate
            // 
            this.tbLastDate.Location = new System.Drawing.Point(79, 2);
            this.tbLastDate.Name = "tbLastDate";
            this.tbLastDate.Size = new System.Drawing.Size(72, 23);
            this.tbLastDate.TabIndex = 0;
            this.tbLastDate.GotFocus += new System.EventHandler(this.tbFirstDate_GotFocus);
            // 
            // tbFirstDate
            // 
            this.tbFirstDate.Location = new System.Drawing.Point(1, 2);
            this.tbFirstDate.Name = "tbFirstDate";
            this.tbFirstDate.Size = new System.Drawing.Size(72, 23);
            this.tbFirstDate.TabIndex = 1;
            this.tbFirstDate.GotFocus += new System.EventHandler(this.tbFirstDate_GotFocus);
            // 
            // lbGo
            // 
            this.lbGo.BackColor = System.Drawing.Color.AliceBlue;
            this.lbGo.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbGo.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbGo.blText = "Devam";
            this.lbGo.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.lbGo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbGo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbGo.FontName = "Tahoma";
            this.lbGo.FontSize = 8;
            this.lbGo.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbGo.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbGo.Location = new System.Drawing.Point(166, 2);
            this.lbGo.Name = "lbGo";
            this.lbGo.Size = new System.Drawing.Size(50, 21);
            this.lbGo.TabIndex = 2;
            this.lbGo.Text = "Devam";
            this.lbGo.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbGo.Click += new System.EventHandler(this.lbGo_Click);
            // 
            // plMasterHeader
            // 
            this.plMasterHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plMasterHeader.Controls.Add(this.cbReportType);
            this.plMasterHeader.Controls.Add(this.lbPrint);
            this.plMasterHeader.Controls.Add(this.lbClose);
            this.plMasterHeader.Location = new System.Drawing.Point(1, 1);
            this.plMasterHeader.Name = "plMasterHeader";
            this.plMasterHeader.Size = new System.Drawing.Size(222, 25);
            // 
            // cbReportType
            // 
            this.cbReportType.Items.Add("Satış Raporu");
            this.cbReportType.Items.Add("Sipariş Raporu");
            this.cbReportType.Items.Add("İrsaliye Raporu");
            this.cbReportType.Items.Add("Fatura Raporu");
            this.cbReportType.Location = new System.Drawing.Point(0, 0);
            this.cbReportType.Name = "cbReportType";
            this.cbReportType.Size = new System.Drawing.Size(116, 23);
            this.cbReportType.TabIndex = 2;
            this.cbReportType.SelectedIndexChanged += new System.EventHandler(this.cbReportType_SelectedIndexChanged);
            // 
            // lbPrint
            // 
            this.lbPrint.BackColor = System.Drawing.Color.Silver;
            this.lbPrint.blBackColor = System.Drawing.Color.Silver;
            this.lbPrint.blForeColor = System.Drawing.Color.DimGray;
            this.lbPrint.blText = "Yazdır";
            this.lbPrint.BorderColor = System.Drawing.Color.DimGray;
            this.lbPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPrint.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbPrint.FontName = "Tahoma";
            this.lbPrint.FontSize = 8;
            this.lbPrint.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbPrint.ForeColor = System.Drawing.Color.DimGray;
            this.lbPrint.Location = new System.Drawing.Point(122, 2);
            this.lbPrint.Name = "lbPrint";
            this.lbPrint.Size = new System.Drawing.Size(42, 21);
            this.lbPrint.TabIndex = 0;
            this.lbPrint.Text = "Yazdır";
            this.lbPrint.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbPrint.Click += new System.EventHandler(this.lbPrint_Click);
            // 
            // lbClose
            // 
            this.lbClose.BackColor = System.Drawing.Color.Silver;
            this.lbClose.blBackColor = System.Drawing.Color.Silver;
            this.lbClose.blForeColor = System.Drawing.Color.DimGray;
            this.lbClose.blText = "Kapat";
            this.lbClose.BorderColor = System.Drawing.Color.DimGray;
            this.lbClose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbClose.FontName = "Tahoma";
            this.lbClose.FontSize = 8;
            this.lbClose.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbClose.ForeColor = System.Drawing.Color.DimGray;
            this.lbClose.Location = new System.Drawing.Point(167, 2);
            this.lbClose.Name = "lbClose";
            this.lbClose.Size = new System.Drawing.Size(50, 21);
            this.lbClose.TabIndex = 1;
            this.lbClose.Text = "Kapat";
            this.lbClose.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbClose.Click += new System.EventHandler(this.lbClose_Click);
            // 
            // LocalKeyboard
            // 
            this.LocalKeyboard.Active = true;
            this.LocalKeyboard.Location = new System.Drawing.Point(254, 94);
            this.LocalKeyboard.Name = "LocalKeyboard";
            this.LocalKeyboard.Size = new System.Drawing.Size(246, 123);
            this.LocalKeyboard.TabIndex = 5;
            this.LocalKeyboard.TabStop = false;
            this.LocalKeyboard.Text = "LocalKeyboard";
            this.LocalKeyboard.KeyboardPressed += new LorreRex.CF.OnKeyboardPressedEventHandler(this.LocalKeyboard_KeyboardPressed);
            // 
            // frmReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.LocalKeyboard);
            this.Controls.Add(this.plMaster);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReports";
            this.Text = "Raporlar";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReports_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmReports_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmReports_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmReports_KeyUp);
            this.plMaster.ResumeLayout(false);
            this.plPrint.ResumeLayout(false);
            this.plFilter.ResumeLayout(false);
            this.plMasterHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Printer status callback. Only the pair wParam 4 and lParam 1 does anything, showing a
        /// "printer cover open" message. Every call returns 1, whatever the arguments.
        /// </summary>
        public long OnPrinterMessage( int wParam, int lParam)
        {
            // Any other wParam, or any other lParam under 4, is ignored silently.
            switch( wParam) {
                case 4:
                    switch( lParam) {
                        case 1:
                            MessageBox.Show( "Yazıcı kapağı açık");
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return 1;
        }
		/// <summary>
		/// Runs once before the first paint. It may probe printer 1, sets the window style, fills
		/// both dates with today, loads keyboard and printer settings, derives ActivePrinterIndex,
		/// binds the printer combo and sizes ReportList for the screen DPI.
		/// </summary>
		private void frmReports_Load(object sender, System.EventArgs e)
		{
            Bluebird.Printer.Printer TestPrinter;
            
            bool cbPrinterActive1, cbPrinterActive2;
            ArrayList pList;
            // The port name is built as prefix plus (stored port index + 1) plus ":", so a stored
            // "12" with prefix "COM" gives "COM13:". Only that exact name makes the form open and
            // close a printer object before continuing.
            if (AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":" == "COM13:")
            {
                TestPrinter = new Bluebird.Printer.Printer();
                // Pauses 100 ms after creating the printer object and before opening it.
                System.Threading.Thread.Sleep(100);
                try
                {
                    // An Open failure is only shown to the user. WaitUntilPrintEnd and Close still
                    // run on the same object afterwards.
                    TestPrinter.Open(0);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);
                }
                TestPrinter.WaitUntilPrintEnd();
                TestPrinter.Close();
            }

            // On Windows CE the form gets a fixed border and is maximized; on Windows Mobile it is
            // then set back to a normal window state.
            if (frmMain.WinCE)
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                WindowState = FormWindowState.Maximized;
                if (frmMain.WinMobile)
                    WindowState = FormWindowState.Normal;
            }
            // Both dates default to today, in the same "dd/MM/yyyy" format that lbGo_Click parses.
            tbFirstDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            tbLastDate.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // Convert.ToBoolean accepts "True" or "False" text and throws on anything else, so the
            // stored value has to be one of those words.
            useTurkishKeyboard = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbTurkishKeyboard", "False"));

            cbPrinterActive1 = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive1", "False"));
            cbPrinterActive2 = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive2", "False"));
            // The key ends with the integer value of opReports. btnPrint_Click writes the same key
            // when the user confirms "use this printer from now on".
            prnDontAskAgain = Convert.ToBoolean(AppSettings.ReadSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opReports), "False"));
            
            // Reset first so that with neither printer active the form keeps -1, and
            // btnPrint_Click then refuses to print.
            ActivePrinterIndex = -1;
            
            // Trace: both active gives 0, only printer 1 gives 1, only printer 2 gives 2, and the
            // first assignment of 0 is overwritten only in the one-sided cases.
            if (cbPrinterActive1 || cbPrinterActive2)
            {
                ActivePrinterIndex = 0;
                if (cbPrinterActive1 && !cbPrinterActive2)
                    ActivePrinterIndex = 1;
                if (!cbPrinterActive1 && cbPrinterActive2)
                    ActivePrinterIndex = 2;

                // Both printers are always added, in order, whichever of them is active, so combo
                // index 0 is printer 1 and index 1 is printer 2. btnPrint_Click indexes this list
                // with the combo's SelectedIndex.
                pList = new ArrayList();
                // Each entry takes its display name, a port string built with the same prefix plus
                // (index + 1) rule, and its send threshold (default 10) from the "Master"
                // settings.
                pList.Add(new SerialPrinter( AppSettings.ReadSettingValue( "Master", "tbPrinterName1", "Varsayılan - 1"), 
                    AppSettings.ReadSettingValue( "Master", "cbPortPrefix1", "COM") + (Convert.ToInt32( AppSettings.ReadSettingValue( "Master", "cbPrinterPort1", "1")) + 1) + ":",
                    Convert.ToInt32( AppSettings.ReadSettingValue( "Master", "ntTreshold1", "10"))));
                pList.Add(new SerialPrinter( AppSettings.ReadSettingValue( "Master", "tbPrinterName2", "Varsayılan - 2"), 
                    AppSettings.ReadSettingValue( "Master", "cbPortPrefix2", "COM") + (Convert.ToInt32( AppSettings.ReadSettingValue( "Master", "cbPrinterPort2", "1")) + 1) + ":",
                    Convert.ToInt32( AppSettings.ReadSettingValue( "Master", "ntTreshold2", "10"))));
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DisplayMember = "PrinterName";
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DataSource = pList;
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Search", "ReportLSPI", "0"));
            }

            Cursor.Current = Cursors.Default;

            // Scale factor relative to 96 DPI. At 192 DPI both parts become 2.0, and at 96 DPI
            // they stay 1.0.
            SizeF ds = this.CurrentAutoScaleDimensions;
            ds.Height /= 96;
            ds.Width /= 96;

            // The form size is divided by the factor before Scale multiplies it back, so
            // ReportList ends up matching the form. At a factor of 2, a 480-pixel-wide form gives
            // 240, which Scale returns to 480.
            ReportList.Bounds = new System.Drawing.Rectangle(this.ReportList.Left, this.ReportList.Top,
                Convert.ToInt32(this.Width / ds.Width),
                Convert.ToInt32(this.Height / ds.Height));

            ReportList.Scale(ds);
            ReportList.Bounds = ReportList.Bounds;
		}

        /// <summary>
        /// Close raises Closing, which saves the report type and printer index.
        /// </summary>
        private void lbClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns the sum of OperationTotal for operations of one type whose CreationDate lies
        /// within FirstDate and LastDate, both ends included. If no rows match, SUM gives NULL,
        /// which arrives as DBNull and leaves the result at 0.
        /// </summary>
        private double GetDocTotal(OperationType rpType, DateTime FirstDate, DateTime LastDate)
        {
            SqlCeCommand selectCommand = new SqlCeCommand();

            selectCommand.Connection = frmMain.DBConnection;
            // The "?" placeholders are positional, so the parameters must be added in the same
            // order as they appear in the SQL; their names are only labels.
            selectCommand.CommandText = "SELECT SUM(OperationTotal) FROM Operations WHERE (OperationType = ?) AND (CreationDate >= ?) AND (CreationDate <= ?)";

            selectCommand.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            selectCommand.Parameters.Add("@FirstDate", SqlDbType.DateTime, 8, "FirstDate");
            selectCommand.Parameters.Add("@LastDate", SqlDbType.DateTime, 8, "LastDate");

            // The enum value is assigned directly as the Int parameter value.
            selectCommand.Parameters["@OperationType"].Value = rpType;
            selectCommand.Parameters["@FirstDate"].Value = FirstDate;
            selectCommand.Parameters["@LastDate"].Value = LastDate;

            object DocTotal = null;
            double Total = 0;

            DocTotal = selectCommand.ExecuteScalar();
            if (DocTotal != System.DBNull.Value)
                Total = Convert.ToDouble(DocTotal);
            selectCommand.Dispose();

            return Total;
        }

        /// <summary>
        /// Sums CurrentDT.LocalTotal for detail rows of one detail kind (cash, card, cheque or
        /// voucher) whose header in CurrentMT is a revenue operation created in the range, with
        /// process type credit.
        /// </summary>
        private double GetRevTotal(CurrentDetailType rpType, DateTime FirstDate, DateTime LastDate)
        {
            SqlCeCommand selectCommand = new SqlCeCommand();

            selectCommand.Connection = frmMain.DBConnection;
            // The operation type, process type and detail type parameters all have to be in place
            // here, otherwise detail rows of other kinds would be counted.
            selectCommand.CommandText = "SELECT SUM(CurrentDT.LocalTotal) FROM CurrentDT WHERE (CurrentDT.CurrentID IN (SELECT ID FROM CurrentMT WHERE (OperationType = ?) AND (CreationDate >= ?) AND (CreationDate <= ?))) AND (CurrentDT.ProcessType = ?) AND (CurrentDT.DetailType = ?)";

            selectCommand.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            selectCommand.Parameters.Add("@FirstDate", SqlDbType.DateTime, 8, "FirstDate");
            selectCommand.Parameters.Add("@LastDate", SqlDbType.DateTime, 8, "LastDate");
            selectCommand.Parameters.Add("@ProcessType", SqlDbType.Int, 4, "ProcessType");
            selectCommand.Parameters.Add("@DetailType", SqlDbType.Int, 4, "DetailType");

            // The header filter is always opRevenue, whatever rpType is passed. rpType only
            // chooses the detail kind, through the last placeholder.
            selectCommand.Parameters["@OperationType"].Value = OperationType.opRevenue;
            selectCommand.Parameters["@FirstDate"].Value = FirstDate;
            selectCommand.Parameters["@LastDate"].Value = LastDate;
            selectCommand.Parameters["@ProcessType"].Value = CurrentProcessType.cprCredit;
            selectCommand.Parameters["@DetailType"].Value = rpType;

            object DocTotal = null;
            double Total = 0;

            DocTotal = selectCommand.ExecuteScalar();
            if (DocTotal != System.DBNull.Value)
                Total = Convert.ToDouble(DocTotal);
            selectCommand.Dispose();

            return Total;
        }

        /// <summary>
        /// Counts the operations of one type in the date range. COUNT(*) never yields NULL, so the
        /// result is 0 or more, returned as a double and shown by the caller as, for example, "3".
        /// </summary>
        private double GetDocCount(OperationType rpType, DateTime FirstDate, DateTime LastDate)
        {
            SqlCeCommand selectCommand = new SqlCeCommand();

            selectCommand.Connection = frmMain.DBConnection;
            selectCommand.CommandText = "SELECT COUNT(*) FROM Operations WHERE (OperationType = ?) AND (CreationDate >= ?) AND (CreationDate <= ?)";

            selectCommand.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            selectCommand.Parameters.Add("@FirstDate", SqlDbType.DateTime, 8, "FirstDate");
            selectCommand.Parameters.Add("@LastDate", SqlDbType.DateTime, 8, "LastDate");

            selectCommand.Parameters["@OperationType"].Value = rpType;
            selectCommand.Parameters["@FirstDate"].Value = FirstDate;
            selectCommand.Parameters["@LastDate"].Value = LastDate;

            object DocCount = null;
            double Total = 0;

            DocCount = selectCommand.ExecuteScalar();
            if (DocCount != System.DBNull.Value)
                Total = Convert.ToDouble(DocCount);
            selectCommand.Dispose();

            return Total;
        }

        /// <summary>
        /// Counts the detail rows that GetRevTotal adds up, using the same header, process type and
        /// detail type filter, so each count and total pair describe the same rows.
        /// </summary>
        private double GetRevCount(CurrentDetailType rpType, DateTime FirstDate, DateTime LastDate)
        {
            SqlCeCommand selectCommand = new SqlCeCommand();

            selectCommand.Connection = frmMain.DBConnection;
            selectCommand.CommandText = "SELECT COUNT(*) FROM CurrentDT WHERE (CurrentDT.CurrentID IN (SELECT ID FROM CurrentMT WHERE (OperationType = ?) AND (CreationDate >= ?) AND (CreationDate <= ?))) AND (CurrentDT.ProcessType = ?) AND (CurrentDT.DetailType = ?)";

            selectCommand.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
            selectCommand.Parameters.Add("@FirstDate", SqlDbType.DateTime, 8, "FirstDate");
            selectCommand.Parameters.Add("@LastDate", SqlDbType.DateTime, 8, "LastDate");
            selectCommand.Parameters.Add("@ProcessType", SqlDbType.Int, 4, "ProcessType");
            selectCommand.Parameters.Add("@DetailType", SqlDbType.Int, 4, "DetailType");

            selectCommand.Parameters["@OperationType"].Value = OperationType.opRevenue;
            selectCommand.Parameters["@FirstDate"].Value = FirstDate;
            selectCommand.Parameters["@LastDate"].Value = LastDate;
            selectCommand.Parameters["@ProcessType"].Value = CurrentProcessType.cprCredit;
            selectCommand.Parameters["@DetailType"].Value = rpType;

            object DocCount = null;
            double Total = 0;

            DocCount = selectCommand.ExecuteScalar();
            if (DocCount != System.DBNull.Value)
                Total = Convert.ToDouble(DocCount);
            selectCommand.Dispose();

            return Total;
        }

        /// <summary>
        /// Runs the selected report for the entered dates and binds the result to ReportList. A
        /// date that does not parse ends in the format message, and the wait cursor is always
        /// cleared.
        /// </summary>
        private void lbGo_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Re-enables the on-screen input method. Failures of InputPanel are swallowed, so
                // a device without one still runs the report.
                if (useTurkishKeyboard)
                    LocalKeyboard.Active = true;
                else
                {
                    try
                    {
                        inputPanel.Enabled = true;
                    }
                    catch { };
                }

                // The null provider uses the current culture. Text not in "dd/MM/yyyy" raises the
                // FormatException handled below.
                DateTime FirstDate = DateTime.ParseExact(tbFirstDate.Text, "dd/MM/yyyy", null);
                // One day is added so that the "<=" filters cover the whole last day. For day D,
                // FirstDate is midnight at the start of D and LastDate is midnight at the start of
                // D+1, so every record made on D falls inside.
                DateTime LastDate = DateTime.ParseExact(tbLastDate.Text, "dd/MM/yyyy", null).AddDays(1);
                // Builds exactly 13 rows in a fixed order: 0 purchases, 1 withheld purchases, 2
                // sales returns, 3 sales, 4 retail sales, 5 withheld sales, 6 orders, 7 cash, 8
                // card, 9 cheque, 10 voucher, 11 stock accept, 12 stock return. btnPrint_Click
                // reads them by these positions, so the order must not change.
                if (cbReportType.SelectedIndex == 0)
                {
                    ArrayList rList = new ArrayList();
                    double curTotal = 0;
                    SalesTotal = 0;
                    RevenueTotal = 0;
                    
                    rList.Add(new SalesReportItem("Alışlar (" + Convert.ToString(GetDocCount(OperationType.opPurchaseInvoice, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", GetDocTotal(OperationType.opPurchaseInvoice, FirstDate, LastDate)), "TL"));
                    rList.Add(new SalesReportItem("Tevkifatlı Alışlar (" + Convert.ToString(GetDocCount(OperationType.opArrestedPurchaseInvoice, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", GetDocTotal(OperationType.opArrestedPurchaseInvoice, FirstDate, LastDate)), "TL"));
                    rList.Add(new SalesReportItem("İadeler (" + Convert.ToString(GetDocCount(OperationType.opSalesInvoiceReturn, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", GetDocTotal(OperationType.opSalesInvoiceReturn, FirstDate, LastDate)), "TL"));
                    // For the three sales kinds, the total is kept in curTotal so that the same
                    // value is both shown and added to SalesTotal.
                    curTotal = GetDocTotal(OperationType.opSalesInvoice, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("Satışlar (" + Convert.ToString(GetDocCount(OperationType.opSalesInvoice, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    SalesTotal = SalesTotal + curTotal;
                    curTotal = GetDocTotal(OperationType.opRetailInvoice, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("Perakende Satışlar (" + Convert.ToString(GetDocCount(OperationType.opRetailInvoice, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    SalesTotal = SalesTotal + curTotal;
                    curTotal = GetDocTotal(OperationType.opArrestedSalesInvoice, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("Tevkifatlı Satışlar (" + Convert.ToString(GetDocCount(OperationType.opArrestedSalesInvoice, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    SalesTotal = SalesTotal + curTotal;
                    rList.Add(new SalesReportItem("Siparişler (" + Convert.ToString(GetDocCount(OperationType.opSalesOrder, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", GetDocTotal(OperationType.opSalesOrder, FirstDate, LastDate)), "TL"));
                    // Revenue rows take their counts and totals from CurrentDT through GetRevCount
                    // and GetRevTotal, and their totals are added to RevenueTotal.
                    curTotal = GetRevTotal(CurrentDetailType.cdCashRevenue, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("Nakit Tahsilatlar (" + Convert.ToString(GetRevCount(CurrentDetailType.cdCashRevenue, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    RevenueTotal = RevenueTotal + curTotal;
                    curTotal = GetRevTotal(CurrentDetailType.cdCreditCardRevenue, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("K.K. Tahsilatlar (" + Convert.ToString(GetRevCount(CurrentDetailType.cdCreditCardRevenue, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    RevenueTotal = RevenueTotal + curTotal;
                    curTotal = GetRevTotal(CurrentDetailType.cdBankCheckRevenue, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("Çek (" + Convert.ToString(GetRevCount(CurrentDetailType.cdBankCheckRevenue, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    RevenueTotal = RevenueTotal + curTotal;
                    curTotal = GetRevTotal(CurrentDetailType.cdVoucherRevenue, FirstDate, LastDate);
                    rList.Add(new SalesReportItem("Senet (" + Convert.ToString(GetRevCount(CurrentDetailType.cdVoucherRevenue, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", curTotal), "TL"));
                    RevenueTotal = RevenueTotal + curTotal;
                    rList.Add(new SalesReportItem("Araç Kabul (" + Convert.ToString(GetDocCount(OperationType.opStockAccept, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", GetDocTotal(OperationType.opStockAccept, FirstDate, LastDate)), "TL"));
                    rList.Add(new SalesReportItem("Araç İade (" + Convert.ToString(GetDocCount(OperationType.opStockReturn, FirstDate, LastDate)) + " fiş)", 
                                                    String.Format("{0:n}", GetDocTotal(OperationType.opStockReturn, FirstDate, LastDate)), "TL"));
                    // When enabled, appends a blank row, a heading row and one row per unit after
                    // the 13 fixed rows, and printing reads these from position 13 on.
                    if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "CalculateQuantities", "False")))
                    {
                        rList.Add(new SalesReportItem("", "", ""));
                        rList.Add(new SalesReportItem("Satış Miktar Toplamları", "", ""));

                        SqlCeDataAdapter selectAdapter = new SqlCeDataAdapter();
                        SqlCeCommand selectCommand = new SqlCeCommand();

                        DataTable qTable = new DataTable( "QT");

                        selectCommand.Connection = frmMain.DBConnection;
                        // Sums each detail quantity divided by its product's base unit multiplier
                        // and groups the result by Details.UnitID. The unit is the default unit
                        // for ProductType 0 or the unit with SequenceNo 0 for ProductType 1, and
                        // operations are limited to types 70 and 100 in the range.
                        selectCommand.CommandText = "SELECT Details.UnitID, SUM(Details.Quantity / Units.Multiplier) Quantity FROM Details LEFT JOIN Products ON (Products.ID = Details.ProductID) LEFT JOIN Units ON (Units.ProductID = Details.ProductID) AND (((Products.ProductType = 0) AND (Units.DefaultUnit = 1)) OR ((Products.ProductType = 1) AND (Units.SequenceNo = 0))) WHERE (Details.OperationID IN (SELECT ID FROM Operations WHERE ((OperationType=70)OR(OperationType=100)) AND (CreationDate >= ?) AND (CreationDate <= ?))) GROUP BY Details.UnitID";
                        selectCommand.Parameters.Add("@FirstDate", SqlDbType.DateTime, 8, "FirstDate");
                        selectCommand.Parameters.Add("@LastDate", SqlDbType.DateTime, 8, "LastDate");
                        selectCommand.Parameters["@FirstDate"].Value = FirstDate;
                        selectCommand.Parameters["@LastDate"].Value = LastDate;
                        selectAdapter.SelectCommand = selectCommand;
                        selectAdapter.Fill(qTable);
                        // Parameters are cleared so that the same command object can be reused for
                        // the unit code lookups below.
                        selectCommand.Parameters.Clear();

                        foreach (DataRow pRow in qTable.Rows)
                        {
                            // Looks up each group's unit code in Lookups. If no row is found,
                            // ExecuteScalar returns null and Convert.ToString turns it into an
                            // empty currency cell.
                            selectCommand.CommandText = "SELECT Code FROM Lookups WHERE ID = ?";
                            selectCommand.Parameters.Clear();
                            selectCommand.Parameters.AddWithValue("@UnitID", pRow["UnitID"]);
                            rList.Add(new SalesReportItem("",
                                String.Format("{0:n}", Convert.ToDouble(pRow["Quantity"])), Convert.ToString(selectCommand.ExecuteScalar())));
                        }

                        selectCommand.Dispose();
                        selectAdapter.Dispose();
                    }
                    ReportList.DataSource = rList;
                }
                // Types 1 to 3 share one query and differ only in the operation type bound to the
                // first placeholder.
                if (cbReportType.SelectedIndex == 1 || cbReportType.SelectedIndex == 2 || cbReportType.SelectedIndex == 3)
                {
                    SqlCeDataAdapter selectAdapter = new SqlCeDataAdapter();
                    SqlCeCommand selectCommand = new SqlCeCommand();

                    DataTable qTable = new DataTable("QT");

                    selectCommand.Connection = frmMain.DBConnection;
                    // Sums Quantity per product and unit code. Units is joined on product and
                    // unit, and Lookups supplies the unit code shown in the "Unit" column that
                    // printing reads.
                    selectCommand.CommandText =
                        "select D.ProductID, P.Code, P.Name, L.Code Unit , sum(D.Quantity) Quantity " +
                        "from Details D " +
                        "left join Products P on P.ID = D.ProductID " +
                        "left join Units U on D.ProductID = U.ProductID AND D.UnitID = U.UnitID " +
                        "left join Lookups L on L.ID = U.UnitID " +
                        "where D.OperationID in " +
                        "(select ID from Operations O where O.OperationType=? and O.CreationDate >= ? AND O.CreationDate <= ?) " +
                        "group by D.ProductID, P.Code, P.Name, L.Code";
                    selectCommand.Parameters.Add("@OpType", SqlDbType.Int, 8, "OpType");
                    selectCommand.Parameters.Add("@FirstDate", SqlDbType.DateTime, 8, "FirstDate");
                    selectCommand.Parameters.Add("@LastDate", SqlDbType.DateTime, 8, "LastDate");
            
                    switch (cbReportType.SelectedIndex)
                    {
                        case 1:
                        {
                            // The sales order, waybill and invoice types select the operations for the
                            // order, waybill and invoice reports, matching combo positions 1, 2
                            // and 3.
                            selectCommand.Parameters["@OpType"].Value = (int)OperationType.opSalesOrder;
                            break;
                        }
                        case 2:
                        {
                            selectCommand.Parameters["@OpType"].Value = (int)OperationType.opSalesWayBill;
                            break;
                        }
                        case 3:
                        {
                            selectCommand.Parameters["@OpType"].Value = (int)OperationType.opSalesInvoice;
                            break;
                        }
                        default:
                        {
                            selectCommand.Parameters["@OpType"].Value = -1;
                            break;
                        }
                    }

                    selectCommand.Parameters["@FirstDate"].Value = FirstDate;
                    selectCommand.Parameters["@LastDate"].Value = LastDate;

                    selectAdapter.SelectCommand = selectCommand;
                    selectAdapter.Fill(qTable);
                    // A DataTable replaces any earlier ArrayList, and btnPrint_Click casts the
                    // DataSource according to the current combo index.
                    ReportList.DataSource = qTable;
                    selectCommand.Dispose();
                    selectAdapter.Dispose();
                    if (qTable.Rows.Count == 0)
                        MessageBox.Show("Kriterlere Uyan Kayıt Buunamadı!");
                }
            }
            catch (FormatException)
            {
                // Shows today's date in the expected format as an example in the message.
                MessageBox.Show("Tarih " + DateTime.Now.ToString("dd/MM/yyyy") + " biçiminde olmalıdır!");
            }
            finally
            {
                // Runs on every exit path, including exceptions other than FormatException that
                // propagate out of the handler.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes one fixed-width field. Empty text writes nothing at all, not even padding. Longer
        /// text is cut to PrnLength, converted to the printer character set, then padded left,
        /// right or centred. With an alignment not listed, the field is written unpadded.
        /// </summary>
        private void PrintToEngine(SmartDevicePrintEngine PE, int x, int y, string PrnText, int PrnLength, AlignmentType AL)
        {
            if (PrnText != "")
            {
                // Truncation happens before character set conversion. For example, a 50-character
                // title with PrnLength 45 keeps its first 45 characters.
                if (PrnText.Length > PrnLength)
                    PrnText = PrnText.Substring(0, PrnLength);
                PrnText = PrnTools.ConvertToDosCharSet(PrnText);
                switch (AL)
                {
                    case AlignmentType.atLeft:
                    {
                        // Left alignment pads on the right: "Sales" with width 10 becomes "Sales"
                        // followed by five spaces.
                        PrnText = PrnText.PadRight(PrnLength, ' ');
                        break;
                    }
                    case AlignmentType.atRigt:
                    {
                        PrnText = PrnText.PadLeft(PrnLength, ' ');
                        break;
                    }
                    case AlignmentType.atCenter:
                    {
                        PrnText = PrnTools.CenterString(PrnLength, PrnText);
                        break;
                    }
                }
                PE.WriteToLogicalPage(x, y, PrnText);
            }
        }

        /// <summary>
        /// Prints a report row in three columns: description in columns 1 to 32, total
        /// right-aligned in columns 33 to 42, and currency in columns 44 to 46. A total already
        /// formatted as "1,234.50" comes through as "  1,234.50".
        /// </summary>
        private void PrintItem(SmartDevicePrintEngine PE, int y, SalesReportItem prnItem)
        {
            PrintToEngine(PE, 1, y, prnItem.Info, 32, AlignmentType.atLeft);
            PrintToEngine(PE, 33, y, String.Format("{0:n}",prnItem.Total), 10, AlignmentType.atRigt);
            PrintToEngine(PE, 44, y, prnItem.Currency, 3, AlignmentType.atLeft);
        }

        /// <summary>
        /// Shows the printer panel only when both printers are active and no choice has been saved.
        /// Every other case goes straight to btnPrint_Click, which checks for missing printers and
        /// missing data.
        /// </summary>
        private void lbPrint_Click(object sender, System.EventArgs e)
        {
            if (useTurkishKeyboard)
                LocalKeyboard.Active = true;
            else
            {
                try
                {
                    inputPanel.Enabled = true;
                }
                catch { };
            }

            // While the panel is visible, the list, dates and buttons are disabled, so the user
            // can only print or cancel from the panel.
            if ((ActivePrinterIndex == 0) && (!prnDontAskAgain))
            {
                plPrint.Visible = true;
                ReportList.Enabled = false;
                lbPrint.Enabled = false;
                lbClose.Enabled = false;
                tbFirstDate.Enabled = false;
                tbLastDate.Enabled = false;
                lbGo.Enabled = false;
            }
            else
            {
                // Called with a null sender; btnPrint_Click does not use its arguments.
                btnPrint_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks for a printer and for report data, asks for confirmation, may save the "don't ask
        /// again" choice, then lays out and prints or previews the report. The controls are
        /// re-enabled at the end whether or not printing happened.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            bool goPrint = true;
            DialogResult reselect;
            bool nonZeroDocuments;

            // The checks run in order and each one is skipped once goPrint is false, so the user
            // sees at most one error message.
            if (ActivePrinterIndex == -1)
            {
                goPrint = false;
                MessageBox.Show("Tanımlanmış Yazıcı Yok!");
            }

            if (goPrint && (ReportList.DataSource == null))
            {
                goPrint = false;
                MessageBox.Show("Yazdırılacak Rapor Yok! Önce Devam ile raporu alınız.");
            }

            if (goPrint)
            {
                // Button2 (No) is the default answer, so confirming takes a deliberate Yes.
                reselect = MessageBox.Show("Rapor Yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                goPrint = reselect == DialogResult.Yes;
            }

            if (goPrint)
            {
                // The check box is only visible on the printer panel. Once confirmed, the choice
                // is kept for this form and written to settings for later sessions.
                if (cbDontAskAgain.Checked)
                {
                    reselect = MessageBox.Show("Bu rapor artık sürekli seçtiğiniz yazıcıdan yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (reselect == DialogResult.Yes)
                    {
                        prnDontAskAgain = true;
                        AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opReports), "True");
                    }
                }
            }

            // Lets pending window messages run, so the closed message boxes are repainted before
            // printing.
            Application.DoEvents();

            // When true, a section header is printed only if one of its rows has a total above
            // zero, and only rows with a total above zero are printed.
            nonZeroDocuments = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbNonZeroDocuments", "False"));
            try
            {
                if (goPrint)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    SmartDevicePrintEngine PE = new SmartDevicePrintEngine();
                    PE.mainForm = this;

                    // With a single active printer, its port and threshold are read from the
                    // numbered settings keys. ActivePrinterIndex 2 reads cbPortPrefix2,
                    // cbPrinterPort2 and ntTreshold2.
                    if (ActivePrinterIndex > 0)
                    {
                        PE.Port = AppSettings.ReadSettingValue("Master", "cbPortPrefix" + Convert.ToString(ActivePrinterIndex), "COM") + (Convert.ToInt32( AppSettings.ReadSettingValue( "Master", "cbPrinterPort" + Convert.ToString(ActivePrinterIndex), "1")) + 1) + ":";
                        PE.sendTreshold = Convert.ToInt32( AppSettings.ReadSettingValue( "Master", "ntTreshold" + Convert.ToString(ActivePrinterIndex), "10"));
                    }
                    else
                    {
                        // Index 0 means both printers are active, so frmReports_Load has bound
                        // this list and the combo index picks the SerialPrinter entry.
                        ArrayList pList = (ArrayList)((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DataSource;
                        SerialPrinter SelectedPrinter = ((SerialPrinter)pList[((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex]);
                        PE.Port = SelectedPrinter.SelectedPort;
                        PE.sendTreshold = SelectedPrinter.Treshold;
                    }

                    if (cbReportType.SelectedIndex == 0)
                    {
                        PE.CreatePage(60, 45);
                        ArrayList prnList = (ArrayList)ReportList.DataSource;
                        string ayrac = "-";
                        // PadLeft with '-' on "-" makes a separator of 45 dashes.
                        ayrac = ayrac.PadLeft(45, '-');
                        PrintToEngine(PE, 1, 1, tbFirstDate.Text + " - " + this.tbLastDate.Text + " Tarihleri Arası Hareket Raporu", 60, AlignmentType.atCenter);
                        PrintToEngine(PE, 1, 3, "Plasiyer : " + AppSettings.ReadSettingValue("Configuration", "DefaultSellerName", ""), 48, AlignmentType.atLeft);
                        int i = 5;
                        // Purchases section (rows 0 to 2). Trace with nonZeroDocuments true and
                        // totals 0, 0 and 150: the header and separator print, then only row 2
                        // prints, and i advances by 3 plus a blank line.
                        if (!nonZeroDocuments || (nonZeroDocuments && ((Convert.ToDouble(((SalesReportItem)prnList[0]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[1]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[2]).Total) > 0))))
                        {
                            PrintToEngine(PE, 1, i, "Alışlar", 45, AlignmentType.atLeft);
                            i++;
                            PrintToEngine(PE, 1, i, ayrac, 45, AlignmentType.atLeft);
                            i++;
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[0]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[0];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[1]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[1];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[2]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[2];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            // A blank line is left after each section.
                            i++;
                        }
                        if (!nonZeroDocuments || (nonZeroDocuments && ((Convert.ToDouble(((SalesReportItem)prnList[3]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[4]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[5]).Total) > 0))))
                        {
                            PrintToEngine(PE, 1, i, "Satışlar", 45, AlignmentType.atLeft);
                            i++;
                            PrintToEngine(PE, 1, i, ayrac, 45, AlignmentType.atLeft);
                            i++;
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[3]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[3];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[4]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[4];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[5]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[5];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            i++;
                        }
                        // The orders section has one row (row 6), so its header depends on that
                        // row alone.
                        if (!nonZeroDocuments || (nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[6]).Total) > 0)))
                        {
                            PrintToEngine(PE, 1, i, "Siparişler", 45, AlignmentType.atLeft);
                            i++;
                            PrintToEngine(PE, 1, i, ayrac, 45, AlignmentType.atLeft);
                            i++;
                            SalesReportItem prnItem = (SalesReportItem)prnList[6];
                            PrintItem(PE, i, prnItem);
                            i++;
                            i++;
                        }
                        // The revenue section covers rows 7 to 10: cash, card, cheque and voucher.
                        if (!nonZeroDocuments || (nonZeroDocuments && ((Convert.ToDouble(((SalesReportItem)prnList[7]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[8]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[9]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[10]).Total) > 0))))
                        {
                            PrintToEngine(PE, 1, i, "Tahsilatlar", 45, AlignmentType.atLeft);
                            i++;
                            PrintToEngine(PE, 1, i, ayrac, 45, AlignmentType.atLeft);
                            i++;
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[7]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[7];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[8]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[8];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[9]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[9];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[10]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[10];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            i++;
                        }
                        // Rows 11 and 12 are stock accept and stock return.
                        if (!nonZeroDocuments || (nonZeroDocuments && ((Convert.ToDouble(((SalesReportItem)prnList[11]).Total) > 0) || (Convert.ToDouble(((SalesReportItem)prnList[12]).Total) > 0))))
                        {
                            PrintToEngine(PE, 1, i, "Araç Kabul/İade", 45, AlignmentType.atLeft);
                            i++;
                            PrintToEngine(PE, 1, i, ayrac, 45, AlignmentType.atLeft);
                            i++;
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[11]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[11];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            if ((nonZeroDocuments && (Convert.ToDouble(((SalesReportItem)prnList[12]).Total) > 0)) || !nonZeroDocuments)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[12];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                            i++;
                        }
                        if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "CalculateQuantities", "False")))
                        {
                            // Starts after the 13 fixed rows and prints the blank row, the heading
                            // and the unit quantity rows added by lbGo_Click, whatever
                            // nonZeroDocuments says.
                            for (int j = 13; j < prnList.Count; j++)
                            {
                                SalesReportItem prnItem = (SalesReportItem)prnList[j];
                                PrintItem(PE, i, prnItem);
                                i++;
                            }
                        }
                        i++;
                        // Writes five lines containing a single space, padded to 45. A single
                        // space is not empty, so PrintToEngine still writes them.
                        for (int j = i; j < i + 5; j++)
                        {
                            PrintToEngine(PE, 1, j, " ", 45, AlignmentType.atLeft);
                        }

                        // In preview mode the page is added to the preview; otherwise it is sent
                        // to the printer, and a failure only shows a message.
                        if (frmMain.isPreviewMode)
                            PE.AddToPreview();
                        else
                            try
                            {
                                PE.Print();
                            }
                            catch (Exception err)
                            {
                                MessageBox.Show("Yazdırma İşlemi Başarısız!");
                            }
                    }
                    // Prints the quantity table in four columns: code in columns 1 to 15, name 16
                    // to 40, unit 41 to 50 and quantity 51 to 60, one product and unit per line.
                    if (cbReportType.SelectedIndex == 1 || cbReportType.SelectedIndex == 2 || cbReportType.SelectedIndex == 3)
                    {
                        PE.CreatePage(60, 45);
                        DataTable prnTable = (DataTable)ReportList.DataSource;
                        string prnTitle = "";
                        if (cbReportType.SelectedIndex == 1)
                            prnTitle = "Sipariş";
                        if (cbReportType.SelectedIndex == 2)
                            prnTitle = "İrsaliye";
                        if (cbReportType.SelectedIndex == 3)
                            prnTitle = "Fatura";

                        PrintToEngine(PE, 1, 1, tbFirstDate.Text + " - " + this.tbLastDate.Text + " Tarihleri Arası " + prnTitle + " Raporu", 60, AlignmentType.atCenter);
                        PrintToEngine(PE, 1, 2, "Plasiyer : " + AppSettings.ReadSettingValue("Configuration", "DefaultSellerName", ""), 48, AlignmentType.atLeft);
                        // With no rows, the title is placed on the page but nothing is sent to the
                        // printer or preview.
                        if (prnTable.Rows.Count > 0)
                        {
                            int i = 4;
                            for (int j = 0; j < prnTable.Rows.Count; j++)
                            {
                                PrintToEngine(PE, 1, i, Convert.ToString(prnTable.Rows[j]["Code"]), 15, AlignmentType.atLeft);
                                PrintToEngine(PE, 16, i, Convert.ToString(prnTable.Rows[j]["Name"]), 25, AlignmentType.atLeft);
                                PrintToEngine(PE, 41, i, Convert.ToString(prnTable.Rows[j]["Unit"]), 10, AlignmentType.atLeft);
                                PrintToEngine(PE, 51, i, String.Format("{0:n}", Convert.ToDecimal(prnTable.Rows[j]["Quantity"])), 10, AlignmentType.atLeft);
                                i++;
                                if (i == 40)
                                {
                                    i = 4;

                                    if (frmMain.isPreviewMode)
                                        PE.AddToPreview();
                                    else
                                        try
                                        {
                                            PE.Print();
                                        }
                                        catch (Exception err)
                                        {
                                            MessageBox.Show("Yazdırma İşlemi Başarısız!");
                                        }

                                    PE.NewPage();
                                }
                            }
                            // i is above 4 only when a partly filled page is left. With exactly 72
                            // rows, i is back at 4 after the second flush and no empty page is
                            // sent.
                            if (i > 4)
                            {
                                if (frmMain.isPreviewMode)
                                    PE.AddToPreview();
                                else
                                    try
                                    {
                                        PE.Print();
                                    }
                                    catch (Exception err)
                                    {
                                        MessageBox.Show("Yazdırma İşlemi Başarısız!");
                                    }
                                PE.NewPage();
                            }
                        }
                    }

                    Cursor.Current = Cursors.Default;

                    // Preview shows all the pages collected so far. The engine is disposed only
                    // when not previewing.
                    if (frmMain.isPreviewMode)
                        PE.Preview();
                    MessageBox.Show("Yazdırma İşlemi Tamamlandı!");

                    if (!frmMain.isPreviewMode)
                        PE.Dispose();
                    Cursor.Current = Cursors.Default;
                } 
            }
            finally
            {	
                
            }
            
            // These lines run after every path through this method that returns normally,
            // including cancelled confirmations and missing-printer or missing-data cases, so the
            // form is usable again.
            plPrint.Visible = false;
            ReportList.Enabled = true;
            lbPrint.Enabled = true;
            lbClose.Enabled = true;
            tbFirstDate.Enabled = true;
            tbLastDate.Enabled = true;
            lbGo.Enabled = true;
        }

        /// <summary>
        /// Cancels the printer panel without printing and restores the controls that lbPrint_Click
        /// disabled.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            plPrint.Visible = false;
            ReportList.Enabled = true;
            lbPrint.Enabled = true;
            lbClose.Enabled = true;
            tbFirstDate.Enabled = true;
            tbLastDate.Enabled = true;
            lbGo.Enabled = true;
        }

        /// <summary>
        /// Saves the report type and the printer combo position, which frmReports_Paint and
        /// frmReports_Load read back next time.
        /// </summary>
        private void frmReports_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppSettings.WriteSettingValue("Report", "LastSelectedReportIndex", Convert.ToString(cbReportType.SelectedIndex));
            AppSettings.WriteSettingValue("Search", "ReportLSPI", Convert.ToString(((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex));
        }

        /// <summary>
        /// On the first paint only, fits the panels, list, print overlay and keyboard to the actual
        /// form size, then restores the last report type.
        /// </summary>
        private void frmReports_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (!Painted)
            {
                Painted = true;

                plMaster.Top = 0;
                plMaster.Left = 0;
                plMaster.Width = this.Width;
                plMaster.Height = this.ClientRectangle.Height;
                plMasterHeader.Width = this.plMaster.Width - 2;
                ReportList.Width = this.plMaster.Width - 2;
                // The list height is overwritten right after this; it takes its final value when
                // cbReportType_SelectedIndexChanged runs.
                ReportList.Height = this.plMaster.Height - (this.plMasterHeader.Height + this.plFilter.Height + 2);
                ReportList.Height = 50;
                lbClose.Left = this.plMasterHeader.Width - (this.lbClose.Width + 2);
                plFilter.Width = this.plMaster.Width - 2;
                lbGo.Left = this.plFilter.Width - (this.lbGo.Width + 2);
                // Centres the print panel vertically inside plMaster.
                plPrint.Top = (this.plMaster.Height - this.plPrint.Height) / 2;
                plPrint.Width = this.ReportList.Width - (2 * 2);
                dvPrint.Width = this.plPrint.Width - 2;
                dvPrint.Height = this.plPrint.Height - 2;
                // Puts Exit 4 pixels from the panel's right edge and Print just left of it, with a
                // 2-pixel gap between them.
                btnExit.Left = this.plPrint.Width - (this.btnExit.Width + (2 * 2));
                btnPrint.Left = this.plPrint.Width - (this.btnPrint.Width + (2 * 2) + this.btnExit.Width + 2);
                // Docking to the bottom moves the keyboard to the form's bottom edge; undocking
                // keeps that position and lets the width and height below be set freely.
                LocalKeyboard.Dock = DockStyle.Bottom;
                LocalKeyboard.Dock = DockStyle.None;
                LocalKeyboard.Width = ReportList.Width + 2;
                // With integer maths and H of 5 or more, H/5 is less than H, so the modulo has no
                // effect and the result is (H/5 + 1) * 5. For H = 123 this gives (24 + 1) * 5 =
                // 125.
                LocalKeyboard.Height = (LocalKeyboard.Height / 5 % LocalKeyboard.Height + 1) * 5;
                LocalKeyboard.Visible = useTurkishKeyboard;
                // Setting the index raises SelectedIndexChanged whenever it differs from the
                // current one. The initial index is -1, so a stored 0 also loads the templates.
                cbReportType.SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Report", "LastSelectedReportIndex", "0"));
            }

        }

        /// <summary>
        /// An empty string means a single virtual key code, posted as a key event; otherwise the
        /// text is posted as characters.
        /// </summary>
        void LocalKeyboard_KeyboardPressed(string strKeys, byte byteKeys)
        {
            if (strKeys == "")
                KeybdEvent.PostKeyboardEvent(byteKeys);
            else
                KeybdEvent.PostKeyboardMessage(strKeys);
        }

        /// <summary>
        /// KeyPreview is set, so these keys close the form whichever control has focus. The third
        /// key is matched by its enum string "RButton, Clear".
        /// </summary>
        private void frmReports_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.F4) ||
                (e.KeyCode == System.Windows.Forms.Keys.KanaMode) ||
                (e.KeyCode.ToString() == "RButton, Clear"))
            {
                e.Handled = true;
                this.Close();
            }	
        }

        /// <summary>
        /// Shared GotFocus handler for both date boxes. It shows the on-screen keyboard or enables
        /// the system input panel, depending on the setting.
        /// </summary>
        private void tbFirstDate_GotFocus(object sender, EventArgs e)
        {
            if (useTurkishKeyboard)
            {
                LocalKeyboard.Active = true;
            }
            else
            {
                try
                {
                    inputPanel.Enabled = true;
                }
                catch { };
            }
        }

        /// <summary>
        /// Swaps the list layout for the new report type, resizes the list for the DPI and panel
        /// heights, and drops the current data.
        /// </summary>
        private void cbReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Templates are cleared first, so an index outside 0 to 3 (such as -1) leaves the list
            // with no templates.
            this.ReportList.Templates.Clear();

            switch (cbReportType.SelectedIndex)
            { 
                case 0:
                {
                    // Layouts are loaded from XML files in the Design folder under the application
                    // path. Type 0 uses the sales layout, and types 1 to 3 share the order layout.
                    this.ReportList.LoadXml(frmMain.ApplicationPath + "\\Design\\SalesReport.Xml");
                    break;
                }
                case 1:
                case 2:
                case 3:
                {
                    this.ReportList.LoadXml(frmMain.ApplicationPath + "\\Design\\OrderReport.Xml");
                    break;
                }
            }
            SizeF ds = this.CurrentAutoScaleDimensions;
            ds.Height /= 96;
            ds.Width /= 96;

            ReportList.Bounds = new System.Drawing.Rectangle(this.ReportList.Left, this.ReportList.Top,
                Convert.ToInt32(this.Width / ds.Width),
                Convert.ToInt32(this.Height / ds.Height));

            ReportList.Scale(ds);
            ReportList.Bounds = ReportList.Bounds;

            // Fills the space under the header and filter panels, with 2 pixels of margin.
            ReportList.Height = this.plMaster.Height - (this.plMasterHeader.Height + this.plFilter.Height + 2);

            // Clearing the data makes the user run Go again before printing. Otherwise
            // btnPrint_Click would cast an ArrayList to a DataTable, or the other way round, for
            // the new type.
            ReportList.DataSource = null;
        }
	}
}
