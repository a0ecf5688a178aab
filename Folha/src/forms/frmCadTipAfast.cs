/*
 * Edits leave-type records through the object the base form holds in Objeto, whose fields are
 * bound to the controls only once BefShowCad fires. From then on that object's insert and load
 * events fill the new key and the event name, and the base form's save and delete events run
 * checks that can cancel the action. A save can be stopped when the eSocial code is blank, and a
 * delete when the key is 500 or below. The Shown handler sets up the event lookup button and moves
 * focus to the description when the form opens in insert mode.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Registration screen for leave types. Objeto must be a TipoAfastam by the time BefShowCad
    /// fires, because showCadast casts it.
    /// </summary>
    public class frmCadTipAfast : frmCadastro
    {
        private Label label2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescr;
        private Label label1;
        private TextBox edtDescrEvt;
        private Label label4;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnTpEvt;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodEvt;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodTbl18;
        private Label label3;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnTb18;
        private System.ComponentModel.IContainer components = null;

        public frmCadTipAfast()
        {
            InitializeComponent();
            ultCpo = edtCodEvt;
            cpoDescr = edtDescr;

            // Field binding and insert hooks wait for BefShowCad, since the constructor never
            // reads Objeto.
            this.BefShowCad += new frmCadastro.BefShowCadEventHandler(this.showCadast);
            // Focus moves to the description when Novo is clicked, since the key is filled from
            // the sequence and not typed.
            this.btnNovo.Click += new System.EventHandler(this.clicNovo);
        }


        /// <summary>
        /// Runs through OnAfterLoadControl, attached in showCadast, so the read-only event name
        /// follows each record shown.
        /// </summary>
        private void aoCarrObjeto()
        {
            // An empty event code clears the description; otherwise the event is loaded by key to
            // show its name.
            if (!Objeto.fieldByName("CODIG_TIPEV", false).Value.ToString().Equals(""))
            {
                TipoEvento ObjSel1 = new TipoEvento();
                ObjSel1.Chave.Value = Objeto.fieldByName("CODIG_TIPEV", false).Value;
                // The key must be set first, because setVlrObjChave loads the event by that key
                // before its name is read.
                ObjSel1.setVlrObjChave();
                edtDescrEvt.Text = ObjSel1.Nome.Value.ToString();
                ObjSel1 = null;
            }
            else
                edtDescrEvt.Text = "";

        }

        private void clicNovo(System.Object sender, System.EventArgs e)
        {
            edtDescr.Focus();
        }

        /// <summary>
        /// Runs through OnBeforeInsert, so the key is taken from the sequence at save time and not
        /// when Novo is clicked.
        /// </summary>
        private void antInserir()
        {
            // Every new type gets the next sequential key and the same fixed flag and status
            // values.
            Objeto.fieldByName("CODIG_TIPAF", false).Value = classes.infoBD.getSequencial(Objeto.fieldByName("CODIG_TIPAF", false));
            Objeto.fieldByName("RAIS_TIPAF", false).Value = "2";
            Objeto.fieldByName("SUSPE_TIPAF", false).Value = "2";
            Objeto.fieldByName("SITUA_TIPAF", false).Value = "999";
        }

        private void showCadast()
        {
            Objeto.OnBeforeInsert += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            ((TipoAfastam)Objeto).OnAfterLoadControl += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);

            this.BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
            this.BefCcExc += new frmCadastro.BefCcExcEventHandler(antClicExcl);

            classes.utils.setObjSrcRPMControl(Objeto, this);

            // The code is shown in a label, so the user cannot edit the key.
            lblCodigo.DataField = Objeto.fieldByName("CODIG_TIPAF", false);
            edtCodTbl18.DataField = Objeto.fieldByName("TBL18_TIPAF", false);
            edtDescr.DataField = Objeto.fieldByName("DESCR_TIPAF", false);
            edtCodEvt.DataField = Objeto.fieldByName("CODIG_TIPEV", false);
        }

        private void antClicSalv(ref bool cancel)
        {
            // A blank eSocial code is kept only on explicit confirmation; the default button is
            // No, so pressing Enter cancels the save.
            if (edtCodTbl18.Text.Equals(""))
                if(MessageBox.Show("O código da tabela do ESocial nao foi informado." +
                    " Deseja mesmo deixar em branco e nao enviar esse tipo de afastamento?",
                    "Orion Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    cancel = true;
        }

        /// <summary>
        /// Example: key "12" gives 12, which is at most 500, so the delete is cancelled and the
        /// error message shown.
        /// </summary>
        private void antClicExcl(ref bool cancel)
        {
            // Codes up to 500 are protected: 500 cannot be deleted, 501 can.
            if (comum.Funcoes.StrToInt(Objeto.fieldByName("CODIG_TIPAF", false).Value.ToString()) <= 500)
            {
                cancel = true;
                Funcao.msgErroSimpl("Apenas tipo de afastamentos criados pela Instituição poderão ser excluidos!");
            }
        }

        private void frmCadTipAfast_Shown(object sender, EventArgs e)
        {
            // clicNovo ignores its arguments, so nulls are passed to give the same focus as
            // clicking Novo.
            if (TpAbert == Tipos.ShowFormCad.tpInserir)
                clicNovo(null, null);

            // Lookup result column 0 fills the event code and column 1 its description.
            btnTpEvt.ObjConsulta = new TipoEvento();
            btnTpEvt.IndxCpoCodRet = 0;
            btnTpEvt.IndxCpoDescRet = 1;
            btnTpEvt.CpoCodigo = edtCodEvt;
            btnTpEvt.CpoDescricao = edtDescrEvt;
        }

        private void btnTb18_Click(object sender, EventArgs e)
        {
            // Only the first element of the result is used; an empty value leaves the current code
            // unchanged.
            string codiSele = ESocial.getRegTab18(edtCodTbl18.Text.Trim())[0];
            if (!codiSele.Equals(""))
                edtCodTbl18.Text = codiSele;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out its own controls, this moves the inherited buttons and hides the
        /// search button by making it invisible. Only btnTb18 gets a Click handler here, while
        /// btnTpEvt is set up in the Shown handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadTipAfast));
            this.label2 = new System.Windows.Forms.Label();
            this.edtDescr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDescrEvt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnTpEvt = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtCodEvt = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.edtCodTbl18 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.btnTb18 = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            this.btnSalvar.Location = new System.Drawing.Point(183, 5);
            this.btnNovo.Location = new System.Drawing.Point(92, 5);
            this.btnCancelar.Location = new System.Drawing.Point(274, 5);
            this.btnExcluir.Location = new System.Drawing.Point(366, 5);
            this.btnLocalizar.Location = new System.Drawing.Point(369, -16);
            this.btnLocalizar.Visible = false;

            this.panel1.Controls.Add(this.btnTb18);
            this.panel1.Controls.Add(this.edtCodTbl18);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.edtCodEvt);
            this.panel1.Controls.Add(this.edtDescrEvt);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnTpEvt);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDescr);
            this.panel1.Size = new System.Drawing.Size(559, 234);

            this.panel2.Location = new System.Drawing.Point(4, 245);

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 77);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 21);
            this.label2.TabIndex = 127;
            this.label2.Text = "Descrição:";

            this.edtDescr.DataField = null;
            this.edtDescr.Location = new System.Drawing.Point(11, 99);
            this.edtDescr.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescr.Name = "edtDescr";
            this.edtDescr.ObjSource = null;
            this.edtDescr.Size = new System.Drawing.Size(532, 27);
            this.edtDescr.TabIndex = 126;

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 21);
            this.label1.TabIndex = 128;
            this.label1.Text = "Código:";

            this.edtDescrEvt.Location = new System.Drawing.Point(68, 180);
            this.edtDescrEvt.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescrEvt.Name = "edtDescrEvt";
            this.edtDescrEvt.ReadOnly = true;
            this.edtDescrEvt.Size = new System.Drawing.Size(475, 27);
            this.edtDescrEvt.TabIndex = 131;
            this.edtDescrEvt.TabStop = false;

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 157);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(158, 21);
            this.label4.TabIndex = 132;
            this.label4.Text = "Evento configurado:";

            this.btnTpEvt.CpoCodigo = null;
            this.btnTpEvt.CpoDescricao = null;
            this.btnTpEvt.Image = ((System.Drawing.Image)(resources.GetObject("btnTpEvt.Image")));
            this.btnTpEvt.IndxCpoCodRet = 0;
            this.btnTpEvt.IndxCpoDescRet = 0;
            this.btnTpEvt.Location = new System.Drawing.Point(165, 153);
            this.btnTpEvt.Margin = new System.Windows.Forms.Padding(4);
            this.btnTpEvt.Name = "btnTpEvt";
            this.btnTpEvt.ObjConsSimples = null;
            this.btnTpEvt.ObjConsulta = null;
            this.btnTpEvt.Objetos = null;
            this.btnTpEvt.Size = new System.Drawing.Size(30, 27);
            this.btnTpEvt.TabIndex = 133;
            this.btnTpEvt.TabStop = false;
            this.btnTpEvt.UseVisualStyleBackColor = true;
            this.btnTpEvt.WherCons = "";

            this.edtCodEvt.DataField = null;
            this.edtCodEvt.Location = new System.Drawing.Point(12, 180);
            this.edtCodEvt.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodEvt.Name = "edtCodEvt";
            this.edtCodEvt.ObjSource = null;
            this.edtCodEvt.Size = new System.Drawing.Size(62, 27);
            this.edtCodEvt.TabIndex = 134;

            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(11, 36);
            this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(132, 20);
            this.lblCodigo.TabIndex = 135;
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.edtCodTbl18.DataField = null;
            this.edtCodTbl18.Location = new System.Drawing.Point(181, 36);
            this.edtCodTbl18.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodTbl18.Name = "edtCodTbl18";
            this.edtCodTbl18.ObjSource = null;
            this.edtCodTbl18.Size = new System.Drawing.Size(62, 27);
            this.edtCodTbl18.TabIndex = 137;
            this.edtCodTbl18.TabStop = false;

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(179, 13);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 21);
            this.label3.TabIndex = 136;
            this.label3.Text = "Cod Esocial:";

            this.btnTb18.CpoCodigo = null;
            this.btnTb18.CpoDescricao = null;
            this.btnTb18.Image = ((System.Drawing.Image)(resources.GetObject("btnTb18.Image")));
            this.btnTb18.IndxCpoCodRet = 0;
            this.btnTb18.IndxCpoDescRet = 0;
            this.btnTb18.Location = new System.Drawing.Point(275, 9);
            this.btnTb18.Margin = new System.Windows.Forms.Padding(4);
            this.btnTb18.Name = "btnTb18";
            this.btnTb18.ObjConsSimples = null;
            this.btnTb18.ObjConsulta = null;
            this.btnTb18.Objetos = null;
            this.btnTb18.Size = new System.Drawing.Size(30, 27);
            this.btnTb18.TabIndex = 138;
            this.btnTb18.TabStop = false;
            this.btnTb18.UseVisualStyleBackColor = true;
            this.btnTb18.WherCons = "";
            this.btnTb18.Click += new System.EventHandler(this.btnTb18_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 288);
            this.Name = "frmCadTipAfast";
            this.Text = "Cadastro de Tipos de Afastamentos";
            this.Shown += new System.EventHandler(this.frmCadTipAfast_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
