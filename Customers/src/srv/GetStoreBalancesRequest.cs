namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetStoreBalances", Namespace="http://tempuri.org/")]
    public class GetStoreBalancesRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int StoreID;

        public GetStoreBalancesRequest() {
        }

        public GetStoreBalancesRequest(string servicePassword, string DBName, int StoreID) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.StoreID = StoreID;
        }
    }
}
