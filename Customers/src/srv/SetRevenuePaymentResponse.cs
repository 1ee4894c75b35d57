namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetRevenuePaymentResponse", Namespace="http://tempuri.org/")]
    public class SetRevenuePaymentResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet SetRevenuePaymentResult;

        public SetRevenuePaymentResponse() {
        }

        public SetRevenuePaymentResponse(System.Data.DataSet SetRevenuePaymentResult) {
            this.SetRevenuePaymentResult = SetRevenuePaymentResult;
        }
    }
}
