/*
 * Tests the QR helpers by round trip. The printing commands send a QR to the queue
 * Auxiliares018.Cola, and the QR read back from the PDF that NuevoPdf returns must equal the text
 * sent. The generating commands write a JPEG file, which is then decoded. Images that a test needs
 * in advance are made directly with QRGenerator1.
 */
using System.IO;
using PS_GeneraQR.BAK;
using Xunit;

namespace Pruebas
{
    public class GeneraQRPruebas
    {
        /// <summary>
        /// The ñ, ú, '$' and ',' make the round trip prove that non-ASCII characters and
        /// punctuation survive encoding.
        /// </summary>
        const string Texto = "Factura FAC-0042 ñandú $1,160.00";

        [Fact]
        public void GeneraQRCadenaImprimeElQRDelTexto()
        {
            // Argument order is folder, "aceptar", command, text, printer queue.
            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRCadena", Texto, Auxiliares018.Cola));

            Assert.NotNull(pdf);
            Assert.Equal(Texto, Auxiliares018.LeeQR(pdf));
        }

        [Fact]
        public void GeneraQRRutaImagenImprimeLaImagenDelArchivo()
        {
            var imagen = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");
            // The image is made beforehand, so the test checks only that the command prints that
            // file's QR.
            new QRGenerator1().GenerateAndSaveDisk("desde archivo", imagen);

            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRRutaImagen", imagen, Auxiliares018.Cola));

            Assert.NotNull(pdf);
            Assert.Equal("desde archivo", Auxiliares018.LeeQR(pdf));
        }

        [Fact]
        public void ConTicketTxtOSinImpresoraNoSeImprimeNada()
        {
            // Any other name goes to the print system, which fails on a queue that does not exist.
            Assert.DoesNotContain("Exception", Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRCadena", Texto, "Ticket.txt"));
            // An empty printer name also prints nothing.
            Assert.DoesNotContain("Exception", Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRCadena", Texto, ""));
            // For this command the printer comes first, then the image path, then the text, as the
            // call below also shows.
            Assert.DoesNotContain("Exception", Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "QR1Imprimir_QRCodeImagen", "Ticket.txt", "x.jpg", Texto));
        }

        [Fact]
        public void GenerateDevuelveElQRComoJpeg()
        {
            var archivo = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");

            // Decoding the file at the given path proves the command wrote a JPEG holding the
            // text.
            Entorno.Inicio("QR1Generate", Texto, archivo);

            Assert.Equal(Texto, Auxiliares018.LeeQR(archivo));
        }

        [Fact]
        public void GenerateAndSaveDiskGuardaElQR()
        {
            var archivo = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");

            Entorno.Inicio("QR1GenerateAndSaveDisk", Texto, archivo);

            Assert.Equal(Texto, Auxiliares018.LeeQR(archivo));
        }

        [Fact]
        public void Generar_QRCodeImagenReemplazaElArchivo()
        {
            var archivo = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");
            // Seeding the file with a different QR means the assertion passes only if the command
            // overwrote it.
            new QRGenerator1().GenerateAndSaveDisk("anterior", archivo);

            Entorno.Inicio("QR1Generar_QRCodeImagen", Texto, archivo);

            Assert.Equal(Texto, Auxiliares018.LeeQR(archivo));
        }

        [Fact]
        public void Imprimir_QRCodeImagenImprimeElArchivo()
        {
            var imagen = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");
            new QRGenerator1().GenerateAndSaveDisk(Texto, imagen);

            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "QR1Imprimir_QRCodeImagen", Auxiliares018.Cola, imagen, Texto));

            Assert.NotNull(pdf);
            Assert.Equal(Texto, Auxiliares018.LeeQR(pdf));
        }
    }
}
