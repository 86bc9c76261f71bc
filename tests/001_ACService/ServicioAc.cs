/*
 * Test helpers that post hand-built SOAP envelopes to the 001 service over HTTP, read one scalar
 * from its database through the ACService DSN, and make unique keys so repeated runs do not
 * collide.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace Pruebas
{
    /// <summary>Calls 001's web methods over HTTP as a SOAP client does, and reads its database.</summary>
    public static class ServicioAc
    {
        public const string Url = "http://127.0.0.1:9001/WSAC/AC_Service.asmx";

        /// <summary>Calls METODO with (name, value) pairs and returns its Result element's text.</summary>
        public static string Llama(string metodo, params string[] parametros)
        {
            // parametros alternates names and values, so an odd count throws
            // IndexOutOfRangeException on the last name; only the values are XML-escaped.
            var cuerpo = new StringBuilder();
            for (int i = 0; i < parametros.Length; i += 2)
                cuerpo.Append("<" + parametros[i] + ">" + SecurityElement.Escape(parametros[i + 1]) + "</" + parametros[i] + ">");
            string sobre = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + metodo + " xmlns=\"http://tempuri.org/\">" + cuerpo + "</" + metodo + "></soap:Body></soap:Envelope>";
            var req = (HttpWebRequest)WebRequest.Create(Url);
            req.Method = "POST";
            req.ContentType = "text/xml; charset=utf-8";
            // SOAPAction is the quoted namespace followed by the method name, matching the body
            // element.
            req.Headers["SOAPAction"] = "\"http://tempuri.org/" + metodo + "\"";
            var datos = Encoding.UTF8.GetBytes(sobre);
            using (var s = req.GetRequestStream()) s.Write(datos, 0, datos.Length);
            var doc = new XmlDocument();
            // GetResponse throws WebException on an HTTP error status, so a SOAP fault reaches the
            // test as an exception rather than as text.
            using (var resp = req.GetResponse()) doc.Load(resp.GetResponseStream());
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", "http://tempuri.org/");
            // A response without a <method>Result element gives an empty string.
            return doc.SelectSingleNode("//t:" + metodo + "Result", ns)?.InnerText ?? "";
        }

        /// <summary>The first value SQL reads; each "?" takes the next of valores.</summary>
        public static object Valor(string sql, params object[] valores)
        {
            using (var c = new OdbcConnection("DSN=ACService"))
            {
                c.Open();
                var cmd = new OdbcCommand(sql, c);
                // ODBC parameters are positional, so each value binds to the next ? in order and
                // the name passed is not used.
                foreach (var v in valores) cmd.Parameters.AddWithValue("?", v);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// For example, Nuevo("S") gives S plus the first 8 hex digits of a new GUID, nine
        /// characters in all.
        /// </summary>
        public static string Nuevo(string prefijo) { return prefijo + Guid.NewGuid().ToString("N").Substring(0, 8); }
    }
}
