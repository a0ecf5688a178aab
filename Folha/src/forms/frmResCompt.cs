/*
 * Prints a competence summary. It checks the month typed in, sums each event's items over the
 * month's payrolls (optionally of one type), and counts the distinct bonds per event. It then
 * writes one report line per event, with the value under credits or debits, followed by the totals
 * and the net. Shown fills in the current month and "Todas" before the user prints.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Summary of a competence: the events of all the payrolls of the month (or of one kind of
    /// payroll) with quantity of employees and totals, credits and debits, and the net, printed
    /// with RPMReport.
    /// </summary>
    public partial class frmResCompt : frmDialogo
    {
        public frmResCompt()
        {
            InitializeComponent();
        }

        private void frmResCompt_Shown(object sender, EventArgs e)
        {
            edtCompet.Text = DateTime.Now.ToString("MM/yyyy");
            cbTipo.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The mask holds only month and year, so day 01 is prefixed to validate it as a full
            // date.
            if (!Funcao.valData("01/" + edtCompet.Text))
            {
                MessageBox.Show("Competência inválida!!!");
                edtCompet.Focus();
                return;
            }
            // The combo index doubles as the payroll type: index 0 ("Todas") applies no filter,
            // and index 3 filters TIPO_FOLHA = "3".
            string tipo = cbTipo.SelectedIndex <= 0 ? "" : cbTipo.SelectedIndex.ToString();
            // QTDE counts distinct bonds per event, not items. Sorting TIPO_EVENT descending lists
            // "V" events ahead of type codes that sort below it.
            string sql = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, IT.TIPO_EVENT, count(distinct RF.CODIG_VINCU) as QTDE, sum(IT.VALOR_EVENT) as TOTAL " +
                "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where F.MES_FOLHA = @p0" + (tipo.Equals("") ? "" : " and F.TIPO_FOLHA = @p1") +
                " group by TP.CODIG_TIPEV, TP.DESCR_TIPEV, IT.TIPO_EVENT order by IT.TIPO_EVENT desc, TP.CODIG_TIPEV";
            // The second parameter is passed only when the SQL has @p1.
            DataTable tbl = tipo.Equals("") ? utils.getTblParam(sql, Funcao.soNumero(edtCompet.Text)) : utils.getTblParam(sql, Funcao.soNumero(edtCompet.Text), tipo);
            if (tbl.Rows.Count == 0)
            {
                MessageBox.Show("Nenhum evento na competência " + edtCompet.Text + "!!!");
                return;
            }
            utils.inicParada("Aguarde, montando a impressão...");
            RPMReport relat = new RPMReport("", false);
            // Data lines reuse the column tokens of this header row so that the values line up
            // under Codigo, Evento, Qtde, Vantagens and Descontos.
            relat.LinTitulo = new string[] { "RESUMO POR COMPETENCIA" + "RPMCF40-L|" + "Competencia: " + edtCompet.Text + "RPMCF39-R|",
                "Codigo" + "RPMCF8-L|" + "Evento" + "RPMCF41-L|" + "Qtde" + "RPMCF8-R|" + "Vantagens" + "RPMCF11-R|" + "Descontos" + "RPMCF11-R|" };
            relat.titulo(false);
            relat.tracos(true);
            double totV = 0, totD = 0;
            foreach (DataRow dr in tbl.Rows)
            {
                double vlr = comum.Funcoes.StrToCurrDef(dr["TOTAL"].ToString(), 0);
                bool ehVant = dr["TIPO_EVENT"].ToString().Equals("V");
                // Any type other than "V" is treated as a discount.
                if (ehVant) totV += vlr; else totD += vlr;
                relat.linhNormal(dr["CODIG_TIPEV"].ToString() + "RPMCF8-L|" + dr["DESCR_TIPEV"].ToString() + "RPMCF41-L|" + dr["QTDE"].ToString() + "RPMCF8-R|" +
                                 (ehVant ? vlr.ToString("n") : "") + "RPMCF11-R|" + (ehVant ? "" : vlr.ToString("n")) + "RPMCF11-R|", "");
                relat.ultLinha(3);
            }
            relat.tracos(true);
            relat.linhNormal("TOTAIS" + "RPMCF57-L|" + totV.ToString("n") + "RPMCF11-R|" + totD.ToString("n") + "RPMCF11-R|", "ID_BOLD");
            // The net is credits minus debits; 10,000.00 of credits and 2,500.00 of debits print
            // 7,500.00.
            relat.linhNormal("LIQUIDO" + "RPMCF57-L|" + (totV - totD).ToString("n") + "RPMCF22-R|", "ID_BOLD");
            // The wait message started before the report was built is closed before the preview
            // opens.
            utils.finalParada();
            relat.TipImpr = '2';
            relat.visualiza();
        }
    }
}
