/*
 * Drives a payment terminal over a serial port. Each command creates a Terminal, points it at a
 * gateway host, store and token when given, runs one job and closes the terminal. Jobs report
 * through a receipt callback. Corre010 waits for that receipt, then for the terminal's ready
 * callback, before it closes the terminal and prints every receipt property. The ready signal is
 * one static event shared by every Terminal the process creates. The gift BIN range commands run
 * synchronously and print the resulting list.
 */
using System;
using System.Threading;
using Evtedor;

namespace Inicio
{
    // 010_Evtedor: the terminal's jobs against the pad (serial port) and the card gateway.
    public static partial class Comandos
    {
        /// <summary>
        /// Auto-reset, so each ready callback releases one wait and the signal is then cleared.
        /// </summary>
        static readonly AutoResetEvent terminalLista = new AutoResetEvent(false);

        /// <summary>
        /// Host, store and token are set only together, and only when a host is given. Pad-only
        /// commands such as reading track 2 pass just the port.
        /// </summary>
        static Terminal Terminal010(string puerto, string host = null, string tienda = null, string token = null)
        {
            var t = new Terminal(Language.Spanish, () => { Console.WriteLine("TerminalReady"); terminalLista.Set(); });
            t.SpedCommPort = puerto;
            if (host != null) { t.Host = host; t.StoreId = tienda; t.ApiToken = token; }
            t.Initialize();
            // The zero-timeout wait clears a ready signal raised during Initialize without
            // blocking. The later wait in Corre010 then depends on a ready that comes after the
            // job.
            terminalLista.WaitOne(0);
            return t;
        }

        // Runs one background job and prints the receipt it hands back.
        static int Corre010(Terminal t, Action<ReceiptReadyHandler> trabajo)
        {
            TerminalReceipt recibo = null;
            var recibido = new ManualResetEvent(false);
            // The job gets a callback that stores the receipt and sets the event. The wait below,
            // not the job call's return, decides when the receipt is there.
            trabajo(r => { recibo = r; recibido.Set(); });
            // Waits up to 120 s for the receipt, then up to 30 s for the terminal to report ready
            // again. The terminal is closed either way, and a missing receipt returns 1.
            bool llego = recibido.WaitOne(120000);
            terminalLista.WaitOne(30000);
            t.Close();
            if (!llego) { Console.WriteLine("No receipt"); return 1; }
            Imprime010(recibo);
            return 0;
        }

        static void Imprime010(TerminalReceipt r)
        {
            foreach (var p in typeof(TerminalReceipt).GetProperties())
                Console.WriteLine(p.Name + ": " + p.GetValue(r, null));
            Console.WriteLine("track2: " + r.track2);
        }

        [Comando("<puerto>")]
        public static int TerminalInitialize(string[] a)
        {
            var t = Terminal010(a[0]);
            Console.WriteLine("EcrId: " + t.EcrId);
            Console.WriteLine("SpedRetrieveSerialNumber: " + t.SpedRetrieveSerialNumber());
            t.Close();
            return 0;
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <importe> [tarjeta MMAA]")]
        public static int TerminalPurchase(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            // a[6] and a[7] are optional and go as null when absent. The other optional parameters
            // of Purchase are always null here.
            return Corre010(t, cb => t.Purchase(a[4], a[5], a.Length > 6 ? a[6] : null, a.Length > 7 ? a[7] : null, null, null, null, null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <importe>: cancels it from the pad's first prompt")]
        public static int TerminalPurchaseCancel(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            int pantallas = 0;
            // Cancel runs only on the first display message. pantallas is 0 at the test and is
            // incremented after it, so later prompts just log.
            t.SpedDisplay += texto => { Console.WriteLine("SpedDisplay: " + texto); if (pantallas++ == 0) t.Cancel(); };
            return Corre010(t, cb => t.Purchase(a[4], a[5], null, null, null, null, null, null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <importe> <autorizacion> [eco] [modo SAF]")]
        public static int TerminalForcePost(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            // a[6] is passed as the authorization, and the optional a[7] and a[8] go as null when
            // missing.
            return Corre010(t, cb => t.ForcePost(a[4], a[5], null, null, null, a[6], null, null, a.Length > 7 ? a[7] : null, a.Length > 8 ? a[8] : null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <transaccion> <importe>")]
        public static int TerminalRefund(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            return Corre010(t, cb => t.Refund(a[4], a[5], a[6], null, null, null, null, null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <importe>")]
        public static int TerminalCreditPreauth(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            return Corre010(t, cb => t.CreditPreauth(a[4], a[5], null, null, null, null, null, null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <transaccion> <importe>")]
        public static int TerminalCreditPreauthCompletion(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            return Corre010(t, cb => t.CreditPreauthCompletion(a[4], a[5], a[6], null, null, null, null, null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <orden> <transaccion> <importe>")]
        public static int TerminalPurchaseCorrection(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            return Corre010(t, cb => t.PurchaseCorrection(a[4], a[5], a[6], null, null, null, null, null, cb));
        }

        [Comando("<puerto> <host> <tienda> <token>")]
        public static int TerminalBatchClose(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            return Corre010(t, cb => t.BatchClose(cb));
        }

        [Comando("<puerto> <host> <tienda> <token>")]
        public static int TerminalKeyExchange(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            return Corre010(t, cb => t.KeyExchange(cb));
        }

        [Comando("<puerto>")]
        public static int TerminalSpedReadTrack2(string[] a)
        {
            var t = Terminal010(a[0]);
            return Corre010(t, cb => t.SpedReadTrack2(cb));
        }

        [Comando("<puerto> <host> <tienda> <token> <tcode 76|84|85> [orden]")]
        public static int TerminalSafAdmin(string[] a)
        {
            var t = Terminal010(a[0], a[1], a[2], a[3]);
            // The tcode is passed through as text, and the order is optional.
            return Corre010(t, cb => t.SafAdmin(a[4], a.Length > 5 ? a[5] : null, cb));
        }

        [Comando("<puerto> <prefijo bajo> <prefijo alto>")]
        public static int TerminalAddGiftBinRange(string[] a)
        {
            var t = Terminal010(a[0]);
            // After the change, the whole list is read back and printed, so the output shows its
            // effect.
            t.AddGiftBinRange(new BinRange(a[1], a[2]));
            return GiftBinRanges010(t);
        }

        [Comando("<puerto> <prefijo bajo> <prefijo alto>")]
        public static int TerminalDeleteGiftBinRange(string[] a)
        {
            var t = Terminal010(a[0]);
            t.DeleteGiftBinRange(new BinRange(a[1], a[2]));
            return GiftBinRanges010(t);
        }

        [Comando("<puerto>")]
        public static int TerminalGetGiftBinRanges(string[] a)
        {
            return GiftBinRanges010(Terminal010(a[0]));
        }

        static int GiftBinRanges010(Terminal t)
        {
            // The list is read before Close. The output is the count, then one low and high prefix
            // pair per line.
            var rangos = t.GetGiftBinRanges();
            t.Close();
            Console.WriteLine("GiftBinRanges: " + rangos.Length);
            foreach (var r in rangos)
                Console.WriteLine(r.LowPrefix + " " + r.HighPrefix);
            return 0;
        }
    }
}
