namespace Folha.forms
{
    partial class frmMigrPortTXT
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtArquivo;
        private System.Windows.Forms.Button btnProcurar;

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
            this.label2 = new System.Windows.Forms.Label();
            this.edtArquivo = new System.Windows.Forms.TextBox();
            this.btnProcurar = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Importar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnProcurar);
            this.panel1.Controls.Add(this.edtArquivo);
            this.panel1.Controls.Add(this.label1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Arquivo texto das portarias:";
            // 
            // edtArquivo
            // 
            this.edtArquivo.Location = new System.Drawing.Point(15, 32);
            this.edtArquivo.Name = "edtArquivo";
            this.edtArquivo.Size = new System.Drawing.Size(450, 23);
            this.edtArquivo.TabIndex = 1;
            // 
            // btnProcurar
            // 
            this.btnProcurar.Location = new System.Drawing.Point(471, 31);
            this.btnProcurar.Name = "btnProcurar";
            this.btnProcurar.Size = new System.Drawing.Size(35, 25);
            this.btnProcurar.TabIndex = 2;
            this.btnProcurar.Text = "...";
            this.btnProcurar.UseVisualStyleBackColor = true;
            this.btnProcurar.Click += new System.EventHandler(this.btnProcurar_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(494, 100);
            this.label2.TabIndex = 3;
            this.label2.Text = "Colunas separadas por \";\"; a primeira linha traz os nomes dos campos: CODIG_PORTA, " +
                "EXERC_PORTA, DATAS_PORTA, VALOR_PORTA, QUANT_PORTA, DESTI_PORTA, HIST1_PORTA, HIST2_PORTA, " +
                "INICI_PORTA, FINAL_PORTA, CODIG_VINCU (ou CPF_SERVI), EMPEN_PORTA, TOTAL_DIARIA... " +
                "Sem número, a portaria recebe o próximo do seu exercício.";
            // 
            // frmMigrPortTXT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 231);
            this.Name = "frmMigrPortTXT";
            this.Text = "Importar portarias de arquivo texto";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
