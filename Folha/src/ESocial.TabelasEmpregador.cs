/*
 * Builds the eSocial employer table events (S-1000, S-1005, S-1010, S-1020, S-1030) as a DataTable
 * of tags. Each builder gets an event ID from getID, adds the header and the eSocial root with the
 * schema version from getVersEsoc, then the ideEvento and ideEmpregador blocks. Every further
 * addTagDirect names its tag, attribute text, parent tag and value, so a parent must be added
 * before its children. The builders read the institution from FInsti and the validity start from
 * FCompet. The file also maps payment types to tables, merges vacation payroll items, describes
 * payments and escapes SQL text.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha
{
    public partial class ESocial : SYRELINClassBD
    {
        #region trechos de consultas
        public DataTable getS1000(ref string idEvto, string DataSeq, bool ehInclus, string compet)
        {
            // Returns null without a message when no institution is loaded.
            if (FInsti == null) return null;
            Servidor objServ = new Servidor();
            // The HR manager is loaded as a Servidor through the registration kept in the
            // institution. If setVlrObjChave cannot load it, any wait indicator is closed and null
            // is returned.
            objServ.Matricula.Value = FInsti.MatChefRH.Value;
            if (!objServ.setVlrObjChave())
            {
                classes.utils.finalParada();
                Funcao.msgErroSimpl("No cadastro de Instituição não consta o Responsável pelo RH. Verifique...");
                return null;
            }
            if (Funcao.soNumero(objServ.Telefone.Value.ToString()).Length < 10) objServ.Telefone.Value = FInsti.Telefone.Value.ToString();
            classes.utils.inicParada("Aguarde, gerando o arquivo S-1000");
            // idEvto reaches the caller through ref and is also the attribute text of
            // evtInfoEmpregador.
            idEvto = getID(DataSeq);
            string indRetif = "inclusao";
            // An empty compet falls back to FCompet. ehInclus chooses an inclusao or alteracao
            // block, and that tag name then serves as parent of idePeriodo and infoCadastro.
            if (compet.Equals("")) compet = FCompet;
            if (!ehInclus) indRetif = "alteracao";
            DataTable tRetorno = new System.Data.DataTable();
            addCabec(ref tRetorno);
            addTagDirect(ref tRetorno, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtInfoEmpregador/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tRetorno, "evtInfoEmpregador", idEvto, "eSocial", "");
            addIdeEvento(ref tRetorno, "evtInfoEmpregador", false, "");
            addIdeEmpregador(ref tRetorno, "evtInfoEmpregador");
            addTagDirect(ref tRetorno, "infoEmpregador", "", "evtInfoEmpregador", "");
            addTagDirect(ref tRetorno, indRetif, "", "infoEmpregador", "");
            addTagDirect(ref tRetorno, "idePeriodo", "", indRetif, "");
            // The competence, held as MM/yyyy, is written as yyyy-MM.
            addTagDirect(ref tRetorno, "iniValid", "", "idePeriodo", Funcoes.StrToDate("01/" + compet).ToString("yyyy-MM"));
            addTagDirect(ref tRetorno, "infoCadastro", "", indRetif, "");
            // classTrib, indCoop, indConstr and indOptRegEletron are fixed values here, not read
            // from the institution.
            addTagDirect(ref tRetorno, "classTrib", "", "infoCadastro", "85");
            addTagDirect(ref tRetorno, "indCoop", "", "infoCadastro", "0");
            addTagDirect(ref tRetorno, "indConstr", "", "infoCadastro", "0");
            // indDesFolha is 2 when Municipio.EnquadDesFol accepts the competence, and 0
            // otherwise.
            if (global::Folha.Municipio.EnquadDesFol(compet)) addTagDirect(ref tRetorno, "indDesFolha", "", "infoCadastro", "2");
            else addTagDirect(ref tRetorno, "indDesFolha", "", "infoCadastro", "0");
            addTagDirect(ref tRetorno, "indOptRegEletron", "", "infoCadastro", "0");
            // cnpjEFR comes from the extra setting CNPJ_EFR, with an empty default.
            addTagDirect(ref tRetorno, "cnpjEFR", "", "infoCadastro", classes.utils.getCfgExtra("CNPJ_EFR", -1, ""));
            objServ = null;
            classes.utils.finalParada();
            return tRetorno;
        }

        public DataTable getS1005(ref string idEvto, string DataSeq, bool enviaFap)
        {
            // Like S-1000, returns null without a message when no institution is loaded.
            if (FInsti == null) return null;
            classes.utils.inicParada("Aguarde, gerando o arquivo S-1005");
            idEvto = getID(DataSeq);
            DataTable tRetorno = new System.Data.DataTable();
            addCabec(ref tRetorno);
            addTagDirect(ref tRetorno, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtTabEstab/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tRetorno, "evtTabEstab", idEvto, "eSocial", "");
            addIdeEvento(ref tRetorno, "evtTabEstab", false, "");
            addIdeEmpregador(ref tRetorno, "evtTabEstab");
            addTagDirect(ref tRetorno, "infoEstab", "", "evtTabEstab", "");
            // Always an inclusao block; there is no alteration path for this event.
            addTagDirect(ref tRetorno, "inclusao", "", "infoEstab", "");
            addTagDirect(ref tRetorno, "ideEstab", "", "inclusao", "");
            // The establishment is identified by the institution's CNPJ with tpInsc 1. iniValid
            // always comes from FCompet here, since this method takes no competence parameter.
            addTagDirect(ref tRetorno, "tpInsc", "", "ideEstab", "1");
            addTagDirect(ref tRetorno, "nrInsc", "", "ideEstab", FInsti.Cnpj.Value.ToString());
            addTagDirect(ref tRetorno, "iniValid", "", "ideEstab", Funcoes.StrToDate("01/" + FCompet).ToString("yyyy-MM"));
            addTagDirect(ref tRetorno, "dadosEstab", "", "inclusao", "");
            addTagDirect(ref tRetorno, "cnaePrep", "", "dadosEstab", FInsti.Cnae.Value.ToString());
            // aliqGilrat is added as an empty parent tag. fap is placed under it only when
            // enviaFap is true.
            addTagDirect(ref tRetorno, "aliqGilrat", "", "dadosEstab", "");
            double vlrRAT = global::Folha.forms.frmInss.getRAT(Funcoes.StrToInt(FInsti.Chave.Value.ToString()));
            // The FAP is looked up for the institution at the last day of the FCompet month.
            double vlrFAP = global::Folha.forms.frmInss.getFAP(Funcoes.StrToInt(FInsti.Chave.Value.ToString()), Funcoes.StrToDate("01/" + FCompet).AddMonths(1).AddDays(-1));
            if (enviaFap) addTagDirect(ref tRetorno, "fap", "", "aliqGilrat", vlrFAP.ToString());
            classes.utils.finalParada();
            return tRetorno;
        }

        /// <summary>
        /// Wraps the key in underscores and appends the in-process mark, so key 7 gives _7_ EM
        /// PROC. getS1010 writes this text to RECIB_ESOCI.
        /// </summary>
        public static string getTxtProcessand(string chavEsocial) { return "_" + chavEsocial + "_ EM PROC."; }

        /// <summary>
        /// Builds one S-1010 rubric from a TIPO_EVENTO row joined with its eSocial validity, then
        /// marks both records in the database as in process.
        /// </summary>
        public DataTable getS1010(DataRow reg, ref string idEvto, string DataSeq)
        {
            idEvto = getID(DataSeq);
            DataTable tRetorno = new System.Data.DataTable();
            addCabec(ref tRetorno);
            addTagDirect(ref tRetorno, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtTabRubrica/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tRetorno, "evtTabRubrica", idEvto, "eSocial", "");
            addIdeEvento(ref tRetorno, "evtTabRubrica", false, "");
            addIdeEmpregador(ref tRetorno, "evtTabRubrica");
            addTagDirect(ref tRetorno, "infoRubrica", "", "evtTabRubrica", "");
            // All four incidence codes start at 11. The rules below overwrite them in order, and
            // only the value left at the end is written.
            string codIncCP = "11"; string codIncIRRF = "11"; string codIncFGTS = "11"; string codIncCPRP = "11";
            bool porTeto = false; bool baseIRRF = false; bool baseFGTS = false;
            string tpRubr = "1";
            bool temRPPS = false;
            // The rubric type is 2 for TIPO_TIPEV D and 1 for anything else.
            if (reg["TIPO_TIPEV"].ToString().Equals("D")) tpRubr = "2";
            // For type 2 an APLIC_ flag counts when it equals 2; in the else branch it counts when
            // it equals 1. APLIC_IPMA drives baseFGTS.
            if (tpRubr.Equals("2"))
            {
                if (reg["APLIC_PREVI"].ToString().Equals("2"))
                {
                    porTeto = true; temRPPS = true;
                }
                if (reg["APLIC_IRRF"].ToString().Equals("2")) baseIRRF = true;
                if (reg["APLIC_IPMA"].ToString().Equals("2")) baseFGTS = true;
                // A type 2 rubric without APLIC_PREVI 2 gets all four codes reset, with IRRF at 9,
                // before the link rules run.
                if (!temRPPS)
                {
                    codIncCP = "00"; codIncCPRP = "00"; codIncIRRF = "9"; codIncFGTS = "00";
                }
            }
            else
            {
                if (reg["APLIC_PREVI"].ToString().Equals("1")) porTeto = true;
                if (reg["APLIC_IRRF"].ToString().Equals("1")) baseIRRF = true;
                if (reg["APLIC_IPMA"].ToString().Equals("1")) baseFGTS = true;
            }
            // Links 22, 31, 33 and 34 always clear porTeto and set baseIRRF, whatever the flags
            // said.
            if ("|22|31|33|34|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                porTeto = false; baseIRRF = true;
            }
            // Only rows with TIPO_TIPEV V fall back on the flags. Without porTeto, CP becomes 00;
            // without baseIRRF, IRRF becomes 79; without baseFGTS, codIncCPRP becomes 00.
            if (reg["TIPO_TIPEV"].ToString().Equals("V"))
            {
                if (!porTeto) codIncCP = "00";
                if (!baseIRRF) codIncIRRF = "79";
                if (!baseFGTS) codIncCPRP = "00";
            }
            // From here the chain overrides codes by event link, and only the first matching
            // branch runs. Link 22 skips every earlier test and lands in the 18/22/31/33/34
            // branch, getting FGTS 00 and IRRF 74, while 18 gets 13.
            if (reg["EVVIN_TIPEV"].ToString().Equals("6")) codIncIRRF = "51";
            else if (reg["EVVIN_TIPEV"].ToString().Equals("7"))
            {
                codIncCP = "51"; codIncCPRP = "00"; codIncFGTS = "00";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("8"))
            {
                codIncCP = "31"; codIncIRRF = "41";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("922") || reg["EVVIN_TIPEV"].ToString().Equals("924"))
            {
                codIncCP = "32"; codIncIRRF = "42";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("9")) codIncCPRP = "31";
            else if (reg["EVVIN_TIPEV"].ToString().Equals("10")) codIncIRRF = "31";
            else if (reg["EVVIN_TIPEV"].ToString().Equals("923")) codIncIRRF = "32";
            else if ("|11|918|926|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "12"; codIncCPRP = "12"; codIncIRRF = "12"; codIncFGTS = "12";
            }
            else if ("|18|22|31|33|34|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncFGTS = "00";
                if (reg["EVVIN_TIPEV"].ToString().Equals("18")) codIncIRRF = "13";
                else codIncIRRF = "74";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("20"))
            {
                codIncCP = "21"; codIncCPRP = "11";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("23")) codIncIRRF = "13";
            else if (reg["EVVIN_TIPEV"].ToString().Equals("27"))
            {
                codIncCP = "32"; codIncIRRF = "42";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("42")) codIncIRRF = "75";
            else if (reg["EVVIN_TIPEV"].ToString().Equals("50")) codIncIRRF = "32";
            else if ("|24|66|78|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|")) codIncIRRF = "79";
            else if (reg["EVVIN_TIPEV"].ToString().Equals("94"))
            {
                codIncCP = "22"; codIncCPRP = "12"; codIncIRRF = "12"; codIncFGTS = "12";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("901"))
            {
                codIncCP = "00"; codIncCPRP = "00"; codIncIRRF = "72"; codIncFGTS = "00";
            }
            else if ("|60|902|903|911|919|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                // Within this group, 919 and then 60 or 911 override the IRRF 13 just set.
                codIncCP = "00"; codIncCPRP = "00"; codIncIRRF = "13"; codIncFGTS = "00";
                if (reg["EVVIN_TIPEV"].ToString().Equals("919")) codIncIRRF = "11";
                else if (reg["EVVIN_TIPEV"].ToString().Equals("60") || reg["EVVIN_TIPEV"].ToString().Equals("911")) codIncIRRF = "75";
            }
            else if ("|904|914|915|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "00"; codIncCPRP = "00"; codIncIRRF = "43"; codIncFGTS = "00";
            }
            else if ("|905|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "00"; codIncCPRP = "00"; codIncIRRF = "33"; codIncFGTS = "00";
            }
            else if ("|906|907|912|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                // 912 clears CP and CPRP while 906 and 907 set them to 11. All three get IRRF 9
                // and FGTS 11.
                if (reg["EVVIN_TIPEV"].ToString().Equals("912"))
                {
                    codIncCP = "00"; codIncCPRP = "00";
                }
                else
                {
                    codIncCP = "11"; codIncCPRP = "11";
                }
                codIncIRRF = "9"; codIncFGTS = "11";
            }
            else if ("|908|910|913|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "00"; codIncCPRP = "00"; codIncIRRF = "9"; codIncFGTS = "00";
            }
            else if ("|909|916|917|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "31"; codIncCPRP = "31"; codIncIRRF = "9"; codIncFGTS = "00";
            }
            else if ("|920|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "11"; codIncCPRP = "11"; codIncIRRF = "9"; codIncFGTS = "11";
            }
            else if (reg["EVVIN_TIPEV"].ToString().Equals("921"))
            {
                codIncCP = "11"; codIncCPRP = "11"; codIncIRRF = "72"; codIncFGTS = "11";
            }
            else if ("|925|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "00"; codIncIRRF = "52"; codIncCPRP = "00"; codIncFGTS = "00";
            }
            else if ("|927|928|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
            {
                codIncCP = "00";
                // 927 gets IRRF 70 and 928 gets 71. Both clear CP, CPRP and FGTS.
                if (reg["EVVIN_TIPEV"].ToString().Equals("927")) codIncIRRF = "70";
                else codIncIRRF = "71";
                codIncCPRP = "00"; codIncFGTS = "00";
            }
            string indRetif = "inclusao";
            string indVigfim = "";
            // IDENT_ENVIO equal to frmESocial's retification code makes this an alteracao, and
            // equal to its exclusion code an exclusao. Any other value gives an inclusao.
            if (reg["IDENT_ENVIO"].ToString().Equals(forms.frmESocial.getCodRetif()))
            {
                indRetif = "alteracao";
                // verifica se vai ter fimValid
                string sqlCon = "select TPE.COMPE_INICI from TIPO_EVENT_ESOCI TPE where TPE.CODIG_EVENT = '" + txtSql(reg["CODIG_TIPEV"].ToString()) +
                    "' order by COMPE_INICI desc";
                DataSet tblConsulta = classes.infoBD.ObjConexao.getDataSet(sqlCon, ref classes.infoBD.Conn);
                if (tblConsulta.Tables[0].Rows.Count > 1)
                    indVigfim = (Funcoes.StrToInt(tblConsulta.Tables[0].Rows[0]["COMPE_INICI"].ToString()) - 1).ToString().Insert(4, "-");
                tblConsulta.Dispose();
            }
            else if (reg["IDENT_ENVIO"].ToString().Equals(forms.frmESocial.getCodExclusao())) indRetif = "exclusao";
            addTagDirect(ref tRetorno, indRetif, "", "infoRubrica", "");
            addTagDirect(ref tRetorno, "ideRubrica", "", indRetif, "");
            addTagDirect(ref tRetorno, "codRubr", "", "ideRubrica", reg["CODIG_TIPEV"].ToString());
            // An exclusao sends only the key: ideTabRubr repeats the rubric code and iniValid
            // comes from FCompet. The other kinds use RPM as table id, take iniValid from the
            // row's COMPE_INICI as yyyy-MM, and send the full dadosRubrica.
            if (indRetif.Equals("exclusao"))
            {
                addTagDirect(ref tRetorno, "ideTabRubr", "", "ideRubrica", reg["CODIG_TIPEV"].ToString());
                addTagDirect(ref tRetorno, "iniValid", "", "ideRubrica", Funcoes.StrToDate("01/" + FCompet).ToString("yyyy-MM"));
            }
            else
            {
                addTagDirect(ref tRetorno, "ideTabRubr", "", "ideRubrica", "RPM");
                addTagDirect(ref tRetorno, "iniValid", "", "ideRubrica", reg["COMPE_INICI"].ToString().Insert(4, "-"));
                if (!indVigfim.Equals("")) addTagDirect(ref tRetorno, "fimValid", "", "ideRubrica", indVigfim);
                addTagDirect(ref tRetorno, "dadosRubrica", "", indRetif, "");
                // The description passes through getTxtAjustEsocial before being written.
                addTagDirect(ref tRetorno, "dscRubr", "", "dadosRubrica", getTxtAjustEsocial(reg["DESCR_TIPEV"].ToString()));
                addTagDirect(ref tRetorno, "natRubr", "", "dadosRubrica", reg["NATUR_ESOCI"].ToString());
                addTagDirect(ref tRetorno, "tpRubr", "", "dadosRubrica", tpRubr);
                addTagDirect(ref tRetorno, "codIncCP", "", "dadosRubrica", codIncCP);
                addTagDirect(ref tRetorno, "codIncIRRF", "", "dadosRubrica", codIncIRRF);
                addTagDirect(ref tRetorno, "codIncFGTS", "", "dadosRubrica", codIncFGTS);
                addTagDirect(ref tRetorno, "codIncCPRP", "", "dadosRubrica", codIncCPRP);
                // tetoRemun is S when porTeto survived the rules above, and N otherwise.
                if (porTeto) addTagDirect(ref tRetorno, "tetoRemun", "", "dadosRubrica", "S"); else addTagDirect(ref tRetorno, "tetoRemun", "", "dadosRubrica", "N");
            }
            // Both updates run while the tags are being built, before anything is sent. A caller
            // that discards the result still leaves both records stamped. IDENT_ENVIO gets
            // getIdRPMEsoc of this object's chave and the event ID, and TIPO_EVENT_ESOCI is
            // narrowed to the exact validity this row carried.
            ExecBco.alterBD("update TIPO_EVENTO set IDENT_ENVIO = '" + getIdRPMEsoc(chave.Value.ToString(), idEvto) + "', RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()) + "' where CODIG_TIPEV = '" + txtSql(reg["CODIG_TIPEV"].ToString()) + "'");
            ExecBco.alterBD("update TIPO_EVENT_ESOCI set IDENT_ENVIO = '" + getIdRPMEsoc(chave.Value.ToString(), idEvto) + "', RECIB_ESOCI = '" + getTxtProcessand(chave.Value.ToString()) + "' where CODIG_EVENT = '" +
                txtSql(reg["CODIG_TIPEV"].ToString()) + "' and COMPE_INICI = '" + txtSql(reg["COMPE_INICI"].ToString()) + "'");
            return tRetorno;
        }

        public DataTable getS1020(ref string idEvto, string DataSeq)
        {
            classes.utils.inicParada("Aguarde, gerando o arquivo S-1020");
            idEvto = getID(DataSeq);
            DataTable tRetorno = new System.Data.DataTable();
            addCabec(ref tRetorno);
            addTagDirect(ref tRetorno, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtTabLotacao/" + getVersEsoc() + "\"", "", "");
            addTagDirect(ref tRetorno, "evtTabLotacao", idEvto, "eSocial", "");
            addIdeEvento(ref tRetorno, "evtTabLotacao", false, "");
            addIdeEmpregador(ref tRetorno, "evtTabLotacao");
            addTagDirect(ref tRetorno, "infoLotacao", "", "evtTabLotacao", "");
            addTagDirect(ref tRetorno, "inclusao", "", "infoLotacao", "");
            addTagDirect(ref tRetorno, "ideLotacao", "", "inclusao", "");
            // The lotação code is the institution key, with iniValid from FCompet.
            addTagDirect(ref tRetorno, "codLotacao", "", "ideLotacao", FInsti.Chave.Value.ToString());
            addTagDirect(ref tRetorno, "iniValid", "", "ideLotacao", Funcoes.StrToDate("01/" + FCompet).ToString("yyyy-MM"));
            addTagDirect(ref tRetorno, "dadosLotacao", "", "inclusao", "");
            // tpLotacao and codTercs are fixed values; only fpas comes from the institution.
            addTagDirect(ref tRetorno, "tpLotacao", "", "dadosLotacao", "01");
            addTagDirect(ref tRetorno, "fpasLotacao", "", "dadosLotacao", "");
            addTagDirect(ref tRetorno, "fpas", "", "fpasLotacao", FInsti.Fpas.Value.ToString());
            addTagDirect(ref tRetorno, "codTercs", "", "fpasLotacao", "0000");
            classes.utils.finalParada();
            return tRetorno;
        }

        public string getS1030(string DataSeq)
        {
            // Unlike the other builders, this returns the finished text from tblToStr instead of
            // the tag table, and disposes the table itself.
            if (FInsti == null) return "";
            classes.utils.inicParada("Aguarde, gerando o arquivo S-1030");
            string sRetorno = "";
            string idEvto = getID(DataSeq);
            DataTable tRetorno = new System.Data.DataTable();
            addCabec(ref tRetorno);
            addTagDirect(ref tRetorno, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtTabCargo/v02_02_02\"", "", "");
            addTagDirect(ref tRetorno, "evtTabCargo", idEvto, "eSocial", "");
            addIdeEvento(ref tRetorno, "evtTabCargo", false, "");
            addIdeEmpregador(ref tRetorno, "evtTabCargo");
            addTagDirect(ref tRetorno, "infoCargo", "", "evtTabCargo", "");
            DataSet tblCargo = classes.infoBD.ObjConexao.getDataSet("select * from CARGO where CODIG_CARGO = '1'", ref classes.infoBD.Conn);
            foreach (DataRow regCargo in tblCargo.Tables[0].Rows)
            {
                // cancParada receives the total row count on every row.
                classes.utils.cancParada(tblCargo.Tables[0].Rows.Count, false);
                addTagDirect(ref tRetorno, "inclusao", "", "infoCargo", "");
                addTagDirect(ref tRetorno, "ideCargo", "", "inclusao", "");
                addTagDirect(ref tRetorno, "codCargo", "", "ideCargo", regCargo["CODIG_CARGO"].ToString());
                addTagDirect(ref tRetorno, "iniValid", "", "ideCargo", Funcoes.StrToDate("01/" + FCompet).ToString("yyyy-MM"));
                addTagDirect(ref tRetorno, "dadosCargo", "", "inclusao", "");
                addTagDirect(ref tRetorno, "nmCargo", "", "dadosCargo", regCargo["DESCR_CARGO"].ToString());
                // The CBO code passes through frmCargo.getCBOTamAj before it is written.
                addTagDirect(ref tRetorno, "codCBO", "", "dadosCargo", forms.frmCargo.getCBOTamAj(regCargo["CBO_CARGO"].ToString()));
            }
            tblCargo.Dispose();
            classes.utils.finalParada();
            sRetorno = tblToStr(tRetorno, "Aguarde, finalizando o arquivo!!!");
            tRetorno.Dispose();
            return sRetorno;
        }

        /// <summary>
        /// S-1202 gives 4, S-1207 gives 5, S-2299 gives 2 and S-2399 gives 3. Any other code,
        /// S-1200 included, gives 1.
        /// </summary>
        public static string getTpPgto(string codTbl)
        {
            string sRetorno = "1";
            if (codTbl.Equals("S-1202")) sRetorno = "4";
            else if (codTbl.Equals("S-1207")) sRetorno = "5";
            else if (codTbl.Equals("S-2299")) sRetorno = "2";
            else if (codTbl.Equals("S-2399")) sRetorno = "3";
            return sRetorno;
        }

        /// <summary>
        /// This is only a partial inverse of getTpPgto. Types 4 and 5 map back to S-1202 and
        /// S-1207, while 2, 3 and every other value give S-1200.
        /// </summary>
        public static string getTblByTpPgto(string tipoPgto)
        {
            string sRetorno = "S-1200";
            if (tipoPgto.Equals("4")) sRetorno = "S-1202";
            else if (tipoPgto.Equals("5")) sRetorno = "S-1207";
            return sRetorno;
        }

        /// <summary>
        /// Accumulates a value into the row keyed by payroll, summary and event. The row is created
        /// on first use with its descriptive fields, so later calls only add to VALOR_EVENT and
        /// keep the type, description, link and COMPE_REFER of the first call.
        /// </summary>
        void ajusRowTblFer(ref DataTable tblFinal, int chavFolha, int chavResum, int chavEvt, string tpEvt,
            string descEvt, double valor, string compRefer, string chavEvtVinc)
        {
            DataRow rowTotal = classes.utils.getLinhaTBL(tblFinal, new string[] { "CODIG_FOLHA", "CODIG_RESUM", "CODIG_EVENT" },
                new string[] { chavFolha.ToString(), chavResum.ToString(), chavEvt.ToString() });
            if (rowTotal == null)
            {
                rowTotal = tblFinal.NewRow();
                rowTotal["CODIG_FOLHA"] = chavFolha.ToString();
                rowTotal["CODIG_RESUM"] = chavResum.ToString();
                rowTotal["CODIG_EVENT"] = chavEvt.ToString();
                rowTotal["EVVIN_TIPEV"] = chavEvtVinc;
                rowTotal["TIPO_EVENT"] = tpEvt;
                rowTotal["DESCR_TIPEV"] = descEvt.ToString();
                rowTotal["VALOR_EVENT"] = valor.ToString();
                rowTotal["COMPE_REFER"] = compRefer;
                tblFinal.Rows.Add(rowTotal);
            }
            else rowTotal["VALOR_EVENT"] = Math.Round(Funcoes.StrToCurr(rowTotal["VALOR_EVENT"].ToString()) + valor, 2).ToString();
        }

        /// <summary>
        /// Gathers the vacation payroll items (TIPO_FOLHA 4) of one bond and one payroll for a
        /// payment competence. Each item is re-keyed to a total event chosen by its link, so items
        /// are reported under those events instead of their own codes.
        /// </summary>
        DataTable getTblFeriasAjust(string matricula, string competPgtoEnvio, bool ehAntecip, string chavFolha)
        {
            DataTable tRetorno = new DataTable();
            // Accepts the competence as MMyyyy or MM/yyyy; six characters get a slash after the
            // month.
            if (competPgtoEnvio.Length == 6) competPgtoEnvio = competPgtoEnvio.Insert(2, "/");
            DateTime dtInic = Funcoes.StrToDate("01/" + competPgtoEnvio);
            DateTime dtFinal = dtInic.AddMonths(1).AddDays(-1);
            string sqlWhere = "";
            // In multi-employer mode the filter also restricts to the institution, which needs the
            // SECRETARIA and UN_GESTORA joins added to both queries. sqlWhere ends in and, so the
            // remaining filters can follow.
            if (global::Folha.classes.Empresa.EhMultESoc) sqlWhere = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and F.TIPO_FOLHA = '4' and RF.CODIG_VINCU = '" +
                    txtSql(matricula) + "' and ";
            else sqlWhere = "where F.TIPO_FOLHA = '4' and RF.CODIG_VINCU = '" + txtSql(matricula) + "' and ";
            sqlWhere += "F.CODIG_FOLHA = '" + txtSql(chavFolha) + "' and ";
            // Without ehAntecip, the payroll's own month must equal the competence. With it, the
            // payment date PGTO_FOLHA must fall inside the competence month.
            if (!ehAntecip) sqlWhere += "F.MES_FOLHA = '" + Funcao.soNumero(competPgtoEnvio) + "'";
            else sqlWhere += "F.PGTO_FOLHA between '" + ExecBco.getFormDatSQL(dtInic) + "' and '" + ExecBco.getFormDatSQL(dtFinal) + "'";
            // The first query lists each payroll and summary pair once through its group by. The
            // second, built with the same joins and filter, lists their items.
            string sqlCon = "select RF.CODIG_FOLHA, RF.CODIG_RESUM, F.MES_FOLHA, F.DATA_FOLHA, F.PGTO_FOLHA from SERVI_VINCU SV join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU " +
                "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV";
            if (global::Folha.classes.Empresa.EhMultESoc) sqlCon += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
            sqlCon += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + sqlWhere;
            sqlCon += " group by RF.CODIG_FOLHA, RF.CODIG_RESUM, F.MES_FOLHA, F.DATA_FOLHA, F.PGTO_FOLHA order by CODIG_FOLHA";
            DataSet tblRegistros = classes.infoBD.ObjConexao.getDataSet(sqlCon, ref classes.infoBD.Conn);
            sqlCon = "select F.CODIG_FOLHA, RF.CODIG_RESUM, IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.VALOR_EVENT, IT.TIPO_EVENT, TP.EVVIN_TIPEV from SERVI_VINCU SV join RESUMO_FOLHA RF " +
                "on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV";
            if (global::Folha.classes.Empresa.EhMultESoc) sqlCon += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
            sqlCon += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + sqlWhere;
            sqlCon += " group by F.CODIG_FOLHA, RF.CODIG_RESUM, IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.VALOR_EVENT, IT.TIPO_EVENT, TP.EVVIN_TIPEV order by CODIG_RESUM";
            DataSet tblEventos = classes.infoBD.ObjConexao.getDataSet(sqlCon, ref classes.infoBD.Conn);
            // Clone copies only the item query's schema, so the result starts empty; COMPE_REFER
            // is then added.
            tRetorno = tblEventos.Tables[0].Clone();
            tRetorno.Columns.Add("COMPE_REFER");
            // All event types are loaded once, so total events can be found in memory by link or
            // by code.
            DataSet tblEventosBase = classes.infoBD.ObjConexao.getDataSet("select CODIG_TIPEV, DESCR_TIPEV, EVVIN_TIPEV from TIPO_EVENTO", ref classes.infoBD.Conn);
            int chavEvtVinc = 0; int chavEvt = 0;
            // chavFolhaAtual collects processed pairs as |folha_resum| pieces, so each pair is
            // handled once.
            string chavFolhaAtual = "|";
            foreach (DataRow regRegistro in tblRegistros.Tables[0].Rows)
            {
                string codigFolhaResum = regRegistro["CODIG_FOLHA"].ToString() + "_" + regRegistro["CODIG_RESUM"].ToString();
                if (!chavFolhaAtual.Contains("|" + codigFolhaResum + "|"))
                {
                    // Picks this pair's items from the already loaded item table, without another
                    // query.
                    DataRow[] rowsRegistro = tblEventos.Tables[0].Select("CODIG_FOLHA = '" + regRegistro["CODIG_FOLHA"].ToString() + "' and CODIG_RESUM = '" + regRegistro["CODIG_RESUM"].ToString() + "'");
                    double totFerEsoc = 0; double totReferenc = 0; double totDescEsoc = 0; double totDesc = 0;
                    string novaCompetFer = competPgtoEnvio;
                    string compReferFer = regRegistro["MES_FOLHA"].ToString();
                    DateTime dtPgtoFolha = Funcoes.StrToDate(regRegistro["DATA_FOLHA"].ToString()).AddMonths(1);
                    // True when the month after DATA_FOLHA is later than the payment competence. A
                    // payroll dated in the competence month itself gives the next month, so it
                    // counts; one dated the month before does not. When true, items carry the
                    // competence as COMPE_REFER; otherwise COMPE_REFER is empty.
                    bool ehParaTotalAntigo = Funcoes.StrToInt(dtPgtoFolha.ToString("yyyyMM")) > Funcoes.StrToInt(Funcoes.StrToDate("01/" + competPgtoEnvio).ToString("yyyyMM"));
                    if (ehParaTotalAntigo) compReferFer = novaCompetFer; else compReferFer = "";
                    foreach (DataRow regEvt in rowsRegistro)
                    {
                        bool ehPraTotal = false;
                        double vlrEvtAtual = Funcoes.StrToCurr(regEvt["VALOR_EVENT"].ToString());
                        chavEvtVinc = 0; chavEvt = Funcoes.StrToInt(regEvt["CODIG_EVENT"].ToString());
                        // Each known link picks one of two total links by ehParaTotalAntigo. For
                        // example, link 6 uses 914 when the flag is true and 916 otherwise. Other
                        // V items use 902 or 906, and all remaining items use 915 or 917.
                        if (regEvt["EVVIN_TIPEV"].ToString().Equals("6"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 914; else chavEvtVinc = 916;
                        }
                        else if (regEvt["EVVIN_TIPEV"].ToString().Equals("8"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 904; else chavEvtVinc = 909;
                        }
                        else if (regEvt["EVVIN_TIPEV"].ToString().Equals("10"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 905; else chavEvtVinc = 910;
                        }
                        else if (regEvt["EVVIN_TIPEV"].ToString().Equals("23"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 902; else chavEvtVinc = 906;
                        }
                        else if (regEvt["EVVIN_TIPEV"].ToString().Equals("18"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 903; else chavEvtVinc = 907;
                        }
                        else if (regEvt["EVVIN_TIPEV"].ToString().Equals("60"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 911; else chavEvtVinc = 912;
                            totDesc += vlrEvtAtual;
                        }
                        else if (regEvt["EVVIN_TIPEV"].ToString().Equals("79"))
                        {
                            if (ehParaTotalAntigo) chavEvtVinc = 919; else chavEvtVinc = 920;
                        }
                        else
                        {
                            if (regEvt["TIPO_EVENT"].ToString().Equals("V"))
                            {
                                if (ehParaTotalAntigo) chavEvtVinc = 902; else chavEvtVinc = 906;
                                totDescEsoc += vlrEvtAtual;
                            }
                            else
                            {
                                if (ehParaTotalAntigo) chavEvtVinc = 915; else chavEvtVinc = 917;
                                totFerEsoc += vlrEvtAtual;
                            }
                        }
                        // totReferenc adds V items and subtracts every other item, so a positive
                        // balance means the V items exceed the rest.
                        if (regEvt["TIPO_EVENT"].ToString().Equals("V")) totReferenc += vlrEvtAtual;
                        else totReferenc -= vlrEvtAtual;
                        if (!ehPraTotal)
                        {
                            DataRow tblEventoTotal = null;
                            // The total event is the first TIPO_EVENTO whose link equals the
                            // chosen one. Without such a row, the item keeps its own code, looked
                            // up by CODIG_TIPEV.
                            if (chavEvtVinc > 0) tblEventoTotal = classes.utils.getLinhaTBL(tblEventosBase.Tables[0], "EVVIN_TIPEV", chavEvtVinc.ToString());
                            if (tblEventoTotal == null) tblEventoTotal = classes.utils.getLinhaTBL(tblEventosBase.Tables[0], "CODIG_TIPEV", chavEvt.ToString());
                            chavEvt = Funcoes.StrToInt(tblEventoTotal["CODIG_TIPEV"].ToString());
                            // Items of one pair that map to the same total event are summed into a
                            // single row by ajusRowTblFer.
                            ajusRowTblFer(ref tRetorno, Funcoes.StrToInt(regEvt["CODIG_FOLHA"].ToString()), Funcoes.StrToInt(regEvt["CODIG_RESUM"].ToString()), chavEvt,
                                regEvt["TIPO_EVENT"].ToString(), tblEventoTotal["DESCR_TIPEV"].ToString(), vlrEvtAtual, compReferFer, chavEvtVinc.ToString());
                        }
                    }
                    // Only when ehParaTotalAntigo is false is the rounded balance added, as a D
                    // row under the event linked to 908. A zero or negative balance adds nothing.
                    if (!ehParaTotalAntigo)
                    {
                        totReferenc = Math.Round(totReferenc, 2);
                        if (totReferenc > 0)
                        {
                            DataRow tblEventoTotal = classes.utils.getLinhaTBL(tblEventosBase.Tables[0], "EVVIN_TIPEV", "908");
                            ajusRowTblFer(ref tRetorno, Funcoes.StrToInt(regRegistro["CODIG_FOLHA"].ToString()), Funcoes.StrToInt(regRegistro["CODIG_RESUM"].ToString()),
                                Funcoes.StrToInt(tblEventoTotal["CODIG_TIPEV"].ToString()), "D", tblEventoTotal["DESCR_TIPEV"].ToString(), totReferenc, compReferFer, tblEventoTotal["EVVIN_TIPEV"].ToString());
                        }
                    }
                    // The pair is recorded after all its items are handled.
                    chavFolhaAtual = chavFolhaAtual + "|" + codigFolhaResum + "|";
                }
            }
            tblRegistros.Dispose();
            tblEventosBase.Dispose();
            tblEventos.Dispose();
            return tRetorno;
        }

        string getDescrPgto(string codTbl, DataRow reg, string perApuracao, string chavDiarias, string chavAdd)
        {
            // SUBTP_FOLHA 3 is tested before TIPO_FOLHA, so such a payroll is always described as
            // service providers.
            bool ehTransf = reg["SUBTP_FOLHA"].ToString().Equals("3");
            string sRetorno = "FOLHA NORMAL";
            // A diárias key takes precedence and is used without the payroll code. In every other
            // case the payroll code plus chavAdd prefixes the kind in parentheses.
            if (!chavDiarias.Equals("")) sRetorno = chavDiarias + "(DIARIAS)";
            else
            {
                if (ehTransf) sRetorno = "PRESTADORES DE SERVICOS";
                else if ("|3|".Contains("|" + reg["TIPO_FOLHA"].ToString() + "|"))
                {
                    sRetorno = "FOLHA DE DECIMO";
                }
                else if (reg["TIPO_FOLHA"].ToString().StartsWith("4"))
                {
                    // Vacation payrolls whose month equals the apuração period are described as
                    // gozo, and any other month as anticipation. Both sides are compared as digits
                    // only, so the MM/yyyy and MMyyyy forms match.
                    if (Funcao.soNumero(reg["MES_FOLHA"].ToString()).Equals(Funcao.soNumero(perApuracao)))
                        sRetorno = "Ferias mes gozo";
                    else
                        sRetorno = "Antecip. Ferias";
                }
                else if (reg["TIPO_FOLHA"].ToString().Equals("5")) sRetorno = "FOLHA RESCISORIA";
                sRetorno = reg["CODIG_FOLHA"].ToString() + chavAdd.Trim() + "(" + sRetorno + ")";
            }
            // Longer texts are cut to 29 characters and closed with a parenthesis, giving exactly
            // 30 characters.
            if (sRetorno.Length > 30) sRetorno = sRetorno.Substring(0, 29) + ")";
            return sRetorno;
        }

        static string txtSql(string valor)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes
            // empty text.
            return valor == null ? "" : valor.Replace("'", "''");
        }
        #endregion
    }
}
