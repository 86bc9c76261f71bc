/*
 * Encodes text as QR code JPEG images, either into a memory stream or to a file, and prints an
 * existing image file on a named printer. Each encoding method builds its own encoder with the
 * same fixed settings, so changing one leaves the others as they are. Printing goes through a
 * PrintDocument whose page handler reads the image path from a field, which the print entry point
 * sets before starting the job.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Drawing.Printing;
using ThoughtWorks.QRCode;
using System.Runtime.InteropServices;
using ThoughtWorks.QRCode.Codec.Data; 
using ThoughtWorks.QRCode.Codec;

namespace PS_GeneraQR.BAK
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class QRGenerator1
    {
        /// <summary>
        /// Genera Imagen QR
        /// </summary>
        /// <param name="dataToEncode"></param>
        /// <returns></returns>
        public Stream Generate(string dataToEncode)
		{
			MemoryStream stream = new MemoryStream();
			ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
			// Byte mode with UTF-8 input: at version 7, level M, the code holds 122 bytes, and a
			// non-ASCII character takes two to four of them.
			qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
			qrCodeEncoder.QRCodeScale = 3;
			// A fixed version gives every code 45 modules per side, each drawn QRCodeScale (3)
			// pixels wide.
			qrCodeEncoder.QRCodeVersion = 7;
			qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
			System.Drawing.Bitmap img = qrCodeEncoder.Encode(dataToEncode, System.Text.Encoding.UTF8);
			img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
			// Rewinds so the caller reads the JPEG from its first byte; the caller owns the stream
			// and must dispose it.
			stream.Position = 0;
			return stream;
}

        /// <summary>
        /// Guarda QR en Disco
        /// </summary>
        /// <param name="dataToEncode"></param>
        /// <param name="path"></param>
		public void GenerateAndSaveDisk(string dataToEncode, string path)
		{
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
			qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
			qrCodeEncoder.QRCodeScale = 3;
			qrCodeEncoder.QRCodeVersion = 7;
			qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
			System.Drawing.Bitmap img = qrCodeEncoder.Encode(dataToEncode, System.Text.Encoding.UTF8);
			img.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
		}

        /// <summary>
        /// Genera Codigo QR
        /// </summary>
        /// <param name="strCadenaEnQR"></param>
        /// <param name="fileName"></param>
        public void Generar_QRCodeImagen(string strCadenaEnQR, string fileName)
        {
            // File.Delete does nothing when the file is absent, so this delete-then-save order
            // also works for a first write.
            System.IO.File.Delete(fileName);
            GeneraQR(strCadenaEnQR, fileName);
        }

        /// <summary>
        /// Crea QR en Disco
        /// </summary>
        /// <param name="data"></param>
        /// <param name="path"></param>
        private void GeneraQR(string data, string path)
        {
            // Saving runs on a new instance; GenerateAndSaveDisk uses none of this instance's
            // state.
            QRGenerator1 qRGenerator = new QRGenerator1();

           qRGenerator.GenerateAndSaveDisk(data, path);
        }


        /// <summary>
        /// Carries the image path from Imprimir_QRCodeImagen to OnPrintPage, which receives only
        /// the print event arguments.
        /// </summary>
        private string rutaArchivoQR = "";

        /// <summary>
        /// Imprime código QR
        /// </summary>
        /// <param name="sPuertoImpresion"></param>
        /// <param name="sRutaArchivoQR"></param>
        [ComVisible(true)]
        public void Imprimir_QRCodeImagen(string sPuertoImpresion, string sRutaArchivoQR, string sCadenaEnQR)
        {
            // A "Ticket.txt" or empty target means no printer, so nothing is queued.
            if (sPuertoImpresion == "Ticket.txt" || sPuertoImpresion == "")
            {
                return;
            }

            // Must be set before Print(), which raises PrintPage and so runs OnPrintPage with this
            // path.
            rutaArchivoQR = sRutaArchivoQR;

            PrintDocument printDocument = new PrintDocument();

            printDocument.PrinterSettings.PrinterName = sPuertoImpresion;
            printDocument.DocumentName = "ImprimirQR";
            printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
            try
            {
                printDocument.PrintController = new StandardPrintController();
                printDocument.Print();
            }
            catch (Exception e)
            {
                // Print failures are written to the console, not shown to the user.
                System.Console.WriteLine("Error: No hay impresora instalada. " + e.Message);
            }
        }

        /// <summary>
        /// Imprime QR
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ppea"></param>
        private void OnPrintPage(Object sender, PrintPageEventArgs ppea)
        {
            try
            {

                Bitmap imagenImprimir = new Bitmap(rutaArchivoQR);
                // Pads the image: drawn at (25,10), it gets 25 px on the left, 5 on the right, 10
                // on top and 40 below, so a 100×100 image gives a 130×150 canvas.
                Bitmap newImage = new Bitmap(imagenImprimir.Width + 30, (imagenImprimir.Height + 50));
                newImage.SetPixel(newImage.Width - 1, newImage.Height - 1, Color.Gray);

                using (Graphics gr = Graphics.FromImage(newImage))
                {
                    gr.DrawImage(imagenImprimir, 25, 10);
                }
                imagenImprimir.Dispose();

                System.Drawing.Graphics graphics = ppea.Graphics;
                // Draws the padded canvas at the page's top-left corner.
                graphics.DrawImage(newImage, 0, 0);

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        


    }
}
