using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using AC_Service.DataBases;

namespace AC_Service
{
    /// <summary>
    /// Descripción breve de AC_Service
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    
    public partial class AC_Service : System.Web.Services.WebService
    {
        private TransferFile transferFile = new TransferFile();
        public AC_Service()
        {
        }
        //Web Service provides mothed,return the array of byte
        [WebMethod(Description = "Web service provides mothed,return the array of byte")]
        public byte[] DownloadFile(string fileName)
        {
            // An empty array comes back for a missing file, a name outside the service folder, a
            // reserved folder or extension, and a read error alike. Callers cannot tell these
            // apart from an empty file.
            return transferFile.ReadBinaryFile(Server.MapPath(".") + "\\", fileName); 
        }

        [WebMethod(Description = "Web service provides mothed，if upload file successfully。")]
        public string UploadFile(byte[] fs, string fileName)
        {
            // The reply is either the success text or the exception message, including the
            // rejection text from RutaEnCarpeta. An existing file with the same name is
            // overwritten.
            return transferFile.WriteBinarFile(fs, Server.MapPath(".") + "\\", fileName);
        }
        [WebMethod(Description = "Abre Path del server")]
        public string pathserver()
        {
            return Server.MapPath(".");
        }
        [WebMethod(Description = "Les devuelve el mensaje")]
        public string DarClick()
        {
            return "El servicio corre con éxito";
        }
        #region Robot
        /// <summary>
        /// Metodo con encargado de registrar/actualizar las sucursales para actualizar los precios/folios
        /// </summary>
        /// <param name="Id_Sucursal">ID de la sucursal</param>
        /// <param name="Desc_Sucursal">Descripción de la sucursal</param>
        /// <param name="Conexion">ODBC, a la que le consultaran los precios de la sucursal</param>
        /// <param name="Cod_Almacen">Código del almancen por el que se realiza la consulta de precios en Dependencia</param>
        /// <param name="Des_Almacen">Descripción del almacén por el que se realiza la consulta de precios en Dependencia</param>
        /// <returns>Si se registró la dependencia retorna la cadena "S", de lo contrario retorna una "N"</returns>
        [WebMethod(Description = "Registro de Sucursal en AC desde Robot")]
        public string Robot_RegistroSucursal(string Id_Sucursal, string Desc_Sucursal, string Conexion, string Conexion_Dp, string Cod_Almacen, string Des_Almacen)
        {
            string Estatus = "0";
            Boolean bandera = false;
            // Each step checks before inserting, so calling again for a registered branch adds no
            // duplicate rows. A failed query also returns an empty string, which reads as not
            // found.
            string sql = "SELECT id_Sucursal FROM tblac_dependencias WHERE Id_Sucursal=" + clsBaseDatos.parametro(0) + ";";
            string strresp = "";
            clsBaseDatos con = new clsBaseDatos();
            strresp = con.stringMySQL(sql, Id_Sucursal);
            if (!(strresp.Length > 0))
            {
                // Estatus is concatenated as the literal 0, the only value for which
                // DP_RevisaEstatusDeDP answers "S".
                sql = "INSERT INTO tblac_dependencias (Id_Sucursal, Conexion, Estatus, Conexion_Dp) VALUES (" + clsBaseDatos.parametro(0) + ", " + clsBaseDatos.parametro(1) + ", " + Estatus + ", " + clsBaseDatos.parametro(2) + ");";
                bandera = con.ejecutaMySQL(sql, Id_Sucursal, Conexion, Conexion_Dp);
            }

            sql = "SELECT COD_SUCU FROM tblsucursales WHERE COD_SUCU=" + clsBaseDatos.parametro(0) + ";";
            strresp = "";
            strresp = con.stringMySQL(sql, Id_Sucursal);
            if (!(strresp.Length > 0))
            {
                // The branch row goes in before the warehouse row, whose COD_SUCU carries the same
                // Id_Sucursal.
                sql = "INSERT INTO tblsucursales (COD_SUCU, DES_SUCU, ES_PRINCIPAL) VALUES(" + clsBaseDatos.parametro(0) + ", " + clsBaseDatos.parametro(1) + ", false);";
                con.ejecutaMySQL(sql, Id_Sucursal, Desc_Sucursal);
            }

            sql = "SELECT COD_ALM FROM tblcatalmacenes WHERE COD_ALM=" + clsBaseDatos.parametro(0) + ";";
            strresp = "";
            strresp = con.stringMySQL(sql, Cod_Almacen);
            if (!(strresp.Length > 0))
            {
                sql = "INSERT INTO tblcatalmacenes (COD_ALM, DES_ALM, COD_TIP, COD_SUCU, SIN_EXIST, PROT_MAX, AP_ALM) VALUES(" + clsBaseDatos.parametro(0) + ", " + clsBaseDatos.parametro(1) + ", 1, " + clsBaseDatos.parametro(2) + ", 1, 0, 0);";
                con.ejecutaMySQL(sql, Cod_Almacen, Des_Almacen, Id_Sucursal);
            }
            // "S" only when the tblac_dependencias row was inserted on this call. An already
            // registered branch returns "N" even if the other inserts ran. Connection failures are
            // not caught here and reach the caller as a fault.
            return bandera ? "S" : "N";
        }
        /// <summary>
        /// Metodo encargado de registrar existencia por almacen tipo de unidad despues de haber creado el almacen desde el Robot
        /// </summary>
        /// <param name="Cod_Almacen">Código del almacén desde el Robot</param>
        /// <param name="Tipo_Almacen">Tipo de almacén desde el Robot</param>
        /// <returns>Si se realizó correctamente retorna la cadena "S", de lo contrario retorna una "N"</returns>
        [WebMethod(Description = "Registra Existencia por Almacen desde Robot")]
        public string Robot_RegistraExistenciaAlmacen(string Cod_Almacen, string Tipo_Almacen)
        {
            bool bandera = false;
            string sql = string.Empty;
            // Inserts one row per article of the given warehouse type, with zero stock and limits.
            // The SELECT list must match the column order of tblExiPorAlmacen. No matching
            // articles still yields "S".
            sql = "INSERT tblExiPorAlmacen SELECT COD1_ART AS COD1_ART, " + clsBaseDatos.parametro(0) + " AS COD_ALM, 0 AS EXI_ALM, '' AS UBI_ART, 0 AS MAX_ART, 0 AS REO_ART, 0 AS MIN_ART FROM tblArtTiposAlmacen WHERE tblArtTiposAlmacen.COD_TIP = " + clsBaseDatos.parametro(1) + ";";
            try
            {
                clsBaseDatos con = new clsBaseDatos();
                bandera = con.ejecutaMySQL(sql, Cod_Almacen, Tipo_Almacen);
            }
            catch (Exception)
            {
            }
            return bandera ? "S" : "N";
        }
        #endregion
        /// <summary>
        /// Metodo encargado de consultar el nombre del paquete que se requiere actualizar en Dependencia
        /// </summary>
        /// <returns>Si se encontró el nombre del paquete regresa el nombre, de lo contrario regresa una cadena vacía</returns>
        [WebMethod(Description = "Consultar paquete en AC para actualizar Dependencia")]
        public string DP_ConsultarPAQParaActualizarDP()
        {
            // Only rows with Envio_Recep = 1 are read; DP_RegistraNombrePAQ_AC writes 2, so those
            // are never returned here. Several rows can share the newest Fecha.
            string sql = "SELECT Nombre_Paquete from tblAC_paquetes WHERE Envio_Recep = 1 AND Fecha = (SELECT MAX(Fecha) FROM tblAC_paquetes WHERE Envio_Recep = 1);";
            string paq = "";
            clsBaseDatos con = new clsBaseDatos();
            DataTable dr = con.datatableBD(sql);
            if (dr.Rows.Count == 1)
                paq = dr.Rows[0][0].ToString();
            else
            {
                int Numero = 0;
                int intTemp = 0;
                foreach (DataRow drow in dr.Rows)
                {
                    string strTemp = drow[0].ToString();
                    // Reads the six characters that end four before the end of the name: for a
                    // 20-character name, positions 10 to 15. A name shorter than 10 characters or
                    // a non-numeric slice throws, and nothing here catches it.
                    intTemp = Convert.ToInt32(strTemp.Substring(strTemp.Length - 10, 6));

                    // The strict comparison keeps the first of equal numbers. Numero starts at 0,
                    // so names numbered 0 leave the result empty, as do zero rows.
                    if (Numero < intTemp)
                    {
                        Numero = intTemp;
                        paq = strTemp;
                    }
                }
            }
            return paq;
        }
        /// <summary>
        /// Metodo encargado de verificar la versión en AC para su actualización en Dependencia
        /// </summary>
        /// <returns>Regresa la versión en AC</returns>
        [WebMethod(Description = "Regresa version de AC a DP para actualizar paquetes")]
        public string DP_RevisarVersion()
        {
            string sql = "SELECT VER FROM tblversion;";
            string ver = "";
            clsBaseDatos con = new clsBaseDatos();
            // Returns the first column of the last row read; empty when the table has no rows or
            // the query fails.
            ver = con.stringMySQL(sql);
            return ver;
        }

        /// <summary>
        /// Metodo encargado de regresar la cadena con los parámetros centralizados correspondientes
        /// </summary>
        /// <returns>Cadena de texto con los parámetros concatenados en una cadena</returns>
        [WebMethod(Description = "Regresa parametros centralizados de AC a DP")]
        public string DP_Centralizar()
        {
            // '+' concatenation and CONVERT(VARCHAR(MAX), ...) are SQL Server syntax. There a NULL
            // in any column makes the whole string NULL by default, which comes back as an empty
            // string.
            string sql = "SELECT 'Parametros='+CONVERT(VARCHAR(MAX),Cen_Parametros)+',Usuarios='+CONVERT(VARCHAR(MAX),Cen_Usuarios)+',Folios='+CONVERT(VARCHAR(MAX),Cen_Folios)+',Monedas='+CONVERT(VARCHAR(MAX),Cen_Monedas)+',Impuestos='+CONVERT(VARCHAR(MAX),Cen_Impuestos)+',FormasPago='+CONVERT(VARCHAR(MAX),Cen_FormasPago)+',Vendedores='+CONVERT(VARCHAR(MAX),Cen_Vendedores)+',Almacenes='+CONVERT(VARCHAR(MAX),Cen_Almacenes) FROM tblac_config;";
            string param = "";
            clsBaseDatos con = new clsBaseDatos();
            param = con.stringMySQL(sql);
            return param;
        }
        #region Dependencia
        /// <summary>
        /// Metodo encargado de registrar el nombre del paquete generado en Dependencia o descargar el paquete publicado por AC
        /// </summary>
        /// <param name="NombrePAQ">Nombre del paquete a registrar en AC</param>
        /// <param name="Fecha">Fecha de la creación del paquete</param>
        /// <param name="Conexion">ODBC de la Sucursal del paquete</param>
        /// <param name="Sucursal">Identificador de la Sucursal</param>
        /// <returns>Si se registró correctamente el nombre del paquete retorna la cadena "S", de lo contrario retorna la cadena "N"</returns>
        [WebMethod(Description = "Registra el Nombre del Paquete en AC desde Dependencia")]
        public string DP_RegistraNombrePAQ_AC(string NombrePAQ, string Fecha, string Conexion, string Sucursal)
        {
            bool bandera = false;
            // Envio_Recep = 2 keeps these rows out of DP_ConsultarPAQParaActualizarDP. Fecha is
            // passed as text, so the database does the conversion.
            string sql = "INSERT INTO tblac_paquetes(Nombre_Paquete, Fecha, Conexion, Envio_Recep, Sucursal) VALUES (" + clsBaseDatos.parametro(0) + ", " + clsBaseDatos.parametro(1) + ", " + clsBaseDatos.parametro(2) + ", 2, " + clsBaseDatos.parametro(3) + ")";
            try
            {
                clsBaseDatos con = new clsBaseDatos();
                bandera = con.ejecutaMySQL(sql, NombrePAQ, Fecha, Conexion, Sucursal);
            }
            catch (Exception)
            {
            }
            return bandera ? "S" : "N";
        }
        #endregion

        #region Ventas Automatizadas
        /// <summary>
        /// Metodo encargado de registrar el cliente público en el ERP
        /// </summary>
        /// <param name="Cod_Cliente">Código del cliente público correspondiente al código del punto de venta</param>
        /// <param name="Cod_Lista">Código de la lista de precios correspondiente al código de la lista de precios del punto de venta</param>
        /// <returns>Si el cliente no existía y se intentó registrar retorna la cadena "S", de lo contrario retorna la cadena "N"</returns>
        [WebMethod(Description = "Registra el Cliente Publico del POS en AC desde Robot")]
        public string Robot_RegistraClientePublico_AC(string Cod_Cliente, string Cod_Lista)
        {
            Boolean bandera = false;
            // Date-only text embedded as a literal in the four date columns of the new client.
            string fecha = DateTime.Now.ToString("yyyy-MM-dd");
            string sql = "SELECT COD_CLI FROM tblCatClientes WHERE COD_CLI=" + clsBaseDatos.parametro(0) + ";";
            string strresp = "";
            clsBaseDatos con = new clsBaseDatos();
            strresp = con.stringMySQL(sql, Cod_Cliente);
            if (strresp.Length == 0)
            {
                try
                {
                    // There is no column list, so the values must match the column order and count
                    // of tblcatclientes. Only the client code and price list are parameters.
                    sql = "INSERT INTO tblcatclientes VALUES (" + clsBaseDatos.parametro(0) + ",'CLIENTE PUBLICO','* * * * * * * * * * * * * * * * * * * * *','* * * * * * * * * * *','','ACA','AGS','MEX','','','','SIN RFC','','0',0.0000,0,'" + fecha + "','" + fecha + "','" + fecha + "','" + fecha + "',0,1,0.0000,'',''," + clsBaseDatos.parametro(1) + ",'','','','','','','','','***','1','1','',1,'','')";
                    // Failed statements return false instead of throwing, so the catch only sees
                    // connection errors.
                    con.ejecutaMySQL(sql, Cod_Cliente, Cod_Lista);
                    sql = "INSERT INTO tblgpoclientes VALUES (" + clsBaseDatos.parametro(0) + ",1,1)";
                    con.ejecutaMySQL(sql, Cod_Cliente);
                    bandera = true;
                }
                catch (Exception)
                {

                }
                // "S" is returned whenever the client did not exist, whether or not the inserts
                // succeeded.
                bandera = true;
            }
            return bandera ? "S" : "N";
        }
        /// <summary>
        /// Metodo encargado de revisar el estatus de la Dependencia
        /// </summary>
        /// <param name="IDSucursal">Identificador de la Sucursal</param>
        /// <returns>Si el estatus de la Dependencia es "0" retorna la cadena "S", de lo contrario retorna la cadena "N"</returns>
        [WebMethod(Description = "Revisar el estatus de la Dependencia")]
        public string DP_RevisaEstatusDeDP(string IDSucursal)
        {
            bool bandera = false;
            string sql = "SELECT Estatus FROM tblac_dependencias WHERE ID_Sucursal = " + clsBaseDatos.parametro(0);
            string x = "";
            try
            {
                clsBaseDatos con = new clsBaseDatos();
                x = con.stringMySQL(sql, IDSucursal);
                // Only the exact text "0" counts. A missing branch or a failed query gives "N".
                if (x.Length > 0 && x.Equals("0"))
                    bandera = true;
            }
            catch (Exception)
            {
            }
            return bandera ? "S" : "N";
        }
        #endregion
        /// <summary>
        /// Metodo encargado de probar la conexión a base de datos
        /// </summary>
        /// <returns>Si se realizó correctamente retorna la cadena "S", de lo contrario retorna una "N"</returns>
        [WebMethod(Description = "Test Conexion a Base Datos")]
        public string Test_ConexionBD()
        {
            clsBaseDatos c = new clsBaseDatos();
            return c.TestConexion();
        }

        //Reads and writes binary files on the server
        private class TransferFile
        {
            public TransferFile() { }

            //Folders and file types of the web application that are not transferred
            private static readonly string[] CarpetasReservadas = { "bin", "App_Code", "App_Data", "App_GlobalResources", "App_LocalResources", "App_WebReferences", "App_Browsers", "App_Themes" };
            /// <summary>
            /// Only the last extension is compared, ignoring case: "a.aspx.txt" passes and "A.ASPX"
            /// is rejected.
            /// </summary>
            private static readonly string[] ExtensionesReservadas = { ".config", ".asmx", ".aspx", ".ashx", ".asax", ".ascx", ".master", ".svc", ".axd", ".asp", ".cshtml", ".vbhtml", ".cs", ".vb", ".dll", ".exe", ".pdb", ".compiled", ".resx", ".resources", ".sitemap", ".skin", ".browser", ".soap", ".rem", ".xoml", ".xamlx", ".shtml", ".stm" };

            //write the binary data to a file in the given path
            public string WriteBinarFile(byte[] fs, string path, string fileName)
            {
                try
                {
                    //transform byte-array to data-stream and output it
                    MemoryStream m = new MemoryStream(fs);
                    //use memory stream create file
                    FileStream fileStream = new FileStream(RutaEnCarpeta(path, fileName), FileMode.Create);
                    // WriteTo copies the whole buffer regardless of the stream position.
                    m.WriteTo(fileStream);
                    m.Close();
                    fileStream.Close();
                    fileStream = null;
                    m = null;
                    return "El archivo se ha enviado correctamente";
                }
                catch (Exception e)
                {
                    return e.Message;
                }
            }

            //read file and write the file to the stream
            public byte[] ReadBinaryFile(string path, string fileName)
            {
                string fullPath;
                try
                {
                    fullPath = RutaEnCarpeta(path, fileName);
                }
                catch (Exception)
                {
                    return new byte[0];
                }
                if (File.Exists(fullPath))
                {
                    try
                    {
                        //File provides read and write file method
                        using (FileStream fileStream = System.IO.File.OpenRead(fullPath))
                        {
                            return ConvertStreamToByteBuffer(fileStream);
                        }
                    }
                    catch (Exception)
                    {
                        return new byte[0];
                    }
                }
                else
                    return new byte[0];
            }

            //Resolve the file name inside the given folder
            private static string RutaEnCarpeta(string path, string fileName)
            {
                // GetFullPath collapses "." and ".." segments, so the prefix check below sees the
                // real target.
                string basePath = Path.GetFullPath(path);
                // Without the trailing separator, a sibling folder sharing the prefix ("C:\site2"
                // for base "C:\site") would pass the StartsWith check.
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;
                // A rooted fileName makes Combine ignore basePath; the prefix check then rejects
                // it.
                string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
                if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new UnauthorizedAccessException("La ruta del archivo está fuera de la carpeta del servicio");
                // First segment below the base folder: "bin\x.txt" gives "bin". For a file
                // directly in the base folder it is the file name itself.
                string primera = fullPath.Substring(basePath.Length).Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)[0];
                if (CarpetasReservadas.Contains(primera, StringComparer.OrdinalIgnoreCase) || ExtensionesReservadas.Contains(Path.GetExtension(fullPath), StringComparer.OrdinalIgnoreCase))
                    throw new UnauthorizedAccessException("El archivo solicitado no está permitido");
                return fullPath;
            }

            //Convert the stream into binary data and return array of byte
            public byte[] ConvertStreamToByteBuffer(System.IO.Stream theStream)
            {
                int b;
                //memory stream is data-stream, implements in a memory
                System.IO.MemoryStream tempStream = new System.IO.MemoryStream();
                // ReadByte returns -1 only at end of stream; bytes are copied one at a time.
                while ((b = theStream.ReadByte()) != -1)
                {
                    tempStream.WriteByte(((byte)b));
                }
                return tempStream.ToArray();
            }
        }
    }
}
