/*
 * Wraps five operations of a remote loyalty SOAP service behind a COM-visible class that reports
 * results through public fields instead of return objects. Each public operation builds a fresh
 * BasicHttpBinding client for UrlEndPoint, sends its arguments and passes the XML reply to
 * LecturaXml with a mode number. LecturaXml copies attributes of the reply's MENSAJE element into
 * Mensaje and CodigoRespuesta, plus Saldo for mode 2 or NombreDelAFiliado for mode 3. An operation
 * returns true only when CodigoRespuesta ends up "1". Callers should read the fields right after
 * each call, since the next call overwrites them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.ServiceModel;
using CyvaTec.fidelizacion;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace CyvaTec
{
    /// <summary>
    /// AutoDual makes COM generate a dual interface, so COM clients can call the methods and read
    /// the public fields directly.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Fidelizacion
    {
        /// <summary>
        /// Text of the last reply's Msj attribute, or "Error: " plus an exception message when a
        /// call or parse fails.
        /// </summary>
        public string Mensaje = "";
        /// <summary>
        /// Set to the reply's Codigo attribute; "1" means success to every public method here, and
        /// "0" is written on any caught exception.
        /// </summary>
        public string CodigoRespuesta = "";
        /// <summary>
        /// Filled only by ConsultarSaldoAfiliado (mode 2); LecturaXml does not clear it, so it
        /// keeps its value across other calls.
        /// </summary>
        public string Saldo = "";
        /// <summary>
        /// Filled only by ValidarAfiliado (mode 3) and, like Saldo, not reset between calls.
        /// </summary>
        public string NombreDelAFiliado = "";
        /// <summary>
        /// Public so a host can point the class at another service address before calling any
        /// operation.
        /// </summary>
        public string UrlEndPoint = "http://loyalty.example/LoyaltyService/LoyaltyService.svc";
        /// <summary>
        /// The numeric values are what reaches the service, because AgregarTransaccion casts the
        /// chosen member to int.
        /// </summary>
        public enum tipoTransacciones
        {
            [EnumMember]
            RegaloDeAfiliacion = 0,
            [EnumMember]
            Abonar = 1,
            [EnumMember]
            Canjear = 2
        }
        public bool ValidarComercio(string usuario, string contrasena, string sucursal)
        {
            bool bandera = false;
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                // 524288 bytes is 512 × 1024; a reply larger than this fails and ends in the catch
                // below with code "0".
                binding.MaxReceivedMessageSize = 524288;
                binding.ReaderQuotas.MaxStringContentLength = 524288;
                var remoteAddress = new EndpointAddress(UrlEndPoint);
                var client = new ServiceClient(binding, remoteAddress);
                // Mode 1 reads only Msj and Codigo from the reply.
                this.LecturaXml(client.ValidaComercio(usuario, contrasena, sucursal),1);
                if (this.CodigoRespuesta == "1")
                {
                    bandera = true;
                }
               
            }
            catch (Exception ex)
            {
                // Exceptions from the network call and from LoadXml inside LecturaXml both land
                // here, since LoadXml runs outside LecturaXml's own try.
                this.Mensaje = "Error: " + ex.Message;
                this.CodigoRespuesta = "0";
            }
            return bandera;
        }
        public bool AgregarAfiliado(string usuario, string contrasena, string sucursal, string nombre, string email)
        {
            bool bandera = false;
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = 524288;
                binding.ReaderQuotas.MaxStringContentLength = 524288;
                var remoteAddress = new EndpointAddress(UrlEndPoint);
                var client = new ServiceClient(binding, remoteAddress);
                this.LecturaXml(client.AgregarAfiliado(usuario, contrasena, sucursal, nombre, email), 1);
                if (this.CodigoRespuesta == "1")
                {
                    bandera = true;
                }
            }
            catch (Exception ex)
            {
                this.Mensaje = "Error: " + ex.Message;
                this.CodigoRespuesta = "0";
            }
            return bandera;
        }
        public bool AgregarTransaccion( string usuario, string contrasena, string sucursal, string email, tipoTransacciones tipoTransaccion, string folio, int puntos)
        {
            bool bandera = false;
            try
            {
                // The transaction time is taken from the local clock and sent as text in 24-hour
                // year-month-day hour:minute:second form, not as a DateTime.
                var fecha = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = 524288;
                binding.ReaderQuotas.MaxStringContentLength = 524288;
                var remoteAddress = new EndpointAddress(UrlEndPoint);
                var client = new ServiceClient(binding, remoteAddress);
                // For example Canjear is sent as 2 and Abonar as 1.
                this.LecturaXml(client.AgregarTransaccion( usuario, contrasena, sucursal, email, (int)tipoTransaccion, folio, fecha, puntos),1);
                if (this.CodigoRespuesta == "1")
                {
                    bandera = true;
                }

            }
            catch (Exception ex)
            {
                this.Mensaje = "Error: " + ex.Message;
                this.CodigoRespuesta = "0";
            }
            return bandera;
        }
        public bool ValidarAfiliado(string usuario, string contrasena, string sucursal, string email)
        {
            bool bandera = false;
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = 524288;
                binding.ReaderQuotas.MaxStringContentLength = 524288;
                var remoteAddress = new EndpointAddress(UrlEndPoint);
                var client = new ServiceClient(binding, remoteAddress);
                // Mode 3 also captures the affiliate's name from the NombreAfiliado attribute.
                this.LecturaXml(client.ValidarAfiliado(usuario, contrasena, sucursal, email), 3);
                if (this.CodigoRespuesta == "1")
                {
                    bandera = true;
                }

            }
            catch (Exception ex)
            {
                this.Mensaje = "Error: " + ex.Message;
                this.CodigoRespuesta = "0";
            }
            return bandera;
        }
        public bool ConsultarSaldoAfiliado(string usuario, string contrasena, string sucursal, string email)
        {
            bool bandera = false;
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.MaxReceivedMessageSize = 524288;
                binding.ReaderQuotas.MaxStringContentLength = 524288;
                var remoteAddress = new EndpointAddress(UrlEndPoint);
                var client = new ServiceClient(binding, remoteAddress);
                // Mode 2 also captures the balance from the Saldo attribute as text.
                this.LecturaXml(client.ConsultarSaldoAfiliado(usuario, contrasena, sucursal, email), 2);
                if (this.CodigoRespuesta == "1")
                {
                    bandera = true;
                }

            }
            catch (Exception ex)
            {
                this.Mensaje = "Error: " + ex.Message;
                this.CodigoRespuesta = "0";
            }
            return bandera;
        }
        /// <summary>
        /// Walks every node of the reply; if several MENSAJE elements appear, the last one's
        /// attributes win, and if none appears CodigoRespuesta stays "" so the caller returns
        /// false.
        /// </summary>
        private void LecturaXml(string xml, int respuesta)
        {
            // Only these two fields are reset, so a reply without MENSAJE cannot leave an old
            // success code in place.
            this.Mensaje = "";
            this.CodigoRespuesta = "";
            var doc = new XmlDocument();
            // With no resolver, external entities or DTDs referenced by the reply are not fetched.
            doc.XmlResolver = null;
            // A malformed reply throws here, before the try below, so the exception reaches the
            // calling method's catch.
            doc.LoadXml(xml);
            // Re-serializes the parsed document so a forward-only reader can scan it node by node.
            var xtr = new XmlTextReader(new StringReader(doc.OuterXml));
            xtr.XmlResolver = null;
            try
            {
                while (xtr.Read())
                {
                    switch (respuesta)
                    {
                        case 1:
                            if (xtr.Name == "MENSAJE" && xtr.NodeType == XmlNodeType.Element)
                            {
                                this.Mensaje = xtr.GetAttribute("Msj");
                                // GetAttribute returns null when the attribute is missing, so a
                                // MENSAJE without Codigo makes the caller's == "1" test false.
                                this.CodigoRespuesta = xtr.GetAttribute("Codigo");
                            }
                            break;
                        case 2:
                            if (xtr.Name == "MENSAJE" && xtr.NodeType == XmlNodeType.Element)
                            {
                                this.Mensaje = xtr.GetAttribute("Msj");
                                this.CodigoRespuesta = xtr.GetAttribute("Codigo");
                                this.Saldo = xtr.GetAttribute("Saldo");
                            }
                            break;
                        case 3:
                            if (xtr.Name == "MENSAJE" && xtr.NodeType == XmlNodeType.Element)
                            {
                                this.Mensaje = xtr.GetAttribute("Msj");
                                this.CodigoRespuesta = xtr.GetAttribute("Codigo");
                                this.NombreDelAFiliado = xtr.GetAttribute("NombreAfiliado");
                            }
                            break;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Catches errors raised while reading, overwriting whatever MENSAJE values were
                // already copied.
                this.Mensaje = "Error: " + ex.Message;
                this.CodigoRespuesta = "0";
            }
        }
    }
}
