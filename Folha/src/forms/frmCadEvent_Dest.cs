/*
 * Edits one Event_Dest record on a frmCadastro form, with the origin registration and event fixed
 * by the caller. The constructor stores those origin keys and subscribes showCadast to BefShowCad
 * and clicNovo to btnNovo.Click. showCadast hooks aoCarrObjeto to the object's OnAfterLoadControl
 * event and binds the three JalvoTix boxes to the destination registration, destination event and
 * observation fields. When the form is shown, an insert stamps the origin keys, and the two lookup
 * buttons are then pointed at Servidor and TipoEvento along with the code and name boxes they
 * fill. aoCarrObjeto then keeps the read-only name boxes in step with the codes loaded into the
 * controls.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms
{
    /// <summary>
    /// Links the origin registration and event, fixed by the caller, to a destination registration
    /// and event chosen here.
    /// </summary>
    public class frmCadEvent_Dest : frmCadastro
    {
        /// <summary>
        /// Origin event key and registration from the constructor. No control shows or edits them;
        /// clicNovo alone writes them into CodEvtOrig and CodVincOrig.
        /// </summary>
        private int FChavEvtOrig = 0;
        private string FMatrOrig = "";
        private IContainer components = null;
        private SYRELINBtnCons btnSV;
        private System.Windows.Forms.TextBox edtDescVinc;
        private System.Windows.Forms.Label label37;
        private JalvoTix edtCodVinc;
        private SYRELINBtnCons btnCodEvt;
        private System.Windows.Forms.TextBox edtDescEvt;
        private System.Windows.Forms.Label label1;
        private JalvoTix edtCodEvt;
        private System.Windows.Forms.Label label48;
        private JalvoTix edtObserv;

        public frmCadEvent_Dest(string matrOrig, int evtOrig)
        {
            InitializeComponent();
            FChavEvtOrig = evtOrig;
            FMatrOrig = matrOrig;
            // Binding waits for BefShowCad because showCadast needs Objeto cast to Event_Dest.
            BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        /// <summary>
        /// Origin keys are stamped on every new record. btnNovo is hidden in the designer, so this
        /// normally runs from the Shown handler on insert.
        /// </summary>
        private void clicNovo(object sender, EventArgs e)
        {
            // Focus goes to the destination registration box, the first field the user fills.
            edtCodVinc.Focus();
            ((Event_Dest)Objeto).CodVincOrig.Value = FMatrOrig;
            ((Event_Dest)Objeto).CodEvtOrig.Value = FChavEvtOrig;
        }

        /// <summary>
        /// Refreshes the read-only name boxes after the object loads into the controls. An empty
        /// code clears its box instead of running a lookup.
        /// </summary>
        private void aoCarrObjeto()
        {
            if (!((Event_Dest)Objeto).CodVincDest.Value.ToString().Equals(""))
            {
                Servidor lServi = new Servidor();
                // The Servidor is fetched by the destination registration as a string, and its
                // Nome fills edtDescVinc.
                lServi = lServi.getServidor(((Event_Dest)Objeto).CodVincDest.Value.ToString());
                edtDescVinc.Text = lServi.Nome.Value.ToString(); ;
                lServi = null;
            }
            else
                edtDescVinc.Text = "";

            if (!((Event_Dest)Objeto).CodEvtDest.Value.ToString().Equals(""))
            {
                TipoEvento lTipo = new TipoEvento();
                // The TipoEvento key is set from CodEvtDest, and setVlrObjChave loads the record
                // before Nome is read.
                lTipo.Chave.Value = ((Event_Dest)Objeto).CodEvtDest.Value;
                lTipo.setVlrObjChave();
                edtDescEvt.Text = lTipo.Nome.Value.ToString();
                lTipo = null;
            }
            else
                edtDescEvt.Text = "";
        }

        private void showCadast()
        {            
            ((Event_Dest)Objeto).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            classes.utils.setObjSrcRPMControl(Objeto, this);
            // Only the destination fields and Observ are bound to controls, so the origin fields
            // keep the values clicNovo stamped.
            edtCodVinc.DataField = (SYRELINField)((Event_Dest)Objeto).CodVincDest;
            edtCodEvt.DataField = (SYRELINField)((Event_Dest)Objeto).CodEvtDest;
            edtObserv.DataField = (SYRELINField)((Event_Dest)Objeto).Observ;
        }

        private void frmCadEvent_Dest_Shown(object sender, EventArgs e)
        {
            // Runs before the lookup buttons are configured, so the origin keys are in place even
            // if the user never uses a lookup.
            if (TpAbert == Tipos.ShowFormCad.tpInserir)
                clicNovo(null, null);
            // btnSV gets a fresh Servidor with indexes 1 and 3 and the edtCodVinc/edtDescVinc
            // pair. btnCodEvt below gets a TipoEvento with indexes 0 and 1 and the event pair.
            btnSV.ObjConsulta = new Servidor();
            btnSV.IndxCpoCodRet = 1;
            btnSV.IndxCpoDescRet = 3;
            btnSV.CpoCodigo = edtCodVinc;
            btnSV.CpoDescricao = edtDescVinc;
            btnCodEvt.ObjConsulta = new TipoEvento();
            btnCodEvt.IndxCpoCodRet = 0;
            btnCodEvt.IndxCpoDescRet = 1;
            btnCodEvt.CpoCodigo = edtCodEvt;
            btnCodEvt.CpoDescricao = edtDescEvt;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadEvent_Dest));
            this.edtDescVinc = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.edtCodVinc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnSV = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.btnCodEvt = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescEvt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtCodEvt = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label48 = new System.Windows.Forms.Label();
            this.edtObserv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(215, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(3, -9);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(286, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(82, -9);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(153, -9);
            this.btnLocalizar.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.edtObserv);
            this.panel1.Controls.Add(this.btnCodEvt);
            this.panel1.Controls.Add(this.edtDescEvt);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCodEvt);
            this.panel1.Controls.Add(this.btnSV);
            this.panel1.Controls.Add(this.edtDescVinc);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtCodVinc);
            this.panel1.Size = new System.Drawing.Size(435, 423);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 432);
            // 
            // edtDescVinc
            // 
            this.edtDescVinc.Location = new System.Drawing.Point(90, 36);
            this.edtDescVinc.Name = "edtDescVinc";
            this.edtDescVinc.ReadOnly = true;
            this.edtDescVinc.Size = new System.Drawing.Size(331, 23);
            this.edtDescVinc.TabIndex = 113;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(15, 16);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(198, 16);
            this.label37.TabIndex = 114;
            this.label37.Text = "Matrícula que receberá o evento:";
            // 
            // edtCodVinc
            // 
            this.edtCodVinc.DataField = null;
            this.edtCodVinc.Location = new System.Drawing.Point(18, 36);
            this.edtCodVinc.Name = "edtCodVinc";
            this.edtCodVinc.ObjSource = null;
            this.edtCodVinc.Size = new System.Drawing.Size(73, 23);
            this.edtCodVinc.TabIndex = 112;
            // 
            // btnSV
            // 
            this.btnSV.CpoCodigo = null;
            this.btnSV.CpoDescricao = null;
            this.btnSV.Image = ((System.Drawing.Image)(resources.GetObject("btnSV.Image")));
            this.btnSV.IndxCpoCodRet = 0;
            this.btnSV.IndxCpoDescRet = 0;
            this.btnSV.Location = new System.Drawing.Point(209, 11);
            this.btnSV.Name = "btnSV";
            this.btnSV.ObjConsSimples = null;
            this.btnSV.ObjConsulta = null;
            this.btnSV.Objetos = null;
            this.btnSV.Size = new System.Drawing.Size(23, 23);
            this.btnSV.TabIndex = 115;
            this.btnSV.TabStop = false;
            this.btnSV.UseVisualStyleBackColor = true;
            this.btnSV.WherCons = "";
            // 
            // btnCodEvt
            // 
            this.btnCodEvt.CpoCodigo = null;
            this.btnCodEvt.CpoDescricao = null;
            this.btnCodEvt.Image = ((System.Drawing.Image)(resources.GetObject("btnCodEvt.Image")));
            this.btnCodEvt.IndxCpoCodRet = 0;
            this.btnCodEvt.IndxCpoDescRet = 0;
            this.btnCodEvt.Location = new System.Drawing.Point(245, 81);
            this.btnCodEvt.Name = "btnCodEvt";
            this.btnCodEvt.ObjConsSimples = null;
            this.btnCodEvt.ObjConsulta = null;
            this.btnCodEvt.Objetos = null;
            this.btnCodEvt.Size = new System.Drawing.Size(23, 23);
            this.btnCodEvt.TabIndex = 119;
            this.btnCodEvt.TabStop = false;
            this.btnCodEvt.UseVisualStyleBackColor = true;
            this.btnCodEvt.WherCons = "";
            // 
            // edtDescEvt
            // 
            this.edtDescEvt.Location = new System.Drawing.Point(59, 106);
            this.edtDescEvt.Name = "edtDescEvt";
            this.edtDescEvt.ReadOnly = true;
            this.edtDescEvt.Size = new System.Drawing.Size(362, 23);
            this.edtDescEvt.TabIndex = 117;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 16);
            this.label1.TabIndex = 118;
            this.label1.Text = "Informe o Evento que receberá o valor:";
            // 
            // edtCodEvt
            // 
            this.edtCodEvt.DataField = null;
            this.edtCodEvt.Location = new System.Drawing.Point(18, 106);
            this.edtCodEvt.Name = "edtCodEvt";
            this.edtCodEvt.ObjSource = null;
            this.edtCodEvt.Size = new System.Drawing.Size(42, 23);
            this.edtCodEvt.TabIndex = 116;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(15, 142);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(80, 16);
            this.label48.TabIndex = 121;
            this.label48.Text = "Observação:";
            // 
            // edtObserv
            // 
            this.edtObserv.BackColor = System.Drawing.SystemColors.Window;
            this.edtObserv.DataField = null;
            this.edtObserv.Location = new System.Drawing.Point(16, 163);
            this.edtObserv.Multiline = true;
            this.edtObserv.Name = "edtObserv";
            this.edtObserv.ObjSource = null;
            this.edtObserv.Size = new System.Drawing.Size(405, 247);
            this.edtObserv.TabIndex = 120;
            // 
            // frmCadEvent_Dest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 468);
            this.Name = "frmCadEvent_Dest";
            this.Text = "Cadastrar destino de um evento";
            this.Shown += new System.EventHandler(this.frmCadEvent_Dest_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
