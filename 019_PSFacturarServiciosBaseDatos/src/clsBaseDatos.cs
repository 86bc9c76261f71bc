/*
 * Wraps database access on global settings: each method opens a connection with the global
 * connection string and handler byte, does one operation and closes the connection before
 * returning. The operations fetch a DataTable, fetch one value, run a statement, or open a modal
 * search form. The search passes its result back through global variables, not a return value from
 * the form.
 */
using System.Data; 
namespace PS_FacturarServicios.BaseDatos
{
    class clsBaseDatos
    {
        /// <summary>
        /// Each member's number matches the byte that sCuadroBusca writes to bytTablaBusqueda.
        /// </summary>
        public enum TablaBusqueda
        {
            articulos = 1,
            clientes = 2,
        }
        public DataTable dtBusca (string sentencia)
        {
            DataTable dtDatos;
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
            dtDatos = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, sentencia); 
            cnn.Close();
            return dtDatos;
        }
        public string sBusca(string sentencia)
        {
            string  sValor;
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
            sValor = PS_Conexiones.Conexiones.DevuelveValorConSentencia(cnn, sentencia);
            cnn.Close();
            return sValor;
        }

        public string sCuadroBusca(string sentencia, TablaBusqueda tablaBusca)
        {
            // Stays empty when no search form is shown.
            string sElCodigoElegido = "";
            // A value outside the two cases leaves bytTablaBusqueda at its earlier value, so the
            // form still opens if a previous call set it above zero.
            switch (tablaBusca)
            {
                case TablaBusqueda.articulos:
                    PS_VariablesGlobales.Globales.bytTablaBusqueda = 1;
                    break;
                case TablaBusqueda.clientes:
                    PS_VariablesGlobales.Globales.bytTablaBusqueda = 2;
                    break;
            }
            if (PS_VariablesGlobales.Globales.bytTablaBusqueda > 0)
            {
                System.Data.Common.DbConnection cnn = null;
                cnn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
                BaseDatos.FrmBusqueda frmBusca = new BaseDatos.FrmBusqueda(sentencia, cnn);
                // ShowDialog blocks until the form closes, so the global read next holds the code
                // chosen there.
                frmBusca.ShowDialog();
                sElCodigoElegido = PS_VariablesGlobales.Globales.sCodigoSeleccionado;
                cnn.Close();
            }
            return sElCodigoElegido;

        }
        public void Ejecuta(string sentencia)
        {
            System.Data.Common.DbConnection cnn = null;
            cnn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
            // Runs the statement without returning any result, so it suits updates and inserts.
            PS_Conexiones.Conexiones.EjecutaSentencia(cnn, sentencia); 
            cnn.Close();
        }
    }
}
