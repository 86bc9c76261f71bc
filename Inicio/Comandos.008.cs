/*
 * Runs the FuncionesSmart card-payment, pin-pad set-up and airtime operations as console commands.
 * Each payment command builds the object in Smart from a[0] and a[1], then makes one call with its
 * own values from a[4] on, the logs folder derived from a[2], the company name and the printer in
 * a[3]. Resultado008 then prints the fields that call set. The set-up and airtime commands load no
 * company data; they set the object's paths or pass the folder to the call. Every command returns
 * 0 whatever status it prints.
 */
using System;
using System.IO;
using System.Reflection;
using NorviDor;

namespace Inicio
{
    // 008_NorviDor: pin-pad card payments (FuncionesSmart). <empresa> is "name|street|number|zip|district|city|state",
    // <conexion> an ODBC connection string (e.g. DSN=NorviDor), <ajustes> the folder holding PN4002.properties (logs go
    // to its Logs/ folder), <impresora> a printer queue.
    public static partial class Comandos
    {
        /// <summary>
        /// The four leading arguments of every payment command, read as a[0] to a[3]; each
        /// command's own values start at a[4].
        /// </summary>
        const string Caja008 = "<empresa> <conexion> <ajustes> <impresora>";

        /// <summary>
        /// a[0] needs at least seven parts separated by '|': "A|B|C|D|E|F|G" gives e[0] = "A"
        /// through e[6] = "G". Parts past the seventh are dropped, and fewer make e[6] throw
        /// IndexOutOfRangeException.
        /// </summary>
        static FuncionesSmart Smart(string[] a)
        {
            var f = new FuncionesSmart();
            var e = a[0].Split('|');
            f.AsignarDatosDeEmpresa(e[0], e[1], e[2], e[3], e[4], e[5], e[6], 4, a[1]);
            return f;
        }

        /// <summary>
        /// The result always ends in a separator: on Unix, "/opt/caja" and "/opt/caja/" both give
        /// "/opt/caja/Logs/".
        /// </summary>
        static string Logs008(string ajustes) => Path.Combine(ajustes, "Logs") + Path.DirectorySeparatorChar;

        /// <summary>
        /// Returns 0 whatever estatus holds, so the outcome of the call shows only in the printed
        /// lines.
        /// </summary>
        static int Resultado008(FuncionesSmart f)
        {
            Console.WriteLine(f.estatus);
            Console.WriteLine(f.mensaje);
            Console.WriteLine("estatusGuarda: " + f.estatusGuarda);
            Console.WriteLine("tarjeta: " + f.tipoTarjeta + " " + f.numeroTarjeta + " entrada " + f.tipoEntrada);
            Console.WriteLine("autorizacion: " + f.codigoAutorizacion);
            Console.WriteLine("referencia: " + f.codigoReferencia);
            Console.WriteLine("fecha: " + f.Fecha);
            Console.WriteLine("tipo: " + f.TipoTransaccion);
            return 0;
        }

        [Comando(Caja008 + " <monto>")]
        public static int SmartVenta(string[] a)
        {
            var f = Smart(a);
            // double.Parse reads the amount with the current culture's decimal separator. a[2]
            // goes twice, once turned into the logs folder and once as the settings folder.
            f.venta(double.Parse(a[4]), Logs008(a[2]), a[2], a[0].Split('|')[0], a[3]);
            return Resultado008(f);
        }

        [Comando(Caja008 + " <monto> <propina>")]
        public static int SmartVentaPropina(string[] a)
        {
            var f = Smart(a);
            f.ventaPropina(double.Parse(a[4]), double.Parse(a[5]), Logs008(a[2]), a[2], a[0].Split('|')[0], a[3]);
            return Resultado008(f);
        }

        [Comando(Caja008 + " <monto>")]
        public static int SmartVentaConPromociones(string[] a)
        {
            var f = Smart(a);
            f.ventaConPromociones(double.Parse(a[4]), Logs008(a[2]), a[2], a[0].Split('|')[0], a[3]);
            return Resultado008(f);
        }

        [Comando(Caja008 + " <monto original> <propina> <autorizacion> <referencia> <fecha yyMMdd> <hora HHmmss>")]
        public static int SmartAjustePropina(string[] a)
        {
            var f = Smart(a);
            // Unlike the other payment calls, the folders and company name come first and the
            // printer last. Authorization, reference, date and time are passed as text, unchecked
            // against their yyMMdd and HHmmss forms.
            f.ajustePropina(Logs008(a[2]), a[2], a[0].Split('|')[0], double.Parse(a[4]), double.Parse(a[5]), a[6], a[7], a[8], a[9], a[3]);
            return Resultado008(f);
        }

        [Comando(Caja008 + " <referencia> <importe>")]
        public static int SmartCancelacion(string[] a)
        {
            var f = Smart(a);
            // Reference and amount both go as unparsed text, and the amount a[5] comes after the
            // printer.
            f.cancelacion(a[4], Logs008(a[2]), a[2], a[0].Split('|')[0], a[3], a[5]);
            return Resultado008(f);
        }

        [Comando(Caja008 + " <monto> <autorizacion>")]
        public static int SmartDevolucion(string[] a)
        {
            var f = Smart(a);
            f.devolucion(double.Parse(a[4]), a[5], Logs008(a[2]), a[2], a[0].Split('|')[0], a[3]);
            return Resultado008(f);
        }

        [Comando("<ajustes>")]
        public static int SmartEncuentraPinPal(string[] a)
        {
            // No company data or paths are set here: the settings folder is the call's argument,
            // and its return value and mensajeInt are printed instead of estatus.
            var f = new FuncionesSmart();
            Console.WriteLine(f.encuentraPinPal(a[0]));
            Console.WriteLine(f.mensajeInt);
            return 0;
        }

        [Comando("<ajustes>")]
        public static int SmartIniciaLlaves(string[] a)
        {
            // iniciaLlaves takes no arguments, so both paths must be set in the initializer before
            // it runs.
            var f = new FuncionesSmart { SETTINGS_PATH = a[0], LOGS_PATH = Logs008(a[0]) };
            f.iniciaLlaves();
            Console.WriteLine(f.estatus);
            Console.WriteLine(f.mensaje);
            return 0;
        }

        [Comando("<ajustes> <pos id> <cliente id>")]
        public static int SmartCambioDatos(string[] a)
        {
            var f = new FuncionesSmart();
            f.cambioDatos(a[1], a[2], a[0]);
            Console.WriteLine(f.estatus);
            Console.WriteLine(f.mensaje);
            return 0;
        }

        // The airtime (TAE) calls: what they read stays in their own variables; their result is estatus and mensaje.
        static int TAE008(string ajustes, Action<FuncionesSmart> trabajo)
        {
            var f = new FuncionesSmart { SETTINGS_PATH = ajustes, LOGS_PATH = Logs008(ajustes) };
            trabajo(f);
            Console.WriteLine(f.estatus);
            Console.WriteLine(f.mensaje);
            return 0;
        }

        [Comando("<ajustes>")]
        public static int SmartCatalogoDescargaTAE(string[] a) => TAE008(a[0], f => f.catalogoDescargaTAE());

        [Comando("<ajustes> <carrier>")]
        public static int SmartCargaMontosTAE(string[] a) => TAE008(a[0], f => f.cargaMontosTAE(a[1]));

        [Comando("<ajustes> <carrier> <monto en pesos> <telefono> <referencia>")]
        public static int SmartVentaTAE(string[] a) => TAE008(a[0], f => f.ventaTAE(a[1], a[2], a[3], a[4]));

        [Comando("<ajustes> <id cliente>")]
        public static int SmartSaldoTAE(string[] a) => TAE008(a[0], f => f.saldoTAE(a[1]));

        [Comando("<ajustes>")]
        public static int SmartUltimaVentaTAE(string[] a) => TAE008(a[0], f => f.ultimaVentaTAE());

        [Comando("<ajustes> <referencia de la venta>")]
        public static int SmartConsultaVentaTAE(string[] a) => TAE008(a[0], f => f.consultaVentaTAE(a[1]));

        [Comando("<ajustes>")]
        public static int SmartDatos(string[] a)
        {
            var f = new FuncionesSmart();
            // The two fields printed next are found by name through reflection. If either name
            // matches no non-public instance field, GetField returns null and GetValue throws
            // NullReferenceException.
            f.datos(a[0]);
            // datos() keeps what it read in private fields for the payments-record calls.
            foreach (var campo in new[] { "NUM_TERMINAL", "ID_CLIENTE" })
                Console.WriteLine(campo + ": " + typeof(FuncionesSmart).GetField(campo, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            Console.WriteLine(f.mensajeInt);
            return 0;
        }
    }
}
