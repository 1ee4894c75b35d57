using System;
using System.Data;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IBMService
{
    DateTime GetServerDateTime(string servicePassword);
    string GetWBVersion(string servicePassword);
    bool PrintOverNET(string servicePassword, string DBName, string CompanyCode, string LoginUser, string LoginPass, int DocType, string DocNo);
    string GetDBVersion(string servicePassword, string DBName);
    DataSet FindTrackingNumber(string servicePassword, string DBName, string trackingNo);
    DataSet GetUsersTable(string servicePassword, string DBName);
    DataSet GetCompaniesTable(string servicePassword, string DBName);
    DataSet GetAccountSummary(string servicePassword, string DBName, int CustomerID, DateTime StartDate, int LastDetailCount);
    DataSet ExecuteDS(string servicePassword, string DBName, string sqlTableNames, string sqlStrings);
    DataSet GetStoreBalances(string servicePassword, string DBName, int StoreID);
    bool SetGPSLog(string servicePassword, string DBName, DataSet LogDS);
    DataSet GetOperation(string servicePassword, string DBName, string DocumentNo, int SectionID, int SectionType, int ProcessType);
    DataSet GetInvoice(string servicePassword, string DBName, string DocumentNo, int ProcessType);
    int GetOperationID(string servicePassword, string DBName, string DocumentNo);
    string InitializeDB(string servicePassword, string DBName);
    DataSet SetInventory(string servicePassword, string DBName, DataSet OperationDS);
    DataSet SetOperation(string servicePassword, string DBName, DataSet OperationDS, int UserID, int PartID, byte ReceiptType, byte IncValue, bool CombineDetails, int SellerID);
    DataSet SetCustomers(string servicePassword, string DBName, DataSet CustomersDS, int CurrencyID, int UserID);
    DataSet SetRevenuePayment(string servicePassword, string DBName, DataSet RPDS, int UserID, int IWOType, bool VerifyCurrent, string StoreCode);
    string CheckProductBalance(string servicePassword, string DBName, DataTable dtProducts);
    DataSet SetIWO(string servicePassword, string DBName, DataSet IWODS, int UserID, int IWOType, string StoreCode, int LocalCurrencyID, int SellerID, bool VerifyCurrent, int NumberOfDaysForEdit, bool canEditInvoice, bool CombineDetails);
}

namespace Customers
{
    public delegate int TStringListSortCompare(TStringList AList, int AIndex1, int AIndex2);

    [Flags]
    enum TStringsDefined
    {
        Delimiter = 1,
        QuoteChar = 2,
        NameValueSeparator = 4
    };
}
