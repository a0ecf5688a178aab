namespace Folha.forms
{
    partial class frmCopiaBD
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
            this.btnConectar = new System.Windows.Forms.Button();
            this.lblOrigem = new System.Windows.Forms.Label();
            this.listTabelas = new System.Windows.Forms.CheckedListBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(352, 4);
            this.btnOk.Text = "&Copiar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(432, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConectar);
            this.panel1.Controls.Add(this.lblOrigem);
            this.panel1.Controls.Add(this.listTabelas);
            this.panel1.Size = new System.Drawing.Size(516, 386);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 394);
            this.panel2.Size = new System.Drawing.Size(516, 34);
            // 
            // btnConectar
            // 
            this.btnConectar.Location = new System.Drawing.Point(8, 6);
            this.btnConectar.Size = new System.Drawing.Size(220, 25);
            this.btnConectar.TabIndex = 1;
            this.btnConectar.Text = "Conectar à base de &origem...";
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Click += new System.EventHandler(this.btnConectar_Click);
            this.btnConectar.Name = "btnConectar";
            // 
            // lblOrigem
            // 
            this.lblOrigem.AutoSize = true;
            this.lblOrigem.Location = new System.Drawing.Point(236, 11);
            this.lblOrigem.Size = new System.Drawing.Size(80, 16);
            this.lblOrigem.TabIndex = 2;
            this.lblOrigem.Text = "Origem: (não conectada)";
            this.lblOrigem.Name = "lblOrigem";
            // 
            // listTabelas
            // 
            this.listTabelas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listTabelas.CheckOnClick = true;
            this.listTabelas.FormattingEnabled = true;
            this.listTabelas.Location = new System.Drawing.Point(8, 38);
            this.listTabelas.Size = new System.Drawing.Size(500, 340);
            this.listTabelas.TabIndex = 3;
            this.listTabelas.Name = "listTabelas";
            // 
            // frmCopiaBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 432);
            this.Name = "frmCopiaBD";
            this.Text = "Copiar os dados de outra base";
            this.Shown += new System.EventHandler(this.frmCopiaBD_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCopiaBD_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnConectar;
        private System.Windows.Forms.Label lblOrigem;
        private System.Windows.Forms.CheckedListBox listTabelas;
    }
}
