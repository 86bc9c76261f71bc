using System;
using System.Linq;
using System.Reflection;

namespace Inicio
{
    /// <summary>Marks a command of the start: its arguments and what it does.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ComandoAttribute : Attribute
    {
        public string Uso;
        public ComandoAttribute(string uso) { Uso = uso; }
    }

    /// <summary>
    /// The commands, one file per part (Comandos.NNN.cs): each is a static method
    /// <c>int Name(string[] args)</c> marked [Comando], that creates the part's own classes with the given input,
    /// runs one job and prints its result.
    /// </summary>
    public static partial class Comandos
    {
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // Under Mono a blocking web call made on a thread that holds a dialog's WinForms synchronization context
            // (installed by ShowDialog, left after it returns) can wait for ever for its completion: the start keeps none.
            // Without a display no dialog opens, and WinForms can't even start.
            if (Environment.GetEnvironmentVariable("DISPLAY") != null)
                System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false;
            var comandos = typeof(Comandos).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.GetCustomAttribute<ComandoAttribute>() != null)
                .OrderBy(m => m.Name, StringComparer.Ordinal).ToList();
            var comando = args.Length == 0 ? null
                : comandos.FirstOrDefault(m => string.Equals(m.Name, args[0], StringComparison.OrdinalIgnoreCase));
            if (comando == null)
            {
                Console.WriteLine("Uso: Inicio.exe <comando> <argumentos...>");
                foreach (var m in comandos)
                    Console.WriteLine("  " + m.Name + " " + m.GetCustomAttribute<ComandoAttribute>().Uso);
                return args.Length == 0 ? 0 : 2;
            }
            try
            {
                return (int)comando.Invoke(null, new object[] { args.Skip(1).ToArray() });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return 1;
            }
        }
    }
}
