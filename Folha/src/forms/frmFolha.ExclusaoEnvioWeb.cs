/*
 * Removes one payroll event from many employees at once, locks or unlocks payroll summaries in
 * bulk, and sends a competence's paycheck data to the web. btnExcAttSimult_Click selects employees
 * in one of two ways: through the folha filters (getWherFiltrFolha, then exibFiltIndFol) or
 * through a spreadsheet with a MATRICULA column. It then deletes the event from each summary,
 * recalculates it through atuaEvent and can also remove the matching fixed event. bloqDesb writes
 * PENDE_SERVI '2' or '1' on the summaries that match the advanced filter, and only summaries with
 * '1' are touched by the exclusion. envArqTempFol takes the files that getPathTemp locates and
 * sends them either through envCtChqMYSQL or as file uploads followed by bkpToAcess, then calls
 * ajusCadAuxWeb to send the zipped auxiliary register. folha, FWherAux and FMudTela1 are shared
 * with the other parts of frmFolha.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        /// <summary>
        /// Deletes a chosen event from the summaries of the current folha and recalculates each
        /// one. Option 1 selects employees with the payroll filter and option 2 with a spreadsheet.
        /// If the options dialog is cancelled, the method returns before it asks for the event.
        /// </summary>
        private void btnExcAttSimult_Click(object sender, EventArgs e)
        {       
            bool ehExc = false;
            frmOpcoes frm = new frmOpcoes();
            frm.rbOpcao_1.Text = "Excluir utilizando o Filtro Completo"; 
            frm.rbOpcao_2.Text = "Utilizando planilha do Excel padronizada";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // ehExc is true only for the spreadsheet option. It decides how employees are
                // selected and whether FWherAux is added to the WHERE clause.
                if (frm.rbOpcao_2.Checked)
                    ehExc = true;           
            }
            else
            {
                frm.Dispose();
                return;
            }
            frm.Dispose();
            TipoEvento tpEv = new TipoEvento();
            // Consultar("") opens the event lookup. If nothing is chosen, Chave does not parse to
            // a positive number and codE stays 0, so the method ends without touching the
            // database.
            tpEv.Consultar("");
            int codE = 0;
            // codEvt is the linked base event (EvtVinc) and drives the special cases below. codE
            // is the event's own key and drives the deletes.
            int codEvt = comum.Funcoes.StrToInt(tpEv.EvtVinc.Value.ToString());
            Int32.TryParse(tpEv.Chave.Value.ToString(), out codE);
            if (codE <= 0)
                tpEv = null;
            else
            {
                //--passando os parametros pra evitar recalcular todo o rh
                bool ehCalcMaxAuto = tpEv.EvtVinc.Value.ToString().Equals("41");//13º PARCELA
                bool ehFerias = codEvt.ToString().Equals("18");
                // The pipes make each code match exactly. With codEvt 9 the search text is "|9|",
                // which is found. With codEvt 5 it is "|5|", which is not found, although "5"
                // appears inside "|50|".
                bool ehSemRecalc = "|8|9|10|27|36|50|".Contains(String.Concat("|",codEvt.ToString(),"|"));
                if (ehSemRecalc)
                    Funcao.msgInfoSimpl("Exclusão deste tipo de evento não gera recálculo!");
                // tpEv is cleared here because only codE, codEvt and the three flags are used from
                // this point on.
                tpEv = null;

                bool contOk = false;
                bool ehFilArq = false;
                DataTable tbl = null;
                // On the filter path, getWherFiltrFolha sets contOk only when the user confirms a
                // filter, and it leaves the filter text in FWherAux for the WHERE clause below.
                if (!ehExc)
                    getWherFiltrFolha(ref contOk, ref ehFilArq);
                else
                {
                    OpenFileDialog ArqDlg = new OpenFileDialog();
                    if (ArqDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The sheet must have a MATRICULA column, because ajustTblTempor later
                        // pairs it with CODIG_VINCU. If the column is missing, contOk stays false
                        // and nothing is deleted.
                        tbl = ModelPers.getTblExcel(ArqDlg.FileName);
                        if (!comum.Funcoes.columExist(tbl, "MATRICULA"))
                            Funcao.msgErroSimpl("A planilha deverá possuir uma coluna com o nome MATRICULA (em maiúsculo e sem acento)!!!");
                        else
                            contOk = true;
                    }
                    ArqDlg.Dispose();
                }
                // Without a confirmed filter or a valid sheet the delete block is skipped. The
                // sheet cleanup and the addXMLMemor call below still run.
                if (contOk)
                {
                    //o JOIN é somente pra retirar as matriculas de fora
                    string SqlWher = "where RF.PENDE_SERVI = '1' and RF.CODIG_FOLHA = " + folha.Chave.Value.ToString() +
                        " and IT.CODIG_EVENT = " + codE.ToString();
                    if (!ehExc)
                        if (!FWherAux.Equals(""))
                            SqlWher = SqlWher + " and " + FWherAux;
                    // sqlAux lists the same employees, ordered by name, so exibFiltIndFol can show
                    // them for review. If the user refuses there, the method returns while the
                    // form is still enabled, because Enabled is cleared only after this point.
                    string sqlAux = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV " +
                        "join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                        "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                        "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                        "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " + SqlWher + " order by S.NOMES_SERVI";
                    if (!ehExc)
                        if (!exibFiltIndFol(sqlAux, FWherAux, comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), false))
                            return;
                    // The form stays disabled during the loop, and the finally block enables it
                    // again even if the query or the loop throws.
                    this.Enabled = false;              
                    bool ajustaFixos = false;
                    // The question about fixed events is asked only when ehPadrNoFixo returns
                    // false for the linked event. Otherwise fixed events are never changed.
                    if (!ehPadrNoFixo(codEvt))
                        ajustaFixos = MessageBox.Show("Deseja Excluir esse evento dos eventos fixos também?", "Sistema de Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    try
                    {
                        classes.utils.inicParada("AGUARDE, excluindo e recalculando...");
                        // Grouping by summary and matrícula gives one row per summary, even when
                        // the joins repeat it.
                        string stAux = "select RF.CODIG_RESUM, RF.CODIG_VINCU from RESUMO_FOLHA RF " +
                            "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                            "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                            "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                            "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "+SqlWher+" group by RF.CODIG_RESUM, RF.CODIG_VINCU";
                        DataSet dsAux = infoBD.ObjConexao.getDataSet(stAux, ref infoBD.Conn);
                        // The rows go through frmExibFuncFil.ajustTblTempor before the loop reads
                        // them. In spreadsheet mode the sheet and the column pair CODIG_VINCU /
                        // MATRICULA are passed as well.
                        if (!ehExc)
                            frmExibFuncFil.ajustTblTempor(dsAux.Tables[0], (DataSet)null);
                        else
                            frmExibFuncFil.ajustTblTempor(dsAux.Tables[0], tbl, "CODIG_VINCU", "MATRICULA");
                        foreach (DataRow dr in dsAux.Tables[0].Rows)
                        {
                            // cancParada lets the user stop the run. Rows already processed stay
                            // deleted and recalculated, and the rows after that point are left
                            // untouched.
                            if (utils.cancParada(dsAux.Tables[0].Rows.Count, true))
                            {
                                break;
                            }
                            // Each summary is handled on its own. An exception shows the matrícula
                            // and the loop moves on to the next row.
                            try
                            {
                                ItemFolha it = new ItemFolha();
                                it.ChavResumo.Value = dr["CODIG_RESUM"].ToString();
                                it.CodEvent.Value = codE.ToString();
                                if (it.excluir())
                                {
                                    //desvinculando se for férias
                                    if (ehFerias)
                                        it.ExecBco.alterBD("update FERIAS set CODIG_RESUM = null where CODIG_RESUM = '" + dr["CODIG_RESUM"].ToString() + "'");
                                    // Evento fantasma
                                    carrListEvtos(true, dr["CODIG_RESUM"].ToString());
                                    // atuaEvent recalculates the employee only for events outside
                                    // the no-recalc list that the user was warned about above.
                                    if (!ehSemRecalc)
                                        atuaEvent(dr["CODIG_VINCU"].ToString(), dr["CODIG_RESUM"].ToString(), false, folha);
                                }
                                it = null;
                                // Removing the fixed event does not depend on whether the item
                                // delete succeeded. A matrícula without the item in this folha
                                // still loses its fixed event.
                                if(ajustaFixos)
                                {
                                    EventFixo fix = new EventFixo();
                                    fix.Matricula.Value = dr["CODIG_VINCU"].ToString();
                                    fix.CodEvent.Value = codE.ToString();
                                    // setVlrObjChave loads the fixed event by matrícula and event
                                    // code. The delete runs only when that record was found.
                                    if (fix.setVlrObjChave())
                                        fix.excluir();
                                    fix = null;
                                }
                            }
                            catch
                            {
                                MessageBox.Show("Erro na matrícula: " + dr["CODIG_VINCU"].ToString());
                            }
                        }
                        dsAux.Dispose();
                        dsAux = null;
                        classes.utils.finalParada();
                    }
                    finally
                    {
                        this.Enabled = true;
                        GC.Collect();
                    }
                }
                if (tbl != null)
                {
                    tbl.Dispose();
                    tbl = null;
                }
                // addXMLMemor is called with the MATRI_FORA key and an empty value after every run
                // that got past the event choice, even when nothing was deleted.
                infoBD.frmPrin.addXMLMemor(getTitMatrFora(), "");
                //13º PARCELA
                if (ehCalcMaxAuto)
                    Conta.ajustGeralLctFolCpt(folha.Compet.Value.ToString(), "Aguarde, atualizando as contas WEBCard...");
            }
        }

        /// <summary>
        /// A row is painted red when its summary is locked (PENDE_SERVI '2') or when btnExcFolha is
        /// disabled.
        /// </summary>
        private void listFunc_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (((DataGridView)sender).Rows[e.RowIndex].Cells["PENDE_SERVI"].Value.ToString().Equals("2")
                || !btnExcFolha.Enabled)//varia conforme varia o _dsFunc.ReadOnly  
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// A folha is shown in red when STATU_FOLHA is '2'.
        /// </summary>
        private void listFolhas_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (((DataGridView)sender).Rows[e.RowIndex].Cells["STATU_FOLHA"].Value.ToString().Equals("2"))
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Locks (PENDE_SERVI '2') or unlocks ('1') the summaries of the current folha that match
        /// an advanced filter. If the filter dialog or the confirmation is cancelled, nothing is
        /// written.
        /// </summary>
        private void bloqDesb(bool bloqueia)
        {
            string auxWF = "RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
            // ExeFiltAvancFol returns false when its dialog is cancelled, and that stops the
            // method. The folha condition is always kept, and the filter's SqlWher is ANDed to it
            // only when it is not empty. With an empty filter, every summary of the folha is
            // affected.
            if (!ExeFiltAvancFol())
                auxWF = "";
            else
            {
                //else pra manter a referencia padrão
                if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
                    auxWF = auxWF + " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
            }
            if (auxWF.Equals(""))
                return;
            string msgAux = "Deseja mesmo bloquear parcialmente a folha?";
            if (!bloqueia)
                msgAux = "Deseja mesmo desbloquear parcialmente a folha?";
            // The default button is No, so pressing Enter does not change any summaries.
            if (MessageBox.Show(msgAux, "Sistema de Folha", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            string StatBloq = "2";
            if (!bloqueia)
                StatBloq = "1";
            //Atenção nome da SubTabela pode trazer problema!
            string SqlBlok = "update RESUMO_FOLHA RFAUX set RFAUX.PENDE_SERVI = '" + StatBloq +
                "' where RFAUX.CODIG_RESUM in (select RF.CODIG_RESUM from RESUMO_FOLHA RF " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO where " + auxWF + ")";
            folha.ExecBco.alterBD(SqlBlok);
            // FMudTela1 is set after the update. btnConfAuxRel_Click also sets it after a filter
            // change.
            FMudTela1 = true;
        }

        private void btnBloq_Click(object sender, EventArgs e)
        {
            // The user needs permission 6 on folha. The button is disabled while the dialog is
            // open, so a second click cannot start another run.
            if (!frmLogin.Autoriza(folha, 6))
                return;
            btnBloq.Enabled = false;
            frmOpcoes frm = new frmOpcoes();
            frm.rbOpcao_1.Text = "Bloquear todos com o filtro que será aplicado";
            frm.rbOpcao_2.Text = "Desbloquear todos com o filtro";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.rbOpcao_1.Checked)
                    bloqDesb(true);
                else if (frm.rbOpcao_2.Checked)
                    bloqDesb(false);
            }
            frm.Dispose();
            btnBloq.Enabled = true;
        }

        /// <summary>
        /// Builds an auxiliary register with one row per person who has a CPF, giving the situation
        /// and matrícula of one link, and sends it zipped to the cfFolWeb service. The return value
        /// is false only when the reply or the error text contains "ID001". msgRet receives the
        /// reply or the exception message.
        /// </summary>
        public static bool ajusCadAuxWeb(ref string msgRet)
        {
            classes.utils.inicParada("Aguarde, montando o cadastro auxiliar...");
            bool retOk = true;
            //essa tabela aux deve ter a regra da CTWEB pq os arquivos da CTWEB não trarão esses dados
            string Sql1 = "select S.CPF_SERVI, S.DTNAS_SERVI, S.NOMES_SERVI, S.MAE_SERVI, S.EMAIL_SERVI from SERVIDOR S " +
                "join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where not S.CPF_SERVI is null";
            // For this one CNPJ, only links with SITUA_SERVI '1' are read.
            if (Empresa.Cnpj.Equals("11222333000181"))
                Sql1 += " and SV.SITUA_SERVI = '1'";
            // Grouping on the personal fields gives one row per person, even when the person has
            // several links.
            Sql1 += " group by S.CPF_SERVI, S.DTNAS_SERVI, S.NOMES_SERVI, S.MAE_SERVI, S.EMAIL_SERVI";
            DataSet ts = infoBD.ObjConexao.getDataSet(Sql1, ref infoBD.Conn);
            ts.Tables[0].Columns.Add("SITUA_SERVI");
            ts.Tables[0].Columns.Add("CODIG_VINCU");
            Sql1 = "select S.CPF_SERVI, SV.CODIG_VINCU, SV.SITUA_SERVI from SERVIDOR S " +
                "join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI order by S.CPF_SERVI, SV.DTADM_SERVI desc";
            DataSet ts2 = infoBD.ObjConexao.getDataSet(Sql1, ref infoBD.Conn);
            DataRow dr2;
            foreach (DataRow dr in ts.Tables[0].Rows)
            {
                // The result of cancParada is not checked here, so the loop always visits every
                // row.
                classes.utils.cancParada(ts.Tables[0].Rows.Count, false);             
                // An active link ('1') takes priority. Otherwise the person is marked '2' and gets
                // the matrícula from the first link found for the CPF in ts2. Example: a CPF with
                // active link 100 and a newer inactive link 200 gets '1' and 100. If both links
                // are inactive, it gets '2' and the first one in ts2's order.
                dr2 = utils.getLinhaTBL(ts2.Tables[0], "CPF_SERVI", "SITUA_SERVI", dr["CPF_SERVI"].ToString(), "1");
                if(dr2==null)
                {
                    dr["SITUA_SERVI"] = "2";
                    dr2 = utils.getLinhaTBL(ts2.Tables[0], "CPF_SERVI", dr["CPF_SERVI"].ToString());
                    if(dr2!=null)
                        dr["CODIG_VINCU"] = dr2["CODIG_VINCU"].ToString();
                }
                else
                {
                    dr["SITUA_SERVI"] = "1";
                    dr["CODIG_VINCU"] = dr2["CODIG_VINCU"].ToString();
                }
            }
            dr2 = null;
            ts2.Dispose();
            ts2 = null;
            // The table is turned into XML, zipped and converted to bytes in one chain, and test
            // holds the payload sent below.
            byte[] test = comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(comum.Funcoes.getXMLTbl(ts.Tables[0])));
            ts.Dispose();
            ts = null;
            classes.utils.finalParada();
            string Ret = "";
            classes.utils.inicParada("Aguarde a resposta do Servidor Web...");
            cfFolWeb.cfFolWeb aux = (cfFolWeb.cfFolWeb)classes.utils.getServCF(true, "cfFolWeb");
            string urlAux = classes.auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
            if (!urlAux.Equals(""))
                aux.Url = urlAux;
            // The service timeout is multiplied by 1000. The inline note says the result is in
            // seconds.
            aux.Timeout = aux.Timeout * 1000;//segundos
            try
            {
                // Along with the payload and the company CNPJ, the call sends the MD5 of
                // getIDWeb(DateTime.Now, 0), zipped and converted to bytes. A null reply leaves
                // Ret empty.
                byte[] ret = aux.ajusAuxCadast(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Funcao.getMD5(classes.utils.getIDWeb(DateTime.Now, 0)))), test, Empresa.Cnpj);
                if (ret != null)
                    Ret = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(ret));
                ret = null;
                classes.utils.finalParada();
            }
            catch(Exception error) 
            {
                classes.utils.finalParada();
                // A failed call does not set retOk to false by itself. It is only false if the
                // exception message contains "ID001".
                Ret = "Houve excessão: " + error.Message.ToString();
            }
            finally
            {
                aux.Dispose();
                aux = null;
            }
            msgRet = Ret;
            if (Ret.IndexOf("ID001") >= 0)
                retOk = false;
            return retOk;
        }

        //uso tem no frmCadWebMsg
        public static string getPathTemp(string compet)
        {
            // Returns the local temp folder under the startup path for a competence and creates it
            // when it is missing. Only the digits are kept. No digits gives temp, four digits are
            // taken as already adjusted (temp\1234), and digits 1 2 3 4 5 6 give temp\3456\12. Any
            // other length below six makes Substring throw.
            string pathTemp = "";
            compet = Funcao.soNumero(compet);
            if (compet.Equals(""))
                pathTemp = System.Windows.Forms.Application.StartupPath + @"\temp";
            else
            if (compet.Length == 4)//a competencia veio ajustada
                pathTemp = System.Windows.Forms.Application.StartupPath + @"\temp\" + compet;
            else
                pathTemp = System.Windows.Forms.Application.StartupPath + @"\temp\" + compet.Substring(2, 4) + @"\" + compet.Substring(0, 2);
            if (!Directory.Exists(pathTemp))
                Directory.CreateDirectory(pathTemp);
            return pathTemp;
        }

        /// <summary>
        /// Replaces one CNPJ's DADOS_ENVIAR and ITENS_ENVIAR rows in the monthly web database with
        /// the rows of a CTCHQ.mdb. If pathMDB is empty, the tables are read from the web copy
        /// through getDSWEBCtChq. A local path that does not exist is reported, and the method
        /// returns false.
        /// </summary>
        private bool envCtChqMYSQL(string pathMDB, string cnpj, string compet, bool comMsg)
        {
            bool retOk = false;
            bool ehFull = false;
            if (pathMDB.Equals(""))
                ehFull = true;
            else
            if (!File.Exists(pathMDB))
            {
                Funcao.msgErroSimpl("Arquivo " + pathMDB + " não encontrado!");
                return false;
            }
            // compet may come as MMYYYY or MM/YYYY. The slash is inserted after the month, so
            // "01/" + compet parses as the first day of the competence.
            if (compet.IndexOf("/") < 0)
                compet = compet.Insert(2, "/");
            DateTime dt1 = comum.Funcoes.StrToDate("01/" + compet);
            string msgAux = "";
            bool bkpOrErro = false;
            // The target database depends only on the month (month 03 gives rpmbase03). The year
            // is written into EXERC_FOLHA on every row.
            string databaseDest = "rpmbase" + dt1.ToString("MM");
            //usado pra ajustar o titulo que é usado no CatchError
            frmPrincipal.FAuxAguard = "";
            // Both old-row deletes must succeed before anything is inserted. Any failure sets
            // bkpOrErro, and the method returns false.
            if (!classes.utils.execSQLWEB("delete from dados_enviar where CNPJ_INSTI = '" + Funcao.soNumero(cnpj) + "'", "Aguarde, executando instrução inicial 1", databaseDest))
                msgAux = "Erro ao tentar executar a instrução inicial 1";
            if (!msgAux.Equals(""))
            {
                if (comMsg)
                    Funcao.msgErroSimpl(msgAux);
                bkpOrErro = true;
            }
            else
            {
                if (!classes.utils.execSQLWEB("delete from itens_enviar where CNPJ_INSTI = '" + Funcao.soNumero(cnpj) + "'", "Aguarde, executando instrução inicial 2", databaseDest))
                    msgAux = "Erro ao tentar executar a instrução inicial 2";
                if (!msgAux.Equals(""))
                {
                    if (comMsg)
                        Funcao.msgErroSimpl(msgAux);
                    bkpOrErro = true;
                }
            }
            if (!bkpOrErro)
            {
                string Sql = "select * from DADOS_ENVIAR";
                // pathRel is CNPJ\year\month\CTCHQ.mdb and is used only when reading from the web
                // copy.
                string pathRel = cnpj + "\\" + dt1.Year.ToString() + "\\" + dt1.ToString("MM") + "\\CTCHQ.mdb";
                DataSet tsAux = null;
                if (ehFull)
                    tsAux = frmCadWebMsg.getDSWEBCtChq(Sql, pathRel, "Buscando os Dados do Cabeçalho na WEB...");
                else
                    tsAux = classes.utils.getDataSetAccess(pathMDB, Sql);
                // Each row is inserted with the CNPJ digits and the year added as CNPJ_INSTI and
                // EXERC_FOLHA. Items are sent only when the header table was stored.
                retOk = frmListBD.addMultRegistr(tsAux.Tables[0], "dados_enviar",
                    new string[] { "CNPJ_INSTI", "EXERC_FOLHA" }, new string[] { Funcao.soNumero(cnpj), dt1.Year.ToString() }, databaseDest);
                if (retOk)
                {
                    Sql = "select * from ITENS_ENVIAR";
                    if (ehFull)
                        tsAux = frmCadWebMsg.getDSWEBCtChq(Sql, pathRel, "Buscando os Itens na WEB...");
                    else
                        tsAux = classes.utils.getDataSetAccess(pathMDB, Sql);
                    retOk = frmListBD.addMultRegistr(tsAux.Tables[0], "itens_enviar",
                    new string[] { "CNPJ_INSTI", "EXERC_FOLHA" }, new string[] { Funcao.soNumero(cnpj), dt1.Year.ToString() }, databaseDest);
                    if (comMsg)
                    {
                        if (retOk)
                            Funcao.msgInfoSimpl("Dados do contra-cheque " + compet + " enviados com sucesso!");
                        else
                            Funcao.msgErroSimpl("Erro ao tentar enviar a competência: " + compet);
                    }
                }
                else
                    if (comMsg)
                        Funcao.msgErroSimpl("Erro ao tentar enviar os dados da tabela: DADOS_ENVIAR");
                tsAux.Dispose();
            }
            return retOk;
        }

        //quando selecionar a competencia no envio, enviará
        private void envArqTempFol(string compet, bool sobEscrever, bool ehReenvio)
        {
            // Sends the temp files of a competence to the web. If the CNPJ's paycheck URL contains
            // "brarebex", the tables are copied by envCtChqMYSQL. Otherwise CTCHQ.mdb is uploaded
            // when it exists, or else the two .bkp2 files, and the server converts them with
            // bkpToAcess. ajusCadAuxWeb also runs unless ehReenvio is set.
            bool retOk = false;
            string msgAux = "";
            compet = Funcao.soNumero(compet);//ajusta pra não competência sem ajuste
            string pathTemp = getPathTemp(compet);
            //o temp das funcs w1 já vem no formato certo, no das outras precisa conferir e tem que ajustar pela competencia
            string aux = compet.Substring(2, 4) + @"\" + compet.Substring(0, 2);

            classes.auxFolWeb atual = new auxFolWeb();
            // Only for the "suporte" login is the CNPJ asked for and confirmed. An empty answer
            // ends the method before anything is sent.
            if (infoBD.ObjConexao.NomUsLog.Equals("suporte"))
            {
                atual.CNPJInsti = Funcao.soNumero(utils.inputQuery("Confirme o CNPJ da instituição:", Funcao.FmtCNPJ_CPF(atual.CNPJInsti), false));
                if (atual.CNPJInsti.Equals(""))
                    return;
            }
            atual.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(atual.CNPJInsti);
            //nova estrutura desativando o VB.
            if (atual.UrlCtChq.Contains("brarebex"))
            {
                envCtChqMYSQL(pathTemp + @"\CTCHQ.mdb", atual.CNPJInsti, compet, true);
                atual = null;
            }
            else
            {
                // Messages are shown only when tabCadInicial is not the selected tab.
                bool ehMostraMsg = tabControl1.SelectedTab != tabCadInicial;
                atual.FComMsg = ehMostraMsg;
                msgAux = "";
                int MyProgCtl = 0;
                bool ehVB6 = false;
                //existe o .mdb?, quer dizer que a origem é do VB
                if (File.Exists(pathTemp + @"\CTCHQ.mdb"))
                {
                    ehVB6 = true;
                    // After the mdb upload, the remote CTCHQ_mdb.xml and any leftover bkp2 xml
                    // files are removed. retOk reflects only the first removal.
                    retOk = atual.envArqByte(pathTemp + @"\CTCHQ.mdb", "CTCHQ.mdb", aux, sobEscrever, ref msgAux, ref MyProgCtl);
                    if (retOk)
                    {
                        msgAux = "";
                        retOk = atual.remArqWeb(new string[] { aux + @"\CTCHQ_mdb.xml" }, ref msgAux, false);
                        atual.remArqWeb(new string[] { aux + @"\Itens_enviar_bkp2.xml", aux + @"\Dados_enviar_bkp2.xml" }, ref msgAux, false);//por garantia, pode sobrar lixo
                    }
                }
                else
                {
                    // The items file is uploaded only after the header file went up.
                    retOk = atual.envArqByte(pathTemp + @"\Dados_enviar.bkp2", "Dados_enviar.bkp2", aux, sobEscrever, ref msgAux, ref MyProgCtl);
                    if (retOk)
                        retOk = atual.envArqByte(pathTemp + @"\Itens_enviar.bkp2", "Itens_enviar.bkp2", aux, sobEscrever, ref msgAux, ref MyProgCtl);
                }
                msgAux = "";
                // The auxiliary register is sent on every first send, even when the upload failed.
                // Its error message is shown only when messages are enabled.
                if (!ehReenvio)
                    if (!ajusCadAuxWeb(ref msgAux))
                        if (ehMostraMsg)
                            MessageBox.Show(msgAux);
                if (retOk)
                {
                    if (ehVB6)
                    {
                        if (ehMostraMsg)
                            MessageBox.Show("Competência enviada com sucesso!!!");
                    }
                    else
                    {
                        classes.utils.inicParada("Finalizando o envio(Previsão de 40 minutos)...");//bkp não descompacta o cabeçalho
                        msgAux = "";
                        atual.bkpToAcess(compet, ref msgAux);
                        classes.utils.finalParada();
                        // If bkpToAcess reports "INFLATING", Dados_enviar.bkp.original is uploaded
                        // and bkpToAcess runs once more. After that retry, its message is shown
                        // only if the upload succeeded.
                        if (msgAux.ToUpper().IndexOf("INFLATING") >= 0)//problema na importação do arquivo atual
                        {
                            retOk = atual.envArqByte(pathTemp + @"\Dados_enviar.bkp.original", "Dados_enviar.bkp.original", aux, sobEscrever, ref msgAux, ref MyProgCtl);
                            if (retOk)
                            {
                                classes.utils.inicParada("Finalizando o envio(Previsão de 40 minutos)...");
                                msgAux = "";
                                atual.bkpToAcess(compet, ref msgAux);
                                classes.utils.finalParada();
                                if (ehMostraMsg)
                                    MessageBox.Show(msgAux);
                            }
                        }
                        else
                            if (ehMostraMsg)
                            MessageBox.Show(msgAux);
                    }
                }
                else
                    if (ehMostraMsg)
                    MessageBox.Show(msgAux);
                atual = null;
            }
        }
    }
}
