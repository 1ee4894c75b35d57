/*
 * Rebuilds the local SQL Server CE database from the company database, one table at a time.
 * Rebuild_LocalDB_Network first turns the form's check boxes, combo boxes and list views into SQL
 * filter fragments. It then builds four parallel '~'-separated lists that hold, for each table,
 * the local table name, the FROM text used for counting, the ROW_NUMBER sort key and the select
 * body. Each table is emptied locally, counted remotely and fetched in pages of 1000 rows, which
 * WriteDataSetTo_LocalDB stores. After the tables come the company parameters through
 * Get_CompanyParameters, the last-update time, optional per-customer account details from the web
 * service and, in document mode, a confirmation that hands the document number back to frmMain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Customers;

namespace Sync
{
    public partial class frmSync : Form
    {
        /// <summary>
        /// Runs one whole rebuild pass. DocumentNo only matters when cbGetFromStockIn is checked;
        /// then the lines of that single stock document limit which products are taken. Every
        /// filter is built as text first and nothing touches the local database until the filters
        /// exist, so an empty or unknown document number leaves the local data as it was.
        /// </summary>
        private void Rebuild_LocalDB_Network(string DocumentNo)
        {
            // Stays -1 unless a document number is given; a -1 returned by ExecuteOperationID is
            // read as the document not being found.
            int OperationID = -1;
            // Gates the whole transfer further down: once it is false (missing or unknown
            // document), the method only shows its message and returns without deleting anything.
            Boolean GetFromStockIn = true;
            // These four strings are parallel lists. Entry n of FromRecordCommandText (select
            // body), RecordCountCommandText (sort key), LocalRecordCountText (local table name)
            // and LocalFromText (count source) all describe the same table, so entries must be
            // appended to all four together and in the same order.
            string FromRecordCommandText = "";
            // Separator between the table entries of the four lists; they are split on this
            // character later, so no appended SQL fragment may contain it.
            string INC = "~";
            string RecordCountCommandText = "";
            // Placed directly after 'FROM STOK' inside the IN subqueries for grouped products,
            // units, barcodes and prices, so it carries its own alias or WHERE keyword.
            // ProductWhereText is the counterpart for the main product query, which has STK_AYLIK
            // joined.
            string StockInnerSelectText = "";
            string LocalFromText = "";
            string LocalRecordCountText = "";
            string ProductWhereText = "";
            // Filled below from the customer type, the customer group combos and the checked
            // routes. It is used as the WHERE of the customer query and again inside the balance
            // and address subqueries.
            string CustomerWhereText = "";
            string ProductCustomerGroupText = "";
            string AddressWhereText = "";

            // Document mode: products come only from the lines of one stock document, and the
            // product group and stock-on-hand filters further down are not applied.
            if (cbGetFromStockIn.Checked)
            {
                if (DocumentNo != "")
                {
                    OperationID = ExecuteOperationID(DBName, DocumentNo);

                    if (OperationID == -1)
                    {
                        GetFromStockIn = false;
                        System.Windows.Forms.MessageBox.Show("Fiş Bulunamadı!");
                    }
                    else
                    {
                        // Both fragments select the product IDs on the document's lines with fixed
                        // BOLUMID, FISTIP and ISLEMTIPI values. The inner one adds the alias STK
                        // because it follows 'FROM STOK' directly.
                        ProductWhereText = " WHERE STOK.ID IN (SELECT KARTID FROM STK_FIS_HAR WHERE (STKFISID = " + System.Convert.ToString(OperationID) + ") AND (BOLUMID = 11002) AND (FISTIP = 70) AND (ISLEMTIPI = 0)) ";
                        StockInnerSelectText = " STK WHERE STK.ID IN (SELECT KARTID FROM STK_FIS_HAR WHERE (STKFISID = " + System.Convert.ToString(OperationID) + ") AND (BOLUMID = 11002) AND (FISTIP = 70) AND (ISLEMTIPI = 0)) ";
                    }
                }
                else
                {
                    GetFromStockIn = false;
                    System.Windows.Forms.MessageBox.Show("Geçerli Bir Fiş Numarası Giriniz!");
                }
            }
            else
            {
                // Filter mode: only cards with DURUM = 1 are taken, and without cbGetServices only
                // cards with KARTTIPI 'S'.
                if (cbGetServices.Checked)
                {
                    ProductWhereText = " WHERE (STOK.DURUM = 1) ";
                    StockInnerSelectText = " WHERE (STOK.DURUM = 1) ";
                }
                else
                {
                    ProductWhereText = " WHERE (STOK.KARTTIPI='S')AND(STOK.DURUM = 1) ";
                    StockInnerSelectText = " WHERE (STOK.KARTTIPI='S')AND(STOK.DURUM = 1) ";
                }

                // Each of the eight product group combos adds an AND condition to both fragments,
                // but only when it is visible and its selected value converts to a number above
                // zero. An unset or zero selection filters nothing.
                if (cbPRSG1.Visible && ConvertToInt(Convert.ToString(cbPRSG1.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP1 = " + Convert.ToString(cbPRSG1.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP1 = " + Convert.ToString(cbPRSG1.SelectedValue) + ") ";
                }
                if (cbPRSG2.Visible && ConvertToInt(Convert.ToString(cbPRSG2.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP2 = " + Convert.ToString(cbPRSG2.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP2 = " + Convert.ToString(cbPRSG2.SelectedValue) + ") ";
                }
                if (cbPRSG3.Visible && ConvertToInt(Convert.ToString(cbPRSG3.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP3 = " + Convert.ToString(cbPRSG3.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP3 = " + Convert.ToString(cbPRSG3.SelectedValue) + ") ";
                }
                if (cbPRSG4.Visible && ConvertToInt(Convert.ToString(cbPRSG4.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP4 = " + Convert.ToString(cbPRSG4.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP4 = " + Convert.ToString(cbPRSG4.SelectedValue) + ") ";
                }
                if (cbPRSG5.Visible && ConvertToInt(Convert.ToString(cbPRSG5.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP5 = " + Convert.ToString(cbPRSG5.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP5 = " + Convert.ToString(cbPRSG5.SelectedValue) + ") ";
                }
                if (cbPRSG6.Visible && ConvertToInt(Convert.ToString(cbPRSG6.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP6 = " + Convert.ToString(cbPRSG6.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP6 = " + Convert.ToString(cbPRSG6.SelectedValue) + ") ";
                }
                if (cbPRSG7.Visible && ConvertToInt(Convert.ToString(cbPRSG7.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP7 = " + Convert.ToString(cbPRSG7.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP7 = " + Convert.ToString(cbPRSG7.SelectedValue) + ") ";
                }
                if (cbPRSG8.Visible && ConvertToInt(Convert.ToString(cbPRSG8.SelectedValue)) > 0)
                {
                    ProductWhereText += "AND(STOK.OZELGRUP8 = " + Convert.ToString(cbPRSG8.SelectedValue) + ") ";
                    StockInnerSelectText += "AND(STOK.OZELGRUP8 = " + Convert.ToString(cbPRSG8.SelectedValue) + ") ";
                }
                
                // The main product query has STK_AYLIK left-joined, so a plain column test works
                // there. The subquery fragment has no such join and needs a correlated lookup of
                // the same row (YIL 0, AY 0, default store).
                if (cbGetOnlyExists.Checked)
                {
                    ProductWhereText += "AND(STK_AYLIK.MEVCUT > 0) ";
                    // DefaultStoreID falls back to -1 when the setting is missing, the same
                    // fallback the product join and the balance filter use.
                    StockInnerSelectText += "AND((SELECT MEVCUT FROM STK_AYLIK      WHERE        (STK_AYLIK.KARTID = STOK.ID) AND        (STK_AYLIK.YIL = 0) AND (STK_AYLIK.AY = 0) AND        (STK_AYLIK.DEPOID = " + AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1") + ")    ) > 0) ";
                }
            }
            
            // Every piece starts with 'AND(' and nothing before it. The route branch relies on
            // this when it strips the first three characters, and the plain branch appends the
            // text straight after a closing parenthesis.
            string customerFilter = "";
            if (cbCSSG1.Visible && ConvertToInt(Convert.ToString(cbCSSG1.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP1 = " + Convert.ToString(cbCSSG1.SelectedValue) + ")";
            if (cbCSSG2.Visible && ConvertToInt(Convert.ToString(cbCSSG2.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP2 = " + Convert.ToString(cbCSSG2.SelectedValue) + ") ";
            if (cbCSSG3.Visible && ConvertToInt(Convert.ToString(cbCSSG3.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP3 = " + Convert.ToString(cbCSSG3.SelectedValue) + ") ";
            if (cbCSSG4.Visible && ConvertToInt(Convert.ToString(cbCSSG4.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP4 = " + Convert.ToString(cbCSSG4.SelectedValue) + ") ";
            if (cbCSSG5.Visible && ConvertToInt(Convert.ToString(cbCSSG5.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP5 = " + Convert.ToString(cbCSSG5.SelectedValue) + ")";
            if (cbCSSG6.Visible && ConvertToInt(Convert.ToString(cbCSSG6.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP6 = " + Convert.ToString(cbCSSG6.SelectedValue) + ") ";
            if (cbCSSG7.Visible && ConvertToInt(Convert.ToString(cbCSSG7.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP7 = " + Convert.ToString(cbCSSG7.SelectedValue) + ") ";
            if (cbCSSG8.Visible && ConvertToInt(Convert.ToString(cbCSSG8.SelectedValue)) > 0) customerFilter += "AND(CARI.OZELGRUP8 = " + Convert.ToString(cbCSSG8.SelectedValue) + ") ";

            // Each checked route adds 'OR(ROTA_CARI.ROTAID = tag)', and the leading 'OR' is
            // stripped later; an empty string means no route is checked.
            string rotafilter = "";
            foreach (ListViewItem lv in lvRoutes.Items)
            {
                if (lv.Checked) rotafilter += "OR(ROTA_CARI.ROTAID = " + Convert.ToString(lv.Tag) + ")";
            }

            // Without routes, customer type index 4 with no group filter yields (1=2), which
            // matches no customer, so the customer, balance and address tables come back empty.
            if (rotafilter == "")
            {
                if (cbCustomerType.SelectedIndex == 4 && customerFilter == "")
                    CustomerWhereText += "WHERE (1=2) ";
                else
                {
                    // In this branch only active customers (DURUM = 1) are taken; the type and
                    // group conditions are appended to this.
                    CustomerWhereText = "WHERE (CARI.DURUM = 1) ";

                    // Index 3 uses (CARI.TIP = CARI.TIP), which matches any row whose TIP is not
                    // null. Indexes 0 to 2 are compared with TIP directly, and an index of 4 or
                    // more adds no type condition.
                    if (cbCustomerType.SelectedIndex < 4)
                    {
                        if (cbCustomerType.SelectedIndex == 3)
                            CustomerWhereText += " AND (CARI.TIP = CARI.TIP) ";
                        else
                            CustomerWhereText += " AND (CARI.TIP = " + System.Convert.ToString(cbCustomerType.SelectedIndex) + ") ";
                    }

                    if (customerFilter != "")
                        CustomerWhereText += customerFilter;
                }
            }
            else
            {
                // With routes, customers are limited to those on a checked route. The type and
                // group conditions are wrapped in parentheses and joined by AND in front of the
                // route subquery.
                string stFilter = "";
                // Example: routes tagged 5 and 7 give 'OR(ROTA_CARI.ROTAID = 5)OR(ROTA_CARI.ROTAID
                // = 7)', which becomes '(ROTA_CARI.ROTAID = 5)OR(ROTA_CARI.ROTAID = 7)' once the
                // first two characters are removed.
                rotafilter = rotafilter.Remove(0, 2);
                stFilter = "SELECT DISTINCT ROTA_CARI.CARIID FROM ROTA_CARI LEFT JOIN ROTA ON (ROTA.ID = ROTA_CARI.ROTAID) WHERE " + rotafilter;

                if (cbCustomerType.SelectedIndex < 4)
                {
                    if (cbCustomerType.SelectedIndex == 3)
                        CustomerWhereText = "((CARI.TIP = CARI.TIP) " + customerFilter + ") AND ";
                    else
                        CustomerWhereText = " ((CARI.TIP = " + Convert.ToString(cbCustomerType.SelectedIndex) + ") " + customerFilter + ") AND ";
                }
                else
                {
                    // For type index 4 or more, the group conditions lose their leading 'AND' so
                    // they can stand alone in parentheses. With no group filter, CustomerWhereText
                    // stays empty, and unlike the route-less branch, index 4 then takes every
                    // active customer on the checked routes.
                    if (customerFilter != "") 
                    {
                        customerFilter = customerFilter.Remove(0, 3);
                        CustomerWhereText = "(" + customerFilter + ") AND ";
                    }
                }
                // Example: type index 1, no group filter and route 5 give ' WHERE (CARI.DURUM = 1)
                // AND ( ((CARI.TIP = 1) ) AND  (CARI.ID IN (SELECT DISTINCT ROTA_CARI.CARIID FROM
                // ROTA_CARI ... WHERE (ROTA_CARI.ROTAID = 5))) )'.
                CustomerWhereText = " WHERE (CARI.DURUM = 1) AND (" + CustomerWhereText +" (CARI.ID IN ("+stFilter+")) )";
            }

            // Balances and addresses reuse the full customer WHERE as an IN subquery, so they
            // follow exactly the same customer selection as the Customers table.
            ProductCustomerGroupText = " AND (CARI_AYLIK.KARTID IN (SELECT CARI.ID FROM CARI " + CustomerWhereText + " )) ";
            AddressWhereText = " AND (ADRES.KARTID IN (SELECT CARI.ID FROM CARI " + CustomerWhereText + " )) ";

            //fiyat Ayarları
            bool fiyatSatis = true;
            // All three price groups default to true and change only when cbSynchronizePrices is
            // checked. Without it, SubTypeFilter stays empty and the price table is not added at
            // all.
            bool fiyatAlis = true;
            bool fiyatPerakende = true;
            string SubTypeFilter = "";
            if (cbSynchronizePrices.Checked)
            {
                // The items tagged -1 and -2 act as the switches for all purchase prices and all
                // sales prices.
                foreach (ListViewItem lv in lvPrices.Items)
                {
                    if (Convert.ToInt32(lv.Tag) == -1) fiyatAlis = lv.Checked;
                    if (Convert.ToInt32(lv.Tag) == -2) fiyatSatis = lv.Checked;
                }
                // The first retail item is read as the switch for all register prices, so
                // lvRetailPrices must hold at least one item.
                fiyatPerakende = lvRetailPrices.Items[0].Checked;
                // Each group taken whole adds one OR branch: purchase and sales rows are those
                // with KASAFIYATNO = 0, and register prices are those with KASAFIYATNO above zero.
                if (fiyatAlis)
                {
                    SubTypeFilter += " ((TIP = 'A') AND (KASAFIYATNO = 0)) OR ";
                }
                if (fiyatSatis)
                {
                    SubTypeFilter += " ((TIP = 'S') AND (KASAFIYATNO = 0)) OR ";
                }
                if (fiyatPerakende)
                {
                    SubTypeFilter += " (KASAFIYATNO > 0) OR ";
                }
                // Individual price names are added only for a group not taken whole. They are
                // matched by the item text starting with that group's prefix, and the ADIID comes
                // from the item tag.
                foreach (ListViewItem lv in lvPrices.Items)
                {
                    if (!fiyatAlis) if (lv.Checked && lv.Text.IndexOf("ALIŞ -") == 0) SubTypeFilter += " (ADIID = " + Convert.ToString(lv.Tag) + ") OR ";
                    if (!fiyatSatis) if (lv.Checked && lv.Text.IndexOf("SATIŞ -") == 0) SubTypeFilter += " (ADIID = " + Convert.ToString(lv.Tag) + ") OR ";
                }
                if (!fiyatPerakende)
                {
                    foreach (ListViewItem lv in lvRetailPrices.Items)
                    {
                        if (lv.Checked) SubTypeFilter += " (KASAFIYATNO = " + Convert.ToString(lv.Tag) + ") OR ";
                    }
                }
                if (SubTypeFilter != "")
                {
                    // Drops the trailing ' OR ' (four characters) and wraps the rest so it can
                    // precede the stock condition. Example: choosing only sales gives '(  ((TIP =
                    // 'S') AND (KASAFIYATNO = 0)) ) AND '. If nothing is checked, the filter stays
                    // empty and the price query takes every price row of the selected products.
                    SubTypeFilter = SubTypeFilter.Remove(SubTypeFilter.Length - 4, 4);
                    SubTypeFilter = "( " + SubTypeFilter + " ) AND ";
                }
            }
            // Fiyat SubType liste tipi tamamlandı

            if (GetFromStockIn)
            {
                // This local command is only used for the per-table DELETE statements; all remote
                // reads go through ExecuteDataSet.
                System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
                cmd.Connection = frmMain.DBConnection;

                // The first entry of each list is written without the separator and every later
                // one starts with it, so splitting yields exactly one element per table.
                LocalRecordCountText += "Products";
                // This list holds the ORDER BY key for ROW_NUMBER for each table, not a count.
                RecordCountCommandText += "STOK.ID";
                LocalFromText += "STOK";
                // The select bodies start at the column list without the SELECT keyword, because
                // the paging code puts 'SELECT ROW_NUMBER() ... AS RowNumber, ' in front of them.
                // Stock on hand comes from the STK_AYLIK row with YIL 0 and AY 0 for the default
                // store, and is 0 when there is no such row.
                FromRecordCommandText += "STOK.ID, STOK.KARTTIPI, STOK.TIP, STOK.OWNER_STOK_ID,STOK.KOD, STOK.ADI, KDVN.ORAN KDVNORMAL, KDVP.ORAN KDVPERAKENDE, CASE WHEN STOK.SERINOUSETIP = 2 THEN 1 ELSE 0 END AS SERINOUSAGE, USEGRUPFIYAT, STOK.GRN_BASTIP, STOK.GRN_AY, STOK.SERINOBAS, STOK.YETKIKODID, STOK.OZELGRUP1, STOK.OZELGRUP2, STOK.OZELGRUP3, STOK.OZELGRUP4, STOK.OZELGRUP5, STOK.OZELGRUP6, STOK.OZELGRUP7, STOK.OZELGRUP8, STOK.OZELGRUP9, STOK.OZELGRUP10, CASE WHEN STK_AYLIK.MEVCUT IS NULL THEN 0 ELSE STK_AYLIK.MEVCUT END AS MEVCUT FROM STOK LEFT JOIN KDV KDVN ON STOK.KDVID = KDVN.ID LEFT JOIN KDV KDVP ON STOK.KDVIDPERAKENDE = KDVP.ID LEFT JOIN STK_AYLIK ON (STK_AYLIK.KARTID = STOK.ID) AND (STK_AYLIK.YIL = 0) AND (STK_AYLIK.AY = 0) AND (STK_AYLIK.DEPOID = " + AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1") + ") " + ProductWhereText;

                LocalRecordCountText += INC + "GroupedProducts";
                RecordCountCommandText += INC + "STK_GRUPLUMAL.ID";
                LocalFromText += INC + "STK_GRUPLUMAL";
                // Grouped products, units, barcodes and prices follow the products through
                // StockInnerSelectText, so they cover the same product set as the main query.
                FromRecordCommandText += INC + "STK_GRUPLUMAL.ID, STK_GRUPLUMAL.MAINSTOKID, STK_GRUPLUMAL.SUBSTOKID, STK_GRUPLUMAL.BIRIMID, STK_GRUPLUMAL.MIKTAR, STK_GRUPLUMAL.FIYAT, STK_GRUPLUMAL.YUZDE FROM STK_GRUPLUMAL WHERE (STK_GRUPLUMAL.MAINSTOKID IN (SELECT ID FROM STOK" + StockInnerSelectText + "))";

                LocalRecordCountText += INC + "Units";
                RecordCountCommandText += INC + "STK_BIRIM.ID";
                LocalFromText += INC + "STK_BIRIM";
                FromRecordCommandText += INC + "STK_BIRIM.STOKID, STK_BIRIM.SIRANO, STK_BIRIM.BIRIMID, STK_BIRIM.KATSAYI, STK_BIRIM.VARSAYILAN FROM STK_BIRIM WHERE (STK_BIRIM.BIRIMID > -1) AND (STK_BIRIM.STOKID IN (SELECT ID FROM STOK" + StockInnerSelectText + "))";

                LocalRecordCountText += INC + "CodeFormats";
                RecordCountCommandText += INC + "BARKOD_PLU.ID";
                LocalFromText += INC + "BARKOD_PLU";
                FromRecordCommandText += INC + "BARKOD_PLU.ID, BARKOD_PLU.TIPI, BARKOD_PLU.ICERIK, BARKOD_PLU.ONKOD, BARKOD_PLU.KOD_UZUNLUGU, BARKOD_PLU.MIKTAR_TUTAR_UZUNLUK, BARKOD_PLU.ONDALIKHANE FROM BARKOD_PLU";

                LocalRecordCountText += INC + "Barcodes";
                RecordCountCommandText += INC + "STK_BARKOD.ID";
                LocalFromText += INC + "STK_BARKOD";
                FromRecordCommandText += INC + "STK_BARKOD.ID, STK_BARKOD.STOKID, STK_BARKOD.BIRIMID, STK_BARKOD.BARKOD FROM STK_BARKOD WHERE (STK_BARKOD.STOKID IN (SELECT ID FROM STOK" + StockInnerSelectText + "))";

                // SubTypeFilter is either empty or ends in ' AND ', so it can sit directly in
                // front of the stock condition.
                if (cbSynchronizePrices.Checked)
                {
                    LocalRecordCountText += INC + "Prices";
                    RecordCountCommandText += INC + "SF.ID";
                    LocalFromText += INC + "STK_FIYAT";
                    FromRecordCommandText += INC + "SF.ID, SF.BOLUMID, SF.STOKID, SF.TIP, SF.ADIID, SF.CARIID, SF.GRUPID, SF.DEFFIYAT, SF.URTFIYAT, SF.BIRIMID, SF.FIYAT, SF.DOVIZID, SF.OTPLANID, SF.KDVDAHIL, SF.ILKTARIH, SF.SONTARIH, SF.OZELGRUP1, SF.KASAFIYATNO, SF.SONGUNCELTAR, SF.OZELALAN1, SF.ISKONTO1, SF.ISKONTO2, SF.ISKONTO3, SF.ISKONTO4, SF.ISKONTO5  FROM STK_FIYAT SF WHERE " + SubTypeFilter + " (SF.STOKID IN (SELECT ID FROM STOK" + StockInnerSelectText + "))";
                }

                LocalRecordCountText += INC + "DiscountGroup";
                // The two discount tables have no single ID, so their rows are numbered by a pair
                // of columns.
                RecordCountCommandText += INC + "ISKMATRIS_GRUP.STOKGRUPID, ISKMATRIS_GRUP.CARIGRUPID";
                LocalFromText += INC + "ISKMATRIS_GRUP";
                FromRecordCommandText += INC + "ISKMATRIS_GRUP.STOKGRUPID, ISKMATRIS_GRUP.CARIGRUPID, ISKMATRIS_GRUP.ISKONTO1, ISKMATRIS_GRUP.ISKONTO2, ISKMATRIS_GRUP.ISKONTO3, ISKMATRIS_GRUP.ISKONTO4, ISKMATRIS_GRUP.ISKONTO5 FROM ISKMATRIS_GRUP";

                LocalRecordCountText += INC + "DiscountProduct";
                RecordCountCommandText += INC + "ISKMATRIS_STOK.MATRISID, ISKMATRIS_STOK.STOKID";
                LocalFromText += INC + "ISKMATRIS_STOK";
                FromRecordCommandText += INC + "ISKMATRIS_STOK.MATRISID, ISKMATRIS_STOK.STOKID, ISKMATRIS_STOK.ISKONTO1, ISKMATRIS_STOK.ISKONTO2, ISKMATRIS_STOK.ISKONTO3, ISKMATRIS_STOK.ISKONTO4, ISKMATRIS_STOK.ISKONTO5 FROM ISKMATRIS_STOK";

                LocalRecordCountText += INC + "Currencies";
                RecordCountCommandText += INC + "DOVIZ.ID";
                LocalFromText += INC + "DOVIZ";
                FromRecordCommandText += INC + "DOVIZ.ID, DOVIZ.SEMBOL, DOVIZ.ADI, DOVIZ.ALTSEMBOL, DOVIZ.ALTADI FROM DOVIZ";

                LocalRecordCountText += INC + "Customers";
                RecordCountCommandText += INC + "CARI.ID";
                LocalFromText += INC + "CARI";
                // Each customer row carries its main address from ADRES (SUBTIP 0, SUBID -1) plus
                // country and city codes from GRUP. The separate Addresses table takes SUBTIP 1
                // rows with a non-empty KOD.
                FromRecordCommandText += INC + "CARI.ID, CARI.KOD, CARI.ADI, ADRES.VERGIDAIRESI, ADRES.VERGINO, ADRES.ADRES1, ADRES.ADRES2, ADRES.ILCE, ADRES.SEMT, GRP1.KOD ULKE, GRP2.KOD SEHIR, ADRES.TELEFON1, ADRES.TELEFON2, ADRES.FAX, ADRES.GSM, CARI.ALIS_GRUPID, CARI.SATIS_GRUPID, CARI.ISKONTO, CARI.ACIK_HES_LIMIT, CARI.ACIK_HES_LIMIT_TIPI, CARI.CEK_SENET_LIMIT, CARI.CEK_SENET_LIMIT_TIPI, CARI.ALIS_OT_PLANID, CARI.SATIS_OT_PLANID, YETKIKODID, CARI.VADEGUNSAYISI, CARI.ISKMATRISID, CARI.OZELGRUP1, CARI.OZELGRUP2, CARI.OZELGRUP3, CARI.OZELGRUP4, CARI.OZELGRUP5, CARI.EFATKULLAN, CARI.DOVIZID, CARI.OZELALAN1 FROM CARI LEFT JOIN ADRES ON (ADRES.BOLUMID = 11200) AND (ADRES.SUBTIP = 0) AND (ADRES.KARTID = CARI.ID) AND (ADRES.SUBID=-1) LEFT JOIN GRUP GRP1 ON (GRP1.TIP = 3) AND (GRP1.ID = ADRES.ULKEID) LEFT JOIN GRUP GRP2 ON (GRP2.TIP = 4) AND (GRP2.ID = ADRES.SEHIRID) " + CustomerWhereText;

                if (cbSynchorizeCustomerBalances.Checked)
                {
                    LocalRecordCountText += INC + "Balances";
                    RecordCountCommandText += INC + "CARI_AYLIK.KARTID, CARI_AYLIK.DOVIZID, CARI_AYLIK.SUBEID";
                    LocalFromText += INC + "CARI_AYLIK";
                    // Balances are limited to the YIL 0, AY 0 rows of branches linked to the
                    // default store through SUBE_DEPO_KULLANICI, and then to the selected
                    // customers.
                    FromRecordCommandText += INC + "CARI_AYLIK.KARTID, CARI_AYLIK.DOVIZID, CARI_AYLIK.BORC_TUTAR, CARI_AYLIK.ALACAK_TUTAR FROM CARI_AYLIK WHERE (CARI_AYLIK.KARTID > 0) AND (CARI_AYLIK.AY = 0) AND (CARI_AYLIK.YIL = 0) AND (CARI_AYLIK.SUBEID IN (SELECT DISTINCT SDK.SUBEID FROM SUBE_DEPO_KULLANICI SDK WHERE SDK.DEPOID=" + AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1") + ")) " + ProductCustomerGroupText;
                }

                if (cbSynchorizeAddresses.Checked)
                {
                    LocalRecordCountText += INC + "Addresses";
                    RecordCountCommandText += INC + "ADRES.ID";
                    LocalFromText += INC + "ADRES";
                    FromRecordCommandText += INC + "ADRES.ID, ADRES.KARTID, ADRES.KOD, ADRES.ENLEM, ADRES.BOYLAM, ADRES.ADRES1, ADRES.ADRES2, ADRES.ILCE, ADRES.SEMT, GRP1.KOD ULKE, GRP2.KOD SEHIR FROM ADRES LEFT JOIN GRUP GRP1 ON (GRP1.TIP = 3) AND (GRP1.ID = ADRES.ULKEID) LEFT JOIN GRUP GRP2 ON (GRP2.TIP = 4) AND (GRP2.ID = ADRES.SEHIRID) WHERE (ADRES.BOLUMID = 11200) AND (ADRES.SUBTIP = 1) AND (ADRES.KOD <> '') " + AddressWhereText;
                }

                // The route table is rebuilt only when at least one route is checked, using the
                // same OR list that limited the customers.
                if (rotafilter != "")
                {
                    LocalRecordCountText += INC + "Routes";
                    RecordCountCommandText += INC + "ROTA_CARI.ID";
                    LocalFromText += INC + "ROTA";
                    FromRecordCommandText += INC + "ROTA_CARI.SIRANO, ROTA_CARI.ROTAID, ROTA.PLASIYERID, ROTA_CARI.CARIID, ROTA_CARI.ZIYARETGUNU FROM ROTA_CARI LEFT JOIN ROTA ON (ROTA.ID = ROTA_CARI.ROTAID) WHERE " + rotafilter;
                }

                LocalRecordCountText += INC + "Arrests";
                RecordCountCommandText += INC + "TEVKIFAT.ID";
                LocalFromText += INC + "TEVKIFAT";
                FromRecordCommandText += INC + "TEVKIFAT.ID, TEVKIFAT.ADI, TEVKIFAT.BOLEN, TEVKIFAT.TEVKIFORANI, TEVKIFAT.TAHSILORANI FROM TEVKIFAT";

                LocalRecordCountText += INC + "Banks";
                RecordCountCommandText += INC + "BANKA_HESAP.ID";
                LocalFromText += INC + "BANKA_HESAP";
                FromRecordCommandText += INC + "BANKA_HESAP.ID, BANKA_HESAP.HESAPTIP, BANKA_HESAP.HESNO, BANKA_HESAP.DOVIZID, BANKA_HESAP.BANKAADI, BANKA_HESAP.SUBEKODU, BANKA_HESAP.SUBEADI, BANKA_HESAP.USEPOS, BANKA_HESAP.POSHESGUN FROM BANKA_HESAP WHERE BANKA_HESAP.USEPOS=1";

                LocalRecordCountText += INC + "Sellers";
                RecordCountCommandText += INC + "PLASIYER.ID";
                LocalFromText += INC + "PLASIYER";
                FromRecordCommandText += INC + "PLASIYER.ID, PLASIYER.ADI FROM PLASIYER";

                LocalRecordCountText += INC + "Stores";
                RecordCountCommandText += INC + "DEPO.ID";
                LocalFromText += INC + "DEPO";
                FromRecordCommandText += INC + "DEPO.ID, DEPO.KOD, DEPO.ADI, ADRES.VERGIDAIRESI, ADRES.VERGINO, ADRES.ADRES1, ADRES.ADRES2, ADRES.ILCE, ADRES.SEMT, GRP1.KOD ULKE, GRP2.KOD SEHIR FROM DEPO LEFT JOIN ADRES ON (ADRES.BOLUMID = 11500) AND (ADRES.SUBTIP = 0) AND (ADRES.KARTID = DEPO.ID) AND (ADRES.SUBID=-1) LEFT JOIN GRUP GRP1 ON (GRP1.TIP = 3) AND (GRP1.ID = ADRES.ULKEID) LEFT JOIN GRUP GRP2 ON (GRP2.TIP = 4) AND (GRP2.ID = ADRES.SEHIRID)";

                LocalRecordCountText += INC + "Cashes";
                RecordCountCommandText += INC + "KASA.ID";
                LocalFromText += INC + "KASA";
                FromRecordCommandText += INC + "KASA.ID, KASA.KOD, KASA.ADI, KASA.DOVIZID FROM KASA";

                LocalRecordCountText += INC + "PRPlans";
                RecordCountCommandText += INC + "OT_PLAN.ID";
                LocalFromText += INC + "OT_PLAN";
                FromRecordCommandText += INC + "OT_PLAN.ID, OT_PLAN.DURUM, OT_PLAN.TIP, OT_PLAN.KOD, OT_PLAN.ADI, OT_PLAN.AVGSTOK, OT_PLAN.AVGHIZMET, OT_PLAN.AVGVERGI FROM OT_PLAN";

                LocalRecordCountText += INC + "PRPlanDetails";
                RecordCountCommandText += INC + "OT_PLAN_HAR.ID";
                LocalFromText += INC + "OT_PLAN_HAR";
                FromRecordCommandText += INC + "OT_PLAN_HAR.ID, OT_PLAN_HAR.OTPLANID, OT_PLAN_HAR.TIP, OT_PLAN_HAR.GUN, OT_PLAN_HAR.MEBLAG, OT_PLAN_HAR.ORAN FROM OT_PLAN_HAR";

                LocalRecordCountText += INC + "Lookups";
                RecordCountCommandText += INC + "GRUP.ID";
                LocalFromText += INC + "GRUP WHERE (GRUP.TIP = 6) OR (GRUP.TIP = 10) OR (GRUP.TIP = 11) OR (GRUP.TIP = 315) OR (GRUP.TIP = 1200) OR (GRUP.TIP = 1300) OR (GRUP.TIP = 1400)";
                FromRecordCommandText += INC + "GRUP.ID, GRUP.TIP, GRUP.KOD, GRUP.IZAH FROM GRUP WHERE (GRUP.TIP = 6) OR (GRUP.TIP = 10) OR (GRUP.TIP = 11) OR (GRUP.TIP = 315) OR (GRUP.TIP = 1200) OR (GRUP.TIP = 1300) OR (GRUP.TIP = 1400) OR (GRUP.TIP = 100)  OR (GRUP.TIP = 101)  OR (GRUP.TIP = 102)  OR (GRUP.TIP = 103) OR (GRUP.TIP = 700) OR (GRUP.TIP = 701) OR (GRUP.TIP = 702) OR (GRUP.TIP = 703)";

                string[] divReturnCommandText = new string[4];
                string[] divFromText = new string[4];
                string[] divRTO = new string[4];
                string[] divTableName = new string[4];

                // Splitting gives arrays of equal length when each table was appended to all four
                // lists. The loop indexes the other three arrays by the position in
                // divReturnCommandText.
                divReturnCommandText = FromRecordCommandText.Split(System.Convert.ToChar(INC));
                divFromText = LocalFromText.Split(System.Convert.ToChar(INC));
                divRTO = RecordCountCommandText.Split(System.Convert.ToChar(INC));
                divTableName = LocalRecordCountText.Split(System.Convert.ToChar(INC));

                System.Data.DataSet returnValue = null;

                Int32 rowCounter = 0;
                // Page size; a page shorter than this ends the paging loop for a table.
                Int32 CommandSize = 1000;
                Int32 FromRecordIndex = 1;
                Int32 RecordAmount = 0;
                Int32 RecordOperationAmount = 0;

                string DivSelectText = "";
                string SelectText_1 = "";
                Boolean OperationAction = false;

                // Tables are processed in the order they were appended, and OperationCancelled
                // stops the loop before the next table starts.
                for (rowCounter = 0; rowCounter < divReturnCommandText.Length && !OperationCancelled; rowCounter++)
                {

                    AddToStatus(DateTime.Now.ToLongTimeString() + " - " + divTableName[rowCounter] + " Alınıyor...");

                    OperationAction = true;

                    // With cbSaveStockBalances checked, the local Products table is not emptied
                    // first; every other table is cleared before its rows are written.
                    if (cbSaveStockBalances.Checked && divTableName[rowCounter] == "Products") OperationAction = false;

                    if (OperationAction)
                    {
                        cmd.CommandText = "DELETE FROM " + divTableName[rowCounter];
                        cmd.ExecuteNonQuery();
                    }

                    // The count comes from divFromText, which for most tables is the bare table
                    // name. It only feeds the label and the final status line; the paging loop
                    // ends on a short page, not on this number.
                    returnValue = ExecuteDataSet("RecordCount", "SELECT COUNT(*) FROM " + divFromText[rowCounter]);

                    // The count is read from the table named by the first argument passed to
                    // ExecuteDataSet.
                    RecordAmount = System.Convert.ToInt32(returnValue.Tables["RecordCount"].Rows[0][0]);

                    lbRecordCount.Text = "Kayıt : 0 - " + Convert.ToString(RecordAmount);
                    lbRecordCount.Refresh();

                    FromRecordIndex = 1;
                    RecordOperationAmount = 0;


                    // Example: 2500 rows give pages of 1000, 1000 and 500, and the short page ends
                    // the loop. Exactly 2000 rows give 1000, 1000 and then an empty page, which is
                    // still passed to WriteDataSetTo_LocalDB before the loop stops.
                    do
                    {
                        // Rows are numbered by the table's key in descending order and fetched in
                        // windows of CommandSize. The first pass asks for RowNumber 1 to 1000 and
                        // the next for 1001 to 2000.
                        DivSelectText = "SELECT  * FROM (SELECT ROW_NUMBER() OVER (ORDER BY " + divRTO[rowCounter] + " DESC) AS RowNumber, ";
                        SelectText_1 = ") AS SelectWithRowNumbers WHERE  RowNumber BETWEEN " + Convert.ToString(FromRecordIndex) + " AND " + Convert.ToString(FromRecordIndex + (CommandSize - 1));

                        // Advanced before the fetch, so the next pass starts right after this
                        // window.
                        FromRecordIndex += CommandSize;

                        // Each page comes back with the RowNumber column in front of the table's
                        // own columns and is stored under the local table name.
                        returnValue = ExecuteDataSet(divTableName[rowCounter], DivSelectText + divReturnCommandText[rowCounter] + SelectText_1);

                        RecordOperationAmount += returnValue.Tables[0].Rows.Count;

                        lbRecordCount.Text = "Kayıt : " + Convert.ToString(RecordOperationAmount) + " - " + Convert.ToString(RecordAmount);
                        lbRecordCount.Refresh();

                        // Sonuç Tablosu Içeriye Yazılıyor
                        WriteDataSetTo_LocalDB(divTableName[rowCounter], returnValue);
                    }
                    while (returnValue.Tables[0].Rows.Count == CommandSize && !OperationCancelled);

                    // Reports the count taken before paging, not the number of rows actually
                    // fetched.
                    AddToStatus(DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(RecordAmount) + " Kayıt aktarıldı!");

                }

                // The parameters and LastUpdateTime are written after the table loop even when
                // OperationCancelled ended it early.
                AddToStatus(DateTime.Now.ToLongTimeString() + " - Firma Parametreleri Aktarılıyor...");
                Get_CompanyParameters();
                AddToStatus(DateTime.Now.ToLongTimeString() + " - Aktarıldı!");

                // Uses the server's date rather than the device's, formatted with the short date
                // pattern of the current culture.
                AppSettings.WriteSettingValue("Synchronization", "LastUpdateTime", frmMain.ByteWS.GetServerDateTime(frmMain.WebServicePass).ToString("d"));

                if (cbSynchronizeLastDetails.Checked)
                {
                    AddToStatus(DateTime.Now.ToLongTimeString() + " - Cari Hareketler Aktarılıyor...");

                    // Resets the progress bar. Its Maximum is then set to the number of local
                    // customers, and Value grows by one for each customer row read.
                    pbStatus.Value = 0;
                    pbStatus.Minimum = 0;
                    pbStatus.Maximum = 0;

                    // This command is reused for every insert. SQL Server CE takes positional ?
                    // placeholders, so the parameters must be added in the same order as the
                    // placeholders; their names are only used to set values.
                    System.Data.SqlServerCe.SqlCeCommand cmd2 = new System.Data.SqlServerCe.SqlCeCommand();
                    cmd2.Connection = frmMain.DBConnection;
                    cmd2.CommandText = "DELETE FROM CurrentDetails";
                    cmd2.ExecuteNonQuery();
                    cmd2.CommandText = "INSERT INTO CurrentDetails ( CustomerID, EX_HAREKET_ID, EX_ISLEM_TARIHI, EX_ISLEM_ACIKLAMASI, EX_ISLEM_TIPI, EX_ISLEM_TUTAR_YEREL ) VALUES (  ?, ?, ?, ?, ?, ? )";
                    cmd2.Parameters.Clear();
                    cmd2.Parameters.Add("@CustomerID", System.Data.SqlDbType.Int, 4, "CustomerID");
                    cmd2.Parameters.Add("@EX_HAREKET_ID", System.Data.SqlDbType.Int, 4, "EX_HAREKET_ID");
                    cmd2.Parameters.Add("@EX_ISLEM_TARIHI", System.Data.SqlDbType.DateTime, 1, "EX_ISLEM_TARIHI");
                    cmd2.Parameters.Add("@EX_ISLEM_ACIKLAMASI", System.Data.SqlDbType.NVarChar, 100, "EX_ISLEM_ACIKLAMASI");
                    cmd2.Parameters.Add("@EX_ISLEM_TIPI", System.Data.SqlDbType.NVarChar, 10, "EX_ISLEM_TIPI");
                    cmd2.Parameters.Add("@EX_ISLEM_TUTAR_YEREL", System.Data.SqlDbType.Decimal, 8, "EX_ISLEM_TUTAR_YEREL");

                    System.Data.SqlServerCe.SqlCeCommand cmd3 = new System.Data.SqlServerCe.SqlCeCommand();
                    cmd3.Connection = frmMain.DBConnection;
                    // Counts the Customers table that the loop above has just filled, so details
                    // are fetched for the customers taken in this pass.
                    cmd3.CommandText = "SELECT Count(*) FROM Customers ";
                    object TableRecords = cmd3.ExecuteScalar();

                    pbStatus.Maximum = System.Convert.ToInt32(TableRecords);

                    cmd3.CommandText = "SELECT ID FROM Customers ";
                    System.Data.SqlServerCe.SqlCeDataReader dr;
                    dr = cmd3.ExecuteReader();

                    while (dr.Read())
                    {
                        if (!dr.IsDBNull(0))
                        {
                            // Makes one web-service call per customer for the latest entries, up
                            // to the number in teDetailCount. Convert.ToInt32 throws a
                            // FormatException if that text is not a number, and the exception
                            // propagates out of this method.
                            returnValue = frmMain.ByteWS.GetAccountSummary(frmMain.WebServicePass, DBName, dr.GetInt32(0), System.DateTime.Now, System.Convert.ToInt32(teDetailCount.Text));

                            if (returnValue != null)
                            {
                                foreach (System.Data.DataRow reportRow in returnValue.Tables["Report"].Rows)
                                {
                                    // Trailing spaces are removed first, then trailing NUL
                                    // characters, so a value ending in a space followed by NUL
                                    // keeps that space. Convert.ToString turns a DBNull
                                    // description into an empty string.
                                    reportRow["EX_ISLEM_ACIKLAMASI"] = Convert.ToString(reportRow["EX_ISLEM_ACIKLAMASI"]).TrimEnd(' ');

                                    reportRow["EX_ISLEM_ACIKLAMASI"] = Convert.ToString(reportRow["EX_ISLEM_ACIKLAMASI"]).TrimEnd('\0');

                                    // The customer ID comes from the local reader, not from the
                                    // report row.
                                    cmd2.Parameters["@CustomerID"].Value = dr.GetInt32(0);
                                    cmd2.Parameters["@EX_HAREKET_ID"].Value = reportRow["EX_HAREKET_ID"];
                                    cmd2.Parameters["@EX_ISLEM_TARIHI"].Value = reportRow["EX_ISLEM_TARIHI"];
                                    cmd2.Parameters["@EX_ISLEM_ACIKLAMASI"].Value = reportRow["EX_ISLEM_ACIKLAMASI"];
                                    cmd2.Parameters["@EX_ISLEM_TIPI"].Value = reportRow["EX_ISLEM_TIPI"];
                                    cmd2.Parameters["@EX_ISLEM_TUTAR_YEREL"].Value = reportRow["EX_ISLEM_TUTAR_YEREL"];

                                    cmd2.ExecuteNonQuery();
                                }
                            }
                            if (returnValue != null) returnValue.Dispose();
                        }
                        // Advances for every local customer row, including rows with a null ID or
                        // a null result, matching the COUNT(*) used as Maximum.
                        pbStatus.Value += 1;
                    }
                    dr.Close();
                    dr.Dispose();
                    cmd3.Dispose();

                    AddToStatus(DateTime.Now.ToLongTimeString() + " - Cari Hareketler Aktarıldı...");
                }

                // In document mode, answering Yes hands the document number back through
                // frmMain.ResultCode and closes the form. It comes last, because closing drops the
                // web-service client that the customer details above still need.
                if (cbGetFromStockIn.Checked)
                {
                    // The default button is No (Button2), so the document number is handed back
                    // only on an explicit Yes; on No the form stays open with the rebuilt data.
                    if (System.Windows.Forms.MessageBox.Show(DocumentNo + " Numaralı Depo Nakil Fişi Alınacaktır! Onaylıyormusunuz?",
                        "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        frmMain.ResultCode = DocumentNo;
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Takes the company's parameters (PARAMETRE sections 10000, 11000, 11200, 11700 and 12700,
        /// the ones communication setup takes) into the local Parameters table, in place of the rows
        /// of those sections. When the call fails (null) the table is left as it is.
        /// </summary>
        private void Get_CompanyParameters()
        {
            // The DataSet table is named 'Parameters', which is the name the loop below reads
            // back.
            System.Data.DataSet returnValue = ExecuteDataSet("Parameters", "SELECT PARAMETRE.ID, PARAMETRE.BOLUMID, PARAMETRE.PARAMETRE FROM PARAMETRE WHERE (PARAMETRE.BOLUMID=10000) OR (PARAMETRE.BOLUMID=11000) OR (PARAMETRE.BOLUMID=11200) OR (PARAMETRE.BOLUMID=11700) OR (PARAMETRE.BOLUMID=12700)");
            if (returnValue == null)
                return;

            System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand();
            cmd.Connection = frmMain.DBConnection;
            // The delete runs only after a successful fetch and only covers the same five
            // sections, so rows of other sections stay.
            cmd.CommandText = "DELETE FROM Parameters WHERE (SectionID = 10000) OR (SectionID = 11000) OR (SectionID = 11200) OR (SectionID = 11700) OR (SectionID = 12700)";
            cmd.ExecuteNonQuery();

            // Uses positional ? placeholders, with the three parameters added in column order.
            // BOLUMID maps to SectionID and PARAMETRE maps to ParameterText.
            cmd.CommandText = "INSERT INTO Parameters ( ID, SectionID, ParameterText ) VALUES ( ?, ?, ? )";
            cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
            cmd.Parameters.Add("@SectionID", System.Data.SqlDbType.Int, 4, "SectionID");
            cmd.Parameters.Add("@ParameterText", System.Data.SqlDbType.NText);
            // An empty result leaves these five sections empty locally, since the delete has
            // already run.
            foreach (System.Data.DataRow row in returnValue.Tables["Parameters"].Rows)
            {
                cmd.Parameters["@ID"].Value = row["ID"];
                cmd.Parameters["@SectionID"].Value = row["BOLUMID"];
                cmd.Parameters["@ParameterText"].Value = row["PARAMETRE"];
                cmd.ExecuteNonQuery();
            }
            cmd.Dispose();
        }
    }
}
