using System;
using SydaRo;

namespace Inicio
{
    // 014_SydaRo: a supplier's CFDI XML to the import text file <app folder>/temp/CFDIP-<UUID>.txt.
    public static partial class Comandos
    {
        [Comando("<conexión (DSN=...)> <carpeta de la aplicación> <archivo XML>")]
        public static int CreaArchivoTxt(string[] a)
        {
            var f = new funciones();
            Console.WriteLine(f.CreaArchivoTxt(a[0], a[1], a[2]));
            Console.WriteLine(f.mensaje);
            Console.WriteLine(f.nombreArchivo);
            return 0;
        }
    }
}
