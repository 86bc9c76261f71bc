/*
 * Drives the program's invoicing commands (GeneraFactura, GeneraNomina, ReimpresionFE,
 * CancelaFactura, ConsultarFolios, ActivarLicencia) through Auxiliares018.Inicio, with the dialog
 * answer given as text, and checks three things: the console output, the XML, PDF and QR files
 * left in a fresh folder, and the rows written to the database. Sql is used both to set rows up
 * before a run and to read results after it. Timbra always calls SinTimbrar before stamping, so a
 * folio such as FAC00101, which several tests stamp, starts each of them with neither a stamp row
 * nor a pending row.
 */
using System;
using System.Data.Odbc;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Pruebas
{
    /// <summary>018's invoicing jobs against the stamping-broker and licence stand-ins.</summary>
    public class FacturacionPruebas
    {
        /// <summary>
        /// The same DSN string is queried here and passed to the program's commands, so both sides
        /// read and write one database.
        /// </summary>
        const string Dsn = "DSN=LorroRo";

        /// <summary>Runs SQL on a DSN, the values bound to its ? in order; returns the first value of a query.</summary>
        static string Sql(string dsn, string sql, params string[] valores)
        {
            using (var c = new OdbcConnection(dsn))
            {
                // Each call opens its own connection and closes it on return, so no connection or
                // transaction is held between steps of a test.
                c.Open();
                using (var cmd = new OdbcCommand(sql, c))
                {
                    // ODBC binds parameters by position, not by name, so every value goes in under
                    // the name "?" and the order of valores must match the order of the
                    // placeholders.
                    foreach (var v in valores)
                        cmd.Parameters.AddWithValue("?", v);
                    // Convert.ToString gives "" both for a null result (no row, or a DELETE or
                    // UPDATE) and for a NULL column, which is why the tests compare with "" to
                    // mean either case.
                    return Convert.ToString(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>The folio is again a document that was never stamped nor left pending.</summary>
        static void SinTimbrar(string folio)
        {
            // Both tables are cleared so the folio is neither stamped nor pending; the order does
            // not matter.
            Sql(Dsn, "DELETE FROM tblFacturaElectronica WHERE FOLIO_INTERNO = ?", folio);
            Sql(Dsn, "DELETE FROM tblFEPendientes WHERE FOLIO = ?", folio);
        }

        /// <summary>
        /// Returns Inicio's whole output; the last argument is the mail recipient, which other
        /// tests pass as "" to send no mail.
        /// </summary>
        static string Timbra(string carpeta, string folio, string tipo)
        {
            SinTimbrar(folio);
            return Auxiliares018.Inicio(carpeta, "aceptar", "GeneraFactura", Dsn, folio, tipo, "juan@correo.local");
        }

        /// <summary>
        /// Captures the 36 characters of the UUID attribute (uppercase hex and dashes); with no
        /// match the group is empty and the result is "".
        /// </summary>
        static string Uuid(string texto) => Regex.Match(texto, "UUID=\"([0-9A-F-]{36})\"").Groups[1].Value;

        [Fact]
        public void UnaVentaAceptadaSeTimbraGuardaSuXmlSuFilaYSuQR()
        {
            var carpeta = Entorno.CarpetaNueva();

            var salida = Timbra(carpeta, "FAC00101", "1");

            Assert.StartsWith("[Vista previa] Facturar", salida);
            // Removing "\r" lets the search for a whole "True" line work with either line ending.
            Assert.Contains("\nTrue\n", salida.Replace("\r", ""));
            var xml = File.ReadAllText(Path.Combine(carpeta, "FAC00101.XML"));
            var uuid = Uuid(xml);
            Assert.Contains("tfd:TimbreFiscalDigital", xml);
            Assert.Contains("noIdentificacion=\"7501234567890\"", xml);
            Assert.Contains("<cfdi:InformacionAduanera numero=\"24 24 3807 4000123\"", xml);
            // The UUID stored for the folio must be the same one found in the saved XML's stamp.
            Assert.Equal(uuid, Sql(Dsn, "SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = 'FAC00101'"));
            // On Unix a path beginning with C:\ is not rooted, so Path.Combine looks for a file
            // literally named "C:\FE_Imagen.jpg" inside carpeta; the QR holds issuer RFC, receiver
            // RFC, total and UUID.
            Assert.Equal("?re=EPR010101AB1&rr=PELJ800101AB2&tt=1276.00&id=" + uuid,
                Auxiliares018.LeeQR(Path.Combine(carpeta, @"C:\FE_Imagen.jpg")));
        }

        [Fact]
        public void SinLugarDeExpedicionLaFacturaGuardaSuTimbreYSaleDePendientes()
        {
            SinTimbrar("FAC00101");
            // The folio is first left pending on purpose, to check that a successful stamp removes
            // it from tblFEPendientes.
            Sql(Dsn, "INSERT INTO tblFEPendientes (FOLIO) VALUES ('FAC00101')");
            // The change affects every company row; finally puts back 1 even when the run or its
            // assertion throws.
            Sql(Dsn, "UPDATE tblEmpresa SET EXPEDICION = 9");
            try
            {
                // The empty last argument means no mail is sent for this run.
                Assert.Contains("\nTrue\n", Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraFactura", Dsn, "FAC00101", "1", "").Replace("\r", ""));
            }
            finally
            {
                Sql(Dsn, "UPDATE tblEmpresa SET EXPEDICION = 1");
            }
            Assert.NotEqual("", Sql(Dsn, "SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = 'FAC00101'"));
            // This read happens after EXPEDICION was restored, and the stored place of issue must
            // be 1.
            Assert.Equal("1", Sql(Dsn, "SELECT LUGAR_EXPED FROM tblFacturaElectronica WHERE FOLIO_INTERNO = 'FAC00101'"));
            Assert.Equal("", Sql(Dsn, "SELECT FOLIO FROM tblFEPendientes WHERE FOLIO = 'FAC00101'"));
        }

        [Fact]
        public void SinBrokerLaFacturaQuedaPendienteConElError()
        {
            // The broker address is redirected to a loopback port where the call is expected to
            // fail; the variable is process-wide, so finally clears it.
            Environment.SetEnvironmentVariable("CFDI_BROKER", "http://127.0.0.1:9/BrokerCFDi");
            try
            {
                var salida = Timbra(Entorno.CarpetaNueva(), "FAC00101", "1");

                Assert.Contains("La factura 'FAC00101' no pudo ser generada.", salida);
                Assert.Contains("\nFalse\n", salida.Replace("\r", ""));
            }
            finally
            {
                Environment.SetEnvironmentVariable("CFDI_BROKER", null);
            }
            // A failed stamp must leave the folio in the pending table.
            Assert.Equal("FAC00101", Sql(Dsn, "SELECT FOLIO FROM tblFEPendientes WHERE FOLIO = 'FAC00101'"));
        }

        [Fact]
        public void UnaFacturaGlobalLlevaLaNotaYLasNotasDeVentaEnSuConceptoAgrupado()
        {
            var salida = Timbra(Entorno.CarpetaNueva(), "FAC00104", "1");

            Assert.Contains("\nTrue\n", salida.Replace("\r", ""));
            // Each sale note shows total, subtotal and IVA, for example 928.00 = 800.00 + 128.00
            // (16 % of 800.00); the closing quote proves the description ends after the second
            // note.
            Assert.Contains("VENTAS DEL DIA NV5003($928.00 $800.00 $128.00) NV5004($348.00 $300.00 $48.00)\"", salida);
        }

        [Fact]
        public void UnaVentaCuyaPrefacturaSeRechazaNoSeTimbraNiQuedaPendiente()
        {
            SinTimbrar("FAC00102");

            // Answering "cancelar" turns down the preview, so nothing is stamped and, unlike a
            // broker failure, nothing is left pending.
            var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "cancelar", "GeneraFactura", Dsn, "FAC00102", "1", "");

            Assert.StartsWith("[Vista previa] Cancelar", salida);
            Assert.Contains("\nFalse\n", salida.Replace("\r", ""));
            Assert.Equal("", Sql(Dsn, "SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = 'FAC00102'"));
            Assert.Equal("", Sql(Dsn, "SELECT FOLIO FROM tblFEPendientes WHERE FOLIO = 'FAC00102'"));
        }

        [Fact]
        public void UnaDevolucionSeTimbraComoEgreso()
        {
            // Document type "4" is a return, which must be stamped as egreso and stored with
            // TIPO_COMPROBANTE 2.
            var salida = Timbra(Entorno.CarpetaNueva(), "DEV7001", "4");

            Assert.Contains("\nTrue\n", salida.Replace("\r", ""));
            Assert.Contains("tipoDeComprobante=\"egreso\"", salida);
            Assert.Contains("descripcion=\"BROCA PARA CONCRETO 1/4\"", salida);
            Assert.Equal("2", Sql(Dsn, "SELECT TIPO_COMPROBANTE FROM tblFacturaElectronica WHERE FOLIO_INTERNO = 'DEV7001'"));
        }

        [Fact]
        public void UnaNotaDeCreditoLlevaElIvaDelDocumento()
        {
            var salida = Timbra(Entorno.CarpetaNueva(), "NCR00301", "2");

            Assert.Contains("\nTrue\n", salida.Replace("\r", ""));
            Assert.Contains("descripcion=\"BONIFICACION POR PRONTO PAGO\"", salida);
            // An IVA of 32.00 at 16.00 % corresponds to a taxable base of 200.00.
            Assert.Contains("<cfdi:Traslado impuesto=\"IVA\" tasa=\"16.00\" importe=\"32.00\"", salida);
            Assert.NotEqual("", Sql(Dsn, "SELECT TIMBRE_UUID FROM tblFacturaElectronica WHERE FOLIO_INTERNO = 'NCR00301'"));
        }

        [Fact]
        public void UnAbonoDeDosRenglonesRestaACadaUnoSuParteDelIva()
        {
            var salida = Timbra(Entorno.CarpetaNueva(), "NCR00302", "2");

            Assert.Contains("\nTrue\n", salida.Replace("\r", ""));
            // Each of the two rows names the invoice it credits, and its unit value equals its
            // amount.
            Assert.Contains("descripcion=\"PRONTO PAGO - FAC00101\" valorUnitario=\"200.00\" importe=\"200.00\"", salida);
            Assert.Contains("descripcion=\"PRONTO PAGO - FAC00103\" valorUnitario=\"100.00\" importe=\"100.00\"", salida);
        }

        [Fact]
        public void UnClienteSinCalleSeRechazaConSuMensajeYQuedaPendiente()
        {
            // SinTimbrar is called directly, because this run sends no mail recipient.
            SinTimbrar("FAC00103");

            var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraFactura", Dsn, "FAC00103", "1", "");

            // The receiver's missing street is reported as a validation message, and the folio
            // stays pending.
            Assert.Contains("Información de Receptor: Calle no puede estar vacía", salida);
            Assert.Contains("\nFalse\n", salida.Replace("\r", ""));
            Assert.Equal("FAC00103", Sql(Dsn, "SELECT FOLIO FROM tblFEPendientes WHERE FOLIO = 'FAC00103'"));
        }

        [Fact]
        public void UnReciboDeNominaLlevaHorasDoblesYTriplesYLaIncapacidad()
        {
            var carpeta = Entorno.CarpetaNueva();
            // The UPDATE has no WHERE, so every receipt is reset to unstamped, including person
            // 36's.
            Sql("DSN=LorroRoAsistencias", "UPDATE tblRecibosEnc SET TIMBRE_UUID = NULL, ESTATUS_CFDI = 0");

            var salida = Auxiliares018.Inicio(carpeta, "aceptar", "GeneraNomina", Dsn, "DSN=LorroRoAsistencias", "36", "2024-06", "");

            // Payroll output starts with the result itself, with no preview line before it.
            Assert.StartsWith("True", salida);
            var xml = File.ReadAllText(Path.Combine(carpeta, "NOM00036.XML"));
            Assert.Contains("<nomina:HorasExtra Dias=\"2\" TipoHoras=\"Dobles\" HorasExtra=\"5\"", xml);
            Assert.Contains("TipoHoras=\"Triples\" HorasExtra=\"1\"", xml);
            Assert.Contains("<nomina:Incapacidad DiasIncapacidad=\"2\" TipoIncapacidad=\"2\" Descuento=\"266.66\"", xml);
            Assert.True(File.Exists(Path.Combine(carpeta, "NOM00036.PDF")));
            // The payroll receipt row must hold the UUID of the saved XML, with ESTATUS_CFDI set
            // to 1.
            Assert.Equal(Uuid(xml), Sql("DSN=LorroRoAsistencias", "SELECT TIMBRE_UUID FROM tblRecibosEnc WHERE ID_PERSONA = 36"));
            Assert.Equal("1", Sql("DSN=LorroRoAsistencias", "SELECT ESTATUS_CFDI FROM tblRecibosEnc WHERE ID_PERSONA = 36"));
        }

        [Fact]
        public void LaReimpresionMuestraElPdfDelCfdiTimbradoYLoEnviaPorCorreo()
        {
            // The invoice is stamped first, because a reprint needs an existing stamp.
            Timbra(Entorno.CarpetaNueva(), "FAC00101", "1");
            using (var buzon = new Auxiliares018.BuzonSmtp())
            {
                // The answer gives the dialog sender, recipient and host:port, so the mail goes to
                // the local sink on its free port.
                var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "correo:facturas@tienda.local|juan@correo.local|127.0.0.1:" + buzon.Puerto,
                    "ReimpresionFE", Dsn, "FAC00101");

                Assert.Equal("[Vista previa] Enviar e-mail", salida.Trim().Split('\n')[0].Trim());
                Assert.Contains("[Enviar e-mail] Correo enviado.", salida);
                Assert.DoesNotContain("Error", salida);
                var recibido = buzon.Recibido.ToString();
                Assert.Contains("Subject: Factura FAC00101", recibido);
                // The message must carry an attachment whose file name ends in .pdf.
                Assert.Matches(new Regex(@"filename=\S*\.pdf", RegexOptions.IgnoreCase), recibido);
            }
        }

        [Fact]
        public void UnaFacturaSeCancelaUnaVezYNoDosVeces()
        {
            Timbra(Entorno.CarpetaNueva(), "FAC00101", "1");

            // Both calls use the same cancellation reason, "01"; the second one must find the
            // document already cancelled.
            var primera = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "CancelaFactura", Dsn, "FAC00101", "01");
            var segunda = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "CancelaFactura", Dsn, "FAC00101", "01");

            Assert.Equal("True", primera.Trim().Split('\n')[0].Trim());
            Assert.Contains("La Factura no pudo ser Cancelada.", segunda);
            Assert.Contains("ya estaba cancelado", segunda);
            Assert.Contains("\nFalse", segunda.Replace("\r", ""));
        }

        [Fact]
        public void ConsultarFoliosDevuelveLosTimbresQueQuedan()
        {
            var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "ConsultarFolios", Dsn).Replace("\r", "").Split('\n');

            // -1 and the broker's message in the second line when the query fails.
            Assert.True(long.Parse(salida[0]) > 0, string.Join("\n", salida));
            // On success the second line is empty; the first line is parsed as the count of
            // remaining stamps.
            Assert.Equal("", salida[1]);
        }

        [Fact]
        public void ActivarLicenciaSiempreSeRechaza()
        {
            // The test expects activation to be refused whatever serial and credentials are given.
            var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "ActivarLicencia", Dsn, "SERIE-0001", "pruebas", "pruebas123");

            Assert.Contains("La licencia no pudo ser activada.", salida);
            Assert.Contains("ErrorID: LIC-0001", salida);
            Assert.Contains("\nFalse", salida.Replace("\r", ""));
        }
    }
}
