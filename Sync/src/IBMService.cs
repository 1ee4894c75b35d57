using System;
using System.Xml.Serialization;
using System.Data;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IBMService {
    
    System.DateTime GetServerDateTime(string servicePassword);
    
    string GetWBVersion(string servicePassword);
    
    bool PrintOverNET(string servicePassword, string DBName, string CompanyCode, string LoginUser, string LoginPass, int DocType, string DocNo);
    
    string GetDBVersion(string servicePassword, string DBName);
    
    System.Data.DataSet FindTrackingNumber(string servicePassword, string DBName, string trackingNo);
    
    System.Data.DataSet GetUsersTable(string servicePassword, string DBName);
    
    System.Data.DataSet GetCompaniesTable(string servicePassword, string DBName);
    
    System.Data.DataSet GetAccountSummary(string servicePassword, string DBName, int CustomerID, System.DateTime StartDate, int LastDetailCount);
    
    System.Data.DataSet ExecuteDS(string servicePassword, string DBName, string sqlTableNames, string sqlStrings);
    
    System.Data.DataSet GetStoreBalances(string servicePassword, string DBName, int StoreID);
    
    bool SetGPSLog(string servicePassword, string DBName, System.Data.DataSet LogDS);
    
    System.Data.DataSet GetOperation(string servicePassword, string DBName, string DocumentNo, int SectionID, int SectionType, int ProcessType);
    
    System.Data.DataSet GetInvoice(string servicePassword, string DBName, string DocumentNo, int ProcessType);
    
    int GetOperationID(string servicePassword, string DBName, string DocumentNo);
    
    string InitializeDB(string servicePassword, string DBName);
    
    System.Data.DataSet SetInventory(string servicePassword, string DBName, System.Data.DataSet OperationDS);
    
    System.Data.DataSet SetOperation(string servicePassword, string DBName, System.Data.DataSet OperationDS, int UserID, int PartID, byte ReceiptType, byte IncValue, bool CombineDetails, int SellerID);
    
    System.Data.DataSet SetCustomers(string servicePassword, string DBName, System.Data.DataSet CustomersDS, int CurrencyID, int UserID);
    
    System.Data.DataSet SetRevenuePayment(string servicePassword, string DBName, System.Data.DataSet RPDS, int UserID, int IWOType, bool VerifyCurrent, string StoreCode);
    
    string CheckProductBalance(string servicePassword, string DBName, System.Data.DataTable dtProducts);
    
    System.Data.DataSet SetIWO(string servicePassword, string DBName, System.Data.DataSet IWODS, int UserID, int IWOType, string StoreCode, int LocalCurrencyID, int SellerID, bool VerifyCurrent, int NumberOfDaysForEdit, bool canEditInvoice, bool CombineDetails);
}
