using System;
using System.Configuration;
using System.IO;
using System.Xml;

using Telerik.WinControls.UI;

using LordaTor.Clases;
using LordaTor.Forms;
using LordaTor.Transferencia;

namespace LordaTor.Clases
{
    class clsBaseDatos
    {
        private static System.Data.Common.DbConnection conexionMySQL = new System.Data.Odbc.OdbcConnection();
        private static MySql.Data.MySqlClient.MySqlConnection cxnMySQL = new MySql.Data.MySqlClient.MySqlConnection();
        private static System.Data.SqlClient.SqlConnection conexionMSSQL = new System.Data.SqlClient.SqlConnection();
        static internal string cxnBD = "";
        static internal string TipoBaseDatos = "";
        string sNombreBD;
        internal string mensaje;

        internal clsBaseDatos()
        {
            if (cxnBD.Length > 0)
            {
                switch (cxnBD.Substring(0, 3).ToUpper())
                {
                    case "DSN":
                    {
                        conexionMySQL.ConnectionString = cxnBD;
                        TipoBaseDatos = "MySQL";
                            break;
                    }
                    case "DAT":
                    {
                        cxnMySQL.ConnectionString = cxnBD;
                        TipoBaseDatos = "MySQLNew";
                            break;
                    }
                    case "SER":
                    {
                        TipoBaseDatos = "MSSQL";
                        conexionMSSQL.ConnectionString = cxnBD;
                            break;
                    }
                }
            }
        }

        internal void ConexionBD(string conexion)
        {
            string strConnection = conexion;

            conexionMySQL = null;

            conexionMySQL = System.Data.Common.DbProviderFactories.GetFactory("System.Data.Odbc").CreateConnection();
            conexionMySQL.ConnectionString = strConnection;
            try
            {

                conexionMySQL.Open();
                sNombreBD = conexionMySQL.Database;
                conexionMySQL.Close();
            }
            catch (Exception)
            {
                conexionMySQL.Close();
            }
        }

        internal string TestConexion()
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
            switch (TipoBaseDatos)
            {
                case "MySQL":
                {
                        conexionMySQL.Open();
                        while (conexionMySQL.State != System.Data.ConnectionState.Open)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        break;
                }
                case "MySQLNew":
                {
                        cxnMySQL.Open();
                        break;
                }
                case "MSSQL":
                {
                        conexionMSSQL.Open();
                        while (conexionMSSQL.State != System.Data.ConnectionState.Open)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        break;
                }
            }
        }

        private void cerrarConexion()
        {
            switch (TipoBaseDatos)
            {
                case "MySQL":
                {
                        conexionMySQL.Close();
                        while (conexionMySQL.State != System.Data.ConnectionState.Closed)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        break;
                }
                case "MySQLNew":
                {
                        cxnMySQL.Close();
                        break;
                }
                case "MSSQL":
                {
                        conexionMSSQL.Close();
                        while (conexionMSSQL.State != System.Data.ConnectionState.Closed)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                        break;
                }
            }
        }

        internal bool ejecuta(string cadena)
        {
            mensaje = cadena;
            bool EjecutaRsp = false;

            if (cadena.Length > 0)
            {
                if (TipoBaseDatos == "MySQLNew")
                {
                    EjecutaRsp = Guarda(cadena);
                }
                else
                {
                    System.Data.Common.DbCommand comando = null;
                    switch (TipoBaseDatos)
                    {
                        case "MySQL":
                        {
                            comando = conexionMySQL.CreateCommand();
                            break;
                        }
                        case "MSSQL":
                        {
                            comando = conexionMSSQL.CreateCommand();
                            break;
                        }
                    }
                    comando.CommandText = cadena;
                    try
                    {
                        abreConexion();
                        comando.ExecuteNonQuery();
                        EjecutaRsp = true;
                    }
                    catch (Exception ex)
                    {
                        mensaje = ex.Message + " --- " + ex.InnerException + " --- " + cadena;
                        EjecutaRsp = false;
                    }
                    finally
                    {
                        cerrarConexion();
                    }
                }
            }
            return EjecutaRsp;
        }

        internal System.Data.DataTable datatableBD(string sentencia)
        {
            System.Data.DataTable datosDT;

            if (TipoBaseDatos == "MySQLNew")
            {
                datosDT = DatosDataTableMysql(sentencia);
            }
            else
            { 
                mensaje = sentencia;

                System.Data.Common.DbProviderFactory comandoFactory = null;

                string targetProvider = "System.Data.";
                switch (TipoBaseDatos)
                {
                    case "MySQL":
                    targetProvider += "Odbc";
                    break;
                    case "MSSQL":
                    targetProvider += "SqlClient";
                    break;
                }
                comandoFactory = System.Data.Common.DbProviderFactories.GetFactory(targetProvider);

                System.Data.Common.DbCommand comando = null;
                comando = comandoFactory.CreateCommand();
                comando.CommandText = sentencia;
                switch (TipoBaseDatos)
                {
                    case "MySQL":
                    comando.Connection = conexionMySQL;
                    break;
                    case "MSSQL":
                    comando.Connection = conexionMSSQL;
                    break;
                }

                System.Data.Common.DbDataAdapter adaptador = comandoFactory.CreateDataAdapter();
                adaptador.SelectCommand = comando;
                datosDT = new System.Data.DataTable();
                adaptador.Fill(datosDT);
            }
            return datosDT;
        }

        internal string stringValor(string sentencia)
        {
            string RspStr = "";
            if (TipoBaseDatos == "MySQLNew")
            {
                RspStr = stringMy(sentencia);
            }
            else
            {
                mensaje = sentencia;

                System.Data.Common.DbCommand comando = null;
                switch (TipoBaseDatos)
                {
                    case "MySQL":
                    comando = conexionMySQL.CreateCommand();
                    break;
                    case "MSSQL":
                    comando = conexionMSSQL.CreateCommand();
                    break;
                }
                comando.CommandText = sentencia;
                try
                {
                    abreConexion();

                    System.Data.Common.DbDataReader Lector = comando.ExecuteReader();

                    while (Lector.Read())
                    {
                        RspStr = Lector.GetValue(0).ToString();
                    }
                }
                catch (Exception)
                {
                    RspStr = "";
                }
                finally
                {
                    cerrarConexion();
                }
            }
            return RspStr;
        }

        private System.Data.DataTable DatosDataTableMysql(string sentencia)
        {
            System.Data.DataTable datosDT = new System.Data.DataTable();
            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cnx = new MySql.Data.MySqlClient.MySqlConnection(cxnMySQL.ConnectionString))
                {
                    if (cnx.State == System.Data.ConnectionState.Closed)
                    {
                        cnx.Open();
                        while (cnx.State != System.Data.ConnectionState.Open)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    MySql.Data.MySqlClient.MySqlDataReader rdr = new MySql.Data.MySqlClient.MySqlCommand(sentencia, cnx) { CommandType = System.Data.CommandType.Text, CommandTimeout = 0 }.ExecuteReader();
                    datosDT.Load(rdr);

                    if (cnx.State == System.Data.ConnectionState.Open)
                    {
                        cnx.Close();
                        while (cnx.State != System.Data.ConnectionState.Closed)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    cnx.Dispose();
                }
            }
            catch (Exception)
            {
            }
            return datosDT;
        }

        private string stringMy(string sentencia)
        {
            string RspStr = "";
            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cnx = new MySql.Data.MySqlClient.MySqlConnection(cxnMySQL.ConnectionString))
                {
                    if (cnx.State == System.Data.ConnectionState.Closed)
                    {
                        cnx.Open();
                        while (cnx.State != System.Data.ConnectionState.Open)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    MySql.Data.MySqlClient.MySqlDataReader rdr = new MySql.Data.MySqlClient.MySqlCommand(sentencia, cnx) { CommandType = System.Data.CommandType.Text, CommandTimeout = 0 }.ExecuteReader();
                    while (rdr.Read())
                    {
                        RspStr = rdr.GetValue(0).ToString();
                    }

                    if (cnx.State == System.Data.ConnectionState.Open)
                    {
                        cnx.Close();
                        while (cnx.State != System.Data.ConnectionState.Closed)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    cnx.Dispose();
                }
            }
            catch (Exception)
            {
            }
            return RspStr;
        }

        private bool Guarda(string sentencia)
        {
            bool RspBol = false;

            try
            {
                using (MySql.Data.MySqlClient.MySqlConnection cnx = new MySql.Data.MySqlClient.MySqlConnection(cxnMySQL.ConnectionString))
                {
                    if (cnx.State == System.Data.ConnectionState.Closed)
                    {
                        cnx.Open();
                        while (cnx.State != System.Data.ConnectionState.Open)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sentencia, cnx) { CommandType = System.Data.CommandType.Text };
                    MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader();

                    if (cnx.State == System.Data.ConnectionState.Open)
                    {
                        cnx.Close();
                        while (cnx.State != System.Data.ConnectionState.Closed)
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    MySql.Data.MySqlClient.MySqlConnection.ClearPool(cnx);
                }
                RspBol = true;
            }
            catch (Exception)
            {
                RspBol = false;
            }
            return RspBol;
        }
    }

    class clsfunciones
    {
        static internal string globalCnx = "";
        static internal string dpCnx = "";
        static internal string url = "";
        static internal string usr = "";
        static internal string pass = "";

        LordaTor.TransferenciaPrueba.AC_Service ac = new LordaTor.TransferenciaPrueba.AC_Service();

        internal System.Data.DataTable buscaArt(string art)
        {
            clsBaseDatos.cxnBD = globalCnx;
            clsBaseDatos datos = new clsBaseDatos();
            string artSeguro = art ?? "";
            if (clsBaseDatos.TipoBaseDatos != "MSSQL")
                artSeguro = artSeguro.Replace("\\", "\\\\");
            artSeguro = artSeguro.Replace("'", "''");
            string sentencia =
                "SELECT " +
                    "a.COD1_ART, " +
                    "b.DES1_ART, " +
                    "c.COD_UND " +
                "FROM tblGpoArticulos as a " +
                    "INNER JOIN tblCatArticulos as b ON a.COD1_ART = b.COD1_ART " +
                    "INNER JOIN tblUndCosPreArt as c ON a.COD1_ART = c.COD1_ART " +
                " WHERE " +
                    "a.COD1_ART = '" + artSeguro + "' AND " +
                    "c.EQV_UND=1 " +
                "group by a.COD1_ART, b.DES1_ART, c.COD_UND;";

            return datos.datatableBD(sentencia);
        }

        internal System.Data.DataTable dependencias()
        {
            clsBaseDatos.cxnBD = globalCnx;
            datosUrl();

            System.Data.DataTable datosDT = new System.Data.DataTable();
            datosDT.Columns.Add("CodSucursal", typeof(String));
            datosDT.Columns.Add("Nombre", typeof(String));
            datosDT.Columns.Add("Sede", typeof(String));
            datosDT.Columns.Add("Estatus", typeof(String));
            ac.Timeout = 5000000;
            string RspStr = "";
            try
            {
                RspStr = ac.LlenaGridExiInicio();
            }
            catch (Exception ex)
            {
                RspStr = ex.Message;
            }

            if (RspStr.Length > 0)
            {
                System.Xml.XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(RspStr);

                foreach (XmlElement xClientes in ((XmlElement)xDoc.GetElementsByTagName("EXISTENCIA")[0]).GetElementsByTagName("Dependencias"))
                {
                    datosDT.Rows.Add(
                        xClientes.GetAttribute("CodSucursal"),
                        xClientes.GetAttribute("Nombre"),
                        xClientes.GetAttribute("Sede"),
                        xClientes.GetAttribute("Estatus")
                    );
                }
            }
            return datosDT;
        }

        internal void solicita()
        {
            ac.Timeout = 5000000;
        }

        internal System.Data.DataTable Solicitud(string codArt, ref string mensaje)
        {
            clsBaseDatos.cxnBD = globalCnx;
            datosUrl();

            System.Data.DataTable datosDT = new System.Data.DataTable();
            datosDT.Columns.Add("CodSucursal", typeof(String));
            datosDT.Columns.Add("Nombre", typeof(String));
            datosDT.Columns.Add("Sede", typeof(String));
            datosDT.Columns.Add("Estatus", typeof(String));
            datosDT.Columns.Add("DescEstatus", typeof(String));
            datosDT.Columns.Add("Almacen", typeof(String));
            datosDT.Columns.Add("Cant", typeof(String));

            ac.Timeout = 5000000;
            string RspStr = "";
            try
            {
                RspStr = ac.SolicitaExistencia(codArt);
            }
            catch (Exception ex)
            {
                RspStr = ex.Message;
            }

            if (RspStr.Length > 0)
            {
                System.Xml.XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(RspStr);

                System.Xml.XmlNodeList bajaLst = xDoc.GetElementsByTagName("EXISTENCIA");

                System.Xml.XmlNodeList NodeClts = ((XmlElement)bajaLst[0]).GetElementsByTagName("Dependencias");
                System.Xml.XmlNodeList NodeMsgRsp = ((XmlElement)bajaLst[0]).GetElementsByTagName("Mensaje");
                mensaje = NodeMsgRsp[0].InnerText;

                if (mensaje.Length == 0)
                {
                    foreach (XmlElement xClientes in NodeClts)
                    {
                        datosDT.Rows.Add(
                            xClientes.GetAttribute("CodSucursal"),
                            xClientes.GetAttribute("Nombre"),
                            xClientes.GetAttribute("Sede"),
                            xClientes.GetAttribute("Estatus"),
                            xClientes.GetAttribute("EstDesc"),
                            "Almacen: " + xClientes.GetAttribute("Almacen"),
                            "0.000"
                        );
                    }
                }
            }
            return datosDT;
        }
        internal void mensaje(string sMensaje)
        {
            frmMensaje msg = new frmMensaje();
            msg.Mensaje = sMensaje;
            msg.ShowDialog();
        }

        internal System.Data.DataTable Verifica(string codArt, ref string mensaje, int tipo)
        {
            clsBaseDatos.cxnBD = globalCnx;
            datosUrl();

            System.Data.DataTable datosDT = new System.Data.DataTable();
            datosDT.Columns.Add("CodSucursal", typeof(String));
            datosDT.Columns.Add("Nombre", typeof(String));
            datosDT.Columns.Add("Sede", typeof(String));
            datosDT.Columns.Add("Estatus", typeof(String));
            datosDT.Columns.Add("DescEstatus", typeof(String));
            datosDT.Columns.Add("Almacen", typeof(String));
            datosDT.Columns.Add("Cant", typeof(String));

            ac.Timeout = 5000000;
            string RspStr = "";
            try
            {
                switch(tipo)
                {
                    case 1:
                        RspStr = ac.ConsultaEstatusSolicitud(codArt);
                    break;
                    case 2:
                        RspStr = ac.DespliegaGrid(codArt);
                        break;
                }
            }
            catch (Exception ex)
            {
                RspStr = ex.Message;
            }

            if (RspStr.Length > 0)
            {
                System.Xml.XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(RspStr);

                System.Xml.XmlNodeList bajaLst = xDoc.GetElementsByTagName("EXISTENCIA");

                System.Xml.XmlNodeList NodeClts = ((XmlElement)bajaLst[0]).GetElementsByTagName("Dependencias");
                System.Xml.XmlNodeList NodeMsgRsp = ((XmlElement)bajaLst[0]).GetElementsByTagName("Mensaje");
                mensaje = NodeMsgRsp[0].InnerText;

                if (mensaje.Length == 0)
                {
                    foreach (XmlElement xClientes in NodeClts)
                    {
                        foreach (XmlElement xCliente in xClientes.GetElementsByTagName("Almacenes"))
                        {
                            datosDT.Rows.Add(
                                xClientes.GetAttribute("CodSucursal"),
                                xClientes.GetAttribute("Nombre"),
                                xClientes.GetAttribute("Sede"),
                                xClientes.GetAttribute("Estatus"),
                                xClientes.GetAttribute("EstDesc"),
                                xCliente.GetAttribute("COD_ALM"),
                                xCliente.GetAttribute("Cantidad")
                            );
                        }
                    }
                }
            }
            return datosDT;
        }

        internal System.Data.DataTable DespliegaGrid(string codArt, ref string mensaje)
        {
            clsBaseDatos.cxnBD = globalCnx;
            datosUrl();

            System.Data.DataTable datosDT = new System.Data.DataTable();
            datosDT.Columns.Add("CodSucursal", typeof(String));
            datosDT.Columns.Add("Nombre", typeof(String));
            datosDT.Columns.Add("Sede", typeof(String));
            datosDT.Columns.Add("Estatus", typeof(String));
            datosDT.Columns.Add("DescEstatus", typeof(String));
            datosDT.Columns.Add("Almacen", typeof(String));

            ac.Timeout = 5000000;
            string RspStr = "";
            try
            {
                RspStr = ac.DespliegaGrid(codArt);
            }
            catch (Exception ex)
            {
                RspStr = ex.Message;
            }

            if (RspStr.Length > 0)
            {
                System.Xml.XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(RspStr);

                System.Xml.XmlNodeList bajaLst = xDoc.GetElementsByTagName("EXISTENCIA");

                System.Xml.XmlNodeList NodeClts = ((XmlElement)bajaLst[0]).GetElementsByTagName("Dependencias");
                System.Xml.XmlNodeList NodeMsgRsp = ((XmlElement)bajaLst[0]).GetElementsByTagName("Mensaje");
                mensaje = NodeMsgRsp[0].InnerText;

                if (mensaje.Length == 0)
                {
                    foreach (XmlElement xClientes in NodeClts)
                    {
                        datosDT.Rows.Add(
                            xClientes.GetAttribute("CodSucursal"),
                            xClientes.GetAttribute("Nombre"),
                            xClientes.GetAttribute("Sede"),
                            xClientes.GetAttribute("Estatus"),
                            xClientes.GetAttribute("EstDesc"),
                            xClientes.GetAttribute("Almacen")
                        );
                    }
                }
            }
            return datosDT;
        }

        internal void datosUrl()
        {
            clsBaseDatos.cxnBD = dpCnx;
            clsBaseDatos cat = new clsBaseDatos();
            url = cat.stringValor("SELECT Cnx_WebService FROM tbldp_config;");
            string[] var = url.Split('/');
            string sitio = "PSDP" + var[3].Substring(2);
            string n_sitio = System.AppDomain.CurrentDomain.BaseDirectory + sitio + ".exe.config";
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = n_sitio };
            System.Configuration.Configuration configFile = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            KeyValueConfigurationCollection confCollection = configFile.AppSettings.Settings;

            System.Security.Cryptography.X509Certificates.X509Certificate2 ToReturn = new System.Security.Cryptography.X509Certificates.X509Certificate2();
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);

            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

            System.Security.Cryptography.X509Certificates.X509Certificate2Collection col = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectName, "ZALRENORCA", false);

            if (col.Count > 0)
            {
                ToReturn = col[0];
            }
            store.Close();

            ac.Url = url;
            ac.ClientCertificates.Add(ToReturn);

            string pass = Base64Decode(confCollection["D3"].Value);
            string usr = Base64Decode(confCollection["D2"].Value);
            string port = Base64Decode(confCollection["D1"].Value);
            ac.Credentials = new System.Net.NetworkCredential(usr, pass, port);
        }

        static string Base64Decode(string str)
        {
            if (str.Length > 0)
            {
                byte[] datos = Convert.FromBase64String(str);
                return System.Text.Encoding.UTF8.GetString(Decrypt(datos));
            }
            else
                return "";
        }

        static byte[] Decrypt(byte[] data)
        {
            return Decrypt(data, "DECRYPTION_KEY_PLACEHOLDER");
        }

        static byte[] Decrypt(byte[] data, string keyRSA)
        {
            System.Security.Cryptography.SHA512Managed cryptoService512 = new System.Security.Cryptography.SHA512Managed();
            byte[] key = null;
            byte[] IV = new byte[8];
            byte[] toEncryptArray = data;

            try
            {
                System.Security.Cryptography.TripleDES tdes = System.Security.Cryptography.TripleDES.Create();
                key = cryptoService512.ComputeHash(System.Text.ASCIIEncoding.ASCII.GetBytes(keyRSA));
                cryptoService512.Clear();

                byte[] TDESKeyBytes = new byte[tdes.KeySize / 8];
                for (int i = 0; i < (tdes.KeySize / 8); i++)
                    TDESKeyBytes[i] = key[i];

                for (int i = 0; i < 8; i++)
                    IV[i] = key[i + 1];


                tdes.Key = TDESKeyBytes;
                tdes.IV = IV;

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, tdes.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
                cs.Write(toEncryptArray, 0, toEncryptArray.Length);

                cs.FlushFinalBlock();
                cs.Close();
                return ms.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

namespace LordaTor.Transferencia 
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void ActualizaArticuloCompletedEventHandler(object sender, ActualizaArticuloCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void ActualizaClienteCompletedEventHandler(object sender, ActualizaClienteCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void AplicaRestriccionFormasPagoCompletedEventHandler(object sender, AplicaRestriccionFormasPagoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void AplicaRestriccionPuntosCompletedEventHandler(object sender, AplicaRestriccionPuntosCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void AplicaRestriccionVentasCompletedEventHandler(object sender, AplicaRestriccionVentasCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void BajaArchivoConciliacionCompletedEventHandler(object sender, BajaArchivoConciliacionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    public delegate void BorraAgrupacionArticuloCompletedEventHandler(object sender, BorraAgrupacionArticuloCompletedEventArgs e);
}
