namespace Folha.forms {
    partial class frmMigraFolli {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.edtCaminhoInst = new System.Windows.Forms.TextBox();
            this.edtDatInicial = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtUltMesFolli = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAttIPM = new System.Windows.Forms.Button();
            this.btnCorrFinan = new System.Windows.Forms.Button();
            this.lblFonte = new System.Windows.Forms.Label();
            this.btnAjusCarg = new System.Windows.Forms.Button();
            this.btnUnifCPFs = new System.Windows.Forms.Button();
            this.btnAjustCBO = new System.Windows.Forms.Button();
            this.edtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnManutCliFol = new System.Windows.Forms.Button();
            this.btnAddBaseRPM = new System.Windows.Forms.Button();
            this.btnAssSecUO = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(332, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(432, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblFonte);
            this.panel2.Location = new System.Drawing.Point(5, 387);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(537, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.lblFonte, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAssSecUO);
            this.panel1.Controls.Add(this.btnAddBaseRPM);
            this.panel1.Controls.Add(this.btnManutCliFol);
            this.panel1.Controls.Add(this.edtDataFinal);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnAjustCBO);
            this.panel1.Controls.Add(this.btnUnifCPFs);
            this.panel1.Controls.Add(this.btnAjusCarg);
            this.panel1.Controls.Add(this.btnCorrFinan);
            this.panel1.Controls.Add(this.btnAttIPM);
            this.panel1.Controls.Add(this.edtUltMesFolli);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtDatInicial);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCaminhoInst);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(537, 376);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 21);
            this.label1.TabIndex = 35;
            this.label1.Text = "Diretorio de Instalação da FolliWin:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtCaminhoInst
            // 
            this.edtCaminhoInst.Location = new System.Drawing.Point(9, 31);
            this.edtCaminhoInst.Margin = new System.Windows.Forms.Padding(4);
            this.edtCaminhoInst.Name = "edtCaminhoInst";
            this.edtCaminhoInst.Size = new System.Drawing.Size(514, 27);
            this.edtCaminhoInst.TabIndex = 34;
            this.edtCaminhoInst.Text = "C:\\FolliWin";
            // 
            // edtDatInicial
            // 
            this.edtDatInicial.Location = new System.Drawing.Point(334, 65);
            this.edtDatInicial.Margin = new System.Windows.Forms.Padding(4);
            this.edtDatInicial.Mask = "99/99/9999";
            this.edtDatInicial.Name = "edtDatInicial";
            this.edtDatInicial.Size = new System.Drawing.Size(100, 27);
            this.edtDatInicial.TabIndex = 37;
            this.edtDatInicial.Text = "01012013";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 71);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(324, 21);
            this.label2.TabIndex = 36;
            this.label2.Text = "Data inicial para a migração do financeiro:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtUltMesFolli
            // 
            this.edtUltMesFolli.Location = new System.Drawing.Point(282, 138);
            this.edtUltMesFolli.Margin = new System.Windows.Forms.Padding(4);
            this.edtUltMesFolli.Mask = "99/9999";
            this.edtUltMesFolli.Name = "edtUltMesFolli";
            this.edtUltMesFolli.Size = new System.Drawing.Size(82, 27);
            this.edtUltMesFolli.TabIndex = 40;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 141);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(266, 21);
            this.label4.TabIndex = 39;
            this.label4.Text = "Mês da Última Folha paga na Folli:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAttIPM
            // 
            this.btnAttIPM.Location = new System.Drawing.Point(13, 219);
            this.btnAttIPM.Margin = new System.Windows.Forms.Padding(4);
            this.btnAttIPM.Name = "btnAttIPM";
            this.btnAttIPM.Size = new System.Drawing.Size(512, 27);
            this.btnAttIPM.TabIndex = 41;
            this.btnAttIPM.Text = "Atualização Prev. Municipal (somente após migrar o financeiro)";
            this.btnAttIPM.UseVisualStyleBackColor = true;
            this.btnAttIPM.Click += new System.EventHandler(this.btnAttIPM_Click);
            // 
            // btnCorrFinan
            // 
            this.btnCorrFinan.Location = new System.Drawing.Point(4, 199);
            this.btnCorrFinan.Margin = new System.Windows.Forms.Padding(4);
            this.btnCorrFinan.Name = "btnCorrFinan";
            this.btnCorrFinan.Size = new System.Drawing.Size(136, 27);
            this.btnCorrFinan.TabIndex = 42;
            this.btnCorrFinan.Text = "Refazer o Financeiro (Atualização Vila Serena)";
            this.btnCorrFinan.UseVisualStyleBackColor = true;
            this.btnCorrFinan.Visible = false;
            this.btnCorrFinan.Click += new System.EventHandler(this.btnCorrFinan_Click);
            // 
            // lblFonte
            // 
            this.lblFonte.AutoSize = true;
            this.lblFonte.ForeColor = System.Drawing.Color.Red;
            this.lblFonte.Location = new System.Drawing.Point(10, 8);
            this.lblFonte.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFonte.Name = "lblFonte";
            this.lblFonte.Size = new System.Drawing.Size(150, 21);
            this.lblFonte.TabIndex = 40;
            this.lblFonte.Text = "Migrando a fonte...";
            this.lblFonte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAjusCarg
            // 
            this.btnAjusCarg.Location = new System.Drawing.Point(13, 256);
            this.btnAjusCarg.Margin = new System.Windows.Forms.Padding(4);
            this.btnAjusCarg.Name = "btnAjusCarg";
            this.btnAjusCarg.Size = new System.Drawing.Size(512, 27);
            this.btnAjusCarg.TabIndex = 43;
            this.btnAjusCarg.Text = "Ajustar os valores dos cargos de acordo com a última folha";
            this.btnAjusCarg.UseVisualStyleBackColor = true;
            this.btnAjusCarg.Click += new System.EventHandler(this.btnAjusCarg_Click);
            // 
            // btnUnifCPFs
            // 
            this.btnUnifCPFs.Location = new System.Drawing.Point(14, 358);
            this.btnUnifCPFs.Margin = new System.Windows.Forms.Padding(4);
            this.btnUnifCPFs.Name = "btnUnifCPFs";
            this.btnUnifCPFs.Size = new System.Drawing.Size(141, 27);
            this.btnUnifCPFs.TabIndex = 44;
            this.btnUnifCPFs.Text = "Unificar os CPFs repetidos nos cadastros";
            this.btnUnifCPFs.UseVisualStyleBackColor = true;
            this.btnUnifCPFs.Visible = false;
            this.btnUnifCPFs.Click += new System.EventHandler(this.btnUnifCPFs_Click);
            // 
            // btnAjustCBO
            // 
            this.btnAjustCBO.Location = new System.Drawing.Point(14, 162);
            this.btnAjustCBO.Margin = new System.Windows.Forms.Padding(4);
            this.btnAjustCBO.Name = "btnAjustCBO";
            this.btnAjustCBO.Size = new System.Drawing.Size(90, 27);
            this.btnAjustCBO.TabIndex = 45;
            this.btnAjustCBO.Text = "Buscar os CBOs dos cargos na pasta de Instalação do Folli";
            this.btnAjustCBO.UseVisualStyleBackColor = true;
            this.btnAjustCBO.Visible = false;
            this.btnAjustCBO.Click += new System.EventHandler(this.btnAjustCBO_Click);
            // 
            // edtDataFinal
            // 
            this.edtDataFinal.Location = new System.Drawing.Point(334, 94);
            this.edtDataFinal.Margin = new System.Windows.Forms.Padding(4);
            this.edtDataFinal.Mask = "99/99/9999";
            this.edtDataFinal.Name = "edtDataFinal";
            this.edtDataFinal.Size = new System.Drawing.Size(100, 27);
            this.edtDataFinal.TabIndex = 47;
            this.edtDataFinal.Text = "01012013";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 100);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(317, 21);
            this.label3.TabIndex = 46;
            this.label3.Text = "Data Final para a migração do financeiro:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnManutCliFol
            // 
            this.btnManutCliFol.Location = new System.Drawing.Point(13, 182);
            this.btnManutCliFol.Margin = new System.Windows.Forms.Padding(4);
            this.btnManutCliFol.Name = "btnManutCliFol";
            this.btnManutCliFol.Size = new System.Drawing.Size(512, 27);
            this.btnManutCliFol.TabIndex = 48;
            this.btnManutCliFol.Text = "Bloqueio/Desbloqueio de Órgão da Folha de Pagamento";
            this.btnManutCliFol.UseVisualStyleBackColor = true;
            this.btnManutCliFol.Click += new System.EventHandler(this.btnManutCliFol_Click);
            // 
            // btnAddBaseRPM
            // 
            this.btnAddBaseRPM.Location = new System.Drawing.Point(13, 293);
            this.btnAddBaseRPM.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddBaseRPM.Name = "btnAddBaseRPM";
            this.btnAddBaseRPM.Size = new System.Drawing.Size(512, 27);
            this.btnAddBaseRPM.TabIndex = 49;
            this.btnAddBaseRPM.Text = "Adicionar uma outra base de dados Nexo à base atual";
            this.btnAddBaseRPM.UseVisualStyleBackColor = true;
            this.btnAddBaseRPM.Click += new System.EventHandler(this.btnAddBaseRPM_Click);
            // 
            // btnAssSecUO
            // 
            this.btnAssSecUO.Location = new System.Drawing.Point(12, 332);
            this.btnAssSecUO.Margin = new System.Windows.Forms.Padding(4);
            this.btnAssSecUO.Name = "btnAssSecUO";
            this.btnAssSecUO.Size = new System.Drawing.Size(512, 27);
            this.btnAssSecUO.TabIndex = 50;
            this.btnAssSecUO.Text = "Gerar Unidade Orçamentária de Setor/Departamento e o contrário";
            this.btnAssSecUO.UseVisualStyleBackColor = true;
            this.btnAssSecUO.Click += new System.EventHandler(this.btnAssSecUO_Click);
            // 
            // frmMigraFolli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 430);
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.Name = "frmMigraFolli";
            this.Text = "Migração dos dados da Folli Win";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMigraFolli_FormClosed);
            this.Shown += new System.EventHandler(this.frmMigraFolli_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtCaminhoInst;
        public System.Windows.Forms.MaskedTextBox edtDatInicial;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.MaskedTextBox edtUltMesFolli;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnAttIPM;
        private System.Windows.Forms.Button btnCorrFinan;
        public System.Windows.Forms.Label lblFonte;
        private System.Windows.Forms.Button btnAjusCarg;
        private System.Windows.Forms.Button btnUnifCPFs;
        private System.Windows.Forms.Button btnAjustCBO;
        public System.Windows.Forms.MaskedTextBox edtDataFinal;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnManutCliFol;
        private System.Windows.Forms.Button btnAddBaseRPM;
        private System.Windows.Forms.Button btnAssSecUO;
    }
}
