/*
 * Edits the ConvenBB settings for PASEP: agreement number, agency without check digit and next
 * batch number. The constructor hooks showCadast to BefShowCad. showCadast runs the generic utils
 * binding and then points each of the three boxes at its ConvenBB column. btnNovo, btnExcluir and
 * btnLocalizar are hidden, which leaves btnSalvar, btnCancelar and btnFechar in view.
 */
namespace Folha.forms {
    using global::Folha.classes;
    using System.Windows.Forms;
    using static Componentes.SYRELIN.Bases.Tipos;

    public class frmPasepConf : frmCadastro {
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtConven;
        private Label label37;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtAgenc;
        private Label label1;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtRemes;
        private Label label2;
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.label37 = new System.Windows.Forms.Label();
            this.edtConven = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label1 = new System.Windows.Forms.Label();
            this.edtAgenc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.edtRemes = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(112, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(145, -7);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(183, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(216, -7);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(287, -7);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(255, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtRemes);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtAgenc);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtConven);
            this.panel1.Size = new System.Drawing.Size(333, 114);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 123);
            this.panel2.Size = new System.Drawing.Size(333, 32);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(22, 16);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(65, 16);
            this.label37.TabIndex = 112;
            this.label37.Text = "Convênio:";
            // 
            // edtConven
            // 
            this.edtConven.DataField = null;
            this.edtConven.Location = new System.Drawing.Point(88, 12);
            this.edtConven.Name = "edtConven";
            this.edtConven.ObjSource = null;
            this.edtConven.Size = new System.Drawing.Size(224, 23);
            this.edtConven.TabIndex = 111;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 16);
            this.label1.TabIndex = 114;
            this.label1.Text = "Ag.(S/Dig):";
            // 
            // edtAgenc
            // 
            this.edtAgenc.DataField = null;
            this.edtAgenc.Location = new System.Drawing.Point(88, 60);
            this.edtAgenc.Name = "edtAgenc";
            this.edtAgenc.ObjSource = null;
            this.edtAgenc.Size = new System.Drawing.Size(56, 23);
            this.edtAgenc.TabIndex = 113;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(151, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 16);
            this.label2.TabIndex = 116;
            this.label2.Text = "Prox. Remessa:";
            // 
            // edtRemes
            // 
            this.edtRemes.DataField = null;
            this.edtRemes.Location = new System.Drawing.Point(252, 60);
            this.edtRemes.Name = "edtRemes";
            this.edtRemes.ObjSource = null;
            this.edtRemes.Size = new System.Drawing.Size(60, 23);
            this.edtRemes.TabIndex = 115;
            // 
            // frmPasepConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 159);
            this.Name = "frmPasepConf";
            this.Text = "Configuração do PASEP";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        public frmPasepConf() {
            InitializeComponent();
            // edtRemes has the highest TabIndex (115), so it goes to ultCpo. edtConven, the first
            // box (111), goes to cpoDescr.
            ultCpo = edtRemes;
            cpoDescr = edtConven;
            BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
        }
        /// <summary>
        /// Objeto must be a ConvenBB, or each cast below throws InvalidCastException.
        /// </summary>
        private void showCadast() {
            classes.utils.setObjSrcRPMControl(Objeto, this);
            // Each field is bound to its ConvenBB column after the generic binding. The agency is
            // entered without check digit and Remessa holds the next batch number.
            edtConven.DataField = ((ConvenBB)Objeto).Convenio;
            edtAgenc.DataField = ((ConvenBB)Objeto).Agencia;
            edtRemes.DataField = ((ConvenBB)Objeto).Remessa;
        }
    }
}
