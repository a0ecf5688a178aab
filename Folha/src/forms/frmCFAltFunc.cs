/*
 * Loads one employee's card-agreement record from the web base and writes edits back. Typing a
 * bond code, or picking a server in the search, runs carrFunc. It resolves the bond to its server
 * and CPF, queries the employee row with its card, and decrypts the fields into the editors. Only
 * then does it store the CPF in FCpf and enable OK. btnOk_Click relies on that state: it validates
 * name and limit, issues two encrypted updates keyed by the company CNPJ and that CPF, and records
 * the limit locally through frmCFIncFunc.gravCartLocal only after both succeed.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Alters an employee already registered on the card agreement (WebCard): the record of the
    /// CPF in CF_FUNCIONARIO (name, bond, dependant) and the limit of its card in CF_CARTAO are
    /// read from the web base, shown decrypted and written back encrypted (Funcao.getEncript),
    /// as Conexao.altDepCart/altLimCart of the card system do. The new limit is also kept in
    /// SERVI_CARTAO.
    /// </summary>
    public partial class frmCFAltFunc : frmDialogo
    {
        /// <summary>
        /// CPF of the record last loaded completely; empty means nothing is loaded and OK has
        /// nothing to save. carrFunc clears it first and sets it only at its very end.
        /// </summary>
        private string FCpf = "";

        public frmCFAltFunc()
        {
            InitializeComponent();
            // OK stays disabled until carrFunc finds a record, so no update can run before the
            // editors hold decrypted data.
            btnOk.Enabled = false;
        }

        private static string getWherCF(string cpf)
        {
            // The CNPJ and CPF columns hold encrypted values, so the plain values are encrypted
            // with utils.auxEncrit before comparison. Single quotes in the result are doubled to
            // keep them inside the SQL string literals.
            return " where F.CNPJ_INSTI = '" + utils.auxEncrit(Empresa.Cnpj).Replace("'", "''") + "' and F.CPF_FUNCI = '" + utils.auxEncrit(cpf).Replace("'", "''") + "'";
        }

        private void btnLocaliz_Click(object sender, EventArgs e)
        {
            Servidor serv = new Servidor();
            serv.Consultar("");
            // The bond field is filled and the record loaded only when the search returned a
            // server with a key; otherwise the form is left as it was.
            if (!Funcao.chavNula(serv))
            {
                edtMatric.Text = serv.Matricula.Value.ToString();
                carrFunc();
            }
            serv = null;
        }

        private void edtMatric_Leave(object sender, EventArgs e)
        {
            // A blank field skips the lookup, so leaving the field empty does not raise the
            // not-found message.
            if (!edtMatric.Text.Trim().Equals(""))
                carrFunc();
        }

        /// <summary>
        /// Reads the bond typed, then the employee of its CPF on the web base.
        /// </summary>
        private void carrFunc()
        {
            // Every field and FCpf are reset before the lookup, so any early return below leaves
            // an empty form with OK disabled instead of the previous employee's data.
            FCpf = "";
            btnOk.Enabled = false;
            lblNome.Text = "";
            lblSitua.Text = "";
            edtNome.Text = "";
            edtDepen.Text = "";
            edtLimite.Text = "";
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = edtMatric.Text.Trim();
            if (!sv.setVlrObjChave())
            {
                Funcao.msgErroSimpl("Matrícula não encontrada!");
                edtMatric.Focus();
                return;
            }
            Servidor serv = new Servidor();
            serv.Chave.Value = sv.ChavServi.Value;
            serv.setVlrObjChave();
            lblNome.Text = serv.Nome.Value.ToString() + " - CPF: " + serv.Cpf.Value.ToString();
            string cpf = serv.Cpf.Value.ToString();
            // The left join keeps the employee row even without a card; LIMIT_CARTA and
            // SITUA_CARTA then come back empty and are tested below before decrypting.
            DataSet ds = utils.getDSWEB("select F.DESCR_FUNCI, F.DEPEN_FUNCI, C.LIMIT_CARTA, C.SITUA_CARTA from CF_FUNCIONARIO F" +
                " left join CF_CARTAO C on F.CPF_FUNCI = C.CPF_FUNCI and F.CNPJ_INSTI = C.CNPJ_INSTI" + getWherCF(cpf), "Aguarde, consultando o cartão convênio...");
            // A null or table-less DataSet is treated as a communication failure. An empty table
            // instead means the CPF is not registered on the agreement.
            if (ds == null || ds.Tables.Count == 0)
            {
                MessageBox.Show("Erro com a Comunicação com o Servidor Web!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Funcionário não cadastrado no cartão convênio. Use \"Incluir funcionário\".", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only the first row is used; the filter targets one company and one CPF.
            DataRow row = ds.Tables[0].Rows[0];
            edtNome.Text = Funcao.getDecript(row["DESCR_FUNCI"].ToString());
            // Empty columns are shown empty instead of being passed to Funcao.getDecript.
            edtDepen.Text = row["DEPEN_FUNCI"].ToString().Equals("") ? "" : Funcao.getDecript(row["DEPEN_FUNCI"].ToString());
            edtLimite.Text = row["LIMIT_CARTA"].ToString().Equals("") ? "" : Funcao.getDecript(row["LIMIT_CARTA"].ToString());
            string situa = row["SITUA_CARTA"].ToString().Equals("") ? "" : Funcao.getDecript(row["SITUA_CARTA"].ToString());
            // The decrypted status maps to a label: 1 active, 2 cancelled, 3 blocked, and empty
            // means no card row. Any other code is shown as it is, e.g. "4" gives "Situação do
            // cartão: 4".
            if (situa.Equals("1"))
                lblSitua.Text = "Cartão ativo";
            else if (situa.Equals("2"))
                lblSitua.Text = "Cartão cancelado";
            else if (situa.Equals("3"))
                lblSitua.Text = "Cartão bloqueado";
            else
                lblSitua.Text = situa.Equals("") ? "Sem cartão" : "Situação do cartão: " + situa;
            ds.Dispose();
            // Set last, so FCpf is non-empty only when the whole load succeeded.
            FCpf = cpf;
            btnOk.Enabled = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Ignores a click while no record is loaded.
            if (FCpf.Equals(""))
                return;
            if (edtNome.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe o nome!");
                edtNome.Focus();
                return;
            }
            // Text that StrToCurrDef cannot convert yields the default -1, which the test below
            // rejects; a limit of 0 passes.
            double limite = Funcoes.StrToCurrDef(edtLimite.Text, -1);
            if (limite < 0)
            {
                Funcao.msgErroSimpl("Limite inválido!");
                edtLimite.Focus();
                return;
            }
            if (MessageBox.Show("Confirma a alteração do funcionário no cartão convênio?", "Exemplo Sistemas", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // Same encrypted, quote-doubled key as getWherCF, but without the F. alias because
            // each update names a single table.
            string cnpjEnc = utils.auxEncrit(Empresa.Cnpj).Replace("'", "''");
            string cpfEnc = utils.auxEncrit(FCpf).Replace("'", "''");
            string wher = " where CNPJ_INSTI = '" + cnpjEnc + "' and CPF_FUNCI = '" + cpfEnc + "'";
            string sqlFunc = "update CF_FUNCIONARIO set DESCR_FUNCI = '" + utils.auxEncrit(edtNome.Text.Trim()).Replace("'", "''") +
                "', MATRI_FUNCI = '" + utils.auxEncrit(edtMatric.Text.Trim()).Replace("'", "''") +
                "', DEPEN_FUNCI = '" + utils.auxEncrit(edtDepen.Text.Trim()).Replace("'", "''") + "'" + wher;
            // Unlike the other fields, the limit is encrypted with Funcao.getEncript after
            // Brazilian formatting, e.g. 1500.5 becomes "1.500,50".
            string sqlCart = "update CF_CARTAO set LIMIT_CARTA = '" + Funcao.getEncript(limite.ToString("#,##0.00", new CultureInfo("pt-BR"))).Replace("'", "''") + "'" + wher;
            // The card update runs only if the employee update succeeded. If it fails, nothing
            // here undoes the employee update already sent, and the error message is shown.
            bool ok = utils.execSQLWEB(sqlFunc, "Aguarde, alterando o funcionário...", "brarebex3");
            if (ok)
                ok = utils.execSQLWEB(sqlCart, "Aguarde, alterando o limite do cartão...", "brarebex3");
            if (ok)
            {
                // The local copy of the limit is written only after both web updates succeed,
                // keyed by the CPF reduced to digits.
                frmCFIncFunc.gravCartLocal(Funcao.soNumero(FCpf), limite);
                MessageBox.Show("Alteração efetuada com sucesso!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show("A alteração não foi executada no servidor web!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
