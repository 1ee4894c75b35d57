namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetOperation", Namespace="http://tempuri.org/")]
    public class GetOperationRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public string DocumentNo;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int SectionID;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int SectionType;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int ProcessType;

        public GetOperationRequest() {
        }

        public GetOperationRequest(string servicePassword, string DBName, string DocumentNo, int SectionID, int SectionType, int ProcessType) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.DocumentNo = DocumentNo;
            this.SectionID = SectionID;
            this.SectionType = SectionType;
            this.ProcessType = ProcessType;
        }
    }
}
