namespace Folha.forms
{
    partial class frmSecao
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSiope;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAtivo;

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
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSiope = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxAtivo = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(560, 208);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 172);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBxAtivo);
            this.panel1.Controls.Add(this.edtSiope);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(554, 162);
            // 
            // label1
            // 
            this.label1.Text = "Código:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 0;
            // 
            // lblCodigo
            // 
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCodigo.Location = new System.Drawing.Point(180, 15);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(100, 22);
            this.lblCodigo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Descrição:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(15, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 2;
            // 
            // edtDescricao
            // 
            this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescricao.Location = new System.Drawing.Point(180, 47);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.Size = new System.Drawing.Size(330, 23);
            this.edtDescricao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Código SIOPE:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtSiope
            // 
            this.edtSiope.Location = new System.Drawing.Point(180, 79);
            this.edtSiope.Name = "edtSiope";
            this.edtSiope.Size = new System.Drawing.Size(100, 23);
            this.edtSiope.TabIndex = 5;
            // 
            // chBxAtivo
            // 
            this.chBxAtivo.Text = "Encontra-se ativo";
            this.chBxAtivo.UseVisualStyleBackColor = true;
            this.chBxAtivo.VlrChecked = "1";
            this.chBxAtivo.VlrUnChecked = "2";
            this.chBxAtivo.Location = new System.Drawing.Point(180, 111);
            this.chBxAtivo.Name = "chBxAtivo";
            this.chBxAtivo.Size = new System.Drawing.Size(200, 22);
            this.chBxAtivo.TabIndex = 6;
            // 
            // frmSecao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmSecao";
            this.Text = "Cadastro de Setores/Departamentos";
            this.Shown += new System.EventHandler(this.frmSecao_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
