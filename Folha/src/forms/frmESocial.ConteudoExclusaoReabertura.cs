/*
 * Handles the eSocial form's work of deleting events that have no receipt yet, reopening a
 * competence, listing what is pending for a selected event table, and forcing or resetting
 * per-Matricula send data. The static helpers addAlterSV, addPRetif, recibPodeRetif and
 * limpServParaEnvio prepare ServiVincul/Servidor rows for a new or corrective event. They do this
 * either by generating an unsent event or by rewriting eSocial code and receipt columns, while
 * remEsocAvuls and limpNrRecibo undo the links other tables keep to an event. Listing flows
 * btnExibCont_Click → getTblExib → getSQLListag, which takes the SQL template from the selected
 * listTbl row and fills its _CAMPOS_ placeholder. FChaveForc is shared state: forcarChavExtra
 * writes it as "table|Matricula|date" and getChaveForc reads it back.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using Folha.classes;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.forms;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        /// <summary>
        /// Generates an unsent alteration event for the ServiVincul behind a SERVIDOR, SERVI_VINCU
        /// or SERVI_VINCU_EX record, and returns true when the generator returns at least one row.
        /// The table code passed on depends on the source table and the Setor's ClassEsoc, and an
        /// empty code means nothing is generated and false is returned.
        /// </summary>
        public static bool addAlterSV(SYRELINClassBD classeRPM, bool forcAdd, DateTime dtAlter)
        {
            bool result = false;
            bool exibAguard = false;
            // The wait indicator is started only when none is already open, and exibAguard makes
            // sure only the call that opened it closes it at the end.
            if (!frmPrincipal.FTemAguarAber)
            {
                utils.inicParada("Agendando evento para o ESocial...");
                exibAguard = true;
            }
            ServiVincul objSerVinc = new ServiVincul();
            string tabela = "";

            // Each source table yields the link key differently: SERVIDOR supplies its Matricula
            // and starts the code at "1_A", while the other two supply CodVincul and start it
            // empty.
            if (classeRPM.Campos[0].NomTable.Equals("SERVIDOR"))
            {
                tabela = "1_A";
                objSerVinc.CodVincul.Value = ((Servidor)classeRPM).Matricula.Value.ToString();
            }
            else
            {
                if (classeRPM.Campos[0].NomTable.Equals("SERVI_VINCU_EX"))
                    objSerVinc.CodVincul.Value = ((ServiVinculExtra)classeRPM).CodVincul.Value.ToString();
                else
                    objSerVinc.CodVincul.Value = ((ServiVincul)classeRPM).CodVincul.Value.ToString();
            }
            // Everything else needs the ServiVincul row loaded; when it is not found the method
            // returns false without generating anything.
            if (objSerVinc.setVlrObjChave())
            {
                Setor objSetor = new Setor();
                objSetor.Chave.Value = objSerVinc.Setor.Value.ToString();
                objSetor.setVlrObjChave();
                if (objSetor.ClassEsoc.Value.ToString().Equals(""))
                    objSetor.ClassEsoc.Value = "1";//Coloca como Trabalhador por default
                // Traced: from SERVI_VINCU, class "3" clears the code, "2" gives "2_B" and any
                // other class gives "1_B". From the other tables, "2" clears it, "3" gives "3_A"
                // and any other class keeps the starting value, so SERVIDOR with class "1" stays
                // "1_A" while SERVI_VINCU_EX with class "1" stays empty.
                if (classeRPM.Campos[0].NomTable.Equals("SERVI_VINCU"))
                {
                    if (objSetor.ClassEsoc.Value.ToString().Equals("3"))
                        tabela = "";
                    else
                    {
                        tabela = "1_B";
                        if (objSetor.ClassEsoc.Value.ToString().Equals("2"))
                            tabela = "2_B";
                    }
                }
                else
                {
                    if (objSetor.ClassEsoc.Value.ToString().Equals("2"))
                        tabela = "";
                    else if (objSetor.ClassEsoc.Value.ToString().Equals("3"))
                        tabela = "3_A";
                }
                // Unless forcAdd is set, the current RecESocial must pass recibPodeRetif, so an
                // empty, in-processing or occurrence receipt cancels the event.
                if (!forcAdd)
                    if (!recibPodeRetif(objSerVinc.RecESocial.Value.ToString())) tabela = "";
                objSetor = null;

                if (!tabela.Equals(""))
                {
                    // With several eSocial institutions the Instituicao comes from the
                    // ServiVincul's own key through frmCadastro.getChavInstiSV; otherwise
                    // Empresa.CnpjPrinc selects it.
                    Instituicao objInsti = new Instituicao();
                    if (Empresa.EhMultESoc) //Pode usar diferentes dados de DF e BA pra emprega domestica
                    {
                        objInsti = new Instituicao();
                        objInsti.Chave.Value = frmCadastro.getChavInstiSV(objSerVinc.CodVincul.Value.ToString());
                        objInsti.setVlrObjChave();
                    }
                    else objInsti = objInsti.getInstit(Empresa.CnpjPrinc);
                    ESocial esocial = new ESocial(objInsti);
                    esocial.fieldByName("AMBIE_ESOCI", false).Value = "0";//Evento sem envio!

                    string MsgVal = "";
                    // MsgVal receives any message from the generator but is not inspected here;
                    // only the returned row count decides the result.
                    result = esocial.getS2200_2300_2400(ref MsgVal, "", objSerVinc, tabela, false, dtAlter).Rows.Count > 0;
                    esocial = null;
                    objInsti = null;
                }
            }
            objSerVinc = null;
            if (exibAguard) utils.finalParada();
            return result;
        }

        /// <summary>
        /// Deletes ESOCIAL_AVUL rows whose CHAVE_AVULS ends in "|chave|" and whose CAMPO_RETOR is
        /// the field name wrapped in pipes. For chave "123" and "MATRICULA" it matches keys like
        /// "X|123|" with CAMPO_RETOR "|MATRICULA|". Returns alterBD's result.
        /// </summary>
        private static bool remEsocAvuls(ExecBanco exBco, string chave, string cpoRetorn, string chavInsti)
        {
            string strSql = "delete from ESOCIAL_AVUL where CHAVE_AVULS like '%|" + chave + "|' and CAMPO_RETOR = '|" + cpoRetorn + "|'";
            // The delete is limited to chavInsti only when several institutions exist; otherwise
            // matching rows of every institution are removed.
            if (Empresa.EhMultESoc)
                strSql += " and CODIG_INSTI = '"+chavInsti+"'";
            return exBco.alterBD(strSql);
        }

        /// <summary>
        /// For SERVI_VINCU only, writes the code from getCodRetif into the Servidor's CODIG_ESOCI
        /// when the row already has a receipt. Only when that update succeeds are its loose
        /// MATRICULA entries removed. Other tables are left unchanged.
        /// </summary>
        public static void addPRetif(SYRELINClassBD classeRPM)
        {
            if (classeRPM.Campos[0].NomTable.Equals("SERVI_VINCU"))
            {
                string chavInsti = "";
                // The institution key is only needed to scope remEsocAvuls when several
                // institutions exist; otherwise it stays empty.
                if (Empresa.EhMultESoc) chavInsti = frmCadastro.getChavInstiSV(((ServiVincul)classeRPM).CodVincul.Value.ToString()).ToString();
                if (!((ServiVincul)classeRPM).RecESocial.Value.ToString().Equals("")) //Pode já ter sido a admissão retificada ou sido inserido via tela manutençao
                    if (classeRPM.ExecBco.alterBD("update SERVIDOR set CODIG_ESOCI = '" + getCodRetif() + "' where CODIG_SERVI = '" + ((ServiVincul)classeRPM).ChavServi.Value.ToString() + "'"))
                        remEsocAvuls(classeRPM.ExecBco, ((ServiVincul)classeRPM).CodVincul.Value.ToString(), "MATRICULA", chavInsti);
            }
            else if (classeRPM.Campos[0].NomTable.Equals("RESUMO_FOLHA"))
            {
                //Não precisa, ele tem um caminho somente para retificação
            }
        }

        /// <summary>
        /// Removes the references other tables keep to an event. In every mapped table except the
        /// event's own, CODIG_ESOCI values equal to the event code are nulled when limpChaveTamb is
        /// set, and the three receipt columns equal to setRecibo are always nulled. When nrRecibo
        /// is empty the value searched is the text ESocial.getTxtProcessand builds from the event
        /// code.
        /// </summary>
        private void limpNrRecibo(ESocial objEsocial, bool limpChaveTamb, string nrRecibo)
        {
            // Events whose RETIF_ESOCI ends in "1" return at once, so none of their links are
            // cleared.
            if (objEsocial.fieldByName("RETIF_ESOCI", false).Value.ToString().EndsWith("1")) return;
            if (limpChaveTamb && objEsocial.fieldByName("TABEL_ESOCI", false).Value.ToString().StartsWith("S-120")) //Limpa a vinculação entre os processos moveis - 3010 e resumos de folha
                objEsocial.ExecBco.alterBD("update RESUMO_FOLHA RF set RF.IDENT_ENVIO = null where RF.IDENT_ENVIO like '" + objEsocial.fieldByName("CODIG_ESOCI", false).Value.ToString() + "_%'");

            // Field names decide what is cleared, so any mapped table having CODIG_ESOCI or one of
            // the RECIB_ESOCI columns gets one update per matching field.
            SYRELINClassBD[] vetClasseBD = infoBD.getAllClassBD();
            string strSql, setRecibo;
            foreach (SYRELINClassBD classeBD in vetClasseBD)
            {
                // The event's own table is skipped, so the event row itself is not changed here.
                if (!classeBD.Campos[0].NomTable.Equals(objEsocial.Campos[0].NomTable))
                {
                    foreach (SYRELINField objCampo in classeBD.Campos)
                    {
                        setRecibo = nrRecibo;
                        if (setRecibo.Equals("")) setRecibo = ESocial.getTxtProcessand(objEsocial.fieldByName("CODIG_ESOCI", false).Value.ToString());
                        if (objCampo.NomField.Equals("CODIG_ESOCI") & limpChaveTamb)
                            objEsocial.ExecBco.alterBD("update " + objCampo.NomTable + " set CODIG_ESOCI = null where CODIG_ESOCI = '" + objEsocial.fieldByName("CODIG_ESOCI", false).Value.ToString() + "'");
                        if (objCampo.NomField.Equals("RECIB_ESOCI"))
                            objEsocial.ExecBco.alterBD("update " + objCampo.NomTable + " set RECIB_ESOCI = null where RECIB_ESOCI = '" + setRecibo + "'");
                        if (objCampo.NomField.Equals("RECIB_ESOCI_TERM"))
                            objEsocial.ExecBco.alterBD("update " + objCampo.NomTable + " set RECIB_ESOCI_TERM = null where RECIB_ESOCI_TERM = '" + setRecibo + "'");
                        if (objCampo.NomField.Equals("RECIB_ESOCI_1210"))
                            objEsocial.ExecBco.alterBD("update " + objCampo.NomTable + " set RECIB_ESOCI_1210 = null where RECIB_ESOCI_1210 = '" + setRecibo + "'");
                    }
                }
            }
            vetClasseBD = null;
        }

        /// <summary>
        /// Deletes the selected sent event after several guards. The row is refreshed so its status
        /// is current, rows with status "2" are refused, nothing proceeds while assinaTaAbert
        /// reports true, and a protocol found in the event's directory blocks deletion until its
        /// return is handled. After authorization and confirmation, links are cleared with
        /// limpNrRecibo before excluir removes the event.
        /// </summary>
        private void btnExclProtoco_Click(object sender, EventArgs e)
        {
            listEnviados.Focus();
            this.ajustNrProtVazio();
            // Reloading with the current code refreshes the row, so the status checks below use
            // the database state instead of old grid values.
            this.carrListEnviad(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString());
            if (listEnviados.CurrentRow.Cells["SITUA_ESOCI"].Value.ToString().Equals("2"))
            {
                Funcao.msgErroSimpl("Esse lote já foi processado!");
                listEnviados.Focus();
                return;
            }
            if (assinaTaAbert())
            {
                Funcao.msgErroSimpl("O aplicativo AssinadorXML está em processamento.");
                return;
            }
            string NRecSaida = "";
            string dirProcess = getDirEnvESocial(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), false);
            bool sltEnvProc = false;
            // getProtocDiret fills NRecSaida and sltEnvProc by reference; a protocol number with
            // sltEnvProc false is the case that blocks deletion.
            string numProtocolo = getProtocDiret(dirProcess, ref NRecSaida, ref sltEnvProc);
            if (!numProtocolo.Equals("") && (!sltEnvProc))
            {
                Funcao.msgErroSimpl("Esse registro foi protocolado no Esocial e não pode ser excluido antes do retorno.");
                return;
            }
            Usuario objUsuario = new Usuario();
            if (frmLogin.Autoriza(objUsuario, 6))
            {
                if (listEnviados.CurrentRow.Cells["SITUA_ESOCI"].Value.ToString().Equals("2"))
                    Funcao.msgErroSimpl("Apenas protocolo sem recibo podem ser excluído!");
                else
                {
                    if (MessageBox.Show("Deseja mesmo excluir esse evento e suas associações internas?", "Nimbus Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ESocial objEsocial = new ESocial(this.FInsti);
                        objEsocial.fieldByName("CODIG_ESOCI", false).Value = listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString();
                        if (objEsocial.setVlrObjChave())
                        {
                            // An empty receipt makes limpNrRecibo search for the in-processing
                            // text, and true also clears CODIG_ESOCI links and, for S-120 events,
                            // RESUMO_FOLHA.IDENT_ENVIO.
                            this.limpNrRecibo(objEsocial, true, "");
                            if (objEsocial.excluir())
                            {
                                // The sent list is reloaded with no selection; the main list is
                                // reloaded only when the user agrees.
                                carrListEnviad("");
                                if (MessageBox.Show("Deseja atualizar a listagem agora?", "Nimbus Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    this.carrList("");
                            }
                        }
                        objEsocial = null;
                    }
                }
            }
            objUsuario = null;
        }

        private void listEnviados_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Deletion is offered only for rows whose status is not "2"; the click handler checks
            // the status again.
            btnExclProtoco.Enabled = (!listEnviados.CurrentRow.Cells["SITUA_ESOCI"].Value.ToString().Equals("2"));
        }

        /// <summary>
        /// Turns a month-first competence into year-first digits. The first two characters of
        /// Funcao.soNumero's result are dropped and the first two characters of the input are
        /// appended, so an MM/YYYY input becomes YYYYMM and month "13" ends the result as "13".
        /// </summary>
        public static string getCptNumeric(string compet)
        {
            return Funcao.soNumero(compet).Substring(2) + compet.Substring(0, 2);
        }

        /// <summary>
        /// Returns true only when the competence in edtMes1200 has no pending reopening and every
        /// FECHA_FOLHA row for it holds a final receipt; a receipt counts as pending when empty or
        /// containing "_ EM PROC". tipo is set by reference to "2" for month 13 and "1" otherwise,
        /// and reabrCompet reuses it.
        /// </summary>
        private bool competTaFechada(ref string tipo)
        {
            bool result = false;
            string mesSelecionad = edtMes1200.Text;
            string competNum = getCptNumeric(mesSelecionad);
            tipo = "1";
            if (mesSelecionad.StartsWith("13")) tipo = "2";
            bool reabrFind = false;
            // A pending reopening for this institution, month and type makes the result false at
            // once, so the closing rows are not read.
            string strSql = "select ORDEM_REABR, RECIB_ESOCI from REABRE_FOLHA where CODIG_INSTI = '" + this.FInsti.Chave.Value.ToString() + "' and MES_REABR = '" + competNum + "' and TIPO_REABR = '" + tipo + "'";
            DataSet dsTemp = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);
            foreach (DataRow dr in dsTemp.Tables[0].Rows)
                if (dr["RECIB_ESOCI"].ToString().Equals("") || dr["RECIB_ESOCI"].ToString().Contains("_ EM PROC"))
                {
                    reabrFind = true;
                    break;
                }
            dsTemp.Dispose();
            if (!reabrFind)
            {
                result = true;
                // With no FECHA_FOLHA rows for the month the loop never runs and the result stays
                // true.
                strSql = "select FF.ORDEM_FECHA, FF.RECIB_ESOCI from FECHA_FOLHA FF where FF.MES_FECHA = '" + competNum + "'";
                dsTemp = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);
                foreach (DataRow dr in dsTemp.Tables[0].Rows)
                    if (dr["RECIB_ESOCI"].ToString().Equals("") || dr["RECIB_ESOCI"].ToString().Contains("_ EM PROC"))
                    {
                        result = false;
                        break;
                    }
                dsTemp.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Records a new reopening of the selected competence. After confirmation it inserts a
        /// REABRE_FOLHA row with the next order number, then calls addRegFechaMes(false). A
        /// competence not found closed goes ahead only if the user chooses to ignore that.
        /// </summary>
        private void reabrCompet()
        {
            string tipo = "";
            bool CompTaFechad = this.competTaFechada(ref tipo);
            if (!CompTaFechad)
                if (MessageBox.Show("Essa competência não consta como fechada. Deseja ignorar e prosseguir mesmo assim?", "Nimbus Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    CompTaFechad = true;
                else
                    return;
            if (CompTaFechad)
            {
                string mesSelecionad = edtMes1200.Text;
                if (MessageBox.Show("Deseja mesmo reabrir a competência " + mesSelecionad + "?", "Nimbus Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    string competNum = getCptNumeric(mesSelecionad);
                    // The new order is one past the highest stored order for the month and type,
                    // so a highest order of 2 gives 3.
                    string strSql = "select max(ORDEM_REABR) as MAIOR from REABRE_FOLHA where MES_REABR = '" + competNum + "' and TIPO_REABR = '" + tipo + "'";
                    DataSet dsTemp = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);
                    int ord = 0;
                    if (dsTemp.Tables[0].Rows.Count > 0) ord = Funcoes.StrToInt(dsTemp.Tables[0].Rows[0][0].ToString());
                    dsTemp.Dispose();
                    ord++;
                    ReabreMesESocial ObjRME = new ReabreMesESocial();
                    ObjRME.fieldByName("CODIG_INSTI", false).Value = this.FInsti.Chave.Value.ToString();
                    ObjRME.fieldByName("MES_REABR", false).Value = competNum;
                    ObjRME.fieldByName("TIPO_REABR", false).Value = tipo;
                    ObjRME.fieldByName("ORDEM_REABR", false).Value = ord.ToString();
                    if (ObjRME.inserir())
                    {
                        addRegFechaMes(false);
                        if (MessageBox.Show("Deseja atualizar a listagem agora?", "Nimbus Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            this.carrList("");
                    }
                    ObjRME = null;
                }
            }
            else
                Funcao.msgErroSimpl("Essa competência está indisponível para reabertura!");
        }


        /// <summary>
        /// Builds a date range on nomCampo from a WHERE_EXTRA value. After "_COMPETENCIA_" is
        /// removed, a remainder MM/YYYY is read as day 1 of that month, and the end is one month
        /// later minus one day, such as the 28th or 29th for February. An empty remainder returns
        /// an empty string.
        /// </summary>
        private string getBetwWHERE_EXTRA(string nomCampo, string whereExtra)
        {
            whereExtra = whereExtra.Replace("_COMPETENCIA_", "");
            if (!whereExtra.Equals(""))
            {
                DateTime dtIni = Funcoes.StrToDate("01/" + whereExtra);
                DateTime dtFin = dtIni.AddMonths(1).AddDays(-1);
                whereExtra = nomCampo + " between '" + FInsti.ExecBco.getFormDatSQL(dtIni) + "' and '" + FInsti.ExecBco.getFormDatSQL(dtFin) + "'";
            }
            return whereExtra;
        }

        /// <summary>
        /// Builds the listing SQL from the SQL_UTIL column of the selected listTbl row; S-1298 and
        /// S-1299 always give an empty string, which getTblExib treats as unavailable.
        /// </summary>
        private string getSQLListag(string codTbl)
        {
            listTbl.Focus();
            string result = listTbl.CurrentRow.Cells["SQL_UTIL"].Value.ToString();
            if ("|S-1298|S-1299|".Contains("|" + codTbl + "|")) result = ""; //caso especial em que não há listagem a fazer
            if (result.Equals(""))
                Funcao.msgErroSimpl("Listagem indisponível para a tabela " + codTbl + "!");
            else
            {
                if (result.Contains("from ESOCIAL_AVUL")) //Fazer um tratamento para ler diferentes tipos de CAMPO_RETOR
                { 
                    // _CAMPOS_ is filled here only for templates joining SERVI_VINCU SV or
                    // TIPO_EVENTO TP; otherwise it is left for getTblExib to replace with
                    // CHAVE_AVULS and CAMPO_RETOR.
                    if (result.Contains("SERVI_VINCU SV"))
                        result = result.Replace("_CAMPOS_", "SV.CODIG_VINCU as MATRICULA, S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME");
                    else if (result.Contains("from TIPO_EVENTO TP"))
                        result = result.Replace("_CAMPOS_", "TP.CODIG_TIPEV as CODIGO, TP.DESCR_TIPEV as NOME");
                }
                // Extra filters pass through frmGerInstPerson.getSQLConsAjust and are appended
                // after "and", so the template has to end inside a WHERE clause.
                if (!listTbl.CurrentRow.Cells["WHERE_EXTRA"].Value.ToString().Equals(""))
                {
                    frmGerInstPerson ger = new frmGerInstPerson();
                    result += " and " + ger.getSQLConsAjust(listTbl.CurrentRow.Cells["WHERE_EXTRA"].Value.ToString());
                    ger.Dispose();
                }
                // For these tables the template's select list is discarded. Everything from the
                // first "from" on is kept, and a new select with a matching group by goes in
                // front: FOLHA, CPF and NOME, or only CPF and NOME when RETIFICAR is "1".
                if (codTbl.StartsWith("S-1200") || codTbl.Equals("S-1202") || codTbl.Equals("S-1207") || codTbl.Equals("S-1210"))
                {
                    // forcEnvFerGozo receives the SQL by reference, so it can change the text
                    // before it is cut at "from".
                    if (codTbl.Equals("S-1210")) forcEnvFerGozo(ref result);
                    result = result.Substring(result.IndexOf("from"));
                    if (!listTbl.CurrentRow.Cells["RETIFICAR"].Value.ToString().Equals("1"))//Torna dinâmico (sqlUtil sempre deve vir = "" e retificar = "2")
                        result = "select F.TITUL_FOLHA as FOLHA, S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME " + result + " group by F.TITUL_FOLHA, S.CPF_SERVI, S.NOMES_SERVI";
                    else
                        result = "select S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME " + result + " group by S.CPF_SERVI, S.NOMES_SERVI";
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the listing for the selected table and returns it sorted by name, or null when no
        /// SQL is available. Loose-entry templates are rebuilt row by row into a two-column table,
        /// while other templates get their _CAMPOS_ list from the join alias found in the SQL and
        /// are run directly. btnExibCont is disabled here and re-enabled by its click handler.
        /// </summary>
        private DataTable getTblExib()
        {
            DataTable tblRel = null;
            listTbl.Focus();
            string codTbl = listTbl.CurrentRow.Cells["CODIGO"].Value.ToString();
            string strSQL = getSQLListag(codTbl);
            if (strSQL.Equals(""))
                Funcao.msgErroSimpl("Listagem indisponível para a tabela " + codTbl + "!");
            else
            {
                utils.inicParada("Aguarde, buscando o conteúdo...");
                btnExibCont.Enabled = false;
                if (strSQL.Contains("from ESOCIAL_AVUL"))
                {
                    tblRel = new DataTable();
                    string nomCpoRetorn = "";
                    string nomCpoRetorn2 = "";
                    strSQL = strSQL.Replace("_CAMPOS_", "CHAVE_AVULS, CAMPO_RETOR");
                    DataSet dsExec = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                    // Only the first row decides the columns: "|MATRICULA|" gives MATRICULA and
                    // NOME, while "|CPF|" or a key starting with "S-3000" gives CPF and NOME. In
                    // any other case no data rows are added.
                    if (dsExec.Tables[0].Rows.Count > 0 && dsExec.Tables[0].Rows[0]["CAMPO_RETOR"].ToString().Equals("|MATRICULA|"))
                    {
                        nomCpoRetorn = "MATRICULA";
                        nomCpoRetorn2 = "NOME";
                    }
                    else if (dsExec.Tables[0].Rows.Count > 0 && (dsExec.Tables[0].Rows[0]["CAMPO_RETOR"].ToString().Equals("|CPF|") || dsExec.Tables[0].Rows[0]["CHAVE_AVULS"].ToString().StartsWith("S-3000")))
                    {
                        nomCpoRetorn = "CPF";
                        nomCpoRetorn2 = "NOME";
                    }
                    tblRel.Columns.Add(nomCpoRetorn);
                    tblRel.Columns.Add(nomCpoRetorn2);
                    foreach (DataRow dr in dsExec.Tables[0].Rows) //recria a tabela de retorno de listagem com matricula e nome - O campo "NOME" virá dos objetos buscados
                    {
                        utils.cancParada(dsExec.Tables[0].Rows.Count, false);
                        // The key is read after its first pipe and without its last character,
                        // then split, so "X|123|456|" yields ["123", "456"]; only the first part
                        // is used.
                        string chaveEvento = dr["CHAVE_AVULS"].ToString().Substring(dr["CHAVE_AVULS"].ToString().IndexOf("|") + 1);
                        chaveEvento = chaveEvento.Remove(chaveEvento.Length - 1);
                        string[] vetChaveEvento = chaveEvento.Split(new char[] { '|' });
                        if (nomCpoRetorn.Equals("MATRICULA"))
                        {
                            Servidor objServi = new Servidor();
                            objServi = objServi.getServidor(vetChaveEvento[0]);
                            if (!Funcao.chavNula(objServi))
                                tblRel.Rows.Add(new object[] { objServi.Matricula.Value.ToString(), objServi.Nome.Value.ToString() });
                            else
                            {
                                // A key whose Servidor is not found is deleted from ESOCIAL_AVUL
                                // for this institution but is still shown once, with a notice in
                                // the name column.
                                remEsocAvuls(FInsti.ExecBco, vetChaveEvento[0], "MATRICULA", FInsti.Chave.Value.ToString());
                                tblRel.Rows.Add(new object[] { vetChaveEvento[0], "Matricula nao encontrada! Foi removida da listagem" });
                            }
                        }
                        else if (nomCpoRetorn.Equals("CPF"))
                        {
                            object valConsulta = vetChaveEvento[0];
                            Servidor objServi = new Servidor();
                            objServi = objServi.getServidor(valConsulta);
                            if (!Funcao.chavNula(objServi))
                                tblRel.Rows.Add(new object[] { Funcao.FmtCNPJ_CPF(objServi.Cpf.Value.ToString()), objServi.Nome.Value.ToString() });
                            else
                            {
                                remEsocAvuls(FInsti.ExecBco, vetChaveEvento[0], "CPF", FInsti.Chave.Value.ToString());
                                tblRel.Rows.Add(new object[] { vetChaveEvento[0], "CPF nao encontrado! Foi removido da listagem" });
                            }
                                
                        }
                    }
                    dsExec.Dispose();
                    // The second column always holds the name, so sorting the view on it and
                    // copying the view gives the sorted result.
                    tblRel.DefaultView.Sort = nomCpoRetorn2;
                    tblRel = tblRel.DefaultView.ToTable();
                }
                else if (strSQL.Contains("RESCISAO RC"))
                    strSQL = strSQL.Replace("_CAMPOS_", "SV.CODIG_VINCU as MATRICULA, RC.DATA_RESCI as DESLIGAMENTO, S.NOMES_SERVI as NOME");
                else if (strSQL.Contains("AFAST_MATERNIDADE AF"))
                    strSQL = strSQL.Replace("_CAMPOS_", "SV.CODIG_VINCU as MATRICULA, AF.INICI_ATEST as INICIO, AF.FINAL_MATER as RETORNO, S.NOMES_SERVI as NOME");
                else if (strSQL.Contains("MONIT_SAUDE MONSA"))
                    strSQL = strSQL.Replace("_CAMPOS_", "SV.CODIG_VINCU as MATRICULA, S.NOMES_SERVI as NOME, MONSA.DATA_ASO as DATA, MONSA.CODIG_MONSA as CHAVE") + " group by SV.CODIG_VINCU, S.NOMES_SERVI, MONSA.DATA_ASO, MONSA.CODIG_MONSA";
                else if (strSQL.Contains("SERVI_VINCU SV"))
                    strSQL = strSQL.Replace("_CAMPOS_", "SV.CODIG_VINCU as MATRICULA, S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME");
                else if (strSQL.Contains("from TIPO_EVENTO TP"))
                    strSQL = strSQL.Replace("_CAMPOS_", "TP.CODIG_TIPEV as CODIGO, TP.DESCR_TIPEV as NOME, TPE.COMPE_INICI");
                // tblRel is still null for every template except the loose-entry one, so the final
                // SQL runs only here.
                if (tblRel == null)
                {
                    DataSet dsExec = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                    // For TIPO_EVENTO the integer COMPE_INICI is replaced by an INICIO column
                    // formatted by ESocial.getCptByCptInt.
                    if (strSQL.Contains("from TIPO_EVENTO TP"))
                    {
                        dsExec.Tables[0].Columns.Add("INICIO");
                        foreach (DataRow drTPE in dsExec.Tables[0].Rows)
                            drTPE["INICIO"] = ESocial.getCptByCptInt(Funcoes.StrToInt(drTPE["COMPE_INICI"].ToString()));
                        dsExec.Tables[0].Columns.Remove("COMPE_INICI");
                    }
                    if (Funcoes.columExist(dsExec.Tables[0], "NOME"))
                        dsExec.Tables[0].DefaultView.Sort = "NOME";
                    tblRel = dsExec.Tables[0].DefaultView.ToTable();
                    dsExec.Dispose();
                }
                utils.finalParada();
            }
            return tblRel;
        }

        /// <summary>
        /// Shows the listing for the selected table. S-1298 goes to reopening instead, and S-1010
        /// first asks whether to list pending events or show the active-event report; choosing the
        /// report or cancelling ends the handler.
        /// </summary>
        private void btnExibCont_Click(object sender, EventArgs e)
        {
            listTbl.Focus();
            string codTbl = listTbl.CurrentRow.Cells["CODIGO"].Value.ToString();
            if (codTbl.Equals("S-1298"))
            {
                reabrCompet();
                return;
            }
            if (codTbl.Equals("S-1010"))
            {
                bool naoContinuar = false;
                frmOpcoes frmOpc = new frmOpcoes();
                frmOpc.rbOpcao_1.Text = "Listar os eventos que estão pendentes para envio";
                frmOpc.rbOpcao_2.Text = "Exibir uma planilha dos eventos ativos para conferência";
                if (frmOpc.ShowDialog() == DialogResult.OK)
                {
                    if (frmOpc.rbOpcao_2.Checked)
                    {
                        naoContinuar = true;
                        frmTipoEvento.exibRelNatESocial();
                    }
                }
                else naoContinuar = true;
                frmOpc.Dispose();
                if (naoContinuar)
                    return;
            }
            // getTblExib returns null when no SQL exists; the button is re-enabled in both cases.
            DataTable tblRel = getTblExib();
            if (tblRel != null)
            {
                frmCargo.exbRelFunc(tblRel, "Lançamentos para a tabela: " + codTbl);
                tblRel.Dispose();
            }
            btnExibCont.Enabled = true;
        }

        /// <summary>
        /// Reads the key stored in FChaveForc as "table|value|value". When it starts with nomTabela
        /// plus a pipe, the values after the first pipe are returned, so "S-2230|123|date" gives
        /// ["123", date]; otherwise the result is null.
        /// </summary>
        private string[] getChaveForc(string nomTabela)
        {
            string[] result = null;
            if (!FChaveForc.Equals(""))
                if (FChaveForc.StartsWith(nomTabela + "|"))
                    result = FChaveForc.Substring(FChaveForc.IndexOf("|")+1).Split(new char[] { '|' });
            return result;
        }

        /// <summary>
        /// A receipt can be rectified only when it is non-empty and contains neither "EM PROC" nor
        /// "OCORRENC".
        /// </summary>
        public static bool recibPodeRetif(string nrRecib)
        {
            bool result = true;
            if (nrRecib.Equals(""))
                result = false;
            else if (nrRecib.Contains("EM PROC") || nrRecib.Contains("OCORRENC"))
                result = false;
            return result;
        }

        /// <summary>
        /// Lets an authorized user force an S-2230 or S-2231 send for one Servidor by storing its
        /// Matricula and an AFAST_MATERNIDADE start date in FChaveForc. With ehRetif, the matching
        /// row is also marked for rectification. When a key is already stored, the user is only
        /// asked whether to clear it.
        /// </summary>
        private void forcarChavExtra(string codTbl, bool ehRetif = false)
        {
            Usuario objUsuario = new Usuario();
            if (frmLogin.Autoriza(objUsuario, 6))
            {
                if (this.FChaveForc.Equals(""))
                {
                    Servidor ObjServi = new Servidor();
                    // Consultar with an empty filter lets the user pick the Servidor; a null key
                    // leaves FChaveForc unchanged.
                    ObjServi.Consultar("");
                    if (!Funcao.chavNula(ObjServi))
                    {
                        if (codTbl.StartsWith("S-2230") || codTbl.StartsWith("S-2231"))
                        {
                            string vlrChavExtr = "";
                            string strSqlAux = "select AF.INICI_ATEST as INICIO, AF.FINAL_MATER as FIM from SERVI_VINCU SV join AFAST_MATERNIDADE AF on SV.CODIG_VINCU = AF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where SV.CODIG_VINCU = '" + ObjServi.Matricula.Value.ToString() + "'";
                            // S-2230 takes rows whose TIPOS_AFAST is neither 83 nor 84, and S-2231
                            // only those two, newest FINAL_MATER first.
                            if (codTbl.StartsWith("S-2230"))
                                strSqlAux += " and AF.TIPOS_AFAST <> '83' and AF.TIPOS_AFAST <> '84'";
                            else
                                strSqlAux += " and (AF.TIPOS_AFAST = '83' or AF.TIPOS_AFAST = '84')";
                            strSqlAux += " order by AF.FINAL_MATER desc";
                            DataSet ds = infoBD.ObjConexao.getDataSet(strSqlAux, ref infoBD.Conn);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // A single row is taken directly; several open a picker showing
                                // INICIO and FIM that returns the chosen INICIO.
                                if (ds.Tables[0].Rows.Count == 1)
                                    vlrChavExtr = ds.Tables[0].Rows[0]["INICIO"].ToString();
                                else
                                {
                                    string VlrCpoRel = "";
                                    vlrChavExtr = utils.getChaveConsSimples("Selecione um período para o afastamento", "INICIO", "FIM", ds.Tables[0], ref VlrCpoRel);
                                }
                            }
                            ds.Dispose();
                            if (vlrChavExtr.Equals(""))
                            {
                                this.FChaveForc = "";
                                Funcao.msgErroSimpl("Não foi encontrado um afastamento disponível para envio para essa matrícula!");
                            }
                            else
                            {
                                if (ehRetif) //Força automaticamente a retificação
                                {
                                    // IDENT_ENVI1 gets the getCodRetif code only when the stored
                                    // receipt passes recibPodeRetif; otherwise the user is told to
                                    // synchronize.
                                    strSqlAux = "select RECIB_ESOCI from AFAST_MATERNIDADE where CODIG_VINCU = '" + ObjServi.Matricula.Value.ToString() + "' and INICI_MATER = '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(vlrChavExtr)) + "'";
                                    ds = infoBD.ObjConexao.getDataSet(strSqlAux, ref infoBD.Conn);
                                    bool pdRetif = ds.Tables[0].Rows.Count > 0 && recibPodeRetif(ds.Tables[0].Rows[0]["RECIB_ESOCI"].ToString());
                                    if (pdRetif)
                                    {
                                        strSqlAux = "update AFAST_MATERNIDADE set IDENT_ENVI1 = '" + getCodRetif() + "' where CODIG_VINCU = '" + ObjServi.Matricula.Value.ToString() + "' and INICI_MATER = '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(vlrChavExtr)) + "'";
                                        FInsti.ExecBco.alterBD(strSqlAux);
                                    }
                                    else Funcao.msgErroSimpl("O recibo desse afastamento é inválido para retificação! Faça a sincronização e tente novamente.");
                                }
                                // FChaveForc is set only when ehRetif is false, as codTbl,
                                // Matricula and the start date in dd/MM/yyyy.
                                if (!ehRetif) //Apenas na primeira
                                    FChaveForc = codTbl + "|" + ObjServi.Matricula.Value.ToString() + "|" + Funcoes.StrToDate(vlrChavExtr).ToString("dd/MM/yyyy");
                            }
                        }
                    }
                    ObjServi = null;
                }
                else
                    if (MessageBox.Show("Deseja remover a matricula forçada da memória?", "Nimbus Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        FChaveForc = "";
                        // After the key is cleared, the list for codTbl is reloaded so it no
                        // longer reflects the forced Matricula.
                        this.carrList(codTbl);
                    }
            }
            objUsuario = null;
        }

        /// <summary>
        /// Resets a Matricula so it can be sent again, returning true on success and otherwise
        /// putting a message in msgErr. S-2299* and S-2399 null RESCISAO.RECIB_ESOCI, and S-2205
        /// generates an alteration event through addAlterSV with forcAdd set. Other tables null
        /// SERVI_VINCU.RECIB_ESOCI and then the Servidor's CODIG_ESOCI, and both updates must
        /// succeed.
        /// </summary>
        private bool limpServParaEnvio(string matricula, string codTbl, ref string msgErr, DateTime dtAlter)
        {
            bool limpou = false;
            msgErr = "";
            bool exclusao = codTbl.StartsWith("S-2299") || codTbl.Equals("S-2399");
            ServiVincul objServVinc = new ServiVincul();
            objServVinc.CodVincul.Value = matricula;
            // A Matricula with no ServiVincul row returns false, with the message that matches
            // codTbl.
            if (objServVinc.setVlrObjChave())
            {
                if (exclusao)
                {
                    if (objServVinc.ExecBco.alterBD("update RESCISAO set RECIB_ESOCI = null where CODIG_VINCU = '" + matricula + "'"))
                        limpou = true;
                }
                else
                {
                    if (codTbl.Equals("S-2205"))
                    {
                        Servidor objServ = new Servidor();
                        objServ = objServ.getServidor(matricula);
                        // forcAdd true skips the receipt check in addAlterSV, and passing a
                        // Servidor starts its table code at "1_A".
                        limpou = addAlterSV(objServ, true, dtAlter);
                        objServ = null;
                    }
                    else if (objServVinc.ExecBco.alterBD("update SERVI_VINCU set RECIB_ESOCI = null where CODIG_VINCU = '" + objServVinc.CodVincul.Value.ToString() + "'"))
                        if (objServVinc.ExecBco.alterBD("update SERVIDOR set CODIG_ESOCI = null where CODIG_SERVI = '" + objServVinc.ChavServi.Value.ToString() + "'"))
                            limpou = true;
                }
            }
            objServVinc = null;
                
            if (codTbl.Equals("S-2205"))
            {
                if (!limpou)
                    msgErr = "A solicitação de alteração não foi incluida da matricula: " + matricula;
            }
            else if (!limpou)
                msgErr = "As informações de envio não foram zeradas da matricula: " + matricula;
            return limpou;
        }
    }
}
