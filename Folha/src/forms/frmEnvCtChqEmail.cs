/*
 * Builds a checklist of employees of the competence's normal payroll who have an e-mail, then
 * mails each checked one an HTML payslip and records the outcome per employee. carrLista fills the
 * list and keeps each query row in the item's Tag. enviar later reads those rows, calls
 * getHtmlCtChq for the body and writes ENVIO_EMAIL back. In automatic mode the Shown event drives
 * the whole run; otherwise btnOk_Click starts it.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Sends the payslip of a competence by e-mail (SMTP account of the settings screen) to the
    /// employees of the normal payroll who have an e-mail address. Each employee's SERVIDOR
    /// ENVIO_EMAIL is '1' while the sending is pending (failed) and '2' once sent. Opened with
    /// ehAutom (start-up argument CTCHQ_EMAIL) it sends to everyone at once and closes.
    /// Also gives the images (logos) kept in table FOTO.
    /// </summary>
    public partial class frmEnvCtChqEmail : frmDialogo
    {
        /// <summary>
        /// Set once by the constructor; it chooses between the unattended run in the Shown handler
        /// and the summary message at the end of enviar.
        /// </summary>
        private bool FEhAutom;
        private string FCompet;

        public frmEnvCtChqEmail(bool ehAutom, string compet)
        {
            InitializeComponent();
            FEhAutom = ehAutom;
            FCompet = compet;
            Text = "Envio do contra-cheque por e-mail - " + compet;
        }

        /// <summary>
        /// The image stored in table FOTO under the key (logos, signature) as a stream, or null.
        /// </summary>
        public static MemoryStream getImagLogo(string chave)
        {
            // The key goes into the Cpf field and setVlrObjChave loads the matching record; a
            // false result, a null image or zero bytes all give null, and the caller owns the
            // returned stream.
            Foto foto = new Foto();
            foto.Cpf.Value = chave;
            if (foto.setVlrObjChave() && foto.ImagFoto.CodBinario != null && foto.ImagFoto.CodBinario.Length > 0)
                return new MemoryStream(foto.ImagFoto.CodBinario);
            return null;
        }

        /// <summary>
        /// True when some employee still has a payslip e-mail pending (ENVIO_EMAIL = '1').
        /// </summary>
        public static bool temEmaiPend()
        {
            // An empty result or a count that does not parse falls back to 0, so the answer is
            // then false.
            DataTable tbl = utils.getTblParam("select count(S.CODIG_SERVI) from SERVIDOR S where S.ENVIO_EMAIL = @p0", "1");
            bool tem = tbl.Rows.Count > 0 && Funcoes.StrToIntDef(tbl.Rows[0][0].ToString(), 0) > 0;
            tbl.Dispose();
            return tem;
        }

        /// <summary>
        /// Loading on Shown lets the form appear before the query runs. In automatic mode every
        /// item is checked, overriding the pending-only selection, and the form closes even when
        /// enviar returned early without an SMTP client.
        /// </summary>
        private void frmEnvCtChqEmail_Shown(object sender, EventArgs e)
        {
            carrLista();
            if (FEhAutom)
            {
                foreach (ListViewItem it in lista.Items)
                    it.Checked = true;
                enviar();
                Close();
            }
        }

        private void carrLista()
        {
            // The query only excludes null addresses, so blank ones are dropped in the loop below;
            // the list query receives the competence only after Funcao.soNumero, while the title,
            // subject and HTML use it raw.
            DataTable tbl = utils.getTblParam("select RF.CODIG_RESUM, RF.CODIG_VINCU, S.NOMES_SERVI, S.EMAIL_SERVI, S.ENVIO_EMAIL, S.CODIG_SERVI " +
                "from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.MES_FOLHA = @p0 and F.TIPO_FOLHA = @p1 and S.EMAIL_SERVI is not null " +
                "order by S.NOMES_SERVI", Funcao.soNumero(FCompet), "1");
            // The default selection depends on this pass: if any row is pending, only pending rows
            // start checked (statuses '2', '1', '' give unchecked, checked, unchecked); otherwise
            // every row starts checked. Rows with a blank address count here even though they are
            // not listed.
            bool temPend = false;
            foreach (DataRow dr in tbl.Rows)
                if (dr["ENVIO_EMAIL"].ToString().Equals("1"))
                    temPend = true;
            lista.Items.Clear();
            foreach (DataRow dr in tbl.Rows)
            {
                if (dr["EMAIL_SERVI"].ToString().Trim().Equals(""))
                    continue;
                ListViewItem it = new ListViewItem(dr["CODIG_VINCU"].ToString());
                it.SubItems.Add(dr["NOMES_SERVI"].ToString());
                it.SubItems.Add(dr["EMAIL_SERVI"].ToString());
                it.SubItems.Add(dr["ENVIO_EMAIL"].ToString().Equals("2") ? "Enviado" : (dr["ENVIO_EMAIL"].ToString().Equals("1") ? "Pendente" : ""));
                // enviar and getHtmlCtChq read CODIG_RESUM, CODIG_SERVI, EMAIL_SERVI and the name
                // from this row.
                it.Tag = dr;
                it.Checked = temPend ? dr["ENVIO_EMAIL"].ToString().Equals("1") : true;
                lista.Items.Add(it);
            }
            lblQtde.Text = "Servidores com e-mail: " + lista.Items.Count.ToString();
        }

        /// <summary>
        /// The payslip as an HTML page: employee, competence, events and totals.
        /// </summary>
        private string getHtmlCtChq(DataRow func)
        {
            DataTable itens = utils.getTblParam("select IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.TIPO_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT " +
                "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where IT.CODIG_RESUM = @p0 " +
                "order by IT.TIPO_EVENT desc, IT.CODIG_EVENT", Funcoes.StrToIntDef(func["CODIG_RESUM"].ToString(), 0));
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><body style=\"font-family:Arial;font-size:12px\">");
            sb.Append("<h3>" + System.Net.WebUtility.HtmlEncode(Empresa.Nome) + "</h3>");
            sb.Append("<p>Demonstrativo de pagamento - competência " + FCompet + "<br/>");
            sb.Append("Matrícula: " + System.Net.WebUtility.HtmlEncode(func["CODIG_VINCU"].ToString()) + " - " + System.Net.WebUtility.HtmlEncode(func["NOMES_SERVI"].ToString()) + "</p>");
            sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr><th>Código</th><th>Descrição</th><th>Ref.</th><th>Vantagens</th><th>Descontos</th></tr>");
            // Any TIPO_EVENT other than 'V' is summed as a discount. For example, advantages of
            // 1500.00 and 200.00 with a discount of 300.00 give totals of 1,700.00 and 300.00 and
            // a net of 1,400.00, formatted with the current culture.
            double vant = 0, desc = 0;
            foreach (DataRow it in itens.Rows)
            {
                double vlr = Funcoes.StrToCurrDef(it["VALOR_EVENT"].ToString(), 0);
                bool ehVant = it["TIPO_EVENT"].ToString().Equals("V");
                if (ehVant) vant += vlr; else desc += vlr;
                sb.Append("<tr><td>" + it["CODIG_EVENT"].ToString() + "</td><td>" + System.Net.WebUtility.HtmlEncode(it["DESCR_TIPEV"].ToString()) +
                          "</td><td align=\"right\">" + Funcoes.StrToCurrDef(it["QUANT_EVENT"].ToString(), 0).ToString("n") +
                          "</td><td align=\"right\">" + (ehVant ? vlr.ToString("n") : "") + "</td><td align=\"right\">" + (ehVant ? "" : vlr.ToString("n")) + "</td></tr>");
            }
            sb.Append("<tr><td colspan=\"3\"><b>Totais</b></td><td align=\"right\"><b>" + vant.ToString("n") + "</b></td><td align=\"right\"><b>" + desc.ToString("n") + "</b></td></tr>");
            sb.Append("<tr><td colspan=\"3\"><b>Líquido</b></td><td colspan=\"2\" align=\"right\"><b>" + (vant - desc).ToString("n") + "</b></td></tr></table>");
            sb.Append("</body></html>");
            itens.Dispose();
            return sb.ToString();
        }

        private void enviar()
        {
            string remet = "";
            // getClientEmail fills remet with the sender address; a null client means nothing is
            // sent and no status changes.
            SmtpClient smtp = frmConfigura.getClientEmail(ref remet);
            if (smtp == null)
                return;
            int qtdOk = 0, qtdErro = 0;
            int total = lista.CheckedItems.Count;
            utils.inicParada("Aguarde, enviando os e-mails...");
            foreach (ListViewItem it in lista.CheckedItems)
            {
                // The count of checked items is taken before the loop; a true result stops it,
                // leaving the remaining employees untouched.
                if (utils.cancParada(total, true))
                    break;
                DataRow func = (DataRow)it.Tag;
                // Starting at '1' makes any exception from the addresses, the body or Send leave
                // the employee pending; only a completed Send turns it into '2'.
                string sit = "1";
                try
                {
                    MailMessage msg = new MailMessage(new MailAddress(remet, Empresa.Nome), new MailAddress(func["EMAIL_SERVI"].ToString().Trim()));
                    msg.Subject = "Contra-cheque " + FCompet;
                    msg.IsBodyHtml = true;
                    msg.Body = getHtmlCtChq(func);
                    smtp.Send(msg);
                    msg.Dispose();
                    sit = "2";
                    qtdOk++;
                }
                catch
                {
                    qtdErro++;
                }
                try
                {
                    // Every processed item is written, so a failed resend turns an earlier '2'
                    // back to '1'.
                    utils.execParam("update SERVIDOR set ENVIO_EMAIL = @p0 where CODIG_SERVI = @p1", sit, Funcoes.StrToIntDef(func["CODIG_SERVI"].ToString(), 0));
                }
                catch
                {
                    // As before, a failed status update does not stop the sending.
                }
                // The column follows sit even when the database update failed, so the screen can
                // differ from SERVIDOR.
                it.SubItems[3].Text = sit.Equals("2") ? "Enviado" : "Pendente";
            }
            utils.finalParada();
            smtp.Dispose();
            // Shown only in manual mode, so the automatic run never waits for a click.
            if (!FEhAutom)
                Funcao.msgInfoSimpl("E-mails enviados: " + qtdOk.ToString() + (qtdErro > 0 ? "\nCom erro (ficaram pendentes): " + qtdErro.ToString() : ""));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (lista.CheckedItems.Count == 0)
            {
                Funcao.msgErroSimpl("Nenhum servidor selecionado!");
                return;
            }
            enviar();
        }

        private void chBxTodos_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem it in lista.Items)
                it.Checked = chBxTodos.Checked;
        }
    }
}
