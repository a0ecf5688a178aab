namespace Folha.forms
{
    partial class frmServiVincuEX
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabGeral;
        public System.Windows.Forms.TabPage tabSiope;
        public System.Windows.Forms.TabPage tabESocial;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblMatricula;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtBanco;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtAgencia;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtConta;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipConta_1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipConta_2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipConta_3;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTabProgr;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnTabProgr;
        public System.Windows.Forms.TextBox edtDescTabProgr;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtHoraConcur;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtMargLiq;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodVinculBanp;
        private System.Windows.Forms.Label label10;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSegSiope;
        private System.Windows.Forms.Label label11;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipoCatSiope;
        private System.Windows.Forms.Label label12;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCatProfSiope;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual3;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual5;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual6;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxQual7;
        private System.Windows.Forms.Label label13;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodVinculESoc;
        private System.Windows.Forms.Label label14;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCnpjCedente;
        private System.Windows.Forms.Label label15;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipoSess;
        private System.Windows.Forms.Label label16;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtAdmisCed;
        private System.Windows.Forms.Label label17;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatricCed;
        private System.Windows.Forms.Label label18;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipPrevCed;
        private System.Windows.Forms.Label label19;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipBenef;
        private System.Windows.Forms.Label label20;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDtInativ;
        private System.Windows.Forms.Label label21;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCnpjAposent;
        private System.Windows.Forms.Label label22;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCnpjOutVinc;
        private System.Windows.Forms.Label label23;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCategOutVinc;
        private System.Windows.Forms.Label label24;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtBaseOutVinc;
        private System.Windows.Forms.Label label25;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtOpcRemConc;
        public System.Windows.Forms.GroupBox gbNivEstag;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbNivEstag_1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbNivEstag_2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbNivEstag_3;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbNivEstag_4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbNivEstag_8;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton gbNivEstag_9;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxEstagObrig;
        private System.Windows.Forms.Label label26;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtEstagAtuac;
        private System.Windows.Forms.Label label27;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtEstagSegur;
        private System.Windows.Forms.Label label28;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtEstagSuperv;
        private System.Windows.Forms.Label label29;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtEstagLocTrab;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeral = new System.Windows.Forms.TabPage();
            this.tabSiope = new System.Windows.Forms.TabPage();
            this.tabESocial = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMatricula = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.edtBanco = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtAgencia = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtConta = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.rbTipConta_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipConta_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipConta_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.edtTabProgr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnTabProgr = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescTabProgr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.edtHoraConcur = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtMargLiq = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCodVinculBanp = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtSegSiope = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label11 = new System.Windows.Forms.Label();
            this.edtTipoCatSiope = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label12 = new System.Windows.Forms.Label();
            this.edtCatProfSiope = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxQual1 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQual2 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQual3 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQual4 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQual5 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQual6 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxQual7 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.edtCodVinculESoc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label14 = new System.Windows.Forms.Label();
            this.edtCnpjCedente = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label15 = new System.Windows.Forms.Label();
            this.edtTipoSess = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label16 = new System.Windows.Forms.Label();
            this.edtAdmisCed = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.edtMatricCed = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label18 = new System.Windows.Forms.Label();
            this.edtTipPrevCed = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label19 = new System.Windows.Forms.Label();
            this.edtTipBenef = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label20 = new System.Windows.Forms.Label();
            this.edtDtInativ = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.edtCnpjAposent = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label22 = new System.Windows.Forms.Label();
            this.edtCnpjOutVinc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label23 = new System.Windows.Forms.Label();
            this.edtCategOutVinc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label24 = new System.Windows.Forms.Label();
            this.edtBaseOutVinc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label25 = new System.Windows.Forms.Label();
            this.edtOpcRemConc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.gbNivEstag = new System.Windows.Forms.GroupBox();
            this.gbNivEstag_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbNivEstag_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbNivEstag_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbNivEstag_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbNivEstag_8 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbNivEstag_9 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.chBxEstagObrig = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.edtEstagAtuac = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label27 = new System.Windows.Forms.Label();
            this.edtEstagSegur = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label28 = new System.Windows.Forms.Label();
            this.edtEstagSuperv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label29 = new System.Windows.Forms.Label();
            this.edtEstagLocTrab = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabGeral.SuspendLayout();
            this.tabSiope.SuspendLayout();
            this.tabESocial.SuspendLayout();
            this.gbNivEstag.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(860, 504);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 468);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Size = new System.Drawing.Size(854, 458);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeral);
            this.tabControl1.Controls.Add(this.tabSiope);
            this.tabControl1.Controls.Add(this.tabESocial);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(840, 429);
            this.tabControl1.TabIndex = 0;
            // 
            // tabGeral
            // 
            this.tabGeral.Controls.Add(this.edtCodVinculBanp);
            this.tabGeral.Controls.Add(this.label9);
            this.tabGeral.Controls.Add(this.edtMargLiq);
            this.tabGeral.Controls.Add(this.label8);
            this.tabGeral.Controls.Add(this.edtHoraConcur);
            this.tabGeral.Controls.Add(this.label7);
            this.tabGeral.Controls.Add(this.edtDescTabProgr);
            this.tabGeral.Controls.Add(this.btnTabProgr);
            this.tabGeral.Controls.Add(this.edtTabProgr);
            this.tabGeral.Controls.Add(this.label6);
            this.tabGeral.Controls.Add(this.rbTipConta_3);
            this.tabGeral.Controls.Add(this.rbTipConta_2);
            this.tabGeral.Controls.Add(this.rbTipConta_1);
            this.tabGeral.Controls.Add(this.label5);
            this.tabGeral.Controls.Add(this.edtConta);
            this.tabGeral.Controls.Add(this.label4);
            this.tabGeral.Controls.Add(this.edtAgencia);
            this.tabGeral.Controls.Add(this.label3);
            this.tabGeral.Controls.Add(this.edtBanco);
            this.tabGeral.Controls.Add(this.label2);
            this.tabGeral.Controls.Add(this.lblMatricula);
            this.tabGeral.Controls.Add(this.label1);
            this.tabGeral.Text = "Gerais";
            this.tabGeral.UseVisualStyleBackColor = true;
            this.tabGeral.Location = new System.Drawing.Point(4, 22);
            this.tabGeral.Name = "tabGeral";
            this.tabGeral.Size = new System.Drawing.Size(832, 403);
            this.tabGeral.TabIndex = 1;
            // 
            // tabSiope
            // 
            this.tabSiope.Controls.Add(this.chBxQual7);
            this.tabSiope.Controls.Add(this.chBxQual6);
            this.tabSiope.Controls.Add(this.chBxQual5);
            this.tabSiope.Controls.Add(this.chBxQual4);
            this.tabSiope.Controls.Add(this.chBxQual3);
            this.tabSiope.Controls.Add(this.chBxQual2);
            this.tabSiope.Controls.Add(this.chBxQual1);
            this.tabSiope.Controls.Add(this.edtCatProfSiope);
            this.tabSiope.Controls.Add(this.label12);
            this.tabSiope.Controls.Add(this.edtTipoCatSiope);
            this.tabSiope.Controls.Add(this.label11);
            this.tabSiope.Controls.Add(this.edtSegSiope);
            this.tabSiope.Controls.Add(this.label10);
            this.tabSiope.Text = "SIOPE";
            this.tabSiope.UseVisualStyleBackColor = true;
            this.tabSiope.Location = new System.Drawing.Point(4, 22);
            this.tabSiope.Name = "tabSiope";
            this.tabSiope.Size = new System.Drawing.Size(832, 403);
            this.tabSiope.TabIndex = 2;
            // 
            // tabESocial
            // 
            this.tabESocial.Controls.Add(this.edtEstagLocTrab);
            this.tabESocial.Controls.Add(this.label29);
            this.tabESocial.Controls.Add(this.edtEstagSuperv);
            this.tabESocial.Controls.Add(this.label28);
            this.tabESocial.Controls.Add(this.edtEstagSegur);
            this.tabESocial.Controls.Add(this.label27);
            this.tabESocial.Controls.Add(this.edtEstagAtuac);
            this.tabESocial.Controls.Add(this.label26);
            this.tabESocial.Controls.Add(this.chBxEstagObrig);
            this.tabESocial.Controls.Add(this.gbNivEstag);
            this.tabESocial.Controls.Add(this.edtOpcRemConc);
            this.tabESocial.Controls.Add(this.label25);
            this.tabESocial.Controls.Add(this.edtBaseOutVinc);
            this.tabESocial.Controls.Add(this.label24);
            this.tabESocial.Controls.Add(this.edtCategOutVinc);
            this.tabESocial.Controls.Add(this.label23);
            this.tabESocial.Controls.Add(this.edtCnpjOutVinc);
            this.tabESocial.Controls.Add(this.label22);
            this.tabESocial.Controls.Add(this.edtCnpjAposent);
            this.tabESocial.Controls.Add(this.label21);
            this.tabESocial.Controls.Add(this.edtDtInativ);
            this.tabESocial.Controls.Add(this.label20);
            this.tabESocial.Controls.Add(this.edtTipBenef);
            this.tabESocial.Controls.Add(this.label19);
            this.tabESocial.Controls.Add(this.edtTipPrevCed);
            this.tabESocial.Controls.Add(this.label18);
            this.tabESocial.Controls.Add(this.edtMatricCed);
            this.tabESocial.Controls.Add(this.label17);
            this.tabESocial.Controls.Add(this.edtAdmisCed);
            this.tabESocial.Controls.Add(this.label16);
            this.tabESocial.Controls.Add(this.edtTipoSess);
            this.tabESocial.Controls.Add(this.label15);
            this.tabESocial.Controls.Add(this.edtCnpjCedente);
            this.tabESocial.Controls.Add(this.label14);
            this.tabESocial.Controls.Add(this.edtCodVinculESoc);
            this.tabESocial.Controls.Add(this.label13);
            this.tabESocial.Text = "eSocial";
            this.tabESocial.UseVisualStyleBackColor = true;
            this.tabESocial.Location = new System.Drawing.Point(4, 22);
            this.tabESocial.Name = "tabESocial";
            this.tabESocial.Size = new System.Drawing.Size(832, 403);
            this.tabESocial.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Text = "Matrícula:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 4;
            // 
            // lblMatricula
            // 
            this.lblMatricula.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatricula.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMatricula.Location = new System.Drawing.Point(180, 15);
            this.lblMatricula.Name = "lblMatricula";
            this.lblMatricula.Size = new System.Drawing.Size(120, 22);
            this.lblMatricula.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Text = "Banco:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(15, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 6;
            // 
            // edtBanco
            // 
            this.edtBanco.Location = new System.Drawing.Point(180, 47);
            this.edtBanco.Name = "edtBanco";
            this.edtBanco.Size = new System.Drawing.Size(60, 23);
            this.edtBanco.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Text = "Agência:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(420, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.TabIndex = 8;
            // 
            // edtAgencia
            // 
            this.edtAgencia.Location = new System.Drawing.Point(545, 47);
            this.edtAgencia.Name = "edtAgencia";
            this.edtAgencia.Size = new System.Drawing.Size(80, 23);
            this.edtAgencia.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Text = "Conta:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 10;
            // 
            // edtConta
            // 
            this.edtConta.Location = new System.Drawing.Point(180, 79);
            this.edtConta.Name = "edtConta";
            this.edtConta.Size = new System.Drawing.Size(140, 23);
            this.edtConta.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.Text = "Tipo de conta:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(420, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 20);
            this.label5.TabIndex = 12;
            // 
            // rbTipConta_1
            // 
            this.rbTipConta_1.Text = "Corrente";
            this.rbTipConta_1.VlrChecked = "1";
            this.rbTipConta_1.UseVisualStyleBackColor = true;
            this.rbTipConta_1.Location = new System.Drawing.Point(545, 79);
            this.rbTipConta_1.Name = "rbTipConta_1";
            this.rbTipConta_1.Size = new System.Drawing.Size(94, 22);
            this.rbTipConta_1.TabIndex = 13;
            // 
            // rbTipConta_2
            // 
            this.rbTipConta_2.Text = "Poupança";
            this.rbTipConta_2.VlrChecked = "2";
            this.rbTipConta_2.UseVisualStyleBackColor = true;
            this.rbTipConta_2.Location = new System.Drawing.Point(649, 79);
            this.rbTipConta_2.Name = "rbTipConta_2";
            this.rbTipConta_2.Size = new System.Drawing.Size(94, 22);
            this.rbTipConta_2.TabIndex = 14;
            // 
            // rbTipConta_3
            // 
            this.rbTipConta_3.Text = "Salário";
            this.rbTipConta_3.VlrChecked = "3";
            this.rbTipConta_3.UseVisualStyleBackColor = true;
            this.rbTipConta_3.Location = new System.Drawing.Point(753, 79);
            this.rbTipConta_3.Name = "rbTipConta_3";
            this.rbTipConta_3.Size = new System.Drawing.Size(86, 22);
            this.rbTipConta_3.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.Text = "Tabela progressiva:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 16;
            // 
            // edtTabProgr
            // 
            this.edtTabProgr.Location = new System.Drawing.Point(180, 111);
            this.edtTabProgr.Name = "edtTabProgr";
            this.edtTabProgr.Size = new System.Drawing.Size(70, 23);
            this.edtTabProgr.TabIndex = 17;
            // 
            // btnTabProgr
            // 
            this.btnTabProgr.Text = "...";
            this.btnTabProgr.TabStop = false;
            this.btnTabProgr.UseVisualStyleBackColor = true;
            this.btnTabProgr.Location = new System.Drawing.Point(252, 110);
            this.btnTabProgr.Name = "btnTabProgr";
            this.btnTabProgr.Size = new System.Drawing.Size(28, 25);
            this.btnTabProgr.TabIndex = 18;
            // 
            // edtDescTabProgr
            // 
            this.edtDescTabProgr.ReadOnly = true;
            this.edtDescTabProgr.TabStop = false;
            this.edtDescTabProgr.Location = new System.Drawing.Point(282, 111);
            this.edtDescTabProgr.Name = "edtDescTabProgr";
            this.edtDescTabProgr.Size = new System.Drawing.Size(200, 23);
            this.edtDescTabProgr.TabIndex = 19;
            // 
            // label7
            // 
            this.label7.Text = "Horas do concurso:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(15, 145);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 20;
            // 
            // edtHoraConcur
            // 
            this.edtHoraConcur.Location = new System.Drawing.Point(180, 143);
            this.edtHoraConcur.Name = "edtHoraConcur";
            this.edtHoraConcur.Size = new System.Drawing.Size(80, 23);
            this.edtHoraConcur.TabIndex = 21;
            // 
            // label8
            // 
            this.label8.Text = "Margem líquida:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(420, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 20);
            this.label8.TabIndex = 22;
            // 
            // edtMargLiq
            // 
            this.edtMargLiq.Location = new System.Drawing.Point(545, 143);
            this.edtMargLiq.Name = "edtMargLiq";
            this.edtMargLiq.Size = new System.Drawing.Size(100, 23);
            this.edtMargLiq.TabIndex = 23;
            // 
            // label9
            // 
            this.label9.Text = "Matrícula Banpará:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(15, 177);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 20);
            this.label9.TabIndex = 24;
            // 
            // edtCodVinculBanp
            // 
            this.edtCodVinculBanp.Location = new System.Drawing.Point(180, 175);
            this.edtCodVinculBanp.Name = "edtCodVinculBanp";
            this.edtCodVinculBanp.Size = new System.Drawing.Size(140, 23);
            this.edtCodVinculBanp.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.Text = "Segmento:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(15, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 20);
            this.label10.TabIndex = 26;
            // 
            // edtSegSiope
            // 
            this.edtSegSiope.Location = new System.Drawing.Point(180, 15);
            this.edtSegSiope.Name = "edtSegSiope";
            this.edtSegSiope.Size = new System.Drawing.Size(60, 23);
            this.edtSegSiope.TabIndex = 27;
            // 
            // label11
            // 
            this.label11.Text = "Tipo de categoria:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(420, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 20);
            this.label11.TabIndex = 28;
            // 
            // edtTipoCatSiope
            // 
            this.edtTipoCatSiope.Location = new System.Drawing.Point(545, 15);
            this.edtTipoCatSiope.Name = "edtTipoCatSiope";
            this.edtTipoCatSiope.Size = new System.Drawing.Size(40, 23);
            this.edtTipoCatSiope.TabIndex = 29;
            // 
            // label12
            // 
            this.label12.Text = "Categoria profissional:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(15, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 20);
            this.label12.TabIndex = 30;
            // 
            // edtCatProfSiope
            // 
            this.edtCatProfSiope.Location = new System.Drawing.Point(180, 47);
            this.edtCatProfSiope.Name = "edtCatProfSiope";
            this.edtCatProfSiope.Size = new System.Drawing.Size(60, 23);
            this.edtCatProfSiope.TabIndex = 31;
            // 
            // chBxQual1
            // 
            this.chBxQual1.Text = "Qualificação 1";
            this.chBxQual1.UseVisualStyleBackColor = true;
            this.chBxQual1.VlrChecked = "1";
            this.chBxQual1.VlrUnChecked = "2";
            this.chBxQual1.Location = new System.Drawing.Point(180, 79);
            this.chBxQual1.Name = "chBxQual1";
            this.chBxQual1.Size = new System.Drawing.Size(160, 22);
            this.chBxQual1.TabIndex = 32;
            // 
            // chBxQual2
            // 
            this.chBxQual2.Text = "Qualificação 2";
            this.chBxQual2.UseVisualStyleBackColor = true;
            this.chBxQual2.VlrChecked = "1";
            this.chBxQual2.VlrUnChecked = "2";
            this.chBxQual2.Location = new System.Drawing.Point(200, 79);
            this.chBxQual2.Name = "chBxQual2";
            this.chBxQual2.Size = new System.Drawing.Size(160, 22);
            this.chBxQual2.TabIndex = 33;
            // 
            // chBxQual3
            // 
            this.chBxQual3.Text = "Qualificação 3";
            this.chBxQual3.UseVisualStyleBackColor = true;
            this.chBxQual3.VlrChecked = "1";
            this.chBxQual3.VlrUnChecked = "2";
            this.chBxQual3.Location = new System.Drawing.Point(380, 79);
            this.chBxQual3.Name = "chBxQual3";
            this.chBxQual3.Size = new System.Drawing.Size(160, 22);
            this.chBxQual3.TabIndex = 34;
            // 
            // chBxQual4
            // 
            this.chBxQual4.Text = "Qualificação 4";
            this.chBxQual4.UseVisualStyleBackColor = true;
            this.chBxQual4.VlrChecked = "1";
            this.chBxQual4.VlrUnChecked = "2";
            this.chBxQual4.Location = new System.Drawing.Point(180, 111);
            this.chBxQual4.Name = "chBxQual4";
            this.chBxQual4.Size = new System.Drawing.Size(160, 22);
            this.chBxQual4.TabIndex = 35;
            // 
            // chBxQual5
            // 
            this.chBxQual5.Text = "Qualificação 5";
            this.chBxQual5.UseVisualStyleBackColor = true;
            this.chBxQual5.VlrChecked = "1";
            this.chBxQual5.VlrUnChecked = "2";
            this.chBxQual5.Location = new System.Drawing.Point(200, 111);
            this.chBxQual5.Name = "chBxQual5";
            this.chBxQual5.Size = new System.Drawing.Size(160, 22);
            this.chBxQual5.TabIndex = 36;
            // 
            // chBxQual6
            // 
            this.chBxQual6.Text = "Qualificação 6";
            this.chBxQual6.UseVisualStyleBackColor = true;
            this.chBxQual6.VlrChecked = "1";
            this.chBxQual6.VlrUnChecked = "2";
            this.chBxQual6.Location = new System.Drawing.Point(380, 111);
            this.chBxQual6.Name = "chBxQual6";
            this.chBxQual6.Size = new System.Drawing.Size(160, 22);
            this.chBxQual6.TabIndex = 37;
            // 
            // chBxQual7
            // 
            this.chBxQual7.Text = "Qualificação 7";
            this.chBxQual7.UseVisualStyleBackColor = true;
            this.chBxQual7.VlrChecked = "1";
            this.chBxQual7.VlrUnChecked = "2";
            this.chBxQual7.Location = new System.Drawing.Point(180, 143);
            this.chBxQual7.Name = "chBxQual7";
            this.chBxQual7.Size = new System.Drawing.Size(160, 22);
            this.chBxQual7.TabIndex = 38;
            // 
            // label13
            // 
            this.label13.Text = "Matrícula no eSocial:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Location = new System.Drawing.Point(15, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 20);
            this.label13.TabIndex = 39;
            // 
            // edtCodVinculESoc
            // 
            this.edtCodVinculESoc.Location = new System.Drawing.Point(180, 15);
            this.edtCodVinculESoc.Name = "edtCodVinculESoc";
            this.edtCodVinculESoc.Size = new System.Drawing.Size(140, 23);
            this.edtCodVinculESoc.TabIndex = 40;
            // 
            // label14
            // 
            this.label14.Text = "CNPJ do cedente:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.Location = new System.Drawing.Point(15, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 20);
            this.label14.TabIndex = 41;
            // 
            // edtCnpjCedente
            // 
            this.edtCnpjCedente.Location = new System.Drawing.Point(180, 47);
            this.edtCnpjCedente.Name = "edtCnpjCedente";
            this.edtCnpjCedente.Size = new System.Drawing.Size(140, 23);
            this.edtCnpjCedente.TabIndex = 42;
            // 
            // label15
            // 
            this.label15.Text = "Tipo da cessão:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Location = new System.Drawing.Point(420, 49);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(120, 20);
            this.label15.TabIndex = 43;
            // 
            // edtTipoSess
            // 
            this.edtTipoSess.Location = new System.Drawing.Point(545, 47);
            this.edtTipoSess.Name = "edtTipoSess";
            this.edtTipoSess.Size = new System.Drawing.Size(40, 23);
            this.edtTipoSess.TabIndex = 44;
            // 
            // label16
            // 
            this.label16.Text = "Admissão no cedente:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label16.Location = new System.Drawing.Point(15, 81);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(160, 20);
            this.label16.TabIndex = 45;
            // 
            // edtAdmisCed
            // 
            this.edtAdmisCed.Mask = "99/99/9999";
            this.edtAdmisCed.RemMask = false;
            this.edtAdmisCed.Location = new System.Drawing.Point(180, 79);
            this.edtAdmisCed.Name = "edtAdmisCed";
            this.edtAdmisCed.Size = new System.Drawing.Size(100, 23);
            this.edtAdmisCed.TabIndex = 46;
            // 
            // label17
            // 
            this.label17.Text = "Matrícula no cedente:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.Location = new System.Drawing.Point(420, 81);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(120, 20);
            this.label17.TabIndex = 47;
            // 
            // edtMatricCed
            // 
            this.edtMatricCed.Location = new System.Drawing.Point(545, 79);
            this.edtMatricCed.Name = "edtMatricCed";
            this.edtMatricCed.Size = new System.Drawing.Size(140, 23);
            this.edtMatricCed.TabIndex = 48;
            // 
            // label18
            // 
            this.label18.Text = "Previdência no cedente:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label18.Location = new System.Drawing.Point(15, 113);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(160, 20);
            this.label18.TabIndex = 49;
            // 
            // edtTipPrevCed
            // 
            this.edtTipPrevCed.Location = new System.Drawing.Point(180, 111);
            this.edtTipPrevCed.Name = "edtTipPrevCed";
            this.edtTipPrevCed.Size = new System.Drawing.Size(40, 23);
            this.edtTipPrevCed.TabIndex = 50;
            // 
            // label19
            // 
            this.label19.Text = "Tipo de benefício:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label19.Location = new System.Drawing.Point(420, 113);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(120, 20);
            this.label19.TabIndex = 51;
            // 
            // edtTipBenef
            // 
            this.edtTipBenef.Location = new System.Drawing.Point(545, 111);
            this.edtTipBenef.Name = "edtTipBenef";
            this.edtTipBenef.Size = new System.Drawing.Size(60, 23);
            this.edtTipBenef.TabIndex = 52;
            // 
            // label20
            // 
            this.label20.Text = "Data da inatividade:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label20.Location = new System.Drawing.Point(15, 145);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(160, 20);
            this.label20.TabIndex = 53;
            // 
            // edtDtInativ
            // 
            this.edtDtInativ.Mask = "99/99/9999";
            this.edtDtInativ.RemMask = false;
            this.edtDtInativ.Location = new System.Drawing.Point(180, 143);
            this.edtDtInativ.Name = "edtDtInativ";
            this.edtDtInativ.Size = new System.Drawing.Size(100, 23);
            this.edtDtInativ.TabIndex = 54;
            // 
            // label21
            // 
            this.label21.Text = "CNPJ da aposentadoria:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label21.Location = new System.Drawing.Point(420, 145);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(120, 20);
            this.label21.TabIndex = 55;
            // 
            // edtCnpjAposent
            // 
            this.edtCnpjAposent.Location = new System.Drawing.Point(545, 143);
            this.edtCnpjAposent.Name = "edtCnpjAposent";
            this.edtCnpjAposent.Size = new System.Drawing.Size(140, 23);
            this.edtCnpjAposent.TabIndex = 56;
            // 
            // label22
            // 
            this.label22.Text = "CNPJ outro vínculo:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label22.Location = new System.Drawing.Point(15, 177);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(160, 20);
            this.label22.TabIndex = 57;
            // 
            // edtCnpjOutVinc
            // 
            this.edtCnpjOutVinc.Location = new System.Drawing.Point(180, 175);
            this.edtCnpjOutVinc.Name = "edtCnpjOutVinc";
            this.edtCnpjOutVinc.Size = new System.Drawing.Size(140, 23);
            this.edtCnpjOutVinc.TabIndex = 58;
            // 
            // label23
            // 
            this.label23.Text = "Categoria outro vínc.:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label23.Location = new System.Drawing.Point(420, 177);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(120, 20);
            this.label23.TabIndex = 59;
            // 
            // edtCategOutVinc
            // 
            this.edtCategOutVinc.Location = new System.Drawing.Point(545, 175);
            this.edtCategOutVinc.Name = "edtCategOutVinc";
            this.edtCategOutVinc.Size = new System.Drawing.Size(60, 23);
            this.edtCategOutVinc.TabIndex = 60;
            // 
            // label24
            // 
            this.label24.Text = "Base outro vínculo:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label24.Location = new System.Drawing.Point(15, 209);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(160, 20);
            this.label24.TabIndex = 61;
            // 
            // edtBaseOutVinc
            // 
            this.edtBaseOutVinc.Location = new System.Drawing.Point(180, 207);
            this.edtBaseOutVinc.Name = "edtBaseOutVinc";
            this.edtBaseOutVinc.Size = new System.Drawing.Size(100, 23);
            this.edtBaseOutVinc.TabIndex = 62;
            // 
            // label25
            // 
            this.label25.Text = "Remuneração concurso:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label25.Location = new System.Drawing.Point(420, 209);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(120, 20);
            this.label25.TabIndex = 63;
            // 
            // edtOpcRemConc
            // 
            this.edtOpcRemConc.Location = new System.Drawing.Point(545, 207);
            this.edtOpcRemConc.Name = "edtOpcRemConc";
            this.edtOpcRemConc.Size = new System.Drawing.Size(40, 23);
            this.edtOpcRemConc.TabIndex = 64;
            // 
            // gbNivEstag
            // 
            this.gbNivEstag.Controls.Add(this.gbNivEstag_9);
            this.gbNivEstag.Controls.Add(this.gbNivEstag_8);
            this.gbNivEstag.Controls.Add(this.gbNivEstag_4);
            this.gbNivEstag.Controls.Add(this.gbNivEstag_3);
            this.gbNivEstag.Controls.Add(this.gbNivEstag_2);
            this.gbNivEstag.Controls.Add(this.gbNivEstag_1);
            this.gbNivEstag.Text = "Nível do estágio";
            this.gbNivEstag.Location = new System.Drawing.Point(15, 239);
            this.gbNivEstag.Name = "gbNivEstag";
            this.gbNivEstag.Size = new System.Drawing.Size(720, 46);
            this.gbNivEstag.TabIndex = 65;
            // 
            // gbNivEstag_1
            // 
            this.gbNivEstag_1.Text = "Fundamental";
            this.gbNivEstag_1.VlrChecked = "1";
            this.gbNivEstag_1.UseVisualStyleBackColor = true;
            this.gbNivEstag_1.Location = new System.Drawing.Point(10, 18);
            this.gbNivEstag_1.Name = "gbNivEstag_1";
            this.gbNivEstag_1.Size = new System.Drawing.Size(118, 22);
            this.gbNivEstag_1.TabIndex = 66;
            // 
            // gbNivEstag_2
            // 
            this.gbNivEstag_2.Text = "Médio";
            this.gbNivEstag_2.VlrChecked = "2";
            this.gbNivEstag_2.UseVisualStyleBackColor = true;
            this.gbNivEstag_2.Location = new System.Drawing.Point(134, 18);
            this.gbNivEstag_2.Name = "gbNivEstag_2";
            this.gbNivEstag_2.Size = new System.Drawing.Size(70, 22);
            this.gbNivEstag_2.TabIndex = 67;
            // 
            // gbNivEstag_3
            // 
            this.gbNivEstag_3.Text = "Profissional";
            this.gbNivEstag_3.VlrChecked = "3";
            this.gbNivEstag_3.UseVisualStyleBackColor = true;
            this.gbNivEstag_3.Location = new System.Drawing.Point(210, 18);
            this.gbNivEstag_3.Name = "gbNivEstag_3";
            this.gbNivEstag_3.Size = new System.Drawing.Size(126, 22);
            this.gbNivEstag_3.TabIndex = 68;
            // 
            // gbNivEstag_4
            // 
            this.gbNivEstag_4.Text = "Superior";
            this.gbNivEstag_4.VlrChecked = "4";
            this.gbNivEstag_4.UseVisualStyleBackColor = true;
            this.gbNivEstag_4.Location = new System.Drawing.Point(342, 18);
            this.gbNivEstag_4.Name = "gbNivEstag_4";
            this.gbNivEstag_4.Size = new System.Drawing.Size(94, 22);
            this.gbNivEstag_4.TabIndex = 69;
            // 
            // gbNivEstag_8
            // 
            this.gbNivEstag_8.Text = "Especial";
            this.gbNivEstag_8.VlrChecked = "8";
            this.gbNivEstag_8.UseVisualStyleBackColor = true;
            this.gbNivEstag_8.Location = new System.Drawing.Point(442, 18);
            this.gbNivEstag_8.Name = "gbNivEstag_8";
            this.gbNivEstag_8.Size = new System.Drawing.Size(94, 22);
            this.gbNivEstag_8.TabIndex = 70;
            // 
            // gbNivEstag_9
            // 
            this.gbNivEstag_9.Text = "Mãe social";
            this.gbNivEstag_9.VlrChecked = "9";
            this.gbNivEstag_9.UseVisualStyleBackColor = true;
            this.gbNivEstag_9.Location = new System.Drawing.Point(542, 18);
            this.gbNivEstag_9.Name = "gbNivEstag_9";
            this.gbNivEstag_9.Size = new System.Drawing.Size(110, 22);
            this.gbNivEstag_9.TabIndex = 71;
            // 
            // chBxEstagObrig
            // 
            this.chBxEstagObrig.Text = "Estágio obrigatório";
            this.chBxEstagObrig.UseVisualStyleBackColor = true;
            this.chBxEstagObrig.VlrChecked = "S";
            this.chBxEstagObrig.VlrUnChecked = "N";
            this.chBxEstagObrig.Location = new System.Drawing.Point(180, 293);
            this.chBxEstagObrig.Name = "chBxEstagObrig";
            this.chBxEstagObrig.Size = new System.Drawing.Size(200, 22);
            this.chBxEstagObrig.TabIndex = 72;
            // 
            // label26
            // 
            this.label26.Text = "Área de atuação:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label26.Location = new System.Drawing.Point(420, 295);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(120, 20);
            this.label26.TabIndex = 73;
            // 
            // edtEstagAtuac
            // 
            this.edtEstagAtuac.Location = new System.Drawing.Point(545, 293);
            this.edtEstagAtuac.Name = "edtEstagAtuac";
            this.edtEstagAtuac.Size = new System.Drawing.Size(250, 23);
            this.edtEstagAtuac.TabIndex = 74;
            // 
            // label27
            // 
            this.label27.Text = "Apólice de seguro:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label27.Location = new System.Drawing.Point(15, 327);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(160, 20);
            this.label27.TabIndex = 75;
            // 
            // edtEstagSegur
            // 
            this.edtEstagSegur.Location = new System.Drawing.Point(180, 325);
            this.edtEstagSegur.Name = "edtEstagSegur";
            this.edtEstagSegur.Size = new System.Drawing.Size(200, 23);
            this.edtEstagSegur.TabIndex = 76;
            // 
            // label28
            // 
            this.label28.Text = "CPF do supervisor:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label28.Location = new System.Drawing.Point(420, 327);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(120, 20);
            this.label28.TabIndex = 77;
            // 
            // edtEstagSuperv
            // 
            this.edtEstagSuperv.Location = new System.Drawing.Point(545, 325);
            this.edtEstagSuperv.Name = "edtEstagSuperv";
            this.edtEstagSuperv.Size = new System.Drawing.Size(120, 23);
            this.edtEstagSuperv.TabIndex = 78;
            // 
            // label29
            // 
            this.label29.Text = "Local de trabalho:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label29.Location = new System.Drawing.Point(15, 359);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(160, 20);
            this.label29.TabIndex = 79;
            // 
            // edtEstagLocTrab
            // 
            this.edtEstagLocTrab.Location = new System.Drawing.Point(180, 357);
            this.edtEstagLocTrab.Name = "edtEstagLocTrab";
            this.edtEstagLocTrab.Size = new System.Drawing.Size(400, 23);
            this.edtEstagLocTrab.TabIndex = 80;
            // 
            // frmServiVincuEX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmServiVincuEX";
            this.Text = "Dados complementares do vínculo";
            this.Shown += new System.EventHandler(this.frmServiVincuEX_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabControl1.PerformLayout();
            this.tabGeral.ResumeLayout(false);
            this.tabGeral.PerformLayout();
            this.tabSiope.ResumeLayout(false);
            this.tabSiope.PerformLayout();
            this.tabESocial.ResumeLayout(false);
            this.tabESocial.PerformLayout();
            this.gbNivEstag.ResumeLayout(false);
            this.gbNivEstag.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
