namespace ActualizacionPaquetesModificables
{
    partial class FrmActualizaPaquetesModificables
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmActualizaPaquetesModificables));
            this.dgvPaquetes = new System.Windows.Forms.DataGridView();
            this.bttnLeerPaquetes = new System.Windows.Forms.Button();
            this.bttnSalir = new System.Windows.Forms.Button();
            this.bttnActualizarPaquetes = new System.Windows.Forms.Button();
            this.lblTotalPaquetes = new System.Windows.Forms.Label();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Actualizado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaquetes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPaquetes
            // 
            this.dgvPaquetes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaquetes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Codigo,
            this.Descripcion,
            this.Actualizado});
            this.dgvPaquetes.Location = new System.Drawing.Point(12, 12);
            this.dgvPaquetes.Name = "dgvPaquetes";
            this.dgvPaquetes.RowHeadersVisible = false;
            this.dgvPaquetes.Size = new System.Drawing.Size(460, 459);
            this.dgvPaquetes.TabIndex = 1;
            // 
            // bttnLeerPaquetes
            // 
            this.bttnLeerPaquetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnLeerPaquetes.Location = new System.Drawing.Point(12, 502);
            this.bttnLeerPaquetes.Name = "bttnLeerPaquetes";
            this.bttnLeerPaquetes.Size = new System.Drawing.Size(145, 48);
            this.bttnLeerPaquetes.TabIndex = 2;
            this.bttnLeerPaquetes.Text = "Obtener Lista de Paquetes Modificables";
            this.bttnLeerPaquetes.UseVisualStyleBackColor = true;
            this.bttnLeerPaquetes.Click += new System.EventHandler(this.bttnLeerPaquetes_Click);
            // 
            // bttnSalir
            // 
            this.bttnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnSalir.Location = new System.Drawing.Point(343, 502);
            this.bttnSalir.Name = "bttnSalir";
            this.bttnSalir.Size = new System.Drawing.Size(129, 48);
            this.bttnSalir.TabIndex = 4;
            this.bttnSalir.Text = "Salir";
            this.bttnSalir.UseVisualStyleBackColor = true;
            this.bttnSalir.Click += new System.EventHandler(this.bttnSalir_Click);
            // 
            // bttnActualizarPaquetes
            // 
            this.bttnActualizarPaquetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnActualizarPaquetes.Location = new System.Drawing.Point(177, 502);
            this.bttnActualizarPaquetes.Name = "bttnActualizarPaquetes";
            this.bttnActualizarPaquetes.Size = new System.Drawing.Size(145, 48);
            this.bttnActualizarPaquetes.TabIndex = 3;
            this.bttnActualizarPaquetes.Text = "Actualizar Lista de Paquetes Modificables";
            this.bttnActualizarPaquetes.UseVisualStyleBackColor = true;
            this.bttnActualizarPaquetes.Click += new System.EventHandler(this.bttnActualizarPaquetes_Click);
            // 
            // lblTotalPaquetes
            // 
            this.lblTotalPaquetes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPaquetes.AutoSize = true;
            this.lblTotalPaquetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPaquetes.Location = new System.Drawing.Point(12, 474);
            this.lblTotalPaquetes.Name = "lblTotalPaquetes";
            this.lblTotalPaquetes.Size = new System.Drawing.Size(130, 13);
            this.lblTotalPaquetes.TabIndex = 4;
            this.lblTotalPaquetes.Text = "Total de Paquetes : 0";
            this.lblTotalPaquetes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Codigo
            // 
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            // 
            // Descripcion
            // 
            this.Descripcion.HeaderText = "Descripción";
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.Width = 250;
            // 
            // Actualizado
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Actualizado.DefaultCellStyle = dataGridViewCellStyle1;
            this.Actualizado.HeaderText = "Actualizado";
            this.Actualizado.Name = "Actualizado";
            this.Actualizado.Width = 80;
            // 
            // FrmActualizaPaquetesModificables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 562);
            this.Controls.Add(this.lblTotalPaquetes);
            this.Controls.Add(this.bttnActualizarPaquetes);
            this.Controls.Add(this.bttnSalir);
            this.Controls.Add(this.bttnLeerPaquetes);
            this.Controls.Add(this.dgvPaquetes);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmActualizaPaquetesModificables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualización de Paquetes Modificables";
            this.Load += new System.EventHandler(this.FrmActualizaPaquetesModificables_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaquetes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPaquetes;
        private System.Windows.Forms.Button bttnLeerPaquetes;
        private System.Windows.Forms.Button bttnSalir;
        private System.Windows.Forms.Button bttnActualizarPaquetes;
        private System.Windows.Forms.Label lblTotalPaquetes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Actualizado;
    }
}
