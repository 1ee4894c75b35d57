namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetGPSLogResponse", Namespace="http://tempuri.org/")]
    public class SetGPSLogResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool SetGPSLogResult;

        public SetGPSLogResponse() {
        }

        public SetGPSLogResponse(bool SetGPSLogResult) {
            this.SetGPSLogResult = SetGPSLogResult;
        }
    }
}
