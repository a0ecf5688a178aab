/*
 * Builds a SEMED payroll summary spreadsheet and handles the accounting-integration button,
 * receipt printing and a timer-driven queue that recalculates employee events on frmFolha. The
 * integration button either runs gerResInteg or generates integration files, then reads attachment
 * paths from the INTEGRA memory entry and e-mails them. Employees to recalculate are queued into
 * tblAtuaEvt by addRFFilaAtua, and timer1 sends one entry at a time through processaFila.
 * FRfnaFila marks the entry in progress, and FrfAtt tells the next tick to refresh the edits.
 * Closing the form, or switching to any tab except tabAlterfolha, is refused while the queue holds
 * entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Net.Mail;

using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        #region Codigos para Geracao Planilha SEMED
        /// <summary>
        /// Exports one row per configured budget unit plus a totals row, two blank rows, one
        /// net-total line per group and a grand total. It then lists any units that have no
        /// configuration and opens the saved file.
        /// </summary>
        private void gerPlanSemed()
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.FileName = "ResumoSEMED_" + folha.Compet.Value.ToString() + ".xls";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The summary query uses the same SQL, filter and ordering as the payroll list, so
                // the spreadsheet covers the same employees.
                string sqlRes = getSqlFolha();

                string where = "where " + this.getWherResPers(true);

                RPMReport rep;
                rep = new RPMReport("", true);

                RelFecham relf = new RelFecham(rep, folha.Compet.Value.ToString(), Funcoes.StrToInt(folha.Chave.Value.ToString()));
                // Each result row is expected to carry a unit code in DESCRICAO and the VANTAGEM,
                // VT, DESCONTO and ALIM amounts read below.
                DataTable tblRes = relf.impResGeral(sqlRes + " " + where + " order by " + this.getOrdByFolha(), false, false, true, false).Tables[0];

                DataTable tblRF = new DataTable();
                tblRF.Columns.Add("DESCRICAO");
                tblRF.Rows.Add(new object[] { "ADMINISTRACAO" });
                tblRF.Rows.Add(new object[] { "FUNDEB MAG" });
                tblRF.Rows.Add(new object[] { "FUNDEB ADM" });
                tblRF.Rows.Add(new object[] { "FUNDEB ADM Infantil" });

                // Per unit: which unit bears its VT and its ALIM, and which group it is totalled
                // in. For example, unit 111 has its VT charged to 104 and its ALIM charged to 123.
                DataTable tblUOs = new DataTable();
                tblUOs.Columns.Add("CODIGO");
                tblUOs.Columns.Add("PAGA_VT");
                tblUOs.Columns.Add("PAGA_ALIM");
                tblUOs.Columns.Add("DESCR_RESUM");

                tblUOs.Rows.Add(new object[] { "104", "104", "104", "ADMINISTRACAO" });

                tblUOs.Rows.Add(new object[] { "105", "104", "106", "FUNDEB MAG" });

                tblUOs.Rows.Add(new object[] { "106", "104", "106", "FUNDEB ADM" });
                tblUOs.Rows.Add(new object[] { "107", "104", "106", "FUNDEB MAG" });
                tblUOs.Rows.Add(new object[] { "111", "104", "123", "FUNDEB MAG" });
                tblUOs.Rows.Add(new object[] { "112", "104", "106", "FUNDEB MAG" });
                tblUOs.Rows.Add(new object[] { "114", "104", "106", "FUNDEB MAG" });

                tblUOs.Rows.Add(new object[] { "123", "104", "123", "FUNDEB ADM Infantil" });
                UnidOrcam unO;
                DataTable tblExc = new DataTable();
                tblExc.Columns.Add("DESCRICAO");
                tblExc.Columns.Add("VANTAGENS");
                tblExc.Columns.Add("V.T.");
                tblExc.Columns.Add("DESCONTOS");
                tblExc.Columns.Add("AUX.ALIM.");
                tblExc.Columns.Add("LIQUIDO");
                DataRow dr, dr2;
                double liquido = 0;

                DataTable tblLiquidoRF = new DataTable();
                tblLiquidoRF.Columns.Add("DESCRICAO");
                tblLiquidoRF.Columns.Add("LIQUIDO");
                foreach (DataRow lin in tblRF.Rows)
                {
                    tblLiquidoRF.Rows.Add(new object[] { lin["DESCRICAO"].ToString(), "0" });
                }

                // Running sums for the five value columns of tblExc, in column order from
                // VANTAGENS to LIQUIDO.
                Double[] vlrTots = new Double[5];
                for (int i = 0; i < vlrTots.Length; i++)
                    vlrTots[i] = 0;

                // Collects a pipe-delimited list of the five value column names, which is passed
                // to the Excel export.
                String colsAlin = "|";

                // Units that appear in the results but have no row in tblUOs; they are reported to
                // the user after the export.
                DataTable tblNoRF = new DataTable();
                tblNoRF.Columns.Add("DESCRICAO");
                foreach (DataRow lin in tblRes.Rows)
                {
                    unO = new UnidOrcam();
                    unO.Chave.Value = lin["DESCRICAO"].ToString();
                    unO.setVlrObjChave();

                    dr2 = utils.getLinhaTBL(tblUOs, "CODIGO", unO.Chave.Value.ToString());
                    if (dr2 != null)
                    {
                        dr = tblExc.NewRow();
                        dr["DESCRICAO"] = unO.Nome.Value.ToString();
                        dr["VANTAGENS"] = lin["VANTAGEM"].ToString();
                        dr["V.T."] = lin["VT"].ToString();
                        dr["DESCONTOS"] = lin["DESCONTO"].ToString();
                        dr["AUX.ALIM."] = lin["ALIM"].ToString();

                        // Net for a unit starts as earnings minus deductions. The unit's own VT
                        // and ALIM are then subtracted when another unit bears them. Example: unit
                        // 105 with 1000 earnings, 200 deductions, 50 VT and 30 ALIM gives 1000 -
                        // 200 - 50 - 30 = 720.
                        liquido = Funcoes.StrToCurr(lin["VANTAGEM"].ToString()) - Funcoes.StrToCurr(lin["DESCONTO"].ToString());
                        if (!dr2["PAGA_VT"].ToString().Equals(unO.Chave.Value.ToString()))
                        {
                            liquido -= Funcoes.StrToCurr(lin["VT"].ToString());
                        }

                        if (!dr2["PAGA_ALIM"].ToString().Equals(unO.Chave.Value.ToString()))
                        {
                            liquido -= Funcoes.StrToCurr(lin["ALIM"].ToString());
                        }

                        // Adds the VT and ALIM of every other configured unit whose cost this unit
                        // bears. For instance, 104 receives the VT of all other listed units, and
                        // 106 receives the ALIM of 105, 107, 112 and 114.
                        foreach (DataRow linN in tblRes.Rows)
                        {
                            if (!linN["DESCRICAO"].ToString().Equals(unO.Chave.Value.ToString()))
                            {
                                dr2 = utils.getLinhaTBL(tblUOs, "CODIGO", linN["DESCRICAO"].ToString());

                                if (dr2 != null)
                                {
                                    if (dr2["PAGA_VT"].ToString().Equals(unO.Chave.Value.ToString()))
                                    {
                                        liquido += Funcoes.StrToCurr(linN["VT"].ToString());
                                    }

                                    if (dr2["PAGA_ALIM"].ToString().Equals(unO.Chave.Value.ToString()))
                                    {
                                        liquido += Funcoes.StrToCurr(linN["ALIM"].ToString());
                                    }
                                }
                            }
                        }

                        dr["LIQUIDO"] = liquido.ToString("n");
                        tblExc.Rows.Add(dr);

                        dr2 = utils.getLinhaTBL(tblUOs, "CODIGO", unO.Chave.Value.ToString());
                        dr2 = utils.getLinhaTBL(tblLiquidoRF, "DESCRICAO", dr2["DESCR_RESUM"].ToString());

                        // Adds this unit's net to its group total, so units 105, 107, 111, 112 and
                        // 114 all accumulate into "FUNDEB MAG".
                        dr2["LIQUIDO"] = Funcoes.StrToCurr(dr2["LIQUIDO"].ToString()) + liquido;

                        // Column 0 is DESCRICAO, so columns 1 to 5 map onto vlrTots[0..4],
                        // including the formatted LIQUIDO value parsed back to a number.
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                            vlrTots[i - 1] += Funcoes.StrToCurr(dr[dr.Table.Columns[i].ColumnName].ToString());
                    }
                    else
                    {
                        tblNoRF.Rows.Add(new object[] { unO.Chave.Value.ToString() + " - " + unO.Nome.Value.ToString() });
                    }


                    unO = null;
                }

                // Totals row with an empty description, written under the unit rows.
                dr = tblExc.NewRow();
                dr["DESCRICAO"] = "";
                for (int i = 0; i < vlrTots.Length; i++)
                {
                    dr[i + 1] = vlrTots[i].ToString();
                    colsAlin += dr.Table.Columns[i + 1].ColumnName + "|";
                }
                tblExc.Rows.Add(dr);

                // Two empty rows separate the unit table from the group totals.
                for (int i = 0; i < 2; i++)
                    tblExc.Rows.Add(new object[] { "" });

                Double totSEMED = 0;
                foreach (DataRow lin in tblLiquidoRF.Rows)
                {
                    // Only the first two columns are filled, so each group total appears under
                    // VANTAGENS.
                    tblExc.Rows.Add(new object[] { "TOTAL " + lin["DESCRICAO"].ToString() + ":", lin["LIQUIDO"].ToString() });
                    totSEMED += Funcoes.StrToCurr(lin["LIQUIDO"].ToString());
                }

                tblExc.Rows.Add(new object[] { "TOTAL:", totSEMED.ToString() });

                ModelPers.getExcelTbl(tblExc, sfd.FileName, true, colsAlin, true, null);

                tblRF.Dispose();
                tblUOs.Dispose();
                tblLiquidoRF.Dispose();
                tblExc.Dispose();
                tblRes.Dispose();

                // The unconfigured units are shown only after the spreadsheet has already been
                // written, so their amounts are absent from every total.
                if (tblNoRF.Rows.Count > 0)
                {
                    Funcao.msgErroSimpl("Existe UO sem configuração para utilização nessa Planilha. Clique em Ok para visualização.");
                    frmCargo.exbRelFunc(tblNoRF, "UO não configurada");
                }
                tblNoRF.Dispose();

                utils.abreArquiv(sfd.FileName);
            }
            sfd.Dispose();
        }
        #endregion

        #region Eventos

        /// <summary>
        /// The button stays disabled while it runs, and each exit path re-enables it.
        /// </summary>
        private void btnArqIntegr_Click(object sender, EventArgs e)
        {
            btnArqIntegr.Enabled = false;
     
            bool nEmlPad = false;

            // The choice between the contabilidade files and the SEMED file is offered only for
            // one specific main company identifier combined with UC code 5. Every other case goes
            // straight to integration file generation.
            if (Empresa.CnpjPrinc.Equals("22980999000115") && edtCodUCImp.Text.Equals("5"))
            {
                frmOpcoes opcoes = new frmOpcoes();

                opcoes.rbOpcao_1.Text = "Gerar arquivos de Integração com a Contabilidade";
                opcoes.rbOpcao_2.Text = "Gerar arquivo de Integração para envio à SEMED";

                if (opcoes.ShowDialog() == DialogResult.OK)
                {
                    if (opcoes.rbOpcao_2.Checked)
                    {
                        nEmlPad = true;

                        gerResInteg();
                        btnArqIntegr.Enabled = true;
                    }
                }
                opcoes.Dispose();
            }

            // Choosing the SEMED option ends here, without generating integration files or sending
            // e-mail.
            if (nEmlPad) return;

            String nTpofolh = frmCadFolha.getDescTpFolResum(folha.Tipo.Value.ToString());

            // Integration files are generated in two passes, with modes 2 and 3, using the same
            // folha type description.
            this.gerArqIntegracao(2, nTpofolh);

            this.gerArqIntegracao(3, nTpofolh);

            int retMem = 0;
            // The INTEGRA memory entry holds the path of an XML file whose first column lists the
            // generated files. An empty path skips the e-mail step entirely.
            string pathS = global::Folha.classes.infoBD.frmPrin.getXMLMemor("INTEGRA", ref retMem);

            if (!pathS.Equals(""))
            {
                // Answering No returns before the INTEGRA entry is cleared at the end of the
                // method.
                if (MessageBox.Show("Arquivos gerados em: " + getPathTemp(folha.Compet.Value.ToString()) + ". Deseja enviar o e-mail à Contabilidade agora?", "Contoso Sistemas",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    btnArqIntegr.Enabled = true;
                    return;
                }

                DataSet rowXML = Funcoes.getDsXML(pathS);

                ArrayList files = new ArrayList();
                foreach (DataRow rowC in rowXML.Tables[0].Rows)
                    files.Add(rowC[0].ToString());
                rowXML.Dispose();
                rowXML = null;

                string[] attFls = new string[files.Count];
                files.CopyTo(attFls);

                files.Clear();
                files = null;

                // codUO stays 0 when the UC field is empty or not numeric, so those cases share
                // the "EmailCont_0" setting.
                int codUO = 0;
                if (!edtCodUCImp.Text.Trim().Equals(""))
                    int.TryParse(edtCodUCImp.Text, out codUO);

                string pal = utils.getCfgExtra("EmailCont_" + codUO.ToString(), -1, "");

                // The last address saved for this UO is offered as the default and can be edited.
                pal = utils.inputQuery("Informe o e-mail da contabilidade para envio dos arquivos:", pal, false);

                if (!pal.Trim().Equals(""))
                {
                    string remet = "";

                    SmtpClient smtp = frmConfigura.getClientEmail(ref remet);

                    if (smtp != null)
                    {
                        // The address list is saved only when an SMTP client is available, and it
                        // is saved before sending, whether or not the send succeeds.
                        utils.setCfgExtra("EmailCont_" + codUO.ToString(), -1, pal);

                        MailAddress fromAdr = new MailAddress(remet, "RH - " + Empresa.Nome);

                        // Addresses are separated by ';'. The first becomes the recipient and the
                        // rest become copies: "a;b;c" sends to a with copies to b and c.
                        string[] listOrgEm = pal.Trim().Split(';');
                        string[] listCopy = null;
                        if (listOrgEm.Length > 1)
                        {
                            listCopy = new string[listOrgEm.Length - 1];
                            for (int i = 1; i < listOrgEm.Length; i++)
                                listCopy[i - 1] = listOrgEm[i];
                        }

                        MailAddress toAdr = new MailAddress(listOrgEm[0].Trim());

                        string strRet = "";

                        utils.inicParada("Aguarde, enviando o e-mail...");
                        // In the subject line, a slash is inserted after the first two characters
                        // of the competence.
                        strRet = Funcoes.envEmail(smtp, fromAdr, toAdr,
                            "Seguem anexos contendo arquivo PDF para Lançamento Manual e Arquivo do Excel para lançamento automático na contabilidade.",
                            Funcoes.getPrimMaiusc(nTpofolh, true, ' ', true) + " do mês: " + folha.Compet.Value.ToString().Insert(2, "/"), attFls, listCopy);
                        fromAdr = null;
                        toAdr = null;

                        smtp = null;
                        utils.finalParada();

                        // Success is detected by "SUCESSO" appearing anywhere in the returned
                        // text, in any letter case. Any other text is shown as an error.
                        if (strRet.ToUpper().IndexOf("SUCESSO") >= 0)
                            MessageBox.Show("E-mail enviado com sucesso!!!", "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        else
                            MessageBox.Show(strRet, "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show("Dados do e-mail do RH não configurado. Clique na tela principal com o botão direito do Mouse e acesse Configurações!!!",
                            "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Clearing INTEGRA keeps a later run from attaching the paths stored by this one.
            global::Folha.classes.infoBD.frmPrin.addXMLMemor("INTEGRA", "");
            btnArqIntegr.Enabled = true;
        }

        private void btnVerifAverb_Click(object sender, EventArgs e)
        {
            // Stops early while Excel is open.
            if (frmListModelPers.applAbert("EXCEL"))
            {
                MessageBox.Show("O Excel deverá ser fechado antes de prosseguir.", "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            TipoEvento tpEvt = new TipoEvento();
            tpEvt.Consultar("");
            int pk = 0;
            // pk stays 0 when no event type was chosen or its key is not numeric, and the method
            // then returns.
            int.TryParse(tpEvt.Chave.Value.ToString(), out pk);
            tpEvt = null;

            if (pk == 0) return;

            OpenFileDialog sfd = new OpenFileDialog();

            if (sfd.ShowDialog() == DialogResult.OK)
            {

            }

            sfd.Dispose();
        }

        private void btnImpRecibo_Click(object sender, EventArgs e)
        {
            ajustEmpPorUC("");

            frmOpcoes opcoes = new frmOpcoes();

            opcoes.rbOpcao_1.Text = "Imprimir os recibos de todos da relação";
            opcoes.rbOpcao_2.Text = "Imprimir o recibo do colaborador selecionado";

            if (opcoes.ShowDialog() == DialogResult.OK)
            {
                String whrFolhR = "";

                // For a single receipt, the filter uses the selected row's CODIG_RESUM, with
                // quotes doubled so the value stays inside the SQL literal.
                if (opcoes.rbOpcao_2.Checked)
                {
                    whrFolhR = "R.CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Replace("'", "''") + "'";
                }
                else
                {
                    // Printing all receipts uses the same filter as the payroll list.
                    whrFolhR = this.getWherResPers(true);
                }

                frmRecibo.impRecPDF(whrFolhR, null);
            }

            opcoes.Dispose();
        }

        /// <summary>
        /// Queues one employee for event recalculation, keyed by CODIG_RESUM. A code that is
        /// already queued is not added again. The queue table is created on first use.
        /// </summary>
        private void addRFFilaAtua(string codRF, string matric)
        {
            RpmSimpDataRow linha = null;
            if (tblAtuaEvt == null)
            {
                tblAtuaEvt = new RpmSimpTbl();
                tblAtuaEvt.colunas = new string[] { "CODIG_RESUM", "CODIG_VINCU" };
            }
            else
                linha = RpmSimpDataset.getLinhTblRPM(tblAtuaEvt, "CODIG_RESUM", codRF);

            if (linha == null)
            {
                linha = new RpmSimpDataRow();
                linha.colunas = new string[] { "CODIG_RESUM", "CODIG_VINCU" };
                linha.valores = new string[] { codRF, matric };

                tblAtuaEvt.Rows.Add(linha);
                try
                {
                    // Prefixing the name with "*" marks the selected row as pending. The catch
                    // ignores a missing current row or missing cells.
                    if (listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString().Equals(matric))
                        listFunc.CurrentRow.Cells["NOMES_SERVI"].Value = "*" + listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString();
                }
                catch { }
            }
            linha = null;
            // Starts the timer that drains the queue one entry per tick.
            if (!timer1.Enabled)
                timer1.Enabled = true;
        }

        /// <summary>
        /// Expects tblAtuaEvt to have been created by addRFFilaAtua. It processes the oldest entry
        /// and removes it only after atuaEvent returns.
        /// </summary>
        private void processaFila()
        {
            if (tblAtuaEvt.Rows.Count < 1)
                return;

            FrfAtt = "";
            // While FRfnaFila is non-empty, timer ticks do not start another entry.
            FRfnaFila = tblAtuaEvt.Rows[0].valores[0];
            this.atuaEvent(tblAtuaEvt.Rows[0].valores[1], FRfnaFila, false, folha);
            RpmSimpDataset.excLinhTblRPM(tblAtuaEvt, "CODIG_RESUM", FRfnaFila);

            for (int i = 0; i < listFunc.Rows.Count; i++)
            {
                if (listFunc.Rows[i].Cells["CODIG_RESUM"].Value.ToString() == FRfnaFila)
                {
                    // Drops the first character of the name, which is the "*" pending marker, and
                    // records the code in FrfAtt so the next tick refreshes the edits.
                    listFunc.Rows[i].Cells["NOMES_SERVI"].Value = listFunc.Rows[i].Cells["NOMES_SERVI"].Value.ToString().Substring(1);
                    FrfAtt = FRfnaFila;
                    break;
                }
            }

            FRfnaFila = "";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (tblAtuaEvt != null)
            {
                // The list is locked only while more than one entry is waiting, so it stays usable
                // with a single pending entry.
                if (tblAtuaEvt.Rows.Count > 1)
                {
                    lblLivre.ForeColor = Color.Red;
                    listFunc.Enabled = false;
                }
                else
                {
                    listFunc.Enabled = true;
                    lblLivre.ForeColor = Color.Green;
                }

                // Lets the list and label repaint before a possibly long recalculation starts.
                Application.DoEvents();
            }

            if (FRfnaFila.Equals(""))
            {
                processaFila();
            }

            // FrfAtt is cleared after the refresh, so the current row is reloaded once per
            // processed entry.
            if (FRfnaFila.Equals(""))
            {
                if (!FrfAtt.Equals(""))
                {
                    ListFuncCellEnter(null, null);
                    FrfAtt = "";
                    atuaEdits();
                }
            }
        }

        private void frmFolha_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (tblAtuaEvt != null)
            {
                // Closing is cancelled while any queued employee has not been recalculated.
                if (tblAtuaEvt.Rows.Count > 0)
                {
                    Funcao.msgErroSimpl("Existe servidor pendente de atualização, aguarde o processamento antes de fechar!");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Reads the UO from subitem 2, a key from subitem 5 and the amount from subitem 6. Items
        /// with an empty UO are skipped.
        /// </summary>
        private void attListBco(int idxLista)
        {
            string uo = listaFuncBco.Items[idxLista].SubItems[2].Text;

            if (!uo.Equals(""))
            {
                string aa = listaFuncBco.Items[idxLista].SubItems[5].Text;
                Double valo = Funcoes.StrToCurr(listaFuncBco.Items[idxLista].SubItems[6].Text);

                int tp = 1;
                // Unchecking reverses the contribution: an amount of 150.00 is passed as -150.00
                // with tp -1, which undoes an earlier check.
                if (!listaFuncBco.Items[idxLista].Checked)
                {
                    valo = Math.Round(valo * -1, 2);
                    tp = -1;
                }

                carrResBcos(uo, aa, tp, valo);
            }
        }

        private void listaFuncBco_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // FCancProcFol suppresses the update while it is set, so programmatic check changes do
            // not alter the bank totals.
            if (!FCancProcFol)
                attListBco(e.Item.Index);
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (tblAtuaEvt != null)
            {
                if (tblAtuaEvt.Rows.Count > 0)
                {
                    // While the queue holds entries, tabAlterfolha is the only tab that can be
                    // selected.
                    if (e.TabPage != tabAlterfolha)
                    {
                        e.Cancel = true;
                        Funcao.msgErroSimpl("Existe fila de atualizações de funcionários pendente!");
                    }
                }
            }
        }
        #endregion
    }
}
