/*
 * Edits one evaluation record held in Objeto as an Avaliacao, whose fields are bound to the
 * controls only when the base form raises BefShowCad and showCadast runs. From then on, loading a
 * record refills the type description in aoCarrObjeto, saving passes through the checks in
 * antClicSalv, and inserting takes its key from infoBD.getSequencial. When the form opens in
 * insert mode, Shown calls clicNovo to fill the defaults.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms {
    /// <summary>
    /// Formulário de cadastramento dos Avaliacaos
    /// </summary>
    public partial class frmCadAval : frmCadastro {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public frmCadAval() {
            InitializeComponent();
            ultCpo = edtObs;
            cpoDescr = edtDescTpAval;
            // Binding waits for this event because showCadast casts Objeto to Avaliacao and
            // attaches handlers to it.
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        /// <summary>
        /// Evento de antes de inserir
        /// </summary>
        private void antInserir() {
            ((Avaliacao)Objeto).Chave.Value = global::Folha.classes.infoBD.getSequencial(((Avaliacao)Objeto).Chave);
        }

        /// <summary>
        /// Evento de clic no botão "Novo"
        /// </summary>
        private void clicNovo(object sender, EventArgs e) {
            edtCodTpAval.Focus();
            // Defaults for a new record: "Sim" is selected, and all three dates take the date from
            // Funcao.getData, written as dd/MM/yyyy to fit the 99/99/9999 masks.
            rbPassou_Sim.Checked = true;
            edtDtAval.Text = Funcao.getData(((Avaliacao)Objeto).ExecBco).ToString("dd/MM/yyyy");
            // Equal initial and final dates pass the period check in antClicSalv.
            edtInic.Text = edtDtAval.Text;
            edtFinal.Text = edtDtAval.Text;
        }

        /// <summary>
        /// Evento de exibição do cadastro
        /// </summary>
        private void showCadast() {
            ((Avaliacao)Objeto).OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
            ((Avaliacao)Objeto).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            utils.setObjSrcRPMControl(Objeto, this);
            edtCodTpAval.DataField = ((Avaliacao)Objeto).Tipo;
            edtDtAval.DataField = ((Avaliacao)Objeto).Data;
            edtInic.DataField = ((Avaliacao)Objeto).Inicio;
            edtFinal.DataField = ((Avaliacao)Objeto).Final;
            // Both radio buttons bind the same Result field and differ only by VlrChecked, "1" for
            // Sim and "2" for Não.
            rbPassou_Sim.DataField = ((Avaliacao)Objeto).Result;
            rbPassou_Nao.DataField = ((Avaliacao)Objeto).Result;
            edtObs.DataField = ((Avaliacao)Objeto).Observ;

            btnTpAval.ObjConsulta = new TipoAvaliacao();
            // The lookup returns column 0 into the code box and column 1 into the read-only
            // description box.
            btnTpAval.IndxCpoCodRet = 0;
            btnTpAval.IndxCpoDescRet = 1;
            btnTpAval.CpoCodigo = edtCodTpAval;
            btnTpAval.CpoDescricao = edtDescTpAval;
        }

        /// <summary>
        /// Evento de antes de Clicar em salvar
        /// </summary>
        /// <param name="cancel">Indica o cancelamento do evento</param>
        private void antClicSalv(ref bool cancel) {
            // Clearing the active control makes the focused editor lose focus, so its pending
            // input is handled before the checks below read the text.
            this.ActiveControl = null;
            // The type is tested through its description, which is filled only once the code
            // resolves. The checks run in order, and only the first failure shows a message,
            // cancels the save and moves focus.
            if (edtDescTpAval.Text.Equals("")) {
                MessageBox.Show(@"Favor preencher o tipo de avaliação!!!");
                cancel = true;
                edtCodTpAval.Focus();
            } else if (!Funcao.valData(edtDtAval.Text)) {
                MessageBox.Show(@"Favor preencher a data da Avaliação!!!");
                cancel = true;
                edtDtAval.Focus();
            } else if (!Funcao.valData(edtInic.Text)) {
                MessageBox.Show(@"Favor preencher a data inicial!!!");
                cancel = true;
                edtInic.Focus();
            } else if (!Funcao.valData(edtFinal.Text)) {
                MessageBox.Show(@"Favor preencher a data final!!!");
                cancel = true;
                edtFinal.Focus();
            } else if (Funcoes.StrToDate(edtFinal.Text) < Funcoes.StrToDate(edtInic.Text)) {
                MessageBox.Show(@"Período inválido. A data final deverá ser maior ou igual à inicial!!!");
                cancel = true;
                edtInic.Focus();
            }
        }

        /// <summary>
        /// Evento de após carregar algum objeto pela classe
        /// Realiza a validação do código do Tipo de avaliação
        /// </summary>
        private void aoCarrObjeto() {
            // Clearing the description first leaves it blank when the record has no type or
            // setVlrObjChave does not succeed.
            edtDescTpAval.Text = "";
            if (!((Avaliacao)Objeto).Tipo.Value.ToString().Equals("")) {
                var tp = new TipoAvaliacao();
                tp.Chave.Value = ((Avaliacao)Objeto).Tipo.Value;
                if (tp.setVlrObjChave()) edtDescTpAval.Text = tp.Nome.Value.ToString();
                tp = null;
            }
        }

        private void frmCadAval_Shown(object sender, EventArgs e) {
            if (TpAbert == Tipos.ShowFormCad.tpInserir) clicNovo(null, null);
        }

        private void btnNotAlc_Click(object sender, EventArgs e) {
            var form = new frmCadNotaAval();
            form.Objeto = (Avaliacao)Objeto;
            // Notes open read-only only when this form is in consult mode, and in alter mode
            // otherwise, including during insert.
            form.TpAbert = TpAbert == Tipos.ShowFormCad.tpConsultar ? Tipos.ShowFormCad.tpConsultar : Tipos.ShowFormCad.tpAlterar;
            form.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            form.Dispose();
        }
    }
}
