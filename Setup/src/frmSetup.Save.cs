/*
 * Handles the setup form's save button, with stType choosing which group of settings to save. The
 * import/export branch builds the shared web service client on frmMain and compares the remote
 * data version with frmMain.DBVersion. When they agree, it pulls stores, cashes, sellers, lookups,
 * currencies, parameters, routes, branch links, authorisation codes and users into local tables
 * through frmMain.DBConnection, and writes rules to an encrypted text file. The program, master
 * and printer branches check their controls where needed and save control values as strings
 * through AppSettings.WriteSettingValue under the Configuration, Master and Print sections. A
 * failed check shows a message box and leaves the form open; the import/export path also closes
 * after a version mismatch.
 */
using System;
using System.IO.Ports;
using System.ServiceModel;
using System.Data.SqlServerCe;
using System.Net;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Customers;
using NorteBex;
using Sync;
using GalneNiaService;
using frmMain = Customers.frmMain;

namespace Setup
{
	public partial class frmSetup : System.Windows.Forms.Form
	{
  		/// <summary>
  		/// Runs on the UI thread, so the service calls and local inserts in the import/export
  		/// branch block the form until they finish. The only shared state it touches is the set of
  		/// frmMain static members and the values written through AppSettings.
  		/// </summary>
  		private void btnSave_Click(object sender, System.EventArgs e)
  		{

			// Each case ends in break, so one click saves exactly one settings page. A case that
			// hits a validation failure breaks or skips Close, which leaves the form open for
			// correction.
			switch (stType)
			{
        		// Import/export flow: validate the inputs, build the client, save the folders,
        		// check the version, initialise the remote side, save the connection settings,
        		// fetch every dataset, store what arrived, then close.
        		case SetupType.stImportExport:

          			if (tbWebServicePass.Text.Trim() == "" || tbWebServiceAddr.Text.Trim() == "")
          			{
		              MessageBox.Show("Servis Adresini Giriniz!");
		              break;
		            }

               // The address is always plain http with the fixed path /BMService appended to
               // whatever host or host:port text the user typed.
               EndpointAddress address = new EndpointAddress(@"http://" + tbWebServiceAddr.Text + "/BMService");
               BasicHttpBinding ws = new BasicHttpBinding();
               // BasicHttpBinding limits received messages to 65536 bytes by default. The whole
               // DataSets returned by ExecuteDS below can be much larger, so the limit is raised
               // to the maximum a 32-bit size allows.
               ws.MaxReceivedMessageSize = Int32.MaxValue;
               // The client goes into the static frmMain.ByteWS and replaces any earlier one. It
               // is created before ConnectionTestSucceed is consulted, so the new address becomes
               // the shared client even when the rest of this branch is skipped.
               frmMain.ByteWS = new BMServiceClient(ws, address);

              // These three values are written before any connection or version check. They
              // persist even when the test flag is false or the version does not match.
              // cbVerifyCurrent goes to the Master section, unlike the two folders.
              AppSettings.WriteSettingValue("Configuration", "ImportFolder", tbImportFolder.Text);
              AppSettings.WriteSettingValue("Configuration", "ExportFolder", tbExportFolder.Text);
              AppSettings.WriteSettingValue("Master", "cbVerifyCurrent", Convert.ToString(cbVerifyCurrent.Checked));

              if (ConnectionTestSucceed)
              {
                string DBVersion = "";
                try
                {
                  DisplayMessage("Data İnceleniyor...");
                  // The password and selected company name are passed on every service call in
                  // this branch. The returned string alone decides whether the import goes ahead.
                  DBVersion = frmMain.ByteWS.GetDBVersion(tbWebServicePass.Text, cbCompany.Text);
                }
                catch (WebException we)
                {
                  // The error text is built line by line: the message, the WebException status,
                  // the inner exception if present, and for HTTP failures the status as "code-name
                  // : description", for example "404-NotFound : Not Found".
                  StringBuilder sb = new StringBuilder();
                  sb.Append(string.Format("Messsage: {0}", we.Message));
                  sb.Append("\n");
                  sb.Append("Status: " + we.Status);
                  sb.Append("\n");

                  if (null != we.InnerException)
                  {
                    sb.Append("InnerException: " + we.InnerException.ToString());
                    sb.Append("\n");
                  }

                  HttpWebResponse errorResponse = we.Response as HttpWebResponse;
                  if (null != errorResponse)
                  {
                    HttpStatusCode statusCode = errorResponse.StatusCode;
                    string desc = ((int)statusCode) + "-" + statusCode + " : " + errorResponse.StatusDescription;
                    sb.Append(desc);
                    sb.Append("\n");

                    // Closing the error response releases the underlying HTTP connection held by
                    // the exception.
                    errorResponse.Close();
                  }

                  MessageBox.Show(sb.ToString());
                  DBVersion = "ESKİ";
                }
                catch (CommunicationException ce)
                {
                  // WCF transport and fault errors arrive as CommunicationException. Only the
                  // message is shown, and the same fallback version is used.
                  MessageBox.Show(string.Format("Messsage: {0}", ce.Message));
                  DBVersion = "ESKİ";
                }
                // This is a substring test, not equality, so frmMain.DBVersion may hold several
                // accepted versions in one string. If it were "A,B", a reply of "B" is found at
                // index 2 and accepted, while "C" gives -1 and is rejected.
                if (frmMain.DBVersion.IndexOf(DBVersion) == -1)
                {
                  MessageBox.Show("DATA Sürümü " + DBVersion + "! Uyumlu Olan Sürüm " + frmMain.DBVersion + "!");
                }
                else
                {
                  DisplayMessage("Data Uyarlanıyor...");
                  // InitializeDB sits outside every try block here. An exception from it leaves
                  // the handler before any connection setting is written or data is fetched.
                  frmMain.ByteWS.InitializeDB(tbWebServicePass.Text, cbCompany.Text);

                  // The address and password are saved only after the version check and
                  // InitializeDB succeed. A later setup run therefore reads back only a connection
                  // that passed the check.
                  AppSettings.WriteSettingValue("Configuration", "WebService", tbWebServiceAddr.Text);
                  AppSettings.WriteSettingValue("Configuration", "WebServicePass", tbWebServicePass.Text);
                  // DBName and CompanyCode both take the combo's display text, while CompanyID
                  // takes its SelectedValue.
                  AppSettings.WriteSettingValue("Configuration", "DBName", cbCompany.Text);
                  AppSettings.WriteSettingValue("Configuration", "CompanyCode", cbCompany.Text);
                  AppSettings.WriteSettingValue("Configuration", "CompanyID", Convert.ToString(cbCompany.SelectedValue));

                  // All eleven datasets start null. Null means "not fetched", and each storing
                  // block checks for it, so a table whose fetch failed keeps its existing local
                  // rows instead of being emptied.
                  DataSet dsStores=null, dsCashes=null, dsSellers=null, dsLookups=null, dsCurrencies=null, 
                          dsParameters=null, dsRoutes=null, dsBranchStore=null, dsUserAuth=null, dsUsers=null, dsRules=null;

                  try
                  {
                    plBatteryWarning.Visible = true;

                    // The fetches run strictly in this order, and any exception stops the
                    // remaining ones. For example, if the Currencies fetch fails, Stores, Cashes,
                    // Sellers and Lookups are stored, while Currencies, Parameters, Routes, branch
                    // links, authorisation codes, users and rules stay null and are skipped.
                    try
                    {
                    DisplayMessage("Depolar Alınıyor...");
										dsStores = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Stores",
																				"SELECT DEPO.ID, DEPO.KOD, DEPO.ADI, ADRES.VERGIDAIRESI, ADRES.VERGINO, ADRES.ADRES1, ADRES.ADRES2, " +
                                        "ADRES.ILCE, ADRES.SEMT, GRP1.KOD ULKE, GRP2.KOD SEHIR " +
                                        "FROM DEPO " +
                                        "LEFT JOIN ADRES ON (ADRES.BOLUMID = 11500) AND (ADRES.SUBTIP = 0) AND (ADRES.KARTID = DEPO.ID) AND (ADRES.SUBID=-1) " +
                                        "LEFT JOIN GRUP GRP1 ON (GRP1.TIP = 3) AND (GRP1.ID = ADRES.ULKEID) " +
                                        "LEFT JOIN GRUP GRP2 ON (GRP2.TIP = 4) AND (GRP2.ID = ADRES.SEHIRID)");

                    DisplayMessage("Kasalar Alınıyor...");
										dsCashes = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Cashes",
										  												"SELECT KASA.ID, KASA.KOD, KASA.ADI, KASA.DOVIZID FROM KASA");

                    DisplayMessage("Plasiyerler Alınıyor...");
                    dsSellers = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Sellers",
										 							                          "SELECT PLASIYER.ID, PLASIYER.ADI FROM PLASIYER");

                    DisplayMessage("Genel Parametreler Alınıyor...");
                    dsLookups = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Lookups",
                                          "SELECT GRUP.ID, GRUP.TIP, GRUP.KOD, GRUP.IZAH FROM GRUP WHERE (TIP = 10) OR (TIP = 11) OR " +
                                          "(TIP = 100)  OR (TIP = 101)  OR (TIP = 102)  OR (TIP = 103) OR " +
																					"(TIP = 104) OR (TIP = 105) OR (TIP = 106) OR (TIP = 107) OR " +
                                          "(TIP = 700) OR (TIP = 701) OR (TIP = 702) OR (TIP = 703) OR " +
                                          "(TIP = 704) OR (TIP = 705) OR (TIP = 706) OR (TIP = 707)");

                    DisplayMessage("Dövizler Alınıyor...");
                    dsCurrencies = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Currencies",
                  	                                    "SELECT DOVIZ.ID, DOVIZ.SEMBOL, DOVIZ.ADI, DOVIZ.ALTSEMBOL, DOVIZ.ALTADI FROM DOVIZ");

                    DisplayMessage("Parametreler Alınıyor...");
										dsParameters = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Parameters",
										                                    "SELECT PARAMETRE.ID, PARAMETRE.BOLUMID, PARAMETRE.PARAMETRE " +
                                                                                "FROM PARAMETRE " +
                                                                                "WHERE (PARAMETRE.BOLUMID=10000) OR " +
                                                                                "(PARAMETRE.BOLUMID=11000) OR " +
                                                                                "(PARAMETRE.BOLUMID=11200) OR " +
                                                                                "(PARAMETRE.BOLUMID=11700) OR " +
                                                                                "(PARAMETRE.BOLUMID=12700)");

                    DisplayMessage("Rotalar Alınıyor...");
                    dsRoutes = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Routes",
                  	                                    "SELECT ROTA.ID, ROTA.KOD, ROTA.ADI, ROTA.PLASIYERID FROM ROTA");

                    DisplayMessage("Şubeler Alınıyor...");
                    // SELECT * returns whatever columns the table has. The storing code reads
                    // USERSID, SUBEID, DEPOID and VARSAYILANDEPOMU by name, so a renamed column
                    // throws there, not here.
                    dsBranchStore = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "UserBranchStore",
                  	                                    "SELECT * FROM SUBE_DEPO_KULLANICI");

                    DisplayMessage("Yetki Kodları Alınıyor...");
                    // The storing code reads USERSID, YETKIKODUID, BOLUMID, FISTIP and
                    // VARSAYILAN_YETKIKODUMU from these rows by name.
                    dsUserAuth = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "UserAuth",
                  	                                    "SELECT * FROM USERS_YETKIKODU");

                    DisplayMessage("Kullanıcılar Alınıyor...");
                    // Users come from a dedicated service method rather than ExecuteDS. The
                    // storing code still expects a table named "Users" with columns USERNAME,
                    // NAMESURNAME, Pasword and ACCESS.
                    dsUsers = frmMain.ByteWS.GetUsersTable(tbWebServicePass.Text, cbCompany.Text);

                    DisplayMessage("Yetkiler Alınıyor...");
                    dsRules = frmMain.ByteWS.ExecuteDS(tbWebServicePass.Text, cbCompany.Text, "Rules",
                  	                                    "SELECT * FROM YETKI");
                    }
                    catch (Exception eX)
                    {
                      // After the message, processing carries on to the storing step with whatever
                      // datasets were fetched before the failure.
                      MessageBox.Show(eX.Message);
                    }
                  }
                  catch (WebException we)
                  {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(string.Format("Messsage: {0}", we.Message));
                    sb.Append("\n");
                    sb.Append("Status: " + we.Status);
                    sb.Append("\n");

                    if (null != we.InnerException)
                    {
                      sb.Append("InnerException: " + we.InnerException.ToString());
                      sb.Append("\n");
                    }

                    HttpWebResponse errorResponse = we.Response as HttpWebResponse;
                    if (null != errorResponse)
                    {
                      HttpStatusCode statusCode = errorResponse.StatusCode;
                      string desc = ((int)statusCode) + "-" + statusCode + " : " + errorResponse.StatusDescription;
                      sb.Append(desc);
                      sb.Append("\n");

                      errorResponse.Close();
                    }

                    MessageBox.Show(sb.ToString());
                  }

                  // All the storing runs inside one try block, in this order: stores, branch
                  // links, authorisation codes, users, rules file, cashes, sellers, currencies,
                  // lookups, parameters, routes. An exception stops every later table and leaves
                  // the failing table possibly half filled, because its old rows are already gone.
                  // Lookups catch errors per row instead.
                  DisplayMessage("Bilgiler Kaydediliyor...");
                  try
                  {
                    if (null != dsStores)
                    {
		                    // Each block builds one command on the shared frmMain.DBConnection and
		                    // reuses it for every row. The ? placeholders are filled by position,
		                    // so the order of the Add calls must follow the column list in the
		                    // INSERT text.
		                    SqlCeCommand cmd = new SqlCeCommand();
	                      cmd.Connection = frmMain.DBConnection;
	                      cmd.CommandText = "INSERT INTO Stores ( ID, Code, Name, TaxOffice, TaxNumber,  " +
																																												"Address1, Address2, Country, City, County,  " +
			                                                    "Part ) " +
			                                                    "VALUES (  ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? )";

	                      cmd.Parameters.Clear();
	                      // The last argument of Add is a source column name, which only matters
	                      // when a data adapter fills parameters. The loop below sets Value
	                      // directly from the fetched Turkish column names, so these names are not
	                      // used to read the rows.
	                      cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                      cmd.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 20, "Code");
	                      cmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 40, "Name");
	                      cmd.Parameters.Add("@TaxOffice", System.Data.SqlDbType.NVarChar, 20, "TaxOffice");
	                      cmd.Parameters.Add("@TaxNumber", System.Data.SqlDbType.NVarChar, 20, "TaxNumber");
	                      cmd.Parameters.Add("@Address1", System.Data.SqlDbType.NVarChar, 40, "Address1");
	                      cmd.Parameters.Add("@Address2", System.Data.SqlDbType.NVarChar, 40, "Address2");
	                      cmd.Parameters.Add("@Country", System.Data.SqlDbType.NVarChar, 30, "Country");
	                      cmd.Parameters.Add("@City", System.Data.SqlDbType.NVarChar, 30, "City");
	                      cmd.Parameters.Add("@County", System.Data.SqlDbType.NVarChar, 30, "County");
	                      cmd.Parameters.Add("@Part", System.Data.SqlDbType.NVarChar, 30, "Part");

  	                    // The DELETE text comes after the dataset null check and before the loop,
  	                    // so the local table is cleared only when fresh rows are in hand.
  	                    DB.ExecuteNonQuery("DELETE FROM Stores");
  	                    foreach (DataRow row in dsStores.Tables["Stores"].Rows)
  	                    {
  	                    	// Every parameter is overwritten on each pass, so no value carries
  	                    	// over from the previous row. DBNull values from the left joins are
  	                    	// passed into the insert unchanged.
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@Code"].Value = row["KOD"];
   	                    	cmd.Parameters["@Name"].Value = row["ADI"];
   	                    	cmd.Parameters["@TaxOffice"].Value = row["VERGIDAIRESI"];
   	                    	cmd.Parameters["@TaxNumber"].Value = row["VERGINO"];
   	                    	cmd.Parameters["@Address1"].Value = row["ADRES1"];
   	                    	cmd.Parameters["@Address2"].Value = row["ADRES2"];
   	                    	cmd.Parameters["@Country"].Value = row["ULKE"];
   	                    	cmd.Parameters["@City"].Value = row["SEHIR"];
   	                    	// This mapping does not follow the SELECT order: County takes ILCE and
   	                    	// Part takes SEMT, while Country and City take the ULKE and SEHIR
   	                    	// aliases.
   	                    	cmd.Parameters["@County"].Value = row["ILCE"];
   	                    	cmd.Parameters["@Part"].Value = row["SEMT"];

 	                      // One INSERT runs per fetched row. An empty result leaves the table
 	                      // empty after the DELETE above.
 	                      cmd.ExecuteNonQuery();
 	                    }

	                      cmd.Dispose();
	                    }

                    if (null!=dsBranchStore)
                    {
		                      // Holds the branch/store links per user; IsDefaultStore is declared
		                      // TinyInt to take the VARSAYILANDEPOMU flag.
		                      SqlCeCommand cmd = new SqlCeCommand();
	                      cmd.Connection = frmMain.DBConnection;

	                      cmd.CommandText = "INSERT INTO UserBranchStore ( ID, UserID, BranchID, StoreID, IsDefaultStore ) " +
			                                    "VALUES (  ?, ?, ?, ?, ? )";

	                      cmd.Parameters.Clear();
	                      cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                      cmd.Parameters.Add("@UserID", System.Data.SqlDbType.Int, 4, "UserID");
	                      cmd.Parameters.Add("@BranchID", System.Data.SqlDbType.Int, 4, "BranchID");
	                      cmd.Parameters.Add("@StoreID", System.Data.SqlDbType.Int, 4, "StoreID");
	                      cmd.Parameters.Add("@IsDefaultStore", System.Data.SqlDbType.TinyInt, 1, "IsDefaultStore");

  	                    // Cleared only inside the null check, matching the other tables.
  	                    DB.ExecuteNonQuery("DELETE FROM UserBranchStore");
  	                    foreach (DataRow row in dsBranchStore.Tables["UserBranchStore"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
  	                    	// Here, and in the authorisation block, the user key is read from
  	                    	// USERSID as returned by the SELECT *.
  	                    	cmd.Parameters["@UserID"].Value = row["USERSID"];
  	                    	cmd.Parameters["@BranchID"].Value = row["SUBEID"];
  	                    	cmd.Parameters["@StoreID"].Value = row["DEPOID"];
   	                    	cmd.Parameters["@IsDefaultStore"].Value = row["VARSAYILANDEPOMU"];

 	                      cmd.ExecuteNonQuery();
 	                    }

	                      cmd.Dispose();
	                    }

                    if (null!=dsUserAuth)
                    {
		                      // Authorisation codes per user, section and document type. DocID
		                      // takes FISTIP, and IsDefaultAuthCode takes VARSAYILAN_YETKIKODUMU.
		                      SqlCeCommand cmd = new SqlCeCommand();
	                      cmd.Connection = frmMain.DBConnection;

	                      cmd.CommandText = "INSERT INTO UserAuth ( ID, UserID, AuthID, PartID, DocID, IsDefaultAuthCode ) " +
			                                    "VALUES (  ?, ?, ?, ?, ?, ? )";

	                      cmd.Parameters.Clear();
	                      cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                      cmd.Parameters.Add("@UserID", System.Data.SqlDbType.Int, 4, "UserID");
	                      cmd.Parameters.Add("@AuthID", System.Data.SqlDbType.Int, 4, "AuthID");
	                      cmd.Parameters.Add("@PartID", System.Data.SqlDbType.Int, 4, "PartID");
	                      cmd.Parameters.Add("@DocID", System.Data.SqlDbType.Int, 4, "DocID");
	                      cmd.Parameters.Add("@IsDefaultAuthCode", System.Data.SqlDbType.TinyInt, 1, "IsDefaultAuthCode");

  	                    DB.ExecuteNonQuery("DELETE FROM UserAuth");
  	                    foreach (DataRow row in dsUserAuth.Tables["UserAuth"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
  	                    	cmd.Parameters["@UserID"].Value = row["USERSID"];
  	                    	cmd.Parameters["@AuthID"].Value = row["YETKIKODUID"];
  	                    	cmd.Parameters["@PartID"].Value = row["BOLUMID"];
  	                    	cmd.Parameters["@DocID"].Value = row["FISTIP"];
   	                    	cmd.Parameters["@IsDefaultAuthCode"].Value = row["VARSAYILAN_YETKIKODUMU"];

 	                      cmd.ExecuteNonQuery();
 	                    }

	                      cmd.Dispose();
	                    }

                    if (null!=dsUsers)
                    {
                    	// Here the DELETE comes before the command is built rather than after, but
                    	// it is still inside the null check, so the effect is the same as in the
                    	// other blocks.
                    	DB.ExecuteNonQuery("DELETE FROM Users");

		                      SqlCeCommand cmd = new SqlCeCommand();
	                      cmd.Connection = frmMain.DBConnection;

	                      cmd.CommandText = "INSERT INTO Users ( ID, UserName, NameSurname, Password, Access ) " +
			                                    "VALUES (  ?, ?, ?, ?, ? )";

	                      cmd.Parameters.Clear();
	                      cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                      cmd.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar, 10, "UserName");
	                      cmd.Parameters.Add("@NameSurname", System.Data.SqlDbType.NVarChar, 40, "NameSurname");
	                      cmd.Parameters.Add("@Password", System.Data.SqlDbType.NVarChar, 40, "Password");
	                      cmd.Parameters.Add("@Access", System.Data.SqlDbType.NVarChar, 200, "Access");

  	                    foreach (DataRow row in dsUsers.Tables["Users"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@UserName"].Value = row["USERNAME"];
   	                    	cmd.Parameters["@NameSurname"].Value = row["NAMESURNAME"];
   	                    	// The source column is read under the name "Pasword" exactly as
   	                    	// written. The service's users table must use that spelling, or the
   	                    	// indexer throws and the remaining tables are skipped.
   	                    	cmd.Parameters["@Password"].Value = row["Pasword"];
   	                    	cmd.Parameters["@Access"].Value = row["ACCESS"];

 	                      cmd.ExecuteNonQuery();
 	                    }

	                      cmd.Dispose();
	                    }

                    if (null!=dsRules)
                    {
                      // The list uses '=' as its name/value separator, so each appended line reads
                      // as a key and value pair.
                      TStringList sl = new TStringList();
                      sl.NameValueSeparator = '=';

	  	                    foreach (DataRow row in dsRules.Tables["Rules"].Rows)
  	                    {
                      	// Each rule row becomes seven lines keyed "USERID-BOLUMID-n", with n fixed
                      	// per column: 1 GORME, 2 YENI, 3 SIL, 4 DEGISTIR, 5 YAZDIR, 6 SIFRESOR, 7
                      	// SIFRE. For example, a row with USERID 3, BOLUMID 42 and GORME 1 gives
                      	// "3-42-1=1" as its first line.
                      	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-1=" + Convert.ToString(row["GORME"]));
                       	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-2=" + Convert.ToString(row["YENI"]));
                       	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-3=" + Convert.ToString(row["SIL"]));
                       	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-4=" + Convert.ToString(row["DEGISTIR"]));
                       	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-5=" + Convert.ToString(row["YAZDIR"]));
                       	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-6=" + Convert.ToString(row["SIFRESOR"]));
                       	sl.Append(Convert.ToString(row["USERID"]) + "-" + Convert.ToString(row["BOLUMID"]) + "-7=" + Convert.ToString(row["SIFRE"]));
  	                    }

                      // The whole list text is replaced by the output of CryptoAPI.EncryptString
                      // before saving, so the file holds only the encrypted form. Any reader must
                      // decrypt it with the same second argument.
                      sl.Text = CryptoAPI.EncryptString(sl.Text, "<ENCRYPTION_KEY>");
                      // The file name is appended to ApplicationPath with no separator, so
                      // ApplicationPath must already end with a directory separator.
                      sl.SaveToFile(frmMain.ApplicationPath + @"Rules.Txt");
                    }

                    if (null != dsCashes)
                    {
	                      SqlCeCommand cmd = new SqlCeCommand();
                      cmd.Connection = frmMain.DBConnection;

                      // Cashes keep the remote currency ID as CurrencyID, taken from DOVIZID.
                      cmd.CommandText = "INSERT INTO Cashes ( ID, Code, Name, CurrencyID ) " +
		                                    "VALUES (  ?, ?, ?, ? )";

                      cmd.Parameters.Clear();
                      cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
                      cmd.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 20, "Code");
                      cmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 60, "Name");
                      cmd.Parameters.Add("@CurrencyID", System.Data.SqlDbType.Int, 4, "CurrencyID");

  	                    DB.ExecuteNonQuery("DELETE FROM Cashes");
  	                    foreach (DataRow row in dsCashes.Tables["Cashes"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@Code"].Value = row["KOD"];
   	                    	cmd.Parameters["@Name"].Value = row["ADI"];
   	                    	cmd.Parameters["@CurrencyID"].Value = row["DOVIZID"];
 	                      cmd.ExecuteNonQuery();
 	                    }

                      cmd.Dispose();
                    }

                    if (null != dsSellers)
                    {
	                      SqlCeCommand cmd = new SqlCeCommand();
                      cmd.Connection = frmMain.DBConnection;

                      // The local Sellers table stores the remote ADI value in its NAMESURNAME
                      // column.
                      cmd.CommandText = "INSERT INTO Sellers ( ID, NAMESURNAME ) " +
		                                    "VALUES (  ?, ? )";

                      cmd.Parameters.Clear();
                      cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
                      cmd.Parameters.Add("@NameSurName", System.Data.SqlDbType.NVarChar, 40, "NameSurname");

  	                    DB.ExecuteNonQuery("DELETE FROM Sellers");
  	                    foreach (DataRow row in dsSellers.Tables["Sellers"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@NameSurName"].Value = row["ADI"];
 	                      cmd.ExecuteNonQuery();
 	                    }

                      cmd.Dispose();
                    }

                    if (null!=dsCurrencies)
                    {
	                      SqlCeCommand cmd = new SqlCeCommand();
                      cmd.Connection = frmMain.DBConnection;

                      // The Symbol and SubSymbol parameters are sized at 5 characters, and Name
                      // and SubName at 30.
                      cmd.CommandText = "INSERT INTO Currencies ( ID, Symbol, Name, SubSymbol, SubName ) " +
			                                  "VALUES (  ?, ?, ?, ?, ? )";

	                    cmd.Parameters.Clear();
	                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                    cmd.Parameters.Add("@Symbol", System.Data.SqlDbType.NVarChar, 5, "Symbol");
	                    cmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 30, "Name");
	                    cmd.Parameters.Add("@SubSymbol", System.Data.SqlDbType.NVarChar, 5, "SubSymbol");
	                    cmd.Parameters.Add("@SubName", System.Data.SqlDbType.NVarChar, 30, "SubName");

  	                    DB.ExecuteNonQuery("DELETE FROM Currencies");
  	                    foreach (DataRow row in dsCurrencies.Tables["Currencies"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@Symbol"].Value = row["SEMBOL"];
   	                    	cmd.Parameters["@Name"].Value = row["ADI"];
   	                    	cmd.Parameters["@SubSymbol"].Value = row["ALTSEMBOL"];
   	                    	cmd.Parameters["@SubName"].Value = row["ALTADI"];
 	                      cmd.ExecuteNonQuery();
 	                    }

                      cmd.Dispose();
                    }

                    if (null!=dsLookups)
                    {	
	                      SqlCeCommand cmd = new SqlCeCommand();
                      cmd.Connection = frmMain.DBConnection;

                      cmd.CommandText = "INSERT INTO Lookups ( ID, LookupType, Code, Information ) " +
			                                  "VALUES ( ?, ?, ?, ? )";

	                    cmd.Parameters.Clear();
	                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                    cmd.Parameters.Add("@LookupType", System.Data.SqlDbType.Int, 4, "LookupType");
	                    cmd.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 20, "Code");
	                    cmd.Parameters.Add("@Information", System.Data.SqlDbType.NVarChar, 40, "Information");

											 DB.ExecuteNonQuery("DELETE FROM Lookups WHERE (LookupType = 10) OR (LookupType = 11) OR " +
																					"(LookupType = 100)  OR (LookupType = 101)  OR (LookupType = 102)  OR " +
																					"(LookupType = 103) OR (LookupType = 104) OR (LookupType = 105) OR " +
                                          "(LookupType = 106) OR (LookupType = 107) OR " +
                                          "(LookupType = 700) OR (LookupType = 701) OR (LookupType = 702) OR " +
                                          "(LookupType = 703) OR (LookupType = 704) OR (LookupType = 705) OR " +
                                          "(LookupType = 706) OR (LookupType = 707)");
      	              foreach (DataRow row in dsLookups.Tables["Lookups"].Rows)
      	              {
    			              // Unlike the other tables, each lookup row has its own try block. A
    			              // failing row shows a message box and the loop moves on, so several
    			              // bad rows produce one box each and the remaining tables are still
    			              // stored.
    			              try
    	                    {
	  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@LookupType"].Value = row["TIP"];
   	                    	cmd.Parameters["@Code"].Value = row["KOD"];
   	                    	cmd.Parameters["@Information"].Value = row["IZAH"];
 	                    	    cmd.ExecuteNonQuery();
	                    	}
		                    catch (Exception eX)
		                    {
		                      MessageBox.Show(eX.Message);
		                    }
                      }

                      cmd.Dispose();
                    }

                    if (null!=dsParameters)
                    {
	                      SqlCeCommand cmd = new SqlCeCommand();
                      cmd.Connection = frmMain.DBConnection;

                      cmd.CommandText = "INSERT INTO Parameters ( ID, SectionID, ParameterText ) " +
			                                  "VALUES ( ?, ?, ? )";
	                    cmd.Parameters.Clear();
	                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                    cmd.Parameters.Add("@SectionID", System.Data.SqlDbType.Int, 4, "SectionID");
	                    // ParameterText is NText with no size, so long parameter text is not
	                    // limited by a declared length.
	                    cmd.Parameters.Add("@ParameterText", System.Data.SqlDbType.NText);

  	                    DB.ExecuteNonQuery("DELETE FROM Parameters WHERE (SectionID = 10000) OR (SectionID = 11000) OR (SectionID = 11200) OR (SectionID = 11700) OR (SectionID = 12700)");
  	                    foreach (DataRow row in dsParameters.Tables["Parameters"].Rows)
  	                    {
  	                    	cmd.Parameters["@ID"].Value = row["ID"];
   	                    	cmd.Parameters["@SectionID"].Value = row["BOLUMID"];
   	                    	cmd.Parameters["@ParameterText"].Value = row["PARAMETRE"];
 	                      cmd.ExecuteNonQuery();
 	                    }

                      cmd.Dispose();
                    }

                    if (null!=dsRoutes)
                    {
	                    SqlCeCommand cmd = new SqlCeCommand();
	                    cmd.Connection = frmMain.DBConnection;

	                    // The routes dataset, whose table is named "Routes", is written into the
	                    // local RouteCard table. SellerID takes PLASIYERID.
	                    cmd.CommandText = "INSERT INTO RouteCard ( ID, Code, Name, SellerID ) " +
	                    		                "VALUES (  ?, ?, ?, ? )";

	                    cmd.Parameters.Clear();
	                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
	                    cmd.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 20, "Code");
	                    cmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 40, "Name");
	                    cmd.Parameters.Add("@SellerID", System.Data.SqlDbType.Int, 4, "SellerID");

	                    DB.ExecuteNonQuery("DELETE FROM RouteCard");
	                    foreach (DataRow row in dsRoutes.Tables["Routes"].Rows)
	                    {
	                    	cmd.Parameters["@ID"].Value = row["ID"];
	                     	cmd.Parameters["@Code"].Value = row["KOD"];
	                     	cmd.Parameters["@Name"].Value = row["ADI"];
	                      cmd.Parameters["@SellerID"].Value = row["PLASIYERID"];
	                      cmd.ExecuteNonQuery();
	                    }

	                    cmd.Dispose();
                    }

                  }
                  catch (Exception eX)
                  {
                    MessageBox.Show(eX.Message);
                  }

                  // This is set whenever the version check passed, even if fetching or storing
                  // showed errors. Only the skipped and mismatch paths leave ResultCode unchanged.
                  frmMain.ResultCode = "ConnectionOK";

                }
              }

              // Reached on every path past the empty-field check: the connection test is false,
              // the version does not match, or the import ran. Each of them hides the panel and
              // closes the form.
              plBatteryWarning.SendToBack();
              plBatteryWarning.Visible = false;
              this.Close();
              break;

        		case SetupType.stProgram:
        			// SetupOk starts true, and each failed check turns it false without stopping.
        			// All four combos are checked, so the user sees a separate box for every
        			// missing choice.
        			bool SetupOk;

							SetupOk = true;
							if (cbDefaultSeller.SelectedIndex == -1)
							{
							  SetupOk = false;
							  MessageBox.Show("Varsayılan Plasiyer Seçilmemiş!");
							}
							if (cbDefaultCash.SelectedIndex == -1)
							{
							  SetupOk = false;
							 MessageBox.Show("Varsayılan Kasa Seçilmemiş!");
							}

							if (cbDefaultStore.SelectedIndex == -1)
							{
							  SetupOk = false;
							  MessageBox.Show("Varsayılan Depo Seçilmemiş!");
							}

              if (cbLocalCurrency.SelectedIndex == -1)
              {
                SetupOk = false;
                MessageBox.Show("Yerel Para Birimi Seçilmemiş!");
              }

              if (SetupOk)
              {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

								AppSettings.WriteSettingValue("Configuration", "DefaultSellerID", Convert.ToString(cbDefaultSeller.SelectedValue));
								AppSettings.WriteSettingValue("Configuration", "DefaultSellerName", cbDefaultSeller.Text);
								AppSettings.WriteSettingValue("Configuration", "DefaultCashID", Convert.ToString(cbDefaultCash.SelectedValue));
								AppSettings.WriteSettingValue("Configuration", "DefaultCashName", cbDefaultCash.Text);
								AppSettings.WriteSettingValue("Configuration", "DefaultStoreName", cbDefaultStore.Text);
								AppSettings.WriteSettingValue("Configuration", "DefaultStoreID", Convert.ToString(cbDefaultStore.SelectedValue));
								AppSettings.WriteSettingValue("Configuration", "ReturnStoreName", cbReturnStore.Text);
								AppSettings.WriteSettingValue("Configuration", "ReturnStoreID", Convert.ToString(cbReturnStore.SelectedValue));

								AppSettings.WriteSettingValue("Configuration", "LocalCurrencyName", cbLocalCurrency.Text);
								AppSettings.WriteSettingValue("Configuration", "LocalCurrencyID", Convert.ToString(cbLocalCurrency.SelectedValue));
                // frmMain's static currency fields are updated as well as the stored settings, so
                // the running program uses the new local currency straight away. Convert.ToInt32
                // relies on SelectedValue being numeric.
                frmMain.LocalCurrencyID = Convert.ToInt32(cbLocalCurrency.SelectedValue);
                frmMain.LocalCurrencySymbol = cbLocalCurrency.Text;
                
  							// The loop counts cbParts.Items but reads each entry from the
  							// DataSource cast to an ArrayList of gnComboItem, so the combo must be
  							// bound to that list. Keys are suffixed with the item's ItemID; ItemID
  							// 7 gives "FirstCode-7", "TotalLength-7", "Counter-7" and
  							// "PadToRight-7".
  							for (int i=0; i<cbParts.Items.Count; i++)
  							{
                  gnComboItem ci = (gnComboItem)((ArrayList)cbParts.DataSource)[i];

                  AppSettings.WriteSettingValue("Configuration", "FirstCode-" + ci.ItemID, ci.FirstCode);
                  AppSettings.WriteSettingValue("Configuration", "TotalLength-" + ci.ItemID, Convert.ToString(ci.TotalLength));
                  AppSettings.WriteSettingValue("Configuration", "Counter-" + ci.ItemID, Convert.ToString(ci.Counter));

  								// PadToRight is stored as "1" or "0", unlike the "True"/"False"
  								// strings Convert.ToString writes for the check boxes, so code
  								// reading it back must parse digits.
  								if (ci.PadToRight)
  								{
  									AppSettings.WriteSettingValue("Configuration", "PadToRight-" + ci.ItemID, "1");
  								}
  								else
  								{
  									AppSettings.WriteSettingValue("Configuration", "PadToRight-" + ci.ItemID, "0");
  								}
  							}

  		        // The cursor is reset and the form closed only when every check passed; otherwise
  		        // the form stays open with nothing written.
  		        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
  						  this.Close();
  						}
              break;

		      	case SetupType.stMaster:
		      		// These two options exclude each other. With both checked, a message is shown,
		      		// no Master setting is written and the form stays open.
		      		if (cbUseCurrency.Checked && cbUseDetailSA.Checked)
		      		{
		      			MessageBox.Show("Satırda Döviz vs Özel Alan aynı anda kullanılamaz!");
		      		}
		      		else
		      		{
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			      			// Check boxes are saved through Convert.ToString as "True" or "False",
			      			// and each key in this branch matches the control's name.
			      			AppSettings.WriteSettingValue("Master", "cbUseCurrency", Convert.ToString(cbUseCurrency.Checked));
			            AppSettings.WriteSettingValue("Master", "cbUseDiscounts", Convert.ToString(cbUseDiscounts.Checked));
			            AppSettings.WriteSettingValue("Master", "cbUsePRPlans", Convert.ToString(cbUsePRPlans.Checked));
			            AppSettings.WriteSettingValue("Master", "cbPrintAfterSave", Convert.ToString(cbPrintAfterSave.Checked));
			            AppSettings.WriteSettingValue("Master", "cbGoRevenueAfterSave", Convert.ToString(cbGoRevenueAfterSave.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCountPacket", Convert.ToString(cbCountPacket.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCountQuantity", Convert.ToString(cbCountQuantity.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCountLine", Convert.ToString(cbCountLine.Checked));
			            AppSettings.WriteSettingValue("Master", "cbJoinSameRows", Convert.ToString(cbJoinSameRows.Checked));
			            AppSettings.WriteSettingValue("Master", "cbSaveDateAndSP", Convert.ToString(cbSaveDateAndSP.Checked));
          				AppSettings.WriteSettingValue("Master", "cbShowWarningOnDuplicate", Convert.ToString(cbShowWarningOnDuplicate.Checked));
			            AppSettings.WriteSettingValue("Master", "cbShowWarningOnDuplicateQty", Convert.ToString(cbShowWarningOnDuplicateQty.Checked));
			            AppSettings.WriteSettingValue("Master", "cbSortOnName", Convert.ToString(cbSortOnName.Checked));
			            AppSettings.WriteSettingValue("Master", "cbLockVAT", Convert.ToString(cbLockVAT.Checked));
			            AppSettings.WriteSettingValue("Master", "cbForcePRPlan", Convert.ToString(cbForcePRPlan.Checked));
			            AppSettings.WriteSettingValue("Master", "cbUseDetailSA", Convert.ToString(cbUseDetailSA.Checked));
     			        AppSettings.WriteSettingValue("Master", "cbUseNumericSA", Convert.ToString(cbUseNumericSA.Checked));
     			        // The text box value is saved as typed, next to its check boxes.
     			        AppSettings.WriteSettingValue("Master", "tbUseDetailSA", tbUseDetailSA.Text);
            		AppSettings.WriteSettingValue("Master", "cbBuildProductTree", Convert.ToString(cbBuildProductTree.Checked));
			            AppSettings.WriteSettingValue("Master", "cbHidePurchasePrice", Convert.ToString(cbHidePurchasePrice.Checked));
			            AppSettings.WriteSettingValue("Master", "cbSyncWaybillToConsigned", Convert.ToString(cbSyncWaybillToConsigned.Checked));
			            AppSettings.WriteSettingValue("Master", "cbShowKombiniList", Convert.ToString(cbShowKombiniList.Checked));
			            AppSettings.WriteSettingValue("Master", "cbAutoHideProducts", Convert.ToString(cbAutoHideProducts.Checked));
			            AppSettings.WriteSettingValue("Master", "cbChangeQuantity", Convert.ToString(cbChangeQuantity.Checked));
			            AppSettings.WriteSettingValue("Master", "cbChangePrice", Convert.ToString(cbChangePrice.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeDR1", Convert.ToString(cbCanChangeDR1.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeDR2", Convert.ToString(cbCanChangeDR2.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeDR3", Convert.ToString(cbCanChangeDR3.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeDR4", Convert.ToString(cbCanChangeDR4.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeDR5", Convert.ToString(cbCanChangeDR5.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeGD", Convert.ToString(cbCanChangeGD.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeDoc", Convert.ToString(cbCanChangeDoc.Checked));
			            // DR1 to DR5 are written from the form's own members, not from a control
			            // read at this point.
			            AppSettings.WriteSettingValue("Master", "DR1", DR1);
			            AppSettings.WriteSettingValue("Master", "DR2", DR2);
          				AppSettings.WriteSettingValue("Master", "DR3", DR3);
			            AppSettings.WriteSettingValue("Master", "DR4", DR4);
			            AppSettings.WriteSettingValue("Master", "DR5", DR5);
			            AppSettings.WriteSettingValue("Master", "cbTurkishKeyboard", Convert.ToString(cbTurkishKeyboard.Checked));
			            // Numeric boxes are saved through their Value converted to a string.
			            AppSettings.WriteSettingValue("Master", "ntbPriceDigitCount", Convert.ToString(ntbPriceDigitCount.Value));
			            AppSettings.WriteSettingValue("Master", "ntbQuantityDigitCount", Convert.ToString(ntbQuantityDigitCount.Value));
			            AppSettings.WriteSettingValue("Master", "cbBlockQuantity", Convert.ToString(cbBlockQuantity.Checked));
			            AppSettings.WriteSettingValue("Master", "cbBlockNewProduct", Convert.ToString(cbBlockNewProduct.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCloseRevenueAfterSave", Convert.ToString(cbCloseRevenueAfterSave.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCanChangeStore", Convert.ToString(cbCanChangeStore.Checked));
			            AppSettings.WriteSettingValue("Master", "cbAutoSync", Convert.ToString(cbAutoSync.Checked));
			            AppSettings.WriteSettingValue("Master", "cbDeleteAfterSend", Convert.ToString(cbDeleteAfterSend.Checked));
			            AppSettings.WriteSettingValue("Master", "cbCheckProductBalance", Convert.ToString(cbCheckProductBalance.Checked));
			            // Each ListView item gives one key, built from its Tag. An item tagged 5
			            // and checked is stored as "AutoSyncSection-5" = "True".
			            foreach (ListViewItem it in AutoSyncSections.Items)
			            {
            				AppSettings.WriteSettingValue("Master", "AutoSyncSection-" + Convert.ToString(it.Tag), Convert.ToString(it.Checked));
            			}
            			AppSettings.WriteSettingValue("Master", "nbtbNumberOfDaysForEdit", Convert.ToString(nbtbNumberOfDaysForEdit.Value));

			            AppSettings.WriteSettingValue("Master", "cbGPSAutoRun", Convert.ToString(cbGPSAutoRun.Checked));
			            AppSettings.WriteSettingValue("Master", "cbGPSCollectData", Convert.ToString(cbGPSCollectData.Checked));
			            AppSettings.WriteSettingValue("Master", "cbGPSCoordinate", Convert.ToString(cbGPSCoordinate.Checked));
			            AppSettings.WriteSettingValue("Master", "cbGPSPeriodically", Convert.ToString(cbGPSPeriodically.Checked));
			            // The GPS collect and send intervals are saved from their numeric editors
			            // alongside the GPS check boxes.
			            AppSettings.WriteSettingValue("Master", "neGPSCollectInterval", Convert.ToString(neGPSCollectInterval.Value));
			            AppSettings.WriteSettingValue("Master", "cbGPSSendData", Convert.ToString(cbGPSSendData.Checked));
			            AppSettings.WriteSettingValue("Master", "cbGPSSendImmediately", Convert.ToString(cbGPSSendImmediately.Checked));
			            AppSettings.WriteSettingValue("Master", "cbGPSSendPeriodically", Convert.ToString(cbGPSSendPeriodically.Checked));
			            AppSettings.WriteSettingValue("Master", "neGPSSendInterval", Convert.ToString(neGPSSendInterval.Value));


			            AppSettings.WriteSettingValue("Master", "cbShowPurchasePrice", Convert.ToString(cbShowPurchasePrice.Checked));
			            AppSettings.WriteSettingValue("Master", "cbUseWSForBalance", Convert.ToString(cbUseWSForBalance.Checked));

                  System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			      			this.Close();
				   	   }
          		break;

		      case SetupType.stPrinter:
                // The printer page has no checks: it always writes every value and closes.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			      	AppSettings.WriteSettingValue("Master", "cbPortPrefix1", cbPortPrefix1.Text);
		      		AppSettings.WriteSettingValue("Master", "cbPortPrefix2", cbPortPrefix2.Text);

			         	AppSettings.WriteSettingValue("Master", "ntTreshold1", Convert.ToString(ntTreshold1.Value));
			         	AppSettings.WriteSettingValue("Master", "ntTreshold2", Convert.ToString(ntTreshold2.Value));

			         	AppSettings.WriteSettingValue("Master", "cbPrinterActive1", Convert.ToString(cbPrinterActive1.Checked));
			         	AppSettings.WriteSettingValue("Master", "tbPrinterName1", tbPrinterName1.Text);
			         	// Ports are saved as SelectedIndex, not as a port name, so code reading
			         	// them back gets a list position, and no selection is stored as "-1".
			         	AppSettings.WriteSettingValue("Master", "cbPrinterPort1", Convert.ToString(cbPrinterPort1.SelectedIndex));

			         	AppSettings.WriteSettingValue("Master", "cbPrinterActive2", Convert.ToString(cbPrinterActive2.Checked));
			         	AppSettings.WriteSettingValue("Master", "tbPrinterName2", tbPrinterName2.Text);
			         	AppSettings.WriteSettingValue("Master", "cbPrinterPort2", Convert.ToString(cbPrinterPort2.SelectedIndex));

			         	// This key is "CalculateQuantities", without the cb prefix used by the
			         	// control and most other keys.
			         	AppSettings.WriteSettingValue("Master", "CalculateQuantities", Convert.ToString(cbCalculateQuantities.Checked));
			         	AppSettings.WriteSettingValue("Master", "cbNonZeroDocuments", Convert.ToString(cbNonZeroDocuments.Checked));

			            AppSettings.WriteSettingValue("Master", "cbPrintByNetwork", Convert.ToString(cbPrintByNetwork.Checked));
			            AppSettings.WriteSettingValue("Master", "cbPrintDetails", Convert.ToString(cbPrintDetails.Checked));
			            AppSettings.WriteSettingValue("Master", "cbPrintCodeInsteadName", Convert.ToString(cbPrintCodeInsteadName.Checked));
			            // cbPrintGrouped is also saved as its selected index.
			            AppSettings.WriteSettingValue("Master", "cbPrintGrouped", Convert.ToString(cbPrintGrouped.SelectedIndex));
			            AppSettings.WriteSettingValue("Master", "tbPrinterInitString", tbPrinterInitString.Text);
			            AppSettings.WriteSettingValue("Master", "tbEFaturaDesign", tbEFaturaDesign.Text);

			            // When the reset box is checked, the "DontAskAgain" flag of each listed
			            // operation type in the Print section is set to "False". The key uses the
			            // enum's integer value, so if opPayment were 2 its key would be
			            // "DontAskAgain-2". Left unchecked, those flags keep their values.
			            if (cbResetPrinterDefaults.Checked)
			            {
			                 AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opCustomers), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opPayment), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opProducts), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opPurchaseInvoice), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opPurchaseInvoiceReturn), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opPurchaseOrder), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opPurchaseWayBill), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opPurchaseWayBillReturn), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opRetailInvoice), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opRevenue), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opSalesInvoice), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opSalesInvoiceReturn), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opArrestedPurchaseInvoice), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opArrestedSalesInvoice), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opSalesOrder), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opSalesWayBill), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opSalesWayBillReturn), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opStockAccept), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opStockInventory), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opStockReturn), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opStoreTransfer), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opReports), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opStockIn), "False");
			              	AppSettings.WriteSettingValue("Print", "DontAskAgain-" + Convert.ToString((int)OperationType.opStockOut), "False");
			            }
			            
			  			// Works like the cbParts loop: the DataSource must be an ArrayList of
			  			// gnComboItem. The print design names go to the Configuration section,
			  			// while the other printer settings go to Master.
			  			for (int i=0; i<cbPrinterParts.Items.Count; i++)
			  			{
			            	gnComboItem ci = (gnComboItem)((ArrayList)cbPrinterParts.DataSource)[i];
			            	AppSettings.WriteSettingValue("Configuration", "PrintDesignFN-" + ci.ItemID, ci.PrintDesignFN);
			           	}

                		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			       		// The cursor is restored before the form closes on this page's only exit
			       		// path.
			       		this.Close();
			       		break;
			}
		}


	}
}
