using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Pruebas
{
    /// <summary>The ticket printer stand-in (raw CUPS queue TICKETS, jobs appended to tickets.txt), the
    /// pin-pad simulators' control ports and 010's gateway (a worktree's own, as servicios.sh sets them).</summary>
    public static class Tickets
    {
        public static readonly string Impresora = Environment.GetEnvironmentVariable("IMPRESORA_TICKETS") ?? "TICKETS";
        public static readonly string Gateway010 = "127.0.0.1:" + (Environment.GetEnvironmentVariable("GATEWAY010_PUERTO") ?? "9010");
        public static readonly int Pad010 = int.Parse(Environment.GetEnvironmentVariable("PAD010_PUERTO") ?? "9210");
        public static readonly int PinPad013 = int.Parse(Environment.GetEnvironmentVariable("PINPAD013_PUERTO") ?? "9213");
        static readonly string Archivo = Path.Combine(Entorno.Servicios, "tickets.txt");

        /// <summary>Runs the job and returns what it printed, once the queue is empty.</summary>
        public static string Imprime(Action trabajo)
        {
            long antes = File.Exists(Archivo) ? new FileInfo(Archivo).Length : 0;
            trabajo();
            for (int i = 0; i < 600 && Cola() != ""; i++)
                Thread.Sleep(100);
            Thread.Sleep(300);
            using (var f = new FileStream(Archivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                f.Seek(antes, SeekOrigin.Begin);
                return new StreamReader(f).ReadToEnd();
            }
        }

        static string Cola()
        {
            var p = Process.Start(new ProcessStartInfo("lpstat", "-o " + Impresora) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string s = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return s.Trim();
        }

        /// <summary>Sets the test card of a pin-pad simulator through its control port ("" = its default card).</summary>
        public static void Tarjeta(int puerto, string tarjeta)
        {
            using (var c = new TcpClient("127.0.0.1", puerto))
            {
                var w = new StreamWriter(c.GetStream());
                w.WriteLine(("TARJETA " + tarjeta).Trim());
                w.Flush();
                new StreamReader(c.GetStream()).ReadLine();
            }
        }
    }
}
