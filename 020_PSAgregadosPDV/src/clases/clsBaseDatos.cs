/*
 * Keeps one shared database connection, chosen by the connection string in cxnBD, plus a separate
 * OLE DB path to a local Delfin.mdb file. The constructor reads the first three letters of cxnBD
 * to set the static TipoBaseDatos tag and load the matching static ODBC or SQL Server connection,
 * so cxnBD must be set before any instance is created. Later methods switch on that tag.
 * abreConexion and cerrarConexion open and close the shared connection, and most query methods
 * wrap their work between those two calls. The last statement or error text is left in the
 * instance field mensaje for the caller to read.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using PS_AgregadosPDV;
using System.Threading;

namespace PS_AgregadosPDV.clases 
{
    internal class clsBaseDatos
    {
        private String sNombreBD;
        /// <summary>
        /// Static, so all instances share it. The constructor and ConexionBD both change it, which
        /// changes the connection every other instance uses.
        /// </summary>
        private static DbConnection conexionMySQL = new OdbcConnection();
        private static SqlConnection conexionMSSQL = new SqlConnection();

        /// <summary>
        /// An empty value makes the constructor leave TipoBaseDatos and both connections as they
        /// were.
        /// </summary>
        internal static String cxnBD = "";
        internal static String TipoBaseDatos = "";
        internal String mensaje;

        internal clsBaseDatos()
        {
            if (cxnBD.Length > 0)
            {
                // The prefix is compared in upper case. "DSN=..." gives "MySQL", "Data Source=..."
                // gives "MySQLNew" and "Server=..." gives "MSSQL". Any other prefix keeps the
                // previous tag, and a string shorter than three characters makes Substring throw.
                switch (cxnBD.Substring(0, 3).ToUpper())
                {
                    case "DSN":
                        conexionMySQL.ConnectionString = cxnBD;
                        TipoBaseDatos = "MySQL";
                        break;
                    case "DAT":
                        TipoBaseDatos = "MySQLNew";
                        break;
                    case "SER":
                        TipoBaseDatos = "MSSQL";
                        conexionMSSQL.ConnectionString = cxnBD;
                        break;
                }
            }
        }

        #region Procedimientos para el manejo de BD Activa
        /// <summary>
        /// Replaces the shared ODBC connection with a new one built through the provider factory.
        /// It opens the connection only long enough to read the database name into sNombreBD. Open
        /// failures are caught and not reported, and TipoBaseDatos is not changed here.
        /// </summary>
        internal void ConexionBD(string conexion)
        {
            String cadena = conexion;
            conexionMySQL = null;
            DbProviderFactory proveedor = null;
            proveedor = DbProviderFactories.GetFactory("System.Data.Odbc");
            conexionMySQL = proveedor.CreateConnection();
            conexionMySQL.ConnectionString = cadena;
            try
            {
                conexionMySQL.Open();
                sNombreBD = conexionMySQL.Database.ToString();
                conexionMySQL.Close();
            }
            catch (Exception Ex)
            {
                conexionMySQL.Close();
            }
        }
        /// <summary>
        /// Returns "S" when the shared connection opens and closes without an exception, otherwise
        /// "N". With a tag other than "MySQL" or "MSSQL" both calls do nothing, so the result is
        /// "S".
        /// </summary>
        internal String TestConexion()
        {
            try
            {
                abreConexion();
                cerrarConexion();
            }
            catch (Exception Ex)
            {
                return "N";

            }
            return "S";
        }
        internal void abreConexion()
        {
            switch (TipoBaseDatos)
            {
                case "MySQL":
                    conexionMySQL.Open();
                    // Polls every 500 ms until the state reports Open. The loop has no time limit.
                    while (conexionMySQL.State!= System.Data.ConnectionState.Open)
                        System.Threading.Thread.Sleep(500);
                    break;
                case "MSSQL":
                    conexionMSSQL.Open();
                    while (conexionMSSQL.State != System.Data.ConnectionState.Open)
                        System.Threading.Thread.Sleep(500);
                    break;
            }
        }
        internal void cerrarConexion()
        {
            switch (TipoBaseDatos)
            {
                case "MySQL":
                    conexionMySQL.Close();
                    // State 0 is ConnectionState.Closed, so this waits in 500 ms steps until the
                    // close has taken effect.
                    while (conexionMySQL.State !=0)
                        System.Threading.Thread.Sleep(500);
                    break;
                case "MSSQL":
                    conexionMSSQL.Close();
                    while (conexionMSSQL.State != 0)
                        System.Threading.Thread.Sleep(500);
                    break;
            }
        }
        /// <summary>
        /// Runs a statement that returns no rows, opening the shared connection first and closing
        /// it in finally even on error. Returns true only if execution threw nothing. An empty
        /// string returns false without touching the database. On failure, mensaje holds the error
        /// message, the inner exception and the statement, joined by " --- ".
        /// </summary>
        internal bool ejecuta(string cadena)
        {
            mensaje = cadena;
            bool bRes = false;
            if (cadena.Length > 0)
            {
                if (TipoBaseDatos == "MySQLNew")
                {
                }
                else
                {
                    DbDataReader dr;
                    DbCommand cmd = null;
                    // For a tag other than these two, cmd stays null and setting CommandText
                    // throws outside the try.
                    switch (TipoBaseDatos)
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
                        bRes = true;
                    }
                    catch (Exception e)
                    {
                        mensaje = e.Message + " --- " + e.InnerException + " --- " + cadena ;
                        bRes = false;
                    }
                    finally
                    {
                        cerrarConexion();
                    }
                }
            }
            return bRes;
        }


        /// <summary>
        /// Works like ejecuta but never opens or closes the connection. The caller must call
        /// abreConexion before it and cerrarConexion after it, which lets several statements share
        /// one open connection.
        /// </summary>
        internal bool ejecuta1(string cadena)
        {
            mensaje = cadena;
            bool bRes = false;
            if (cadena.Length > 0)
            {
                if (TipoBaseDatos == "MySQLNew")
                {
                }
                else
                {
                    DbDataReader dr;
                    DbCommand cmd = null;
                    switch (TipoBaseDatos)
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
                        cmd.ExecuteNonQuery();
                        bRes = true;
                    }
                    catch (Exception e)
                    {
                        mensaje = e.Message + " --- " + e.InnerException + " --- " + cadena;
                        bRes = false;
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Fills a DataTable from sentencia. The command comes from the factory named after the tag
        /// but is bound to the shared static connection. DataAdapter.Fill opens a closed connection
        /// and closes it again, so there is no explicit open here. Exceptions are not caught and
        /// reach the caller.
        /// </summary>
        internal DataTable datatableBD(string sentencia)
        {
            DataTable dt = new DataTable();
            if (TipoBaseDatos == "MySQLNew")
            {
            }
            else
            {
                this.mensaje = sentencia;
                DbDataAdapter da;
                DbProviderFactory proveedor = null;
                string tipoConexion = "System.Data.";

                // An unrecognised tag leaves the invariant name "System.Data.", and GetFactory
                // throws for it.
                switch (TipoBaseDatos)
                {
                    case "MySQL":
                        tipoConexion += "Odbc";
                        break;
                    case "MSSQL":
                        tipoConexion += "SqlClient";
                        break;
                }

                proveedor = DbProviderFactories.GetFactory(tipoConexion);
                DbCommand cmd = null;
                cmd = proveedor.CreateCommand();
                cmd.CommandText = sentencia;
                switch (TipoBaseDatos)
                {
                    case "MySQL":
                        cmd.Connection = conexionMySQL;
                        break;
                    case "MSSQL":
                        cmd.Connection = conexionMSSQL;
                        break;
                }
                da = proveedor.CreateDataAdapter();
                da.SelectCommand = cmd;
                dt = new DataTable();
                da.Fill(dt);
            }
            return dt;
        }
        /// <summary>
        /// Returns the first column of the last row read. For rows "A" then "B" the result is "B".
        /// No rows, or any exception, gives "". The connection is opened here and closed in
        /// finally.
        /// </summary>
        internal String stringValor(string sentencia)
        {
            DataTable dt;
            String sRes = "";
            if (TipoBaseDatos == "MySQLNew")
            {
            }
            else
            {
                mensaje = sentencia;

                DbCommand cmd = null;
                switch (TipoBaseDatos)
                {
                    case "MySQL":
                        cmd = conexionMySQL.CreateCommand();
                        break;
                    case "MSSQL":
                        cmd = conexionMSSQL.CreateCommand();
                        break;
                }

                cmd.CommandText = sentencia;
                try
                {
                    
                    abreConexion();
                    DbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        sRes =  dr.GetValue(0).ToString();
                    }
                }
                catch (Exception e)
                {
                    sRes = "";
                }
                finally
                {
                    cerrarConexion();
                }
            }
            return sRes;
        }
        #endregion

        #region Procedimientos para el manejo de BD Delfin
        /// <summary>
        /// Returns an unopened connection to Delfin.mdb in the application's startup folder, using
        /// the Jet 4.0 OLE DB provider. Callers open it themselves.
        /// </summary>
        public static OleDbConnection ConexionDelfin()
        {
            OleDbConnection conexion = new OleDbConnection();
            conexion.ConnectionString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Windows.Forms.Application.StartupPath + "\\Delfin.mdb";                
            return conexion;
        }
        #endregion

        #region Procedimiento para "Data Table"
        /// <summary>
        /// Opens the given connection, so it must be closed on entry. It then fills a table through
        /// the OLE DB factory and closes the connection before returning.
        /// </summary>
        internal static DataTable ObtieneDatosParaDataTableDelfin(string sentencia, OleDbConnection conexion)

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

      
        #endregion




    }
}
