namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetInvoiceResponse", Namespace="http://tempuri.org/")]
    public class GetInvoiceResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet GetInvoiceResult;

        public GetInvoiceResponse() {
        }

        public GetInvoiceResponse(System.Data.DataSet GetInvoiceResult) {
            this.GetInvoiceResult = GetInvoiceResult;
        }
    }
}
