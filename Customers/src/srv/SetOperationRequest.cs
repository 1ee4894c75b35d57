namespace Customers.srv {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="SetOperation", Namespace="http://tempuri.org/")]
    public class SetOperationRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0, IsNullable=true)]
        public string servicePassword;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1, IsNullable=true)]
        public string DBName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2, IsNullable=true)]
        public System.Data.DataSet OperationDS;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int UserID;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int PartID;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=5)]
        public byte ReceiptType;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=6)]
        public byte IncValue;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=7)]
        public bool CombineDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=8)]
        public int SellerID;

        public SetOperationRequest() {
        }

        public SetOperationRequest(string servicePassword, string DBName, System.Data.DataSet OperationDS, int UserID, int PartID, byte ReceiptType, byte IncValue, bool CombineDetails, int SellerID) {
            this.servicePassword = servicePassword;
            this.DBName = DBName;
            this.OperationDS = OperationDS;
            this.UserID = UserID;
            this.PartID = PartID;
            this.ReceiptType = ReceiptType;
            this.IncValue = IncValue;
            this.CombineDetails = CombineDetails;
            this.SellerID = SellerID;
        }
    }
}
