/*
 * Edits one DadFixoCedC record: a signature date, the name of the person who signs, and eight
 * optional pairs of description and column name, with the calendar year shown read-only. The
 * constructor builds the controls and subscribes showCadast to BefShowCad. showCadast then
 * registers antClicSalv on BefCcSalv and binds every editor to a member of Objeto. When the form
 * opens for insertion, the Shown handler fills in the default date and year. On save, antClicSalv
 * can block saving by setting cancel.
 */
namespace Folha.forms
{
    using System;
    using System.Windows.Forms;
    using Componentes.SYRELIN.Bases;
    using Componentes.SYRELIN.Bases.Controle;
    using global::Folha.classes;

    /// <summary>
    /// Form for the fixed data of Cédula C in PDF. Saving needs a valid signature date and a
    /// non-blank responsible name; the eight extra fields are optional.
    /// </summary>
    public class frmCadDadFixCedC : frmCadastro
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SYRELINLabel lblAnoCalend;
        private System.Windows.Forms.Label label1;
        private SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label2;
        private JalvoTix edtRespo;
        private GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private JalvoTix edtDescInf1;
        private System.Windows.Forms.Label label18;
        private JalvoTix edtCpoInf8;
        private System.Windows.Forms.Label label19;
        private JalvoTix edtDescInf8;
        private System.Windows.Forms.Label label16;
        private JalvoTix edtCpoInf7;
        private System.Windows.Forms.Label label17;
        private JalvoTix edtDescInf7;
        private System.Windows.Forms.Label label13;
        private JalvoTix edtCpoInf6;
        private System.Windows.Forms.Label label15;
        private JalvoTix edtDescInf6;
        private System.Windows.Forms.Label label11;
        private JalvoTix edtCpoInf5;
        private System.Windows.Forms.Label label12;
        private JalvoTix edtDescInf5;
        private System.Windows.Forms.Label label9;
        private JalvoTix edtCpoInf4;
        private System.Windows.Forms.Label label10;
        private JalvoTix edtDescInf4;
        private System.Windows.Forms.Label label7;
        private JalvoTix edtCpoInf3;
        private System.Windows.Forms.Label label8;
        private JalvoTix edtDescInf3;
        private System.Windows.Forms.Label label5;
        private JalvoTix edtCpoInf2;
        private System.Windows.Forms.Label label6;
        private JalvoTix edtDescInf2;
        private System.Windows.Forms.Label label4;
        private JalvoTix edtCpoInf1;

        public frmCadDadFixCedC()
        {
            this.InitializeComponent();
            // edtCpoInf8 has the highest TabIndex (158), so it is the last editor in tab order.
            this.ultCpo = edtCpoInf8;
            this.cpoDescr = edtRespo;

            // Binding is left to BefShowCad because showCadast casts Objeto to DadFixoCedC and
            // reads its members.
            this.BefShowCad += new global::Folha.forms.frmCadastro.BefShowCadEventHandler(showCadast);
        }

        /// <summary>
        /// Both parameters are ignored, which lets the Shown handler call this with nulls. The date
        /// comes from Funcao.getData applied to the record's ExecBco.
        /// </summary>
        private void clicNovo(object sender, System.EventArgs e)
        {
            edtData.Focus();
            // The dd/MM/yyyy format gives two-digit day and month and a four-digit year, which
            // fills the mask 99/99/9999 exactly.
            edtData.Text = Funcao.getData(((DadFixoCedC)Objeto).ExecBco).ToString("dd/MM/yyyy");
        }

        private void showCadast()
        {
            // The save check is registered here, so it is active only after BefShowCad has been
            // raised.
            BefCcSalv += new global::Folha.forms.frmCadastro.BefCcSalvEventHandler(antClicSalv);

            // The object source is attached before the fields are mapped to its properties.
            utils.setObjSrcRPMControl(Objeto, this);

            // Every DataField is read from the same cast Objeto. The DescInf and CpoInf pairs
            // follow the rows of the group box, from 1 at the top to 8 at the bottom.
            lblAnoCalend.DataField = ((DadFixoCedC)Objeto).AnoCalend;
            edtData.DataField = ((DadFixoCedC)Objeto).DatCed;
            edtRespo.DataField = ((DadFixoCedC)Objeto).RespCed;

            edtDescInf1.DataField = ((DadFixoCedC)Objeto).DescInf1;
            edtDescInf2.DataField = ((DadFixoCedC)Objeto).DescInf2;
            edtDescInf3.DataField = ((DadFixoCedC)Objeto).DescInf3;
            edtDescInf4.DataField = ((DadFixoCedC)Objeto).DescInf4;
            edtDescInf5.DataField = ((DadFixoCedC)Objeto).DescInf5;
            edtDescInf6.DataField = ((DadFixoCedC)Objeto).DescInf6;
            edtDescInf7.DataField = ((DadFixoCedC)Objeto).DescInf7;
            edtDescInf8.DataField = ((DadFixoCedC)Objeto).DescInf8;

            edtCpoInf1.DataField = ((DadFixoCedC)Objeto).CpoInf1;
            edtCpoInf2.DataField = ((DadFixoCedC)Objeto).CpoInf2;
            edtCpoInf3.DataField = ((DadFixoCedC)Objeto).CpoInf3;
            edtCpoInf4.DataField = ((DadFixoCedC)Objeto).CpoInf4;
            edtCpoInf5.DataField = ((DadFixoCedC)Objeto).CpoInf5;
            edtCpoInf6.DataField = ((DadFixoCedC)Objeto).CpoInf6;
            edtCpoInf7.DataField = ((DadFixoCedC)Objeto).CpoInf7;
            edtCpoInf8.DataField = ((DadFixoCedC)Objeto).CpoInf8;
        }

        /// <summary>
        /// cancel is only ever set to true here and never reset to false. A save blocked by another
        /// BefCcSalv handler therefore stays blocked.
        /// </summary>
        private void antClicSalv(ref bool cancel)
        {
            // Taking focus off the current editor makes it raise its leave and validation events
            // before the checks below read the text.
            this.ActiveControl = null;

            // Both checks always run, with no early return. If both fail, two messages appear and
            // focus ends on edtRespo.
            if (!Funcao.valData(edtData.Text))
            {
                MessageBox.Show("Favor preencher a data da assinatura!!!");
                cancel = true;
                edtData.Focus();
            }
            // A name made only of spaces counts as empty.
            if (string.IsNullOrEmpty(edtRespo.Text.Trim()))
            {
                MessageBox.Show("Favor preencher o nome do responsável!!!");
                cancel = true;
                edtRespo.Focus();
            }
        }

        private void frmCadDadFixCedC_Shown(object sender, System.EventArgs e)
        {
            // Defaults are filled only for a new record. An existing record keeps its stored date
            // and year.
            if (TpAbert == Tipos.ShowFormCad.tpInserir)
            {
                this.clicNovo(null, null);

                // On a new object AnoCalend must already hold a value, because .Value throws when
                // it is null.
                lblAnoCalend.Text = ((DadFixoCedC)Objeto).AnoCalend.Value.ToString();
            }
        }

        /// <summary>
        /// Releases the component container, if any, before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only Salvar and Fechar stay visible. Novo, Cancelar, Excluir and Localizar are hidden
        /// and placed at y = -7. Inside the group box, tab order runs row by row, description then
        /// column name, from 128 (edtDescInf1) up to 158 (edtCpoInf8). panel1 and panel2 are not
        /// created here but come from frmCadastro; this method only resizes them and adds controls
        /// to panel1.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAnoCalend = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtRespo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.edtCpoInf8 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label19 = new System.Windows.Forms.Label();
            this.edtDescInf8 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label16 = new System.Windows.Forms.Label();
            this.edtCpoInf7 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label17 = new System.Windows.Forms.Label();
            this.edtDescInf7 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label13 = new System.Windows.Forms.Label();
            this.edtCpoInf6 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label15 = new System.Windows.Forms.Label();
            this.edtDescInf6 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label11 = new System.Windows.Forms.Label();
            this.edtCpoInf5 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label12 = new System.Windows.Forms.Label();
            this.edtDescInf5 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCpoInf4 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtDescInf4 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtCpoInf3 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtDescInf3 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtCpoInf2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtDescInf2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtCpoInf1 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtDescInf1 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(413, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(3, -7);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(145, -7);
            this.btnCancelar.Visible = false;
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
            this.btnFechar.Location = new System.Drawing.Point(485, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtRespo);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.lblAnoCalend);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(562, 489);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 498);
            this.panel2.Size = new System.Drawing.Size(562, 32);
            // 
            // lblAnoCalend
            // 
            this.lblAnoCalend.DataField = null;
            this.lblAnoCalend.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnoCalend.Location = new System.Drawing.Point(109, 15);
            this.lblAnoCalend.Name = "lblAnoCalend";
            this.lblAnoCalend.ObjSource = null;
            this.lblAnoCalend.Size = new System.Drawing.Size(90, 17);
            this.lblAnoCalend.TabIndex = 6;
            this.lblAnoCalend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = "Ano-Calendário:";
            // 
            // edtData
            // 
            this.edtData.DataField = null;
            this.edtData.Location = new System.Drawing.Point(327, 10);
            this.edtData.Mask = "99/99/9999";
            this.edtData.Name = "edtData";
            this.edtData.ObjSource = null;
            this.edtData.RemMask = false;
            this.edtData.Size = new System.Drawing.Size(74, 23);
            this.edtData.TabIndex = 118;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(209, 14);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 16);
            this.label14.TabIndex = 119;
            this.label14.Text = "Data da assinatura:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(289, 16);
            this.label2.TabIndex = 127;
            this.label2.Text = "Nome do Responsável (quem assina a cédula C):";
            // 
            // edtRespo
            // 
            this.edtRespo.DataField = null;
            this.edtRespo.Location = new System.Drawing.Point(11, 56);
            this.edtRespo.Name = "edtRespo";
            this.edtRespo.ObjSource = null;
            this.edtRespo.Size = new System.Drawing.Size(544, 23);
            this.edtRespo.TabIndex = 126;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.edtCpoInf8);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.edtDescInf8);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.edtCpoInf7);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.edtDescInf7);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.edtCpoInf6);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.edtDescInf6);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.edtCpoInf5);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.edtDescInf5);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.edtCpoInf4);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.edtDescInf4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.edtCpoInf3);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.edtDescInf3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.edtCpoInf2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.edtDescInf2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.edtCpoInf1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.edtDescInf1);
            this.groupBox1.Location = new System.Drawing.Point(11, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(544, 398);
            this.groupBox1.TabIndex = 128;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Informações complementares: (preenchimento opcional)";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(358, 342);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(107, 16);
            this.label18.TabIndex = 159;
            this.label18.Text = "Nome da Coluna:";
            // 
            // edtCpoInf8
            // 
            this.edtCpoInf8.DataField = null;
            this.edtCpoInf8.Location = new System.Drawing.Point(361, 362);
            this.edtCpoInf8.Name = "edtCpoInf8";
            this.edtCpoInf8.ObjSource = null;
            this.edtCpoInf8.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf8.TabIndex = 158;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 342);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(141, 16);
            this.label19.TabIndex = 157;
            this.label19.Text = "Descrição no Campo 8:";
            // 
            // edtDescInf8
            // 
            this.edtDescInf8.DataField = null;
            this.edtDescInf8.Location = new System.Drawing.Point(14, 362);
            this.edtDescInf8.Name = "edtDescInf8";
            this.edtDescInf8.ObjSource = null;
            this.edtDescInf8.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf8.TabIndex = 156;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(358, 296);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 16);
            this.label16.TabIndex = 155;
            this.label16.Text = "Nome da Coluna:";
            // 
            // edtCpoInf7
            // 
            this.edtCpoInf7.DataField = null;
            this.edtCpoInf7.Location = new System.Drawing.Point(361, 316);
            this.edtCpoInf7.Name = "edtCpoInf7";
            this.edtCpoInf7.ObjSource = null;
            this.edtCpoInf7.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf7.TabIndex = 154;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 296);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(141, 16);
            this.label17.TabIndex = 153;
            this.label17.Text = "Descrição no Campo 7:";
            // 
            // edtDescInf7
            // 
            this.edtDescInf7.DataField = null;
            this.edtDescInf7.Location = new System.Drawing.Point(14, 316);
            this.edtDescInf7.Name = "edtDescInf7";
            this.edtDescInf7.ObjSource = null;
            this.edtDescInf7.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf7.TabIndex = 152;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(358, 250);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 16);
            this.label13.TabIndex = 151;
            this.label13.Text = "Nome da Coluna:";
            // 
            // edtCpoInf6
            // 
            this.edtCpoInf6.DataField = null;
            this.edtCpoInf6.Location = new System.Drawing.Point(361, 270);
            this.edtCpoInf6.Name = "edtCpoInf6";
            this.edtCpoInf6.ObjSource = null;
            this.edtCpoInf6.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf6.TabIndex = 150;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 250);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(141, 16);
            this.label15.TabIndex = 149;
            this.label15.Text = "Descrição no Campo 6:";
            // 
            // edtDescInf6
            // 
            this.edtDescInf6.DataField = null;
            this.edtDescInf6.Location = new System.Drawing.Point(14, 270);
            this.edtDescInf6.Name = "edtDescInf6";
            this.edtDescInf6.ObjSource = null;
            this.edtDescInf6.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf6.TabIndex = 148;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(358, 204);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 16);
            this.label11.TabIndex = 147;
            this.label11.Text = "Nome da Coluna:";
            // 
            // edtCpoInf5
            // 
            this.edtCpoInf5.DataField = null;
            this.edtCpoInf5.Location = new System.Drawing.Point(361, 224);
            this.edtCpoInf5.Name = "edtCpoInf5";
            this.edtCpoInf5.ObjSource = null;
            this.edtCpoInf5.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf5.TabIndex = 146;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 204);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(141, 16);
            this.label12.TabIndex = 145;
            this.label12.Text = "Descrição no Campo 5:";
            // 
            // edtDescInf5
            // 
            this.edtDescInf5.DataField = null;
            this.edtDescInf5.Location = new System.Drawing.Point(14, 224);
            this.edtDescInf5.Name = "edtDescInf5";
            this.edtDescInf5.ObjSource = null;
            this.edtDescInf5.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf5.TabIndex = 144;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(358, 158);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 16);
            this.label9.TabIndex = 143;
            this.label9.Text = "Nome da Coluna:";
            // 
            // edtCpoInf4
            // 
            this.edtCpoInf4.DataField = null;
            this.edtCpoInf4.Location = new System.Drawing.Point(361, 178);
            this.edtCpoInf4.Name = "edtCpoInf4";
            this.edtCpoInf4.ObjSource = null;
            this.edtCpoInf4.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf4.TabIndex = 142;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 158);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(141, 16);
            this.label10.TabIndex = 141;
            this.label10.Text = "Descrição no Campo 4:";
            // 
            // edtDescInf4
            // 
            this.edtDescInf4.DataField = null;
            this.edtDescInf4.Location = new System.Drawing.Point(14, 178);
            this.edtDescInf4.Name = "edtDescInf4";
            this.edtDescInf4.ObjSource = null;
            this.edtDescInf4.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf4.TabIndex = 140;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(358, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(107, 16);
            this.label7.TabIndex = 139;
            this.label7.Text = "Nome da Coluna:";
            // 
            // edtCpoInf3
            // 
            this.edtCpoInf3.DataField = null;
            this.edtCpoInf3.Location = new System.Drawing.Point(361, 132);
            this.edtCpoInf3.Name = "edtCpoInf3";
            this.edtCpoInf3.ObjSource = null;
            this.edtCpoInf3.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf3.TabIndex = 138;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(141, 16);
            this.label8.TabIndex = 137;
            this.label8.Text = "Descrição no Campo 3:";
            // 
            // edtDescInf3
            // 
            this.edtDescInf3.DataField = null;
            this.edtDescInf3.Location = new System.Drawing.Point(14, 132);
            this.edtDescInf3.Name = "edtDescInf3";
            this.edtDescInf3.ObjSource = null;
            this.edtDescInf3.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf3.TabIndex = 136;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(358, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 16);
            this.label5.TabIndex = 135;
            this.label5.Text = "Nome da Coluna:";
            // 
            // edtCpoInf2
            // 
            this.edtCpoInf2.DataField = null;
            this.edtCpoInf2.Location = new System.Drawing.Point(361, 86);
            this.edtCpoInf2.Name = "edtCpoInf2";
            this.edtCpoInf2.ObjSource = null;
            this.edtCpoInf2.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf2.TabIndex = 134;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(141, 16);
            this.label6.TabIndex = 133;
            this.label6.Text = "Descrição no Campo 2:";
            // 
            // edtDescInf2
            // 
            this.edtDescInf2.DataField = null;
            this.edtDescInf2.Location = new System.Drawing.Point(14, 86);
            this.edtDescInf2.Name = "edtDescInf2";
            this.edtDescInf2.ObjSource = null;
            this.edtDescInf2.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf2.TabIndex = 132;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(358, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 16);
            this.label4.TabIndex = 131;
            this.label4.Text = "Nome da Coluna:";
            // 
            // edtCpoInf1
            // 
            this.edtCpoInf1.DataField = null;
            this.edtCpoInf1.Location = new System.Drawing.Point(361, 40);
            this.edtCpoInf1.Name = "edtCpoInf1";
            this.edtCpoInf1.ObjSource = null;
            this.edtCpoInf1.Size = new System.Drawing.Size(170, 23);
            this.edtCpoInf1.TabIndex = 130;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 16);
            this.label3.TabIndex = 129;
            this.label3.Text = "Descrição no Campo 1:";
            // 
            // edtDescInf1
            // 
            this.edtDescInf1.DataField = null;
            this.edtDescInf1.Location = new System.Drawing.Point(14, 40);
            this.edtDescInf1.Name = "edtDescInf1";
            this.edtDescInf1.ObjSource = null;
            this.edtDescInf1.Size = new System.Drawing.Size(334, 23);
            this.edtDescInf1.TabIndex = 128;
            // 
            // frmCadDadFixCedC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 534);
            this.Name = "frmCadDadFixCedC";
            this.Text = "Informações para Cédula C em PDF";
            this.Shown += new System.EventHandler(this.frmCadDadFixCedC_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
