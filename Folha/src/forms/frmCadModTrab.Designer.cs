using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms
{
    public class frmCadModTrab : frmCadastro
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmCadModTrab()
        {
            InitializeComponent();
            ultCpo = edtObserv;
            cpoDescr = edtCodModal;

            BefShowCad += new BefShowCadEventHandler(showCadast);

            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void aoCarrObjeto()
        {
            if (!((global::Folha.FuncModTrab)Objeto).fieldByName("CODIG_MODAL", false).ToString().Equals(""))
            {
                global::Folha.ModTrabalho lModTrab = new global::Folha.ModTrabalho();
                lModTrab.Chave.Value = ((global::Folha.FuncModTrab)Objeto).fieldByName("CODIG_MODAL", false).Value;
                lModTrab.setVlrObjChave();
                edtDescModal.Text = lModTrab.Nome.Value.ToString();
                lModTrab = null;
            }
            else
                edtDescModal.Text = "";
        }

        private void clicNovo(object sender, EventArgs e)
        {
            this.edtCodModal.Focus();
            this.edtInicModal.Text = Componentes.SYRELIN.Bases.Funcao.getData(((global::Folha.FuncModTrab)Objeto).ExecBco).ToString("dd/MM/yyyy");
        }

        private void showCadast()
        {
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
            ((global::Folha.FuncModTrab)Objeto).OnAfterLoadControl += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            classes.utils.setObjSrcRPMControl(Objeto, this);

            this.edtCodModal.DataField = ((global::Folha.FuncModTrab)Objeto).fieldByName("CODIG_MODAL", false);
            this.edtInicModal.DataField = ((global::Folha.FuncModTrab)Objeto).fieldByName("INICI_MODAL", false);
            this.edtFinalModal.DataField = ((global::Folha.FuncModTrab)Objeto).fieldByName("FINAL_MODAL", false);
            this.edtAto.DataField = ((global::Folha.FuncModTrab)Objeto).fieldByName("ATO_MODAL", false);
            this.edtObserv.DataField = ((global::Folha.FuncModTrab)Objeto).fieldByName("OBSER_MODAL", false);
        }

        private void antClicSalv(ref bool cancel)
        {
            this.ActiveControl = null;
            if (comum.Funcoes.StrToInt(this.edtCodModal.Text) == 0)
            {
                cancel = true;
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Codigo da modalidade invalido");
                this.edtCodModal.Focus();
            }
            else if (!Componentes.SYRELIN.Bases.Funcao.valData(this.edtInicModal.Text))
            {
                MessageBox.Show("Favor preencher a data inicial!!!");
                cancel = true;
                this.edtInicModal.Focus();
            }
            else if (!Componentes.SYRELIN.Bases.Funcao.valData(this.edtFinalModal.Text))
            {
                MessageBox.Show("Favor preencher a data final!!!");
                cancel = true;
                this.edtFinalModal.Focus();
            }
            else if (comum.Funcoes.StrToDate(this.edtFinalModal.Text) < comum.Funcoes.StrToDate(this.edtInicModal.Text))
            {
                MessageBox.Show("A data final não poderá ser menor que a inicial!!!");
                cancel = true;
                this.edtFinalModal.Focus();
            }
        }

        private void frmCadModTrab_Shown(object sender, EventArgs e)
        {
            if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir)
                clicNovo(null, null);

            btnModTrab.ObjConsulta = new global::Folha.ModTrabalho();
            btnModTrab.IndxCpoCodRet = 0;
            btnModTrab.IndxCpoDescRet = 1;
            btnModTrab.CpoCodigo = edtCodModal;
            btnModTrab.CpoDescricao = edtDescModal;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadModTrab));
            this.label4 = new System.Windows.Forms.Label();
            this.edtAto = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.edtFinalModal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.edtInicModal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.edtObserv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnModTrab = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescModal = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.edtCodModal = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(407, 5);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(4, -14);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(498, 5);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(278, -14);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(369, -14);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(597, 5);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtAto);
            this.panel1.Controls.Add(this.edtFinalModal);
            this.panel1.Controls.Add(this.edtInicModal);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.edtObserv);
            this.panel1.Controls.Add(this.btnModTrab);
            this.panel1.Controls.Add(this.edtDescModal);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtCodModal);
            this.panel1.Size = new System.Drawing.Size(699, 316);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 327);
            this.panel2.Size = new System.Drawing.Size(699, 38);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(337, 89);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 21);
            this.label4.TabIndex = 140;
            this.label4.Text = "Ato:";
            // 
            // edtAto
            // 
            this.edtAto.DataField = null;
            this.edtAto.Location = new System.Drawing.Point(341, 110);
            this.edtAto.Margin = new System.Windows.Forms.Padding(4);
            this.edtAto.Name = "edtAto";
            this.edtAto.ObjSource = null;
            this.edtAto.Size = new System.Drawing.Size(341, 27);
            this.edtAto.TabIndex = 134;
            // 
            // edtFinalModal
            // 
            this.edtFinalModal.DataField = null;
            this.edtFinalModal.Location = new System.Drawing.Point(112, 108);
            this.edtFinalModal.Margin = new System.Windows.Forms.Padding(4);
            this.edtFinalModal.Mask = "99/99/9999";
            this.edtFinalModal.Name = "edtFinalModal";
            this.edtFinalModal.ObjSource = null;
            this.edtFinalModal.RemMask = false;
            this.edtFinalModal.Size = new System.Drawing.Size(98, 27);
            this.edtFinalModal.TabIndex = 133;
            // 
            // edtInicModal
            // 
            this.edtInicModal.DataField = null;
            this.edtInicModal.Location = new System.Drawing.Point(17, 108);
            this.edtInicModal.Margin = new System.Windows.Forms.Padding(4);
            this.edtInicModal.Mask = "99/99/9999";
            this.edtInicModal.Name = "edtInicModal";
            this.edtInicModal.ObjSource = null;
            this.edtInicModal.RemMask = false;
            this.edtInicModal.Size = new System.Drawing.Size(98, 27);
            this.edtInicModal.TabIndex = 132;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 86);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 21);
            this.label1.TabIndex = 139;
            this.label1.Text = "Período:";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(14, 151);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(103, 21);
            this.label48.TabIndex = 138;
            this.label48.Text = "Observação:";
            // 
            // edtObserv
            // 
            this.edtObserv.BackColor = System.Drawing.Color.Yellow;
            this.edtObserv.DataField = null;
            this.edtObserv.Location = new System.Drawing.Point(15, 176);
            this.edtObserv.Margin = new System.Windows.Forms.Padding(4);
            this.edtObserv.Multiline = true;
            this.edtObserv.Name = "edtObserv";
            this.edtObserv.ObjSource = null;
            this.edtObserv.Size = new System.Drawing.Size(666, 120);
            this.edtObserv.TabIndex = 135;
            // 
            // btnModTrab
            // 
            this.btnModTrab.CpoCodigo = null;
            this.btnModTrab.CpoDescricao = null;
            this.btnModTrab.Image = ((System.Drawing.Image)(resources.GetObject("btnModTrab.Image")));
            this.btnModTrab.IndxCpoCodRet = 0;
            this.btnModTrab.IndxCpoDescRet = 0;
            this.btnModTrab.Location = new System.Drawing.Point(206, 15);
            this.btnModTrab.Margin = new System.Windows.Forms.Padding(4);
            this.btnModTrab.Name = "btnModTrab";
            this.btnModTrab.ObjConsSimples = null;
            this.btnModTrab.ObjConsulta = null;
            this.btnModTrab.Objetos = null;
            this.btnModTrab.Size = new System.Drawing.Size(30, 27);
            this.btnModTrab.TabIndex = 137;
            this.btnModTrab.TabStop = false;
            this.btnModTrab.UseVisualStyleBackColor = true;
            this.btnModTrab.WherCons = "";
            // 
            // edtDescModal
            // 
            this.edtDescModal.Location = new System.Drawing.Point(74, 42);
            this.edtDescModal.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescModal.Name = "edtDescModal";
            this.edtDescModal.ReadOnly = true;
            this.edtDescModal.Size = new System.Drawing.Size(607, 27);
            this.edtDescModal.TabIndex = 131;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(17, 21);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(193, 21);
            this.label37.TabIndex = 136;
            this.label37.Text = "Modalidade de Trabalho:";
            // 
            // edtCodModal
            // 
            this.edtCodModal.DataField = null;
            this.edtCodModal.Location = new System.Drawing.Point(21, 42);
            this.edtCodModal.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodModal.Name = "edtCodModal";
            this.edtCodModal.ObjSource = null;
            this.edtCodModal.Size = new System.Drawing.Size(53, 27);
            this.edtCodModal.TabIndex = 130;
            // 
            // frmCadModTrab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 370);
            this.Name = "frmCadModTrab";
            this.Text = "Cadastro de Modalidades de Trabalho";
            this.Shown += new System.EventHandler(this.frmCadModTrab_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private JalvoTix edtAto;
        private SYRELINMaskEdit edtFinalModal;
        private SYRELINMaskEdit edtInicModal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label48;
        private JalvoTix edtObserv;
        private SYRELINBtnCons btnModTrab;
        private System.Windows.Forms.TextBox edtDescModal;
        private System.Windows.Forms.Label label37;
        private JalvoTix edtCodModal;
    }
}
