using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.Odbc;
using System.Threading;
using System.Windows.Forms;

namespace PS_Pedimentos
{
    /// <summary>
    /// Wraps either an ODBC or a SQL Server connection, picked by the static tipo. Both connections
    /// are static, so every instance shares them and setting conexionBD or tipo affects all later
    /// instances.
    /// </summary>
    class clsBaseDatos
    {
        #region "Variables"

        private static DbConnection conexionMySQL = new OdbcConnection();
        private static SqlConnection conexionMSSQL = new SqlConnection();
        public  static string conexionBD = "";
        public static string tipo = "";
        private string sNombreBD;
        internal string mensaje = "";
        #endregion

        #region "Constructor"

        public clsBaseDatos()
        {
            // The connection string is copied from the statics at construction time, so tipo and
            // conexionBD must be set before the first instance is created. Any tipo other than
            // "MySQL" or "MSSQL" leaves both strings untouched.
            switch (tipo)
            {
                case "MySQL":
                    conexionMySQL.ConnectionString = conexionBD;
                    break;

                case "MSSQL":
                    conexionMSSQL.ConnectionString = conexionBD;
                    break;
            }
        }

        #endregion

        #region "Metodos y Funciones"

        //! Esta accion setea la conexion y configura la variable conexion.
        /*! 
      Este método se encarga de dar formato y validar la conexion que sera utilizada. 
    */
        public void ConexionBD(string conexion)
        {
            // This local hides the static conexionBD, so the argument only reaches the ODBC
            // connection here and the static stays unchanged.
            string conexionBD = conexion;
            // The shared ODBC connection is replaced with a new one from the factory, so any
            // command created earlier keeps a reference to the old object.
            conexionMySQL = null;
            DbProviderFactory dbFactory = null;
            dbFactory = DbProviderFactories.GetFactory("System.Data.Odbc");
            conexionMySQL = dbFactory.CreateConnection();
            conexionMySQL.ConnectionString = conexionBD;
            try
            {
                //Abrir conexion.
                conexionMySQL.Open();
                //Obtener nombre de la base de datos.
                sNombreBD = conexionMySQL.Database.ToString();
                //Cerrar conexion.
                conexionMySQL.Close();
            }
            catch (Exception ex)
            {
                // An open failure is swallowed, which leaves sNombreBD unset. Callers cannot tell
                // from this method whether the connection worked.
                conexionMySQL.Close();
            }

        }
        //! Esta accion realiza un testeo de conexion
        /*! 
      Este método se encarga de probar la conexión si esta se realiza exitosamente regresa 
      el valor de S de lo contrario regresa un N.
    */
        public string TestConexion()
        {
            // Returns "S" or "N" instead of a bool. Any exception from open or close counts as a
            // failed test.
            try
            {
                abreConexion();
                cerrarConexion();
            }
            catch (Exception ex)
            {
                return "N";
            }

            return "S";
        }
        //! Esta accion Abre la conexion.
        /*! 
      Este método realiza una apertura de la conexión y espera hasta que 
      la conexión se encuentre abierta.
     */
        private void abreConexion()
        {
            // Open is synchronous, so the wait loop normally ends at once. It polls every 500 ms
            // and never times out if the state never reaches Open.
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
        //! Esta accion cierra la conexion.
        /*! 
      Este método realiza un cierre de la conexión y espera hasta que 
      la conexión se encuentre cerrada.
     */
        private void cerrarConexion()
        {
            // Waits the same way for Closed, with no timeout.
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

        //! Esta accion regresa el marcador de parametro segun el tipo de conexion.
        public string parametro(int indice)
        {
            // ODBC uses positional "?" markers, so the index only matters for SQL Server. For
            // example, parametro(1) gives "?" or "@p1".
            return tipo == "MySQL" ? "?" : "@p" + indice;
        }

        //! Esta accion ejecuta cualquier sentencia SQL de insert update delete etc.

        /*! 
      Este método es utilizado para ejecutar cualquier sentencia SQL y aplica para INSERT,
      UPDATE y DELETE. Si se presenta algún error regresa falso sino regresa verdadero si 
      la operación se realiza.
     */
        public bool ejecuta(string cadena)
        {
            // Forwards to the overload with an empty value array, so no parameters are added.
            return ejecuta(cadena, new object[0]);
        }

        public bool ejecuta(string cadena, params object[] valores)
        {
            // mensaje keeps the last statement, or on failure the error text plus the statement,
            // for the caller to show.
            mensaje = cadena;
            bool sEjecutado = false;

            // An empty statement returns false without touching the connection.
            if (cadena.Length > 0)
            {
                DbCommand comando = null;

                switch (tipo)
                {
                    case "MySQL":
                        comando = conexionMySQL.CreateCommand();
                        break;

                    case "MSSQL":
                        comando = conexionMSSQL.CreateCommand();
                        break;
                }

                // If tipo is neither known value, comando is still null here and this line throws
                // outside the try.
                comando.CommandText = cadena;
                if (valores != null)
                {
                    for (int i = 0; i < valores.Length; i++)
                    {
                        DbParameter parametroBD = comando.CreateParameter();
                        parametroBD.ParameterName = "@p" + i;
                        parametroBD.Value = valores[i];
                        comando.Parameters.Add(parametroBD);
                    }
                }
                try
                {
                    abreConexion();
                    comando.ExecuteNonQuery();
                    sEjecutado = true;
                }
                catch (Exception ex)
                {
                    mensaje = ex.Message + " --- " + ex.InnerException + " --- " + cadena;
                    sEjecutado = false;
                }
                finally
                {
                    // The connection closes even after a failed command, so every call runs on a
                    // fresh open and close.
                    cerrarConexion();
                }
            }
            return sEjecutado;
        }

        //! Esta accion consulta la base de datos y regresa un DataTable.

        /*! 
      Este método es utilizado consultas en la base de datos y que regresa los valores 
      en un DataTable.
     */
        public DataTable datatableBD(string sentencia)
        {
            mensaje = sentencia;
            //Obtiene el objeto del sauce correcto conectado a la base de datos.
            DbDataAdapter adaptadorBD;
            DataTable datosBD;
            DbProviderFactory dbFactory = null;
            // The provider name is built from tipo, giving either "System.Data.Odbc" or
            // "System.Data.SqlClient".
            string dbProvider = "System.Data.";
            switch (tipo)
            {
                case "MySQL":
                    dbProvider = dbProvider + "Odbc";
                    break;

                case "MSSQL":
                    dbProvider = dbProvider + "SqlClient";
                    break;
            }
            dbFactory = DbProviderFactories.GetFactory(dbProvider);
            DbCommand dbComando = null;
            dbComando = dbFactory.CreateCommand();
            dbComando.CommandText = sentencia;
            switch (tipo)
            {
                case "MySQL":
                    dbComando.Connection = conexionMySQL;
                    break;

                case "MSSQL":
                    dbComando.Connection = conexionMSSQL;
                    break;
            }
            adaptadorBD = dbFactory.CreateDataAdapter();
            adaptadorBD.SelectCommand = dbComando;
            datosBD = new DataTable();
            // Fill opens and closes the connection itself when it finds it closed, which is why
            // abreConexion is not called here. Exceptions are not caught and reach the caller.
            adaptadorBD.Fill(datosBD);
            return datosBD;
        }

        //! Esta accion consulta la base de datos y regresa un string.
        //! El valor regresado siempre debe encontrarse en la posicion  [0].
        public string stringValor(string sentencia)
        {
            mensaje = sentencia;
            string sValor = "";
            DbCommand comando = null;
            switch (tipo)
            {
                case "MySQL":
                    comando = conexionMySQL.CreateCommand();
                    break;

                case "MSSQL":
                    comando = conexionMSSQL.CreateCommand();
                    break;
            }
            comando.CommandText = sentencia;
            DbDataReader reader;
            try
            {
                abreConexion();
                reader = comando.ExecuteReader();
                // Reads every row but keeps only column 0 of the last one. No rows or any error
                // gives "".
                while (reader.Read())
                {
                    sValor = reader.GetValue(0).ToString();
                }
            }
            catch (Exception ex)
            {
                sValor = "";
            }
            finally
            {
                cerrarConexion();
            }
            return sValor;
        }
        #endregion
    }
}
