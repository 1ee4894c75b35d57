namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetOperationResponse", Namespace="http://tempuri.org/")]
    public class GetOperationResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet GetOperationResult;

        public GetOperationResponse() {
        }

        public GetOperationResponse(System.Data.DataSet GetOperationResult) {
            this.GetOperationResult = GetOperationResult;
        }
    }
}
