namespace PS_Hotel
{
    partial class frmBusqueda
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dGridV = new System.Windows.Forms.DataGridView();
            this.txtFilto = new System.Windows.Forms.TextBox();
            this.Busqueda = new System.Windows.Forms.Label();
            this.btnSalir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dGridV)).BeginInit();
            this.SuspendLayout();
            // 
            // dGridV
            // 
            this.dGridV.AllowUserToAddRows = false;
            this.dGridV.AllowUserToDeleteRows = false;
            this.dGridV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridV.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dGridV.Location = new System.Drawing.Point(0, 60);
            this.dGridV.Name = "dGridV";
            this.dGridV.ReadOnly = true;
            this.dGridV.RowHeadersVisible = false;
            this.dGridV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGridV.Size = new System.Drawing.Size(500, 300);
            this.dGridV.TabIndex = 0;
            this.dGridV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridV_CellDoubleClick);
            this.dGridV.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGridV_ColumnHeaderMouseClick);
            // 
            // txtFilto
            // 
            this.txtFilto.Location = new System.Drawing.Point(100, 18);
            this.txtFilto.Name = "txtFilto";
            this.txtFilto.Size = new System.Drawing.Size(260, 24);
            this.txtFilto.TabIndex = 1;
            this.txtFilto.TextChanged += new System.EventHandler(this.txtFilto_TextChanged);
            // 
            // Busqueda
            // 
            this.Busqueda.AutoSize = true;
            this.Busqueda.Location = new System.Drawing.Point(12, 21);
            this.Busqueda.Name = "Busqueda";
            this.Busqueda.Text = "Búsqueda";
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(388, 12);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(100, 36);
            this.btnSalir.TabIndex = 2;
            this.btnSalir.Text = "Salir";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // frmBusqueda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.Busqueda);
            this.Controls.Add(this.txtFilto);
            this.Controls.Add(this.dGridV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmBusqueda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SELECCIONAR HABITACIÓN";
            this.Load += new System.EventHandler(this.frmBusqueda_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGridV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dGridV;
        private System.Windows.Forms.TextBox txtFilto;
        private System.Windows.Forms.Label Busqueda;
        private System.Windows.Forms.Button btnSalir;
    }
}
