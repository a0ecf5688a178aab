namespace Folha.forms
{
    partial class frmInsti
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
            this.lbl_edtNome = new System.Windows.Forms.Label();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCNPJ = new System.Windows.Forms.Label();
            this.edtCNPJ = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtFone = new System.Windows.Forms.Label();
            this.edtFone = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCodMunic = new System.Windows.Forms.Label();
            this.edtCodMunic = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCnae = new System.Windows.Forms.Label();
            this.edtCnae = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtLogra = new System.Windows.Forms.Label();
            this.edtLogra = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtNumero = new System.Windows.Forms.Label();
            this.edtNumero = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtBairro = new System.Windows.Forms.Label();
            this.edtBairro = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtUF = new System.Windows.Forms.Label();
            this.edtUF = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCEP = new System.Windows.Forms.Label();
            this.edtCEP = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtNatJurid = new System.Windows.Forms.Label();
            this.edtNatJurid = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtFpas = new System.Windows.Forms.Label();
            this.edtFpas = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtOrgaoTCM = new System.Windows.Forms.Label();
            this.edtOrgaoTCM = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtMatOrdDesp = new System.Windows.Forms.Label();
            this.edtMatOrdDesp = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtMatChefRH = new System.Windows.Forms.Label();
            this.edtMatChefRH = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTipoUG = new System.Windows.Forms.Label();
            this.edtTipoUG = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtLeiNumer = new System.Windows.Forms.Label();
            this.edtLeiNumer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtLeiData = new System.Windows.Forms.Label();
            this.edtLeiData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_lblCodigo);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.lbl_edtNome);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.lbl_edtCNPJ);
            this.panel1.Controls.Add(this.edtCNPJ);
            this.panel1.Controls.Add(this.lbl_edtFone);
            this.panel1.Controls.Add(this.edtFone);
            this.panel1.Controls.Add(this.lbl_edtCodMunic);
            this.panel1.Controls.Add(this.edtCodMunic);
            this.panel1.Controls.Add(this.lbl_edtCnae);
            this.panel1.Controls.Add(this.edtCnae);
            this.panel1.Controls.Add(this.lbl_edtLogra);
            this.panel1.Controls.Add(this.edtLogra);
            this.panel1.Controls.Add(this.lbl_edtNumero);
            this.panel1.Controls.Add(this.edtNumero);
            this.panel1.Controls.Add(this.lbl_edtBairro);
            this.panel1.Controls.Add(this.edtBairro);
            this.panel1.Controls.Add(this.lbl_edtUF);
            this.panel1.Controls.Add(this.edtUF);
            this.panel1.Controls.Add(this.lbl_edtCEP);
            this.panel1.Controls.Add(this.edtCEP);
            this.panel1.Controls.Add(this.lbl_edtNatJurid);
            this.panel1.Controls.Add(this.edtNatJurid);
            this.panel1.Controls.Add(this.lbl_edtFpas);
            this.panel1.Controls.Add(this.edtFpas);
            this.panel1.Controls.Add(this.lbl_edtOrgaoTCM);
            this.panel1.Controls.Add(this.edtOrgaoTCM);
            this.panel1.Controls.Add(this.lbl_edtMatOrdDesp);
            this.panel1.Controls.Add(this.edtMatOrdDesp);
            this.panel1.Controls.Add(this.lbl_edtMatChefRH);
            this.panel1.Controls.Add(this.edtMatChefRH);
            this.panel1.Controls.Add(this.lbl_edtTipoUG);
            this.panel1.Controls.Add(this.edtTipoUG);
            this.panel1.Controls.Add(this.lbl_edtLeiNumer);
            this.panel1.Controls.Add(this.edtLeiNumer);
            this.panel1.Controls.Add(this.lbl_edtLeiData);
            this.panel1.Controls.Add(this.edtLeiData);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(640, 380);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 390);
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
            // lbl_edtNome
            // 
            this.lbl_edtNome.AutoSize = true;
            this.lbl_edtNome.Location = new System.Drawing.Point(18, 62);
            this.lbl_edtNome.Name = "lbl_edtNome";
            this.lbl_edtNome.Text = "Nome da instituição:";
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
            // lbl_edtCNPJ
            // 
            this.lbl_edtCNPJ.AutoSize = true;
            this.lbl_edtCNPJ.Location = new System.Drawing.Point(18, 114);
            this.lbl_edtCNPJ.Name = "lbl_edtCNPJ";
            this.lbl_edtCNPJ.Text = "CNPJ:";
            // 
            // edtCNPJ
            // 
            this.edtCNPJ.Location = new System.Drawing.Point(20, 134);
            this.edtCNPJ.Name = "edtCNPJ";
            this.edtCNPJ.Size = new System.Drawing.Size(150, 23);
            this.edtCNPJ.DataField = null;
            this.edtCNPJ.ObjSource = null;
            this.edtCNPJ.Mask = "00,000,000/0000-00";
            this.edtCNPJ.TabIndex = 1;
            // 
            // lbl_edtFone
            // 
            this.lbl_edtFone.AutoSize = true;
            this.lbl_edtFone.Location = new System.Drawing.Point(188, 114);
            this.lbl_edtFone.Name = "lbl_edtFone";
            this.lbl_edtFone.Text = "Telefone:";
            // 
            // edtFone
            // 
            this.edtFone.Location = new System.Drawing.Point(190, 134);
            this.edtFone.Name = "edtFone";
            this.edtFone.Size = new System.Drawing.Size(130, 23);
            this.edtFone.DataField = null;
            this.edtFone.ObjSource = null;
            this.edtFone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtFone.TabIndex = 2;
            // 
            // lbl_edtCodMunic
            // 
            this.lbl_edtCodMunic.AutoSize = true;
            this.lbl_edtCodMunic.Location = new System.Drawing.Point(338, 114);
            this.lbl_edtCodMunic.Name = "lbl_edtCodMunic";
            this.lbl_edtCodMunic.Text = "Cód. município (IBGE):";
            // 
            // edtCodMunic
            // 
            this.edtCodMunic.Location = new System.Drawing.Point(340, 134);
            this.edtCodMunic.Name = "edtCodMunic";
            this.edtCodMunic.Size = new System.Drawing.Size(130, 23);
            this.edtCodMunic.DataField = null;
            this.edtCodMunic.ObjSource = null;
            this.edtCodMunic.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodMunic.TabIndex = 3;
            // 
            // lbl_edtCnae
            // 
            this.lbl_edtCnae.AutoSize = true;
            this.lbl_edtCnae.Location = new System.Drawing.Point(488, 114);
            this.lbl_edtCnae.Name = "lbl_edtCnae";
            this.lbl_edtCnae.Text = "CNAE:";
            // 
            // edtCnae
            // 
            this.edtCnae.Location = new System.Drawing.Point(490, 134);
            this.edtCnae.Name = "edtCnae";
            this.edtCnae.Size = new System.Drawing.Size(130, 23);
            this.edtCnae.DataField = null;
            this.edtCnae.ObjSource = null;
            this.edtCnae.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCnae.TabIndex = 4;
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
            this.edtBairro.Size = new System.Drawing.Size(300, 23);
            this.edtBairro.DataField = null;
            this.edtBairro.ObjSource = null;
            this.edtBairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtBairro.TabIndex = 7;
            // 
            // lbl_edtUF
            // 
            this.lbl_edtUF.AutoSize = true;
            this.lbl_edtUF.Location = new System.Drawing.Point(338, 218);
            this.lbl_edtUF.Name = "lbl_edtUF";
            this.lbl_edtUF.Text = "UF:";
            // 
            // edtUF
            // 
            this.edtUF.Location = new System.Drawing.Point(340, 238);
            this.edtUF.Name = "edtUF";
            this.edtUF.Size = new System.Drawing.Size(50, 23);
            this.edtUF.DataField = null;
            this.edtUF.ObjSource = null;
            this.edtUF.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtUF.TabIndex = 8;
            // 
            // lbl_edtCEP
            // 
            this.lbl_edtCEP.AutoSize = true;
            this.lbl_edtCEP.Location = new System.Drawing.Point(408, 218);
            this.lbl_edtCEP.Name = "lbl_edtCEP";
            this.lbl_edtCEP.Text = "CEP:";
            // 
            // edtCEP
            // 
            this.edtCEP.Location = new System.Drawing.Point(410, 238);
            this.edtCEP.Name = "edtCEP";
            this.edtCEP.Size = new System.Drawing.Size(100, 23);
            this.edtCEP.DataField = null;
            this.edtCEP.ObjSource = null;
            this.edtCEP.Mask = "00000-000";
            this.edtCEP.TabIndex = 9;
            // 
            // lbl_edtNatJurid
            // 
            this.lbl_edtNatJurid.AutoSize = true;
            this.lbl_edtNatJurid.Location = new System.Drawing.Point(528, 218);
            this.lbl_edtNatJurid.Name = "lbl_edtNatJurid";
            this.lbl_edtNatJurid.Text = "Natureza jurídica:";
            // 
            // edtNatJurid
            // 
            this.edtNatJurid.Location = new System.Drawing.Point(530, 238);
            this.edtNatJurid.Name = "edtNatJurid";
            this.edtNatJurid.Size = new System.Drawing.Size(90, 23);
            this.edtNatJurid.DataField = null;
            this.edtNatJurid.ObjSource = null;
            this.edtNatJurid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNatJurid.TabIndex = 10;
            // 
            // lbl_edtFpas
            // 
            this.lbl_edtFpas.AutoSize = true;
            this.lbl_edtFpas.Location = new System.Drawing.Point(18, 270);
            this.lbl_edtFpas.Name = "lbl_edtFpas";
            this.lbl_edtFpas.Text = "FPAS:";
            // 
            // edtFpas
            // 
            this.edtFpas.Location = new System.Drawing.Point(20, 290);
            this.edtFpas.Name = "edtFpas";
            this.edtFpas.Size = new System.Drawing.Size(80, 23);
            this.edtFpas.DataField = null;
            this.edtFpas.ObjSource = null;
            this.edtFpas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtFpas.TabIndex = 11;
            // 
            // lbl_edtOrgaoTCM
            // 
            this.lbl_edtOrgaoTCM.AutoSize = true;
            this.lbl_edtOrgaoTCM.Location = new System.Drawing.Point(118, 270);
            this.lbl_edtOrgaoTCM.Name = "lbl_edtOrgaoTCM";
            this.lbl_edtOrgaoTCM.Text = "Órgão TCM:";
            // 
            // edtOrgaoTCM
            // 
            this.edtOrgaoTCM.Location = new System.Drawing.Point(120, 290);
            this.edtOrgaoTCM.Name = "edtOrgaoTCM";
            this.edtOrgaoTCM.Size = new System.Drawing.Size(90, 23);
            this.edtOrgaoTCM.DataField = null;
            this.edtOrgaoTCM.ObjSource = null;
            this.edtOrgaoTCM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtOrgaoTCM.TabIndex = 12;
            // 
            // lbl_edtMatOrdDesp
            // 
            this.lbl_edtMatOrdDesp.AutoSize = true;
            this.lbl_edtMatOrdDesp.Location = new System.Drawing.Point(228, 270);
            this.lbl_edtMatOrdDesp.Name = "lbl_edtMatOrdDesp";
            this.lbl_edtMatOrdDesp.Text = "Mat. ordenador despesa:";
            // 
            // edtMatOrdDesp
            // 
            this.edtMatOrdDesp.Location = new System.Drawing.Point(230, 290);
            this.edtMatOrdDesp.Name = "edtMatOrdDesp";
            this.edtMatOrdDesp.Size = new System.Drawing.Size(150, 23);
            this.edtMatOrdDesp.DataField = null;
            this.edtMatOrdDesp.ObjSource = null;
            this.edtMatOrdDesp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtMatOrdDesp.TabIndex = 13;
            // 
            // lbl_edtMatChefRH
            // 
            this.lbl_edtMatChefRH.AutoSize = true;
            this.lbl_edtMatChefRH.Location = new System.Drawing.Point(398, 270);
            this.lbl_edtMatChefRH.Name = "lbl_edtMatChefRH";
            this.lbl_edtMatChefRH.Text = "Mat. chefe do RH:";
            // 
            // edtMatChefRH
            // 
            this.edtMatChefRH.Location = new System.Drawing.Point(400, 290);
            this.edtMatChefRH.Name = "edtMatChefRH";
            this.edtMatChefRH.Size = new System.Drawing.Size(150, 23);
            this.edtMatChefRH.DataField = null;
            this.edtMatChefRH.ObjSource = null;
            this.edtMatChefRH.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtMatChefRH.TabIndex = 14;
            // 
            // lbl_edtTipoUG
            // 
            this.lbl_edtTipoUG.AutoSize = true;
            this.lbl_edtTipoUG.Location = new System.Drawing.Point(18, 322);
            this.lbl_edtTipoUG.Name = "lbl_edtTipoUG";
            this.lbl_edtTipoUG.Text = "Tipo da UG:";
            // 
            // edtTipoUG
            // 
            this.edtTipoUG.Location = new System.Drawing.Point(20, 342);
            this.edtTipoUG.Name = "edtTipoUG";
            this.edtTipoUG.Size = new System.Drawing.Size(60, 23);
            this.edtTipoUG.DataField = null;
            this.edtTipoUG.ObjSource = null;
            this.edtTipoUG.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtTipoUG.TabIndex = 15;
            // 
            // lbl_edtLeiNumer
            // 
            this.lbl_edtLeiNumer.AutoSize = true;
            this.lbl_edtLeiNumer.Location = new System.Drawing.Point(378, 322);
            this.lbl_edtLeiNumer.Name = "lbl_edtLeiNumer";
            this.lbl_edtLeiNumer.Text = "Nº do ato dos cargos:";
            // 
            // edtLeiNumer
            // 
            this.edtLeiNumer.Location = new System.Drawing.Point(380, 342);
            this.edtLeiNumer.Name = "edtLeiNumer";
            this.edtLeiNumer.Size = new System.Drawing.Size(110, 23);
            this.edtLeiNumer.DataField = null;
            this.edtLeiNumer.ObjSource = null;
            this.edtLeiNumer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtLeiNumer.TabIndex = 16;
            // 
            // lbl_edtLeiData
            // 
            this.lbl_edtLeiData.AutoSize = true;
            this.lbl_edtLeiData.Location = new System.Drawing.Point(508, 322);
            this.lbl_edtLeiData.Name = "lbl_edtLeiData";
            this.lbl_edtLeiData.Text = "Data do ato:";
            // 
            // edtLeiData
            // 
            this.edtLeiData.Location = new System.Drawing.Point(510, 342);
            this.edtLeiData.Name = "edtLeiData";
            this.edtLeiData.Size = new System.Drawing.Size(100, 23);
            this.edtLeiData.DataField = null;
            this.edtLeiData.ObjSource = null;
            this.edtLeiData.Mask = "00/00/0000";
            this.edtLeiData.TabIndex = 17;
            // 
            // frmInsti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 426);
            this.Name = "frmInsti";
            this.Text = "Cadastro da Instituição";
            this.Shown += new System.EventHandler(this.frmInstiShown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label lbl_edtNome;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNome;
        private System.Windows.Forms.Label lbl_edtCNPJ;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCNPJ;
        private System.Windows.Forms.Label lbl_edtFone;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtFone;
        private System.Windows.Forms.Label lbl_edtCodMunic;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodMunic;
        private System.Windows.Forms.Label lbl_edtCnae;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCnae;
        private System.Windows.Forms.Label lbl_edtLogra;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtLogra;
        private System.Windows.Forms.Label lbl_edtNumero;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNumero;
        private System.Windows.Forms.Label lbl_edtBairro;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtBairro;
        private System.Windows.Forms.Label lbl_edtUF;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtUF;
        private System.Windows.Forms.Label lbl_edtCEP;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCEP;
        private System.Windows.Forms.Label lbl_edtNatJurid;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNatJurid;
        private System.Windows.Forms.Label lbl_edtFpas;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtFpas;
        private System.Windows.Forms.Label lbl_edtOrgaoTCM;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtOrgaoTCM;
        private System.Windows.Forms.Label lbl_edtMatOrdDesp;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatOrdDesp;
        private System.Windows.Forms.Label lbl_edtMatChefRH;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatChefRH;
        private System.Windows.Forms.Label lbl_edtTipoUG;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipoUG;
        private System.Windows.Forms.Label lbl_edtLeiNumer;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtLeiNumer;
        private System.Windows.Forms.Label lbl_edtLeiData;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtLeiData;
    }
}
