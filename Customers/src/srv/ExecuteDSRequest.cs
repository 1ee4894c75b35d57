namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ExecuteDS", Namespace="http://tempuri.org/")]
    public class ExecuteDSRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public string sqlTableNames;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3, IsNullable=true)]
        public string sqlStrings;

        public ExecuteDSRequest() {
        }

        public ExecuteDSRequest(string servicePassword, string DBName, string sqlTableNames, string sqlStrings) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.sqlTableNames = sqlTableNames;
            this.sqlStrings = sqlStrings;
        }
    }
}
