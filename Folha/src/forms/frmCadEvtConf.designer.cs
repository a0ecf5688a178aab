namespace Folha.forms
{
    partial class frmCadEvtConf
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons BtnLoc;
        private System.Windows.Forms.TextBox edtDescr;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.GroupBox gbComposic;
        public System.Windows.Forms.RadioButton rbCrit_UO;
        public System.Windows.Forms.RadioButton rbCrit_Cargo;
        public System.Windows.Forms.RadioButton rbCrit_Funcao;
        public System.Windows.Forms.RadioButton rbCrit_Setor;
        public System.Windows.Forms.RadioButton rbCrit_Secao;
        public System.Windows.Forms.TextBox edtFormula;
        public System.Windows.Forms.TextBox edtCod;

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadEvtConf));
            this.gbComposic = new System.Windows.Forms.GroupBox();
            this.rbCrit_Setor = new System.Windows.Forms.RadioButton();
            this.rbCrit_Secao = new System.Windows.Forms.RadioButton();
            this.rbCrit_UO = new System.Windows.Forms.RadioButton();
            this.rbCrit_Cargo = new System.Windows.Forms.RadioButton();
            this.rbCrit_Funcao = new System.Windows.Forms.RadioButton();
            this.BtnLoc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescr = new System.Windows.Forms.TextBox();
            this.edtCod = new System.Windows.Forms.TextBox();
            this.edtFormula = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbComposic.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "&Aplicar";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtFormula);
            this.panel1.Controls.Add(this.BtnLoc);
            this.panel1.Controls.Add(this.edtDescr);
            this.panel1.Controls.Add(this.edtCod);
            this.panel1.Controls.Add(this.gbComposic);
            // 
            // gbComposic
            // 
            this.gbComposic.Controls.Add(this.rbCrit_Setor);
            this.gbComposic.Controls.Add(this.rbCrit_Secao);
            this.gbComposic.Controls.Add(this.rbCrit_UO);
            this.gbComposic.Controls.Add(this.rbCrit_Cargo);
            this.gbComposic.Controls.Add(this.rbCrit_Funcao);
            this.gbComposic.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbComposic.Location = new System.Drawing.Point(6, 4);
            this.gbComposic.Name = "gbComposic";
            this.gbComposic.Size = new System.Drawing.Size(401, 80);
            this.gbComposic.TabIndex = 50;
            this.gbComposic.TabStop = false;
            this.gbComposic.Text = "Selecione o critério a ser configurado:";
            // 
            // rbCrit_Setor
            // 
            this.rbCrit_Setor.AutoSize = true;
            this.rbCrit_Setor.Location = new System.Drawing.Point(231, 48);
            this.rbCrit_Setor.Name = "rbCrit_Setor";
            this.rbCrit_Setor.Size = new System.Drawing.Size(145, 20);
            this.rbCrit_Setor.TabIndex = 4;
            this.rbCrit_Setor.Text = "Vínculo Empregatício";
            this.rbCrit_Setor.UseVisualStyleBackColor = true;
            // 
            // rbCrit_Secao
            // 
            this.rbCrit_Secao.AutoSize = true;
            this.rbCrit_Secao.Location = new System.Drawing.Point(6, 48);
            this.rbCrit_Secao.Name = "rbCrit_Secao";
            this.rbCrit_Secao.Size = new System.Drawing.Size(143, 20);
            this.rbCrit_Secao.TabIndex = 3;
            this.rbCrit_Secao.Text = "Setor/Departamento";
            this.rbCrit_Secao.UseVisualStyleBackColor = true;
            // 
            // rbCrit_UO
            // 
            this.rbCrit_UO.AutoSize = true;
            this.rbCrit_UO.Location = new System.Drawing.Point(231, 22);
            this.rbCrit_UO.Name = "rbCrit_UO";
            this.rbCrit_UO.Size = new System.Drawing.Size(154, 20);
            this.rbCrit_UO.TabIndex = 2;
            this.rbCrit_UO.Text = "Unidade Orçamentária";
            this.rbCrit_UO.UseVisualStyleBackColor = true;
            // 
            // rbCrit_Cargo
            // 
            this.rbCrit_Cargo.AutoSize = true;
            this.rbCrit_Cargo.Location = new System.Drawing.Point(131, 22);
            this.rbCrit_Cargo.Name = "rbCrit_Cargo";
            this.rbCrit_Cargo.Size = new System.Drawing.Size(60, 20);
            this.rbCrit_Cargo.TabIndex = 1;
            this.rbCrit_Cargo.Text = "Cargo";
            this.rbCrit_Cargo.UseVisualStyleBackColor = true;
            // 
            // rbCrit_Funcao
            // 
            this.rbCrit_Funcao.AutoSize = true;
            this.rbCrit_Funcao.Checked = true;
            this.rbCrit_Funcao.Location = new System.Drawing.Point(6, 22);
            this.rbCrit_Funcao.Name = "rbCrit_Funcao";
            this.rbCrit_Funcao.Size = new System.Drawing.Size(67, 20);
            this.rbCrit_Funcao.TabIndex = 0;
            this.rbCrit_Funcao.TabStop = true;
            this.rbCrit_Funcao.Text = "Função";
            this.rbCrit_Funcao.UseVisualStyleBackColor = true;
            // 
            // BtnLoc
            // 
            this.BtnLoc.CpoCodigo = null;
            this.BtnLoc.CpoDescricao = null;
            this.BtnLoc.Image = ((System.Drawing.Image)(resources.GetObject("BtnLoc.Image")));
            this.BtnLoc.IndxCpoCodRet = 0;
            this.BtnLoc.IndxCpoDescRet = 0;
            this.BtnLoc.Location = new System.Drawing.Point(7, 90);
            this.BtnLoc.Name = "BtnLoc";
            this.BtnLoc.ObjConsSimples = null;
            this.BtnLoc.ObjConsulta = null;
            this.BtnLoc.Objetos = null;
            this.BtnLoc.Size = new System.Drawing.Size(23, 23);
            this.BtnLoc.TabIndex = 90;
            this.BtnLoc.TabStop = false;
            this.BtnLoc.UseVisualStyleBackColor = true;
            this.BtnLoc.WherCons = "";
            this.BtnLoc.Click += new System.EventHandler(this.BtnLoc_Click);
            // 
            // edtDescr
            // 
            this.edtDescr.Location = new System.Drawing.Point(112, 90);
            this.edtDescr.Name = "edtDescr";
            this.edtDescr.ReadOnly = true;
            this.edtDescr.Size = new System.Drawing.Size(294, 23);
            this.edtDescr.TabIndex = 89;
            // 
            // edtCod
            // 
            this.edtCod.Location = new System.Drawing.Point(34, 90);
            this.edtCod.Name = "edtCod";
            this.edtCod.Size = new System.Drawing.Size(80, 23);
            this.edtCod.TabIndex = 88;
            this.edtCod.Leave += new System.EventHandler(this.edtCod_Leave);
            // 
            // edtFormula
            // 
            this.edtFormula.Location = new System.Drawing.Point(12, 140);
            this.edtFormula.Multiline = true;
            this.edtFormula.Name = "edtFormula";
            this.edtFormula.Size = new System.Drawing.Size(394, 118);
            this.edtFormula.TabIndex = 91;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 16);
            this.label1.TabIndex = 92;
            this.label1.Text = "Fórmula:";
            // 
            // frmCadEvtConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 315);
            this.Name = "frmCadEvtConf";
            this.Text = "Cadastro de Fórmulas Avançadas";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbComposic.ResumeLayout(false);
            this.gbComposic.PerformLayout();
            this.ResumeLayout(false);

        }
    }

    #endregion
}
