/*
 * Calls one web-service operation of TXRetail31, chosen by name, either synchronously or through
 * its Async method and Completed event. Every public property of the result is printed. The
 * arguments after the operation name are name=value pairs matched to the method's parameters by
 * name. A parameter that is not given gets an empty string if it is a string and null otherwise. A
 * name the method does not have stops the command with an ArgumentException.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using LanteTix.merchantware;

namespace Inicio
{
    // 004_LanteTixmerchantware: one card operation of TXRetail31 against the card gateway stand-in (stubs/PasarelaTarjetas,
    // the URL of LanteTix.Properties.Settings). Parameters are given by name (strName=... strPAN=...); the rest go empty.
    public static partial class Comandos
    {
        static object[] ParametrosTarjeta(MethodInfo m, string[] a)
        {
            var dados = new System.Collections.Generic.Dictionary<string, string>();
            // Each pair is split at the first '=' only, so values may contain '='. A bare name
            // maps to an empty string, and a repeated name keeps its last value.
            foreach (var x in a.Skip(1).Select(x => x.Split(new[] { '=' }, 2))) dados[x[0]] = x.Length > 1 ? x[1] : "";
            var desconocidos = dados.Keys.Except(m.GetParameters().Select(p => p.Name)).ToList();
            if (desconocidos.Count > 0) throw new ArgumentException("Parámetros que " + m.Name + " no tiene: " + string.Join(", ", desconocidos));
            return m.GetParameters().Select(p => dados.ContainsKey(p.Name) ? dados[p.Name] : (p.ParameterType == typeof(string) ? "" : null)).ToArray();
        }

        static void ImprimeTarjeta(object resultado)
        {
            if (resultado == null) { Console.WriteLine("(sin resultado)"); return; }
            foreach (var p in resultado.GetType().GetProperties())
                Console.WriteLine(p.Name + "=" + p.GetValue(resultado));
        }

        [Comando("<operación> [strParámetro=valor...]: llamada en espera, p. ej. IssueKeyedSale strName=.. strSiteId=.. strKey=.. strOrderNumber=.. strAmount=.. strPAN=.. strExpDate=MMYY")]
        public static int TXRetail31(string[] a)
        {
            var tx = new TXRetail31();
            // Only methods carrying the SOAP document attribute match, so helper methods with the
            // same name are excluded. Zero or several matches make Single throw.
            var m = typeof(TXRetail31).GetMethods().Single(x => x.Name == a[0] && x.GetCustomAttribute<SoapDocumentMethodAttribute>() != null);
            ImprimeTarjeta(m.Invoke(tx, ParametrosTarjeta(m, a)));
            return 0;
        }

        [Comando("<operación> [strParámetro=valor...]: la misma llamada con <operación>Async y su evento <operación>Completed")]
        public static int TXRetail31Async(string[] a)
        {
            var tx = new TXRetail31();
            // The overload whose last parameter is userState is chosen. ParametrosTarjeta gives
            // that parameter null because it is not a string.
            var m = typeof(TXRetail31).GetMethods().Single(x => x.Name == a[0] + "Async" && x.GetParameters().LastOrDefault()?.Name == "userState");
            var evento = typeof(TXRetail31).GetEvent(a[0] + "Completed");
            var listo = new ManualResetEvent(false);
            AsyncCompletedEventArgs fin = null;
            Action<object, AsyncCompletedEventArgs> manejador = (s, e) => { fin = e; listo.Set(); };
            // The lambda is rebound to the event's own delegate type, because AddEventHandler
            // needs that exact type, not Action.
            evento.AddEventHandler(tx, Delegate.CreateDelegate(evento.EventHandlerType, manejador.Target, manejador.Method));
            m.Invoke(tx, ParametrosTarjeta(m, a));
            // Waits at most 60 s for the Completed event. On timeout the command returns 1.
            if (!listo.WaitOne(60000)) { Console.WriteLine("Sin respuesta en 60 s"); return 1; }
            Console.WriteLine("Completed: error=" + (fin.Error == null ? "" : fin.Error.Message) + " userState=" + fin.UserState);
            // Result is read by reflection because each Completed args type declares its own
            // Result property.
            if (fin.Error == null) ImprimeTarjeta(fin.GetType().GetProperty("Result").GetValue(fin));
            return 0;
        }
    }
}
