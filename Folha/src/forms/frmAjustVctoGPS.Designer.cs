namespace Folha.forms
{
    partial class frmAjustVctoGPS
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
            this.label1 = new System.Windows.Forms.Label();
            this.edtVcto = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtPercCorr = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(170, 4);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(250, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtVcto);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtPercCorr);
            this.panel1.Size = new System.Drawing.Size(330, 80);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 88);
            this.panel2.Size = new System.Drawing.Size(330, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Novo vencimento:";
            this.label1.Name = "label1";
            // 
            // edtVcto
            // 
            this.edtVcto.Location = new System.Drawing.Point(200, 10);
            this.edtVcto.Mask = "00/00/0000";
            this.edtVcto.Size = new System.Drawing.Size(100, 23);
            this.edtVcto.TabIndex = 2;
            this.edtVcto.Name = "edtVcto";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Percentual de correção (%):";
            this.label2.Name = "label2";
            // 
            // edtPercCorr
            // 
            this.edtPercCorr.Location = new System.Drawing.Point(200, 42);
            this.edtPercCorr.Size = new System.Drawing.Size(100, 23);
            this.edtPercCorr.TabIndex = 4;
            this.edtPercCorr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtPercCorr.Name = "edtPercCorr";
            // 
            // frmAjustVctoGPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 124);
            this.Name = "frmAjustVctoGPS";
            this.Text = "Ajuste do vencimento da GPS";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.MaskedTextBox edtVcto;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox edtPercCorr;
    }
}
