using System;
using System.Globalization;
using System.Windows.Forms;
using Evtedor;
using ZenviTia;

namespace JalneZo
{
    /// <summary>
    /// The dialog that runs one card sale (accion 1) or refund (accion 2) on the pin pad: it creates the
    /// terminal with the given settings, shows what the pad displays, lets the cashier cancel, and closes once
    /// the terminal hands back its receipt (regresa; null when none came) and is ready again.
    /// </summary>
    public class ventana : Form
    {
        public TerminalReceipt regresa = null;
        private readonly string monto, referenciaPS, impresora, host, storeId, apitoken, ercId, puerto, refGateway;
        private readonly int accion;
        private Terminal terminal;
        private Label lblPantalla = new Label { Name = "lblPantalla", Left = 20, Top = 20, Width = 300, Height = 40, Font = new System.Drawing.Font("Arial", 12) };
        private Label lblMensaje = new Label { Name = "lblMensaje", Left = 20, Top = 65, Width = 300, Height = 40 };
        private Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Left = 230, Top = 110 };
        private Timer espera = new Timer { Interval = 15000 };

        public ventana(string monto, string referenciaPS, string impresora, string host, string storeId, string apitoken, string ercId, string puerto, int accion, string refGateway)
        {
            this.monto = monto;
            this.referenciaPS = referenciaPS;
            this.impresora = impresora;
            this.host = host;
            this.storeId = storeId;
            this.apitoken = apitoken;
            this.ercId = ercId;
            this.puerto = puerto;
            this.accion = accion;
            this.refGateway = refGateway;
            Name = "ventana";
            Text = accion == 1 ? "Venta con tarjeta" : "Devolución con tarjeta";
            ClientSize = new System.Drawing.Size(340, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            Controls.AddRange(new Control[] { lblPantalla, lblMensaje, btnCancelar });
            btnCancelar.Click += (s, e) => { if (terminal != null) terminal.Cancel(); };
            espera.Tick += (s, e) => Termina();
            Shown += ventana_Shown;
        }

        private void ventana_Shown(object sender, EventArgs e)
        {
            lblPantalla.Text = "$" + monto;
            try
            {
                terminal = new Terminal(Language.Spanish, new TerminalReadyHandler(terminal_Ready));
                terminal.SpedCommPort = puerto;
                terminal.Host = host;
                terminal.StoreId = storeId;
                terminal.ApiToken = apitoken;
                terminal.EcrId = ercId;
                terminal.CommandTimeout = 30;
                terminal.PromptTimeout = 3;
                terminal.Tip = false;
                terminal.SpedDisplay += new SpedDisplayHandler(terminal_SpedDisplay);
                terminal.Initialize();
                string importe = decimal.Parse(monto, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                if (accion == 1)
                    terminal.Purchase(referenciaPS, importe, null, null, null, null, null, null, new ReceiptReadyHandler(receipt_Ready));
                else
                    terminal.Refund(referenciaPS, refGateway, importe, null, null, null, null, null, new ReceiptReadyHandler(receipt_Ready));
            }
            catch (Exception ex)
            {
                lblMensaje.Text = ex.Message;
                Termina();
            }
        }

        private void terminal_SpedDisplay(string texto)
        {
            BeginInvoke(new ZenviTia.JalneZo.SpedDisplayDelegate(t => lblPantalla.Text = t), texto);
        }

        private void receipt_Ready(TerminalReceipt receipt)
        {
            regresa = receipt;
            BeginInvoke(new ZenviTia.JalneZo.ReceiptDisplayDelegate(t => { lblMensaje.Text = t; espera.Start(); }), receipt.Message + " " + receipt.ErrorMessage);
            BeginInvoke(new ZenviTia.JalneZo.ChangeStateDelegate(activo => btnCancelar.Enabled = activo), false);
        }

        private void terminal_Ready()
        {
            if (regresa != null)
                BeginInvoke(new MethodInvoker(Termina));
        }

        private void Termina()
        {
            espera.Stop();
            if (terminal != null)
                terminal.Close();
            terminal = null;
            Close();
        }
    }
}
