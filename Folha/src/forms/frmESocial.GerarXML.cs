/*
 * Builds an eSocial submission batch for the event selected in the list, from the records the
 * database still holds to send. btnGerarXML_Click picks those records by event code, calls
 * ESocial's builder for each of up to 50 of them and counts the events that come back. Only when
 * at least one event was built does it record or reuse the ESOCIAL row (gravEvto). It then writes
 * the envelope under the institution's CNPJ folder and opens the signer. For employee events the
 * user first checks employees in a dialog (addMatrMemoria), and remNaoChecado then drops the
 * unchecked rows using the selection kept in frmPrin's memory, so those two must run in that
 * order.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using comum;
using Folha.classes;
using static Folha.classes.infoBD;
using Componentes.SYRELIN.Bases;
using System.Xml.Serialization;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {

        /// <summary>
        /// Builds Dados\ESocial\&lt;CNPJ&gt;\Cod_&lt;codEsoc&gt; under the startup folder one level
        /// at a time. With forcCriaDir false it returns "" at the first missing level instead of
        /// creating it, so "" means the folder does not exist yet. For example, CNPJ 123 and code
        /// 45 give &lt;startup&gt;\Dados\ESocial\123\Cod_45.
        /// </summary>
        private string getDirEnvESocial(String codEsoc, bool forcCriaDir) {
            String dirAlt =Application.StartupPath + "\\Dados";
            if (!Directory.Exists(dirAlt))
                if (forcCriaDir)
                    Directory.CreateDirectory(dirAlt);
                else
                    return "";
            
            dirAlt += "\\ESocial";
            if (!Directory.Exists(dirAlt))
                if (forcCriaDir)
                    Directory.CreateDirectory(dirAlt);
                else
                    return "";

            dirAlt += "\\" + FInsti.Cnpj.Value.ToString();
            if (!Directory.Exists(dirAlt))
                if (forcCriaDir)
                    Directory.CreateDirectory(dirAlt);
                else
                    return "";

            // An empty code stops at the CNPJ folder and returns it.
            if (!codEsoc.Equals("")) {
                dirAlt += "\\Cod_" + codEsoc;
                if (!Directory.Exists(dirAlt))
                    if (forcCriaDir)
                        Directory.CreateDirectory(dirAlt);
                    else
                        return "";
            }

            return dirAlt;
        }

        /// <summary>
        /// Gives a 14-digit timestamp followed by seq padded to five digits, so seq 7 ends in
        /// "00007"; a seq above 99999 just gives more digits. The caller passes the same hoje for
        /// every event of a batch, so its events differ only by seq.
        /// </summary>
        private string getDataSeq(DateTime hoje, int seq) {
            return hoje.ToString("yyyyMMddHHmmss") + seq.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Finds earlier ESOCIAL rows for this institution, environment and table, narrowed by
        /// wherAux when that is not empty. Rows are read in descending SITUA_ESOCI order. The loop
        /// stops at the first row whose status equals ESocial.cstSituOk, so the result is that
        /// row's key, or the last row's key when none matches, or "" when there are no rows. taOk
        /// tells whether the returned key belongs to a row with that status.
        /// </summary>
        private string getChavJaEnviad(string tabela, string wherAux, ref bool taOk) {
            String chavRetor = "";
            taOk = false;
            String sql = "select CODIG_ESOCI, SITUA_ESOCI from ESOCIAL where CODIG_INSTI = '" + FInsti.Chave.Value + 
                                                            "' and AMBIE_ESOCI = '" + FTpAmbien + "' and TABEL_ESOCI = '" + tabela + "'";
            if (!wherAux.Equals(""))
                sql += " and " + wherAux;
            sql += " order by SITUA_ESOCI desc";
            DataSet ds = ObjConexao.getDataSet(sql, ref Conn);
            foreach (DataRow dr in ds.Tables[0].Rows) {
                taOk = dr["SITUA_ESOCI"].ToString().Equals(ESocial.cstSituOk);
                if (!dr.ToString().Equals(""))
                    chavRetor = dr["CODIG_ESOCI"].ToString();
                if (taOk) 
                    break;
            }
            ds.Dispose();
            ds = null;
            return chavRetor;
        }

        public static String getCodExclusao() {
            return "99999998";
        }

        /// <summary>
        /// getWhereS2200 compares this marker with S.CODIG_ESOCI when ehRetif is true, to select
        /// the employees flagged for rectification.
        /// </summary>
        public static String getCodRetif() {
            return "99999999";
        }

        /// <summary>
        /// With keys from getChaveForc it filters only to that one registration. Otherwise it
        /// chooses a group by tpClassSitFunc. Any value other than "2" or "3" requires TIPO_SESSA
        /// to be '0' or null with no TPBEN_INATI, sector code not 9 and post code not 19. "2" takes
        /// the complement of those conditions. "3" takes the rows with TPBEN_INATI set.
        /// </summary>
        private string getWhereS2200(string codTbl, string tpClassSitFunc, bool ehRetif) {
            String [] chavForc = getChaveForc(codTbl);
            String wherRetorn = "UG.CODIG_INSTI = '" + FInsti.Chave.Value + "'";
            if (chavForc != null)
                return wherRetorn + " and SV.CODIG_VINCU = '" + chavForc[0] + "'";
            else {
                ExecBanco bco = new ExecBanco(ObjConexao, ref Conn);
                string sitFunc = " and ((SVEX.TIPO_SESSA = '0' or SVEX.TIPO_SESSA is null) and (SVEX.TPBEN_INATI is null)) and" +
                                 " ST.CODIG_RPMST <> '9' and FC.CODIG_RPMCG <> 19";
                if (tpClassSitFunc.Equals("2"))
                    sitFunc = " and (((SVEX.TIPO_SESSA <> '0' and SVEX.TIPO_SESSA is not null) and (SVEX.TPBEN_INATI is null))" +
                              " or (ST.CODIG_RPMST = '9') or (FC.CODIG_RPMCG = '19'))";
                else if (tpClassSitFunc.Equals("3"))
                    sitFunc = " and (SVEX.TPBEN_INATI is not null)";
                // Keeps registrations that are active, or dismissed on or after the obligation
                // date, and leaves out codes starting with 'REC' and employee 999999.
                wherRetorn += sitFunc + " and ((SV.SITUA_SERVI = '1') or (SV.DTDEM_SERVI >= '" +  
                    bco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "')) and " +
                    "SV.CODIG_VINCU not like 'REC%'" + 
                    " and S.CODIG_SERVI <> '999999'";

                // A rectification selects the flagged employees; a first send selects
                // registrations without a receipt.
                if (ehRetif)
                    wherRetorn += " and S.CODIG_ESOCI = '" + getCodRetif() + "'";
                else
                    wherRetorn += " and SV.RECIB_ESOCI is null";

                bco = null;
                // Without multiple eSocial institutions the institution filter is dropped. The
                // text replaced includes the trailing " and ", which is present only in this
                // branch, where the institution clause comes first.
                if (!Empresa.EhMultESoc)
                    wherRetorn = wherRetorn.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value + "' and ", "");
                return wherRetorn;
            }
        }

        /// <summary>
        /// Inserts a new ESOCIAL row under the key already in objEsocial, with status "1", dated by
        /// the database clock; AVULS_ESOCI is "1" when ehAvuls is true and "2" otherwise.
        /// </summary>
        private void addESocialNew(ref ESocial objEsocial, string tipEnvio, string chavInsti, string tabela, string ambiente,
                                  bool ehAvuls, string wherExtra) {
            // The date comes from the database clock, not the local machine.
            DateTime hoje = Funcao.getDataHora(objEsocial.ExecBco);
            objEsocial.fieldByName("CODIG_INSTI", false).Value = chavInsti;
                objEsocial.fieldByName("AMBIE_ESOCI", false).Value = ambiente;
                objEsocial.fieldByName("TABEL_ESOCI", false).Value = tabela;
                objEsocial.fieldByName("RETIF_ESOCI", false).Value = tipEnvio;
                objEsocial.fieldByName("DATA_ESOCI", false).Value = hoje.ToString("dd/MM/yyyy");
                // Both competences are stored for every table and are read from the two month
                // edits through getCptNumeric.
                objEsocial.fieldByName("COMPE_REMUN", false).Value = getCptNumeric(edtMes1200.Text);
                objEsocial.fieldByName("COMPE_PGTO", false).Value = getCptNumeric(edtMes1210.Text);
                
                if (ehAvuls)
                    objEsocial.fieldByName("AVULS_ESOCI", false).Value = "1";
                else
                    objEsocial.fieldByName("AVULS_ESOCI", false).Value = "2";

                objEsocial.fieldByName("SITUA_ESOCI", false).Value = "1";
                objEsocial.fieldByName("WHERE_EXTRA", false).Value = wherExtra;
                objEsocial.inserir();
        }

        /// <summary>
        /// Expects getCpoESocial to return names with a delimiter at both ends. The first and last
        /// characters are cut, and each name is appended with the alias. For example, "|A|B|" with
        /// alias X appends "X.A, X.B, " to cposExibir, and the final ", " is then trimmed.
        /// </summary>
        private void montCpoExib(string nomTbl, string apelCpo, ref string cposExibir) {
            String cposEsoc = frmCadastro.getCpoESocial(nomTbl).Substring(1);
            cposEsoc = cposEsoc.Remove(cposEsoc.Length - 1);
            String[] vets = cposEsoc.Split(new char[] { '|' });
            foreach (String cpo in vets)
                cposExibir += apelCpo + "." + cpo + ", ";
            cposExibir = cposExibir.Remove(cposExibir.Length - 2);
        }

        /// <summary>
        /// Event listings are recognised by the "TIPO_EVENTO TP" alias. Their code, description and
        /// type are aliased to the employee listing's column names, so the same dialog shows either
        /// kind. Returns whether the user confirmed with OK.
        /// </summary>
        private bool addMatrMemoria(String sqlOrig) {
            bool ehEvent = sqlOrig.Contains("TIPO_EVENTO TP");
            String sql = "";
            frmExibFuncFil f;
            if (ehEvent) {
                sql = "select TP.CODIG_TIPEV as CODIG_VINCU, TP.DESCR_TIPEV as NOMES_SERVI, TP.TIPO_TIPEV as DESCR_SECRE " 
                    + sqlOrig.Substring(sqlOrig.IndexOf(" from "));
                DataSet tmp = ObjConexao.getDataSet(sql, ref Conn);
                f = new frmExibFuncFil(tmp.Tables[0].DefaultView.ToTable(), true, true);
                f.lista.Columns[0].Text = "Cod.";
                f.lista.Columns[1].Text = "Descrição do evento";
                f.lista.Columns[2].Text = "Natureza do evento";
                f.Text = "Selecione o(s) Eventos(s)";
                tmp.Dispose();
            } else {
                // Keeps the listing's from/where part but projects registration, name and
                // secretariat. Any group by is replaced by one on those three columns.
                sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE " + sqlOrig.Substring(sqlOrig.IndexOf(" from "));
                if (sql.IndexOf("group by") > 0)
                    sql = sql.Remove(sql.IndexOf(" group by"));
                sql += " group by SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE";
                // The secretariat and employee joins are added only when the listing lacks them:
                // the first before the where, the second right after the SERVI_VINCU alias.
                if(!sql.Contains("SECRETARIA SEC"))
                    sql = sql.Replace(" where", " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE where");
                if (!sql.Contains("SERVIDOR S"))
                    sql = sql.Replace(" SERVI_VINCU SV", " SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI");
                f = new frmExibFuncFil(sql, "", true, true); 
            }
            // The save box is checked before the dialog is shown.
            f.chBxSalvar.Checked = true;
            // On cancel, an empty value is stored in frmPrin's memory under the title
            // frmFolha.getTitMatrFora().
            if (f.ShowDialog() != DialogResult.OK)
                infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
            bool taOk = f.ClicouOK;
            f.Dispose();
            f = null;
            return taOk;
        }

        /// <summary>
        /// Reads the selection kept in memory under frmFolha.getTitMatrChec(). When there is none,
        /// or its row count equals ds's, ds is left as it is. Otherwise ajustTblTempor adjusts
        /// ds.Tables[0], matching nomColMatr against CODIG_VINCU.
        /// </summary>
        private void remNaoChecado(ref DataSet ds, String nomColMatr) {
            int tam = 0;
            String xmlOld = infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref tam);
            if (!xmlOld.Equals("")) {
                DataSet dstOld = Funcoes.getDsXML(xmlOld);
                if (dstOld != null) {
                    if (dstOld.Tables[0].Rows.Count != ds.Tables[0].Rows.Count)
                        frmExibFuncFil.ajustTblTempor(ds.Tables[0], dstOld, nomColMatr, "CODIG_VINCU");
                    dstOld.Dispose();
                }
            }
        }

        /// <summary>
        /// Without an earlier key it inserts a new row; otherwise it clears the protocol and
        /// receipt on the existing row, redates it and sets it pending again, so the same record
        /// is sent again and its return is read.
        /// </summary>
        private void gravEvto(ref ESocial esocial, String tabela, String chavJaEnv, string tipEnvio, ref string codEsocic, string wherExtra, bool ehAvuls) {
            // The new date comes from the database clock.
            DateTime data = Funcao.getDataHora(esocial.ExecBco);
            if (chavJaEnv.Equals("")) {
                addESocialNew(ref esocial, tipEnvio, FInsti.Chave.Value.ToString(), tabela, FTpAmbien, ehAvuls, wherExtra);
            } else {
                // Setting the key and calling setVlrObjChave loads the existing row, so that
                // alterar updates that row rather than adding one.
                esocial.fieldByName("CODIG_ESOCI", false).Value = chavJaEnv;
                esocial.setVlrObjChave();
                esocial.fieldByName("DATA_ESOCI", false).Value = data.ToString("dd/MM/yyyy");
                esocial.fieldByName("PROTO_ESOCI", false).Value = "";
                esocial.fieldByName("RECIB_ESOCI", false).Value = "";
                esocial.fieldByName("SITUA_ESOCI", false).Value = "1";
                esocial.alterar();
            }
            // In both branches the returned code is the key already held in esocial; the caller
            // uses it to name the batch folder.
            codEsocic = esocial.fieldByName("CODIG_ESOCI", false).Value.ToString();
        }

        /// <summary>
        /// Column(s) of the key of the register record behind an employee event of the list, as
        /// the row's SQL names its table; "" for the other events.
        /// </summary>
        private static string getChavRegist(string codTbl) {
            // S-2230 and S-2231 are matched by prefix, so codes with a suffix such as "S-2230R"
            // get the same key. The caller reads that R suffix as a flag.
            string chave = "";
            if (codTbl.Equals("S-2210"))
                chave = "CAT.CODIG_CAT";
            else if (codTbl.Equals("S-2220"))
                chave = "MONSA.CODIG_MONSA";
            else if (codTbl.StartsWith("S-2230") || codTbl.StartsWith("S-2231"))
                chave = "AF.CODIG_VINCU, AF.INICI_MATER";
            else if (codTbl.Equals("S-2240"))
                chave = "AGNOC.CODIG_AGNOC";
            else if (codTbl.Equals("S-2298"))
                chave = "RI.CODIG_REINT";
            else if (codTbl.StartsWith("S-2299") || codTbl.Equals("S-2399"))
                chave = "RC.CODIG_RESCI";
            return chave;
        }

        /// <summary>
        /// The register's record of a list row (its key columns, as getChavRegist names them), read by its key.
        /// </summary>
        private static SYRELINClassBD getRegist(SYRELINClassBD regist, DataRow reg) {
            // The row's key columns are copied into the object, and setVlrObjChave then reads the
            // rest of the record by that key.
            Funcao.setValueClassBD(regist, reg);
            regist.setVlrObjChave();
            return regist;
        }

        /// <summary>
        /// Builds the batch of the current row's event: one event per record still to send (for
        /// the employee events, those of the employees checked in the list; for the remuneration
        /// and payment events, one per CPF with all its rows) through ESocial.getSxxxx, which tags
        /// the records with the batch; a record whose builder gives no event is left out with the
        /// builder's message. With at least one event the ESOCIAL row is recorded (gravEvto), the
        /// envelope (getTlLote) goes to Dados\ESocial\&lt;CNPJ&gt;\Cod_&lt;n&gt;\Envio.xml and the
        /// signer is opened on it.
        /// </summary>
        private void btnGerarXML_Click(object sender, EventArgs e) {
            listTbl.Focus();
            string codTbl = listTbl.CurrentRow.Cells["CODIGO"].Value.ToString();
            string retif = listTbl.CurrentRow.Cells["RETIFICAR"].Value.ToString();
            bool ehRetif = retif.Equals("1");
            // RETIFICAR "1" gives sending type "2", "3" gives "3", and any other value gives "1".
            string tipEnvio = ehRetif ? "2" : (retif.Equals("3") ? "3" : "1");
            bool ehAvuls = listTbl.CurrentRow.Cells["AVULSO"].Value.ToString().Equals("1");
            string chavRegist = getChavRegist(codTbl);
            DataTable tblReg = null;
            DataTable tblItens = null;
            // Employee registration events and register events go through the checking dialog
            // first.
            if ("|S-2200|S-2300|S-2400|".Contains("|" + codTbl + "|") || !chavRegist.Equals("")) {
                string sql = getSQLListag(codTbl);
                // Stops when there is no listing SQL for the table or the dialog was not
                // confirmed.
                if (sql.Equals("") || !addMatrMemoria(sql)) return;
                DataSet ds = new DataSet();
                // The registers' events: one row per record, with the key its object is read by.
                if (chavRegist.Equals(""))
                    ds.Tables.Add(getTblExib());
                else
                    ds = ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "distinct SV.CODIG_VINCU as MATRICULA, " + chavRegist), ref Conn);
                // Drops the rows the user did not check, by their MATRICULA column.
                remNaoChecado(ref ds, "MATRICULA");
                tblReg = ds.Tables[0];
            } else if (codTbl.Equals("S-1010")) {
                string sql = getSQLListag(codTbl);
                if (sql.Equals("")) return;
                // For S-1010 each event type row is read together with its start competence.
                tblReg = ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "TP.*, TPE.COMPE_INICI"), ref Conn).Tables[0];
            } else if ("|S-1200|S-1202|S-1207|S-1210|".Contains("|" + codTbl + "|")) {
                // The listing's rows with the columns the builders read; each CPF's rows go to its
                // builder together.
                string sql = getSQLListag(codTbl);
                if (sql.Equals("")) return;
                // Keeps the listing from "from" up to its group by. The Substring index is taken
                // on the text before Remove, which is valid because "from" comes before the group
                // by.
                sql = sql.Remove(sql.IndexOf(" group by")).Substring(sql.IndexOf("from"));
                // The event type, sector and REM2VINC joins are inserted ahead of the FOLHA join.
                // Ordering by CPF keeps each person's items together.
                sql = "select S.CPF_SERVI, S.NOMES_SERVI, S.DTNAS_SERVI, SV.CODIG_VINCU, SV.DTADM_SERVI, SVEX.BASE_OUTVC, SVEX.CNPJ_OUTVC, SVEX.CATER_OUTVC, " +
                      "RF.CODIG_RESUM, RF.CODIG_FOLHA, RF.DATA_PGTO, RF.EXCED_DIARI, RF.QTDDP_IRRF, RM2V.ORDEM_RESUM, F.MES_FOLHA, F.TIPO_FOLHA, F.SUBTP_FOLHA, " +
                      "F.PGTO_FOLHA, ST.CODIG_RPMST, IT.CODIG_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT, IT.TIPO_EVENT, TP.EVVIN_TIPEV" + (codTbl.Equals("S-1210") ? ", RM.TIPO_REMUN " : " ") +
                      sql.Replace(" join FOLHA F on", " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR" +
                                  " left join REM2VINC RM2V on RF.CODIG_RESUM = RM2V.CODIG_RESUM join FOLHA F on") +
                      " order by S.CPF_SERVI, F.TIPO_FOLHA, RF.CODIG_RESUM";
                tblItens = ObjConexao.getDataSet(sql, ref Conn).Tables[0];
                // Each distinct CPF becomes one record to send.
                tblReg = tblItens.DefaultView.ToTable(true, "CPF_SERVI");
            } else if ("|S-1298|S-1299|".Contains("|" + codTbl + "|")) {
                // The reopening or closing of the month the row names in WHERE_EXTRA.
                frmGerInstPerson ger = new frmGerInstPerson();
                // Uses the row's listing SQL with every column, narrowed by the condition
                // getSQLConsAjust builds from WHERE_EXTRA.
                tblReg = ObjConexao.getDataSet(listTbl.CurrentRow.Cells["SQL_UTIL"].Value.ToString().Replace("_CAMPOS_", "*") + " and " +
                                               ger.getSQLConsAjust(listTbl.CurrentRow.Cells["WHERE_EXTRA"].Value.ToString()), ref Conn).Tables[0];
                ger.Dispose();
            } else if ("|S-2410|S-3000|".Contains("|" + codTbl + "|")) {
                // The events their builders queued in ESOCIAL_AVUL, still without a receipt.
                tblReg = ObjConexao.getDataSet(listTbl.CurrentRow.Cells["SQL_UTIL"].Value.ToString().Replace("_CAMPOS_", "*"), ref Conn).Tables[0];
            } else if (!"|S-1000|S-1005|S-1020|".Contains("|" + codTbl + "|")) {
                Funcao.msgErroSimpl("Geração indisponível para a tabela " + codTbl + "!");
                return;
            }
            // A null tblReg (employer tables) skips this check.
            if (tblReg != null && tblReg.Rows.Count == 0) {
                Funcao.msgErroSimpl("Nenhum registro selecionado para envio!");
                return;
            }
            bool taOk = false;
            // Only employer tables reuse an earlier key. If that row already has the OK status a
            // new key is taken instead, and a pending earlier row is resent under its own key.
            string chavJaEnv = tblReg == null ? getChavJaEnviad(codTbl, "", ref taOk) : "";
            if (taOk) chavJaEnv = "";
            string codEsoc = "";
            ESocial esoc = new ESocial(FInsti);
            esoc.fieldByName("AMBIE_ESOCI", false).Value = FTpAmbien;
            // The batch's key, which the builders tag the records with; its ESOCIAL row is recorded
            // once an event is built.
            esoc.fieldByName("CODIG_ESOCI", false).Value = chavJaEnv.Equals("") ? infoBD.getSequencial(esoc.fieldByName("CODIG_ESOCI", false), null).ToString() : chavJaEnv;
            string chavEsoc = esoc.fieldByName("CODIG_ESOCI", false).Value.ToString();
            DateTime hoje = Funcao.getDataHora(esoc.ExecBco);
            // A batch holds at most 50 events; the records beyond stay pending for the next batch.
            int qtd = tblReg == null ? 1 : Math.Min(tblReg.Rows.Count, 50);
            DataTable[] tbls = new DataTable[qtd];
            string[] ids = new string[qtd];
            int qtdEvto = 0;
            // The employer's tables' builders show their own wait window.
            if (tblReg != null) utils.inicParada("Aguarde, gerando o arquivo " + codTbl);
            for (int i = 0; i < qtd; i++) {
                if (tblReg != null) utils.cancParada(qtd, false);
                // The first event gets seq 1, ending in "00001".
                string seq = getDataSeq(hoje, i + 1);
                // When the row's RETIFICAR cell holds the one value compared here, the S-1000
                // builder gets false and that value; otherwise it gets true and "".
                if (codTbl.Equals("S-1000"))
                    tbls[i] = esoc.getS1000(ref ids[i], seq, !retif.Equals("01/2024"), retif.Equals("01/2024") ? retif : "");
                else if (codTbl.Equals("S-1005"))
                    tbls[i] = esoc.getS1005(ref ids[i], seq, true);
                else if (codTbl.Equals("S-1020"))
                    tbls[i] = esoc.getS1020(ref ids[i], seq);
                else if (codTbl.Equals("S-1010"))
                    tbls[i] = esoc.getS1010(tblReg.Rows[i], ref ids[i], seq);
                else if (tblItens != null) {
                    // Quotes are doubled so a CPF with an apostrophe still works as a Select
                    // filter.
                    DataRow[] regsCpf = tblItens.Select("CPF_SERVI = '" + tblReg.Rows[i]["CPF_SERVI"].ToString().Replace("'", "''") + "'");
                    if (codTbl.Equals("S-1210"))
                        tbls[i] = esoc.getS1210(regsCpf, ref ids[i], seq, edtMes1200.Text, edtMes1210.Text, ehRetif);
                    else
                        tbls[i] = esoc.getS1200_1202_1207(codTbl, ref ids[i], seq, regsCpf, ehRetif, edtMes1200.Text);
                } else if (codTbl.Equals("S-1298")) {
                    ReabreMesESocial reabr = new ReabreMesESocial();
                    Funcao.setValueClassBD(reabr, tblReg.Rows[i]);
                    tbls[i] = esoc.getS1298(ref ids[i], seq, reabr);
                } else if (codTbl.Equals("S-1299")) {
                    FechaMesESocial fech = new FechaMesESocial();
                    Funcao.setValueClassBD(fech, tblReg.Rows[i]);
                    // The month's payments were sent (S-1210) when a CPF paid in it holds their receipt.
                    bool tem1210 = utils.getTblParam("select CPF_REMUN from REMUNERA where CODIG_INSTI = @p0 and COMPE_PGTO = @p1 and RECIB_ESOCI_1210 is not null",
                                                     FInsti.Chave.Value, fech.fieldByName("MES_FECHA", false).Value).Rows.Count > 0;
                    tbls[i] = esoc.getS1299(ref ids[i], seq, fech, tem1210);
                } else if (ehAvuls) {
                    // The lines its builder stored, with this batch's Id in place of the stand-in one;
                    // the queued row tagged as the return reads it.
                    string chavAvuls = tblReg.Rows[i]["CHAVE_AVULS"].ToString();
                    // The Id comes from seq and is the same one written to IDENT_ENVIO below.
                    ids[i] = esoc.getID(seq);
                    tbls[i] = utils.getTblParam("select TEXTO_EVENT from ITEM_ESAVUL where CHAVE_AVULS = @p0 order by ORDE_AVULS", chavAvuls);
                    foreach (DataRow linha in tbls[i].Rows)
                        linha[0] = linha[0].ToString().Replace(ESocial.getTxtIdEvtAux(), ids[i]);
                    // RECIB_ESOCI gets the processing text tied to this batch key in place of a
                    // real receipt.
                    utils.execParam("update ESOCIAL_AVUL set IDENT_ENVIO = @p0, RECIB_ESOCI = @p1 where CHAVE_AVULS = @p2",
                                    ESocial.getIdRPMEsoc(chavEsoc, ids[i]), ESocial.getTxtProcessand(chavEsoc), chavAvuls);
                } else if (!chavRegist.Equals("")) {
                    // The register's record, read by its key into the object its builder takes.
                    DataRow reg = tblReg.Rows[i];
                    // The "R" suffix on S-2230 and S-2231 is passed to their builders as a flag.
                    if (codTbl.Equals("S-2210"))
                        tbls[i] = esoc.getS2210(ref ids[i], seq, (Cat)getRegist(new Cat(), reg));
                    else if (codTbl.Equals("S-2220"))
                        tbls[i] = esoc.getS2220(ref ids[i], seq, (MonSaudeTrab)getRegist(new MonSaudeTrab(), reg), null);
                    else if (codTbl.StartsWith("S-2230"))
                        tbls[i] = esoc.getS2230(ref ids[i], seq, (Afastamento)getRegist(new Afastamento(), reg), null, codTbl.EndsWith("R"));
                    else if (codTbl.StartsWith("S-2231"))
                        tbls[i] = esoc.getS2231(ref ids[i], seq, (Afastamento)getRegist(new Afastamento(), reg), codTbl.EndsWith("R"));
                    else if (codTbl.Equals("S-2240"))
                        tbls[i] = esoc.getS2240(ref ids[i], seq, (CatAgentNociv)getRegist(new CatAgentNociv(), reg), null);
                    else if (codTbl.Equals("S-2298"))
                        tbls[i] = esoc.getS2298(ref ids[i], seq, (Reintegra)getRegist(new Reintegra(), reg));
                    else if (codTbl.Equals("S-2399"))
                        tbls[i] = esoc.getS2399(ref ids[i], seq, (Rescisao)getRegist(new Rescisao(), reg));
                    else
                        tbls[i] = esoc.getS2299(ref ids[i], seq, (Rescisao)getRegist(new Rescisao(), reg));
                } else {
                    // The registration is loaded by its key. The type passed is "2" for S-2300,
                    // "3" for S-2400 and "1" otherwise.
                    ServiVincul sv = new ServiVincul();
                    sv.CodVincul.Value = tblReg.Rows[i]["MATRICULA"].ToString();
                    sv.setVlrObjChave();
                    tbls[i] = esoc.getS2200_2300_2400(ref ids[i], seq, sv, codTbl.Equals("S-2300") ? "2" : (codTbl.Equals("S-2400") ? "3" : "1"), ehRetif, DateTime.MinValue);
                }
                // Only non-empty tables are counted; null or empty entries still go to getTlLote
                // in their slots.
                if (tbls[i] != null && tbls[i].Rows.Count > 0) qtdEvto++;
            }
            utils.finalParada();
            // No event built: the builders gave their messages, and nothing is recorded nor sent.
            if (qtdEvto == 0) return;
            // Records the batch row only after events exist, and stores the row's WHERE_EXTRA with
            // it.
            gravEvto(ref esoc, codTbl, chavJaEnv, tipEnvio, ref codEsoc, listTbl.CurrentRow.Cells["WHERE_EXTRA"].Value.ToString(), ehAvuls);
            // getTlLote receives "1" for the S-10xx employer tables and "2" for all others.
            DataTable lote = getTlLote(tbls, ids, codTbl.StartsWith("S-10") ? "1" : "2");
            // forcCriaDir true creates any missing folder levels under the batch code from
            // gravEvto.
            string nomArq = getDirEnvESocial(codEsoc, true) + "\\Envio.xml";
            escrArqXML(nomArq, tblToStr(lote, "Aguarde, finalizando o arquivo!!!"));
            lote.Dispose();
            // Reloads the list for this table, so the recorded row shows there.
            carrList(codTbl);
            DataTable tblEnvio = new DataTable();
            // Registers the written file with its batch code for the signer opened next.
            addRegEnvAssinad(ref tblEnvio, nomArq, codEsoc, "");
            abrAssinador(tblEnvio, false);
            tblEnvio.Dispose();
        }
    }
}
