namespace GalneNiaService {
    using System;
    using Customers.srv;
    using Customers.ReliantOffline;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class BMServiceClient : Microsoft.Tools.ServiceModel.CFClientBase<IBMService>, IBMService {
        
        public BMServiceClient() : 
                this(CreateDefaultBinding(), EndpointAddress) {
        }
        
        public BMServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
            addProtectionRequirements(binding);
        }
        
        private GetServerDateTimeResponse GetServerDateTime(GetServerDateTimeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetServerDateTime";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetServerDateTimeResponse";
            cFI.ResponseIsWrapped = true;
            GetServerDateTimeResponse response = base.Invoke<GetServerDateTimeRequest, GetServerDateTimeResponse>(cFI, request);
            return response;
        }
        
        public System.DateTime GetServerDateTime(string servicePassword) {
            GetServerDateTimeRequest inValue = new GetServerDateTimeRequest(servicePassword);
            GetServerDateTimeResponse retVal = this.GetServerDateTime(inValue);
            return retVal.GetServerDateTimeResult;
        }
        
        private GetWBVersionResponse GetWBVersion(GetWBVersionRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetWBVersion";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetWBVersionResponse";
            cFI.ResponseIsWrapped = true;
            GetWBVersionResponse response = base.Invoke<GetWBVersionRequest, GetWBVersionResponse>(cFI, request);
            return response;
        }
        
        public string GetWBVersion(string servicePassword) {
            GetWBVersionRequest inValue = new GetWBVersionRequest(servicePassword);
            GetWBVersionResponse retVal = this.GetWBVersion(inValue);
            return retVal.GetWBVersionResult;
        }
        
        private PrintOverNETResponse PrintOverNET(PrintOverNETRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/PrintOverNET";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/PrintOverNETResponse";
            cFI.ResponseIsWrapped = true;
            PrintOverNETResponse response = base.Invoke<PrintOverNETRequest, PrintOverNETResponse>(cFI, request);
            return response;
        }
        
        public bool PrintOverNET(string servicePassword, string DBName, string CompanyCode, string LoginUser, string LoginPass, int DocType, string DocNo) {
            PrintOverNETRequest inValue = new PrintOverNETRequest(servicePassword, DBName, CompanyCode, LoginUser, LoginPass, DocType, DocNo);
            PrintOverNETResponse retVal = this.PrintOverNET(inValue);
            return retVal.PrintOverNETResult;
        }
        
        private GetDBVersionResponse GetDBVersion(GetDBVersionRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetDBVersion";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetDBVersionResponse";
            cFI.ResponseIsWrapped = true;
            GetDBVersionResponse response = base.Invoke<GetDBVersionRequest, GetDBVersionResponse>(cFI, request);
            return response;
        }
        
        public string GetDBVersion(string servicePassword, string DBName) {
            GetDBVersionRequest inValue = new GetDBVersionRequest(servicePassword, DBName);
            GetDBVersionResponse retVal = this.GetDBVersion(inValue);
            return retVal.GetDBVersionResult;
        }
        
        private FindTrackingNumberResponse FindTrackingNumber(FindTrackingNumberRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/FindTrackingNumber";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/FindTrackingNumberResponse";
            cFI.ResponseIsWrapped = true;
            FindTrackingNumberResponse response = base.Invoke<FindTrackingNumberRequest, FindTrackingNumberResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet FindTrackingNumber(string servicePassword, string DBName, string trackingNo) {
            FindTrackingNumberRequest inValue = new FindTrackingNumberRequest(servicePassword, DBName, trackingNo);
            FindTrackingNumberResponse retVal = this.FindTrackingNumber(inValue);
            return retVal.FindTrackingNumberResult;
        }
        
        private GetUsersTableResponse GetUsersTable(GetUsersTableRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetUsersTable";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetUsersTableResponse";
            cFI.ResponseIsWrapped = true;
            GetUsersTableResponse response = base.Invoke<GetUsersTableRequest, GetUsersTableResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet GetUsersTable(string servicePassword, string DBName) {
            GetUsersTableRequest inValue = new GetUsersTableRequest(servicePassword, DBName);
            GetUsersTableResponse retVal = this.GetUsersTable(inValue);
            return retVal.GetUsersTableResult;
        }
        
        private GetCompaniesTableResponse GetCompaniesTable(GetCompaniesTableRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetCompaniesTable";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetCompaniesTableResponse";
            cFI.ResponseIsWrapped = true;
            GetCompaniesTableResponse response = base.Invoke<GetCompaniesTableRequest, GetCompaniesTableResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet GetCompaniesTable(string servicePassword, string DBName) {
            GetCompaniesTableRequest inValue = new GetCompaniesTableRequest(servicePassword, DBName);
            GetCompaniesTableResponse retVal = this.GetCompaniesTable(inValue);
            return retVal.GetCompaniesTableResult;
        }
        
        private GetAccountSummaryResponse GetAccountSummary(GetAccountSummaryRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetAccountSummary";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetAccountSummaryResponse";
            cFI.ResponseIsWrapped = true;
            GetAccountSummaryResponse response = base.Invoke<GetAccountSummaryRequest, GetAccountSummaryResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet GetAccountSummary(string servicePassword, string DBName, int CustomerID, System.DateTime StartDate, int LastDetailCount) {
            GetAccountSummaryRequest inValue = new GetAccountSummaryRequest(servicePassword, DBName, CustomerID, StartDate, LastDetailCount);
            GetAccountSummaryResponse retVal = this.GetAccountSummary(inValue);
            return retVal.GetAccountSummaryResult;
        }
        
        private ExecuteDSResponse ExecuteDS(ExecuteDSRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/ExecuteDS";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/ExecuteDSResponse";
            cFI.ResponseIsWrapped = true;
            ExecuteDSResponse response = base.Invoke<ExecuteDSRequest, ExecuteDSResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet ExecuteDS(string servicePassword, string DBName, string sqlTableNames, string sqlStrings) {
            ExecuteDSRequest inValue = new ExecuteDSRequest(servicePassword, DBName, sqlTableNames, sqlStrings);
            ExecuteDSResponse retVal = this.ExecuteDS(inValue);
            return retVal.ExecuteDSResult;
        }
        
        private GetStoreBalancesResponse GetStoreBalances(GetStoreBalancesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetStoreBalances";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetStoreBalancesResponse";
            cFI.ResponseIsWrapped = true;
            GetStoreBalancesResponse response = base.Invoke<GetStoreBalancesRequest, GetStoreBalancesResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet GetStoreBalances(string servicePassword, string DBName, int StoreID) {
            GetStoreBalancesRequest inValue = new GetStoreBalancesRequest(servicePassword, DBName, StoreID);
            GetStoreBalancesResponse retVal = this.GetStoreBalances(inValue);
            return retVal.GetStoreBalancesResult;
        }
        
        private SetGPSLogResponse SetGPSLog(SetGPSLogRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/SetGPSLog";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/SetGPSLogResponse";
            cFI.ResponseIsWrapped = true;
            SetGPSLogResponse response = base.Invoke<SetGPSLogRequest, SetGPSLogResponse>(cFI, request);
            return response;
        }
        
        public bool SetGPSLog(string servicePassword, string DBName, System.Data.DataSet LogDS) {
            SetGPSLogRequest inValue = new SetGPSLogRequest(servicePassword, DBName, LogDS);
            SetGPSLogResponse retVal = this.SetGPSLog(inValue);
            return retVal.SetGPSLogResult;
        }
        
        private GetOperationResponse GetOperation(GetOperationRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetOperation";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetOperationResponse";
            cFI.ResponseIsWrapped = true;
            GetOperationResponse response = base.Invoke<GetOperationRequest, GetOperationResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet GetOperation(string servicePassword, string DBName, string DocumentNo, int SectionID, int SectionType, int ProcessType) {
            GetOperationRequest inValue = new GetOperationRequest(servicePassword, DBName, DocumentNo, SectionID, SectionType, ProcessType);
            GetOperationResponse retVal = this.GetOperation(inValue);
            return retVal.GetOperationResult;
        }
        
        private GetInvoiceResponse GetInvoice(GetInvoiceRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetInvoice";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetInvoiceResponse";
            cFI.ResponseIsWrapped = true;
            GetInvoiceResponse response = base.Invoke<GetInvoiceRequest, GetInvoiceResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet GetInvoice(string servicePassword, string DBName, string DocumentNo, int ProcessType) {
            GetInvoiceRequest inValue = new GetInvoiceRequest(servicePassword, DBName, DocumentNo, ProcessType);
            GetInvoiceResponse retVal = this.GetInvoice(inValue);
            return retVal.GetInvoiceResult;
        }
        
        private GetOperationIDResponse GetOperationID(GetOperationIDRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/GetOperationID";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/GetOperationIDResponse";
            cFI.ResponseIsWrapped = true;
            GetOperationIDResponse response = base.Invoke<GetOperationIDRequest, GetOperationIDResponse>(cFI, request);
            return response;
        }
        
        public int GetOperationID(string servicePassword, string DBName, string DocumentNo) {
            GetOperationIDRequest inValue = new GetOperationIDRequest(servicePassword, DBName, DocumentNo);
            GetOperationIDResponse retVal = this.GetOperationID(inValue);
            return retVal.GetOperationIDResult;
        }
        
        private InitializeDBResponse InitializeDB(InitializeDBRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/InitializeDB";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/InitializeDBResponse";
            cFI.ResponseIsWrapped = true;
            InitializeDBResponse response = base.Invoke<InitializeDBRequest, InitializeDBResponse>(cFI, request);
            return response;
        }
        
        public string InitializeDB(string servicePassword, string DBName) {
            InitializeDBRequest inValue = new InitializeDBRequest(servicePassword, DBName);
            InitializeDBResponse retVal = this.InitializeDB(inValue);
            return retVal.InitializeDBResult;
        }
        
        private SetInventoryResponse SetInventory(SetInventoryRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/SetInventory";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/SetInventoryResponse";
            cFI.ResponseIsWrapped = true;
            SetInventoryResponse response = base.Invoke<SetInventoryRequest, SetInventoryResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet SetInventory(string servicePassword, string DBName, System.Data.DataSet OperationDS) {
            SetInventoryRequest inValue = new SetInventoryRequest(servicePassword, DBName, OperationDS);
            SetInventoryResponse retVal = this.SetInventory(inValue);
            return retVal.SetInventoryResult;
        }
        
        private SetOperationResponse SetOperation(SetOperationRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/SetOperation";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/SetOperationResponse";
            cFI.ResponseIsWrapped = true;
            SetOperationResponse response = base.Invoke<SetOperationRequest, SetOperationResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet SetOperation(string servicePassword, string DBName, System.Data.DataSet OperationDS, int UserID, int PartID, byte ReceiptType, byte IncValue, bool CombineDetails, int SellerID) {
            SetOperationRequest inValue = new SetOperationRequest(servicePassword, DBName, OperationDS, UserID, PartID, ReceiptType, IncValue, CombineDetails, SellerID);
            SetOperationResponse retVal = this.SetOperation(inValue);
            return retVal.SetOperationResult;
        }
        
        private SetCustomersResponse SetCustomers(SetCustomersRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/SetCustomers";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/SetCustomersResponse";
            cFI.ResponseIsWrapped = true;
            SetCustomersResponse response = base.Invoke<SetCustomersRequest, SetCustomersResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet SetCustomers(string servicePassword, string DBName, System.Data.DataSet CustomersDS, int CurrencyID, int UserID) {
            SetCustomersRequest inValue = new SetCustomersRequest(servicePassword, DBName, CustomersDS, CurrencyID, UserID);
            SetCustomersResponse retVal = this.SetCustomers(inValue);
            return retVal.SetCustomersResult;
        }
        
        private SetRevenuePaymentResponse SetRevenuePayment(SetRevenuePaymentRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/SetRevenuePayment";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/SetRevenuePaymentResponse";
            cFI.ResponseIsWrapped = true;
            SetRevenuePaymentResponse response = base.Invoke<SetRevenuePaymentRequest, SetRevenuePaymentResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet SetRevenuePayment(string servicePassword, string DBName, System.Data.DataSet RPDS, int UserID, int IWOType, bool VerifyCurrent, string StoreCode) {
            SetRevenuePaymentRequest inValue = new SetRevenuePaymentRequest(servicePassword, DBName, RPDS, UserID, IWOType, VerifyCurrent, StoreCode);
            SetRevenuePaymentResponse retVal = this.SetRevenuePayment(inValue);
            return retVal.SetRevenuePaymentResult;
        }
        
        private CheckProductBalanceResponse CheckProductBalance(CheckProductBalanceRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/CheckProductBalance";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/CheckProductBalanceResponse";
            cFI.ResponseIsWrapped = true;
            CheckProductBalanceResponse response = base.Invoke<CheckProductBalanceRequest, CheckProductBalanceResponse>(cFI, request);
            return response;
        }
        
        public string CheckProductBalance(string servicePassword, string DBName, System.Data.DataTable dtProducts) {
            CheckProductBalanceRequest inValue = new CheckProductBalanceRequest(servicePassword, DBName, dtProducts);
            CheckProductBalanceResponse retVal = this.CheckProductBalance(inValue);
            return retVal.CheckProductBalanceResult;
        }
        
        private SetIWOResponse SetIWO(SetIWORequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo cFI = new Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.CFInvokeInfo();
            cFI.Action = "http://tempuri.org/IBMService/SetIWO";
            cFI.RequestIsWrapped = true;
            cFI.ReplyAction = "http://tempuri.org/IBMService/SetIWOResponse";
            cFI.ResponseIsWrapped = true;
            SetIWOResponse response = base.Invoke<SetIWORequest, SetIWOResponse>(cFI, request);
            return response;
        }
        
        public System.Data.DataSet SetIWO(string servicePassword, string DBName, System.Data.DataSet IWODS, int UserID, int IWOType, string StoreCode, int LocalCurrencyID, int SellerID, bool VerifyCurrent, int NumberOfDaysForEdit, bool canEditInvoice, bool CombineDetails) {
            SetIWORequest inValue = new SetIWORequest(servicePassword, DBName, IWODS, UserID, IWOType, StoreCode, LocalCurrencyID, SellerID, VerifyCurrent, NumberOfDaysForEdit, canEditInvoice, CombineDetails);
            SetIWOResponse retVal = this.SetIWO(inValue);
            return retVal.SetIWOResult;
        }
        
        public static System.ServiceModel.Channels.Binding CreateDefaultBinding() {
            System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
            result.Elements.Add(new System.ServiceModel.Channels.TextMessageEncodingBindingElement(System.ServiceModel.Channels.MessageVersion.Soap11, System.Text.Encoding.UTF8));
            result.Elements.Add(new System.ServiceModel.Channels.HttpTransportBindingElement());
            return result;
        }
        
        private void addProtectionRequirements(System.ServiceModel.Channels.Binding binding) {
            if ((Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.IsSecureMessageBinding(binding) == false)) {
                return;
            }
            System.ServiceModel.Security.ChannelProtectionRequirements requirements = new System.ServiceModel.Security.ChannelProtectionRequirements();
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetServerDateTime", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetServerDateTime", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetWBVersion", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetWBVersion", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/PrintOverNET", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/PrintOverNET", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetDBVersion", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetDBVersion", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/FindTrackingNumber", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/FindTrackingNumber", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetUsersTable", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetUsersTable", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetCompaniesTable", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetCompaniesTable", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetAccountSummary", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetAccountSummary", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/ExecuteDS", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/ExecuteDS", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetStoreBalances", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetStoreBalances", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetGPSLog", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetGPSLog", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperation", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperation", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetInvoice", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetInvoice", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperationID", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperationID", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/InitializeDB", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/InitializeDB", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetInventory", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetInventory", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetOperation", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetOperation", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetCustomers", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetCustomers", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetRevenuePayment", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetRevenuePayment", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/CheckProductBalance", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/CheckProductBalance", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetIWO", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetIWO", requirements.IncomingEncryptionParts, true);
            if ((binding.MessageVersion.Addressing == System.ServiceModel.Channels.AddressingVersion.None)) {
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("*", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("*", requirements.OutgoingEncryptionParts, true);
            }
            else {
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetServerDateTimeResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetServerDateTimeResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetWBVersionResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetWBVersionResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/PrintOverNETResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/PrintOverNETResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetDBVersionResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetDBVersionResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/FindTrackingNumberResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/FindTrackingNumberResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetUsersTableResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetUsersTableResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetCompaniesTableResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetCompaniesTableResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetAccountSummaryResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetAccountSummaryResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/ExecuteDSResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/ExecuteDSResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetStoreBalancesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetStoreBalancesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetGPSLogResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetGPSLogResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperationResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperationResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetInvoiceResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetInvoiceResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperationIDResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/GetOperationIDResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/InitializeDBResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/InitializeDBResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetInventoryResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetInventoryResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetOperationResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetOperationResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetCustomersResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetCustomersResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetRevenuePaymentResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetRevenuePaymentResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/CheckProductBalanceResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/CheckProductBalanceResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetIWOResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IBMService>.ApplyProtection("http://tempuri.org/IBMService/SetIWOResponse", requirements.OutgoingEncryptionParts, true);
            }
            Parameters.Add(requirements);
        }
        
        public static System.ServiceModel.EndpointAddress EndpointAddress = new System.ServiceModel.EndpointAddress("http://localhost/BMService");
    }
}
