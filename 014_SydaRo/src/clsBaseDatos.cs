using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SydaRo
{
    /// <summary>
    /// The two connections are static, so every instance shares them. Building a new instance
    /// re-points them at the current cxnBD, and ConexionBD below replaces the ODBC one for all
    /// instances.
    /// </summary>
    class clsBaseDatos
    {
        #region DECLARACIONES

        private static DbConnection conexionMySQL = new OdbcConnection();
        private static SqlConnection conexionMSSQL = new SqlConnection();

        public static String cxnBD = "";
        public static String tipo = "";
        private String sNombreBD;

        internal String mensaje;

        #endregion DECLARACIONES

        #region New Clase

        public clsBaseDatos()
        {
            // The static cxnBD must be set before construction. A string starting with "DSN" goes
            // to ODBC (tipo "MySQL"); any other string goes to SqlClient. A string shorter than
            // three characters throws here.
            if (cxnBD.Substring(0, 3) == "DSN")
            {
                tipo = "MySQL";
                conexionMySQL.ConnectionString = cxnBD;
            }
            else
            {
                tipo = "MSSQL";
                conexionMSSQL.ConnectionString = cxnBD;
            }
        }

        #endregion New Clase

        #region PROCEDIMIENTOS PUBLICOS

        #region public

        /// <summary>
        /// Hace la conexion del odbc solo lo ocupo para verificar que la base de datos existe y hace la conexion
        /// </summary>
        /// <param name="conexion">Cadena de Conexion de la base de datos</param>
        public void ConexionBD(String conexion)
        {
            // The shared ODBC connection is swapped for a new one built from this string, so later
            // ODBC calls from any instance use it. Open errors are swallowed, and sNombreBD then
            // stays unset.
            String conexion2 = conexion;
            conexionMySQL = null;
            conexionMySQL = DbProviderFactories.GetFactory("System.Data.Odbc").CreateConnection();
            conexionMySQL.ConnectionString = conexion2;
            try
            {
                conexionMySQL.Open();
                sNombreBD = conexionMySQL.Database.ToString();
                conexionMySQL.Close();
            }
            catch (Exception ex)
            {
                conexionMySQL.Close();
            }
        }

        /// <summary>
        /// Prueba la conexion a la Base de datos ya con la variable estatica cxnBD
        /// </summary>
        /// <returns>Si es S si se conecta, N no conecta la base de datos</returns>
        public String TestConexion()
        {
            // Any exception while opening or closing is reported as "N", never thrown.
            try
            {
                abreConexion();
                cerrarConexion();
                return "S";
            }
            catch (Exception ex)
            {
                return "N";
            }
        }

        /// <summary>
        /// Abre Conexion de la variable cxnBD, verifica si el tipo es MySQL o MSSQL y decide cual de los 
        /// conectores usar para la conexion.
        /// </summary>
        private void abreConexion()
        {
            // If tipo is neither value, nothing is opened. Otherwise the state is polled every 500
            // ms until the connection reports Open.
            switch (tipo)
            {
                case "MySQL":
                    conexionMySQL.Open();
                    while (conexionMySQL.State != ConnectionState.Open)
                    {
                        Thread.Sleep(500);
                    }

                    break;

                case "MSSQL":
                    conexionMSSQL.Open();
                    while (conexionMSSQL.State != ConnectionState.Open)
                    {
                        Thread.Sleep(500);
                    }

                    break;
            }
        }

        /// <summary>
        /// Cierra Conexion de la variable cxnBD, verifica si el tipo es MySQL o MSSQL y decide cual de los 
        /// conectores usar para la conexion. Es la misma variable cxnBD que la variable abrirConxion()
        /// </summary>
        private void cerrarConexion()
        {
            switch (tipo)
            {
                case "MySQL":
                    conexionMySQL.Close();
                    while (conexionMySQL.State != ConnectionState.Closed)
                    {
                        Thread.Sleep(500);
                    }
                    break;

                case "MSSQL":
                    conexionMSSQL.Close();
                    while (conexionMSSQL.State != ConnectionState.Closed)
                    {
                        Thread.Sleep(500);
                    }
                    break;
            }
        }

        /// <summary>
        /// Agrega los valores como parametros del comando (@p0, @p1, ...); en ODBC se cambian por "?"
        /// </summary>
        private void agregaParametros(DbCommand cmd, Object[] valores)
        {
            // When valores is null, no parameters are added and the text runs as written.
            if (valores == null)
            {
                return;
            }
            for (int i = 0; i < valores.Length; i++)
            {
                DbParameter par = cmd.CreateParameter();
                par.ParameterName = "@p" + i;
                // A null value is sent as DBNull.Value so the provider passes SQL NULL.
                par.Value = valores[i] ?? DBNull.Value;
                cmd.Parameters.Add(par);
                if (tipo == "MySQL")
                {
                    // ODBC binds by position, so each @pN becomes "?" and values must follow the
                    // order of the markers. For example, "A = @p0 AND B = @p1" becomes "A = ? AND
                    // B = ?".
                    cmd.CommandText = Regex.Replace(cmd.CommandText, "@p" + i + "(?!\\d)", "?");
                }
            }
        }

        /// <summary>
        /// Es el Insert
        /// </summary>
        /// <param name="cadena">Es el comando para insertar en la base de datos combinaciones de clases creadas para el proyecto</param>
        /// <returns>Verdadero o Falso</returns>
        public Boolean ejecuta(String cadena)
        {
            mensaje = cadena;
            Boolean tr = false;
            // An empty statement returns false without touching the database.
            if (cadena.Length > 0)
            {
                // A connection string starting with "Data" skips execution and returns false.
                // Strings under four characters throw here.
                if (cxnBD.Substring(0, 4) != "Data")
                {
                    DbCommand cmd = null;
                    switch (tipo)
                    {
                        case "MySQL":
                            cmd = conexionMySQL.CreateCommand();
                            break;

                        case "MSSQL":
                            cmd = conexionMSSQL.CreateCommand();
                            break;
                    }

                    cmd.CommandText = cadena;

                    try
                    {
                        abreConexion();
                        cmd.ExecuteNonQuery();
                        tr = true;
                    }
                    catch (Exception ex)
                    {
                        // The caller only sees false; the error text and the statement stay in
                        // mensaje.
                        mensaje = ex.Message + " --- " + ex.InnerException+ " --- "+cadena;
                        tr = false;
                    }
                    finally
                    {
                        // The connection is closed after every statement, whether it succeeded or
                        // failed.
                        cerrarConexion();
                    }
                }
            }
            return tr;
        }

        /// <summary>
        /// Regresa un datatable de acuerdo a la sentencia
        /// </summary>
        /// <param name="sentencia">Es la consulta que se debera hacer a la base de datos (sentencia MySQL)</param>
        /// <returns>Regresa un datatable</returns>
        public DataTable datatableBD(String sentencia)
        {
            return datatableBD(sentencia, new Object[0]);
        }

        /// <summary>
        /// Regresa un datatable de acuerdo a la sentencia con parametros @p0, @p1, ...
        /// </summary>
        public DataTable datatableBD(String sentencia, params Object[] valores)
        {
            DataTable dRetorna = new DataTable();
            // With a "Data" prefix, an empty table is returned and no query is run.
            if (cxnBD.Substring(0, 4) != "Data")
            {
                mensaje = sentencia;
                DbProviderFactory factory = null;
                String str = "System.Data.";
                switch (tipo)
                {
                    case "MySQL":
                        str = str + "Odbc";
                        break;

                    case "MSSQL":
                        str = str + "SqlClient";
                        break;
                }
                factory = DbProviderFactories.GetFactory(str);

                DbCommand cmd = null;
                cmd = factory.CreateCommand();
                cmd.CommandText = sentencia;
                switch (tipo)
                {
                    case "MySQL":
                        cmd.Connection = conexionMySQL;
                        break;

                    case "MSSQL":
                        cmd.Connection = conexionMSSQL;
                        break;
                }
                agregaParametros(cmd, valores);
                DbDataAdapter da = factory.CreateDataAdapter();
                da.SelectCommand = cmd;
                dRetorna = new DataTable();
                // Fill opens and closes a closed connection by itself, so no abreConexion is
                // needed. Errors here reach the caller, unlike in stringValor.
                da.Fill(dRetorna);
            }
            return dRetorna;
        }

        /// <summary>
        /// Regresa un string de la sentencia hacia la base de datos
        /// Regresa el primer registro de la dabla sql
        /// </summary>
        /// <param name="sentencia">Sentencia MySQL</param>
        /// <returns>String</returns>
        public String stringValor(String sentencia)
        {
            return stringValor(sentencia, new Object[0]);
        }

        /// <summary>
        /// Regresa un string de la sentencia con parametros @p0, @p1, ...
        /// </summary>
        public String stringValor(String sentencia, params Object[] valores)
        {
            String sRetorna = "";
            if (cxnBD.Substring(0, 4) != "Data")
            {
                mensaje = sentencia;
                DbCommand cmd = null;
                switch (tipo)
                {
                    case "MySQL":
                        cmd = conexionMySQL.CreateCommand();
                        break;

                    case "MSSQL":
                        cmd = conexionMSSQL.CreateCommand();
                        break;
                }

                cmd.CommandText = sentencia;
                agregaParametros(cmd, valores);

                try
                {
                    abreConexion();
                    DbDataReader dr = cmd.ExecuteReader();
                    // The first column of the last row read is kept. No rows leaves "".
                    while (dr.Read())
                    {
                        sRetorna = dr.GetValue(0).ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Any error gives "", so callers cannot tell a failure from an empty result.
                    sRetorna = "";
                }
                finally
                {
                    cerrarConexion();
                }
            }
            return sRetorna;
        }
        #endregion

        #endregion




    }

}
