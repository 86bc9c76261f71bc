namespace PS_FacturarServicios.BaseDatos
{
    partial class FrmBusqueda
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
            ((System.ComponentModel.ISupportInitialize)(this.dGridV)).BeginInit();
            this.SuspendLayout();
            // 
            // dGridV
            // 
            this.dGridV.AllowUserToAddRows = false;
            this.dGridV.AllowUserToDeleteRows = false;
            this.dGridV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGridV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridV.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dGridV.Location = new System.Drawing.Point(0, 60);
            this.dGridV.Name = "dGridV";
            this.dGridV.ReadOnly = true;
            this.dGridV.RowHeadersVisible = false;
            this.dGridV.Size = new System.Drawing.Size(657, 442);
            this.dGridV.TabIndex = 0;
            this.dGridV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridV_CellDoubleClick);
            this.dGridV.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGridV_ColumnHeaderMouseClick);
            // 
            // txtFilto
            // 
            this.txtFilto.Location = new System.Drawing.Point(122, 18);
            this.txtFilto.Name = "txtFilto";
            this.txtFilto.Size = new System.Drawing.Size(332, 29);
            this.txtFilto.TabIndex = 1;
            this.txtFilto.TextChanged += new System.EventHandler(this.txtFilto_TextChanged);
            // 
            // Busqueda
            // 
            this.Busqueda.AutoSize = true;
            this.Busqueda.Location = new System.Drawing.Point(12, 21);
            this.Busqueda.Name = "Busqueda";
            this.Busqueda.Size = new System.Drawing.Size(104, 24);
            this.Busqueda.TabIndex = 2;
            this.Busqueda.Text = "Búsqueda";
            // 
            // FrmBusqueda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(657, 502);
            this.Controls.Add(this.Busqueda);
            this.Controls.Add(this.txtFilto);
            this.Controls.Add(this.dGridV);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmBusqueda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SELECCIONAR ARTÍCULO";
            this.Load += new System.EventHandler(this.FrmBusqueda_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGridV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dGridV;
        private System.Windows.Forms.TextBox txtFilto;
        private System.Windows.Forms.Label Busqueda;
    }
}
