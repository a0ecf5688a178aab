namespace Folha.forms
{
    partial class frmRais
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtAno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtArquivo;
        private System.Windows.Forms.Button btnLocArq;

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
            this.edtAno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtArquivo = new System.Windows.Forms.TextBox();
            this.btnLocArq = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(530, 130);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Gerar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 94);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLocArq);
            this.panel1.Controls.Add(this.edtArquivo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtAno);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(522, 84);
            // 
            // label1
            // 
            this.label1.Text = "Ano-base:";
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 0;
            // 
            // edtAno
            // 
            this.edtAno.Location = new System.Drawing.Point(94, 12);
            this.edtAno.Name = "edtAno";
            this.edtAno.Size = new System.Drawing.Size(60, 23);
            this.edtAno.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Arquivo:";
            this.label2.Location = new System.Drawing.Point(10, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.TabIndex = 2;
            // 
            // edtArquivo
            // 
            this.edtArquivo.Location = new System.Drawing.Point(94, 46);
            this.edtArquivo.Name = "edtArquivo";
            this.edtArquivo.Size = new System.Drawing.Size(380, 23);
            this.edtArquivo.TabIndex = 3;
            // 
            // btnLocArq
            // 
            this.btnLocArq.Text = "...";
            this.btnLocArq.UseVisualStyleBackColor = true;
            this.btnLocArq.Location = new System.Drawing.Point(478, 44);
            this.btnLocArq.Name = "btnLocArq";
            this.btnLocArq.Size = new System.Drawing.Size(30, 26);
            this.btnLocArq.TabIndex = 4;
            this.btnLocArq.Click += new System.EventHandler(this.btnLocArq_Click);
            // 
            // frmRais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmRais";
            this.Text = "RAIS";
            this.Shown += new System.EventHandler(this.frmRais_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
