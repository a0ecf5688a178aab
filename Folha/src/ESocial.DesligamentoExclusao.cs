/*
 * Builds eSocial event documents as DataTables of lines: risk exposure (S-2240), reinstatement
 * (S-2298), termination (S-2299, S-2399), benefit start (S-2410) and exclusion (S-3000). Each get
 * method returns null when FInsti is null. Otherwise it starts the table with addCabec, appends
 * tags with addTagDirect (naming each tag's parent, with parents added before their children), and
 * fills the shared blocks through addIdeEvento and addIdeEmpregador. The four methods that take
 * DataSeq get the event id from getID, hand it back through the ref parameter, and mark the source
 * row's IDENT_ENVIO and RECIB_ESOCI. getS2410 and getS3000 instead use a fixed id and save their
 * lines into ESOCIAL_AVUL and ITEM_ESAVUL through addRegEvtAvulso.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using comum;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Folha
{
    public partial class ESocial : Componentes.SYRELIN.Bases.SYRELINClassBD
    {
        // -----------------------------------
        // FOLHA
        // -----------------------------------

        public System.Data.DataTable getS2240(ref string idEvto, string DataSeq, CatAgentNociv objCatAgNoc, DataTable tbl24)
        {
            // With no institution loaded this returns null before any id is taken or the database
            // is touched; the CNPJ for nrInsc later comes from FInsti.
            if (FInsti == null)
                return null;

            // A record counts as a correction when its IDENT_ENVIO equals the code from
            // frmESocial.getCodRetif. Only then is its stored RECIB_ESOCI passed to addIdeEvento;
            // otherwise the receipt stays empty.
            bool ehRetific = objCatAgNoc.fieldByName("IDENT_ENVIO", false).Value.ToString().Equals(global::Folha.forms.frmESocial.getCodRetif());

            string recibESoc = "";
            if (ehRetific)
                recibESoc = objCatAgNoc.fieldByName("RECIB_ESOCI", false).Value.ToString();

            // Start dates before 01/01/2023 are raised to that day. For example, a DATA_AGNOC of
            // 15/06/2020 is sent as dtIniCondicao 2023-01-01, while 10/02/2024 passes through as
            // 2024-02-10.
            DateTime datInicRisco = Funcoes.StrToDate(objCatAgNoc.fieldByName("DATA_AGNOC", false).Value.ToString());
            if (datInicRisco < Funcoes.StrToDate("01/01/2023"))
                datInicRisco = Funcoes.StrToDate("01/01/2023");

            System.Data.DataTable tbl = new System.Data.DataTable();
            // The new id goes back through the ref parameter, so the caller sees the same value
            // that is put on evtExpRisco and later stored in IDENT_ENVIO.
            idEvto = getID(DataSeq);

            addCabec(ref tbl);
            addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtExpRisco/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tbl, "evtExpRisco", idEvto, "eSocial", "");
            addIdeEvento(ref tbl, "evtExpRisco", true, recibESoc);
            addIdeEmpregador(ref tbl, "evtExpRisco");

            // The person is looked up with the record's own link code before that code may be
            // swapped below for the eSocial registration code, so the lookup and the matricula tag
            // can use different values.
            string codVinculo = objCatAgNoc.fieldByName("CODIG_VINCU", false).Value.ToString();
            Servidor servidor = new Servidor();
            servidor = servidor.getServidor(codVinculo);

            ServiVincul servVinculo = new ServiVincul();
            servVinculo.CodVincul.Value = codVinculo;
            servVinculo.setVlrObjChave();

            // matricula uses SvExtra.CodVinculESoc when a non-empty one exists, else the original
            // link code; unlike the other events in this class, getMatricESoc is not used here.
            if (servVinculo.SvExtra != null)
                if (!servVinculo.SvExtra.CodVinculESoc.Value.ToString().Equals(""))
                    codVinculo = servVinculo.SvExtra.CodVinculESoc.Value.ToString();

            addTagDirect(ref tbl, "ideVinculo", "", "evtExpRisco", "");
            addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", servidor.Cpf.Value.ToString());
            addTagDirect(ref tbl, "matricula", "", "ideVinculo", codVinculo);
            addTagDirect(ref tbl, "infoExpRisco", "", "evtExpRisco", "");
            addTagDirect(ref tbl, "dtIniCondicao", "", "infoExpRisco", datInicRisco.ToString("yyyy-MM-dd"));

            addTagDirect(ref tbl, "infoAmb", "", "infoExpRisco", "");
            // localAmb and tpInsc are fixed at 1, and nrInsc always takes the institution's CNPJ.
            addTagDirect(ref tbl, "localAmb", "", "infoAmb", "1");
            string nomeSecao = "";
            Secao secao = new Secao();
            // The sector description is the name of the Secao keyed by the link's section; both
            // objects are dropped once the name has been read.
            secao.Chave.Value = servVinculo.Secao.Value.ToString();
            secao.setVlrObjChave();
            nomeSecao = secao.Nome.Value.ToString();
            secao = null;
            servVinculo = null;

            addTagDirect(ref tbl, "dscSetor", "", "infoAmb", nomeSecao);
            addTagDirect(ref tbl, "tpInsc", "", "infoAmb", "1");
            addTagDirect(ref tbl, "nrInsc", "", "infoAmb", FInsti.Cnpj.Value.ToString());

            addTagDirect(ref tbl, "infoAtiv", "", "infoExpRisco", "");
            addTagDirect(ref tbl, "dscAtivDes", "", "infoAtiv", objCatAgNoc.fieldByName("ATIV_AGNOC", false).Value.ToString());
            addTagDirect(ref tbl, "agNoc", "", "infoExpRisco", "");
            string codAgente = objCatAgNoc.fieldByName("AGENT_AGNOC", false).Value.ToString();

            // nTodos is false only when the soNumero result for the agent code equals 0901001. In
            // that case agNoc carries only codAgNoc, and the whole block of description,
            // evaluation and protection tags below is skipped. The pipes on both sides stop a
            // partial code from matching.
            bool nTodos = !"|0901001|".Contains("|" + Componentes.SYRELIN.Bases.Funcao.soNumero(codAgente) + "|");
            addTagDirect(ref tbl, "codAgNoc", "", "agNoc", codAgente);
            // The description is column 1 of the entry found in eSocial table 24 (tbl24) for the
            // agent code, uppercased and stripped of accents.
            string[] TbESocial = getDadTabESocial(24, tbl24, objCatAgNoc.fieldByName("AGENT_AGNOC", false).Value.ToString());
            string dscAgente = Funcoes.RemoveAcento(TbESocial[1].ToUpper());
            // Descriptions longer than 100 characters keep only their first 100; a 130-character
            // text loses its last 30.
            if (dscAgente.Length > 100)
                dscAgente = dscAgente.Remove(100);

            if (nTodos)
            {
                addTagDirect(ref tbl, "dscAgNoc", "", "agNoc", dscAgente);
                addTagDirect(ref tbl, "tpAval", "", "agNoc", objCatAgNoc.fieldByName("TPAVA_AGNOC", false).Value.ToString());
                // The measurement fields are written only when TPAVA_AGNOC is 1; any other
                // evaluation type sends just tpAval.
                if (objCatAgNoc.fieldByName("TPAVA_AGNOC", false).Value.ToString().Equals("1"))
                {
                    addTagDirect(ref tbl, "intConc", "", "agNoc", objCatAgNoc.fieldByName("QTDOS_AGNOC", false).Value.ToString());
                    // limTol is added only for agent codes 0118001 and 0201014, matched the same
                    // pipe-delimited way as above.
                    if ("|0118001|0201014|".Contains("|" + Componentes.SYRELIN.Bases.Funcao.soNumero(codAgente) + "|"))
                        addTagDirect(ref tbl, "limTol", "", "agNoc", objCatAgNoc.fieldByName("LMDOS_AGNOC", false).Value.ToString());
                    addTagDirect(ref tbl, "unMed", "", "agNoc", objCatAgNoc.fieldByName("UNDOS_AGNOC", false).Value.ToString());
                    addTagDirect(ref tbl, "tecMedicao", "", "agNoc", objCatAgNoc.fieldByName("TCDOS_AGNOC", false).Value.ToString());
                }
                addTagDirect(ref tbl, "epcEpi", "", "agNoc", "");
                // The stored option is shifted down by one: a TEMEPC_AGNOC of 1 becomes 0, 2
                // becomes 1 and 3 becomes 2. Only the value 3 also adds eficEpc = S. utilizEPI and
                // eficEpi below follow the same rule.
                addTagDirect(ref tbl, "utilizEPC", "", "epcEpi", (Funcoes.StrToInt(objCatAgNoc.fieldByName("TEMEPC_AGNOC", false).Value.ToString()) - 1).ToString());
                if (objCatAgNoc.fieldByName("TEMEPC_AGNOC", false).Value.ToString().Equals("3"))
                    addTagDirect(ref tbl, "eficEpc", "", "epcEpi", "S");
                addTagDirect(ref tbl, "utilizEPI", "", "epcEpi", (Funcoes.StrToInt(objCatAgNoc.fieldByName("TEMEPI_AGNOC", false).Value.ToString()) - 1).ToString());
                // The epi and epiCompl groups are written only when TEMEPI_AGNOC is 3, with all
                // five compliance flags fixed at S.
                if (objCatAgNoc.fieldByName("TEMEPI_AGNOC", false).Value.ToString().Equals("3"))
                {
                    addTagDirect(ref tbl, "eficEpi", "", "epcEpi", "S");
                    addTagDirect(ref tbl, "epi", "", "epcEpi", "");
                    // docAval takes CEREPI_AGNOC when it is non-empty; otherwise it takes the
                    // fixed text in the else branch.
                    if (!objCatAgNoc.fieldByName("CEREPI_AGNOC", false).Value.ToString().Equals(""))
                        addTagDirect(ref tbl, "docAval", "", "epi", objCatAgNoc.fieldByName("CEREPI_AGNOC", false).Value.ToString());
                    else
                        addTagDirect(ref tbl, "docAval", "", "epi", "CAS: 45316, 13030");

                    addTagDirect(ref tbl, "epiCompl", "", "epcEpi", "");
                    addTagDirect(ref tbl, "medProtecao", "", "epiCompl", objCatAgNoc.fieldByName("COLET_AGNOC", false).Value.ToString());
                    addTagDirect(ref tbl, "condFuncto", "", "epiCompl", "S");
                    addTagDirect(ref tbl, "usoInint", "", "epiCompl", "S");
                    addTagDirect(ref tbl, "przValid", "", "epiCompl", "S");
                    addTagDirect(ref tbl, "periodicTroca", "", "epiCompl", "S");
                    addTagDirect(ref tbl, "higienizacao", "", "epiCompl", "S");
                }
            }

            addTagDirect(ref tbl, "respReg", "", "infoExpRisco", "");
            addTagDirect(ref tbl, "cpfResp", "", "respReg", objCatAgNoc.fieldByName("CPFRP_AGNOC", false).Value.ToString());
            string codOrgClas = objCatAgNoc.fieldByName("ORGRP_AGNOC", false).Value.ToString();
            if (codOrgClas.Equals("2")) codOrgClas = "4";  // 2 - outro (RPM), 4 - SESMT (ESOCIAL)
            addTagDirect(ref tbl, "ideOC", "",  "respReg", codOrgClas);  
            // dscOC is written only when DESORG_AGNOC is non-blank after trimming, while nrOC and
            // ufOC are always written.
            if (!objCatAgNoc.fieldByName("DESORG_AGNOC", false).Value.ToString().Trim().Equals(""))
                addTagDirect(ref tbl, "dscOC", "", "respReg", objCatAgNoc.fieldByName("DESORG_AGNOC", false).Value.ToString());
            addTagDirect(ref tbl, "nrOC", "", "respReg", objCatAgNoc.fieldByName("DCTORG_AGNOC", false).Value.ToString());
            addTagDirect(ref tbl, "ufOC", "", "respReg", objCatAgNoc.fieldByName("UFORG_AGNOC", false).Value.ToString());

            // The obs group is emitted only for non-blank observation text, so an empty
            // observation leaves no obs element at all.
            if (!objCatAgNoc.fieldByName("OBSER_AGNOC", false).Value.ToString().Trim().Equals(""))
            {
                addTagDirect(ref tbl, "obs", "", "infoExpRisco", "");
                addTagDirect(ref tbl, "obsCompl", "", "obs", objCatAgNoc.fieldByName("OBSER_AGNOC", false).Value.ToString());
            }  


            // After the tags are built, the source row is marked. IDENT_ENVIO gets getIdRPMEsoc
            // for this object's key and the new event id, and RECIB_ESOCI gets getTxtProcessand
            // for the same key, replacing the receipt read above. Every value passes through
            // literalSql before being placed in the statement.
            base.ExecBco.alterBD("update CAT_AGNOCIV set IDENT_ENVIO = '" + literalSql(getIdRPMEsoc(this.chave.Value.ToString(), idEvto)) + "', RECIB_ESOCI = '" + literalSql(getTxtProcessand(this.chave.Value.ToString())) + "' " +
                                    "where CODIG_AGNOC = '" + literalSql(objCatAgNoc.fieldByName("CODIG_AGNOC", false).Value.ToString()) + "'");

            return tbl;
        }

        /// <summary>
        /// Follows the same order as getS2240: id, header, correction receipt, employer, worker,
        /// reinstatement details, then the update of the REINTEGRA row.
        /// </summary>
        public System.Data.DataTable getS2298(ref string idEvto, string DataSeq, Reintegra objReint)
        {
            if (FInsti == null)
                return null;

            System.Data.DataTable tbl = new System.Data.DataTable();
            idEvto = getID(DataSeq);

            addCabec(ref tbl);
            addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtReintegr/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tbl, "evtReintegr", idEvto, "eSocial", "");
            string recibESocial = "";
            if (objReint.fieldByName("IDENT_ENVIO", false).Value.ToString().Equals(global::Folha.forms.frmESocial.getCodRetif()))
                recibESocial = objReint.fieldByName("RECIB_ESOCI", false).Value.ToString();
            addIdeEvento(ref tbl, "evtReintegr", true, recibESocial);
            addIdeEmpregador(ref tbl, "evtReintegr");

            string codVinculo = objReint.fieldByName("CODIG_VINCU", false).Value.ToString();
            string cpf = "";
            Servidor servidor = new Servidor();
            // The CPF is read from the Servidor with the raw link code; the code is then replaced
            // by getMatricESoc's result for the matricula tag.
            servidor = servidor.getServidor(codVinculo);
            cpf = servidor.Cpf.Value.ToString();
            servidor = null;
            codVinculo = getMatricESoc(codVinculo);

            addTagDirect(ref tbl, "ideVinculo", "", "evtReintegr", "");
            addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", cpf);
            addTagDirect(ref tbl, "matricula", "", "ideVinculo", codVinculo);

            addTagDirect(ref tbl, "infoReintegr", "", "evtReintegr", "");
            addTagDirect(ref tbl, "tpReint", "", "infoReintegr", objReint.fieldByName("TIPO_REINT", false).Value.ToString());
            // For tpReint 1, PROCE_REINT goes out as nrProcJud, left-padded with zeros to 20
            // characters (12345 becomes fifteen zeros followed by 12345). For 2 it is sent
            // unchanged as nrLeiAnistia. Any other type sends neither tag.
            if (objReint.fieldByName("TIPO_REINT", false).Value.ToString().Equals("1"))
                addTagDirect(ref tbl, "nrProcJud", "", "infoReintegr", objReint.fieldByName("PROCE_REINT", false).Value.ToString().PadLeft(20, '0'));
            else if (objReint.fieldByName("TIPO_REINT", false).Value.ToString().Equals("2"))
                addTagDirect(ref tbl, "nrLeiAnistia", "", "infoReintegr", objReint.fieldByName("PROCE_REINT", false).Value.ToString());

            // dtEfetRetorno comes from DATA_REINT and dtEfeito from DATA_FINAN, both reformatted
            // to yyyy-MM-dd.
            addTagDirect(ref tbl, "dtEfetRetorno", "", "infoReintegr", Funcoes.StrToDate(objReint.fieldByName("DATA_REINT", false).Value.ToString()).ToString("yyyy-MM-dd"));
            addTagDirect(ref tbl, "dtEfeito", "", "infoReintegr", Funcoes.StrToDate(objReint.fieldByName("DATA_FINAN", false).Value.ToString()).ToString("yyyy-MM-dd"));

            base.ExecBco.alterBD("update REINTEGRA set IDENT_ENVIO = '" + literalSql(getIdRPMEsoc(this.chave.Value.ToString(), idEvto)) + "', RECIB_ESOCI = '" + literalSql(getTxtProcessand(this.chave.Value.ToString())) + "' " +
                                    "where CODIG_REINT = '" + literalSql(objReint.fieldByName("CODIG_REINT", false).Value.ToString()) + "'");

            return tbl;
        }

        public System.Data.DataTable getS2299(ref string idEvto, string DataSeq, Rescisao objRescisao)
        {
            if (FInsti == null)
                return null;

            System.Data.DataTable tbl = new System.Data.DataTable();

            // ehDesligEsoc is true when getCodDeslig returns an empty code for the numeric
            // termination reason.
            string codDesligESoc = getCodDeslig(Funcoes.StrToInt(objRescisao.Deslig.Value.ToString()));
            bool ehDesligEsoc = codDesligESoc.Equals("");

            // apenas desligamentos que vão para o ESOCIAL
            if (!ehDesligEsoc)
            {
                // When the code is empty nothing is built. The table comes back with no rows,
                // idEvto keeps the caller's value, and RESCISAO is not updated.
                idEvto = getID(DataSeq);

                addCabec(ref tbl);
                addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtDeslig/" + getVersEsoc() + "\"", "", "");
                addTagDirect(ref tbl, "evtDeslig", idEvto, "eSocial", "");
                string recibESocial = "";
                // The correction receipt is read from the Rescisao properties IdEnvio and
                // RecESocial instead of through fieldByName, under the same rule as the other
                // events.
                if (objRescisao.IdEnvio.Value.ToString().Equals(global::Folha.forms.frmESocial.getCodRetif()))
                    recibESocial = objRescisao.RecESocial.Value.ToString();
                addIdeEvento(ref tbl, "evtDeslig", true, recibESocial);
                addIdeEmpregador(ref tbl, "evtDeslig");

                string codVinculo = objRescisao.CodVincul.Value.ToString();

                Servidor servidor = new Servidor();
                servidor = servidor.getServidor(codVinculo);
                codVinculo = getMatricESoc(codVinculo);

                addTagDirect(ref tbl, "ideVinculo", "", "evtDeslig", "");
                addTagDirect(ref tbl, "cpfTrab", "", "ideVinculo", servidor.Cpf.Value.ToString());
                addTagDirect(ref tbl, "matricula", "", "ideVinculo", codVinculo);

                addTagDirect(ref tbl, "infoDeslig", "", "evtDeslig", "");
                addTagDirect(ref tbl, "mtvDeslig", "", "infoDeslig", codDesligESoc);
                addTagDirect(ref tbl, "dtDeslig", "", "infoDeslig", Funcoes.StrToDate(objRescisao.Data.Value.ToString()).ToString("yyyy-MM-dd"));
                // indPagtoAPI is always sent as N.
                addTagDirect(ref tbl, "indPagtoAPI", "", "infoDeslig", "N");

                // The RESCISAO row is keyed by the Rescisao's Chave and gets the same IDENT_ENVIO
                // and RECIB_ESOCI values as the other events.
                base.ExecBco.alterBD("update RESCISAO set IDENT_ENVIO = '" + literalSql(getIdRPMEsoc(this.chave.Value.ToString(), idEvto)) + "', RECIB_ESOCI = '" + literalSql(getTxtProcessand(this.chave.Value.ToString())) + "' " +
                                        "where CODIG_RESCI = '" + literalSql(objRescisao.Chave.Value.ToString()) + "'");
            }

            return tbl;
        }

        public System.Data.DataTable getS2399(ref string idEvto, string DataSeq, Rescisao objRescisao)
        {
            if (FInsti == null)
                return null;

            System.Data.DataTable tbl = new System.Data.DataTable();

            // The reason code is fixed, so ehDesligEsoc is always false and the block below always
            // runs; getCodDeslig is not consulted for this event.
            string codDesligESoc = "99";
            bool ehDesligEsoc = codDesligESoc.Equals("");

            // apenas desligamentos que vão para o ESOCIAL
            if (!ehDesligEsoc)
            {
                idEvto = getID(DataSeq);

                addCabec(ref tbl);
                addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtTSVTermino/" + getVersEsoc() + "\"", "", "");
                addTagDirect(ref tbl, "evtTSVTermino", idEvto, "eSocial", "");
                string recibESocial = "";
                if (objRescisao.IdEnvio.Value.ToString().Equals(global::Folha.forms.frmESocial.getCodRetif()))
                    recibESocial = objRescisao.RecESocial.Value.ToString();
                addIdeEvento(ref tbl, "evtTSVTermino", true, recibESocial);
                addIdeEmpregador(ref tbl, "evtTSVTermino");

                string codVinculo = objRescisao.CodVincul.Value.ToString();

                Servidor servidor = new Servidor();
                servidor = servidor.getServidor(codVinculo);
                codVinculo = getMatricESoc(codVinculo);

                // The worker is identified under ideTrabSemVinculo instead of ideVinculo, and
                // infoTSVTermino carries only the end date dtTerm.
                addTagDirect(ref tbl, "ideTrabSemVinculo", "", "evtTSVTermino", "");
                addTagDirect(ref tbl, "cpfTrab", "", "ideTrabSemVinculo", servidor.Cpf.Value.ToString());
                addTagDirect(ref tbl, "matricula", "", "ideTrabSemVinculo", codVinculo);

                addTagDirect(ref tbl, "infoTSVTermino", "", "evtTSVTermino", "");
                addTagDirect(ref tbl, "dtTerm", "", "infoTSVTermino", Funcoes.StrToDate(objRescisao.Data.Value.ToString()).ToString("yyyy-MM-dd"));

                // This writes the same RESCISAO columns as getS2299, so building either event for
                // a row overwrites what the other stored.
                base.ExecBco.alterBD("update RESCISAO set IDENT_ENVIO = '" + literalSql(getIdRPMEsoc(this.chave.Value.ToString(), idEvto)) + "', RECIB_ESOCI = '" + literalSql(getTxtProcessand(this.chave.Value.ToString())) + "' " +
                                        "where CODIG_RESCI = '" + literalSql(objRescisao.Chave.Value.ToString()) + "'");
            }

            return tbl;
        }

        private string getChavEvtAvuls(string codTbl, string chavAux)
        {
            // The key is the table or event code followed by the auxiliary text; for example,
            // "S-2410" and "|123|" give "S-2410|123|".
            return codTbl + chavAux;
        }

        private static string literalSql(string valor)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil, and null becomes an empty string.
            return valor == null ? "" : valor.Replace("'", "''");
        }
     
        private void addRegEvtAvulso(string campRetorn, string tabela, string chavAux, DataTable tbl, string codEnvio)
        {
            // An empty table stores nothing, and any existing record for the key is left as it
            // was.
            if (tbl.Rows.Count > 0)
            {
                string chave = getChavEvtAvuls(tabela, chavAux);
                ESocialEvtAvulso reg = new ESocialEvtAvulso();
                reg.fieldByName("CHAVE_AVULS", false).Value = chave;
                // If no ESOCIAL_AVUL row loads for this key, a new one is inserted for the current
                // institution. Otherwise the existing row is reset: its receipt is cleared and its
                // send code and return field are replaced.
                if (!reg.setVlrObjChave())
                    base.ExecBco.alterBD("insert into ESOCIAL_AVUL (CHAVE_AVULS, CODIG_INSTI, CAMPO_RETOR, IDENT_ENVIO) values " +
                                         "('" + literalSql(chave) + "', '" + literalSql(FInsti.Chave.Value.ToString()) + "', '" + literalSql(campRetorn) + "', '" + literalSql(codEnvio) + "')");
                else
                {
                    base.ExecBco.alterBD("update ESOCIAL_AVUL set RECIB_ESOCI = null, IDENT_ENVIO = '" + literalSql(codEnvio) + "', CAMPO_RETOR = '" + literalSql(campRetorn) + "' where CHAVE_AVULS = '" + literalSql(chave) + "'");
                    // The old items are deleted before the new rows are inserted, so a key never
                    // holds lines from two builds.
                    base.ExecBco.alterBD("delete from ITEM_ESAVUL where CHAVE_AVULS = '" + literalSql(chave) + "'");
                }
                // Each generated line (column LINHAO) is stored as one item with a 1-based order,
                // so three rows get orders 1, 2 and 3 in table order.
                int ordem = 1;
                foreach (DataRow dr in tbl.Rows)
                {
                    base.ExecBco.alterBD("insert into ITEM_ESAVUL (CHAVE_AVULS, TEXTO_EVENT, ORDE_AVULS) values " +
                                        "('" + literalSql(chave) + "', '" + literalSql(dr["LINHAO"].ToString()) + "', '" + ordem.ToString() + "')");
                    ordem++;
                }
            }
        }

        public static string getTxtIdEvtAux()
        {
            // Fixed text that getS2410 and getS3000 use as the event id in place of one from
            // getID.
            return "ID_EVTSUBST";
        }

        /// <summary>
        /// Builds the benefit-start event for a link. Unlike the events above, it stores its lines
        /// through addRegEvtAvulso under the key "S-2410|&lt;matricula&gt;|" instead of updating a
        /// source table, takes no sequence and returns no id.
        /// </summary>
        public System.Data.DataTable getS2410(ServiVincul sv, string codEnvio)
        {
            if (FInsti == null)
                return null;

            System.Data.DataTable tbl = new System.Data.DataTable();

            addCabec(ref tbl);
            addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtCdBenIn/" + getVersEsoc() + "\"","", "");
            addTagDirect(ref tbl, "evtCdBenIn", ESocial.getTxtIdEvtAux(), "eSocial", "");
            addIdeEvento(ref tbl, "evtCdBenIn", true, "");
            addIdeEmpregador(ref tbl, "evtCdBenIn");

            Servidor servidor = new Servidor();
            servidor = servidor.getServidor(sv.CodVincul.Value.ToString());
            addTagDirect(ref tbl, "beneficiario", "", "evtCdBenIn", "");
            addTagDirect(ref tbl, "cpfBenef", "", "beneficiario", servidor.Cpf.Value.ToString());
            // The matricula tag uses the raw CodVincul, while the matricula computed below, which
            // prefers CodVinculESoc, is used only for the storage key.
            addTagDirect(ref tbl, "matricula", "", "beneficiario", sv.CodVincul.Value.ToString());
            if (sv.SvExtra != null)
                if (!sv.SvExtra.CnpjAposent.Value.ToString().Equals(""))
                    addTagDirect(ref tbl, "cnpjOrigem", "", "beneficiario", sv.SvExtra.CnpjAposent.Value.ToString());

            addTagDirect(ref tbl, "infoBenInicio", "", "evtCdBenIn", "");
            // ehAposObrigat, given the admission date, sets cadIni (N when true, S when false) and
            // decides whether indSitBenef, the type remapping and indDecJud are written.
            bool aposObrg = ehAposObrigat(Funcoes.StrToDate(sv.Admissao.Value.ToString()));
            if (aposObrg)
                addTagDirect(ref tbl, "cadIni", "", "infoBenInicio", "N");
            else
                addTagDirect(ref tbl, "cadIni", "", "infoBenInicio", "S");

            // This default applies unless SvExtra carries a non-empty TipBenef.
            string tipBenef = "0803"; // aposentadoria por tempo
            string matricula = sv.CodVincul.Value.ToString();
            if (sv.SvExtra != null)
            {
                if (!sv.SvExtra.CodVinculESoc.Value.ToString().Equals(""))
                    matricula = sv.SvExtra.CodVinculESoc.Value.ToString();

                if (!sv.SvExtra.TipBenef.Value.ToString().Equals(""))
                    tipBenef = sv.SvExtra.TipBenef.Value.ToString();
            }

            if (aposObrg)
            {
                // Employer legal nature codes 1031 and 1066 send indSitBenef 2 and keep the
                // benefit type; any other code sends 1 and remaps the type.
                if (global::Folha.classes.Empresa.NatJurid.Trim().Equals("1031") || global::Folha.classes.Empresa.NatJurid.Trim().Equals("1066"))
                    addTagDirect(ref tbl, "indSitBenef", "", "infoBenInicio", "2");  // homologação/concessao      
                else
                {
                    // Only the listed codes are remapped. For example, the default 0803 becomes
                    // 0301, while a code missing from the list is sent unchanged.
                    addTagDirect(ref tbl, "indSitBenef", "", "infoBenInicio", "1");  // averbação
                    // efeito muda beneficio qualificado para tempo de contribuição
                    if (tipBenef.Equals("0801")) tipBenef = "0102";      // invalidez
                    else if (tipBenef.Equals("0802")) tipBenef = "0101"; // idade
                    else if (tipBenef.Equals("0803")) tipBenef = "0301"; // tempo de contribuiçao
                    else if (tipBenef.Equals("0804")) tipBenef = "0302"; // especial
                    else if (tipBenef.Equals("0807")) tipBenef = "0602"; // compulsorio mpo
                    else if (tipBenef.Equals("0808")) tipBenef = "0601"; // professor
                    else if (tipBenef.Equals("0810")) tipBenef = "1102"; // benef não prev. ap 16.12.98 invalid.comum
                    else if (tipBenef.Equals("0811")) tipBenef = "1102"; // benef não prev. ap 16.12.98 invalid.comum
                    else if (tipBenef.Equals("0812")) tipBenef = "0601"; // pensao/MP ?
                }
            }

            // nrBeneficio is the link code, and dtIniBeneficio is the possession date (Posse), not
            // the admission date used for ehAposObrigat.
            addTagDirect(ref tbl, "nrBeneficio", "", "infoBenInicio", sv.CodVincul.Value.ToString());
            addTagDirect(ref tbl, "dtIniBeneficio", "", "infoBenInicio", Funcoes.StrToDate(sv.Posse.Value.ToString()).ToString("yyyy-MM-dd"));

            addTagDirect(ref tbl, "dadosBeneficio", "", "infoBenInicio", "");
            addTagDirect(ref tbl, "tpBeneficio", "", "dadosBeneficio", tipBenef);
            addTagDirect(ref tbl, "tpPlanRP", "", "dadosBeneficio", "0");
            if (aposObrg)
                addTagDirect(ref tbl, "indDecJud", "", "dadosBeneficio", "N");

            // This check reads the stored TipBenef rather than tipBenef, so it still applies after
            // the remapping above has turned 0812 into 0601.
            if (sv.SvExtra != null && sv.SvExtra.TipBenef.Value.ToString().Equals("0812"))  // pensão por morte
            {
                // The PensaoMorte row is loaded by the link code held in SvExtra; its type,
                // instituting CPF and death date fill infoPenMorte.
                PensaoMorte pm = new PensaoMorte();
                pm.CodVincul.Value = sv.SvExtra.CodVincul.Value.ToString();
                pm.setVlrObjChave();

                addTagDirect(ref tbl, "infoPenMorte", "", "dadosBeneficio", "");
                addTagDirect(ref tbl, "tpPenMorte", "", "infoPenMorte", pm.Tipo.Value.ToString());

                addTagDirect(ref tbl, "instPenMorte", "", "infoPenMorte", "");
                addTagDirect(ref tbl, "cpfInst", "", "instPenMorte", pm.CpfInst.Value.ToString());
                addTagDirect(ref tbl, "dtInst", "", "instPenMorte", Funcoes.StrToDate(pm.DataObito.Value.ToString()).ToString("yyyy-MM-dd"));
                pm = null;
            }

            addRegEvtAvulso("|MATRICULA|", "S-2410", "|" + matricula + "|", tbl, codEnvio);

            return tbl;
        }
       
        /// <summary>
        /// Builds an exclusion for a previously sent event, identified by evtEsocial and its
        /// receipt nrRecib. When remMes is given, the payroll period is added. The lines are stored
        /// through addRegEvtAvulso, keyed by the CPF and, when remMes is given, the competence.
        /// </summary>
        public System.Data.DataTable getS3000(ref string idEvto, string DataSeq, string cpf, string nrRecib, string evtEsocial, RemunerMes remMes)
        {
            // The table is created before the FInsti check, but null is still returned when there
            // is no institution.
            System.Data.DataTable tbl = new System.Data.DataTable();

            if (FInsti == null)
                return null;

            idEvto = getTxtIdEvtAux();

            addCabec(ref tbl);
            addTagDirect(ref tbl, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtExclusao/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tbl, "evtExclusao", idEvto, "eSocial", "");
            addIdeEvento(ref tbl, "evtExclusao", false, "");
            addIdeEmpregador(ref tbl, "evtExclusao");

            addTagDirect(ref tbl, "infoExclusao", "", "evtExclusao", "");
            // The return code is EXC_CPF_CAD for S-2200, S-2300 and S-2400, EXC_RET_AF for the -R
            // variants and EXC_CPF_OUT otherwise; a non-null remMes overrides all of these below.
            string codEvtRetorno = "EXC_CPF_OUT";
            if ("|S-2200|S-2300|S-2400|".Contains("|" + evtEsocial + "|"))
                codEvtRetorno = "EXC_CPF_CAD";
            if ("|S-2230-R|S-2231-R|".Contains("|" + evtEsocial + "|"))
            {
                // The two-character suffix is cut before tpEvento is written, so S-2230-R is sent
                // as S-2230.
                evtEsocial = evtEsocial.Remove(evtEsocial.Length - 2);
                codEvtRetorno = "EXC_RET_AF";
            } 
            addTagDirect(ref tbl, "tpEvento", "", "infoExclusao", evtEsocial);
            addTagDirect(ref tbl, "nrRecEvt", "", "infoExclusao", nrRecib);

            addTagDirect(ref tbl, "ideTrabalhador", "", "infoExclusao", "");
            addTagDirect(ref tbl, "cpfTrab", "", "ideTrabalhador", cpf);
            string chaveAux = "|" + cpf + "|";
            if (remMes != null)
            {
                codEvtRetorno = "EXC_CPF_FOL";
                // The competence comes from COMPE_REMUN, or from COMPE_PGTO for S-1210, and is
                // appended to the key: CPF 123 with 202401 gives "|123|202401|".
                string compAtiv = remMes.fieldByName("COMPE_REMUN", false).Value.ToString();
                if (evtEsocial.Equals("S-1210"))
                    compAtiv = remMes.fieldByName("COMPE_PGTO", false).Value.ToString();
                chaveAux = chaveAux + compAtiv + "|";
                string indApuracao = "1";
                string competACN = getCptByCptInt(Funcoes.StrToInt(compAtiv));
                // A competence text starting with 13 sets indApuracao to 2 and perApur to the
                // digits after the first two. Any other text is read as month/year and sent as
                // yyyy-MM; for example, 03/2024 becomes 2024-03.
                if (competACN.StartsWith("13"))
                {
                    indApuracao = "2";
                    competACN = Componentes.SYRELIN.Bases.Funcao.soNumero(competACN).Substring(2);
                }
                else
                    competACN = Funcoes.StrToDate("01/" + competACN).ToString("yyyy-MM");

                addTagDirect(ref tbl, "ideFolhaPagto", "", "infoExclusao", "");
                // Only events starting with S-120 get indApuracao. Others, such as S-1210, skip it
                // and the return code gains _PGT, giving EXC_CPF_FOL_PGT.
                if (evtEsocial.StartsWith("S-120"))
                    addTagDirect(ref tbl, "indApuracao", "", "ideFolhaPagto", indApuracao);
                else
                    codEvtRetorno += "_PGT";
                addTagDirect(ref tbl, "perApur", "", "ideFolhaPagto", competACN);
            }

            // The send code stored is getIdRPMEsoc for this object's key and the fixed id, the
            // same kind of value the other events write to IDENT_ENVIO.
            addRegEvtAvulso("|" + codEvtRetorno + "|", "S-3000", chaveAux, tbl, getIdRPMEsoc(this.chave.Value.ToString(), idEvto));

            return tbl;
        }
    }
}
