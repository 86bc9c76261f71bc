using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PS_Pedimentos;

namespace Pruebas
{
    /// <summary>
    /// Starts 026_PSPedimentos as its Main does (PedimentoForm on its own UI thread), inside an
    /// AppDomain that has the program's configuration (PS_Pedimentos.exe.config, the BrireTro
    /// endpoint), and works it as a user would: types into its controls and clicks its buttons, and
    /// notes and closes each message box it shows.
    /// </summary>
    public class Conductor : MarshalByRefObject
    {
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        readonly List<string> mensajes = new List<string>();
        PedimentoForm forma;
        Thread programa;

        public static Conductor Crea()
        {
            var carpeta = System.IO.Path.GetDirectoryName(typeof(Conductor).Assembly.Location);
            var setup = new AppDomainSetup
            {
                ApplicationBase = carpeta,
                ConfigurationFile = System.IO.Path.Combine(carpeta, "PS_Pedimentos.exe.config"),
            };
            var dominio = AppDomain.CreateDomain("PS_Pedimentos", null, setup);
            return (Conductor)dominio.CreateInstanceAndUnwrap(typeof(Conductor).Assembly.FullName, typeof(Conductor).FullName);
        }

        /// <summary>Runs the program's Main; its form's Load shows frmConexion, which gets each DSN in
        /// turn and "Aceptar" (with none left, the dialog is closed). Returns once the dialog is gone.</summary>
        public void Inicia(params string[] dsns)
        {
            programa = Ventanas.Corre(() => typeof(PedimentoForm).Assembly.EntryPoint.Invoke(null, null));
            forma = Ventanas.Espera(() => Application.OpenForms.OfType<PedimentoForm>().FirstOrDefault());
            foreach (var dsn in dsns.Concat(new string[] { null }))
            {
                var conexion = Ventanas.Espera(() => Abierta<frmConexion>());
                if (dsn == null)
                {
                    conexion.BeginInvoke((Action)conexion.Close);
                    break;
                }
                Termina(conexion.BeginInvoke((Action)(() =>
                {
                    Campo<ComboBox>(conexion, "cmbDSN").Text = dsn;
                    Campo<Button>(conexion, "button1").PerformClick();
                })));
                if (conexion.IsDisposed || !conexion.Visible) break;
            }
            Ventanas.Espera(() => Abierta<frmConexion>() == null && forma.Visible ? forma : null);
        }

        static T Abierta<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        /// <summary>Waits for an action on the UI thread to end, closing the message boxes it opens.</summary>
        void Termina(IAsyncResult accion)
        {
            Ventanas.Espera(() =>
            {
                var caja = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                if (caja != null)
                {
                    var texto = caja.GetType().GetField("msgbox_text", Privado);
                    mensajes.Add(texto != null ? (string)texto.GetValue(caja) : caja.Text);
                    caja.Invoke((Action)caja.Close);
                }
                return accion.IsCompleted ? accion : null;
            });
        }

        static T Campo<T>(object o, string nombre) => (T)o.GetType().GetField(nombre, Privado).GetValue(o);

        T EnLaForma<T>(Func<T> f) => (T)forma.Invoke(f);

        /// <summary>Clicks one of the form's buttons: "button1" Mostrar Pedimentos, "button2" Volver a
        /// Validar, "button3" Realizar Movimiento.</summary>
        public void Pulsa(string boton) => Termina(forma.BeginInvoke((Action)(() => Campo<Button>(forma, boton).PerformClick())));

        /// <summary>Types a pedimento number into the grid row of a folio.</summary>
        public void Escribe(string folio, string pedimento) => EnLaForma(() =>
        {
            foreach (DataGridViewRow r in Campo<DataGridView>(forma, "dgvPedimentos").Rows)
                if (r.Cells["c1"].Value.ToString() == folio) r.Cells["c2"].Value = pedimento;
            return 0;
        });

        /// <summary>The grid, one "folio|pedimento|colour" a row.</summary>
        public string[] Filas() => EnLaForma(() => Campo<DataGridView>(forma, "dgvPedimentos").Rows.Cast<DataGridViewRow>()
            .Select(r => r.Cells["c1"].Value + "|" + r.Cells["c2"].Value + "|" + r.DefaultCellStyle.BackColor.Name).ToArray());

        public string Contadores() => EnLaForma(() => Campo<Label>(forma, "lblT").Text + ", " + Campo<Label>(forma, "lblV").Text + ", " + Campo<Label>(forma, "lblNV").Text);

        public string[] Mensajes() => mensajes.ToArray();

        public void Cierra()
        {
            if (forma != null && !forma.IsDisposed) forma.BeginInvoke((Action)forma.Close);
            programa?.Join(10000);
        }
    }
}
