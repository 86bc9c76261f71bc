/*
 * Runs single commands of the program, through Entorno.Inicio or through Auxiliares018.Inicio
 * where a dialog needs an answer, and compares their trimmed output with expected text. The
 * commands cover certificate and key validation, Base64 helpers, amounts in words, a query dump,
 * INI read and write, the QR of a stamped invoice, and sending mail. Printing and mail are
 * observed through the cups-pdf queue and the local SMTP sink from Auxiliares018.
 */
using System;
using System.IO;
using LorroRo;
using Xunit;

namespace Pruebas
{
    public class LorroRoPruebas
    {
        /// <summary>
        /// The certificate and key are read from 011's test data folder, so these tests need those
        /// files.
        /// </summary>
        static string Dato(string nombre) => Path.Combine(Entorno.Raiz, "tests", "011_LansaNix", "datos", nombre);
        const string Dsn = "DSN=LorroRo";

        [Fact]
        public void ValidaDatosSATAceptaElCertificadoConSuLlave()
        {
            // "12345678a" is the password that opens csd.key; a wrong one must give the decryption
            // error and False.
            var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "ValidaDatosSAT", "12345678a", Dato("csd.cer"), Dato("csd.key"));

            Assert.StartsWith("True", salida);
        }

        [Fact]
        public void ValidaDatosSATConOtraContraseñaMuestraElErrorYDevuelveFalse()
        {
            var salida = Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "ValidaDatosSAT", "otra", Dato("csd.cer"), Dato("csd.key"));

            Assert.Contains("[Northwind FE (DLL)] No se pudo descifrar la llave privada", salida);
            Assert.Contains("\nFalse", salida.Replace("\r", ""));
        }

        [Fact]
        public void HelperBase64EncodeDaElArchivoEnBase64()
        {
            // The command's output must match .NET's Base64 of the same bytes.
            Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(Dato("csd.cer"))), Entorno.Inicio("HelperBase64Encode", Dato("csd.cer")).Trim());
        }

        [Fact]
        public void Base64DecodeDevuelveLoQueCifroBase64Encode()
        {
            // Only the round trip is checked: the encoded text differs from the input and decodes
            // back to it.
            var cifrado = Entorno.Inicio("Base64Encode", "contraseña de licencia").Trim();

            Assert.NotEqual("contraseña de licencia", cifrado);
            Assert.Equal("contraseña de licencia", Entorno.Inicio("Base64Decode", cifrado).Trim());
        }

        [Fact]
        public void NumeroALetrasEscribeElImporteConLaMonedaDeLaTienda()
        {
            Assert.Equal("MIL DOSCIENTOS TREINTA Y CUATRO PESOS 56/100 M.N.", Entorno.Inicio("NumeroALetras", Dsn, "1234.56").Trim());
            // 15.05 checks that the cents keep their leading zero, as 05/100.
            Assert.Equal("QUINCE PESOS 05/100 M.N.", Entorno.Inicio("NumeroALetras", Dsn, "15.05").Trim());
        }

        [Fact]
        public void BuscarEnTablaFEDevuelveLasFilasDeLaConsulta()
        {
            var salida = Entorno.Inicio("BuscarEnTablaFE", Dsn, "SELECT COD_MON, ABREVIA FROM tblMonedas ORDER BY COD_MON");

            // A header line, then one line per row, with columns joined by "|".
            Assert.Equal("COD_MON|ABREVIA\n1|M.N.\n2|USD", salida.Trim().Replace("\r", ""));
        }

        [Fact]
        public void LoQueSeEscribeEnDelfinIniSeLeeDespues()
        {
            var carpeta = Entorno.CarpetaNueva();

            Entorno.Inicio("EscribirArchivoINI", carpeta, "TICKET", "PUERTO", "PDF");

            Assert.Equal("PDF", Entorno.Inicio("LeerArchivoINI", carpeta, "TICKET", "PUERTO").Trim());
            // A key that is not present reads back as "(error)".
            Assert.Equal("(error)", Entorno.Inicio("LeerArchivoINI", carpeta, "TICKET", "OTRA").Trim());
        }

        [Fact]
        public void ElQRDeUnaFacturaTimbradaLlevaRfcsTotalYFolioFiscal()
        {
            var carpeta = Entorno.CarpetaNueva();

            // FAC00900 is already stamped in the database, so only the QR image is generated, with
            // a total of 1160.00.
            Auxiliares018.Inicio(carpeta, "aceptar", "Generar_QRCodeImagen", Dsn, "FAC00900");

            Assert.Equal("?re=EPR010101AB1&rr=PELJ800101AB2&tt=1160.00&id=5F1A2B3C-4D5E-4F60-8A9B-0C1D2E3F4A5B",
                Auxiliares018.LeeQR(Path.Combine(carpeta, @"C:\FE_Imagen.jpg")));
        }

        [Fact]
        public void ElQRSeImprimeEnLaImpresoraDeDelfinIni()
        {
            var carpeta = Entorno.CarpetaNueva();
            // PUERTO names the tests' own print queue, so what is printed lands as a PDF that
            // NuevoPdf can find.
            File.WriteAllText(Path.Combine(carpeta, "DELFIN.INI"), "[TICKET]\r\nPUERTO=" + Auxiliares018.Cola + "\r\n");
            Auxiliares018.Inicio(carpeta, "aceptar", "Generar_QRCodeImagen", Dsn, "FAC00900");

            // The QR image from the previous step is what gets printed; NuevoPdf returns null if
            // no job PDF appears within its default 20 seconds.
            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(carpeta, "aceptar", "Imprimir_QRCodeImagen", carpeta));

            Assert.NotNull(pdf);
            Assert.Contains("&id=5F1A2B3C-4D5E-4F60-8A9B-0C1D2E3F4A5B", Auxiliares018.LeeQR(pdf));
        }

        [Fact]
        public void ConTicketTxtComoImpresoraNoSeImprimeNada()
        {
            var carpeta = Entorno.CarpetaNueva();
            File.WriteAllText(Path.Combine(carpeta, "DELFIN.INI"), "[TICKET]\r\nPUERTO=Ticket.txt\r\n");

            // Any other name goes to the print system, which fails on a queue that does not exist.
            Assert.DoesNotContain("Exception", Auxiliares018.Inicio(carpeta, "aceptar", "Imprimir_QRCodeImagen", carpeta));
        }

        [Fact]
        public void EmailSendEntregaElCorreoAlServidorSmtp()
        {
            using (var buzon = new Auxiliares018.BuzonSmtp())
            {
                var adjunto = Path.Combine(Entorno.CarpetaNueva(), "factura.txt");
                File.WriteAllText(adjunto, "FAC00900");

                // Arguments are sender, password, recipient, subject, body, host, port and
                // attachment; the port is the sink's free one.
                var salida = Entorno.Inicio("EnviaCorreo", "facturas@tienda.local", "clave", "juan@correo.local", "Factura FAC00900",
                    "Su factura", "127.0.0.1", buzon.Puerto.ToString(), adjunto);

                Assert.Equal("Enviado", salida.Trim());
                var recibido = buzon.Recibido.ToString();
                Assert.Contains("Subject: Factura FAC00900", recibido);
                Assert.Contains("factura.txt", recibido);
            }
        }
    }
}
