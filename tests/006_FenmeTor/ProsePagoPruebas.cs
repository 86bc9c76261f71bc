/*
 * Tests run the payment operations through Entorno.Inicio and pass a new folder as the last
 * argument of every run. Corre turns the key=value output into a dictionary and requires both
 * estatus and idSolicitud in it. Movimientos reads the rows stored for a request id in MariaDB
 * over ODBC, so each test can compare the gateway's answer with what was recorded. The status
 * values checked are 2 for a sale, 3 for a cancellation, 4 for a refund, 5 for a refusal, 900 for
 * an invalid request and 9999 for the results-server error.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using FenmeTor;
using Xunit;

namespace Pruebas
{
    // 006_FenmeTor through the Inicio commands (its dialog under the tests' Xvfb), against the payment gateway stand-in
    // (stubs/PasarelaWeb, terminals in terminales.txt) and the payments-record stand-in (stubs/ServicioMP, MariaDB).
    public class ProsePagoPruebas
    {
        /// <summary>
        /// Terminal 7001 with this key approves sales; 7002 with its own key is used for a declined
        /// sale.
        /// </summary>
        const string Terminal = "7001", Clave = "K7001-prueba";

        static Dictionary<string, string> Corre(params string[] args)
        {
            var salida = Entorno.Inicio(args.Concat(new[] { Entorno.CarpetaNueva() }).ToArray());
            // Each line is split only at its first '=', so a value containing '=' stays whole.
            // Lines without '=' are dropped, and for a repeated key the first value wins.
            var r = salida.Split('\n').Select(l => l.TrimEnd('\r').Split(new[] { '=' }, 2)).Where(x => x.Length == 2).GroupBy(x => x[0]).ToDictionary(g => g.Key, g => g.First()[1]);
            // The whole output is the failure message, so a missing key shows what was actually
            // printed.
            Assert.True(r.ContainsKey("estatus") && r.ContainsKey("idSolicitud"), salida);
            return r;
        }

        /// <summary>
        /// "R" plus 10 hex digits gives an 11-character reference that is unique per sale.
        /// </summary>
        static string Referencia() { return "R" + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static Dictionary<string, string> Venta(string importe, string referencia, string terminal = Terminal, string clave = Clave)
        {
            // Arguments in order: terminal, amount, reference, name, concept, email, key.
            return Corre("VentaNormal", terminal, importe, referencia, "Juan Perez", "Consumo", "juan@correo.mx", clave);
        }

        // The rows the payments-record service stored for a gateway request id: operation, movement type, folio, hour, amount, authorisation.
        static List<string[]> Movimientos(string idSolicitud)
        {
            using (var cn = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3307;Uid=pos;Pwd=pos;Database=serviciomp"))
            using (var cmd = new OdbcCommand("SELECT OPERACION, TIPO_MOVTC, REFER_MOVT, HORA_MOVTC, IMPORTE_MOVTC, APROBACION_MOV FROM movimientos_mp WHERE REFER_PS = ? ORDER BY ID", cn))
            {
                // ODBC binds "?" markers by position, so the name "p" has no effect.
                cmd.Parameters.AddWithValue("p", idSolicitud);
                cn.Open();
                var filas = new List<string[]>();
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        filas.Add(Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)).ToArray());
                return filas;
            }
        }

        [Fact]
        public void VentaNormalAprobadaQuedaEnLaNubeConLaHoraDe24Horas()
        {
            var v = Venta("125.50", Referencia());
            Assert.Equal("2", v["estatus"]);
            Assert.Equal("True", v["transaccionExitosa"]);
            Assert.Equal("True", v["estatusGuarda"]);
            Assert.Equal("************1111", v["numeroTarjeta"]);
            var filas = Movimientos(v["idSolicitud"]);
            // A sale stores GuardaMovimiento and then GuardaFolio; the second row has type 1, the
            // folio equal to idReferencia, the amount and the authorisation.
            Assert.Equal(new[] { "GuardaMovimiento", "GuardaFolio" }, filas.Select(f => f[0]));
            Assert.Equal(new[] { "1", v["idReferencia"], "125.50", v["codigoAutorizacion"] }, new[] { filas[1][1], filas[1][2], filas[1][4], filas[1][5] });
            foreach (var f in filas)
            {
                var hora = int.Parse(f[3].Substring(0, 2));
                // The hour is taken from the first two characters, 00 to 23. A difference of up to
                // 1 passes, and so does 23 across midnight, for example 23 against 0.
                Assert.True(Math.Abs(hora - DateTime.Now.Hour) <= 1 || Math.Abs(hora - DateTime.Now.Hour) == 23, f[3]);
            }
        }

        [Fact]
        public void VentaPromocionLlevaSuParcializacion()
        {
            // After the email come "06" and "03", which come back as parcializacion and
            // diferimiento.
            var v = Corre("VentaPromocion", Terminal, "300", Referencia(), "Ana", "Mueble", "ana@correo.mx", "06", "03", Clave);
            Assert.Equal("True", v["transaccionExitosa"]);
            Assert.Equal("06", v["parcializacion"]);
            Assert.Equal("03", v["diferimiento"]);
            Assert.Equal("GuardaFolio", Movimientos(v["idSolicitud"]).Last()[0]);
        }

        [Fact]
        public void VentaDeclinadaPorLaPasarelaSeGuardaComoDenegada()
        {
            var v = Venta("80", Referencia(), "7002", "K7002-prueba");
            Assert.Equal("5", v["estatus"]);
            Assert.Equal("False", v["transaccionExitosa"]);
            Assert.Equal("Fondos insuficientes", v["mensajeDelEstatus"]);
            // The declined sale is stored with DENEGADO in the authorisation column.
            Assert.Equal("DENEGADO", Movimientos(v["idSolicitud"]).Last()[5]);
        }

        [Fact]
        public void ClaveIncorrectaSeGuardaComoInvalida()
        {
            var refe = Referencia();
            var c = Venta("10", refe, Terminal, "otra-clave");
            Assert.Equal("900", c["estatus"]);
            Assert.Equal("False", c["transaccionExitosa"]);
            using (var cn = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3307;Uid=pos;Pwd=pos;Database=serviciomp"))
            using (var cmd = new OdbcCommand("SELECT COUNT(*) FROM invalidas WHERE REFERENCIA = ?", cn))
            {
                cmd.Parameters.AddWithValue("p", refe);
                cn.Open();
                // A wrong key gives 900 and stores exactly one row in invalidas under the sale's
                // reference.
                Assert.Equal(1, Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void CancelacionSoloSobreUnFolioYDentroDeSuImporte()
        {
            var refe = Referencia();
            var v = Venta("100", refe);
            // Cancelling 120 on a sale of 100 is refused with 5; cancelling exactly 100 succeeds
            // with 3 and stores type 2.
            var mas = Corre("Cancelacion", Terminal, "120", refe, v["idReferencia"], Clave);
            Assert.Equal("5", mas["estatus"]);
            var c = Corre("Cancelacion", Terminal, "100", refe, v["idReferencia"], Clave);
            Assert.Equal("3", c["estatus"]);
            Assert.Equal("True", c["transaccionExitosa"]);
            Assert.Equal("2", Movimientos(c["idSolicitud"]).Last()[1]);
            // A folio that does not exist is refused with "Folio no encontrado".
            Assert.Equal("Folio no encontrado", Corre("Cancelacion", Terminal, "5", refe, "999999", Clave)["mensajeDelEstatus"]);
        }

        [Fact]
        public void DevolucionHastaLoQueQuedaDelFolio()
        {
            var refe = Referencia();
            var v = Venta("60", refe);
            // Refunding 40 of a sale of 60 succeeds with 4 and stores type 3.
            var d = Corre("Devolucion", Terminal, "40", refe, v["idReferencia"], Clave);
            Assert.Equal("4", d["estatus"]);
            Assert.Equal("3", Movimientos(d["idSolicitud"]).Last()[1]);
            // Only 20 is left, so a second refund of 30 is refused.
            Assert.Equal("Importe mayor al disponible del folio", Corre("Devolucion", Terminal, "30", refe, v["idReferencia"], Clave)["mensajeDelEstatus"]);
        }

        [Fact]
        public void ReimpresionDevuelveElFolioSinGuardarMovimiento()
        {
            var v = Venta("15", Referencia());
            var r = Corre("Reimpresion", Terminal, v["idReferencia"], Clave);
            Assert.Equal(v["idReferencia"], r["idReferencia"]);
            Assert.Equal(v["codigoAutorizacion"], r["codigoAutorizacion"]);
            // The reprint returns the sale's folio and authorisation but stores no rows under its
            // own request id.
            Assert.Empty(Movimientos(r["idSolicitud"]));
        }

        [Fact]
        public void CorteListaLosMovimientosDelDiaYTermina()
        {
            var v = Venta("20", Referencia());
            // The date in yyyy-MM-dd form matches the sale just made, whose folio comes back in
            // the cut.
            var c = Corre("Corte", Terminal, DateTime.Now.ToString("yyyy-MM-dd"));
            Assert.Equal(v["idReferencia"], c["idReferencia"]);
            Assert.Equal("True", c["transaccionExitosa"]);
            Assert.Empty(Movimientos(c["idSolicitud"]));
        }

        [Fact]
        public void LecturaDeUnaSolicitudAnteriorLaRegistraConGuardaMov()
        {
            var v = Venta("30", Referencia());
            // Reading an earlier request returns 2 and adds a GuardaMov row under the sale's id,
            // with type 1 and its folio.
            var l = Corre("Lectura", v["idSolicitud"], Clave);
            Assert.Equal("2", l["estatus"]);
            Assert.Equal(new[] { "GuardaMov", "1", v["idReferencia"] }, Movimientos(v["idSolicitud"]).Single(m => m[0] == "GuardaMov").Take(3));
            // An unknown request id gives 900.
            Assert.Equal("900", Corre("Lectura", "99999999", Clave)["estatus"]);
        }

        [Fact]
        public void SinServidorDeResultadosLaVentaYLaLecturaTerminanConElError()
        {
            // Port 0 makes the system choose a free port; stopping the listener leaves nothing on
            // it, so connections to that URL fail.
            var cerrado = new TcpListener(IPAddress.Loopback, 0);
            cerrado.Start();
            Environment.SetEnvironmentVariable("INICIO_URL_RESULTADO", "http://127.0.0.1:" + ((IPEndPoint)cerrado.LocalEndpoint).Port + "/v2/resultado.ashx");
            cerrado.Stop();
            try
            {
                var v = Venta("10", Referencia());
                // With the results server unreachable, both the sale and the reading end with
                // 9999.
                Assert.Equal("9999", v["estatus"]);
                Assert.Equal("9999", Corre("Lectura", v["idSolicitud"], Clave)["estatus"]);
            }
            finally
            {
                // Running this in finally clears the variable even when an assertion fails, so
                // later runs use the default URL again.
                Environment.SetEnvironmentVariable("INICIO_URL_RESULTADO", null);
            }
        }

        [Fact]
        public void PideIdDenuevoDaElIdDeLaVentaYaHecha()
        {
            var refe = Referencia();
            var v = Venta("12", refe);
            // Where the sale's call (accion) left the gateway's address.
            typeof(ProsePago).GetField("URL", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "http://127.0.0.1:9006/v2/nuevaventa.ashx");
            // Called directly in this process with the sale's reference, terminal and key, it must
            // return the idSolicitud of the sale already made.
            Assert.Equal(v["idSolicitud"], new ProsePago().pideIdDenuevo(0, refe, int.Parse(Terminal), Clave));
        }
    }
}
