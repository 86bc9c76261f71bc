/*
 * Dialog built in code that asks for the affiliation number. The caller reads idAfiliacion after
 * the form closes and relies on it only when bandera is true.
 */
using System;
using System.Windows.Forms;

namespace TelreZa.Forms
{
    /// <summary>
    /// Asks for the merchant's affiliation number. bandera is true only when Aceptar is pressed with a value.
    /// </summary>
    public class frmValida : Form
    {
        /// <summary>
        /// Set true only by a valid Aceptar; Cancelar, Esc or the close box leave it false.
        /// </summary>
        public bool bandera = false;
        public string idAfiliacion = "";
        private TextBox txtAfiliacion = new TextBox { Name = "txtAfiliacion", Left = 120, Top = 20, Width = 160 };
        private Label lblMensaje = new Label { Name = "lblMensaje", Left = 20, Top = 55, Width = 260 };

        public frmValida()
        {
            Name = "frmValida";
            Text = "Validar serie";
            ClientSize = new System.Drawing.Size(300, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            var btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Left = 120, Top = 85 };
            var btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Left = 205, Top = 85 };
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar.Click += (s, e) => { bandera = false; Close(); };
            Controls.Add(new Label { Text = "Afiliación:", Left = 20, Top = 23, Width = 95 });
            Controls.AddRange(new Control[] { txtAfiliacion, lblMensaje, btnAceptar, btnCancelar });
            // Enter runs the validation in btnAceptar_Click, and Esc runs the cancel handler.
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A value made only of spaces counts as empty. The stored value is trimmed, and on
            // failure the form stays open with the message shown.
            if (txtAfiliacion.Text.Trim().Length == 0)
            {
                lblMensaje.Text = "Capture la afiliación";
                return;
            }
            idAfiliacion = txtAfiliacion.Text.Trim();
            bandera = true;
            Close();
        }
    }
}
