/*
 * Edits one Qualificacao record (course or event, workload, period, institution, sponsor,
 * certificate type and register, book and page entries) inside the frmCadastro editing frame. The
 * constructor hooks showCadast to BefShowCad, and showCadast attaches the insert-key hook and the
 * save check, then binds each control to its field on the current Objeto. clicNovo fills in
 * defaults for a new record. It runs from the new button, or from the Shown handler when the form
 * opens in insert mode. Saving is refused until both dates pass valData.
 */
using System;
using System.Windows.Forms;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms {
    public partial class frmCadQualif: frmCadastro {
		private Label label4;
		private JalvoTix edtCH;
		private Label label3;
		private JalvoTix edtCurso;
		private Label label5;
		private JalvoTix edtProm_Parc;
		private Label label2;
		private JalvoTix edtInstituicao;
		private SYRELINMaskEdit edtFinal;
		private SYRELINMaskEdit edtInic;
		private Label label1;
	
		public frmCadQualif() {
            InitializeComponent();
            ultCpo		= edtFolha;
            cpoDescr	= edtCurso;
            BefShowCad	+= showCadast;
            btnNovo.Click += clicNovo;
        }

		public GroupBox gb_TipDefic;
        private SYRELINRadioButton Cert_Confer;
        private SYRELINRadioButton Cert_Congres;
        private SYRELINRadioButton Cert_Seminar;
        private SYRELINRadioButton Cert_Treinamen;
        private SYRELINRadioButton Cert_Curso;
        private Label label8;
        private JalvoTix edtFolha;
        private Label label7;
        private JalvoTix edtLivro;
        private Label label6;
        private JalvoTix edtRegist;

        /// <summary>
        /// Runs through the OnBeforeInsert event hooked in showCadast. Just before the object
        /// inserts, it fills the record key with the next sequential value from infoBD.
        /// </summary>
        private void antInserir() {
            ((Qualificacao)Objeto).Chave.Value = global::Folha.classes.
				infoBD.getSequencial(((Qualificacao)Objeto).Chave, null);
        }

		/// <summary>
		/// Sets defaults for a blank record: Curso as certificate type, and both dates set to the
		/// date Funcao.getData returns for the object's ExecBco. The date is formatted dd/MM/yyyy
		/// so it fits the 99/99/9999 mask.
		/// </summary>
		private void clicNovo(object sender, EventArgs e) {
			edtCurso.Focus();
			Cert_Curso.Checked = true;
			edtInic.Text = Funcao.getData(((Qualificacao)this.Objeto).ExecBco).ToString("dd/MM/yyyy");
			edtFinal.Text = edtInic.Text;
		}
		
        private void showCadast() {
            ((Qualificacao)Objeto).OnBeforeInsert += antInserir;
            BefCcSalv += antClicSalv;

            utils.setObjSrcRPMControl(this.Objeto, this);

            edtCurso.DataField		= ((Qualificacao)Objeto).Curso;
            edtCH.DataField			= ((Qualificacao)Objeto).CargHorar;
            edtInic.DataField		= ((Qualificacao)Objeto).DatInici;
            edtFinal.DataField		= ((Qualificacao)Objeto).DatFinal;
            edtInstituicao.DataField= ((Qualificacao)Objeto).Instit;
            edtProm_Parc.DataField	= ((Qualificacao)Objeto).Prom_Parc;
            // All five radio buttons are bound to the same TipCertif field, and each carries its
            // own VlrChecked code, 1 to 5, set in the designer.
            Cert_Curso.DataField		= ((Qualificacao)Objeto).TipCertif;
            Cert_Treinamen.DataField	= ((Qualificacao)Objeto).TipCertif;
            Cert_Seminar.DataField		= ((Qualificacao)Objeto).TipCertif;
            Cert_Congres.DataField		= ((Qualificacao)Objeto).TipCertif;
            Cert_Confer.DataField		= ((Qualificacao)Objeto).TipCertif;
            edtRegist.DataField		= ((Qualificacao)Objeto).Regist;
            edtLivro.DataField		= ((Qualificacao)Objeto).Livro;
            edtFolha.DataField		= ((Qualificacao)Objeto).Folha;
        }

        private void antClicSalv(ref bool cancel) {
			// Clearing ActiveControl takes focus off the control being edited before the date
			// texts are read. The initial date is checked first, so each save attempt shows one
			// message and focuses one field at most.
			this.ActiveControl = null;
			if (!Componentes.SYRELIN.Bases.Funcao.valData(edtInic.Text)) {
				MessageBox.Show("Favor preencher a data inicial!!!");
				cancel = true;
				edtInic.Focus();
			 } else if (!Componentes.SYRELIN.Bases.Funcao.valData(edtFinal.Text)) {
				MessageBox.Show("Favor preencher a data final!!!");
				cancel = true;
				edtFinal.Focus();
			 }
        }

		private void frmCadQualif_Shown(object sender, EventArgs e) {
			if (base.TpAbert == Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpInserir) clicNovo(null,null);
		}
	}
}
