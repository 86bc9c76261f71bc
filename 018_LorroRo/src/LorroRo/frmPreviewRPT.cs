using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorroRo
{
    /// <summary>
    /// Vista previa del PDF de la factura: muestra sus páginas (pdftoppm), Facturar/Aceptar confirma,
    /// Cancelar (si se pide) rechaza y Enviar e-mail (si se pide) manda el PDF por correo.
    /// </summary>
    public class frmPreviewRPT : Form
    {
        public bool boolShowCancelBttn = false;
        public bool boolShowEmailSent = false;
        public bool boolReturnPreviewWindow = false;

        public string strEMail_User = "";
        public string strEMail_PassEnc = "";
        public string strEMail_RFCEmisor = "";
        public string strEMail_TimbreUUID = "";
        public string strEMail_FacturaFolio = "";

        private readonly string strPdfPath;
        private Panel pnlPaginas;
        private FlowLayoutPanel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;
        private Button btnEmail;

        public frmPreviewRPT(string pdfPath)
        {
            strPdfPath = pdfPath;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pnlPaginas = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
            pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Width = 100 };
            btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Width = 100 };
            btnEmail = new Button { Name = "btnEmail", Text = "Enviar e-mail", Width = 110 };
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar.Click += btnCancelar_Click;
            btnEmail.Click += btnEmail_Click;
            pnlBotones.Controls.AddRange(new Control[] { btnAceptar, btnCancelar, btnEmail });
            Controls.Add(pnlPaginas);
            Controls.Add(pnlBotones);
            Text = "Vista previa";
            ClientSize = new Size(700, 800);
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmPreviewRPT_Load;
        }

        private void frmPreviewRPT_Load(object sender, EventArgs e)
        {
            btnCancelar.Visible = boolShowCancelBttn;
            btnEmail.Visible = boolShowEmailSent;
            btnAceptar.Text = boolShowCancelBttn ? "Facturar" : "Aceptar";
            MuestraPaginas();
        }

        /// <summary>Cada página del PDF como imagen (pdftoppm), una debajo de otra.</summary>
        private void MuestraPaginas()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            try
            {
                var psi = new ProcessStartInfo("pdftoppm", "-png -r 80 \"" + strPdfPath + "\" \"" + Path.Combine(carpeta, "pag") + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (var p = Process.Start(psi))
                    p.WaitForExit();
            }
            catch (Exception ex)
            {
                pnlPaginas.Controls.Add(new Label { Text = ex.Message, AutoSize = true });
                return;
            }
            var paginas = Directory.GetFiles(carpeta, "pag*.png");
            Array.Sort(paginas, StringComparer.Ordinal);
            int y = 5;
            foreach (var archivo in paginas)
            {
                Image imagen;
                using (var f = File.OpenRead(archivo))
                using (var leida = Image.FromStream(f))
                    imagen = new Bitmap(leida);
                var pic = new PictureBox { Image = imagen, SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(5, y) };
                pnlPaginas.Controls.Add(pic);
                y += imagen.Height + 5;
            }
            Directory.Delete(carpeta, true);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            boolReturnPreviewWindow = true;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            boolReturnPreviewWindow = false;
            Close();
        }

        /// <summary>Pide el destinatario y el servidor SMTP y envía el PDF con Email.send.</summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            string para = Microsoft.VisualBasic.Interaction.InputBox("Enviar a:", "Enviar e-mail", "");
            if (para == "")
                return;
            string servidor = Microsoft.VisualBasic.Interaction.InputBox("Servidor SMTP (servidor:puerto):", "Enviar e-mail", "localhost:25");
            if (servidor == "")
                return;
            string[] partes = servidor.Split(':');
            string respuesta = Email.send(strEMail_User, strEMail_PassEnc, para,
                "Factura " + strEMail_FacturaFolio,
                "Factura " + strEMail_FacturaFolio + " de " + strEMail_RFCEmisor + ", folio fiscal " + strEMail_TimbreUUID,
                partes[0], partes.Length > 1 ? Convert.ToInt32(partes[1]) : 25, false, strPdfPath);
            MessageBox.Show(respuesta == "" ? "Correo enviado." : respuesta, "Enviar e-mail", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
