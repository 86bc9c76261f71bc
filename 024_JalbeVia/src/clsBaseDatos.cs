/*
 * Wraps an ODBC database reached through one static connection and a carrier-list web service for
 * the payment screens. ConectaBD must run first: it builds the shared connection that nearly every
 * other method uses, and those methods open and close it themselves around each statement. Carga
 * fetches carriers as XML into the dc table. carriersServicio and InsertaCarriers then read that
 * table. Most failures are reported in a message box and turned into an empty result or false
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace JalbeVia
{
    class clsBaseDatos
    {
        /// <summary>
        /// Static, so it is shared by every instance; null until ConectaBD has been called.
        /// </summary>
        public static DbConnection conexionglobal; 
        /// <summary>
        /// Replaced on each Carga call with two string columns, IdCarrier and Nombre. It is null
        /// until the first call.
        /// </summary>
        public DataTable dc;
        WServicios1.JalbeViaPDS serviciospacific = new WServicios1.JalbeViaPDS();

        /// <summary>
        /// The argument is used whole as the connection string. The connection is returned
        /// unopened.
        /// </summary>
        DbConnection ConexionBD(string DSN)
        {
            //Construye la conexion a la base de datos
            DbConnection dc = null;
            DbProviderFactory df = null;
            df = DbProviderFactories.GetFactory("System.Data.Odbc");
            dc = df.CreateConnection();
            dc.ConnectionString = DSN;
            return dc;
        }

        public void ConectaBD(string DSNG){
             conexionglobal = ConexionBD(DSNG); //regresa la conexion global a la base de datos
        }

        /// <summary>
        /// Exceptions from Fill reach the caller. EsBaseDatosGlobal relies on this to detect an
        /// unusable database.
        /// </summary>
        DataTable ObtieneDatosParaDataTable(string sentencia, DbConnection conexion)
        {
            DbDataAdapter dbda;
            DataTable dtDatos;
            DbProviderFactory Factory = null;

            Factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            DbCommand cmdSQL = Factory.CreateCommand();

            cmdSQL.CommandText = sentencia;
            cmdSQL.Connection = conexion;
            dbda = Factory.CreateDataAdapter();
            dbda.SelectCommand = cmdSQL;
            dtDatos = new DataTable();
            // Fill opens a closed connection and closes it again afterwards, so callers need not
            // manage it here.
            dbda.Fill(dtDatos);
            return dtDatos;
        }

        /// <summary>
        /// ODBC binds unnamed parameters by position to each '?' in the SQL, so values must come in
        /// marker order. A null value is sent as an empty string.
        /// </summary>
        void AgregaParametros(DbCommand cmdSQL, object[] valores)
        {
            foreach (object valor in valores)
            {
                DbParameter parametro = cmdSQL.CreateParameter();
                parametro.Value = valor ?? "";
                cmdSQL.Parameters.Add(parametro);
            }
        }

        public string BuscaRegistro(string sentencia, DbConnection conexion)
        {
            return BuscaRegistro(sentencia, conexion, new object[0]);
        }

        /// <summary>
        /// Returns the first column of the last row read, or an empty string when there are no rows
        /// or an error occurs. Errors are shown to the user, not thrown.
        /// </summary>
        string BuscaRegistro(string sentencia, DbConnection conexion, params object[] valores)
        {
            string Resultado = "";
            string encontrado = "";
            DbCommand cmdSQL = conexion.CreateCommand();
            cmdSQL.CommandText = sentencia;
            AgregaParametros(cmdSQL, valores);

            try
            {
                conexion.Open();
                DbDataReader reg = cmdSQL.ExecuteReader();
                if (reg.HasRows)
                {
                    while (reg.Read())
                    {
                        encontrado = reg.GetValue(0).ToString();
                    }
                    conexion.Close();
                    Resultado = encontrado;
                }
                conexion.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                conexion.Close();
            }
            return Resultado;
        }

        public void FuncionEjecucion(string cadena, DbConnection conexion)
        {
            FuncionEjecucion(cadena, conexion, new object[0]);
        }

        /// <summary>
        /// An empty command string does nothing.
        /// </summary>
        void FuncionEjecucion(string cadena, DbConnection conexion, params object[] valores)
        {
            if (cadena != "")
            {
                DbCommand cmdSQL = conexion.CreateCommand();                
                // Opening a connection that is already open throws, so it is closed first.
                conexion.Close();
                cmdSQL.CommandText = cadena;
                AgregaParametros(cmdSQL, valores);
                conexion.Open();
                DbDataReader reg = cmdSQL.ExecuteReader();
                conexion.Close();
            }
        }

        #region Métodos para Servicios 20120131
        public DataTable ObtieneDatosParaDataTable(string sentencia)
        {
            DbDataAdapter dbda;
            DataTable dtDatos;
            DbProviderFactory Factory = null;

            Factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            DbCommand cmdSQL = Factory.CreateCommand();

            cmdSQL.CommandText = sentencia;
            cmdSQL.Connection = conexionglobal;
            dbda = Factory.CreateDataAdapter();
            dbda.SelectCommand = cmdSQL;
            dtDatos = new DataTable();

            try
            {
                // On failure the message is shown and an empty table is returned instead of
                // throwing.
                dbda.Fill(dtDatos);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            
            return dtDatos;
        }
               
        /// <summary>
        /// Returns only the service's carriers whose ID_CARRIER is active in tblservicios. For
        /// example, service ids 3 and 7 with active ids 7 and 9 give one row, for 7.
        /// </summary>
        public DataTable carriersServicio(string usuarioPS, string clavePS)
        {
            DataTable Prima;
             DataTable dtDatos=new DataTable();
            try{
             Carga(usuarioPS,clavePS);
             // Clone copies the columns but no rows. If Carga fails, dtDatos keeps zero columns,
             // so the filtering below is skipped and an empty table is returned.
             dtDatos = dc.Clone();
            }catch(Exception ex){
                System.Windows.Forms.MessageBox.Show("No es posible obtener carriers."+Environment.NewLine+Environment.NewLine+ex.Message+" --- "+ex.InnerException, "MENSAJE", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
             if (dc != null && dtDatos.Columns.Count > 0)
            {
                bool Centinela = false;
                Prima = ObtieneDatosParaDataTable("SELECT ID_CARRIER FROM tblservicios WHERE ACTIVO_ELEC <> 0 ORDER BY ID_CARRIER", conexionglobal);
                foreach(DataRow row in dc.Rows){
                    Centinela = true;
                    foreach(DataRow Row in Prima.Rows){
                        if (Row["ID_CARRIER"].ToString() == row["IdCarrier"].ToString())
                        {
                            dtDatos.Rows.Add();
                            dtDatos.Rows[dtDatos.Rows.Count - 1]["idCarrier"] = row["IdCarrier"].ToString();
                            dtDatos.Rows[dtDatos.Rows.Count - 1]["Nombre"] = row["Nombre"].ToString();
                            // Stops at the first match, so each service carrier is added at most
                            // once.
                            break;
                        }
                    }
                }
            }
            return dtDatos;
        }

        public DataTable DatosCaja(int idCaja)
        {
            return ObtieneDatosParaDataTable("SELECT * FROM tblcajas WHERE COD_CAJ=" + idCaja, conexionglobal);
        }

        /// <summary>
        /// Expects a tblempresa row with COD_EMPRESA=1, because Rows[0] throws when there is none.
        /// The city, state and country codes are replaced in place by their names. A code with no
        /// match becomes an empty string.
        /// </summary>
        public DataTable DatosEmpresa()
        {
            DataTable dtDatos = ObtieneDatosParaDataTable("SELECT * FROM tblempresa where COD_EMPRESA=1;", conexionglobal);
            string ciudad = dtDatos.Rows[0]["COD_CD"].ToString();
            if (dtDatos.Rows[0]["COD_CD"].ToString().Length > 0)
                dtDatos.Rows[0]["COD_CD"] = BuscaRegistro("SELECT DES_CID FROM tblciudad WHERE COD_CID=?", conexionglobal, dtDatos.Rows[0]["COD_CD"].ToString());
            if (dtDatos.Rows[0]["COD_EDO"].ToString().Length > 0)
                dtDatos.Rows[0]["COD_EDO"] = BuscaRegistro("SELECT NOM_EST FROM tblEstado WHERE COD_EST=?", conexionglobal, dtDatos.Rows[0]["COD_EDO"].ToString());
            if (dtDatos.Rows[0]["COD_PAIS"].ToString().Length > 0)
                dtDatos.Rows[0]["COD_PAIS"] = BuscaRegistro("SELECT DES_PAIS FROM tblpais WHERE COD_PAIS=?", conexionglobal, dtDatos.Rows[0]["COD_PAIS"].ToString());
            return dtDatos;
        }

        public string sSucursal()
        {
            // If tblParametrosGenerales has several rows, the value from the last row read is
            // returned.
            return BuscaRegistro("SELECT COD_SUCU FROM tblParametrosGenerales", conexionglobal);
        }

        public string sBuscaFolio(string folio)
        {
            // Returns the folio when it is already stored, otherwise an empty string.
            return BuscaRegistro("SELECT FOL_SERV FROM tblPagoServicios WHERE FOL_SERV=?", conexionglobal, folio);
        }

        public string sBuscaUsuario(string usuario)
        {
            return BuscaRegistro("SELECT NOM_USU FROM tblusuarios WHERE COD_USU=?", conexionglobal, usuario);
        }

        public string sBuscaIVA()
        {
            return BuscaRegistro("SELECT IMPTO_SER FROM tblparametrosgenerales", conexionglobal);
        }

        public void GurdaFolio(string folio, string fecha)
        {
            // Creates the folio row with zeroed amounts and an empty reference. GurdaFolioResto
            // fills it in later.
            FuncionEjecucion("INSERT INTO tblPagoServicios (FOL_SERV, FEC_SERV, REF_ADI, COD_CAJA, EXITOSO, IMPOR_PAGO, ID_CARRIER,COMIS_PAGO)" +
                "VALUES(?, ?,'', 0, 0,0, 0,0)", conexionglobal, folio, fecha);
        }

        /// <summary>
        /// Updates the row that GurdaFolio inserted. If no row has this FOL_SERV, nothing changes.
        /// </summary>
        public void GurdaFolioResto(string folio, string fecha, string referencia, short caja, short exito, decimal importe, short idCarrier, decimal ComisionPago)
        {
            // InvariantCulture keeps the decimal point a '.', whatever the machine locale. A
            // locale comma would break the SQL.
            FuncionEjecucion("UPDATE tblPagoServicios SET REF_ADI=?" +
                ", COD_CAJA=" + caja + ", EXITOSO=" + exito + ", IMPOR_PAGO=" + importe.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", ID_CARRIER=" + idCarrier + ", COMIS_PAGO=" + ComisionPago.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                " WHERE FOL_SERV=?;", conexionglobal, referencia, folio);
        }
        #endregion

        /// <summary>
        /// True when the company query runs, which shows that the connection works and tblempresa
        /// exists.
        /// </summary>
        public bool EsBaseDatosGlobal()
        {
            bool verificar;
            try
            {
                DataTable dtDatos = ObtieneDatosParaDataTable("SELECT * FROM tblempresa where COD_EMPRESA=1;", conexionglobal);
                verificar = true;
            }
            catch (Exception ex)
            {                
                if (conexionglobal.State == ConnectionState.Open)
                    conexionglobal.Close();
                verificar = false;
            }
            return verificar;
        }

        /// <summary>
        /// Unlike BuscaRegistro, exceptions are not caught here. Returns the first column of the
        /// last row, or an empty string when there are no rows.
        /// </summary>
        public string DevuelveUnSoloRegistro(string sentencia)
        {
            string devolver = "";

            DbCommand cmdSQL = conexionglobal.CreateCommand();

            cmdSQL.CommandText = sentencia;

            conexionglobal.Open();
            DbDataReader reg = cmdSQL.ExecuteReader();

            while (reg.Read())
            {
                devolver = reg.GetValue(0).ToString();
            }
            conexionglobal.Close();
            return devolver;
        }

        public bool InsertaCarriers(string usuarioPS, string clavePS)
        {
            bool Comprobante = false;
            try
            {
                Carga(usuarioPS,clavePS);
                string sql = "";
                // Backtick quoting and SQL_SAFE_UPDATES below are MySQL syntax.
                sql = "INSERT INTO `tblEmpresasSE` (COD_SERV, DES_SERV) VALUES ";
                List<object> valores = new List<object>();
                foreach (DataRow row in dc.Rows)
                {
                    // Builds one multi-row insert. Two carriers give "VALUES (?,?),(?,?)" with
                    // four values, in the order id, name, id, name.
                    sql += "(?,?),";
                    valores.Add(row[0]);
                    valores.Add(row[1].ToString());
                }
                // Drops the trailing comma after the last group. With no carriers only "VALUES" is
                // left and the insert fails, and the delete is undone with it.
                string sqlA = sql.Remove(sql.Length - 1);
                sqlA = sqlA + ";";
                // BeginTransaction needs an open connection. Closing first keeps Open from
                // throwing on one that is already open.
                conexionglobal.Close();
                conexionglobal.Open();
                DbTransaction transaccion = conexionglobal.BeginTransaction();
                try
                {
                    // Lets the DELETE without a key in its WHERE clause run under MySQL
                    // safe-update mode.
                    EjecutaEnTransaccion(transaccion, "SET SQL_SAFE_UPDATES=0;");
                    // The table is emptied and refilled in one transaction, so a failed insert
                    // leaves it as it was.
                    EjecutaEnTransaccion(transaccion, "DELETE FROM tblEmpresasSE;");
                    EjecutaEnTransaccion(transaccion, sqlA, valores.ToArray());
                    transaccion.Commit();
                }
                catch
                {
                    transaccion.Rollback();
                    // The rethrow reaches the outer catch, which closes the connection, shows a
                    // message and returns false.
                    throw;
                }
                conexionglobal.Close();
                Comprobante = true;
            }
            catch (Exception ex)
            {
                if (conexionglobal.State == ConnectionState.Open)
                    conexionglobal.Close();
                System.Windows.Forms.MessageBox.Show("No se pueden obtener carriers, inténtelo de nuevo.", "Mensaje", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                Comprobante = false;
            }
            return Comprobante;
        }

        void EjecutaEnTransaccion(DbTransaction transaccion, string cadena, params object[] valores)
        {
            DbCommand cmdSQL = transaccion.Connection.CreateCommand();
            // Without this the command would not join the transaction, and the rollback would not
            // undo it.
            cmdSQL.Transaction = transaccion;
            cmdSQL.CommandText = cadena;
            AgregaParametros(cmdSQL, valores);
            cmdSQL.ExecuteNonQuery();
        }

       /// <summary>
       /// Calls the web service with the given credentials and rebuilds dc from the returned XML.
       /// Service or XML errors are thrown to the caller.
       /// </summary>
       public void Carga(string usuarioPS, string clavePS)
        {

            string obtenerEmpresas = serviciospacific.Empresas(usuarioPS,clavePS);
            this.dc = new DataTable();
            this.dc.Columns.Add("IdCarrier", typeof(string));
            this.dc.Columns.Add("Nombre", typeof(string));

            System.Xml.XmlDocument XmlDoc = new System.Xml.XmlDocument();
            // A null resolver stops the XML from pulling in external resources while it is parsed.
            XmlDoc.XmlResolver = null;
            XmlDoc.LoadXml(obtenerEmpresas);

            System.Xml.XmlNodeList nodes = XmlDoc.GetElementsByTagName("Empresas");
            int i = 0;
            // Only the first Empresas element is read. If there is none, nodes[0] is null and this
            // line throws.
            var nodes2 = ((System.Xml.XmlElement)nodes[0]).GetElementsByTagName("Empresa");
            foreach (System.Xml.XmlElement node2 in nodes2)
            {
                // GetAttribute returns an empty string for a missing attribute, so such a carrier
                // gets an empty id or name.
                string id = node2.GetAttribute("Id").ToString();
                string nombre = node2.GetAttribute("Nombre").ToString();
                this.dc.Rows.Add(id, nombre);
            }
        }
    }
}
