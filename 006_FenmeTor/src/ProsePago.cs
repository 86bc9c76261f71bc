/*
 * Runs card-payment operations against a remote gateway through HTTP form posts, and for sales,
 * cancellations and refunds also records the results in a cloud service, writing progress to a
 * daily text log. Each public operation clears and refills the static request fields, shows
 * frmProceso modally, and then passes the static xml body to lectura. accion posts the request
 * with a SHA1 signature and stores the response body in xml. lectura treats that body as the
 * request id, or asks verificarids for one, and accionFinal waits on a registry flag, polls the
 * result endpoint and parses the PVresultado XML into the public fields. Because the request data
 * sits in static fields, every instance shares a single in-flight operation.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Text;
using System.Xml.XPath;
using System.Net;
using System.Collections.Specialized;
using System.IO;
using Microsoft.Win32;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace FenmeTor
{
    /// <summary>
    /// Public instance fields carry the parsed result of the last operation back to the caller. The
    /// internal static fields carry the request between the entry points, accion and the save
    /// helpers.
    /// </summary>
    public class ProsePago
    {
        public string estatus = "";
        public string mensajeDelEstatus = "";
        public string Fecha = "";
        public string numeroTarjeta = "";
        /// <summary>
        /// Lowercase SHA1 hex of the signed string for the request being built. It is reset to
        /// empty at the start of accion and pideIdDenuevo, and an empty value means no
        /// Cadenaencriptada field is posted.
        /// </summary>
        internal static string cadena = "";
        /// <summary>
        /// Action endpoint used by accion and pideIdDenuevo. iniciaVariables copies urlAccion into
        /// it, and an empty value makes accion fall back to the nuevaventa handler.
        /// </summary>
        internal static string URL = "";
        public string urlAccion = "";
        /// <summary>
        /// Holds an internal plan code "0" to "5" that picks the switch case in accion and the
        /// cloud-save paths. Codes 3 and 4 skip the cloud save in accionFinal and guarda. While it
        /// is null, Convert.ToInt32 reads it as 0.
        /// </summary>
        internal static string tipoPlan_;
        internal static string terminal_;
        internal static string importe_;
        internal static string referencia_;
        internal static string nombre_;
        internal static string concepto_;
        internal static string fecha_;
        internal static string correo_;
        internal static string parcializacion_;
        internal static string diferimiento_;
        internal static string folio_;
        internal static string claveOperacion_;
        public string urlRespuesta = "";
        /// <summary>
        /// Result endpoint used by respuesta. It is copied from urlRespuesta, and an empty value
        /// falls back to the resultado handler.
        /// </summary>
        internal static string URLR = "";
        public string tipoTarjeta = "";
        public string tipoTransaccionM = "";
        public string codigoAutorizacion = "";
        public string diferimiento = "";
        public string parcializacion = "";
        public string idSolicitud = "";
        /// <summary>
        /// Raw UTF-8 response body shared by accion, respuesta and pideIdDenuevo. Any failure in
        /// those methods sets it to empty, and later steps treat empty as "no answer".
        /// </summary>
        private static string xml;
        public string importe_C = "";
        /// <summary>
        /// Folio from the response, parsed as an int. Convert.ToInt32 throws on non-numeric text,
        /// and that exception is not caught in the parsing methods.
        /// </summary>
        public int idReferencia;
        public int tipoTransaccion;
        /// <summary>
        /// Counts how many times the registry flag has been checked. The waiting loops reset it to
        /// 1 before each wait.
        /// </summary>
        private int vuelta = 1;
        /// <summary>
        /// True only for response status 2, 3, 4, 6 or 7. When it is false, the cloud save stores
        /// "DENEGADO" as the authorization code.
        /// </summary>
        public bool transaccionExitosa;
        /// <summary>
        /// Set only when the cloud save runs. It is true only when the service returns the exact
        /// string "true".
        /// </summary>
        public bool estatusGuarda;
        public byte tipoEntrada;
        private static bool estatus_Guarda;
        /// <summary>
        /// Last network error text, or the timeout message. It becomes mensajeDelEstatus when a
        /// poll ends with an empty response and estatus "9999".
        /// </summary>
        public static string mensa = "";

        /// <summary>
        /// Método para enviar los datos necesarios para la venta
        /// </summary>
        /// <param name="terminal">Numero de terminal</param>
        /// <param name="importe">Importe a cobrar ej. ($10.50, "10.50")</param>
        /// <param name="referencia">Referencia única</param>
        /// <param name="nombreCliente">Nombre</param>
        /// <param name="concepto">Descripción</param>
        /// <param name="correoCliente">Correo del cliente</param>
        public void VentaNormal(string terminal, double importe, string referencia, string nombreCliente, string concepto, string correoCliente, string claveOperacion, string ruta)
        {
            // Clears the previous operation's static fields so that values such as folio or
            // parcializacion cannot leak into this request. Clearing them also refreshes URL and
            // URLR from the instance settings.
            iniciaVariables();
            // Plan "0" maps to gateway TipoPlan "00" in accion.
            tipoPlan_ = "0";
            terminal_ = terminal;
            // double.ToString uses the current culture and drops trailing zeros: 10.50 becomes
            // "10.5", or "10,5" under a comma-decimal culture. The same text goes into both the
            // Importe field and the signed string.
            importe_ = importe.ToString();
            referencia_ = referencia;
            nombre_ = nombreCliente;
            concepto_ = concepto;
            correo_ = correoCliente;
            claveOperacion_ = claveOperacion;
            tipoTransaccionM = "Venta normal.";
            // tipoTransaccion 1 is what GuardaFolio receives for a sale.
            tipoTransaccion = 1;
            frmProceso frmP = new frmProceso();
            frmP.ruta_ = ruta;
            // The dialog blocks until it closes. Only after that is the shared xml read, so
            // whatever fills xml must finish before the dialog returns.
            frmP.ShowDialog();
            // The static xml is passed in as a parameter. lectura uses it as the request id when
            // it is non-empty, and otherwise asks the gateway again for an id.
            lectura(xml, ruta);
        }

        /// <summary>
        /// Método para enviar los datos necesarios para la venta promoción
        /// </summary>
        /// <param name="terminal">Numero de terminal</param>
        /// <param name="importe">Importe a cobrar ej. ($10.50, "10.50")</param>
        /// <param name="referencia">Referencia única</param>
        /// <param name="nombreCliente">Nombre</param>
        /// <param name="concepto">Descripción</param>
        /// <param name="correoCliente">Correo del cliente</param>
        /// <param name="parcializacion">Cantidad del pago 03 -> 3 pagos, 06 -> 6 pagos, 09 -> 9 pagos</param>
        /// <param name="diferimiento">Cantidad de meses en diferimiento 00 -> 3 meses, 06 -> 6 meses, 12 -> 12 meses.</param>
        public void VentaPromocion(string terminal, double importe, string referencia, string nombreCliente, string concepto, string correoCliente, string parcializacion, string diferimiento, string claveOperacion, string ruta)
        {
            iniciaVariables();
            // Plan "1" maps to TipoPlan "03", which also sends Parcializacion and Diferimiento and
            // adds them to the signature.
            tipoPlan_ = "1";
            terminal_ = terminal;
            importe_ = importe.ToString();
            referencia_ = referencia;
            nombre_ = nombreCliente;
            concepto_ = concepto;
            correo_ = correoCliente;
            claveOperacion_ = claveOperacion;
            parcializacion_ = parcializacion;
            diferimiento_ = diferimiento;
            tipoTransaccionM = "Venta promoción.";
            // A promotional sale is saved to the cloud as the same transaction type as a normal
            // sale.
            tipoTransaccion = 1;
            frmProceso frmP = new frmProceso();
            frmP.ruta_ = ruta;
            frmP.ShowDialog();
            // Same post-dialog path as VentaNormal.
            lectura(xml, ruta);
        }
        /// <summary>
        /// Método para enviar los datos necesarios para la cancelación
        /// </summary>
        /// <param name="terminal">Número de terminal</param>
        /// <param name="importe">Importe a cancelar</param>
        /// <param name="referencia">Referencia a cancelar</param>
        /// <param name="folio">Folio a cancelar</param>
        public void Cancelacion(string terminal, double importe, string referencia, string folio, string claveOperacion, string ruta)
        {
            iniciaVariables();
            // Plan "2" maps to TipoPlan "16". The request carries no name, concept or e-mail, so
            // those stay empty after iniciaVariables.
            tipoPlan_ = "2";
            terminal_ = terminal;
            importe_ = importe.ToString();
            referencia_ = referencia;
            claveOperacion_ = claveOperacion;
            folio_ = folio;
            tipoTransaccionM = "Cancelación.";
            // tipoTransaccion 2 marks a cancellation for the cloud save.
            tipoTransaccion = 2;
            frmProceso frmP = new frmProceso();
            frmP.ruta_ = ruta;
            frmP.ShowDialog();
            // Same post-dialog path as VentaNormal.
            lectura(xml, ruta);
        }
        /// <summary>
        /// Método para enviar los datos necesarios para la devolución
        /// </summary>
        /// <param name="terminal">Número de terminal</param>
        /// <param name="importe">Importe a devolución</param>
        /// <param name="referencia">Referencia</param>
        /// <param name="folio">Folio</param>
        public void Devolucion(string terminal, double importe, string referencia, string folio, string claveOperacion, string ruta)
        {
            iniciaVariables();
            // The refund uses internal plan "5" instead of "3", because 3 and 4 are taken by
            // reprint and cut-off. Plan 5 maps to TipoPlan "17".
            tipoPlan_ = "5";
            terminal_ = terminal;
            importe_ = importe.ToString();
            referencia_ = referencia;
            claveOperacion_ = claveOperacion;
            folio_ = folio;
            tipoTransaccionM = "Devolución.";
            // tipoTransaccion 3 marks a refund for the cloud save.
            tipoTransaccion = 3;
            frmProceso frmP = new frmProceso();
            frmP.ruta_ = ruta;
            frmP.ShowDialog();

            // Same post-dialog path as VentaNormal.
            lectura(xml, ruta);
        }
        /// <summary>
        /// Método para enviar los datos necesarios para la reimpresión
        /// </summary>
        /// <param name="terminal">Número de terminal</param>
        /// <param name="folio">Folio a reimprimir</param>
        public void Reimpresion(string terminal, string folio, string claveOperacion, string ruta)
        {
            iniciaVariables();
            // Plan "3" maps to TipoPlan "20". With importe and referencia left empty, accion omits
            // the Importe and Referencia fields.
            tipoPlan_ = "3";
            terminal_ = terminal;
            claveOperacion_ = claveOperacion;
            folio_ = folio;
            // tipoTransaccion is not set here, so it keeps any earlier value. accionFinal skips
            // the cloud save for plan 3, so that value does not reach the save.
            tipoTransaccionM = "Reimpresión.";
            frmProceso frmP = new frmProceso();
            frmP.ruta_ = ruta;
            frmP.ShowDialog();
            // Same post-dialog path as VentaNormal.
            lectura(xml, ruta);
        }
        /// <summary>
        /// Método para enviar los datos necesarios para el corte
        /// </summary>
        /// <param name="terminal">Número de terminal</param>
        /// <param name="Fecha">Fecha del corte</param>
        public void Corte(string terminal, string Fecha, string ruta)
        {
            iniciaVariables();
            // Plan "4" maps to TipoPlan "21". It posts only Terminal, TipoPlan and Fecha, with no
            // signature, because accion computes no cadena for this case.
            tipoPlan_ = "4";
            terminal_ = terminal;
            // The date string is sent as-is in the Fecha form field.
            fecha_ = Fecha;
            tipoTransaccionM = "Corte.";
            frmProceso frmP = new frmProceso();
            frmP.ruta_ = ruta;
            frmP.ShowDialog();
            // Same post-dialog path as VentaNormal. Plan 4 also skips the cloud save in both
            // guarda and accionFinal.
            lectura(xml, ruta);
        }
        /// <summary>
        /// Resets every static request field to empty, not null, because accion tests their Length.
        /// It does not reset fecha_, so a previous cut-off date stays set but is only posted for
        /// plan 4.
        /// </summary>
        private void iniciaVariables()
        {
            tipoPlan_ = "";
            terminal_ = "";
            importe_ = "";
            referencia_ = "";
            nombre_ = "";
            concepto_ = "";
            correo_ = "";
            claveOperacion_ = "";
            parcializacion_ = "";
            diferimiento_ = "";
            folio_ = "";
            // Copies the instance endpoint settings into the static fields each time, so changing
            // urlAccion or urlRespuesta between operations takes effect on the next call.
            URL = urlAccion;
            URLR = urlRespuesta;
        }
        /// <summary>
        /// Builds the gateway form for the current static request, signs it, posts it, and stores
        /// the body in xml. A non-empty body is also sent to guarda as the operation id. Every
        /// exception is caught, leaving xml empty and the error text in mensa.
        /// </summary>
        internal static void accion(string ruta)
        {
            cadena = "";
            if (URL.Length == 0)
            {
                // The default is set into the static URL, so the same endpoint is used until
                // iniciaVariables copies urlAccion again.
                URL = "https://www.prosepago.net/v2/nuevaventa.ashx";
            }
            WebClient wClient = new WebClient();
            NameValueCollection pNVC = new NameValueCollection();
            try
            {
                // Terminal is always posted. Importe and Referencia are posted only when
                // non-empty, which leaves them out for reprint and cut-off.
                pNVC["Terminal"] = terminal_.ToString();
                if (importe_.Length > 0)
                    pNVC["Importe"] = importe_.ToString();
                if (referencia_.Length > 0)
                    pNVC["Referencia"] = referencia_;
                // A tipoPlan_ that is empty or non-numeric throws FormatException here, and the
                // general catch turns that into an empty xml with the message in mensa. A numeric
                // code outside 0 to 5 posts no TipoPlan.
                switch (Convert.ToInt32(tipoPlan_))
                {
                    case 0:             //Venta Normal
                        pNVC["TipoPlan"] = "00"; //Tipo
                        pNVC["Nombre"] = nombre_;
                        pNVC["Concepto"] = concepto_;
                        pNVC["Correo"] = correo_;
                        // The signed string concatenates fields without separators and in a
                        // different order from the form. For example, terminal "7", importe
                        // "10.5", nombre "A", concepto "B", referencia "R1", correo "c" and key
                        // "K" give "00710.5ABR1cK". ASCII encoding in GetSHA1 turns accented
                        // letters into '?' before hashing.
                        cadena = GetSHA1("00" + terminal_.ToString() + importe_.ToString() + nombre_ + concepto_ + referencia_ + correo_ + claveOperacion_).ToLower();
                        break;
                    case 1:             //Venta promocion
                        pNVC["TipoPlan"] = "03"; //Tipo
                        pNVC["Nombre"] = nombre_;
                        pNVC["Concepto"] = concepto_;
                        pNVC["Correo"] = correo_;
                        pNVC["Parcializacion"] = parcializacion_;
                        pNVC["Diferimiento"] = diferimiento_;
                        // Same as the normal sale, with parcializacion and then diferimiento
                        // inserted before the operation key.
                        cadena = GetSHA1("03" + terminal_.ToString() + importe_.ToString() + nombre_ + concepto_ + referencia_ + correo_ + parcializacion_ + diferimiento_ + claveOperacion_).ToLower();
                        break;
                    case 2:             // Cancelacion
                        pNVC["TipoPlan"] = "16";
                        pNVC["Folio"] = folio_;
                        // Cancellation signs plan, terminal, amount, reference, folio and key, in
                        // that order.
                        cadena = GetSHA1("16" + terminal_.ToString() + importe_.ToString() + referencia_ + folio_ + claveOperacion_).ToLower();
                        break;
                    case 3:             // Reimpresion
                        pNVC["TipoPlan"] = "20";
                        pNVC["Folio"] = folio_;
                        // Reprint signs only plan, terminal, folio and key, because amount and
                        // reference are not posted.
                        cadena = GetSHA1("20" + terminal_.ToString() + folio_ + claveOperacion_).ToLower();
                        break;
                    case 4:             // Corte
                        pNVC["TipoPlan"] = "21"; //Tipo
                        pNVC["Fecha"] = fecha_;
                        // No cadena is computed for cut-off, so the Cadenaencriptada check below
                        // leaves the field out.
                        break;
                    case 5:             // Devolucion
                        pNVC["TipoPlan"] = "17";
                        pNVC["Folio"] = folio_;
                        // Refund uses the same layout as cancellation, with plan "17".
                        cadena = GetSHA1("17" + terminal_.ToString() + importe_.ToString() + referencia_ + folio_ + claveOperacion_).ToLower();
                        break;
                }
                if (cadena.Length > 0)
                    pNVC["Cadenaencriptada"] = cadena;
                // UploadValues sends the collection as an application/x-www-form-urlencoded POST
                // and returns the raw response bytes.
                byte[] responseArray = wClient.UploadValues(URL, "POST", pNVC);
                string resPost = System.Text.Encoding.UTF8.GetString(responseArray);
                xml = resPost;
                // The whole response body is used as the operation id for the preliminary cloud
                // record.
                if (xml.Length > 0)
                    guarda(xml, ruta);
                wClient.Dispose();
            }
            catch (System.TimeoutException ex)
            {
                xml = "";
                mensa = "Se excedió tiempo de espera, intentelo más tarde.";
                wClient.Dispose();
            }
            catch (Exception ex)
            {
                xml = "";
                mensa = ex.Message + Environment.NewLine + ex.InnerException;
                wClient.Dispose();
            }
        }
        /// <summary>
        /// Asks the result endpoint for the outcome of one request id. The signature is SHA1 of the
        /// id followed directly by the operation key. The method returns the body, which the
        /// callers treat as "901" for still pending, "900" for an invalid key, empty for a failed
        /// call, and otherwise PVresultado XML. It also stores the body in the shared xml.
        /// </summary>
        public string respuesta(string idSolicitud, string claveOperacion)
        {
            ExtendedWebClient wClient = new ExtendedWebClient(600000);
            try
            {
                if (URLR.Length == 0)
                    URLR = "https://www.prosepago.net/v2/resultado.ashx";
                NameValueCollection pNVC = new NameValueCollection();
                pNVC["Idsolicitud"] = idSolicitud.ToString();
                // The form field name here is cadenaEncriptada, with a capital E, unlike the
                // Cadenaencriptada field posted by accion and pideIdDenuevo.
                pNVC["cadenaEncriptada"] = GetSHA1(idSolicitud + claveOperacion).ToLower();
                byte[] responseArray = wClient.UploadValues(URLR, "POST", pNVC);
                string resPost = System.Text.Encoding.UTF8.GetString(responseArray);
                xml = resPost;
                wClient.Dispose();
            }
            catch (System.TimeoutException ex)
            {
                xml = "";
                mensa = "Se excedió tiempo de espera, inténtelo más tarde.";
                wClient.Dispose();
            }
            catch (Exception ex)
            {
                mensa = ex.Message + Environment.NewLine + ex.InnerException;
                xml = "";
                wClient.Dispose();
            }
            return xml;
        }

        /// <summary>
        /// Returns SHA1 of the ASCII bytes of str as 40 lowercase hex characters. Each byte is
        /// written with the x2 format, so 0x0A becomes "0a". Characters outside ASCII are encoded
        /// as '?' before hashing.
        /// </summary>
        private static string GetSHA1(string str)
        {
            SHA1 sha1 = SHA1.Create();
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] stream = null;
            StringBuilder sb = new StringBuilder();
            stream = sha1.ComputeHash(encoding.GetBytes(str));
            for (int i = 0; i < stream.Length; i++) sb.AppendFormat("{0:x2}", stream[i]);
            return sb.ToString();
        }
        /// <summary>
        /// Clears the result fields before a PVresultado is parsed, so fields that a shorter
        /// response omits end up empty instead of keeping the previous operation's values.
        /// idSolicitud and tipoTransaccion are not reset.
        /// </summary>
        private void iniciaVar()
        {
            estatus = "";
            mensajeDelEstatus = "";
            Fecha = "";
            numeroTarjeta = "";
            tipoTarjeta = "";
            codigoAutorizacion = "";
            diferimiento = "";
            parcializacion = "";
            idReferencia = 0;
            transaccionExitosa = false;
            estatusGuarda = false;
            tipoEntrada = 0;
        }

        /// <summary>
        /// Asks the verificarids handler for the request id of an operation identified by terminal
        /// and reference. lectura calls it when the original post returned nothing. It returns the
        /// body, or empty on any error.
        /// </summary>
        public string pideIdDenuevo(int tipoPlan, string psReferencia, int psterminal, string claveOpe)
        {
            cadena = "";
            String cadenaEncrip = "";
            if (URL.Length == 0)
            {
                URL = "https://www.prosepago.net/v2/verificarids.ashx";
            }
            WebClient wClient = new WebClient();
            NameValueCollection pNVC = new NameValueCollection();
            try
            {
                pNVC["Terminal"] = psterminal.ToString();
                pNVC["Referencia"] = psReferencia;
                switch (tipoPlan)
                {
                    case 0:             //Venta Normal
                        pNVC["TipoPlan"] = "00"; //Tipo
                        // Here the signed order is terminal, reference, plan code, key. For
                        // terminal 7, reference "R1", a normal sale and key "K", the string is
                        // "7R100K".
                        cadenaEncrip = psterminal.ToString() + psReferencia + "00" + claveOpe;
                        cadena = GetSHA1(cadenaEncrip).ToLower();
                        break;
                    case 1:             //Venta promocion
                        pNVC["TipoPlan"] = "03"; //Tipo
                        cadenaEncrip = psterminal.ToString() + psReferencia + "03" + claveOpe;
                        cadena = GetSHA1(cadenaEncrip).ToLower();
                        break;
                    case 2:             // Cancelacion
                        pNVC["TipoPlan"] = "16";
                        cadenaEncrip = psterminal.ToString() + psReferencia + "16" + claveOpe;
                        cadena = GetSHA1(cadenaEncrip).ToLower();
                        break;
                    case 5:             // Devolucion
                        pNVC["TipoPlan"] = "17";
                        cadenaEncrip = psterminal.ToString() + psReferencia + "17" + claveOpe;
                        cadena = GetSHA1(cadenaEncrip).ToLower();
                        // Reprint (3) and cut-off (4) have no case here, so no TipoPlan or
                        // signature is posted for them.
                        break;
                }
                if (cadena.Length > 0)
                    pNVC["Cadenaencriptada"] = cadena;
                // The endpoint is derived from URL by swapping the handler name. After accion
                // defaults URL to nuevaventa, this posts to verificarids. A custom urlAccion
                // without that file name is used unchanged.
                byte[] responseArray = wClient.UploadValues(URL.Replace("nuevaventa.ashx", "verificarids.ashx"), "POST", pNVC);
                string resPost = System.Text.Encoding.UTF8.GetString(responseArray);
                xml = resPost;
                wClient.Dispose();
            }
            catch (System.TimeoutException ex)
            {
                xml = "";
                mensa = "Se excedió tiempo de espera, intentelo más tarde.";
                wClient.Dispose();
            }
            catch (Exception ex)
            {
                xml = "";
                mensa = ex.Message + Environment.NewLine + ex.InnerException;
                wClient.Dispose();
            }

            return xml;
        }

        /// <summary>
        /// Completes an operation once its id is known. It waits for the registry flag, polls the
        /// result endpoint, parses the result into the public fields and, for sale, cancel and
        /// refund plans, records the outcome in the cloud with GuardaFolio. It writes start and end
        /// lines to the daily log.
        /// </summary>
        private void accionFinal(string id_Solicitado, string ruta)
        {
            XmlDocument doc = new XmlDocument();
            // Starting at "901" forces at least one call to respuesta.
            string xmlRespuesta = "901";
            vuelta = 1;
            DateTime dateTime = DateTime.Now;
            escribteLog(dateTime.ToString("dd-MM-yyyy HH:mm:ss") + " Buscando Respuesta - Id Solicitado: " + id_Solicitado, ruta);

            // Waits while the registry flag reports processing. With vuelta starting at 1, the
            // loop sleeps at most 49 times, about 24.5 seconds, before it stops waiting. A missing
            // key or a read error counts as not processing.
            while (Procesando(ruta))
            {
                if (vuelta >= 50)
                    break;
                else
                {
                    System.Threading.Thread.Sleep(500);
                    vuelta++;
                }
            }

            // Keeps polling once a second for as long as the service answers "901". Any other
            // body, including the empty string from a failed call, ends the loop.
            while (xmlRespuesta == "901")
            {
                xmlRespuesta = respuesta(id_Solicitado, claveOperacion_);
                System.Threading.Thread.Sleep(1000);
            }
            DateTime dateTime2 = DateTime.Now;
            escribteLog(dateTime2.ToString("dd-MM-yyyy HH:mm:ss") + " - Respuesta de solicitud: " + xmlRespuesta, ruta);
            // "900" records the reference as invalid in the cloud, except for a reprint, and
            // reports the key as invalid. An empty answer reports mensa with estatus "9999".
            if (xmlRespuesta == "900" || xmlRespuesta == "")
            {
                if (xmlRespuesta != "")
                {
                    transaccionExitosa = false;
                    guardaInvalida(ruta);
                    mensajeDelEstatus = "Clave de operación inválida.";
                    estatus = "900";                    
                }
                else
                {
                    transaccionExitosa = false;
                    mensajeDelEstatus = mensa;
                    estatus = "9999";
                }
            }
            else
            {
                String terminal = "";
                // LoadXml throws XmlException on a body that is not XML, and nothing in this
                // method catches it.
                doc.LoadXml(xmlRespuesta);
                XmlNodeList nodeLista = doc.GetElementsByTagName("PVresultado");
                // A response without PVresultado leaves all result fields untouched and skips the
                // cloud save.
                if (nodeLista.Count >= 1)
                {
                    this.iniciaVar();
                    foreach (XmlElement nodeSolicitud in nodeLista)
                    {
                        XmlNodeList nodeFolio = nodeSolicitud.GetElementsByTagName("folio");
                        XmlNodeList nodeTerminal = nodeSolicitud.GetElementsByTagName("terminal");
                        XmlNodeList nodeStatus = nodeSolicitud.GetElementsByTagName("status");
                        XmlNodeList nodeReferencia = nodeSolicitud.GetElementsByTagName("referencia");
                        XmlNodeList nodeImporte = nodeSolicitud.GetElementsByTagName("importe");
                        XmlNodeList nodeFecha = nodeSolicitud.GetElementsByTagName("fecha");
                        estatus = nodeStatus[0].InnerText;
                        // The local variable named terminal receives the folio text, and that is
                        // the value passed as the sixth GuardaFolio argument.
                        terminal = nodeFolio[0].InnerText;

                        if (estatus == "2" || estatus == "3" || estatus == "4" || estatus == "6" || estatus == "7")
                            transaccionExitosa = true;
                        else
                            transaccionExitosa = false;

                        idReferencia = Convert.ToInt32(nodeFolio[0].InnerText);
                        // Turns an ISO timestamp into "yyyy-MM-dd HH:mm:ss" by replacing T with a
                        // space and keeping 19 characters. A shorter fecha makes Substring throw
                        // ArgumentOutOfRangeException.
                        Fecha = nodeFecha[0].InnerText.Replace("T", " ").Substring(0, 19);
                        // The response shape is chosen by child count. Exactly 8 children means
                        // the short form, whose message comes from statusComentario. Any other
                        // count reads card, denial cause and installment data, each defaulting to
                        // empty when its tag is absent.
                        if (nodeSolicitud.ChildNodes.Count == 8)
                        {
                            XmlNodeList nodeMensaje = nodeSolicitud.GetElementsByTagName("statusComentario");

                            mensajeDelEstatus = nodeMensaje[0].InnerText;
                        }
                        else
                        {
                            XmlNodeList nodeTarjeta = nodeSolicitud.GetElementsByTagName("tarjeta");
                            XmlNodeList nodeNombre = nodeSolicitud.GetElementsByTagName("nombre");
                            XmlNodeList nodeCorreo = nodeSolicitud.GetElementsByTagName("correo");
                            XmlNodeList nodeConcepto = nodeSolicitud.GetElementsByTagName("concepto");
                            XmlNodeList nodeCausaD = nodeSolicitud.GetElementsByTagName("causaDenegada");
                            XmlNodeList nodeParcializacion = nodeSolicitud.GetElementsByTagName("parcializacion");
                            numeroTarjeta = nodeTarjeta.Count == 0 ? "" : nodeTarjeta[0].InnerText;
                            mensajeDelEstatus = nodeCausaD.Count == 0 ? "" : nodeCausaD[0].InnerText;
                            parcializacion = nodeParcializacion.Count == 0 ? "" : nodeParcializacion[0].InnerText;
                            // Only responses with 16 or more children carry the card type
                            // (descripcion), the authorization code and the deferral fields.
                            if (nodeSolicitud.ChildNodes.Count >= 16)
                            {
                                XmlNodeList nodeCorte = nodeSolicitud.GetElementsByTagName("corte");
                                XmlNodeList nodeAprobacion = nodeSolicitud.GetElementsByTagName("Aprobacion");
                                XmlNodeList nodeTipoPlan = nodeSolicitud.GetElementsByTagName("tipoPlan");
                                XmlNodeList nodeDiferimiento = nodeSolicitud.GetElementsByTagName("diferimiento");
                                XmlNodeList nodeTipoTarjeta = nodeSolicitud.GetElementsByTagName("descripcion");
                                tipoTarjeta = nodeTipoTarjeta.Count == 0 ? "" : nodeTipoTarjeta[0].InnerText;
                                codigoAutorizacion = nodeAprobacion.Count == 0 ? "" : nodeAprobacion[0].InnerText;
                                diferimiento = nodeDiferimiento.Count == 0 ? "" : nodeDiferimiento[0].InnerText;

                            }

                        }
                        // Reprint (3) and cut-off (4) are not saved to the cloud.
                        if (Convert.ToInt32(tipoPlan_) != 3 && Convert.ToInt32(tipoPlan_) != 4)
                        {
                            // The binding uses transport security, so the endpoint must be HTTPS.
                            // All four timeouts are three minutes.
                            var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                            httpBinding.OpenTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.CloseTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.SendTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.ReceiveTimeout = new System.TimeSpan(0, 3, 0);
                            var endPoint = new EndpointAddress("https://cloudservice.example/MPService/MPService.svc");
                            var factor = new ZenviTia.ServicioMP.PSServicioMPClient(httpBinding, endPoint);
                            // Denied or failed operations are stored with the literal
                            // authorization code "DENEGADO" in place of the gateway's code.
                            if (!transaccionExitosa)
                                codigoAutorizacion = "DENEGADO";
                            DateTime dateTime3 = DateTime.Now;
                            escribteLog(dateTime3.ToString("dd-MM-yyyy HH:mm:ss") + " - inicio Guarda en la nube", ruta);
                            // Sends the parsed result with today's date as yyyyMMdd and the
                            // current time. Only the exact string "true" counts as saved. The
                            // amount is converted with Convert.ToDecimal under the current
                            // culture, the same culture that produced importe_.
                            if (factor.GuardaFolio(tipoTransaccion, tipoTarjeta, tipoEntrada, 0,
                                                    numeroTarjeta, terminal, Fecha, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"), "",
                                                    id_Solicitado, Convert.ToDecimal(importe_), 0.0M, 0, claveOperacion_, 0, codigoAutorizacion, 0.0M,
                                                    terminal_, "9", referencia_) == "true")
                            {
                                DateTime dateTime4 = DateTime.Now;
                                escribteLog(dateTime4.ToString("dd-MM-yyyy HH:mm:ss") + " - fin Guarda en la nube", ruta);
                                estatusGuarda = true;
                            }
                            else
                            {
                                escribteLog(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " * fin Guarda en la nube", ruta);
                                // Removes the "* fin" line written just above, so a failed save
                                // leaves only the "inicio" line in the log. borrarLinea throws if
                                // today's log file does not exist.
                                borrarLinea(ruta);
                                estatusGuarda = false;
                            }
                        }
                    }
                }
            }
            // Writes a blank line as a separator after each operation.
            escribteLog(" ", ruta);
        }

        /// <summary>
        /// Same wait, poll and parse sequence as accionFinal, for a caller that already has the id
        /// and key. It also stores the reported amount in importe_C. It neither saves to the cloud
        /// nor calls guardaInvalida, and it only checks the flag 10 times, about 4.5 seconds.
        /// </summary>
        public void accionCompara(string id_Solicitado, string clave_Oper, string ruta)
        {
            XmlDocument doc = new XmlDocument();
            string xmlRespuesta = "901";
            // Sets the shared static key, so a later operation that skips iniciaVariables would
            // sign with this key.
            claveOperacion_ = clave_Oper;
            vuelta = 1;
            while (Procesando(ruta))
            {
                if (vuelta >= 10)
                    break;
                else
                {
                    System.Threading.Thread.Sleep(500);
                    vuelta++;
                }
            }

            // Polls without a limit on attempts, stopping on the first answer other than "901".
            while (xmlRespuesta == "901")
            {
                xmlRespuesta = respuesta(id_Solicitado, claveOperacion_);
                System.Threading.Thread.Sleep(1000);
            }
            if (xmlRespuesta == "900" || xmlRespuesta == "")
            {
                if (xmlRespuesta != "")
                {
                    transaccionExitosa = false;                    
                    mensajeDelEstatus = "Clave de operación inválida.";
                    estatus = "900";
                }
                else
                {
                    transaccionExitosa = false;
                    mensajeDelEstatus = mensa;
                    estatus = "9999";
                }
            }
            else
            {                
                doc.LoadXml(xmlRespuesta);
                XmlNodeList nodeLista = doc.GetElementsByTagName("PVresultado");
                if (nodeLista.Count >= 1)
                {
                    this.iniciaVar();
                    foreach (XmlElement nodeSolicitud in nodeLista)
                    {
                        XmlNodeList nodeFolio = nodeSolicitud.GetElementsByTagName("folio");
                        XmlNodeList nodeTerminal = nodeSolicitud.GetElementsByTagName("terminal");
                        XmlNodeList nodeStatus = nodeSolicitud.GetElementsByTagName("status");
                        XmlNodeList nodeReferencia = nodeSolicitud.GetElementsByTagName("referencia");
                        XmlNodeList nodeImporte = nodeSolicitud.GetElementsByTagName("importe");
                        XmlNodeList nodeFecha = nodeSolicitud.GetElementsByTagName("fecha");
                        estatus = nodeStatus[0].InnerText;
                        // importe_C receives the amount reported by the gateway, which a caller
                        // can compare with the amount it requested.
                        importe_C = nodeImporte[0].InnerText;

                        if (estatus == "2" || estatus == "3" || estatus == "4" || estatus == "6" || estatus == "7")
                            transaccionExitosa = true;
                        else
                            transaccionExitosa = false;

                        idReferencia = Convert.ToInt32(nodeFolio[0].InnerText);
                        Fecha = nodeFecha[0].InnerText.Replace("T", " ").Substring(0, 19);
                        if (nodeSolicitud.ChildNodes.Count == 8)
                        {
                            XmlNodeList nodeMensaje = nodeSolicitud.GetElementsByTagName("statusComentario");

                            mensajeDelEstatus = nodeMensaje[0].InnerText;
                        }
                        else
                        {
                            XmlNodeList nodeTarjeta = nodeSolicitud.GetElementsByTagName("tarjeta");
                            XmlNodeList nodeNombre = nodeSolicitud.GetElementsByTagName("nombre");
                            XmlNodeList nodeCorreo = nodeSolicitud.GetElementsByTagName("correo");
                            XmlNodeList nodeConcepto = nodeSolicitud.GetElementsByTagName("concepto");
                            XmlNodeList nodeCausaD = nodeSolicitud.GetElementsByTagName("causaDenegada");
                            XmlNodeList nodeParcializacion = nodeSolicitud.GetElementsByTagName("parcializacion");
                            numeroTarjeta = nodeTarjeta.Count == 0 ? "" : nodeTarjeta[0].InnerText;
                            mensajeDelEstatus = nodeCausaD.Count == 0 ? "" : nodeCausaD[0].InnerText;
                            parcializacion = nodeParcializacion.Count == 0 ? "" : nodeParcializacion[0].InnerText;
                            if (nodeSolicitud.ChildNodes.Count >= 16)
                            {
                                XmlNodeList nodeCorte = nodeSolicitud.GetElementsByTagName("corte");
                                XmlNodeList nodeAprobacion = nodeSolicitud.GetElementsByTagName("Aprobacion");
                                XmlNodeList nodeTipoPlan = nodeSolicitud.GetElementsByTagName("tipoPlan");
                                XmlNodeList nodeDiferimiento = nodeSolicitud.GetElementsByTagName("diferimiento");
                                XmlNodeList nodeTipoTarjeta = nodeSolicitud.GetElementsByTagName("descripcion");
                                tipoTarjeta = nodeTipoTarjeta.Count == 0 ? "" : nodeTipoTarjeta[0].InnerText;
                                codigoAutorizacion = nodeAprobacion.Count == 0 ? "" : nodeAprobacion[0].InnerText;
                                diferimiento = nodeDiferimiento.Count == 0 ? "" : nodeDiferimiento[0].InnerText;

                            }

                        }
                        if (Convert.ToInt32(tipoPlan_) != 3)
                        {
                            var httpBinding = new BasicHttpBinding();
                            httpBinding.OpenTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.CloseTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.SendTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.ReceiveTimeout = new System.TimeSpan(0, 3, 0);
                            // The "DENEGADO" substitution is the only effect of this block.
                            // Convert.ToInt32 throws here if tipoPlan_ is empty.
                            if (!transaccionExitosa)
                                codigoAutorizacion = "DENEGADO";
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Chooses how to obtain the request id. A non-empty body from accion is used directly.
        /// Otherwise pideIdDenuevo is tried up to three times in a row with no delay, and the loop
        /// stops at the first non-empty answer. If every attempt is empty, accionFinal never runs
        /// and the result fields keep their values.
        /// </summary>
        private void lectura(string xml, string ruta)
        {
            if (xml.Length > 0)
            {
                idSolicitud = xml;
                accionFinal(idSolicitud, ruta);
            }
            else
            {
                int val = 3, i = 0;
                while (i < val)
                {
                    // Convert.ToInt32(terminal_) throws FormatException for a non-numeric
                    // terminal, and the exception leaves lectura.
                    idSolicitud = pideIdDenuevo(Convert.ToInt32(tipoPlan_), referencia_, Convert.ToInt32(terminal_), claveOperacion_);
                    if (idSolicitud.Length > 0)
                    {
                        accionFinal(idSolicitud, ruta);
                        break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Reads the string value "procesando" from the current user's registry key. It returns
        /// true only when the value parses as a boolean true, such as "True". A missing value gives
        /// false through Convert.ToBoolean(null). A missing key or a non-boolean text such as "1"
        /// throws, and the catch logs the error and returns false.
        /// </summary>
        public bool Procesando(string ruta)
        {
            bool procesa = true;
            try
            {
                using (RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Aplicacion\Prosepago", false))
                {
                    string value = registryKey.GetValue("procesando") as string;
                    if (!Convert.ToBoolean(value))
                    {
                        procesa = false;
                    }
                    else
                        procesa = true;
                }
            }
            catch (Exception ex)
            {
                escribteLog(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " - Error al leer la variable procesando: " + ex.Message, ruta);
                procesa = false;
            }
            return procesa;
        }
        /// <summary>
        /// Re-queries a known request id and records the outcome with GuardaMov. It also overwrites
        /// the static amount, terminal and reference with the values in the response. The return
        /// value is "estatus --- mensaje" for "900" or an empty answer, the service's reply when a
        /// save is made, and empty otherwise.
        /// </summary>
        public string lectura(string id_Solicitud, string claveOperacion, string ruta)
        {
            idSolicitud = id_Solicitud;

            XmlDocument doc = new XmlDocument();
            string xmlRespuesta = "901";
            // Waits up to 10 checks of the registry flag, about 4.5 seconds, before polling.
            vuelta = 1;
            while (Procesando(ruta))
            {
                if (vuelta >= 10)
                    break;
                else
                {
                    System.Threading.Thread.Sleep(500);
                    vuelta++;
                }
            }

            // Same open-ended polling as accionFinal, using the key passed in instead of the
            // static one.
            while (xmlRespuesta == "901")
            {
                xmlRespuesta = respuesta(id_Solicitud, claveOperacion);
                System.Threading.Thread.Sleep(1000);
            }
            if (xmlRespuesta == "900" || xmlRespuesta == "")
            {
                if (xmlRespuesta != "")
                {
                    transaccionExitosa = false;
                    guardaInvalida(ruta);
                    mensajeDelEstatus = "Clave de operación inválida.";
                    estatus = "900";
                }
                else
                {
                    transaccionExitosa = false;
                    mensajeDelEstatus = mensa;
                    estatus = "9999";
                }

                // For example, a failed call with mensa "timeout" returns "9999 --- timeout".
                return estatus + " --- " + mensajeDelEstatus;
            }
            else
            {
                String folio = "";
                String resultado = "";
                doc.LoadXml(xmlRespuesta);
                XmlNodeList nodeLista = doc.GetElementsByTagName("PVresultado");
                if (nodeLista.Count >= 1)
                {
                    this.iniciaVar();
                    foreach (XmlElement nodeSolicitud in nodeLista)
                    {
                        XmlNodeList nodeFolio = nodeSolicitud.GetElementsByTagName("folio");
                        XmlNodeList nodeTerminal = nodeSolicitud.GetElementsByTagName("terminal");
                        XmlNodeList nodeStatus = nodeSolicitud.GetElementsByTagName("status");
                        XmlNodeList nodeReferencia = nodeSolicitud.GetElementsByTagName("referencia");
                        XmlNodeList nodeImporte = nodeSolicitud.GetElementsByTagName("importe");
                        XmlNodeList nodeFecha = nodeSolicitud.GetElementsByTagName("fecha");
                        estatus = nodeStatus[0].InnerText;
                        folio = nodeFolio[0].InnerText;
                        // Replacing the static request fields means GuardaMov below, and any later
                        // guarda call, use the gateway's terminal, amount and reference.
                        importe_ = nodeImporte[0].InnerText;
                        terminal_ = nodeTerminal[0].InnerText;
                        referencia_ = nodeReferencia[0].InnerText;
                        //Estatus de respuesta para mostrar ticket de venta (2,3,4,6)-Venta Aprobada, 5-Fallida, 7-En Proceso
                        if (estatus == "2" || estatus == "3" || estatus == "4" || estatus == "6" || estatus == "7")
                            transaccionExitosa = true;
                        else
                            transaccionExitosa = false;
                        idReferencia = Convert.ToInt32(nodeFolio[0].InnerText);
                        Fecha = nodeFecha[0].InnerText.Replace("T", " ").Substring(0, 19);
                        if (nodeSolicitud.ChildNodes.Count == 8)
                        {
                            XmlNodeList nodeMensaje = nodeSolicitud.GetElementsByTagName("statusComentario");

                            mensajeDelEstatus = nodeMensaje[0].InnerText;
                        }
                        else
                        {
                            XmlNodeList nodeTarjeta = nodeSolicitud.GetElementsByTagName("tarjeta");
                            XmlNodeList nodeNombre = nodeSolicitud.GetElementsByTagName("nombre");
                            XmlNodeList nodeCorreo = nodeSolicitud.GetElementsByTagName("correo");
                            XmlNodeList nodeConcepto = nodeSolicitud.GetElementsByTagName("concepto");
                            XmlNodeList nodeCausaD = nodeSolicitud.GetElementsByTagName("causaDenegada");
                            XmlNodeList nodeParcializacion = nodeSolicitud.GetElementsByTagName("parcializacion");
                            numeroTarjeta = nodeTarjeta.Count == 0 ? "" : nodeTarjeta[0].InnerText;
                            mensajeDelEstatus = nodeCausaD.Count == 0 ? "" : nodeCausaD[0].InnerText;
                            parcializacion = nodeParcializacion.Count == 0 ? "" : nodeParcializacion[0].InnerText;
                            if (nodeSolicitud.ChildNodes.Count >= 16)
                            {
                                XmlNodeList nodeCorte = nodeSolicitud.GetElementsByTagName("corte");
                                XmlNodeList nodeAprobacion = nodeSolicitud.GetElementsByTagName("Aprobacion");
                                XmlNodeList nodeTipoPlan = nodeSolicitud.GetElementsByTagName("tipoPlan");
                                XmlNodeList nodeDiferimiento = nodeSolicitud.GetElementsByTagName("diferimiento");
                                XmlNodeList nodeTipoTarjeta = nodeSolicitud.GetElementsByTagName("descripcion");
                                tipoTarjeta = nodeTipoTarjeta.Count == 0 ? "" : nodeTipoTarjeta[0].InnerText;
                                codigoAutorizacion = nodeAprobacion.Count == 0 ? "" : nodeAprobacion[0].InnerText;
                                diferimiento = nodeDiferimiento.Count == 0 ? "" : nodeDiferimiento[0].InnerText;
                                // Maps the gateway plan code back to the cloud transaction type:
                                // "00" and "01" give 1, "02" gives 2, "05" gives 3. Any other code
                                // leaves tipoTransaccion as it was.
                                switch (nodeTipoPlan[0].InnerText)
                                {
                                    case "00":
                                    case "01":
                                        tipoTransaccion = 1;
                                        break;
                                    case "02":
                                        tipoTransaccion = 2;
                                        break;
                                    case "05":
                                        tipoTransaccion = 3;
                                        break;
                                }
                            }

                        }
                        // Only reprint is excluded here, so a cut-off result is saved too. The
                        // check reads the static tipoPlan_ left by the last entry point, not the
                        // plan in the response, and a null tipoPlan_ counts as 0.
                        if (Convert.ToInt32(tipoPlan_) != 3)
                        {
                            var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                            httpBinding.OpenTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.CloseTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.SendTimeout = new System.TimeSpan(0, 3, 0);
                            httpBinding.ReceiveTimeout = new System.TimeSpan(0, 3, 0);
                            var endPoint = new EndpointAddress("https://cloudservice.example/MPService/MPService.svc");
                            var factor = new ZenviTia.ServicioMP.PSServicioMPClient(httpBinding, endPoint);
                            if (!transaccionExitosa)
                                codigoAutorizacion = "DENEGADO";
                            // Uses the parsed Fecha for both date and time. Substring(0, 10) is
                            // "yyyy-MM-dd" and Substring(11, 8) is "HH:mm:ss", unlike GuardaFolio,
                            // which uses the current clock. The folio is passed in the sixth
                            // position.
                            resultado = factor.GuardaMov(tipoTransaccion, tipoTarjeta, tipoEntrada, 0,
                                                    numeroTarjeta, folio, Fecha, Fecha.Substring(0, 10), Fecha.Substring(11, 8), "",
                                                    id_Solicitud, Convert.ToDecimal(importe_), 0.0M, 0, claveOperacion, 0, codigoAutorizacion, 0.0M,
                                                    terminal_, "9", referencia_);
                            if (resultado == "true")
                            {
                                estatusGuarda = true;                                
                            }
                            else
                            {
                                estatusGuarda = false;
                            }
                        }
                    }
                }
                // Stays empty when no PVresultado was found or when the save was skipped.
                return resultado;
            }
        }

        /// <summary>
        /// Creates a preliminary cloud record right after the gateway accepts a request, using the
        /// response body as the operation id and leaving the card fields blank. Success appends the
        /// id line to the daily log, and failure removes the last log line. Every exception,
        /// including a bad tipoPlan_, a network error or a missing log file, is swallowed.
        /// </summary>
        private static void guarda(string Id_Operacion, string ruta)
        {
            try
            {
                if (Convert.ToInt32(tipoPlan_) != 3 && Convert.ToInt32(tipoPlan_) != 4)
                {
                    var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                    httpBinding.OpenTimeout = new System.TimeSpan(0, 3, 0);
                    httpBinding.CloseTimeout = new System.TimeSpan(0, 3, 0);
                    httpBinding.SendTimeout = new System.TimeSpan(0, 3, 0);
                    httpBinding.ReceiveTimeout = new System.TimeSpan(0, 3, 0);
                    var endPoint = new EndpointAddress("https://cloudservice.example/MPService/MPService.svc");
                    var factor = new ZenviTia.ServicioMP.PSServicioMPClient(httpBinding, endPoint);
                    // Date and time come from the current clock, and the amount from importe_
                    // under the current culture. An empty importe_ makes Convert.ToDecimal throw,
                    // and the empty catch absorbs it.
                    if (factor.GuardaMovimiento(0, "", 0, 0,
                                            "", "", "", DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"), "",
                                            Id_Operacion, Convert.ToDecimal(importe_), 0.0M, 0, claveOperacion_, 0, "", 0.0M,
                                            terminal_, "9", referencia_) == "true")
                    {
                        escribteLog(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " - " + referencia_ + " - " + Id_Operacion + " - " + claveOperacion_, ruta);
                        estatus_Guarda = true;
                    }
                    else
                    {
                        borrarLinea(ruta);
                        estatus_Guarda = false;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Tells the cloud service that the reference was rejected with "900". It runs for every
        /// plan except reprint and logs the reference on success. It has no try/catch, so any
        /// failure propagates to accionFinal or lectura.
        /// </summary>
        private static void guardaInvalida(string ruta)
        {
            if (Convert.ToInt32(tipoPlan_) != 3)
            {
                var httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                httpBinding.OpenTimeout = new System.TimeSpan(0, 3, 0);
                httpBinding.CloseTimeout = new System.TimeSpan(0, 3, 0);
                httpBinding.SendTimeout = new System.TimeSpan(0, 3, 0);
                httpBinding.ReceiveTimeout = new System.TimeSpan(0, 3, 0);
                var endPoint = new EndpointAddress("https://cloudservice.example/MPService/MPService.svc");
                var factor = new ZenviTia.ServicioMP.PSServicioMPClient(httpBinding, endPoint);
                if (factor.GuardaInvalida(referencia_) == "true")
                {
                    escribteLog(DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " -  - " + referencia_, ruta);
                    estatus_Guarda = true;
                }
                else
                    estatus_Guarda = false;
            }
        }

        /// <summary>
        /// Appends one line to the log file for today's date under ruta\temp, creating the file
        /// when needed. The temp folder must already exist, otherwise StreamWriter throws
        /// DirectoryNotFoundException.
        /// </summary>
        public static void escribteLog(string mensaje, string ruta)
        {
            string filePath = ruta + @"\temp\LogTC_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            StreamWriter sw = new StreamWriter(filePath, true);
            sw.WriteLine(mensaje);
            sw.Close();
        }
        /// <summary>
        /// Rewrites today's log without its final line. An empty file stays empty, because Take(-1)
        /// yields nothing. The file name is recomputed, so a call just after midnight trims the new
        /// day's file, and if that file does not exist, ReadAllLines throws.
        /// </summary>
        public static void borrarLinea(string ruta)
        {
            string[] lines = File.ReadAllLines(ruta + @"\temp\LogTC_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            File.WriteAllLines(ruta + @"\temp\LogTC_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", lines.Take(lines.Length - 1).ToArray());
        }
    }
}
