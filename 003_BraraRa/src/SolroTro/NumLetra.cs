/*
 * Spells a peso amount in Spanish words for tickets. Convertir splits the value into whole pesos
 * and cents. enteros breaks the pesos into millions, thousands and the rest, and cientos spells
 * each group below 1000.
 */
using System;
using System.Globalization;

namespace SolroTro
{
    /// <summary>
    /// Importe con letra para los tickets: "ciento veinte pesos 50/100 M.N.".
    /// </summary>
    internal class NumLetra
    {
        /// <summary>
        /// Indexed directly by values 0 to 29, which each have their own word; index 0 is empty, so
        /// a zero part adds nothing.
        /// </summary>
        private static readonly string[] Unidades = { "", "un", "dos", "tres", "cuatro", "cinco", "seis", "siete", "ocho", "nueve",
            "diez", "once", "doce", "trece", "catorce", "quince", "dieciséis", "diecisiete", "dieciocho", "diecinueve",
            "veinte", "veintiún", "veintidós", "veintitrés", "veinticuatro", "veinticinco", "veintiséis", "veintisiete", "veintiocho", "veintinueve" };
        private static readonly string[] Decenas = { "", "", "", "treinta", "cuarenta", "cincuenta", "sesenta", "setenta", "ochenta", "noventa" };
        private static readonly string[] Centenas = { "", "ciento", "doscientos", "trescientos", "cuatrocientos", "quinientos",
            "seiscientos", "setecientos", "ochocientos", "novecientos" };

        public string Convertir(string num, bool mayusculas)
        {
            // Parsed with the current culture, sign dropped and rounded to cents. Example: 120.50
            // gives entero 120 and centavos 50, spelled ciento veinte pesos 50/100 M.N.
            decimal valor = Math.Round(Math.Abs(decimal.Parse(num, NumberStyles.Number, CultureInfo.CurrentCulture)), 2);
            long entero = (long)Math.Truncate(valor);
            int centavos = (int)((valor - entero) * 100);

            string letras = (entero == 0) ? "cero" : enteros(entero);
            // Exact millions take de pesos, as in un millón de pesos; 1 gives un peso 00/100 M.N.
            letras += (entero == 1) ? " peso " : ((entero > 0 && entero % 1000000 == 0) ? " de pesos " : " pesos ");
            letras += centavos.ToString("00") + "/100 M.N.";
            return mayusculas ? letras.ToUpper() : letras;
        }

        private static string enteros(long n)
        {
            if (n >= 1000000)
            {
                long millones = n / 1000000;
                // Millions recurse, so 2500000 gives dos millones quinientos mil.
                string texto = (millones == 1) ? "un millón" : enteros(millones) + " millones";
                return (n % 1000000 == 0) ? texto : texto + " " + enteros(n % 1000000);
            }
            if (n >= 1000)
            {
                long miles = n / 1000;
                string texto = (miles == 1) ? "mil" : cientos((int)miles) + " mil";
                return (n % 1000 == 0) ? texto : texto + " " + cientos((int)(n % 1000));
            }
            return cientos((int)n);
        }

        private static string cientos(int n)
        {
            // Exactly 100 is cien, while 120 becomes ciento plus veinte.
            if (n == 100)
                return "cien";
            string texto = Centenas[n / 100];
            int resto = n % 100;
            if (resto == 0)
                return texto;
            // Values of 30 and above join tens and units with y, so 45 gives cuarenta y cinco.
            string decenas = (resto < 30) ? Unidades[resto]
                : Decenas[resto / 10] + ((resto % 10 == 0) ? "" : " y " + Unidades[resto % 10]);
            return (texto.Length == 0) ? decenas : texto + " " + decenas;
        }
    }
}
