using System;
using System.Globalization;

namespace PS_Formatos
{
    /// <summary>The suite's shared formats for SQL text (engine codes as in PS_Conexiones).</summary>
    public static class Formatos
    {
        /// <summary>A complete SQL date literal for the engine, quotes included: '20240131' for SQL
        /// Server (1), '2024-01-31' for MySQL.</summary>
        public static string GenerarFecha(DateTime dFecha, byte bytManejadorBD)
        {
            if (bytManejadorBD == 1)
            {
                return "'" + dFecha.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
            }
            return "'" + dFecha.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        }
    }
}
