namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetOperationID", Namespace="http://tempuri.org/")]
    public class GetOperationIDRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public string DocumentNo;

        public GetOperationIDRequest() {
        }

        public GetOperationIDRequest(string servicePassword, string DBName, string DocumentNo) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.DocumentNo = DocumentNo;
        }
    }
}
