namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetOperationIDResponse", Namespace="http://tempuri.org/")]
    public class GetOperationIDResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int GetOperationIDResult;

        public GetOperationIDResponse() {
        }

        public GetOperationIDResponse(int GetOperationIDResult) {
            this.GetOperationIDResult = GetOperationIDResult;
        }
    }
}
