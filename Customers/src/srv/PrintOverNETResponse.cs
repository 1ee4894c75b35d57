namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="PrintOverNETResponse", Namespace="http://tempuri.org/")]
    public class PrintOverNETResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool PrintOverNETResult;

        public PrintOverNETResponse() {
        }

        public PrintOverNETResponse(bool PrintOverNETResult) {
            this.PrintOverNETResult = PrintOverNETResult;
        }
    }
}
