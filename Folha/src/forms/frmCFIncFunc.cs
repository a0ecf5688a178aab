/*
 * Lists the active employee bonds matched by a filter dialog, lets the user tick which ones to
 * send, and registers them on the card service with an active card of the typed limit.
 * btnFiltrar_Click builds FTblServ, the grid's data source, and the other handlers read it. The
 * check-all box and btnOk_Click have no effect until a filter has run. After the web call, the
 * returned CPFs mark each sent row as included or not, and each included one is saved locally
 * through gravCartLocal.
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
    /// Registers employees of the payroll on the card agreement (WebCard) through the web
    /// service "servico" (inserFunc), each with an active card of the limit given: the active
    /// bonds of the simple filter are listed, the checked ones are sent with every value
    /// encrypted (Funcao.getEncript), as frmPrincipal sends the institution's own record. The
    /// ones the service stores are also written to SERVI_CARTAO (CPF, limit, status 1).
    /// </summary>
    public partial class frmCFIncFunc : frmDialogo
    {
        /// <summary>
        /// Stays null until the first confirmed filter, and every handler that uses it checks for
        /// null first.
        /// </summary>
        private DataTable FTblServ = null;

        public frmCFIncFunc()
        {
            InitializeComponent();
            // The send refuses any limit of zero or less, so the user must replace this starting
            // value.
            edtLimite.Text = "0,00";
        }

        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            // Bonds whose SITUA_SERVI is '2' are always excluded, and the dialog's clause is added
            // with "and" only when it is not blank.
            string sqlWher = "where SV.SITUA_SERVI <> '2'";
            frmFiltCons frmFiltC = new frmFiltCons(true, true, "", "");
            DialogResult dr = frmFiltC.ShowDialog();
            if (dr == DialogResult.OK && !frmFiltC.SqlWher.Trim().Equals(""))
                sqlWher += " and " + frmFiltC.SqlWher;
            frmFiltC.Dispose();
            // The dialog is disposed first, so a cancel leaves the previous list and table as they
            // were.
            if (dr != DialogResult.OK)
                return;
            utils.inicParada("Aguarde, selecionando os servidores...");
            DataSet ds = infoBD.ObjConexao.getDataSet("select SV.CODIG_VINCU as MATRICULA, S.NOMES_SERVI as NOME, S.CPF_SERVI as CPF, S.FONE_SERVI as CELULAR" +
                " from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
                " join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO" +
                " join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " + sqlWher + " order by S.NOMES_SERVI", ref infoBD.Conn);
            utils.finalParada();
            FTblServ = ds.Tables[0];
            // The column defaults to checked and is moved to position 0, so it shows as the grid's
            // first column.
            DataColumn colEnv = new DataColumn("ENVIAR", typeof(bool));
            colEnv.DefaultValue = true;
            FTblServ.Columns.Add(colEnv);
            colEnv.SetOrdinal(0);
            FTblServ.Columns.Add("RETORNO");
            foreach (DataRow row in FTblServ.Rows)
            {
                // A row is checked only if its CPF digits pass cpf_cnpjOK; otherwise its RETORNO
                // explains why it is unchecked.
                row["ENVIAR"] = Funcao.cpf_cnpjOK(Funcao.soNumero(row["CPF"].ToString()));
                if (!(bool)row["ENVIAR"])
                    row["RETORNO"] = "CPF inválido";
            }
            listServ.DataSource = FTblServ;
            foreach (DataGridViewColumn col in listServ.Columns)
                col.ReadOnly = !col.Name.Equals("ENVIAR");
            listServ.Columns["ENVIAR"].HeaderText = "Enviar";
            listServ.Columns["ENVIAR"].Width = 50;
            listServ.Columns["NOME"].Width = 260;
            listServ.Columns["RETORNO"].Width = 180;
            lblQtde.Text = FTblServ.Rows.Count.ToString() + " servidor(es)";
        }

        private void chBxMarcTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (FTblServ == null)
                return;
            // Commits a checkbox edit still in progress so the loop does not lose it. Checking the
            // box ticks only rows with a valid CPF, and unchecking clears every row.
            listServ.EndEdit();
            foreach (DataRow row in FTblServ.Rows)
                row["ENVIAR"] = chBxMarcTodos.Checked && Funcao.cpf_cnpjOK(Funcao.soNumero(row["CPF"].ToString()));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Without this, a checkbox the user has just clicked would not yet be in the table
            // when Select counts ticked rows.
            listServ.EndEdit();
            if (FTblServ == null || FTblServ.Select("ENVIAR = true").Length == 0)
            {
                Funcao.msgErroSimpl("Selecione os servidores a enviar!");
                btnFiltrar.Focus();
                return;
            }
            double limite = Funcoes.StrToCurrDef(edtLimite.Text, 0);
            if (limite <= 0)
            {
                Funcao.msgErroSimpl("Informe o limite do cartão!");
                edtLimite.Focus();
                return;
            }
            // funcs[i] is built from linhas[i], and the result loop later relies on this shared
            // index.
            DataRow[] linhas = FTblServ.Select("ENVIAR = true");
            if (MessageBox.Show("Confirma o envio de " + linhas.Length.ToString() + " servidor(es) ao cartão convênio?", "Exemplo Sistemas",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            CultureInfo ptBR = new CultureInfo("pt-BR");
            // Encrypted once and shared by every employee record and card record.
            string cnpjEnc = utils.auxEncrit(Empresa.Cnpj);
            global::Folha.cf.Funcionario[] funcs = new global::Folha.cf.Funcionario[linhas.Length];
            for (int i = 0; i < linhas.Length; i++)
            {
                global::Folha.cf.Funcionario func = new global::Folha.cf.Funcionario();
                func.CnpjInsti = cnpjEnc;
                func.Matric = utils.auxEncrit(linhas[i]["MATRICULA"].ToString());
                func.Nome = utils.auxEncrit(linhas[i]["NOME"].ToString());
                func.Cpf = utils.auxEncrit(linhas[i]["CPF"].ToString());
                func.Depen = utils.auxEncrit("");
                func.Celular = utils.auxEncrit(Funcao.soNumero(linhas[i]["CELULAR"].ToString()));
                global::Folha.cf.Cartao cartAtivo = new global::Folha.cf.Cartao();
                cartAtivo.CnpjInsti = cnpjEnc;
                cartAtivo.Matric = func.Matric;
                // The limit is formatted in pt-BR before encryption, so 1500 becomes "1.500,00".
                // The accumulated value starts at "0,00" and the status at "1".
                cartAtivo.Limite = Funcao.getEncript(limite.ToString("#,##0.00", ptBR));
                cartAtivo.Acumul = Funcao.getEncript("0,00");
                cartAtivo.Situacao = Funcao.getEncript("1");
                func.CartAtivo = cartAtivo;
                funcs[i] = func;
            }

            global::Folha.cf.Funcionario[] retorno;
            // Any exception from inserFunc becomes a null result. The proxy is disposed whether
            // the call succeeds or fails.
            global::Folha.cf.servico servClub = (global::Folha.cf.servico)utils.getServCF(true, "servico");
            utils.inicParada("AGUARDE, Enviando para a web...");
            try
            {
                retorno = servClub.inserFunc(funcs, chBxSobrescr.Checked);
            }
            catch
            {
                retorno = null;
            }
            finally
            {
                servClub.Dispose();
            }
            utils.finalParada();
            // Whether the call failed or the service returned null, the send stops here and the
            // grid rows are left untouched.
            if (retorno == null)
            {
                MessageBox.Show("Erro com a Comunicação com o Servidor Web!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Joins the returned encrypted CPFs as "|a|b|". Each sent CPF, also encrypted, is then
            // searched for between pipes, so a match depends on the same input encrypting to the
            // same text.
            string cpfsGrav = "|";
            foreach (global::Folha.cf.Funcionario f in retorno)
                if (f != null)
                    cpfsGrav += f.Cpf + "|";
            int qtdOk = 0;
            for (int i = 0; i < linhas.Length; i++)
            {
                if (cpfsGrav.Contains("|" + funcs[i].Cpf + "|"))
                {
                    qtdOk++;
                    // Unchecking an included row keeps a second click on OK from sending it again.
                    // The local card record is written with the CPF reduced to digits only.
                    linhas[i]["RETORNO"] = "Incluído";
                    linhas[i]["ENVIAR"] = false;
                    gravCartLocal(Funcao.soNumero(linhas[i]["CPF"].ToString()), limite);
                }
                else
                    linhas[i]["RETORNO"] = chBxSobrescr.Checked ? "Não incluído" : "Não incluído (já cadastrado?)";
            }
            // Shows a warning icon whenever fewer rows were included than were sent.
            MessageBox.Show(qtdOk.ToString() + " de " + linhas.Length.ToString() + " servidor(es) incluído(s) no cartão convênio.", "Exemplo Sistemas",
                MessageBoxButtons.OK, qtdOk == linhas.Length ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Keeps the card of the CPF in SERVI_CARTAO: the limit sent and status 1 (active).
        /// </summary>
        public static void gravCartLocal(string cpf, double limite)
        {
            ServiCartao sc = new ServiCartao();
            sc.Cpf.Value = cpf;
            // setVlrObjChave reports whether a record with this CPF already exists. That result
            // decides between updating it and inserting a new one, and the CPF is set again before
            // an insert.
            bool existe = sc.setVlrObjChave();
            if (!existe)
                sc.Cpf.Value = cpf;
            // The limit is stored as double.ToString() in the current culture, not in the pt-BR
            // format sent to the service.
            sc.Limite.Value = limite.ToString();
            sc.Status.Value = "1";
            if (existe)
                sc.alterar();
            else
                sc.inserir();
            sc = null;
        }
    }
}
