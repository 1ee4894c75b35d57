namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetDBVersionResponse", Namespace="http://tempuri.org/")]
    public class GetDBVersionResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string GetDBVersionResult;

        public GetDBVersionResponse() {
        }

        public GetDBVersionResponse(string GetDBVersionResult) {
            this.GetDBVersionResult = GetDBVersionResult;
        }
    }
}
