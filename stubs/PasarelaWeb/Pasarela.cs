// Stand-in for the web payment gateway that 006_FenmeTor's ProsePago posts to (form posts over HTTP, UTF-8 text
// replies). Each terminal of terminales.txt (terminal|operation key|card presented at the terminal|credit available|
// card description) stands for a card terminal with a customer's card in it.
//   v2/nuevaventa.ashx   a new request (TipoPlan 00 sale, 03 promotional sale, 16 cancel, 17 refund, 20 reprint,
//                        21 cut); the reply is the request id. The key hash (SHA-1 of the fields and the terminal's
//                        key) is checked, sale references are unique per terminal, folios are assigned, a sale beyond
//                        the card's available credit is declined, cancel and refund need an approved sale's folio and
//                        stay within what remains of it, reprint returns the stored record, cut lists the day's records.
//   v2/resultado.ashx    the result of a request: "901" while the terminal works (a short delay), "900" for a wrong
//                        key hash or an unknown request, else <PVresultados> with one <PVresultado> per record.
//   v2/verificarids.ashx the id of an earlier request, by terminal, reference and plan.
// Records are kept in memory. Usage: PasarelaWeb.exe http://127.0.0.1:9006/
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace PasarelaWeb
{
    class Terminal { public string Numero, Clave, Tarjeta, Descripcion; public decimal Disponible; }

    class Registro
    {
        public int Folio;
        public string Terminal, Status, Referencia, Plan, Nombre = "", Correo = "", Concepto = "", Causa = "", Parcializacion = "", Diferimiento = "", Aprobacion = "", Comentario;
        public decimal Importe, Restante;
        public DateTime Fecha;
        public bool Completo;
    }

    class Solicitud { public string Id, Terminal, Referencia, Plan; public DateTime Lista; public string Resultado; }

    static class Pasarela
    {
        static readonly Dictionary<string, Terminal> terminales = new Dictionary<string, Terminal>();
        static readonly List<Registro> registros = new List<Registro>();
        static readonly List<Solicitud> solicitudes = new List<Solicitud>();
        static int folio = 1000;
        static long id = DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond * 100; // request ids stay unique across restarts
        static readonly Random azar = new Random();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static void Main(string[] args)
        {
            foreach (var l in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "terminales.txt")).Where(l => l.Trim() != "" && !l.StartsWith("#")))
            {
                var c = l.Split('|');
                terminales[c[0]] = new Terminal { Numero = c[0], Clave = c[1], Tarjeta = c[2], Disponible = decimal.Parse(c[3], Inv), Descripcion = c[4] };
            }
            var http = new HttpListener();
            http.Prefixes.Add(args[0]);
            http.Start();
            Console.WriteLine("Pasarela web en " + args[0]);
            while (true)
            {
                var ctx = http.GetContext();
                string respuesta;
                try
                {
                    NameValueCollection f;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) f = HttpUtility.ParseQueryString(r.ReadToEnd());
                    lock (registros)
                    {
                        var ruta = ctx.Request.Url.AbsolutePath.ToLowerInvariant();
                        respuesta = ruta.EndsWith("/nuevaventa.ashx") ? NuevaVenta(f) : ruta.EndsWith("/resultado.ashx") ? Resultado(f)
                            : ruta.EndsWith("/verificarids.ashx") ? VerificarIds(f) : null;
                    }
                    ctx.Response.StatusCode = respuesta == null ? 404 : 200;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    respuesta = "";
                    ctx.Response.StatusCode = 500;
                }
                var b = Encoding.UTF8.GetBytes(respuesta ?? "");
                ctx.Response.ContentType = "text/plain; charset=utf-8";
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
            }
        }

        static string Sha1(string s)
        {
            using (var sha = SHA1.Create())
                return string.Concat(sha.ComputeHash(Encoding.ASCII.GetBytes(s)).Select(x => x.ToString("x2")));
        }

        static string NuevaVenta(NameValueCollection f)
        {
            string t = f["Terminal"] ?? "", plan = f["TipoPlan"] ?? "", imp = f["Importe"] ?? "", refe = f["Referencia"] ?? "", fol = f["Folio"] ?? "";
            var s = new Solicitud { Id = (id++).ToString(), Terminal = t, Referencia = refe, Plan = plan, Lista = DateTime.Now.AddSeconds(1.5) };
            solicitudes.Add(s);
            Terminal term;
            string campos = null;
            switch (plan)
            {
                case "00": campos = "00" + t + imp + f["Nombre"] + f["Concepto"] + refe + f["Correo"]; break;
                case "03": campos = "03" + t + imp + f["Nombre"] + f["Concepto"] + refe + f["Correo"] + f["Parcializacion"] + f["Diferimiento"]; break;
                case "16": case "17": campos = plan + t + imp + refe + fol; break;
                case "20": campos = "20" + t + fol; break;
                case "21": break;
                default: s.Resultado = "900"; return s.Id;
            }
            if (!terminales.TryGetValue(t, out term) || (campos != null && f["Cadenaencriptada"] != Sha1(campos + term.Clave)))
            {
                s.Resultado = "900";
                return s.Id;
            }
            s.Resultado = Procesa(term, plan, f);
            return s.Id;
        }

        // What the terminal does with the request: the XML of the records it gives back.
        static string Procesa(Terminal term, string plan, NameValueCollection f)
        {
            string refe = f["Referencia"] ?? "";
            decimal importe;
            decimal.TryParse(f["Importe"], NumberStyles.Number, Inv, out importe);
            Registro original = null;
            if (plan == "16" || plan == "17" || plan == "20")
            {
                int n;
                original = int.TryParse(f["Folio"], out n) ? registros.FirstOrDefault(r => r.Folio == n && r.Terminal == term.Numero) : null;
                if (original == null) return Xml(Falla(term, plan, refe, importe, "Folio no encontrado"));
                if (plan == "20") return Xml(original);
            }
            if (plan == "21")
            {
                DateTime dia;
                if (!DateTime.TryParseExact(f["Fecha"] ?? "", new[] { "yyyy-MM-dd", "yyyyMMdd", "dd/MM/yyyy", "dd-MM-yyyy" }, Inv, DateTimeStyles.None, out dia))
                    return Xml(Falla(term, plan, refe, 0, "Fecha no valida"));
                var delDia = registros.Where(r => r.Terminal == term.Numero && r.Completo && r.Fecha.Date == dia.Date).ToArray();
                return delDia.Length == 0 ? Xml(Falla(term, plan, refe, 0, "Sin movimientos")) : Xml(delDia);
            }
            if (importe <= 0) return Xml(Falla(term, plan, refe, importe, "Importe no valido"));
            if (plan == "00" || plan == "03")
            {
                if (registros.Any(r => r.Terminal == term.Numero && (r.Plan == "00" || r.Plan == "01") && r.Referencia == refe))
                    return Xml(Falla(term, plan, refe, importe, "Referencia duplicada"));
                var r = Nuevo(term, plan == "00" ? "00" : "01", refe, importe, f);
                r.Parcializacion = f["Parcializacion"] ?? ""; r.Diferimiento = f["Diferimiento"] ?? "";
                if (importe > term.Disponible) { r.Status = "5"; r.Causa = "Fondos insuficientes"; r.Aprobacion = ""; r.Restante = 0; }
                else term.Disponible -= importe;
                return Xml(r);
            }
            // 16 cancel, 17 refund: against an approved sale, within what remains of it.
            if (original.Status != "2") return Xml(Falla(term, plan, refe, importe, "El folio no es una venta aprobada"));
            if (importe > original.Restante) return Xml(Falla(term, plan, refe, importe, "Importe mayor al disponible del folio"));
            original.Restante -= importe;
            term.Disponible += importe;
            var m = Nuevo(term, plan == "16" ? "02" : "05", refe, importe, f);
            m.Status = plan == "16" ? "3" : "4";
            return Xml(m);
        }

        static Registro Nuevo(Terminal term, string plan, string refe, decimal importe, NameValueCollection f)
        {
            var r = new Registro
            {
                Folio = ++folio, Terminal = term.Numero, Status = "2", Referencia = refe, Plan = plan, Importe = importe, Restante = importe,
                Fecha = DateTime.Now, Completo = true, Nombre = f["Nombre"] ?? "", Correo = f["Correo"] ?? "", Concepto = f["Concepto"] ?? "",
                Aprobacion = azar.Next(100000, 1000000).ToString()
            };
            registros.Add(r);
            return r;
        }

        static Registro Falla(Terminal term, string plan, string refe, decimal importe, string comentario)
        {
            return new Registro { Folio = 0, Terminal = term.Numero, Status = "5", Referencia = refe, Plan = plan, Importe = importe, Fecha = DateTime.Now, Comentario = comentario };
        }

        static string Xml(params Registro[] rs)
        {
            return new XElement("PVresultados", rs.Select(r =>
            {
                var e = new XElement("PVresultado", new XElement("folio", r.Folio), new XElement("terminal", r.Terminal), new XElement("status", r.Status),
                    new XElement("referencia", r.Referencia), new XElement("importe", r.Importe.ToString("F2", Inv)), new XElement("fecha", r.Fecha.ToString("yyyy-MM-ddTHH:mm:ss.fff")));
                if (!r.Completo)
                    e.Add(new XElement("statusComentario", r.Comentario), new XElement("tipoPlan", r.Plan));
                else
                {
                    var t = terminales[r.Terminal];
                    e.Add(new XElement("tarjeta", new string('*', t.Tarjeta.Length - 4) + t.Tarjeta.Substring(t.Tarjeta.Length - 4)), new XElement("nombre", r.Nombre),
                        new XElement("correo", r.Correo), new XElement("concepto", r.Concepto), new XElement("causaDenegada", r.Causa), new XElement("parcializacion", r.Parcializacion),
                        new XElement("corte", "0"), new XElement("Aprobacion", r.Aprobacion), new XElement("tipoPlan", r.Plan), new XElement("diferimiento", r.Diferimiento),
                        new XElement("descripcion", t.Descripcion));
                }
                return e;
            })).ToString(SaveOptions.DisableFormatting);
        }

        static string Resultado(NameValueCollection f)
        {
            var s = solicitudes.FirstOrDefault(x => x.Id == f["Idsolicitud"]);
            Terminal term;
            // A cut is asked for without the terminal's key, and its result is asked for with the id alone.
            if (s == null || !terminales.TryGetValue(s.Terminal, out term) || f["cadenaEncriptada"] != Sha1(s.Id + (s.Plan == "21" ? "" : term.Clave))) return "900";
            return DateTime.Now < s.Lista ? "901" : s.Resultado;
        }

        static string VerificarIds(NameValueCollection f)
        {
            Terminal term;
            string t = f["Terminal"] ?? "", refe = f["Referencia"] ?? "", plan = f["TipoPlan"] ?? "";
            if (!terminales.TryGetValue(t, out term) || f["Cadenaencriptada"] != Sha1(t + refe + plan + term.Clave)) return "";
            var s = solicitudes.LastOrDefault(x => x.Terminal == t && x.Referencia == refe && x.Plan == plan);
            return s == null ? "" : s.Id;
        }
    }
}
