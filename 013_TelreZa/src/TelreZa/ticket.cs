using System;

namespace TelreZa
{
    /// <summary>
    /// The data of one slip, as CreaTicket prints it. Every field is a string and starts empty, since the
    /// slip methods read Length on each one.
    /// </summary>
    public class ticket
    {
        public string Impresora = "";
        public string Afiliacion = "";
        public string TerminalID = "";
        public string NumControl = "";
        public string NumTarjeta = "";
        public string Vigencia = "";
        public string Mensaje = "";
        public string Tipo1 = "";
        public string Tipo2 = "";
        public string Banco = "";
        public string Autorizacion = "";
        public string Referencia = "";
        public string ReferenciaOriginal = "";
        public string Importe = "";
        public string Nombre = "";
        public string Fecha = "";
        public string Hora = "";
        public string Modo = "";
        public string AID = "";
        public string TVR = "";
        public string TSI = "";
        public string APN = "";
        public string TAGS_EMV = "";
    }
}
