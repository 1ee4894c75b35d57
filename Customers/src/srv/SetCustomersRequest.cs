namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetCustomers", Namespace="http://tempuri.org/")]
    public class SetCustomersRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public System.Data.DataSet CustomersDS;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int CurrencyID;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int UserID;

        public SetCustomersRequest() {
        }

        public SetCustomersRequest(string servicePassword, string DBName, System.Data.DataSet CustomersDS, int CurrencyID, int UserID) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.CustomersDS = CustomersDS;
            this.CurrencyID = CurrencyID;
            this.UserID = UserID;
        }
    }
}
