namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetCompaniesTableResponse", Namespace="http://tempuri.org/")]
    public class GetCompaniesTableResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet GetCompaniesTableResult;

        public GetCompaniesTableResponse() {
        }

        public GetCompaniesTableResponse(System.Data.DataSet GetCompaniesTableResult) {
            this.GetCompaniesTableResult = GetCompaniesTableResult;
        }
    }
}
