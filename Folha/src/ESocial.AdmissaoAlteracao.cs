/*
 * Builds the eSocial XML for one worker as rows of a DataTable of tags. The event can be an
 * admission, a non-employee start, a beneficiary registration or one of their alterations, and
 * classSitFunc chooses which. One joined query reads the link and the person, and the stored codes
 * are remapped to the values the tags carry. Each row then emits personal data, dependents and
 * contact, followed by either the link and contract block or the non-employee block. Every
 * addTagDirect call names its parent tag, so the order of calls shapes the tree. Afterwards,
 * alteration events are registered through addRegEvtAvulso; the other events write keys back to
 * SERVIDOR and SERVI_VINCU, and beneficiary starts also call getS2410.
 */
using System;
using System.Data;
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha
{
    public partial class ESocial : SYRELINClassBD
    {
        /// <summary>
        /// Returns the tag table, or null when FInsti is not loaded, and idEvto returns holding the
        /// event id actually used. classSitFunc "1" and any unmatched value give admission; "2" is
        /// non-employee start, "3" beneficiary start, "1_A" registration change, "1_B" contract
        /// change, "2_B" non-employee change and "3_A" beneficiary change. ehRetif keeps the stored
        /// receipt on sv so the header carries it. dtAlter, when not DateTime.MinValue, becomes the
        /// alteration date. The passed sv supplies the query key, admission date and receipt, but
        /// the loop replaces it with a freshly loaded ServiVincul for each row.
        /// </summary>
        public DataTable getS2200_2300_2400(ref string idEvto, string DataSeq, ServiVincul sv, string classSitFunc, bool ehRetif, DateTime dtAlter)
        {
            // FInsti supplies the CNPJ and name used in the workplace tags below, so nothing is
            // built without it and callers must handle the null result.
            if (FInsti == null)
            {
                return null;
            }

            // This id is used for the start events; the alteration branches below overwrite it
            // with getTxtIdEvtAux, so the ref argument reports whichever id was finally used.
            idEvto = getID(DataSeq);

            // Gives the passed link an SvExtra before that object reaches getCodCatTB01 inside the
            // loop.
            if (sv.SvExtra == null)
            {
                sv.SvExtra = new ServiVinculExtra();
            }

            DataTable dt = new DataTable();
            string tagEvento = "evtAdmissao";
            bool ehASV = false;

            // ehASV marks the two contract-change classes ("1_B", "2_B"), which skip the personal
            // data block and emit only link data. "1_A" and "3_A" take the same auxiliary id but
            // still emit personal data.
            if (classSitFunc.Equals("2"))
            {
                tagEvento = "evtTSVInicio";
            }
            else if (classSitFunc.Equals("3"))
            {
                tagEvento = "evtCdBenefIn";
            }
            else if (classSitFunc.Equals("1_A"))
            {
                idEvto = getTxtIdEvtAux();
                tagEvento = "evtAltCadastral";
            }
            else if (classSitFunc.Equals("1_B"))
            {
                ehASV = true;
                idEvto = getTxtIdEvtAux();
                tagEvento = "evtAltContratual";
            }
            else if (classSitFunc.Equals("2_B"))
            {
                ehASV = true;
                idEvto = getTxtIdEvtAux();
                tagEvento = "evtTSVAltContr";
            }
            else if (classSitFunc.Equals("3_A"))
            {
                idEvto = getTxtIdEvtAux();
                tagEvento = "evtCdBenefAlt";
            }

            // dtLocal becomes the dtAlteracao value. It is one month before now, raised to the
            // admission date when that month falls earlier, except when the main company CNPJ
            // equals one fixed value, where it stays at now. For a link admitted two weeks ago the
            // result is the admission date. A dtAlter other than MinValue overrides all of this.
            DateTime dtLocal = DateTime.Now;
            if (!global::Folha.classes.Empresa.CnpjPrinc.Equals("22980999000115"))
            {
                dtLocal = dtLocal.AddMonths(-1);
                if (dtLocal < Funcoes.StrToDate(sv.Admissao.Value.ToString()))
                {
                    dtLocal = Funcoes.StrToDate(sv.Admissao.Value.ToString());
                }
            }

            if (dtAlter!=DateTime.MinValue)
            {
                dtLocal = dtAlter;
            }

            // Header rows come first, then the root eSocial tag, whose namespace attribute joins
            // the event tag with getVersEsoc, then the event tag carrying idEvto as its attribute
            // text.
            addCabec(ref dt);
            addTagDirect(ref dt, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/" + tagEvento + "/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref dt, tagEvento, idEvto, "eSocial", "");
            // Outside a rectification the receipt on sv is blanked, so addIdeEvento receives an
            // empty receipt; with ehRetif the stored one is passed through.
            if (!ehRetif)
            {
                sv.RecESocial.Value = "";
            }

            addIdeEvento(ref dt, tagEvento, true, sv.RecESocial.Value.ToString());
            addIdeEmpregador(ref dt, tagEvento);

            string sql = "";
            // Because these are inner joins, a link lacking its cargo, function, secretaria,
            // RPMCARGO entry or setor returns no rows, and the table then holds only the header
            // and employer tags. Grouping by every selected column collapses identical rows, and
            // rows come ordered by CPF. Apostrophes in the link code are doubled before quoting.
            sql = "select S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.NACIO_SERVI, " +
                            "S.GRINS_SERVI, SV.DTADM_SERVI, SV.POSSE_SERVI, SV.QTHOR_MES, " +
                            "CG.DESCR_CARGO, CG.CBO_CARGO, SV.FUNCA_SERVI, FC.DESCR_CARGO as DESCR_FUNCA, " +
                            "FC.CBO_CARGO as CBO_FUNCA, FC.CODIG_RPMCG, CG.ACUMU_FUNCA, ST.CODIG_RPMST, " +
                            "S.RACOR_SERVI, S.DEFIC_SERVI, S.SEXO_SERVI, S.NUMER_CTPS, S.SERIE_CTPS, " +
                            "S.DRT_CTPS, SV.CODIG_VINCU, S.CIVIL_SERVI, S.MAE_SERVI, S.PAI_SERVI, " +
                            "S.IDENT_SERVI, S.ORGAO_IDENT, S.EXPED_IDENT, S.LOGRA_SERVI, S.NRRES_SERVI," +
                            "S.BAIRR_SERVI, S.CEP_SERVI, S.ESTAD_SERVI, S.FONE_SERVI, S.EMAIL_SERVI, " +
                            "SV.TPPRE_VINCU, SV.FINAL_CONTR, S.MUNIC_ENDER " +
                            "from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                            "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                            "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                            "join RPMCARGO RPMC on FC.CODIG_RPMCG = RPMC.CODIG_CARGO " +
                            "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                            " where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                            " group by S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.NACIO_SERVI, " +
                            "S.GRINS_SERVI, SV.DTADM_SERVI, SV.POSSE_SERVI, SV.QTHOR_MES, " +
                            "CG.DESCR_CARGO, CG.CBO_CARGO, SV.FUNCA_SERVI, FC.DESCR_CARGO, " +
                            "FC.CBO_CARGO, FC.CODIG_RPMCG, CG.ACUMU_FUNCA, ST.CODIG_RPMST, " +
                            "S.RACOR_SERVI, S.DEFIC_SERVI, S.SEXO_SERVI, S.NUMER_CTPS, S.SERIE_CTPS, " +
                            "S.DRT_CTPS, SV.CODIG_VINCU, S.CIVIL_SERVI, S.MAE_SERVI, S.PAI_SERVI, " +
                            "S.IDENT_SERVI, S.ORGAO_IDENT, S.EXPED_IDENT, S.LOGRA_SERVI, S.NRRES_SERVI," +
                            "S.BAIRR_SERVI, S.CEP_SERVI, S.ESTAD_SERVI, S.FONE_SERVI, S.EMAIL_SERVI, " +
                            "SV.TPPRE_VINCU, SV.FINAL_CONTR, S.MUNIC_ENDER " +
                            "order by S.CPF_SERVI";
            
            DataSet ds = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
            // Pipe-delimited list of CPFs whose personal block was already emitted. The leading
            // "|" lets each check wrap the CPF in pipes: after "123" is added the list is "|123|",
            // and a lookup of "|12|" does not match it.
            string cpfsJaEnvi = "|";
            string codAfast;
            bool ehEstag = false;
            bool depInvalido = false;
            string sNoDB;
            string deficFisica, deficVisual, deficAuditiva, deficMental, deficIncFedMental, deficIncFedFisica, deficCota, observacao;
            string tpProvida;
            string comboxml;
            bool ehAposent = false;

            Setor objBsSv;
            
            string dataClass;
            int vlrCodigo;
            DataSet dsTemp = null;
            Cargo objCargo;
            double vlrSalBasico;
            // Each row overwrites its own columns with mapped codes before emitting them, so later
            // reads of RACOR_SERVI, CIVIL_SERVI and the like see the mapped values.
            foreach (DataRow r2 in ds.Tables[0].Rows)
            {
                // An empty sex is filled from the helper applied to the name; comboxml then maps
                // "1" to M and "2" to F and leaves any other value empty.
                if (r2["SEXO_SERVI"].ToString().Equals("")) r2["SEXO_SERVI"] = Funcoes.getSexNaMarr(r2["NOMES_SERVI"].ToString());

                comboxml = "";
                // ehAposent, derived from the admission date, later makes cadIni "N" instead of
                // "S", chooses the beneficiary start date, and skips the leave check.
                ehAposent = ehAposObrigat(Funcoes.StrToDate(r2["DTADM_SERVI"].ToString()));
                if (r2["SEXO_SERVI"].ToString().Equals("1")) comboxml = "M"; else if (r2["SEXO_SERVI"].ToString().Equals("2")) comboxml = "F";

                //esocial pede que as racas sejam 1-branca, 2-preta 3-parda, 4-amarela, 5-indigena, nas quais sempre houve mudanca no sistema,
                //O que estava gerando errado.
                if (r2["RACOR_SERVI"].ToString().Equals("") || r2["RACOR_SERVI"].ToString().Equals("9")) r2["RACOR_SERVI"] = "3";
                else if (r2["RACOR_SERVI"].ToString().Equals("1")) r2["RACOR_SERVI"] = "5";
                else if (r2["RACOR_SERVI"].ToString().Equals("2")) r2["RACOR_SERVI"] = "1";
                else if (r2["RACOR_SERVI"].ToString().Equals("4")) r2["RACOR_SERVI"] = "2";
                else if (r2["RACOR_SERVI"].ToString().Equals("6")) r2["RACOR_SERVI"] = "4";
                else if (r2["RACOR_SERVI"].ToString().Equals("8")) r2["RACOR_SERVI"] = "3";
                
                // Marital status: 1 becomes 2, 2 becomes 1, 3 becomes 5 and 4 becomes 3. Anything
                // else becomes 1, including text that fails to parse and so falls back to 0.
                vlrCodigo = Funcoes.StrToIntDef(r2["CIVIL_SERVI"].ToString(), 0);
                if (vlrCodigo.ToString().Equals("1")) { r2["CIVIL_SERVI"] = "2"; } else if (vlrCodigo.ToString().Equals("2")) { r2["CIVIL_SERVI"] = "1"; } else if (vlrCodigo.ToString().Equals("3")) { r2["CIVIL_SERVI"] = "5"; } else if (vlrCodigo.ToString().Equals("4")) { r2["CIVIL_SERVI"] = "3"; } else r2["CIVIL_SERVI"] = "1";
                // Education: empty becomes 5, 10 becomes 11 and 11 becomes 12. The else chain
                // stops a 10 from being mapped twice, and all other values pass unchanged.
                if (r2["GRINS_SERVI"].ToString().Equals("")) { r2["GRINS_SERVI"] = "5"; } else if (r2["GRINS_SERVI"].ToString().Equals("10")) { r2["GRINS_SERVI"] = "11"; } else if (r2["GRINS_SERVI"].ToString().Equals("11")) { r2["GRINS_SERVI"] = "12"; }
                // Nationality empty or 10 becomes 105.
                if (r2["NACIO_SERVI"].ToString().Equals("") || r2["NACIO_SERVI"].ToString().Equals("10")) r2["NACIO_SERVI"] = "105";
                // Every deficiency flag and the note are reset per row, so the previous row's
                // values never carry over; only the DEFIC_SERVI codes below turn a flag to "S".
                deficMental = "N"; deficIncFedMental = "N"; deficAuditiva = "N"; deficFisica = "N"; deficIncFedFisica = "N"; deficVisual = "N"; deficCota = "N"; observacao = "";
                
                // Codes 2, 3, 4, 5 and 7 set physical, hearing, visual, mental and intellectual.
                // Codes 0, 1, 6 and unmatched higher codes leave every flag at "N". The codes are
                // exclusive, so at most one flag is set.
                if (Funcoes.StrToInt(r2["DEFIC_SERVI"].ToString()) > 1)
                {
                    if (Funcoes.StrToInt(r2["DEFIC_SERVI"].ToString()) == 2) deficFisica = "S";
                    else if (Funcoes.StrToInt(r2["DEFIC_SERVI"].ToString()) == 3) deficAuditiva = "S";
                    if (Funcoes.StrToInt(r2["DEFIC_SERVI"].ToString()) == 4) deficVisual = "S";
                    if (Funcoes.StrToInt(r2["DEFIC_SERVI"].ToString()) == 5) deficMental = "S";
                    if (Funcoes.StrToInt(r2["DEFIC_SERVI"].ToString()) == 7) deficIncFedMental = "S";
                }

                // Any regime other than "1" or "2", including empty, is forced to "1"; tpRegPrev,
                // the tpPlanRP group and sexoDep all depend on this value.
                if (!r2["TPPRE_VINCU"].ToString().Equals("1") && !r2["TPPRE_VINCU"].ToString().Equals("2"))
                    r2["TPPRE_VINCU"] = "1";

                // ehEstag must be read before the next line overwrites CODIG_RPMST with the
                // category from getCodCatTB01. That call also returns tpProvida by reference for
                // the tpProv tag.
                ehEstag = r2["CODIG_RPMST"].ToString().Equals("8");
                tpProvida = "";
                r2["CODIG_RPMST"] = getCodCatTB01(r2, ref tpProvida, sv);
                
                // A new ServiVincul is loaded by key from the row's link code and replaces the
                // parameter. From here on, sv.Setor, sv.Posse, sv.FimContr and sv.SvExtra come
                // from this reloaded record.
                objCargo = new Cargo();
                sv = new ServiVincul();
                sv.CodVincul.Value = r2["CODIG_VINCU"].ToString();
                sv.setVlrObjChave();
                // The matricula sent is the internal link code unless SvExtra holds a non-empty
                // eSocial link code, which then replaces it.
                sNoDB = r2["CODIG_VINCU"].ToString();
                if (sv.SvExtra != null)
                    if (!sv.SvExtra.CodVinculESoc.Value.ToString().Equals(""))
                        sNoDB = sv.SvExtra.CodVinculESoc.Value.ToString();
                
                // Basic monthly salary at the last day of the competence month. With FCompet as
                // month/year, "01/" builds the first day, then one month is added and one day
                // subtracted; a February competence in a non-leap year gives the 28th.
                vlrSalBasico = objCargo.getSalBasMens(sv, Funcoes.StrToDate("01/" + FCompet).AddMonths(1).AddDays(-1), false, false,1);
                objCargo = null;

                // Weekly hours derived from QTHOR_MES through getHorSem with 5, used only in
                // qtdHrsSem.
                double vlrHorSesmanais = Funcoes.getHorSem(Funcoes.StrToCurr(r2["QTHOR_MES"].ToString()), 5);

                // depInvalido is false for the first row; afterwards it holds the result of the
                // last dependent examined in the loop below.
                if (!depInvalido)
                {
                    if (!ehASV)
                    {
                        // Only the first row for a CPF emits the personal block; later rows with
                        // the same CPF go straight to the link data.
                        if (!cpfsJaEnvi.Contains("|" + r2["CPF_SERVI"].ToString() + "|"))
                        {
                            // For "1_A" the personal data sits under alteracao/dadosTrabalhador,
                            // preceded by ideTrabalhador with the CPF and then dtAlteracao.
                            dataClass = "trabalhador";
                            if (classSitFunc.Equals("1_A"))
                            {
                                dataClass = "dadosTrabalhador";
                                addTagDirect(ref dt, "ideTrabalhador", "", tagEvento, "");
                                addTagDirect(ref dt, "cpfTrab", "", "ideTrabalhador", r2["CPF_SERVI"].ToString());
                                addTagDirect(ref dt, "alteracao", "", tagEvento, "");
                                addTagDirect(ref dt, "dtAlteracao", "", "alteracao", dtLocal.ToString("yyyy-MM-dd"));
                                addTagDirect(ref dt, dataClass, "", "alteracao", "");
                            }
                            // "3" opens beneficiario. "3_A" opens ideBenef for the CPF, then
                            // switches dataClass to dadosBenef under alteracao, so every later
                            // personal tag lands there.
                            if (classSitFunc.Equals("3") || classSitFunc.Equals("3_A"))
                            {
                                dataClass = "beneficiario";
                                if (classSitFunc.Equals("3_A"))
                                {
                                    dataClass = "ideBenef";
                                }

                                addTagDirect(ref dt, dataClass, "", tagEvento, "");
                                addTagDirect(ref dt, "cpfBenef", "", dataClass, r2["CPF_SERVI"].ToString());

                                if (classSitFunc.Equals("3_A"))
                                {
                                    addTagDirect(ref dt, "alteracao", "", tagEvento, "");
                                    addTagDirect(ref dt, "dtAlteracao", "", "alteracao", dtLocal.ToString("yyyy-MM-dd"));
                                    dataClass = "dadosBenef";
                                    addTagDirect(ref dt, dataClass, "", "alteracao", "");
                                }

                                addTagDirect(ref dt, "nmBenefic", "", dataClass, r2["NOMES_SERVI"].ToString());


                                if (classSitFunc.Equals("3"))
                                {
                                    // For "3", dtInicio is the reloaded link's posse date when
                                    // ehAposent, otherwise a fixed cutoff date.
                                    addTagDirect(ref dt, "dtNascto", "", dataClass, Funcoes.StrToDate(r2["DTNAS_SERVI"].ToString()).ToString("yyyy-MM-dd"));
                                    if (ehAposent)
                                    {
                                        addTagDirect(ref dt, "dtInicio", "", dataClass, Funcoes.StrToDate(sv.Posse.Value.ToString()).ToString("yyyy-MM-dd"));
                                    }
                                    else
                                    {
                                        addTagDirect(ref dt, "dtInicio", "", dataClass, Funcoes.StrToDate("22/11/2021").ToString("yyyy-MM-dd"));
                                    }
                                }
                            }
                            else
                            {
                                // Classes "1" and "2" open trabalhador with cpfTrab here; "1_A"
                                // already opened its container above.
                                if (!classSitFunc.Equals("1_A"))
                                {
                                    addTagDirect(ref dt, dataClass, "", tagEvento, "");
                                    addTagDirect(ref dt, "cpfTrab", "", dataClass, r2["CPF_SERVI"].ToString());
                                }
                                addTagDirect(ref dt, "nmTrab", "", dataClass, r2["NOMES_SERVI"].ToString().Trim());
                            }
                            
                            // sexo, racaCor and estCiv are shared by every personal block and are
                            // written under whichever container dataClass names.
                            addTagDirect(ref dt, "sexo", "", dataClass, comboxml);

                            addTagDirect(ref dt, "racaCor", "", dataClass, r2["RACOR_SERVI"].ToString());

                            addTagDirect(ref dt, "estCiv", "", dataClass, r2["CIVIL_SERVI"].ToString());
                            // Beneficiary classes ("3", "3_A") skip the education, birth and
                            // deficiency groups and send only incFisMen plus the address.
                            if (!classSitFunc.StartsWith("3"))
                            {
                                // Keeps only digits and pads to two, so "5" becomes "05".
                                addTagDirect(ref dt, "grauInstr", "", dataClass, Funcao.soNumero(r2["GRINS_SERVI"].ToString()).PadLeft(2, '0'));

                                // "1_A" sends only paisNac, directly under its container. Starts
                                // send the nascimento group, where birth country and nationality
                                // both come from NACIO_SERVI padded to three digits.
                                if (!classSitFunc.Equals("1_A"))
                                {
                                    addTagDirect(ref dt, "nascimento", "", dataClass, "");
                                    addTagDirect(ref dt, "dtNascto", "", "nascimento", Funcoes.StrToDate(r2["DTNAS_SERVI"].ToString()).ToString("yyyy-MM-dd"));
                                    addTagDirect(ref dt, "paisNascto", "", "nascimento", r2["NACIO_SERVI"].ToString().PadLeft(3, '0'));
                                    addTagDirect(ref dt, "paisNac", "", "nascimento", r2["NACIO_SERVI"].ToString().PadLeft(3, '0'));
                                }
                                else
                                {
                                    addTagDirect(ref dt, "paisNac", "", dataClass, r2["NACIO_SERVI"].ToString().PadLeft(3, '0'));
                                }

                                tagEnder2200(ref dt, r2, dataClass);

                                // Deficiency flags are emitted as set above; infoCota appears only
                                // for ehEstag links, and observacao only when non-empty.
                                addTagDirect(ref dt, "infoDeficiencia", "", dataClass, "");
                                addTagDirect(ref dt, "defFisica", "", "infoDeficiencia", deficFisica);
                                addTagDirect(ref dt, "defVisual", "", "infoDeficiencia", deficVisual);
                                addTagDirect(ref dt, "defAuditiva", "", "infoDeficiencia", deficAuditiva);
                                addTagDirect(ref dt, "defMental", "", "infoDeficiencia", deficMental);
                                addTagDirect(ref dt, "defIntelectual", "", "infoDeficiencia", deficIncFedMental);

                                addTagDirect(ref dt, "reabReadap", "", "infoDeficiencia", deficIncFedFisica);

                                if (ehEstag)
                                    addTagDirect(ref dt, "infoCota", "", "infoDeficiencia", deficCota);

                                if (!observacao.Equals(""))
                                    addTagDirect(ref dt, "observacao", "", "infoDeficiencia", observacao);
                            }
                            else
                            {
                                addTagDirect(ref dt, "incFisMen", "", dataClass, deficMental);
                                tagEnder2200(ref dt, r2, dataClass);
                            }
                            
                            // Dependents are found through the worker's CPF, not the person code,
                            // and are emitted in birth-date order.
                            sql = "select DP.* from DEPENDENTE DP join SERVIDOR S on DP.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" + r2["CPF_SERVI"].ToString().Replace("'", "''") + "' order by NASCI_DEPEN";
                            dsTemp = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                            foreach (DataRow r3 in dsTemp.Tables[0].Rows)
                            {
                                // A dependent with no CPF or an invalid birth date is skipped
                                // entirely.
                                depInvalido = r3["CPF_DEPEN"].ToString().Equals("") || !Funcao.valData(r3["NASCI_DEPEN"].ToString());
                                if (!depInvalido)
                                {
                                    // PAREN_DEPEN is replaced by getParentesco's code; a result of
                                    // "99" later adds descrDep "OUTRO".
                                    r3["PAREN_DEPEN"] = getParentesco(r3);

                                    // IRRF, family allowance and deficiency flags: "1" becomes
                                    // "S", and every other value, empty included, becomes "N".
                                    if (r3["DEPEN_IRRF"].ToString().Equals("1")) r3["DEPEN_IRRF"] = "S";
                                    else r3["DEPEN_IRRF"] = "N";
                                    
                                    if (r3["DEPEN_SALFA"].ToString().Equals("1")) r3["DEPEN_SALFA"] = "S";
                                    else r3["DEPEN_SALFA"] = "N";
                                    
                                    if (r3["DEFIC_DEPEN"].ToString().Equals("1")) r3["DEFIC_DEPEN"] = "S";
                                    else r3["DEFIC_DEPEN"] = "N";
                                    
                                    // Same sex rule as for the worker; comboxml is reused here
                                    // after the worker's sexo has already been written.
                                    if (r3["SEXO_DEPEN"].ToString().Equals("")) r3["SEXO_DEPEN"] = Funcoes.getSexNaMarr(r3["NOMES_DEPEN"].ToString());
                                    
                                    comboxml = "";
                                    if (r3["SEXO_DEPEN"].ToString().Equals("1")) comboxml = "M"; else if (r3["SEXO_DEPEN"].ToString().Equals("2")) comboxml = "F";
                                    
                                    // Each dependent opens a new dependente tag under the current
                                    // container, and its children follow right after it.
                                    addTagDirect(ref dt, "dependente", "", dataClass, "");

                                    addTagDirect(ref dt, "tpDep", "", "dependente", r3["PAREN_DEPEN"].ToString());

                                    addTagDirect(ref dt, "nmDep", "", "dependente", r3["NOMES_DEPEN"].ToString().Trim());
                                    
                                    addTagDirect(ref dt, "dtNascto", "", "dependente", Funcoes.StrToDate(r3["NASCI_DEPEN"].ToString()).ToString("yyyy-MM-dd"));

                                    addTagDirect(ref dt, "cpfDep", "", "dependente", r3["CPF_DEPEN"].ToString());
                                    
                                    // Equivalent to: regime "2" with a class starting with "1", or
                                    // any class starting with "3".
                                    if (!(!r2["TPPRE_VINCU"].ToString().Equals("2") || !classSitFunc.StartsWith("1")) || classSitFunc.StartsWith("3"))
                                        addTagDirect(ref dt, "sexoDep", "", "dependente", comboxml);

                                    addTagDirect(ref dt, "depIRRF", "", "dependente", r3["DEPEN_IRRF"].ToString());
                                    // Beneficiaries send incFisMen; the other classes send depSF
                                    // and incTrab instead.
                                    if (classSitFunc.StartsWith("3"))
                                        addTagDirect(ref dt, "incFisMen", "", "dependente", r3["DEFIC_DEPEN"].ToString());
                                    else
                                    {
                                        addTagDirect(ref dt, "depSF", "", "dependente", r3["DEPEN_SALFA"].ToString());
                                        addTagDirect(ref dt, "incTrab", "", "dependente", r3["DEFIC_DEPEN"].ToString());
                                    }
                                    if (r3["PAREN_DEPEN"].ToString().Equals("99"))
                                        addTagDirect(ref dt, "descrDep", "", "dependente", "OUTRO");
                                }
                            }
                            dsTemp.Dispose();

                            // Non-beneficiaries always get a contato tag, even when neither phone
                            // nor email qualifies. The phone needs at least 10 digits after
                            // non-digits are removed: "(11) 1234-5678" passes with 10, and a
                            // 9-digit number is dropped.
                            if (!classSitFunc.StartsWith("3"))
                            {
                                addTagDirect(ref dt, "contato", "", dataClass, "");
                                if (!(Funcao.soNumero(r2["FONE_SERVI"].ToString()).Length < 10))
                                {
                                    addTagDirect(ref dt, "fonePrinc", "", "contato", r2["FONE_SERVI"].ToString());
                                }

                                // The email is sent only when non-blank, free of underscores and
                                // accepted by EmailOK.
                                if (!r2["EMAIL_SERVI"].ToString().Trim().Equals(""))
                                    if (!r2["EMAIL_SERVI"].ToString().Trim().Contains("_"))
                                        if (Funcoes.EmailOK(r2["EMAIL_SERVI"].ToString()))
                                            addTagDirect(ref dt, "emailPrinc", "", "contato", r2["EMAIL_SERVI"].ToString());
                            }
                            // Records the CPF so later rows for the same person skip the block
                            // above.
                            cpfsJaEnvi = cpfsJaEnvi + r2["CPF_SERVI"].ToString() + "|";
                        }
                    }
                   
                    // Link block for admission ("1") and contract change ("1_B"). Every tag below
                    // names "vinculo" as parent. "1" opens it under the event, while "1_B" opens
                    // it under altContratual after ideVinculo and dtAlteracao.
                    if (classSitFunc.Equals("1") || classSitFunc.Equals("1_B"))
                    {
                        if (classSitFunc.Equals("1"))
                        {
                            addTagDirect(ref dt, "vinculo", "", tagEvento, "");
                            addTagDirect(ref dt, "matricula", "", "vinculo", sNoDB);
                        }
                        else if (classSitFunc.Equals("1_B"))
                        {
                            addTagDirect(ref dt, "ideVinculo", "", tagEvento, "");
                            addTagDirect(ref dt, "cpfTrab", "", "ideVinculo", r2["CPF_SERVI"].ToString());
                            addTagDirect(ref dt, "matricula", "", "ideVinculo", sNoDB);

                            addTagDirect(ref dt, "altContratual", "", tagEvento, "");
                            addTagDirect(ref dt, "dtAlteracao", "", "altContratual", dtLocal.ToString("yyyy-MM-dd"));

                            addTagDirect(ref dt, "vinculo", "", "altContratual", "");
                            
                        }

                        // Regime code "1" for ehEstag links and "2" otherwise, sent only on
                        // admission.
                        if (classSitFunc.Equals("1"))
                        {
                            if (ehEstag)
                                addTagDirect(ref dt, "tpRegTrab", "", "vinculo", "1");
                            else
                                addTagDirect(ref dt, "tpRegTrab", "", "vinculo", "2");
                        }

                        addTagDirect(ref dt, "tpRegPrev", "", "vinculo", r2["TPPRE_VINCU"].ToString());


                        // cadIni is "N" when ehAposent and "S" otherwise, and is not sent for
                        // "1_B"; the else binds to the inner if.
                        if (!classSitFunc.Equals("1_B"))
                            if (ehAposent)
                                addTagDirect(ref dt, "cadIni", "", "vinculo", "N");
                            else
                                addTagDirect(ref dt, "cadIni", "", "vinculo", "S");
                        
                        // Only admission reaches this block, since just "1" and "1_B" enter the
                        // branch and "1_B" is excluded here.
                        if (!classSitFunc.Equals("1_B"))
                        {
                            addTagDirect(ref dt, "infoRegimeTrab", "", "vinculo", "");
                            dataClass = "infoEstatutario";
                            // ehEstag links get infoCeletista with fixed admission codes, dtBase
                            // as the admission month (e.g. "03"), and the union CNPJ of the
                            // reloaded link's setor. Other links get infoEstatutario with
                            // tpProvida and the admission date as dtExercicio.
                            if (ehEstag)
                            {
                                dataClass = "infoCeletista";

                                addTagDirect(ref dt, "infoCeletista", "", "infoRegimeTrab", "");

                                addTagDirect(ref dt, "dtAdm", "", "infoCeletista", Funcoes.StrToDate(r2["DTADM_SERVI"].ToString()).ToString("yyyy-MM-dd"));
                                addTagDirect(ref dt, "tpAdmissao", "", "infoCeletista", "1");
                                addTagDirect(ref dt, "indAdmissao", "", "infoCeletista", "1");
                                addTagDirect(ref dt, "tpRegJor", "", "infoCeletista", "1");
                                addTagDirect(ref dt, "natAtividade", "", "infoCeletista", "1");
                                addTagDirect(ref dt, "dtBase", "", "infoCeletista", Funcoes.StrToDate(r2["DTADM_SERVI"].ToString()).ToString("MM"));
                                
                                objBsSv = new Setor();
                                objBsSv.Chave.Value = sv.Setor.Value.ToString();
                                objBsSv.setVlrObjChave();
                                addTagDirect(ref dt, "cnpjSindCategProf", "", "infoCeletista", objBsSv.CnpjSind.Value.ToString());
                                objBsSv = null;
                            }
                            else
                            {
                                addTagDirect(ref dt, "infoEstatutario", "", "infoRegimeTrab", "");
                                addTagDirect(ref dt, "tpProv", "", "infoEstatutario", tpProvida);
                                addTagDirect(ref dt, "dtExercicio", "", "infoEstatutario", Funcoes.StrToDate(r2["DTADM_SERVI"].ToString()).ToString("yyyy-MM-dd"));
                            }
                            // Regime "2" adds tpPlanRP, indTetoRGPS and indAbonoPerm under
                            // whichever of infoCeletista or infoEstatutario dataClass now names.
                            if (classSitFunc.Equals("1") && r2["TPPRE_VINCU"].ToString().Equals("2"))
                            {
                                addTagDirect(ref dt, "tpPlanRP", "", dataClass, "3");
                                addTagDirect(ref dt, "indTetoRGPS", "", dataClass, "N");
                                addTagDirect(ref dt, "indAbonoPerm", "", dataClass, "N");
                            }
                        }

                        addTagDirect(ref dt, "infoContrato", "", "vinculo", "");
                        addTagDirect(ref dt, "nmCargo", "", "infoContrato", r2["DESCR_CARGO"].ToString());
                        addTagDirect(ref dt, "CBOCargo", "", "infoContrato", r2["CBO_CARGO"].ToString());
                        addTagDirect(ref dt, "nmFuncao", "", "infoContrato", r2["DESCR_FUNCA"].ToString());
                        addTagDirect(ref dt, "CBOFuncao", "", "infoContrato", r2["CBO_FUNCA"].ToString());

                        // acumCargo is "S" only when ACUMU_FUNCA is "1".
                        if (r2["ACUMU_FUNCA"].ToString().Equals("1"))
                            addTagDirect(ref dt, "acumCargo", "", "infoContrato", "S");
                        else addTagDirect(ref dt, "acumCargo", "", "infoContrato", "N");

                        // codCateg is the category written into CODIG_RPMST by getCodCatTB01, not
                        // the stored value.
                        addTagDirect(ref dt, "codCateg","", "infoContrato", r2["CODIG_RPMST"].ToString());

                        if (ehEstag)
                        {
                            addTagDirect(ref dt, "remuneracao", "", "infoContrato", "");
                            // Formatting with "n" and then swapping separators assumes a culture
                            // that groups with "." and uses "," for decimals: 1234.5 becomes
                            // "1.234,50", then "1234,50", then "1234.50".
                            addTagDirect(ref dt, "vrSalFx", "", "remuneracao", vlrSalBasico.ToString("n").Replace(".", "").Replace(",", "."));
                            addTagDirect(ref dt, "undSalFixo", "", "remuneracao", "5");

                            addTagDirect(ref dt, "duracao", "", "infoContrato", "");
                            addTagDirect(ref dt, "tpContr", "", "duracao", "1");
                        }
                        
                        // In this block the workplace is FInsti's CNPJ and name, with tpInsc "1".
                        addTagDirect(ref dt, "localTrabalho", "", "infoContrato", "");
                        
                        addTagDirect(ref dt, "localTrabGeral", "", "localTrabalho", "");
                        addTagDirect(ref dt, "tpInsc", "", "localTrabGeral", "1");
                        addTagDirect(ref dt, "nrInsc", "", "localTrabGeral", FInsti.Cnpj.Value.ToString());
                        addTagDirect(ref dt, "descComp", "", "localTrabGeral", FInsti.Nome.Value.ToString());
                        
                        // Working hours are sent only for ehEstag links; horNoturno is "S" when
                        // the function's RPMCG code is "10".
                        if (ehEstag)
                        {
                            addTagDirect(ref dt, "horContratual", "", "infoContrato", "");
                            addTagDirect(ref dt, "qtdHrsSem", "", "horContratual", vlrHorSesmanais.ToString());
                            addTagDirect(ref dt, "tpJornada", "", "horContratual", "4");
                            addTagDirect(ref dt, "tmpParc", "", "horContratual", "0");
                            if (r2["CODIG_RPMCG"].ToString().Equals("10"))
                                addTagDirect(ref dt, "horNoturno", "", "horContratual", "S");
                            else addTagDirect(ref dt, "horNoturno", "", "horContratual", "N");
                            addTagDirect(ref dt, "dscJorn", "", "horContratual", "Jornada normal");
                        }

                        // The leave check runs only for admission ("1" is the only class here
                        // without "_") and only when not ehAposent.
                        if (!ehAposent && !classSitFunc.Contains("_"))
                        {
                            Afastamento oAfast = new Afastamento(sv);
                            oAfast.CodVincul.Value = sv.CodVincul.Value.ToString();
                            // Situation at a fixed competence. A leave that ended before the fixed
                            // cutoff date counts as active. A type-50 leave also counts as active
                            // when its end falls more than 120 days after its start: one begun on
                            // day 0 and ending on day 150 passes dt120Af at day 120.
                            global::Folha.classes.SitFuncional objSitF = oAfast.getSitVinc("11/2021", null, 0);
                            if (Funcoes.StrToDate(oAfast.Fim.Value.ToString()) < Funcoes.StrToDate("22/11/2021"))
                                objSitF.NoMes = Componentes.SYRELIN.Bases.Tipos.SitFunc.stAtivo;
                            else if (oAfast.Tipo.Value.ToString().Equals("50"))
                            {
                                DateTime dtAux = objSitF.InicAfast;
                                DateTime dt120Af = dtAux.AddDays(120);
                                if (Funcoes.StrToDate(oAfast.Fim.Value.ToString()) > dt120Af)
                                    objSitF.NoMes = Componentes.SYRELIN.Bases.Tipos.SitFunc.stAtivo;
                            }

                            // A leave is reported when the situation is not active or the type is
                            // 83 or 84, provided its start is set and falls before the cutoff
                            // date.
                            if ((objSitF.NoMes != Componentes.SYRELIN.Bases.Tipos.SitFunc.stAtivo 
                                || "|83|84|".Contains("|"+objSitF.TipoAfast.ToString()+"|")) 
                                && !objSitF.InicAfast.Equals(DateTime.MinValue))
                                if (objSitF.InicAfast < Funcoes.StrToDate("22/11/2021"))
                                {
                                    // Types 83 and 84 produce cessao. Any other type produces
                                    // afastamento only when getCodAfastEsoc maps it to a non-empty
                                    // code. Either way, the AFAST_MATERNIDADE rows for this link
                                    // and start date receive the processing receipt for chave.
                                    if (objSitF.TipoAfast == 83 || objSitF.TipoAfast == 84)
                                    {
                                        addTagDirect(ref dt, "cessao", "", "vinculo", "");
                                        addTagDirect(ref dt, "dtIniCessao", "", "cessao", objSitF.InicAfast.ToString("yyyy-MM-dd"));

                                        base.ExecBco.alterBD("update AFAST_MATERNIDADE set RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()).Replace("'", "''") + "' where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "' and INICI_MATER = '" + ExecBco.getFormDatSQL(objSitF.InicAfast) + "'");
                                    }
                                    else
                                    {
                                        codAfast = getCodAfastEsoc(objSitF.TipoAfast);

                                        if (!codAfast.Equals(""))
                                        {
                                            addTagDirect(ref dt, "afastamento", "", "vinculo", "");
                                            addTagDirect(ref dt, "dtIniAfast", "", "afastamento", objSitF.InicAfast.ToString("yyyy-MM-dd"));
                                            addTagDirect(ref dt, "codMotAfast", "", "afastamento", codAfast);

                                            base.ExecBco.alterBD("update AFAST_MATERNIDADE set RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()).Replace("'", "''") + "' where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "' and INICI_MATER = '" + ExecBco.getFormDatSQL(objSitF.InicAfast) + "'");
                                        }
                                    }
                                }

                            oAfast = null;
                        }
                    }
                    else if (classSitFunc.Equals("2") || classSitFunc.Equals("2_B"))
                    {
                        // Non-employee start ("2") and change ("2_B"). "2" opens infoTSVInicio
                        // with cadIni; "2_B" opens ideTrabSemVinculo with the CPF. Both then send
                        // matricula and codCateg in that container.
                        dataClass = "infoTSVInicio";
                        if (classSitFunc.Equals("2_B"))
                            dataClass = "ideTrabSemVinculo";
                        addTagDirect(ref dt, dataClass, "", tagEvento, "");
                        if (classSitFunc.Equals("2"))
                            if (ehAposent)
                                addTagDirect(ref dt, "cadIni", "", dataClass, "N");
                            else
                                addTagDirect(ref dt, "cadIni", "", dataClass, "S");
                        if (classSitFunc.Equals("2_B"))
                            addTagDirect(ref dt, "cpfTrab", "", dataClass, r2["CPF_SERVI"].ToString());
                        addTagDirect(ref dt, "matricula", "", dataClass, sNoDB);

                        addTagDirect(ref dt, "codCateg", "", dataClass, r2["CODIG_RPMST"].ToString());
                        // "2" sends dtInicio as the admission date. "2_B" opens infoTSVAlteracao
                        // with dtAlteracao, and every following tag goes there.
                        if (classSitFunc.Equals("2"))
                        {
                            addTagDirect(ref dt, "dtInicio", "", dataClass, Funcoes.StrToDate(r2["DTADM_SERVI"].ToString()).ToString("yyyy-MM-dd"));
                        }
                        else
                        {
                            dataClass = "infoTSVAlteracao";
                            addTagDirect(ref dt, dataClass, "", tagEvento, "");
                            addTagDirect(ref dt, "dtAlteracao", "", dataClass, dtLocal.ToString("yyyy-MM-dd"));
                        }

                        // natAtividade "1" is sent only for the listed category codes; the
                        // surrounding pipes stop partial matches such as "20".
                        if ("|201|202|401|731|734|738|".Contains("|" + r2["CODIG_RPMST"].ToString() + "|"))
                            addTagDirect(ref dt, "natAtividade", "", dataClass, "1");

                        addTagDirect(ref dt, "infoComplementares", "", dataClass, "");

                        addTagDirect(ref dt, "cargoFuncao", "", "infoComplementares", "");
                        // Category 410 sends the function name and CBO; every other category sends
                        // the cargo.
                        if (!"|410|".Contains("|" + r2["CODIG_RPMST"].ToString() + "|"))
                        {
                            addTagDirect(ref dt, "nmCargo", "", "cargoFuncao", r2["DESCR_CARGO"].ToString());
                            addTagDirect(ref dt, "CBOCargo", "", "cargoFuncao", r2["CBO_CARGO"].ToString());
                        }
                        else
                        {
                            addTagDirect(ref dt, "nmFuncao", "", "cargoFuncao", r2["DESCR_FUNCA"].ToString());
                            addTagDirect(ref dt, "CBOFuncao", "", "cargoFuncao", r2["CBO_FUNCA"].ToString());
                        }
                        // Category 771 adds remuneracao, with vlrSalBasico formatted as in the
                        // link block.
                        if (r2["CODIG_RPMST"].ToString().Equals("771"))
                        {
                            addTagDirect(ref dt, "remuneracao", "", "infoComplementares", "");
                            addTagDirect(ref dt, "vrSalFx", "", "remuneracao", vlrSalBasico.ToString("n").Replace(".", "").Replace(",", "."));
                            addTagDirect(ref dt, "undSalFixo", "", "remuneracao", "5");
                        }
                        else if (r2["CODIG_RPMST"].ToString().Equals("901"))
                        {
                            // These checks only queue messages through addMsgErro; the tags below
                            // are still emitted, with empty values where data is missing.
                            if (sv.FimContr.Value.ToString().Equals("")) addMsgErro("Matricula: " + sv.CodVincul.Value.ToString(), "O campo encerramento automatico do vinculo não está preenchido e ele é utilizado como fim do estagio");
                            if (sv.SvExtra.fieldByName("ESTAG_SUPER", false).Value.ToString().Equals("")) addMsgErro("Matricula: " + sv.CodVincul.Value.ToString(), "O supervisor do estagio nao esta preenchido");
                            if (sv.SvExtra.fieldByName("ESTAG_LOCAL", false).Value.ToString().Equals("")) addMsgErro("Matricula: " + sv.CodVincul.Value.ToString(), "O local de trabalho do estagio nao esta preenchido");

                            addTagDirect(ref dt, "infoEstagiario", "", "infoComplementares", "");
                            // natEstagio is "O" when ESTAG_OBRIG is "1" and "N" otherwise.
                            // dtPrevTerm comes from FimContr through DateTime.Parse with the
                            // current culture and is omitted when FimContr is empty.
                            if (sv.SvExtra.fieldByName("ESTAG_OBRIG", false).Value.ToString().Equals("1"))
                                addTagDirect(ref dt, "natEstagio", "", "infoEstagiario", "O");
                            else
                                addTagDirect(ref dt, "natEstagio", "", "infoEstagiario", "N");
                            addTagDirect(ref dt, "nivEstagio", "", "infoEstagiario", sv.SvExtra.fieldByName("ESTAG_NIVEL", false).Value.ToString());
                            addTagDirect(ref dt, "areaAtuacao", "", "infoEstagiario", sv.SvExtra.fieldByName("ESTAG_AREA", false).Value.ToString());
                            addTagDirect(ref dt, "nrApol", "", "infoEstagiario", sv.SvExtra.fieldByName("ESTAG_SEGUR", false).Value.ToString());
                            if (!sv.FimContr.Value.ToString().Equals(""))
                                addTagDirect(ref dt, "dtPrevTerm", "", "infoEstagiario", DateTime.Parse(sv.FimContr.Value.ToString()).ToString("yyyy-MM-dd"));

                            addTagDirect(ref dt, "instEnsino", "", "infoEstagiario", "");
                            addTagDirect(ref dt, "cnpjInstEnsino", "", "instEnsino", sv.SvExtra.CnpjCedente.Value.ToString());

                            addTagDirect(ref dt, "supervisorEstagio", "", "infoEstagiario", "");
                            addTagDirect(ref dt, "cpfSupervisor", "", "supervisorEstagio", sv.SvExtra.fieldByName("ESTAG_SUPER", false).Value.ToString());
                        }
                        else if (sv.SvExtra != null)
                            if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("2"))
                            {
                                // For other categories SvExtra.TipoSessEsoial picks the group: "2"
                                // gives infoDirigenteSindical, "1" infoTrabCedido and "3"
                                // infoMandElet; any other value adds nothing. Origin data is sent
                                // only for "2" in the first two groups, while tpRegPrev is sent
                                // for both classes.
                                addTagDirect(ref dt, "infoDirigenteSindical", "", "infoComplementares", "");
                                if (classSitFunc.Equals("2"))
                                {
                                    addTagDirect(ref dt, "categOrig", "", "infoDirigenteSindical", "301");
                                    addTagDirect(ref dt, "tpInsc", "", "infoDirigenteSindical", "1");
                                    // The CNPJ is padded to 14 digits with leading zeros.
                                    addTagDirect(ref dt, "nrInsc", "", "infoDirigenteSindical", sv.SvExtra.CnpjCedente.Value.ToString().PadLeft(14, '0'));
                                    addTagDirect(ref dt, "dtAdmOrig", "", "infoDirigenteSindical", DateTime.Parse(sv.SvExtra.AdmisCed.Value.ToString()).ToString("yyyy-MM-dd"));
                                    addTagDirect(ref dt, "matricOrig", "", "infoDirigenteSindical", sv.SvExtra.MatricCed.Value.ToString());
                                    addTagDirect(ref dt, "tpRegTrab", "", "infoDirigenteSindical", "2");
                                }
                                addTagDirect(ref dt, "tpRegPrev", "", "infoDirigenteSindical", sv.SvExtra.TipPrevCed.Value.ToString());

                            }
                            else if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("1"))
                            {
                                addTagDirect(ref dt, "infoTrabCedido", "", "infoComplementares", "");
                                if (classSitFunc.Equals("2"))
                                {
                                    addTagDirect(ref dt, "categOrig", "", "infoTrabCedido", "301");
                                    addTagDirect(ref dt, "cnpjCednt", "", "infoTrabCedido", sv.SvExtra.CnpjCedente.Value.ToString().PadLeft(14, '0'));
                                    addTagDirect(ref dt, "matricCed", "", "infoTrabCedido", sv.SvExtra.MatricCed.Value.ToString());
                                    addTagDirect(ref dt, "dtAdmCed", "", "infoTrabCedido", Funcoes.StrToDate(sv.SvExtra.AdmisCed.Value.ToString()).ToString("yyyy-MM-dd"));
                                    addTagDirect(ref dt, "tpRegTrab", "", "infoTrabCedido", "2");

                                    // Cedido workers on "2" also get a localTrabGeral with
                                    // FInsti's CNPJ and name.
                                    addTagDirect(ref dt, "localTrabGeral", "", "infoComplementares", "");
                                    addTagDirect(ref dt, "tpInsc", "", "localTrabGeral", "1");
                                    addTagDirect(ref dt, "nrInsc", "", "localTrabGeral", FInsti.Cnpj.Value.ToString());
                                    addTagDirect(ref dt, "descComp", "", "localTrabGeral", FInsti.Nome.Value.ToString());
                                }
                                addTagDirect(ref dt, "tpRegPrev", "", "infoTrabCedido", sv.SvExtra.TipPrevCed.Value.ToString());

                            }
                            else if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("3"))
                            {
                                addTagDirect(ref dt, "infoMandElet", "", "infoComplementares", "");
                                addTagDirect(ref dt, "categOrig", "", "infoMandElet", "301");
                                addTagDirect(ref dt, "cnpjOrig", "", "infoMandElet", sv.SvExtra.CnpjCedente.Value.ToString());
                                addTagDirect(ref dt, "matricOrig", "", "infoMandElet", sv.SvExtra.MatricCed.Value.ToString());

                                addTagDirect(ref dt, "dtExercOrig", "", "infoMandElet", Funcoes.StrToDate(sv.SvExtra.AdmisCed.Value.ToString()).ToString("yyyy-MM-dd"));

                                if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("3"))
                                {
                                    // indRemunCargo is "S" when OpcRemConc is "1" and "N"
                                    // otherwise.
                                    if (sv.SvExtra.OpcRemConc.Value.ToString().Equals("1"))
                                        addTagDirect(ref dt, "indRemunCargo", "", "infoMandElet", "S");
                                    else addTagDirect(ref dt, "indRemunCargo", "", "infoMandElet", "N");

                                }
                                else
                                {
                                    addTagDirect(ref dt, "indRemunCargo", "", "infoMandElet", "N");
                                }

                                if (classSitFunc.Equals("2"))
                                    addTagDirect(ref dt, "tpRegTrab", "", "infoMandElet", "2");
                                addTagDirect(ref dt, "tpRegPrev", "", "infoMandElet", sv.SvExtra.TipPrevCed.Value.ToString());

                            }

                        
                        // Categories 771 and 901 get a workplace with FInsti's CNPJ; the
                        // description is fixed text for 771 and ESTAG_LOCAL for 901.
                        if ("|771|901|".Contains("|" + r2["CODIG_RPMST"].ToString() + "|"))
                            {
                                addTagDirect(ref dt, "localTrabGeral", "", "infoComplementares", "");
                                addTagDirect(ref dt, "tpInsc", "", "localTrabGeral", "1");
                                addTagDirect(ref dt, "nrInsc", "", "localTrabGeral", FInsti.Cnpj.Value.ToString());

                                if (r2["CODIG_RPMST"].ToString().Equals("771"))
                                    addTagDirect(ref dt, "descComp", "", "localTrabGeral", "TRABALHO EXTERNO");
                                else
                                    addTagDirect(ref dt, "descComp", "", "localTrabGeral", sv.SvExtra.fieldByName("ESTAG_LOCAL", false).Value.ToString());
                            }
                        }
                        // Alteration classes register the table as a standalone event keyed by CPF
                        // ("1_A", "3_A") or by matricula ("1_B", "2_B"), along with the event code
                        // and an id built from chave and idEvto.
                        if (classSitFunc.Equals("1_A"))
                            addRegEvtAvulso("|CPF|", "S-2205", "|" + r2["CPF_SERVI"].ToString() + "|", dt, getIdRPMEsoc(chave.Value.ToString(), idEvto));
                        else if (classSitFunc.Equals("1_B"))
                            addRegEvtAvulso("|MATRICULA|", "S-2206", "|" + sNoDB + "|", dt, getIdRPMEsoc(chave.Value.ToString(), idEvto));
                        else if (classSitFunc.Equals("2_B"))
                            addRegEvtAvulso("|MATRICULA|", "S-2306", "|" + sNoDB + "|", dt, getIdRPMEsoc(chave.Value.ToString(), idEvto));
                        else if (classSitFunc.Equals("3_A"))
                            addRegEvtAvulso("|CPF|", "S-2405", "|" + r2["CPF_SERVI"].ToString() + "|", dt, getIdRPMEsoc(chave.Value.ToString(), idEvto));
                        else
                        {
                            // Start events, and any unmatched class, instead store chave on
                            // SERVIDOR and the processing receipt on SERVI_VINCU.
                            sv.ExecBco.alterBD("update SERVIDOR set CODIG_ESOCI = '" + chave.Value.ToString().Replace("'", "''") + "' where CODIG_SERVI = '" + sv.ChavServi.Value.ToString().Replace("'", "''") + "'");
                            ExecBco.alterBD("update SERVI_VINCU set RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()).Replace("'", "''") + "' where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "'");
                        }

                        // A beneficiary start also builds its related event through getS2410,
                        // using the same id.
                        if (classSitFunc.Equals("3"))
                            getS2410(sv, getIdRPMEsoc(chave.Value.ToString(), idEvto));
                }

                sv = null;
            }
            ds.Dispose();

            // The returned table holds the header and employer rows even when the query found no
            // rows.
            return dt;
        }
    }
}
