/*
 * Event handlers for the main form's menus, pop-ups and one status label, each starting a single
 * task: opening a modal form, exporting a table to PDF or Excel, sending passwords, or downloading
 * a file. Most follow one pattern: build the form or helper, show it or call it, then Dispose it
 * or drop the reference, with no state kept between clicks. The shared inputs are the static
 * Empresa.CnpjPrinc, which switches per-client behaviour in several handlers, and the infoBD
 * connection used for database reads. Export handlers first ask for a period, year or competence
 * and end without output when the answer is empty or cancelled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using Folha.cfFolWeb;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using System.IO;

namespace Folha
{
    public partial class frmPrincipal : System.Windows.Forms.Form
    {
        #region Métodos
        #region Métodos do "Arquivo"
        private void menGerarCSVSiope_Click(object sender, System.EventArgs e) {
            EscSiope.geraArqCSV();
        }

        /// <summary>
        /// Downloads the help PDF into the program folder only when no copy is there yet, so an
        /// existing copy is reused on every later click and never refreshed; a failed download only
        /// shows an error message.
        /// </summary>
        private void menAjudaSiope_Click(object sender, System.EventArgs e) {
            string sArqUser = Application.StartupPath + "\\AjudaSiope.pdf";
            if (! File.Exists(sArqUser)) {
                auxFolWeb obj = new auxFolWeb();
                string sErrMsg = "";
                bool bOK = obj.buscArqByte("AjudaSiope.pdf", "", Application.StartupPath, false, ref sErrMsg);
                obj = null;
                if (!bOK)
                    Funcao.msgErroSimpl("Erro ao tentar baixar o arquivo de ajuda!");
            }
            // Checked again instead of using bOK so that the viewer opens both for a copy already
            // present and for one just downloaded, and is skipped when the download left no file.
            if (File.Exists(sArqUser)) {
                RPMReport obj = new RPMReport("", false);
                obj.visualiza(sArqUser);
                obj = null;
            }
        }

        private void menSiopListCarg_Click(object sender, System.EventArgs e) {
            EscSiope.ajusListag(new Cargo(), "");
        }

        /// <summary>
        /// Unlike the Cargo and Secao handlers, which pass a fresh object unchanged, this one first
        /// gives UnidOrcam an explicit three-field list before ajusListag sees it: CODIG_SECRE as
        /// the only primary key, then DESCR_SECRE and SIOPE_SECRE.
        /// </summary>
        private void menSiopListUO_Click(object sender, System.EventArgs e) {
            UnidOrcam obj = new UnidOrcam();
            obj.Campos = new SYRELINField[3];
            obj.Campos[0] = new SYRELINField();
            obj.Campos[0].NomField = "CODIG_SECRE";
            obj.Campos[0].isChavPrim = true;
            obj.Campos[1] = new SYRELINField();
            obj.Campos[1].NomField = "DESCR_SECRE";
            obj.Campos[2] = new SYRELINField();
            obj.Campos[2].NomField = "SIOPE_SECRE";
            EscSiope.ajusListag(obj, "");
            obj = null;
        }

        private void menSiopListSecao_Click(object sender, System.EventArgs e) {
            EscSiope.ajusListag(new Secao(), "");
        }

        /// <summary>
        /// For one fixed main CNPJ the user must first type the expected portal code; any other
        /// answer shows an error and returns. The outer if has no braces, so its whole body is the
        /// inner if, and the FBloqFech check below runs for every company.
        /// </summary>
        private void menRelPortal_Click(object sender, System.EventArgs e) {
            if (Empresa.CnpjPrinc.Equals("05105200000122"))
                if (!utils.inputQuery("Informe o código do Portal", "", true).Equals("<CODIGO_PORTAL>")) {
                    Funcao.msgErroSimpl("O código não consta para esse Município!!!");
                    return;
                }
            // When FBloqFech is set, the report is refused with a message and relPortTransp is
            // never called.
            if (FBloqFech) 
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a MiriVan");
            else relPortTransp(false);
        }

        /// <summary>
        /// Applies the same code prompt and FBloqFech gate as menRelPortal_Click, then builds a PDF
        /// listing PORTARIA records for a period the user picks.
        /// </summary>
        private void menDiarPortal_Click(object sender, System.EventArgs e) {
            if (Empresa.CnpjPrinc.Equals("05105200000122"))
                if (!utils.inputQuery("Informe o código do Portal", "", true).Equals("<CODIGO_PORTAL>")) {
                    Funcao.msgErroSimpl("O código não consta para esse Município!!!");
                    return;
                }
            if (FBloqFech)
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a MiriVan");
            else {
                // The default period is the whole previous month: for any day in March,
                // AddMonths(-1) gives February, xData is parsed from "01/" plus "MM/yyyy" as 1
                // February, and the upper bound is one month later minus a day, the last day of
                // February. The string is parsed with the current culture, so it is read as
                // day-first only under such a culture.
                string sMes = "01/";
                DateTime xData = DateTime.Parse(sMes + DateTime.Now.AddMonths(-1).ToString("MM/yyyy"));
                Periodo per = classes.utils.getPeriod("Informe o período:", xData, xData.AddMonths(1).AddDays(-1));
                // A Data1 of DateTime.MinValue ends the handler with no file dialog; any other
                // value goes on to ask where to save.
                if (per.Data1 != DateTime.MinValue) {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.FileName = "relacaoDiariasPortal.pdf";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                        utils.inicParada("Aguarde, gerando o arquivo...");
                        ExecBanco obj = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                        // Selects records whose SITUA_PORTA is not '2' and whose DATAS_PORTA falls
                        // in the period, bounds included. It joins through SERVI_VINCU to the
                        // servant's name and orders by name, then date. TOTAL is quantity times
                        // unit value. The bounds are formatted by obj.getFormDatSQL and spliced
                        // into the text, so that method decides the date literal the server reads.
                        string sSql = "select P.CODIG_PORTA, P.DATAS_PORTA, S.NOMES_SERVI, P.INICI_PORTA, P.FINAL_PORTA, P.DESTI_PORTA, " +
                                            "P.QUANT_PORTA, (P.QUANT_PORTA*P.VALOR_PORTA) as TOTAL " +
                                        "from PORTARIA P join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU " +
                                            "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                        "where P.SITUA_PORTA <> '2' and P.DATAS_PORTA  between '" + obj.getFormDatSQL(per.Data1) +
                                            "' and '" + obj.getFormDatSQL(per.Data2) + "' " +
                                        "order by S.NOMES_SERVI, P.DATAS_PORTA";
                        // The query runs on infoBD.ObjConexao directly; the ExecBanco instance
                        // served only to format the two dates.
                        DataSet dsT = infoBD.ObjConexao.getDataSet(sSql, ref infoBD.Conn);
                        obj = null;

                        // All seven columns are plain strings in the order of the headers, widths
                        // and alignments later passed to getPDFTbl; the three arrays must keep
                        // this count and order.
                        DataTable dt = new DataTable();
                        dt.Columns.Add("CODIGO");
                        dt.Columns.Add("DATA");
                        dt.Columns.Add("NOME");
                        dt.Columns.Add("PERIODO");
                        dt.Columns.Add("DESTINO");
                        dt.Columns.Add("QTE");
                        dt.Columns.Add("TOTAL");
                        foreach (DataRow dr in dsT.Tables[0].Rows) {
                            // Each date is re-read with StrToDate and written as dd/MM/yyyy. Start
                            // and end are joined as "start - end" in one PERIODO cell, and TOTAL
                            // is written with the "n" format, using group separators and the
                            // current culture's decimal digits.
                            dt.Rows.Add(dr["CODIG_PORTA"].ToString(),
                                        comum.Funcoes.StrToDate(dr["DATAS_PORTA"].ToString()).ToString("dd/MM/yyyy"),
                                        dr["NOMES_SERVI"].ToString(),
                                        comum.Funcoes.StrToDate(dr["INICI_PORTA"].ToString()).ToString("dd/MM/yyyy") + " - " +
                                        comum.Funcoes.StrToDate(dr["FINAL_PORTA"].ToString()).ToString("dd/MM/yyyy"),
                                        dr["DESTI_PORTA"].ToString(),
                                        dr["QUANT_PORTA"].ToString(),
                                        comum.Funcoes.StrToCurr(dr["TOTAL"].ToString()).ToString("n"));
                        }
                        dsT.Dispose();

                        // The title carries the company name and the period actually chosen, which
                        // may differ from the previous-month default.
                        comum.Funcoes.getPDFTbl(dt, saveFileDialog.FileName, new string[] { "Nº PORT.", "DT PORT.", "BENEFICIÁRIO", "PERÍODO", "DESTINO", "QTDE", "VLR TOTAL" },
                                                                           new int[] { 15, 15, 60, 30, 35, 15, 15 },
                                                                           new char[] { 'C', 'C', 'E', 'C', 'E', 'C', 'D' },
                                                                           Empresa.Nome, "RELATÓRIO DE DIÁRIAS DO PERÍODO: " + per.Data1.ToString("dd/MM/yyyy") + " - " + per.Data2.ToString("dd/MM/yyyy"));

                        dt.Dispose();
                        utils.finalParada();
                        if (MessageBox.Show("Arquivo gravado como: " + saveFileDialog.FileName + ". Deseja abrí-lo?",
                                             "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            utils.abreArquiv(saveFileDialog.FileName);
                    }
                    saveFileDialog.Dispose();
                    saveFileDialog = null;
                }
                per = null;
            }
        }

        /// <summary>
        /// Option 1 asks for one user through Usuario.Consultar and passes that user's key to
        /// frmLog; option 2 opens frmLog with an empty code.
        /// </summary>
        private void menLog_User_Click(object sender, System.EventArgs e) {
            frmOpcoes obj = new frmOpcoes();
            obj.rbOpcao_1.Text = "Consultar Logs de um usuário por período";
            obj.rbOpcao_2.Text = "Consultar todos os Logs do período";
            if (obj.ShowDialog() == DialogResult.OK) {
                string sCodUsu = "";
                if (obj.rbOpcao_1.Checked) {
                    Usuario funCons = new Usuario();
                    funCons.Consultar("");
                    // Funcao.chavNula is checked first so that Chave is read only when a record
                    // was picked. With no pick, sCodUsu stays empty and the handler returns before
                    // frmLog opens.
                    if (!Funcao.chavNula(funCons)) sCodUsu = ((SYRELINField)funCons.Chave).Value.ToString();
                    funCons = null;
                    if (sCodUsu.Equals(""))
                        return;
                }
                frmLog frmL = new frmLog(sCodUsu);
                frmL.ShowDialog();
                frmL.Dispose();
            }
        }

        /// <summary>
        /// Sends to one chosen servant through the service URL that getUrlServCtChq derives from
        /// the main CNPJ; nothing is sent when the lookup returns no record.
        /// </summary>
        private void popEnvSenhIndiv_Click(object sender, System.EventArgs e) {
            Servidor funcConsul = new Servidor();
            funcConsul.Consultar("");
            if (!Funcao.chavNula(funcConsul))
                auxFolWeb.envSenhEmail(funcConsul, "", auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            funcConsul = null;
        }

        /// <summary>
        /// Same call as the individual send, but with null in place of a servant.
        /// </summary>
        private void popEnvSenhMassa_Click(object sender, System.EventArgs e) {
            auxFolWeb.envSenhEmail(null, "", auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
        }

        private void popEnvSenhManual_Click(object sender, System.EventArgs e) {
            Servidor funcConsul = new Servidor();
            funcConsul.Consultar("");
            if (!Funcao.chavNula(funcConsul)) {
                frmAltSenha frmASen = new frmAltSenha(funcConsul);
                frmASen.ShowDialog();
                frmASen.Dispose();
            }
            funcConsul = null;
        }
        #endregion
        
        #endregion
        /// <summary>
        /// The earliest date defaults to two years before now; for one fixed main CNPJ it is
        /// replaced by a fixed date parsed with StrToDate, whichever of the two is earlier.
        /// </summary>
        private void menImpNFe_Click(object sender, System.EventArgs e)
        {
            DateTime xData = DateTime.Now.AddYears(-2);
            if (Empresa.CnpjPrinc.Equals("14031756000102"))
                xData = comum.Funcoes.StrToDate("01/05/2020");
            frmNFeFolha obj = new frmNFeFolha(xData, false);
            obj.ShowDialog();
            obj.Dispose();
        }
        #region disposed
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Components are released only on a Dispose() call, not from a finalizer (disposing
            // false); base.Dispose runs in both cases.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private void lblRiscDeBloq_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            lblRiscDeBloq.Font = new Font("Tahoma", 9.75F, FontStyle.Regular);
        }

        /// <summary>
        /// Together with MouseLeave, this makes the label act like a link: a hand cursor and
        /// underline while the pointer is over it, both restored on leave. Both handlers use the
        /// same Tahoma 9.75 face, so only the style changes.
        /// </summary>
        private void lblRiscDeBloq_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
            lblRiscDeBloq.Font = new Font("Tahoma", 9.75F, FontStyle.Underline);
        }

        private void lblRiscDeBloq_Click(object sender, EventArgs e)
        {
            // Opens the same form as menImpNFe_Click, always from two years back and with true as
            // the second argument; no CNPJ-specific start date applies here.
            frmNFeFolha obj = new frmNFeFolha(DateTime.Now.AddYears(-2), true);
            obj.ShowDialog();
            obj.Dispose();
        }

        #region menExpFoto
        /// <summary>
        /// Proposes a BkpFotos folder under the program folder, and an empty answer cancels. The
        /// path is neither created nor checked here; it goes to frmFinanceiro.expFotoDir exactly as
        /// typed.
        /// </summary>
        private void menExpFoto_Click(object sender, System.EventArgs e) {
            string sDir = Application.StartupPath + @"\BkpFotos";
            sDir = utils.inputQuery("Informe o diretório para salvar as Fotos", sDir);
            if (!sDir.Equals(""))
                frmFinanceiro.expFotoDir(sDir);
        }
        #endregion
        /// <summary>
        /// Reads the download address from the url_atualFolha configuration key, falling back to
        /// the built-in address, and saves the updater as AtualFolha.exe under the folder that
        /// frmFolha.getPathTemp returns. It only downloads the file; nothing here runs it.
        /// </summary>
        public static void attFopag() {
            string urlFolha_so = utils.getVlrConfig(Application.StartupPath, "url_atualFolha", "http://www.rpmsolucoes.com.br/download/AtualFolha.exe");
            cfFolWeb.cfFolWeb servWeb = (cfFolWeb.cfFolWeb) utils.getServCF(true, "cfFolWeb");
            utils.efetDownload(urlFolha_so, frmFolha.getPathTemp("") + "\\AtualFolha.exe", "Baixando a atualização da Folha...");
        }

        private void menBxVersaoNova_Click(object sender, System.EventArgs e) {
            attFopag();
        }

        private void popConvContr_Click(object sender, System.EventArgs e) {
            frmMargContr frm = new frmMargContr();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void menTblEsocial_Click(object sender, EventArgs e) {
            frmESocial frm = new frmESocial("1", null);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void menSecretaria_Click(object sender, EventArgs e) {
            frmLotacao frm = new frmLotacao(null);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void remPasepInval_Click(object sender, EventArgs e) {
            frmManad.remPasepInval();
        }

        private void TCM_Siap_Contratados_Click(object sender, EventArgs e) {
            Relatorio relat = new Relatorio();
            relat.gerPlanContrTCM("3", false);
            relat = null;
        }

        /// <summary>
        /// Picks the fixed certificate key passed to frmListCertidoes. The default is "rpm"; a main
        /// CNPJ outside the list triggers an online lookup that can switch it to one of two other
        /// keys.
        /// </summary>
        private void menImpCert_Click(object sender, System.EventArgs e) {
            string sCertFixa = "rpm";
            string sLModCnpj = "|22980999000115|04888517000110|05853163000130|04302816000120|04873592000107|05105283000150|"+
                "01612215000126|84139633000175|01613321000124|14031756000102|01611666000149|22938732000160|"+
                "01620190000102|05421300000168|22938658000181|05564711000102|22941355000118|04144176000178|"+
                "05191333000169|";
            // The pipe on both sides makes the match exact, so one CNPJ cannot match a prefix or
            // part of a neighbouring entry. Listed CNPJs skip the online lookup and keep the
            // default key.
            if (!sLModCnpj.Contains("|" + Empresa.CnpjPrinc + "|")) {
                // The CNPJ is reduced to digits, encrypted with Funcao.getEncript and
                // quote-doubled before being spliced in, because the compared column holds
                // encrypted values. The answer is decrypted with getDecript before comparison.
                string sSql = "select M.CNPJ_ATEND from CF_MENSALIDADE M join CF_PESSOA P on M.CNPJ_ATEND = P.CNPJ_PESSO where M.CNPJ_MENSA = '" +
                    Funcao.getEncript(Funcao.soNumero(Empresa.CnpjPrinc)).Replace("'", "''") + "'";
                DataSet dsWS = utils.getDSWEB(sSql, "AGUARDE, buscando informações On-Line...");
                // Only the first returned row counts; with no table or no rows, the default key
                // stays.
                if (dsWS.Tables.Count > 0)
                    if (dsWS.Tables[0].Rows.Count > 0) {
                        if (Funcao.getDecript(dsWS.Tables[0].Rows[0]["CNPJ_ATEND"].ToString()).Equals("17343923000149"))
                            sCertFixa = "marina";
                        else if (Funcao.getDecript(dsWS.Tables[0].Rows[0]["CNPJ_ATEND"].ToString()).Equals("11915465000199"))
                            sCertFixa = "otavio";
                    }
                dsWS.Dispose();
            }
            frmListCertidoes frmLC = new frmListCertidoes(sCertFixa, true);
            frmLC.ShowDialog();
            frmLC.Dispose();
        }

        private void menPerfilServ_Click(object sender, System.EventArgs e) {
            frmPerfilServi frm = new frmPerfilServi();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void arquivoFeiraDoLivroToolStripMenuItem_Click(object sender, System.EventArgs e) {
            frmOutCsBanpara.getArqFeirLivr();
        }

        private void menEvent_RPMCg_Click(object sender, System.EventArgs e) {
            frmCadEvent_RPMCg frmEFC = new frmCadEvent_RPMCg();
            frmEFC.ShowDialog();
            frmEFC.Dispose();
        }

        /// <summary>
        /// A year that does not parse to a positive number (StrToIntDef gives 0) ends the handler
        /// without a file dialog.
        /// </summary>
        private void resAnuEvtExcel_Click(object sender, System.EventArgs e) {
            string sAno = utils.inputQuery("Informe o Exercício:", DateTime.Now.Year.ToString(), false);
            if (comum.Funcoes.StrToIntDef(sAno.Trim(), 0) > 0) {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.FileName = "ResAnualEventos" + sAno + ".xls";
                if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                    Relatorio obj = new Relatorio();
                    DataTable dtResAnual = obj.getFinanCol(comum.Funcoes.StrToInt(sAno), "", "");
                    string sacExc = "|";
                    // Lists every column name except the first, pipe-delimited: columns NOME, JAN,
                    // FEV give "|JAN|FEV|". The string goes to ModelPers.getExcelTbl together with
                    // the table.
                    for (int col = 1; col < dtResAnual.Columns.Count; col++)
                        sacExc += dtResAnual.Columns[col].ColumnName + "|";
                    ModelPers.getExcelTbl(dtResAnual, saveFileDialog.FileName, true, sacExc, true, null);
                    dtResAnual.Dispose();
                    dtResAnual = null;
                    obj = null;
                    utils.abreArquiv(saveFileDialog.FileName);
                }
                saveFileDialog.Dispose();
            }
        }

        private void menTcmRes022015_Click(object sender, EventArgs e) {
            frmTcm.gerTCMRes02_2015();
        }

        private void menAjustFantPort_Click(object sender, EventArgs e) {
            portTranspPDF.ajustFantInsti();
        }

        private void menTestFTPsAlgor_Click(object sender, EventArgs e) {
            string sMsgErr = "";
            // temConexFTPs reports the cause of a failure through sMsgErr, which is appended to
            // the error message shown.
            if (Conta.temConexFTPs(ref sMsgErr))
                Funcao.msgInfoSimpl("O sistema está com acesso ao FTPs da Algorix!");
            else Funcao.msgErroSimpl("O sistema não está com acesso ao FTPs da Algorix! Verifique a conexão com a internet ou a liberação do IP algorix no provedor Web!\nMensagem do erro: " + sMsgErr);
        }

        private void menFiltSiope_Click(object sender, EventArgs e)
        {
            frmCampConfgAv frm = new frmCampConfgAv('4');
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The default year comes from Funcao.getData on the Servidor's ExecBco, while
        /// resAnuEvtExcel_Click uses the local clock; a year that is not positive skips the report.
        /// </summary>
        private void resAnuFuncEvt_Click(object sender, EventArgs e) {
            Servidor servidor = new Servidor();
            string sAno = utils.inputQuery("Informe o Exercício:", Funcao.getData(servidor.ExecBco).Year.ToString(), false);
            if (comum.Funcoes.StrToInt(sAno) > 0) {
                Relatorio obj = new Relatorio();
                obj.impFinanAnuPorEvt(comum.Funcoes.StrToInt(sAno));
                obj = null;
            }
        }

        /// <summary>
        /// UsuarLog is saved before authorization and restored in finally. Whatever user the
        /// authorization or the form leaves in it, later work runs under the previous user again,
        /// even when the form throws.
        /// </summary>
        private void menEvtAfast_Click(object sender, EventArgs e) {
            int nUsuAnt = infoBD.ObjConexao.UsuarLog;
            try {
                Usuario usuAut = new Usuario();
                if (frmLogin.Autoriza(usuAut, 6)) {
                    frmEvrAfast frm = new frmEvrAfast(0);
                    frm.ShowDialog();
                    frm.Dispose();
                }
                usuAut = null;
            }
            finally {
                infoBD.ObjConexao.UsuarLog = nUsuAnt;
            }
        }

        private void menMonitSaudServid_Click(object sender, EventArgs e) {
            frmListMonitSaude frm = new frmListMonitSaude("1", "");
            frm.ShowDialog();
            frm.Dispose();
        }

        private void menAgentNociv_Click(object sender, EventArgs e) {
            frmListCatAgNociv frm = new frmListCatAgNociv("", "1");
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The competence defaults to the month of Funcao.getData's date as MM/yyyy. An empty
        /// answer, or a competence for which getWhereCodFolha gives an empty filter, ends the
        /// handler.
        /// </summary>
        private void resGeralUO_Click(object sender, EventArgs e) {
            DateTime dtPag = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
            string sCompet = utils.inputQuery("Informe a competência da folha:", dtPag.ToString("MM/yyyy"), false);
            if (!sCompet.Equals("")) {
                string sWFolh = utils.getWhereCodFolha(sCompet);
                if (!sWFolh.Equals("")) {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // soNumero keeps only digits, so a competence typed as MM/yyyy names the file
                    // ResumoMMyyyy.xls.
                    saveFileDialog.FileName = "Resumo" + Funcao.soNumero(sCompet) + ".xls";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                        Relatorio obj = new Relatorio();
                        DataTable dtFull = obj.getTblResumoUO(sWFolh, sCompet);
                        string sacExc = "|";
                        // Starts at column 3, so the first three columns are left out of the
                        // pipe-delimited list, while resAnuEvtExcel_Click leaves out only the
                        // first.
                        for (int col = 3; col < dtFull.Columns.Count; col++)
                            sacExc += dtFull.Columns[col].ColumnName + "|";
                        ModelPers.getExcelTbl(dtFull, saveFileDialog.FileName, true, sacExc, true, null);
                        dtFull.Dispose();
                        dtFull = null;
                        obj = null;
                        utils.abreArquiv(saveFileDialog.FileName);
                    }
                    saveFileDialog.Dispose();
                }
            }
        }

        private void menModTrab_Click(object sender, EventArgs e) {
            frmModTrabalho frm = new frmModTrabalho();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void menFuncModTrab_Click(object sender, EventArgs e) {
            frmFuncModTrab frm = new frmFuncModTrab("");
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
