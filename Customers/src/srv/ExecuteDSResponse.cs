namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ExecuteDSResponse", Namespace="http://tempuri.org/")]
    public class ExecuteDSResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet ExecuteDSResult;

        public ExecuteDSResponse() {
        }

        public ExecuteDSResponse(System.Data.DataSet ExecuteDSResult) {
            this.ExecuteDSResult = ExecuteDSResult;
        }
    }
}
