/*
 * Builds the payroll summaries that a WinForms dialog shows for accounting integration: a payment
 * summary, a commitment (empenho) summary, and the lists for assigning events to accounts.
 * tbCtPrincipal_SelectedIndexChanged drives loading: the payment tab calls carrResPgto and the
 * commitment tab calls carrResEmpen, and each returns at once if its grid already has rows.
 * getTblsLctoPgtEmpen is the shared core. It returns two tables: index 0 for entries whose TIPO is
 * "V" and index 1 for all others. The unit nets, listLctoPgto and listLctoEmpen all read it. In
 * commitment mode it fills the form-level FTblEmpDif cache, which carrResEmpen discards before
 * each load. FUltOpcPgt and FUltOpcEmp record the grouping used, so the tab handler can restore
 * the radio buttons when a tab is shown again.
 */
using Folha.classes;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using comum;

namespace Folha.forms
{
    public partial class frmIntegContab : frmDialogo
    {
        /// <summary>
        /// Fills the payment summary with one row per budget unit, or per unit and sector. Each row
        /// gets its net. A second grid gets subtotals per control unit plus a final TOTAL row. The
        /// gross, absence and other-discount labels come from getTblResGeral.
        /// </summary>
        private void carrResPgto()
        {
            // Returns when the grid is already filled, so the summary is queried only once until
            // the grid is emptied. This check runs before inicParada, so no wait screen is left
            // open.
            if (listUnPgto.Rows.Count > 0) return;

            utils.inicParada("Aguarde, montando os lançamentos p/ pgto...");

            // "0" means the grid is grouped by unit and sector, and "1" means it is grouped by
            // unit only. The tab handler reads this value to restore the radio buttons.
            FUltOpcPgt = "0";
            // The same field list is used for both the select and the group by, so every selected
            // column is also grouped. In aggregated mode the sector columns are dropped, so the
            // rows collapse to one per unit.
            String camposTempSel = "RF.SETOR_SERVI, ST.DESCR_SETOR, RF.EMPRE_SERVI, SEC.DESCR_SECRE";
            if (rbEmpenAgrUO.Checked)
            {
                camposTempSel = "RF.EMPRE_SERVI, SEC.DESCR_SECRE";
                FUltOpcPgt = "1";
            }

            camposTempSel += ", SEC.UNCON_SECRE, SEC.SITUA_SECRE, UC.DESCR_UNCON, PJATUO.CODIG_PJATV, PJATUO.PRINC_PJATV";

            String sqlCS = "select " + camposTempSel + " from INTEG_RESUMO RF join INTEG_SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join INTEG_SETOR ST " +
                "on RF.SETOR_SERVI = ST.CODIG_SETOR left join INTEG_UC UC on SEC.UNCON_SECRE = UC.CODIG_UNCON join INTEG_PRJATIV_UO PJATUO on SEC.CODIG_SECRE = PJATUO.CODIG_SECRE where RF.CODIG_FOLHA = '" + FUltFolClic.ToString() + "' group by " + camposTempSel;

            if (rbEmpenAgrUO.Checked) sqlCS += " order by RF.EMPRE_SERVI";
            else sqlCS += " order by RF.SETOR_SERVI, RF.EMPRE_SERVI";

            DataSet dsRPM = FIntResum.getDataSet(sqlCS);
            // Holds each row's net, which the loop below computes.
            dsRPM.Tables[0].Columns.Add("LIQUIDO", typeof(System.Double));

            // tabela com os agrupamentos p/ UC
            DataTable dtblUC = new DataTable();
            dtblUC.Columns.Add("CODIGO");
            dtblUC.Columns.Add("DESCR_SECRE");
            dtblUC.Columns.Add("LIQUIDO");

            int codSetorEmpen = 0;
            Double ValorLiqui = 0;
            DataTable[] TblLctos;
            String sUniCon;
            String sDescrUC;
            DataRow linUC;
            ArrayList ListaDel = new ArrayList(); // linhas que foram zeradas e não terão dados na tbRPM
            int seqRowFolPag = 0;

            // The two arrays are paired by position, for example PJATV_DESTI with CODIG_PJATV and
            // SECRE_DESTI with EMPRE_SERVI. They are passed to addDestInexis together with the
            // grouping choice before the rows are read.
            String[] CpOrigem = new String[] { "PJATV_DESTI", "SECRE_DESTI", "SETOR_DESTI", "DESCR_SECRE", "SITUA_SECRE", "DESCR_SETOR", "UNCON_SECRE", "PRINC_PJATV", "DESCR_UNCON" };
            String[] CpDestino = new String[] { "CODIG_PJATV", "EMPRE_SERVI", "SETOR_SERVI", "DESCR_SECRE", "SITUA_SECRE", "DESCR_SETOR", "UNCON_SECRE", "PRINC_PJATV", "DESCR_UNCON" };
            addDestInexis(ref dsRPM, CpOrigem, CpDestino, rbEmpenAgrUO.Checked);

            foreach (DataRow l in dsRPM.Tables[0].Rows)
            {
                utils.cancParada(dsRPM.Tables[0].Rows.Count, false);

                // Reset on every row so that, in aggregated mode, getTblsLctoPgtEmpen receives
                // sector 0.
                codSetorEmpen = 0;
                if (rbEmpenUOSt.Checked)
                {
                    // In per-sector mode the label reads "formatted proj/ativ, sector description
                    // - unit code-unit description". Only in this mode is the sector passed on to
                    // the entry lookup.
                    l["DESCR_SECRE"] = Funcoes.FmtPjtAtiv(l["CODIG_PJATV"].ToString()) + " " + l["DESCR_SETOR"].ToString() + " - " + l["EMPRE_SERVI"].ToString() + "-" + l["DESCR_SECRE"].ToString();
                    codSetorEmpen = Funcoes.StrToInt(l["SETOR_SERVI"].ToString());
                }
                else
                    l["DESCR_SECRE"] = Funcoes.FmtPjtAtiv(l["CODIG_PJATV"].ToString()) + " " + l["EMPRE_SERVI"].ToString() + "-" + l["DESCR_SECRE"].ToString();

                // Payment mode is selected with tpCons "1". The payroll code here is taken from
                // FIntResum, not from FUltFolClic, which the query used.
                TblLctos = getTblsLctoPgtEmpen(Funcoes.StrToInt(l["CODIG_PJATV"].ToString()), l["PRINC_PJATV"].ToString().Equals("1"), Funcoes.StrToInt(l["EMPRE_SERVI"].ToString()), codSetorEmpen, "1", FIntResum.fieldByName("CODIG_FOLHA").Value.ToString());

                ValorLiqui = 0;
                // The net is the sum of table 0 minus the sum of table 1. For example, earnings of
                // 5,000.00 and 1,200.00 with a discount of 800.00 give 5,400.00.
                for (int ix = 0; ix <= 1; ix++)
                {
                    foreach (DataRow lct in TblLctos[ix].Rows)
                    {
                        if (ix == 0) ValorLiqui += Funcoes.StrToCurr(lct["VALOR"].ToString());
                        else ValorLiqui -= Funcoes.StrToCurr(lct["VALOR"].ToString());
                    }
                }

                // Rows whose net is zero or negative are queued for removal from the grid. Their
                // value is still added to the control-unit subtotal below, so the subtotals and
                // the TOTAL row include them.
                if (ValorLiqui <= 0) ListaDel.Add(seqRowFolPag);
                seqRowFolPag++;
                l["LIQUIDO"] = ValorLiqui.ToString("n");

                sUniCon = l["UNCON_SECRE"].ToString();
                sDescrUC = l["DESCR_UNCON"].ToString();
                // Units with no control-unit description are grouped under the code "SC".
                if (sDescrUC.Equals(""))
                {
                    sUniCon = "SC";
                    sDescrUC = "Sem configuração";
                }

                // The first unit of a control unit adds a new row. Later units add to it by
                // parsing the stored "n"-formatted string back with StrToCurr. For example,
                // "1,000.00" plus 250.50 is stored as "1,250.50".
                linUC = utils.getLinhaTBL(dtblUC, "CODIGO", sUniCon);
                if (linUC == null) dtblUC.Rows.Add(new object[] { sUniCon, sDescrUC, ValorLiqui.ToString("n") });
                else linUC["LIQUIDO"] = (Funcoes.StrToCurr(linUC["LIQUIDO"].ToString()) + ValorLiqui).ToString("n");
            }

            // The grand total is summed before the TOTAL row is added, so it does not count
            // itself.
            ValorLiqui = 0;
            foreach (DataRow lUC in dtblUC.Rows) ValorLiqui += Funcoes.StrToCurr(lUC["LIQUIDO"].ToString());
            dtblUC.Rows.Add(new object[] { "TOTAL", "Total geral", ValorLiqui.ToString("n") });

            // Uses the positions gathered in the loop. AcceptChanges then commits the deletions,
            // so the bound grid shows only rows with a positive net.
            for (int i = 0; i < ListaDel.Count; i++) dsRPM.Tables[0].Rows[Funcoes.StrToInt(ListaDel[i].ToString())].Delete();
            dsRPM.Tables[0].AcceptChanges();

            listUnPgto.Columns.Clear(); // limpo antes de redefinir a tabela
            listUnPgto.DataSource = dsRPM.Tables[0];
            // Hides every column, then shows only the description and net columns.
            for (int i = 0; i < listUnPgto.Columns.Count; i++) listUnPgto.Columns[i].Visible = false;
            listUnPgto.Columns["DESCR_SECRE"].Visible = true;
            listUnPgto.Columns["DESCR_SECRE"].HeaderText = "Descrição da Unidade Orçamentária";
            listUnPgto.Columns["DESCR_SECRE"].Width = 320;
            listUnPgto.Columns["LIQUIDO"].Visible = true;
            listUnPgto.Columns["LIQUIDO"].HeaderText = "Líquido";
            listUnPgto.Columns["LIQUIDO"].Width = 100;
            listUnPgto.Columns["LIQUIDO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listUnPgto.Columns["LIQUIDO"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            listUnPgto.Columns["LIQUIDO"].DefaultCellStyle.Format = "n";

            listResPgtoUC.DataSource = dtblUC;
            listResPgtoUC.Columns["CODIGO"].Visible = false;
            listResPgtoUC.Columns["DESCR_SECRE"].HeaderText = "Descrição da Unidade de Controle";
            listResPgtoUC.Columns["DESCR_SECRE"].Width = 290;
            listResPgtoUC.Columns["LIQUIDO"].HeaderText = "Líquido";
            listResPgtoUC.Columns["LIQUIDO"].Width = 130;
            listResPgtoUC.Columns["LIQUIDO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listResPgtoUC.Columns["LIQUIDO"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            listResPgtoUC.Columns["LIQUIDO"].DefaultCellStyle.Format = "n";

            dtblUC.Dispose();
            dsRPM.Dispose();

            // getTblResGeral supplies the totals for the whole payroll. Rows with TIPO_EVENT "V"
            // count as gross. Any other row counts as an absence when CONTA_EVENT is "2" and as
            // another discount otherwise.
            DataTable dtLctEv = getTblResGeral();
            Double bruto = 0, falt = 0, out_desc = 0;

            foreach (DataRow r in dtLctEv.Rows)
            {
                if (r["TIPO_EVENT"].ToString().Equals("V")) bruto += Funcoes.StrToCurr(r["TOTAL"].ToString());
                else
                    if (r["CONTA_EVENT"].ToString().Equals("2")) falt += Funcoes.StrToCurr(r["TOTAL"].ToString());
                else
                    out_desc += Funcoes.StrToCurr(r["TOTAL"].ToString());
            }
            dtLctEv.Dispose();

            lblOrigBrut.Text = bruto.ToString("n");
            lblOrigFalt.Text = falt.ToString("n");
            lblOrigOutDesc.Text = out_desc.ToString("n");
            // For example, gross 10,000.00, absences 300.00 and other discounts 1,500.00 give a
            // net label of 8,200.00.
            lblOrigLiq.Text = (bruto - falt - out_desc).ToString("n");

            utils.finalParada();
            listUnPgto.Focus();
        }

        // Retorna os lctos p/ rpm e contabil p/ pgto (se tpCons = '1') ou empen (se tpCons = '2')
        private DataTable[] getTblsLctoPgtEmpen(int codPjtAtiv, Boolean ehPjtPrinc, int codUO, int codSetor, String tpCons, String codFolha)
        {
            // Commitment mode, when tpCons is "2", adds the ELEMENTO column, uses the FTblEmpDif
            // cache and adds the employer social-security row. Payment mode skips all three.
            Boolean ehEmpen = tpCons.Equals("2");
            Boolean tt = true;
            // Element code used for the employer social-security row added near the end.
            String elmPrevi = "31901300";

            // Both tables share one column layout. VALOR is typed Double, while the other columns
            // are untyped strings.
            DataTable[] tblRes = new DataTable[2];
            for (int i = 0; i <= 1; i++)
            {
                tblRes[i] = new DataTable();
                tblRes[i].Columns.Add("CODIGO");
                tblRes[i].Columns.Add("CODIG_EVENT");
                if (ehEmpen) tblRes[i].Columns.Add("ELEMENTO");
                tblRes[i].Columns.Add("DESCRICAO");
                tblRes[i].Columns.Add("VALOR", typeof(System.Double));
            }

            Double valorFDed = 0;
            DataRow lin;
            DataTable dtRes;

            // The empty filter argument means all accounts are read for this project/activity,
            // unit and sector.
            DataTable dt = getTblLct(codPjtAtiv, ehPjtPrinc, codUO, codSetor, "", codFolha, tpCons);

            if (ehEmpen)
            {
                // Each INTCTA_FECHDIF row with TIPO_FECHA "1" names an account whose balance is
                // taken once for the whole unit, with sector 0, instead of per sector.
                DataSet dsCF = FIntResum.getDataSet("select * from INTCTA_FECHDIF");
                if (dsCF.Tables[0].Rows.Count > 0)
                {
                    // The cache lives on the form across calls. carrResEmpen is the only code here
                    // that clears it.
                    if (FTblEmpDif == null)
                    {
                        FTblEmpDif = new DataTable();
                        FTblEmpDif.Columns.Add("CODIG_CONTA");
                        FTblEmpDif.Columns.Add("CODIG_PJATV");
                        FTblEmpDif.Columns.Add("EMPRE_SERVI");
                        FTblEmpDif.Columns.Add("SETOR_SERVI");
                        FTblEmpDif.Columns.Add("VALOR_TOTAL");
                    }
                    DataTable dtSldo;

                    foreach (DataRow Dr in dsCF.Tables[0].Rows)
                    {
                        if (Dr["TIPO_FECHA"].ToString().Equals("1"))
                        {
                            // The cache key is account, project/activity and unit. The sector is
                            // left out, so the first call for a unit stores that call's codSetor,
                            // and later calls for other sectors do not add a row.
                            lin = utils.getLinhaTBL(FTblEmpDif, new String[] { "CODIG_CONTA", "CODIG_PJATV", "EMPRE_SERVI" }, new String[] { Dr["CODIG_CONTA"].ToString(), codPjtAtiv.ToString(), codUO.ToString() });

                            if (lin == null)
                            {
                                // The account code is escaped before it is placed in the filter.
                                // Only the SALDO of the first returned row is cached.
                                dtSldo = getTblLct(codPjtAtiv, ehPjtPrinc, codUO, 0, "TP.CONTA_EVENT = '" + Dr["CODIG_CONTA"].ToString().Replace("'", "''") + "'", codFolha, "2");
                                if (dtSldo.Rows.Count > 0)
                                    FTblEmpDif.Rows.Add(new object[] { Dr["CODIG_CONTA"].ToString(), codPjtAtiv.ToString(), codUO.ToString(), codSetor.ToString(), Funcoes.StrToCurr(dtSldo.Rows[0]["SALDO"].ToString()) });

                                dtSldo.Dispose();
                            }
                        }
                    }
                }
                dsCF.Dispose();
            }

            // se for p/ RPM, retorno valores de pgto - F.Ded., e se não for, leio valores de empenho
            Double ValTemp = 0;
            Double totVlrPrevi = 0;
            foreach (DataRow Dr in dt.Rows)
            {
                // Starts from the balance that getTblLct returned for this account.
                ValTemp = Funcoes.StrToCurr(Dr["SALDO"].ToString());

                if (ehEmpen)
                {
                    lin = utils.getLinhaTBL(FTblEmpDif, new String[] { "CODIG_CONTA", "CODIG_PJATV", "EMPRE_SERVI" }, new String[] { Dr["CODIGO"].ToString(), codPjtAtiv.ToString(), codUO.ToString() });
                    // A cached account carries its full unit balance only on the sector stored
                    // with it, and is 0 on every other sector, so the unit total is counted once.
                    // For example, if sector 5 was cached first, sector 5 gets the whole value and
                    // sector 7 gets 0.
                    if (lin != null)
                        if (lin["SETOR_SERVI"].ToString().Equals(codSetor.ToString())) ValTemp = Funcoes.StrToCurr(lin["VALOR_TOTAL"].ToString());
                        else ValTemp = 0;
                }

                // Absences are not listed as a row of their own. They are collected here and
                // subtracted from account "1" after the loop.
                if (Dr["CODIGO"].ToString().Equals("2")) // 2 - Faltas
                    valorFDed += ValTemp;
                else
                {
                    // Accounts 3 and 4 are summed so that the employer row added later shows only
                    // the part not already listed.
                    if (tt)
                        if (Dr["CODIGO"].ToString().Equals("3") || Dr["CODIGO"].ToString().Equals("4")) // 3 - Previdência principal, 4 - Previdência Complementar
                            totVlrPrevi += ValTemp;

                    if (Dr["TIPO"].ToString().Equals("V")) dtRes = tblRes[0];
                    else dtRes = tblRes[1];

                    // Duplicate account codes are merged. The first occurrence creates the row,
                    // and later ones add to its VALOR.
                    lin = utils.getLinhaTBL(dtRes, "CODIGO", Dr["CODIGO"].ToString());

                    if (lin == null)
                    {
                        lin = dtRes.NewRow();
                        lin["CODIGO"] = Dr["CODIGO"].ToString();
                        lin["CODIG_EVENT"] = Dr["CODIG_EVENT"].ToString();
                        if (ehEmpen)
                        {
                            // Accounts 3 and 4 use their own code as the element. Every other
                            // account looks up its element by sector and account through
                            // getElem_SetCta.
                            if (Dr["CODIGO"].ToString().Equals("3") || Dr["CODIGO"].ToString().Equals("4")) // 3 - Previdência principal, 4 - Previdência Complementar
                                lin["ELEMENTO"] = Funcoes.FmtElement_8(Dr["CODIGO"].ToString());
                            else
                                lin["ELEMENTO"] = Funcoes.FmtElement_8(FIntResum.getElem_SetCta(codSetor.ToString(), Dr["CODIGO"].ToString(), false).fieldByName("CODIG_ELEME").Value.ToString());
                        }
                        lin["DESCRICAO"] = Dr["DESCRICAO"].ToString();
                        lin["VALOR"] = ValTemp.ToString();
                        dtRes.Rows.Add(lin);
                    }
                    else lin["VALOR"] = (Funcoes.StrToCurr(lin["VALOR"].ToString()) + ValTemp).ToString();
                }
            }
            dt.Dispose();

            // For example, if account "1" is 20,000.00 and absences are 350.00, the row becomes
            // 19,650.00 and its description gets " - (F/Ded: 350.00)". If table 0 has no account
            // "1", the deduction is not applied.
            if (valorFDed > 0) // acrescenta a dedução do desconto das faltas
            {
                lin = utils.getLinhaTBL(tblRes[0], "CODIGO", "1");
                if (lin != null)
                {
                    lin["DESCRICAO"] = lin["DESCRICAO"].ToString() + " - (F/Ded: " + valorFDed.ToString("n") + ")";
                    lin["VALOR"] = (Funcoes.StrToCurr(lin["VALOR"].ToString()) - valorFDed).ToString("n");
                }
            }

            if (ehEmpen && ehPjtPrinc)
            {
                // Sums the base and the employer share for TIPO_GPS '1' for this payroll and unit.
                // The sector filter is added only when a sector is given.
                String sqlSelPrev = "select sum(PV.BASE_CALCU) as TOTAL_BASE, sum(PV.VALOR_PATRO) as TOTAL_PATRO from INTEG_PREVIDENCIA PV where TIPO_GPS = '1' and CODIG_FOLHA = '" + (codFolha ?? "").Replace("'", "''") +
                     "' and EMPRE_SERVI = '" + codUO.ToString() + "'";
                if (codSetor > 0) sqlSelPrev += " and SETOR_SERVI = '" + codSetor.ToString() + "'";

                DataSet dsPrev = FIntResum.getDataSet(sqlSelPrev);
                // An aggregate query returns one row even when nothing matches, and its null sums
                // become "" through ToString. The row is added only when at least one sum has a
                // value.
                if (dsPrev.Tables[0].Rows.Count > 0)
                    if (!dsPrev.Tables[0].Rows[0]["TOTAL_BASE"].ToString().Equals("") || !dsPrev.Tables[0].Rows[0]["TOTAL_PATRO"].ToString().Equals(""))
                    {
                        lin = tblRes[0].NewRow();
                        lin["CODIGO"] = "999999";
                        lin["ELEMENTO"] = Funcoes.FmtElement_8(elmPrevi);
                        lin["DESCRICAO"] = "Patronal - INSS";
                        // Shows the employer share minus the accounts 3 and 4 already listed. For
                        // example, 4,000.00 minus 3,200.00 gives 800.00.
                        lin["VALOR"] = (Funcoes.StrToCurr(dsPrev.Tables[0].Rows[0]["TOTAL_PATRO"].ToString()) - totVlrPrevi).ToString("n");

                        tblRes[0].Rows.Add(lin);
                    }
                dsPrev.Dispose();
            }

            return tblRes;
        }

        /// <summary>
        /// Shows one unit's payment entries as a single list. The discounts in table 1 are taken
        /// out of account "1", and only the table 0 rows are displayed.
        /// </summary>
        private void listLctoPgto(int codPjtAtiv, Boolean ehPjtPrinc, int codUO, int codSetor)
        {
            DataTable[] ftt = getTblsLctoPgtEmpen(codPjtAtiv, ehPjtPrinc, codUO, codSetor, "1", FIntResum.fieldByName("CODIG_FOLHA").Value.ToString());
            // Clone copies only the schema. The rows are copied one by one with ImportRow below,
            // after account "1" has been adjusted.
            DataTable dto = ftt[0].Clone();

            // Sum of every discount row in table 1.
            Double valorFDssIPS = 0;
            foreach (DataRow l in ftt[1].Rows) valorFDssIPS += Funcoes.StrToCurr(l["VALOR"].ToString()); // o DSS é lançado como desconto na conta de Manutenção. Aqui faço algumas consistências afim de evitar erros contáveis p/ classificar corretamente o valor do DSS, senão jogaria na conta de manutenção de um setor só, sendo que para o orgão por completo, é uma despesa que não pode ser descontada de um setor específico

            foreach (DataRow l in ftt[0].Rows)
            {
                if (l["CODIGO"].ToString().Equals("1")) // transfiro os descontos do líquido para a vantagem
                {
                    l["DESCRICAO"] = l["DESCRICAO"].ToString() + " (Líquido)";
                    // For example, account "1" at 19,650.00 with 1,100.00 in discounts shows
                    // 18,550.00, tagged "(Líquido)".
                    l["VALOR"] = (Funcoes.StrToCurr(l["VALOR"].ToString()) - valorFDssIPS).ToString();
                }

                dto.ImportRow(l);
            }

            listVantPgto.DataSource = dto;
            listVantPgto.DefaultCellStyle.Font = new Font(listVantPgto.DefaultCellStyle.Font.Name, 8);

            // The first two columns in creation order are CODIGO and CODIG_EVENT.
            for (int i = 0; i <= 1; i++) listVantPgto.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            listVantPgto.Columns["CODIG_EVENT"].Visible = false;
            listVantPgto.Columns["CODIGO"].Visible = false;
            listVantPgto.Columns["DESCRICAO"].HeaderText = "Descrição";
            listVantPgto.Columns["DESCRICAO"].Width = 170;
            listVantPgto.Columns["VALOR"].HeaderText = "Valor";
            listVantPgto.Columns["VALOR"].Width = 80;
            listVantPgto.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listVantPgto.Columns["VALOR"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            listVantPgto.Columns["VALOR"].DefaultCellStyle.Format = "n";

            for (int i = 0; i <= 1; i++) ftt[i].Dispose();
            dto.Dispose();
        }

        /// <summary>
        /// Binds a unit's commitment earnings and discounts to two grids. Both tables have the
        /// ELEMENTO column because commitment mode is used.
        /// </summary>
        private void listLctoEmpen(int codPjtAtiv, Boolean ehPjtPrinc, int codUO, int codSetor)
        {
            DataTable[] ftt = getTblsLctoPgtEmpen(codPjtAtiv, ehPjtPrinc, codUO, codSetor, "2", this.FIntResum.fieldByName("CODIG_FOLHA").Value.ToString());

            listVantEmpen.DataSource = ftt[0];
            listDescEmpen.DataSource = ftt[1];
            // The array lets one loop format both grids, with index 0 for earnings and index 1 for
            // discounts.
            DataGridView[] lst = new DataGridView[] { listVantEmpen, listDescEmpen };

            for (int ix = 0; ix <= 1; ix++)
            {
                lst[ix].DefaultCellStyle.Font = new Font(lst[ix].DefaultCellStyle.Font.Name, 8);
                lst[ix].Columns[ix].SortMode = DataGridViewColumnSortMode.NotSortable;
                lst[ix].Columns["CODIG_EVENT"].Visible = false;
                lst[ix].Columns["CODIGO"].Visible = false;
                lst[ix].Columns["ELEMENTO"].HeaderText = "Código";
                lst[ix].Columns["ELEMENTO"].Width = 85;
                if (ix == 0) lst[ix].Columns["DESCRICAO"].HeaderText = "Vantagens";
                else lst[ix].Columns["DESCRICAO"].HeaderText = "Descontos";
                lst[ix].Columns["DESCRICAO"].Width = 170;
                lst[ix].Columns["VALOR"].HeaderText = "Valor";
                lst[ix].Columns["VALOR"].Width = 80;
                lst[ix].Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                lst[ix].Columns["VALOR"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                lst[ix].Columns["VALOR"].DefaultCellStyle.Format = "n";

                ftt[ix].Dispose();
            }
        }

        /// <summary>
        /// Fills the commitment unit list once, returning when the grid already has rows. Unlike
        /// carrResPgto, it computes no nets.
        /// </summary>
        private void carrResEmpen()
        {
            if (listUnEmpen.Rows.Count > 0) return;
            // The cache is discarded before the units are reloaded, so balances are taken again.
            if (FTblEmpDif != null) FTblEmpDif.Dispose();
            FTblEmpDif = null;

            FUltOpcEmp = "0";
            utils.inicParada("Aguarde, montando os lançamentos contábeis...");

            String camposTempSel = "RF.SETOR_SERVI, ST.DESCR_SETOR, RF.EMPRE_SERVI, SEC.DESCR_SECRE";
            if (rbEmpenAgrUO.Checked)
            {
                camposTempSel = "RF.EMPRE_SERVI, SEC.DESCR_SECRE";
                FUltOpcEmp = "1";
            }

            // Unlike the payment query, this one has no INTEG_UC join and no DESCR_UNCON column.
            camposTempSel += ", SEC.SITUA_SECRE, SEC.UNCON_SECRE, PJATUO.CODIG_PJATV, PJATUO.PRINC_PJATV";

            String sqlCS = "select " + camposTempSel + " from INTEG_RESUMO RF join INTEG_SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join INTEG_SETOR ST " +
                "on RF.SETOR_SERVI = ST.CODIG_SETOR join INTEG_PRJATIV_UO PJATUO on SEC.CODIG_SECRE = PJATUO.CODIG_SECRE where RF.CODIG_FOLHA = '" + FUltFolClic.ToString() + "' group by " + camposTempSel;

            if (rbEmpenAgrUO.Checked) sqlCS += " order by RF.EMPRE_SERVI";
            else sqlCS += " order by RF.SETOR_SERVI, RF.EMPRE_SERVI";

            DataSet dsRPM = FIntResum.getDataSet(sqlCS);

            String[] CpOrigem = new String[] { "PJATV_DESTI", "SECRE_DESTI", "SETOR_DESTI", "DESCR_SECRE", "SITUA_SECRE", "DESCR_SETOR", "UNCON_SECRE", "PRINC_PJATV", "DESCR_UNCON" };
            String[] CpDestino = new String[] { "CODIG_PJATV", "EMPRE_SERVI", "SETOR_SERVI", "DESCR_SECRE", "SITUA_SECRE", "DESCR_SETOR", "UNCON_SECRE", "PRINC_PJATV", "DESCR_UNCON" };
            addDestInexis(ref dsRPM, CpOrigem, CpDestino, rbEmpenAgrUO.Checked);

            listUnEmpen.Columns.Clear(); // limpo antes de redefinir a tabela
            // The grid is bound to a copy made by ToTable, not to the dataset table, which is
            // disposed afterwards.
            listUnEmpen.DataSource = dsRPM.Tables[0].DefaultView.ToTable();
            listUnEmpen.Columns["SITUA_SECRE"].Visible = false;
            listUnEmpen.Columns["UNCON_SECRE"].Visible = false;
            listUnEmpen.Columns["PRINC_PJATV"].Visible = false;
            // The project/activity column is moved first and shown as a whole number with N0.
            listUnEmpen.Columns["CODIG_PJATV"].DisplayIndex = 0;
            listUnEmpen.Columns["CODIG_PJATV"].HeaderText = "Proj/Ativ";
            listUnEmpen.Columns["CODIG_PJATV"].Width = 50;
            listUnEmpen.Columns["CODIG_PJATV"].DefaultCellStyle.Format = "N0";
            // The sector columns exist only in the per-sector grouping, so they are configured
            // only in that mode.
            if (!rbEmpenAgrUO.Checked)
            {
                listUnEmpen.Columns["SETOR_SERVI"].Visible = false;
                listUnEmpen.Columns["DESCR_SETOR"].HeaderText = "Subdivisão";
                listUnEmpen.Columns["DESCR_SETOR"].Width = 250;
            }
            listUnEmpen.Columns["EMPRE_SERVI"].HeaderText = "Cód. UO";
            listUnEmpen.Columns["EMPRE_SERVI"].Width = 80;
            listUnEmpen.Columns["DESCR_SECRE"].HeaderText = "Descrição da Unidade Orçamentária";
            listUnEmpen.Columns["DESCR_SECRE"].Width = 350;

            utils.finalParada();
            dsRPM.Dispose();

            listUnEmpen.Focus();
        }

        /// <summary>
        /// Splits the current payroll's events of the selected account's type into two groups.
        /// Events already assigned to the selected account go to tblRes[1]. Events with an account
        /// code of 0 or less go to tblRes[0]. Events assigned to other accounts appear in neither
        /// list. This method needs a current row in listCtaConfig.
        /// </summary>
        private void listConfCta()
        {
            DataSet dsRPM = FIntResum.getDataSet("select TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.CONTA_EVENT, RF.TIPO_EVENT from INTEG_RESUMO RF join INTEG_EVENTO TP " +
                "on RF.CODIG_EVENT = TP.CODIG_TIPEV where RF.CODIG_FOLHA = '" + FIntResum.fieldByName("CODIG_FOLHA").Value.ToString().Replace("'", "''") + "' and RF.TIPO_EVENT = '" + listCtaConfig.CurrentRow.Cells["TIPO_CONTA"].Value.ToString().Replace("'", "''") +
                "' group by TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.CONTA_EVENT, RF.TIPO_EVENT order by TP.CODIG_TIPEV");
            DataTable[] tblRes = new DataTable[2];

            for (int i = 0; i <= 1; i++)
            {
                tblRes[i] = new DataTable();
                tblRes[i].Columns.Add("CODIG_TIPEV");
                tblRes[i].Columns.Add("TIPO_EVENT");
                tblRes[i].Columns.Add("DESCR_TIPEV");
            }

            foreach (DataRow r in dsRPM.Tables[0].Rows)
            {
                // The comparison is by string. An event in another account that has a positive
                // code is not added to either table.
                if (r["CONTA_EVENT"].ToString().Equals(listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString()))
                    tblRes[1].Rows.Add(new object[] { r["CODIG_TIPEV"].ToString(), r["TIPO_EVENT"].ToString(), r["DESCR_TIPEV"].ToString() });
                else
                    if (Funcoes.StrToInt(r["CONTA_EVENT"].ToString()) <= 0)
                    tblRes[0].Rows.Add(new object[] { r["CODIG_TIPEV"].ToString(), r["TIPO_EVENT"].ToString(), r["DESCR_TIPEV"].ToString() });
            }

            dsRPM.Dispose();

            listEvtCfg.DataSource = tblRes[0];
            listEvtCfgCta.DataSource = tblRes[1];
            DataGridView[] lst = new DataGridView[] { listEvtCfg, listEvtCfgCta };

            for (int i = 0; i <= 1; i++)
            {
                for (int ix = 0; ix < lst[i].Columns.Count; ix++) lst[i].Columns[ix].Visible = false;
                lst[i].Columns["CODIG_TIPEV"].Visible = true;
                lst[i].Columns["CODIG_TIPEV"].HeaderText = "Cod.";
                lst[i].Columns["CODIG_TIPEV"].Width = 40;
                lst[i].Columns["DESCR_TIPEV"].Visible = true;
                lst[i].Columns["DESCR_TIPEV"].HeaderText = "Descrição do Evento";
                lst[i].Columns["DESCR_TIPEV"].Width = 180;
                tblRes[i].Dispose();
            }

            // The add and remove buttons are enabled only when their source grid has rows.
            btnAddEvt.Enabled = (listEvtCfg.Rows.Count > 0);
            btnRemEvt.Enabled = (listEvtCfgCta.Rows.Count > 0);
        }

        /// <summary>
        /// Lists the configured accounts, sorted by TIPO_CONTA descending and then by code. Only
        /// the description column is shown.
        /// </summary>
        private void listCtasConfig()
        {
            DataSet dsRPM = FIntResum.getDataSet("select * from INTEG_CTA order by TIPO_CONTA desc, CODIG_CONTA");

            listCtaConfig.DataSource = dsRPM.Tables[0];
            for (int i = 0; i < listCtaConfig.Columns.Count; i++) listCtaConfig.Columns[i].Visible = false;
            listCtaConfig.Columns["DESCR_CONTA"].Visible = true;
            listCtaConfig.Columns["DESCR_CONTA"].HeaderText = "Descrição da Conta";
            listCtaConfig.Columns["DESCR_CONTA"].Width = 180;

            dsRPM.Dispose();
            listCtaConfig.Focus();
        }

        /// <summary>
        /// Closes the FIntResum connection whenever the tab changes, then loads the content for the
        /// tab that is now selected.
        /// </summary>
        private void tbCtPrincipal_SelectedIndexChanged(object sender, EventArgs e)
        {
            FIntResum.FechaConexao();

            // When no payroll row is selected, the tab change is undone by moving back to the
            // initial tab.
            if (listFol.CurrentRow == null) // p/ cancelar troca de aba, quando não tem listas de folhas
                tbCtPrincipal.SelectedTab = tbInicial;
            else
                if (tbCtPrincipal.SelectedTab == tbReman) { DataTable Dtbl = null; carrRemanej(ref Dtbl, false); exibPjtAtv_UO(); }
            else
                if (tbCtPrincipal.SelectedTab == tbResPgto) // exibe o resumo p/ pagamento
            {
                // The radio buttons are restored before the load because carrResPgto reads them to
                // choose its grouping.
                if (FUltOpcPgt.Equals("0")) rbEmpenUOSt.Checked = true;
                else rbEmpenAgrUO.Checked = true;

                // gbTpExibPgEmp is a single group box that is moved between the payment and
                // commitment tabs.
                gbTpExibPgEmp.Parent = (Control)tbResPgto;
                carrResPgto();

                // An empty grid after loading leads to msgAcaoDesconf.
                if (listUnPgto.Rows.Count == 0) msgAcaoDesconf();
            }
            else
                    if (tbCtPrincipal.SelectedTab == tbResEmpen) // lanç. contábeis p/ emissão de nota de empen.
            {
                // Restores the commitment grouping that was used last, before carrResEmpen reads
                // it.
                if (FUltOpcEmp.Equals("0")) rbEmpenUOSt.Checked = true;
                else rbEmpenAgrUO.Checked = true;

                gbTpExibPgEmp.Parent = (Control)tbResEmpen;
                carrResEmpen();

                if (listUnEmpen.Rows.Count == 0) msgAcaoDesconf();
            }
            else
                        if (tbCtPrincipal.SelectedTab == tbConfig) // exibe a janela de configuração de contabilização dos eventos de pessoal
                listCtasConfig();
        }

        /// <summary>
        /// Deletes the selected remanejamento after the user confirms. The record's key is built
        /// from the current payroll and the cells of the selected row.
        /// </summary>
        private void btnDelReman_Click(object sender, EventArgs e)
        {
            listReman.Focus();

            if (MessageBox.Show("Deseja mesmo excluir o remanejamento selecionado?", "Norte Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Componentes.SYRELIN.Bases.SYRELINClassBD oTbRem = FIntResum.getClassReman(false, false);

                oTbRem.fieldByName("CODIG_FOLHA").Value = this.FIntResum.fieldByName("CODIG_FOLHA").Value.ToString();
                oTbRem.fieldByName("CODIG_PJATV").Value = listReman.CurrentRow.Cells["CODIG_PJATV"].Value.ToString();
                oTbRem.fieldByName("EMPRE_SERVI").Value = listReman.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString();
                oTbRem.fieldByName("SETOR_SERVI").Value = listReman.CurrentRow.Cells["SETOR_SERVI"].Value.ToString();
                oTbRem.fieldByName("CODIG_CONTA").Value = listReman.CurrentRow.Cells["CODIG_CONTA"].Value.ToString();
                oTbRem.fieldByName("PJATV_DESTI").Value = listReman.CurrentRow.Cells["PJATV_DESTI"].Value.ToString();
                oTbRem.fieldByName("SECRE_DESTI").Value = listReman.CurrentRow.Cells["SECRE_DESTI"].Value.ToString();
                oTbRem.fieldByName("SETOR_DESTI").Value = listReman.CurrentRow.Cells["SETOR_DESTI"].Value.ToString();
                oTbRem.excluir();

                oTbRem = null;

                // When rbRem_Tod is checked, the record with sector 0 on both origin and
                // destination is also deleted, but only if setVlrObjChave returns true.
                if (rbRem_Tod.Checked) // Caso tenha nas configurações que os remanejamentos de uma conta de previdência é sempre referente ao setor, deleto tb o que contempla todos, que é o que cria os setores pertencentes p/ cada UO
                {
                    oTbRem = FIntResum.getClassReman(false, true);

                    oTbRem.fieldByName("CODIG_PJATV").Value = listReman.CurrentRow.Cells["CODIG_PJATV"].Value.ToString();
                    oTbRem.fieldByName("EMPRE_SERVI").Value = listReman.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString();
                    oTbRem.fieldByName("SETOR_SERVI").Value = "0";
                    oTbRem.fieldByName("CODIG_CONTA").Value = listReman.CurrentRow.Cells["CODIG_CONTA"].Value.ToString();
                    oTbRem.fieldByName("PJATV_DESTI").Value = listReman.CurrentRow.Cells["PJATV_DESTI"].Value.ToString();
                    oTbRem.fieldByName("SECRE_DESTI").Value = listReman.CurrentRow.Cells["SECRE_DESTI"].Value.ToString();
                    oTbRem.fieldByName("SETOR_DESTI").Value = "0";
                    if (oTbRem.setVlrObjChave()) oTbRem.excluir();

                    oTbRem = null;
                }

                // Clears the column sets of both summary grids before the remanejamento list and
                // the current entry list are reloaded.
                listUnPgto.Columns.Clear();
                listUnEmpen.Columns.Clear();

                DataTable Dtbl = null; carrRemanej(ref Dtbl, false);
                exibListLctoAtual();
            }
        }

        private void listEvtos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Rows whose VANTAGEM cell is empty are painted red. A DBNull value also becomes ""
            // through ToString.
            if (((DataGridView)sender).Rows[e.RowIndex].Cells["VANTAGEM"].Value.ToString().Equals(""))
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }

        private void listRPMLctoAtual_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Rows of type "D" are painted red, so discounts stand out from earnings.
            if (((DataGridView)sender).Rows[e.RowIndex].Cells["TIPO"].Value.ToString().Equals("D"))
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }
    }
}
