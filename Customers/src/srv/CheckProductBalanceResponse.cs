namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="CheckProductBalanceResponse", Namespace="http://tempuri.org/")]
    public class CheckProductBalanceResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string CheckProductBalanceResult;

        public CheckProductBalanceResponse() {
        }

        public CheckProductBalanceResponse(string CheckProductBalanceResult) {
            this.CheckProductBalanceResult = CheckProductBalanceResult;
        }
    }
}
