namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetAccountSummaryResponse", Namespace="http://tempuri.org/")]
    public class GetAccountSummaryResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet GetAccountSummaryResult;

        public GetAccountSummaryResponse() {
        }

        public GetAccountSummaryResponse(System.Data.DataSet GetAccountSummaryResult) {
            this.GetAccountSummaryResult = GetAccountSummaryResult;
        }
    }
}
