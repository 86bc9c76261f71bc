// Stand-in for the acquiring bank and the airtime (TAE) host behind the PN4002 SDK stand-in (stubs/PN4002).
// TCP on 127.0.0.1; one line "OP|key=value|..." in, "OK|key=value|..." or "ERR|code|message" out.
//   KEYS        loads a working key for the terminal (CLIENT_ID, POS_ID); AUTH needs it.
//   PROMOTIONS  what the card offers (points, months, deferred payment).
//   AUTH        TRANSACTION_TYPE 1 sale (AMOUNT + TIP within the card's available credit), 5 cancel by
//               REFERENCE_NUMBER, 2 refund by APPROVAL_CODE (up to what is left of the sale), 11 tip adjust of the
//               sale named by REFERENCE_NUMBER, APPROVAL_CODE, ORIGINAL_TXN_DATE/TIME. Cards: tarjetas.txt.
//   TAE_*       airtime catalogue, sale (out of the client's balance), balance, last sale, sale by EXTERNAL_TRACE.
// Usage: Banco.exe PORT [tarjetas.txt]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Banco
{
    class Tarjeta { public string Pan, Tipo, Estado, Promociones; public decimal Disponible; }
    class Movimiento
    {
        public string Terminal, Pan, Aprobacion, Referencia, Fecha, Hora, Estado;
        public decimal Importe, Propina, Devuelto;
    }
    class VentaTAE { public string Cliente, Producto, Telefono, Traza, Folio, Referencia; public decimal Importe; }

    static class Programa
    {
        static readonly object Candado = new object();
        static readonly Dictionary<string, Tarjeta> Tarjetas = new Dictionary<string, Tarjeta>();
        static readonly Dictionary<string, string> Llaves = new Dictionary<string, string>();
        /// <summary>
        /// Cards, keys, movements and airtime sales live only in memory. Each start of the process
        /// begins again from tarjetas.txt with no movements, whereas a real bank keeps its records.
        /// </summary>
        static readonly List<Movimiento> Movimientos = new List<Movimiento>();
        static readonly List<VentaTAE> VentasTAE = new List<VentaTAE>();
        static readonly Dictionary<string, decimal> SaldosTAE = new Dictionary<string, decimal>();
        static readonly Dictionary<string, string> Montos = new Dictionary<string, string>
        {
            { "TELCEL", "20,30,50,100,200,500" }, { "MOVISTAR", "20,30,50,100,200" }, { "ATT", "50,100,200" }
        };
        static readonly Random Azar = new Random();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static void Main(string[] args)
        {
            string archivo = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tarjetas.txt");
            foreach (string l in File.ReadAllLines(archivo).Where(l => l.Length > 0 && l[0] != '#'))
            {
                var c = l.Split('|');
                Tarjetas[c[0]] = new Tarjeta { Pan = c[0], Tipo = c[1], Disponible = decimal.Parse(c[2], Inv), Estado = c[3], Promociones = c[4] };
            }
            var escucha = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            escucha.Start();
            Console.WriteLine("banco en 127.0.0.1:" + args[0]);
            while (true)
            {
                var cliente = escucha.AcceptTcpClient();
                new Thread(() => Atiende(cliente)) { IsBackground = true }.Start();
            }
        }

        static void Atiende(TcpClient cliente)
        {
            using (cliente)
            {
                try
                {
                    var flujo = cliente.GetStream();
                    string linea = new StreamReader(flujo, Encoding.UTF8).ReadLine() ?? "";
                    Console.WriteLine("<- " + linea);
                    var partes = linea.Split('|');
                    var d = new Dictionary<string, string>();
                    foreach (var p in partes.Skip(1))
                    {
                        int i = p.IndexOf('=');
                        if (i > 0) d[p.Substring(0, i)] = p.Substring(i + 1);
                    }
                    string respuesta;
                    lock (Candado) respuesta = Procesa(partes[0], d);
                    Console.WriteLine("-> " + respuesta);
                    byte[] b = Encoding.UTF8.GetBytes(respuesta + "\n");
                    flujo.Write(b, 0, b.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }

        static string V(Dictionary<string, string> d, string k) { string v; return d.TryGetValue(k, out v) ? v : ""; }
        static decimal Pesos(string centavos) { decimal c; return decimal.TryParse(centavos, NumberStyles.Number, Inv, out c) ? c / 100m : 0m; }
        static string Centavos(decimal pesos) { return ((long)(pesos * 100)).ToString(Inv); }
        static string Ok(params string[] pares) { return "OK" + string.Concat(pares.Select(p => "|" + p)); }
        static string Error(string codigo, string mensaje) { return "ERR|" + codigo + "|" + mensaje; }

        static string Procesa(string orden, Dictionary<string, string> d)
        {
            string terminal = V(d, "CLIENT_ID") + "/" + V(d, "POS_ID");
            switch (orden)
            {
                case "KEYS":
                    if (V(d, "CLIENT_ID") == "" || V(d, "POS_ID") == "") return Error("4010", "Terminal no registrada");
                    if (V(d, "DEFAULT_SERVICE") == "") return Error("4011", "Servicio no indicado");
                    Llaves[terminal] = string.Concat(Enumerable.Range(0, 16).Select(_ => Azar.Next(256).ToString("X2")));
                    return Ok("KEY=" + Llaves[terminal], "KSN=FFFF" + Azar.Next(100000, 999999) + "E00000");
                case "PROMOTIONS":
                {
                    Tarjeta t;
                    if (!Tarjetas.TryGetValue(V(d, "PAN"), out t)) return Error("14", "Tarjeta invalida");
                    // The points balance is not a separate account here: it is a tenth of the
                    // card's available credit, sent in centavos. For example, Disponible 2500.00
                    // gives 250.00, which is sent as POINTS_BALANCE=25000.
                    if (t.Promociones == "PUNTOS") return Ok("ACCEPT_LOYALTY_PAYMENT=1", "POINTS_BALANCE=" + Centavos(t.Disponible / 10));
                    if (t.Promociones == "MESES")
                        return Ok("ACCEPT_LOYALTY_PAYMENT=0", "MIN_AMOUNT_MONTHS=300000", "ACCEPTED_MONTHS=3,6,12",
                            "MIN_AMOUNT_DEFERRED=500000", "DEFERRED_PAYMENT_MONTHS=3");
                    return Ok();
                }
                case "AUTH":
                    // AUTH here only checks that KEYS was called at some time for this
                    // CLIENT_ID/POS_ID pair; the stored key is never used on the request. A
                    // DUKPT-keyed host instead derives a key per transaction from the base key and
                    // the KSN to read the protected card data.
                    if (!Llaves.ContainsKey(terminal)) return Error("4012", "Terminal sin llaves");
                    return Autoriza(terminal, d);
                case "TAE_AIRTIME_CATALOG":
                    return Ok(new[] { "PRODUCTS_LIST=" + string.Join(",", Montos.Keys) }.Concat(Montos.Select(m => m.Key + "_AMOUNTS=" + m.Value)).ToArray());
                case "TAE_TAE_SALE":
                {
                    string producto = V(d, "PRODUCT"), telefono = V(d, "PHONE_NUMBER");
                    decimal importe = Pesos(V(d, "AMOUNT"));
                    if (!Montos.ContainsKey(producto)) return Error("31", "Producto desconocido");
                    if (!Montos[producto].Split(',').Contains(importe.ToString("0", Inv))) return Error("32", "Monto no disponible");
                    if (telefono.Length != 10 || !telefono.All(char.IsDigit)) return Error("33", "Telefono invalido");
                    decimal saldo = Saldo(V(d, "CLIENT_ID"));
                    if (importe > saldo) return Error("34", "Saldo insuficiente");
                    SaldosTAE[V(d, "CLIENT_ID")] = saldo - importe;
                    var v = new VentaTAE { Cliente = V(d, "CLIENT_ID"), Producto = producto, Telefono = telefono, Traza = V(d, "EXTERNAL_TRACE"),
                        Importe = importe, Folio = (VentasTAE.Count + 1).ToString("D8"), Referencia = Azar.Next(100000, 999999).ToString() };
                    VentasTAE.Add(v);
                    return Ok("FOLIO=" + v.Folio, "TXN_REFERENCE=" + v.Referencia, "ACCOUNT_BALANCE=" + Centavos(saldo - importe));
                }
                case "TAE_QUERY_BALANCE":
                {
                    decimal saldo = Saldo(V(d, "CLIENT"));
                    return Ok("CLIENT_STOCKS_COUNT=1", "TOTAL_BALANCE=" + Centavos(saldo), "STOCK_ID_1=1", "STOCK_NAME_1=TIEMPO AIRE", "STOCK_BALANCE_1=" + Centavos(saldo));
                }
                case "TAE_LAST_SALE":
                case "TAE_FIND_SALE":
                {
                    var v = orden == "TAE_LAST_SALE" ? VentasTAE.LastOrDefault(x => x.Cliente == V(d, "CLIENT_ID"))
                        : VentasTAE.LastOrDefault(x => x.Cliente == V(d, "CLIENT_ID") && x.Traza == V(d, "EXTERNAL_TRACE"));
                    if (v == null) return Error("35", "Venta no encontrada");
                    return Ok("PRODUCT=" + v.Producto, "AMOUNT=" + Centavos(v.Importe), "PHONE_NUMBER=" + v.Telefono, "FOLIO=" + v.Folio,
                        "TXN_REFERENCE=" + v.Referencia, "ACCOUNT_BALANCE=" + Centavos(Saldo(v.Cliente)));
                }
            }
            return Error("12", "Transaccion invalida");
        }

        static decimal Saldo(string cliente)
        {
            decimal s;
            // Any client with no sale yet starts at a fixed 5000 pesos. An airtime host reports
            // the balance actually held for that client's account.
            return SaldosTAE.TryGetValue(cliente, out s) ? s : 5000m;
        }

        static string Autoriza(string terminal, Dictionary<string, string> d)
        {
            Tarjeta t;
            if (!Tarjetas.TryGetValue(V(d, "PAN"), out t)) return Error("14", "Tarjeta invalida");
            if (t.Estado != "ACTIVA") return Error("62", "Tarjeta restringida");
            decimal importe = Pesos(V(d, "AMOUNT")), propina = Pesos(V(d, "TIP"));
            var ahora = DateTime.Now;
            string aprobacion = Azar.Next(100000, 999999).ToString();
            string referencia = ahora.ToString("yyMMdd") + (Movimientos.Count + 1).ToString("D6");
            Movimiento original = null;
            switch (V(d, "TRANSACTION_TYPE"))
            {
                case "1":
                    if (importe <= 0) return Error("13", "Importe invalido");
                    if (importe + propina > t.Disponible) return Error("51", "Fondos insuficientes");
                    t.Disponible -= importe + propina;
                    Movimientos.Add(new Movimiento { Terminal = terminal, Pan = t.Pan, Aprobacion = aprobacion, Referencia = referencia,
                        Fecha = ahora.ToString("yyMMdd"), Hora = ahora.ToString("HHmmss"), Importe = importe, Propina = propina, Estado = "VENTA" });
                    break;
                case "5":
                    original = Movimientos.FirstOrDefault(m => m.Terminal == terminal && m.Referencia == V(d, "REFERENCE_NUMBER") && m.Pan == t.Pan);
                    if (original == null) return Error("25", "Referencia no encontrada");
                    if (original.Estado != "VENTA" || original.Devuelto > 0) return Error("94", "La venta ya fue cancelada o devuelta");
                    original.Estado = "CANCELADA";
                    t.Disponible += original.Importe + original.Propina;
                    importe = original.Importe + original.Propina;
                    break;
                case "2":
                    original = Movimientos.FirstOrDefault(m => m.Terminal == terminal && m.Aprobacion == V(d, "APPROVAL_CODE") && m.Pan == t.Pan && m.Estado == "VENTA");
                    if (original == null) return Error("25", "Autorizacion no encontrada");
                    if (importe <= 0 || importe > original.Importe + original.Propina - original.Devuelto) return Error("13", "Importe mayor al de la venta");
                    original.Devuelto += importe;
                    t.Disponible += importe;
                    break;
                case "11":
                    original = Movimientos.FirstOrDefault(m => m.Terminal == terminal && m.Referencia == V(d, "REFERENCE_NUMBER") && m.Aprobacion == V(d, "APPROVAL_CODE")
                        && m.Fecha == V(d, "ORIGINAL_TXN_DATE") && m.Hora == V(d, "ORIGINAL_TXN_TIME") && m.Pan == t.Pan && m.Estado == "VENTA");
                    if (original == null) return Error("25", "Venta original no encontrada");
                    if (original.Importe != importe) return Error("13", "El importe no es el de la venta");
                    if (propina - original.Propina > t.Disponible) return Error("51", "Fondos insuficientes");
                    t.Disponible -= propina - original.Propina;
                    original.Propina = propina;
                    break;
                default:
                    return Error("12", "Transaccion invalida");
            }
            if (original != null)
                Movimientos.Add(new Movimiento { Terminal = terminal, Pan = t.Pan, Aprobacion = aprobacion, Referencia = referencia,
                    Fecha = ahora.ToString("yyMMdd"), Hora = ahora.ToString("HHmmss"), Importe = importe, Propina = propina, Estado = "TIPO" + V(d, "TRANSACTION_TYPE") });
            return Ok("RESPONSE_CODE=00", "AUTH_MESSAGE=APROBADA", "APPROVAL_CODE=" + aprobacion, "REFERENCE_NUMBER=" + referencia,
                "TXN_DATE=" + ahora.ToString("yyMMdd"), "TXN_TIME=" + ahora.ToString("HHmmss"), "CARD_TYPE=" + t.Tipo,
                "AMOUNT=" + Centavos(importe), "TIP=" + Centavos(propina));
        }
    }
}
