using System.IO;
using PS_DescargarFtp;
using Xunit;

namespace Pruebas
{
    public class DescargaFtpPruebas
    {
        [Fact]
        public void DescargaUnArchivoDelServidorFtp()
        {
            // Seeds entrada/precios.txt with known content, so the downloaded copy can be compared
            // to it.
            Directory.CreateDirectory(Path.Combine(Entorno.Servicios, "ftp", "entrada"));
            File.WriteAllText(Path.Combine(Entorno.Servicios, "ftp", "entrada", "precios.txt"), "ART001|12.50");
            var destino = Entorno.CarpetaNueva();

            var salida = Entorno.Inicio("DescargarDesdeFtpAlArchivo", destino, "127.0.0.1:2121", "entrada", "pos", "pos", "precios.txt", "copia.txt");

            Assert.StartsWith("True", salida);
            Assert.Equal("ART001|12.50", File.ReadAllText(Path.Combine(destino, "copia.txt")));
        }

        [Fact]
        public void UnArchivoQueNoExisteDevuelveFalseConElMensaje()
        {
            var ftp = new DescargaFtp();

            Assert.False(ftp.DescargarDesdeFtp(Entorno.CarpetaNueva(), "127.0.0.1:2121", "entrada", "pos", "pos", "no-existe.txt"));
            // 550 is the FTP reply for an unavailable file, and the server's reply is expected in
            // MensajeDevuelto.
            Assert.Contains("550", ftp.MensajeDevuelto);
        }
    }
}
