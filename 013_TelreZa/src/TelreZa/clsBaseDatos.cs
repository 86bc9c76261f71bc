/*
 * Runs SQL text over either an ODBC connection or a SQL Server connection, both held in static
 * fields. The choice comes from the static cxnBD: text starting with DSN selects ODBC, tagged
 * "MySQL", and anything else selects SqlConnection, tagged "MSSQL". The constructor makes that
 * choice, so cxnBD must be assigned before any instance is created. The query methods return false
 * or empty without touching the database when cxnBD starts with "Data".
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Threading;

namespace TelreZa
{
  internal class clsBaseDatos
  {
    /// <summary>
    /// Static connections mean every instance shares one ODBC and one SQL Server connection. The
    /// static tipo reflects the most recently constructed instance.
    /// </summary>
    private static DbConnection conexionMySQL = (DbConnection) new OdbcConnection();
    private static SqlConnection conexionMSSQL = new SqlConnection();
    public static string cxnBD = "";
    public static string tipo = "";
    private string sNombreBD;
    internal string mensaje;

    public clsBaseDatos()
    {
      // The provider is decided by the first three characters alone. The later "Data" checks read
      // four.
      if (clsBaseDatos.cxnBD.Substring(0, 3) == "DSN")
      {
        clsBaseDatos.tipo = "MySQL";
        clsBaseDatos.conexionMySQL.ConnectionString = clsBaseDatos.cxnBD;
      }
      else
      {
        clsBaseDatos.tipo = "MSSQL";
        clsBaseDatos.conexionMSSQL.ConnectionString = clsBaseDatos.cxnBD;
      }
    }

    /// <summary>
    /// Replaces the shared ODBC connection with one made by the System.Data.Odbc factory and opens
    /// it only long enough to store the database name in sNombreBD. Open failures are swallowed and
    /// leave sNombreBD unchanged.
    /// </summary>
    public void ConexionBD(string conexion)
    {
      string connectionString = conexion;
      clsBaseDatos.conexionMySQL = (DbConnection) null;
      clsBaseDatos.conexionMySQL = DbProviderFactories.GetFactory("System.Data.Odbc").CreateConnection();
      clsBaseDatos.conexionMySQL.ConnectionString = connectionString;
      try
      {
        clsBaseDatos.conexionMySQL.Open();
        this.sNombreBD = clsBaseDatos.conexionMySQL.Database.ToString();
        clsBaseDatos.conexionMySQL.Close();
      }
      catch (Exception)
      {
        clsBaseDatos.conexionMySQL.Close();
      }
    }

    /// <summary>
    /// Returns "S" when the current connection opens and closes without throwing, and "N"
    /// otherwise.
    /// </summary>
    public string TestConexion()
    {
      try
      {
        this.abreConexion();
        this.cerrarConexion();
      }
      catch (Exception)
      {
        return "N";
      }
      return "S";
    }

    /// <summary>
    /// Polls State every 500 ms until it reports Open. An unrecognised tipo does nothing.
    /// </summary>
    private void abreConexion()
    {
      switch (clsBaseDatos.tipo)
      {
        case "MySQL":
          clsBaseDatos.conexionMySQL.Open();
          while (clsBaseDatos.conexionMySQL.State != ConnectionState.Open)
          {
            Thread.Sleep(500);
          }
          break;
        case "MSSQL":
          clsBaseDatos.conexionMSSQL.Open();
          while (clsBaseDatos.conexionMSSQL.State != ConnectionState.Open)
          {
            Thread.Sleep(500);
          }
          break;
      }
    }

    private void cerrarConexion()
    {
      switch (clsBaseDatos.tipo)
      {
        case "MySQL":
          clsBaseDatos.conexionMySQL.Close();
          while (clsBaseDatos.conexionMySQL.State != System.Data.ConnectionState.Closed)
          {
            Thread.Sleep(500);
          }
          break;
        case "MSSQL":
          clsBaseDatos.conexionMSSQL.Close();
          while (clsBaseDatos.conexionMSSQL.State != System.Data.ConnectionState.Closed)
          {
            Thread.Sleep(500);
          }
          break;
      }
    }

    /// <summary>
    /// Runs a non-query and returns true on success. mensaje holds the SQL text, or on error the
    /// exception message, the inner exception and the SQL joined by " --- ". Empty text returns
    /// false at once, and the finally block closes the connection whether or not the command
    /// succeeded.
    /// </summary>
    public bool ejecuta(string cadena)
    {
      this.mensaje = cadena;
      bool flag = false;
      if (cadena.Length > 0 && !(clsBaseDatos.cxnBD.Substring(0, 4) == "Data"))
      {
        DbCommand dbCommand = (DbCommand) null;
        switch (clsBaseDatos.tipo)
        {
          case "MySQL":
            dbCommand = clsBaseDatos.conexionMySQL.CreateCommand();
            break;
          case "MSSQL":
            dbCommand = (DbCommand) clsBaseDatos.conexionMSSQL.CreateCommand();
            break;
        }
        dbCommand.CommandText = cadena;
        try
        {
          this.abreConexion();
          dbCommand.ExecuteNonQuery();
          flag = true;
        }
        catch (Exception ex)
        {
          this.mensaje = ex.Message + " --- " + ex.InnerException + " --- " + cadena;
          flag = false;
        }
        finally
        {
          this.cerrarConexion();
        }
      }
      return flag;
    }

    /// <summary>
    /// Picks System.Data.Odbc or System.Data.SqlClient from tipo and lets DbDataAdapter.Fill load
    /// the rows. Fill opens a closed connection itself and closes it afterwards. Errors are not
    /// caught here.
    /// </summary>
    public DataTable datatableBD(string sentencia)
    {
      DataTable dataTable1 = new DataTable();
      if (!(clsBaseDatos.cxnBD.Substring(0, 4) == "Data"))
      {
        this.mensaje = sentencia;
        DbProviderFactory factory = (DbProviderFactory) null;
        string providerName = "System.Data.";
        switch (clsBaseDatos.tipo)
        {
          case "MySQL":
            providerName += "Odbc";
            break;
          case "MSSQL":
            providerName += "SqlClient";
            break;
        }
        DbCommand dbCommand = (DbCommand) null;
        DbProviderFactory providerFactory = factory = DbProviderFactories.GetFactory(providerName);
        dbCommand = providerFactory.CreateCommand();
        dbCommand.CommandText = sentencia;
        switch (clsBaseDatos.tipo)
        {
          case "MySQL":
            dbCommand.Connection = clsBaseDatos.conexionMySQL;
            break;
          case "MSSQL":
            dbCommand.Connection = (DbConnection) clsBaseDatos.conexionMSSQL;
            break;
        }
        DbDataAdapter dbDataAdapter = factory.CreateDataAdapter();
        dbDataAdapter.SelectCommand = dbCommand;
        dataTable1 = new DataTable();
        dbDataAdapter.Fill(dataTable1);
      }
      return dataTable1;
    }

    /// <summary>
    /// Returns the first column as text, overwritten for each row, so several rows yield the last
    /// row's value. No rows or any exception give an empty string.
    /// </summary>
    public string stringValor(string sentencia)
    {
      string str1 = "";
      if (!(clsBaseDatos.cxnBD.Substring(0, 4) == "Data"))
      {
        this.mensaje = sentencia;
        DbCommand dbCommand = (DbCommand) null;
        switch (clsBaseDatos.tipo)
        {
          case "MySQL":
            dbCommand = clsBaseDatos.conexionMySQL.CreateCommand();
            break;
          case "MSSQL":
            dbCommand = (DbCommand) clsBaseDatos.conexionMSSQL.CreateCommand();
            break;
        }
        dbCommand.CommandText = sentencia;
        try
        {
          this.abreConexion();
          IDataReader dataReader = (IDataReader) dbCommand.ExecuteReader();
          while (dataReader.Read())
          {
            str1 = dataReader.GetValue(0).ToString();
          }
        }
        catch (Exception)
        {
          str1 = "";
        }
        finally
        {
          this.cerrarConexion();
        }
      }
      return str1;
    }
  }
}
