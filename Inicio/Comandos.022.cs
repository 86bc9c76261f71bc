/*
 * Hotel and HotelBusqueda open PSVentana dialogs that wait for a person. Before each blocking
 * call, the command schedules AlAbrir022, whose timer finds the named form once it is shown and
 * fills it in; the call then returns and its results are printed. The other commands call
 * PSVentana.Grabar or PSHotel directly. Their numbers are converted with Convert, which uses the
 * current culture for doubles.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PS_Hotel;

namespace Inicio
{
    // 022_PSHotel: charge a sale to a hotel room (the hotel program's Access database through the Jet stand-in).
    public static partial class Comandos
    {
        /// <summary>
        /// Once the form named <paramref name="forma"/> is open (inside the part's ShowDialog), does
        /// what a person would on it: <paramref name="accion"/> types and clicks.
        /// </summary>
        static void AlAbrir022(string forma, Action<Form> accion)
        {
            // A WinForms timer ticks through this thread's message loop, which the dialog's
            // ShowDialog pumps, so the action runs on the UI thread while the dialog is open.
            var reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                var abierta = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == forma && f.Visible);
                if (abierta == null)
                    return;
                // Stopped before the action so that a slow action or a second matching form can't
                // trigger it again.
                reloj.Stop();
                accion(abierta);
            };
            reloj.Start();
        }

        static T Control022<T>(Form forma, string nombre) where T : Control
        {
            // Searches nested controls too and takes the first match. A missing name throws
            // IndexOutOfRangeException, and a control of another type throws InvalidCastException.
            return (T)forma.Controls.Find(nombre, true)[0];
        }

        [Comando("<ruta .mdb> <precio> <habitación> <artículo>: the room dialog, filled and accepted; prints respuesta and the five values")]
        public static int Hotel(string[] a)
        {
            AlAbrir022("frmPantalla", f =>
            {
                Control022<TextBox>(f, "txtHabitacion").Text = a[2];
                Control022<TextBox>(f, "txtArticulo").Text = a[3];
                Control022<Button>(f, "btnAceptar").PerformClick();
                // A refusal stays on the dialog, in its status line: print it and leave the dialog as a person would.
                var estado = Control022<Label>(f, "lblEstado").Text;
                // lblEstado is read right after the synchronous PerformClick, so it holds whatever
                // the accept handler set.
                if (estado != "")
                {
                    Console.WriteLine(estado);
                    Control022<Button>(f, "btnCancelar").PerformClick();
                }
            });
            var ventana = new PSVentana();
            // The call returns once the scheduled action has ended the dialog; the price argument
            // is parsed with the current culture.
            Console.WriteLine(ventana.Hotel(Convert.ToDouble(a[1]), a[0]));
            Console.WriteLine(string.Join("|", ventana.Habitacion, ventana.Articulo, ventana.Total, ventana.Estado, ventana.Ruta));
            return 0;
        }

        [Comando("<ruta .mdb> [habitación]: the guest picker on that database; double-clicks the room's row (none: leaves it); prints respuesta")]
        public static int HotelBusqueda(string[] a)
        {
            // Set on the static field before Busqueda, which is called without a path.
            PSHotel.ultimaRuta = a[0];
            AlAbrir022("frmBusqueda", f =>
            {
                var rejilla = Control022<DataGridView>(f, "dGridV");
                // Matches the room against the first cell's text. Without a room argument no row
                // matches, and the picker is left through btnSalir.
                var fila = rejilla.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => a.Length > 1 && r.Cells[0].Value.ToString() == a[1]);
                // OnCellDoubleClick is protected, so reflection raises the same event a
                // double-click on the row's first cell would.
                if (fila == null)
                    Control022<Button>(f, "btnSalir").PerformClick();
                else
                    rejilla.GetType().GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(rejilla, new object[] { new DataGridViewCellEventArgs(0, fila.Index) });
            });
            // The brackets make an empty reply visible in the output.
            Console.WriteLine("[" + new PSVentana().Busqueda() + "]");
            return 0;
        }

        [Comando("<ruta .mdb> <cuarto> <folio> <total> <iva> <caja> <cajero> <artículo> <cantidad>: posts to the room account; prints \"\" or the error")]
        public static int HotelGrabar(string[] a)
        {
            // Arguments are mapped out of order: the path comes first on the command line but is
            // passed eighth, and the quantity is passed last.
            Console.WriteLine("[" + new PSVentana().Grabar(Convert.ToInt32(a[1]), a[2], Convert.ToDouble(a[3]), Convert.ToDouble(a[4]),
                Convert.ToInt32(a[5]), a[6], a[7], a[0], Convert.ToDouble(a[8])) + "]");
            return 0;
        }

        [Comando("<ruta .mdb> <habitación> <código>: checks the room (TpvEnvio), then ExisteArticulo")]
        public static int HotelExisteArticulo(string[] a)
        {
            var hotel = new PSHotel();
            // The same instance is used for both calls, so ExisteArticulo runs on whatever state
            // TpvEnvio left; only the room, the code and the path carry values.
            Console.WriteLine(hotel.TpvEnvio(Convert.ToInt32(a[1]), 0, 0, 0, 0, 0, "", a[2], a[0]));
            Console.WriteLine(hotel.ExisteArticulo(a[2]));
            return 0;
        }

        [Comando("<ruta .mdb> <habitación>: checks the room (TpvEnvio), then ExisteHabitacion")]
        public static int HotelExisteHabitacion(string[] a)
        {
            var hotel = new PSHotel();
            Console.WriteLine(hotel.TpvEnvio(Convert.ToInt32(a[1]), 0, 0, 0, 0, 0, "", "", a[0]));
            Console.WriteLine(hotel.ExisteHabitacion(Convert.ToInt32(a[1])));
            return 0;
        }
    }
}
