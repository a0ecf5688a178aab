/*
 * Runs pre-payroll checks and batch maintenance actions on the payroll currently loaded in the
 * form's folha field. Nearly every method builds SQL from folha's Chave, Tipo or Compet and reads
 * it through infoBD.ObjConexao with the shared infoBD.Conn. checkList and checkListAlim collect
 * divergent employees into a string-column DataTable that is either written to a file or shown as
 * a report. The click handlers recalculate or rebase filtered employees, move summaries between
 * open payrolls of the same type and competence, change rescission discharge codes and edit the
 * pay-slip message. Long loops are bracketed by utils.inicParada and utils.finalParada, with
 * utils.cancParada called once per row and given the total row count.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        /// <summary>
        /// Returns true when no divergence row was recorded. It also returns true without querying
        /// when the payroll is flagged empty or the check is turned off. If the user cancels
        /// mid-loop, nothing is reported and the result reflects only the rows scanned before the
        /// stop.
        /// </summary>
        private bool checkList(bool comMSG)
        {
            if (((SYRELINField)folha.FolVazia).Value.ToString().Equals("1")) return true;
            // The default "2" means the check-list is skipped unless the CHECK_LIST setting holds
            // some other value.
            if (utils.getCfgExtra("CHECK_LIST", -1, "2").Equals("2")) return true;
            // When ARQUNREMBCO is "1", the unit filter is dropped so the whole payroll is checked,
            // and a generic wait message is shown instead of the unit's name.
            bool liberContCheq = utils.getCfgExtra("ARQUNREMBCO", -1, "2").Equals("1");
            if (!liberContCheq) utils.inicParada("Check-List da UC: "+ edtDescUC.Text + "..."); else  utils.inicParada("AGUARDE, efetuando um Check-List...");
            string cmdSQL = "select RF.CODIG_VINCU, S.NOMES_SERVI, RF.EMPRE_SERVI, SEC.DESCR_SECRE, RF.SECAO_SERVI, SC.DESCR_SECAO, "+
                            "FC.CODIG_RPMCG, FC.DESCR_CARGO, RF.QTPRO_SERVI, SV.QTPRO_SERVI as PROGR_CADAS " +
                    "from RESUMO_FOLHA RF join CARGO FC on RF.FUNCA_SERVI=FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU=SV.CODIG_VINCU " +
                    "join SERVIDOR S on SV.CODIG_SERVI=S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI=SEC.CODIG_SECRE " +
                    "join SECAO SC on RF.SECAO_SERVI=SC.CODIG_SECAO ";
            // In the per-sector detail mode, the WHERE condition comes entirely from
            // getWherResPers(false), so neither the payroll key nor the unit filter below is
            // applied.
            if (rbDet_Setor.Checked==true)
                cmdSQL += "where "+ getWherResPers(false);
            else
            {
                cmdSQL += "where RF.CODIG_FOLHA = '" + ((SYRELINField)folha.Chave).Value.ToString() + "'";
                // Apostrophes typed in the unit code are doubled so the value stays a single SQL
                // string literal.
                if (!liberContCheq) cmdSQL += " and SEC.UNCON_SECRE = '" + edtCodUC.Text.Replace("'", "''") + "'";
            }
            // Ordering by name and then by matricula keeps every divergence for the same person
            // next to each other in the output.
            cmdSQL += " order by S.NOMES_SERVI, RF.CODIG_VINCU";
            DataSet DSFolha = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn); 
            bool canc = false;
            DataTable tbDivergs = new DataTable();
            // DataColumnCollection.Add(string) creates string-typed columns, so every value is
            // stored as text.
            tbDivergs.Columns.Add("MATRICULA"); tbDivergs.Columns.Add("NOME"); tbDivergs.Columns.Add("OBSERVACAO");
            DataRow rowDiverg;

            foreach (DataRow row in DSFolha.Tables[0].Rows)
            {
                if (utils.cancParada(DSFolha.Tables[0].Rows.Count)) { canc = true; break; } //Pergunta se deseja interromper o processo no loop
                int codSetor = 0; int codSecret = 0; int ConsCargo = 0;
                // TryParse leaves 0 when the text is empty or not numeric, so such rows are
                // checked as code 0.
                int.TryParse(row["EMPRE_SERVI"].ToString(), out codSecret);
                int.TryParse(row["SECAO_SERVI"].ToString(), out codSetor);
                int.TryParse(row["CODIG_RPMCG"].ToString(), out ConsCargo);
                // Each check adds its own row, so a single employee can produce up to three
                // divergence lines.
                if (!SetorSecret.taAcessivel(codSetor, codSecret))
                {
                    rowDiverg = tbDivergs.NewRow();
                    rowDiverg["MATRICULA"]  = row["CODIG_VINCU"].ToString();
                    rowDiverg["NOME"]       = row["NOMES_SERVI"].ToString();
                    rowDiverg["OBSERVACAO"] = "O Setor " + codSetor.ToString() + "-" + row["DESCR_SECAO"].ToString() + " está indisponível à Unidade: " + row["DESCR_SECRE"].ToString();
                    tbDivergs.Rows.Add(rowDiverg);
                }
                if (!SecRPMCargo.taAcessivel(codSecret, ConsCargo))
                {
                    rowDiverg = tbDivergs.NewRow();
                    rowDiverg["MATRICULA"] = row["CODIG_VINCU"].ToString();
                    rowDiverg["NOME"] = row["NOMES_SERVI"].ToString();
                    rowDiverg["OBSERVACAO"] = "A Função " + row["DESCR_CARGO"].ToString() + " está indisponível à Unidade: " + row["DESCR_SECRE"].ToString();
                    tbDivergs.Rows.Add(rowDiverg);
                }
                // The progression comparison runs only when the main CNPJ equals this literal. For
                // example, QTPRO_SERVI 3 against PROGR_CADAS 4 produces "A progressão da Folha (3)
                // está diferente da progressão no cadastro(4)".
                if (Empresa.CnpjPrinc.Equals("22980999000115")) {
                    if (Funcoes.StrToInt(row["QTPRO_SERVI"].ToString()) != Funcoes.StrToInt(row["PROGR_CADAS"].ToString()))
                    {
                        rowDiverg = tbDivergs.NewRow();
                        rowDiverg["MATRICULA"] = row["CODIG_VINCU"].ToString();
                        rowDiverg["NOME"] = row["NOMES_SERVI"].ToString();
                        rowDiverg["OBSERVACAO"] = "A progressão da Folha (" + row["QTPRO_SERVI"].ToString() + ") está diferente da progressão no cadastro(" + row["PROGR_CADAS"].ToString() + ")";
                        tbDivergs.Rows.Add(rowDiverg);
                    }
                }
            }
            DSFolha.Dispose(); DSFolha = null;
            bool semDiv = (tbDivergs.Rows.Count == 0);
            // The file is produced only when the loop finished and found something. finalParada
            // runs before any MessageBox so the wait indicator is closed before the dialog
            // appears.
            if ((!canc) && (!semDiv))
            {
                string nomeArq = "CheckList.xls";
                // utils.getHTMLTbl writes the table under this name, and utils.abreArquiv then
                // opens that same file.
                utils.getHTMLTbl(tbDivergs, nomeArq);
                utils.finalParada();
                if (comMSG) MessageBox.Show("O check-list encontrou divergências. Aguarde a abertura do arquivo!!!");
                utils.abreArquiv(nomeArq);
            }
            else 
            {
                utils.finalParada();
                // After a cancel, no message is shown at all, even when comMSG is true.
                if (comMSG && (!canc)) MessageBox.Show("O check-list não encontrou divergências!!!");
            }
            tbDivergs.Dispose(); tbDivergs = null; rowDiverg = null;
            return semDiv;
        }

        /// <summary>
        /// Flags CPFs that have more than one food-allowance item in the current payroll and
        /// returns true when there are none. The count is per CPF and name, so two vinculos of one
        /// person with one item each add up to 2. It has no on/off setting and cannot be cancelled.
        /// </summary>
        private bool checkListAlim()
        {
            utils.inicParada("AGUARDE, validando aux. alimentação...");
            string cmdSQL = "select S.CPF_SERVI, S.NOMES_SERVI, count(IT.CODIG_EVENT) as QTDE " +
                " from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM=IT.CODIG_RESUM " +
                " join TIPO_EVENTO TP on IT.CODIG_EVENT=TP.CODIG_TIPEV " +
                " join CARGO FC on RF.FUNCA_SERVI=FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU=SV.CODIG_VINCU " +
                " join SERVIDOR S on SV.CODIG_SERVI=S.CODIG_SERVI " +
                " join SECRETARIA SEC on RF.EMPRE_SERVI=SEC.CODIG_SECRE " +
                " join SECAO SC on RF.SECAO_SERVI=SC.CODIG_SECAO " +
                " where RF.CODIG_FOLHA = '" + ((SYRELINField)folha.Chave).Value.ToString() + "'"; 
            // For every other CNPJ, items are matched by event type link '66'. For this CNPJ they
            // are matched by the event code '479'. This comparison reads Empresa.Cnpj, whereas
            // checkList reads Empresa.CnpjPrinc.
            if (!Empresa.Cnpj.Equals("22980999000115"))
                cmdSQL += " and TP.EVVIN_TIPEV = '66'";
            else
                cmdSQL += " and IT.CODIG_EVENT = '479'"; 
            cmdSQL += " group by S.CPF_SERVI, S.NOMES_SERVI"; 
            DataSet DSFolha = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn);
            DataTable tbDivergs = new DataTable();
            tbDivergs.Columns.Add("CPF"); tbDivergs.Columns.Add("NOME"); 
            DataRow rowDiverg;
            foreach (DataRow row in DSFolha.Tables[0].Rows)
            {
                // The return value is ignored, so this call only advances the progress display and
                // the loop always runs to the end.
                utils.cancParada(DSFolha.Tables[0].Rows.Count, false);
                // A count of 1 passes. A count of 3 is listed as "NAME (3 LANÇAMENTOS)". An
                // unreadable count becomes 0 and passes.
                if (Funcoes.StrToIntDef(row["QTDE"].ToString(), 0)>1)  
                {
                    rowDiverg = tbDivergs.NewRow();
                    rowDiverg["CPF"] = row["CPF_SERVI"].ToString();
                    rowDiverg["NOME"] = row["NOMES_SERVI"].ToString()+" ("+row["QTDE"].ToString()+" LANÇAMENTOS)";
                    tbDivergs.Rows.Add(rowDiverg);
                }
            }
            DSFolha.Dispose();DSFolha = null;
            bool semDiv = (tbDivergs.Rows.Count == 0);
            utils.finalParada();
            if (!semDiv)
            {
                // DefaultView.ToTable returns a sorted copy for the report, while tbDivergs itself
                // stays in query order.
                tbDivergs.DefaultView.Sort = "NOME";
                frmCargo.exbRelFunc(tbDivergs.DefaultView.ToTable(), "Relação de Servidores com Auxílio Alimentação divergentes");
            }
            tbDivergs.Dispose();
            return semDiv;
        }
        
        private void btnCheckList_Click(object sender, EventArgs e)
        {
            checkList(true);
        }

        /// <summary>
        /// Builds a quoted, comma-separated CPF list for an SQL IN clause. Each row appends cpf +
        /// "','", so CPFs A and B give "'A','B','", and removing the last two characters leaves
        /// "'A','B'". With no rows, the result stays a single apostrophe.
        /// </summary>
        public static string getCPFsFol(int codFol, bool setCript)
        {
            string result = "'";
            // The inner join with itens_resumo keeps only vinculos that have at least one item.
            // Grouping by CPF returns each person once, however many vinculos or items they have.
            string cmdSQL = "select S.CPF_SERVI from itens_resumo IT join RESUMO_FOLHA RF on IT.CODIG_RESUM=RF.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU=SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI=S.CODIG_SERVI where RF.CODIG_FOLHA=" + codFol.ToString() + " group by S.CPF_SERVI";
            DataSet dsCPF = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn);
            string wCPF_Serv = "";
            foreach (DataRow row in dsCPF.Tables[0].Rows)
            {
                wCPF_Serv = row["CPF_SERVI"].ToString();
                // When setCript is set, each CPF is passed through Funcao.getEncript before it is
                // quoted, so the list holds the encrypted values.
                if (setCript) wCPF_Serv = Funcao.getEncript(wCPF_Serv);
                result += wCPF_Serv + "','";
            }
            dsCPF.Dispose();dsCPF=null;
            if (!result.Equals("'")) result = result.Remove(result.Length-2);
            return result;
        }

        private void BtnFechWC_Click(object sender, EventArgs e)
        {
            Conta.lancWCFolha(((SYRELINField)folha.Chave).Value.ToString(), false);
        }

        /// <summary>
        /// Clicking the last column toggles the OPC check on the current row. Clicking any other
        /// column can clear a lone check. The OPC cell may be blank, so a blank value is treated as
        /// unchecked before the bool cast.
        /// </summary>
        private void listDetalhes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)  return;
            bool optChecked = false;
            if (e.ColumnIndex == (listDetalhes.ColumnCount - 1))
            {
                if (!listDetalhes.CurrentRow.Cells["OPC"].Value.ToString().Equals("")) optChecked = (bool)listDetalhes.CurrentRow.Cells["OPC"].Value;
                if (optChecked)
                {
                    listDetalhes.CurrentRow.Cells["OPC"].Value = false;
                    int wMat = 0;
                    for (int i = 0; i < listDetalhes.RowCount; i++)
                        if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                            if ((bool)listDetalhes.Rows[i].Cells["OPC"].Value == true)
                            {
                                wMat = Funcoes.StrToIntDef(listDetalhes.Rows[i].Cells[0].Value.ToString(), 0);
                                break;
                            }
                    // A matricula that is missing or not numeric gives 0, and the grid is then
                    // left where it is.
                    if (wMat > 0) utils.posDGV(listDetalhes, 0, wMat.ToString()); 
                }
                else
                {
                    listDetalhes.CurrentRow.Cells["OPC"].Value = true;
                    listDetalhes.Focus();
                }
            }
            else
            {
                if (!listDetalhes.CurrentRow.Cells["OPC"].Value.ToString().Equals("true"))
                {
                    int wCont = 0;
                    for (int i = 0; i < listDetalhes.RowCount; i++)
                    {
                        optChecked = false;
                        if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals("")) optChecked = (bool)listDetalhes.Rows[i].Cells["OPC"].Value;
                        if (optChecked) wCont++;
                    }
                    // When exactly one row is checked and the user clicks a different column,
                    // every check is cleared, so a single selection does not stay behind.
                    if (wCont == 1)
                    {
                        for (int i = 0; i < listDetalhes.RowCount; i++) listDetalhes.Rows[i].Cells["OPC"].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// CODIG_RESUM falls back to 0 when it is unreadable. The frmRescisao is built with the
        /// loaded Rescisao and disposed without ShowDialog, so any printing happens during its
        /// construction.
        /// </summary>
        private void impRescFol(DataGridViewRow linGrade, bool impDirect)
        {
            int codResum = 0;
            int.TryParse(linGrade.Cells["CODIG_RESUM"].Value.ToString(), out codResum);
            Rescisao resc = new Rescisao();
            resc = resc.getRescisao(codResum.ToString(), false);
            frmRescisao frm = new frmRescisao(resc, impDirect);
            frm.Dispose();
            resc = null;
        }

        /// <summary>
        /// Offers three actions on the rescissions listed in listFunc: printing, bulk change of the
        /// discharge code, or opening the rescission record.
        /// </summary>
        private void btnImpResc_Click(object sender, EventArgs e)
        {
            frmOpcoes3 frmRes = new frmOpcoes3();
            frmRes.rbOpcao_1.Text = "Imprimir selecionado/enviar em massa para a impressora";
            frmRes.rbOpcao_2.Text = "Alterar o tipo de desligamento das rescisões";
            frmRes.rbOpcao_3.Text = "Abrir o cadastro da Rescisão para impressão individual";
            if (frmRes.ShowDialog() == DialogResult.OK)
            {
                if (frmRes.rbOpcao_1.Checked)
                {
                    // Answering No prints only the current row, with impDirect false. Answering
                    // Yes sends every row from a chosen position straight to the printer.
                    if (MessageBox.Show("Deseja imprimir(direto para a impressora) todos da relação acima?", Funcao.cCaptMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        string wInput = "1";
                        wInput = utils.inputQuery("Informe a sequencia inicial a ser impresso:", wInput, false);
                        // The user enters a 1-based position. For example, "5" gives seqMin 4, so
                        // rows 0 to 3 are skipped. A blank, non-numeric or zero entry gives -1,
                        // and nothing is printed.
                        int seqMin = Funcoes.StrToIntDef(wInput.Trim(), 0) - 1;
                        if (seqMin >= 0)
                        {
                            utils.inicParada("Aguarde, enviando para a impressora...");
                            for (int i = 0; i < listFunc.Rows.Count; i++)
                            {
                                // The loop still passes through the skipped rows, so cancParada is
                                // called for every row against the full row count.
                                if (utils.cancParada(listFunc.Rows.Count)) break; //Pergunta se deseja interromper o processo no loop
                                if (i >= seqMin) impRescFol(listFunc.Rows[i], true);
                            } 
                            utils.finalParada();
                        }
                    }
                    else impRescFol(listFunc.CurrentRow, false);
                }
                else if (frmRes.rbOpcao_2.Checked)
                {
                    // Lists the distinct discharge codes already used in this payroll. The
                    // confirmation text shows only the first of them.
                    string cmdSQL = "select RC.DESLI_RESCI from RESCISAO RC join RESUMO_FOLHA RF on RC.CODIG_RESUM=RF.CODIG_RESUM where RF.CODIG_FOLHA='" + ((SYRELINField)folha.Chave).Value.ToString() + "' group by RC.DESLI_RESCI";
                    DataSet ds = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn);
                    if (ds.Tables[0].Rows.Count>0)
                    {
                        Desligamento newDeslig = new Desligamento();
                        // Consultar("") opens the lookup for the user. chavNula is true when no
                        // discharge was picked, and then no update is attempted.
                        newDeslig.Consultar("");
                        if (!Funcao.chavNula(newDeslig))
                            if (MessageBox.Show("Deseja mesmo alterar o desligamento das Rescisões do código " + ds.Tables[0].Rows[0][0].ToString() + " para o "+((SYRELINField)newDeslig.Chave).Value.ToString()+"?", Funcao.cCaptMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Every rescission of the payroll receives the new code, whatever
                                // code it had before.
                                cmdSQL = "update RESCISAO RC set RC.DESLI_RESCI = '"+((SYRELINField)newDeslig.Chave).Value.ToString()+"' where RC.CODIG_RESCI in (select RC2.CODIG_RESCI from RESCISAO RC2 join RESUMO_FOLHA RF2 on RC2.CODIG_RESUM=RF2.CODIG_RESUM where RF2.CODIG_FOLHA='" + ((SYRELINField)folha.Chave).Value.ToString() + "')";
                                // For Firebird, the alias is stripped. For example, "update
                                // RESCISAO RC set RC.DESLI_RESCI" becomes "update RESCISAO  set
                                // DESLI_RESCI". The subquery's RC2 alias matches neither pattern
                                // and is left unchanged.
                                if (infoBD.Banco.Equals(Conexao.Banco.Firebird))
                                    cmdSQL = cmdSQL.Replace("RC ", " ").Replace("RC.", "");
                                if (newDeslig.ExecBco.alterBD(cmdSQL))
                                    MessageBox.Show("Desligamento alterado com sucesso!!!", Funcao.cCaptMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    Funcao.msgErroSimpl("Houve um erro ao tentar ajustar os desligamentos das Rescisões!");
                            }
                        newDeslig = null;
                    }
                    ds.Dispose();
                }
                else abreRescisao();
            }
            frmRes.Dispose();
        }

        private void btnListGPS_Click(object sender, EventArgs e)
        {
            frmExbGPSFol frm = new frmExbGPSFol(Funcoes.StrToInt(((SYRELINField)folha.Chave).Value.ToString()));
            frm.ShowDialog();
            frm.Dispose();
        }

        private void chBxContSind_Click(object sender, EventArgs e)
        {
            GBContSind.Visible = chBxContSind.Checked;
        }

        /// <summary>
        /// Picks which summaries to process, either from a selection saved in memory or from the
        /// advanced filter, then recalculates them or only refreshes their bases. An empty
        /// wWhereFiltro at any point means the user backed out.
        /// </summary>
        private void btnRecalcFolha_Click(object sender, EventArgs e)
        {
            string wWhereFiltro = "where RF.CODIG_FOLHA = " + ((SYRELINField)folha.Chave).Value.ToString();
            int wPDV = 0;
            string wListMemor = infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref wPDV);
            DataSet dsFiltAtual = null;
            // Declining the saved selection clears it, so the code falls through to the advanced
            // filter below.
            if (!wListMemor.Equals(""))
                if (MessageBox.Show("Existe uma seleção salva na memória. Deseja utilizá-la como filtro?", Funcao.cCaptMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) wListMemor = "";
            if (wListMemor.Equals(""))
            {
                if (ExeFiltAvancFol())
                {
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals("")) wWhereFiltro += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                    // If the individual filter screen returns false, the filter is cleared and the
                    // whole routine is abandoned.
                    if (!exibFiltIndFol("", wWhereFiltro, Funcoes.StrToInt(((SYRELINField)folha.Chave).Value.ToString()), false)) wWhereFiltro = "";
                }
                else wWhereFiltro = "";
            }
            else
            {
                // In the memory path, the WHERE clause stays as just the payroll key. The
                // narrowing is applied later, when dsFiltAtual is passed to ajustTblTempor.
                dsFiltAtual = Funcoes.getDsXML(wListMemor);
                frmExibFuncFil frmFilt = new frmExibFuncFil("", "", true, true);
                if (frmFilt.ShowDialog() != DialogResult.OK)
                {
                    dsFiltAtual.Dispose();
                    wWhereFiltro = "";
                }
                frmFilt.Dispose();
            }
            if (wWhereFiltro.Equals("")) return;
            frmOpcoes frm = new frmOpcoes();
            frm.rbOpcao_1.Text = "Recalcular os servidores pendentes de conferência";
            frm.rbOpcao_2.Text = "Apenas atualizar as bases dos filtrados sem recálculo";
            bool onlyAttBases = false;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Option 1, or no option chosen with OK, means a full recalculation.
                if (frm.rbOpcao_2.Checked) onlyAttBases = true;
            }
            else
            {
                frm.Dispose();
                return;
            }
            frm.Dispose();
            // The join with ITENS_RESUMO keeps only summaries that have items, and the GROUP BY
            // collapses them to one row per summary and vinculo pair.
            string cmdSQL = "select IT.CODIG_RESUM, RF.CODIG_VINCU "+
                   " from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM=RF.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU=SV.CODIG_VINCU "+
                   " join TIPO_EVENTO TP on IT.CODIG_EVENT=TP.CODIG_TIPEV join CARGO FC on RF.FUNCA_SERVI=FC.CODIG_CARGO "+
                   " join SECRETARIA SEC on RF.EMPRE_SERVI=SEC.CODIG_SECRE "+
                   " join SECAO SC on RF.SECAO_SERVI=SC.CODIG_SECAO join FOLHA F on RF.CODIG_FOLHA=F.CODIG_FOLHA " +
                   " join SERVIDOR S on SV.CODIG_SERVI=S.CODIG_SERVI "+wWhereFiltro+" group by IT.CODIG_RESUM, RF.CODIG_VINCU";
            DataSet ds = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn);
            utils.inicParada("AGUARDE, atualizando os cálculos...");
            // dsFiltAtual is null when the advanced filter was used, and it holds the saved
            // selection otherwise.
            frmExibFuncFil.ajustTblTempor(ds.Tables[0], dsFiltAtual);
            if (dsFiltAtual!=null)
            {
                dsFiltAtual.Dispose(); dsFiltAtual = null;
            }
            // wStrDebGlosVt is passed by ref to each processNEW call, so its text carries over
            // from one employee to the next.
            string wStrDebGlosVt = "";
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (utils.cancParada(ds.Tables[0].Rows.Count)) break; //Pergunta se deseja interromper o processo no loop
                if (onlyAttBases)
                {
                    // A ServiVincul holding only its code is built, and setVlrObjChave runs before
                    // processNEW uses it as the key.
                    ServiVincul wVinc = new ServiVincul();
                    ((SYRELINField)wVinc.CodVincul).Value = row["CODIG_VINCU"].ToString();
                    wVinc.setVlrObjChave();
                    processNEW(folha, wVinc, Funcoes.StrToInt(row["CODIG_RESUM"].ToString()), false, ref wStrDebGlosVt, false, true);
                    wVinc = null;
                }
                else
                {
                    // The event list for this summary is loaded first, and then atuaEvent runs for
                    // the same vinculo and summary against folha.
                    carrListEvtos(true, row["CODIG_RESUM"].ToString());
                    atuaEvent(row["CODIG_VINCU"].ToString(), row["CODIG_RESUM"].ToString(), false, folha);
                }
            }
            utils.finalParada();
            // The whole table is reprocessed, including rows that a cancel stopped the loop from
            // reaching.
            if (ds.Tables[0].Rows.Count>0) folha.reproc2Vincul(ds.Tables[0]);
            ds.Dispose();ds=null;
        }

        /// <summary>
        /// Calls frmRescisao.incWebCard for every summary in the payroll, passing the payroll's
        /// competence and type. The cancParada result is ignored, so the loop cannot be stopped.
        /// </summary>
        private void btnIncWCFolResc_Click(object sender, EventArgs e)
        {
            utils.inicParada("Atualizando WEBCard...");
            string cmdSQL = "select RF.CODIG_VINCU, RF.CODIG_RESUM from RESUMO_FOLHA RF where RF.CODIG_FOLHA = " + ((SYRELINField)folha.Chave).Value.ToString();
            DataSet ds = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                frmRescisao.incWebCard(FEvtoWebC, row["CODIG_VINCU"].ToString(), ((SYRELINField)folha.Compet).Value.ToString(), row["CODIG_RESUM"].ToString(), ((SYRELINField)folha.Tipo).Value.ToString());
            }
            ds.Dispose();ds=null;
            utils.finalParada();
        }

        /// <summary>
        /// Edits the pay-slip message kept in the MSG_CTCHQ setting. An empty stored message is
        /// saved without asking. A changed one asks first, with No as the default answer.
        /// </summary>
        private void btnMsgGrande_Click(object sender, EventArgs e)
        {
            frmMsgCtChq frm = new frmMsgCtChq();
            string wMsg = utils.getCfgExtra("MSG_CTCHQ", -1, "").Trim();
            frm.edtMsgCtChq.Text = wMsg;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string wMsgAlt = frm.edtMsgCtChq.Text.Trim();
                bool salvar = false;
                // Copying the new text into wMsg makes the comparison below equal, which skips the
                // prompt. For example, stored "" and new "X" saves "X" straight away, while stored
                // "A" and new "B" asks for confirmation.
                if (wMsg.Equals("")) 
                { 
                    salvar = true; 
                    wMsg = wMsgAlt; 
                }
                if (!wMsg.Equals(wMsgAlt)) salvar = MessageBox.Show("Deseja mesmo efetuar a alteração na mensagem do Contra-Cheque?", Funcao.cCaptMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                if (salvar) utils.setCfgExtra("MSG_CTCHQ", -1, wMsgAlt);
            }
            frm.Dispose();frm=null;
        }

        private void BtnDefFolTrans_Click(object sender, EventArgs e)
        {
            // FChavFolTransf becomes 0 when the key is not numeric, and the button label is then
            // left unchanged.
            int.TryParse(((SYRELINField)folha.Chave).Value.ToString(), out FChavFolTransf);
            if (FChavFolTransf>0) btnExcFunc.Text = "Mover para: " + ((SYRELINField)folha.Titulo).Value.ToString();
        }

        /// <summary>
        /// Moves summaries from another open payroll (STATU_FOLHA not '2') with the same type and
        /// competence into the current payroll. The source is either a spreadsheet of matriculas or
        /// the advanced filter.
        /// </summary>
        private void btnAssFolha_Click(object sender, EventArgs e)
        {
            if (!btnAssFolha.Enabled) return;
            frmOpcoes frm = new frmOpcoes();
            frm.rbOpcao_1.Text = "Rotina utilizando o Filtro Completo";
            frm.rbOpcao_2.Text = "Utilizando planilha do Excel padronizada com matrícula";
            bool isPlanExc = false;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.rbOpcao_2.Checked) isPlanExc = true;
            }
            else
            {
                frm.Dispose();
                return;
            }
            frm.Dispose();
            if (isPlanExc)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    DataTable tbPlan = ModelPers.getTblExcel(dialog.FileName);
                    // The spreadsheet must contain a MATRICULA column, or nothing is moved.
                    if (!Funcoes.columExist(tbPlan, "MATRICULA"))
                        Funcao.msgErroSimpl("A planilha deverá possuir uma coluna com o nome MATRICULA (em maiúsculo e sem acento)!!!");
                    else
                    if (MessageBox.Show("Confirma a mudança de "+tbPlan.Rows.Count.ToString()+" servidor(es) para a folha atual?", Funcao.cCaptMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                            // The spreadsheet path looks only at subtype '1' payrolls other than
                            // this one, and exactly one must exist.
                            string cmdSQL = "select F.CODIG_FOLHA from FOLHA F " +
                                " where F.TIPO_FOLHA = '"+((SYRELINField)folha.Tipo).Value.ToString()+"' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '"+ ((SYRELINField)folha.Compet).Value.ToString() + "' " +
                                " and F.CODIG_FOLHA <> "+ ((SYRELINField)folha.Chave).Value.ToString() +" and F.STATU_FOLHA <> '2'";
                            DataSet ds = infoBD.ObjConexao.getDataSet(cmdSQL, ref infoBD.Conn);
                            if (ds.Tables[0].Rows.Count>0)
                            {
                                if (ds.Tables[0].Rows.Count>1)
                                    Funcao.msgErroSimpl("Existem " + (ds.Tables[0].Rows.Count + 1).ToString() + " folhas em aberto com a mesma competência e tipo! Só poderia ter essa e outra.");
                                else
                                {
                                    utils.inicParada("Aguarde, movendo matrículas...");
                                    foreach (DataRow row in tbPlan.Rows)
                                    {
                                        utils.cancParada(tbPlan.Rows.Count, false);
                                        ResumoFolha resumo = new ResumoFolha();
                                        // A matricula not found in the source payroll gives a null
                                        // key and is skipped without any message.
                                        resumo = resumo.getResumo(Funcoes.StrToInt(ds.Tables[0].Rows[0]["CODIG_FOLHA"].ToString()), row["MATRICULA"].ToString());
                                        // Only CODIG_FOLHA is rewritten, so the summary and its
                                        // items move over as they are.
                                        if (!Funcao.chavNula(resumo)) 
                                            resumo.ExecBco.alterBD("update RESUMO_FOLHA RF set RF.CODIG_FOLHA = "+ ((SYRELINField)folha.Chave).Value.ToString() + " where RF.CODIG_RESUM = '"+((SYRELINField)resumo.Chave).Value.ToString()+"'");
                                        resumo = null;
                                    }
                                    utils.finalParada();
                                }
                            }
                            else
                                Funcao.msgErroSimpl("Não existe folha em aberto com a mesma competência e tipo!");
                        ds.Dispose();ds=null;
                    }
                    tbPlan.Dispose(); tbPlan = null;
                    // The details are reloaded whatever happened, including after an error or a
                    // refusal.
                    carrListDetal();
                }
                dialog.Dispose();
            }
            else
            {
                if (ExeFiltAvancFol())
                {
                    // Unlike the spreadsheet path, subtype is not restricted here, so candidates
                    // come from every other open payroll of the same type and competence.
                    string cmdSQL = "select RF.CODIG_RESUM, RF.CODIG_VINCU, S.NOMES_SERVI, F.DATA_FOLHA, F.TITUL_FOLHA " +
                       " from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM=IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT=TP.CODIG_TIPEV " +
                       " join CARGO FC on RF.FUNCA_SERVI=FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU=SV.CODIG_VINCU " +
                       " join SERVIDOR S on SV.CODIG_SERVI=S.CODIG_SERVI " +
                       " join SECRETARIA SEC on RF.EMPRE_SERVI=SEC.CODIG_SECRE " +
                       " join SECAO SC on RF.SECAO_SERVI=SC.CODIG_SECAO " +
                       " join FOLHA F on RF.CODIG_FOLHA=F.CODIG_FOLHA " +
                       " where F.TIPO_FOLHA = '" + ((SYRELINField)folha.Tipo).Value.ToString() + "' and F.MES_FOLHA = '" + ((SYRELINField)folha.Compet).Value.ToString() + "' and F.CODIG_FOLHA <> " + ((SYRELINField)folha.Chave).Value.ToString() + " and F.STATU_FOLHA <> '2'";
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals("")) cmdSQL += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                    cmdSQL += " group by RF.CODIG_RESUM, RF.CODIG_VINCU, S.NOMES_SERVI, F.DATA_FOLHA, F.TITUL_FOLHA order by S.NOMES_SERVI";
                    frmExbFuncAssocFol frmAssoc = new frmExbFuncAssocFol(cmdSQL, Funcoes.StrToInt(((SYRELINField)folha.Chave).Value.ToString()));
                    frmAssoc.ShowDialog();
                    frmAssoc.Dispose();
                    carrListDetal();
                }
            }
        }

        /// <summary>
        /// Sets QUANT_EVENT on the item matching one event code in one summary and returns the
        /// result of alterBD. refAtt.ToString() follows the current culture, so getFormNumSQL
        /// receives text such as "1,5" under a comma-decimal culture.
        /// </summary>
        private bool updSaBase(double refAtt, int codEvtVinc, int codResum)
        {
            string cmdSQL = "update ITENS_RESUMO IT set IT.QUANT_EVENT = '" + folha.ExecBco.getFormNumSQL(refAtt.ToString()) + "' where IT.CODIG_EVENT = " + codEvtVinc.ToString() + " and IT.CODIG_RESUM = " + codResum.ToString();
            return folha.ExecBco.alterBD(cmdSQL);
        }
    }
}
