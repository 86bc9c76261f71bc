namespace PS_VariablesGlobales
{
    /// <summary>The program's global settings that clsBaseDatos and FrmBusqueda read and set.</summary>
    public static class Globales
    {
        /// <summary>Connection string of the company database.</summary>
        public static string sCadenaDeConexionBD = "";
        /// <summary>Engine code, as PS_Conexiones reads it (1 = SQL Server, else MySQL through ODBC).</summary>
        public static byte bytManejadorBD;
        /// <summary>What FrmBusqueda searches: 1 articles, 2 clients.</summary>
        public static byte bytTablaBusqueda;
        /// <summary>The code picked in FrmBusqueda; "" when nothing was picked.</summary>
        public static string sCodigoSeleccionado = "";
    }
}
