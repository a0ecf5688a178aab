namespace Folha.forms
{
    partial class frmServiVincul
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatricula;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtAdmissao;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSecretaria;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSecretaria;
        public System.Windows.Forms.TextBox edtDescSecretaria;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtPosse;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSetor;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSetor;
        public System.Windows.Forms.TextBox edtDescSetor;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDemissao;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSecao;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSecao;
        public System.Windows.Forms.TextBox edtDescSecao;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtPerAquis;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCargo;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnCargo;
        public System.Windows.Forms.TextBox edtDescCargo;
        private System.Windows.Forms.Label label10;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDtTrien;
        private System.Windows.Forms.Label label11;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtFuncao;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnFuncao;
        public System.Windows.Forms.TextBox edtDescFuncao;
        private System.Windows.Forms.Label label12;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtFimContr;
        private System.Windows.Forms.Label label13;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtNivel;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnNivel;
        public System.Windows.Forms.TextBox edtDescNivel;
        private System.Windows.Forms.Label label14;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtHoraMes;
        private System.Windows.Forms.Label label15;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtQtdProgres;
        private System.Windows.Forms.Label label16;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtQtdVale;
        private System.Windows.Forms.Label label17;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSalBasPadr;
        private System.Windows.Forms.Label label18;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescSalBas;
        public System.Windows.Forms.GroupBox gBSituacao;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gBSituacao_1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gBSituacao_2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gBSituacao_3;
        public System.Windows.Forms.GroupBox gbTpPrev;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbTpPrev_1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbTpPrev_2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxHorista;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxSalFamAut;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxTrienAut;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQuinqAut;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxPerAquisMan;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxEhVincPrinc;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxProfCD;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAposEspec;
        public System.Windows.Forms.Button btnCpoExtra;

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
            this.edtMatricula = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.edtAdmissao = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSecretaria = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnSecretaria = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescSecretaria = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtPosse = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtSetor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnSetor = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescSetor = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtDemissao = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.edtSecao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnSecao = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescSecao = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.edtPerAquis = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCargo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnCargo = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescCargo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.edtDtTrien = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.edtFuncao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnFuncao = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescFuncao = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.edtFimContr = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.edtNivel = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnNivel = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescNivel = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.edtHoraMes = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label15 = new System.Windows.Forms.Label();
            this.edtQtdProgres = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label16 = new System.Windows.Forms.Label();
            this.edtQtdVale = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label17 = new System.Windows.Forms.Label();
            this.edtSalBasPadr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label18 = new System.Windows.Forms.Label();
            this.edtDescSalBas = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.gBSituacao = new System.Windows.Forms.GroupBox();
            this.gBSituacao_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gBSituacao_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gBSituacao_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbTpPrev = new System.Windows.Forms.GroupBox();
            this.gbTpPrev_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbTpPrev_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.chBxHorista = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxSalFamAut = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxTrienAut = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQuinqAut = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxPerAquisMan = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxEhVincPrinc = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxProfCD = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAposEspec = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.btnCpoExtra = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gBSituacao.SuspendLayout();
            this.gbTpPrev.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(900, 576);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 540);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCpoExtra);
            this.panel1.Controls.Add(this.chBxAposEspec);
            this.panel1.Controls.Add(this.chBxProfCD);
            this.panel1.Controls.Add(this.chBxEhVincPrinc);
            this.panel1.Controls.Add(this.chBxPerAquisMan);
            this.panel1.Controls.Add(this.chBxQuinqAut);
            this.panel1.Controls.Add(this.chBxTrienAut);
            this.panel1.Controls.Add(this.chBxSalFamAut);
            this.panel1.Controls.Add(this.chBxHorista);
            this.panel1.Controls.Add(this.gbTpPrev);
            this.panel1.Controls.Add(this.gBSituacao);
            this.panel1.Controls.Add(this.edtDescSalBas);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.edtSalBasPadr);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.edtQtdVale);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.edtQtdProgres);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.edtHoraMes);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.edtDescNivel);
            this.panel1.Controls.Add(this.btnNivel);
            this.panel1.Controls.Add(this.edtNivel);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.edtFimContr);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.edtDescFuncao);
            this.panel1.Controls.Add(this.btnFuncao);
            this.panel1.Controls.Add(this.edtFuncao);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.edtDtTrien);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtDescCargo);
            this.panel1.Controls.Add(this.btnCargo);
            this.panel1.Controls.Add(this.edtCargo);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtPerAquis);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtDescSecao);
            this.panel1.Controls.Add(this.btnSecao);
            this.panel1.Controls.Add(this.edtSecao);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtDemissao);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtDescSetor);
            this.panel1.Controls.Add(this.btnSetor);
            this.panel1.Controls.Add(this.edtSetor);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtPosse);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtDescSecretaria);
            this.panel1.Controls.Add(this.btnSecretaria);
            this.panel1.Controls.Add(this.edtSecretaria);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtAdmissao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtMatricula);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(894, 530);
            // 
            // label1
            // 
            this.label1.Text = "Matrícula:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 0;
            // 
            // edtMatricula
            // 
            this.edtMatricula.Location = new System.Drawing.Point(180, 15);
            this.edtMatricula.Name = "edtMatricula";
            this.edtMatricula.Size = new System.Drawing.Size(120, 23);
            this.edtMatricula.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Admissão:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(520, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 2;
            // 
            // edtAdmissao
            // 
            this.edtAdmissao.Mask = "99/99/9999";
            this.edtAdmissao.RemMask = false;
            this.edtAdmissao.Location = new System.Drawing.Point(645, 15);
            this.edtAdmissao.Name = "edtAdmissao";
            this.edtAdmissao.Size = new System.Drawing.Size(100, 23);
            this.edtAdmissao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Un. Orçamentária:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtSecretaria
            // 
            this.edtSecretaria.Location = new System.Drawing.Point(180, 47);
            this.edtSecretaria.Name = "edtSecretaria";
            this.edtSecretaria.Size = new System.Drawing.Size(70, 23);
            this.edtSecretaria.TabIndex = 5;
            // 
            // btnSecretaria
            // 
            this.btnSecretaria.Text = "...";
            this.btnSecretaria.TabStop = false;
            this.btnSecretaria.UseVisualStyleBackColor = true;
            this.btnSecretaria.Location = new System.Drawing.Point(252, 46);
            this.btnSecretaria.Name = "btnSecretaria";
            this.btnSecretaria.Size = new System.Drawing.Size(28, 25);
            this.btnSecretaria.TabIndex = 6;
            // 
            // edtDescSecretaria
            // 
            this.edtDescSecretaria.ReadOnly = true;
            this.edtDescSecretaria.TabStop = false;
            this.edtDescSecretaria.Location = new System.Drawing.Point(282, 47);
            this.edtDescSecretaria.Name = "edtDescSecretaria";
            this.edtDescSecretaria.Size = new System.Drawing.Size(210, 23);
            this.edtDescSecretaria.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Text = "Posse:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(520, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.TabIndex = 8;
            // 
            // edtPosse
            // 
            this.edtPosse.Mask = "99/99/9999";
            this.edtPosse.RemMask = false;
            this.edtPosse.Location = new System.Drawing.Point(645, 47);
            this.edtPosse.Name = "edtPosse";
            this.edtPosse.Size = new System.Drawing.Size(100, 23);
            this.edtPosse.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Text = "Sit. Funcional:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 10;
            // 
            // edtSetor
            // 
            this.edtSetor.Location = new System.Drawing.Point(180, 79);
            this.edtSetor.Name = "edtSetor";
            this.edtSetor.Size = new System.Drawing.Size(70, 23);
            this.edtSetor.TabIndex = 11;
            // 
            // btnSetor
            // 
            this.btnSetor.Text = "...";
            this.btnSetor.TabStop = false;
            this.btnSetor.UseVisualStyleBackColor = true;
            this.btnSetor.Location = new System.Drawing.Point(252, 78);
            this.btnSetor.Name = "btnSetor";
            this.btnSetor.Size = new System.Drawing.Size(28, 25);
            this.btnSetor.TabIndex = 12;
            // 
            // edtDescSetor
            // 
            this.edtDescSetor.ReadOnly = true;
            this.edtDescSetor.TabStop = false;
            this.edtDescSetor.Location = new System.Drawing.Point(282, 79);
            this.edtDescSetor.Name = "edtDescSetor";
            this.edtDescSetor.Size = new System.Drawing.Size(210, 23);
            this.edtDescSetor.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.Text = "Demissão:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(520, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 20);
            this.label6.TabIndex = 14;
            // 
            // edtDemissao
            // 
            this.edtDemissao.Mask = "99/99/9999";
            this.edtDemissao.RemMask = false;
            this.edtDemissao.Location = new System.Drawing.Point(645, 79);
            this.edtDemissao.Name = "edtDemissao";
            this.edtDemissao.Size = new System.Drawing.Size(100, 23);
            this.edtDemissao.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.Text = "Setor/Depto:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(15, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 16;
            // 
            // edtSecao
            // 
            this.edtSecao.Location = new System.Drawing.Point(180, 111);
            this.edtSecao.Name = "edtSecao";
            this.edtSecao.Size = new System.Drawing.Size(70, 23);
            this.edtSecao.TabIndex = 17;
            // 
            // btnSecao
            // 
            this.btnSecao.Text = "...";
            this.btnSecao.TabStop = false;
            this.btnSecao.UseVisualStyleBackColor = true;
            this.btnSecao.Location = new System.Drawing.Point(252, 110);
            this.btnSecao.Name = "btnSecao";
            this.btnSecao.Size = new System.Drawing.Size(28, 25);
            this.btnSecao.TabIndex = 18;
            // 
            // edtDescSecao
            // 
            this.edtDescSecao.ReadOnly = true;
            this.edtDescSecao.TabStop = false;
            this.edtDescSecao.Location = new System.Drawing.Point(282, 111);
            this.edtDescSecao.Name = "edtDescSecao";
            this.edtDescSecao.Size = new System.Drawing.Size(210, 23);
            this.edtDescSecao.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.Text = "Início per. aquisitivo:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(500, 113);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(140, 20);
            this.label8.TabIndex = 20;
            // 
            // edtPerAquis
            // 
            this.edtPerAquis.Mask = "99/99/9999";
            this.edtPerAquis.RemMask = false;
            this.edtPerAquis.Location = new System.Drawing.Point(645, 111);
            this.edtPerAquis.Name = "edtPerAquis";
            this.edtPerAquis.Size = new System.Drawing.Size(100, 23);
            this.edtPerAquis.TabIndex = 21;
            // 
            // label9
            // 
            this.label9.Text = "Cargo:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(15, 145);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 20);
            this.label9.TabIndex = 22;
            // 
            // edtCargo
            // 
            this.edtCargo.Location = new System.Drawing.Point(180, 143);
            this.edtCargo.Name = "edtCargo";
            this.edtCargo.Size = new System.Drawing.Size(70, 23);
            this.edtCargo.TabIndex = 23;
            // 
            // btnCargo
            // 
            this.btnCargo.Text = "...";
            this.btnCargo.TabStop = false;
            this.btnCargo.UseVisualStyleBackColor = true;
            this.btnCargo.Location = new System.Drawing.Point(252, 142);
            this.btnCargo.Name = "btnCargo";
            this.btnCargo.Size = new System.Drawing.Size(28, 25);
            this.btnCargo.TabIndex = 24;
            // 
            // edtDescCargo
            // 
            this.edtDescCargo.ReadOnly = true;
            this.edtDescCargo.TabStop = false;
            this.edtDescCargo.Location = new System.Drawing.Point(282, 143);
            this.edtDescCargo.Name = "edtDescCargo";
            this.edtDescCargo.Size = new System.Drawing.Size(210, 23);
            this.edtDescCargo.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.Text = "Base do triênio:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(520, 145);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 20);
            this.label10.TabIndex = 26;
            // 
            // edtDtTrien
            // 
            this.edtDtTrien.Mask = "99/99/9999";
            this.edtDtTrien.RemMask = false;
            this.edtDtTrien.Location = new System.Drawing.Point(645, 143);
            this.edtDtTrien.Name = "edtDtTrien";
            this.edtDtTrien.Size = new System.Drawing.Size(100, 23);
            this.edtDtTrien.TabIndex = 27;
            // 
            // label11
            // 
            this.label11.Text = "Função:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(15, 177);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 20);
            this.label11.TabIndex = 28;
            // 
            // edtFuncao
            // 
            this.edtFuncao.Location = new System.Drawing.Point(180, 175);
            this.edtFuncao.Name = "edtFuncao";
            this.edtFuncao.Size = new System.Drawing.Size(70, 23);
            this.edtFuncao.TabIndex = 29;
            // 
            // btnFuncao
            // 
            this.btnFuncao.Text = "...";
            this.btnFuncao.TabStop = false;
            this.btnFuncao.UseVisualStyleBackColor = true;
            this.btnFuncao.Location = new System.Drawing.Point(252, 174);
            this.btnFuncao.Name = "btnFuncao";
            this.btnFuncao.Size = new System.Drawing.Size(28, 25);
            this.btnFuncao.TabIndex = 30;
            // 
            // edtDescFuncao
            // 
            this.edtDescFuncao.ReadOnly = true;
            this.edtDescFuncao.TabStop = false;
            this.edtDescFuncao.Location = new System.Drawing.Point(282, 175);
            this.edtDescFuncao.Name = "edtDescFuncao";
            this.edtDescFuncao.Size = new System.Drawing.Size(210, 23);
            this.edtDescFuncao.TabIndex = 31;
            // 
            // label12
            // 
            this.label12.Text = "Fim contrato/estágio:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(500, 177);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(140, 20);
            this.label12.TabIndex = 32;
            // 
            // edtFimContr
            // 
            this.edtFimContr.Mask = "99/99/9999";
            this.edtFimContr.RemMask = false;
            this.edtFimContr.Location = new System.Drawing.Point(645, 175);
            this.edtFimContr.Name = "edtFimContr";
            this.edtFimContr.Size = new System.Drawing.Size(100, 23);
            this.edtFimContr.TabIndex = 33;
            // 
            // label13
            // 
            this.label13.Text = "Nível:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Location = new System.Drawing.Point(15, 209);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 20);
            this.label13.TabIndex = 34;
            // 
            // edtNivel
            // 
            this.edtNivel.Location = new System.Drawing.Point(180, 207);
            this.edtNivel.Name = "edtNivel";
            this.edtNivel.Size = new System.Drawing.Size(70, 23);
            this.edtNivel.TabIndex = 35;
            // 
            // btnNivel
            // 
            this.btnNivel.Text = "...";
            this.btnNivel.TabStop = false;
            this.btnNivel.UseVisualStyleBackColor = true;
            this.btnNivel.Location = new System.Drawing.Point(252, 206);
            this.btnNivel.Name = "btnNivel";
            this.btnNivel.Size = new System.Drawing.Size(28, 25);
            this.btnNivel.TabIndex = 36;
            // 
            // edtDescNivel
            // 
            this.edtDescNivel.ReadOnly = true;
            this.edtDescNivel.TabStop = false;
            this.edtDescNivel.Location = new System.Drawing.Point(282, 207);
            this.edtDescNivel.Name = "edtDescNivel";
            this.edtDescNivel.Size = new System.Drawing.Size(210, 23);
            this.edtDescNivel.TabIndex = 37;
            // 
            // label14
            // 
            this.label14.Text = "Horas/mês:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.Location = new System.Drawing.Point(520, 209);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 20);
            this.label14.TabIndex = 38;
            // 
            // edtHoraMes
            // 
            this.edtHoraMes.Location = new System.Drawing.Point(645, 207);
            this.edtHoraMes.Name = "edtHoraMes";
            this.edtHoraMes.Size = new System.Drawing.Size(80, 23);
            this.edtHoraMes.TabIndex = 39;
            // 
            // label15
            // 
            this.label15.Text = "Qtde progressões:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Location = new System.Drawing.Point(15, 241);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 20);
            this.label15.TabIndex = 40;
            // 
            // edtQtdProgres
            // 
            this.edtQtdProgres.Location = new System.Drawing.Point(180, 239);
            this.edtQtdProgres.Name = "edtQtdProgres";
            this.edtQtdProgres.Size = new System.Drawing.Size(60, 23);
            this.edtQtdProgres.TabIndex = 41;
            // 
            // label16
            // 
            this.label16.Text = "Vale transp./dia:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label16.Location = new System.Drawing.Point(520, 241);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 20);
            this.label16.TabIndex = 42;
            // 
            // edtQtdVale
            // 
            this.edtQtdVale.Location = new System.Drawing.Point(645, 239);
            this.edtQtdVale.Name = "edtQtdVale";
            this.edtQtdVale.Size = new System.Drawing.Size(60, 23);
            this.edtQtdVale.TabIndex = 43;
            // 
            // label17
            // 
            this.label17.Text = "Fixar salário em:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.Location = new System.Drawing.Point(15, 273);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(160, 20);
            this.label17.TabIndex = 44;
            // 
            // edtSalBasPadr
            // 
            this.edtSalBasPadr.Location = new System.Drawing.Point(180, 271);
            this.edtSalBasPadr.Name = "edtSalBasPadr";
            this.edtSalBasPadr.Size = new System.Drawing.Size(100, 23);
            this.edtSalBasPadr.TabIndex = 45;
            // 
            // label18
            // 
            this.label18.Text = "Desconto no sal. base:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label18.Location = new System.Drawing.Point(500, 273);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(140, 20);
            this.label18.TabIndex = 46;
            // 
            // edtDescSalBas
            // 
            this.edtDescSalBas.Location = new System.Drawing.Point(645, 271);
            this.edtDescSalBas.Name = "edtDescSalBas";
            this.edtDescSalBas.Size = new System.Drawing.Size(100, 23);
            this.edtDescSalBas.TabIndex = 47;
            // 
            // gBSituacao
            // 
            this.gBSituacao.Controls.Add(this.gBSituacao_3);
            this.gBSituacao.Controls.Add(this.gBSituacao_2);
            this.gBSituacao.Controls.Add(this.gBSituacao_1);
            this.gBSituacao.Text = "Situação";
            this.gBSituacao.Location = new System.Drawing.Point(15, 303);
            this.gBSituacao.Name = "gBSituacao";
            this.gBSituacao.Size = new System.Drawing.Size(420, 46);
            this.gBSituacao.TabIndex = 48;
            // 
            // gBSituacao_1
            // 
            this.gBSituacao_1.Text = "Ativo";
            this.gBSituacao_1.VlrChecked = "1";
            this.gBSituacao_1.UseVisualStyleBackColor = true;
            this.gBSituacao_1.Location = new System.Drawing.Point(10, 18);
            this.gBSituacao_1.Name = "gBSituacao_1";
            this.gBSituacao_1.Size = new System.Drawing.Size(70, 22);
            this.gBSituacao_1.TabIndex = 49;
            // 
            // gBSituacao_2
            // 
            this.gBSituacao_2.Text = "Demitido";
            this.gBSituacao_2.VlrChecked = "2";
            this.gBSituacao_2.UseVisualStyleBackColor = true;
            this.gBSituacao_2.Location = new System.Drawing.Point(86, 18);
            this.gBSituacao_2.Name = "gBSituacao_2";
            this.gBSituacao_2.Size = new System.Drawing.Size(94, 22);
            this.gBSituacao_2.TabIndex = 50;
            // 
            // gBSituacao_3
            // 
            this.gBSituacao_3.Text = "Pendente";
            this.gBSituacao_3.VlrChecked = "3";
            this.gBSituacao_3.UseVisualStyleBackColor = true;
            this.gBSituacao_3.Location = new System.Drawing.Point(186, 18);
            this.gBSituacao_3.Name = "gBSituacao_3";
            this.gBSituacao_3.Size = new System.Drawing.Size(94, 22);
            this.gBSituacao_3.TabIndex = 51;
            // 
            // gbTpPrev
            // 
            this.gbTpPrev.Controls.Add(this.gbTpPrev_2);
            this.gbTpPrev.Controls.Add(this.gbTpPrev_1);
            this.gbTpPrev.Text = "Previdência";
            this.gbTpPrev.Location = new System.Drawing.Point(450, 325);
            this.gbTpPrev.Name = "gbTpPrev";
            this.gbTpPrev.Size = new System.Drawing.Size(420, 46);
            this.gbTpPrev.TabIndex = 52;
            // 
            // gbTpPrev_1
            // 
            this.gbTpPrev_1.Text = "Regime geral (INSS)";
            this.gbTpPrev_1.VlrChecked = "1";
            this.gbTpPrev_1.UseVisualStyleBackColor = true;
            this.gbTpPrev_1.Location = new System.Drawing.Point(10, 18);
            this.gbTpPrev_1.Name = "gbTpPrev_1";
            this.gbTpPrev_1.Size = new System.Drawing.Size(182, 22);
            this.gbTpPrev_1.TabIndex = 53;
            // 
            // gbTpPrev_2
            // 
            this.gbTpPrev_2.Text = "Regime próprio";
            this.gbTpPrev_2.VlrChecked = "2";
            this.gbTpPrev_2.UseVisualStyleBackColor = true;
            this.gbTpPrev_2.Location = new System.Drawing.Point(198, 18);
            this.gbTpPrev_2.Name = "gbTpPrev_2";
            this.gbTpPrev_2.Size = new System.Drawing.Size(142, 22);
            this.gbTpPrev_2.TabIndex = 54;
            // 
            // chBxHorista
            // 
            this.chBxHorista.Text = "Horista";
            this.chBxHorista.UseVisualStyleBackColor = true;
            this.chBxHorista.VlrChecked = "1";
            this.chBxHorista.VlrUnChecked = "2";
            this.chBxHorista.Location = new System.Drawing.Point(15, 379);
            this.chBxHorista.Name = "chBxHorista";
            this.chBxHorista.Size = new System.Drawing.Size(200, 22);
            this.chBxHorista.TabIndex = 55;
            // 
            // chBxSalFamAut
            // 
            this.chBxSalFamAut.Text = "Salário família automático";
            this.chBxSalFamAut.UseVisualStyleBackColor = true;
            this.chBxSalFamAut.VlrChecked = "1";
            this.chBxSalFamAut.VlrUnChecked = "2";
            this.chBxSalFamAut.Location = new System.Drawing.Point(250, 379);
            this.chBxSalFamAut.Name = "chBxSalFamAut";
            this.chBxSalFamAut.Size = new System.Drawing.Size(220, 22);
            this.chBxSalFamAut.TabIndex = 56;
            // 
            // chBxTrienAut
            // 
            this.chBxTrienAut.Text = "Triênio automático";
            this.chBxTrienAut.UseVisualStyleBackColor = true;
            this.chBxTrienAut.VlrChecked = "1";
            this.chBxTrienAut.VlrUnChecked = "2";
            this.chBxTrienAut.Location = new System.Drawing.Point(500, 379);
            this.chBxTrienAut.Name = "chBxTrienAut";
            this.chBxTrienAut.Size = new System.Drawing.Size(200, 22);
            this.chBxTrienAut.TabIndex = 57;
            // 
            // chBxQuinqAut
            // 
            this.chBxQuinqAut.Text = "Quinquênio automático";
            this.chBxQuinqAut.UseVisualStyleBackColor = true;
            this.chBxQuinqAut.VlrChecked = "1";
            this.chBxQuinqAut.VlrUnChecked = "2";
            this.chBxQuinqAut.Location = new System.Drawing.Point(15, 411);
            this.chBxQuinqAut.Name = "chBxQuinqAut";
            this.chBxQuinqAut.Size = new System.Drawing.Size(200, 22);
            this.chBxQuinqAut.TabIndex = 58;
            // 
            // chBxPerAquisMan
            // 
            this.chBxPerAquisMan.Text = "Per. aquisitivo manual";
            this.chBxPerAquisMan.UseVisualStyleBackColor = true;
            this.chBxPerAquisMan.VlrChecked = "1";
            this.chBxPerAquisMan.VlrUnChecked = "2";
            this.chBxPerAquisMan.Location = new System.Drawing.Point(250, 411);
            this.chBxPerAquisMan.Name = "chBxPerAquisMan";
            this.chBxPerAquisMan.Size = new System.Drawing.Size(220, 22);
            this.chBxPerAquisMan.TabIndex = 59;
            // 
            // chBxEhVincPrinc
            // 
            this.chBxEhVincPrinc.Text = "Vínculo principal";
            this.chBxEhVincPrinc.UseVisualStyleBackColor = true;
            this.chBxEhVincPrinc.VlrChecked = "1";
            this.chBxEhVincPrinc.VlrUnChecked = "2";
            this.chBxEhVincPrinc.Location = new System.Drawing.Point(500, 411);
            this.chBxEhVincPrinc.Name = "chBxEhVincPrinc";
            this.chBxEhVincPrinc.Size = new System.Drawing.Size(200, 22);
            this.chBxEhVincPrinc.TabIndex = 60;
            // 
            // chBxProfCD
            // 
            this.chBxProfCD.Text = "Professor com docência";
            this.chBxProfCD.UseVisualStyleBackColor = true;
            this.chBxProfCD.VlrChecked = "1";
            this.chBxProfCD.VlrUnChecked = "2";
            this.chBxProfCD.Location = new System.Drawing.Point(15, 443);
            this.chBxProfCD.Name = "chBxProfCD";
            this.chBxProfCD.Size = new System.Drawing.Size(200, 22);
            this.chBxProfCD.TabIndex = 61;
            // 
            // chBxAposEspec
            // 
            this.chBxAposEspec.Text = "Aposentadoria especial";
            this.chBxAposEspec.UseVisualStyleBackColor = true;
            this.chBxAposEspec.VlrChecked = "1";
            this.chBxAposEspec.VlrUnChecked = "2";
            this.chBxAposEspec.Location = new System.Drawing.Point(250, 443);
            this.chBxAposEspec.Name = "chBxAposEspec";
            this.chBxAposEspec.Size = new System.Drawing.Size(220, 22);
            this.chBxAposEspec.TabIndex = 62;
            // 
            // btnCpoExtra
            // 
            this.btnCpoExtra.Text = "Dados &complementares";
            this.btnCpoExtra.UseVisualStyleBackColor = true;
            this.btnCpoExtra.Location = new System.Drawing.Point(15, 475);
            this.btnCpoExtra.Name = "btnCpoExtra";
            this.btnCpoExtra.Size = new System.Drawing.Size(220, 28);
            this.btnCpoExtra.TabIndex = 63;
            this.btnCpoExtra.Click += new System.EventHandler(this.btnCpoExtra_Click);
            // 
            // frmServiVincul
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmServiVincul";
            this.Text = "Vínculo do Servidor";
            this.Shown += new System.EventHandler(this.frmServiVincul_Shown);
            this.gBSituacao.ResumeLayout(false);
            this.gBSituacao.PerformLayout();
            this.gbTpPrev.ResumeLayout(false);
            this.gbTpPrev.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
