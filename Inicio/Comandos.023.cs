/*
 * Each command builds a JalneZo from the company data split out of the first argument, plus the
 * database type and connection. It runs one operation and then prints every public field by
 * reflection. ZenviTiaIniciaCredenciales chains a sale with a terminal session and waits for the
 * key-exchange receipt before disconnecting.
 */
using System;
using System.Reflection;
using System.Threading;
using Evtedor;
using ZenviTia;

namespace Inicio
{
    // 023_ZenviTia: card sale and refund on the pad through 010 (its dialog needs a display: run under
    // xvfb-run), both slips printed, the movement recorded in the payments-record service.
    public static partial class Comandos
    {
        const string Empresa023 = "<empresa: nombre;calle;numero;cp;colonia;ciudad;estado> <tipo BD 3|4> <conexion>";

        static ZenviTia.JalneZo JalneZo023(string[] a)
        {
            // Exactly seven semicolon-separated parts are expected; fewer throws
            // IndexOutOfRangeException, and extra parts are ignored.
            var e = a[0].Split(';');
            var j = new ZenviTia.JalneZo();
            j.AsignarDatosDeEmpresa(e[0], e[1], e[2], e[3], e[4], e[5], e[6], int.Parse(a[1]), a[2]);
            return j;
        }

        static int Imprime023(ZenviTia.JalneZo j)
        {
            // GetFields without flags lists only public fields, both instance and static, so
            // private state isn't printed.
            foreach (var f in typeof(ZenviTia.JalneZo).GetFields())
                Console.WriteLine(f.Name + ": " + f.GetValue(j));
            return 0;
        }

        [Comando(Empresa023 + " <monto> <referencia PS> <impresora> <host> <tienda> <token> <ercId>")]
        public static int ZenviTiaVenta(string[] a)
        {
            var j = JalneZo023(a);
            j.Venta(a[3], a[4], a[5], a[6], a[7], a[8], a[9]);
            return Imprime023(j);
        }

        [Comando(Empresa023 + " <monto> <referencia PS> <impresora> <host> <tienda> <token> <ercId> <transaccion de la venta>")]
        public static int ZenviTiaCancelacion(string[] a)
        {
            var j = JalneZo023(a);
            j.cancelacion(a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10]);
            return Imprime023(j);
        }

        [Comando(Empresa023 + " <monto> <referencia PS> <impresora> <host> <tienda> <token> <ercId> <puerto>: a sale, then Inicia, Conectar, IniciaCredenciales, Desconectar")]
        public static int ZenviTiaIniciaCredenciales(string[] a)
        {
            var j = JalneZo023(a);
            j.Venta(a[3], a[4], a[5], a[6], a[7], a[8], a[9]);
            Console.WriteLine("Venta: " + j.Estatus + " " + j.NumeroTransaccion);
            j.Inicia();
            j.Conectar(a[10]);
            // The private static terminal field is read after Conectar, so the handler below is
            // attached before IniciaCredenciales starts the exchange.
            var terminal = (Terminal)typeof(ZenviTia.JalneZo).GetField("terminal", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var listo = new ManualResetEvent(false);
            // Subscribed before IniciaCredenciales so the receipt can't arrive unobserved; Set
            // releases the wait below.
            terminal.ReceiptReady += r => { Console.WriteLine("KeyExchange: " + r.ErrorCode + " " + r.ResponseCode + " " + r.Message); listo.Set(); };
            j.IniciaCredenciales();
            // Waits at most 60000 ms, one minute. On timeout the command goes on to disconnect
            // without printing a receipt line.
            listo.WaitOne(60000);
            Thread.Sleep(500);
            j.Desconectar();
            return 0;
        }
    }
}
