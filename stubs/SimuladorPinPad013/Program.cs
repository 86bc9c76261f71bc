// Stand-in for the bank's pin pad and, behind it, the bank's host (reached by 013's pin-pad SDK stand-in
// over a serial line: the far end of a socat pty pair). One command a line "CMD|KEY=VALUE|...", one answer
// line "KEY=VALUE|...". It loads keys, reads its test card, authorises by rule (cards ending in 0002 are
// declined), keeps each sale's reference and auth code for cancellation and lookup, and returns entry
// mode, date, masked card, card type and brand, issuer, holder, expiry and the EMV tags.
// A control port (TCP, one line) sets the test card: "TARJETA <pan> <yymm> <CHIP|BANDA|FALLBACK|MANUAL|CONTACTLESSCHIP> [holder]";
// "RUTA" answers the PC side's device path.
//   SimuladorPinPad013.exe <control port> <pty of the pad side> [pty of the PC side, kept open]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

class PinPad
{
    const string Serie = "PP013-000417", Tarjeta = "4152313301230456 2812 CHIP GOMEZ/ANA";
    static string pan, vence, modo, titular, afiliacion, usuario, clave;
    static int referencia = 300000;
    static readonly Dictionary<string, Dictionary<string, string>> ventas = new Dictionary<string, Dictionary<string, string>>();
    static readonly object candado = new object();
    static string rutaPc = "";

    static void Main(string[] a)
    {
        TomaTarjeta(Tarjeta);
        var entrada = new FileStream(a[1], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
        var salida = new FileStream(a[1], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
        rutaPc = a.Length > 2 ? a[2] : a[1];
        if (a.Length > 2)
            new FileStream(a[2], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1); // keeps the line up between users
        var control = new TcpListener(IPAddress.Loopback, int.Parse(a[0]));
        control.Start();
        new Thread(() => Control(control)) { IsBackground = true }.Start();
        var linea = new MemoryStream();
        while (true)
        {
            int b = entrada.ReadByte();
            if (b < 0) { Thread.Sleep(50); continue; }
            if (b != '\n') { linea.WriteByte((byte)b); continue; }
            string[] partes = Encoding.UTF8.GetString(linea.ToArray()).Split('|');
            linea.SetLength(0);
            var p = new Dictionary<string, string>();
            foreach (string c in partes.Skip(1))
                if (c.IndexOf('=') > 0) p[c.Substring(0, c.IndexOf('='))] = c.Substring(c.IndexOf('=') + 1);
            Dictionary<string, string> r;
            try { lock (candado) r = Atiende(partes[0], p); }
            catch (Exception e) { r = Error(e.Message); }
            byte[] datos = Encoding.UTF8.GetBytes(string.Join("|", r.Select(kv => kv.Key + "=" + kv.Value)) + "\n");
            salida.Write(datos, 0, datos.Length);
            salida.Flush();
        }
    }

    static void TomaTarjeta(string linea)
    {
        string[] t = linea.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        pan = t[0]; vence = t[1]; modo = t[2]; titular = t.Length > 3 ? t[3] : "";
    }

    static void Control(TcpListener l)
    {
        while (true)
            using (var c = l.AcceptTcpClient())
            using (var r = new StreamReader(c.GetStream()))
            using (var w = new StreamWriter(c.GetStream()))
            {
                string linea = (r.ReadLine() ?? "").Trim();
                if (linea.StartsWith("TARJETA"))
                {
                    lock (candado) TomaTarjeta(linea.Length > 8 ? linea.Substring(8) : Tarjeta);
                    w.WriteLine("OK " + pan + " " + vence + " " + modo + " " + titular);
                }
                else if (linea == "RUTA") w.WriteLine(rutaPc);
                else w.WriteLine("?");
            }
    }

    static Dictionary<string, string> Error(string mensaje)
    {
        return new Dictionary<string, string> { { "RESULTADO", "ERROR" }, { "MENSAJE", mensaje } };
    }

    static string V(Dictionary<string, string> p, string k) { string v; return p.TryGetValue(k, out v) ? v : ""; }

    static string Hex(string texto) { return BitConverter.ToString(Encoding.ASCII.GetBytes(texto)).Replace("-", ""); }

    static string Tlv(string tag, string valorHex) { return tag + (valorHex.Length / 2).ToString("X2") + valorHex; }

    static Dictionary<string, string> Atiende(string cmd, Dictionary<string, string> p)
    {
        switch (cmd)
        {
            case "INFO":
                return new Dictionary<string, string> { { "RESULTADO", "APROBADA" }, { "SERIE", Serie }, { "MODELO", "PINPAD-SIM" }, { "LLAVES", afiliacion != null ? "SI" : "NO" } };
            case "LLAVES":
                if (V(p, "USUARIO") == "" || V(p, "PASSWORD") == "" || !V(p, "AFILIACION").All(char.IsDigit) || V(p, "AFILIACION") == "")
                    return new Dictionary<string, string> { { "RESULTADO", "DECLINADA" }, { "MENSAJE", "DATOS DE AFILIACION INVALIDOS" } };
                afiliacion = V(p, "AFILIACION"); usuario = V(p, "USUARIO"); clave = V(p, "PASSWORD");
                return new Dictionary<string, string> { { "RESULTADO", "APROBADA" }, { "MENSAJE", "LLAVES CARGADAS" }, { "FOLIO", V(p, "FOLIO") } };
            case "INICIA":
                return afiliacion == null ? Error("LLAVES NO CARGADAS") : new Dictionary<string, string> { { "RESULTADO", "APROBADA" } };
            case "FIN":
                return new Dictionary<string, string> { { "RESULTADO", "APROBADA" } };
        }
        if (afiliacion == null) return Error("LLAVES NO CARGADAS");
        if (V(p, "USUARIO") != usuario || V(p, "PASSWORD") != clave || V(p, "AFILIACION") != afiliacion)
            return Error("USUARIO O CONTRASEÑA INVALIDOS");
        string ahora = DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fff");
        Dictionary<string, string> original;
        switch (cmd)
        {
            case "VENTA":
                decimal monto = decimal.Parse(V(p, "MONTO"), CultureInfo.InvariantCulture);
                // Approval is decided only by whether the test card number ends in 0002, with no
                // issuer involved as there would be at a real bank host. Amount, merchant and
                // expiry never cause a decline.
                bool aprobada = !pan.EndsWith("0002");
                bool chip = modo == "CHIP" || modo == "CONTACTLESSCHIP";
                string marca = pan.StartsWith("4") ? "VISA" : pan.StartsWith("5") ? "MASTERCARD" : "AMEX";
                string refe = (++referencia).ToString("D12");
                // The 9F26 value is the first 16 hex digits of a SHA-1 over card number, amount
                // and reference. It is not an EMV application cryptogram, which a real chip card
                // computes under its own key.
                string arqc = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(pan + monto + refe))).Replace("-", "").Substring(0, 16);
                var r = new Dictionary<string, string> {
                    { "RESULTADO", aprobada ? "APROBADA" : "DECLINADA" }, { "MENSAJE", aprobada ? "Aprobada" : "Declinada" },
                    { "REFERENCIA", refe }, { "CODIGO_AUT", aprobada ? (referencia * 7919L % 1000000).ToString("D6") : "" }, { "FECHA", ahora },
                    { "TARJETA", pan.Substring(0, 6) + new string('*', pan.Length - 10) + pan.Substring(pan.Length - 4) },
                    { "VIGENCIA", vence.Substring(2, 2) + "/" + vence.Substring(0, 2) }, { "MARCA", marca }, { "TIPO", pan.StartsWith("5") ? "DEBITO" : "CREDITO" },
                    { "BANCO", "BANCO SIMULADO" }, { "NOMBRE", titular }, { "MODO_ENTRADA", modo }, { "CVM", chip ? "NIP" : "FIRMA" },
                    { "MONTO", monto.ToString("0.00", CultureInfo.InvariantCulture) }, { "NUM_CONTROL", V(p, "FOLIO") }, { "TERMINAL", V(p, "TERMINAL") },
                    { "AID", chip ? (marca == "VISA" ? "A0000000031010" : "A0000000041010") : "" }, { "TVR", chip ? (aprobada ? "0000008000" : "0000048000") : "" },
                    { "TSI", chip ? "E800" : "" }, { "APN", chip ? marca + " " + (pan.StartsWith("5") ? "DEBITO" : "CREDITO") : "" }, { "ESTADO", aprobada ? "VENDIDA" : "DECLINADA" } };
                r["TAGS_EMV"] = chip ? Tlv("9F02", ((long)(monto * 100)).ToString("D12")) + Tlv("9F26", arqc) + Tlv("9F27", aprobada ? "40" : "00") +
                    Tlv("5F24", vence + "31") + Tlv("95", r["TVR"]) + Tlv("9B", r["TSI"]) + Tlv("9F12", Hex(r["APN"])) + Tlv("50", Hex(marca)) : "";
                ventas[refe] = r;
                return r;
            case "CANCELACION":
                if (!ventas.TryGetValue(V(p, "REFERENCIA"), out original) || original["ESTADO"] == "DECLINADA")
                    return new Dictionary<string, string> { { "RESULTADO", "DECLINADA" }, { "MENSAJE", "REFERENCIA NO ENCONTRADA" }, { "FECHA", ahora } };
                if (original["ESTADO"] == "CANCELADA")
                    return new Dictionary<string, string> { { "RESULTADO", "DECLINADA" }, { "MENSAJE", "TRANSACCION YA CANCELADA" }, { "FECHA", ahora } };
                original["ESTADO"] = "CANCELADA";
                var c = new Dictionary<string, string>(original);
                c["RESULTADO"] = "APROBADA"; c["MENSAJE"] = "Cancelacion aprobada"; c["FECHA"] = ahora;
                c["REFERENCIA"] = (++referencia).ToString("D12"); c["REFERENCIA_ORIGINAL"] = original["REFERENCIA"];
                c["CODIGO_AUT"] = (referencia * 7919L % 1000000).ToString("D6");
                return c;
            case "VERIFICACION":
                if (!ventas.TryGetValue(V(p, "REFERENCIA"), out original))
                    return new Dictionary<string, string> { { "RESULTADO", "DECLINADA" }, { "MENSAJE", "REFERENCIA NO ENCONTRADA" } };
                return original;
        }
        return Error("COMANDO DESCONOCIDO " + cmd);
    }
}
