/*
 * Runs the FuncionesSmart commands of 008_NorviDor end to end through Entorno.Inicio and checks
 * the lines each one prints: first "True" or "False", then a message, then "Name: value" fields
 * that Campo reads. Each test instance writes its own PN4002.properties with a random POS_ID, so
 * the bank sees a terminal with no keys until Llaves loads them, and most sale tests call Llaves
 * first. The card the pad presents is chosen by writing the Tarjeta file, which the constructor
 * and Dispose delete. Some tests also check the database through Consulta and the printed PDF
 * through ReciboImpreso.
 */
using System;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Pruebas
{
    // 008_NorviDor: FuncionesSmart through the Inicio commands, against the pin-pad SDK stand-in (stubs/PN4002: pad on
    // /dev/ttyUSB9, bank on 9008, or this checkout's own as servicio.sh sets them), MariaDB (DSN NorviDor), the
    // payments-record service and the PDF printer.
    public class FuncionesSmartPruebas : IDisposable
    {
        /// <summary>
        /// Pipe-separated business data, passed by Caja as the second argument of every sale
        /// command.
        /// </summary>
        const string Empresa = "Tacos El Sol|Av. Juarez|100|06000|Centro|CDMX|CDMX";
        const string Conexion = "DSN=NorviDor";
        /// <summary>
        /// Writing this file picks the card for the next command, as pipe-separated fields. With it
        /// deleted, the pad uses its own card, which a sale reports as "VISA CREDITO
        /// ************1111 entrada 5".
        /// </summary>
        static readonly string Tarjeta = Path.Combine(Entorno.Servicios, "pinpad", "tarjeta");
        /// <summary>
        /// The same variable the commands read. CambioDatosSinPinPadNoTocaLasPropiedades points it
        /// at a missing device so that the pad search fails.
        /// </summary>
        static readonly string Pad = Environment.GetEnvironmentVariable("PN4002_PUERTOS") ?? "/dev/ttyUSB9";
        /// <summary>
        /// Written into SERVER_PORT, and checked again after SmartCambioDatos rewrites the file.
        /// </summary>
        static readonly string Banco = Environment.GetEnvironmentVariable("BANCO008_PUERTO") ?? "9008";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and so its
        /// own terminal id at the bank.
        /// </summary>
        readonly string ajustes = Entorno.CarpetaNueva();

        public FuncionesSmartPruebas()
        {
            Propiedades(ajustes);
            // Clears a card left by an earlier test, so each test starts on the pad's default
            // card.
            File.Delete(Tarjeta);
        }

        // A PN4002.properties for a terminal of its own (the bank keeps the keys per terminal).
        static void Propiedades(string carpeta) => File.WriteAllText(Path.Combine(carpeta, "PN4002.properties"),
            "POS_ID=P" + Guid.NewGuid().ToString("N").Substring(0, 8) + "\r\nCLIENT_ID=C500\r\nPINPAD_PORT=\r\nSERVER_IP=127.0.0.1\r\nSERVER_PORT=" + Banco + "\r\n");

        /// <summary>
        /// Deletes the card again so the next test does not inherit it.
        /// </summary>
        public void Dispose() => File.Delete(Tarjeta);

        /// <summary>
        /// Removes '\r' before splitting, so values taken from CRLF output carry no trailing
        /// carriage return.
        /// </summary>
        static string[] Lineas(string salida) => salida.Replace("\r", "").Split('\n');
        /// <summary>
        /// Takes the first line that starts with the name and ": ", and returns the rest, e.g.
        /// "tipo: 1" gives "1". If no line matches, First throws.
        /// </summary>
        static string Campo(string[] r, string nombre) => r.First(l => l.StartsWith(nombre + ": ")).Substring(nombre.Length + 2);

        /// <summary>
        /// Argument order is command, business data, DSN, settings folder, "PDF", then the
        /// command's own values. For example, Caja("SmartVenta", "10") runs SmartVenta with amount
        /// 10.
        /// </summary>
        string[] Caja(string comando, params string[] args) =>
            Lineas(Entorno.Inicio(new[] { comando, Empresa, Conexion, ajustes, "PDF" }.Concat(args).ToArray()));

        /// <summary>
        /// Loads keys for this instance's terminal, using only its settings folder.
        /// </summary>
        void Llaves() => Assert.StartsWith("True", Entorno.Inicio("SmartIniciaLlaves", ajustes));

        static object Consulta(string sql, params string[] valores)
        {
            using (var cn = new OdbcConnection(Conexion))
            using (var cmd = new OdbcCommand(sql, cn))
            {
                // ODBC parameters are positional, so the values must follow the order of the "?"
                // marks in the SQL.
                foreach (var v in valores) cmd.Parameters.AddWithValue("?", v);
                cn.Open();
                // Gives the first column of the first row. The INSERT in
                // VerificaReenviaLosMovimientosPendientes also goes through here and ignores the
                // result.
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void EncuentraElPinPadEnSuPuertoSerie()
        {
            var r = Lineas(Entorno.Inicio("SmartEncuentraPinPal", ajustes));
            // The first printed line is the port where the pad was found.
            Assert.Equal(Pad, r[0]);
        }

        [Fact]
        public void SinLlavesElBancoNoAutorizaYConLlavesSi()
        {
            // The pad holds a key (loaded for another terminal); this terminal has none at the bank.
            var otra = Entorno.CarpetaNueva();
            // The second folder has another random POS_ID, so the keys loaded through it do not
            // belong to this test's terminal.
            Propiedades(otra);
            Assert.StartsWith("True", Entorno.Inicio("SmartIniciaLlaves", otra));
            // Caja uses this instance's folder, not the second one, so the bank refuses this
            // terminal until Llaves runs on the next line.
            Assert.Equal(new[] { "False", "4012-Terminal sin llaves" }, Caja("SmartVenta", "10").Take(2));
            Llaves();
            Assert.Equal(new[] { "True", "Venta exitosa" }, Caja("SmartVenta", "10").Take(2));
        }

        [Fact]
        public void VentaImprimeElReciboYRegistraElMovimiento()
        {
            Llaves();
            // Taken before the sale; it bounds the hour check and the PDF search.
            var inicio = DateTime.Now;
            var r = Caja("SmartVenta", "125.50");
            // The third line reports the save status: 0 here, and 1 for the rejected card in
            // ElBancoRechazaUnaTarjetaBloqueadaYNoSeRegistra.
            Assert.Equal(new[] { "True", "Venta exitosa", "estatusGuarda: 0" }, r.Take(3));
            Assert.Equal("VISA CREDITO ************1111 entrada 5", Campo(r, "tarjeta"));
            Assert.Equal("1", Campo(r, "tipo"));

            var aut = Campo(r, "autorizacion");
            var hora = (string)Consulta("SELECT HORA_MOVTC FROM serviciomp.movimientos_mp WHERE APROBACION_MOV = ?", aut);
            // The hour is compared with both the start and the end, so a sale that crosses an hour
            // boundary still passes.
            Assert.Contains(hora.Substring(0, 2), new[] { inicio.ToString("HH"), DateTime.Now.ToString("HH") });
            // The cast needs the column to come back as decimal. The row is found by the sale's
            // own authorisation.
            Assert.Equal(125.50m, (decimal)Consulta("SELECT IMPORTE_MOVTC FROM serviciomp.movimientos_mp WHERE APROBACION_MOV = ?", aut));

            // The receipt is found by the authorisation text, so a PDF from another test does not
            // match.
            Assert.Contains("AUTORIZACION " + aut, ReciboImpreso(inicio, aut));
        }

        // The receipt printed by the PDF queue (cups-pdf writes to ~/PDF), as text.
        static string ReciboImpreso(DateTime desde, string texto)
        {
            // cups-pdf writes into this folder; it may not exist until the first job arrives.
            var carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            // Polls up to 100 times with 200 ms pauses, about 20 s, because printing finishes
            // after the command returns.
            for (int i = 0; i < 100; i++)
            {
                if (Directory.Exists(carpeta))
                    foreach (var pdf in new DirectoryInfo(carpeta).GetFiles("*.pdf").Where(f => f.LastWriteTime >= desde.AddSeconds(-1)))
                    {
                        // Only PDFs written from one second before the start are read. pdftotext
                        // with "-" sends the text to standard output.
                        var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf.FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                        var contenido = p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        // Returns the first PDF whose text holds the wanted string. The same files
                        // are read again on each pass until one matches.
                        if (contenido.Contains(texto)) return contenido;
                    }
                Thread.Sleep(200);
            }
            // On timeout it returns "", so the caller's Assert.Contains fails rather than this
            // method throwing.
            return "";
        }

        [Fact]
        public void VentaConPromocionesCobraElImporte()
        {
            // A card with months without interest, under the minimum amount: no prompt, straight to authorisation.
            Llaves();
            var inicio = DateTime.Now;
            // The card is written before the command, since the pad reads it during the sale.
            File.WriteAllText(Tarjeta, "5555555555554444|05|LUIS DIAZ|1229");
            var r = Caja("SmartVentaConPromociones", "173.25");
            Assert.Equal(new[] { "True", "Venta exitosa" }, r.Take(2));
            // The receipt is matched by the formatted amount, since this test does not read the
            // authorisation.
            Assert.Contains("************4444", ReciboImpreso(inicio, "$173.25"));
            // The caller gets the sale's card data, as after venta.
            Assert.Equal("MASTERCARD CREDITO ************4444 entrada 5", Campo(r, "tarjeta"));
        }

        [Fact]
        public void VentaConPropinaYAjusteDePropina()
        {
            Llaves();
            // A sale of 200 with a 30 tip.
            var v = Caja("SmartVentaPropina", "200", "30");
            Assert.Equal(new[] { "True", "Venta exitosa", "estatusGuarda: 0" }, v.Take(3));
            // The "fecha" field holds date and time separated by a space; the adjustment takes
            // them as two separate arguments.
            string aut = Campo(v, "autorizacion"), refe = Campo(v, "referencia"), fecha = Campo(v, "fecha");

            // A wrong authorisation ("000000") with the right reference and date is refused, so
            // the adjustment is tied to the sale's authorisation.
            Assert.Equal("False", Caja("SmartAjustePropina", "200", "45", "000000", refe, fecha.Split(' ')[0], fecha.Split(' ')[1])[0]);
            var a = Caja("SmartAjustePropina", "200", "45", aut, refe, fecha.Split(' ')[0], fecha.Split(' ')[1]);
            Assert.Equal(new[] { "True", "Ajuste exitoso" }, a.Take(2));
            // The adjustment reports tipo 11, against 1 for a sale, 5 for a cancellation and 2 for
            // a return in the other tests.
            Assert.Equal("11", Campo(a, "tipo"));
        }

        [Fact]
        public void CancelaUnaVentaUnaSolaVez()
        {
            Llaves();
            var refe = Campo(Caja("SmartVenta", "100"), "referencia");
            // Cancels by the sale's reference, with the amount written with two decimals.
            var c = Caja("SmartCancelacion", refe, "100.00");
            Assert.Equal(new[] { "True", "Cancelación exitosa", "estatusGuarda: 0" }, c.Take(3));
            Assert.Equal("5", Campo(c, "tipo"));
            // A second cancellation of the same reference is refused with code 94.
            Assert.Equal(new[] { "False", "94-La venta ya fue cancelada o devuelta" }, Caja("SmartCancelacion", refe, "100.00").Take(2));
        }

        [Fact]
        public void DevuelveHastaElImporteDeLaVenta()
        {
            Llaves();
            var aut = Campo(Caja("SmartVenta", "100"), "autorizacion");
            // A return is tied to the sale by its authorisation.
            var d = Caja("SmartDevolucion", "40", aut);
            Assert.Equal(new[] { "True", "Devolución exitosa", "estatusGuarda: 0" }, d.Take(3));
            Assert.Equal("2", Campo(d, "tipo"));
            // Returns add up against the sale: 40 already returned plus 70 makes 110, which is
            // over the sale of 100, so code 13 is given.
            Assert.Equal(new[] { "False", "13-Importe mayor al de la venta" }, Caja("SmartDevolucion", "70", aut).Take(2));
        }

        [Fact]
        public void ElBancoRechazaUnaTarjetaBloqueadaYNoSeRegistra()
        {
            Llaves();
            File.WriteAllText(Tarjeta, "4000000000000002|05|ANA LOPEZ|1127");
            var r = Caja("SmartVenta", "100");
            // A rejected sale still prints the save status, here 1.
            Assert.Equal(new[] { "False", "62-Tarjeta restringida", "estatusGuarda: 1" }, r.Take(3));
            // The field line is still printed, with an empty value, so Campo finds it instead of
            // throwing.
            Assert.Equal("", Campo(r, "autorizacion"));
        }

        [Fact]
        public void RechazaLaCapturaManual()
        {
            Llaves();
            File.WriteAllText(Tarjeta, "4111111111111111|01|JUAN PEREZ|1228");
            // This card makes the sale end with "OPERACION MANUAL NO PERMITIDA".
            Assert.Equal(new[] { "False", "OPERACION MANUAL NO PERMITIDA" }, Caja("SmartVenta", "100").Take(2));
        }

        [Fact]
        public void CambioDatosEscribeLasPropiedadesYDatosLasLee()
        {
            // The arguments are the settings folder, the new POS id and the new client id. The
            // command rewrites the whole properties file.
            Assert.StartsWith("True", Entorno.Inicio("SmartCambioDatos", ajustes, "CAJA9", "CLI9"));
            var texto = File.ReadAllText(Path.Combine(ajustes, "PN4002.properties"));
            Assert.Contains("POS_ID=CAJA9\r\n", texto);
            Assert.Contains("CLIENT_ID=CLI9\r\n", texto);
            // PINPAD_PORT, empty in the file from Propiedades, is now filled with the port the
            // command found.
            Assert.Contains("PINPAD_PORT=" + Pad + "\r\n", texto);
            Assert.Contains("SERVER_PORT=" + Banco, texto);

            // Split on '\n' only, so the exact matches below also require these two lines to carry
            // no '\r'.
            var r = Entorno.Inicio("SmartDatos", ajustes).Split('\n');
            Assert.Equal("NUM_TERMINAL: CAJA9", r[0]);
            Assert.Equal("ID_CLIENTE: CLI9", r[1]);
        }

        [Fact]
        public void CambioDatosSinPinPadNoTocaLasPropiedades()
        {
            var antes = File.ReadAllText(Path.Combine(ajustes, "PN4002.properties"));
            var puertos = Environment.GetEnvironmentVariable("PN4002_PUERTOS");
            // Changes this process's environment, so the command started next sees a device path
            // with no pad on it.
            Environment.SetEnvironmentVariable("PN4002_PUERTOS", "/dev/ttyNADA");
            try
            {
                Assert.Equal(new[] { "False", "No se encontro el PinPad" }, Lineas(Entorno.Inicio("SmartCambioDatos", ajustes, "CAJA9", "CLI9")).Take(2));
            }
            finally
            {
                // Restored in finally, so later commands see the original value even if the
                // assertion fails.
                Environment.SetEnvironmentVariable("PN4002_PUERTOS", puertos);
            }
            // The properties file must be unchanged byte for byte after the failed search.
            Assert.Equal(antes, File.ReadAllText(Path.Combine(ajustes, "PN4002.properties")));
        }

        [Fact]
        public void VerificaReenviaLosMovimientosPendientes()
        {
            // A random approval keeps this row apart from rows left by earlier runs.
            var aprobacion = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The row is inserted with PENDIENTE_BIT 1 before the sale, so the next successful
            // sale finds it pending.
            Consulta("INSERT INTO tblbitacoratc (TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, NUM_TARJETA, REFER_MOVTC, FECHAHORA_TC, IMPORTE_MOVTC, APROBACION_MOV, PENDIENTE_BIT) "
                + "VALUES (1, 'VISA CREDITO', 5, '************1111', 'R-PEND', '261201 101500', 88.40, ?, 1)", aprobacion);
            Llaves();
            Assert.StartsWith("True", Caja("SmartVenta", "10")[0]);

            // After the sale the row is marked as sent (0) and shows up in the payments record
            // with its amount of 88.40.
            Assert.Equal(0, Convert.ToInt32(Consulta("SELECT PENDIENTE_BIT FROM tblbitacoratc WHERE APROBACION_MOV = ?", aprobacion)));
            Assert.Equal(88.40m, (decimal)Consulta("SELECT IMPORTE_MOVTC FROM serviciomp.movimientos_mp WHERE APROBACION_MOV = ?", aprobacion));
        }

        [Fact]
        public void CatalogoTAEYMontosDeUnCarrier()
        {
            Assert.Equal(new[] { "True", "Catálogo TAE" }, Lineas(Entorno.Inicio("SmartCatalogoDescargaTAE", ajustes)).Take(2));
            // Loads the amounts of one carrier, and runs after the catalogue download.
            Assert.Equal(new[] { "True", "Catálogo TAE" }, Lineas(Entorno.Inicio("SmartCargaMontosTAE", ajustes, "TELCEL")).Take(2));
        }

        [Fact]
        public void VentaTAESoloDeUnMontoDelCatalogoYSeConsultaPorSuReferencia()
        {
            // A random reference, so the lookups below match only this test's sale.
            var referencia = "TAE-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // An amount outside the carrier's amounts is refused with code 32, and no sale is made
            // under the reference.
            Assert.Equal(new[] { "False", "32-Monto no disponible" }, Lineas(Entorno.Inicio("SmartVentaTAE", ajustes, "TELCEL", "45", "5512345678", referencia)).Take(2));
            Assert.Equal("True", Lineas(Entorno.Inicio("SmartVentaTAE", ajustes, "TELCEL", "20", "5512345678", referencia))[0]);
            Assert.Equal("True", Lineas(Entorno.Inicio("SmartUltimaVentaTAE", ajustes))[0]);
            Assert.Equal("True", Lineas(Entorno.Inicio("SmartConsultaVentaTAE", ajustes, referencia))[0]);
            // A reference with one extra character is not found, so the lookup matches the
            // reference exactly.
            Assert.Equal(new[] { "False", "35-Venta no encontrada" }, Lineas(Entorno.Inicio("SmartConsultaVentaTAE", ajustes, referencia + "X")).Take(2));
        }

        [Fact]
        public void SaldoTAEDelCliente()
        {
            // C500 is the CLIENT_ID that Propiedades writes for every terminal.
            Assert.Equal("True", Lineas(Entorno.Inicio("SmartSaldoTAE", ajustes, "C500"))[0]);
        }
    }
}
