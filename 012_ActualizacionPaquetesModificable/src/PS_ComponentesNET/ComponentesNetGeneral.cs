using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace PS_ComponentesNET
{
    /// <summary>
    /// Shared helpers of the suite's .NET components, as 012 calls them: the Delfin catalogue
    /// (Delfin.mdb), DELFIN.INI and the company's ODBC connection string.
    /// </summary>
    public static class ComponentesNetGeneral
    {
        /// <summary>
        /// Runs a scalar statement (a COUNT) on the catalogue; opens and closes the connection.
        /// </summary>
        public static object CuentaRegistrosOLE(string sentencia, OleDbConnection conexion)
        {
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = sentencia;
            conexion.Open();
            object cuenta = comando.ExecuteScalar();
            conexion.Close();
            return cuenta;
        }

        /// <summary>
        /// Reads encabezado/campo from DELFIN.INI in the folder Path; "(error)" when the key is missing.
        /// </summary>
        public static string LeerArchivoINI(string encabezado, string campo, string Path)
        {
            return PS_AgregadosPDV.clases.clsGeneral.LeerArchivoINI(encabezado, campo, Path);
        }

        /// <summary>
        /// Opens the given connection and closes it after filling (as 020's clsBaseDatos does).
        /// </summary>
        public static DataTable ObtieneDatosParaDataTableDelfin(string sentencia, OleDbConnection conexion)
        {
            conexion.Open();
            DbDataAdapter da;
            DataTable Datos;
            DbProviderFactory proveedor = null;

            proveedor = DbProviderFactories.GetFactory("System.Data.OleDb");
            DbCommand comando = proveedor.CreateCommand();
            comando.CommandText = sentencia;
            comando.Connection = conexion;
            da = proveedor.CreateDataAdapter();
            da.SelectCommand = comando;
            Datos = new DataTable();
            da.Fill(Datos);
            conexion.Close();
            return Datos;
        }

        /// <summary>
        /// The company's connection, read from the tipoconexion column of tblEmpresas in the
        /// catalogue at rutaMdb, as an ODBC string (a bare DSN name gets "DSN="); strConexion when
        /// the company has none.
        /// </summary>
        public static string ObtieneDSN(string strConexion, string IdEmpresa, string rutaMdb, string tipoconexion)
        {
            OleDbConnection conexion = new OleDbConnection("PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + rutaMdb);
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = "SELECT " + tipoconexion + " FROM tblEmpresas WHERE NUM_EMP = ?";
            DbParameter parametroEmpresa = comando.CreateParameter();
            parametroEmpresa.Value = IdEmpresa;
            comando.Parameters.Add(parametroEmpresa);
            conexion.Open();
            object valor = comando.ExecuteScalar();
            conexion.Close();

            if (valor == null || valor == DBNull.Value || valor.ToString().Trim() == "")
                return strConexion;
            string dsn = valor.ToString().Trim();
            return dsn.Contains("=") ? dsn : "DSN=" + dsn;
        }
    }
}
