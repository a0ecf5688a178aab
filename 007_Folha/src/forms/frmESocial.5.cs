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
        /// Builds Dados\ESocial\&lt;CNPJ&gt;[\Cod_&lt;codEsoc&gt;] under the startup folder. With
        /// forcCriaDir false, the first missing level returns "" instead of a partial path.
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

            // An empty codEsoc stops at the institution folder.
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
        /// Fourteen timestamp digits plus a five-digit sequence, e.g. 2024-03-05 14:07:09 with seq
        /// 12 gives "2024030514070900012"; a seq above 99999 makes the string longer than 19
        /// characters.
        /// </summary>
        private string getDataSeq(DateTime hoje, int seq) {
            return hoje.ToString("yyyyMMddHHmmss") + seq.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Returns "" when no earlier submission matches; taOk is reset to false before the query,
        /// so a caller never sees a stale value.
        /// </summary>
        private string getChavJaEnviad(string tabela, string wherAux, ref bool taOk) {
            String chavRetor = "";
            taOk = false;
            String sql = "select CODIG_ESOCI, SITUA_ESOCI from ESOCIAL where CODIG_INSTI = '" + FInsti.Chave.Value + 
                                                            "' and AMBIE_ESOCI = '" + FTpAmbien + "' and TABEL_ESOCI = '" + tabela + "'";
            if (!wherAux.Equals(""))
                sql += " and " + wherAux;
            // Rows come in descending SITUA_ESOCI order, so a row whose status equals
            // ESocial.cstSituOk can be reached early; the loop stops at the first such row,
            // otherwise the key of the last row read is returned with taOk false.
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

        public static String getCodRetif() {
            return "99999999";
        }

        private string getWhereS2200(string codTbl, string tpClassSitFunc, bool ehRetif) {
            String [] chavForc = getChaveForc(codTbl);
            String wherRetorn = "UG.CODIG_INSTI = '" + FInsti.Chave.Value + "'";
            // A forced key from getChaveForc narrows the filter to that one link, and none of the
            // situation, dismissal or retification conditions are added.
            if (chavForc != null)
                return wherRetorn + " and SV.CODIG_VINCU = '" + chavForc[0] + "'";
            else {
                ExecBanco bco = new ExecBanco(ObjConexao, ref Conn);
                string sitFunc = " and ((SVEX.TIPO_SESSA = '0' or SVEX.TIPO_SESSA is null) and (SVEX.TPBEN_INATI is null)) and" +
                                 " ST.CODIG_RPMST <> '9' and FC.CODIG_RPMCG <> 19";
                // "2" selects the records that the default filter excludes; "3" keeps only rows
                // with a TPBEN_INATI value. Any other value keeps the default.
                if (tpClassSitFunc.Equals("2"))
                    sitFunc = " and (((SVEX.TIPO_SESSA <> '0' and SVEX.TIPO_SESSA is not null) and (SVEX.TPBEN_INATI is null))" +
                              " or (ST.CODIG_RPMST = '9') or (FC.CODIG_RPMCG = '19'))";
                else if (tpClassSitFunc.Equals("3"))
                    sitFunc = " and (SVEX.TPBEN_INATI is not null)";
                // Links dismissed on or after the date from ESocial.getDatObrgSocial are still
                // included, as are active ones.
                wherRetorn += sitFunc + " and ((SV.SITUA_SERVI = '1') or (SV.DTDEM_SERVI >= '" +  
                    bco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "')) and " +
                    "SV.CODIG_VINCU not like 'REC%'" + 
                    " and S.CODIG_SERVI <> '999999'";

                // A retification run picks servants already marked with getCodRetif; a normal run
                // picks links without a receipt yet.
                if (ehRetif)
                    wherRetorn += " and S.CODIG_ESOCI = '" + getCodRetif() + "'";
                else
                    wherRetorn += " and SV.RECIB_ESOCI is null";

                bco = null;
                // The replaced text has to match the opening clause exactly, including the
                // trailing " and ", or the institution filter stays in.
                if (!Empresa.EhMultESoc)
                    wherRetorn = wherRetorn.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value + "' and ", "");
                return wherRetorn;
            }
        }

        /// <summary>
        /// Inserts a new ESOCIAL row with status "1", dated by the database clock; AVULS_ESOCI is
        /// "1" when ehAvuls is true and "2" otherwise.
        /// </summary>
        private void addESocialNew(ref ESocial objEsocial, string tipEnvio, string chavInsti, string tabela, string ambiente,
                                  bool ehAvuls, string wherExtra) {
            DateTime hoje = Funcao.getDataHora(objEsocial.ExecBco);
            objEsocial.fieldByName("CODIG_ESOCI", false).Value = infoBD.getSequencial(objEsocial.fieldByName("CODIG_ESOCI", false), null).ToString();
            objEsocial.fieldByName("CODIG_INSTI", false).Value = chavInsti;
                objEsocial.fieldByName("AMBIE_ESOCI", false).Value = ambiente;
                objEsocial.fieldByName("TABEL_ESOCI", false).Value = tabela;
                objEsocial.fieldByName("RETIF_ESOCI", false).Value = tipEnvio;
                objEsocial.fieldByName("DATA_ESOCI", false).Value = hoje.ToString("dd/MM/yyyy");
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

        private void montCpoExib(string nomTbl, string apelCpo, ref string cposExibir) {
            // The field list is expected to be wrapped in one leading and one trailing delimiter,
            // e.g. "|A|B|" gives "x.A, x.B" for apelCpo "x".
            String cposEsoc = frmCadastro.getCpoESocial(nomTbl).Substring(1);
            cposEsoc = cposEsoc.Remove(cposEsoc.Length - 1);
            String[] vets = cposEsoc.Split(new char[] { '|' });
            foreach (String cpo in vets)
                cposExibir += apelCpo + "." + cpo + ", ";
            // Removes the final ", ". The text must not be empty, or Remove throws.
            cposExibir = cposExibir.Remove(cposExibir.Length - 2);
        }

        /// <summary>
        /// Presence of "TIPO_EVENTO TP" switches the picker from employees to event types; either
        /// way the query keeps sqlOrig from " from " on, so sqlOrig must contain it.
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
                sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE " + sqlOrig.Substring(sqlOrig.IndexOf(" from "));
                // Any existing group by is cut off so that only the three shown columns are
                // grouped.
                if (sql.IndexOf("group by") > 0)
                    sql = sql.Remove(sql.IndexOf(" group by"));
                sql += " group by SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE";
                // The joins are added only when the alias is absent, and they depend on a " where"
                // and " SERVI_VINCU SV" being present in the text.
                if(!sql.Contains("SECRETARIA SEC"))
                    sql = sql.Replace(" where", " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE where");
                if (!sql.Contains("SERVIDOR S"))
                    sql = sql.Replace(" SERVI_VINCU SV", " SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI");
                f = new frmExibFuncFil(sql, "", true, true); 
            }
            f.chBxSalvar.Checked = true;
            // A cancelled dialog stores an empty list under the outside-matrix title.
            if (f.ShowDialog() != DialogResult.OK)
                infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
            bool taOk = f.ClicouOK;
            f.Dispose();
            f = null;
            return taOk;
        }

        private void remNaoChecado(ref DataSet ds, String nomColMatr) {
            int tam = 0;
            String xmlOld = infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref tam);
            if (!xmlOld.Equals("")) {
                DataSet dstOld = Funcoes.getDsXML(xmlOld);
                if (dstOld != null) {
                    // The stored selection is applied only when its row count differs from the
                    // current table.
                    if (dstOld.Tables[0].Rows.Count != ds.Tables[0].Rows.Count)
                        frmExibFuncFil.ajustTblTempor(ds.Tables[0], dstOld, nomColMatr, "CODIG_VINCU");
                    dstOld.Dispose();
                }
            }
        }

        /// <summary>
        /// Without an earlier key it inserts a new row; otherwise it clears the protocol and
        /// receipt on the existing row and redates it, so the same record is sent again.
        /// </summary>
        private void gravEvto(ref ESocial esocial, String tabela, String chavJaEnv, string tipEnvio, ref string codEsocic, string wherExtra) {
            DateTime data = Funcao.getDataHora(esocial.ExecBco);
            if (chavJaEnv.Equals("")) {
                addESocialNew(ref esocial, tipEnvio, FInsti.Chave.Value.ToString(), tabela, FTpAmbien, false, wherExtra);
            } else {
                esocial.fieldByName("CODIG_ESOCI", false).Value = chavJaEnv;
                esocial.setVlrObjChave();
                esocial.fieldByName("DATA_ESOCI", false).Value = data.ToString("dd/MM/yyyy");
                esocial.fieldByName("PROTO_ESOCI", false).Value = "";
                esocial.fieldByName("RECIB_ESOCI", false).Value = "";
                esocial.alterar();
            }
            codEsocic = esocial.fieldByName("CODIG_ESOCI", false).Value.ToString();
        }

        /// <summary>
        /// Builds the batch of the current row's event: an ESOCIAL row (gravEvto), one event per
        /// record still to send (for the employee events, those checked in the list) through
        /// ESocial.getSxxxx, which tags the records with the batch; the envelope (getTlLote) goes
        /// to Dados\ESocial\&lt;CNPJ&gt;\Cod_&lt;n&gt;\Envio.xml and the signer is opened on it.
        /// </summary>
        private void btnGerarXML_Click(object sender, EventArgs e) {
            listTbl.Focus();
            string codTbl = listTbl.CurrentRow.Cells["CODIGO"].Value.ToString();
            string retif = listTbl.CurrentRow.Cells["RETIFICAR"].Value.ToString();
            bool ehRetif = retif.Equals("1");
            string tipEnvio = ehRetif ? "2" : (retif.Equals("3") ? "3" : "1");
            DataTable tblReg = null;
            if ("|S-2200|S-2300|S-2400|".Contains("|" + codTbl + "|")) {
                string sql = getSQLListag(codTbl);
                if (sql.Equals("") || !addMatrMemoria(sql)) return;
                DataSet ds = new DataSet();
                ds.Tables.Add(getTblExib());
                remNaoChecado(ref ds, "MATRICULA");
                tblReg = ds.Tables[0];
            } else if (codTbl.Equals("S-1010")) {
                string sql = getSQLListag(codTbl);
                if (sql.Equals("")) return;
                tblReg = ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "TP.*, TPE.COMPE_INICI"), ref Conn).Tables[0];
            } else if (!"|S-1000|S-1005|S-1020|".Contains("|" + codTbl + "|")) {
                Funcao.msgErroSimpl("Geração indisponível para a tabela " + codTbl + "!");
                return;
            }
            if (tblReg != null && tblReg.Rows.Count == 0) {
                Funcao.msgErroSimpl("Nenhum registro selecionado para envio!");
                return;
            }
            bool taOk = false;
            string chavJaEnv = tblReg == null ? getChavJaEnviad(codTbl, "", ref taOk) : "";
            string codEsoc = "";
            ESocial esoc = new ESocial(FInsti);
            esoc.fieldByName("AMBIE_ESOCI", false).Value = FTpAmbien;
            gravEvto(ref esoc, codTbl, taOk ? "" : chavJaEnv, tipEnvio, ref codEsoc, listTbl.CurrentRow.Cells["WHERE_EXTRA"].Value.ToString());
            DateTime hoje = Funcao.getDataHora(esoc.ExecBco);
            // A batch holds at most 50 events; the records beyond stay pending for the next batch.
            int qtd = tblReg == null ? 1 : Math.Min(tblReg.Rows.Count, 50);
            DataTable[] tbls = new DataTable[qtd];
            string[] ids = new string[qtd];
            utils.inicParada("Aguarde, gerando o arquivo " + codTbl);
            for (int i = 0; i < qtd; i++) {
                utils.cancParada(qtd, false);
                if (codTbl.Equals("S-1000"))
                    tbls[i] = esoc.getS1000(ref ids[i], getDataSeq(hoje, i + 1), !retif.Equals("01/2024"), retif.Equals("01/2024") ? retif : "");
                else if (codTbl.Equals("S-1005"))
                    tbls[i] = esoc.getS1005(ref ids[i], getDataSeq(hoje, i + 1), true);
                else if (codTbl.Equals("S-1020"))
                    tbls[i] = esoc.getS1020(ref ids[i], getDataSeq(hoje, i + 1));
                else if (codTbl.Equals("S-1010"))
                    tbls[i] = esoc.getS1010(tblReg.Rows[i], ref ids[i], getDataSeq(hoje, i + 1));
                else {
                    ServiVincul sv = new ServiVincul();
                    sv.CodVincul.Value = tblReg.Rows[i]["MATRICULA"].ToString();
                    sv.setVlrObjChave();
                    tbls[i] = esoc.getS2200_2300_2400(ref ids[i], getDataSeq(hoje, i + 1), sv, codTbl.Equals("S-2300") ? "2" : (codTbl.Equals("S-2400") ? "3" : "1"), ehRetif, DateTime.MinValue);
                }
            }
            utils.finalParada();
            DataTable lote = getTlLote(tbls, ids, codTbl.StartsWith("S-10") ? "1" : "2");
            string nomArq = getDirEnvESocial(codEsoc, true) + "\\Envio.xml";
            escrArqXML(nomArq, tblToStr(lote, "Aguarde, finalizando o arquivo!!!"));
            lote.Dispose();
            carrList(codTbl);
            DataTable tblEnvio = new DataTable();
            addRegEnvAssinad(ref tblEnvio, nomArq, codEsoc, "");
            abrAssinador(tblEnvio, false);
            tblEnvio.Dispose();
        }
    }
}
