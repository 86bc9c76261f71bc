/*
 * Lists the packages that have modifier rows, then flags in each package's detail rows which
 * modifier kinds its articles carry. Reading fills the grid with one row per distinct package code
 * and description, marked "-". Updating walks the grid, reads each package's article and type
 * pairs, and runs one UPDATE per pair. It then marks the row "Sí". Both handlers build ODBC
 * commands on the conexion of the login form held in frm_parent, so that field must be set through
 * the second constructor before either button is used.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace ActualizacionPaquetesModificables
{
    public partial class FrmActualizaPaquetesModificables : Form
    {
        public FrmActualizaPaquetesModificables()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used by the login form, which passes itself so the handlers can reach the connection for
        /// its selected company.
        /// </summary>
        public FrmActualizaPaquetesModificables(FrmIniciarSesion frmparent)
        {
            InitializeComponent();
            frm_parent = frmparent;
        }

        /// <summary>
        /// Both data handlers read conexion from this field, so it must be non-null before they
        /// run.
        /// </summary>
        public FrmIniciarSesion frm_parent;

        private void bttnLeerPaquetes_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            DataTable DtbDatos;

            // The JOIN keeps only modifier packages that have a header row, and DISTINCT collapses
            // a package's many modifier rows into one grid row.
            string consulta = "SELECT DISTINCT COD_PAQ, DES1_PAQ FROM tblModificadores " +
                              "JOIN tblEncPaquetes ON tblModificadores.COD_PAQ = tblEncPaquetes.COD1_PAQ ";

            DbProviderFactory factory = null;

            factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            DbCommand comando = factory.CreateCommand();

            comando.CommandText = consulta;
            // The connection is left closed here; DbDataAdapter.Fill opens a closed connection for
            // the query and closes it again.
            comando.Connection = frm_parent.conexion;

            DbDataAdapter adaptador = factory.CreateDataAdapter();

            adaptador.SelectCommand = comando;

            DtbDatos = new System.Data.DataTable();

            try
            {
                adaptador.Fill(DtbDatos);

                // The grid is cleared only after Fill succeeds, so a failed read leaves the
                // previous list on screen.
                dgvPaquetes.Rows.Clear();
                foreach (DataRow row in DtbDatos.Rows)
                {
                    // Column 0 holds the package code that the update handler later uses as its
                    // key; the third cell shows "-" until that handler marks it.
                    dgvPaquetes.Rows.Add(row.ItemArray[0].ToString(), row.ItemArray[1].ToString(), "-");
                }
            }
            catch (Exception exp)
            {
                // Any exception ends here with the same message, and the count label keeps its
                // earlier text.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("No se pudo establecer la conexion con la empresa seleccionada.",
                                "Actualizar Paquetes Modificables",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;

            }

            // Shows the number of distinct packages read; for example, 3 rows give "Total de
            // Paquetes : 3".
            lblTotalPaquetes.Text = "Total de Paquetes : " + DtbDatos.Rows.Count.ToString();
            Cursor.Current = Cursors.Default;
        }

        private void bttnActualizarPaquetes_Click(object sender, EventArgs e)
        {
            // Counts the packages whose updates all ran without an exception.
            int Conta = 0;

            Cursor.Current = Cursors.WaitCursor;

            string consulta;
            string campoAAsignar = "";

            foreach (DataGridViewRow row in dgvPaquetes.Rows)
            {
                // Skips the grid's empty new-row placeholder and any row without a code.
                if (row.Cells[0].Value == null)
                    continue;
                // One query per package returns its article codes and modifier types; the
                // positional ? marker is bound by the single parameter added below.
                consulta = "SELECT COD_ART, TIPO_MOD FROM tblModificadores WHERE COD_PAQ = ?";

                DbProviderFactory factory = null;

                factory = DbProviderFactories.GetFactory("System.Data.Odbc");
                DbCommand comando = factory.CreateCommand();

                comando.CommandText = consulta;
                comando.Connection = frm_parent.conexion;

                DbParameter parametroPaquete = comando.CreateParameter();
                parametroPaquete.Value = row.Cells[0].Value.ToString();
                comando.Parameters.Add(parametroPaquete);

                DbDataAdapter adaptador = factory.CreateDataAdapter();

                adaptador.SelectCommand = comando;

                DataTable DtbDatos = new System.Data.DataTable();

                try
                {
                    adaptador.Fill(DtbDatos);
                    foreach (DataRow row2 in DtbDatos.Rows)
                    {
                        // The template is rebuilt for each article because the Replace below
                        // overwrites consulta.
                        consulta = "UPDATE tblRenPaquetes {ASIGNAR_CAMPO} WHERE COD1_PAQ = ? AND COD1_ART = ?";
                        // Type "1", "2" or "3" chooses which flag column is set to 1; for example,
                        // a row ("A10", "2") yields UPDATE tblRenPaquetes SET MODIF_INT = 1 WHERE
                        // COD1_PAQ = ? AND COD1_ART = ?.
                        switch (row2.ItemArray[1].ToString()) // Tipo de modificador
                        {
                            case "1": // De Opción
				                campoAAsignar = "SET MODIF_OPC = 1";
					            break;
				            case "2": // Intercambio
					            campoAAsignar = "SET MODIF_INT = 1";
					            break;
				            case "3": // De Lista
					            campoAAsignar = "SET MODIF_LISTA = 1";
					            break;
                        }
                        consulta = consulta.Replace("{ASIGNAR_CAMPO}", campoAAsignar);
                        // Ejecuta Actualización
                        comando = factory.CreateCommand();
                        comando.CommandText = consulta;
                        comando.Connection = frm_parent.conexion;

                        // Parameters are added in the order of the ? markers: the package code
                        // first, then the article code.
                        DbParameter parametroClavePaquete = comando.CreateParameter();
                        parametroClavePaquete.Value = row.Cells[0].Value.ToString();
                        comando.Parameters.Add(parametroClavePaquete);

                        DbParameter parametroClaveArticulo = comando.CreateParameter();
                        parametroClaveArticulo.Value = row2.ItemArray[0].ToString();
                        comando.Parameters.Add(parametroClaveArticulo);

                        // Unlike Fill, ExecuteNonQuery needs an already open connection, so the
                        // connection is opened and closed around each single update.
                        comando.Connection.Open();
                        comando.ExecuteNonQuery();
                        comando.Connection.Close();
                    }
                    // Reached only when every update for this package has succeeded.
                    Conta++;
                    row.Cells[2].Value = "Sí";
                }
                catch (Exception exp)
                {
                    // An error stops the whole loop. Packages already processed, and any earlier
                    // updates of the failing package, stay applied; the remaining rows are
                    // untouched and the label keeps its earlier text.
                    Cursor.Current = Cursors.Default;//' vuelve a mostrar cursor normal
                    MessageBox.Show("No se pudo establecer la conexion con la empresa seleccionada.",
                                    "Actualizar Paquetes Modificables",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
            }

            // Reports only the packages updated in this run.
            lblTotalPaquetes.Text = "Total de Paquetes (ACTUALIZADOS) : " + Conta.ToString();
            Cursor.Current = Cursors.Default;
        }

        private void bttnSalir_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this window.
            Application.Exit();
        }

        private void FrmActualizaPaquetesModificables_Load(object sender, EventArgs e)
        {

        }
    }
}
