namespace NorteBex
{
    public partial class frmRevenue : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRevenue));
            Resco.Controls.DetailView.Item item1 = new Resco.Controls.DetailView.Item();
            Resco.Controls.DetailView.ItemComboBox itemComboBox1 = new Resco.Controls.DetailView.ItemComboBox();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell1 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell2 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell3 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell4 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell5 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell6 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell7 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell8 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell9 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell10 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell11 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell12 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell13 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell14 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell15 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate4 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell16 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell17 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell18 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate5 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell19 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell20 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell21 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell22 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell23 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate6 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell24 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell25 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell26 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate7 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell27 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell28 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell29 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate8 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell30 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell31 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell32 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.LinkCell linkCell1 = new Resco.Controls.AdvancedList.LinkCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate9 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell textCell33 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell34 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell35 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell36 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate10 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.ImageCell imageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            Resco.Controls.AdvancedList.TextCell textCell37 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell38 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell39 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell40 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate11 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.ImageCell imageCell2 = new Resco.Controls.AdvancedList.ImageCell();
            Resco.Controls.AdvancedList.TextCell textCell41 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell42 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell43 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell textCell44 = new Resco.Controls.AdvancedList.TextCell();
            this.FunctionsIL = new System.Windows.Forms.ImageList();
            this.plMaster = new System.Windows.Forms.Panel();
            this.plPrint = new System.Windows.Forms.Panel();
            this.cbDontAskAgain = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dvPrint = new Resco.Controls.DetailView.DetailView();
            this.plCustomerSearchResult = new System.Windows.Forms.Panel();
            this.CustomerSearchResultList = new Resco.Controls.AdvancedList.AdvancedList();
            this.RevenueView = new Resco.Controls.DetailView.DetailView();
            this.plDetailListHeader = new System.Windows.Forms.Panel();
            this.lbRevenueType = new LorreRex.CF.ByteLabel();
            this.lbAdd = new LorreRex.CF.ByteLabel();
            this.RevenueList = new Resco.Controls.AdvancedList.AdvancedList();
            this.plCustomerSearch = new System.Windows.Forms.Panel();
            this.cbDays = new System.Windows.Forms.ComboBox();
            this.lbCustomerFind = new LorreRex.CF.ByteLabel();
            this.lbCustomerSearchCriteria = new LorreRex.CF.ByteLabel();
            this.tbCustomerSearchText = new System.Windows.Forms.TextBox();
            this.lbCustomerSearchField = new LorreRex.CF.ByteLabel();
            this.plMasterHeader = new System.Windows.Forms.Panel();
            this.lbPrint = new LorreRex.CF.ByteLabel();
            this.lbDelete = new LorreRex.CF.ByteLabel();
            this.lbNew = new LorreRex.CF.ByteLabel();
            this.lbSave = new LorreRex.CF.ByteLabel();
            this.lbSelectRevenue = new LorreRex.CF.ByteLabel();
            this.MasterView = new Resco.Controls.DetailView.DetailView();
            this.plList = new System.Windows.Forms.Panel();
            this.plListHeader = new System.Windows.Forms.Panel();
            this.lbCloseRevenueList = new LorreRex.CF.ByteLabel();
            this.lbListHeaderText = new System.Windows.Forms.Label();
            this.MasterList = new Resco.Controls.AdvancedList.AdvancedList();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.LocalKeyboard = new LorreRex.CF.ByteKeyboard();
            this.plMaster.SuspendLayout();
            this.plPrint.SuspendLayout();
            this.plCustomerSearchResult.SuspendLayout();
            this.plDetailListHeader.SuspendLayout();
            this.plCustomerSearch.SuspendLayout();
            this.plMasterHeader.SuspendLayout();
            this.plList.SuspendLayout();
            this.plListHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionsIL
            // 
            this.FunctionsIL.Images.Clear();
            this.FunctionsIL.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.FunctionsIL.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // plMaster
            // 
            this.plMaster.Controls.Add(this.plPrint);
            this.plMaster.Controls.Add(this.plCustomerSearchResult);
            this.plMaster.Controls.Add(this.RevenueView);
            this.plMaster.Controls.Add(this.plDetailListHeader);
            this.plMaster.Controls.Add(this.RevenueList);
            this.plMaster.Controls.Add(this.plCustomerSearch);
            this.plMaster.Controls.Add(this.plMasterHeader);
            this.plMaster.Controls.Add(this.MasterView);
            this.plMaster.Location = new System.Drawing.Point(0, 0);
            this.plMaster.Name = "plMaster";
            this.plMaster.Size = new System.Drawing.Size(224, 264);
            this.plMaster.Visible = false;
            // 
            // plPrint
            // 
            this.plPrint.BackColor = System.Drawing.Color.CornflowerBlue;
            this.plPrint.Controls.Add(this.cbDontAskAgain);
            this.plPrint.Controls.Add(this.btnExit);
            this.plPrint.Controls.Add(this.btnPrint);
            this.plPrint.Controls.Add(this.dvPrint);
            this.plPrint.Location = new System.Drawing.Point(2, 80);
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
            this.cbDontAskAgain.TabIndex = 3;
            this.cbDontAskAgain.Text = "Bu fiş için bu yazıcıyı kullan!";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(147, 61);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(66, 22);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Vazgeç";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(78, 61);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(66, 22);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Yazdır";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // dvPrint
            // 
            this.dvPrint.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.Flat;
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
            this.dvPrint.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Flat;
            this.dvPrint.Size = new System.Drawing.Size(216, 84);
            this.dvPrint.TabIndex = 2;
            // 
            // plCustomerSearchResult
            // 
            this.plCustomerSearchResult.BackColor = System.Drawing.Color.CornflowerBlue;
            this.plCustomerSearchResult.Controls.Add(this.CustomerSearchResultList);
            this.plCustomerSearchResult.Location = new System.Drawing.Point(2, 56);
            this.plCustomerSearchResult.Name = "plCustomerSearchResult";
            this.plCustomerSearchResult.Size = new System.Drawing.Size(220, 64);
            this.plCustomerSearchResult.Visible = false;
            // 
            // CustomerSearchResultList
            // 
            this.CustomerSearchResultList.BackColor = System.Drawing.Color.FloralWhite;
            this.CustomerSearchResultList.DelayLoad = true;
            this.CustomerSearchResultList.GridLines = false;
            this.CustomerSearchResultList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, ((System.Collections.IList)(new string[0])));
            this.CustomerSearchResultList.KeyNavigation = true;
            this.CustomerSearchResultList.Location = new System.Drawing.Point(1, 1);
            this.CustomerSearchResultList.Name = "CustomerSearchResultList";
            this.CustomerSearchResultList.SelectedTemplateIndex = 2;
            this.CustomerSearchResultList.ShowHeader = true;
            this.CustomerSearchResultList.Size = new System.Drawing.Size(218, 63);
            this.CustomerSearchResultList.TabIndex = 0;
            this.CustomerSearchResultList.TemplateIndex = 1;
            rowTemplate1.BackColor = System.Drawing.Color.LightSalmon;
            textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell1.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
            textCell1.CellSource.ConstantData = "Kodu";
            textCell1.ForeColor = System.Drawing.Color.White;
            textCell1.Name = "Code";
            textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell2.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
            textCell2.CellSource.ConstantData = "Adı";
            textCell2.ForeColor = System.Drawing.Color.White;
            textCell2.Name = "Name";
            textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell3.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell3.CellSource.ConstantData = "Bky";
            textCell3.ForeColor = System.Drawing.Color.White;
            textCell3.Name = "Balance";
            textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell4.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell4.CellSource.ConstantData = "Dvz";
            textCell4.ForeColor = System.Drawing.Color.White;
            textCell4.Name = "Currency";
            textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell5.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
            textCell5.CellSource.ColumnName = "T.";
            textCell5.ForeColor = System.Drawing.Color.White;
            textCell5.Name = "BalanceType";
            textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            rowTemplate1.CellTemplates.Add(textCell1);
            rowTemplate1.CellTemplates.Add(textCell2);
            rowTemplate1.CellTemplates.Add(textCell3);
            rowTemplate1.CellTemplates.Add(textCell4);
            rowTemplate1.CellTemplates.Add(textCell5);
            rowTemplate1.Height = 20;
            rowTemplate1.Name = "Header";
            rowTemplate2.BackColor = System.Drawing.Color.FloralWhite;
            textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell6.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
            textCell6.CellSource.ColumnName = "Code";
            textCell6.Name = "Code";
            textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell7.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
            textCell7.CellSource.ColumnName = "Name";
            textCell7.Name = "Name";
            textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell8.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell8.CellSource.ColumnName = "CustomerBalance";
            textCell8.FormatString = "{0:0.00}";
            textCell8.Name = "Balance";
            textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell9.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell9.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell9.CellSource.ColumnName = "CurrencySymbol";
            textCell9.Name = "Currency";
            textCell9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell10.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
            textCell10.CellSource.ColumnName = "BalanceType";
            textCell10.Name = "BalanceType";
            textCell10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate2.CellTemplates.Add(textCell6);
            rowTemplate2.CellTemplates.Add(textCell7);
            rowTemplate2.CellTemplates.Add(textCell8);
            rowTemplate2.CellTemplates.Add(textCell9);
            rowTemplate2.CellTemplates.Add(textCell10);
            rowTemplate2.Height = 20;
            rowTemplate2.Name = "UnSelected";
            rowTemplate3.BackColor = System.Drawing.Color.Bisque;
            textCell11.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell11.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
            textCell11.CellSource.ColumnName = "Code";
            textCell11.Name = "Code";
            textCell11.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell12.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
            textCell12.CellSource.ColumnName = "Name";
            textCell12.Name = "Name";
            textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell13.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell13.CellSource.ColumnName = "CustomerBalance";
            textCell13.FormatString = "{0:0.00}";
            textCell13.Name = "Balance";
            textCell13.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell14.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell14.CellSource.ColumnName = "CurrencySymbol";
            textCell14.Name = "Currency";
            textCell14.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell15.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
            textCell15.CellSource.ColumnName = "BalanceType";
            textCell15.Name = "BalanceType";
            textCell15.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate3.CellTemplates.Add(textCell11);
            rowTemplate3.CellTemplates.Add(textCell12);
            rowTemplate3.CellTemplates.Add(textCell13);
            rowTemplate3.CellTemplates.Add(textCell14);
            rowTemplate3.CellTemplates.Add(textCell15);
            rowTemplate3.Height = 20;
            rowTemplate3.Name = "Selected";
            rowTemplate4.BackColor = System.Drawing.Color.Bisque;
            textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell16.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell16.CellSource.ColumnName = "CustomerBalance";
            textCell16.FormatString = "{0:0.00}";
            textCell16.Name = "Balance";
            textCell16.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell17.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell17.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell17.CellSource.ColumnName = "CurrencySymbol";
            textCell17.Name = "Currency";
            textCell17.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell18.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell18.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
            textCell18.CellSource.ColumnName = "BalanceType";
            textCell18.Name = "BalanceType";
            textCell18.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate4.CellTemplates.Add(textCell16);
            rowTemplate4.CellTemplates.Add(textCell17);
            rowTemplate4.CellTemplates.Add(textCell18);
            rowTemplate4.Height = 20;
            rowTemplate4.Name = "Detail";
            rowTemplate5.BackColor = System.Drawing.Color.OrangeRed;
            textCell19.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell19.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
            textCell19.CellSource.ColumnName = "Code";
            textCell19.Name = "Code";
            textCell19.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell20.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
            textCell20.CellSource.ColumnName = "Name";
            textCell20.Name = "Name";
            textCell20.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell21.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell21.CellSource.ColumnName = "CustomerBalance";
            textCell21.FormatString = "{0:0.00}";
            textCell21.Name = "Balance";
            textCell21.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell22.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell22.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell22.CellSource.ColumnName = "CurrencySymbol";
            textCell22.Name = "Currency";
            textCell22.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell23.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell23.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
            textCell23.CellSource.ColumnName = "BalanceType";
            textCell23.Name = "BalanceType";
            textCell23.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate5.CellTemplates.Add(textCell19);
            rowTemplate5.CellTemplates.Add(textCell20);
            rowTemplate5.CellTemplates.Add(textCell21);
            rowTemplate5.CellTemplates.Add(textCell22);
            rowTemplate5.CellTemplates.Add(textCell23);
            rowTemplate5.Height = 20;
            rowTemplate5.Name = "Marked";
            this.CustomerSearchResultList.Templates.Add(rowTemplate1);
            this.CustomerSearchResultList.Templates.Add(rowTemplate2);
            this.CustomerSearchResultList.Templates.Add(rowTemplate3);
            this.CustomerSearchResultList.Templates.Add(rowTemplate4);
            this.CustomerSearchResultList.Templates.Add(rowTemplate5);
            this.CustomerSearchResultList.HeaderClick += new Resco.Controls.AdvancedList.CellEventHandler(this.CustomerSearchResultList_HeaderClick);
            this.CustomerSearchResultList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.CustomerSearchResultList_RowSelect);
            this.CustomerSearchResultList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.CustomerSearchResultList_ValidateData);
            this.CustomerSearchResultList.DoubleClick += new System.EventHandler(this.CustomerSearchResultList_DoubleClick);
            this.CustomerSearchResultList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomerSearchResultList_KeyDown);
            // 
            // RevenueView
            // 
            this.RevenueView.BackColor = System.Drawing.Color.FloralWhite;
            this.RevenueView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RevenueView.Location = new System.Drawing.Point(8, 204);
            this.RevenueView.Name = "RevenueView";
            this.RevenueView.Size = new System.Drawing.Size(208, 62);
            this.RevenueView.TabIndex = 2;
            this.RevenueView.Visible = false;
            this.RevenueView.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.RevenueView_ItemLostFocus);
            this.RevenueView.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.RevenueView_ItemGotFocus);
            this.RevenueView.ItemChanged += new Resco.Controls.DetailView.ItemEventHandler(this.RevenueView_ItemChanged);
            // 
            // plDetailListHeader
            // 
            this.plDetailListHeader.BackColor = System.Drawing.Color.AliceBlue;
            this.plDetailListHeader.Controls.Add(this.lbRevenueType);
            this.plDetailListHeader.Controls.Add(this.lbAdd);
            this.plDetailListHeader.Location = new System.Drawing.Point(1, 168);
            this.plDetailListHeader.Name = "plDetailListHeader";
            this.plDetailListHeader.Size = new System.Drawing.Size(222, 23);
            // 
            // lbRevenueType
            // 
            this.lbRevenueType.BackColor = System.Drawing.Color.AliceBlue;
            this.lbRevenueType.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbRevenueType.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbRevenueType.blText = "Kredi Kartıyla Tahsilat";
            this.lbRevenueType.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.lbRevenueType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRevenueType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbRevenueType.FontName = "Tahoma";
            this.lbRevenueType.FontSize = 8;
            this.lbRevenueType.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbRevenueType.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbRevenueType.Location = new System.Drawing.Point(2, 2);
            this.lbRevenueType.Name = "lbRevenueType";
            this.lbRevenueType.Size = new System.Drawing.Size(150, 19);
            this.lbRevenueType.TabIndex = 0;
            this.lbRevenueType.Text = "Kredi Kartıyla Tahsilat";
            this.lbRevenueType.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbRevenueType.Click += new System.EventHandler(this.lbRevenueType_Click);
            // 
            // lbAdd
            // 
            this.lbAdd.BackColor = System.Drawing.Color.AliceBlue;
            this.lbAdd.blBackColor = System.Drawing.Color.AliceBlue;
            this.lbAdd.blForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbAdd.blText = "Ekle";
            this.lbAdd.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.lbAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbAdd.FontName = "Tahoma";
            this.lbAdd.FontSize = 8;
            this.lbAdd.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbAdd.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbAdd.Location = new System.Drawing.Point(160, 2);
            this.lbAdd.Name = "lbAdd";
            this.lbAdd.Size = new System.Drawing.Size(54, 19);
            this.lbAdd.TabIndex = 1;
            this.lbAdd.Text = "Ekle";
            this.lbAdd.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbAdd.Click += new System.EventHandler(this.lbAdd_Click);
            // 
            // RevenueList
            // 
            this.RevenueList.BackColor = System.Drawing.Color.White;
            this.RevenueList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, ((System.Collections.IList)(new string[0])));
            this.RevenueList.Location = new System.Drawing.Point(1, 190);
            this.RevenueList.Name = "RevenueList";
            this.RevenueList.SelectedTemplateIndex = 2;
            this.RevenueList.ShowHeader = true;
            this.RevenueList.Size = new System.Drawing.Size(220, 76);
            this.RevenueList.TabIndex = 4;
            this.RevenueList.TemplateIndex = 1;
            rowTemplate6.BackColor = System.Drawing.Color.CornflowerBlue;
            textCell24.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell24.Bounds = new System.Drawing.Rectangle(0, 0, 120, 20);
            textCell24.CellSource.ConstantData = "Tahsilat Tipi";
            textCell24.ForeColor = System.Drawing.Color.White;
            textCell24.Name = "Name";
            textCell24.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell25.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell25.Bounds = new System.Drawing.Rectangle(120, 0, 50, 20);
            textCell25.CellSource.ConstantData = "Tutar";
            textCell25.ForeColor = System.Drawing.Color.White;
            textCell25.Name = "Price";
            textCell25.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell26.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell26.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell26.CellSource.ConstantData = "Dvz";
            textCell26.ForeColor = System.Drawing.Color.White;
            textCell26.Name = "Currency";
            textCell26.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            rowTemplate6.CellTemplates.Add(textCell24);
            rowTemplate6.CellTemplates.Add(textCell25);
            rowTemplate6.CellTemplates.Add(textCell26);
            rowTemplate6.Height = 20;
            rowTemplate6.Name = "Header";
            rowTemplate7.BackColor = System.Drawing.Color.AliceBlue;
            textCell27.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell27.Bounds = new System.Drawing.Rectangle(0, 0, 120, 20);
            textCell27.CellSource.ColumnName = "RevenueType";
            textCell27.Name = "RevenueType";
            textCell27.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell28.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell28.Bounds = new System.Drawing.Rectangle(120, 0, 50, 20);
            textCell28.CellSource.ColumnName = "Total";
            textCell28.FormatString = "{0:0.00}";
            textCell28.Name = "Total";
            textCell28.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell29.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell29.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell29.CellSource.ColumnName = "CurrencySymbol";
            textCell29.Name = "Currency";
            textCell29.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            rowTemplate7.CellTemplates.Add(textCell27);
            rowTemplate7.CellTemplates.Add(textCell28);
            rowTemplate7.CellTemplates.Add(textCell29);
            rowTemplate7.Height = 20;
            rowTemplate7.Name = "UnSelected";
            rowTemplate8.BackColor = System.Drawing.Color.LightSteelBlue;
            textCell30.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell30.Bounds = new System.Drawing.Rectangle(0, 0, 120, 20);
            textCell30.CellSource.ColumnName = "RevenueType";
            textCell30.Name = "RevenueType";
            textCell30.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell31.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell31.Bounds = new System.Drawing.Rectangle(120, 0, 50, 20);
            textCell31.CellSource.ColumnName = "Total";
            textCell31.FormatString = "{0:0.00}";
            textCell31.Name = "Total";
            textCell31.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell32.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            textCell32.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
            textCell32.CellSource.ColumnName = "CurrencySymbol";
            textCell32.Name = "Currency";
            textCell32.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            linkCell1.Alignment = Resco.Controls.AdvancedList.Alignment.Left;
            linkCell1.Bounds = new System.Drawing.Rectangle(200, 0, 30, 20);
            linkCell1.CellSource.ConstantData = "Sil";
            linkCell1.Name = "Delete";
            linkCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            rowTemplate8.CellTemplates.Add(textCell30);
            rowTemplate8.CellTemplates.Add(textCell31);
            rowTemplate8.CellTemplates.Add(textCell32);
            rowTemplate8.CellTemplates.Add(linkCell1);
            rowTemplate8.Height = 20;
            rowTemplate8.Name = "Selected";
            this.RevenueList.Templates.Add(rowTemplate6);
            this.RevenueList.Templates.Add(rowTemplate7);
            this.RevenueList.Templates.Add(rowTemplate8);
            this.RevenueList.DoubleClick += new System.EventHandler(this.RevenueList_DoubleClick);
            this.RevenueList.ActiveRowChanged += new System.EventHandler(this.RevenueList_ActiveRowChanged);
            this.RevenueList.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.RevenueList_CellClick);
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
            this.plCustomerSearch.Visible = false;
            // 
            // cbDays
            // 
            this.cbDays.Items.Add("Hergün");
            this.cbDays.Items.Add("Pazartesi");
            this.cbDays.Items.Add("Salı");
            this.cbDays.Items.Add("Çarşamba");
            this.cbDays.Items.Add("Perşembe");
            this.cbDays.Items.Add("Cuma");
            this.cbDays.Items.Add("Cumartesi");
            this.cbDays.Items.Add("Pazar");
            this.cbDays.Items.Add("Hepsi");
            this.cbDays.Location = new System.Drawing.Point(115, 11);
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
            this.lbCustomerFind.FontSize = 8;
            this.lbCustomerFind.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbCustomerFind.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lbCustomerFind.Location = new System.Drawing.Point(177, 2);
            this.lbCustomerFind.Name = "lbCustomerFind";
            this.lbCustomerFind.Size = new System.Drawing.Size(40, 21);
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
            this.lbCustomerSearchCriteria.FontSize = 8;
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
            this.tbCustomerSearchText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbCustomerSearchText_KeyUp);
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
            this.lbCustomerSearchField.FontSize = 8;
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
            // plMasterHeader
            // 
            this.plMasterHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plMasterHeader.Controls.Add(this.lbPrint);
            this.plMasterHeader.Controls.Add(this.lbDelete);
            this.plMasterHeader.Controls.Add(this.lbNew);
            this.plMasterHeader.Controls.Add(this.lbSave);
            this.plMasterHeader.Controls.Add(this.lbSelectRevenue);
            this.plMasterHeader.Location = new System.Drawing.Point(1, 1);
            this.plMasterHeader.Name = "plMasterHeader";
            this.plMasterHeader.Size = new System.Drawing.Size(222, 24);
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
            this.lbPrint.Location = new System.Drawing.Point(86, 2);
            this.lbPrint.Name = "lbPrint";
            this.lbPrint.Size = new System.Drawing.Size(42, 21);
            this.lbPrint.TabIndex = 0;
            this.lbPrint.Text = "Yazdır";
            this.lbPrint.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbPrint.Click += new System.EventHandler(this.lbPrint_Click);
            // 
            // lbDelete
            // 
            this.lbDelete.BackColor = System.Drawing.Color.Silver;
            this.lbDelete.blBackColor = System.Drawing.Color.Silver;
            this.lbDelete.blForeColor = System.Drawing.Color.DimGray;
            this.lbDelete.blText = "Sil";
            this.lbDelete.BorderColor = System.Drawing.Color.DimGray;
            this.lbDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDelete.FontName = "Tahoma";
            this.lbDelete.FontSize = 8;
            this.lbDelete.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbDelete.ForeColor = System.Drawing.Color.DimGray;
            this.lbDelete.Location = new System.Drawing.Point(44, 2);
            this.lbDelete.Name = "lbDelete";
            this.lbDelete.Size = new System.Drawing.Size(42, 21);
            this.lbDelete.TabIndex = 1;
            this.lbDelete.Text = "Sil";
            this.lbDelete.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbDelete.Click += new System.EventHandler(this.lbDelete_Click);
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
            this.lbNew.FontSize = 8;
            this.lbNew.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbNew.ForeColor = System.Drawing.Color.DimGray;
            this.lbNew.Location = new System.Drawing.Point(3, 2);
            this.lbNew.Name = "lbNew";
            this.lbNew.Size = new System.Drawing.Size(42, 21);
            this.lbNew.TabIndex = 2;
            this.lbNew.Text = "Yeni";
            this.lbNew.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbNew.Click += new System.EventHandler(this.lbNew_Click);
            // 
            // lbSave
            // 
            this.lbSave.BackColor = System.Drawing.Color.Silver;
            this.lbSave.blBackColor = System.Drawing.Color.Silver;
            this.lbSave.blForeColor = System.Drawing.Color.DimGray;
            this.lbSave.blText = "Sakla";
            this.lbSave.BorderColor = System.Drawing.Color.DimGray;
            this.lbSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSave.FontName = "Tahoma";
            this.lbSave.FontSize = 8;
            this.lbSave.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbSave.ForeColor = System.Drawing.Color.DimGray;
            this.lbSave.Location = new System.Drawing.Point(178, 2);
            this.lbSave.Name = "lbSave";
            this.lbSave.Size = new System.Drawing.Size(42, 21);
            this.lbSave.TabIndex = 3;
            this.lbSave.Text = "Sakla";
            this.lbSave.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbSave.Click += new System.EventHandler(this.lbSave_Click);
            // 
            // lbSelectRevenue
            // 
            this.lbSelectRevenue.BackColor = System.Drawing.Color.Silver;
            this.lbSelectRevenue.blBackColor = System.Drawing.Color.Silver;
            this.lbSelectRevenue.blForeColor = System.Drawing.Color.DimGray;
            this.lbSelectRevenue.blText = "Seçim";
            this.lbSelectRevenue.BorderColor = System.Drawing.Color.DimGray;
            this.lbSelectRevenue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbSelectRevenue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSelectRevenue.FontName = "Tahoma";
            this.lbSelectRevenue.FontSize = 8;
            this.lbSelectRevenue.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbSelectRevenue.ForeColor = System.Drawing.Color.DimGray;
            this.lbSelectRevenue.Location = new System.Drawing.Point(134, 2);
            this.lbSelectRevenue.Name = "lbSelectRevenue";
            this.lbSelectRevenue.Size = new System.Drawing.Size(44, 21);
            this.lbSelectRevenue.TabIndex = 4;
            this.lbSelectRevenue.Text = "Seçim";
            this.lbSelectRevenue.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbSelectRevenue.Click += new System.EventHandler(this.lbFind_Click);
            // 
            // MasterView
            // 
            this.MasterView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MasterView.Location = new System.Drawing.Point(1, 25);
            this.MasterView.Name = "MasterView";
            this.MasterView.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Flat;
            this.MasterView.Size = new System.Drawing.Size(220, 143);
            this.MasterView.TabIndex = 7;
            this.MasterView.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemLostFocus);
            this.MasterView.ItemClick += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemClick);
            this.MasterView.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemGotFocus);
            this.MasterView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MasterView_KeyUp);
            // 
            // plList
            // 
            this.plList.BackColor = System.Drawing.Color.Silver;
            this.plList.Controls.Add(this.plListHeader);
            this.plList.Controls.Add(this.MasterList);
            this.plList.Location = new System.Drawing.Point(240, 0);
            this.plList.Name = "plList";
            this.plList.Size = new System.Drawing.Size(224, 264);
            this.plList.Visible = false;
            // 
            // plListHeader
            // 
            this.plListHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plListHeader.Controls.Add(this.lbCloseRevenueList);
            this.plListHeader.Controls.Add(this.lbListHeaderText);
            this.plListHeader.Location = new System.Drawing.Point(1, 1);
            this.plListHeader.Name = "plListHeader";
            this.plListHeader.Size = new System.Drawing.Size(222, 25);
            // 
            // lbCloseRevenueList
            // 
            this.lbCloseRevenueList.BackColor = System.Drawing.Color.Silver;
            this.lbCloseRevenueList.blBackColor = System.Drawing.Color.Silver;
            this.lbCloseRevenueList.blForeColor = System.Drawing.Color.DimGray;
            this.lbCloseRevenueList.blText = "Vazgeç";
            this.lbCloseRevenueList.BorderColor = System.Drawing.Color.DimGray;
            this.lbCloseRevenueList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCloseRevenueList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCloseRevenueList.FontName = "Tahoma";
            this.lbCloseRevenueList.FontSize = 8;
            this.lbCloseRevenueList.FontStyle = System.Drawing.FontStyle.Bold;
            this.lbCloseRevenueList.ForeColor = System.Drawing.Color.DimGray;
            this.lbCloseRevenueList.Location = new System.Drawing.Point(165, 2);
            this.lbCloseRevenueList.Name = "lbCloseRevenueList";
            this.lbCloseRevenueList.Size = new System.Drawing.Size(50, 21);
            this.lbCloseRevenueList.TabIndex = 0;
            this.lbCloseRevenueList.Text = "Vazgeç";
            this.lbCloseRevenueList.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.lbCloseRevenueList.Click += new System.EventHandler(this.lbCloseRevenueList_Click);
            // 
            // lbListHeaderText
            // 
            this.lbListHeaderText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbListHeaderText.ForeColor = System.Drawing.Color.PeachPuff;
            this.lbListHeaderText.Location = new System.Drawing.Point(1, 5);
            this.lbListHeaderText.Name = "lbListHeaderText";
            this.lbListHeaderText.Size = new System.Drawing.Size(136, 15);
            this.lbListHeaderText.Text = "Tahsilat Seçim";
            // 
            // MasterList
            // 
            this.MasterList.BackColor = System.Drawing.Color.White;
            this.MasterList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, ((System.Collections.IList)(new string[0])));
            this.MasterList.Location = new System.Drawing.Point(1, 25);
            this.MasterList.Name = "MasterList";
            this.MasterList.SelectedTemplateIndex = 2;
            this.MasterList.ShowHeader = true;
            this.MasterList.Size = new System.Drawing.Size(220, 223);
            this.MasterList.TabIndex = 1;
            this.MasterList.TemplateIndex = 1;
            rowTemplate9.BackColor = System.Drawing.Color.CornflowerBlue;
            textCell33.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell33.Bounds = new System.Drawing.Rectangle(20, 0, 40, 20);
            textCell33.CellSource.ConstantData = "F. No";
            textCell33.Name = "DocumentNo";
            textCell33.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell34.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell34.Bounds = new System.Drawing.Rectangle(60, 0, 50, 20);
            textCell34.CellSource.ConstantData = "Cari Adı";
            textCell34.Name = "CustomerName";
            textCell34.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell35.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell35.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell35.CellSource.ConstantData = "Tarih";
            textCell35.Name = "Date";
            textCell35.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            textCell36.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell36.Bounds = new System.Drawing.Rectangle(170, 0, 50, 20);
            textCell36.CellSource.ConstantData = "Tutar";
            textCell36.Name = "Total";
            textCell36.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            rowTemplate9.CellTemplates.Add(textCell33);
            rowTemplate9.CellTemplates.Add(textCell34);
            rowTemplate9.CellTemplates.Add(textCell35);
            rowTemplate9.CellTemplates.Add(textCell36);
            rowTemplate9.ForeColor = System.Drawing.Color.White;
            rowTemplate9.Height = 20;
            rowTemplate9.Name = "Header";
            rowTemplate10.BackColor = System.Drawing.Color.AliceBlue;
            imageCell1.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            imageCell1.AutoTransparent = true;
            imageCell1.Bounds = new System.Drawing.Rectangle(0, 0, 20, 16);
            imageCell1.CellSource.ColumnName = "Synchronized";
            imageCell1.ImageList = this.FunctionsIL;
            imageCell1.Name = "Synchronization";
            textCell37.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell37.Bounds = new System.Drawing.Rectangle(20, 0, 40, 20);
            textCell37.CellSource.ColumnName = "DocumentNo";
            textCell37.Name = "DocumentNo";
            textCell37.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell38.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell38.Bounds = new System.Drawing.Rectangle(60, 0, 50, 20);
            textCell38.CellSource.ColumnName = "CustomerName";
            textCell38.Name = "CustomerName";
            textCell38.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell39.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell39.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell39.CellSource.ColumnName = "CreationDate";
            textCell39.FormatString = "{0:d} ";
            textCell39.Name = "CreationDate";
            textCell39.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell40.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell40.Bounds = new System.Drawing.Rectangle(170, 0, 50, 20);
            textCell40.CellSource.ColumnName = "Overall";
            textCell40.FormatString = "{0:0.00}";
            textCell40.Name = "Total";
            rowTemplate10.CellTemplates.Add(imageCell1);
            rowTemplate10.CellTemplates.Add(textCell37);
            rowTemplate10.CellTemplates.Add(textCell38);
            rowTemplate10.CellTemplates.Add(textCell39);
            rowTemplate10.CellTemplates.Add(textCell40);
            rowTemplate10.Height = 20;
            rowTemplate10.Name = "UnSelected";
            rowTemplate11.BackColor = System.Drawing.Color.LightSteelBlue;
            imageCell2.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            imageCell2.AutoTransparent = true;
            imageCell2.Bounds = new System.Drawing.Rectangle(0, 0, 20, 16);
            imageCell2.CellSource.ColumnName = "Synchronized";
            imageCell2.ImageList = this.FunctionsIL;
            imageCell2.Name = "imgSynchronization";
            textCell41.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell41.Bounds = new System.Drawing.Rectangle(20, 0, 40, 20);
            textCell41.CellSource.ColumnName = "DocumentNo";
            textCell41.Name = "DocumentNo";
            textCell41.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell42.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell42.Bounds = new System.Drawing.Rectangle(60, 0, 50, 20);
            textCell42.CellSource.ColumnName = "CustomerName";
            textCell42.Name = "CustomerName";
            textCell42.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell43.Alignment = Resco.Controls.AdvancedList.Alignment.Center;
            textCell43.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
            textCell43.CellSource.ColumnName = "CreationDate";
            textCell43.FormatString = "{0:d} ";
            textCell43.Name = "CreationDate";
            textCell43.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            textCell44.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            textCell44.Bounds = new System.Drawing.Rectangle(170, 0, 50, 20);
            textCell44.CellSource.ColumnName = "Overall";
            textCell44.FormatString = "{0:0.00}";
            textCell44.Name = "Total";
            rowTemplate11.CellTemplates.Add(imageCell2);
            rowTemplate11.CellTemplates.Add(textCell41);
            rowTemplate11.CellTemplates.Add(textCell42);
            rowTemplate11.CellTemplates.Add(textCell43);
            rowTemplate11.CellTemplates.Add(textCell44);
            rowTemplate11.Height = 20;
            rowTemplate11.Name = "Selected";
            this.MasterList.Templates.Add(rowTemplate9);
            this.MasterList.Templates.Add(rowTemplate10);
            this.MasterList.Templates.Add(rowTemplate11);
            this.MasterList.DoubleClick += new System.EventHandler(this.MasterList_DoubleClick);
            this.MasterList.ActiveRowChanged += new System.EventHandler(this.MasterList_ActiveRowChanged);
            // 
            // LocalKeyboard
            // 
            this.LocalKeyboard.Active = true;
            this.LocalKeyboard.Location = new System.Drawing.Point(0, 272);
            this.LocalKeyboard.Name = "LocalKeyboard";
            this.LocalKeyboard.Size = new System.Drawing.Size(246, 140);
            this.LocalKeyboard.TabIndex = 2;
            this.LocalKeyboard.TabStop = false;
            this.LocalKeyboard.Text = "LocalKeyboard";
            this.LocalKeyboard.Visible = false;
            this.LocalKeyboard.KeyboardPressed += new LorreRex.CF.OnKeyboardPressedEventHandler(this.LocalKeyboard_KeyboardPressed);
            // 
            // frmRevenue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.LocalKeyboard);
            this.Controls.Add(this.plList);
            this.Controls.Add(this.plMaster);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(1, 1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRevenue";
            this.Text = "Tahsilat";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmRevenue_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmRevenue_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRevenue_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmRevenue_KeyUp);
            this.plMaster.ResumeLayout(false);
            this.plPrint.ResumeLayout(false);
            this.plCustomerSearchResult.ResumeLayout(false);
            this.plDetailListHeader.ResumeLayout(false);
            this.plCustomerSearch.ResumeLayout(false);
            this.plMasterHeader.ResumeLayout(false);
            this.plList.ResumeLayout(false);
            this.plListHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
