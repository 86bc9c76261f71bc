/*
 * Both commands create a fresh DescargaFtp, pass the arguments in order, and print the call's
 * return value followed by MensajeDevuelto, which is read only after the call has finished.
 */
using System;
using PS_DescargarFtp;

namespace Inicio
{
    // 016_PSDescargarFtp: FTP download.
    public static partial class Comandos
    {
        [Comando("<carpeta local> <host[:puerto]> <carpeta remota> <usuario> <contraseña> <archivo>")]
        public static int DescargarDesdeFtp(string[] a)
        {
            var ftp = new DescargaFtp();
            Console.WriteLine(ftp.DescargarDesdeFtp(a[0], a[1], a[2], a[3], a[4], a[5]));
            Console.WriteLine(ftp.MensajeDevuelto);
            return 0;
        }

        [Comando("<carpeta local> <host[:puerto]> <carpeta remota> <usuario> <contraseña> <archivo> [nombre a guardar]")]
        public static int DescargarDesdeFtpAlArchivo(string[] a)
        {
            var ftp = new DescargaFtp();
            // The seventh argument is optional; when it is absent an empty string is passed as the
            // name to save under.
            Console.WriteLine(ftp.DescargarDesdeFtpAlArchivo(a[0], a[1], a[2], a[3], a[4], a[5], a.Length > 6 ? a[6] : ""));
            Console.WriteLine(ftp.MensajeDevuelto);
            return 0;
        }
    }
}
