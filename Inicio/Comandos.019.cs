/*
 * Every command sets the process-wide Globales connection string and database kind from its first
 * two arguments. It then builds a clsBaseDatos that works against those settings and runs the
 * third argument through one of its query or execute methods.
 */
using System;
using System.Data;
using PS_FacturarServicios.BaseDatos;
using PS_VariablesGlobales;

namespace Inicio
{
    // 019_PSFacturarServiciosBaseDatos: the services-invoicing database layer. <manejador>: 1 SQL Server,
    // else MySQL through ODBC (0).
    public static partial class Comandos
    {
        static clsBaseDatos BaseServicios(string[] a)
        {
            // These Globales fields are static, so they are set before clsBaseDatos is created and
            // stay set for the rest of the process; a non-numeric kind throws in byte.Parse.
            Globales.sCadenaDeConexionBD = a[0];
            Globales.bytManejadorBD = byte.Parse(a[1]);
            return new clsBaseDatos();
        }

        [Comando("<conexión> <manejador> <sentencia>")]
        public static int ServiciosDtBusca(string[] a)
        {
            foreach (DataRow r in BaseServicios(a).dtBusca(a[2]).Rows)
                Console.WriteLine(string.Join("|", r.ItemArray));
            return 0;
        }

        [Comando("<conexión> <manejador> <sentencia>")]
        public static int ServiciosSBusca(string[] a)
        {
            Console.WriteLine(BaseServicios(a).sBusca(a[2]));
            return 0;
        }

        [Comando("<conexión> <manejador> <sentencia>")]
        public static int ServiciosEjecuta(string[] a)
        {
            BaseServicios(a).Ejecuta(a[2]);
            Console.WriteLine("Sentencia ejecutada.");
            return 0;
        }

        [Comando("<conexión> <manejador> <sentencia> <articulos|clientes>")]
        public static int ServiciosCuadroBusca(string[] a)
        {
            // Enum.Parse here is case-sensitive, so the name must be spelled exactly as a
            // TablaBusqueda member. A numeric string is also accepted, as the member with that
            // value.
            var tabla = (clsBaseDatos.TablaBusqueda)Enum.Parse(typeof(clsBaseDatos.TablaBusqueda), a[3]);
            Console.WriteLine(BaseServicios(a).sCuadroBusca(a[2], tabla));
            return 0;
        }
    }
}
