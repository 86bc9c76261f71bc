/*
 * Lets the user pick a database connection and checks it before the form closes. On load, the
 * combo box is filled with ODBC data source names from the current-user and local-machine registry
 * hives whose driver looks like a MySQL ODBC driver. The button builds either a DSN string for
 * MySQL or an encrypted SQL Server string from the text boxes. It stores that string and the
 * database kind in the static fields of clsBaseDatos, then tests the connection, and the form
 * closes only when the test answers "S".
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PS_Pedimentos.Properties;

#endregion

namespace PS_Pedimentos {
    public class frmConexion : Form {
        public enum DataSourceType {
            System,
            User
        }

        private ComboBox cmbDSN;
        private TextBox txtPassword;
        private Label label5;
        private TextBox txtUsuario;
        private Label label4;
        private TextBox txtBD;
        private Label label3;
        private TextBox txtServer;
        private Label label2;
        private Label label1;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Button button1;

        private System.ComponentModel.IContainer components = null;

        public frmConexion() {
            InitializeComponent();
        }

        private string DSN = "";
        private string tipocon = "";
        private string cadena = "";

        private void frmConexion_Load(object sender, EventArgs e) {
            // ValueMember names the single column that ObtieneDSNs creates, so the combo's value
            // is the DSN name.
            cmbDSN.DataSource = ObtieneDSNs();
            cmbDSN.ValueMember = "DSN";
            // Gives the button the same colour as the form background set in InitializeComponent.
            button1.BackColor = Color.FromArgb(210, 230, 245);
        }

        public DataTable ObtieneDSNs() {
            var dataSources = new DataTable();
            dataSources.Columns.Add("DSN", typeof (String));

            // The sorted list is used to spot repeated names. Its Add throws ArgumentException for
            // a key already present, and the local-machine loop catches that to skip a DSN already
            // listed from the current user.
            var dsns = new System.Collections.SortedList();

            var rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software");
            string key;

            if (rk != null) {
                rk = rk.OpenSubKey("ODBC");
                if (rk != null) {
                    rk = rk.OpenSubKey("ODBC.INI");
                    if (rk != null) {
                        rk = rk.OpenSubKey("ODBC Data Sources");
                        if (rk != null) {
                            foreach (var y in rk.GetValueNames()) {
                                key = y;

                                if (mysql(key, false)) {
                                    dsns.Add(key, DataSourceType.User);
                                    dataSources.Rows.Add(key);
                                }
                            }
                        }
                        // Here rk is the Data Sources key, or null when that key is missing; the
                        // empty catch absorbs a failed close in either case.
                        try {
                            rk.Close();
                        }
// ReSharper disable once EmptyGeneralCatchClause
                        catch {
                        }
                    }
                }
            }

            rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software");
            if (rk != null) {
                rk = rk.OpenSubKey("ODBC");
                if (rk != null) {
                    rk = rk.OpenSubKey("ODBC.INI");
                    if (rk != null) {
                        rk = rk.OpenSubKey("ODBC Data Sources");
                        if (rk != null) {
                            foreach (var y in rk.GetValueNames()) {
                                key = y;
                                // A name found in both hives appears once in the table, from the
                                // current-user pass, because dsns.Add throws before Rows.Add runs.
                                if (mysql(key, true)) {
                                    try {
                                        dsns.Add(key, DataSourceType.System);
                                        dataSources.Rows.Add(key);
                                    }
                                    catch (ArgumentException) {
                                        
                                    }
                                }
                            }
                        }
                        try
                        {
                            rk.Close();
// ReSharper disable once EmptyGeneralCatchClause
                        } catch { }
                    }
                }
            }

            return dataSources;
        }

        /// <summary>
        /// Looks in the local-machine hive when local is true and in the current-user hive
        /// otherwise. A missing DSN key gives false.
        /// </summary>
        private bool mysql(string clave, bool local) {
            bool mysql = false;

            Microsoft.Win32.RegistryKey rkSource;
            if (local)
                rkSource =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + clave, false);
            else rkSource = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\ODBC\\ODBC.INI\\" + clave, false);

            if (rkSource != null) {
                var recuperado = Convert.ToString(rkSource.GetValue("Driver"));

                // A missing Driver value becomes an empty string here, which splits into one empty
                // segment and gives false.
                var parts = recuperado.Split(Convert.ToChar("\\"));
                var n = parts.Length;

                for (var p = 0; p < n; ++p) {
                    // The match needs more than six characters and is case-sensitive. For
                    // "C:\Windows\system32\myodbc8w.dll" the last segment matches, but a segment
                    // of exactly "myodbc" does not.
                    if (parts[p].Length > 6) {
                        if (parts[p].Substring(0, 6) == "myodbc") {
                            mysql = true;
                        }
                    }
                }
            }

            return mysql;
        }

        private void conexion() {
            string cadena1 = "";

            // radioButton1 is the Mysql choice and starts checked, so SQL Server is used only when
            // the user selects the other button.
            if (!radioButton1.Checked)
            {
                clsBaseDatos.tipo = "MSSQL";
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                builder.DataSource = txtServer.Text;
                builder.InitialCatalog = txtBD.Text;
                builder.PersistSecurityInfo = false;
                builder.UserID = txtUsuario.Text;
                builder.Password = txtPassword.Text;
                builder.MultipleActiveResultSets = false;
                // With TrustServerCertificate false, the server's certificate must validate for
                // the encrypted connection to open.
                builder.Encrypt = true;
                builder.TrustServerCertificate = false;
                cadena1 = builder.ConnectionString;
            }
            else
            {
                clsBaseDatos.tipo = "MySQL";
                // For MySQL only the DSN name is passed; the server, database, user and password
                // boxes are ignored.
                cadena1 = "DSN=" + cmbDSN.Text;
            }

            clsBaseDatos.conexionBD = cadena1;

        }

        /// <summary>
        /// conexion must run first so that clsBaseDatos.tipo and conexionBD are set before
        /// TestConexion is called. Any reply other than "S" keeps the form open so the user can
        /// change the values and retry.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            conexion();

            var asql = new clsBaseDatos();

            if (asql.TestConexion() == "S")
                Close();
            else {
                MessageBox.Show("Verifique la conexión.","Mensaje",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. It also wires the Load and Click handlers, which would
        /// not run without it.
        /// </summary>
        private void InitializeComponent() {
            this.cmbDSN = new ComboBox();
            this.txtPassword = new TextBox();
            this.label5 = new Label();
            this.txtUsuario = new TextBox();
            this.label4 = new Label();
            this.txtBD = new TextBox();
            this.label3 = new Label();
            this.txtServer = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // cmbDSN
            // 
            this.cmbDSN.FormattingEnabled = true;
            this.cmbDSN.Location = new Point(82, 41);
            this.cmbDSN.Name = "cmbDSN";
            this.cmbDSN.Size = new Size(207, 21);
            this.cmbDSN.TabIndex = 28;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(97, 181);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(192, 20);
            this.txtPassword.TabIndex = 32;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(28, 184);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 13);
            this.label5.TabIndex = 39;
            this.label5.Text = "Password:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new Point(97, 155);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(192, 20);
            this.txtUsuario.TabIndex = 31;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(28, 158);
            this.label4.Name = "label4";
            this.label4.Size = new Size(54, 13);
            this.label4.TabIndex = 38;
            this.label4.Text = "Usuario:";
            // 
            // txtBD
            // 
            this.txtBD.Location = new Point(118, 129);
            this.txtBD.Name = "txtBD";
            this.txtBD.Size = new Size(171, 20);
            this.txtBD.TabIndex = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(28, 132);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Base de Datos";
            // 
            // txtServer
            // 
            this.txtServer.Location = new Point(82, 103);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new Size(207, 20);
            this.txtServer.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(28, 106);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 13);
            this.label2.TabIndex = 36;
            this.label2.Text = "Server:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(36, 45);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "DSN:";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton2.Location = new Point(13, 68);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(144, 29);
            this.radioButton2.TabIndex = 35;
            this.radioButton2.Text = "SQLServer";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new Point(12, 12);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(92, 29);
            this.radioButton1.TabIndex = 33;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Mysql";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new Point(214, 207);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 40;
            this.button1.Text = "Aceptar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // frmConexion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(210, 230, 245);
            this.ClientSize = new Size(301, 233);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbDSN);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBD);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "frmConexion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Conexion";
            this.Load += new EventHandler(this.frmConexion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
