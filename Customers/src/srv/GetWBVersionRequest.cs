namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetWBVersion", Namespace="http://tempuri.org/")]
    public class GetWBVersionRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;

        public GetWBVersionRequest() {
        }

        public GetWBVersionRequest(string servicePassword) {
            this.servicePassword = servicePassword;
        }
    }
}
