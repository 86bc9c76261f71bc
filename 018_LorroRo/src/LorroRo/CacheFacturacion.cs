/*
 * Keeps invoicing data read from a database in static fields shared by the whole process: the
 * login pair, the certificate and key data, and the emitter with its addresses, branch and tax
 * regimes. Each internal entry point takes one lock, makes sure the shared connection matches the
 * given connection string, and then reads a private property. The credentials and emitter
 * properties only query the database while their flag is false. A different connection string
 * drops the connection and clears every flag, and ObtenerEmisor also clears the emitter when the
 * company id changes. The emitter query reads the certificate through InfoCSD, so building an
 * emitter can run the certificate query as well.
 */
using LansaNix.Framework.CFDi.Business.Entity.Contract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace LorroRo
{
    public static class CacheFacturacion
    {
        /// <summary>
        /// The single shared connection; its ConnectionString is what each entry point compares to
        /// decide whether the cached values still belong to the same database.
        /// </summary>
        private static DbConnection oConn = null;
        /// <summary>
        /// Built on the first FactoryDB read from proveedorDb and never reset, so a provider passed
        /// in later calls is stored but does not change the factory once it exists.
        /// </summary>
        private static DbProviderFactory factory = null;
        private static string proveedorDb = null;

        private static KeyValuePair<string, string> _credenciales;
        /// <summary>
        /// Becomes true only after a row has been read, so an empty table or a failed query leaves
        /// it false and the next call queries again.
        /// </summary>
        private static bool _valorAsignadoCredenciales = false;
        private static IDictionary<string, string> _infoCSD;
        private static Emisor _emisor;
        /// <summary>
        /// Set at the end of a complete ConsultarEmisor run; cleared when the connection string or
        /// the company id changes.
        /// </summary>
        private static bool _valorAsignadoEmisor = false;
        private static bool _valorAsignadoCSD = false;

        private static DbProviderFactory FactoryDB
        {
            get
            {
                if (factory == null)
                {
                    factory = DbProviderFactories.GetFactory(proveedorDb);
                }
                return factory;
            }
        }

        /// <summary>
        /// Every entry point locks on this object, so the lazy queries and the replacement of the
        /// shared connection never overlap when they are reached through these methods.
        /// </summary>
        private static object cacheLock = new object();

        /// <summary>
        /// Returns the pair (FE_USUARIO, FE_CONTRASENA); when no row is found or the query fails,
        /// both key and value are null.
        /// </summary>
        internal static KeyValuePair<string, string> CredencialesFactura(string cadenaConexion, string proveedor)
        {
            lock (cacheLock)
            {

                // The loop runs at most twice: a different connection string drops the connection
                // and clears the cached flags, then the next pass builds a new one.
                while (true)
                {
                    if (oConn == null)
                    {
                        // The provider name only matters here if the factory has not been created
                        // yet, because FactoryDB reuses an existing factory.
                        proveedorDb = proveedor;
                        oConn = FactoryDB.CreateConnection();
                        oConn.ConnectionString = cadenaConexion;
                        break;
                    }
                    // Exact string comparison: two strings that differ only in spacing or key
                    // order still count as different and clear all cached values.
                    if (oConn.ConnectionString == cadenaConexion)
                        break;
                    oConn = null;
                    _valorAsignadoCredenciales = false;
                    _valorAsignadoEmisor = false;
                    _valorAsignadoCSD = false;
                }
                return Credenciales;
            }
        }

        /// <summary>
        /// Company whose emitter is cached; the Emisor getter passes it to ConsultarEmisor.
        /// </summary>
        private static string _empresaID = null;

        /// <summary>
        /// Same connection check as CredencialesFactura, plus a company check. Any
        /// ApplicationException from the emitter query leaves its flag false and leaves the method,
        /// which releases the lock.
        /// </summary>
        internal static Emisor ObtenerEmisor(string cadenaConexion, string proveedor, string empresaID)
        {
            lock (cacheLock)
            {
                while (true)
                {
                    // Stored before the loop so that the Emisor getter queries this company; a
                    // different company clears the cached emitter.
                    if (_empresaID != empresaID)
                        _valorAsignadoEmisor = false;
                    _empresaID = empresaID;
                    if (oConn == null)
                    {
                        proveedorDb = proveedor;
                        oConn = FactoryDB.CreateConnection();
                        oConn.ConnectionString = cadenaConexion;
                        break;
                    }
                    if (oConn.ConnectionString == cadenaConexion)
                        break;
                    oConn = null;
                    _valorAsignadoCredenciales = false;
                    _valorAsignadoEmisor = false;
                    _valorAsignadoCSD = false;
                }
                return Emisor;
            }
        }

        /// <summary>
        /// Returns a dictionary with the keys Certificado, LlavePrivada and PasswordLlavePrivada,
        /// or an empty dictionary when no row was read or the query failed.
        /// </summary>
        internal static IDictionary<string, string> ObtenerInfoCSD(string cadenaConexion, string proveedor)
        {
            lock (cacheLock)
            {

                while (true)
                {
                    if (oConn == null)
                    {
                        proveedorDb = proveedor;
                        oConn = FactoryDB.CreateConnection();
                        oConn.ConnectionString = cadenaConexion;
                        break;
                    }
                    if (oConn.ConnectionString == cadenaConexion)
                        break;

                    oConn = null;
                    _valorAsignadoCredenciales = false;
                    _valorAsignadoEmisor = false;
                    _valorAsignadoCSD = false;
                }

                return InfoCSD;
            }
        }

        private static IDictionary<string, string> InfoCSD
        {
            get
            {
                if (!_valorAsignadoCSD)
                {
                    ConsultaCSD();
                }
                return _infoCSD;
            }
            set { _infoCSD = value; }
        }

        private static KeyValuePair<string, string> Credenciales
        {
            get
            {
                if (!_valorAsignadoCredenciales)
                {
                    ConsultarCredenciales();
                }
                return _credenciales;
            }
            set
            {
                _credenciales = value;
            }
        }

        /// <summary>
        /// Read-only; only ConsultarEmisor fills _emisor, and it does so only after every step has
        /// succeeded.
        /// </summary>
        private static Emisor Emisor
        {
            get
            {
                if (!_valorAsignadoEmisor)
                {
                    ConsultarEmisor(_empresaID);
                }
                return _emisor;
            }
        }

        /// <summary>
        /// The pair is reset to the default before querying so a failure returns nulls, not values
        /// from an earlier connection. Only the first row is used because of the break. Any
        /// exception, including GetString on a NULL column, is swallowed, and the flag then stays
        /// false.
        /// </summary>
        private static void ConsultarCredenciales()
        {
            DbCommand cmd = oConn.CreateCommand();
            _credenciales = new KeyValuePair<string, string>();
            cmd.CommandText = "SELECT FE_USUARIO,FE_CONTRASENA FROM tblParametrosGenerales";
            cmd.Connection = oConn;
            try
            {
                if (oConn.State == System.Data.ConnectionState.Closed)
                 oConn.Open();
                using (DbDataReader drCSD = cmd.ExecuteReader())
                {
                    while (drCSD.Read())
                    {
                        _credenciales = new KeyValuePair<string, string>(drCSD.GetString(0), drCSD.GetString(1));
                        _valorAsignadoCredenciales = true;
                        break;
                    }
                    drCSD.Close();
                    oConn.Close();
                }
            }
            catch { }
        }
        private static void ConsultarEmisor(string empresaID)
        {
            // Doubling single quotes keeps the id inside one SQL literal: A'B becomes A''B. A null
            // id concatenates as an empty string, giving COD_EMPRESA = ''.
            string empresaIDSql = empresaID == null ? null : empresaID.Replace("'", "''");
            DbCommand cmd2 = oConn.CreateCommand();
            var cmdText = @"SELECT  tblEmpresa.NOM_EMP,  tblEmpresa.RFC1_EMP,  tblEmpresa.DIR1_EMP,  tblEmpresa.EXT_EMP,  tblEmpresa.INT_EMP,  tblEmpresa.COL_EMP,  tblEmpresa.CP_EMP , tblCiudad.DES_CID,  tblCiudad.MUN_CID,tblEstado.DES_EST, tblPais.DES_PAIS  FROM tblEmpresa INNER JOIN tblCiudad on tblEmpresa.COD_CD = tblCiudad.COD_CID 
            INNER JOIN tblEstado on tblEmpresa.COD_EDO=tblEstado.COD_EST
            INNER JOIN tblPais on tblEmpresa.COD_PAIS = tblPais.COD_PAIS
            Where COD_EMPRESA ='" + empresaIDSql + "'";

            cmd2.CommandText = cmdText;
            cmd2.Connection = oConn;

            // Fill opens the connection when it is closed and closes it again afterwards, so these
            // queries do not need the explicit Open used by the reader-based methods.
            DbDataAdapter adapter = FactoryDB.CreateDataAdapter();
            adapter.SelectCommand = cmd2;
            DataTable dtParametros = new DataTable();
            DataTable dtLugarExpedicion = new DataTable();
            DataTable dtsuc = new DataTable();
            DataTable dtRegimen = new DataTable();
            // Company row joined with its city, state and country; only row 0 is used later.
            adapter.Fill(dtParametros);

            cmdText = @"SELECT  tblLugarExpedicion.CALLE_EXP,tblLugarExpedicion.EXT_EXP, tblLugarExpedicion.INT_EXP, tblLugarExpedicion.COL_EXP, tblLugarExpedicion.CP_EXP,  tblCiudad.DES_CID,  tblCiudad.MUN_CID,tblEstado.DES_EST, tblPais.DES_PAIS  FROM tblLugarExpedicion 
                        INNER JOIN tblCiudad on tblLugarExpedicion.CD_EXP = tblCiudad.COD_CID 
                        INNER JOIN tblEstado on tblLugarExpedicion.EDO_EXP=tblEstado.COD_EST
                        INNER JOIN tblPais on tblLugarExpedicion.PAIS_EXP = tblPais.COD_PAIS
                        WHERE COD_EMPRESA ='" + empresaIDSql + @"'";
            cmd2.CommandText = cmdText;
            adapter.SelectCommand = cmd2;
            adapter.Fill(dtLugarExpedicion);


            // Not filtered by company: it returns the branch referenced by the general parameters
            // table.
            cmdText = @"SELECT tblSucursales.COD_SUCU, tblSucursales.DES_SUCU FROM tblSucursales 
                        INNER JOIN  tblParametrosGenerales on tblSucursales.COD_SUCU= tblParametrosGenerales.COD_SUCU";

            cmd2.CommandText = cmdText;
            cmd2.CommandText = cmdText;
            adapter.SelectCommand = cmd2;

            adapter.Fill(dtsuc);
            // The row checks run after all three queries, so a missing company still executes the
            // expedition and branch queries before throwing.
            if (dtParametros.Rows.Count == 0)
                throw new ApplicationException("No se encontraron registros con la información de la empresa para emitir factura electronica");

            Emisor emisor = new Emisor();
            emisor.RazonSocial = dtParametros.Rows[0]["NOM_EMP"].ToString();
            // Spaces, hyphens and underscores are removed, so "AB C-12_3" becomes "ABC123".
            emisor.RFC = dtParametros.Rows[0]["RFC1_EMP"].ToString().Replace(" ", "").Replace("-", "").Replace("_", "");
            DomicilioFiscal domicilioFiscal = new DomicilioFiscal();
            domicilioFiscal.Calle = dtParametros.Rows[0]["DIR1_EMP"].ToString();
            // An empty postal code or interior number becomes null here rather than an empty
            // string.
            domicilioFiscal.CodigoPostal = System.String.IsNullOrEmpty(dtParametros.Rows[0]["CP_EMP"].ToString()) ? null : dtParametros.Rows[0]["CP_EMP"].ToString();
            domicilioFiscal.Colonia = dtParametros.Rows[0]["COL_EMP"].ToString();
            domicilioFiscal.Ciudad = dtParametros.Rows[0]["DES_CID"].ToString();
            // An empty municipality falls back to the city name, unlike the expedition address
            // below, where it becomes null.
            domicilioFiscal.Localidad = System.String.IsNullOrEmpty(dtParametros.Rows[0]["MUN_CID"].ToString()) ? dtParametros.Rows[0]["DES_CID"].ToString() : dtParametros.Rows[0]["MUN_CID"].ToString();
            domicilioFiscal.EntidadFederativa = dtParametros.Rows[0]["DES_EST"].ToString();
            domicilioFiscal.Pais = dtParametros.Rows[0]["DES_PAIS"].ToString();
            domicilioFiscal.NumeroExterior = dtParametros.Rows[0]["EXT_EMP"].ToString();
            domicilioFiscal.NumeroInterior = System.String.IsNullOrEmpty(dtParametros.Rows[0]["INT_EMP"].ToString()) ? null : dtParametros.Rows[0]["INT_EMP"].ToString();
            emisor.DomicilioFiscal = domicilioFiscal;

            DomicilioFiscal expedidoEn = new DomicilioFiscal();
            // Without an expedition row, the same DomicilioFiscal instance is used for both
            // addresses, so changing one changes the other.
            if (dtLugarExpedicion.Rows.Count == 0)
            {
                expedidoEn = domicilioFiscal;
            }
            else
            {
                expedidoEn.Calle = dtLugarExpedicion.Rows[0]["CALLE_EXP"].ToString();
                // Postal code and interior number are copied as read, so empty values stay empty
                // strings here, unlike the fiscal address.
                expedidoEn.CodigoPostal = dtLugarExpedicion.Rows[0]["CP_EXP"].ToString();
                expedidoEn.Colonia = dtLugarExpedicion.Rows[0]["COL_EXP"].ToString();
                expedidoEn.Ciudad = dtLugarExpedicion.Rows[0]["DES_CID"].ToString();
                expedidoEn.Localidad = System.String.IsNullOrEmpty(dtLugarExpedicion.Rows[0]["MUN_CID"].ToString()) ? null : dtLugarExpedicion.Rows[0]["MUN_CID"].ToString();
                expedidoEn.EntidadFederativa = dtLugarExpedicion.Rows[0]["DES_EST"].ToString();
                expedidoEn.Pais = dtLugarExpedicion.Rows[0]["DES_PAIS"].ToString();
                expedidoEn.NumeroExterior = dtLugarExpedicion.Rows[0]["EXT_EXP"].ToString();
                expedidoEn.NumeroInterior = dtLugarExpedicion.Rows[0]["INT_EXP"].ToString();
            }

            emisor.LugarExpedicion = expedidoEn;
            if (dtsuc.Rows.Count == 0)
            {
                throw new ApplicationException("No se encontraron datos de sucursal");
            }
            emisor.ClaveSucursal = dtsuc.Rows[0]["COD_SUCU"].ToString();
            emisor.Sucursal = dtsuc.Rows[0]["DES_SUCU"].ToString();

            List<string> listRegimen = new List<string>();

            cmdText = "SELECT DES_REGIMEN FROM tblRegimenEmpresa WHERE ACTIVO <> 0";
            // The loop runs at most twice. The first pass reads active regimes, and only if it
            // returns no rows does the second pass read regime 1. If that also returns nothing,
            // RegimenesFiscales is an empty list.
            bool intentoRegimenDefault = false;
            do
            {
                cmd2.CommandText = cmdText;
                adapter.SelectCommand = cmd2;
                adapter.Fill(dtRegimen);
                if (dtRegimen.Rows.Count.Equals(0) && !intentoRegimenDefault)
                {
                    cmdText = "SELECT DES_REGIMEN FROM tblRegimenEmpresa WHERE COD_REGIMEN = 1";
                    intentoRegimenDefault = true;
                }
                else
                    break;
            } while (true);

            foreach (DataRow drReg in dtRegimen.Rows)
            {
                listRegimen.Add(drReg["DES_REGIMEN"].ToString());
            }
            emisor.RegimenesFiscales = listRegimen;

            // The certificate text is Base64-decoded. If no certificate row exists, the dictionary
            // lacks the key, the indexer throws KeyNotFoundException and the emitter stays
            // uncached.
            emisor.CertificadoDigital = Convert.FromBase64String(InfoCSD["Certificado"]);
            _valorAsignadoEmisor = true;
            _emisor = emisor;
        }

        /// <summary>
        /// Builds a new dictionary on each call. A second row would throw on the duplicate
        /// "Certificado" key; the empty catch swallows that, leaving the values from the first row.
        /// </summary>
        private static void ConsultaCSD()
        {
            DbCommand cmd2 = oConn.CreateCommand();
            _infoCSD = new Dictionary<string, string>();
            cmd2.CommandText = "SELECT FE_CERTIFICADO, FE_LLAVE, FE_LLAVEPWD FROM tblParametrosGenerales";
            cmd2.Connection = oConn;

            try
            {
                if (oConn.State == System.Data.ConnectionState.Closed)
                    oConn.Open();

                using (DbDataReader drCSD = cmd2.ExecuteReader())
                {
                    while (drCSD.Read())
                    {
                        _infoCSD.Add("Certificado", drCSD.GetString(0));
                        _infoCSD.Add("LlavePrivada", drCSD.GetString(1));
                        _infoCSD.Add("PasswordLlavePrivada", drCSD.GetString(2));
                    }
                    drCSD.Close();
                }
            }
            catch { }
            finally
            {
                // Runs whether or not the read succeeded, so the shared connection is closed after
                // this method.
                oConn.Close();
            }
        }
    }
}
