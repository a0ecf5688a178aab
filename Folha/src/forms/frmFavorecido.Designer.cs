namespace Folha.forms
{
    partial class frmFavorecido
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
            this.lbl_lblCodigo = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.lbl_lblMatric = new System.Windows.Forms.Label();
            this.lblMatric = new System.Windows.Forms.Label();
            this.lbl_edtNome = new System.Windows.Forms.Label();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCPF = new System.Windows.Forms.Label();
            this.edtCPF = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtPasep = new System.Windows.Forms.Label();
            this.edtPasep = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtDtNasc = new System.Windows.Forms.Label();
            this.edtDtNasc = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtFone = new System.Windows.Forms.Label();
            this.edtFone = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtLogra = new System.Windows.Forms.Label();
            this.edtLogra = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtNumero = new System.Windows.Forms.Label();
            this.edtNumero = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtBairro = new System.Windows.Forms.Label();
            this.edtBairro = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCidade = new System.Windows.Forms.Label();
            this.edtCidade = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtUF = new System.Windows.Forms.Label();
            this.edtUF = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCEP = new System.Windows.Forms.Label();
            this.edtCEP = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtBanco = new System.Windows.Forms.Label();
            this.edtBanco = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtAgencia = new System.Windows.Forms.Label();
            this.edtAgencia = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtConta = new System.Windows.Forms.Label();
            this.edtConta = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_lblCodigo);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.lbl_lblMatric);
            this.panel1.Controls.Add(this.lblMatric);
            this.panel1.Controls.Add(this.lbl_edtNome);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.lbl_edtCPF);
            this.panel1.Controls.Add(this.edtCPF);
            this.panel1.Controls.Add(this.lbl_edtPasep);
            this.panel1.Controls.Add(this.edtPasep);
            this.panel1.Controls.Add(this.lbl_edtDtNasc);
            this.panel1.Controls.Add(this.edtDtNasc);
            this.panel1.Controls.Add(this.lbl_edtFone);
            this.panel1.Controls.Add(this.edtFone);
            this.panel1.Controls.Add(this.lbl_edtLogra);
            this.panel1.Controls.Add(this.edtLogra);
            this.panel1.Controls.Add(this.lbl_edtNumero);
            this.panel1.Controls.Add(this.edtNumero);
            this.panel1.Controls.Add(this.lbl_edtBairro);
            this.panel1.Controls.Add(this.edtBairro);
            this.panel1.Controls.Add(this.lbl_edtCidade);
            this.panel1.Controls.Add(this.edtCidade);
            this.panel1.Controls.Add(this.lbl_edtUF);
            this.panel1.Controls.Add(this.edtUF);
            this.panel1.Controls.Add(this.lbl_edtCEP);
            this.panel1.Controls.Add(this.edtCEP);
            this.panel1.Controls.Add(this.lbl_edtBanco);
            this.panel1.Controls.Add(this.edtBanco);
            this.panel1.Controls.Add(this.lbl_edtAgencia);
            this.panel1.Controls.Add(this.edtAgencia);
            this.panel1.Controls.Add(this.lbl_edtConta);
            this.panel1.Controls.Add(this.edtConta);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(640, 320);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 330);
            this.panel2.Size = new System.Drawing.Size(640, 32);
            // 
            // lbl_lblCodigo
            // 
            this.lbl_lblCodigo.AutoSize = true;
            this.lbl_lblCodigo.Location = new System.Drawing.Point(18, 10);
            this.lbl_lblCodigo.Name = "lbl_lblCodigo";
            this.lbl_lblCodigo.Text = "Código:";
            // 
            // lblCodigo
            // 
            this.lblCodigo.Location = new System.Drawing.Point(20, 30);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(100, 23);
            this.lblCodigo.DataField = null;
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_lblMatric
            // 
            this.lbl_lblMatric.AutoSize = true;
            this.lbl_lblMatric.Location = new System.Drawing.Point(198, 10);
            this.lbl_lblMatric.Name = "lbl_lblMatric";
            this.lbl_lblMatric.Text = "Matrícula (recibo):";
            // 
            // lblMatric
            // 
            this.lblMatric.Location = new System.Drawing.Point(200, 30);
            this.lblMatric.Name = "lblMatric";
            this.lblMatric.Size = new System.Drawing.Size(140, 23);
            this.lblMatric.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblMatric.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_edtNome
            // 
            this.lbl_edtNome.AutoSize = true;
            this.lbl_edtNome.Location = new System.Drawing.Point(18, 62);
            this.lbl_edtNome.Name = "lbl_edtNome";
            this.lbl_edtNome.Text = "Nome / Razão social:";
            // 
            // edtNome
            // 
            this.edtNome.Location = new System.Drawing.Point(20, 82);
            this.edtNome.Name = "edtNome";
            this.edtNome.Size = new System.Drawing.Size(600, 23);
            this.edtNome.DataField = null;
            this.edtNome.ObjSource = null;
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.TabIndex = 0;
            // 
            // lbl_edtCPF
            // 
            this.lbl_edtCPF.AutoSize = true;
            this.lbl_edtCPF.Location = new System.Drawing.Point(18, 114);
            this.lbl_edtCPF.Name = "lbl_edtCPF";
            this.lbl_edtCPF.Text = "CPF/CNPJ:";
            // 
            // edtCPF
            // 
            this.edtCPF.Location = new System.Drawing.Point(20, 134);
            this.edtCPF.Name = "edtCPF";
            this.edtCPF.Size = new System.Drawing.Size(150, 23);
            this.edtCPF.DataField = null;
            this.edtCPF.ObjSource = null;
            this.edtCPF.TabIndex = 1;
            // 
            // lbl_edtPasep
            // 
            this.lbl_edtPasep.AutoSize = true;
            this.lbl_edtPasep.Location = new System.Drawing.Point(188, 114);
            this.lbl_edtPasep.Name = "lbl_edtPasep";
            this.lbl_edtPasep.Text = "PIS/PASEP/NIT:";
            // 
            // edtPasep
            // 
            this.edtPasep.Location = new System.Drawing.Point(190, 134);
            this.edtPasep.Name = "edtPasep";
            this.edtPasep.Size = new System.Drawing.Size(130, 23);
            this.edtPasep.DataField = null;
            this.edtPasep.ObjSource = null;
            this.edtPasep.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtPasep.TabIndex = 2;
            // 
            // lbl_edtDtNasc
            // 
            this.lbl_edtDtNasc.AutoSize = true;
            this.lbl_edtDtNasc.Location = new System.Drawing.Point(338, 114);
            this.lbl_edtDtNasc.Name = "lbl_edtDtNasc";
            this.lbl_edtDtNasc.Text = "Nascimento:";
            // 
            // edtDtNasc
            // 
            this.edtDtNasc.Location = new System.Drawing.Point(340, 134);
            this.edtDtNasc.Name = "edtDtNasc";
            this.edtDtNasc.Size = new System.Drawing.Size(100, 23);
            this.edtDtNasc.DataField = null;
            this.edtDtNasc.ObjSource = null;
            this.edtDtNasc.Mask = "00/00/0000";
            this.edtDtNasc.TabIndex = 3;
            // 
            // lbl_edtFone
            // 
            this.lbl_edtFone.AutoSize = true;
            this.lbl_edtFone.Location = new System.Drawing.Point(458, 114);
            this.lbl_edtFone.Name = "lbl_edtFone";
            this.lbl_edtFone.Text = "Telefone:";
            // 
            // edtFone
            // 
            this.edtFone.Location = new System.Drawing.Point(460, 134);
            this.edtFone.Name = "edtFone";
            this.edtFone.Size = new System.Drawing.Size(160, 23);
            this.edtFone.DataField = null;
            this.edtFone.ObjSource = null;
            this.edtFone.TabIndex = 4;
            // 
            // lbl_edtLogra
            // 
            this.lbl_edtLogra.AutoSize = true;
            this.lbl_edtLogra.Location = new System.Drawing.Point(18, 166);
            this.lbl_edtLogra.Name = "lbl_edtLogra";
            this.lbl_edtLogra.Text = "Logradouro:";
            // 
            // edtLogra
            // 
            this.edtLogra.Location = new System.Drawing.Point(20, 186);
            this.edtLogra.Name = "edtLogra";
            this.edtLogra.Size = new System.Drawing.Size(460, 23);
            this.edtLogra.DataField = null;
            this.edtLogra.ObjSource = null;
            this.edtLogra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtLogra.TabIndex = 5;
            // 
            // lbl_edtNumero
            // 
            this.lbl_edtNumero.AutoSize = true;
            this.lbl_edtNumero.Location = new System.Drawing.Point(498, 166);
            this.lbl_edtNumero.Name = "lbl_edtNumero";
            this.lbl_edtNumero.Text = "Número:";
            // 
            // edtNumero
            // 
            this.edtNumero.Location = new System.Drawing.Point(500, 186);
            this.edtNumero.Name = "edtNumero";
            this.edtNumero.Size = new System.Drawing.Size(120, 23);
            this.edtNumero.DataField = null;
            this.edtNumero.ObjSource = null;
            this.edtNumero.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNumero.TabIndex = 6;
            // 
            // lbl_edtBairro
            // 
            this.lbl_edtBairro.AutoSize = true;
            this.lbl_edtBairro.Location = new System.Drawing.Point(18, 218);
            this.lbl_edtBairro.Name = "lbl_edtBairro";
            this.lbl_edtBairro.Text = "Bairro:";
            // 
            // edtBairro
            // 
            this.edtBairro.Location = new System.Drawing.Point(20, 238);
            this.edtBairro.Name = "edtBairro";
            this.edtBairro.Size = new System.Drawing.Size(240, 23);
            this.edtBairro.DataField = null;
            this.edtBairro.ObjSource = null;
            this.edtBairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtBairro.TabIndex = 7;
            // 
            // lbl_edtCidade
            // 
            this.lbl_edtCidade.AutoSize = true;
            this.lbl_edtCidade.Location = new System.Drawing.Point(278, 218);
            this.lbl_edtCidade.Name = "lbl_edtCidade";
            this.lbl_edtCidade.Text = "Cidade:";
            // 
            // edtCidade
            // 
            this.edtCidade.Location = new System.Drawing.Point(280, 238);
            this.edtCidade.Name = "edtCidade";
            this.edtCidade.Size = new System.Drawing.Size(230, 23);
            this.edtCidade.DataField = null;
            this.edtCidade.ObjSource = null;
            this.edtCidade.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCidade.TabIndex = 8;
            // 
            // lbl_edtUF
            // 
            this.lbl_edtUF.AutoSize = true;
            this.lbl_edtUF.Location = new System.Drawing.Point(528, 218);
            this.lbl_edtUF.Name = "lbl_edtUF";
            this.lbl_edtUF.Text = "UF:";
            // 
            // edtUF
            // 
            this.edtUF.Location = new System.Drawing.Point(530, 238);
            this.edtUF.Name = "edtUF";
            this.edtUF.Size = new System.Drawing.Size(40, 23);
            this.edtUF.DataField = null;
            this.edtUF.ObjSource = null;
            this.edtUF.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtUF.TabIndex = 9;
            // 
            // lbl_edtCEP
            // 
            this.lbl_edtCEP.AutoSize = true;
            this.lbl_edtCEP.Location = new System.Drawing.Point(18, 270);
            this.lbl_edtCEP.Name = "lbl_edtCEP";
            this.lbl_edtCEP.Text = "CEP:";
            // 
            // edtCEP
            // 
            this.edtCEP.Location = new System.Drawing.Point(20, 290);
            this.edtCEP.Name = "edtCEP";
            this.edtCEP.Size = new System.Drawing.Size(100, 23);
            this.edtCEP.DataField = null;
            this.edtCEP.ObjSource = null;
            this.edtCEP.Mask = "00000-000";
            this.edtCEP.TabIndex = 10;
            // 
            // lbl_edtBanco
            // 
            this.lbl_edtBanco.AutoSize = true;
            this.lbl_edtBanco.Location = new System.Drawing.Point(138, 270);
            this.lbl_edtBanco.Name = "lbl_edtBanco";
            this.lbl_edtBanco.Text = "Banco:";
            // 
            // edtBanco
            // 
            this.edtBanco.Location = new System.Drawing.Point(140, 290);
            this.edtBanco.Name = "edtBanco";
            this.edtBanco.Size = new System.Drawing.Size(70, 23);
            this.edtBanco.DataField = null;
            this.edtBanco.ObjSource = null;
            this.edtBanco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtBanco.TabIndex = 11;
            // 
            // lbl_edtAgencia
            // 
            this.lbl_edtAgencia.AutoSize = true;
            this.lbl_edtAgencia.Location = new System.Drawing.Point(228, 270);
            this.lbl_edtAgencia.Name = "lbl_edtAgencia";
            this.lbl_edtAgencia.Text = "Agência:";
            // 
            // edtAgencia
            // 
            this.edtAgencia.Location = new System.Drawing.Point(230, 290);
            this.edtAgencia.Name = "edtAgencia";
            this.edtAgencia.Size = new System.Drawing.Size(100, 23);
            this.edtAgencia.DataField = null;
            this.edtAgencia.ObjSource = null;
            this.edtAgencia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtAgencia.TabIndex = 12;
            // 
            // lbl_edtConta
            // 
            this.lbl_edtConta.AutoSize = true;
            this.lbl_edtConta.Location = new System.Drawing.Point(348, 270);
            this.lbl_edtConta.Name = "lbl_edtConta";
            this.lbl_edtConta.Text = "Conta:";
            // 
            // edtConta
            // 
            this.edtConta.Location = new System.Drawing.Point(350, 290);
            this.edtConta.Name = "edtConta";
            this.edtConta.Size = new System.Drawing.Size(170, 23);
            this.edtConta.DataField = null;
            this.edtConta.ObjSource = null;
            this.edtConta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtConta.TabIndex = 13;
            // 
            // frmFavorecido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 366);
            this.Name = "frmFavorecido";
            this.Text = "Cadastro de Favorecidos";
            this.Shown += new System.EventHandler(this.frmFavorecidoShown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label lbl_lblMatric;
        private System.Windows.Forms.Label lblMatric;
        private System.Windows.Forms.Label lbl_edtNome;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNome;
        private System.Windows.Forms.Label lbl_edtCPF;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCPF;
        private System.Windows.Forms.Label lbl_edtPasep;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtPasep;
        private System.Windows.Forms.Label lbl_edtDtNasc;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDtNasc;
        private System.Windows.Forms.Label lbl_edtFone;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtFone;
        private System.Windows.Forms.Label lbl_edtLogra;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtLogra;
        private System.Windows.Forms.Label lbl_edtNumero;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNumero;
        private System.Windows.Forms.Label lbl_edtBairro;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtBairro;
        private System.Windows.Forms.Label lbl_edtCidade;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCidade;
        private System.Windows.Forms.Label lbl_edtUF;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtUF;
        private System.Windows.Forms.Label lbl_edtCEP;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCEP;
        private System.Windows.Forms.Label lbl_edtBanco;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtBanco;
        private System.Windows.Forms.Label lbl_edtAgencia;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtAgencia;
        private System.Windows.Forms.Label lbl_edtConta;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtConta;
    }
}
