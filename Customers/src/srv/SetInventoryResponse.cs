namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetInventoryResponse", Namespace="http://tempuri.org/")]
    public class SetInventoryResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet SetInventoryResult;

        public SetInventoryResponse() {
        }

        public SetInventoryResponse(System.Data.DataSet SetInventoryResult) {
            this.SetInventoryResult = SetInventoryResult;
        }
    }
}
