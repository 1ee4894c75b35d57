namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetInventory", Namespace="http://tempuri.org/")]
    public class SetInventoryRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public System.Data.DataSet OperationDS;

        public SetInventoryRequest() {
        }

        public SetInventoryRequest(string servicePassword, string DBName, System.Data.DataSet OperationDS) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.OperationDS = OperationDS;
        }
    }
}
