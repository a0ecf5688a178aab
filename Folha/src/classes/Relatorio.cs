/*
 * Builds two payroll reports from database queries. vlrQtdProg asks for a competence month and
 * goes through each job and job level. For each it sums the earnings and counts the distinct
 * CODIG_VINCU values paid in type '1' payrolls of that month, then groups the results by
 * progression code into a table shown in a dialog. impFinanAnu prints one employee's entries month
 * by month through RPMReport: auxFinanc writes each month's event lines and totals, while
 * addTblResFinanc gathers per-event totals that auxFinanc later prints again as a period summary.
 * auxVlrQtdProg and addTblResFinanc both create their table's columns on first use and then merge
 * rows by key.
 */
using comum;
using Componentes.SYRELIN.Bases;
using Folha.forms;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Folha.classes
{
    public partial class Relatorio
	{
        public Relatorio()
        {
        }

        #region Métodos Privados

        #region auxVlrQtdProg
        /// <summary>
        /// Merges one result into tbl keyed by SIGLA, so jobs or levels sharing a progression code
        /// collapse into one row. QUANTIDADE and TOTAL_FOLHA are summed, while DESCRICAO and
        /// VENCIMENTO keep the values of the first row added. Example: calls for sigla "A1" with
        /// (3, 4500.00) and then (2, 3000.00) leave one row with 5 and 7500.00.
        /// </summary>
        private void auxVlrQtdProg (ref DataTable tbl, string descr, string sigla, double vlrVenc, int qtde, double vlrTot)
        {
            // An empty table receives its schema here, so the caller can pass a fresh DataTable
            // with no columns and later calls reuse it.
            if (tbl.Columns.Count == 0)
            {
                tbl.Columns.Add("DESCRICAO");
                tbl.Columns.Add("SIGLA");
                tbl.Columns.Add("VENCIMENTO", typeof(double));
                tbl.Columns.Add("QUANTIDADE", typeof(int));
                tbl.Columns.Add("TOTAL_FOLHA", typeof(double));
            }
            DataRow reg = utils.getLinhaTBL(tbl, "SIGLA", sigla);            
            if (reg != null)
            {
                reg["QUANTIDADE"] = Funcoes.StrToInt(reg["QUANTIDADE"].ToString()) + qtde;
                reg["TOTAL_FOLHA"] = Funcoes.StrToCurr(reg["TOTAL_FOLHA"].ToString()) + vlrTot;
            }
            else
            {
                reg = tbl.NewRow();
                reg["SIGLA"] = sigla;
                reg["DESCRICAO"] = descr;
                reg["VENCIMENTO"] = vlrVenc;
                reg["QUANTIDADE"] = qtde;
                reg["TOTAL_FOLHA"] = vlrTot;
                tbl.Rows.Add(reg);
            }
        }
        #endregion

        #region addTblResFinanc
        /// <summary>
        /// Accumulates event totals across months keyed by CODIG_EVENT. The first row for an event
        /// copies its description, type and total; later rows only add their TOTAL. TOTAL has no
        /// declared type, so it holds text that is reparsed with StrToCurr on each addition, while
        /// CODIG_EVENT is int, so the later sort orders codes numerically.
        /// </summary>
        private void addTblResFinanc(ref DataTable tblTotal, DataRow reg)
        {
            if(tblTotal.Columns.Count == 0)
            {
                tblTotal.Columns.Add("CODIG_EVENT", typeof(int));
                tblTotal.Columns.Add("DESCR_TIPEV");
                tblTotal.Columns.Add("TIPO_EVENT");
                tblTotal.Columns.Add("TOTAL");
            }
            DataRow lin = utils.getLinhaTBL(tblTotal, "CODIG_EVENT", reg["CODIG_EVENT"].ToString());
            if (lin == null)
            {
                lin = tblTotal.NewRow();
                lin["CODIG_EVENT"] = reg["CODIG_EVENT"].ToString();
                lin["DESCR_TIPEV"] = reg["DESCR_TIPEV"].ToString();
                lin["TIPO_EVENT"] = reg["TIPO_EVENT"].ToString();
                lin["TOTAL"] = reg["TOTAL"].ToString();
                tblTotal.Rows.Add(lin);
            }
            else lin["TOTAL"] = Funcoes.StrToCurr(lin["TOTAL"].ToString()) +
                                Funcoes.StrToCurr(reg["TOTAL"].ToString());
            lin = null;
        }
        #endregion

        #region auxFinanc
        /// <summary>
        /// Writes one report line per row of dadMes and then a totals line, in the column order of
        /// the detail title set in impFinanAnu. A non-empty mesFolha marks a single month: the
        /// reference is computed and each row is also merged into tblResFinal. An empty mesFolha
        /// marks the period summary, whose rows come from tblResFinal itself.
        /// </summary>
        private void auxFinanc(RPMReport rpt, DataRow[] dadMes, string mesFolha, ref DataTable tblResFinal, int qtdLinhRes)
        {
            double nVant, nDesc, totL;
            double nTVant = 0, nTDesc = 0;
            string linha, descEvent, refer;

            foreach (DataRow item in dadMes)
            {
                nVant = 0;
                nDesc = 0;
                descEvent = item["DESCR_TIPEV"].ToString();
                // mesFolha arrives as "MMyyyy", so inserting a slash at index 2 turns "032015"
                // into "03/2015" for RelFecham.getRefer, which receives descEvent by reference.
                if (!mesFolha.Equals(""))
                    refer = RelFecham.getRefer(item, mesFolha.Insert(2, "/"), ref descEvent);
                else refer = "";
                // The event code is left-padded to three digits, e.g. code 7 becomes "007 "
                // followed by the description.
                descEvent = item["CODIG_EVENT"].ToString().PadLeft(3, '0') + " " + descEvent;
                linha = descEvent + "RPMCF25-L|" + refer + "RPMCF12-R|";
                totL = Funcoes.StrToCurr(item["TOTAL"].ToString());
                // Only type "V" counts as an earning; any other type goes to the deductions column
                // and total, and the unused column is left blank.
                if (item["TIPO_EVENT"].ToString().Equals("V"))
                {
                    linha = linha +  String.Format("{0:N2}", totL) +
                            "RPMCF14-R|";
                    linha += " RPMCF14-R|";
                    nVant += totL;
                }
                else
                {
                    linha += " RPMCF14-R|";
                    linha = linha + String.Format("{0:N2}", totL) + "RPMCF14-R|";
                    nDesc += totL;
                }
                rpt.ultLinha(qtdLinhRes + 4, null);
                rpt.linhNormal(linha, "");
                nTVant += nVant;
                nTDesc += nDesc;
                // Skipped in the period summary, because there the source rows already are
                // tblResFinal and merging them again would double every total.
                if (!mesFolha.Equals(""))
                    addTblResFinanc(ref tblResFinal, item);
            }
            // Net is earnings minus deductions, e.g. 3000.00 earned and 450.00 deducted prints
            // 2550.00 as net, each with two decimals.
            if (!mesFolha.Equals(""))
                rpt.linhNormal("Total no Mes........................:RPMCF37-L|" + String.Format("{0:N2}", nTVant) +
                        "RPMCF14-R|" + String.Format("{0:N2}", nTDesc) + "RPMCF14-R|" +
                        String.Format("{0:N2}", nTVant - nTDesc) + "RPMCF14-R|", "ID_LINHAAPOS");
            else
                rpt.linhNormal("Total no Periodo....................:RPMCF37-L|" + String.Format("{0:N2}", nTVant) +
                    "RPMCF14-R|" + String.Format("{0:N2}", nTDesc) + "RPMCF14-R|" +
                    String.Format("{0:N2}", nTVant - nTDesc) + "RPMCF14-R|", "ID_LINHAAPOS");
        }
        #endregion

        #endregion

        #region Métodos Publicos

        #region vlrQtdProg
        /// <summary>
        /// For each row of the first query it runs two queries: the sum of "V" events and the count
        /// of distinct CODIG_VINCU in type '1' payrolls of the month. A row with a level is
        /// filtered by level; a job without a level is filtered by job. Rows with nobody counted
        /// are dropped.
        /// </summary>
        public void vlrQtdProg()
        {
            string compet = utils.getCompet("Informe a Competência para a Base de cálculo:", true);
            // A null result becomes an empty competence, and single quotes are doubled because the
            // value is pasted into SQL literals.
            compet = (compet ?? "").Replace("'", "''");
            utils.inicParada("AGUARDE, montando a Consulta");
            int codigTab, correlNivel, nFunc, nTotFunc = 0;
            bool cancel = false;
            double vlrFolha, vlrVenc;
            string wh = "", strNomeProg = "", strSiglaProg = "";
            string sql = "select C.CODIG_CARGO, C.DESCR_CARGO, C.TABEL_PROGR as CODTABCARG, PC.NIVEL_PROGR as PROG_CARGO, " +
                         "PC.SIGLA_PROGR as SIG_CARGO, N.CODIG_NIVEL, N.DESCR_NIVEL, N.VALOR_NIVEL, N.TABEL_PROGR as CODTABNIV, " +
                         "PN.NIVEL_PROGR as PROG_NIVEL, PN.SIGLA_PROGR as SIG_NIVEL, max(CS.VALOR_SALAR) as VALOR_CARGO, " +
                         "max(CS.INICI_SALAR)" +
                         "from CARGO C " +
                         "join CARGO_SALARIO CS on C.CODIG_CARGO = CS.CODIG_CARGO " +
                         "left join PROGRESSAO PC on C.TABEL_PROGR = PC.CHAVE_PROGR " +
                         "left join CARGO_NIVEL CN on C.CODIG_CARGO = CN.CODIG_CARGO left join NIVEL N on CN.CODIG_NIVEL = N.CODIG_NIVEL " +
                         "left join PROGRESSAO PN on N.TABEL_PROGR = PN.CHAVE_PROGR " +
                         "group by C.CODIG_CARGO, C.DESCR_CARGO, C.TABEL_PROGR, PC.NIVEL_PROGR, PC.SIGLA_PROGR, " +
                         "N.CODIG_NIVEL, N.DESCR_NIVEL, N.VALOR_NIVEL, N.TABEL_PROGR, PN.NIVEL_PROGR, PN.SIGLA_PROGR";
            DataSet dadCarg = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);            
            DataTable tbl = new DataTable();
            DataSet dad = null;
            if (dadCarg != null)
            {
                foreach (DataRow reg in dadCarg.Tables[0].Rows)
                {
                    // Cancelling ends the loop and suppresses both the message and the dialog,
                    // even though rows merged so far remain in tbl.
                    if (utils.cancParada(dadCarg.Tables[0].Rows.Count, true))
                    {
                        cancel = true;
                        break;
                    }
                    correlNivel = 0;
                    codigTab = 0;
                    vlrVenc = 0;
                    // The left joins leave CODIG_NIVEL empty for jobs without levels, so TryParse
                    // keeps correlNivel at 0 and the job branch below is taken.
                    int.TryParse(reg["CODIG_NIVEL"].ToString(), out correlNivel);
                    if (correlNivel > 0)
                    {                        
                        double.TryParse(reg["VALOR_NIVEL"].ToString(), out vlrVenc);
                        int.TryParse(reg["CODTABNIV"].ToString(), out codigTab);
                        sql = "select sum(IT.VALOR_EVENT) " +
                              "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                              "       join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                              "       join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                              "       join NIVEL N on SV.NIVEL_SERVI = N.CODIG_NIVEL " +
                              "where F.TIPO_FOLHA = \'1\' " +
                              "      and F.MES_FOLHA = \'" + compet + "\' " +
                              "      and IT.TIPO_EVENT = \'V\'";
                        wh = "select count(distinct(RF.CODIG_VINCU)) from RESUMO_FOLHA RF " +
                             "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                             "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                             "join NIVEL N on SV.NIVEL_SERVI = N.CODIG_NIVEL " +
                             "where F.TIPO_FOLHA = \'1\' and F.MES_FOLHA = \'" + compet + "\'";
                        sql += " and N.CODIG_NIVEL = \'" + correlNivel.ToString() + "\'";
                        wh += " and N.CODIG_NIVEL = \'" + correlNivel.ToString() + "\'";
                        // A level tied to a progression table reports under that table's name and
                        // code; otherwise the job and level descriptions joined by a hyphen form
                        // the code, so each such pair gets its own row.
                        if (codigTab > 0)
                        {
                            strNomeProg = reg["PROG_NIVEL"].ToString();
                            strSiglaProg = reg["SIG_NIVEL"].ToString();
                        }
                        else
                        {
                            strNomeProg = "";
                            strSiglaProg = reg["DESCR_CARGO"].ToString() + "-" + reg["DESCR_NIVEL"].ToString();
                        }
                    }
                    else
                    {
                        // A job without levels uses its highest VALOR_SALAR from CARGO_SALARIO as
                        // base pay.
                        double.TryParse(reg["VALOR_CARGO"].ToString(), out vlrVenc);
                        int.TryParse(reg["CODTABCARG"].ToString(), out codigTab);
                        sql = "select sum(IT.VALOR_EVENT) " +
                              "from ITENS_RESUMO IT " +
                              "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                              "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                              "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                              "join CARGO C on SV.FUNCA_SERVI = C.CODIG_CARGO " +
                              "where F.TIPO_FOLHA = \'1\' " +
                              "and F.MES_FOLHA = \'" + compet + "\' " +
                              "and IT.TIPO_EVENT = \'V\'";
                        wh = "select count(distinct(RF.CODIG_VINCU)) from RESUMO_FOLHA RF " +
                             "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                             "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                             "join CARGO C on SV.FUNCA_SERVI = C.CODIG_CARGO " +
                             "where F.TIPO_FOLHA = \'1\' and F.MES_FOLHA = \'" + compet + "\'";
                        sql += " and C.CODIG_CARGO = \'" + reg["CODIG_CARGO"].ToString() + "\'";
                        wh += " and C.CODIG_CARGO = \'" + reg["CODIG_CARGO"].ToString() + "\'";
                        if (codigTab > 0)
                        {
                            strNomeProg = reg["PROG_CARGO"].ToString();
                            strSiglaProg = reg["SIG_CARGO"].ToString();
                        }
                        else
                        {
                            strNomeProg = "";
                            strSiglaProg = reg["DESCR_CARGO"].ToString();
                        }
                    }
                    dad = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    nFunc = 0;
                    vlrFolha = 0;
                    // When no row matches, sum() returns a single null value that reads as empty
                    // text, so vlrFolha and nFunc stay 0.
                    if (dad.Tables[0].Rows.Count > 0)
                    {
                        if (!dad.Tables[0].Rows[0][0].ToString().Equals(""))
                            double.TryParse(dad.Tables[0].Rows[0][0].ToString(), out vlrFolha);     
                    }
                    dad = infoBD.ObjConexao.getDataSet(wh, ref infoBD.Conn);
                    if (dad.Tables[0].Rows.Count > 0)
                    {
                        if (!dad.Tables[0].Rows[0][0].ToString().Equals(""))
                            int.TryParse(dad.Tables[0].Rows[0][0].ToString(), out nFunc);
                    }
                    nTotFunc += nFunc;
                    if (nFunc > 0)
                    {
                        auxVlrQtdProg(ref tbl, strNomeProg, strSiglaProg, vlrVenc, nFunc, vlrFolha);
                    }
                }
            }
            utils.finalParada();
            if (!cancel)
            {
                MessageBox.Show ("Qtde de funcionários: " + nTotFunc.ToString() + "!!!");
                frmExibCons frm = new frmExibCons("Consulta por Cargo e/ou Nível", tbl, 570, new int[] {20, 17, 12, 15, 15});
                frm.ShowDialog();
                frm.Dispose();
            }
            if (dad != null)
            {
                dad.Dispose();
                dad = null;
            }
            tbl = null;
            dadCarg = null;
        }
        #endregion

        #region impFinanAnu        
        /// <summary>
        /// Prints the financial history of the employee serv between dtInic and dtFinal, one block
        /// per month, then a summary of the whole period. wherComp is appended right after the date
        /// filter with no connective, so it must be empty or begin with one such as "and". The
        /// report is shown even when no month had entries.
        /// </summary>
        public void impFinanAnu(string wherComp, DateTime dtInic, DateTime dtFinal, Servidor serv, bool soImp)
        {
            utils.inicParada("Aguarde, montando a impressão...");
            // Both ends are widened to whole months: a start of 15/03/2015 becomes 01/03/2015, and
            // an end of 10/05/2015 becomes 01/05/2015 plus one month minus one day, 31/05/2015.
            dtInic = Funcoes.StrToDate("01/" + dtInic.ToString("MM/yyyy"));
            dtFinal = Funcoes.StrToDate("01/" + dtFinal.ToString("MM/yyyy")).AddMonths(1).AddDays(-1);
            RPMReport rel = new RPMReport("", soImp);
            string sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.PASEP_SERVI, SEC.DESCR_SECRE, " +
                         "SC.DESCR_SECAO, CG.DESCR_CARGO as CARGO, FC.DESCR_CARGO as FUNCAO, SV.DTADM_SERVI " +
                         "from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                         "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                         "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " +
                         "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO " +
                         "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                         "where SV.CODIG_VINCU = \'" + serv.Matricula.Value.ToString() + "\'";
            DataSet dad = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // Without the employee's header row, the progress display is closed and nothing is
            // printed or shown.
            if (dad.Tables[0].Rows.Count == 0)
            {
                utils.finalParada();
                return;
            }
            // An unparsable birth date leaves dtNas at DateTime.MinValue, printed as 01/01/0001.
            DateTime.TryParse(dad.Tables[0].Rows[0]["DTNAS_SERVI"].ToString(), out DateTime dtNas);
            string strPer = "Periodo: " + dtInic.ToString("MMMM/yyyy").ToUpper() + " - " +
                            dtFinal.ToString("MMMM/yyyy").ToUpper();
            // When start and end fall in the same month, the period names that month once.
            if(dtInic.ToString("MMyyyy").Equals(dtFinal.ToString("MMyyyy")))
                strPer = strPer = "Periodo: " + dtInic.ToString("MMMM/yyyy").ToUpper();
            rel.LinTitulo = new string[] { "FINANCEIRO DO FUNCIONARIORPMCF30-L|" + strPer + "RPMCF49-R|",
                                "Funcionario: " + dad.Tables[0].Rows[0]["CODIG_VINCU"].ToString() + " " +
                                dad.Tables[0].Rows[0]["NOMES_SERVI"].ToString() + "RPMCF59-L|Admissao: " +
                                Funcoes.StrToDate(dad.Tables[0].Rows[0]["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy") + "RPMCF20-R|",
                                "CPF........: " + Funcao.FmtCNPJ_CPF(dad.Tables[0].Rows[0]["CPF_SERVI"].ToString()) +
                                "RPMCF27-L|Pasep: " + Funcao.FmtPasep(dad.Tables[0].Rows[0]["PASEP_SERVI"].ToString()) +
                                "RPMCF32-C|Dt.Nasc.: " + dtNas.ToString("dd/MM/yyyy") + "RPMCF20-R|",
                                "Secretaria.: " + dad.Tables[0].Rows[0]["DESCR_SECRE"].ToString() +
                                "RPMCF40-L|Setor: " + dad.Tables[0].Rows[0]["DESCR_SECAO"].ToString() + "RPMCF39-R|",
                                "Cargo......: " + dad.Tables[0].Rows[0]["CARGO"].ToString() + "RPMCF40-L|Funcao: " +
                                dad.Tables[0].Rows[0]["FUNCAO"].ToString() + "RPMCF39-R|"
             };
            rel.LinTitDetal = new string[] { "EVENTORPMCF25-L|REFRPMCF12-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|" };
            rel.titulo(false);
            ExecBanco execBanco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            sql = "select RF.CODIG_RESUM, RF.CODIG_VINCU, IT.CODIG_EVENT, IT.TIPO_EVENT, TP.DESCR_TIPEV, F.MES_FOLHA, " +
                  "TP.EVVIN_TIPEV, SV.HORIS_SERVI, " +
                  " sum(IT.QUANT_EVENT) as QUANT_EVENT, " +
                  " sum(IT.VALOR_EVENT) as TOTAL " +
                  "from ITENS_RESUMO IT " +
                  "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                  "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                  "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                  "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                  "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                  "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                  "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                  "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                  "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                  "where F.DATA_FOLHA between '" + execBanco.getFormDatSQL(dtInic) + "' and '" + execBanco.getFormDatSQL(dtFinal) + "' " +
                  wherComp;
            execBanco = null;
            // Sorting type descending puts "V" rows ahead of "D" rows, so earnings print before
            // deductions within each month.
            sql += " group by RF.CODIG_RESUM, RF.CODIG_VINCU, IT.CODIG_EVENT, IT.TIPO_EVENT, TP.DESCR_TIPEV, F.MES_FOLHA, TP.EVVIN_TIPEV, SV.HORIS_SERVI " +
                   "order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
            dad = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            int nImpres = 0;
            DataTable tblResFinal = new DataTable();
            DataRow[] rows;
            string mesIn;
            bool passou = true;
            // The loop runs while the month's first day is before the last day of the final month,
            // so the final month is included: for March to May it visits 01/03, 01/04 and 01/05
            // and stops at 01/06.
            for (; dtInic < dtFinal; dtInic = dtInic.AddMonths(1))
            {
                // passou is reset every month, so after the loop it only tells whether the last
                // month had entries.
                passou = true;
                mesIn = dtInic.ToString("MMyyyy");
                rows = dad.Tables[0].Select("MES_FOLHA = '" + mesIn + "'");
                rel.ultLinha(3, null);
                rel.linhNormal(">>>>>RPMCF30-R|" + Funcao.RemoveAcento(dtInic.ToString("MMMM").ToUpper()) +
                                "/" + dtInic.Year.ToString() + "RPMCF19-C|<<<<<RPMCF30-L|", "");
                if (rows.Length > 0)
                {
                    auxFinanc(rel, rows, mesIn, ref tblResFinal, rows.Length);
                    nImpres++;
                }
                else
                {
                    rel.ultLinha(3, null);
                    rel.linhNormal("---  NAO TEVE LANCAMENTO  ---RPMCF79-C|", "");
                    passou = false;
                }
                rel.tracos();
            }
            // The period summary prints only when at least two months had entries; with a single
            // month it would just repeat that month's totals.
            if (nImpres > 1)
            {
                rel.ultLinha(999, null);
                // The merged totals are re-sorted like the query, earnings first and then by event
                // code, since they were added in the order the events first appeared.
                tblResFinal.DefaultView.Sort = "TIPO_EVENT desc, CODIG_EVENT";
                tblResFinal = tblResFinal.DefaultView.ToTable();
                rel.ultLinha(3, null);
                if (passou)
                    rel.linhNormal(">>>>>RPMCF10-R|" + strPer + "RPMCF59-C|<<<<<RPMCF10-L|", "");
                else 
                    rel.linhNormal(">>>>>RPMCF10-R|" + strPer + "RPMCF59-C|<<<<<RPMCF10-L|", "ID_LINHAANTES");                
                // The empty month marks the summary call, so auxFinanc prints "Total no Periodo"
                // and does not merge the rows back into tblResFinal.
                auxFinanc(rel, tblResFinal.Select(), "", ref tblResFinal, 0);
                tblResFinal.Dispose();
                tblResFinal = null;
                rel.tracos();
                rel.ultLinha(3, null);
            }
            if (dad != null)
            {
                dad.Dispose();
                dad = null;
            }
            utils.finalParada();
            rel.visualiza();
        }
        #endregion

        #endregion
    }    
}
