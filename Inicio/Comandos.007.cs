/*
 * Builds a two-page document in the viewer control, shows it, prints it and saves it to a file,
 * then loads the file back after starting a new document. Each return value and each viewer event
 * is printed to the console. The steps run from Shown through BeginInvoke so the control is on
 * screen first. A timer closes the form afterwards, which ends Application.Run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxVIEWPR32Lib;
using Sustitutos;

namespace Inicio
{
    // 007_AxVIEWPR32Lib: the report viewer on a form: builds a two-page document, shows, prints, saves and loads it.
    public static partial class Comandos
    {
        [Comando("<texto de la página 1> <texto de la página 2> <archivo donde guardar> [imagen para la página 1] [segundos abierta]")]
        public static int VisorReporte(string[] a)
        {
            // A missing value means zero seconds, which closes the form right after the steps. A
            // non-numeric value throws before the form is built.
            int segundos = a.Length > 4 ? int.Parse(a[4]) : 0;
            var forma = new Form { Text = "ViewPro", ClientSize = new Size(440, 560) };
            var visor = new AxViewPro { Location = new Point(0, 0), Size = new Size(440, 560) };
            forma.Controls.Add(visor);
            AxStandIn.Attach(visor);

            visor.NewPageBefore += (s, e) => Console.WriteLine("evento NewPageBefore " + e.pageNum);
            visor.NewPageAfter += (s, e) => Console.WriteLine("evento NewPageAfter " + e.pageNum);
            visor.NewPrintJob += (s, e) => Console.WriteLine("evento NewPrintJob");
            visor.NewPrintPage += (s, e) => Console.WriteLine("evento NewPrintPage " + e.pageNum);
            visor.NewPrintPageAfter += (s, e) => Console.WriteLine("evento NewPrintPageAfter " + e.pageNum);
            visor.NewPrintJobAfter += (s, e) => Console.WriteLine("evento NewPrintJobAfter");
            visor.UpdateDocument += (s, e) => Console.WriteLine("evento UpdateDocument");
            visor.Error += (s, e) => Console.WriteLine("evento Error " + e.number + " " + e.description);

            forma.Shown += (s, e) => forma.BeginInvoke(new Action(() =>
            {
                try
                {
                    // The document name is the save file's name without directory or extension, so
                    // "out/reporte.dat" gives "reporte".
                    visor.SetDocName(Path.GetFileNameWithoutExtension(a[2]));
                    visor.StartDoc();
                    visor.DrawText(100, 100, a[0]);
                    visor.DrawLine2(100, 130, 750, 130);
                    // The image is optional. An empty a[3] skips it, so a[4] can be given without
                    // an image.
                    if (a.Length > 3 && a[3] != "")
                        Console.WriteLine("DrawPicture=" + visor.DrawPicture(a[3], 100, 160, 200, 200));
                    // NewPage ends page 1, so the rectangle and the second text land on page 2.
                    visor.NewPage();
                    visor.DrawRectangle2(80, 80, 690, 80);
                    visor.DrawText(100, 100, a[1]);
                    Console.WriteLine("EndDoc páginas=" + visor.EndDoc());
                    Console.WriteLine("ShowPage(2)=" + visor.ShowPage(2));
                    // Pumps messages so the page just shown is painted before printing starts.
                    Application.DoEvents();
                    Console.WriteLine("PrintPages(1,2)=" + visor.PrintPages(1, 2));
                    Console.WriteLine("SaveDocument=" + visor.SaveDocument(a[2]));
                    // A new document is started before loading, so the page count printed next can
                    // be compared with the one EndDoc returned.
                    visor.StartDoc();
                    Console.WriteLine("LoadDocument páginas=" + visor.LoadDocument(a[2]));
                    Console.WriteLine("ShowPage(2)=" + visor.ShowPage(2));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                // 0 seconds gives a 1 ms interval. The timer starts after the try/catch, so the
                // form closes even after an error.
                var t = new Timer { Interval = 1 + 1000 * segundos };
                t.Tick += (s2, e2) => { t.Stop(); forma.Close(); };
                t.Start();
            }));
            Application.Run(forma);
            return 0;
        }
    }
}
