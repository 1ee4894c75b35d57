/*
 * Customer card screen with three stacked panels: a searchable list, a detail editor and an
 * account statement. Customers rows are loaded into MasterDS through MasterDA, and CustomerList
 * and MasterView share one binding position, so picking a list row selects it in the editor.
 * Saving checks rights, writes pending rows with MasterDA.Update, advances the code counter for
 * new cards and can sync the card. The statement comes from the local CurrentDetails table or the
 * web service, expands row by row with document lines, and prints to one of two serial printers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Threading;
using Bluebird.Printer;
using LorreRex.CF;

using Resco.Controls.DetailView;
using Resco.Controls.AdvancedList;

using Microsoft.WindowsCE.Forms;
using System.Collections;
using System.Net;
using System.Data.Common;
using NorteBex;
using Sync;

namespace Customers
{
    public partial class frmCustomers :Form
    {
        private Panel plList;
        private Panel plListHeader;
        private ByteLabel lbCloseRevenueList;
        private Panel plCustomerSearch;
        private ByteLabel lbCustomerFind;
        private ByteLabel lbCustomerSearchCriteria;
        private TextBox tbCustomerSearchText;
        private ByteLabel lbCustomerSearchField;
        private ImageButton btnDetailKeyPad;
        /// <summary>
        /// System soft input panel, used instead of LocalKeyboard when useTurkishKeyboard is false.
        /// </summary>
        private InputPanel inputPanel;
        private ByteLabel lbNew;
        private AdvancedList CustomerList;
        /// <summary>
        /// Shown in place of the search box when the field is "Gün"; index 0 lists all customers
        /// and indexes 1 to 7 are sent as Routes.RouteDay. Its SelectedIndexChanged runs the search
        /// directly.
        /// </summary>
        private ComboBox cbDays;
        private Panel plReport;
        private ByteLabel lbBack;
        /// <summary>
        /// Row templates by index: 0 header, 1 normal, 2 selected, 3 inserted detail line;
        /// ReportList_RowSelect and RemoveDetails branch on these numbers.
        /// </summary>
        private AdvancedList ReportList;
        private Panel plReportHeader;
        private ByteLabel lbPrint;
        private Panel plPrint;
        private Button btnExit;
        private Button btnPrint;
        private DetailView dvPrint;
        /// <summary>
        /// On-screen keyboard used when the cbTurkishKeyboard setting is on; its presses are
        /// reposted as system keyboard input.
        /// </summary>
        private ByteKeyboard LocalKeyboard;
        private CheckBox cbDontAskAgain;

        /// <summary>
        /// Report row whose detail lines were inserted last; -1 until the first expansion.
        /// </summary>
        public int LastSelectedRowIndex = -1;
        /// <summary>
        /// Number of detail rows inserted under LastSelectedRowIndex, used to shift the index of a
        /// row clicked below it once those rows are removed.
        /// </summary>
        public int LastAddedRowCount = 0;

        public CardType ActiveCardType = CardType.ctNone;

        private IContainer components;

        /// <summary>
        /// Holds the "Customers" table that both CustomerList and MasterView are bound to; every
        /// search refills it.
        /// </summary>
        private System.Data.DataSet MasterDS = new System.Data.DataSet();
        /// <summary>
        /// Its select text is rewritten by each search, while the insert and update commands set in
        /// frmCards_Load stay.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeDataAdapter MasterDA = new System.Data.SqlServerCe.SqlCeDataAdapter();

        /// <summary>
        /// Criterion in effect before the field switched to "Gün", which forces "Eşittir"; restored
        /// when the field moves on to "Kodu".
        /// </summary>
        private string LastSearchCriteria = "Eşittir";
        /// <summary>
        /// ID of the card being edited, -1 for a new card until it is saved.
        /// </summary>
        private int prnCardID = -1;
        /// <summary>
        /// Only new cards get the duplicate code check and the numbering update on save.
        /// </summary>
        private bool isNewCard = false;

        /// <summary>
        /// Used as the section in rights checks and in the per-operation print setting key.
        /// </summary>
        public OperationType OpType = OperationType.opCustomers;
        /// <summary>
        /// -1 means no printer is active, 1 or 2 the only active printer, and 0 both active, so the
        /// user picks one in dvPrint.
        /// </summary>
        public int ActivePrinterIndex = -1;

        /// <summary>
        /// Set on first paint so the size-dependent layout in frmCards_Paint runs once.
        /// </summary>
        public bool Painted = false;

        private bool useTurkishKeyboard = false;

        /// <summary>
        /// When set, the choice between two printers is not offered again and the last selected one
        /// is used.
        /// </summary>
        private bool prnDontAskAgain = false;

        /// <summary>
        /// WHERE fragment limiting customers by the user's auth codes; appended to every customer
        /// query.
        /// </summary>
        private string sqlCustomersAuthCode = "";

        public frmCustomers()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Editor bound to the same Customers table; its items are added in frmCards_Load, not in
        /// the designer.
        /// </summary>
        private DetailView MasterView;
        private Panel plMasterHeader;
        private ByteLabel lbDetails;
        private ByteLabel lbMasterNext;
        private ByteLabel lbSelectOperation;
        /// <summary>
        /// Start-date dialog for the online statement; btnContinueSummary_Click reads its
        /// "DateTimeInput" item.
        /// </summary>
        private DetailView dvDateInput;
        private Button btnContinueSummary;
        private Button btnCancelSummary;
        private Panel plMaster;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell1 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell2 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell3 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell4 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell5 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell6 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.DetailView.Item item1 = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemComboBox itemComboBox1 = new Resco.Controls.DetailView.ItemComboBox();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomers));
            Resco.Controls.AdvancedList.RowTemplate rowTemplate4 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell7 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell8 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell9 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate5 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell10 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell11 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell12 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell13 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate6 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell14 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell15 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell16 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell17 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate7 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell18 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell19 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell20 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell21 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell22 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.DetailView.Item item2 = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemDateTime itemDateTime1 = new Resco.Controls.DetailView.ItemDateTime();
            this.plList = new System.Windows.Forms.Panel();
            this.plCustomerSearch = new System.Windows.Forms.Panel();
            this.cbDays = new System.Windows.Forms.ComboBox();
            this.lbCustomerFind = new LorreRex.CF.ByteLabel();
            this.lbCustomerSearchCriteria = new LorreRex.CF.ByteLabel();
            this.tbCustomerSearchText = new System.Windows.Forms.TextBox();
            this.lbCustomerSearchField = new LorreRex.CF.ByteLabel();
            this.plListHeader = new System.Windows.Forms.Panel();
            this.lbNew = new LorreRex.CF.ByteLabel();
            this.lbCloseRevenueList = new LorreRex.CF.ByteLabel();
            this.CustomerList = new Resco.Controls.AdvancedList.AdvancedList();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.plReport = new System.Windows.Forms.Panel();
            this.plPrint = new System.Windows.Forms.Panel();
            this.cbDontAskAgain = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dvPrint = new Resco.Controls.DetailView.DetailView();
            this.ReportList = new Resco.Controls.AdvancedList.AdvancedList();
            this.plReportHeader = new System.Windows.Forms.Panel();
            this.lbPrint = new LorreRex.CF.ByteLabel();
            this.lbBack = new LorreRex.CF.ByteLabel();
            this.LocalKeyboard = new LorreRex.CF.ByteKeyboard();
            this.MasterView = new Resco.Controls.DetailView.DetailView();
            this.plMasterHeader = new System.Windows.Forms.Panel();
            this.lbDetails = new LorreRex.CF.ByteLabel();
            this.lbMasterNext = new LorreRex.CF.ByteLabel();
            this.lbSelectOperation = new LorreRex.CF.ByteLabel();
            this.dvDateInput = new Resco.Controls.DetailView.DetailView();
            this.btnContinueSummary = new System.Windows.Forms.Button();
            this.btnCancelSummary = new System.Windows.Forms.Button();
            this.plMaster = new System.Windows.Forms.Panel();
            this.plList.SuspendLayout();
            this.plCustomerSearch.SuspendLayout();
            this.plListHeader.SuspendLayout();
            this.plReport.SuspendLayout();
            this.plPrint.SuspendLayout();
            this.plReportHeader.SuspendLayout();
            this.plMasterHeader.SuspendLayout();
            this.plMaster.SuspendLayout();
            this.SuspendLayout();
            // 
            // plList
            // 
            this.plList.BackColor = System.Drawing.Color.Silver;
            this.plList.Controls.Add(this.plCustomerSearch);
            this.plList.Controls.Add(this.plListHeader);
            this.plList.Controls.Add(this.CustomerList);
            this.plList.Location = new System.Drawing.Point(0, 0);
            this.plList.Name = "plList";
            this.plList.Size = new System.Drawing.Size(224, 264);
            // 
            // plCustomerSearch
            // 
            this.plCustomerSearch.BackColor = System.Drawing.Color.AliceBlue;
            this.plCustomerSearch.Controls.Add(this.cbDays);
            this.plCustomerSearch.Controls.Add(this.lbCustomerFind);
            this.plCustomerSearch.Controls.Add(this.lbCustomerSearchCriteria);
            this.plCustomerSearch.Controls.Add(this.tbCustomerSearchText);
            this.plCustomerSearch.Controls.Add(this.lbCustomerSearchField);
            this.plCustomerSearch.Location = new System.Drawing.Point(2, 25);
            this.plCustomerSearch.Name = "plCustomerSearch";
            this.plCustomerSearch.Size = new System.Drawing.Size(222, 25);
            // 
            // cbDays
            // 
            this.cbDays.Items.Add("Hepsi");
            this.cbDays.Items.Add("Pazartesi");
            this.cbDays.Items.Add("Salı");
            this.cbDays.Items.Add("Çarşamba");
            this.cbDays.Items.Add("Perşembe");
            this.cbDays.Items.Add("Cuma");
            this.cbDays.Items.Add("Cumartesi");
            this.cbDays.Items.Add("Pazar");
            this.cbDays.Location = new System.Drawing.Point(115, 14);
            this.cbDays.Name = "cbDays";
            this.cbDays.Size = new System.Drawing.Size(61, 23);
            this.cbDays.TabIndex = 0;
            this.cbDays.Visible = false;
            this.cbDays.SelectedIndexChanged += new System.EventHandler(this.lbCustomerFind_Click);
            // 
            // lbCustomerFind
            // 
            this.lbCustomerFind.BackColor = System.Drawing.Color.AliceBlue;
            this.lbCustomerFind.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbCustomerFind.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerFind.blText = "Ara";
            this.lbCustomerFind.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCustomerFind.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCustomerFind.FontName = "Tahoma";
            this.lbCustomerFind.FontSize = ((byte)(8));
            this.lbCustomerFind.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbCustomerFind.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerFind.Location = new System.Drawing.Point(177, 2);
            this.lbCustomerFind.Name = "lbCustomerFind";
            this.lbCustomerFind.Size = new System.Drawing.Size(38, 21);
            this.lbCustomerFind.TabIndex = 1;
            this.lbCustomerFind.Text = "Ara";
            this.lbCustomerFind.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbCustomerFind.Click += new System.EventHandler(this.lbCustomerFind_Click);
            // 
            // lbCustomerSearchCriteria
            // 
            this.lbCustomerSearchCriteria.BackColor = System.Drawing.Color.AliceBlue;
            this.lbCustomerSearchCriteria.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbCustomerSearchCriteria.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerSearchCriteria.blText = "Eşittir";
            this.lbCustomerSearchCriteria.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerSearchCriteria.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCustomerSearchCriteria.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCustomerSearchCriteria.FontName = "Tahoma";
            this.lbCustomerSearchCriteria.FontSize = ((byte)(8));
            this.lbCustomerSearchCriteria.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbCustomerSearchCriteria.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerSearchCriteria.Location = new System.Drawing.Point(58, 2);
            this.lbCustomerSearchCriteria.Name = "lbCustomerSearchCriteria";
            this.lbCustomerSearchCriteria.Size = new System.Drawing.Size(55, 21);
            this.lbCustomerSearchCriteria.TabIndex = 2;
            this.lbCustomerSearchCriteria.Text = "Eşittir";
            this.lbCustomerSearchCriteria.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbCustomerSearchCriteria.Click += new System.EventHandler(this.lbCustomerSearchCriteria_Click);
            // 
            // tbCustomerSearchText
            // 
            this.tbCustomerSearchText.Location = new System.Drawing.Point(115, 2);
            this.tbCustomerSearchText.Name = "tbCustomerSearchText";
            this.tbCustomerSearchText.Size = new System.Drawing.Size(60, 23);
            this.tbCustomerSearchText.TabIndex = 3;
            this.tbCustomerSearchText.GotFocus += new System.EventHandler(this.tbCustomerSearchText_GotFocus);
            this.tbCustomerSearchText.LostFocus += new System.EventHandler(this.tbCustomerSearchText_LostFocus);
            // 
            // lbCustomerSearchField
            // 
            this.lbCustomerSearchField.BackColor = System.Drawing.Color.AliceBlue;
            this.lbCustomerSearchField.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbCustomerSearchField.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerSearchField.blText = "Kodu";
            this.lbCustomerSearchField.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerSearchField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCustomerSearchField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCustomerSearchField.FontName = "Tahoma";
            this.lbCustomerSearchField.FontSize = ((byte)(8));
            this.lbCustomerSearchField.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbCustomerSearchField.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerSearchField.Location = new System.Drawing.Point(1, 2);
            this.lbCustomerSearchField.Name = "lbCustomerSearchField";
            this.lbCustomerSearchField.Size = new System.Drawing.Size(55, 21);
            this.lbCustomerSearchField.TabIndex = 4;
            this.lbCustomerSearchField.Text = "Kodu";
            this.lbCustomerSearchField.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbCustomerSearchField.Click += new System.EventHandler(this.lbCustomerSearchField_Click);
            // 
            // plListHeader
            // 
            this.plListHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plListHeader.Controls.Add(this.lbNew);
            this.plListHeader.Controls.Add(this.lbCloseRevenueList);
            this.plListHeader.Location = new System.Drawing.Point(1, 1);
            this.plListHeader.Name = "plListHeader";
            this.plListHeader.Size = new System.Drawing.Size(222, 25);
            // 
            // lbNew
            // 
            this.lbNew.BackColor = System.Drawing.Color.Silver;
            this.lbNew.blBackColor = System.Drawing.Color.Silver;
            this.lbNew.blForeColor = System.Drawing.Color.DimGray;
            this.lbNew.blText = "Yeni";
            this.lbNew.BorderColor = System.Drawing.Color.DimGray;
            this.lbNew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbNew.FontName = "Tahoma";
            this.lbNew.FontSize = ((byte)(8));
            this.lbNew.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbNew.ForeColor = System.Drawing.Color.DimGray;
            this.lbNew.Location = new System.Drawing.Point(2, 2);
            this.lbNew.Name = "lbNew";
            this.lbNew.Size = new System.Drawing.Size(42, 21);
            this.lbNew.TabIndex = 0;
            this.lbNew.Text = "Yeni";
            this.lbNew.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbNew.Click += new System.EventHandler(this.lbNew_Click);
            // 
            // lbCloseRevenueList
            // 
            this.lbCloseRevenueList.BackColor = System.Drawing.Color.Silver;
            this.lbCloseRevenueList.blBackColor = System.Drawing.Color.Silver;
            this.lbCloseRevenueList.blForeColor = System.Drawing.Color.DimGray;
            this.lbCloseRevenueList.blText = "Kapat";
            this.lbCloseRevenueList.BorderColor = System.Drawing.Color.DimGray;
            this.lbCloseRevenueList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCloseRevenueList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCloseRevenueList.FontName = "Tahoma";
            this.lbCloseRevenueList.FontSize = ((byte)(8));
            this.lbCloseRevenueList.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbCloseRevenueList.ForeColor = System.Drawing.Color.DimGray;
            this.lbCloseRevenueList.Location = new System.Drawing.Point(165, 2);
            this.lbCloseRevenueList.Name = "lbCloseRevenueList";
            this.lbCloseRevenueList.Size = new System.Drawing.Size(50, 21);
            this.lbCloseRevenueList.TabIndex = 1;
            this.lbCloseRevenueList.Text = "Kapat";
            this.lbCloseRevenueList.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbCloseRevenueList.Click += new System.EventHandler(this.lbCloseRevenueList_Click);
            // 
            // CustomerList
            // 
            this.CustomerList.BackColor = System.Drawing.Color.FloralWhite;
            this.CustomerList.GridLines = false;
            this.CustomerList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
            this.CustomerList.Location = new System.Drawing.Point(0, 51);
            this.CustomerList.Name = "CustomerList";
            this.CustomerList.SelectedTemplateIndex = 2;
            this.CustomerList.ShowHeader = true;
            this.CustomerList.Size = new System.Drawing.Size(218, 197);
            this.CustomerList.TabIndex = 2;
            this.CustomerList.TemplateIndex = 1;
            rowTemplate1.BackColor = System.Drawing.Color.LightSalmon;
            textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell1.Bounds = new System.Drawing.Rectangle(0, 0, 70, 20);
            textCell1.CellSource.ConstantData = "Kodu";
            textCell1.ForeColor = System.Drawing.Color.White;
            textCell1.Name = "Code";
            textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell2.Bounds = new System.Drawing.Rectangle(70, 0, 150, 20);
            textCell2.CellSource.ConstantData = "Adı";
            textCell2.ForeColor = System.Drawing.Color.White;
            textCell2.Name = "Name";
            textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            rowTemplate1.CellTemplates.Add(textCell1);
            rowTemplate1.CellTemplates.Add(textCell2);
            rowTemplate1.Height = 20;
            rowTemplate1.Name = "Header";
            rowTemplate2.BackColor = System.Drawing.Color.FloralWhite;
            textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell3.Bounds = new System.Drawing.Rectangle(0, 0, 70, 20);
            textCell3.CellSource.ColumnName = "Code";
            textCell3.Name = "Code";
            textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell4.Bounds = new System.Drawing.Rectangle(70, 0, 150, 20);
            textCell4.CellSource.ColumnName = "Name";
            textCell4.Name = "Name";
            textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate2.CellTemplates.Add(textCell3);
            rowTemplate2.CellTemplates.Add(textCell4);
            rowTemplate2.Height = 20;
            rowTemplate2.Name = "UnSelected";
            rowTemplate3.BackColor = System.Drawing.Color.Bisque;
            textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell5.Bounds = new System.Drawing.Rectangle(0, 0, 70, 20);
            textCell5.CellSource.ColumnName = "Code";
            textCell5.Name = "lblCode";
            textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell6.Bounds = new System.Drawing.Rectangle(70, 0, 150, 20);
            textCell6.CellSource.ColumnName = "Name";
            textCell6.Name = "lblName";
            textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate3.CellTemplates.Add(textCell5);
            rowTemplate3.CellTemplates.Add(textCell6);
            rowTemplate3.Height = 20;
            rowTemplate3.Name = "Selected";
            this.CustomerList.Templates.Add(rowTemplate1);
            this.CustomerList.Templates.Add(rowTemplate2);
            this.CustomerList.Templates.Add(rowTemplate3);
            this.CustomerList.DoubleClick += new System.EventHandler(this.CustomerList_DoubleClick);
            this.CustomerList.ActiveRowChanged += new System.EventHandler(this.CustomerList_ActiveRowChanged);
            // 
            // plReport
            // 
            this.plReport.Controls.Add(this.plPrint);
            this.plReport.Controls.Add(this.ReportList);
            this.plReport.Controls.Add(this.plReportHeader);
            this.plReport.Location = new System.Drawing.Point(472, 0);
            this.plReport.Name = "plReport";
            this.plReport.Size = new System.Drawing.Size(224, 264);
            this.plReport.Visible = false;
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
            this.cbDontAskAgain.Location = new System.Drawing.Point(12, 33);
            this.cbDontAskAgain.Name = "cbDontAskAgain";
            this.cbDontAskAgain.Size = new System.Drawing.Size(197, 20);
            this.cbDontAskAgain.TabIndex = 4;
            this.cbDontAskAgain.Text = "Bu fiş için bu yazıcıyı kullan!";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(147, 61);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 20);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Vazgeç";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(78, 61);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(66, 20);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Yazdır";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dvPrint
            // 
            this.dvPrint.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.Small;
            this.dvPrint.BackColor = System.Drawing.Color.AliceBlue;
            this.dvPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvPrint.ForeColor = System.Drawing.SystemColors.HighlightText;
            item1.Enabled = false;
            item1.Height = 10;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemComboBox1.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.List;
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
            this.dvPrint.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Small;
            this.dvPrint.Size = new System.Drawing.Size(217, 84);
            this.dvPrint.TabIndex = 2;
            // 
            // ReportList
            // 
            this.ReportList.BackColor = System.Drawing.Color.White;
            this.ReportList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[] { resources.GetString("ReportList.HeaderRow") });
            this.ReportList.Location = new System.Drawing.Point(1, 26);
            this.ReportList.Name = "ReportList";
            this.ReportList.SelectedTemplateIndex = 2;
            this.ReportList.ShowHeader = true;
            this.ReportList.Size = new System.Drawing.Size(218, 225);
            this.ReportList.TabIndex = 1;
            this.ReportList.TemplateIndex = 1;
            rowTemplate4.BackColor = System.Drawing.Color.CornflowerBlue;
            textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell7.Bounds = new System.Drawing.Rectangle(0, 0, 60, 20);
            textCell7.CellSource.ConstantData = "Tarih";
            textCell7.ForeColor = System.Drawing.Color.White;
            textCell7.Name = "Date";
            textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell8.Bounds = new System.Drawing.Rectangle(60, 0, 110, 20);
            textCell8.CellSource.ConstantData = "Açıklama";
            textCell8.ForeColor = System.Drawing.Color.White;
            textCell8.Name = "Info";
            textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell9.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            textCell9.Bounds = new System.Drawing.Rectangle(170, 0, 55, 20);
            textCell9.CellSource.ConstantData = "Tutar";
            textCell9.ForeColor = System.Drawing.Color.White;
            textCell9.Name = "Total";
            textCell9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            rowTemplate4.CellTemplates.Add(textCell7);
            rowTemplate4.CellTemplates.Add(textCell8);
            rowTemplate4.CellTemplates.Add(textCell9);
            rowTemplate4.Height = 20;
            rowTemplate4.Name = "Header";
            rowTemplate5.BackColor = System.Drawing.Color.AliceBlue;
            textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell10.Bounds = new System.Drawing.Rectangle(0, 0, 60, 20);
            textCell10.CellSource.ColumnName = "EX_ISLEM_TARIHI";
            textCell10.FormatString = "{0:dd/MM/yyyy}";
            textCell10.Name = "Date";
            textCell10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell11.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell11.Bounds = new System.Drawing.Rectangle(60, 0, 110, 20);
            textCell11.CellSource.ColumnName = "EX_ISLEM_ACIKLAMASI";
            textCell11.Name = "Info";
            textCell11.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell12.Bounds = new System.Drawing.Rectangle(170, 0, 10, 20);
            textCell12.CellSource.ColumnName = "EX_ISLEM_TIPI";
            textCell12.Name = "ProcType";
            textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            textCell13.Bounds = new System.Drawing.Rectangle(180, 0, 55, 20);
            textCell13.CellSource.ColumnName = "EX_ISLEM_TUTAR_YEREL";
            textCell13.FormatString = "{0:0.00}";
            textCell13.Name = "Total";
            textCell13.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate5.CellTemplates.Add(textCell10);
            rowTemplate5.CellTemplates.Add(textCell11);
            rowTemplate5.CellTemplates.Add(textCell12);
            rowTemplate5.CellTemplates.Add(textCell13);
            rowTemplate5.Height = 20;
            rowTemplate5.Name = "UnSelected";
            rowTemplate6.BackColor = System.Drawing.Color.LightSteelBlue;
            textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell14.Bounds = new System.Drawing.Rectangle(0, 0, 60, 21);
            textCell14.CellSource.ColumnName = "EX_ISLEM_TARIHI";
            textCell14.ForeColor = System.Drawing.Color.White;
            textCell14.FormatString = "{0:dd/MM/yyyy}";
            textCell14.Name = "Date";
            textCell14.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell15.Bounds = new System.Drawing.Rectangle(60, 0, 110, 20);
            textCell15.CellSource.ColumnName = "EX_ISLEM_ACIKLAMASI";
            textCell15.ForeColor = System.Drawing.Color.White;
            textCell15.Name = "Info";
            textCell15.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell16.Bounds = new System.Drawing.Rectangle(170, 0, 10, 21);
            textCell16.CellSource.ColumnName = "EX_ISLEM_TIPI";
            textCell16.Name = "ProcType";
            textCell16.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell17.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            textCell17.Bounds = new System.Drawing.Rectangle(180, 0, 55, 21);
            textCell17.CellSource.ColumnName = "EX_ISLEM_TUTAR_YEREL";
            textCell17.ForeColor = System.Drawing.Color.White;
            textCell17.FormatString = "{0:0.00}";
            textCell17.Name = "Total";
            textCell17.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate6.CellTemplates.Add(textCell14);
            rowTemplate6.CellTemplates.Add(textCell15);
            rowTemplate6.CellTemplates.Add(textCell16);
            rowTemplate6.CellTemplates.Add(textCell17);
            rowTemplate6.Height = 20;
            rowTemplate6.Name = "Selected";
            rowTemplate7.BackColor = System.Drawing.Color.Bisque;
            textCell18.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell18.Bounds = new System.Drawing.Rectangle(0, 0, 100, 20);
            textCell18.CellSource.ColumnName = "Name";
            textCell18.Name = "Name";
            textCell19.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            textCell19.Bounds = new System.Drawing.Rectangle(100, 0, 30, 20);
            textCell19.CellSource.ColumnName = "Quantity";
            textCell19.Name = "Quantity";
            textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            textCell20.Bounds = new System.Drawing.Rectangle(130, 0, 30, 20);
            textCell20.CellSource.ColumnName = "Unit";
            textCell20.Name = "Unit";
            textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            textCell21.Bounds = new System.Drawing.Rectangle(160, 0, 40, 20);
            textCell21.CellSource.ColumnName = "Price";
            textCell21.Name = "Price";
            textCell22.Bounds = new System.Drawing.Rectangle(200, 0, 40, 20);
            textCell22.CellSource.ColumnName = "Currency";
            textCell22.Name = "Currency";
            rowTemplate7.CellTemplates.Add(textCell18);
            rowTemplate7.CellTemplates.Add(textCell19);
            rowTemplate7.CellTemplates.Add(textCell20);
            rowTemplate7.CellTemplates.Add(textCell21);
            rowTemplate7.CellTemplates.Add(textCell22);
            rowTemplate7.Height = 20;
            rowTemplate7.Name = "Detail";
            this.ReportList.Templates.Add(rowTemplate4);
            this.ReportList.Templates.Add(rowTemplate5);
            this.ReportList.Templates.Add(rowTemplate6);
            this.ReportList.Templates.Add(rowTemplate7);
            this.ReportList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.ReportList_RowSelect);
            // 
            // plReportHeader
            // 
            this.plReportHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plReportHeader.Controls.Add(this.lbPrint);
            this.plReportHeader.Controls.Add(this.lbBack);
            this.plReportHeader.Location = new System.Drawing.Point(1, 1);
            this.plReportHeader.Name = "plReportHeader";
            this.plReportHeader.Size = new System.Drawing.Size(222, 25);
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
            this.lbPrint.FontSize = ((byte)(8));
            this.lbPrint.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbPrint.ForeColor = System.Drawing.Color.DimGray;
            this.lbPrint.Location = new System.Drawing.Point(2, 2);
            this.lbPrint.Name = "lbPrint";
            this.lbPrint.Size = new System.Drawing.Size(42, 21);
            this.lbPrint.TabIndex = 0;
            this.lbPrint.Text = "Yazdır";
            this.lbPrint.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbPrint.Click += new System.EventHandler(this.lbPrint_Click);
            // 
            // lbBack
            // 
            this.lbBack.BackColor = System.Drawing.Color.Silver;
            this.lbBack.blBackColor = System.Drawing.Color.Silver;
            this.lbBack.blForeColor = System.Drawing.Color.DimGray;
            this.lbBack.blText = "Geri";
            this.lbBack.BorderColor = System.Drawing.Color.DimGray;
            this.lbBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbBack.FontName = "Tahoma";
            this.lbBack.FontSize = ((byte)(8));
            this.lbBack.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbBack.ForeColor = System.Drawing.Color.DimGray;
            this.lbBack.Location = new System.Drawing.Point(178, 2);
            this.lbBack.Name = "lbBack";
            this.lbBack.Size = new System.Drawing.Size(42, 21);
            this.lbBack.TabIndex = 1;
            this.lbBack.Text = "Geri";
            this.lbBack.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbBack.Click += new System.EventHandler(this.lbBack_Click);
            // 
            // LocalKeyboard
            // 
            this.LocalKeyboard.Active = true;
            this.LocalKeyboard.Location = new System.Drawing.Point(0, 315);
            this.LocalKeyboard.Name = "LocalKeyboard";
            this.LocalKeyboard.Size = new System.Drawing.Size(246, 140);
            this.LocalKeyboard.TabIndex = 7;
            this.LocalKeyboard.TabStop = false;
            this.LocalKeyboard.Text = "LocalKeyboard";
            this.LocalKeyboard.Visible = false;
            this.LocalKeyboard.KeyboardPressed += new LorreRex.CF.OnKeyboardPressedEventHandler(this.LocalKeyboard_KeyboardPressed);
            // 
            // MasterView
            // 
            this.MasterView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MasterView.Location = new System.Drawing.Point(1, 26);
            this.MasterView.Name = "MasterView";
            this.MasterView.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Small;
            this.MasterView.Size = new System.Drawing.Size(220, 230);
            this.MasterView.TabIndex = 4;
            this.MasterView.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemLostFocus);
            this.MasterView.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemGotFocus);
            // 
            // plMasterHeader
            // 
            this.plMasterHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plMasterHeader.Controls.Add(this.lbDetails);
            this.plMasterHeader.Controls.Add(this.lbMasterNext);
            this.plMasterHeader.Controls.Add(this.lbSelectOperation);
            this.plMasterHeader.Location = new System.Drawing.Point(1, 1);
            this.plMasterHeader.Name = "plMasterHeader";
            this.plMasterHeader.Size = new System.Drawing.Size(222, 25);
            // 
            // lbDetails
            // 
            this.lbDetails.BackColor = System.Drawing.Color.Silver;
            this.lbDetails.blBackColor = System.Drawing.Color.Silver;
            this.lbDetails.blForeColor = System.Drawing.Color.DimGray;
            this.lbDetails.blText = "Extre";
            this.lbDetails.BorderColor = System.Drawing.Color.DimGray;
            this.lbDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDetails.FontName = "Tahoma";
            this.lbDetails.FontSize = ((byte)(8));
            this.lbDetails.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbDetails.ForeColor = System.Drawing.Color.DimGray;
            this.lbDetails.Location = new System.Drawing.Point(2, 2);
            this.lbDetails.Name = "lbDetails";
            this.lbDetails.Size = new System.Drawing.Size(44, 21);
            this.lbDetails.TabIndex = 0;
            this.lbDetails.Text = "Extre";
            this.lbDetails.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbDetails.Click += new System.EventHandler(this.lbDetails_Click);
            // 
            // lbMasterNext
            // 
            this.lbMasterNext.BackColor = System.Drawing.Color.Silver;
            this.lbMasterNext.blBackColor = System.Drawing.Color.Silver;
            this.lbMasterNext.blForeColor = System.Drawing.Color.DimGray;
            this.lbMasterNext.blText = "Sakla";
            this.lbMasterNext.BorderColor = System.Drawing.Color.DimGray;
            this.lbMasterNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMasterNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbMasterNext.FontName = "Tahoma";
            this.lbMasterNext.FontSize = ((byte)(8));
            this.lbMasterNext.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbMasterNext.ForeColor = System.Drawing.Color.DimGray;
            this.lbMasterNext.Location = new System.Drawing.Point(178, 2);
            this.lbMasterNext.Name = "lbMasterNext";
            this.lbMasterNext.Size = new System.Drawing.Size(42, 21);
            this.lbMasterNext.TabIndex = 1;
            this.lbMasterNext.Text = "Sakla";
            this.lbMasterNext.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbMasterNext.Click += new System.EventHandler(this.lbMasterNext_Click);
            // 
            // lbSelectOperation
            // 
            this.lbSelectOperation.BackColor = System.Drawing.Color.Silver;
            this.lbSelectOperation.blBackColor = System.Drawing.Color.Silver;
            this.lbSelectOperation.blForeColor = System.Drawing.Color.DimGray;
            this.lbSelectOperation.blText = "Geri";
            this.lbSelectOperation.BorderColor = System.Drawing.Color.DimGray;
            this.lbSelectOperation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSelectOperation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSelectOperation.FontName = "Tahoma";
            this.lbSelectOperation.FontSize = ((byte)(8));
            this.lbSelectOperation.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbSelectOperation.ForeColor = System.Drawing.Color.DimGray;
            this.lbSelectOperation.Location = new System.Drawing.Point(134, 2);
            this.lbSelectOperation.Name = "lbSelectOperation";
            this.lbSelectOperation.Size = new System.Drawing.Size(44, 21);
            this.lbSelectOperation.TabIndex = 2;
            this.lbSelectOperation.Text = "Geri";
            this.lbSelectOperation.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbSelectOperation.Click += new System.EventHandler(this.lbSelectOperation_Click);
            // 
            // dvDateInput
            // 
            this.dvDateInput.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.Small;
            this.dvDateInput.BackColor = System.Drawing.Color.AliceBlue;
            this.dvDateInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dvDateInput.ForeColor = System.Drawing.SystemColors.HighlightText;
            item2.Enabled = false;
            item2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemDateTime1.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Small;
            itemDateTime1.Label = "Başlangıç Tarihi";
            itemDateTime1.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            itemDateTime1.LabelForeColor = System.Drawing.Color.Navy;
            itemDateTime1.Name = "DateTimeInput";
            itemDateTime1.Style = Resco.Controls.DetailView.RescoItemStyle.LabelLeft;
            itemDateTime1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.dvDateInput.Items.Add(item2);
            this.dvDateInput.Items.Add(itemDateTime1);
            this.dvDateInput.Location = new System.Drawing.Point(9, 15);
            this.dvDateInput.Name = "dvDateInput";
            this.dvDateInput.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Small;
            this.dvDateInput.Size = new System.Drawing.Size(204, 100);
            this.dvDateInput.TabIndex = 2;
            this.dvDateInput.Visible = false;
            // 
            // btnContinueSummary
            // 
            this.btnContinueSummary.Location = new System.Drawing.Point(70, 83);
            this.btnContinueSummary.Name = "btnContinueSummary";
            this.btnContinueSummary.Size = new System.Drawing.Size(66, 20);
            this.btnContinueSummary.TabIndex = 1;
            this.btnContinueSummary.Text = "Devam";
            this.btnContinueSummary.Visible = false;
            this.btnContinueSummary.Click += new System.EventHandler(this.btnContinueSummary_Click);
            // 
            // btnCancelSummary
            // 
            this.btnCancelSummary.Location = new System.Drawing.Point(139, 83);
            this.btnCancelSummary.Name = "btnCancelSummary";
            this.btnCancelSummary.Size = new System.Drawing.Size(66, 20);
            this.btnCancelSummary.TabIndex = 0;
            this.btnCancelSummary.Text = "Vazgeç";
            this.btnCancelSummary.Visible = false;
            this.btnCancelSummary.Click += new System.EventHandler(this.btnCancelSummary_Click);
            // 
            // plMaster
            // 
            this.plMaster.Controls.Add(this.btnCancelSummary);
            this.plMaster.Controls.Add(this.btnContinueSummary);
            this.plMaster.Controls.Add(this.dvDateInput);
            this.plMaster.Controls.Add(this.plMasterHeader);
            this.plMaster.Controls.Add(this.MasterView);
            this.plMaster.Location = new System.Drawing.Point(235, 0);
            this.plMaster.Name = "plMaster";
            this.plMaster.Size = new System.Drawing.Size(224, 264);
            this.plMaster.Visible = false;
            // 
            // frmCustomers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.LocalKeyboard);
            this.Controls.Add(this.plReport);
            this.Controls.Add(this.plMaster);
            this.Controls.Add(this.plList);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomers";
            this.Text = "Cari Kartlar";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCards_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCards_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCards_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCustomers_KeyUp);
            this.plList.ResumeLayout(false);
            this.plCustomerSearch.ResumeLayout(false);
            this.plListHeader.ResumeLayout(false);
            this.plReport.ResumeLayout(false);
            this.plPrint.ResumeLayout(false);
            this.plReportHeader.ResumeLayout(false);
            this.plMasterHeader.ResumeLayout(false);
            this.plMaster.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Handles printer notifications given as a code pair; only code 4 with lParam 1 shows a
        /// message, and 1 is returned for every code.
        /// </summary>
        public long OnPrinterMessage(Int32 wParam, Int32 lParam)
        {
            //do processing here 
            switch (wParam)
            {
                case 4: //PE_COVEROPEN = 4
                    if (lParam == 1)
                        MessageBox.Show("Yazıcı kapağı açık");
                    break;
            }
            return 1;
        }

        /// <summary>
        /// String sınıfı değiştirilemez olduğu için eski StringBuilder mantığı
        /// </summary>
        /// <param name="text"></param>
        /// <param name="index"></param>
        /// <param name="charToUse"></param>
        private void replaceChar(ref string text, int index, char charToUse)
        {
            // Rebuilds the string from a copied array, so the caller's variable receives a new
            // string; an index outside the text throws.
            char[] chars = text.ToCharArray();
            chars[index] = charToUse;
            text = new string(chars);
        }

        /// <summary>
        /// Shows or hides the keyboard for text entry. With the system input panel, errors while
        /// enabling are ignored; with LocalKeyboard, it is hidden while resized and then placed
        /// against the bottom of the client area.
        /// </summary>
        private void ToggleKeyboard(bool isActive, bool isNumeric)
        {
            if (!useTurkishKeyboard)
            {
                try
                {
                    inputPanel.Enabled = isActive;
                }
                catch
                {
                }
            }
            else
            {
                // Hiding only clears Active and leaves the keyboard visible, so btnKeyPad_Click
                // reads Active to decide whether to show it again.
                if (isActive)
                {
                    LocalKeyboard.Visible = false;
                    // Every call in this form passes false, so the five-row, 100-pixel layout is
                    // the one used.
                    if (isNumeric)
                    {
                        LocalKeyboard.SetCapsOff();
                        LocalKeyboard.RowCount = 1;
                        LocalKeyboard.Height = 30;
                    }
                    else
                    {
                        LocalKeyboard.RowCount = 5;
                        LocalKeyboard.Height = 100;
                    }
                    LocalKeyboard.Top = ClientSize.Height - LocalKeyboard.Height;
                    LocalKeyboard.Active = true;
                    LocalKeyboard.Visible = true;
                }
                else
                    LocalKeyboard.Active = false;
            }
        }

        /// <summary>
        /// Opens the editor on the active list row. Writing RecordState marks the DataRow Modified,
        /// so Sakla treats it as an edit and Geri asks before discarding; a RecordState that is
        /// neither 0 nor null is kept as is.
        /// </summary>
        private void CustomerList_DoubleClick(object sender, EventArgs e)
        {
            plMaster.Visible = true;
            isNewCard = false;
            prnCardID = Convert.ToInt32(MasterDS.Tables["Customers"].Rows[CustomerList.ActiveRowIndex]["ID"]);
            if (MasterDS.Tables["Customers"].Rows[CustomerList.ActiveRowIndex]["RecordState"] != DBNull.Value)
            {
                if (Convert.ToInt32(MasterDS.Tables["Customers"].Rows[CustomerList.ActiveRowIndex]["RecordState"]) == 0)
                    MasterDS.Tables["Customers"].Rows[CustomerList.ActiveRowIndex]["RecordState"] = RecordState.rsUpdate;
            }
            else
                MasterDS.Tables["Customers"].Rows[CustomerList.ActiveRowIndex]["RecordState"] = RecordState.rsUpdate;
            // Existing cards keep their code; only lbNew_Click enables the field again.
            MasterView.Items["Code"].Enabled = false;
        }

        private void frmCards_Load(object sender, EventArgs e)
        {
            // The port name is the stored prefix plus the stored port value plus one, so a stored
            // "12" gives "COM13:"; only that port gets a printer open and close at load.
            if (AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":" == "COM13:")
            {
                Printer printerReset = new Printer();
                System.Threading.Thread.Sleep(100); 
                try
                {
                    // Open errors are only shown; WaitUntilPrintEnd and Close still run
                    // afterwards.
                    printerReset.Open(0);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                printerReset.WaitUntilPrintEnd();
                printerReset.Close();
            }

            System.OperatingSystem osInfo = System.Environment.OSVersion; 
            // CE devices get a fixed border and a maximized window, Windows Mobile devices a
            // normal one.
            if (frmMain.WinCE)
            {
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.WindowState = FormWindowState.Maximized;
                if (frmMain.WinMobile)
                    this.WindowState = FormWindowState.Normal;
            }

            useTurkishKeyboard = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbTurkishKeyboard", "False"));
            // Sharing CustomerList's BindingContext gives both controls one CurrencyManager, so
            // moving its position in CustomerList_ActiveRowChanged also moves the editor.
            MasterView.BindingContext = CustomerList.BindingContext;
            // Editor fields are built in code: 8-pixel disabled spacers alternate with text boxes
            // whose DataMember is a Customers column and whose Name is used later, for example
            // Items["Code"].
            Resco.Controls.DetailView.Item item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            Resco.Controls.DetailView.ItemTextBox itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Kodu";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "Code";
            itemTextBox1.Name = "Code";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Adı";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "Name";
            itemTextBox1.Name = "Name";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Ö.Alan 1";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "SpecialArea1";
            itemTextBox1.Name = "SpecialArea1";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Adres 1";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "Address1";
            itemTextBox1.Name = "Address1";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Adres 2";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "Address2";
            itemTextBox1.Name = "Address2";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "İlçe";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "County";
            itemTextBox1.Name = "County";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Şehir";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "City";
            itemTextBox1.Name = "City";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "V.Dairesi";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "TaxOffice";
            itemTextBox1.Name = "TaxOffice";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "V.No";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "TaxNumber";
            itemTextBox1.Name = "TaxNumber";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Telefon 1";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "Phone1";
            itemTextBox1.Name = "Phone1";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);
            itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
            itemTextBox1.Label = "Telefon 2";
            itemTextBox1.LabelWidth = 55;
            itemTextBox1.Style = Resco.Controls.DetailView.RescoItemStyle.Default;
            itemTextBox1.DataMember = "Phone2";
            itemTextBox1.Name = "Phone2";
            MasterView.Items.Add(itemTextBox1);
            item1 = new Resco.Controls.DetailView.Item();
            item1.Height = 8;
            item1.Enabled = false;
            item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            MasterView.Items.Add(item1);

            // Restores the search state saved in frmCards_Closing.
            lbCustomerSearchField.Text = AppSettings.ReadSettingValue("Search", "CardslbCustomerSearchField", "Kodu");
            lbCustomerSearchCriteria.Text = AppSettings.ReadSettingValue("Search", "CardslbCustomerSearchCriteria", "Eşittir");
            tbCustomerSearchText.Text = AppSettings.ReadSettingValue("Search", "CardstbCustomerSearchText", "");

            sqlCustomersAuthCode = "";
            // User 1 is not filtered; other users get the AuthID values of their UserAuth rows for
            // part 11200.
            if (frmMain.ActiveUserID != 1)
            {
                SqlCeCommand sqlComm1 = new SqlCeCommand();
                sqlComm1.Connection = frmMain.DBConnection;
                sqlComm1.CommandText = "SELECT AuthID FROM UserAuth WHERE (UserID = " + Convert.ToString(frmMain.ActiveUserID) + ") AND (PartID = 11200)";
                SqlCeDataReader sqlReader1 = sqlComm1.ExecuteReader();
                while (sqlReader1.Read())
                {
                    sqlCustomersAuthCode = sqlCustomersAuthCode + Convert.ToString(sqlReader1.GetInt32(0)) + ",";
                }
                if (sqlCustomersAuthCode != "")
                {
                    // Drops the trailing comma: AuthIDs 3 and 7 give " (Customers.AuthCodeID in
                    // (3,7)) ".
                    sqlCustomersAuthCode = sqlCustomersAuthCode.Remove(sqlCustomersAuthCode.Length - 1, 1);
                    sqlCustomersAuthCode = " (Customers.AuthCodeID in (" + sqlCustomersAuthCode + ")) ";
                }
                sqlReader1.Dispose();
                sqlComm1.Dispose();
            }
            // With no restriction, the always-true " (1 = 1) " keeps every later "WHERE …" and
            // "AND …" valid.
            if (sqlCustomersAuthCode == "")
                sqlCustomersAuthCode = " (1 = 1) ";

            // Applies the same state that lbCustomerSearchField_Click sets when entering "Gün",
            // for a field saved in that mode.
            if (lbCustomerSearchField.Text == "Gün")
            {
                tbCustomerSearchText.Visible = false;
                cbDays.Visible = true;
                LastSearchCriteria = lbCustomerSearchCriteria.Text;
                lbCustomerSearchCriteria.Text = "Eşittir";
                lbCustomerSearchCriteria.Enabled = false;
                lbCustomerFind.Enabled = false;
            }
            else
            {
                tbCustomerSearchText.Visible = true;
                cbDays.Visible = false;
                lbCustomerSearchCriteria.Enabled = true;
                lbCustomerFind.Enabled = true;
            }

            SqlCeCommand sqlCommS = new SqlCeCommand();
            sqlCommS.Connection = frmMain.DBConnection;
            // The first fill lists all permitted customers; the restored search text takes effect
            // only when Ara is pressed.
            sqlCommS.CommandText = "SELECT * FROM Customers WHERE " + sqlCustomersAuthCode;

            SqlCeCommand sqlCommI = new SqlCeCommand();
            sqlCommI.Connection = frmMain.DBConnection;
            // SqlCe parameters are positional "?" marks, so the Parameters.Add order below must
            // follow the column list; each maps to a DataRow column through its source column
            // name.
            sqlCommI.CommandText = "INSERT INTO Customers (ID, RecordState, Code, Name, TaxOffice, TaxNumber, Address1, Address2, Country, City, County, Part, Phone1, Phone2, Fax, GSM, BuyPriceGroupID, SellPriceGroupID,LogUserID, LogDate, GeneralDiscount, BuyPRPlanID, SellPRPlanID, LoanLimit, LoanAction, EInvoice, SpecialArea1 ) VALUES (  ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";
            sqlCommI.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
            sqlCommI.Parameters.Add("@RecordState", SqlDbType.TinyInt, 1, "RecordState");
            sqlCommI.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
            sqlCommI.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
            sqlCommI.Parameters.Add("@TaxOffice", SqlDbType.NVarChar, 20, "TaxOffice");
            sqlCommI.Parameters.Add("@TaxNumber", SqlDbType.NVarChar, 20, "TaxNumber");
            sqlCommI.Parameters.Add("@Address1", SqlDbType.NVarChar, 40, "Address1");
            sqlCommI.Parameters.Add("@Address2", SqlDbType.NVarChar, 40, "Address2");
            sqlCommI.Parameters.Add("@Country", SqlDbType.NVarChar, 30, "Country");
            sqlCommI.Parameters.Add("@City", SqlDbType.NVarChar, 30, "City");
            sqlCommI.Parameters.Add("@County", SqlDbType.NVarChar, 30, "County");
            sqlCommI.Parameters.Add("@Part", SqlDbType.NVarChar, 30, "Part");
            sqlCommI.Parameters.Add("@Phone1", SqlDbType.NVarChar, 30, "Phone1");
            sqlCommI.Parameters.Add("@Phone2", SqlDbType.NVarChar, 30, "Phone2");
            sqlCommI.Parameters.Add("@Fax", SqlDbType.NVarChar, 30, "Fax");
            sqlCommI.Parameters.Add("@GSM", SqlDbType.NVarChar, 30, "GSM");
            sqlCommI.Parameters.Add("@BuyPriceGroupID", SqlDbType.Int, 4, "BuyPriceGroupID");
            sqlCommI.Parameters.Add("@SellPriceGroupID", SqlDbType.Int, 4, "SellPriceGroupID");
            sqlCommI.Parameters.Add("@LogUserID", SqlDbType.Int, 4, "LogUserID");
            sqlCommI.Parameters.Add("@LogDate", SqlDbType.DateTime, 8, "LogDate");
            sqlCommI.Parameters.Add("@GeneralDiscount", SqlDbType.Float, 4, "GeneralDiscount");
            sqlCommI.Parameters.Add("@BuyPRPlanID", SqlDbType.Int, 4, "BuyPRPlanID");
            sqlCommI.Parameters.Add("@SellPRPlanID", SqlDbType.Int, 4, "SellPRPlanID");
            sqlCommI.Parameters.Add("@LoanLimit", SqlDbType.Float, 4, "LoanLimit");
            sqlCommI.Parameters.Add("@LoanAction", SqlDbType.TinyInt, 1, "LoanAction");
            sqlCommI.Parameters.Add("@EInvoice", SqlDbType.TinyInt, 1, "EInvoice");
            sqlCommI.Parameters.Add("@SpecialArea1", SqlDbType.NVarChar, 40, "SpecialArea1");

            SqlCeCommand sqlCommU = new SqlCeCommand();
            sqlCommU.Connection = frmMain.DBConnection;
            // Only these 18 columns are written on update; LogUserID, LogDate, GeneralDiscount,
            // the PR plan IDs, LoanLimit, LoanAction and EInvoice keep their stored values.
            sqlCommU.CommandText = "UPDATE Customers SET RecordState = ?, Code = ?, Name = ?, TaxOffice = ?, TaxNumber = ?, Address1 = ?, Address2 = ?, Country = ?, City = ?, County = ?, Part = ?, Phone1 = ?, Phone2 = ?, Fax = ?, GSM = ?, BuyPriceGroupID = ?, SellPriceGroupID = ?, SpecialArea1 = ? WHERE ID = ?";
            sqlCommU.Parameters.Add("@RecordState", SqlDbType.TinyInt, 1, "RecordState");
            sqlCommU.Parameters.Add("@Code", SqlDbType.NVarChar, 20, "Code");
            sqlCommU.Parameters.Add("@Name", SqlDbType.NVarChar, 60, "Name");
            sqlCommU.Parameters.Add("@TaxOffice", SqlDbType.NVarChar, 20, "TaxOffice");
            sqlCommU.Parameters.Add("@TaxNumber", SqlDbType.NVarChar, 20, "TaxNumber");
            sqlCommU.Parameters.Add("@Address1", SqlDbType.NVarChar, 40, "Address1");
            sqlCommU.Parameters.Add("@Address2", SqlDbType.NVarChar, 40, "Address2");
            sqlCommU.Parameters.Add("@Country", SqlDbType.NVarChar, 30, "Country");
            sqlCommU.Parameters.Add("@City", SqlDbType.NVarChar, 30, "City");
            sqlCommU.Parameters.Add("@County", SqlDbType.NVarChar, 30, "County");
            sqlCommU.Parameters.Add("@Part", SqlDbType.NVarChar, 30, "Part");
            sqlCommU.Parameters.Add("@Phone1", SqlDbType.NVarChar, 30, "Phone1");
            sqlCommU.Parameters.Add("@Phone2", SqlDbType.NVarChar, 30, "Phone2");
            sqlCommU.Parameters.Add("@Fax", SqlDbType.NVarChar, 30, "Fax");
            sqlCommU.Parameters.Add("@GSM", SqlDbType.NVarChar, 30, "GSM");
            sqlCommU.Parameters.Add("@BuyPriceGroupID", SqlDbType.Int, 4, "BuyPriceGroupID");
            sqlCommU.Parameters.Add("@SellPriceGroupID", SqlDbType.Int, 4, "SellPriceGroupID");
            sqlCommU.Parameters.Add("@SpecialArea1", SqlDbType.NVarChar, 40, "SpecialArea1");
            sqlCommU.Parameters.Add("@OldID", SqlDbType.Int, 4, "ID");
            // The WHERE value is the ID as originally loaded.
            sqlCommU.Parameters["@OldID"].SourceVersion = DataRowVersion.Original;

            MasterDA.SelectCommand = sqlCommS;
            MasterDA.InsertCommand = sqlCommI;
            MasterDA.UpdateCommand = sqlCommU;

            // Fill creates the "Customers" table, so the key and ID settings below must follow it.
            MasterDA.Fill(MasterDS, "Customers");

            int newSeed = -1;
            object tmpObj = null;
            // New rows count down below the lowest existing negative ID: a minimum of -5 gives
            // seed -6. When the query yields DBNull the seed stays -1.
            tmpObj = DB.ExecuteScalar("SELECT MIN(ID) FROM Customers WHERE ID < 0");
            if (tmpObj != DBNull.Value)
                newSeed = Convert.ToInt32(tmpObj) - 1;

            // With ID as primary key, later Fill calls merge rows by ID, which
            // lbCustomerFind_Click handles by clearing the rows first. ReadOnly stops loaded IDs
            // from being edited.
            MasterDS.Tables["Customers"].PrimaryKey = new DataColumn[] { MasterDS.Tables["Customers"].Columns["ID"] };
            DataColumn dc = MasterDS.Tables["Customers"].Columns["ID"];
            dc.AllowDBNull = false;
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = newSeed;
            dc.AutoIncrementStep = -1;
            dc.ReadOnly = true;
            dc.Unique = true;

            MasterView.DataSource = MasterDS.Tables["Customers"];
            CustomerList.DataSource = MasterDS.Tables["Customers"];

            bool prn1Active = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive1", "False"));
            bool prn2Active = Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbPrinterActive2", "False"));

            prnDontAskAgain = Convert.ToBoolean(AppSettings.ReadSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OpType), "False"));

            ActivePrinterIndex = -1;
            // Both printers active gives 0, one active gives its number, and none leaves -1.
            if (prn1Active || prn2Active)
            {
                ActivePrinterIndex = 0;
                if (prn1Active && !prn2Active)
                    ActivePrinterIndex = 1;
                if (!prn1Active && prn2Active)
                    ActivePrinterIndex = 2;

                // Both printers are always listed, but the list is used for printing only when
                // ActivePrinterIndex is 0. The last chosen entry is restored from "CardLSPI".
                ArrayList ar1 = new ArrayList();
                ar1.Add(new SerialPrinter(AppSettings.ReadSettingValue("Master", "tbPrinterName1", "Varsayılan - 1"),
                    AppSettings.ReadSettingValue("Master", "cbPortPrefix1", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort1", "1")) + 1) + ":",
                    Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold1", (10).ToString()))));
                ar1.Add(new SerialPrinter(AppSettings.ReadSettingValue("Master", "tbPrinterName2", "Varsayılan - 2"),
                    AppSettings.ReadSettingValue("Master", "cbPortPrefix2", "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort2", "1")) + 1) + ":",
                    Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold2", (10).ToString()))));
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DisplayMember = "PrinterName";
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DataSource = ar1;
                ((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex = Convert.ToInt32(AppSettings.ReadSettingValue("Search", "CardLSPI", "0"));
            }

            // Only enabled items, the text boxes, get automatic height and a LabelWidth of -1; the
            // spacers keep 8 pixels.
            for (int i = 0; i < MasterView.Items.Count; i++)
            {
                if (MasterView.Items[i].Enabled)
                {
                    MasterView.Items[i].AutoHeight = true;
                    MasterView.Items[i].AutoHeight = true;
                    MasterView.Items[i].LabelWidth = -1;
                }
            }

            btnDetailKeyPad = new ImageButton();
            // The image comes from the embedded "Customers.keyboard.bmp" resource; if that
            // resource is missing, this line throws and the form fails to load.
            btnDetailKeyPad.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Customers.keyboard.bmp"));
            btnDetailKeyPad.Size = new System.Drawing.Size(28, 21);
            btnDetailKeyPad.Location = new System.Drawing.Point(92, 2);
            btnDetailKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            plMasterHeader.Controls.Add(btnDetailKeyPad);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Toggles whichever keyboard is in use, reading LocalKeyboard.Active or inputPanel.Enabled
        /// as the current state.
        /// </summary>
        private void btnKeyPad_Click(object sender, EventArgs e)
        {
            if (useTurkishKeyboard)
            {
                ToggleKeyboard(!LocalKeyboard.Active, false);
            }
            else
            {
                ToggleKeyboard(!inputPanel.Enabled, false);
            }
        }

        private void lbCustomerFind_Click(object sender, EventArgs e)
        {
            // Clears the text search parameter of the previous run; day searches add none.
            MasterDA.SelectCommand.Parameters.Clear();
            if (lbCustomerSearchField.Text == "Gün")
            {
                // Day mode: index 0 lists all permitted customers; other indexes list the seller's
                // route customers for that RouteDay. Because the query starts from Routes, the
                // result also carries the Routes columns.
                if (cbDays.SelectedIndex == 0)
                {
                    MasterDA.SelectCommand.CommandText = "SELECT * FROM Customers WHERE " + sqlCustomersAuthCode;
                }
                else
                {
                    MasterDA.SelectCommand.CommandText = "SELECT Routes.*, Customers.* FROM Routes LEFT JOIN Customers ON (Routes.CustomerID = Customers.ID) WHERE (Routes.SellerID = " + Convert.ToString(frmMain.ActiveSellerID) + ") " +
                                                                     " AND (Routes.RouteDay = " + Convert.ToString(cbDays.SelectedIndex) + ") AND " + sqlCustomersAuthCode;
                }
            }
            else
            {
                string SearchField = "";
                string SearchText = tbCustomerSearchText.Text;
                string SearchCriteria = "";
                // The column is chosen by exact match on the label strings that
                // lbCustomerSearchField_Click cycles through.
                switch (lbCustomerSearchField.Text)
                {
                    case "Kodu":
                        SearchField = "Customers.Code";
                        break;
                    case "Adı":
                        SearchField = "Customers.Name";
                        break;
                    case "Ö.Alan":
                        SearchField = "Customers.SpecialArea1";
                        break;
                }
                // "Eşittir" compares with "=", the others with LIKE and % wildcards: "AB" becomes
                // "AB%" under "Başında", "%AB%" under "İçinde" and "%AB" under "Sonunda".
                if (lbCustomerSearchCriteria.Text == "Eşittir")
                    SearchCriteria = " = ";
                else
                    SearchCriteria = " LIKE ";
                switch (lbCustomerSearchCriteria.Text)
                {
                    case "Eşittir":
                        SearchText = SearchText;
                        break;
                    case "Başında":
                        SearchText = SearchText + "%";
                        break;
                    case "İçinde":
                        SearchText = "%" + SearchText + "%";
                        break;
                    case "Sonunda":
                        SearchText = "%" + SearchText;
                        break;
                }

                // The search text goes in as the single "?" parameter; the column and the auth
                // fragment are joined into the command text.
                MasterDA.SelectCommand.CommandText = "SELECT * FROM Customers WHERE (" + SearchField + SearchCriteria + "?) AND " + sqlCustomersAuthCode + " ORDER BY " + SearchField;
                MasterDA.SelectCommand.Parameters.Add(new SqlCeParameter("SearchText", SearchText));
            }

            // Rows are cleared before refilling, because Fill merges by primary key and would
            // otherwise keep earlier results.
            if (MasterDS.Tables["Customers"] != null)
                MasterDS.Tables["Customers"].Rows.Clear();

            Cursor.Current = Cursors.WaitCursor;
            // Both controls are unbound during Fill and rebound afterwards, list first.
            MasterView.DataSource = null;
            CustomerList.DataSource = null;

            MasterDA.Fill(MasterDS, "Customers");

            CustomerList.DataSource = MasterDS.Tables["Customers"];
            MasterView.DataSource = MasterDS.Tables["Customers"];

            Cursor.Current = Cursors.Default;

            if (MasterDS.Tables["Customers"].Rows.Count == 0)
            {
                MessageBox.Show("Kayıt Bulunamadı!");
            }
            else
            {
                // After an exact-match search the box is cleared and refocused for the next code;
                // pattern searches keep the text.
                if (lbCustomerSearchCriteria.Text == "Eşittir")
                {
                    tbCustomerSearchText.Text = "";
                    tbCustomerSearchText.Focus();
                }
                else
                {
                    CustomerList.DataSource = MasterDS.Tables["Customers"];
                }
            }
        }

        /// <summary>
        /// Cycles Kodu → Adı → Ö.Alan → Gün → Kodu. In Gün mode the day list replaces the text box,
        /// the criterion is forced to Eşittir and Ara is disabled, since choosing a day searches at
        /// once; leaving Gün restores the saved criterion.
        /// </summary>
        private void lbCustomerSearchField_Click(object sender, EventArgs e)
        {
            switch (lbCustomerSearchField.Text)
            {
                case "Kodu":
                    lbCustomerSearchField.Text = "Adı";
                    tbCustomerSearchText.Visible = true;
                    cbDays.Visible = false;
                    break;
                case "Adı":
                    lbCustomerSearchField.Text = "Ö.Alan";
                    tbCustomerSearchText.Visible = true;
                    cbDays.Visible = false;
                    break;
                case "Ö.Alan":
                    lbCustomerSearchField.Text = "Gün";
                    tbCustomerSearchText.Visible = false;
                    cbDays.Visible = true;
                    LastSearchCriteria = lbCustomerSearchCriteria.Text;
                    lbCustomerSearchCriteria.Text = "Eşittir";
                    lbCustomerSearchCriteria.Enabled = false;
                    lbCustomerFind.Enabled = false;
                    break;
                case "Gün":
                    lbCustomerSearchField.Text = "Kodu";
                    tbCustomerSearchText.Visible = true;
                    cbDays.Visible = false;
                    lbCustomerSearchCriteria.Text = LastSearchCriteria;
                    lbCustomerSearchCriteria.Enabled = true;
                    lbCustomerFind.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Cycles Eşittir → Başında → İçinde → Sonunda → Eşittir; lbCustomerFind_Click turns these
        /// into "=" or LIKE patterns.
        /// </summary>
        private void lbCustomerSearchCriteria_Click(object sender, EventArgs e)
        {
            switch (lbCustomerSearchCriteria.Text)
            {
                case "Eşittir":
                    lbCustomerSearchCriteria.Text = "Başında";
                    break;
                case "Başında":
                    lbCustomerSearchCriteria.Text = "İçinde";
                    break;
                case "İçinde":
                    lbCustomerSearchCriteria.Text = "Sonunda";
                    break;
                case "Sonunda":
                    lbCustomerSearchCriteria.Text = "Eşittir";
                    break;
            }
        }

        private void lbCloseRevenueList_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tbCustomerSearchText_GotFocus(object sender, EventArgs e)
        {
            ToggleKeyboard(true, false);
        }

        private void tbCustomerSearchText_LostFocus(object sender, EventArgs e)
        {
            ToggleKeyboard(false, false);
        }

        /// <summary>
        /// Saves the search field, criterion, text and selected printer index that frmCards_Load
        /// restores.
        /// </summary>
        private void frmCards_Closing(object sender, CancelEventArgs e)
        {
            AppSettings.WriteSettingValue("Search", "CardslbCustomerSearchField", lbCustomerSearchField.Text);
            AppSettings.WriteSettingValue("Search", "CardslbCustomerSearchCriteria", lbCustomerSearchCriteria.Text);
            AppSettings.WriteSettingValue("Search", "CardstbCustomerSearchText", tbCustomerSearchText.Text);
            AppSettings.WriteSettingValue("Search", "CardLSPI", Convert.ToString(((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex));
        }

        /// <summary>
        /// Adds the new row before showing the editor, and unlocks Code, which
        /// CustomerList_DoubleClick locks for existing cards.
        /// </summary>
        private void lbNew_Click(object sender, EventArgs e)
        {
            isNewCard = true;
            AddNewCard();
            MasterView.Items["Code"].Enabled = true;
            plList.Visible = false;
            plMaster.Visible = true;
        }

        private void AddNewCard()
        {
            // -1 marks a card that has not been saved; lbMasterNext_Click replaces it with the row
            // ID after Update.
            prnCardID = -1;
            DataRow MasterDR = MasterDS.Tables["Customers"].NewRow();
            MasterDR["RecordState"] = RecordState.rsInsert;
            // The proposed code only reads the counter; it is advanced after a successful save in
            // lbMasterNext_Click.
            MasterDR["Code"] = DocumentNumbering.GetLatesDocumentNumber((int)OperationType.opCustomers);
            // Every column sent by the insert command except ID gets a value: empty text, 0, or -1
            // for group and plan IDs. ID comes from the negative auto-increment set up in
            // frmCards_Load.
            MasterDR["Name"] = "";
            MasterDR["SpecialArea1"] = "";
            MasterDR["TaxOffice"] = "";
            MasterDR["TaxNumber"] = "";
            MasterDR["Address1"] = "";
            MasterDR["Address2"] = "";
            MasterDR["Country"] = "";
            MasterDR["City"] = "";
            MasterDR["County"] = "";
            MasterDR["Part"] = "";
            MasterDR["Phone1"] = "";
            MasterDR["Phone2"] = "";
            MasterDR["Fax"] = "";
            MasterDR["GSM"] = "";
            MasterDR["BuyPriceGroupID"] = -1;
            MasterDR["SellPriceGroupID"] = -1;
            MasterDR["LogUserID"] = frmMain.ActiveUserID;
            MasterDR["LogDate"] = DateTime.Now;
            MasterDR["GeneralDiscount"] = 0;
            MasterDR["BuyPRPlanID"] = -1;
            MasterDR["SellPRPlanID"] = -1;
            MasterDR["LoanLimit"] = 0;
            MasterDR["LoanAction"] = 0;
            MasterDR["EInvoice"] = 0;
            MasterDS.Tables["Customers"].Rows.Add(MasterDR);

            // The new row is last in the list, so selecting it makes CustomerList_ActiveRowChanged
            // move the editor onto it.
            CustomerList.ActiveRowIndex = CustomerList.DataRows.Count - 1;
        }

        private void lbSelectOperation_Click(object sender, EventArgs e)
        {
            bool cancelChanges = true;
            // Asks only when the current row has changes, but RejectChanges then reverts every
            // pending change in the table and removes added rows.
            if ((MasterView.CurrentRow.RowState == DataRowState.Modified) || (MasterView.CurrentRow.RowState == DataRowState.Added))
            {
                DialogResult result1 = MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                cancelChanges = (result1 == DialogResult.Yes);
            }

            if (cancelChanges)
            {
                MasterDS.Tables["Customers"].RejectChanges();
                plList.Visible = true;
                plMaster.Visible = false;
            }
        }

        private void lbMasterNext_Click(object sender, EventArgs e)
        {
            bool recordChanges = true;
            // Edited rows need the edit right; any other state, Added or Unchanged, is checked
            // against the new-record right.
            if (MasterView.CurrentRow.RowState == DataRowState.Modified)
            {
                if (!frmMain.CheckSection((int)OpType, (int)RuleTypes.rtEdit))
                {
                    recordChanges = false;
                    MessageBox.Show("Değiştirme Yetkiniz Yok!");
                }
            }
            else
            {
                if (!frmMain.CheckSection((int)OpType, (int)RuleTypes.rtNew))
                {
                    recordChanges = false;
                    MessageBox.Show("Yeni Evrak Kayıt Yetkiniz Yok!");
                }
            }

            if (recordChanges)
            {
                System.Windows.Forms.CurrencyManager cm = (CurrencyManager)this.BindingContext[CustomerList.DataSource];
                // EndCurrentEdit commits values still pending in the bound controls to the
                // DataRow, so the state test below sees them.
                cm.EndCurrentEdit();

                if ((MasterView.CurrentRow.RowState == DataRowState.Modified) || (MasterView.CurrentRow.RowState == DataRowState.Added))
                {
                    DialogResult result1 = MessageBox.Show("Evrak Kayıt Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (result1 == DialogResult.Yes)
                    {
                        string mySQLCommand = "SELECT ID FROM Customers WHERE Code = ?";
                        // Looks up the entered code in the database; for a new card, any non-null
                        // ID means the code is taken.
                        SqlCeParameter myParam = new SqlCeParameter("Code", MasterView.Items["Code"].Text);
                        object tmpObj = DB.ExecuteScalar(mySQLCommand, new SqlCeParameter[] { myParam });
                        if ((isNewCard) && (tmpObj != null) && (tmpObj != DBNull.Value))
                        {
                            MessageBox.Show("Girilen Cari Kod Mevcut!");
                            MasterView.Items["Code"].SetFocus();
                        }
                        else
                        {
                            // Update sends every changed row of the table through the insert and
                            // update commands, not just the current card.
                            MasterDA.Update(MasterDS, "Customers");
                            prnCardID = Convert.ToInt32(MasterView.CurrentRow["ID"]);
                            if (isNewCard)
                            {
                                // If the saved code no longer fits the numbering settings,
                                // DocumentNumberChanged may rewrite them from it and the counter
                                // is not advanced; otherwise the counter goes up by one, so the
                                // next proposal follows this code.
                                if (!DocumentNumbering.DocumentNumberChanged((int)OperationType.opCustomers, MasterView.Items["Code"].Text))
                                    DocumentNumbering.SetDocumentNumberSeed((int)OperationType.opCustomers, 1);
                            }

                            // Sync runs only when both the global auto-sync switch and the
                            // customers section switch read "True".
                            if ((Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbAutoSync", "False"))) && (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "AutoSyncSection-" + Convert.ToString((int)OperationType.opCustomers), "False"))))
                            {
                                Cursor.Current = Cursors.WaitCursor;

                                OnlineSync.Synchronize_Customer(prnCardID);
                                
                                MessageBox.Show("Cari Kart Gönderildi!");
                                Cursor.Current = Cursors.Default;
                            }

                            plList.Visible = true;
                            plMaster.Visible = false;
                        }
                    }
                    else
                    {
                        // Declining the save reverts all pending changes and returns to the list.
                        MasterDS.Tables["Customers"].RejectChanges();
                        plList.Visible = true;
                        plMaster.Visible = false;
                    }
                }
            }
        }

        private void MasterView_ItemGotFocus(object sender, ItemEventArgs e)
        {
            ToggleKeyboard(true, false);
        }

        private void MasterView_ItemLostFocus(object sender, ItemEventArgs e)
        {
            ToggleKeyboard(false, false);
        }

        /// <summary>
        /// Yes opens the date dialog over the editor and disables the header and editor until Devam
        /// or Vazgeç is pressed. No loads the local CurrentDetails rows for the current customer
        /// and switches to the report panel.
        /// </summary>
        private void lbDetails_Click(object sender, EventArgs e)
        {
            DialogResult result1 = MessageBox.Show("Extre Internet Üzerinden Alınacaktır! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
            if (result1 == DialogResult.Yes)
            {
                dvDateInput.Top = (Height - dvDateInput.Height) / 2;
                btnContinueSummary.Top = dvDateInput.Top + 68;
                btnCancelSummary.Top = dvDateInput.Top + 68;

                lbDetails.Enabled = false;
                lbSelectOperation.Enabled = false;
                lbMasterNext.Enabled = false;
                MasterView.Enabled = false;
                dvDateInput.Visible = true;
                btnContinueSummary.Visible = true;
                btnCancelSummary.Visible = true;
            }
            else
            {
                SqlCeDataAdapter adapter = new SqlCeDataAdapter();
                adapter.SelectCommand = new SqlCeCommand();
                adapter.SelectCommand.Connection = frmMain.DBConnection;
                adapter.SelectCommand.CommandText = "Select * From CurrentDetails Where CustomerID = " + Convert.ToString(MasterView.CurrentRow["ID"]);
                
                System.Data.DataSet reportDS = new System.Data.DataSet();
                adapter.Fill(reportDS, "Report");
                
                // Setting null first forces ReportList to rebind to the new table.
                ReportList.DataSource = null;
                ReportList.DataSource = reportDS.Tables["Report"];

                lbDetails.Enabled = true;
                lbSelectOperation.Enabled = true;
                lbMasterNext.Enabled = true;
                MasterView.Enabled = true;
                dvDateInput.Visible = false;
                btnContinueSummary.Visible = false;
                btnCancelSummary.Visible = false;
                plMaster.Visible = false;
                plReport.Visible = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void lbBack_Click(object sender, EventArgs e)
        {
            plReport.Visible = false;
            plMaster.Visible = true;
        }

        private void btnContinueSummary_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            System.Data.DataSet ds;
            
            string DBName = ""; 
            DBName = AppSettings.ReadSettingValue("Configuration", "DBName", "ORNEK");
            try
            {
                // Passes the service password, database name, customer ID and start date;
                // exceptions other than WebException are not caught here.
                ds = frmMain.ByteWS.GetAccountSummary(frmMain.WebServicePass, DBName, Convert.ToInt32(MasterView.CurrentRow["ID"]), Convert.ToDateTime(dvDateInput.Items["DateTimeInput"].Value), -1);
            }
            catch (WebException wEx)
            {
                ds = null;
                // Collects the message, status, inner exception and HTTP status code with its
                // description into one message box; ds stays null.
                StringBuilder message = new StringBuilder();
                message.Append(String.Format("Messsage: {0}", wEx.Message));
                message.Append("\n");
                message.Append("Status: " + wEx.Status.ToString());
                message.Append("\n");

                if (null != wEx.InnerException)
                {
                    message.Append(@"InnerException: " + wEx.InnerException.ToString());
                    message.Append("\n");
                }
            
                HttpWebResponse response = wEx.Response as HttpWebResponse;
                if (null != response)
                {
                    HttpStatusCode responseCode = response.StatusCode;
                    string strResponseCodeAndDesc = (int)responseCode + "-" + responseCode + response.StatusDescription;
                    message.Append(strResponseCodeAndDesc);
                    message.Append("\n");
                    response.Close();
                }
                
                MessageBox.Show(message.ToString());
            }

            // Even when the call failed, the report panel is shown with whatever ReportList held
            // before.
            if (ds != null)
            {
                foreach (DataRow MyRow in ds.Tables["Report"].Rows)
                {
                    try
                    {
                        // Dates are shifted to local time; a row whose date cannot be converted is
                        // left as it is.
                        MyRow["EX_ISLEM_TARIHI"] = Convert.ToDateTime(MyRow["EX_ISLEM_TARIHI"]).ToLocalTime();
                    }
                    catch (Exception)
                    {
                    }


                    // Spaces are trimmed before NULs, so "ab \0" ends as "ab ".
                    MyRow["EX_ISLEM_ACIKLAMASI"] = Convert.ToString(MyRow["EX_ISLEM_ACIKLAMASI"]).TrimEnd(' ');
                    MyRow["EX_ISLEM_ACIKLAMASI"] = Convert.ToString(MyRow["EX_ISLEM_ACIKLAMASI"]).TrimEnd('\0');
                }


                ReportList.DataSource = null;
                ReportList.DataSource = ds.Tables["Report"];
            }

            lbDetails.Enabled = true;
            lbSelectOperation.Enabled = true;
            lbMasterNext.Enabled = true;
            MasterView.Enabled = true;
            dvDateInput.Visible = false;
            btnContinueSummary.Visible = false;
            btnCancelSummary.Visible = false;
            plMaster.Visible = false;
            plReport.Visible = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Closes the date dialog and re-enables the editor, staying on it.
        /// </summary>
        private void btnCancelSummary_Click(object sender, EventArgs e)
        {
            lbDetails.Enabled = true;
            lbSelectOperation.Enabled = true;
            lbMasterNext.Enabled = true;
            MasterView.Enabled = true;
            dvDateInput.Visible = false;
            btnContinueSummary.Visible = false;
            btnCancelSummary.Visible = false;
        }

        /// <summary>
        /// Writes one field at column x, row y. Empty text writes nothing; longer text is cut to
        /// PrnLength, converted with PrnTools.ConvertToDosCharSet, then padded to PrnLength. atRigt
        /// pads on the left, so "12,50" in 10 columns becomes five spaces followed by "12,50".
        /// </summary>
        private void PrintToEngine(SmartDevicePrintEngine PE, int x, int y, string PrnText, int PrnLength, AlignmentType AL)
        {
            if (PrnText != "")
            {
                if (PrnText.Length > PrnLength)
                    PrnText = PrnText.Substring(0, PrnLength);

                PrnText = PrnTools.ConvertToDosCharSet(PrnText);

                switch (AL)
                {
                    case AlignmentType.atLeft:
                        PrnText = PrnText.PadRight(PrnLength, ' ');
                        break;
                    case AlignmentType.atRigt:
                        PrnText = PrnText.PadLeft(PrnLength, ' ');
                        break;
                    case AlignmentType.atCenter:
                        PrnText = PrnTools.CenterString(PrnLength, PrnText);
                        break;
                }

                PE.WriteToLogicalPage(x, y, PrnText);
            }
        }

        private void lbPrint_Click(object sender, EventArgs e)
        {
            // The printer choice panel appears only when both printers are active and the choice
            // has not been fixed; otherwise printing starts directly.
            if ((ActivePrinterIndex == 0) && (!prnDontAskAgain))
            {
                plPrint.Visible = true;
                ReportList.Enabled = false;
                lbPrint.Enabled = false;
                lbBack.Enabled = false;
            }
            else
            {
                btnPrint_Click(null, EventArgs.Empty);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            bool startPrint = true;
            // With no active printer nothing is printed, but the panels are still restored at the
            // end.
            if (ActivePrinterIndex == -1)
            {
                startPrint = false;
                MessageBox.Show("Tanımlanmış Yazıcı Yok!");
            }

            if (startPrint)
            {
                DialogResult result1 = MessageBox.Show("Extre Yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                startPrint = (result1 == DialogResult.Yes);
            }

            if (startPrint)
            {
                // A confirmed "use this printer" choice is stored per OpType and read again in
                // frmCards_Load.
                if (cbDontAskAgain.Checked)
                {
                    DialogResult result1 = MessageBox.Show("Bu rapor artık sürekli seçtiğiniz yazıcıdan yazdırılacak! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    if (result1 == DialogResult.Yes)
                    {
                        prnDontAskAgain = true;
                        AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OpType), "True");
                    }
                }
            }

            // Lets the closed message boxes repaint before the print run.
            Application.DoEvents();

            try
            {
                if (startPrint)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    SmartDevicePrintEngine PE = new SmartDevicePrintEngine();
                    PE.mainForm = this;
                    // With a single active printer, its port and threshold come from settings,
                    // built as in frmCards_Load; with two, they come from the SerialPrinter
                    // selected in dvPrint, which is the restored last choice when the panel was
                    // skipped.
                    if (ActivePrinterIndex > 0)
                    {
                        PE.Port = AppSettings.ReadSettingValue("Master", "cbPortPrefix" + Convert.ToString(ActivePrinterIndex), "COM") + Convert.ToString(Convert.ToInt32(AppSettings.ReadSettingValue("Master", "cbPrinterPort" + Convert.ToString(ActivePrinterIndex), "1")) + 1) + ":";
                        PE.sendTreshold = Convert.ToInt32(AppSettings.ReadSettingValue("Master", "ntTreshold" + Convert.ToString(ActivePrinterIndex), (10).ToString()));
                    }
                    else
                    {
                        ArrayList ar1 = (ArrayList)((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).DataSource;
                        SerialPrinter sp = (SerialPrinter)ar1[((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex];
                        PE.Port = sp.SelectedPort;
                        PE.sendTreshold = sp.Treshold;
                    }

                    // Fields sit at columns 1–10, 12–46, 48 and 50–59, with the title centered
                    // across 60 columns on row 1.
                    PE.CreatePage(60, 66);

                    DataTable dt = (DataTable)ReportList.DataSource;
                    
                    PrintToEngine(PE, 1, 1, "Cari Hesap Extresi", 60, AlignmentType.atCenter);

                    int row = 2;
                    // Data starts on row 2; when row reaches 60, the page is printed or added to
                    // the preview and a new page starts again at row 2. Each page therefore holds
                    // 58 rows, and the title appears only on the first.
                    foreach (DataRow Drow in dt.Rows)
                    {
                        PrintToEngine(PE, 1, row, Convert.ToString(Drow["EX_ISLEM_TARIHI"]), 10, AlignmentType.atLeft);
                        PrintToEngine(PE, 12, row, Convert.ToString(Drow["EX_ISLEM_ACIKLAMASI"]), 35, AlignmentType.atLeft);
                        PrintToEngine(PE, 48, row, Convert.ToString(Drow["EX_ISLEM_TIPI"]), 1, AlignmentType.atLeft);
                        // "{0:n}" uses the current culture's group separator and two decimals.
                        PrintToEngine(PE, 50, row, String.Format("{0:n}", Drow["EX_ISLEM_TUTAR_YEREL"]), 10, AlignmentType.atRigt);

                        row = row + 1;
                        if (row == 60)
                        {
                            if (frmMain.isPreviewMode)
                                PE.AddToPreview();
                            else
                            {
                                try
                                {
                                    PE.Print();
                                }
                                catch (System.Exception)
                                {
                                    MessageBox.Show("Yazdırma İşlemi Başarısız!");
                                }
                            }
                            PE.NewPage();
                            row = 2;
                        }
                    }

                    // The last page is always flushed; when the row count is a multiple of 58 it
                    // carries no rows.
                    if (frmMain.isPreviewMode)
                        PE.AddToPreview();
                    else
                    {
                        try
                        {
                            PE.Print();
                        }
                        catch (System.Exception)
                        {
                            MessageBox.Show("Yazdırma İşlemi Başarısız!");
                        }
                    }

                    Cursor.Current = Cursors.Default;
                    // In preview mode the collected pages are shown and the engine is not
                    // disposed.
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

            // Restores the report panel whether or not anything was printed.
            plPrint.Visible = false;
            ReportList.Enabled = true;
            lbPrint.Enabled = true;
            lbBack.Enabled = true;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            plPrint.Visible = false;
            ReportList.Enabled = true;
            lbPrint.Enabled = true;
            lbBack.Enabled = true;
        }

        private void frmCards_Paint(object sender, PaintEventArgs e)
        {
            // Layout depends on the final form size, so it runs on the first paint only: each
            // panel is stretched over the client area and header buttons are pinned to the right
            // edge.
            if (!Painted)
            {
                Painted = true;
                plList.Top = 0;
                plList.Left = 0;
                plList.Width = Width;
                plList.Height = ClientRectangle.Height;
                plListHeader.Width = plList.Width - 2;
                lbCloseRevenueList.Left = plListHeader.Width - (lbCloseRevenueList.Width + 2);

                plMaster.Top = 0;
                plMaster.Left = 0;
                plMaster.Width = Width;
                plMaster.Height = ClientRectangle.Height;
                MasterView.Width = plMaster.Width - 2;
                MasterView.Height = plMaster.Height - (plMasterHeader.Height + 2);
                plMasterHeader.Width = plMaster.Width - 2;
                lbMasterNext.Left = plMasterHeader.Width - (lbMasterNext.Width + 2);
                lbSelectOperation.Left = lbMasterNext.Left - (lbSelectOperation.Width + 2);

                plReport.Top = 0;
                plReport.Left = 0;
                plReport.Width = Width;
                plReport.Height = ClientRectangle.Height;
                plReportHeader.Width = plReport.Width - 2;
                lbBack.Left = plReportHeader.Width - (lbBack.Width + 2);

                ReportList.Width = plReport.Width;
                ReportList.Height = plReport.Height - ReportList.Top;
                CustomerList.Width = plList.Width;
                CustomerList.Height = plList.Height - CustomerList.Top;

                // The text box width is set twice: first from Ara's designer position, then again
                // after Ara moves to the right edge. cbDays then takes the text box's place and
                // size.
                tbCustomerSearchText.Width = lbCustomerFind.Left - tbCustomerSearchText.Left - 1;
                plCustomerSearch.Width = plList.Width - 2;
                lbCustomerFind.Left = plCustomerSearch.Width - (lbCustomerFind.Width + 2);
                tbCustomerSearchText.Width = lbCustomerFind.Left - tbCustomerSearchText.Left - 1;
                cbDays.Left = tbCustomerSearchText.Left;
                cbDays.Top = tbCustomerSearchText.Top;
                cbDays.Width = tbCustomerSearchText.Width;

                // The print chooser is centered vertically and the date dialog horizontally; the
                // date starts at the current time.
                plPrint.Top = (plMaster.Height - plPrint.Height) / 2;
                plPrint.Width = ReportList.Width - 4;
                dvPrint.Width = plPrint.Width - 2;
                dvPrint.Height = plPrint.Height - 2;
                btnExit.Left = plPrint.Width - (btnExit.Width + 4);
                btnPrint.Left = plPrint.Width - (btnPrint.Width + 4 + btnExit.Width + 2);

                dvDateInput.Left = (MasterView.Width - dvDateInput.Width) / 2;
                dvDateInput.Items["DateTimeInput"].Value = DateTime.Now;

                // Docking to the bottom and then undocking leaves the keyboard at the bottom while
                // letting ToggleKeyboard set its position and height later.
                LocalKeyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
                LocalKeyboard.Dock = System.Windows.Forms.DockStyle.None;
                LocalKeyboard.Width = Width;
                // For a height of 5 or more this gives the next multiple of five above it: 140
                // gives (28 + 1) * 5 = 145.
                LocalKeyboard.Height = ((LocalKeyboard.Height / 5) % LocalKeyboard.Height + 1) * 5;
                // Visible from the start only in Turkish keyboard mode.
                LocalKeyboard.Visible = useTurkishKeyboard;
            }
        }

        private void CustomerList_ActiveRowChanged(object sender, EventArgs e)
        {
            // Moves the shared CurrencyManager so MasterView shows the list's active row.
            CurrencyManager cm = (CurrencyManager)MasterView.BindingContext[CustomerList.DataSource];
            cm.Position = CustomerList.ActiveRowIndex;
        }

        void LocalKeyboard_KeyboardPressed(string strKeys, Byte byteKeys)
        {
            // An empty string sends the single key code through PostKeyboardEvent; otherwise the
            // text goes to PostKeyboardMessage.
            if (strKeys == "")
                KeybdEvent.PostKeyboardEvent(byteKeys);
            else
                KeybdEvent.PostKeyboardMessage(strKeys);
        }

        /// <summary>
        /// Expands a statement row. It looks up the movement by ID through the web service and,
        /// when its OWN_BOLUMID is 12700, fetches the lines of the owning document and inserts them
        /// below the row as template 3 rows.
        /// </summary>
        private void InsertDetails(int myRowIndex, int DetailID)
        {
            LastAddedRowCount = 0;
            // -1 means there is nothing to expand; LastAddedRowCount is already reset to 0.
            if (DetailID > -1)
            {
                LastSelectedRowIndex = myRowIndex;
                SqlCeCommand sqlCommCS = new SqlCeCommand();
                try
                {
                    string DBName = "";
                    DBName = AppSettings.ReadSettingValue("Configuration", "DBName", "ORNEK");
                    DataSet checkDS = frmMain.ByteWS.ExecuteDS(frmMain.WebServicePass, DBName, "Check", "SELECT * FROM CARI_HAREKET WHERE ID = " + Convert.ToString(DetailID));
                    if (Convert.ToInt32(checkDS.Tables["Check"].Rows[0]["OWN_BOLUMID"]) == 12700)
                    {
                        string sqlCommandS = "SELECT STOK.ADI Name, STK_FIS_HAR.MIKTAR Quantity, GRUP.IZAH Unit, STK_FIS_HAR.FIYAT Price, DOVIZ.SEMBOL Currency FROM STK_FIS_HAR LEFT JOIN STOK ON (STK_FIS_HAR.KARTID = STOK.ID) LEFT JOIN GRUP ON (STK_FIS_HAR.BIRIMID = GRUP.ID) LEFT JOIN DOVIZ ON (STK_FIS_HAR.DOVIZID = DOVIZ.ID) WHERE STK_FIS_HAR.FATFISID = " + Convert.ToString(checkDS.Tables["Check"].Rows[0]["OWNERID"]);
                        DataSet detailsDS = frmMain.ByteWS.ExecuteDS(frmMain.WebServicePass, DBName, "Details", sqlCommandS);
                        // The mapping names the five result columns in query order (Name,
                        // Quantity, Unit, Price, Currency), the columns the Detail template cells
                        // read.
                        Resco.Controls.AdvancedList.Mapping mapping = new Resco.Controls.AdvancedList.Mapping(detailsDS.Tables["Details"].Columns[0].ColumnName,
                            detailsDS.Tables["Details"].Columns[1].ColumnName, detailsDS.Tables["Details"].Columns[2].ColumnName, detailsDS.Tables["Details"].Columns[3].ColumnName,
                            detailsDS.Tables["Details"].Columns[4].ColumnName);

                        ReportList.BeginInit();
                        LastAddedRowCount = 0;
                        foreach (DataRow MyRow in detailsDS.Tables["Details"].Rows)
                        {                            
                            Resco.Controls.AdvancedList.Row row1 = new Resco.Controls.AdvancedList.Row(3, 3, mapping);
                            // Values are copied by position, so the query's column order must
                            // match the mapping.
                            for (int i1 = 0; i1 < MyRow.ItemArray.Length; i1++)
                                row1[i1] = MyRow.ItemArray[i1];

                            // Incrementing first puts the first line directly under the clicked
                            // row and each further line below the previous one.
                            myRowIndex = myRowIndex + 1;
                            ReportList.DataRows.Insert(myRowIndex, row1);
                            LastAddedRowCount = LastAddedRowCount + 1;
                        }
                        ReportList.EndInit();
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a movement that returns no rows, ends the expansion
                    // silently; lines already inserted stay counted in LastAddedRowCount.
                    sqlCommCS.Dispose();
                }
            }
        }

        private void RemoveDetails(int myRowIndex)
        {
            // Removes the run of template 3 rows directly after myRowIndex, stopping at the first
            // other row or at the end of the list; a row with no detail lines below it is left
            // alone.
            if ((myRowIndex < ReportList.DataRows.Count - 1) && (ReportList.DataRows[myRowIndex + 1].CurrentTemplateIndex == 3))
            {
                ReportList.BeginInit();                
                do
                {                    
                    ReportList.DataRows.RemoveAt(myRowIndex + 1);
                    if (myRowIndex == ReportList.DataRows.Count - 1)
                        break;
                }
                while (ReportList.DataRows[myRowIndex + 1].CurrentTemplateIndex == 3);
                ReportList.EndInit();                
            }
        }

        private void ReportList_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Branches on the clicked row's template: 1 collapses its own lines, 2 collapses the
            // previous expansion and then expands this row, and 3 (a detail line) is just
            // deselected.
            switch (e.DataRow.CurrentTemplateIndex)
            {
                case 1:
                    RemoveDetails(e.RowIndex);
                    break;
                case 2:
                    RemoveDetails(LastSelectedRowIndex);
                    // Removing old lines shifts the rows below them up: with 4 lines under row 2,
                    // a click on index 8 becomes index 4 after removal. Rows at or above the old
                    // one do not move, so the offset is zeroed.
                    if (e.RowIndex <= LastSelectedRowIndex)
                        LastAddedRowCount = 0;
                    // The cast requires EX_HAREKET_ID to be stored as an int in the report table.
                    InsertDetails(e.RowIndex - LastAddedRowCount, (int)e.DataRow["EX_HAREKET_ID"]);
                    break;
                case 3:
                    e.DataRow.Selected = false;
                    break;
            }

            Cursor.Current = Cursors.Default;
        }

        private void frmCustomers_KeyUp(object sender, KeyEventArgs e)
        {
            // F4, KanaMode, or a key whose name prints as "RButton, Clear" closes the form, which
            // runs frmCards_Closing and saves the search settings.
            if ((e.KeyCode == Keys.F4) || (e.KeyCode == Keys.KanaMode) || (e.KeyCode.ToString() == "RButton, Clear"))
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
