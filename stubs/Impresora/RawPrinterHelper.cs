// Stand-in for the Windows spooler's raw printing helper (winspool OpenPrinter/WritePrinter): sends the
// text unchanged as one raw job to the print queue of that name, through CUPS (lp -d NAME -o raw).
using System;
using System.Diagnostics;
using System.Text;

public class RawPrinterHelper
{
    public static bool SendStringToPrinter(string szPrinterName, string szString)
    {
        var psi = new ProcessStartInfo("lp", "-d \"" + szPrinterName + "\" -o raw -s")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        try
        {
            using (var p = Process.Start(psi))
            {
                byte[] datos = Encoding.UTF8.GetBytes(szString);
                p.StandardInput.BaseStream.Write(datos, 0, datos.Length);
                p.StandardInput.Close();
                p.StandardOutput.ReadToEnd();
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode == 0;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }
}
