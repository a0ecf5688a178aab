namespace Folha.forms
{
    partial class frmUnidOrcam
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
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodUO;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtUnidGest;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnUnidGest;
        public System.Windows.Forms.TextBox edtDescUnidGest;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtUnidContr;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnUnidContr;
        public System.Windows.Forms.TextBox edtDescUnidContr;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtFuncao;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSubFuncao;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtPrograma;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtProjAtiv;
        private System.Windows.Forms.Label label10;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCatSiop;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnCatSiop;
        public System.Windows.Forms.TextBox edtDescCatSiop;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAtivo;
        private System.Windows.Forms.Label label11;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSigla;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxFundeb;
        private System.Windows.Forms.Label label12;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtLotacao;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnLotacao;
        public System.Windows.Forms.TextBox edtDescLotacao;
        private System.Windows.Forms.Label label13;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtUOVinc;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnUOVinc;
        public System.Windows.Forms.TextBox edtDescUOVinc;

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
            this.edtCodUO = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtUnidGest = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnUnidGest = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUnidGest = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.edtUnidContr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnUnidContr = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUnidContr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtFuncao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtSubFuncao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtPrograma = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtProjAtiv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtCatSiop = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnCatSiop = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescCatSiop = new System.Windows.Forms.TextBox();
            this.chBxAtivo = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.edtSigla = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxFundeb = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.edtLotacao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnLotacao = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescLotacao = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.edtUOVinc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnUOVinc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUOVinc = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 496);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 460);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtDescUOVinc);
            this.panel1.Controls.Add(this.btnUOVinc);
            this.panel1.Controls.Add(this.edtUOVinc);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.edtDescLotacao);
            this.panel1.Controls.Add(this.btnLotacao);
            this.panel1.Controls.Add(this.edtLotacao);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.chBxFundeb);
            this.panel1.Controls.Add(this.edtSigla);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.chBxAtivo);
            this.panel1.Controls.Add(this.edtDescCatSiop);
            this.panel1.Controls.Add(this.btnCatSiop);
            this.panel1.Controls.Add(this.edtCatSiop);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtProjAtiv);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtPrograma);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtSubFuncao);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtFuncao);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtDescUnidContr);
            this.panel1.Controls.Add(this.btnUnidContr);
            this.panel1.Controls.Add(this.edtUnidContr);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtDescUnidGest);
            this.panel1.Controls.Add(this.btnUnidGest);
            this.panel1.Controls.Add(this.edtUnidGest);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtCodUO);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(594, 450);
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
            this.label3.Text = "Código da UO:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtCodUO
            // 
            this.edtCodUO.Location = new System.Drawing.Point(180, 79);
            this.edtCodUO.Name = "edtCodUO";
            this.edtCodUO.Size = new System.Drawing.Size(120, 23);
            this.edtCodUO.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Unid. Gestora:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            // 
            // edtUnidGest
            // 
            this.edtUnidGest.Location = new System.Drawing.Point(180, 111);
            this.edtUnidGest.Name = "edtUnidGest";
            this.edtUnidGest.Size = new System.Drawing.Size(70, 23);
            this.edtUnidGest.TabIndex = 7;
            // 
            // btnUnidGest
            // 
            this.btnUnidGest.Text = "...";
            this.btnUnidGest.TabStop = false;
            this.btnUnidGest.UseVisualStyleBackColor = true;
            this.btnUnidGest.Location = new System.Drawing.Point(252, 110);
            this.btnUnidGest.Name = "btnUnidGest";
            this.btnUnidGest.Size = new System.Drawing.Size(28, 25);
            this.btnUnidGest.TabIndex = 8;
            // 
            // edtDescUnidGest
            // 
            this.edtDescUnidGest.ReadOnly = true;
            this.edtDescUnidGest.TabStop = false;
            this.edtDescUnidGest.Location = new System.Drawing.Point(282, 111);
            this.edtDescUnidGest.Name = "edtDescUnidGest";
            this.edtDescUnidGest.Size = new System.Drawing.Size(240, 23);
            this.edtDescUnidGest.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Text = "Unid. de Controle:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 10;
            // 
            // edtUnidContr
            // 
            this.edtUnidContr.Location = new System.Drawing.Point(180, 143);
            this.edtUnidContr.Name = "edtUnidContr";
            this.edtUnidContr.Size = new System.Drawing.Size(70, 23);
            this.edtUnidContr.TabIndex = 11;
            // 
            // btnUnidContr
            // 
            this.btnUnidContr.Text = "...";
            this.btnUnidContr.TabStop = false;
            this.btnUnidContr.UseVisualStyleBackColor = true;
            this.btnUnidContr.Location = new System.Drawing.Point(252, 142);
            this.btnUnidContr.Name = "btnUnidContr";
            this.btnUnidContr.Size = new System.Drawing.Size(28, 25);
            this.btnUnidContr.TabIndex = 12;
            // 
            // edtDescUnidContr
            // 
            this.edtDescUnidContr.ReadOnly = true;
            this.edtDescUnidContr.TabStop = false;
            this.edtDescUnidContr.Location = new System.Drawing.Point(282, 143);
            this.edtDescUnidContr.Name = "edtDescUnidContr";
            this.edtDescUnidContr.Size = new System.Drawing.Size(240, 23);
            this.edtDescUnidContr.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.Text = "Função:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 14;
            // 
            // edtFuncao
            // 
            this.edtFuncao.Location = new System.Drawing.Point(180, 175);
            this.edtFuncao.Name = "edtFuncao";
            this.edtFuncao.Size = new System.Drawing.Size(60, 23);
            this.edtFuncao.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.Text = "Subfunção:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(15, 209);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 16;
            // 
            // edtSubFuncao
            // 
            this.edtSubFuncao.Location = new System.Drawing.Point(180, 207);
            this.edtSubFuncao.Name = "edtSubFuncao";
            this.edtSubFuncao.Size = new System.Drawing.Size(60, 23);
            this.edtSubFuncao.TabIndex = 17;
            // 
            // label8
            // 
            this.label8.Text = "Programa:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(15, 241);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 20);
            this.label8.TabIndex = 18;
            // 
            // edtPrograma
            // 
            this.edtPrograma.Location = new System.Drawing.Point(180, 239);
            this.edtPrograma.Name = "edtPrograma";
            this.edtPrograma.Size = new System.Drawing.Size(60, 23);
            this.edtPrograma.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.Text = "Projeto/Atividade:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(15, 273);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 20);
            this.label9.TabIndex = 20;
            // 
            // edtProjAtiv
            // 
            this.edtProjAtiv.Location = new System.Drawing.Point(180, 271);
            this.edtProjAtiv.Name = "edtProjAtiv";
            this.edtProjAtiv.Size = new System.Drawing.Size(80, 23);
            this.edtProjAtiv.TabIndex = 21;
            // 
            // label10
            // 
            this.label10.Text = "Categoria SIOPE:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(15, 305);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 20);
            this.label10.TabIndex = 22;
            // 
            // edtCatSiop
            // 
            this.edtCatSiop.Location = new System.Drawing.Point(180, 303);
            this.edtCatSiop.Name = "edtCatSiop";
            this.edtCatSiop.Size = new System.Drawing.Size(70, 23);
            this.edtCatSiop.TabIndex = 23;
            // 
            // btnCatSiop
            // 
            this.btnCatSiop.Text = "...";
            this.btnCatSiop.TabStop = false;
            this.btnCatSiop.UseVisualStyleBackColor = true;
            this.btnCatSiop.Location = new System.Drawing.Point(252, 302);
            this.btnCatSiop.Name = "btnCatSiop";
            this.btnCatSiop.Size = new System.Drawing.Size(28, 25);
            this.btnCatSiop.TabIndex = 24;
            // 
            // edtDescCatSiop
            // 
            this.edtDescCatSiop.ReadOnly = true;
            this.edtDescCatSiop.TabStop = false;
            this.edtDescCatSiop.Location = new System.Drawing.Point(282, 303);
            this.edtDescCatSiop.Name = "edtDescCatSiop";
            this.edtDescCatSiop.Size = new System.Drawing.Size(240, 23);
            this.edtDescCatSiop.TabIndex = 25;
            // 
            // chBxAtivo
            // 
            this.chBxAtivo.Text = "Encontra-se ativa";
            this.chBxAtivo.UseVisualStyleBackColor = true;
            this.chBxAtivo.VlrChecked = "1";
            this.chBxAtivo.VlrUnChecked = "2";
            this.chBxAtivo.Location = new System.Drawing.Point(180, 335);
            this.chBxAtivo.Name = "chBxAtivo";
            this.chBxAtivo.Size = new System.Drawing.Size(200, 22);
            this.chBxAtivo.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.Text = "Sigla:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(310, 81);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 20);
            this.label11.TabIndex = 27;
            // 
            // edtSigla
            // 
            this.edtSigla.Location = new System.Drawing.Point(395, 79);
            this.edtSigla.Name = "edtSigla";
            this.edtSigla.Size = new System.Drawing.Size(125, 23);
            this.edtSigla.TabIndex = 28;
            // 
            // chBxFundeb
            // 
            this.chBxFundeb.Text = "Fundeb";
            this.chBxFundeb.UseVisualStyleBackColor = true;
            this.chBxFundeb.VlrChecked = "1";
            this.chBxFundeb.VlrUnChecked = "2";
            this.chBxFundeb.Location = new System.Drawing.Point(395, 335);
            this.chBxFundeb.Name = "chBxFundeb";
            this.chBxFundeb.Size = new System.Drawing.Size(125, 22);
            this.chBxFundeb.TabIndex = 29;
            // 
            // label12
            // 
            this.label12.Text = "Lotação:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(15, 369);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 20);
            this.label12.TabIndex = 30;
            // 
            // edtLotacao
            // 
            this.edtLotacao.Location = new System.Drawing.Point(180, 367);
            this.edtLotacao.Name = "edtLotacao";
            this.edtLotacao.Size = new System.Drawing.Size(70, 23);
            this.edtLotacao.TabIndex = 31;
            // 
            // btnLotacao
            // 
            this.btnLotacao.Text = "...";
            this.btnLotacao.TabStop = false;
            this.btnLotacao.UseVisualStyleBackColor = true;
            this.btnLotacao.Location = new System.Drawing.Point(252, 366);
            this.btnLotacao.Name = "btnLotacao";
            this.btnLotacao.Size = new System.Drawing.Size(28, 25);
            this.btnLotacao.TabIndex = 32;
            // 
            // edtDescLotacao
            // 
            this.edtDescLotacao.ReadOnly = true;
            this.edtDescLotacao.TabStop = false;
            this.edtDescLotacao.Location = new System.Drawing.Point(282, 367);
            this.edtDescLotacao.Name = "edtDescLotacao";
            this.edtDescLotacao.Size = new System.Drawing.Size(240, 23);
            this.edtDescLotacao.TabIndex = 33;
            // 
            // label13
            // 
            this.label13.Text = "UO vinculada:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Location = new System.Drawing.Point(15, 401);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 20);
            this.label13.TabIndex = 34;
            // 
            // edtUOVinc
            // 
            this.edtUOVinc.Location = new System.Drawing.Point(180, 399);
            this.edtUOVinc.Name = "edtUOVinc";
            this.edtUOVinc.Size = new System.Drawing.Size(70, 23);
            this.edtUOVinc.TabIndex = 35;
            // 
            // btnUOVinc
            // 
            this.btnUOVinc.Text = "...";
            this.btnUOVinc.TabStop = false;
            this.btnUOVinc.UseVisualStyleBackColor = true;
            this.btnUOVinc.Location = new System.Drawing.Point(252, 398);
            this.btnUOVinc.Name = "btnUOVinc";
            this.btnUOVinc.Size = new System.Drawing.Size(28, 25);
            this.btnUOVinc.TabIndex = 36;
            // 
            // edtDescUOVinc
            // 
            this.edtDescUOVinc.ReadOnly = true;
            this.edtDescUOVinc.TabStop = false;
            this.edtDescUOVinc.Location = new System.Drawing.Point(282, 399);
            this.edtDescUOVinc.Name = "edtDescUOVinc";
            this.edtDescUOVinc.Size = new System.Drawing.Size(240, 23);
            this.edtDescUOVinc.TabIndex = 37;
            // 
            // frmUnidOrcam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmUnidOrcam";
            this.Text = "Cadastro de Unidades Orçamentárias";
            this.Shown += new System.EventHandler(this.frmUnidOrcam_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
