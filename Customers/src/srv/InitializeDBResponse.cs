namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="InitializeDBResponse", Namespace="http://tempuri.org/")]
    public class InitializeDBResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string InitializeDBResult;

        public InitializeDBResponse() {
        }

        public InitializeDBResponse(string InitializeDBResult) {
            this.InitializeDBResult = InitializeDBResult;
        }
    }
}
