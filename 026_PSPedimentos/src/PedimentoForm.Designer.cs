namespace PS_Pedimentos
{
    partial class PedimentoForm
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

        #region "Diseñador"

        private void InitializeComponent()
        {
            this.dgvPedimentos = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblT = new System.Windows.Forms.Label();
            this.lblV = new System.Windows.Forms.Label();
            this.lblNV = new System.Windows.Forms.Label();
            this.c1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.c2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedimentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPedimentos
            // 
            this.dgvPedimentos.AllowUserToAddRows = false;
            this.dgvPedimentos.AllowUserToDeleteRows = false;
            this.dgvPedimentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPedimentos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.c1,
            this.c2});
            this.dgvPedimentos.Location = new System.Drawing.Point(8, 62);
            this.dgvPedimentos.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPedimentos.Name = "dgvPedimentos";
            this.dgvPedimentos.Size = new System.Drawing.Size(405, 338);
            this.dgvPedimentos.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(18, 15);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(171, 39);
            this.button1.TabIndex = 1;
            this.button1.Text = "Mostrar Pedimentos";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(282, 15);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(131, 39);
            this.button2.TabIndex = 2;
            this.button2.Text = "Volver a Validar";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(242, 444);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(171, 49);
            this.button3.TabIndex = 3;
            this.button3.Text = "Realizar Movimiento";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::PS_Pedimentos.Properties.Resources.Logo_220x90_con_pag_web;
            this.pictureBox1.Location = new System.Drawing.Point(12, 443);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(129, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            // 
            // lblT
            // 
            this.lblT.AutoSize = true;
            this.lblT.Location = new System.Drawing.Point(18, 408);
            this.lblT.Name = "lblT";
            this.lblT.Size = new System.Drawing.Size(60, 16);
            this.lblT.TabIndex = 38;
            this.lblT.Text = "Total: 0";
            // 
            // lblV
            // 
            this.lblV.AutoSize = true;
            this.lblV.Location = new System.Drawing.Point(143, 408);
            this.lblV.Name = "lblV";
            this.lblV.Size = new System.Drawing.Size(77, 16);
            this.lblV.TabIndex = 39;
            this.lblV.Text = "Validos: 0";
            // 
            // lblNV
            // 
            this.lblNV.AutoSize = true;
            this.lblNV.Location = new System.Drawing.Point(279, 408);
            this.lblNV.Name = "lblNV";
            this.lblNV.Size = new System.Drawing.Size(101, 16);
            this.lblNV.TabIndex = 40;
            this.lblNV.Text = "No Validos: 0";
            // 
            // c1
            // 
            this.c1.DataPropertyName = "FOL_DOC";
            this.c1.HeaderText = "Folio";
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            this.c1.Width = 200;
            // 
            // c2
            // 
            this.c2.DataPropertyName = "PED_IMP";
            this.c2.HeaderText = "Pedimento";
            this.c2.Name = "c2";
            this.c2.Width = 162;
            // 
            // PedimentoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 230, 245);
            this.ClientSize = new System.Drawing.Size(425, 496);
            this.Controls.Add(this.lblNV);
            this.Controls.Add(this.lblV);
            this.Controls.Add(this.lblT);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dgvPedimentos);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PedimentoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pedimentos";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedimentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPedimentos;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblT;
        private System.Windows.Forms.Label lblV;
        private System.Windows.Forms.Label lblNV;
        private System.Windows.Forms.DataGridViewTextBoxColumn c1;
        private System.Windows.Forms.DataGridViewTextBoxColumn c2;
    }
}
