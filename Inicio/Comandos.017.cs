/*
 * Every command except LordaTorPrueba stores the connection strings in clsfunciones' static
 * fields, creates a clsfunciones, and prints the DataTable it returns through Imprime017 as a
 * header of column names followed by one line per row. Because those fields are static, they are
 * shared by every instance: they must be assigned before the call and stay set for the rest of the
 * process. LordaTorPrueba instead runs frmprueba on a message loop and dumps its grids once the
 * form is shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LordaTor.Clases;
using LordaTor.Forms;
using Telerik.WinControls.UI;

namespace Inicio
{
    // 017_LordaTor: article lookup and branch-stock query through the AC service (001); the test form.
    // <erp> is clsfunciones.globalCnx (DSN=..., Data Source=... for MySql.Data), <dp> is dpCnx (the branch's tbldp_config).
    public static partial class Comandos
    {
        [Comando("<erp> <artículo>  article lookup (buscaArt)")]
        public static int LordaTorBuscaArt(string[] a)
        {
            clsfunciones.globalCnx = a[0];
            Imprime017(new clsfunciones().buscaArt(a[1]), null);
            return 0;
        }

        [Comando("<erp> <dp>  branch list from the AC service (dependencias)")]
        public static int LordaTorDependencias(string[] a)
        {
            clsfunciones.globalCnx = a[0];
            clsfunciones.dpCnx = a[1];
            Imprime017(new clsfunciones().dependencias(), null);
            return 0;
        }

        [Comando("<erp> <dp> <artículo>  asks the branches for stock (Solicitud)")]
        public static int LordaTorSolicitud(string[] a)
        {
            clsfunciones.globalCnx = a[0];
            clsfunciones.dpCnx = a[1];
            string mensaje = "";
            Imprime017(new clsfunciones().Solicitud(a[2], ref mensaje), mensaje);
            return 0;
        }

        [Comando("<erp> <dp> <artículo> <tipo 1|2>  request status (1) or stock (2) per warehouse (Verifica)")]
        public static int LordaTorVerifica(string[] a)
        {
            clsfunciones.globalCnx = a[0];
            clsfunciones.dpCnx = a[1];
            string mensaje = "";
            // The fourth argument selects what Verifica returns; a non-numeric value throws in
            // int.Parse before Verifica runs.
            Imprime017(new clsfunciones().Verifica(a[2], ref mensaje, int.Parse(a[3])), mensaje);
            return 0;
        }

        [Comando("<erp> <dp> <artículo>  stock per branch (DespliegaGrid)")]
        public static int LordaTorDespliegaGrid(string[] a)
        {
            clsfunciones.globalCnx = a[0];
            clsfunciones.dpCnx = a[1];
            string mensaje = "";
            Imprime017(new clsfunciones().DespliegaGrid(a[2], ref mensaje), mensaje);
            return 0;
        }

        static void Imprime017(DataTable datos, string mensaje)
        {
            // Commands without a message pass null, so the Mensaje line is printed only for
            // commands that take one, even when the message came back empty.
            if (mensaje != null)
                Console.WriteLine("Mensaje: " + mensaje);
            // The header joins the column names with the same ' | ' separator used for the rows
            // below.
            Console.WriteLine(string.Join(" | ", datos.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow fila in datos.Rows)
                Console.WriteLine(string.Join(" | ", fila.ItemArray));
        }

        [Comando("[cerrar]  opens frmprueba and prints the rows its grid shows (with cerrar it closes once shown)")]
        public static int LordaTorPrueba(string[] a)
        {
            var form = new frmprueba();
            // Shown fires once, after the form is first displayed, on the UI thread that
            // Application.Run drives, so the grid controls can be read directly.
            form.Shown += (s, e) =>
            {
                // Only RadGridView controls placed directly on the form are found. For each row,
                // the Id and ParentId cells are left out and the row's background colour name from
                // Fondo017 is appended in brackets.
                foreach (var grid in form.Controls.OfType<RadGridView>())
                    for (int i = 0; i < grid.Rows.Count; i++)
                        Console.WriteLine(string.Join(" | ", grid.Rows[i].Cells.Where(c => c.Key != "Id" && c.Key != "ParentId").Select(c => c.Value.Value))
                            + "  [" + Fondo017(grid, i) + "]");
                // Without the cerrar argument the form stays open, and Application.Run below
                // blocks until someone closes it.
                if (a.Length > 0 && a[0] == "cerrar") form.Close();
            };
            Application.Run(form);
            return 0;
        }

        static string Fondo017(RadGridView grid, int fila)
        {
            // Takes the first DataGridView hosted inside the RadGridView, throwing if there is
            // none, and reads the row at the same index. This relies on both grids listing their
            // rows in the same order.
            var vista = grid.Controls.OfType<DataGridView>().First();
            return vista.Rows[fila].DefaultCellStyle.BackColor.Name;
        }
    }
}
