/*
 * Each call is one synchronous exchange. Invoke writes the whole envelope into memory, posts it,
 * and then reads either the reply or the error response. Both paths use MoveToBodyChild to place
 * the reader on the Body's first child. FaultString turns a fault there into a CFFaultException.
 * The two static helpers only look at or change binding and security settings that the caller
 * supplies.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;

namespace Microsoft.Tools.ServiceModel
{
    /// <summary>
    /// Base of the generated proxy: each call is one SOAP 1.1 request posted over HTTP to the
    /// endpoint, the body written and read by XmlSerializer as the message classes' attributes say.
    /// A SOAP fault raises CFFaultException; a transport failure stays a WebException.
    /// </summary>
    public class CFClientBase<TChannel> where TChannel : class
    {
        /// <summary>
        /// Element names are always checked together with this namespace, so an envelope in another
        /// SOAP version fails the Body check instead of being read.
        /// </summary>
        private const string Soap11Namespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private Binding binding;
        private EndpointAddress remoteAddress;
        private BindingParameterCollection parameters = new BindingParameterCollection();

        /// <summary>
        /// Invoke reads only Action from this, and sends it in quotes as the SOAPAction header.
        /// </summary>
        public class CFInvokeInfo
        {
            public string Action;
            public bool RequestIsWrapped;
            public string ReplyAction;
            public bool ResponseIsWrapped;
        }

        protected CFClientBase(Binding binding, EndpointAddress remoteAddress)
        {
            this.binding = binding;
            this.remoteAddress = remoteAddress;
        }

        protected BindingParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// The request class is the wrapper element (XmlRoot = operation name), so it is written
        /// as the only child of the Body; the reply's Body child is read back into TResponse.
        /// </summary>
        protected TResponse Invoke<TRequest, TResponse>(CFInvokeInfo info, TRequest request)
        {
            // The body is buffered so that its length is known and ContentLength can be set before
            // the request stream opens.
            MemoryStream body = new MemoryStream();
            // UTF-8 without a byte order mark, to match the charset declared in the Content-Type
            // header.
            using (XmlWriter xw = new XmlTextWriter(body, new UTF8Encoding(false)))
            {
                xw.WriteStartElement("s", "Envelope", Soap11Namespace);
                xw.WriteStartElement("s", "Body", Soap11Namespace);
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // An empty prefix makes the operation elements use the default namespace, rather
                // than having XmlSerializer add its own prefixes.
                ns.Add("", "http://tempuri.org/");
                new XmlSerializer(typeof(TRequest)).Serialize(xw, request, ns);
                xw.WriteEndElement();
                xw.WriteEndElement();
            }

            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(remoteAddress.Uri);
            web.Method = "POST";
            web.ContentType = "text/xml; charset=utf-8";
            web.Headers.Add("SOAPAction", "\"" + info.Action + "\"");
            // A SendTimeout of TimeSpan.MaxValue would overflow int, so it is capped at
            // int.MaxValue. A one-minute timeout becomes 60000 ms.
            web.Timeout = (int)Math.Min(binding.SendTimeout.TotalMilliseconds, int.MaxValue);
            web.ReadWriteTimeout = web.Timeout;
            byte[] data = body.ToArray();
            web.ContentLength = data.Length;
            using (Stream rs = web.GetRequestStream())
                rs.Write(data, 0, data.Length);

            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)web.GetResponse();
            }
            catch (WebException exc)
            {
                // A fault comes back as HTTP 500 with a SOAP body; anything else stays a WebException.
                string fault = exc.Response == null ? null : ReadFault(exc.Response);
                // A null result means the error body was not XML or not a fault. The bare throw
                // then keeps the original WebException and its stack.
                if (fault != null)
                    throw new CFFaultException(fault);
                throw;
            }

            using (resp)
            using (XmlReader xr = XmlReader.Create(resp.GetResponseStream()))
            {
                MoveToBodyChild(xr);
                // This also catches a fault that arrives with a success status, not only with HTTP
                // 500.
                if (xr.LocalName == "Fault" && xr.NamespaceURI == Soap11Namespace)
                    throw new CFFaultException(FaultString(xr));
                return (TResponse)new XmlSerializer(typeof(TResponse)).Deserialize(xr);
            }
        }

        /// <summary>
        /// Leaves the reader on the first element inside Body, after skipping an optional Header.
        /// It throws XmlException when the Envelope or Body element is missing.
        /// </summary>
        private static void MoveToBodyChild(XmlReader xr)
        {
            xr.MoveToContent();
            xr.ReadStartElement("Envelope", Soap11Namespace);
            xr.MoveToContent();
            if (xr.LocalName == "Header" && xr.NamespaceURI == Soap11Namespace)
            {
                xr.Skip();
                xr.MoveToContent();
            }
            xr.ReadStartElement("Body", Soap11Namespace);
            xr.MoveToContent();
        }

        /// <summary>
        /// Returns the fault text, or null when the body is not a SOAP fault. Malformed XML also
        /// gives null because the XmlException is swallowed.
        /// </summary>
        private static string ReadFault(WebResponse response)
        {
            try
            {
                using (XmlReader xr = XmlReader.Create(response.GetResponseStream()))
                {
                    MoveToBodyChild(xr);
                    if (xr.LocalName == "Fault" && xr.NamespaceURI == Soap11Namespace)
                        return FaultString(xr);
                }
            }
            catch (XmlException)
            {
            }
            return null;
        }

        private static string FaultString(XmlReader xr)
        {
            // ReadSubtree stops reading at the fault's end tag. If several faultstring elements
            // exist the last one wins, and if there are none the result is the empty string.
            string faultString = "";
            XmlReader fault = xr.ReadSubtree();
            while (fault.Read())
                if (fault.NodeType == XmlNodeType.Element && fault.LocalName == "faultstring")
                    faultString = fault.ReadElementContentAsString();
            return faultString;
        }

        public static bool IsSecureMessageBinding(Binding binding)
        {
            // True when any element created from the binding is a SecurityBindingElement.
            return binding.CreateBindingElements().Find<SecurityBindingElement>() != null;
        }

        public static void ApplyProtection(string action, ScopedMessagePartSpecification scopedParts, bool protection)
        {
            MessagePartSpecification parts = new MessagePartSpecification();
            // For this action, the body is added to the protected parts only when protection is
            // true.
            parts.IsBodyIncluded = protection;
            scopedParts.AddParts(parts, action);
        }
    }
}
