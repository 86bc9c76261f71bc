// Stand-in for the remote payments switch that 003_BraraRa's SolroTro.Client talks to over TCP.
// One frame in, one frame out per connection ([2-byte length]"ISO"...ETX, built and read by 003's own
// ISO8583Msg); the reply MTI is the request's + 10 with SYSTRACE echoed. It keeps, in memory, the
// activation codes per equipment id, the active terminals and the transactions (folio, authorisation,
// ticket text, state) for valida, confirma, reversal, reprint and the admin query. The issuer marked
// "sin respuesta" never answers a 0200 or 0220, so the client's timeout, retry and reversal run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SolroTro;

namespace SwitchISO
{
    class Transaccion
    {
        public string Terminal, Ticket, Referencia, Autorizacion, TextoTicket, Estado;
        public int Folio, Importe, Emisor;
    }

    static class Switch
    {
        static readonly Dictionary<int, string> Emisores = new Dictionary<int, string>
        {
            { 1, "LUZ" }, { 2, "TELEFONO" }, { 3, "AGUA" }, { 9, "GAS" }
        };
        const int EmisorSinRespuesta = 9;

        static readonly object Candado = new object();
        static readonly Dictionary<string, string> Codigos = new Dictionary<string, string>();
        static readonly HashSet<string> Activas = new HashSet<string>();
        static readonly List<Transaccion> Transacciones = new List<Transaccion>();
        static readonly Random Azar = new Random();

        static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 9003;
            var escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("switch en 127.0.0.1:" + puerto);
            while (true)
            {
                var socket = escucha.AcceptSocket();
                new Thread(() => Atiende(socket)) { IsBackground = true }.Start();
            }
        }

        static void Atiende(Socket socket)
        {
            try
            {
                socket.ReceiveTimeout = 60000;
                byte[] ll = Lee(socket, 2);
                byte[] cuerpo = ll == null ? null : Lee(socket, (ll[0] << 8) | ll[1]);
                if (cuerpo == null) return;
                var todo = new byte[2 + cuerpo.Length];
                ll.CopyTo(todo, 0);
                cuerpo.CopyTo(todo, 2);
                var solicitud = new ISO8583Msg(System.Text.Encoding.UTF8);
                if (!solicitud.loadISO(todo, true, false)) return;
                Console.WriteLine("<- " + solicitud.printISOData());
                ISO8583Msg respuesta;
                lock (Candado) respuesta = Procesa(solicitud);
                if (respuesta == null)
                {
                    Console.WriteLine("   sin respuesta del emisor");
                    try { while (socket.Receive(new byte[64]) > 0) { } } catch (SocketException) { }
                    return;
                }
                Console.WriteLine("-> " + respuesta.printISOData());
                byte[] salida = respuesta.getISOBytes();
                socket.Send(salida);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            finally
            {
                socket.Close();
            }
        }

        static byte[] Lee(Socket socket, int n)
        {
            var buf = new byte[n];
            int leidos = 0;
            while (leidos < n)
            {
                int r = socket.Receive(buf, leidos, n - leidos, SocketFlags.None);
                if (r == 0) return null;
                leidos += r;
            }
            return buf;
        }

        static ISO8583Msg Responde(ISO8583Msg solicitud, int codigo, string mensaje)
        {
            var r = solicitud.fullCopy();
            r.setMsgType(solicitud.getMsgType() + 10);
            r.setISOField((int)ISO.RESPONSE, codigo, false);
            r.setISOField((int)ISO.MSG_RESPUESTA, mensaje, false);
            return r;
        }

        static ISO8583Msg ConTransaccion(ISO8583Msg solicitud, Transaccion t, int codigo, string mensaje)
        {
            var r = Responde(solicitud, codigo, mensaje);
            r.setISOField((int)ISO.FOLIO, t.Folio, false);
            r.setISOField((int)ISO.AUTORIZACION, t.Autorizacion, false);
            r.setISOField((int)ISO.MSG_TICKET, t.TextoTicket, false);
            r.setISOField((int)ISO.INFO1, t.Estado, false);
            return r;
        }

        static ISO8583Msg Procesa(ISO8583Msg s)
        {
            string terminal = s.Comercio + "|" + s.Sucursal + "|" + s.getISOData((int)ISO.CAJA);
            string ident = s.getISOData((int)ISO.REF_IDENT);
            string ticket = s.getISOData((int)ISO.TICKET);
            switch (s.getMsgType())
            {
                case 800:
                    return Responde(s, 0, "Echo OK");

                case 120:
                    if (s.TranType == 150)
                    {
                        string codigo = Azar.Next(10000000, 99999999).ToString();
                        Codigos[ident] = codigo;
                        var r = Responde(s, 0, "Codigo de activacion generado");
                        r.setISOField((int)ISO.INFO1, codigo, false);
                        return r;
                    }
                    if (s.TranType == 154)
                    {
                        string esperado;
                        if (!Codigos.TryGetValue(ident, out esperado) || esperado != s.Referencia1)
                            return Responde(s, 55, "Contrasena de activacion incorrecta");
                        Activas.Add(terminal);
                        return Responde(s, 0, "Terminal activada");
                    }
                    return Responde(s, 12, "Transaccion invalida");

                case 200:
                {
                    if (!Activas.Contains(terminal)) return Responde(s, 58, "Terminal no activa");
                    int importe = s.getISOIntData((int)ISO.IMPORTE);
                    int emisor = s.getISOIntData((int)ISO.EMISOR);
                    if (!Emisores.ContainsKey(emisor)) return Responde(s, 56, "Emisor desconocido");
                    if (importe <= 0) return Responde(s, 13, "Importe invalido");
                    var t = new Transaccion
                    {
                        Terminal = terminal, Ticket = ticket, Referencia = s.Referencia1, Importe = importe, Emisor = emisor,
                        Folio = Transacciones.Count + 1, Autorizacion = Azar.Next(100000, 999999).ToString(),
                        Estado = emisor == EmisorSinRespuesta ? "PENDIENTE" : "APROBADA"
                    };
                    t.TextoTicket = "PAGO DE " + Emisores[emisor] + "|REFERENCIA: " + t.Referencia + "|IMPORTE: $"
                        + (importe / 100m).ToString("0.00", CultureInfo.InvariantCulture) + "|FOLIO: " + t.Folio + "|AUTORIZACION: " + t.Autorizacion;
                    Transacciones.Add(t);
                    if (t.Estado == "PENDIENTE") return null;
                    return ConTransaccion(s, t, 0, "Aprobada");
                }

                case 220:
                {
                    var t = Transacciones.LastOrDefault(x => x.Terminal == terminal && x.Ticket == ticket);
                    if (t == null) return Responde(s, 25, "Transaccion no encontrada");
                    if (t.Estado == "PENDIENTE") return null;
                    if (t.Estado == "REVERSADA") return ConTransaccion(s, t, 17, "Transaccion reversada");
                    return ConTransaccion(s, t, 0, "Aprobada");
                }

                case 240:
                {
                    var t = Transacciones.FirstOrDefault(x => x.Terminal == terminal && x.Folio == s.Folio);
                    if (t == null) return Responde(s, 25, "Transaccion no encontrada");
                    if (t.Estado == "REVERSADA") return ConTransaccion(s, t, 17, "Transaccion reversada");
                    t.Estado = "CONFIRMADA";
                    return ConTransaccion(s, t, 0, "Confirmada");
                }

                case 400:
                {
                    var t = Transacciones.LastOrDefault(x => x.Terminal == terminal && x.Ticket == ticket);
                    if (t == null) return Responde(s, 25, "Transaccion no encontrada");
                    t.Estado = "REVERSADA";
                    return ConTransaccion(s, t, 0, "Reverso aplicado");
                }

                case 100:
                {
                    if (!Activas.Contains(terminal)) return Responde(s, 58, "Terminal no activa");
                    if (s.TranType == 130)
                    {
                        int folio;
                        int.TryParse(s.Referencia1, out folio);
                        var t = Transacciones.FirstOrDefault(x => x.Terminal == terminal && x.Folio == folio);
                        if (t == null) return Responde(s, 25, "Transaccion no encontrada");
                        return Responde(s, 0, "REIMPRESION|" + t.TextoTicket);
                    }
                    var cobradas = Transacciones.Where(x => x.Terminal == terminal && (x.Estado == "APROBADA" || x.Estado == "CONFIRMADA")).ToList();
                    var r = Responde(s, 0, "Corte de terminal");
                    r.setISOField((int)ISO.IMPORTE, cobradas.Sum(x => x.Importe), false);
                    r.setISOField((int)ISO.INFO1, cobradas.Count, false);
                    return r;
                }
            }
            return Responde(s, 12, "Transaccion invalida");
        }
    }
}
