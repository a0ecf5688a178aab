/*
 * Registration form for client extra-control event types. The constructor creates the ContExtTpEvt
 * record and hooks showCadast to run before the record is shown. showCadast then binds the code
 * label to Chave and the description box to Nome, and subscribes antInserir to the record's
 * OnBeforeInsert. As a result, the key is fetched only at insert time. The New button and the
 * insert-mode shown handler both move focus to the description box.
 */
namespace Folha.forms
{
    using Componentes.SYRELIN.Bases;
    using Componentes.SYRELIN.Bases.Controle;
    using static Componentes.SYRELIN.Bases.Tipos;
    using global::Folha.classes;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Registration form for the event types of a client's extra-control records. Descriptions are
    /// typed in uppercase.
    /// </summary>
    public class frmCadContExtTpEvt : frmCadastro
    {
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private JalvoTix edtDescricao;
        private SYRELINLabel lblCodigo;

        public frmCadContExtTpEvt()
        {
            this.InitializeComponent();
            // Objeto must be assigned here, because showCadast casts it to ContExtTpEvt and binds
            // the controls to its fields.
            base.Objeto = new ContExtTpEvt();
            base.ultCpo = this.edtDescricao;
            base.cpoDescr = this.edtDescricao;
            base.BefShowCad += new BefShowCadEventHandler(this.showCadast);
            base.btnNovo.Click += new EventHandler(this.clicNovo);
        }

        /// <summary>
        /// The key is taken from infoBD.getSequencial just before the insert, so the code label has
        /// no value for a new record until it is saved.
        /// </summary>
        private void antInserir()
        {
            ((ContExtTpEvt)base.Objeto).Chave.Value = infoBD.getSequencial(((ContExtTpEvt)base.Objeto).Chave, null);
        }

        /// <summary>
        /// Only sets focus, as the description is the one field a user types into for a new record.
        /// </summary>
        private void clicNovo(object sender, EventArgs e)
        {
            this.edtDescricao.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCodigo = new SYRELINLabel();
            this.edtDescricao = new JalvoTix();
            this.label2 = new Label();
            this.label1 = new Label();
            base.panel1.SuspendLayout();
            base.panel2.SuspendLayout();
            base.SuspendLayout();
            base.panel1.Controls.Add(this.lblCodigo);
            base.panel1.Controls.Add(this.edtDescricao);
            base.panel1.Controls.Add(this.label2);
            base.panel1.Controls.Add(this.label1);
            base.panel1.Size = new Size(0x1b3, 0x89);
            base.panel2.Location = new Point(3, 0x92);
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCodigo.Location = new Point(0x12, 0x21);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new Size(100, 0x11);
            this.lblCodigo.TabIndex = 10;
            this.lblCodigo.TextAlign = ContentAlignment.MiddleLeft;
            this.edtDescricao.CharacterCasing = CharacterCasing.Upper;
            this.edtDescricao.DataField = null;
            this.edtDescricao.Location = new Point(0x12, 0x60);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.ObjSource = null;
            this.edtDescricao.Size = new Size(0x18f, 0x17);
            this.edtDescricao.TabIndex = 9;
            this.label2.Location = new Point(15, 0x49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "Descrição:";
            this.label1.Location = new Point(15, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 0x15);
            this.label1.TabIndex = 7;
            this.label1.Text = "Código:";
            this.AutoScaleDimensions = new SizeF(7f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1ba, 0xb6);
            base.Name = "frmCadContExtTpEvt";
            this.Text = "Cadastro de Controle Extra do Cliente - Tipo de Eventos";
            base.panel1.ResumeLayout(false);
            base.panel1.PerformLayout();
            base.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void FrmCadEspecShown(object sender, EventArgs e)
        {
            // When the form opens for insertion, this behaves like a New click and focuses the
            // description.
            if (this.TpAbert == ShowFormCad.tpInserir)
            {
                this.clicNovo(null, null);
            }
        }

        private void showCadast()
        {
            global::Folha.classes.utils.setObjSrcRPMControl(base.Objeto, this);
            ((ContExtTpEvt)base.Objeto).OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(this.antInserir);
            // Chave is bound to a label, so the code is displayed but cannot be edited. Nome is
            // bound to the uppercase text box.
            this.lblCodigo.DataField = ((ContExtTpEvt)base.Objeto).Chave;
            this.edtDescricao.DataField = ((ContExtTpEvt)base.Objeto).Nome;
        }
    }
}
