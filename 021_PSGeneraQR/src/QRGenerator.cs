/*
 * COM-visible entry point: each method fills a QRParametros, has the director build a QRImpresion
 * with the matching builder, then prints it.
 */
using PS_GeneraQR.Builder;
using PS_GeneraQR.Models;
using System.Runtime.InteropServices;
using ThoughtWorks.QRCode.Codec;

namespace PS_GeneraQR
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class QRGenerator
    {
        private DirectorGeneraQR _directorGeneraQR= new DirectorGeneraQR();

        public void GeneraQRRutaImagen(string strRutaArchivo, string strPuertoImpresion)
        {
            var generaQRRutaImagen= new GeneraQRRutaImagen();
            QRParametros qrParametros = new QRParametros();
            qrParametros.RutaArchivo=strRutaArchivo;
            qrParametros.PuertoImpresion=strPuertoImpresion;
            _directorGeneraQR.GeneraQR(generaQRRutaImagen, qrParametros);
            // Each director call starts a new QRImpresion through CrearNuevoQR, so the object from
            // this second call is the one printed.
            QRImpresion QRI= _directorGeneraQR.GeneraQR(generaQRRutaImagen, qrParametros);
            QRI.ImprimirQR();
        }

        public void GeneraQRCadena(string strCadena, string strPuertoImpresion)
        {
            var generaQRCadena= new GeneraQRCadena();
            QRParametros qrParametros = new QRParametros();
            qrParametros.Cadena=strCadena;
            qrParametros.PuertoImpresion=strPuertoImpresion;
            // The QR bitmap is encoded inside this build call, so printing needs no file on disk.
            QRImpresion QRI= _directorGeneraQR.GeneraQR(generaQRCadena, qrParametros);
            QRI.ImprimirQR();
        }
    }
}
