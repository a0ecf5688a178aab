namespace Folha.forms
{
    partial class frmTcm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.RadioButton rbArq_Pessoal;
        private System.Windows.Forms.RadioButton rbArq_Res02;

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
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.rbArq_Pessoal = new System.Windows.Forms.RadioButton();
            this.rbArq_Res02 = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(440, 150);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Gerar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 114);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbArq_Res02);
            this.panel1.Controls.Add(this.rbArq_Pessoal);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(432, 104);
            // 
            // label1
            // 
            this.label1.Text = "Competência:";
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 0;
            // 
            // edtCompet
            // 
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Location = new System.Drawing.Point(114, 12);
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new System.Drawing.Size(70, 23);
            this.edtCompet.TabIndex = 1;
            // 
            // rbArq_Pessoal
            // 
            this.rbArq_Pessoal.Text = "Arquivo de pessoal da competência (TCM/TCU)";
            this.rbArq_Pessoal.Checked = true;
            this.rbArq_Pessoal.TabStop = true;
            this.rbArq_Pessoal.UseVisualStyleBackColor = true;
            this.rbArq_Pessoal.Location = new System.Drawing.Point(10, 46);
            this.rbArq_Pessoal.Name = "rbArq_Pessoal";
            this.rbArq_Pessoal.Size = new System.Drawing.Size(400, 22);
            this.rbArq_Pessoal.TabIndex = 2;
            // 
            // rbArq_Res02
            // 
            this.rbArq_Res02.Text = "Eventos por servidor (Resolução 02/2015)";
            this.rbArq_Res02.UseVisualStyleBackColor = true;
            this.rbArq_Res02.Location = new System.Drawing.Point(10, 72);
            this.rbArq_Res02.Name = "rbArq_Res02";
            this.rbArq_Res02.Size = new System.Drawing.Size(400, 22);
            this.rbArq_Res02.TabIndex = 3;
            // 
            // frmTcm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmTcm";
            this.Text = "Arquivos do TCM";
            this.Shown += new System.EventHandler(this.frmTcm_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
