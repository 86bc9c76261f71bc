using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Pruebas
{
    /// <summary>Works a part's window from the test thread while the part's own thread shows it
    /// (the pickers of 014 and 019, the form of 026).</summary>
    public static class Ventanas
    {
        /// <summary>Waits up to 30 s for <paramref name="que"/> to give something.</summary>
        public static T Espera<T>(Func<T> que) where T : class
        {
            var reloj = Stopwatch.StartNew();
            for (T t; reloj.Elapsed.TotalSeconds < 30; Thread.Sleep(50))
                if ((t = que()) != null) return t;
            throw new TimeoutException("La ventana no llegó al estado esperado.");
        }

        /// <summary>The first visible open form of type T, once there is one.</summary>
        public static T Abierta<T>() where T : Form => Espera(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));

        /// <summary>Runs a job on its own UI thread, as the program's caller would.</summary>
        public static Thread Corre(ThreadStart trabajo)
        {
            var hilo = new Thread(trabajo) { IsBackground = true };
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            return hilo;
        }

        /// <summary>Double-clicks, on the form's thread, the row of the grid field <paramref name="rejilla"/>
        /// whose first cell holds <paramref name="valor"/>, once the form has loaded its rows.</summary>
        public static void DobleClic(Form forma, string rejilla, string valor) => EnRejilla(forma, rejilla, grid =>
        {
            var fila = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[0].Value) == valor);
            if (fila == null) return null;
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, fila.Index) });
            return valor;
        });

        /// <summary>Closes the form, as its close box does, once it has loaded its rows; gives its title.</summary>
        public static string Cierra(Form forma, string rejilla) => EnRejilla(forma, rejilla, grid =>
        {
            if (grid.Rows.Count == 0) return null;
            forma.Close();
            return forma.Text;
        });

        static string EnRejilla(Form forma, string rejilla, Func<DataGridView, string> accion) => Espera(() => (string)forma.Invoke((Func<string>)(() =>
            accion((DataGridView)forma.GetType().GetField(rejilla, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma)))));
    }
}
