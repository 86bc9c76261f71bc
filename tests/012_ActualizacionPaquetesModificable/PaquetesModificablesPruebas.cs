/*
 * These tests drive the WinForms forms inside the test process: they open the login form, pick a
 * company in its combo box and press its buttons with PerformClick. Vigila starts a 100 ms Timer
 * that lists the visible forms other than the login, hands the update form to a callback and
 * closes each one. Database results are checked directly through the Paquetes012 DSN. The last
 * test starts the built program under mono and uses xdotool to find its window and close it with
 * Escape.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActualizacionPaquetesModificables;
using Xunit;

namespace Pruebas
{
    /// <summary>
    /// 012's forms driven through their own handlers, on the Delfin catalogue (DSN Delfin) with
    /// company 1 (DSN Paquetes012) and company 2, whose database doesn't answer.
    /// </summary>
    public class PaquetesModificablesPruebas
    {
        /// <summary>Forms that opened while the test ran (by type name), each closed at once or
        /// handed to <paramref name="accion"/>.</summary>
        static Timer reloj;

        /// <summary>
        /// Returns the list of form type names the timer sees, filled in as the timer ticks.
        /// </summary>
        static List<string> Vigila(Action<Form> accion)
        {
            var vistas = new List<string>();
            // Only one watcher runs at a time, and disposing the previous one stops its ticks.
            if (reloj != null)
                reloj.Dispose();
            // A Forms Timer ticks only while a message loop pumps, such as the loop of a modal
            // form opened by a handler, or Application.DoEvents.
            reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because closing forms changes OpenForms during the
                // loop.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is FrmIniciarSesion)).ToList())
                {
                    vistas.Add(f.GetType().Name);
                    if (f is FrmActualizaPaquetesModificables && accion != null)
                    {
                        // Stopping first keeps ticks from re-entering while the callback works on
                        // the update form. The timer stays stopped afterwards.
                        reloj.Stop();
                        accion(f);
                    }
                    f.Close();
                }
            };
            reloj.Start();
            return vistas;
        }

        static T Control<T>(Form forma, string nombre) where T : Control
        {
            // Find searches nested controls. Indexing [0] throws if no control has that name.
            return (T)forma.Controls.Find(nombre, true)[0];
        }

        static FrmIniciarSesion Inicia()
        {
            var forma = new FrmIniciarSesion();
            forma.Show();
            return forma;
        }

        static FrmIniciarSesion EntraALaEmpresa1(Action<Form> enLaActualizacion)
        {
            var login = Inicia();
            // Index 0 is the company whose connection is DSN=Paquetes012.
            Control<ComboBox>(login, "cmbEmpresas").SelectedIndex = 0;
            // The watcher starts before Aceptar is clicked, so the update form it opens is caught
            // and passed to the callback.
            Vigila(enLaActualizacion);
            Control<Button>(login, "bttnAceptar").PerformClick();
            return login;
        }

        [Fact]
        public void IniciarSesionListaLasEmpresasYHabilitaEntrarConLaQueResponde()
        {
            var login = Inicia();
            var empresas = Control<ComboBox>(login, "cmbEmpresas");
            var entrar = Control<Button>(login, "bttnAceptar");
            Assert.Equal(new[] { "Restaurante Centro", "Restaurante Playa" }, empresas.Items.Cast<object>().Select(i => i.ToString()));
            // Entering stays disabled until a company with a responding database is selected.
            Assert.False(entrar.Enabled);

            empresas.SelectedIndex = 0;

            Assert.True(entrar.Enabled);
            Assert.Equal("DSN=Paquetes012", login.conexion.ConnectionString);
            login.Close();
        }

        [Fact]
        public void UnaEmpresaCuyaBaseNoRespondeAvisaYNoDejaEntrar()
        {
            var login = Inicia();
            var vistas = Vigila(null);

            // Company 2's database does not answer, and the message box that results is recorded
            // under its type name, MessageBoxForm.
            Control<ComboBox>(login, "cmbEmpresas").SelectedIndex = 1;

            Assert.Contains("MessageBoxForm", vistas);
            Assert.False(Control<Button>(login, "bttnAceptar").Enabled);
            login.Close();
        }

        [Fact]
        public void EnterSinEmpresaNoAbreLaActualizacion()
        {
            var login = Inicia();
            var vistas = Vigila(null);

            // The private KeyDown handler is invoked through reflection with Enter while no
            // company is selected.
            typeof(FrmIniciarSesion).GetMethod("FrmIniciarSesion_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(login, new object[] { login, new KeyEventArgs(Keys.Enter) });
            // DoEvents lets the timer tick, so any form the handler opened would appear in vistas.
            Application.DoEvents();

            Assert.DoesNotContain("FrmActualizaPaquetesModificables", vistas);
            Assert.True(login.Visible);
            login.Close();
        }

        [Fact]
        public void ListaLosPaquetesModificablesConSuTotal()
        {
            string[] filas = null;
            string total = null;
            EntraALaEmpresa1(f =>
            {
                Control<Button>(f, "bttnLeerPaquetes").PerformClick();
                // The grid's new-row placeholder is skipped, and the rows are sorted so the grid's
                // order does not matter.
                filas = Control<DataGridView>(f, "dgvPaquetes").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value + "|" + r.Cells[2].Value).OrderBy(x => x).ToArray();
                total = Control<Label>(f, "lblTotalPaquetes").Text;
            });

            // The third column shows "-" while the packages have only been read, not updated.
            Assert.Equal(new[] { "PAQ1|Desayuno completo|-", "PAQ2|Comida corrida|-" }, filas);
            Assert.Equal("Total de Paquetes : 2", total);
        }

        [Fact]
        public void ActualizaLaMarcaDeCadaModificadorSegunSuTipo()
        {
            using (var c = new OdbcConnection("DSN=Paquetes012"))
            {
                c.Open();
                // All flags are cleared first, so the result does not depend on earlier runs.
                new OdbcCommand("UPDATE tblRenPaquetes SET MODIF_OPC = 0, MODIF_INT = 0, MODIF_LISTA = 0", c).ExecuteNonQuery();
            }
            string[] marcas = null;
            string total = null;
            EntraALaEmpresa1(f =>
            {
                Control<Button>(f, "bttnLeerPaquetes").PerformClick();
                Control<Button>(f, "bttnActualizarPaquetes").PerformClick();
                marcas = Control<DataGridView>(f, "dgvPaquetes").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells[2].Value.ToString()).ToArray();
                total = Control<Label>(f, "lblTotalPaquetes").Text;
            });

            // After the update, each listed package shows "Sí" in the third column.
            Assert.Equal(new[] { "Sí", "Sí" }, marcas);
            Assert.Equal("Total de Paquetes (ACTUALIZADOS) : 2", total);
            var banderas = new List<string>();
            using (var c = new OdbcConnection("DSN=Paquetes012"))
            {
                c.Open();
                var r = new OdbcCommand("SELECT COD1_PAQ, COD1_ART, MODIF_OPC, MODIF_INT, MODIF_LISTA FROM tblRenPaquetes ORDER BY COD1_PAQ, COD1_ART", c).ExecuteReader();
                while (r.Read())
                    banderas.Add(r[0] + "/" + r[1] + ":" + r[2] + r[3] + r[4]);
            }
            Assert.Equal(new[] { "PAQ1/CAFE:100", "PAQ1/JUGO:001", "PAQ1/PAN:000", "PAQ2/POSTRE:100", "PAQ2/SOPA:010", "PAQ3/REFRESCO:000" }, banderas);
        }

        /// <summary>The visible windows titled as the login form (this process's own forms too).</summary>
        static string[] Ventanas()
        {
            // Prints one window id per line for each visible window with the login title.
            var xdotool = Process.Start(new ProcessStartInfo("xdotool", "search --onlyvisible --name \"Monitor de Comandas\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            var salida = xdotool.StandardOutput.ReadToEnd();
            xdotool.WaitForExit();
            return salida.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void ElProgramaArrancaYSalirLoTermina()
        {
            var exe = Path.Combine(Entorno.Raiz, "012_ActualizacionPaquetesModificable", "bin", "Debug", "net48", "ActualizacionPaquetesModificables.exe");
            // Windows that were already open are recorded, so the new program's window can be told
            // apart.
            var antes = Ventanas();
            using (var programa = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                string ventana = null;
                // The search runs up to 60 times at 500 ms each.
                for (int i = 0; i < 60 && ventana == null; i++)
                {
                    ventana = Ventanas().FirstOrDefault(v => !antes.Contains(v));
                    if (ventana == null)
                        System.Threading.Thread.Sleep(500);
                }
                Assert.NotNull(ventana);

                // Escape is the login form's Salir (sent again while the window is still coming up).
                for (int i = 0; i < 10 && !programa.HasExited; i++)
                {
                    // Each attempt focuses the window, sends Escape, then waits up to 2 s for the
                    // program to exit.
                    Process.Start("xdotool", "windowfocus --sync " + ventana + " key Escape").WaitForExit();
                    programa.WaitForExit(2000);
                }

                Assert.True(programa.HasExited);
                // Leaving through Salir must end the process with code 0.
                Assert.Equal(0, programa.ExitCode);
            }
        }
    }
}
