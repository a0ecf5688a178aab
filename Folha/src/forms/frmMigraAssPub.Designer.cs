namespace Folha.forms
{
    partial class frmMigraAssPub
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chBxBaseVazia;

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
            this.chBxBaseVazia = new System.Windows.Forms.CheckBox();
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
            this.panel1.Controls.Add(this.chBxBaseVazia);
            this.panel1.Controls.Add(this.label1);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(494, 76);
            this.label1.TabIndex = 0;
            this.label1.Text = "Informe, ao importar, o arquivo MANAD gerado pelo Assessor Público. As rubricas serão " +
                "listadas para a associação com os eventos da folha; em seguida serão importados os " +
                "cadastros (lotações, cargos, servidores e vínculos) e o financeiro.";
            // 
            // chBxBaseVazia
            // 
            this.chBxBaseVazia.AutoSize = true;
            this.chBxBaseVazia.Location = new System.Drawing.Point(15, 98);
            this.chBxBaseVazia.Name = "chBxBaseVazia";
            this.chBxBaseVazia.Size = new System.Drawing.Size(380, 20);
            this.chBxBaseVazia.TabIndex = 1;
            this.chBxBaseVazia.Text = "Base nova (os cadastros importados ficam ativos)";
            this.chBxBaseVazia.UseVisualStyleBackColor = true;
            // 
            // frmMigraAssPub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 181);
            this.Name = "frmMigraAssPub";
            this.Text = "Importar folha do Assessor Público";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
