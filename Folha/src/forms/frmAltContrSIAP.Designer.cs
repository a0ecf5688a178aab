namespace Folha.forms
{
    partial class frmAltContrSIAP
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAltContrSIAP));
            this.BtnUC = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescCampo = new System.Windows.Forms.TextBox();
            this.EdtCampo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gbOpcE_Ou = new System.Windows.Forms.GroupBox();
            this.rb_TodosVazio = new System.Windows.Forms.RadioButton();
            this.rb_Todos = new System.Windows.Forms.RadioButton();
            this.rb_Apenas = new System.Windows.Forms.RadioButton();
            this.edtAltPara = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConsAlter = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbOpcE_Ou.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(515, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(615, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 311);
            this.panel2.Size = new System.Drawing.Size(719, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConsAlter);
            this.panel1.Controls.Add(this.edtAltPara);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.gbOpcE_Ou);
            this.panel1.Controls.Add(this.BtnUC);
            this.panel1.Controls.Add(this.edtDescCampo);
            this.panel1.Controls.Add(this.EdtCampo);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Size = new System.Drawing.Size(719, 299);
            // 
            // BtnUC
            // 
            this.BtnUC.CpoCodigo = null;
            this.BtnUC.CpoDescricao = null;
            this.BtnUC.Image = ((System.Drawing.Image)(resources.GetObject("BtnUC.Image")));
            this.BtnUC.IndxCpoCodRet = 0;
            this.BtnUC.IndxCpoDescRet = 0;
            this.BtnUC.Location = new System.Drawing.Point(141, 10);
            this.BtnUC.Margin = new System.Windows.Forms.Padding(4);
            this.BtnUC.Name = "BtnUC";
            this.BtnUC.ObjConsSimples = null;
            this.BtnUC.ObjConsulta = null;
            this.BtnUC.Objetos = null;
            this.BtnUC.Size = new System.Drawing.Size(30, 27);
            this.BtnUC.TabIndex = 94;
            this.BtnUC.TabStop = false;
            this.BtnUC.UseVisualStyleBackColor = true;
            this.BtnUC.WherCons = "";
            this.BtnUC.Click += new System.EventHandler(this.BtnUC_Click);
            // 
            // edtDescCampo
            // 
            this.edtDescCampo.Location = new System.Drawing.Point(138, 38);
            this.edtDescCampo.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescCampo.Name = "edtDescCampo";
            this.edtDescCampo.ReadOnly = true;
            this.edtDescCampo.Size = new System.Drawing.Size(561, 27);
            this.edtDescCampo.TabIndex = 93;
            this.edtDescCampo.TabStop = false;
            // 
            // EdtCampo
            // 
            this.EdtCampo.Location = new System.Drawing.Point(10, 38);
            this.EdtCampo.Margin = new System.Windows.Forms.Padding(4);
            this.EdtCampo.Name = "EdtCampo";
            this.EdtCampo.ReadOnly = true;
            this.EdtCampo.Size = new System.Drawing.Size(129, 27);
            this.EdtCampo.TabIndex = 92;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 15);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 21);
            this.label6.TabIndex = 91;
            this.label6.Text = "Alterar a Coluna:";
            // 
            // gbOpcE_Ou
            // 
            this.gbOpcE_Ou.Controls.Add(this.rb_TodosVazio);
            this.gbOpcE_Ou.Controls.Add(this.rb_Todos);
            this.gbOpcE_Ou.Controls.Add(this.rb_Apenas);
            this.gbOpcE_Ou.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbOpcE_Ou.Location = new System.Drawing.Point(11, 87);
            this.gbOpcE_Ou.Margin = new System.Windows.Forms.Padding(4);
            this.gbOpcE_Ou.Name = "gbOpcE_Ou";
            this.gbOpcE_Ou.Padding = new System.Windows.Forms.Padding(4);
            this.gbOpcE_Ou.Size = new System.Drawing.Size(688, 112);
            this.gbOpcE_Ou.TabIndex = 96;
            this.gbOpcE_Ou.TabStop = false;
            this.gbOpcE_Ou.Text = "Selecione uma opção:";
            // 
            // rb_TodosVazio
            // 
            this.rb_TodosVazio.AutoSize = true;
            this.rb_TodosVazio.Location = new System.Drawing.Point(8, 77);
            this.rb_TodosVazio.Margin = new System.Windows.Forms.Padding(4);
            this.rb_TodosVazio.Name = "rb_TodosVazio";
            this.rb_TodosVazio.Size = new System.Drawing.Size(637, 25);
            this.rb_TodosVazio.TabIndex = 2;
            this.rb_TodosVazio.Text = "Todos da Listagem, exceto os que o campo  a ser alterado estiverem preenchidos";
            this.rb_TodosVazio.UseVisualStyleBackColor = true;
            // 
            // rb_Todos
            // 
            this.rb_Todos.AutoSize = true;
            this.rb_Todos.Location = new System.Drawing.Point(8, 51);
            this.rb_Todos.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Todos.Name = "rb_Todos";
            this.rb_Todos.Size = new System.Drawing.Size(171, 25);
            this.rb_Todos.TabIndex = 1;
            this.rb_Todos.Text = "Todos da Listagem";
            this.rb_Todos.UseVisualStyleBackColor = true;
            // 
            // rb_Apenas
            // 
            this.rb_Apenas.AutoSize = true;
            this.rb_Apenas.Checked = true;
            this.rb_Apenas.Location = new System.Drawing.Point(8, 25);
            this.rb_Apenas.Margin = new System.Windows.Forms.Padding(4);
            this.rb_Apenas.Name = "rb_Apenas";
            this.rb_Apenas.Size = new System.Drawing.Size(146, 25);
            this.rb_Apenas.TabIndex = 0;
            this.rb_Apenas.TabStop = true;
            this.rb_Apenas.Text = "Alterar apenas:";
            this.rb_Apenas.UseVisualStyleBackColor = true;
            // 
            // edtAltPara
            // 
            this.edtAltPara.Enabled = false;
            this.edtAltPara.Location = new System.Drawing.Point(14, 249);
            this.edtAltPara.Margin = new System.Windows.Forms.Padding(4);
            this.edtAltPara.Name = "edtAltPara";
            this.edtAltPara.Size = new System.Drawing.Size(685, 27);
            this.edtAltPara.TabIndex = 98;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 225);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 21);
            this.label1.TabIndex = 97;
            this.label1.Text = "Alterar para:";
            // 
            // btnConsAlter
            // 
            this.btnConsAlter.CpoCodigo = null;
            this.btnConsAlter.CpoDescricao = null;
            this.btnConsAlter.Image = ((System.Drawing.Image)(resources.GetObject("btnConsAlter.Image")));
            this.btnConsAlter.IndxCpoCodRet = 0;
            this.btnConsAlter.IndxCpoDescRet = 0;
            this.btnConsAlter.Location = new System.Drawing.Point(113, 221);
            this.btnConsAlter.Margin = new System.Windows.Forms.Padding(4);
            this.btnConsAlter.Name = "btnConsAlter";
            this.btnConsAlter.ObjConsSimples = null;
            this.btnConsAlter.ObjConsulta = null;
            this.btnConsAlter.Objetos = null;
            this.btnConsAlter.Size = new System.Drawing.Size(30, 27);
            this.btnConsAlter.TabIndex = 99;
            this.btnConsAlter.TabStop = false;
            this.btnConsAlter.UseVisualStyleBackColor = true;
            this.btnConsAlter.Visible = false;
            this.btnConsAlter.WherCons = "";
            this.btnConsAlter.Click += new System.EventHandler(this.btnConsAlter_Click);
            // 
            // frmAltContrSIAP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 354);
            this.Name = "frmAltContrSIAP";
            this.Text = "Alteração de Campo Integração SIAP";
            this.Shown += new System.EventHandler(this.frmAltContrSIAP_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbOpcE_Ou.ResumeLayout(false);
            this.gbOpcE_Ou.PerformLayout();
            this.ResumeLayout(false);
        }

        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons BtnUC;
        private System.Windows.Forms.TextBox edtDescCampo;
        private System.Windows.Forms.TextBox EdtCampo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbOpcE_Ou;
        private System.Windows.Forms.RadioButton rb_TodosVazio;
        private System.Windows.Forms.RadioButton rb_Todos;
        private System.Windows.Forms.RadioButton rb_Apenas;
        private System.Windows.Forms.TextBox edtAltPara;
        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnConsAlter;
    }
}
