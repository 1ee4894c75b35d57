using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Web.Services.Protocols;
using Microsoft.WindowsCE.Forms;
using OpenNETCF.IO.Serial;
using System.ComponentModel;
using System.Threading;

using InTheHand.Net;
using InTheHand.Net.Bluetooth;

using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;

namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProductOperation));
			Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell1 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell2 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell3 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell4 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.ImageCell imageCell1 = new Resco.Controls.AdvancedList.ImageCell();
			Resco.Controls.AdvancedList.TextCell textCell5 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell6 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell7 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell8 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.ImageCell imageCell2 = new Resco.Controls.AdvancedList.ImageCell();
			Resco.Controls.AdvancedList.TextCell textCell9 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell10 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell11 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell12 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.DetailView.Item item1 = new Resco.Controls.DetailView.Item();
			Resco.Controls.DetailView.ItemComboBox itemComboBox1 = new Resco.Controls.DetailView.ItemComboBox();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate4 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell13 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell14 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell15 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell16 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell17 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate5 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell18 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell19 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell20 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell21 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell22 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate6 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell23 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell24 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell25 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell26 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell27 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate7 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell28 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell29 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell30 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate8 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell31 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell32 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell33 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell34 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate9 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell35 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell36 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell37 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell38 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate10 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell39 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell40 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell41 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell42 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate11 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell43 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell44 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell45 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate12 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell46 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell47 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell48 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate13 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell49 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell50 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell51 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate14 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell52 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell53 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell54 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell55 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell56 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate15 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell57 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell58 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell59 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell60 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell61 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate16 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell62 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell63 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell64 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell65 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell66 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell67 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell68 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell69 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell70 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell71 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell72 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell73 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell74 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell75 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell76 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate17 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell77 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell78 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell79 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell80 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell81 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate18 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell82 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell83 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell84 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell85 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell86 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate19 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell87 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell88 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell89 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell90 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell91 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate20 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell92 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate21 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell93 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell94 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell95 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell96 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell97 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate22 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell98 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell99 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell100 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell101 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell102 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate23 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell103 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.LinkCell linkCell1 = new Resco.Controls.AdvancedList.LinkCell();
			Resco.Controls.AdvancedList.TextCell textCell104 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell105 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell106 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell107 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell108 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell109 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell110 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell111 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell112 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell113 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell114 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell115 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell116 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell117 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell118 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell119 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell120 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell121 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell122 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.RowTemplate rowTemplate24 = new Resco.Controls.AdvancedList.RowTemplate();
			Resco.Controls.AdvancedList.TextCell textCell123 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell124 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell125 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.AdvancedList.TextCell textCell126 = new Resco.Controls.AdvancedList.TextCell();
			Resco.Controls.DetailView.Item item2 = new Resco.Controls.DetailView.Item();
			Resco.Controls.DetailView.ItemTextBox itemTextBox1 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox2 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox3 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.Item item3 = new Resco.Controls.DetailView.Item();
			Resco.Controls.DetailView.ItemTextBox itemTextBox4 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox5 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox6 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox7 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.Item item4 = new Resco.Controls.DetailView.Item();
			Resco.Controls.DetailView.ItemTextBox itemTextBox8 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox9 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox10 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox11 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.Item item5 = new Resco.Controls.DetailView.Item();
			Resco.Controls.DetailView.ItemTextBox itemTextBox12 = new Resco.Controls.DetailView.ItemTextBox();
			Resco.Controls.DetailView.ItemComboBox itemComboBox2 = new Resco.Controls.DetailView.ItemComboBox();
			Resco.Controls.DetailView.ItemTextBox itemTextBox13 = new Resco.Controls.DetailView.ItemTextBox();
			this.FunctionsIL = new System.Windows.Forms.ImageList();
			this.plList = new System.Windows.Forms.Panel();
			this.plListHeader = new System.Windows.Forms.Panel();
			this.lbCloseOperationList = new LorreRex.CF.ByteLabel();
			this.lbListHeaderText = new System.Windows.Forms.Label();
			this.MasterList = new Resco.Controls.AdvancedList.AdvancedList();
			this.plMaster = new System.Windows.Forms.Panel();
			this.plPrint = new System.Windows.Forms.Panel();
			this.cbDontAskAgain = new System.Windows.Forms.CheckBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.dvPrint = new Resco.Controls.DetailView.DetailView();
			this.plCustomerSearchResult = new System.Windows.Forms.Panel();
			this.CustomerSearchResultList = new Resco.Controls.AdvancedList.AdvancedList();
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
			this.lbMasterNext = new LorreRex.CF.ByteLabel();
			this.lbSelectOperation = new LorreRex.CF.ByteLabel();
			this.MasterView = new Resco.Controls.DetailView.DetailView();
			this.plDetail = new System.Windows.Forms.Panel();
			this.pnlPeykanOuter = new System.Windows.Forms.Panel();
			this.pnlPeykanInner = new System.Windows.Forms.Panel();
			this.btnCancelPeykan = new System.Windows.Forms.Button();
			this.lblPeykan = new System.Windows.Forms.Label();
			this.plSerial = new System.Windows.Forms.Panel();
			this.tbQuantity = new LorreRex.CF.NumericTextBox();
			this.tbWarrantyStartDate = new System.Windows.Forms.TextBox();
			this.lbSerialOk = new LorreRex.CF.ByteLabel();
			this.tbWarrantyDay = new LorreRex.CF.NumericTextBox();
			this.lbSerialCancel = new LorreRex.CF.ByteLabel();
			this.lbGenerateSerial = new LorreRex.CF.ByteLabel();
			this.tbSerialNo = new System.Windows.Forms.TextBox();
			this.lbAddSerial = new LorreRex.CF.ByteLabel();
			this.plSerialList = new System.Windows.Forms.Panel();
			this.SerialsList = new Resco.Controls.AdvancedList.AdvancedList();
			this.plStockQueryResult = new System.Windows.Forms.Panel();
			this.StockQueryResultList = new Resco.Controls.AdvancedList.AdvancedList();
			this.plPriceListResult = new System.Windows.Forms.Panel();
			this.PriceListResultList = new Resco.Controls.AdvancedList.AdvancedList();
			this.plProductSearchResult = new System.Windows.Forms.Panel();
			this.cbGridInput = new System.Windows.Forms.ComboBox();
			this.tbGridInput = new LorreRex.CF.NumericTextBox();
			this.ProductSearchResultList = new Resco.Controls.AdvancedList.AdvancedList();
			this.plProductSearch = new System.Windows.Forms.Panel();
			this.lbProductFind = new LorreRex.CF.ByteLabel();
			this.lbProductSearchCriteria = new LorreRex.CF.ByteLabel();
			this.tbProductSearchText = new System.Windows.Forms.TextBox();
			this.lbProductSearchField = new LorreRex.CF.ByteLabel();
			this.DetailsList = new Resco.Controls.AdvancedList.AdvancedList();
			this.plDetailHeader = new System.Windows.Forms.Panel();
			this.lbPrepare = new LorreRex.CF.ByteLabel();
			this.lbDetailNext = new LorreRex.CF.ByteLabel();
			this.lbDetailBack = new LorreRex.CF.ByteLabel();
			this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.plSummary = new System.Windows.Forms.Panel();
			this.plSummaryHeader = new System.Windows.Forms.Panel();
			this.lbSummaryNext = new LorreRex.CF.ByteLabel();
            this.lbSummaryBack = new LorreRex.CF.ByteLabel();
            this.SummaryView = new Resco.Controls.DetailView.DetailView();
			this.LocalKeyboard = new LorreRex.CF.ByteKeyboard();
            this.plPriceMonitor = new System.Windows.Forms.Panel();
            this.lbProductPriceSales2 = new System.Windows.Forms.Label();
            this.lbProductPricePurchase2 = new System.Windows.Forms.Label();
            this.lblProductBalance = new System.Windows.Forms.Label();
            this.lbProductVAT = new System.Windows.Forms.Label();
            this.lbProductPriceSales = new System.Windows.Forms.Label();
            this.lbProductName = new System.Windows.Forms.Label();
            this.plPriceMonitorSearch = new System.Windows.Forms.Panel();
            this.cbFiyatGorAramaTipi = new System.Windows.Forms.ComboBox();
            this.lbFindBarcode = new LorreRex.CF.ByteLabel();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.lbProductPricePurchase = new System.Windows.Forms.Label();
            this.plPriceMonitorHeader = new System.Windows.Forms.Panel();
            this.lbClosePriceMonitor = new LorreRex.CF.ByteLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.BarcodeWaitTimer = new System.Windows.Forms.Timer();
            this.plList.SuspendLayout();
            this.plListHeader.SuspendLayout();
            this.plMaster.SuspendLayout();
            this.plPrint.SuspendLayout();
            this.plCustomerSearchResult.SuspendLayout();
            this.plCustomerSearch.SuspendLayout();
            this.plMasterHeader.SuspendLayout();
            this.plDetail.SuspendLayout();
            this.pnlPeykanOuter.SuspendLayout();
            this.pnlPeykanInner.SuspendLayout();
            this.plSerial.SuspendLayout();
            this.plSerialList.SuspendLayout();
            this.plStockQueryResult.SuspendLayout();
            this.plPriceListResult.SuspendLayout();
            this.plProductSearchResult.SuspendLayout();
            this.plProductSearch.SuspendLayout();
            this.plDetailHeader.SuspendLayout();
            this.plSummary.SuspendLayout();
            this.plSummaryHeader.SuspendLayout();
            this.plPriceMonitor.SuspendLayout();
            this.plPriceMonitorSearch.SuspendLayout();
            this.plPriceMonitorHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionsIL
            // 
            this.FunctionsIL.Images.Clear();
            this.FunctionsIL.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.FunctionsIL.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // plList
            // 
            this.plList.BackColor = System.Drawing.Color.Silver;
            this.plList.Controls.Add(this.plListHeader);
            this.plList.Controls.Add(this.MasterList);
            this.plList.Location = new System.Drawing.Point(696, 0);
            this.plList.Name = "plList";
            this.plList.Size = new System.Drawing.Size(224, 264);
            // 
            // plListHeader
            // 
            this.plListHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.plListHeader.Controls.Add(this.lbCloseOperationList);
            this.plListHeader.Controls.Add(this.lbListHeaderText);
            this.plListHeader.Location = new System.Drawing.Point(1, 1);
            this.plListHeader.Name = "plListHeader";
            this.plListHeader.Size = new System.Drawing.Size(222, 25);
			// 
			// lbCloseOperationList
			// 
			this.lbCloseOperationList.BackColor = System.Drawing.Color.Silver;
			this.lbCloseOperationList.blBackColor = System.Drawing.Color.Silver;
			this.lbCloseOperationList.blForeColor = System.Drawing.Color.DimGray;
			this.lbCloseOperationList.blText = "Vazgeç";
			this.lbCloseOperationList.BorderColor = System.Drawing.Color.DimGray;
			this.lbCloseOperationList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbCloseOperationList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbCloseOperationList.FontName = "Tahoma";
			this.lbCloseOperationList.FontSize = 8;
			this.lbCloseOperationList.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbCloseOperationList.ForeColor = System.Drawing.Color.DimGray;
			this.lbCloseOperationList.Location = new System.Drawing.Point(168, 2);
			this.lbCloseOperationList.Name = "lbCloseOperationList";
			this.lbCloseOperationList.Size = new System.Drawing.Size(52, 21);
			this.lbCloseOperationList.TabIndex = 0;
			this.lbCloseOperationList.Text = "Vazgeç";
			this.lbCloseOperationList.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbCloseOperationList.Click += new System.EventHandler(this.lbNew_Click);
			// 
			// lbListHeaderText
			// 
			this.lbListHeaderText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbListHeaderText.ForeColor = System.Drawing.Color.PeachPuff;
			this.lbListHeaderText.Location = new System.Drawing.Point(1, 5);
			this.lbListHeaderText.Name = "lbListHeaderText";
			this.lbListHeaderText.Size = new System.Drawing.Size(136, 15);
			this.lbListHeaderText.Text = "Güncellenecek Bilgiler";
			// 
			// MasterList
			// 
			this.MasterList.BackColor = System.Drawing.Color.White;
			this.MasterList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
			this.MasterList.Location = new System.Drawing.Point(1, 25);
			this.MasterList.Name = "MasterList";
			this.MasterList.SelectedTemplateIndex = 2;
			this.MasterList.ShowHeader = true;
			this.MasterList.Size = new System.Drawing.Size(220, 223);
			this.MasterList.TabIndex = 1;
			this.MasterList.TemplateIndex = 1;
			rowTemplate1.BackColor = System.Drawing.Color.CornflowerBlue;
			textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell1.Bounds = new System.Drawing.Rectangle(20, 0, 40, 20);
			textCell1.CellSource.ConstantData = "F. No";
			textCell1.Name = "DocumentNo";
			textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell2.Bounds = new System.Drawing.Rectangle(60, 0, 50, 20);
			textCell2.CellSource.ConstantData = "Cari Adı";
			textCell2.Name = "CustomerName";
			textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell3.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell3.CellSource.ConstantData = "Tarih";
			textCell3.Name = "Date";
			textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell4.Bounds = new System.Drawing.Rectangle(170, 0, 60, 20);
			textCell4.CellSource.ConstantData = "Tutar";
			textCell4.Name = "Total";
			textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate1.CellTemplates.Add(textCell1);
			rowTemplate1.CellTemplates.Add(textCell2);
			rowTemplate1.CellTemplates.Add(textCell3);
			rowTemplate1.CellTemplates.Add(textCell4);
			rowTemplate1.ForeColor = System.Drawing.Color.White;
			rowTemplate1.Height = 20;
			rowTemplate1.Name = "Header";
			rowTemplate2.BackColor = System.Drawing.Color.AliceBlue;
			imageCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			imageCell1.AutoTransparent = true;
			imageCell1.Bounds = new System.Drawing.Rectangle(0, 0, 20, 16);
			imageCell1.CellSource.ColumnName = "Synchronized";
			imageCell1.ImageList = this.FunctionsIL;
			imageCell1.Name = "Synchronization";
			textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell5.Bounds = new System.Drawing.Rectangle(20, 0, 40, 16);
			textCell5.CellSource.ColumnName = "DocumentNo";
			textCell5.Name = "DocumentNo";
			textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell6.Bounds = new System.Drawing.Rectangle(60, 0, 50, 16);
			textCell6.CellSource.ColumnName = "CustomerName";
			textCell6.Name = "CustomerName";
			textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell7.Bounds = new System.Drawing.Rectangle(110, 0, 60, 16);
			textCell7.CellSource.ColumnName = "CreationDate";
			textCell7.FormatString = "{0:dd/MM/yyyy}";
			textCell7.Name = "CreationDate";
			textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell8.Bounds = new System.Drawing.Rectangle(170, 0, 60, 16);
			textCell8.CellSource.ColumnName = "OperationTotal";
			textCell8.FormatString = "{0:0.00}";
			textCell8.Name = "Total";
			textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate2.CellTemplates.Add(imageCell1);
			rowTemplate2.CellTemplates.Add(textCell5);
			rowTemplate2.CellTemplates.Add(textCell6);
			rowTemplate2.CellTemplates.Add(textCell7);
			rowTemplate2.CellTemplates.Add(textCell8);
			rowTemplate2.Height = 20;
			rowTemplate2.Name = "UnSelected";
			rowTemplate3.BackColor = System.Drawing.Color.LightSteelBlue;
			imageCell2.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			imageCell2.AutoTransparent = true;
			imageCell2.Bounds = new System.Drawing.Rectangle(0, 0, 20, 16);
			imageCell2.CellSource.ColumnName = "Synchronized";
			imageCell2.ImageList = this.FunctionsIL;
			imageCell2.Name = "imgSynchronization";
			textCell9.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell9.Bounds = new System.Drawing.Rectangle(20, 0, 40, 16);
			textCell9.CellSource.ColumnName = "DocumentNo";
			textCell9.Name = "DocumentNo";
			textCell9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell10.Bounds = new System.Drawing.Rectangle(60, 0, 50, 16);
			textCell10.CellSource.ColumnName = "CustomerName";
			textCell10.Name = "CustomerName";
			textCell10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell11.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell11.Bounds = new System.Drawing.Rectangle(110, 0, 60, 16);
			textCell11.CellSource.ColumnName = "CreationDate";
			textCell11.FormatString = "{0:dd/MM/yyyy}";
			textCell11.Name = "CreationDate";
			textCell11.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell12.Bounds = new System.Drawing.Rectangle(170, 0, 60, 16);
			textCell12.CellSource.ColumnName = "OperationTotal";
			textCell12.FormatString = "{0:0.00}";
			textCell12.Name = "Total";
			textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate3.CellTemplates.Add(imageCell2);
			rowTemplate3.CellTemplates.Add(textCell9);
			rowTemplate3.CellTemplates.Add(textCell10);
			rowTemplate3.CellTemplates.Add(textCell11);
			rowTemplate3.CellTemplates.Add(textCell12);
			rowTemplate3.Height = 20;
			rowTemplate3.Name = "Selected";
			this.MasterList.Templates.Add(rowTemplate1);
			this.MasterList.Templates.Add(rowTemplate2);
			this.MasterList.Templates.Add(rowTemplate3);
			this.MasterList.DoubleClick += new System.EventHandler(this.MasterList_DoubleClick);
			this.MasterList.ActiveRowChanged += new System.EventHandler(this.MasterList_ActiveRowChanged);
			// 
			// plMaster
			// 
			this.plMaster.Controls.Add(this.plPrint);
			this.plMaster.Controls.Add(this.plCustomerSearchResult);
			this.plMaster.Controls.Add(this.plCustomerSearch);
			this.plMaster.Controls.Add(this.plMasterHeader);
			this.plMaster.Controls.Add(this.MasterView);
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
			this.plPrint.Location = new System.Drawing.Point(2, 120);
			this.plPrint.Name = "plPrint";
			this.plPrint.Size = new System.Drawing.Size(217, 86);
			this.plPrint.Visible = false;
			// 
			// cbDontAskAgain
			// 
			this.cbDontAskAgain.BackColor = System.Drawing.Color.AliceBlue;
			this.cbDontAskAgain.Location = new System.Drawing.Point(10, 33);
			this.cbDontAskAgain.Name = "cbDontAskAgain";
			this.cbDontAskAgain.Size = new System.Drawing.Size(197, 20);
			this.cbDontAskAgain.TabIndex = 4;
			this.cbDontAskAgain.Text = "Bu fiş için bu yazıcıyı kullan!";
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(144, 61);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(66, 20);
			this.btnExit.TabIndex = 0;
			this.btnExit.Text = "Vazgeç";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(75, 61);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(66, 20);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Yazdır";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// dvPrint
			// 
			this.dvPrint.ArrowStyle = Resco.Controls.DetailView.RescoArrowStyle.WhenFocused;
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
			this.dvPrint.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.EndToEnd;
			this.dvPrint.Size = new System.Drawing.Size(213, 84);
			this.dvPrint.TabIndex = 2;
			// 
			// plCustomerSearchResult
			// 
			this.plCustomerSearchResult.BackColor = System.Drawing.Color.CornflowerBlue;
			this.plCustomerSearchResult.Controls.Add(this.CustomerSearchResultList);
			this.plCustomerSearchResult.Location = new System.Drawing.Point(2, 83);
			this.plCustomerSearchResult.Name = "plCustomerSearchResult";
			this.plCustomerSearchResult.Size = new System.Drawing.Size(220, 45);
			this.plCustomerSearchResult.Visible = false;
			// 
			// CustomerSearchResultList
			// 
			this.CustomerSearchResultList.BackColor = System.Drawing.Color.FloralWhite;
			this.CustomerSearchResultList.DelayLoad = true;
			this.CustomerSearchResultList.GridLines = false;
			this.CustomerSearchResultList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
			this.CustomerSearchResultList.KeyNavigation = true;
			this.CustomerSearchResultList.Location = new System.Drawing.Point(1, 1);
			this.CustomerSearchResultList.Name = "CustomerSearchResultList";
			this.CustomerSearchResultList.SelectedTemplateIndex = 2;
			this.CustomerSearchResultList.ShowHeader = true;
			this.CustomerSearchResultList.Size = new System.Drawing.Size(218, 47);
			this.CustomerSearchResultList.TabIndex = 0;
			this.CustomerSearchResultList.TemplateIndex = 1;
			rowTemplate4.BackColor = System.Drawing.Color.LightSalmon;
			textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell13.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
			textCell13.CellSource.ConstantData = "Kodu";
			textCell13.ForeColor = System.Drawing.Color.White;
			textCell13.Name = "Code";
			textCell13.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell14.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
			textCell14.CellSource.ConstantData = "Adı";
			textCell14.ForeColor = System.Drawing.Color.White;
			textCell14.Name = "Name";
			textCell14.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell15.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell15.CellSource.ConstantData = "Bky";
			textCell15.ForeColor = System.Drawing.Color.White;
			textCell15.Name = "Balance";
			textCell15.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell16.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
			textCell16.CellSource.ConstantData = "Dvz";
			textCell16.ForeColor = System.Drawing.Color.White;
			textCell16.Name = "Currency";
			textCell16.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell17.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell17.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
			textCell17.CellSource.ColumnName = "T.";
			textCell17.ForeColor = System.Drawing.Color.White;
			textCell17.Name = "BalanceType";
			textCell17.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate4.CellTemplates.Add(textCell13);
			rowTemplate4.CellTemplates.Add(textCell14);
			rowTemplate4.CellTemplates.Add(textCell15);
			rowTemplate4.CellTemplates.Add(textCell16);
			rowTemplate4.CellTemplates.Add(textCell17);
			rowTemplate4.Height = 20;
			rowTemplate4.Name = "Header";
			rowTemplate5.BackColor = System.Drawing.Color.FloralWhite;
			textCell18.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell18.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
			textCell18.CellSource.ColumnName = "Code";
			textCell18.Name = "Code";
			textCell18.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell19.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell19.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
			textCell19.CellSource.ColumnName = "Name";
			textCell19.Name = "Name";
			textCell19.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell20.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell20.CellSource.ColumnName = "CustomerBalance";
			textCell20.FormatString = "{0:0.00}";
			textCell20.Name = "Balance";
			textCell20.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell21.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
			textCell21.CellSource.ColumnName = "CurrencySymbol";
			textCell21.Name = "Currency";
			textCell21.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell22.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell22.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
			textCell22.CellSource.ColumnName = "BalanceType";
			textCell22.Name = "BalanceType";
			textCell22.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate5.CellTemplates.Add(textCell18);
			rowTemplate5.CellTemplates.Add(textCell19);
			rowTemplate5.CellTemplates.Add(textCell20);
			rowTemplate5.CellTemplates.Add(textCell21);
			rowTemplate5.CellTemplates.Add(textCell22);
			rowTemplate5.Height = 20;
			rowTemplate5.Name = "UnSelected";
			rowTemplate6.BackColor = System.Drawing.Color.Bisque;
			textCell23.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell23.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
			textCell23.CellSource.ColumnName = "Code";
			textCell23.Name = "Code";
			textCell23.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell24.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell24.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
			textCell24.CellSource.ColumnName = "Name";
			textCell24.Name = "Name";
			textCell24.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell25.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell25.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell25.CellSource.ColumnName = "CustomerBalance";
			textCell25.FormatString = "{0:0.00}";
			textCell25.Name = "Balance";
			textCell25.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell26.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell26.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
			textCell26.CellSource.ColumnName = "CurrencySymbol";
			textCell26.Name = "Currency";
			textCell26.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell27.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell27.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
			textCell27.CellSource.ColumnName = "BalanceType";
			textCell27.Name = "BalanceType";
			textCell27.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate6.CellTemplates.Add(textCell23);
			rowTemplate6.CellTemplates.Add(textCell24);
			rowTemplate6.CellTemplates.Add(textCell25);
			rowTemplate6.CellTemplates.Add(textCell26);
			rowTemplate6.CellTemplates.Add(textCell27);
			rowTemplate6.Height = 20;
			rowTemplate6.Name = "Selected";
			rowTemplate7.BackColor = System.Drawing.Color.Bisque;
			textCell28.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell28.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell28.CellSource.ColumnName = "CustomerBalance";
			textCell28.FormatString = "{0:0.00}";
			textCell28.Name = "Balance";
			textCell28.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell29.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell29.Bounds = new System.Drawing.Rectangle(170, 0, 30, 20);
			textCell29.CellSource.ColumnName = "CurrencySymbol";
			textCell29.FormatString = "{0:00.00}";
			textCell29.Name = "Currency";
			textCell29.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell30.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell30.Bounds = new System.Drawing.Rectangle(200, 0, 20, 20);
			textCell30.CellSource.ColumnName = "BalanceType";
			textCell30.Name = "BalanceType";
			textCell30.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate7.CellTemplates.Add(textCell28);
			rowTemplate7.CellTemplates.Add(textCell29);
			rowTemplate7.CellTemplates.Add(textCell30);
			rowTemplate7.Height = 20;
			rowTemplate7.Name = "Detail";
			this.CustomerSearchResultList.Templates.Add(rowTemplate4);
			this.CustomerSearchResultList.Templates.Add(rowTemplate5);
			this.CustomerSearchResultList.Templates.Add(rowTemplate6);
			this.CustomerSearchResultList.Templates.Add(rowTemplate7);
			this.CustomerSearchResultList.HeaderClick += new Resco.Controls.AdvancedList.CellEventHandler(this.CustomerSearchResultList_HeaderClick);
			this.CustomerSearchResultList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.CustomerSearchResultList_RowSelect);
			this.CustomerSearchResultList.DoubleClick += new System.EventHandler(this.CustomerSearchResultList_DoubleClick);
			this.CustomerSearchResultList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomerSearchResultList_KeyDown);
			// 
			// plCustomerSearch
			// 
			this.plCustomerSearch.BackColor = System.Drawing.Color.AliceBlue;
			this.plCustomerSearch.Controls.Add(this.cbDays);
			this.plCustomerSearch.Controls.Add(this.lbCustomerFind);
			this.plCustomerSearch.Controls.Add(this.lbCustomerSearchCriteria);
			this.plCustomerSearch.Controls.Add(this.tbCustomerSearchText);
			this.plCustomerSearch.Controls.Add(this.lbCustomerSearchField);
			this.plCustomerSearch.Location = new System.Drawing.Point(2, 26);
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
			this.cbDays.Location = new System.Drawing.Point(115, 8);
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
			this.lbCustomerFind.Size = new System.Drawing.Size(41, 21);
			this.lbCustomerFind.TabIndex = 1;
			this.lbCustomerFind.Text = "Ara";
			this.lbCustomerFind.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.lbCustomerSearchCriteria.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbCustomerSearchCriteria.Click += new System.EventHandler(this.lbCustomerSearchCriteria_Click);
			// 
			// tbCustomerSearchText
			// 
			this.tbCustomerSearchText.Location = new System.Drawing.Point(115, 2);
			this.tbCustomerSearchText.Name = "tbCustomerSearchText";
			this.tbCustomerSearchText.Size = new System.Drawing.Size(60, 23);
			this.tbCustomerSearchText.TabIndex = 3;
			this.tbCustomerSearchText.GotFocus += new System.EventHandler(this.tbSearchText_GotFocus);
			this.tbCustomerSearchText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbCustomerSearchText_KeyUp);
			this.tbCustomerSearchText.LostFocus += new System.EventHandler(this.tbSearchText_LostFocus);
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
			this.lbCustomerSearchField.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbCustomerSearchField.Click += new System.EventHandler(this.lbCustomerSearchField_Click);
			// 
			// plMasterHeader
			// 
			this.plMasterHeader.BackColor = System.Drawing.SystemColors.ControlDark;
			this.plMasterHeader.Controls.Add(this.lbPrint);
			this.plMasterHeader.Controls.Add(this.lbDelete);
			this.plMasterHeader.Controls.Add(this.lbNew);
			this.plMasterHeader.Controls.Add(this.lbMasterNext);
			this.plMasterHeader.Controls.Add(this.lbSelectOperation);
			this.plMasterHeader.Location = new System.Drawing.Point(1, 1);
			this.plMasterHeader.Name = "plMasterHeader";
			this.plMasterHeader.Size = new System.Drawing.Size(222, 25);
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
			this.lbPrint.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.lbDelete.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.lbNew.Location = new System.Drawing.Point(2, 2);
			this.lbNew.Name = "lbNew";
			this.lbNew.Size = new System.Drawing.Size(42, 21);
			this.lbNew.TabIndex = 2;
			this.lbNew.Text = "Yeni";
			this.lbNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbNew.Click += new System.EventHandler(this.lbNew_Click);
			// 
			// lbMasterNext
			// 
			this.lbMasterNext.BackColor = System.Drawing.Color.Silver;
			this.lbMasterNext.blBackColor = System.Drawing.Color.Silver;
			this.lbMasterNext.blForeColor = System.Drawing.Color.DimGray;
			this.lbMasterNext.blText = "İleri";
			this.lbMasterNext.BorderColor = System.Drawing.Color.DimGray;
			this.lbMasterNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbMasterNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbMasterNext.FontName = "Tahoma";
			this.lbMasterNext.FontSize = 8;
			this.lbMasterNext.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbMasterNext.ForeColor = System.Drawing.Color.DimGray;
			this.lbMasterNext.Location = new System.Drawing.Point(178, 2);
			this.lbMasterNext.Name = "lbMasterNext";
			this.lbMasterNext.Size = new System.Drawing.Size(42, 21);
			this.lbMasterNext.TabIndex = 3;
			this.lbMasterNext.Text = "İleri";
			this.lbMasterNext.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbMasterNext.Click += new System.EventHandler(this.lbMasterNext_Click);
			// 
			// lbSelectOperation
			// 
			this.lbSelectOperation.BackColor = System.Drawing.Color.Silver;
			this.lbSelectOperation.blBackColor = System.Drawing.Color.Silver;
			this.lbSelectOperation.blForeColor = System.Drawing.Color.DimGray;
			this.lbSelectOperation.blText = "Seçim";
			this.lbSelectOperation.BorderColor = System.Drawing.Color.DimGray;
			this.lbSelectOperation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbSelectOperation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbSelectOperation.FontName = "Tahoma";
			this.lbSelectOperation.FontSize = 8;
			this.lbSelectOperation.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbSelectOperation.ForeColor = System.Drawing.Color.DimGray;
			this.lbSelectOperation.Location = new System.Drawing.Point(134, 2);
			this.lbSelectOperation.Name = "lbSelectOperation";
			this.lbSelectOperation.Size = new System.Drawing.Size(44, 21);
			this.lbSelectOperation.TabIndex = 4;
			this.lbSelectOperation.Text = "Seçim";
			this.lbSelectOperation.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbSelectOperation.Click += new System.EventHandler(this.lbSelectOperation_Click);
			// 
			// MasterView
			// 
			this.MasterView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MasterView.KeyNavigation = true;
			this.MasterView.Location = new System.Drawing.Point(1, 25);
			this.MasterView.Name = "MasterView";
			this.MasterView.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.EndToEnd;
			this.MasterView.Size = new System.Drawing.Size(220, 231);
			this.MasterView.TabIndex = 4;
			this.MasterView.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemLostFocus);
			this.MasterView.ItemClick += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemClick);
			this.MasterView.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemGotFocus);
			this.MasterView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MasterView_KeyUp);
			this.MasterView.ItemChanged += new Resco.Controls.DetailView.ItemEventHandler(this.MasterView_ItemChanged);
			// 
			// plDetail
			// 
			this.plDetail.BackColor = System.Drawing.Color.Silver;
			this.plDetail.Controls.Add(this.pnlPeykanOuter);
			this.plDetail.Controls.Add(this.plSerial);
			this.plDetail.Controls.Add(this.plSerialList);
			this.plDetail.Controls.Add(this.plStockQueryResult);
			this.plDetail.Controls.Add(this.plPriceListResult);
			this.plDetail.Controls.Add(this.plProductSearchResult);
			this.plDetail.Controls.Add(this.plProductSearch);
			this.plDetail.Controls.Add(this.DetailsList);
			this.plDetail.Controls.Add(this.plDetailHeader);
			this.plDetail.Location = new System.Drawing.Point(232, 0);
			this.plDetail.Name = "plDetail";
			this.plDetail.Size = new System.Drawing.Size(224, 371);
			this.plDetail.Visible = false;
			// 
			// pnlPeykanOuter
			// 
			this.pnlPeykanOuter.Controls.Add(this.pnlPeykanInner);
			this.pnlPeykanOuter.Location = new System.Drawing.Point(3, 151);
			this.pnlPeykanOuter.Name = "pnlPeykanOuter";
			this.pnlPeykanOuter.Size = new System.Drawing.Size(251, 55);
			this.pnlPeykanOuter.Visible = false;
			// 
			// pnlPeykanInner
			// 
			this.pnlPeykanInner.BackColor = System.Drawing.Color.CornflowerBlue;
			this.pnlPeykanInner.Controls.Add(this.btnCancelPeykan);
			this.pnlPeykanInner.Controls.Add(this.lblPeykan);
			this.pnlPeykanInner.Location = new System.Drawing.Point(1, 1);
			this.pnlPeykanInner.Name = "pnlPeykanInner";
			this.pnlPeykanInner.Size = new System.Drawing.Size(216, 62);
			// 
			// btnCancelPeykan
			// 
			this.btnCancelPeykan.Location = new System.Drawing.Point(77, 24);
			this.btnCancelPeykan.Name = "btnCancelPeykan";
			this.btnCancelPeykan.Size = new System.Drawing.Size(74, 22);
			this.btnCancelPeykan.TabIndex = 1;
			this.btnCancelPeykan.Text = "İptal";
			this.btnCancelPeykan.Click += new System.EventHandler(this.btnCancelPeykan_Click);
			// 
			// lblPeykan
			// 
			this.lblPeykan.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblPeykan.ForeColor = System.Drawing.Color.White;
			this.lblPeykan.Location = new System.Drawing.Point(3, 1);
			this.lblPeykan.Name = "lblPeykan";
			this.lblPeykan.Size = new System.Drawing.Size(210, 20);
            this.lblPeykan.Text = ". . .";
			this.lblPeykan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// plSerial
			// 
			this.plSerial.BackColor = System.Drawing.Color.AliceBlue;
			this.plSerial.Controls.Add(this.tbQuantity);
			this.plSerial.Controls.Add(this.tbWarrantyStartDate);
			this.plSerial.Controls.Add(this.lbSerialOk);
			this.plSerial.Controls.Add(this.tbWarrantyDay);
			this.plSerial.Controls.Add(this.lbSerialCancel);
			this.plSerial.Controls.Add(this.lbGenerateSerial);
			this.plSerial.Controls.Add(this.tbSerialNo);
			this.plSerial.Controls.Add(this.lbAddSerial);
			this.plSerial.Location = new System.Drawing.Point(1, 312);
			this.plSerial.Name = "plSerial";
			this.plSerial.Size = new System.Drawing.Size(222, 51);
			this.plSerial.Visible = false;
			// 
			// tbQuantity
			// 
			this.tbQuantity.AllowSpace = false;
			this.tbQuantity.AllowText = false;
			this.tbQuantity.Location = new System.Drawing.Point(85, 3);
			this.tbQuantity.Name = "tbQuantity";
			this.tbQuantity.Size = new System.Drawing.Size(32, 23);
			this.tbQuantity.TabIndex = 9;
			this.tbQuantity.Text = "0";
			// 
			// tbWarrantyStartDate
			// 
			this.tbWarrantyStartDate.Location = new System.Drawing.Point(119, 3);
            this.tbWarrantyStartDate.Name = "tbWarrantyStartDate";
            this.tbWarrantyStartDate.Size = new System.Drawing.Size(81, 23);
            this.tbWarrantyStartDate.TabIndex = 8;
			// 
			// lbSerialOk
			// 
			this.lbSerialOk.BackColor = System.Drawing.Color.AliceBlue;
			this.lbSerialOk.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbSerialOk.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbSerialOk.blText = "Tamam";
			this.lbSerialOk.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbSerialOk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbSerialOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbSerialOk.FontName = "Tahoma";
			this.lbSerialOk.FontSize = 8;
			this.lbSerialOk.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbSerialOk.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbSerialOk.Location = new System.Drawing.Point(119, 28);
			this.lbSerialOk.Name = "lbSerialOk";
			this.lbSerialOk.Size = new System.Drawing.Size(57, 21);
			this.lbSerialOk.TabIndex = 7;
			this.lbSerialOk.Text = "Tamam";
			this.lbSerialOk.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbSerialOk.Click += new System.EventHandler(this.lbSerialOk_Click);
			// 
			// tbWarrantyDay
			// 
			this.tbWarrantyDay.AllowSpace = false;
			this.tbWarrantyDay.AllowText = false;
			this.tbWarrantyDay.Location = new System.Drawing.Point(202, 3);
			this.tbWarrantyDay.Name = "tbWarrantyDay";
			this.tbWarrantyDay.Size = new System.Drawing.Size(32, 23);
			this.tbWarrantyDay.TabIndex = 6;
			this.tbWarrantyDay.Text = "24";
			// 
			// lbSerialCancel
			// 
			this.lbSerialCancel.BackColor = System.Drawing.Color.AliceBlue;
			this.lbSerialCancel.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbSerialCancel.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbSerialCancel.blText = "Vazgeç";
			this.lbSerialCancel.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbSerialCancel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbSerialCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbSerialCancel.FontName = "Tahoma";
			this.lbSerialCancel.FontSize = 8;
			this.lbSerialCancel.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbSerialCancel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbSerialCancel.Location = new System.Drawing.Point(178, 28);
			this.lbSerialCancel.Name = "lbSerialCancel";
			this.lbSerialCancel.Size = new System.Drawing.Size(57, 21);
			this.lbSerialCancel.TabIndex = 0;
			this.lbSerialCancel.Text = "Vazgeç";
			this.lbSerialCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbSerialCancel.Click += new System.EventHandler(this.lbSerialOk_Click);
			// 
			// lbGenerateSerial
			// 
			this.lbGenerateSerial.BackColor = System.Drawing.Color.AliceBlue;
			this.lbGenerateSerial.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbGenerateSerial.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbGenerateSerial.blText = "Üret";
			this.lbGenerateSerial.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbGenerateSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbGenerateSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbGenerateSerial.FontName = "Tahoma";
			this.lbGenerateSerial.FontSize = 8;
			this.lbGenerateSerial.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbGenerateSerial.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbGenerateSerial.Location = new System.Drawing.Point(60, 28);
			this.lbGenerateSerial.Name = "lbGenerateSerial";
			this.lbGenerateSerial.Size = new System.Drawing.Size(57, 21);
			this.lbGenerateSerial.TabIndex = 1;
			this.lbGenerateSerial.Text = "Üret";
			this.lbGenerateSerial.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbGenerateSerial.Click += new System.EventHandler(this.lbGenerateSerial_Click);
			// 
			// tbSerialNo
			// 
			this.tbSerialNo.Location = new System.Drawing.Point(1, 3);
			this.tbSerialNo.MaxLength = 30;
			this.tbSerialNo.Name = "tbSerialNo";
			this.tbSerialNo.Size = new System.Drawing.Size(82, 23);
			this.tbSerialNo.TabIndex = 2;
			// 
			// lbAddSerial
			// 
			this.lbAddSerial.BackColor = System.Drawing.Color.AliceBlue;
			this.lbAddSerial.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbAddSerial.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbAddSerial.blText = "Ekle";
			this.lbAddSerial.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbAddSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbAddSerial.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbAddSerial.FontName = "Tahoma";
			this.lbAddSerial.FontSize = 8;
			this.lbAddSerial.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbAddSerial.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbAddSerial.Location = new System.Drawing.Point(1, 28);
			this.lbAddSerial.Name = "lbAddSerial";
			this.lbAddSerial.Size = new System.Drawing.Size(57, 21);
			this.lbAddSerial.TabIndex = 3;
			this.lbAddSerial.Text = "Ekle";
			this.lbAddSerial.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbAddSerial.Click += new System.EventHandler(this.lbAddSerial_Click);
			// 
			// plSerialList
			// 
			this.plSerialList.BackColor = System.Drawing.Color.CornflowerBlue;
			this.plSerialList.Controls.Add(this.SerialsList);
			this.plSerialList.Location = new System.Drawing.Point(2, 276);
			this.plSerialList.Name = "plSerialList";
			this.plSerialList.Size = new System.Drawing.Size(220, 32);
			this.plSerialList.Visible = false;
			// 
			// SerialsList
			// 
			this.SerialsList.BackColor = System.Drawing.Color.FloralWhite;
			this.SerialsList.DelayLoad = true;
			this.SerialsList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
			this.SerialsList.Location = new System.Drawing.Point(1, 1);
			this.SerialsList.MultiSelect = true;
			this.SerialsList.Name = "SerialsList";
			this.SerialsList.SelectedTemplateIndex = 2;
			this.SerialsList.SelectionMode = Resco.Controls.AdvancedList.SelectionMode.MultiSelectCTRL;
			this.SerialsList.ShowHeader = true;
			this.SerialsList.Size = new System.Drawing.Size(218, 62);
			this.SerialsList.TabIndex = 0;
			this.SerialsList.TemplateIndex = 1;
			rowTemplate8.BackColor = System.Drawing.Color.LightSalmon;
			textCell31.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell31.Bounds = new System.Drawing.Rectangle(0, 0, 80, 20);
			textCell31.CellSource.ConstantData = "Seri No";
			textCell31.ForeColor = System.Drawing.Color.White;
			textCell31.Name = "hrSerialNo";
			textCell31.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell32.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell32.Bounds = new System.Drawing.Rectangle(80, 0, 35, 20);
			textCell32.CellSource.ConstantData = "Süre";
			textCell32.ForeColor = System.Drawing.Color.White;
			textCell32.Name = "hrWarrantyLen";
			textCell32.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell33.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell33.Bounds = new System.Drawing.Rectangle(115, 0, 50, 20);
			textCell33.CellSource.ConstantData = "Baş.Tar";
			textCell33.ForeColor = System.Drawing.Color.White;
			textCell33.Name = "hrStartDate";
			textCell33.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell34.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell34.Bounds = new System.Drawing.Rectangle(175, 0, 50, 20);
			textCell34.CellSource.ConstantData = "Bit.Tar";
			textCell34.ForeColor = System.Drawing.Color.White;
			textCell34.Name = "hrFinishDate";
			textCell34.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			rowTemplate8.CellTemplates.Add(textCell31);
			rowTemplate8.CellTemplates.Add(textCell32);
			rowTemplate8.CellTemplates.Add(textCell33);
			rowTemplate8.CellTemplates.Add(textCell34);
			rowTemplate8.Height = 20;
			rowTemplate8.Name = "Header";
			rowTemplate9.BackColor = System.Drawing.Color.FloralWhite;
			textCell35.Bounds = new System.Drawing.Rectangle(0, 0, 80, 20);
			textCell35.CellSource.ColumnName = "SerialNo";
			textCell35.Name = "urSerialNo";
			textCell35.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell36.Bounds = new System.Drawing.Rectangle(80, 0, 35, 20);
			textCell36.CellSource.ColumnName = "WarrantyMonth";
			textCell36.FormatString = "{0:0.00}";
			textCell36.Name = "urWarrantyLen";
			textCell36.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell37.Bounds = new System.Drawing.Rectangle(115, 0, 60, 20);
			textCell37.CellSource.ColumnName = "WarrantyFirstDate";
			textCell37.FormatString = "{0:dd/MM/yyyy}";
			textCell37.Name = "urStartDate";
			textCell37.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell38.Bounds = new System.Drawing.Rectangle(175, 0, 60, 20);
			textCell38.CellSource.ColumnName = "WarrantyLastDate";
			textCell38.FormatString = "{0:dd/MM/yyyy}";
			textCell38.Name = "urLastDate";
			rowTemplate9.CellTemplates.Add(textCell35);
			rowTemplate9.CellTemplates.Add(textCell36);
			rowTemplate9.CellTemplates.Add(textCell37);
			rowTemplate9.CellTemplates.Add(textCell38);
			rowTemplate9.Height = 20;
			rowTemplate9.Name = "UnSelected";
			rowTemplate10.BackColor = System.Drawing.Color.Bisque;
			textCell39.Bounds = new System.Drawing.Rectangle(0, 0, 80, 20);
			textCell39.CellSource.ColumnName = "SerialNo";
			textCell39.Name = "srSerialNo";
			textCell39.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell40.Bounds = new System.Drawing.Rectangle(80, 0, 35, 20);
			textCell40.CellSource.ColumnName = "WarrantyMonth";
			textCell40.FormatString = "{0:0.00}";
			textCell40.Name = "srWarrantyLen";
			textCell40.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell41.Bounds = new System.Drawing.Rectangle(115, 0, 60, 20);
			textCell41.CellSource.ColumnName = "WarrantyFirstDate";
			textCell41.FormatString = "{0:dd/MM/yyyy}";
			textCell41.Name = "srStartDate";
			textCell41.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell42.Bounds = new System.Drawing.Rectangle(175, 0, 60, 20);
			textCell42.CellSource.ColumnName = "WarrantyLastDate";
			textCell42.FormatString = "{0:dd/MM/yyyy}";
			textCell42.Name = "srLastDate";
			rowTemplate10.CellTemplates.Add(textCell39);
			rowTemplate10.CellTemplates.Add(textCell40);
			rowTemplate10.CellTemplates.Add(textCell41);
			rowTemplate10.CellTemplates.Add(textCell42);
			rowTemplate10.Height = 20;
			rowTemplate10.Name = "Selected";
			this.SerialsList.Templates.Add(rowTemplate8);
			this.SerialsList.Templates.Add(rowTemplate9);
			this.SerialsList.Templates.Add(rowTemplate10);
			this.SerialsList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.SerialsList_RowSelect);
			this.SerialsList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.SerialList_ValidateData);
			// 
			// plStockQueryResult
			// 
			this.plStockQueryResult.BackColor = System.Drawing.Color.CornflowerBlue;
			this.plStockQueryResult.Controls.Add(this.StockQueryResultList);
			this.plStockQueryResult.Location = new System.Drawing.Point(0, 241);
			this.plStockQueryResult.Name = "plStockQueryResult";
			this.plStockQueryResult.Size = new System.Drawing.Size(220, 32);
			this.plStockQueryResult.Visible = false;
			// 
			// StockQueryResultList
			// 
			this.StockQueryResultList.BackColor = System.Drawing.Color.FloralWhite;
			this.StockQueryResultList.DelayLoad = true;
			this.StockQueryResultList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
			this.StockQueryResultList.Location = new System.Drawing.Point(1, 1);
			this.StockQueryResultList.Name = "StockQueryResultList";
			this.StockQueryResultList.SelectedTemplateIndex = 2;
			this.StockQueryResultList.ShowHeader = true;
			this.StockQueryResultList.Size = new System.Drawing.Size(218, 62);
			this.StockQueryResultList.TabIndex = 0;
			this.StockQueryResultList.TemplateIndex = 1;
			rowTemplate11.BackColor = System.Drawing.Color.LightSalmon;
			textCell43.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell43.Bounds = new System.Drawing.Rectangle(0, 0, 110, 20);
			textCell43.CellSource.ConstantData = "Depo Adı";
			textCell43.ForeColor = System.Drawing.Color.White;
			textCell43.Name = "Name";
			textCell43.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell44.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell44.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell44.CellSource.ConstantData = "Miktar";
			textCell44.ForeColor = System.Drawing.Color.White;
			textCell44.Name = "Quantity";
			textCell44.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell45.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell45.Bounds = new System.Drawing.Rectangle(170, 0, 50, 20);
			textCell45.CellSource.ConstantData = "Birim";
			textCell45.ForeColor = System.Drawing.Color.White;
			textCell45.Name = "Unit";
			textCell45.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate11.CellTemplates.Add(textCell43);
			rowTemplate11.CellTemplates.Add(textCell44);
			rowTemplate11.CellTemplates.Add(textCell45);
			rowTemplate11.Height = 20;
			rowTemplate11.Name = "Header";
			rowTemplate12.BackColor = System.Drawing.Color.FloralWhite;
			textCell46.Bounds = new System.Drawing.Rectangle(0, 0, 110, 20);
			textCell46.CellSource.ColumnName = "NAME";
			textCell46.Name = "StoreName";
			textCell46.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell47.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell47.CellSource.ColumnName = "QUANTITY";
			textCell47.FormatString = "{0:0.00}";
			textCell47.Name = "Quantity";
			textCell47.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell48.Bounds = new System.Drawing.Rectangle(170, 0, 50, 20);
			textCell48.CellSource.ColumnName = "UNIT";
			textCell48.Name = "Unit";
			textCell48.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate12.CellTemplates.Add(textCell46);
			rowTemplate12.CellTemplates.Add(textCell47);
			rowTemplate12.CellTemplates.Add(textCell48);
			rowTemplate12.Height = 20;
			rowTemplate12.Name = "UnSelected";
			rowTemplate13.BackColor = System.Drawing.Color.Bisque;
			textCell49.Bounds = new System.Drawing.Rectangle(0, 0, 110, 20);
			textCell49.CellSource.ColumnName = "NAME";
			textCell49.Name = "StoreName";
			textCell49.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell50.Bounds = new System.Drawing.Rectangle(110, 0, 60, 20);
			textCell50.CellSource.ColumnName = "QUANTITY";
			textCell50.FormatString = "{0:0.00}";
			textCell50.Name = "Quantity";
			textCell50.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell51.Bounds = new System.Drawing.Rectangle(170, 0, 50, 20);
			textCell51.CellSource.ColumnName = "UNIT";
			textCell51.Name = "Unit";
			textCell51.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate13.CellTemplates.Add(textCell49);
			rowTemplate13.CellTemplates.Add(textCell50);
			rowTemplate13.CellTemplates.Add(textCell51);
			rowTemplate13.Height = 20;
			rowTemplate13.Name = "Selected";
			this.StockQueryResultList.Templates.Add(rowTemplate11);
			this.StockQueryResultList.Templates.Add(rowTemplate12);
			this.StockQueryResultList.Templates.Add(rowTemplate13);
			// 
			// plPriceListResult
			// 
			this.plPriceListResult.BackColor = System.Drawing.Color.CornflowerBlue;
			this.plPriceListResult.Controls.Add(this.PriceListResultList);
			this.plPriceListResult.Location = new System.Drawing.Point(0, 109);
			this.plPriceListResult.Name = "plPriceListResult";
			this.plPriceListResult.Size = new System.Drawing.Size(220, 22);
			this.plPriceListResult.Visible = false;
			// 
			// PriceListResultList
			// 
			this.PriceListResultList.BackColor = System.Drawing.Color.FloralWhite;
			this.PriceListResultList.DelayLoad = true;
			this.PriceListResultList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
			this.PriceListResultList.Location = new System.Drawing.Point(1, 1);
			this.PriceListResultList.Name = "PriceListResultList";
			this.PriceListResultList.SelectedTemplateIndex = 2;
			this.PriceListResultList.ShowHeader = true;
			this.PriceListResultList.Size = new System.Drawing.Size(218, 62);
			this.PriceListResultList.TabIndex = 0;
			this.PriceListResultList.TemplateIndex = 1;
			rowTemplate14.BackColor = System.Drawing.Color.LightSalmon;
			textCell52.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell52.Bounds = new System.Drawing.Rectangle(0, 0, 70, 20);
            textCell52.CellSource.ConstantData = "Fiyat Adı";
			textCell52.ForeColor = System.Drawing.Color.White;
			textCell52.Name = "Name";
			textCell52.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell53.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell53.Bounds = new System.Drawing.Rectangle(70, 0, 40, 20);
			textCell53.CellSource.ConstantData = "Brm";
			textCell53.ForeColor = System.Drawing.Color.White;
			textCell53.Name = "Unit";
			textCell53.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell54.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell54.Bounds = new System.Drawing.Rectangle(110, 0, 50, 20);
			textCell54.CellSource.ConstantData = "Fiyat";
			textCell54.ForeColor = System.Drawing.Color.White;
			textCell54.Name = "Price";
			textCell54.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell55.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell55.Bounds = new System.Drawing.Rectangle(160, 0, 30, 20);
			textCell55.CellSource.ConstantData = "Dvz";
			textCell55.ForeColor = System.Drawing.Color.White;
			textCell55.Name = "Currency";
			textCell55.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell56.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell56.Bounds = new System.Drawing.Rectangle(190, 0, 40, 20);
			textCell56.CellSource.ConstantData = "KDV";
			textCell56.ForeColor = System.Drawing.Color.White;
			textCell56.Name = "VAT";
			textCell56.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate14.CellTemplates.Add(textCell52);
			rowTemplate14.CellTemplates.Add(textCell53);
			rowTemplate14.CellTemplates.Add(textCell54);
			rowTemplate14.CellTemplates.Add(textCell55);
			rowTemplate14.CellTemplates.Add(textCell56);
			rowTemplate14.Height = 20;
			rowTemplate14.Name = "Header";
			rowTemplate15.BackColor = System.Drawing.Color.FloralWhite;
			textCell57.Bounds = new System.Drawing.Rectangle(0, 0, 70, 20);
			textCell57.CellSource.ColumnName = "PriceName";
			textCell57.Name = "PriceName";
			textCell57.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell58.Bounds = new System.Drawing.Rectangle(70, 0, 40, 20);
			textCell58.CellSource.ColumnName = "Unit";
			textCell58.Name = "Unit";
			textCell58.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell59.Bounds = new System.Drawing.Rectangle(110, 0, 50, 20);
			textCell59.CellSource.ColumnName = "Price";
			textCell59.FormatString = "{0:0.00}";
			textCell59.Name = "Price";
			textCell59.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell60.Bounds = new System.Drawing.Rectangle(160, 0, 30, 20);
			textCell60.CellSource.ColumnName = "Currency";
			textCell60.Name = "Currency";
			textCell60.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell61.Bounds = new System.Drawing.Rectangle(190, 0, 30, 20);
			textCell61.CellSource.ColumnName = "VATState";
			textCell61.Name = "VAT";
			textCell61.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate15.CellTemplates.Add(textCell57);
			rowTemplate15.CellTemplates.Add(textCell58);
			rowTemplate15.CellTemplates.Add(textCell59);
			rowTemplate15.CellTemplates.Add(textCell60);
			rowTemplate15.CellTemplates.Add(textCell61);
			rowTemplate15.Height = 20;
			rowTemplate15.Name = "UnSelected";
			rowTemplate16.BackColor = System.Drawing.Color.Bisque;
			textCell62.Bounds = new System.Drawing.Rectangle(0, 0, 70, 20);
			textCell62.CellSource.ColumnName = "PriceName";
			textCell62.Name = "PriceName";
			textCell62.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell63.Bounds = new System.Drawing.Rectangle(70, 0, 40, 20);
			textCell63.CellSource.ColumnName = "Unit";
			textCell63.Name = "Unit";
			textCell63.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell64.Bounds = new System.Drawing.Rectangle(110, 0, 50, 20);
			textCell64.CellSource.ColumnName = "Price";
			textCell64.FormatString = "{0:0.00}";
			textCell64.Name = "Price";
			textCell64.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell65.Bounds = new System.Drawing.Rectangle(160, 0, 30, 20);
			textCell65.CellSource.ColumnName = "Currency";
			textCell65.Name = "Currency";
			textCell65.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell66.Bounds = new System.Drawing.Rectangle(190, 0, 30, 20);
			textCell66.CellSource.ColumnName = "VATState";
			textCell66.Name = "VAT";
			textCell66.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell67.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell67.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell67.Bounds = new System.Drawing.Rectangle(1, 20, 45, 21);
			textCell67.CellSource.ConstantData = "İ-1 %";
			textCell67.ForeColor = System.Drawing.Color.Black;
			textCell67.Name = "lblDiscount1";
			textCell67.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell68.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell68.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell68.Bounds = new System.Drawing.Rectangle(45, 20, 46, 21);
			textCell68.CellSource.ConstantData = "İ-2 %";
			textCell68.ForeColor = System.Drawing.Color.Black;
			textCell68.Name = "lblDiscount2";
			textCell68.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell69.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell69.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell69.Bounds = new System.Drawing.Rectangle(90, 20, 46, 21);
			textCell69.CellSource.ConstantData = "İ-3 %";
			textCell69.ForeColor = System.Drawing.Color.Black;
			textCell69.Name = "lblDiscount3";
			textCell69.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell70.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell70.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell70.Bounds = new System.Drawing.Rectangle(135, 20, 46, 21);
			textCell70.CellSource.ConstantData = "İ-4 %";
			textCell70.ForeColor = System.Drawing.Color.Black;
			textCell70.Name = "lblDiscount4";
			textCell70.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell71.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell71.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell71.Bounds = new System.Drawing.Rectangle(180, 20, 45, 21);
			textCell71.CellSource.ConstantData = "İ-5 %";
			textCell71.ForeColor = System.Drawing.Color.Black;
			textCell71.Name = "lblDiscount5";
			textCell71.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell72.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell72.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell72.Bounds = new System.Drawing.Rectangle(1, 40, 45, 21);
			textCell72.CellSource.ColumnName = "Discount1";
			textCell72.ForeColor = System.Drawing.Color.Black;
			textCell72.Name = "Discount1";
			textCell72.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell73.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell73.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell73.Bounds = new System.Drawing.Rectangle(45, 40, 46, 21);
			textCell73.CellSource.ColumnName = "Discount2";
			textCell73.ForeColor = System.Drawing.Color.Black;
			textCell73.Name = "Discount2";
			textCell73.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell74.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell74.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell74.Bounds = new System.Drawing.Rectangle(90, 40, 46, 21);
			textCell74.CellSource.ColumnName = "Discount3";
			textCell74.ForeColor = System.Drawing.Color.Black;
			textCell74.Name = "Discount3";
			textCell74.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell75.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell75.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell75.Bounds = new System.Drawing.Rectangle(135, 40, 46, 21);
			textCell75.CellSource.ColumnName = "Discount4";
			textCell75.ForeColor = System.Drawing.Color.Black;
			textCell75.Name = "Discount4";
			textCell75.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell76.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell76.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell76.Bounds = new System.Drawing.Rectangle(180, 40, 45, 21);
			textCell76.CellSource.ColumnName = "Discount5";
			textCell76.ForeColor = System.Drawing.Color.Black;
			textCell76.Name = "Discount5";
			textCell76.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate16.CellTemplates.Add(textCell62);
			rowTemplate16.CellTemplates.Add(textCell63);
			rowTemplate16.CellTemplates.Add(textCell64);
			rowTemplate16.CellTemplates.Add(textCell65);
			rowTemplate16.CellTemplates.Add(textCell66);
			rowTemplate16.CellTemplates.Add(textCell67);
			rowTemplate16.CellTemplates.Add(textCell68);
			rowTemplate16.CellTemplates.Add(textCell69);
			rowTemplate16.CellTemplates.Add(textCell70);
			rowTemplate16.CellTemplates.Add(textCell71);
			rowTemplate16.CellTemplates.Add(textCell72);
			rowTemplate16.CellTemplates.Add(textCell73);
			rowTemplate16.CellTemplates.Add(textCell74);
			rowTemplate16.CellTemplates.Add(textCell75);
			rowTemplate16.CellTemplates.Add(textCell76);
			rowTemplate16.Height = 61;
			rowTemplate16.Name = "Selected";
			this.PriceListResultList.Templates.Add(rowTemplate14);
			this.PriceListResultList.Templates.Add(rowTemplate15);
			this.PriceListResultList.Templates.Add(rowTemplate16);
			this.PriceListResultList.DoubleClick += new System.EventHandler(this.PriceListResultList_DoubleClick);
			// 
			// plProductSearchResult
			// 
			this.plProductSearchResult.BackColor = System.Drawing.Color.CornflowerBlue;
			this.plProductSearchResult.Controls.Add(this.cbGridInput);
			this.plProductSearchResult.Controls.Add(this.tbGridInput);
			this.plProductSearchResult.Controls.Add(this.ProductSearchResultList);
			this.plProductSearchResult.Location = new System.Drawing.Point(1, 70);
			this.plProductSearchResult.Name = "plProductSearchResult";
			this.plProductSearchResult.Size = new System.Drawing.Size(220, 35);
			this.plProductSearchResult.Visible = false;
			// 
			// cbGridInput
			// 
			this.cbGridInput.Location = new System.Drawing.Point(80, 22);
			this.cbGridInput.Name = "cbGridInput";
			this.cbGridInput.Size = new System.Drawing.Size(64, 23);
			this.cbGridInput.TabIndex = 0;
			this.cbGridInput.Visible = false;
			this.cbGridInput.LostFocus += new System.EventHandler(this.cbGridInput_LostFocus);
			this.cbGridInput.SelectedValueChanged += new System.EventHandler(this.cbGridInput_SelectedValueChanged);
			// 
			// tbGridInput
			// 
			this.tbGridInput.AllowSpace = false;
			this.tbGridInput.AllowText = false;
			this.tbGridInput.Location = new System.Drawing.Point(8, 22);
			this.tbGridInput.Name = "tbGridInput";
			this.tbGridInput.Size = new System.Drawing.Size(64, 23);
			this.tbGridInput.TabIndex = 1;
			this.tbGridInput.Text = "0";
			this.tbGridInput.Visible = false;
			this.tbGridInput.TextChanged += new System.EventHandler(this.tbGridInput_TextChanged);
			this.tbGridInput.GotFocus += new System.EventHandler(this.tbGridInput_GotFocus);
			this.tbGridInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbGridInput_KeyDown);
			this.tbGridInput.LostFocus += new System.EventHandler(this.tbGridInput_LostFocus);
			this.tbGridInput.VisibleChanged += new System.EventHandler(this.tbGridInput_VisibleChanged);
			this.tbGridInput.Validating += new System.ComponentModel.CancelEventHandler(this.tbGridInput_Validating);
			// 
			// ProductSearchResultList
			// 
			this.ProductSearchResultList.BackColor = System.Drawing.Color.FloralWhite;
			this.ProductSearchResultList.DelayLoad = true;
			this.ProductSearchResultList.FooterRow = new Resco.Controls.AdvancedList.HeaderRow(3, new string[0]);
			this.ProductSearchResultList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[0]);
			this.ProductSearchResultList.Location = new System.Drawing.Point(1, 1);
			this.ProductSearchResultList.Name = "ProductSearchResultList";
			this.ProductSearchResultList.SelectedTemplateIndex = 2;
			this.ProductSearchResultList.ShowFooter = true;
			this.ProductSearchResultList.ShowHeader = true;
			this.ProductSearchResultList.Size = new System.Drawing.Size(218, 62);
			this.ProductSearchResultList.TabIndex = 2;
			this.ProductSearchResultList.TemplateIndex = 1;
			rowTemplate17.BackColor = System.Drawing.Color.LightSalmon;
			textCell77.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell77.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
			textCell77.CellSource.ConstantData = "Kod";
			textCell77.ForeColor = System.Drawing.Color.White;
			textCell77.Name = "Code";
			textCell77.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			textCell78.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell78.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
			textCell78.CellSource.ConstantData = "Adı";
			textCell78.ForeColor = System.Drawing.Color.White;
			textCell78.Name = "Name";
			textCell78.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell79.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell79.Bounds = new System.Drawing.Rectangle(110, 0, 40, 20);
			textCell79.CellSource.ConstantData = "S.M.";
			textCell79.ForeColor = System.Drawing.Color.White;
			textCell79.Name = "EQuantity";
			textCell79.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell80.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell80.Bounds = new System.Drawing.Rectangle(150, 0, 40, 20);
			textCell80.CellSource.ConstantData = "Mik";
			textCell80.ForeColor = System.Drawing.Color.White;
			textCell80.Name = "Quantity";
			textCell80.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell81.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell81.Bounds = new System.Drawing.Rectangle(190, 0, 30, 20);
			textCell81.CellSource.ConstantData = "Brm";
			textCell81.ForeColor = System.Drawing.Color.White;
			textCell81.Name = "Unit";
			textCell81.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate17.CellTemplates.Add(textCell77);
			rowTemplate17.CellTemplates.Add(textCell78);
			rowTemplate17.CellTemplates.Add(textCell79);
			rowTemplate17.CellTemplates.Add(textCell80);
			rowTemplate17.CellTemplates.Add(textCell81);
			rowTemplate17.Height = 20;
			rowTemplate17.Name = "Header";
			rowTemplate18.BackColor = System.Drawing.Color.FloralWhite;
			textCell82.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
			textCell82.CellSource.ColumnName = "CodeBarcode";
			textCell82.Name = "CodeBarcode";
			textCell82.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell83.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
			textCell83.CellSource.ColumnName = "Name";
			textCell83.Name = "Name";
			textCell83.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell84.Bounds = new System.Drawing.Rectangle(110, 0, 40, 20);
			textCell84.CellSource.ColumnName = "EQuantity";
			textCell84.FormatString = "{0:0.00}";
			textCell84.Name = "EQuantity";
			textCell84.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell85.Bounds = new System.Drawing.Rectangle(150, 0, 40, 20);
			textCell85.CellSource.ColumnName = "Quantity";
			textCell85.FormatString = "{0:0.00}";
			textCell85.Name = "Quantity";
			textCell85.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell86.Bounds = new System.Drawing.Rectangle(190, 0, 30, 20);
			textCell86.CellSource.ColumnName = "Unit";
			textCell86.Name = "Unit";
			textCell86.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate18.CellTemplates.Add(textCell82);
			rowTemplate18.CellTemplates.Add(textCell83);
			rowTemplate18.CellTemplates.Add(textCell84);
			rowTemplate18.CellTemplates.Add(textCell85);
			rowTemplate18.CellTemplates.Add(textCell86);
			rowTemplate18.Height = 20;
			rowTemplate18.Name = "UnSelected";
			rowTemplate19.BackColor = System.Drawing.Color.Bisque;
			textCell87.Bounds = new System.Drawing.Rectangle(0, 0, 40, 20);
			textCell87.CellSource.ColumnName = "CodeBarcode";
			textCell87.Name = "CodeBarcode";
			textCell87.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell88.Bounds = new System.Drawing.Rectangle(40, 0, 70, 20);
			textCell88.CellSource.ColumnName = "Name";
			textCell88.Name = "Name";
			textCell88.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell89.Bounds = new System.Drawing.Rectangle(110, 0, 40, 20);
			textCell89.CellSource.ColumnName = "EQuantity";
			textCell89.FormatString = "{0:0.00}";
			textCell89.Name = "EQuantity";
			textCell89.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell90.Bounds = new System.Drawing.Rectangle(150, 0, 40, 20);
			textCell90.CellSource.ColumnName = "Quantity";
			textCell90.FormatString = "{0:0.00}";
			textCell90.Name = "Quantity";
			textCell90.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell91.Bounds = new System.Drawing.Rectangle(190, 0, 30, 20);
			textCell91.CellSource.ColumnName = "Unit";
			textCell91.Name = "Unit";
			textCell91.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate19.CellTemplates.Add(textCell87);
			rowTemplate19.CellTemplates.Add(textCell88);
			rowTemplate19.CellTemplates.Add(textCell89);
			rowTemplate19.CellTemplates.Add(textCell90);
			rowTemplate19.CellTemplates.Add(textCell91);
			rowTemplate19.Height = 20;
			rowTemplate19.Name = "Selected";
			rowTemplate20.BackColor = System.Drawing.Color.LightSalmon;
			textCell92.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell92.Bounds = new System.Drawing.Rectangle(0, 0, 120, 20);
			textCell92.CellSource.ConstantData = "Fiyat : ...";
			textCell92.ForeColor = System.Drawing.Color.White;
			textCell92.Name = "Price";
			textCell92.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			rowTemplate20.CellTemplates.Add(textCell92);
			rowTemplate20.Height = 20;
			rowTemplate20.Name = "Footer";
			this.ProductSearchResultList.Templates.Add(rowTemplate17);
			this.ProductSearchResultList.Templates.Add(rowTemplate18);
			this.ProductSearchResultList.Templates.Add(rowTemplate19);
			this.ProductSearchResultList.Templates.Add(rowTemplate20);
			this.ProductSearchResultList.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.ProductSearchResultList_CellClick);
			this.ProductSearchResultList.HeaderClick += new Resco.Controls.AdvancedList.CellEventHandler(this.ProductSearchResultList_HeaderClick);
			this.ProductSearchResultList.Scroll += new System.EventHandler(this.ProductSearchResultList_Scroll);
			this.ProductSearchResultList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.ProductSearchResultList_RowSelect);
			this.ProductSearchResultList.DoubleClick += new System.EventHandler(this.ProductSearchResultList_DoubleClick);
			this.ProductSearchResultList.Click += new System.EventHandler(this.ProductSearchResultList_Click);
			this.ProductSearchResultList.ActiveRowChanged += new System.EventHandler(this.ProductSearchResultList_ActiveRowChanged);
			this.ProductSearchResultList.GotFocus += new System.EventHandler(this.ProductSearchResultList_GotFocus);
			this.ProductSearchResultList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProductSearchResultList_KeyDown);
			// 
			// plProductSearch
			// 
			this.plProductSearch.BackColor = System.Drawing.Color.AliceBlue;
			this.plProductSearch.Controls.Add(this.lbProductFind);
			this.plProductSearch.Controls.Add(this.lbProductSearchCriteria);
			this.plProductSearch.Controls.Add(this.tbProductSearchText);
			this.plProductSearch.Controls.Add(this.lbProductSearchField);
			this.plProductSearch.Location = new System.Drawing.Point(2, 26);
			this.plProductSearch.Name = "plProductSearch";
			this.plProductSearch.Size = new System.Drawing.Size(222, 25);
			// 
			// lbProductFind
			// 
			this.lbProductFind.BackColor = System.Drawing.Color.AliceBlue;
			this.lbProductFind.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbProductFind.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductFind.blText = "Ara";
			this.lbProductFind.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbProductFind.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbProductFind.FontName = "Tahoma";
			this.lbProductFind.FontSize = 8;
			this.lbProductFind.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbProductFind.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductFind.Location = new System.Drawing.Point(177, 2);
			this.lbProductFind.Name = "lbProductFind";
			this.lbProductFind.Size = new System.Drawing.Size(41, 21);
			this.lbProductFind.TabIndex = 0;
			this.lbProductFind.Text = "Ara";
			this.lbProductFind.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbProductFind.Click += new System.EventHandler(this.lbFind_Click);
			// 
			// lbProductSearchCriteria
			// 
			this.lbProductSearchCriteria.BackColor = System.Drawing.Color.AliceBlue;
			this.lbProductSearchCriteria.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbProductSearchCriteria.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductSearchCriteria.blText = "Eşittir";
			this.lbProductSearchCriteria.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductSearchCriteria.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbProductSearchCriteria.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbProductSearchCriteria.FontName = "Tahoma";
			this.lbProductSearchCriteria.FontSize = 8;
			this.lbProductSearchCriteria.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbProductSearchCriteria.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductSearchCriteria.Location = new System.Drawing.Point(58, 2);
			this.lbProductSearchCriteria.Name = "lbProductSearchCriteria";
			this.lbProductSearchCriteria.Size = new System.Drawing.Size(55, 21);
			this.lbProductSearchCriteria.TabIndex = 1;
			this.lbProductSearchCriteria.Text = "Eşittir";
			this.lbProductSearchCriteria.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbProductSearchCriteria.Click += new System.EventHandler(this.lbSearchCriteria_Click);
			// 
			// tbProductSearchText
			// 
			this.tbProductSearchText.Location = new System.Drawing.Point(115, 2);
			this.tbProductSearchText.Name = "tbProductSearchText";
			this.tbProductSearchText.Size = new System.Drawing.Size(60, 23);
			this.tbProductSearchText.TabIndex = 2;
			this.tbProductSearchText.GotFocus += new System.EventHandler(this.tbSearchText_GotFocus);
			this.tbProductSearchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbProductSearchText_KeyDown);
			this.tbProductSearchText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSearchText_KeyUp);
			this.tbProductSearchText.LostFocus += new System.EventHandler(this.tbSearchText_LostFocus);
			// 
			// lbProductSearchField
			// 
			this.lbProductSearchField.BackColor = System.Drawing.Color.AliceBlue;
			this.lbProductSearchField.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbProductSearchField.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductSearchField.blText = "Barkodu";
			this.lbProductSearchField.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductSearchField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbProductSearchField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbProductSearchField.FontName = "Tahoma";
			this.lbProductSearchField.FontSize = 8;
			this.lbProductSearchField.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbProductSearchField.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbProductSearchField.Location = new System.Drawing.Point(1, 2);
			this.lbProductSearchField.Name = "lbProductSearchField";
			this.lbProductSearchField.Size = new System.Drawing.Size(55, 21);
			this.lbProductSearchField.TabIndex = 3;
			this.lbProductSearchField.Text = "Barkodu";
			this.lbProductSearchField.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbProductSearchField.Click += new System.EventHandler(this.lbSearchField_Click);
			// 
			// DetailsList
			// 
			this.DetailsList.BackColor = System.Drawing.Color.White;
			this.DetailsList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DetailsList.FooterRow = new Resco.Controls.AdvancedList.HeaderRow(3, new string[] {
            resources.GetString("DetailsList.FooterRow")});
			this.DetailsList.HeaderRow = new Resco.Controls.AdvancedList.HeaderRow(0, new string[] {
            resources.GetString("DetailsList.HeaderRow")});
			this.DetailsList.Location = new System.Drawing.Point(1, 53);
			this.DetailsList.Name = "DetailsList";
			this.DetailsList.SelectedTemplateIndex = 2;
			this.DetailsList.ShowFooter = true;
			this.DetailsList.ShowHeader = true;
			this.DetailsList.Size = new System.Drawing.Size(218, 195);
			this.DetailsList.TabIndex = 5;
			this.DetailsList.TemplateIndex = 1;
			rowTemplate21.BackColor = System.Drawing.Color.CornflowerBlue;
			textCell93.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell93.Bounds = new System.Drawing.Rectangle(0, 0, 75, 20);
			textCell93.CellSource.ConstantData = "Ürün";
			textCell93.ForeColor = System.Drawing.Color.White;
			textCell93.Name = "Name";
			textCell93.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell94.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell94.Bounds = new System.Drawing.Rectangle(75, 0, 40, 20);
			textCell94.CellSource.ConstantData = "Mik";
			textCell94.ForeColor = System.Drawing.Color.White;
			textCell94.Name = "lblQuantity";
			textCell94.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell95.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell95.Bounds = new System.Drawing.Rectangle(115, 0, 30, 20);
			textCell95.CellSource.ConstantData = "Brm";
			textCell95.ForeColor = System.Drawing.Color.White;
			textCell95.Name = "Unit";
			textCell95.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell96.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell96.Bounds = new System.Drawing.Rectangle(145, 0, 50, 20);
			textCell96.CellSource.ConstantData = "Fiyat";
			textCell96.ForeColor = System.Drawing.Color.White;
			textCell96.Name = "lblPrice";
			textCell97.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell97.Bounds = new System.Drawing.Rectangle(195, 0, 30, 20);
			textCell97.CellSource.ConstantData = "Dvz";
			textCell97.ForeColor = System.Drawing.Color.White;
			textCell97.Name = "Currency";
			textCell97.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate21.CellTemplates.Add(textCell93);
			rowTemplate21.CellTemplates.Add(textCell94);
			rowTemplate21.CellTemplates.Add(textCell95);
			rowTemplate21.CellTemplates.Add(textCell96);
			rowTemplate21.CellTemplates.Add(textCell97);
			rowTemplate21.Height = 20;
			rowTemplate21.Name = "Header";
			rowTemplate22.BackColor = System.Drawing.Color.AliceBlue;
			textCell98.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell98.Bounds = new System.Drawing.Rectangle(0, 0, 75, 20);
			textCell98.CellSource.ColumnName = "Name";
			textCell98.Name = "Name";
			textCell98.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell99.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell99.Bounds = new System.Drawing.Rectangle(75, 0, 40, 20);
			textCell99.CellSource.ColumnName = "Quantity";
			textCell99.FormatString = "{0:0.000}";
			textCell99.Name = "Quantity";
			textCell99.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell100.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell100.Bounds = new System.Drawing.Rectangle(115, 0, 30, 20);
			textCell100.CellSource.ColumnName = "Unit";
			textCell100.Name = "Unit";
			textCell100.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell101.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell101.Bounds = new System.Drawing.Rectangle(145, 0, 50, 20);
			textCell101.CellSource.ColumnName = "Price";
			textCell101.FormatString = "{0:n}";
			textCell101.Name = "Price";
			textCell101.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell102.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell102.Bounds = new System.Drawing.Rectangle(195, 0, 30, 20);
			textCell102.CellSource.ColumnName = "CurrencySymbol";
			textCell102.Name = "Currency";
			textCell102.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate22.CellTemplates.Add(textCell98);
			rowTemplate22.CellTemplates.Add(textCell99);
			rowTemplate22.CellTemplates.Add(textCell100);
			rowTemplate22.CellTemplates.Add(textCell101);
			rowTemplate22.CellTemplates.Add(textCell102);
			rowTemplate22.Height = 20;
			rowTemplate22.Name = "UnSelected";
			rowTemplate23.BackColor = System.Drawing.Color.LightSteelBlue;
			textCell103.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell103.Bounds = new System.Drawing.Rectangle(0, 0, 75, 20);
			textCell103.CellSource.ColumnName = "Name";
			textCell103.ForeColor = System.Drawing.Color.White;
			textCell103.Name = "Name";
			textCell103.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			linkCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			linkCell1.Bounds = new System.Drawing.Rectangle(200, 0, 40, 21);
			linkCell1.CellSource.ConstantData = "Sil";
			linkCell1.Name = "lblDelete";
			linkCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			textCell104.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell104.Bounds = new System.Drawing.Rectangle(75, 0, 40, 20);
			textCell104.CellSource.ColumnName = "Quantity";
			textCell104.ForeColor = System.Drawing.Color.White;
			textCell104.FormatString = "{0:0.000}";
			textCell104.Name = "Quantity";
			textCell104.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell105.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell105.Bounds = new System.Drawing.Rectangle(115, 0, 30, 20);
			textCell105.CellSource.ColumnName = "Unit";
			textCell105.ForeColor = System.Drawing.Color.White;
			textCell105.Name = "Unit";
			textCell105.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell106.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
			textCell106.Bounds = new System.Drawing.Rectangle(145, 0, 50, 20);
			textCell106.CellSource.ColumnName = "Price";
			textCell106.ForeColor = System.Drawing.Color.White;
			textCell106.FormatString = "{0:0.00}";
			textCell106.Name = "Price";
			textCell106.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell107.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell107.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell107.Bounds = new System.Drawing.Rectangle(1, 20, 45, 21);
			textCell107.CellSource.ConstantData = "İ-1 %";
			textCell107.ForeColor = System.Drawing.Color.White;
			textCell107.Name = "lblDiscount1";
			textCell107.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell108.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell108.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell108.Bounds = new System.Drawing.Rectangle(45, 20, 46, 21);
			textCell108.CellSource.ConstantData = "İ-2 %";
			textCell108.ForeColor = System.Drawing.Color.White;
			textCell108.Name = "lblDiscount2";
			textCell108.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell109.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell109.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell109.Bounds = new System.Drawing.Rectangle(90, 20, 46, 21);
			textCell109.CellSource.ConstantData = "İ-3 %";
			textCell109.ForeColor = System.Drawing.Color.White;
			textCell109.Name = "lblDiscount3";
			textCell109.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell110.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell110.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell110.Bounds = new System.Drawing.Rectangle(135, 20, 46, 21);
			textCell110.CellSource.ConstantData = "İ-4 %";
			textCell110.ForeColor = System.Drawing.Color.White;
			textCell110.Name = "lblDiscount4";
			textCell110.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell111.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell111.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell111.Bounds = new System.Drawing.Rectangle(180, 20, 45, 21);
			textCell111.CellSource.ConstantData = "İ-5 %";
			textCell111.ForeColor = System.Drawing.Color.White;
			textCell111.Name = "lblDiscount5";
			textCell111.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell112.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell112.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell112.Bounds = new System.Drawing.Rectangle(1, 40, 45, 21);
			textCell112.CellSource.ColumnName = "DiscountRate1";
			textCell112.Name = "Discount1";
			textCell112.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell113.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell113.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell113.Bounds = new System.Drawing.Rectangle(45, 40, 46, 21);
			textCell113.CellSource.ColumnName = "DiscountRate2";
			textCell113.Name = "Discount2";
			textCell113.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell114.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell114.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell114.Bounds = new System.Drawing.Rectangle(90, 40, 46, 21);
			textCell114.CellSource.ColumnName = "DiscountRate3";
			textCell114.Name = "Discount3";
			textCell114.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell115.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell115.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell115.Bounds = new System.Drawing.Rectangle(135, 40, 46, 21);
			textCell115.CellSource.ColumnName = "DiscountRate4";
			textCell115.Name = "Discount4";
			textCell115.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell116.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell116.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell116.Bounds = new System.Drawing.Rectangle(180, 40, 45, 21);
			textCell116.CellSource.ColumnName = "DiscountRate5";
			textCell116.Name = "Discount5";
			textCell116.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell117.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell117.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell117.Bounds = new System.Drawing.Rectangle(0, 60, 46, 21);
			textCell117.CellSource.ConstantData = "KDV %";
			textCell117.ForeColor = System.Drawing.Color.White;
			textCell117.Name = "lblVAT";
			textCell117.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell118.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell118.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell118.Bounds = new System.Drawing.Rectangle(45, 60, 91, 21);
			textCell118.CellSource.ConstantData = "Tutar";
			textCell118.ForeColor = System.Drawing.Color.White;
			textCell118.Name = "lblTotal";
			textCell118.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell119.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell119.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell119.Bounds = new System.Drawing.Rectangle(135, 60, 90, 21);
			textCell119.CellSource.ConstantData = "Ödeme Planı";
			textCell119.ForeColor = System.Drawing.Color.White;
			textCell119.Name = "lblPRPlan";
			textCell119.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell120.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell120.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell120.Bounds = new System.Drawing.Rectangle(0, 80, 46, 21);
			textCell120.CellSource.ColumnName = "VATRate";
			textCell120.FormatString = "{0:0.00}";
			textCell120.Name = "VAT";
			textCell120.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell121.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell121.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell121.Bounds = new System.Drawing.Rectangle(45, 80, 91, 21);
			textCell121.CellSource.ColumnName = "Total";
			textCell121.FormatString = "{0:0.00}";
			textCell121.Name = "Total";
			textCell121.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			textCell122.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			textCell122.Border = Resco.Controls.AdvancedList.BorderType.Simple;
			textCell122.Bounds = new System.Drawing.Rectangle(135, 80, 90, 21);
			textCell122.CellSource.ColumnName = "PRPlanName";
			textCell122.Name = "PRPlan";
			textCell122.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			rowTemplate23.CellTemplates.Add(textCell103);
			rowTemplate23.CellTemplates.Add(linkCell1);
			rowTemplate23.CellTemplates.Add(textCell104);
			rowTemplate23.CellTemplates.Add(textCell105);
			rowTemplate23.CellTemplates.Add(textCell106);
			rowTemplate23.CellTemplates.Add(textCell107);
			rowTemplate23.CellTemplates.Add(textCell108);
			rowTemplate23.CellTemplates.Add(textCell109);
			rowTemplate23.CellTemplates.Add(textCell110);
			rowTemplate23.CellTemplates.Add(textCell111);
			rowTemplate23.CellTemplates.Add(textCell112);
			rowTemplate23.CellTemplates.Add(textCell113);
			rowTemplate23.CellTemplates.Add(textCell114);
			rowTemplate23.CellTemplates.Add(textCell115);
			rowTemplate23.CellTemplates.Add(textCell116);
			rowTemplate23.CellTemplates.Add(textCell117);
			rowTemplate23.CellTemplates.Add(textCell118);
			rowTemplate23.CellTemplates.Add(textCell119);
			rowTemplate23.CellTemplates.Add(textCell120);
			rowTemplate23.CellTemplates.Add(textCell121);
			rowTemplate23.CellTemplates.Add(textCell122);
			rowTemplate23.Height = 101;
			rowTemplate23.Name = "Selected";
			rowTemplate24.BackColor = System.Drawing.Color.CornflowerBlue;
			textCell123.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell123.Bounds = new System.Drawing.Rectangle(0, 0, 58, 20);
			textCell123.CellSource.ConstantData = "T.Paket :";
			textCell123.ForeColor = System.Drawing.Color.White;
			textCell123.Name = "lbPacketTotal";
			textCell123.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell124.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell124.Bounds = new System.Drawing.Rectangle(58, 0, 48, 20);
			textCell124.CellSource.ConstantData = "0";
			textCell124.ForeColor = System.Drawing.Color.White;
			textCell124.Name = "PacketTotal";
			textCell124.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell125.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell125.Bounds = new System.Drawing.Rectangle(145, 0, 55, 20);
			textCell125.CellSource.ConstantData = "T.Satır :";
			textCell125.ForeColor = System.Drawing.Color.White;
			textCell125.Name = "lbLineTotal";
			textCell125.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			textCell126.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			textCell126.Bounds = new System.Drawing.Rectangle(195, 0, 48, 20);
			textCell126.CellSource.ConstantData = "0";
			textCell126.ForeColor = System.Drawing.Color.White;
			textCell126.Name = "LineTotal";
			textCell126.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			rowTemplate24.CellTemplates.Add(textCell123);
			rowTemplate24.CellTemplates.Add(textCell124);
			rowTemplate24.CellTemplates.Add(textCell125);
			rowTemplate24.CellTemplates.Add(textCell126);
			rowTemplate24.Height = 20;
			rowTemplate24.Name = "Footer";
			this.DetailsList.Templates.Add(rowTemplate21);
			this.DetailsList.Templates.Add(rowTemplate22);
			this.DetailsList.Templates.Add(rowTemplate23);
			this.DetailsList.Templates.Add(rowTemplate24);
			this.DetailsList.HeaderClick += new Resco.Controls.AdvancedList.CellEventHandler(this.DetailsList_HeaderClick);
			this.DetailsList.Scroll += new System.EventHandler(this.DetailsList_Scroll);
			this.DetailsList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.DetailsList_RowSelect);
			this.DetailsList.Click += new System.EventHandler(this.DetailsList_Click);
			this.DetailsList.ActiveRowChanged += new System.EventHandler(this.DetailsList_ActiveRowChanged);
			this.DetailsList.FooterClick += new Resco.Controls.AdvancedList.CellEventHandler(this.DetailsList_FooterClick);
			this.DetailsList.GotFocus += new System.EventHandler(this.DetailsList_GotFocus);
			this.DetailsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DetailsList_KeyDown);
			this.DetailsList.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.DetailsList_CellClick);
			// 
			// plDetailHeader
			// 
			this.plDetailHeader.BackColor = System.Drawing.SystemColors.ControlDark;
			this.plDetailHeader.Controls.Add(this.lbPrepare);
			this.plDetailHeader.Controls.Add(this.lbDetailNext);
			this.plDetailHeader.Controls.Add(this.lbDetailBack);
			this.plDetailHeader.Location = new System.Drawing.Point(1, 1);
			this.plDetailHeader.Name = "plDetailHeader";
			this.plDetailHeader.Size = new System.Drawing.Size(222, 25);
			// 
			// lbPrepare
			// 
			this.lbPrepare.BackColor = System.Drawing.Color.Silver;
			this.lbPrepare.blBackColor = System.Drawing.Color.Silver;
			this.lbPrepare.blForeColor = System.Drawing.Color.DimGray;
			this.lbPrepare.blText = "Hazırla";
			this.lbPrepare.BorderColor = System.Drawing.Color.DimGray;
			this.lbPrepare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbPrepare.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbPrepare.FontName = "Tahoma";
			this.lbPrepare.FontSize = 8;
			this.lbPrepare.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbPrepare.ForeColor = System.Drawing.Color.DimGray;
			this.lbPrepare.Location = new System.Drawing.Point(2, 2);
			this.lbPrepare.Name = "lbPrepare";
			this.lbPrepare.Size = new System.Drawing.Size(48, 21);
			this.lbPrepare.TabIndex = 0;
			this.lbPrepare.Text = "Hazırla";
			this.lbPrepare.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbPrepare.Visible = false;
			this.lbPrepare.Click += new System.EventHandler(this.lbPrepare_Click);
			// 
			// lbDetailNext
			// 
			this.lbDetailNext.BackColor = System.Drawing.Color.Silver;
			this.lbDetailNext.blBackColor = System.Drawing.Color.Silver;
			this.lbDetailNext.blForeColor = System.Drawing.Color.DimGray;
			this.lbDetailNext.blText = "İleri";
			this.lbDetailNext.BorderColor = System.Drawing.Color.DimGray;
			this.lbDetailNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbDetailNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbDetailNext.FontName = "Tahoma";
			this.lbDetailNext.FontSize = 8;
			this.lbDetailNext.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbDetailNext.ForeColor = System.Drawing.Color.DimGray;
			this.lbDetailNext.Location = new System.Drawing.Point(178, 2);
			this.lbDetailNext.Name = "lbDetailNext";
			this.lbDetailNext.Size = new System.Drawing.Size(42, 21);
			this.lbDetailNext.TabIndex = 1;
			this.lbDetailNext.Text = "İleri";
			this.lbDetailNext.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbDetailNext.Click += new System.EventHandler(this.lbDetailNext_Click);
			// 
			// lbDetailBack
			// 
			this.lbDetailBack.BackColor = System.Drawing.Color.Silver;
			this.lbDetailBack.blBackColor = System.Drawing.Color.Silver;
			this.lbDetailBack.blForeColor = System.Drawing.Color.DimGray;
			this.lbDetailBack.blText = "Geri";
			this.lbDetailBack.BorderColor = System.Drawing.Color.DimGray;
			this.lbDetailBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbDetailBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbDetailBack.FontName = "Tahoma";
			this.lbDetailBack.FontSize = 8;
			this.lbDetailBack.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbDetailBack.ForeColor = System.Drawing.Color.DimGray;
			this.lbDetailBack.Location = new System.Drawing.Point(134, 2);
			this.lbDetailBack.Name = "lbDetailBack";
			this.lbDetailBack.Size = new System.Drawing.Size(44, 21);
			this.lbDetailBack.TabIndex = 2;
			this.lbDetailBack.Text = "Geri";
			this.lbDetailBack.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbDetailBack.Click += new System.EventHandler(this.lbDetailBack_Click);
			// 
			// inputPanel
			// 
			this.inputPanel.EnabledChanged += new System.EventHandler(this.inputPanel_EnabledChanged);
			// 
			// plSummary
			// 
			this.plSummary.Controls.Add(this.plSummaryHeader);
			this.plSummary.Controls.Add(this.SummaryView);
			this.plSummary.Location = new System.Drawing.Point(464, 0);
			this.plSummary.Name = "plSummary";
			this.plSummary.Size = new System.Drawing.Size(224, 264);
			this.plSummary.Visible = false;
			// 
			// plSummaryHeader
			// 
			this.plSummaryHeader.BackColor = System.Drawing.SystemColors.ControlDark;
			this.plSummaryHeader.Controls.Add(this.lbSummaryNext);
			this.plSummaryHeader.Controls.Add(this.lbSummaryBack);
			this.plSummaryHeader.Location = new System.Drawing.Point(1, 1);
			this.plSummaryHeader.Name = "plSummaryHeader";
			this.plSummaryHeader.Size = new System.Drawing.Size(222, 25);
			// 
			// lbSummaryNext
			// 
			this.lbSummaryNext.BackColor = System.Drawing.Color.Silver;
			this.lbSummaryNext.blBackColor = System.Drawing.Color.Silver;
			this.lbSummaryNext.blForeColor = System.Drawing.Color.DimGray;
			this.lbSummaryNext.blText = "Sakla";
			this.lbSummaryNext.BorderColor = System.Drawing.Color.DimGray;
			this.lbSummaryNext.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbSummaryNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbSummaryNext.FontName = "Tahoma";
			this.lbSummaryNext.FontSize = 8;
			this.lbSummaryNext.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbSummaryNext.ForeColor = System.Drawing.Color.DimGray;
			this.lbSummaryNext.Location = new System.Drawing.Point(178, 2);
			this.lbSummaryNext.Name = "lbSummaryNext";
			this.lbSummaryNext.Size = new System.Drawing.Size(42, 21);
			this.lbSummaryNext.TabIndex = 0;
			this.lbSummaryNext.Text = "Sakla";
			this.lbSummaryNext.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbSummaryNext.Click += new System.EventHandler(this.lbSummaryNext_Click);
			// 
			// lbSummaryBack
			// 
			this.lbSummaryBack.BackColor = System.Drawing.Color.Silver;
			this.lbSummaryBack.blBackColor = System.Drawing.Color.Silver;
			this.lbSummaryBack.blForeColor = System.Drawing.Color.DimGray;
			this.lbSummaryBack.blText = "Geri";
			this.lbSummaryBack.BorderColor = System.Drawing.Color.DimGray;
			this.lbSummaryBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbSummaryBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbSummaryBack.FontName = "Tahoma";
			this.lbSummaryBack.FontSize = 8;
			this.lbSummaryBack.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbSummaryBack.ForeColor = System.Drawing.Color.DimGray;
			this.lbSummaryBack.Location = new System.Drawing.Point(134, 2);
			this.lbSummaryBack.Name = "lbSummaryBack";
			this.lbSummaryBack.Size = new System.Drawing.Size(44, 21);
			this.lbSummaryBack.TabIndex = 1;
			this.lbSummaryBack.Text = "Geri";
			this.lbSummaryBack.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbSummaryBack.Click += new System.EventHandler(this.lbSummaryBack_Click);
            // 
            // SummaryView
            // 
            this.SummaryView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            item2.Enabled = false;
            item2.Height = 8;
            item2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemTextBox1.DisplayFormat = "{0:0.00}";
            itemTextBox1.Enabled = false;
            itemTextBox1.Label = "Stok Toplamı";
            itemTextBox1.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox1.LabelWidth = 80;
            itemTextBox1.Name = "StockTotal";
            itemTextBox1.Text = "0";
            itemTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox2.DisplayFormat = "{0:0.00}";
            itemTextBox2.Enabled = false;
            itemTextBox2.Label = "Hizmet Toplamı";
            itemTextBox2.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox2.LabelWidth = 80;
            itemTextBox2.Name = "ServiceTotal";
            itemTextBox2.Text = "0";
            itemTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox3.DisplayFormat = "{0:0.00}";
            itemTextBox3.Enabled = false;
            itemTextBox3.Label = "Kalem İsk. Top.";
            itemTextBox3.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox3.LabelWidth = 80;
            itemTextBox3.Name = "DetailDiscountTotal";
            itemTextBox3.Text = "0";
            itemTextBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            item3.Enabled = false;
            item3.Height = 8;
            item3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemTextBox4.DisplayFormat = "{0:0.00}";
            itemTextBox4.Label = "İsk. 1 (%)";
            itemTextBox4.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox4.LabelWidth = 80;
            itemTextBox4.Name = "DiscountRate1";
            itemTextBox4.Text = "0";
            itemTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox5.DisplayFormat = "{0:0.00}";
            itemTextBox5.Label = "İsk. 1 (Tutar)";
            itemTextBox5.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox5.LabelWidth = 80;
            itemTextBox5.Name = "DiscountTotal1";
            itemTextBox5.Text = "0";
            itemTextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox6.DisplayFormat = "{0:0.00}";
            itemTextBox6.Label = "İsk. 2 (%)";
            itemTextBox6.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox6.LabelWidth = 80;
            itemTextBox6.Name = "DiscountRate2";
            itemTextBox6.Text = "0";
            itemTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox7.DisplayFormat = "{0:0.00}";
            itemTextBox7.Label = "İsk. 2 (Tutar)";
            itemTextBox7.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox7.LabelWidth = 80;
            itemTextBox7.Name = "DiscountTotal2";
            itemTextBox7.Text = "0";
            itemTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            item4.Enabled = false;
            item4.Height = 8;
            item4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemTextBox8.DisplayFormat = "{0:0.00}";
            itemTextBox8.Enabled = false;
            itemTextBox8.Label = "Ara Toplam";
            itemTextBox8.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox8.LabelWidth = 80;
            itemTextBox8.Name = "PreTotal";
            itemTextBox8.Text = "0";
            itemTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox9.DisplayFormat = "{0:0.00}";
            itemTextBox9.Enabled = false;
            itemTextBox9.Label = "KDV Toplamı";
            itemTextBox9.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox9.LabelWidth = 80;
            itemTextBox9.Name = "VATTotal";
            itemTextBox9.Text = "0";
            itemTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox10.DisplayFormat = "{0:0.00}";
            itemTextBox10.Label = "Yuvarlama";
            itemTextBox10.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox10.LabelWidth = 80;
            itemTextBox10.Name = "RoundTotal";
            itemTextBox10.Text = "0";
            itemTextBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox11.DisplayFormat = "{0:0.00}";
            itemTextBox11.Enabled = false;
            itemTextBox11.Label = "Genel Toplam";
            itemTextBox11.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox11.LabelWidth = 80;
            itemTextBox11.Name = "Total";
            itemTextBox11.Text = "0";
            itemTextBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox11.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            item5.Enabled = false;
            item5.Height = 8;
            item5.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            itemTextBox12.DisplayFormat = "{0:0.00}";
            itemTextBox12.Enabled = false;
            itemTextBox12.Label = "C.İ. Tutarı";
            itemTextBox12.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox12.LabelWidth = 80;
            itemTextBox12.Name = "CurrentTotal";
            itemTextBox12.Text = "0";
            itemTextBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemComboBox2.Label = "C.İ. Dövizi";
            itemComboBox2.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemComboBox2.LabelWidth = 80;
            itemComboBox2.Name = "CurrentCurrency";
            itemComboBox2.Text = "0";
            itemComboBox2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox13.DisplayFormat = "{0:0.00}";
            itemTextBox13.Enabled = false;
            itemTextBox13.Label = "C.İ.D. Kur";
            itemTextBox13.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            itemTextBox13.LabelWidth = 80;
            itemTextBox13.Name = "CurrentCurrencyValue";
            itemTextBox13.Text = "0";
            itemTextBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            itemTextBox13.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.SummaryView.Items.Add(item2);
            this.SummaryView.Items.Add(itemTextBox1);
            this.SummaryView.Items.Add(itemTextBox2);
            this.SummaryView.Items.Add(itemTextBox3);
            this.SummaryView.Items.Add(item3);
            this.SummaryView.Items.Add(itemTextBox4);
            this.SummaryView.Items.Add(itemTextBox5);
            this.SummaryView.Items.Add(itemTextBox6);
            this.SummaryView.Items.Add(itemTextBox7);
            this.SummaryView.Items.Add(item4);
            this.SummaryView.Items.Add(itemTextBox8);
            this.SummaryView.Items.Add(itemTextBox9);
            this.SummaryView.Items.Add(itemTextBox10);
            this.SummaryView.Items.Add(itemTextBox11);
            this.SummaryView.Items.Add(item5);
            this.SummaryView.Items.Add(itemTextBox12);
            this.SummaryView.Items.Add(itemComboBox2);
            this.SummaryView.Items.Add(itemTextBox13);
			this.SummaryView.Location = new System.Drawing.Point(1, 25);
			this.SummaryView.Name = "SummaryView";
			this.SummaryView.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.EndToEnd;
			this.SummaryView.Size = new System.Drawing.Size(220, 231);
			this.SummaryView.TabIndex = 1;
			this.SummaryView.ItemLostFocus += new Resco.Controls.DetailView.ItemEventHandler(this.SummaryView_ItemLostFocus);
			this.SummaryView.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(this.SummaryView_ItemGotFocus);
			// 
			// LocalKeyboard
			// 
			this.LocalKeyboard.Active = true;
			this.LocalKeyboard.Location = new System.Drawing.Point(0, 372);
			this.LocalKeyboard.Name = "LocalKeyboard";
			this.LocalKeyboard.Size = new System.Drawing.Size(246, 123);
			this.LocalKeyboard.TabIndex = 4;
			this.LocalKeyboard.TabStop = false;
			this.LocalKeyboard.Text = "LocalKeyboard";
			this.LocalKeyboard.KeyboardPressed += new LorreRex.CF.OnKeyboardPressedEventHandler(this.LocalKeyboard_KeyboardPressed);
			// 
			// plPriceMonitor
			// 
			this.plPriceMonitor.BackColor = System.Drawing.Color.Silver;
			this.plPriceMonitor.Controls.Add(this.lbProductPriceSales2);
			this.plPriceMonitor.Controls.Add(this.lbProductPricePurchase2);
			this.plPriceMonitor.Controls.Add(this.lblProductBalance);
			this.plPriceMonitor.Controls.Add(this.lbProductVAT);
			this.plPriceMonitor.Controls.Add(this.lbProductPriceSales);
			this.plPriceMonitor.Controls.Add(this.lbProductName);
			this.plPriceMonitor.Controls.Add(this.plPriceMonitorSearch);
			this.plPriceMonitor.Controls.Add(this.lbProductPricePurchase);
			this.plPriceMonitor.Controls.Add(this.plPriceMonitorHeader);
			this.plPriceMonitor.Location = new System.Drawing.Point(464, 270);
			this.plPriceMonitor.Name = "plPriceMonitor";
			this.plPriceMonitor.Size = new System.Drawing.Size(224, 264);
			this.plPriceMonitor.Visible = false;
			// 
			// lbProductPriceSales2
			// 
			this.lbProductPriceSales2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbProductPriceSales2.Location = new System.Drawing.Point(3, 176);
			this.lbProductPriceSales2.Name = "lbProductPriceSales2";
			this.lbProductPriceSales2.Size = new System.Drawing.Size(218, 24);
			this.lbProductPriceSales2.Text = "Satış : . . . TL";
			this.lbProductPriceSales2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbProductPricePurchase2
			// 
			this.lbProductPricePurchase2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbProductPricePurchase2.Location = new System.Drawing.Point(3, 122);
			this.lbProductPricePurchase2.Name = "lbProductPricePurchase2";
			this.lbProductPricePurchase2.Size = new System.Drawing.Size(218, 20);
			this.lbProductPricePurchase2.Text = "Alış : . . . TL";
			this.lbProductPricePurchase2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblProductBalance
			// 
			this.lblProductBalance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.lblProductBalance.Location = new System.Drawing.Point(3, 234);
			this.lblProductBalance.Name = "lblProductBalance";
			this.lblProductBalance.Size = new System.Drawing.Size(218, 27);
			this.lblProductBalance.Text = "..... Adet";
			this.lblProductBalance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbProductVAT
			// 
			this.lbProductVAT.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.lbProductVAT.Location = new System.Drawing.Point(2, 202);
			this.lbProductVAT.Name = "lbProductVAT";
			this.lbProductVAT.Size = new System.Drawing.Size(218, 26);
			this.lbProductVAT.Text = "KDV : % ..";
			this.lbProductVAT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbProductPriceSales
			// 
			this.lbProductPriceSales.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbProductPriceSales.Location = new System.Drawing.Point(3, 150);
			this.lbProductPriceSales.Name = "lbProductPriceSales";
			this.lbProductPriceSales.Size = new System.Drawing.Size(218, 24);
			this.lbProductPriceSales.Text = "Satış : . . . TL";
			this.lbProductPriceSales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbProductName
			// 
			this.lbProductName.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lbProductName.Location = new System.Drawing.Point(3, 57);
			this.lbProductName.Name = "lbProductName";
			this.lbProductName.Size = new System.Drawing.Size(218, 36);
			this.lbProductName.Text = ". . .";
			this.lbProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// plPriceMonitorSearch
			// 
			this.plPriceMonitorSearch.BackColor = System.Drawing.Color.AliceBlue;
			this.plPriceMonitorSearch.Controls.Add(this.cbFiyatGorAramaTipi);
			this.plPriceMonitorSearch.Controls.Add(this.lbFindBarcode);
			this.plPriceMonitorSearch.Controls.Add(this.tbBarcode);
			this.plPriceMonitorSearch.Location = new System.Drawing.Point(2, 24);
			this.plPriceMonitorSearch.Name = "plPriceMonitorSearch";
			this.plPriceMonitorSearch.Size = new System.Drawing.Size(222, 28);
			// 
			// cbFiyatGorAramaTipi
			// 
			this.cbFiyatGorAramaTipi.Items.Add("Barkod");
			this.cbFiyatGorAramaTipi.Items.Add("Takip No");
			this.cbFiyatGorAramaTipi.Location = new System.Drawing.Point(109, 3);
			this.cbFiyatGorAramaTipi.Name = "cbFiyatGorAramaTipi";
			this.cbFiyatGorAramaTipi.Size = new System.Drawing.Size(73, 23);
			this.cbFiyatGorAramaTipi.TabIndex = 3;
			// 
			// lbFindBarcode
			// 
			this.lbFindBarcode.BackColor = System.Drawing.Color.AliceBlue;
			this.lbFindBarcode.blBackColor = System.Drawing.Color.AliceBlue;
			this.lbFindBarcode.blForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbFindBarcode.blText = "Ara";
			this.lbFindBarcode.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lbFindBarcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbFindBarcode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbFindBarcode.FontName = "Tahoma";
			this.lbFindBarcode.FontSize = 8;
			this.lbFindBarcode.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbFindBarcode.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lbFindBarcode.Location = new System.Drawing.Point(184, 2);
			this.lbFindBarcode.Name = "lbFindBarcode";
			this.lbFindBarcode.Size = new System.Drawing.Size(34, 21);
			this.lbFindBarcode.TabIndex = 0;
			this.lbFindBarcode.Text = "Ara";
			this.lbFindBarcode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbFindBarcode.Click += new System.EventHandler(this.lbFindBarcode_Click_1);
			// 
			// tbBarcode
			// 
			this.tbBarcode.Location = new System.Drawing.Point(3, 2);
			this.tbBarcode.Name = "tbBarcode";
			this.tbBarcode.Size = new System.Drawing.Size(102, 23);
			this.tbBarcode.TabIndex = 2;
			this.tbBarcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbBarcode_KeyUp);
			// 
			// lbProductPricePurchase
			// 
			this.lbProductPricePurchase.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbProductPricePurchase.Location = new System.Drawing.Point(3, 100);
			this.lbProductPricePurchase.Name = "lbProductPricePurchase";
			this.lbProductPricePurchase.Size = new System.Drawing.Size(218, 20);
			this.lbProductPricePurchase.Text = "Alış : . . . TL";
			this.lbProductPricePurchase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// plPriceMonitorHeader
			// 
			this.plPriceMonitorHeader.BackColor = System.Drawing.SystemColors.ControlDark;
			this.plPriceMonitorHeader.Controls.Add(this.lbClosePriceMonitor);
			this.plPriceMonitorHeader.Controls.Add(this.label1);
			this.plPriceMonitorHeader.Location = new System.Drawing.Point(1, 1);
			this.plPriceMonitorHeader.Name = "plPriceMonitorHeader";
			this.plPriceMonitorHeader.Size = new System.Drawing.Size(222, 25);
			// 
			// lbClosePriceMonitor
			// 
			this.lbClosePriceMonitor.BackColor = System.Drawing.Color.Silver;
			this.lbClosePriceMonitor.blBackColor = System.Drawing.Color.Silver;
			this.lbClosePriceMonitor.blForeColor = System.Drawing.Color.DimGray;
			this.lbClosePriceMonitor.blText = "Kapat";
			this.lbClosePriceMonitor.BorderColor = System.Drawing.Color.DimGray;
			this.lbClosePriceMonitor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbClosePriceMonitor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lbClosePriceMonitor.FontName = "Tahoma";
			this.lbClosePriceMonitor.FontSize = 8;
			this.lbClosePriceMonitor.FontStyle = System.Drawing.FontStyle.Bold;
			this.lbClosePriceMonitor.ForeColor = System.Drawing.Color.DimGray;
			this.lbClosePriceMonitor.Location = new System.Drawing.Point(168, 2);
			this.lbClosePriceMonitor.Name = "lbClosePriceMonitor";
			this.lbClosePriceMonitor.Size = new System.Drawing.Size(52, 21);
			this.lbClosePriceMonitor.TabIndex = 0;
			this.lbClosePriceMonitor.Text = "Kapat";
			this.lbClosePriceMonitor.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbClosePriceMonitor.Click += new System.EventHandler(this.lbClosePriceMonitor_Click_1);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.PeachPuff;
			this.label1.Location = new System.Drawing.Point(1, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 15);
			this.label1.Text = "Fiyat Gör";
			// 
			// BarcodeWaitTimer
			// 
			this.BarcodeWaitTimer.Interval = 1500;
			this.BarcodeWaitTimer.Tick += new System.EventHandler(this.BarcodeWaitTimer_Tick);
			// 
			// frmProductOperation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.plPriceMonitor);
			this.Controls.Add(this.LocalKeyboard);
			this.Controls.Add(this.plSummary);
			this.Controls.Add(this.plMaster);
			this.Controls.Add(this.plList);
			this.Controls.Add(this.plDetail);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductOperation";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmProductOperation_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmProductOperation_Paint);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmProductOperation_Closing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmProductOperation_KeyUp);
			this.plList.ResumeLayout(false);
			this.plListHeader.ResumeLayout(false);
			this.plMaster.ResumeLayout(false);
			this.plPrint.ResumeLayout(false);
			this.plCustomerSearchResult.ResumeLayout(false);
			this.plCustomerSearch.ResumeLayout(false);
			this.plMasterHeader.ResumeLayout(false);
			this.plDetail.ResumeLayout(false);
			this.pnlPeykanOuter.ResumeLayout(false);
			this.pnlPeykanInner.ResumeLayout(false);
			this.plSerial.ResumeLayout(false);
			this.plSerialList.ResumeLayout(false);
			this.plStockQueryResult.ResumeLayout(false);
			this.plPriceListResult.ResumeLayout(false);
			this.plProductSearchResult.ResumeLayout(false);
			this.plProductSearch.ResumeLayout(false);
			this.plDetailHeader.ResumeLayout(false);
			this.plSummary.ResumeLayout(false);
			this.plSummaryHeader.ResumeLayout(false);
			this.plPriceMonitor.ResumeLayout(false);
			this.plPriceMonitorSearch.ResumeLayout(false);
			this.plPriceMonitorHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}

    }
}
