namespace Folha.forms
{
    partial class frmFiltCons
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

        private void InitializeComponent()
        {
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.lblMatric = new System.Windows.Forms.Label();
            this.edtMatric = new System.Windows.Forms.TextBox();
            this.lblNome = new System.Windows.Forms.Label();
            this.edtNome = new System.Windows.Forms.TextBox();
            this.lblCPF = new System.Windows.Forms.Label();
            this.edtCPF = new System.Windows.Forms.MaskedTextBox();
            this.lblSecret = new System.Windows.Forms.Label();
            this.cbSecret = new System.Windows.Forms.ComboBox();
            this.lblSecao = new System.Windows.Forms.Label();
            this.cbSecao = new System.Windows.Forms.ComboBox();
            this.lblSetor = new System.Windows.Forms.Label();
            this.cbSetor = new System.Windows.Forms.ComboBox();
            this.lblCargo = new System.Windows.Forms.Label();
            this.cbCargo = new System.Windows.Forms.ComboBox();
            this.lblAdm = new System.Windows.Forms.Label();
            this.edtAdmIni = new System.Windows.Forms.MaskedTextBox();
            this.lblAdmA = new System.Windows.Forms.Label();
            this.edtAdmFim = new System.Windows.Forms.MaskedTextBox();
            this.pnlConsulta = new System.Windows.Forms.Panel();
            this.lblDirPadrao = new System.Windows.Forms.Label();
            this.edtDirPadrao = new System.Windows.Forms.TextBox();
            this.btnDirPadrao = new System.Windows.Forms.Button();
            this.lblScripts = new System.Windows.Forms.Label();
            this.cbScripts = new System.Windows.Forms.ComboBox();
            this.edtSQL = new System.Windows.Forms.TextBox();
            this.btnExecutar = new System.Windows.Forms.Button();
            this.listDetalhes = new System.Windows.Forms.DataGridView();
            this.gbArquivo = new System.Windows.Forms.GroupBox();
            this.rbArq_Txt = new System.Windows.Forms.RadioButton();
            this.rbArq_Csv = new System.Windows.Forms.RadioButton();
            this.rbArq_Xls = new System.Windows.Forms.RadioButton();
            this.btnExportar = new System.Windows.Forms.Button();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.pnlConsulta.SuspendLayout();
            this.gbArquivo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Location = new System.Drawing.Point(560, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(650, 5);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Location = new System.Drawing.Point(4, 522);
            this.panel2.Size = new System.Drawing.Size(742, 38);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.gbFiltro);
            this.panel1.Controls.Add(this.pnlConsulta);
            this.panel1.Controls.Add(this.listDetalhes);
            this.panel1.Controls.Add(this.gbArquivo);
            this.panel1.Controls.Add(this.lblQtde);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(742, 512);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.lblMatric);
            this.gbFiltro.Controls.Add(this.edtMatric);
            this.gbFiltro.Controls.Add(this.lblNome);
            this.gbFiltro.Controls.Add(this.edtNome);
            this.gbFiltro.Controls.Add(this.lblCPF);
            this.gbFiltro.Controls.Add(this.edtCPF);
            this.gbFiltro.Controls.Add(this.lblSecret);
            this.gbFiltro.Controls.Add(this.cbSecret);
            this.gbFiltro.Controls.Add(this.lblSecao);
            this.gbFiltro.Controls.Add(this.cbSecao);
            this.gbFiltro.Controls.Add(this.lblSetor);
            this.gbFiltro.Controls.Add(this.cbSetor);
            this.gbFiltro.Controls.Add(this.lblCargo);
            this.gbFiltro.Controls.Add(this.cbCargo);
            this.gbFiltro.Controls.Add(this.lblAdm);
            this.gbFiltro.Controls.Add(this.edtAdmIni);
            this.gbFiltro.Controls.Add(this.lblAdmA);
            this.gbFiltro.Controls.Add(this.edtAdmFim);
            this.gbFiltro.Location = new System.Drawing.Point(6, 2);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(728, 200);
            this.gbFiltro.TabIndex = 0;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // lblMatric
            // 
            this.lblMatric.AutoSize = true;
            this.lblMatric.Location = new System.Drawing.Point(10, 24);
            this.lblMatric.Name = "lblMatric";
            this.lblMatric.Text = "Matrícula:";
            // 
            // edtMatric
            // 
            this.edtMatric.Location = new System.Drawing.Point(100, 20);
            this.edtMatric.Name = "edtMatric";
            this.edtMatric.Size = new System.Drawing.Size(110, 23);
            this.edtMatric.TabIndex = 0;
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(222, 24);
            this.lblNome.Name = "lblNome";
            this.lblNome.Text = "Nome:";
            // 
            // edtNome
            // 
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.Location = new System.Drawing.Point(274, 20);
            this.edtNome.Name = "edtNome";
            this.edtNome.Size = new System.Drawing.Size(440, 23);
            this.edtNome.TabIndex = 1;
            // 
            // lblCPF
            // 
            this.lblCPF.AutoSize = true;
            this.lblCPF.Location = new System.Drawing.Point(10, 54);
            this.lblCPF.Name = "lblCPF";
            this.lblCPF.Text = "CPF:";
            // 
            // edtCPF
            // 
            this.edtCPF.Location = new System.Drawing.Point(100, 50);
            this.edtCPF.Mask = "000,000,000-00";
            this.edtCPF.Name = "edtCPF";
            this.edtCPF.Size = new System.Drawing.Size(110, 23);
            this.edtCPF.TabIndex = 2;
            // 
            // lblSecret
            // 
            this.lblSecret.AutoSize = true;
            this.lblSecret.Location = new System.Drawing.Point(10, 84);
            this.lblSecret.Name = "lblSecret";
            this.lblSecret.Text = "Secretaria:";
            // 
            // cbSecret
            // 
            this.cbSecret.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecret.Location = new System.Drawing.Point(100, 80);
            this.cbSecret.Name = "cbSecret";
            this.cbSecret.Size = new System.Drawing.Size(614, 24);
            this.cbSecret.TabIndex = 3;
            // 
            // lblSecao
            // 
            this.lblSecao.AutoSize = true;
            this.lblSecao.Location = new System.Drawing.Point(10, 112);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.Text = "Seção:";
            // 
            // cbSecao
            // 
            this.cbSecao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecao.Location = new System.Drawing.Point(100, 108);
            this.cbSecao.Name = "cbSecao";
            this.cbSecao.Size = new System.Drawing.Size(614, 24);
            this.cbSecao.TabIndex = 4;
            // 
            // lblSetor
            // 
            this.lblSetor.AutoSize = true;
            this.lblSetor.Location = new System.Drawing.Point(10, 140);
            this.lblSetor.Name = "lblSetor";
            this.lblSetor.Text = "Setor:";
            // 
            // cbSetor
            // 
            this.cbSetor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSetor.Location = new System.Drawing.Point(100, 136);
            this.cbSetor.Name = "cbSetor";
            this.cbSetor.Size = new System.Drawing.Size(260, 24);
            this.cbSetor.TabIndex = 5;
            // 
            // lblCargo
            // 
            this.lblCargo.AutoSize = true;
            this.lblCargo.Location = new System.Drawing.Point(370, 140);
            this.lblCargo.Name = "lblCargo";
            this.lblCargo.Text = "Função:";
            // 
            // cbCargo
            // 
            this.cbCargo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCargo.Location = new System.Drawing.Point(434, 136);
            this.cbCargo.Name = "cbCargo";
            this.cbCargo.Size = new System.Drawing.Size(280, 24);
            this.cbCargo.TabIndex = 6;
            // 
            // lblAdm
            // 
            this.lblAdm.AutoSize = true;
            this.lblAdm.Location = new System.Drawing.Point(10, 170);
            this.lblAdm.Name = "lblAdm";
            this.lblAdm.Text = "Admissão:";
            // 
            // edtAdmIni
            // 
            this.edtAdmIni.Location = new System.Drawing.Point(100, 166);
            this.edtAdmIni.Mask = "00/00/0000";
            this.edtAdmIni.Name = "edtAdmIni";
            this.edtAdmIni.Size = new System.Drawing.Size(96, 23);
            this.edtAdmIni.TabIndex = 7;
            // 
            // lblAdmA
            // 
            this.lblAdmA.AutoSize = true;
            this.lblAdmA.Location = new System.Drawing.Point(202, 170);
            this.lblAdmA.Name = "lblAdmA";
            this.lblAdmA.Text = "a";
            // 
            // edtAdmFim
            // 
            this.edtAdmFim.Location = new System.Drawing.Point(218, 166);
            this.edtAdmFim.Mask = "00/00/0000";
            this.edtAdmFim.Name = "edtAdmFim";
            this.edtAdmFim.Size = new System.Drawing.Size(96, 23);
            this.edtAdmFim.TabIndex = 8;
            // 
            // pnlConsulta
            // 
            this.pnlConsulta.Controls.Add(this.lblDirPadrao);
            this.pnlConsulta.Controls.Add(this.edtDirPadrao);
            this.pnlConsulta.Controls.Add(this.btnDirPadrao);
            this.pnlConsulta.Controls.Add(this.lblScripts);
            this.pnlConsulta.Controls.Add(this.cbScripts);
            this.pnlConsulta.Controls.Add(this.edtSQL);
            this.pnlConsulta.Location = new System.Drawing.Point(6, 2);
            this.pnlConsulta.Name = "pnlConsulta";
            this.pnlConsulta.Size = new System.Drawing.Size(728, 200);
            this.pnlConsulta.TabIndex = 1;
            // 
            // lblDirPadrao
            // 
            this.lblDirPadrao.AutoSize = true;
            this.lblDirPadrao.Location = new System.Drawing.Point(2, 6);
            this.lblDirPadrao.Name = "lblDirPadrao";
            this.lblDirPadrao.Text = "Arquivo:";
            // 
            // edtDirPadrao
            // 
            this.edtDirPadrao.Location = new System.Drawing.Point(70, 2);
            this.edtDirPadrao.Name = "edtDirPadrao";
            this.edtDirPadrao.Size = new System.Drawing.Size(620, 23);
            this.edtDirPadrao.TabIndex = 0;
            // 
            // btnDirPadrao
            // 
            this.btnDirPadrao.Location = new System.Drawing.Point(694, 1);
            this.btnDirPadrao.Name = "btnDirPadrao";
            this.btnDirPadrao.Size = new System.Drawing.Size(32, 25);
            this.btnDirPadrao.TabIndex = 1;
            this.btnDirPadrao.TabStop = false;
            this.btnDirPadrao.Text = "...";
            this.btnDirPadrao.UseVisualStyleBackColor = true;
            this.btnDirPadrao.Click += new System.EventHandler(this.btnDirPadrao_Click);
            // 
            // lblScripts
            // 
            this.lblScripts.AutoSize = true;
            this.lblScripts.Location = new System.Drawing.Point(2, 34);
            this.lblScripts.Name = "lblScripts";
            this.lblScripts.Text = "Script:";
            // 
            // cbScripts
            // 
            this.cbScripts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScripts.Location = new System.Drawing.Point(70, 30);
            this.cbScripts.Name = "cbScripts";
            this.cbScripts.Size = new System.Drawing.Size(656, 24);
            this.cbScripts.TabIndex = 2;
            this.cbScripts.SelectedIndexChanged += new System.EventHandler(this.cbScripts_SelectedIndexChanged);
            // 
            // edtSQL
            // 
            this.edtSQL.AcceptsReturn = true;
            this.edtSQL.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.edtSQL.Location = new System.Drawing.Point(2, 58);
            this.edtSQL.Multiline = true;
            this.edtSQL.Name = "edtSQL";
            this.edtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.edtSQL.Size = new System.Drawing.Size(724, 140);
            this.edtSQL.TabIndex = 3;
            this.edtSQL.WordWrap = false;
            this.edtSQL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtSQL_KeyDown);
            // 
            // listDetalhes
            // 
            this.listDetalhes.AllowUserToAddRows = false;
            this.listDetalhes.AllowUserToDeleteRows = false;
            this.listDetalhes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listDetalhes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDetalhes.Location = new System.Drawing.Point(6, 206);
            this.listDetalhes.Name = "listDetalhes";
            this.listDetalhes.ReadOnly = true;
            this.listDetalhes.RowHeadersWidth = 25;
            this.listDetalhes.Size = new System.Drawing.Size(728, 246);
            this.listDetalhes.TabIndex = 2;
            // 
            // gbArquivo
            // 
            this.gbArquivo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbArquivo.Controls.Add(this.rbArq_Txt);
            this.gbArquivo.Controls.Add(this.rbArq_Csv);
            this.gbArquivo.Controls.Add(this.rbArq_Xls);
            this.gbArquivo.Controls.Add(this.btnExecutar);
            this.gbArquivo.Controls.Add(this.btnExportar);
            this.gbArquivo.Location = new System.Drawing.Point(6, 456);
            this.gbArquivo.Name = "gbArquivo";
            this.gbArquivo.Size = new System.Drawing.Size(728, 50);
            this.gbArquivo.TabIndex = 3;
            this.gbArquivo.TabStop = false;
            this.gbArquivo.Text = "Arquivo";
            // 
            // rbArq_Txt
            // 
            this.rbArq_Txt.AutoSize = true;
            this.rbArq_Txt.Location = new System.Drawing.Point(10, 20);
            this.rbArq_Txt.Size = new System.Drawing.Size(56, 21);
            this.rbArq_Txt.Name = "rbArq_Txt";
            this.rbArq_Txt.TabIndex = 0;
            this.rbArq_Txt.Text = "TXT";
            // 
            // rbArq_Csv
            // 
            this.rbArq_Csv.AutoSize = true;
            this.rbArq_Csv.Location = new System.Drawing.Point(70, 20);
            this.rbArq_Csv.Size = new System.Drawing.Size(56, 21);
            this.rbArq_Csv.Name = "rbArq_Csv";
            this.rbArq_Csv.TabIndex = 1;
            this.rbArq_Csv.Text = "CSV";
            // 
            // rbArq_Xls
            // 
            this.rbArq_Xls.AutoSize = true;
            this.rbArq_Xls.Checked = true;
            this.rbArq_Xls.Location = new System.Drawing.Point(130, 20);
            this.rbArq_Xls.Size = new System.Drawing.Size(64, 21);
            this.rbArq_Xls.Name = "rbArq_Xls";
            this.rbArq_Xls.TabIndex = 2;
            this.rbArq_Xls.TabStop = true;
            this.rbArq_Xls.Text = "Excel";
            // 
            // btnExecutar
            // 
            this.btnExecutar.Location = new System.Drawing.Point(456, 16);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(130, 27);
            this.btnExecutar.TabIndex = 3;
            this.btnExecutar.Text = "&Pesquisar";
            this.btnExecutar.UseVisualStyleBackColor = true;
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            // 
            // btnExportar
            // 
            this.btnExportar.Location = new System.Drawing.Point(590, 16);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(130, 27);
            this.btnExportar.TabIndex = 4;
            this.btnExportar.Text = "&Gerar arquivo";
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // lblQtde
            // 
            this.lblQtde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(200, 478);
            this.lblQtde.Name = "lblQtde";
            this.lblQtde.Text = "";
            // 
            // frmFiltCons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 564);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmFiltCons";
            this.Text = "Filtro";
            this.Shown += new System.EventHandler(this.frmFiltCons_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.pnlConsulta.ResumeLayout(false);
            this.pnlConsulta.PerformLayout();
            this.gbArquivo.ResumeLayout(false);
            this.gbArquivo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Label lblMatric;
        private System.Windows.Forms.TextBox edtMatric;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.TextBox edtNome;
        private System.Windows.Forms.Label lblCPF;
        private System.Windows.Forms.MaskedTextBox edtCPF;
        private System.Windows.Forms.Label lblSecret;
        private System.Windows.Forms.ComboBox cbSecret;
        private System.Windows.Forms.Label lblSecao;
        private System.Windows.Forms.ComboBox cbSecao;
        private System.Windows.Forms.Label lblSetor;
        private System.Windows.Forms.ComboBox cbSetor;
        private System.Windows.Forms.Label lblCargo;
        private System.Windows.Forms.ComboBox cbCargo;
        private System.Windows.Forms.Label lblAdm;
        private System.Windows.Forms.MaskedTextBox edtAdmIni;
        private System.Windows.Forms.Label lblAdmA;
        private System.Windows.Forms.MaskedTextBox edtAdmFim;
        private System.Windows.Forms.Panel pnlConsulta;
        private System.Windows.Forms.Label lblDirPadrao;
        public System.Windows.Forms.TextBox edtDirPadrao;
        private System.Windows.Forms.Button btnDirPadrao;
        private System.Windows.Forms.Label lblScripts;
        private System.Windows.Forms.ComboBox cbScripts;
        private System.Windows.Forms.TextBox edtSQL;
        private System.Windows.Forms.Button btnExecutar;
        public System.Windows.Forms.DataGridView listDetalhes;
        private System.Windows.Forms.GroupBox gbArquivo;
        public System.Windows.Forms.RadioButton rbArq_Txt;
        public System.Windows.Forms.RadioButton rbArq_Csv;
        public System.Windows.Forms.RadioButton rbArq_Xls;
        private System.Windows.Forms.Button btnExportar;
        private System.Windows.Forms.Label lblQtde;
    }
}
