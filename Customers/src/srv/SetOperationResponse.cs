namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetOperationResponse", Namespace="http://tempuri.org/")]
    public class SetOperationResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet SetOperationResult;

        public SetOperationResponse() {
        }

        public SetOperationResponse(System.Data.DataSet SetOperationResult) {
            this.SetOperationResult = SetOperationResult;
        }
    }
}
