/*
 * Copies the rows of one named table from a DataSet into the local SQL Server Compact database,
 * running one parameterised command per row. The caller's table name picks the switch case and is
 * also passed to GetTableInsertCommand and GetTableUpdateCommand, so the DataSet must hold a table
 * of that same name. Each case maps source columns onto named command parameters, runs the command
 * and moves the pbStatus progress bar forward by one per row. Only the Products case can choose an
 * update instead of an insert. It bases that choice on the cbSaveStockBalances and
 * cbGetStoreBalances check boxes and on a count query against frmMain.DBConnection.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
using Customers;

namespace Sync
{
	public partial class frmSync: System.Windows.Forms.Form
	{
		/// <summary>
		/// An unrecognised strTableName matches no case, so nothing is written and the two commands
		/// are simply disposed. The same command objects are reused for every row. Each row
		/// overwrites the parameters its case sets, and any parameter a case leaves unset keeps the
		/// value it held before.
		/// </summary>
		private void WriteDataSetTo_LocalDB(string strTableName, DataSet dsLocal)
		{
			DataRow	rowTemp;
			// The returned command must carry every parameter name the matching case sets below,
			// or the lookup by name throws.
			SqlCeCommand commandInsert = GetTableInsertCommand(strTableName);
			// Only the Products case ever runs this command; every other case sends all its rows
			// to the insert command.
			SqlCeCommand commandUpdate = GetTableUpdateCommand(strTableName);
			bool bHaveRecords;
			// commandTarget is whichever of the two commands the current Products row goes to.
			// commandCheck is the existence query, used by Products alone.
			SqlCeCommand commandTarget, commandCheck;

			switch (strTableName)
			{
				case "Products":
					// Value is reset and then Maximum is set to the row count, so one increment
					// per row ends with the bar full. For 250 rows, Value runs from 0 to 250.
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Products"].Rows.Count;

					// The existence query runs on the shared frmMain.DBConnection, which must
					// already be open for ExecuteScalar to succeed. It is built once and reused
					// for every product row, with only the @ID value changed.
					commandCheck = new SqlCeCommand();
					commandCheck.Connection = frmMain.DBConnection;
					commandCheck.CommandText = "Select Count(*) From Products Where ID = ?";
					// The size of 4 fits a 32-bit int; the value is assigned per row below from a
					// converted ID.
					commandCheck.Parameters.Add("@ID", SqlDbType.Int, 4, "ID");

					// An empty table leaves the bar at 0 of 0 and writes nothing.
					if (dsLocal.Tables["Products"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Products"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Products"].Rows[i];

						// Insert is the default; it is replaced by update only when
						// cbSaveStockBalances is checked and the product already exists locally.
						commandTarget = commandInsert;
						if (this.cbSaveStockBalances.Checked)
						{
							// Convert.ToInt32 throws on a DBNull ID, so a row without an ID stops
							// the whole write here, but only when this branch runs.
							commandCheck.Parameters["@ID"].Value = Convert.ToInt32(rowTemp["ID"]);

							// Count(*) gives the number of local Products rows with this ID. A
							// count of 1 or more routes the row to the update command, while 0
							// keeps the insert.
							bHaveRecords = Convert.ToInt32(commandCheck.ExecuteScalar()) > 0;
							if (bHaveRecords)
								commandTarget = commandUpdate;
						}

						// Only KARTTIPI values S and H assign @ProductType. For any other value,
						// the target command keeps the type it last held, which may be an earlier
						// row's, because insert and update each keep their own parameter values.
						if (Convert.ToString(rowTemp["KARTTIPI"]) == "S")
							commandTarget.Parameters["@ProductType"].Value = ProductType.ptStock;

						if (Convert.ToString(rowTemp["KARTTIPI"]) == "H")
							commandTarget.Parameters["@ProductType"].Value = ProductType.ptService;

						// Here the raw row value is passed, while the existence check above used
						// an int converted from the same ID column.
						commandTarget.Parameters["@ID"].Value = rowTemp["ID"];
						commandTarget.Parameters["@CardType"].Value = rowTemp["TIP"];
						commandTarget.Parameters["@OwnerID"].Value = rowTemp["OWNER_STOK_ID"];
						commandTarget.Parameters["@Code"].Value = rowTemp["KOD"];
						commandTarget.Parameters["@Name"].Value = rowTemp["ADI"];
						commandTarget.Parameters["@Vat"].Value = rowTemp["KDVNORMAL"];
						commandTarget.Parameters["@VatRetail"].Value = rowTemp["KDVPERAKENDE"];
						commandTarget.Parameters["@SerialInUse"].Value = rowTemp["SERINOUSAGE"];
						commandTarget.Parameters["@WarrantyMonth"].Value = rowTemp["GRN_AY"];
						commandTarget.Parameters["@WarrantyStartType"].Value = rowTemp["GRN_BASTIP"];
						commandTarget.Parameters["@SerialSpecialCode"].Value = rowTemp["SERINOBAS"];
						commandTarget.Parameters["@AuthCodeID"].Value = rowTemp["YETKIKODID"];
						commandTarget.Parameters["@UseGroupPrice"].Value = rowTemp["USEGRUPFIYAT"];
						commandTarget.Parameters["@SpecialGroup1"].Value = rowTemp["OZELGRUP1"];
						commandTarget.Parameters["@SpecialGroup2"].Value = rowTemp["OZELGRUP2"];
						commandTarget.Parameters["@SpecialGroup3"].Value = rowTemp["OZELGRUP3"];
						commandTarget.Parameters["@SpecialGroup4"].Value = rowTemp["OZELGRUP4"];
						commandTarget.Parameters["@SpecialGroup5"].Value = rowTemp["OZELGRUP5"];
						commandTarget.Parameters["@SpecialGroup6"].Value = rowTemp["OZELGRUP6"];
						commandTarget.Parameters["@SpecialGroup7"].Value = rowTemp["OZELGRUP7"];
						commandTarget.Parameters["@SpecialGroup8"].Value = rowTemp["OZELGRUP8"];
						commandTarget.Parameters["@SpecialGroup9"].Value = rowTemp["OZELGRUP9"];
						commandTarget.Parameters["@SpecialGroup10"].Value = rowTemp["OZELGRUP10"];

						// There are three stock outcomes. With cbGetStoreBalances checked, StockIn
						// takes MEVCUT and StockOut is 0. With neither box checked, both are 0.
						// With only cbSaveStockBalances checked, neither parameter is assigned, so
						// the command keeps whatever StockIn and StockOut it already held.
						if (this.cbGetStoreBalances.Checked)
						{
							commandTarget.Parameters["@StockIn"].Value = rowTemp["MEVCUT"];
							commandTarget.Parameters["@StockOut"].Value = 0;
						}
						else
						{
							// This inner test is skipped in the save-only case, the same setting
							// under which existing products go to the update command.
							if (!this.cbSaveStockBalances.Checked)
							{
								commandTarget.Parameters["@StockIn"].Value = 0;
								commandTarget.Parameters["@StockOut"].Value = 0;
							}
						}
						// Each row runs on its own and this method opens no transaction, so an
						// exception here leaves the rows before it already written.
						commandTarget.ExecuteNonQuery();
						pbStatus.Value++;
					}

					// Only the check command is disposed here; the insert and update commands are
					// disposed after the switch.
					commandCheck.Dispose();
					break;

				// GroupedProducts and every case after it insert each row as-is, with no existence
				// check against the local table.
				case "GroupedProducts":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["GroupedProducts"].Rows.Count;

					if (dsLocal.Tables["GroupedProducts"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["GroupedProducts"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["GroupedProducts"].Rows[i];
						// Each parameter name is the local field and each row index is a source
						// column; both must exist, or the lookup throws.
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@MainProductID"].Value = rowTemp["MAINSTOKID"];
						commandInsert.Parameters["@SubProductID"].Value = rowTemp["SUBSTOKID"];
						commandInsert.Parameters["@UnitID"].Value = rowTemp["BIRIMID"];
						commandInsert.Parameters["@Quantity"].Value = rowTemp["MIKTAR"];
						commandInsert.Parameters["@Price"].Value = rowTemp["FIYAT"];
						commandInsert.Parameters["@PricePercent"].Value = rowTemp["YUZDE"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Units passes no @ID, unlike most cases; only these five values reach the insert.
				case "Units":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Units"].Rows.Count;

					if (dsLocal.Tables["Units"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Units"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Units"].Rows[i];
						commandInsert.Parameters["@ProductID"].Value = rowTemp["STOKID"];
						commandInsert.Parameters["@SequenceNo"].Value = rowTemp["SIRANO"];
						commandInsert.Parameters["@UnitID"].Value = rowTemp["BIRIMID"];
						commandInsert.Parameters["@Multiplier"].Value = rowTemp["KATSAYI"];
						commandInsert.Parameters["@DefaultUnit"].Value = rowTemp["VARSAYILAN"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// CodeFormats copies the format fields one to one, with no conversion or
				// validation on the way.
				case "CodeFormats":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["CodeFormats"].Rows.Count;

					if (dsLocal.Tables["CodeFormats"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["CodeFormats"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["CodeFormats"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@CodeType"].Value = rowTemp["TIPI"];
						commandInsert.Parameters["@Content"].Value = rowTemp["ICERIK"];
						commandInsert.Parameters["@StartCode"].Value = rowTemp["ONKOD"];
						commandInsert.Parameters["@CodeLength"].Value = rowTemp["KOD_UZUNLUGU"];
						commandInsert.Parameters["@InfoLength"].Value = rowTemp["MIKTAR_TUTAR_UZUNLUK"];
						commandInsert.Parameters["@DecimalLength"].Value = rowTemp["ONDALIKHANE"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Barcodes copies STOKID and BIRIMID unchanged alongside the BARKOD value, so each
				// barcode row keeps the product and unit IDs it had at the source.
				case "Barcodes":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Barcodes"].Rows.Count;

					if (dsLocal.Tables["Barcodes"].Rows.Count > 0)
						for (int i = 0; i < dsLocal.Tables["Barcodes"].Rows.Count; i++)
						{
							rowTemp = dsLocal.Tables["Barcodes"].Rows[i];
							commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
							commandInsert.Parameters["@ProductID"].Value = rowTemp["STOKID"];
							commandInsert.Parameters["@UnitID"].Value = rowTemp["BIRIMID"];
							commandInsert.Parameters["@Barcode"].Value = rowTemp["BARKOD"];
							commandInsert.ExecuteNonQuery();
							pbStatus.Value++;
						}
					break;

				// DiscountGroup passes ISKONTO1 to ISKONTO5 in order to @Discount1 to @Discount5,
				// and sets no @ID.
				case "DiscountGroup":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["DiscountGroup"].Rows.Count;

					if (dsLocal.Tables["DiscountGroup"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["DiscountGroup"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["DiscountGroup"].Rows[i];
						commandInsert.Parameters["@ProductGroupID"].Value = rowTemp["STOKGRUPID"];
						commandInsert.Parameters["@CustomerGroupID"].Value = rowTemp["CARIGRUPID"];
						commandInsert.Parameters["@Discount1"].Value = rowTemp["ISKONTO1"];
						commandInsert.Parameters["@Discount2"].Value = rowTemp["ISKONTO2"];
						commandInsert.Parameters["@Discount3"].Value = rowTemp["ISKONTO3"];
						commandInsert.Parameters["@Discount4"].Value = rowTemp["ISKONTO4"];
						commandInsert.Parameters["@Discount5"].Value = rowTemp["ISKONTO5"];

						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// DiscountProduct uses the same five-value discount mapping, keyed by MATRISID and
				// STOKID instead of group IDs, and also sets no @ID.
				case "DiscountProduct":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["DiscountProduct"].Rows.Count;

					if (dsLocal.Tables["DiscountProduct"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["DiscountProduct"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["DiscountProduct"].Rows[i];
						commandInsert.Parameters["@MatrixID"].Value = rowTemp["MATRISID"];
						commandInsert.Parameters["@ProductID"].Value = rowTemp["STOKID"];
						commandInsert.Parameters["@Discount1"].Value = rowTemp["ISKONTO1"];
						commandInsert.Parameters["@Discount2"].Value = rowTemp["ISKONTO2"];
						commandInsert.Parameters["@Discount3"].Value = rowTemp["ISKONTO3"];
						commandInsert.Parameters["@Discount4"].Value = rowTemp["ISKONTO4"];
						commandInsert.Parameters["@Discount5"].Value = rowTemp["ISKONTO5"];

						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Prices sets 23 parameters per row, the second most after Customers.
				case "Prices":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Prices"].Rows.Count;

					if (dsLocal.Tables["Prices"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Prices"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Prices"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@PartID"].Value = rowTemp["BOLUMID"];
						commandInsert.Parameters["@ProductID"].Value = rowTemp["STOKID"];
						commandInsert.Parameters["@Type"].Value = rowTemp["TIP"];
						commandInsert.Parameters["@NameID"].Value = rowTemp["ADIID"];
						commandInsert.Parameters["@CustomerID"].Value = rowTemp["CARIID"];
						commandInsert.Parameters["@GroupID"].Value = rowTemp["GRUPID"];
						commandInsert.Parameters["@DefaultPrice"].Value = rowTemp["DEFFIYAT"];
						commandInsert.Parameters["@ProductionPrice"].Value = rowTemp["URTFIYAT"];
						commandInsert.Parameters["@UnitID"].Value = rowTemp["BIRIMID"];
						commandInsert.Parameters["@Price"].Value = rowTemp["FIYAT"];
						commandInsert.Parameters["@CurrencyID"].Value = rowTemp["DOVIZID"];
						commandInsert.Parameters["@PaymentPlanID"].Value = rowTemp["OTPLANID"];
						commandInsert.Parameters["@VatIncluded"].Value = rowTemp["KDVDAHIL"];
						// The date columns are passed as row objects, so a DBNull date reaches the
						// command as a database null.
						commandInsert.Parameters["@StartDate"].Value = rowTemp["ILKTARIH"];
						commandInsert.Parameters["@FinishDate"].Value = rowTemp["SONTARIH"];
						commandInsert.Parameters["@PosPriceNumber"].Value = rowTemp["KASAFIYATNO"];
						commandInsert.Parameters["@UpdateDate"].Value = rowTemp["SONGUNCELTAR"];
						commandInsert.Parameters["@Discount1"].Value = rowTemp["ISKONTO1"];
						commandInsert.Parameters["@Discount2"].Value = rowTemp["ISKONTO2"];
						commandInsert.Parameters["@Discount3"].Value = rowTemp["ISKONTO3"];
						commandInsert.Parameters["@Discount4"].Value = rowTemp["ISKONTO4"];
						commandInsert.Parameters["@Discount5"].Value = rowTemp["ISKONTO5"];

						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Currencies copies both the SEMBOL and ADI pair and the ALTSEMBOL and ALTADI pair
				// for each row.
				case "Currencies":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Currencies"].Rows.Count;

					if (dsLocal.Tables["Currencies"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Currencies"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Currencies"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@Symbol"].Value = rowTemp["SEMBOL"];
						commandInsert.Parameters["@Name"].Value = rowTemp["ADI"];
						commandInsert.Parameters["@SubSymbol"].Value = rowTemp["ALTSEMBOL"];
						commandInsert.Parameters["@SubName"].Value = rowTemp["ALTADI"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Customers sets 35 parameters per row, the most of any case.
				case "Customers":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Customers"].Rows.Count;

					if (dsLocal.Tables["Customers"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Customers"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Customers"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@Code"].Value = rowTemp["KOD"];
						commandInsert.Parameters["@Name"].Value = rowTemp["ADI"];
						commandInsert.Parameters["@TaxOffice"].Value = rowTemp["VERGIDAIRESI"];
						commandInsert.Parameters["@TaxNumber"].Value = rowTemp["VERGINO"];
						commandInsert.Parameters["@Address1"].Value = rowTemp["ADRES1"];
						commandInsert.Parameters["@Address2"].Value = rowTemp["ADRES2"];
						commandInsert.Parameters["@Country"].Value = rowTemp["ULKE"];
						commandInsert.Parameters["@City"].Value = rowTemp["SEHIR"];
						commandInsert.Parameters["@County"].Value = rowTemp["ILCE"];
						commandInsert.Parameters["@Part"].Value = rowTemp["SEMT"];
						commandInsert.Parameters["@Phone1"].Value = rowTemp["TELEFON1"];
						commandInsert.Parameters["@Phone2"].Value = rowTemp["TELEFON2"];
						commandInsert.Parameters["@Fax"].Value = rowTemp["FAX"];
						commandInsert.Parameters["@GSM"].Value = rowTemp["GSM"];
						// The buy price group parameter takes ALIS_GRUPID and the sell price
						// group takes SATIS_GRUPID, so the server columns pair up in this order.
						commandInsert.Parameters["@BuyPriceGroupID"].Value = rowTemp["ALIS_GRUPID"];
						commandInsert.Parameters["@SellPriceGroupID"].Value = rowTemp["SATIS_GRUPID"];
						// ISKONTO is a single value sent to @GeneralDiscount, unlike the five-part
						// ISKONTO1 to ISKONTO5 columns of the discount and price tables.
						commandInsert.Parameters["@GeneralDiscount"].Value = rowTemp["ISKONTO"];
						commandInsert.Parameters["@LoanLimit"].Value = rowTemp["ACIK_HES_LIMIT"];
						commandInsert.Parameters["@LoanAction"].Value = rowTemp["ACIK_HES_LIMIT_TIPI"];
						commandInsert.Parameters["@CheckLimit"].Value = rowTemp["CEK_SENET_LIMIT"];
						commandInsert.Parameters["@CheckAction"].Value = rowTemp["CEK_SENET_LIMIT_TIPI"];
						commandInsert.Parameters["@BuyPRPlanID"].Value = rowTemp["ALIS_OT_PLANID"];
						commandInsert.Parameters["@SellPRPlanID"].Value = rowTemp["SATIS_OT_PLANID"];
						commandInsert.Parameters["@AuthCodeID"].Value = rowTemp["YETKIKODID"];
						commandInsert.Parameters["@TermDays"].Value = rowTemp["VADEGUNSAYISI"];
						commandInsert.Parameters["@DiscountMatrixID"].Value = rowTemp["ISKMATRISID"];
						commandInsert.Parameters["@SpecialGroup1"].Value = rowTemp["OZELGRUP1"];
						commandInsert.Parameters["@SpecialGroup2"].Value = rowTemp["OZELGRUP2"];
						commandInsert.Parameters["@SpecialGroup3"].Value = rowTemp["OZELGRUP3"];
						commandInsert.Parameters["@SpecialGroup4"].Value = rowTemp["OZELGRUP4"];
						commandInsert.Parameters["@SpecialGroup5"].Value = rowTemp["OZELGRUP5"];
						commandInsert.Parameters["@EInvoice"].Value = rowTemp["EFATKULLAN"];
						commandInsert.Parameters["@CurrencyID"].Value = rowTemp["DOVIZID"];
						commandInsert.Parameters["@SpecialArea1"].Value = rowTemp["OZELALAN1"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Balances rows have no @ID; each insert carries a KARTID and DOVIZID pair with
				// its BORC_TUTAR and ALACAK_TUTAR totals as given.
				case "Balances":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Balances"].Rows.Count;

					if (dsLocal.Tables["Balances"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Balances"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Balances"].Rows[i];
						commandInsert.Parameters["@CustomerID"].Value = rowTemp["KARTID"];
						commandInsert.Parameters["@CurrencyID"].Value = rowTemp["DOVIZID"];
						commandInsert.Parameters["@LoanTotal"].Value = rowTemp["BORC_TUTAR"];
						commandInsert.Parameters["@CreditTotal"].Value = rowTemp["ALACAK_TUTAR"];

						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// ENLEM and BOYLAM go to @Latitude and @Longitude with no conversion.
				case "Addresses":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Addresses"].Rows.Count;

					if (dsLocal.Tables["Addresses"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Addresses"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Addresses"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@CustomerID"].Value = rowTemp["KARTID"];
						commandInsert.Parameters["@Code"].Value = rowTemp["KOD"];
						commandInsert.Parameters["@Latitude"].Value = rowTemp["ENLEM"];
						commandInsert.Parameters["@Longitude"].Value = rowTemp["BOYLAM"];
						commandInsert.Parameters["@Address1"].Value = rowTemp["ADRES1"];
						commandInsert.Parameters["@Address2"].Value = rowTemp["ADRES2"];
						commandInsert.Parameters["@Country"].Value = rowTemp["ULKE"];
						commandInsert.Parameters["@City"].Value = rowTemp["SEHIR"];
						commandInsert.Parameters["@County"].Value = rowTemp["ILCE"];
						commandInsert.Parameters["@Part"].Value = rowTemp["SEMT"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Routes has no @ID. SIRANO goes to @OrderNo here, while the Units case sends the
				// same column name to @SequenceNo.
				case "Routes":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Routes"].Rows.Count;

					if (dsLocal.Tables["Routes"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Routes"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Routes"].Rows[i];
						commandInsert.Parameters["@OrderNo"].Value = rowTemp["SIRANO"];
						commandInsert.Parameters["@RouteID"].Value = rowTemp["ROTAID"];
						commandInsert.Parameters["@SellerID"].Value = rowTemp["PLASIYERID"];
						commandInsert.Parameters["@CustomerID"].Value = rowTemp["CARIID"];
						commandInsert.Parameters["@RouteDay"].Value = rowTemp["ZIYARETGUNU"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Banks reads its type from HESAPTIP, while Prices, PRPlans and Lookups read TIP.
				case "Banks":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Banks"].Rows.Count;

					if (dsLocal.Tables["Banks"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Banks"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Banks"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@Type"].Value = rowTemp["HESAPTIP"];
						commandInsert.Parameters["@AccountNo"].Value = rowTemp["HESNO"];
						commandInsert.Parameters["@CurrencyID"].Value = rowTemp["DOVIZID"];
						commandInsert.Parameters["@Name"].Value = rowTemp["BANKAADI"];
						commandInsert.Parameters["@BranchCode"].Value = rowTemp["SUBEKODU"];
						commandInsert.Parameters["@BranchName"].Value = rowTemp["SUBEADI"];
						commandInsert.Parameters["@UsingPos"].Value = rowTemp["USEPOS"];
						commandInsert.Parameters["@PosAccountDay"].Value = rowTemp["POSHESGUN"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// BOLEN, TEVKIFORANI and TAHSILORANI are copied as stored; no rate is computed
				// here.
				case "Arrests":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Arrests"].Rows.Count;

					if (dsLocal.Tables["Arrests"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Arrests"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Arrests"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@Name"].Value = rowTemp["ADI"];
						commandInsert.Parameters["@Divisor"].Value = rowTemp["BOLEN"];
						commandInsert.Parameters["@ArrestRate"].Value = rowTemp["TEVKIFORANI"];
						commandInsert.Parameters["@RevenueRate"].Value = rowTemp["TAHSILORANI"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				case "Users":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Users"].Rows.Count;

					if (dsLocal.Tables["Users"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Users"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Users"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@UserName"].Value = rowTemp["UserName"];
						commandInsert.Parameters["@NameSurname"].Value = rowTemp["NameSurname"];
						// The source column is read under the name Pasword, so the DataSet table
						// must use that exact name for the lookup to succeed.
						commandInsert.Parameters["@Password"].Value = rowTemp["Pasword"];
						commandInsert.Parameters["@Access"].Value = rowTemp["Access"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Sellers copies only an ID and ADI, which goes to @NameSurName.
				case "Sellers":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Sellers"].Rows.Count;

					if (dsLocal.Tables["Sellers"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Sellers"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Sellers"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@NameSurName"].Value = rowTemp["ADI"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Stores reads the same name, tax and address columns as Customers and sends them
				// to the same parameter names.
				case "Stores":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Stores"].Rows.Count;

					if (dsLocal.Tables["Stores"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Stores"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Stores"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@Code"].Value = rowTemp["KOD"];
						commandInsert.Parameters["@Name"].Value = rowTemp["ADI"];
						commandInsert.Parameters["@TaxOffice"].Value = rowTemp["VERGIDAIRESI"];
						commandInsert.Parameters["@TaxNumber"].Value = rowTemp["VERGINO"];
						commandInsert.Parameters["@Address1"].Value = rowTemp["ADRES1"];
						commandInsert.Parameters["@Address2"].Value = rowTemp["ADRES2"];
						commandInsert.Parameters["@Country"].Value = rowTemp["ULKE"];
						commandInsert.Parameters["@City"].Value = rowTemp["SEHIR"];
						commandInsert.Parameters["@County"].Value = rowTemp["ILCE"];
						commandInsert.Parameters["@Part"].Value = rowTemp["SEMT"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Cashes copies an ID, KOD, ADI and DOVIZID per row.
				case "Cashes":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Cashes"].Rows.Count;

					if (dsLocal.Tables["Cashes"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Cashes"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Cashes"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@Code"].Value = rowTemp["KOD"];
						commandInsert.Parameters["@Name"].Value = rowTemp["ADI"];
						commandInsert.Parameters["@CurrencyID"].Value = rowTemp["DOVIZID"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;
				// PRPlans and PRPlanDetails are written in separate calls, because each call
				// handles only the one table it is named for.
				case "PRPlans":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["PRPlans"].Rows.Count;

					if (dsLocal.Tables["PRPlans"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["PRPlans"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["PRPlans"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@State"].Value = rowTemp["DURUM"];
						commandInsert.Parameters["@Type"].Value = rowTemp["TIP"];
						commandInsert.Parameters["@Code"].Value = rowTemp["KOD"];
						commandInsert.Parameters["@Name"].Value = rowTemp["ADI"];
						commandInsert.Parameters["@AvgProduct"].Value = rowTemp["AVGSTOK"];
						commandInsert.Parameters["@AvgService"].Value = rowTemp["AVGHIZMET"];
						commandInsert.Parameters["@AvgTax"].Value = rowTemp["AVGVERGI"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				case "PRPlanDetails":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["PRPlanDetails"].Rows.Count;

					if (dsLocal.Tables["PRPlanDetails"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["PRPlanDetails"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["PRPlanDetails"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						// OTPLANID is the same column that Prices sends to @PaymentPlanID, here
						// sent to @PRPlanID.
						commandInsert.Parameters["@PRPlanID"].Value = rowTemp["OTPLANID"];
						commandInsert.Parameters["@Type"].Value = rowTemp["TIP"];
						commandInsert.Parameters["@Day"].Value = rowTemp["GUN"];
						commandInsert.Parameters["@Amount"].Value = rowTemp["MEBLAG"];
						commandInsert.Parameters["@Rate"].Value = rowTemp["ORAN"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;

				// Lookups sends TIP to @LookupType and IZAH to @Information.
				case "Lookups":
					pbStatus.Value = 0;
					pbStatus.Minimum = 0;
					pbStatus.Maximum = dsLocal.Tables["Lookups"].Rows.Count;

					if (dsLocal.Tables["Lookups"].Rows.Count > 0)
					for (int i = 0; i < dsLocal.Tables["Lookups"].Rows.Count; i++)
					{
						rowTemp = dsLocal.Tables["Lookups"].Rows[i];
						commandInsert.Parameters["@ID"].Value = rowTemp["ID"];
						commandInsert.Parameters["@LookupType"].Value = rowTemp["TIP"];
						commandInsert.Parameters["@Code"].Value = rowTemp["KOD"];
						commandInsert.Parameters["@Information"].Value = rowTemp["IZAH"];
						commandInsert.ExecuteNonQuery();
						pbStatus.Value++;
					}
					break;
			}
			// Both commands are disposed here, whichever case ran or if none matched, so they
			// cannot be reused by a later call.
			commandInsert.Dispose();
			commandUpdate.Dispose();
		}
	}
}
