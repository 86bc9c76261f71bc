/*
 * These tests run the terminal commands through Entorno.Inicio. Job prepends the command name and
 * the connection arguments, and Salida.Campos turns the "Name: value" lines into a dictionary
 * whose "" key holds the whole output. A refund, completion or correction reuses the order number
 * of an earlier purchase or pre-auth and passes on its TransactionNo, so those steps depend on the
 * earlier reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Pruebas
{
    // 010_Evtedor through the Inicio commands, against the pad simulator (pty) and the gateway simulator.
    public class TerminalPruebas
    {
        /// <summary>
        /// The connection is the port, the gateway address, the store id and the token.
        /// UnTokenEquivocadoNoLlegaAlHost swaps only the fourth of these.
        /// </summary>
        static readonly string[] Conexion = { "COM3", Tickets.Gateway010, "tienda010", "clave010" };

        static Dictionary<string, string> Job(string comando, params string[] args)
        {
            // The result is the command, then the connection, then args. For example,
            // Job("TerminalBatchClose") gives TerminalBatchClose, COM3, the gateway, tienda010,
            // clave010.
            var todos = new List<string>(Conexion);
            todos.AddRange(args);
            todos.Insert(0, comando);
            return Salida.Campos(Entorno.Inicio(todos.ToArray()));
        }

        /// <summary>
        /// The order number is "O" followed by ten hex characters, new on every call.
        /// </summary>
        static string Orden() { return "O" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        [Fact]
        public void InitializeConectaElPadYAvisaTerminalReady()
        {
            // Initialize takes only the port, not the gateway arguments.
            var r = Salida.Campos(Entorno.Inicio("TerminalInitialize", "COM3"));
            Assert.Contains("TerminalReady", r[""]);
            Assert.Equal("31000017", r["EcrId"]);
        }

        [Fact]
        public void PurchaseConChipQuedaAprobadaConDatosEmv()
        {
            // With no card number, the card is read from the pad, and the reply shows PanEntry C
            // and EMV data.
            var r = Job("TerminalPurchase", Orden(), "12.50");
            Assert.Equal("NoError", r["ErrorCode"]);
            // 027 is the response code the approved tests expect.
            Assert.Equal("027", r["ResponseCode"]);
            Assert.Equal("12.50", r["Amount"]);
            Assert.Equal("1111", r["Pan"]);
            Assert.Equal("C", r["PanEntry"]);
            Assert.Equal("A0000000031010", r["Aid"]);
            Assert.Matches("^[0-9]{6}$", r["AuthCode"]);
        }

        [Fact]
        public void PurchaseConTarjetaDeclinadaTecleada()
        {
            // Passing a PAN and expiry makes the entry keyed, shown as PanEntry M. This card gets
            // response 481 with DECLINED.
            var r = Job("TerminalPurchase", Orden(), "20.00", "4000000000000002", "1228");
            Assert.Equal("481", r["ResponseCode"]);
            Assert.Equal("DECLINED", r["Message"]);
            Assert.Equal("0002", r["Pan"]);
            Assert.Equal("M", r["PanEntry"]);
        }

        [Fact]
        public void UnNumeroDeTarjetaConLetrasSeRechazaSinIrAlPad()
        {
            // A letter in the PAN or the expiry is caught by input checks and reported as
            // UnknownError.
            var r = Job("TerminalPurchase", Orden(), "20.00", "41111111111X1111", "1228");
            Assert.Equal("UnknownError", r["ErrorCode"]);
            Assert.Contains("Bad credit card number", r["ErrorMessage"]);
            r = Job("TerminalPurchase", Orden(), "20.00", "4111111111111111", "12A8");
            Assert.Contains("Bad expiry date", r["ErrorMessage"]);
        }

        [Fact]
        public void CancelarDesdeElPadTerminaLaCompraSinHost()
        {
            // The pad shows its insert-card prompt before the cancel. The reply then has
            // PospadError with 401 in the message.
            var r = Job("TerminalPurchaseCancel", Orden(), "20.00");
            Assert.Contains("SpedDisplay: INSERTE TARJETA", r[""]);
            Assert.Equal("PospadError", r["ErrorCode"]);
            Assert.Contains("401", r["ErrorMessage"]);
            // The line "TransactionNo: " must be printed even though its value is empty, or the
            // key would be absent.
            Assert.Equal("", r["TransactionNo"]);
        }

        [Fact]
        public void RefundDeUnaVenta()
        {
            string orden = Orden();
            var venta = Job("TerminalPurchase", orden, "10.00");
            // This is a partial refund, 6 of the 10 sold, on the same order and TransactionNo.
            var r = Job("TerminalRefund", orden, venta["TransactionNo"], "6.00");
            Assert.Equal("027", r["ResponseCode"]);
            Assert.Equal("6.00", r["Amount"]);
        }

        [Fact]
        public void CreditPreauthYLuegoSuCompletion()
        {
            string orden = Orden();
            var pre = Job("TerminalCreditPreauth", orden, "30.00");
            Assert.Equal("027", pre["ResponseCode"]);
            Assert.NotEqual("", pre["EmvCompletionData"]);
            // The completion, for less than the 30 pre-authorized, uses the pre-auth's order and
            // TransactionNo.
            var r = Job("TerminalCreditPreauthCompletion", orden, pre["TransactionNo"], "25.00");
            Assert.Equal("027", r["ResponseCode"]);
            Assert.Equal("1111", r["Pan"]);
        }

        [Fact]
        public void PurchaseCorrectionAnulaLaVenta()
        {
            string orden = Orden();
            var venta = Job("TerminalPurchase", orden, "40.00");
            var r = Job("TerminalPurchaseCorrection", orden, venta["TransactionNo"], "40.00");
            Assert.Equal("027", r["ResponseCode"]);
        }

        [Fact]
        public void BatchCloseCierraElLote()
        {
            // A purchase first puts at least one transaction in the batch.
            Job("TerminalPurchase", Orden(), "5.00");
            var r = Job("TerminalBatchClose");
            Assert.Equal("027", r["ResponseCode"]);
            Assert.StartsWith("BATCH CLOSED", r["Message"]);
        }

        [Fact]
        public void KeyExchangeConElHost()
        {
            var r = Job("TerminalKeyExchange");
            Assert.Equal("NoError", r["ErrorCode"]);
            Assert.Equal("KEYS EXCHANGED", r["Message"]);
        }

        [Fact]
        public void UnTokenEquivocadoNoLlegaAlHost()
        {
            // Inicio is called directly because Job always sends the right token.
            var r = Salida.Campos(Entorno.Inicio("TerminalPurchase", "COM3", Tickets.Gateway010, "tienda010", "otro", Orden(), "5.00"));
            Assert.Equal("BadRequest", r["ErrorCode"]);
            Assert.Equal("INVALID STORE ID OR API TOKEN", r["Message"]);
        }

        [Fact]
        public void SpedReadTrack2LeeLaTarjeta()
        {
            var r = Salida.Campos(Entorno.Inicio("TerminalSpedReadTrack2", "COM3"));
            Assert.Equal(";4111111111111111=2812101?", r["track2"]);
        }

        [Fact]
        public void SafAdminEnviaLoGuardadoFueraDeLinea()
        {
            // The force post carries its own auth code and echo data, and the reply returns that
            // auth code.
            var r = Job("TerminalForcePost", Orden(), "15.00", "123456", "ECO1", "1");
            Assert.Equal("123456", r["AuthCode"]);
            // One admin code only reports the stored count, 001 after the force post.
            Assert.Equal("001", Job("TerminalSafAdmin", "85")["SafCount"]);
            // The other code sends the stored item, returning its amount and echo data and leaving
            // the count at 000.
            r = Job("TerminalSafAdmin", "76");
            Assert.Equal("027", r["ResponseCode"]);
            Assert.Equal("15.00", r["Amount"]);
            Assert.Equal("ECO1", r["EchoData"]);
            Assert.Equal("000", r["SafCount"]);
        }

        [Fact]
        public void GiftBinRangesSeAgreganYBorran()
        {
            var r = Entorno.Inicio("TerminalAddGiftBinRange", "COM3", "6036", "6037");
            // The range bounds are printed padded with zeros to eleven digits: "6036" becomes
            // "60360000000".
            Assert.Contains("60360000000 60370000000", r);
            Assert.Contains("60360000000 60370000000", Entorno.Inicio("TerminalGetGiftBinRanges", "COM3"));
            r = Entorno.Inicio("TerminalDeleteGiftBinRange", "COM3", "6036", "6037");
            // After the delete, the listing printed no longer holds the padded lower bound.
            Assert.DoesNotContain("60360000000", r);
        }
    }
}
