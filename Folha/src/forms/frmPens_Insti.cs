/*
 * Edits the record that links a pensioner, whose registration number the constructor receives, to
 * the employee who left the pension, along with the death date, the pension grant date and a
 * kinship category. The constructor subscribes showCadast to the base form's BefShowCad event.
 * showCadast binds the controls to the Pens_Instituidor fields and hooks aoCarrObjeto to run after
 * loading, so the employee's name follows the stored number. The Shown handler then adds the save
 * check and sets up the lookup button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;
using comum;

namespace Folha.forms
{
    public class frmPens_Insti : frmCadastro
    {
        /// <summary>
        /// The pensioner's own registration number. It is written into CodVinc for a new record and
        /// compared with the typed employee number at save.
        /// </summary>
        string FMatrOrig = "";

        private SYRELINBtnCons btnSV;
        /// <summary>
        /// Read-only box. aoCarrObjeto or the lookup button fills it, and antClicSalv treats its
        /// emptiness as an unresolved employee.
        /// </summary>
        private TextBox edtDescVinc;
        private Label label37;
        private JalvoTix edtCodVincInst;
        private SYRELINMaskEdit edtDtConcessPens;
        private Label label1;
        private SYRELINMaskEdit edtDtObito;
        private Label label17;
        private GroupBox groupBox3;
        private SYRELINRadioButton rbParent_11;
        private SYRELINRadioButton rbParent_10;
        private SYRELINRadioButton rbParent_9;
        private SYRELINRadioButton rbParent_8;
        private SYRELINRadioButton rbParent_7;
        private SYRELINRadioButton rbParent_6;
        private SYRELINRadioButton rbParent_5;
        private SYRELINRadioButton rbParent_4;
        private SYRELINRadioButton rbParent_3;
        private SYRELINRadioButton rbParent_2;
        private SYRELINRadioButton rbParent_1;
        private System.ComponentModel.IContainer components = null;

        public frmPens_Insti(string matrOrig)
        {
            InitializeComponent();

            FMatrOrig = matrOrig;
            // showCadast casts Objeto to Pens_Instituidor, so the base form must have set Objeto
            // before it raises BefShowCad.
            BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }
        /// <summary>
        /// The new record is tied to the pensioner's number and starts with kinship category 1
        /// (Viúva(o)).
        /// </summary>
        private void clicNovo(object sender, EventArgs e)
        {
            edtCodVincInst.Focus();
            ((Pens_Instituidor)Objeto).CodVinc.Value = FMatrOrig;
            rbParent_1.Checked = true;
        }

        /// <summary>
        /// Runs after the record loads its controls. It fetches the Servidor by the stored employee
        /// number and shows that name.
        /// </summary>
        private void aoCarrObjeto()
        {
            // An empty code clears the name, which later blocks the save.
            if (!((Pens_Instituidor)Objeto).CodVincInst.Value.ToString().Equals(""))
            {
                // The instance exists only to call getServidor; the returned object replaces it.
                Servidor Serv = new Servidor();
                Serv = Serv.getServidor(((Pens_Instituidor)Objeto).CodVincInst.Value.ToString());

                edtDescVinc.Text = Serv.Nome.Value.ToString();
                Serv = null;
            }
            else edtDescVinc.Text = "";
        }

        private void showCadast()
        {
            ((Pens_Instituidor)Objeto).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            utils.setObjSrcRPMControl(Objeto, this);

            // Binds each box to one field of the record, which is then loaded and saved through
            // that binding.
            edtCodVincInst.DataField = ((Pens_Instituidor)Objeto).CodVincInst;

            edtDtObito.DataField = ((Pens_Instituidor)Objeto).Data_Obito;
            edtDtConcessPens.DataField = ((Pens_Instituidor)Objeto).Data_Conces;

            // All eleven buttons share the CatParent field; the checked one stores its VlrChecked
            // value, "1" to "11".
            rbParent_1.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_2.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_3.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_4.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_5.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_6.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_7.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_8.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_9.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_10.DataField = ((Pens_Instituidor)Objeto).CatParent;
            rbParent_11.DataField = ((Pens_Instituidor)Objeto).CatParent;
        }

        /// <summary>
        /// The name box is filled only by a registration lookup, so an empty name means no employee
        /// was resolved for the typed number. The checks run in order; the first failure cancels
        /// the save, shows one message and focuses the field at fault.
        /// </summary>
        private void antClicSalv(ref bool cancel)
        {
            if (edtDescVinc.Text.Equals(""))
            {
                cancel = true;
                Funcao.msgErroSimpl("Matrícula do Instituidor inválida!!!");
                edtCodVincInst.Focus();
            }
            else if (edtCodVincInst.Text.Equals(FMatrOrig))
            {
                cancel = true;
                Funcao.msgErroSimpl("A Matrícula do Instituidor não poderá ser a mesma do servidor pensionista!!!");
                edtCodVincInst.Focus();
            }
            else if (!Funcao.valData(edtDtObito.Text))
            {
                cancel = true;
                Funcao.msgErroSimpl("Data do falecimento inválida!!!");
                edtDtObito.Focus();
            }
            else if (!Funcao.valData(edtDtConcessPens.Text))
            {
                cancel = true;
                Funcao.msgErroSimpl("Data da concessão da pensão inválida!!!");
                edtDtConcessPens.Focus();
            }
        }

        private void frmPens_Insti_Shown(object sender, EventArgs e)
        {
            // The New button is hidden, so a form opened only for a new record starts it here.
            if (TpAbert == ShowFormCad.tpInserir) clicNovo(null, null);

            // The save check is attached on Shown, so it takes effect only once the form has been
            // displayed.
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);

            btnSV.ObjConsulta = new Servidor();
            // Index 1 of the lookup result fills the number box and index 3 fills the name box.
            btnSV.IndxCpoCodRet = 1;
            btnSV.IndxCpoDescRet = 3;
            // The lookup writes the chosen number and name back into these two boxes.
            btnSV.CpoCodigo = edtCodVincInst;
            btnSV.CpoDescricao = edtDescVinc;
        }
        #region Componente Designer generated code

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

        /// <summary>
        /// Places all fields on the base panel1 and hides the base New and Find buttons. Each
        /// kinship button's VlrChecked matches its name's suffix, so rbParent_7 stores "7".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPens_Insti));
            this.edtDescVinc = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.edtCodVincInst = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.edtDtObito = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.edtDtConcessPens = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSV = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbParent_11 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_10 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_9 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_8 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_7 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_6 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbParent_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(185, 5);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(4, -14);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(276, 5);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(368, 5);
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(369, -14);
            this.btnLocalizar.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.edtDtConcessPens);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDtObito);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.btnSV);
            this.panel1.Controls.Add(this.edtDescVinc);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtCodVincInst);
            this.panel1.Size = new System.Drawing.Size(559, 316);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 327);
            // 
            // edtDescVinc
            // 
            this.edtDescVinc.Location = new System.Drawing.Point(121, 42);
            this.edtDescVinc.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescVinc.Name = "edtDescVinc";
            this.edtDescVinc.ReadOnly = true;
            this.edtDescVinc.Size = new System.Drawing.Size(424, 27);
            this.edtDescVinc.TabIndex = 117;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(24, 18);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(393, 21);
            this.label37.TabIndex = 118;
            this.label37.Text = "Matrícula do Instituidor que proporcionou a Pensão:";
            // 
            // edtCodVincInst
            // 
            this.edtCodVincInst.DataField = null;
            this.edtCodVincInst.Location = new System.Drawing.Point(28, 42);
            this.edtCodVincInst.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodVincInst.Name = "edtCodVincInst";
            this.edtCodVincInst.ObjSource = null;
            this.edtCodVincInst.Size = new System.Drawing.Size(93, 27);
            this.edtCodVincInst.TabIndex = 116;
            // 
            // edtDtObito
            // 
            this.edtDtObito.DataField = null;
            this.edtDtObito.Location = new System.Drawing.Point(28, 114);
            this.edtDtObito.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtDtObito.Mask = "99/99/9999";
            this.edtDtObito.Name = "edtDtObito";
            this.edtDtObito.ObjSource = null;
            this.edtDtObito.RemMask = false;
            this.edtDtObito.Size = new System.Drawing.Size(94, 27);
            this.edtDtObito.TabIndex = 121;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(25, 89);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(166, 21);
            this.label17.TabIndex = 120;
            this.label17.Text = "Data do falecimento:";
            // 
            // edtDtConcessPens
            // 
            this.edtDtConcessPens.DataField = null;
            this.edtDtConcessPens.Location = new System.Drawing.Point(209, 114);
            this.edtDtConcessPens.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtDtConcessPens.Mask = "99/99/9999";
            this.edtDtConcessPens.Name = "edtDtConcessPens";
            this.edtDtConcessPens.ObjSource = null;
            this.edtDtConcessPens.RemMask = false;
            this.edtDtConcessPens.Size = new System.Drawing.Size(94, 27);
            this.edtDtConcessPens.TabIndex = 123;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(205, 89);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(238, 21);
            this.label1.TabIndex = 122;
            this.label1.Text = "Data da concessão da pensão:";
            // 
            // btnSV
            // 
            this.btnSV.CpoCodigo = null;
            this.btnSV.CpoDescricao = null;
            this.btnSV.Image = ((System.Drawing.Image)(resources.GetObject("btnSV.Image")));
            this.btnSV.IndxCpoCodRet = 0;
            this.btnSV.IndxCpoDescRet = 0;
            this.btnSV.Location = new System.Drawing.Point(413, 12);
            this.btnSV.Margin = new System.Windows.Forms.Padding(4);
            this.btnSV.Name = "btnSV";
            this.btnSV.ObjConsSimples = null;
            this.btnSV.ObjConsulta = null;
            this.btnSV.Objetos = null;
            this.btnSV.Size = new System.Drawing.Size(30, 27);
            this.btnSV.TabIndex = 119;
            this.btnSV.TabStop = false;
            this.btnSV.UseVisualStyleBackColor = true;
            this.btnSV.WherCons = "";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbParent_11);
            this.groupBox3.Controls.Add(this.rbParent_10);
            this.groupBox3.Controls.Add(this.rbParent_9);
            this.groupBox3.Controls.Add(this.rbParent_8);
            this.groupBox3.Controls.Add(this.rbParent_7);
            this.groupBox3.Controls.Add(this.rbParent_6);
            this.groupBox3.Controls.Add(this.rbParent_5);
            this.groupBox3.Controls.Add(this.rbParent_4);
            this.groupBox3.Controls.Add(this.rbParent_3);
            this.groupBox3.Controls.Add(this.rbParent_2);
            this.groupBox3.Controls.Add(this.rbParent_1);
            this.groupBox3.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(26, 154);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(515, 148);
            this.groupBox3.TabIndex = 124;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Categoria do Parentesco:";
            // 
            // rbParent_11
            // 
            this.rbParent_11.AutoSize = true;
            this.rbParent_11.DataField = null;
            this.rbParent_11.Location = new System.Drawing.Point(264, 102);
            this.rbParent_11.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_11.Name = "rbParent_11";
            this.rbParent_11.ObjSource = null;
            this.rbParent_11.Size = new System.Drawing.Size(78, 25);
            this.rbParent_11.TabIndex = 10;
            this.rbParent_11.TabStop = true;
            this.rbParent_11.Text = "outras";
            this.rbParent_11.UseVisualStyleBackColor = true;
            this.rbParent_11.VlrChecked = "11";
            // 
            // rbParent_10
            // 
            this.rbParent_10.AutoSize = true;
            this.rbParent_10.DataField = null;
            this.rbParent_10.Location = new System.Drawing.Point(264, 82);
            this.rbParent_10.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_10.Name = "rbParent_10";
            this.rbParent_10.ObjSource = null;
            this.rbParent_10.Size = new System.Drawing.Size(169, 25);
            this.rbParent_10.TabIndex = 9;
            this.rbParent_10.TabStop = true;
            this.rbParent_10.Text = "filha maior solteira";
            this.rbParent_10.UseVisualStyleBackColor = true;
            this.rbParent_10.VlrChecked = "10";
            // 
            // rbParent_9
            // 
            this.rbParent_9.AutoSize = true;
            this.rbParent_9.DataField = null;
            this.rbParent_9.Location = new System.Drawing.Point(264, 62);
            this.rbParent_9.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_9.Name = "rbParent_9";
            this.rbParent_9.ObjSource = null;
            this.rbParent_9.Size = new System.Drawing.Size(169, 25);
            this.rbParent_9.TabIndex = 8;
            this.rbParent_9.TabStop = true;
            this.rbParent_9.Text = "filho(a) inválido(a)";
            this.rbParent_9.UseVisualStyleBackColor = true;
            this.rbParent_9.VlrChecked = "9";
            // 
            // rbParent_8
            // 
            this.rbParent_8.AutoSize = true;
            this.rbParent_8.DataField = null;
            this.rbParent_8.Location = new System.Drawing.Point(264, 42);
            this.rbParent_8.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_8.Name = "rbParent_8";
            this.rbParent_8.ObjSource = null;
            this.rbParent_8.Size = new System.Drawing.Size(92, 25);
            this.rbParent_8.TabIndex = 7;
            this.rbParent_8.TabStop = true;
            this.rbParent_8.Text = "pai/mãe";
            this.rbParent_8.UseVisualStyleBackColor = true;
            this.rbParent_8.VlrChecked = "8";
            // 
            // rbParent_7
            // 
            this.rbParent_7.AutoSize = true;
            this.rbParent_7.DataField = null;
            this.rbParent_7.Location = new System.Drawing.Point(264, 22);
            this.rbParent_7.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_7.Name = "rbParent_7";
            this.rbParent_7.ObjSource = null;
            this.rbParent_7.Size = new System.Drawing.Size(189, 25);
            this.rbParent_7.TabIndex = 6;
            this.rbParent_7.TabStop = true;
            this.rbParent_7.Text = "beneficiário instituído";
            this.rbParent_7.UseVisualStyleBackColor = true;
            this.rbParent_7.VlrChecked = "7";
            // 
            // rbParent_6
            // 
            this.rbParent_6.AutoSize = true;
            this.rbParent_6.DataField = null;
            this.rbParent_6.Location = new System.Drawing.Point(10, 119);
            this.rbParent_6.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_6.Name = "rbParent_6";
            this.rbParent_6.ObjSource = null;
            this.rbParent_6.Size = new System.Drawing.Size(165, 25);
            this.rbParent_6.TabIndex = 5;
            this.rbParent_6.TabStop = true;
            this.rbParent_6.Text = "menor sob guarda";
            this.rbParent_6.UseVisualStyleBackColor = true;
            this.rbParent_6.VlrChecked = "6";
            // 
            // rbParent_5
            // 
            this.rbParent_5.AutoSize = true;
            this.rbParent_5.DataField = null;
            this.rbParent_5.Location = new System.Drawing.Point(10, 99);
            this.rbParent_5.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_5.Name = "rbParent_5";
            this.rbParent_5.ObjSource = null;
            this.rbParent_5.Size = new System.Drawing.Size(114, 25);
            this.rbParent_5.TabIndex = 4;
            this.rbParent_5.TabStop = true;
            this.rbParent_5.Text = "enteado(a)";
            this.rbParent_5.UseVisualStyleBackColor = true;
            this.rbParent_5.VlrChecked = "5";
            // 
            // rbParent_4
            // 
            this.rbParent_4.AutoSize = true;
            this.rbParent_4.DataField = null;
            this.rbParent_4.Location = new System.Drawing.Point(10, 79);
            this.rbParent_4.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_4.Name = "rbParent_4";
            this.rbParent_4.ObjSource = null;
            this.rbParent_4.Size = new System.Drawing.Size(85, 25);
            this.rbParent_4.TabIndex = 3;
            this.rbParent_4.TabStop = true;
            this.rbParent_4.Text = "filho(a)";
            this.rbParent_4.UseVisualStyleBackColor = true;
            this.rbParent_4.VlrChecked = "4";
            // 
            // rbParent_3
            // 
            this.rbParent_3.AutoSize = true;
            this.rbParent_3.DataField = null;
            this.rbParent_3.Location = new System.Drawing.Point(10, 59);
            this.rbParent_3.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_3.Name = "rbParent_3";
            this.rbParent_3.ObjSource = null;
            this.rbParent_3.Size = new System.Drawing.Size(241, 25);
            this.rbParent_3.TabIndex = 2;
            this.rbParent_3.TabStop = true;
            this.rbParent_3.Text = "ex-esposa(o) pensionada(o)";
            this.rbParent_3.UseVisualStyleBackColor = true;
            this.rbParent_3.VlrChecked = "3";
            // 
            // rbParent_2
            // 
            this.rbParent_2.AutoSize = true;
            this.rbParent_2.DataField = null;
            this.rbParent_2.Location = new System.Drawing.Point(10, 39);
            this.rbParent_2.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_2.Name = "rbParent_2";
            this.rbParent_2.ObjSource = null;
            this.rbParent_2.Size = new System.Drawing.Size(149, 25);
            this.rbParent_2.TabIndex = 1;
            this.rbParent_2.TabStop = true;
            this.rbParent_2.Text = "companheira(o)";
            this.rbParent_2.UseVisualStyleBackColor = true;
            this.rbParent_2.VlrChecked = "2";
            // 
            // rbParent_1
            // 
            this.rbParent_1.AutoSize = true;
            this.rbParent_1.DataField = null;
            this.rbParent_1.Location = new System.Drawing.Point(10, 19);
            this.rbParent_1.Margin = new System.Windows.Forms.Padding(4);
            this.rbParent_1.Name = "rbParent_1";
            this.rbParent_1.ObjSource = null;
            this.rbParent_1.Size = new System.Drawing.Size(94, 25);
            this.rbParent_1.TabIndex = 0;
            this.rbParent_1.TabStop = true;
            this.rbParent_1.Text = "Viúva(o)";
            this.rbParent_1.UseVisualStyleBackColor = true;
            this.rbParent_1.VlrChecked = "1";
            // 
            // frmPens_Insti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 370);
            this.Name = "frmPens_Insti";
            this.Text = "Instituidor de Pensão";
            this.Shown += new System.EventHandler(this.frmPens_Insti_Shown);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
