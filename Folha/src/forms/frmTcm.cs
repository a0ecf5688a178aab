using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Files of the personnel of a competence for the audit court (TCM/TCU): one line per bond of
    /// the normal payroll with its data, remuneration, debits and net (gerArqTCU), or one line per
    /// event of each bond (gerTCMRes02_2015), as ';' separated text. ficaFora tells which credits
    /// are not remuneration.
    /// </summary>
    public partial class frmTcm : frmDialogo
    {
        public frmTcm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Credits that are not remuneration: linked events 7 and 15 (family allowance), 24
        /// (transport voucher) and 26 (INSS benefit), the linked events listed in CONF_EXTRAS
        /// TCM_EVTFORA ("|a|b|") and those in outros (same form).
        /// </summary>
        public static bool ficaFora(string evtVinc, string outros)
        {
            string lista = "|7|15|24|26|" + utils.getCfgExtra("TCM_EVTFORA", -1, "") + (outros ?? "");
            return lista.Contains("|" + evtVinc.Trim() + "|");
        }

        private static string salvarComo(string nomPadr)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = nomPadr;
            dlg.Filter = "Arquivo texto (*.txt)|*.txt|Todos os arquivos (*.*)|*.*";
            string ret = dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            dlg.Dispose();
            return ret;
        }

        private static DataTable getItens(string compet)
        {
            return utils.getTblParam("select RF.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI, FC.DESCR_CARGO, ST.DESCR_SETOR, " +
                "SEC.DESCR_SECRE, IT.CODIG_EVENT, TP.DESCR_TIPEV, TP.EVVIN_TIPEV, IT.TIPO_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT " +
                "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                "left join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR left join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                "where F.MES_FOLHA = @p0 and F.TIPO_FOLHA = '1' order by S.NOMES_SERVI, RF.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT",
                Funcao.soNumero(compet));
        }

        private static string dat(object v)
        {
            DateTime d;
            return DateTime.TryParse(v.ToString(), out d) && d > DateTime.MinValue ? d.ToString("dd/MM/yyyy") : "";
        }

        /// <summary>
        /// Personnel file of the competence (MM/yyyy): bond, CPF, name, admission, dismissal,
        /// function, situation, unit, remuneration, debits and net.
        /// </summary>
        public static void gerArqTCU(string compet)
        {
            DataTable tbl = getItens(compet);
            if (tbl.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Não há folha normal na competência " + compet + "!!!");
                return;
            }
            string arq = salvarComo("TCM" + Funcao.soNumero(compet) + ".txt");
            if (arq.Equals("")) return;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("MATRICULA;CPF;NOME;ADMISSAO;DEMISSAO;FUNCAO;SITUACAO;UNIDADE;REMUNERACAO;DESCONTOS;LIQUIDO");
            string vincAtual = null;
            double rem = 0, desc = 0;
            DataRow ult = null;
            foreach (DataRow dr in tbl.Rows)
            {
                if (vincAtual != null && !vincAtual.Equals(dr["CODIG_VINCU"].ToString()))
                {
                    sb.AppendLine(linTcu(ult, rem, desc));
                    rem = 0; desc = 0;
                }
                vincAtual = dr["CODIG_VINCU"].ToString();
                ult = dr;
                double v = comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
                if (dr["TIPO_EVENT"].ToString().Equals("V"))
                {
                    if (!ficaFora(dr["EVVIN_TIPEV"].ToString(), "")) rem += v;
                }
                else desc += v;
            }
            if (ult != null) sb.AppendLine(linTcu(ult, rem, desc));
            File.WriteAllText(arq, sb.ToString(), Encoding.Default);
            Funcao.msgInfoSimpl("Arquivo gerado: " + arq);
        }

        private static string linTcu(DataRow dr, double rem, double desc)
        {
            return dr["CODIG_VINCU"] + ";" + Funcao.soNumero(dr["CPF_SERVI"].ToString()) + ";" + dr["NOMES_SERVI"] + ";" + dat(dr["DTADM_SERVI"]) + ";" +
                   dat(dr["DTDEM_SERVI"]) + ";" + dr["DESCR_CARGO"] + ";" + dr["DESCR_SETOR"] + ";" + dr["DESCR_SECRE"] + ";" +
                   rem.ToString("0.00") + ";" + desc.ToString("0.00") + ";" + (rem - desc).ToString("0.00");
        }

        /// <summary>
        /// File of the competence asked for, one line per event of each bond (bond, CPF, name,
        /// event, description, kind, quantity, value), for the TCM resolution 02/2015.
        /// </summary>
        public static void gerTCMRes02_2015()
        {
            string compet = utils.inputQuery("Informe a competência:", DateTime.Now.ToString("MM/yyyy"), false);
            if (!Funcao.valData("01/" + compet)) return;
            DataTable tbl = getItens(compet);
            if (tbl.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Não há folha normal na competência " + compet + "!!!");
                return;
            }
            string arq = salvarComo("TCMRes02_" + Funcao.soNumero(compet) + ".txt");
            if (arq.Equals("")) return;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("MATRICULA;CPF;NOME;EVENTO;DESCRICAO;TIPO;QUANTIDADE;VALOR");
            foreach (DataRow dr in tbl.Rows)
                sb.AppendLine(dr["CODIG_VINCU"] + ";" + Funcao.soNumero(dr["CPF_SERVI"].ToString()) + ";" + dr["NOMES_SERVI"] + ";" + dr["CODIG_EVENT"] + ";" +
                              dr["DESCR_TIPEV"] + ";" + dr["TIPO_EVENT"] + ";" + comum.Funcoes.StrToCurrDef(dr["QUANT_EVENT"].ToString(), 0).ToString("0.00") + ";" +
                              comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0).ToString("0.00"));
            File.WriteAllText(arq, sb.ToString(), Encoding.Default);
            Funcao.msgInfoSimpl("Arquivo gerado: " + arq);
        }

        private void frmTcm_Shown(object sender, EventArgs e)
        {
            edtCompet.Text = DateTime.Now.ToString("MM/yyyy");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (rbArq_Res02.Checked)
                gerTCMRes02_2015();
            else if (Funcao.valData("01/" + edtCompet.Text))
            {
                // The competences of the year are chosen in the competence window (its year stays
                // the one typed here while this screen is open); one file for each.
                int ano = comum.Funcoes.StrToDate("01/" + edtCompet.Text).Year;
                foreach (object cpt in utils.getCompets(ref ano, false, false, "F.TIPO_FOLHA = '1' and F.MES_FOLHA in (_COMPETENCIAS_)"))
                    gerArqTCU(cpt.ToString().Replace("'", ""));
            }
            else
            {
                MessageBox.Show("Competência inválida!!!");
                edtCompet.Focus();
            }
        }
    }
}
