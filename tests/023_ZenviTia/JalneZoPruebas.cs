/*
 * Drives 023's card-payment commands through Entorno.Inicio and reads back the key/value fields
 * that Salida.Campos parses from the output. Job builds the argument list every test shares, then
 * appends any extra arguments a command needs. Valor reads the payment tables on the same DSN, to
 * check whether a movement was recorded or a pending row was cleared. Tickets.Imprime wraps a run
 * and returns what the ticket printer got, which is why results come back through a variable set
 * inside the lambda.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using Xunit;

namespace Pruebas
{
    // 023_ZenviTia through the Inicio commands (its dialog under the tests' Xvfb), against 010's pad and
    // gateway simulators, the ticket printer, MariaDB (DSN ZenviTia) and the payments-record stand-in.
    public class JalneZoPruebas
    {
        /// <summary>
        /// Semicolon-separated company fields that show up as the ticket header.
        /// </summary>
        const string Empresa = "ABARROTES LA ESQUINA;AV. JUAREZ;120;44100;CENTRO;GUADALAJARA;JALISCO";

        static Dictionary<string, string> Job(string comando, string monto, params string[] mas)
        {
            // The reference takes 8 hex digits of a new Guid, so each run sends a different one;
            // terminal E023 lets other tests count only this program's movements.
            var args = new List<string> { comando, Empresa, "4", "DSN=ZenviTia", monto, "PS-" + Guid.NewGuid().ToString("N").Substring(0, 8), Tickets.Impresora, Tickets.Gateway010, "tienda010", "clave010", "E023" };
            args.AddRange(mas);
            return Salida.Campos(Entorno.Inicio(args.ToArray()));
        }

        /// <summary>
        /// Unlike the Sql helpers, this returns the raw scalar, so a query with no row gives null.
        /// </summary>
        static object Valor(string sql, params object[] valores)
        {
            using (var c = new OdbcConnection("DSN=ZenviTia"))
            {
                c.Open();
                var cmd = new OdbcCommand(sql, c);
                // ODBC binds by position, so the name "p" has no effect and the values must follow
                // the order of the ? placeholders.
                foreach (var v in valores) cmd.Parameters.AddWithValue("p", v);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void VentaImprimeLasDosCopiasYRegistraElMovimiento()
        {
            Dictionary<string, string> r = null;
            // r is filled inside the lambda because Imprime's return value is the printed text.
            string impreso = Tickets.Imprime(() => r = Job("ZenviTiaVenta", "12.50"));
            Assert.Equal("True", r["Estatus"]);
            Assert.Equal("APPROVED", r["mensaje"]);
            Assert.Equal("0", r["estatusGuarda"]);
            Assert.Equal("1111", r["numeroTarjeta"]);
            Assert.Contains("ABARROTES LA ESQUINA", impreso);
            Assert.Contains("AMOUNT       $12.50", impreso);
            Assert.Contains("*** Merchant Copy ***", impreso);
            Assert.Contains("*** Cardholder Copy ***", impreso);
            var hora = (string)Valor("SELECT HORA_MOVTC FROM serviciomp.movimientos_mp WHERE NUM_TRANSAC = ? AND APROBACION_MOV = ?", r["NumeroTransaccion"], r["codigoAutorizacion"]);
            // HORA_MOVTC is a time of day placed on today's date; for example 10:02:00 against a
            // current time of 10:04 is 2 minutes off and passes.
            Assert.True(Math.Abs((DateTime.Today + TimeSpan.Parse(hora) - DateTime.Now).TotalMinutes) < 5, "HORA_MOVTC " + hora);
        }

        [Fact]
        public void CancelacionDevuelveLaVentaPorSuTransaccion()
        {
            var venta = Job("ZenviTiaVenta", "20.00");
            Dictionary<string, string> r = null;
            // The refund of 8.00 names the sale's transaction number as its extra argument.
            string impreso = Tickets.Imprime(() => r = Job("ZenviTiaCancelacion", "8.00", venta["NumeroTransaccion"]));
            Assert.Equal("True", r["Estatus"]);
            Assert.Equal("2", r["TipoTransaccion"]);
            Assert.Equal("0", r["estatusGuarda"]);
            Assert.Contains("TYPE         REFUND", impreso);
            Assert.Contains("AMOUNT       $8.00 Refund", impreso);
            // The recorded movement type must be 2, the same value the output reports as
            // TipoTransaccion.
            Assert.Equal(2, Convert.ToInt32(Valor("SELECT TIPO_MOVTC FROM serviciomp.movimientos_mp WHERE NUM_TRANSAC = ?", r["NumeroTransaccion"])));
        }

        [Fact]
        public void UnRenglonPendienteSeReenviaConSuPropiaTransaccion()
        {
            // A random approval code and a unique transaction make the inserted pending row
            // identifiable among earlier ones.
            string aut = new Random().Next(100000, 999999).ToString(), transaccion = "P" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Valor("INSERT INTO tblbitacoratc (TIPO_MOVTC,TIPO_TARJETA,TIPO_ENTRADA,NUM_TARJETA,REFER_MOVTC,FECHAHORA_TC,IMPORTE_MOVTC,APROBACION_MOV,NUM_TRANSAC,PENDIENTE_BIT) VALUES (1,'4-Credit Card',1,'4242','31000017000007 C','13/12/2026 10:00:00',33.00,?,?,1)", aut, transaccion);
            // Any later sale must resend the pending row; afterwards it is no longer pending and
            // is recorded under its own transaction and approval.
            var r = Job("ZenviTiaVenta", "3.00");
            Assert.Equal("True", r["Estatus"]);
            Assert.Equal(0, Convert.ToInt32(Valor("SELECT PENDIENTE_BIT FROM tblbitacoratc WHERE NUM_TRANSAC = ?", transaccion)));
            Assert.Equal(aut, Valor("SELECT APROBACION_MOV FROM serviciomp.movimientos_mp WHERE NUM_TRANSAC = ?", transaccion));
        }

        [Fact]
        public void UnaTarjetaDeclinadaNoRegistraElMovimiento()
        {
            // The pad simulator is set to return a declined card; finally resets it to "" so later
            // sales use its default card.
            Tickets.Tarjeta(Tickets.Pad010, "4000000000000002 2812 C");
            try
            {
                Dictionary<string, string> r = null;
                string impreso = Tickets.Imprime(() => r = Job("ZenviTiaVenta", "7.00"));
                Assert.Equal("False", r["Estatus"]);
                Assert.StartsWith("DECLINED", r["mensaje"]);
                Assert.Equal("1", r["estatusGuarda"]);
                Assert.Contains("TRANSACTION NOT APPROVED", impreso);
                Assert.Null(Valor("SELECT ID FROM serviciomp.movimientos_mp WHERE NUM_TRANSAC = ?", r["NumeroTransaccion"]));
            }
            finally
            {
                Tickets.Tarjeta(Tickets.Pad010, "");
            }
        }

        [Fact]
        public void UnTokenEquivocadoRechazaLaVentaSinRegistrarla()
        {
            const string Movimientos = "SELECT COUNT(*) FROM serviciomp.movimientos_mp WHERE NUM_TERMINAL = 'E023'";
            // Movements for terminal E023 are counted before and after, so a rejected sale must
            // leave the count unchanged.
            var antes = Convert.ToInt32(Valor(Movimientos));
            Dictionary<string, string> r = null;
            // The call is built by hand because Job always sends the valid token; here it sends
            // "malaclave".
            string impreso = Tickets.Imprime(() => r = Salida.Campos(Entorno.Inicio("ZenviTiaVenta", Empresa, "4", "DSN=ZenviTia", "9.00", "PS-MALA", Tickets.Impresora, Tickets.Gateway010, "tienda010", "malaclave", "E023")));
            Assert.Equal("False", r["Estatus"]);
            Assert.Equal("INVALID STORE ID OR API TOKEN", r["mensaje"]);
            Assert.DoesNotContain("THANK YOU", impreso);
            Assert.Contains("TRANSACTION NOT COMPLETED", impreso);
            Assert.Equal(antes, Convert.ToInt32(Valor(Movimientos)));
        }

        [Fact]
        public void IniciaCredencialesDespuesDeUnaVentaIntercambiaLlaves()
        {
            // COM3 is the extra argument; the command reports a sale result and then the key
            // exchange result.
            var r = Job("ZenviTiaIniciaCredenciales", "3.00", "COM3");
            Assert.StartsWith("True", r["Venta"]);
            Assert.Equal("NoError 027 KEYS EXCHANGED", r["KeyExchange"]);
        }
    }
}
