namespace Folha.forms
{
    partial class frmConfScan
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
            this.edtPathScanTo = new System.Windows.Forms.TextBox();
            this.btnLocScanTo = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDirPDF = new System.Windows.Forms.TextBox();
            this.btnLocDir = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(316, 4);
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(396, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtPathScanTo);
            this.panel1.Controls.Add(this.btnLocScanTo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDirPDF);
            this.panel1.Controls.Add(this.btnLocDir);
            this.panel1.Size = new System.Drawing.Size(480, 110);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 118);
            this.panel2.Size = new System.Drawing.Size(480, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Programa de digitalização (ScanTo):";
            this.label1.Name = "label1";
            // 
            // edtPathScanTo
            // 
            this.edtPathScanTo.Location = new System.Drawing.Point(12, 26);
            this.edtPathScanTo.Size = new System.Drawing.Size(420, 23);
            this.edtPathScanTo.TabIndex = 2;
            this.edtPathScanTo.Name = "edtPathScanTo";
            // 
            // btnLocScanTo
            // 
            this.btnLocScanTo.Location = new System.Drawing.Point(436, 25);
            this.btnLocScanTo.Size = new System.Drawing.Size(34, 25);
            this.btnLocScanTo.TabIndex = 3;
            this.btnLocScanTo.Text = "...";
            this.btnLocScanTo.UseVisualStyleBackColor = true;
            this.btnLocScanTo.Click += new System.EventHandler(this.btnLocScanTo_Click);
            this.btnLocScanTo.Name = "btnLocScanTo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 58);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Pasta dos PDFs digitalizados:";
            this.label2.Name = "label2";
            // 
            // edtDirPDF
            // 
            this.edtDirPDF.Location = new System.Drawing.Point(12, 76);
            this.edtDirPDF.Size = new System.Drawing.Size(420, 23);
            this.edtDirPDF.TabIndex = 5;
            this.edtDirPDF.Name = "edtDirPDF";
            // 
            // btnLocDir
            // 
            this.btnLocDir.Location = new System.Drawing.Point(436, 75);
            this.btnLocDir.Size = new System.Drawing.Size(34, 25);
            this.btnLocDir.TabIndex = 6;
            this.btnLocDir.Text = "...";
            this.btnLocDir.UseVisualStyleBackColor = true;
            this.btnLocDir.Click += new System.EventHandler(this.btnLocDir_Click);
            this.btnLocDir.Name = "btnLocDir";
            // 
            // frmConfScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 156);
            this.Name = "frmConfScan";
            this.Text = "Configuração do scanner";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtPathScanTo;
        private System.Windows.Forms.Button btnLocScanTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtDirPDF;
        private System.Windows.Forms.Button btnLocDir;
    }
}
