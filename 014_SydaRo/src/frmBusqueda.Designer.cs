namespace SydaRo
{
    partial class frmBusqueda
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
            this.components = new System.ComponentModel.Container();
            this.dGridV = new System.Windows.Forms.DataGridView();
            this.lblNombre = new System.Windows.Forms.Label();
            this.txtFilto = new System.Windows.Forms.TextBox();
            this.Busqueda = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.c1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dGridV)).BeginInit();
            this.SuspendLayout();
            // 
            // dGridV
            // 
            this.dGridV.AllowUserToAddRows = false;
            this.dGridV.AllowUserToDeleteRows = false;
            this.dGridV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c1,
            this.c2});
            this.dGridV.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dGridV.Location = new System.Drawing.Point(0, 151);
            this.dGridV.Margin = new System.Windows.Forms.Padding(6);
            this.dGridV.Name = "dGridV";
            this.dGridV.ReadOnly = true;
            this.dGridV.RowHeadersVisible = false;
            this.dGridV.Size = new System.Drawing.Size(657, 351);
            this.dGridV.TabIndex = 0;
            this.dGridV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridV_CellDoubleClick);
            this.dGridV.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGridV_ColumnHeaderMouseClick);
            // 
            // lblNombre
            // 
            this.lblNombre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNombre.Location = new System.Drawing.Point(0, 0);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(657, 63);
            this.lblNombre.TabIndex = 1;
            this.lblNombre.Text = "label1";
            // 
            // txtFilto
            // 
            this.txtFilto.Location = new System.Drawing.Point(122, 113);
            this.txtFilto.Name = "txtFilto";
            this.txtFilto.Size = new System.Drawing.Size(332, 29);
            this.txtFilto.TabIndex = 2;
            this.txtFilto.TextChanged += new System.EventHandler(this.txtFilto_TextChanged);
            // 
            // Busqueda
            // 
            this.Busqueda.AutoSize = true;
            this.Busqueda.Location = new System.Drawing.Point(12, 116);
            this.Busqueda.Name = "Busqueda";
            this.Busqueda.Size = new System.Drawing.Size(104, 24);
            this.Busqueda.TabIndex = 3;
            this.Busqueda.Text = "Búsqueda";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.button1.BackgroundImage = global::SydaRo.Properties.Resources.Salir64;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.Location = new System.Drawing.Point(533, 66);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 76);
            this.button1.TabIndex = 4;
            this.toolTip1.SetToolTip(this.button1, "SALIR");
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // c1
            // 
            this.c1.DataPropertyName = "COD1_ART";
            this.c1.HeaderText = "Código";
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            this.c1.Width = 200;
            // 
            // c2
            // 
            this.c2.DataPropertyName = "DES1_ART";
            this.c2.HeaderText = "Descripción";
            this.c2.Name = "c2";
            this.c2.ReadOnly = true;
            this.c2.Width = 450;
            // 
            // frmBusqueda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(657, 502);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Busqueda);
            this.Controls.Add(this.txtFilto);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.dGridV);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "frmBusqueda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SELECCIONAR ARTÍCULO";
            this.Load += new System.EventHandler(this.frmBusqueda_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGridV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dGridV;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox txtFilto;
        private System.Windows.Forms.Label Busqueda;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1;
        private System.Windows.Forms.DataGridViewTextBoxColumn c2;
    }
}
