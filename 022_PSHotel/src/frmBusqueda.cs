using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PS_Hotel
{
    /// <summary>
    /// Picks a room among the guests of the last database used (PSHotel.ultimaRuta). A header
    /// click chooses the column the text box filters; a double-click returns the row's room in
    /// respuesta, "" when the form is left without a choice.
    /// </summary>
    public partial class frmBusqueda : Form
    {
        public string respuesta = "";

        String nombre_columna = "";

        public frmBusqueda()
        {
            InitializeComponent();
        }

        private void frmBusqueda_Load(object sender, EventArgs e)
        {
            dGridV.DataSource = new PSHotel().Huespedes();
        }

        private void dGridV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            nombre_columna = dGridV.Columns[e.ColumnIndex].DataPropertyName.Trim();
        }

        private void txtFilto_TextChanged(object sender, EventArgs e)
        {
            if (nombre_columna.Length > 0)
            {
                String valor = Regex.Replace(txtFilto.Text.Trim().Replace("*", ""), @"[\[\]%]", "[$0]").Replace("'", "''");
                (dGridV.DataSource as DataTable).DefaultView.RowFilter = String.Format("convert([{0}], System.String) LIKE '%{1}%'", nombre_columna, valor);
            }
            else
            {
                MessageBox.Show("Seleccione una columna primero para buscar.");
            }
        }

        private void dGridV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // The first column of CLIENTE is the room.
            respuesta = dGridV.Rows[e.RowIndex].Cells[0].Value.ToString();
            Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            respuesta = "";
            Close();
        }
    }
}
