using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FenmeTor
{
    /// <summary>
    /// Ventana que se muestra mientras se envía la operación a la pasarela; se cierra al terminar.
    /// </summary>
    public partial class frmProceso : Form
    {
        public string ruta_ = "";

        public frmProceso()
        {
            InitializeComponent();
        }

        private void frmProceso_Shown(object sender, EventArgs e)
        {
            bgwProceso.RunWorkerAsync(ruta_);
        }

        private void bgwProceso_DoWork(object sender, DoWorkEventArgs e)
        {
            ProsePago.accion((string)e.Argument);
        }

        private void bgwProceso_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.Close));
        }
    }
}
