namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="InitializeDB", Namespace="http://tempuri.org/")]
    public class InitializeDBRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;

        public InitializeDBRequest() {
        }

        public InitializeDBRequest(string servicePassword, string DBName) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
        }
    }
}
