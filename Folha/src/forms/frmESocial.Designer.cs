namespace Folha.forms
{
    partial class frmESocial
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.edtCNPJInsti = new System.Windows.Forms.MaskedTextBox();
            this.btnInsti = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescInsti = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtCNPJEFR = new System.Windows.Forms.MaskedTextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCorrecao = new System.Windows.Forms.TabPage();
            this.tabMonitor = new System.Windows.Forms.TabPage();
            this.tabCQC = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.edtMes1200 = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtMes1210 = new System.Windows.Forms.MaskedTextBox();
            this.btnAtualList = new System.Windows.Forms.Button();
            this.btnCompFolha = new System.Windows.Forms.Button();
            this.lblTotQFalt = new System.Windows.Forms.Label();
            this.listTbl = new System.Windows.Forms.DataGridView();
            this.btnGerarXML = new System.Windows.Forms.Button();
            this.btnExibCont = new System.Windows.Forms.Button();
            this.btnOpcoesExrras = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.listEnviados = new System.Windows.Forms.DataGridView();
            this.btnLerRetorn = new System.Windows.Forms.Button();
            this.btnExclProtoco = new System.Windows.Forms.Button();
            this.btnImpProtoc = new System.Windows.Forms.Button();
            this.btnExpImpProt = new System.Windows.Forms.Button();
            this.gbOpcCQC = new System.Windows.Forms.GroupBox();
            this.rbCQC4 = new System.Windows.Forms.RadioButton();
            this.rbCQC7 = new System.Windows.Forms.RadioButton();
            this.btnTxtCQC = new System.Windows.Forms.Button();
            this.lblArqTXT = new System.Windows.Forms.Label();
            this.edtArqRetCQC = new System.Windows.Forms.TextBox();
            this.btnLocArqRetCQC = new System.Windows.Forms.Button();
            this.btnLetRetCQC = new System.Windows.Forms.Button();
            this.listFiltErrCQC = new System.Windows.Forms.DataGridView();
            this.listServCQCErr = new System.Windows.Forms.DataGridView();
            this.listCampCQCErr = new System.Windows.Forms.DataGridView();
            this.btnFiltErro = new System.Windows.Forms.Button();
            this.btnCorrCQC = new System.Windows.Forms.Button();
            this.btnExpCQC = new System.Windows.Forms.Button();
            this.lblQtdCQCErr = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabCorrecao.SuspendLayout();
            this.tabMonitor.SuspendLayout();
            this.tabCQC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listTbl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEnviados)).BeginInit();
            this.gbOpcCQC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFiltErrCQC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listServCQCErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listCampCQCErr)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(808, 5);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(910, 5);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCNPJInsti);
            this.panel1.Controls.Add(this.btnInsti);
            this.panel1.Controls.Add(this.edtDescInsti);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtCNPJEFR);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Size = new System.Drawing.Size(992, 612);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 620);
            this.panel2.Size = new System.Drawing.Size(992, 36);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Instituição:";
            this.label1.Name = "label1";
            // 
            // edtCNPJInsti
            // 
            this.edtCNPJInsti.Location = new System.Drawing.Point(95, 6);
            this.edtCNPJInsti.Mask = "00\\.000\\.000/0000-00";
            this.edtCNPJInsti.Size = new System.Drawing.Size(140, 23);
            this.edtCNPJInsti.TabIndex = 2;
            this.edtCNPJInsti.ReadOnly = true;
            this.edtCNPJInsti.TabStop = false;
            this.edtCNPJInsti.Name = "edtCNPJInsti";
            // 
            // btnInsti
            // 
            this.btnInsti.CpoCodigo = null;
            this.btnInsti.CpoDescricao = null;
            this.btnInsti.IndxCpoCodRet = 0;
            this.btnInsti.IndxCpoDescRet = 0;
            this.btnInsti.Location = new System.Drawing.Point(237, 6);
            this.btnInsti.ObjConsSimples = null;
            this.btnInsti.ObjConsulta = null;
            this.btnInsti.Objetos = null;
            this.btnInsti.Size = new System.Drawing.Size(29, 23);
            this.btnInsti.TabIndex = 3;
            this.btnInsti.TabStop = false;
            this.btnInsti.Text = "...";
            this.btnInsti.UseVisualStyleBackColor = true;
            this.btnInsti.WherCons = "";
            this.btnInsti.Click += new System.EventHandler(this.btnInsti_Click);
            this.btnInsti.Name = "btnInsti";
            // 
            // edtDescInsti
            // 
            this.edtDescInsti.Location = new System.Drawing.Point(268, 6);
            this.edtDescInsti.ReadOnly = true;
            this.edtDescInsti.Size = new System.Drawing.Size(420, 23);
            this.edtDescInsti.TabIndex = 4;
            this.edtDescInsti.TabStop = false;
            this.edtDescInsti.Name = "edtDescInsti";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(700, 10);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "CNPJ do EFR:";
            this.label4.Name = "label4";
            // 
            // edtCNPJEFR
            // 
            this.edtCNPJEFR.Location = new System.Drawing.Point(790, 6);
            this.edtCNPJEFR.Mask = "00\\.000\\.000/0000-00";
            this.edtCNPJEFR.Size = new System.Drawing.Size(140, 23);
            this.edtCNPJEFR.TabIndex = 6;
            this.edtCNPJEFR.Name = "edtCNPJEFR";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCorrecao);
            this.tabControl1.Controls.Add(this.tabMonitor);
            this.tabControl1.Controls.Add(this.tabCQC);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(6, 36);
            this.tabControl1.Size = new System.Drawing.Size(978, 568);
            this.tabControl1.TabIndex = 7;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Name = "tabControl1";
            // 
            // tabCorrecao
            // 
            this.tabCorrecao.Controls.Add(this.label2);
            this.tabCorrecao.Controls.Add(this.edtMes1200);
            this.tabCorrecao.Controls.Add(this.label3);
            this.tabCorrecao.Controls.Add(this.edtMes1210);
            this.tabCorrecao.Controls.Add(this.btnAtualList);
            this.tabCorrecao.Controls.Add(this.btnCompFolha);
            this.tabCorrecao.Controls.Add(this.lblTotQFalt);
            this.tabCorrecao.Controls.Add(this.listTbl);
            this.tabCorrecao.Controls.Add(this.btnGerarXML);
            this.tabCorrecao.Controls.Add(this.btnExibCont);
            this.tabCorrecao.Controls.Add(this.btnOpcoesExrras);
            this.tabCorrecao.Controls.Add(this.button1);
            this.tabCorrecao.Location = new System.Drawing.Point(4, 25);
            this.tabCorrecao.Padding = new System.Windows.Forms.Padding(3);
            this.tabCorrecao.Size = new System.Drawing.Size(970, 539);
            this.tabCorrecao.TabIndex = 8;
            this.tabCorrecao.Text = "Pendências de envio";
            this.tabCorrecao.UseVisualStyleBackColor = true;
            this.tabCorrecao.Name = "tabCorrecao";
            // 
            // tabMonitor
            // 
            this.tabMonitor.Controls.Add(this.listEnviados);
            this.tabMonitor.Controls.Add(this.btnLerRetorn);
            this.tabMonitor.Controls.Add(this.btnExclProtoco);
            this.tabMonitor.Controls.Add(this.btnImpProtoc);
            this.tabMonitor.Controls.Add(this.btnExpImpProt);
            this.tabMonitor.Location = new System.Drawing.Point(4, 25);
            this.tabMonitor.Padding = new System.Windows.Forms.Padding(3);
            this.tabMonitor.Size = new System.Drawing.Size(970, 539);
            this.tabMonitor.TabIndex = 9;
            this.tabMonitor.Text = "Lotes enviados";
            this.tabMonitor.UseVisualStyleBackColor = true;
            this.tabMonitor.Name = "tabMonitor";
            // 
            // tabCQC
            // 
            this.tabCQC.Controls.Add(this.gbOpcCQC);
            this.tabCQC.Controls.Add(this.btnTxtCQC);
            this.tabCQC.Controls.Add(this.lblArqTXT);
            this.tabCQC.Controls.Add(this.edtArqRetCQC);
            this.tabCQC.Controls.Add(this.btnLocArqRetCQC);
            this.tabCQC.Controls.Add(this.btnLetRetCQC);
            this.tabCQC.Controls.Add(this.listFiltErrCQC);
            this.tabCQC.Controls.Add(this.listServCQCErr);
            this.tabCQC.Controls.Add(this.listCampCQCErr);
            this.tabCQC.Controls.Add(this.btnFiltErro);
            this.tabCQC.Controls.Add(this.btnCorrCQC);
            this.tabCQC.Controls.Add(this.btnExpCQC);
            this.tabCQC.Controls.Add(this.lblQtdCQCErr);
            this.tabCQC.Location = new System.Drawing.Point(4, 25);
            this.tabCQC.Padding = new System.Windows.Forms.Padding(3);
            this.tabCQC.Size = new System.Drawing.Size(970, 539);
            this.tabCQC.TabIndex = 10;
            this.tabCQC.Text = "Qualificação cadastral (CQC)";
            this.tabCQC.UseVisualStyleBackColor = true;
            this.tabCQC.Name = "tabCQC";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Competência (S-1200):";
            this.label2.Name = "label2";
            // 
            // edtMes1200
            // 
            this.edtMes1200.Location = new System.Drawing.Point(160, 6);
            this.edtMes1200.Mask = "00/0000";
            this.edtMes1200.Size = new System.Drawing.Size(70, 23);
            this.edtMes1200.TabIndex = 12;
            this.edtMes1200.Name = "edtMes1200";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(245, 10);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "Competência (S-1210):";
            this.label3.Name = "label3";
            // 
            // edtMes1210
            // 
            this.edtMes1210.Location = new System.Drawing.Point(397, 6);
            this.edtMes1210.Mask = "00/0000";
            this.edtMes1210.Size = new System.Drawing.Size(70, 23);
            this.edtMes1210.TabIndex = 14;
            this.edtMes1210.Name = "edtMes1210";
            // 
            // btnAtualList
            // 
            this.btnAtualList.Location = new System.Drawing.Point(480, 5);
            this.btnAtualList.Size = new System.Drawing.Size(150, 25);
            this.btnAtualList.TabIndex = 15;
            this.btnAtualList.Text = "&Atualizar listagem";
            this.btnAtualList.UseVisualStyleBackColor = true;
            this.btnAtualList.Click += new System.EventHandler(this.btnAtualList_Click);
            this.btnAtualList.Name = "btnAtualList";
            // 
            // btnCompFolha
            // 
            this.btnCompFolha.Location = new System.Drawing.Point(634, 5);
            this.btnCompFolha.Size = new System.Drawing.Size(170, 25);
            this.btnCompFolha.TabIndex = 16;
            this.btnCompFolha.Text = "&Comparar com a Folha";
            this.btnCompFolha.UseVisualStyleBackColor = true;
            this.btnCompFolha.Click += new System.EventHandler(this.btnCompFolha_Click);
            this.btnCompFolha.Name = "btnCompFolha";
            // 
            // lblTotQFalt
            // 
            this.lblTotQFalt.AutoSize = true;
            this.lblTotQFalt.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotQFalt.Location = new System.Drawing.Point(812, 10);
            this.lblTotQFalt.Size = new System.Drawing.Size(120, 16);
            this.lblTotQFalt.TabIndex = 17;
            this.lblTotQFalt.Name = "lblTotQFalt";
            // 
            // listTbl
            // 
            this.listTbl.AllowUserToAddRows = false;
            this.listTbl.AllowUserToDeleteRows = false;
            this.listTbl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listTbl.Location = new System.Drawing.Point(6, 36);
            this.listTbl.MultiSelect = false;
            this.listTbl.ReadOnly = true;
            this.listTbl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listTbl.Size = new System.Drawing.Size(956, 462);
            this.listTbl.TabIndex = 18;
            this.listTbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listTbl.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listTbl_CellEnter);
            this.listTbl.Name = "listTbl";
            // 
            // btnGerarXML
            // 
            this.btnGerarXML.Location = new System.Drawing.Point(6, 506);
            this.btnGerarXML.Size = new System.Drawing.Size(150, 25);
            this.btnGerarXML.TabIndex = 19;
            this.btnGerarXML.Text = "&Gerar XML";
            this.btnGerarXML.UseVisualStyleBackColor = true;
            this.btnGerarXML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGerarXML.Name = "btnGerarXML";
            this.btnGerarXML.Click += new System.EventHandler(this.btnGerarXML_Click);
            // 
            // btnExibCont
            // 
            this.btnExibCont.Location = new System.Drawing.Point(160, 506);
            this.btnExibCont.Size = new System.Drawing.Size(170, 25);
            this.btnExibCont.TabIndex = 20;
            this.btnExibCont.Text = "&Exibir conteúdo";
            this.btnExibCont.UseVisualStyleBackColor = true;
            this.btnExibCont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExibCont.Click += new System.EventHandler(this.btnExibCont_Click);
            this.btnExibCont.Name = "btnExibCont";
            // 
            // btnOpcoesExrras
            // 
            this.btnOpcoesExrras.Location = new System.Drawing.Point(334, 506);
            this.btnOpcoesExrras.Size = new System.Drawing.Size(150, 25);
            this.btnOpcoesExrras.TabIndex = 21;
            this.btnOpcoesExrras.Text = "&Opções extras";
            this.btnOpcoesExrras.UseVisualStyleBackColor = true;
            this.btnOpcoesExrras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpcoesExrras.Click += new System.EventHandler(this.btnOpcoesExrras_Click);
            this.btnOpcoesExrras.Name = "btnOpcoesExrras";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(488, 506);
            this.button1.Size = new System.Drawing.Size(210, 25);
            this.button1.TabIndex = 22;
            this.button1.Text = "Verificar grau de exposição";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Name = "button1";
            // 
            // listEnviados
            // 
            this.listEnviados.AllowUserToAddRows = false;
            this.listEnviados.AllowUserToDeleteRows = false;
            this.listEnviados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listEnviados.Location = new System.Drawing.Point(6, 6);
            this.listEnviados.MultiSelect = false;
            this.listEnviados.ReadOnly = true;
            this.listEnviados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listEnviados.Size = new System.Drawing.Size(956, 492);
            this.listEnviados.TabIndex = 23;
            this.listEnviados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listEnviados.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listEnviados_CellEnter);
            this.listEnviados.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.listEnviados_RowPrePaint);
            this.listEnviados.Name = "listEnviados";
            // 
            // btnLerRetorn
            // 
            this.btnLerRetorn.Location = new System.Drawing.Point(6, 506);
            this.btnLerRetorn.Size = new System.Drawing.Size(180, 25);
            this.btnLerRetorn.TabIndex = 24;
            this.btnLerRetorn.Text = "&Ler/consultar retorno";
            this.btnLerRetorn.UseVisualStyleBackColor = true;
            this.btnLerRetorn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLerRetorn.Click += new System.EventHandler(this.btnLerRetorn_Click);
            this.btnLerRetorn.Name = "btnLerRetorn";
            // 
            // btnExclProtoco
            // 
            this.btnExclProtoco.Location = new System.Drawing.Point(190, 506);
            this.btnExclProtoco.Size = new System.Drawing.Size(150, 25);
            this.btnExclProtoco.TabIndex = 25;
            this.btnExclProtoco.Text = "E&xcluir lote";
            this.btnExclProtoco.UseVisualStyleBackColor = true;
            this.btnExclProtoco.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExclProtoco.Click += new System.EventHandler(this.btnExclProtoco_Click);
            this.btnExclProtoco.Name = "btnExclProtoco";
            // 
            // btnImpProtoc
            // 
            this.btnImpProtoc.Location = new System.Drawing.Point(344, 506);
            this.btnImpProtoc.Size = new System.Drawing.Size(160, 25);
            this.btnImpProtoc.TabIndex = 26;
            this.btnImpProtoc.Text = "&Imprimir protocolo";
            this.btnImpProtoc.UseVisualStyleBackColor = true;
            this.btnImpProtoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImpProtoc.Click += new System.EventHandler(this.btnImpProtoc_Click);
            this.btnImpProtoc.Name = "btnImpProtoc";
            // 
            // btnExpImpProt
            // 
            this.btnExpImpProt.Location = new System.Drawing.Point(508, 506);
            this.btnExpImpProt.Size = new System.Drawing.Size(190, 25);
            this.btnExpImpProt.TabIndex = 27;
            this.btnExpImpProt.Text = "Exportar/Importar &lotes";
            this.btnExpImpProt.UseVisualStyleBackColor = true;
            this.btnExpImpProt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExpImpProt.Click += new System.EventHandler(this.btnExpImpProt_Click);
            this.btnExpImpProt.Name = "btnExpImpProt";
            // 
            // gbOpcCQC
            // 
            this.gbOpcCQC.Controls.Add(this.rbCQC4);
            this.gbOpcCQC.Controls.Add(this.rbCQC7);
            this.gbOpcCQC.Location = new System.Drawing.Point(6, 4);
            this.gbOpcCQC.Size = new System.Drawing.Size(330, 48);
            this.gbOpcCQC.TabIndex = 28;
            this.gbOpcCQC.TabStop = false;
            this.gbOpcCQC.Text = "Layout do arquivo da Qualificação Cadastral:";
            this.gbOpcCQC.Name = "gbOpcCQC";
            // 
            // rbCQC4
            // 
            this.rbCQC4.AutoSize = true;
            this.rbCQC4.Checked = true;
            this.rbCQC4.Location = new System.Drawing.Point(10, 20);
            this.rbCQC4.Size = new System.Drawing.Size(90, 20);
            this.rbCQC4.TabIndex = 29;
            this.rbCQC4.TabStop = true;
            this.rbCQC4.Text = "4 campos";
            this.rbCQC4.UseVisualStyleBackColor = true;
            this.rbCQC4.Name = "rbCQC4";
            // 
            // rbCQC7
            // 
            this.rbCQC7.AutoSize = true;
            this.rbCQC7.Location = new System.Drawing.Point(120, 20);
            this.rbCQC7.Size = new System.Drawing.Size(90, 20);
            this.rbCQC7.TabIndex = 30;
            this.rbCQC7.Text = "7 campos";
            this.rbCQC7.UseVisualStyleBackColor = true;
            this.rbCQC7.Name = "rbCQC7";
            // 
            // btnTxtCQC
            // 
            this.btnTxtCQC.Location = new System.Drawing.Point(342, 22);
            this.btnTxtCQC.Size = new System.Drawing.Size(180, 25);
            this.btnTxtCQC.TabIndex = 31;
            this.btnTxtCQC.Text = "Gerar &TXT para a CQC";
            this.btnTxtCQC.UseVisualStyleBackColor = true;
            this.btnTxtCQC.Click += new System.EventHandler(this.btnTxtCQC_Click);
            this.btnTxtCQC.Name = "btnTxtCQC";
            // 
            // lblArqTXT
            // 
            this.lblArqTXT.AutoSize = true;
            this.lblArqTXT.Location = new System.Drawing.Point(8, 62);
            this.lblArqTXT.Size = new System.Drawing.Size(160, 16);
            this.lblArqTXT.TabIndex = 32;
            this.lblArqTXT.Text = "Arquivo de retorno (CSV):";
            this.lblArqTXT.Name = "lblArqTXT";
            // 
            // edtArqRetCQC
            // 
            this.edtArqRetCQC.Location = new System.Drawing.Point(180, 58);
            this.edtArqRetCQC.Size = new System.Drawing.Size(560, 23);
            this.edtArqRetCQC.TabIndex = 33;
            this.edtArqRetCQC.Name = "edtArqRetCQC";
            // 
            // btnLocArqRetCQC
            // 
            this.btnLocArqRetCQC.Location = new System.Drawing.Point(742, 57);
            this.btnLocArqRetCQC.Size = new System.Drawing.Size(29, 25);
            this.btnLocArqRetCQC.TabIndex = 34;
            this.btnLocArqRetCQC.Text = "...";
            this.btnLocArqRetCQC.UseVisualStyleBackColor = true;
            this.btnLocArqRetCQC.Click += new System.EventHandler(this.btnLocArqRetCQC_Click);
            this.btnLocArqRetCQC.Name = "btnLocArqRetCQC";
            // 
            // btnLetRetCQC
            // 
            this.btnLetRetCQC.Location = new System.Drawing.Point(776, 57);
            this.btnLetRetCQC.Size = new System.Drawing.Size(120, 25);
            this.btnLetRetCQC.TabIndex = 35;
            this.btnLetRetCQC.Text = "Ler &retorno";
            this.btnLetRetCQC.UseVisualStyleBackColor = true;
            this.btnLetRetCQC.Click += new System.EventHandler(this.btnLetRetCQC_Click);
            this.btnLetRetCQC.Name = "btnLetRetCQC";
            // 
            // listFiltErrCQC
            // 
            this.listFiltErrCQC.AllowUserToAddRows = false;
            this.listFiltErrCQC.AllowUserToDeleteRows = false;
            this.listFiltErrCQC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFiltErrCQC.Location = new System.Drawing.Point(6, 90);
            this.listFiltErrCQC.MultiSelect = false;
            this.listFiltErrCQC.ReadOnly = true;
            this.listFiltErrCQC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFiltErrCQC.Size = new System.Drawing.Size(260, 380);
            this.listFiltErrCQC.TabIndex = 36;
            this.listFiltErrCQC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listFiltErrCQC.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listFiltErrCQC_CellClick);
            this.listFiltErrCQC.Name = "listFiltErrCQC";
            // 
            // listServCQCErr
            // 
            this.listServCQCErr.AllowUserToAddRows = false;
            this.listServCQCErr.AllowUserToDeleteRows = false;
            this.listServCQCErr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listServCQCErr.Location = new System.Drawing.Point(272, 90);
            this.listServCQCErr.MultiSelect = false;
            this.listServCQCErr.ReadOnly = true;
            this.listServCQCErr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listServCQCErr.Size = new System.Drawing.Size(420, 440);
            this.listServCQCErr.TabIndex = 37;
            this.listServCQCErr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listServCQCErr.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listServCQCErr_CellEnter);
            this.listServCQCErr.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listServCQCErr_CellDoubleClick);
            this.listServCQCErr.Name = "listServCQCErr";
            // 
            // listCampCQCErr
            // 
            this.listCampCQCErr.AllowUserToAddRows = false;
            this.listCampCQCErr.AllowUserToDeleteRows = false;
            this.listCampCQCErr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listCampCQCErr.Location = new System.Drawing.Point(698, 90);
            this.listCampCQCErr.MultiSelect = false;
            this.listCampCQCErr.ReadOnly = true;
            this.listCampCQCErr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listCampCQCErr.Size = new System.Drawing.Size(264, 440);
            this.listCampCQCErr.TabIndex = 38;
            this.listCampCQCErr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.listCampCQCErr.Name = "listCampCQCErr";
            // 
            // btnFiltErro
            // 
            this.btnFiltErro.Location = new System.Drawing.Point(6, 476);
            this.btnFiltErro.Size = new System.Drawing.Size(126, 25);
            this.btnFiltErro.TabIndex = 39;
            this.btnFiltErro.Text = "&Filtrar";
            this.btnFiltErro.UseVisualStyleBackColor = true;
            this.btnFiltErro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFiltErro.Click += new System.EventHandler(this.btnFiltErro_Click);
            this.btnFiltErro.Name = "btnFiltErro";
            // 
            // btnCorrCQC
            // 
            this.btnCorrCQC.Location = new System.Drawing.Point(136, 476);
            this.btnCorrCQC.Size = new System.Drawing.Size(130, 25);
            this.btnCorrCQC.TabIndex = 40;
            this.btnCorrCQC.Text = "C&orrigir";
            this.btnCorrCQC.UseVisualStyleBackColor = true;
            this.btnCorrCQC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCorrCQC.Click += new System.EventHandler(this.btnCorrCQC_Click);
            this.btnCorrCQC.Name = "btnCorrCQC";
            // 
            // btnExpCQC
            // 
            this.btnExpCQC.Location = new System.Drawing.Point(6, 506);
            this.btnExpCQC.Size = new System.Drawing.Size(126, 25);
            this.btnExpCQC.TabIndex = 41;
            this.btnExpCQC.Text = "E&xportar";
            this.btnExpCQC.UseVisualStyleBackColor = true;
            this.btnExpCQC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExpCQC.Click += new System.EventHandler(this.btnExpCQC_Click);
            this.btnExpCQC.Name = "btnExpCQC";
            // 
            // lblQtdCQCErr
            // 
            this.lblQtdCQCErr.AutoSize = true;
            this.lblQtdCQCErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtdCQCErr.Location = new System.Drawing.Point(138, 510);
            this.lblQtdCQCErr.Size = new System.Drawing.Size(40, 16);
            this.lblQtdCQCErr.TabIndex = 42;
            this.lblQtdCQCErr.Name = "lblQtdCQCErr";
            // 
            // frmESocial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 660);
            this.Name = "frmESocial";
            this.Text = "eSocial - Envio de eventos";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmESocial_FormClosing);
            this.Shown += new System.EventHandler(this.frmESocial_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmESocial_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.listCampCQCErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listServCQCErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFiltErrCQC)).EndInit();
            this.gbOpcCQC.ResumeLayout(false);
            this.gbOpcCQC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listEnviados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listTbl)).EndInit();
            this.tabCQC.ResumeLayout(false);
            this.tabCQC.PerformLayout();
            this.tabMonitor.ResumeLayout(false);
            this.tabMonitor.PerformLayout();
            this.tabCorrecao.ResumeLayout(false);
            this.tabCorrecao.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
