namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetUsersTableResponse", Namespace="http://tempuri.org/")]
    public class GetUsersTableResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet GetUsersTableResult;

        public GetUsersTableResponse() {
        }

        public GetUsersTableResponse(System.Data.DataSet GetUsersTableResult) {
            this.GetUsersTableResult = GetUsersTableResult;
        }
    }
}
