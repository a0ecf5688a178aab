/*
 * Shows the five appraisal scores of one Avaliacao record as rows of radio buttons, and saves them
 * through the buttons inherited from frmCadastro. The constructor builds the controls and
 * subscribes showCadast to BefShowCad. When that event fires, showCadast fills each blank score
 * with "0" and passes Objeto and the form to utils.setObjSrcRPMControl. It then points all six
 * buttons of a row at that row's score field. Each row is laid out the same way, left to right
 * from "Não avaliado" to "Ótimo", and rows differ only in their group's top offset (8, 63, 118,
 * 173, 228).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;

using Folha.classes;

namespace Folha.forms {
    /// <summary>
    /// Appraisal score screen with five criteria. Each criterion is a row of six radio buttons
    /// whose VlrChecked runs from "0" (Não avaliado) to "5" (Ótimo). The new, delete and find
    /// buttons are hidden, so the form only edits the record it is given.
    /// </summary>
    public class frmCadNotaAval : frmCadastro {
        /// <summary>
        /// groupBox1 holds the Ass row at the top of the panel. The group numbers follow screen
        /// order from top to bottom, which is not the order of these declarations.
        /// </summary>
        private GroupBox groupBox1;
        /// <summary>
        /// The digit after the underscore equals the button's VlrChecked and its TabIndex within
        /// the group, from 0 at the far left to 5 at the far right.
        /// </summary>
        private SYRELINRadioButton Ass_5;
        private SYRELINRadioButton Ass_4;
        private SYRELINRadioButton Ass_3;
        private SYRELINRadioButton Ass_2;
        private SYRELINRadioButton Ass_1;
        private SYRELINRadioButton Ass_0;
        /// <summary>
        /// groupBox5 holds the Resp row, the lowest group on the panel, even though it is declared
        /// second here.
        /// </summary>
        private GroupBox groupBox5;
        private SYRELINRadioButton Resp_5;
        private SYRELINRadioButton Resp_4;
        private SYRELINRadioButton Resp_3;
        private SYRELINRadioButton Resp_2;
        private SYRELINRadioButton Resp_1;
        private SYRELINRadioButton Resp_0;
        private GroupBox groupBox4;
        private SYRELINRadioButton Prod_5;
        private SYRELINRadioButton Prod_4;
        private SYRELINRadioButton Prod_3;
        private SYRELINRadioButton Prod_2;
        private SYRELINRadioButton Prod_1;
        private SYRELINRadioButton Prod_0;
        private GroupBox groupBox3;
        private SYRELINRadioButton Cap_5;
        private SYRELINRadioButton Cap_4;
        private SYRELINRadioButton Cap_3;
        private SYRELINRadioButton Cap_2;
        private SYRELINRadioButton Cap_1;
        private SYRELINRadioButton Cap_0;
        private GroupBox groupBox2;
        private SYRELINRadioButton Disc_5;
        private SYRELINRadioButton Disc_4;
        private SYRELINRadioButton Disc_3;
        private SYRELINRadioButton Disc_2;
        private SYRELINRadioButton Disc_1;
        private SYRELINRadioButton Disc_0;
        /// <summary>
        /// Nothing in InitializeComponent assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmCadNotaAval() {
            // Runs before the subscription below, so every button that showCadast assigns already
            // exists when BefShowCad can first fire.
            InitializeComponent();
            // Binding waits for BefShowCad. Objeto must be an Avaliacao by then, or the casts in
            // showCadast throw.
            this.BefShowCad += new BefShowCadEventHandler(showCadast);
        }

        /// <summary>
        /// Sets blank scores to zero, then ties all six buttons of each criterion to that
        /// criterion's score field.
        /// </summary>
        private void showCadast() {
            // A blank score would match no button's VlrChecked, so it becomes "0", which selects
            // the "Não avaliado" button. Value must not be null here, since ToString on null
            // throws. These defaults must be set before the binding calls below.
            if (((Avaliacao)Objeto).NotaAssid.Value.ToString().Equals("")) ((Avaliacao)Objeto).NotaAssid.Value = "0";
            // Each criterion is checked on its own, so a record with only some blank scores keeps
            // the scores it already has.
            if (((Avaliacao)Objeto).NotaDiscip.Value.ToString().Equals("")) ((Avaliacao)Objeto).NotaDiscip.Value = "0";
            if (((Avaliacao)Objeto).NotaCapac.Value.ToString().Equals("")) ((Avaliacao)Objeto).NotaCapac.Value = "0";
            if (((Avaliacao)Objeto).NotaProdut.Value.ToString().Equals("")) ((Avaliacao)Objeto).NotaProdut.Value = "0";
            if (((Avaliacao)Objeto).NotaRespo.Value.ToString().Equals("")) ((Avaliacao)Objeto).NotaRespo.Value = "0";

            // Runs after the blank defaults and before any DataField is set. The designer leaves
            // every button's ObjSource and DataField null, so no button is tied to the record
            // until this method runs.
            utils.setObjSrcRPMControl(Objeto, this);
            // All six buttons share one field and differ only by their VlrChecked string, so the
            // score is the text "0" to "5".
            Ass_0.DataField = ((Avaliacao)Objeto).NotaAssid;
            Ass_1.DataField = ((Avaliacao)Objeto).NotaAssid;
            Ass_2.DataField = ((Avaliacao)Objeto).NotaAssid;
            Ass_3.DataField = ((Avaliacao)Objeto).NotaAssid;
            Ass_4.DataField = ((Avaliacao)Objeto).NotaAssid;
            Ass_5.DataField = ((Avaliacao)Objeto).NotaAssid;
            // Worked case: if NotaDiscip holds "3", Disc_3 ("Satisfatório") is the only Disc
            // button whose VlrChecked matches, and a blank NotaDiscip already became "0", which
            // matches Disc_0.
            Disc_0.DataField = ((Avaliacao)Objeto).NotaDiscip;
            Disc_1.DataField = ((Avaliacao)Objeto).NotaDiscip;
            Disc_2.DataField = ((Avaliacao)Objeto).NotaDiscip;
            Disc_3.DataField = ((Avaliacao)Objeto).NotaDiscip;
            Disc_4.DataField = ((Avaliacao)Objeto).NotaDiscip;
            Disc_5.DataField = ((Avaliacao)Objeto).NotaDiscip;
            Cap_0.DataField = ((Avaliacao)Objeto).NotaCapac;
            Cap_1.DataField = ((Avaliacao)Objeto).NotaCapac;
            Cap_2.DataField = ((Avaliacao)Objeto).NotaCapac;
            Cap_3.DataField = ((Avaliacao)Objeto).NotaCapac;
            Cap_4.DataField = ((Avaliacao)Objeto).NotaCapac;
            Cap_5.DataField = ((Avaliacao)Objeto).NotaCapac;
            Prod_0.DataField = ((Avaliacao)Objeto).NotaProdut;
            Prod_1.DataField = ((Avaliacao)Objeto).NotaProdut;
            Prod_2.DataField = ((Avaliacao)Objeto).NotaProdut;
            Prod_3.DataField = ((Avaliacao)Objeto).NotaProdut;
            Prod_4.DataField = ((Avaliacao)Objeto).NotaProdut;
            Prod_5.DataField = ((Avaliacao)Objeto).NotaProdut;
            // Adding a score level to a criterion takes a new button here and one in
            // InitializeComponent, with the next VlrChecked string.
            Resp_0.DataField = ((Avaliacao)Objeto).NotaRespo;
            Resp_1.DataField = ((Avaliacao)Objeto).NotaRespo;
            Resp_2.DataField = ((Avaliacao)Objeto).NotaRespo;
            Resp_3.DataField = ((Avaliacao)Objeto).NotaRespo;
            Resp_4.DataField = ((Avaliacao)Objeto).NotaRespo;
            Resp_5.DataField = ((Avaliacao)Objeto).NotaRespo;

        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Always runs, so frmCadastro releases its own panels and buttons even when components
            // is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Ass_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Ass_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Ass_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Ass_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Ass_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Ass_0 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Disc_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Disc_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Disc_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Disc_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Disc_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Disc_0 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Cap_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cap_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cap_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cap_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cap_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cap_0 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.Prod_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Prod_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Prod_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Prod_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Prod_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Prod_0 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.Resp_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Resp_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Resp_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Resp_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Resp_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Resp_0 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(254, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(3, -16);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(325, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(216, -16);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(287, -16);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(396, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Size = new System.Drawing.Size(473, 283);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 292);
            this.panel2.Size = new System.Drawing.Size(473, 32);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Ass_5);
            this.groupBox1.Controls.Add(this.Ass_4);
            this.groupBox1.Controls.Add(this.Ass_3);
            this.groupBox1.Controls.Add(this.Ass_2);
            this.groupBox1.Controls.Add(this.Ass_1);
            this.groupBox1.Controls.Add(this.Ass_0);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 42);
            this.groupBox1.TabIndex = 143;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Assiduidade e pontualidade:";
            // 
            // Ass_5
            // 
            this.Ass_5.AutoSize = true;
            this.Ass_5.DataField = null;
            this.Ass_5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ass_5.Location = new System.Drawing.Point(391, 16);
            this.Ass_5.Name = "Ass_5";
            this.Ass_5.ObjSource = null;
            this.Ass_5.Size = new System.Drawing.Size(60, 20);
            this.Ass_5.TabIndex = 5;
            this.Ass_5.TabStop = true;
            this.Ass_5.Text = "Ótimo";
            this.Ass_5.UseVisualStyleBackColor = true;
            this.Ass_5.VlrChecked = "5";
            // 
            // Ass_4
            // 
            this.Ass_4.AutoSize = true;
            this.Ass_4.DataField = null;
            this.Ass_4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ass_4.Location = new System.Drawing.Point(333, 16);
            this.Ass_4.Name = "Ass_4";
            this.Ass_4.ObjSource = null;
            this.Ass_4.Size = new System.Drawing.Size(51, 20);
            this.Ass_4.TabIndex = 4;
            this.Ass_4.TabStop = true;
            this.Ass_4.Text = "Bom";
            this.Ass_4.UseVisualStyleBackColor = true;
            this.Ass_4.VlrChecked = "4";
            // 
            // Ass_3
            // 
            this.Ass_3.AutoSize = true;
            this.Ass_3.DataField = null;
            this.Ass_3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ass_3.Location = new System.Drawing.Point(240, 16);
            this.Ass_3.Name = "Ass_3";
            this.Ass_3.ObjSource = null;
            this.Ass_3.Size = new System.Drawing.Size(91, 20);
            this.Ass_3.TabIndex = 3;
            this.Ass_3.TabStop = true;
            this.Ass_3.Text = "Satisfatório";
            this.Ass_3.UseVisualStyleBackColor = true;
            this.Ass_3.VlrChecked = "3";
            // 
            // Ass_2
            // 
            this.Ass_2.AutoSize = true;
            this.Ass_2.DataField = null;
            this.Ass_2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ass_2.Location = new System.Drawing.Point(170, 16);
            this.Ass_2.Name = "Ass_2";
            this.Ass_2.ObjSource = null;
            this.Ass_2.Size = new System.Drawing.Size(70, 20);
            this.Ass_2.TabIndex = 2;
            this.Ass_2.TabStop = true;
            this.Ass_2.Text = "Regular";
            this.Ass_2.UseVisualStyleBackColor = true;
            this.Ass_2.VlrChecked = "2";
            // 
            // Ass_1
            // 
            this.Ass_1.AutoSize = true;
            this.Ass_1.DataField = null;
            this.Ass_1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ass_1.Location = new System.Drawing.Point(113, 16);
            this.Ass_1.Name = "Ass_1";
            this.Ass_1.ObjSource = null;
            this.Ass_1.Size = new System.Drawing.Size(55, 20);
            this.Ass_1.TabIndex = 1;
            this.Ass_1.TabStop = true;
            this.Ass_1.Text = "Ruim";
            this.Ass_1.UseVisualStyleBackColor = true;
            this.Ass_1.VlrChecked = "1";
            // 
            // Ass_0
            // 
            this.Ass_0.AutoSize = true;
            this.Ass_0.DataField = null;
            this.Ass_0.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ass_0.Location = new System.Drawing.Point(8, 16);
            this.Ass_0.Name = "Ass_0";
            this.Ass_0.ObjSource = null;
            this.Ass_0.Size = new System.Drawing.Size(99, 20);
            this.Ass_0.TabIndex = 0;
            this.Ass_0.TabStop = true;
            this.Ass_0.Text = "Não avaliado";
            this.Ass_0.UseVisualStyleBackColor = true;
            this.Ass_0.VlrChecked = "0";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Disc_5);
            this.groupBox2.Controls.Add(this.Disc_4);
            this.groupBox2.Controls.Add(this.Disc_3);
            this.groupBox2.Controls.Add(this.Disc_2);
            this.groupBox2.Controls.Add(this.Disc_1);
            this.groupBox2.Controls.Add(this.Disc_0);
            this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(8, 63);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(454, 42);
            this.groupBox2.TabIndex = 144;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Disciplina:";
            // 
            // Disc_5
            // 
            this.Disc_5.AutoSize = true;
            this.Disc_5.DataField = null;
            this.Disc_5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Disc_5.Location = new System.Drawing.Point(391, 16);
            this.Disc_5.Name = "Disc_5";
            this.Disc_5.ObjSource = null;
            this.Disc_5.Size = new System.Drawing.Size(60, 20);
            this.Disc_5.TabIndex = 5;
            this.Disc_5.TabStop = true;
            this.Disc_5.Text = "Ótimo";
            this.Disc_5.UseVisualStyleBackColor = true;
            this.Disc_5.VlrChecked = "5";
            // 
            // Disc_4
            // 
            this.Disc_4.AutoSize = true;
            this.Disc_4.DataField = null;
            this.Disc_4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Disc_4.Location = new System.Drawing.Point(333, 16);
            this.Disc_4.Name = "Disc_4";
            this.Disc_4.ObjSource = null;
            this.Disc_4.Size = new System.Drawing.Size(51, 20);
            this.Disc_4.TabIndex = 4;
            this.Disc_4.TabStop = true;
            this.Disc_4.Text = "Bom";
            this.Disc_4.UseVisualStyleBackColor = true;
            this.Disc_4.VlrChecked = "4";
            // 
            // Disc_3
            // 
            this.Disc_3.AutoSize = true;
            this.Disc_3.DataField = null;
            this.Disc_3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Disc_3.Location = new System.Drawing.Point(240, 16);
            this.Disc_3.Name = "Disc_3";
            this.Disc_3.ObjSource = null;
            this.Disc_3.Size = new System.Drawing.Size(91, 20);
            this.Disc_3.TabIndex = 3;
            this.Disc_3.TabStop = true;
            this.Disc_3.Text = "Satisfatório";
            this.Disc_3.UseVisualStyleBackColor = true;
            this.Disc_3.VlrChecked = "3";
            // 
            // Disc_2
            // 
            this.Disc_2.AutoSize = true;
            this.Disc_2.DataField = null;
            this.Disc_2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Disc_2.Location = new System.Drawing.Point(170, 16);
            this.Disc_2.Name = "Disc_2";
            this.Disc_2.ObjSource = null;
            this.Disc_2.Size = new System.Drawing.Size(70, 20);
            this.Disc_2.TabIndex = 2;
            this.Disc_2.TabStop = true;
            this.Disc_2.Text = "Regular";
            this.Disc_2.UseVisualStyleBackColor = true;
            this.Disc_2.VlrChecked = "2";
            // 
            // Disc_1
            // 
            this.Disc_1.AutoSize = true;
            this.Disc_1.DataField = null;
            this.Disc_1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Disc_1.Location = new System.Drawing.Point(113, 16);
            this.Disc_1.Name = "Disc_1";
            this.Disc_1.ObjSource = null;
            this.Disc_1.Size = new System.Drawing.Size(55, 20);
            this.Disc_1.TabIndex = 1;
            this.Disc_1.TabStop = true;
            this.Disc_1.Text = "Ruim";
            this.Disc_1.UseVisualStyleBackColor = true;
            this.Disc_1.VlrChecked = "1";
            // 
            // Disc_0
            // 
            this.Disc_0.AutoSize = true;
            this.Disc_0.DataField = null;
            this.Disc_0.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Disc_0.Location = new System.Drawing.Point(8, 16);
            this.Disc_0.Name = "Disc_0";
            this.Disc_0.ObjSource = null;
            this.Disc_0.Size = new System.Drawing.Size(99, 20);
            this.Disc_0.TabIndex = 0;
            this.Disc_0.TabStop = true;
            this.Disc_0.Text = "Não avaliado";
            this.Disc_0.UseVisualStyleBackColor = true;
            this.Disc_0.VlrChecked = "0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Cap_5);
            this.groupBox3.Controls.Add(this.Cap_4);
            this.groupBox3.Controls.Add(this.Cap_3);
            this.groupBox3.Controls.Add(this.Cap_2);
            this.groupBox3.Controls.Add(this.Cap_1);
            this.groupBox3.Controls.Add(this.Cap_0);
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(8, 118);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(454, 42);
            this.groupBox3.TabIndex = 145;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Capacidade de iniciativa:";
            // 
            // Cap_5
            // 
            this.Cap_5.AutoSize = true;
            this.Cap_5.DataField = null;
            this.Cap_5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cap_5.Location = new System.Drawing.Point(391, 16);
            this.Cap_5.Name = "Cap_5";
            this.Cap_5.ObjSource = null;
            this.Cap_5.Size = new System.Drawing.Size(60, 20);
            this.Cap_5.TabIndex = 5;
            this.Cap_5.TabStop = true;
            this.Cap_5.Text = "Ótimo";
            this.Cap_5.UseVisualStyleBackColor = true;
            this.Cap_5.VlrChecked = "5";
            // 
            // Cap_4
            // 
            this.Cap_4.AutoSize = true;
            this.Cap_4.DataField = null;
            this.Cap_4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cap_4.Location = new System.Drawing.Point(333, 16);
            this.Cap_4.Name = "Cap_4";
            this.Cap_4.ObjSource = null;
            this.Cap_4.Size = new System.Drawing.Size(51, 20);
            this.Cap_4.TabIndex = 4;
            this.Cap_4.TabStop = true;
            this.Cap_4.Text = "Bom";
            this.Cap_4.UseVisualStyleBackColor = true;
            this.Cap_4.VlrChecked = "4";
            // 
            // Cap_3
            // 
            this.Cap_3.AutoSize = true;
            this.Cap_3.DataField = null;
            this.Cap_3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cap_3.Location = new System.Drawing.Point(240, 16);
            this.Cap_3.Name = "Cap_3";
            this.Cap_3.ObjSource = null;
            this.Cap_3.Size = new System.Drawing.Size(91, 20);
            this.Cap_3.TabIndex = 3;
            this.Cap_3.TabStop = true;
            this.Cap_3.Text = "Satisfatório";
            this.Cap_3.UseVisualStyleBackColor = true;
            this.Cap_3.VlrChecked = "3";
            // 
            // Cap_2
            // 
            this.Cap_2.AutoSize = true;
            this.Cap_2.DataField = null;
            this.Cap_2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cap_2.Location = new System.Drawing.Point(170, 16);
            this.Cap_2.Name = "Cap_2";
            this.Cap_2.ObjSource = null;
            this.Cap_2.Size = new System.Drawing.Size(70, 20);
            this.Cap_2.TabIndex = 2;
            this.Cap_2.TabStop = true;
            this.Cap_2.Text = "Regular";
            this.Cap_2.UseVisualStyleBackColor = true;
            this.Cap_2.VlrChecked = "2";
            // 
            // Cap_1
            // 
            this.Cap_1.AutoSize = true;
            this.Cap_1.DataField = null;
            this.Cap_1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cap_1.Location = new System.Drawing.Point(113, 16);
            this.Cap_1.Name = "Cap_1";
            this.Cap_1.ObjSource = null;
            this.Cap_1.Size = new System.Drawing.Size(55, 20);
            this.Cap_1.TabIndex = 1;
            this.Cap_1.TabStop = true;
            this.Cap_1.Text = "Ruim";
            this.Cap_1.UseVisualStyleBackColor = true;
            this.Cap_1.VlrChecked = "1";
            // 
            // Cap_0
            // 
            this.Cap_0.AutoSize = true;
            this.Cap_0.DataField = null;
            this.Cap_0.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cap_0.Location = new System.Drawing.Point(8, 16);
            this.Cap_0.Name = "Cap_0";
            this.Cap_0.ObjSource = null;
            this.Cap_0.Size = new System.Drawing.Size(99, 20);
            this.Cap_0.TabIndex = 0;
            this.Cap_0.TabStop = true;
            this.Cap_0.Text = "Não avaliado";
            this.Cap_0.UseVisualStyleBackColor = true;
            this.Cap_0.VlrChecked = "0";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.Prod_5);
            this.groupBox4.Controls.Add(this.Prod_4);
            this.groupBox4.Controls.Add(this.Prod_3);
            this.groupBox4.Controls.Add(this.Prod_2);
            this.groupBox4.Controls.Add(this.Prod_1);
            this.groupBox4.Controls.Add(this.Prod_0);
            this.groupBox4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(8, 173);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(454, 42);
            this.groupBox4.TabIndex = 146;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Produtividade:";
            // 
            // Prod_5
            // 
            this.Prod_5.AutoSize = true;
            this.Prod_5.DataField = null;
            this.Prod_5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prod_5.Location = new System.Drawing.Point(391, 16);
            this.Prod_5.Name = "Prod_5";
            this.Prod_5.ObjSource = null;
            this.Prod_5.Size = new System.Drawing.Size(60, 20);
            this.Prod_5.TabIndex = 5;
            this.Prod_5.TabStop = true;
            this.Prod_5.Text = "Ótimo";
            this.Prod_5.UseVisualStyleBackColor = true;
            this.Prod_5.VlrChecked = "5";
            // 
            // Prod_4
            // 
            this.Prod_4.AutoSize = true;
            this.Prod_4.DataField = null;
            this.Prod_4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prod_4.Location = new System.Drawing.Point(333, 16);
            this.Prod_4.Name = "Prod_4";
            this.Prod_4.ObjSource = null;
            this.Prod_4.Size = new System.Drawing.Size(51, 20);
            this.Prod_4.TabIndex = 4;
            this.Prod_4.TabStop = true;
            this.Prod_4.Text = "Bom";
            this.Prod_4.UseVisualStyleBackColor = true;
            this.Prod_4.VlrChecked = "4";
            // 
            // Prod_3
            // 
            this.Prod_3.AutoSize = true;
            this.Prod_3.DataField = null;
            this.Prod_3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prod_3.Location = new System.Drawing.Point(240, 16);
            this.Prod_3.Name = "Prod_3";
            this.Prod_3.ObjSource = null;
            this.Prod_3.Size = new System.Drawing.Size(91, 20);
            this.Prod_3.TabIndex = 3;
            this.Prod_3.TabStop = true;
            this.Prod_3.Text = "Satisfatório";
            this.Prod_3.UseVisualStyleBackColor = true;
            this.Prod_3.VlrChecked = "3";
            // 
            // Prod_2
            // 
            this.Prod_2.AutoSize = true;
            this.Prod_2.DataField = null;
            this.Prod_2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prod_2.Location = new System.Drawing.Point(170, 16);
            this.Prod_2.Name = "Prod_2";
            this.Prod_2.ObjSource = null;
            this.Prod_2.Size = new System.Drawing.Size(70, 20);
            this.Prod_2.TabIndex = 2;
            this.Prod_2.TabStop = true;
            this.Prod_2.Text = "Regular";
            this.Prod_2.UseVisualStyleBackColor = true;
            this.Prod_2.VlrChecked = "2";
            // 
            // Prod_1
            // 
            this.Prod_1.AutoSize = true;
            this.Prod_1.DataField = null;
            this.Prod_1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prod_1.Location = new System.Drawing.Point(113, 16);
            this.Prod_1.Name = "Prod_1";
            this.Prod_1.ObjSource = null;
            this.Prod_1.Size = new System.Drawing.Size(55, 20);
            this.Prod_1.TabIndex = 1;
            this.Prod_1.TabStop = true;
            this.Prod_1.Text = "Ruim";
            this.Prod_1.UseVisualStyleBackColor = true;
            this.Prod_1.VlrChecked = "1";
            // 
            // Prod_0
            // 
            this.Prod_0.AutoSize = true;
            this.Prod_0.DataField = null;
            this.Prod_0.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Prod_0.Location = new System.Drawing.Point(8, 16);
            this.Prod_0.Name = "Prod_0";
            this.Prod_0.ObjSource = null;
            this.Prod_0.Size = new System.Drawing.Size(99, 20);
            this.Prod_0.TabIndex = 0;
            this.Prod_0.TabStop = true;
            this.Prod_0.Text = "Não avaliado";
            this.Prod_0.UseVisualStyleBackColor = true;
            this.Prod_0.VlrChecked = "0";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.Resp_5);
            this.groupBox5.Controls.Add(this.Resp_4);
            this.groupBox5.Controls.Add(this.Resp_3);
            this.groupBox5.Controls.Add(this.Resp_2);
            this.groupBox5.Controls.Add(this.Resp_1);
            this.groupBox5.Controls.Add(this.Resp_0);
            this.groupBox5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(8, 228);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(454, 42);
            this.groupBox5.TabIndex = 147;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Responsabilidade:";
            // 
            // Resp_5
            // 
            this.Resp_5.AutoSize = true;
            this.Resp_5.DataField = null;
            this.Resp_5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Resp_5.Location = new System.Drawing.Point(391, 16);
            this.Resp_5.Name = "Resp_5";
            this.Resp_5.ObjSource = null;
            this.Resp_5.Size = new System.Drawing.Size(60, 20);
            this.Resp_5.TabIndex = 5;
            this.Resp_5.TabStop = true;
            this.Resp_5.Text = "Ótimo";
            this.Resp_5.UseVisualStyleBackColor = true;
            this.Resp_5.VlrChecked = "5";
            // 
            // Resp_4
            // 
            this.Resp_4.AutoSize = true;
            this.Resp_4.DataField = null;
            this.Resp_4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Resp_4.Location = new System.Drawing.Point(333, 16);
            this.Resp_4.Name = "Resp_4";
            this.Resp_4.ObjSource = null;
            this.Resp_4.Size = new System.Drawing.Size(51, 20);
            this.Resp_4.TabIndex = 4;
            this.Resp_4.TabStop = true;
            this.Resp_4.Text = "Bom";
            this.Resp_4.UseVisualStyleBackColor = true;
            this.Resp_4.VlrChecked = "4";
            // 
            // Resp_3
            // 
            this.Resp_3.AutoSize = true;
            this.Resp_3.DataField = null;
            this.Resp_3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Resp_3.Location = new System.Drawing.Point(240, 16);
            this.Resp_3.Name = "Resp_3";
            this.Resp_3.ObjSource = null;
            this.Resp_3.Size = new System.Drawing.Size(91, 20);
            this.Resp_3.TabIndex = 3;
            this.Resp_3.TabStop = true;
            this.Resp_3.Text = "Satisfatório";
            this.Resp_3.UseVisualStyleBackColor = true;
            this.Resp_3.VlrChecked = "3";
            // 
            // Resp_2
            // 
            this.Resp_2.AutoSize = true;
            this.Resp_2.DataField = null;
            this.Resp_2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Resp_2.Location = new System.Drawing.Point(170, 16);
            this.Resp_2.Name = "Resp_2";
            this.Resp_2.ObjSource = null;
            this.Resp_2.Size = new System.Drawing.Size(70, 20);
            this.Resp_2.TabIndex = 2;
            this.Resp_2.TabStop = true;
            this.Resp_2.Text = "Regular";
            this.Resp_2.UseVisualStyleBackColor = true;
            this.Resp_2.VlrChecked = "2";
            // 
            // Resp_1
            // 
            this.Resp_1.AutoSize = true;
            this.Resp_1.DataField = null;
            this.Resp_1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Resp_1.Location = new System.Drawing.Point(113, 16);
            this.Resp_1.Name = "Resp_1";
            this.Resp_1.ObjSource = null;
            this.Resp_1.Size = new System.Drawing.Size(55, 20);
            this.Resp_1.TabIndex = 1;
            this.Resp_1.TabStop = true;
            this.Resp_1.Text = "Ruim";
            this.Resp_1.UseVisualStyleBackColor = true;
            this.Resp_1.VlrChecked = "1";
            // 
            // Resp_0
            // 
            this.Resp_0.AutoSize = true;
            this.Resp_0.DataField = null;
            this.Resp_0.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Resp_0.Location = new System.Drawing.Point(8, 16);
            this.Resp_0.Name = "Resp_0";
            this.Resp_0.ObjSource = null;
            this.Resp_0.Size = new System.Drawing.Size(99, 20);
            this.Resp_0.TabIndex = 0;
            this.Resp_0.TabStop = true;
            this.Resp_0.Text = "Não avaliado";
            this.Resp_0.UseVisualStyleBackColor = true;
            this.Resp_0.VlrChecked = "0";
            // 
            // frmCadNotaAval
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 328);
            this.Name = "frmCadNotaAval";
            this.Text = "Notas alcançadas";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
