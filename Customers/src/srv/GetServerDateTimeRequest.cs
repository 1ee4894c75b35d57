namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetServerDateTime", Namespace="http://tempuri.org/")]
    public class GetServerDateTimeRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;

        public GetServerDateTimeRequest() {
        }

        public GetServerDateTimeRequest(string servicePassword) {
            this.servicePassword = servicePassword;
        }
    }
}
