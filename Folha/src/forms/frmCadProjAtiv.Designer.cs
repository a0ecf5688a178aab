namespace Folha.forms
{
    partial class frmCadProjAtiv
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
            this.lbl_edtCodigo = new System.Windows.Forms.Label();
            this.edtCodigo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtDescricao = new System.Windows.Forms.Label();
            this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_edtCodigo);
            this.panel1.Controls.Add(this.edtCodigo);
            this.panel1.Controls.Add(this.lbl_edtDescricao);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Size = new System.Drawing.Size(560, 112);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 120);
            this.panel2.Size = new System.Drawing.Size(560, 32);
            // 
            // lbl_edtCodigo
            // 
            this.lbl_edtCodigo.AutoSize = true;
            this.lbl_edtCodigo.Location = new System.Drawing.Point(10, 8);
            this.lbl_edtCodigo.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCodigo.TabIndex = 1;
            this.lbl_edtCodigo.Text = "Código do projeto/atividade:";
            this.lbl_edtCodigo.Name = "lbl_edtCodigo";
            // 
            // edtCodigo
            // 
            this.edtCodigo.DataField = null;
            this.edtCodigo.Location = new System.Drawing.Point(12, 26);
            this.edtCodigo.ObjSource = null;
            this.edtCodigo.Size = new System.Drawing.Size(120, 23);
            this.edtCodigo.TabIndex = 2;
            this.edtCodigo.Name = "edtCodigo";
            // 
            // lbl_edtDescricao
            // 
            this.lbl_edtDescricao.AutoSize = true;
            this.lbl_edtDescricao.Location = new System.Drawing.Point(10, 56);
            this.lbl_edtDescricao.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtDescricao.TabIndex = 3;
            this.lbl_edtDescricao.Text = "Descrição:";
            this.lbl_edtDescricao.Name = "lbl_edtDescricao";
            // 
            // edtDescricao
            // 
            this.edtDescricao.DataField = null;
            this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescricao.Location = new System.Drawing.Point(12, 74);
            this.edtDescricao.ObjSource = null;
            this.edtDescricao.Size = new System.Drawing.Size(520, 23);
            this.edtDescricao.TabIndex = 4;
            this.edtDescricao.Name = "edtDescricao";
            // 
            // frmCadProjAtiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 156);
            this.Name = "frmCadProjAtiv";
            this.Text = "Cadastro de Projetos/Atividades";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_edtCodigo;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodigo;
        private System.Windows.Forms.Label lbl_edtDescricao;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
    }
}
