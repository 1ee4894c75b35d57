// Stand-in for the licence web service (ByteLicense.asmx, SOAP 1.1, namespace http://tempuri.org/)
// that NorteBex's ByteLicense proxy calls. It answers RegisterProduct as a licence server that
// knows no licence code: the request ("code|device hash" encrypted with the request key) is read,
// and every registration is refused with result 300 ("Lisans Kodu Bulunamadı!"), or 400 when the
// request cannot be read; the answer "result|device hash|0" is encrypted with the answer key as
// the program expects it. It never grants a licence.
// Usage: mono LicenseServer.exe 127.0.0.1 <port>   (the URL is then http://127.0.0.1:<port>/...)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using NorteBex;

namespace LicenseServer
{
    /// <summary>
    /// Main serves one HTTP request at a time on the given address. For each request, Answer checks
    /// the method and SOAPAction header, then reads the AuthHeader user and the single
    /// RegisterProduct argument with XPath. Send wraps every reply, whether a fault or a result, in
    /// one SOAP envelope. An exception in one request aborts only that response, and the loop goes
    /// on. A wrong argument count makes Main return 2.
    /// </summary>
    public class Program
    {
        private const string Tempuri = "http://tempuri.org/";
        private const string SoapEnv = "http://schemas.xmlsoap.org/soap/envelope/";
        // The keys NorteBex's frmMain uses for the request and the answer.
        private const string RequestKey = "<LICENSE_REQUEST_KEY>";
        private const string AnswerKey = "";

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: LicenseServer.exe <ip> <port>");
                return 2;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + args[0] + ":" + args[1] + "/");
            listener.Start();
            Console.WriteLine("LicenseServer listening on http://" + args[0] + ":" + args[1] + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Answer(ctx);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    try { ctx.Response.Abort(); } catch { }
                }
            }
        }

        private static void Answer(HttpListenerContext ctx)
        {
            string body;
            using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = sr.ReadToEnd();
            string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');

            if (ctx.Request.HttpMethod != "POST" || action != Tempuri + "RegisterProduct")
            {
                Send(ctx, 500, Fault("soap:Client", "Bilinmeyen işlem: " + action));
                return;
            }

            XmlDocument doc = new XmlDocument();
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", SoapEnv);
            ns.AddNamespace("t", Tempuri);
            string request, user;
            try
            {
                doc.LoadXml(body);
                XmlNode header = doc.SelectSingleNode("/soap:Envelope/soap:Header/t:AuthHeader", ns);
                user = header == null ? null : ValueOf(header, "t:UserName", ns);
                XmlNode call = doc.SelectSingleNode("/soap:Envelope/soap:Body/t:RegisterProduct", ns);
                if (call == null)
                    throw new XmlException("RegisterProduct yok");
                XmlNode arg = call.SelectSingleNode("t:*", ns);
                request = arg == null ? "" : arg.InnerText;
            }
            catch (XmlException e)
            {
                Send(ctx, 500, Fault("soap:Client", e.Message));
                return;
            }
            if (string.IsNullOrEmpty(user))
            {
                Send(ctx, 500, Fault("soap:Client", "AuthHeader eksik"));
                return;
            }

            string result = "400", holder = "";
            try
            {
                string plain = CryptoAPI.DecryptString(request, RequestKey);
                int sep = plain.IndexOf('|');
                if (sep > 0)
                {
                    // No licence code is known here: "not found" for every code.
                    result = "300";
                    holder = plain.Substring(sep + 1);
                }
            }
            catch (Exception)
            {
                result = "400";
            }
            Console.WriteLine("RegisterProduct from " + user + ": " + result);

            string answer = CryptoAPI.EncryptString(result + "|" + holder + "|0", AnswerKey);
            Send(ctx, 200,
                "<RegisterProductResponse xmlns=\"" + Tempuri + "\"><RegisterProductResult>" +
                SecurityElementEscape(answer) + "</RegisterProductResult></RegisterProductResponse>");
        }

        private static string ValueOf(XmlNode node, string path, XmlNamespaceManager ns)
        {
            XmlNode n = node.SelectSingleNode(path, ns);
            return n == null ? null : n.InnerText;
        }

        private static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        private static string Fault(string code, string message)
        {
            return "<soap:Fault><faultcode>" + code + "</faultcode><faultstring>" +
                SecurityElementEscape(message) + "</faultstring></soap:Fault>";
        }

        private static void Send(HttpListenerContext ctx, int status, string bodyContent)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapEnv +
                "\"><soap:Body>" + bodyContent + "</soap:Body></soap:Envelope>";
            byte[] data = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }
    }
}
