namespace Folha.forms
{
    partial class frmFolha
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCadInicial = new System.Windows.Forms.TabPage();
            this.tabAlterfolha = new System.Windows.Forms.TabPage();
            this.tabImpressao = new System.Windows.Forms.TabPage();
            this.tabBanco = new System.Windows.Forms.TabPage();
            this.tabCtChq = new System.Windows.Forms.TabPage();
            this.lblExerc = new System.Windows.Forms.Label();
            this.edtExercicio = new System.Windows.Forms.NumericUpDown();
            this.chBxExibResc = new System.Windows.Forms.CheckBox();
            this.listFolhas = new System.Windows.Forms.DataGridView();
            this.pnlBtnFolha = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNovFolha = new System.Windows.Forms.Button();
            this.btnAltfolha = new System.Windows.Forms.Button();
            this.btnExcFolha = new System.Windows.Forms.Button();
            this.btnBloqFol = new System.Windows.Forms.Button();
            this.btnProcess = new System.Windows.Forms.Button();
            this.btnRecalcFolha = new System.Windows.Forms.Button();
            this.btnAssFolha = new System.Windows.Forms.Button();
            this.btnDefFolTrans = new System.Windows.Forms.Button();
            this.btnCheckList = new System.Windows.Forms.Button();
            this.btnEstrutFec = new System.Windows.Forms.Button();
            this.btnListGPS = new System.Windows.Forms.Button();
            this.btnExibTblInc = new System.Windows.Forms.Button();
            this.btnVerifAverb = new System.Windows.Forms.Button();
            this.btnFechWC = new System.Windows.Forms.Button();
            this.btnIncWCFolResc = new System.Windows.Forms.Button();
            this.btnEnvFolEvtFixo = new System.Windows.Forms.Button();
            this.btnAjusRefSB = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.btnBloq = new System.Windows.Forms.Button();
            this.btnArqIntegr = new System.Windows.Forms.Button();
            this.gbDetal = new System.Windows.Forms.GroupBox();
            this.rbDet_UC = new System.Windows.Forms.RadioButton();
            this.rbDet_Setor = new System.Windows.Forms.RadioButton();
            this.rbDet_Secret = new System.Windows.Forms.RadioButton();
            this.rbDet_UOSet = new System.Windows.Forms.RadioButton();
            this.rbDet_Secao = new System.Windows.Forms.RadioButton();
            this.lblUC = new System.Windows.Forms.Label();
            this.edtCodUC = new System.Windows.Forms.TextBox();
            this.edtDescUC = new System.Windows.Forms.TextBox();
            this.lblSecret = new System.Windows.Forms.Label();
            this.edtCodSecret = new System.Windows.Forms.TextBox();
            this.edtDescSecret = new System.Windows.Forms.TextBox();
            this.lblSetDep = new System.Windows.Forms.Label();
            this.edtCodSecao = new System.Windows.Forms.TextBox();
            this.edtDescSecao = new System.Windows.Forms.TextBox();
            this.listDetalhes = new System.Windows.Forms.DataGridView();
            this.lblLetPainFolha = new System.Windows.Forms.Label();
            this.lblLivre = new System.Windows.Forms.Label();
            this.listFunc = new System.Windows.Forms.DataGridView();
            this.listEvent = new System.Windows.Forms.DataGridView();
            this.lblExecWord = new System.Windows.Forms.Label();
            this.lblTotais = new System.Windows.Forms.Label();
            this.cbFuncPendConf = new System.Windows.Forms.CheckBox();
            this.chBxAtAut = new System.Windows.Forms.CheckBox();
            this.pnlBtnFunc = new System.Windows.Forms.FlowLayoutPanel();
            this.btnIncFunc = new System.Windows.Forms.Button();
            this.btnExcFunc = new System.Windows.Forms.Button();
            this.btnLocFunc = new System.Windows.Forms.Button();
            this.btnManVinc = new System.Windows.Forms.Button();
            this.btnDadCad = new System.Windows.Forms.Button();
            this.btnAtuaFunc = new System.Windows.Forms.Button();
            this.btnImpResc = new System.Windows.Forms.Button();
            this.btnVerFuncFilt = new System.Windows.Forms.Button();
            this.btnIncFcEmMassa = new System.Windows.Forms.Button();
            this.pnlBtnEvt = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNovEvent = new System.Windows.Forms.Button();
            this.btnAltEvent = new System.Windows.Forms.Button();
            this.btnExcEvent = new System.Windows.Forms.Button();
            this.btnEnvFixo = new System.Windows.Forms.Button();
            this.btnVerNegat = new System.Windows.Forms.Button();
            this.btnLancEvtEmMassa = new System.Windows.Forms.Button();
            this.btnExcRegGeral = new System.Windows.Forms.Button();
            this.btnExcAttSimult = new System.Windows.Forms.Button();
            this.btnLancContSind = new System.Windows.Forms.Button();
            this.btnLancContSind2 = new System.Windows.Forms.Button();
            this.btnLcWCTblPend = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.lblUCImp = new System.Windows.Forms.Label();
            this.edtCodUCImp = new System.Windows.Forms.TextBox();
            this.BtnUC = new System.Windows.Forms.Button();
            this.edtDescUCImp = new System.Windows.Forms.TextBox();
            this.btnConfAuxRel = new System.Windows.Forms.Button();
            this.chBxUtFilPagIn = new System.Windows.Forms.CheckBox();
            this.gbSitFuncImpr = new System.Windows.Forms.GroupBox();
            this.rbSit_Todos = new System.Windows.Forms.RadioButton();
            this.rbSit_Efet = new System.Windows.Forms.RadioButton();
            this.rbSit_Contr = new System.Windows.Forms.RadioButton();
            this.rbSit_Comis = new System.Windows.Forms.RadioButton();
            this.rbSit_AgPol = new System.Windows.Forms.RadioButton();
            this.rbSit_Inat = new System.Windows.Forms.RadioButton();
            this.rbSit_Pens = new System.Windows.Forms.RadioButton();
            this.lblExibFilImpr = new System.Windows.Forms.Label();
            this.gbTpImpr = new System.Windows.Forms.GroupBox();
            this.rbImp_Matr = new System.Windows.Forms.RadioButton();
            this.rbImp_Graf = new System.Windows.Forms.RadioButton();
            this.gbExibFunc = new System.Windows.Forms.GroupBox();
            this.rbExFc_Todos = new System.Windows.Forms.RadioButton();
            this.rbExFc_CCta = new System.Windows.Forms.RadioButton();
            this.rbExFc_SCta = new System.Windows.Forms.RadioButton();
            this.lblBco = new System.Windows.Forms.Label();
            this.edtCodBco = new System.Windows.Forms.TextBox();
            this.btnBanco = new System.Windows.Forms.Button();
            this.edtDescBco = new System.Windows.Forms.TextBox();
            this.ChBxBuscCadast = new System.Windows.Forms.CheckBox();
            this.gbRelat = new System.Windows.Forms.GroupBox();
            this.cbFolPgto = new System.Windows.Forms.CheckBox();
            this.gbComHE = new System.Windows.Forms.GroupBox();
            this.rbComHE_Sim = new System.Windows.Forms.RadioButton();
            this.rbComHE_Nao = new System.Windows.Forms.RadioButton();
            this.gbFolArquiv = new System.Windows.Forms.GroupBox();
            this.rbFolArq_Sim = new System.Windows.Forms.RadioButton();
            this.rbFolArq_Nao = new System.Windows.Forms.RadioButton();
            this.gbFolCPFPasep = new System.Windows.Forms.GroupBox();
            this.rbFolCPF_Sim = new System.Windows.Forms.RadioButton();
            this.rbFolCPF_Nao = new System.Windows.Forms.RadioButton();
            this.cbResum = new System.Windows.Forms.CheckBox();
            this.cbResumSec = new System.Windows.Forms.CheckBox();
            this.cbResumDep = new System.Windows.Forms.CheckBox();
            this.cbRelLiq = new System.Windows.Forms.CheckBox();
            this.cbRelLiq2 = new System.Windows.Forms.CheckBox();
            this.RGExibCPF = new System.Windows.Forms.GroupBox();
            this.rbExb_Nenhum = new System.Windows.Forms.RadioButton();
            this.rbExb_CPF = new System.Windows.Forms.RadioButton();
            this.rbExb_CPF_Cta = new System.Windows.Forms.RadioButton();
            this.cbGuiaInss = new System.Windows.Forms.CheckBox();
            this.gbOpcGuia = new System.Windows.Forms.GroupBox();
            this.rbOpcGuiaUnica = new System.Windows.Forms.RadioButton();
            this.rbOpcGuiaSecre = new System.Windows.Forms.RadioButton();
            this.rbOpcGuiaSecao = new System.Windows.Forms.RadioButton();
            this.gbOpcSoPasep = new System.Windows.Forms.GroupBox();
            this.rbSoPasep_Sim = new System.Windows.Forms.RadioButton();
            this.rbSoPasep_Nao = new System.Windows.Forms.RadioButton();
            this.gbComposic = new System.Windows.Forms.GroupBox();
            this.rbComp_Ambos = new System.Windows.Forms.RadioButton();
            this.rbComp_Segur = new System.Windows.Forms.RadioButton();
            this.rbComp_Patron = new System.Windows.Forms.RadioButton();
            this.ChBxExbSitFcGuia = new System.Windows.Forms.CheckBox();
            this.cbPenAlim = new System.Windows.Forms.CheckBox();
            this.cbFuncPend = new System.Windows.Forms.CheckBox();
            this.cbFuncHorExt = new System.Windows.Forms.CheckBox();
            this.cbFuncPEvt = new System.Windows.Forms.CheckBox();
            this.gbTpImpRelCons = new System.Windows.Forms.GroupBox();
            this.rbTpImpRelEvt = new System.Windows.Forms.RadioButton();
            this.TpImpCposConf = new System.Windows.Forms.RadioButton();
            this.chBxContSind = new System.Windows.Forms.CheckBox();
            this.GBContSind = new System.Windows.Forms.GroupBox();
            this.rbVig_Sim = new System.Windows.Forms.RadioButton();
            this.rbVig_Nao = new System.Windows.Forms.RadioButton();
            this.pnlBtnImpr = new System.Windows.Forms.FlowLayoutPanel();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnImpPerson = new System.Windows.Forms.Button();
            this.btnImpConf = new System.Windows.Forms.Button();
            this.btnImpRel = new System.Windows.Forms.Button();
            this.btnImpRecibo = new System.Windows.Forms.Button();
            this.lblDirPDF = new System.Windows.Forms.Label();
            this.edtDirPDF = new System.Windows.Forms.TextBox();
            this.btnCarrListag = new System.Windows.Forms.Button();
            this.chBxTodos = new System.Windows.Forms.CheckBox();
            this.listaFuncBco = new System.Windows.Forms.ListView();
            this.listResBcos = new System.Windows.Forms.DataGridView();
            this.lblQtdBco = new System.Windows.Forms.Label();
            this.edtQtdBco = new System.Windows.Forms.TextBox();
            this.lblTotBco = new System.Windows.Forms.Label();
            this.edtTotBco = new System.Windows.Forms.TextBox();
            this.gbRemessa = new System.Windows.Forms.GroupBox();
            this.lblBanco = new System.Windows.Forms.Label();
            this.edtBanco = new System.Windows.Forms.TextBox();
            this.edtDescBcoConv = new System.Windows.Forms.TextBox();
            this.lblConven = new System.Windows.Forms.Label();
            this.edtConven = new System.Windows.Forms.TextBox();
            this.lblRemessa = new System.Windows.Forms.Label();
            this.edtRemessa = new System.Windows.Forms.TextBox();
            this.lblDatGerac = new System.Windows.Forms.Label();
            this.edtDatGerac = new System.Windows.Forms.MaskedTextBox();
            this.lblDatCredt = new System.Windows.Forms.Label();
            this.edtDatCredt = new System.Windows.Forms.MaskedTextBox();
            this.lblAgenc = new System.Windows.Forms.Label();
            this.edtAgenc = new System.Windows.Forms.TextBox();
            this.lblConta = new System.Windows.Forms.Label();
            this.edtConta = new System.Windows.Forms.TextBox();
            this.lblChavCta = new System.Windows.Forms.Label();
            this.edtChavCta = new System.Windows.Forms.TextBox();
            this.lblCvLinha2 = new System.Windows.Forms.Label();
            this.edtCvLinha2CEF = new System.Windows.Forms.TextBox();
            this.lblRemAtual = new System.Windows.Forms.Label();
            this.chbxApenUC = new System.Windows.Forms.CheckBox();
            this.btnImpRemes = new System.Windows.Forms.Button();
            this.btnGerarArq = new System.Windows.Forms.Button();
            this.gbCtrChq = new System.Windows.Forms.GroupBox();
            this.rbCtChqBra_Indiv = new System.Windows.Forms.RadioButton();
            this.rbCtChqBra_Todos = new System.Windows.Forms.RadioButton();
            this.rbCtChqPre_Indiv = new System.Windows.Forms.RadioButton();
            this.rbCtChqPre_Todos = new System.Windows.Forms.RadioButton();
            this.gbChqConta = new System.Windows.Forms.GroupBox();
            this.rbChq_Todos = new System.Windows.Forms.RadioButton();
            this.rbChq_ComConta = new System.Windows.Forms.RadioButton();
            this.rbChq_SemCta = new System.Windows.Forms.RadioButton();
            this.pnlBtnCtChq = new System.Windows.Forms.FlowLayoutPanel();
            this.btnImpCtaChq = new System.Windows.Forms.Button();
            this.btnEnvEmail = new System.Windows.Forms.Button();
            this.btnGerExcel = new System.Windows.Forms.Button();
            this.lblMens = new System.Windows.Forms.Label();
            this.edtMens1 = new System.Windows.Forms.TextBox();
            this.edtMens2 = new System.Windows.Forms.TextBox();
            this.btnSalvMens = new System.Windows.Forms.Button();
            this.btnMsgGrande = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.colBcoMatric = new System.Windows.Forms.ColumnHeader();
            this.colBcoNome = new System.Windows.Forms.ColumnHeader();
            this.colBcoBanco = new System.Windows.Forms.ColumnHeader();
            this.colBcoAgenc = new System.Windows.Forms.ColumnHeader();
            this.colBcoConta = new System.Windows.Forms.ColumnHeader();
            this.colBcoTipo = new System.Windows.Forms.ColumnHeader();
            this.colBcoValor = new System.Windows.Forms.ColumnHeader();
            this.colBcoCPF = new System.Windows.Forms.ColumnHeader();
            this.colBcoRendBrut = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabCadInicial.SuspendLayout();
            this.tabAlterfolha.SuspendLayout();
            this.tabImpressao.SuspendLayout();
            this.tabBanco.SuspendLayout();
            this.tabCtChq.SuspendLayout();
            this.pnlBtnFolha.SuspendLayout();
            this.gbDetal.SuspendLayout();
            this.pnlBtnFunc.SuspendLayout();
            this.pnlBtnEvt.SuspendLayout();
            this.gbSitFuncImpr.SuspendLayout();
            this.gbTpImpr.SuspendLayout();
            this.gbExibFunc.SuspendLayout();
            this.gbRelat.SuspendLayout();
            this.gbComHE.SuspendLayout();
            this.gbFolArquiv.SuspendLayout();
            this.gbFolCPFPasep.SuspendLayout();
            this.RGExibCPF.SuspendLayout();
            this.gbOpcGuia.SuspendLayout();
            this.gbOpcSoPasep.SuspendLayout();
            this.gbComposic.SuspendLayout();
            this.gbTpImpRelCons.SuspendLayout();
            this.GBContSind.SuspendLayout();
            this.pnlBtnImpr.SuspendLayout();
            this.gbRemessa.SuspendLayout();
            this.gbCtrChq.SuspendLayout();
            this.gbChqConta.SuspendLayout();
            this.pnlBtnCtChq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtExercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFolhas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listResBcos)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabCadInicial, this.tabAlterfolha, this.tabImpressao, this.tabBanco, this.tabCtChq });
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1SelectedIndexChanged);
            // 
            // tabCadInicial
            // 
            this.tabCadInicial.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblExerc, this.edtExercicio, this.chBxExibResc, this.listFolhas, this.pnlBtnFolha, this.gbDetal, this.listDetalhes });
            this.tabCadInicial.Name = "tabCadInicial";
            this.tabCadInicial.Text = "Folhas";
            this.tabCadInicial.Padding = new System.Windows.Forms.Padding(3);
            this.tabCadInicial.UseVisualStyleBackColor = true;
            // 
            // tabAlterfolha
            // 
            this.tabAlterfolha.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblLetPainFolha, this.lblLivre, this.listFunc, this.listEvent, this.lblExecWord, this.lblTotais, this.cbFuncPendConf, this.chBxAtAut, this.pnlBtnFunc, this.pnlBtnEvt });
            this.tabAlterfolha.Name = "tabAlterfolha";
            this.tabAlterfolha.Text = "Alteração da Folha";
            this.tabAlterfolha.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlterfolha.UseVisualStyleBackColor = true;
            // 
            // tabImpressao
            // 
            this.tabImpressao.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblUCImp, this.edtCodUCImp, this.BtnUC, this.edtDescUCImp, this.btnConfAuxRel, this.chBxUtFilPagIn, this.gbSitFuncImpr, this.gbTpImpr, this.gbExibFunc, this.ChBxBuscCadast, this.gbRelat, this.pnlBtnImpr, this.lblDirPDF, this.edtDirPDF });
            this.tabImpressao.Name = "tabImpressao";
            this.tabImpressao.Text = "Impressão";
            this.tabImpressao.Padding = new System.Windows.Forms.Padding(3);
            this.tabImpressao.UseVisualStyleBackColor = true;
            // 
            // tabBanco
            // 
            this.tabBanco.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnCarrListag, this.chBxTodos, this.listaFuncBco, this.listResBcos, this.lblQtdBco, this.edtQtdBco, this.lblTotBco, this.edtTotBco, this.gbRemessa });
            this.tabBanco.Name = "tabBanco";
            this.tabBanco.Text = "Remessa Bancária";
            this.tabBanco.Padding = new System.Windows.Forms.Padding(3);
            this.tabBanco.UseVisualStyleBackColor = true;
            // 
            // tabCtChq
            // 
            this.tabCtChq.Controls.AddRange(new System.Windows.Forms.Control[] { this.gbCtrChq, this.gbChqConta, this.pnlBtnCtChq, this.lblMens, this.edtMens1, this.edtMens2, this.btnSalvMens, this.btnMsgGrande });
            this.tabCtChq.Name = "tabCtChq";
            this.tabCtChq.Text = "Contracheque";
            this.tabCtChq.Padding = new System.Windows.Forms.Padding(3);
            this.tabCtChq.UseVisualStyleBackColor = true;
            // 
            // lblExerc
            // 
            this.lblExerc.Location = new System.Drawing.Point(10, 12);
            this.lblExerc.Name = "lblExerc";
            this.lblExerc.Text = "Exercício:";
            this.lblExerc.AutoSize = true;
            // 
            // edtExercicio
            // 
            this.edtExercicio.TabIndex = 1;
            this.edtExercicio.Location = new System.Drawing.Point(80, 8);
            this.edtExercicio.Size = new System.Drawing.Size(70, 23);
            this.edtExercicio.Name = "edtExercicio";
            this.edtExercicio.Minimum = new decimal(new int[] { 1990, 0, 0, 0 });
            this.edtExercicio.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.edtExercicio.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            this.edtExercicio.ValueChanged += new System.EventHandler(this.edtExercicio_ValueChanged);
            // 
            // chBxExibResc
            // 
            this.chBxExibResc.TabIndex = 2;
            this.chBxExibResc.Location = new System.Drawing.Point(170, 10);
            this.chBxExibResc.Name = "chBxExibResc";
            this.chBxExibResc.Text = "Exibir as folhas de rescisão";
            this.chBxExibResc.AutoSize = true;
            this.chBxExibResc.UseVisualStyleBackColor = true;
            this.chBxExibResc.Click += new System.EventHandler(this.ChBxExibRescClick);
            // 
            // listFolhas
            // 
            this.listFolhas.TabIndex = 3;
            this.listFolhas.Location = new System.Drawing.Point(10, 36);
            this.listFolhas.Size = new System.Drawing.Size(580, 300);
            this.listFolhas.Name = "listFolhas";
            this.listFolhas.AllowUserToAddRows = false;
            this.listFolhas.AllowUserToDeleteRows = false;
            this.listFolhas.ReadOnly = true;
            this.listFolhas.MultiSelect = false;
            this.listFolhas.RowHeadersWidth = 25;
            this.listFolhas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFolhas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFolhas.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListFolhasCellEnter);
            this.listFolhas.DoubleClick += new System.EventHandler(this.ListFolhasDoubleClick);
            this.listFolhas.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.listFolhas_CellFormatting);
            this.listFolhas.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.listFolhas_RowPrePaint);
            this.listFolhas.Enter += new System.EventHandler(this.ListFuncEnter);
            // 
            // pnlBtnFolha
            // 
            this.pnlBtnFolha.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnNovFolha, this.btnAltfolha, this.btnExcFolha, this.btnBloqFol, this.btnProcess, this.btnRecalcFolha, this.btnAssFolha, this.btnDefFolTrans, this.btnCheckList, this.btnEstrutFec, this.btnListGPS, this.btnExibTblInc, this.btnVerifAverb, this.btnFechWC, this.btnIncWCFolResc, this.btnEnvFolEvtFixo, this.btnAjusRefSB, this.button3, this.btnBloq, this.btnArqIntegr });
            this.pnlBtnFolha.TabIndex = 4;
            this.pnlBtnFolha.Location = new System.Drawing.Point(10, 340);
            this.pnlBtnFolha.Size = new System.Drawing.Size(580, 160);
            this.pnlBtnFolha.AutoScroll = true;
            this.pnlBtnFolha.Name = "pnlBtnFolha";
            // 
            // btnNovFolha
            // 
            this.btnNovFolha.TabIndex = 0;
            this.btnNovFolha.Size = new System.Drawing.Size(140, 27);
            this.btnNovFolha.Name = "btnNovFolha";
            this.btnNovFolha.Text = "&Nova Folha";
            this.btnNovFolha.UseVisualStyleBackColor = true;
            this.btnNovFolha.Click += new System.EventHandler(this.BtnNovFolhaClick);
            // 
            // btnAltfolha
            // 
            this.btnAltfolha.TabIndex = 1;
            this.btnAltfolha.Size = new System.Drawing.Size(140, 27);
            this.btnAltfolha.Name = "btnAltfolha";
            this.btnAltfolha.Text = "&Alterar Folha";
            this.btnAltfolha.UseVisualStyleBackColor = true;
            this.btnAltfolha.Click += new System.EventHandler(this.BtnAltfolhaClick);
            // 
            // btnExcFolha
            // 
            this.btnExcFolha.TabIndex = 2;
            this.btnExcFolha.Size = new System.Drawing.Size(140, 27);
            this.btnExcFolha.Name = "btnExcFolha";
            this.btnExcFolha.Text = "&Excluir Folha";
            this.btnExcFolha.UseVisualStyleBackColor = true;
            this.btnExcFolha.Click += new System.EventHandler(this.BtnExcFolhaClick);
            // 
            // btnBloqFol
            // 
            this.btnBloqFol.TabIndex = 3;
            this.btnBloqFol.Size = new System.Drawing.Size(140, 27);
            this.btnBloqFol.Name = "btnBloqFol";
            this.btnBloqFol.Text = "&Bloquear/Desbloq.";
            this.btnBloqFol.UseVisualStyleBackColor = true;
            this.btnBloqFol.Click += new System.EventHandler(this.BtnBloqFolClick);
            // 
            // btnProcess
            // 
            this.btnProcess.TabIndex = 4;
            this.btnProcess.Size = new System.Drawing.Size(140, 27);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Text = "&Processar";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.BtnProcessClick);
            // 
            // btnRecalcFolha
            // 
            this.btnRecalcFolha.TabIndex = 5;
            this.btnRecalcFolha.Size = new System.Drawing.Size(140, 27);
            this.btnRecalcFolha.Name = "btnRecalcFolha";
            this.btnRecalcFolha.Text = "Recalcular";
            this.btnRecalcFolha.UseVisualStyleBackColor = true;
            this.btnRecalcFolha.Click += new System.EventHandler(this.btnRecalcFolha_Click);
            // 
            // btnAssFolha
            // 
            this.btnAssFolha.TabIndex = 6;
            this.btnAssFolha.Size = new System.Drawing.Size(140, 27);
            this.btnAssFolha.Name = "btnAssFolha";
            this.btnAssFolha.Text = "Associar à folha";
            this.btnAssFolha.UseVisualStyleBackColor = true;
            this.btnAssFolha.Click += new System.EventHandler(this.btnAssFolha_Click);
            // 
            // btnDefFolTrans
            // 
            this.btnDefFolTrans.TabIndex = 7;
            this.btnDefFolTrans.Size = new System.Drawing.Size(140, 27);
            this.btnDefFolTrans.Name = "btnDefFolTrans";
            this.btnDefFolTrans.Text = "Definir p/ transferência";
            this.btnDefFolTrans.UseVisualStyleBackColor = true;
            this.btnDefFolTrans.Click += new System.EventHandler(this.BtnDefFolTrans_Click);
            // 
            // btnCheckList
            // 
            this.btnCheckList.TabIndex = 8;
            this.btnCheckList.Size = new System.Drawing.Size(140, 27);
            this.btnCheckList.Name = "btnCheckList";
            this.btnCheckList.Text = "Check-list";
            this.btnCheckList.UseVisualStyleBackColor = true;
            this.btnCheckList.Click += new System.EventHandler(this.btnCheckList_Click);
            // 
            // btnEstrutFec
            // 
            this.btnEstrutFec.TabIndex = 9;
            this.btnEstrutFec.Size = new System.Drawing.Size(160, 27);
            this.btnEstrutFec.Name = "btnEstrutFec";
            this.btnEstrutFec.Text = "Estrutura de fechamento";
            this.btnEstrutFec.UseVisualStyleBackColor = true;
            this.btnEstrutFec.Click += new System.EventHandler(this.btnEstrutFec_Click);
            // 
            // btnListGPS
            // 
            this.btnListGPS.TabIndex = 10;
            this.btnListGPS.Size = new System.Drawing.Size(140, 27);
            this.btnListGPS.Name = "btnListGPS";
            this.btnListGPS.Text = "Guias (GPS)";
            this.btnListGPS.UseVisualStyleBackColor = true;
            this.btnListGPS.Click += new System.EventHandler(this.btnListGPS_Click);
            // 
            // btnExibTblInc
            // 
            this.btnExibTblInc.TabIndex = 11;
            this.btnExibTblInc.Size = new System.Drawing.Size(140, 27);
            this.btnExibTblInc.Name = "btnExibTblInc";
            this.btnExibTblInc.Text = "Tab. de incidências";
            this.btnExibTblInc.UseVisualStyleBackColor = true;
            this.btnExibTblInc.Click += new System.EventHandler(this.btnExibTblInc_Click);
            // 
            // btnVerifAverb
            // 
            this.btnVerifAverb.TabIndex = 12;
            this.btnVerifAverb.Size = new System.Drawing.Size(140, 27);
            this.btnVerifAverb.Name = "btnVerifAverb";
            this.btnVerifAverb.Text = "Verificar averbações";
            this.btnVerifAverb.UseVisualStyleBackColor = true;
            this.btnVerifAverb.Click += new System.EventHandler(this.btnVerifAverb_Click);
            // 
            // btnFechWC
            // 
            this.btnFechWC.TabIndex = 13;
            this.btnFechWC.Size = new System.Drawing.Size(140, 27);
            this.btnFechWC.Name = "btnFechWC";
            this.btnFechWC.Text = "Fechar WEBCard";
            this.btnFechWC.UseVisualStyleBackColor = true;
            this.btnFechWC.Click += new System.EventHandler(this.BtnFechWC_Click);
            // 
            // btnIncWCFolResc
            // 
            this.btnIncWCFolResc.TabIndex = 14;
            this.btnIncWCFolResc.Size = new System.Drawing.Size(160, 27);
            this.btnIncWCFolResc.Name = "btnIncWCFolResc";
            this.btnIncWCFolResc.Text = "WEBCard das rescisões";
            this.btnIncWCFolResc.UseVisualStyleBackColor = true;
            this.btnIncWCFolResc.Click += new System.EventHandler(this.btnIncWCFolResc_Click);
            // 
            // btnEnvFolEvtFixo
            // 
            this.btnEnvFolEvtFixo.TabIndex = 15;
            this.btnEnvFolEvtFixo.Size = new System.Drawing.Size(140, 27);
            this.btnEnvFolEvtFixo.Name = "btnEnvFolEvtFixo";
            this.btnEnvFolEvtFixo.Text = "Eventos para os fixos";
            this.btnEnvFolEvtFixo.UseVisualStyleBackColor = true;
            this.btnEnvFolEvtFixo.Click += new System.EventHandler(this.btnEnvFolEvtFixo_Click);
            // 
            // btnAjusRefSB
            // 
            this.btnAjusRefSB.TabIndex = 16;
            this.btnAjusRefSB.Size = new System.Drawing.Size(140, 27);
            this.btnAjusRefSB.Name = "btnAjusRefSB";
            this.btnAjusRefSB.Text = "Ajustar ref. de férias";
            this.btnAjusRefSB.UseVisualStyleBackColor = true;
            this.btnAjusRefSB.Click += new System.EventHandler(this.btnAjusRefSB_Click);
            // 
            // button3
            // 
            this.button3.TabIndex = 17;
            this.button3.Size = new System.Drawing.Size(140, 27);
            this.button3.Name = "button3";
            this.button3.Text = "Filtrar por CPFs (CSV)";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnBloq
            // 
            this.btnBloq.TabIndex = 18;
            this.btnBloq.Size = new System.Drawing.Size(140, 27);
            this.btnBloq.Name = "btnBloq";
            this.btnBloq.Text = "Bloquear servidores";
            this.btnBloq.UseVisualStyleBackColor = true;
            this.btnBloq.Click += new System.EventHandler(this.btnBloq_Click);
            // 
            // btnArqIntegr
            // 
            this.btnArqIntegr.TabIndex = 19;
            this.btnArqIntegr.Size = new System.Drawing.Size(428, 27);
            this.btnArqIntegr.Name = "btnArqIntegr";
            this.btnArqIntegr.Text = "Gerar arquivo de Integração com a Contabilidade";
            this.btnArqIntegr.UseVisualStyleBackColor = true;
            this.btnArqIntegr.Click += new System.EventHandler(this.btnArqIntegr_Click);
            // 
            // gbDetal
            // 
            this.gbDetal.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbDet_UC, this.rbDet_Setor, this.rbDet_Secret, this.rbDet_UOSet, this.rbDet_Secao, this.lblUC, this.edtCodUC, this.edtDescUC, this.lblSecret, this.edtCodSecret, this.edtDescSecret, this.lblSetDep, this.edtCodSecao, this.edtDescSecao });
            this.gbDetal.TabIndex = 5;
            this.gbDetal.Location = new System.Drawing.Point(600, 4);
            this.gbDetal.Size = new System.Drawing.Size(380, 212);
            this.gbDetal.Name = "gbDetal";
            this.gbDetal.Text = "Detalhamento";
            this.gbDetal.TabStop = false;
            // 
            // rbDet_UC
            // 
            this.rbDet_UC.TabIndex = 0;
            this.rbDet_UC.Location = new System.Drawing.Point(10, 18);
            this.rbDet_UC.Name = "rbDet_UC";
            this.rbDet_UC.Text = "Unidade de Controle";
            this.rbDet_UC.AutoSize = true;
            this.rbDet_UC.UseVisualStyleBackColor = true;
            this.rbDet_UC.Checked = true;
            this.rbDet_UC.TabStop = true;
            this.rbDet_UC.Click += new System.EventHandler(this.RbDet_UCClick);
            // 
            // rbDet_Setor
            // 
            this.rbDet_Setor.TabIndex = 1;
            this.rbDet_Setor.Location = new System.Drawing.Point(200, 18);
            this.rbDet_Setor.Name = "rbDet_Setor";
            this.rbDet_Setor.Text = "Situação Funcional";
            this.rbDet_Setor.AutoSize = true;
            this.rbDet_Setor.UseVisualStyleBackColor = true;
            this.rbDet_Setor.Click += new System.EventHandler(this.RbDet_UCClick);
            // 
            // rbDet_Secret
            // 
            this.rbDet_Secret.TabIndex = 2;
            this.rbDet_Secret.Location = new System.Drawing.Point(10, 40);
            this.rbDet_Secret.Name = "rbDet_Secret";
            this.rbDet_Secret.Text = "Unidade Orçamentária";
            this.rbDet_Secret.AutoSize = true;
            this.rbDet_Secret.UseVisualStyleBackColor = true;
            this.rbDet_Secret.Click += new System.EventHandler(this.RbDet_UCClick);
            // 
            // rbDet_UOSet
            // 
            this.rbDet_UOSet.TabIndex = 3;
            this.rbDet_UOSet.Location = new System.Drawing.Point(10, 84);
            this.rbDet_UOSet.Name = "rbDet_UOSet";
            this.rbDet_UOSet.Text = "UO e Situação Funcional";
            this.rbDet_UOSet.AutoSize = true;
            this.rbDet_UOSet.UseVisualStyleBackColor = true;
            this.rbDet_UOSet.Click += new System.EventHandler(this.RbDet_UCClick);
            // 
            // rbDet_Secao
            // 
            this.rbDet_Secao.TabIndex = 4;
            this.rbDet_Secao.Location = new System.Drawing.Point(10, 62);
            this.rbDet_Secao.Name = "rbDet_Secao";
            this.rbDet_Secao.Text = "Setor/Departamento";
            this.rbDet_Secao.AutoSize = true;
            this.rbDet_Secao.UseVisualStyleBackColor = true;
            this.rbDet_Secao.Click += new System.EventHandler(this.RbDet_UCClick);
            // 
            // lblUC
            // 
            this.lblUC.Location = new System.Drawing.Point(8, 114);
            this.lblUC.Name = "lblUC";
            this.lblUC.Text = "U. de Controle:";
            this.lblUC.AutoSize = true;
            // 
            // edtCodUC
            // 
            this.edtCodUC.TabIndex = 6;
            this.edtCodUC.Location = new System.Drawing.Point(120, 110);
            this.edtCodUC.Size = new System.Drawing.Size(50, 23);
            this.edtCodUC.Name = "edtCodUC";
            this.edtCodUC.ReadOnly = true;
            this.edtCodUC.TabStop = false;
            // 
            // edtDescUC
            // 
            this.edtDescUC.TabIndex = 7;
            this.edtDescUC.Location = new System.Drawing.Point(172, 110);
            this.edtDescUC.Size = new System.Drawing.Size(200, 23);
            this.edtDescUC.Name = "edtDescUC";
            this.edtDescUC.ReadOnly = true;
            this.edtDescUC.TabStop = false;
            // 
            // lblSecret
            // 
            this.lblSecret.Location = new System.Drawing.Point(8, 142);
            this.lblSecret.Name = "lblSecret";
            this.lblSecret.Text = "U. Orçamentária:";
            this.lblSecret.AutoSize = true;
            // 
            // edtCodSecret
            // 
            this.edtCodSecret.TabIndex = 9;
            this.edtCodSecret.Location = new System.Drawing.Point(120, 138);
            this.edtCodSecret.Size = new System.Drawing.Size(50, 23);
            this.edtCodSecret.Name = "edtCodSecret";
            this.edtCodSecret.ReadOnly = true;
            this.edtCodSecret.TabStop = false;
            // 
            // edtDescSecret
            // 
            this.edtDescSecret.TabIndex = 10;
            this.edtDescSecret.Location = new System.Drawing.Point(172, 138);
            this.edtDescSecret.Size = new System.Drawing.Size(200, 23);
            this.edtDescSecret.Name = "edtDescSecret";
            this.edtDescSecret.ReadOnly = true;
            this.edtDescSecret.TabStop = false;
            // 
            // lblSetDep
            // 
            this.lblSetDep.Location = new System.Drawing.Point(8, 166);
            this.lblSetDep.Name = "lblSetDep";
            this.lblSetDep.Text = "Setor/Departamento atual:";
            this.lblSetDep.AutoSize = true;
            // 
            // edtCodSecao
            // 
            this.edtCodSecao.TabIndex = 12;
            this.edtCodSecao.Location = new System.Drawing.Point(8, 184);
            this.edtCodSecao.Size = new System.Drawing.Size(50, 23);
            this.edtCodSecao.Name = "edtCodSecao";
            this.edtCodSecao.ReadOnly = true;
            this.edtCodSecao.TabStop = false;
            // 
            // edtDescSecao
            // 
            this.edtDescSecao.TabIndex = 13;
            this.edtDescSecao.Location = new System.Drawing.Point(60, 184);
            this.edtDescSecao.Size = new System.Drawing.Size(312, 23);
            this.edtDescSecao.Name = "edtDescSecao";
            this.edtDescSecao.ReadOnly = true;
            this.edtDescSecao.TabStop = false;
            // 
            // listDetalhes
            // 
            this.listDetalhes.TabIndex = 6;
            this.listDetalhes.Location = new System.Drawing.Point(600, 220);
            this.listDetalhes.Size = new System.Drawing.Size(380, 280);
            this.listDetalhes.Name = "listDetalhes";
            this.listDetalhes.AllowUserToAddRows = false;
            this.listDetalhes.AllowUserToDeleteRows = false;
            this.listDetalhes.ReadOnly = true;
            this.listDetalhes.MultiSelect = false;
            this.listDetalhes.RowHeadersWidth = 25;
            this.listDetalhes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listDetalhes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDetalhes.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListDetalhesCellEnter);
            this.listDetalhes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listDetalhes_CellClick);
            this.listDetalhes.Enter += new System.EventHandler(this.ListFuncEnter);
            // 
            // lblLetPainFolha
            // 
            this.lblLetPainFolha.Location = new System.Drawing.Point(10, 6);
            this.lblLetPainFolha.Size = new System.Drawing.Size(880, 20);
            this.lblLetPainFolha.Name = "lblLetPainFolha";
            this.lblLetPainFolha.Text = "";
            // 
            // lblLivre
            // 
            this.lblLivre.Location = new System.Drawing.Point(900, 6);
            this.lblLivre.Name = "lblLivre";
            this.lblLivre.Text = "● Livre";
            this.lblLivre.AutoSize = true;
            this.lblLivre.ForeColor = System.Drawing.Color.Green;
            // 
            // listFunc
            // 
            this.listFunc.TabIndex = 2;
            this.listFunc.Location = new System.Drawing.Point(10, 30);
            this.listFunc.Size = new System.Drawing.Size(470, 356);
            this.listFunc.Name = "listFunc";
            this.listFunc.AllowUserToAddRows = false;
            this.listFunc.AllowUserToDeleteRows = false;
            this.listFunc.ReadOnly = true;
            this.listFunc.MultiSelect = false;
            this.listFunc.RowHeadersWidth = 25;
            this.listFunc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFunc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFunc.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListFuncCellEnter);
            this.listFunc.DoubleClick += new System.EventHandler(this.ListFuncDoubleClick);
            this.listFunc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListFuncKeyDown);
            this.listFunc.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.listFunc_RowPrePaint);
            this.listFunc.Enter += new System.EventHandler(this.ListFuncEnter);
            // 
            // listEvent
            // 
            this.listEvent.TabIndex = 3;
            this.listEvent.Location = new System.Drawing.Point(490, 30);
            this.listEvent.Size = new System.Drawing.Size(490, 330);
            this.listEvent.Name = "listEvent";
            this.listEvent.AllowUserToAddRows = false;
            this.listEvent.AllowUserToDeleteRows = false;
            this.listEvent.ReadOnly = true;
            this.listEvent.MultiSelect = false;
            this.listEvent.RowHeadersWidth = 25;
            this.listEvent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listEvent.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListEventCellEnter);
            this.listEvent.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ListEventCellFormatting);
            this.listEvent.DoubleClick += new System.EventHandler(this.ListEventDoubleClick);
            this.listEvent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListEventKeyDown);
            this.listEvent.Enter += new System.EventHandler(this.ListFuncEnter);
            // 
            // lblExecWord
            // 
            this.lblExecWord.Location = new System.Drawing.Point(490, 30);
            this.lblExecWord.Size = new System.Drawing.Size(490, 60);
            this.lblExecWord.Name = "lblExecWord";
            this.lblExecWord.Text = "Aguarde, executando o Word...";
            this.lblExecWord.BackColor = System.Drawing.SystemColors.Info;
            this.lblExecWord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblExecWord.Visible = false;
            // 
            // lblTotais
            // 
            this.lblTotais.Location = new System.Drawing.Point(490, 364);
            this.lblTotais.Size = new System.Drawing.Size(490, 20);
            this.lblTotais.Name = "lblTotais";
            this.lblTotais.Text = "";
            this.lblTotais.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbFuncPendConf
            // 
            this.cbFuncPendConf.TabIndex = 6;
            this.cbFuncPendConf.Location = new System.Drawing.Point(10, 392);
            this.cbFuncPendConf.Name = "cbFuncPendConf";
            this.cbFuncPendConf.Text = "Pendente de Conferência";
            this.cbFuncPendConf.AutoSize = true;
            this.cbFuncPendConf.UseVisualStyleBackColor = true;
            this.cbFuncPendConf.Click += new System.EventHandler(this.CbFuncPendConfClick);
            // 
            // chBxAtAut
            // 
            this.chBxAtAut.TabIndex = 7;
            this.chBxAtAut.Location = new System.Drawing.Point(240, 392);
            this.chBxAtAut.Name = "chBxAtAut";
            this.chBxAtAut.Text = "Atualização automática";
            this.chBxAtAut.AutoSize = true;
            this.chBxAtAut.UseVisualStyleBackColor = true;
            this.chBxAtAut.CheckedChanged += new System.EventHandler(this.chBxAtAut_CheckedChanged);
            // 
            // pnlBtnFunc
            // 
            this.pnlBtnFunc.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnIncFunc, this.btnExcFunc, this.btnLocFunc, this.btnManVinc, this.btnDadCad, this.btnAtuaFunc, this.btnImpResc, this.btnVerFuncFilt, this.btnIncFcEmMassa });
            this.pnlBtnFunc.TabIndex = 8;
            this.pnlBtnFunc.Location = new System.Drawing.Point(10, 416);
            this.pnlBtnFunc.Size = new System.Drawing.Size(470, 105);
            this.pnlBtnFunc.Name = "pnlBtnFunc";
            // 
            // btnIncFunc
            // 
            this.btnIncFunc.TabIndex = 0;
            this.btnIncFunc.Size = new System.Drawing.Size(150, 27);
            this.btnIncFunc.Name = "btnIncFunc";
            this.btnIncFunc.Text = "&Incluir servidor";
            this.btnIncFunc.UseVisualStyleBackColor = true;
            this.btnIncFunc.Click += new System.EventHandler(this.BtnIncFuncClick);
            // 
            // btnExcFunc
            // 
            this.btnExcFunc.TabIndex = 1;
            this.btnExcFunc.Size = new System.Drawing.Size(150, 27);
            this.btnExcFunc.Name = "btnExcFunc";
            this.btnExcFunc.Text = "E&xcluir servidor";
            this.btnExcFunc.UseVisualStyleBackColor = true;
            this.btnExcFunc.Click += new System.EventHandler(this.BtnExcFuncClick);
            // 
            // btnLocFunc
            // 
            this.btnLocFunc.TabIndex = 2;
            this.btnLocFunc.Size = new System.Drawing.Size(150, 27);
            this.btnLocFunc.Name = "btnLocFunc";
            this.btnLocFunc.Text = "&Localizar (F7)";
            this.btnLocFunc.UseVisualStyleBackColor = true;
            this.btnLocFunc.Click += new System.EventHandler(this.BtnLocFuncClick);
            // 
            // btnManVinc
            // 
            this.btnManVinc.TabIndex = 3;
            this.btnManVinc.Size = new System.Drawing.Size(150, 27);
            this.btnManVinc.Name = "btnManVinc";
            this.btnManVinc.Text = "E&ventos fixos";
            this.btnManVinc.UseVisualStyleBackColor = true;
            this.btnManVinc.Click += new System.EventHandler(this.BtnManVincClick);
            // 
            // btnDadCad
            // 
            this.btnDadCad.TabIndex = 4;
            this.btnDadCad.Size = new System.Drawing.Size(150, 27);
            this.btnDadCad.Name = "btnDadCad";
            this.btnDadCad.Text = "&Dados cadastrais";
            this.btnDadCad.UseVisualStyleBackColor = true;
            this.btnDadCad.Click += new System.EventHandler(this.BtnDadCadClick);
            // 
            // btnAtuaFunc
            // 
            this.btnAtuaFunc.TabIndex = 5;
            this.btnAtuaFunc.Size = new System.Drawing.Size(150, 27);
            this.btnAtuaFunc.Name = "btnAtuaFunc";
            this.btnAtuaFunc.Text = "A&tualizar servidor";
            this.btnAtuaFunc.UseVisualStyleBackColor = true;
            this.btnAtuaFunc.Click += new System.EventHandler(this.BtnAtuaFuncClick);
            // 
            // btnImpResc
            // 
            this.btnImpResc.TabIndex = 6;
            this.btnImpResc.Size = new System.Drawing.Size(150, 27);
            this.btnImpResc.Name = "btnImpResc";
            this.btnImpResc.Text = "Rescisão";
            this.btnImpResc.UseVisualStyleBackColor = true;
            this.btnImpResc.Click += new System.EventHandler(this.btnImpResc_Click);
            // 
            // btnVerFuncFilt
            // 
            this.btnVerFuncFilt.TabIndex = 7;
            this.btnVerFuncFilt.Size = new System.Drawing.Size(150, 27);
            this.btnVerFuncFilt.Name = "btnVerFuncFilt";
            this.btnVerFuncFilt.Text = "Ver filtrados";
            this.btnVerFuncFilt.UseVisualStyleBackColor = true;
            this.btnVerFuncFilt.Click += new System.EventHandler(this.btnVerFuncFilt_Click_1);
            // 
            // btnIncFcEmMassa
            // 
            this.btnIncFcEmMassa.TabIndex = 8;
            this.btnIncFcEmMassa.Size = new System.Drawing.Size(150, 27);
            this.btnIncFcEmMassa.Name = "btnIncFcEmMassa";
            this.btnIncFcEmMassa.Text = "Incluir em massa";
            this.btnIncFcEmMassa.UseVisualStyleBackColor = true;
            this.btnIncFcEmMassa.Click += new System.EventHandler(this.btnIncFcEmMassa_Click);
            // 
            // pnlBtnEvt
            // 
            this.pnlBtnEvt.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnNovEvent, this.btnAltEvent, this.btnExcEvent, this.btnEnvFixo, this.btnVerNegat, this.btnLancEvtEmMassa, this.btnExcRegGeral, this.btnExcAttSimult, this.btnLancContSind, this.btnLancContSind2, this.btnLcWCTblPend, this.button5 });
            this.pnlBtnEvt.TabIndex = 9;
            this.pnlBtnEvt.Location = new System.Drawing.Point(490, 390);
            this.pnlBtnEvt.Size = new System.Drawing.Size(490, 116);
            this.pnlBtnEvt.AutoScroll = true;
            this.pnlBtnEvt.Name = "pnlBtnEvt";
            // 
            // btnNovEvent
            // 
            this.btnNovEvent.TabIndex = 0;
            this.btnNovEvent.Size = new System.Drawing.Size(158, 27);
            this.btnNovEvent.Name = "btnNovEvent";
            this.btnNovEvent.Text = "&Novo evento";
            this.btnNovEvent.UseVisualStyleBackColor = true;
            this.btnNovEvent.Click += new System.EventHandler(this.BtnNovEventClick);
            // 
            // btnAltEvent
            // 
            this.btnAltEvent.TabIndex = 1;
            this.btnAltEvent.Size = new System.Drawing.Size(158, 27);
            this.btnAltEvent.Name = "btnAltEvent";
            this.btnAltEvent.Text = "&Alterar evento";
            this.btnAltEvent.UseVisualStyleBackColor = true;
            this.btnAltEvent.Click += new System.EventHandler(this.BtnAlterarClick);
            // 
            // btnExcEvent
            // 
            this.btnExcEvent.TabIndex = 2;
            this.btnExcEvent.Size = new System.Drawing.Size(158, 27);
            this.btnExcEvent.Name = "btnExcEvent";
            this.btnExcEvent.Text = "&Excluir evento";
            this.btnExcEvent.UseVisualStyleBackColor = true;
            this.btnExcEvent.Click += new System.EventHandler(this.BtnExcEventClick);
            // 
            // btnEnvFixo
            // 
            this.btnEnvFixo.TabIndex = 3;
            this.btnEnvFixo.Size = new System.Drawing.Size(158, 27);
            this.btnEnvFixo.Name = "btnEnvFixo";
            this.btnEnvFixo.Text = "Enviar p/ os fixos";
            this.btnEnvFixo.UseVisualStyleBackColor = true;
            this.btnEnvFixo.Click += new System.EventHandler(this.btnEnvFixo_Click);
            // 
            // btnVerNegat
            // 
            this.btnVerNegat.TabIndex = 4;
            this.btnVerNegat.Size = new System.Drawing.Size(158, 27);
            this.btnVerNegat.Name = "btnVerNegat";
            this.btnVerNegat.Text = "Buscar valor negativo";
            this.btnVerNegat.UseVisualStyleBackColor = true;
            this.btnVerNegat.Click += new System.EventHandler(this.btnVerNegat_Click);
            // 
            // btnLancEvtEmMassa
            // 
            this.btnLancEvtEmMassa.TabIndex = 5;
            this.btnLancEvtEmMassa.Size = new System.Drawing.Size(158, 27);
            this.btnLancEvtEmMassa.Name = "btnLancEvtEmMassa";
            this.btnLancEvtEmMassa.Text = "Lançar em massa";
            this.btnLancEvtEmMassa.UseVisualStyleBackColor = true;
            this.btnLancEvtEmMassa.Click += new System.EventHandler(this.btnLancEvtEmMassa_Click);
            // 
            // btnExcRegGeral
            // 
            this.btnExcRegGeral.TabIndex = 6;
            this.btnExcRegGeral.Size = new System.Drawing.Size(158, 27);
            this.btnExcRegGeral.Name = "btnExcRegGeral";
            this.btnExcRegGeral.Text = "Excluir de todos";
            this.btnExcRegGeral.UseVisualStyleBackColor = true;
            this.btnExcRegGeral.Click += new System.EventHandler(this.btnExcRegGeral_Click);
            // 
            // btnExcAttSimult
            // 
            this.btnExcAttSimult.TabIndex = 7;
            this.btnExcAttSimult.Size = new System.Drawing.Size(158, 27);
            this.btnExcAttSimult.Name = "btnExcAttSimult";
            this.btnExcAttSimult.Text = "Excluir c/ atualização";
            this.btnExcAttSimult.UseVisualStyleBackColor = true;
            this.btnExcAttSimult.Click += new System.EventHandler(this.btnExcAttSimult_Click);
            // 
            // btnLancContSind
            // 
            this.btnLancContSind.TabIndex = 8;
            this.btnLancContSind.Size = new System.Drawing.Size(158, 27);
            this.btnLancContSind.Name = "btnLancContSind";
            this.btnLancContSind.Text = "Contrib. sindical";
            this.btnLancContSind.UseVisualStyleBackColor = true;
            this.btnLancContSind.Click += new System.EventHandler(this.btnLancContSind_Click);
            // 
            // btnLancContSind2
            // 
            this.btnLancContSind2.TabIndex = 9;
            this.btnLancContSind2.Size = new System.Drawing.Size(158, 27);
            this.btnLancContSind2.Name = "btnLancContSind2";
            this.btnLancContSind2.Text = "Contrib. sind. em massa";
            this.btnLancContSind2.UseVisualStyleBackColor = true;
            this.btnLancContSind2.Click += new System.EventHandler(this.btnLancContSind2_Click);
            // 
            // btnLcWCTblPend
            // 
            this.btnLcWCTblPend.TabIndex = 10;
            this.btnLcWCTblPend.Size = new System.Drawing.Size(158, 27);
            this.btnLcWCTblPend.Name = "btnLcWCTblPend";
            this.btnLcWCTblPend.Text = "Pendências WEBCard";
            this.btnLcWCTblPend.UseVisualStyleBackColor = true;
            this.btnLcWCTblPend.Visible = false;
            this.btnLcWCTblPend.Click += new System.EventHandler(this.btnLcWCTblPend_Click);
            // 
            // button5
            // 
            this.button5.TabIndex = 11;
            this.button5.Size = new System.Drawing.Size(158, 27);
            this.button5.Name = "button5";
            this.button5.Text = "Ajustar 13º de 2022";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // lblUCImp
            // 
            this.lblUCImp.Location = new System.Drawing.Point(10, 12);
            this.lblUCImp.Name = "lblUCImp";
            this.lblUCImp.Text = "Unidade de Controle:";
            this.lblUCImp.AutoSize = true;
            // 
            // edtCodUCImp
            // 
            this.edtCodUCImp.TabIndex = 1;
            this.edtCodUCImp.Location = new System.Drawing.Point(140, 8);
            this.edtCodUCImp.Size = new System.Drawing.Size(60, 23);
            this.edtCodUCImp.Name = "edtCodUCImp";
            this.edtCodUCImp.Leave += new System.EventHandler(this.EdtCodUCImpLeave);
            this.edtCodUCImp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EdtCodUCImpKeyDown);
            // 
            // BtnUC
            // 
            this.BtnUC.TabIndex = 2;
            this.BtnUC.Location = new System.Drawing.Point(202, 7);
            this.BtnUC.Size = new System.Drawing.Size(28, 25);
            this.BtnUC.Name = "BtnUC";
            this.BtnUC.Text = "...";
            this.BtnUC.TabStop = false;
            this.BtnUC.UseVisualStyleBackColor = true;
            this.BtnUC.Click += new System.EventHandler(this.BtnUCClick);
            // 
            // edtDescUCImp
            // 
            this.edtDescUCImp.TabIndex = 3;
            this.edtDescUCImp.Location = new System.Drawing.Point(232, 8);
            this.edtDescUCImp.Size = new System.Drawing.Size(300, 23);
            this.edtDescUCImp.Name = "edtDescUCImp";
            this.edtDescUCImp.ReadOnly = true;
            this.edtDescUCImp.TabStop = false;
            // 
            // btnConfAuxRel
            // 
            this.btnConfAuxRel.TabIndex = 4;
            this.btnConfAuxRel.Size = new System.Drawing.Size(110, 27);
            this.btnConfAuxRel.Name = "btnConfAuxRel";
            this.btnConfAuxRel.Text = "&Filtro...";
            this.btnConfAuxRel.UseVisualStyleBackColor = true;
            this.btnConfAuxRel.Location = new System.Drawing.Point(545, 6);
            this.btnConfAuxRel.Click += new System.EventHandler(this.btnConfAuxRel_Click);
            // 
            // chBxUtFilPagIn
            // 
            this.chBxUtFilPagIn.TabIndex = 5;
            this.chBxUtFilPagIn.Location = new System.Drawing.Point(665, 10);
            this.chBxUtFilPagIn.Name = "chBxUtFilPagIn";
            this.chBxUtFilPagIn.Text = "Utilizar a seleção da página inicial";
            this.chBxUtFilPagIn.AutoSize = true;
            this.chBxUtFilPagIn.UseVisualStyleBackColor = true;
            this.chBxUtFilPagIn.Click += new System.EventHandler(this.ChBxUtFilPagInClick);
            // 
            // gbSitFuncImpr
            // 
            this.gbSitFuncImpr.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbSit_Todos, this.rbSit_Efet, this.rbSit_Contr, this.rbSit_Comis, this.rbSit_AgPol, this.rbSit_Inat, this.rbSit_Pens, this.lblExibFilImpr });
            this.gbSitFuncImpr.TabIndex = 6;
            this.gbSitFuncImpr.Location = new System.Drawing.Point(10, 38);
            this.gbSitFuncImpr.Size = new System.Drawing.Size(300, 130);
            this.gbSitFuncImpr.Name = "gbSitFuncImpr";
            this.gbSitFuncImpr.Text = "Selecione a Situação Funcional:";
            this.gbSitFuncImpr.TabStop = false;
            // 
            // rbSit_Todos
            // 
            this.rbSit_Todos.TabIndex = 0;
            this.rbSit_Todos.Location = new System.Drawing.Point(10, 20);
            this.rbSit_Todos.Name = "rbSit_Todos";
            this.rbSit_Todos.Text = "Todos";
            this.rbSit_Todos.AutoSize = true;
            this.rbSit_Todos.UseVisualStyleBackColor = true;
            this.rbSit_Todos.Checked = true;
            this.rbSit_Todos.TabStop = true;
            // 
            // rbSit_Efet
            // 
            this.rbSit_Efet.TabIndex = 1;
            this.rbSit_Efet.Location = new System.Drawing.Point(10, 42);
            this.rbSit_Efet.Name = "rbSit_Efet";
            this.rbSit_Efet.Text = "Efetivos/Concursados";
            this.rbSit_Efet.AutoSize = true;
            this.rbSit_Efet.UseVisualStyleBackColor = true;
            // 
            // rbSit_Contr
            // 
            this.rbSit_Contr.TabIndex = 2;
            this.rbSit_Contr.Location = new System.Drawing.Point(10, 64);
            this.rbSit_Contr.Name = "rbSit_Contr";
            this.rbSit_Contr.Text = "Contratados";
            this.rbSit_Contr.AutoSize = true;
            this.rbSit_Contr.UseVisualStyleBackColor = true;
            // 
            // rbSit_Comis
            // 
            this.rbSit_Comis.TabIndex = 3;
            this.rbSit_Comis.Location = new System.Drawing.Point(10, 86);
            this.rbSit_Comis.Name = "rbSit_Comis";
            this.rbSit_Comis.Text = "Comissionados";
            this.rbSit_Comis.AutoSize = true;
            this.rbSit_Comis.UseVisualStyleBackColor = true;
            // 
            // rbSit_AgPol
            // 
            this.rbSit_AgPol.TabIndex = 4;
            this.rbSit_AgPol.Location = new System.Drawing.Point(160, 20);
            this.rbSit_AgPol.Name = "rbSit_AgPol";
            this.rbSit_AgPol.Text = "Agentes Políticos";
            this.rbSit_AgPol.AutoSize = true;
            this.rbSit_AgPol.UseVisualStyleBackColor = true;
            // 
            // rbSit_Inat
            // 
            this.rbSit_Inat.TabIndex = 5;
            this.rbSit_Inat.Location = new System.Drawing.Point(160, 42);
            this.rbSit_Inat.Name = "rbSit_Inat";
            this.rbSit_Inat.Text = "Inativos";
            this.rbSit_Inat.AutoSize = true;
            this.rbSit_Inat.UseVisualStyleBackColor = true;
            // 
            // rbSit_Pens
            // 
            this.rbSit_Pens.TabIndex = 6;
            this.rbSit_Pens.Location = new System.Drawing.Point(160, 64);
            this.rbSit_Pens.Name = "rbSit_Pens";
            this.rbSit_Pens.Text = "Pensionistas";
            this.rbSit_Pens.AutoSize = true;
            this.rbSit_Pens.UseVisualStyleBackColor = true;
            // 
            // lblExibFilImpr
            // 
            this.lblExibFilImpr.Location = new System.Drawing.Point(8, 20);
            this.lblExibFilImpr.Size = new System.Drawing.Size(284, 100);
            this.lblExibFilImpr.Name = "lblExibFilImpr";
            this.lblExibFilImpr.Text = "";
            this.lblExibFilImpr.Visible = false;
            // 
            // gbTpImpr
            // 
            this.gbTpImpr.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbImp_Matr, this.rbImp_Graf });
            this.gbTpImpr.TabIndex = 7;
            this.gbTpImpr.Location = new System.Drawing.Point(320, 38);
            this.gbTpImpr.Size = new System.Drawing.Size(160, 70);
            this.gbTpImpr.Name = "gbTpImpr";
            this.gbTpImpr.Text = "Impressora";
            this.gbTpImpr.TabStop = false;
            // 
            // rbImp_Matr
            // 
            this.rbImp_Matr.TabIndex = 0;
            this.rbImp_Matr.Location = new System.Drawing.Point(10, 20);
            this.rbImp_Matr.Name = "rbImp_Matr";
            this.rbImp_Matr.Text = "Matricial";
            this.rbImp_Matr.AutoSize = true;
            this.rbImp_Matr.UseVisualStyleBackColor = true;
            this.rbImp_Matr.Checked = true;
            this.rbImp_Matr.TabStop = true;
            this.rbImp_Matr.Click += new System.EventHandler(this.RbImp_MatrClick);
            // 
            // rbImp_Graf
            // 
            this.rbImp_Graf.TabIndex = 1;
            this.rbImp_Graf.Location = new System.Drawing.Point(10, 42);
            this.rbImp_Graf.Name = "rbImp_Graf";
            this.rbImp_Graf.Text = "Gráfica";
            this.rbImp_Graf.AutoSize = true;
            this.rbImp_Graf.UseVisualStyleBackColor = true;
            this.rbImp_Graf.Click += new System.EventHandler(this.RbImp_MatrClick);
            // 
            // gbExibFunc
            // 
            this.gbExibFunc.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbExFc_Todos, this.rbExFc_CCta, this.rbExFc_SCta, this.lblBco, this.edtCodBco, this.btnBanco, this.edtDescBco });
            this.gbExibFunc.TabIndex = 8;
            this.gbExibFunc.Location = new System.Drawing.Point(490, 38);
            this.gbExibFunc.Size = new System.Drawing.Size(490, 70);
            this.gbExibFunc.Name = "gbExibFunc";
            this.gbExibFunc.Text = "Funcionários/Banco";
            this.gbExibFunc.TabStop = false;
            // 
            // rbExFc_Todos
            // 
            this.rbExFc_Todos.TabIndex = 0;
            this.rbExFc_Todos.Location = new System.Drawing.Point(10, 20);
            this.rbExFc_Todos.Size = new System.Drawing.Size(60, 17);
            this.rbExFc_Todos.Name = "rbExFc_Todos";
            this.rbExFc_Todos.Text = "Todos";
            this.rbExFc_Todos.AutoSize = true;
            this.rbExFc_Todos.UseVisualStyleBackColor = true;
            this.rbExFc_Todos.Checked = true;
            this.rbExFc_Todos.TabStop = true;
            // 
            // rbExFc_CCta
            // 
            this.rbExFc_CCta.TabIndex = 1;
            this.rbExFc_CCta.Location = new System.Drawing.Point(80, 20);
            this.rbExFc_CCta.Size = new System.Drawing.Size(85, 17);
            this.rbExFc_CCta.Name = "rbExFc_CCta";
            this.rbExFc_CCta.Text = "Com conta";
            this.rbExFc_CCta.AutoSize = true;
            this.rbExFc_CCta.UseVisualStyleBackColor = true;
            // 
            // rbExFc_SCta
            // 
            this.rbExFc_SCta.TabIndex = 2;
            this.rbExFc_SCta.Location = new System.Drawing.Point(175, 20);
            this.rbExFc_SCta.Name = "rbExFc_SCta";
            this.rbExFc_SCta.Text = "Sem conta";
            this.rbExFc_SCta.AutoSize = true;
            this.rbExFc_SCta.UseVisualStyleBackColor = true;
            // 
            // lblBco
            // 
            this.lblBco.Location = new System.Drawing.Point(10, 46);
            this.lblBco.Name = "lblBco";
            this.lblBco.Text = "Banco:";
            this.lblBco.AutoSize = true;
            // 
            // edtCodBco
            // 
            this.edtCodBco.TabIndex = 4;
            this.edtCodBco.Location = new System.Drawing.Point(60, 42);
            this.edtCodBco.Size = new System.Drawing.Size(50, 23);
            this.edtCodBco.Name = "edtCodBco";
            this.edtCodBco.Leave += new System.EventHandler(this.EdtCodBcoLeave);
            this.edtCodBco.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EdtCodBcoKeyDown);
            // 
            // btnBanco
            // 
            this.btnBanco.TabIndex = 5;
            this.btnBanco.Location = new System.Drawing.Point(112, 41);
            this.btnBanco.Size = new System.Drawing.Size(28, 25);
            this.btnBanco.Name = "btnBanco";
            this.btnBanco.Text = "...";
            this.btnBanco.TabStop = false;
            this.btnBanco.UseVisualStyleBackColor = true;
            this.btnBanco.Click += new System.EventHandler(this.BtnBancoClick);
            // 
            // edtDescBco
            // 
            this.edtDescBco.TabIndex = 6;
            this.edtDescBco.Location = new System.Drawing.Point(142, 42);
            this.edtDescBco.Size = new System.Drawing.Size(340, 23);
            this.edtDescBco.Name = "edtDescBco";
            this.edtDescBco.ReadOnly = true;
            this.edtDescBco.TabStop = false;
            // 
            // ChBxBuscCadast
            // 
            this.ChBxBuscCadast.TabIndex = 9;
            this.ChBxBuscCadast.Location = new System.Drawing.Point(490, 114);
            this.ChBxBuscCadast.Name = "ChBxBuscCadast";
            this.ChBxBuscCadast.Text = "Buscar os dados bancários no cadastro";
            this.ChBxBuscCadast.AutoSize = true;
            this.ChBxBuscCadast.UseVisualStyleBackColor = true;
            // 
            // gbRelat
            // 
            this.gbRelat.Controls.AddRange(new System.Windows.Forms.Control[] { this.cbFolPgto, this.gbComHE, this.gbFolArquiv, this.gbFolCPFPasep, this.cbResum, this.cbResumSec, this.cbResumDep, this.cbRelLiq, this.cbRelLiq2, this.RGExibCPF, this.cbGuiaInss, this.gbOpcGuia, this.gbOpcSoPasep, this.gbComposic, this.ChBxExbSitFcGuia, this.cbPenAlim, this.cbFuncPend, this.cbFuncHorExt, this.cbFuncPEvt, this.gbTpImpRelCons, this.chBxContSind, this.GBContSind });
            this.gbRelat.TabIndex = 10;
            this.gbRelat.Location = new System.Drawing.Point(10, 170);
            this.gbRelat.Size = new System.Drawing.Size(970, 240);
            this.gbRelat.Name = "gbRelat";
            this.gbRelat.Text = "Relatórios";
            this.gbRelat.TabStop = false;
            // 
            // cbFolPgto
            // 
            this.cbFolPgto.TabIndex = 0;
            this.cbFolPgto.Location = new System.Drawing.Point(10, 20);
            this.cbFolPgto.Name = "cbFolPgto";
            this.cbFolPgto.Text = "Folha de pagamento";
            this.cbFolPgto.AutoSize = true;
            this.cbFolPgto.UseVisualStyleBackColor = true;
            this.cbFolPgto.Click += new System.EventHandler(this.CbFolPgtoClick);
            // 
            // gbComHE
            // 
            this.gbComHE.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbComHE_Sim, this.rbComHE_Nao });
            this.gbComHE.TabIndex = 1;
            this.gbComHE.Location = new System.Drawing.Point(10, 42);
            this.gbComHE.Size = new System.Drawing.Size(150, 64);
            this.gbComHE.Name = "gbComHE";
            this.gbComHE.Text = "Horas extras";
            this.gbComHE.TabStop = false;
            this.gbComHE.Visible = false;
            // 
            // rbComHE_Sim
            // 
            this.rbComHE_Sim.TabIndex = 0;
            this.rbComHE_Sim.Location = new System.Drawing.Point(8, 18);
            this.rbComHE_Sim.Name = "rbComHE_Sim";
            this.rbComHE_Sim.Text = "Com H.E.";
            this.rbComHE_Sim.AutoSize = true;
            this.rbComHE_Sim.UseVisualStyleBackColor = true;
            this.rbComHE_Sim.Checked = true;
            this.rbComHE_Sim.TabStop = true;
            // 
            // rbComHE_Nao
            // 
            this.rbComHE_Nao.TabIndex = 1;
            this.rbComHE_Nao.Location = new System.Drawing.Point(8, 38);
            this.rbComHE_Nao.Name = "rbComHE_Nao";
            this.rbComHE_Nao.Text = "Sem H.E.";
            this.rbComHE_Nao.AutoSize = true;
            this.rbComHE_Nao.UseVisualStyleBackColor = true;
            // 
            // gbFolArquiv
            // 
            this.gbFolArquiv.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbFolArq_Sim, this.rbFolArq_Nao });
            this.gbFolArquiv.TabIndex = 2;
            this.gbFolArquiv.Location = new System.Drawing.Point(165, 42);
            this.gbFolArquiv.Size = new System.Drawing.Size(110, 64);
            this.gbFolArquiv.Name = "gbFolArquiv";
            this.gbFolArquiv.Text = "Gerar arquivo";
            this.gbFolArquiv.TabStop = false;
            this.gbFolArquiv.Visible = false;
            // 
            // rbFolArq_Sim
            // 
            this.rbFolArq_Sim.TabIndex = 0;
            this.rbFolArq_Sim.Location = new System.Drawing.Point(8, 18);
            this.rbFolArq_Sim.Name = "rbFolArq_Sim";
            this.rbFolArq_Sim.Text = "Sim";
            this.rbFolArq_Sim.AutoSize = true;
            this.rbFolArq_Sim.UseVisualStyleBackColor = true;
            // 
            // rbFolArq_Nao
            // 
            this.rbFolArq_Nao.TabIndex = 1;
            this.rbFolArq_Nao.Location = new System.Drawing.Point(8, 38);
            this.rbFolArq_Nao.Name = "rbFolArq_Nao";
            this.rbFolArq_Nao.Text = "Não";
            this.rbFolArq_Nao.AutoSize = true;
            this.rbFolArq_Nao.UseVisualStyleBackColor = true;
            this.rbFolArq_Nao.Checked = true;
            this.rbFolArq_Nao.TabStop = true;
            // 
            // gbFolCPFPasep
            // 
            this.gbFolCPFPasep.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbFolCPF_Sim, this.rbFolCPF_Nao });
            this.gbFolCPFPasep.TabIndex = 3;
            this.gbFolCPFPasep.Location = new System.Drawing.Point(280, 42);
            this.gbFolCPFPasep.Size = new System.Drawing.Size(110, 64);
            this.gbFolCPFPasep.Name = "gbFolCPFPasep";
            this.gbFolCPFPasep.Text = "Exibir";
            this.gbFolCPFPasep.TabStop = false;
            this.gbFolCPFPasep.Visible = false;
            // 
            // rbFolCPF_Sim
            // 
            this.rbFolCPF_Sim.TabIndex = 0;
            this.rbFolCPF_Sim.Location = new System.Drawing.Point(8, 18);
            this.rbFolCPF_Sim.Name = "rbFolCPF_Sim";
            this.rbFolCPF_Sim.Text = "CPF";
            this.rbFolCPF_Sim.AutoSize = true;
            this.rbFolCPF_Sim.UseVisualStyleBackColor = true;
            this.rbFolCPF_Sim.Checked = true;
            this.rbFolCPF_Sim.TabStop = true;
            // 
            // rbFolCPF_Nao
            // 
            this.rbFolCPF_Nao.TabIndex = 1;
            this.rbFolCPF_Nao.Location = new System.Drawing.Point(8, 38);
            this.rbFolCPF_Nao.Name = "rbFolCPF_Nao";
            this.rbFolCPF_Nao.Text = "PASEP";
            this.rbFolCPF_Nao.AutoSize = true;
            this.rbFolCPF_Nao.UseVisualStyleBackColor = true;
            // 
            // cbResum
            // 
            this.cbResum.TabIndex = 4;
            this.cbResum.Location = new System.Drawing.Point(10, 112);
            this.cbResum.Name = "cbResum";
            this.cbResum.Text = "Resumo geral";
            this.cbResum.AutoSize = true;
            this.cbResum.UseVisualStyleBackColor = true;
            // 
            // cbResumSec
            // 
            this.cbResumSec.TabIndex = 5;
            this.cbResumSec.Location = new System.Drawing.Point(10, 134);
            this.cbResumSec.Name = "cbResumSec";
            this.cbResumSec.Text = "Resumo por Unid. Orçamentária";
            this.cbResumSec.AutoSize = true;
            this.cbResumSec.UseVisualStyleBackColor = true;
            // 
            // cbResumDep
            // 
            this.cbResumDep.TabIndex = 6;
            this.cbResumDep.Location = new System.Drawing.Point(10, 156);
            this.cbResumDep.Name = "cbResumDep";
            this.cbResumDep.Text = "Resumo por Setor/Departamento";
            this.cbResumDep.AutoSize = true;
            this.cbResumDep.UseVisualStyleBackColor = true;
            // 
            // cbRelLiq
            // 
            this.cbRelLiq.TabIndex = 7;
            this.cbRelLiq.Location = new System.Drawing.Point(10, 178);
            this.cbRelLiq.Name = "cbRelLiq";
            this.cbRelLiq.Text = "Relação de líquidos";
            this.cbRelLiq.AutoSize = true;
            this.cbRelLiq.UseVisualStyleBackColor = true;
            // 
            // cbRelLiq2
            // 
            this.cbRelLiq2.TabIndex = 8;
            this.cbRelLiq2.Location = new System.Drawing.Point(10, 200);
            this.cbRelLiq2.Name = "cbRelLiq2";
            this.cbRelLiq2.Text = "Relação bancária de líquidos";
            this.cbRelLiq2.AutoSize = true;
            this.cbRelLiq2.UseVisualStyleBackColor = true;
            this.cbRelLiq2.Click += new System.EventHandler(this.cbRelLiq2_Click);
            // 
            // RGExibCPF
            // 
            this.RGExibCPF.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbExb_Nenhum, this.rbExb_CPF, this.rbExb_CPF_Cta });
            this.RGExibCPF.TabIndex = 9;
            this.RGExibCPF.Location = new System.Drawing.Point(220, 172);
            this.RGExibCPF.Size = new System.Drawing.Size(170, 64);
            this.RGExibCPF.Name = "RGExibCPF";
            this.RGExibCPF.Text = "Exibir";
            this.RGExibCPF.TabStop = false;
            this.RGExibCPF.Visible = false;
            // 
            // rbExb_Nenhum
            // 
            this.rbExb_Nenhum.TabIndex = 0;
            this.rbExb_Nenhum.Location = new System.Drawing.Point(8, 16);
            this.rbExb_Nenhum.Name = "rbExb_Nenhum";
            this.rbExb_Nenhum.Text = "Nome e matrícula";
            this.rbExb_Nenhum.AutoSize = true;
            this.rbExb_Nenhum.UseVisualStyleBackColor = true;
            this.rbExb_Nenhum.Checked = true;
            this.rbExb_Nenhum.TabStop = true;
            // 
            // rbExb_CPF
            // 
            this.rbExb_CPF.TabIndex = 1;
            this.rbExb_CPF.Location = new System.Drawing.Point(8, 32);
            this.rbExb_CPF.Name = "rbExb_CPF";
            this.rbExb_CPF.Text = "CPF";
            this.rbExb_CPF.AutoSize = true;
            this.rbExb_CPF.UseVisualStyleBackColor = true;
            // 
            // rbExb_CPF_Cta
            // 
            this.rbExb_CPF_Cta.TabIndex = 2;
            this.rbExb_CPF_Cta.Location = new System.Drawing.Point(8, 48);
            this.rbExb_CPF_Cta.Name = "rbExb_CPF_Cta";
            this.rbExb_CPF_Cta.Text = "CPF e conta";
            this.rbExb_CPF_Cta.AutoSize = true;
            this.rbExb_CPF_Cta.UseVisualStyleBackColor = true;
            // 
            // cbGuiaInss
            // 
            this.cbGuiaInss.TabIndex = 10;
            this.cbGuiaInss.Location = new System.Drawing.Point(400, 20);
            this.cbGuiaInss.Name = "cbGuiaInss";
            this.cbGuiaInss.Text = "Guia de recolhimento (GPS)";
            this.cbGuiaInss.AutoSize = true;
            this.cbGuiaInss.UseVisualStyleBackColor = true;
            this.cbGuiaInss.Click += new System.EventHandler(this.CbGuiaInssClick);
            // 
            // gbOpcGuia
            // 
            this.gbOpcGuia.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbOpcGuiaUnica, this.rbOpcGuiaSecre, this.rbOpcGuiaSecao });
            this.gbOpcGuia.TabIndex = 11;
            this.gbOpcGuia.Location = new System.Drawing.Point(400, 42);
            this.gbOpcGuia.Size = new System.Drawing.Size(180, 84);
            this.gbOpcGuia.Name = "gbOpcGuia";
            this.gbOpcGuia.Text = "Guia";
            this.gbOpcGuia.TabStop = false;
            this.gbOpcGuia.Visible = false;
            // 
            // rbOpcGuiaUnica
            // 
            this.rbOpcGuiaUnica.TabIndex = 0;
            this.rbOpcGuiaUnica.Location = new System.Drawing.Point(8, 18);
            this.rbOpcGuiaUnica.Name = "rbOpcGuiaUnica";
            this.rbOpcGuiaUnica.Text = "Única";
            this.rbOpcGuiaUnica.AutoSize = true;
            this.rbOpcGuiaUnica.UseVisualStyleBackColor = true;
            this.rbOpcGuiaUnica.Checked = true;
            this.rbOpcGuiaUnica.TabStop = true;
            // 
            // rbOpcGuiaSecre
            // 
            this.rbOpcGuiaSecre.TabIndex = 1;
            this.rbOpcGuiaSecre.Location = new System.Drawing.Point(8, 38);
            this.rbOpcGuiaSecre.Name = "rbOpcGuiaSecre";
            this.rbOpcGuiaSecre.Text = "Por Unid. Orçamentária";
            this.rbOpcGuiaSecre.AutoSize = true;
            this.rbOpcGuiaSecre.UseVisualStyleBackColor = true;
            // 
            // rbOpcGuiaSecao
            // 
            this.rbOpcGuiaSecao.TabIndex = 2;
            this.rbOpcGuiaSecao.Location = new System.Drawing.Point(8, 58);
            this.rbOpcGuiaSecao.Name = "rbOpcGuiaSecao";
            this.rbOpcGuiaSecao.Text = "Por Setor";
            this.rbOpcGuiaSecao.AutoSize = true;
            this.rbOpcGuiaSecao.UseVisualStyleBackColor = true;
            // 
            // gbOpcSoPasep
            // 
            this.gbOpcSoPasep.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbSoPasep_Sim, this.rbSoPasep_Nao });
            this.gbOpcSoPasep.TabIndex = 12;
            this.gbOpcSoPasep.Location = new System.Drawing.Point(585, 42);
            this.gbOpcSoPasep.Size = new System.Drawing.Size(170, 64);
            this.gbOpcSoPasep.Name = "gbOpcSoPasep";
            this.gbOpcSoPasep.Text = "Somente com PIS/PASEP";
            this.gbOpcSoPasep.TabStop = false;
            this.gbOpcSoPasep.Visible = false;
            // 
            // rbSoPasep_Sim
            // 
            this.rbSoPasep_Sim.TabIndex = 0;
            this.rbSoPasep_Sim.Location = new System.Drawing.Point(8, 18);
            this.rbSoPasep_Sim.Name = "rbSoPasep_Sim";
            this.rbSoPasep_Sim.Text = "Sim";
            this.rbSoPasep_Sim.AutoSize = true;
            this.rbSoPasep_Sim.UseVisualStyleBackColor = true;
            // 
            // rbSoPasep_Nao
            // 
            this.rbSoPasep_Nao.TabIndex = 1;
            this.rbSoPasep_Nao.Location = new System.Drawing.Point(8, 38);
            this.rbSoPasep_Nao.Name = "rbSoPasep_Nao";
            this.rbSoPasep_Nao.Text = "Não";
            this.rbSoPasep_Nao.AutoSize = true;
            this.rbSoPasep_Nao.UseVisualStyleBackColor = true;
            this.rbSoPasep_Nao.Checked = true;
            this.rbSoPasep_Nao.TabStop = true;
            // 
            // gbComposic
            // 
            this.gbComposic.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbComp_Ambos, this.rbComp_Segur, this.rbComp_Patron });
            this.gbComposic.TabIndex = 13;
            this.gbComposic.Location = new System.Drawing.Point(760, 42);
            this.gbComposic.Size = new System.Drawing.Size(200, 84);
            this.gbComposic.Name = "gbComposic";
            this.gbComposic.Text = "Composição";
            this.gbComposic.TabStop = false;
            this.gbComposic.Visible = false;
            // 
            // rbComp_Ambos
            // 
            this.rbComp_Ambos.TabIndex = 0;
            this.rbComp_Ambos.Location = new System.Drawing.Point(8, 18);
            this.rbComp_Ambos.Name = "rbComp_Ambos";
            this.rbComp_Ambos.Text = "Segurados e patronal";
            this.rbComp_Ambos.AutoSize = true;
            this.rbComp_Ambos.UseVisualStyleBackColor = true;
            this.rbComp_Ambos.Checked = true;
            this.rbComp_Ambos.TabStop = true;
            // 
            // rbComp_Segur
            // 
            this.rbComp_Segur.TabIndex = 1;
            this.rbComp_Segur.Location = new System.Drawing.Point(8, 38);
            this.rbComp_Segur.Name = "rbComp_Segur";
            this.rbComp_Segur.Text = "Segurados";
            this.rbComp_Segur.AutoSize = true;
            this.rbComp_Segur.UseVisualStyleBackColor = true;
            // 
            // rbComp_Patron
            // 
            this.rbComp_Patron.TabIndex = 2;
            this.rbComp_Patron.Location = new System.Drawing.Point(8, 58);
            this.rbComp_Patron.Name = "rbComp_Patron";
            this.rbComp_Patron.Text = "Patronal";
            this.rbComp_Patron.AutoSize = true;
            this.rbComp_Patron.UseVisualStyleBackColor = true;
            // 
            // ChBxExbSitFcGuia
            // 
            this.ChBxExbSitFcGuia.TabIndex = 14;
            this.ChBxExbSitFcGuia.Location = new System.Drawing.Point(400, 130);
            this.ChBxExbSitFcGuia.Name = "ChBxExbSitFcGuia";
            this.ChBxExbSitFcGuia.Text = "Exibir a situação funcional na guia";
            this.ChBxExbSitFcGuia.AutoSize = true;
            this.ChBxExbSitFcGuia.UseVisualStyleBackColor = true;
            this.ChBxExbSitFcGuia.Visible = false;
            // 
            // cbPenAlim
            // 
            this.cbPenAlim.TabIndex = 15;
            this.cbPenAlim.Location = new System.Drawing.Point(400, 156);
            this.cbPenAlim.Name = "cbPenAlim";
            this.cbPenAlim.Text = "Pensão alimentícia";
            this.cbPenAlim.AutoSize = true;
            this.cbPenAlim.UseVisualStyleBackColor = true;
            // 
            // cbFuncPend
            // 
            this.cbFuncPend.TabIndex = 16;
            this.cbFuncPend.Location = new System.Drawing.Point(400, 178);
            this.cbFuncPend.Name = "cbFuncPend";
            this.cbFuncPend.Text = "Funcionários pendentes";
            this.cbFuncPend.AutoSize = true;
            this.cbFuncPend.UseVisualStyleBackColor = true;
            // 
            // cbFuncHorExt
            // 
            this.cbFuncHorExt.TabIndex = 17;
            this.cbFuncHorExt.Location = new System.Drawing.Point(400, 200);
            this.cbFuncHorExt.Name = "cbFuncHorExt";
            this.cbFuncHorExt.Text = "Funcionários com horas extras";
            this.cbFuncHorExt.AutoSize = true;
            this.cbFuncHorExt.UseVisualStyleBackColor = true;
            // 
            // cbFuncPEvt
            // 
            this.cbFuncPEvt.TabIndex = 18;
            this.cbFuncPEvt.Location = new System.Drawing.Point(640, 130);
            this.cbFuncPEvt.Name = "cbFuncPEvt";
            this.cbFuncPEvt.Text = "Relação por evento(s)";
            this.cbFuncPEvt.AutoSize = true;
            this.cbFuncPEvt.UseVisualStyleBackColor = true;
            this.cbFuncPEvt.Click += new System.EventHandler(this.cbFuncPEvt_Click);
            // 
            // gbTpImpRelCons
            // 
            this.gbTpImpRelCons.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbTpImpRelEvt, this.TpImpCposConf });
            this.gbTpImpRelCons.TabIndex = 19;
            this.gbTpImpRelCons.Location = new System.Drawing.Point(640, 150);
            this.gbTpImpRelCons.Size = new System.Drawing.Size(160, 64);
            this.gbTpImpRelCons.Name = "gbTpImpRelCons";
            this.gbTpImpRelCons.Text = "Tipo";
            this.gbTpImpRelCons.TabStop = false;
            // 
            // rbTpImpRelEvt
            // 
            this.rbTpImpRelEvt.TabIndex = 0;
            this.rbTpImpRelEvt.Location = new System.Drawing.Point(8, 18);
            this.rbTpImpRelEvt.Name = "rbTpImpRelEvt";
            this.rbTpImpRelEvt.Text = "Relação de eventos";
            this.rbTpImpRelEvt.AutoSize = true;
            this.rbTpImpRelEvt.UseVisualStyleBackColor = true;
            this.rbTpImpRelEvt.Checked = true;
            this.rbTpImpRelEvt.TabStop = true;
            // 
            // TpImpCposConf
            // 
            this.TpImpCposConf.TabIndex = 1;
            this.TpImpCposConf.Location = new System.Drawing.Point(8, 38);
            this.TpImpCposConf.Name = "TpImpCposConf";
            this.TpImpCposConf.Text = "Conferência de campos";
            this.TpImpCposConf.AutoSize = true;
            this.TpImpCposConf.UseVisualStyleBackColor = true;
            // 
            // chBxContSind
            // 
            this.chBxContSind.TabIndex = 20;
            this.chBxContSind.Location = new System.Drawing.Point(805, 130);
            this.chBxContSind.Name = "chBxContSind";
            this.chBxContSind.Text = "Contribuição sindical";
            this.chBxContSind.AutoSize = true;
            this.chBxContSind.UseVisualStyleBackColor = true;
            this.chBxContSind.Click += new System.EventHandler(this.chBxContSind_Click);
            // 
            // GBContSind
            // 
            this.GBContSind.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbVig_Sim, this.rbVig_Nao });
            this.GBContSind.TabIndex = 21;
            this.GBContSind.Location = new System.Drawing.Point(805, 150);
            this.GBContSind.Size = new System.Drawing.Size(150, 64);
            this.GBContSind.Name = "GBContSind";
            this.GBContSind.Text = "Categoria";
            this.GBContSind.TabStop = false;
            this.GBContSind.Visible = false;
            // 
            // rbVig_Sim
            // 
            this.rbVig_Sim.TabIndex = 0;
            this.rbVig_Sim.Location = new System.Drawing.Point(8, 18);
            this.rbVig_Sim.Name = "rbVig_Sim";
            this.rbVig_Sim.Text = "Vigilantes";
            this.rbVig_Sim.AutoSize = true;
            this.rbVig_Sim.UseVisualStyleBackColor = true;
            this.rbVig_Sim.Checked = true;
            this.rbVig_Sim.TabStop = true;
            // 
            // rbVig_Nao
            // 
            this.rbVig_Nao.TabIndex = 1;
            this.rbVig_Nao.Location = new System.Drawing.Point(8, 38);
            this.rbVig_Nao.Name = "rbVig_Nao";
            this.rbVig_Nao.Text = "Não vigilantes";
            this.rbVig_Nao.AutoSize = true;
            this.rbVig_Nao.UseVisualStyleBackColor = true;
            // 
            // pnlBtnImpr
            // 
            this.pnlBtnImpr.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnImprimir, this.btnImpPerson, this.btnImpConf, this.btnImpRel, this.btnImpRecibo });
            this.pnlBtnImpr.TabIndex = 11;
            this.pnlBtnImpr.Location = new System.Drawing.Point(10, 414);
            this.pnlBtnImpr.Size = new System.Drawing.Size(970, 34);
            this.pnlBtnImpr.Name = "pnlBtnImpr";
            // 
            // btnImprimir
            // 
            this.btnImprimir.TabIndex = 0;
            this.btnImprimir.Size = new System.Drawing.Size(170, 27);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Text = "&Imprimir folha";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.BtnImprimirClick);
            // 
            // btnImpPerson
            // 
            this.btnImpPerson.TabIndex = 1;
            this.btnImpPerson.Size = new System.Drawing.Size(170, 27);
            this.btnImpPerson.Name = "btnImpPerson";
            this.btnImpPerson.Text = "Impressão &personalizada";
            this.btnImpPerson.UseVisualStyleBackColor = true;
            this.btnImpPerson.Click += new System.EventHandler(this.BtnImpPersonClick);
            // 
            // btnImpConf
            // 
            this.btnImpConf.TabIndex = 2;
            this.btnImpConf.Size = new System.Drawing.Size(170, 27);
            this.btnImpConf.Name = "btnImpConf";
            this.btnImpConf.Text = "&Conferência";
            this.btnImpConf.UseVisualStyleBackColor = true;
            this.btnImpConf.Click += new System.EventHandler(this.btnImpConf_Click);
            // 
            // btnImpRel
            // 
            this.btnImpRel.TabIndex = 3;
            this.btnImpRel.Size = new System.Drawing.Size(170, 27);
            this.btnImpRel.Name = "btnImpRel";
            this.btnImpRel.Text = "Imprimir &relatórios";
            this.btnImpRel.UseVisualStyleBackColor = true;
            this.btnImpRel.Click += new System.EventHandler(this.BtnImpRelClick);
            // 
            // btnImpRecibo
            // 
            this.btnImpRecibo.TabIndex = 4;
            this.btnImpRecibo.Size = new System.Drawing.Size(170, 27);
            this.btnImpRecibo.Name = "btnImpRecibo";
            this.btnImpRecibo.Text = "Imprimir recibos";
            this.btnImpRecibo.UseVisualStyleBackColor = true;
            this.btnImpRecibo.Visible = false;
            this.btnImpRecibo.Click += new System.EventHandler(this.btnImpRecibo_Click);
            // 
            // lblDirPDF
            // 
            this.lblDirPDF.Location = new System.Drawing.Point(10, 458);
            this.lblDirPDF.Name = "lblDirPDF";
            this.lblDirPDF.Text = "Salvar os PDFs em:";
            this.lblDirPDF.AutoSize = true;
            // 
            // edtDirPDF
            // 
            this.edtDirPDF.TabIndex = 13;
            this.edtDirPDF.Location = new System.Drawing.Point(130, 454);
            this.edtDirPDF.Size = new System.Drawing.Size(450, 23);
            this.edtDirPDF.Name = "edtDirPDF";
            // 
            // btnCarrListag
            // 
            this.btnCarrListag.TabIndex = 0;
            this.btnCarrListag.Size = new System.Drawing.Size(150, 27);
            this.btnCarrListag.Name = "btnCarrListag";
            this.btnCarrListag.Text = "&Carregar listagem";
            this.btnCarrListag.UseVisualStyleBackColor = true;
            this.btnCarrListag.Location = new System.Drawing.Point(10, 6);
            this.btnCarrListag.Click += new System.EventHandler(this.BtnCarrListagClick);
            // 
            // chBxTodos
            // 
            this.chBxTodos.TabIndex = 1;
            this.chBxTodos.Location = new System.Drawing.Point(170, 10);
            this.chBxTodos.Name = "chBxTodos";
            this.chBxTodos.Text = "Marcar todos";
            this.chBxTodos.AutoSize = true;
            this.chBxTodos.UseVisualStyleBackColor = true;
            this.chBxTodos.Click += new System.EventHandler(this.ChBxTodosClick);
            // 
            // listaFuncBco
            // 
            this.listaFuncBco.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colBcoMatric, this.colBcoNome, this.colBcoBanco, this.colBcoAgenc, this.colBcoConta, this.colBcoTipo, this.colBcoValor, this.colBcoCPF, this.colBcoRendBrut });
            this.listaFuncBco.TabIndex = 2;
            this.listaFuncBco.Location = new System.Drawing.Point(10, 36);
            this.listaFuncBco.Size = new System.Drawing.Size(640, 330);
            this.listaFuncBco.Name = "listaFuncBco";
            this.listaFuncBco.CheckBoxes = true;
            this.listaFuncBco.FullRowSelect = true;
            this.listaFuncBco.GridLines = true;
            this.listaFuncBco.HideSelection = false;
            this.listaFuncBco.MultiSelect = false;
            this.listaFuncBco.UseCompatibleStateImageBehavior = false;
            this.listaFuncBco.View = System.Windows.Forms.View.Details;
            this.listaFuncBco.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListaFuncBcoColumnClick);
            this.listaFuncBco.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listaFuncBco_ItemChecked);
            // 
            // listResBcos
            // 
            this.listResBcos.TabIndex = 3;
            this.listResBcos.Location = new System.Drawing.Point(660, 36);
            this.listResBcos.Size = new System.Drawing.Size(320, 250);
            this.listResBcos.Name = "listResBcos";
            this.listResBcos.AllowUserToAddRows = false;
            this.listResBcos.AllowUserToDeleteRows = false;
            this.listResBcos.ReadOnly = true;
            this.listResBcos.MultiSelect = false;
            this.listResBcos.RowHeadersWidth = 25;
            this.listResBcos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listResBcos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // 
            // lblQtdBco
            // 
            this.lblQtdBco.Location = new System.Drawing.Point(660, 296);
            this.lblQtdBco.Name = "lblQtdBco";
            this.lblQtdBco.Text = "Quantidade:";
            this.lblQtdBco.AutoSize = true;
            // 
            // edtQtdBco
            // 
            this.edtQtdBco.TabIndex = 5;
            this.edtQtdBco.Location = new System.Drawing.Point(760, 292);
            this.edtQtdBco.Size = new System.Drawing.Size(80, 23);
            this.edtQtdBco.Name = "edtQtdBco";
            this.edtQtdBco.ReadOnly = true;
            this.edtQtdBco.TabStop = false;
            this.edtQtdBco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotBco
            // 
            this.lblTotBco.Location = new System.Drawing.Point(660, 324);
            this.lblTotBco.Name = "lblTotBco";
            this.lblTotBco.Text = "Total:";
            this.lblTotBco.AutoSize = true;
            // 
            // edtTotBco
            // 
            this.edtTotBco.TabIndex = 7;
            this.edtTotBco.Location = new System.Drawing.Point(760, 320);
            this.edtTotBco.Size = new System.Drawing.Size(120, 23);
            this.edtTotBco.Name = "edtTotBco";
            this.edtTotBco.ReadOnly = true;
            this.edtTotBco.TabStop = false;
            this.edtTotBco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbRemessa
            // 
            this.gbRemessa.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblBanco, this.edtBanco, this.edtDescBcoConv, this.lblConven, this.edtConven, this.lblRemessa, this.edtRemessa, this.lblDatGerac, this.edtDatGerac, this.lblDatCredt, this.edtDatCredt, this.lblAgenc, this.edtAgenc, this.lblConta, this.edtConta, this.lblChavCta, this.edtChavCta, this.lblCvLinha2, this.edtCvLinha2CEF, this.lblRemAtual, this.chbxApenUC, this.btnImpRemes, this.btnGerarArq });
            this.gbRemessa.TabIndex = 8;
            this.gbRemessa.Location = new System.Drawing.Point(10, 372);
            this.gbRemessa.Size = new System.Drawing.Size(970, 132);
            this.gbRemessa.Name = "gbRemessa";
            this.gbRemessa.Text = "Geração da remessa";
            this.gbRemessa.TabStop = false;
            // 
            // lblBanco
            // 
            this.lblBanco.Location = new System.Drawing.Point(10, 22);
            this.lblBanco.Name = "lblBanco";
            this.lblBanco.Text = "Banco:";
            this.lblBanco.AutoSize = true;
            // 
            // edtBanco
            // 
            this.edtBanco.TabIndex = 1;
            this.edtBanco.Location = new System.Drawing.Point(70, 18);
            this.edtBanco.Size = new System.Drawing.Size(50, 23);
            this.edtBanco.Name = "edtBanco";
            this.edtBanco.Leave += new System.EventHandler(this.EdtBancoLeave);
            // 
            // edtDescBcoConv
            // 
            this.edtDescBcoConv.TabIndex = 2;
            this.edtDescBcoConv.Location = new System.Drawing.Point(122, 18);
            this.edtDescBcoConv.Size = new System.Drawing.Size(220, 23);
            this.edtDescBcoConv.Name = "edtDescBcoConv";
            this.edtDescBcoConv.ReadOnly = true;
            this.edtDescBcoConv.TabStop = false;
            // 
            // lblConven
            // 
            this.lblConven.Location = new System.Drawing.Point(350, 22);
            this.lblConven.Name = "lblConven";
            this.lblConven.Text = "Convênio:";
            this.lblConven.AutoSize = true;
            // 
            // edtConven
            // 
            this.edtConven.TabIndex = 4;
            this.edtConven.Location = new System.Drawing.Point(420, 18);
            this.edtConven.Size = new System.Drawing.Size(110, 23);
            this.edtConven.Name = "edtConven";
            // 
            // lblRemessa
            // 
            this.lblRemessa.Location = new System.Drawing.Point(540, 22);
            this.lblRemessa.Name = "lblRemessa";
            this.lblRemessa.Text = "Remessa:";
            this.lblRemessa.AutoSize = true;
            // 
            // edtRemessa
            // 
            this.edtRemessa.TabIndex = 6;
            this.edtRemessa.Location = new System.Drawing.Point(605, 18);
            this.edtRemessa.Size = new System.Drawing.Size(70, 23);
            this.edtRemessa.Name = "edtRemessa";
            // 
            // lblDatGerac
            // 
            this.lblDatGerac.Location = new System.Drawing.Point(685, 22);
            this.lblDatGerac.Name = "lblDatGerac";
            this.lblDatGerac.Text = "Geração:";
            this.lblDatGerac.AutoSize = true;
            // 
            // edtDatGerac
            // 
            this.edtDatGerac.TabIndex = 8;
            this.edtDatGerac.Location = new System.Drawing.Point(745, 18);
            this.edtDatGerac.Size = new System.Drawing.Size(90, 23);
            this.edtDatGerac.Name = "edtDatGerac";
            this.edtDatGerac.Mask = "00/00/0000";
            // 
            // lblDatCredt
            // 
            this.lblDatCredt.Location = new System.Drawing.Point(845, 22);
            this.lblDatCredt.Name = "lblDatCredt";
            this.lblDatCredt.Text = "Crédito:";
            this.lblDatCredt.AutoSize = true;
            // 
            // edtDatCredt
            // 
            this.edtDatCredt.TabIndex = 10;
            this.edtDatCredt.Location = new System.Drawing.Point(900, 18);
            this.edtDatCredt.Size = new System.Drawing.Size(62, 23);
            this.edtDatCredt.Name = "edtDatCredt";
            this.edtDatCredt.Mask = "00/00/0000";
            // 
            // lblAgenc
            // 
            this.lblAgenc.Location = new System.Drawing.Point(10, 54);
            this.lblAgenc.Name = "lblAgenc";
            this.lblAgenc.Text = "Agência:";
            this.lblAgenc.AutoSize = true;
            // 
            // edtAgenc
            // 
            this.edtAgenc.TabIndex = 12;
            this.edtAgenc.Location = new System.Drawing.Point(70, 50);
            this.edtAgenc.Size = new System.Drawing.Size(90, 23);
            this.edtAgenc.Name = "edtAgenc";
            // 
            // lblConta
            // 
            this.lblConta.Location = new System.Drawing.Point(170, 54);
            this.lblConta.Name = "lblConta";
            this.lblConta.Text = "Conta:";
            this.lblConta.AutoSize = true;
            // 
            // edtConta
            // 
            this.edtConta.TabIndex = 14;
            this.edtConta.Location = new System.Drawing.Point(220, 50);
            this.edtConta.Size = new System.Drawing.Size(122, 23);
            this.edtConta.Name = "edtConta";
            // 
            // lblChavCta
            // 
            this.lblChavCta.Location = new System.Drawing.Point(350, 54);
            this.lblChavCta.Name = "lblChavCta";
            this.lblChavCta.Text = "Conta UG:";
            this.lblChavCta.AutoSize = true;
            // 
            // edtChavCta
            // 
            this.edtChavCta.TabIndex = 16;
            this.edtChavCta.Location = new System.Drawing.Point(420, 50);
            this.edtChavCta.Size = new System.Drawing.Size(60, 23);
            this.edtChavCta.Name = "edtChavCta";
            // 
            // lblCvLinha2
            // 
            this.lblCvLinha2.Location = new System.Drawing.Point(490, 54);
            this.lblCvLinha2.Name = "lblCvLinha2";
            this.lblCvLinha2.Text = "Convênio CEF (linha 2):";
            this.lblCvLinha2.AutoSize = true;
            // 
            // edtCvLinha2CEF
            // 
            this.edtCvLinha2CEF.TabIndex = 18;
            this.edtCvLinha2CEF.Location = new System.Drawing.Point(650, 50);
            this.edtCvLinha2CEF.Size = new System.Drawing.Size(140, 23);
            this.edtCvLinha2CEF.Name = "edtCvLinha2CEF";
            // 
            // lblRemAtual
            // 
            this.lblRemAtual.Location = new System.Drawing.Point(10, 84);
            this.lblRemAtual.Size = new System.Drawing.Size(600, 20);
            this.lblRemAtual.Name = "lblRemAtual";
            this.lblRemAtual.Text = "";
            // 
            // chbxApenUC
            // 
            this.chbxApenUC.TabIndex = 20;
            this.chbxApenUC.Location = new System.Drawing.Point(10, 104);
            this.chbxApenUC.Name = "chbxApenUC";
            this.chbxApenUC.Text = "Apenas da U. de Controle atual";
            this.chbxApenUC.AutoSize = true;
            this.chbxApenUC.UseVisualStyleBackColor = true;
            // 
            // btnImpRemes
            // 
            this.btnImpRemes.TabIndex = 21;
            this.btnImpRemes.Size = new System.Drawing.Size(160, 27);
            this.btnImpRemes.Name = "btnImpRemes";
            this.btnImpRemes.Text = "Reimprimir remessa";
            this.btnImpRemes.UseVisualStyleBackColor = true;
            this.btnImpRemes.Location = new System.Drawing.Point(640, 94);
            this.btnImpRemes.Click += new System.EventHandler(this.BtnImpRemesClick);
            // 
            // btnGerarArq
            // 
            this.btnGerarArq.TabIndex = 22;
            this.btnGerarArq.Size = new System.Drawing.Size(160, 27);
            this.btnGerarArq.Name = "btnGerarArq";
            this.btnGerarArq.Text = "&Gerar arquivo";
            this.btnGerarArq.UseVisualStyleBackColor = true;
            this.btnGerarArq.Location = new System.Drawing.Point(802, 94);
            this.btnGerarArq.Enabled = false;
            this.btnGerarArq.Click += new System.EventHandler(this.BtnGerarArqClick);
            // 
            // gbCtrChq
            // 
            this.gbCtrChq.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbCtChqBra_Indiv, this.rbCtChqBra_Todos, this.rbCtChqPre_Indiv, this.rbCtChqPre_Todos });
            this.gbCtrChq.TabIndex = 0;
            this.gbCtrChq.Location = new System.Drawing.Point(10, 8);
            this.gbCtrChq.Size = new System.Drawing.Size(480, 110);
            this.gbCtrChq.Name = "gbCtrChq";
            this.gbCtrChq.Text = "Contracheque";
            this.gbCtrChq.TabStop = false;
            // 
            // rbCtChqBra_Indiv
            // 
            this.rbCtChqBra_Indiv.TabIndex = 0;
            this.rbCtChqBra_Indiv.Location = new System.Drawing.Point(10, 20);
            this.rbCtChqBra_Indiv.Name = "rbCtChqBra_Indiv";
            this.rbCtChqBra_Indiv.Text = "Formulário em branco - individual";
            this.rbCtChqBra_Indiv.AutoSize = true;
            this.rbCtChqBra_Indiv.UseVisualStyleBackColor = true;
            this.rbCtChqBra_Indiv.Checked = true;
            this.rbCtChqBra_Indiv.TabStop = true;
            this.rbCtChqBra_Indiv.CheckedChanged += new System.EventHandler(this.rbCtChqBra_Indiv_CheckedChanged);
            // 
            // rbCtChqBra_Todos
            // 
            this.rbCtChqBra_Todos.TabIndex = 1;
            this.rbCtChqBra_Todos.Location = new System.Drawing.Point(10, 42);
            this.rbCtChqBra_Todos.Name = "rbCtChqBra_Todos";
            this.rbCtChqBra_Todos.Text = "Formulário em branco - todos";
            this.rbCtChqBra_Todos.AutoSize = true;
            this.rbCtChqBra_Todos.UseVisualStyleBackColor = true;
            this.rbCtChqBra_Todos.CheckedChanged += new System.EventHandler(this.rbCtChqBra_Indiv_CheckedChanged);
            // 
            // rbCtChqPre_Indiv
            // 
            this.rbCtChqPre_Indiv.TabIndex = 2;
            this.rbCtChqPre_Indiv.Location = new System.Drawing.Point(10, 64);
            this.rbCtChqPre_Indiv.Name = "rbCtChqPre_Indiv";
            this.rbCtChqPre_Indiv.Text = "Formulário pré-impresso - individual";
            this.rbCtChqPre_Indiv.AutoSize = true;
            this.rbCtChqPre_Indiv.UseVisualStyleBackColor = true;
            this.rbCtChqPre_Indiv.CheckedChanged += new System.EventHandler(this.rbCtChqPre_Todos_CheckedChanged);
            // 
            // rbCtChqPre_Todos
            // 
            this.rbCtChqPre_Todos.TabIndex = 3;
            this.rbCtChqPre_Todos.Location = new System.Drawing.Point(10, 86);
            this.rbCtChqPre_Todos.Name = "rbCtChqPre_Todos";
            this.rbCtChqPre_Todos.Text = "Formulário pré-impresso - todos";
            this.rbCtChqPre_Todos.AutoSize = true;
            this.rbCtChqPre_Todos.UseVisualStyleBackColor = true;
            this.rbCtChqPre_Todos.CheckedChanged += new System.EventHandler(this.rbCtChqPre_Todos_CheckedChanged);
            // 
            // gbChqConta
            // 
            this.gbChqConta.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbChq_Todos, this.rbChq_ComConta, this.rbChq_SemCta });
            this.gbChqConta.TabIndex = 1;
            this.gbChqConta.Location = new System.Drawing.Point(500, 8);
            this.gbChqConta.Size = new System.Drawing.Size(200, 90);
            this.gbChqConta.Name = "gbChqConta";
            this.gbChqConta.Text = "Funcionários";
            this.gbChqConta.TabStop = false;
            // 
            // rbChq_Todos
            // 
            this.rbChq_Todos.TabIndex = 0;
            this.rbChq_Todos.Location = new System.Drawing.Point(10, 20);
            this.rbChq_Todos.Name = "rbChq_Todos";
            this.rbChq_Todos.Text = "Todos";
            this.rbChq_Todos.AutoSize = true;
            this.rbChq_Todos.UseVisualStyleBackColor = true;
            this.rbChq_Todos.Checked = true;
            this.rbChq_Todos.TabStop = true;
            // 
            // rbChq_ComConta
            // 
            this.rbChq_ComConta.TabIndex = 1;
            this.rbChq_ComConta.Location = new System.Drawing.Point(10, 42);
            this.rbChq_ComConta.Name = "rbChq_ComConta";
            this.rbChq_ComConta.Text = "Com conta";
            this.rbChq_ComConta.AutoSize = true;
            this.rbChq_ComConta.UseVisualStyleBackColor = true;
            // 
            // rbChq_SemCta
            // 
            this.rbChq_SemCta.TabIndex = 2;
            this.rbChq_SemCta.Location = new System.Drawing.Point(10, 64);
            this.rbChq_SemCta.Name = "rbChq_SemCta";
            this.rbChq_SemCta.Text = "Sem conta";
            this.rbChq_SemCta.AutoSize = true;
            this.rbChq_SemCta.UseVisualStyleBackColor = true;
            // 
            // pnlBtnCtChq
            // 
            this.pnlBtnCtChq.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnImpCtaChq, this.btnEnvEmail, this.btnGerExcel });
            this.pnlBtnCtChq.TabIndex = 2;
            this.pnlBtnCtChq.Location = new System.Drawing.Point(10, 124);
            this.pnlBtnCtChq.Size = new System.Drawing.Size(970, 34);
            this.pnlBtnCtChq.Name = "pnlBtnCtChq";
            // 
            // btnImpCtaChq
            // 
            this.btnImpCtaChq.TabIndex = 0;
            this.btnImpCtaChq.Size = new System.Drawing.Size(180, 27);
            this.btnImpCtaChq.Name = "btnImpCtaChq";
            this.btnImpCtaChq.Text = "&Imprimir contracheques";
            this.btnImpCtaChq.UseVisualStyleBackColor = true;
            this.btnImpCtaChq.Click += new System.EventHandler(this.BtnImpCtaChqClick);
            // 
            // btnEnvEmail
            // 
            this.btnEnvEmail.TabIndex = 1;
            this.btnEnvEmail.Size = new System.Drawing.Size(180, 27);
            this.btnEnvEmail.Name = "btnEnvEmail";
            this.btnEnvEmail.Text = "Enviar por &e-mail";
            this.btnEnvEmail.UseVisualStyleBackColor = true;
            this.btnEnvEmail.Click += new System.EventHandler(this.btnEnvEmail_Click);
            // 
            // btnGerExcel
            // 
            this.btnGerExcel.TabIndex = 2;
            this.btnGerExcel.Size = new System.Drawing.Size(180, 27);
            this.btnGerExcel.Name = "btnGerExcel";
            this.btnGerExcel.Text = "Enviar ao Servidor WEB";
            this.btnGerExcel.UseVisualStyleBackColor = true;
            this.btnGerExcel.Click += new System.EventHandler(this.btnGerExcel_Click);
            // 
            // lblMens
            // 
            this.lblMens.Location = new System.Drawing.Point(10, 170);
            this.lblMens.Name = "lblMens";
            this.lblMens.Text = "Mensagens do contracheque:";
            this.lblMens.AutoSize = true;
            // 
            // edtMens1
            // 
            this.edtMens1.TabIndex = 4;
            this.edtMens1.Location = new System.Drawing.Point(10, 190);
            this.edtMens1.Size = new System.Drawing.Size(600, 23);
            this.edtMens1.Name = "edtMens1";
            this.edtMens1.MaxLength = 80;
            this.edtMens1.TextChanged += new System.EventHandler(this.EdtMens1TextChanged);
            // 
            // edtMens2
            // 
            this.edtMens2.TabIndex = 5;
            this.edtMens2.Location = new System.Drawing.Point(10, 216);
            this.edtMens2.Size = new System.Drawing.Size(600, 23);
            this.edtMens2.Name = "edtMens2";
            this.edtMens2.MaxLength = 80;
            this.edtMens2.TextChanged += new System.EventHandler(this.EdtMens1TextChanged);
            // 
            // btnSalvMens
            // 
            this.btnSalvMens.TabIndex = 6;
            this.btnSalvMens.Size = new System.Drawing.Size(160, 27);
            this.btnSalvMens.Name = "btnSalvMens";
            this.btnSalvMens.Text = "&Salvar mensagens";
            this.btnSalvMens.UseVisualStyleBackColor = true;
            this.btnSalvMens.Location = new System.Drawing.Point(620, 200);
            this.btnSalvMens.Click += new System.EventHandler(this.BtnSalvMensClick);
            // 
            // btnMsgGrande
            // 
            this.btnMsgGrande.TabIndex = 7;
            this.btnMsgGrande.Size = new System.Drawing.Size(200, 27);
            this.btnMsgGrande.Name = "btnMsgGrande";
            this.btnMsgGrande.Text = "&Mensagem do contracheque";
            this.btnMsgGrande.UseVisualStyleBackColor = true;
            this.btnMsgGrande.Location = new System.Drawing.Point(10, 190);
            this.btnMsgGrande.Visible = false;
            this.btnMsgGrande.Click += new System.EventHandler(this.btnMsgGrande_Click);
            this.colBcoMatric.Text = "Matrícula";
            this.colBcoMatric.Width = 70;
            this.colBcoNome.Text = "Nome";
            this.colBcoNome.Width = 200;
            this.colBcoBanco.Text = "Banco";
            this.colBcoBanco.Width = 50;
            this.colBcoAgenc.Text = "Agência";
            this.colBcoAgenc.Width = 60;
            this.colBcoConta.Text = "Conta";
            this.colBcoConta.Width = 80;
            this.colBcoTipo.Text = "Tipo";
            this.colBcoTipo.Width = 40;
            this.colBcoValor.Text = "Valor";
            this.colBcoValor.Width = 80;
            this.colBcoCPF.Text = "CPF";
            this.colBcoCPF.Width = 95;
            this.colBcoRendBrut.Text = "Rend. bruto";
            this.colBcoRendBrut.Width = 80;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmFolha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabControl1 });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "frmFolha";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Folha de Pagamento";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFolha_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmFolhaFormClosed);
            this.Shown += new System.EventHandler(this.FrmFolhaShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFolhaKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.edtExercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFolhas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listResBcos)).EndInit();
            this.pnlBtnCtChq.ResumeLayout(false);
            this.gbChqConta.ResumeLayout(false);
            this.gbCtrChq.ResumeLayout(false);
            this.gbRemessa.ResumeLayout(false);
            this.pnlBtnImpr.ResumeLayout(false);
            this.GBContSind.ResumeLayout(false);
            this.gbTpImpRelCons.ResumeLayout(false);
            this.gbComposic.ResumeLayout(false);
            this.gbOpcSoPasep.ResumeLayout(false);
            this.gbOpcGuia.ResumeLayout(false);
            this.RGExibCPF.ResumeLayout(false);
            this.gbFolCPFPasep.ResumeLayout(false);
            this.gbFolArquiv.ResumeLayout(false);
            this.gbComHE.ResumeLayout(false);
            this.gbRelat.ResumeLayout(false);
            this.gbExibFunc.ResumeLayout(false);
            this.gbTpImpr.ResumeLayout(false);
            this.gbSitFuncImpr.ResumeLayout(false);
            this.pnlBtnEvt.ResumeLayout(false);
            this.pnlBtnFunc.ResumeLayout(false);
            this.gbDetal.ResumeLayout(false);
            this.pnlBtnFolha.ResumeLayout(false);
            this.tabCtChq.ResumeLayout(false);
            this.tabBanco.ResumeLayout(false);
            this.tabImpressao.ResumeLayout(false);
            this.tabAlterfolha.ResumeLayout(false);
            this.tabCadInicial.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabCadInicial;
        public System.Windows.Forms.TabPage tabAlterfolha;
        private System.Windows.Forms.TabPage tabImpressao;
        private System.Windows.Forms.TabPage tabBanco;
        private System.Windows.Forms.TabPage tabCtChq;
        private System.Windows.Forms.Label lblExerc;
        private System.Windows.Forms.NumericUpDown edtExercicio;
        private System.Windows.Forms.CheckBox chBxExibResc;
        public System.Windows.Forms.DataGridView listFolhas;
        private System.Windows.Forms.FlowLayoutPanel pnlBtnFolha;
        private System.Windows.Forms.Button btnNovFolha;
        private System.Windows.Forms.Button btnAltfolha;
        private System.Windows.Forms.Button btnExcFolha;
        private System.Windows.Forms.Button btnBloqFol;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.Button btnRecalcFolha;
        private System.Windows.Forms.Button btnAssFolha;
        private System.Windows.Forms.Button btnDefFolTrans;
        private System.Windows.Forms.Button btnCheckList;
        private System.Windows.Forms.Button btnEstrutFec;
        private System.Windows.Forms.Button btnListGPS;
        private System.Windows.Forms.Button btnExibTblInc;
        private System.Windows.Forms.Button btnVerifAverb;
        private System.Windows.Forms.Button btnFechWC;
        private System.Windows.Forms.Button btnIncWCFolResc;
        private System.Windows.Forms.Button btnEnvFolEvtFixo;
        private System.Windows.Forms.Button btnAjusRefSB;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnBloq;
        private System.Windows.Forms.Button btnArqIntegr;
        private System.Windows.Forms.GroupBox gbDetal;
        private System.Windows.Forms.RadioButton rbDet_UC;
        private System.Windows.Forms.RadioButton rbDet_Setor;
        private System.Windows.Forms.RadioButton rbDet_Secret;
        private System.Windows.Forms.RadioButton rbDet_UOSet;
        private System.Windows.Forms.RadioButton rbDet_Secao;
        private System.Windows.Forms.Label lblUC;
        private System.Windows.Forms.TextBox edtCodUC;
        private System.Windows.Forms.TextBox edtDescUC;
        private System.Windows.Forms.Label lblSecret;
        private System.Windows.Forms.TextBox edtCodSecret;
        private System.Windows.Forms.TextBox edtDescSecret;
        private System.Windows.Forms.Label lblSetDep;
        private System.Windows.Forms.TextBox edtCodSecao;
        private System.Windows.Forms.TextBox edtDescSecao;
        public System.Windows.Forms.DataGridView listDetalhes;
        private System.Windows.Forms.Label lblLetPainFolha;
        private System.Windows.Forms.Label lblLivre;
        public System.Windows.Forms.DataGridView listFunc;
        public System.Windows.Forms.DataGridView listEvent;
        private System.Windows.Forms.Label lblExecWord;
        private System.Windows.Forms.Label lblTotais;
        private System.Windows.Forms.CheckBox cbFuncPendConf;
        private System.Windows.Forms.CheckBox chBxAtAut;
        private System.Windows.Forms.FlowLayoutPanel pnlBtnFunc;
        private System.Windows.Forms.Button btnIncFunc;
        private System.Windows.Forms.Button btnExcFunc;
        private System.Windows.Forms.Button btnLocFunc;
        private System.Windows.Forms.Button btnManVinc;
        private System.Windows.Forms.Button btnDadCad;
        private System.Windows.Forms.Button btnAtuaFunc;
        private System.Windows.Forms.Button btnImpResc;
        private System.Windows.Forms.Button btnVerFuncFilt;
        private System.Windows.Forms.Button btnIncFcEmMassa;
        private System.Windows.Forms.FlowLayoutPanel pnlBtnEvt;
        private System.Windows.Forms.Button btnNovEvent;
        private System.Windows.Forms.Button btnAltEvent;
        private System.Windows.Forms.Button btnExcEvent;
        private System.Windows.Forms.Button btnEnvFixo;
        private System.Windows.Forms.Button btnVerNegat;
        private System.Windows.Forms.Button btnLancEvtEmMassa;
        private System.Windows.Forms.Button btnExcRegGeral;
        private System.Windows.Forms.Button btnExcAttSimult;
        private System.Windows.Forms.Button btnLancContSind;
        private System.Windows.Forms.Button btnLancContSind2;
        private System.Windows.Forms.Button btnLcWCTblPend;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label lblUCImp;
        private System.Windows.Forms.TextBox edtCodUCImp;
        private System.Windows.Forms.Button BtnUC;
        private System.Windows.Forms.TextBox edtDescUCImp;
        private System.Windows.Forms.Button btnConfAuxRel;
        private System.Windows.Forms.CheckBox chBxUtFilPagIn;
        private System.Windows.Forms.GroupBox gbSitFuncImpr;
        private System.Windows.Forms.RadioButton rbSit_Todos;
        private System.Windows.Forms.RadioButton rbSit_Efet;
        private System.Windows.Forms.RadioButton rbSit_Contr;
        private System.Windows.Forms.RadioButton rbSit_Comis;
        private System.Windows.Forms.RadioButton rbSit_AgPol;
        private System.Windows.Forms.RadioButton rbSit_Inat;
        private System.Windows.Forms.RadioButton rbSit_Pens;
        private System.Windows.Forms.Label lblExibFilImpr;
        private System.Windows.Forms.GroupBox gbTpImpr;
        private System.Windows.Forms.RadioButton rbImp_Matr;
        private System.Windows.Forms.RadioButton rbImp_Graf;
        private System.Windows.Forms.GroupBox gbExibFunc;
        private System.Windows.Forms.RadioButton rbExFc_Todos;
        private System.Windows.Forms.RadioButton rbExFc_CCta;
        private System.Windows.Forms.RadioButton rbExFc_SCta;
        private System.Windows.Forms.Label lblBco;
        private System.Windows.Forms.TextBox edtCodBco;
        private System.Windows.Forms.Button btnBanco;
        private System.Windows.Forms.TextBox edtDescBco;
        private System.Windows.Forms.CheckBox ChBxBuscCadast;
        private System.Windows.Forms.GroupBox gbRelat;
        private System.Windows.Forms.CheckBox cbFolPgto;
        private System.Windows.Forms.GroupBox gbComHE;
        private System.Windows.Forms.RadioButton rbComHE_Sim;
        private System.Windows.Forms.RadioButton rbComHE_Nao;
        private System.Windows.Forms.GroupBox gbFolArquiv;
        private System.Windows.Forms.RadioButton rbFolArq_Sim;
        private System.Windows.Forms.RadioButton rbFolArq_Nao;
        private System.Windows.Forms.GroupBox gbFolCPFPasep;
        private System.Windows.Forms.RadioButton rbFolCPF_Sim;
        private System.Windows.Forms.RadioButton rbFolCPF_Nao;
        private System.Windows.Forms.CheckBox cbResum;
        private System.Windows.Forms.CheckBox cbResumSec;
        private System.Windows.Forms.CheckBox cbResumDep;
        private System.Windows.Forms.CheckBox cbRelLiq;
        private System.Windows.Forms.CheckBox cbRelLiq2;
        private System.Windows.Forms.GroupBox RGExibCPF;
        private System.Windows.Forms.RadioButton rbExb_Nenhum;
        private System.Windows.Forms.RadioButton rbExb_CPF;
        private System.Windows.Forms.RadioButton rbExb_CPF_Cta;
        private System.Windows.Forms.CheckBox cbGuiaInss;
        private System.Windows.Forms.GroupBox gbOpcGuia;
        private System.Windows.Forms.RadioButton rbOpcGuiaUnica;
        private System.Windows.Forms.RadioButton rbOpcGuiaSecre;
        private System.Windows.Forms.RadioButton rbOpcGuiaSecao;
        private System.Windows.Forms.GroupBox gbOpcSoPasep;
        private System.Windows.Forms.RadioButton rbSoPasep_Sim;
        private System.Windows.Forms.RadioButton rbSoPasep_Nao;
        private System.Windows.Forms.GroupBox gbComposic;
        private System.Windows.Forms.RadioButton rbComp_Ambos;
        private System.Windows.Forms.RadioButton rbComp_Segur;
        private System.Windows.Forms.RadioButton rbComp_Patron;
        private System.Windows.Forms.CheckBox ChBxExbSitFcGuia;
        private System.Windows.Forms.CheckBox cbPenAlim;
        private System.Windows.Forms.CheckBox cbFuncPend;
        private System.Windows.Forms.CheckBox cbFuncHorExt;
        private System.Windows.Forms.CheckBox cbFuncPEvt;
        private System.Windows.Forms.GroupBox gbTpImpRelCons;
        private System.Windows.Forms.RadioButton rbTpImpRelEvt;
        private System.Windows.Forms.RadioButton TpImpCposConf;
        private System.Windows.Forms.CheckBox chBxContSind;
        private System.Windows.Forms.GroupBox GBContSind;
        private System.Windows.Forms.RadioButton rbVig_Sim;
        private System.Windows.Forms.RadioButton rbVig_Nao;
        private System.Windows.Forms.FlowLayoutPanel pnlBtnImpr;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnImpPerson;
        private System.Windows.Forms.Button btnImpConf;
        private System.Windows.Forms.Button btnImpRel;
        private System.Windows.Forms.Button btnImpRecibo;
        private System.Windows.Forms.Label lblDirPDF;
        private System.Windows.Forms.TextBox edtDirPDF;
        private System.Windows.Forms.Button btnCarrListag;
        private System.Windows.Forms.CheckBox chBxTodos;
        private System.Windows.Forms.ListView listaFuncBco;
        private System.Windows.Forms.DataGridView listResBcos;
        private System.Windows.Forms.Label lblQtdBco;
        private System.Windows.Forms.TextBox edtQtdBco;
        private System.Windows.Forms.Label lblTotBco;
        private System.Windows.Forms.TextBox edtTotBco;
        private System.Windows.Forms.GroupBox gbRemessa;
        private System.Windows.Forms.Label lblBanco;
        private System.Windows.Forms.TextBox edtBanco;
        private System.Windows.Forms.TextBox edtDescBcoConv;
        private System.Windows.Forms.Label lblConven;
        private System.Windows.Forms.TextBox edtConven;
        private System.Windows.Forms.Label lblRemessa;
        private System.Windows.Forms.TextBox edtRemessa;
        private System.Windows.Forms.Label lblDatGerac;
        private System.Windows.Forms.MaskedTextBox edtDatGerac;
        private System.Windows.Forms.Label lblDatCredt;
        private System.Windows.Forms.MaskedTextBox edtDatCredt;
        private System.Windows.Forms.Label lblAgenc;
        private System.Windows.Forms.TextBox edtAgenc;
        private System.Windows.Forms.Label lblConta;
        private System.Windows.Forms.TextBox edtConta;
        private System.Windows.Forms.Label lblChavCta;
        private System.Windows.Forms.TextBox edtChavCta;
        private System.Windows.Forms.Label lblCvLinha2;
        private System.Windows.Forms.TextBox edtCvLinha2CEF;
        private System.Windows.Forms.Label lblRemAtual;
        private System.Windows.Forms.CheckBox chbxApenUC;
        private System.Windows.Forms.Button btnImpRemes;
        private System.Windows.Forms.Button btnGerarArq;
        private System.Windows.Forms.GroupBox gbCtrChq;
        private System.Windows.Forms.RadioButton rbCtChqBra_Indiv;
        private System.Windows.Forms.RadioButton rbCtChqBra_Todos;
        private System.Windows.Forms.RadioButton rbCtChqPre_Indiv;
        private System.Windows.Forms.RadioButton rbCtChqPre_Todos;
        private System.Windows.Forms.GroupBox gbChqConta;
        private System.Windows.Forms.RadioButton rbChq_Todos;
        private System.Windows.Forms.RadioButton rbChq_ComConta;
        private System.Windows.Forms.RadioButton rbChq_SemCta;
        private System.Windows.Forms.FlowLayoutPanel pnlBtnCtChq;
        private System.Windows.Forms.Button btnImpCtaChq;
        private System.Windows.Forms.Button btnEnvEmail;
        private System.Windows.Forms.Button btnGerExcel;
        private System.Windows.Forms.Label lblMens;
        private System.Windows.Forms.TextBox edtMens1;
        private System.Windows.Forms.TextBox edtMens2;
        private System.Windows.Forms.Button btnSalvMens;
        private System.Windows.Forms.Button btnMsgGrande;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ColumnHeader colBcoMatric;
        private System.Windows.Forms.ColumnHeader colBcoNome;
        private System.Windows.Forms.ColumnHeader colBcoBanco;
        private System.Windows.Forms.ColumnHeader colBcoAgenc;
        private System.Windows.Forms.ColumnHeader colBcoConta;
        private System.Windows.Forms.ColumnHeader colBcoTipo;
        private System.Windows.Forms.ColumnHeader colBcoValor;
        private System.Windows.Forms.ColumnHeader colBcoCPF;
        private System.Windows.Forms.ColumnHeader colBcoRendBrut;
    }
}
