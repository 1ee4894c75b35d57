using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace NorteBex
{
    /// <summary>
    /// Web-reference proxy of the licence service (ASMX, SOAP 1.1, namespace
    /// http://tempuri.org/): RegisterProduct sends the encrypted "code|device" text with the
    /// AuthHeader and returns the service's encrypted answer. A service that cannot be reached
    /// throws WebException.
    /// </summary>
    [WebServiceBinding(Name = "ByteLicenseSoap", Namespace = "http://tempuri.org/")]
    public class ByteLicense : SoapHttpClientProtocol
    {
        public AuthHeader AuthHeaderValue;

        public ByteLicense()
        {
            this.Url = "http://licensing.example/ByteLicenseWS/ByteLicense.asmx";
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/RegisterProduct", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RegisterProduct(string LicenseData)
        {
            object[] results = this.Invoke("RegisterProduct", new object[] { LicenseData });
            return ((string)(results[0]));
        }
    }

    /// <summary>
    /// SOAP header with the licence service's user and password.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class AuthHeader : SoapHeader
    {
        public string UserName;
        public string Password;
    }
}
