namespace Folha.forms
{
    partial class frmTipoEvento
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
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtApelido;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_V;
        public Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_D;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtFormEvt;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtEvtVinc;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnEvtVinc;
        public System.Windows.Forms.TextBox edtDescEvtVinc;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtRefer;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtNatEsocial;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtElemEfet;
        private System.Windows.Forms.Label label10;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtElemContr;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicINSS;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicIPM;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicIRRF;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicDecim;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicFeria;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicRais;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicLicPrem;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxExbRefer;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxEhMarCons;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxEhDeducao;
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
            this.edtApelido = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.rbTipo_V = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipo_D = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.edtFormEvt = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtEvtVinc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnEvtVinc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescEvtVinc = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.edtRefer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtNatEsocial = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtElemEfet = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtElemContr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxAplicINSS = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicIPM = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicIRRF = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicDecim = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicFeria = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicRais = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicLicPrem = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxExbRefer = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxEhMarCons = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxEhDeducao = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAtivo = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(620, 632);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 596);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBxAtivo);
            this.panel1.Controls.Add(this.chBxEhDeducao);
            this.panel1.Controls.Add(this.chBxEhMarCons);
            this.panel1.Controls.Add(this.chBxExbRefer);
            this.panel1.Controls.Add(this.chBxAplicLicPrem);
            this.panel1.Controls.Add(this.chBxAplicRais);
            this.panel1.Controls.Add(this.chBxAplicFeria);
            this.panel1.Controls.Add(this.chBxAplicDecim);
            this.panel1.Controls.Add(this.chBxAplicIRRF);
            this.panel1.Controls.Add(this.chBxAplicIPM);
            this.panel1.Controls.Add(this.chBxAplicINSS);
            this.panel1.Controls.Add(this.edtElemContr);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtElemEfet);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtNatEsocial);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtRefer);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtDescEvtVinc);
            this.panel1.Controls.Add(this.btnEvtVinc);
            this.panel1.Controls.Add(this.edtEvtVinc);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtFormEvt);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.rbTipo_D);
            this.panel1.Controls.Add(this.rbTipo_V);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtApelido);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(614, 586);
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
            this.edtDescricao.Size = new System.Drawing.Size(380, 23);
            this.edtDescricao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Descrição resumida:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtApelido
            // 
            this.edtApelido.Location = new System.Drawing.Point(180, 79);
            this.edtApelido.Name = "edtApelido";
            this.edtApelido.Size = new System.Drawing.Size(160, 23);
            this.edtApelido.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Tipo:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            // 
            // rbTipo_V
            // 
            this.rbTipo_V.Text = "Vantagem";
            this.rbTipo_V.VlrChecked = "V";
            this.rbTipo_V.UseVisualStyleBackColor = true;
            this.rbTipo_V.Location = new System.Drawing.Point(180, 111);
            this.rbTipo_V.Name = "rbTipo_V";
            this.rbTipo_V.Size = new System.Drawing.Size(94, 22);
            this.rbTipo_V.TabIndex = 7;
            // 
            // rbTipo_D
            // 
            this.rbTipo_D.Text = "Desconto";
            this.rbTipo_D.VlrChecked = "D";
            this.rbTipo_D.UseVisualStyleBackColor = true;
            this.rbTipo_D.Location = new System.Drawing.Point(284, 111);
            this.rbTipo_D.Name = "rbTipo_D";
            this.rbTipo_D.Size = new System.Drawing.Size(94, 22);
            this.rbTipo_D.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Text = "Fórmula principal:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 9;
            // 
            // edtFormEvt
            // 
            this.edtFormEvt.Multiline = true;
            this.edtFormEvt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtFormEvt.Location = new System.Drawing.Point(180, 143);
            this.edtFormEvt.Name = "edtFormEvt";
            this.edtFormEvt.Size = new System.Drawing.Size(380, 60);
            this.edtFormEvt.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Text = "Evento vinculado:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 217);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 11;
            // 
            // edtEvtVinc
            // 
            this.edtEvtVinc.Location = new System.Drawing.Point(180, 215);
            this.edtEvtVinc.Name = "edtEvtVinc";
            this.edtEvtVinc.Size = new System.Drawing.Size(70, 23);
            this.edtEvtVinc.TabIndex = 12;
            // 
            // btnEvtVinc
            // 
            this.btnEvtVinc.Text = "...";
            this.btnEvtVinc.TabStop = false;
            this.btnEvtVinc.UseVisualStyleBackColor = true;
            this.btnEvtVinc.Location = new System.Drawing.Point(252, 214);
            this.btnEvtVinc.Name = "btnEvtVinc";
            this.btnEvtVinc.Size = new System.Drawing.Size(28, 25);
            this.btnEvtVinc.TabIndex = 13;
            // 
            // edtDescEvtVinc
            // 
            this.edtDescEvtVinc.ReadOnly = true;
            this.edtDescEvtVinc.TabStop = false;
            this.edtDescEvtVinc.Location = new System.Drawing.Point(282, 215);
            this.edtDescEvtVinc.Name = "edtDescEvtVinc";
            this.edtDescEvtVinc.Size = new System.Drawing.Size(280, 23);
            this.edtDescEvtVinc.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.Text = "Ref. complementar:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(15, 249);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 15;
            // 
            // edtRefer
            // 
            this.edtRefer.Location = new System.Drawing.Point(180, 247);
            this.edtRefer.Name = "edtRefer";
            this.edtRefer.Size = new System.Drawing.Size(100, 23);
            this.edtRefer.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.Text = "Natureza eSocial:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(15, 281);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 20);
            this.label8.TabIndex = 17;
            // 
            // edtNatEsocial
            // 
            this.edtNatEsocial.Location = new System.Drawing.Point(180, 279);
            this.edtNatEsocial.Name = "edtNatEsocial";
            this.edtNatEsocial.Size = new System.Drawing.Size(80, 23);
            this.edtNatEsocial.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.Text = "Elemento efetivos:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(15, 313);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 20);
            this.label9.TabIndex = 19;
            // 
            // edtElemEfet
            // 
            this.edtElemEfet.Location = new System.Drawing.Point(180, 311);
            this.edtElemEfet.Name = "edtElemEfet";
            this.edtElemEfet.Size = new System.Drawing.Size(100, 23);
            this.edtElemEfet.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.Text = "Elemento contratados:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(15, 345);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 20);
            this.label10.TabIndex = 21;
            // 
            // edtElemContr
            // 
            this.edtElemContr.Location = new System.Drawing.Point(180, 343);
            this.edtElemContr.Name = "edtElemContr";
            this.edtElemContr.Size = new System.Drawing.Size(100, 23);
            this.edtElemContr.TabIndex = 22;
            // 
            // chBxAplicINSS
            // 
            this.chBxAplicINSS.Text = "Aplicar INSS";
            this.chBxAplicINSS.UseVisualStyleBackColor = true;
            this.chBxAplicINSS.VlrChecked = "1";
            this.chBxAplicINSS.VlrUnChecked = "2";
            this.chBxAplicINSS.Location = new System.Drawing.Point(180, 375);
            this.chBxAplicINSS.Name = "chBxAplicINSS";
            this.chBxAplicINSS.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicINSS.TabIndex = 23;
            // 
            // chBxAplicIPM
            // 
            this.chBxAplicIPM.Text = "Aplicar Prev. Municipal";
            this.chBxAplicIPM.UseVisualStyleBackColor = true;
            this.chBxAplicIPM.VlrChecked = "1";
            this.chBxAplicIPM.VlrUnChecked = "2";
            this.chBxAplicIPM.Location = new System.Drawing.Point(380, 375);
            this.chBxAplicIPM.Name = "chBxAplicIPM";
            this.chBxAplicIPM.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicIPM.TabIndex = 24;
            // 
            // chBxAplicIRRF
            // 
            this.chBxAplicIRRF.Text = "Aplicar IRRF";
            this.chBxAplicIRRF.UseVisualStyleBackColor = true;
            this.chBxAplicIRRF.VlrChecked = "1";
            this.chBxAplicIRRF.VlrUnChecked = "2";
            this.chBxAplicIRRF.Location = new System.Drawing.Point(180, 407);
            this.chBxAplicIRRF.Name = "chBxAplicIRRF";
            this.chBxAplicIRRF.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicIRRF.TabIndex = 25;
            // 
            // chBxAplicDecim
            // 
            this.chBxAplicDecim.Text = "Base do décimo";
            this.chBxAplicDecim.UseVisualStyleBackColor = true;
            this.chBxAplicDecim.VlrChecked = "1";
            this.chBxAplicDecim.VlrUnChecked = "2";
            this.chBxAplicDecim.Location = new System.Drawing.Point(380, 407);
            this.chBxAplicDecim.Name = "chBxAplicDecim";
            this.chBxAplicDecim.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicDecim.TabIndex = 26;
            // 
            // chBxAplicFeria
            // 
            this.chBxAplicFeria.Text = "Base de férias";
            this.chBxAplicFeria.UseVisualStyleBackColor = true;
            this.chBxAplicFeria.VlrChecked = "1";
            this.chBxAplicFeria.VlrUnChecked = "2";
            this.chBxAplicFeria.Location = new System.Drawing.Point(180, 439);
            this.chBxAplicFeria.Name = "chBxAplicFeria";
            this.chBxAplicFeria.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicFeria.TabIndex = 27;
            // 
            // chBxAplicRais
            // 
            this.chBxAplicRais.Text = "Base p/ RAIS";
            this.chBxAplicRais.UseVisualStyleBackColor = true;
            this.chBxAplicRais.VlrChecked = "1";
            this.chBxAplicRais.VlrUnChecked = "2";
            this.chBxAplicRais.Location = new System.Drawing.Point(380, 439);
            this.chBxAplicRais.Name = "chBxAplicRais";
            this.chBxAplicRais.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicRais.TabIndex = 28;
            // 
            // chBxAplicLicPrem
            // 
            this.chBxAplicLicPrem.Text = "Base p/ Lic. Prêmio";
            this.chBxAplicLicPrem.UseVisualStyleBackColor = true;
            this.chBxAplicLicPrem.VlrChecked = "1";
            this.chBxAplicLicPrem.VlrUnChecked = "2";
            this.chBxAplicLicPrem.Location = new System.Drawing.Point(180, 471);
            this.chBxAplicLicPrem.Name = "chBxAplicLicPrem";
            this.chBxAplicLicPrem.Size = new System.Drawing.Size(190, 22);
            this.chBxAplicLicPrem.TabIndex = 29;
            // 
            // chBxExbRefer
            // 
            this.chBxExbRefer.Text = "Exibir referência";
            this.chBxExbRefer.UseVisualStyleBackColor = true;
            this.chBxExbRefer.VlrChecked = "1";
            this.chBxExbRefer.VlrUnChecked = "2";
            this.chBxExbRefer.Location = new System.Drawing.Point(380, 471);
            this.chBxExbRefer.Name = "chBxExbRefer";
            this.chBxExbRefer.Size = new System.Drawing.Size(190, 22);
            this.chBxExbRefer.TabIndex = 30;
            // 
            // chBxEhMarCons
            // 
            this.chBxEhMarCons.Text = "Margem p/ consignado";
            this.chBxEhMarCons.UseVisualStyleBackColor = true;
            this.chBxEhMarCons.VlrChecked = "1";
            this.chBxEhMarCons.VlrUnChecked = "2";
            this.chBxEhMarCons.Location = new System.Drawing.Point(180, 503);
            this.chBxEhMarCons.Name = "chBxEhMarCons";
            this.chBxEhMarCons.Size = new System.Drawing.Size(190, 22);
            this.chBxEhMarCons.TabIndex = 31;
            // 
            // chBxEhDeducao
            // 
            this.chBxEhDeducao.Text = "Dedução na conta";
            this.chBxEhDeducao.UseVisualStyleBackColor = true;
            this.chBxEhDeducao.VlrChecked = "1";
            this.chBxEhDeducao.VlrUnChecked = "2";
            this.chBxEhDeducao.Location = new System.Drawing.Point(380, 503);
            this.chBxEhDeducao.Name = "chBxEhDeducao";
            this.chBxEhDeducao.Size = new System.Drawing.Size(190, 22);
            this.chBxEhDeducao.TabIndex = 32;
            // 
            // chBxAtivo
            // 
            this.chBxAtivo.Text = "Evento ativo";
            this.chBxAtivo.UseVisualStyleBackColor = true;
            this.chBxAtivo.VlrChecked = "1";
            this.chBxAtivo.VlrUnChecked = "2";
            this.chBxAtivo.Location = new System.Drawing.Point(180, 535);
            this.chBxAtivo.Name = "chBxAtivo";
            this.chBxAtivo.Size = new System.Drawing.Size(190, 22);
            this.chBxAtivo.TabIndex = 33;
            // 
            // frmTipoEvento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmTipoEvento";
            this.Text = "Cadastro de Tipos de Eventos";
            this.Shown += new System.EventHandler(this.frmTipoEvento_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
