/*
 * Builds payroll-closing reports from a query result: a pension listing, an overtime report, a
 * pending-employee listing and a per-section summary with accounting codes. Each public method
 * runs its SQL through infoBD.ObjConexao.getDataSet, walks the rows and passes lines or tables to
 * the shared report object, whose OrdFechFol and OrdConfer settings decide how rows are grouped.
 * The overtime and section-summary methods find employee and group breaks by comparing each row
 * with the values kept from the previous row, so they expect rows ordered by group and then by
 * employee. ajustTblCont fills accounting element columns into the event table before impResContab
 * or impResumo reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN;
using Componentes.SYRELIN.Bases;
using comum;

/// <summary>
/// 'RELATORIOS QUE OS DADOS VEM DOS CAMPOS DA TABELA "RELFUNC_FOLHA"
/// </summary>
namespace Folha.classes
{
    public partial class RelFecham
    {
        /// <summary>
        /// tblRetor is both the mode switch and the output: pass null to print the pension report,
        /// or pass any non-null table to get the rows back in it instead, with company, sector and
        /// event code columns added; its old contents are replaced.
        /// </summary>
        public void impPensao(string sql, ref DataTable tblRetor)
        {
            DataSet dsRel = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataRow novaLinha;
            DataTable tblConsul = new DataTable();

            // Every column except REFERENCIA is later copied by name from the query row, so the
            // query must return each of these names or the row indexer throws.
            tblConsul.Columns.Add("CODIG_VINCU");
            if (tblRetor != null)
            {
                tblConsul.Columns.Add("EMPRE_SERVI");
                tblConsul.Columns.Add("SETOR_SERVI");
                tblConsul.Columns.Add("CODIG_EVENT");
            }
            tblConsul.Columns.Add("NOMES_SERVI");
            tblConsul.Columns.Add("REFERENCIA");
            tblConsul.Columns.Add("VALOR_EVENT");

            TipoEvento evento = null;
            EventPerson eventPes = null;
            string formula;

            // CODIG_EVENT, CODIG_VINCU and QUANT_EVENT are read in both modes, even when
            // CODIG_EVENT is not one of the output columns.
            foreach (DataRow reg in dsRel.Tables[0].Rows)
            {
                novaLinha = tblConsul.NewRow();
                for (int x = 0; x < tblConsul.Columns.Count; x++)
                {
                    if (tblConsul.Columns[x].ColumnName.Equals("REFERENCIA"))
                    {
                        // The event record is loaded by its code here and the employee's own event
                        // record just below; only their formula fields are used.
                        evento = new TipoEvento();
                        evento.Chave.Value = reg["CODIG_EVENT"].ToString();
                        evento.setVlrObjChave();

                        // CARREGA EVTPESS
                        eventPes = new EventPerson();
                        eventPes.ChavEvto.Value = reg["CODIG_EVENT"].ToString();
                        eventPes.CodVincul.Value = reg["CODIG_VINCU"].ToString();
                        eventPes.setVlrObjChave();

                        // Formula precedence: the employee's own formula wins; if it is blank the
                        // event's FormEvt is used, and if that is blank too, FormRPM.
                        if (eventPes.Formul.Value.ToString().Trim().Equals(""))
                        {
                            if (evento.FormEvt.Value.ToString().Trim().Equals(""))
                                formula = evento.FormRPM.Value.ToString(); 
                            else
                                formula = evento.FormEvt.Value.ToString();
                        }
                        else
                            formula = eventPes.Formul.Value.ToString();
                        // REFERENCIA starts as the quantity and gets a suffix from the first token
                        // found in the formula, checked in the order VLLQ, VLBT, SM, SB. For
                        // example quantity 30 with a formula containing VLBT gives "30% DO BRUTO".
                        // The match is a plain substring search, so a formula holding both SM and
                        // SB takes the SM text.
                        novaLinha["REFERENCIA"] = reg["QUANT_EVENT"].ToString();
                        if (formula.IndexOf("VLLQ") >= 0)
                            novaLinha["REFERENCIA"] = novaLinha["REFERENCIA"] + "% DO LIQUIDO";
                        else if (formula.IndexOf("VLBT") >= 0)
                            novaLinha["REFERENCIA"] = novaLinha["REFERENCIA"] + "% DO BRUTO";
                        else if (formula.IndexOf("SM") >= 0)
                            novaLinha["REFERENCIA"] = novaLinha["REFERENCIA"] + " SALARIO MININO";
                        else if (formula.IndexOf("SB") >= 0)
                            novaLinha["REFERENCIA"] = novaLinha["REFERENCIA"] + "% DO SAL. BASE";
                    }
                    else
                        novaLinha[tblConsul.Columns[x].ColumnName] = reg[tblConsul.Columns[x].ColumnName];
                }
                tblConsul.Rows.Add(novaLinha);
            }
            if (evento != null)
                evento = null;
            if (eventPes != null)
                eventPes = null;

            // Print mode. The value column starts at position 65, which is the sum of the widths
            // of the three columns before it (10 + 35 + 20).
            if (tblRetor == null)
            {
                ColReport[] colunas = new ColReport[4];
                colunas[0] = new ColReport();
                colunas[0].FieldName = "CODIG_VINCU";
                colunas[0].Display = "MATRICULA";
                colunas[0].Tamanho = 10;
                colunas[0].AlinAbrev = 'L';

                colunas[1] = new ColReport();
                colunas[1].FieldName = "NOMES_SERVI";
                colunas[1].Display = "FUNCIONARIO";
                colunas[1].Tamanho = 35;
                colunas[1].AlinAbrev = 'L';

                colunas[2] = new ColReport();
                colunas[2].FieldName = "REFERENCIA";
                colunas[2].Display = "REFERENCIA";
                colunas[2].Tamanho = 20;
                colunas[2].AlinAbrev = 'L';

                colunas[3] = new ColReport();
                colunas[3].FieldName = "VALOR_EVENT";
                colunas[3].Display = "VALOR";
                colunas[3].Tamanho = 14;
                colunas[3].AlinAbrev = 'R';
                colunas[3].Currency = true;
                colunas[3].ColInic = 65;

                report.Nome = "relPensao";
                // The value column is passed a second time, on its own, as the fourth argument of
                // relBasico.
                report.relBasico(tblConsul, colunas, null, new ColReport[] { colunas[3] }, "");
                colunas = null;
            }
            else
                tblRetor = tblConsul.DefaultView.ToTable();
            tblConsul.Dispose();
            tblConsul = null;
        }

        /// <summary>
        /// Prints the footer of one group (count and the two overtime totals plus their sum) and
        /// then sets the three accumulators to zero through ref, so the caller starts the next
        /// group from zero. A non-null row also prints the next group's subtitle and title; null is
        /// passed after the last group.
        /// </summary>
        private void impTotSetHE(ref int qtdFunc, ref double totHE50, ref double totHE100, DataRow linha)
        {
            report.tracos();
            string regImp;
            // With OrdFechFol "1" the group is the budget unit, otherwise the sector; only the
            // label changes. Each value is followed by the same RPMCF width/alignment marker used
            // in the header built by impRelHE, so the columns line up.
            if (report.OrdFechFol.Equals("1"))
                regImp = "QTDE FUNC. DA UN. ORCAMENTARIA: " + qtdFunc.ToString() + "RPMCF37-L|";
            else
                regImp = "QTDE FUNC. DO SETOR: " + qtdFunc.ToString() + "RPMCF37-L|";
            regImp = regImp + string.Format("{0:N2}", totHE50) + "RPMCF14-R|" + string.Format("{0:N2}", totHE100) + "RPMCF14-R|" +
                    string.Format("{0:N2}", (totHE50 + totHE100)) + "RPMCF14-R|";
            qtdFunc = 0;
            totHE50 = 0;
            totHE100 = 0;
            report.linhNormal(regImp, "ID_FECHAGRUPO");
            report.tracos();
            if (linha != null)
            {
                addSubTit(linha, false);
                report.titulo(true);
            }
        }

        /// <summary>
        /// Prints one line per employee with the sum of rows whose EVVIN_TIPEV is 12 in the first
        /// overtime column and 13 in the second, a footer at each section or company change and a
        /// grand total at the end. Rows of any other type add nothing to the sums but still move
        /// the employee and group tracking.
        /// </summary>
        public void impRelHE(string sql)
        {
            utils.inicParada("AGUARDE, preparando a Visualização...");
            string regImp = "";
            bool cancela = false;
            string codVincul = "";
            double vlrEvent12 = 0;
            double vlrEvent13 = 0;
            double totEvent12 = 0;
            double totEvent13 = 0;
            double totGEvent12 = 0;
            double totGEvent13 = 0;
            double valor;
            int qtdGSetor = 0;
            int secaoAtu = 0;
            string empreUO = "";
            string compFech = "";
            int qtdFuncTot = 0;
            DataSet dsRel = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // The header carries a COLUNA3REG_TIT_REG_ tag plus the next page number, which is
            // present only while the first title is printed.
            report.LinTitDetal = new string[] { "FUNCIONARIO" + "RPMCF37-L|" + "H.EXTRA 50%" +
                    "RPMCF14-R|" + "H.EXTRA 100%" + "RPMCF14-R|" + "TOTAL" + "RPMCF14-R|" +
                    "COLUNA3" + "REG_TIT_REG_" + (report.CtaPagina + 1).ToString()};
            // The first subtitle comes from the first row only if there is one; the title prints
            // even for an empty result.
            if (dsRel.Tables[0].Rows.Count > 0)
                addSubTit(dsRel.Tables[0].Rows[0], false);
            report.titulo(true);
            // Cuts the tag off the header for later pages. Remove relies on IndexOf finding the
            // tag set above.
            report.LinTitDetal[0] = report.LinTitDetal[0].Remove(report.LinTitDetal[0].IndexOf("COLUNA3REG_TIT_REG"));
            foreach (DataRow reg in dsRel.Tables[0].Rows)
            {
                // On cancel the loop stops, but the pending employee line and totals below are
                // still built; only the preview at the end is skipped.
                if (utils.cancParada(dsRel.Tables[0].Rows.Count, true))
                {
                    cancela = true;
                    break;
                }
                // Grouping mode: with OrdFechFol "1" every section becomes "-1", so only the
                // company can cause a break; with "3" every company becomes "-1", so only the
                // section can. The row itself is changed, so addSubTit later sees the replaced
                // value too.
                if (report.OrdFechFol.Equals("1"))
                    reg["SECAO_SERVI"] = "-1";
                else if (report.OrdFechFol.Equals("3"))
                    reg["EMPRE_SERVI"] = "-1";
                // COMPARA OS COMPONENTES DOS GRUPOS, PARA SABER QUANDO DEVE OCORRER A QUEBRA
                compFech = reg["EMPRE_SERVI"].ToString();
                // With OrdConfer "4" the company key also carries the sector, e.g. company 12 and
                // sector 3 give "12_3", so a sector change inside one company also breaks the
                // group.
                if (report.OrdConfer.Equals("4"))
                    compFech = compFech + "_" + reg["SETOR_SERVI"].ToString();

                // A new employee line is started on every change of employee. An employee whose
                // overtime of kinds 12 and 13 adds up to zero is not printed.
                if (codVincul.Equals("") || !codVincul.Equals(reg["CODIG_VINCU"].ToString()))
                {
                    // The previous employee's line is finished only after the first row, when
                    // there is a previous employee.
                    if (!codVincul.Equals(""))
                    {
                        // A skipped employee is not counted in either employee count, and the text
                        // started for them is overwritten at the next employee.
                        if ((vlrEvent12 + vlrEvent13) > 0)
                        {
                            // totEvent12/totEvent13 are grand totals for the whole report, while
                            // totGEvent12/totGEvent13 are group totals that impTotSetHE sets back
                            // to zero.
                            totEvent12 = totEvent12 + vlrEvent12;
                            totEvent13 = totEvent13 + vlrEvent13;

                            regImp = regImp + string.Format("{0:N2}", vlrEvent12) + "RPMCF14-R|" + string.Format("{0:N2}", vlrEvent13) + "RPMCF14-R|" +
                                string.Format("{0:N2}", (vlrEvent12 + vlrEvent13)) + "RPMCF14-R|";
                            totGEvent12 = totGEvent12 + vlrEvent12;
                            totGEvent13 = totGEvent13 + vlrEvent13;

                            regImp = regImp + "COLUNA3ID_REG";
                            report.linhNormal(regImp, "");
                            report.ultLinha(3, null);
                            qtdGSetor = qtdGSetor + 1;
                            qtdFuncTot = qtdFuncTot + 1;
                        }
                        // The per-employee sums are reset before the group check below. That check
                        // only runs on an employee change and compares the previous row's section
                        // and company key with the current row. secaoAtu is an int, so a section
                        // that does not parse becomes 0 and never equals the text again, which
                        // causes a footer at every employee change.
                        vlrEvent12 = 0;
                        vlrEvent13 = 0;
                        //**************************************************************************
                        // IMPRIME TOTAL POR SETOR
                        if (!secaoAtu.ToString().Equals(reg["SECAO_SERVI"].ToString()) || !empreUO.ToString().Equals(compFech))
                            impTotSetHE(ref qtdGSetor, ref totGEvent12, ref totGEvent13, reg);
                    }
                    // The new employee's line starts with number and name; the value columns are
                    // appended when the next employee begins or after the loop.
                    regImp = reg["CODIG_VINCU"].ToString() + "RPMCF10-L|" + reg["NOMES_SERVI"].ToString() +
                             "RPMCF27-L|";
                }
                
                // QUANDO A ORDENACAO ALEATORIA IRA SOMAR A QTD, E SO QUANDO FOR
                // MIUDANDO O FUNCIONARIO QUE IRA IMPREMIR A QTD
                valor = Funcoes.StrToCurrDef(reg["VALOR_EVENT"].ToString(), 0);
                if (reg["EVVIN_TIPEV"].ToString().Equals("12"))
                    vlrEvent12 = vlrEvent12 + valor;
                else if (reg["EVVIN_TIPEV"].ToString().Equals("13"))
                    vlrEvent13 = vlrEvent13 + valor;
                codVincul = reg["CODIG_VINCU"].ToString();
                // TryParse leaves secaoAtu at 0 when SECAO_SERVI is not a whole number.
                Int32.TryParse(reg["SECAO_SERVI"].ToString(), out secaoAtu);
                if (report.OrdConfer.Equals("4"))
                    empreUO = reg["EMPRE_SERVI"].ToString() + "_" + reg["SETOR_SERVI"].ToString();
                else
                    empreUO = reg["EMPRE_SERVI"].ToString();
                addSubTit(reg, false);
            }
            // The last employee is written without the zero-sum check and is always counted,
            // including after a cancel.
            totEvent12 = totEvent12 + vlrEvent12;
            totEvent13 = totEvent13 + vlrEvent13;

            regImp = regImp + string.Format("{0:N2}", vlrEvent12) + "RPMCF14-R|" + string.Format("{0:N2}", vlrEvent13) + "RPMCF14-R|" +
                string.Format("{0:N2}", (vlrEvent12 + vlrEvent13)) + "RPMCF14-R|";

            totGEvent12 = totGEvent12 + vlrEvent12;
            totGEvent13 = totGEvent13 + vlrEvent13;
            vlrEvent12 = 0;
            vlrEvent13 = 0;

            regImp = regImp + "COLUNA3ID_REG";
            report.linhNormal(regImp, "");
            qtdGSetor = qtdGSetor + 1;
            qtdFuncTot = qtdFuncTot + 1;
            // IMPRIME TOTAL POR SECRETARIA
            impTotSetHE(ref qtdGSetor, ref totGEvent12, ref totGEvent13, null);

            // IMPRIME TOTAL GERAL
            // IMPRIME UMA LINHA A MAIS PARA REPETIR O FIM DO SUBGRUPO
            report.ultLinha(3, null);

            // The grand total uses the grand accumulators and the overall employee count, not the
            // group values that impTotSetHE just cleared.
            regImp = "TOTAL DE FUNCIONARIOS: " + qtdFuncTot.ToString() + "RPMCF37-L|";
            regImp = regImp + string.Format("{0:N2}", totEvent12) + "RPMCF14-R|" + string.Format("{0:N2}", totEvent13) + "RPMCF14-R|" +
                string.Format("{0:N2}", (totEvent12 + totEvent13)) + "RPMCF14-R|";

            report.linhNormal(regImp, "");
            report.tracos();
            utils.finalParada();
            report.finalPag();
            report.Nome = "relHorExtras";
            // Report closing runs even after a cancel; only the preview is skipped.
            if (!cancela)
                report.visualiza();
        }

        /// <summary>
        /// Lists employees grouped either by budget unit (porSecret true) or by sector. Columns 2
        /// and 3 are the group code and description given to the Grupo, so the query must return
        /// EMPRE_SERVI and DESCR_SECRE in one mode, or CODIG_SECAO and DESCR_SECAO in the other.
        /// </summary>
        public void impFuncPend(string sql, bool porSecret)
        {
            DataSet dsRel = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ColReport[] colunas = new ColReport[4];
            colunas[0] = new ColReport();
            colunas[0].FieldName = "CODIG_VINCU";
            colunas[0].Display = "MATRICULA";
            colunas[0].Tamanho = 10;
            colunas[0].AlinAbrev = 'L';

            colunas[1] = new ColReport();
            colunas[1].FieldName = "NOMES_SERVI";
            colunas[1].Display = "FUNCIONARIO";
            colunas[1].Tamanho = 45;
            colunas[1].AlinAbrev = 'L';

            if (porSecret)
            {
                colunas[2] = new ColReport();
                colunas[2].FieldName = "EMPRE_SERVI";
                colunas[2].Display = "UN. ORCAMENTARIA";
                colunas[2].Tamanho = 3;
                colunas[2].AlinAbrev = 'R';

                colunas[3] = new ColReport();
                colunas[3].FieldName = "DESCR_SECRE";
                colunas[3].Display = "DESCRICAO UN. ORCAMENTARIA";
                colunas[3].Tamanho = 30;
                colunas[3].AlinAbrev = 'L';
            }
            else
            {
                colunas[2] = new ColReport();
                colunas[2].FieldName = "CODIG_SECAO";
                colunas[2].Display = "SETOR";
                colunas[2].Tamanho = 3;
                colunas[2].AlinAbrev = 'R';
                
                colunas[3] = new ColReport();
                colunas[3].FieldName = "DESCR_SECAO";
                colunas[3].Display = "DESCRICAO SETOR";
                colunas[3].Tamanho = 30;
                colunas[3].AlinAbrev = 'L';
            }
            Grupo grupo = new Grupo();
            grupo.CpoCodig = colunas[2];
            grupo.CpoDescr = colunas[3];
            if (porSecret)
                grupo.SubTitDesc = "UN. ORCAMENTARIA: ";
            else
                grupo.SubTitDesc = "SETOR: ";

            grupo.NovPagFim = false;

            report.ContReg = true;
            report.Nome = "relFuncPend";
            report.relBasico(dsRel.Tables[0],colunas, grupo, null,"");
            grupo = null;
            colunas = null;
        }

        /// <summary>
        /// Builds a summary per section. Rows are added to the two work tables through carrTblRes,
        /// and at each section or company break the finished group goes through ajustTblCont and
        /// then either impResContab (ehContab true) or impResumo. The ResRes returned by each
        /// impResumo call is added to tblResGralTot, which impResRes prints at the end in the
        /// non-accounting mode only.
        /// </summary>
        public void impResSecao(string sql, bool cpt13, bool ehContab)
        {
            utils.inicParada("AGUARDE, preparando a Visualização...");
            string where = getWhere(sql);
            bool cancela = false;
            string codVincul = "";
            double valor;
            double totalVant = 0;
            double totalDesc = 0;
            DataTable tblResSecEve = new DataTable();
            DataTable tblResSecRes = new DataTable();
            DataTable tblResGralTot = new DataTable();
            ResRes resSec = null;
            int secaoAtu = 0;
            string empreUO = "";
            string compFech = "";
            int qtdGSetor = 0;
            DataSet dsRel = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            report.LinTitDetal = new string[] { "EVENTO" + "RPMCF25-L|" + "REF" + "RPMCF12-R|" + "VANTAGENS" +
            "RPMCF14-R|" + "DESCONTOS" + "RPMCF14-R|" + "LIQUIDO" + "RPMCF14-R|"};
            foreach (DataRow reg in dsRel.Tables[0].Rows)
            {
                if (utils.cancParada(dsRel.Tables[0].Rows.Count, true))
                {
                    cancela = true;
                    break;
                }
                // COMPARA OS COMPONENTES DOS GRUPOS, PARA SABER QUANDO DEVE OCORRER A QUEBRA
                compFech = reg["EMPRE_SERVI"].ToString();
                if (report.OrdConfer.Equals("4"))
                    compFech = compFech + "_" + reg["SETOR_SERVI"].ToString();
                if (codVincul.Equals("") || (!codVincul.Equals(reg["CODIG_VINCU"].ToString())))
                {
                    if (!codVincul.Equals(""))
                    {
                        // qtdGSetor counts the previous employee each time a new one starts; the
                        // +1 after the loop counts the last. Example: section A with a1 and a2,
                        // then section B with b1: a2 gives 1, b1 gives 2 and breaks A with 2, then
                        // resets, and the end gives B 1.
                        qtdGSetor = qtdGSetor + 1;
                        if (!secaoAtu.ToString().Equals(reg["SECAO_SERVI"].ToString()) || !empreUO.Equals(compFech))
                        {                            
                            // empreUO and secaoAtu still hold the finished group's values here,
                            // because they are updated only after this block.
                            ajustTblCont(ref tblResSecEve, empreUO);
                            //QUANDO FOR A ORDEM DE RELATORIOS CONTABILIZADOS ELE NÃO É IMPRESSO AQUI.
                            if (ehContab)
                                impResContab(tblResSecEve);
                            else
                            {
                                // The extra filter limits impResumo to the finished group's
                                // company and section.
                                resSec = impResumo(tblResSecRes, null, qtdGSetor, "DO SETOR", FDesSecao, true,
                                    where + " and RF.EMPRE_SERVI = " + empreUO + " and RF.SECAO_SERVI = " + secaoAtu,
                                    cpt13, tblResSecEve, null, false);
                                carrTblResRes(ref tblResGralTot, resSec);
                            }
                            // Only rows are cleared, so the columns ajustTblCont added stay, and
                            // its column-exists check avoids adding them twice.
                            tblResSecRes.Rows.Clear();
                            tblResSecEve.Rows.Clear();
                            qtdGSetor = 0;
                            // A subtitle is added here only when the company key did not change,
                            // that is, for a break caused by the section alone.
                            if (empreUO.Equals(compFech))
                                addSubTit(reg, false);
                        }
                    }
                }
                valor = Funcoes.StrToCurrDef(reg["VALOR_EVENT"].ToString(), 0);
                if (reg["TIPO_EVENT"].ToString().Equals("V"))
                    totalVant = totalVant + valor;
                else
                    totalDesc = totalDesc + valor;
                // Every row, including the first row of a new group, is added after the break
                // check, so it goes into the new group's tables.
                carrTblRes(ref tblResSecRes, ref tblResSecEve, reg, compet);

                codVincul = reg["CODIG_VINCU"].ToString();
                Int32.TryParse(reg["SECAO_SERVI"].ToString(), out secaoAtu);
                if (report.OrdConfer.Equals("4"))
                    empreUO = reg["EMPRE_SERVI"].ToString() + "_" + reg["SETOR_SERVI"].ToString();
                else
                    empreUO = reg["EMPRE_SERVI"].ToString();
                addSubTit(reg, false);
            }
            // Closes the last group the same way as a break inside the loop, even when the loop
            // was cancelled.
            qtdGSetor = qtdGSetor + 1;
            ajustTblCont(ref tblResSecEve, empreUO);
            //QUANDO FOR A ORDEM DE RELATORIOS CONTABILIZADOS ELE NÃO É IMPRESSO AQUI.
            if (ehContab)
                impResContab(tblResSecEve);
            else
            {
                resSec = impResumo(tblResSecRes, null, qtdGSetor, "DO SETOR", FDesSecao, true,
                    where + " and RF.EMPRE_SERVI = " + empreUO + " and RF.SECAO_SERVI = " + secaoAtu,
                    cpt13, tblResSecEve, null, false);
                carrTblResRes(ref tblResGralTot, resSec);
                // The general summary is printed only in the non-accounting mode, after the last
                // section's result has been added to it.
                impResRes(tblResGralTot, true);
            }
            utils.finalParada();
            report.finalPag();
            report.Nome = "relResSecao";
            if (!cancela)
                report.visualiza();
        }

        /// <summary>
        /// Default element code used when an event has no usable element: for type "V" it depends
        /// on whether the situation is "2"; any other type gets "999".
        /// </summary>
        private string getElemPadrao(string sitFunc, string tpEvto)
        {
            if (tpEvto.Equals("V"))
            {
                if (sitFunc.Equals("2"))
                    return "3190110100";
                else
                    return "3190049001";
            }
            else
                return "999";
        }

        //codUO: SE FOR RESUMO O VALOR PASSADO NESTE PARAMETRO DEVE SER SO UM INT, NO CASO O CODIGO DA UNIDADE.
        private void ajustTblCont(ref DataTable tblContab, string codUO)
        {
            // For each event row it reads the event code, situation and optional unit from
            // CODIG_EVENT_STFUN and writes the deduction and refund flags plus two element codes
            // into the row. A null table is left untouched.
            if (tblContab == null)
                return;
            // Removes the sector part of a combined key, e.g. "12_3" becomes "12", leaving only
            // the unit code.
            if (codUO.Contains("_"))
                codUO = codUO.Remove(codUO.IndexOf("_"));
            // The four columns are added only once; later calls on the same, cleared table find
            // them already there.
            if (!Funcoes.columExist(tblContab, "EHDEDUCAO"))
            {
                tblContab.Columns.Add("EHDEDUCAO");
                tblContab.Columns.Add("EHRESSARC");
                tblContab.Columns.Add("ELEME_PRINCI");
                tblContab.Columns.Add("ELEME_EVENT");
            }
            string elemEvto;
            string sitEvto;
            string codigEvto;
            string projtAt;
            int posAux;
            TipoEvento evento;
            PlanoUO plano;
            UnidOrcam orcam;
            int unGest = 0;
            double valorNum, projtByFonte;
            string elemeUO;
            string elemEveFin = "";
            string tipoEvento = "V";
            foreach (DataRow reg in tblContab.Rows)
            {
                // Per-row defaults: type "V" and project/activity "9999", used unless a unit
                // record supplies a value.
                tipoEvento = "V";
                projtAt = "9999";
                // The key holds the event code, then "_SIT" and the situation, then optionally
                // "_UO" and a unit key. Example "000123_SIT2_UO45" gives event "000123", situation
                // "2" and unit "45"; without "_UO" the whole rest is the situation. Every key must
                // contain "_SIT", since Remove is called with its position.
                elemEvto = reg["CODIG_EVENT_STFUN"].ToString();
                posAux = elemEvto.IndexOf("_SIT");
                codigEvto = elemEvto.Remove(posAux);
                elemEvto = elemEvto.Substring(posAux + 4);
                posAux = elemEvto.IndexOf("_UO");
                // With a unit in the key, that unit supplies the project/activity, the UNIDA_ORCAM
                // name (the table must have that column) and the management unit. Otherwise the
                // unit from codUO supplies the project/activity, only if it is not blank.
                if (posAux >= 0)
                {
                    sitEvto = elemEvto.Remove(posAux);
                    elemEvto = elemEvto.Substring(posAux + 3);
                    orcam = new UnidOrcam();
                    orcam.Chave.Value = elemEvto;
                    orcam.setVlrObjChave();
                    projtAt = orcam.ProjAtiv.Value.ToString();
                    reg["UNIDA_ORCAM"] = orcam.Nome.Value.ToString();
                    Int32.TryParse(orcam.UnidGest.Value.ToString(), out unGest);
                    orcam = null;
                }
                else
                {
                    orcam = new UnidOrcam();
                    orcam.Chave.Value = codUO;
                    orcam.setVlrObjChave();
                    if (!orcam.ProjAtiv.Value.ToString().Equals(""))
                        projtAt = orcam.ProjAtiv.Value.ToString();
                    orcam = null;
                    sitEvto = elemEvto;
                }
                evento = new TipoEvento();
                // Code "999999" skips the event lookup and uses a fixed element; EHDEDUCAO is not
                // set for it. A positive value is replaced by FPercPatFol percent of itself, e.g.
                // 1000 with FPercPatFol 20 becomes 200, written with the "n" format.
                if (!codigEvto.Equals("999999"))
                {
                    evento.Chave.Value = codigEvto;
                    evento.setVlrObjChave();
                    // Situation "2" takes the event's ElemEfet, any other situation its ElemContr.
                    if (sitEvto.Equals("2"))
                        elemEvto = evento.ElemEfet.Value.ToString();
                    else
                        elemEvto = elemEvto = evento.ElemContr.Value.ToString();
                    if (evento.EhDeducao.Value.ToString().Equals("1"))
                        reg["EHDEDUCAO"] = "1";
                    else
                        reg["EHDEDUCAO"] = "2";

                    if (ehRessarc(Funcoes.StrToInt(evento.EvtVinc.Value.ToString())))
                        reg["EHRESSARC"] = "1";
                    else
                        reg["EHRESSARC"] = "2";
                    tipoEvento = evento.Tipo.Value.ToString();
                    evento = null;
                }
                else
                {
                    reg["EHRESSARC"] = "2";
                    elemEvto = "3190130200";
                    double.TryParse(reg["VALOR_EVENT"].ToString(), out valorNum);
                    if (valorNum > 0)
                    {
                        projtByFonte   = valorNum * (FPercPatFol / 100);
                        reg["VALOR_EVENT"] = projtByFonte.ToString("n");
                    }
                }
                // An element with no summary description is cleared, so it falls back to the
                // default element just below.
                if (PlanoFolha.getDescrResum(elemEvto, ref elemEveFin).Equals("")) 
                    elemEvto = "";
                if (elemEvto.Equals(""))
                    elemEvto = getElemPadrao(sitEvto, tipoEvento);
                elemeUO = elemEvto;
                // This one element is looked up in the plan under a different code; ELEME_EVENT
                // still gets the unchanged element.
                if (elemeUO.Equals("3190110000"))
                    elemeUO = "3190110100";
                plano = new PlanoUO();
                // The combined code comes from the first source found: the unit's plan (its own
                // project/activity plus display element), else the management-unit plan for this
                // situation, else projtAt followed by the element. The management unit is loaded
                // from codUO when no earlier step set it.
                plano = plano.getPlanByElemPrinc(elemeUO, codUO);
                if (plano == null)
                {
                    PlanoUG planoUG = null;
                    if (unGest == 0)
                    {
                        orcam = new UnidOrcam();
                        orcam.Chave.Value = codUO;
                        orcam.setVlrObjChave();
                        Int32.TryParse(orcam.UnidGest.Value.ToString(), out unGest);
                        orcam = null;
                    }
                    if (unGest > 0)
                    {
                        planoUG = new PlanoUG();
                        planoUG = planoUG.getPlanByElemPrinc(elemeUO, unGest, Funcoes.StrToInt(sitEvto));
                    }
                    //ADICIONA ZEROS NO INICIO DO ELEMENTO
                    if (planoUG == null)
                    {
                        // An element with no digits is replaced by the default element. Example:
                        // projtAt "9999" and element "3190049001" give "99993190049001".
                        if (Funcao.soNumero(elemeUO).Equals(""))
                            elemeUO = projtAt + getElemPadrao(sitEvto, tipoEvento);
                        else
                            elemeUO = projtAt + elemeUO;
                    }
                    else
                    {
                        elemeUO = projtAt + planoUG.ElemExib.Value.ToString();
                        planoUG = null;
                    }
                }
                else
                {
                    elemeUO = plano.ProjAtiv.Value.ToString() + plano.ElemExib.Value.ToString();
                    plano = null;
                }
                // ELEME_PRINCI holds the combined plan code, ELEME_EVENT the element alone.
                reg["ELEME_PRINCI"] = elemeUO;
                reg["ELEME_EVENT"] = elemEvto;
            }
        }

        /// <summary>
        /// Returns 0 when the column does not exist. Otherwise the text is passed through
        /// Funcao.fmtNum and then parsed, and a value that does not parse also gives 0, because
        /// TryParse sets its output to 0 on failure.
        /// </summary>
        private double getVlrCpoAux(DataRow reg, string nomeColun)
        {
            if (!Funcoes.columExist(reg, nomeColun))
                return 0;
            double valorNum = 0;
            string valorString = Funcao.fmtNum(reg[nomeColun].ToString());
            double.TryParse(valorString, out valorNum);
            return valorNum;
        }

    }
}
