// Stand-in for the vendor's pin-pad SDK (PN4002_Sample.SmartPayment) used by 008_NorviDor: only the members the
// part calls. initOperation(module, op) starts an operation, setOperationParam/getOperationParam carry its input and
// output, execute() runs it and throws SmartPaymentException(ErrorCode, Message) on failure.
// Module PN4002 (cards): SET_SETTINGS reads PN4002.properties from SETTINGS_PATH; DISCOVER_PINPAD probes the serial
// ports for the pad (pad simulator behind a socat pty, opened as a file since Mono's SerialPort can't open a pty);
// INITIALIZE_DUKPT_FULL loads a key from the bank into the pad; BEGIN_TRANSACTION reads the card on the pad;
// VALIDATE_CARD asks the bank for the card's promotions; GET_BANK_AUTHORIZATION asks the bank (TCP SERVER_IP:
// SERVER_PORT) to authorise. Module PN4201 (airtime): each operation is answered by the bank.
// Bank wire: one line "OP|key=value|..." -> "OK|key=value|..." or "ERR|code|message".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PN4002_Sample
{
    public class SmartPaymentException : Exception
    {
        public string ErrorCode { get; private set; }

        public SmartPaymentException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }

    public class SmartPayment
    {
        private string modulo = "";
        private string operacion = "";
        private Dictionary<string, string> entrada = new Dictionary<string, string>();
        private Dictionary<string, string> salida = new Dictionary<string, string>();
        private readonly Dictionary<string, string> ajustes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> transaccion = new Dictionary<string, string>();
        private string logs = "";

        public void initOperation(string module, string op)
        {
            // Parameters set after an operation ran (e.g. the cashier's choices after VALIDATE_CARD) stay with the
            // open transaction.
            if (transaccion.Count > 0 && operacion != "END_TRANSACTION")
                foreach (var p in entrada) transaccion[p.Key] = p.Value;
            modulo = module;
            operacion = op;
            entrada = new Dictionary<string, string>();
            salida = new Dictionary<string, string>();
        }

        public void setOperationParam(string name, string value)
        {
            entrada[name] = value ?? "";
        }

        public bool getOperationParam(string name, out string value)
        {
            if (salida.TryGetValue(name, out value) || transaccion.TryGetValue(name, out value) || ajustes.TryGetValue(name, out value))
                return true;
            value = "";
            return false;
        }

        public int execute()
        {
            Log(modulo + " " + operacion);
            try
            {
                if (operacion == "SET_SETTINGS") Ajustes();
                else if (modulo == "PN4201") Sal(Banco("TAE_" + operacion, entrada));
                else Tarjeta();
            }
            catch (SmartPaymentException e)
            {
                Log("  error " + e.ErrorCode + " " + e.Message);
                throw;
            }
            return 0;
        }

        private void Tarjeta()
        {
            switch (operacion)
            {
                case "DISCOVER_PINPAD":
                    salida["COM_PORT"] = Descubre();
                    break;
                case "INITIALIZE":
                    Pad("PING");
                    break;
                case "INITIALIZE_DUKPT_FULL":
                {
                    var r = Banco("KEYS", entrada);
                    // The bank's key goes to the pad as plain hex, and the KSN is only passed back
                    // to the caller. Nothing here derives a key per transaction from the KSN, as
                    // DUKPT does.
                    Pad("KEYS " + r["KEY"]);
                    salida["KSN"] = r["KSN"];
                    break;
                }
                case "BEGIN_TRANSACTION":
                {
                    transaccion.Clear();
                    foreach (var p in entrada) transaccion[p.Key] = p.Value;
                    string[] tarjeta = Pad("READ " + Valor(entrada, "AMOUNT")).Split('|');
                    if (tarjeta.Length < 4) throw new SmartPaymentException("3001", "Lectura de tarjeta cancelada");
                    transaccion["PAN"] = tarjeta[0];
                    transaccion["ENTRY_MODE"] = tarjeta[1];
                    transaccion["CARDHOLDER_NAME"] = tarjeta[2];
                    transaccion["EXPIRATION_DATE"] = tarjeta[3];
                    transaccion["CARD_NUMBER"] = new string('*', Math.Max(0, tarjeta[0].Length - 4)) + tarjeta[0].Substring(Math.Max(0, tarjeta[0].Length - 4));
                    break;
                }
                case "VALIDATE_CARD":
                    Sal(Banco("PROMOTIONS", transaccion));
                    break;
                case "GET_BANK_AUTHORIZATION":
                {
                    var datos = new Dictionary<string, string>(transaccion);
                    foreach (var p in entrada) datos[p.Key] = p.Value;
                    foreach (var p in Banco("AUTH", datos)) transaccion[p.Key] = salida[p.Key] = p.Value;
                    break;
                }
                case "END_TRANSACTION":
                    break;
                default:
                    throw new SmartPaymentException("1002", "Operacion desconocida: " + operacion);
            }
        }

        private void Ajustes()
        {
            foreach (var p in entrada) ajustes[p.Key] = p.Value;
            logs = Valor(entrada, "LOGS_PATH");
            string archivo = Path.Combine(Valor(entrada, "SETTINGS_PATH"), "PN4002.properties");
            if (!File.Exists(archivo)) throw new SmartPaymentException("1001", "No existe " + archivo);
            foreach (string linea in File.ReadAllLines(archivo))
            {
                int i = linea.IndexOf('=');
                if (i > 0) ajustes[linea.Substring(0, i).Trim()] = linea.Substring(i + 1).Trim();
            }
        }

        private void Sal(Dictionary<string, string> r)
        {
            foreach (var p in r) salida[p.Key] = p.Value;
        }

        private static string Valor(Dictionary<string, string> d, string k)
        {
            string v;
            return d.TryGetValue(k, out v) ? v : "";
        }

        // The pad answers "PING" with "PN4002 <serial>"; the first port that does is the pad. The ports are the
        // machine's, or those PN4002_PUERTOS names (this checkout's, when several share the machine).
        private string Descubre()
        {
            var puertos = new List<string>();
            if (Valor(ajustes, "PINPAD_PORT").Length > 0) puertos.Add(ajustes["PINPAD_PORT"]);
            string propios = Environment.GetEnvironmentVariable("PN4002_PUERTOS");
            puertos.AddRange(string.IsNullOrEmpty(propios) ? SerialPort.GetPortNames() : propios.Split(','));
            foreach (string puerto in puertos)
            {
                string r = Habla(puerto, "PING", 1500);
                if (r != null && r.StartsWith("PN4002"))
                {
                    ajustes["PINPAD_PORT"] = puerto;
                    return puerto;
                }
            }
            throw new SmartPaymentException("2001", "No se encontro el PinPad");
        }

        private string Pad(string orden)
        {
            string puerto = Valor(ajustes, "PINPAD_PORT");
            string r = puerto.Length > 0 ? Habla(puerto, orden, 10000) : null;
            if (r == null)
            {
                puerto = Descubre();
                r = Habla(puerto, orden, 10000);
            }
            if (r == null) throw new SmartPaymentException("2002", "El PinPad no responde");
            if (r.StartsWith("ERR")) throw new SmartPaymentException("2003", r.Substring(3).Trim());
            return r;
        }

        // One line out and one line back on the pad's port, or null when it can't be opened or doesn't answer.
        private static string Habla(string puerto, string orden, int espera)
        {
            string respuesta = null;
            var hilo = new Thread(() =>
            {
                try
                {
                    using (var fs = new FileStream(puerto, FileMode.Open, FileAccess.ReadWrite))
                    {
                        byte[] b = Encoding.ASCII.GetBytes(orden + "\n");
                        fs.Write(b, 0, b.Length);
                        fs.Flush();
                        var linea = new StringBuilder();
                        int c;
                        while ((c = fs.ReadByte()) >= 0 && c != '\n')
                            if (c != '\r') linea.Append((char)c);
                        respuesta = linea.ToString();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            hilo.Start();
            return hilo.Join(espera) ? respuesta : null;
        }

        private Dictionary<string, string> Banco(string orden, Dictionary<string, string> datos)
        {
            var linea = new StringBuilder(orden);
            foreach (string k in new[] { "CLIENT_ID", "POS_ID" })
                linea.Append("|" + k + "=" + Valor(ajustes, k));
            foreach (var p in datos)
                linea.Append("|" + p.Key + "=" + p.Value.Replace("|", " "));
            string respuesta;
            try
            {
                using (var cliente = new TcpClient(Valor(ajustes, "SERVER_IP"), int.Parse(Valor(ajustes, "SERVER_PORT"))))
                {
                    cliente.ReceiveTimeout = 30000;
                    var flujo = cliente.GetStream();
                    byte[] b = Encoding.UTF8.GetBytes(linea + "\n");
                    flujo.Write(b, 0, b.Length);
                    respuesta = new StreamReader(flujo, Encoding.UTF8).ReadLine() ?? "";
                }
            }
            catch (Exception e)
            {
                throw new SmartPaymentException("4001", "Sin comunicacion con el banco: " + e.Message);
            }
            string[] partes = respuesta.Split('|');
            if (partes[0] != "OK")
                throw new SmartPaymentException(partes.Length > 1 ? partes[1] : "4002", partes.Length > 2 ? partes[2] : "Respuesta invalida del banco");
            var r = new Dictionary<string, string>();
            for (int i = 1; i < partes.Length; i++)
            {
                int j = partes[i].IndexOf('=');
                if (j > 0) r[partes[i].Substring(0, j)] = partes[i].Substring(j + 1);
            }
            return r;
        }

        private void Log(string texto)
        {
            try
            {
                if (logs.Length > 0)
                    File.AppendAllText(Path.Combine(logs, "PN4002.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + texto + Environment.NewLine);
            }
            catch (Exception) { }
        }
    }
}
