/*
 * Handles the step from the header (master) panel of a product operation to its detail-lines
 * panel, plus the search-label cycling, form closing, unit-multiplier, currency and row-search
 * helpers that the detail panel uses. lbMasterNext_Click runs a chain of checks against MasterView
 * fields and the frmMain.DBConnection database, collecting the outcome in one flag. Each operation
 * type then adds its own rules, and shipping operations pre-load matching orders into the Details
 * table. When every check passes, the detail panel is shown. Closing writes the user's last
 * choices to AppSettings, clears MasterDS and disposes the adapters' commands. The row-search
 * helper keeps its position between calls in lastSearchStartIndex.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using System.Data;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using NorteBex;
using LorreRex.CF;
using System.ServiceModel;
using System.Xml.Serialization;
using OpenNETCF.IO.Serial;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        /// <summary>
        /// A failing check sets _result to false, shows a message and focuses the field. The
        /// customer, document number and store checks always run, so several messages can appear in
        /// one click. The payment plan, duplicate number and per-type checks run only while _result
        /// is still true. The panel switch happens only when all checks pass. The arrest revenue
        /// rate and line count refresh at the end run whatever the outcome.
        /// </summary>
        private void lbMasterNext_Click(object sender, EventArgs e)
        {
            // Starts true, and any check can only turn it false; nothing sets it back to true.
            bool _result = true;
            DialogResult _dr;

            #region Cari Değiştirildimi kontrolü
            //Eğer cari değiştirildiyse ve bu değişikliğe rağmen geri kayıt var ise uyarı ver.
            if ((lastSelectedCustomerId != -1) && (lastSelectedCustomerId != Convert.ToInt32(MasterView.Items["CustomerName"].Value)) && (MasterDS.Tables["Details"].Rows.Count > 0))
            {
                // A lastSelectedCustomerId of -1 means no earlier customer was recorded, so the
                // prompt appears only when a recorded customer differs from the combo value and
                // lines already exist. The default button is No (Button2). Declining keeps the
                // lines but blocks the move to the detail panel.
                _dr = MessageBox.Show("Cari Değiştirildi! Devam edebilmeniz için satırlar sıfırlanacaktır! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                if (_dr == DialogResult.Yes)
                    MasterDS.Tables["Details"].Clear();
                else
                    _result = false;
            }
            #endregion

            #region Fiş No Kontrolleri
            //Fiş No girilmiş mi kontrolünü yap
            if (MasterView.Items["DocumentNo"].Text == "")
            {
                // An empty number has length 0, so the 15-character check below cannot add a
                // second message for the same field.
                _result = false;
                MessageBox.Show("Fiş No Alanını Boş Geçemezsiniz!");
                MasterView.Items["DocumentNo"].SetFocus();
            }
            //Fiş No 15 karakterden fazla mı kontrolünü yap
            if (MasterView.Items["DocumentNo"].Text.Length > 15)
            {
                // The limit of 15 matches the NVarChar size of the @DocumentNo parameter in the
                // duplicate-number query further down.
                _result = false;
                MessageBox.Show("Fiş No En Fazla 15 Karakter Olabilir!");
                MasterView.Items["DocumentNo"].SetFocus();
            }
            #endregion

            //Girilen Depo'yu oku
            if (this.mvStoreItem != null)
            {
                // Resolves the typed store name to its ID. ExecuteScalar returns null when no
                // Stores row has that name, which is treated as an unknown store. If several
                // stores share a name, the first row returned is used.
                SqlCeCommand _command2 = new SqlCeCommand();
                _command2.Connection = frmMain.DBConnection;
                _command2.CommandText = "SELECT ID FROM Stores WHERE Name = ?";
                _command2.Parameters.Add("@Name", SqlDbType.NVarChar, 100, "Name");
                _command2.Parameters["@Name"].Value = this.mvStoreItem.Text;
                object sID = _command2.ExecuteScalar();
                if (sID != null)
                    this.SelectedStoreID = Convert.ToInt32(sID);
                else
                {
                    _result = false;
                    MessageBox.Show("Girilen Depo Mevcut Değil!");
                    this.mvStoreItem.SetFocus();
                }
                _command2.Dispose();
            }
            else // bu operasyonlarla ilişkili deposu yoksa bile _SelectedStoreID'yi doldurmalıyız, kayıt ederken hatalara neden olabilir
            {
                // SelectedStoreID is therefore set on both branches whenever a store name was
                // found or no store item exists.
                this.SelectedStoreID = this.DefaultStoreID; // Geçerli typelarla ilişkili depo yok, bu sebepten _DefaultStore değerini ata
            }


            //Master Datasetteki Degisiklikleri Yap
            MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["DocumentNo"] = MasterView.Items["DocumentNo"].Text;

            // By this point the typed document number has already been copied into the active
            // Operations row, even if an earlier check failed.
            if (_result)
            {
                //Ödeme Planı Seçme Zorunluluğunu kontrol et
                if (Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbForcePRPlan", "False")))
                    if (MasterView.Items["PRPlanName"] != null)
                        if (Convert.ToInt32(MasterView.Items["PRPlanName"].Value) == -1)
                        {
                            _result = false;
                            MessageBox.Show("Ödeme Planını Boş Geçemezsiniz!");
                            MasterView.Items["PRPlanName"].SetFocus();
                        }
            }

            if (_result)
            {
                // Looks for another operation of the same type that already uses this document
                // number.
                SqlCeCommand _command1 = new SqlCeCommand();
                _command1.Connection = frmMain.DBConnection;
                _command1.CommandText = "SELECT ID FROM Operations WHERE (OperationType = ?) AND (DocumentNo = ?)";
                _command1.Parameters.Add("@OperationType", SqlDbType.Int, 4, "OperationType");
                _command1.Parameters.Add("@DocumentNo", SqlDbType.NVarChar, 15, "DocumentNo");
                _command1.Parameters["@OperationType"].Value = OpType;
                _command1.Parameters["@DocumentNo"].Value = MasterView.Items["DocumentNo"].Text;
                // ExecuteScalar returns null when nothing matches, and Convert.ToInt32(null) gives
                // 0, so 0 means the number is free. A match equal to prnOperationID is the
                // operation being edited and is allowed. For example, editing operation 42 and
                // finding 42 passes, while finding 57 fails.
                int result = Convert.ToInt32(_command1.ExecuteScalar());
                if (result != 0 && (this.prnOperationID != result))
                {
                    _result = false;
                    MessageBox.Show("Girilen Fiş Numarası Mevcut!");
                    MasterView.Items["DocumentNo"].SetFocus();
                }
            }

            //Operation Bazında Satır Özelleştirme işlemleri yapılacak
            if (_result)
            {
                // Applies rules and screen changes that depend on the operation type. Types
                // without a case pass through unchanged.
                switch (OpType)
                {
                    case OperationType.opStockInventory:
                        // Stock inventory repeats the empty-number check inside its own branch.
                        if (MasterView.Items["DocumentNo"].Text == "")
                        {
                            _result = false;
                            MessageBox.Show("Fiş No Alanını Boş Geçemezsiniz!");
                            MasterView.Items["DocumentNo"].SetFocus();
                        }
                        // When lines exist, the first detail row decides the IsControlled combo: a
                        // ProductID or BarcodeID above -1 selects index 0, otherwise index 1. The
                        // switch below then acts on the resulting text.
                        if (_result)
                        {
                            // Mevcut veriye göre kontrollülük durumunu göster
                            if (MasterDS.Tables["Details"].Rows.Count > 0)
                                if ((Convert.ToInt32(MasterDS.Tables["Details"].Rows[0]["ProductID"]) > -1) || (Convert.ToInt32(MasterDS.Tables["Details"].Rows[0]["BarcodeID"]) > -1))
                                    ((ItemComboBox)MasterView.Items["IsControlled"]).SelectedIndex = 0;
                                else
                                    ((ItemComboBox)MasterView.Items["IsControlled"]).SelectedIndex = 1;

                            // Only the two exact texts are handled; any other text leaves the
                            // layout as it is.
                            switch (MasterView.Items["IsControlled"].Text)
                            {
                                case "Kontrollü": // Kontrollü sayım (eski hali)
                                    // Restores the search layout with field and criteria labels.
                                    // The text box starts 2 px right of the criteria label and
                                    // ends 1 px before the find button.
                                    lbProductSearchField.Visible = true;
                                    lbProductSearchCriteria.Visible = true;
                                    lbProductFind.Text = "Ara";
                                    tbProductSearchText.Left = this.lbProductSearchCriteria.Left + this.lbProductSearchCriteria.Width + 2;
                                    tbProductSearchText.Width = lbProductFind.Left - tbProductSearchText.Left - 1;
                                    break;
                                case "Kontrolsüz": // Kontrolsüz sayım (yeni hali)
                                    // Rebuilding removes header cells until only two remain, so
                                    // this guard stops a second click from removing cells again.
                                    if (this.DetailsList.Templates["Header"].CellTemplates.Count > 2)
                                    {
                                        // Şablonu Kontrolsüz Sayıma Göre Uyarla
                                        System.Drawing.Rectangle _rect1 = new Rectangle(DetailsList.Templates["Header"].CellTemplates[0].Bounds.X, DetailsList.Templates["Header"].CellTemplates[0].Bounds.Y, 120, 20);

                                        // The first column is 120 px wide at the original first
                                        // header cell's position, and the second starts right
                                        // after it. For example, X=0 gives a second rectangle at
                                        // X=120, 80 px wide, both 20 px high.
                                        System.Drawing.Rectangle _rect2 = new Rectangle(_rect1.X + _rect1.Width, _rect1.Y, 80, 20);


                                        // Header
                                        DetailsList.Templates["Header"].CellTemplates[0].CellSource.ConstantData = "Barkod"; // Kodu
                                        // The header captions become barcode and quantity. The
                                        // three RemoveAt(2) calls remove the cells that sat at
                                        // indexes 2, 3 and 4, because each removal shifts the
                                        // later cells down.
                                        DetailsList.Templates["Header"].CellTemplates[1].CellSource.ConstantData = "Miktar"; // Adı
                                        DetailsList.Templates["Header"].CellTemplates[0].Bounds = _rect1;
                                        DetailsList.Templates["Header"].CellTemplates[1].Bounds = _rect2;
                                        DetailsList.Templates["Header"].CellTemplates.RemoveAt(2);// Olması Gereken Miktar
                                        DetailsList.Templates["Header"].CellTemplates.RemoveAt(2);// Diff
                                        DetailsList.Templates["Header"].CellTemplates.RemoveAt(2);// % Diff

                                        // Selected Row
                                        DetailsList.Templates["Selected"].CellTemplates[0].CellSource.ColumnName = "SpecialArea1";
                                        // The selected-row template's first cell now shows
                                        // SpecialArea1 in the same 120/80 px layout as the header.
                                        DetailsList.Templates["Selected"].CellTemplates[0].Bounds = _rect1;
                                        DetailsList.Templates["Selected"].CellTemplates[1].Bounds = _rect2;
                                        // In this template removal starts at index 3, so the cell
                                        // at index 2 stays and the cells originally at 3, 4 and 5
                                        // are removed.
                                        DetailsList.Templates["Selected"].CellTemplates.RemoveAt(3);//  Olması Gereken Miktar
                                        DetailsList.Templates["Selected"].CellTemplates.RemoveAt(3);//  Diff
                                        DetailsList.Templates["Selected"].CellTemplates.RemoveAt(3);//  % Diff

                                        // UnSelected Row
                                        DetailsList.Templates["UnSelected"].CellTemplates[0].CellSource.ColumnName = "SpecialArea1";
                                        // The unselected-row template gets the same bindings and
                                        // bounds as the selected one, but loses its cells at
                                        // original indexes 2, 3 and 4, like the header.
                                        DetailsList.Templates["UnSelected"].CellTemplates[0].Bounds = _rect1;
                                        DetailsList.Templates["UnSelected"].CellTemplates[1].Bounds = _rect2;
                                        DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(2); // Olması Gereken Miktar
                                        DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(2); // Diff
                                        DetailsList.Templates["UnSelected"].CellTemplates.RemoveAt(2); // % Diff

                                        // Other Controls
                                        lbProductSearchField.Visible = false;
                                        lbProductSearchCriteria.Visible = false;
                                        lbProductFind.Text = "Ekle";
                                        // With both labels hidden, the text box moves left to the
                                        // field label's position and stretches to 1 px before the
                                        // find button, now captioned "Ekle".
                                        tbProductSearchText.Left = lbProductSearchField.Left;
                                        tbProductSearchText.Width = lbProductFind.Left - tbProductSearchText.Left - 1;
                                    }
                                    break;
                            }
                        }
                        break;

                    // Both order types need a customer and a document number. Focus goes to the
                    // customer field even when only the number is missing.
                    case OperationType.opPurchaseOrder:
                    case OperationType.opSalesOrder:
                        if ((MasterView.Items["CustomerName"].Text == "") || (MasterView.Items["DocumentNo"].Text == ""))
                        {
                            _result = false;
                            MessageBox.Show("Cari ve Fiş No Alanlarını Boş Geçemezsiniz!");
                            MasterView.Items["CustomerName"].SetFocus();
                        }
                        break;

                    case OperationType.opStoreTransfer:
                        // A value of -1 in either store combo means no store was chosen. Both the
                        // in and out stores are required.
                        if ((Convert.ToInt32(MasterView.Items["StoreInName"].Value) == -1) || (Convert.ToInt32(MasterView.Items["StoreOutName"].Value) == -1))
                        {
                            _result = false;
                            MessageBox.Show("Giriş ve Çıkış Depo Alanlarını Boş Geçemezsiniz!");
                        }
                        break;

                    case OperationType.opPurchaseInvoice:
                    case OperationType.opSalesInvoice:
                    case OperationType.opPurchaseInvoiceReturn:
                    case OperationType.opSalesInvoiceReturn:
                    case OperationType.opRetailInvoice:
                    case OperationType.opArrestedSalesInvoice:
                    case OperationType.opArrestedPurchaseInvoice:
                        // The VAT state is saved before the customer check, so it is remembered
                        // even when this step fails.
                        AppSettings.WriteSettingValue("Invoice", "LastVatStatus", MasterView.Items["VATState"].Value.ToString());
                        if (MasterView.Items["CustomerName"].Text == "")
                        {
                            _result = false;
                            MessageBox.Show("Bir Cari Seçmelisiniz!");
                        }
                        DateTime _date1 = Convert.ToDateTime(MasterView.Items["CreationDate"].Value);
                        DateTime _date2 = Convert.ToDateTime(MasterView.Items["ShippingDate"].Value);
                        break;

                    case OperationType.opShippingSell:
                    case OperationType.opShippingBuy:
                        // Each combo value stays -1 when the combo has no value. A route or a
                        // customer is required, and the address is optional.
                        int intRoute = -1;
                        int intCustomer = -1;
                        int intAdress = -1;
                        if (((ItemComboBox)(MasterView.Items["Route"])).Value != null)
                            intRoute = Convert.ToInt32(((ItemComboBox)(MasterView.Items["Route"])).Value);
                        if (((ItemComboBox)(MasterView.Items["Customer"])).Value != null)
                            intCustomer = Convert.ToInt32(((ItemComboBox)(MasterView.Items["Customer"])).Value);
                        if (((ItemComboBox)(MasterView.Items["Address"])).Value != null)
                            intAdress = Convert.ToInt32(((ItemComboBox)(MasterView.Items["Address"])).Value);
                        if (intRoute == -1 && intCustomer == -1)
                        {
                            _result = false;
                            MessageBox.Show("Rota yada Cari Seçmelisiniz!");
                        }
                        if (_result)
                        {
                            // Orders are loaded only into an empty Details table, so going back to
                            // the master panel and returning does not add them twice.
                            if (MasterDS.Tables["Details"].Rows.Count == 0)
                            {
                                if ((intRoute != -1) || (intCustomer != -1))
                                {


                                    // Shows a wait cursor while the order query runs. It is reset
                                    // to the default only at the end of this block.
                                    Cursor.Current = Cursors.WaitCursor;

                                    ItemComboBox _ICB = (ItemComboBox)MasterView.Items["Address"];
                                    SqlCeCommand _command1 = new SqlCeCommand();
                                    _command1.Connection = frmMain.DBConnection;

                                    // Joins order lines to their order header and product. The
                                    // WHERE, type, address and ORDER BY parts are appended below
                                    // in that fixed order.
                                    _command1.CommandText = "SELECT D.*, M.FISNO, M.FISTAR, P.Name, P.Code, M.CARIADI, M.KDVDAHIL FROM SHOrderDetail D LEFT JOIN SHOrder M ON D.FISID = M.ID LEFT JOIN Products P ON P.ID = D.KARTID ";

                                    // Shipping counts as route-based only when a route is chosen
                                    // without a customer. When both are chosen, the customer
                                    // filter wins.
                                    this.isShipWithRoute = (intRoute > -1) && (intCustomer == -1);
                                    if ((intRoute > -1) && (intCustomer == -1))
                                        _command1.CommandText += "WHERE (M.CARIID IN (SELECT Routes.CustomerID From Routes Where Routes.RouteID = ?) )";
                                    else if (intCustomer > -1)
                                        _command1.CommandText += "WHERE (M.CARIID = ?)";
                                    // A single positional parameter serves both the route and the
                                    // customer filter. SqlCe binds "?" placeholders in the order
                                    // parameters are added, so it must come before ADRESKODU.
                                    _command1.Parameters.Add("ID", SqlDbType.Int, 4);
                                    // The order type filter (M.TIP) depends on whether this is a
                                    // buy or a sell shipment.
                                    if (OpType == OperationType.opShippingBuy)
                                        _command1.CommandText += " AND M.TIP = 10";
                                    else
                                        _command1.CommandText += " AND M.TIP = 20";

                                    // The parameter gets the route ID in the route-only case,
                                    // otherwise the customer ID.
                                    if (intRoute > -1 && intCustomer == -1)
                                        _command1.Parameters["ID"].Value = intRoute;
                                    else
                                    {
                                        if (intCustomer > -1)
                                            _command1.Parameters["ID"].Value = intCustomer;
                                        if (OpType == OperationType.opShippingSell)
                                        {
                                            // The address filter applies only to sell shipments
                                            // filtered by customer. An empty address text matches
                                            // orders whose ADRESKODU is NULL or empty, and any
                                            // other text must match exactly.
                                            if (_ICB.Text == "")
                                            {
                                                _command1.CommandText += " AND ((M.ADRESKODU IS NULL) OR (M.ADRESKODU = ''))";
                                            }
                                            else
                                            {
                                                _command1.CommandText += " AND (M.ADRESKODU=?)";
                                                _command1.Parameters.Add("ADRESKODU", SqlDbType.NVarChar, 20);
                                                _command1.Parameters["ADRESKODU"].Value = _ICB.Text;
                                            }
                                        }
                                    }
                                    // Sorting by D.ID keeps the lines in the order they were
                                    // stored.
                                    _command1.CommandText += " ORDER BY D.ID";

                                    SqlCeDataAdapter _DA = new SqlCeDataAdapter();
                                    _DA.SelectCommand = _command1;

                                    DataTable _dt = new DataTable();
                                    // Fill opens the data itself, so the loaded rows live in _dt
                                    // until AddOrdersToDetail has consumed them.
                                    _DA.Fill(_dt);
                                    Boolean KDV = false;
                                    Boolean NoKDV = false;
                                    // Records whether the loaded orders include VAT-inclusive
                                    // rows, VAT-exclusive rows, or both.
                                    foreach (DataRow dr in _dt.Rows)
                                    {
                                        if (Convert.ToBoolean(dr["KDVDAHIL"]))
                                            KDV = true;
                                        if (!Convert.ToBoolean(dr["KDVDAHIL"]))
                                            NoKDV = true;
                                    }

                                    // Mixed orders cannot ship together, so the user picks a side:
                                    // Yes keeps the VAT-inclusive ones and No the others. With no
                                    // rows both flags stay false, and KDV stays false.
                                    if (KDV == true && NoKDV == true)
                                    {
                                        MessageBox.Show("KDV dahil ve hariç siparişler aynı anda sevk edilemez!");
                                        DialogResult dlgResult1 = MessageBox.Show("KDV dahil olanlar için (Yes), hariç olanlar için (No) tıklayınız!", "Seçim", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                                        if (dlgResult1 == DialogResult.Yes)
                                            KDV = true;
                                        else
                                            KDV = false;
                                    }
                                    // AddOrdersToDetail receives the loaded rows and the chosen
                                    // VAT flag. The header's VatState is then set to 1 or 0 to
                                    // match that choice.
                                    AddOrdersToDetail(_dt, KDV);
                                    if (KDV)
                                        this.MasterView.CurrentRow["VatState"] = 1;
                                    else
                                        this.MasterView.CurrentRow["VatState"] = 0;
                                    // The temporary table, command and adapter are released only
                                    // after the rows have been handed over.
                                    _dt.Clear();
                                    _dt.Dispose();
                                    _command1.Dispose();
                                    _DA.Dispose();

                                    Cursor.Current = Cursors.Default;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            //Tüm Her türlü kontrol işlemlerini yap
            if (_result)
            {
                // Commits any pending edit on the bound master row before the panel switch, so the
                // row holds the values typed on the master panel.
                CurrencyManager _currencyManager1 = (CurrencyManager)BindingContext[MasterList.DataSource];
                _currencyManager1.EndCurrentEdit();

                #region Firmaların Yazacağı Yardımcı Kodlar Buraya Yazılacak...
                // Sipariş İşlemlerinin Seçimini Tekrarsız Yap
                if (OpType == OperationType.opPurchaseOrder) MasterDS.Tables["Operations"].Rows[MasterList.ActiveRowIndex]["CustomerName"] = MasterView.Items["CustomerName"].Text;
                #endregion

                // Hides the master panel and brings the detail panel to the front. For stock,
                // store transfer and shipping types the detail next button is captioned "Sakla".
                plMaster.Visible = false;
                plDetail.Visible = true;
                plDetail.BringToFront();
                if (
                    OpType == OperationType.opStockInventory
                    || OpType == OperationType.opStockIn
                    || OpType == OperationType.opStockOut
                    || OpType == OperationType.opStockAccept
                    || OpType == OperationType.opStockReturn
                    || OpType == OperationType.opStoreTransfer
                    || OpType == OperationType.opShippingSell
                    || OpType == OperationType.opShippingBuy)
                    lbDetailNext.Text = "Sakla";
                // Focus goes to the product search box so scanning or typing can start at once.
                tbProductSearchText.Focus();
            }

            //Revenu durumuna göre revenu oranını ayarlıyoruz
            ArrestRevenueRate = 1;
            // ArrestRevenueRate is reset to 1 on every call and changes only for arrested
            // operations with an arrest chosen (ID above -1).
            if (isArrested)
            {
                int _arrestID = Convert.ToInt32(((ItemComboBox)MasterView.Items["Arrest"]).Value);
                if (_arrestID > -1)
                {
                    SqlCeCommand _command1 = new SqlCeCommand();
                    _command1.Connection = frmMain.DBConnection;
                    _command1.CommandText = "SELECT Divisor, RevenueRate FROM Arrests WHERE ID = ?";
                    _command1.Parameters.Add("@ID", SqlDbType.Int, 4);
                    _command1.Parameters["@ID"].Value = _arrestID;
                    SqlCeDataReader _reader = _command1.ExecuteReader();
                    while (_reader.Read())
                    {
                        // The rate is RevenueRate divided by Divisor, both read as bytes. For
                        // example, RevenueRate 3 and Divisor 10 give 0.3. With no matching row the
                        // rate stays 1, and with several rows the last one wins.
                        ArrestRevenueRate = Convert.ToDouble(_reader.GetByte(1)) / Convert.ToDouble(_reader.GetByte(0));
                    }
                    _reader.Close();
                    _command1.Dispose();
                    _reader.Dispose();
                }
            }

            //Satır sayısını göster
            this.RefreshLineCountDisplay();
        }

        /// <summary>
        /// Each click moves the product search field label to the next of eight captions and wraps
        /// from "Fiş.Adı" back to "Barkodu". A caption outside this list is left unchanged. The
        /// caption is saved to settings when the form closes.
        /// </summary>
        private void lbSearchField_Click(object sender, EventArgs e)
        {
            switch (lbProductSearchField.Text)
            {
                case "Barkodu":
                    lbProductSearchField.Text = "Seri No";
                    break;
                case "Seri No":
                    lbProductSearchField.Text = "Kodu";
                    break;
                case "Kodu":
                    lbProductSearchField.Text = "Adı";
                    break;
                case "Adı":
                    lbProductSearchField.Text = "Miktarı";
                    break;
                case "Miktarı":
                    lbProductSearchField.Text = "TakipNo";
                    break;
                case "TakipNo":
                    lbProductSearchField.Text = "Fiş.Kodu";
                    break;
                case "Fiş.Kodu":
                    lbProductSearchField.Text = "Fiş.Adı";
                    break;
                case "Fiş.Adı":
                    lbProductSearchField.Text = "Barkodu";
                    break;
            }
        }

        /// <summary>
        /// Each click moves the product search criterion through six captions, wrapping from
        /// "Küçüktür" back to "Eşittir". A caption outside this list is left unchanged.
        /// </summary>
        private void lbSearchCriteria_Click(object sender, EventArgs e)
        {
            switch (lbProductSearchCriteria.Text)
            {
                case "Eşittir":
                    lbProductSearchCriteria.Text = "Başında";
                    break;
                case "Başında":
                    lbProductSearchCriteria.Text = "İçinde";
                    break;
                case "İçinde":
                    lbProductSearchCriteria.Text = "Sonunda";
                    break;
                case "Sonunda":
                    lbProductSearchCriteria.Text = "Büyüktür";
                    break;
                case "Büyüktür":
                    lbProductSearchCriteria.Text = "Küçüktür";
                    break;
                case "Küçüktür":
                    lbProductSearchCriteria.Text = "Eşittir";
                    break;
            }
        }

        /// <summary>
        /// Unless forcedClose is set, unsaved changes need confirmation, and answering No cancels
        /// the close through e.Cancel. After confirmation the method saves the user's choices,
        /// clears the dataset, disposes the adapters' commands and writes the currency list.
        /// </summary>
        private void frmProductOperation_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            #region Yapılan Değişiklikleri Uyarı Ver
            bool _result = true;
            if (!this.forcedClose)
                if (OperationOrDetailsHasChanges())
                {
                    DialogResult _dr = MessageBox.Show("Yaptığınız Değişiklikler İptal Edilecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
                    // Only this prompt can turn _result false. Without changes, or on a forced
                    // close, the close always goes ahead.
                    _result = _dr == DialogResult.Yes ? true : false;
                }
            #endregion

            if (_result)
            {
                // Set before any cleanup, so the flag is already true while the rest of this
                // method clears data.
                this.FormClosing = true;
                #region Yukarıdan aşağıya doğru seçilen alanlar
                if (OpType == OperationType.opArrestedPurchaseInvoice || OpType == OperationType.opArrestedSalesInvoice)
                {
                    // Remembers the chosen arrest for arrested invoice types under
                    // SaveValues/ArrestID.
                    AppSettings.WriteSettingValue("SaveValues", "ArrestID", Convert.ToString(((ItemComboBox)MasterView.Items["Arrest"]).Value));
                }
                #endregion

                AppSettings.WriteSettingValue("Search", "OperationlbCustomerSearchField", lbCustomerSearchField.Text);
                AppSettings.WriteSettingValue("Search", "OperationlbCustomerSearchCriteria", lbCustomerSearchCriteria.Text);
                AppSettings.WriteSettingValue("Search", "OperationlbProductSearchField", lbProductSearchField.Text);
                AppSettings.WriteSettingValue("Search", "OperationlbProductSearchCriteria", lbProductSearchCriteria.Text);
                // Stores the printer combo's selected index next to the four search label captions
                // saved above.
                AppSettings.WriteSettingValue("Search", "OperationLSPI", Convert.ToString(((ItemComboBox)dvPrint.Items["cbPrinterSelection"]).SelectedIndex));

                switch (OpType)
                {
                    case OperationType.opPurchaseOrder:
                    case OperationType.opSalesOrder:
                    case OperationType.opPurchaseInvoice:
                    case OperationType.opSalesInvoice:
                    case OperationType.opPurchaseInvoiceReturn:
                    case OperationType.opSalesInvoiceReturn:
                    case OperationType.opRetailInvoice:
                    case OperationType.opPurchaseWayBill:
                    case OperationType.opSalesWayBill:
                    case OperationType.opPurchaseWayBillReturn:
                    case OperationType.opSalesWayBillReturn:
                    case OperationType.opArrestedSalesInvoice:
                    case OperationType.opArrestedPurchaseInvoice:
                        // Convert.ToString on the enum gives its name, so each type gets its own
                        // key, for example "VATStateopSalesInvoice". The value is the combo's
                        // index, not its value.
                        AppSettings.WriteSettingValue("Latest", "VATState" + Convert.ToString(OpType), Convert.ToString(((ItemComboBox)MasterView.Items["VATState"]).SelectedIndex));
                        break;
                    case OperationType.opShippingBuy:
                        // Shipping types remember the chosen document type value, with separate
                        // keys for buy and sell.
                        AppSettings.WriteSettingValue("SaveValues", "ShippingBuyType", Convert.ToString(((ItemComboBox)MasterView.Items["DocumentType"]).Value));
                        break;
                    case OperationType.opShippingSell:
                        AppSettings.WriteSettingValue("SaveValues", "ShippingSellType", Convert.ToString(((ItemComboBox)MasterView.Items["DocumentType"]).Value));
                        break;
                }

                // Clears the dataset before the adapters' commands are disposed below.
                this.MasterDS.Clear();

                // Each of the four commands is disposed only when it is set, for the master,
                // details and operations adapters alike.
                if (MasterDA.SelectCommand != null)
                    MasterDA.SelectCommand.Dispose();
                if (MasterDA.InsertCommand != null)
                    MasterDA.InsertCommand.Dispose();
                if (MasterDA.UpdateCommand != null)
                    MasterDA.UpdateCommand.Dispose();
                if (MasterDA.DeleteCommand != null)
                    MasterDA.DeleteCommand.Dispose();

                if (DetailsDA.SelectCommand != null)
                    DetailsDA.SelectCommand.Dispose();
                if (DetailsDA.InsertCommand != null)
                    DetailsDA.InsertCommand.Dispose();
                if (DetailsDA.UpdateCommand != null)
                    DetailsDA.UpdateCommand.Dispose();
                if (DetailsDA.DeleteCommand != null)
                    DetailsDA.DeleteCommand.Dispose();

                if (OperationsDA.SelectCommand != null)
                    OperationsDA.SelectCommand.Dispose();
                if (OperationsDA.InsertCommand != null)
                    OperationsDA.InsertCommand.Dispose();
                if (OperationsDA.UpdateCommand != null)
                    OperationsDA.UpdateCommand.Dispose();
                if (OperationsDA.DeleteCommand != null)
                    OperationsDA.DeleteCommand.Dispose();

                // Writes the currency list to Currencies.txt under the application path when the
                // form closes.
                CurrencyList.SaveToFile(frmMain.ApplicationPath + "Currencies.txt");

            }
            else
                e.Cancel = true;

        }

        /// <summary>
        /// Returns the chosen unit's 1-based sequence number and three factors that convert between
        /// the product's first three units relative to that unit. The unit must exist for the
        /// product, because the first query's result is cast directly to byte.
        /// </summary>
        private void CalculateMultiplierValues(int ProductID, int UnitID, out byte UnitSequenceNo, out double outMultiplier1, out double outMultiplier2, out double outMultiplier3)
        {
            double _multiplier1 = 1, _multiplier2 = 1, _multiplier3 = 1;
            UnitSequenceNo = 0;
            outMultiplier1 = 1;
            outMultiplier2 = 1;
            outMultiplier3 = 1;

            SqlCeCommand _command1 = new SqlCeCommand();
            _command1.Connection = frmMain.DBConnection;
            _command1.CommandText = "SELECT Units.SequenceNo FROM Units WHERE (ProductID = ?) AND (UnitID = ?)";
            _command1.Parameters.Add("@ProductID", SqlDbType.Int, 4);
            _command1.Parameters.Add("@UnitID", SqlDbType.Int, 4);
            _command1.Parameters["@ProductID"].Value = ProductID;
            _command1.Parameters["@UnitID"].Value = UnitID;
            UnitSequenceNo = (byte)_command1.ExecuteScalar();
            // SequenceNo is stored 0-based, and the switch below expects 1, 2 or 3. Any other
            // result leaves all three factors at 1.
            UnitSequenceNo += 1;
            _command1.Parameters.Clear();
            // Reuses the same command for the second query, which is why the parameters are
            // cleared first.
            _command1.CommandText = "SELECT Units.SequenceNo, Units.Multiplier FROM Units WHERE (ProductID = ?)";
            _command1.Parameters.Add("@ProductID", SqlDbType.Int, 4);
            _command1.Parameters["@ProductID"].Value = ProductID;
            SqlCeDataReader _reader = _command1.ExecuteReader();
            while (_reader.Read())
            {
                // Only sequences 0, 1 and 2 are used. A missing unit leaves its multiplier at 1,
                // and other sequences are ignored.
                byte b = _reader.GetByte(0);
                switch (b)
                {
                    case 0:
                        _multiplier1 = _reader.GetDouble(1);
                        break;
                    case 1:
                        _multiplier2 = _reader.GetDouble(1);
                        break;
                    case 2:
                        _multiplier3 = _reader.GetDouble(1);
                        break;
                }
            }
            _reader.Close();
            _reader.Dispose();
            // Example with multipliers 1, 12 and 144 and the second unit chosen (UnitSequenceNo
            // 2): out1=12, out2=1, out3=myRound(12/144, 3). Any division is skipped when its
            // divisor is not above 0, and that factor stays 1.
            switch (UnitSequenceNo)
            {
                // For the first unit the factors are reciprocals. out1 is fixed at 1 no matter
                // what the sequence-0 multiplier was.
                case 1:
                    outMultiplier1 = 1;
                    if (_multiplier2 > 0)
                        outMultiplier2 = myRound(1 / _multiplier2, 3);
                    if (_multiplier3 > 0)
                        outMultiplier3 = myRound(1 / _multiplier3, 3);
                    break;
                case 2:
                    outMultiplier1 = _multiplier2;
                    outMultiplier2 = 1;
                    if (_multiplier3 > 0)
                        outMultiplier3 = myRound(_multiplier2 / _multiplier3, 3);
                    break;
                case 3:
                    // For the third unit out1 is its own multiplier and out2 is the ratio of the
                    // third multiplier to the second.
                    outMultiplier1 = _multiplier3;
                    if (_multiplier2 > 0)
                        outMultiplier2 = myRound(_multiplier3 / _multiplier2, 3);
                    outMultiplier3 = 1;
                    break;
            }
            _command1.Dispose();
        }

        /// <summary>
        /// Returns 1 for the local currency. Otherwise it returns the rate stored under the
        /// currency ID's string key, or 1 when CurrencyList has no such key. The stored text is
        /// parsed with the current culture.
        /// </summary>
        private double GetCurrency(int CurrencyID)
        {
            double _currency = 1;
            if (CurrencyID != frmMain.LocalCurrencyID)
            {
                string _currencyKey = Convert.ToString(CurrencyID);
                int _currencyItem = CurrencyList.IndexOfName(_currencyKey);
                // The value is read before the index check, but it is used only when the key was
                // found.
                string _currencyValue = CurrencyList.Values(_currencyKey);
                if (_currencyItem > -1)
                    _currency = Convert.ToDouble(_currencyValue);
            }
            return _currency;
        }

        /// <summary>
        /// Scrolls to and selects the first detail row with the given ProductID. When no row
        /// matches, nothing changes.
        /// </summary>
        private void makeRowVisible(int productID)
        {
            foreach (Resco.Controls.AdvancedList.Row _dr in DetailsList.DataRows)
            {
                if (Convert.ToInt32(_dr["ProductID"]) == productID)
                {
                    DetailsList.EnsureVisible(_dr);
                    _dr.Selected = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Finds the next row whose column contains the text, ignoring case, and starts after the
        /// last hit so repeated calls step through the matches. It wraps after the last row and
        /// does nothing on an empty list.
        /// </summary>
        private void makeRowVisibleByCodeName(string columnName, string searchText)
        {
            if (DetailsList.DataRows.Count > 0)
            {
                // For example, with 5 rows and a last hit at 1, the search starts at 2. After a
                // hit on the last row (4), it starts again at 0.
                int _starterIndex = lastSearchStartIndex + 1;
                if (lastSearchStartIndex == DetailsList.DataRows.Count - 1)
                    _starterIndex = 0;
                for (int _i = _starterIndex; _i < DetailsList.DataRows.Count; _i++)
                {
                    Resco.Controls.AdvancedList.Row _dr = DetailsList.DataRows[_i];
                    if (Convert.ToString(_dr[columnName]).ToLower().IndexOf(searchText.ToLower()) > -1)
                    {
                        DetailsList.EnsureVisible(_dr);
                        _dr.Selected = true;
                        DetailsList.ActiveRowIndex = _i;
                        lastSearchStartIndex = _i;
                        return;
                    }
                }
                //Not Found on Second Search
                lastSearchStartIndex = -1;
                // When nothing is found, the position is reset to -1. If the scan did not start at
                // 0, one more pass runs from the top. That pass starts at 0, so it cannot recurse
                // again. Example: last hit at 2 with no match in rows 3 and 4 leads to a full pass
                // over rows 0 to 4.
                if (_starterIndex > 0)
                    makeRowVisibleByCodeName(columnName, searchText);
            }
        }
    }
}
