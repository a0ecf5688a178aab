/*
 * Totals, per employee CPF, the payroll event values of a competence whose event type is linked as
 * 41. Each total is sent as the paid amount of that month's pending debit on the web base.
 * btnConsultar_Click validates the month, fills FTblAverb and the grid, and enables sending only
 * when rows exist. btnOk_Click then walks the same table, runs one update per row through the web
 * service, and writes each row's outcome into its RETORNO column, which the grid shows.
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
    /// Sends to the card agreement (WebCard) what the payrolls of a competence discounted of
    /// each employee for the card (events of linked type 41): per CPF, the sum is written as
    /// PAGO_DEBIT of the employee's pending debit of that month (CF_PENDPGT) through the web
    /// service "servico", as frmFolha sends it for one payroll.
    /// </summary>
    public partial class frmCFEnvAverb : frmDialogo
    {
        /// <summary>
        /// Result of the last query, shared by both buttons. It is also the grid's data source, so
        /// RETORNO values set while sending appear in the grid.
        /// </summary>
        private DataTable FTblAverb = null;

        public frmCFEnvAverb()
        {
            InitializeComponent();
            // Starts on the current month in the MM/yyyy form that the 00/0000 mask expects.
            edtCompet.Text = DateTime.Now.ToString("MM/yyyy");
            btnOk.Enabled = false;
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            listAverb.DataSource = null;
            // The competence is validated as the date of its first day, by prefixing "01/".
            if (!Funcao.valData("01/" + edtCompet.Text))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                edtCompet.Focus();
                return;
            }
            utils.inicParada("Aguarde, somando as averbações...");
            try
            {
                // @p0 is the competence reduced to its digits and compared with F.MES_FOLHA. NOME
                // uses min only because it is not grouped, and rows are ordered by that second
                // column.
                FTblAverb = utils.getTblParam("select S.CPF_SERVI, min(S.NOMES_SERVI) as NOME, sum(IT.VALOR_EVENT) as VALOR from ITENS_RESUMO IT" +
                    " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                    " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                    " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.MES_FOLHA = @p0 and TP.EVVIN_TIPEV = 41" +
                    " group by S.CPF_SERVI order by 2", Funcao.soNumero(edtCompet.Text));
            }
            finally
            {
                utils.finalParada();
            }
            // Columns are made writable and RETORNO is added so btnOk_Click can store each row's
            // result in the same table.
            foreach (DataColumn col in FTblAverb.Columns)
                col.ReadOnly = false;
            FTblAverb.Columns.Add("RETORNO");
            listAverb.DataSource = FTblAverb;
            listAverb.Columns["CPF_SERVI"].HeaderText = "CPF";
            listAverb.Columns["NOME"].Width = 260;
            listAverb.Columns["VALOR"].DefaultCellStyle.Format = "n";
            listAverb.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listAverb.Columns["RETORNO"].Width = 160;
            // The total is only for the summary label. It is recomputed from each VALOR's text,
            // counting unconvertible values as 0.
            double total = 0;
            foreach (DataRow row in FTblAverb.Rows)
                total += Funcoes.StrToCurrDef(row["VALOR"].ToString(), 0);
            lblQtde.Text = FTblAverb.Rows.Count.ToString() + " servidor(es) - total " + total.ToString("n");
            // An empty result keeps sending disabled.
            btnOk.Enabled = FTblAverb.Rows.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (FTblAverb == null || FTblAverb.Rows.Count == 0)
                return;
            if (MessageBox.Show("Confirma o envio das averbações de " + edtCompet.Text + " ao cartão convênio?", "Exemplo Sistemas",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // Turns the six mask digits MMyyyy back into MM/yyyy, the form MES_DEBIT is compared
            // with.
            string mesComp = Funcao.soNumero(edtCompet.Text).Insert(2, "/");
            string cnpjEnc = Funcao.getEncript(Empresa.Cnpj);
            int qtdOk = 0;
            // One service instance serves every row and is disposed in the finally block, whether
            // the loop ends or fails.
            global::Folha.cf.servico rem = (global::Folha.cf.servico)utils.getServCF(true, "servico");
            utils.inicParada("Aguarde, enviando as averbações...");
            try
            {
                foreach (DataRow row in FTblAverb.Rows)
                {
                    utils.cancParada(FTblAverb.Rows.Count, false);
                    double vlr = Funcoes.StrToCurrDef(row["VALOR"].ToString(), 0);
                    // The value is written with invariant culture and two decimals, e.g. 1234.5
                    // becomes "1234.50". CPF and CNPJ are encrypted with Funcao.getEncript and
                    // their quotes doubled.
                    string sql = "update CF_PENDPGT set PAGO_DEBIT = '" + vlr.ToString("0.00", CultureInfo.InvariantCulture) + "' where CPF_FUNCI = '" +
                        Funcao.getEncript(row["CPF_SERVI"].ToString()).Replace("'", "''") + "' and CNPJ_INSTI = '" + cnpjEnc.Replace("'", "''") +
                        "' and MES_DEBIT = '" + mesComp + "'";
                    bool exe;
                    try
                    {
                        // An exception on one row is recorded in RETORNO, and the loop goes on
                        // with the next row.
                        exe = rem.execSQL("Fs+lI8E7ufM=", sql);
                    }
                    catch (Exception ex)
                    {
                        exe = false;
                        row["RETORNO"] = "Erro: " + ex.Message;
                    }
                    // A row counts as sent only when execSQL returns true. A false result without
                    // an exception is marked "Não executado", while a message already set by the
                    // catch is kept.
                    if (exe)
                    {
                        qtdOk++;
                        row["RETORNO"] = "Enviado";
                    }
                    else if (row["RETORNO"].ToString().Equals(""))
                        row["RETORNO"] = "Não executado";
                }
            }
            finally
            {
                utils.finalParada();
                rem.Dispose();
            }
            // The information icon is used only when every row was sent; otherwise a warning is
            // shown, and the failures are listed per row in RETORNO.
            MessageBox.Show(qtdOk.ToString() + " de " + FTblAverb.Rows.Count.ToString() + " averbação(ões) enviada(s).", "Exemplo Sistemas",
                MessageBoxButtons.OK, qtdOk == FTblAverb.Rows.Count ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }
    }
}
