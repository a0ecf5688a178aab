/*
 * Builds per-account accounting totals for a budget unit, optionally narrowed to one sector, and
 * shows them in the form's grids. Event totals from INTEG_RESUMO are grouped by account, and
 * transfers read from INTEG_REM are then applied as sent or received amounts to give each
 * account's balance. exibPjtAtv_UO fills listPjtAtv_UO once with project/unit pairs, and
 * exibListLctoAtual then reads that grid's current row to build and show the account table.
 * getTblLct and carrRemanej call each other: a full getTblLct loads transfers through carrRemanej,
 * and carrRemanej re-totals automatic transfers through getTblLct with tpCons "0", which returns
 * before reaching carrRemanej, so the recursion stops there. All queries go through FIntResum and
 * use the payroll code it holds or FUltFolClic.
 */
namespace Folha.forms;

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using comum;
using classes;

public partial class frmIntegContab : frmDialogo
{
    /// <summary>
    /// Returns one row per account key with columns CODIGO, CODIG_EVENT, DESCRICAO, TIPO,
    /// VALOR_ORIGE, VALOR_ENVIA, VALOR_RECEB and SALDO. With tpCons "0" only the original totals
    /// are filled; any other value also applies the transfers in which the given project, unit and
    /// sector are the origin or the destination.
    /// </summary>
    DataTable getTblLct(int chavPJtAtiv, bool ehPjtPrinc, int chavUO, int chavSetor, string wherComp, string codFolha, string tpCons)
    {
        DataTable tblRetorn = new DataTable();

        // Sums TOTAL_EVENT per event for one payroll code and one unit; the values are placed as
        // quoted text inside the SQL string.
        string sql = "select RF.CODIG_EVENT, RF.TIPO_EVENT, TP.DESCR_TIPEV, TP.CONTA_EVENT, sum(RF.TOTAL_EVENT) as TOTAL from " +
                    "INTEG_RESUMO RF join INTEG_EVENTO TP on RF.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "where RF.CODIG_FOLHA = '" + codFolha + "' and RF.EMPRE_SERVI = '" + chavUO.ToString() + "'";
        // A sector key of 0 adds no sector filter, so the totals cover every sector of the unit.
        if (chavSetor > 0)
            sql += " and RF.SETOR_SERVI = '" + chavSetor.ToString() + "'";
        // wherComp is appended as a raw SQL condition; carrRemanej passes a single-account filter
        // here, and an empty string adds nothing.
        if (!wherComp.Equals(""))
            sql += " and " + wherComp;
        sql += " group by RF.CODIG_EVENT, RF.TIPO_EVENT, TP.DESCR_TIPEV, TP.CONTA_EVENT";

        DataSet dsLct = FIntResum.getDataSet(sql);

        // Rows are later added as positional object arrays, so the values in those arrays must
        // follow this column order.
        tblRetorn.Columns.Add("CODIGO");
        tblRetorn.Columns.Add("CODIG_EVENT");
        tblRetorn.Columns.Add("DESCRICAO");
        tblRetorn.Columns.Add("TIPO");
        tblRetorn.Columns.Add("VALOR_ORIGE", typeof(double));
        tblRetorn.Columns.Add("VALOR_ENVIA", typeof(double));
        tblRetorn.Columns.Add("VALOR_RECEB", typeof(double));
        tblRetorn.Columns.Add("SALDO", typeof(double));

        DataRow dtRowOrig;
        string codigConta, descrConta;

        // The account table is loaded once and used in both phases: for descriptions and, during
        // transfers, for the TIPO_CONTA of each account.
        DataSet dsCta = FIntResum.getDataSet("select * from INTEG_CTA");

        // When ehPjtPrinc is false no original totals are loaded, so the table starts empty and
        // can only gain rows from transfers received.
        if (ehPjtPrinc)
        {
            foreach (DataRow drLctOrig in dsLct.Tables[0].Rows)
            {
                codigConta = drLctOrig["CONTA_EVENT"].ToString();
                // An event with no account is keyed by its type: type "V" events share key "1",
                // and any other event gets its own key "S_" plus the event code. For example,
                // event 120 of another type becomes row "S_120".
                if (codigConta.Equals(""))
                    if (drLctOrig["TIPO_EVENT"].ToString().Equals("V"))
                        codigConta = "1";
                    else
                        codigConta = "S_" + drLctOrig["CODIG_EVENT"].ToString();

                descrConta = drLctOrig["DESCR_TIPEV"].ToString();

                // Events that resolve to the same key merge into one row instead of adding
                // duplicates.
                dtRowOrig = classes.utils.getLinhaTBL(tblRetorn, "CODIGO", codigConta);
                if (dtRowOrig == null)
                {
                    // Keys beginning with "S" keep the event description; all other keys,
                    // including "1", take the description from INTEG_CTA, so those accounts must
                    // be present there.
                    if (!codigConta.StartsWith("S"))
                    {
                        dtRowOrig = classes.utils.getLinhaTBL(dsCta.Tables[0], "CODIG_CONTA", codigConta);
                        descrConta = dtRowOrig["DESCR_CONTA"].ToString();
                    }

                    // A new row starts with its balance equal to its original total and with no
                    // amounts sent or received.
                    tblRetorn.Rows.Add(new object[]{codigConta, drLctOrig["CODIG_EVENT"].ToString(), descrConta, drLctOrig["TIPO_EVENT"].ToString(),
                                                    drLctOrig["TOTAL"].ToString(), "0,00", "0,00", drLctOrig["TOTAL"].ToString()});
                }
                else
                {
                    // The balance is reset to the accumulated original value, because no transfers
                    // have been applied at this stage.
                    dtRowOrig["VALOR_ORIGE"] = (Funcoes.StrToCurr(dtRowOrig["VALOR_ORIGE"].ToString()) + 
                                                Funcoes.StrToCurr(drLctOrig["TOTAL"].ToString())).ToString();
                    dtRowOrig["SALDO"] = dtRowOrig["VALOR_ORIGE"].ToString();
                }
            }
        }

        dsLct.Dispose();

        // Mode "0" is the one carrRemanej uses, and returning here is what keeps the two methods
        // from calling each other again.
        if (tpCons.Equals("0"))
        {
            dsCta.Dispose();

            return tblRetorn;
        }
        
        DataTable tblReman = new DataTable();

        // Without a sector, transfers are loaded grouped by unit only, and origin and destination
        // are matched without a sector.
        bool porUO = (chavSetor == 0);

        // Passing a non-null table makes carrRemanej hand back every transfer row, whatever the
        // filter radio buttons say, instead of binding them to listReman.
        carrRemanej(ref tblReman, porUO);

        string tipContOrig;

        foreach (DataRow drReman in tblReman.Rows)
        {
            bool AdicLinha = false;
            // An account that is not in INTEG_CTA is treated as type "V".
            tipContOrig = "V";

            dtRowOrig = classes.utils.getLinhaTBL(dsCta.Tables[0], "CODIG_CONTA", drReman["CODIG_CONTA"].ToString());

            if (dtRowOrig != null)
                tipContOrig = dtRowOrig["TIPO_CONTA"].ToString();

            bool ehRemOrig, ehRemDest;

            // With a sector, project, unit and sector must all match; without one, only project
            // and unit are compared.
            if (chavSetor > 0)
            {
                ehRemOrig = drReman["CODIG_PJATV"].ToString().Equals(chavPJtAtiv.ToString()) && 
                            drReman["EMPRE_SERVI"].ToString().Equals(chavUO.ToString()) && drReman["SETOR_SERVI"].ToString().Equals(chavSetor.ToString());
                ehRemDest = drReman["PJATV_DESTI"].ToString().Equals(chavPJtAtiv.ToString()) && 
                            drReman["SECRE_DESTI"].ToString().Equals(chavUO.ToString()) && drReman["SETOR_DESTI"].ToString().Equals(chavSetor.ToString());
            }
            else
            {
                ehRemOrig = drReman["CODIG_PJATV"].ToString().Equals(chavPJtAtiv.ToString()) && drReman["EMPRE_SERVI"].ToString().Equals(chavUO.ToString());
                ehRemDest = drReman["PJATV_DESTI"].ToString().Equals(chavPJtAtiv.ToString()) && drReman["SECRE_DESTI"].ToString().Equals(chavUO.ToString());
            }

            // Origin is tested first, so a transfer whose origin and destination both match counts
            // only as sent.
            if (ehRemOrig)
            {
                dtRowOrig = classes.utils.getLinhaTBL(tblRetorn, "CODIGO", drReman["CODIG_CONTA"].ToString());
                if (dtRowOrig != null)
                {
                    // The sent amount is recorded only if the account already has a row; otherwise
                    // the account side of the transfer is skipped.
                    dtRowOrig["VALOR_ENVIA"] = (Funcoes.StrToCurr(dtRowOrig["VALOR_ENVIA"].ToString()) + Funcoes.StrToCurr(drReman["VALOR"].ToString())).ToString();
                    AdicLinha = true;
                }

                // A type "D" account also books the transfer on row "1": it is added to that row's
                // sent amount and subtracted from its balance directly, because the recalculation
                // below covers only the transfer's own account.
                if (tipContOrig.Equals("D"))
                {
                    dtRowOrig = classes.utils.getLinhaTBL(tblRetorn, "CODIGO", "1");
                    if (dtRowOrig != null)
                    {
                        dtRowOrig["VALOR_ENVIA"] = (Funcoes.StrToCurr(dtRowOrig["VALOR_ENVIA"].ToString()) + Funcoes.StrToCurr(drReman["VALOR"].ToString())).ToString();
                        dtRowOrig["SALDO"] = (Funcoes.StrToCurr(dtRowOrig["SALDO"].ToString()) - Funcoes.StrToCurr(drReman["VALOR"].ToString())).ToString();
                        AdicLinha = true;
                    }
                }
            }
            else if (ehRemDest)
            {
                // On the receiving side a missing account row is created from the transfer itself.
                dtRowOrig = classes.utils.getLinhaTBL(tblRetorn, "CODIGO", drReman["CODIG_CONTA"].ToString());
                if (dtRowOrig == null)
                {
                    dtRowOrig = classes.utils.getLinhaTBL(dsCta.Tables[0], "CODIG_CONTA", drReman["CODIG_CONTA"].ToString());
                    // Seven values fill the columns up to VALOR_RECEB, so the received amount
                    // lands there and SALDO stays empty until the recalculation below.
                    tblRetorn.Rows.Add(new object[]{drReman["CODIG_CONTA"].ToString(), drReman["CODIG_CONTA"].ToString(), drReman["DESCRICAO"].ToString(), tipContOrig,
                                                    "0,00", "0,00", drReman["VALOR"].ToString()});
                }
                else
                    dtRowOrig["VALOR_RECEB"] = (Funcoes.StrToCurr(dtRowOrig["VALOR_RECEB"].ToString()) + Funcoes.StrToCurr(drReman["VALOR"].ToString())).ToString();

                // Type "D" transfers are mirrored on row "1" as received; if that row does not
                // exist it is created with the label "Vantagens", type "V", and both received
                // amount and balance set to the transfer value.
                if (tipContOrig.Equals("D"))
                {
                    dtRowOrig = classes.utils.getLinhaTBL(tblRetorn, "CODIGO", "1");
                    if (dtRowOrig == null)
                    {
                        dtRowOrig = classes.utils.getLinhaTBL(dsCta.Tables[0], "CODIG_CONTA", drReman["CODIG_CONTA"].ToString());

                        tblRetorn.Rows.Add(new object[]{"1", "1", "Vantagens", "V",
                                                        "0,00", "0,00", drReman["VALOR"].ToString(), drReman["VALOR"].ToString()});
                    }
                    else
                    {
                        dtRowOrig["VALOR_RECEB"] = (Funcoes.StrToCurr(dtRowOrig["VALOR_RECEB"].ToString()) + Funcoes.StrToCurr(drReman["VALOR"].ToString())).ToString();
                        dtRowOrig["SALDO"] = (Funcoes.StrToCurr(dtRowOrig["SALDO"].ToString()) + Funcoes.StrToCurr(drReman["VALOR"].ToString())).ToString();
                    }
                }

                // Any transfer that matches as a destination marks its account for recalculation.
                AdicLinha = true;
            }

            // The balance of the transfer's account becomes original plus received minus sent, for
            // example 1000 + 200 − 300 = 900.
            if (AdicLinha)
            {
                dtRowOrig = classes.utils.getLinhaTBL(tblRetorn, "CODIGO", drReman["CODIG_CONTA"].ToString());
                if (dtRowOrig != null)
                    dtRowOrig["SALDO"] = (Funcoes.StrToCurr(dtRowOrig["VALOR_ORIGE"].ToString()) + 
                                          Funcoes.StrToCurr(dtRowOrig["VALOR_RECEB"].ToString()) -  
                                          Funcoes.StrToCurr(dtRowOrig["VALOR_ENVIA"].ToString())).ToString("n");
            }
            
        }

        tblReman.Dispose();

        dsCta.Dispose();

        return tblRetorn;
    }

    /// <summary>
    /// Loads the transfers of the current payroll code. With a null table the rows are bound to
    /// listReman; otherwise the loaded table is returned through the ref parameter. Both paths then
    /// reset the enabled state of the delete and new-transfer buttons.
    /// </summary>
    void carrRemanej(ref DataTable tblRetorn, bool porUO)
    {
        btnDelReman.Enabled = false;

        // The same list serves as the select list and the group by; the per-unit list below leaves
        // out the sector columns and sector descriptions.
        string groupBy = "REM.CODIG_FOLHA, REM.CODIG_PJATV, REM.EMPRE_SERVI, REM.AUTOM_REMAN, SEC1.DESCR_SECRE, REM.SETOR_SERVI, ST1.DESCR_SETOR,REM.CODIG_CONTA, REM.PJATV_DESTI, REM.SECRE_DESTI, SEC2.DESCR_SECRE, REM.SETOR_DESTI, ST2.DESCR_SETOR";

        if (porUO)
            groupBy = "REM.CODIG_FOLHA, REM.CODIG_PJATV, REM.EMPRE_SERVI, REM.AUTOM_REMAN, SEC1.DESCR_SECRE, REM.CODIG_CONTA, REM.PJATV_DESTI, REM.SECRE_DESTI, SEC2.DESCR_SECRE";


        // The aliases DE, PARA and DESCR_SETOR2 are added only to the select list, so the group by
        // still uses the plain column names and the two sector descriptions get different names.
        // The sector joins remain in per-unit mode, so rows still need matching sector entries.
        string sql = "select " + groupBy.Replace("SEC1.DESCR_SECRE", "SEC1.DESCR_SECRE as DE").
                     Replace("SEC2.DESCR_SECRE","SEC2.DESCR_SECRE as PARA").
                     Replace("ST2.DESCR_SETOR","ST2.DESCR_SETOR as DESCR_SETOR2")+", sum(REM.VALOR_REMAN) as VALOR from " +
                    "INTEG_REM REM join INTEG_SECRETARIA SEC1 on REM.EMPRE_SERVI = SEC1.CODIG_SECRE join INTEG_SECRETARIA SEC2 on REM.SECRE_DESTI = SEC2.CODIG_SECRE " +
                    "join INTEG_SETOR ST1 on REM.SETOR_SERVI = ST1.CODIG_SETOR join INTEG_SETOR ST2 on REM.SETOR_DESTI = ST2.CODIG_SETOR where ";
        
        // The payroll code is read from FIntResum's current field rather than passed in.
        sql += "REM.CODIG_FOLHA = '" + FIntResum.fieldByName("CODIG_FOLHA",false).Value.ToString() + "'";

        // Only the grid path can restrict the list to rows with AUTOM_REMAN "2", and it does so
        // unless rbRem_Tod is checked.
        if (!(rbRem_Tod.Checked)
         && (tblRetorn == null))
            sql += " and REM.AUTOM_REMAN = '2'";

        sql += " group by " + groupBy;

        DataSet dsReman = FIntResum.getDataSet(sql);

        DataSet dsCta = FIntResum.getDataSet("select * from INTEG_CTA");

        // DESCRICAO is filled below with each transfer account's description from INTEG_CTA.
        dsReman.Tables[0].Columns.Add("DESCRICAO");

        DataRow drConta;

        int SetorServi;

        foreach (DataRow drReman in dsReman.Tables[0].Rows)
        {
            drConta = classes.utils.getLinhaTBL(dsCta.Tables[0], "CODIG_CONTA", drReman["CODIG_CONTA"].ToString());
            drReman["DESCRICAO"] = drConta["DESCR_CONTA"].ToString();

            // In per-sector mode DE and PARA are rebuilt as formatted project, unit description
            // and sector description; in per-unit mode no sector columns are selected.
            if (!porUO)
            {
                drReman["DE"] = Funcoes.FmtPjtAtiv(drReman["CODIG_PJATV"].ToString()) + " " + drReman["DE"].ToString() + " - " + drReman["DESCR_SETOR"].ToString();
                drReman["PARA"] = Funcoes.FmtPjtAtiv(drReman["PJATV_DESTI"].ToString()) + " " + drReman["PARA"].ToString() + " - " + drReman["DESCR_SETOR2"].ToString();
            }

            // For rows with AUTOM_REMAN "1", VALOR is replaced by the origin's current total of
            // that account. Every event selected has CONTA_EVENT equal to the account, so they
            // merge into one row keyed by it, and Rows[0] holds that total.
            if (drReman["AUTOM_REMAN"].ToString().Equals("1"))
            {
                // A sector of 0 makes getTblLct total the whole unit, matching the per-unit
                // grouping.
                SetorServi = 0;
                if (!porUO)
                   SetorServi = Funcoes.StrToInt(drReman["SETOR_SERVI"].ToString());

                DataTable tblTotUO = getTblLct(Funcoes.StrToInt(drReman["CODIG_PJATV"].ToString()), true, 
                                               Funcoes.StrToInt(drReman["EMPRE_SERVI"].ToString()), SetorServi,
                                               "TP.CONTA_EVENT = '" + drReman["CODIG_CONTA"].ToString() + "'", FIntResum.fieldByName("CODIG_FOLHA",false).Value.ToString(), "0");

                if (tblTotUO.Rows.Count > 0)
                {
                    drReman["VALOR"] = tblTotUO.Rows[0]["SALDO"].ToString();
                    tblTotUO.Dispose();
                }
            }

        }

        // In the ref path the loaded table is returned undisposed, because the caller reads its
        // rows.
        if (tblRetorn != null)
            tblRetorn = dsReman.Tables[0];
        else
        {
            // The key and description columns stay in the bound table for later lookups but are
            // hidden, leaving account, DE, PARA and value visible.
            listReman.DataSource = dsReman.Tables[0];

            listReman.Columns["CODIG_FOLHA"].Visible = false;
            listReman.Columns["CODIG_PJATV"].Visible = false;
            listReman.Columns["SETOR_SERVI"].Visible = false;
            listReman.Columns["CODIG_CONTA"].Visible = false;
            listReman.Columns["PJATV_DESTI"].Visible = false;
            listReman.Columns["SETOR_DESTI"].Visible = false;
            listReman.Columns["DESCR_SETOR"].Visible = false;
            listReman.Columns["DESCR_SETOR2"].Visible = false;
            listReman.Columns["EMPRE_SERVI"].Visible = false;
            listReman.Columns["AUTOM_REMAN"].Visible = false;
            listReman.Columns["SECRE_DESTI"].Visible = false;

            listReman.Columns["DESCRICAO"].HeaderText = "Lançamento";
            listReman.Columns["DESCRICAO"].Width = 140;
            listReman.Columns["DESCRICAO"].DisplayIndex = 2;

            listReman.Columns["DE"].HeaderText = "De";
            listReman.Columns["DE"].Width = 230;
            listReman.Columns["PARA"].HeaderText = "Para";
            listReman.Columns["PARA"].Width = 230;

            listReman.Columns["VALOR"].HeaderText = "Valor";
            listReman.Columns["VALOR"].Width = 100;
            listReman.Columns["VALOR"].SortMode = DataGridViewColumnSortMode.NotSortable;
            listReman.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listReman.Columns["VALOR"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            listReman.Columns["VALOR"].DefaultCellStyle.Format = "n";

            dsReman.Dispose();
        }

        // This checks the grid whichever path ran, so after the ref path the delete button
        // reflects the last list that was bound.
        if (listReman.Rows.Count > 0)
        {
            btnDelReman.Enabled = true;
        }

        // A selected payroll with status "2" disables both buttons; any other status enables new
        // transfers, and with no selected payroll the new-transfer button keeps its previous
        // state.
        if (listFol.CurrentRow != null)
            if (listFol.CurrentRow.Cells["STATU_FOLHA"].Value.ToString().Equals("2"))
            {
                btnDelReman.Enabled = false;
                btnNovReman.Enabled = false;
            }
            else
                btnNovReman.Enabled = true;

        dsCta.Dispose();
    }

    /// <summary>
    /// Fills listPjtAtv_UO only when it is empty. The list combines the unit/sector pairs found in
    /// the summary, transfer destinations not yet listed, and destinations of positive transfers.
    /// </summary>
    void exibPjtAtv_UO()
    {
        if (listPjtAtv_UO.Rows.Count > 0)
            return;

        classes.utils.inicParada("Aguarde, montando os lançamentos contábeis...");

        // The same column list is used for select and group by, which yields distinct rows.
        string ColunasTrab = "PJATUO.CODIG_PJATV, PJATUO.PRINC_PJATV, RF.SETOR_SERVI, ST.DESCR_SETOR, RF.EMPRE_SERVI, SEC.DESCR_SECRE, SEC.SITUA_SECRE";

        string sql = "select " + ColunasTrab + " from INTEG_RESUMO RF join INTEG_SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                     "join INTEG_PRJATIV_UO PJATUO on SEC.CODIG_SECRE = PJATUO.CODIG_SECRE join INTEG_SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                     "where RF.CODIG_FOLHA = '" + FUltFolClic.ToString() + "' group by " + ColunasTrab;

        sql += " order by RF.SETOR_SERVI, RF.EMPRE_SERVI";

        DataSet dsPrUO;
        dsPrUO = FIntResum.getDataSet(sql);

        // The two arrays are parallel: each name in DescColDest is read from the INTEG_REM query
        // and written to the column at the same position in DescColOrig, and the first two or
        // three positions are the lookup keys.
        string[] DescColDest = {"PJATV_DESTI", "SECRE_DESTI", "SETOR_DESTI", "DESCR_SECRE", 
                                "SITUA_SECRE", "DESCR_SETOR", "UNCON_SECRE", "PRINC_PJATV", "DESCR_UNCON"};
        string[] DescColOrig = {"CODIG_PJATV", "EMPRE_SERVI", "SETOR_SERVI", "DESCR_SECRE", 
                                "SITUA_SECRE", "DESCR_SETOR", "UNCON_SECRE", "PRINC_PJATV", "DESCR_UNCON"};
        // rbEmpenAgrUO decides whether an existing row is matched on project and unit only, or on
        // project, unit and sector.
        addDestInexis(ref dsPrUO, DescColDest, DescColOrig, rbEmpenAgrUO.Checked);

        sql = "select REM.PJATV_DESTI as CODIG_PJATV, REM.SETOR_DESTI as SETOR_SERVI, ST.DESCR_SETOR, REM.SECRE_DESTI as EMPRE_SERVI, SEC.DESCR_SECRE, SEC.SITUA_SECRE, REM.VALOR_REMAN from INTEG_REM REM " +
              "left join INTEG_SECRETARIA SEC on REM.SECRE_DESTI = SEC.CODIG_SECRE join INTEG_SETOR ST on REM.SETOR_SERVI = ST.CODIG_SETOR where REM.CODIG_FOLHA = '" + FUltFolClic.ToString() + "' " +
              "group by REM.PJATV_DESTI, REM.SETOR_DESTI, ST.DESCR_SETOR, REM.SECRE_DESTI, SEC.DESCR_SECRE, SEC.SITUA_SECRE, REM.VALOR_REMAN order by REM.SETOR_DESTI, REM.SECRE_DESTI";

        DataSet dsPrUO2 = FIntResum.getDataSet(sql);

        // Rows imported from this query get PRINC_PJATV "2", so exibListLctoAtual treats them as
        // non-principal and shows only what they received.
        dsPrUO2.Tables[0].Columns.Add("PRINC_PJATV");

        foreach (DataRow drPjtAtv_UO in dsPrUO2.Tables[0].Rows)
        {
            drPjtAtv_UO["PRINC_PJATV"] = "2";

            // Only transfers with a positive value are imported, and only if their project and
            // unit pair is not already in the list.
            if (Funcoes.StrToCurr(drPjtAtv_UO["VALOR_REMAN"].ToString()) > 0)
                if (classes.utils.getLinhaTBL(dsPrUO.Tables[0],"CODIG_PJATV","EMPRE_SERVI",drPjtAtv_UO["CODIG_PJATV"].ToString(),drPjtAtv_UO["EMPRE_SERVI"].ToString()) == null)
                    dsPrUO.Tables[0].ImportRow(drPjtAtv_UO);
        }

        dsPrUO2.Dispose();

        // The sort takes effect when ToTable copies the view, and that sorted copy is what gets
        // bound.
        dsPrUO.Tables[0].DefaultView.Sort = "CODIG_PJATV, EMPRE_SERVI, SETOR_SERVI";

        // Columns are cleared so the grid regenerates them from the new table before they are
        // formatted.
        listPjtAtv_UO.Columns.Clear();
        listPjtAtv_UO.DataSource = dsPrUO.Tables[0].DefaultView.ToTable();
        listPjtAtv_UO.Columns["SITUA_SECRE"].Visible = false;
        listPjtAtv_UO.Columns["SETOR_SERVI"].Visible = false;
        listPjtAtv_UO.Columns["PRINC_PJATV"].Visible = false;
        listPjtAtv_UO.Columns["DESCR_SETOR"].HeaderText = "Subdivisão";
        listPjtAtv_UO.Columns["DESCR_SETOR"].Width = 250;

        listPjtAtv_UO.Columns["CODIG_PJATV"].HeaderText = "Proj/Ativ";
        listPjtAtv_UO.Columns["CODIG_PJATV"].Width = 60;
        listPjtAtv_UO.Columns["CODIG_PJATV"].DefaultCellStyle.Format = "N0";

        listPjtAtv_UO.Columns["EMPRE_SERVI"].HeaderText = "Cód.UO";
        listPjtAtv_UO.Columns["EMPRE_SERVI"].Width = 60;

        listPjtAtv_UO.Columns["DESCR_SECRE"].HeaderText = "Descrição da Unidade Orçamentária";
        listPjtAtv_UO.Columns["DESCR_SECRE"].Width = 350;

        classes.utils.finalParada();

        dsPrUO.Dispose();

        listPjtAtv_UO.Focus();
    }

    /// <summary>
    /// Requires listPjtAtv_UO to have a current row. The wait message is opened only if one is not
    /// already open, while finalParada is called in either case.
    /// </summary>
    void exibListLctoAtual()
    {
        if (!frmPrincipal.FTemAguarAber)
            classes.utils.inicParada("Aguarde, exibindo os lançamentos...");

        bool ehPjtPrinc;

        ehPjtPrinc = listPjtAtv_UO.CurrentRow.Cells["PRINC_PJATV"].Value.ToString().Equals("1");

        // Mode "1" gives the full table, with transfers applied, for the selected project, unit
        // and sector.
        DataTable tblTrab = getTblLct(Funcoes.StrToInt(listPjtAtv_UO.CurrentRow.Cells["CODIG_PJATV"].Value.ToString()), ehPjtPrinc,
                                      Funcoes.StrToInt(listPjtAtv_UO.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString()),
                                      Funcoes.StrToInt(listPjtAtv_UO.CurrentRow.Cells["SETOR_SERVI"].Value.ToString()), "", FIntResum.fieldByName("CODIG_FOLHA",false).Value.ToString(), "1");

        // Descending TIPO puts "V" rows before "D" rows, and rows are then ordered by account key.
        tblTrab.DefaultView.Sort = "TIPO desc, CODIGO";

        // For a principal project, row "1" shows a net value: its balance minus the sum of all "D"
        // balances. For example, 5000 − (800 + 200) = 4000, labeled with "(Liq)".
        if (ehPjtPrinc)
        {
            double SldLiq = 0;
            foreach (DataRow drc in tblTrab.Rows)
                if (drc["TIPO"].ToString().Equals("D"))
                    SldLiq += Funcoes.StrToCurr(drc["SALDO"].ToString());
            DataRow drVant = classes.utils.getLinhaTBL(tblTrab,"CODIGO","1");

            if (drVant != null)
            {
                drVant["DESCRICAO"] = drVant["DESCRICAO"].ToString() + " (Liq)";
                drVant["SALDO"] = (Funcoes.StrToCurr(drVant["SALDO"].ToString()) - SldLiq).ToString();
            }
        }

        // ToTable copies the rows in view order, so the grid shows the sorted rows.
        tblTrab = tblTrab.DefaultView.ToTable();
        listRPMLctoAtual.DataSource = tblTrab;

        // Sorting is turned off on every column, and the four value columns are right-aligned and
        // formatted as numbers.
        for (int i = 0; i < listRPMLctoAtual.Columns.Count; i++)
        {
            listRPMLctoAtual.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            if ((listRPMLctoAtual.Columns[i].Name.Equals("VALOR_ORIGE")) ||
                (listRPMLctoAtual.Columns[i].Name.Equals("VALOR_ENVIA")) ||
                (listRPMLctoAtual.Columns[i].Name.Equals("VALOR_RECEB")) ||
                (listRPMLctoAtual.Columns[i].Name.Equals("SALDO")))
            {
                listRPMLctoAtual.Columns[i].Width = 105;
                listRPMLctoAtual.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listRPMLctoAtual.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                listRPMLctoAtual.Columns[i].DefaultCellStyle.Format = "n";
            }
        }
        listRPMLctoAtual.Columns["CODIGO"].Visible = false;
        listRPMLctoAtual.Columns["CODIG_EVENT"].Visible = false;

        listRPMLctoAtual.Columns["DESCRICAO"].HeaderText = "TOTALIZAÇÃO POR CONTA";
        listRPMLctoAtual.Columns["DESCRICAO"].Width = 250;

        listRPMLctoAtual.Columns["TIPO"].HeaderText = "Tp";
        listRPMLctoAtual.Columns["TIPO"].Width = 30;
        
        listRPMLctoAtual.Columns["VALOR_ORIGE"].HeaderText =   "Valor Original";
        listRPMLctoAtual.Columns["VALOR_ENVIA"].HeaderText =   "Remanejado";
        listRPMLctoAtual.Columns["VALOR_RECEB"].HeaderText =   "Recebido";
        listRPMLctoAtual.Columns["SALDO"].HeaderText =         "Saldo da Conta";

        tblTrab.Dispose();

        classes.utils.finalParada();
    }

    /// <summary>
    /// Adds to the first table of dsOrig the destinations from INTEG_REM that are not already
    /// present, compared on the key columns at the start of the arrays.
    /// </summary>
    void addDestInexis(ref DataSet dsOrig, string[] DescrDe, string[] DescrPara, bool ehPorUO)
    {
        // Carrega PjAtiv/secre de destino que ainda não estão na lista
        string sql = "";
        // The DescrDe names form both the select list and the group by, so DescrDe must not be
        // empty before the trailing comma is removed.
        foreach (string s in DescrDe)
            sql += s + ", "; 
        sql = sql.Remove(sql.Length - 2);

        sql = "select " + sql + " from INTEG_REM REM join INTEG_SECRETARIA SEC on REM.SECRE_DESTI = SEC.CODIG_SECRE join INTEG_PRJATIV_UO PJATUO on SEC.CODIG_SECRE = PJATUO.CODIG_SECRE " +
              "left join INTEG_UC UC on SEC.UNCON_SECRE = UC.CODIG_UNCON join INTEG_SETOR ST on REM.SETOR_DESTI = ST.CODIG_SETOR where REM.CODIG_FOLHA = '" + FUltFolClic.ToString() + "' group by " + sql;
        DataSet dsPjSec = FIntResum.getDataSet(sql);

        string[] DescrDeTemp, valBuscTemp;
        // Per-unit mode compares only the first two keys, so destinations that differ only by
        // sector share a key; otherwise the sector is compared too.
        DescrDeTemp = new string[]{DescrPara[0], DescrPara[1]};

        if (!(ehPorUO))
            DescrDeTemp = new string[]{DescrPara[0], DescrPara[1], DescrPara[2]};

        valBuscTemp = new string[DescrDeTemp.Length];
        DataRow drColNova;
        foreach (DataRow drPjSec in dsPjSec.Tables[0].Rows)
        {
            // Values are read by the source names in DescrDe and compared with the target columns
            // named at the same positions in DescrPara.
            for (int i = 0; i < DescrDeTemp.Length; i++)
                valBuscTemp[i] = drPjSec[DescrDe[i]].ToString();

            drColNova = classes.utils.getLinhaTBL(dsOrig.Tables[0], DescrDeTemp, valBuscTemp);

            if (drColNova == null)
            // Não achou a linha, cria!
            {
                drColNova = dsOrig.Tables[0].NewRow();
                // Only columns that exist in the target are copied; for example, with the list
                // built in exibPjtAtv_UO, UNCON_SECRE and DESCR_UNCON are skipped.
                for (int i = 0; i < DescrPara.Length; i++)
                    if (comum.Funcoes.columExist(dsOrig.Tables[0], DescrPara[i]))
                        drColNova[DescrPara[i]] = drPjSec[DescrDe[i]].ToString();

                dsOrig.Tables[0].Rows.Add(drColNova);
                // Each added row is committed right away, before the next destination row is
                // checked.
                dsOrig.Tables[0].AcceptChanges();
            }
        }

        dsPjSec.Dispose();
    }
}
