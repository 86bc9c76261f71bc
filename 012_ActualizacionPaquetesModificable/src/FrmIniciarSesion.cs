/*
 * Lets the user pick a company and opens the package update window on that company's database. The
 * constructor points an OLE DB connection at Delfin.mdb in the startup folder and counts the
 * qualifying companies. Load then fills the combo box with ListItem entries from tblEmpresas.
 * Choosing a company builds an ODBC connection from that company's DSN and test-reads
 * tblAreasImpresion; only a successful read enables the Entrar button. Entering hides this form
 * and shows the update window modally, passing this form so the window can use its conexion field;
 * when that window closes, this form closes too.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using PS_ComponentesNET;
using System.Data.OleDb;
using System.Data.Common;

namespace ActualizacionPaquetesModificables
{
    public class FrmIniciarSesion : System.Windows.Forms.Form
    {

        #region "Windows Form Designer generated code"

        internal Label lblLansaNix;
        private GroupBox gpbPrincipal;
        internal ComboBox cmbEmpresas;
        internal Label lblEmpresa;
        private Label lblRecodificarClientes;
        private Button bttnAceptar;
        private Button bttnSalir;
        private System.ComponentModel.IContainer components = null;

        public FrmIniciarSesion() : base()
        {
            InitializeComponent();
            // Passing true makes the call run a full garbage collection before it returns; the
            // returned value is discarded.
            GC.GetTotalMemory(true);

            // The Jet OLE DB connection stays closed here and is handed to the helper calls that
            // query it.
            cnn.ConnectionString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                                      Application.StartupPath + "\\Delfin.mdb";

            // Only companies whose MOTORDEDATOS is other than 2 count toward CuentaEmpresas.
            CuentaEmpresas = Convert.ToInt32(ComponentesNetGeneral.CuentaRegistrosOLE("SELECT COUNT(NOM_EMP)" +
                                                                                      "FROM tblEmpresas" +
                                                                                      " WHERE MOTORDEDATOS <> 2", cnn));

            // When no such company exists, the user is told and the application is asked to exit.
            if (CuentaEmpresas == 0)
            {
                //' cierra programa
                MessageBox.Show("Se necesita tener empresas con Base de Datos.",
                                 "Monitor de Comandas",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);

                Application.Exit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIniciarSesion));
            this.lblLansaNix = new System.Windows.Forms.Label();
            this.gpbPrincipal = new System.Windows.Forms.GroupBox();
            this.bttnAceptar = new System.Windows.Forms.Button();
            this.bttnSalir = new System.Windows.Forms.Button();
            this.cmbEmpresas = new System.Windows.Forms.ComboBox();
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.lblRecodificarClientes = new System.Windows.Forms.Label();
            this.gpbPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLansaNix
            // 
            this.lblLansaNix.AutoSize = true;
            this.lblLansaNix.BackColor = System.Drawing.Color.Transparent;
            this.lblLansaNix.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblLansaNix.ForeColor = System.Drawing.Color.White;
            this.lblLansaNix.Location = new System.Drawing.Point(346, 137);
            this.lblLansaNix.Name = "lblLansaNix";
            this.lblLansaNix.Size = new System.Drawing.Size(157, 14);
            this.lblLansaNix.TabIndex = 4;
            this.lblLansaNix.Text = "http://www.contoso.example";
            // 
            // gpbPrincipal
            // 
            this.gpbPrincipal.BackColor = System.Drawing.Color.Transparent;
            this.gpbPrincipal.Controls.Add(this.bttnAceptar);
            this.gpbPrincipal.Controls.Add(this.bttnSalir);
            this.gpbPrincipal.Controls.Add(this.cmbEmpresas);
            this.gpbPrincipal.Controls.Add(this.lblEmpresa);
            this.gpbPrincipal.Location = new System.Drawing.Point(51, 168);
            this.gpbPrincipal.Name = "gpbPrincipal";
            this.gpbPrincipal.Size = new System.Drawing.Size(421, 122);
            this.gpbPrincipal.TabIndex = 5;
            this.gpbPrincipal.TabStop = false;
            // 
            // bttnAceptar
            // 
            this.bttnAceptar.Enabled = false;
            this.bttnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnAceptar.Location = new System.Drawing.Point(321, 75);
            this.bttnAceptar.Name = "bttnAceptar";
            this.bttnAceptar.Size = new System.Drawing.Size(86, 39);
            this.bttnAceptar.TabIndex = 4;
            this.bttnAceptar.Text = "Entrar";
            this.bttnAceptar.UseVisualStyleBackColor = true;
            this.bttnAceptar.Click += new System.EventHandler(this.bttnAceptar_Click);
            // 
            // bttnSalir
            // 
            this.bttnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnSalir.Location = new System.Drawing.Point(222, 75);
            this.bttnSalir.Name = "bttnSalir";
            this.bttnSalir.Size = new System.Drawing.Size(86, 39);
            this.bttnSalir.TabIndex = 3;
            this.bttnSalir.Text = "Salir";
            this.bttnSalir.UseVisualStyleBackColor = true;
            this.bttnSalir.Click += new System.EventHandler(this.bttnSalir_Click);
            // 
            // cmbEmpresas
            // 
            this.cmbEmpresas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmpresas.DropDownWidth = 342;
            this.cmbEmpresas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEmpresas.FormattingEnabled = true;
            this.cmbEmpresas.Location = new System.Drawing.Point(69, 23);
            this.cmbEmpresas.Name = "cmbEmpresas";
            this.cmbEmpresas.Size = new System.Drawing.Size(337, 32);
            this.cmbEmpresas.TabIndex = 1;
            this.cmbEmpresas.SelectedIndexChanged += new System.EventHandler(this.cmbEmpresas_SelectedIndexChanged);
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresa.Location = new System.Drawing.Point(7, 31);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(61, 15);
            this.lblEmpresa.TabIndex = 5;
            this.lblEmpresa.Text = "Empresa:";
            // 
            // lblRecodificarClientes
            // 
            this.lblRecodificarClientes.AutoSize = true;
            this.lblRecodificarClientes.BackColor = System.Drawing.Color.Transparent;
            this.lblRecodificarClientes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecodificarClientes.Location = new System.Drawing.Point(3, 152);
            this.lblRecodificarClientes.Name = "lblRecodificarClientes";
            this.lblRecodificarClientes.Size = new System.Drawing.Size(261, 16);
            this.lblRecodificarClientes.TabIndex = 3;
            this.lblRecodificarClientes.Text = "Actualización de Paquetes Modificables";
            // 
            // frmIniciarSesion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(515, 302);
            this.Controls.Add(this.lblLansaNix);
            this.Controls.Add(this.gpbPrincipal);
            this.Controls.Add(this.lblRecodificarClientes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmIniciarSesion";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso - Monitor de Comandas";
            this.Load += new System.EventHandler(this.FrmIniciarSesion_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmIniciarSesion_KeyDown);
            this.gpbPrincipal.ResumeLayout(false);
            this.gpbPrincipal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region "Rutina Display List Item de ComboBox"

        /// <summary>
        /// A combo box entry holding a company number and name. ToString returns the name, which is
        /// what the combo box displays, while ID carries the number used to build the connection.
        /// </summary>
        public class ListItem
        {
            private string id = string.Empty;
            private string name = string.Empty;

            public ListItem(string sid, string sname)
            {
                id = sid;
                name = sname;
            }

            public override string ToString()
            {
                return name;
            }

            public string ID
            {
                get { return id; }
                set { id = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }
        }

        #endregion

        /// <summary>
        /// Holds rows of NUM_EMP and NOM_EMP, in that column order, filled on Load.
        /// </summary>
        public System.Data.DataTable tablaDeDatos = new System.Data.DataTable();
        public System.Data.OleDb.OleDbConnection cnn = new System.Data.OleDb.OleDbConnection();
        /// <summary>
        /// Starts as the value read from the INI file on Load and is replaced on each combo
        /// selection.
        /// </summary>
        public string idEmpresa = "";
        public int CuentaEmpresas;
        public int areasImpresion;
        /// <summary>
        /// The connection for the selected company, replaced on every selection; the update window
        /// reads it through its frm_parent field.
        /// </summary>
        public System.Data.Common.DbConnection conexion;


        private void FrmIniciarSesion_Load(object sender, EventArgs e)
        {
            // Reads key EMPRESA in section VARIOS of the INI file in the startup folder.
            idEmpresa = ComponentesNetGeneral.LeerArchivoINI("VARIOS", "EMPRESA", Application.StartupPath);

            tablaDeDatos = ComponentesNetGeneral.ObtieneDatosParaDataTableDelfin("SELECT NUM_EMP, NOM_EMP FROM tblEmpresas ORDER BY NUM_EMP", cnn);

            // Adds the entries in NUM_EMP order; because the combo box is a drop-down list, these
            // are the only choices.
            for (int Con = 0; Con < tablaDeDatos.Rows.Count; Con++)
            {
                cmbEmpresas.Items.Add(new ListItem(tablaDeDatos.Rows[Con][0].ToString(), tablaDeDatos.Rows[Con][1].ToString()));
            }

        }


        private void FrmIniciarSesion_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape exits, and Enter acts as a click on Entrar, which does nothing while that
            // button is disabled.
            switch (e.KeyValue)
            {
                case (int)Keys.Escape:
                    salirAplicacion();
                    break;
                case (int)Keys.Enter:
                    bttnAceptar.PerformClick();
                    break;
            }
        }

        private void cmbEmpresas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because Load adds only ListItem objects.
            idEmpresa = ((ListItem)cmbEmpresas.SelectedItem).ID;

            // A new, unopened connection replaces the previous one, and the Entrar button then
            // follows whether a test query on it succeeds.
            conexion = ConexionBD(idEmpresa, "CONEXION");

            muestraAreasImpresion(conexion);
        }

        private void bttnAceptar_Click(object sender, EventArgs e)
        {
            entrarAplicacion();
        }

        private void bttnSalir_Click(object sender, EventArgs e)
        {
            salirAplicacion();
        }

        /// <summary>
        /// Returns an ODBC connection that is created but not opened, with its string taken from
        /// ObtieneDSN given the company id, the path to Delfin.mdb and tipoconexion. Callers open
        /// it through Fill or Open.
        /// </summary>
        public static System.Data.Common.DbConnection ConexionBD(string IdEmpresa, string tipoconexion)
        {
            string Dsn = Application.StartupPath + "\\Delfin.mdb";
            // Obtiene el DSN de Conexión.

            string strConexion = "";

            strConexion = ComponentesNetGeneral.ObtieneDSN(strConexion, IdEmpresa, Dsn, tipoconexion);
            
            DbConnection myConnection = null;
            DbProviderFactory factory = null;

            factory = DbProviderFactories.GetFactory("System.Data.Odbc");

            myConnection = factory.CreateConnection();
            myConnection.ConnectionString = strConexion;

            return myConnection;
        }

        /// <summary>
        /// Acts as a connectivity check: the fetched rows are not kept, and only whether Fill
        /// throws matters.
        /// </summary>
        public void muestraAreasImpresion(DbConnection conexion)
        {
            Cursor.Current = Cursors.WaitCursor;

            DataTable DtbDatos;

            string consulta = "SELECT COD_AIM, DES_AIM FROM tblAreasImpresion WHERE TIPO <> 0";

            DbProviderFactory factory = null;

            factory = DbProviderFactories.GetFactory("System.Data.Odbc");
            DbCommand comando = factory.CreateCommand();

            comando.CommandText = consulta;
            comando.Connection = conexion;

            DbDataAdapter adaptador = factory.CreateDataAdapter();

            adaptador.SelectCommand = comando;

            DtbDatos = new System.Data.DataTable();

            try
            {
                // Fill opens and closes the connection itself, so a bad DSN or an unreachable
                // database surfaces here as an exception.
                adaptador.Fill(DtbDatos);
            }
            catch (Exception exp)
            {
                MessageBox.Show("No se pudo establecer la conexion con la empresa seleccionada.",
                                "Monitor de Comandas",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                
                // Keeps a company whose database cannot be queried from reaching the update
                // window.
                bttnAceptar.Enabled = false;

                return;

            }

            bttnAceptar.Enabled = true;

            Cursor.Current = Cursors.Arrow;
        }

        private void entrarAplicacion()
        {
            // The form is hidden rather than closed because the update window keeps reading its
            // conexion field.
            this.Visible = false;
            FrmActualizaPaquetesModificables frmPrin = new FrmActualizaPaquetesModificables(this);
            // ShowDialog blocks until the update window closes; Close then ends this main form,
            // which ends Application.Run.
            frmPrin.ShowDialog();
            Close();
        }

        /// <summary>
        /// Shared by the Salir button and the Escape key.
        /// </summary>
        private void salirAplicacion()
        {
            Application.Exit();
        }

    }
}
