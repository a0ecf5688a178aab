/*
 * Builds yearly financial tables from payroll summaries and produces HTML documents for a chosen
 * servant, as part of the Relatorio class. The two getFinanCol overloads sum event values per
 * month of one calendar year into an event-by-month grid, getFinanINSS sums pension-applicable
 * values per month and year, and getTblAnualVant_UO gathers headcount and advantages per budget
 * unit across 13 steps through RelFecham. Each builds a SQL string, fetches it with
 * infoBD.ObjConexao.getDataSet, and keeps most amounts as "n"-formatted strings that are parsed
 * back before every addition. impTermSalFa, impReqDiv, impTermVale and impAutDepCta let the user
 * pick a servant, fill a stored template, write it beside the executable and show it, while
 * impModDiret opens a user-picked file after generating data for the picked servant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Text;
using comum;
using auxVB;
using System.IO;
using Componentes.SYRELIN.Bases;
using Folha.forms;
using System.Data.OracleClient;

namespace Folha.classes
{
    public partial class Relatorio
    {
        /// <summary>
        /// Returns a grid for year Exerc with EVENTO, twelve month columns, a 13th-salary column
        /// and TOTAL, one row per event code plus a final TOTAL LIQUIDO row; CODIG_EVENT is dropped
        /// from the result. When both codVinc and cpf are empty every servant is included, and if a
        /// given servant is not found the returned table has no columns at all.
        /// </summary>
        public DataTable getFinanCol(int Exerc, string codVinc, string cpf)
        {
            DataTable TblColunaRes = new DataTable();
            cpf = Funcao.soNumero(cpf);
            DataSet Ds;
            // The wait screen is opened only when none is already open, and every finalParada
            // below checks the same flag, so this method closes only a screen it opened itself.
            bool loMostAguar = !frmPrincipal.FTemAguarAber;
            if (loMostAguar)
                utils.inicParada("Aguarde, montando a consulta...");
            Ds = null;
            string sqlAux = "";
            DateTime DatNasc;
            bool loMostTodos = false;
            //carrega dados do funcionario
            if (!(codVinc + cpf).Equals(""))
            {
                sqlAux = @"select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.PASEP_SERVI, " +
                        "SEC.DESCR_SECRE, SC.DESCR_SECAO, CG.DESCR_CARGO as CARGO, FC.DESCR_CARGO as FUNCAO, SV.DTADM_SERVI " +
                        "from SERVI_VINCU SV " +
                        "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                        "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                        "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " +
                        "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                        "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO " +
                        "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO ";
                // A non-empty cpf takes priority over codVinc, so when both are given the link
                // code is ignored.
                if (cpf.Equals(""))
                    sqlAux += " where SV.CODIG_VINCU = '" + (codVinc ?? "").Replace("'", "''") + "'";
                else
                    sqlAux += " where S.CPF_SERVI = '" + cpf + "'";
                Ds = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);
                // No matching servant: the wait screen is closed and the still column-less table
                // is returned.
                if (Ds.Tables[0].Rows.Count == 0)
                {
                    if (loMostAguar)
                        utils.finalParada();
                    return TblColunaRes;
                }
                DateTime.TryParse(Ds.Tables[0].Rows[0]["DTNAS_SERVI"].ToString(), out DatNasc);
            }
            else
                loMostTodos = true;
            ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Sums quantity and value per payroll summary, link, event, sheet month and sheet type
            // over 01/01 to 31/12 of Exerc; because CODIG_RESUM is grouped, one event can yield
            // several rows for the same month, which the fill loop adds together.
            sqlAux = @"select RF.CODIG_RESUM, RF.CODIG_VINCU, IT.CODIG_EVENT, IT.TIPO_EVENT, TP.DESCR_TIPEV, F.MES_FOLHA, TP.EVVIN_TIPEV, F.TIPO_FOLHA, sum(IT.QUANT_EVENT) as QUANT_EVENT, sum(IT.VALOR_EVENT) as TOTAL " +
                    "from ITENS_RESUMO IT " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                    "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                    "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                    "join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO " +
                    "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "where F.DATA_FOLHA between '" + exBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + Exerc)) + "' and '" + exBco.getFormDatSQL(Funcoes.StrToDate("31/12/" + Exerc)) + "'";
            // The first else belongs to the inner if (cpf versus link code) and the second to the
            // outer one, so the subtype '3' exclusion applies only in the all-servants case.
            if (!loMostTodos)
                if (cpf.Equals(""))
                    sqlAux += " and RF.CODIG_VINCU = '" + (codVinc ?? "").Replace("'", "''") + "'";
                else
                    sqlAux += " and S.CPF_SERVI = '" + cpf + "'";
            else
                sqlAux += " and F.SUBTP_FOLHA <> '3'";
            // Empresa.WherUsuar is appended as an extra condition whenever it is not empty.
            if (!Empresa.WherUsuar.Equals("")) sqlAux += " and " + Empresa.WherUsuar;
            exBco = null;
            // Descending TIPO_EVENT puts 'V' rows before 'D' rows, and the grid rows are created
            // in this order, so advantage events are listed before deductions.
            sqlAux += " group by RF.CODIG_RESUM, RF.CODIG_VINCU, IT.CODIG_EVENT, IT.TIPO_EVENT, TP.DESCR_TIPEV, F.MES_FOLHA, TP.EVVIN_TIPEV, F.TIPO_FOLHA" +
                        " order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
            Ds = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);
            DataRow[] rwAux;
            string sCol;
            DataTable TblAux = new DataTable();
            string sCodEvtAux = "";
            // Column order matters: CODIG_EVENT must stay first because the copy at the end skips
            // column index 0 to drop it.
            TblColunaRes.Columns.Add("CODIG_EVENT");
            TblColunaRes.Columns.Add("EVENTO");
            DateTime TmpDat;
            string TxtDecTerc = "13 º SAL.";
            double dVlrAux;
            DataRow Linha;
            string sCodig;
            //cria colunas
            for (int Cnt = 1; Cnt <= 13; Cnt++)
            {
                // Months 1 to 12 are named by getColMesFmt; the 13th column uses the fixed
                // TxtDecTerc label, which the fill loop must use for lookups too.
                if (Cnt <= 12)
                {
                    TmpDat = Funcoes.StrToDate("01/" + Cnt + "/" + Exerc);
                    sCodEvtAux = getColMesFmt(TmpDat);
                }
                else
                {
                    TmpDat = Funcoes.StrToDate("01/12/" + Exerc);
                    sCodEvtAux = TxtDecTerc;
                }
                TblColunaRes.Columns.Add(sCodEvtAux);
            }
            TblColunaRes.Columns.Add("TOTAL");
            //cria linhas
            sCodig = "|";
            foreach (DataRow r in Ds.Tables[0].Rows)
            {
                // sCodig works as a set of codes written as "|10|25|"; searching with both
                // delimiters keeps code 2 from matching inside "|25|".
                if (sCodig.IndexOf("|" + r["CODIG_EVENT"] + "|") < 0)
                {
                    Linha = TblColunaRes.NewRow();
                    Linha["CODIG_EVENT"] = r["CODIG_EVENT"].ToString();
                    Linha["EVENTO"] = getColunaDescEvto(r);
                    TblColunaRes.Rows.Add(Linha);
                    sCodig += r["CODIG_EVENT"] + "|";
                }
            }
            //linha de totalização
            int iCodEvtAux = 9998;
            // The total row is added last, so by the time the fill loop reaches it every event row
            // has already added into arrTotMes and the grand totals.
            Linha = TblColunaRes.NewRow();
            Linha["CODIG_EVENT"] = iCodEvtAux;
            Linha["EVENTO"] = "TOTAL LIQUIDO";
            TblColunaRes.Rows.Add(Linha);
            // The first wait screen is closed and a second one with a new message is opened for
            // the fill phase.
            if (loMostAguar)
                utils.finalParada();
            //preenche valores
            if (loMostAguar)
                utils.inicParada("Aguarde, preenchendo os valores...");
            double total = 0;
            double totVant = 0;
            double totDesc = 0;
            double totTotAux = 0;
            double totTotDesc = 0;
            // Indexes 0 to 11 hold net monthly totals (advantages minus deductions) and index 12
            // holds the 13th-salary total.
            double[] arrTotMes = new double[14];
            foreach (DataRow r in TblColunaRes.Rows)
            {
                if (loMostAguar)
                    utils.cancParada(TblColunaRes.Rows.Count, false);
                // Any row whose code text equals 9998 takes this branch and is filled from the
                // accumulated totals instead of from the query.
                if (r["CODIG_EVENT"].ToString().Equals(iCodEvtAux.ToString()))
                {
                    for (int Cnt = 0; Cnt <= 12; Cnt++)
                    {
                        if (Cnt <= 11)
                        {
                            TmpDat = Funcoes.StrToDate("01/" + (Cnt + 1) + "/" + Exerc);
                            sCol = getColMesFmt(TmpDat);
                        }
                        else
                            sCol = TxtDecTerc;
                        r[sCol] = arrTotMes[Cnt].ToString("n");
                    }
                    // Grand total is all advantages minus all deductions across every event row,
                    // e.g. 5,000.00 in V and 1,200.00 in D gives 3,800.00.
                    r["TOTAL"] = (totTotAux - totTotDesc).ToString("n");
                }
                else
                {
                    total = 0;
                    // Select returns every query row of this event code across all months and
                    // sheet types.
                    rwAux = Ds.Tables[0].Select("CODIG_EVENT = '" + r["CODIG_EVENT"] + "'");
                    foreach (DataRow rAux in rwAux)
                    {
                        // totVant and totDesc are reset per query row, so each holds only this
                        // row's value; that value feeds both the month slot of arrTotMes and the
                        // grand totals.
                        totVant = 0;
                        totDesc = 0;
                        dVlrAux = Funcoes.StrToCurrDef(rAux["TOTAL"].ToString(), 0);
                        // The event's own total adds values regardless of type, so deduction rows
                        // show positive totals; the sign is applied only in the total row.
                        total += dVlrAux;
                        #region guarda os totais para apresentar na linha de totalização
                        if (rAux["TIPO_EVENT"].ToString().Equals("V"))
                            totVant += dVlrAux;
                        else
                            totDesc += dVlrAux;
                        #endregion
                        // MES_FOLHA is in MMyyyy form, so "032023" becomes "03/2023" and then the
                        // date "01/03/2023".
                        string sMesAux = rAux["MES_FOLHA"].ToString().Insert(2, "/");
                        // Sheet types '2' and '3' go to the 13th-salary column whatever their
                        // month; e.g. a D row of 150.00 there adds 150.00 to the cell and
                        // subtracts 150.00 from arrTotMes[12].
                        if (rAux["TIPO_FOLHA"].ToString().Equals("2") ||
                            rAux["TIPO_FOLHA"].ToString().Equals("3"))
                        {
                            r[TxtDecTerc] = (Funcoes.StrToCurrDef(r[TxtDecTerc].ToString(), 0) + dVlrAux).ToString("n");
                            arrTotMes[12] += totVant - totDesc;
                        }
                        else
                        {
                            sCol = getColMesFmt(Funcoes.StrToDate("01/" + sMesAux));
                            r[sCol] = (Funcoes.StrToCurr(r[sCol].ToString()) + dVlrAux).ToString("n");
                            // Month 3 maps to index 2, matching the column order used when the
                            // total row is filled.
                            arrTotMes[Funcoes.StrToDate("01/" + sMesAux).Month - 1] += totVant - totDesc;
                        }
                        totTotAux += totVant;
                        totTotDesc += totDesc;
                    }
                    // Unlike the month cells, TOTAL is stored as a raw number, not an
                    // "n"-formatted string.
                    r["TOTAL"] = total;
                }
            }
            // Copies every column except index 0 (CODIG_EVENT) into a new table whose values are
            // all strings, so EVENTO becomes the first column of the result.
            DataTable TblAux2 = new DataTable();
            for (int Cnt = 1; Cnt < TblColunaRes.Columns.Count; Cnt++)
                TblAux2.Columns.Add(TblColunaRes.Columns[Cnt].ColumnName);
            foreach (DataRow r in TblColunaRes.Rows)
            {
                Linha = TblAux2.NewRow();
                for (int Cnt = 1; Cnt < TblColunaRes.Columns.Count; Cnt++)
                    Linha[TblColunaRes.Columns[Cnt].ColumnName] = r[TblColunaRes.Columns[Cnt].ColumnName].ToString();
                TblAux2.Rows.Add(Linha);
            }
            TblColunaRes.Dispose();
            TblColunaRes = null;
            if (loMostAguar)
                utils.finalParada();
            return TblAux2;
        }

        /// <summary>
        /// Filtra por tipo de evento e aplicação na previdência
        /// </summary>
        public DataTable getFinanINSS(Periodo periodo, string codVinc, string cpf, bool limitarTeto)
        {
            // The answer decides whether a DECIMO row exists and whether type '3' sheets land
            // there; on No they are added to the row of their own month.
            bool MostDecTerc = MessageBox.Show("Exibir as folhas de décimo terceiro separadamente?",
                "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            DataTable TblColunaRes = new DataTable();
            utils.inicParada("Aguarde, montando a consulta...");
            DataSet Ds = null;
            ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Sheet type '2' is always excluded; only advantages with APLIC_PREVI '1' and
            // deductions with APLIC_PREVI '2' are summed, per sheet type, month and event type.
            string sqlAux = @"select F.TIPO_FOLHA, F.MES_FOLHA, IT.TIPO_EVENT, sum(IT.VALOR_EVENT) as TOTAL " +
                " from ITENS_RESUMO IT " +
                " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                " join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO " +
                " join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                " where F.TIPO_FOLHA <> '2' " +
                " and F.DATA_FOLHA between '" + exBco.getFormDatSQL(periodo.Data1) + "' and '" +
                exBco.getFormDatSQL(periodo.Data2) +
                "' and ((IT.TIPO_EVENT = 'V' and TP.APLIC_PREVI = '1')or(IT.TIPO_EVENT = 'D' and TP.APLIC_PREVI = '2'))";
            // There is no all-servants mode here; cpf must not be null since Equals is called on
            // it, and an empty cpf falls back to codVinc.
            if (cpf.Equals(""))
                sqlAux += " and SV.CODIG_VINCU = '" + (codVinc ?? "").Replace("'", "''") + "'";
            else
                sqlAux += " and S.CPF_SERVI = '" + cpf.Replace("'", "''") + "'";
            if (!Empresa.WherUsuar.Equals("")) sqlAux += " and " + Empresa.WherUsuar;
            sqlAux += " group by F.TIPO_FOLHA, F.MES_FOLHA, IT.TIPO_EVENT order by IT.TIPO_EVENT";
            Ds = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);
            #region cria colunas
            // One column per calendar year in the period, e.g. a period from 2021 to 2023 gives
            // ANO_2021, ANO_2022 and ANO_2023.
            TblColunaRes.Columns.Add("MES");
            for (int ano = periodo.Data1.Year; ano <= periodo.Data2.Year; ano++)
            {
                TblColunaRes.Columns.Add("ANO_" + ano);
            }
            #endregion
            #region cria linhas
            // The fixed year only serves to get the month name; names come from the same "MMMM"
            // formatting used in the loop, so the row lookup by name matches.
            for (int cnt = 1; cnt <= 12; cnt++)
                TblColunaRes.Rows.Add(Funcoes.StrToDate("01/" + cnt.ToString().PadLeft(2, '0') + "/2022").ToString("MMMM").ToUpper());
            // The DECIMO row is added only when the user chose to show 13th-salary sheets
            // separately.
            if (MostDecTerc) TblColunaRes.Rows.Add("DECIMO");
            #endregion
            string xMes;
            double limTeto = 0; double xVlr;
            DateTime xData;
            DataRow Linha;
            foreach (DataRow r in Ds.Tables[0].Rows)
            {
                utils.cancParada(Ds.Tables[0].Rows.Count, false);
                // MES_FOLHA "072022" becomes the date 01/07/2022, whose year selects the ANO_
                // column and whose month selects the row.
                xData = Funcoes.StrToDate("01/" + r["MES_FOLHA"].ToString().Insert(2, "/"));
                xMes = xData.ToString("MMMM").ToUpper();
                if (r["TIPO_FOLHA"].ToString().Equals("3") && MostDecTerc)
                    xMes = "DECIMO";
                int ano = xData.Year;
                //pega linha do mês ou 13º Sal
                Linha = utils.getLinhaTBL(TblColunaRes, "MES", xMes);
                //pega valor
                xVlr = Funcoes.StrToCurr(r["TOTAL"].ToString());
                //checa se vai limitar ao teto da previdência
                if (limitarTeto)
                    limTeto = forms.frmInss.getTetoINSS(xData.AddMonths(1).AddDays(-1));
                //checa se é desconto ou vantagem
                if (r["TIPO_EVENT"].ToString().Equals("D"))
                    xVlr *= -1;
                // The cell is parsed back from its formatted text, the value added and rounded to
                // two places, then formatted again.
                Linha["ANO_" + ano] = Math.Round(Funcoes.StrToCurr(Linha["ANO_" + ano].ToString()) + xVlr, 2).ToString("n");
                // The cap is applied to the running value after each group is added. Deduction
                // rows come first in the ordering, so the cap acts on the net value.
                if (limitarTeto)
                    if (limTeto < Funcoes.StrToCurr(Linha["ANO_" + ano].ToString()))
                        Linha["ANO_" + ano] = limTeto.ToString("n");
            }
            Ds.Dispose();
            // The wait screen opened at the start is closed unconditionally here.
            utils.finalParada();
            return TblColunaRes;
        }
        /// <summary>
        /// Same event-by-month grid as the other overload but for all servants, narrowed by the
        /// advanced-filter dialog, with each event suffixed " (V)" or " (D)" and without a total
        /// row; CODIG_EVENT is again dropped from the result.
        /// </summary>
        public DataTable getFinanCol(int Exerc)
        {
            DataTable TblColunaRes = new DataTable();
            ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            string sqlAux = @"select IT.CODIG_EVENT, IT.TIPO_EVENT, TP.DESCR_TIPEV, F.MES_FOLHA, TP.EVVIN_TIPEV, F.TIPO_FOLHA, sum(IT.QUANT_EVENT) as QUANT_EVENT, sum(IT.VALOR_EVENT) as TOTAL " +
                    "from ITENS_RESUMO IT " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                    "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                    "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                    "where F.SUBTP_FOLHA <> '3' and F.DATA_FOLHA between '" + exBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + Exerc)) + "' and '" + exBco.getFormDatSQL(Funcoes.StrToDate("31/12/" + Exerc)) + "'";
            //where fora dos eventos
            forms.frmFilAvancado filAvan = new forms.frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "2", null, false);
            // The active-only checkbox is hidden and the absence tab is removed before the dialog
            // is shown.
            filAvan.ChBxApenAtiv.Visible = false;
            filAvan.tabControl1.TabPages.Remove(filAvan.tabAfast);
            // The filter's SQL is appended only when the dialog returns OK and the text is not
            // blank; otherwise only the year and subtype conditions remain.
            if (filAvan.ShowDialog() == DialogResult.OK)
                if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                    sqlAux += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
            filAvan.Dispose();
            exBco = null;
            sqlAux += " group by IT.CODIG_EVENT, IT.TIPO_EVENT, TP.DESCR_TIPEV, F.MES_FOLHA, TP.EVVIN_TIPEV, F.TIPO_FOLHA" +
                        " order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
            // The wait screen is opened after the dialog closes, so it does not cover the user's
            // filter choice.
            utils.inicParada("Aguarde, montando a consulta...");
            DataSet Ds = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);
            DataRow[] rwAux;
            string sCol;
            DataTable TblAux = new DataTable();
            string sCodEvtAux = "";
            TblColunaRes.Columns.Add("CODIG_EVENT");
            TblColunaRes.Columns.Add("EVENTO");
            DateTime TmpDat;
            string TxtDecTerc = "13 º SAL.";
            double dVlrAux;
            DataRow Linha;
            string sCodig;
            //cria colunas
            for (int Cnt = 1; Cnt <= 13; Cnt++)
            {
                if (Cnt <= 12)
                {
                    TmpDat = Funcoes.StrToDate("01/" + Cnt + "/" + Exerc);
                    sCodEvtAux = getColMesFmt(TmpDat);
                }
                else
                {
                    TmpDat = Funcoes.StrToDate("01/12/" + Exerc);
                    sCodEvtAux = TxtDecTerc;
                }
                TblColunaRes.Columns.Add(sCodEvtAux);
            }
            TblColunaRes.Columns.Add("TOTAL");
            //cria linhas
            sCodig = "|";
            foreach (DataRow r in Ds.Tables[0].Rows)
            {
                if (sCodig.IndexOf("|" + r["CODIG_EVENT"] + "|") < 0)
                {
                    Linha = TblColunaRes.NewRow();
                    Linha["CODIG_EVENT"] = r["CODIG_EVENT"].ToString();
                    Linha["EVENTO"] = getColunaDescEvto(r);
                    // The suffix comes from the TIPO_EVENT of the first query row seen for that
                    // code.
                    if (r["TIPO_EVENT"].ToString().Equals("V"))
                        Linha["EVENTO"] += " (V)";
                    else
                        Linha["EVENTO"] += " (D)";
                    TblColunaRes.Rows.Add(Linha);
                    sCodig += r["CODIG_EVENT"] + "|";
                }
            }
            //preenche valores
            double total = 0;
            double totVant = 0;
            double totDesc = 0;
            double totTotAux = 0;
            double totTotDesc = 0;
            for (int i = 0; i < TblColunaRes.Rows.Count; i++)
            {
                total = 0;
                // All query rows of this event code are added into its month and 13th-salary
                // cells, with empty cells read as 0.
                rwAux = Ds.Tables[0].Select("CODIG_EVENT = '" + TblColunaRes.Rows[i]["CODIG_EVENT"].ToString() + "'");
                foreach (DataRow r in rwAux)
                {
                    totVant = 0;
                    totDesc = 0;
                    dVlrAux = Funcoes.StrToCurrDef(r["TOTAL"].ToString(), 0);
                    total += dVlrAux;
                    #region guarda os totais para apresentar na linha de totalização
                    if (r["TIPO_EVENT"].ToString().Equals("V"))
                        totVant += dVlrAux;
                    else
                        totDesc += dVlrAux;
                    #endregion
                    string sMesAux = r["MES_FOLHA"].ToString().Insert(2, "/");
                    // Sheet types '2' and '3' go to the 13th-salary column, other types to the
                    // column of their MES_FOLHA month.
                    if (r["TIPO_FOLHA"].ToString().Equals("2") ||
                        r["TIPO_FOLHA"].ToString().Equals("3"))
                        TblColunaRes.Rows[i][TxtDecTerc] = (Funcoes.StrToCurrDef(TblColunaRes.Rows[i][TxtDecTerc].ToString(), 0) + dVlrAux).ToString("n");
                    else
                    {
                        sCol = getColMesFmt(Funcoes.StrToDate("01/" + sMesAux));
                        TblColunaRes.Rows[i][sCol] = (Funcoes.StrToCurrDef(TblColunaRes.Rows[i][sCol].ToString(), 0) + dVlrAux).ToString("n");
                    }
                    totTotAux += totVant;
                    totTotDesc += totDesc;
                }
                // TOTAL is the plain sum of all this event's values, stored unformatted.
                TblColunaRes.Rows[i]["TOTAL"] = total;
            }
            // Drops CODIG_EVENT by copying every column from index 1 into a new string-valued
            // table.
            DataTable TblAux2 = new DataTable();
            for (int Cnt = 1; Cnt < TblColunaRes.Columns.Count; Cnt++)
                TblAux2.Columns.Add(TblColunaRes.Columns[Cnt].ColumnName);
            foreach (DataRow r in TblColunaRes.Rows)
            {
                Linha = TblAux2.NewRow();
                for (int Cnt = 1; Cnt < TblColunaRes.Columns.Count; Cnt++)
                    Linha[TblColunaRes.Columns[Cnt].ColumnName] = r[TblColunaRes.Columns[Cnt].ColumnName].ToString();
                TblAux2.Rows.Add(Linha);
            }
            TblColunaRes.Dispose();
            TblColunaRes = null;
            utils.finalParada();
            return TblAux2;
        }
        /// <summary>
        /// Returns one row per budget unit with QTD_ and VLR_ columns for each month and the 13th
        /// salary, plus TOTAL summing the VANTAGEM values found across the steps; wherCompl, when
        /// not empty, is added to every step's query.
        /// </summary>
        public DataTable getTblAnualVant_UO(int Exerc, string wherCompl)
        {
            string sCol = "";
            DateTime dtAux;
            DataRow Linha;
            DataTable tblAux = new DataTable();
            tblAux.Columns.Add("CODIGO_UO");
            tblAux.Columns.Add("DESCRICAO_UO");
            DataTable TblAux;
            string TxtDecTerc = "13 º SAL.";
            RelFecham relFecham;
            for (int mes = 1; mes <= 13; mes++)
            {
                if (mes <= 12)
                {
                    dtAux = Funcoes.StrToDate("01/" + mes + "/" + Exerc);
                    sCol = getColMesFmt(dtAux);
                }
                else
                {
                    dtAux = Funcoes.StrToDate("01/12/" + Exerc);
                    sCol = TxtDecTerc;
                }
                tblAux.Columns.Add("QTD_" + sCol);
                tblAux.Columns.Add("VLR_" + sCol);
            }
            tblAux.Columns.Add("TOTAL");
            relFecham = null;
            // Steps 1 to 12 query the regular sheets of one month; step 13 queries type '3' sheets
            // of the year. Step 13 reuses the RelFecham built in step 12, so it must run after a
            // month step.
            for (int mes = 1; mes <= 13; mes++)
            {
                // Progress text for each step, e.g. "Etapa: 5/13".
                frmPrincipal.FAuxAguard = "Etapa: " + mes + "/13";
                if (mes <= 12)
                {
                    dtAux = Funcoes.StrToDate("01/" + mes + "/" + Exerc);
                    sCol = getColMesFmt(dtAux);
                    string sqlAux = forms.frmFolha.getSqlFolha() +
                        " where F.SUBTP_FOLHA <> '3' and F.TIPO_FOLHA <> '2' and F.TIPO_FOLHA <> '3' and F.MES_FOLHA = '" + dtAux.ToString("MMyyyy") + "'";
                    if (!wherCompl.Equals(""))
                        sqlAux += " and " + wherCompl;
                    relFecham = new RelFecham(null, dtAux.ToString("MM/yyyy"), 0);
                    // The summary's first table is read; here and in step 13 the call differs only
                    // in its second flag.
                    TblAux = relFecham.impResGeral(sqlAux + " order by RF.EMPRE_SERVI, RF.CODIG_VINCU", false, false, true, false).Tables[0];
                }
                else
                {
                    sCol = TxtDecTerc;
                    string sqlAux = forms.frmFolha.getSqlFolha() +
                        " where F.TIPO_FOLHA = '3' and F.MES_FOLHA like '%" + Exerc + "'";
                    if (!wherCompl.Equals(""))
                        sqlAux += " and " + wherCompl;
                    TblAux = relFecham.impResGeral(sqlAux + " order by RF.EMPRE_SERVI, RF.CODIG_VINCU", true, false, true, false).Tables[0];
                }
                foreach (DataRow r in TblAux.Rows)
                {
                    // The DESCRICAO field holds the budget unit code; rows where it is empty are
                    // skipped.
                    if (!r["DESCRICAO"].ToString().Equals(""))
                    {
                        Linha = utils.getLinhaTBL(tblAux, "CODIGO_UO", r["DESCRICAO"].ToString());
                        if (Linha == null)
                        {
                            Linha = tblAux.NewRow();
                            Linha["CODIGO_UO"] = r["DESCRICAO"].ToString();
                            UnidOrcam orcam = new UnidOrcam();
                            orcam.Chave.Value = r["DESCRICAO"].ToString();
                            // A new unit row is added only when UnidOrcam finds the code;
                            // otherwise nothing is kept and the lookup is tried again in later
                            // steps.
                            if (orcam.setVlrObjChave())
                            {
                                Linha["DESCRICAO_UO"] = orcam.Nome.Value.ToString();
                                Linha["QTD_" + sCol] = r["QTDFUNC"].ToString();
                                Linha["VLR_" + sCol] = r["VANTAGEM"].ToString();
                                Linha["TOTAL"] = r["VANTAGEM"].ToString();
                                tblAux.Rows.Add(Linha);
                            }
                            orcam = null;
                        }
                        else
                        {
                            // QTD_ and VLR_ are assigned, not added, so if one unit appears twice
                            // in a step the last row wins there, while TOTAL still accumulates
                            // both values.
                            Linha["QTD_" + sCol] = r["QTDFUNC"].ToString();
                            Linha["VLR_" + sCol] = r["VANTAGEM"].ToString();
                            // TOTAL is stored with plain ToString rather than "n" formatting, and
                            // empty or invalid text counts as 0.
                            Linha["TOTAL"] = (Funcoes.StrToCurrDef(Linha["TOTAL"].ToString(), 0) +
                                Funcoes.StrToCurrDef(r["VANTAGEM"].ToString(), 0)).ToString();
                        }
                    }
                }
            }
            utils.finalParada();
            return tblAux;
        }
        /// <summary>
        /// Only servants whose SITUA_SERVI is not '2' can be picked; if no servant is picked the
        /// matricula is empty and nothing is generated.
        /// </summary>
        public void impTermSalFa()
        {
            Servidor func = new Servidor();
            func.Consultar("SV.SITUA_SERVI <> '2'");
            if (!func.Matricula.Value.ToString().Equals(""))
            {
                string codBin = "";
                Modelo Html = new Modelo();
                Html.Nome.Value = "SALFAMIL";
                if (Html.setVlrObjChave())
                    codBin = Encoding.Default.GetString(Html.ModelDc.CodBinario);
                Html = null;
                DateTime hoje = Funcao.getData(func.ExecBco);
                Dependente obDep = new Dependente();
                // Counts the servant's family-salary dependents for the current month of the date
                // returned by getData.
                int dep = obDep.getQtDep(null, hoje.ToString("MM/yyyy"), Funcoes.StrToInt(func.Chave.Value.ToString())).DepSalFam;
                obDep = null;
                // The count is padded to two digits, e.g. 3 becomes "03".
                codBin = codBin.Replace("QTDE_DEP_SALFAM", dep.ToString().PadLeft(2, '0'));
                // getHtmlSubs fills the servant's placeholders, and LOCAL_DATA then becomes the
                // company city followed by the date in words.
                codBin = utils.getHtmlSubs(func.Matricula.Value.ToString(), codBin, true);
                codBin = codBin.Replace("LOCAL_DATA", Empresa.Cidade + ", " + Funcao.getDatExtens(hoje));
                string arq = Application.StartupPath + "\\salfamil.html";
                // File.Exists is checked before the file is written, so zerConfIE runs only when
                // the file is created for the first time.
                if (!File.Exists(arq))
                    infoBD.zerConfIE();
                // The file is overwritten on every call, using the system default encoding, the
                // same one used to decode the template.
                StreamWriter file = new StreamWriter(arq, false, Encoding.Default);
                file.WriteLine(codBin);
                file.Close();
                frmVisuaHtml visu = new frmVisuaHtml(arq, false, "SALFAMIL");
                // The viewer is modal, so this method returns only after the user closes it.
                visu.ShowDialog();
                visu.Dispose();
            }
            func = null;
        }
        public void impReqDiv()
        {
            Servidor func = new Servidor();
            // Consultar is given no filter here, so servants of any SITUA_SERVI can be picked.
            func.Consultar("");
            if (!func.Matricula.Value.ToString().Equals(""))
            {
                string codBin = "";
                Modelo Html = new Modelo();
                // Same flow as impTermSalFa with the REQDIVERS template and without the dependent
                // placeholder.
                Html.Nome.Value = "REQDIVERS";
                if (Html.setVlrObjChave())
                    codBin = Encoding.Default.GetString(Html.ModelDc.CodBinario);
                Html = null;
                DateTime hoje = Funcao.getData(func.ExecBco);
                codBin = utils.getHtmlSubs(func.Matricula.Value.ToString(), codBin, true);
                codBin = codBin.Replace("LOCAL_DATA", Empresa.Cidade + ", " + Funcao.getDatExtens(hoje));
                string arq = Application.StartupPath + "\\reqdivers.html";
                if (!File.Exists(arq))
                    infoBD.zerConfIE();
                StreamWriter file = new StreamWriter(arq, false, Encoding.Default);
                file.WriteLine(codBin);
                file.Close();
                frmVisuaHtml visu = new frmVisuaHtml(arq, false, "REQDIVERS");
                visu.ShowDialog();
                visu.Dispose();
            }
            func = null;
        }
        public void impTermVale()
        {
            Servidor func = new Servidor();
            // Same flow as impTermSalFa with the VALETRANSP template, picking only servants whose
            // SITUA_SERVI is not '2'.
            func.Consultar("SV.SITUA_SERVI <> '2'");
            if (!func.Matricula.Value.ToString().Equals(""))
            {
                string codBin = "";
                Modelo Html = new Modelo();
                Html.Nome.Value = "VALETRANSP";
                if (Html.setVlrObjChave())
                    codBin = Encoding.Default.GetString(Html.ModelDc.CodBinario);
                Html = null;
                DateTime hoje = Funcao.getData(func.ExecBco);
                codBin = utils.getHtmlSubs(func.Matricula.Value.ToString(), codBin, true);
                codBin = codBin.Replace("LOCAL_DATA", Empresa.Cidade + ", " + Funcao.getDatExtens(hoje));
                string arq = Application.StartupPath + "\\valetransp.html";
                if (!File.Exists(arq))
                    infoBD.zerConfIE();
                StreamWriter file = new StreamWriter(arq, false, Encoding.Default);
                file.WriteLine(codBin);
                file.Close();
                frmVisuaHtml visu = new frmVisuaHtml(arq, false, "VALETRANSP");
                visu.ShowDialog();
                visu.Dispose();
            }
            func = null;
        }
        public void impAutDepCta()
        {
            Servidor func = new Servidor();
            // Same flow as impTermVale with the DEPCTA template, written to depcta.html.
            func.Consultar("SV.SITUA_SERVI <> '2'");
            if (!func.Matricula.Value.ToString().Equals(""))
            {
                string codBin = "";
                Modelo Html = new Modelo();
                Html.Nome.Value = "DEPCTA";
                if (Html.setVlrObjChave())
                    codBin = Encoding.Default.GetString(Html.ModelDc.CodBinario);
                Html = null;
                DateTime hoje = Funcao.getData(func.ExecBco);
                codBin = utils.getHtmlSubs(func.Matricula.Value.ToString(), codBin, true);
                codBin = codBin.Replace("LOCAL_DATA", Empresa.Cidade + ", " + Funcao.getDatExtens(hoje));
                string arq = Application.StartupPath + "\\depcta.html";
                if (!File.Exists(arq))
                    infoBD.zerConfIE();
                StreamWriter file = new StreamWriter(arq, false, Encoding.Default);
                file.WriteLine(codBin);
                file.Close();
                frmVisuaHtml visu = new frmVisuaHtml(arq, false, "DEPCTA");
                visu.ShowDialog();
                visu.Dispose();
            }
            func = null;
        }
        public void impModDiret()
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            // Starts from the value saved under "ultWord", or "C:\" when there is none; the value
            // saved below is the picked file path, not its folder.
            openDlg.InitialDirectory = utils.getVlrConfig(Application.StartupPath, "ultWord", "C:\\");
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                Servidor func = new Servidor();
                // Data is generated only when a servant is picked; the chosen file is saved and
                // opened either way.
                func.Consultar("");
                if (!func.Matricula.Value.ToString().Equals(""))
                    infoBD.gerArqMalDir2("", "where SV.CODIG_VINCU = '" + func.Matricula.Value.ToString().Replace("'", "''") + "'", false, null, null, false);
                func = null;
                // The path is saved before the file is opened, so the next dialog starts from it.
                utils.setVlrConfig(Application.StartupPath, "ultWord", openDlg.FileName, false);
                utils.abreArquiv(openDlg.FileName);
            }
            openDlg = null;
        }
    }
}
