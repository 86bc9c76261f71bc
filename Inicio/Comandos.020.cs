/*
 * Most commands set clsBaseDatos' static connection string from the first argument through
 * BaseDatos020, call one helper, and print its result; Imprime020 prints table rows tab-separated,
 * without a header. The Delfin commands use the connection that ConexionDelfin returns instead of
 * that string. AgregadosLlenaCombo shows a real form so the combo is created and parented before
 * it is filled.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PS_AgregadosPDV.clases;

namespace Inicio
{
    // 020_PSAgregadosPDV: the add-on module's helpers (database helper, Delfin catalogue, INI, combo fill).
    public static partial class Comandos
    {
        static clsBaseDatos BaseDatos020(string cxnBD)
        {
            // cxnBD is static, so every clsBaseDatos made afterwards shares the last value set
            // here.
            clsBaseDatos.cxnBD = cxnBD;
            return new clsBaseDatos();
        }

        static void Imprime020(DataTable dt)
        {
            // A DBNull value prints as an empty field, because its ToString is empty.
            foreach (DataRow fila in dt.Rows)
                Console.WriteLine(string.Join("\t", fila.ItemArray.Select(v => v.ToString())));
        }

        [Comando("<cxnBD>: prints S when the database answers, else N")]
        public static int AgregadosTestConexion(string[] a)
        {
            Console.WriteLine(BaseDatos020(a[0]).TestConexion());
            return 0;
        }

        [Comando("<cxnBD> <sentencia>: runs it (opens and closes); prints the bool and mensaje")]
        public static int AgregadosEjecuta(string[] a)
        {
            var bd = BaseDatos020(a[0]);
            Console.WriteLine(bd.ejecuta(a[1]));
            Console.WriteLine(bd.mensaje);
            return 0;
        }

        [Comando("<cxnBD> <sentencia>...: runs each on one connection (abreConexion ... cerrarConexion)")]
        public static int AgregadosEjecuta1(string[] a)
        {
            var bd = BaseDatos020(a[0]);
            // One connection is opened for the whole list. mensaje is read right after each
            // ejecuta1 in the same expression, so it belongs to that statement.
            bd.abreConexion();
            foreach (var sentencia in a.Skip(1))
                Console.WriteLine(bd.ejecuta1(sentencia) + "\t" + bd.mensaje);
            bd.cerrarConexion();
            return 0;
        }

        [Comando("<cxnBD> <consulta>: prints the rows, tab-separated")]
        public static int AgregadosDatatableBD(string[] a)
        {
            Imprime020(BaseDatos020(a[0]).datatableBD(a[1]));
            return 0;
        }

        [Comando("<cxnBD> <consulta>: prints the first column of the last row")]
        public static int AgregadosStringValor(string[] a)
        {
            Console.WriteLine(BaseDatos020(a[0]).stringValor(a[1]));
            return 0;
        }

        [Comando("<cxnBD> <otra conexion> <consulta>: ConexionBD to the other connection, then stringValor")]
        public static int AgregadosConexionBD(string[] a)
        {
            var bd = BaseDatos020(a[0]);
            // The query below runs on the same instance after ConexionBD has been given the other
            // connection.
            bd.ConexionBD(a[1]);
            Console.WriteLine(bd.stringValor(a[2]));
            return 0;
        }

        [Comando("<consulta>: reads the Delfin catalogue (Delfin.mdb beside the program); prints the rows")]
        public static int AgregadosDelfin(string[] a)
        {
            // The catalogue connection comes from ConexionDelfin; the cxnBD static is neither read
            // nor changed here.
            Imprime020(clsBaseDatos.ObtieneDatosParaDataTableDelfin(a[0], clsBaseDatos.ConexionDelfin()));
            return 0;
        }

        [Comando("<campo> <tabla> <condicion> <valor>...: ObtieneDatoOLE on the Delfin catalogue, one line per valor")]
        public static int AgregadosObtieneDatoOLE(string[] a)
        {
            var conexion = clsBaseDatos.ConexionDelfin();
            // The first three arguments are shared. Every further argument is parsed as an
            // integer, looked up separately on the one Delfin connection, and printed beside its
            // result.
            foreach (var valor in a.Skip(3))
                Console.WriteLine(valor + "\t" + clsGeneral.ObtieneDatoOLE(a[0], a[1], a[2], Convert.ToInt32(valor), conexion));
            return 0;
        }

        [Comando("<encabezado> <campo> [carpeta]: reads DELFIN.INI (default folder: the program's)")]
        public static int AgregadosLeerArchivoINI(string[] a)
        {
            // The folder argument is optional and falls back to Application.StartupPath, the
            // folder of the running executable.
            Console.WriteLine(clsGeneral.LeerArchivoINI(a[0], a[1], a.Length > 2 ? a[2] : Application.StartupPath));
            return 0;
        }

        [Comando("<cxnBD> <consulta>: fills a combo on a form with LlenaCombo (needs NUM_EMP, NOM_COM); prints value and text")]
        public static int AgregadosLlenaCombo(string[] a)
        {
            var tabla = BaseDatos020(a[0]).datatableBD(a[1]);
            using (var forma = new Form())
            {
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                forma.Controls.Add(combo);
                // Showing the form creates it and its combo before LlenaCombo binds the table.
                forma.Show();
                clsGeneral.LlenaCombo(combo, tabla, "", "");
                for (int i = 0; i < combo.Items.Count; i++)
                {
                    // Selecting each index in turn makes SelectedValue and Text report that item,
                    // so every bound row is printed as its value then its text.
                    combo.SelectedIndex = i;
                    Console.WriteLine(combo.SelectedValue + "\t" + combo.Text);
                }
                forma.Close();
            }
            return 0;
        }
    }
}
