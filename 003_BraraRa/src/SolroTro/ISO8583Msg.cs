/*
 * Builds and parses the text messages the client exchanges with the switch. The constructor fills
 * a table of field definitions. setISOField stores each value, fitted to its definition, in a
 * sorted map. getISOBytes writes the header, a bitmap derived from the map's keys, the fields in
 * ascending number and ETX, and puts a two-byte length in front. loadISO reverses this, rebuilding
 * the header values and the field map from received bytes, and the getters and properties read
 * values back through getISOData.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SolroTro
{
    /// <summary>
    /// Mensaje ISO: [longitud 2 bytes][ "ISO" + indicador(2) + version(2) + "000" + origen(1) + destino(1)
    /// + tipo(4) + bitmap(16 hex, 32 con secundario) + campos + ETX ].
    /// Campos n fijos con ceros a la izquierda, an fijos con espacios, LL / LLL con su longitud en decimal.
    /// </summary>
    internal class ISO8583Msg
    {
        /// <summary>
        /// Used in both directions: turning the built text into bytes, and received bytes back into
        /// text.
        /// </summary>
        private Encoding m_encoding;
        private ISODefinitionInfo m_definicion = new ISODefinitionInfo();
        /// <summary>
        /// Maps field number to stored text; the sorted key order is the order the fields go onto
        /// the wire.
        /// </summary>
        private SortedDictionary<int, string> m_campos = new SortedDictionary<int, string>();
        private int m_msgIndicator = 0;
        private int m_originEntity = 0;
        private int m_destinationEntity = 0;
        private int m_msgType = 0;

        public ISO8583Msg() : this(Library.Encoding) { }

        public ISO8583Msg(Encoding encoding)
        {
            m_encoding = encoding;
            // Arguments are name, description, type, length and prefix digits: 0 means fixed
            // width, while 2 or 3 mean an LL or LLL length prefix, with the length as the maximum.
            define(ISO.TIPO_TRANSACCION, "Tipo de transaccion", "n", 6, 0);
            define(ISO.IMPORTE, "Importe", "n", 12, 0);
            define(ISO.FECHAHORA, "Fecha y hora MMddHHmmss", "n", 10, 0);
            define(ISO.SYSTRACE, "Numero de traza", "n", 6, 0);
            define(ISO.ENTRYMODE, "Modo de entrada", "n", 3, 0);
            define(ISO.NII, "NII", "n", 3, 0);
            define(ISO.COMISION, "Comision", "n", 8, 0);
            define(ISO.CARGO, "Cargo", "n", 8, 0);
            define(ISO.EMISOR, "Emisor", "n", 11, 2);
            define(ISO.CORRESPONSAL, "Corresponsal", "n", 11, 2);
            define(ISO.FOLIO, "Folio", "n", 12, 0);
            define(ISO.AUTORIZACION, "Autorizacion", "an", 6, 0);
            define(ISO.RESPONSE, "Codigo de respuesta", "n", 3, 0);
            define(ISO.CAJA, "Caja", "ans", 99, 2);
            define(ISO.CODIGO_ESTABLECIMIENTO, "Codigo de establecimiento", "ans", 99, 2);
            define(ISO.SUCURSAL, "Sucursal", "ans", 99, 2);
            define(ISO.MSG_RESPUESTA, "Mensaje de respuesta", "ans", 999, 3);
            define(ISO.COMERCIO, "Comercio", "n", 11, 2);
            define(ISO.SKU, "SKU", "ans", 99, 2);
            define(ISO.TICKET, "Ticket", "ans", 99, 2);
            define(ISO.OPERADOR, "Operador", "ans", 99, 2);
            define(ISO.REFERENCIA1, "Referencia 1", "ans", 999, 3);
            define(ISO.REFERENCIA2, "Referencia 2", "ans", 999, 3);
            define(ISO.REFERENCIA3, "Referencia 3", "ans", 999, 3);
            define(ISO.MSG_TICKET, "Mensaje del ticket", "ans", 999, 3);
            define(ISO.INFO1, "Info 1", "ans", 999, 3);
            define(ISO.INFO2, "Info 2", "ans", 999, 3);
            define(ISO.INFO3, "Info 3", "ans", 999, 3);
            define(ISO.REF_VERSION, "Version", "ans", 99, 2);
            define(ISO.REF_REVISION, "Revision", "ans", 99, 2);
            define(ISO.REF_IDENT, "Identificador del equipo", "ans", 99, 2);
            define(ISO.REF_HARDWARE, "Nombre del equipo", "ans", 99, 2);
        }

        private void define(ISO campo, string descripcion, string tipo, int longitud, int tipoLongitud)
        {
            m_definicion.ISODefinitions[(int)campo] = new ISOElement(campo.ToString(), descripcion, tipo, longitud, tipoLongitud);
        }

        public void setVer(int ver) { m_definicion.Version = ver; }
        public void setMsgIndicator(int indicator) { m_msgIndicator = indicator; }
        public void setOriginEntity(int entity) { m_originEntity = entity; }
        public void setDestinationEntity(int entity) { m_destinationEntity = entity; }
        public void setMsgType(int msgType) { m_msgType = msgType; }
        public int getMsgType() { return m_msgType; }

        /// <summary>
        /// Guarda el valor del campo ajustado a su definicion; con raw se guarda tal cual.
        /// </summary>
        public void setISOField(int field, string value, bool raw)
        {
            ISOElement e;
            // Only numbers that have a definition can be stored; any other throws
            // ArgumentException.
            if (!m_definicion.ISODefinitions.TryGetValue(field, out e))
                throw new ArgumentException("Campo ISO no definido: " + field);
            string v = value ?? "";
            if (!raw)
            {
                // Longer values are cut, e.g. 7 characters into AUTORIZACION keep the first 6.
                if (v.Length > e.Lenght)
                    v = v.Substring(0, e.Lenght);
                // Fixed fields are padded to full width: IMPORTE "1250" becomes "000000001250",
                // and text fields get trailing spaces. Variable fields keep their own length.
                if (e.LenghtType == 0)
                    v = (e.Type == "n") ? v.PadLeft(e.Lenght, '0') : v.PadRight(e.Lenght, ' ');
            }
            m_campos[field] = v;
        }

        public void setISOField(int field, int value, bool raw)
        {
            setISOField(field, value.ToString(), raw);
        }

        public string getISOData(int field)
        {
            string v;
            if (!m_campos.TryGetValue(field, out v))
                return "";
            ISOElement e = m_definicion.ISODefinitions[field];
            // Pad spaces of fixed text fields are trimmed for callers; numeric fields keep their
            // leading zeros.
            return (e.LenghtType == 0 && e.Type != "n") ? v.TrimEnd() : v;
        }

        public int getISOIntData(int field)
        {
            int v = 0;
            // A missing or non-numeric field yields 0, so a zero value cannot be told apart from
            // an absent one.
            int.TryParse(getISOData(field).Trim(), out v);
            return v;
        }

        public byte[] getISOBytes()
        {
            StringBuilder sb = new StringBuilder();
            // The header has 16 characters: ISO, indicator (2), version (2), 000, origin and
            // destination (1 each), and type (4). loadISO reads them back at these same offsets.
            sb.Append("ISO");
            sb.Append(m_msgIndicator.ToString().PadLeft(2, '0'));
            sb.Append(m_definicion.Version.ToString().PadLeft(2, '0'));
            sb.Append("000");
            // Only the last digit of each entity fits its one-character slot, so 12 is written as
            // 2.
            sb.Append(m_originEntity % 10);
            sb.Append(m_destinationEntity % 10);
            sb.Append(m_msgType.ToString().PadLeft(4, '0'));

            bool[] bits = new bool[129];
            foreach (int f in m_campos.Keys)
            {
                bits[f] = true;
                // Any field above 64 sets bit 1, which announces the secondary bitmap.
                if (f > 64) bits[1] = true;
            }
            int total = bits[1] ? 128 : 64;
            for (int i = 1; i <= total; i += 4)
            {
                // Each hex digit holds four bits, highest first. Fields 3 and 4 alone give 0011,
                // so the first digit is 3; 64 bits make 16 digits and 128 bits make 32.
                int nibble = (bits[i] ? 8 : 0) | (bits[i + 1] ? 4 : 0) | (bits[i + 2] ? 2 : 0) | (bits[i + 3] ? 1 : 0);
                sb.Append(nibble.ToString("X"));
            }

            foreach (KeyValuePair<int, string> c in m_campos)
            {
                ISOElement e = m_definicion.ISODefinitions[c.Key];
                if (e.LenghtType > 0)
                    sb.Append(c.Value.Length.ToString().PadLeft(e.LenghtType, '0'));
                sb.Append(c.Value);
            }
            sb.Append(Library.EXT);

            byte[] texto = m_encoding.GetBytes(sb.ToString());
            byte[] mensaje = new byte[texto.Length + 2];
            // The prefix counts encoded bytes, not characters, high byte first: 300 bytes give
            // 0x01 0x2C.
            mensaje[0] = (byte)(texto.Length >> 8);
            mensaje[1] = (byte)(texto.Length & 0xFF);
            Array.Copy(texto, 0, mensaje, 2, texto.Length);
            return mensaje;
        }

        /// <summary>
        /// Carga el mensaje contenido en data; L: data trae la longitud antes de "ISO", T: termina en ETX.
        /// </summary>
        public bool loadISO(byte[] data, bool L, bool T)
        {
            try
            {
                // findMessage gives the end position; zero or less means no message, and the
                // search for ISO stays before that end.
                int fin = Library.findMessage(data, L, T);
                if (fin <= 0)
                    return false;
                int inicio = Library.Find(data, Encoding.ASCII.GetBytes("ISO"), 0, fin);
                if (inicio < 0)
                    return false;
                string msg = m_encoding.GetString(data, inicio, fin - inicio);
                // The text must start with ISO and end with ETX.
                if (!msg.StartsWith("ISO") || msg[msg.Length - 1] != Library.EXT || msg.Length < 32)
                    return false;

                // Earlier fields are cleared before parsing, so a load that fails later can leave
                // this instance partly filled.
                m_campos.Clear();
                m_msgIndicator = int.Parse(msg.Substring(3, 2));
                m_definicion.Version = int.Parse(msg.Substring(5, 2));
                m_originEntity = int.Parse(msg.Substring(10, 1));
                m_destinationEntity = int.Parse(msg.Substring(11, 1));
                m_msgType = int.Parse(msg.Substring(12, 4));

                int pos = 16;
                bool[] bits = new bool[129];
                int total = 64;
                // The bitmap starts at offset 16. After the digit for bits 61 to 64, the loop
                // knows whether bit 1 was set; if so, it extends to 128 bits and reads 16 more
                // digits.
                for (int i = 1; i <= total; i += 4)
                {
                    int nibble = Convert.ToInt32(msg.Substring(pos++, 1), 16);
                    bits[i] = (nibble & 8) != 0;
                    bits[i + 1] = (nibble & 4) != 0;
                    bits[i + 2] = (nibble & 2) != 0;
                    bits[i + 3] = (nibble & 1) != 0;
                    if (i == 61 && bits[1]) total = 128;
                }

                // Bit 1 only flags the secondary bitmap, so fields start at 2; a set bit with no
                // definition rejects the whole message.
                for (int f = 2; f <= total; f++)
                {
                    if (!bits[f]) continue;
                    ISOElement e;
                    if (!m_definicion.ISODefinitions.TryGetValue(f, out e))
                        return false;
                    int len = e.Lenght;
                    if (e.LenghtType > 0)
                    {
                        // For LL and LLL fields, the length comes from the message, not from the
                        // definition.
                        len = int.Parse(msg.Substring(pos, e.LenghtType));
                        pos += e.LenghtType;
                    }
                    m_campos[f] = msg.Substring(pos, len);
                    pos += len;
                }
                // Success requires the fields to end exactly at the character before ETX; leftover
                // or missing characters give false.
                return pos == msg.Length - 1;
            }
            catch (Exception)
            {
                // Any parse or range error also comes back as false instead of an exception.
                return false;
            }
        }

        public string printISOData()
        {
            // Produces the message type and each stored field in number order, with values still
            // padded as stored.
            StringBuilder sb = new StringBuilder("MTI " + m_msgType.ToString().PadLeft(4, '0'));
            foreach (KeyValuePair<int, string> c in m_campos)
                sb.Append(" [" + c.Key + "]=" + c.Value);
            return sb.ToString();
        }

        public ISO8583Msg fullCopy()
        {
            // The new instance builds its own definitions; the header values and stored strings
            // are copied over, so changing the copy leaves this message untouched.
            ISO8583Msg copia = new ISO8583Msg(m_encoding);
            copia.m_definicion.Version = m_definicion.Version;
            copia.m_msgIndicator = m_msgIndicator;
            copia.m_originEntity = m_originEntity;
            copia.m_destinationEntity = m_destinationEntity;
            copia.m_msgType = m_msgType;
            foreach (KeyValuePair<int, string> c in m_campos)
                copia.m_campos[c.Key] = c.Value;
            return copia;
        }

        /// <summary>
        /// Read-only views of the response fields; the numeric ones read 0 when the field is
        /// missing.
        /// </summary>
        public int CodigoRespuesta { get { return getISOIntData((int)ISO.RESPONSE); } }
        public string DescRespuesta { get { return getISOData((int)ISO.MSG_RESPUESTA); } }
        public int Folio { get { return getISOIntData((int)ISO.FOLIO); } }
        public string Autorizacion { get { return getISOData((int)ISO.AUTORIZACION); } }
        public string MsgTicket { get { return getISOData((int)ISO.MSG_TICKET); } }
        public string Info1 { get { return getISOData((int)ISO.INFO1); } }
        public string Info2 { get { return getISOData((int)ISO.INFO2); } }
        public string Info3 { get { return getISOData((int)ISO.INFO3); } }
        public string Codigo { get { return getISOData((int)ISO.CODIGO_ESTABLECIMIENTO); } }
        public string Sucursal { get { return getISOData((int)ISO.SUCURSAL); } }
        public int Comercio { get { return getISOIntData((int)ISO.COMERCIO); } }
        public int Corresponsal { get { return getISOIntData((int)ISO.CORRESPONSAL); } }
        public int TranType { get { return getISOIntData((int)ISO.TIPO_TRANSACCION); } }

        public string Referencia1
        {
            get { return getISOData((int)ISO.REFERENCIA1); }
            // Setting goes through setISOField with fitting, so a reference longer than 999
            // characters is cut.
            set { setISOField((int)ISO.REFERENCIA1, value, false); }
        }
        public string Referencia2
        {
            get { return getISOData((int)ISO.REFERENCIA2); }
            set { setISOField((int)ISO.REFERENCIA2, value, false); }
        }
        public string Referencia3
        {
            get { return getISOData((int)ISO.REFERENCIA3); }
            set { setISOField((int)ISO.REFERENCIA3, value, false); }
        }
    }
}
