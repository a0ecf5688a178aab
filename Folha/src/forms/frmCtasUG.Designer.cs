namespace Folha.forms
{
    partial class frmCtasUG
    {
        private System.ComponentModel.IContainer components = null;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtDescBanco;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodBco;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtConta;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtAgencia;
        private System.Windows.Forms.Label label41;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtUltRemess;
        private System.Windows.Forms.Label label7;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodOrgao;
        private System.Windows.Forms.Label label6;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtConvCartao;
        private System.Windows.Forms.Label label5;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtConvConta;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnBanco;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCNPJ;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCtasUG));
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDescBanco = new System.Windows.Forms.TextBox();
            this.edtCodBco = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.edtConta = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.edtAgencia = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label41 = new System.Windows.Forms.Label();
            this.edtConvConta = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtConvCartao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtCodOrgao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtUltRemess = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.btnBanco = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtObs = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.edtCNPJ = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(301, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(372, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(209, -10);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(287, -12);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(445, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtCNPJ);
            this.panel1.Controls.Add(this.edtObs);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnBanco);
            this.panel1.Controls.Add(this.edtUltRemess);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtCodOrgao);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtConvCartao);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtConvConta);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtConta);
            this.panel1.Controls.Add(this.edtAgencia);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.edtDescBanco);
            this.panel1.Controls.Add(this.edtCodBco);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(523, 243);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 252);
            this.panel2.Size = new System.Drawing.Size(523, 32);
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(19, 28);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(97, 17);
            this.lblCodigo.TabIndex = 6;
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = "Código:";
            // 
            // edtDescBanco
            // 
            this.edtDescBanco.Location = new System.Drawing.Point(53, 72);
            this.edtDescBanco.Name = "edtDescBanco";
            this.edtDescBanco.ReadOnly = true;
            this.edtDescBanco.Size = new System.Drawing.Size(184, 23);
            this.edtDescBanco.TabIndex = 1;
            this.edtDescBanco.TabStop = false;
            // 
            // edtCodBco
            // 
            this.edtCodBco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodBco.DataField = null;
            this.edtCodBco.Location = new System.Drawing.Point(19, 72);
            this.edtCodBco.Name = "edtCodBco";
            this.edtCodBco.ObjSource = null;
            this.edtCodBco.Size = new System.Drawing.Size(35, 23);
            this.edtCodBco.TabIndex = 0;
            this.edtCodBco.Leave += new System.EventHandler(this.edtCodBco_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 16);
            this.label2.TabIndex = 117;
            this.label2.Text = "Banco:";
            // 
            // edtConta
            // 
            this.edtConta.DataField = null;
            this.edtConta.Location = new System.Drawing.Point(398, 72);
            this.edtConta.Name = "edtConta";
            this.edtConta.ObjSource = null;
            this.edtConta.Size = new System.Drawing.Size(111, 23);
            this.edtConta.TabIndex = 3;
            // 
            // edtAgencia
            // 
            this.edtAgencia.DataField = null;
            this.edtAgencia.Location = new System.Drawing.Point(347, 72);
            this.edtAgencia.Name = "edtAgencia";
            this.edtAgencia.ObjSource = null;
            this.edtAgencia.Size = new System.Drawing.Size(52, 23);
            this.edtAgencia.TabIndex = 2;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(346, 53);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(96, 16);
            this.label41.TabIndex = 120;
            this.label41.Text = "Agência/Conta:";
            // 
            // edtConvConta
            // 
            this.edtConvConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtConvConta.DataField = null;
            this.edtConvConta.Location = new System.Drawing.Point(19, 137);
            this.edtConvConta.Name = "edtConvConta";
            this.edtConvConta.ObjSource = null;
            this.edtConvConta.Size = new System.Drawing.Size(155, 23);
            this.edtConvConta.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 118);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 123;
            this.label3.Text = "Convênio (C/C):";
            // 
            // edtConvCartao
            // 
            this.edtConvCartao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtConvCartao.DataField = null;
            this.edtConvCartao.Location = new System.Drawing.Point(183, 137);
            this.edtConvCartao.Name = "edtConvCartao";
            this.edtConvCartao.ObjSource = null;
            this.edtConvCartao.Size = new System.Drawing.Size(155, 23);
            this.edtConvCartao.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(181, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(156, 16);
            this.label5.TabIndex = 125;
            this.label5.Text = "Cv.Cartao/Linha 2(Caixa):";
            // 
            // edtCodOrgao
            // 
            this.edtCodOrgao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodOrgao.DataField = null;
            this.edtCodOrgao.Location = new System.Drawing.Point(352, 137);
            this.edtCodOrgao.Name = "edtCodOrgao";
            this.edtCodOrgao.ObjSource = null;
            this.edtCodOrgao.Size = new System.Drawing.Size(72, 23);
            this.edtCodOrgao.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(350, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 16);
            this.label6.TabIndex = 127;
            this.label6.Text = "Cod Órgão:";
            // 
            // edtUltRemess
            // 
            this.edtUltRemess.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtUltRemess.DataField = null;
            this.edtUltRemess.Location = new System.Drawing.Point(434, 137);
            this.edtUltRemess.Name = "edtUltRemess";
            this.edtUltRemess.ObjSource = null;
            this.edtUltRemess.Size = new System.Drawing.Size(73, 23);
            this.edtUltRemess.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(431, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 16);
            this.label7.TabIndex = 129;
            this.label7.Text = "Últ.Remessa:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBanco
            // 
            this.btnBanco.CpoCodigo = null;
            this.btnBanco.CpoDescricao = null;
            this.btnBanco.Image = ((System.Drawing.Image)(resources.GetObject("btnBanco.Image")));
            this.btnBanco.IndxCpoCodRet = 0;
            this.btnBanco.IndxCpoDescRet = 0;
            this.btnBanco.Location = new System.Drawing.Point(58, 45);
            this.btnBanco.Name = "btnBanco";
            this.btnBanco.ObjConsSimples = null;
            this.btnBanco.ObjConsulta = null;
            this.btnBanco.Objetos = null;
            this.btnBanco.Size = new System.Drawing.Size(23, 23);
            this.btnBanco.TabIndex = 131;
            this.btnBanco.TabStop = false;
            this.btnBanco.UseVisualStyleBackColor = true;
            this.btnBanco.WherCons = "";
            // 
            // edtObs
            // 
            this.edtObs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObs.DataField = null;
            this.edtObs.Location = new System.Drawing.Point(164, 201);
            this.edtObs.Name = "edtObs";
            this.edtObs.ObjSource = null;
            this.edtObs.Size = new System.Drawing.Size(343, 23);
            this.edtObs.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(161, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 132;
            this.label4.Text = "Observação:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 182);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 16);
            this.label8.TabIndex = 135;
            this.label8.Text = "CNPJ:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtCNPJ
            // 
            this.edtCNPJ.DataField = null;
            this.edtCNPJ.Location = new System.Drawing.Point(19, 201);
            this.edtCNPJ.Mask = "99\\.999\\.999/9999-99";
            this.edtCNPJ.Name = "edtCNPJ";
            this.edtCNPJ.ObjSource = null;
            this.edtCNPJ.RemMask = false;
            this.edtCNPJ.Size = new System.Drawing.Size(132, 23);
            this.edtCNPJ.TabIndex = 8;
            // 
            // frmCtasUG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 288);
            this.Name = "frmCtasUG";
            this.Text = "Contas da Unidade Gestora";
            this.Shown += new System.EventHandler(this.frmCtasUG_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
