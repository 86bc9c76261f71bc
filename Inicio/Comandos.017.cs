using System;
using System.Linq;
using System.Windows.Forms;
using LordaTor.Forms;
using Telerik.WinControls.UI;

namespace Inicio
{
    // 017_LordaTor: the test form with its grid of branches and warehouses.
    public static partial class Comandos
    {
        [Comando("[cerrar]  opens frmprueba and prints the rows its grid shows (with cerrar it closes once shown)")]
        public static int LordaTorPrueba(string[] a)
        {
            var form = new frmprueba();
            form.Shown += (s, e) =>
            {
                foreach (var grid in form.Controls.OfType<RadGridView>())
                    for (int i = 0; i < grid.Rows.Count; i++)
                        Console.WriteLine(string.Join(" | ", grid.Rows[i].Cells.Where(c => c.Key != "Id" && c.Key != "ParentId").Select(c => c.Value.Value))
                            + "  [" + Fondo(grid, i) + "]");
                if (a.Length > 0 && a[0] == "cerrar") form.Close();
            };
            Application.Run(form);
            return 0;
        }

        static string Fondo(RadGridView grid, int fila)
        {
            var vista = grid.Controls.OfType<DataGridView>().First();
            return vista.Rows[fila].DefaultCellStyle.BackColor.Name;
        }
    }
}
