namespace FenmeTor
{
    partial class frmProceso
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

        private void InitializeComponent()
        {
            this.lblProcesando = new System.Windows.Forms.Label();
            this.pbProceso = new System.Windows.Forms.ProgressBar();
            this.bgwProceso = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblProcesando
            // 
            this.lblProcesando.AutoSize = true;
            this.lblProcesando.Location = new System.Drawing.Point(12, 15);
            this.lblProcesando.Name = "lblProcesando";
            this.lblProcesando.Size = new System.Drawing.Size(148, 13);
            this.lblProcesando.TabIndex = 0;
            this.lblProcesando.Text = "Procesando transacción...";
            // 
            // pbProceso
            // 
            this.pbProceso.Location = new System.Drawing.Point(15, 40);
            this.pbProceso.Name = "pbProceso";
            this.pbProceso.Size = new System.Drawing.Size(260, 18);
            this.pbProceso.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbProceso.TabIndex = 1;
            // 
            // bgwProceso
            // 
            this.bgwProceso.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProceso_DoWork);
            this.bgwProceso.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwProceso_RunWorkerCompleted);
            // 
            // frmProceso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 72);
            this.ControlBox = false;
            this.Controls.Add(this.lblProcesando);
            this.Controls.Add(this.pbProceso);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmProceso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Procesando";
            this.Shown += new System.EventHandler(this.frmProceso_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblProcesando;
        private System.Windows.Forms.ProgressBar pbProceso;
        private System.ComponentModel.BackgroundWorker bgwProceso;
    }
}
