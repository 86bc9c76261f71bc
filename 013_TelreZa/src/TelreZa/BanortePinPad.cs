/*
 * Exposes card pin pad operations to COM clients: dialogs collect affiliation and terminal
 * settings, and sale, cancellation and reprint calls each drive a new funciones object through the
 * open, read, start, operate, end and release steps. Results come back in public fields that the
 * caller reads after the Boolean return. DatosTerminal has to run first, because the operations
 * read the puerto field it fills. Each operation also stores its cnx argument in the static
 * clsBaseDatos.cxnBD, which every database access in the process shares.
 */
using System;
using System.Xml;
using System.ServiceModel;
using TelreZa.Forms;
using System.Runtime.InteropServices;

namespace TelreZa
{
    /// <summary>
    /// AutoDual generates a dual COM class interface whose layout follows member order, so adding
    /// or reordering public members changes what COM clients see.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BanortePinPad
    {
        public String mensaje = "";
        public String idUsuario = "";
        public String password = "";
        public String noTerminal = "";
        public String idAfiliacion = "";
        public String puerto = "";
        /// <summary>
        /// The result fields below are written only after a successful operation. Only mensaje and
        /// MensajeDelEstatus are reset between calls, so a failed call leaves the previous call's
        /// values in place.
        /// </summary>
        public bool TransaccionExitosa = false;
        public String MensajeDelEstatus = "";
        public String TipoTransaccion = "";
        /// <summary>
        /// Entry mode code set by Venta: 1 for CHIP or C, 2 for BANDA or S, 3 for FALLBACK, 4 for
        /// MANUAL or M, 5 for CONTACTLESSCHIP. It stays 0 until a listed mode is seen.
        /// </summary>
        public byte TipoEntrada = 0;
        public String TipoTarjeta = "";
        public String NumeroTarjeta = "";
        public String IdReferencia = "";
        public String Fecha = "";
        public String CodigoAutorizacion = "";

        /// <summary>
        /// Shows frmValida modally and copies its idAfiliacion only when the dialog set bandera.
        /// Returns that same flag, so false leaves idAfiliacion unchanged.
        /// </summary>
        public Boolean ValidaSerie()
        {
            frmValida valida = new frmValida();
            valida.ShowDialog();
            if(valida.bandera==true)
            {
                idAfiliacion = valida.idAfiliacion;
            }
            return valida.bandera;
        }

        /// <summary>
        /// Follows the same pattern with frmLlaves: when bandera is true it fills idUsuario,
        /// password, noTerminal and puerto, and puerto is the port the later operations open.
        /// </summary>
        public Boolean DatosTerminal()
        {
            frmLlaves datosMC = new frmLlaves();
            datosMC.ShowDialog();
            if(datosMC.bandera==true)
            {
                idUsuario = datosMC.idUsuario;
                password = datosMC.password;
                noTerminal = datosMC.noTerminal;
                puerto = datosMC.puerto;
            }
            return datosMC.bandera;
        }

        /// <summary>
        /// Loads keys into the pin pad and returns true only when both IniciaPinpad and CargaLlaves
        /// leave respuesta true; otherwise the failure text goes to mensaje. The parameters shadow
        /// the fields of the same name, so the values stored by DatosTerminal are not used here.
        /// </summary>
        public Boolean IniciaLlave(String puerto,String idAfilacion,String idUsuario,
                                String password)
        {   
            Boolean estatus = false;
            funciones funcion = new funciones();
            try
            {
                funcion.puerto = puerto;
                funcion.IniciaPinpad();
                if (funcion.respuesta==true)
                {
                    funcion.DatosPinpad();
                    funcion.idAfilacion = idAfilacion;
                    funcion.usuario = idUsuario;
                    funcion.password = password;
                    // Each call gets a fresh folio from the clock: "PS" followed by the current
                    // DateTime.Now.Ticks count.
                    funcion.folioPS = "PS" + String.Format("{0}", DateTime.Now.Ticks);
                    funcion.CargaLlaves();
                    if (funcion.respuesta==false)
                    {
                        mensaje = funcion.mensaje;
                        estatus = false;
                    }
                    else
                    {
                        estatus = true;
                    }
                }
                else
                {
                    mensaje = funcion.mensaje;
                    estatus = false;
                }
            }
            catch (Exception ex)
            {
                // An exception from any device call becomes a false return with its message, so
                // execution still reaches the end and release calls below.
                estatus = false;
                mensaje = ex.Message;
            }

            // Runs after success, failure and caught exceptions alike.
            funcion.endTransaction();
            funcion.releaseDevice();
            funcion = null;

            return estatus;
        }

        /// <summary>
        /// Runs a sale. IniciaPinpad, DatosPinpad and startTransaction must each leave respuesta
        /// true before the next one is called; the first false copies funcion.mensaje into mensaje
        /// and skips the rest. The return says whether the chain completed, and the outcome is
        /// carried separately in TransaccionExitosa (funcion.bandera) and MensajeDelEstatus.
        /// </summary>
        public Boolean Venta(String terminal, double importe, String referencia,
                                String idUsuario, String password, String idAfilacion, String impresora, String cnx)
        {
            funciones funcion = new funciones();
            // clsBaseDatos reads this static string when it is constructed, so it is set before
            // any step runs.
            clsBaseDatos.cxnBD = cnx;
            mensaje = "";
            MensajeDelEstatus = "";
            Boolean estatus = false;
            funcion.puerto = this.puerto;
            funcion.IniciaPinpad();
            if (funcion.respuesta == true)
            {
                funcion.DatosPinpad();
                if (funcion.respuesta == true)
                {
                    funcion.startTransaction();
                    if (funcion.respuesta == true)
                    {
                        funcion.usuario = idUsuario;
                        funcion.password = password;
                        funcion.folioPS = referencia;
                        funcion.idAfilacion = idAfilacion;
                        funcion.terminal = terminal;
                        // The amount is formatted by double's default ToString under the current
                        // culture, so 150.5 becomes "150.5" where the decimal separator is a
                        // period.
                        funcion.monto = "" + importe;
                        funcion.Transacciones(impresora);
                        if (funcion.respuesta == false)
                        {
                            mensaje = funcion.mensaje;
                        }
                        else
                        {
                            mensaje = "";
                            estatus = true;
                            TransaccionExitosa = funcion.bandera;
                            MensajeDelEstatus = funcion.mensaje;
                            // The entry mode text is upper-cased before matching, so "chip" and
                            // "Chip" both give 1. An unlisted value keeps the earlier TipoEntrada.
                            switch (funcion.MODO_ENTRADA.ToUpper())
                            {
                                case "CHIP":
                                case "C":
                                    TipoEntrada = 1;
                                    break;
                                case "BANDA":
                                case "S":
                                    TipoEntrada = 2;
                                    break;
                                case "FALLBACK":
                                    TipoEntrada = 3;
                                    break;
                                case "MANUAL":
                                case "M":
                                    TipoEntrada = 4;
                                    break;
                                case "CONTACTLESSCHIP":
                                    TipoEntrada = 5;
                                    break;
                            }
                            IdReferencia = funcion.REFERENCIA;
                            TipoTransaccion = "1"; //venta
                            if (funcion.fecha.Length > 0)
                            {
                                // The first 17 characters must be in yyyyMMdd HH:mm:ss form, and
                                // they are rewritten as yyyy-MM-dd HH:mm:ss. An empty fecha leaves
                                // Fecha unchanged.
                                Fecha = DateTime.ParseExact(funcion.fecha.Substring(0, 17), "yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            CodigoAutorizacion = funcion.CODIGO_AUT;
                            // Keeps only the last four characters of the card value, so a
                            // 16-character number yields characters 13 to 16. An empty value gives
                            // an empty string.
                            NumeroTarjeta = funcion.tarjeta.Length > 0 ? funcion.tarjeta.Substring(funcion.tarjeta.Length - 4, 4) : "";
                            TipoTarjeta = funcion.tipo2;
                        }
                    }
                    else
                    {
                        mensaje = funcion.mensaje;
                    }
                }
                else
                {
                    mensaje = funcion.mensaje;
                }
            }
            else
            {
                mensaje = funcion.mensaje;
            }

            funcion.endTransaction();
            funcion.releaseDevice();
            funcion = null;

            return estatus;
        }

        /// <summary>
        /// Cancels the operation named by referencia through the same step chain as Venta, ending
        /// in Cancelar. On success it fills the reference, date and authorization fields and sets
        /// TipoTransaccion to "2". Card number, card type and entry mode keep the values from any
        /// earlier call.
        /// </summary>
        public Boolean Cancelacion(String terminal, String referencia, String idUsuario, String password,
                                    String idAfilacion, String impresora, String cnx)
        {
            funciones funcion = new funciones();
            clsBaseDatos.cxnBD = cnx;
            mensaje = "";
            MensajeDelEstatus = "";
            Boolean estatus = false;
            funcion.puerto = this.puerto;
            funcion.IniciaPinpad();
            if (funcion.respuesta == true)
            {
                funcion.DatosPinpad();
                if (funcion.respuesta == true)
                {
                    funcion.startTransaction();
                    if (funcion.respuesta == true)
                    {
                        funcion.usuario = idUsuario;
                        funcion.password = password;
                        funcion.idAfilacion = idAfilacion;
                        funcion.terminal = terminal;
                        funcion.folioPS = referencia.ToString();
                        funcion.Cancelar(impresora);
                        if (funcion.respuesta == false)
                        {
                            mensaje = funcion.mensaje;
                        }
                        else
                        {
                            mensaje = "";
                            estatus = true;
                            TransaccionExitosa = funcion.bandera;
                            MensajeDelEstatus = funcion.mensaje;
                            IdReferencia = funcion.REFERENCIA;
                            TipoTransaccion = "2";
                            if (funcion.fecha.Length > 0)
                            {
                                Fecha = DateTime.ParseExact(funcion.fecha.Substring(0, 17), "yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            CodigoAutorizacion = funcion.CODIGO_AUT;
                        }
                    }
                    else
                    {
                        mensaje = funcion.mensaje;
                    }
                }
                else
                {
                    mensaje = funcion.mensaje;
                }
            }
            else
            {
                mensaje = funcion.mensaje;
            }
            funcion.endTransaction();
            funcion.releaseDevice();
            return estatus;
        }

        /// <summary>
        /// Reprints by running Verificacion on the folio referencia through the same step chain. On
        /// success it fills the same fields as Venta except TipoEntrada, and it marks
        /// TipoTransaccion "1", the sale code.
        /// </summary>
        public Boolean Reimpresion(String terminal, String referencia, String idUsuario, String password, 
                                    String idAfilacion, String impresora, String cnx)
        {
            funciones funcion= new funciones();
            clsBaseDatos.cxnBD = cnx;
            mensaje = "";
            MensajeDelEstatus = "";
            Boolean estatus = false;
            funcion.puerto = this.puerto;
            funcion.IniciaPinpad();
            if (funcion.respuesta == true)
            {
                funcion.DatosPinpad();
                if (funcion.respuesta == true)
                {
                    funcion.startTransaction();
                    if (funcion.respuesta == true)
                    {
                        funcion.usuario = idUsuario;
                        funcion.password = password;
                        funcion.idAfilacion = idAfilacion;
                        funcion.terminal = terminal;
                        funcion.folioPS = referencia.ToString();
                        funcion.Verificacion(impresora);
                        if (funcion.respuesta == false)
                        {
                            mensaje = funcion.mensaje;
                        }
                        else
                        {
                            estatus = true;
                            TransaccionExitosa = funcion.bandera;
                            MensajeDelEstatus = funcion.mensaje;
                            IdReferencia = funcion.REFERENCIA;
                            TipoTransaccion = "1";
                            if (funcion.fecha.Length > 0)
                            {
                                Fecha = DateTime.ParseExact(funcion.fecha.Substring(0, 17), "yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            CodigoAutorizacion = funcion.CODIGO_AUT;
                            NumeroTarjeta = funcion.tarjeta.Length > 0 ? funcion.tarjeta.Substring(funcion.tarjeta.Length - 4, 4) : "";
                            TipoTarjeta = funcion.tipo2;
                        }
                    }
                    else
                    {
                        mensaje = funcion.mensaje;
                    }
                }
                else
                {
                    mensaje = funcion.mensaje;
                }
            }
            else
            {
                mensaje = funcion.mensaje;
            }
            funcion.endTransaction();
            funcion.releaseDevice();
            return estatus;
        }

        /// <summary>
        /// Prints a sample to the named printer after pointing clsBaseDatos at cnx. No pin pad step
        /// is called.
        /// </summary>
        public void ejemplo(String impresora, string cnx)
        { 
            funciones funcion = new funciones();
            clsBaseDatos.cxnBD = cnx;
            funcion.EjemploImprime(impresora);
        }

        /// <summary>
        /// Asks a remote WCF service whether usuarioPSE may use the app. Returns true only when the
        /// reply carries no Mensaje text and its Vigencia date, counted through 23:59:59 of that
        /// day, is not earlier than now. mensaje holds the reason otherwise.
        /// </summary>
        public bool ValidaVigencia(String usuarioPSE)
        {
            bool estatus = false;

            BasicHttpBinding binding = new BasicHttpBinding();
            // Receive and string limits are raised to about one billion and the operation timeout
            // to ten minutes, so large or slow replies are not cut off by the binding defaults.
            binding.MaxReceivedMessageSize = 1000000000;
            binding.ReaderQuotas.MaxStringContentLength = 1000000000;
            EndpointAddress endpoint = new EndpointAddress("http://validation.example/JalbeVia/JalbeVia.svc");
            servicioPS.JalbeViaClient servicio = new servicioPS.JalbeViaClient(binding, endpoint);
            servicio.InnerChannel.OperationTimeout = new TimeSpan(0, 10, 0);

            //Inicio de validacion
            String xml = "<DATOS><Valida id=\"93\" usuario =\"" + System.Security.SecurityElement.Escape(usuarioPSE) + "\"/></DATOS>";
            // The user name in the request was escaped with SecurityElement.Escape, so quotes and
            // angle brackets cannot break the attribute. An empty reply skips parsing and leaves
            // every extracted value empty.
            xml = servicio.ValidaApp(xml);

            String Istatus = "";
            String Fechav = "";
            String mensajeRespuesta = "";
            //Extraigo mensaje de respuesta
            if (xml.Length > 0)
            {
                XmlDocument docme = new XmlDocument();
                // With a null XmlResolver, external entities and DTDs are not resolved while the
                // reply loads.
                docme.XmlResolver = null;
                docme.LoadXml(xml);

                XmlTextReader registroXML;
                registroXML = new XmlTextReader(new System.IO.StringReader(docme.OuterXml));
                registroXML.XmlResolver = null;
                // Each Valida element supplies the Estatus and Vigencia attributes and each
                // Mensaje element supplies text. If an element appears more than once, the last
                // one wins.
                while (registroXML.Read())
                {
                    if (registroXML.Name == "Valida" && registroXML.NodeType == XmlNodeType.Element)
                    {
                        Istatus = registroXML.GetAttribute("Estatus");
                        Fechav = registroXML.GetAttribute("Vigencia");
                    }
                    if (registroXML.Name == "Mensaje" && registroXML.NodeType == XmlNodeType.Element)
                    {
                        mensajeRespuesta = registroXML.ReadString();
                    }
                }
            }

            //Validacion de Vigencia Interna de PS
            if (mensajeRespuesta.Length==0)
            {
                // Appending 23:59:59 extends the validity date to the end of its day, so a
                // Vigencia equal to today still passes.
                if (Convert.ToDateTime(Fechav+" 23:59:59") >= DateTime.Now)
                {
                    mensaje = "";
                    estatus = true;
                }
                else
                {
                    mensaje = "Servicio no disponible.";
                }
            }
            else
            {
                mensaje = mensajeRespuesta;
            }

            return estatus;
        }
    }
}
