#region USAR_DIRECTIVES
#define USAR_CCB
#define USAR_041
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Folha.classes;
using System.IO;
using comum;
using static comum.Funcoes;
using Componentes.SYRELIN.Bases;
#endregion

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        #region METODOS_DA_CLASSE

        /// <summary>
        /// Finds the bank account of the management unit (auxUG) that will pay the file for bank
        /// code codBco. It first tries the account key typed in edtChavCta. If that finds nothing,
        /// a filtered payroll or a per-sector detail reads the payroll's own unit and account rows;
        /// otherwise the unit or secretariat choices on screen decide. auxUG is set to null only
        /// when the filtered rows point to more than one account, and EdtBancoLeave treats that
        /// null as a rejection.
        /// </summary>
        private void setAuxCta(ref auxUnidGest auxUG, int codBco)
        {
            // An empty or non-numeric key gives 0 here, so the direct lookup is skipped.
            if (StrToCurrDef(edtChavCta.Text,0)>0)
            {
                auxUG = ContasUG.getCtaUG(edtBanco.Text, "CT.CODIG_CONTA = '" + StrToCurrDef(edtChavCta.Text, 0).ToString() + "'");
                // Stops only when the lookup returned an account with a real key; otherwise the
                // search goes on below, and auxUG keeps whatever that lookup returned until a
                // later branch replaces it.
                if (!Funcao.chavNula(auxUG.CtaUG)) return;
            }
            if (this.taFiltrado() || this.rbDet_Setor.Checked)
            {
                // Ler todos os grupos secret., banco e agenc., conta dos furcionários de uma folha. Caso haja mais de um SE não será permitido desta vez.
                // Mas Falhará quando houver um grupo envolvido que possa afetar o boleto selecionado pelo usuário. Por isso, realmente, ler os funcionários. 
                string SQL = "select SEC.GESTO_SECRE as UNIDADE, CT.CODIG_BANCO as BANCO, CT.AGENC_CONTA as AGENCIA, CT.CONTA_CONTA as CONTA from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join CONTA_UG CT on SEC.GESTO_SECRE = CT.CODIG_UNGES join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR";
                // A filtered payroll limits rows to the current payroll plus any extra filter in
                // FWherAux; a per-sector detail uses the clause built by getWherResPers instead.
                if (this.taFiltrado())
                {
                    SQL += " where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
                    if (!this.FWherAux.Equals("")) SQL += " and " + this.FWherAux;
                }
                else if (rbDet_Setor.Checked)
                {
                    SQL += " where " + this.getWherResPers(true);
                }
                // Grouping by unit, bank, agency and account leaves one row per distinct
                // combination, so two units sharing one account still give two rows.
                SQL += " group by SEC.GESTO_SECRE, CT.CODIG_BANCO, CT.AGENC_CONTA, CT.CONTA_CONTA";
                DataSet dsSe = infoBD.ObjConexao.getDataSet(SQL, ref infoBD.Conn);
                // With no rows at all, auxUG is left as the caller passed it.
                if (dsSe.Tables[0].Rows.Count > 0)
                {
                    int nQte = 1;
                    string codCta="";
                    int codSE = 0;
                    // Takes the first row of the requested bank as the reference unit and as a
                    // "bank|agency|account" key with leading zeros removed.
                    foreach (DataRow drSE in dsSe.Tables[0].Rows)
                    {
                        if (StrToInt(drSE["BANCO"].ToString()) == codBco)
                        {
                            codSE = StrToInt(drSE["UNIDADE"].ToString());
                            codCta = (remZerEsq(Funcao.soNumero(drSE["BANCO"].ToString())) + "|" +
                                remZerEsq(Funcao.soNumero(drSE["AGENCIA"].ToString())) + "|" +
                                remZerEsq(Funcao.soNumero(drSE["CONTA"].ToString())));
                            break;
                        }
                    }
                    // Verificar quantos CtaUG distintas foram obtidas com a Folha, informando ao usuário e mostrando relação de Sec. Ex.
                    string id_banank = "";
                    DataTable dtS1 = dsSe.Tables[0].Clone();
                    // Counts matching rows whose key differs from the reference, starting at 1.
                    // The reference row matches itself and adds nothing. Example: rows 1|10|55,
                    // 1|10|55 and 1|10|77 give nQte = 2. The count is of rows, not of distinct
                    // accounts, and dtS1 collects every row of this bank for the list shown to the
                    // user.
                    foreach (DataRow drSE in dsSe.Tables[0].Rows)
                    {
                        if (StrToInt(drSE["BANCO"].ToString()) == codBco)
                        {
                            dtS1.ImportRow(drSE);
                            id_banank = remZerEsq(Funcao.soNumero(drSE["BANCO"].ToString())) + "|" +
                                remZerEsq(Funcao.soNumero(drSE["AGENCIA"].ToString())) + "|" +
                                remZerEsq(Funcao.soNumero(drSE["CONTA"].ToString()));
                            if (!codCta.Equals(id_banank)) nQte++;
                        }
                    }
                    // With no row for codBco, codSE stays 0 and nQte stays 1, so the lookup below
                    // runs with unit 0.
                    if (nQte > 1)
                    {
                        auxUG = null;
                        Funcao.msgErroSimpl("Esse filtro envolve " + nQte.ToString() + " contas de Un. Gestoras diferentes. Elimine critérios para que fique apenas uma conta. Após clicar no OK será exibida a relação.");
                        frmCargo.exbRelFunc(dtS1, "Contas envolvidas no filtro");
                    }
                    else auxUG = ContasUG.getCtaUG(edtBanco.Text, "UG.CODIG_UNGES = '" +codSE.ToString() + "'");
                    dtS1.Dispose();
                }
                dsSe.Dispose();
            }
            else // Quando Unid.Central | ou Secretaria | (Util por setor: já trated)
            {
                // Without a selection list (FSelecao empty), the unit code and secretariat typed
                // on screen are used directly.
                int codUC1 = StrToInt(edtCodUC.Text);
                if (!FSelecao.Equals(""))
                {
                    codUC1 = 0;
                    bool chk1 = false;
                    // Walks the detail grid and uses the first checked row whose lookup returns an
                    // account. The radio buttons decide whether the row's first cell is a central
                    // unit code, or a unit code paired with the typed secretariat.
                    for (int cont = 0; cont < listDetalhes.RowCount; cont++)
                    {
                        chk1 = false;
                        // An empty OPC cell counts as unchecked; any other value is cast to bool.
                        if (!listDetalhes.Rows[cont].Cells["OPC"].Value.ToString().Equals(""))
                            chk1 = ((bool)listDetalhes.Rows[cont].Cells["OPC"].Value);
                        if (chk1)
                        {
                            if (rbDet_UC.Checked) auxUG = ContasUG.getCtaUG(edtBanco.Text, listDetalhes.Rows[cont].Cells[0].Value.ToString(),"");
                            else if (rbDet_Secret.Checked) auxUG = ContasUG.getCtaUG(edtBanco.Text, listDetalhes.Rows[cont].Cells[0].Value.ToString(), edtCodSecret.Text);
                            else auxUG = ContasUG.getCtaUG(edtBanco.Text, edtCodUC.Text, edtCodSecret.Text);
                            if (auxUG != null) break;
                            // A failed lookup is replaced by an empty object, so a grid with no
                            // match never leaves auxUG null and is never read as the
                            // multiple-accounts case. With no checked row, auxUG stays as passed
                            // in.
                            auxUG = new auxUnidGest();
                        }
                    }
                }
                else auxUG = ContasUG.getCtaUG(edtBanco.Text, codUC1.ToString(), edtCodSecret.Text);
            }

        }


        /// <summary>
        /// Runs when focus leaves the bank field. It checks that employees are listed and
        /// normalizes the bank code. It resolves the paying account through setAuxCta and lets the
        /// user pick a file layout for some banks. It then fills agency, account, agreement and
        /// next remittance number, and enables file generation only when all of these resolve.
        /// </summary>
        private void EdtBancoLeave(System.Object sender, System.EventArgs e)
        {
            if (listaFuncBco.Items.Count == 0)
            {
                if (!edtBanco.Text.Trim().Equals(""))
                    MessageBox.Show("Não existe funcionário na listagem!!!");
            }
            else
            {
                // Pads numeric codes to three digits, e.g. "1" becomes "001" and "37" becomes
                // "037". escHeader compares against these padded texts.
                if (StrToIntDef(edtBanco.Text, 0) > 0) edtBanco.Text = edtBanco.Text.PadLeft(3, '0');
                // Generation stays disabled until a valid account is confirmed at the end of this
                // method.
                btnGerarArq.Enabled = false;
                if (StrToIntDef(edtBanco.Text, 0) <= 0) return;
                // Clearing the stored account key makes setAuxCta skip its direct key lookup and
                // search from the payroll or screen choices.
                edtChavCta.Text = "";
                auxUnidGest auxUG = new auxUnidGest();
                setAuxCta(ref auxUG, StrToInt(edtBanco.Text));
                // A null result means the filter covers several accounts. The bank is cleared so
                // the user has to narrow the filter and enter it again.
                if (auxUG == null)
                {
                    edtBanco.Text = "";
                    edtDescBcoConv.Text = "";
                    edtDatGerac.Focus();
                }
                else
                {
                    Banco objbco = new Banco();
                    objbco.Chave.Value = edtBanco.Text;
                    objbco.setVlrObjChave();
                    edtDescBcoConv.Text = objbco.Nome.Value.ToString();
                    // Both layout flags are reset on every bank change, so a choice made for an
                    // earlier bank does not carry over.
                    FCxSICOV = false;
                    FLayouForne = false;
                    string aux1 = "";
                    if (objbco.Chave.Value.ToString().Equals("237"))
                    {
                        aux1 = utils.getCfgExtra("CFG_LAYT237", -1, "1");
                        frmOpcoes3 xfrm = new frmOpcoes3();
                        xfrm.rbOpcao_1.Text = "Utilizar o Layout de Conta Corrente (200 posições)";
                        xfrm.rbOpcao_2.Text = "Utilizar o Layout Bradesco - Cartão Salário";
                        xfrm.rbOpcao_3.Text = "Utilizar o Layout Conta Corrente(CNAB 240)";
                        if (aux1.Equals("2")) xfrm.rbOpcao_2.Checked = true;
                        else if (aux1.Equals("3")) xfrm.rbOpcao_3.Checked = true;
                        if (xfrm.ShowDialog() == DialogResult.OK)
                        {
                            if (xfrm.rbOpcao_2.Checked)
                            {
                                edtDescBcoConv.Text += " - CS";
                                aux1 = "2";
                            }
                            else if (xfrm.rbOpcao_3.Checked)
                            {
                                edtDescBcoConv.Text += " - CNAB 240";
                                aux1 = "3";
                            }
                            utils.setCfgExtra("CFG_LAYT237", -1, aux1);
                        }
                        xfrm.Dispose();
                    }
                    else if (StrToInt(objbco.Chave.Value.ToString()) == 1)
                    {
                        // For code 1 the choice is kept under CFG_LAYTBB. Option 3 selects the
                        // supplier-payment layout through FLayouForne, and escHeader then writes
                        // no header for this bank.
                        aux1 = utils.getCfgExtra("CFG_LAYTBB", -1, "1");
                        frmOpcoes3 xfrm = new frmOpcoes3();
                        xfrm.rbOpcao_1.Text = "Utilizar Layout Conta Corrente(CNAB 240)";
                        xfrm.rbOpcao_2.Text = "Utilizar Layout para Cartão Salário";
                        xfrm.rbOpcao_3.Text = "Utilizar Layout Pgto de Fornecedores";
                        if (aux1.Equals("2")) xfrm.rbOpcao_2.Checked = true;
                        else if (aux1.Equals("3")) xfrm.rbOpcao_3.Checked = true;
                        // An agreement whose text contains "FOR" forces the supplier layout by
                        // disabling the other two options.
                        if (auxUG != null && auxUG.CtaUG != null)
                            if (auxUG.CtaUG.Convenio.Value.ToString().Contains("FOR"))
                            {
                                xfrm.rbOpcao_1.Enabled = false; xfrm.rbOpcao_2.Enabled = false; xfrm.rbOpcao_3.Checked = true;
                            }
                        if (xfrm.ShowDialog() == DialogResult.OK)
                        {
                            aux1 = "1";
                            if (xfrm.rbOpcao_2.Checked)
                            {
                                edtDescBcoConv.Text += " - CS";
                                aux1 = "2";
                            }
                            else if (xfrm.rbOpcao_3.Checked)
                            {
                                FLayouForne = true;
                                aux1 = "3"; // BB
                                string extExt = utils.getCfgExtra("CFG_LAYTBB_TED", -1, this.FVlrTed.ToString("n"));
                                // The minimum TED value is asked for each time, starting from the
                                // saved value. A blank answer keeps FVlrTed and the saved setting
                                // unchanged.
                                extExt = utils.inputQuery("Informe o Valor mínimo para TED:", extExt);
                                if (!extExt.Trim().Equals("")) { this.FVlrTed = StrToCurrDef(extExt, 0); utils.setCfgExtra("CFG_LAYTBB_TED", -1, extExt); }
                            }
                            utils.setCfgExtra("CFG_LAYTBB", -1, aux1);
                        }
                        xfrm.Dispose(); xfrm = null;
                    }
                    else if (StrToInt(objbco.Chave.Value.ToString()) == 37)
                    {
                        // For code 37 the choice is not saved; it only sets FLayouForne for this
                        // session.
                        frmOpcoes xfrm = new frmOpcoes();
                        xfrm.rbOpcao_1.Text = "Utilizar Layout Padrão para Servidores";
                        xfrm.rbOpcao_2.Text = "Utilizar Layout BANPARÁ Pgto de Fornecedores";
                        if (xfrm.ShowDialog() == DialogResult.OK)
                            if (xfrm.rbOpcao_2.Checked) FLayouForne = true;
                        xfrm.Dispose(); xfrm = null;
                    }
                    else if (objbco.Chave.Value.ToString().Equals("104"))
                    {
                        // For code 104 the second option sets FCxSICOV, which makes escHeader
                        // write the 150-character header instead of the CNAB 240 one.
                        frmOpcoes xfrm = new frmOpcoes();
                        xfrm.rbOpcao_1.Text = "Utilizar Layout Padrão Febraban CNAB 240 (recomendado)";
                        xfrm.rbOpcao_2.Text = "Utilizar Layout SICOV - CEF (150 caracteres/linha)";
                        if (xfrm.ShowDialog() == DialogResult.OK)
                            if (xfrm.rbOpcao_2.Checked) FCxSICOV = true;
                        xfrm.Dispose(); xfrm = null;
                    }
                    // The account must exist with a non-null key, and the bank code must have a
                    // name; otherwise generation stays disabled.
                    if (auxUG == null || Funcao.chavNula(auxUG.CtaUG) || objbco.Nome.Value.ToString().Equals(""))
                    {
                        MessageBox.Show("Convênio não encontrado. Verifique...");
                        edtBanco.Focus();
                    }
                    else
                    {
                        btnGerarArq.Enabled = true;
                        edtChavCta.Text = auxUG.CtaUG.Chave.Value.ToString();
                        edtAgenc.Text = getAgenAjust(auxUG.CtaUG.Agencia.Value.ToString());
                        edtConta.Text = auxUG.CtaUG.Conta.Value.ToString();
                        FCodOrgBco = auxUG.CtaUG.NrOrgao.Value.ToString();
                        // The " - CS" suffix set by the layout dialogs selects the card agreement
                        // instead of the regular one.
                        if (edtDescBcoConv.Text.EndsWith("CS", StringComparison.Ordinal))
                            edtConven.Text = auxUG.CtaUG.ConvCart.Value.ToString();
                        else edtConven.Text = auxUG.CtaUG.Convenio.Value.ToString();
                        edtCvLinha2CEF.Text = auxUG.CtaUG.ConvCart.Value.ToString();
                        // The second-line agreement falls back to the main agreement when no card
                        // agreement is stored. escHeader uses it in the code 104 batch header.
                        if (edtCvLinha2CEF.Text.Trim().Equals("")) edtCvLinha2CEF.Text = edtConven.Text;
                        // The next remittance number comes from the account's bank and main
                        // agreement, even when the card agreement was shown.
                        edtRemessa.Text = auxUG.CtaUG.getPxRemes(auxUG.CtaUG.ChavBanco.Value.ToString(), auxUG.CtaUG.Convenio.Value.ToString());
                        // Sends a Tab to move focus on from the field whose Leave event is
                        // running.
                        SendKeys.Send("{TAB}");
                        lblRemAtual.Text = "Banco: " + edtBanco.Text + "-" + edtDescBcoConv.Text + "  -  Convênio: " + edtConven.Text + " Remessa: " + edtRemessa.Text;
                    }
                    objbco = null;
                    auxUG = null;
                }
            }
        }

        #region FUNCS_PUBS
        /// <summary>
        /// Builds the employee registration sent in code 037 files. A code already stored in the
        /// link's extra data wins. Otherwise OpcMatr037 picks the form: "1" uses the link code as
        /// digits without leading zeros; "3" appends a per-CPF suffix from tblSeq037 to the servant
        /// key. Any other option keeps the servant key alone.
        /// </summary>
        public static string getMatrBanpar(Servidor serv, ref DataTable tblSeq037, string OpcMatr037, ServiVincul servVinc)
        {
            string result = "";
            if (servVinc.SvExtra != null)
                if (!servVinc.SvExtra.CodVinculBanp.Value.ToString().Equals("")) result = servVinc.SvExtra.CodVinculBanp.Value.ToString();
            if (result.Equals("")) // Ainda não foi informado o Cód. Banpará anteriomente via outro sistema SIPub?
            {
                result = serv.Chave.Value.ToString();
                if (OpcMatr037.Equals("1")) result = remZerEsq(Funcao.soNumero(servVinc.CodVincul.Value.ToString()));
                else if (OpcMatr037.Equals("3")) // Sequencial para os servidores que acumulam: matrícula + sequencial (iniciando por 2 para e segunta matrícula: o 1 é o gerado antes)
                {
                    // With a row for the CPF, its SEQUENCIAL is appended and then lowered by one,
                    // so the next link of the same person gets the next lower suffix. Example: key
                    // 500 with SEQUENCIAL 3 gives "5003", the row becomes 2, and the next call
                    // gives "5002".
                    DataRow row = utils.getLinhaTBL(tblSeq037, "CPF", serv.Cpf.Value.ToString());
                    if (row == null) // Acumulo de matrícula, mas tem todos os dados em um apenas! Então: somente mais uma ( a mesma, mas com 1)
                        result += "1";
                    else
                    {
                        result += row["SEQUENCIAL"].ToString();
                        row["SEQUENCIAL"] = (StrToInt(row["SEQUENCIAL"].ToString()) - 1).ToString();   // Próximo sequencial para este funcionário já será sequencial - 1
                        // Commits the decrement so the row state stays unchanged while the shared
                        // table is reused across calls.
                        tblSeq037.AcceptChanges();
                    }
                }
            }
            return result;
        }
        
        #endregion

        // Substitui trechos da linha conforme o layout personalizado (posições inicial/final) da linha informada
        private void subsPersLayout(DataSet dsPers, string tpLinha, int varSeq, ref string linhao, DadBcFunc dadFunc)
        {
            // Each layout row for this line type replaces positions INICI_LAYOU..FINAL_LAYOU,
            // which are 1-based and inclusive; e.g. 10..15 gives tam 6 starting at index 9. Rows
            // are applied in order, so a later row sees earlier replacements.
            DataRow[] rowsLayout = dsPers.Tables[0].Select("LINHA_LAYOU = '" + tpLinha + "'");
            int posIni, posFim, tam;
            string novoVlr = "";
            foreach (DataRow rowLay in rowsLayout)
            {
                posIni = StrToInt(rowLay["INICI_LAYOU"].ToString());
                posFim = StrToInt(rowLay["FINAL_LAYOU"].ToString());
                tam = posFim - posIni + 1;
                novoVlr = rowLay["NOVO1_LAYOU"].ToString();
                // A blank replacement becomes tam spaces and blanks the field; "<MANTER>" leaves
                // the field untouched.
                if (novoVlr.Trim().Equals("")) novoVlr = novoVlr.PadLeft(tam, ' ');
                if (novoVlr.Equals("<MANTER>")) continue;
                // Keywords compute the value; any other text is inserted literally. Remove then
                // Insert keeps the line length only when novoVlr has exactly tam characters.
                switch (rowLay["NOVO1_LAYOU"].ToString())
                {
                    case "SEQ_INDIVIDUAL":
                        // The generation start time is fixed on first use, so every line of one
                        // run shares the same timestamp prefix and differs only by varSeq.
                        if (FDtInicGer == DateTime.MinValue) FDtInicGer = DateTime.Now;
                        novoVlr = (FDtInicGer.ToString("yyyyMMddHHmmss") + varSeq.ToString()).PadLeft(tam, '0');
                        break;
                    case "DATAPGTO":
                        novoVlr = StrToDate(edtDatCredt.Text).ToString("ddMMyyyy");
                        break;
                    case "VALOR_ACREDITAR":
                        // Formats with "n" and keeps only digits, so cents stay as the last two
                        // digits, e.g. 1234.5 becomes "123450" and is then zero-padded to tam.
                        if (dadFunc != null) novoVlr = Funcao.soNumero(dadFunc.Valor.ToString("n")).PadLeft(tam, '0');
                        break;
                    case "ZERO_ESQ":
                        // Reformats the field already in the line. ZERO_ESQ keeps its digits and
                        // zero-pads them on the left, e.g. " 12 " in a 4-wide field becomes
                        // "0012". The ESPACO variants keep the text unchanged, since it already
                        // has tam characters. The line must reach posFim for Substring to work.
                        novoVlr = Funcao.soNumero(linhao.Substring(posIni - 1, tam)).PadLeft(tam, '0');
                        break;
                    case "ZERO_DIR":
                        novoVlr = Funcao.soNumero(linhao.Substring(posIni - 1, tam)).PadRight(tam, '0');
                        break;
                    case "ESPACO_ESQ":
                        novoVlr = linhao.Substring(posIni - 1, tam).PadLeft(tam, ' ');
                        break;
                    case "ESPACO_DIR":
                        novoVlr = linhao.Substring(posIni - 1, tam).PadRight(tam, ' ');
                        break;
                }
                linhao = linhao.Remove(posIni - 1, tam);
                linhao = linhao.Insert(posIni - 1, novoVlr);
            }
        }

        /// <summary>
        /// Writes the header records that open a remittance file, chosen by bank code and the
        /// layout flags set in EdtBancoLeave. seq is reset to 1 for the caller's record numbering.
        /// seqAux is the two-digit file sequence written in code 037 headers. dsPers is the custom
        /// layout applied to CNAB 240 header lines. arqCad is written to only by the standard code
        /// 037 layout.
        /// </summary>
        private void escHeader(StreamWriter arqTxt,StreamWriter arqCad, bool cartao, ref int seq, int seqAux, auxUnidGest auxUG, DataSet dsPers)
        {
            // The supplier layout for code 1 writes no header here.
            if (FLayouForne && StrToInt(edtBanco.Text) == 1) return;
            string bufLin1;
            string strAgenc = Funcao.soNumLet(edtAgenc.Text);
            string strConta = Funcao.soNumLet(edtConta.Text);
            string strCart = "";
            seq = 1;
            Instituicao inst1 = new Instituicao();
            // Address data come from the institution of the company CNPJ, falling back to the main
            // CNPJ when getInstit returns null.
            inst1 = inst1.getInstit(Empresa.Cnpj); 
            if (inst1 == null)
            {
                inst1 = new Instituicao(); 
                inst1 = inst1.getInstit(Empresa.CnpjPrinc);
            }
            // Code 237 outside CNAB 240 uses a single header with the agency cut to four
            // characters. The card and checking variants differ completely in layout. Only this
            // branch advances seq after writing, so the first detail record is numbered 2.
            if (edtBanco.Text.Equals("237") && !edtDescBcoConv.Text.Contains("CNAB 240"))
            {
                if (strAgenc.Length > 4) strAgenc = strAgenc.Remove(4);
                if (cartao)
                    bufLin1 = "0" + utils.fmtTextArq('N', edtConven.Text, 8) + "2" + utils.fmtTextArq('N', auxUG.CNPJ, 15) + utils.fmtTextArq('A', auxUG.Descricao, 40) + "701" + utils.fmtTextArq('N', edtRemessa.Text, 5) + "     " + StrToDate(edtDatGerac.Text).ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmss") + utils.fmtTextArq('A', "", 176) + utils.fmtTextArq('N', strAgenc, 5) + utils.fmtTextArq('N', strConta, 8) + utils.fmtTextArq('A', "", 213) + utils.fmtTextArq('N', seq.ToString(), 6);
                else
                    bufLin1 = "01REMESSA03" + utils.fmtTextArq('A', "CREDITO C/C", 15) + utils.fmtTextArq('N', strAgenc, 5) + "07180" + utils.fmtTextArq('N', strConta, 8) + "  " + utils.fmtTextArq('N', edtConven.Text, 5) + utils.fmtTextArq('A', auxUG.Descricao, 25) + "237" + utils.fmtTextArq('A', "BRADESCO", 15) + StrToDate(edtDatGerac.Text).ToString("ddMMyyyy") + "01600BPI" + StrToDate(edtDatCredt.Text).ToString("ddMMyyyy") + " N" + utils.fmtTextArq('A', "", 74) + utils.fmtTextArq('N', seq.ToString(), 6);
                arqTxt.WriteLine(bufLin1);
                seq++;
            }
            else if (edtBanco.Text.Equals("104") && this.FCxSICOV)
            {
                // The 104 alternative layout has a single "A" header with a six-digit remittance
                // number and no sequence field.
                bufLin1 = "A1" + utils.fmtTextArq('A', edtConven.Text, 20) + utils.fmtTextArq('A', auxUG.Descricao, 20) + "104CAIXA ECONOMICA     " + StrToDate(edtDatGerac.Text).ToString("yyyyMMdd") + utils.fmtTextArq('N', edtRemessa.Text, 6) + "04FOLHA PAGAMENTO  " + utils.fmtTextArq('A', "", 52);
                arqTxt.WriteLine(bufLin1);
            }
            else if (edtBanco.Text.Equals("037"))
            {
                // Competence is normalized to "MM/yyyy" by inserting a slash after the month when
                // missing, then prefixed with day "01/" so it parses as a date. The header carries
                // it as yyyyMM. Payroll types 2 and 3 carry the year followed by "13" instead.
                string compet1 = folha.Compet.Value.ToString();
                if (compet1.IndexOf("/") < 0) compet1 = compet1.Insert(2, "/");
                compet1 = "01/"+compet1;
                DateTime dtMov = DateTime.Now; string extraInf = StrToDate(compet1).ToString("yyyyMM");
                if (folha.Tipo.Value.ToString().Equals("2") || folha.Tipo.Value.ToString().Equals("3")) extraInf = StrToDate(compet1).ToString("yyyy") + "13";
                // The supplier layout has one header. The standard layout writes a credit header
                // to the payment file and a register header to arqCad, both using dtMov so they
                // carry the same time.
                if (FLayouForne)
                {
                    bufLin1 = "0" + utils.fmtTextArq('N', remZerEsq(edtConven.Text), 5) + utils.fmtTextArq('N', remZerEsq(FCodOrgBco), 5) + extraInf + utils.fmtTextArq('N', seqAux.ToString(), 2) + StrToDate(edtDatCredt.Text).ToString("yyyyMMdd") + StrToDate(edtDatGerac.Text).ToString("yyyyMMdd") + utils.fmtTextArq('A', "", 48);
                    arqTxt.WriteLine(bufLin1);
                }
                else
                {
                    bufLin1 = "000000000000000CREDITO " + utils.fmtTextArq('N', edtConven.Text, 8) + utils.fmtTextArq('N', FCodOrgBco, 8) + StrToDate(edtDatGerac.Text).ToString("yyyyMMdd") + dtMov.ToString("HHmmss") + utils.fmtTextArq('N', seqAux.ToString(), 2) + extraInf + StrToDate(edtDatCredt.Text).ToString("yyyyMMdd") + utils.fmtTextArq('A', "", 51);
                    arqTxt.WriteLine(bufLin1);
                    string bufLin2 = "000000000000000CADASTR1" + utils.fmtTextArq('N', edtConven.Text, 8) + utils.fmtTextArq('N', FCodOrgBco, 8) + StrToDate(edtDatGerac.Text).ToString("yyyyMMdd") + dtMov.ToString("HHmmss") + utils.fmtTextArq('A', "", 529);
                    arqCad.WriteLine(bufLin2);
                }
            }
            else // HEADER para layout CNAB 240
            {
                string i_360 = "030";   //  pos: 194 - 196 - PADRÃO!
                string extZero5 = "020";  // idem para 'C' e 'R' ->   234  -  236  // PADRÃO!
                string zero1Set = " ";      // Utilizada apenas com a CEF
                string zero5 = "     ";     // pos:135-139   // 104:  VARIÁVEL!// PADRÃO!
                string CNPJ_orgao0 = utils.fmtTextArq('A', edtConven.Text, 20); // pos:18-37
                string desloc1 = utils.fmtTextArq('A', "", 59) + utils.fmtTextArq('N', "", 10);   // PADRÃO
                // Code 104 overrides the default CNAB 240 values. Its check digit is the last
                // character of the agency text, so strAgenc must not be empty here.
                if (edtBanco.Text.Equals("104"))
                {
                    i_360 = "080";
                    zero1Set = strAgenc[strAgenc.Length - 1].ToString();
                    zero5 = "01600";
                    CNPJ_orgao0 = edtConven.Text.PadRight(20, ' ');
                    extZero5 = "041";
                    desloc1 = "                                                      000            ";
                    if (Empresa.Cnpj.Equals("13707794000170")) zero1Set = " ";  // padrão exclusivo deste CNPJ
                }
                // File header: bank, lot 0000 and record type 0, company type 2 with CNPJ,
                // agreement, agency, account, unit and bank names, file code 1, generation date
                // and time, remittance number, then the layout version and tail fields prepared
                // above.
                bufLin1 = utils.fmtTextArq('N', edtBanco.Text, 3) + "00000" + utils.fmtTextArq('A', "", 9) + "2" + utils.fmtTextArq('N', auxUG.CNPJ, 14) + CNPJ_orgao0 + utils.fmtTextArq('N', strAgenc, 6) + utils.fmtTextArq('N', strConta, 13) + zero1Set + utils.fmtTextArq('A', auxUG.Descricao, 30) + utils.fmtTextArq('A', edtDescBcoConv.Text, 30) + utils.fmtTextArq('A', "", 10) + "1" + utils.fmtTextArq('N', Funcao.soNumero(edtDatGerac.Text), 8) + DateTime.Now.ToString("HHmmss") + utils.fmtTextArq('N', edtRemessa.Text, 6) + i_360 + zero5 + desloc1;
                // Custom layout lines of type "1" adjust the file header before it is written.
                subsPersLayout(dsPers, "1", seq, ref bufLin1, null);
                arqTxt.WriteLine(bufLin1);
                strCart = "01";
                // Batch header service type: "01" for regular credit, "04" when paying to salary
                // cards.
                if (cartao) strCart = "04";
                // Code 104 puts the second-line agreement in the batch header instead of the main
                // agreement.
                if (edtBanco.Text.Equals("104")) CNPJ_orgao0 = edtCvLinha2CEF.Text.PadRight(20, ' ');
                // Batch header for lot 0001, using the institution's street, CEP and state, and
                // the company city.
                bufLin1 = utils.fmtTextArq('N', edtBanco.Text, 3) + "00011C30" + strCart + extZero5 + " 2" + utils.fmtTextArq('N', auxUG.CNPJ, 14) + CNPJ_orgao0 + utils.fmtTextArq('N', strAgenc, 6) + utils.fmtTextArq('N', strConta, 13) + zero1Set + utils.fmtTextArq('A', auxUG.Descricao, 30) + utils.fmtTextArq('A', "", 40) + utils.fmtTextArq('A', inst1.End_rua.Value.ToString(), 30) + "00000" + utils.fmtTextArq('A', "ESCRITORIO", 15) + utils.fmtTextArq('A', Empresa.Cidade, 20) + utils.fmtTextArq('N', inst1.End_cep.Value.ToString(), 8) +
                    utils.fmtTextArq('A', inst1.End_estado.Value.ToString(), 2) + utils.fmtTextArq('A', "", 18);
                // Custom layout lines of type "2" adjust the batch header before it is written.
                subsPersLayout(dsPers, "2", seq, ref bufLin1, null);
                arqTxt.WriteLine(bufLin1);
            }
            inst1 = null;
        }
        #endregion
    }
}
