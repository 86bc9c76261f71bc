/*
 * Holds everything one print job needs and sends it to a named printer. A builder sets Operacion,
 * the printer name, the path, the text and the image data. ImprimirQR then starts a PrintDocument
 * whose page handler picks the image source from Operacion: the file at sRutaArchivoQR for 1, and
 * the JPEG in Stream for any other value. Either image is padded on a larger canvas before it is
 * drawn at the page's top-left corner. Errors are reported in message boxes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Printing;
using ThoughtWorks.QRCode;
using ThoughtWorks.QRCode.Codec.Data; 
using ThoughtWorks.QRCode.Codec;
using PS_GeneraQR.Builder;

namespace PS_GeneraQR
{
    public class QRImpresion
    {
        public int Operacion { get; set; }
        public Bitmap lImage { get; set; }
        public string sPuertoImpresion { get; set; }
        public string sRutaArchivoQR { get; set; }
        public string sCadenaEnQR { get; set; }
        public MemoryStream Stream { get; set; }

        /// <summary>
        /// Imprime QR
        /// </summary>
        public void ImprimirQR()
        {
            // "Ticket.txt" or an empty name means no printer, so the call returns without
            // printing.
            if (sPuertoImpresion == "Ticket.txt" || sPuertoImpresion == "")
            {
                return;
            }

            PrintDocument printDocument = new PrintDocument();

            printDocument.PrinterSettings.PrinterName = sPuertoImpresion;
            printDocument.DocumentName = "ImprimirQR";
            printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
            try
            {
                printDocument.PrintController = new StandardPrintController();
                // Print() raises PrintPage synchronously, so OnPrintPage runs with the properties
                // as they are set now.
                printDocument.Print();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error: No hay impresora instalada. " + e.Message);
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
                if (Operacion == 1)
                {
                    if (sRutaArchivoQR != "")
                    {
                        Bitmap imagenImprimir = new Bitmap(sRutaArchivoQR);
                        // Drawn at (25,10), the image gets 25 px on the left, 5 on the right, 10
                        // on top and 40 below, so 100×100 becomes 130×150.
                        Bitmap newImage = new Bitmap(imagenImprimir.Width + 30, (imagenImprimir.Height + 50));
                        newImage.SetPixel(newImage.Width - 1, newImage.Height - 1, Color.Gray);

                        using (Graphics gr = Graphics.FromImage(newImage))
                        {
                            gr.DrawImage(imagenImprimir, 25, 10);
                        }
                        // Releases the file that new Bitmap(path) keeps open.
                        imagenImprimir.Dispose();

                        System.Drawing.Graphics graphics = ppea.Graphics;
                        graphics.DrawImage(newImage, 0, 0);
                    }
                    else
                    {
                        // With no path the page prints blank, and this message says why.
                        System.Windows.Forms.MessageBox.Show("Ruta no definida.");
                    }
                }
                else
                {
                    // GDI+ reads from Stream for the whole lifetime of this Bitmap, so the stream
                    // must stay open until drawing ends.
                    Bitmap imagenImprimir = new Bitmap(Stream);
                    Bitmap newImage = new Bitmap(imagenImprimir.Width + 30, (imagenImprimir.Height + 50));
                    newImage.SetPixel(newImage.Width - 1, newImage.Height - 1, Color.Gray);

                    using (Graphics gr = Graphics.FromImage(newImage))
                    {
                        gr.DrawImage(imagenImprimir, 25, 10);
                    }

                    System.Drawing.Graphics graphics = ppea.Graphics;
                    graphics.DrawImage(newImage, 0, 0);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

    }
}
