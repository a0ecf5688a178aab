/*
 * Turns a table of payroll event rows into a summary of totals and can also print it as the
 * closing section of a payroll report. One pass over the rows, sorted by event type and code, does
 * two things. Special codes and linked-event codes go into the social-security accumulators of the
 * returned ResRes.ResGFIP, and ordinary events go into the event listing and the
 * earnings/deductions totals. The same pass can fill an audit table of contribution incidence and
 * an extra-control summary. Afterwards the method prints the extra-control block, the totals, the
 * INSS/municipal contribution block, the provisioning block and the accounting block. It reads and
 * changes shared state of the class: report, FtodEvtNaoIncid, FTblIncFol, FPercPatFol,
 * FPercPatIPMFol, compet, FDedIPM and FResComProv.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.forms;
using System;
using System.Collections.Generic;
using System.Data;

namespace Folha.classes
{
    public partial class RelFecham
    {
        /// <summary>
        /// Returns a ResRes with the earnings, deductions, transport and food totals, the employee
        /// count, a copy of the listed events and, when tbl has rows, the GFIP contribution totals.
        /// Printing happens only when imprime is true, or when the INTEGR_CONTAB variable is "1".
        /// </summary>
        public ResRes impResumo(DataTable tbl, DataTable tblResRes,int QtdFunc,String descTotal,String descrResRes,Boolean imprime,String sqlWher,Boolean cpt13,DataTable tblCont = null,DataTable tblConfINSS = null,Boolean ehResSimples = false)
        {
            // The cached incidence table in FTblIncFol is used when present; otherwise a fresh one
            // is loaded. It is read only to fill the INCIDE column of tblConfINSS.
            DataTable tblIncFol = null;
            if (FTblIncFol == null)
                tblIncFol = IncidFolha.getTblIncFol(-1, true);
            else tblIncFol = FTblIncFol;
            Boolean impManutForm = false;
            Boolean cptPPP = false;
            // When INTEGR_CONTAB is "1", the closing sections are written to report even with
            // imprime false.
            String valACHAVE = infoBD.frmPrin.getVlrVar("INTEGR_CONTAB");
            if (valACHAVE != null) impManutForm = valACHAVE.Equals("1");
            if (tblConfINSS != null)
            {
                // Columns are created only on an empty schema, so a table passed across several
                // calls keeps one schema and accumulates rows.
                if (tblConfINSS.Columns.Count == 0)
                {
                    tblConfINSS.Columns.Add("EVENTO");
                    tblConfINSS.Columns.Add("DESCRICAO");
                    tblConfINSS.Columns.Add("TIPO");
                    tblConfINSS.Columns.Add("INCIDE");
                    tblConfINSS.Columns.Add("VALOR");
                } 
            }
            ResRes ret = new ResRes();
            ret.Descont = 0;
            ret.Vantag = 0;
            ret.ValTransp = 0;
            ret.AuxAlim = 0;
            ret.Descricao = descrResRes;
            ret.QtdFunc=QtdFunc;
            // TblComEvt gets its own column set. The rows added below are plain strings, so the
            // value is stored as the text of the double and not as a number.
            ret.TblComEvt=new DataTable();
            ret.TblComEvt.Columns.Add("CODIG_EVENT");
            ret.TblComEvt.Columns.Add("TIPO_EVENT");
            ret.TblComEvt.Columns.Add("DESCR_EVENT");
            ret.TblComEvt.Columns.Add("EVVIN_TIPEV");
            ret.TblComEvt.Columns.Add("QUANT_EVENT");
            ret.TblComEvt.Columns.Add("VALOR_EVENT");
            // Everything up to the return sits inside this check, including the dataset disposal
            // and all printing. With no rows, ret comes back with zero totals, an empty TblComEvt
            // and no ResGFIP.
            if (tbl.Rows.Count > 0)
            {
                DataView tblTotaliz = tbl.DefaultView;
                // Sorting the DefaultView changes the caller's table view as well. Descending
                // TIPO_EVENT puts "V" before "D", so earnings are listed before deductions, each
                // group ordered by code.
                tblTotaliz.Sort = "TIPO_EVENT DESC, CODIG_EVENT";
                if (this.report != null)
                {
                    // An existing but empty title array receives placeholder lines. A null array
                    // is left null.
                    if (this.report.LinTitulo != null)
                        if (this.report.LinTitulo.Length == 0)
                            this.report.LinTitulo = new string[3] { "LINHA 1 DO TÍTULO", "LINHA 2 DO TÍTULO", "" };
                }
                Double valor;
                // Each report column is written as text + "RPMCF" + width + "-L" or "-R"
                // (alignment), and columns are separated by "|". The widths here are shared by the
                // header and by each event line below.
                String colTitMotDet = "32", colTitQuant = "7", colTitRef = "12", colTitVant = "14";
                String colTitDesc = "14";
                String LinhTitulo = "EVENTO";
                LinhTitulo += "RPMCF" + colTitMotDet + "-L";
                LinhTitulo += "|" + "QTDE" + "RPMCF" + colTitQuant + "-R";
                LinhTitulo += "|" + "REF" + "RPMCF" + colTitRef + "-R"; // |REFERENCIA
                LinhTitulo += "|" + "VANTAGENS" + "RPMCF" + colTitVant + "-R"; //|VANTAGENS
                LinhTitulo += "|" + "DESCONTOS" + "RPMCF" + colTitDesc + "-R"; //|DESCONTOS
                LinhTitulo += "|";
                if (report != null)
                {
                    // Only the last detail-title line is replaced or created, so any earlier title
                    // lines the caller set stay in place.
                    if (report.LinTitDetal == null)
                        report.LinTitDetal = new string[] { LinhTitulo };
                    if (report.LinTitDetal.Length == 0)
                        report.LinTitDetal = new string[] { LinhTitulo };
                    else report.LinTitDetal[report.LinTitDetal.Length - 1] = LinhTitulo;
                    // A page marker with the next page number is appended only for the titulo
                    // call. It is then cut off, so later pages reuse a header without it.
                    report.LinTitDetal[report.LinTitDetal.Length - 1] += "COLUNA3REG_TIT_REG_" + (report.CtaPagina + 1);
                    if (imprime)
                        report.titulo(true);
                    report.LinTitDetal[report.LinTitDetal.Length - 1] = report.LinTitDetal[report.LinTitDetal.Length - 1].Remove(report.LinTitDetal[report.LinTitDetal.Length - 1].IndexOf("COLUNA3REG_TIT_REG"));
                }
                // ResGFIP is created only when there are rows, and the two patronal percentages
                // start from the class fields.
                ret.ResGFIP=new ResGFIP();
                ret.ResGFIP.PercPatrFol=FPercPatFol;
                ret.ResGFIP.PercPatrIPMFol=FPercPatIPMFol;
                double sefip_13BasCalcInssPatro = 0;
                double sefip_13BasCalcSEfipIPMPatro = 0;
                double IPMOutrosDescontos = 0;
                double sometDescontos = 0;
                // One lookup holds the event types flagged as deductions. The other holds the
                // event types tied to an extra control, together with that control's description.
                String sql = "select CODIG_TIPEV from TIPO_EVENTO where DEDUC_CONTA = '1'";
                DataSet dsDed = infoBD.ObjConexao.getDataSet(sql,ref infoBD.Conn);
                sql = "select CODIG_TIPEV, TP.EXTRA_TIPEV, CTEX.DESCR_EXTRA from TIPO_EVENTO TP join CONTEXTR_TPEVT CTEX on TP.EXTRA_TIPEV = CTEX.EXTRA_TIPEV where TP.EXTRA_TIPEV is not null";
                DataSet dsContExtr = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                DataRow linha,linhaA;
                DataTable TblContExt = new DataTable();
                // SUBTP_FOLHA is optional in tbl. Without it, every 999999 value counts as payroll
                // base.
                Boolean columSUBTP_FOLHA = Funcoes.columExist(tbl, "SUBTP_FOLHA");
                Boolean ehAposEspec = false;
                Double somMat13Desc = 0;
                for (int i = 0; i < tblTotaliz.Count; i++)
                {
                    // With QtdFunc equal to 999999999, CONTA_EVENT is overwritten with "0" in
                    // every row of the caller's table before use.
                    if (QtdFunc == 999999999)
                        tblTotaliz[i]["CONTA_EVENT"] = "0";
                    // Values that cannot be parsed count as 0.
                    valor = Funcoes.StrToCurrDef(tblTotaliz[i]["VALOR_EVENT"].ToString(), 0);
                    // Codes beginning with 9000 or 9999 are never fed to the extra-control table.
                    if (!tblTotaliz[i]["CODIG_EVENT"].ToString().StartsWith("9000") && !tblTotaliz[i]["CODIG_EVENT"].ToString().StartsWith("9999"))
                    {
                        linha = utils.getLinhaTBL(dsContExtr.Tables[0], "CODIG_TIPEV", tblTotaliz[i]["CODIG_EVENT"].ToString());
                        if (linha != null)
                        {
                            carrTblContExt(ref TblContExt, Funcoes.StrToInt(linha["EXTRA_TIPEV"].ToString()), (linha["DESCR_EXTRA"].ToString()), Funcoes.StrToIntDef(tblTotaliz[i]["CONTA_EVENT"].ToString(),0),
                                            Funcoes.StrToCurrDef(tblTotaliz[i]["QUANT_EVENT"].ToString().ToString(), 0), valor );
                            linha = null;
                        }
                    }
                    // Deduction-type events add to sometDescontos whatever their type. Only those
                    // of type "D" also add to IPMOutrosDescontos. Both feed the accounting block.
                    linha = utils.getLinhaTBL(dsDed.Tables[0], "CODIG_TIPEV", tblTotaliz[i]["CODIG_EVENT"].ToString());
                    if (linha != null)
                    {
                        sometDescontos += valor;
                        if (tblTotaliz[i]["TIPO_EVENT"].ToString().Equals("D"))
                            IPMOutrosDescontos += valor;
                    }
                    ehAposEspec = false;
                    // EVENT_VINCU "11" sets cptPPP, which later changes the maternity label and
                    // enables the maternity adjustment.
                    if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("11"))
                        cptPPP = true;
                    // For 9000-prefixed codes, the part after the first four characters is passed
                    // as the percentage. For example, code "900015" gives "15", printed later as
                    // "BASE APOS.ESP.15%". A row is added only for positive values, but the event
                    // is always kept out of the listing.
                    if (tblTotaliz[i]["CODIG_EVENT"].ToString().StartsWith("9000"))
                    {
                        if (valor > 0)
                            frmCompSefip.addRowAposEspec(ref ret.ResGFIP.tblAposEspec, valor, Funcoes.StrToCurr(tblTotaliz[i]["CODIG_EVENT"].ToString().Substring(4)).ToString());
                        ehAposEspec = true;
                    }
                    else
                        if (tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999999"))
                    {
                        if (!columSUBTP_FOLHA)
                            ret.ResGFIP.BasCalSemDec += valor;
                        else
                        {
                            // A SUBTP_FOLHA of "3" sends the 999999 value to the
                            // individual-contribution base instead of the payroll base.
                            if (tblTotaliz[i]["SUBTP_FOLHA"].ToString().Equals("3"))
                                ret.ResGFIP.BasRecibo += valor;
                            else ret.ResGFIP.BasCalSemDec += valor;
                        }
                        }
                    else
                if (tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999998"))
                        ret.ResGFIP.BasCalIPM += valor;
                    else
                if (tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999997"))
                        sefip_13BasCalcInssPatro += valor;
                    else
                if (tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999996"))
                        sefip_13BasCalcSEfipIPMPatro += valor;
                    else
                if (tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999994"))
                        somMat13Desc += valor;
                    else
                if (tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999995"))
                        ret.ResGFIP.BasForINSS += valor;
                    else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("8"))
                        ret.ResGFIP.InssConsig += valor;
                else
              if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("9"))
                        ret.ResGFIP.IpmConsig += valor;
                else
              if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("7"))
                        ret.ResGFIP.TotSalFam += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("15"))
                        ret.ResGFIP.TotSalFam2 += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("20"))
                        ret.ResGFIP.TotSalMat += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("27"))
                        ret.ResGFIP.InssConsig += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("29"))
                        ret.ResGFIP.TotSalMat += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("62"))
                        ret.ResGFIP.TotSalMat2 += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("63"))
                        ret.ResGFIP.TotAfastIPM += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("64"))
                        ret.ResGFIP.TotSalMat2 += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("87"))
                        ret.ResGFIP.AuxReclusIPM += valor;
                else
                if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("94"))
                        ret.ResGFIP.TotAfastMat13 += valor;
                // The listing excludes special-aposentadoria rows and codes 999993 to 999999. Rows
                // routed by EVENT_VINCU above still appear here and still count in the earnings or
                // deductions totals.
                if (!ehAposEspec && !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999999") && !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999998") && 
                     !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999997") &&  !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999996") &&
                     !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999995") && !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999994") &&
                     !tblTotaliz[i]["CODIG_EVENT"].ToString().Equals("999993"))
                {
                    // Each listed event is copied to TblComEvt in the order of the sorted view.
                    ret.TblComEvt.Rows.Add(new object[] { tblTotaliz[i]["CODIG_EVENT"].ToString(),
                        tblTotaliz[i]["TIPO_EVENT"].ToString(), tblTotaliz[i]["DESCR_TIPEV"].ToString(),
                        tblTotaliz[i]["EVENT_VINCU"].ToString(), tblTotaliz[i]["QUANT_EVENT"].ToString().ToString(), valor.ToString()});
                    LinhTitulo = Funcao.inserCarac(Tipos.Align.left, tblTotaliz[i]["CODIG_EVENT"].ToString(), 3, '0') + "-";
                    LinhTitulo += tblTotaliz[i]["DESCR_TIPEV"].ToString() + "RPMCF" + colTitMotDet + "-L";
                    LinhTitulo += "|" + tblTotaliz[i]["CONTA_EVENT"].ToString() + "RPMCF" + colTitQuant + "-R";
                    LinhTitulo += "|" + tblTotaliz[i]["QUANT_EVENT"].ToString().ToString() + "RPMCF" + colTitRef + "-R"; // |REFERENCIA
                    // Only type "V" counts as earnings. Any other type, blank included, is printed
                    // in the deductions column and added to Descont.
                    if (tblTotaliz[i]["TIPO_EVENT"].ToString().Equals("V"))
                    {
                        LinhTitulo += "|" + string.Format("{0:N2}", valor) + "RPMCF" + colTitVant + "-R"; //|VANTAGENS
                        LinhTitulo += "|" + " RPMCF" + colTitDesc + "-R"; //|DESCONTOS
                        ret.Vantag += valor;
                        // Transport (link "24") and food aid (link "66") subtotals are taken only
                        // from earnings rows, so a deduction with those links is not counted in
                        // them.
                        if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("24"))
                            ret.ValTransp += valor;
                        else
                        if (tblTotaliz[i]["EVENT_VINCU"].ToString().Equals("66"))
                            ret.AuxAlim += valor;
                    }
                    else
                    {
                        LinhTitulo += "|" + " RPMCF" + colTitVant + "-R"; //|VANTAGENS
                        LinhTitulo += "|" + string.Format("{0:N2}", valor) + "RPMCF" + colTitDesc + "-R"; //|DESCONTOS
                        ret.Descont += valor;
                    }
                    LinhTitulo += "|";
                    if (imprime)
                    {
                        // COLUNA3ID_REG is appended to every printed event line. The "|"
                        // delimiters keep partial matches out: with FtodEvtNaoIncid "|100|", code
                        // "10" looks for "|10|" and is not marked italic bold.
                        LinhTitulo += "COLUNA3ID_REG";
                        if (FtodEvtNaoIncid.IndexOf("|" + tblTotaliz[i]["CODIG_EVENT"].ToString() + "|") >= 0)
                            LinhTitulo += "ID_ITALICID_BOLD";
                        report.linhNormal(LinhTitulo, "");
                        report.ultLinha(3, null);
                    }
                    // An audit row is written for every listed event. INCIDE is "S" when
                    // APLIC_PREVI is "1", "N" otherwise, and left empty when the event is absent
                    // from the incidence table.
                    if (tblConfINSS != null)
                    {
                        linha = utils.getLinhaTBL(tblIncFol, "CODIG_EVENT", tblTotaliz[i]["CODIG_EVENT"].ToString());
                        linhaA = tblConfINSS.NewRow();
                        linhaA["EVENTO"] = tblTotaliz[i]["CODIG_EVENT"].ToString();
                        linhaA["DESCRICAO"] = tblTotaliz[i]["DESCR_TIPEV"].ToString();
                        linhaA["TIPO"] = tblTotaliz[i]["TIPO_EVENT"].ToString();
                        if (linha != null)
                        {
                            if (linha["APLIC_PREVI"].ToString().Equals("1"))
                                linhaA["INCIDE"] = "S";
                            else linhaA["INCIDE"] = "N";
                        }
                        linhaA["VALOR"] = valor.ToString();
                        tblConfINSS.Rows.Add(linhaA);
                    }
                }
            }
            // Setting tblIncFol to null only drops the local reference. FTblIncFol keeps its
            // table.
            dsDed.Dispose();
            dsDed = null;
            dsContExtr.Dispose();
            dsContExtr = null;
            tblIncFol = null;
            // Clearing LinTitDetal stops later pages from repeating the event-column header above
            // the closing sections.
            if (imprime|impManutForm)
            {
                report.LinTitDetal = null;
                if (TblContExt.Rows.Count > 0)
                {
                    // Lines are reserved for the whole block: one per control row plus five for
                    // the separators and header.
                    report.ultLinha(TblContExt.Rows.Count + 5, null);
                    report.tracos();
                    report.linhNormal("CONTROLE EXTRA CONFIGURADO", "ID_ITALICID_LINHAANTES");
                    colTitMotDet = "32";
                    colTitQuant = "9";
                    colTitRef = "14";
                    colTitVant = "15";
                    String colTitContFunc = "9";
                    LinhTitulo = "DESCRICAO";
                    LinhTitulo += "RPMCF" + colTitMotDet + "-L";
                    LinhTitulo += "|" + "QTDEVT" + "RPMCF" + colTitContFunc + "-R";
                    LinhTitulo += "|" + "QTDFUNC" + "RPMCF" + colTitQuant + "-R";
                    LinhTitulo += "|" + "TOT_REF" + "RPMCF" + colTitRef + "-R"; // |REFERENCIA
                    LinhTitulo += "|" + "VALOR TOTAL" + "RPMCF" + colTitVant + "-R";
                    LinhTitulo += "|";
                    report.linhNormal(LinhTitulo, "ID_LINHAAPOS");
                    report.tracos();
                    Int32 countLinhasCX = TblContExt.Rows.Count;
                    // Each row carries the DESCRICAO, QTDEVTCONF, QTDFUNC, TOT_REF and VALOR
                    // columns built by carrTblContExt. VALOR is reparsed and formatted with "n".
                    foreach (DataRow linhaC in TblContExt.Rows)
                    {
                        LinhTitulo = linhaC["DESCRICAO"].ToString() + "RPMCF" + colTitMotDet + "-L";
                        LinhTitulo += "|" + linhaC["QTDEVTCONF"].ToString() + "RPMCF" + colTitContFunc + "-R";
                        LinhTitulo += "|" + linhaC["QTDFUNC"].ToString() + "RPMCF" + colTitQuant + "-R";
                        LinhTitulo += "|" + linhaC["TOT_REF"].ToString() + "RPMCF" + colTitRef + "-R"; // |REFERENCIA
                        LinhTitulo += "|" + Funcoes.StrToCurrDef(linhaC["VALOR"].ToString(), 0).ToString("n") + "RPMCF" + colTitVant + "-R";
                        LinhTitulo += "|";
                        if (countLinhasCX > 0)
                            report.linhNormal(LinhTitulo, "");
                        else
                            report.linhNormal(LinhTitulo, "ID_LINHAAPOS");
                        report.ultLinha(3, null);
                    }

                }
                report.tracos();
                // A simple summary skips the totals and every contribution and accounting block,
                // leaving only the separator above.
                if (!ehResSimples)
                {
                    report.ultLinha(3, null);
                    report.linhNormal(String.Format("QTD {0}: {1}", descTotal, QtdFunc) + "RPMCF31-L|TOTAL DE VANTAGENS:RPMCF19-R|" + ret.Vantag.ToString("n") + "RPMCF15-R|", "ID_LINHAANTES");
                    report.linhNormal("TOTAL DE DESCONTOS:RPMCF50-R|" + ret.Descont.ToString("n") + "RPMCF15-R|", "");
                    report.linhNormal("TOTAL LIQUIDO:RPMCF50-R|" + (ret.Vantag - ret.Descont).ToString("n") + "RPMCF15-R|", "ID_LINHAAPOS");
                    frmGfip frmGFIP = new frmGfip();
                    // The INSS payroll base combines BasCalSemDec and BasCalDec. It is used only
                    // for the zero floor below.
                    double BasCalcFolha = ret.ResGFIP.BasCalSemDec + ret.ResGFIP.BasCalDec;
                    // A zero percentage is looked up for the first day of the competence month,
                    // built by prefixing "01/" to compet. The flag true asks for the INSS rate and
                    // false for the municipal one.
                    if (ret.ResGFIP.PercPatrFol == 0)
                        ret.ResGFIP.PercPatrFol = utils.getPercPatr(true, Funcoes.StrToDate("01/" + compet));
                    if (ret.ResGFIP.PercPatrIPMFol == 0)
                    {
                        if (FPercPatIPMFol==0)
                            ret.ResGFIP.PercPatrIPMFol = utils.getPercPatr(false, Funcoes.StrToDate("01/" + compet));
                        else ret.ResGFIP.PercPatrIPMFol= FPercPatIPMFol;
                    }
                    double BaseRAT = 0, SegINSS = 0, retPensaoSegurado = 0;
                    // BaseRAT, SegINSS and retPensaoSegurado are passed by ref to both calls, so
                    // the second call sees what the first left. The two returned values are summed
                    // into retPen.
                    double retPen = frmCompSefip.getCalcAjustPatron(compet, true, ret.ResGFIP, ref BaseRAT, ref SegINSS, ref retPensaoSegurado, "0")
                             + frmCompSefip.getCalcAjustPatron(compet, false, ret.ResGFIP, ref BaseRAT, ref SegINSS, ref retPensaoSegurado, "0");
                    // Without a GILRAT amount, the rate is also shown as 0%.
                    if (SegINSS == 0)
                        BaseRAT = 0;
                    // For example, BasCalIPM 10,000.00 at 11% gives 1,100.00.
                    double vlrTaxaPatrIPM = ret.ResGFIP.BasCalIPM * (ret.ResGFIP.PercPatrIPMFol / 100);
                    double vlrPatrComplIPM = 0;
                    ret.ResGFIP.PercComplIPMFol = utils.getPatrCompl();
                    // The supplementary percentage is zeroed when there is no municipal patronal
                    // amount. C.SUPLEMENTAR is then neither printed nor added to the amount due.
                    if (vlrTaxaPatrIPM == 0)
                        ret.ResGFIP.PercComplIPMFol = 0;
                    if (ret.ResGFIP.PercComplIPMFol > 0)
                        vlrPatrComplIPM = ret.ResGFIP.BasCalIPM * (ret.ResGFIP.PercComplIPMFol / 100);
                    String lblmaterni = "SAL. MATERNIDADE....:";
                    // TotAfastMat13 is made net of the 999994 sum. The test below adds that sum
                    // back to check the gross. For example, gross 500 and 999994 sum 200 give a
                    // net of 300: 300 goes to TotSalMat and 200 to TotSalMat2. For one specific
                    // main registration, the INSS maternity and municipal leave totals are zeroed
                    // instead.
                    ret.ResGFIP.TotAfastMat13 -= somMat13Desc;
                    if ((cpt13 | cptPPP) && ret.ResGFIP.TotAfastMat13 + somMat13Desc > 0)
                    {
                        if (cpt13)
                            lblmaterni = "13 SAL. MAT.(" + Funcoes.StrToDate("01/" + compet).Year + ")..:";
                        else lblmaterni = "Matern.+13 MAT(" + Funcoes.StrToDate("01/" + compet).Year + "):";
                        if (Empresa.CnpjPrinc.Equals("04302816000120"))
                        {
                            ret.ResGFIP.TotSalMat = 0;
                            ret.ResGFIP.TotAfastIPM=0;
                            ret.ResGFIP.TotAfastMat13 = 0;
                        }
                        else
                        {
                            ret.ResGFIP.TotSalMat += ret.ResGFIP.TotAfastMat13;
                            ret.ResGFIP.TotSalMat2 += somMat13Desc;
                        }
                    }
                    // retPen is truncated through its string form and parsed back. A value that
                    // cannot be parsed becomes 0.
                    retPen=Funcoes.StrToCurrDef(utils.getVlrTruncad(retPen.ToString()), 0);
                    // A negative payroll base zeroes both the base and the INSS contribution.
                    if (BasCalcFolha < 0)
                    {
                        BasCalcFolha = 0;
                        retPen = 0;
                    }
                    // When the INSS bases and consigned amounts add up to zero or less while the
                    // municipal base is positive, the service total is not shown.
                    if (ret.ResGFIP.BasCalSemDec + ret.ResGFIP.BasCalDec + ret.ResGFIP.InssConsig <= 0 && ret.ResGFIP.BasCalIPM > 0)
                        ret.ResGFIP.BasForINSS = 0;
                    // Without FDedIPM, municipal family allowance is neither shown nor deducted.
                    if (!FDedIPM)
                        ret.ResGFIP.TotSalFam2 = 0;
                    report.tracos();
                    report.ultLinha(9, null);
                    report.linhNormal("PREVIDENCIA - INSS                        PREVIDENCIA MUNICIPAL", "ID_ITALIC");
                    report.linhNormal("BASE DE CALC. FOLHA.:" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.BasCalSemDec + ret.ResGFIP.BasCalDec), 15) +
                        "      BASE DE CALCULO.....: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.BasCalIPM), 15), "");
                    report.linhNormal(Funcao.inserCarac(Tipos.Align.rigth, "BASE CONT.INDIVIDUAL", 20, '.') + ":" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.BasRecibo), 15), "");
                    if (ret.ResGFIP.tblAposEspec != null)
                        foreach (DataRow linhaAposEsp in ret.ResGFIP.tblAposEspec.Rows)
                            report.linhNormal(Funcao.inserCarac(Tipos.Align.rigth, "BASE APOS.ESP." + linhaAposEsp["PERC"].ToString() + "%", 20, '.') + ":" +
                                Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", Funcoes.StrToCurr(linhaAposEsp["BASE"].ToString())), 15), "");
                    String s1 = Funcao.inserCarac(Tipos.Align.rigth, "TOTAL SERV. S/ BASE.:", 20, '.') +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.BasForINSS), 15);
                    String s2 = "";
                    // The right column shows imprisonment aid for one specific main registration,
                    // otherwise the supplementary contribution when its percentage is positive,
                    // otherwise nothing.
                    if (Empresa.CnpjPrinc.Equals("04144168000121"))
                        s2 = Funcao.inserCarac(Tipos.Align.rigth, "AUXILIO RECLUSAO", 20, '.') + ":" +
                                    Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.AuxReclusIPM), 16);
                    else if (ret.ResGFIP.PercComplIPMFol > 0)
                        s2 = Funcao.inserCarac(Tipos.Align.rigth, "C.SUPLEMENTAR(" + string.Format("{0:N2}", ret.ResGFIP.PercComplIPMFol) + "%)", 20, '.') + ":" +
                                 Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", vlrPatrComplIPM), 16);
                    else s2 = "";
                    report.linhNormal(s1 + "      " + s2, "");
                    s1 = "PATRONAL";
                    s2 = "";
                    if (vlrTaxaPatrIPM > 0)
                        s2 = "PATRONAL (" + string.Format("{0:N4}", ret.ResGFIP.PercPatrIPMFol) + "%)";
                    else s2 = "PATRONAL";
                    s1 = Funcao.inserCarac(Tipos.Align.rigth, s1, 20, '.') + ":";
                    s2 = Funcao.inserCarac(Tipos.Align.rigth, s2, 20, '.') + ":";
                    // PatronINSS stores the full truncated total. The printed patronal line splits
                    // off GILRAT: retPen 2,300 with SegINSS 300 prints 2,000 as patronal and 300
                    // as GILRAT.
                    ret.ResGFIP.PatronINSS = retPen;
                    // For one specific main registration, the municipal patronal shown, and later
                    // used for amounts due and provisioning, is replaced by a positive IpmConsig.
                    if (ret.ResGFIP.IpmConsig > 0 && "|05105127000199|".Contains("|" + Empresa.CnpjPrinc + "|"))
                        vlrTaxaPatrIPM = ret.ResGFIP.IpmConsig;
                    report.linhNormal(s1 + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", retPen - SegINSS), 15) +
                                    "      " + s2 + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", vlrTaxaPatrIPM), 16), "");
                    s1 = Funcao.inserCarac(Tipos.Align.rigth, "GILRAT (" + BaseRAT.ToString() + "%)", 20, '.');
                    // With CHAVE_MULTINST at "999999", only the printed GILRAT figure and label
                    // change. PatronINSS and the amount due below still come from retPen.
                    valACHAVE = infoBD.frmPrin.getVlrVar("CHAVE_MULTINST");
                    if (valACHAVE != null)
                        if (valACHAVE.Equals("999999"))
                        {
                            s1 = "GILRAT ZERADO POR DUP.";
                            s1 = "ZERADO MULT. GILRAT ";
                            SegINSS = 0;
                        }
                    report.linhNormal(s1 + ":" +
                                   Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", SegINSS), 15), "");
                    report.linhNormal("SEGURADOS...........:" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.InssConsig), 15) +
                        "      SEGURADOS...........: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.IpmConsig), 15), "");
                    report.linhNormal("SALARIO FAMILIA.....:" +
                                Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.TotSalFam), 15) +
                                "      SALARIO FAMILIA.....: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.TotSalFam2), 15), "");
                    String sLinhaFamilia = "";
                    sLinhaFamilia = "ID_LINHAAPOS";
                    // The line after the maternity and amount-due lines is set only when
                    // provisioning follows.
                    if (!FResComProv)
                        sLinhaFamilia = "";
                    report.linhNormal(lblmaterni + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.TotSalMat), 15) +
                        "      " + lblmaterni + " " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.ResGFIP.TotSalMat2), 15), sLinhaFamilia);
                    // INSS amount due is retPen + consigned - maternity - family allowance. For
                    // example, 2,300 + 1,000 - 200 - 100 gives 3,000.
                    s1 = "VALOR DEVIDO........:" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", retPen + ret.ResGFIP.InssConsig - ret.ResGFIP.TotSalMat - ret.ResGFIP.TotSalFam), 15);
                    // With FDedIPM, municipal maternity, family allowance, imprisonment aid and
                    // leave are subtracted from the municipal amount due.
                    if (FDedIPM)
                        s1 = s1 +
                            "      VALOR DEVIDO........:" + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", vlrTaxaPatrIPM + ret.ResGFIP.IpmConsig + vlrPatrComplIPM -
                            ret.ResGFIP.TotSalMat2 - ret.ResGFIP.TotSalFam2 - ret.ResGFIP.AuxReclusIPM - ret.ResGFIP.TotAfastIPM), 16);
                    else s1 = s1 +
                        "      VALOR DEVIDO........:" + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", vlrTaxaPatrIPM + ret.ResGFIP.IpmConsig + vlrPatrComplIPM), 16);
                    report.linhNormal(s1, sLinhaFamilia);
                    frmGFIP.Dispose();
                    report.tracos();
                    if (FResComProv)
                    {
                        if (ret.ResGFIP.tblAposEspec != null)
                            report.ultLinha(5 + ret.ResGFIP.tblAposEspec.Rows.Count, null);
                        else report.ultLinha(5, null);
                        report.linhNormal("PROVISIONAMENTO DO DECIMO TERCEIRO E 1/3 DE FERIAS COM OS ENCARGOS", "");
                        // Monthly provisioning: the 999997 sum is divided by 12 and the 999996 sum
                        // by 36, each rounded to cents. For example, 12,000 gives 1,000.00 and
                        // 9,000 gives 250.00.
                        if (sefip_13BasCalcInssPatro > 0)
                            sefip_13BasCalcInssPatro = Math.Round((sefip_13BasCalcInssPatro / 12), 2);
                        if (sefip_13BasCalcSEfipIPMPatro > 0)
                            sefip_13BasCalcSEfipIPMPatro = Math.Round((sefip_13BasCalcSEfipIPMPatro / 12 / 3), 2);
                        // retPen is reused here. PatronINSS already holds the contribution value,
                        // so it is unaffected.
                        retPen = 0;
                        if (sefip_13BasCalcInssPatro > 0)
                        {
                            // The municipal rate is used whenever a municipal patronal amount
                            // exists, including the IpmConsig override; otherwise the INSS rate is
                            // used. For example, 1,000 at 11% gives 110.00.
                            if (vlrTaxaPatrIPM > 0)
                                retPen = sefip_13BasCalcInssPatro * (ret.ResGFIP.PercPatrIPMFol / 100);
                            else retPen = sefip_13BasCalcInssPatro * (ret.ResGFIP.PercPatrFol / 100);
                            retPen = Math.Round(retPen, 2);
                        }
                        report.linhNormal("DECIMO TERCEIRO.....:" +
                            Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", sefip_13BasCalcInssPatro), 15) +
                            "      ENC.COM PREVIDENCIA.: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", retPen), 15), "");
                        retPen = 0;
                        if (sefip_13BasCalcSEfipIPMPatro > 0)
                        {
                            if (vlrTaxaPatrIPM > 0)
                                retPen = sefip_13BasCalcSEfipIPMPatro * (ret.ResGFIP.PercPatrIPMFol / 100);
                            else retPen = sefip_13BasCalcSEfipIPMPatro * (ret.ResGFIP.PercPatrFol / 100);
                            retPen = Math.Round(retPen, 2);
                        }
                        report.linhNormal("1/3 DE FERIAS.......:" +
                            Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", sefip_13BasCalcSEfipIPMPatro), 15) +
                            "      ENC.COM PREVIDENCIA.: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", retPen), 15), "");
                        report.tracos();
                    }
                    // One extra line is reserved per special-aposentadoria row.
                    if (ret.ResGFIP.tblAposEspec != null)
                        report.ultLinha(6 + ret.ResGFIP.tblAposEspec.Rows.Count, null);
                    else report.ultLinha(6, null);
                    report.linhNormal("RESUMO PARA LANCAMENTO CONTABIL", "ID_LINHAANTESID_BOLD");
                    report.linhNormal("VALOR BRUTO VANTAGENS:" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.Vantag), 14) +
                        "      VALOR BRUTO DESC....: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.Descont), 15), "");
                    if (Empresa.NatJurid.Equals("1155")) // PIS-empresa pública
                        report.linhNormal("PIS/PASEP (1%).......:" +
                            Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", Math.Round(ret.Vantag * 1 / 100, 2)), 14),
                            "ID_LINHAAPOSID_BOLDID_ITALIC");
                    report.linhNormal("DEDUCOES.............:" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", sometDescontos), 14) +
                        "      DED. DESCONTOS......: " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", IPMOutrosDescontos), 15), "");
                    // The commitment value is gross earnings less deduction-type events. The right
                    // column is gross deductions less the deduction-type discounts.
                    report.linhNormal("VALOR PARA EMPENHO...:" +
                        Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.Vantag - sometDescontos), 14) +
                        "                            " + Funcao.alinhTexto(Tipos.Align.left, string.Format("{0:N2}", ret.Descont - IPMOutrosDescontos), 15),
                        "ID_LINHAAPOSID_BOLD");
                    report.tracos();
                    report.ultLinha(4, null);
                }
            }
            // When a tblResRes is given, it is printed next; ResGFIP is then kept and
            // FtodEvtNaoIncid is left as is. Otherwise, with imprime true, the page is closed,
            // ResGFIP is dropped from the result and the non-incidence list is reset to "|" for
            // the next report.
            if (tblResRes != null)
            {
                impResRes(tblResRes, false);
            }
            else
                if (imprime)
            {
                ret.ResGFIP = null;
                report.finalPag();
                FtodEvtNaoIncid = "|";
            }
            TblContExt.Dispose();
            TblContExt = null;
            }
            // When tbl is empty, the result holds only the description, the count, an empty
            // TblComEvt and zero totals.
            return (ret);
        }
    }
}
