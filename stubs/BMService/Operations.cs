// Stand-in for BMService (the sales server): the 21 operations of IBMService, each working on the
// server's SQLite data. Read-only operations answer from the ERP tables; the Set* operations store
// what the handheld uploads (documents into FATURA/SIPARIS/STK_FIS/STK_SAYIM/TAHSILAT with their lines,
// stock into STK_AYLIK, customer movements into CARI_HAREKET/CARI_AYLIK, cash/bank/cheque movements),
// give new server ids and answer with the tables the callers read back: "Message" (column
// Information, a row means the upload was refused) and "Result" (column ID, primary key: the
// handheld's ids of the documents not taken because their number already exists), and "Customers"
// (the server ids, in the order sent) for SetCustomers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace BMService
{
    public static class Operations
    {
        public static string Dispatch(string op, SoapRequest q)
        {
            object result;
            switch (op)
            {
                case "GetServerDateTime": result = GetServerDateTime(q.Str("servicePassword")); break;
                case "GetWBVersion": result = GetWBVersion(q.Str("servicePassword")); break;
                case "PrintOverNET": result = PrintOverNET(q.Str("servicePassword"), q.Str("DBName"), q.Str("CompanyCode"), q.Str("LoginUser"), q.Str("LoginPass"), q.Int("DocType"), q.Str("DocNo")); break;
                case "GetDBVersion": result = GetDBVersion(q.Str("servicePassword"), q.Str("DBName")); break;
                case "FindTrackingNumber": result = FindTrackingNumber(q.Str("servicePassword"), q.Str("DBName"), q.Str("trackingNo")); break;
                case "GetUsersTable": result = GetUsersTable(q.Str("servicePassword"), q.Str("DBName")); break;
                case "GetCompaniesTable": result = GetCompaniesTable(q.Str("servicePassword"), q.Str("DBName")); break;
                case "GetAccountSummary": result = GetAccountSummary(q.Str("servicePassword"), q.Str("DBName"), q.Int("CustomerID"), q.Date("StartDate"), q.Int("LastDetailCount")); break;
                case "ExecuteDS": result = ExecuteDS(q.Str("servicePassword"), q.Str("DBName"), q.Str("sqlTableNames"), q.Str("sqlStrings")); break;
                case "GetStoreBalances": result = GetStoreBalances(q.Str("servicePassword"), q.Str("DBName"), q.Int("StoreID")); break;
                case "SetGPSLog": result = SetGPSLog(q.Str("servicePassword"), q.Str("DBName"), q.DataSet("LogDS")); break;
                case "GetOperation": result = GetOperation(q.Str("servicePassword"), q.Str("DBName"), q.Str("DocumentNo"), q.Int("SectionID"), q.Int("SectionType"), q.Int("ProcessType")); break;
                case "GetInvoice": result = GetInvoice(q.Str("servicePassword"), q.Str("DBName"), q.Str("DocumentNo"), q.Int("ProcessType")); break;
                case "GetOperationID": result = GetOperationID(q.Str("servicePassword"), q.Str("DBName"), q.Str("DocumentNo")); break;
                case "InitializeDB": result = InitializeDB(q.Str("servicePassword"), q.Str("DBName")); break;
                case "SetInventory": result = SetInventory(q.Str("servicePassword"), q.Str("DBName"), q.DataSet("OperationDS")); break;
                case "SetOperation": result = SetOperation(q.Str("servicePassword"), q.Str("DBName"), q.DataSet("OperationDS"), q.Int("UserID"), q.Int("PartID"), q.Byte("ReceiptType"), q.Byte("IncValue"), q.Bool("CombineDetails"), q.Int("SellerID")); break;
                case "SetCustomers": result = SetCustomers(q.Str("servicePassword"), q.Str("DBName"), q.DataSet("CustomersDS"), q.Int("CurrencyID"), q.Int("UserID")); break;
                case "SetRevenuePayment": result = SetRevenuePayment(q.Str("servicePassword"), q.Str("DBName"), q.DataSet("RPDS"), q.Int("UserID"), q.Int("IWOType"), q.Bool("VerifyCurrent"), q.Str("StoreCode")); break;
                case "CheckProductBalance": result = CheckProductBalance(q.Str("servicePassword"), q.Str("DBName"), q.DataTable("dtProducts")); break;
                case "SetIWO": result = SetIWO(q.Str("servicePassword"), q.Str("DBName"), q.DataSet("IWODS"), q.Int("UserID"), q.Int("IWOType"), q.Str("StoreCode"), q.Int("LocalCurrencyID"), q.Int("SellerID"), q.Bool("VerifyCurrent"), q.Int("NumberOfDaysForEdit"), q.Bool("canEditInvoice"), q.Bool("CombineDetails")); break;
                default:
                    throw new SoapFault("s:Client", "İşlem desteklenmiyor: " + op);
            }
            return SoapResponse.Build(op, result);
        }

        #region Server, versions, companies, users

        public static DateTime GetServerDateTime(string pass)
        {
            Database.CheckPassword(pass);
            return DateTime.Now;
        }

        public static string GetWBVersion(string pass)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection sys = Database.OpenSystem())
                return Convert.ToString(Database.Scalar(sys, "SELECT DEGER FROM AYAR WHERE ANAHTAR = 'WBVERSION'"));
        }

        public static string GetDBVersion(string pass, string dbName)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
                return Convert.ToString(Database.Scalar(c, "SELECT DEGER FROM AYAR WHERE ANAHTAR = 'DBVERSION'"));
        }

        // A wrong service password gives no table at all (Setup reads that as "Hatalı Şifre!").
        public static DataSet GetCompaniesTable(string pass, string dbName)
        {
            if (!Database.PasswordOK(pass)) return null;
            DataSet ds = new DataSet();
            using (SqliteConnection c = Database.Open(dbName))
                ds.Tables.Add(Database.Query(c, "SELECT ID, KOD, ADI, PATH, SERVER, INSTANCE, AUTHENTICATION, USERNAME, PASSWORD FROM companies ORDER BY ID", "Companies"));
            return ds;
        }

        public static DataSet GetUsersTable(string pass, string dbName)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName)) { }
            DataSet ds = new DataSet();
            using (SqliteConnection sys = Database.OpenSystem())
                ds.Tables.Add(Database.Query(sys, "SELECT ID, USERNAME, NAMESURNAME, Pasword, ACCESS FROM users ORDER BY ID", "Users"));
            return ds;
        }

        // Brings the company database up to the tables the handheld side needs (made from seed.sql
        // when missing) and answers its data version.
        public static string InitializeDB(string pass, string dbName)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
            {
                Database.ApplyCompanySchema(c);
                return Convert.ToString(Database.Scalar(c, "SELECT DEGER FROM AYAR WHERE ANAHTAR = 'DBVERSION'"));
            }
        }

        public static DataSet ExecuteDS(string pass, string dbName, string sqlTableNames, string sqlStrings)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
                return Database.ExecuteDS(c, sqlTableNames, sqlStrings);
        }

        #endregion

        #region Reports and look-ups

        // Table "Report": the customer's movements (CARI_HAREKET) in local currency. With
        // LastDetailCount > 0 the last that many up to StartDate; otherwise a carried-over balance
        // (EX_HAREKET_ID -1, "DEVİR") and every movement from StartDate on.
        public static DataSet GetAccountSummary(string pass, string dbName, int customerID, DateTime startDate, int lastDetailCount)
        {
            Database.CheckPassword(pass);
            DataSet ds = new DataSet();
            DataTable rep = ds.Tables.Add("Report");
            rep.Columns.Add("EX_HAREKET_ID", typeof(int));
            rep.Columns.Add("EX_ISLEM_TARIHI", typeof(DateTime));
            rep.Columns.Add("EX_ISLEM_ACIKLAMASI", typeof(string));
            rep.Columns.Add("EX_ISLEM_TIPI", typeof(string));
            rep.Columns.Add("EX_ISLEM_TUTAR_YEREL", typeof(double));

            using (SqliteConnection c = Database.Open(dbName))
            {
                string day = startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                DataTable moves;
                if (lastDetailCount > 0)
                {
                    moves = Database.Query(c, "SELECT ID, TARIH, FISNO, ACIKLAMA, BA, TUTAR_YEREL FROM CARI_HAREKET " +
                        "WHERE CARIID = @p0 AND date(TARIH) <= date(@p1) ORDER BY TARIH DESC, ID DESC LIMIT @p2", "m", customerID, day, lastDetailCount);
                    for (int i = moves.Rows.Count - 1; i >= 0; i--) AddReportRow(rep, moves.Rows[i]);
                }
                else
                {
                    DataTable before = Database.Query(c, "SELECT COUNT(*) N, IFNULL(SUM(CASE WHEN BA = 'B' THEN TUTAR_YEREL ELSE -TUTAR_YEREL END), 0) BAKIYE " +
                        "FROM CARI_HAREKET WHERE CARIID = @p0 AND date(TARIH) < date(@p1)", "b", customerID, day);
                    if (Convert.ToInt64(before.Rows[0]["N"]) > 0)
                    {
                        double bal = Convert.ToDouble(before.Rows[0]["BAKIYE"]);
                        rep.Rows.Add(-1, startDate.Date, "DEVİR", bal < 0 ? "A" : "B", Math.Round(Math.Abs(bal), 2));
                    }
                    moves = Database.Query(c, "SELECT ID, TARIH, FISNO, ACIKLAMA, BA, TUTAR_YEREL FROM CARI_HAREKET " +
                        "WHERE CARIID = @p0 AND date(TARIH) >= date(@p1) ORDER BY TARIH, ID", "m", customerID, day);
                    foreach (DataRow r in moves.Rows) AddReportRow(rep, r);
                }
            }
            return ds;
        }

        private static void AddReportRow(DataTable rep, DataRow m)
        {
            string text = (Convert.ToString(m["FISNO"]) + " " + Convert.ToString(m["ACIKLAMA"])).Trim();
            rep.Rows.Add(Convert.ToInt32(m["ID"]), m["TARIH"], text, Convert.ToString(m["BA"]), m["TUTAR_YEREL"] == DBNull.Value ? 0.0 : Convert.ToDouble(m["TUTAR_YEREL"]));
        }

        // Table "VariableFactor": tracking number id, product id, quantity in, quantity out (empty
        // when the number is unknown).
        public static DataSet FindTrackingNumber(string pass, string dbName, string trackingNo)
        {
            Database.CheckPassword(pass);
            DataSet ds = new DataSet();
            using (SqliteConnection c = Database.Open(dbName))
                ds.Tables.Add(Database.Query(c, "SELECT T.ID, T.STOKID, " +
                    "IFNULL(SUM(CASE WHEN H.ISLEMTIPI = 0 THEN H.MIKTAR ELSE 0 END), 0) GIRISMIKTAR, " +
                    "IFNULL(SUM(CASE WHEN H.ISLEMTIPI = 1 THEN H.MIKTAR ELSE 0 END), 0) CIKISMIKTAR " +
                    "FROM STK_TAKIP T LEFT JOIN STK_FIS_HAR H ON H.TAKIPID = T.ID " +
                    "WHERE T.TAKIPNO = @p0 GROUP BY T.ID, T.STOKID", "VariableFactor", trackingNo ?? ""));
            return ds;
        }

        // What the store holds, as a document the handheld can take in: "Operations" (one header
        // with DEPOID), "Details" (one line per stock product with a positive balance, in its base
        // unit, with the default sales price), "Serials" (serial numbers in that store),
        // "SpecialGroups" (GRUP 340) and "Message".
        public static DataSet GetStoreBalances(string pass, string dbName, int storeID)
        {
            Database.CheckPassword(pass);
            DataSet ds = NewMessageSet(false);
            using (SqliteConnection c = Database.Open(dbName))
            {
                DataTable store = Database.Query(c, "SELECT ID, KOD, ADI FROM DEPO WHERE ID = @p0", "d", storeID);
                DataTable head = Database.Query(c, "SELECT ID, KOD FISNO, @p1 FISTAR, ID DEPOID, KOD DEPOKOD, ADI DEPOADI FROM DEPO WHERE ID = @p0", "Operations", storeID, DateTime.Now);
                ds.Tables.Add(head);
                int localCurrency = LocalCurrencyID(c);
                DataTable det = Database.Query(c,
                    "SELECT SA.ID, 'S' KARTTIPI, SA.KARTID, " +
                    "IFNULL((SELECT MIN(BR.ID) FROM STK_BARKOD BR WHERE BR.STOKID = SA.KARTID AND BR.BIRIMID = B0.BIRIMID), -1) BARKODID, " +
                    "SA.MEVCUT MIKTAR, B0.BIRIMID, 1.0 BIRIM1KATSAYI, " +
                    "IFNULL((SELECT B1.KATSAYI FROM STK_BIRIM B1 WHERE B1.STOKID = SA.KARTID AND B1.SIRANO = 1), 1.0) BIRIM2KATSAYI, " +
                    "IFNULL((SELECT B2.KATSAYI FROM STK_BIRIM B2 WHERE B2.STOKID = SA.KARTID AND B2.SIRANO = 2), 1.0) BIRIM3KATSAYI, " +
                    "IFNULL(F.FIYAT, 0.0) FIYAT, IFNULL(F.FIYAT, 0.0) DFIYAT, IFNULL(F.DOVIZID, @p1) DOVIZID, 1.0 KUR_YEREL, " +
                    "-1 OZELGRUP1, SA.DEPOID " +
                    "FROM STK_AYLIK SA JOIN STOK S ON S.ID = SA.KARTID " +
                    "LEFT JOIN STK_BIRIM B0 ON B0.STOKID = SA.KARTID AND B0.SIRANO = 0 " +
                    "LEFT JOIN STK_FIYAT F ON F.ID = (SELECT F2.ID FROM STK_FIYAT F2 WHERE F2.STOKID = SA.KARTID AND F2.TIP = 'S' AND F2.KASAFIYATNO = 0 " +
                    "AND F2.BIRIMID = B0.BIRIMID AND F2.CARIID = -1 ORDER BY F2.DEFFIYAT DESC, F2.ID LIMIT 1) " +
                    "WHERE SA.DEPOID = @p0 AND SA.YIL = 0 AND SA.AY = 0 AND SA.MEVCUT > 0 AND S.KARTTIPI = 'S' ORDER BY S.KOD", "Details", storeID, localCurrency);
                foreach (DataRow r in det.Rows)
                    r["KUR_YEREL"] = Rate(c, Convert.ToInt32(r["DOVIZID"]), localCurrency);
                ds.Tables.Add(det);
                DataTable ser = Database.Query(c,
                    "SELECT SA.ID FISHARID, S.STOKID, S.DEPOID CIKISDEPOID, S.SERINO, S.GRN_AY, S.GRN_BASTAR, S.GRN_SONTAR, S.GRN_BITTAR, S.GRN_BIT_TIP " +
                    "FROM STK_SERINO S JOIN STK_AYLIK SA ON SA.KARTID = S.STOKID AND SA.DEPOID = S.DEPOID AND SA.YIL = 0 AND SA.AY = 0 " +
                    "JOIN STOK K ON K.ID = S.STOKID WHERE S.DEPOID = @p0 AND S.DURUM = 0 AND SA.MEVCUT > 0 AND K.KARTTIPI = 'S'", "Serials", storeID);
                ds.Tables.Add(ser);
                ds.Tables.Add(Database.Query(c, "SELECT ID, TIP, KOD, IZAH FROM GRUP WHERE TIP = 340", "SpecialGroups"));
                if (store.Rows.Count == 0) AddMessage(ds, storeID + " numaralı depo bulunamadı!");
            }
            return ds;
        }

        // A document by number: SectionID 11002 is a stock document (STK_FIS; SectionType its FISTIP,
        // ProcessType the line direction, 0 in / 1 out, DEPOID the store of that direction),
        // 12700/12600 an invoice/waybill (FATURA; SectionType its TIP).
        public static DataSet GetOperation(string pass, string dbName, string documentNo, int sectionID, int sectionType, int processType)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
            {
                if (sectionID == 11002)
                {
                    DataTable head = Database.Query(c, "SELECT F.*, CASE WHEN @p3 = 0 THEN F.GIRISDEPOID ELSE F.CIKISDEPOID END DEPOID " +
                        "FROM STK_FIS F WHERE F.FISNO = @p0 AND F.BOLUMID = @p1 AND F.FISTIP = @p2 ORDER BY F.ID DESC LIMIT 1", "Operations", documentNo ?? "", sectionID, sectionType, processType);
                    return DocumentSet(c, head, "STKFISID", processType);
                }
                if (sectionID == 12700 || sectionID == 12600)
                {
                    DataTable head = Database.Query(c, "SELECT F.*, C.KOD CARIKOD FROM FATURA F LEFT JOIN CARI C ON C.ID = F.CARIID " +
                        "WHERE F.FISNO = @p0 AND F.BOLUMID = @p1 AND F.TIP = @p2 ORDER BY F.ID DESC LIMIT 1", "Operations", documentNo ?? "", sectionID, sectionType);
                    return DocumentSet(c, head, "FATFISID", processType);
                }
                throw new SoapFault("s:Client", sectionID + " bölümü desteklenmiyor!");
            }
        }

        // An invoice (FATURA, BOLUMID 12700) by number and type, with its customer code (CARIKOD).
        public static DataSet GetInvoice(string pass, string dbName, string documentNo, int processType)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
            {
                DataTable head = Database.Query(c, "SELECT F.*, C.KOD CARIKOD FROM FATURA F LEFT JOIN CARI C ON C.ID = F.CARIID " +
                    "WHERE F.FISNO = @p0 AND F.BOLUMID = 12700 AND F.TIP = @p1 ORDER BY F.ID DESC LIMIT 1", "Operations", documentNo ?? "", processType);
                return DocumentSet(c, head, "FATFISID", -1);
            }
        }

        private static DataSet DocumentSet(SqliteConnection c, DataTable head, string linkColumn, int islemTipi)
        {
            DataSet ds = NewMessageSet(false);
            ds.Tables.Add(head);
            int id = head.Rows.Count > 0 ? Convert.ToInt32(head.Rows[0]["ID"]) : -1;
            DataTable det = Database.Query(c, "SELECT * FROM STK_FIS_HAR WHERE @p0 > 0 AND " + linkColumn + " = @p0 AND (@p1 < 0 OR ISLEMTIPI = @p1) ORDER BY SIRANO, ID", "Details", id, islemTipi);
            ds.Tables.Add(det);
            ds.Tables.Add(Database.Query(c, "SELECT SH.FISHARID, S.STOKID, SH.CIKISDEPOID, S.SERINO, S.GRN_AY, S.GRN_BASTAR, S.GRN_SONTAR, S.GRN_BITTAR, S.GRN_BIT_TIP " +
                "FROM STK_SERINO_HAR SH JOIN STK_SERINO S ON S.ID = SH.SERINOID JOIN STK_FIS_HAR H ON H.ID = SH.FISHARID " +
                "WHERE @p0 > 0 AND H." + linkColumn + " = @p0 AND (@p1 < 0 OR H.ISLEMTIPI = @p1) ORDER BY SH.ID", "Serials", id, islemTipi));
            ds.Tables.Add(Database.Query(c, "SELECT ID, TIP, KOD, IZAH FROM GRUP WHERE TIP = 340", "SpecialGroups"));
            return ds;
        }

        // The server id of a stock document by number (a store transfer first), -1 when none.
        public static int GetOperationID(string pass, string dbName, string documentNo)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
            {
                object o = Database.Scalar(c, "SELECT ID FROM STK_FIS WHERE FISNO = @p0 ORDER BY (BOLUMID = 11002 AND FISTIP = 70) DESC, ID DESC LIMIT 1", documentNo ?? "");
                return o == null ? -1 : Convert.ToInt32(o);
            }
        }

        // "OK", or one line per product whose store balance (STK_AYLIK) does not cover what an
        // outgoing document takes out of it. Quantities are turned into base units with STK_BIRIM;
        // a changed line is checked for its increase only, deleted lines and services not at all.
        public static string CheckProductBalance(string pass, string dbName, DataTable products)
        {
            Database.CheckPassword(pass);
            if (products == null) throw new SoapFault("s:Client", "Ürün tablosu boş!");
            Dictionary<string, double> need = new Dictionary<string, double>();
            Dictionary<string, string> names = new Dictionary<string, string>();
            List<string> order = new List<string>();
            using (SqliteConnection c = Database.Open(dbName))
            {
                foreach (DataRow r in products.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    int opType = I(r, "OperationType", 70);
                    if (!IsOutgoing(opType)) continue;
                    int product = I(r, "ProductID", -1);
                    int store = I(r, "StoreOutID", -1);
                    if (store <= 0) store = I(r, "StoreID", -1);
                    if (product <= 0 || store <= 0) continue;
                    object kind = Database.Scalar(c, "SELECT KARTTIPI FROM STOK WHERE ID = @p0", product);
                    if (kind == null || Convert.ToString(kind) != "S") continue;
                    double factor = UnitFactor(c, product, I(r, "UnitID", -1));
                    double qty = D(r, "Quantity") * factor;
                    if (r.RowState == DataRowState.Modified && r.Table.Columns.Contains("Quantity") && r["Quantity", DataRowVersion.Original] != DBNull.Value)
                        qty -= Convert.ToDouble(r["Quantity", DataRowVersion.Original]) * factor;
                    string key = product + "/" + store;
                    if (!need.ContainsKey(key)) { need[key] = 0; order.Add(key); }
                    need[key] += qty;
                    string name = S(r, "Name");
                    if (name == "") name = Convert.ToString(Database.Scalar(c, "SELECT ADI FROM STOK WHERE ID = @p0", product));
                    names[key] = name;
                }
                StringBuilder sb = new StringBuilder();
                foreach (string key in order)
                {
                    if (need[key] <= 0) continue;
                    string[] p = key.Split('/');
                    object have = Database.Scalar(c, "SELECT MEVCUT FROM STK_AYLIK WHERE KARTID = @p0 AND DEPOID = @p1 AND YIL = 0 AND AY = 0", int.Parse(p[0]), int.Parse(p[1]));
                    double h = have == null ? 0 : Convert.ToDouble(have);
                    if (need[key] > h + 0.000001)
                    {
                        if (sb.Length > 0) sb.Append("\r\n");
                        sb.Append(names[key] + " Adlı Stok İçin Mevcut Yeterli Değil! (Mevcut: " + h.ToString("0.###", CultureInfo.GetCultureInfo("tr-TR")) + ")");
                    }
                }
                return sb.Length == 0 ? "OK" : sb.ToString();
            }
        }

        // Records a print request for the document (by type and number) in YAZDIRMA; true when the
        // document exists.
        public static bool PrintOverNET(string pass, string dbName, string companyCode, string loginUser, string loginPass, int docType, string docNo)
        {
            Database.CheckPassword(pass);
            using (SqliteConnection c = Database.Open(dbName))
            {
                string table;
                object id = FindDocument(c, docType, docNo ?? "", out table);
                if (id == null) return false;
                Database.Exec(c, "INSERT INTO YAZDIRMA (ID, FIRMAKOD, KULLANICI, BELGETIP, TABLO, BELGEID, BELGENO, TARIH, DURUM) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 0)",
                    Database.NextId(c, "YAZDIRMA"), string.IsNullOrEmpty(companyCode) ? dbName : companyCode, loginUser ?? "", docType, table, Convert.ToInt32(id), docNo, DateTime.Now);
                return true;
            }
        }

        private static object FindDocument(SqliteConnection c, int docType, string docNo, out string table)
        {
            DocKind k = Kind(docType);
            if (k != null && !k.Order)
            {
                table = "FATURA";
                return Database.Scalar(c, "SELECT ID FROM FATURA WHERE FISNO = @p0 AND BOLUMID = @p1 AND TIP = @p2", docNo, k.Bolum, k.Tip);
            }
            if (k != null && k.Order)
            {
                table = "SIPARIS";
                return Database.Scalar(c, "SELECT ID FROM SIPARIS WHERE FISNO = @p0 AND TIP = @p1", docNo, k.Tip);
            }
            if (docType == 150 || docType == 160)
            {
                table = "TAHSILAT";
                return Database.Scalar(c, "SELECT ID FROM TAHSILAT WHERE FISNO = @p0 AND TIP = @p1", docNo, docType);
            }
            if (docType == 10)
            {
                table = "STK_SAYIM";
                return Database.Scalar(c, "SELECT ID FROM STK_SAYIM WHERE FISNO = @p0", docNo);
            }
            table = "STK_FIS";
            return Database.Scalar(c, "SELECT ID FROM STK_FIS WHERE FISNO = @p0 AND BOLUMID = 11002", docNo);
        }

        #endregion

        #region Uploads

        public static bool SetGPSLog(string pass, string dbName, DataSet logDS)
        {
            Database.CheckPassword(pass);
            if (logDS == null || logDS.Tables.Count == 0) return false;
            DataTable t = logDS.Tables.Contains("GPSLog") ? logDS.Tables["GPSLog"] : logDS.Tables[0];
            using (SqliteConnection c = Database.Open(dbName))
            using (SqliteTransaction tr = c.BeginTransaction())
            {
                foreach (DataRow r in t.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    Database.Exec(c, "INSERT INTO GPS_LOG (ID, PLASIYERID, ENLEM, BOYLAM, TARIH, SAAT, HIZ, YUKSEKLIK, KAYITTAR, MOBILID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                        Database.NextId(c, "GPS_LOG"), I(r, "SellerID", -1), S(r, "Latitude"), S(r, "Longitude"), V(r, "LogDate"), V(r, "LogTime"), I(r, "Speed", 0), D(r, "Altitude"), DateTime.Now, I(r, "ID", -1));
                }
                tr.Commit();
            }
            return true;
        }

        // Stock counts (Operations + Details by OperationID) into STK_SAYIM / STK_SAYIM_HAR.
        public static DataSet SetInventory(string pass, string dbName, DataSet ods)
        {
            Database.CheckPassword(pass);
            DataSet ds = NewMessageSet(true);
            using (SqliteConnection c = Database.Open(dbName))
            {
                SqliteTransaction tr = c.BeginTransaction();
                try
                {
                    DataTable ops = RequireTable(ods, "Operations");
                    DataTable dets = ods.Tables["Details"];
                    foreach (DataRow op in Rows(ops))
                    {
                        string no = S(op, "DocumentNo");
                        if (Database.Scalar(c, "SELECT ID FROM STK_SAYIM WHERE FISNO = @p0", no) != null)
                        {
                            AddResult(ds, I(op, "ID", -1));
                            continue;
                        }
                        int id = Database.NextId(c, "STK_SAYIM");
                        int customer = I(op, "CustomerID", -1);
                        Database.Exec(c, "INSERT INTO STK_SAYIM (ID, FISNO, TARIH, ACIKLAMA, CARIID, PLASIYERID, USERID, KAYITTAR, MOBILID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                            id, no, V(op, "CreationDate") ?? DateTime.Now, S(op, "Notes"), customer, I(op, "SellerID", -1), I(op, "LogUserID", -1), DateTime.Now, I(op, "ID", -1));
                        int seq = 0;
                        foreach (DataRow d in Rows(dets))
                        {
                            if (I(d, "OperationID", -2) != I(op, "ID", -1)) continue;
                            int product = ResolveProduct(c, I(d, "ProductID", -1), S(d, "Code"));
                            if (product < 0)
                                throw new UploadRefused(S(d, "Code") + " kodlu ürün sunucuda bulunamadı! (" + no + ")");
                            Database.Exec(c, "INSERT INTO STK_SAYIM_HAR (ID, SAYIMID, SIRANO, STOKID, BARKODID, BIRIMKOD, MIKTAR, FIYAT, DOVIZSEMBOL, OZELALAN1) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                                Database.NextId(c, "STK_SAYIM_HAR"), id, ++seq, product, I(d, "BarcodeID", -1), S(d, "Unit"), D(d, "Quantity"), D(d, "Price"), S(d, "CurrencySymbol"), S(d, "SpecialArea1"));
                        }
                    }
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    Refuse(ds, ex);
                }
            }
            return ds;
        }

        // Stock movements (store in, store out, vehicle accept/return, store transfer) into STK_FIS
        // (BOLUMID = PartID, FISTIP = ReceiptType) and STK_FIS_HAR: an out line for the out store and
        // an in line for the in store. IncValue 0 stores the document without moving stock.
        public static DataSet SetOperation(string pass, string dbName, DataSet ods, int userID, int partID, byte receiptType, byte incValue, bool combineDetails, int sellerID)
        {
            Database.CheckPassword(pass);
            DataSet ds = NewMessageSet(true);
            using (SqliteConnection c = Database.Open(dbName))
            {
                SqliteTransaction tr = c.BeginTransaction();
                try
                {
                    DataTable ops = RequireTable(ods, "Operations");
                    DataTable dets = ods.Tables["Details"];
                    DataTable sers = ods.Tables["Serials"];
                    foreach (DataRow op in Rows(ops))
                    {
                        string no = S(op, "DocumentNo");
                        int localId = I(op, "ID", -1);
                        if (Database.Scalar(c, "SELECT ID FROM STK_FIS WHERE BOLUMID = @p0 AND FISTIP = @p1 AND FISNO = @p2", partID, (int)receiptType, no) != null)
                        {
                            AddResult(ds, localId);
                            continue;
                        }
                        int inStore = ResolveStore(c, S(op, "InStoreCode"), I(op, "StoreInID", -1));
                        int outStore = ResolveStore(c, S(op, "OutStoreCode"), I(op, "StoreOutID", -1));
                        if (inStore < 0 && outStore < 0)
                            throw new UploadRefused(no + " numaralı fişin depoları sunucuda bulunamadı!");
                        DateTime date = DateOf(op, "CreationDate");
                        int seller = I(op, "SellerID", -1) > 0 ? I(op, "SellerID", -1) : sellerID;
                        int id = Database.NextId(c, "STK_FIS");
                        Database.Exec(c, "INSERT INTO STK_FIS (ID, BOLUMID, FISTIP, FISNO, FISTAR, GIRISDEPOID, CIKISDEPOID, ACIKLAMA, PLASIYERID, USERID, KAYITTAR, MOBILID, MOBILTIP) " +
                            "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                            id, partID, (int)receiptType, no, date, inStore, outStore, S(op, "Notes"), seller, userID, DateTime.Now, localId, I(op, "OperationType", -1));

                        int seq = 0;
                        foreach (List<DataRow> group in LineGroups(OperationLines(dets, localId), combineDetails))
                        {
                            DataRow d = group[0];
                            int product = ResolveProduct(c, I(d, "ProductID", -1), S(d, "Code"));
                            if (product < 0)
                                throw new UploadRefused(S(d, "Code") + " kodlu ürün sunucuda bulunamadı! (" + no + ")");
                            int lineOut = ResolveStore(c, S(d, "OutStoreCode"), I(d, "StoreOutID", -1));
                            int lineIn = ResolveStore(c, S(d, "InStoreCode"), I(d, "StoreInID", -1));
                            if (lineOut < 0) lineOut = outStore;
                            if (lineIn < 0) lineIn = inStore;
                            Dictionary<string, object> line = LineValues(c, group, product, seller);
                            line["BOLUMID"] = partID;
                            line["FISTIP"] = (int)receiptType;
                            line["STKFISID"] = id;
                            line["FATFISID"] = -1;
                            line["TARIH"] = date;
                            seq++;
                            int outLine = -1, inLine = -1;
                            if (lineOut > 0)
                                outLine = InsertLine(c, line, seq, 1, lineOut, incValue != 0);
                            if (lineIn > 0)
                                inLine = InsertLine(c, line, seq, 0, lineIn, incValue != 0);
                            foreach (DataRow member in group)
                                MoveSerials(c, sers, I(member, "ID", -2), product, inLine > 0 ? inLine : outLine, lineIn, lineOut);
                        }
                    }
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    Refuse(ds, ex);
                }
            }
            return ds;
        }

        // Customers with RecordState <> 0 (and their Addresses' coordinates) into CARI / ADRES. New
        // cards get new server ids (an existing code is updated instead); the answer's "Customers"
        // table holds the server ID of each sent card in the order sent (OLDID = the handheld's id).
        public static DataSet SetCustomers(string pass, string dbName, DataSet cds, int currencyID, int userID)
        {
            Database.CheckPassword(pass);
            DataSet ds = NewMessageSet(true);
            DataTable outT = ds.Tables.Add("Customers");
            outT.Columns.Add("ID", typeof(int));
            outT.Columns.Add("KOD", typeof(string));
            outT.Columns.Add("OLDID", typeof(int));
            using (SqliteConnection c = Database.Open(dbName))
            using (SqliteTransaction tr = c.BeginTransaction())
            {
                DataTable cust = RequireTable(cds, "Customers");
                foreach (DataRow r in cust.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    int id = SaveCustomer(c, r, currencyID, userID);
                    outT.Rows.Add(id, S(r, "Code"), I(r, "ID", -1));
                }
                if (cds.Tables.Contains("Addresses"))
                    foreach (DataRow a in Rows(cds.Tables["Addresses"]))
                        Database.Exec(c, "UPDATE ADRES SET ENLEM = @p1, BOYLAM = @p2 WHERE ID = @p0", I(a, "ID", -1), S(a, "Latitude"), S(a, "Longitude"));
                tr.Commit();
            }
            return ds;
        }

        // Collections and payments (CurrentMT + CurrentDT) into TAHSILAT, CARI_HAREKET and the
        // cash / bank / cheque tables.
        public static DataSet SetRevenuePayment(string pass, string dbName, DataSet rpds, int userID, int iwoType, bool verifyCurrent, string storeCode)
        {
            Database.CheckPassword(pass);
            DataSet ds = NewMessageSet(true);
            using (SqliteConnection c = Database.Open(dbName))
            {
                SqliteTransaction tr = c.BeginTransaction();
                try
                {
                    DataTable mt = RequireTable(rpds, "CurrentMT");
                    DataTable dt = rpds.Tables["CurrentDT"];
                    int store = ResolveStore(c, storeCode, -1);
                    foreach (DataRow m in Rows(mt))
                    {
                        int type = I(m, "OperationType", iwoType);
                        if (type != 150 && type != 160) type = iwoType;
                        if (Database.Scalar(c, "SELECT ID FROM TAHSILAT WHERE FISNO = @p0 AND TIP = @p1", S(m, "DocumentNo"), type) != null)
                        {
                            AddResult(ds, I(m, "ID", -1));
                            continue;
                        }
                        int customer = ResolveCustomer(c, m, verifyCurrent, userID);
                        SaveRevenue(c, m, dt, type, customer, store, I(m, "SellerID", -1), userID, -1);
                    }
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    Refuse(ds, ex);
                }
            }
            return ds;
        }

        // Invoices, waybills, orders and shipments (Operations + Details + Serials, with the linked
        // collection in CurrentMT/CurrentDT) into FATURA/SIPARIS and their lines, moving stock and the
        // customer's account. A number that already exists is taken again only when canEditInvoice
        // allows it (and, with NumberOfDaysForEdit >= 0, the stored one is that recent); otherwise
        // the document is listed in "Result".
        public static DataSet SetIWO(string pass, string dbName, DataSet iwods, int userID, int iwoType, string storeCode, int localCurrencyID,
            int sellerID, bool verifyCurrent, int numberOfDaysForEdit, bool canEditInvoice, bool combineDetails)
        {
            Database.CheckPassword(pass);
            DataSet ds = NewMessageSet(true);
            using (SqliteConnection c = Database.Open(dbName))
            {
                SqliteTransaction tr = c.BeginTransaction();
                try
                {
                    DataTable ops = RequireTable(iwods, "Operations");
                    DataTable dets = iwods.Tables["Details"];
                    DataTable sers = iwods.Tables["Serials"];
                    DataTable mt = iwods.Tables["CurrentMT"];
                    DataTable dt = iwods.Tables["CurrentDT"];
                    if (localCurrencyID <= 0) localCurrencyID = LocalCurrencyID(c);
                    int defaultStore = ResolveStore(c, storeCode, -1);

                    foreach (DataRow op in Rows(ops))
                    {
                        int opType = I(op, "OperationType", iwoType);
                        DocKind k = Kind(opType) ?? Kind(iwoType);
                        if (k == null)
                            throw new UploadRefused(opType + " tipindeki fişler bu işlemle aktarılamaz!");
                        string no = S(op, "DocumentNo");
                        int localId = I(op, "ID", -1);

                        object existing = k.Order
                            ? Database.Scalar(c, "SELECT ID FROM SIPARIS WHERE FISNO = @p0 AND TIP = @p1", no, k.Tip)
                            : Database.Scalar(c, "SELECT ID FROM FATURA WHERE FISNO = @p0 AND BOLUMID = @p1 AND TIP = @p2", no, k.Bolum, k.Tip);
                        int reuseId = -1;
                        if (existing != null)
                        {
                            bool editable = canEditInvoice;
                            if (editable && numberOfDaysForEdit >= 0)
                            {
                                object stored = Database.Scalar(c, "SELECT date(" + (k.Order ? "FISTAR) FROM SIPARIS" : "FISTAR) FROM FATURA") + " WHERE ID = @p0", Convert.ToInt32(existing));
                                DateTime sd;
                                editable = stored != null && DateTime.TryParse(Convert.ToString(stored), CultureInfo.InvariantCulture, DateTimeStyles.None, out sd)
                                    && sd >= DateTime.Today.AddDays(-numberOfDaysForEdit);
                            }
                            if (!editable)
                            {
                                AddResult(ds, localId);
                                continue;
                            }
                            reuseId = Convert.ToInt32(existing);
                            if (k.Order) DeleteOrder(c, reuseId); else DeleteInvoice(c, reuseId);
                        }

                        int customer = ResolveCustomer(c, op, verifyCurrent, userID);
                        int store = ResolveStore(c, S(op, "StoreCode"), -1);
                        if (store < 0) store = defaultStore;
                        if (store < 0) store = ResolveStore(c, null, I(op, "StoreOutID", -1));
                        if (store < 0)
                            throw new UploadRefused("'" + storeCode + "' kodlu depo sunucuda bulunamadı! (" + no + ")");
                        int seller = I(op, "SellerID", -1) > 0 ? I(op, "SellerID", -1) : sellerID;

                        if (k.Order)
                            SaveOrder(c, op, dets, k, reuseId, customer, store, seller, userID, localCurrencyID, combineDetails);
                        else
                        {
                            int fatId = SaveInvoice(c, op, dets, sers, k, reuseId, customer, store, seller, userID, localCurrencyID, combineDetails);
                            int revenueId = I(op, "RevenueID", -1);
                            if (revenueId > -1 && mt != null)
                            {
                                foreach (DataRow m in Rows(mt))
                                {
                                    if (I(m, "ID", -2) != revenueId) continue;
                                    int type = I(m, "OperationType", 160);
                                    int tahId = SaveRevenue(c, m, dt, type == 150 ? 150 : 160, customer, store, seller, userID, fatId);
                                    Database.Exec(c, "UPDATE FATURA SET TAHSILATID = @p1 WHERE ID = @p0", fatId, tahId);
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    Refuse(ds, ex);
                }
            }
            return ds;
        }

        #endregion

        #region Document kinds

        private class DocKind
        {
            public bool Order;
            public int Bolum;
            public int Tip;
            public int IslemTipi;   // 0 stock in, 1 stock out
            public string BA;       // customer account side: "B" debit, "A" credit, "" none
            public bool Shipping;
        }

        private static DocKind Inv(int bolum, int tip, int islem, string ba)
        {
            DocKind k = new DocKind();
            k.Bolum = bolum;
            k.Tip = tip;
            k.IslemTipi = islem;
            k.BA = ba;
            return k;
        }

        // The handheld's operation types (and Sync's section numbers) as ERP documents.
        private static DocKind Kind(int opType)
        {
            DocKind k;
            switch (opType)
            {
                case 60: case 530: return Inv(12700, 10, 0, "A");   // alış faturası
                case 70: return Inv(12700, 20, 1, "B");             // satış faturası
                case 80: return Inv(12700, 11, 1, "B");             // alış iade faturası
                case 90: return Inv(12700, 21, 0, "A");             // satış iade faturası
                case 100: return Inv(12700, 22, 1, "B");            // perakende satış faturası
                case 510: return Inv(12700, 23, 1, "B");            // tevkifatlı satış faturası
                case 520: return Inv(12700, 13, 0, "A");            // tevkifatlı alış faturası
                case 110: return Inv(12600, 10, 0, "");             // alış irsaliyesi
                case 120: return Inv(12600, 20, 1, "");             // satış irsaliyesi
                case 130: return Inv(12600, 11, 1, "");             // alış iade irsaliyesi
                case 140: return Inv(12600, 21, 0, "");             // satış iade irsaliyesi
                case 280: case 580: return Inv(12600, 14, 0, "");   // konsinye alış irsaliyesi
                case 290: case 590: return Inv(12600, 24, 1, "");   // konsinye satış irsaliyesi
                case 540: case 544:                                 // sevkiyat (satış)
                    k = Inv(12600, 20, 1, "");
                    k.Shipping = true;
                    return k;
                case 545:                                           // sevkiyat (alış)
                    k = Inv(12600, 10, 0, "");
                    k.Shipping = true;
                    return k;
                case 40: k = Inv(0, 10, -1, ""); k.Order = true; return k;   // alış siparişi
                case 50: k = Inv(0, 20, -1, ""); k.Order = true; return k;   // satış siparişi
            }
            return null;
        }

        private static bool IsOutgoing(int opType)
        {
            switch (opType)
            {
                case 30: case 170: case 570:
                    return true;
            }
            DocKind k = Kind(opType);
            return k != null && !k.Order && k.IslemTipi == 1;
        }

        #endregion

        #region Saving documents

        private static int SaveInvoice(SqliteConnection c, DataRow op, DataTable dets, DataTable sers, DocKind k, int reuseId, int customer, int store,
            int seller, int userID, int localCurrencyID, bool combine)
        {
            int id = reuseId > 0 ? reuseId : Database.NextId(c, "FATURA");
            DateTime date = DateOf(op, "CreationDate");
            int currency = I(op, "CurrentCurrencyID", -1) > 0 ? I(op, "CurrentCurrencyID", -1) : localCurrencyID;
            double total = D(op, "OperationTotal");
            double currencyTotal = D(op, "CurrentOperationTotal");
            Dictionary<string, object> h = new Dictionary<string, object>();
            h["ID"] = id;
            h["BOLUMID"] = k.Bolum;
            h["TIP"] = k.Tip;
            h["FISNO"] = S(op, "DocumentNo");
            h["FISTAR"] = date;
            h["VADESI"] = V(op, "TermDate") ?? date;
            h["SEVKTAR"] = V(op, "ShippingDate");
            h["CARIID"] = customer;
            h["DEPOID"] = store;
            h["PLASIYERID"] = seller;
            h["OTPLANID"] = I(op, "PRPlanID", -1);
            h["FIYATADIID"] = I(op, "DefaultPriceID", -1);
            h["ODEMETIPI"] = I(op, "PaymentType", 0);
            h["KDVDAHIL"] = I(op, "VatState", 0);
            h["STOKTOPLAM"] = D(op, "ProductTotal");
            h["HIZMETTOPLAM"] = D(op, "ServiceTotal");
            h["KALEMISKTOPLAM"] = D(op, "DetailDiscountTotal");
            h["KALEMKDVTOPLAM"] = D(op, "DetailVATTotal");
            h["ISKORAN1"] = D(op, "DiscountRate1");
            h["ISKTUTAR1"] = D(op, "DiscountTotal1");
            h["ISKORAN2"] = D(op, "DiscountRate2");
            h["ISKTUTAR2"] = D(op, "DiscountTotal2");
            h["ARATOPLAM"] = D(op, "PreTotal");
            h["FISKDVTUTARI"] = D(op, "VATTotal");
            h["YUVARLAMA"] = D(op, "RoundTotal");
            h["GENELTOPLAM"] = total;
            h["KUR_RAPOR"] = D(op, "ReportCurrency");
            h["GENELTOPLAM_RAPOR"] = D(op, "OperationTotalReport");
            h["DOVIZID"] = currency;
            h["KUR_VALUE"] = D(op, "CurrentCurrencyValue") > 0 ? D(op, "CurrentCurrencyValue") : 1.0;
            h["GENELTOPLAM_CARI"] = currencyTotal > 0 ? currencyTotal : total;
            h["TEVKIFATID"] = I(op, "ArrestID", -1);
            h["ADRESKODU"] = S(op, "AddressCode");
            h["ACIKLAMA"] = S(op, "Notes");
            h["OZELALAN1"] = S(op, "SpecialArea1");
            h["OZELGRUP1"] = I(op, "SpecialGroup1", -1);
            h["TAHSILATID"] = -1;
            h["BASILDI"] = 0;
            h["USERID"] = userID;
            h["KAYITTAR"] = DateTime.Now;
            h["MOBILID"] = I(op, "ID", -1);
            h["MOBILTIP"] = I(op, "OperationType", -1);
            Insert(c, "FATURA", h);

            int localId = I(op, "ID", -1);
            int seq = 0;
            foreach (List<DataRow> group in LineGroups(OperationLines(dets, localId), combine))
            {
                DataRow d = group[0];
                int product = ResolveProduct(c, I(d, "ProductID", -1), S(d, "Code"));
                if (product < 0)
                    throw new UploadRefused(S(d, "Code") + " kodlu ürün sunucuda bulunamadı! (" + S(op, "DocumentNo") + ")");
                int lineStore = ResolveStore(c, S(d, "StoreCode"), -1);
                if (lineStore < 0) lineStore = store;
                Dictionary<string, object> line = LineValues(c, group, product, seller);
                line["BOLUMID"] = k.Bolum;
                line["FISTIP"] = k.Tip;
                line["STKFISID"] = -1;
                line["FATFISID"] = id;
                line["TARIH"] = date;
                int lineId = InsertLine(c, line, ++seq, k.IslemTipi, lineStore, true);
                foreach (DataRow member in group)
                {
                    if (k.IslemTipi == 0)
                        MoveSerials(c, sers, I(member, "ID", -2), product, lineId, lineStore, -1);
                    else
                        MoveSerials(c, sers, I(member, "ID", -2), product, lineId, -1, lineStore);
                    if (k.Shipping)
                        DeliverOrderLine(c, I(member, "OrderDetailID", -1), D(member, "Quantity"), id);
                }
            }

            if (k.BA != "" && customer > 0)
            {
                double amount = currencyTotal > 0 && currency != LocalCurrencyID(c) ? currencyTotal : total;
                string text = k.Bolum == 12700 ? InvoiceText(k) : "";
                AddCustomerMove(c, customer, date, V(op, "TermDate"), S(op, "DocumentNo"), text, k.BA, amount, currency,
                    D(op, "CurrentCurrencyValue") > 0 ? D(op, "CurrentCurrencyValue") : 1.0, total, k.Bolum, id, store, seller, userID);
            }
            return id;
        }

        private static string InvoiceText(DocKind k)
        {
            switch (k.Tip)
            {
                case 10: return "Alış Faturası";
                case 11: return "Alış İade Faturası";
                case 13: return "Tevkifatlı Alış Faturası";
                case 20: return "Satış Faturası";
                case 21: return "Satış İade Faturası";
                case 22: return "Perakende Satış Faturası";
                case 23: return "Tevkifatlı Satış Faturası";
            }
            return "Fatura";
        }

        // Undoes a stored invoice/waybill before it is taken again: its lines (and their stock),
        // serial moves, customer movements and the collection tied to it.
        private static void DeleteInvoice(SqliteConnection c, int id)
        {
            DataTable head = Database.Query(c, "SELECT BOLUMID, TAHSILATID FROM FATURA WHERE ID = @p0", "h", id);
            if (head.Rows.Count == 0) return;
            int bolum = Convert.ToInt32(head.Rows[0]["BOLUMID"]);
            DeleteLines(c, "FATFISID", id);
            DeleteCustomerMoves(c, bolum, id);
            if (head.Rows[0]["TAHSILATID"] != DBNull.Value && Convert.ToInt32(head.Rows[0]["TAHSILATID"]) > 0)
                DeleteRevenue(c, Convert.ToInt32(head.Rows[0]["TAHSILATID"]));
            Database.Exec(c, "DELETE FROM FATURA WHERE ID = @p0", id);
        }

        private static void DeleteLines(SqliteConnection c, string linkColumn, int id)
        {
            DataTable lines = Database.Query(c, "SELECT ID, KARTID, DEPOID, ISLEMTIPI, MIKTAR, BIRIMID, KARTTIPI, TARIH FROM STK_FIS_HAR WHERE " + linkColumn + " = @p0", "l", id);
            foreach (DataRow l in lines.Rows)
            {
                if (Convert.ToString(l["KARTTIPI"]) == "S")
                {
                    double q = Convert.ToDouble(l["MIKTAR"]) * UnitFactor(c, Convert.ToInt32(l["KARTID"]), Convert.ToInt32(l["BIRIMID"]));
                    bool inLine = Convert.ToInt32(l["ISLEMTIPI"]) == 0;
                    AddStock(c, Convert.ToInt32(l["KARTID"]), Convert.ToInt32(l["DEPOID"]), DateOfValue(l["TARIH"]), inLine ? -q : 0, inLine ? 0 : -q);
                }
                // Each serial goes back to the store it came from.
                Database.Exec(c, "UPDATE STK_SERINO SET DEPOID = (SELECT SH.CIKISDEPOID FROM STK_SERINO_HAR SH WHERE SH.SERINOID = STK_SERINO.ID AND SH.FISHARID = @p0), " +
                    "DURUM = CASE WHEN (SELECT SH.CIKISDEPOID FROM STK_SERINO_HAR SH WHERE SH.SERINOID = STK_SERINO.ID AND SH.FISHARID = @p0) > 0 THEN 0 ELSE 1 END " +
                    "WHERE ID IN (SELECT SERINOID FROM STK_SERINO_HAR WHERE FISHARID = @p0)", Convert.ToInt32(l["ID"]));
                Database.Exec(c, "DELETE FROM STK_SERINO_HAR WHERE FISHARID = @p0", Convert.ToInt32(l["ID"]));
            }
            Database.Exec(c, "DELETE FROM STK_FIS_HAR WHERE " + linkColumn + " = @p0", id);
        }

        private static void SaveOrder(SqliteConnection c, DataRow op, DataTable dets, DocKind k, int reuseId, int customer, int store, int seller,
            int userID, int localCurrencyID, bool combine)
        {
            int id = reuseId > 0 ? reuseId : Database.NextId(c, "SIPARIS");
            DateTime date = DateOf(op, "CreationDate");
            DataTable cust = Database.Query(c, "SELECT C.ADI, A.ADRES1, A.ADRES2, G1.KOD ULKE, G2.KOD SEHIR, A.ILCE, A.POSTAKODU, A.VERGINO, A.VERGIDAIRESI " +
                "FROM CARI C LEFT JOIN ADRES A ON A.BOLUMID = 11200 AND A.SUBTIP = 0 AND A.SUBID = -1 AND A.KARTID = C.ID " +
                "LEFT JOIN GRUP G1 ON G1.ID = A.ULKEID LEFT JOIN GRUP G2 ON G2.ID = A.SEHIRID WHERE C.ID = @p0", "c", customer);
            DataRow cr = cust.Rows.Count > 0 ? cust.Rows[0] : null;
            double total = D(op, "OperationTotal");
            double currencyTotal = D(op, "CurrentOperationTotal");
            Dictionary<string, object> h = new Dictionary<string, object>();
            h["ID"] = id;
            h["TIP"] = k.Tip;
            h["FISNO"] = S(op, "DocumentNo");
            h["FISTAR"] = date;
            h["FISSAAT"] = date;
            h["KDVDAHIL"] = I(op, "VatState", 0);
            h["KDVDAHILISK"] = 0;
            h["CARIID"] = customer;
            h["DOVIZUSETIP"] = 0;
            h["VADESI"] = V(op, "TermDate") ?? date;
            h["OTPLANID"] = I(op, "PRPlanID", -1);
            h["DEPOID"] = store;
            h["STOKTOPLAM"] = D(op, "ProductTotal");
            h["HIZMETTOPLAM"] = D(op, "ServiceTotal");
            h["KALEMISKTOPLAM"] = D(op, "DetailDiscountTotal");
            h["KALEMKDVTOPLAM"] = D(op, "DetailVATTotal");
            h["ISKORAN1"] = D(op, "DiscountRate1");
            h["ISKTUTAR1"] = D(op, "DiscountTotal1");
            h["ISKORAN2"] = D(op, "DiscountRate2");
            h["ISKTUTAR2"] = D(op, "DiscountTotal2");
            h["ARATOPLAM"] = D(op, "PreTotal");
            h["FISKDVTUTARI"] = D(op, "VATTotal");
            h["GENELTOPLAM"] = total;
            h["KUR_RAPOR"] = D(op, "ReportCurrency");
            h["GENELTOPLAM_RAPOR"] = D(op, "OperationTotalReport");
            h["CARIADI"] = cr == null ? S(op, "CustomerName") : Convert.ToString(cr["ADI"]);
            h["ADRES1"] = cr == null ? S(op, "Address1") : cr["ADRES1"];
            h["ADRES2"] = cr == null ? S(op, "Address2") : cr["ADRES2"];
            h["ULKE"] = cr == null ? S(op, "Country") : cr["ULKE"];
            h["SEHIR"] = cr == null ? S(op, "City") : cr["SEHIR"];
            h["ILCE"] = cr == null ? S(op, "County") : cr["ILCE"];
            h["POSTAKODU"] = cr == null ? "" : cr["POSTAKODU"];
            h["VERGINO"] = cr == null ? S(op, "TaxNumber") : cr["VERGINO"];
            h["VERGIDAIRESI"] = cr == null ? S(op, "TaxOffice") : cr["VERGIDAIRESI"];
            h["BASILDI"] = 0;
            h["DOVIZLIHARCOUNT"] = 0;
            h["OZELGRUP1"] = I(op, "SpecialGroup1", -1);
            h["OZELALAN1"] = S(op, "SpecialArea1");
            h["OZELALAN2"] = S(op, "Notes");
            h["PLASIYERID"] = seller;
            h["DOVIZID"] = I(op, "CurrentCurrencyID", -1) > 0 ? I(op, "CurrentCurrencyID", -1) : localCurrencyID;
            h["KUR_VALUE"] = D(op, "CurrentCurrencyValue") > 0 ? D(op, "CurrentCurrencyValue") : 1.0;
            h["GENELTOPLAM_CARI"] = currencyTotal > 0 ? currencyTotal : total;
            h["ONODEMELISIPARIS"] = 0;
            h["IRSALIYEID"] = -1;
            h["FATURAID"] = -1;
            h["OTVTOPLAMI"] = 0.0;
            h["ADRESKODU"] = S(op, "AddressCode");
            h["USERID"] = userID;
            h["KAYITTAR"] = DateTime.Now;
            h["MOBILID"] = I(op, "ID", -1);
            Insert(c, "SIPARIS", h);

            int seq = 0;
            foreach (List<DataRow> group in LineGroups(OperationLines(dets, I(op, "ID", -1)), combine))
            {
                DataRow d = group[0];
                int product = ResolveProduct(c, I(d, "ProductID", -1), S(d, "Code"));
                if (product < 0)
                    throw new UploadRefused(S(d, "Code") + " kodlu ürün sunucuda bulunamadı! (" + S(op, "DocumentNo") + ")");
                Dictionary<string, object> line = LineValues(c, group, product, seller);
                line.Remove("BARKODID");
                line.Remove("PLASIYERID");
                line.Remove("TAKIPID");
                line.Remove("SIPHARID");
                line.Remove("MOBILID");
                line["ID"] = Database.NextId(c, "SIP_HAR");
                line["SIRANO"] = ++seq;
                line["FISTIP"] = k.Tip;
                line["FISID"] = id;
                line["FISTAR"] = date;
                line["BARKODID"] = I(d, "BarcodeID", -1);
                line["VADE_TARIHI"] = V(op, "TermDate") ?? date;
                line["DEPOID"] = store;
                line["TESLIM_ED_MIKTAR"] = 0.0;
                line["TESLIMEDILDI"] = 0;
                line["PLAN_TESLIM_TAR"] = V(op, "ShippingDate") ?? date;
                line["RESERVE"] = 0;
                line["OWNER_TREE_ID"] = -1;
                line["OTVID"] = -1;
                line["OTVHARID"] = -1;
                line["OTVMATRAHI"] = 0.0;
                line["OTVTUTARI"] = 0.0;
                line["OTVINDIRIMI"] = 0.0;
                Insert(c, "SIP_HAR", line);
            }
        }

        private static void DeleteOrder(SqliteConnection c, int id)
        {
            Database.Exec(c, "DELETE FROM SIP_HAR WHERE FISID = @p0", id);
            Database.Exec(c, "DELETE FROM SEVKIYAT WHERE SIPARISID = @p0", id);
            Database.Exec(c, "DELETE FROM SIPARIS WHERE ID = @p0", id);
        }

        // A shipment line delivers (part of) an order line: TESLIM_ED_MIKTAR grows, the line is
        // closed when all of it is delivered, and its shipping assignment (SEVKIYAT) is then done.
        private static void DeliverOrderLine(SqliteConnection c, int orderLineId, double qty, int waybillId)
        {
            if (orderLineId <= 0) return;
            DataTable l = Database.Query(c, "SELECT FISID, MIKTAR, TESLIM_ED_MIKTAR FROM SIP_HAR WHERE ID = @p0", "l", orderLineId);
            if (l.Rows.Count == 0) return;
            double delivered = (l.Rows[0]["TESLIM_ED_MIKTAR"] == DBNull.Value ? 0 : Convert.ToDouble(l.Rows[0]["TESLIM_ED_MIKTAR"])) + qty;
            bool closed = delivered >= Convert.ToDouble(l.Rows[0]["MIKTAR"]) - 0.000001;
            Database.Exec(c, "UPDATE SIP_HAR SET TESLIM_ED_MIKTAR = @p1, TESLIMEDILDI = @p2 WHERE ID = @p0", orderLineId, delivered, closed ? 1 : 0);
            Database.Exec(c, "UPDATE SIPARIS SET IRSALIYEID = @p1 WHERE ID = @p0", Convert.ToInt32(l.Rows[0]["FISID"]), waybillId);
            if (closed)
                Database.Exec(c, "DELETE FROM SEVKIYAT WHERE SIPHARID = @p0", orderLineId);
        }

        // One collection/payment: a TAHSILAT header and, per line, a customer movement plus the
        // cash (1), credit card (2), cheque (3) or bond (4) movement.
        private static int SaveRevenue(SqliteConnection c, DataRow m, DataTable dt, int type, int customer, int store, int seller, int userID, int invoiceId)
        {
            int id = Database.NextId(c, "TAHSILAT");
            DateTime date = DateOf(m, "CreationDate");
            string no = S(m, "DocumentNo");
            int localCurrency = LocalCurrencyID(c);
            double sum = 0;
            int mtId = I(m, "ID", -2);
            Database.Exec(c, "INSERT INTO TAHSILAT (ID, BOLUMID, TIP, FISNO, TARIH, CARIID, PLASIYERID, DEPOID, DOVIZID, KUR_VALUE, TOPLAM, ACIKLAMA, FATURAID, USERID, KAYITTAR, MOBILID) " +
                "VALUES (@p0, 11700, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 0, @p9, @p10, @p11, @p12, @p13)",
                id, type, no, date, customer, seller, store, I(m, "CurrentCurrencyID", -1) > 0 ? I(m, "CurrentCurrencyID", -1) : localCurrency,
                D(m, "CurrentCurrencyValue") > 0 ? D(m, "CurrentCurrencyValue") : 1.0, S(m, "Notes"), invoiceId, userID, DateTime.Now, mtId);
            bool revenue = type != 150;
            foreach (DataRow d in Rows(dt))
            {
                if (I(d, "CurrentID", -3) != mtId || I(d, "Cancelled", 0) != 0) continue;
                int detailType = I(d, "DetailType", 1);
                int process = I(d, "ProcessType", 0);
                string ba = process == 2 ? "A" : process == 1 ? "B" : (revenue ? "A" : "B");
                bool moneyIn = ba == "A";
                double amount = D(d, "Total");
                double rate = D(d, "LocalCurrencyValue") > 0 ? D(d, "LocalCurrencyValue") : 1.0;
                double local = D(d, "LocalTotal") != 0 ? D(d, "LocalTotal") : amount * rate;
                int currency = I(d, "CurrencyID", -1) > 0 ? I(d, "CurrencyID", -1) : localCurrency;
                string what = detailType == 2 ? "Kredi Kartı" : detailType == 3 ? "Çek" : detailType == 4 ? "Senet" : "Nakit";
                string text = what + (moneyIn ? " Tahsilat" : " Ödeme");
                sum += local;

                switch (detailType)
                {
                    case 2:
                        Database.Exec(c, "INSERT INTO BANKA_HAREKET (ID, BANKAHESAPID, TARIH, FISNO, ACIKLAMA, GIRIS, CIKIS, DOVIZID, KUR, OWN_BOLUMID, OWNERID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 11700, @p9)",
                            Database.NextId(c, "BANKA_HAREKET"), I(d, "BankID", -1), date, no, text, moneyIn ? amount : 0.0, moneyIn ? 0.0 : amount, currency, rate, id);
                        break;
                    case 3:
                    case 4:
                        Database.Exec(c, "INSERT INTO CEK_SENET (ID, TIP, SERINO, VADE, TUTAR, DOVIZID, CARIID, BANKAADI, HESNO, BORCLU, DURUM, OWN_BOLUMID, OWNERID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 0, 11700, @p10)",
                            Database.NextId(c, "CEK_SENET"), detailType == 3 ? "C" : "S", S(d, "ReceiptNo"), V(d, "PeriodDate") ?? date, amount, currency, customer, S(d, "BankName"), S(d, "AccountNo"), I(d, "ReceiptOwner", 0), id);
                        break;
                    default:
                        int cash = I(d, "CashID", -1);
                        if (cash <= 0) cash = Convert.ToInt32(Database.Scalar(c, "SELECT IFNULL(MIN(ID), -1) FROM KASA"));
                        Database.Exec(c, "INSERT INTO KASA_HAREKET (ID, KASAID, TARIH, FISNO, ACIKLAMA, GIRIS, CIKIS, DOVIZID, KUR, OWN_BOLUMID, OWNERID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, 11700, @p9)",
                            Database.NextId(c, "KASA_HAREKET"), cash, date, no, text, moneyIn ? amount : 0.0, moneyIn ? 0.0 : amount, currency, rate, id);
                        break;
                }
                if (customer > 0)
                    AddCustomerMove(c, customer, date, V(d, "PeriodDate"), no, text, ba, amount, currency, rate, local, 11700, id, store, seller, userID);
            }
            Database.Exec(c, "UPDATE TAHSILAT SET TOPLAM = @p1 WHERE ID = @p0", id, sum);
            return id;
        }

        private static void DeleteRevenue(SqliteConnection c, int id)
        {
            DeleteCustomerMoves(c, 11700, id);
            Database.Exec(c, "DELETE FROM KASA_HAREKET WHERE OWN_BOLUMID = 11700 AND OWNERID = @p0", id);
            Database.Exec(c, "DELETE FROM BANKA_HAREKET WHERE OWN_BOLUMID = 11700 AND OWNERID = @p0", id);
            Database.Exec(c, "DELETE FROM CEK_SENET WHERE OWN_BOLUMID = 11700 AND OWNERID = @p0", id);
            Database.Exec(c, "DELETE FROM TAHSILAT WHERE ID = @p0", id);
        }

        #endregion

        #region Lines, stock, accounts

        private static IEnumerable<DataRow> OperationLines(DataTable dets, int operationId)
        {
            List<DataRow> list = new List<DataRow>();
            foreach (DataRow d in Rows(dets))
                if (I(d, "OperationID", -2) == operationId) list.Add(d);
            return list;
        }

        // Lines one by one, or with CombineDetails the lines of the same product, unit, price,
        // currency and store together (lines with a tracking number stay apart).
        private static List<List<DataRow>> LineGroups(IEnumerable<DataRow> lines, bool combine)
        {
            List<List<DataRow>> groups = new List<List<DataRow>>();
            Dictionary<string, List<DataRow>> byKey = new Dictionary<string, List<DataRow>>();
            foreach (DataRow d in lines)
            {
                if (combine && I(d, "TrackingID", -1) <= 0)
                {
                    string key = I(d, "ProductID", -1) + "|" + I(d, "UnitID", -1) + "|" + D(d, "Price").ToString("R", CultureInfo.InvariantCulture) + "|" +
                        I(d, "CurrencyID", -1) + "|" + I(d, "StoreID", -1) + "|" + I(d, "OrderDetailID", -1);
                    List<DataRow> g;
                    if (byKey.TryGetValue(key, out g)) { g.Add(d); continue; }
                    g = new List<DataRow>();
                    g.Add(d);
                    byKey[key] = g;
                    groups.Add(g);
                }
                else
                {
                    List<DataRow> g = new List<DataRow>();
                    g.Add(d);
                    groups.Add(g);
                }
            }
            return groups;
        }

        private static readonly string[] SummedLineColumns = { "Quantity", "Total", "CurrencyTotal", "TotalBeforeVAT", "VATTotal",
            "DiscountTotal1", "DiscountTotal2", "DiscountTotal3", "DiscountTotal4", "DiscountTotal5", "OperationDiscountTotal1", "OperationDiscountTotal2" };

        // STK_FIS_HAR / SIP_HAR values of a handheld Details line (or of combined lines).
        private static Dictionary<string, object> LineValues(SqliteConnection c, List<DataRow> group, int product, int seller)
        {
            DataRow d = group[0];
            Dictionary<string, double> sums = new Dictionary<string, double>();
            foreach (string col in SummedLineColumns)
            {
                double s = 0;
                foreach (DataRow r in group) s += D(r, col);
                sums[col] = s;
            }
            object kind = Database.Scalar(c, "SELECT KARTTIPI FROM STOK WHERE ID = @p0", product);
            Dictionary<string, object> l = new Dictionary<string, object>();
            l["KARTTIPI"] = kind == null ? (I(d, "ProductType", 0) == 1 ? "H" : "S") : Convert.ToString(kind);
            l["KARTID"] = product;
            l["BARKODID"] = I(d, "BarcodeID", -1);
            l["MIKTAR"] = sums["Quantity"];
            l["BIRIMID"] = I(d, "UnitID", -1);
            l["BIRIM1KATSAYI"] = D(d, "Multiplier1", 1);
            l["BIRIM2KATSAYI"] = D(d, "Multiplier2", 1);
            l["BIRIM3KATSAYI"] = D(d, "Multiplier3", 1);
            l["FIYAT"] = D(d, "Price");
            l["DFIYAT"] = D(d, "PriceCurrency");
            l["DOVIZID"] = I(d, "CurrencyID", -1);
            l["KUR_YEREL"] = D(d, "LocalCurrencyValue", 1);
            l["KUR_RAPOR"] = D(d, "ReportCurrencyValue");
            l["TUTAR"] = sums["Total"];
            l["DTUTAR"] = sums["CurrencyTotal"];
            l["KDVORANI"] = D(d, "VATRate");
            l["KDVMATRAHI"] = sums["TotalBeforeVAT"];
            l["KDVTUTARI"] = sums["VATTotal"];
            for (int i = 1; i <= 5; i++)
            {
                l["ISKONTO" + i] = D(d, "DiscountRate" + i);
                l["ISKONTO" + i + "TUTAR"] = sums["DiscountTotal" + i];
            }
            l["FISISK1TUTAR"] = sums["OperationDiscountTotal1"];
            l["FISISK2TUTAR"] = sums["OperationDiscountTotal2"];
            l["OTPLANID"] = I(d, "PRPlanID", -1);
            l["PLASIYERID"] = I(d, "SellerID", -1) > 0 ? I(d, "SellerID", -1) : seller;
            l["OZELGRUP1"] = I(d, "SpecialGroup1", -1);
            l["OZELGRUP2"] = I(d, "SpecialGroup2", -1);
            l["OZELALAN1"] = S(d, "SpecialArea1");
            l["OZELALAN2"] = S(d, "SpecialArea2");
            l["ACIKLAMA"] = S(d, "Name");
            l["TAKIPID"] = I(d, "TrackingID", -1);
            l["SIPHARID"] = I(d, "OrderDetailID", -1);
            l["OWNER_STOK_ID"] = I(d, "OwnerProductID", -1);
            l["MOBILID"] = I(d, "ID", -1);
            return l;
        }

        // Inserts a STK_FIS_HAR line for one store and direction and moves that store's stock.
        private static int InsertLine(SqliteConnection c, Dictionary<string, object> values, int seq, int islemTipi, int store, bool moveStock)
        {
            Dictionary<string, object> l = new Dictionary<string, object>(values);
            int id = Database.NextId(c, "STK_FIS_HAR");
            l["ID"] = id;
            l["SIRANO"] = seq;
            l["ISLEMTIPI"] = islemTipi;
            l["DEPOID"] = store;
            Insert(c, "STK_FIS_HAR", l);
            if (moveStock && Convert.ToString(l["KARTTIPI"]) == "S")
            {
                int product = Convert.ToInt32(l["KARTID"]);
                double q = Convert.ToDouble(l["MIKTAR"]) * UnitFactor(c, product, Convert.ToInt32(l["BIRIMID"]));
                AddStock(c, product, store, (DateTime)l["TARIH"], islemTipi == 0 ? q : 0, islemTipi == 0 ? 0 : q);
            }
            return id;
        }

        // The handheld's serial numbers of one Details line: the serial card (STK_SERINO, made when
        // new) moves to inStore (or leaves, -1) and the move is kept in STK_SERINO_HAR.
        private static void MoveSerials(SqliteConnection c, DataTable sers, int detailId, int product, int lineId, int inStore, int outStore)
        {
            if (sers == null || lineId <= 0) return;
            foreach (DataRow s in Rows(sers))
            {
                if (I(s, "DetailID", -2) != detailId) continue;
                string no = S(s, "SerialNo");
                if (no == "") continue;
                object sid = Database.Scalar(c, "SELECT ID FROM STK_SERINO WHERE STOKID = @p0 AND SERINO = @p1", product, no);
                int serialId;
                if (sid == null)
                {
                    serialId = Database.NextId(c, "STK_SERINO");
                    Database.Exec(c, "INSERT INTO STK_SERINO (ID, STOKID, SERINO, DEPOID, GRN_AY, GRN_BASTAR, GRN_SONTAR, GRN_BITTAR, GRN_BIT_TIP, DURUM) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                        serialId, product, no, inStore, I(s, "WarrantyMonth", 0), V(s, "WarrantyFirstDate"), V(s, "WarrantyLastDate"), V(s, "WarrantyFinishDate"), I(s, "WarrantyFinishState", 0), inStore > 0 ? 0 : 1);
                }
                else
                {
                    serialId = Convert.ToInt32(sid);
                    Database.Exec(c, "UPDATE STK_SERINO SET DEPOID = @p1, DURUM = @p2 WHERE ID = @p0", serialId, inStore, inStore > 0 ? 0 : 1);
                }
                Database.Exec(c, "INSERT INTO STK_SERINO_HAR (ID, SERINOID, FISHARID, GIRISDEPOID, CIKISDEPOID, DURUM) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    Database.NextId(c, "STK_SERINO_HAR"), serialId, lineId, inStore, outStore, I(s, "DetailState", 0));
            }
        }

        // STK_AYLIK keeps a row per product, store, year and month, and the running total in YIL = 0,
        // AY = 0 (negative amounts take a movement back).
        private static void AddStock(SqliteConnection c, int product, int store, DateTime date, double qtyIn, double qtyOut)
        {
            if (store <= 0 || (qtyIn == 0 && qtyOut == 0)) return;
            int[,] periods = { { 0, 0 }, { date.Year, date.Month } };
            for (int p = 0; p < 2; p++)
            {
                object id = Database.Scalar(c, "SELECT ID FROM STK_AYLIK WHERE KARTID = @p0 AND DEPOID = @p1 AND YIL = @p2 AND AY = @p3", product, store, periods[p, 0], periods[p, 1]);
                if (id == null)
                {
                    id = Database.NextId(c, "STK_AYLIK");
                    Database.Exec(c, "INSERT INTO STK_AYLIK (ID, KARTID, DEPOID, YIL, AY, GIRIS, CIKIS, MEVCUT) VALUES (@p0, @p1, @p2, @p3, @p4, 0, 0, 0)", id, product, store, periods[p, 0], periods[p, 1]);
                }
                Database.Exec(c, "UPDATE STK_AYLIK SET GIRIS = GIRIS + @p1, CIKIS = CIKIS + @p2, MEVCUT = MEVCUT + @p1 - @p2 WHERE ID = @p0",
                    Convert.ToInt32(id), qtyIn, qtyOut);
            }
        }

        // A customer movement is kept in the customer's account currency (CARI.DOVIZID): an amount
        // in another currency is carried over through its local value.
        private static void AddCustomerMove(SqliteConnection c, int customer, DateTime date, object due, string no, string text, string ba, double amount,
            int currency, double rate, double local, int bolum, int owner, int store, int seller, int userID)
        {
            int localCurrency = LocalCurrencyID(c);
            object acc = Database.Scalar(c, "SELECT DOVIZID FROM CARI WHERE ID = @p0", customer);
            int account = acc == null || Convert.ToInt32(acc) <= 0 ? localCurrency : Convert.ToInt32(acc);
            if (currency <= 0) currency = localCurrency;
            if (local == 0) local = currency == localCurrency ? amount : amount * rate;
            if (currency != account)
            {
                text = (text + " (" + amount.ToString("0.00", CultureInfo.InvariantCulture) + " " + Convert.ToString(Database.Scalar(c, "SELECT SEMBOL FROM DOVIZ WHERE ID = @p0", currency)) + ")").Trim();
                rate = Rate(c, account, localCurrency);
                amount = Math.Round(account == localCurrency ? local : local / rate, 2);
                currency = account;
            }
            int branch = BranchOf(c, store);
            Database.Exec(c, "INSERT INTO CARI_HAREKET (ID, CARIID, TARIH, VADE, FISNO, ACIKLAMA, BA, TUTAR, DOVIZID, KUR, TUTAR_YEREL, OWN_BOLUMID, OWNERID, SUBEID, PLASIYERID, USERID) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)",
                Database.NextId(c, "CARI_HAREKET"), customer, date, due ?? date, no, text, ba, amount, currency, rate, local, bolum, owner, branch, seller, userID);
            AddBalance(c, customer, currency, branch, date, ba == "B" ? amount : 0, ba == "A" ? amount : 0);
        }

        private static void DeleteCustomerMoves(SqliteConnection c, int bolum, int owner)
        {
            DataTable moves = Database.Query(c, "SELECT CARIID, DOVIZID, SUBEID, TARIH, BA, TUTAR FROM CARI_HAREKET WHERE OWN_BOLUMID = @p0 AND OWNERID = @p1", "m", bolum, owner);
            foreach (DataRow r in moves.Rows)
            {
                double t = Convert.ToDouble(r["TUTAR"]);
                string ba = Convert.ToString(r["BA"]);
                AddBalance(c, Convert.ToInt32(r["CARIID"]), Convert.ToInt32(r["DOVIZID"]), Convert.ToInt32(r["SUBEID"]), DateOfValue(r["TARIH"]), ba == "B" ? -t : 0, ba == "A" ? -t : 0);
            }
            Database.Exec(c, "DELETE FROM CARI_HAREKET WHERE OWN_BOLUMID = @p0 AND OWNERID = @p1", bolum, owner);
        }

        // CARI_AYLIK: debit/credit per customer, currency, branch, year and month, and the running
        // total in YIL = 0, AY = 0.
        private static void AddBalance(SqliteConnection c, int customer, int currency, int branch, DateTime date, double debit, double credit)
        {
            int[,] periods = { { 0, 0 }, { date.Year, date.Month } };
            for (int p = 0; p < 2; p++)
            {
                object id = Database.Scalar(c, "SELECT ID FROM CARI_AYLIK WHERE KARTID = @p0 AND DOVIZID = @p1 AND SUBEID = @p2 AND YIL = @p3 AND AY = @p4",
                    customer, currency, branch, periods[p, 0], periods[p, 1]);
                if (id == null)
                {
                    id = Database.NextId(c, "CARI_AYLIK");
                    Database.Exec(c, "INSERT INTO CARI_AYLIK (ID, KARTID, DOVIZID, SUBEID, YIL, AY, BORC_TUTAR, ALACAK_TUTAR) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0, 0)",
                        id, customer, currency, branch, periods[p, 0], periods[p, 1]);
                }
                Database.Exec(c, "UPDATE CARI_AYLIK SET BORC_TUTAR = BORC_TUTAR + @p1, ALACAK_TUTAR = ALACAK_TUTAR + @p2 WHERE ID = @p0", Convert.ToInt32(id), debit, credit);
            }
        }

        private static int BranchOf(SqliteConnection c, int store)
        {
            object b = Database.Scalar(c, "SELECT SUBEID FROM DEPO WHERE ID = @p0", store);
            if (b == null) b = Database.Scalar(c, "SELECT MIN(SUBEID) FROM DEPO");
            return b == null ? 0 : Convert.ToInt32(b);
        }

        private static double UnitFactor(SqliteConnection c, int product, int unit)
        {
            object k = Database.Scalar(c, "SELECT KATSAYI FROM STK_BIRIM WHERE STOKID = @p0 AND BIRIMID = @p1", product, unit);
            double f = k == null ? 1 : Convert.ToDouble(k);
            return f > 0 ? f : 1;
        }

        private static int LocalCurrencyID(SqliteConnection c)
        {
            string v = Database.ParameterValue(Convert.ToString(Database.Scalar(c, "SELECT PARAMETRE FROM PARAMETRE WHERE BOLUMID = 10000")), "36");
            int id;
            return v != null && int.TryParse(v.Trim(), out id) ? id : 1;
        }

        // The latest rate of a currency from the rate source in parameter 10000/23 (1 for the local one).
        private static double Rate(SqliteConnection c, int currency, int localCurrency)
        {
            if (currency == localCurrency) return 1.0;
            string src = Database.ParameterValue(Convert.ToString(Database.Scalar(c, "SELECT PARAMETRE FROM PARAMETRE WHERE BOLUMID = 10000")), "23");
            object r = Database.Scalar(c, "SELECT KURVALUE FROM KURGIRIS WHERE DOVIZID = @p0 AND KURYERIID = @p1 ORDER BY TARIH DESC, ID DESC LIMIT 1", currency, src == null ? "0" : src.Trim());
            return r == null ? 1.0 : Convert.ToDouble(r);
        }

        #endregion

        #region Customers, stores, products

        private static int SaveCustomer(SqliteConnection c, DataRow r, int currencyID, int userID)
        {
            string code = S(r, "Code");
            int localId = I(r, "ID", -1);
            object found = null;
            if (I(r, "RecordState", 1) == 2 && localId > 0)
                found = Database.Scalar(c, "SELECT ID FROM CARI WHERE ID = @p0", localId);
            if (found == null && code != "")
                found = Database.Scalar(c, "SELECT ID FROM CARI WHERE KOD = @p0", code);
            int id = found == null ? Database.NextId(c, "CARI") : Convert.ToInt32(found);
            if (code == "") code = "M" + id.ToString("00000");

            Dictionary<string, object> h = new Dictionary<string, object>();
            h["KOD"] = code;
            h["ADI"] = S(r, "Name");
            h["ALIS_GRUPID"] = I(r, "BuyPriceGroupID", -1);
            h["SATIS_GRUPID"] = I(r, "SellPriceGroupID", -1);
            h["ISKONTO"] = D(r, "GeneralDiscount");
            h["ACIK_HES_LIMIT"] = D(r, "LoanLimit");
            h["ACIK_HES_LIMIT_TIPI"] = I(r, "LoanAction", 0);
            h["CEK_SENET_LIMIT"] = D(r, "CheckLimit");
            h["CEK_SENET_LIMIT_TIPI"] = I(r, "CheckAction", 0);
            h["ALIS_OT_PLANID"] = I(r, "BuyPRPlanID", -1);
            h["SATIS_OT_PLANID"] = I(r, "SellPRPlanID", -1);
            h["YETKIKODID"] = I(r, "AuthCodeID", -1);
            h["VADEGUNSAYISI"] = I(r, "TermDays", 0);
            h["ISKMATRISID"] = I(r, "DiscountMatrixID", -1);
            for (int i = 1; i <= 5; i++) h["OZELGRUP" + i] = I(r, "SpecialGroup" + i, -1);
            h["EFATKULLAN"] = I(r, "EInvoice", 0);
            h["DOVIZID"] = I(r, "CurrencyID", -1) > 0 ? I(r, "CurrencyID", -1) : (currencyID > 0 ? currencyID : LocalCurrencyID(c));
            h["OZELALAN1"] = S(r, "SpecialArea1");
            if (found == null)
            {
                h["ID"] = id;
                h["TIP"] = 0;
                h["DURUM"] = 1;
                for (int i = 6; i <= 8; i++) h["OZELGRUP" + i] = -1;
                h["KAYITTAR"] = DateTime.Now;
                h["USERID"] = userID;
                Insert(c, "CARI", h);
            }
            else
                Update(c, "CARI", h, id);

            Dictionary<string, object> a = new Dictionary<string, object>();
            a["VERGIDAIRESI"] = S(r, "TaxOffice");
            a["VERGINO"] = S(r, "TaxNumber");
            a["ADRES1"] = S(r, "Address1");
            a["ADRES2"] = S(r, "Address2");
            a["ILCE"] = S(r, "County");
            a["SEMT"] = S(r, "Part");
            a["ULKEID"] = GroupId(c, 3, S(r, "Country"));
            a["SEHIRID"] = GroupId(c, 4, S(r, "City"));
            a["TELEFON1"] = S(r, "Phone1");
            a["TELEFON2"] = S(r, "Phone2");
            a["FAX"] = S(r, "Fax");
            a["GSM"] = S(r, "GSM");
            a["ENLEM"] = S(r, "Latitude");
            a["BOYLAM"] = S(r, "Longitude");
            object adr = Database.Scalar(c, "SELECT ID FROM ADRES WHERE BOLUMID = 11200 AND SUBTIP = 0 AND SUBID = -1 AND KARTID = @p0", id);
            if (adr == null)
            {
                a["ID"] = Database.NextId(c, "ADRES");
                a["BOLUMID"] = 11200;
                a["KARTID"] = id;
                a["SUBTIP"] = 0;
                a["SUBID"] = -1;
                a["KOD"] = "";
                a["POSTAKODU"] = "";
                Insert(c, "ADRES", a);
            }
            else
                Update(c, "ADRES", a, Convert.ToInt32(adr));
            return id;
        }

        // GRUP id of a country (3) or city (4) by code; a new code gets a new GRUP row.
        private static int GroupId(SqliteConnection c, int tip, string code)
        {
            if (code == "") return -1;
            object id = Database.Scalar(c, "SELECT ID FROM GRUP WHERE TIP = @p0 AND UPPER(KOD) = UPPER(@p1)", tip, code);
            if (id != null) return Convert.ToInt32(id);
            int n = Database.NextId(c, "GRUP");
            Database.Exec(c, "INSERT INTO GRUP (ID, TIP, KOD, IZAH) VALUES (@p0, @p1, @p2, @p2)", n, tip, code);
            return n;
        }

        // The server customer of a document: by id, else by code; when neither is found the upload
        // is refused with VerifyCurrent, otherwise a card is opened from the document's customer fields.
        private static int ResolveCustomer(SqliteConnection c, DataRow doc, bool verify, int userID)
        {
            int id = I(doc, "CustomerID", -1);
            string code = S(doc, "CustomerCode");
            if (id > 0 && Database.Scalar(c, "SELECT ID FROM CARI WHERE ID = @p0", id) != null) return id;
            if (code != "")
            {
                object o = Database.Scalar(c, "SELECT ID FROM CARI WHERE KOD = @p0", code);
                if (o != null) return Convert.ToInt32(o);
            }
            if (id <= 0 && code == "") return -1;
            if (verify)
                throw new UploadRefused("'" + (code != "" ? code : id.ToString()) + "' kodlu cari sunucuda bulunamadı! (" + S(doc, "DocumentNo") + ")");
            DataTable t = new DataTable();
            foreach (string col in new string[] { "Code", "Name", "TaxOffice", "TaxNumber", "Address1", "Address2", "Country", "City", "County", "Part" })
                t.Columns.Add(col, typeof(string));
            t.Columns.Add("RecordState", typeof(int));
            DataRow r = t.NewRow();
            r["Code"] = code;
            r["Name"] = S(doc, "CustomerName");
            foreach (string col in new string[] { "TaxOffice", "TaxNumber", "Address1", "Address2", "Country", "City", "County", "Part" })
                r[col] = S(doc, col);
            r["RecordState"] = 1;
            t.Rows.Add(r);
            return SaveCustomer(c, r, -1, userID);
        }

        private static int ResolveStore(SqliteConnection c, string code, int fallbackId)
        {
            if (!string.IsNullOrEmpty(code))
            {
                object o = Database.Scalar(c, "SELECT ID FROM DEPO WHERE KOD = @p0", code);
                if (o != null) return Convert.ToInt32(o);
            }
            if (fallbackId > 0 && Database.Scalar(c, "SELECT ID FROM DEPO WHERE ID = @p0", fallbackId) != null) return fallbackId;
            return -1;
        }

        private static int ResolveProduct(SqliteConnection c, int id, string code)
        {
            if (id > 0 && Database.Scalar(c, "SELECT ID FROM STOK WHERE ID = @p0", id) != null) return id;
            if (!string.IsNullOrEmpty(code))
            {
                object o = Database.Scalar(c, "SELECT ID FROM STOK WHERE KOD = @p0", code);
                if (o != null) return Convert.ToInt32(o);
            }
            return -1;
        }

        #endregion

        #region Helpers

        // An upload the server refuses: answered as a "Message" row.
        private class UploadRefused : Exception
        {
            public UploadRefused(string message) : base(message) { }
        }

        private static DataSet NewMessageSet(bool withResult)
        {
            DataSet ds = new DataSet();
            DataTable msg = ds.Tables.Add("Message");
            msg.Columns.Add("Information", typeof(string));
            if (withResult)
            {
                DataTable res = ds.Tables.Add("Result");
                res.Columns.Add("ID", typeof(int));
                res.PrimaryKey = new DataColumn[] { res.Columns["ID"] };
            }
            return ds;
        }

        private static void AddMessage(DataSet ds, string text)
        {
            ds.Tables["Message"].Rows.Add(text);
        }

        private static void AddResult(DataSet ds, int localId)
        {
            if (ds.Tables["Result"].Rows.Find(localId) == null)
                ds.Tables["Result"].Rows.Add(localId);
        }

        private static void Refuse(DataSet ds, Exception ex)
        {
            if (ds.Tables.Contains("Result")) ds.Tables["Result"].Rows.Clear();
            AddMessage(ds, ex.Message);
            if (!(ex is UploadRefused)) Console.Error.WriteLine(ex);
        }

        private static DataTable RequireTable(DataSet ds, string name)
        {
            if (ds == null || !ds.Tables.Contains(name))
                throw new UploadRefused("Gönderilen veride " + name + " tablosu yok!");
            return ds.Tables[name];
        }

        private static IEnumerable<DataRow> Rows(DataTable t)
        {
            List<DataRow> list = new List<DataRow>();
            if (t != null)
                foreach (DataRow r in t.Rows)
                    if (r.RowState != DataRowState.Deleted) list.Add(r);
            return list;
        }

        private static object V(DataRow r, string col)
        {
            if (!r.Table.Columns.Contains(col)) return null;
            object v = r[col];
            return v == DBNull.Value ? null : v;
        }

        private static int I(DataRow r, string col, int def)
        {
            object v = V(r, col);
            if (v == null) return def;
            try { return Convert.ToInt32(v, CultureInfo.InvariantCulture); } catch { return def; }
        }

        private static double D(DataRow r, string col)
        {
            return D(r, col, 0);
        }

        private static double D(DataRow r, string col, double def)
        {
            object v = V(r, col);
            if (v == null) return def;
            try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); } catch { return def; }
        }

        private static string S(DataRow r, string col)
        {
            object v = V(r, col);
            return v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
        }

        private static DateTime DateOf(DataRow r, string col)
        {
            object v = V(r, col);
            return v is DateTime ? (DateTime)v : DateTime.Now;
        }

        private static DateTime DateOfValue(object v)
        {
            if (v is DateTime) return (DateTime)v;
            DateTime d;
            return DateTime.TryParse(Convert.ToString(v), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.Now;
        }

        private static void Insert(SqliteConnection c, string table, Dictionary<string, object> values)
        {
            List<string> cols = new List<string>(values.Keys);
            object[] args = new object[cols.Count];
            StringBuilder names = new StringBuilder();
            StringBuilder ps = new StringBuilder();
            for (int i = 0; i < cols.Count; i++)
            {
                if (i > 0) { names.Append(", "); ps.Append(", "); }
                names.Append(cols[i]);
                ps.Append("@p" + i);
                args[i] = values[cols[i]];
            }
            Database.Exec(c, "INSERT INTO " + table + " (" + names + ") VALUES (" + ps + ")", args);
        }

        private static void Update(SqliteConnection c, string table, Dictionary<string, object> values, int id)
        {
            List<string> cols = new List<string>(values.Keys);
            object[] args = new object[cols.Count + 1];
            StringBuilder set = new StringBuilder();
            for (int i = 0; i < cols.Count; i++)
            {
                if (i > 0) set.Append(", ");
                set.Append(cols[i] + " = @p" + i);
                args[i] = values[cols[i]];
            }
            args[cols.Count] = id;
            Database.Exec(c, "UPDATE " + table + " SET " + set + " WHERE ID = @p" + cols.Count, args);
        }

        #endregion
    }
}
