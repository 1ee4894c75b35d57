namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetStoreBalancesResponse", Namespace="http://tempuri.org/")]
    public class GetStoreBalancesResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet GetStoreBalancesResult;

        public GetStoreBalancesResponse() {
        }

        public GetStoreBalancesResponse(System.Data.DataSet GetStoreBalancesResult) {
            this.GetStoreBalancesResult = GetStoreBalancesResult;
        }
    }
}
