using System;
using System.Windows.Forms;

namespace PS_Hotel
{
    /// <summary>
    /// Charges a sale to a room: the room and article are typed (or the room picked from the
    /// guests), Aceptar checks it with PSHotel.TpvEnvio. respuesta is 0 (can charge), 1 (no
    /// guest), 2 (the room status or meal plan forbids charges) or -1 (cancelled); arreglos holds
    /// room, article, total, state and path.
    /// </summary>
    public partial class frmPantalla : Form
    {
        public string[] arreglos = new string[] { "", "", "", "", "" };
        public int respuesta = -1;

        private double precio;
        private int modo;
        private string ruta;

        public frmPantalla(double precio, int modo, string ruta)
        {
            InitializeComponent();
            this.precio = precio;
            this.modo = modo;
            this.ruta = ruta;
            lblTotal.Text = precio.ToString("0.00");
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            PSHotel.ultimaRuta = ruta;
            frmBusqueda busqueda = new frmBusqueda();
            busqueda.ShowDialog(this);
            if (busqueda.respuesta != "")
                txtHabitacion.Text = busqueda.respuesta;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            int habitacion;
            if (!int.TryParse(txtHabitacion.Text.Trim(), out habitacion))
            {
                lblEstado.Text = "Capture el número de habitación.";
                return;
            }
            try
            {
                respuesta = new PSHotel().TpvEnvio(habitacion, modo, precio, 0, 0, 0, "", txtArticulo.Text.Trim(), ruta);
            }
            catch (Exception ex)
            {
                lblEstado.Text = ex.Message;
                return;
            }
            string estado = respuesta == 0 ? "Cargo aceptado"
                : respuesta == 1 ? "La habitación no tiene huésped"
                : "La habitación no admite cargos";
            arreglos = new string[] { habitacion.ToString(), txtArticulo.Text.Trim(), lblTotal.Text, estado, ruta };
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            respuesta = -1;
            Close();
        }
    }
}
