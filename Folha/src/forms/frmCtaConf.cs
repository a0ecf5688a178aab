/*
 * Edits a ConvenBB record holding the on-line account agreement: process, agency and account with
 * check digits, MCI, Setex and next batch number. The constructor hooks showCadast to BefShowCad.
 * showCadast first runs the generic utils binding and then points each of the six boxes at its
 * ConvenBB column, so those links are the last ones set. btnNovo, btnExcluir and btnLocalizar are
 * hidden and placed above the panel edge, which leaves btnSalvar, btnCancelar and btnFechar in
 * view.
 */
namespace Folha.forms {
    using global::Folha.classes;
    using System.Windows.Forms;
    using static Componentes.SYRELIN.Bases.Tipos;

    public class frmCtaConf : frmCadastro {
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMCI;
        private Label label4;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtSetex;
        private Label label5;
        private Label label3;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtProcess;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtConta;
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
            this.label2 = new System.Windows.Forms.Label();
            this.edtConta = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label1 = new System.Windows.Forms.Label();
            this.edtAgenc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label37 = new System.Windows.Forms.Label();
            this.edtProcess = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtMCI = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtRemes = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtSetex = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(130, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(74, -12);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(201, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(166, -12);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(237, -12);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(273, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtRemes);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtSetex);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtMCI);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtConta);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtAgenc);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtProcess);
            this.panel1.Size = new System.Drawing.Size(355, 201);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 210);
            this.panel2.Size = new System.Drawing.Size(355, 32);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(146, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 122;
            this.label2.Text = "Conta(C/Dig.):";
            // 
            // edtConta
            // 
            this.edtConta.DataField = null;
            this.edtConta.Location = new System.Drawing.Point(237, 64);
            this.edtConta.Name = "edtConta";
            this.edtConta.ObjSource = null;
            this.edtConta.Size = new System.Drawing.Size(103, 23);
            this.edtConta.TabIndex = 121;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 16);
            this.label1.TabIndex = 120;
            this.label1.Text = "Ag.(C/Díg.):";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtAgenc
            // 
            this.edtAgenc.DataField = null;
            this.edtAgenc.Location = new System.Drawing.Point(85, 64);
            this.edtAgenc.Name = "edtAgenc";
            this.edtAgenc.ObjSource = null;
            this.edtAgenc.Size = new System.Drawing.Size(56, 23);
            this.edtAgenc.TabIndex = 119;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(19, 21);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(64, 16);
            this.label37.TabIndex = 118;
            this.label37.Text = "Processo:";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtProcess
            // 
            this.edtProcess.DataField = null;
            this.edtProcess.Location = new System.Drawing.Point(85, 17);
            this.edtProcess.Name = "edtProcess";
            this.edtProcess.ObjSource = null;
            this.edtProcess.Size = new System.Drawing.Size(255, 23);
            this.edtProcess.TabIndex = 117;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(48, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 16);
            this.label4.TabIndex = 124;
            this.label4.Text = "MCI:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtMCI
            // 
            this.edtMCI.DataField = null;
            this.edtMCI.Location = new System.Drawing.Point(85, 111);
            this.edtMCI.Name = "edtMCI";
            this.edtMCI.ObjSource = null;
            this.edtMCI.Size = new System.Drawing.Size(255, 23);
            this.edtMCI.TabIndex = 123;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(155, 163);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 16);
            this.label3.TabIndex = 128;
            this.label3.Text = "Próxima Remessa:";
            // 
            // edtRemes
            // 
            this.edtRemes.DataField = null;
            this.edtRemes.Location = new System.Drawing.Point(272, 158);
            this.edtRemes.Name = "edtRemes";
            this.edtRemes.ObjSource = null;
            this.edtRemes.Size = new System.Drawing.Size(68, 23);
            this.edtRemes.TabIndex = 127;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 162);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 16);
            this.label5.TabIndex = 126;
            this.label5.Text = "Setex:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtSetex
            // 
            this.edtSetex.DataField = null;
            this.edtSetex.Location = new System.Drawing.Point(85, 158);
            this.edtSetex.Name = "edtSetex";
            this.edtSetex.ObjSource = null;
            this.edtSetex.Size = new System.Drawing.Size(56, 23);
            this.edtSetex.TabIndex = 125;
            // 
            // frmCtaConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 246);
            this.Name = "frmCtaConf";
            this.Text = "Configuração do Convênio C/C On-Line";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        public frmCtaConf() {
            InitializeComponent();
            // edtRemes has the highest TabIndex (127), so it goes to ultCpo. edtProcess, the first
            // box (117), goes to cpoDescr.
            ultCpo = edtRemes;
            cpoDescr = edtProcess;
            BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
        }

        /// <summary>
        /// This uses the same ConvenBB type as the PASEP screen, with three extra columns. Objeto
        /// must be a ConvenBB, or the casts throw.
        /// </summary>
        private void showCadast() {
            classes.utils.setObjSrcRPMControl(Objeto, this);
            // The field labelled "Processo" stores its value in the Convenio column.
            edtProcess.DataField = ((ConvenBB)Objeto).Convenio;
            edtAgenc.DataField = ((ConvenBB)Objeto).Agencia;
            edtRemes.DataField = ((ConvenBB)Objeto).Remessa;
            // Here the agency and the account are entered with their check digits, unlike the
            // PASEP screen.
            edtConta.DataField = ((ConvenBB)Objeto).Conta;
            edtMCI.DataField = ((ConvenBB)Objeto).Mci;
            edtSetex.DataField = ((ConvenBB)Objeto).Setex;
        }
    }
}
