namespace Folha.forms
{
    partial class frmFuncModTrab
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
            this.label9 = new System.Windows.Forms.Label();
            this.edtMatricula = new System.Windows.Forms.TextBox();
            this.btnFunc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescFunc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listReg = new System.Windows.Forms.DataGridView();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnExcluir = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listReg)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(560, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 374);
            this.panel2.Size = new System.Drawing.Size(652, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtMatricula);
            this.panel1.Controls.Add(this.btnFunc);
            this.panel1.Controls.Add(this.edtDescFunc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listReg);
            this.panel1.Controls.Add(this.btnNovo);
            this.panel1.Controls.Add(this.btnAlterar);
            this.panel1.Controls.Add(this.btnExcluir);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(652, 364);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 11);
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            this.label9.Text = "Funcionário (matrícula):";
            // 
            // edtMatricula
            // 
            this.edtMatricula.Location = new System.Drawing.Point(18, 34);
            this.edtMatricula.Name = "edtMatricula";
            this.edtMatricula.Size = new System.Drawing.Size(96, 23);
            this.edtMatricula.TabIndex = 1;
            this.edtMatricula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EdtMatriculaKeyDown);
            this.edtMatricula.Leave += new System.EventHandler(this.EdtMatriculaLeave);
            // 
            // btnFunc
            // 
            this.btnFunc.CpoCodigo = null;
            this.btnFunc.CpoDescricao = null;
            this.btnFunc.IndxCpoCodRet = 0;
            this.btnFunc.IndxCpoDescRet = 0;
            this.btnFunc.Location = new System.Drawing.Point(116, 32);
            this.btnFunc.Name = "btnFunc";
            this.btnFunc.ObjConsSimples = null;
            this.btnFunc.ObjConsulta = null;
            this.btnFunc.Objetos = null;
            this.btnFunc.Size = new System.Drawing.Size(30, 27);
            this.btnFunc.TabIndex = 2;
            this.btnFunc.TabStop = false;
            this.btnFunc.Text = "...";
            this.btnFunc.UseVisualStyleBackColor = true;
            this.btnFunc.WherCons = "";
            this.btnFunc.Click += new System.EventHandler(this.BtnFuncClick);
            // 
            // edtDescFunc
            // 
            this.edtDescFunc.Location = new System.Drawing.Point(150, 34);
            this.edtDescFunc.Name = "edtDescFunc";
            this.edtDescFunc.ReadOnly = true;
            this.edtDescFunc.Size = new System.Drawing.Size(486, 23);
            this.edtDescFunc.TabIndex = 3;
            this.edtDescFunc.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 70);
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            this.label1.Text = "Modalidades de trabalho:";
            // 
            // listReg
            // 
            this.listReg.AllowUserToAddRows = false;
            this.listReg.AllowUserToDeleteRows = false;
            this.listReg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listReg.Location = new System.Drawing.Point(18, 92);
            this.listReg.MultiSelect = false;
            this.listReg.Name = "listReg";
            this.listReg.ReadOnly = true;
            this.listReg.RowHeadersWidth = 25;
            this.listReg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listReg.Size = new System.Drawing.Size(618, 228);
            this.listReg.TabIndex = 5;
            this.listReg.DoubleClick += new System.EventHandler(this.ListRegDoubleClick);
            // 
            // btnNovo
            // 
            this.btnNovo.Enabled = false;
            this.btnNovo.Location = new System.Drawing.Point(176, 328);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(150, 27);
            this.btnNovo.TabIndex = 6;
            this.btnNovo.Text = "&Incluir novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new System.EventHandler(this.BtnNovoClick);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Enabled = false;
            this.btnAlterar.Location = new System.Drawing.Point(330, 328);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(150, 27);
            this.btnAlterar.TabIndex = 7;
            this.btnAlterar.Text = "&Alterar atual";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.BtnAlterarClick);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Enabled = false;
            this.btnExcluir.Location = new System.Drawing.Point(484, 328);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(150, 27);
            this.btnExcluir.TabIndex = 8;
            this.btnExcluir.Text = "&Excluir atual";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new System.EventHandler(this.BtnExcluirClick);
            // 
            // frmFuncModTrab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 416);
            this.Name = "frmFuncModTrab";
            this.Text = "Modalidades de trabalho do funcionário";
            this.Shown += new System.EventHandler(this.FormShown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listReg)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox edtMatricula;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnFunc;
        private System.Windows.Forms.TextBox edtDescFunc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView listReg;
        private System.Windows.Forms.Button btnNovo;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnExcluir;
    }
}
