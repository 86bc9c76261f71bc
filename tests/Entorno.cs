using System;
using System.Diagnostics;
using System.IO;

namespace Pruebas
{
    /// <summary>Where the suite and its running services are (set by servicios.sh test).</summary>
    public static class Entorno
    {
        public static readonly string Raiz = Environment.GetEnvironmentVariable("SUITE_RAIZ")
            ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        public static readonly string Servicios = Environment.GetEnvironmentVariable("SUITE_SERVICIOS")
            ?? Path.Combine(Raiz, ".servicios");

        /// <summary>A new empty folder for one test.</summary>
        public static string CarpetaNueva()
        {
            var d = Path.Combine(Path.GetTempPath(), "pruebas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>Runs the start, Inicio.exe, as the README does, and returns what it printed.</summary>
        public static string Inicio(params string[] args)
        {
            var exe = Path.Combine(Raiz, "Inicio", "bin", "Debug", "net48", "Inicio.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var p = Process.Start(psi))
            {
                var salida = p.StandardOutput.ReadToEndAsync();
                var errores = p.StandardError.ReadToEndAsync();
                // A job that waits for an answer nobody gives ends the test, not the run.
                var termino = p.WaitForExit(180000);
                if (!termino)
                    p.Kill();
                p.WaitForExit();
                // Mono's X11 driver sometimes writes this warning to stderr; it is no part of a job's output.
                return (salida.Result + errores.Result).Replace("Could not set X locale modifiers\n", "")
                    + (termino ? "" : "\n(Inicio no terminó en 180 s)");
            }
        }
    }
}
