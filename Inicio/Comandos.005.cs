/*
 * Runs loyalty-service operations through one helper. The helper creates the client against a
 * fixed local endpoint, runs the call, and prints its boolean result. It then prints the response
 * code, message, balance and member name the client holds afterwards. Arguments map onto each call
 * by position.
 */
using System;
using CyvaTec;

namespace Inicio
{
    // 005_CyvaTec: loyalty jobs against the loyalty service stand-in (stubs/Fidelizacion).
    public static partial class Comandos
    {
        const string UrlFidelizacion = "http://127.0.0.1:9005/LoyaltyService/LoyaltyService.svc";

        /// <summary>
        /// The four fields are read after the call returns, so they show what that call left in the
        /// client. The command returns 0 whatever the outcome.
        /// </summary>
        static int Fidelizacion(Func<Fidelizacion, bool> trabajo)
        {
            var f = new Fidelizacion { UrlEndPoint = UrlFidelizacion };
            Console.WriteLine(trabajo(f));
            Console.WriteLine("CodigoRespuesta=" + f.CodigoRespuesta);
            Console.WriteLine("Mensaje=" + f.Mensaje);
            Console.WriteLine("Saldo=" + f.Saldo);
            Console.WriteLine("NombreDelAFiliado=" + f.NombreDelAFiliado);
            return 0;
        }

        [Comando("<usuario> <contraseña> <sucursal>")]
        public static int ValidarComercio(string[] a)
        {
            return Fidelizacion(f => f.ValidarComercio(a[0], a[1], a[2]));
        }

        [Comando("<usuario> <contraseña> <sucursal> <nombre> <email>")]
        public static int AgregarAfiliado(string[] a)
        {
            return Fidelizacion(f => f.AgregarAfiliado(a[0], a[1], a[2], a[3], a[4]));
        }

        [Comando("<usuario> <contraseña> <sucursal> <email> RegaloDeAfiliacion|Abonar|Canjear <folio> <puntos>")]
        public static int AgregarTransaccion(string[] a)
        {
            // The transaction type is matched against the enum names ignoring case. It is parsed
            // before the client exists, so an unknown name throws without any call. a[6] must be
            // an integer.
            var tipo = (Fidelizacion.tipoTransacciones)Enum.Parse(typeof(Fidelizacion.tipoTransacciones), a[4], true);
            return Fidelizacion(f => f.AgregarTransaccion(a[0], a[1], a[2], a[3], tipo, a[5], int.Parse(a[6])));
        }

        [Comando("<usuario> <contraseña> <sucursal> <email>")]
        public static int ValidarAfiliado(string[] a)
        {
            return Fidelizacion(f => f.ValidarAfiliado(a[0], a[1], a[2], a[3]));
        }

        [Comando("<usuario> <contraseña> <sucursal> <email>")]
        public static int ConsultarSaldoAfiliado(string[] a)
        {
            return Fidelizacion(f => f.ConsultarSaldoAfiliado(a[0], a[1], a[2], a[3]));
        }
    }
}
