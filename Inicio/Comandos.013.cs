/*
 * Exposes the pin pad's operations as commands. Each command creates a new pad object, sets the
 * port where the call needs it, and runs one method. It prints the boolean result and then every
 * public field of the object, so whatever the call stored in those fields is shown. Arguments map
 * by position, and the sale amount is the only one parsed.
 */
using System;
using TelreZa;

namespace Inicio
{
    // 013_TelreZa: the bank pin pad's jobs (keys, sale, cancellation, reprint, sample slip), its dialogs and
    // the validity check.
    public static partial class Comandos
    {
        /// <summary>
        /// GetFields lists public fields only, so public properties are not printed. The command
        /// returns 0 either way, so its exit code does not carry the result.
        /// </summary>
        static int Imprime013(BanortePinPad p, bool resultado)
        {
            Console.WriteLine("Resultado: " + resultado);
            foreach (var f in typeof(BanortePinPad).GetFields())
                Console.WriteLine(f.Name + ": " + f.GetValue(p));
            return 0;
        }

        [Comando("")]
        public static int TelreZaValidaSerie(string[] a)
        {
            var p = new BanortePinPad();
            return Imprime013(p, p.ValidaSerie());
        }

        [Comando("")]
        public static int TelreZaDatosTerminal(string[] a)
        {
            var p = new BanortePinPad();
            return Imprime013(p, p.DatosTerminal());
        }

        [Comando("<puerto> <afiliacion> <usuario> <contraseña>")]
        public static int TelreZaIniciaLlave(string[] a)
        {
            var p = new BanortePinPad();
            return Imprime013(p, p.IniciaLlave(a[0], a[1], a[2], a[3]));
        }

        [Comando("<puerto> <terminal> <importe> <referencia> <usuario> <contraseña> <afiliacion> <impresora> <conexion>")]
        public static int TelreZaVenta(string[] a)
        {
            // The port is set in the puerto field before the call. IniciaLlave instead takes the
            // port as an argument.
            var p = new BanortePinPad { puerto = a[0] };
            // The amount is parsed with the invariant culture, so "150.50" means one hundred fifty
            // and fifty hundredths whatever the machine's regional settings.
            return Imprime013(p, p.Venta(a[1], double.Parse(a[2], System.Globalization.CultureInfo.InvariantCulture), a[3], a[4], a[5], a[6], a[7], a[8]));
        }

        [Comando("<puerto> <terminal> <referencia> <usuario> <contraseña> <afiliacion> <impresora> <conexion>")]
        public static int TelreZaCancelacion(string[] a)
        {
            var p = new BanortePinPad { puerto = a[0] };
            return Imprime013(p, p.Cancelacion(a[1], a[2], a[3], a[4], a[5], a[6], a[7]));
        }

        [Comando("<puerto> <terminal> <referencia> <usuario> <contraseña> <afiliacion> <impresora> <conexion>")]
        public static int TelreZaReimpresion(string[] a)
        {
            var p = new BanortePinPad { puerto = a[0] };
            return Imprime013(p, p.Reimpresion(a[1], a[2], a[3], a[4], a[5], a[6], a[7]));
        }

        [Comando("<impresora> <conexion>")]
        public static int TelreZaEjemplo(string[] a)
        {
            // The sample slip goes to the given printer. There is no result, so only the printer
            // name is echoed.
            new BanortePinPad().ejemplo(a[0], a[1]);
            Console.WriteLine("Impreso en " + a[0]);
            return 0;
        }

        [Comando("<usuario>")]
        public static int TelreZaValidaVigencia(string[] a)
        {
            var p = new BanortePinPad();
            return Imprime013(p, p.ValidaVigencia(a[0]));
        }
    }
}
