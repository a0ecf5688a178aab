using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Posts one event, with quantity and value, in the payroll summaries of a payroll (all of
    /// them, or only those of the bonds typed in the list), optionally also in the pending ones
    /// (ChBxLcNosPend), and reprocesses the bonds. lancEvto posts a table of events
    /// (frmLctEvtExcel) and inclEvtFol one event of one bond; PodeLancar tells whether an event
    /// may be posted in a payroll. ehContSind opens it for the union contribution.
    /// </summary>
    public partial class frmLancEvtEmMassa : frmDialogo
    {
        private global::Folha.Folha FFolha;
        private bool FEhContSind;

        public frmLancEvtEmMassa(global::Folha.Folha folha, bool ehContSind)
        {
            InitializeComponent();
            FFolha = folha;
            FEhContSind = ehContSind;
        }

        /// <summary>
        /// An event is posted only in an open payroll (STATU_FOLHA "1") and only when it is
        /// active; msg tells why not.
        /// </summary>
        public static bool PodeLancar(global::Folha.Folha folha, TipoEvento tpEvt, ref string msg)
        {
            msg = "";
            if (folha != null && folha.Status.Value.ToString().Equals("2"))
                msg = "A folha está fechada e não aceita lançamentos!!!";
            else if (tpEvt != null && tpEvt.Ativo.Value.ToString().Equals("2"))
                msg = "O evento " + tpEvt.Chave.Value.ToString() + " está inativo!!!";
            return msg.Equals("");
        }

        /// <summary>
        /// Writes the event in the summary (insert, or update when it is already there); a
        /// quantity and value of zero remove it.
        /// </summary>
        private bool gravItem(int codResum, string matricula, int codEvt, string tipo, double qtde, double valor, string refer)
        {
            ItemFolha it = new ItemFolha();
            it.ChavResumo.Value = codResum;
            it.CodEvent.Value = codEvt;
            bool existe = it.setVlrObjChave();
            if (qtde == 0 && valor == 0)
                return existe ? it.excluir() : true;
            it.ChavResumo.Value = codResum;
            it.CodEvent.Value = codEvt;
            it.Matricula.Value = matricula;
            it.Qtde.Value = qtde.ToString();
            it.Valor.Value = valor.ToString();
            it.Tipo.Value = tipo;
            if (!refer.Equals("")) it.InfCompl.Value = refer;
            return existe ? it.alterar() : it.inserir();
        }

        private static string getTipoEvt(int codEvt)
        {
            TipoEvento tp = new TipoEvento();
            tp.Chave.Value = codEvt;
            return tp.setVlrObjChave() ? tp.Tipo.Value.ToString() : "V";
        }

        /// <summary>
        /// Posts the event in the summary of the bond in this payroll (quantity as text, value).
        /// </summary>
        public bool inclEvtFol(int codEvt, string qtde, double valor, string matricula)
        {
            if (codEvt <= 0) return false;
            ResumoFolha rf = new ResumoFolha();
            rf = rf.getResumo(comum.Funcoes.StrToIntDef(FFolha.Chave.Value.ToString(), 0), matricula);
            if (rf == null || Funcao.chavNula(rf)) return false;
            return gravItem(comum.Funcoes.StrToIntDef(rf.Chave.Value.ToString(), 0), matricula, codEvt, getTipoEvt(codEvt),
                comum.Funcoes.StrToCurrDef(qtde, 0), valor, "");
        }

        /// <summary>
        /// Posts every row of tbl (CODIG_RESUM, CODIG_VINCU, CODIG_EVENT, QUANT_EVENT,
        /// VALOR_EVENT, optional TIPO_EVENT and REFER_EVENT); msgAguarde, when given, is shown
        /// while it runs. Returns how many rows were written.
        /// </summary>
        public int lancEvto(string msgAguarde, DataTable tbl)
        {
            int qt = 0;
            if (!msgAguarde.Equals("")) utils.inicParada(msgAguarde);
            foreach (DataRow dr in tbl.Rows)
            {
                if (!msgAguarde.Equals("")) utils.cancParada(tbl.Rows.Count, false);
                int codEvt = comum.Funcoes.StrToIntDef(dr["CODIG_EVENT"].ToString(), 0);
                string tipo = tbl.Columns.Contains("TIPO_EVENT") && !dr["TIPO_EVENT"].ToString().Equals("") ? dr["TIPO_EVENT"].ToString() : getTipoEvt(codEvt);
                string refer = tbl.Columns.Contains("REFER_EVENT") ? dr["REFER_EVENT"].ToString() : "";
                if (gravItem(comum.Funcoes.StrToIntDef(dr["CODIG_RESUM"].ToString(), 0), dr["CODIG_VINCU"].ToString(), codEvt, tipo,
                             comum.Funcoes.StrToCurrDef(dr["QUANT_EVENT"].ToString(), 0), comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0), refer))
                    qt++;
            }
            if (!msgAguarde.Equals("")) utils.finalParada();
            return qt;
        }

        private void frmLancEvtEmMassa_Shown(object sender, EventArgs e)
        {
            this.Text = (FEhContSind ? "Lançamento da contribuição sindical - " : "Lançamento de evento em massa - ") + FFolha.Titulo.Value.ToString();
            if (FEhContSind) edtQtde.Text = "1";
        }

        private void btnEvento_Click(object sender, EventArgs e)
        {
            Funcao.clicBtnCons(new TipoEvento(), edtEvento, edtDescEvento, 0, 1);
        }

        private void edtEvento_Leave(object sender, EventArgs e)
        {
            Funcao.saiCpoCod(new TipoEvento(), edtEvento, edtDescEvento, 0, 1);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int codEvt = comum.Funcoes.StrToIntDef(edtEvento.Text, 0);
            TipoEvento tp = new TipoEvento();
            tp.Chave.Value = codEvt;
            if (codEvt <= 0 || !tp.setVlrObjChave())
            {
                MessageBox.Show("Evento inválido!!!");
                edtEvento.Focus();
                return;
            }
            string msg = "";
            if (!PodeLancar(FFolha, tp, ref msg))
            {
                Funcao.msgErroSimpl(msg);
                return;
            }
            double qtde = comum.Funcoes.StrToCurrDef(edtQtde.Text, 0);
            double valor = comum.Funcoes.StrToCurrDef(edtValor.Text, 0);
            DataTable tbl = utils.getTblParam("select RF.CODIG_RESUM, RF.CODIG_VINCU, RF.PENDE_SERVI from RESUMO_FOLHA RF where RF.CODIG_FOLHA = @p0",
                comum.Funcoes.StrToIntDef(FFolha.Chave.Value.ToString(), 0));
            string soMatrs = "";
            foreach (string m in edtMatriculas.Lines)
                if (!m.Trim().Equals("")) soMatrs += "|" + m.Trim() + "|";
            DataTable lanc = new DataTable();
            foreach (string c in new string[] { "CODIG_RESUM", "CODIG_VINCU", "CODIG_EVENT", "TIPO_EVENT", "QUANT_EVENT", "VALOR_EVENT" })
                lanc.Columns.Add(c);
            foreach (DataRow dr in tbl.Rows)
            {
                if (!soMatrs.Equals("") && !soMatrs.Contains("|" + dr["CODIG_VINCU"].ToString() + "|")) continue;
                if (dr["PENDE_SERVI"].ToString().Equals("2") && !ChBxLcNosPend.Checked) continue;
                lanc.Rows.Add(dr["CODIG_RESUM"], dr["CODIG_VINCU"], codEvt, tp.Tipo.Value.ToString(), qtde, valor);
            }
            if (lanc.Rows.Count == 0)
            {
                MessageBox.Show("Nenhum servidor da folha para o lançamento!!!");
                return;
            }
            if (MessageBox.Show("Confirma o lançamento do evento " + codEvt.ToString() + " para " + lanc.Rows.Count.ToString() + " servidor(es)?",
                                "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            int qt = lancEvto("Aguarde, lançando o evento...", lanc);
            // The bonds are reprocessed so the totals of the payroll take the event.
            utils.inicParada("Aguarde, processando os servidores...");
            foreach (DataRow dr in lanc.Rows)
            {
                utils.cancParada(lanc.Rows.Count, false);
                ServiVincul sv = new ServiVincul();
                sv.CodVincul.Value = dr["CODIG_VINCU"].ToString();
                if (sv.setVlrObjChave())
                    FFolha.Processar(sv, null, null, null, null, true);
            }
            utils.finalParada();
            MessageBox.Show(qt.ToString() + " lançamento(s) efetuado(s).");
            this.DialogResult = DialogResult.OK;
        }
    }
}
