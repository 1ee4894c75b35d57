/*
 * Runs the web-synchronize job that SyncType selects, on the UI thread over the shared
 * frmMain.DBConnection. The button first locks the form and shows the status panel. Then it does
 * one of five things: starts an asynchronous download of a database file, resets local data after
 * confirmation, copies open orders from the server tables into SHOrder and SHOrderDetail, rebuilds
 * the terminal, or sends local documents to each checked company. Progress goes to lbStatus
 * through AddToStatus, and ExecuteDataSet returns server rows under the table names it is given.
 * The rebuild and send jobs first poll the web service for a version for up to 15 seconds, and
 * that version must match frmMain.WSVersion. Sending is two-pass: each chosen section is sent for
 * every company, and then each sent section is called again with its final argument true.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Net;
using System.IO;
using System.Xml.Serialization;
using System.ServiceModel;
using Customers;
using NorteBex;
using frmMain = Customers.frmMain;

namespace Sync
{
	public partial class frmSync : System.Windows.Forms.Form
	{
		private void btnSynchronizeFromWeb_Click(object sender, EventArgs e)
		{
			// OperationCancelled is read only by the connection poll loop further down. It has to
			// be cleared at the start of every run, or a cancel left over from an earlier run
			// would end that loop at once.
			OperationCancelled = false;
			// The action buttons and both option panels are disabled before any work starts, so
			// the user cannot start a second job while this one runs. The Refresh calls repaint
			// each panel right away, because the work below keeps the message loop busy.
			btnSynchronizeFromWeb.Enabled = false;
			btnSynchronizeFromFile.Enabled = false;
			btnExit.Enabled = false;
			plSynchronizeTerminal.Enabled = false;
			plSynchronizeTerminal.Refresh();
			plSynchronizeServer.Enabled = false;
			plSynchronizeServer.Refresh();
			lbHeader.Text = "Web'den Veri Güncelleme";
			btnCloseStatus.Text = "İptal";
			plStatus.Visible = true;
			// Over the job's panel, as the designer orders them; the download panel stays on top.
			if (SyncType != SynchronizationType.stDownloadDB) plStatus.BringToFront();
			plStatus.Refresh();
			lbStatus.Items.Clear();
			// Guard against a SyncType that matches none of the six jobs. In that case only the
			// warning is shown, the button label stays as cancel, and the status panel stays
			// visible with every control still disabled.
			if ((SyncType != SynchronizationType.stLoadOrderSell) && ((SyncType != SynchronizationType.stLoadOrderBuy) && ((SyncType != SynchronizationType.stResetTerminal) && ((SyncType != SynchronizationType.stSynchronizeServer) && ((SyncType != SynchronizationType.stSynchronizeTerminal) && (SyncType != SynchronizationType.stDownloadDB))))))
				MessageBox.Show("En az bir yükleme kriteri seçmelisiniz!");
			else
			{
				// DB Dosyalarını Al ////////////////////////////////////////////////////////////////////////////////////////
				if (SyncType == SynchronizationType.stDownloadDB)
				{
					// Before a download, three counts are taken: operations and current documents
					// that are not yet synchronized, and customers whose RecordState is not 0. For
					// example, counts of 0, 2 and 0 are enough to refuse the download.
					SqlCeCommand Comm = new System.Data.SqlServerCe.SqlCeCommand();
					Comm.Connection = frmMain.DBConnection;
					Comm.CommandText = "SELECT COUNT(*) FROM Operations WHERE Synchronized=0";
					Int32 unsyncedOperations = Convert.ToInt32(Comm.ExecuteScalar());
					Comm.CommandText = "SELECT COUNT(*) FROM CurrentMT WHERE Synchronized=0";
					Int32 unsyncedCurrents = Convert.ToInt32(Comm.ExecuteScalar());
					Comm.CommandText = "SELECT COUNT(*) FROM Customers WHERE (RecordState <> 0)";
					Int32 changedCustomers = Convert.ToInt32(Comm.ExecuteScalar());
					Comm.Dispose();
					if ((unsyncedOperations > 0) || ((unsyncedCurrents > 0) || (changedCustomers > 0)))
						MessageBox.Show("Merkeze aktarılmamış fişler var! Terminali Güncelleyemezsiniz!");
					else
					{
						// dlFolder, extFile and m_req are fields rather than locals. The callback
						// is given no state object, so it can only reach them through the form
						// after this method has returned.
						inputPanel.Enabled = false;
						dlFolder = frmMain.ApplicationPath;
						// Any earlier byte.zip and byte.sdf in the application folder are removed
						// before the new request. The path is built by plain concatenation, so
						// ApplicationPath must already end with a directory separator.
						if (File.Exists(dlFolder + "byte.zip")) File.Delete(dlFolder + "byte.zip");
						if (File.Exists(dlFolder + "byte.sdf")) File.Delete(dlFolder + "byte.sdf");
						lbDownloadStatus.Text = "DB Dosyası Alınıyor...";
						if (cbDownloadCompressed.Checked)
						{
							extFile = ".zip";
							downloadUrl = "http://" + tbDownloadAddr.Text + "/byte.zip?username=" + AppSettings.ReadSettingValue("StartUp", "LastUserName", "");
						}
						else
						{
							extFile = ".sdf";
							downloadUrl = "http://" + tbDownloadAddr.Text + "/byte.sdf?username=" + AppSettings.ReadSettingValue("StartUp", "LastUserName", "");
						}
						try
						{
							// The response is requested asynchronously, so this method carries on
							// and finishes while the download is still pending. Errors that occur
							// after the request has been started show up when the response is
							// ended in ResponseReceived, not in the catch below. The wait cursor
							// set here stays until other code resets it.
							m_req = (HttpWebRequest)System.Net.WebRequest.Create(downloadUrl);
							m_req.BeginGetResponse(new AsyncCallback(ResponseReceived), null);
							btnSynchronizeFromWeb.Enabled = false;
							Cursor.Current = Cursors.WaitCursor;
						}
						catch (System.Net.WebException exc)
						{
							// Only on this failure path is the web button re-enabled and the
							// normal cursor restored.
							btnSynchronizeFromWeb.Enabled = true;
							Cursor.Current = Cursors.Default;
							lbDownloadStatus.Text = "DB Dosyası Alınamadı!";
							// exc.Response is null when no HTTP reply arrived, for example when
							// the host cannot be reached. Then only the status label reports the
							// failure. A 404 gets its own message, and any other status is shown
							// by its enum name, for example "Hata! (InternalServerError)".
							HttpWebResponse response = exc.Response as HttpWebResponse;
							if (response != null)
							{
								if (response.StatusCode == HttpStatusCode.NotFound)
									MessageBox.Show("DB Dosyası Bulunamadı!");
								else
									MessageBox.Show("Hata! (" + response.StatusCode.ToString() + ")");
							}
						}

					}

				}

				// Sıfırlama ///////////////////////////////////////////////////////////////////////////////////////////////
				if (SyncType == SynchronizationType.stResetTerminal)
				{
					// The confirmed flag and the two counts are reused by every reset option
					// below. The options run in a fixed order within one click: stock and current
					// documents first, then customer cards, then stock cards, then re-marking
					// documents as unsent.
					bool confirmed = false;
					SqlCeCommand Comm = new System.Data.SqlServerCe.SqlCeCommand();
					Comm.Connection = frmMain.DBConnection;
					Int32 operationCount = 0, currentCount = 0;
					// Stok Fişleri ve Bakiyeleri Siliniyor
					if (cbResetCustomerStock.Checked)
					{
						// Only documents not yet synchronized are counted here. If any exist, an
						// extra warning with No as the default must be answered Yes before the
						// second confirmation is asked, so unsent data needs two Yes answers and
						// sent data needs one.
						Comm.CommandText = "SELECT COUNT(*) FROM Operations WHERE Synchronized=0";
						operationCount = Convert.ToInt32(Comm.ExecuteScalar());
						Comm.CommandText = "SELECT COUNT(*) FROM CurrentMT WHERE Synchronized=0";
						currentCount = Convert.ToInt32(Comm.ExecuteScalar());
						confirmed = false;
						if ((operationCount > 0) || (currentCount > 0))
						{
							// Gönderilmeyi bekleyen işlemler var
							DialogResult answer = MessageBox.Show("Merkeze aktarılmamış fişler var! Emin misiniz ?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
							confirmed = answer == DialogResult.Yes;
						}
						else
							confirmed = true;
						if (confirmed)
						{
							// Silmek istiyormusunuz?
							DialogResult answer = MessageBox.Show("Silme İşlemini Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
							confirmed = answer == DialogResult.Yes;
						}
						if (confirmed)
						{
							// Operations with their Details, CurrentMT with CurrentDT, the stock
							// in and out totals on Products, and Balances are cleared one
							// statement at a time. No transaction is opened here, so an error
							// partway leaves the statements already run in effect.
							AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Stok Fişleri Siliniyor!");
							Comm.CommandText = "DELETE FROM Operations";
							Comm.ExecuteNonQuery();
							Comm.CommandText = "DELETE FROM Details";
							Comm.ExecuteNonQuery();

							AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Cari Fişler Siliniyor!");
							Comm.CommandText = "DELETE FROM CurrentMT";
							Comm.ExecuteNonQuery();
							Comm.CommandText = "DELETE FROM CurrentDT";
							Comm.ExecuteNonQuery();

							AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Stok Bakiyeleri Siliniyor!");
							Comm.CommandText = "UPDATE Products SET StockIn = 0, StockOut = 0";
							Comm.ExecuteNonQuery();

							AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Cari Bakiyeler Siliniyor!");
							Comm.CommandText = "DELETE FROM Balances";
							Comm.ExecuteNonQuery();
						}
					}
					// Cari Kartlar Siliniyor
					if (cbDeleteCustomers.Checked)
					{
						// Unlike the reset above, this counts every CurrentMT row, synchronized or
						// not, and customer cards are deleted only when none remain. If the stock
						// reset above was also checked and confirmed in the same click, CurrentMT
						// is already empty, so the deletion can go ahead.
						Comm.CommandText = "SELECT COUNT(*) FROM CurrentMT";
						currentCount = Convert.ToInt32(Comm.ExecuteScalar());
						// Emin misiniz ? 
						DialogResult answer = MessageBox.Show("Cari kartlar silinecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						if (answer == DialogResult.Yes)
						{
							if (currentCount > 0)
							{
								// Cari Hareketler Silinmeli
								MessageBox.Show("Önce Cari Hareketler Silinmeli!");
							}
							else
							{
								AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Cari Kartlar Siliniyor!");
								Comm.CommandText = "DELETE FROM Customers";
								Comm.ExecuteNonQuery();
							}
						}
					}
					// Stok Kartlar Siliniyor
					if (cbDeleteStocks.Checked)
					{
						// The same rule applies to stock cards: Products is deleted only when
						// Operations has no rows at all. That condition is met within the same
						// click when the stock reset above has already run.
						Comm.CommandText = "SELECT COUNT(*) FROM Operations";
						operationCount = Convert.ToInt32(Comm.ExecuteScalar());
						// Emin misiniz ? 
						DialogResult answer = MessageBox.Show("Stok kartları silinecektir! Onaylıyormusunuz?", "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						if (answer == DialogResult.Yes)
						{
							if (operationCount > 0)
							{
								// Stok Hareketler Silinmeli
								MessageBox.Show("Önce Stok Hareketleri Silinmeli!");
							}
							else
							{
								AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Stok Kartları Siliniyor!");
								Comm.CommandText = "DELETE FROM Products";
								Comm.ExecuteNonQuery();
							}
						}
					}
					// Son Gönderilmis Tüm Fişler Yeniden Gönderilebilir Yapılıyor
					if (cbUpdateStockDocuments.Checked || cbUpdateCurrentDocuments.Checked)
					{
						// The prompt is built from the checkboxes and the document number box.
						// When both document boxes are checked, "Cari" overwrites "Stok" in the
						// prompt text, yet both updates below still run.
						string message = "";
						if (cbUpdateStockDocuments.Checked) message = "Stok";
						if (cbUpdateCurrentDocuments.Checked) message = "Cari";
						if (tbUpdateDocumentNo.Text == "")
							message = "Tüm " + message + " fişleri yeniden gönderilebilir hale getirilecektir! Onaylıyormusunuz?";
						else
							message = tbUpdateDocumentNo.Text + " Numaralı " + message + " fişi yeniden gönderilebilir hale getirilecektir! Onaylıyormusunuz?";
						DialogResult answer = MessageBox.Show(message, "Onay", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2);
						confirmed = answer == DialogResult.Yes;
						if (confirmed)
						{
							string whereClause = "";
							// A blank number box means no WHERE clause, so every row in the table
							// gets Synchronized = 0. A number such as "A-15" adds one @DocumentNo
							// parameter, which both UPDATE statements share because Comm is the
							// same command object.
							if (tbUpdateDocumentNo.Text != "")
							{
								whereClause = "WHERE DocumentNo = @DocumentNo";
								Comm.Parameters.AddWithValue("@DocumentNo", tbUpdateDocumentNo.Text);
							}
							if (cbUpdateStockDocuments.Checked)
							{
								AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Stok Fişleri Düzenleniyor!");
								Comm.CommandText = "UPDATE Operations SET Synchronized = 0 " + whereClause;
								// ExecuteNonQuery returns the number of rows changed, and that
								// number is logged. For example, 12 matching operations log "12
								// Adet Fiş Düzenlendi!".
								operationCount = Comm.ExecuteNonQuery();
								AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(operationCount) + " Adet Fiş Düzenlendi!");
							}
							if (cbUpdateCurrentDocuments.Checked)
							{
								AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Cari Fişler Düzenleniyor!");
								Comm.CommandText = "UPDATE CurrentMT SET Synchronized = 0 " + whereClause;
								currentCount = Comm.ExecuteNonQuery();
								AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(currentCount) + " Adet Fiş Düzenlendi!");
							}
						}
					}
				}

				// Sipariş Yükleme /////////////////////////////////////////////////////////////////////////////////////////////////////
				if ((SyncType == SynchronizationType.stLoadOrderSell) || (SyncType == SynchronizationType.stLoadOrderBuy))
				{
					// For the order jobs the status panel is always brought to the front and the
					// list is emptied again. DoEvents lets it paint before the long queries block
					// the thread.
					plStatus.Visible = true;
					plStatus.Refresh();
					plStatus.BringToFront();
					lbStatus.Items.Clear();
					Application.DoEvents();
					// The selling job compares the order type F.TIP with 20 and the buying job
					// with 10. Both values go into the SQL text as literals.
					string orderType = "";
					if (SyncType == SynchronizationType.stLoadOrderSell)
					{
						orderType = "20";
					}
					if (SyncType == SynchronizationType.stLoadOrderBuy)
					{
						orderType = "10";
					}
					// With the clear option, every local order header and detail row is removed
					// first. Without it, the downloaded rows are added to whatever SHOrder and
					// SHOrderDetail already hold.
					if (cbClearOrders.Checked)
					{
						AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Mevcutlar Siliniyor...");
						SqlCeCommand clearCommand = new System.Data.SqlServerCe.SqlCeCommand();
						clearCommand.Connection = frmMain.DBConnection;
						clearCommand.CommandText = "DELETE FROM SHOrder";
						clearCommand.ExecuteNonQuery();
						clearCommand.CommandText = "DELETE FROM SHOrderDetail";
						clearCommand.ExecuteNonQuery();
					}

					// tableNames and queries are parallel lists joined by "~", so ExecuteDataSet
					// gets "Orders~OrderDetails" and two queries in the same order. The code below
					// reads the results by those names and expects ID in both tables and MIKTAR in
					// OrderDetails.
					string queries = "";
					string tableNames = "";
					string separator = "~";
					string filter = "";
					// The shipping-order path selects order IDs and order-line IDs from SEVKIYAT
					// rows of the active user only. The route, customer and order-number filters
					// are not built in this path.
					if (cbLoadFromShippingOrder.Checked)
					{
						tableNames = tableNames + "Orders";
						queries = queries + "SELECT DISTINCT SIPARISID ID FROM SEVKIYAT WHERE (USERID=" + Convert.ToString(frmMain.ActiveUserID) + ") ";
						tableNames = tableNames + separator + "OrderDetails";
						queries = queries + separator;
						queries = queries + "SELECT DISTINCT SIPHARID ID, MIKTAR FROM SEVKIYAT WHERE (USERID=" + Convert.ToString(frmMain.ActiveUserID) + ") ";
					}
					else
					{
						// Route Filtresi
						if (cbLoadFromRoute.Checked && (Convert.ToInt32(cbRouteList.SelectedValue) > -1))
						{
							// The route filter is used only when the route option is checked and
							// the selected route ID is above -1. Its ID is written into the SQL
							// text directly.
							filter = " AND (F.CARIID IN ( SELECT ROTA_CARI.CARIID FROM ROTA_CARI WHERE ROTA_CARI.ROTAID = " + cbRouteList.SelectedValue + ")) ";
						}
						// Cari Filtresi
						bool allCustomers = false;
						string customerIds = "";
						// A checked item tagged -1 stands for all customers. The first such item
						// sets allCustomers, and every other checked tag goes into a comma list.
						// For example, checked tags 5 and 9 give "5, 9", and the filter becomes "
						// AND (F.CARIID in (5, 9)) ".
						foreach (ListViewItem customerItem in lvCustomerList.Items)
						{
							if (customerItem.Checked)
							{
								if (!allCustomers && (Convert.ToInt32(customerItem.Tag) == -1))
									allCustomers = true;
								else
								{
									if (customerIds == "")
										customerIds += Convert.ToString(customerItem.Tag);
									else
										customerIds = customerIds + ", " + Convert.ToString(customerItem.Tag);
								}
							}
						}
						// Each filter is assigned, not appended. A customer filter therefore
						// replaces a route filter, choosing all customers sets the filter to
						// empty, and an order-number filter replaces both.
						if (cbLoadFromCustomer.Checked)
						{
							if (allCustomers)
								filter = "";
							else
								filter = " AND (F.CARIID in (" + customerIds + ")) ";
						}
						// Sipariş Numarası Filtresi
						if (cbLoadFromOrder.Checked)
						{
							// Single quotes are doubled so the number stays one SQL literal. For
							// example, O'12 becomes 'O''12'.
							filter = " AND (F.FISNO = '" + edOrderNo.Text.Replace("'", "''") + "') ";
						}
					}
					// The header query keeps order lines where the delivered quantity is below the
					// ordered quantity, TESLIMEDILDI is 0, the order has ONODEMELISIPARIS = 0 and
					// its type matches. Grouping by FISID then gives one ID per order.
					if (!cbLoadFromShippingOrder.Checked)
					{
						tableNames = tableNames + "Orders";
						queries = queries + "SELECT DISTINCT H.FISID ID FROM SIP_HAR H LEFT JOIN SIPARIS F ON (H.FISID = F.ID AND F.ONODEMELISIPARIS=0) " +
							"WHERE (F.TIP = " + orderType + ") AND (TESLIM_ED_MIKTAR<MIKTAR) AND (TESLIMEDILDI=0) " +
							filter +
							"GROUP BY FISID";
						tableNames = tableNames + separator + "OrderDetails";
						queries = queries + separator;
						// The availability variant also needs a STK_AYLIK row for the configured
						// store, with YIL and AY at 0 and MEVCUT above 0. For a line with
						// components, the number of STOK rows owned by its card must equal the
						// number of its open child lines that pass the same stock test. The store
						// ID defaults to -1 when the setting is missing.
						if (cbGetAvailableProducts.Checked)
						{
							string storeId = AppSettings.ReadSettingValue("Configuration", "DefaultStoreID", "-1");
							queries = queries + "SELECT DISTINCT H.ID, MIKTAR FROM SIP_HAR H LEFT JOIN SIPARIS F ON " +
								"(H.FISID = F.ID AND F.ONODEMELISIPARIS=0) " +
								"LEFT JOIN STK_AYLIK ON (STK_AYLIK.KARTID = H.KARTID) AND (STK_AYLIK.YIL = 0) AND (STK_AYLIK.AY = 0) AND (STK_AYLIK.DEPOID = " + storeId + ") " +
								"WHERE (F.TIP = " + orderType + ") AND (H.TESLIM_ED_MIKTAR<H.MIKTAR) AND (H.TESLIMEDILDI=0) " +
								"AND (STK_AYLIK.MEVCUT > 0) " +
								"AND ((Select Count(*) From STOK S1 Where S1.OWNER_STOK_ID = H.KARTID) =  (Select Count(*) From SIP_HAR H2   LEFT JOIN STK_AYLIK SA ON (SA.KARTID = H2.KARTID) AND (SA.YIL = 0) AND (SA.AY = 0) AND (SA.DEPOID = " + storeId + ")   WHERE (H2.OWNER_TREE_ID = H.ID) AND (H2.TESLIM_ED_MIKTAR<H2.MIKTAR) AND (H2.TESLIMEDILDI=0) AND (SA.MEVCUT > 0) )) " + filter;
						}
						else
							queries = queries + "SELECT DISTINCT H.ID, MIKTAR FROM SIP_HAR H LEFT JOIN SIPARIS F ON (H.FISID = F.ID AND F.ONODEMELISIPARIS=0) " +
								"WHERE (F.TIP = " + orderType + ") AND (TESLIM_ED_MIKTAR<MIKTAR) AND (TESLIMEDILDI=0) " +
								filter;
					}
					AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Siparişler Taranıyor...");
					// Both queries run in one call. Lines are copied only when the header query
					// returns at least one order, because details are skipped entirely when Orders
					// is empty.
					DataSet orderData = ExecuteDataSet(tableNames, queries);
					if (orderData.Tables["Orders"].Rows.Count == 0)
						AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Yüklenecek Sipariş Kaydı Bulunamadı!");
					else
					{
						// The command uses positional ? markers. The parameters must therefore be
						// added in exactly the order of the column list, and the count of markers
						// must equal the count of columns.
						SqlCeCommand insertCommand = new System.Data.SqlServerCe.SqlCeCommand();
						insertCommand.Connection = frmMain.DBConnection;
						// SHOrders
						insertCommand.CommandText = "INSERT INTO SHOrder (ID, TIP, FISNO, FISTAR, KDVDAHIL, KDVDAHILISK, CARIID, DOVIZUSETIP, " +
																					"VADESI, OTPLANID, DEPOID, STOKTOPLAM, HIZMETTOPLAM, KALEMISKTOPLAM, KALEMKDVTOPLAM, " +
																					"ISKORAN1, ISKTUTAR1, ISKORAN2, ISKTUTAR2, ARATOPLAM, FISKDVTUTARI, GENELTOPLAM, KUR_RAPOR, GENELTOPLAM_RAPOR, " +
																					"CARIADI, ADRES1, ADRES2, ULKE, SEHIR, ILCE, POSTAKODU, VERGINO, VERGIDAIRESI, BASILDI, DOVIZLIHARCOUNT, " +
																					"OZELGRUP1, OZELGRUP2, OZELGRUP3, OZELGRUP4, OZELGRUP5, OZELALAN1, OZELALAN2, OZELALAN3, OZELALAN4, OZELALAN5, " +
																					"PLASIYERID, DOVIZID, KUR_VALUE, GENELTOPLAM_CARI, ONODEMELISIPARIS, IRSALIYEID, FATURAID, OTVTOPLAMI, ADRESKODU) " +
						                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
						                            "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";
						insertCommand.Parameters.Clear();
						insertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
						insertCommand.Parameters.Add("@TIP", SqlDbType.TinyInt, 1, "TIP");
						insertCommand.Parameters.Add("@FISNO", SqlDbType.NVarChar, 15, "FISNO");
						insertCommand.Parameters.Add("@FISTAR", SqlDbType.DateTime, 8, "FISTAR");
						insertCommand.Parameters.Add("@KDVDAHIL", SqlDbType.TinyInt, 1, "KDVDAHIL");
						insertCommand.Parameters.Add("@KDVDAHILISK", SqlDbType.TinyInt, 1, "KDVDAHILISK");
						insertCommand.Parameters.Add("@CARIID", SqlDbType.Int, 4, "CARIID");
						insertCommand.Parameters.Add("@DOVIZUSETIP", SqlDbType.TinyInt, 1, "DOVIZUSETIP");
						insertCommand.Parameters.Add("@VADESI", SqlDbType.DateTime, 8, "VADESI");
						insertCommand.Parameters.Add("@OTPLANID", SqlDbType.Int, 4, "OTPLANID");
						insertCommand.Parameters.Add("@DEPOID", SqlDbType.Int, 4, "DEPOID");
						insertCommand.Parameters.Add("@STOKTOPLAM", SqlDbType.Float, 8, "STOKTOPLAM");
						insertCommand.Parameters.Add("@HIZMETTOPLAM", SqlDbType.Float, 8, "HIZMETTOPLAM");
						insertCommand.Parameters.Add("@KALEMISKTOPLAM", SqlDbType.Float, 8, "KALEMISKTOPLAM");
						insertCommand.Parameters.Add("@KALEMKDVTOPLAM", SqlDbType.Float, 8, "KALEMKDVTOPLAM");
						insertCommand.Parameters.Add("@ISKORAN1", SqlDbType.Float, 8, "ISKORAN1");
						insertCommand.Parameters.Add("@ISKTUTAR1", SqlDbType.Float, 8, "ISKTUTAR1");
						insertCommand.Parameters.Add("@ISKORAN2", SqlDbType.Float, 8, "ISKORAN2");
						insertCommand.Parameters.Add("@ISKTUTAR2", SqlDbType.Float, 8, "ISKTUTAR2");
						insertCommand.Parameters.Add("@ARATOPLAM", SqlDbType.Float, 8, "ARATOPLAM");
						insertCommand.Parameters.Add("@FISKDVTUTARI", SqlDbType.Float, 8, "FISKDVTUTARI");
						insertCommand.Parameters.Add("@GENELTOPLAM", SqlDbType.Float, 8, "GENELTOPLAM");
						insertCommand.Parameters.Add("@KUR_RAPOR", SqlDbType.Float, 8, "KUR_RAPOR");
						insertCommand.Parameters.Add("@GENELTOPLAM_RAPOR", SqlDbType.Float, 8, "GENELTOPLAM_RAPOR");
						insertCommand.Parameters.Add("@CARIADI", SqlDbType.NVarChar, 60, "CARIADI");
						insertCommand.Parameters.Add("@ADRES1", SqlDbType.NVarChar, 40, "ADRES1");
						insertCommand.Parameters.Add("@ADRES2", SqlDbType.NVarChar, 40, "ADRES2");
						insertCommand.Parameters.Add("@ULKE", SqlDbType.NVarChar, 40, "ULKE");
						insertCommand.Parameters.Add("@SEHIR", SqlDbType.NVarChar, 40, "SEHIR");
						insertCommand.Parameters.Add("@ILCE", SqlDbType.NVarChar, 20, "ILCE");
						insertCommand.Parameters.Add("@POSTAKODU", SqlDbType.NVarChar, 10, "POSTAKODU");
						insertCommand.Parameters.Add("@VERGINO", SqlDbType.NVarChar, 20, "VERGINO");
						insertCommand.Parameters.Add("@VERGIDAIRESI", SqlDbType.NVarChar, 20, "VERGIDAIRESI");
						insertCommand.Parameters.Add("@BASILDI", SqlDbType.TinyInt, 1, "BASILDI");
						insertCommand.Parameters.Add("@DOVIZLIHARCOUNT", SqlDbType.Int, 4, "DOVIZLIHARCOUNT");
						insertCommand.Parameters.Add("@OZELGRUP1", SqlDbType.Int, 4, "OZELGRUP1");
						insertCommand.Parameters.Add("@OZELGRUP2", SqlDbType.Int, 4, "OZELGRUP2");
						insertCommand.Parameters.Add("@OZELGRUP3", SqlDbType.Int, 4, "OZELGRUP3");
						insertCommand.Parameters.Add("@OZELGRUP4", SqlDbType.Int, 4, "OZELGRUP4");
						insertCommand.Parameters.Add("@OZELGRUP5", SqlDbType.Int, 4, "OZELGRUP5");
						insertCommand.Parameters.Add("@OZELALAN1", SqlDbType.NVarChar, 40, "OZELALAN1");
						insertCommand.Parameters.Add("@OZELALAN2", SqlDbType.NVarChar, 40, "OZELALAN2");
						insertCommand.Parameters.Add("@OZELALAN3", SqlDbType.NVarChar, 40, "OZELALAN3");
						insertCommand.Parameters.Add("@OZELALAN4", SqlDbType.NVarChar, 40, "OZELALAN4");
						insertCommand.Parameters.Add("@OZELALAN5", SqlDbType.NVarChar, 40, "OZELALAN5");
						insertCommand.Parameters.Add("@PLASIYERID", SqlDbType.Int, 4, "PLASIYERID");
						insertCommand.Parameters.Add("@DOVIZID", SqlDbType.Int, 4, "DOVIZID");
						insertCommand.Parameters.Add("@KUR_VALUE", SqlDbType.Float, 8, "KUR_VALUE");
						insertCommand.Parameters.Add("@GENELTOPLAM_CARI", SqlDbType.Float, 8, "GENELTOPLAM_CARI");
						insertCommand.Parameters.Add("@ONODEMELISIPARIS", SqlDbType.TinyInt, 1, "ONODEMELISIPARIS");
						insertCommand.Parameters.Add("@IRSALIYEID", SqlDbType.Int, 4, "IRSALIYEID");
						insertCommand.Parameters.Add("@FATURAID", SqlDbType.Int, 4, "FATURAID");
						insertCommand.Parameters.Add("@OTVTOPLAMI", SqlDbType.Float, 8, "OTVTOPLAMI");
						insertCommand.Parameters.Add("@ADRESKODU", SqlDbType.NVarChar, 20, "ADRESKODU");
						AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Siparişler Yükleniyor...");
						// For each order, the local Customers table is checked for its CARIID.
						// ExecuteScalar returns null when no row matches, and only then is the
						// customer fetched from CARI, together with its main address and two group
						// codes, and written to the local database.
						DataSet customerData = new DataSet();
						SqlCeCommand customerCheck = new System.Data.SqlServerCe.SqlCeCommand();
						customerCheck.Connection = frmMain.DBConnection;
						customerCheck.CommandText = "Select ID From Customers Where ID = ?";
						customerCheck.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
						string customerQuery = "SELECT CARI.ID, CARI.KOD, CARI.ADI, ADRES.VERGIDAIRESI, ADRES.VERGINO, ADRES.ADRES1, ADRES.ADRES2, ADRES.ILCE, " +
						                                                            "ADRES.SEMT, GRP1.KOD ULKE, GRP2.KOD SEHIR, ADRES.TELEFON1, ADRES.TELEFON2, ADRES.FAX, ADRES.GSM, " +
						                                                            "CARI.ALIS_GRUPID, CARI.SATIS_GRUPID, CARI.ISKONTO, CARI.ACIK_HES_LIMIT, " +
						                                                            "CARI.ACIK_HES_LIMIT_TIPI, CARI.CEK_SENET_LIMIT, CARI.CEK_SENET_LIMIT_TIPI, " +
						                                                            "CARI.ALIS_OT_PLANID, CARI.SATIS_OT_PLANID, CARI.YETKIKODID, CARI.VADEGUNSAYISI, " +
						                                                            "CARI.ISKMATRISID, CARI.OZELGRUP1, CARI.OZELGRUP2, CARI.OZELGRUP3, CARI.OZELGRUP4, " +
						                                                            "CARI.OZELGRUP5, CARI.EFATKULLAN, CARI.DOVIZID, CARI.OZELALAN1 " +
						                                                        "FROM CARI LEFT JOIN ADRES ON (ADRES.BOLUMID = 11200) AND (ADRES.SUBTIP = 0) AND (ADRES.KARTID = CARI.ID) " +
						                                                            "AND (ADRES.SUBID=-1) LEFT JOIN GRUP GRP1 ON (GRP1.TIP = 3) AND (GRP1.ID = ADRES.ULKEID) " +
						                                                            "LEFT JOIN GRUP GRP2 ON (GRP2.TIP = 4) AND (GRP2.ID = ADRES.SEHIRID) ";
						pbStatus.Value = 0;
						pbStatus.Minimum = 0;
						pbStatus.Maximum = orderData.Tables["Orders"].Rows.Count;
						foreach (DataRow idRow in orderData.Tables["Orders"].Rows)
						{
							if (pbStatus.Value < pbStatus.Maximum) pbStatus.Value = pbStatus.Value + 1;
							// Each order's full SIPARIS row is fetched with its own query, so 200
							// orders mean 200 round trips besides any customer fetches.
							DataSet rowSet = ExecuteDataSet("Orders", "SELECT * FROM SIPARIS WHERE ID=" + Convert.ToString(idRow["ID"]));
							foreach (DataRow dataRow in rowSet.Tables["Orders"].Rows)
							{
								customerCheck.Parameters["@ID"].Value = Convert.ToInt32(dataRow["CARIID"]);
								if (customerCheck.ExecuteScalar() == null)
								{
									customerData = ExecuteDataSet("Customers", customerQuery + " WHERE CARI.ID = " + Convert.ToString(dataRow["CARIID"]));
									if (customerData.Tables["Customers"].Rows.Count > 0)
										WriteDataSetTo_LocalDB(customerData.Tables[0].TableName, customerData);
								}
								// Only result columns that the parameter collection finds by name
								// are copied. A parameter that no column matches keeps whatever
								// value the previous row gave it.
								foreach (DataColumn column in dataRow.Table.Columns)
								{
									if (insertCommand.Parameters.IndexOf(column.ColumnName) > -1)
										insertCommand.Parameters[column.ColumnName].Value = dataRow[column.ColumnName];
								}
								// A failed insert shows its message and the loop goes on. Each
								// failing row stops the work at its own message box until the box
								// is dismissed.
								try
								{
									insertCommand.ExecuteNonQuery();
								}
								catch (Exception ex)
								{
									MessageBox.Show(ex.Message);
								}
							}
						}
						customerCheck.Dispose();
						customerData.Dispose();
						// SHOrderDetail
						insertCommand.CommandText = "INSERT INTO SHOrderDetail (ID, SIRANO, FISTIP, FISID, FISTAR, KARTTIPI, KARTID, BARKODID, " +
						"MIKTAR, BIRIMID, BIRIM1KATSAYI, BIRIM2KATSAYI, BIRIM3KATSAYI, FIYAT, DFIYAT, DOVIZID, KUR_YEREL, KUR_RAPOR, " +
						"TUTAR, DTUTAR, KDVORANI, KDVMATRAHI, KDVTUTARI, ISKONTO1, ISKONTO2, ISKONTO3, ISKONTO4, ISKONTO5, ISKONTO1TUTAR, " +
						"ISKONTO2TUTAR, ISKONTO3TUTAR, ISKONTO4TUTAR, ISKONTO5TUTAR, FISISK1TUTAR, FISISK2TUTAR, OTPLANID, VADE_TARIHI, " +
						"DEPOID, TESLIM_ED_MIKTAR, TESLIMEDILDI, PLAN_TESLIM_TAR, RESERVE, OZELGRUP1, OZELGRUP2, OZELALAN1, OZELALAN2, " +
						"ACIKLAMA, OWNER_STOK_ID, OWNER_TREE_ID, OTVID, OTVHARID, OTVMATRAHI, OTVTUTARI, OTVINDIRIMI) " +
						                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
						                "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";
						// The line insert has its own ordered column list and parameters. Its ?
						// markers are positional in the same way as the header insert.
						insertCommand.Parameters.Clear();
						insertCommand.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");
						insertCommand.Parameters.Add("@SIRANO", SqlDbType.Int, 1, "SIRANO");
						insertCommand.Parameters.Add("@FISTIP", SqlDbType.TinyInt, 1, "FISTIP");
						insertCommand.Parameters.Add("@FISID", SqlDbType.Int, 4, "FISID");
						insertCommand.Parameters.Add("@FISTAR", SqlDbType.DateTime, 8, "FISTAR");
						insertCommand.Parameters.Add("@KARTTIPI", SqlDbType.NVarChar, 1, "KARTTIPI");
						insertCommand.Parameters.Add("@KARTID", SqlDbType.Int, 4, "KARTID");
						insertCommand.Parameters.Add("@BARKODID", SqlDbType.Int, 4, "BARKODID");
						insertCommand.Parameters.Add("@MIKTAR", SqlDbType.Float, 8, "MIKTAR");
						insertCommand.Parameters.Add("@BIRIMID", SqlDbType.Int, 4, "BIRIMID");
						insertCommand.Parameters.Add("@BIRIM1KATSAYI", SqlDbType.Float, 8, "BIRIM1KATSAYI");
						insertCommand.Parameters.Add("@BIRIM2KATSAYI", SqlDbType.Float, 8, "BIRIM2KATSAYI");
						insertCommand.Parameters.Add("@BIRIM3KATSAYI", SqlDbType.Float, 8, "BIRIM3KATSAYI");
						insertCommand.Parameters.Add("@FIYAT", SqlDbType.Float, 8, "FIYAT");
						insertCommand.Parameters.Add("@DFIYAT", SqlDbType.Float, 8, "DFIYAT");
						insertCommand.Parameters.Add("@DOVIZID", SqlDbType.Int, 4, "DOVIZID");
						insertCommand.Parameters.Add("@KUR_YEREL", SqlDbType.Float, 8, "KUR_YEREL");
						insertCommand.Parameters.Add("@KUR_RAPOR", SqlDbType.Float, 8, "KUR_RAPOR");
						insertCommand.Parameters.Add("@TUTAR", SqlDbType.Float, 8, "TUTAR");
						insertCommand.Parameters.Add("@DTUTAR", SqlDbType.Float, 8, "DTUTAR");
						insertCommand.Parameters.Add("@KDVORANI", SqlDbType.Float, 8, "KDVORANI");
						insertCommand.Parameters.Add("@KDVMATRAHI", SqlDbType.Float, 8, "KDVMATRAHI");
						insertCommand.Parameters.Add("@KDVTUTARI", SqlDbType.Float, 8, "KDVTUTARI");
						insertCommand.Parameters.Add("@ISKONTO1", SqlDbType.Float, 8, "ISKONTO1");
						insertCommand.Parameters.Add("@ISKONTO2", SqlDbType.Float, 8, "ISKONTO2");
						insertCommand.Parameters.Add("@ISKONTO3", SqlDbType.Float, 8, "ISKONTO3");
						insertCommand.Parameters.Add("@ISKONTO4", SqlDbType.Float, 8, "ISKONTO4");
						insertCommand.Parameters.Add("@ISKONTO5", SqlDbType.Float, 8, "ISKONTO5");
						insertCommand.Parameters.Add("@ISKONTO1TUTAR", SqlDbType.Float, 8, "ISKONTO1TUTAR");
						insertCommand.Parameters.Add("@ISKONTO2TUTAR", SqlDbType.Float, 8, "ISKONTO2TUTAR");
						insertCommand.Parameters.Add("@ISKONTO3TUTAR", SqlDbType.Float, 8, "ISKONTO3TUTAR");
						insertCommand.Parameters.Add("@ISKONTO4TUTAR", SqlDbType.Float, 8, "ISKONTO4TUTAR");
						insertCommand.Parameters.Add("@ISKONTO5TUTAR", SqlDbType.Float, 8, "ISKONTO5TUTAR");
						insertCommand.Parameters.Add("@FISISK1TUTAR", SqlDbType.Float, 8, "FISISK1TUTAR");
						insertCommand.Parameters.Add("@FISISK2TUTAR", SqlDbType.Float, 8, "FISISK2TUTAR");
						insertCommand.Parameters.Add("@OTPLANID", SqlDbType.Int, 4, "OTPLANID");
						insertCommand.Parameters.Add("@VADE_TARIHI", SqlDbType.DateTime, 8, "VADE_TARIHI");
						insertCommand.Parameters.Add("@DEPOID", SqlDbType.Int, 4, "DEPOID");
						insertCommand.Parameters.Add("@TESLIM_ED_MIKTAR", SqlDbType.Float, 8, "TESLIM_ED_MIKTAR");
						insertCommand.Parameters.Add("@TESLIMEDILDI", SqlDbType.TinyInt, 1, "TESLIMEDILDI");
						insertCommand.Parameters.Add("@PLAN_TESLIM_TAR", SqlDbType.DateTime, 8, "PLAN_TESLIM_TAR");
						insertCommand.Parameters.Add("@RESERVE", SqlDbType.TinyInt, 1, "RESERVE");
						insertCommand.Parameters.Add("@OZELGRUP1", SqlDbType.Int, 4, "OZELGRUP1");
						insertCommand.Parameters.Add("@OZELGRUP2", SqlDbType.Int, 4, "OZELGRUP2");
						insertCommand.Parameters.Add("@OZELALAN1", SqlDbType.NVarChar, 40, "OZELALAN1");
						insertCommand.Parameters.Add("@OZELALAN2", SqlDbType.NVarChar, 40, "OZELALAN2");
						insertCommand.Parameters.Add("@ACIKLAMA", SqlDbType.NVarChar, 100, "ACIKLAMA");
						insertCommand.Parameters.Add("@OWNER_STOK_ID", SqlDbType.Int, 4, "OWNER_STOK_ID");
						insertCommand.Parameters.Add("@OWNER_TREE_ID", SqlDbType.Int, 4, "OWNER_TREE_ID");
						insertCommand.Parameters.Add("@OTVID", SqlDbType.Int, 4, "OTVID");
						insertCommand.Parameters.Add("@OTVHARID", SqlDbType.Int, 4, "OTVHARID");
						insertCommand.Parameters.Add("@OTVMATRAHI", SqlDbType.Float, 8, "OTVMATRAHI");
						insertCommand.Parameters.Add("@OTVTUTARI", SqlDbType.Float, 8, "OTVTUTARI");
						insertCommand.Parameters.Add("@OTVINDIRIMI", SqlDbType.Float, 8, "OTVINDIRIMI");
						// Detail IDs are gathered into an IN list and sent as one query per batch.
						// A batch is flushed at 500 IDs or at the last row. For example, 1203 rows
						// give batches of 500, 500 and 203.
						int batchCount = 0;
						string idList = "";
						TStringList quantities = new TStringList();
						try
						{
							if (orderData.Tables["OrderDetails"].Rows.Count > 0)
							{
								for (int i = 0; i < orderData.Tables["OrderDetails"].Rows.Count; i++)
								{
									DataRow idRow = orderData.Tables["OrderDetails"].Rows[i];
									idList = idList + Convert.ToString(idRow["ID"]) + ",";
									batchCount++;
									quantities.Append(Convert.ToString(idRow["ID"]) + "=" + Convert.ToString(idRow["MIKTAR"]));
									if ((batchCount == 500) || (i == orderData.Tables["OrderDetails"].Rows.Count - 1))
									{
										// The trailing comma is removed before the query, so
										// "11,12," becomes "11,12".
										if (idList != "")
											idList = idList.Substring(0, idList.Length - 1);
										DataSet rowSet = ExecuteDataSet("OrderDetails", "SELECT * FROM SIP_HAR WHERE ID in (" + idList + ")");
										if (rowSet.Tables["OrderDetails"].Rows.Count > 0)
										{
											// The progress bar is reset for each batch, so it
											// shows progress within the current batch of lines.
											pbStatus.Value = 0;
											pbStatus.Minimum = 0;
											pbStatus.Maximum = rowSet.Tables["OrderDetails"].Rows.Count;
											for (int j = 0; j < rowSet.Tables["OrderDetails"].Rows.Count; j++)
											{
												pbStatus.Value = pbStatus.Value + 1;
												DataRow dataRow = rowSet.Tables["OrderDetails"].Rows[j];
												for (int k = 0; k < dataRow.Table.Columns.Count; k++)
												{
													DataColumn column = dataRow.Table.Columns[k];
													// Columns are matched to parameters by name in the
													// same way as for headers. Insert errors for single
													// lines are reported and skipped.
													if (insertCommand.Parameters.IndexOf(column.ColumnName) > -1)
														insertCommand.Parameters[column.ColumnName].Value = dataRow[column.ColumnName];
												}
												try
												{
													insertCommand.ExecuteNonQuery();
												}
												catch (Exception ex)
												{
													MessageBox.Show(ex.Message);
												}
											}
											quantities.Clear();
										}
										idList = "";
										batchCount = 0;
									}
								}
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message);
						}
						// The number logged is the count of orders the header query found, not the
						// number of inserts that succeeded.
						AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + Convert.ToString(orderData.Tables["Orders"].Rows.Count) +
							" Sipariş Yüklendi...");
					}
				}

				if ((SyncType == SynchronizationType.stSynchronizeTerminal) ||
					 (SyncType == SynchronizationType.stSynchronizeServer))
				{
					// Connection poll: the version call is retried until it returns a non-empty
					// string, the user cancels, or 15 seconds pass. Ticks are 100-nanosecond
					// units, so dividing by 10,000,000 gives whole seconds; 150,000,000 ticks
					// gives 15. DoEvents lets a cancel click be handled between attempts.
					AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Servise Bağlanılıyor...");
					long elapsed = 0;
					long startTicks = DateTime.Now.Ticks;
					string version = "";
					do
					{
						Application.DoEvents();
						if (DateTime.Now.Ticks != startTicks)
							elapsed = (DateTime.Now.Ticks - startTicks) / 10000000;
						try
						{
							version = "";
							version = frmMain.ByteWS.GetWBVersion(frmMain.WebServicePass);
						}
						catch
						{ 
							version = "";
						}
					} while ((!OperationCancelled) && (elapsed < 15) && (version == ""));
					if (version != "")
					{
						AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Bağlantı Kuruldu...");
						// The version is asked for a second time for the comparison. If that call
						// throws, "ESKİ" is used instead and compared against WSVersion like any
						// other value.
						try
						{
							version = frmMain.ByteWS.GetWBVersion(frmMain.WebServicePass);
						}
						catch
						{
							version = "ESKİ";
						}
						// Any mismatch with the version this program expects stops both the
						// rebuild job and the send job.
						if (version != frmMain.WSVersion)
							MessageBox.Show("Web Service Sürümü " + version + "! Uyumlu Olan Sürüm " + frmMain.WSVersion + "! Web Servisi yeniden yükleyiniz!");
						else
						{
							switch (SyncType)
							{
								// Güncelleme /////////////////////////////////////////////////////////////////////////////////////
								case SynchronizationType.stSynchronizeTerminal:
									// The rebuild uses the same pre-check as the download: any
									// unsent operation, unsent current document or changed
									// customer refuses it.
									SqlCeCommand Comm = new System.Data.SqlServerCe.SqlCeCommand();
									Comm.Connection = frmMain.DBConnection;
									Comm.CommandText = "SELECT COUNT(*) FROM Operations WHERE Synchronized=0";
									Int32 unsyncedOperations = Convert.ToInt32(Comm.ExecuteScalar());
									Comm.CommandText = "SELECT COUNT(*) FROM CurrentMT WHERE Synchronized=0";
									Int32 unsyncedCurrents = Convert.ToInt32(Comm.ExecuteScalar());
									Comm.CommandText = "SELECT COUNT(*) FROM Customers WHERE (RecordState <> 0)";
									Int32 changedCustomers = Convert.ToInt32(Comm.ExecuteScalar());
									Comm.Dispose();
									if ((unsyncedOperations > 0) || ((unsyncedCurrents > 0) || (changedCustomers > 0)))
										MessageBox.Show("Merkeze aktarılmamış fişler var! Terminali Güncelleyemezsiniz!");
									else
									{
										// With the stock-in option checked, the rebuild is given
										// the typed document number. Otherwise it is given an
										// empty string.
										if (cbGetFromStockIn.Checked)
											Rebuild_LocalDB_Network(tbStockInDocumentNo.Text);
										else
											Rebuild_LocalDB_Network("");
									}
									break;
								// Senkronizasyon /////////////////////////////////////////////////////////////////////////////////
								case SynchronizationType.stSynchronizeServer:
									// ExceptionFlag is cleared here and tested only after every
									// company has been processed. Any change to it during the loop
									// comes from the methods called.
									ExceptionFlag = false;
									Int32 companyCount = 0, sectionCount = 0;
									TStringList sections = new TStringList();
									foreach (ListViewItem company in lvSyncCompanies.Items)
									{
										if (company.Checked)
										{
											Int32 conflictCount = 0;
											companyCount++;
											sectionCount = 0;
											AddToStatus(System.DateTime.Now.ToLongTimeString() + " - " + company.Text + " firmasına aktarılıyor...");
											DBName = company.Text;
											ConflictDT.Rows.Clear();
											foreach (ListViewItem section in lvSyncSections.Items)
											{
												// A section is chosen from the settings, not from
												// the list view's check state. Company tag 3 and
												// section tag 70 read the key "Company3-Section70"
												// under Configuration, and a missing key counts as
												// "Unchecked".
												if (AppSettings.ReadSettingValue("Configuration",
													"Company" + Convert.ToString(company.Tag) + "-Section" + Convert.ToString(section.Tag), "Unchecked") == "Checked")
												{
													sectionCount++;
													// The number of ConflictDT rows is taken before the
													// section's call. If the call adds rows, a message
													// for that company and section follows.
													conflictCount = ConflictDT.Rows.Count;
													// section.Tag must hold a boxed int for these casts.
													// A tag that matches none of the values still counts
													// toward sectionCount and is still added to
													// sections.
													if ((int)section.Tag == 180) Synchronize_Customers(false);
													if ((int)section.Tag == 10) Synchronize_Inventories(false, false);
													if ((int)section.Tag == 560) Synchronize_StockInOut(OperationType.opStockIn, false, false);
													if ((int)section.Tag == 570) Synchronize_StockInOut(OperationType.opStockOut, false, false);
													if ((int)section.Tag == 20) Synchronize_StockInOut(OperationType.opStockAccept, false, false);
													if ((int)section.Tag == 30) Synchronize_StockInOut(OperationType.opStockReturn, false, false);
													if ((int)section.Tag == 170) Synchronize_StockInOut(OperationType.opStoreTransfer, false, false);
													if ((int)section.Tag == 60) Synchronize_Operation(OperationType.opPurchaseInvoice, false, false);
													if ((int)section.Tag == 80) Synchronize_Operation(OperationType.opPurchaseInvoiceReturn, false, false);
													if ((int)section.Tag == 70) Synchronize_Operation(OperationType.opSalesInvoice, false, false);
													if ((int)section.Tag == 90) Synchronize_Operation(OperationType.opSalesInvoiceReturn, false, false);
													if ((int)section.Tag == 100) Synchronize_Operation(OperationType.opRetailInvoice, false, false);
													if ((int)section.Tag == 520) Synchronize_Operation(OperationType.opArrestedPurchaseInvoice, false, false);
													if ((int)section.Tag == 510) Synchronize_Operation(OperationType.opArrestedSalesInvoice, false, false);
													if ((int)section.Tag == 110) Synchronize_Operation(OperationType.opPurchaseWayBill, false, false);
													if ((int)section.Tag == 130) Synchronize_Operation(OperationType.opPurchaseWayBillReturn, false, false);
													if ((int)section.Tag == 120) Synchronize_Operation(OperationType.opSalesWayBill, false, false);
													if ((int)section.Tag == 140) Synchronize_Operation(OperationType.opSalesWayBillReturn, false, false);
													if ((int)section.Tag == 40) Synchronize_Operation(OperationType.opPurchaseOrder, false, false);
													if ((int)section.Tag == 50) Synchronize_Operation(OperationType.opSalesOrder, false, false);
													if ((int)section.Tag == 160) Synchronize_RevenuePayment(OperationType.opRevenue, false, false);

													if ((int)section.Tag == 544) Synchronize_Operation(OperationType.opShippingSell, false, false);
													if ((int)section.Tag == 545) Synchronize_Operation(OperationType.opShippingBuy, false, false);
													if (conflictCount < ConflictDT.Rows.Count)
														MessageBox.Show(company.Text + " firmasına " + RulesInfo.getName((RuleSections)section.Tag) +
															" fişlerinin bazıları fiş numaralarının mükerrer olması nedeniyle aktarılamadı!");
													// Tags are kept as strings and stored once each, so
													// a section chosen for several companies appears
													// once in the second pass.
													if (sections.IndexOf(Convert.ToString(section.Tag)) == -1)
														sections.Add(Convert.ToString(section.Tag));
												}
											}
											if (sectionCount == 0)
												MessageBox.Show(company.Text + " Firması İçin Bölüm Seçilmemiş!");
										}
									}
									// The second pass runs only when ExceptionFlag is still false.
									// It runs once for each distinct section after the company
									// loop, and by then DBName holds the last checked company.
									if (!ExceptionFlag)
									{
										if (sections.Count > 0)
										{
											AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Kayıtlar İşaretleniyor/Siliniyor...");
											for (int i = 0; i < sections.Count; i++)
											{
												// Second pass with the final argument true, which
												// marks or deletes the local records of each section
												// that was sent.
												if (Convert.ToInt32(sections[i]) == 180) Synchronize_Customers(true);
												if (Convert.ToInt32(sections[i]) == 10) Synchronize_Inventories(true, false);
												if (Convert.ToInt32(sections[i]) == 560) Synchronize_StockInOut(OperationType.opStockIn, false, true);
												if (Convert.ToInt32(sections[i]) == 570) Synchronize_StockInOut(OperationType.opStockOut, false, true);
												if (Convert.ToInt32(sections[i]) == 20) Synchronize_StockInOut(OperationType.opStockAccept, false, true);
												if (Convert.ToInt32(sections[i]) == 30) Synchronize_StockInOut(OperationType.opStockReturn, false, true);
												if (Convert.ToInt32(sections[i]) == 170) Synchronize_StockInOut(OperationType.opStoreTransfer, false, true);
												if (Convert.ToInt32(sections[i]) == 60) Synchronize_Operation(OperationType.opPurchaseInvoice, false, true);
												if (Convert.ToInt32(sections[i]) == 80) Synchronize_Operation(OperationType.opPurchaseInvoiceReturn, false, true);
												if (Convert.ToInt32(sections[i]) == 70) Synchronize_Operation(OperationType.opSalesInvoice, false, true);
												if (Convert.ToInt32(sections[i]) == 90) Synchronize_Operation(OperationType.opSalesInvoiceReturn, false, true);
												if (Convert.ToInt32(sections[i]) == 100) Synchronize_Operation(OperationType.opRetailInvoice, false, true);
												if (Convert.ToInt32(sections[i]) == 520) Synchronize_Operation(OperationType.opArrestedPurchaseInvoice, false, true);
												if (Convert.ToInt32(sections[i]) == 510) Synchronize_Operation(OperationType.opArrestedSalesInvoice, false, true);
												if (Convert.ToInt32(sections[i]) == 110) Synchronize_Operation(OperationType.opPurchaseWayBill, false, true);
												if (Convert.ToInt32(sections[i]) == 130) Synchronize_Operation(OperationType.opPurchaseWayBillReturn, false, true);
												if (Convert.ToInt32(sections[i]) == 120) Synchronize_Operation(OperationType.opSalesWayBill, false, true);
												if (Convert.ToInt32(sections[i]) == 140) Synchronize_Operation(OperationType.opSalesWayBillReturn, false, true);
												if (Convert.ToInt32(sections[i]) == 40) Synchronize_Operation(OperationType.opPurchaseOrder, false, true);
												if (Convert.ToInt32(sections[i]) == 50) Synchronize_Operation(OperationType.opSalesOrder, false, true);
												if (Convert.ToInt32(sections[i]) == 160) Synchronize_RevenuePayment(OperationType.opRevenue, false, true);
												if (Convert.ToInt32(sections[i]) == 544) Synchronize_Operation(OperationType.opShippingSell, false, true);
												if (Convert.ToInt32(sections[i]) == 545) Synchronize_Operation(OperationType.opShippingBuy, false, true);
											}
										}
									}
									if (companyCount == 0)
										MessageBox.Show("Güncelleme İçin Firma Seçilmemiş!");
									break;
							}
						}
					}
					else
					{
						// Reached when the poll ended with no version, because of a timeout or a
						// cancel. The job is skipped, and a message asks the user to make sure the
						// host program is running.
						AddToStatus(System.DateTime.Now.ToLongTimeString() + " - Bağlantı Kurulamadı...");
						MessageBox.Show("Bağlantı Kurulamadı! BMHost.Exe'nin çalıştığından emin olun!");
					}
				}
				btnCloseStatus.Text = "Tamam";
			}
		}
	}
}
