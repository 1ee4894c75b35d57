namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="PrintOverNET", Namespace="http://tempuri.org/")]
    public class PrintOverNETRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public string CompanyCode;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3, IsNullable=true)]
        public string LoginUser;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4, IsNullable=true)]
        public string LoginPass;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int DocType;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=6, IsNullable=true)]
        public string DocNo;

        public PrintOverNETRequest() {
        }

        public PrintOverNETRequest(string servicePassword, string DBName, string CompanyCode, string LoginUser, string LoginPass, int DocType, string DocNo) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.CompanyCode = CompanyCode;
            this.LoginUser = LoginUser;
            this.LoginPass = LoginPass;
            this.DocType = DocType;
            this.DocNo = DocNo;
        }
    }
}
