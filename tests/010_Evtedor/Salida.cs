using System.Collections.Generic;

namespace Pruebas
{
    /// <summary>What an Inicio command printed, as its "Name: value" lines ("" holds the whole text).</summary>
    public static class Salida
    {
        public static Dictionary<string, string> Campos(string salida)
        {
            var d = new Dictionary<string, string> { { "", salida } };
            foreach (var l in salida.Split('\n'))
            {
                int i = l.IndexOf(": ");
                if (i > 0) d[l.Substring(0, i)] = l.Substring(i + 2).TrimEnd('\r');
            }
            return d;
        }
    }
}
