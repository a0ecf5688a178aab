/*
 * Builds row tables that describe eSocial periodic events: remuneration (S-1200, S-1202, S-1207),
 * payments (S-1210) and period reopening (S-1298). Each builder gets an event id from getID, adds
 * a header with addCabec, then the root eSocial tag, the event tag, ideEvento through
 * addIdeEventoPers and the employer through addIdeEmpregador; every later addTagDirect call names
 * the parent tag it hangs under. Building also writes to the database: REMUNERA, RESUMO_FOLHA and
 * reopening rows get the send id and the getTxtProcessand marker. The payment builder reads the
 * RECIB_ESOCI_1210 column that the remuneration builder clears or marks, and it disposes
 * FTblReceit, FTblTpRend and FTblPensRec, so those must be filled again before the next call.
 */
using System;
using System.Linq;

namespace Folha
{
public partial class ESocial : Componentes.SYRELIN.Bases.SYRELINClassBD
{
	/// <summary>
	/// Doubles each single quote so the value can sit inside a quoted SQL literal, for example a'b
	/// becomes a''b; null becomes an empty string.
	/// </summary>
	private static string sqlTxt(string valor)
	{
		return valor == null ? "" : valor.Replace("'", "''");
	}

	/// <summary>
	/// Builds one remuneration event for the CPF of regsComplServ[0]. codTbl picks the event tag,
	/// and perApuracao is the "MM/yyyy" period, with a "13" month for the annual sheet. idEvto is
	/// set before any database work, so the caller gets it even on a later null return. Returns
	/// null when there is no institution or no rows, or when a missing competence row cannot be
	/// inserted.
	/// </summary>
	public System.Data.DataTable getS1200_1202_1207(string codTbl, ref string idEvto, string DataSeq,
		System.Data.DataRow[] regsComplServ, bool ehRetif, string perApuracao)
	{
		if (FInsti == null || regsComplServ.Length == 0)
		{
			return null;
		}
		// When true, infoComplem (name and birth date) is left out. It is set when any row has
		// SUBTP_FOLHA other than "3", or when the link's stored receipt passes recibPodeRetif.
		bool dispensaComplem = false;
		checked
		{
			System.Data.DataRow[] regsServ = regsComplServ;
            foreach (System.Data.DataRow regServ in regsServ)
            {
                if (!regServ["SUBTP_FOLHA"].ToString().Equals("3"))
                {
                    dispensaComplem = true;
                    break;
                }
            }
            // Runs only when every row is subtype "3" and the first link code does not start with
            // "REC".
            if (!dispensaComplem && !regsComplServ[0]["CODIG_VINCU"].ToString().StartsWith("REC"))
            {
                ServiVincul servi_vincu = new ServiVincul();
                servi_vincu.CodVincul.Value = regsComplServ[0]["CODIG_VINCU"].ToString();
                servi_vincu.setVlrObjChave();
                if (forms.frmESocial.recibPodeRetif(servi_vincu.RecESocial.Value.ToString()))
                {
                    dispensaComplem = true;
                }
            }

            System.Data.DataTable rHoras = null;
            // Both period arguments get the same perApuracao. rHoras comes back by ref holding the
            // rubric rows that are filtered per dmDev further down.
            System.Data.DataTable tblRemunera = getTblRemunera(codTbl, regsComplServ, ref rHoras, perApuracao, perApuracao);
            System.Data.DataTable tblXml = new System.Data.DataTable();
            idEvto = getID(DataSeq);
            addCabec(ref tblXml);
            // Any codTbl other than S-1202 or S-1207 keeps the evtRemun tag.
            string tagEvento = "evtRemun";
            if (codTbl.Equals("S-1202"))
            {
                tagEvento = "evtRmnRPPS";
            }
            else if (codTbl.Equals("S-1207"))
            {
                tagEvento = "evtBenPrRP";
            }

            addTagDirect(ref tblXml, "eSocial",
                string.Concat("xmlns=\"http://www.esocial.gov.br/schema/evt/", tagEvento, "/",
                    getVersEsoc(), "\""), "", "");
            addTagDirect(ref tblXml, tagEvento, idEvto, "eSocial", "");
            // Monthly by default. A TIPO_FOLHA of exactly "3" switches to the annual form:
            // perApuracao "13/2023" gives compeRemun "2023-13" and perApur "2023".
            string indApuracao = "1";
            string compeRemun = comum.Funcoes.StrToDate("01/" + perApuracao).ToString("yyyy-MM");
            string perApur = compeRemun;
            if ("|3|".Contains("|" + regsComplServ[0]["TIPO_FOLHA"].ToString() + "|"))
            {
                indApuracao = "2";
                compeRemun = perApuracao.Substring(perApuracao.Length - 4) + "-13";
                perApur = perApuracao.Substring(perApuracao.Length - 4);
            }

            // Pipe-delimited set of "competence_paymentMonth" keys, so each pair is handled once.
            // For example, competence 2024-05 paid in June 2024 gives the key built from
            // soNumero("2024-05") plus "_202406".
            string compesLidas = "|";
            string nrRecibo = "";
            string recib1210 = "";
            System.Data.DataRow[] linhasRemun = tblRemunera.Rows.OfType<System.Data.DataRow>().ToArray();
            foreach (System.Data.DataRow linhaRemun in linhasRemun)
            {
                string compePgto = comum.Funcoes.StrToDate(linhaRemun["DATA_PGTO"].ToString()).ToString("yyyyMM");
                string chaveCompe = Componentes.SYRELIN.Bases.Funcao.soNumero(compeRemun) + "_" + compePgto;
                if (compesLidas.Contains("|" + chaveCompe + "|")) continue;
                RemunerMes remunerMes = new RemunerMes();
                remunerMes.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                remunerMes.fieldByName("COMPE_REMUN", false).Value = Componentes.SYRELIN.Bases.Funcao.soNumero(compeRemun);
                remunerMes.fieldByName("COMPE_PGTO", false).Value = compePgto;
                remunerMes.fieldByName("CPF_REMUN", false).Value = regsComplServ[0]["CPF_SERVI"].ToString();
                // A competence row is inserted only when the lookup finds none and the competence
                // is not later than the payment month, or the period starts with "13". The object
                // is then loaded again; if that load fails, the error is shown and the method
                // stops with null.
                if (!remunerMes.setVlrObjChave() && (comum.Funcoes.StrToInt(Componentes.SYRELIN.Bases.Funcao.soNumero(compeRemun)) <=
                                                     comum.Funcoes.StrToInt(compePgto) || perApuracao.StartsWith("13")))
                {
                    bool newReg = false;
                    remunerMes = new RemunerMes();
                    remunerMes.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                    remunerMes.fieldByName("COMPE_REMUN", false).Value = Componentes.SYRELIN.Bases.Funcao
                        .soNumero(compeRemun);
                    remunerMes.fieldByName("COMPE_PGTO", false).Value = compePgto;
                    remunerMes.fieldByName("CPF_REMUN", false).Value =
                        regsComplServ[0]["CPF_SERVI"].ToString();
                    remunerMes.fieldByName("TIPO_REMUN", false).Value = getTpPgto(codTbl);
                    remunerMes.ExecBco.alterBD(remunerMes.montSQLInsercObj(remunerMes, ref newReg));
                    if (!remunerMes.setVlrObjChave())
                    {
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(
                            "Erro ao tentar incluir a competência do CPF!");
                        return null;
                    }
                }

                // The first non-empty receipt among the competence rows is kept; it decides below
                // whether the event is a rectification.
                if (nrRecibo.Equals(""))
                {
                    nrRecibo = remunerMes.fieldByName("RECIB_ESOCI", false).Value.ToString();
                }

                if (recib1210.Equals(""))
                {
                    recib1210 = remunerMes.fieldByName("RECIB_ESOCI_1210", false).Value.ToString();
                }

                compesLidas = compesLidas + chaveCompe + "|";
            }

            string indRetif = "1";
            // Matches COMPE_REMUN using the same soNumero form used when rows were inserted above.
            // No payment month is included, so the final update also touches every payment month
            // of this competence.
            string filtroRemun = "where CODIG_INSTI = '" + sqlTxt(FInsti.Chave.Value.ToString()) +
                            "' and COMPE_REMUN = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(compeRemun) +
                            "' and CPF_REMUN = '" + sqlTxt(regsComplServ[0]["CPF_SERVI"].ToString()) + "'";
            // The event is sent as a rectification when requested or when any competence row
            // already holds a receipt. The S-1210 receipt is then cleared for every row of this
            // institution, competence and CPF in all payment months, since the filter has no payment month.
            if (ehRetif || !nrRecibo.Equals(""))
            {
                indRetif = "2";
                if (!recib1210.Equals(""))
                {
                    ExecBco.alterBD("update REMUNERA set RECIB_ESOCI_1210 = null " +
                                    filtroRemun);
                }
            }
            else
            {
                nrRecibo = "";
            }

            // Keys and values are paired by position, so both arrays must keep the same length and
            // order.
            addIdeEventoPers(ref tblXml, tagEvento, new string[8]
                {
                    "indRetif",
                    "nrRecibo",
                    "indApuracao",
                    "perApur",
                    "indGuia",
                    "tpAmb",
                    "procEmi",
                    "verProc"
                },
                new string[8]
                {
                    indRetif,
                    nrRecibo,
                    indApuracao,
                    perApur,
                    "",
                    "1", 
                    "1",
                    classes.infoBD.getVersao()
                });
            addIdeEmpregador(ref tblXml, tagEvento);
            // S-1207 names a beneficiary under ideBenef; the other events name a worker under
            // ideTrabalhador, with infoComplem only when dispensaComplem stayed false.
            if (!codTbl.Equals("S-1207"))
            {
                addTagDirect(ref tblXml, "ideTrabalhador", "", tagEvento, "");
                addTagDirect(ref tblXml, "cpfTrab", "", "ideTrabalhador", regsComplServ[0]["CPF_SERVI"].ToString());
                if (!dispensaComplem)
                {
                    addTagDirect(ref tblXml, "infoComplem", "", "ideTrabalhador", "");
                    addTagDirect(ref tblXml, "nmTrab", "", "infoComplem", regsComplServ[0]["NOMES_SERVI"].ToString());
                    addTagDirect(ref tblXml, "dtNascto", "", "infoComplem",
                        comum.Funcoes.StrToDate(regsComplServ[0]["DTNAS_SERVI"].ToString()).ToString("yyyy-MM-dd"));
                }
            }
            else
            {
                addTagDirect(ref tblXml, "ideBenef", "", tagEvento, "");
                addTagDirect(ref tblXml, "cpfBenef", "", "ideBenef", regsComplServ[0]["CPF_SERVI"].ToString());
            }

            // Only S-1200 reports other employment, and only when BASE_OUTVC is positive. The
            // ceiling is looked up for the last day of the period month, with "13" mapped to "12":
            // "13/2023" gives 31/12/2023. indMV is "3" when the outside base reaches the ceiling,
            // otherwise "2".
            if (codTbl.Equals("S-1200"))
            {
                string mesTeto = perApuracao;
                if(mesTeto.StartsWith("13"))
                    mesTeto = "12" + mesTeto.Substring(2);
                double tetoINSS = forms.frmInss.getTetoINSS(comum.Funcoes.StrToDate($"01/{mesTeto}").AddMonths(1)
                    .AddDays(-1));
                double baseOutVinc = comum.Funcoes.StrToCurr(regsComplServ[0]["BASE_OUTVC"].ToString());
                if (baseOutVinc > 0.0)
                {
                    addTagDirect(ref tblXml, "infoMV", "", "ideTrabalhador", "");
                    if (baseOutVinc >= tetoINSS)
                        addTagDirect(ref tblXml, "indMV", "", "infoMV", "3");
                    else
                        addTagDirect(ref tblXml, "indMV", "", "infoMV", "2");

                    addTagDirect(ref tblXml, "remunOutrEmpr", "", "infoMV", "");
                    addTagDirect(ref tblXml, "tpInsc", "", "remunOutrEmpr", "1");
                    addTagDirect(ref tblXml, "nrInsc", "", "remunOutrEmpr",
                        regsComplServ[0]["CNPJ_OUTVC"].ToString());
                    addTagDirect(ref tblXml, "codCateg", "", "remunOutrEmpr",
                        regsComplServ[0]["CATER_OUTVC"].ToString());
                    // "{0:n}" then stripping "." and turning "," into "." gives a dot-decimal
                    // value only under a culture that groups with "." and separates decimals with
                    // ",": 1.234,56 becomes 1234.56.
                    addTagDirect(ref tblXml, "vlrRemunOE", "", "remunOutrEmpr",
                        String.Format("{0:n}", baseOutVinc).Replace(".", "").Replace(",", "."));
                }
            }


            // One dmDev is written per distinct DESCR_PGTO. Repeated rows skip the block but still
            // reach the RESUMO_FOLHA update at the end of the loop.
            string dmDevLidos = "|";
            // vlrLiquido is not reset per dmDev; it sums the whole event and is only used in the
            // final REMUNERA update.
            double vlrRubr = 0.0;
            double vlrLiquido = 0.0;
            string matricula = "";
            bool ehAutonomo = false;
            System.Data.DataRow[] linhasPgto = tblRemunera.Rows.OfType<System.Data.DataRow>().ToArray();
            foreach (System.Data.DataRow linhaPgto in linhasPgto)
            {
                if (!dmDevLidos.Contains("|" + linhaPgto["DESCR_PGTO"].ToString() + "|"))
                {
                    // Subtype "3" rows get category "701", no matricula, no infoAgNocivo, and an
                    // infoComplCont with a CBO.
                    ehAutonomo = linhaPgto["SUBTP_FOLHA"].ToString().Equals("3");
                    ServiVincul servi_vincu = new ServiVincul();
                    servi_vincu.CodVincul.Value = linhaPgto["CODIG_VINCU"].ToString();
                    servi_vincu.setVlrObjChave();
                    addTagDirect(ref tblXml, "dmDev", "", tagEvento, "");
                    addTagDirect(ref tblXml, "ideDmDev", "", "dmDev", linhaPgto["DESCR_PGTO"].ToString());
                    string auxCateg = "";
                    if (codTbl.Equals("S-1207"))
                    {
                        addTagDirect(ref tblXml, "nrBeneficio", "", "dmDev",
                            servi_vincu.CodVincul.Value.ToString());
                    }
                    else
                    {
                        if (ehAutonomo)
                            addTagDirect(ref tblXml, "codCateg", "", "dmDev", "701");
                        else
                            addTagDirect(ref tblXml, "codCateg", "", "dmDev",
                                getCodCatTB01(linhaPgto, ref auxCateg, servi_vincu));
                    }

                    addTagDirect(ref tblXml, "infoPerApur", "", "dmDev", "");
                    // S-1202 and S-1207 use ideEstab; S-1200 uses ideEstabLot and also adds
                    // codLotacao.
                    string tagEstab = "ideEstabLot";
                    if (codTbl.Equals("S-1202") || codTbl.Equals("S-1207"))
                        tagEstab = "ideEstab";
                    addTagDirect(ref tblXml, tagEstab, "", "infoPerApur", "");
                    addTagDirect(ref tblXml, "tpInsc", "", tagEstab, "1");
                    addTagDirect(ref tblXml, "nrInsc", "", tagEstab, FInsti.Cnpj.Value.ToString());

                    if (codTbl.StartsWith("S-1200"))
                        addTagDirect(ref tblXml, "codLotacao", "", tagEstab,
                            FInsti.Chave.Value.ToString());

                    System.Data.DataRow[] rubricas = rHoras.Select("DESCR_PGTO = '" +
                                                                   linhaPgto["DESCR_PGTO"] + "'");
                    if (!codTbl.Equals("S-1207"))
                    {
                        addTagDirect(ref tblXml, "remunPerApur", "", tagEstab, "");
                        if (!ehAutonomo)
                        {
                            // The link code is the default matricula; a non-empty CodVinculESoc
                            // from SvExtra replaces it.
                            matricula = servi_vincu.CodVincul.Value.ToString();
                            if (servi_vincu.SvExtra != null)
                            {
                                if (!servi_vincu.SvExtra.CodVinculESoc.Value
                                    .ToString().Equals(""))
                                    matricula = servi_vincu.SvExtra.CodVinculESoc.Value.ToString();
                            }


                            addTagDirect(ref tblXml, "matricula", "", "remunPerApur", matricula);
                        }
                    }

                    System.Data.DataRow[] rubricasPgto = rubricas;
                    foreach (System.Data.DataRow rubrica in rubricasPgto)
                    {
                        // Non-positive values are skipped. "V" rubrics add to the net and all
                        // others subtract: V 3000 and D 450 leave 2550.
                        if ((!(comum.Funcoes.StrToCurr(rubrica["VALOR_EVENT"].ToString()) > 0.0))) continue;
                        vlrRubr = comum.Funcoes.StrToCurr(rubrica["VALOR_EVENT"].ToString());
                        if (rubrica["TIPO_EVENT"].ToString().Equals("V"))
                        {
                            vlrLiquido += vlrRubr;
                        }
                        else
                        {
                            vlrLiquido -= vlrRubr;
                        }

                        // Items sit under remunPerApur, except for S-1207, which has no
                        // remunPerApur and puts them under ideEstab.
                        if (!codTbl.Equals("S-1207"))
                            addTagDirect(ref tblXml, "itensRemun", "", "remunPerApur", "");
                        else
                            addTagDirect(ref tblXml, "itensRemun", "", "ideEstab", "");
                        addTagDirect(ref tblXml, "codRubr", "", "itensRemun", rubrica["CODIG_EVENT"].ToString());
                        addTagDirect(ref tblXml, "ideTabRubr", "", "itensRemun", "RPM");

                        addTagDirect(ref tblXml, "vrRubr", "", "itensRemun",
                            comum.Funcoes.StrToCurr(rubrica["VALOR_EVENT"].ToString()).ToString("n").Replace(".", "")
                                .Replace(",", "."));
                        addTagDirect(ref tblXml, "indApurIR", "", "itensRemun", "0");
                    }


                    // Only for events other than S-1202 and S-1207, for non-subtype-3 rows, and
                    // when CarVinc is not "19".
                    if (!codTbl.Equals("S-1202") && !codTbl.Equals("S-1207") && !ehAutonomo &&
                        !servi_vincu.CarVinc.Value.ToString().Equals("19"))
                    {
                        addTagDirect(ref tblXml, "infoAgNocivo", "", "remunPerApur", "");
                        // grauExp stays "1" before January 2023. From then on a non-empty
                        // AposEspec is used. "12/2022" gives 202212 and keeps "1"; "13/2023" maps
                        // to "12/2023", gives 202312 and uses AposEspec.
                        string grauExp = "1";
                        string mesGrau = perApuracao;
                        if(mesGrau.StartsWith("13"))
                            mesGrau = "12"+mesGrau.Remove(0,2);
                        if (!(comum.Funcoes.StrToInt(comum.Funcoes.StrToDate($"01/{mesGrau}").ToString("yyyyMM")) <
                              202301) && !servi_vincu.AposEspec.Value.ToString().Equals(""))
                            grauExp = servi_vincu.AposEspec.Value.ToString();
                        addTagDirect(ref tblXml, "grauExp", "", "infoAgNocivo", grauExp);
                    }

                    if (ehAutonomo)
                    {
                        // The receipt is loaded by CODIG_RESUM; a blank CBO is replaced by the
                        // fixed code before the tag is written.
                        Recibo recibo = new Recibo();
                        recibo = recibo.getRecibo(linhaPgto["CODIG_RESUM"].ToString());
                        if (recibo.Cbo.Value.ToString().Equals(""))
                            recibo.Cbo.Value = "354705";
                        addTagDirect(ref tblXml, "infoComplCont", "", "dmDev", "");
                        addTagDirect(ref tblXml, "codCBO", "", "infoComplCont",
                            recibo.Cbo.Value.ToString());
                    }

                    dmDevLidos = dmDevLidos + linhaPgto["DESCR_PGTO"].ToString() + "|";
                }

                // Every row with a CODIG_RESUM, repeated ones included, has its RESUMO_FOLHA sheet
                // tagged with this event's send id.
                if (!linhaPgto["CODIG_RESUM"].ToString().Equals(""))
                    base.ExecBco.alterBD("update RESUMO_FOLHA set IDENT_ENVIO = '" +
                                         getIdRPMEsoc(chave.Value.ToString(), idEvto) +
                                         "' where CODIG_RESUM = '" + sqlTxt(linhaPgto["CODIG_RESUM"].ToString()) + "'");
            }

            // Marks every REMUNERA row matched by filtroRemun with the send id and the processing
            // text. When the rounded net of the whole event is zero, RECIB_ESOCI_1210 also gets
            // the LIQUI_ZERO marker.
            string sqlRemun = "update REMUNERA set IDENT_ENVI1 = '" +
                              getIdRPMEsoc(chave.Value.ToString(), idEvto) +
                              "',  RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()) + "'";
            if (Math.Round(vlrLiquido, 2) == 0.0) sqlRemun += ", RECIB_ESOCI_1210 = 'LIQUI_ZERO'";
            sqlRemun += " " + filtroRemun;
            ExecBco.alterBD(sqlRemun);
            tblRemunera.Dispose();
            rHoras.Dispose();
            return tblXml;
        }
    }

    /// <summary>
    /// Maps a dependent row to a two-character relationship code. A set TIPO_ESOCI of 4 gives "03"
    /// and 7 gives "06"; any other value goes through inserCarac to width 2 with '0'. Without
    /// TIPO_ESOCI, PAREN_DEPEN "1" gives "03", "2" gives "01", and anything else gives "99".
    /// </summary>
    private string getParentesco(System.Data.DataRow regDep)
    {
        string result = "99";
        if (!regDep["TIPO_ESOCI"].ToString().Equals(""))
        {
            if (comum.Funcoes.StrToInt(regDep["TIPO_ESOCI"].ToString()) == 4)
                result = "03";
            else if (comum.Funcoes.StrToInt(regDep["TIPO_ESOCI"].ToString()) == 7)
                result = "06";
            else
                result = Componentes.SYRELIN.Bases.Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left,
                    regDep["TIPO_ESOCI"].ToString(), 2, '0');
        }
        else if (regDep["PAREN_DEPEN"].ToString().Equals("1")) result = "03";
        else if (regDep["PAREN_DEPEN"].ToString().Equals("2")) result = "01";

        return result;
    }

	/// <summary>
	/// Builds the payment event for the CPF of regItem[0] in payment month mes1210 ("MM/yyyy").
	/// Returns null when there is no institution or no REMUNERA row for that CPF and month. It also
	/// returns null when no payment falls in the month; in that case the rows are still updated.
	/// </summary>
	public System.Data.DataTable getS1210(System.Data.DataRow[] regItem, ref string idEvto, string DataSeq,
		string mes1200, string mes1210, bool ehRetif)
	{
		checked
		{
			if (FInsti == null)
			{
				return null;
			}

			System.Data.DataTable tblXml = new System.Data.DataTable();
			idEvto = getID(DataSeq);
			addCabec(ref tblXml);
			addTagDirect(ref tblXml, "eSocial",
				"xmlns=\"http://www.esocial.gov.br/schema/evt/evtPgtos/" + getVersEsoc() + "\"", "", "");
			addTagDirect(ref tblXml, "evtPgtos", idEvto, "eSocial", "");
			string valorTag;
			string nrRecibo = "";
			// Matches by payment month, not competence; the same filter drives the final REMUNERA
			// update.
			string filtroRemun = "where CODIG_INSTI = '" + sqlTxt(FInsti.Chave.Value.ToString()) +
			              "' and COMPE_PGTO = '" + sqlTxt(forms.frmESocial.getCptNumeric(mes1210)) + "' and CPF_REMUN = '" +
			              sqlTxt(regItem[0]["CPF_SERVI"].ToString()) + "'";
			System.Data.DataSet dsRecibo =
				classes.infoBD.ObjConexao.getDataSet("select RECIB_ESOCI_1210 from REMUNERA " + filtroRemun,
					ref classes.infoBD.Conn);
			bool achouRemun = dsRecibo.Tables[0].Rows.Count > 0;
			System.Data.DataRow[] regsRecibo = dsRecibo.Tables[0].Rows.OfType<System.Data.DataRow>().ToArray();
			// Takes the first RECIB_ESOCI_1210 that recibPodeRetif accepts.
			foreach (System.Data.DataRow regRecibo in regsRecibo)
			{
				if (!nrRecibo.Equals("")) continue;
				if (forms.frmESocial.recibPodeRetif(regRecibo["RECIB_ESOCI_1210"].ToString()))
				{
					nrRecibo = regRecibo["RECIB_ESOCI_1210"].ToString();
					break;
				}
			}

			dsRecibo.Dispose();
			if (!achouRemun)
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(
                    "Não foi encontrado o mês da remuneração do CPF: " +
                    Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(regItem[0]["CPF_SERVI"].ToString()));
                return null;
            }

            // A found receipt is sent only when ehRetif is set; otherwise it is blanked and the
            // event goes as an original.
            valorTag = "1";
			if (ehRetif)
				valorTag = "2";
			else
				nrRecibo = "";
			addIdeEventoPers(ref tblXml, "evtPgtos", new string[7]
				{
					"indRetif",
					"nrRecibo",
					"perApur",
					"indGuia",
					"tpAmb",
					"procEmi",
					"verProc"
				},
				new string[7]
				{
					valorTag,
					nrRecibo,
					comum.Funcoes.StrToDate("01/" + mes1210).ToString("yyyy-MM"),
					"",
					"1",
					"1",
					classes.infoBD.getVersao()
				});
			addIdeEmpregador(ref tblXml, "evtPgtos");
			addTagDirect(ref tblXml, "ideBenef", "", "evtPgtos", "");
			addTagDirect(ref tblXml, "cpfBenef", "", "ideBenef", regItem[0]["CPF_SERVI"].ToString());

			System.Data.DataTable objHoras = null;
			System.Data.DataTable tblRemunera = getTblRemunera("S-1210", regItem, ref objHoras, mes1200, mes1210);
			System.Data.DataRow[] objRubrs = null;

            double vlrLiquido = 0.0;
			string pgtosLidos = "|";
			string chavePgto = "";
			string sql = "";
			double vlrDeducDep = 0.0;
			double vlrEvento = 0.0;
			double vlrPensao = 0.0;
			double vlrRestante = 0.0;
			int qtdBenef = 0;
			// When DEDUC_DEP is not set, each dependent deduction is written as zero.
			string deducDep = classes.infoBD.frmPrin.getVlrVar("DEDUC_DEP");
			string cpfsLidos = "";
			if (deducDep != null)
			{
				vlrDeducDep = comum.Funcoes.StrToCurr(deducDep);
			}

			// Collects pension deductions per revenue code and dependent CPF. It is not cleared
			// between revenue codes, so penAlim output below filters it by code.
			System.Data.DataTable tblPensao = new System.Data.DataTable();
			tblPensao.Columns.Add("CODIG_RECEI");
			tblPensao.Columns.Add("CPF_DEPEN");
			tblPensao.Columns.Add("TIPO_RENDI");
			tblPensao.Columns.Add("VALOR_DEDUC");
			bool temPgto = false;
			System.Data.DataRow[] linhasRemun = tblRemunera.Rows.OfType<System.Data.DataRow>().ToArray();
			foreach (System.Data.DataRow linhaRemun in linhasRemun)
			{
				// Only rows whose payment date falls in mes1210 are used, for example "06/2024".
				if (!comum.Funcoes.StrToDate(linhaRemun["DATA_PGTO"].ToString()).ToString("MM/yyyy").Equals(mes1210)) continue;

				// One infoPgto per TIPO_REMUN plus DESCR_PGTO pair.
				chavePgto = linhaRemun["TIPO_REMUN"] + "_" + linhaRemun["DESCR_PGTO"];
				if (pgtosLidos.Contains("|" + chavePgto + "|")) continue;

				objRubrs = objHoras.Select("DESCR_PGTO = '" + linhaRemun["DESCR_PGTO"] + "' and TIPO_REMUN = '" +
				                           linhaRemun["TIPO_REMUN"] + "'");
				// The net restarts for each payment and, unlike the remuneration builder, counts
				// every rubric value: "V" adds, others subtract.
				vlrLiquido = 0.0;
				System.Data.DataRow[] rubricas = objRubrs;
				foreach (System.Data.DataRow rubrica in rubricas)
				{
					vlrEvento =
						comum.Funcoes.StrToCurr(rubrica["VALOR_EVENT"].ToString());
					if (rubrica["TIPO_EVENT"].ToString().Equals("V"))
					{
						vlrLiquido += vlrEvento;
					}
					else
					{
						vlrLiquido -= vlrEvento;
					}
				}

				vlrLiquido = Math.Round(vlrLiquido, 2);
				string tpPgto = linhaRemun["TIPO_REMUN"].ToString();
				// Type "9" or blank is sent as "1".
				if (tpPgto.Equals("9") || tpPgto.Trim().Equals(""))
					tpPgto = "1";
				addTagDirect(ref tblXml, "infoPgto", "", "ideBenef", "");
				// A COMPE_REFER starting with "13" sends only its last four characters, the year.
				// Otherwise its digits get a "/" after the month, so 052024 becomes "05/2024" and
				// then "2024-05".
				if (linhaRemun["COMPE_REFER"].ToString().StartsWith("13"))
					valorTag = linhaRemun["COMPE_REFER"].ToString()
						.Substring(linhaRemun["COMPE_REFER"].ToString().Length - 4);
				else
					valorTag = comum.Funcoes
						.StrToDate(
							"01/" + Componentes.SYRELIN.Bases.Funcao.soNumero(linhaRemun["COMPE_REFER"].ToString())
								.Insert(2, "/")).ToString("yyyy-MM");
				addTagDirect(ref tblXml, "dtPgto", "", "infoPgto",
					comum.Funcoes.StrToDate(linhaRemun["DATA_PGTO"].ToString()).ToString("yyyy-MM-dd"));
				addTagDirect(ref tblXml, "tpPgto", "", "infoPgto", tpPgto);
				addTagDirect(ref tblXml, "perRef", "", "infoPgto", valorTag);
				addTagDirect(ref tblXml, "ideDmDev", "", "infoPgto", linhaRemun["DESCR_PGTO"].ToString());
				addTagDirect(ref tblXml, "vrLiq", "", "infoPgto",
					Math.Round(vlrLiquido, 2).ToString("n")
						.Replace(".", "")
						.Replace(",", "."));
				pgtosLidos = pgtosLidos + chavePgto + "|";
				temPgto = true;
			}

			// Dependent and pension deductions are added only for payment months from January 2024
			// onward.
			if (comum.Funcoes.StrToDate("01/" + mes1210) >= comum.Funcoes.StrToDate("01/01/2024"))
			{
				bool retDep = false;
				// Caps the number of dedDepen entries. It is not reset per revenue code, so once
				// it reaches zero, no later code gets dependent deductions.
				int qtdDepIrrf = comum.Funcoes.StrToInt(regItem[0]["QTDDP_IRRF"].ToString());
				System.Data.DataRow[] receitas = FTblReceit.Rows.OfType<System.Data.DataRow>().ToArray();
				foreach (System.Data.DataRow receita in receitas)
				{
					// The same dependents query, ordered by birth date, runs again for each
					// revenue code.
					sql = "select * from DEPENDENTE DP join SERVIDOR S on DP.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" +
					        sqlTxt(regItem[0]["CPF_SERVI"].ToString()) +
					        "' and DP.CPF_DEPEN is not null order by NASCI_DEPEN";
					System.Data.DataSet dsDepen =
						classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
					if (dsDepen.Tables[0].Rows.Count > 0)
					{
						// infoIRComplem, infoIRCR and tpCR are opened at most once per revenue
						// code, just before its first dedDepen or penAlim.
						bool temInfoIRCR = false;
						cpfsLidos = "|";
						System.Data.DataRow[] tpsRend = FTblTpRend.Rows.OfType<System.Data.DataRow>()
							.ToArray();
						// For each income type of this revenue code, eligible dependents not yet
						// listed get a dedDepen. cpfsLidos spans all types of the code. With a cap
						// of 2 and three eligible dependents, the two oldest are listed.
						foreach (System.Data.DataRow tpRend in tpsRend)
						{
							if (!tpRend["CODIG_RECEI"].ToString().Equals(receita["CODIG_RECEI"].ToString()))
								continue;
							System.Data.DataRow[] depens = dsDepen.Tables[0].Rows.OfType<System.Data.DataRow>()
								.ToArray();
							foreach (System.Data.DataRow depen in depens)
							{
                                // pular fora quando todos já estão registrados
                                if (!(qtdDepIrrf > 0)) break;
                                if (!Dependente.ehDoIRRF(depen, ref retDep, mes1210)) continue;
                                if (cpfsLidos.Contains("|" + depen["CPF_DEPEN"] + "|")) continue;
                                if (!temInfoIRCR)
                                {
                                    addTagDirect(ref tblXml, "infoIRComplem", "", "ideBenef", "");
                                    addTagDirect(ref tblXml, "infoIRCR", "", "infoIRComplem", "");
                                    addTagDirect(ref tblXml, "tpCR", "", "infoIRCR",
                                        receita["CODIG_RECEI"].ToString());
                                    temInfoIRCR = true;
                                }

                                addTagDirect(ref tblXml, "dedDepen", "", "infoIRCR", "");
                                addTagDirect(ref tblXml, "tpRend", "", "dedDepen", tpRend["TIPO_RENDI"].ToString());
                                addTagDirect(ref tblXml, "cpfDep", "", "dedDepen",
                                    depen["CPF_DEPEN"].ToString());
                                addTagDirect(ref tblXml, "vlrDedDep", "", "dedDepen",
                                    vlrDeducDep.ToString("n").Replace(".", "").Replace(",", "."));
                                cpfsLidos = cpfsLidos + depen["CPF_DEPEN"] + "|";
                                qtdDepIrrf--;
                                if (qtdDepIrrf == 0)
                                {
                                    break;
                                }
                            }
						}

						dsDepen.Dispose();
						// Pensions are handled only when the servant has dependents with a CPF.
						// Each pension event's VALOR_EVENT is split among its dependents by
						// PERCE_DEPEN, lowest percentage first.
						foreach (System.Data.DataRow tpRendPens in FTblTpRend.Rows)
						{
							if (!tpRendPens["CODIG_RECEI"].ToString().Equals(receita["CODIG_RECEI"].ToString()))
								continue;

                            foreach (System.Data.DataRow pensao in FTblPensRec.Rows)
                            {
                                if (!pensao["CODIG_RECEI"].ToString()
                                        .Equals(receita["CODIG_RECEI"].ToString()) ||
                                    !pensao["TIPO_RENDI"].ToString()
                                        .Equals(tpRendPens["TIPO_RENDI"].ToString())) continue;

                                sql = "select DP.CPF_DEPEN, PD.PERCE_DEPEN from DEPENDENTE DP " +
                                        "join PENSAO_DEP PD on DP.CODIG_DEPEN = PD.CODIG_DEPEN and PD.CODIG_EVENT = '" +
                                        sqlTxt(pensao["CODIG_EVENT"].ToString()) +
                                        "' join SERVIDOR S on DP.CODIG_SERVI = S.CODIG_SERVI " +
                                        "where S.CPF_SERVI = '" +
                                        sqlTxt(regItem[0]["CPF_SERVI"].ToString()) + "' and DP.CPF_DEPEN is not null " +
                                        "order by PERCE_DEPEN";
                                System.Data.DataSet dsPensao =
                                    classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
                                if (dsPensao.Tables[0].Rows.Count > 0)
                                {
                                    if (dsPensao.Tables[0].Rows.Count == 1)
                                        dsPensao.Tables[0].Rows[0]["PERCE_DEPEN"] = "100";
                                    vlrRestante = comum.Funcoes.StrToCurr(pensao["VALOR_EVENT"].ToString());
                                    qtdBenef = dsPensao.Tables[0].Rows.Count;
                                    cpfsLidos = "|";
                                    System.Data.DataRow[] depensPens = dsPensao.Tables[0].Rows.OfType<System.Data.DataRow>().ToArray();
                                    foreach (System.Data.DataRow depPens in depensPens)
                                    {
                                        if (cpfsLidos.Contains("|" + depPens["CPF_DEPEN"] + "|")) continue;
                                        if (comum.Funcoes.StrToCurr(depPens["PERCE_DEPEN"].ToString()) >= 100.0)
                                            vlrPensao = comum.Funcoes.StrToCurr(pensao["VALOR_EVENT"].ToString());
                                        else
                                            vlrPensao = Math.Round(
                                                comum.Funcoes.StrToCurr(pensao["VALOR_EVENT"].ToString()) *
                                                comum.Funcoes.StrToCurr(depPens["PERCE_DEPEN"].ToString()) / 100.0,
                                                2);

                                        // The last dependent gets whatever is left, so the parts
                                        // add up to the total. 100 split three ways at 33.33%
                                        // gives 33.33, 33.33 and then 33.34.
                                        if (qtdBenef == 1 && vlrPensao !=
                                            vlrRestante)
                                            vlrPensao = vlrRestante;

                                        // Repeated pension events for the same code and CPF add
                                        // into one row instead of creating a second entry.
                                        System.Data.DataRow linhaTBL =
                                            classes.utils.getLinhaTBL(tblPensao, "CODIG_RECEI", "CPF_DEPEN",
                                                pensao["CODIG_RECEI"].ToString(),
                                                depPens["CPF_DEPEN"].ToString());
                                        if (linhaTBL == null)
                                            tblPensao.Rows.Add(pensao["CODIG_RECEI"].ToString(),
                                                depPens["CPF_DEPEN"].ToString(), pensao["TIPO_RENDI"].ToString(),
                                                vlrPensao.ToString());
                                        else
                                            linhaTBL["VALOR_DEDUC"] =
                                                comum.Funcoes.StrToCurr(
                                                    linhaTBL["VALOR_DEDUC"].ToString()) +
                                                vlrPensao;
                                        qtdBenef--;
                                        vlrRestante -= vlrPensao;
                                        cpfsLidos = cpfsLidos + depPens["CPF_DEPEN"] + "|";
                                    }
                                }

                                dsPensao.Dispose();
                            }
                        }

						// Writes a penAlim for each positive deduction collected for the current
						// revenue code.
						System.Data.DataRow[] deducoes = tblPensao.Rows.OfType<System.Data.DataRow>().ToArray();
						foreach (System.Data.DataRow deducao in deducoes)
						{
							if (!(comum.Funcoes.StrToCurr(deducao["VALOR_DEDUC"].ToString()) > 0.0)) continue;
							if (!deducao["CODIG_RECEI"].ToString().Equals(receita["CODIG_RECEI"].ToString())) continue;
							if (!temInfoIRCR)
							{
								addTagDirect(ref tblXml, "infoIRComplem", "", "ideBenef", "");
								addTagDirect(ref tblXml, "infoIRCR", "", "infoIRComplem", "");
								addTagDirect(ref tblXml, "tpCR", "", "infoIRCR",
									receita["CODIG_RECEI"].ToString());
								temInfoIRCR = true;
							}

							addTagDirect(ref tblXml, "penAlim", "", "infoIRCR", "");
							addTagDirect(ref tblXml, "tpRend", "", "penAlim", deducao["TIPO_RENDI"].ToString());
							addTagDirect(ref tblXml, "cpfDep", "", "penAlim", deducao["CPF_DEPEN"].ToString());
							addTagDirect(ref tblXml, "vlrDedPenAlim", "", "penAlim",
								String.Format("{0:n}", comum.Funcoes.StrToCurr(deducao["VALOR_DEDUC"].ToString()))
									.Replace(".", "").Replace(",", "."));
						}
					}
					else
					{
						dsDepen.Dispose();
					}
				}
			}

			// With no payment in the month, the XML is dropped, so null is returned, and the rows
			// get the _SEMLCTO_ marker instead of the processing text.
			if (!temPgto)
			{
				tblXml = null;
				ExecBco.alterBD("update REMUNERA set IDENT_ENVI2 = '" +
				                getIdRPMEsoc(chave.Value.ToString(), idEvto) + "', RECIB_ESOCI_1210 = '_SEMLCTO_' " +
				                filtroRemun);
			}
			else
			{
				ExecBco.alterBD("update REMUNERA set IDENT_ENVI2 = '" +
				                getIdRPMEsoc(chave.Value.ToString(), idEvto) + "', RECIB_ESOCI_1210 = '" +
				                getTxtProcessand(chave.Value.ToString()) + "' " + filtroRemun);
			}

			tblRemunera.Dispose();
			objHoras.Dispose();
			// These shared tables are disposed here and must be loaded again before another call.
			FTblReceit.Dispose();
			FTblTpRend.Dispose();
			FTblPensRec.Dispose();
			tblPensao.Dispose();
			return tblXml;
		}
	}

	/// <summary>
	/// Turns a yyyyMM integer into "MM/yyyy": 202405 gives "05/2024". Values with fewer than five
	/// digits give an empty string.
	/// </summary>
	public static string getCptByCptInt(int cptInteira)
	{
		if (cptInteira.ToString().Length < 5)
		{
			return "";
		}

		string ano = cptInteira.ToString().Substring(0, 4);
		string mes = cptInteira.ToString().Substring(4);
		return mes + "/" + ano;
	}

	/// <summary>
	/// Builds the reopening event from a ReabreMesESocial record. TIPO_REABR is sent as
	/// indApuracao, and type "2" sends only the year, the first four characters of MES_REABR.
	/// </summary>
	public System.Data.DataTable getS1298(ref string idEvto, string DataSeq, ReabreMesESocial reabrMes)
	{
		if (FInsti == null)
		{
			return null;
		}

		System.Data.DataTable tblXml = new System.Data.DataTable();
		idEvto = getID(DataSeq);
		addCabec(ref tblXml);
		addTagDirect(ref tblXml, "eSocial",
			"xmlns=\"http://www.esocial.gov.br/schema/evt/evtReabreEvPer/" + getVersEsoc() + "\"",
			"", "");
		addTagDirect(ref tblXml, "evtReabreEvPer", idEvto, "eSocial", "");
		string competencia = getCptByCptInt(
			comum.Funcoes.StrToInt(reabrMes.fieldByName("MES_REABR", false).Value.ToString()));
		// MES_REABR 202405 gives "05/2024" and then "2024-05".
		string periodo = comum.Funcoes.StrToDate("01/" + competencia).ToString("yyyy-MM");
		if (reabrMes.fieldByName("TIPO_REABR", false).Value.ToString().Equals("2"))
		{
			periodo = reabrMes.fieldByName("MES_REABR", false).Value.ToString().Substring(0, 4);
		}

		addIdeEventoPers(ref tblXml, "evtReabreEvPer", new string[6]
			{
				"indApuracao",
				"perApur",
				"indGuia",
				"tpAmb",
				"procEmi",
				"verProc"
			},
			new string[6]
			{
				reabrMes.fieldByName("TIPO_REABR", false).Value.ToString(),
				periodo,
				"",
				"1",
				"1",
				classes.infoBD.getVersao()
			});
		addIdeEmpregador(ref tblXml, "evtReabreEvPer");
		// The record is saved with the processing text as its receipt before the XML is returned,
		// so the database shows it as in progress once the event is built.
		reabrMes.fieldByName("RECIB_ESOCI", false).Value = getTxtProcessand(chave.Value.ToString());
		reabrMes.ExecBco.alterBD(reabrMes.montSQLAlterObj(reabrMes));
		return tblXml;
	}
}
}
