/*
 * These tests drive the card commands TXRetail31 and TXRetail31Async through Entorno.Inicio and
 * read the printed key=value lines back into a dictionary. Tx fills in the default merchant and
 * hands off to Comercio, which builds the argument list, and Lee parses the output and asserts
 * that it is a gateway reply. Order numbers are drawn fresh for each call, so repeated runs never
 * reuse one. Several tests chain calls through the ReferenceID of an earlier reply, so the steps
 * inside each test must run in their written order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Pruebas
{
    // 004_LanteTixmerchantware through the Inicio commands TXRetail31 / TXRetail31Async, against the card gateway
    // stand-in (stubs/PasarelaTarjetas: merchants in comercios.txt, EBT cards in ebt.txt).
    public class TarjetasPruebas
    {
        /// <summary>
        /// Visa is the card for credit operations. Ebt is the card the EBT operations accept; the
        /// same EBT balance check is refused with "Not an EBT card" when Visa is sent.
        /// </summary>
        const string Visa = "4111111111111111", Ebt = "6011000990139424";

        static Dictionary<string, string> Tx(string operacion, params string[] parametros)
        {
            // Runs an operation as the TIENDA CENTRO merchant. The single-merchant batch test uses
            // its own merchant, so the CENTRO transactions made here never reach its counts.
            return Comercio("TIENDA CENTRO", "CENTRO01", "K7Q2-9XWA-55PL", operacion, parametros);
        }

        static Dictionary<string, string> Comercio(string nombre, string sitio, string llave, string operacion, params string[] parametros)
        {
            // The argument order is the command name, the operation, the three merchant credential
            // pairs, then the operation's own "key=value" pairs. For example, Tx("ApplyTip",
            // "strTipAmount=2.50") becomes TXRetail31, ApplyTip, strName=…, strSiteId=…, strKey=…,
            // strTipAmount=2.50.
            var args = new[] { "TXRetail31", operacion, "strName=" + nombre, "strSiteId=" + sitio, "strKey=" + llave }.Concat(parametros).ToArray();
            return Lee(Entorno.Inicio(args));
        }

        static Dictionary<string, string> Lee(string salida)
        {
            // Each line loses a trailing '\r' and is split at its first '=' only, so values that
            // contain '=' stay whole. Lines without '=' are dropped, and a repeated key keeps its
            // first value. For example, "Completed: error= userState=caja1" gives the key
            // "Completed: error" with the value " userState=caja1".
            var r = salida.Split('\n').Select(l => l.TrimEnd('\r').Split(new[] { '=' }, 2)).Where(x => x.Length == 2).GroupBy(x => x[0]).ToDictionary(g => g.Key, g => g.First()[1]);
            // Every reply must carry ApprovalStatus, or BatchStatus for batches. On failure the
            // whole output is shown as the assertion message.
            Assert.True(r.ContainsKey("ApprovalStatus") || r.ContainsKey("BatchStatus"), salida);
            return r;
        }

        /// <summary>
        /// Twelve hex characters of a new GUID make each order number effectively unique.
        /// </summary>
        static string Orden() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

        /// <summary>
        /// The defaults give an approved keyed sale, so callers only vary the amount, the PAN or
        /// the expiry.
        /// </summary>
        static Dictionary<string, string> VentaTecleada(string importe, string pan = Visa, string vence = "1230")
        {
            return Tx("IssueKeyedSale", "strOrderNumber=" + Orden(), "strAmount=" + importe, "strPAN=" + pan, "strExpDate=" + vence);
        }

        [Fact]
        public void VentaDeCreditoDeslizadaYTecleadaYUnaTarjetaRechazada()
        {
            // For a swipe, the PAN comes from the track data. The reply masks it down to its last
            // four digits, "************5454".
            var d = Tx("IssueSwipedSale", "strOrderNumber=" + Orden(), "strAmount=20.00", "strTrackData=;5454545454545454=2912101000000000?");
            Assert.Equal("APPROVED", d["ApprovalStatus"]);
            Assert.Equal("************5454", d["CardNumber"]);
            var t = VentaTecleada("12.50");
            Assert.Equal("APPROVED", t["ApprovalStatus"]);
            Assert.Equal("12.50", t["Amount"]);
            // Every approval gets its own ReferenceID, and the auth code is six characters long.
            Assert.NotEqual(d["ReferenceID"], t["ReferenceID"]);
            Assert.Equal(6, t["AuthCode"].Length);
            // A PAN that differs from Visa only in its last digit is refused as invalid, and the
            // expiry 0120 is refused as expired.
            Assert.Equal("Invalid card number", VentaTecleada("5", "4111111111111112")["ErrorMessage"]);
            Assert.Equal("Card expired", VentaTecleada("5", Visa, "0120")["ErrorMessage"]);
            // A wrong strKey gives FAILED rather than DECLINED, even though the card data is valid
            // and no order number is sent.
            Assert.Equal("FAILED", Comercio("TIENDA CENTRO", "CENTRO01", "otra", "IssueKeyedSale", "strAmount=1", "strPAN=" + Visa, "strExpDate=1230")["ApprovalStatus"]);
        }

        [Fact]
        public void LaLlamadaAsincronaLlegaPorSuEventoCompleted()
        {
            // The async command reports through its Completed event, which prints the empty error
            // and echoes userState before the reply fields.
            var salida = Entorno.Inicio("TXRetail31Async", "IssueKeyedSale", "strName=TIENDA CENTRO", "strSiteId=CENTRO01", "strKey=K7Q2-9XWA-55PL",
                "strOrderNumber=" + Orden(), "strAmount=7.25", "strPAN=" + Visa, "strExpDate=1230", "userState=caja1");
            Assert.Contains("Completed: error= userState=caja1", salida);
            // Lee still finds the reply fields among the event line.
            Assert.Equal("7.25", Lee(salida)["Amount"]);
        }

        [Fact]
        public void PreautorizacionSeCompletaHastaSuImporteUnaSolaVez()
        {
            var pre = Tx("IssueKeyedPreAuth", "strOrderNumber=" + Orden(), "strAmount=100", "strPAN=" + Visa, "strExpDate=1230");
            Assert.Equal("APPROVED", pre["ApprovalStatus"]);
            var refe = "strOriginalReferenceID=" + pre["ReferenceID"];
            // A post-auth above the pre-authorized 100, here 120, is declined.
            Assert.Equal("DECLINED", Tx("IssuePostAuth", "strOrderNumber=" + Orden(), refe, "strAmount=120")["ApprovalStatus"]);
            var post = Tx("IssuePostAuth", "strOrderNumber=" + Orden(), refe, "strAmount=80");
            // A completion within the limit, here 80, is approved and reuses the pre-auth's auth
            // code.
            Assert.Equal("APPROVED", post["ApprovalStatus"]);
            Assert.Equal(pre["AuthCode"], post["AuthCode"]);
            // After one completion the pre-auth is closed, so even 10 more is declined.
            Assert.Equal("DECLINED", Tx("IssuePostAuth", "strOrderNumber=" + Orden(), refe, "strAmount=10")["ApprovalStatus"]);
        }

        [Fact]
        public void PreautorizacionLiberadaYaNoSeCompleta()
        {
            var pre = Tx("IssueSwipedPreAuth", "strOrderNumber=" + Orden(), "strAmount=40", "strTrackData=;4111111111111111=3012?");
            var refe = "strOriginalReferenceID=" + pre["ReferenceID"];
            // A void is declined unless strOriginalAmount matches exactly: 39 against the 40
            // authorized.
            Assert.Equal("DECLINED", Tx("IssuePreAuthVoid", refe, "strOriginalAmount=39")["ApprovalStatus"]);
            Assert.Equal("APPROVED", Tx("IssuePreAuthVoid", refe, "strOriginalAmount=40")["ApprovalStatus"]);
            // Once the pre-auth is voided, a post-auth on it names the void as the reason.
            Assert.Equal("Original transaction was voided", Tx("IssuePostAuth", "strOrderNumber=" + Orden(), refe, "strAmount=40")["ErrorMessage"]);
        }

        [Fact]
        public void VentaForzadaUsaElCodigoDeVozYLoExige()
        {
            var p = new[] { "strOrderNumber=" + Orden(), "strAmount=33", "strPAN=" + Visa, "strExpDate=1230" };
            // A forced sale returns the supplied voice code as its AuthCode. Without strAuthCode
            // the same parameters give FAILED.
            Assert.Equal("778899", Tx("IssueKeyedForce", p.Concat(new[] { "strAuthCode=778899" }).ToArray())["AuthCode"]);
            Assert.Equal("FAILED", Tx("IssueKeyedForce", p)["ApprovalStatus"]);
        }

        [Fact]
        public void VentaNivel2DevuelveLosDatosDelCliente()
        {
            var d = Tx("IssueKeyedLevel2Sale", "strOrderNumber=" + Orden(), "strAmount=200", "strPAN=" + Visa, "strExpDate=1230",
                "strCustomerCode=CLI9", "strPurchaseOrderNumber=PO-77", "strTaxAmount=16");
            Assert.Equal("APPROVED", d["ApprovalStatus"]);
            Assert.Equal("PO-77", d["PurchaseOrderNumber"]);
            Assert.Equal("16", d["TaxAmount"]);
            // A tax amount of 11 on a sale of 10 gives FAILED.
            Assert.Equal("FAILED", Tx("IssueSwipedLevel2Sale", "strOrderNumber=" + Orden(), "strAmount=10", "strTrackData=;4111111111111111=3012?", "strTaxAmount=11")["ApprovalStatus"]);
        }

        [Fact]
        public void VentaDeDebitoSumaCargoYEfectivoYPideNip()
        {
            var p = new[] { "strOrderNumber=" + Orden(), "strAmount=50", "strTrackData=;4111111111111111=3012?", "strSurchargeDetail=1.5", "strCashbackInfo=20" };
            // The charged Amount is the base plus the surcharge plus the cashback: 50 + 1.5 + 20 =
            // 71.50. Without strPINBlock the same request fails with "PIN required".
            Assert.Equal("71.50", Tx("IssueDebitSale", p.Concat(new[] { "strPINBlock=ABCDEF0123456789" }).ToArray())["Amount"]);
            Assert.Equal("PIN required", Tx("IssueDebitSale", p)["ErrorMessage"]);
        }

        [Fact]
        public void EbtConsultaVendeDevuelveYPagaEfectivoConSusSaldos()
        {
            var c = Tx("IssueSwipedEBTBalanceCheck", "strTrackData=;" + Ebt + "=3012?", "strPINBlock=1234");
            // The balances are read first, so the expected values below hold whatever the card
            // held before the test.
            decimal comida = decimal.Parse(c["FoodStampBalance"]), efectivo = decimal.Parse(c["CashBenefitBalance"]);
            var tarjeta = new[] { "strPAN=" + Ebt, "strExpDate=1230", "strPINBlock=1234" };
            // A food-stamp sale of 6 lowers the food balance by 6. A start of 100.00 would give
            // "94.00", formatted with F2.
            Assert.Equal((comida - 6).ToString("F2"), Tx("IssueKeyedEBTFoodStampSale", tarjeta.Concat(new[] { "strOrderNumber=" + Orden(), "strAmount=6" }).ToArray())["FoodStampBalance"]);
            // A refund of 1 gives 1 back, so the food balance ends 5 below the start.
            Assert.Equal((comida - 5).ToString("F2"), Tx("IssueSwipedEBTFoodStampRefund", "strOrderNumber=" + Orden(), "strAmount=1", "strTrackData=;" + Ebt + "=3012?", "strPINBlock=1234")["FoodStampBalance"]);
            var e = Tx("IssueKeyedEBTCashBenefitSale", tarjeta.Concat(new[] { "strOrderNumber=" + Orden(), "strAmount=2", "strCashbackInfo=1" }).ToArray());
            // A cash-benefit sale of 2 with 1 cashback takes 3 from the cash balance.
            Assert.Equal((efectivo - 3).ToString("F2"), e["CashBenefitBalance"]);
            Assert.Equal("Insufficient funds", Tx("IssueKeyedEBTFoodStampSale", tarjeta.Concat(new[] { "strOrderNumber=" + Orden(), "strAmount=100000" }).ToArray())["ErrorMessage"]);
            Assert.Equal("Not an EBT card", Tx("IssueKeyedEBTBalanceCheck", "strPAN=" + Visa, "strExpDate=1230", "strPINBlock=1234")["ErrorMessage"]);
        }

        [Fact]
        public void PropinaDevolucionYVentaRepetidaSobreLaOriginal()
        {
            var v = VentaTecleada("12.50");
            var refe = "strOriginalReferenceID=" + v["ReferenceID"];
            // The tip is added to the original sale: 12.50 + 2.50 = 15.00.
            Assert.Equal("15.00", Tx("ApplyTip", refe, "strTipAmount=2.50")["Amount"]);
            Assert.Equal("APPROVED", Tx("IssueRefundByReference", "strOrderNumber=" + Orden(), refe, "strOverrideAmount=10")["ApprovalStatus"]);
            // After a refund of 10 from 15, only 5 is left, so a second refund of 10 is declined.
            Assert.Equal("DECLINED", Tx("IssueRefundByReference", "strOrderNumber=" + Orden(), refe, "strOverrideAmount=10")["ApprovalStatus"]);
            // With no override amount, the refund takes what remains, 5.00.
            Assert.Equal("5.00", Tx("IssueRefundByReference", "strOrderNumber=" + Orden(), refe)["Amount"]);
            var r = Tx("IssueRepeatSale", "strOrderNumber=" + Orden(), refe);
            Assert.Equal("APPROVED", r["ApprovalStatus"]);
            // The repeat sale charges the tipped total of 15.00 to the original card, shown
            // masked.
            Assert.Equal("15.00", r["Amount"]);
            Assert.Equal("************1111", r["CardNumber"]);
        }

        [Fact]
        public void ElLoteCierraLasTransaccionesAbiertasDelComercio()
        {
            // A separate merchant keeps these batch counts apart from the transactions the other
            // tests leave open under CENTRO.
            Func<string, string[], Dictionary<string, string>> norte = (op, p) => Comercio("TIENDA NORTE", "NORTE02", "M3ZT-1RBD-08HC", op, p);
            // The first batch closes whatever this merchant already had open, so the counts below
            // come from this test alone.
            norte("IssueBatch", new string[0]);
            var v = norte("IssueKeyedSale", new[] { "strOrderNumber=" + Orden(), "strAmount=30", "strPAN=" + Visa, "strExpDate=1230" });
            norte("IssueSwipedSale", new[] { "strOrderNumber=" + Orden(), "strAmount=20", "strTrackData=;4111111111111111=3012?" });
            norte("IssueRefundByReference", new[] { "strOrderNumber=" + Orden(), "strOriginalReferenceID=" + v["ReferenceID"], "strOverrideAmount=5" });
            var l = norte("IssueBatch", new string[0]);
            Assert.Equal("3", l["TransactionCount"]);
            // Three transactions go into the batch: 30 + 20 − 5 = 45.00 net.
            Assert.Equal("45.00", l["NetAmount"]);
            Assert.Equal("0", norte("IssueBatch", new string[0])["TransactionCount"]);
            // Once a sale is batched it no longer takes a tip.
            Assert.Equal("DECLINED", norte("ApplyTip", new[] { "strOriginalReferenceID=" + v["ReferenceID"], "strTipAmount=1" })["ApprovalStatus"]);
        }
    }
}
