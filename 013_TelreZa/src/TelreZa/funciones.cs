/*
 * Drives the pin-pad SDK's Dispositivo with text commands and parameter dictionaries, turning each
 * answer into result fields and, where it applies, a printed slip. IniciaPinpad must succeed
 * first. Every command then goes through Ejecuta, which refills the result fields and the answer
 * dictionary that Valor and Ticket read afterwards. The caller fills the input fields before a
 * call, reads respuesta, bandera and mensaje after it, and ends with endTransaction and
 * releaseDevice.
 */
using System;
using System.Collections.Generic;
using SdkPinPad;

namespace TelreZa
{
    /// <summary>
    /// The part's wrapper over the bank's pin-pad SDK: opens the pin pad, loads keys, runs the sale,
    /// cancellation and lookup, leaves the bank's answer in the result fields (respuesta: the operation was
    /// done; bandera: it was approved) and prints the matching slip through CreaTicket.
    /// </summary>
    internal class funciones
    {
        /// <summary>
        /// Input fields: IniciaPinpad uses puerto. Parametros sends the others with every command
        /// that takes parameters, and monto goes only with the sale.
        /// </summary>
        public string puerto = "";
        public string idAfilacion = "";
        public string usuario = "";
        public string password = "";
        public string folioPS = "";
        public string terminal = "";
        public string monto = "";

        /// <summary>
        /// respuesta means the bank answered, approved or declined; bandera means it approved. Both
        /// are reset at the start of each command.
        /// </summary>
        public bool respuesta = false;
        public bool bandera = false;
        public string mensaje = "";
        public string MODO_ENTRADA = "";
        public string REFERENCIA = "";
        public string CODIGO_AUT = "";
        public string fecha = "";
        public string tarjeta = "";
        public string tipo2 = "";

        /// <summary>
        /// Null until IniciaPinpad succeeds, and again after a failed open or releaseDevice.
        /// Ejecuta refuses to send while it is null.
        /// </summary>
        private Dispositivo pinpad;

        public void IniciaPinpad()
        {
            try
            {
                pinpad = new Dispositivo();
                pinpad.Abre(puerto);
                respuesta = true;
            }
            catch (Exception ex)
            {
                pinpad = null;
                respuesta = false;
                mensaje = ex.Message;
            }
        }

        public void DatosPinpad()
        {
            Ejecuta("INFO", null);
        }

        public void CargaLlaves()
        {
            Ejecuta("LLAVES", Parametros());
            // Keys count as loaded only when the bank approved, not when it merely answered.
            respuesta = respuesta && bandera;
        }

        public void startTransaction()
        {
            Ejecuta("INICIA", null);
        }

        public void Transacciones(string impresora)
        {
            var p = Parametros();
            p["MONTO"] = monto;
            Ejecuta("VENTA", p);
            // With no answer, nothing is printed. A declined sale prints only when the bank
            // returned EMV tags.
            if (!respuesta)
                return;
            ticket datos = Ticket(impresora);
            CreaTicket imprime = new CreaTicket();
            if (bandera)
            {
                // CVM from the sale's answer picks the NIP slip variant.
                if (Valor("CVM") == "NIP")
                    imprime.ticketVentaNIP(datos, clsBaseDatos.cxnBD);
                else
                    imprime.ticketVenta(datos, clsBaseDatos.cxnBD);
            }
            else if (datos.TAGS_EMV.Length > 0)
                imprime.ticketDeclinadaEMV(datos, clsBaseDatos.cxnBD);
        }

        public void Cancelar(string impresora)
        {
            var p = Parametros();
            // The reference to cancel is folioPS, which Parametros also sends as FOLIO.
            p["REFERENCIA"] = folioPS;
            Ejecuta("CANCELACION", p);
            if (respuesta && bandera)
                new CreaTicket().ticketCancelacion(Ticket(impresora), clsBaseDatos.cxnBD);
        }

        public void Verificacion(string impresora)
        {
            var p = Parametros();
            p["REFERENCIA"] = folioPS;
            Ejecuta("VERIFICACION", p);
            // An answer counts here only with a non-empty reference; approval itself is not
            // checked before reprinting.
            respuesta = respuesta && REFERENCIA.Length > 0;
            if (!respuesta)
                return;
            ticket datos = Ticket(impresora);
            // Replaces the bank's message so the slip reads as a reprint.
            datos.Mensaje = "Reimpresion";
            if (Valor("CVM") == "NIP")
                new CreaTicket().ticketVentaNIP(datos, clsBaseDatos.cxnBD);
            else
                new CreaTicket().ticketVenta(datos, clsBaseDatos.cxnBD);
        }

        /// <summary>
        /// Prints a sample sale slip with fixed values and the current date and time, without using
        /// the pin pad.
        /// </summary>
        public void EjemploImprime(string impresora)
        {
            ticket datos = new ticket();
            datos.Impresora = impresora;
            datos.Afiliacion = "0000000";
            datos.TerminalID = "EJEMPLO";
            datos.NumControl = "PS0000000000";
            datos.NumTarjeta = "************0000";
            datos.Vigencia = "00/00";
            datos.Mensaje = "Ticket de ejemplo";
            datos.Importe = "0.00";
            datos.Fecha = DateTime.Now.ToString("dd/MM/yyyy");
            datos.Hora = DateTime.Now.ToString("HH:mm:ss");
            new CreaTicket().ticketVenta(datos, clsBaseDatos.cxnBD);
        }

        public void endTransaction()
        {
            if (pinpad != null)
            {
                // Any error while sending FIN is ignored, so ending the transaction does not
                // throw.
                try { pinpad.Envia("FIN"); }
                catch (Exception) { }
            }
        }

        public void releaseDevice()
        {
            if (pinpad != null)
                pinpad.Cierra();
            pinpad = null;
        }

        private Dictionary<string, string> resultado = new Dictionary<string, string>();

        private string Valor(string clave)
        {
            string v;
            // Missing keys read as "", so callers can compare and check Length without testing for
            // null.
            return resultado.TryGetValue(clave, out v) ? v : "";
        }

        private Dictionary<string, string> Parametros()
        {
            // A new dictionary on each call keeps a MONTO or REFERENCIA added for one command out
            // of the next.
            return new Dictionary<string, string> { { "AFILIACION", idAfilacion }, { "TERMINAL", terminal }, { "USUARIO", usuario }, { "PASSWORD", password }, { "FOLIO", folioPS } };
        }

        // Sends one command; RESULTADO APROBADA or DECLINADA means the bank answered (respuesta), APROBADA that it approved (bandera).
        private void Ejecuta(string comando, Dictionary<string, string> parametros)
        {
            // Cleared first so a failed or refused command never reports the previous command's
            // approval. In that case the other result fields and resultado keep the last answer's
            // values.
            respuesta = false;
            bandera = false;
            if (pinpad == null)
            {
                mensaje = "El pin pad no esta abierto";
                return;
            }
            try
            {
                resultado = pinpad.Envia(comando, parametros);
                // Any other RESULTADO value, or a missing one, leaves both flags false.
                respuesta = Valor("RESULTADO") == "APROBADA" || Valor("RESULTADO") == "DECLINADA";
                bandera = Valor("RESULTADO") == "APROBADA";
                mensaje = Valor("MENSAJE");
                MODO_ENTRADA = Valor("MODO_ENTRADA");
                REFERENCIA = Valor("REFERENCIA");
                CODIGO_AUT = Valor("CODIGO_AUT");
                fecha = Valor("FECHA");
                tarjeta = Valor("TARJETA");
                tipo2 = Valor("TIPO");
            }
            catch (Exception ex)
            {
                mensaje = ex.Message;
            }
        }

        private ticket Ticket(string impresora)
        {
            ticket datos = new ticket();
            datos.Impresora = impresora;
            datos.Afiliacion = idAfilacion;
            datos.TerminalID = terminal;
            datos.NumControl = Valor("NUM_CONTROL");
            datos.NumTarjeta = tarjeta;
            datos.Vigencia = Valor("VIGENCIA");
            datos.Mensaje = mensaje;
            datos.Tipo1 = Valor("MARCA");
            datos.Tipo2 = tipo2;
            datos.Banco = Valor("BANCO");
            datos.Autorizacion = CODIGO_AUT;
            datos.Referencia = REFERENCIA;
            datos.ReferenciaOriginal = Valor("REFERENCIA_ORIGINAL");
            datos.Importe = Valor("MONTO");
            datos.Nombre = Valor("NOMBRE");
            // FECHA is read as yyyyMMdd, then one separator, then 8 time characters from index 9,
            // and Fecha becomes dd/MM/yyyy. Shorter values leave Fecha and Hora empty.
            if (fecha.Length >= 17)
            {
                datos.Fecha = fecha.Substring(6, 2) + "/" + fecha.Substring(4, 2) + "/" + fecha.Substring(0, 4);
                datos.Hora = fecha.Substring(9, 8);
            }
            datos.Modo = MODO_ENTRADA;
            datos.AID = Valor("AID");
            datos.TVR = Valor("TVR");
            datos.TSI = Valor("TSI");
            datos.APN = Valor("APN");
            datos.TAGS_EMV = Valor("TAGS_EMV");
            return datos;
        }
    }
}
