namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetIWOResponse", Namespace="http://tempuri.org/")]
    public class SetIWOResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet SetIWOResult;

        public SetIWOResponse() {
        }

        public SetIWOResponse(System.Data.DataSet SetIWOResult) {
            this.SetIWOResult = SetIWOResult;
        }
    }
}
