/*
 * Collects a supplier's identification, address and card terms, then writes them to the web base.
 * Clicking Municípios loads the municipality list for the typed UF, and this must happen before
 * confirming, because camposOk rejects an empty municipality. On confirmation, btnOk_Click looks
 * up the CNPJ/CPF and inserts the person and supplier rows only when it is absent. It then creates
 * or reactivates the institution link. Each web step runs only after the previous one returned
 * true, and every text value is passed through enc before it is placed in the SQL.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Registers a supplier (conveniado) on the card agreement (WebCard) and releases it to the
    /// institution: the person (CF_PESSOA), the supplier (CF_FORNECEDOR: rate, discount text,
    /// maximum instalments, shown on the site) and the institution-supplier link (CF_INSTIFORNE)
    /// are written on the web base with every value encrypted (Funcao.getEncript) except the
    /// municipality key, as the card system (Util Conexao/Fechamento) reads them. A supplier
    /// already on the web base is only linked to the institution.
    /// </summary>
    public partial class frmCFIncForn : frmDialogo
    {
        public frmCFIncForn()
        {
            InitializeComponent();
            // Defaults the UF to the company's state, so the municipality list can be loaded
            // without typing.
            edtUF.Text = Empresa.Estado;
            chBxExibe.Checked = true;
        }

        private static string enc(string valor)
        {
            // Trims the value, passes it through utils.auxEncrit, and then doubles single quotes
            // so the result can sit inside a quoted SQL literal.
            return utils.auxEncrit(valor.Trim()).Replace("'", "''");
        }

        private void btnCarrMunic_Click(object sender, EventArgs e)
        {
            string uf = edtUF.Text.Trim().ToUpper();
            // Anything other than exactly two characters after trimming is rejected before any
            // query is sent.
            if (uf.Length != 2)
            {
                Funcao.msgErroSimpl("Informe a UF!");
                edtUF.Focus();
                return;
            }
            DataSet ds = utils.getDSWEB("select CHAVE_MUNIC, DESCR_MUNIC from CF_MUNICIPIO where ESTAD_MUNIC = '" + uf.Replace("'", "''") +
                "' order by DESCR_MUNIC", "Aguarde, consultando os municípios...");
            // A null result or one with no tables is treated as a communication failure, and the
            // combo keeps whatever list it had before.
            if (ds == null || ds.Tables.Count == 0)
            {
                MessageBox.Show("Erro com a Comunicação com o Servidor Web!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Binding the table makes SelectedValue return CHAVE_MUNIC, which is written unencoded
            // into CF_PESSOA.
            cbMunic.DataSource = ds.Tables[0];
            cbMunic.DisplayMember = "DESCR_MUNIC";
            cbMunic.ValueMember = "CHAVE_MUNIC";
            string cidade = Empresa.Cidade.Trim().ToUpper();
            // Preselects the company's own city by comparing uppercase, accent-stripped names, so
            // "SÃO PAULO" matches "Sao Paulo". The first match wins, and when nothing matches the
            // binding's default selection stays.
            foreach (DataRow row in ds.Tables[0].Rows)
                if (Funcao.RemoveAcento(row["DESCR_MUNIC"].ToString().ToUpper()).Equals(Funcao.RemoveAcento(cidade)))
                {
                    cbMunic.SelectedValue = row["CHAVE_MUNIC"];
                    break;
                }
        }

        /// <summary>
        /// Checks the fields in screen order, focusing the first bad field and returning false.
        /// When the trade name is blank, it is filled from the company name as a side effect.
        /// </summary>
        private bool camposOk()
        {
            if (!Funcao.cpf_cnpjOK(Funcao.soNumero(edtCnpj.Text)))
            {
                Funcao.msgErroSimpl("CNPJ/CPF inválido!");
                edtCnpj.Focus();
                return false;
            }
            if (edtRazao.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe a razão social!");
                edtRazao.Focus();
                return false;
            }
            if (edtFantasia.Text.Trim().Equals(""))
                edtFantasia.Text = edtRazao.Text;
            // SelectedValue stays null until a municipality list has been loaded, so this also
            // catches a skipped Municípios click.
            if (cbMunic.SelectedValue == null)
            {
                Funcao.msgErroSimpl("Escolha o município (informe a UF e clique em Municípios)!");
                edtUF.Focus();
                return false;
            }
            // The default of -1 makes unparseable text fail, while a rate of 0 is accepted.
            if (Funcoes.StrToCurrDef(edtPerce.Text, -1) < 0)
            {
                Funcao.msgErroSimpl("Taxa inválida!");
                edtPerce.Focus();
                return false;
            }
            // The default of 0 makes blank or non-numeric text fail, along with zero and negative
            // counts.
            if (Funcoes.StrToIntDef(edtMxParc.Text, 0) <= 0)
            {
                Funcao.msgErroSimpl("Informe o número máximo de parcelas!");
                edtMxParc.Focus();
                return false;
            }
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!camposOk())
                return;
            if (MessageBox.Show("Confirma a inclusão do fornecedor no cartão convênio?", "Exemplo Sistemas", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // The same encoded CNPJ/CPF is used in the lookup and in every write below.
            string cnpj = enc(Funcao.soNumero(edtCnpj.Text));
            string cnpjInst = enc(Empresa.Cnpj);
            string ativo = Funcao.getEncript("1");

            DataSet ds = utils.getDSWEB("select CNPJ_FORNE from CF_FORNECEDOR where CNPJ_FORNE = '" + cnpj + "'", "Aguarde, consultando o fornecedor...");
            // A failed lookup returns before anything is written.
            if (ds == null || ds.Tables.Count == 0)
            {
                MessageBox.Show("Erro com a Comunicação com o Servidor Web!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool jaExiste = ds.Tables[0].Rows.Count > 0;
            ds.Dispose();

            bool ok = true;
            // An existing supplier keeps its stored data, and the typed person and supplier fields
            // are ignored; only the institution link is touched.
            if (!jaExiste)
            {
                string sqlPes = "insert into CF_PESSOA (CNPJ_PESSO, DESCR_PESSO, FANTA_PESSO, LOGRA_PESSO, NRRES_PESSO, BAIRR_PESSO, TELEF_PESSO, CHAVE_MUNIC) values ('" +
                    cnpj + "', '" + enc(edtRazao.Text) + "', '" + enc(edtFantasia.Text) + "', '" + enc(edtLograd.Text) + "', '" + enc(edtNumero.Text) +
                    "', '" + enc(edtBairro.Text) + "', '" + enc(Funcao.soNumero(edtFone.Text)) + "', '" + cbMunic.SelectedValue.ToString().Replace("'", "''") + "')";
                // The rate is stored with two decimals, so a parsed 2.5 becomes "2.50". Exibir is
                // stored as "1" when checked and "2" otherwise.
                string sqlForn = "insert into CF_FORNECEDOR (CNPJ_FORNE, FANTA_FORNE, PERCE_FORNE, DESCO_FORNE, MXPAR_FORNE, SITUA_FORNE, EXIBE_FORNE) values ('" +
                    cnpj + "', '" + enc(edtFantasia.Text) + "', '" + enc(Funcoes.StrToCurrDef(edtPerce.Text, 0).ToString("0.00")) + "', '" + enc(edtDesconto.Text) +
                    "', '" + enc(Funcoes.StrToIntDef(edtMxParc.Text, 0).ToString()) + "', '" + ativo + "', '" + Funcao.getEncript(chBxExibe.Checked ? "1" : "2") + "')";
                // The supplier insert runs only when the person insert returned true.
                ok = utils.execSQLWEB(sqlPes, "Aguarde, incluindo a pessoa...", "brarebex3");
                if (ok)
                    ok = utils.execSQLWEB(sqlForn, "Aguarde, incluindo o fornecedor...", "brarebex3");
            }
            if (ok)
            {
                ds = utils.getDSWEB("select CNPJ_FORNE from CF_INSTIFORNE where CNPJ_FORNE = '" + cnpj + "' and CNPJ_INSTI = '" + cnpjInst + "'", "");
                // A null or empty result counts as no link, which sends the flow to the insert
                // branch.
                bool temVinc = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
                // An existing link is set back to the active status instead of being duplicated.
                if (temVinc)
                    ok = utils.execSQLWEB("update CF_INSTIFORNE set SITUA_FORNE = '" + ativo + "' where CNPJ_FORNE = '" + cnpj + "' and CNPJ_INSTI = '" + cnpjInst + "'",
                        "Aguarde, liberando o fornecedor...", "brarebex3");
                else
                    ok = utils.execSQLWEB("insert into CF_INSTIFORNE (CNPJ_INSTI, CNPJ_FORNE, SITUA_FORNE) values ('" + cnpjInst + "', '" + cnpj + "', '" + ativo + "')",
                        "Aguarde, liberando o fornecedor...", "brarebex3");
            }
            if (ok)
            {
                // Clears the identity and address fields, but keeps UF, municipality, rate,
                // instalments, discount-independent settings and Exibir, ready for the next entry.
                MessageBox.Show(jaExiste ? "Fornecedor já cadastrado: liberado para a instituição." : "Fornecedor incluído com sucesso!!!", "Exemplo Sistemas",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                edtCnpj.Text = "";
                edtRazao.Text = "";
                edtFantasia.Text = "";
                edtLograd.Text = "";
                edtNumero.Text = "";
                edtBairro.Text = "";
                edtFone.Text = "";
                edtDesconto.Text = "";
                edtCnpj.Focus();
            }
            else
                MessageBox.Show("A inclusão não foi executada no servidor web!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
