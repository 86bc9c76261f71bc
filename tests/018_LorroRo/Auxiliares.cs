using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Pruebas
{
    /// <summary>Helpers of the 018/021 tests: QR decoding, the cups-pdf output, a local SMTP sink, dialog answers.</summary>
    public static class Auxiliares018
    {
        /// <summary>The text of the QR codes in an image or a PDF (zbarimg; a PDF is rasterised with pdftoppm first).</summary>
        public static string LeeQR(string archivo)
        {
            if (archivo.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                var carpeta = Entorno.CarpetaNueva();
                Ejecuta("pdftoppm", "-png -r 150 \"" + archivo + "\" \"" + Path.Combine(carpeta, "p") + "\"");
                return string.Concat(Directory.GetFiles(carpeta, "*.png").Select(LeeQR));
            }
            return Ejecuta("zbarimg", "-q --raw -Sbinary \"" + archivo + "\"").Trim();
        }

        static string Ejecuta(string programa, string args)
        {
            var psi = new ProcessStartInfo(programa, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 };
            using (var p = Process.Start(psi))
            {
                var salida = p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return salida;
            }
        }

        /// <summary>
        /// The print queue of these tests: a cups-pdf queue of their own, so that what other programs print on the
        /// shared CUPS is never taken for theirs. cups-pdf names each file after its job number.
        /// </summary>
        public const string Cola = "QR018";

        static string CarpetaPdf => Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");

        static string[] Trabajos()
        {
            return Ejecuta("lpstat", "-W all -o " + Cola).Split('\n').Select(l => l.Split(' ')[0]).Where(t => t.StartsWith(Cola + "-")).ToArray();
        }

        /// <summary>Runs the action and waits (some seconds) for the PDF of the job it printed on Cola (null if none).</summary>
        public static string NuevoPdf(Action imprime, int segundos = 20)
        {
            if (Ejecuta("lpstat", "-p " + Cola).Trim() == "")
                Ejecuta("lpadmin", "-p " + Cola + " -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd");
            var antes = Trabajos();
            imprime();
            for (int i = 0; i < segundos * 5; i++)
            {
                var trabajo = Trabajos().Except(antes).FirstOrDefault();
                if (trabajo != null)
                {
                    var sufijo = "job_" + trabajo.Substring(Cola.Length + 1) + ".pdf";
                    var archivo = Directory.Exists(CarpetaPdf) ? Directory.GetFiles(CarpetaPdf).FirstOrDefault(f => f.EndsWith(sufijo)) : null;
                    if (archivo != null && Ejecuta("lpstat", "-o " + Cola).Trim() == "")
                    {
                        Thread.Sleep(300);
                        return archivo;
                    }
                }
                Thread.Sleep(200);
            }
            return null;
        }

        /// <summary>Runs Inicio in the folder given, with the dialogs answered (INICIO_RESPUESTA).</summary>
        public static string Inicio(string carpeta, string respuesta, params string[] args)
        {
            var antes = Environment.CurrentDirectory;
            Environment.SetEnvironmentVariable("INICIO_RESPUESTA", respuesta);
            Environment.CurrentDirectory = carpeta;
            try
            {
                return Entorno.Inicio(args);
            }
            finally
            {
                Environment.CurrentDirectory = antes;
                Environment.SetEnvironmentVariable("INICIO_RESPUESTA", null);
            }
        }

        /// <summary>An SMTP server that takes one message on a free local port and keeps what it got.</summary>
        public sealed class BuzonSmtp : IDisposable
        {
            readonly TcpListener escucha = new TcpListener(IPAddress.Loopback, 0);
            readonly Thread hilo;
            public readonly StringBuilder Recibido = new StringBuilder();
            public int Puerto => ((IPEndPoint)escucha.LocalEndpoint).Port;

            public BuzonSmtp()
            {
                escucha.Start();
                hilo = new Thread(Atiende) { IsBackground = true };
                hilo.Start();
            }

            void Atiende()
            {
                try
                {
                    using (var c = escucha.AcceptTcpClient())
                    using (var s = c.GetStream())
                    {
                        var r = new StreamReader(s, Encoding.ASCII);
                        var w = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        w.WriteLine("220 buzon");
                        string linea;
                        while ((linea = r.ReadLine()) != null)
                        {
                            var orden = linea.Split(' ')[0].ToUpperInvariant();
                            if (orden == "DATA")
                            {
                                w.WriteLine("354 sigue");
                                while ((linea = r.ReadLine()) != null && linea != ".")
                                    lock (Recibido) Recibido.AppendLine(linea);
                                w.WriteLine("250 recibido");
                            }
                            else if (orden == "QUIT")
                            {
                                w.WriteLine("221 adios");
                                break;
                            }
                            else
                                w.WriteLine("250 bien");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public void Dispose()
            {
                escucha.Stop();
            }
        }
    }
}
