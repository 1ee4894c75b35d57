// Stand-in for BMService (the sales server): the wrapped XmlSerializer message shapes of its
// operations. A request is <Op xmlns="http://tempuri.org/"> with one child element per parameter;
// an answer is <OpResponse xmlns="http://tempuri.org/"><OpResult>..</OpResult></OpResponse>.
// DataSet and DataTable values travel as XmlSerializer writes an IXmlSerializable: an inline
// xs:schema followed by a diffgram inside the parameter or result element.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BMService
{
    public class SoapRequest
    {
        private readonly XmlElement op;

        public SoapRequest(XmlElement opElement)
        {
            op = opElement;
        }

        private XmlElement Param(string name)
        {
            XmlElement e = Program.FirstChild(op, name, Program.Tempuri);
            if (e == null) return null;
            if (e.GetAttribute("nil", Program.Xsi) == "true") return null;
            return e;
        }

        public string Str(string name)
        {
            XmlElement e = Param(name);
            return e == null ? null : e.InnerText;
        }

        public int Int(string name)
        {
            XmlElement e = Param(name);
            return e == null ? 0 : XmlConvert.ToInt32(e.InnerText.Trim());
        }

        public byte Byte(string name)
        {
            XmlElement e = Param(name);
            return e == null ? (byte)0 : XmlConvert.ToByte(e.InnerText.Trim());
        }

        public bool Bool(string name)
        {
            XmlElement e = Param(name);
            return e != null && XmlConvert.ToBoolean(e.InnerText.Trim());
        }

        public DateTime Date(string name)
        {
            XmlElement e = Param(name);
            if (e == null) return DateTime.MinValue;
            DateTime d = XmlConvert.ToDateTime(e.InnerText.Trim(), XmlDateTimeSerializationMode.RoundtripKind);
            if (d.Kind == DateTimeKind.Utc) d = d.ToLocalTime();
            return d;
        }

        public DataSet DataSet(string name)
        {
            XmlElement e = Param(name);
            if (e == null) return null;
            DataSet ds = new DataSet();
            using (XmlReader r = XmlReader.Create(new StringReader(e.OuterXml)))
            {
                r.MoveToContent();
                ((IXmlSerializable)ds).ReadXml(r);
            }
            return ds;
        }

        public DataTable DataTable(string name)
        {
            XmlElement e = Param(name);
            if (e == null) return null;
            DataTable dt = new DataTable();
            using (XmlReader r = XmlReader.Create(new StringReader(e.OuterXml)))
            {
                r.MoveToContent();
                ((IXmlSerializable)dt).ReadXml(r);
            }
            return dt;
        }
    }

    public static class SoapResponse
    {
        // The envelope for <op>Response holding <op>Result = value (string, int, bool, DateTime,
        // DataSet or null).
        public static string Build(string op, object value)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings xs = new XmlWriterSettings();
            xs.OmitXmlDeclaration = true;
            xs.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(sb, xs))
            {
                w.WriteStartElement("s", "Envelope", Program.SoapEnv);
                w.WriteStartElement("s", "Body", Program.SoapEnv);
                w.WriteAttributeString("xmlns", "xsi", null, Program.Xsi);
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement(op + "Response", Program.Tempuri);
                w.WriteStartElement(op + "Result", Program.Tempuri);
                if (value == null)
                    w.WriteAttributeString("nil", Program.Xsi, "true");
                else if (value is DataSet)
                {
                    DataSet ds = (DataSet)value;
                    // AcceptChanges marks every row unchanged and discards deleted rows before
                    // writing, so the diffgram carries no added, modified or deleted states, and
                    // the caller's DataSet is altered as well; writing the DataSet through
                    // IXmlSerializable without this call would keep the row states as they are.
                    ds.AcceptChanges();
                    ((IXmlSerializable)ds).WriteXml(w);
                }
                else if (value is string)
                    w.WriteString((string)value);
                else if (value is int)
                    w.WriteString(XmlConvert.ToString((int)value));
                else if (value is bool)
                    w.WriteString(XmlConvert.ToString((bool)value));
                else if (value is DateTime)
                    w.WriteString(XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind));
                else
                    w.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}
