/*
 * Builds a bank remittance file for the checked employees of the current payroll and records each
 * employee as paid under that batch. It also prints payslips and stores two payslip messages.
 * BtnGerarArqClick runs its checks in a fixed order, saves the Remessa record and the account's
 * last sequence, then writes a header, one detail line per eligible employee and a trailer through
 * escHeader, escDetal and escFinal, which share a record counter and a layout DataSet. If the user
 * cancels, the file is deleted and the saved ResumoFolha snapshots are written back.
 * clikImpContChq starts from the base query of getSQLCtChq, adds filters and an order, and hands
 * the SQL to RelFecham for printing.
 */
using System;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        #region "Aões de bancos e contracheques"
        /// <summary>
        /// Validates the inputs, registers the remittance and writes the file. Checks run in this
        /// order: bank code, empty account types, credit date, value available for the bank, at
        /// least one checked employee, the sequence for bank 037, the save path, and reuse of the
        /// sequence. Each failed check returns before the remittance record is saved, so an aborted
        /// run leaves the database unchanged. The last check can also end the run, when the user
        /// declines to reuse the sequence.
        /// </summary>
        private void BtnGerarArqClick(object sender, System.EventArgs e)
        {
            FDtInicGer = DateTime.MinValue;
            int totsel, i;
            int codBanco = 0;
            
            // TryParse leaves 0 for blank or non-numeric text, so "", "abc" and "000" all take the
            // invalid-bank branch.
            int.TryParse(edtBanco.Text, out codBanco);
            if (codBanco == 0)
            {
                MessageBox.Show("Banco inválido!!!");
                edtBanco.Focus();
                edtBanco.SelectAll();
            }
            else if (classes.utils.posDGVMulCpo(listResBcos, new string[] { "BANCO", "TIPO" }, new string[] { edtBanco.Text, "" }))
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Existem funcionários com o Tipo de Conta Vazio. Favor efetuar a correção");
            else
            {
                // The credit date is parsed from the text box, and valiDtPgto returning false ends
                // the click with no message here.
                if (!valiDtPgto(comum.Funcoes.StrToDate(edtDatCredt.Text)))
                    return;

                // The agreement description ending in "CS" marks a salary card agreement.
                bool ehCartao = edtDescBcoConv.Text.EndsWith("CS", StringComparison.Ordinal);
                // The letter is matched against the TIPO column of listResBcos and against each
                // employee's type, so 'S' selects card rows and 'C' selects the rest.
                char tpBco = 'C';
                
                if (ehCartao) // Cartão Salario
                    tpBco = 'S';


                // The multi-bank layout skips this check, because its eligibility test at the loop
                // only requires a non-blank bank.
                if (!FLayouForne)
                {
                    // For bank 104, a summary row of type C, S or P is enough, whatever the
                    // agreement type.
                    if (edtBanco.Text.Equals("104"))
                    {
                        //Caixa Econômica
                        if (!classes.utils.posDGVMulCpo(listResBcos, new string[] { "BANCO", "TIPO" }, new string[] { edtBanco.Text, "C" }) && !classes.utils.posDGVMulCpo(listResBcos, new string[] { "BANCO", "TIPO" }, new string[] { edtBanco.Text, "S" }) && !classes.utils.posDGVMulCpo(listResBcos, new string[] { "BANCO", "TIPO" }, new string[] { edtBanco.Text, "P" }))
                        {
                            if (ehCartao)
                                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Não tem servidor com cartão salário selecionado!!!");
                            else
                                MessageBox.Show("Banco sem valor para lançar!!!");
                            return;
                        }
                    }
                    else if (!classes.utils.posDGVMulCpo(listResBcos, new string[] { "BANCO", "TIPO" }, new string[] { edtBanco.Text, tpBco.ToString() }))
                    {
                        // This is a fallback for when no summary row has the agreement's own type.
                        // The run may go on if a checked employee has a different type and the
                        // grid still holds a row for this bank with that employee's type.
                        bool achou = false;
                        // Column 5 holds the account type, and only its first character is
                        // compared, so "Corrente" counts as 'C'.
                        for (int j = 0; j < listaFuncBco.Items.Count; j++)
                            if (listaFuncBco.Items[j].Checked)
                                if (!listaFuncBco.Items[j].SubItems[5].Text[0].ToString().Equals(tpBco.ToString()))
                                    if (classes.utils.posDGVMulCpo(listResBcos, new string[] { "BANCO", "TIPO" }, new string[] { edtBanco.Text, listaFuncBco.Items[j].SubItems[5].Text[0].ToString() }))
                                    {
                                        achou = true;
                                        break;
                                    }

                        if (!achou)
                        {
                            if (ehCartao)
                                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Não tem servidor com cartão salário selecionado!!!");
                            else
                                MessageBox.Show("Banco sem valor para lançar!!!");
                            return;
                        }
                    }
                }
                // The count is used later as the total passed to cancParada in the loop.
                totsel = 0;
                for (i = 0; i < listaFuncBco.Items.Count; i++)
                    if (listaFuncBco.Items[i].Checked)
                        totsel = checked(totsel + 1);
                if (totsel == 0)
                    MessageBox.Show("Não existe funcionário selecionado!!!");
                else
                {
                    // This is the default offered in the prompt: "00" when the payroll type is
                    // "1", otherwise "01". The reply replaces it.
                    string codBco = "01";
                    int nroBco = 0;

                    if (edtBanco.Text.Equals("037"))
                    {//Banpará
                        if (((Componentes.SYRELIN.Bases.SYRELINField)folha.Tipo).Value.ToString().Equals("1"))
                            codBco = "00";
                        codBco = classes.utils.inputQuery("Informe o sequencial do mês da geração do arquivo do Banpará: (Exemplo: 00 - Corresponde à primeira remessa do mês, 01 - à segunda remessa, etc...)", codBco, false);
                        // A reply of "02" gives nroBco 2. A non-numeric reply leaves nroBco at 0,
                        // and only a blank or negative reply is rejected.
                        int.TryParse(codBco.Trim(), out nroBco);
                        if (nroBco < 0 || codBco.Trim().Equals(""))
                        {
                            MessageBox.Show("Sequencial do Banpará inválido!!!");
                            return;
                        }
                    }

                    // The logged user id is kept so the finally block can put it back after
                    // logging is switched off during generation.
                    int tpUsuar = classes.infoBD.ObjConexao.UsuarLog;
                    SaveFileDialog saveDlgRemessa = new SaveFileDialog();

                    // Bank 104 with remittance 15 suggests "104_15.rem", or "104_15CS.rem" for a
                    // card agreement.
                    saveDlgRemessa.FileName = edtBanco.Text + "_" + edtRemessa.Text;

                    if (ehCartao)
                        saveDlgRemessa.FileName += "CS";
                    saveDlgRemessa.FileName += ".rem";
                    
                    // A cancelled dialog returns before any record is written.
                    if (saveDlgRemessa.ShowDialog() != DialogResult.OK)
                        return;
                    
                    // The value stays 0 unless the user forces reuse of a stored sequence. A
                    // non-zero value later makes the loop release unchecked employees still tied
                    // to that sequence.
                    int nroSeqExc = 0;
                    Remessa tRemessa = new Remessa();
                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.ChavBco).Value = comum.Funcoes.StrToInt(edtBanco.Text);
                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Convenio).Value = edtConven.Text;
                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Remes).Value = comum.Funcoes.StrToInt(edtRemessa.Text);
                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.ChavConta).Value = comum.Funcoes.StrToInt(edtChavCta.Text);
                    
                    // "1" marks the multi-bank layout and "2" marks a single bank. The flag is
                    // part of what identifies the remittance.
                    if (FLayouForne)
                        ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.EhMultBco).Value = "1";
                    else
                        ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.EhMultBco).Value = "2";

                    // A true result means a stored remittance already matches these key fields,
                    // which is why the user is asked whether to overwrite it.
                    if (tRemessa.setVlrObjChave())
                    {
                        if (MessageBox.Show("Essa remessa já foi utilizada. Deseja forçar a geração com essa sequência?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The sequence number is read before the delete, so unchecked
                            // employees still pointing at it can be matched in the loop.
                            nroSeqExc = comum.Funcoes.StrToInt(edtRemessa.Text);
                            tRemessa.excluir();
                            // A new Remessa is built after the delete because the old object still
                            // holds the deleted record's key; only bank, agreement, sequence and
                            // the multi-bank flag are copied, so ChavConta is set again after insert.
                            tRemessa = new Remessa();
                            ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.ChavBco).Value = comum.Funcoes.StrToInt(edtBanco.Text);
                            ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Convenio).Value = edtConven.Text;
                            ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Remes).Value = comum.Funcoes.StrToInt(edtRemessa.Text);
                            if (FLayouForne)
                                ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.EhMultBco).Value = "1";
                            else
                                ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.EhMultBco).Value = "2";
                        }
                        else
                        {
                            // Declining the prompt ends the run with nothing saved.
                            tRemessa = null;
                            return;
                        }
                    }

                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.UnidCont).Value = edtCodUC.Text;
                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.DatGerac).Value = edtDatGerac.Text;
                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.DatCred).Value = edtDatCredt.Text;

                    // "1" stores the remittance as a card batch and "2" as a normal batch,
                    // following the "CS" suffix test.
                    if (ehCartao) //Cartão Salario
                        ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Cartao).Value = "1";
                    else
                        ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Cartao).Value = "2";
                    // CodSecret and ChavConta are assigned after this insert, so they were not on
                    // the object when it was inserted. The object is later passed to impRemessa.
                    tRemessa.inserir();

                    tRemessa.CodSecret = edtCodSecret.Text;

                    ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.ChavConta).Value = comum.Funcoes.StrToInt(edtChavCta.Text);

                    // setAuxCta fills the unit's bank account for this bank. Its remittance field
                    // is set to the sequence just used and saved, and the same object supplies
                    // header data to escHeader.
                    classes.auxUnidGest ugconta = new classes.auxUnidGest();
                    setAuxCta(ref ugconta, comum.Funcoes.StrToInt(edtBanco.Text));
                    ((Componentes.SYRELIN.Bases.SYRELINField)ugconta.CtaUG.Remessa).Value = edtRemessa.Text;
                    ugconta.CtaUG.alterar();

                    try
                    {
                        // The original user id is restored in the finally block, even if a write
                        // throws.
                        classes.infoBD.ObjConexao.UsuarLog = 0; //Evita Log de consulta na Configuração
                        
                        // A return from this block still runs the finally block, but the
                        // remittance record and the account's sequence are already saved at that
                        // point.
                        totsel = 0;
                        for (int j = 0; j < listaFuncBco.Items.Count; j++)
                            if (listaFuncBco.Items[j].Checked)
                                totsel = checked(totsel + 1);

                        if (totsel == 0)
                        {
                            MessageBox.Show("Selecione um funcionário!!!");
                            return; // não tem funcionários selecionados
                        }
                        
                        if (ehCartao)   //Cartão Salario
                            classes.utils.inicParada("AGUARDE, gerando Cartão Salário...");
                        else
                            classes.utils.inicParada("AGUARDE, gerando o BANCO: " + edtBanco.Text + "...");
                        
                        // The flag is set for the whole write loop and cleared once the files are
                        // closed.
                        FCancProcFol = true;
                        // The file is overwritten, not appended to. ASCII encoding turns any
                        // non-ASCII character, such as an accented letter, into '?'.
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(saveDlgRemessa.FileName, false, System.Text.Encoding.ASCII);
                        System.IO.StreamWriter streamCadast = null;
                        
                        // A second file goes into the same folder: cadastro.txt for bank 037 in
                        // the single-bank layout, or Favorecidos.txt for any other bank in the
                        // multi-bank layout. In every other case the writers receive null.
                        if (edtBanco.Text.Equals("037"))//Banpará
                        {
                            if (!FLayouForne)
                                streamCadast = new System.IO.StreamWriter(Componentes.SYRELIN.Bases.Funcao.getDirArq(saveDlgRemessa.FileName) + "\\cadastro.txt", false, System.Text.Encoding.ASCII);
                        }
                        else if (FLayouForne)
                            streamCadast = new System.IO.StreamWriter(Componentes.SYRELIN.Bases.Funcao.getDirArq(saveDlgRemessa.FileName) + "\\Favorecidos.txt", false, System.Text.Encoding.ASCII);

                        bool usuarCancel = false;
                        // The summaries as they were before this run marked them, put back on cancel.
                        System.Collections.Generic.List<ResumoFolha> resAntes = new System.Collections.Generic.List<ResumoFolha>();

                        // qtCadast is passed by reference to all three writers, so the trailer
                        // sees the count built up by the header and the detail lines. valorTotal
                        // sums only the eligible employees.
                        int qtCadast = 0;
                        double valorTotal = 0;
                        // The layout rows for this bank are fetched once, shared by the header,
                        // detail and trailer writers, and disposed after the trailer.
                        System.Data.DataSet dsLayout = classes.infoBD.ObjConexao.getDataSet("select * from PERSO_LAYOUT where BANCO_LAYOU = " + comum.Funcoes.StrToInt(edtBanco.Text).ToString(), ref classes.infoBD.Conn);


                        // The header must come before any detail line, and escFinal must come
                        // after the loop, because the counter threads through all three.
                        escHeader(sw, streamCadast, ehCartao, ref qtCadast, nroBco, ugconta, dsLayout);

                        for (i = 0; i < listaFuncBco.Items.Count; i++)
                        {
                            // Data is read for every row, checked or not, because the release
                            // branch for unchecked rows also needs the registration number.
                            classes.DadBcFunc tDadBcFc = getDadBcFc(i);


                            if (listaFuncBco.Items[i].Checked)
                            {
                                // cancParada is polled once per checked row, and a cancel stops
                                // the loop with the trailer still to be written.
                                if (classes.utils.cancParada(totsel, true))
                                {
                                    usuarCancel = true;
                                    break;
                                }

                                bool valiFor;
                                if (!FLayouForne)
                                {
                                    // The employee's bank is zero-padded to three digits before
                                    // comparing, so "37" matches "037".
                                    valiFor = tDadBcFc.Banco.PadLeft(3, '0').Equals(edtBanco.Text);

                                    // This applies to banks other than 104, 037, 237 and 033, and
                                    // only when the SICOV option is off. A card run then skips
                                    // type 'C' accounts, and a normal run skips type 'S' accounts.
                                    if ((!(FCxSICOV || edtBanco.Text.Equals("104") || edtBanco.Text.Equals("037") || edtBanco.Text.Equals("237") || edtBanco.Text.Equals("033"))) && ((ehCartao && tDadBcFc.TpCta == 'C') || !ehCartao && tDadBcFc.TpCta == 'S'))
                                        valiFor = false;
                                }
                                else
                                    valiFor = !tDadBcFc.Banco.Trim().Equals("");

                                if (valiFor)
                                {
                                    // A detail line is written only for a positive amount. The
                                    // summary below is still marked as paid for a zero amount.
                                    if (tDadBcFc.Valor > 0)
                                        escDetal(sw, streamCadast, ehCartao, ref qtCadast, tDadBcFc, dsLayout);

                                    ResumoFolha tResFolha = new ResumoFolha();
                                    
                                    // The summary is read twice: this copy is changed and saved,
                                    // and the copy added to resAntes keeps the prior values for
                                    // the cancel path.
                                    tResFolha = tResFolha.getResumo(comum.Funcoes.StrToInt(((Componentes.SYRELIN.Bases.SYRELINField)folha.Chave).Value.ToString()), tDadBcFc.Matricula);
                                    resAntes.Add(new ResumoFolha().getResumo(comum.Funcoes.StrToInt(((Componentes.SYRELIN.Bases.SYRELINField)folha.Chave).Value.ToString()), tDadBcFc.Matricula));
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Banco).Value = tDadBcFc.Banco;
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Agencia).Value = tDadBcFc.Agencia;
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Conta).Value = tDadBcFc.Conta;
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Valor).Value = tDadBcFc.Valor.ToString();
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Convenio).Value = ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Convenio).Value;
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Remessa).Value = ((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Remes).Value;
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Pendente).Value = "2"; // efetivado
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.DataPgt).Value = edtDatCredt.Text;
                                    // The row is then shown in red and unchecked, so a second run
                                    // on the same list leaves it out.
                                    tResFolha.alterar();
                                    listaFuncBco.Items[i].ForeColor = System.Drawing.Color.Red;
                                    listaFuncBco.Items[i].Checked = false;

                                    // The amount is passed negated, for example 1500.00 as
                                    // -1500.00, to take it off the bank and type totals in the
                                    // summary grid.
                                    carrResBcos(edtBanco.Text, listaFuncBco.Items[i].SubItems[5].Text, -1, tDadBcFc.Valor * (-1));

                                    valorTotal += tDadBcFc.Valor;
                                }
                            }
                            else if (nroSeqExc > 0)
                            {
                                //Libera o servidor para usar outra remessa
                                ResumoFolha tResFolha = new ResumoFolha();
                                // This branch runs only when a stored sequence was forced. An
                                // unchecked employee whose summary still points to that sequence,
                                // bank and agreement has the payment fields cleared.
                                tResFolha = tResFolha.getResumo(comum.Funcoes.StrToInt(((Componentes.SYRELIN.Bases.SYRELINField)folha.Chave).Value.ToString()), tDadBcFc.Matricula);
                                
                                int nroSeqServi = 0;
                                
                                // A blank or non-numeric stored sequence parses to 0, which can
                                // never equal a forced sequence, so that employee is left alone.
                                int.TryParse(((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Remessa).Value.ToString(), out nroSeqServi);

                                if (nroSeqExc == nroSeqServi && ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Banco).Value.ToString().Equals(tDadBcFc.Banco) && ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Convenio).Value.ToString().Equals(((Componentes.SYRELIN.Bases.SYRELINField)tRemessa.Convenio).Value))
                                {
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Banco).Value = "";
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Agencia).Value = "";
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Conta).Value = "";
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Valor).Value = "0,00";
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Convenio).Value = "";
                                    ((Componentes.SYRELIN.Bases.SYRELINField)tResFolha.Remessa).Value = "";
                                    tResFolha.alterar();
                                    // Black marks the row as free again, in contrast with the red
                                    // used for paid rows.
                                    listaFuncBco.Items[i].ForeColor = System.Drawing.Color.Black;
                                }
                            }
                        }

                        // The trailer receives the final record count and the total amount of the
                        // eligible employees.
                        escFinal(sw, streamCadast, ehCartao, ref qtCadast, valorTotal, dsLayout);
                        
                        // Closing the writer flushes the buffered text to disk. The second file is
                        // closed only if it was opened.
                        sw.Close();
                        if (streamCadast != null)
                            streamCadast.Close();
                        dsLayout.Dispose();
                        FCancProcFol = false;
                        classes.utils.finalParada();

                        if (!usuarCancel)
                        {
                            // When the total is not positive, no usable file exists, so it is
                            // deleted and the printout is not offered.
                            if (valorTotal <= 0)
                            {
                                MessageBox.Show("Convênio sem lançamento!!!");
                                System.IO.File.Delete(saveDlgRemessa.FileName);
                            }
                            else if (MessageBox.Show("Deseja imprimir o resumo?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                impRemessa(edtCodUC.Text, edtDescUC.Text, tRemessa);
                        }
                        else
                        {
                            // The trailer has already been written and the file closed, so
                            // cancelling discards a finished file rather than a partial one.
                            MessageBox.Show("Processo cancelado pelo usuário...", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            System.IO.File.Delete(saveDlgRemessa.FileName);
                            // With the file gone, no employee stays paid under this batch.
                            foreach (ResumoFolha tResAnt in resAntes)
                                tResAnt.alterar();
                        }
                        tRemessa = null;
                        saveDlgRemessa = null;
                        sw = null;
                        
                        // The bank, agreement and sequence fields are cleared after every run, so
                        // the next remittance has to be entered again.
                        edtBanco.Clear();
                        edtDescBcoConv.Clear();
                        edtAgenc.Clear();
                        edtConta.Clear();
                        edtConven.Clear();
                        edtRemessa.Clear();
                        lblRemAtual.Text = "";
                        edtBanco.Focus();
                    }
                    finally
                    {
                        // This restores the user id saved before generation, which turns logging
                        // back on.
                        classes.infoBD.ObjConexao.UsuarLog = tpUsuar;
                        ugconta = null;
                        GC.Collect();
                    }
                }
            }
        }

        /// <summary>
        /// The base query for payslips has no WHERE or ORDER BY, and callers append both. Its bank
        /// column text is matched literally by a Replace in clikImpContChq, so that list must stay
        /// exactly as written.
        /// </summary>
        public static string getSQLCtChq()
        {
            return "select RF.CODIG_VINCU, RF.CODIG_FOLHA, RF.CODIG_RESUM, S.NOMES_SERVI, S.CPF_SERVI, S.PASEP_SERVI, S.IDENT_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, IT.CODIG_EVENT, TP.EVVIN_TIPEV, TP.DESCR_TIPEV, IT.QUANT_EVENT, IT.TIPO_EVENT, IT.VALOR_EVENT, C.DESCR_CARGO, F.MES_FOLHA, F.DATA_FOLHA, TP.APLIC_PREVI, TP.APLIC_IRRF, TP.EXIBE_REFER, TP.REFER_TIPEV, RF.BANCO_SERVI, RF.AGENC_SERVI, RF.CONTA_SERVI, SV.DTADM_SERVI, SV.HORIS_SERVI, RF.BASE_INSS, RF.BASE_IRRF, RF.VINCU_PRINC, RF.SETOR_SERVI, ST.DESCR_SETOR, S.CODIG_SERVI, RF.QTPRO_SERVI, RF.NIVEL_SERVI " +
                                        " from ITENS_RESUMO IT" +
                                        " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                        " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                        " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                                        " join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO" +
                                        " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                        " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                        " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                        " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO" +
                                        " join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR";
        }

        /// <summary>
        /// Removes every character that is not a letter, digit, space or one of % ( ) . - /.
        /// Replace drops all copies of a character at once, and the loop scans the original text.
        /// For example, "Av. X, 10; Centro" becomes "Av. X 10 Centro".
        /// </summary>
        public static string getDescrAjust(string texto)
        {
            string str = texto;
            for (int k = 0; k < texto.Length; k = checked(k + 1))
            {
                if (!char.IsNumber(texto[k]) && !char.IsLetterOrDigit(texto[k]) && !texto[k].Equals(' ') && !texto[k].Equals('%') && !texto[k].Equals('(') && !texto[k].Equals(')') && !texto[k].Equals('.') && !texto[k].Equals('-') && !texto[k].Equals('/'))
                {
                    str = str.Replace(texto[k].ToString(), "");
                }
            }
            return str;
        }

        /// <summary>
        /// Builds and runs the payslip query. ehPDF selects PDF output, envEmail together with
        /// ehPDF keeps only employees with an e-mail, and codFolha 0 means the user picks the
        /// ordering. A non-zero codFolha filters by that payroll, or by wherPadrao when it is
        /// given.
        /// </summary>
        private void clikImpContChq(bool ehPDF, bool envEmail, int codFolha, bool zipArqWEB, bool acumJaGerad, string wherPadrao)
        {
            // When the system is locked, only a message is shown and nothing is printed.
            if (frmPrincipal.FBloqFech)
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Sistema bloqueado para esse tipo de impressao! Favor entrar com contato com a SYRELINSoluções");
            else
            {

                try
                {
                    string sQLCtChq = getSQLCtChq();
                    classes.RPMReport tRelatorio;

                    // With several CNPJs, institution data per department is loaded as XML into
                    // memory under "INSTI_UG", and the finally block clears that key.
                    if (frmPrincipal.EhInstiMultCNPJ())
                    {//Multi UG por CNPJ
                        System.Data.DataSet dataSet1 = classes.infoBD.ObjConexao.getDataSet("select SEC.DESCR_SECRE, I.NOMES_INSTI, I.CNPJ_INSTI, I.NTJUR_INSTI, I.FONE_INSTI, I.LOGRA_INSTI, I.CEP_INSTI, I.NUMER_INSTI, I.BAIRR_INSTI, I.CDMUN_INSTI from SECRETARIA SEC join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join INSTITUICAO I on UG.CNPJ_UNGES = I.CNPJ_INSTI group by SEC.DESCR_SECRE, I.NOMES_INSTI, I.CNPJ_INSTI, I.NTJUR_INSTI, I.FONE_INSTI, I.LOGRA_INSTI, I.CEP_INSTI, I.NUMER_INSTI, I.BAIRR_INSTI, I.CDMUN_INSTI", ref classes.infoBD.Conn);
                        foreach (System.Data.DataRow row in dataSet1.Tables[0].Rows)
                        {
                            for (int i = 0; i < dataSet1.Tables[0].Columns.Count; i = checked(i + 1))
                            {
                                // Only string cells are cleaned. Null cells are of type DBNull and
                                // keep their value.
                                if (row[i].GetType().ToString().Equals("System.String"))
                                    row[i] = getDescrAjust(row[i].ToString());
                            }
                        }
                        classes.infoBD.frmPrin.addXMLMemor("INSTI_UG", comum.Funcoes.getXMLTblSemAjust(dataSet1.Tables[0]));
                        dataSet1.Dispose();
                    }

                    tRelatorio = new classes.RPMReport("", false);
                    tRelatorio.OrdConfer = FOrdConfer;
                    tRelatorio.OrdFechFol = FOrdFechFol;
                    tRelatorio.Ejeta = false;
                    listFunc.Focus();

                    classes.RelFecham impContChq = new classes.RelFecham(tRelatorio, ((Componentes.SYRELIN.Bases.SYRELINField)folha.Compet).Value.ToString(), comum.Funcoes.StrToInt(((Componentes.SYRELIN.Bases.SYRELINField)folha.Chave).Value.ToString()));
                    string strApENome = "";
                    string strOrden = "";
                    // These conditions are appended to the WHERE of a full-run query but never to
                    // the individual query.
                    if (ehPDF && envEmail)
                        strApENome = " and not S.EMAIL_SERVI is null";
                    // This switches the bank data from the payroll summary to the employee
                    // register. It depends on the exact column text in getSQLCtChq.
                    if (ChBxBuscCadast.Checked)
                        sQLCtChq = sQLCtChq.Replace("RF.BANCO_SERVI, RF.AGENC_SERVI, RF.CONTA_SERVI", "S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI");
                    if (rbChq_ComConta.Checked)
                    {//Com conta de depósito
                        // Status "2" is used as the closed-payroll case, where the summary's bank
                        // column is tested unless register data was requested.
                        if (((Componentes.SYRELIN.Bases.SYRELINField)folha.Status).Value.ToString().Equals("2") && !ChBxBuscCadast.Checked)//Fechada
                            strApENome += " and not RF.BANCO_SERVI is null";
                        else
                            strApENome += " and not S.BANCO_SERVI is null";
                    }
                    else if (rbChq_SemCta.Checked)
                    {//Sem conta de depósito
                        if (((Componentes.SYRELIN.Bases.SYRELINField)folha.Status).Value.ToString().Equals("2") && !ChBxBuscCadast.Checked)//Fechada
                            strApENome += " and (RF.BANCO_SERVI = '' or RF.BANCO_SERVI is null)";
                        else
                            strApENome += " and (S.BANCO_SERVI = '' or S.BANCO_SERVI is null)";
                    }

                    // Individual printing uses only the current grid row (the list of the tab
                    // Alteração da Folha, loaded here when that tab was not opened); the quote is
                    // doubled because the value is placed in the SQL text.
                    if ((rbCtChqPre_Indiv.Checked || rbCtChqBra_Indiv.Checked) && (FMudTela1 || listFunc.DataSource == null))
                        carrListFunc(null);
                    // This branch prints only the current row of listFunc, so that grid needs a
                    // current row.
                    if (rbCtChqPre_Indiv.Checked || rbCtChqBra_Indiv.Checked)
                        sQLCtChq = sQLCtChq + " where RF.CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Replace("'", "''") + "' order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
                    else
                    {
                        // With no payroll code given, the order dialog is shown. Its three choices
                        // map to name, department and section, or section and name, each ending
                        // with bond and event.
                        if (codFolha == 0)
                        {
                            frmOrdem tFrmOrders = new frmOrdem();

                            tFrmOrders.rbOrd_Conf.Text = "SEC+SETOR+NOME";
                            tFrmOrders.rbOrd_Fech.Text = "SETOR+NOME";

                            if (tFrmOrders.ShowDialog() == DialogResult.OK)
                            {
                                strOrden = "S.NOMES_SERVI, RF.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT";
                                if (tFrmOrders.rbOrd_Conf.Checked)
                                    strOrden = "RF.EMPRE_SERVI, RF.SECAO_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT";
                                else if (tFrmOrders.rbOrd_Fech.Checked)
                                    strOrden = "RF.SECAO_SERVI, S.NOMES_SERVI, RF.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT";
                            }
                            tFrmOrders.Dispose();
                            // Closing the order dialog without OK leaves the order blank and ends
                            // the print. The finally block still runs.
                            if (strOrden.Equals(""))
                                return;

                            // getWherResPers builds the base filter, and the e-mail and bank
                            // conditions are appended after it with "and".
                            sQLCtChq = sQLCtChq + " where " + getWherResPers(true) + strApENome + " order by " + strOrden;
                        }
                        else
                        {
                            strOrden = "S.NOMES_SERVI, RF.CODIG_VINCU, IT.TIPO_EVENT desc, IT.CODIG_EVENT";
                            // wherPadrao is appended after a single space, so it must carry its
                            // own "where" keyword.
                            if (wherPadrao.Equals(""))
                                sQLCtChq = sQLCtChq + " where RF.CODIG_FOLHA = '" + codFolha.ToString() + "'";
                            else
                                sQLCtChq = sQLCtChq + " " + wherPadrao;
                            sQLCtChq = sQLCtChq + " order by " + strOrden;
                        }
                    }

                    // The output kind is "1" by default, "3" for PDF and "2" for the second
                    // payslip model. The report keeps only the first character.
                    string tTipo = "1";
                    if (ehPDF)
                        tTipo = "3";
                    else if (rbCtChqBra_Indiv.Checked || rbCtChqBra_Todos.Checked)
                        tTipo = "2";

                    tRelatorio.TipImpr = tTipo[0];
                    
                    // A MODCC_BR setting of "3" gives the report a label to show while it works.
                    // That label is hidden again right after printing and in the finally block.
                    if (classes.utils.getCfgExtra("MODCC_BR", -1, "1").Equals("3"))
                        impContChq.lblAguardeWord = lblExecWord;

                    // A payroll type of "3" marks the 13th-salary payroll for the report.
                    impContChq.EhCpt13 = ((Componentes.SYRELIN.Bases.SYRELINField)folha.Tipo).Value.ToString().Equals("3");
                    impContChq.impCtChDir(sQLCtChq, tTipo, false, zipArqWEB, acumJaGerad, "CODIG_VINCU");
                    lblExecWord.Visible = false;

                    // The signature list is offered only for full, non-PDF runs.
                    if (!ehPDF && (rbCtChqPre_Todos.Checked || rbCtChqBra_Todos.Checked))
                    {
                        string strRelCh = "Deseja imprimir uma relação para assinatura por Un.Orçamentária?";
                        if (FOrdFechFol.Equals("3"))
                            strRelCh = strRelCh.Replace("Un.Orçamentária", "Departamento");

                        if (MessageBox.Show(strRelCh, "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The WHERE of the payslip query is reused, so the signature list
                            // covers the same employees.
                            string wher = Componentes.SYRELIN.Bases.Funcao.getWhere(sQLCtChq);
                            sQLCtChq = "select RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, SEC.CODIG_SECRE, SEC.DESCR_SECRE from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO";

                            // With ordering "3", the section replaces the department in the
                            // select, group by and order by. The replacements must match the
                            // literal text built just above.
                            if (FOrdConfer.Equals("3"))
                                sQLCtChq = sQLCtChq.Replace("SEC.CODIG_SECRE, SEC.DESCR_SECRE", "SC.CODIG_SECAO, SC.DESCR_SECAO");

                            sQLCtChq = sQLCtChq + " " + wher;
                            sQLCtChq += " group by RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, SEC.CODIG_SECRE, SEC.DESCR_SECRE order by SEC.CODIG_SECRE, S.NOMES_SERVI, RF.CODIG_VINCU";
                            if (FOrdConfer.Equals("3"))
                            {
                                sQLCtChq = sQLCtChq.Replace("S.CPF_SERVI, SEC.CODIG_SECRE,", "S.CPF_SERVI, SC.CODIG_SECAO,");
                                sQLCtChq = sQLCtChq.Replace("order by SEC.CODIG_SECRE,", "order by SC.CODIG_SECAO,");
                                sQLCtChq = sQLCtChq.Replace("SEC.DESCR_SECRE", "SC.DESCR_SECAO");
                            }

                            // New report objects are built for the second print, and the title is
                            // set to one blank line.
                            tRelatorio = new classes.RPMReport("", false);
                            tRelatorio.OrdConfer = FOrdConfer;
                            tRelatorio.OrdFechFol = FOrdFechFol;
                            tRelatorio.Ejeta = false;
                            impContChq = new classes.RelFecham(tRelatorio, ((Componentes.SYRELIN.Bases.SYRELINField)folha.Compet).Value.ToString(), comum.Funcoes.StrToInt(((Componentes.SYRELIN.Bases.SYRELINField)folha.Chave).Value.ToString()));
                            
                            tRelatorio.LinTitulo = new string[] { ""};

                            impContChq.impRelCh(sQLCtChq);
                        }
                    }

                    impContChq = null;
                    tRelatorio = null;
                }
                finally
                {
                    // This clears the institution XML stored for multi-CNPJ printing, whether or
                    // not the print finished.
                    if (frmPrincipal.EhInstiMultCNPJ())
                        classes.infoBD.frmPrin.addXMLMemor("INSTI_UG", "");
                    GC.Collect();
                    lblExecWord.Visible = false;
                }
            }
        }

        /// <summary>
        /// ajustEmpPorUC("") runs first, then the default print: not PDF, no e-mail, no zip, and
        /// ordering chosen by the user because codFolha is 0.
        /// </summary>
        private void BtnImpCtaChqClick(object sender, System.EventArgs e)
        {
            ajustEmpPorUC("");
            clikImpContChq(false, false, 0, false, false, "");
        }

        /// <summary>
        /// Any edit to the message enables the save button, which the save disables again.
        /// </summary>
        private void EdtMens1TextChanged(object sender, System.EventArgs e)
        {
            //Salvar Mensagens
            if (!btnSalvMens.Enabled)
                btnSalvMens.Enabled = true;
        }

        /// <summary>
        /// Accents are stripped from both messages before saving, and the text boxes show the
        /// stripped text.
        /// </summary>
        private void BtnSalvMensClick(object sender, EventArgs e)
        {
            edtMens1.Text = Componentes.SYRELIN.Bases.Funcao.RemoveAcento(edtMens1.Text);
            edtMens2.Text = Componentes.SYRELIN.Bases.Funcao.RemoveAcento(edtMens2.Text);

            Configuracao tConfiguracao = new Configuracao();
            ((Componentes.SYRELIN.Bases.SYRELINField)tConfiguracao.Chave).Value = 1;
            // The configuration row with key 1 is looked up before only Mens1 and Mens2 are
            // assigned. The result of the lookup is not checked.
            tConfiguracao.setVlrObjChave();
            ((Componentes.SYRELIN.Bases.SYRELINField)tConfiguracao.Mens1).Value = edtMens1.Text;
            ((Componentes.SYRELIN.Bases.SYRELINField)tConfiguracao.Mens2).Value = edtMens2.Text;
            // The button stays enabled if the update fails, so the user can try again.
            if (tConfiguracao.alterar())
                btnSalvMens.Enabled = false;
            tConfiguracao = null;
        }
        #endregion
    }
}
