using System;
using System.Linq;

namespace Pruebas
{
    public static class InicioX
    {
        /// <summary>Entorno.Inicio for a command that touches Windows Forms, without the warning Mono's X11 driver
        /// sometimes writes to stderr ("Could not set X locale modifiers").</summary>
        public static string Inicio(params string[] args)
        {
            var lineas = Entorno.Inicio(args).Split('\n').Where(l => l != "Could not set X locale modifiers");
            return string.Join("\n", lineas);
        }
    }
}
