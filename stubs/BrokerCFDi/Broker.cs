// Stand-in for the remote CFDi stamping broker (the WCF service behind LansaNix.Framework.CFDi.Engine):
// users come from usuarios.txt; GenerarPrefacturaV2 builds the CFDI 3.2 XML and its cadena original from
// the request and renders a PDF; GenerarFactura checks the issuer's seal against its certificate and adds
// the TimbreFiscalDigital signed with the stand-in's own key; reprint by UUID, cancel by owner, folios left.
// The stamped CFDIs and the stamps used are kept in a folder (third argument), so they outlive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using FenveRex.Crypto;
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using LansaNix.Framework.CFDi.Common.Crypto;
using LansaNix.Framework.CFDi.Engine;

namespace BrokerCFDi
{
    class Usuario
    {
        public string Password, Rfc;
        public long Folios;
    }

    class Comprobante
    {
        public XmlDocument Xml;
        public string Cadena, Usuario, Rfc, Uuid;
        public bool Cancelado;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class Broker : IBrokerCFDi
    {
        const string Cfdi = "http://www.sat.gob.mx/cfd/3";
        const string Tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
        const string NoCertificadoSat = "20001000000300022323";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        readonly Dictionary<string, Usuario> usuarios = new Dictionary<string, Usuario>();
        readonly Dictionary<string, Comprobante> prefacturas = new Dictionary<string, Comprobante>();
        readonly Dictionary<string, Comprobante> timbrados = new Dictionary<string, Comprobante>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// This key is generated afresh at each start and never saved. The selloSAT it makes
        /// therefore belongs to no SAT certificate, whereas a real stamp is signed with the key of
        /// the certificate named by noCertificadoSAT. A stamp from an earlier run was signed with a
        /// key that no longer exists.
        /// </summary>
        readonly RSACryptoServiceProvider llaveSat = new RSACryptoServiceProvider(2048);
        readonly string carpeta;

        public Broker(string archivoUsuarios, string carpeta)
        {
            this.carpeta = carpeta;
            Directory.CreateDirectory(carpeta);
            foreach (var linea in File.ReadAllLines(archivoUsuarios))
            {
                if (linea.StartsWith("#") || linea.Trim() == "") continue;
                var c = linea.Split('|');
                var usados = Path.Combine(carpeta, c[0] + ".usados");
                usuarios[c[0]] = new Usuario { Password = c[1], Rfc = c[2],
                    Folios = long.Parse(c[3]) - (File.Exists(usados) ? long.Parse(File.ReadAllText(usados)) : 0) };
            }
            foreach (var archivo in Directory.GetFiles(carpeta, "*.xml"))
            {
                var xml = new XmlDocument();
                xml.Load(archivo);
                var datos = File.ReadAllLines(Path.ChangeExtension(archivo, "txt"));
                var uuid = Path.GetFileNameWithoutExtension(archivo);
                timbrados[uuid] = new Comprobante { Xml = xml, Usuario = datos[0], Rfc = datos[1], Cadena = datos[2], Uuid = uuid,
                    Cancelado = File.Exists(Path.ChangeExtension(archivo, "cancelado")) };
            }
        }

        /// <summary>Writes the stamped CFDI (or its cancellation) and the stamps used to the folder.</summary>
        void Guarda(Comprobante c)
        {
            var archivo = Path.Combine(carpeta, c.Uuid + ".xml");
            c.Xml.Save(archivo);
            File.WriteAllLines(Path.ChangeExtension(archivo, "txt"), new[] { c.Usuario, c.Rfc, c.Cadena });
            if (c.Cancelado) File.WriteAllText(Path.ChangeExtension(archivo, "cancelado"), "");
        }

        static ErrorResponse Error(string id, string mensaje) => new ErrorResponse { ErrorID = id, Mensaje = mensaje };

        Usuario Autentica(string usuario, string password)
        {
            Usuario u;
            return usuarios.TryGetValue(usuario ?? "", out u) && u.Password == password ? u : null;
        }

        public OperationResult GenerarPrefacturaV2(CFDiRequestV2 r, string usuario, string password)
        {
            var u = Autentica(usuario, password);
            if (u == null) return Error("CFDI-0001", "Usuario o contraseña incorrectos");
            if (u.Folios <= 0) return Error("CFDI-0002", "No quedan folios para timbrar");
            if (r.Emisor == null || r.Receptor == null) return Error("CFDI-0003", "La solicitud no tiene emisor o receptor");
            if (r.Emisor.RFC != u.Rfc) return Error("CFDI-0004", "El RFC del emisor " + r.Emisor.RFC + " no es el del usuario");
            var xml = ComprobanteXml(r);
            var p = new Comprobante { Xml = xml, Cadena = CadenaOriginal(xml), Usuario = usuario, Rfc = u.Rfc };
            var id = Guid.NewGuid().ToString("N");
            prefacturas[id] = p;
            return new CFDiResponse
            {
                CadenaOriginal = p.Cadena, FolioPrefactura = id, TipoDeEmisor = "PM",
                Documento = Pdf("PREFACTURA (sin validez fiscal)", xml, p.Cadena)
            };
        }

        public OperationResult GenerarFactura(CFDiTimbradoRequest r, string usuario, string password)
        {
            var u = Autentica(usuario, password);
            if (u == null) return Error("CFDI-0001", "Usuario o contraseña incorrectos");
            Comprobante p;
            if (r.ComprobanteId == null || !prefacturas.TryGetValue(r.ComprobanteId, out p) || p.Usuario != usuario)
                return Error("CFDI-0101", "No existe la prefactura " + r.ComprobanteId);
            if (p.Cadena != r.CadenaOriginal) return Error("CFDI-0102", "La cadena original no es la de la prefactura");
            if (u.Folios <= 0) return Error("CFDI-0002", "No quedan folios para timbrar");
            X509Certificate2 cert;
            try { cert = new X509Certificate2(Convert.FromBase64String(r.CertificadoDigital)); }
            catch (Exception) { return Error("CFDI-0103", "El certificado no es válido"); }
            // Only the validity dates and the subject's RFC are checked, not the issuer chain. Any
            // certificate carrying the issuer's RFC passes, whereas the SAT accepts only seal
            // certificates it issued.
            if (cert.NotAfter <= DateTime.Now || cert.NotBefore > DateTime.Now) return Error("CFDI-0104", "El certificado no está vigente");
            if (!RfcDelCertificado(cert).Equals(r.RfcEmisor, StringComparison.OrdinalIgnoreCase) || r.RfcEmisor != p.Rfc)
                return Error("CFDI-0105", "El certificado no es del emisor " + r.RfcEmisor);
            var publica = new PKCS8().DecodeX509PublicKey(cert.GetPublicKey());
            byte[] sello;
            try { sello = Convert.FromBase64String(r.SelloDigital ?? ""); }
            catch (FormatException) { sello = new byte[0]; }
            if (!publica.VerifyData(Encoding.UTF8.GetBytes(p.Cadena), new SHA1CryptoServiceProvider(), sello))
                return Error("CFDI-0106", "El sello digital no corresponde a la cadena original");

            var xml = p.Xml;
            var raiz = xml.DocumentElement;
            raiz.SetAttribute("folio", r.FolioFactura);
            raiz.SetAttribute("sello", r.SelloDigital);
            raiz.SetAttribute("noCertificado", new Utils().getSerialNumber(cert.GetSerialNumber()));
            raiz.SetAttribute("certificado", r.CertificadoDigital);
            var uuid = Guid.NewGuid().ToString().ToUpperInvariant();
            var fecha = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", Inv);
            // The TimbreFiscalDigital is built here with no call to the SAT. The UUID is a local
            // GUID, and the stamped CFDI is known only to this process and its folder, whereas a
            // real stamp registers it with the SAT.
            var cadenaTfd = "||1.0|" + uuid + "|" + fecha + "|" + r.SelloDigital + "|" + NoCertificadoSat + "||";
            var complemento = (XmlElement)raiz.SelectSingleNode("*[local-name()='Complemento']") ?? (XmlElement)raiz.AppendChild(xml.CreateElement("cfdi", "Complemento", Cfdi));
            var tfd = (XmlElement)complemento.AppendChild(xml.CreateElement("tfd", "TimbreFiscalDigital", Tfd));
            tfd.SetAttribute("version", "1.0");
            tfd.SetAttribute("UUID", uuid);
            tfd.SetAttribute("FechaTimbrado", fecha);
            tfd.SetAttribute("selloCFD", r.SelloDigital);
            tfd.SetAttribute("noCertificadoSAT", NoCertificadoSat);
            tfd.SetAttribute("selloSAT", Convert.ToBase64String(llaveSat.SignData(Encoding.UTF8.GetBytes(cadenaTfd), new SHA1CryptoServiceProvider())));
            u.Folios--;
            var usados = Path.Combine(carpeta, usuario + ".usados");
            File.WriteAllText(usados, ((File.Exists(usados) ? long.Parse(File.ReadAllText(usados)) : 0) + 1).ToString());
            prefacturas.Remove(r.ComprobanteId);
            p.Uuid = uuid;
            timbrados[uuid] = p;
            Guarda(p);
            return new CFDiTimbradoResponse
            {
                Factura = raiz, UUID = uuid, FechaFactura = DateTime.ParseExact(fecha, "yyyy-MM-ddTHH:mm:ss", Inv),
                VersionImpresa = Pdf("FACTURA", xml, p.Cadena)
            };
        }

        public OperationResult GenerarVersionImpresa(string usuario, string password, string rfc, string uuid, string folio)
        {
            var u = Autentica(usuario, password);
            if (u == null) return Error("CFDI-0001", "Usuario o contraseña incorrectos");
            Comprobante c;
            if (uuid == null || !timbrados.TryGetValue(uuid, out c) || c.Rfc != rfc || c.Rfc != u.Rfc)
                return Error("CFDI-0201", "No existe el CFDI " + uuid + " del emisor " + rfc);
            return new CFDiTimbradoResponse
            {
                Factura = c.Xml.DocumentElement, UUID = c.Uuid,
                VersionImpresa = Pdf(c.Cancelado ? "FACTURA (CANCELADA)" : "FACTURA", c.Xml, c.Cadena)
            };
        }

        public OperationResult CancelarFactura(string usuario, string password, string rfc, string uuid, string folio, string passwordLlave, byte[] llave)
        {
            var u = Autentica(usuario, password);
            if (u == null) return Error("CFDI-0001", "Usuario o contraseña incorrectos");
            Comprobante c;
            if (uuid == null || !timbrados.TryGetValue(uuid, out c) || c.Rfc != rfc || c.Rfc != u.Rfc)
                return Error("CFDI-0301", "No existe el CFDI " + uuid + " del emisor " + rfc);
            if (llave != null)
            {
                // The cancellation is signed with the issuer's key: it must be the pair of the CFDI's certificate.
                string error;
                var cert = c.Xml.DocumentElement.GetAttribute("certificado");
                if (!new Utils().ValidateCertificate(cert, Convert.ToBase64String(llave), passwordLlave, true, out error))
                    return new CFDiCancelacionResponse { Results = new List<CFDiCancelacionResult> { new CFDiCancelacionResult { UUID = uuid, MensajeError = error } } };
            }
            var resultado = new CFDiCancelacionResult { UUID = uuid, MensajeError = c.Cancelado ? "El CFDI " + uuid + " ya estaba cancelado" : "" };
            // Cancelling only sets the flag and writes the .cancelado file, and nothing is sent to
            // the SAT, where a real cancellation is registered. Cancelling again still answers
            // with a result whose message says the CFDI was already cancelled.
            c.Cancelado = true;
            Guarda(c);
            return new CFDiCancelacionResponse { Results = new List<CFDiCancelacionResult> { resultado } };
        }

        public OperationResult ConsultarFolios(string usuario, string password, string rfc)
        {
            var u = Autentica(usuario, password);
            if (u == null) return Error("CFDI-0001", "Usuario o contraseña incorrectos");
            if (u.Rfc != rfc) return Error("CFDI-0004", "El RFC " + rfc + " no es el del usuario");
            return new ActivationResponse { NumeroFolios = u.Folios, Estatus = "ACTIVO", SucursalID = "" };
        }

        /// <summary>The RFC in the certificate's subject (x500UniqueIdentifier, OID 2.5.4.45).</summary>
        static string RfcDelCertificado(X509Certificate2 cert)
        {
            foreach (var parte in cert.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines).Split('\n'))
            {
                var p = parte.Trim();
                if (p.StartsWith("OID.2.5.4.45=") || p.StartsWith("2.5.4.45=") || p.StartsWith("x500UniqueIdentifier="))
                    return p.Substring(p.IndexOf('=') + 1).Trim().Split('/')[0].Trim();
            }
            return "";
        }

        static string Num(decimal d) => d.ToString("0.00####", Inv);

        /// <summary>cfdi:Comprobante 3.2 from the request, attributes in the order of the cadena original.</summary>
        static XmlDocument ComprobanteXml(CFDiRequestV2 r)
        {
            var xml = new XmlDocument();
            var c = (XmlElement)xml.AppendChild(xml.CreateElement("cfdi", "Comprobante", Cfdi));
            c.SetAttribute("version", "3.2");
            if (!string.IsNullOrEmpty(r.Serie)) c.SetAttribute("serie", r.Serie);
            c.SetAttribute("folio", r.Folio ?? "");
            c.SetAttribute("fecha", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", Inv));
            c.SetAttribute("tipoDeComprobante", r.TipoDeComprobante.ToString());
            c.SetAttribute("formaDePago", r.FormaDePagoFactura ?? "");
            c.SetAttribute("condicionesDePago", r.CondicionesDePago ?? "");
            c.SetAttribute("subTotal", Num(r.SubTotal));
            if (r.InformacionDeDescuento != null && r.InformacionDeDescuento.TotalDescuento > 0)
            {
                c.SetAttribute("descuento", Num(r.InformacionDeDescuento.TotalDescuento));
                c.SetAttribute("motivoDescuento", r.InformacionDeDescuento.MotivoDescuento ?? "");
            }
            c.SetAttribute("TipoCambio", Num(r.TipoDeCambio));
            c.SetAttribute("Moneda", r.TipoMonedaAbrev ?? r.Moneda ?? "");
            c.SetAttribute("total", Num(r.TotalFacturar));
            c.SetAttribute("metodoDePago", r.MetodoDePago ?? "");
            c.SetAttribute("LugarExpedicion", r.LugarDeExpedicion ?? "");
            c.SetAttribute("NumCtaPago", r.NumeroCuentaPago ?? "");
            if (!string.IsNullOrEmpty(r.FolioFiscalOriginal))
            {
                c.SetAttribute("FolioFiscalOrig", r.FolioFiscalOriginal);
                c.SetAttribute("FechaFolioFiscalOrig", r.FechaFolioFiscalOriginal.ToString("yyyy-MM-ddTHH:mm:ss", Inv));
                c.SetAttribute("MontoFolioFiscalOrig", Num(r.MontoFolioFiscalOriginal));
            }
            if (r.Emisor.CertificadoDigital != null)
            {
                var cert = new X509Certificate2(r.Emisor.CertificadoDigital);
                c.SetAttribute("noCertificado", new Utils().getSerialNumber(cert.GetSerialNumber()));
                c.SetAttribute("certificado", Convert.ToBase64String(r.Emisor.CertificadoDigital));
            }

            var emisor = Hijo(c, "Emisor", "rfc", r.Emisor.RFC, "nombre", r.Emisor.RazonSocial);
            Domicilio(emisor, "DomicilioFiscal", r.Emisor.DomicilioFiscal);
            Domicilio(emisor, "ExpedidoEn", r.Emisor.LugarExpedicion);
            foreach (var regimen in r.Emisor.RegimenesFiscales ?? new List<string>())
                Hijo(emisor, "RegimenFiscal", "Regimen", regimen);
            var receptor = Hijo(c, "Receptor", "rfc", r.Receptor.RFC, "nombre", r.Receptor.RazonSocial);
            Domicilio(receptor, "Domicilio", r.Receptor.Domicilio);

            var conceptos = Hijo(c, "Conceptos");
            foreach (var k in r.Conceptos ?? new List<Concepto>())
            {
                var concepto = Hijo(conceptos, "Concepto", "cantidad", Num(k.Cantidad), "unidad", k.Unidad, "noIdentificacion", k.Clave,
                    "descripcion", k.Descripcion, "valorUnitario", Num(k.ValorUnitario), "importe", Num(k.Importe));
                foreach (var a in k.InformacionDeAduana ?? new List<InformacionAduanal>())
                    Hijo(concepto, "InformacionAduanera", "numero", a.NumeroPedimento, "fecha", a.FechaPedimento.ToString("yyyy-MM-dd", Inv), "aduana", a.NombreAduana);
            }

            var imp = r.Impuestos ?? new Impuestos();
            var impuestos = Hijo(c, "Impuestos", "totalImpuestosRetenidos", Num(imp.TotalImpuestosRetenidos),
                "totalImpuestosTrasladados", Num(imp.TotalImpuestosTransladados));
            if (imp.Retenciones != null && imp.Retenciones.Count > 0)
            {
                var ret = Hijo(impuestos, "Retenciones");
                foreach (var i in imp.Retenciones)
                    Hijo(ret, "Retencion", "impuesto", i.TipoImpuesto.ToString(), "importe", Num(i.Importe));
            }
            if (imp.Transladados != null && imp.Transladados.Count > 0)
            {
                var tras = Hijo(impuestos, "Traslados");
                foreach (var i in imp.Transladados)
                    Hijo(tras, "Traslado", "impuesto", i.TipoImpuesto.ToString(), "tasa", Num(i.Tasa), "importe", Num(i.Importe));
            }

            if (r.Complemento != null && (r.Complemento.Nomina != null || r.Complemento.ImptosLocales != null))
            {
                var complemento = Hijo(c, "Complemento");
                if (r.Complemento.Nomina != null)
                {
                    var n = r.Complemento.Nomina;
                    n.BancoSpecified = n.Banco != 0;
                    n.FechaInicioRelLaboralSpecified = n.FechaInicioRelLaboral > DateTime.MinValue;
                    n.AntiguedadSpecified = n.FechaInicioRelLaboralSpecified;
                    n.SalarioBaseCotAporSpecified = n.SalarioBaseCotApor != 0;
                    n.RiesgoPuestoSpecified = n.RiesgoPuesto != 0;
                    n.SalarioDiarioIntegradoSpecified = n.SalarioDiarioIntegrado != 0;
                    Agrega(complemento, n, "Nomina", "nomina", "http://www.sat.gob.mx/nomina");
                }
                if (r.Complemento.ImptosLocales != null)
                    Agrega(complemento, r.Complemento.ImptosLocales, "ImpuestosLocales", "implocal", "http://www.sat.gob.mx/implocal");
            }
            return xml;
        }

        static XmlElement Hijo(XmlElement padre, string nombre, params string[] atributos)
        {
            var e = (XmlElement)padre.AppendChild(padre.OwnerDocument.CreateElement("cfdi", nombre, Cfdi));
            for (int i = 0; i < atributos.Length; i += 2)
                if (atributos[i + 1] != null)
                    e.SetAttribute(atributos[i], atributos[i + 1]);
            return e;
        }

        static void Domicilio(XmlElement padre, string nombre, DomicilioFiscal d)
        {
            if (d == null) return;
            Hijo(padre, nombre, "calle", d.Calle, "noExterior", d.NumeroExterior, "noInterior", d.NumeroInterior, "colonia", d.Colonia,
                "localidad", d.Localidad, "municipio", d.Ciudad, "estado", d.EntidadFederativa, "pais", d.Pais, "codigoPostal", d.CodigoPostal);
        }

        /// <summary>A complement written by the XmlSerializer in its SAT namespace.</summary>
        static void Agrega(XmlElement padre, object complemento, string nombre, string prefijo, string espacio)
        {
            var serializador = new XmlSerializer(complemento.GetType(), new XmlRootAttribute(nombre) { Namespace = espacio });
            var ns = new XmlSerializerNamespaces();
            ns.Add(prefijo, espacio);
            var texto = new StringWriter();
            serializador.Serialize(texto, complemento, ns);
            var doc = new XmlDocument();
            doc.LoadXml(texto.ToString());
            padre.AppendChild(padre.OwnerDocument.ImportNode(doc.DocumentElement, true));
        }

        /// <summary>
        /// The cadena original: the attribute values in document order (as written above, the Anexo 20 order),
        /// without the seal, certificate, serie/folio and empty values, spaces collapsed, between || and ||.
        /// </summary>
        static string CadenaOriginal(XmlDocument xml)
        {
            // Takes the attributes of every element in document order, complements included, and
            // leaves out only these five root attributes. The SAT builds the cadena element by
            // element with its published XSLT, so the two agree only while the XML keeps the
            // attribute set and order that the XSLT expects.
            var fuera = new HashSet<string> { "serie", "folio", "sello", "noCertificado", "certificado" };
            var valores = new List<string>();
            foreach (XmlElement e in xml.SelectNodes("//*"))
                foreach (XmlAttribute a in e.Attributes)
                {
                    if (a.Prefix == "xmlns" || a.Name == "xmlns" || a.NamespaceURI == "http://www.w3.org/2001/XMLSchema-instance") continue;
                    if (e == xml.DocumentElement && fuera.Contains(a.Name)) continue;
                    var v = string.Join(" ", a.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    if (v != "") valores.Add(v);
                }
            return "||" + string.Join("|", valores) + "||";
        }

        /// <summary>A plain PDF (Helvetica) listing the document: header, parties, lines, taxes, totals, stamp.</summary>
        static byte[] Pdf(string titulo, XmlDocument xml, string cadena)
        {
            var lineas = new List<string> { titulo, "" };
            foreach (XmlElement e in xml.SelectNodes("//*"))
            {
                var atributos = e.Attributes.Cast<XmlAttribute>()
                    .Where(a => a.Prefix != "xmlns" && a.Name != "xmlns" && a.Name != "certificado" && a.Name != "sello" && !a.Name.StartsWith("sello"))
                    .Select(a => a.Name + "=" + a.Value);
                lineas.Add(e.LocalName + ": " + string.Join("  ", atributos));
            }
            lineas.Add("");
            lineas.Add("Cadena original:");
            lineas.Add(cadena);
            var cortadas = new List<string>();
            foreach (var l in lineas)
                for (int i = 0; i < Math.Max(1, l.Length); i += 110)
                    cortadas.Add(l.Length == 0 ? "" : l.Substring(i, Math.Min(110, l.Length - i)));
            var paginas = new List<List<string>>();
            for (int i = 0; i < cortadas.Count; i += 70)
                paginas.Add(cortadas.Skip(i).Take(70).ToList());
            return PdfSimple(paginas);
        }

        static byte[] PdfSimple(List<List<string>> paginas)
        {
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            var objetos = new List<string>();
            int n = paginas.Count;
            // 1 catalog, 2 pages, 3 font, then per page: page object and its content.
            objetos.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objetos.Add("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, n).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + n + " >>");
            objetos.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            foreach (var pagina in paginas)
            {
                var contenido = new StringBuilder("BT /F1 8 Tf 40 800 Td 11 TL\n");
                foreach (var l in pagina)
                    contenido.Append("(").Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                contenido.Append("ET");
                int propio = 4 + 2 * objetos.Count(o => o.StartsWith("<< /Type /Page "));
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (propio + 1) + " 0 R >>");
                objetos.Add("<< /Length " + latin1.GetByteCount(contenido.ToString()) + " >>\nstream\n" + contenido + "\nendstream");
            }
            var pdf = new MemoryStream();
            var posiciones = new List<long>();
            Action<string> escribe = t => { var b = latin1.GetBytes(t); pdf.Write(b, 0, b.Length); };
            escribe("%PDF-1.4\n");
            for (int i = 0; i < objetos.Count; i++)
            {
                posiciones.Add(pdf.Position);
                escribe((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            escribe("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var p in posiciones)
                escribe(p.ToString("0000000000") + " 00000 n \n");
            escribe("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }

        static void Main(string[] args)
        {
            var host = new ServiceHost(new Broker(args[1], args[2]), new Uri("http://127.0.0.1:" + args[0] + "/BrokerCFDi"));
            host.AddServiceEndpoint(typeof(IBrokerCFDi), Canal.Binding(), "");
            host.Open();
            Console.WriteLine("BrokerCFDi en " + host.BaseAddresses[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
