// Stand-in for the PN4002 pin pad (the device), for the SDK stand-in in stubs/PN4002. socat puts it behind a pty
// (the pad's serial port); it talks one line per order on standard input and output:
//   PING          -> PN4002 <serial>
//   KEYS <key>    -> OK          (stores the working key loaded by the SDK)
//   READ <amount> -> <pan>|<entry mode>|<name>|<expiry>   the card the customer presents: the first line of the
//                    card file (argument 1; the default card when missing), or ERR when it holds NINGUNA
using System;
using System.IO;

namespace PinPad
{
    static class Programa
    {
        static void Main(string[] args)
        {
            string archivoTarjeta = args.Length > 0 ? args[0] : "tarjeta";
            string llave = "";
            string linea;
            while ((linea = Console.ReadLine()) != null)
            {
                linea = linea.Trim();
                if (linea == "PING")
                    Console.WriteLine("PN4002 SIM0001");
                else if (linea.StartsWith("KEYS "))
                {
                    llave = linea.Substring(5);
                    Console.WriteLine(llave.Length == 32 ? "OK" : "ERR Llave invalida");
                }
                else if (linea.StartsWith("READ"))
                {
                    string tarjeta = File.Exists(archivoTarjeta) ? File.ReadAllText(archivoTarjeta).Trim() : "4111111111111111|05|JUAN PEREZ|1228";
                    if (llave.Length == 0) Console.WriteLine("ERR PinPad sin llaves");
                    else if (tarjeta == "NINGUNA") Console.WriteLine("ERR Tarjeta no presentada");
                    else Console.WriteLine(tarjeta);
                }
                else if (linea.Length > 0)
                    Console.WriteLine("ERR Orden desconocida");
                Console.Out.Flush();
            }
        }
    }
}
