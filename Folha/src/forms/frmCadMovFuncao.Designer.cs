namespace Folha.forms
{
    partial class frmCadMovFuncao
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadMovFuncao));
            this.edtDescFuncao = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.edtCodFuncao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.edtDataInic = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.edtDataFim = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.edtObserv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnFuncao = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.label2 = new System.Windows.Forms.Label();
            this.edtAto = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(336, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(407, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(79, 4);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(150, 4);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(480, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtAto);
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.edtObserv);
            this.panel1.Controls.Add(this.edtDataFim);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDataInic);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.btnFuncao);
            this.panel1.Controls.Add(this.edtDescFuncao);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtCodFuncao);
            this.panel1.Size = new System.Drawing.Size(558, 307);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 316);
            this.panel2.Size = new System.Drawing.Size(558, 32);
            // 
            // edtDescFuncao
            // 
            this.edtDescFuncao.Location = new System.Drawing.Point(54, 31);
            this.edtDescFuncao.Name = "edtDescFuncao";
            this.edtDescFuncao.ReadOnly = true;
            this.edtDescFuncao.Size = new System.Drawing.Size(320, 23);
            this.edtDescFuncao.TabIndex = 1;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(11, 11);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(114, 16);
            this.label37.TabIndex = 118;
            this.label37.Text = "Informe a Função:";
            // 
            // edtCodFuncao
            // 
            this.edtCodFuncao.DataField = null;
            this.edtCodFuncao.Location = new System.Drawing.Point(14, 31);
            this.edtCodFuncao.Name = "edtCodFuncao";
            this.edtCodFuncao.ObjSource = null;
            this.edtCodFuncao.Size = new System.Drawing.Size(42, 23);
            this.edtCodFuncao.TabIndex = 0;
            // 
            // edtDataInic
            // 
            this.edtDataInic.DataField = null;
            this.edtDataInic.Location = new System.Drawing.Point(388, 31);
            this.edtDataInic.Mask = "99/99/9999";
            this.edtDataInic.Name = "edtDataInic";
            this.edtDataInic.ObjSource = null;
            this.edtDataInic.RemMask = false;
            this.edtDataInic.Size = new System.Drawing.Size(74, 23);
            this.edtDataInic.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(386, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 16);
            this.label14.TabIndex = 121;
            this.label14.Text = "Data Inicial:";
            // 
            // edtDataFim
            // 
            this.edtDataFim.DataField = null;
            this.edtDataFim.Location = new System.Drawing.Point(471, 31);
            this.edtDataFim.Mask = "99/99/9999";
            this.edtDataFim.Name = "edtDataFim";
            this.edtDataFim.ObjSource = null;
            this.edtDataFim.RemMask = false;
            this.edtDataFim.Size = new System.Drawing.Size(74, 23);
            this.edtDataFim.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(469, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 16);
            this.label1.TabIndex = 123;
            this.label1.Text = "Data Final:";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(13, 99);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(80, 16);
            this.label48.TabIndex = 125;
            this.label48.Text = "Observação:";
            // 
            // edtObserv
            // 
            this.edtObserv.BackColor = System.Drawing.Color.Yellow;
            this.edtObserv.DataField = null;
            this.edtObserv.Location = new System.Drawing.Point(14, 120);
            this.edtObserv.Multiline = true;
            this.edtObserv.Name = "edtObserv";
            this.edtObserv.ObjSource = null;
            this.edtObserv.Size = new System.Drawing.Size(531, 174);
            this.edtObserv.TabIndex = 5;
            // 
            // btnFuncao
            // 
            this.btnFuncao.CpoCodigo = null;
            this.btnFuncao.CpoDescricao = null;
            this.btnFuncao.Image = ((System.Drawing.Image)(resources.GetObject("btnFuncao.Image")));
            this.btnFuncao.IndxCpoCodRet = 0;
            this.btnFuncao.IndxCpoDescRet = 0;
            this.btnFuncao.Location = new System.Drawing.Point(122, 6);
            this.btnFuncao.Name = "btnFuncao";
            this.btnFuncao.ObjConsSimples = null;
            this.btnFuncao.ObjConsulta = null;
            this.btnFuncao.Objetos = ((Componentes.SYRELIN.Bases.SYRELINConsSimples[])(null));
            this.btnFuncao.Size = new System.Drawing.Size(23, 23);
            this.btnFuncao.TabIndex = 119;
            this.btnFuncao.TabStop = false;
            this.btnFuncao.UseVisualStyleBackColor = true;
            this.btnFuncao.WherCons = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(262, 16);
            this.label2.TabIndex = 127;
            this.label2.Text = "Ato (Portaria, Decreto ou outro documento):";
            // 
            // edtAto
            // 
            this.edtAto.DataField = null;
            this.edtAto.Location = new System.Drawing.Point(276, 65);
            this.edtAto.Name = "edtAto";
            this.edtAto.ObjSource = null;
            this.edtAto.Size = new System.Drawing.Size(94, 23);
            this.edtAto.TabIndex = 4;
            // 
            // frmCadMovFuncao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 352);
            this.Name = "frmCadMovFuncao";
            this.Text = "Cadastro de nomeação";
            this.Shown += new System.EventHandler(this.frmCadMovFuncao_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
