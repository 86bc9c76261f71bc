/*
 * Dialog built entirely in code that collects the user, password, terminal number and pin-pad
 * serial port for loading keys. The caller reads the public fields after the form closes. They are
 * filled only when Aceptar passes validation, and bandera records whether that happened. Closing
 * with Cancelar, Esc or the window's close box leaves bandera false.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TelreZa.Forms
{
    /// <summary>
    /// Asks for the terminal's data to load keys: user, password, terminal number and the serial port of the
    /// pin pad. bandera is true only when Aceptar is pressed with every value captured.
    /// </summary>
    public class frmLlaves : Form
    {
        /// <summary>
        /// Stays false unless Aceptar succeeds; the caller checks it before relying on the four
        /// result fields.
        /// </summary>
        public bool bandera = false;
        public string idUsuario = "";
        public string password = "";
        public string noTerminal = "";
        public string puerto = "";
        private TextBox txtUsuario = new TextBox { Name = "txtUsuario", Left = 120, Top = 20, Width = 160 };
        private TextBox txtPassword = new TextBox { Name = "txtPassword", Left = 120, Top = 50, Width = 160, UseSystemPasswordChar = true };
        private TextBox txtTerminal = new TextBox { Name = "txtTerminal", Left = 120, Top = 80, Width = 160 };
        private ComboBox cmbPuerto = new ComboBox { Name = "cmbPuerto", Left = 120, Top = 110, Width = 160 };
        private Label lblMensaje = new Label { Name = "lblMensaje", Left = 20, Top = 145, Width = 260 };

        public frmLlaves()
        {
            Name = "frmLlaves";
            Text = "Datos de la terminal";
            ClientSize = new System.Drawing.Size(300, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // The list holds the serial ports present when the form is built. With none, the combo
            // starts empty and Aceptar refuses until a port name is typed in.
            cmbPuerto.Items.AddRange(SerialPort.GetPortNames());
            if (cmbPuerto.Items.Count > 0)
                cmbPuerto.SelectedIndex = 0;
            var btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Left = 120, Top = 170 };
            var btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Left = 205, Top = 170 };
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar.Click += (s, e) => { bandera = false; Close(); };
            Controls.Add(new Label { Text = "Usuario:", Left = 20, Top = 23, Width = 95 });
            Controls.Add(new Label { Text = "Contraseña:", Left = 20, Top = 53, Width = 95 });
            Controls.Add(new Label { Text = "No. terminal:", Left = 20, Top = 83, Width = 95 });
            Controls.Add(new Label { Text = "Puerto:", Left = 20, Top = 113, Width = 95 });
            Controls.AddRange(new Control[] { txtUsuario, txtPassword, txtTerminal, cmbPuerto, lblMensaje, btnAceptar, btnCancelar });
            // Enter triggers Aceptar and Esc triggers Cancelar.
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // User, terminal and port are checked after trimming. The password is only checked for
            // being non-empty and is kept exactly as typed, spaces included.
            if (txtUsuario.Text.Trim().Length == 0 || txtPassword.Text.Length == 0 || txtTerminal.Text.Trim().Length == 0 || cmbPuerto.Text.Trim().Length == 0)
            {
                // The form stays open so the user can complete the missing values; no result field
                // is written.
                lblMensaje.Text = "Capture todos los datos";
                return;
            }
            idUsuario = txtUsuario.Text.Trim();
            password = txtPassword.Text;
            noTerminal = txtTerminal.Text.Trim();
            puerto = cmbPuerto.Text.Trim();
            bandera = true;
            Close();
        }
    }
}
