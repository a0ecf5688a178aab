namespace Folha.forms
{
    partial class frmServi
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.edtAplelido = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtCPF = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.edtNasc_Data = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtTpSang = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnTpSangue = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.label6 = new System.Windows.Forms.Label();
            this.edtMae = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtPai = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtCodEstCivil = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnEstCivil = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDesEstCivil = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCodRaca = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnRacaCor = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescRaca = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.edtCodInstruc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnGrauInst = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescInstrucao = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.edtCodNacion = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnNacion = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescNacion = new System.Windows.Forms.TextBox();
            this.lblNasc_Cidade = new System.Windows.Forms.Label();
            this.edtNasc_Cidade = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lblNasc_Estad = new System.Windows.Forms.Label();
            this.edtNasc_Estado = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label12 = new System.Windows.Forms.Label();
            this.edtCodCidNasc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnCodCidNasc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.EdtDescMunicNascEsocial = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.edtEnd_Rua = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label14 = new System.Windows.Forms.Label();
            this.edtEnd_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label15 = new System.Windows.Forms.Label();
            this.edtEnd_CEP = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.edtEnd_Bairro = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label17 = new System.Windows.Forms.Label();
            this.edtEnd_Cidade = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label20 = new System.Windows.Forms.Label();
            this.edtEnd_Estado = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label21 = new System.Windows.Forms.Label();
            this.edtCodCidEnd = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnCodCidEnd = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.EdtDescMunicEnderEsocial = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.edtTelefone = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label23 = new System.Windows.Forms.Label();
            this.edtEmail = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbSexo_Masc = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbSexo_Femin = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gb_TipDefic = new System.Windows.Forms.GroupBox();
            this.rbDefic_Nenhum = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbDefic_Fisica = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbDefic_Auditiva = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbDefic_Visual = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbDefic_Mental = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbDefic_Multipla = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbDefic_Reabilit = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.edtRg_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label25 = new System.Windows.Forms.Label();
            this.edtRg_Orgao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label26 = new System.Windows.Forms.Label();
            this.edtRG_Data = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label27 = new System.Windows.Forms.Label();
            this.edtTit_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label28 = new System.Windows.Forms.Label();
            this.edtTitZona = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label29 = new System.Windows.Forms.Label();
            this.edtTit_Secao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label30 = new System.Windows.Forms.Label();
            this.edtTit_Uf = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label31 = new System.Windows.Forms.Label();
            this.edtCTPS_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label32 = new System.Windows.Forms.Label();
            this.edtCTPS_Serie = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label33 = new System.Windows.Forms.Label();
            this.edtCTPS_DRT = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label34 = new System.Windows.Forms.Label();
            this.edtCTPS_Data = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label35 = new System.Windows.Forms.Label();
            this.edtHab_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label36 = new System.Windows.Forms.Label();
            this.edtHab_Cat = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label37 = new System.Windows.Forms.Label();
            this.edtHab_Valid = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label38 = new System.Windows.Forms.Label();
            this.edtRegNasc_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label39 = new System.Windows.Forms.Label();
            this.edtRegNasc_Folha = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label40 = new System.Windows.Forms.Label();
            this.edtRegNasc_Livro = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label41 = new System.Windows.Forms.Label();
            this.edtRegCon_Numer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label42 = new System.Windows.Forms.Label();
            this.edtRegCon_Orgao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label43 = new System.Windows.Forms.Label();
            this.edtReservista = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label44 = new System.Windows.Forms.Label();
            this.edtPasep = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label45 = new System.Windows.Forms.Label();
            this.edtCodVincRais = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnVincRais = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescVincRais = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.edtBanco = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnCtasUG = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.lblDescBco = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.edtAgencia = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label48 = new System.Windows.Forms.Label();
            this.edtConta = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.gbTpConta = new System.Windows.Forms.GroupBox();
            this.rbTpCta_CC = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTpCta_Poup = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTpCta_CtSal = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.painEscConta = new System.Windows.Forms.Panel();
            this.lblContaCpoExtra = new System.Windows.Forms.Label();
            this.btnBuscCpoExtr = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.btnCpExtSiope = new System.Windows.Forms.Button();
            this.btnCpExtESoc = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.edtObserv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.tabControlVincul = new System.Windows.Forms.TabControl();
            this.tabVinc = new System.Windows.Forms.TabPage();
            this.tabEvFixo = new System.Windows.Forms.TabPage();
            this.tabAfast = new System.Windows.Forms.TabPage();
            this.listVinculos = new System.Windows.Forms.DataGridView();
            this.btnNovVincul = new System.Windows.Forms.Button();
            this.btnImpVinc = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblSetor = new System.Windows.Forms.Label();
            this.lblSecao = new System.Windows.Forms.Label();
            this.lblCargo = new System.Windows.Forms.Label();
            this.lblFuncao = new System.Windows.Forms.Label();
            this.lblQtdHor = new System.Windows.Forms.Label();
            this.lblQtdProgr = new System.Windows.Forms.Label();
            this.lblQtdVale = new System.Windows.Forms.Label();
            this.lblInicPerAquis = new System.Windows.Forms.Label();
            this.listEvFixo = new System.Windows.Forms.DataGridView();
            this.btnNovEvent = new System.Windows.Forms.Button();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnExcEvent = new System.Windows.Forms.Button();
            this.btnDirecEvt = new System.Windows.Forms.Button();
            this.label50 = new System.Windows.Forms.Label();
            this.edtVlrBruto = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.edtVlrDesc = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.edtVlrLiquido = new System.Windows.Forms.TextBox();
            this.listAfast = new System.Windows.Forms.DataGridView();
            this.btnNovAfast = new System.Windows.Forms.Button();
            this.btnAltAfast = new System.Windows.Forms.Button();
            this.btnExcAfast = new System.Windows.Forms.Button();
            this.gb_Observ = new System.Windows.Forms.GroupBox();
            this.listObs = new System.Windows.Forms.DataGridView();
            this.btnNovObs = new System.Windows.Forms.Button();
            this.btnAltObs = new System.Windows.Forms.Button();
            this.btnExcObs = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbListFunc_Ativ = new System.Windows.Forms.RadioButton();
            this.rbListFunc_Inat = new System.Windows.Forms.RadioButton();
            this.rbListFunc_Pend = new System.Windows.Forms.RadioButton();
            this.BtnUO = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            System.Windows.Forms.Label lblCap1 = new System.Windows.Forms.Label();
            this.edtSecret = new System.Windows.Forms.TextBox();
            this.listaServ = new System.Windows.Forms.DataGridView();
            System.Windows.Forms.Label lblCap2 = new System.Windows.Forms.Label();
            this.edtMatricula = new System.Windows.Forms.TextBox();
            this.chBxBloqFunc = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.tabControlServ = new System.Windows.Forms.TabControl();
            this.tabServDadPess = new System.Windows.Forms.TabPage();
            this.tabComplem = new System.Windows.Forms.TabPage();
            this.tbVincEmpreg = new System.Windows.Forms.TabPage();
            this.tbInfExtras = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.listVinculos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEvFixo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAfast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listObs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaServ)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb_TipDefic.SuspendLayout();
            this.gbTpConta.SuspendLayout();
            this.painEscConta.SuspendLayout();
            this.tabControlVincul.SuspendLayout();
            this.tabVinc.SuspendLayout();
            this.tabEvFixo.SuspendLayout();
            this.tabAfast.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gb_Observ.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabControlServ.SuspendLayout();
            this.tabServDadPess.SuspendLayout();
            this.tabComplem.SuspendLayout();
            this.tbVincEmpreg.SuspendLayout();
            this.tbInfExtras.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(1014, 660);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControlServ);
            this.panel1.Controls.Add(this.chBxBloqFunc);
            this.panel1.Controls.Add(this.edtMatricula);
            this.panel1.Controls.Add(lblCap2);
            this.panel1.Controls.Add(this.listaServ);
            this.panel1.Controls.Add(this.edtSecret);
            this.panel1.Controls.Add(lblCap1);
            this.panel1.Controls.Add(this.BtnUO);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Location = new System.Drawing.Point(3, 4);
            this.panel1.Size = new System.Drawing.Size(1008, 611);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 620);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Click += new System.EventHandler(this.BtnCancelarClick);
            // 
            // label1
            // 
            this.label1.Text = "Nome:";
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Size = new System.Drawing.Size(70, 18);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // edtNome
            // 
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.Location = new System.Drawing.Point(80, 8);
            this.edtNome.Size = new System.Drawing.Size(330, 23);
            this.edtNome.Name = "edtNome";
            this.edtNome.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Apelido:";
            this.label2.AutoSize = false;
            this.label2.Location = new System.Drawing.Point(414, 11);
            this.label2.Size = new System.Drawing.Size(60, 18);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            // 
            // edtAplelido
            // 
            this.edtAplelido.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtAplelido.Location = new System.Drawing.Point(476, 8);
            this.edtAplelido.Size = new System.Drawing.Size(170, 23);
            this.edtAplelido.Name = "edtAplelido";
            this.edtAplelido.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "CPF:";
            this.label3.AutoSize = false;
            this.label3.Location = new System.Drawing.Point(8, 41);
            this.label3.Size = new System.Drawing.Size(70, 18);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            // 
            // edtCPF
            // 
            this.edtCPF.Mask = "999\\.999\\.999-99";
            this.edtCPF.RemMask = false;
            this.edtCPF.Location = new System.Drawing.Point(80, 38);
            this.edtCPF.Size = new System.Drawing.Size(110, 23);
            this.edtCPF.Name = "edtCPF";
            this.edtCPF.TabIndex = 5;
            this.edtCPF.Leave += new System.EventHandler(this.EdtCPFLeave);
            // 
            // label4
            // 
            this.label4.Text = "Nascimento:";
            this.label4.AutoSize = false;
            this.label4.Location = new System.Drawing.Point(194, 41);
            this.label4.Size = new System.Drawing.Size(80, 18);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            // 
            // edtNasc_Data
            // 
            this.edtNasc_Data.Mask = "99/99/9999";
            this.edtNasc_Data.RemMask = false;
            this.edtNasc_Data.Location = new System.Drawing.Point(276, 38);
            this.edtNasc_Data.Size = new System.Drawing.Size(90, 23);
            this.edtNasc_Data.Name = "edtNasc_Data";
            this.edtNasc_Data.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Text = "Tp. sangue:";
            this.label5.AutoSize = false;
            this.label5.Location = new System.Drawing.Point(370, 41);
            this.label5.Size = new System.Drawing.Size(76, 18);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            // 
            // edtTpSang
            // 
            this.edtTpSang.Location = new System.Drawing.Point(448, 38);
            this.edtTpSang.Size = new System.Drawing.Size(40, 23);
            this.edtTpSang.Name = "edtTpSang";
            this.edtTpSang.TabIndex = 9;
            // 
            // btnTpSangue
            // 
            this.btnTpSangue.Text = "...";
            this.btnTpSangue.TabStop = false;
            this.btnTpSangue.UseVisualStyleBackColor = true;
            this.btnTpSangue.Location = new System.Drawing.Point(492, 38);
            this.btnTpSangue.Size = new System.Drawing.Size(28, 25);
            this.btnTpSangue.Name = "btnTpSangue";
            this.btnTpSangue.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Text = "Mãe:";
            this.label6.AutoSize = false;
            this.label6.Location = new System.Drawing.Point(8, 71);
            this.label6.Size = new System.Drawing.Size(70, 18);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            // 
            // edtMae
            // 
            this.edtMae.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtMae.Location = new System.Drawing.Point(80, 68);
            this.edtMae.Size = new System.Drawing.Size(330, 23);
            this.edtMae.Name = "edtMae";
            this.edtMae.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.Text = "Pai:";
            this.label7.AutoSize = false;
            this.label7.Location = new System.Drawing.Point(8, 101);
            this.label7.Size = new System.Drawing.Size(70, 18);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            // 
            // edtPai
            // 
            this.edtPai.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtPai.Location = new System.Drawing.Point(80, 98);
            this.edtPai.Size = new System.Drawing.Size(330, 23);
            this.edtPai.Name = "edtPai";
            this.edtPai.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.Text = "Est. civil:";
            this.label8.AutoSize = false;
            this.label8.Location = new System.Drawing.Point(8, 131);
            this.label8.Size = new System.Drawing.Size(70, 18);
            this.label8.Name = "label8";
            this.label8.TabIndex = 15;
            // 
            // edtCodEstCivil
            // 
            this.edtCodEstCivil.Location = new System.Drawing.Point(80, 128);
            this.edtCodEstCivil.Size = new System.Drawing.Size(40, 23);
            this.edtCodEstCivil.Name = "edtCodEstCivil";
            this.edtCodEstCivil.TabIndex = 16;
            // 
            // btnEstCivil
            // 
            this.btnEstCivil.Text = "...";
            this.btnEstCivil.TabStop = false;
            this.btnEstCivil.UseVisualStyleBackColor = true;
            this.btnEstCivil.Location = new System.Drawing.Point(124, 128);
            this.btnEstCivil.Size = new System.Drawing.Size(28, 25);
            this.btnEstCivil.Name = "btnEstCivil";
            this.btnEstCivil.TabIndex = 17;
            // 
            // edtDesEstCivil
            // 
            this.edtDesEstCivil.ReadOnly = true;
            this.edtDesEstCivil.TabStop = false;
            this.edtDesEstCivil.Location = new System.Drawing.Point(156, 128);
            this.edtDesEstCivil.Size = new System.Drawing.Size(180, 23);
            this.edtDesEstCivil.Name = "edtDesEstCivil";
            this.edtDesEstCivil.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.Text = "Raça/cor:";
            this.label9.AutoSize = false;
            this.label9.Location = new System.Drawing.Point(340, 131);
            this.label9.Size = new System.Drawing.Size(66, 18);
            this.label9.Name = "label9";
            this.label9.TabIndex = 19;
            // 
            // edtCodRaca
            // 
            this.edtCodRaca.Location = new System.Drawing.Point(408, 128);
            this.edtCodRaca.Size = new System.Drawing.Size(40, 23);
            this.edtCodRaca.Name = "edtCodRaca";
            this.edtCodRaca.TabIndex = 20;
            // 
            // btnRacaCor
            // 
            this.btnRacaCor.Text = "...";
            this.btnRacaCor.TabStop = false;
            this.btnRacaCor.UseVisualStyleBackColor = true;
            this.btnRacaCor.Location = new System.Drawing.Point(452, 128);
            this.btnRacaCor.Size = new System.Drawing.Size(28, 25);
            this.btnRacaCor.Name = "btnRacaCor";
            this.btnRacaCor.TabIndex = 21;
            // 
            // edtDescRaca
            // 
            this.edtDescRaca.ReadOnly = true;
            this.edtDescRaca.TabStop = false;
            this.edtDescRaca.Location = new System.Drawing.Point(484, 128);
            this.edtDescRaca.Size = new System.Drawing.Size(150, 23);
            this.edtDescRaca.Name = "edtDescRaca";
            this.edtDescRaca.TabIndex = 22;
            // 
            // label10
            // 
            this.label10.Text = "Instrução:";
            this.label10.AutoSize = false;
            this.label10.Location = new System.Drawing.Point(8, 161);
            this.label10.Size = new System.Drawing.Size(70, 18);
            this.label10.Name = "label10";
            this.label10.TabIndex = 23;
            // 
            // edtCodInstruc
            // 
            this.edtCodInstruc.Location = new System.Drawing.Point(80, 158);
            this.edtCodInstruc.Size = new System.Drawing.Size(40, 23);
            this.edtCodInstruc.Name = "edtCodInstruc";
            this.edtCodInstruc.TabIndex = 24;
            // 
            // btnGrauInst
            // 
            this.btnGrauInst.Text = "...";
            this.btnGrauInst.TabStop = false;
            this.btnGrauInst.UseVisualStyleBackColor = true;
            this.btnGrauInst.Location = new System.Drawing.Point(124, 158);
            this.btnGrauInst.Size = new System.Drawing.Size(28, 25);
            this.btnGrauInst.Name = "btnGrauInst";
            this.btnGrauInst.TabIndex = 25;
            // 
            // edtDescInstrucao
            // 
            this.edtDescInstrucao.ReadOnly = true;
            this.edtDescInstrucao.TabStop = false;
            this.edtDescInstrucao.Location = new System.Drawing.Point(156, 158);
            this.edtDescInstrucao.Size = new System.Drawing.Size(180, 23);
            this.edtDescInstrucao.Name = "edtDescInstrucao";
            this.edtDescInstrucao.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.Text = "Nacionalid.:";
            this.label11.AutoSize = false;
            this.label11.Location = new System.Drawing.Point(340, 161);
            this.label11.Size = new System.Drawing.Size(66, 18);
            this.label11.Name = "label11";
            this.label11.TabIndex = 27;
            // 
            // edtCodNacion
            // 
            this.edtCodNacion.Location = new System.Drawing.Point(408, 158);
            this.edtCodNacion.Size = new System.Drawing.Size(40, 23);
            this.edtCodNacion.Name = "edtCodNacion";
            this.edtCodNacion.TabIndex = 28;
            this.edtCodNacion.Enter += new System.EventHandler(this.edtCodNacion_Enter);
            // 
            // btnNacion
            // 
            this.btnNacion.Text = "...";
            this.btnNacion.TabStop = false;
            this.btnNacion.UseVisualStyleBackColor = true;
            this.btnNacion.Location = new System.Drawing.Point(452, 158);
            this.btnNacion.Size = new System.Drawing.Size(28, 25);
            this.btnNacion.Name = "btnNacion";
            this.btnNacion.TabIndex = 29;
            this.btnNacion.Click += new System.EventHandler(this.btnNacion_Click);
            // 
            // edtDescNacion
            // 
            this.edtDescNacion.ReadOnly = true;
            this.edtDescNacion.TabStop = false;
            this.edtDescNacion.Location = new System.Drawing.Point(484, 158);
            this.edtDescNacion.Size = new System.Drawing.Size(150, 23);
            this.edtDescNacion.Name = "edtDescNacion";
            this.edtDescNacion.TabIndex = 30;
            // 
            // lblNasc_Cidade
            // 
            this.lblNasc_Cidade.Text = "Cidade Nascimento:";
            this.lblNasc_Cidade.AutoSize = false;
            this.lblNasc_Cidade.Location = new System.Drawing.Point(8, 191);
            this.lblNasc_Cidade.Size = new System.Drawing.Size(150, 18);
            this.lblNasc_Cidade.Name = "lblNasc_Cidade";
            this.lblNasc_Cidade.TabIndex = 31;
            // 
            // edtNasc_Cidade
            // 
            this.edtNasc_Cidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNasc_Cidade.Location = new System.Drawing.Point(160, 188);
            this.edtNasc_Cidade.Size = new System.Drawing.Size(230, 23);
            this.edtNasc_Cidade.Name = "edtNasc_Cidade";
            this.edtNasc_Cidade.TabIndex = 32;
            // 
            // lblNasc_Estad
            // 
            this.lblNasc_Estad.Text = "UF:";
            this.lblNasc_Estad.AutoSize = false;
            this.lblNasc_Estad.Location = new System.Drawing.Point(396, 191);
            this.lblNasc_Estad.Size = new System.Drawing.Size(30, 18);
            this.lblNasc_Estad.Name = "lblNasc_Estad";
            this.lblNasc_Estad.TabIndex = 33;
            // 
            // edtNasc_Estado
            // 
            this.edtNasc_Estado.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNasc_Estado.Location = new System.Drawing.Point(428, 188);
            this.edtNasc_Estado.Size = new System.Drawing.Size(36, 23);
            this.edtNasc_Estado.Name = "edtNasc_Estado";
            this.edtNasc_Estado.TabIndex = 34;
            // 
            // label12
            // 
            this.label12.Text = "Munic. (eSocial):";
            this.label12.AutoSize = false;
            this.label12.Location = new System.Drawing.Point(468, 191);
            this.label12.Size = new System.Drawing.Size(96, 18);
            this.label12.Name = "label12";
            this.label12.TabIndex = 35;
            // 
            // edtCodCidNasc
            // 
            this.edtCodCidNasc.Location = new System.Drawing.Point(566, 188);
            this.edtCodCidNasc.Size = new System.Drawing.Size(60, 23);
            this.edtCodCidNasc.Name = "edtCodCidNasc";
            this.edtCodCidNasc.TabIndex = 36;
            // 
            // btnCodCidNasc
            // 
            this.btnCodCidNasc.Text = "...";
            this.btnCodCidNasc.TabStop = false;
            this.btnCodCidNasc.UseVisualStyleBackColor = true;
            this.btnCodCidNasc.Location = new System.Drawing.Point(630, 188);
            this.btnCodCidNasc.Size = new System.Drawing.Size(28, 25);
            this.btnCodCidNasc.Name = "btnCodCidNasc";
            this.btnCodCidNasc.TabIndex = 37;
            this.btnCodCidNasc.Click += new System.EventHandler(this.btnCodCidNasc_Click);
            // 
            // EdtDescMunicNascEsocial
            // 
            this.EdtDescMunicNascEsocial.ReadOnly = true;
            this.EdtDescMunicNascEsocial.TabStop = false;
            this.EdtDescMunicNascEsocial.Location = new System.Drawing.Point(662, 188);
            this.EdtDescMunicNascEsocial.Size = new System.Drawing.Size(110, 23);
            this.EdtDescMunicNascEsocial.Name = "EdtDescMunicNascEsocial";
            this.EdtDescMunicNascEsocial.TabIndex = 38;
            // 
            // label13
            // 
            this.label13.Text = "Endereço:";
            this.label13.AutoSize = false;
            this.label13.Location = new System.Drawing.Point(8, 221);
            this.label13.Size = new System.Drawing.Size(70, 18);
            this.label13.Name = "label13";
            this.label13.TabIndex = 39;
            // 
            // edtEnd_Rua
            // 
            this.edtEnd_Rua.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtEnd_Rua.Location = new System.Drawing.Point(80, 218);
            this.edtEnd_Rua.Size = new System.Drawing.Size(330, 23);
            this.edtEnd_Rua.Name = "edtEnd_Rua";
            this.edtEnd_Rua.TabIndex = 40;
            // 
            // label14
            // 
            this.label14.Text = "Número:";
            this.label14.AutoSize = false;
            this.label14.Location = new System.Drawing.Point(414, 221);
            this.label14.Size = new System.Drawing.Size(56, 18);
            this.label14.Name = "label14";
            this.label14.TabIndex = 41;
            // 
            // edtEnd_Numer
            // 
            this.edtEnd_Numer.Location = new System.Drawing.Point(472, 218);
            this.edtEnd_Numer.Size = new System.Drawing.Size(70, 23);
            this.edtEnd_Numer.Name = "edtEnd_Numer";
            this.edtEnd_Numer.TabIndex = 42;
            // 
            // label15
            // 
            this.label15.Text = "CEP:";
            this.label15.AutoSize = false;
            this.label15.Location = new System.Drawing.Point(546, 221);
            this.label15.Size = new System.Drawing.Size(36, 18);
            this.label15.Name = "label15";
            this.label15.TabIndex = 43;
            // 
            // edtEnd_CEP
            // 
            this.edtEnd_CEP.Mask = "99999-999";
            this.edtEnd_CEP.RemMask = false;
            this.edtEnd_CEP.Location = new System.Drawing.Point(584, 218);
            this.edtEnd_CEP.Size = new System.Drawing.Size(80, 23);
            this.edtEnd_CEP.Name = "edtEnd_CEP";
            this.edtEnd_CEP.TabIndex = 44;
            // 
            // label16
            // 
            this.label16.Text = "Bairro:";
            this.label16.AutoSize = false;
            this.label16.Location = new System.Drawing.Point(8, 251);
            this.label16.Size = new System.Drawing.Size(70, 18);
            this.label16.Name = "label16";
            this.label16.TabIndex = 45;
            // 
            // edtEnd_Bairro
            // 
            this.edtEnd_Bairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtEnd_Bairro.Location = new System.Drawing.Point(80, 248);
            this.edtEnd_Bairro.Size = new System.Drawing.Size(200, 23);
            this.edtEnd_Bairro.Name = "edtEnd_Bairro";
            this.edtEnd_Bairro.TabIndex = 46;
            // 
            // label17
            // 
            this.label17.Text = "Cidade:";
            this.label17.AutoSize = false;
            this.label17.Location = new System.Drawing.Point(284, 251);
            this.label17.Size = new System.Drawing.Size(52, 18);
            this.label17.Name = "label17";
            this.label17.TabIndex = 47;
            // 
            // edtEnd_Cidade
            // 
            this.edtEnd_Cidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtEnd_Cidade.Location = new System.Drawing.Point(338, 248);
            this.edtEnd_Cidade.Size = new System.Drawing.Size(190, 23);
            this.edtEnd_Cidade.Name = "edtEnd_Cidade";
            this.edtEnd_Cidade.TabIndex = 48;
            // 
            // label20
            // 
            this.label20.Text = "UF:";
            this.label20.AutoSize = false;
            this.label20.Location = new System.Drawing.Point(532, 251);
            this.label20.Size = new System.Drawing.Size(30, 18);
            this.label20.Name = "label20";
            this.label20.TabIndex = 49;
            // 
            // edtEnd_Estado
            // 
            this.edtEnd_Estado.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtEnd_Estado.Location = new System.Drawing.Point(564, 248);
            this.edtEnd_Estado.Size = new System.Drawing.Size(36, 23);
            this.edtEnd_Estado.Name = "edtEnd_Estado";
            this.edtEnd_Estado.TabIndex = 50;
            // 
            // label21
            // 
            this.label21.Text = "Munic. end.:";
            this.label21.AutoSize = false;
            this.label21.Location = new System.Drawing.Point(8, 281);
            this.label21.Size = new System.Drawing.Size(70, 18);
            this.label21.Name = "label21";
            this.label21.TabIndex = 51;
            // 
            // edtCodCidEnd
            // 
            this.edtCodCidEnd.Location = new System.Drawing.Point(80, 278);
            this.edtCodCidEnd.Size = new System.Drawing.Size(60, 23);
            this.edtCodCidEnd.Name = "edtCodCidEnd";
            this.edtCodCidEnd.TabIndex = 52;
            // 
            // btnCodCidEnd
            // 
            this.btnCodCidEnd.Text = "...";
            this.btnCodCidEnd.TabStop = false;
            this.btnCodCidEnd.UseVisualStyleBackColor = true;
            this.btnCodCidEnd.Location = new System.Drawing.Point(144, 278);
            this.btnCodCidEnd.Size = new System.Drawing.Size(28, 25);
            this.btnCodCidEnd.Name = "btnCodCidEnd";
            this.btnCodCidEnd.TabIndex = 53;
            this.btnCodCidEnd.Click += new System.EventHandler(this.btnCodCidEnd_Click);
            // 
            // EdtDescMunicEnderEsocial
            // 
            this.EdtDescMunicEnderEsocial.ReadOnly = true;
            this.EdtDescMunicEnderEsocial.TabStop = false;
            this.EdtDescMunicEnderEsocial.Location = new System.Drawing.Point(176, 278);
            this.EdtDescMunicEnderEsocial.Size = new System.Drawing.Size(240, 23);
            this.EdtDescMunicEnderEsocial.Name = "EdtDescMunicEnderEsocial";
            this.EdtDescMunicEnderEsocial.TabIndex = 54;
            // 
            // label22
            // 
            this.label22.Text = "Telefone:";
            this.label22.AutoSize = false;
            this.label22.Location = new System.Drawing.Point(8, 311);
            this.label22.Size = new System.Drawing.Size(70, 18);
            this.label22.Name = "label22";
            this.label22.TabIndex = 55;
            // 
            // edtTelefone
            // 
            this.edtTelefone.Mask = "(99)99999-9999";
            this.edtTelefone.RemMask = false;
            this.edtTelefone.Location = new System.Drawing.Point(80, 308);
            this.edtTelefone.Size = new System.Drawing.Size(120, 23);
            this.edtTelefone.Name = "edtTelefone";
            this.edtTelefone.TabIndex = 56;
            // 
            // label23
            // 
            this.label23.Text = "E-mail:";
            this.label23.AutoSize = false;
            this.label23.Location = new System.Drawing.Point(204, 311);
            this.label23.Size = new System.Drawing.Size(50, 18);
            this.label23.Name = "label23";
            this.label23.TabIndex = 57;
            // 
            // edtEmail
            // 
            this.edtEmail.Location = new System.Drawing.Point(256, 308);
            this.edtEmail.Size = new System.Drawing.Size(330, 23);
            this.edtEmail.Name = "edtEmail";
            this.edtEmail.TabIndex = 58;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbSexo_Femin);
            this.groupBox1.Controls.Add(this.rbSexo_Masc);
            this.groupBox1.Text = "Sexo";
            this.groupBox1.Location = new System.Drawing.Point(8, 342);
            this.groupBox1.Size = new System.Drawing.Size(190, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabIndex = 59;
            // 
            // rbSexo_Masc
            // 
            this.rbSexo_Masc.Text = "Masculino";
            this.rbSexo_Masc.VlrChecked = "1";
            this.rbSexo_Masc.UseVisualStyleBackColor = true;
            this.rbSexo_Masc.Location = new System.Drawing.Point(10, 18);
            this.rbSexo_Masc.Size = new System.Drawing.Size(90, 22);
            this.rbSexo_Masc.Name = "rbSexo_Masc";
            this.rbSexo_Masc.TabIndex = 60;
            // 
            // rbSexo_Femin
            // 
            this.rbSexo_Femin.Text = "Feminino";
            this.rbSexo_Femin.VlrChecked = "2";
            this.rbSexo_Femin.UseVisualStyleBackColor = true;
            this.rbSexo_Femin.Location = new System.Drawing.Point(100, 18);
            this.rbSexo_Femin.Size = new System.Drawing.Size(86, 22);
            this.rbSexo_Femin.Name = "rbSexo_Femin";
            this.rbSexo_Femin.TabIndex = 61;
            // 
            // gb_TipDefic
            // 
            this.gb_TipDefic.Controls.Add(this.rbDefic_Reabilit);
            this.gb_TipDefic.Controls.Add(this.rbDefic_Multipla);
            this.gb_TipDefic.Controls.Add(this.rbDefic_Mental);
            this.gb_TipDefic.Controls.Add(this.rbDefic_Visual);
            this.gb_TipDefic.Controls.Add(this.rbDefic_Auditiva);
            this.gb_TipDefic.Controls.Add(this.rbDefic_Fisica);
            this.gb_TipDefic.Controls.Add(this.rbDefic_Nenhum);
            this.gb_TipDefic.Text = "Deficiência";
            this.gb_TipDefic.Location = new System.Drawing.Point(204, 342);
            this.gb_TipDefic.Size = new System.Drawing.Size(460, 70);
            this.gb_TipDefic.Name = "gb_TipDefic";
            this.gb_TipDefic.TabIndex = 62;
            // 
            // rbDefic_Nenhum
            // 
            this.rbDefic_Nenhum.Text = "Nenhuma";
            this.rbDefic_Nenhum.VlrChecked = "1";
            this.rbDefic_Nenhum.UseVisualStyleBackColor = true;
            this.rbDefic_Nenhum.Location = new System.Drawing.Point(10, 18);
            this.rbDefic_Nenhum.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Nenhum.Name = "rbDefic_Nenhum";
            this.rbDefic_Nenhum.TabIndex = 63;
            // 
            // rbDefic_Fisica
            // 
            this.rbDefic_Fisica.Text = "Física";
            this.rbDefic_Fisica.VlrChecked = "2";
            this.rbDefic_Fisica.UseVisualStyleBackColor = true;
            this.rbDefic_Fisica.Location = new System.Drawing.Point(120, 18);
            this.rbDefic_Fisica.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Fisica.Name = "rbDefic_Fisica";
            this.rbDefic_Fisica.TabIndex = 64;
            // 
            // rbDefic_Auditiva
            // 
            this.rbDefic_Auditiva.Text = "Auditiva";
            this.rbDefic_Auditiva.VlrChecked = "3";
            this.rbDefic_Auditiva.UseVisualStyleBackColor = true;
            this.rbDefic_Auditiva.Location = new System.Drawing.Point(230, 18);
            this.rbDefic_Auditiva.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Auditiva.Name = "rbDefic_Auditiva";
            this.rbDefic_Auditiva.TabIndex = 65;
            // 
            // rbDefic_Visual
            // 
            this.rbDefic_Visual.Text = "Visual";
            this.rbDefic_Visual.VlrChecked = "4";
            this.rbDefic_Visual.UseVisualStyleBackColor = true;
            this.rbDefic_Visual.Location = new System.Drawing.Point(340, 18);
            this.rbDefic_Visual.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Visual.Name = "rbDefic_Visual";
            this.rbDefic_Visual.TabIndex = 66;
            // 
            // rbDefic_Mental
            // 
            this.rbDefic_Mental.Text = "Mental";
            this.rbDefic_Mental.VlrChecked = "5";
            this.rbDefic_Mental.UseVisualStyleBackColor = true;
            this.rbDefic_Mental.Location = new System.Drawing.Point(10, 42);
            this.rbDefic_Mental.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Mental.Name = "rbDefic_Mental";
            this.rbDefic_Mental.TabIndex = 67;
            // 
            // rbDefic_Multipla
            // 
            this.rbDefic_Multipla.Text = "Múltipla";
            this.rbDefic_Multipla.VlrChecked = "6";
            this.rbDefic_Multipla.UseVisualStyleBackColor = true;
            this.rbDefic_Multipla.Location = new System.Drawing.Point(120, 42);
            this.rbDefic_Multipla.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Multipla.Name = "rbDefic_Multipla";
            this.rbDefic_Multipla.TabIndex = 68;
            // 
            // rbDefic_Reabilit
            // 
            this.rbDefic_Reabilit.Text = "Reabilitado";
            this.rbDefic_Reabilit.VlrChecked = "7";
            this.rbDefic_Reabilit.UseVisualStyleBackColor = true;
            this.rbDefic_Reabilit.Location = new System.Drawing.Point(230, 42);
            this.rbDefic_Reabilit.Size = new System.Drawing.Size(106, 22);
            this.rbDefic_Reabilit.Name = "rbDefic_Reabilit";
            this.rbDefic_Reabilit.TabIndex = 69;
            // 
            // label24
            // 
            this.label24.Text = "RG:";
            this.label24.AutoSize = false;
            this.label24.Location = new System.Drawing.Point(8, 11);
            this.label24.Size = new System.Drawing.Size(70, 18);
            this.label24.Name = "label24";
            this.label24.TabIndex = 70;
            // 
            // edtRg_Numer
            // 
            this.edtRg_Numer.Location = new System.Drawing.Point(80, 8);
            this.edtRg_Numer.Size = new System.Drawing.Size(120, 23);
            this.edtRg_Numer.Name = "edtRg_Numer";
            this.edtRg_Numer.TabIndex = 71;
            // 
            // label25
            // 
            this.label25.Text = "Órgão:";
            this.label25.AutoSize = false;
            this.label25.Location = new System.Drawing.Point(204, 11);
            this.label25.Size = new System.Drawing.Size(46, 18);
            this.label25.Name = "label25";
            this.label25.TabIndex = 72;
            // 
            // edtRg_Orgao
            // 
            this.edtRg_Orgao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtRg_Orgao.Location = new System.Drawing.Point(252, 8);
            this.edtRg_Orgao.Size = new System.Drawing.Size(70, 23);
            this.edtRg_Orgao.Name = "edtRg_Orgao";
            this.edtRg_Orgao.TabIndex = 73;
            // 
            // label26
            // 
            this.label26.Text = "Emissão:";
            this.label26.AutoSize = false;
            this.label26.Location = new System.Drawing.Point(326, 11);
            this.label26.Size = new System.Drawing.Size(58, 18);
            this.label26.Name = "label26";
            this.label26.TabIndex = 74;
            // 
            // edtRG_Data
            // 
            this.edtRG_Data.Mask = "99/99/9999";
            this.edtRG_Data.RemMask = false;
            this.edtRG_Data.Location = new System.Drawing.Point(386, 8);
            this.edtRG_Data.Size = new System.Drawing.Size(90, 23);
            this.edtRG_Data.Name = "edtRG_Data";
            this.edtRG_Data.TabIndex = 75;
            // 
            // label27
            // 
            this.label27.Text = "Título:";
            this.label27.AutoSize = false;
            this.label27.Location = new System.Drawing.Point(8, 41);
            this.label27.Size = new System.Drawing.Size(70, 18);
            this.label27.Name = "label27";
            this.label27.TabIndex = 76;
            // 
            // edtTit_Numer
            // 
            this.edtTit_Numer.Location = new System.Drawing.Point(80, 38);
            this.edtTit_Numer.Size = new System.Drawing.Size(120, 23);
            this.edtTit_Numer.Name = "edtTit_Numer";
            this.edtTit_Numer.TabIndex = 77;
            this.edtTit_Numer.Leave += new System.EventHandler(this.EdtTit_NumerLeave);
            // 
            // label28
            // 
            this.label28.Text = "Zona:";
            this.label28.AutoSize = false;
            this.label28.Location = new System.Drawing.Point(204, 41);
            this.label28.Size = new System.Drawing.Size(46, 18);
            this.label28.Name = "label28";
            this.label28.TabIndex = 78;
            // 
            // edtTitZona
            // 
            this.edtTitZona.Location = new System.Drawing.Point(252, 38);
            this.edtTitZona.Size = new System.Drawing.Size(60, 23);
            this.edtTitZona.Name = "edtTitZona";
            this.edtTitZona.TabIndex = 79;
            // 
            // label29
            // 
            this.label29.Text = "Seção:";
            this.label29.AutoSize = false;
            this.label29.Location = new System.Drawing.Point(316, 41);
            this.label29.Size = new System.Drawing.Size(46, 18);
            this.label29.Name = "label29";
            this.label29.TabIndex = 80;
            // 
            // edtTit_Secao
            // 
            this.edtTit_Secao.Location = new System.Drawing.Point(364, 38);
            this.edtTit_Secao.Size = new System.Drawing.Size(60, 23);
            this.edtTit_Secao.Name = "edtTit_Secao";
            this.edtTit_Secao.TabIndex = 81;
            // 
            // label30
            // 
            this.label30.Text = "UF:";
            this.label30.AutoSize = false;
            this.label30.Location = new System.Drawing.Point(428, 41);
            this.label30.Size = new System.Drawing.Size(30, 18);
            this.label30.Name = "label30";
            this.label30.TabIndex = 82;
            // 
            // edtTit_Uf
            // 
            this.edtTit_Uf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtTit_Uf.Location = new System.Drawing.Point(460, 38);
            this.edtTit_Uf.Size = new System.Drawing.Size(36, 23);
            this.edtTit_Uf.Name = "edtTit_Uf";
            this.edtTit_Uf.TabIndex = 83;
            // 
            // label31
            // 
            this.label31.Text = "CTPS:";
            this.label31.AutoSize = false;
            this.label31.Location = new System.Drawing.Point(8, 71);
            this.label31.Size = new System.Drawing.Size(70, 18);
            this.label31.Name = "label31";
            this.label31.TabIndex = 84;
            // 
            // edtCTPS_Numer
            // 
            this.edtCTPS_Numer.Location = new System.Drawing.Point(80, 68);
            this.edtCTPS_Numer.Size = new System.Drawing.Size(100, 23);
            this.edtCTPS_Numer.Name = "edtCTPS_Numer";
            this.edtCTPS_Numer.TabIndex = 85;
            // 
            // label32
            // 
            this.label32.Text = "Série:";
            this.label32.AutoSize = false;
            this.label32.Location = new System.Drawing.Point(184, 71);
            this.label32.Size = new System.Drawing.Size(46, 18);
            this.label32.Name = "label32";
            this.label32.TabIndex = 86;
            // 
            // edtCTPS_Serie
            // 
            this.edtCTPS_Serie.Location = new System.Drawing.Point(232, 68);
            this.edtCTPS_Serie.Size = new System.Drawing.Size(60, 23);
            this.edtCTPS_Serie.Name = "edtCTPS_Serie";
            this.edtCTPS_Serie.TabIndex = 87;
            // 
            // label33
            // 
            this.label33.Text = "UF/DRT:";
            this.label33.AutoSize = false;
            this.label33.Location = new System.Drawing.Point(296, 71);
            this.label33.Size = new System.Drawing.Size(56, 18);
            this.label33.Name = "label33";
            this.label33.TabIndex = 88;
            // 
            // edtCTPS_DRT
            // 
            this.edtCTPS_DRT.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCTPS_DRT.Location = new System.Drawing.Point(354, 68);
            this.edtCTPS_DRT.Size = new System.Drawing.Size(50, 23);
            this.edtCTPS_DRT.Name = "edtCTPS_DRT";
            this.edtCTPS_DRT.TabIndex = 89;
            // 
            // label34
            // 
            this.label34.Text = "Emissão:";
            this.label34.AutoSize = false;
            this.label34.Location = new System.Drawing.Point(408, 71);
            this.label34.Size = new System.Drawing.Size(58, 18);
            this.label34.Name = "label34";
            this.label34.TabIndex = 90;
            // 
            // edtCTPS_Data
            // 
            this.edtCTPS_Data.Mask = "99/99/9999";
            this.edtCTPS_Data.RemMask = false;
            this.edtCTPS_Data.Location = new System.Drawing.Point(468, 68);
            this.edtCTPS_Data.Size = new System.Drawing.Size(90, 23);
            this.edtCTPS_Data.Name = "edtCTPS_Data";
            this.edtCTPS_Data.TabIndex = 91;
            // 
            // label35
            // 
            this.label35.Text = "Habilitação:";
            this.label35.AutoSize = false;
            this.label35.Location = new System.Drawing.Point(8, 101);
            this.label35.Size = new System.Drawing.Size(70, 18);
            this.label35.Name = "label35";
            this.label35.TabIndex = 92;
            // 
            // edtHab_Numer
            // 
            this.edtHab_Numer.Location = new System.Drawing.Point(80, 98);
            this.edtHab_Numer.Size = new System.Drawing.Size(120, 23);
            this.edtHab_Numer.Name = "edtHab_Numer";
            this.edtHab_Numer.TabIndex = 93;
            // 
            // label36
            // 
            this.label36.Text = "Categ.:";
            this.label36.AutoSize = false;
            this.label36.Location = new System.Drawing.Point(204, 101);
            this.label36.Size = new System.Drawing.Size(46, 18);
            this.label36.Name = "label36";
            this.label36.TabIndex = 94;
            // 
            // edtHab_Cat
            // 
            this.edtHab_Cat.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtHab_Cat.Location = new System.Drawing.Point(252, 98);
            this.edtHab_Cat.Size = new System.Drawing.Size(40, 23);
            this.edtHab_Cat.Name = "edtHab_Cat";
            this.edtHab_Cat.TabIndex = 95;
            // 
            // label37
            // 
            this.label37.Text = "Validade:";
            this.label37.AutoSize = false;
            this.label37.Location = new System.Drawing.Point(296, 101);
            this.label37.Size = new System.Drawing.Size(60, 18);
            this.label37.Name = "label37";
            this.label37.TabIndex = 96;
            // 
            // edtHab_Valid
            // 
            this.edtHab_Valid.Mask = "99/99/9999";
            this.edtHab_Valid.RemMask = false;
            this.edtHab_Valid.Location = new System.Drawing.Point(358, 98);
            this.edtHab_Valid.Size = new System.Drawing.Size(90, 23);
            this.edtHab_Valid.Name = "edtHab_Valid";
            this.edtHab_Valid.TabIndex = 97;
            // 
            // label38
            // 
            this.label38.Text = "Reg. nasc.:";
            this.label38.AutoSize = false;
            this.label38.Location = new System.Drawing.Point(8, 131);
            this.label38.Size = new System.Drawing.Size(70, 18);
            this.label38.Name = "label38";
            this.label38.TabIndex = 98;
            // 
            // edtRegNasc_Numer
            // 
            this.edtRegNasc_Numer.Location = new System.Drawing.Point(80, 128);
            this.edtRegNasc_Numer.Size = new System.Drawing.Size(100, 23);
            this.edtRegNasc_Numer.Name = "edtRegNasc_Numer";
            this.edtRegNasc_Numer.TabIndex = 99;
            // 
            // label39
            // 
            this.label39.Text = "Folha:";
            this.label39.AutoSize = false;
            this.label39.Location = new System.Drawing.Point(184, 131);
            this.label39.Size = new System.Drawing.Size(46, 18);
            this.label39.Name = "label39";
            this.label39.TabIndex = 100;
            // 
            // edtRegNasc_Folha
            // 
            this.edtRegNasc_Folha.Location = new System.Drawing.Point(232, 128);
            this.edtRegNasc_Folha.Size = new System.Drawing.Size(60, 23);
            this.edtRegNasc_Folha.Name = "edtRegNasc_Folha";
            this.edtRegNasc_Folha.TabIndex = 101;
            // 
            // label40
            // 
            this.label40.Text = "Livro:";
            this.label40.AutoSize = false;
            this.label40.Location = new System.Drawing.Point(296, 131);
            this.label40.Size = new System.Drawing.Size(46, 18);
            this.label40.Name = "label40";
            this.label40.TabIndex = 102;
            // 
            // edtRegNasc_Livro
            // 
            this.edtRegNasc_Livro.Location = new System.Drawing.Point(344, 128);
            this.edtRegNasc_Livro.Size = new System.Drawing.Size(60, 23);
            this.edtRegNasc_Livro.Name = "edtRegNasc_Livro";
            this.edtRegNasc_Livro.TabIndex = 103;
            // 
            // label41
            // 
            this.label41.Text = "Reg. conselho:";
            this.label41.AutoSize = false;
            this.label41.Location = new System.Drawing.Point(8, 161);
            this.label41.Size = new System.Drawing.Size(90, 18);
            this.label41.Name = "label41";
            this.label41.TabIndex = 104;
            // 
            // edtRegCon_Numer
            // 
            this.edtRegCon_Numer.Location = new System.Drawing.Point(100, 158);
            this.edtRegCon_Numer.Size = new System.Drawing.Size(120, 23);
            this.edtRegCon_Numer.Name = "edtRegCon_Numer";
            this.edtRegCon_Numer.TabIndex = 105;
            // 
            // label42
            // 
            this.label42.Text = "Órgão:";
            this.label42.AutoSize = false;
            this.label42.Location = new System.Drawing.Point(224, 161);
            this.label42.Size = new System.Drawing.Size(46, 18);
            this.label42.Name = "label42";
            this.label42.TabIndex = 106;
            // 
            // edtRegCon_Orgao
            // 
            this.edtRegCon_Orgao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtRegCon_Orgao.Location = new System.Drawing.Point(272, 158);
            this.edtRegCon_Orgao.Size = new System.Drawing.Size(80, 23);
            this.edtRegCon_Orgao.Name = "edtRegCon_Orgao";
            this.edtRegCon_Orgao.TabIndex = 107;
            // 
            // label43
            // 
            this.label43.Text = "Reservista:";
            this.label43.AutoSize = false;
            this.label43.Location = new System.Drawing.Point(356, 161);
            this.label43.Size = new System.Drawing.Size(70, 18);
            this.label43.Name = "label43";
            this.label43.TabIndex = 108;
            // 
            // edtReservista
            // 
            this.edtReservista.Location = new System.Drawing.Point(428, 158);
            this.edtReservista.Size = new System.Drawing.Size(120, 23);
            this.edtReservista.Name = "edtReservista";
            this.edtReservista.TabIndex = 109;
            // 
            // label44
            // 
            this.label44.Text = "PASEP:";
            this.label44.AutoSize = false;
            this.label44.Location = new System.Drawing.Point(8, 191);
            this.label44.Size = new System.Drawing.Size(70, 18);
            this.label44.Name = "label44";
            this.label44.TabIndex = 110;
            // 
            // edtPasep
            // 
            this.edtPasep.Mask = "999\\.99999\\.99-9";
            this.edtPasep.RemMask = false;
            this.edtPasep.Location = new System.Drawing.Point(80, 188);
            this.edtPasep.Size = new System.Drawing.Size(120, 23);
            this.edtPasep.Name = "edtPasep";
            this.edtPasep.TabIndex = 111;
            this.edtPasep.Leave += new System.EventHandler(this.EdtPasepLeave);
            // 
            // label45
            // 
            this.label45.Text = "Vínc. RAIS:";
            this.label45.AutoSize = false;
            this.label45.Location = new System.Drawing.Point(204, 191);
            this.label45.Size = new System.Drawing.Size(70, 18);
            this.label45.Name = "label45";
            this.label45.TabIndex = 112;
            // 
            // edtCodVincRais
            // 
            this.edtCodVincRais.Location = new System.Drawing.Point(276, 188);
            this.edtCodVincRais.Size = new System.Drawing.Size(40, 23);
            this.edtCodVincRais.Name = "edtCodVincRais";
            this.edtCodVincRais.TabIndex = 113;
            // 
            // btnVincRais
            // 
            this.btnVincRais.Text = "...";
            this.btnVincRais.TabStop = false;
            this.btnVincRais.UseVisualStyleBackColor = true;
            this.btnVincRais.Location = new System.Drawing.Point(320, 188);
            this.btnVincRais.Size = new System.Drawing.Size(28, 25);
            this.btnVincRais.Name = "btnVincRais";
            this.btnVincRais.TabIndex = 114;
            // 
            // edtDescVincRais
            // 
            this.edtDescVincRais.ReadOnly = true;
            this.edtDescVincRais.TabStop = false;
            this.edtDescVincRais.Location = new System.Drawing.Point(352, 188);
            this.edtDescVincRais.Size = new System.Drawing.Size(250, 23);
            this.edtDescVincRais.Name = "edtDescVincRais";
            this.edtDescVincRais.TabIndex = 115;
            // 
            // label46
            // 
            this.label46.Text = "Banco:";
            this.label46.AutoSize = false;
            this.label46.Location = new System.Drawing.Point(8, 221);
            this.label46.Size = new System.Drawing.Size(70, 18);
            this.label46.Name = "label46";
            this.label46.TabIndex = 116;
            // 
            // edtBanco
            // 
            this.edtBanco.Location = new System.Drawing.Point(80, 218);
            this.edtBanco.Size = new System.Drawing.Size(50, 23);
            this.edtBanco.Name = "edtBanco";
            this.edtBanco.TabIndex = 117;
            this.edtBanco.Leave += new System.EventHandler(this.EdtBancoLeave);
            this.edtBanco.Enter += new System.EventHandler(this.edtBanco_Enter);
            // 
            // btnCtasUG
            // 
            this.btnCtasUG.Text = "...";
            this.btnCtasUG.TabStop = false;
            this.btnCtasUG.UseVisualStyleBackColor = true;
            this.btnCtasUG.Location = new System.Drawing.Point(134, 218);
            this.btnCtasUG.Size = new System.Drawing.Size(28, 25);
            this.btnCtasUG.Name = "btnCtasUG";
            this.btnCtasUG.TabIndex = 118;
            // 
            // lblDescBco
            // 
            this.lblDescBco.Text = "";
            this.lblDescBco.AutoSize = false;
            this.lblDescBco.Location = new System.Drawing.Point(212, 221);
            this.lblDescBco.Size = new System.Drawing.Size(300, 18);
            this.lblDescBco.Name = "lblDescBco";
            this.lblDescBco.TabIndex = 119;
            // 
            // label47
            // 
            this.label47.Text = "Agência:";
            this.label47.AutoSize = false;
            this.label47.Location = new System.Drawing.Point(8, 251);
            this.label47.Size = new System.Drawing.Size(70, 18);
            this.label47.Name = "label47";
            this.label47.TabIndex = 120;
            // 
            // edtAgencia
            // 
            this.edtAgencia.Location = new System.Drawing.Point(80, 248);
            this.edtAgencia.Size = new System.Drawing.Size(80, 23);
            this.edtAgencia.Name = "edtAgencia";
            this.edtAgencia.TabIndex = 121;
            // 
            // label48
            // 
            this.label48.Text = "Conta:";
            this.label48.AutoSize = false;
            this.label48.Location = new System.Drawing.Point(164, 251);
            this.label48.Size = new System.Drawing.Size(46, 18);
            this.label48.Name = "label48";
            this.label48.TabIndex = 122;
            // 
            // edtConta
            // 
            this.edtConta.Location = new System.Drawing.Point(212, 248);
            this.edtConta.Size = new System.Drawing.Size(130, 23);
            this.edtConta.Name = "edtConta";
            this.edtConta.TabIndex = 123;
            // 
            // gbTpConta
            // 
            this.gbTpConta.Controls.Add(this.rbTpCta_CtSal);
            this.gbTpConta.Controls.Add(this.rbTpCta_Poup);
            this.gbTpConta.Controls.Add(this.rbTpCta_CC);
            this.gbTpConta.Text = "Tipo de conta";
            this.gbTpConta.Location = new System.Drawing.Point(8, 278);
            this.gbTpConta.Size = new System.Drawing.Size(330, 46);
            this.gbTpConta.Name = "gbTpConta";
            this.gbTpConta.TabIndex = 124;
            // 
            // rbTpCta_CC
            // 
            this.rbTpCta_CC.Text = "Corrente";
            this.rbTpCta_CC.VlrChecked = "C";
            this.rbTpCta_CC.UseVisualStyleBackColor = true;
            this.rbTpCta_CC.Location = new System.Drawing.Point(10, 18);
            this.rbTpCta_CC.Size = new System.Drawing.Size(100, 22);
            this.rbTpCta_CC.Name = "rbTpCta_CC";
            this.rbTpCta_CC.TabIndex = 125;
            // 
            // rbTpCta_Poup
            // 
            this.rbTpCta_Poup.Text = "Poupança";
            this.rbTpCta_Poup.VlrChecked = "P";
            this.rbTpCta_Poup.UseVisualStyleBackColor = true;
            this.rbTpCta_Poup.Location = new System.Drawing.Point(115, 18);
            this.rbTpCta_Poup.Size = new System.Drawing.Size(100, 22);
            this.rbTpCta_Poup.Name = "rbTpCta_Poup";
            this.rbTpCta_Poup.TabIndex = 126;
            // 
            // rbTpCta_CtSal
            // 
            this.rbTpCta_CtSal.Text = "Salário";
            this.rbTpCta_CtSal.VlrChecked = "S";
            this.rbTpCta_CtSal.UseVisualStyleBackColor = true;
            this.rbTpCta_CtSal.Location = new System.Drawing.Point(220, 18);
            this.rbTpCta_CtSal.Size = new System.Drawing.Size(100, 22);
            this.rbTpCta_CtSal.Name = "rbTpCta_CtSal";
            this.rbTpCta_CtSal.TabIndex = 127;
            // 
            // painEscConta
            // 
            this.painEscConta.Controls.Add(this.btnBuscCpoExtr);
            this.painEscConta.Controls.Add(this.lblContaCpoExtra);
            this.painEscConta.Visible = false;
            this.painEscConta.Location = new System.Drawing.Point(346, 278);
            this.painEscConta.Size = new System.Drawing.Size(320, 46);
            this.painEscConta.Name = "painEscConta";
            this.painEscConta.TabIndex = 128;
            // 
            // lblContaCpoExtra
            // 
            this.lblContaCpoExtra.Text = "";
            this.lblContaCpoExtra.AutoSize = false;
            this.lblContaCpoExtra.Location = new System.Drawing.Point(4, 4);
            this.lblContaCpoExtra.Size = new System.Drawing.Size(250, 18);
            this.lblContaCpoExtra.Name = "lblContaCpoExtra";
            this.lblContaCpoExtra.TabIndex = 129;
            // 
            // btnBuscCpoExtr
            // 
            this.btnBuscCpoExtr.Text = "...";
            this.btnBuscCpoExtr.TabStop = false;
            this.btnBuscCpoExtr.UseVisualStyleBackColor = true;
            this.btnBuscCpoExtr.Location = new System.Drawing.Point(260, 2);
            this.btnBuscCpoExtr.Size = new System.Drawing.Size(28, 25);
            this.btnBuscCpoExtr.Name = "btnBuscCpoExtr";
            this.btnBuscCpoExtr.TabIndex = 130;
            this.btnBuscCpoExtr.Click += new System.EventHandler(this.btnBuscCpoExtr_Click);
            // 
            // btnCpExtSiope
            // 
            this.btnCpExtSiope.Text = "Dados SIOPE do vínculo";
            this.btnCpExtSiope.UseVisualStyleBackColor = true;
            this.btnCpExtSiope.Location = new System.Drawing.Point(8, 330);
            this.btnCpExtSiope.Size = new System.Drawing.Size(180, 25);
            this.btnCpExtSiope.Name = "btnCpExtSiope";
            this.btnCpExtSiope.TabIndex = 131;
            this.btnCpExtSiope.Click += new System.EventHandler(this.btnCpExtSiope_Click);
            // 
            // btnCpExtESoc
            // 
            this.btnCpExtESoc.Text = "Dados eSocial do vínculo";
            this.btnCpExtESoc.UseVisualStyleBackColor = true;
            this.btnCpExtESoc.Location = new System.Drawing.Point(192, 330);
            this.btnCpExtESoc.Size = new System.Drawing.Size(180, 25);
            this.btnCpExtESoc.Name = "btnCpExtESoc";
            this.btnCpExtESoc.TabIndex = 132;
            this.btnCpExtESoc.Click += new System.EventHandler(this.btnCpExtESoc_Click);
            // 
            // label49
            // 
            this.label49.Text = "Observação:";
            this.label49.AutoSize = false;
            this.label49.Location = new System.Drawing.Point(8, 365);
            this.label49.Size = new System.Drawing.Size(70, 18);
            this.label49.Name = "label49";
            this.label49.TabIndex = 133;
            // 
            // edtObserv
            // 
            this.edtObserv.Multiline = true;
            this.edtObserv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtObserv.Location = new System.Drawing.Point(80, 362);
            this.edtObserv.Size = new System.Drawing.Size(560, 60);
            this.edtObserv.Name = "edtObserv";
            this.edtObserv.TabIndex = 134;
            // 
            // tabControlVincul
            // 
            this.tabControlVincul.Controls.Add(this.tabVinc);
            this.tabControlVincul.Controls.Add(this.tabEvFixo);
            this.tabControlVincul.Controls.Add(this.tabAfast);
            this.tabControlVincul.Location = new System.Drawing.Point(4, 4);
            this.tabControlVincul.Size = new System.Drawing.Size(672, 480);
            this.tabControlVincul.Name = "tabControlVincul";
            this.tabControlVincul.TabIndex = 135;
            this.tabControlVincul.SelectedIndexChanged += new System.EventHandler(this.TabControlVinculSelectedIndexChanged);
            this.tabControlVincul.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControlVincul_KeyDown);
            // 
            // tabVinc
            // 
            this.tabVinc.Controls.Add(this.groupBox3);
            this.tabVinc.Controls.Add(this.btnImpVinc);
            this.tabVinc.Controls.Add(this.btnNovVincul);
            this.tabVinc.Controls.Add(this.listVinculos);
            this.tabVinc.Text = "Vínculos";
            this.tabVinc.UseVisualStyleBackColor = true;
            this.tabVinc.Name = "tabVinc";
            this.tabVinc.TabIndex = 136;
            // 
            // tabEvFixo
            // 
            this.tabEvFixo.Controls.Add(this.edtVlrLiquido);
            this.tabEvFixo.Controls.Add(this.label52);
            this.tabEvFixo.Controls.Add(this.edtVlrDesc);
            this.tabEvFixo.Controls.Add(this.label51);
            this.tabEvFixo.Controls.Add(this.edtVlrBruto);
            this.tabEvFixo.Controls.Add(this.label50);
            this.tabEvFixo.Controls.Add(this.btnDirecEvt);
            this.tabEvFixo.Controls.Add(this.btnExcEvent);
            this.tabEvFixo.Controls.Add(this.btnAlterar);
            this.tabEvFixo.Controls.Add(this.btnNovEvent);
            this.tabEvFixo.Controls.Add(this.listEvFixo);
            this.tabEvFixo.Text = "Eventos fixos";
            this.tabEvFixo.UseVisualStyleBackColor = true;
            this.tabEvFixo.Name = "tabEvFixo";
            this.tabEvFixo.TabIndex = 137;
            // 
            // tabAfast
            // 
            this.tabAfast.Controls.Add(this.btnExcAfast);
            this.tabAfast.Controls.Add(this.btnAltAfast);
            this.tabAfast.Controls.Add(this.btnNovAfast);
            this.tabAfast.Controls.Add(this.listAfast);
            this.tabAfast.Text = "Afastamentos";
            this.tabAfast.UseVisualStyleBackColor = true;
            this.tabAfast.Name = "tabAfast";
            this.tabAfast.TabIndex = 138;
            // 
            // listVinculos
            // 
            this.listVinculos.AllowUserToAddRows = false;
            this.listVinculos.AllowUserToDeleteRows = false;
            this.listVinculos.ReadOnly = true;
            this.listVinculos.RowHeadersWidth = 25;
            this.listVinculos.MultiSelect = false;
            this.listVinculos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listVinculos.Location = new System.Drawing.Point(4, 4);
            this.listVinculos.Size = new System.Drawing.Size(652, 240);
            this.listVinculos.Name = "listVinculos";
            this.listVinculos.TabIndex = 139;
            this.listVinculos.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListVinculosCellEnter);
            this.listVinculos.DoubleClick += new System.EventHandler(this.listVinculos_DoubleClick);
            this.listVinculos.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.listVinculos_RowPrePaint);
            // 
            // btnNovVincul
            // 
            this.btnNovVincul.Text = "&Novo vínculo";
            this.btnNovVincul.UseVisualStyleBackColor = true;
            this.btnNovVincul.Location = new System.Drawing.Point(4, 250);
            this.btnNovVincul.Size = new System.Drawing.Size(150, 25);
            this.btnNovVincul.Name = "btnNovVincul";
            this.btnNovVincul.TabIndex = 140;
            this.btnNovVincul.Click += new System.EventHandler(this.BtnNovVinculClick);
            // 
            // btnImpVinc
            // 
            this.btnImpVinc.Text = "&Imprimir vínculos";
            this.btnImpVinc.UseVisualStyleBackColor = true;
            this.btnImpVinc.Location = new System.Drawing.Point(158, 250);
            this.btnImpVinc.Size = new System.Drawing.Size(150, 25);
            this.btnImpVinc.Name = "btnImpVinc";
            this.btnImpVinc.TabIndex = 141;
            this.btnImpVinc.Click += new System.EventHandler(this.btnImpVinc_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblInicPerAquis);
            this.groupBox3.Controls.Add(this.lblQtdVale);
            this.groupBox3.Controls.Add(this.lblQtdProgr);
            this.groupBox3.Controls.Add(this.lblQtdHor);
            this.groupBox3.Controls.Add(this.lblFuncao);
            this.groupBox3.Controls.Add(this.lblCargo);
            this.groupBox3.Controls.Add(this.lblSecao);
            this.groupBox3.Controls.Add(this.lblSetor);
            this.groupBox3.Text = "Vínculo selecionado";
            this.groupBox3.Location = new System.Drawing.Point(4, 282);
            this.groupBox3.Size = new System.Drawing.Size(652, 130);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabIndex = 142;
            // 
            // lblSetor
            // 
            this.lblSetor.Text = "";
            this.lblSetor.AutoSize = false;
            this.lblSetor.Location = new System.Drawing.Point(10, 20);
            this.lblSetor.Size = new System.Drawing.Size(420, 18);
            this.lblSetor.Name = "lblSetor";
            this.lblSetor.TabIndex = 143;
            // 
            // lblSecao
            // 
            this.lblSecao.Text = "";
            this.lblSecao.AutoSize = false;
            this.lblSecao.Location = new System.Drawing.Point(10, 42);
            this.lblSecao.Size = new System.Drawing.Size(420, 18);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.TabIndex = 144;
            // 
            // lblCargo
            // 
            this.lblCargo.Text = "";
            this.lblCargo.AutoSize = false;
            this.lblCargo.Location = new System.Drawing.Point(10, 64);
            this.lblCargo.Size = new System.Drawing.Size(420, 18);
            this.lblCargo.Name = "lblCargo";
            this.lblCargo.TabIndex = 145;
            // 
            // lblFuncao
            // 
            this.lblFuncao.Text = "";
            this.lblFuncao.AutoSize = false;
            this.lblFuncao.Location = new System.Drawing.Point(10, 86);
            this.lblFuncao.Size = new System.Drawing.Size(420, 18);
            this.lblFuncao.Name = "lblFuncao";
            this.lblFuncao.TabIndex = 146;
            // 
            // lblQtdHor
            // 
            this.lblQtdHor.Text = "";
            this.lblQtdHor.AutoSize = false;
            this.lblQtdHor.Location = new System.Drawing.Point(440, 20);
            this.lblQtdHor.Size = new System.Drawing.Size(200, 18);
            this.lblQtdHor.Name = "lblQtdHor";
            this.lblQtdHor.TabIndex = 147;
            // 
            // lblQtdProgr
            // 
            this.lblQtdProgr.Text = "";
            this.lblQtdProgr.AutoSize = false;
            this.lblQtdProgr.Location = new System.Drawing.Point(440, 42);
            this.lblQtdProgr.Size = new System.Drawing.Size(200, 18);
            this.lblQtdProgr.Name = "lblQtdProgr";
            this.lblQtdProgr.TabIndex = 148;
            // 
            // lblQtdVale
            // 
            this.lblQtdVale.Text = "";
            this.lblQtdVale.AutoSize = false;
            this.lblQtdVale.Location = new System.Drawing.Point(440, 64);
            this.lblQtdVale.Size = new System.Drawing.Size(200, 18);
            this.lblQtdVale.Name = "lblQtdVale";
            this.lblQtdVale.TabIndex = 149;
            // 
            // lblInicPerAquis
            // 
            this.lblInicPerAquis.Text = "";
            this.lblInicPerAquis.AutoSize = false;
            this.lblInicPerAquis.Location = new System.Drawing.Point(10, 108);
            this.lblInicPerAquis.Size = new System.Drawing.Size(630, 18);
            this.lblInicPerAquis.Name = "lblInicPerAquis";
            this.lblInicPerAquis.TabIndex = 150;
            // 
            // listEvFixo
            // 
            this.listEvFixo.AllowUserToAddRows = false;
            this.listEvFixo.AllowUserToDeleteRows = false;
            this.listEvFixo.ReadOnly = true;
            this.listEvFixo.RowHeadersWidth = 25;
            this.listEvFixo.MultiSelect = false;
            this.listEvFixo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listEvFixo.Location = new System.Drawing.Point(4, 4);
            this.listEvFixo.Size = new System.Drawing.Size(652, 330);
            this.listEvFixo.Name = "listEvFixo";
            this.listEvFixo.TabIndex = 151;
            this.listEvFixo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ListEvFixoCellFormatting);
            this.listEvFixo.DoubleClick += new System.EventHandler(this.ListEvFixoDoubleClick);
            // 
            // btnNovEvent
            // 
            this.btnNovEvent.Text = "&Novo";
            this.btnNovEvent.UseVisualStyleBackColor = true;
            this.btnNovEvent.Location = new System.Drawing.Point(4, 340);
            this.btnNovEvent.Size = new System.Drawing.Size(100, 25);
            this.btnNovEvent.Name = "btnNovEvent";
            this.btnNovEvent.TabIndex = 152;
            this.btnNovEvent.Click += new System.EventHandler(this.BtnNovEventClick);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Text = "&Alterar";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Location = new System.Drawing.Point(108, 340);
            this.btnAlterar.Size = new System.Drawing.Size(100, 25);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.TabIndex = 153;
            this.btnAlterar.Click += new System.EventHandler(this.BtnAlterarClick);
            // 
            // btnExcEvent
            // 
            this.btnExcEvent.Text = "&Excluir";
            this.btnExcEvent.UseVisualStyleBackColor = true;
            this.btnExcEvent.Location = new System.Drawing.Point(212, 340);
            this.btnExcEvent.Size = new System.Drawing.Size(100, 25);
            this.btnExcEvent.Name = "btnExcEvent";
            this.btnExcEvent.TabIndex = 154;
            this.btnExcEvent.Click += new System.EventHandler(this.BtnExcEventClick);
            // 
            // btnDirecEvt
            // 
            this.btnDirecEvt.Text = "&Destinar evento";
            this.btnDirecEvt.UseVisualStyleBackColor = true;
            this.btnDirecEvt.Location = new System.Drawing.Point(316, 340);
            this.btnDirecEvt.Size = new System.Drawing.Size(160, 25);
            this.btnDirecEvt.Name = "btnDirecEvt";
            this.btnDirecEvt.TabIndex = 155;
            this.btnDirecEvt.Click += new System.EventHandler(this.btnDirecEvt_Click);
            // 
            // label50
            // 
            this.label50.Text = "Vantagens:";
            this.label50.AutoSize = false;
            this.label50.Location = new System.Drawing.Point(4, 377);
            this.label50.Size = new System.Drawing.Size(70, 18);
            this.label50.Name = "label50";
            this.label50.TabIndex = 156;
            // 
            // edtVlrBruto
            // 
            this.edtVlrBruto.ReadOnly = true;
            this.edtVlrBruto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtVlrBruto.Location = new System.Drawing.Point(76, 374);
            this.edtVlrBruto.Size = new System.Drawing.Size(100, 23);
            this.edtVlrBruto.Name = "edtVlrBruto";
            this.edtVlrBruto.TabIndex = 157;
            // 
            // label51
            // 
            this.label51.Text = "Descontos:";
            this.label51.AutoSize = false;
            this.label51.Location = new System.Drawing.Point(180, 377);
            this.label51.Size = new System.Drawing.Size(70, 18);
            this.label51.Name = "label51";
            this.label51.TabIndex = 158;
            // 
            // edtVlrDesc
            // 
            this.edtVlrDesc.ReadOnly = true;
            this.edtVlrDesc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtVlrDesc.Location = new System.Drawing.Point(252, 374);
            this.edtVlrDesc.Size = new System.Drawing.Size(100, 23);
            this.edtVlrDesc.Name = "edtVlrDesc";
            this.edtVlrDesc.TabIndex = 159;
            // 
            // label52
            // 
            this.label52.Text = "Líquido:";
            this.label52.AutoSize = false;
            this.label52.Location = new System.Drawing.Point(356, 377);
            this.label52.Size = new System.Drawing.Size(60, 18);
            this.label52.Name = "label52";
            this.label52.TabIndex = 160;
            // 
            // edtVlrLiquido
            // 
            this.edtVlrLiquido.ReadOnly = true;
            this.edtVlrLiquido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtVlrLiquido.Location = new System.Drawing.Point(418, 374);
            this.edtVlrLiquido.Size = new System.Drawing.Size(100, 23);
            this.edtVlrLiquido.Name = "edtVlrLiquido";
            this.edtVlrLiquido.TabIndex = 161;
            // 
            // listAfast
            // 
            this.listAfast.AllowUserToAddRows = false;
            this.listAfast.AllowUserToDeleteRows = false;
            this.listAfast.ReadOnly = true;
            this.listAfast.RowHeadersWidth = 25;
            this.listAfast.MultiSelect = false;
            this.listAfast.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listAfast.Location = new System.Drawing.Point(4, 4);
            this.listAfast.Size = new System.Drawing.Size(652, 370);
            this.listAfast.Name = "listAfast";
            this.listAfast.TabIndex = 162;
            this.listAfast.DoubleClick += new System.EventHandler(this.ListAfastDoubleClick);
            // 
            // btnNovAfast
            // 
            this.btnNovAfast.Text = "&Novo";
            this.btnNovAfast.UseVisualStyleBackColor = true;
            this.btnNovAfast.Location = new System.Drawing.Point(4, 380);
            this.btnNovAfast.Size = new System.Drawing.Size(100, 25);
            this.btnNovAfast.Name = "btnNovAfast";
            this.btnNovAfast.TabIndex = 163;
            this.btnNovAfast.Click += new System.EventHandler(this.BtnNovAfastClick);
            // 
            // btnAltAfast
            // 
            this.btnAltAfast.Text = "&Alterar";
            this.btnAltAfast.UseVisualStyleBackColor = true;
            this.btnAltAfast.Location = new System.Drawing.Point(108, 380);
            this.btnAltAfast.Size = new System.Drawing.Size(100, 25);
            this.btnAltAfast.Name = "btnAltAfast";
            this.btnAltAfast.TabIndex = 164;
            this.btnAltAfast.Click += new System.EventHandler(this.BtnAltAfastClick);
            // 
            // btnExcAfast
            // 
            this.btnExcAfast.Text = "&Excluir";
            this.btnExcAfast.UseVisualStyleBackColor = true;
            this.btnExcAfast.Location = new System.Drawing.Point(212, 380);
            this.btnExcAfast.Size = new System.Drawing.Size(100, 25);
            this.btnExcAfast.Name = "btnExcAfast";
            this.btnExcAfast.TabIndex = 165;
            this.btnExcAfast.Click += new System.EventHandler(this.BtnExcAfastClick);
            // 
            // gb_Observ
            // 
            this.gb_Observ.Controls.Add(this.btnExcObs);
            this.gb_Observ.Controls.Add(this.btnAltObs);
            this.gb_Observ.Controls.Add(this.btnNovObs);
            this.gb_Observ.Controls.Add(this.listObs);
            this.gb_Observ.Text = "Observações";
            this.gb_Observ.Location = new System.Drawing.Point(4, 4);
            this.gb_Observ.Size = new System.Drawing.Size(672, 470);
            this.gb_Observ.Name = "gb_Observ";
            this.gb_Observ.TabIndex = 166;
            // 
            // listObs
            // 
            this.listObs.AllowUserToAddRows = false;
            this.listObs.AllowUserToDeleteRows = false;
            this.listObs.ReadOnly = true;
            this.listObs.RowHeadersWidth = 25;
            this.listObs.MultiSelect = false;
            this.listObs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listObs.Location = new System.Drawing.Point(8, 20);
            this.listObs.Size = new System.Drawing.Size(656, 400);
            this.listObs.Name = "listObs";
            this.listObs.TabIndex = 167;
            this.listObs.DoubleClick += new System.EventHandler(this.listObs_DoubleClick);
            // 
            // btnNovObs
            // 
            this.btnNovObs.Text = "&Nova";
            this.btnNovObs.UseVisualStyleBackColor = true;
            this.btnNovObs.Location = new System.Drawing.Point(8, 428);
            this.btnNovObs.Size = new System.Drawing.Size(100, 25);
            this.btnNovObs.Name = "btnNovObs";
            this.btnNovObs.TabIndex = 168;
            this.btnNovObs.Click += new System.EventHandler(this.btnNovObs_Click);
            // 
            // btnAltObs
            // 
            this.btnAltObs.Text = "&Alterar";
            this.btnAltObs.UseVisualStyleBackColor = true;
            this.btnAltObs.Location = new System.Drawing.Point(112, 428);
            this.btnAltObs.Size = new System.Drawing.Size(100, 25);
            this.btnAltObs.Name = "btnAltObs";
            this.btnAltObs.TabIndex = 169;
            this.btnAltObs.Click += new System.EventHandler(this.btnAltObs_Click);
            // 
            // btnExcObs
            // 
            this.btnExcObs.Text = "&Excluir";
            this.btnExcObs.UseVisualStyleBackColor = true;
            this.btnExcObs.Location = new System.Drawing.Point(216, 428);
            this.btnExcObs.Size = new System.Drawing.Size(100, 25);
            this.btnExcObs.Name = "btnExcObs";
            this.btnExcObs.TabIndex = 170;
            this.btnExcObs.Click += new System.EventHandler(this.btnExcObs_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.rbListFunc_Pend);
            this.groupBox5.Controls.Add(this.rbListFunc_Inat);
            this.groupBox5.Controls.Add(this.rbListFunc_Ativ);
            this.groupBox5.Text = "Listar";
            this.groupBox5.Location = new System.Drawing.Point(4, 4);
            this.groupBox5.Size = new System.Drawing.Size(300, 46);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabIndex = 171;
            // 
            // rbListFunc_Ativ
            // 
            this.rbListFunc_Ativ.Text = "Ativos";
            this.rbListFunc_Ativ.UseVisualStyleBackColor = true;
            this.rbListFunc_Ativ.Checked = true;
            this.rbListFunc_Ativ.TabStop = true;
            this.rbListFunc_Ativ.Location = new System.Drawing.Point(10, 18);
            this.rbListFunc_Ativ.Size = new System.Drawing.Size(92, 22);
            this.rbListFunc_Ativ.Name = "rbListFunc_Ativ";
            this.rbListFunc_Ativ.TabIndex = 172;
            this.rbListFunc_Ativ.CheckedChanged += new System.EventHandler(this.RbListFunc_PendCheckedChanged);
            // 
            // rbListFunc_Inat
            // 
            this.rbListFunc_Inat.Text = "Inativos";
            this.rbListFunc_Inat.UseVisualStyleBackColor = true;
            this.rbListFunc_Inat.Location = new System.Drawing.Point(105, 18);
            this.rbListFunc_Inat.Size = new System.Drawing.Size(92, 22);
            this.rbListFunc_Inat.Name = "rbListFunc_Inat";
            this.rbListFunc_Inat.TabIndex = 173;
            this.rbListFunc_Inat.CheckedChanged += new System.EventHandler(this.RbListFunc_PendCheckedChanged);
            // 
            // rbListFunc_Pend
            // 
            this.rbListFunc_Pend.Text = "Pendentes";
            this.rbListFunc_Pend.UseVisualStyleBackColor = true;
            this.rbListFunc_Pend.Location = new System.Drawing.Point(200, 18);
            this.rbListFunc_Pend.Size = new System.Drawing.Size(92, 22);
            this.rbListFunc_Pend.Name = "rbListFunc_Pend";
            this.rbListFunc_Pend.TabIndex = 174;
            this.rbListFunc_Pend.CheckedChanged += new System.EventHandler(this.RbListFunc_PendCheckedChanged);
            // 
            // BtnUO
            // 
            this.BtnUO.Text = "...";
            this.BtnUO.TabStop = false;
            this.BtnUO.UseVisualStyleBackColor = true;
            this.BtnUO.Location = new System.Drawing.Point(4, 56);
            this.BtnUO.Size = new System.Drawing.Size(28, 25);
            this.BtnUO.Name = "BtnUO";
            this.BtnUO.TabIndex = 175;
            this.BtnUO.Click += new System.EventHandler(this.BtnUO_Click);
            // 
            // lblCap1
            // 
            lblCap1.Text = "Unid. orçamentária:";
            lblCap1.AutoSize = false;
            lblCap1.Location = new System.Drawing.Point(36, 59);
            lblCap1.Size = new System.Drawing.Size(120, 18);
            lblCap1.Name = "lblCap1";
            lblCap1.TabIndex = 176;
            // 
            // edtSecret
            // 
            this.edtSecret.ReadOnly = true;
            this.edtSecret.TabStop = false;
            this.edtSecret.Location = new System.Drawing.Point(158, 56);
            this.edtSecret.Size = new System.Drawing.Size(60, 23);
            this.edtSecret.Name = "edtSecret";
            this.edtSecret.TabIndex = 177;
            // 
            // listaServ
            // 
            this.listaServ.AllowUserToAddRows = false;
            this.listaServ.AllowUserToDeleteRows = false;
            this.listaServ.ReadOnly = true;
            this.listaServ.RowHeadersWidth = 25;
            this.listaServ.MultiSelect = false;
            this.listaServ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listaServ.Location = new System.Drawing.Point(4, 88);
            this.listaServ.Size = new System.Drawing.Size(300, 516);
            this.listaServ.Name = "listaServ";
            this.listaServ.TabIndex = 178;
            this.listaServ.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListaServCellEnter);
            this.listaServ.Leave += new System.EventHandler(this.ListaServLeave);
            this.listaServ.Enter += new System.EventHandler(this.ListaServEnter);
            // 
            // lblCap2
            // 
            lblCap2.Text = "Matrícula:";
            lblCap2.AutoSize = false;
            lblCap2.Location = new System.Drawing.Point(312, 11);
            lblCap2.Size = new System.Drawing.Size(70, 18);
            lblCap2.Name = "lblCap2";
            lblCap2.TabIndex = 179;
            // 
            // edtMatricula
            // 
            this.edtMatricula.ReadOnly = true;
            this.edtMatricula.TabStop = false;
            this.edtMatricula.Location = new System.Drawing.Point(384, 6);
            this.edtMatricula.Size = new System.Drawing.Size(120, 23);
            this.edtMatricula.Name = "edtMatricula";
            this.edtMatricula.TabIndex = 180;
            // 
            // chBxBloqFunc
            // 
            this.chBxBloqFunc.Text = "Bloquear o servidor";
            this.chBxBloqFunc.VlrChecked = "1";
            this.chBxBloqFunc.VlrUnChecked = "2";
            this.chBxBloqFunc.UseVisualStyleBackColor = true;
            this.chBxBloqFunc.Location = new System.Drawing.Point(520, 6);
            this.chBxBloqFunc.Size = new System.Drawing.Size(250, 22);
            this.chBxBloqFunc.Name = "chBxBloqFunc";
            this.chBxBloqFunc.TabIndex = 181;
            // 
            // tabControlServ
            // 
            this.tabControlServ.Controls.Add(this.tabServDadPess);
            this.tabControlServ.Controls.Add(this.tabComplem);
            this.tabControlServ.Controls.Add(this.tbVincEmpreg);
            this.tabControlServ.Controls.Add(this.tbInfExtras);
            this.tabControlServ.Location = new System.Drawing.Point(310, 36);
            this.tabControlServ.Size = new System.Drawing.Size(692, 568);
            this.tabControlServ.Name = "tabControlServ";
            this.tabControlServ.TabIndex = 182;
            this.tabControlServ.SelectedIndexChanged += new System.EventHandler(this.TabControl1SelectedIndexChanged);
            // 
            // tabServDadPess
            // 
            this.tabServDadPess.Controls.Add(this.gb_TipDefic);
            this.tabServDadPess.Controls.Add(this.groupBox1);
            this.tabServDadPess.Controls.Add(this.edtEmail);
            this.tabServDadPess.Controls.Add(this.label23);
            this.tabServDadPess.Controls.Add(this.edtTelefone);
            this.tabServDadPess.Controls.Add(this.label22);
            this.tabServDadPess.Controls.Add(this.EdtDescMunicEnderEsocial);
            this.tabServDadPess.Controls.Add(this.btnCodCidEnd);
            this.tabServDadPess.Controls.Add(this.edtCodCidEnd);
            this.tabServDadPess.Controls.Add(this.label21);
            this.tabServDadPess.Controls.Add(this.edtEnd_Estado);
            this.tabServDadPess.Controls.Add(this.label20);
            this.tabServDadPess.Controls.Add(this.edtEnd_Cidade);
            this.tabServDadPess.Controls.Add(this.label17);
            this.tabServDadPess.Controls.Add(this.edtEnd_Bairro);
            this.tabServDadPess.Controls.Add(this.label16);
            this.tabServDadPess.Controls.Add(this.edtEnd_CEP);
            this.tabServDadPess.Controls.Add(this.label15);
            this.tabServDadPess.Controls.Add(this.edtEnd_Numer);
            this.tabServDadPess.Controls.Add(this.label14);
            this.tabServDadPess.Controls.Add(this.edtEnd_Rua);
            this.tabServDadPess.Controls.Add(this.label13);
            this.tabServDadPess.Controls.Add(this.EdtDescMunicNascEsocial);
            this.tabServDadPess.Controls.Add(this.btnCodCidNasc);
            this.tabServDadPess.Controls.Add(this.edtCodCidNasc);
            this.tabServDadPess.Controls.Add(this.label12);
            this.tabServDadPess.Controls.Add(this.edtNasc_Estado);
            this.tabServDadPess.Controls.Add(this.lblNasc_Estad);
            this.tabServDadPess.Controls.Add(this.edtNasc_Cidade);
            this.tabServDadPess.Controls.Add(this.lblNasc_Cidade);
            this.tabServDadPess.Controls.Add(this.edtDescNacion);
            this.tabServDadPess.Controls.Add(this.btnNacion);
            this.tabServDadPess.Controls.Add(this.edtCodNacion);
            this.tabServDadPess.Controls.Add(this.label11);
            this.tabServDadPess.Controls.Add(this.edtDescInstrucao);
            this.tabServDadPess.Controls.Add(this.btnGrauInst);
            this.tabServDadPess.Controls.Add(this.edtCodInstruc);
            this.tabServDadPess.Controls.Add(this.label10);
            this.tabServDadPess.Controls.Add(this.edtDescRaca);
            this.tabServDadPess.Controls.Add(this.btnRacaCor);
            this.tabServDadPess.Controls.Add(this.edtCodRaca);
            this.tabServDadPess.Controls.Add(this.label9);
            this.tabServDadPess.Controls.Add(this.edtDesEstCivil);
            this.tabServDadPess.Controls.Add(this.btnEstCivil);
            this.tabServDadPess.Controls.Add(this.edtCodEstCivil);
            this.tabServDadPess.Controls.Add(this.label8);
            this.tabServDadPess.Controls.Add(this.edtPai);
            this.tabServDadPess.Controls.Add(this.label7);
            this.tabServDadPess.Controls.Add(this.edtMae);
            this.tabServDadPess.Controls.Add(this.label6);
            this.tabServDadPess.Controls.Add(this.btnTpSangue);
            this.tabServDadPess.Controls.Add(this.edtTpSang);
            this.tabServDadPess.Controls.Add(this.label5);
            this.tabServDadPess.Controls.Add(this.edtNasc_Data);
            this.tabServDadPess.Controls.Add(this.label4);
            this.tabServDadPess.Controls.Add(this.edtCPF);
            this.tabServDadPess.Controls.Add(this.label3);
            this.tabServDadPess.Controls.Add(this.edtAplelido);
            this.tabServDadPess.Controls.Add(this.label2);
            this.tabServDadPess.Controls.Add(this.edtNome);
            this.tabServDadPess.Controls.Add(this.label1);
            this.tabServDadPess.Text = "Dados pessoais";
            this.tabServDadPess.UseVisualStyleBackColor = true;
            this.tabServDadPess.Name = "tabServDadPess";
            this.tabServDadPess.TabIndex = 183;
            // 
            // tabComplem
            // 
            this.tabComplem.Controls.Add(this.edtObserv);
            this.tabComplem.Controls.Add(this.label49);
            this.tabComplem.Controls.Add(this.btnCpExtESoc);
            this.tabComplem.Controls.Add(this.btnCpExtSiope);
            this.tabComplem.Controls.Add(this.painEscConta);
            this.tabComplem.Controls.Add(this.gbTpConta);
            this.tabComplem.Controls.Add(this.edtConta);
            this.tabComplem.Controls.Add(this.label48);
            this.tabComplem.Controls.Add(this.edtAgencia);
            this.tabComplem.Controls.Add(this.label47);
            this.tabComplem.Controls.Add(this.lblDescBco);
            this.tabComplem.Controls.Add(this.btnCtasUG);
            this.tabComplem.Controls.Add(this.edtBanco);
            this.tabComplem.Controls.Add(this.label46);
            this.tabComplem.Controls.Add(this.edtDescVincRais);
            this.tabComplem.Controls.Add(this.btnVincRais);
            this.tabComplem.Controls.Add(this.edtCodVincRais);
            this.tabComplem.Controls.Add(this.label45);
            this.tabComplem.Controls.Add(this.edtPasep);
            this.tabComplem.Controls.Add(this.label44);
            this.tabComplem.Controls.Add(this.edtReservista);
            this.tabComplem.Controls.Add(this.label43);
            this.tabComplem.Controls.Add(this.edtRegCon_Orgao);
            this.tabComplem.Controls.Add(this.label42);
            this.tabComplem.Controls.Add(this.edtRegCon_Numer);
            this.tabComplem.Controls.Add(this.label41);
            this.tabComplem.Controls.Add(this.edtRegNasc_Livro);
            this.tabComplem.Controls.Add(this.label40);
            this.tabComplem.Controls.Add(this.edtRegNasc_Folha);
            this.tabComplem.Controls.Add(this.label39);
            this.tabComplem.Controls.Add(this.edtRegNasc_Numer);
            this.tabComplem.Controls.Add(this.label38);
            this.tabComplem.Controls.Add(this.edtHab_Valid);
            this.tabComplem.Controls.Add(this.label37);
            this.tabComplem.Controls.Add(this.edtHab_Cat);
            this.tabComplem.Controls.Add(this.label36);
            this.tabComplem.Controls.Add(this.edtHab_Numer);
            this.tabComplem.Controls.Add(this.label35);
            this.tabComplem.Controls.Add(this.edtCTPS_Data);
            this.tabComplem.Controls.Add(this.label34);
            this.tabComplem.Controls.Add(this.edtCTPS_DRT);
            this.tabComplem.Controls.Add(this.label33);
            this.tabComplem.Controls.Add(this.edtCTPS_Serie);
            this.tabComplem.Controls.Add(this.label32);
            this.tabComplem.Controls.Add(this.edtCTPS_Numer);
            this.tabComplem.Controls.Add(this.label31);
            this.tabComplem.Controls.Add(this.edtTit_Uf);
            this.tabComplem.Controls.Add(this.label30);
            this.tabComplem.Controls.Add(this.edtTit_Secao);
            this.tabComplem.Controls.Add(this.label29);
            this.tabComplem.Controls.Add(this.edtTitZona);
            this.tabComplem.Controls.Add(this.label28);
            this.tabComplem.Controls.Add(this.edtTit_Numer);
            this.tabComplem.Controls.Add(this.label27);
            this.tabComplem.Controls.Add(this.edtRG_Data);
            this.tabComplem.Controls.Add(this.label26);
            this.tabComplem.Controls.Add(this.edtRg_Orgao);
            this.tabComplem.Controls.Add(this.label25);
            this.tabComplem.Controls.Add(this.edtRg_Numer);
            this.tabComplem.Controls.Add(this.label24);
            this.tabComplem.Text = "Complementares";
            this.tabComplem.UseVisualStyleBackColor = true;
            this.tabComplem.Name = "tabComplem";
            this.tabComplem.TabIndex = 184;
            // 
            // tbVincEmpreg
            // 
            this.tbVincEmpreg.Controls.Add(this.tabControlVincul);
            this.tbVincEmpreg.Text = "Vínculos";
            this.tbVincEmpreg.UseVisualStyleBackColor = true;
            this.tbVincEmpreg.Name = "tbVincEmpreg";
            this.tbVincEmpreg.TabIndex = 185;
            // 
            // tbInfExtras
            // 
            this.tbInfExtras.Controls.Add(this.gb_Observ);
            this.tbInfExtras.Text = "Informações extras";
            this.tbInfExtras.UseVisualStyleBackColor = true;
            this.tbInfExtras.Name = "tbInfExtras";
            this.tbInfExtras.TabIndex = 186;
            // 
            // frmServi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmServi";
            this.Text = "Cadastro de Servidores";
            this.Shown += new System.EventHandler(this.FrmServiShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmServiKeyDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmServi_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.listVinculos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEvFixo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listAfast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listObs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaServ)).EndInit();
            this.tbInfExtras.ResumeLayout(false);
            this.tbInfExtras.PerformLayout();
            this.tbVincEmpreg.ResumeLayout(false);
            this.tbVincEmpreg.PerformLayout();
            this.tabComplem.ResumeLayout(false);
            this.tabComplem.PerformLayout();
            this.tabServDadPess.ResumeLayout(false);
            this.tabServDadPess.PerformLayout();
            this.tabControlServ.ResumeLayout(false);
            this.tabControlServ.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gb_Observ.ResumeLayout(false);
            this.gb_Observ.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabAfast.ResumeLayout(false);
            this.tabAfast.PerformLayout();
            this.tabEvFixo.ResumeLayout(false);
            this.tabEvFixo.PerformLayout();
            this.tabVinc.ResumeLayout(false);
            this.tabVinc.PerformLayout();
            this.tabControlVincul.ResumeLayout(false);
            this.tabControlVincul.PerformLayout();
            this.painEscConta.ResumeLayout(false);
            this.painEscConta.PerformLayout();
            this.gbTpConta.ResumeLayout(false);
            this.gbTpConta.PerformLayout();
            this.gb_TipDefic.ResumeLayout(false);
            this.gb_TipDefic.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
