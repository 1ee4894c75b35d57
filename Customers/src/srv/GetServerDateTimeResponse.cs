namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetServerDateTimeResponse", Namespace="http://tempuri.org/")]
    public class GetServerDateTimeResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime GetServerDateTimeResult;

        public GetServerDateTimeResponse() {
        }

        public GetServerDateTimeResponse(System.DateTime GetServerDateTimeResult) {
            this.GetServerDateTimeResult = GetServerDateTimeResult;
        }
    }
}
