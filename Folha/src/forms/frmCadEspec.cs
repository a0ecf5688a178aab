/*
 * Edits the specialty code of a FuncEspec record, with a read-only box beside the code that shows
 * the matching Especialidade name. The constructor hooks showCadast to BefShowCad. showCadast
 * hooks aoCarrObjeto to the record's OnAfterLoadControl, runs the generic binding and then points
 * the code box at Espec. When the form is shown, the lookup button gets an Especialidade query
 * object and the two boxes to fill, and insert mode puts the cursor in the code box.
 */
namespace Folha.forms {
    using global::Folha.classes;
    using System;
    using System.Windows.Forms;

    public class frmCadEspec : frmCadastro {
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnEsp;
        private TextBox edtDescEsp;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodEsp;
        private Label label37;
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadEspec));
            this.btnEsp = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescEsp = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.edtCodEsp = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(189, 5);
            this.btnSalvar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(-5, -11);
            this.btnNovo.Margin = new System.Windows.Forms.Padding(5);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(280, 5);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(269, -11);
            this.btnExcluir.Margin = new System.Windows.Forms.Padding(5);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(360, -11);
            this.btnLocalizar.Margin = new System.Windows.Forms.Padding(5);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(373, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEsp);
            this.panel1.Controls.Add(this.edtDescEsp);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtCodEsp);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(476, 142);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 153);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(476, 38);
            // 
            // btnEsp
            // 
            this.btnEsp.CpoCodigo = null;
            this.btnEsp.CpoDescricao = null;
            this.btnEsp.Image = ((System.Drawing.Image)(resources.GetObject("btnEsp.Image")));
            this.btnEsp.IndxCpoCodRet = 0;
            this.btnEsp.IndxCpoDescRet = 0;
            this.btnEsp.Location = new System.Drawing.Point(301, 31);
            this.btnEsp.Margin = new System.Windows.Forms.Padding(4);
            this.btnEsp.Name = "btnEsp";
            this.btnEsp.ObjConsSimples = null;
            this.btnEsp.ObjConsulta = null;
            this.btnEsp.Objetos = null;
            this.btnEsp.Size = new System.Drawing.Size(30, 27);
            this.btnEsp.TabIndex = 111;
            this.btnEsp.TabStop = false;
            this.btnEsp.UseVisualStyleBackColor = true;
            this.btnEsp.WherCons = "";
            // 
            // edtDescEsp
            // 
            this.edtDescEsp.Location = new System.Drawing.Point(82, 61);
            this.edtDescEsp.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescEsp.Name = "edtDescEsp";
            this.edtDescEsp.ReadOnly = true;
            this.edtDescEsp.Size = new System.Drawing.Size(364, 27);
            this.edtDescEsp.TabIndex = 109;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(26, 37);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(280, 21);
            this.label37.TabIndex = 110;
            this.label37.Text = "Informe a Graduação/Especialidade:";
            // 
            // edtCodEsp
            // 
            this.edtCodEsp.DataField = null;
            this.edtCodEsp.Location = new System.Drawing.Point(30, 61);
            this.edtCodEsp.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodEsp.Name = "edtCodEsp";
            this.edtCodEsp.ObjSource = null;
            this.edtCodEsp.Size = new System.Drawing.Size(53, 27);
            this.edtCodEsp.TabIndex = 108;
            // 
            // frmCadEspec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 196);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmCadEspec";
            this.Text = "Cadastro de Graduações/Especialidades de Funcionários";
            this.Shown += new System.EventHandler(this.FrmCadEspecShown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        public frmCadEspec() {
            InitializeComponent();
            // edtDescEsp, the last tab-stopping box (TabIndex 109, after the code box at 108),
            // goes to ultCpo, and the code box goes to cpoDescr.
            ultCpo = edtDescEsp;
            cpoDescr = edtCodEsp;
            BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
            btnNovo.Click += new System.EventHandler(clicNovo);
        }
        private void aoCarrObjeto() {
            // Looks up the specialty name only when a code is set; an empty code clears the
            // description so no stale name from a previous record stays on screen.
            if (!(((FuncEspec)Objeto).Espec.Value).ToString().Equals("")) {
                // Nome is read only after the key has been copied from the record and
                // setVlrObjChave has been called on it.
                Especialidade e = new Especialidade();
                e.Chave.Value = ((FuncEspec)Objeto).Espec.Value;
                e.setVlrObjChave();
                edtDescEsp.Text = (e.Nome.Value).ToString();
                e = null;
            } else
                edtDescEsp.Text = "";
        }
        /// <summary>
        /// btnNovo is set invisible in InitializeComponent. FrmCadEspecShown also calls this
        /// handler directly with null arguments, which it never reads.
        /// </summary>
        private void clicNovo(object sender, System.EventArgs e) {
            edtCodEsp.Focus();
        }
        /// <summary>
        /// The handler is attached before the controls get their source, so the description is also
        /// filled for the record loaded during that binding. Objeto must be a FuncEspec, or the
        /// cast throws.
        /// </summary>
        private void showCadast() {
            ((FuncEspec)Objeto).OnAfterLoadControl += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);

            classes.utils.setObjSrcRPMControl(Objeto, this);
            // The code field is bound after the generic binding, so this explicit link to Espec is
            // the one left in place.
            edtCodEsp.DataField = ((FuncEspec)Objeto).Espec;
        }
        private void FrmCadEspecShown(object sender, System.EventArgs e) {
            // In search mode the cursor starts in the code field, as if a new entry were being
            // made.
            if (TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir) clicNovo(null, null);

            // Each Shown event gives the lookup a new Especialidade instance as its query object.
            btnEsp.ObjConsulta = new Especialidade();
            // Column 0 of the lookup result goes into the code field and column 1 into the
            // read-only description.
            btnEsp.IndxCpoCodRet = 0;
            btnEsp.IndxCpoDescRet = 1;
            // The designer leaves both target boxes null, so the lookup has nowhere to write its
            // result until this handler has run.
            btnEsp.CpoCodigo = this.edtCodEsp;
            btnEsp.CpoDescricao = this.edtDescEsp;
        }
    }
}
