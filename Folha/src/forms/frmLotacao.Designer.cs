namespace Folha.forms
{
    partial class frmLotacao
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
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSigla;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtNomeSecret;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtPortaria;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtNomeCargo;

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
            this.edtSigla = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtNomeSecret = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtPortaria = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtNomeCargo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(580, 272);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 236);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtNomeCargo);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtPortaria);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtNomeSecret);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtSigla);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(574, 226);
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
            this.edtDescricao.Size = new System.Drawing.Size(340, 23);
            this.edtDescricao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Sigla:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtSigla
            // 
            this.edtSigla.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtSigla.Location = new System.Drawing.Point(180, 79);
            this.edtSigla.Name = "edtSigla";
            this.edtSigla.Size = new System.Drawing.Size(100, 23);
            this.edtSigla.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Nome do secretário:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            // 
            // edtNomeSecret
            // 
            this.edtNomeSecret.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNomeSecret.Location = new System.Drawing.Point(180, 111);
            this.edtNomeSecret.Name = "edtNomeSecret";
            this.edtNomeSecret.Size = new System.Drawing.Size(340, 23);
            this.edtNomeSecret.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Text = "Portaria:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 8;
            // 
            // edtPortaria
            // 
            this.edtPortaria.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtPortaria.Location = new System.Drawing.Point(180, 143);
            this.edtPortaria.Name = "edtPortaria";
            this.edtPortaria.Size = new System.Drawing.Size(340, 23);
            this.edtPortaria.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Text = "Cargo do secretário:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 10;
            // 
            // edtNomeCargo
            // 
            this.edtNomeCargo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNomeCargo.Location = new System.Drawing.Point(180, 175);
            this.edtNomeCargo.Name = "edtNomeCargo";
            this.edtNomeCargo.Size = new System.Drawing.Size(340, 23);
            this.edtNomeCargo.TabIndex = 11;
            // 
            // frmLotacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmLotacao";
            this.Text = "Cadastro de Lotações/Secretarias";
            this.Shown += new System.EventHandler(this.frmLotacao_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
