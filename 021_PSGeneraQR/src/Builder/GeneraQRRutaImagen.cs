/*
 * Builder that sets up a QRImpresion to print an image file already on disk, taking the port and
 * path from the parameters.
 */
namespace PS_GeneraQR.Builder
{
    public class GeneraQRRutaImagen : QRBuilder
    {
        private Models.QRParametros qrParametros= new Models.QRParametros();
        public override void SetOperacion()
        {
            // Operacion 1 makes OnPrintPage load sRutaArchivoQR.
            qrGenerador.Operacion= 1;
        }

        public override void SetParametros(Models.QRParametros qrParametros)
        {
            this.qrParametros = qrParametros;
        }

        public override void SetPuertoImpresion()
        {
            qrGenerador.sPuertoImpresion= qrParametros.PuertoImpresion;
        }

        public override void SetRutaArchivoQR()
        {
            qrGenerador.sRutaArchivoQR= qrParametros.RutaArchivo;
        }
        public override void SetCadenaQR()
        {
            // There is no text and no bitmap: the image comes from the file at print time.
            qrGenerador.sCadenaEnQR="";
        }
        public override void SetBitMap()
        {

        }
    }
}
