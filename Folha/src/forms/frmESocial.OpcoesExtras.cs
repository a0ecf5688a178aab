/*
 * Handles the eSocial screen's extra-options button for the event code in the selected row of
 * listTbl. It enables the six options of frmOpcoes6 by testing that code against pipe-delimited
 * lists, preselects the first enabled one and runs the chosen action: a CPF search in sent XMLs,
 * forced inclusion, rectification, marking for exclusion, synchronization, or a further frmOpcoes4
 * menu. Most actions either pick one record through Consultar and chavNula, or build a batch table
 * from the shared advanced filter or a spreadsheet. A batch runs in a cancellable wait loop that
 * counts successes and collects errors into a report. Paths that refresh on their own, or that
 * return early, skip the final prompt to reload the list through carrList.
 */
#pragma warning disable BC40000

using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;


using comum;

using Folha.classes;

using static Componentes.SYRELIN.Bases.Funcao;
using static global::Folha.classes.infoBD;
using static global::Folha.classes.utils;

namespace Folha.forms;

public partial class frmESocial : frmDialogo {
    /// <summary>
    /// Needs a current row in listTbl that has CODIGO and RETIFICAR cells. If CurrentRow is null,
    /// reading the first cell throws before any dialog is built.
    /// </summary>
    private void btnOpcoesExrras_Click(object sender, EventArgs e) {
        listTbl.Focus();
        // Event codes can carry suffixes, such as S-2299-S or S-2230-R. The lists below name those
        // suffixed codes explicitly when they take part.
        string sCodTabEsoc = listTbl.CurrentRow.Cells["CODIGO"].Value.ToString();

        /* OPÇÕES DISPONÍVEIS */
        bool eSocIsDemons = sCodTabEsoc.StartsWith("S-120") || sCodTabEsoc.Equals("S-1210");
        // True for S-2230, S-2230-R, S-2231 and S-2231-R. These codes get their own branches that
        // call forcarChavExtra.
        bool eSocIsUserStatus = sCodTabEsoc.StartsWith("S-223");

        // Each radio button gets a label built from the code and an Enabled flag. The flag is the
        // result of a membership test, ORed with the family flags above.
        frmOpcoes6 fOpcoes6 = new();
        fOpcoes6.rbOpcao_1.Text = "Buscar envio(s) de um CPF em XMLs da tabela: " + sCodTabEsoc;
        // Wrapping the code in pipes makes the test match whole entries only. "|S-2299|" matches,
        // but a code such as "S-229" yields "|S-229|", which is not a substring of the list. The
        // non-short-circuit | gives the same result as || here because every operand is a plain
        // bool.
        fOpcoes6.rbOpcao_1.Enabled = "|S-1210|S-2200|S-2299|S-2299-S|S-2399|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|") | eSocIsDemons | eSocIsUserStatus;

        fOpcoes6.rbOpcao_2.Text = "Forçar a inclusão de um item na tabela: " + sCodTabEsoc;
        // S-1010 and S-2205 can be forced into inclusion but cannot be searched by CPF. S-2240 is
        // accepted through this list, even though its branch below tests the code with StartsWith.
        fOpcoes6.rbOpcao_2.Enabled = "|S-1010|S-2200|S-2205|S-2220|S-2240|S-2300|S-2299|S-2299-S|S-2399|S-2400|".Contains("|" + sCodTabEsoc + "|") | eSocIsDemons | eSocIsUserStatus;

        fOpcoes6.rbOpcao_3.Text = "Retificação de registro para o evento " + sCodTabEsoc;
        // S-2410 is enabled for option 3. Its label is then replaced, because its branch rebuilds
        // benefit records instead of marking a rectification.
        fOpcoes6.rbOpcao_3.Enabled = "|S-1010|S-2200|S-2220|S-2240|S-2300|S-2400|S-2410|S-2299|S-2299-S|S-2399|".Contains("|" + sCodTabEsoc + "|") | eSocIsDemons | eSocIsUserStatus;
        if (sCodTabEsoc.Equals("S-2410")) {
            fOpcoes6.rbOpcao_3.Text = "Atualizar dados do Cadastro de Benefício a ser enviado";
        }

        fOpcoes6.rbOpcao_4.Text = "Marcar para exclusão da base de dados do Esocial (" + sCodTabEsoc + ")";
        // The user-status flag is not ORed in here. S-2230, S-2231 and their -R variants are
        // enabled only because the list names them.
        fOpcoes6.rbOpcao_4.Enabled = "|S-1010|S-2200|S-2220|S-2230|S-2230-R|S-2231|S-2231-R|S-2240|S-2299|S-2299-S|S-2399|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|") | eSocIsDemons;

        // StartsWith("S-1210") selects the payment month field edtMes1210. Every other code shows
        // the reference month from edtMes1200.
        if (sCodTabEsoc.StartsWith("S-1210")) {
            fOpcoes6.rbOpcao_5.Text = "Sincronizar folha c/ XML para " + sCodTabEsoc + " Pagamento: " + edtMes1210.Text;
        } else {
            fOpcoes6.rbOpcao_5.Text = "Sincronizar folha c/ XML para " + sCodTabEsoc + " Referencia: " + edtMes1200.Text;
        }

        // For codes outside the S-120x/S-1210 family, the competence label set just above is
        // overwritten. Only the payroll family keeps a month in the text.
        if (!eSocIsDemons) {
            fOpcoes6.rbOpcao_5.Text = "Sincronizar cadastro com os recibos dos XMLs para " + sCodTabEsoc;
        }

        // No condition ever sets option 6's Enabled property, so it keeps whatever frmOpcoes6
        // defines.
        fOpcoes6.rbOpcao_5.Enabled = "|S-2200|S-2299|S-2299-S|S-2399|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|") | eSocIsDemons | eSocIsUserStatus;

        // A RETIFICAR value of "1" later decides whether option 6's first entry becomes "remove
        // the rectification request". It also decides whether that entry acts on every row of
        // getTblExib.
        bool bJaEnciados = listTbl.CurrentRow.Cells["RETIFICAR"].Value.ToString().Equals("1");

        fOpcoes6.rbOpcao_6.Text = "Outras opções";

        // bOptTrue latches once an enabled option has been found during preselection. bNotRefr is
        // set by branches that already reload the list or that failed, and it suppresses the
        // closing refresh prompt.
        bool bOptTrue = false;
        bool bNotRefr = false;

        /* CASO ALGO JÁ FOI IDENTIFICADO */
        if (fOpcoes6.rbOpcao_1.Enabled == false && !bOptTrue) fOpcoes6.rbOpcao_2.Checked = true;
        else bOptTrue = true;

        if (fOpcoes6.rbOpcao_2.Enabled == false && !bOptTrue) fOpcoes6.rbOpcao_3.Checked = true;
        else bOptTrue = true;

        if (fOpcoes6.rbOpcao_3.Enabled == false && !bOptTrue) fOpcoes6.rbOpcao_4.Checked = true;
        else bOptTrue = true;

        if (fOpcoes6.rbOpcao_4.Enabled == false && !bOptTrue) fOpcoes6.rbOpcao_5.Checked = true;
        else bOptTrue = true;

        if (fOpcoes6.rbOpcao_5.Enabled == false && !bOptTrue) fOpcoes6.rbOpcao_6.Checked = true;
        else bOptTrue = true;

        // Every action runs only on OK. Cancelling goes straight to Dispose without the refresh
        // prompt.
        if (fOpcoes6.ShowDialog() == DialogResult.OK) {
            if (fOpcoes6.rbOpcao_1.Checked) {
                /* BUSCAR ID DE ENVIO DE UM CPF */

                Servidor servidor = new();
                // Consultar("") is used throughout to obtain one record. The chavNula test after
                // it decides whether anything was chosen, and nothing runs when it returns true.
                servidor.Consultar("");

                // wClausAdic stays empty unless the code belongs to the payroll family and the
                // user limits the search to the current competence.
                if (!chavNula(servidor)) {
                    string wClausAdic = "";
                    if (eSocIsDemons) {
                        if (msgYesNo("Deseja buscar apenas na competência atual?")) {
                            // S-1210 filters on COMPE_PGTO using the payment month. Other S-120x
                            // codes filter on COMPE_REMUN using the reference month.
                            // ajustCompEsocial is called first, with the exact code for S-1210 and
                            // with the prefix "S-120" otherwise.
                            if (sCodTabEsoc.Equals("S-1210")) {
                                ajustCompEsocial(sCodTabEsoc);
                                wClausAdic = "ES.COMPE_PGTO = '" + getCptNumeric(edtMes1210.Text) + "'";
                            } else {
                                ajustCompEsocial("S-120");
                                wClausAdic = "ES.COMPE_REMUN = '" + getCptNumeric(edtMes1200.Text) + "'";
                            }
                        }
                    }

                    /* DATA_ESOCI, TABEL_ESOCI, PROTO_ESOCI, CODIG_ESOCI, RECIB_ESOCI, 
					 * AMBIE_ESOCI, SITUA_ESOCI, AVULS_ESOCI  */
                    utils.inicParada("Aguarde, buscando os arquivos XMLs...");
                    // Reads the stored sends of the current institution (FInsti.Chave) for this
                    // table, limited to SITUA_ESOCI '2'. The ORDER BY lists the newest date first
                    // and breaks ties by the highest CODIG_ESOCI.
                    string sSql = "select ES.DATA_ESOCI, ES.TABEL_ESOCI, ES.PROTO_ESOCI, ES.CODIG_ESOCI, ES.RECIB_ESOCI, " +
                        "ES.AMBIE_ESOCI, ES.SITUA_ESOCI, ES.AVULS_ESOCI from ESOCIAL ES where ES.CODIG_INSTI = " +
                        "'" + FInsti.Chave.Value.ToString() + "' and ES.SITUA_ESOCI = '2' and ES.TABEL_ESOCI = '" + sCodTabEsoc + "'";
                    // The optional competence clause is joined with AND only when it was set. This
                    // keeps the WHERE clause valid when it is empty.
                    if (!wClausAdic.Equals("")) sSql += " and " + wClausAdic;
                    sSql += " order by DATA_ESOCI desc, CODIG_ESOCI desc";

                    // The query runs on the shared connection infoBD.Conn, which is passed by
                    // reference.
                    DataSet ds = ObjConexao.getDataSet(sSql, ref global::Folha.classes.infoBD.Conn);
                    DataTable tblXMLEnvRet;
                    string sErro = "", matricula;
                    DataTable tblRel = new();

                    // The report has one row per CPF match inside a lot, not one row per send. A
                    // single lot can therefore contribute several rows.
                    tblRel.Columns.Add("DATA");
                    tblRel.Columns.Add("LOTE");
                    tblRel.Columns.Add("MATRICULA");
                    tblRel.Columns.Add("PROTOCOLO");
                    tblRel.Columns.Add("RECIBO");
                    tblRel.Columns.Add("OBSERVACAO");
                    string wFiltroCPF;
                    // FAuxAguard shows the table and the send date while the wait indicator runs.
                    // When cancParada reports a cancel, the loop stops, but the rows found so far
                    // are still reported below.
                    foreach (DataRow row in ds.Tables[0].Rows) {
                        frmPrincipal.FAuxAguard = row["TABEL_ESOCI"].ToString() + " em " + Funcoes.StrToDate(row["DATA_ESOCI"].ToString()).ToString("dd/MM/yyyy");
                        if (cancParada(ds.Tables[0].Rows.Count, true)) {
                            break;
                        }

                        // getTblEnvRetorn loads the return table of the current send. The same
                        // sErro variable is passed by reference on every iteration.
                        tblXMLEnvRet = getTblEnvRetorn(row["CODIG_ESOCI"].ToString(), row["TABEL_ESOCI"].ToString(), true, ref sErro);
                        // Lots whose return table has no CPF column are skipped entirely. The CPF
                        // filter would fail on them.
                        if (Funcoes.columExist(tblXMLEnvRet, "CPF")) {
                            wFiltroCPF = servidor.Cpf.Value.ToString();

                            /* filtrar lote */
                            DataRow[] filtrados = tblXMLEnvRet.Select("CPF = '" + wFiltroCPF + "'");
                            foreach (DataRow registro in filtrados) {
                                // Lots without a MATRICULA column still produce rows, with the
                                // literal "NAO CONSTA" in its place.
                                if (Funcoes.columExist(tblXMLEnvRet, "MATRICULA")) matricula = registro["MATRICULA"].ToString();
                                else matricula = "NAO CONSTA";
                                // The return table must also contain RECIBO, COD_RET and
                                // OBSERVACAO. The last report column joins COD_RET and OBSERVACAO
                                // with a space.
                                tblRel.Rows.Add(
                                    Funcoes.StrToDate(row["DATA_ESOCI"].ToString()).ToString("dd/MM/yyyy"),
                                    row["CODIG_ESOCI"].ToString(),
                                    matricula,
                                    row["PROTO_ESOCI"].ToString(),
                                    registro["RECIBO"].ToString(),
                                    registro["COD_RET"].ToString() + " " + registro["OBSERVACAO"].ToString()
                                );
                            }
                        }
                        // Each return table is disposed inside the loop, so only one lot's table
                        // is held at a time.
                        tblXMLEnvRet.Dispose();
                    }
                    ds.Dispose();
                    // The wait indicator and its label are cleared before the report or the error
                    // message is shown, so neither stays on screen over the result.
                    utils.finalParada();
                    frmPrincipal.FAuxAguard = "";
                    // An empty result gives a single error message. It covers both no stored sends
                    // and no lot containing this CPF.
                    if (tblRel.Rows.Count > 0) {
                        frmCargo.exbRelFunc(tblRel, "Envios finalizados de " + servidor.Nome.Value.ToString());
                    } else msgErroSimpl("Nenhum arquivo XML de envio foi localizado para esse servidor nesse computador!");
                    tblRel.Dispose();
                }
                servidor = null;
            } else if (fOpcoes6.rbOpcao_2.Checked) {
                /* FORÇAR A INCLUSÃO DO S-1010 INDIVIDUALMENTE 	/ (F)	/	 1 ..... "|S-1010|S-2200|S-2205|"
				*  FORÇAR A INCLUSÃO DO S-2200 INDIVIDUALMENTE 	/			/	 "|S-2200|S-2300|S-2400|"
				*  FORÇAR A INCLUSÃO DO S-2205 INDIVIDUALMENTE 	/			/	 1 ..... "|S-2205|S-2220|S-2240|S-2299|S-2399|"
				*  MARCAR EVENTO S-2220 			 					/			/		   "|S-2220|" */

                string sData_2205 = "";

                /* Perguntar a data sempre para o 2205 */
                if (sCodTabEsoc.Equals("S-2205")) sData_2205 = inputQuery("Informe a data padrão da alteração para constar no arquivo:(opcional)", DateTime.Now.ToString("dd/MM/yyyy"));

                // sData_2205 is asked for only when the code is S-2205, with today's date offered
                // as the default. Every later call passes it through Funcoes.StrToDateDef, so for
                // other codes it stays empty. S-1010 then opens a two-option menu instead of
                // asking for a servant.
                if (sCodTabEsoc.Equals("S-1010")) {
                    /* FORÇAR A INCLUSÃO DO S-1010 INDIVIDUALMENTE 	/ (F)	/	 1 ..... "|S-1010|S-2200|" */
                    frmOpcoes fOpcoes = new();
                    fOpcoes.rbOpcao_1.Text = "Incluir um evento individualmente";
                    fOpcoes.rbOpcao_2.Text = "Liberar todos os eventos para inclusão no eSocial";
                    if (fOpcoes.ShowDialog() == DialogResult.OK) {
                        // Option 1 clears RECIB_ESOCI for the one TIPO_EVENTO row that was picked.
                        // Option 2 clears it for every TIPO_EVENTO row, with no WHERE clause,
                        // after one confirmation.
                        if (fOpcoes.rbOpcao_1.Checked) {
                            TipoEvento bTipoEvento = new();
                            bTipoEvento.Consultar("");
                            if (!chavNula(bTipoEvento)) {
                                if (msgYesNo("Deseja mesmo liberar o evento: " + bTipoEvento.Nome.Value.ToString() + " para envio ao eSocial?")) {
                                    _ = bTipoEvento.ExecBco.alterBD("update TIPO_EVENTO set RECIB_ESOCI = null where CODIG_TIPEV = '" + bTipoEvento.Chave.Value.ToString() + "'");
                                }
                            }
                            bTipoEvento = null;
                        } else if (fOpcoes.rbOpcao_2.Checked) if (msgYesNo("Deseja mesmo liberar todos os eventos para envio ao eSocial?")) FInsti.ExecBco.alterBD("update TIPO_EVENTO set RECIB_ESOCI = null");
                    }
                    // The sub-dialog is disposed whether or not anything was changed.
                    fOpcoes.Dispose();
                } else if (sCodTabEsoc.Equals("S-2220")) {
                    /* MARCAR EVENTO S-2220 			 					/			/		   "|S-2220|" */

                    Servidor sServidor = new();
                    // For S-2220 a servant is picked first, and the health-monitoring list is then
                    // opened for that servant's Matricula.
                    sServidor.Consultar("");
                    if (!chavNula(sServidor)) {
                        // The list's retify button is relabelled so that confirming it means "mark
                        // for sending". The rectification branch further down opens the same list
                        // without this relabel.
                        frmListMonitSaude bfListMonitSaude = new("2", sServidor.Matricula.Value.ToString()) {
                            btnRetificar = { Text = "Marcar selecionado para envio" }
                        };
                        if (bfListMonitSaude.ShowDialog() == DialogResult.OK) {
                            MonSaudeTrab mMonitSaude = new();

                            // Only the key CODIG_MONSA is copied from the selected grid row.
                            // setVlrObjChave is then called before any field changes, so the
                            // update built by montSQLAlterObj addresses that record.
                            mMonitSaude.fieldByName("CODIG_MONSA").Value = bfListMonitSaude.lista.CurrentRow.Cells["CODIG_MONSA"].Value.ToString();
                            mMonitSaude.setVlrObjChave();

                            // Blanking RECIB_ESOCI and IDENT_ENVIO together makes the record look
                            // unsent again, so it is offered for inclusion.
                            mMonitSaude.fieldByName("RECIB_ESOCI").Value = "";
                            mMonitSaude.fieldByName("IDENT_ENVIO").Value = "";
                            // ExecBco.alterBD runs the UPDATE built from the object. Its return
                            // value is ignored here.
                            mMonitSaude.ExecBco.alterBD(mMonitSaude.montSQLAlterObj(mMonitSaude));

                            mMonitSaude = null;
                        }
                        bfListMonitSaude.Dispose();
                    }
                    sServidor = null;
                } else if (sCodTabEsoc.StartsWith("S-2240")) {
                    /* MARCAR EVENTO S-2240 			 					/			/		   "|S-2240|" */
                    Servidor sServidor = new();
                    sServidor.Consultar("");
                    if (!chavNula(sServidor)) {
                        // frmListCatAgNociv takes the Matricula first and "2" second, which is the
                        // reverse of frmListMonitSaude's argument order.
                        frmListCatAgNociv bfListCatAgNociv = new(sServidor.Matricula.Value.ToString(), "2") {
                            btnRetificar = { Text = "Marcar selecionado para envio" }
                        };
                        if (bfListCatAgNociv.ShowDialog() == DialogResult.OK) {
                            CatAgentNociv mCatAgentNociv = new();

                            // Same pattern as the S-2220 branch: set the key CODIG_AGNOC, call
                            // setVlrObjChave, blank the receipt and the send id, then write the
                            // update.
                            mCatAgentNociv.fieldByName("CODIG_AGNOC").Value = bfListCatAgNociv.lista.CurrentRow.Cells["CODIG_AGNOC"].Value.ToString();
                            mCatAgentNociv.setVlrObjChave();

                            mCatAgentNociv.fieldByName("RECIB_ESOCI").Value = "";
                            mCatAgentNociv.fieldByName("IDENT_ENVIO").Value = "";
                            mCatAgentNociv.ExecBco.alterBD(mCatAgentNociv.montSQLAlterObj(mCatAgentNociv));

                            mCatAgentNociv = null;
                        }
                        bfListCatAgNociv.Dispose();
                    }
                    sServidor = null;
                } else if (eSocIsUserStatus) {
                    /* FORÇAR A INCLUSÃO DO S-2230 / S-2231 INDIVIDUALMENTE */

                    forcarChavExtra(sCodTabEsoc);

                } else {
                    /* FORÇAR A INCLUSÃO DO S-2200 INDIVIDUALMENTE 	/			/	 "|S-2200|S-2300|S-2400|" */
                    /* FORÇAR A INCLUSÃO DO S-2205 INDIVIDUALMENTE 	/			/	 1 ..... "|S-2205|S-2220|S-2240|S-2299|S-2399|"
					*  MARCAR RESCISÃO P/ INCLUSÃO COM FILTRO		/			/	 2 ..... "|S-2299|S-2399|"
					*  MARCAR RESCISÃO P/ INCLUSÃO NORMAL			/			/	 1 ..... "|S-2299|S-2399|" */

                    bool bIsTermFor = false;
                    // bIsTermSem covers S-2299, S-2299-S and S-2399. It switches both the
                    // individual lookup (Rescisao instead of Servidor) and the filter query
                    // (restricted to terminations in the reference month).
                    bool bIsTermSem = sCodTabEsoc.StartsWith("S-2299") || sCodTabEsoc.Equals("S-2399");
                    frmOpcoes3 fOpcoes3 = new();
                    fOpcoes3.rbOpcao_1.Text = "Marcar para inclusão individualmente";
                    fOpcoes3.rbOpcao_2.Text = "Incluir com filtro e posterior seleção";

                    // For terminations the filter option names the reference month, because the
                    // filter adds a date range for that month.
                    if (bIsTermSem) fOpcoes3.rbOpcao_2.Text = "Incluir rescisões do mês " + edtMes1200.Text + " com filtro e seleção";
                    fOpcoes3.rbOpcao_3.Text = "Utilizar uma planilha excel contendo a coluna Matricula";

                    if (fOpcoes3.ShowDialog() == DialogResult.OK) {
                        Servidor sServidor = null;
                        // bIsTermFor stays false on the individual path. That path then falls
                        // through to the closing refresh prompt unless bNotRefr was set.
                        if (fOpcoes3.rbOpcao_1.Checked) {
                            if (bIsTermSem) {
                                // Terminations are picked as Rescisao records, and their CodVincul
                                // is what limpServParaEnvio receives.
                                Rescisao rResc = new();
                                rResc.Consultar("");
                                if (!chavNula(rResc)) {
                                    if (msgYesNo("Deseja mesmo liberar a rescisão da matrícula: " + rResc.CodVincul.Value.ToString() + " para envio ao eSocial?")) {
                                        string sErro = "";
                                        bNotRefr = true;
                                        // bNotRefr is set before the call because carrList already
                                        // runs here when limpServParaEnvio returns true. Any error
                                        // text is shown even when the call returned true.
                                        if (limpServParaEnvio(rResc.CodVincul.Value.ToString(), sCodTabEsoc, ref sErro, Funcoes.StrToDateDef(sData_2205))) carrList();
                                        if (!sErro.Equals("")) msgErroSimpl(sErro);
                                    }
                                }
                                rResc = null;
                            } else { /* SERVIDOR 2200 e TERMINO FOR */
                                // This path also serves S-2200, S-2205, S-2300, S-2400 and the
                                // payroll family.
                                sServidor = new Servidor();
                                sServidor.Consultar("");
                                if (!chavNula(sServidor)) {
                                    // Non-payroll codes clear the servant's data for sending by
                                    // Matricula. Payroll codes instead call setRemunAddOuRetif
                                    // with the CPF and false, where the rectification option
                                    // passes true.
                                    if (!eSocIsDemons) {
                                        string sErro = "";
                                        bNotRefr = true;
                                        if (limpServParaEnvio(sServidor.Matricula.Value.ToString(), sCodTabEsoc, ref sErro, Funcoes.StrToDateDef(sData_2205))) carrList();
                                        if (!sErro.Equals("")) msgErroSimpl(sErro);
                                    } else {
                                        string sErro = "";
                                        string sCompt = edtMes1200.Text;
                                        // S-1210 uses the payment month. All other payroll codes
                                        // use the reference month.
                                        if (sCodTabEsoc.StartsWith("S-1210")) sCompt = edtMes1210.Text;

                                        // bNotRefr is not set on this path, so the closing refresh
                                        // prompt still appears.
                                        setRemunAddOuRetif(sCompt, sServidor.Cpf.Value.ToString(), false, ref sErro, sCodTabEsoc);
                                        if (!sErro.Equals("")) msgErroSimpl(sErro);
                                    }
                                }
                                sServidor = null;
                            }
                        } else {
                            /* PARA BUSCAR A PARTIR DE UM FILTRO*/
                            bIsTermFor = true;
                            // Setting bIsTermFor makes the branch return after the batch. The
                            // batch asks about refreshing by itself, and only when something was
                            // marked.
                            DataTable wTblFilt = null;
                            if (fOpcoes3.rbOpcao_2.Checked) {
                                /* select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV 
								* left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX 
								* join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI 
								* join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR  
								* join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE */
                                string sSql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = " +
                                    "SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                                    "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE";
                                // In multi-employer eSocial mode the query also joins UN_GESTORA.
                                // A filter condition that references UG therefore resolves only in
                                // that mode.
                                if (global::Folha.classes.Empresa.EhMultESoc) sSql += " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                                string wFiltroData = "";
                                // For terminations the RESCISAO join is spliced in right after the
                                // FROM table through a string replace. The filter is then
                                // restricted to DATA_RESCI inside the reference month.
                                if (bIsTermSem) {
                                    sSql = sSql.Replace("from SERVI_VINCU SV", "from SERVI_VINCU SV join RESCISAO RC on SV.CODIG_VINCU = RC.CODIG_VINCU");
                                    // edtMes1200 must hold month/year so that prefixing "01/"
                                    // gives a parsable date.
                                    DateTime bDatIni = Funcoes.StrToDate("01/" + edtMes1200.Text);
                                    // One month is added to the first day and one day subtracted,
                                    // which gives the last day of that same month: day 28, 29, 30
                                    // or 31 as appropriate.
                                    DateTime bDatFin = bDatIni.AddMonths(1).AddDays(-1);
                                    // getFormDatSQL formats both ends for the database, and
                                    // BETWEEN includes both days.
                                    wFiltroData = "RC.DATA_RESCI between '" + FInsti.ExecBco.getFormDatSQL(bDatIni) + "' and '" + FInsti.ExecBco.getFormDatSQL(bDatFin) + "'";

                                }

                                // The filter form works on the shared frmPrin.AuxFiltAvanc. The
                                // WHERE text read below is therefore whatever that form left
                                // there, including conditions from earlier uses.
                                frmFilAvancado fFiltro = new(frmPrin.AuxFiltAvanc);
                                fFiltro.ChBxApenAtiv.Visible = false;
                                fFiltro.tabControl1.TabPages.Remove(fFiltro.tabAfast);
                                // Cancelling the filter leaves wTblFilt null, and nothing is
                                // processed.
                                if (fFiltro.ShowDialog() == DialogResult.OK) {

                                    // A non-empty user filter is used as is, with the termination
                                    // date range ANDed on. With no filter, terminations use only
                                    // the date range and all other codes fall back to
                                    // SV.SITUA_SERVI <> '2'.
                                    if (!frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals("")) {
                                        sSql += " where " + frmPrin.AuxFiltAvanc.SqlWher.Trim();
                                        if (bIsTermSem) sSql += " and " + wFiltroData;
                                    } else {
                                        if (bIsTermSem) sSql += " where " + wFiltroData;
                                        else sSql += " where SV.SITUA_SERVI <> '2'";

                                    }

                                    // The batch query runs only when addMatrMemoria(sSql) returns
                                    // true.
                                    if (addMatrMemoria(sSql)) {
                                        DataSet ds = ObjConexao.getDataSet(sSql, ref global::Folha.classes.infoBD.Conn);
                                        // remNaoChecado receives the dataset by reference together
                                        // with the key column CODIG_VINCU before the view is
                                        // copied.
                                        remNaoChecado(ref ds, "CODIG_VINCU");

                                        // DataView.ToTable copies the current view into a new
                                        // table, so the DataSet can be disposed right after.
                                        wTblFilt = ds.Tables[0].DefaultView.ToTable();
                                        ds.Dispose();
                                    }
                                }
                                fFiltro.Dispose();
                            } else if (fOpcoes3.rbOpcao_3.Checked) {
                                /* PARA BUSCAR A PARTIR DE UMA PLANILHA */
                                OpenFileDialog openFileDlg = new();
                                if (openFileDlg.ShowDialog() == DialogResult.OK) {
                                    // The spreadsheet must have a MATRICULA column. Otherwise the
                                    // table is dropped, and wTblFilt stays null so the batch is
                                    // skipped.
                                    wTblFilt = ModelPers.getTblExcel(openFileDlg.FileName);

                                    if (!Funcoes.columExist(wTblFilt, "MATRICULA")) {
                                        msgErroSimpl("O campo MATRICULA não foi encontrado na planilha!");
                                        wTblFilt.Dispose();
                                        wTblFilt = null;
                                    }
                                }
                                openFileDlg.Dispose();
                                openFileDlg = null;
                            }

                            // The batch processes either source. Rows from the filter carry
                            // CODIG_VINCU, and spreadsheet rows carry MATRICULA.
                            if (wTblFilt != null) {
                                utils.inicParada("Aguarde, gerando registros para inclusão...");
                                DataTable tbErros = new();
                                tbErros.Columns.Add("CPF");
                                tbErros.Columns.Add("NOME");
                                tbErros.Columns.Add("MENSAGEM");
                                int qtdMarcados = 0;
                                string sErro;

                                // Breaking on cancel still shows the counts and errors collected
                                // up to that row.
                                foreach (DataRow row in wTblFilt.Rows) {
                                    if (cancParada(wTblFilt.Rows.Count, true)) {
                                        break;
                                    }
                                    sServidor = new Servidor();
                                    // getServidor is looked up by CODIG_VINCU when the column
                                    // exists and by MATRICULA otherwise. Rows whose servant is not
                                    // found are skipped silently, because of the chavNula test.
                                    if (Funcoes.columExist(row, "CODIG_VINCU")) sServidor = sServidor.getServidor(row["CODIG_VINCU"].ToString());
                                    else sServidor = sServidor.getServidor(row["MATRICULA"].ToString());

                                    sErro = "";
                                    // The same split as the individual path: limpServParaEnvio for
                                    // non-payroll codes, setRemunAddOuRetif for payroll codes. The
                                    // month for setRemunAddOuRetif comes from edtMes1210 only for
                                    // S-1210.
                                    if (!chavNula(sServidor)) {
                                        if (!eSocIsDemons) {
                                            bNotRefr = true;
                                            _ = limpServParaEnvio(sServidor.Matricula.Value.ToString(), sCodTabEsoc, ref sErro, Funcoes.StrToDateDef(sData_2205));
                                        } else setRemunAddOuRetif(sCodTabEsoc.StartsWith("S-1210") ? edtMes1210.Text : edtMes1200.Text, sServidor.Cpf.Value.ToString(), false, ref sErro, sCodTabEsoc);
                                        // An error adds a row with the formatted CPF, the name and
                                        // the message. A success increments the count in a checked
                                        // context, which throws OverflowException past
                                        // int.MaxValue.
                                        if (!sErro.Equals("")) tbErros.Rows.Add(FmtCNPJ_CPF(sServidor.Cpf.Value.ToString()), sServidor.Nome.Value.ToString(), sErro);
                                        else qtdMarcados = checked(qtdMarcados + 1);
                                    }
                                    sServidor = null;
                                }
                                // The wait indicator is closed before any message box, so the
                                // summary is not hidden behind it.
                                utils.finalParada();
                                if (qtdMarcados == 0) {
                                    msgInfoSimpl("Nenhum CPF foi enviado para inclusão!");
                                } else {
                                    msgInfoSimpl("Quantidade de CPFs enviados para inclusão: " + qtdMarcados.ToString() + "!");
                                }
                                // Errors are shown in a report whose MENSAGEM column is widened to
                                // 900 and captioned "Mensagem de erro".
                                if (tbErros.Rows.Count > 0) {
                                    msgErroSimpl("Teve registro com erro e não foi enviado para inclusão. Clique em Ok para a exibição!");
                                    frmCargo.exbRelFunc(tbErros, "", true, [
                                        new ColReport() { FieldName = "MENSAGEM", Display = "Mensagem de erro", Tamanho = 900 }
                                    ]);
                                }
                                tbErros.Dispose();
                                wTblFilt.Dispose();
                                // The batch offers its own refresh, and only when at least one CPF
                                // was marked.
                                if (qtdMarcados > 0) if (msgYesNo("Deseja atualizar a listagem agora?")) carrList();
                            }
                        }
                    }
                    fOpcoes3.Dispose();
                    // Returning here skips the closing refresh prompt, which the batch has already
                    // handled.
                    if (bIsTermFor) return;
                }
            } else if (fOpcoes6.rbOpcao_3.Checked) {
                /* S-2220 ou S-2299 ou S-2200 */
                string sOpcTipoRet = "1";
                // Only the payroll family and S-2200, S-2300 and S-2400 get the choice between
                // individual, filter and spreadsheet. All other codes go straight to their own
                // individual branch with sOpcTipoRet "1".
                bool bIsS2200 = eSocIsDemons || "|S-2200|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|");
                DataTable wTblFilt = null;
                // bPerguntRetif stays true unless "individual" is picked in the sub-dialog. The
                // payroll and S-2200 branches use it to return after a batch or after a cancelled
                // filter.
                bool bPerguntRetif = true;

                // sOpcTipoRet records the choice: "1" individual, "2" filter, "3" spreadsheet, and
                // empty when the sub-dialog is cancelled.
                if (bIsS2200) {
                    frmOpcoes3 fOpcoes3 = new();
                    fOpcoes3.rbOpcao_1.Text = "Retificar individualmente";
                    fOpcoes3.rbOpcao_2.Text = "Retificar com filtro e posterior seleção";
                    fOpcoes3.rbOpcao_3.Text = "Utilizar uma planilha excel contendo a coluna CPF";

                    if (fOpcoes3.ShowDialog() == DialogResult.OK) {
                        // Choosing "individual" clears bPerguntRetif, so the S-2200 branch goes on
                        // to its single lookup after the batch block.
                        if (fOpcoes3.rbOpcao_1.Checked) bPerguntRetif = false;
                        else if (fOpcoes3.rbOpcao_2.Checked) {
                            sOpcTipoRet = "2";
                            string sSql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = " +
                                "SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                                "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE";
                            if (global::Folha.classes.Empresa.EhMultESoc) sSql += " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";

                            frmFilAvancado fFiltro = new(frmPrin.AuxFiltAvanc);
                            fFiltro.ChBxApenAtiv.Visible = false;
                            fFiltro.tabControl1.TabPages.Remove(fFiltro.tabAfast);
                            if (fFiltro.ShowDialog() == DialogResult.OK) {
                                if (!frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals("")) sSql += " where " + frmPrin.AuxFiltAvanc.SqlWher.Trim();
                                else sSql += " where SV.SITUA_SERVI <> '2'";

                                if (addMatrMemoria(sSql)) {
                                    DataSet ds = ObjConexao.getDataSet(sSql, ref global::Folha.classes.infoBD.Conn);
                                    remNaoChecado(ref ds, "CODIG_VINCU");

                                    wTblFilt = ds.Tables[0].DefaultView.ToTable();
                                    ds.Dispose();
                                }
                            }
                            fFiltro.Dispose();
                        } else if (fOpcoes3.rbOpcao_3.Checked) {
                            /* PARA BUSCAR A PARTIR DE UMA PLANILHA */
                            sOpcTipoRet = "3";
                            OpenFileDialog openFileDlg = new();

                            if (openFileDlg.ShowDialog() == DialogResult.OK) {
                                wTblFilt = ModelPers.getTblExcel(openFileDlg.FileName);

                                if (!Funcoes.columExist(wTblFilt, "CPF")) {
                                    msgErroSimpl("O campo CPF não foi encontrado na planilha!");
                                    wTblFilt.Dispose();
                                    wTblFilt = null;
                                }
                            }
                            openFileDlg.Dispose();
                            openFileDlg = null;
                        }

                    } else {
                        // Cancelling the sub-dialog empties sOpcTipoRet, which ends the whole
                        // handler at the next test without the refresh prompt.
                        sOpcTipoRet = "";
                    }
                    fOpcoes3.Dispose();
                }

                // Codes that never show the sub-dialog keep "1", so this return affects only a
                // cancelled sub-dialog.
                if (sOpcTipoRet.Equals("")) return;

                // Payroll codes are rectified only while the competence is open. competTaFechada
                // decides this, and the message quotes the reference month.
                if (eSocIsDemons) {
                    /* MARCAR RETIFICAÇÃO PARA O S-1210 */
                    string sErroCompFechada = "";
                    // sErroCompFechada is passed to competTaFechada, but only the returned flag is
                    // used.
                    if (competTaFechada(ref sErroCompFechada)) {
                        msgErroSimpl("A competência " + edtMes1200.Text + " encontra-se fechada! Caso queira efetuar a retificação, deverá ser reaberta.");
                    } else {
                        Servidor sServidor = null;
                        // The individual path picks one servant and calls setRemunAddOuRetif with
                        // true, always with the reference month, including for S-1210.
                        if (sOpcTipoRet.Equals("1")) {
                            sServidor = new Servidor();
                            sServidor.Consultar("");
                            if (!chavNula(sServidor)) {
                                string sErro = "";
                                // On success the message explains that an already sent S-1210 for
                                // this CPF becomes available for rectification only after this
                                // rectification is sent.
                                setRemunAddOuRetif(edtMes1200.Text, sServidor.Cpf.Value.ToString(), true, ref sErro, sCodTabEsoc);
                                if (!sErro.Equals("")) msgErroSimpl(sErro);
                                else msgInfoSimpl("Caso o evento S-1210 desse CPF já tenha sido enviado, o mesmo estará disponível para retificação após envio dessa retificação!");
                            }
                            sServidor = null;
                        } else {
                            // A null wTblFilt (a cancelled filter or a spreadsheet without CPF)
                            // skips the batch. The code then returns because bPerguntRetif is
                            // still true.
                            if (wTblFilt != null) {
                                utils.inicParada("Aguarde, gerando registros para retificação...");
                                DataTable tbErros = new();
                                tbErros.Columns.Add("CPF");
                                tbErros.Columns.Add("NOME");
                                tbErros.Columns.Add("MENSAGEM");

                                int qtdMarcados = 0;
                                string sErro;
                                object vCPF;

                                foreach (DataRow row in wTblFilt.Rows) {
                                    if (cancParada(wTblFilt.Rows.Count, true)) {
                                        break;
                                    }
                                    sServidor = new Servidor();
                                    // Spreadsheet rows are looked up by CPF after passing through
                                    // frmComp2Plan.getCPFAjust. Filter rows are looked up by
                                    // CODIG_VINCU.
                                    if (Funcoes.columExist(row, "CODIG_VINCU"))
                                        sServidor = sServidor.getServidor(row["CODIG_VINCU"].ToString());
                                    else {
                                        vCPF = frmComp2Plan.getCPFAjust(row["CPF"].ToString());
                                        sServidor = sServidor.getServidor(vCPF);
                                    }

                                    sErro = "";
                                    // A servant that is not found is reported with the row's CPF
                                    // when that column exists. The loop then moves on without
                                    // counting the row.
                                    if (sServidor == null) {
                                        tbErros.Rows.Add(Funcoes.columExist(row, "CPF") ? row["CPF"].ToString() : "", "", "Servidor não encontrado para o CPF informado!");
                                        continue;
                                    }
                                    // Every CPF in the batch uses the reference month from
                                    // edtMes1200 and passes true.
                                    setRemunAddOuRetif(edtMes1200.Text, sServidor.Cpf.Value.ToString(), true, ref sErro, sCodTabEsoc);
                                    if (!sErro.Equals("")) tbErros.Rows.Add(FmtCNPJ_CPF(sServidor.Cpf.Value.ToString()), sServidor.Nome.Value.ToString(), sErro);
                                    else qtdMarcados = checked(qtdMarcados + 1);

                                    sServidor = null;
                                }
                                utils.finalParada();
                                if (qtdMarcados == 0) {
                                    msgInfoSimpl("Nenhum CPF foi enviado para retificação!");
                                } else {
                                    msgInfoSimpl("Quantidade de CPFs enviados para retificação: " + qtdMarcados.ToString() + "!");
                                }
                                if (tbErros.Rows.Count > 0) {
                                    msgErroSimpl("Teve registro com erro e não foi enviado para retificação. Clique em Ok para a exibição!");
                                    frmCargo.exbRelFunc(tbErros, "", true, [
                                        new ColReport() { FieldName = "MENSAGEM", Display = "Mensagem de erro", Tamanho = 900 }
                                    ]);
                                }
                                tbErros.Dispose();
                                wTblFilt.Dispose();
                                if (qtdMarcados > 0) if (msgYesNo("Deseja atualizar a listagem agora?")) carrList();
                            }
                        }
                        if (bPerguntRetif) return;
                    }

                } else if (eSocIsUserStatus) {
                    /* MARCAR RETIFICAÇÃO PARA O S-2230 / S-2231 */
                    forcarChavExtra(sCodTabEsoc, true);

                } else if (sCodTabEsoc.Equals("S-1010")) {
                    /* MARCAR RETIFICAÇÃO PARA O S-1010 */

                    TipoEvento bTipoEvento = new();
                    bTipoEvento.Consultar("");
                    if (!chavNula(bTipoEvento)) {
                        // recibPodeRetif must accept the stored receipt first. Otherwise the user
                        // is told to synchronize, and nothing is marked.
                        if (!recibPodeRetif(bTipoEvento.RecESocial.Value.ToString())) {
                            msgErroSimpl("O recibo desse evento está incorreto e precisa ser sincronizado!");
                        } else if (msgYesNo("Deseja mesmo retificar o evento: " + bTipoEvento.Nome.Value.ToString() + "?")) {
                            string sErro = "";
                            // setTpEvtRetif does the marking for the picked event and reports any
                            // failure through sErro.
                            setTpEvtRetif(bTipoEvento, ref sErro);
                            if (!sErro.Equals("")) msgErroSimpl(sErro);
                        }
                    }
                    bTipoEvento = null;
                } else if (sCodTabEsoc.StartsWith("S-2299") || sCodTabEsoc.Equals("S-2399")) {
                    /* MARCAR RETIFICAÇÃO PARA O S-2299 / S-2399 */

                    Rescisao iRescisao = new();
                    iRescisao.Consultar("");

                    if (!chavNula(iRescisao)) {
                        // Terminations follow the same receipt check before their rectification is
                        // marked.
                        if (!recibPodeRetif(iRescisao.RecESocial.Value.ToString())) {
                            msgErroSimpl("O recibo dessa rescisão está incorreto e precisa ser sincronizado!");
                        } else if (msgYesNo("Deseja mesmo retificar a rescisão da matrícula: " + iRescisao.CodVincul.Value.ToString() + " no eSocial?")) {
                            // The rectification is recorded by storing getCodRetif() in
                            // IDENT_ENVIO of that RESCISAO row.
                            iRescisao.ExecBco.alterBD("update RESCISAO set IDENT_ENVIO = '" + getCodRetif() + "' where CODIG_RESCI = '" + iRescisao.Chave.Value.ToString() + "'");
                        }
                    }
                    iRescisao = null;
                } else if ("|S-2200|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|")) {
                    /* MARCAR RETIFICAÇÃO PARA O S-2200  */
                    bool shoMsgSinc = false;
                    // This Servidor instance is the one used by the individual lookup below. The
                    // batch loop reassigns the variable, but that path returns before the lookup.
                    Servidor sServidor = new();

                    // wTblFilt is non-null only when the filter or spreadsheet route produced
                    // rows.
                    if (wTblFilt != null) {
                        utils.inicParada("Aguarde, gerando registros para retificação...");
                        DataTable tbErros = new();
                        tbErros.Columns.Add("CPF");
                        tbErros.Columns.Add("NOME");
                        tbErros.Columns.Add("MENSAGEM");

                        int qtdMarcados = 0;
                        string sErro;
                        object vCPF;
                        foreach (DataRow row in wTblFilt.Rows) {
                            if (cancParada(wTblFilt.Rows.Count, true)) {
                                break;
                            }
                            sServidor = new Servidor();
                            if (Funcoes.columExist(row, "CODIG_VINCU"))
                                sServidor = sServidor.getServidor(row["CODIG_VINCU"].ToString());
                            else {
                                vCPF = frmComp2Plan.getCPFAjust(row["CPF"].ToString());
                                sServidor = sServidor.getServidor(vCPF);
                            }

                            sErro = "";
                            // setServRetif is called even when getServidor returned null. In that
                            // case the error row falls back to the spreadsheet's CPF cell.
                            setServRetif(sServidor, ref sErro);
                            if (!sErro.Equals("")) {
                                if (sServidor != null) tbErros.Rows.Add(FmtCNPJ_CPF(sServidor.Cpf.Value.ToString()), sServidor.Nome.Value.ToString(), sErro);
                                else tbErros.Rows.Add(row["CPF"].ToString(), "", sErro);
                                // Any error message containing "SINCR", in any letter case, sets
                                // shoMsgSinc, which leads to the offer to synchronize.
                                if (sErro.ToUpper().Contains("SINCR")) shoMsgSinc = true;
                            } else qtdMarcados = checked(qtdMarcados + 1);
                            sServidor = null;
                        }
                        utils.finalParada();

                        if (qtdMarcados == 0) msgInfoSimpl("Nenhum CPF foi enviado para retificação!");
                        else msgInfoSimpl("Quantidade de CPFs enviados para retificação: " + qtdMarcados.ToString() + "!");

                        if (tbErros.Rows.Count > 0) {
                            msgErroSimpl("Teve registro com erro e não foi enviado para retificação. Clique em Ok para a exibição!");
                            frmCargo.exbRelFunc(tbErros, "", true, [
                                new ColReport() { FieldName = "MENSAGEM", Display = "Mensagem de erro", Tamanho = 900 }
                            ]);
                        }
                        tbErros.Dispose();
                        wTblFilt.Dispose();
                        if (qtdMarcados > 0) if (msgYesNo("Deseja atualizar a listagem agora?")) carrList();

                    }

                    // Batch routes and cancelled filter routes stop here. Only the individual
                    // choice continues to the single lookup.
                    if (bPerguntRetif) return;

                    // One servant is picked and marked. An error that mentions synchronization
                    // arms the prompt that can call sincrXML with true.
                    sServidor.Consultar("");
                    if (!chavNula(sServidor)) {
                        string sErro = "";
                        setServRetif(sServidor, ref sErro);
                        if (sErro.Equals("")) msgInfoSimpl("Servidor marcado para retificação.");
                        else {
                            msgErroSimpl(sErro);
                            if (sErro.ToUpper().Contains("SINCR")) shoMsgSinc = true;
                        }
                    } else msgErroSimpl("Nenhum servidor foi marcado para retificação");

                    // Agreeing runs sincrXML(sCodTabEsoc, true) at once. Declining leaves the
                    // servant unmarked.
                    if (shoMsgSinc) if (msgYesNo("Para continuar essa retificação será necessário sincronizar. Posso fazer agora?")) sincrXML(sCodTabEsoc, true);

                    sServidor = null;
                } else if ("|S-2220|".Contains("|" + sCodTabEsoc + "|")) {
                    /* MARCAR RETIFICAÇÃO PARA O S-2220 */
                    Servidor sServidor = new();
                    sServidor.Consultar("");
                    if (!chavNula(sServidor)) {
                        frmListMonitSaude bfListMonitSaude = new("2", sServidor.Matricula.Value.ToString());
                        if (bfListMonitSaude.ShowDialog() == DialogResult.OK) {
                            MonSaudeTrab mMonitSaude = new();

                            mMonitSaude.fieldByName("CODIG_MONSA").Value = bfListMonitSaude.lista.CurrentRow.Cells["CODIG_MONSA"].Value.ToString();
                            mMonitSaude.setVlrObjChave();

                            // Health-monitoring records are marked only when recibPodeRetif
                            // accepts their RECIB_ESOCI. A refused receipt sets bNotRefr, so no
                            // refresh is offered.
                            if (!recibPodeRetif(mMonitSaude.fieldByName("RECIB_ESOCI").Value.ToString())) {
                                bNotRefr = true;
                                msgErroSimpl("O número do recibo é inválido!");
                            } else {
                                // Unlike the inclusion branch, the receipt is kept and only
                                // IDENT_ENVIO is set to getCodRetif().
                                mMonitSaude.fieldByName("IDENT_ENVIO").Value = getCodRetif();
                                mMonitSaude.ExecBco.alterBD(mMonitSaude.montSQLAlterObj(mMonitSaude));
                            }

                            mMonitSaude = null;
                        }
                        bfListMonitSaude.Dispose();
                    }
                    sServidor = null;
                } else if ("|S-2240|".Contains("|" + sCodTabEsoc + "|")) {
                    /* MARCAR RETIFICAÇÃO PARA O S-2240 */
                    Servidor sServidor = new();
                    sServidor.Consultar("");
                    if (!chavNula(sServidor)) {
                        // Same flow as S-2220, applied to CatAgentNociv records keyed by
                        // CODIG_AGNOC.
                        frmListCatAgNociv bfListCatAgNociv = new(sServidor.Matricula.Value.ToString(), "2");
                        if (bfListCatAgNociv.ShowDialog() == DialogResult.OK) {
                            CatAgentNociv mCatAgentNociv = new();

                            mCatAgentNociv.fieldByName("CODIG_AGNOC").Value = bfListCatAgNociv.lista.CurrentRow.Cells["CODIG_AGNOC"].Value.ToString();
                            mCatAgentNociv.setVlrObjChave();

                            // An invalid receipt sets bNotRefr and shows an error, and the record
                            // is not updated.
                            if (!recibPodeRetif(mCatAgentNociv.fieldByName("RECIB_ESOCI").Value.ToString())) {
                                bNotRefr = true;
                                msgErroSimpl("O número do recibo é inválido!");
                            } else {
                                mCatAgentNociv.fieldByName("IDENT_ENVIO").Value = getCodRetif();
                                mCatAgentNociv.ExecBco.alterBD(mCatAgentNociv.montSQLAlterObj(mCatAgentNociv));
                            }
                            mCatAgentNociv = null;
                        }
                        bfListCatAgNociv.Dispose();
                    }
                    sServidor = null;
                } else if (sCodTabEsoc.Equals("S-2410")) {
                    // Reads the pending S-2410 entries of ESOCIAL_AVUL: keys starting with S-2410
                    // that have no receipt yet.
                    DataSet ds = ObjConexao.getDataSet("select * from ESOCIAL_AVUL where CHAVE_AVULS like 'S-2410%' and RECIB_ESOCI is null", ref global::Folha.classes.infoBD.Conn);
                    string sCodvlinc;
                    ServiVincul eServidor;

                    // A single ESocial object, built for FInsti and set to the current environment
                    // FTpAmbien, serves every row.
                    ESocial mESocial = new(FInsti);
                    mESocial.fieldByName("AMBIE_ESOCI").Value = FTpAmbien;

                    if (ds.Tables[0].Rows.Count == 0) msgErroSimpl("Nenhum cadastro pendente para envio/ajuste!"); else {
                        foreach (DataRow row in ds.Tables[0].Rows) {
                            // Keeps the text after the first "|" in CHAVE_AVULS. If there is no
                            // "|", IndexOf returns -1 and the whole key is kept.
                            sCodvlinc = row["CHAVE_AVULS"].ToString().Substring(row["CHAVE_AVULS"].ToString().IndexOf("|") + 1);
                            // Drops the last character, whatever it is. A key of the form
                            // S-2410|123| thus yields 123 as the CodVincul.
                            sCodvlinc = sCodvlinc.Remove(sCodvlinc.Length - 1);

                            eServidor = new ServiVincul();
                            eServidor.CodVincul.Value = sCodvlinc;
                            eServidor.setVlrObjChave();

                            // Each ServiVincul is keyed by the parsed code and passed to getS2410
                            // with the row's IDENT_ENVIO.
                            mESocial.getS2410(eServidor, row["IDENT_ENVIO"].ToString());
                            eServidor = null;
                        }
                    }
                    mESocial = null;
                    ds.Dispose();
                }
            } else if (fOpcoes6.rbOpcao_4.Checked) {
                /* EXCLUSÃO */

                if (sCodTabEsoc.Equals("S-1010")) {
                    /* EVENTO, remover envio */
                    TipoEvento bTipoEvento = new();
                    bTipoEvento.Consultar("");
                    if (!chavNula(bTipoEvento)) {
                        // For S-1010 this toggles: an event whose IdEnvio already equals
                        // getCodExclusao() can have the mark cleared, and any other event can be
                        // given the mark.
                        if (bTipoEvento.IdEnvio.Value.ToString().Equals(getCodExclusao())) {
                            if (msgYesNo("Esse evento já consta para exclusão. Deseja remover essa informação do mesmo?")) {
                                _ = bTipoEvento.ExecBco.alterBD("update TIPO_EVENTO set IDENT_ENVIO = null where CODIG_TIPEV = '" + bTipoEvento.Chave.Value.ToString() + "'");
                            }
                        } else if (msgYesNo("Deseja mesmo marcar para exclusão o evento: " + bTipoEvento.Nome.Value.ToString() + "?")) {
                            _ = bTipoEvento.ExecBco.alterBD("update TIPO_EVENTO set IDENT_ENVIO = '" + getCodExclusao() + "' where CODIG_TIPEV = '" + bTipoEvento.Chave.Value.ToString() + "'");
                        }
                    }
                    bTipoEvento = null;
                } else {
                    /* EXCLUIR S-2200 / S-2300 / S-2400 INDIVIDUALMENTE OU COM FILTRO
					 * EXCLUIR INDIV RESCISÃO DO S-2299 / S-2399					/			/		   "|S-2299|S-2399|"
					 * EXCLUIR COM FILTRO DE EVENTO S-2220							/			/		   "|S-2220|"
					 * EXCLUIR COM FILTRO DE EVENTO S-2230							/			/		   "|S-2230|"
					 * EXCLUIR COM FILTRO DE EVENTO S-2240							/			/		   "|S-2240|" */

                    bool bPerguntaExcl = eSocIsDemons || "|S-2200|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|");
                    Servidor sServidor;
                    string sErro = "";

                    // Only the payroll family and S-2200, S-2300 and S-2400 get the individual,
                    // filter and spreadsheet choice. Other codes fall straight through to the
                    // single lookup below.
                    if (bPerguntaExcl) {
                        bool bIsFilt = true;
                        frmOpcoes3 fOpcoes3 = new();
                        fOpcoes3.rbOpcao_1.Text = "Excluir individualmente";
                        fOpcoes3.rbOpcao_2.Text = "Excluir com filtro e posterior seleção";
                        fOpcoes3.rbOpcao_3.Text = "Utilizar uma planilha excel contendo a coluna CPF";

                        if (fOpcoes3.ShowDialog() == DialogResult.OK) {
                            // bIsFilt stays true for the filter route, the spreadsheet route and a
                            // cancelled sub-dialog, so all three return after the sub-dialog is
                            // disposed.
                            if (fOpcoes3.rbOpcao_1.Checked) bIsFilt = false;
                            else {
                                DataTable wTblFilt = null;
                                if (fOpcoes3.rbOpcao_2.Checked) {
                                    /* select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV 
									 * left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX
									 * join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR  
									 * join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE */
                                    string sSql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE from SERVI_VINCU SV left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = " +
                                        "SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                                        "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE";
                                    if (global::Folha.classes.Empresa.EhMultESoc) sSql += " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";

                                    frmFilAvancado fFiltro = new(frmPrin.AuxFiltAvanc);
                                    fFiltro.ChBxApenAtiv.Visible = false;
                                    fFiltro.tabControl1.TabPages.Remove(fFiltro.tabAfast);

                                    if (fFiltro.ShowDialog() == DialogResult.OK) {
                                        if (!frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals("")) sSql += " where " + frmPrin.AuxFiltAvanc.SqlWher.Trim();
                                        else sSql += " where SV.SITUA_SERVI <> '2'";

                                        if (addMatrMemoria(sSql)) {
                                            DataSet ds = ObjConexao.getDataSet(sSql, ref global::Folha.classes.infoBD.Conn);
                                            remNaoChecado(ref ds, "CODIG_VINCU");
                                            wTblFilt = ds.Tables[0].DefaultView.ToTable();
                                            ds.Dispose();
                                        }
                                    }
                                    fFiltro.Dispose();
                                } else if (fOpcoes3.rbOpcao_3.Checked) {
                                    /* PARA BUSCAR A PARTIR DE UMA PLANILHA */
                                    OpenFileDialog openFileDlg = new();
                                    if (openFileDlg.ShowDialog() == DialogResult.OK) {
                                        wTblFilt = ModelPers.getTblExcel(openFileDlg.FileName);

                                        if (!Funcoes.columExist(wTblFilt, "CPF")) {
                                            msgErroSimpl("O campo CPF não foi encontrado na planilha!");
                                            wTblFilt.Dispose();
                                            wTblFilt = null;
                                        }
                                    }
                                    openFileDlg.Dispose();
                                    openFileDlg = null;
                                }

                                // The batch calls auxExclusao with false for each servant. Errors
                                // carry the CPF, or the spreadsheet's CPF cell when the servant
                                // was not found.
                                if (wTblFilt != null) {
                                    utils.inicParada("Aguarde, gerando registros para exclusão...");
                                    DataTable tbErros = new();
                                    tbErros.Columns.Add("CPF");
                                    tbErros.Columns.Add("NOME");
                                    tbErros.Columns.Add("MENSAGEM");
                                    int qtdMarcados = 0;
                                    object vCPF;

                                    foreach (DataRow row in wTblFilt.Rows) {
                                        if (cancParada(wTblFilt.Rows.Count, true)) {
                                            break;
                                        }
                                        sServidor = new Servidor();

                                        // The lookup rule is the same as in the rectification
                                        // batches: CODIG_VINCU from the filter, or an adjusted CPF
                                        // from the spreadsheet.
                                        if (Funcoes.columExist(row, "CODIG_VINCU"))
                                            sServidor = sServidor.getServidor(row["CODIG_VINCU"].ToString());
                                        else {
                                            vCPF = frmComp2Plan.getCPFAjust(row["CPF"].ToString());
                                            sServidor = sServidor.getServidor(vCPF);
                                        }

                                        sErro = "";
                                        // The individual route passes true to auxExclusao, and the
                                        // batch passes false.
                                        auxExclusao(sCodTabEsoc, sServidor, false, ref sErro);
                                        if (!sErro.Equals("")) {
                                            if (sServidor != null) tbErros.Rows.Add(FmtCNPJ_CPF(sServidor.Cpf.Value.ToString()), sServidor.Nome.Value.ToString(), sErro);
                                            else tbErros.Rows.Add(row["CPF"].ToString(), "", sErro);
                                        } else qtdMarcados = checked(qtdMarcados + 1);
                                        sServidor = null;
                                    }
                                    utils.finalParada();

                                    if (qtdMarcados == 0) msgInfoSimpl("Nenhum CPF foi enviado para exclusão!");
                                    else msgInfoSimpl("Quantidade de CPFs enviados para exclusão: " + qtdMarcados.ToString() + "!");

                                    if (tbErros.Rows.Count > 0) {
                                        msgErroSimpl("Teve registro com erro e não foi enviado para exclusão. Clique em Ok para a exibição!");
                                        frmCargo.exbRelFunc(tbErros, "", true, [
                                        new ColReport() { FieldName = "MENSAGEM", Display = "Mensagem de erro", Tamanho = 900 }
                                    ]);
                                    }
                                    tbErros.Dispose();
                                    wTblFilt.Dispose();
                                    if (qtdMarcados > 0) if (msgYesNo("Deseja atualizar a listagem agora?")) carrList();
                                }
                            }
                        }
                        fOpcoes3.Dispose();
                        // Returns without the closing refresh prompt, because the batch asks on
                        // its own.
                        if (bIsFilt) return;
                    } /* FIM DA VERIFICAÇÃO 2200 / S-2299 */

                    // Reached by the individual choice and by every code outside the sub-dialog
                    // set, such as S-2220, S-2230, S-2240 and the terminations.
                    sServidor = new Servidor();
                    sServidor.Consultar("");
                    if (!chavNula(sServidor)) auxExclusao(sCodTabEsoc, sServidor, true, ref sErro);
                    // bNotRefr becomes true only when auxExclusao reported an error, so a
                    // successful exclusion still gets the refresh prompt.
                    bNotRefr = !sErro.Equals("");
                    sServidor = null;
                }
            } else if (fOpcoes6.rbOpcao_5.Checked) {
                /* S-1210 / S-2200 / S-2299 / S-2399 */
                sincrXML(sCodTabEsoc);

            } else if (fOpcoes6.rbOpcao_6.Checked) {
                /* outros */
                frmOpcoes4 foOpcoes4 = new();
                foOpcoes4.rbOpcao_1.Text = "Remover registros para envio (apenas usuário nivel 6)";
                // The first entry is enabled for the listed codes and for the user-status family.
                // For these it removes records pending to be sent.
                foOpcoes4.rbOpcao_1.Enabled = "|S-2205|S-2206|S-2299|S-2299-S|S-2399|S-2306|S-2405|S-2410|S-3000|".Contains("|" + sCodTabEsoc + "|") | eSocIsUserStatus;
                foOpcoes4.rbOpcao_2.Text = "Listar lotes enviados sem recibo do eSocial";
                foOpcoes4.rbOpcao_3.Text = "Exclusão de recibos baixados do portal";
                foOpcoes4.rbOpcao_4.Text = "Adicionar um servidor para reintegração";
                // Reintegration is offered only for codes starting with S-2298.
                foOpcoes4.rbOpcao_4.Enabled = sCodTabEsoc.StartsWith("S-2298");

                // The else is reached for S-1210 because "S-1210" does not start with "S-120".
                // That code gets the payment-month suffix instead of the reference month.
                if (sCodTabEsoc.StartsWith("S-120")) foOpcoes4.rbOpcao_3.Text += " (Ref.: " + edtMes1200.Text + ")";
                else if (sCodTabEsoc.Equals("S-1210")) foOpcoes4.rbOpcao_3.Text += " (Pg em: " + edtMes1210.Text + ")";

                // The third entry deletes downloaded receipts. It is enabled for its list of codes
                // and for the payroll and user-status families.
                foOpcoes4.rbOpcao_3.Enabled = "|S-1270|S-2200|S-2205|S-2206|S-2299|S-2300|S-2306|S-2400|S-2410|".Contains("|" + sCodTabEsoc + "|") | eSocIsDemons | eSocIsUserStatus;

                // For sent S-2200, S-2300, S-2400 or payroll rows (RETIFICAR = "1"), the first
                // entry is forced on and turned into "remove the rectification request".
                if (("|S-2200|S-2300|S-2400|".Contains("|" + sCodTabEsoc + "|") || eSocIsDemons) && bJaEnciados) {
                    /* remover a solicitação de retificação */
                    foOpcoes4.rbOpcao_1.Enabled = true;
                    foOpcoes4.rbOpcao_1.Text = "Remover a solicitação de retificação";
                }

                // bOptTrue is reused. It restarts as option 1's checked state when option 1 is
                // enabled, and as false otherwise.
                if (foOpcoes4.rbOpcao_1.Enabled) bOptTrue = foOpcoes4.rbOpcao_1.Checked; else bOptTrue = false;

                if (foOpcoes4.rbOpcao_1.Enabled == false && !bOptTrue) foOpcoes4.rbOpcao_2.Checked = true;
                else bOptTrue = true;

                if (foOpcoes4.rbOpcao_2.Enabled == false && !bOptTrue) foOpcoes4.rbOpcao_3.Checked = true;
                else bOptTrue = true;

                // The menu opens only when at least one of the first three entries is enabled. The
                // reintegration entry is not considered here.
                if (!foOpcoes4.rbOpcao_1.Enabled && !foOpcoes4.rbOpcao_2.Enabled && !foOpcoes4.rbOpcao_3.Enabled) {
                    msgErroSimpl("Não existe opção extra para esse código!");
                } else {
                    if (foOpcoes4.ShowDialog() == DialogResult.OK) {
                        if (foOpcoes4.rbOpcao_1.Checked) {
                            // With RETIFICAR = "1" the first entry applies removRetif to every CPF
                            // in getTblExib. cancParada is called with false and its result is
                            // discarded, so the loop always runs over all rows.
                            if (bJaEnciados) {
                                DataTable tblExib = getTblExib();
                                utils.inicParada("Aguarde, removendo retificação...");
                                foreach (DataRow row in tblExib.Rows) {
                                    _ = cancParada(tblExib.Rows.Count, false);
                                    removRetif(row["CPF"].ToString(), sCodTabEsoc);
                                }
                                tblExib.Dispose();
                                utils.finalParada();
                            } else {
                                Usuario user = new();
                                // Without RETIFICAR = "1", the entry requires authorization at
                                // level 6 through frmLogin.Autoriza.
                                if (frmLogin.Autoriza(user, 6)) {
                                    // These codes delete all of their pending rows at once.
                                    // bNotRefr is set because carrList runs here when the delete
                                    // succeeds.
                                    if ("|S-2205|S-2206|S-2306|S-2405|S-2410|S-3000|".Contains("|" + sCodTabEsoc + "|")) {
                                        /* apaga todos que não foram enviados */
                                        bNotRefr = true;
                                        // The grid row's SQL_UTIL cell holds the listing query,
                                        // and the delete reuses its FROM and WHERE parts.
                                        string sSql = listTbl.CurrentRow.Cells["SQL_UTIL"].Value.ToString();
                                        // Keeps the text from the first lowercase "from" onward.
                                        // For example, "select A, B from T where X" becomes
                                        // "delete from T where X". An uppercase FROM would not be
                                        // found.
                                        sSql = "delete " + sSql.Substring(sSql.IndexOf("from"));
                                        if (msgYesNo("Deseja mesmo exclusão todos os registros disponíveis para exclusão?")) if (FInsti.ExecBco.alterBD(sSql)) carrList();
                                    } else if ("|S-2299|S-2299-S|S-2399|".Contains("|" + sCodTabEsoc + "|") | eSocIsUserStatus) {
                                        DataTable tblExib = getTblExib();
                                        if (tblExib != null) {
                                            // The selection grid's columns are rebuilt from
                                            // getTblExib. The headers are then renamed by
                                            // position, so the table's column order must match
                                            // these headers.
                                            frmExibFuncFil fExibFunc = new(tblExib);
                                            fExibFunc.lista.Columns.Clear();
                                            for (int x = 0; x < tblExib.Columns.Count; x++)
                                                fExibFunc.lista.Columns.Add(tblExib.Columns[x].ColumnName);

                                            // User-status tables need at least four columns
                                            // (Matricula, Inicio, Retorno, Nome). Termination
                                            // tables need three (Matricula, Desligamento, Nome).
                                            if (eSocIsUserStatus) {
                                                fExibFunc.lista.Columns[0].Text = "Matricula";
                                                fExibFunc.lista.Columns[0].Width = 100;
                                                fExibFunc.lista.Columns[1].Text = "Inicio";
                                                fExibFunc.lista.Columns[1].Width = 100;
                                                fExibFunc.lista.Columns[2].Text = "Retorno";
                                                fExibFunc.lista.Columns[2].Width = 100;
                                                fExibFunc.lista.Columns[3].Text = "Nome";
                                                fExibFunc.lista.Columns[3].Width = 500;
                                            } else if (sCodTabEsoc.StartsWith("S-2299") || sCodTabEsoc.Equals("S-2399")) {
                                                fExibFunc.lista.Columns[0].Text = "Matricula";
                                                fExibFunc.lista.Columns[0].Width = 100;
                                                fExibFunc.lista.Columns[1].Text = "Desligamento";
                                                fExibFunc.lista.Columns[1].Width = 100;
                                                fExibFunc.lista.Columns[2].Text = "Nome";
                                                fExibFunc.lista.Columns[2].Width = 500;
                                            }

                                            fExibFunc.Text = "Selecione o(s) registro(s)";
                                            // When the dialog is not confirmed, an empty value is
                                            // stored through frmPrin.addXMLMemor under
                                            // frmFolha.getTitMatrFora().
                                            if (fExibFunc.ShowDialog() != DialogResult.OK) frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
                                            // ClicouOK is read before Dispose. It alone decides
                                            // whether the selection is processed.
                                            bool bClicsOK = fExibFunc.ClicouOK;
                                            fExibFunc.Dispose();
                                            fExibFunc = null;

                                            if (bClicsOK) {
                                                int nSel = 0;
                                                // The selected rows come back as XML from
                                                // frmPrin.getXMLMemor under
                                                // frmFolha.getTitMatrChec(). An empty string means
                                                // nothing was selected.
                                                string sXMLSel = frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref nSel);

                                                if (!sXMLSel.Equals("")) {
                                                    if (msgYesNo("Deseja mesmo remover os itens selecionados para envio?")) {
                                                        // Funcoes.getDsXML turns the selection into a
                                                        // DataSet, whose first table must have MATRICULA
                                                        // (and INICIO for user status).
                                                        DataSet ds = Funcoes.getDsXML(sXMLSel);

                                                        if (eSocIsUserStatus) {
                                                            string wCampoRecibo = "RECIB_ESOCI";
                                                            // Codes ending in "R" (S-2230-R, S-2231-R) write the
                                                            // literal REMOVIDO into RECIB_ESOCI_TERM. The others
                                                            // write it into RECIB_ESOCI.
                                                            if (sCodTabEsoc.EndsWith("R")) wCampoRecibo = "RECIB_ESOCI_TERM";

                                                            foreach (DataRow row in ds.Tables[0].Rows) {
                                                                // Each AFAST_MATERNIDADE row is matched by
                                                                // CODIG_VINCU and by INICI_MATER, with the INICIO
                                                                // date formatted through getFormDatSQL.
                                                                _ = FInsti.ExecBco.alterBD("update AFAST_MATERNIDADE set " + wCampoRecibo + " = 'REMOVIDO' where " +
                                                                    "CODIG_VINCU = '" + row["MATRICULA"].ToString() + "' and INICI_MATER = '" +
                                                                    FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(row["INICIO"].ToString())) + "'");
                                                            }
                                                        } else if (sCodTabEsoc.StartsWith("S-2299") || sCodTabEsoc.Equals("S-2399")) {
                                                            foreach (DataRow row in ds.Tables[0].Rows) {
                                                                // Terminations are matched by CODIG_VINCU alone, so
                                                                // every RESCISAO row of that matricula gets the
                                                                // REMOVIDO receipt.
                                                                _ = FInsti.ExecBco.alterBD("update RESCISAO set RECIB_ESOCI = 'REMOVIDO' where " +
                                                                    "CODIG_VINCU = '" + row["MATRICULA"].ToString() + "'");
                                                            }

                                                        }

                                                        ds.Dispose();
                                                    }
                                                }
                                            }
                                            tblExib.Dispose();
                                        }

                                    }
                                }
                            }
                        } else if (foOpcoes4.rbOpcao_2.Checked) {
                            /* Listar lotes enviados sem recibo do eSocial */
                            DataTable tbRetor = getDiretSemRet(sCodTabEsoc);
                            // The table from getDiretSemRet is shown as a report titled "Xmls
                            // enviados sem recibo" and disposed afterwards.
                            frmCargo.exbRelFunc(tbRetor, "Xmls enviados sem recibo", true);
                            tbRetor.Dispose(); tbRetor = null;
                        } else if (foOpcoes4.rbOpcao_3.Checked) {
                            /* Exclusão de recibos baixados do portal */
                            sincrOuExcXMLDownl(sCodTabEsoc, true);
                        } else if (foOpcoes4.rbOpcao_4.Checked) {
                            // The S-2298 test repeats the Enabled condition before reintegra runs.
                            if (sCodTabEsoc.StartsWith("S-2298")) reintegra();
                        }
                    }
                }
                foOpcoes4.Dispose();
            }
            // Every OK path that did not return and did not set bNotRefr ends with this offer to
            // reload the list through carrList.
            if (!bNotRefr) if (msgYesNo("Deseja atualizar a listagem agora?")) carrList();
        }
        // Reached after a cancel and after every OK path that did not return early.
        fOpcoes6.Dispose();
    }
}
