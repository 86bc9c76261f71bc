// Stand-in for the bank's pin-pad SDK (outside code): opens the pin pad on a serial port (FileStream,
// since Mono's SerialPort can't open a pty; the setting PINPAD_PUERTOS = "NAME=path;*=path" maps a port
// name to the device path) and sends it one command a line, "CMD|KEY=VALUE|...", reading one answer line
// "KEY=VALUE|...". The pin pad (and the bank's host behind it) answers RESULTADO and the transaction data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SdkPinPad
{
    public class Dispositivo
    {
        private FileStream entrada, salida;

        public void Abre(string puerto)
        {
            string ruta = Ruta(puerto);
            try
            {
                entrada = new FileStream(ruta, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                salida = new FileStream(ruta, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            }
            catch (Exception e)
            {
                Cierra();
                throw new IOException("No se pudo abrir el pin pad en " + puerto + ": " + e.Message);
            }
        }

        internal static string Ruta(string puerto)
        {
            string porDefecto = null;
            foreach (string par in (Environment.GetEnvironmentVariable("PINPAD_PUERTOS") ?? "").Split(';'))
            {
                int igual = par.IndexOf('=');
                if (igual <= 0) continue;
                string nombre = par.Substring(0, igual).Trim();
                if (string.Equals(nombre, puerto, StringComparison.OrdinalIgnoreCase)) return par.Substring(igual + 1).Trim();
                if (nombre == "*") porDefecto = par.Substring(igual + 1).Trim();
            }
            return porDefecto ?? puerto;
        }

        public Dictionary<string, string> Envia(string comando, Dictionary<string, string> parametros = null)
        {
            if (salida == null)
                throw new IOException("El pin pad no esta abierto");
            var linea = new StringBuilder(comando);
            if (parametros != null)
                foreach (var p in parametros)
                    linea.Append('|').Append(p.Key).Append('=').Append((p.Value ?? "").Replace("|", " ").Replace("\n", " "));
            byte[] datos = Encoding.UTF8.GetBytes(linea.Append('\n').ToString());
            salida.Write(datos, 0, datos.Length);
            salida.Flush();
            var respuesta = new MemoryStream();
            int b;
            while ((b = entrada.ReadByte()) != '\n')
            {
                if (b < 0) throw new IOException("El pin pad se desconecto");
                respuesta.WriteByte((byte)b);
            }
            var campos = new Dictionary<string, string>();
            foreach (string c in Encoding.UTF8.GetString(respuesta.ToArray()).Split('|'))
            {
                int igual = c.IndexOf('=');
                if (igual > 0) campos[c.Substring(0, igual)] = c.Substring(igual + 1);
            }
            return campos;
        }

        public void Cierra()
        {
            if (salida != null) salida.Dispose();
            if (entrada != null) entrada.Dispose();
            salida = entrada = null;
        }
    }
}
