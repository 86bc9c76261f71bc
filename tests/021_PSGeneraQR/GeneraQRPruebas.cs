using System.IO;
using PS_GeneraQR.BAK;
using Xunit;

namespace Pruebas
{
    public class GeneraQRPruebas
    {
        const string Texto = "Factura FAC-0042 ñandú $1,160.00";

        [Fact]
        public void GeneraQRCadenaImprimeElQRDelTexto()
        {
            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRCadena", Texto, "PDF"));

            Assert.NotNull(pdf);
            Assert.Equal(Texto, Auxiliares018.LeeQR(pdf));
        }

        [Fact]
        public void GeneraQRRutaImagenImprimeLaImagenDelArchivo()
        {
            var imagen = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");
            new QRGenerator1().GenerateAndSaveDisk("desde archivo", imagen);

            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRRutaImagen", imagen, "PDF"));

            Assert.NotNull(pdf);
            Assert.Equal("desde archivo", Auxiliares018.LeeQR(pdf));
        }

        [Fact]
        public void ConTicketTxtOSinImpresoraNoSeImprimeNada()
        {
            Assert.Null(Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "GeneraQRCadena", Texto, "Ticket.txt"), 6));
            Assert.Null(Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "QR1Imprimir_QRCodeImagen", "", "x.jpg", Texto), 6));
        }

        [Fact]
        public void GenerateDevuelveElQRComoJpeg()
        {
            var archivo = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");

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
            new QRGenerator1().GenerateAndSaveDisk("anterior", archivo);

            Entorno.Inicio("QR1Generar_QRCodeImagen", Texto, archivo);

            Assert.Equal(Texto, Auxiliares018.LeeQR(archivo));
        }

        [Fact]
        public void Imprimir_QRCodeImagenImprimeElArchivo()
        {
            var imagen = Path.Combine(Entorno.CarpetaNueva(), "qr.jpg");
            new QRGenerator1().GenerateAndSaveDisk(Texto, imagen);

            var pdf = Auxiliares018.NuevoPdf(() => Auxiliares018.Inicio(Entorno.CarpetaNueva(), "aceptar", "QR1Imprimir_QRCodeImagen", "PDF", imagen, Texto));

            Assert.NotNull(pdf);
            Assert.Equal(Texto, Auxiliares018.LeeQR(pdf));
        }
    }
}
