/*
 * Builds eSocial health and leave events (S-2210 accident report, S-2220 health monitoring, S-2230
 * temporary leave, S-2231 assignment) as DataTable rows, one addTagDirect call per XML element,
 * where each call gives the tag, an attribute or id, the parent tag name and the text value. Every
 * builder returns null when FInsti is unset. It then takes a new event id from getID, adds the
 * header and namespace root, then ideEvento and ideEmpregador. Next comes an ideVinculo block
 * holding the worker's CPF from Servidor and the registration from getMatricESoc, followed by the
 * event's own elements, each added after the parent it names. Before returning, the builders stamp
 * the source database row with the ids from getIdRPMEsoc and getTxtProcessand for the shared chave
 * value.
 */
using System;
using System.Data;
using Folha.forms;
using Folha.classes;
using comum;
using Componentes.SYRELIN.Bases;
using Funcoes = comum.Funcoes;

namespace Folha
{
    public partial class ESocial : SYRELINClassBD
    {
        /// <summary>
        /// The bond's eSocial registration code when its extra record has a non-empty one;
        /// otherwise the code given.
        /// </summary>
        private static string getMatricESoc(string codVinculo)
        {
            ServiVinculExtra ext = new ServiVinculExtra();
            ext.CodVincul.Value = codVinculo;
            // When the extra record is not found, or is found with an empty code, execution falls
            // through and the bond code passed in is returned unchanged.
            if (ext.setVlrObjChave())
                if (!ext.CodVinculESoc.Value.ToString().Equals(""))
                    return ext.CodVinculESoc.Value.ToString();
            return codVinculo;
        }

        public DataTable getS2210(ref string idEvto, string DataSeq, Cat objCat)
        {
            // The return value is null rather than an empty table, so callers can tell a missing
            // institution apart from an event that has nothing to send.
            if (FInsti == null) return (null);
            DataTable tbl = new DataTable();
            // The id is taken before any tag is added, because evtCAT uses it as its id and the
            // final update stores it through getIdRPMEsoc.
            idEvto = getID(DataSeq);
            addCabec(ref tbl);
            addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtCAT/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tbl, "evtCAT", idEvto, "eSocial", "");
            addIdeEvento(ref tbl, "evtCAT", true, "");
            addIdeEmpregador(ref tbl, "evtCAT");            
            // The stored bond code is used for the Servidor lookup, while the eSocial registration
            // code from getMatricESoc is the one written to matricula.
            string matric = objCat.fieldByName("CODIG_VINCU", false).Value.ToString();
            Servidor servi = new Servidor();
            servi = servi.getServidor(matric);
            matric = getMatricESoc(matric);
            addTagDirect(ref tbl, "ideVinculo", "", "evtCAT", "");
            addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", servi.Cpf.Value.ToString());
            addTagDirect(ref tbl, "matricula", "", "ideVinculo", matric);
            addTagDirect(ref tbl, "cat", "", "evtCAT", "");
            addTagDirect(ref tbl, "dtAcid", "", "cat", Funcoes.StrToDate(objCat.fieldByName("DATA_CAT", false).Value.ToString()).ToString("yyyy-MM-dd"));
            string tipoAcid = objCat.fieldByName("TPACI_CAT", false).Value.ToString();
            // Converts the stored accident type to the value sent: "1" becomes "3", "2" becomes
            // "1", and anything else, empty included, becomes "2".
            if (tipoAcid.Equals("1"))
                tipoAcid = "3";
            else
                if (tipoAcid.Equals("2"))
                    tipoAcid = "1";
                else
                    tipoAcid = "2";
            addTagDirect(ref tbl, "tpAcid", "", "cat", tipoAcid);
            // The time of the accident and the hours worked before it are sent only when the
            // stored type was "1" or "2". HRTRAB falls back to 0 when it is not numeric, so "" is
            // sent as "0000", and a HORA_CAT of "8:30" becomes "0830".
            if (!tipoAcid.Equals("2")) {
                addTagDirect(ref tbl, "hrAcid", "", "cat", Funcao.soNumero(objCat.fieldByName("HORA_CAT", false).Value.ToString()).PadLeft(4, '0'));
                addTagDirect(ref tbl, "hrsTrabAntesAcid", "", "cat", Funcoes.StrToIntDef(objCat.fieldByName("HRTRAB", false).Value.ToString(), 0).ToString().PadLeft(4, '0'));
            }
            // The tipoAcid variable is reused here for the report type. A value of "3" marks a
            // death and also adds the death date, while every other value sends indCatObito "N".
            tipoAcid = objCat.fieldByName("TPCAT_CAT", false).Value.ToString();
            addTagDirect(ref tbl, "tpCat", "", "cat", tipoAcid);
            if (tipoAcid.Equals("3")) {
                addTagDirect(ref tbl, "indCatObito", "", "cat", "S");
                addTagDirect(ref tbl, "dtObito", "", "cat", Funcoes.StrToDate(objCat.fieldByName("DTOBI_CAT", false).Value.ToString()).ToString("yyyy-MM-dd"));
            }
            else
                addTagDirect(ref tbl, "indCatObito", "", "cat", "N");
            addTagDirect(ref tbl, "indComunPolicia", "", "cat", objCat.fieldByName("POLIC_CAT", false).Value.ToString());
            addTagDirect(ref tbl, "codSitGeradora", "", "cat", objCat.fieldByName("SITGE_CAT", false).Value.ToString());
            addTagDirect(ref tbl, "iniciatCAT", "", "cat", objCat.fieldByName("TPINI_CAT", false).Value.ToString());
            // obsCAT is added only when the observation is not blank after trimming, but the
            // untrimmed text is the one sent.
            if (!objCat.fieldByName("OBSER_CAT", false).Value.ToString().Trim().Equals(""))
                addTagDirect(ref tbl, "obsCAT", "", "cat", objCat.fieldByName("OBSER_CAT", false).Value.ToString());
            // An empty last working day is replaced with the accident date by writing into objCat
            // itself, so the caller's object keeps that value after this call.
            if (objCat.fieldByName("ULDIA_TRABA", false).Value.ToString().Equals(""))
                objCat.fieldByName("ULDIA_TRABA", false).Value = objCat.fieldByName("DATA_CAT", false).Value.ToString();
            addTagDirect(ref tbl, "ultDiaTrab", "", "cat", Funcoes.StrToDate(objCat.fieldByName("ULDIA_TRABA", false).Value.ToString()).ToString("yyyy-MM-dd"));
            addTagDirect(ref tbl, "houveAfast", "", "cat", objCat.fieldByName("AFAST_CAT", false).Value.ToString());
            addTagDirect(ref tbl, "localAcidente", "", "cat", "");
            addTagDirect(ref tbl, "tpLocal", "", "localAcidente", objCat.fieldByName("TPLOCA_CAT", false).Value.ToString());
            // < address
            addTagDirect(ref tbl, "dscLocal", "", "localAcidente", objCat.fieldByName("DESCR_LOCAL", false).Value.ToString());
            // The tipoAcid variable is reused again, now for the street type. It becomes "AV" when
            // the street text starts with an uppercase "A" and "R" otherwise.
            tipoAcid = "R";
            if (objCat.fieldByName("LOGRA_CAT", false).Value.ToString().StartsWith("A"))
                tipoAcid = "AV";
            string numero = objCat.fieldByName("NRRES_CAT", false).Value.ToString();
            // Any house number that does not parse to a positive integer is sent as "S/N", for
            // example "", "0" or "12A".
            if (!(Funcoes.StrToIntDef(numero, 0) > 0))
                numero = "S/N";
            addTagDirect(ref tbl, "tpLograd", "", "localAcidente", tipoAcid);
            addTagDirect(ref tbl, "dscLograd", "", "localAcidente", objCat.fieldByName("LOGRA_CAT", false).Value.ToString().Trim());
            addTagDirect(ref tbl, "nrLograd", "", "localAcidente", numero);
            addTagDirect(ref tbl, "complemento", "", "localAcidente", objCat.fieldByName("COMPL_CAT", false).Value.ToString());
            addTagDirect(ref tbl, "bairro", "", "localAcidente", objCat.fieldByName("BAIRR_CAT", false).Value.ToString());
            // The padding is applied to the raw text before non-digits are removed, so "12345"
            // becomes "12345000".
            addTagDirect(ref tbl, "cep", "", "localAcidente", Funcao.soNumero(objCat.fieldByName("CEP_CAT", false).Value.ToString().PadRight(8, '0')));
            // Element 0 of the returned array is sent as codMunic and element 2 as uf. When the
            // lookup returns null, both tags are left out.
            string[] dadosMunic = getMunic((DataTable)null, objCat.fieldByName("MUNIC_CAT", false).Value.ToString());
            if (!(dadosMunic == null)) {
                addTagDirect(ref tbl, "codMunic", "", "localAcidente", dadosMunic[0]);
                addTagDirect(ref tbl, "uf", "", "localAcidente", dadosMunic[2]);
            }
            // >
            if (objCat.fieldByName("TPLOCA_CAT", false).Value.ToString().Equals("1")) {
                addTagDirect(ref tbl, "ideLocalAcid", "", "localAcidente", "");
                addTagDirect(ref tbl, "tpInsc", "", "ideLocalAcid", "1");
                addTagDirect(ref tbl, "nrInsc", "", "ideLocalAcid", FInsti.Cnpj.Value.ToString());
            }
            addTagDirect(ref tbl, "parteAtingida", "", "cat", "");
            addTagDirect(ref tbl, "codParteAting", "", "parteAtingida", objCat.fieldByName("PARTE_CAT", false).Value.ToString());
            // The stored side is shifted down by one before it is sent, so "1" becomes "0" and "3"
            // becomes "2".
            addTagDirect(ref tbl, "lateralidade", "", "parteAtingida", ((Funcoes.StrToInt(objCat.fieldByName("LADO_CAT", false).Value.ToString()) - 1)).ToString());
            addTagDirect(ref tbl, "agenteCausador", "", "cat", "");
            addTagDirect(ref tbl, "codAgntCausador", "", "agenteCausador", objCat.fieldByName("AGCAU_CAT", false).Value.ToString());
            addTagDirect(ref tbl, "atestado", "", "cat", "");
            addTagDirect(ref tbl, "dtAtendimento", "", "atestado", Funcoes.StrToDate(objCat.fieldByName("DATA_ATEST", false).Value.ToString()).ToString("yyyy-MM-dd"));
            addTagDirect(ref tbl, "hrAtendimento", "", "atestado", Funcao.soNumero(objCat.fieldByName("HORA_ATEST", false).Value.ToString()).PadLeft(4, '0'));
            // The tipoAcid variable is reused to carry the leave flag. Any positive QTDIA_ATEST
            // sets both indInternacao and indAfast to "S". For example "5" gives "S", "S" and
            // durTrat 5, while "" gives "N", "N" and 0.
            tipoAcid = "N";
            if (Funcoes.StrToIntDef(objCat.fieldByName("QTDIA_ATEST", false).Value.ToString(), 0) > 0) {
                addTagDirect(ref tbl, "indInternacao", "", "atestado", "S");
                tipoAcid = "S";
            }
            else
                addTagDirect(ref tbl, "indInternacao", "", "atestado", "N");
            addTagDirect(ref tbl, "durTrat", "", "atestado", Funcoes.StrToIntDef(objCat.fieldByName("QTDIA_ATEST", false).Value.ToString(), 0).ToString());
            addTagDirect(ref tbl, "indAfast", "", "atestado", tipoAcid);
            addTagDirect(ref tbl, "dscLesao", "", "atestado", objCat.fieldByName("NTLES_ATEST", false).Value.ToString());
            addTagDirect(ref tbl, "dscCompLesao", "", "atestado", objCat.fieldByName("DTLES_ATEST", false).Value.ToString());
            addTagDirect(ref tbl, "diagProvavel", "", "atestado", objCat.fieldByName("DIAGN_ATEST", false).Value.ToString());
            // Dots are removed from the CID code, so "S62.6" is sent as "S626".
            addTagDirect(ref tbl, "codCID", "", "atestado", objCat.fieldByName("CID_ATEST", false).Value.ToString().Replace(".", ""));
            addTagDirect(ref tbl, "emitente", "", "atestado", "");
            addTagDirect(ref tbl, "nmEmit", "", "emitente", objCat.fieldByName("MEDIC_ATEST", false).Value.ToString());
            addTagDirect(ref tbl, "ideOC", "", "emitente", objCat.fieldByName("TPDCT_MEDIC", false).Value.ToString());
            addTagDirect(ref tbl, "nrOC", "", "emitente", objCat.fieldByName("DCTME_ATEST", false).Value.ToString());
            addTagDirect(ref tbl, "ufOC", "", "emitente", objCat.fieldByName("UFDCT_MEDIC", false).Value.ToString());
            // catOrigem is added only when an earlier receipt is recorded, linking this report to
            // that one.
            if (!objCat.fieldByName("RECIB_ANTER", false).Value.ToString().Equals("")) {
                addTagDirect(ref tbl, "catOrigem", "", "cat", "");
                addTagDirect(ref tbl, "nrRecCatOrig", "", "catOrigem", objCat.fieldByName("RECIB_ANTER", false).Value.ToString());
            }
            // The CAT row is stamped after the whole tree is built, with the key quotes doubled
            // for the SQL literal.
            ExecBco.alterBD("update CAT set IDENT_ENVIO = '" + getIdRPMEsoc(chave.Value.ToString(), idEvto) + "', RECIB_ESOCI = '" + 
                            getTxtProcessand(chave.Value.ToString()) + "' where CODIG_CAT = '" + 
                            objCat.fieldByName("CODIG_CAT", false).Value.ToString().Replace("'", "''") + "'");            
            return (tbl);
        }

        public DataTable getS2220(ref string idEvto, string DataSeq, MonSaudeTrab objMonSaud, DataTable tbl27)
        {
            if (FInsti == null) return (null);
            // A retification is detected when the stored send id equals frmESocial.getCodRetif().
            // Only in that case is the earlier receipt passed to addIdeEvento.
            bool ehRetificacao = objMonSaud.fieldByName("IDENT_ENVIO", false).Value.ToString().Equals(frmESocial.getCodRetif());
            string recebOriginal = "";
            if (ehRetificacao)
                recebOriginal = objMonSaud.fieldByName("RECIB_ESOCI", false).Value.ToString();
            DataTable tbl = new DataTable();

            // Both null returns happen before getID, so in those cases idEvto keeps the value the
            // caller passed in.
            if (!Funcoes.possuiData(objMonSaud.fieldByName("DATA_ASO", false).Value.ToString()))
                return (null);
            if (Funcao.soNumero(objMonSaud.fieldByName("HORA_ASO", false).Value.ToString()).Equals(""))
                return (null);

            idEvto = getID(DataSeq);

            addCabec(ref tbl);
            addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtMonit/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tbl, "evtMonit", idEvto, "eSocial", "");
            addIdeEvento(ref tbl, "evtMonit", true, recebOriginal);
            addIdeEmpregador(ref tbl, "evtMonit");
            string matric = objMonSaud.fieldByName("CODIG_VINCU", false).Value.ToString();
            Servidor servi = new Servidor();
            servi = servi.getServidor(matric);
            matric = getMatricESoc(matric);
            addTagDirect(ref tbl, "ideVinculo", "", "evtMonit", "");
            addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", servi.Cpf.Value.ToString());
            addTagDirect(ref tbl, "matricula", "", "ideVinculo", matric);
            addTagDirect(ref tbl, "exMedOcup", "", "evtMonit", "");
            // The stored exam type is shifted down by one before it is sent, so "1" becomes "0".
            addTagDirect(ref tbl, "tpExameOcup", "", "exMedOcup", (Funcoes.StrToInt(objMonSaud.fieldByName("TIPO_EXAME", false).Value.ToString()) - 1).ToString());
            addTagDirect(ref tbl, "aso", "", "exMedOcup", "");
            addTagDirect(ref tbl, "dtAso", "", "aso", Funcoes.StrToDate(objMonSaud.fieldByName("DATA_ASO", false).Value.ToString()).ToString("yyyy-MM-dd"));
            addTagDirect(ref tbl, "resAso", "", "aso", objMonSaud.fieldByName("RESUL_ASO", false).Value.ToString());
            // Each EXAME_MONSA row for this monitoring record adds its own exame element under
            // aso, in the order the query returns them. obsProc is added only when the observation
            // is non-empty.
            DataSet data = infoBD.ObjConexao.getDataSet("select * from EXAME_MONSA where CODIG_MONSA = '" + objMonSaud.fieldByName("CODIG_MONSA", false).Value.ToString().Replace("'", "''") + "'", ref infoBD.Conn);
            foreach (DataRow ex in data.Tables[0].Rows) {
                addTagDirect(ref tbl, "exame", "", "aso", "");
                addTagDirect(ref tbl, "dtExm", "", "exame", Funcoes.StrToDate(ex["DATA_EXAME"].ToString()).ToString("yyyy-MM-dd"));
                addTagDirect(ref tbl, "procRealizado", "", "exame", ex["PROCE_EXAME"].ToString());
                if (!ex["OBSER_EXAME"].ToString().Equals(""))
                    addTagDirect(ref tbl, "obsProc", "", "exame", ex["OBSER_EXAME"].ToString());
                addTagDirect(ref tbl, "ordExame", "", "exame", ex["ORDEM_EXAME"].ToString());
                addTagDirect(ref tbl, "indResult", "", "exame", ex["RESUL_EXAME"].ToString());
            }
            // nrCRM and ufCRM appear twice in this event, once under medico for the examining
            // doctor and once under respMonit for the responsible doctor. The parent names keep
            // the two sets apart.
            addTagDirect(ref tbl, "medico", "", "aso", "");
            addTagDirect(ref tbl, "nmMed", "", "medico", objMonSaud.fieldByName("MEDIC_EXAME", false).Value.ToString());
            addTagDirect(ref tbl, "nrCRM", "", "medico", objMonSaud.fieldByName("CRM_EXAME", false).Value.ToString());
            addTagDirect(ref tbl, "ufCRM", "", "medico", objMonSaud.fieldByName("UFCRM_EXAME", false).Value.ToString());
            addTagDirect(ref tbl, "respMonit", "", "exMedOcup", "");
            addTagDirect(ref tbl, "cpfResp", "", "respMonit", objMonSaud.fieldByName("CPF_RESPO", false).Value.ToString());
            addTagDirect(ref tbl, "nmResp", "", "respMonit", objMonSaud.fieldByName("MEDIC_RESPO", false).Value.ToString());
            addTagDirect(ref tbl, "nrCRM", "", "respMonit", objMonSaud.fieldByName("CRM_RESPO", false).Value.ToString());
            addTagDirect(ref tbl, "ufCRM", "", "respMonit", objMonSaud.fieldByName("UFCRM_RESPO", false).Value.ToString());
            // The exam data set is disposed only after the loop, because the loop reads its rows
            // directly.
            data.Dispose();
            data = null;
            // MONIT_SAUDE is stamped with the new ids, keyed by CODIG_MONSA with its quotes
            // doubled.
            ExecBco.alterBD("update MONIT_SAUDE set IDENT_ENVIO = '" + getIdRPMEsoc(chave.Value.ToString(), idEvto) + "', " +
                            "RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()) + "' " +
                            "where CODIG_MONSA = '" + objMonSaud.fieldByName("CODIG_MONSA", false).Value.ToString().Replace("'", "''") + "'");

            return (tbl);
        }

        public DataTable getS2230(ref string idEvto, string DataSeq, Afastamento af, Ferias objFerias, bool ehTermino) {
            if (FInsti == null) return (null);
            string codAfast = "";
            // The eSocial leave code stays empty when no Afastamento is given or when
            // getCodAfastEsoc has no code for the type. An empty code means the leave is reported
            // only for vacation or for the types listed below.
            if (af != null)
                codAfast = getCodAfastEsoc(Funcoes.StrToInt(af.Tipo.Value.ToString()));
            bool semEvento = codAfast.Equals("") && objFerias == null;
            // Types 86, 87 and 89 produce an event even without a mapped code. Wrapping the type
            // in pipes makes the check match whole entries only, so "8" does not match "|87|".
            if (semEvento && "|86|87|89|".Contains("|" + af.Tipo.Value.ToString() + "|"))
                semEvento = false;

            DataTable tbl = new DataTable();
            // When there is nothing to report, the result is an empty DataTable rather than null.
            // In that case idEvto is left untouched and no row is updated.
            if (!semEvento) {
                bool ehRetif = af != null && af.IdEnvio1.Value.ToString().Equals(frmESocial.getCodRetif());
                string ArqRetif = "";
                if (ehRetif)
                    ArqRetif = af.RecESocial.Value.ToString();
                // Remove(254) keeps only the first 254 characters, so a 300-character observation
                // is cut to 254 before it is used.
                if (af != null && af.Observacao.Value.ToString().Length > 255)
                    af.Observacao.Value = af.Observacao.Value.ToString().Remove(254);

                idEvto = getID(DataSeq);

                addCabec(ref tbl);
                addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtAfastTemp/" + getVersEsoc() + "\"", "", "");
                addTagDirect(ref tbl, "evtAfastTemp", idEvto, "eSocial", "");
                addIdeEvento(ref tbl, "evtAfastTemp", true, ArqRetif);
                addIdeEmpregador(ref tbl, "evtAfastTemp");
                Servidor servi = new Servidor();
                string matric = "";
                DateTime dtIni = DateTime.MinValue;
                DateTime dtFinal = DateTime.MinValue;

                if (af != null) {
                    // An empty certificate start is filled from the leave start, on af itself. The
                    // leave's start date is then taken from that field.
                    if (af.InicAtest.Value.ToString().Equals(""))
                        af.InicAtest.Value = af.Inicio.Value;
                    dtIni = Funcoes.StrToDate(af.InicAtest.Value.ToString());
                    dtFinal = Funcoes.StrToDate(af.Fim.Value.ToString());
                    // For type 50 the end date is capped at 120 days after the start. For example,
                    // a leave starting on day D and ending on D+150 is reported as ending on
                    // D+120.
                    if (af.Tipo.Value.ToString().Equals("50")) {
                        DateTime prorrogada = dtIni.AddDays(120);
                        if (dtFinal > prorrogada)
                            dtFinal = prorrogada;
                    }
                    matric = af.CodVincul.Value.ToString();
                }
                else {
                    dtIni = Funcoes.StrToDate(objFerias.GozoInic.Value.ToString());
                    dtFinal = Funcoes.StrToDate(objFerias.GozoFinal.Value.ToString());
                    matric = objFerias.CodVincu.Value.ToString();
                }
                servi = servi.getServidor(matric);

                matric = getMatricESoc(matric);

                addTagDirect(ref tbl, "ideVinculo", "", "evtAfastTemp", "");
                addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", servi.Cpf.Value.ToString());
                addTagDirect(ref tbl, "matricula", "", "ideVinculo", matric);
                addTagDirect(ref tbl, "infoAfastamento", "", "evtAfastTemp", "");
                string campoReceb = "RECIB_ESOCI";
                string campoIdEnvio = "IDENT_ENVI1";
                // A start-of-leave event is sent when this is not a termination, and a termination
                // only sends fimAfastamento. A retification sends both blocks, so a retified start
                // also carries its end date.
                if ((!ehTermino) | ehRetif) {
                    addTagDirect(ref tbl, "iniAfastamento", "", "infoAfastamento", "");
                    addTagDirect(ref tbl, "dtIniAfast", "", "iniAfastamento", dtIni.ToString("yyyy-MM-dd"));
                    if (!codAfast.Equals(""))
                        addTagDirect(ref tbl, "codMotAfast", "", "iniAfastamento", codAfast);
                    // The codes "01" and "03" can only be set when af exists, so af is safe to
                    // read here. infoMesmoMtv is "S" only when MesmAfast60 is "1", and
                    // tpAcidTransito is added only for a positive numeric value.
                    if (codAfast.Equals("01") || codAfast.Equals("03")) {
                        string infoMesmoMtv = "N";
                        if (af.MesmAfast60.Value.ToString().Equals("1"))
                            infoMesmoMtv = "S";
                        addTagDirect(ref tbl, "infoMesmoMtv", "", "iniAfastamento", infoMesmoMtv);
                        if (Funcoes.StrToIntDef(af.TipAcidTrans.Value.ToString(), 0) > 0) {
                            infoMesmoMtv = af.TipAcidTrans.Value.ToString();
                            addTagDirect(ref tbl, "tpAcidTransito", "", "iniAfastamento", infoMesmoMtv);
                        }
                    }
                    if (codAfast.Equals("21"))
                        addTagDirect(ref tbl, "observacao", "", "iniAfastamento", af.Observacao.Value.ToString().Trim());
                    // For vacation, the acquisition period is attached as perAquis.
                    if (objFerias != null) {
                        addTagDirect(ref tbl, "perAquis", "", "iniAfastamento", "");
                        addTagDirect(ref tbl, "dtInicio", "", "perAquis", Funcoes.StrToDate(objFerias.AquiInic.Value.ToString()).ToString("yyyy-MM-dd"));
                        addTagDirect(ref tbl, "dtFim", "", "perAquis", Funcoes.StrToDate(objFerias.AquiFinal.Value.ToString()).ToString("yyyy-MM-dd"));
                    }
                    // Types 83 and 84 add assignment data, 87 adds union mandate data and 89 adds
                    // elected mandate data. All three read CnpjSessao and OnusSessao, and for 89
                    // an OnusSessao of "1" becomes indRemunCargo "S".
                    if (af != null && (af.Tipo.Value.ToString().Equals("83") || af.Tipo.Value.ToString().Equals("84"))) {
                        addTagDirect(ref tbl, "infoCessao", "", "iniAfastamento", "");
                        addTagDirect(ref tbl, "cnpjCess", "", "infoCessao", af.CnpjSessao.Value.ToString());
                        addTagDirect(ref tbl, "infOnus", "", "infoCessao", af.OnusSessao.Value.ToString());
                    }
                    if (af != null && af.Tipo.Value.ToString().Equals("87")) {
                        addTagDirect(ref tbl, "infoMandSind", "", "iniAfastamento", "");
                        addTagDirect(ref tbl, "cnpjSind", "", "infoMandSind", af.CnpjSessao.Value.ToString());
                        addTagDirect(ref tbl, "infOnusRemun", "", "infoMandSind", af.OnusSessao.Value.ToString());
                    }
                    if (af != null && af.Tipo.Value.ToString().Equals("89")) {
                        addTagDirect(ref tbl, "infoMandElet", "", "iniAfastamento", "");
                        addTagDirect(ref tbl, "cnpjMandElet", "", "infoMandElet", af.CnpjSessao.Value.ToString());
                        if (af.OnusSessao.Value.ToString().Equals("1"))
                            addTagDirect(ref tbl, "indRemunCargo", "", "infoMandElet", "S");
                        else
                            addTagDirect(ref tbl, "indRemunCargo", "", "infoMandElet", "N");
                    }
                }
                // For a termination, the receipt and id are written to the end-of-leave columns. A
                // plain start, or a retification of a start, writes to RECIB_ESOCI and
                // IDENT_ENVI1.
                if (ehTermino | ehRetif) {
                    if (ehTermino) {
                        campoReceb = "RECIB_ESOCI_TERM";
                        campoIdEnvio = "IDENT_ENVI2";
                    }
                    addTagDirect(ref tbl, "fimAfastamento", "", "infoAfastamento", "");
                    addTagDirect(ref tbl, "dtTermAfast", "", "fimAfastamento", dtFinal.ToString("yyyy-MM-dd"));
                }
                // A leave row is found by bond and by af.Inicio, not by the certificate start. A
                // vacation row is found by bond and acquisition start, and only its receipt is
                // stored there.
                if (af != null)
                    ExecBco.alterBD("update AFAST_MATERNIDADE set " + campoReceb + " = '" + getTxtProcessand(chave.Value.ToString()) + "', " +
                        campoIdEnvio + " = '" + getIdRPMEsoc(chave.Value.ToString(), idEvto) + "' " +
                        "where CODIG_VINCU = '" + af.CodVincul.Value.ToString().Replace("'", "''") + "' and INICI_MATER = '" + 
                        ExecBco.getFormDatSQL(Funcoes.StrToDate(af.Inicio.Value.ToString())) + "'");
                else
                    if (objFerias != null)
                        ExecBco.alterBD("update FERIAS set RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()) + "' " +
                            "where CODIG_VINCU = '" + objFerias.CodVincu.Value.ToString().Replace("'", "''") + "' and AQUIS_INICI = '" +
                            ExecBco.getFormDatSQL(Funcoes.StrToDate(objFerias.AquiInic.Value.ToString())) + "'");            
            }

            return (tbl);
        }

        /// <summary>
        /// Returns true only for the whole values 10, 20, 30 and 40. An empty string or "1" gives
        /// false, because the pipes around each entry prevent partial matches.
        /// </summary>
        public static bool ehAfastBenINSS(string tpAfast) {
            return ("|10|20|30|40|".Contains("|" + tpAfast + "|"));
        }

        public DataTable getS2231(ref string idEvto, string DataSeq, Afastamento af, bool ehTermino) {
            if (FInsti == null) return (null);
            // af is read right away, so it must not be null. Types other than 83 and 84 get an
            // empty DataTable, with idEvto unchanged and no row updated.
            bool naoEhCessao = !"|83|84|".Contains("|" + af.Tipo.Value.ToString() + "|");
            DataTable tbl = new DataTable();
            if (!naoEhCessao) {
                bool ehRetif = af.IdEnvio1.Value.ToString().Equals(frmESocial.getCodRetif());
                string numRecibEvento = "";
                if (ehRetif)
                    numRecibEvento = af.RecESocial.Value.ToString();

                idEvto = getID(DataSeq);

                addCabec(ref tbl);
                addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtCessao/" + getVersEsoc() + "\"", "", "");
                addTagDirect(ref tbl, "evtCessao", idEvto, "eSocial", "");
                addIdeEvento(ref tbl, "evtCessao", true, numRecibEvento);
                addIdeEmpregador(ref tbl, "evtCessao");
                Servidor servi = new Servidor();
                string matric = "";
                DateTime dtIni = DateTime.MinValue;
                DateTime dtFinal = DateTime.MinValue;

                // Unlike S-2230, the start here is taken from Inicio directly, without the
                // certificate-start fallback.
                dtIni = Funcoes.StrToDate(af.Inicio.Value.ToString());
                dtFinal = Funcoes.StrToDate(af.Fim.Value.ToString());
                matric = af.CodVincul.Value.ToString();
                servi = servi.getServidor(matric);

                matric = getMatricESoc(matric);

                addTagDirect(ref tbl, "ideVinculo", "", "evtCessao", "");
                addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", servi.Cpf.Value.ToString());
                addTagDirect(ref tbl, "matricula", "", "ideVinculo", matric);
                addTagDirect(ref tbl, "infoCessao", "", "evtCessao", "");
                string campoReceb = "RECIB_ESOCI";
                string campoIdEnvio = "IDENT_ENVI1";
                // As in S-2230, a plain start sends only iniCessao, a termination only fimCessao,
                // and a retification both.
                if ((!ehTermino) | ehRetif) {
                    addTagDirect(ref tbl, "iniCessao", "", "infoCessao", "");
                    addTagDirect(ref tbl, "dtIniCessao", "", "iniCessao", dtIni.ToString("yyyy-MM-dd"));
                    addTagDirect(ref tbl, "cnpjCess", "", "iniCessao", af.CnpjSessao.Value.ToString());
                    // An empty burden value defaults to "2" for type 83 and to "1" for type 84,
                    // written back into af. Only "1" makes respRemun "S".
                    if (af.OnusSessao.Value.ToString().Equals("")) {
                        if (af.Tipo.Value.ToString().Equals("83"))
                            af.OnusSessao.Value = "2";
                        else if (af.Tipo.Value.ToString().Equals("84"))
                            af.OnusSessao.Value = "1";
                    }
                    if (af.OnusSessao.Value.ToString().Equals("1"))
                        addTagDirect(ref tbl, "respRemun", "", "iniCessao", "S");
                    else
                        addTagDirect(ref tbl, "respRemun", "", "iniCessao", "N");
                }
                if (ehTermino | ehRetif) {
                    if (ehTermino) {
                        campoReceb = "RECIB_ESOCI_TERM";
                        campoIdEnvio = "IDENT_ENVI2";
                    }
                    addTagDirect(ref tbl, "fimCessao", "", "infoCessao", "");
                    addTagDirect(ref tbl, "dtTermCessao", "", "fimCessao", Funcoes.StrToDate(af.Fim.Value.ToString()).ToString("yyyy-MM-dd"));
                }
                // The row is keyed by bond and leave start, as in S-2230. The termination columns
                // are used only when ehTermino is set.
                ExecBco.alterBD("update AFAST_MATERNIDADE set " + campoReceb + " = '" + getTxtProcessand(chave.Value.ToString()) + "', " +
                        campoIdEnvio + " = '" + getIdRPMEsoc(chave.Value.ToString(), idEvto) + "' " +
                        "where CODIG_VINCU = '" + af.CodVincul.Value.ToString().Replace("'", "''") + "' and INICI_MATER = '" +
                        ExecBco.getFormDatSQL(Funcoes.StrToDate(af.Inicio.Value.ToString())) + "'");
            }
            return (tbl);
        }
    }
}
