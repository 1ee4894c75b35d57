// Stand-in for BMService, the sales server (BMHost) that fronts the company's ERP database and that
// every NorteBex module calls over SOAP 1.1 (WCF BasicHttpBinding, XmlSerializer message shapes,
// actions http://tempuri.org/IBMService/<Op>). This file is the HTTP side: it serves
// POST http://<ip>:<port>/BMService (the 21 operations, see Operations.cs) and
// GET http://<ip>:<port>/byte.sdf|byte.zip (the database file Sync's "DataBase Dosyasını Al" downloads).
// Usage: mono BMService.exe 127.0.0.1 <port> [dataFolder]
//   dataFolder defaults to BMServiceData beside BMService.exe; the databases are made there from
//   seed.sql (beside BMService.exe) on first start.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Xml;

namespace BMService
{
    public class Program
    {
        public const string Tempuri = "http://tempuri.org/";
        public const string SoapEnv = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        public static int Main(string[] args)
        {
            if (args.Length < 2 || args.Length > 3)
            {
                Console.Error.WriteLine("usage: BMService.exe <ip> <port> [dataFolder]");
                return 2;
            }
            string exeDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string dataFolder = args.Length > 2 ? Path.GetFullPath(args[2]) : Path.Combine(exeDir, "BMServiceData");
            string seedPath = Path.Combine(exeDir, "seed.sql");
            if (!File.Exists(seedPath))
            {
                Console.Error.WriteLine("seed.sql not found beside BMService.exe: " + seedPath);
                return 2;
            }

            Database.Init(dataFolder, seedPath);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + args[0] + ":" + args[1] + "/");
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("cannot listen on " + args[0] + ":" + args[1] + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("BMService listening on http://" + args[0] + ":" + args[1] + "/BMService, data in " + dataFolder);

            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    break;
                }
                try
                {
                    // Each request is finished on this one thread before the next is accepted, so
                    // calls are served strictly one at a time and a slow operation holds up every
                    // other client; a WCF host can process several calls at once.
                    Handle(ctx, dataFolder);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    try { ctx.Response.Abort(); } catch { }
                }
            }
            return 0;
        }

        private static void Handle(HttpListenerContext ctx, string dataFolder)
        {
            HttpListenerRequest req = ctx.Request;
            string path = req.Url.AbsolutePath.TrimEnd('/');

            if (req.HttpMethod == "GET" || req.HttpMethod == "HEAD")
            {
                string file = Path.GetFileName(path).ToLowerInvariant();
                if (file == "byte.sdf" || file == "byte.zip")
                {
                    ServeDatabaseFile(ctx, dataFolder, file, req.QueryString["username"]);
                    return;
                }
                SendText(ctx, 404, "Not Found");
                return;
            }

            if (req.HttpMethod != "POST" || !string.Equals(path, "/BMService", StringComparison.OrdinalIgnoreCase))
            {
                SendText(ctx, 404, "Not Found");
                return;
            }

            string opName = null;
            string reply;
            int status = 200;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.PreserveWhitespace = false;
                using (Stream body = req.InputStream)
                    doc.Load(body);
                XmlElement env = doc.DocumentElement;
                if (env == null || env.LocalName != "Envelope" || env.NamespaceURI != SoapEnv)
                    throw new SoapFault("s:Client", "SOAP 1.1 zarfı bekleniyor.");
                XmlElement bodyEl = FirstChild(env, "Body", SoapEnv);
                if (bodyEl == null)
                    throw new SoapFault("s:Client", "SOAP gövdesi bulunamadı.");
                XmlElement opEl = FirstElement(bodyEl);
                if (opEl == null || opEl.NamespaceURI != Tempuri)
                    throw new SoapFault("s:Client", "İşlem elemanı bulunamadı.");
                opName = opEl.LocalName;

                // This stub takes the operation from the body element and rejects a SOAPAction
                // header only when it is present, non-empty and names a different operation, so a
                // request with no action or an empty one is still dispatched; WCF's default
                // dispatcher picks the operation from the action instead, so such a request would
                // not reach it there.
                string action = req.Headers["SOAPAction"];
                if (action != null)
                {
                    action = action.Trim().Trim('"');
                    if (action != "" && action != "http://tempuri.org/IBMService/" + opName)
                        throw new SoapFault("s:Client", "SOAPAction '" + action + "' gövdedeki işlemle (" + opName + ") uyuşmuyor.");
                }

                reply = Operations.Dispatch(opName, new SoapRequest(opEl));
            }
            catch (SoapFault f)
            {
                status = 500;
                reply = FaultEnvelope(f.Code, f.Message);
            }
            catch (XmlException xe)
            {
                status = 500;
                reply = FaultEnvelope("s:Client", "İstek okunamadı: " + xe.Message);
            }
            catch (Exception ex)
            {
                status = 500;
                Exception inner = ex;
                while (inner.InnerException != null) inner = inner.InnerException;
                reply = FaultEnvelope("s:Server", inner.Message);
                Console.Error.WriteLine((opName ?? "?") + ": " + ex);
            }

            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + (opName ?? "?") + " -> " + status);
            byte[] data = new UTF8Encoding(false).GetBytes(reply);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        // GET /byte.sdf|byte.zip?username=X: the per-user file <data>/<X>/byte.sdf when there is one,
        // otherwise <data>/byte.sdf; byte.zip is the stored byte.zip, or byte.sdf GZip-compressed on the way.
        private static void ServeDatabaseFile(HttpListenerContext ctx, string dataFolder, string file, string userName)
        {
            List<string> folders = new List<string>();
            if (!string.IsNullOrEmpty(userName) && userName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && userName != "." && userName != "..")
                folders.Add(Path.Combine(dataFolder, userName));
            folders.Add(dataFolder);

            foreach (string folder in folders)
            {
                string direct = Path.Combine(folder, file);
                string sdf = Path.Combine(folder, "byte.sdf");
                if (File.Exists(direct))
                {
                    SendFile(ctx, File.ReadAllBytes(direct));
                    return;
                }
                if (file == "byte.zip" && File.Exists(sdf))
                {
                    MemoryStream ms = new MemoryStream();
                    using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                    {
                        byte[] raw = File.ReadAllBytes(sdf);
                        gz.Write(raw, 0, raw.Length);
                    }
                    SendFile(ctx, ms.ToArray());
                    return;
                }
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " GET " + file + " -> 404");
            SendText(ctx, 404, "Not Found");
        }

        private static void SendFile(HttpListenerContext ctx, byte[] data)
        {
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = data.Length;
            if (ctx.Request.HttpMethod != "HEAD")
                ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " GET " + ctx.Request.Url.AbsolutePath + " -> 200 (" + data.Length + " bytes)");
        }

        private static void SendText(HttpListenerContext ctx, int status, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        private static string FaultEnvelope(string code, string message)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings xs = new XmlWriterSettings();
            xs.OmitXmlDeclaration = true;
            xs.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(sb, xs))
            {
                w.WriteStartElement("s", "Envelope", SoapEnv);
                w.WriteStartElement("s", "Body", SoapEnv);
                w.WriteStartElement("s", "Fault", SoapEnv);
                w.WriteElementString("faultcode", code);
                w.WriteStartElement("faultstring");
                w.WriteAttributeString("xml", "lang", null, "tr-TR");
                w.WriteString(message ?? "");
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        internal static XmlElement FirstChild(XmlElement parent, string localName, string ns)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e != null && e.LocalName == localName && e.NamespaceURI == ns) return e;
            }
            return null;
        }

        private static XmlElement FirstElement(XmlElement parent)
        {
            foreach (XmlNode n in parent.ChildNodes)
                if (n is XmlElement) return (XmlElement)n;
            return null;
        }
    }

    // An error answered as a SOAP 1.1 fault.
    public class SoapFault : Exception
    {
        public string Code;

        public SoapFault(string code, string message) : base(message)
        {
            Code = code;
        }
    }
}
