/*
 * Loads purchase folios that carry an import pedimento, checks each one with the
 * ValidaPedimentoCFDI service call and colours grid rows green or red by the answer. The grid row
 * colour is the only state that later steps read: button2 retries red rows and writes a
 * now-passing pedimento back to tblComprasEnc, and button3 copies the pedimento into tblCostos for
 * green rows. So button1 must run first to fill the grid. The total, valido and noValido fields
 * are reset at the start of each validation pass and shown in the three labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using PS_Pedimentos.ValidaCFDi;

namespace PS_Pedimentos
{
    public partial class PedimentoForm : Form
    {
        #region "Funciones y Acciones"

        /// <summary>
        /// One service client shared by both validation passes.
        /// </summary>
        BrireTroClient tablas = new BrireTroClient();
        /// <summary>
        /// Counters for the label totals; both passes reset them to zero before counting.
        /// </summary>
        int total = 0;
        int valido = 0;
        int noValido = 0;
        public PedimentoForm()
        {
            InitializeComponent();
        }

        #endregion

        #region "Eventos"

        private void Form1_Load(object sender, EventArgs e)
        {
            //Se dan las configuraciones visuales de botones.
            button1.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            button2.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            button3.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            //Se muestra la pantalla de configuraciones de conexion y URL de servicio.
            frmConexion frmConexion = new frmConexion();
            // ShowDialog is modal, so the connection dialog closes before the user can reach any
            // button on this form.
            frmConexion.ShowDialog();
        }
        private void Revisapedimento()
        {
            Cursor.Current = Cursors.WaitCursor;
            //Se inicializan las variables totales
            total = 0;
            valido = 0;
            noValido = 0;
            //Se crea objeto cache de datos.
            clsBaseDatos cache = new clsBaseDatos();
            //Se inicializan las variables de valor
            string validacion = "";
            string mea = "";
            string ped = "";
            string cve = "";
            string ano = "";
            string ad = "";
            string sentencia;

            // The join keeps only folios that also have a tblcostos row (REF_MOV). Empty PED_IMP
            // values are excluded. GROUP BY collapses the duplicate rows the join produces for one
            // folio.
            sentencia = "SELECT a.FOL_DOC, a.PED_IMP " +
                        "FROM tblComprasEnc as a " +
                        "INNER JOIN tblcostos as b ON a.FOL_DOC = b.REF_MOV " +
                        "WHERE a.PED_IMP <> '' " +
                        "group by a.FOL_DOC;";

            //Se obtiene la informacion en este dataTable
            DataTable foliosTabla = cache.datatableBD(sentencia);

            int i = 0;

            // With no rows the grid is not rebound, so it keeps any earlier data, and all three
            // labels show 0.
            if (foliosTabla.Rows.Count > 0)
            {
                total = foliosTabla.Rows.Count;
                //Se despliega la informacion en DGV
                dgvPedimentos.DataSource = foliosTabla;

                // i pairs each table row with the grid row at the same index, which holds because
                // the grid was bound to this table just above.
                foreach (DataRow dr in foliosTabla.Rows)
                {

                    //Se obtienen los valores por separado del pedimento a consultar
                    mea = dr["PED_IMP"].ToString().Substring(0, 2);
                    // PED_IMP is cut at fixed offsets. mea takes characters 0-1, ped 4-5, cve
                    // 8-11, ano 14 and ad 15-20. Positions 2-3, 6-7 and 12-13 are skipped. The
                    // value therefore needs at least 21 characters, or Substring throws.
                    ped = dr["PED_IMP"].ToString().Substring(4, 2);
                    cve = dr["PED_IMP"].ToString().Substring(8, 4);
                    ano = dr["PED_IMP"].ToString().Substring(14, 1);
                    ad = dr["PED_IMP"].ToString().Substring(15, 6);
                    // The pieces are passed in the order cve, ped, mea, ano, ad, which differs
                    // from the order they were cut.
                    validacion = tablas.ValidaPedimentoCFDI(cve, ped, mea, ano, ad);
                    // Only a lowercase "v" as the first character counts as valid. Any other reply
                    // marks the row red.
                    if (validacion.Substring(0, 1) == "v")
                    {

                        // This colour is the flag that button2 and button3 read later.
                        dgvPedimentos.Rows[i].DefaultCellStyle.BackColor = Color.Green;
                        valido++;
                    }
                    else
                    {
                        dgvPedimentos.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        noValido++;
                    }

                    i++;
                }

            }
            else
            {
                MessageBox.Show("No hay folios para mostrar.", "Mesaje", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            lblT.Text = "Total: " + total;
            lblV.Text = "Validos: " + valido;
            lblNV.Text = "No Validos: " + noValido;
            Cursor.Current = Cursors.Default;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Revisapedimento();
        }

        /// <summary>
        /// Column c2 is editable, so the user can correct red pedimentos in the grid before this
        /// pass retries them. Rows that are already green are counted as valid without calling the
        /// service.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //Se cambia el icono del cursor
            Cursor.Current = Cursors.WaitCursor;
            total = 0;
            valido = 0;
            noValido = 0;

            clsBaseDatos Cache = new clsBaseDatos();
            string validacion = "";
            string MEA = "";
            string PED = "";
            string CVE = "";
            string ANO = "";
            string AD = "";
            int Posicion = 0;


            total = dgvPedimentos.Rows.Count;

            // Posicion must stay in step with the foreach row so the colour check and the cell
            // reads refer to the same row.
            foreach(DataGridViewRow dr in dgvPedimentos.Rows)
            {
                //Se valida el valor de los pedimentos no validos
                if (dgvPedimentos.Rows[Posicion].DefaultCellStyle.BackColor == Color.Red)
                {
                    //Se obtienen los valores por separado del pedimento a consultar
                    if (Convert.ToString(dr.Cells["c2"].Value).Length < 21)
                    {
                        noValido++;
                        // Posicion must advance before continue, or every later row would check
                        // the colour of the wrong row.
                        Posicion++;
                        continue;
                    }
                    MEA = dr.Cells["c2"].Value.ToString().Substring(0, 2);
                    PED = dr.Cells["c2"].Value.ToString().Substring(4, 2);
                    CVE = dr.Cells["c2"].Value.ToString().Substring(8, 4);
                    ANO = dr.Cells["c2"].Value.ToString().Substring(14, 1);
                    AD = dr.Cells["c2"].Value.ToString().Substring(15, 6);
                    validacion = tablas.ValidaPedimentoCFDI(CVE, PED, MEA, ANO, AD);

                    //Si el ped es valido se actualiza la tabla en la BD
                    if (validacion.Substring(0, 1) == "v")
                    {
                        // Saves the pedimento from the grid into tblComprasEnc for that folio.
                        // parametro builds either "?" or "@pN" markers, and ejecuta binds the
                        // values in the order given, p0 then p1.
                        Cache.ejecuta("UPDATE tblComprasEnc SET PED_IMP =" + Cache.parametro(0) + " WHERE FOL_DOC=" + Cache.parametro(1) + ";", dr.Cells["c2"].Value.ToString(), dr.Cells["c1"].Value.ToString());
                        dgvPedimentos.Rows[Posicion].DefaultCellStyle.BackColor = Color.Green;
                        valido++;
                    }
                    else
                    {
                        dgvPedimentos.Rows[Posicion].DefaultCellStyle.BackColor = Color.Red;
                        noValido++;
                    }
                }
                else
                {
                    valido++;
                }


                Posicion++;
            }

            lblT.Text = "Total: " + total;
            lblV.Text = "Validos: " + valido;
            lblNV.Text = "No Validos: " + noValido;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes NUM_PEDIM for each green row only, matching REF_MOV to the folio, which is the
        /// same key the load query joins on. Red rows are left unchanged.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            clsBaseDatos Cache = new clsBaseDatos();

            string sentencia = "";

            int posicion = 0;
            foreach (DataGridViewRow dr in dgvPedimentos.Rows)
            {

                if (dgvPedimentos.Rows[posicion].DefaultCellStyle.BackColor == Color.Green)
                {
                    sentencia = "UPDATE tblCostos SET NUM_PEDIM=" + Cache.parametro(0) + " WHERE REF_MOV=" + Cache.parametro(1) + ";";

                    Cache.ejecuta(sentencia, dr.Cells["c2"].Value.ToString(), dr.Cells["c1"].Value.ToString());
                }

                posicion++;
            }
            Cursor.Current = Cursors.Default;
            MessageBox.Show("Proceso finalizado.");
        }
        #endregion
    }
}
