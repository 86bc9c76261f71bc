using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PS_FacturarServicios.BaseDatos
{
    /// <summary>
    /// Search dialog: shows the rows of the statement, filters them by the column whose header was
    /// clicked, and a double-click leaves the row's first cell in Globales.sCodigoSeleccionado.
    /// Closing it without a pick leaves "" there.
    /// </summary>
    public partial class FrmBusqueda : Form
    {
        String sentencia = "";
        DbConnection cnn;
        String nombre_columna = "";

        public FrmBusqueda(String sentencia, DbConnection cnn)
        {
            InitializeComponent();
            this.sentencia = sentencia;
            this.cnn = cnn;
        }

        private void FrmBusqueda_Load(object sender, EventArgs e)
        {
            PS_VariablesGlobales.Globales.sCodigoSeleccionado = "";
            if (PS_VariablesGlobales.Globales.bytTablaBusqueda == 2)
            {
                Text = "SELECCIONAR CLIENTE";
            }
            dGridV.DataSource = PS_Conexiones.Conexiones.DevuelveDataTable(cnn, sentencia);
        }

        /// <summary>
        /// EVENTO DEL CLICK EN EL ENCABEZADO DE COLUMNA
        /// </summary>
        private void dGridV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            nombre_columna = dGridV.Columns[e.ColumnIndex].DataPropertyName.Trim();
        }

        /// <summary>
        /// FUNCION PARA BUSCAR EL TEXTO
        /// </summary>
        private void FiltrarDatosDatagridview(TextBox txt_buscar)
        {
            if (nombre_columna.Length > 0)
            {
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
            PS_VariablesGlobales.Globales.sCodigoSeleccionado = dGridV.Rows[e.RowIndex].Cells[0].Value.ToString();
            Close();
        }
    }
}
