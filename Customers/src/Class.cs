using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;
using NorteBex;
using Sync;

namespace Customers
{
    /// <summary>
    /// Utility
    /// </summary>
    public class AlphaClass
    {
        public static string CharArrayToString(char[] ch)
        {
            string outStr = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(ch);
            outStr = sb.ToString();
            return outStr;
        }
    }

    /// <summary>
    /// Utility
    /// </summary>
    public class OnlineSync
    {
        /// <summary>
        /// Cari Aktar
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        public static bool Synchronize_Customer(int CustomerID)
        {
            String DBName = AppSettings.ReadSettingValue("Configuration", "DBName", "ORNEK");
            int CountryCount = 0;
            DataSet DSCustomers = new DataSet();
            SqlCeDataAdapter customerDataAdapter = new SqlCeDataAdapter();
            SqlCeDataAdapter addressesDataAdapter = new SqlCeDataAdapter();

            SqlCeCommand customerSelectCommand = new SqlCeCommand();
            customerSelectCommand.Connection = frmMain.DBConnection;
            customerSelectCommand.CommandText = "SELECT Customers.*, Users.UserName UsrName FROM Customers LEFT JOIN Users ON Customers.LogUserID = Users.ID WHERE (Customers.ID = " + Convert.ToString(CustomerID) + ")";

            SqlCeCommand customerUpdateCommand = new SqlCeCommand();
            customerUpdateCommand.Connection = frmMain.DBConnection;
            customerUpdateCommand.CommandText = "UPDATE Customers SET ID = ?, RecordState = ? WHERE Code = ?";
            customerUpdateCommand.Parameters.Add("@ID", System.Data.SqlDbType.Int, 4, "ID");
            customerUpdateCommand.Parameters.Add("@RecordState", System.Data.SqlDbType.TinyInt, 1, "RecordState");
            customerUpdateCommand.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar, 20, "Code");

            customerDataAdapter.SelectCommand = customerSelectCommand;
            customerDataAdapter.UpdateCommand = customerUpdateCommand;

            SqlCeCommand addressesSelectCommand = new SqlCeCommand();
            addressesSelectCommand.Connection = frmMain.DBConnection;
            addressesSelectCommand.CommandText = "SELECT ID, Latitude, Longitude FROM Addresses WHERE CustomerID = " + Convert.ToString(CustomerID);

            addressesDataAdapter.SelectCommand = addressesSelectCommand;

            customerDataAdapter.Fill(DSCustomers, "Customers");
            addressesDataAdapter.Fill(DSCustomers, "Addresses");

            DataSet ACustomers = frmMain.ByteWS.SetCustomers(frmMain.WebServicePass, DBName, DSCustomers, frmMain.LocalCurrencyID, frmMain.ActiveUserID);
            for (int i = 0; i < DSCustomers.Tables["Customers"].Rows.Count; i++)
            {
                DB.ExecuteNonQuery("UPDATE Operations SET CustomerID = " + Convert.ToString(ACustomers.Tables["Customers"].Rows[i]["ID"]) + " WHERE CustomerID = " + Convert.ToString(DSCustomers.Tables["Customers"].Rows[i]["ID"]));
                DB.ExecuteNonQuery("UPDATE CurrentMT SET CustomerID = " + Convert.ToString(ACustomers.Tables["Customers"].Rows[i]["ID"]) + " WHERE CustomerID = " + Convert.ToString(DSCustomers.Tables["Customers"].Rows[i]["ID"]));
                DB.ExecuteNonQuery("UPDATE Balances SET CustomerID = " + Convert.ToString(ACustomers.Tables["Customers"].Rows[i]["ID"]) + " WHERE CustomerID = " + Convert.ToString(DSCustomers.Tables["Customers"].Rows[i]["ID"]));
                DSCustomers.Tables["Customers"].Rows[i]["ID"] = ACustomers.Tables["Customers"].Rows[i]["ID"];
                DSCustomers.Tables["Customers"].Rows[i]["RecordState"] = RecordState.rsNone;
            }
            customerDataAdapter.Update(DSCustomers, "Customers");

            return true;
        }
    }

    /// <summary>
    /// Utility
    /// </summary>
    public class DB
    {
        /// <summary>
        /// Executes the query, and returns the first column of the first row
        /// in the result set returned by the query.Extra columns or rows are ignored.
        /// </summary>
        /// <param name="cmdText">Sql command text</param>
        /// <returns>first column of the first row in the result set, 
        ///or a null reference if the result set is empty</returns>
        public static Object ExecuteScalar(string cmdText)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.DBConnection;
                cmd.CommandText = cmdText;
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Executes the query with parameters, and returns the first column of
        /// the first row in the result set returned by the query.Extra columns or
        /// rows are ignored.
        /// </summary>
        /// <param name="cmdText">Sql command text</param>
        /// <param name="Parameters">Array of Sql Parameters</param>
        /// <returns>first column of the first row in the result set,
        ///or a null reference if the result set is empty</returns>
        public static Object ExecuteScalar(string cmdText, SqlCeParameter[] Parameters)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            try
            {
                cmd.Connection = frmMain.DBConnection;
                cmd.CommandText = cmdText;

                if (Parameters.Length > 0)
                    foreach (SqlCeParameter param in Parameters)
                        cmd.Parameters.Add(param);

                return cmd.ExecuteScalar();
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Executes a query ivolving InsertUpdate or Delete and returns number of affected row
        /// </summary>
        /// <param name="cmdText">Sql Command Text</param>
        /// <returns>number of affected row</returns>
        public static Object ExecuteNonQuery(string cmdText)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.DBConnection;
                cmd.CommandText = cmdText;
                return cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// PrnTools
    /// </summary>
    public class PrnTools
    {
        /// <summary>
        /// String Değiştir fonksiyonu
        /// </summary>
        /// <param name="strText">İçinde Aranacak Yazı</param>
        /// <param name="strFind">Aranan Yazı</param>
        /// <param name="strReplace">Yerine Geçecek Yazı</param>
        public static string strReplace(string strText, string strFind,
           string strReplace)
        {

            int intFound;

            string strReturn = "";



            // Does the string we are searching for exist

            intFound = strText.IndexOf(strFind);



            while (intFound != -1)
            {
                // Build up the Return String, fisrt, everything before the

                // found sub string

                strReturn = strReturn + strText.Substring(0, intFound) + strReplace;



                // Change the String being searched to only what is after the

                // found sub string

                strText = strText.Substring(intFound + strFind.Length);
                // Does the string we are searching for exist

                intFound = strText.IndexOf(strFind);
            }

            // Finally add the rest of the searched string to the Return
            // string
            if (strText.Length > 0) strReturn += strText;

            return (strReturn);
        }

        /// <summary>
        /// Converts Cp1254 Text To IBM850
        /// </summary>
        public static string ConvertToDosCharSet(string inStr)
        {
            string outStr = inStr;
            outStr = strReplace(outStr, "ü", Convert.ToString((char)129));
            outStr = strReplace(outStr, "Ü", Convert.ToString((char)154));
            outStr = strReplace(outStr, "ğ", Convert.ToString((char)167));
            outStr = strReplace(outStr, "Ğ", Convert.ToString((char)166));
            outStr = strReplace(outStr, "ş", Convert.ToString((char)159));
            outStr = strReplace(outStr, "Ş", Convert.ToString((char)158));
            outStr = strReplace(outStr, "ı", Convert.ToString((char)141));
            outStr = strReplace(outStr, "İ", Convert.ToString((char)152));
            outStr = strReplace(outStr, "ç", Convert.ToString((char)135));
            outStr = strReplace(outStr, "Ç", Convert.ToString((char)128));
            outStr = strReplace(outStr, "ö", Convert.ToString((char)148));
            outStr = strReplace(outStr, "Ö", Convert.ToString((char)153));
            return outStr;
        }

        /// <summary>
        /// Converts Dos Turkish Text to English
        /// </summary>
        public static string DosTurkishToEnglish(string inStr)
        {
            string outStr = inStr;
            outStr = strReplace(outStr, Convert.ToString((char)129), "u");
            outStr = strReplace(outStr, Convert.ToString((char)154), "U");
            outStr = strReplace(outStr, Convert.ToString((char)167), "g");
            outStr = strReplace(outStr, Convert.ToString((char)166), "G");
            outStr = strReplace(outStr, Convert.ToString((char)159), "s");
            outStr = strReplace(outStr, Convert.ToString((char)158), "S");
            outStr = strReplace(outStr, Convert.ToString((char)141), "i");
            outStr = strReplace(outStr, Convert.ToString((char)152), "I");
            outStr = strReplace(outStr, Convert.ToString((char)135), "c");
            outStr = strReplace(outStr, Convert.ToString((char)128), "C");
            outStr = strReplace(outStr, Convert.ToString((char)148), "o");
            outStr = strReplace(outStr, Convert.ToString((char)153), "O");
            return outStr;
        }

        /// <summary>
        /// Adds N char to return string
        /// </summary>
        public static string AddChar(int inCount, char inChar)
        {
            string outStr = "";
            for (int i = 1; i <= inCount; i++)
                outStr += Convert.ToString(inChar);
            return outStr;
        }

        /// <summary>
        /// Center the String
        /// </summary>
        public static string CenterString(int inLength, string inStr)
        {
            int TotalPadding = (inLength - inStr.Length) / 2;
            string outStr = inStr;
            outStr = AddChar(TotalPadding, ' ') + inStr + AddChar(TotalPadding, ' ');
            if (outStr.Length < inLength)
                outStr += AddChar(inLength - outStr.Length, ' ');
            return outStr;
        }
    }

    /// <summary>
    /// OwnMath
    /// </summary>
    public class myMath
    {
        /// <summary>
        /// Checks Is Value A Number
        /// </summary>
        public static bool IsNumber(string inStr)
        {
            bool outValue = false;

            foreach (char currChar in inStr)
            {
                if (!((currChar >= '1' && currChar <= '0')))
                {
                    outValue = true;
                }
                else
                {
                    outValue = false;
                    return outValue;
                }

            }
            return outValue;
        }

        public static double myFrac(double inValue)
        {
            NumberFormatInfo numberFormat = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            String decimalP = numberFormat.NumberDecimalSeparator;
            String curVal = Convert.ToString(inValue);

            if (curVal.IndexOf(decimalP, 0, curVal.Length) > 0)
                curVal = curVal.Remove(0, curVal.IndexOf(decimalP, 0, curVal.Length));
            else
                curVal = decimalP + "0";

            return Convert.ToDouble("0" + curVal);
        }
    }
}
