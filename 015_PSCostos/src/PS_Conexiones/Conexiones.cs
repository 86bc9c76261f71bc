using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace PS_Conexiones
{
    /// <summary>
    /// The suite's shared connection helpers (used by PS_Costos and PS_FacturarServicios). The engine
    /// code bytManejadorBD: 1 = SQL Server (SqlClient); any other value = MySQL through ODBC.
    /// </summary>
    public static class Conexiones
    {
        /// <summary>An open connection for the engine; the caller closes it.</summary>
        public static DbConnection Conexion(string sCadenaDeConexion, byte bytManejadorBD)
        {
            DbConnection dbCnn;
            if (bytManejadorBD == 1)
            {
                dbCnn = new SqlConnection(sCadenaDeConexion);
            }
            else
            {
                dbCnn = new OdbcConnection(sCadenaDeConexion);
            }
            dbCnn.Open();
            return dbCnn;
        }

        public static DataTable DevuelveDataTable(DbConnection dbCnn, string sSentencia)
        {
            DataTable dtDatos = new DataTable();
            DbCommand dbCmd = dbCnn.CreateCommand();
            dbCmd.CommandText = sSentencia;
            DbDataAdapter dbAdaptador;
            if (dbCnn is SqlConnection)
            {
                dbAdaptador = new SqlDataAdapter((SqlCommand)dbCmd);
            }
            else
            {
                dbAdaptador = new OdbcDataAdapter((OdbcCommand)dbCmd);
            }
            dbAdaptador.Fill(dtDatos);
            return dtDatos;
        }

        /// <summary>The first column of the first row, or "" when there is no row or it is NULL.</summary>
        public static string DevuelveValorConSentencia(DbConnection dbCnn, string sSentencia)
        {
            DbCommand dbCmd = dbCnn.CreateCommand();
            dbCmd.CommandText = sSentencia;
            object oValor = dbCmd.ExecuteScalar();
            if (oValor == null || oValor == DBNull.Value)
            {
                return "";
            }
            return oValor.ToString();
        }

        /// <summary>Runs a statement that returns no rows; gives the number of rows it touched.</summary>
        public static int EjecutaSentencia(DbConnection dbCnn, string sSentencia)
        {
            DbCommand dbCmd = dbCnn.CreateCommand();
            dbCmd.CommandText = sSentencia;
            return dbCmd.ExecuteNonQuery();
        }
    }
}
