namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetCustomersResponse", Namespace="http://tempuri.org/")]
    public class SetCustomersResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet SetCustomersResult;

        public SetCustomersResponse() {
        }

        public SetCustomersResponse(System.Data.DataSet SetCustomersResult) {
            this.SetCustomersResult = SetCustomersResult;
        }
    }
}
