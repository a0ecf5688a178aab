/*
 * Drives the list of Folha records on this form: creating, editing, deleting, locking and
 * unlocking one, and running its calculation over the link rows held in FTblFolha.
 * BtnNovFolhaClick can start the run through BtnProcessClick. procTBL_DoWork runs either directly
 * on the calling thread or inside BackgroundWorkers built by getBkWorkProcFol, each worker taking
 * a slice of rows. The workers share FQtdProcess, FCancProcFol and FCtaThread, and
 * bw_RunWorkerCompleted calls finalizProc once FCtaThread reaches zero. Rows that fail are marked
 * in TEM_ERRO/MSG_ERRO and reported at the end. processNEW keeps lookup tables cached in the
 * shared DSMemor2 until finalProcNew releases them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Data.OracleClient;
using Funcao = Componentes.SYRELIN.Bases.Funcao;


namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        /// <summary>
        /// First requires the internal event links to be complete, offering the configuration
        /// assistant when valEvVcObrig fails and sets valorN. It then opens frmCadFolha in insert
        /// mode and reloads the list. It starts processing when the list grew or the year filter
        /// had to change.
        /// </summary>
        private void BtnNovFolhaClick(object sender, EventArgs e) {
            bool valorN = false;
            int folIni;
            Boolean alteAnoFolh;
            Folha novaFolha;
            frmCadFolha frmCFolh;

            //Se existir algum Evento da Relação de Eventos sem vinculo interno, não será permitido prosseguir
            if (!infoBD.valEvVcObrig(ref valorN)) {
                if (valorN) {
                    if (MessageBox.Show("Identifiquei que essa instituição possui pendência na vinculação interna dos Eventos. Deseja configurar agora?",
                        "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        string msgAviso = frmMigraAssPub.getPathConfTpEvt("");
                        frmAjustEvtoMigr confTpEvt = new frmAjustEvtoMigr("", "", "3");
                        confTpEvt.Text = "Assistente para a configuração de Eventos";
                        confTpEvt.ShowDialog();
                        confTpEvt.Dispose();
                    }
                    //Depois da tentativa de configurar, ele valida novamente
                    if (!infoBD.valEvVcObrig(ref valorN))
                        if (valorN) {
                            Funcao.msgErroSimpl("Antes de prosseguir, será necessário configurar os eventos da relação!!!");
                            return;
                        }
                }
            }

            // The row count before the dialog is kept so a new row can be detected after
            // carrListFolha reloads the grid.
            folIni = listFolhas.Rows.Count;
            alteAnoFolh = false;
            novaFolha = new Folha();
            frmCFolh = new frmCadFolha();
            frmCFolh.Objeto = novaFolha;
            frmCFolh.TpAbert = Tipos.ShowFormCad.tpInserir;
            frmCFolh.ShowDialog();
            frmCFolh.Dispose();

            //Como a cópia de versões anteriores da Relação de Eventos pode excluir as folhas do ano atual, ajusta o folha.Exercicio
            if (!Funcao.chavNula(novaFolha))
                if (comum.Funcoes.StrToDate(novaFolha.Data.Value.ToString()).Year != edtExercicio.Value) {
                    edtExercicio.Value = comum.Funcoes.StrToDate(novaFolha.Data.Value.ToString()).Year;
                    alteAnoFolh = true;
                }
            carrListFolha();
            classes.utils.posDGV(listFolhas, "CODIG_FOLHA", novaFolha.Chave.Value.ToString());
            novaFolha = null;
            // Both conditions are evaluated (non-short-circuit |). Passing nulls to
            // BtnProcessClick runs processing for the Folha just positioned by posDGV.
            if ((listFolhas.Rows.Count > folIni) | alteAnoFolh) BtnProcessClick(null, null);
        }
        /// <summary>
        /// Returns at once when the button is disabled, which matters because ListFolhasDoubleClick
        /// calls this directly. It edits the current folha in place, then reloads the list and
        /// reselects the same key.
        /// </summary>
        private void BtnAltfolhaClick(object sender, EventArgs e) {
            if (!btnAltfolha.Enabled) return;
            listFolhas.Focus();
            frmCadFolha frmCFolh = new frmCadFolha();
            frmCFolh.Objeto = folha;
            frmCFolh.TpAbert = Tipos.ShowFormCad.tpAlterar;
            frmCFolh.ShowDialog();
            frmCFolh.Dispose();
            carrListFolha();
            classes.utils.posDGV(listFolhas, "CODIG_FOLHA", folha.Chave.Value.ToString());
        }
        /// <summary>
        /// Deletes only after frmLogin.Autoriza(folha, 6) passes and the user confirms. The order
        /// is: incidences, then REFER_RESUMO rows of the sheet's summaries, then WEBCard items,
        /// then per-summary removal for types 4 and 5, and finally folha.excluir.
        /// </summary>
        private void BtnExcFolhaClick(object sender, EventArgs e) {
            if (!frmLogin.Autoriza(folha, 6)) return;
            listFolhas.Focus();
            bool temResu = false;
            if (MessageBox.Show("Deseja mesmo excluir a Folha Selecionada?", "SYRELIN Soluções",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                classes.utils.inicParada("AGUARDE, excluindo vínculos com a folha!!!");
                IncidFolha.remIncidFol(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), folha.ExecBco);
                // UsuarLog is zeroed only around this one delete and put back right after, so
                // later statements through the same ExecBco keep the original value.
                int temUsuLogFol = folha.ExecBco.UsuarLog;
                folha.ExecBco.UsuarLog = 0;
                string sql = "delete from REFER_RESUMO RR where RR.CODIG_RESUM in (select RF.CODIG_RESUM from RESUMO_FOLHA RF where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "')";
                folha.ExecBco.alterBD(sql);
                folha.ExecBco.UsuarLog = temUsuLogFol;
                classes.utils.finalParada();

                //Chamar a rotina que remove o reembolso da conta auxiliar
                if (classes.Empresa.TemConvWC) {
                    classes.utils.inicParada("AGUARDE, removendo itens WEBCard...");
                    sql = "select IT.CODIG_RESUM from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "' and TP.EVVIN_TIPEV = '41'";
                    DataSet tempMultVinc = classes.infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    foreach (DataRow tempLinMulVin in tempMultVinc.Tables[0].Rows) {
                        // The return value of cancParada is ignored here, so this loop only
                        // advances the wait display and always runs to the end.
                        classes.utils.cancParada(tempMultVinc.Tables[0].Rows.Count, false);
                        Conta.remRFFolha(folha.Compet.Value.ToString(), tempLinMulVin["CODIG_RESUM"].ToString());
                    }
                    tempMultVinc.Dispose();
                    classes.utils.finalParada();
                }

                // Only types "4" and "5" have their summaries removed one by one through
                // exclResFolha. Other types go straight to folha.excluir.
                if (folha.Tipo.Value.ToString().Equals("4") || folha.Tipo.Value.ToString().Equals("5")) {
                    classes.utils.inicParada("AGUARDE, excluindo resumos!!!");
                    sql = "select * from RESUMO_FOLHA where CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
                    DataSet tempDSFol = classes.infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    SYRELINClassBD tempResumoFol;
                    DataSet tempElementos;
                    //Verificar se o resumo tem parcelamento de férias, se tiver não pode por esse trecho, pois systec e recibo não podem ser gravados
                    foreach (DataRow tempLinhaResu in tempDSFol.Tables[0].Rows) {
                        tempResumoFol = new ResumoFolha();
                        Funcao.setValueClassBD(ref tempResumoFol, tempLinhaResu);
                        sql = "select TP.EVVIN_TIPEV from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where IT.CODIG_RESUM = '"
                            + (tempResumoFol as ResumoFolha).Chave.Value.ToString() + "'";
                        tempElementos = classes.infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        // The second flag is true when any item event has EVVIN_TIPEV '41'.
                        // temResu is true when '18' is found, else when '23' is found. For items
                        // with codes 23 and 41 the call gets (true, true).
                        DataRow tempLinha = classes.utils.getLinhaTBL(tempElementos.Tables[0], "EVVIN_TIPEV", "41");
                        DataRow tempLinha2 = classes.utils.getLinhaTBL(tempElementos.Tables[0], "EVVIN_TIPEV", "18");
                        temResu = tempLinha2 != null;
                        if (!temResu) {
                            tempLinha2 = classes.utils.getLinhaTBL(tempElementos.Tables[0], "EVVIN_TIPEV", "23");
                            temResu = tempLinha2 != null;
                        }
                        folha.exclResFolha(tempResumoFol as ResumoFolha, (tempLinha != null), temResu, FCadPend);
                        tempLinha = null;
                        tempLinha2 = null;
                        tempElementos = null;
                    }
                    tempResumoFol = null;
                    tempDSFol = null;
                    classes.utils.finalParada();
                }
                folha.excluir();
                carrListFolha();
            }
        }
        /// <summary>
        /// Rejects a payment date whose year-month precedes the sheet's competence, compared as
        /// yyyyMM integers. For type "4" the limit moves back one month. For a competence whose
        /// numeric form is 202403, a type "4" sheet has 20240301 turned into 202402, so a payment
        /// on 15/02/2024 (202402) passes; any other type keeps 202403 and rejects it.
        /// </summary>
        private bool valiDtPgto(DateTime dtPgto) {
            DateTime datalimi;
            bool valorRetorno = true;
            int compFolh = comum.Funcoes.StrToInt(frmESocial.getCptNumeric(folha.Compet.Value.ToString()));
            int aux;
            if (folha.Tipo.Value.ToString().Equals("4")) {
                datalimi = comum.Funcoes.getDatByNumer(comum.Funcoes.StrToInt(compFolh.ToString() + "01"));
                datalimi = datalimi.AddMonths(-1);
                compFolh = comum.Funcoes.StrToInt(frmESocial.getCptNumeric(datalimi.ToString("MM/yyyy")));
            }
            aux = comum.Funcoes.StrToInt(dtPgto.ToString("yyyyMM"));
            if (aux < compFolh) {
                Funcao.msgErroSimpl("Essa folha não pode ter o pagamento antecipado devido a erro no ESocial!");
                valorRetorno = false;
            }
            return valorRetorno;
        }
        /// <summary>
        /// Sheets titled PROVISORIA skip the authorization check. Status "1" is locked to "2" and
        /// any other status is unlocked to "1". The change is written through a fresh Folha loaded
        /// by key, so unsaved edits held in folha are not written with it.
        /// </summary>
        private void BtnBloqFolClick(object sender, EventArgs e) {
            if (!folha.Titulo.Value.ToString().Equals("PROVISORIA"))
                if (!frmLogin.Autoriza(folha, 6)) return;
            int chavAtualizada = comum.Funcoes.StrToInt(folha.Chave.Value.ToString());
            Folha atuaFol;
            //Se estiver bloqueado, desbloqueia e vice-versa
            if (folha.Status.Value.ToString().Equals("1")) {//vai bloquear
                bool temAvfer = false;
                // When any summary of the sheet has PENDE_SERVI '2', the lock is skipped without
                // asking or warning.
                temAvfer = temBloqParc();
                if (!temAvfer)
                    if (MessageBox.Show("Deseja mesmo bloquear a Folha?", "SYRELIN Soluções",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                        atuaFol = new Folha();
                        atuaFol.Chave.Value = chavAtualizada.ToString();
                        atuaFol.setVlrObjChave();
                        atuaFol.Status.Value = "2";
                        //Aqui antes validar se a data de pagamento da folha está atualizada com a do ESocial
                        if (Funcao.soNumero(atuaFol.DtPgto.Value.ToString()).Equals("")) {
                            string dtPgto;
                            DateTime dtDefau = DateTime.Now;
                            dtDefau = dtDefau.AddDays(1);
                            dtPgto = dtDefau.ToString("dd/MM/yyyy");
                            dtPgto = classes.utils.inputQuery("Informe a data que será efetuado o pagamento da folha:", dtPgto, false);
                            if (!Funcao.valData(dtPgto)) return;
                            if (valiDtPgto(comum.Funcoes.StrToDate(dtPgto)))
                                atuaFol.DtPgto.Value = dtPgto;
                            else
                                return;
                        }

                        if (atuaFol.alterar()) {
                            // For type "5" the user may also lock every RESCISAO row tied to the
                            // sheet's summaries, one UPDATE per row.
                            if (atuaFol.Tipo.Value.ToString().Equals("5")) {
                                if (MessageBox.Show("Deseja bloquear as rescisões vinculadas à esta folha também?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                                    classes.utils.inicParada("Aguarde, atualizando as rescisões...");
                                    DataSet aux = classes.infoBD.ObjConexao.getDataSet(
                                        "select RS.CODIG_RESCI from RESCISAO RS "+
                                        "join RESUMO_FOLHA RF on RS.CODIG_RESUM = RF.CODIG_RESUM "+
                                        "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'", ref infoBD.Conn);
                                    foreach (DataRow linha in aux.Tables[0].Rows) {
                                        classes.utils.cancParada(aux.Tables[0].Rows.Count, false);
                                        folha.ExecBco.alterBD("update RESCISAO set BLOQU_RESCI = '1' where CODIG_RESCI = '" + linha["CODIG_RESCI"].ToString() + "'");
                                    }
                                    classes.utils.finalParada();
                                    aux.Dispose();
                                    aux = null;
                                }
                            }
                            // The in-memory status changes only after alterar succeeded, so
                            // bloqDesbFol below matches what was saved.
                            folha.Status.Value = "2";
                            ajusBaseErro();
                        }
                    }
            } else {//Abaixo é realizado o desbloqueio de uma folha
                if (MessageBox.Show("Deseja mesmo desbloquear a Folha?", "SYRELIN Soluções",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    atuaFol = new Folha();
                    atuaFol.Chave.Value = chavAtualizada.ToString();
                    atuaFol.setVlrObjChave();
                    atuaFol.Status.Value = "1";
                    // The result of alterar is not checked on unlock, and folha.Status is set to
                    // "1" regardless.
                    atuaFol.alterar();
                    folha.Status.Value = "1";
                }
            }
            atuaFol = null;
            carrListFolha();
            classes.utils.posDGV(listFolhas, "CODIG_FOLHA", chavAtualizada.ToString());
            // Sets the form's locked or unlocked state from the status now held in folha.
            bloqDesbFol(folha.Status.Value.ToString().Equals("2"));
        }
        private void ListFolhasDoubleClick(object sender, EventArgs e) {
            if (btnAltfolha.Visible) BtnAltfolhaClick(null, null);
        }
        /// <summary>
        /// Returns true when at least one summary of the current sheet has PENDE_SERVI '2'. An
        /// empty result or an unparsable count leaves qtde at 0, giving false. The key is
        /// concatenated unquoted here, unlike the other queries.
        /// </summary>
        private Boolean temBloqParc() {
            int qtde = 0;
            string sql = "select count(PENDE_SERVI) as QTDE from RESUMO_FOLHA where CODIG_FOLHA = " + folha.Chave.Value.ToString() + " and PENDE_SERVI = '2'";
            DataSet temBloqP = classes.infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (temBloqP.Tables[0].Rows.Count > 0) {
                if (!temBloqP.Tables[0].Rows[0][0].ToString().Equals(""))
                    int.TryParse(temBloqP.Tables[0].Rows[0][0].ToString().Trim(), out qtde);
            }
            temBloqP.Dispose();
            temBloqP = null;
            return qtde > 0;
        }

        /// <summary>
        /// A null sender means a direct call on the current thread: every row is processed and
        /// cancellation comes from cancParada. From a worker, the argument is one label character
        /// followed by "&lt;start&gt;|FIM&lt;end&gt;". For "A1|FIM50" the label is "A", soNumero
        /// receives "1" and "FIM50", and rows 1 to 50 (1-based ctlLin) are handled.
        /// </summary>
        public void procTBL_DoWork(object sender, DoWorkEventArgs e) {
            Boolean semThread = sender == null;
            string parIni = "1";
            string parFim = "1";
            string txtAguarde = "";
            ServiVincul varServVinc;
            string mensagErro;
            Boolean naoProcCxFPZ;
            if (!semThread) {
                string argumento = e.Argument.ToString();
                txtAguarde = argumento[0].ToString();
                argumento = argumento.Remove(0, 1);
                parIni = Funcao.soNumero(argumento.Remove(argumento.IndexOf("|FIM")));
                parFim = Funcao.soNumero(argumento.Substring(argumento.IndexOf("|FIM") + 1));
            }
            varServVinc = new ServiVincul();
            // naoProcCxFPZ is true only when FTblFolha has fewer than two rows, and is forwarded
            // to each Processar call.
            naoProcCxFPZ = FTblFolha.Rows.Count < 2;
            int ctlLin = 1;
            object sendInfo2 = null;
            if (txtAguarde != "")
                sendInfo2 = txtAguarde + "-" + (comum.Funcoes.StrToInt(parFim) - comum.Funcoes.StrToInt(parIni) + 1).ToString();
            mensagErro = "";
            foreach (DataRow linFol in FTblFolha.Rows) {
                if ((ctlLin >= comum.Funcoes.StrToInt(parIni) && ctlLin <= comum.Funcoes.StrToInt(parFim)) || semThread) {
                    if (!semThread) {
                        (sender as BackgroundWorker).ReportProgress(FQtdProcess, sendInfo2);
                        if (FCancProcFol) {
                            (sender as BackgroundWorker).CancelAsync();
                            break;
                        }
                    } else {
                        if (classes.utils.cancParada(FQtdRegOrig, true)) //Se tem que cancelar, sai fora logo
                            break;
                    }

                    try {
                        varServVinc = new ServiVincul();
                        varServVinc.CodVincul.Value = linFol["CODIG_VINCU"].ToString();
                        varServVinc.setVlrObjChave();
                        // Sheets accepted by taLiberProcNew go through processNEW. Others are
                        // calculated by a Folha freshly loaded from the same key.
                        if (taLiberProcNew(0)) {
                            processNEW(folha, varServVinc, 0, true, ref mensagErro, false, false);
                            if (!(mensagErro.Equals("")))
                                if (comum.Funcoes.columExist(linFol, "TEM_ERRO")) {
                                    linFol["TEM_ERRO"] = "1";
                                    linFol["MSG_ERRO"] = mensagErro;
                                }
                        } else {
                            varServVinc.iniciaTblVar();
                            Folha tempFol = new Folha();
                            tempFol.Chave.Value = folha.Chave.Value.ToString();
                            tempFol.setVlrObjChave();
                            // The freshly loaded Folha lacks the in-memory variable DTPADR_RESC,
                            // so for type "5" it is copied over from folha when present.
                            if (tempFol.Tipo.Value.ToString().Equals("5")) {
                                string dtvalENV = folha.getVlrVar("DTPADR_RESC");
                                if (dtvalENV != null)
                                    tempFol.setVlrVar("DTPADR_RESC", dtvalENV);
                            }
                            tempFol.Processar(varServVinc, null, null, null, null, naoProcCxFPZ);
                            //Se tiver das destinos, para que a soma seja verdadeira 
                            string aux = varServVinc.getVlrVar("TEM_VLLQ");
                            varServVinc.remVlrVar("TEM2VINCU");
                            folha.setTblOutVinc();
                            if (EventPadrao.tem2Vinc(varServVinc)) {
                                frmServiVincul.procOutVinc(comum.Funcoes.StrToInt(varServVinc.ChavServi.Value.ToString()), comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), varServVinc.CodVincul.Value.ToString(), false);
                                frmServiVincul.procOutVinc(comum.Funcoes.StrToInt(varServVinc.ChavServi.Value.ToString()), comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), varServVinc.CodVincul.Value.ToString(), false);
                            }
                            if (aux != null)
                                if (aux.Equals("1"))
                                    tempFol.Processar(varServVinc, null, null, null, null, naoProcCxFPZ);
                            tempFol = null;
                            varServVinc = null;
                        }
                    } catch (Exception a) {
                        if (comum.Funcoes.columExist(linFol, "TEM_ERRO")) {
                            linFol["TEM_ERRO"] = "1";
                            linFol["MSG_ERRO"] = a.ToString();
                        } else
                            System.Windows.Forms.MessageBox.Show("Erro na matrícula: " + varServVinc.CodVincul.Value.ToString() + ". " + a.ToString());
                    }
                    FQtdProcess = FQtdProcess + 1;

                    frmPrincipal.FAuxAguard = "...calculando tempo restante";
                    if (FQtdProcess >= 20) {
                        // Remaining time is elapsed seconds divided by rows done, times rows left.
                        // After 100 s with 20 done and FQtdRegOrig 140, that is 5 × 120 = 600 s,
                        // shown as " +- 10 min e 0 seg rest". A figure of 7500 s becomes 125 min,
                        // then " +- 2 horas e 5 min rest".
                        Int64 TEMPO_REST = (Int64)(((DateTime.Now - FHorInicProc).TotalSeconds) / comum.Funcoes.StrToCurr(FQtdProcess.ToString()) * comum.Funcoes.StrToCurr((FQtdRegOrig - FQtdProcess).ToString()));
                        if (TEMPO_REST > 0) {
                            if (TEMPO_REST > 60) {
                                Int64 TEMPO_REST2 = Math.DivRem(TEMPO_REST, 60, out TEMPO_REST);
                                if (TEMPO_REST2 > 60) {
                                    long TEMPO_REST3 = Math.DivRem(TEMPO_REST2, 60, out TEMPO_REST2);
                                    frmPrincipal.FAuxAguard = " +- " + TEMPO_REST3 + " horas e " + TEMPO_REST2 + " min rest";
                                } else frmPrincipal.FAuxAguard = " +- " + TEMPO_REST2 + " min e " + TEMPO_REST + " seg rest";
                            } else frmPrincipal.FAuxAguard = " +- " + TEMPO_REST + " seg restante";
                        }
                    }
                    // Temporary data for this link is cleared after each row, whether it succeeded
                    // or not.
                    limpTempProcVinc(linFol["CODIG_VINCU"].ToString());

                }
                ctlLin = ctlLin + 1;
            }
            varServVinc = null;
            // After its loop, each run clears the two in-memory XML entries used for link
            // variables and destinations.
            infoBD.frmPrin.addXMLMemor(Folha.getTitMemSVVarVinc(), "");
            infoBD.frmPrin.addXMLMemor(Folha.getNomVarSVDest(), "");
        }
        /// <summary>
        /// Runs on the thread that owns the worker's synchronization context. It updates the
        /// progress bar for the label, and when cancParada with true reports a cancel request, it
        /// sets FCancProcFol so every worker stops at its next row.
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            string lbTAgu = e.UserState.ToString()[0].ToString();
            string vlrAgu = e.UserState.ToString().Substring(2).Trim();
            if (!FCancProcFol) {
                classes.utils.attPgThr(lbTAgu, comum.Funcoes.StrToInt(vlrAgu));
                if (classes.utils.cancParada(FTblFolha.Rows.Count, true)) {
                    frmPrincipal.FAuxAguard = "";
                    FCancProcFol = true;
                    classes.utils.limpProgThr(lbTAgu);
                }
            }
        }

        /// <summary>
        /// Columns for the error report: link code and message, filled in that order by
        /// finalizProc.
        /// </summary>
        private void addColTblErro(ref DataTable tblComErr) {
            tblComErr.Columns.Add("MATRICULA");
            tblComErr.Columns.Add("MENSAGEM");
        }
        /// <summary>
        /// Runs once after all processing ends. Error rows are copied before FTblFolha is disposed.
        /// Cached tables or the second-link reprocessing are then finished, and destination links
        /// are calculated. Logging and memory variables are reset, and any errors are shown in a
        /// report.
        /// </summary>
        private void finalizProc() {
            this.Enabled = true;
            classes.utils.finalParada();
            DataTable tblErroMat = new DataTable();
            if (comum.Funcoes.columExist(FTblFolha, "TEM_ERRO")) {
                DataRow[] linhasErr = FTblFolha.Select("TEM_ERRO = '1'");
                if (linhasErr.Length > 0) {
                    addColTblErro(ref tblErroMat);
                    foreach (DataRow linhasErro in linhasErr) {
                        tblErroMat.Rows.Add(linhasErro["CODIG_VINCU"].ToString(), linhasErro["MSG_ERRO"].ToString());
                    }
                }
            }
            // The new path only needs its DSMemor2 cache released. The older path reprocesses
            // second links through reproc2Vincul using FTblFolha, which must therefore still exist
            // here.
            if (taLiberProcNew(0))
                finalProcNew();
            else
                folha.reproc2Vincul(FTblFolha);
            //Processando eventos destinados
            classes.utils.inicParada("Processando eventos destinados...");
            folha.setTblVincDest();
            int tempSuspLogFol = 0;
            // folha.setTblVincDest runs first. The destination list is then read back from the
            // in-memory XML, and an empty string skips the loop.
            string xmlVDest = infoBD.frmPrin.getXMLMemor(Folha.getNomVarSVDest(), ref tempSuspLogFol);
            if (!xmlVDest.Equals("")) {
                System.Data.DataSet vincDestinos = comum.Funcoes.getDsXML(xmlVDest);
                ServiVincul tSDest;
                // Each destination link from MATRI_DESTI is loaded by key and calculated once more
                // against the current folha, with naoProcCxFPZ false.
                foreach (DataRow linDest in vincDestinos.Tables[0].Rows) {
                    classes.utils.cancParada(vincDestinos.Tables[0].Rows.Count, false);
                    tSDest = new ServiVincul();
                    tSDest.CodVincul.Value = linDest["MATRI_DESTI"].ToString();
                    tSDest.setVlrObjChave();
                    folha.Processar(tSDest, null, null, null, null, false);
                    tSDest = null;
                }
                vincDestinos.Dispose();
                vincDestinos = null;
            }
            classes.utils.finalParada();
            // Restores the logging user kept in FChavUsuarLog. SuspLog is cleared further down, so
            // logging resumes only after the temporary tables are cleaned.
            infoBD.ObjConexao.UsuarLog = FChavUsuarLog;
            folha.TblFerMes = null;
            carrListDetal();
            if (tabControl1.SelectedTab == tabAlterfolha) carrListFunc(null);

            FTblFolha.Dispose();
            FTblFolha = null;
            limpTempProcFol();//Para que chame o limpaTemporario( das variáveis na base)
            infoBD.frmPrin.remVlrVar("FOL_PROCESS");
            infoBD.frmPrin.remVlrVar("FOL_GERAL_MEM");
            infoBD.ObjConexao.SuspLog = false;
            frmPrincipal.FAuxAguard = "";
            // The report is shown only after all cleanup, so closing it leaves the form in its
            // finished state.
            if (tblErroMat.Rows.Count > 0) {
                Funcao.msgErroSimpl("Houve matrícula(s) com erro no processamento. Clique em Ok para exibi-la(s)!");
                frmCargo.exbRelFunc(tblErroMat, "Matrícula(s) com erro no processamento");
            }
            tblErroMat.Dispose();
            System.GC.Collect();
        }
        /// <summary>
        /// FCtaThread counts the running workers, and only the last one to finish triggers
        /// finalizProc.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            FCtaThread = FCtaThread - 1;
            if (FCtaThread <= 0) finalizProc();
        }

        /// <summary>
        /// Wires progress, cancellation and completion to this form's handlers. The worker is
        /// already running when it is returned, with parametro handed to procTBL_DoWork as
        /// e.Argument.
        /// </summary>
        private BackgroundWorker getBkWorkProcFol(object parametro) {
            //1 - Declare an instance of BackgroundWorker
            BackgroundWorker bw = new BackgroundWorker();
            //2 - set the option to True to report progress
            bw.WorkerReportsProgress = true;
            //3 - set the option to True to allow cancellation
            bw.WorkerSupportsCancellation = true;
            //4 - Now we assign a method/function to be invoked in the backgroud using the DoWork() event of the instance of BackgroudWorker
            bw.DoWork += new DoWorkEventHandler(procTBL_DoWork);
            //5 - Assign a method/function that will be invoked on the progress change event of the BackgroudWorker
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            //6 - Assign a method/function that will be invoked on the completion of the operation of the BackgroudWorker
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            //5 - Call the RunWorkerAsync() method to invoke the task in the background
            bw.RunWorkerAsync(parametro);
            return bw;
        }

        /// <summary>
        /// On first use, loads eight lookup tables into DSMemor2, where INFMEMOR2 and SQLMEMOR2 are
        /// paired by index and must keep the same order and length. It then runs ProcessFol with up
        /// to four attempts. Each link left in tblComErro is redone with its own summary, and the
        /// whole call repeats with ehReproc true while any run reports PrecisReproc.
        /// </summary>
        public static void processNEW(Folha objFolha, ServiVincul sv, int codResum, Boolean ehProcPrinc, ref string msgErr, bool ehReproc, Boolean soAttBases) {
            if (infoBD.frmPrin.DSMemor2 == null) {
                infoBD.frmPrin.DSMemor2 = new DataSet();
                // DUPLO_VINCU lists active links of every server that has more than one active
                // link, leaving out FUNCA_SERVI 999999.
                string[] INFMEMOR2 = { "CARGO", "CARGO_NIVEL", "CONF_EXTRAS", "ITENS_PROGR", "ITENS_PROGR2", "NIVEL", "TIPO_EVENTO", "DUPLO_VINCU" };
                string[] SQLMEMOR2 = {"select C.*, CS.INICI_SALAR, CS.VALOR_SALAR from CARGO C left join CARGO_SALARIO CS on C.CODIG_CARGO = CS.CODIG_CARGO order by CS.INICI_SALAR",
                                    "select * from CARGO_NIVEL",
                                    "select * from CONF_EXTRAS",
                                    "select IT.*, P.COMPO_PROGR from ITENS_PROGR IT join PROGRESSAO P on IT.CODIG_PROGR = P.CHAVE_PROGR order by IT.CODIG_PROGR, IT.ANOS_PROGR",
                                    "select IT.* from ITENS_PROGR IT join PROGRESSAO P on IT.CODIG_PROGR = P.CHAVE_PROGR order by IT.CODIG_PROGR, IT.ANOS_PROGR",
                                    "select N.*, NS.INICI_SALAR, NS.VALOR_SALAR from NIVEL N join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL order by NS.INICI_SALAR",
                                    "select TP.*, SYRELIN.FORMU_RPMEV from TIPO_EVENTO TP join RPM_EVENTO SYRELIN on TP.EVVIN_TIPEV = SYRELIN.CODIG_RPMEV order by TP.CODIG_TIPEV",
                                    "select SV.CODIG_SERVI, SV.CODIG_VINCU, SV.VINCU_PRINC from SERVI_VINCU SV "+
                                    "where SV.SITUA_SERVI = '1' and SV.FUNCA_SERVI <> 999999 "+
                                    "and SV.CODIG_SERVI in (select SV2.CODIG_SERVI from SERVI_VINCU SV2 where SV2.SITUA_SERVI = '1' and SV2.FUNCA_SERVI <> 999999 group by SV2.CODIG_SERVI having count(SV2.CODIG_VINCU) > 1) order by SV.CODIG_SERVI"};
                for (int atuaMemor2 = 0; atuaMemor2 < INFMEMOR2.Length; atuaMemor2 = atuaMemor2 + 1) {
                    DataSet tempAuxDBMemo2 = classes.infoBD.ObjConexao.getDataSet(SQLMEMOR2[atuaMemor2], ref infoBD.Conn);
                    ProcessFol.addTblDsMemor(tempAuxDBMemo2.Tables[0].DefaultView.ToTable(), INFMEMOR2[atuaMemor2]);
                    tempAuxDBMemo2.Dispose();
                }
            }

            DataTable tblComErro = new DataTable();
            string msgErrThread = "";
            ProcessFol tempProcFol = new ProcessFol(objFolha, sv, ref tblComErro, codResum, ehReproc);
            Boolean ehOK = false;
            // At most four attempts are made, with a one-second pause after every failure. When
            // all fail, about four seconds are spent waiting.
            for (int atuaTent = 0; atuaTent < 4; atuaTent = atuaTent + 1) {
                ehOK = tempProcFol.Processar(ref msgErr, soAttBases);
                if (ehOK) {
                    break;
                } else {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            // A failure that left msgErr empty gets a generic text, so the caller always sees an
            // error for a failed run.
            if (!ehOK && msgErr.Equals(""))
                msgErr = "Erro desconhecido no processamento";
            Boolean ehRepr = tempProcFol.PrecisReproc;
            if (!msgErr.Equals(""))
                msgErrThread = msgErr.ToString();
            tempProcFol = null;
            if (tblComErro.Rows.Count > 0) {
                int curAux = 1;
                DataTable nTblComErr = null;
                foreach (DataRow linErro in tblComErro.Rows) {
                    ehOK = false;
                    ServiVincul svThread = new ServiVincul();
                    svThread.CodVincul.Value = linErro["CODIG_VINCU"].ToString();
                    svThread.setVlrObjChave();
                    // Each listed link is rerun with the summary code from its CODIG_RESUM column,
                    // using the same Folha and ehReproc flag as the main run.
                    tempProcFol = new ProcessFol(objFolha, svThread, ref nTblComErr, Funcoes.StrToInt(linErro["CODIG_RESUM"].ToString()), ehReproc);

                    for (int atuaTent = 0; atuaTent < 4; atuaTent = atuaTent + 1) {
                        ehOK = tempProcFol.Processar(ref msgErr, soAttBases);
                        if (ehOK) {
                            break;
                        } else {
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    if (!ehOK && msgErr.Equals(""))
                        msgErr = "Erro desconhecido no processamento";
                    // ehRepr stays true once any run has asked for reprocessing.
                    if (!ehRepr)
                        ehRepr = tempProcFol.PrecisReproc;
                    svThread = null;
                    // The first error is kept as is, and later ones are appended as " e matricula
                    // (123 com o erro: X)".
                    if (!msgErr.Equals(""))
                        if (msgErrThread.Equals(""))
                            msgErrThread = msgErr.ToString();
                        else
                            msgErrThread = msgErrThread + " e matricula (" + linErro["CODIG_VINCU"].ToString() + " com o erro: " + msgErr.ToString() + ")";
                    tempProcFol = null;
                    curAux = curAux + 1;
                }
                nTblComErr.Dispose();
                frmPrincipal.FAuxAguard = ""; //Para mostrar o aguarde(Cálculo de Tempo Restante)
            }
            // The recursion ends only when a pass completes with no ProcessFol reporting
            // PrecisReproc.
            if (ehRepr)
                processNEW(objFolha, sv, codResum, ehProcPrinc, ref msgErr, true, soAttBases);
            // Calls not marked as the main process release the cache here. For the main process,
            // finalizProc releases it after all workers end.
            if (!ehProcPrinc) {
                finalProcNew();
            }
        }
        /// <summary>
        /// Disposing and nulling DSMemor2 makes the next processNEW reload every lookup table from
        /// the database.
        /// </summary>
        private static void finalProcNew() {
            //Para nao dar erro ao carregar a tela depois que terminar o processamento
            if (infoBD.frmPrin.DSMemor2 != null) infoBD.frmPrin.DSMemor2.Dispose();
            infoBD.frmPrin.DSMemor2 = null;
        }
        /// <summary>
        /// The new path applies only to sheets with Tipo "1" and SubTipo "1" whose FolVazia is not
        /// "1".
        /// </summary>
        public static Boolean libProcNew(Folha fol) {
            //Se for folha normal e não for primeiro processamento
            return fol.Tipo.Value.ToString().Equals("1") && fol.SubTipo.Value.ToString().Equals("1") && (!fol.FolVazia.Value.ToString().Equals("1"));
        }
        /// <summary>
        /// Requires the FEhProcessN form flag, then applies libProcNew to the current folha.
        /// </summary>
        private Boolean taLiberProcNew(int chavRF) {
            if (!FEhProcessN) return false;
            return libProcNew(folha);
        }
    }
}
