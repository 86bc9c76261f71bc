/*
 * Wraps the service's database access so one set of calls works against either an ODBC or a SQL
 * Server connection, chosen by the "DataBaseType" app setting. Callers build SQL with parametro
 * markers, pass the values in marker order to ejecutaMySQL, stringMySQL or datatableBD, and get
 * back a success flag, a single text value or a table. Each instance holds its own connections,
 * and every method opens and closes the connection around its query, so no connection stays open
 * between calls. The setting is read again on every call, so it must not change while an instance
 * is in use.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Common;

namespace AC_Service.DataBases
{
    public class clsBaseDatos
    {
        /// <summary>
        /// Typed as DbConnection so ConexionBD can swap in a connection created by the ODBC
        /// provider factory.
        /// </summary>
        private DbConnection conexionMySQL = new System.Data.Odbc.OdbcConnection();
        private SqlConnection conexionMSSQL = new SqlConnection();

        /// <summary>
        /// Set only by ConexionBD, when its test open succeeds.
        /// </summary>
        private string sNombreBD;

        public clsBaseDatos()
        {
            // Only "MySQL" and "MSSQL" give a connection string. With any other value neither
            // connection is configured.
            switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
            {
                case "MySQL":
                    conexionMySQL.ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["connStringMySQL"].ToString();
                    break;
                case "MSSQL":
                    conexionMSSQL.ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["connStringMSSQL"].ToString();
                    break;
            }
        }

        public void ConexionBD(string conexion)
        {
            string cadenaconexion = conexion;
            DbProviderFactory fabrica = null;
            // Replaces the connection built by the constructor, so later "MySQL"-mode calls on
            // this instance use the given string.
            conexionMySQL = null;

            fabrica = DbProviderFactories.GetFactory("System.Data.Odbc");
            conexionMySQL = fabrica.CreateConnection();
            conexionMySQL.ConnectionString = cadenaconexion;
            try
            {
                // Opened only to read the database name. An open failure is swallowed and leaves
                // sNombreBD unchanged.
                conexionMySQL.Open();
                sNombreBD = conexionMySQL.Database.ToString();
                conexionMySQL.Close();

            }
            catch (Exception)
            {
                conexionMySQL.Close();
            }
        }

        /// <summary>
        /// Returns "S" if the configured connection opens and closes without an exception,
        /// otherwise "N".
        /// </summary>
        public string TestConexion()
        {
            try
            {
                abreConexion();
                cerrarConexion();
            }
            catch (Exception)
            {
                return "N";
            }
            return "S";
        }

        private void abreConexion()
        {
            switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
            {
                case "MySQL":
                    conexionMySQL.Open();
                    break;
                case "MSSQL":
                    conexionMSSQL.Open();
                    break;
            }
        }

        private void cerrarConexion()
        {
            switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
            {
                case "MySQL":
                    conexionMySQL.Close();
                    break;
                case "MSSQL":
                    conexionMSSQL.Close();
                    break;
            }
        }

        /// <summary>
        /// Marcador del parámetro con el índice dado según el tipo de base de datos
        /// </summary>
        public static string parametro(int indice)
        {
            // SQL Server takes named markers such as "@p0" and "@p1". ODBC takes a positional "?",
            // so for example parametro(2) gives "?" and is bound by position alone.
            if (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"] == "MSSQL")
                return "@p" + indice;
            return "?";
        }

        private void agregaParametros(DbCommand command, object[] valores)
        {
            if (valores == null)
                return;
            for (int i = 0; i < valores.Length; i++)
            {
                DbParameter p = command.CreateParameter();
                // Names follow the array index, which matches parametro(i) under SQL Server. Under
                // ODBC only the order counts, so values must be passed in the order their markers
                // appear in the SQL.
                p.ParameterName = "@p" + i;
                // A null argument is sent as an empty string, not as a database NULL.
                p.Value = valores[i] ?? "";
                command.Parameters.Add(p);
            }
        }

        public bool ejecutaMySQL(string cadena)
        {
            return ejecutaMySQL(cadena, new object[0]);
        }

        public bool ejecutaMySQL(string cadena, params object[] valores)
        {
            bool bandera = false;
            // An empty statement returns false without touching the database.
            if (cadena.Length > 0)
            {
                DbCommand command = null;
                switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
                {
                    case "MySQL":
                        command = conexionMySQL.CreateCommand();
                        break;
                    case "MSSQL":
                        command = conexionMSSQL.CreateCommand();
                        break;
                }
                command.CommandText = cadena;
                agregaParametros(command, valores);
                // The open sits outside the try, so an open failure reaches the caller as an
                // exception instead of a false result.
                abreConexion();
                try
                {
                    command.ExecuteNonQuery();
                    cerrarConexion();
                    // True means only that the statement ran without an exception. An UPDATE that
                    // matches no rows still returns true.
                    bandera = true;
                }
                catch (Exception)
                {
                    cerrarConexion();
                    bandera = false;
                }
            }
            return bandera;
        }

        public DataTable datatableBD(String sentencia)
        {
            return datatableBD(sentencia, new object[0]);
        }

        public DataTable datatableBD(String sentencia, params object[] valores)
        {
            DbProviderFactory fabrica = null;
            // Builds "System.Data.Odbc" or "System.Data.SqlClient" so the factory's adapter
            // matches the connection attached below.
            string provider = "System.Data.";
            switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
            {
                case "MySQL":
                    provider += "Odbc";
                    break;
                case "MSSQL":
                    provider += "SqlClient";
                    break;
            }
            fabrica = DbProviderFactories.GetFactory(provider);
            DbCommand c = fabrica.CreateCommand();
            c.CommandText = sentencia;
            agregaParametros(c, valores);
            switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
            {
                case "MySQL":
                    c.Connection = conexionMySQL;
                    break;
                case "MSSQL":
                    c.Connection = conexionMSSQL;
                    break;
            }
            DbDataAdapter _da = fabrica.CreateDataAdapter();
            _da.SelectCommand = c;
            DataTable _dt = new DataTable();
            // Fill opens and closes the connection itself when it is closed. Exceptions are not
            // caught here and reach the caller.
            _da.Fill(_dt);
            return _dt;
        }

        public string stringMySQL(string sentencia)
        {
            return stringMySQL(sentencia, new object[0]);
        }

        public string stringMySQL(string sentencia, params object[] valores)
        {
            string regresa = "";
            DbCommand command = null;
            switch (System.Configuration.ConfigurationSettings.AppSettings["DataBaseType"].ToString())
            {
                case "MySQL":
                    command = conexionMySQL.CreateCommand();
                    break;
                case "MSSQL":
                    command = conexionMSSQL.CreateCommand();
                    break;
            }
            command.CommandText = sentencia;
            agregaParametros(command, valores);
            abreConexion();
            try
            {
                DbDataReader dr = command.ExecuteReader();
                // Every row is read and each one overwrites the previous value, so the first
                // column of the last row wins. For rows "A", "B", "C" the result is "C".
                while (dr.Read())
                {
                    regresa = dr.GetValue(0).ToString();
                }
                cerrarConexion();
            }
            catch (Exception)
            {
                // A failed query returns an empty string, the same result as no rows. Callers that
                // test Length to detect an existing record cannot tell the two apart.
                cerrarConexion();
            }
            return regresa;
        }
    }
}
