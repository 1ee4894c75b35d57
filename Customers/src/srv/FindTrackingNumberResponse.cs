namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="FindTrackingNumberResponse", Namespace="http://tempuri.org/")]
    public class FindTrackingNumberResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public System.Data.DataSet FindTrackingNumberResult;

        public FindTrackingNumberResponse() {
        }

        public FindTrackingNumberResponse(System.Data.DataSet FindTrackingNumberResult) {
            this.FindTrackingNumberResult = FindTrackingNumberResult;
        }
    }
}
