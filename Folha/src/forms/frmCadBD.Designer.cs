using System.Windows.Forms;

namespace Folha.forms
{
    partial class frmCadBD
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadBD));
            this.btnLocArq = new System.Windows.Forms.Button();
            this.edtArquivo = new System.Windows.Forms.TextBox();
            this.lblCaminho = new System.Windows.Forms.Label();
            this.RGSgdb = new System.Windows.Forms.GroupBox();
            this.rbSgdb_PG = new System.Windows.Forms.RadioButton();
            this.rbSgdb_ORA = new System.Windows.Forms.RadioButton();
            this.rbSgdb_FB = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.edtCNPJ = new System.Windows.Forms.MaskedTextBox();
            this.lblObs = new System.Windows.Forms.Label();
            this.edtObs = new System.Windows.Forms.TextBox();
            this.btnRestBkpOrac = new System.Windows.Forms.Button();
            this.btnAltSenha = new System.Windows.Forms.Button();
            this.btnForcAjust = new System.Windows.Forms.Button();
            this.btnAddConfExt = new System.Windows.Forms.Button();
            this.btnNewUser = new System.Windows.Forms.Button();
            this.GBConfOracle = new System.Windows.Forms.GroupBox();
            this.btnEfetBack = new System.Windows.Forms.Button();
            this.btnInsti = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.label2 = new System.Windows.Forms.Label();
            this.edtURLWC = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.RGSgdb.SuspendLayout();
            this.GBConfOracle.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(329, 33);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(430, 33);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnEfetBack);
            this.panel2.Controls.Add(this.btnRestBkpOrac);
            this.panel2.Location = new System.Drawing.Point(5, 451);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(533, 66);
            this.panel2.Controls.SetChildIndex(this.btnRestBkpOrac, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnEfetBack, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtURLWC);
            this.panel1.Controls.Add(this.btnInsti);
            this.panel1.Controls.Add(this.GBConfOracle);
            this.panel1.Controls.Add(this.lblObs);
            this.panel1.Controls.Add(this.edtObs);
            this.panel1.Controls.Add(this.edtCNPJ);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.RGSgdb);
            this.panel1.Controls.Add(this.lblCaminho);
            this.panel1.Controls.Add(this.btnLocArq);
            this.panel1.Controls.Add(this.edtArquivo);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(533, 438);
            // 
            // btnLocArq
            // 
            this.btnLocArq.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArq.Image")));
            this.btnLocArq.Location = new System.Drawing.Point(493, 90);
            this.btnLocArq.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnLocArq.Name = "btnLocArq";
            this.btnLocArq.Size = new System.Drawing.Size(27, 25);
            this.btnLocArq.TabIndex = 106;
            this.btnLocArq.UseVisualStyleBackColor = true;
            this.btnLocArq.Click += new System.EventHandler(this.btnLocArq_Click);
            // 
            // edtArquivo
            // 
            this.edtArquivo.Location = new System.Drawing.Point(11, 89);
            this.edtArquivo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtArquivo.Name = "edtArquivo";
            this.edtArquivo.Size = new System.Drawing.Size(510, 27);
            this.edtArquivo.TabIndex = 107;
            // 
            // lblCaminho
            // 
            this.lblCaminho.AutoSize = true;
            this.lblCaminho.Location = new System.Drawing.Point(7, 64);
            this.lblCaminho.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCaminho.Name = "lblCaminho";
            this.lblCaminho.Size = new System.Drawing.Size(202, 21);
            this.lblCaminho.TabIndex = 108;
            this.lblCaminho.Text = "Caminho do Arquivo GDB:";
            // 
            // RGSgdb
            // 
            this.RGSgdb.Controls.Add(this.rbSgdb_PG);
            this.RGSgdb.Controls.Add(this.rbSgdb_ORA);
            this.RGSgdb.Controls.Add(this.rbSgdb_FB);
            this.RGSgdb.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.RGSgdb.Location = new System.Drawing.Point(11, 10);
            this.RGSgdb.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.RGSgdb.Name = "RGSgdb";
            this.RGSgdb.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.RGSgdb.Size = new System.Drawing.Size(322, 46);
            this.RGSgdb.TabIndex = 109;
            this.RGSgdb.TabStop = false;
            this.RGSgdb.Text = "Selecione o SGDB:";
            // 
            // rbSgdb_PG
            // 
            this.rbSgdb_PG.AutoSize = true;
            this.rbSgdb_PG.Location = new System.Drawing.Point(200, 19);
            this.rbSgdb_PG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbSgdb_PG.Name = "rbSgdb_PG";
            this.rbSgdb_PG.Size = new System.Drawing.Size(122, 21);
            this.rbSgdb_PG.TabIndex = 2;
            this.rbSgdb_PG.Text = "POSTGREESQL";
            this.rbSgdb_PG.UseVisualStyleBackColor = true;
            this.rbSgdb_PG.Click += new System.EventHandler(this.rbSgdb_ORA_Click);
            // 
            // rbSgdb_ORA
            // 
            this.rbSgdb_ORA.AutoSize = true;
            this.rbSgdb_ORA.Location = new System.Drawing.Point(112, 19);
            this.rbSgdb_ORA.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbSgdb_ORA.Name = "rbSgdb_ORA";
            this.rbSgdb_ORA.Size = new System.Drawing.Size(80, 21);
            this.rbSgdb_ORA.TabIndex = 1;
            this.rbSgdb_ORA.Text = "ORACLE";
            this.rbSgdb_ORA.UseVisualStyleBackColor = true;
            this.rbSgdb_ORA.Click += new System.EventHandler(this.rbSgdb_ORA_Click);
            // 
            // rbSgdb_FB
            // 
            this.rbSgdb_FB.AutoSize = true;
            this.rbSgdb_FB.Checked = true;
            this.rbSgdb_FB.Location = new System.Drawing.Point(14, 19);
            this.rbSgdb_FB.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbSgdb_FB.Name = "rbSgdb_FB";
            this.rbSgdb_FB.Size = new System.Drawing.Size(88, 21);
            this.rbSgdb_FB.TabIndex = 0;
            this.rbSgdb_FB.TabStop = true;
            this.rbSgdb_FB.Text = "FIREBIRD";
            this.rbSgdb_FB.UseVisualStyleBackColor = true;
            this.rbSgdb_FB.Click += new System.EventHandler(this.rbSgdb_FB_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(356, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 21);
            this.label1.TabIndex = 111;
            this.label1.Text = "CNPJ do Cliente:";
            // 
            // edtCNPJ
            // 
            this.edtCNPJ.Location = new System.Drawing.Point(358, 29);
            this.edtCNPJ.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtCNPJ.Mask = "99\\.999\\.999\\/9999-999";
            this.edtCNPJ.Name = "edtCNPJ";
            this.edtCNPJ.Size = new System.Drawing.Size(162, 27);
            this.edtCNPJ.TabIndex = 112;
            // 
            // lblObs
            // 
            this.lblObs.AutoSize = true;
            this.lblObs.Location = new System.Drawing.Point(9, 125);
            this.lblObs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblObs.Name = "lblObs";
            this.lblObs.Size = new System.Drawing.Size(307, 21);
            this.lblObs.TabIndex = 114;
            this.lblObs.Text = "Observação para facilitar a Identifiação:";
            // 
            // edtObs
            // 
            this.edtObs.Location = new System.Drawing.Point(11, 150);
            this.edtObs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtObs.Name = "edtObs";
            this.edtObs.Size = new System.Drawing.Size(510, 27);
            this.edtObs.TabIndex = 113;
            // 
            // btnRestBkpOrac
            // 
            this.btnRestBkpOrac.Enabled = false;
            this.btnRestBkpOrac.Location = new System.Drawing.Point(14, 35);
            this.btnRestBkpOrac.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnRestBkpOrac.Name = "btnRestBkpOrac";
            this.btnRestBkpOrac.Size = new System.Drawing.Size(254, 27);
            this.btnRestBkpOrac.TabIndex = 115;
            this.btnRestBkpOrac.TabStop = false;
            this.btnRestBkpOrac.Text = "Restaurar um Back-Up Oracle";
            this.btnRestBkpOrac.UseVisualStyleBackColor = true;
            this.btnRestBkpOrac.Click += new System.EventHandler(this.btnRestBkpOrac_Click);
            // 
            // btnAltSenha
            // 
            this.btnAltSenha.Location = new System.Drawing.Point(13, 31);
            this.btnAltSenha.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAltSenha.Name = "btnAltSenha";
            this.btnAltSenha.Size = new System.Drawing.Size(495, 27);
            this.btnAltSenha.TabIndex = 116;
            this.btnAltSenha.TabStop = false;
            this.btnAltSenha.Text = "1º - Ajustar usuário System";
            this.btnAltSenha.UseVisualStyleBackColor = true;
            this.btnAltSenha.Click += new System.EventHandler(this.btnAltSenha_Click);
            // 
            // btnForcAjust
            // 
            this.btnForcAjust.Enabled = false;
            this.btnForcAjust.Location = new System.Drawing.Point(13, 105);
            this.btnForcAjust.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnForcAjust.Name = "btnForcAjust";
            this.btnForcAjust.Size = new System.Drawing.Size(495, 27);
            this.btnForcAjust.TabIndex = 117;
            this.btnForcAjust.TabStop = false;
            this.btnForcAjust.Text = "3º - Forçar ajuste das Tabelas ORACLE";
            this.btnForcAjust.UseVisualStyleBackColor = true;
            this.btnForcAjust.Click += new System.EventHandler(this.btnForcAjust_Click);
            // 
            // btnAddConfExt
            // 
            this.btnAddConfExt.Location = new System.Drawing.Point(13, 141);
            this.btnAddConfExt.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAddConfExt.Name = "btnAddConfExt";
            this.btnAddConfExt.Size = new System.Drawing.Size(495, 27);
            this.btnAddConfExt.TabIndex = 118;
            this.btnAddConfExt.TabStop = false;
            this.btnAddConfExt.Text = "4º - Adicionar configurações extras (melhorar performance)";
            this.btnAddConfExt.UseVisualStyleBackColor = true;
            this.btnAddConfExt.Click += new System.EventHandler(this.btnAddConfExt_Click);
            // 
            // btnNewUser
            // 
            this.btnNewUser.Location = new System.Drawing.Point(13, 68);
            this.btnNewUser.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNewUser.Name = "btnNewUser";
            this.btnNewUser.Size = new System.Drawing.Size(495, 27);
            this.btnNewUser.TabIndex = 119;
            this.btnNewUser.TabStop = false;
            this.btnNewUser.Text = "2º - Forçar a criação do usuário com o CNPJ informado";
            this.btnNewUser.UseVisualStyleBackColor = true;
            this.btnNewUser.Click += new System.EventHandler(this.btnNewUser_Click);
            // 
            // GBConfOracle
            // 
            this.GBConfOracle.Controls.Add(this.btnAltSenha);
            this.GBConfOracle.Controls.Add(this.btnAddConfExt);
            this.GBConfOracle.Controls.Add(this.btnNewUser);
            this.GBConfOracle.Controls.Add(this.btnForcAjust);
            this.GBConfOracle.Enabled = false;
            this.GBConfOracle.Location = new System.Drawing.Point(4, 248);
            this.GBConfOracle.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.GBConfOracle.Name = "GBConfOracle";
            this.GBConfOracle.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.GBConfOracle.Size = new System.Drawing.Size(520, 176);
            this.GBConfOracle.TabIndex = 120;
            this.GBConfOracle.TabStop = false;
            this.GBConfOracle.Text = "Processo de Configuração Manual do ORACLE:";
            // 
            // btnEfetBack
            // 
            this.btnEfetBack.Enabled = false;
            this.btnEfetBack.Location = new System.Drawing.Point(16, 5);
            this.btnEfetBack.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnEfetBack.Name = "btnEfetBack";
            this.btnEfetBack.Size = new System.Drawing.Size(254, 27);
            this.btnEfetBack.TabIndex = 116;
            this.btnEfetBack.TabStop = false;
            this.btnEfetBack.Text = "Efetuar um Back-Up Oracle";
            this.btnEfetBack.UseVisualStyleBackColor = true;
            this.btnEfetBack.Click += new System.EventHandler(this.btnEfetBack_Click);
            // 
            // btnInsti
            // 
            this.btnInsti.CpoCodigo = null;
            this.btnInsti.CpoDescricao = null;
            this.btnInsti.Image = ((System.Drawing.Image)(resources.GetObject("btnInsti.Image")));
            this.btnInsti.IndxCpoCodRet = 0;
            this.btnInsti.IndxCpoDescRet = 0;
            this.btnInsti.Location = new System.Drawing.Point(481, 3);
            this.btnInsti.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnInsti.Name = "btnInsti";
            this.btnInsti.ObjConsSimples = null;
            this.btnInsti.ObjConsulta = null;
            this.btnInsti.Objetos = null;
            this.btnInsti.Size = new System.Drawing.Size(29, 27);
            this.btnInsti.TabIndex = 121;
            this.btnInsti.TabStop = false;
            this.btnInsti.UseVisualStyleBackColor = true;
            this.btnInsti.Visible = false;
            this.btnInsti.WherCons = "";
            this.btnInsti.Click += new System.EventHandler(this.btnInsti_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 180);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(292, 21);
            this.label2.TabIndex = 123;
            this.label2.Text = "Caminho do webservice para back-up:";
            // 
            // edtURLWC
            // 
            this.edtURLWC.Location = new System.Drawing.Point(11, 205);
            this.edtURLWC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtURLWC.Name = "edtURLWC";
            this.edtURLWC.Size = new System.Drawing.Size(510, 27);
            this.edtURLWC.TabIndex = 122;
            // 
            // frmCadBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 522);
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "frmCadBD";
            this.Text = "Cadastro de BDs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCadBD_FormClosing);
            this.Shown += new System.EventHandler(this.frmCadBD_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.RGSgdb.ResumeLayout(false);
            this.RGSgdb.PerformLayout();
            this.GBConfOracle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnLocArq;
        private System.Windows.Forms.Label lblCaminho;
        public System.Windows.Forms.TextBox edtArquivo;
        private System.Windows.Forms.GroupBox RGSgdb;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.RadioButton rbSgdb_ORA;
        public System.Windows.Forms.RadioButton rbSgdb_FB;
        public System.Windows.Forms.MaskedTextBox edtCNPJ;
        private System.Windows.Forms.Label lblObs;
        public System.Windows.Forms.TextBox edtObs;
        private System.Windows.Forms.Button btnRestBkpOrac;
        private System.Windows.Forms.Button btnAltSenha;
        private System.Windows.Forms.Button btnForcAjust;
        private System.Windows.Forms.Button btnAddConfExt;
        private System.Windows.Forms.Button btnNewUser;
        private System.Windows.Forms.GroupBox GBConfOracle;
        private System.Windows.Forms.Button btnEfetBack;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnInsti;
        private Label label2;
        public TextBox edtURLWC;
        public RadioButton rbSgdb_PG;
    }
}
