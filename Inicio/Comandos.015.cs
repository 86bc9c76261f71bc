/*
 * Each command parses its text arguments into the types the Costos methods take, forwards them,
 * and then prints either the computed value or a fixed confirmation. Numbers and dates are parsed
 * with the invariant culture, so a decimal is read and written with a period whatever the
 * machine's locale. A malformed argument throws from its parse before Costos is called.
 */
using System;
using System.Globalization;
using PS_Costos;

namespace Inicio
{
    // 015_PSCostos: exits costed against entry layers, average and unit costs. <manejador>: 1 SQL Server,
    // else MySQL through ODBC (0).
    public static partial class Comandos
    {
        [Comando("<conexión> <manejador> <almacén> <folio de salida> <artículo>")]
        public static int CosteoSalidaPromedio(string[] a)
        {
            // Starts at zero and is filled through the ref parameter; the printed value is
            // whatever CosteoSalidaPromedio leaves in it.
            decimal cCostoPEPS = 0;
            Costos.CosteoSalidaPromedio(a[0], byte.Parse(a[1]), a[2], a[3], a[4], ref cCostoPEPS);
            Console.WriteLine(cCostoPEPS.ToString(CultureInfo.InvariantCulture));
            return 0;
        }

        [Comando("<conexión> <manejador> <artículo> <almacén> <caduca: true|false>")]
        public static int AplicarSalidas(string[] a)
        {
            Costos.AplicarSalidas(a[0], byte.Parse(a[1]), a[2], a[3], bool.Parse(a[4]));
            Console.WriteLine("Salidas aplicadas.");
            return 0;
        }

        [Comando("<conexión> <manejador> <artículo> <fecha aaaa-mm-dd>")]
        public static int CalcularCostoPromedio(string[] a)
        {
            // The date must match yyyy-MM-dd exactly, with a four-digit year and two-digit month
            // and day; a month or day written without its leading zero throws FormatException.
            Costos.CalcularCostoPromedio(a[0], byte.Parse(a[1]), a[2], DateTime.ParseExact(a[3], "yyyy-MM-dd", CultureInfo.InvariantCulture));
            Console.WriteLine("Costo promedio calculado.");
            return 0;
        }

        [Comando("<conexión> <manejador> <artículo> <unidad modificada> <costo>")]
        public static int ActualizarCostosOtrasUnidades(string[] a)
        {
            Costos.ActualizarCostosOtrasUnidades(a[0], byte.Parse(a[1]), a[2], a[3], decimal.Parse(a[4], CultureInfo.InvariantCulture));
            Console.WriteLine("Costos actualizados.");
            return 0;
        }
    }
}
