namespace Folha.forms
{
    partial class frmFilAvancado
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

        private System.Windows.Forms.CheckedListBox novaLista(string nome, int tabIdx)
        {
            System.Windows.Forms.CheckedListBox lista = new System.Windows.Forms.CheckedListBox();
            lista.CheckOnClick = true;
            lista.Dock = System.Windows.Forms.DockStyle.Fill;
            lista.IntegralHeight = false;
            lista.Name = nome;
            lista.TabIndex = tabIdx;
            return lista;
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSecret = new System.Windows.Forms.TabPage();
            this.tabSecao = new System.Windows.Forms.TabPage();
            this.tabSetor = new System.Windows.Forms.TabPage();
            this.tabCargo = new System.Windows.Forms.TabPage();
            this.tabTipEv = new System.Windows.Forms.TabPage();
            this.tabAfast = new System.Windows.Forms.TabPage();
            this.tabCampos = new System.Windows.Forms.TabPage();
            this.listSecret = novaLista("listSecret", 0);
            this.listSecao = novaLista("listSecao", 0);
            this.listSetor = novaLista("listSetor", 0);
            this.listCargo = novaLista("listCargo", 0);
            this.listTipEv = novaLista("listTipEv", 0);
            this.listAfast = novaLista("listAfast", 0);
            this.gbPrevi = new System.Windows.Forms.GroupBox();
            this.rbPrevi_Todos = new System.Windows.Forms.RadioButton();
            this.rbPrevi_Sim = new System.Windows.Forms.RadioButton();
            this.rbPrevi_Nao = new System.Windows.Forms.RadioButton();
            this.pnlAfastPer = new System.Windows.Forms.Panel();
            this.lblAfastPer = new System.Windows.Forms.Label();
            this.edtAfastIni = new System.Windows.Forms.MaskedTextBox();
            this.lblAfastA = new System.Windows.Forms.Label();
            this.edtAfastFim = new System.Windows.Forms.MaskedTextBox();
            this.listCampos = new System.Windows.Forms.DataGridView();
            this.colCampo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChBxApenAtiv = new System.Windows.Forms.CheckBox();
            this.btnMarcTod = new System.Windows.Forms.Button();
            this.btnDesmTod = new System.Windows.Forms.Button();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabTipEv.SuspendLayout();
            this.gbPrevi.SuspendLayout();
            this.tabAfast.SuspendLayout();
            this.pnlAfastPer.SuspendLayout();
            this.tabCampos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listCampos)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Location = new System.Drawing.Point(430, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(520, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 452);
            this.panel2.Size = new System.Drawing.Size(612, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.ChBxApenAtiv);
            this.panel1.Controls.Add(this.btnMarcTod);
            this.panel1.Controls.Add(this.btnDesmTod);
            this.panel1.Controls.Add(this.btnLimpar);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(612, 442);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSecret);
            this.tabControl1.Controls.Add(this.tabSecao);
            this.tabControl1.Controls.Add(this.tabSetor);
            this.tabControl1.Controls.Add(this.tabCargo);
            this.tabControl1.Controls.Add(this.tabTipEv);
            this.tabControl1.Controls.Add(this.tabAfast);
            this.tabControl1.Controls.Add(this.tabCampos);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(598, 370);
            this.tabControl1.TabIndex = 0;
            // 
            // tabSecret
            // 
            this.tabSecret.Controls.Add(this.listSecret);
            this.tabSecret.Name = "tabSecret";
            this.tabSecret.Padding = new System.Windows.Forms.Padding(3);
            this.tabSecret.Text = "Secretarias";
            this.tabSecret.UseVisualStyleBackColor = true;
            // 
            // tabSecao
            // 
            this.tabSecao.Controls.Add(this.listSecao);
            this.tabSecao.Name = "tabSecao";
            this.tabSecao.Padding = new System.Windows.Forms.Padding(3);
            this.tabSecao.Text = "Seções";
            this.tabSecao.UseVisualStyleBackColor = true;
            // 
            // tabSetor
            // 
            this.tabSetor.Controls.Add(this.listSetor);
            this.tabSetor.Name = "tabSetor";
            this.tabSetor.Padding = new System.Windows.Forms.Padding(3);
            this.tabSetor.Text = "Setores";
            this.tabSetor.UseVisualStyleBackColor = true;
            // 
            // tabCargo
            // 
            this.tabCargo.Controls.Add(this.listCargo);
            this.tabCargo.Name = "tabCargo";
            this.tabCargo.Padding = new System.Windows.Forms.Padding(3);
            this.tabCargo.Text = "Cargos/Funções";
            this.tabCargo.UseVisualStyleBackColor = true;
            // 
            // tabTipEv
            // 
            this.tabTipEv.Controls.Add(this.listTipEv);
            this.tabTipEv.Controls.Add(this.gbPrevi);
            this.tabTipEv.Name = "tabTipEv";
            this.tabTipEv.Padding = new System.Windows.Forms.Padding(3);
            this.tabTipEv.Text = "Eventos";
            this.tabTipEv.UseVisualStyleBackColor = true;
            // 
            // gbPrevi
            // 
            this.gbPrevi.Controls.Add(this.rbPrevi_Todos);
            this.gbPrevi.Controls.Add(this.rbPrevi_Sim);
            this.gbPrevi.Controls.Add(this.rbPrevi_Nao);
            this.gbPrevi.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbPrevi.Name = "gbPrevi";
            this.gbPrevi.Size = new System.Drawing.Size(584, 48);
            this.gbPrevi.TabIndex = 1;
            this.gbPrevi.TabStop = false;
            this.gbPrevi.Text = "Eventos que incidem na previdência";
            // 
            // rbPrevi_Todos
            // 
            this.rbPrevi_Todos.AutoSize = true;
            this.rbPrevi_Todos.Checked = true;
            this.rbPrevi_Todos.Location = new System.Drawing.Point(12, 20);
            this.rbPrevi_Todos.Name = "rbPrevi_Todos";
            this.rbPrevi_Todos.TabIndex = 0;
            this.rbPrevi_Todos.TabStop = true;
            this.rbPrevi_Todos.Text = "Todos";
            // 
            // rbPrevi_Sim
            // 
            this.rbPrevi_Sim.AutoSize = true;
            this.rbPrevi_Sim.Location = new System.Drawing.Point(120, 20);
            this.rbPrevi_Sim.Name = "rbPrevi_Sim";
            this.rbPrevi_Sim.TabIndex = 1;
            this.rbPrevi_Sim.Text = "Incidem";
            // 
            // rbPrevi_Nao
            // 
            this.rbPrevi_Nao.AutoSize = true;
            this.rbPrevi_Nao.Location = new System.Drawing.Point(240, 20);
            this.rbPrevi_Nao.Name = "rbPrevi_Nao";
            this.rbPrevi_Nao.TabIndex = 2;
            this.rbPrevi_Nao.Text = "Não incidem";
            // 
            // tabAfast
            // 
            this.tabAfast.Controls.Add(this.listAfast);
            this.tabAfast.Controls.Add(this.pnlAfastPer);
            this.tabAfast.Name = "tabAfast";
            this.tabAfast.Padding = new System.Windows.Forms.Padding(3);
            this.tabAfast.Text = "Afastamentos";
            this.tabAfast.UseVisualStyleBackColor = true;
            // 
            // pnlAfastPer
            // 
            this.pnlAfastPer.Controls.Add(this.lblAfastPer);
            this.pnlAfastPer.Controls.Add(this.edtAfastIni);
            this.pnlAfastPer.Controls.Add(this.lblAfastA);
            this.pnlAfastPer.Controls.Add(this.edtAfastFim);
            this.pnlAfastPer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAfastPer.Name = "pnlAfastPer";
            this.pnlAfastPer.Size = new System.Drawing.Size(584, 36);
            this.pnlAfastPer.TabIndex = 1;
            // 
            // lblAfastPer
            // 
            this.lblAfastPer.AutoSize = true;
            this.lblAfastPer.Location = new System.Drawing.Point(4, 10);
            this.lblAfastPer.Name = "lblAfastPer";
            this.lblAfastPer.Text = "Afastados no período:";
            // 
            // edtAfastIni
            // 
            this.edtAfastIni.Location = new System.Drawing.Point(160, 6);
            this.edtAfastIni.Mask = "00/00/0000";
            this.edtAfastIni.Name = "edtAfastIni";
            this.edtAfastIni.Size = new System.Drawing.Size(100, 23);
            this.edtAfastIni.TabIndex = 0;
            // 
            // lblAfastA
            // 
            this.lblAfastA.AutoSize = true;
            this.lblAfastA.Location = new System.Drawing.Point(266, 10);
            this.lblAfastA.Name = "lblAfastA";
            this.lblAfastA.Text = "a";
            // 
            // edtAfastFim
            // 
            this.edtAfastFim.Location = new System.Drawing.Point(284, 6);
            this.edtAfastFim.Mask = "00/00/0000";
            this.edtAfastFim.Name = "edtAfastFim";
            this.edtAfastFim.Size = new System.Drawing.Size(100, 23);
            this.edtAfastFim.TabIndex = 1;
            // 
            // tabCampos
            // 
            this.tabCampos.Controls.Add(this.listCampos);
            this.tabCampos.Name = "tabCampos";
            this.tabCampos.Padding = new System.Windows.Forms.Padding(3);
            this.tabCampos.Text = "Campos";
            this.tabCampos.UseVisualStyleBackColor = true;
            // 
            // listCampos
            // 
            this.listCampos.AllowUserToAddRows = false;
            this.listCampos.AllowUserToDeleteRows = false;
            this.listCampos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listCampos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCampo,
            this.colTipo,
            this.colValor});
            this.listCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCampos.Name = "listCampos";
            this.listCampos.RowHeadersWidth = 25;
            this.listCampos.TabIndex = 0;
            // 
            // colCampo
            // 
            this.colCampo.HeaderText = "Campo";
            this.colCampo.Name = "CAMPO";
            this.colCampo.ReadOnly = true;
            this.colCampo.Width = 200;
            // 
            // colTipo
            // 
            this.colTipo.HeaderText = "Tipo";
            this.colTipo.Name = "TIPO";
            this.colTipo.ReadOnly = true;
            this.colTipo.Visible = false;
            // 
            // colValor
            // 
            this.colValor.HeaderText = "Valor (% para parte do texto)";
            this.colValor.Name = "VALOR";
            this.colValor.Width = 330;
            // 
            // ChBxApenAtiv
            // 
            this.ChBxApenAtiv.AutoSize = true;
            this.ChBxApenAtiv.Location = new System.Drawing.Point(10, 386);
            this.ChBxApenAtiv.Name = "ChBxApenAtiv";
            this.ChBxApenAtiv.TabIndex = 1;
            this.ChBxApenAtiv.Text = "Apenas funcionários ativos";
            // 
            // btnMarcTod
            // 
            this.btnMarcTod.Location = new System.Drawing.Point(248, 410);
            this.btnMarcTod.Name = "btnMarcTod";
            this.btnMarcTod.Size = new System.Drawing.Size(116, 26);
            this.btnMarcTod.TabIndex = 2;
            this.btnMarcTod.TabStop = false;
            this.btnMarcTod.Text = "&Marcar todos";
            this.btnMarcTod.UseVisualStyleBackColor = true;
            this.btnMarcTod.Click += new System.EventHandler(this.btnMarcTod_Click);
            // 
            // btnDesmTod
            // 
            this.btnDesmTod.Location = new System.Drawing.Point(366, 410);
            this.btnDesmTod.Name = "btnDesmTod";
            this.btnDesmTod.Size = new System.Drawing.Size(116, 26);
            this.btnDesmTod.TabIndex = 3;
            this.btnDesmTod.TabStop = false;
            this.btnDesmTod.Text = "&Desmarcar todos";
            this.btnDesmTod.UseVisualStyleBackColor = true;
            this.btnDesmTod.Click += new System.EventHandler(this.btnDesmTod_Click);
            // 
            // btnLimpar
            // 
            this.btnLimpar.Location = new System.Drawing.Point(484, 410);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(116, 26);
            this.btnLimpar.TabIndex = 4;
            this.btnLimpar.TabStop = false;
            this.btnLimpar.Text = "&Limpar filtro";
            this.btnLimpar.UseVisualStyleBackColor = true;
            this.btnLimpar.Click += new System.EventHandler(this.btnLimpar_Click);
            // 
            // frmFilAvancado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 494);
            this.Name = "frmFilAvancado";
            this.Text = "Filtro avançado";
            this.Shown += new System.EventHandler(this.frmFilAvancado_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabTipEv.ResumeLayout(false);
            this.gbPrevi.ResumeLayout(false);
            this.gbPrevi.PerformLayout();
            this.tabAfast.ResumeLayout(false);
            this.pnlAfastPer.ResumeLayout(false);
            this.pnlAfastPer.PerformLayout();
            this.tabCampos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listCampos)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage tabSecret;
        public System.Windows.Forms.TabPage tabSecao;
        public System.Windows.Forms.TabPage tabSetor;
        public System.Windows.Forms.TabPage tabCargo;
        public System.Windows.Forms.TabPage tabTipEv;
        public System.Windows.Forms.TabPage tabAfast;
        public System.Windows.Forms.TabPage tabCampos;
        private System.Windows.Forms.CheckedListBox listSecret;
        private System.Windows.Forms.CheckedListBox listSecao;
        private System.Windows.Forms.CheckedListBox listSetor;
        private System.Windows.Forms.CheckedListBox listCargo;
        private System.Windows.Forms.CheckedListBox listTipEv;
        private System.Windows.Forms.CheckedListBox listAfast;
        private System.Windows.Forms.GroupBox gbPrevi;
        private System.Windows.Forms.RadioButton rbPrevi_Todos;
        private System.Windows.Forms.RadioButton rbPrevi_Sim;
        private System.Windows.Forms.RadioButton rbPrevi_Nao;
        private System.Windows.Forms.Panel pnlAfastPer;
        private System.Windows.Forms.Label lblAfastPer;
        private System.Windows.Forms.MaskedTextBox edtAfastIni;
        private System.Windows.Forms.Label lblAfastA;
        private System.Windows.Forms.MaskedTextBox edtAfastFim;
        private System.Windows.Forms.DataGridView listCampos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCampo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValor;
        public System.Windows.Forms.CheckBox ChBxApenAtiv;
        private System.Windows.Forms.Button btnMarcTod;
        private System.Windows.Forms.Button btnDesmTod;
        private System.Windows.Forms.Button btnLimpar;
    }
}
