/*
 * Builds the remuneration data for one worker, one event table at a time. The table is named by
 * codTbl, such as "S-1210" or a code starting with "S-120". getTblRemunera takes the worker's
 * payroll summary rows and numbers the bonds by admission date. It returns a header table of
 * payment groups and replaces the caller's item table through a ref parameter. Along the way it
 * handles 13th-salary, vacation-adjustment, age-65 and per-diem cases. For "S-1210" it also
 * rebuilds the instance fields FTblReceit, FTblTpRend and FTblPensRec, which keep their contents
 * after the call. getCodReceit chooses the code and income type used in those three tables.
 */
using System;

using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;

using comum;
using classes = Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;

namespace Folha
{
    public partial class ESocial : SYRELINClassBD
    {
        /// <summary>
        /// Picks the code from TIPO_REMUN: "5" and "9" each have their own code, and any other
        /// value falls back to the default. tpRend is always overwritten: "12" for TIPO_FOLHA "3",
        /// "13" for "4", otherwise "11". Example: TIPO_REMUN "9" with TIPO_FOLHA "3" returns
        /// "058806" and sets tpRend to "12".
        /// </summary>
        string getCodReceit(DataRow reg, ref string tpRend)
        {
            string codRec = "056107";
            if (reg["TIPO_REMUN"].ToString().Equals("5"))
                codRec = "353301";
            else if (reg["TIPO_REMUN"].ToString().Equals("9"))
                codRec = "058806";
            tpRend = "11";
            if (reg["TIPO_FOLHA"].ToString().Equals("3"))
                tpRend = "12";
            else if (reg["TIPO_FOLHA"].ToString().Equals("4"))
                tpRend = "13";
            return codRec;
        }

        /// <summary>
        /// Returns tbl2 with one header row per distinct CODIG_FOLHA/CODIG_RESUM pair, plus an
        /// optional "DIARIAS" row. tblItens is replaced with a new table of event items whose
        /// DESCR_PGTO matches the header rows. Several paths read regsComplServ[0], so a non-empty
        /// array is expected. perApuracao and mes1200 are month strings that get "01/" prepended
        /// before being parsed as dates.
        /// </summary>
        DataTable getTblRemunera(string codTbl, DataRow[] regsComplServ, ref DataTable tblItens, string mes1200, string perApuracao)
        {
            // eh13 stays true only when every row has SUBTP_FOLHA "3". An empty array also leaves
            // it true.
            bool eh13 = true;
            foreach (DataRow regComplServ in regsComplServ)
            {
                if (!regComplServ["SUBTP_FOLHA"].ToString().Equals("3"))
                {
                    eh13 = false;
                    break;
                }
            }
            // A mes1200 starting with "13" sets ehJuroFolha. mAux swaps that prefix for "12" so it
            // can be parsed as a date for the age check, e.g. "13/yyyy" becomes "12/yyyy".
            bool ehJuroFolha = mes1200.StartsWith("13");
            string mAux = mes1200;
            if (ehJuroFolha)
                mAux = "12" + mAux.Remove(0, 2);
            // tbl holds one row per bond with its ORDEM. It is used to number the bonds and to
            // build the chv suffix, and it is not returned.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("ORDEM");
            tbl.Columns.Add("DTADM_SERVI", typeof(DateTime));
            tbl.Columns.Add("CODIG_VINCU");
            tbl.Columns.Add("CODIG_RESUM");
            tbl.Columns.Add("TIPO_REMUN");
            tbl.Columns.Add("MES_FOLHA");
            // For S-1210 the three shared tables are recreated on each call, so rows from an
            // earlier call are dropped. Summaries with a positive stored ORDEM_RESUM are added
            // first, one per CODIG_RESUM, keeping that order.
            if (codTbl.Equals("S-1210"))
            {
                FTblReceit = new DataTable();
                FTblReceit.Columns.Add("CODIG_RECEI");
                FTblTpRend = new DataTable();
                FTblTpRend.Columns.Add("CODIG_RECEI");
                FTblTpRend.Columns.Add("TIPO_RENDI");
                FTblPensRec = new DataTable();
                FTblPensRec.Columns.Add("CODIG_RECEI");
                FTblPensRec.Columns.Add("TIPO_RENDI");
                FTblPensRec.Columns.Add("CODIG_EVENT");
                FTblPensRec.Columns.Add("VALOR_EVENT");
                foreach (DataRow regComplServ in regsComplServ)
                {
                    if (classes.utils.getLinhaTBL(tbl, "CODIG_RESUM", regComplServ["CODIG_RESUM"].ToString()) == null)
                        if (Funcoes.StrToInt(regComplServ["ORDEM_RESUM"].ToString()) > 0)
                            tbl.Rows.Add(new object[] { regComplServ["ORDEM_RESUM"].ToString(), regComplServ["DTADM_SERVI"].ToString(),
                                regComplServ["CODIG_VINCU"].ToString(), regComplServ["CODIG_RESUM"].ToString(), regComplServ["TIPO_REMUN"].ToString(),
                                regComplServ["MES_FOLHA"].ToString() });
                }
            }
            // tAux holds the TIPO_REMUN of the latest S-1210 row. For other tables it stays "0"
            // until the loop at the header stage overwrites it.
            string tAux = "0";
            foreach (DataRow regComplServ in regsComplServ)
            {
                if (codTbl.Equals("S-1210"))
                {
                    tAux = regComplServ["TIPO_REMUN"].ToString();
                    string tRend = "";
                    string sAux = getCodReceit(regComplServ, ref tRend);
                    // Receipt codes, and (code, income type) pairs, are collected without
                    // duplicates.
                    if (classes.utils.getLinhaTBL(FTblReceit, "CODIG_RECEI", sAux) == null)
                        FTblReceit.Rows.Add(new object[] { sAux });
                    if (classes.utils.getLinhaTBL(FTblTpRend, "CODIG_RECEI", "TIPO_RENDI", sAux, tRend) == null)
                        FTblTpRend.Rows.Add(new object[] { sAux, tRend });
                }
                // A bond not yet in tbl is added with ORDEM "0". For S-1210, once tbl has rows, a
                // new bond is only added if some row already matches the current tAux and
                // MES_FOLHA.
                bool ehNewTbl = classes.utils.getLinhaTBL(tbl, "CODIG_VINCU", regComplServ["CODIG_VINCU"].ToString()) == null;
                if (codTbl.Equals("S-1210") && ehNewTbl)
                    if (tbl.Rows.Count > 0)
                        ehNewTbl = (classes.utils.getLinhaTBL(tbl, "TIPO_REMUN", "MES_FOLHA",
                            tAux, regComplServ["MES_FOLHA"].ToString()) != null);
                if (ehNewTbl)
                    tbl.Rows.Add(new object[] { "0", regComplServ["DTADM_SERVI"].ToString(), regComplServ["CODIG_VINCU"].ToString(), regComplServ["CODIG_RESUM"].ToString(), tAux,
                        regComplServ["MES_FOLHA"].ToString()});
            }
            // Bonds listed for the same CPF in the "DUPVC_GERAL" XML kept in memory are appended
            // with ORDEM "0" when absent. Only five values are given, so their MES_FOLHA stays
            // empty.
            int vlrAux = 0;
            string sXML = classes.infoBD.frmPrin.getXMLMemor("DUPVC_GERAL", ref vlrAux);
            if (!sXML.Equals(""))
            {
                DataSet dsAux = Funcoes.getDsXML(sXML);
                if (dsAux.Tables[0].Rows.Count > 0)
                {
                    // Single quotes in the CPF are doubled because the value is embedded in a
                    // DataTable.Select filter expression.
                    DataRow[] regsAux = dsAux.Tables[0].Select("CPF_SERVI = '" + regsComplServ[0]["CPF_SERVI"].ToString().Replace("'", "''") + "'");
                    foreach (DataRow regAux in regsAux)
                        if (classes.utils.getLinhaTBL(tbl, "CODIG_VINCU", regAux["CODIG_VINCU"].ToString()) == null)
                            tbl.Rows.Add(new object[]
                            {
                                "0", regAux["DTADM_SERVI"].ToString(), regAux["CODIG_VINCU"].ToString(), regAux["CODIG_RESUM"].ToString(), tAux
                            });
                }
                dsAux.Dispose();
            }
            // With two or more bonds, the rows are sorted by admission date and then bond. Rows
            // with ORDEM "0" are numbered from 1 in that order, and rows with a positive ORDEM
            // keep their value. Example: two unnumbered bonds admitted in different years get "1"
            // (earlier) and "2".
            if (tbl.Rows.Count > 1)
            {
                tbl.DefaultView.Sort = "DTADM_SERVI, CODIG_VINCU";
                tbl = tbl.DefaultView.ToTable();
                int vlrOrdem = 1;
                Remun2Vinc obj;
                bool ehLoop = false;
                foreach (DataRow rowOrdem in tbl.Rows)
                    if (Funcoes.StrToInt(rowOrdem["ORDEM"].ToString()) == 0)
                    {
                        rowOrdem["ORDEM"] = vlrOrdem.ToString();
                        // For codes starting with "S-120", a new number is saved in Remun2Vinc
                        // only when setVlrObjChave finds no record for that CODIG_RESUM. Existing
                        // records are left as they are.
                        if (codTbl.StartsWith("S-120"))
                        {
                            obj = new Remun2Vinc();
                            obj.fieldByName("CODIG_RESUM", false).Value = rowOrdem["CODIG_RESUM"].ToString();
                            if (!obj.setVlrObjChave())
                            {
                                obj = new Remun2Vinc();
                                obj.fieldByName("CODIG_RESUM", false).Value = rowOrdem["CODIG_RESUM"].ToString();
                                obj.fieldByName("ORDEM_RESUM", false).Value = vlrOrdem.ToString();
                                obj.ExecBco.alterBD(obj.montSQLInsercObj(obj, ref ehLoop));
                            }
                            obj = null;
                        }
                        vlrOrdem++;
                    }
            }
            DataTable tbl2 = new DataTable();
            tbl2.Columns.Add("CODIG_RESUM");
            tbl2.Columns.Add("CODIG_VINCU");
            tbl2.Columns.Add("CODIG_RPMST");
            tbl2.Columns.Add("DATA_PGTO");
            tbl2.Columns.Add("COMPE_REFER");
            tbl2.Columns.Add("DESCR_PGTO");
            tbl2.Columns.Add("TIPO_REMUN");
            tbl2.Columns.Add("TIPO_FOLHA");
            tbl2.Columns.Add("SUBTP_FOLHA");
            // reg is a "|"-delimited list of folha_resumo keys already turned into header rows.
            // Because it starts with "|", the Contains check with delimiters on both sides cannot
            // match part of a longer key.
            string reg = "|";
            tblItens = new DataTable();
            tblItens.Columns.Add("DESCR_PGTO");
            tblItens.Columns.Add("CODIG_EVENT");
            tblItens.Columns.Add("TIPO_EVENT");
            tblItens.Columns.Add("QUANT_EVENT");
            tblItens.Columns.Add("VALOR_EVENT");
            tblItens.Columns.Add("TIPO_REMUN");
            DateTime dIni = Funcoes.StrToDate("01/" + perApuracao);
            DateTime dFim = dIni.AddMonths(1).AddDays(-1);
            DataTable tblAjusFerias = new DataTable();
            tblAjusFerias.Columns.Add("MATRICULA");
            tblAjusFerias.Columns.Add("DESCR_PGTO");
            tblAjusFerias.Columns.Add("TIPO_REMUN");
            tblAjusFerias.Columns.Add("CODIG_FOLHA");
            DataRow row, row2, row3;
            string sAux2;
            string vlr = "";
            string vlrEsoc = "";
            string chv;
            DateTime dIniFer13 = DateTime.MinValue;
            double vlrIsent = 0;
            double vlrDescIsent = 0;
            // The limit used for the age-65 split. It stays 0 when the DEDUC_65 variable returns
            // null.
            string vlrDeduc65 = classes.infoBD.frmPrin.getVlrVar("DEDUC_65");
            if (vlrDeduc65 != null)
                vlrIsent = Funcoes.StrToCurr(vlrDeduc65);
            foreach (DataRow regComplServ in regsComplServ)
            {
                sAux2 = regComplServ["CODIG_FOLHA"].ToString() + "_" + regComplServ["CODIG_RESUM"].ToString();
                chv = "";
                // chv becomes "_" plus the bond's ORDEM, but only when there are several bonds or
                // the table is S-1210. It is passed to every getDescrPgto call, so header and item
                // lookups use the same description.
                if (tbl.Rows.Count > 1 || codTbl.Equals("S-1210"))
                {
                    row = classes.utils.getLinhaTBL(tbl, "CODIG_RESUM", regComplServ["CODIG_RESUM"].ToString());
                    if (row != null)
                        if (Funcoes.StrToInt(row["ORDEM"].ToString()) > 0)
                            chv = "_" + row["ORDEM"].ToString();
                }
                if (!reg.Contains("|" + sAux2 + "|"))
                {
                    // A non-empty PGTO_FOLHA is normalised to dd/MM/yyyy and written back into the
                    // caller's row as DATA_PGTO.
                    if (!regComplServ["PGTO_FOLHA"].ToString().Equals(""))
                        regComplServ["DATA_PGTO"] = Funcoes.StrToDate(regComplServ["PGTO_FOLHA"].ToString()).ToString("dd/MM/yyyy");
                    // dIniFer13 takes the payment date of the first row whose TIPO_FOLHA starts
                    // with "1". Later rows without a payment date copy it, so row order matters.
                    // An empty date seen before such a row gets DateTime.MinValue formatted
                    // instead.
                    if (regComplServ["TIPO_FOLHA"].ToString().StartsWith("1") && dIniFer13 == DateTime.MinValue)
                        dIniFer13 = Funcoes.StrToDate(regComplServ["DATA_PGTO"].ToString());
                    if (regComplServ["DATA_PGTO"].ToString().Equals(""))
                        regComplServ["DATA_PGTO"] = dIniFer13.ToString("dd/MM/yyyy");
                    row = tbl2.NewRow();
                    row["CODIG_RESUM"] = regComplServ["CODIG_RESUM"].ToString();
                    row["CODIG_VINCU"] = regComplServ["CODIG_VINCU"].ToString();
                    row["CODIG_RPMST"] = regComplServ["CODIG_RPMST"].ToString();
                    row["DATA_PGTO"] = regComplServ["DATA_PGTO"].ToString();
                    row["COMPE_REFER"] = regComplServ["MES_FOLHA"].ToString();
                    // Payroll type "3" replaces the first two characters of MES_FOLHA with "13" in
                    // the competence.
                    if (regComplServ["TIPO_FOLHA"].ToString().Equals("3"))
                        row["COMPE_REFER"] = "13" + regComplServ["MES_FOLHA"].ToString().Substring(2);
                    row["DESCR_PGTO"] = getDescrPgto(codTbl, regComplServ, perApuracao, "", chv);
                    if (codTbl.Equals("S-1210"))
                        row["TIPO_REMUN"] = regComplServ["TIPO_REMUN"].ToString();
                    else
                        row["TIPO_REMUN"] = getTpPgto(codTbl);
                    tAux = row["TIPO_REMUN"].ToString();
                    // Rows with TIPO_FOLHA starting with "4" are queued in tblAjusFerias, and
                    // their items come later from getTblFeriasAjust. If the competence differs
                    // from perApuracao after both go through Funcao.soNumero, the soNumero form of
                    // perApuracao is used.
                    if (regComplServ["TIPO_FOLHA"].ToString().StartsWith("4"))
                    {
                        tblAjusFerias.Rows.Add(new object[]
                        {
                            regComplServ["CODIG_VINCU"].ToString(), row["DESCR_PGTO"].ToString(), tAux, regComplServ["CODIG_FOLHA"].ToString()
                        });
                        if (!Funcao.soNumero(row["COMPE_REFER"].ToString()).Equals(Funcao.soNumero(perApuracao)))
                            row["COMPE_REFER"] = Funcao.soNumero(perApuracao);
                    }
                    row["TIPO_FOLHA"] = regComplServ["TIPO_FOLHA"].ToString();
                    row["SUBTP_FOLHA"] = regComplServ["SUBTP_FOLHA"].ToString();
                    tbl2.Rows.Add(row);
                    reg += sAux2 + "|";
                }
                string sAux = regComplServ["CODIG_EVENT"].ToString();
                // For S-1210, events with EVVIN_TIPEV "6" are summed in FTblPensRec per code,
                // income type and event. Each new total is rounded to 2 decimals.
                if (codTbl.Equals("S-1210"))
                    if (regComplServ["EVVIN_TIPEV"].ToString().Equals("6"))
                    {
                        sAux2 = "";
                        vlrEsoc = getCodReceit(regComplServ, ref sAux2);
                        row3 = classes.utils.getLinhaTBL(FTblPensRec, new string[] { "CODIG_RECEI", "TIPO_RENDI", "CODIG_EVENT" },
                            new string[] { vlrEsoc, sAux2, sAux });
                        if (row3 == null)
                            FTblPensRec.Rows.Add(new object[] { vlrEsoc, sAux2, sAux, regComplServ["VALOR_EVENT"].ToString() });
                        else
                            row3["VALOR_EVENT"] = Math.Round(Funcoes.StrToCurr(row3["VALOR_EVENT"].ToString()) +
                                Funcoes.StrToCurr(regComplServ["VALOR_EVENT"].ToString()), 2).ToString();
                    }
                // For payroll types "5" and "3", certain EVVIN_TIPEV values swap the event code
                // for the one TipoEvento.getEvByEvVinc returns for a fixed argument.
                if (regComplServ["TIPO_FOLHA"].ToString().Equals("5"))
                    if (regComplServ["EVVIN_TIPEV"].ToString().Equals("11"))
                        sAux = TipoEvento.getEvByEvVinc(918).ToString();
                if (regComplServ["TIPO_FOLHA"].ToString().Equals("3"))
                {
                    if (regComplServ["EVVIN_TIPEV"].ToString().Equals("6"))
                        sAux = TipoEvento.getEvByEvVinc(925).ToString();
                    else if (regComplServ["EVVIN_TIPEV"].ToString().Equals("8"))
                        sAux = TipoEvento.getEvByEvVinc(922).ToString();
                    else if (regComplServ["EVVIN_TIPEV"].ToString().Equals("9"))
                        sAux = TipoEvento.getEvByEvVinc(924).ToString();
                    else if (regComplServ["EVVIN_TIPEV"].ToString().Equals("10"))
                        sAux = TipoEvento.getEvByEvVinc(923).ToString();
                    else if (regComplServ["EVVIN_TIPEV"].ToString().Equals("79"))
                        sAux = TipoEvento.getEvByEvVinc(926).ToString();
                }
                // Payroll type "4" adds no items here. Otherwise, an existing item with the same
                // description and event code gets this row's value added, without rounding.
                if (!regComplServ["TIPO_FOLHA"].ToString().Equals("4"))
                {
                    row2 = classes.utils.getLinhaTBL(tblItens, "DESCR_PGTO", "CODIG_EVENT", getDescrPgto(codTbl, regComplServ, perApuracao, "", chv), sAux.ToString());
                    if (row2 != null)
                        row2["VALOR_EVENT"] = (Funcoes.StrToCurr(row2["VALOR_EVENT"].ToString()) + Funcoes.StrToCurr(regComplServ["VALOR_EVENT"].ToString())).ToString();
                    else
                    {
                        vlrDescIsent = 0;
                        vlr = regComplServ["VALOR_EVENT"].ToString();
                        if (codTbl.Equals("S-1207"))
                        {
                            // S-1207 split for EVVIN_TIPEV "1" or "11" when the first row's birth
                            // date gives an age of 65 or more on the first day of mAux. A value
                            // above vlrIsent is split: the excess stays under the original
                            // CODIG_EVENT and vlrIsent goes under the mapped event. Example: 3000
                            // with a 2000 limit gives 1000 under the original event and 2000 under
                            // the mapped one. A value at or below the limit goes entirely to the
                            // mapped event.
                            if ("|1|11|".Contains("|" + regComplServ["EVVIN_TIPEV"].ToString() + "|"))
                            {
                                if (Funcao.calcIdade(Funcoes.StrToDate(regsComplServ[0]["DTNAS_SERVI"].ToString()), Funcoes.StrToDate("01/" + mAux)) >= 65)
                                {
                                    if (Funcoes.StrToCurr(regComplServ["VALOR_EVENT"].ToString()) > vlrIsent)
                                    {
                                        vlrDescIsent = Funcoes.StrToCurr(regComplServ["VALOR_EVENT"].ToString()) - vlrIsent;
                                        vlr = vlrIsent.ToString();
                                    }
                                    if (regComplServ["EVVIN_TIPEV"].ToString().Equals("11"))
                                        sAux = TipoEvento.getEvByEvVinc(928).ToString();
                                    else
                                        sAux = TipoEvento.getEvByEvVinc(927).ToString();
                                }
                            }
                        }
                        if (vlrDescIsent > 0)
                        {
                            row2 = tblItens.NewRow();
                            row2["DESCR_PGTO"] = getDescrPgto(codTbl, regComplServ, perApuracao, "", chv);
                            row2["CODIG_EVENT"] = regComplServ["CODIG_EVENT"].ToString();
                            row2["TIPO_EVENT"] = regComplServ["TIPO_EVENT"].ToString();
                            row2["QUANT_EVENT"] = regComplServ["QUANT_EVENT"].ToString();
                            row2["VALOR_EVENT"] = vlrDescIsent.ToString();
                            row2["TIPO_REMUN"] = tAux;
                            tblItens.Rows.Add(row2);
                        }
                        // The main item uses sAux, which may have been remapped above, and vlr,
                        // which is capped at vlrIsent when a split happened.
                        row2 = tblItens.NewRow();
                        row2["DESCR_PGTO"] = getDescrPgto(codTbl, regComplServ, perApuracao, "", chv);
                        row2["CODIG_EVENT"] = sAux;
                        row2["TIPO_EVENT"] = regComplServ["TIPO_EVENT"].ToString();
                        row2["QUANT_EVENT"] = regComplServ["QUANT_EVENT"].ToString();
                        row2["VALOR_EVENT"] = vlr;
                        row2["TIPO_REMUN"] = tAux;
                        tblItens.Rows.Add(row2);
                    }
                }
            }
            // Each queued vacation entry calls getTblFeriasAjust with the bond, the period,
            // whether the description contains "ANTEC", and the payroll code. An empty result
            // deletes the first header row with that description. Otherwise the returned events
            // become items with quantity "0".
            if (tblAjusFerias.Rows.Count > 0)
            {
                DataTable tblFeriasAjust;
                foreach (DataRow rowAux in tblAjusFerias.Rows)
                {
                    tblFeriasAjust = getTblFeriasAjust(rowAux["MATRICULA"].ToString(), perApuracao, rowAux["DESCR_PGTO"].ToString().ToUpper().Contains("ANTEC"), rowAux["CODIG_FOLHA"].ToString());
                    if (tblFeriasAjust.Rows.Count == 0)
                    {
                        row2 = classes.utils.getLinhaTBL(tbl2, "DESCR_PGTO", rowAux["DESCR_PGTO"].ToString());
                        if (row2 != null)
                        {
                            row2.Delete();
                            // AcceptChanges removes the deleted row from tbl2.Rows, so it is not
                            // part of the returned table.
                            tbl2.AcceptChanges();
                        }
                    }
                    else
                    {
                        foreach (DataRow rowAux2 in tblFeriasAjust.Rows)
                            tblItens.Rows.Add(new object[] { rowAux["DESCR_PGTO"].ToString(), rowAux2["CODIG_EVENT"].ToString(),
                                rowAux2["TIPO_EVENT"].ToString(), "0", rowAux2["VALOR_EVENT"].ToString(), rowAux["TIPO_REMUN"].ToString() });
                    }
                    tblFeriasAjust.Dispose();
                }
            }
            tblAjusFerias.Dispose();
            // Per-diem items are skipped when every row has subtype "3" or mes1200 starts with
            // "13". The query reads the first row's bond records with SITUA_PORTA other than "2"
            // and a payment date inside the mes1200 month. In multi-company mode it is also
            // filtered by FInsti's institution.
            if (!eh13 && !ehJuroFolha)
            {
                dIni = Funcoes.StrToDate("01/" + mes1200);
                dFim = dIni.AddMonths(1).AddDays(-1);
                string sSQL = "select P.CODIG_PORTA, P.EXERC_PORTA, P.DATAS_PORTA, P.DTPGT_PORTA, P.CODIG_VINCU, ST.CODIG_RPMST, (P.QUANT_PORTA*P.VALOR_PORTA) as TOTAL" +
                    " from PORTARIA P join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU" +
                    " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
                if (classes.Empresa.EhMultESoc)
                    sSQL += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE" +
                        " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                sSQL += " where";
                if (classes.Empresa.EhMultESoc)
                    sSQL += " UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString().Replace("'", "''") + "' and";
                sSQL += " P.SITUA_PORTA <> '2' and P.DTPGT_PORTA  between '" + ExecBco.getFormDatSQL(dIni) + "' and '" +
                    ExecBco.getFormDatSQL(dFim) + "' and P.CODIG_VINCU = '" + regsComplServ[0]["CODIG_VINCU"].ToString().Replace("'", "''") + "'";
                DataSet dsAux = classes.infoBD.ObjConexao.getDataSet(sSQL, ref classes.infoBD.Conn);
                // When EXCED_DIARI of the first row is positive, the first record is imported
                // twice. The second copy then carries that amount as a separate event.
                double vlrAuxEvento905 = Funcoes.StrToCurr(regsComplServ[0]["EXCED_DIARI"].ToString());
                DateTime dtPgto = DateTime.MinValue;
                double vlrEVento = 0;
                DataTable tblAux2 = dsAux.Tables[0].Clone();
                foreach (DataRow regAux in dsAux.Tables[0].Rows)
                {
                    // Records without a payment date fall back to DATAS_PORTA.
                    if (regAux["DTPGT_PORTA"].ToString().Equals(""))
                        regAux["DTPGT_PORTA"] = regAux["DATAS_PORTA"].ToString();
                    // Per-diem payment dates outside dIniFer13's month are replaced by dIniFer13.
                    // When no row had TIPO_FOLHA starting with "1", the dates are kept as they
                    // are.
                    if (dIniFer13 != DateTime.MinValue && !Funcoes.StrToDate(regAux["DTPGT_PORTA"].ToString()).ToString("MM/yyyy").Equals(dIniFer13.ToString("MM/yyyy")))
                        regAux["DTPGT_PORTA"] = dIniFer13.ToString("dd/MM/yyyy");
                    // dtPgto ends as the latest payment date, and vlrEVento as the sum of
                    // QUANT_PORTA*VALOR_PORTA over all records.
                    if (Funcoes.StrToDate(regAux["DTPGT_PORTA"].ToString()) > dtPgto)
                        dtPgto = Funcoes.StrToDate(regAux["DTPGT_PORTA"].ToString());
                    vlrEVento += Funcoes.StrToCurr(regAux["TOTAL"].ToString());
                    if (tblAux2.Rows.Count == 0)
                    {
                        tblAux2.ImportRow(regAux);
                        if (vlrAuxEvento905 > 0)
                            tblAux2.ImportRow(regAux);
                    }
                }
                // Example: totals of 300.50 and 199.50 with EXCED_DIARI 100 give 500 - 100 = 400
                // on row 0 and 100 on row 1.
                vlrEVento = Math.Round(vlrEVento, 2);
                if (vlrAuxEvento905 > 0)
                    vlrEVento -= vlrAuxEvento905;
                if (tblAux2.Rows.Count > 0)
                {
                    tblAux2.Rows[0]["CODIG_PORTA"] = TipoEvento.getEvByEvVinc(901).ToString();
                    tblAux2.Rows[0]["TOTAL"] = vlrEVento.ToString();
                    if (vlrAuxEvento905 > 0)
                    {
                        tblAux2.Rows[1]["CODIG_PORTA"] = TipoEvento.getEvByEvVinc(921).ToString();
                        tblAux2.Rows[1]["TOTAL"] = vlrAuxEvento905.ToString();
                    }
                    // The "DIARIAS" header has an empty CODIG_RESUM and the latest payment date.
                    // Its competence comes from the first record's DATAS_PORTA as MMyyyy.
                    if ((vlrEVento + vlrAuxEvento905) > 0)
                    {
                        row2 = tbl2.NewRow();
                        row2["CODIG_RESUM"] = "";
                        row2["TIPO_REMUN"] = tAux;
                        row2["CODIG_VINCU"] = tblAux2.Rows[0]["CODIG_VINCU"].ToString();
                        row2["CODIG_RPMST"] = tblAux2.Rows[0]["CODIG_RPMST"].ToString();
                        row2["DATA_PGTO"] = dtPgto.ToString("dd/MM/yyyy");
                        row2["COMPE_REFER"] = Funcoes.StrToDate(tblAux2.Rows[0]["DATAS_PORTA"].ToString()).ToString("MMyyyy");
                        row2["DESCR_PGTO"] = "DIARIAS";
                        tbl2.Rows.Add(row2);
                    }
                    // Only rows with a positive total become items, all typed "V" with quantity
                    // "0".
                    foreach (DataRow regAux in tblAux2.Rows)
                        if (Funcoes.StrToCurr(regAux["TOTAL"].ToString()) > 0)
                            tblItens.Rows.Add(new object[] { "DIARIAS", regAux["CODIG_PORTA"].ToString(), "V", "0",
                            regAux["TOTAL"].ToString(), tAux});
                }
                dsAux.Dispose();
                tblAux2.Dispose();
            }
            // Only tbl is disposed here. The bond numbering survives only through Remun2Vinc
            // inserts and the chv suffixes already written into the descriptions.
            tbl.Dispose();
            return tbl2;
        }

        /// <summary>
        /// Returns a constant version identifier, the same string on every call.
        /// </summary>
        string getVersEsoc()
        {
            return "v_S_01_02_00";
        }
    }
}
