namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetAccountSummary", Namespace="http://tempuri.org/")]
    public class GetAccountSummaryRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int CustomerID;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime StartDate;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int LastDetailCount;

        public GetAccountSummaryRequest() {
        }

        public GetAccountSummaryRequest(string servicePassword, string DBName, int CustomerID, System.DateTime StartDate, int LastDetailCount) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.CustomerID = CustomerID;
            this.StartDate = StartDate;
            this.LastDetailCount = LastDetailCount;
        }
    }
}
