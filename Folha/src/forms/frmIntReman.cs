/*
 * Collects the account, destination project/activity and amount for moving a posting, and returns
 * them to the caller through the public edit fields and TblLctMassa. The constructor stores the
 * original posting context and decides whether the amount is entered. btnCta_Click picks either
 * one account with its balance, or, in bulk mode, several account codes. btnUO_Click picks a
 * destination other than the original project/activity. btnOk_Click checks these choices in order
 * and closes with OK only when all pass.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

using Componentes.SYRELIN.Bases.Controle;
using Folha.forms;

namespace Folha.forms {
    public partial class frmIntReman : frmDialogo {
        Integ_Resumo FIntResum;
        DataTable FTblLctoOrig;
        int FProjAtivOrig;
        int FUOOrig;
        int FSetOrig;
        /// <summary>
        /// Upper bound for the amount, taken from the SALDO of the account picked in single mode;
        /// it stays 0 until such a pick, so any amount then fails the balance check.
        /// </summary>
        double FSaldContOrig = 0;
        bool FEhEmMassa = false;
        /// <summary>
        /// Holds one CODIGO column with the codes chosen in bulk mode; it stays null until the
        /// first bulk pick.
        /// </summary>
        public DataTable TblLctMassa = null;

        public frmIntReman(Integ_Resumo classIntResum, DataTable tblLctoOrig, int projAtivOrig, int uoOrig, int setOrig, bool ehAutom, bool ehEmMassa) {
            InitializeComponent();
            FIntResum = classIntResum;
            FTblLctoOrig = tblLctoOrig;
            // In automatic or bulk mode no amount is typed, so the value field is hidden and the
            // account description widens to 466 + 86 = 552 to use the space.
            if (ehAutom | ehEmMassa) {
                edtValor.Visible = false;
                lblValor.Visible = false;
                edtDescCta.Width = edtDescUODest.Width + edtCodPjAtiv.Width;
            }
            FProjAtivOrig = projAtivOrig;
            FUOOrig = uoOrig;
            FSetOrig = setOrig;
            FEhEmMassa = ehEmMassa;
        }

        private void btnCta_Click(object sender, EventArgs e) {
            if (FEhEmMassa) {
                edtCodCta.Text = "";
                edtDescCta.Text = "";

                // Every CODIGO of the original postings is offered as a visible key to the
                // multi-select lookup.
                string[] linVisiveis = new string[FTblLctoOrig.Rows.Count];
                for (int i = 0; i < FTblLctoOrig.Rows.Count; i++)
                    linVisiveis[i] = FTblLctoOrig.Rows[i]["CODIGO"].ToString();

                utils.finalParada();
                string descSelecion = "";
                string[] linSelecion = utils.getChavesByCh("Selecione a(s) contas(s):", linVisiveis, FTblLctoOrig, 0, ref descSelecion, false);

                // The table is reused across clicks: old rows are deleted and AcceptChanges
                // removes them, so only the latest selection remains.
                if (TblLctMassa == null) {
                    TblLctMassa = new DataTable();
                    TblLctMassa.Columns.Add("CODIGO");
                } else {
                    foreach (DataRow l in TblLctMassa.Select())
                        l.Delete();
                    TblLctMassa.AcceptChanges();
                }

                foreach (string ch in linSelecion)
                    TblLctMassa.Rows.Add(new object[] { ch });

                // "999" is a placeholder code so the "code > 0" test in btnOk_Click passes; with
                // nothing selected both fields stay blank and OK is refused.
                if (TblLctMassa.Rows.Count>0) {
                    edtCodCta.Text = "999";
                    edtDescCta.Text = "Qtde de contas: " + TblLctMassa.Rows.Count.ToString();
                }
            }else {
                // Single mode builds a lookup table of code, balance (from SALDO) and description
                // so the chosen row's balance can be read back.
                string desc = "";
                DataTable tblCons = new DataTable();
                tblCons.Columns.Add("CODIGO");
                tblCons.Columns.Add("VALOR");
                tblCons.Columns.Add("DESCRICAO");
                foreach (DataRow l in FTblLctoOrig.Rows)
                    tblCons.Rows.Add(new object[] { l["CODIGO"].ToString(), l["SALDO"].ToString(), l["DESCRICAO"].ToString() });
            
                string ch = utils.getChaveConsSimples("Relação das Contas de Lançamentos", "CODIGO", "DESCRICAO", tblCons, ref desc);

                // An empty key means nothing was chosen, so the earlier account, amount and
                // balance stay as they were.
                if (!ch.Equals("")) {
                    DataRow linhaCons = utils.getLinhaTBL(tblCons, "CODIGO", ch);
                    edtCodCta.Text = ch;
                    edtDescCta.Text = desc;
                    edtValor.Text = linhaCons["VALOR"].ToString();
                    FSaldContOrig = comum.Funcoes.StrToCurr(edtValor.Text);
                }
                tblCons.Dispose();
            }
        }
        private void setValor() {
            string[] campos;
            string[] cpochave;
            // A sector above 0 narrows the total to company plus sector; with sector 0 only
            // EMPRE_SERVI filters, e.g. uoOrig 5 gives keys {"5"}.
            if (FSetOrig > 0) {
                campos = new string[] { "EMPRE_SERVI", "SETOR_SERVI" };
                cpochave = new string[] { FUOOrig.ToString(), FSetOrig.ToString() };
            } else {
                campos = new string[] { "EMPRE_SERVI" };
                cpochave = new string[] { FUOOrig.ToString()};
            }
             edtValor.Text = FIntResum.getTotalConta(edtCodCta.Text, campos, cpochave).ToString("n");
        }
        private void btnUO_Click(object sender, EventArgs e) {
            // The filter excludes the original project/activity, so the destination always differs
            // from the source.
            SYRELINClassBD objTBL = FIntResum.getConsPjAtiv("PJATUO.CODIG_PJATV <> '" + this.FProjAtivOrig.ToString() + "'");
            if (!Funcao.chavNula(objTBL)) {
                edtCodPjAtiv.Text = objTBL.fieldByName("CODIG_PJATV", true).Value.ToString();
                edtUODest.Text = objTBL.fieldByName("CODIG_SECRE", true).Value.ToString();
                edtDescUODest.Text = objTBL.fieldByName("DESCR_SECRE", true).Value.ToString();
            }
            objTBL = null;
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // Resetting the result keeps the dialog open when a check fails; only the final branch
            // sets OK.
            btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            if ((edtDescCta.Text.Equals("")) || (comum.Funcoes.StrToInt(edtCodCta.Text) <= 0)) {
                Funcao.msgErroSimpl("Informe uma conta para remanejar!");
                edtCodCta.Focus();
            } else if ((edtDescUODest.Text.Equals("")) || (comum.Funcoes.StrToInt(edtCodPjAtiv.Text) <= 0)) {
                Funcao.msgErroSimpl("Informe a Unidade Orçamentária destino!");
                edtCodPjAtiv.Focus();
            } else if ((comum.Funcoes.StrToCurr(edtValor.Text) <= 0) && edtValor.Visible) {
                Funcao.msgErroSimpl("Valor da conta zerado!");
                edtCodCta.Focus();
            } else if ((comum.Funcoes.StrToCurr(edtValor.Text) > FSaldContOrig) & edtValor.Visible & (!FEhEmMassa)) {
                if (FSaldContOrig > 0) Funcao.msgErroSimpl("O valor máximo para remanejar dessa conta é: " + FSaldContOrig.ToString("n") + "!");
                else Funcao.msgErroSimpl("O saldo dessa conta é insuficiente!");
                edtCodCta.Focus();
            } else this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
