namespace Customers.ReliantOffline {
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("SetRevenuePayment", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SetRevenuePaymentRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string servicePassword;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public string DBName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=2)]
        public System.Data.DataSet RPDS;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int UserID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int IWOType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=5)]
        public bool VerifyCurrent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=6)]
        public string StoreCode;
        
        /// <remarks/>
        public SetRevenuePaymentRequest() {
        }
        
        /// <remarks/>
        public SetRevenuePaymentRequest(string servicePassword, string DBName, System.Data.DataSet RPDS, int UserID, int IWOType, bool VerifyCurrent, string StoreCode) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.RPDS = RPDS;
            this.UserID = UserID;
            this.IWOType = IWOType;
            this.VerifyCurrent = VerifyCurrent;
            this.StoreCode = StoreCode;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("SetIWO", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class SetIWORequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string servicePassword;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public string DBName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=2)]
        public System.Data.DataSet IWODS;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int UserID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int IWOType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=5)]
        public string StoreCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=6)]
        public int LocalCurrencyID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=7)]
        public int SellerID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=8)]
        public bool VerifyCurrent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int NumberOfDaysForEdit;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=10)]
        public bool canEditInvoice;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=11)]
        public bool CombineDetails;
        
        /// <remarks/>
        public SetIWORequest() {
        }

        /// <remarks/>
        public SetIWORequest(string servicePassword, string DBName, System.Data.DataSet IWODS, int UserID, int IWOType, string StoreCode, int LocalCurrencyID, int SellerID, bool VerifyCurrent, int NumberOfDaysForEdit, bool canEditInvoice, bool CombineDetails) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.IWODS = IWODS;
            this.UserID = UserID;
            this.IWOType = IWOType;
            this.StoreCode = StoreCode;
            this.LocalCurrencyID = LocalCurrencyID;
            this.SellerID = SellerID;
            this.VerifyCurrent = VerifyCurrent;
            this.NumberOfDaysForEdit = NumberOfDaysForEdit;
            this.canEditInvoice = canEditInvoice;
            this.CombineDetails = CombineDetails;
        }
    }
}
