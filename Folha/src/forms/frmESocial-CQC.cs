/*
 * Drives a form that tracks eSocial batches ("lotes") and builds CQC files about servants
 * (servidores). carrListEnviad loads every batch into the listEnviados grid, and the tab change
 * and the send path both call it to refresh. btnLerRetorn_Click reads the selected grid row and
 * picks a branch from the batch folder's Envio.xml and the stored protocol: resend or query
 * through the signer, list pending or sent items, export the return to a spreadsheet, queue S-3000
 * exclusions, or show the INSS base return. btnTxtCQC_Click filters servants into a
 * semicolon-separated text file of four or seven fields. visuTblFunc shows the shared
 * FTblListServCQC table in listServCQCErr, narrowed by the error fields checked in listFiltErrCQC.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System.IO;

namespace Folha.forms {
    public partial class frmESocial : frmDialogo {



        /// <summary>
        /// Reads every value from the current row of listEnviados, so a row must be selected. If
        /// the batch folder has no Envio.xml, it can only look the batch up in the database, and
        /// only for S-120x tables. Otherwise an empty PROTO_ESOCI opens the two-option dialog (send
        /// or list pending), and a filled protocol opens the four-option dialog.
        /// </summary>
        private void btnLerRetorn_Click(object sender, EventArgs e) {
            listEnviados.Focus();
            // Folder of the selected batch; whether Envio.xml exists inside it decides which of
            // the two main branches runs.
            string caminho = getDirEnvESocial(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), false);
            if (!File.Exists(caminho + @"\Envio.xml") || caminho.Equals("")) {
                if (MessageBox.Show("Esse envio não foi feito nesse computador! Deseja tentar uma busca pela código do lote?", "Vale Norte Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                    string sTabel = listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString();
                    if (sTabel.StartsWith("S-120")) {
                        // Lists payroll summaries whose IDENT_ENVIO begins with the batch code. In
                        // LIKE, "_" matches any single character, so the pattern needs the code
                        // plus at least one more character: code 12 gives '12_%'. Single quotes in
                        // the code are doubled so the literal stays closed. The ITENS_RESUMO join
                        // can repeat a summary once per item, and the group by folds these into
                        // one row per vínculo, send id and payroll.
                        string strSql = "select RF.CODIG_VINCU as MATRICULA, S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME, RF.IDENT_ENVIO as ID_ENVIO, F.TITUL_FOLHA "
                                        + "from SERVI_VINCU SV "
                                        + "join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU "
                                        + "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM "
                                        + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                                        + "left join SERVI_VINCU_EX SVEX on RF.CODIG_VINCU = SVEX.CODIG_VINEX "
                                        + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA "
                                        + "where RF.IDENT_ENVIO like '" + listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString().Replace("'", "''") + "_%' "
                                        + "group by RF.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, RF.IDENT_ENVIO , F.TITUL_FOLHA "
                                        + "order by S.NOMES_SERVI";
                        // Loads the matching summaries, shows them in the report form and then
                        // frees the data set.
                        DataSet ds = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);
                        frmCargo.exbRelFunc(ds.Tables[0], "Relação de envio", true);
                        ds.Dispose();
                    } else
                        Funcao.msgErroSimpl("No momento essa consulta está indisponível para " + sTabel + "!");
                }
            } else {
                // An empty protocol is treated as a batch not yet accepted, so only sending or
                // listing its items is offered.
                string strProtocolo = listEnviados.CurrentRow.Cells["PROTO_ESOCI"].Value.ToString();
                if (strProtocolo.Equals("")) {
                    frmOpcoes opc = new frmOpcoes();
                    opc.rbOpcao_1.Text = "Abrir assinador para envio do XML para o Esocial";
                    opc.rbOpcao_2.Text = "Exibir os ítens que estão pendentes de envio nesse lote";
                    if (opc.ShowDialog() == DialogResult.OK) {
                        if (opc.rbOpcao_1.Checked) {

                            listEnviados.Focus();
                            // Adjusts empty protocol numbers and then reloads the grid. The lot
                            // code argument is read before the reload, so carrListEnviad puts the
                            // selection back on the same batch.
                            ajustNrProtVazio();
                            carrListEnviad(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString());

                            // SITUA_ESOCI '1' is the state that carrListEnviad shows as
                            // "Pendente", so only pending batches can be picked for sending.
                            DataSet dsLotes = infoBD.ObjConexao.getDataSet("select CODIG_ESOCI, DATA_ESOCI from ESOCIAL where SITUA_ESOCI = '1' order by CODIG_ESOCI", ref infoBD.Conn);
                            DataTable tblTmpLote = new DataTable();
                            tblTmpLote.Columns.Add("Lote");
                            tblTmpLote.Columns.Add("Data");
                            // Sized to the pending count and handed to the picker, which returns
                            // the chosen lot codes or null when nothing is chosen (checked below).
                            string[] vLotesPendSel = new string[dsLotes.Tables[0].Rows.Count];
                            // Copies code and date into a two-column table for the picker, with
                            // the date shown as dd/MM/yyyy.
                            foreach (DataRow rowLote in dsLotes.Tables[0].Rows)
                                tblTmpLote.Rows.Add(rowLote["CODIG_ESOCI"].ToString(), Funcoes.StrToDate(rowLote["DATA_ESOCI"].ToString()).ToString("dd/MM/yyyy"));

                            string strMsgErro = "";
                            vLotesPendSel = utils.getChavesByCh("Selecione os Lotes para envio:", vLotesPendSel, tblTmpLote.DefaultView.ToTable(), 0, ref strMsgErro, true);

                            tblTmpLote.Dispose();
                            tblTmpLote = null;
                            if (vLotesPendSel != null) {
                                DataTable tblEnvioAssinar = new DataTable();
                                // Only batches whose folder exists on this machine are queued;
                                // each one is added with its Envio.xml path and an empty protocol.
                                foreach (string itemLote in vLotesPendSel) {
                                    caminho = getDirEnvESocial(itemLote, false);
                                    if (Directory.Exists(caminho))
                                        addRegEnvAssinad(ref tblEnvioAssinar, caminho + @"\Envio.xml", itemLote, "");
                                }
                                // The signer opens only when at least one batch folder was found;
                                // otherwise an error is shown.
                                if (tblEnvioAssinar.Rows.Count > 0)
                                    abrAssinador(tblEnvioAssinar, false);
                                else
                                    Funcao.msgErroSimpl("Nenhum diretório apto para envio!");

                                tblEnvioAssinar.Dispose();
                            }
                            dsLotes.Dispose();

                        } else if (opc.rbOpcao_2.Checked) {

                            // Builds the item list of this batch from its table code, folder and
                            // lot code. The result can be null, which is why it is checked before
                            // Dispose.
                            DataTable tblCompl = getTblEnvioLote(listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString(), caminho, listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString());
                            frmCargo.exbRelFunc(tblCompl, "Itens da Tabela: " + listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString());
                            if (tblCompl != null)
                                tblCompl.Dispose();

                        }
                    }
                    opc.Dispose();
                } else {
                    // The batch already has a protocol, so the options are querying it, exporting
                    // occurrences, queuing exclusions or showing the INSS base return.
                    frmOpcoes4 opc = new frmOpcoes4();
                    opc.rbOpcao_1.Text = "Abrir assinador para consultar na Base do Esocial";
                    opc.rbOpcao_2.Text = "Exibir uma planilha excel com as ocorrências";
                    opc.rbOpcao_3.Text = "Selecionar recibo(s) para envio ao S-3000-Exclusão de Eventos";
                    opc.rbOpcao_4.Text = "Exibir retorno da remuneração com Base e Valor Devido";
                    // Pipes around both sides keep the match exact. "S-1200" becomes "|S-1200|",
                    // which is in the list, while "S-120" becomes "|S-120|", which is not.
                    opc.rbOpcao_4.Enabled = "|S-1200|S-1200R|S-1210|S-1299|".Contains("|" + listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString() + "|");
                    // A finished batch ("2", shown as "Finalizado") starts on the spreadsheet
                    // option. Any other state disables exclusion and the INSS view, even for
                    // tables allowed above.
                    if (listEnviados.CurrentRow.Cells["SITUA_ESOCI"].Value.Equals("2"))
                        opc.rbOpcao_2.Checked = true;
                    else {
                        opc.rbOpcao_3.Enabled = false;
                        opc.rbOpcao_4.Enabled = false;
                    }

                    if (opc.ShowDialog() == DialogResult.OK) {
                        string retCodig = "";
                        DataTable tblRetEsocTrab;
                        if (opc.rbOpcao_1.Checked) {
                            DataTable tblEnvioAssinar = new DataTable();
                            // Queues this one batch with its stored protocol so the signer can
                            // query the existing submission rather than send it again.
                            addRegEnvAssinad(ref tblEnvioAssinar, caminho + @"\Envio.xml", listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), strProtocolo);
                            abrAssinador(tblEnvioAssinar, true);
                            tblEnvioAssinar.Dispose();
                        } else if (opc.rbOpcao_2.Checked) {
                            // Loads the return rows of the batch and sets retCodig to the return
                            // code of the batch.
                            tblRetEsocTrab = getTblEnvRetorn(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString(), true, ref retCodig, false);
                            // Code "101" is treated as still awaiting processing, as the message
                            // explains, so no spreadsheet is made. The user may list the sent
                            // items instead.
                            if (retCodig.Equals("101")) {
                                if (MessageBox.Show("Esse lote está aguardando o processamento. Caso já tenha mais de 15 minutos do envio, utilizar a opção \"Abrir assinador para consultar na Base do Esocial\". Deseja exibir os ítens que foram enviados?", "Vale Norte Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                                    DataTable tblCompl = getTblEnvioLote(listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString(), caminho, listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString());
                                    frmCargo.exbRelFunc(tblCompl, "Itens da Tabela: " + listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString());
                                    tblCompl.Dispose();
                                }
                            } else {
                                // For single-send batches (AVULS_ESOCI "1"), each return row with
                                // COD_RET "106" is removed by MATRICULA first. It is removed by
                                // CPF only when the MATRICULA attempt returns false.
                                if (listEnviados.CurrentRow.Cells["AVULS_ESOCI"].Value.Equals("1")) {
                                    foreach (DataRow row in tblRetEsocTrab.Rows) {
                                        if (row["COD_RET"].ToString().Equals("106"))
                                            if (!remEsocAvuls(FInsti.ExecBco, row["MATRICULA"].ToString(), "MATRICULA", FInsti.Chave.Value.ToString()))
                                                remEsocAvuls(FInsti.ExecBco, row["CPF"].ToString(), "CPF", FInsti.Chave.Value.ToString());
                                    }
                                }

                                // The return table is freed only after a successful save; the
                                // saved file is then opened.
                                SaveFileDialog svdlg = new SaveFileDialog();
                                svdlg.FileName = "Retorno.xls";
                                svdlg.Filter = "Arquivos Excel|*.xls;*.xlsx";
                                if (svdlg.ShowDialog() == DialogResult.OK) {
                                    ModelPers.getExcelTbl(tblRetEsocTrab, svdlg.FileName, true, "", true, null);
                                    tblRetEsocTrab.Dispose();
                                    utils.abreArquiv(svdlg.FileName);
                                }
                                svdlg.Dispose();                                
                            }
                        } else if (opc.rbOpcao_3.Checked) {
                            // Tables allowed for exclusion: the five listed, plus every code from
                            // S-2190 through S-2420 appended by the loop (231 codes, e.g.
                            // "S-2200|S-2201|...").
                            string strTabs = "|S-1200|S-1200R|S-1202|S-1207|S-1210|";
                            for (int i = 2190; i <= 2420; i++)
                                strTabs += "S-" + i.ToString() + "|";

                            // Only the first six characters are compared, so "S-1200R" is checked
                            // as "S-1200".
                            string tblExcl = listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString().Substring(0, 6);
                            if (!strTabs.Contains("|" + tblExcl + "|")) {
                                Funcao.msgErroSimpl("O evento " + tblExcl + " não está disponível para exclusão!");
                                return;
                            }

                            Usuario Usu = new Usuario();
                            // Everything below runs only if the authorization check with level 6
                            // passes.
                            if (frmLogin.Autoriza(Usu, 6)) {
                                utils.inicParada("Aguarde! Buscando os dados...");
                                tblRetEsocTrab = getTblEnvRetorn(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString(), true, ref retCodig, false);
                                utils.finalParada();

                                // Only return rows with a non-blank RECIBO are offered, since
                                // exclusion needs a receipt number.
                                DataTable tblDadosFunc = new DataTable();
                                tblDadosFunc.Columns.Add("RECIBO");
                                tblDadosFunc.Columns.Add("CPF");
                                tblDadosFunc.Columns.Add("NOME");
                                foreach (DataRow row in tblRetEsocTrab.Rows)
                                    if (!row["RECIBO"].ToString().Trim().Equals(""))
                                        tblDadosFunc.Rows.Add(row["RECIBO"].ToString(), row["CPF"].ToString(), row["NOME"].ToString());

                                // The picker saves its selection to memory (chBxSalvar checked),
                                // and getXMLMemor reads it back below under the checked-items key.
                                frmExibFuncFil frmFunc = new frmExibFuncFil(tblDadosFunc);
                                frmFunc.lista.Columns[0].Text = "Recibo";
                                frmFunc.lista.Columns[1].Text = "CPF";
                                frmFunc.lista.Columns[2].Text = "Nome";
                                frmFunc.Text = "Selecione o(s) Recibos(s)";
                                frmFunc.chBxSalvar.Checked = true;
                                // When the picker is not confirmed, an empty entry is stored under
                                // the out-of-list key.
                                if (frmFunc.ShowDialog() != DialogResult.OK)
                                    infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");

                                // ClicouOK is read before Dispose, because the form cannot be used
                                // afterwards.
                                bool blnClicouOk = frmFunc.ClicouOK;
                                frmFunc.Dispose();
                                frmFunc = null;

                                if (blnClicouOk) {
                                    int intQtdMRows = 0;
                                    string strXMLMRows = infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref intQtdMRows);
                                    // An empty XML means no receipt was checked, so nothing is
                                    // queued.
                                    if (!strXMLMRows.Equals("")) {
                                        if (MessageBox.Show("Deseja mesmo enviar para o S-3000 os recibos selecionados?", "Vale Norte Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

                                            DataRow row;
                                            DataSet dsTmp = Funcoes.getDsXML(strXMLMRows);
                                            // Only S-120x and S-1210 exclusions carry a RemunerMes
                                            // built from the matching return row; for other tables
                                            // Remun stays null when passed to addEvtExclusao.
                                            bool blnPegarlote = tblExcl.StartsWith("S-120") || tblExcl.Equals("S-1210");
                                            RemunerMes Remun = null;
                                            foreach (DataRow rowCpf in dsTmp.Tables[0].Rows) {
                                                Remun = null;
                                                if (blnPegarlote) {
                                                    row = utils.getLinhaTBL(tblRetEsocTrab, "RECIBO", rowCpf["RECIBO"].ToString());
                                                    Remun = new RemunerMes();
                                                    // The reference period comes from PERIO_REFER when
                                                    // that column exists and is filled, and from
                                                    // PERIO_APURA otherwise.
                                                    string compRef = row["PERIO_APURA"].ToString();
                                                    if (Funcoes.columExist(row, "PERIO_REFER"))
                                                        if (!row["PERIO_REFER"].ToString().Equals(""))
                                                            compRef = row["PERIO_REFER"].ToString();

                                                    // A four-character period (a year alone) gets "13"
                                                    // appended, so four digits become a six-digit value
                                                    // ending in 13.
                                                    if (compRef.Length == 4)
                                                        compRef += "13";

                                                    Remun.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                                                    Remun.fieldByName("COMPE_REMUN", false).Value = Funcao.soNumero(compRef);
                                                    Remun.fieldByName("COMPE_PGTO", false).Value = Funcao.soNumero(row["PERIO_APURA"].ToString());
                                                    Remun.fieldByName("CPF_REMUN", false).Value = frmComp2Plan.getCPFAjust(rowCpf["CPF"].ToString());
                                                }
                                                // Queues one S-3000 exclusion per selected receipt,
                                                // with the adjusted CPF, the receipt, the source lot
                                                // code and the optional remuneration.
                                                addEvtExclusao(tblExcl, frmComp2Plan.getCPFAjust(rowCpf["CPF"].ToString()), rowCpf["RECIBO"].ToString(), listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), Remun);
                                            }
                                            dsTmp.Dispose();

                                        }
                                    }

                                }
                                // Both tables are freed only on the authorized path where they
                                // were created.
                                tblRetEsocTrab.Dispose();
                                tblDadosFunc.Dispose();
                            }
                            Usu = null;
                        } else if (opc.rbOpcao_4.Checked)
                            frmCargo.exbRelFunc(getTblINSSEsoc(listEnviados.CurrentRow.Cells["CODIG_ESOCI"].Value.ToString(), listEnviados.CurrentRow.Cells["TABEL_ESOCI"].Value.ToString(), true), "Remuneração com Base de Cálculo e Valor devido ao INSS", true);

                        opc.Dispose();
                    }
                }
            }

        }

        /// <summary>
        /// Reloads every batch, newest first by date and then by code, into listEnviados and hides
        /// the raw columns. When lotePadrao is not empty, it selects that lot again. Other handlers
        /// read hidden columns such as SITUA_ESOCI and AVULS_ESOCI through Cells, so they must stay
        /// in the query.
        /// </summary>
        private void carrListEnviad(string lotePadrao) {
            Cursor = Cursors.WaitCursor;

            string strSql = "select I.CNPJ_INSTI, ES.DATA_ESOCI, ES.COMPE_REMUN, ES.COMPE_PGTO, ES.TABEL_ESOCI, ES.CODIG_ESOCI, ES.PROTO_ESOCI, ES.RECIB_ESOCI, ES.AMBIE_ESOCI, ES.SITUA_ESOCI, ES.AVULS_ESOCI "
                            + "from ESOCIAL ES "
                            + "join INSTITUICAO I on ES.CODIG_INSTI = I.CODIG_INSTI "
                            + "order by DATA_ESOCI desc, CODIG_ESOCI desc";
            DataSet ds = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);
            // These columns are added before binding, so the grid makes its columns for them.
            ds.Tables[0].Columns.Add("COMPET");
            ds.Tables[0].Columns.Add("DESCR_SITUCAO");
            listEnviados.DataSource = ds.Tables[0];
            // The derived columns are filled after binding; because the grid is bound to this same
            // DataTable, the edits show in it.
            foreach (DataRow r in ds.Tables[0].Rows) {
                r["CNPJ_INSTI"] = Funcao.FmtCNPJ_CPF(r["CNPJ_INSTI"].ToString());
                // Only tables starting with "S-12" get a "reference - payment" text, built from
                // the integer competences COMPE_REMUN and COMPE_PGTO.
                if (r["TABEL_ESOCI"].ToString().StartsWith("S-12"))
                    r["COMPET"] = ESocial.getCptByCptInt(Funcoes.StrToInt(r["COMPE_REMUN"].ToString())) + " - " + ESocial.getCptByCptInt(Funcoes.StrToInt(r["COMPE_PGTO"].ToString()));
                // Maps "1", "2" and "3" to Pendente, Finalizado and Recusado; any other value
                // leaves the situation text empty.
                if (r["SITUA_ESOCI"].ToString().Equals("1"))
                    r["DESCR_SITUCAO"] = "Pendente";
                else if (r["SITUA_ESOCI"].ToString().Equals("2"))
                    r["DESCR_SITUCAO"] = "Finalizado";
                else if (r["SITUA_ESOCI"].ToString().Equals("3"))
                    r["DESCR_SITUCAO"] = "Recusado";
            }
            // These columns are hidden but still bound, so code can keep reading their cell
            // values.
            listEnviados.Columns["AMBIE_ESOCI"].Visible = false;
            listEnviados.Columns["SITUA_ESOCI"].Visible = false;
            listEnviados.Columns["AVULS_ESOCI"].Visible = false;
            listEnviados.Columns["COMPE_REMUN"].Visible = false;
            listEnviados.Columns["COMPE_PGTO"].Visible = false;
            listEnviados.Columns["CODIG_ESOCI"].HeaderText = "Lote";
            listEnviados.Columns["CODIG_ESOCI"].Width = 50;
            listEnviados.Columns["CNPJ_INSTI"].HeaderText = "Instituição";
            listEnviados.Columns["CNPJ_INSTI"].Width = 120;
            listEnviados.Columns["TABEL_ESOCI"].HeaderText = "Tabela";
            listEnviados.Columns["TABEL_ESOCI"].Width = 70;
            listEnviados.Columns["DATA_ESOCI"].HeaderText = "Geração";
            listEnviados.Columns["DATA_ESOCI"].Width = 80;
            listEnviados.Columns["DATA_ESOCI"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listEnviados.Columns["COMPET"].HeaderText = "Ref./Pagamento";
            listEnviados.Columns["COMPET"].Width = 120;
            // Moves the competence column to display position 3, after Lote, Instituição and
            // Tabela.
            listEnviados.Columns["COMPET"].DisplayIndex = 3;
            listEnviados.Columns["PROTO_ESOCI"].HeaderText = "Nº do Protocolo";
            listEnviados.Columns["PROTO_ESOCI"].Width = 120;
            listEnviados.Columns["DESCR_SITUCAO"].HeaderText = "Situação";
            listEnviados.Columns["DESCR_SITUCAO"].Width = 80;
            listEnviados.Columns["RECIB_ESOCI"].HeaderText = "Recibo";
            listEnviados.Columns["RECIB_ESOCI"].Width = 120;
            listEnviados.Show();

            ds = null;
            GC.Collect();
            Cursor = Cursors.Default;
            // The return button works only when the grid has at least one batch to read.
            btnLerRetorn.Enabled = listEnviados.Rows.Count > 0;
            if (!lotePadrao.Equals(""))
                utils.posDGV(listEnviados, "CODIG_ESOCI", lotePadrao);

        }

        /// <summary>
        /// Entering the monitor tab fixes empty protocol numbers and reloads the grid with no batch
        /// preselected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            if (tabControl1.SelectedTab == tabMonitor) {
                ajustNrProtVazio();
                carrListEnviad("");
            }
        }

        private void listEnviados_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            // Rows of finished batches (SITUA_ESOCI "2") are painted with red text.
            if (((DataGridView)sender).Rows[e.RowIndex].Cells["SITUA_ESOCI"].Value.ToString().Equals("2"))
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }


        /// <summary>
        /// Asks for the send mode and whether to include service providers, then shows the advanced
        /// filter; cancelling the filter returns before any file is made. Each servant becomes one
        /// line of the CQC file, and afterwards the eSocial batch site can be opened.
        /// </summary>
        private void btnTxtCQC_Click(object sender, EventArgs e) {
            frmOpcoes opc = new frmOpcoes();
            opc.rbOpcao_1.Text = "Enviar apenas inconsistentes ou não enviados";
            opc.rbOpcao_2.Text = "Enviar todos os servidores através do filtro completo";
            if (opc.ShowDialog() == DialogResult.OK) {
                // Answering No adds the FUNCA_SERVI <> '999999' condition below, leaving out the
                // "RECIBO" providers.
                bool blnEnviarPrestador = MessageBox.Show("Deseja enviar os Prestadores de Serviços (RECIBO) também?", "Vale Norte Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                bool fecharFiltro = false;

                // Four base fields; the seven-field layout adds birth state, birth town and
                // mother's name. These fields are used in both the select and the group by.
                string strCampos = "S.CPF_SERVI, S.PASEP_SERVI, S.DTNAS_SERVI, S.NOMES_SERVI";
                if (rbCQC7.Checked)
                    strCampos += ", S.ESTAD_NASCI, S.MUNIC_NATUR, S.MAE_SERVI";

                string strSql = "select " + strCampos
                        + " from SERVIDOR S"
                        + " join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI"
                        + " join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO"
                        + " join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO"
                        + " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE"
                        + " join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO"
                        + " join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";

                // Rows with SITUA_SERVI '2' are always left out.
                strSql += " where SV.SITUA_SERVI <> '2'";
                if (!blnEnviarPrestador)
                    strSql += " and SV.FUNCA_SERVI <> '999999'";

                // The first mode keeps only servants whose CQC_ESOCIAL is '2'.
                if (opc.rbOpcao_1.Checked)
                    strSql += " and S.CQC_ESOCIAL = '2'";

                // The advanced filter hides its active-only checkbox and the leave tab; its WHERE
                // text is joined with "and".
                frmFilAvancado FFilAvan = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
                FFilAvan.ChBxApenAtiv.Visible = false;
                FFilAvan.tabControl1.TabPages.Remove(FFilAvan.tabAfast);
                if (FFilAvan.ShowDialog() == DialogResult.OK) {
                    fecharFiltro = true;
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                        strSql += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();

                    // A servant with several vínculos would appear once per vínculo through the
                    // joins; grouping by the selected fields leaves one line per distinct servant
                    // data.
                    strSql += " group by " + strCampos + " order by S.NOMES_SERVI";
                }
                FFilAvan.Dispose();

                // fecharFiltro becomes true only when the filter dialog is confirmed.
                if (!fecharFiltro)
                    return;

                SaveFileDialog sdlg = new SaveFileDialog();
                sdlg.InitialDirectory = getDirEnvESocial("", true);
                if (rbCQC4.Checked)
                    sdlg.FileName = "CQC_4Campos.txt";
                else
                    sdlg.FileName = "CQC_7Campos.txt";

                if (sdlg.ShowDialog() == DialogResult.OK) {
                    utils.inicParada("Aguarde, ajustando o arquivo...");
                    DataSet dsServ = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);
                    DataTable tblCQC = new DataTable();
                    tblCQC.Columns.Add("CPF");
                    tblCQC.Columns.Add("NIS");
                    tblCQC.Columns.Add("NOME");
                    tblCQC.Columns.Add("DN");
                    if (rbCQC7.Checked) {
                        tblCQC.Columns.Add("UF");
                        tblCQC.Columns.Add("Município");
                        tblCQC.Columns.Add("NOME MÃE");
                    }

                    DataRow newRow;
                    foreach (DataRow r in dsServ.Tables[0].Rows) {
                        utils.cancParada(dsServ.Tables[0].Rows.Count, false);
                        newRow = tblCQC.NewRow();
                        // CPF and NIS are left-padded with zeros to 11 characters: "1234567890"
                        // becomes "01234567890". Longer values stay unchanged.
                        newRow["CPF"] = r["CPF_SERVI"].ToString().PadLeft(11, '0');
                        newRow["NIS"] = r["PASEP_SERVI"].ToString().PadLeft(11, '0');
                        newRow["NOME"] = r["NOMES_SERVI"].ToString();
                        // A birth date that cannot be parsed falls back to DateTime.MinValue and
                        // is written as "01010001".
                        newRow["DN"] = Funcoes.StrToDateDef(r["DTNAS_SERVI"].ToString(), DateTime.MinValue).ToString("ddMMyyyy");

                        if (rbCQC7.Checked) {
                            newRow["UF"] = r["ESTAD_NASCI"].ToString();
                            // Converts the stored birth-town code into its description before
                            // writing.
                            newRow["Município"] = ESocial.getDescOrigMunic(r["MUNIC_NATUR"].ToString(), true);
                            newRow["NOME MÃE"] = r["MAE_SERVI"].ToString();
                        }
                        tblCQC.Rows.Add(newRow);
                    }
                    dsServ.Dispose();
                    utils.finalParada();

                    // Writes the file only when at least one servant was found, with ';' between
                    // fields, and words the count message in singular or plural.
                    if (tblCQC.Rows.Count > 0) {
                        Funcoes.setCsvTbl(tblCQC, sdlg.FileName, ';');
                        if (tblCQC.Rows.Count > 1)
                            Funcao.msgInfoSimpl(tblCQC.Rows.Count.ToString() + " servidores enviados no arquivo!");
                        else
                            Funcao.msgInfoSimpl(tblCQC.Rows.Count.ToString() + " servidor enviado no arquivo!");

                        // Opens the eSocial batch upload page through the same helper used to open
                        // files.
                        if (MessageBox.Show("Deseja acessar o site do eSocial para envio do arquivo agora?", "Vale Norte Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            utils.abreArquiv("https://esociallote.dataprev.gov.br/EsocialLote/pages/index.xhtml");

                    } else
                        Funcao.msgErroSimpl("Nenhum servidor foi gerado!");

                    tblCQC.Dispose();

                }
                sdlg.Dispose();
            }
            opc.Dispose();
        }

        /// <summary>
        /// Picks the CQC return file and enables the read button only after a file is chosen.
        /// </summary>
        private void btnLocArqRetCQC_Click(object sender, EventArgs e) {
            OpenFileDialog opfd = new OpenFileDialog();
            if (opfd.ShowDialog() == DialogResult.OK) {
                edtArqRetCQC.Text = opfd.FileName;
                btnLetRetCQC.Enabled = true;
            }
            opfd = null;
        }

        /// <summary>
        /// Builds an OR filter from the checked rows of listFiltErrCQC, where each checked field
        /// Campo becomes "E_Campo = 'X'". qtdChkb counts the unchecked rows. Example: with three
        /// rows where CPF and NIS are checked, the filter is "E_CPF = 'X' or E_NIS = 'X'" and
        /// qtdChkb is 1, so only rows flagged in either field are kept.
        /// </summary>
        private void visuTblFunc() {

            DataTable tblNew = null;
            string strNomeCpoFilt = "";
            int qtdChkb = listFiltErrCQC.Rows.Count;
            for (int i = 0; i < listFiltErrCQC.Rows.Count; i++) {
                if ((bool)listFiltErrCQC.Rows[i].Cells["OPC"].Value) {
                    strNomeCpoFilt += "E_" + listFiltErrCQC.Rows[i].Cells["Campo"].Value.ToString() + " = 'X' or ";
                    qtdChkb--;
                }
            }

            // While some but not all filters are checked, only rows matching any checked field
            // are kept. Otherwise, the full table is shown.
            if (qtdChkb > 0 && !strNomeCpoFilt.Equals("")) {
                utils.inicParada("Aguarde, filtrando os registros");
                // Clone copies only the schema; the matching rows are then imported one by one.
                tblNew = FTblListServCQC.Clone();
                // The text ends in " or "; removing the last three characters drops "or ", and
                // Trim drops the space before it.
                strNomeCpoFilt = strNomeCpoFilt.Remove(strNomeCpoFilt.Length - 3).Trim();
                DataRow[] newDR = FTblListServCQC.Select("(" + strNomeCpoFilt + ")");
                foreach (DataRow dataRow in newDR) {
                    utils.cancParada(newDR.Length, false);
                    tblNew.ImportRow(dataRow);
                }
                utils.finalParada();
            } else
                tblNew = FTblListServCQC.DefaultView.ToTable();

            listServCQCErr.DataSource = tblNew;
            listServCQCErr.Show();

            listServCQCErr.Columns["Nome"].Width = 228;
            // The fix and export buttons and the count label change only when the shown table has
            // rows; the label uses the singular form for exactly one.
            if (tblNew.Rows.Count > 0) {
                btnCorrCQC.Enabled = true;
                btnExpCQC.Enabled = true;
                if (tblNew.Rows.Count > 1)
                    lblQtdCQCErr.Text = "Quantidade de servidores com erro na listagem: " + tblNew.Rows.Count.ToString();
                else
                    lblQtdCQCErr.Text = "Quantidade de servidor com erro na listagem: 1";
            }
            tblNew.Dispose();
        }


        /// <summary>
        /// Marks a field as an error only when its column name starts with "COD_" and its text is
        /// not "0". A COD_CPF value of "3" gives true, while any column without the prefix gives
        /// false whatever it holds.
        /// </summary>
        private bool ehCpoCodCErro(DataRow regTblRetErr, string nomeCampo) {
            bool blnRet = false;
            if (nomeCampo.StartsWith("COD_"))
                if (!regTblRetErr[nomeCampo].ToString().Equals("0"))
                    blnRet = true;
            
            return blnRet;
        }

    }
}
