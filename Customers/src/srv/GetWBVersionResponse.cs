namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetWBVersionResponse", Namespace="http://tempuri.org/")]
    public class GetWBVersionResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string GetWBVersionResult;

        public GetWBVersionResponse() {
        }

        public GetWBVersionResponse(string GetWBVersionResult) {
            this.GetWBVersionResult = GetWBVersionResult;
        }
    }
}
