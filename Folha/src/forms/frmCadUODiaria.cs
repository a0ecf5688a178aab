/*
 * Edits the departments that issue travel allowances, each linked to a budget unit, through one
 * UODiaria object bound to the controls in the constructor. The Shown handler attaches the insert,
 * load and save hooks, sets up the budget-unit lookup, and runs ajustCadInic. ajustCadInic fills
 * this table from SECRETARIA before the user acts. On insert the record gets a sequential key. On
 * load the budget unit's name is shown. On save, a budget unit that is not a positive whole number
 * cancels the save.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Registration screen for departments issuing travel allowances; each record points to a
    /// budget unit.
    /// </summary>
    public class frmCadUODiaria : frmCadastro
    {
        private TextBox edtDescSecret;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSecret;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodSecret;
        private Label label11;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNome;
        private Label label2;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private Label label1;
        /// <summary>
        /// Created with the form, and the same instance the constructor makes Objeto, so the
        /// bindings and the base form work on one record.
        /// </summary>
        private UODiaria uoDiar = new UODiaria();
        private System.ComponentModel.IContainer components = null;

        public frmCadUODiaria()
        {
            InitializeComponent();
            // The form and its bindings must share this one instance, so it is assigned before
            // binding.
            Objeto = uoDiar;
            ultCpo = edtNome;
            cpoDescr = edtNome;

            utils.setObjSrcRPMControl(uoDiar, this);

            // The key is shown in a label, so the user cannot edit it.
            lblCodigo.DataField = uoDiar.Chave;
            edtCodSecret.DataField = uoDiar.UnidOrcam;
            edtNome.DataField = uoDiar.Nome;
        }

        private void antInserir()
        {
            // Only records inserted through this form take a sequential key; the sync in
            // ajustCadInic uses separate instances without this handler.
            uoDiar.Chave.Value = infoBD.getSequencial(uoDiar.Chave);
        }

        private void clicNovo(System.Object sender, System.EventArgs e)
        {
            // Focus goes to the budget-unit code, the first field that is validated on save.
            edtCodSecret.Focus();
        }

        private void antClicSalv(ref bool cancel)
        {
            int vlrCodi = 0;
            // TryParse leaves 0 when the text is not a whole number, so blank or non-numeric input
            // fails the check, as do 0 and negatives.
            int.TryParse(edtCodSecret.Text, out vlrCodi);
            // Example: "12" gives 12 and passes, while "A1" leaves 0 and "-3" gives -3, so both
            // cancel the save and put focus back on the code.
            if (vlrCodi <= 0)
            {
                cancel = true;
                MessageBox.Show("Unidade Orçamentária inválida!!!", "Orion Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                edtCodSecret.Focus();
            }
        }

        /// <summary>
        /// Runs through OnAfterLoadControl. An empty budget unit clears its description, and any
        /// other value loads the unit by key to show its name.
        /// </summary>
        private void aoCarrObjeto()
        {
            if (!uoDiar.UnidOrcam.Value.ToString().Equals(""))
            {
                UnidOrcam ObjSel1 = new UnidOrcam();
                ObjSel1.Chave.Value = uoDiar.UnidOrcam.Value;
                ObjSel1.setVlrObjChave();
                edtDescSecret.Text = ObjSel1.Nome.Value.ToString();
                ObjSel1 = null;
            }
            else
                edtDescSecret.Text = "";
        }

        /// <summary>
        /// Copies every SECRETARIA row into this table, reusing the budget unit code as the key:
        /// missing keys are inserted, existing ones rewritten only when the name differs.
        /// </summary>
        public static void ajustCadInic()
        {
            string sqlSelect = "select CODIG_SECRE, DESCR_SECRE from SECRETARIA";
            DataSet ds = infoBD.ObjConexao.getDataSet(sqlSelect, ref infoBD.Conn);

            UODiaria uoDiar;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // A new instance for each row keeps values loaded for one key from carrying into
                // the next.
                uoDiar = new UODiaria();
                uoDiar.Chave.Value = row["CODIG_SECRE"].ToString();
                uoDiar.UnidOrcam.Value = row["CODIG_SECRE"].ToString();
                uoDiar.Nome.Value = row["DESCR_SECRE"].ToString();
                uoDiar.ExecBco.UsuarLog  = 0;
                // A false result means no row exists for the key, so the record is inserted.
                // Otherwise the load replaces Nome with the stored name, which is then compared.
                // Example: stored "OBRAS" and source "OBRAS PUBLICAS" differ, so the name is set
                // again and saved.
                if (!uoDiar.setVlrObjChave())
                    uoDiar.inserir();
                else if (!uoDiar.Nome.Value.ToString().Equals(row["DESCR_SECRE"].ToString()))
                {
                    uoDiar.Nome.Value = row["DESCR_SECRE"].ToString();
                    uoDiar.alterar();
                }
                uoDiar = null;
            }
            ds.Dispose();
        }

        private void frmCadUODiaria_Shown(object sender, EventArgs e)
        {           
            // Shown fires only the first time the form is displayed, so these handlers are
            // attached once.
            uoDiar.OnBeforeInsert += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnBeforeInsertEventHandler(this.antInserir);
            uoDiar.OnAfterLoadControl += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnAfterLoadControlEventHandler(this.aoCarrObjeto);
            this.btnNovo.Click += new System.EventHandler(this.clicNovo);
            this.BefCcSalv += new frmCadastro.BefCcSalvEventHandler(this.antClicSalv);

            btnSecret.ObjConsulta = new UnidOrcam();
            btnSecret.IndxCpoCodRet = 0;
            btnSecret.IndxCpoDescRet = 1;
            btnSecret.CpoCodigo = edtCodSecret;
            btnSecret.CpoDescricao = edtDescSecret;
            // Because this runs in Shown, the table is brought up to date with SECRETARIA each
            // time the form opens.
            ajustCadInic();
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
        /// Both the budget-unit code and the name are typed in upper case, and the Shown handler
        /// that attaches the hooks is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadUODiaria));
            this.edtDescSecret = new System.Windows.Forms.TextBox();
            this.edtCodSecret = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSecret = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDescSecret);
            this.panel1.Controls.Add(this.btnSecret);
            this.panel1.Controls.Add(this.edtCodSecret);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Size = new System.Drawing.Size(435, 186);

            this.panel2.Location = new System.Drawing.Point(3, 195);

            this.edtDescSecret.Location = new System.Drawing.Point(81, 83);
            this.edtDescSecret.Name = "edtDescSecret";
            this.edtDescSecret.ReadOnly = true;
            this.edtDescSecret.Size = new System.Drawing.Size(340, 23);
            this.edtDescSecret.TabIndex = 150;
            this.edtDescSecret.TabStop = false;

            this.edtCodSecret.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodSecret.DataField = null;
            this.edtCodSecret.Location = new System.Drawing.Point(10, 83);
            this.edtCodSecret.Name = "edtCodSecret";
            this.edtCodSecret.ObjSource = null;
            this.edtCodSecret.Size = new System.Drawing.Size(73, 23);
            this.edtCodSecret.TabIndex = 149;

            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 62);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(141, 16);
            this.label11.TabIndex = 151;
            this.label11.Text = "Unidade Orçamentária:";

            this.btnSecret.CpoCodigo = null;
            this.btnSecret.CpoDescricao = null;
            this.btnSecret.Image = ((System.Drawing.Image)(resources.GetObject("btnSecret.Image")));
            this.btnSecret.IndxCpoCodRet = 0;
            this.btnSecret.IndxCpoDescRet = 0;
            this.btnSecret.Location = new System.Drawing.Point(145, 59);
            this.btnSecret.Name = "btnSecret";
            this.btnSecret.ObjConsSimples = null;
            this.btnSecret.ObjConsulta = null;
            this.btnSecret.Objetos = null;
            this.btnSecret.Size = new System.Drawing.Size(23, 23);
            this.btnSecret.TabIndex = 152;
            this.btnSecret.TabStop = false;
            this.btnSecret.UseVisualStyleBackColor = true;
            this.btnSecret.WherCons = "";

            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.DataField = null;
            this.edtNome.Location = new System.Drawing.Point(11, 144);
            this.edtNome.Name = "edtNome";
            this.edtNome.ObjSource = null;
            this.edtNome.Size = new System.Drawing.Size(410, 23);
            this.edtNome.TabIndex = 153;

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 16);
            this.label2.TabIndex = 154;
            this.label2.Text = "Descrição do Setor:";

            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(12, 26);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(59, 17);
            this.lblCodigo.TabIndex = 155;
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.label1.Location = new System.Drawing.Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 21);
            this.label1.TabIndex = 156;
            this.label1.Text = "Código:";

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 231);
            this.Name = "frmCadUODiaria";
            this.Text = "Cadastro de Setores Emitentes de Diárias";
            this.Shown += new System.EventHandler(this.frmCadUODiaria_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
