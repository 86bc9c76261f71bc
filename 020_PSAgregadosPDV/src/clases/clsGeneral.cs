/*
 * Static helpers used by forms. They read a value from a DELFIN.INI file through the Win32 profile
 * API, fetch a single value over an OLE DB connection, and bind a company table to a combo box.
 * Static fields such as usuario, DSN, Id_Empresa and dato keep values across calls, and each
 * ObtieneDatoOLE call overwrites dato.
 */
using System;
using System.Data;
using PS_AgregadosPDV;
using System.Windows.Forms;
using System.Text;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Data.Common;

namespace PS_AgregadosPDV.clases
{
    class clsGeneral  
    {
        #region Declaracion de Variables
        internal static string usuario = "";
        public static string DSN = "";
        #endregion

        #region Declaracion de Funciones
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString
                (string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString
                (string section, string key, string def, StringBuilder retVal, int size, string filePath);


        [DllImport("user32")]
        public static extern int WinHelp(int hwnd, string lpHelpFile, int wCommand, int dwData);


        internal String mensaje = "";
        internal static string dato;


        #endregion

        #region Funciones Privadas
        /// <summary>
        /// Reads key campo in section encabezado from DELFIN.INI inside folder Path. The API copies
        /// at most 255 characters into temp and returns how many it copied, and Substring keeps
        /// exactly that many. A missing key returns the default "(error)"; a longer value comes
        /// back cut short.
        /// </summary>
        internal static string LeerArchivoINI(String encabezado, String campo, string Path)
        {
            System.String sBuffer = "                                                                                                                                                                                                                                                                ";
            int iRes = 0;
            System.String sPath = "";
            System.String sValorRegresa = "";

            sBuffer = Environment.GetFolderPath(Environment.SpecialFolder.System);
            StringBuilder temp = new StringBuilder(sBuffer);
            temp.EnsureCapacity(255);
            sPath = Path + "\\DELFIN.INI";
            iRes = GetPrivateProfileString(encabezado, campo, "(error)", temp, 255, sPath);
            sBuffer = temp.ToString();
            sValorRegresa = sBuffer.Substring(0, iRes);
            return sValorRegresa;
        }
        #endregion

        public static int Id_Empresa;

        /// <summary>
        /// The query is built by concatenating buscado, tabla and condicion, so they must be valid
        /// SQL text. With no matching row, this returns "".
        /// </summary>
        internal static string ObtieneDatoOLE(string buscado, string tabla, string condicion, Int32 valor, OleDbConnection conexion)
        {
            // With buscado "NOMBRE", tabla "EMPRESAS", condicion "ID" and valor 7, the text is
            // SELECT NOMBRE FROM EMPRESAS WHERE ID = 7.
            string Query = "SELECT " + buscado + " FROM " + tabla + " WHERE " + condicion + " = " + valor;
            DbCommand Comando = conexion.CreateCommand();
            Comando.CommandText = Query;
            // The connection must be closed on entry because it is opened here and closed before
            // returning. If several rows match, the last row's first column is returned.
            conexion.Open();
            DbDataReader dr = Comando.ExecuteReader();
            dato = "";
            while (dr.Read())
            {
                dato = dr.GetValue(0).ToString();
            }
            conexion.Close();
            return dato;
        }


        /// <summary>
        /// Binds the table directly as the combo's data source. NOM_COM is the displayed text and
        /// NUM_EMP the selected value, so both columns must exist in TablaDeDatos for the binding
        /// to work.
        /// </summary>
        internal static void LlenaCombo(System.Windows.Forms.ComboBox Datos, System.Data.DataTable TablaDeDatos, String Filtro, String id)
        {
            Int32 j = Convert.ToInt32(TablaDeDatos.Rows.Count.ToString());
            Datos.DataSource = TablaDeDatos;

             Datos.DisplayMember = "NOM_COM";

             Datos.ValueMember = "NUM_EMP";

            

        }

        public clsGeneral()
        {
        }
    }
    

}
