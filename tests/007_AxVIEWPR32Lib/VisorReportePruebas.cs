/*
 * One run of the VisorReporte command is shared through Lazy by three tests, which check its page
 * events, its printing and its save-and-reload lines. The no-queue test starts its own run with
 * CUPS_SERVER pointed at a port where nothing answers. To confirm the printout, TextoDelPdf polls
 * the PDF folder for files written since Inicio and converts each one with pdftotext until it
 * finds this run's marker.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Pruebas
{
    // The report viewer on a form (Inicio VisorReporte), printing to the CUPS queue PDF (cups-pdf writes to ~/PDF).
    public class VisorReportePruebas
    {
        /// <summary>
        /// The random token goes into both page texts, so the PDF from this run can be told apart
        /// from older files in the folder.
        /// </summary>
        static readonly string Marca = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
        static readonly string Archivo = Path.Combine(Entorno.CarpetaNueva(), "reporte.vpd");
        /// <summary>
        /// This is taken two seconds before the class is initialised, and any PDF written from then
        /// on is examined.
        /// </summary>
        static readonly DateTime Inicio = DateTime.Now.AddSeconds(-2);
        /// <summary>
        /// The first test to read Value runs the command, and the other tests reuse its output. The
        /// arguments are the page-one text, the page-two text and the save path.
        /// </summary>
        static readonly Lazy<string> Visor = new Lazy<string>(() =>
            Entorno.Inicio("VisorReporte", "VENTAS " + Marca, "TOTAL " + Marca, Archivo));

        [Fact]
        public void ArmaDosPaginasYMuestraLaSegunda()
        {
            var salida = Visor.Value;

            Assert.Contains("evento NewPageBefore 1\nevento NewPageAfter 1\nevento NewPageBefore 2\nevento NewPageAfter 2", salida);
            Assert.Contains("EndDoc páginas=2", salida);
            Assert.Contains("ShowPage(2)=2", salida);
        }

        [Fact]
        public void ImprimeLasPaginasEnLaColaPdf()
        {
            var salida = Visor.Value;

            Assert.Contains("evento NewPrintJob\nevento NewPrintPage 1\nevento NewPrintPageAfter 1\nevento NewPrintPage 2\nevento NewPrintPageAfter 2\nevento NewPrintJobAfter", salida);
            Assert.Contains("PrintPages(1,2)=2", salida);
            var texto = TextoDelPdf("VENTAS " + Marca);
            Assert.Contains("TOTAL " + Marca, texto);
        }

        [Fact]
        public void GuardaYVuelveACargarElDocumento()
        {
            var salida = Visor.Value;

            Assert.Contains("SaveDocument=True", salida);
            Assert.True(File.Exists(Archivo));
            Assert.Contains("LoadDocument páginas=2\nShowPage(2)=2", salida);
        }

        [Fact]
        public void SinColaDeImpresionAvisaErrorYDevuelveCero()
        {
            string salida;
            // The variable is process-wide, so it is cleared in finally, even if Inicio throws,
            // before any other test prints.
            Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:9");
            try
            {
                salida = Entorno.Inicio("VisorReporte", "A", "B", Path.Combine(Entorno.CarpetaNueva(), "r.vpd"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("CUPS_SERVER", null);
            }

            // With no reachable queue, the Error event reports code 4 and PrintPages prints 0
            // pages.
            Assert.Contains("evento Error 4 No printers are installed.", salida);
            Assert.Contains("PrintPages(1,2)=0", salida);
        }

        /// <summary>The text of the PDF cups-pdf wrote since the run that holds the given text (waits for it).</summary>
        static string TextoDelPdf(string buscado)
        {
            // If HOME is unset, the folder under /root is used.
            var carpeta = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
            // The check runs up to 120 times at 500 ms each, about a minute.
            for (var i = 0; i < 120; i++)
            {
                if (Directory.Exists(carpeta))
                    foreach (var pdf in new DirectoryInfo(carpeta).GetFiles("*.pdf").Where(f => f.LastWriteTime >= Inicio))
                    {
                        var texto = PdfATexto(pdf.FullName);
                        if (texto.Contains(buscado)) return texto;
                    }
                Thread.Sleep(500);
            }
            // When nothing matches, "" is returned, so the caller's Contains fails.
            return "";
        }

        static string PdfATexto(string pdf)
        {
            // The argument "-" makes pdftotext write the text to standard output. The path is
            // quoted so spaces survive.
            var psi = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                // Standard output is read to the end before WaitForExit, so the child is not left
                // blocked on a full pipe.
                var texto = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return texto;
            }
        }
    }
}
