/*
 * Builder that sets up a QRImpresion to print text. It copies the port, path and text from the
 * given parameters, then encodes that text into a QR bitmap and a JPEG stream that the printer
 * reads later.
 */
using System.Text;

namespace PS_GeneraQR.Builder
{
    public class GeneraQRCadena : QRBuilder
    {
        private Models.QRParametros qrParametros= new Models.QRParametros();
        public override void SetOperacion()
        {
            // Operacion 2 makes QRImpresion.OnPrintPage decode Stream instead of loading a file.
            qrGenerador.Operacion= 2;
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
            qrGenerador.sCadenaEnQR= qrParametros.Cadena;
        }
        public override void SetBitMap()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
			ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
			qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
			qrCodeEncoder.QRCodeScale = 3;
			qrCodeEncoder.QRCodeVersion = 7;
			qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
			// Reads the text stored by SetCadenaQR, so SetCadenaQR must run first, which is the
			// order DirectorGeneraQR uses.
			System.Drawing.Bitmap img = qrCodeEncoder.Encode(qrGenerador.sCadenaEnQR, System.Text.Encoding.UTF8);
			img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            // Rewinds so the Bitmap built from this stream at print time starts reading at the
            // JPEG header.
            stream.Position = 0;
            qrGenerador.lImage = img;
            qrGenerador.Stream = stream;
        }
    }
}
