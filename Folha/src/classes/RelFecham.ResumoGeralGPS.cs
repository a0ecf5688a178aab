/*
 * Builds payroll-closing reports and contribution guides from query results that arrive already
 * grouped. impResGeral walks rows grouped by CODIG_VINCU and feeds each row both to a whole-report
 * table and to a per-unit table. It flushes the per-unit table through impResumo whenever the
 * unit, or the setor in integrator mode, changes, and once more after the loop. impGuia walks rows
 * grouped by CODIGO and, at each key change, calls impGuiaInd to print one guide and fill a
 * ResGPS, then salvGPS to store it and add a summary row. The methods share the instance's report,
 * compet and F-prefixed settings, so the printed output depends on the order of these calls.
 */
using System;
using System.Windows.Forms;
using System.Data;
using comum;
using auxVB;
using Folha.forms;
using Folha.classes;
using System.Data.OleDb;
using System.Linq.Expressions;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha.classes
{
    public partial class RelFecham
    {
        /// <summary>
        /// Adds or updates one row per CPF in tblAposEsp, using the first event produced by
        /// carrTblRes whose code starts with "9000". The percentage is the rest of that code: for
        /// example, 900025 gives "25" and so 25. The base is that event's VALOR_EVENT. When the CPF
        /// already has a row, only BASE grows and PERC keeps the first value stored. Both are kept
        /// as "n"-formatted strings and parsed back with StrToCurr.
        /// </summary>
        public static void addTblAposEspInd(DataTable tblCDad, string cpf, string cpt, ref DataTable tblAposEsp)
        {
            // The schema is created only on the first call, so the caller can pass a fresh
            // DataTable and later calls reuse the same columns.
            if (tblAposEsp.Columns.Count == 0)
            {
                tblAposEsp.Columns.Add("CPF");
                tblAposEsp.Columns.Add("NOME");
                tblAposEsp.Columns.Add("BASE");
                tblAposEsp.Columns.Add("PERC");
            }
            DataTable dt = null;
            double vlrBase = 0;
            double percAposEsp = 0;
            DataTable tblAux = new DataTable();
            // Only this CPF's rows from the full result set are summarised, so all of a person's
            // events are seen in a single call.
            DataRow[] rows = tblCDad.Select("CPF_SERVI = '" + cpf + "'");
            foreach (DataRow dw in rows)
                carrTblRes(ref tblAux, ref dt, dw, cpt);
            foreach (DataRow dw in tblAux.Rows)
            {
                // The break makes the first matching event win; later "9000" events for the same
                // CPF are ignored.
                if (dw["CODIG_EVENT"].ToString().StartsWith("9000"))
                {
                    percAposEsp = Funcoes.StrToCurr(dw["CODIG_EVENT"].ToString().Substring("9000".Length));
                    vlrBase = Funcoes.StrToCurr(dw["VALOR_EVENT"].ToString());
                    break;
                }
            }
            // A CPF with no such event, or with a zero percentage, leaves the table unchanged.
            if (percAposEsp > 0)
            {
                DataRow dr = utils.getLinhaTBL(tblAposEsp, "CPF", cpf);
                if (dr == null)
                {
                    object vlrChave = new object();
                    vlrChave = cpf;
                    // The servant is loaded by CPF only to get the name for the NOME column.
                    Servidor srv = new Servidor();
                    srv = srv.getServidor(vlrChave);
                    tblAposEsp.Rows
                          .Add(new object[]
                                        {
                                            cpf,  //CPF
                                            srv.Nome.Value.ToString(), //NOME
                                            vlrBase.ToString("n"),   //BASE
                                            percAposEsp.ToString("n") //PERCENTUAL
                                        });
                    srv = null;
                }
                else
                {
                    // Example: an existing BASE of 1,000.00 plus a vlrBase of 500 is stored as
                    // 1,500.00, formatted in the current culture.
                    dr["BASE"] = (Funcoes.StrToCurr(dr["BASE"].ToString()) + vlrBase).ToString("n");                    
                }
            }
            tblAux.Dispose();
        }

        /// <summary>
        /// Prints the general summary and returns a DataSet. In integrator mode (INTEGR_CONTAB =
        /// "1") the return holds the SECRETARIA and SETOR tables. With ehResRes it holds tblGeral.
        /// Otherwise, after a preview that was not cancelled, it holds report.TblDados, and after a
        /// cancel it is null.
        /// </summary>
        public DataSet impResGeral(string sql, bool cpt13, bool ehContab, bool ehResRes = false, bool ehResSimples = false)
        {
            bool ehAposEsp = false;
            // The question is asked only when the main CNPJ equals one hard-coded value. Button2
            // makes "No" the default answer.
            if (Empresa.CnpjPrinc.Equals("22980999000115"))
                if (MessageBox.Show("Gostaria de exibir uma listagem de possíveis aposentadorias Especiais após o relatório?", "Gestao de Pessoal", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    ehAposEsp = true;
            string wh = getWhere(sql);
            utils.inicParada("AGUARDE, preparando a Visualização...");
            bool ehIntegrador = false;
            // When the variable is unset (null), integrator mode stays off.
            string vlr = infoBD.frmPrin.getVlrVar("INTEGR_CONTAB");
            if (vlr != null)
                ehIntegrador = vlr.Equals("1");            
            DataSet dsIntegr = null;
            bool canc = false;
            string chavVinc = "";
            // The list is pipe-delimited and starts with "|", so a "|cpf|" lookup cannot match
            // part of another CPF.
            string listaAposEsp = "|";
            double vlrV = 0;
            double vlrD = 0;            
            DataTable tblAposEsp = new DataTable();
            // tblRes collects every row for the final overall summary, while tblAux holds only the
            // current unit and is cleared after each flush.
            DataTable tblRes = new DataTable(), tblAux = new DataTable(), tCta = null;
            if (ehContab) tCta = new DataTable();
            DataTable tblGeral = new DataTable();
            ResRes rRes;            
            // QtdEmp and QtdSet hold the previous row's EMPRE_SERVI and SETOR_SERVI, not counts.
            // QtdSubTot counts the link groups closed within the current unit and QtdTot counts
            // them across the whole report.
            int QtdEmp = 0, QtdSet = 0, QtdSubTot = 0, QtdTot = 0;

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            if (ehIntegrador)
            {
                dsIntegr = new DataSet();
                dsIntegr.Tables.Add(new DataTable());
                dsIntegr.Tables[0].TableName = "SECRETARIA";
                dsIntegr.Tables[0].Columns.Add("CODIG_SECRE");
                dsIntegr.Tables[0].Columns.Add("DESCR_SECRE");
                dsIntegr.Tables[0].Columns.Add("QUANT_FUNCI");
                dsIntegr.Tables.Add(new DataTable());
                dsIntegr.Tables[1].TableName = "SETOR";
                dsIntegr.Tables[1].Columns.Add("CODIG_SETOR");
                dsIntegr.Tables[1].Columns.Add("DESCR_SETOR");
            }

            // Sets the detail header; it is swapped for the FUNCIONARIO header after the first
            // unit flush.
            if (!ehResRes) report.LinTitDetal = new string[] { "EVENTORPMCF25-L|REFRPMCF12-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|" };

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A cancel stops the loop, but the final flush below still runs; canc only
                // suppresses the preview.
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                {
                    canc = true;
                    break;
                }

                if (ehIntegrador)
                {
                    // Each distinct unit and setor is recorded once with its description.
                    // QUANT_FUNCI is left empty at this point.
                    if (utils.getLinhaTBL(dsIntegr.Tables["SECRETARIA"], "CODIG_SECRE", dr["EMPRE_SERVI"].ToString()) == null)
                        dsIntegr.Tables["SECRETARIA"].Rows.Add(new object[] { dr["EMPRE_SERVI"].ToString(), dr["DESCR_SECRE"].ToString() });
                    if (utils.getLinhaTBL(dsIntegr.Tables["SETOR"], "CODIG_SETOR", dr["SETOR_SERVI"].ToString()) == null)
                        dsIntegr.Tables["SETOR"].Rows.Add(new object[] { dr["SETOR_SERVI"].ToString(), dr["DESCR_SETOR"].ToString() });
                }

                // A group ends when CODIG_VINCU differs from the previous row's, so the query must
                // return each link's rows together. The first row only sets the key.
                if (chavVinc.Equals("") || !chavVinc.Equals(dr["CODIG_VINCU"].ToString()))
                {
                    if (!chavVinc.Equals(""))
                    {                        
                        QtdSubTot++;
                        QtdTot++;
                        // Worked example: with links A,A,B in unit 1 and C in unit 2, the change
                        // to B makes QtdSubTot 1. The change to C makes it 2 and flushes unit 1
                        // with 2, then resets it to 0. After the loop it becomes 1 for unit 2, and
                        // QtdTot ends at 3.
                        bool ehQbSetor = false;
                        if (ehIntegrador)
                            if (!QtdSet.ToString().Equals(dr["SETOR_SERVI"].ToString()))
                                ehQbSetor = true;
                        // A unit or setor change is checked only at a link boundary. The
                        // comparison uses the previous unit number as text against the current
                        // row's text.
                        if (!QtdEmp.ToString().Equals(dr["EMPRE_SERVI"].ToString()) | ehQbSetor)
                        {
                            // In ehResRes mode the unit number itself becomes the section
                            // description.
                            if (ehResRes) 
                                FDescSecret = QtdEmp.ToString();
                            // Summarises only the closed unit's rows, with the where clause
                            // narrowed to that unit.
                            rRes = impResumo(tblAux, null, QtdSubTot, "DA UN. ORCAMENTARIA", FDescSecret, false, wh + " and RF.EMPRE_SERVI = " + QtdEmp, cpt13, null, null, ehResSimples);                            
                            if (ehIntegrador)
                                setTblIntegr(ref dsIntegr, rRes, QtdEmp.ToString(), QtdSet.ToString(), QtdSubTot);
                            carrTblResRes(ref tblGeral, rRes);
                            // Clearing here keeps rows of the next unit out of the closed unit's
                            // summary.
                            tblAux.Rows.Clear();
                            QtdSubTot = 0;                                                      
                            if (!ehResRes)
                                report.LinTitDetal = new string[] { "FUNCIONARIORPMCF25-L|REFRPMCF12-R|VANTAGENSRPMCF14-R|DESCONTOSRPMCF14-R|LIQUIDORPMCF14-R|" };
                            // Starts the subtitle for the unit that begins with the current row.
                            addSubTit(dr, false);
                        }
                    }
                }

                double val = 0;
                // A value that fails to parse counts as 0.
                double.TryParse(dr["VALOR_EVENT"].ToString(), out val);

                // Any type other than "V" is added to the discounts.
                if (dr["TIPO_EVENT"].ToString().Equals("V"))
                    vlrV += val;
                else
                    vlrD += val;

                // Each row goes to both tables. The competence comes from the instance field
                // compet, not from a parameter.
                carrTblRes(ref tblRes, ref tCta, dr, compet);
                carrTblRes(ref tblAux, ref tCta, dr, compet);

                chavVinc = dr["CODIG_VINCU"].ToString();
                // These assignments run after the break check, so on the next row they describe
                // the previous row. A non-numeric unit leaves QtdEmp at 0.
                int.TryParse(dr["EMPRE_SERVI"].ToString(), out QtdEmp);
                QtdSet = Funcoes.StrToInt(dr["SETOR_SERVI"].ToString());
                
                // Each CPF is processed once, since addTblAposEspInd already scans every row of
                // that CPF in ds.
                if (ehAposEsp)
                    if (!listaAposEsp.Contains("|" + dr["CPF_SERVI"].ToString() + "|"))
                    {
                        addTblAposEspInd(ds.Tables[0], dr["CPF_SERVI"].ToString(), compet, ref tblAposEsp);
                        listaAposEsp += dr["CPF_SERVI"].ToString() + "|";
                    }
                if (!ehResRes) addSubTit(dr, false);
            }
            // Closes the last group and unit, which the loop never flushes. This also runs on an
            // empty result, with QtdEmp at 0.
            QtdSubTot++;            
            QtdTot++;
            if (ehResRes) 
                FDescSecret = QtdEmp.ToString();
            rRes = impResumo(tblAux, null, QtdSubTot, "DA UN. ORCAMENTARIA", FDescSecret, false, wh + " and RF.EMPRE_SERVI = " + QtdEmp, cpt13, null, null, ehResSimples);
            if (ehIntegrador)
                setTblIntegr(ref dsIntegr, rRes, QtdEmp.ToString(), QtdSet.ToString(), QtdSubTot);
            carrTblResRes(ref tblGeral, rRes);
            // The third title line becomes the grand-total caption; EhPerson picks the filter
            // wording.
            if (report != null && !ehResRes)
                if (report.LinTitulo != null)
                {
                    if (!EhPerson)
                        report.LinTitulo[2] = "TOTAL GERAL DA UNIDADE ORCAMENTARIA";
                    else
                        report.LinTitulo[2] = "TOTAL DO FILTRO";
                }
            ajustTblCont(ref tCta, QtdEmp.ToString());
            // Output priority is ehResRes, then the accounting summary, then the overall summary.
            // Integrator mode prints no overall summary.
            if (ehResRes)
            {
                dsIntegr = new DataSet();
                dsIntegr.Tables.Add(tblGeral);
            }
            else if (ehContab)                            
                impResContab(tCta);
            else if (!ehIntegrador)
                impResumo(tblRes, tblGeral, QtdTot, "DO RELATORIO", "GERAL", true, wh, cpt13, tCta, new DataTable(), ehResSimples);
            utils.finalParada();
            if(report!=null)
                report.finalPag();
            // A preview happens only for a normal run that was not cancelled.
            if (!canc && !ehResRes && !ehIntegrador)
            {
                report.Nome = "relResGeral";
                report.visualiza();
                if (tblAposEsp.Rows.Count > 0 & ehAposEsp)
                {
                    // Sorting through DefaultView.ToTable produces a copy ordered by NOME for the
                    // list that is shown.
                    tblAposEsp.DefaultView.Sort = "NOME";
                    tblAposEsp = tblAposEsp.DefaultView.ToTable();
                    forms.frmCargo.exbRelFunc(tblAposEsp, "Aposentadoria especial", true);
                }
                // With no integrator tables, the report's own data table is what gets returned.
                if (dsIntegr == null)
                {
                    dsIntegr = new DataSet();
                    dsIntegr.Tables.Add(report.TblDados);
                }
            }
            tblAposEsp.Dispose();
            return dsIntegr;
        }

        public static string getWhere(string sqlOrig)
        {            
            return Componentes.SYRELIN.Bases.Funcao.getWhere(sqlOrig);            
        }

        /// <summary>
        /// Prints one guide for the group whose key column equals vlrCpoCodig and returns its
        /// totals through resGPS. It rebuilds a detail query from sqlOrig and feeds each row
        /// through carrTblRes. It asks impResumo for ResGFIP, keeps only the fields of the chosen
        /// regime, computes the employer share and prints the guide.
        /// </summary>
        private void impGuiaInd(string sqlOrig, string descricao, string vlrCpoCodig, double totVantag, bool cpt13, ref ResGPS resGPS, string compGPS, string TpConsGP, string tpGuia)
        {
            // The municipal regime applies when TpConsGP is "9" or tpGuia is anything other than
            // "1".
            bool ehPRevidenciaMunicipal = TpConsGP.Equals("9");
            if (!tpGuia.Equals("1")) ehPRevidenciaMunicipal = true;
            // Finds the column aliased as CODIGO. Example: "select X.DESCR as DESCRICAO,
            // S.EMPRE_SERVI as CODIGO, ..." is cut after "as CODIGO", then taken after the last
            // comma, then cut before "as", giving "S.EMPRE_SERVI".
            string chavCampo = sqlOrig.Remove(sqlOrig.IndexOf("as CODIGO,") + "as CODIGO".Length);
            chavCampo = chavCampo.Substring(chavCampo.LastIndexOf(",") + 1).Trim();
            chavCampo = chavCampo.Remove(chavCampo.IndexOf("as")).Trim();
            string wh = getWhere(sqlOrig);
            // The equality filter is left out only when the where already names the key column
            // without an "in (" or "in(" list and TpConsGP is not "1". Single quotes in the value
            // are doubled.
            if (!(wh.IndexOf(chavCampo) >= 0 && wh.IndexOf(chavCampo + " in (") < 0) || !(wh.IndexOf(chavCampo + " in(") < 0) || TpConsGP.Equals("1"))
                wh += " and " + chavCampo + " = '" + vlrCpoCodig.ToString().Replace("'", "''") + "'";
            frmGfip pFrmGfip = new frmGfip();
            // Reuses the original from-clause with the new where. The join replacement adds FOLHA
            // F so that F.TIPO_FOLHA and F.SUBTP_FOLHA can be selected; it requires the exact join
            // text shown.
            string origWhere = sqlOrig.Substring(sqlOrig.IndexOf(" from "));
            origWhere = origWhere.Remove(origWhere.IndexOf(" where ")) + " " + wh;
            origWhere = origWhere.Replace("join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM ",
                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ");
            origWhere = "select IT.CODIG_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT, TP.EVVIN_TIPEV, IT.TIPO_EVENT, TP.DESCR_TIPEV, "
                + "TP.APLIC_PREVI, TP.APLIC_IPMA, F.TIPO_FOLHA, F.SUBTP_FOLHA, RF.CODIG_VINCU, RF.TPPRE_RESUM, FC.CODIG_RPMCG, "
                + "RF.CODIG_RESUM, RF.EXCED_DIARI, RF.APOSE_ESPEC, RF.BASE_INSS, " +
                "S.CPF_SERVI" + origWhere;
            DataSet dsResRes = infoBD.ObjConexao.getDataSet(origWhere, ref infoBD.Conn);
            DataTable tblGeral = new DataTable();
            utils.inicParada("Aguarde, montando a GUIA...");
            DataTable tCta = null;
            int qUnvincAass = 0;
            string listUnvincAas = "|";
            // Counts distinct links whose TPPRE_RESUM is "2", and this count becomes QtdeIPM. The
            // loop continues whatever cancParada returns.
            foreach (DataRow db in dsResRes.Tables[0].Rows)
            {
                utils.cancParada(dsResRes.Tables[0].Rows.Count, false);
                if (db["TPPRE_RESUM"].ToString().Equals("2"))
                {
                    if (listUnvincAas.IndexOf("|" + db["CODIG_VINCU"].ToString() + "|") < 0)
                    {
                        listUnvincAas += db["CODIG_VINCU"].ToString() + "|";
                        qUnvincAass++;
                    }
                }
                carrTblRes(ref tblGeral, ref tCta, db, compet);
            }
            utils.finalParada();
            dsResRes.Dispose();
            dsResRes = null;
            // Empty filters and captions are passed, so this call only computes totals for this
            // group.
            ResRes rRes = impResumo(tblGeral, null, 0, "", "", false, "", cpt13, null, null, false);
            if (rRes.ResGFIP == null) rRes.ResGFIP = new ResGFIP();
            // Municipal guides drop the INSS fields. When FDedIPM is off they also drop the IPM
            // deductions. INSS guides drop every IPM field.
            if (ehPRevidenciaMunicipal)
            {
                rRes.ResGFIP.BasCalSemDec = 0;
                rRes.ResGFIP.InssConsig = 0;
                rRes.ResGFIP.TotSalFam = 0;
                rRes.ResGFIP.TotSalMat = 0;
                if (!FDedIPM)
                {
                    rRes.ResGFIP.TotSalFam2 = 0;
                    rRes.ResGFIP.TotSalMat2 = 0;
                    rRes.ResGFIP.TotAfastIPM = 0;
                    rRes.ResGFIP.AuxReclusIPM = 0;
                }
            }
            else
            {
                rRes.ResGFIP.BasCalIPM = 0;
                rRes.ResGFIP.IpmConsig = 0;
                rRes.ResGFIP.TotSalFam2 = 0;
                rRes.ResGFIP.TotSalMat2 = 0;
                rRes.ResGFIP.TotAfastIPM = 0;
            }
            // IpmConsig can only be positive here in the municipal branch, since the other branch
            // zeroed it. The IPM figures are copied into the INSS-named fields that the guide
            // prints.
            if (rRes.ResGFIP.IpmConsig > 0)
            {
                if (ehPRevidenciaMunicipal)
                {
                    rRes.ResGFIP.BasCalSemDec = rRes.ResGFIP.BasCalIPM;
                    rRes.ResGFIP.InssConsig = rRes.ResGFIP.IpmConsig;
                    rRes.ResGFIP.TotSalFam = rRes.ResGFIP.TotSalFam2;
                    rRes.ResGFIP.TotSalMat = rRes.ResGFIP.TotSalMat2;
                    rRes.ResGFIP.QtdeIPM = qUnvincAass;
                }
            }
            tblGeral.Dispose();
            tblGeral = null;
            report.titulo();
            report.linhNormal(Funcao.alinhTexto(Align.center, "ESTADO DO " + Empresa.Estado, 79), "");
            report.linhNormal(Funcao.alinhTexto(Align.center, Empresa.Nome, 79), "");
            report.linhNormal(Funcao.alinhTexto(Align.center, report.LinTitulo[0], 79), "");
            report.linhNormal(Funcao.alinhTexto(Align.center, report.LinTitulo[1], 79), "");
            report.linhBranco(1);
            if (ehPRevidenciaMunicipal)
                report.linhNormal(Funcao.alinhTexto(Align.center, ">>> GUIA PREVIDENCIA MUNICIPAL <<<", 79), "");
            else
                report.linhNormal(Funcao.alinhTexto(Align.center, ">>> GUIA INSS <<<", 79), "");
            report.linhBranco(1);
            report.linhNormal(descricao, "");
            report.linhBranco(3);
            // Stored employer percentages take precedence. A zero falls back to getPercPatr for
            // the first day of the competence. Municipal guides use the IPM rate.
            rRes.ResGFIP.PercPatrFol = FPercPatFol;
            rRes.ResGFIP.PercPatrIPMFol = FPercPatIPMFol;
            if (rRes.ResGFIP.PercPatrFol == 0)
                rRes.ResGFIP.PercPatrFol = utils.getPercPatr(true, Funcoes.StrToDate("01/" + compet));
            if (rRes.ResGFIP.PercPatrIPMFol == 0)
                rRes.ResGFIP.PercPatrIPMFol = utils.getPercPatr(false, Funcoes.StrToDate("01/" + compet));
            if (ehPRevidenciaMunicipal)
                rRes.ResGFIP.PercPatrFol = rRes.ResGFIP.PercPatrIPMFol;
            double vi = 0;
            double vf = 0;
            double vf13 = 0;
            double Patronal = 0;
            // Municipal example: a BasCalIPM of 10,000.00 at 14% gives 1,400.00. The INSS share is
            // the sum of the two getCalcAjustPatron results, called with true and with false.
            if (ehPRevidenciaMunicipal)
                Patronal = Math.Round(rRes.ResGFIP.BasCalIPM * (rRes.ResGFIP.PercPatrFol / 100), 2);
            else
                Patronal = frmCompSefip.getCalcAjustPatron(compet, true, rRes.ResGFIP, ref vi, ref vf, ref vf13, "0") +
                    frmCompSefip.getCalcAjustPatron(compet, false, rRes.ResGFIP, ref vi, ref vf, ref vf13, "0");
            // For one hard-coded main CNPJ, the employer share is replaced by the IPM employee
            // amount.
            if (rRes.ResGFIP.IpmConsig > 0 && "|05105127000199|".Contains("|" + Empresa.CnpjPrinc + "|"))
                Patronal = rRes.ResGFIP.IpmConsig;
            // The INSS share is truncated through its text form, and a failed parse gives 0.
            if (!ehPRevidenciaMunicipal)
                Patronal = comum.Funcoes.StrToCurrDef(utils.getVlrTruncad(Patronal.ToString()), 0);
            // In a 13th-salary competence, INSS guides add TotAfastMat13 to maternity.
            if (cpt13 && !ehPRevidenciaMunicipal)
            {
                rRes.ResGFIP.TotSalMat += rRes.ResGFIP.TotAfastMat13;
            }
            // The base is the salary base plus receipts. A negative sum zeroes both the base and
            // the employer share.
            double BasCalc = Math.Round(rRes.ResGFIP.BasCalSemDec + rRes.ResGFIP.BasRecibo, 2);
            if (BasCalc < 0)
            {
                BasCalc = 0;
                Patronal = 0;
            }
            // compGPS "2" drops the employee share. Mode "3" drops the employer share and every
            // deduction, and in INSS guides also the base.
            if (compGPS.Equals("2"))
                rRes.ResGFIP.InssConsig = 0;
            else if (compGPS.Equals("3"))
            {
                if (!ehPRevidenciaMunicipal)
                    BasCalc = 0;
                totVantag = 0;
                Patronal = 0;
                rRes.ResGFIP.TotSalFam = 0;
                rRes.ResGFIP.TotSalMat = 0;
                rRes.ResGFIP.TotAfastIPM = 0;
                rRes.ResGFIP.AuxReclusIPM = 0;
            }
            string tx = "Salario Contribuicao...: " + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", BasCalc), 14);
            report.linhNormal(tx, "");
            // Example: vantagens of 12,000.00 against a base of 10,000.00 print 2,000.00 as
            // exempt; a negative result prints 0.
            double dem = (totVantag - BasCalc);
            if (dem < 0) dem = 0;
            tx = "Sal. Func. Isentos INSS: " + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", dem), 14);
            if (ehPRevidenciaMunicipal) tx = tx.Replace("INSS", "IPM");
            report.linhNormal(tx, "");
            report.linhBranco(1);

            // Two columns of 24 + 14 characters joined by three spaces fill the 79-character line
            // used for the centred headers.
            tx = Funcao.alinhTexto(Align.left, "Recolhimento Empresa", 41) + Funcao.alinhTexto(Align.left, "Deducoes", 38);
            report.linhNormal(tx, "");
            report.linhNormal("--------------------------------------   --------------------------------------", "");            

                // Labels say INSS and are rewritten to IPM for municipal guides.
                tx = Funcao.alinhTexto(Align.left, "INSS Funcionario", 24) +
                    Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", rRes.ResGFIP.InssConsig), 14) + "   " +
                    Funcao.alinhTexto(Align.left, "Salario Familia", 24)
                     + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", rRes.ResGFIP.TotSalFam), 14);
                if (ehPRevidenciaMunicipal) tx = tx.Replace("INSS", "IPM");
                report.linhNormal(tx, "");                
                tx = Funcao.alinhTexto(Align.left, "INSS Patronal", 24) + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", Patronal), 14) + "   " +
                    Funcao.alinhTexto(Align.left, "Sal. Familia Retroativo", 24) + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", 0), 14);
                if (ehPRevidenciaMunicipal) tx = tx.Replace("INSS", "IPM");
                report.linhNormal(tx, "");
                tx = Funcao.alinhTexto(Align.left, "", 24) + Funcao.alinhTexto(Align.rigth, "", 14) + "   " +
                    Funcao.alinhTexto(Align.left, "Sal. Maternidade", 24) + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", rRes.ResGFIP.TotSalMat), 14);
                report.linhNormal(tx, "");                

            report.linhBranco(2);            
            report.linhNormal("", "");
            // The deductions total prints only family allowance and maternity.
            tx = Funcao.alinhTexto(Align.left, "Total", 24) + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", (rRes.ResGFIP.InssConsig + Patronal)), 14) + "   " +
                    Funcao.alinhTexto(Align.left, "Total", 24) + Funcao.alinhTexto(Align.rigth, string.Format("{0:N2}", (rRes.ResGFIP.TotSalFam + rRes.ResGFIP.TotSalMat)), 14);
            report.linhNormal(tx, "");
            report.linhBranco(1);
            resGPS = new ResGPS();
            resGPS.BasCalc = BasCalc;
            resGPS.Patronal = Patronal;
            resGPS.InssConsig = rRes.ResGFIP.InssConsig;
            resGPS.TotSalFam = rRes.ResGFIP.TotSalFam;
            resGPS.TotSalMat = rRes.ResGFIP.TotSalMat;
            resGPS.TotAuxReclus = rRes.ResGFIP.AuxReclusIPM;
            // TotLiq also subtracts TotAfastIPM and AuxReclusIPM, so it can differ from the
            // printed totals. Example: 800 + 1,400 - 100 - 0 - 0 - 0 = 2,100.00.
            resGPS.TotLiq = Math.Round(rRes.ResGFIP.InssConsig + Patronal - rRes.ResGFIP.TotSalFam - rRes.ResGFIP.TotSalMat - rRes.ResGFIP.TotAfastIPM - rRes.ResGFIP.AuxReclusIPM, 2);
            // The municipal count is the distinct-link count from above; INSS adds employees and
            // receipts.
            if (ehPRevidenciaMunicipal)
            {
                resGPS.QtdCons = rRes.ResGFIP.QtdeIPM;
                resGPS.TotAfast = rRes.ResGFIP.TotAfastIPM;
            }
            else
                resGPS.QtdCons = rRes.ResGFIP.QtdeFunc + rRes.ResGFIP.QtdeRecib;
            report.linhNormal("Liquido: " + string.Format("{0:N2}", resGPS.TotLiq), "");
            pFrmGfip.Dispose();
            pFrmGfip = null;
            rRes.ResGFIP = null;
            rRes = null;
            GC.Collect();
        }

        /// <summary>
        /// Stores one guide's totals and appends its summary row. When TotLiq + Patronal +
        /// InssConsig is 0 nothing happens, not even the row.
        /// </summary>
        private void salvGPS(string chavFol, string TpConsGP, int vincGPS, string chavCodig, ResGPS resGPS, string descric, ref DataTable TblAux)
        {
            if (resGPS.TotLiq + resGPS.Patronal + resGPS.InssConsig == 0)
                return;
            // A GPS record is written only for types other than "9" with a positive numeric key,
            // and only when setVlrObjChave returns false. The key fields are set again before the
            // insert.
            if (!TpConsGP.Equals("9"))
                if (Funcoes.StrToInt(chavCodig) > 0)
                {
                    GPS gps = new GPS();
                    gps.ChavFol.Value = chavFol;
                    gps.TpGPS.Value = TpConsGP;
                    gps.VincGPS.Value = vincGPS;
                    gps.ChavCodig.Value = chavCodig;
                    if (!gps.setVlrObjChave())
                    {
                        gps.ChavFol.Value = chavFol;
                        gps.TpGPS.Value = TpConsGP;
                        gps.VincGPS.Value = vincGPS;
                        gps.ChavCodig.Value = chavCodig;
                        gps.VlrLiquid.Value = resGPS.TotLiq;
                        gps.inserir();
                    }
                    gps = null;
                }
            // Amounts are written as culture-formatted text, and VALOR_TOTAL repeats TotLiq.
            DataRow dr = TblAux.NewRow();
            dr["QUANT_FUNCI"] = resGPS.QtdCons;
            dr["BASE_CALCU"] = resGPS.BasCalc.ToString();
            dr["TOTAL_AFAST"] = resGPS.TotAfast.ToString();
            dr["VALOR_CONSI"] = resGPS.InssConsig.ToString();
            dr["VALOR_PATRO"] = resGPS.Patronal.ToString();
            dr["VALOR_SAFAM"] = resGPS.TotSalFam.ToString();
            dr["VALOR_SAMAT"] = resGPS.TotSalMat.ToString();
            dr["VALOR_RECLU"] = resGPS.TotAuxReclus.ToString();
            dr["VALOR_LIQUI"] = resGPS.TotLiq.ToString();
            // Type "9" rows show the raw key; other types show the group description.
            if (TpConsGP.Equals("9"))
                dr["SECRE_GPS"] = chavCodig;
            else
                dr["SECRE_GPS"] = descric;
            dr["VALOR_ATM"] = "0,00";
            dr["VALOR_TOTAL"] = resGPS.TotLiq.ToString();
            TblAux.Rows.Add(dr);
            dr = null;
        }

        /// <summary>
        /// Runs over rows ordered by CODIGO, printing and saving one guide per key, and returns the
        /// XML of the summary rows, or "" when there are none. The query must provide CODIGO,
        /// DESCRICAO, TOTAL, TIPO_EVENT, APLIC_PREVI and EVVIN_TIPEV, and must alias CODIGO as
        /// impGuiaInd expects.
        /// </summary>
        public string impGuia(string sql, bool cpt13, string chavFol, string TpConsGP, int vincGPS, bool Imprim, string compGPS, string tpGuia)
        {
            string msgErro = "";
            bool ehEnviaEmail = false;
            string descric = "";
            double tTodVantag = 0;
            double tVantagAux = 0;
            double tSecretSQ8 = 0;
            double tVantagTipoll = 0;
            double tTotalLicAf = 0;
            double vlr;
            ResGPS resGPS = null;
            // The value "0" means no group has been seen yet, so the first row does not trigger a
            // flush.
            string chavAux = "0";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable TblAux = new DataTable();
            TblAux.Columns.Add("QUANT_FUNCI");
            TblAux.Columns.Add("BASE_CALCU");
            TblAux.Columns.Add("TOTAL_AFAST");
            TblAux.Columns.Add("VALOR_CONSI");
            TblAux.Columns.Add("VALOR_PATRO");
            TblAux.Columns.Add("VALOR_SAFAM");
            TblAux.Columns.Add("VALOR_SAMAT");
            TblAux.Columns.Add("VALOR_RECLU");
            TblAux.Columns.Add("VALOR_LIQUI");
            TblAux.Columns.Add("SECRE_GPS");
            TblAux.Columns.Add("VALOR_ATM");
            TblAux.Columns.Add("VALOR_TOTAL");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A key change closes the previous group. Only tTodVantag is passed on to
                // impGuiaInd, where it feeds the exempt-salary line.
                if (!chavAux.ToString().Equals(dr["CODIGO"].ToString()) && !chavAux.Equals("0"))
                {
                    impGuiaInd(sql, descric, chavAux, tTodVantag, cpt13, ref resGPS, compGPS, TpConsGP, tpGuia);
                    salvGPS(chavFol, TpConsGP, vincGPS, chavAux, resGPS, descric, ref TblAux);
                    tTodVantag = 0;
                    tVantagAux = 0;
                    tSecretSQ8 = 0;
                    tVantagTipoll = 0;
                    tTotalLicAf = 0;
                }
                // A TOTAL that fails to parse counts as 0.
                vlr = Funcoes.StrToCurrDef(dr["TOTAL"].ToString(), 0);
                if (dr["TIPO_EVENT"].ToString().Equals("V"))
                {
                    tTodVantag += vlr;
                    if (dr["APLIC_PREVI"].ToString().Equals("1"))
                        tVantagAux += vlr;
                    if (dr["EVVIN_TIPEV"].ToString().Equals("7"))
                        tVantagTipoll += vlr;
                    if (dr["EVVIN_TIPEV"].ToString().Equals("87"))
                        tTotalLicAf += vlr;
                }
                else if (dr["EVVIN_TIPEV"].ToString().Equals("8"))
                    tSecretSQ8 += vlr;
                chavAux = dr["CODIGO"].ToString();
                descric = dr["DESCRICAO"].ToString();
                resGPS = null;
            }
            // Closes the last group. This also runs on an empty result, with the key "0" and an
            // empty description.
            impGuiaInd(sql, descric, chavAux, tTodVantag, cpt13, ref resGPS, compGPS, TpConsGP, tpGuia);
            salvGPS(chavFol, TpConsGP, vincGPS, chavAux, resGPS, descric, ref TblAux);

            // Type "9" never opens the preview, whatever Imprim says.
            if (TpConsGP.Equals("9"))
                Imprim = false;

            
            if (TblAux.Rows.Count > 0)
            {                
                if (!FDedIPM)
                {
                }
                msgErro = Funcoes.getXMLTbl(TblAux);
            }
            report.Nome = "guia";
            // ehEnviaEmail is false throughout this method, so Imprim alone decides whether the
            // preview opens.
            if (!ehEnviaEmail & Imprim)
                report.visualiza();
            resGPS = null;            
            return msgErro;
        }

        /// <summary>
        /// Returns true for codes 1, 2, 20 and 23. With addTodLic set, any other code except "999"
        /// is also true when it appears in the list of EVVIN_TIPEV codes linked to TIPOAFASTAM.
        /// </summary>
        public static bool ehSB(string chavEvtVinc, bool addTodLic)
        {            
            bool RetBool = false;
            if (chavEvtVinc.Equals("1") || chavEvtVinc.Equals("2") || chavEvtVinc.Equals("20") || chavEvtVinc.Equals("23"))
                RetBool = true;
            if (addTodLic && !RetBool)
            if (!chavEvtVinc.Equals("999"))
            {
                // The list is cached in the program variable SB_AF, so the database is read only
                // while that variable is unset.
                string listaLic = infoBD.frmPrin.getVlrVar("SB_AF");
                if (listaLic == null)
                {
                    DataSet dsX = infoBD.ObjConexao.getDataSet("select TP.EVVIN_TIPEV from TIPOAFASTAM TPAF join TIPO_EVENTO TP on TPAF.CODIG_TIPEV = TP.CODIG_TIPEV group by EVVIN_TIPEV", ref infoBD.Conn);
                    listaLic = "|";                    
                    foreach (DataRow dw in dsX.Tables[0].Rows)
                        listaLic += dw["EVVIN_TIPEV"].ToString() + "|";
                    dsX.Dispose();
                    infoBD.frmPrin.setVlrVar("SB_AF", listaLic);
                }
                // The bounding pipes make matches exact: with "|5|87|", code "87" is true and "8"
                // is false.
                RetBool = listaLic.Contains("|" + chavEvtVinc + "|");
            }
            return RetBool;
        }
    }
}
