using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;


namespace Folha.forms
{
    public partial class frmIntegContab : frmDialogo
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntegContab));
            tbCtPrincipal = new System.Windows.Forms.TabControl();
            tbInicial = new System.Windows.Forms.TabPage();
            btnBloqResum = new System.Windows.Forms.Button();
            btnExcResum = new System.Windows.Forms.Button();
            listPrevid = new System.Windows.Forms.DataGridView();
            listEvtos = new System.Windows.Forms.DataGridView();
            listTotUOVinc = new System.Windows.Forms.DataGridView();
            btnNovResum = new System.Windows.Forms.Button();
            listFol = new System.Windows.Forms.DataGridView();
            tbReman = new System.Windows.Forms.TabPage();
            listReman = new System.Windows.Forms.DataGridView();
            groupBox1 = new System.Windows.Forms.GroupBox();
            rbRem_Tod = new System.Windows.Forms.RadioButton();
            rbRem_Temp = new System.Windows.Forms.RadioButton();
            listPjtAtv_UO = new System.Windows.Forms.DataGridView();
            listRPMLctoAtual = new System.Windows.Forms.DataGridView();
            label1 = new System.Windows.Forms.Label();
            btnDelReman = new System.Windows.Forms.Button();
            btnNovReman = new System.Windows.Forms.Button();
            tbResPgto = new System.Windows.Forms.TabPage();
            lblOrigLiq = new System.Windows.Forms.Label();
            lblOrigOutDesc = new System.Windows.Forms.Label();
            lblOrigFalt = new System.Windows.Forms.Label();
            lblOrigBrut = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            listResPgtoUC = new System.Windows.Forms.DataGridView();
            listVantPgto = new System.Windows.Forms.DataGridView();
            listUnPgto = new System.Windows.Forms.DataGridView();
            tbResEmpen = new System.Windows.Forms.TabPage();
            btnExpDescont = new System.Windows.Forms.Button();
            btnRelEmpen = new System.Windows.Forms.Button();
            btnImpFicha = new System.Windows.Forms.Button();
            gbTpExibPgEmp = new System.Windows.Forms.GroupBox();
            rbEmpenAgrUO = new System.Windows.Forms.RadioButton();
            rbEmpenUOSt = new System.Windows.Forms.RadioButton();
            listDescEmpen = new System.Windows.Forms.DataGridView();
            listVantEmpen = new System.Windows.Forms.DataGridView();
            listUnEmpen = new System.Windows.Forms.DataGridView();
            tbConfig = new System.Windows.Forms.TabPage();
            tbCtConfig = new System.Windows.Forms.TabControl();
            tbConfCtaEvt = new System.Windows.Forms.TabPage();
            btnAddCta = new System.Windows.Forms.Button();
            btnAjustCodCt = new System.Windows.Forms.Button();
            btnRemEvt = new System.Windows.Forms.Button();
            btnAddEvt = new System.Windows.Forms.Button();
            listEvtCfgCta = new System.Windows.Forms.DataGridView();
            label5 = new System.Windows.Forms.Label();
            listEvtCfg = new System.Windows.Forms.DataGridView();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            listCtaConfig = new System.Windows.Forms.DataGridView();
            tbConfUC_UO = new System.Windows.Forms.TabPage();
            btnProjAtiv = new System.Windows.Forms.Button();
            btnUC_UO = new System.Windows.Forms.Button();
            btnNovUC = new System.Windows.Forms.Button();
            listUOConf = new System.Windows.Forms.DataGridView();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            listUCConf = new System.Windows.Forms.DataGridView();
            tbConfOutConf = new System.Windows.Forms.TabPage();
            btnAttFopag = new System.Windows.Forms.Button();
            btnDelLogRel = new System.Windows.Forms.Button();
            btnSavLogRel = new System.Windows.Forms.Button();
            label21 = new System.Windows.Forms.Label();
            logoRel = new System.Windows.Forms.PictureBox();
            btnManMalaDir = new System.Windows.Forms.Button();
            lblFolha = new System.Windows.Forms.Label();
            btnPlanTotExerc = new System.Windows.Forms.Button();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            tbCtPrincipal.SuspendLayout();
            tbInicial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listPrevid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listEvtos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listTotUOVinc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listFol).BeginInit();
            tbReman.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listReman).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listPjtAtv_UO).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listRPMLctoAtual).BeginInit();
            tbResPgto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listResPgtoUC).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listVantPgto).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listUnPgto).BeginInit();
            tbResEmpen.SuspendLayout();
            gbTpExibPgEmp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listDescEmpen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listVantEmpen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listUnEmpen).BeginInit();
            tbConfig.SuspendLayout();
            tbCtConfig.SuspendLayout();
            tbConfCtaEvt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listEvtCfgCta).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listEvtCfg).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listCtaConfig).BeginInit();
            tbConfUC_UO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listUOConf).BeginInit();
            ((System.ComponentModel.ISupportInitialize)listUCConf).BeginInit();
            tbConfOutConf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)logoRel).BeginInit();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(809, 5);
            btnOk.Visible = false;
            // 
            // btnFechar
            // 
            btnFechar.Location = new System.Drawing.Point(909, 5);
            btnFechar.TabStop = false;
            // 
            // panel2
            // 
            panel2.Controls.Add(lblFolha);
            panel2.Location = new System.Drawing.Point(5, 599);
            panel2.Size = new System.Drawing.Size(1013, 38);
            panel2.Controls.SetChildIndex(lblFolha, 0);
            panel2.Controls.SetChildIndex(btnOk, 0);
            panel2.Controls.SetChildIndex(btnFechar, 0);
            // 
            // panel1
            // 
            panel1.Controls.Add(tbCtPrincipal);
            panel1.Size = new System.Drawing.Size(1013, 587);
            // 
            // tbCtPrincipal
            // 
            tbCtPrincipal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbCtPrincipal.Controls.Add(tbInicial);
            tbCtPrincipal.Controls.Add(tbReman);
            tbCtPrincipal.Controls.Add(tbResPgto);
            tbCtPrincipal.Controls.Add(tbResEmpen);
            tbCtPrincipal.Controls.Add(tbConfig);
            tbCtPrincipal.Location = new System.Drawing.Point(5, 2);
            tbCtPrincipal.Name = "tbCtPrincipal";
            tbCtPrincipal.SelectedIndex = 0;
            tbCtPrincipal.Size = new System.Drawing.Size(1006, 581);
            tbCtPrincipal.TabIndex = 0;
            tbCtPrincipal.SelectedIndexChanged += tbCtPrincipal_SelectedIndexChanged;
            // 
            // tbInicial
            // 
            tbInicial.Controls.Add(btnBloqResum);
            tbInicial.Controls.Add(btnExcResum);
            tbInicial.Controls.Add(listPrevid);
            tbInicial.Controls.Add(listEvtos);
            tbInicial.Controls.Add(listTotUOVinc);
            tbInicial.Controls.Add(btnNovResum);
            tbInicial.Controls.Add(listFol);
            tbInicial.Location = new System.Drawing.Point(4, 28);
            tbInicial.Name = "tbInicial";
            tbInicial.Padding = new System.Windows.Forms.Padding(3);
            tbInicial.Size = new System.Drawing.Size(998, 549);
            tbInicial.TabIndex = 0;
            tbInicial.Text = "Resumo Original";
            tbInicial.UseVisualStyleBackColor = true;
            // 
            // btnBloqResum
            // 
            btnBloqResum.ForeColor = System.Drawing.Color.Red;
            btnBloqResum.Location = new System.Drawing.Point(7, 174);
            btnBloqResum.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnBloqResum.Name = "btnBloqResum";
            btnBloqResum.Size = new System.Drawing.Size(222, 27);
            btnBloqResum.TabIndex = 29;
            btnBloqResum.Text = "Bloquear o Resumo";
            btnBloqResum.UseVisualStyleBackColor = true;
            btnBloqResum.Click += btnBloqResum_Click;
            // 
            // btnExcResum
            // 
            btnExcResum.Enabled = false;
            btnExcResum.Location = new System.Drawing.Point(546, 174);
            btnExcResum.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnExcResum.Name = "btnExcResum";
            btnExcResum.Size = new System.Drawing.Size(222, 27);
            btnExcResum.TabIndex = 28;
            btnExcResum.Text = "Excluir o Resumo";
            btnExcResum.UseVisualStyleBackColor = true;
            btnExcResum.Click += btnExcResum_Click;
            // 
            // listPrevid
            // 
            listPrevid.AllowUserToAddRows = false;
            listPrevid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listPrevid.Location = new System.Drawing.Point(699, 391);
            listPrevid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listPrevid.MultiSelect = false;
            listPrevid.Name = "listPrevid";
            listPrevid.ReadOnly = true;
            listPrevid.RowHeadersWidth = 25;
            listPrevid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listPrevid.Size = new System.Drawing.Size(291, 148);
            listPrevid.TabIndex = 27;
            // 
            // listEvtos
            // 
            listEvtos.AllowUserToAddRows = false;
            listEvtos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listEvtos.Location = new System.Drawing.Point(7, 392);
            listEvtos.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listEvtos.MultiSelect = false;
            listEvtos.Name = "listEvtos";
            listEvtos.ReadOnly = true;
            listEvtos.RowHeadersWidth = 25;
            listEvtos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listEvtos.Size = new System.Drawing.Size(684, 148);
            listEvtos.TabIndex = 26;
            listEvtos.RowPrePaint += listEvtos_RowPrePaint;
            // 
            // listTotUOVinc
            // 
            listTotUOVinc.AllowUserToAddRows = false;
            listTotUOVinc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listTotUOVinc.Location = new System.Drawing.Point(7, 204);
            listTotUOVinc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listTotUOVinc.MultiSelect = false;
            listTotUOVinc.Name = "listTotUOVinc";
            listTotUOVinc.ReadOnly = true;
            listTotUOVinc.RowHeadersWidth = 25;
            listTotUOVinc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listTotUOVinc.Size = new System.Drawing.Size(983, 180);
            listTotUOVinc.TabIndex = 25;
            listTotUOVinc.CellEnter += listTotUOVinc_CellEnter;
            listTotUOVinc.CellFormatting += listTotUOVinc_CellFormatting;
            // 
            // btnNovResum
            // 
            btnNovResum.Location = new System.Drawing.Point(768, 174);
            btnNovResum.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnNovResum.Name = "btnNovResum";
            btnNovResum.Size = new System.Drawing.Size(222, 27);
            btnNovResum.TabIndex = 24;
            btnNovResum.Text = "Adicionar novo Resumo";
            btnNovResum.UseVisualStyleBackColor = true;
            btnNovResum.Click += btnNovResum_Click;
            // 
            // listFol
            // 
            listFol.AllowUserToAddRows = false;
            listFol.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listFol.Location = new System.Drawing.Point(7, 6);
            listFol.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listFol.MultiSelect = false;
            listFol.Name = "listFol";
            listFol.ReadOnly = true;
            listFol.RowHeadersWidth = 25;
            listFol.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listFol.Size = new System.Drawing.Size(983, 165);
            listFol.TabIndex = 9;
            listFol.CellEnter += listFol_CellEnter;
            listFol.RowPrePaint += listFol_RowPrePaint;
            // 
            // tbReman
            // 
            tbReman.Controls.Add(listReman);
            tbReman.Controls.Add(groupBox1);
            tbReman.Controls.Add(listPjtAtv_UO);
            tbReman.Controls.Add(listRPMLctoAtual);
            tbReman.Controls.Add(label1);
            tbReman.Controls.Add(btnDelReman);
            tbReman.Controls.Add(btnNovReman);
            tbReman.Location = new System.Drawing.Point(4, 28);
            tbReman.Name = "tbReman";
            tbReman.Padding = new System.Windows.Forms.Padding(3);
            tbReman.Size = new System.Drawing.Size(998, 549);
            tbReman.TabIndex = 1;
            tbReman.Text = "Remanejamento de Recursos";
            tbReman.UseVisualStyleBackColor = true;
            // 
            // listReman
            // 
            listReman.AllowUserToAddRows = false;
            listReman.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listReman.Location = new System.Drawing.Point(18, 331);
            listReman.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listReman.MultiSelect = false;
            listReman.Name = "listReman";
            listReman.ReadOnly = true;
            listReman.RowHeadersWidth = 25;
            listReman.Size = new System.Drawing.Size(973, 178);
            listReman.TabIndex = 29;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbRem_Tod);
            groupBox1.Controls.Add(rbRem_Temp);
            groupBox1.Location = new System.Drawing.Point(18, 508);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(431, 32);
            groupBox1.TabIndex = 35;
            groupBox1.TabStop = false;
            // 
            // rbRem_Tod
            // 
            rbRem_Tod.AutoSize = true;
            rbRem_Tod.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rbRem_Tod.Location = new System.Drawing.Point(321, 11);
            rbRem_Tod.Name = "rbRem_Tod";
            rbRem_Tod.Size = new System.Drawing.Size(101, 21);
            rbRem_Tod.TabIndex = 1;
            rbRem_Tod.TabStop = true;
            rbRem_Tod.Text = "Exibir todos";
            rbRem_Tod.UseVisualStyleBackColor = true;
            rbRem_Tod.Click += rbRem_Temp_Click;
            // 
            // rbRem_Temp
            // 
            rbRem_Temp.AutoSize = true;
            rbRem_Temp.Checked = true;
            rbRem_Temp.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rbRem_Temp.Location = new System.Drawing.Point(7, 11);
            rbRem_Temp.Name = "rbRem_Temp";
            rbRem_Temp.Size = new System.Drawing.Size(311, 21);
            rbRem_Temp.TabIndex = 0;
            rbRem_Temp.TabStop = true;
            rbRem_Temp.Text = "Exibir apenas os remanejamentos temporários\r\n";
            rbRem_Temp.UseVisualStyleBackColor = true;
            rbRem_Temp.Click += rbRem_Temp_Click;
            // 
            // listPjtAtv_UO
            // 
            listPjtAtv_UO.AllowUserToAddRows = false;
            listPjtAtv_UO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listPjtAtv_UO.Location = new System.Drawing.Point(23, 14);
            listPjtAtv_UO.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listPjtAtv_UO.MultiSelect = false;
            listPjtAtv_UO.Name = "listPjtAtv_UO";
            listPjtAtv_UO.ReadOnly = true;
            listPjtAtv_UO.RowHeadersWidth = 25;
            listPjtAtv_UO.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listPjtAtv_UO.Size = new System.Drawing.Size(968, 135);
            listPjtAtv_UO.TabIndex = 34;
            listPjtAtv_UO.CellEnter += listPjtAtv_UO_CellEnter;
            // 
            // listRPMLctoAtual
            // 
            listRPMLctoAtual.AllowUserToAddRows = false;
            listRPMLctoAtual.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listRPMLctoAtual.Location = new System.Drawing.Point(23, 158);
            listRPMLctoAtual.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listRPMLctoAtual.MultiSelect = false;
            listRPMLctoAtual.Name = "listRPMLctoAtual";
            listRPMLctoAtual.ReadOnly = true;
            listRPMLctoAtual.RowHeadersWidth = 25;
            listRPMLctoAtual.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listRPMLctoAtual.Size = new System.Drawing.Size(968, 135);
            listRPMLctoAtual.TabIndex = 33;
            listRPMLctoAtual.RowPrePaint += listRPMLctoAtual_RowPrePaint;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(19, 300);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(400, 21);
            label1.TabIndex = 32;
            label1.Text = "Listagem dos remanejamentos da folha selecionada:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDelReman
            // 
            btnDelReman.Location = new System.Drawing.Point(541, 516);
            btnDelReman.Name = "btnDelReman";
            btnDelReman.Size = new System.Drawing.Size(230, 27);
            btnDelReman.TabIndex = 31;
            btnDelReman.Text = "Deletar remanejamento";
            btnDelReman.UseVisualStyleBackColor = true;
            btnDelReman.Click += btnDelReman_Click;
            // 
            // btnNovReman
            // 
            btnNovReman.Location = new System.Drawing.Point(761, 516);
            btnNovReman.Name = "btnNovReman";
            btnNovReman.Size = new System.Drawing.Size(230, 27);
            btnNovReman.TabIndex = 30;
            btnNovReman.Text = "Novo remanejamento";
            btnNovReman.UseVisualStyleBackColor = true;
            btnNovReman.Click += btnNovReman_Click;
            // 
            // tbResPgto
            // 
            tbResPgto.Controls.Add(lblOrigLiq);
            tbResPgto.Controls.Add(lblOrigOutDesc);
            tbResPgto.Controls.Add(lblOrigFalt);
            tbResPgto.Controls.Add(lblOrigBrut);
            tbResPgto.Controls.Add(label12);
            tbResPgto.Controls.Add(label11);
            tbResPgto.Controls.Add(label10);
            tbResPgto.Controls.Add(label9);
            tbResPgto.Controls.Add(label8);
            tbResPgto.Controls.Add(button1);
            tbResPgto.Controls.Add(label2);
            tbResPgto.Controls.Add(listResPgtoUC);
            tbResPgto.Controls.Add(listVantPgto);
            tbResPgto.Controls.Add(listUnPgto);
            tbResPgto.Location = new System.Drawing.Point(4, 28);
            tbResPgto.Name = "tbResPgto";
            tbResPgto.Padding = new System.Windows.Forms.Padding(3);
            tbResPgto.Size = new System.Drawing.Size(998, 549);
            tbResPgto.TabIndex = 2;
            tbResPgto.Text = "Resumo p/ Pgto";
            tbResPgto.UseVisualStyleBackColor = true;
            // 
            // lblOrigLiq
            // 
            lblOrigLiq.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblOrigLiq.Location = new System.Drawing.Point(774, 491);
            lblOrigLiq.Name = "lblOrigLiq";
            lblOrigLiq.Size = new System.Drawing.Size(214, 21);
            lblOrigLiq.TabIndex = 47;
            lblOrigLiq.Text = "0,00";
            lblOrigLiq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOrigOutDesc
            // 
            lblOrigOutDesc.ForeColor = System.Drawing.Color.Red;
            lblOrigOutDesc.Location = new System.Drawing.Point(774, 447);
            lblOrigOutDesc.Name = "lblOrigOutDesc";
            lblOrigOutDesc.Size = new System.Drawing.Size(214, 21);
            lblOrigOutDesc.TabIndex = 46;
            lblOrigOutDesc.Text = "0,00";
            lblOrigOutDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOrigFalt
            // 
            lblOrigFalt.ForeColor = System.Drawing.Color.Red;
            lblOrigFalt.Location = new System.Drawing.Point(822, 403);
            lblOrigFalt.Name = "lblOrigFalt";
            lblOrigFalt.Size = new System.Drawing.Size(166, 21);
            lblOrigFalt.TabIndex = 45;
            lblOrigFalt.Text = "0,00";
            lblOrigFalt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOrigBrut
            // 
            lblOrigBrut.Location = new System.Drawing.Point(774, 359);
            lblOrigBrut.Name = "lblOrigBrut";
            lblOrigBrut.Size = new System.Drawing.Size(214, 21);
            lblOrigBrut.TabIndex = 44;
            lblOrigBrut.Text = "0,00";
            lblOrigBrut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label12.Location = new System.Drawing.Point(627, 491);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(123, 21);
            label12.TabIndex = 43;
            label12.Text = "Total líquido:";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.ForeColor = System.Drawing.Color.Red;
            label11.Location = new System.Drawing.Point(627, 447);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(152, 21);
            label11.TabIndex = 42;
            label11.Text = "Demais descontos:";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.ForeColor = System.Drawing.Color.Red;
            label10.Location = new System.Drawing.Point(627, 403);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(196, 21);
            label10.TabIndex = 41;
            label10.Text = "Faltas/Outras Deduções:";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(623, 315);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(236, 21);
            label9.TabIndex = 40;
            label9.Text = "Dados do resumo original:";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(627, 359);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(99, 21);
            label8.TabIndex = 39;
            label8.Text = "Total Bruto:";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(300, 518);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(316, 26);
            button1.TabIndex = 38;
            button1.Text = "Exportar p/ planilha do Excel ";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(20, 315);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(327, 21);
            label2.TabIndex = 37;
            label2.Text = "Totalização por Unidade de Controle:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listResPgtoUC
            // 
            listResPgtoUC.AllowUserToAddRows = false;
            listResPgtoUC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listResPgtoUC.Location = new System.Drawing.Point(15, 341);
            listResPgtoUC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listResPgtoUC.MultiSelect = false;
            listResPgtoUC.Name = "listResPgtoUC";
            listResPgtoUC.ReadOnly = true;
            listResPgtoUC.RowHeadersWidth = 25;
            listResPgtoUC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listResPgtoUC.Size = new System.Drawing.Size(601, 173);
            listResPgtoUC.TabIndex = 36;
            listResPgtoUC.RowPrePaint += listResUC_RowPrePaint;
            // 
            // listVantPgto
            // 
            listVantPgto.AllowUserToAddRows = false;
            listVantPgto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listVantPgto.Location = new System.Drawing.Point(624, 40);
            listVantPgto.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listVantPgto.MultiSelect = false;
            listVantPgto.Name = "listVantPgto";
            listVantPgto.ReadOnly = true;
            listVantPgto.RowHeadersWidth = 25;
            listVantPgto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listVantPgto.Size = new System.Drawing.Size(364, 271);
            listVantPgto.TabIndex = 35;
            // 
            // listUnPgto
            // 
            listUnPgto.AllowUserToAddRows = false;
            listUnPgto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listUnPgto.Location = new System.Drawing.Point(15, 40);
            listUnPgto.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listUnPgto.MultiSelect = false;
            listUnPgto.Name = "listUnPgto";
            listUnPgto.ReadOnly = true;
            listUnPgto.RowHeadersWidth = 25;
            listUnPgto.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listUnPgto.Size = new System.Drawing.Size(601, 271);
            listUnPgto.TabIndex = 34;
            listUnPgto.CellEnter += listUnPgto_CellEnter;
            listUnPgto.RowPrePaint += listUnPgto_RowPrePaint;
            // 
            // tbResEmpen
            // 
            tbResEmpen.Controls.Add(btnPlanTotExerc);
            tbResEmpen.Controls.Add(btnExpDescont);
            tbResEmpen.Controls.Add(btnRelEmpen);
            tbResEmpen.Controls.Add(btnImpFicha);
            tbResEmpen.Controls.Add(gbTpExibPgEmp);
            tbResEmpen.Controls.Add(listDescEmpen);
            tbResEmpen.Controls.Add(listVantEmpen);
            tbResEmpen.Controls.Add(listUnEmpen);
            tbResEmpen.Location = new System.Drawing.Point(4, 28);
            tbResEmpen.Name = "tbResEmpen";
            tbResEmpen.Padding = new System.Windows.Forms.Padding(3);
            tbResEmpen.Size = new System.Drawing.Size(998, 549);
            tbResEmpen.TabIndex = 3;
            tbResEmpen.Text = "Resumos Empenho";
            tbResEmpen.UseVisualStyleBackColor = true;
            // 
            // btnExpDescont
            // 
            btnExpDescont.Location = new System.Drawing.Point(503, 490);
            btnExpDescont.Name = "btnExpDescont";
            btnExpDescont.Size = new System.Drawing.Size(488, 26);
            btnExpDescont.TabIndex = 34;
            btnExpDescont.Text = "Arquivos Excel/PDF com os Lançamentos dos Descontos";
            btnExpDescont.UseVisualStyleBackColor = true;
            btnExpDescont.Click += btnExpDescont_Click;
            // 
            // btnRelEmpen
            // 
            btnRelEmpen.Location = new System.Drawing.Point(8, 490);
            btnRelEmpen.Name = "btnRelEmpen";
            btnRelEmpen.Size = new System.Drawing.Size(488, 26);
            btnRelEmpen.TabIndex = 33;
            btnRelEmpen.Text = "Planilha com os Empenhos ou em colunas p/ conferência";
            btnRelEmpen.UseVisualStyleBackColor = true;
            btnRelEmpen.Click += btnRelEmpen_Click;
            // 
            // btnImpFicha
            // 
            btnImpFicha.Location = new System.Drawing.Point(8, 516);
            btnImpFicha.Name = "btnImpFicha";
            btnImpFicha.Size = new System.Drawing.Size(488, 26);
            btnImpFicha.TabIndex = 32;
            btnImpFicha.Text = "Imprimir fichas para lançamento no Software Contábil";
            btnImpFicha.UseVisualStyleBackColor = true;
            btnImpFicha.Click += btnImpFicha_Click;
            // 
            // gbTpExibPgEmp
            // 
            gbTpExibPgEmp.Controls.Add(rbEmpenAgrUO);
            gbTpExibPgEmp.Controls.Add(rbEmpenUOSt);
            gbTpExibPgEmp.Location = new System.Drawing.Point(125, -3);
            gbTpExibPgEmp.Name = "gbTpExibPgEmp";
            gbTpExibPgEmp.Size = new System.Drawing.Size(705, 37);
            gbTpExibPgEmp.TabIndex = 31;
            gbTpExibPgEmp.TabStop = false;
            // 
            // rbEmpenAgrUO
            // 
            rbEmpenAgrUO.AutoSize = true;
            rbEmpenAgrUO.Location = new System.Drawing.Point(392, 10);
            rbEmpenAgrUO.Name = "rbEmpenAgrUO";
            rbEmpenAgrUO.Size = new System.Drawing.Size(302, 25);
            rbEmpenAgrUO.TabIndex = 1;
            rbEmpenAgrUO.Text = "Agrupado por Unidade Orçamentária";
            rbEmpenAgrUO.UseVisualStyleBackColor = true;
            rbEmpenAgrUO.Click += rbEmpenUOSt_Click;
            // 
            // rbEmpenUOSt
            // 
            rbEmpenUOSt.AutoSize = true;
            rbEmpenUOSt.Checked = true;
            rbEmpenUOSt.Location = new System.Drawing.Point(7, 11);
            rbEmpenUOSt.Name = "rbEmpenUOSt";
            rbEmpenUOSt.Size = new System.Drawing.Size(366, 25);
            rbEmpenUOSt.TabIndex = 0;
            rbEmpenUOSt.TabStop = true;
            rbEmpenUOSt.Text = "Exibir por Subdivisão - Unidade Orçamentária";
            rbEmpenUOSt.UseVisualStyleBackColor = true;
            rbEmpenUOSt.Click += rbEmpenUOSt_Click;
            // 
            // listDescEmpen
            // 
            listDescEmpen.AllowUserToAddRows = false;
            listDescEmpen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listDescEmpen.Location = new System.Drawing.Point(503, 242);
            listDescEmpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listDescEmpen.MultiSelect = false;
            listDescEmpen.Name = "listDescEmpen";
            listDescEmpen.ReadOnly = true;
            listDescEmpen.RowHeadersWidth = 25;
            listDescEmpen.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listDescEmpen.Size = new System.Drawing.Size(488, 242);
            listDescEmpen.TabIndex = 30;
            listDescEmpen.RowPrePaint += listDescEmpen_RowPrePaint;
            // 
            // listVantEmpen
            // 
            listVantEmpen.AllowUserToAddRows = false;
            listVantEmpen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listVantEmpen.Location = new System.Drawing.Point(8, 242);
            listVantEmpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listVantEmpen.MultiSelect = false;
            listVantEmpen.Name = "listVantEmpen";
            listVantEmpen.ReadOnly = true;
            listVantEmpen.RowHeadersWidth = 25;
            listVantEmpen.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listVantEmpen.Size = new System.Drawing.Size(488, 242);
            listVantEmpen.TabIndex = 29;
            // 
            // listUnEmpen
            // 
            listUnEmpen.AllowUserToAddRows = false;
            listUnEmpen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listUnEmpen.Location = new System.Drawing.Point(8, 38);
            listUnEmpen.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listUnEmpen.MultiSelect = false;
            listUnEmpen.Name = "listUnEmpen";
            listUnEmpen.ReadOnly = true;
            listUnEmpen.RowHeadersWidth = 25;
            listUnEmpen.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listUnEmpen.Size = new System.Drawing.Size(983, 180);
            listUnEmpen.TabIndex = 28;
            listUnEmpen.CellEnter += listUnEmpen_CellEnter;
            listUnEmpen.RowPrePaint += listUnEmpen_RowPrePaint;
            // 
            // tbConfig
            // 
            tbConfig.Controls.Add(tbCtConfig);
            tbConfig.Location = new System.Drawing.Point(4, 28);
            tbConfig.Name = "tbConfig";
            tbConfig.Padding = new System.Windows.Forms.Padding(3);
            tbConfig.Size = new System.Drawing.Size(998, 549);
            tbConfig.TabIndex = 4;
            tbConfig.Text = "Configurações";
            tbConfig.UseVisualStyleBackColor = true;
            // 
            // tbCtConfig
            // 
            tbCtConfig.Controls.Add(tbConfCtaEvt);
            tbCtConfig.Controls.Add(tbConfUC_UO);
            tbCtConfig.Controls.Add(tbConfOutConf);
            tbCtConfig.Location = new System.Drawing.Point(17, 19);
            tbCtConfig.Name = "tbCtConfig";
            tbCtConfig.SelectedIndex = 0;
            tbCtConfig.Size = new System.Drawing.Size(964, 513);
            tbCtConfig.TabIndex = 0;
            tbCtConfig.SelectedIndexChanged += tbCtConfig_SelectedIndexChanged;
            // 
            // tbConfCtaEvt
            // 
            tbConfCtaEvt.Controls.Add(btnAddCta);
            tbConfCtaEvt.Controls.Add(btnAjustCodCt);
            tbConfCtaEvt.Controls.Add(btnRemEvt);
            tbConfCtaEvt.Controls.Add(btnAddEvt);
            tbConfCtaEvt.Controls.Add(listEvtCfgCta);
            tbConfCtaEvt.Controls.Add(label5);
            tbConfCtaEvt.Controls.Add(listEvtCfg);
            tbConfCtaEvt.Controls.Add(label4);
            tbConfCtaEvt.Controls.Add(label3);
            tbConfCtaEvt.Controls.Add(listCtaConfig);
            tbConfCtaEvt.Location = new System.Drawing.Point(4, 28);
            tbConfCtaEvt.Name = "tbConfCtaEvt";
            tbConfCtaEvt.Padding = new System.Windows.Forms.Padding(3);
            tbConfCtaEvt.Size = new System.Drawing.Size(956, 481);
            tbConfCtaEvt.TabIndex = 0;
            tbConfCtaEvt.Text = "Contas e Eventos";
            tbConfCtaEvt.UseVisualStyleBackColor = true;
            // 
            // btnAddCta
            // 
            btnAddCta.Location = new System.Drawing.Point(18, 384);
            btnAddCta.Name = "btnAddCta";
            btnAddCta.Size = new System.Drawing.Size(259, 34);
            btnAddCta.TabIndex = 41;
            btnAddCta.Text = "Manutenção das Contas";
            btnAddCta.UseVisualStyleBackColor = true;
            btnAddCta.Click += btnAddCta_Click;
            // 
            // btnAjustCodCt
            // 
            btnAjustCodCt.Location = new System.Drawing.Point(18, 419);
            btnAjustCodCt.Name = "btnAjustCodCt";
            btnAjustCodCt.Size = new System.Drawing.Size(259, 55);
            btnAjustCodCt.TabIndex = 40;
            btnAjustCodCt.Text = "Ajustar o Cod.Contábil da Subdivisão/Conta";
            btnAjustCodCt.UseVisualStyleBackColor = true;
            btnAjustCodCt.Click += btnAjustCodCt_Click;
            // 
            // btnRemEvt
            // 
            btnRemEvt.Location = new System.Drawing.Point(560, 270);
            btnRemEvt.Name = "btnRemEvt";
            btnRemEvt.Size = new System.Drawing.Size(124, 73);
            btnRemEvt.TabIndex = 39;
            btnRemEvt.Text = "Tornar sem configuração\r\n<";
            btnRemEvt.UseVisualStyleBackColor = true;
            btnRemEvt.Click += btnRemEvt_Click;
            // 
            // btnAddEvt
            // 
            btnAddEvt.Location = new System.Drawing.Point(560, 155);
            btnAddEvt.Name = "btnAddEvt";
            btnAddEvt.Size = new System.Drawing.Size(124, 73);
            btnAddEvt.TabIndex = 38;
            btnAddEvt.Text = "Associar à conta\r\n>";
            btnAddEvt.UseVisualStyleBackColor = true;
            btnAddEvt.Click += btnAddEvt_Click;
            // 
            // listEvtCfgCta
            // 
            listEvtCfgCta.AllowUserToAddRows = false;
            listEvtCfgCta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listEvtCfgCta.Location = new System.Drawing.Point(685, 29);
            listEvtCfgCta.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listEvtCfgCta.Name = "listEvtCfgCta";
            listEvtCfgCta.ReadOnly = true;
            listEvtCfgCta.RowHeadersVisible = false;
            listEvtCfgCta.RowHeadersWidth = 25;
            listEvtCfgCta.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listEvtCfgCta.Size = new System.Drawing.Size(259, 445);
            listEvtCfgCta.TabIndex = 37;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(681, 5);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(238, 21);
            label5.TabIndex = 36;
            label5.Text = "Eventos da Conta selecionada:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listEvtCfg
            // 
            listEvtCfg.AllowUserToAddRows = false;
            listEvtCfg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listEvtCfg.Location = new System.Drawing.Point(299, 29);
            listEvtCfg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listEvtCfg.Name = "listEvtCfg";
            listEvtCfg.ReadOnly = true;
            listEvtCfg.RowHeadersVisible = false;
            listEvtCfg.RowHeadersWidth = 25;
            listEvtCfg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listEvtCfg.Size = new System.Drawing.Size(259, 445);
            listEvtCfg.TabIndex = 35;
            listEvtCfg.RowPrePaint += listEvtCfg_RowPrePaint;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(295, 5);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(210, 21);
            label4.TabIndex = 34;
            label4.Text = "Eventos sem configuração:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(19, 5);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(254, 21);
            label3.TabIndex = 33;
            label3.Text = "Listagem das contas disponíveis:";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listCtaConfig
            // 
            listCtaConfig.AllowUserToAddRows = false;
            listCtaConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listCtaConfig.Location = new System.Drawing.Point(18, 30);
            listCtaConfig.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listCtaConfig.MultiSelect = false;
            listCtaConfig.Name = "listCtaConfig";
            listCtaConfig.ReadOnly = true;
            listCtaConfig.RowHeadersWidth = 25;
            listCtaConfig.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listCtaConfig.Size = new System.Drawing.Size(259, 352);
            listCtaConfig.TabIndex = 30;
            listCtaConfig.CellEnter += listCtaConfig_CellEnter;
            listCtaConfig.RowPrePaint += listCtaConfig_RowPrePaint;
            // 
            // tbConfUC_UO
            // 
            tbConfUC_UO.Controls.Add(btnProjAtiv);
            tbConfUC_UO.Controls.Add(btnUC_UO);
            tbConfUC_UO.Controls.Add(btnNovUC);
            tbConfUC_UO.Controls.Add(listUOConf);
            tbConfUC_UO.Controls.Add(label6);
            tbConfUC_UO.Controls.Add(label7);
            tbConfUC_UO.Controls.Add(listUCConf);
            tbConfUC_UO.Location = new System.Drawing.Point(4, 28);
            tbConfUC_UO.Name = "tbConfUC_UO";
            tbConfUC_UO.Padding = new System.Windows.Forms.Padding(3);
            tbConfUC_UO.Size = new System.Drawing.Size(956, 481);
            tbConfUC_UO.TabIndex = 1;
            tbConfUC_UO.Text = "Un. de Controle, Projeto/Atividade e Un. Orçamentárias";
            tbConfUC_UO.UseVisualStyleBackColor = true;
            // 
            // btnProjAtiv
            // 
            btnProjAtiv.Location = new System.Drawing.Point(420, 422);
            btnProjAtiv.Name = "btnProjAtiv";
            btnProjAtiv.Size = new System.Drawing.Size(259, 55);
            btnProjAtiv.TabIndex = 50;
            btnProjAtiv.Text = "Alterar/Incluir Proj/Atividade da\r\nUnidade Orçamentária";
            btnProjAtiv.UseVisualStyleBackColor = true;
            btnProjAtiv.Click += btnProjAtiv_Click;
            // 
            // btnUC_UO
            // 
            btnUC_UO.Location = new System.Drawing.Point(679, 423);
            btnUC_UO.Name = "btnUC_UO";
            btnUC_UO.Size = new System.Drawing.Size(259, 55);
            btnUC_UO.TabIndex = 49;
            btnUC_UO.Text = "Alterar a Unidade de Controle da UO Selecionada";
            btnUC_UO.UseVisualStyleBackColor = true;
            btnUC_UO.Click += btnUC_UO_Click;
            // 
            // btnNovUC
            // 
            btnNovUC.Location = new System.Drawing.Point(15, 420);
            btnNovUC.Name = "btnNovUC";
            btnNovUC.Size = new System.Drawing.Size(259, 55);
            btnNovUC.TabIndex = 48;
            btnNovUC.Text = "Manutenção das Unidades de Controles";
            btnNovUC.UseVisualStyleBackColor = true;
            btnNovUC.Click += btnNovUC_Click;
            // 
            // listUOConf
            // 
            listUOConf.AllowUserToAddRows = false;
            listUOConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listUOConf.Location = new System.Drawing.Point(296, 30);
            listUOConf.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listUOConf.MultiSelect = false;
            listUOConf.Name = "listUOConf";
            listUOConf.ReadOnly = true;
            listUOConf.RowHeadersVisible = false;
            listUOConf.RowHeadersWidth = 25;
            listUOConf.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listUOConf.Size = new System.Drawing.Size(642, 391);
            listUOConf.TabIndex = 43;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.Color.Black;
            label6.Location = new System.Drawing.Point(292, 6);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(274, 21);
            label6.TabIndex = 42;
            label6.Text = "Proj/Ativ -Unidades Orçamentárias:";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(16, 6);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(182, 21);
            label7.TabIndex = 41;
            label7.Text = "Unidades de Controles:";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listUCConf
            // 
            listUCConf.AllowUserToAddRows = false;
            listUCConf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listUCConf.Location = new System.Drawing.Point(15, 31);
            listUCConf.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listUCConf.MultiSelect = false;
            listUCConf.Name = "listUCConf";
            listUCConf.ReadOnly = true;
            listUCConf.RowHeadersWidth = 25;
            listUCConf.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            listUCConf.Size = new System.Drawing.Size(259, 390);
            listUCConf.TabIndex = 40;
            // 
            // tbConfOutConf
            // 
            tbConfOutConf.Controls.Add(btnAttFopag);
            tbConfOutConf.Controls.Add(btnDelLogRel);
            tbConfOutConf.Controls.Add(btnSavLogRel);
            tbConfOutConf.Controls.Add(label21);
            tbConfOutConf.Controls.Add(logoRel);
            tbConfOutConf.Controls.Add(btnManMalaDir);
            tbConfOutConf.Location = new System.Drawing.Point(4, 28);
            tbConfOutConf.Name = "tbConfOutConf";
            tbConfOutConf.Padding = new System.Windows.Forms.Padding(3);
            tbConfOutConf.Size = new System.Drawing.Size(956, 481);
            tbConfOutConf.TabIndex = 2;
            tbConfOutConf.Text = "Outras configurações";
            tbConfOutConf.UseVisualStyleBackColor = true;
            // 
            // btnAttFopag
            // 
            btnAttFopag.Location = new System.Drawing.Point(124, 385);
            btnAttFopag.Name = "btnAttFopag";
            btnAttFopag.Size = new System.Drawing.Size(704, 30);
            btnAttFopag.TabIndex = 69;
            btnAttFopag.Text = "Buscar versão nova do sistema no servidor web";
            btnAttFopag.UseVisualStyleBackColor = true;
            btnAttFopag.Click += btnAttFopag_Click;
            // 
            // btnDelLogRel
            // 
            btnDelLogRel.Image = (Image)resources.GetObject("btnDelLogRel.Image");
            btnDelLogRel.Location = new System.Drawing.Point(797, 20);
            btnDelLogRel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnDelLogRel.Name = "btnDelLogRel";
            btnDelLogRel.Size = new System.Drawing.Size(29, 27);
            btnDelLogRel.TabIndex = 68;
            btnDelLogRel.UseVisualStyleBackColor = true;
            btnDelLogRel.Click += btnDelLogRel_Click;
            // 
            // btnSavLogRel
            // 
            btnSavLogRel.Image = (Image)resources.GetObject("btnSavLogRel.Image");
            btnSavLogRel.Location = new System.Drawing.Point(765, 20);
            btnSavLogRel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnSavLogRel.Name = "btnSavLogRel";
            btnSavLogRel.Size = new System.Drawing.Size(29, 27);
            btnSavLogRel.TabIndex = 67;
            btnSavLogRel.UseVisualStyleBackColor = true;
            btnSavLogRel.Click += btnSavLogRel_Click;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(414, 28);
            label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(296, 21);
            label21.TabIndex = 66;
            label21.Text = "Logomarca p/os relatórios do sistema:";
            label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // logoRel
            // 
            logoRel.BackColor = System.Drawing.Color.White;
            logoRel.Image = (Image)resources.GetObject("logoRel.Image");
            logoRel.Location = new System.Drawing.Point(713, 14);
            logoRel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            logoRel.Name = "logoRel";
            logoRel.Size = new System.Drawing.Size(45, 41);
            logoRel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            logoRel.TabIndex = 65;
            logoRel.TabStop = false;
            // 
            // btnManMalaDir
            // 
            btnManMalaDir.Location = new System.Drawing.Point(124, 431);
            btnManMalaDir.Name = "btnManMalaDir";
            btnManMalaDir.Size = new System.Drawing.Size(704, 30);
            btnManMalaDir.TabIndex = 51;
            btnManMalaDir.Text = "Manutenção do arquivo de mala direta dos valores consignados na folha";
            btnManMalaDir.UseVisualStyleBackColor = true;
            btnManMalaDir.Click += btnManMalaDir_Click;
            // 
            // lblFolha
            // 
            lblFolha.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            lblFolha.ForeColor = System.Drawing.Color.Red;
            lblFolha.Location = new System.Drawing.Point(14, -1);
            lblFolha.Name = "lblFolha";
            lblFolha.Size = new System.Drawing.Size(633, 36);
            lblFolha.TabIndex = 0;
            lblFolha.Text = "Folha";
            lblFolha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPlanTotExerc
            // 
            btnPlanTotExerc.Location = new System.Drawing.Point(503, 516);
            btnPlanTotExerc.Name = "btnPlanTotExerc";
            btnPlanTotExerc.Size = new System.Drawing.Size(488, 26);
            btnPlanTotExerc.TabIndex = 35;
            btnPlanTotExerc.Text = "Planilha Excel com os lançamentos do exercício";
            btnPlanTotExerc.UseVisualStyleBackColor = true;
            btnPlanTotExerc.Click += btnPlanTotExerc_Click;
            // 
            // frmIntegContab
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1024, 642);
            Name = "frmIntegContab";
            Text = "Assistente de integração da Folha com a Contabilidade";
            FormClosing += frmIntegContab_FormClosing;
            Shown += frmIntegContab_Shown;
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            tbCtPrincipal.ResumeLayout(false);
            tbInicial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)listPrevid).EndInit();
            ((System.ComponentModel.ISupportInitialize)listEvtos).EndInit();
            ((System.ComponentModel.ISupportInitialize)listTotUOVinc).EndInit();
            ((System.ComponentModel.ISupportInitialize)listFol).EndInit();
            tbReman.ResumeLayout(false);
            tbReman.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listReman).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listPjtAtv_UO).EndInit();
            ((System.ComponentModel.ISupportInitialize)listRPMLctoAtual).EndInit();
            tbResPgto.ResumeLayout(false);
            tbResPgto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listResPgtoUC).EndInit();
            ((System.ComponentModel.ISupportInitialize)listVantPgto).EndInit();
            ((System.ComponentModel.ISupportInitialize)listUnPgto).EndInit();
            tbResEmpen.ResumeLayout(false);
            gbTpExibPgEmp.ResumeLayout(false);
            gbTpExibPgEmp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listDescEmpen).EndInit();
            ((System.ComponentModel.ISupportInitialize)listVantEmpen).EndInit();
            ((System.ComponentModel.ISupportInitialize)listUnEmpen).EndInit();
            tbConfig.ResumeLayout(false);
            tbCtConfig.ResumeLayout(false);
            tbConfCtaEvt.ResumeLayout(false);
            tbConfCtaEvt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listEvtCfgCta).EndInit();
            ((System.ComponentModel.ISupportInitialize)listEvtCfg).EndInit();
            ((System.ComponentModel.ISupportInitialize)listCtaConfig).EndInit();
            tbConfUC_UO.ResumeLayout(false);
            tbConfUC_UO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listUOConf).EndInit();
            ((System.ComponentModel.ISupportInitialize)listUCConf).EndInit();
            tbConfOutConf.ResumeLayout(false);
            tbConfOutConf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)logoRel).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAddCta;
        private System.Windows.Forms.Button btnAddEvt;
        private System.Windows.Forms.Button btnAjustCodCt;
        private System.Windows.Forms.Button btnAttFopag;
        private System.Windows.Forms.Button btnBloqResum;
        private System.Windows.Forms.Button btnDelLogRel;
        private System.Windows.Forms.Button btnDelReman;
        private System.Windows.Forms.Button btnExcResum;
        private System.Windows.Forms.Button btnExpDescont;
        private System.Windows.Forms.Button btnImpFicha;
        private System.Windows.Forms.Button btnManMalaDir;
        private System.Windows.Forms.Button btnNovReman;
        private System.Windows.Forms.Button btnNovResum;
        private System.Windows.Forms.Button btnNovUC;
        private System.Windows.Forms.Button btnPlanTotExerc;
        private System.Windows.Forms.Button btnProjAtiv;
        private System.Windows.Forms.Button btnRelEmpen;
        private System.Windows.Forms.Button btnRemEvt;
        private System.Windows.Forms.Button btnSavLogRel;
        private System.Windows.Forms.Button btnUC_UO;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox gbTpExibPgEmp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblFolha;
        private System.Windows.Forms.Label lblOrigBrut;
        private System.Windows.Forms.Label lblOrigFalt;
        private System.Windows.Forms.Label lblOrigLiq;
        private System.Windows.Forms.Label lblOrigOutDesc;
        private System.Windows.Forms.DataGridView listCtaConfig;
        private System.Windows.Forms.DataGridView listDescEmpen;
        private System.Windows.Forms.DataGridView listEvtCfg;
        private System.Windows.Forms.DataGridView listEvtCfgCta;
        private System.Windows.Forms.DataGridView listEvtos;
        private System.Windows.Forms.DataGridView listFol;
        private System.Windows.Forms.DataGridView listPjtAtv_UO;
        private System.Windows.Forms.DataGridView listPrevid;
        private System.Windows.Forms.DataGridView listRPMLctoAtual;
        private System.Windows.Forms.DataGridView listReman;
        private System.Windows.Forms.DataGridView listResPgtoUC;
        private System.Windows.Forms.DataGridView listTotUOVinc;
        private System.Windows.Forms.DataGridView listUCConf;
        private System.Windows.Forms.DataGridView listUOConf;
        private System.Windows.Forms.DataGridView listUnEmpen;
        private System.Windows.Forms.DataGridView listUnPgto;
        private System.Windows.Forms.DataGridView listVantEmpen;
        private System.Windows.Forms.DataGridView listVantPgto;
        private System.Windows.Forms.PictureBox logoRel;
        private System.Windows.Forms.RadioButton rbEmpenAgrUO;
        private System.Windows.Forms.RadioButton rbEmpenUOSt;
        private System.Windows.Forms.RadioButton rbRem_Temp;
        private System.Windows.Forms.RadioButton rbRem_Tod;
        private System.Windows.Forms.TabPage tbConfCtaEvt;
        private System.Windows.Forms.TabPage tbConfOutConf;
        private System.Windows.Forms.TabPage tbConfUC_UO;
        private System.Windows.Forms.TabPage tbConfig;
        private System.Windows.Forms.TabControl tbCtConfig;
        private System.Windows.Forms.TabControl tbCtPrincipal;
        private System.Windows.Forms.TabPage tbInicial;
        private System.Windows.Forms.TabPage tbReman;
        private System.Windows.Forms.TabPage tbResEmpen;
        private System.Windows.Forms.TabPage tbResPgto;
    }
}
