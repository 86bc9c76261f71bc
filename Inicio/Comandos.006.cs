/*
 * Console commands for the payment part, each a thin adapter over one ProsePago operation. Every
 * command passes its last argument as the host folder, and the same value also goes to the
 * operation as its path. The shared runner creates the temp folder, builds a ProsePago with its
 * action and result addresses, and runs the operation. It then prints the object's public fields
 * as name=value lines. An environment variable can replace the result address; the action address
 * is fixed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using FenmeTor;

namespace Inicio
{
    // 006_FenmeTor: web-terminal payments against the payment gateway stand-in (stubs/PasarelaWeb, 127.0.0.1:9006); each
    // movement goes to the payments-record service (stubs/ServicioMP) through the host-mapping proxy. Needs a display
    // (the part shows its frmProceso while it posts). <ruta> is the host's folder; the log goes to <ruta>/temp.
    public static partial class Comandos
    {
        /// <summary>
        /// Returns 0 whenever the operation returns. Any exception from trabajo, including a bad
        /// importe, propagates instead.
        /// </summary>
        static int ProsePago(string ruta, Action<ProsePago> trabajo)
        {
            Directory.CreateDirectory(Path.Combine(ruta, "temp"));
            var p = new ProsePago { urlAccion = "http://127.0.0.1:9006/v2/nuevaventa.ashx",
                urlRespuesta = Environment.GetEnvironmentVariable("INICIO_URL_RESULTADO") ?? "http://127.0.0.1:9006/v2/resultado.ashx" };
            trabajo(p);
            // GetFields lists only public fields. Every instance field is printed, but of the
            // static ones only mensa. A null value prints as nothing after "=".
            foreach (var c in typeof(ProsePago).GetFields())
                if (!c.IsStatic || c.Name == "mensa")
                    Console.WriteLine(c.Name + "=" + c.GetValue(p));
            return 0;
        }

        /// <summary>
        /// The invariant culture makes "1234.50" parse the same on any machine; "1,234.50" or empty
        /// text throws FormatException.
        /// </summary>
        static double Importe(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

        [Comando("<terminal> <importe> <referencia> <nombre> <concepto> <correo> <claveOperacion> <ruta>")]
        public static int VentaNormal(string[] a)
        {
            return ProsePago(a[7], p => p.VentaNormal(a[0], Importe(a[1]), a[2], a[3], a[4], a[5], a[6], a[7]));
        }

        [Comando("<terminal> <importe> <referencia> <nombre> <concepto> <correo> <parcializacion> <diferimiento> <claveOperacion> <ruta>")]
        public static int VentaPromocion(string[] a)
        {
            return ProsePago(a[9], p => p.VentaPromocion(a[0], Importe(a[1]), a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9]));
        }

        [Comando("<terminal> <importe> <referencia> <folio> <claveOperacion> <ruta>")]
        public static int Cancelacion(string[] a)
        {
            return ProsePago(a[5], p => p.Cancelacion(a[0], Importe(a[1]), a[2], a[3], a[4], a[5]));
        }

        [Comando("<terminal> <importe> <referencia> <folio> <claveOperacion> <ruta>")]
        public static int Devolucion(string[] a)
        {
            return ProsePago(a[5], p => p.Devolucion(a[0], Importe(a[1]), a[2], a[3], a[4], a[5]));
        }

        [Comando("<terminal> <folio> <claveOperacion> <ruta>")]
        public static int Reimpresion(string[] a)
        {
            return ProsePago(a[3], p => p.Reimpresion(a[0], a[1], a[2], a[3]));
        }

        [Comando("<idSolicitud> <claveOperacion> <ruta>: the result of an earlier request, recorded with GuardaMov")]
        public static int Lectura(string[] a)
        {
            return ProsePago(a[2], p =>
            {
                // lectura asks at the result address that the POS's earlier call left (each call takes it from urlRespuesta).
                typeof(ProsePago).GetField("URLR", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, p.urlRespuesta);
                Console.WriteLine(p.lectura(a[0], a[1], a[2]));
            });
        }

        [Comando("<terminal> <fecha yyyy-MM-dd> <ruta>")]
        public static int Corte(string[] a)
        {
            // The date is handed over as typed text; nothing here checks its format.
            return ProsePago(a[2], p => p.Corte(a[0], a[1], a[2]));
        }
    }
}
