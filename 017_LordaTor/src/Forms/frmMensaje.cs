using System;
using System.Windows.Forms;

namespace LordaTor.Forms
{
    // The part's message dialog: shows Mensaje and closes with Aceptar.
    internal partial class frmMensaje : Form
    {
        public frmMensaje()
        {
            InitializeComponent();
        }

        public string Mensaje
        {
            get { return lblMensaje.Text; }
            set { lblMensaje.Text = value; }
        }
    }
}
