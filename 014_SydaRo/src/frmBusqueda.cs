using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SydaRo
{
    public partial class frmBusqueda : Form
    {
        /// <summary>
        /// ASIGNAR ANTES DE IMVOCAR FORMULARIO
        /// </summary>
        public DataTable dtDatos = new DataTable();
        /// <summary>
        /// Set dtDatos and descripcion before ShowDialog, and read codigo afterwards. An empty
        /// codigo means nothing was chosen.
        /// </summary>
        public String descripcion = "";
        /// <summary>
        /// OBETENER PARA OBTERNER EL CODIGO DE COLUMNA
        /// </summary>
        public String codigo = "";


        String nombre_columna = "";

        public frmBusqueda()
        {
            InitializeComponent();
        }

        private void frmBusqueda_Load(object sender, EventArgs e)
        {
            lblNombre.Text = descripcion;

            dGridV.DataSource = dtDatos;
        }


        /// <summary>
        /// EVENTO DEL CLICK EN EL ENCABEZADO DE COLUMNA
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dGridV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Filtering needs a column chosen by clicking its header. DataPropertyName gives the
            // DataTable column name, such as COD1_ART.
            nombre_columna = dGridV.Columns[e.ColumnIndex].DataPropertyName.Trim();
        }

        /// <summary>
        /// FUNCION PARA BUSCAR EL TEXTO
        /// </summary>
        /// <param name="txt_buscar"></param>
        private void FiltrarDatosDatagridview(TextBox txt_buscar)
        {
            if (nombre_columna.Length > 0)
            {
                // Asterisks are dropped, percent signs and brackets are wrapped in brackets and
                // quotes doubled because all are special inside a RowFilter LIKE. The convert lets
                // non-text columns match as text.
                String valor = Regex.Replace(txt_buscar.Text.Trim().Replace("*", ""), @"[\[\]%]", "[$0]").Replace("'", "''");
                String rowFilterDataView = String.Format("convert([{0}], System.String) LIKE '%{1}%'", nombre_columna, valor);
                (dGridV.DataSource as DataTable).DefaultView.RowFilter = rowFilterDataView; 
            }
            else
            {
                MessageBox.Show("Seleccione una columna primero para buscar.");
            }
        }

        private void txtFilto_TextChanged(object sender, EventArgs e)
        {
            FiltrarDatosDatagridview(txtFilto);
        }

        private void dGridV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column c1 is bound to COD1_ART. A header double-click has row index -1 and is
            // ignored above.
            codigo = dGridV.Rows[e.RowIndex].Cells["c1"].Value.ToString();
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult opcion = MessageBox.Show("¿Desea salir?", "Mensaje", MessageBoxButtons.YesNo);
            if (opcion == DialogResult.Yes)
            {
                // Exiting clears codigo so the caller treats it as no selection.
                codigo = "";
                Close();
            }
            else if (opcion == DialogResult.No)
            {
                txtFilto.Focus();
            }
        }

    }
}
