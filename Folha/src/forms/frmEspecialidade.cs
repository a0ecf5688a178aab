/*
 * Edits degree/specialty records through the frmCadastro base by binding lblCodigo, edtDescricao
 * and edtCodSiopeEspec to fields of a single Especialidade instance. The constructor sets up that
 * binding. The Shown handler hooks key assignment to the record's insert event and loads a fixed
 * category list into the lookup button, which writes the chosen code into edtCodSiopeEspec.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms
{
    /// <summary>
    /// Register of degrees and specialties; each record carries a description and its
    /// education-funding report category code.
    /// </summary>
    public class frmEspecialidade : frmCadastro
    {
        private SYRELINLabel lblCodigo;
        private Label label1;
        private Label label2;
        private JalvoTix edtDescricao;
        private SYRELINBtnCons btnCodSiopeEsp;
        private JalvoTix edtCodSiopeEspec;
        private Label label3;

        private IContainer components = null;

        /// <summary>
        /// The one record the form edits; Objeto, the control source setup, the three DataField
        /// bindings and the insert hook all point at this same instance, so replacing it would
        /// leave them on the old object.
        /// </summary>
        private Especialidade especial = new Especialidade();

        /// <summary>
        /// Stays null until the form is first shown, then holds the list handed to the lookup
        /// button.
        /// </summary>
        private CatSIOPEspec[] todCatSiopEsp;

        public frmEspecialidade()
        {
            InitializeComponent();
            // Binding must follow InitializeComponent, because the controls it points DataField at
            // are created there.
            Objeto = especial;
            ultCpo = edtDescricao;
            cpoDescr = edtDescricao;

            utils.setObjSrcRPMControl(especial, this);

            lblCodigo.DataField = especial.Chave;
            edtDescricao.DataField = especial.Nome;
            edtCodSiopeEspec.DataField = especial.ChavSiope;

        }

        /// <summary>
        /// components is never assigned in this class, so only base.Dispose releases anything here.
        /// </summary>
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

        private void antInserir()
        {
            // Runs just before insert, so a new record gets the next sequential key only when it
            // is actually saved.
            especial.Chave.Value = infoBD.getSequencial(especial.Chave, null);
        }

        /// <summary>
        /// Builds the fixed category list with keys 1 to 18; element i gets key i+1, so cses[0] is
        /// key 1 and cses[17] is key 18.
        /// </summary>
        public static CatSIOPEspec[] getCatSiopEsp()
        {
            CatSIOPEspec[] cses = new CatSIOPEspec[18];
            for (int i = 0; i < cses.Length; i++)
            {
                cses[i] = new CatSIOPEspec();
                cses[i].Chave = i + 1;
                // Called after Chave is assigned, so it runs with each element's own key.
                cses[i].setDesObj();
            }

            return cses;
        }

        private void FrmEspecialidadeShown(object sender, EventArgs e)
        {
            // Subscribed on Shown, so a second Shown event would add a second handler and fetch
            // the sequence twice.
            this.especial.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            todCatSiopEsp = getCatSiopEsp();
            // A fresh instance, separate from the 18 in the list passed as Objetos.
            btnCodSiopeEsp.ObjConsSimples = new CatSIOPEspec();
            btnCodSiopeEsp.Objetos = todCatSiopEsp;
            // Lookup returns column 0 as the code into edtCodSiopeEspec; no description field is
            // filled.
            btnCodSiopeEsp.IndxCpoCodRet = 0;
            btnCodSiopeEsp.IndxCpoDescRet = 1;
            btnCodSiopeEsp.CpoCodigo = edtCodSiopeEspec;
            btnCodSiopeEsp.CpoDescricao = null;
        }

    #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEspecialidade));
            this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.btnCodSiopeEsp = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtCodSiopeEspec = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCodSiopeEsp);
            this.panel1.Controls.Add(this.edtCodSiopeEspec);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(558, 180);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 192);
            this.panel2.Size = new System.Drawing.Size(558, 38);
            this.btnNovo.Location = new System.Drawing.Point(3, 5);
            this.btnSalvar.Location = new System.Drawing.Point(94, 5);
            this.btnCancelar.Location = new System.Drawing.Point(185, 5);
            this.btnExcluir.Location = new System.Drawing.Point(276, 5);
            this.btnLocalizar.Location = new System.Drawing.Point(367, 5);
            this.btnFechar.Location = new System.Drawing.Point(458, 5);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // edtDescricao
            // 
            this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescricao.DataField = null;
            this.edtDescricao.Location = new System.Drawing.Point(29, 112);
            this.edtDescricao.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.ObjSource = null;
            this.edtDescricao.Size = new System.Drawing.Size(501, 27);
            this.edtDescricao.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(25, 86);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 24);
            this.label2.TabIndex = 4;
            this.label2.Text = "Descrição:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(25, 13);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "Código:";
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(29, 38);
            this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(128, 21);
            this.lblCodigo.TabIndex = 6;
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCodSiopeEsp
            // 
            this.btnCodSiopeEsp.CpoCodigo = null;
            this.btnCodSiopeEsp.CpoDescricao = null;
            this.btnCodSiopeEsp.Image = ((System.Drawing.Image)(resources.GetObject("btnCodSiopeEsp.Image")));
            this.btnCodSiopeEsp.IndxCpoCodRet = 0;
            this.btnCodSiopeEsp.IndxCpoDescRet = 0;
            this.btnCodSiopeEsp.Location = new System.Drawing.Point(494, 3);
            this.btnCodSiopeEsp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCodSiopeEsp.Name = "btnCodSiopeEsp";
            this.btnCodSiopeEsp.ObjConsSimples = null;
            this.btnCodSiopeEsp.ObjConsulta = null;
            this.btnCodSiopeEsp.Objetos = null;
            this.btnCodSiopeEsp.Size = new System.Drawing.Size(29, 27);
            this.btnCodSiopeEsp.TabIndex = 111;
            this.btnCodSiopeEsp.TabStop = false;
            this.btnCodSiopeEsp.UseVisualStyleBackColor = true;
            this.btnCodSiopeEsp.WherCons = "";
            // 
            // edtCodSiopeEspec
            // 
            this.edtCodSiopeEspec.BackColor = System.Drawing.Color.White;
            this.edtCodSiopeEspec.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodSiopeEspec.DataField = null;
            this.edtCodSiopeEspec.Location = new System.Drawing.Point(439, 34);
            this.edtCodSiopeEspec.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtCodSiopeEspec.Name = "edtCodSiopeEspec";
            this.edtCodSiopeEspec.ObjSource = null;
            this.edtCodSiopeEspec.Size = new System.Drawing.Size(92, 27);
            this.edtCodSiopeEspec.TabIndex = 109;
            this.edtCodSiopeEspec.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(438, 13);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 25);
            this.label3.TabIndex = 110;
            this.label3.Text = "SIOPE:";
			// 
			// frmEspecialidade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(569, 234);
			this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
			this.Name = "frmEspecialidade";
			this.Text = "Cadastro de Graduações/Especialidades";
			this.Shown += new System.EventHandler(this.FrmEspecialidadeShown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
