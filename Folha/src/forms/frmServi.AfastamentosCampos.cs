/*
 * Manages the leave records of the link whose matrícula is in edtMatricula, and reconciles that
 * link's payroll summary after a leave is added, changed or removed. It also fills the link detail
 * labels and checks the CPF, PIS/PASEP and voter-title fields when the user leaves them. A further
 * handler writes the link and leave history to two text files for a printed report. The methods
 * share the form's Objeto (cast to Servidor), edtMatricula and the listAfast grid. Each leave
 * button builds an Afastamento, runs frmAfastamento or a delete, may call ajustEvtAfast, and
 * always reloads the grid through carrListAfast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmServi : frmCadastro
    {
        /// <summary>
        /// Rebuilds listAfast from AFAST_MATERNIDADE for the current matrícula, newest start date
        /// first, then sets the column captions, widths and dd/MM/yyyy formats, and enables or
        /// disables the edit and delete buttons.
        /// </summary>
        private void carrListAfast()
        {
            string where = "";
            this.Cursor = Cursors.WaitCursor;
            // With no rows in listVinculos the filter stays empty, so the query asks for
            // CODIG_VINCU = '' rather than for whatever text is still in edtMatricula.
            if (listVinculos.Rows.Count > 0) where = edtMatricula.Text;
            // Single quotes are doubled so that a matrícula such as 12'3 becomes the literal
            // '12''3' inside the SQL.
            string select = "select AF.* from AFAST_MATERNIDADE AF where AF.CODIG_VINCU = '" + where.Replace("'", "''") + "' order by AF.INICI_MATER desc";
            DataSet dataSet = infoBD.ObjConexao.getDataSet(select, ref infoBD.Conn);
            listAfast.DataSource = dataSet.Tables[0];
            // The column settings below need the select to return columns named CODIG_VINCU,
            // INICI_MATER, FINAL_MATER, TIPOS_AFAST and OBSER_AFAST; a missing name makes the
            // indexer return null.
            listAfast.Columns["CODIG_VINCU"].Visible = false;
            listAfast.Columns["INICI_MATER"].HeaderText = "INICIO";
            listAfast.Columns["INICI_MATER"].Width = 80;
            listAfast.Columns["INICI_MATER"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listAfast.Columns["FINAL_MATER"].HeaderText = "FIM";
            listAfast.Columns["FINAL_MATER"].Width = 80;
            listAfast.Columns["FINAL_MATER"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listAfast.Columns["TIPOS_AFAST"].HeaderText = "COD";
            listAfast.Columns["TIPOS_AFAST"].Width = 40;
            listAfast.Columns["OBSER_AFAST"].HeaderText = "OBSERVAÇÃO";
            listAfast.Columns["OBSER_AFAST"].Width = 500;
            listAfast.Show(); dataSet = null; GC.Collect();
            this.Cursor = Cursors.Default;
            // Edit and delete both read the current row of listAfast, so they are enabled only
            // while the grid has at least one row.
            btnExcAfast.Enabled = listAfast.Rows.Count > 0;
            btnAltAfast.Enabled = btnExcAfast.Enabled;
            if (listAfast.Rows.Count > 0) listAfast.Focus();
        }

        /// <summary>
        /// Works in two passes over the items of the summary rf. The first pass deletes in SQL
        /// every item that has an EVEN_FIXO match on CODIG_EVENT and ATIVO_EVENT "2", and every
        /// item whose event type has EVVIN_TIPEV 8 or 10. The second pass takes the barred events
        /// from EventFixo.getListEvtAfast and removes each one still in the summary that is not in
        /// EVEN_FIXO, through ItemFolha.excluir. The method ends by reprocessing the summary.
        /// Nothing runs when rf has a null key.
        /// </summary>
        public static void ajustEvtAfast(ServiVincul sv, ResumoFolha rf)
        {
            if (!Funcao.chavNula(rf))
            {
                // Set when at least one item removed in the first pass had a match in EVEN_FIXO;
                // it triggers the extra ProcesFolServ call at the end.
                bool eventoPodeChegarAgregado = false;
                string sqlEvtRes = "select IT.CODIG_EVENT, TP.EVVIN_TIPEV from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                    " where IT.CODIG_RESUM = " + rf.Chave.Value.ToString();
                DataSet dtsEvtRes = infoBD.ObjConexao.getDataSet(sqlEvtRes, ref infoBD.Conn);
                DataSet dtsEvtFix = infoBD.ObjConexao.getDataSet("select * from EVEN_FIXO EF where EF.CODIG_VINCU = '" + rf.Matricula.Value.ToString().Replace("'", "''") + "'", ref infoBD.Conn);

                DataRow rowEvtFix;
                // The list starts with a lone quote and each code adds itself plus "','". For
                // example, codes 15 and 30 give "'15','30','", and the trim below cuts the last
                // two characters, leaving "'15','30'".
                string strEvtDel = "'";
                foreach (DataRow rowEvtRes in dtsEvtRes.Tables[0].Rows)
                {
                    rowEvtFix = utils.getLinhaTBL(dtsEvtFix.Tables[0], "CODIG_EVENT", "ATIVO_EVENT", rowEvtRes["CODIG_EVENT"].ToString(), "2");
                    if (rowEvtFix != null)
                    {
                        strEvtDel += rowEvtRes["CODIG_EVENT"].ToString() + "','";
                        if (!eventoPodeChegarAgregado) eventoPodeChegarAgregado = true;
                    }
                    else if (rowEvtRes["EVVIN_TIPEV"].ToString().Equals("8") || rowEvtRes["EVVIN_TIPEV"].ToString().Equals("10"))
                        strEvtDel += rowEvtRes["CODIG_EVENT"].ToString() + "','";
                    rowEvtFix = null;
                }
                // The initial value is one character long, so a length above 1 means at least one
                // code was appended.
                if (strEvtDel.Length > 1)
                {
                    strEvtDel = strEvtDel.Remove(strEvtDel.Length - 2);
                    // The items are read again after the delete so that the second pass looks only
                    // at what remains in the summary.
                    string sqlDel = "delete from ITENS_RESUMO IT where IT.CODIG_RESUM = '" + rf.Chave.Value.ToString() + "' and IT.CODIG_EVENT in (" + strEvtDel + ")";
                    rf.ExecBco.alterBD(sqlDel);
                    dtsEvtRes.Dispose();
                    dtsEvtRes = infoBD.ObjConexao.getDataSet(sqlEvtRes, ref infoBD.Conn);
                }
                // vetEvtProb is assigned through the ref parameter of getListEvtAfast, and the
                // loop below reads its Length, so it depends on that call filling it.
                int[] vetEvtProb = null;
                int[] EvtPermAfast = null;
                // Only when the company's Cnpj equals this fixed value is event 42 passed as
                // permitted during leave; for every other company null is passed.
                if (Empresa.Cnpj.Equals("01613321000124"))
                    EvtPermAfast = new int[] { 42 };
                // Only the ref output is used here; the returned list is cleared and dropped at
                // once.
                ArrayList result = EventFixo.getListEvtAfast(sv, ref vetEvtProb, EvtPermAfast);
                result.Clear();
                result = null;
                for (int i = 0; i < vetEvtProb.Length; i++)
                {
                    // Checks whether the barred event is still present in the summary table as it
                    // was just re-read.
                    rowEvtFix = utils.getLinhaTBL(dtsEvtRes.Tables[0], "CODIG_EVENT", vetEvtProb[i].ToString());
                    if (rowEvtFix != null)
                    {
                        int strEvtProb = Funcoes.StrToInt(rowEvtFix["CODIG_EVENT"].ToString());
                        // This lookup goes by event code alone, so a barred event that exists in
                        // EVEN_FIXO with any ATIVO_EVENT value stays in the summary.
                        rowEvtFix = utils.getLinhaTBL(dtsEvtFix.Tables[0], "CODIG_EVENT", strEvtProb.ToString());
                        if (rowEvtFix == null)
                        {
                            ItemFolha itemFol = new ItemFolha();
                            itemFol.ExecBco.UsuarLog = 0;
                            itemFol.ChavResumo.Value = rf.Chave.Value.ToString();
                            itemFol.CodEvent.Value = strEvtProb.ToString();
                            itemFol.excluir(); itemFol = null;
                            // rowEvtFix now holds the null EVEN_FIXO lookup, so the summary row is
                            // fetched again before it is marked deleted in the local table.
                            rowEvtFix = utils.getLinhaTBL(dtsEvtRes.Tables[0], "CODIG_EVENT", vetEvtProb[i].ToString());
                            rowEvtFix.Delete();
                        }
                    }
                    // AcceptChanges on every pass removes rows marked Deleted from Rows, so a
                    // later lookup of the same code in this loop no longer finds them.
                    dtsEvtRes.Tables[0].AcceptChanges();
                    rowEvtFix = null;
                }
                dtsEvtFix.Dispose(); dtsEvtFix = null;
                dtsEvtRes.Dispose(); dtsEvtRes = null;

                // When a first-pass removal matched EVEN_FIXO, the summary is processed once here,
                // and then again in the call whose result decides the message.
                if (eventoPodeChegarAgregado) ProcesFolServ(rf, true, sv);
                if (ProcesFolServ(rf, true, sv))
                    MessageBox.Show("A Folha do servidor foi reprocessada!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            rf = null;
        }

        /// <summary>
        /// Opens frmAfastamento in insert mode with a new leave for the matrícula in edtMatricula,
        /// dated today. When the dialog reports AttEfFixo, this month's summary for that matrícula
        /// goes through ajustEvtAfast. The grid is reloaded on every path.
        /// </summary>
        private void BtnNovAfastClick(object sender, EventArgs e)
        {
            ServiVincul servV = new ServiVincul();
            // The link is loaded from its key before the dialog receives it, because
            // frmAfastamento and ajustEvtAfast both work on that loaded link.
            servV.CodVincul.Value = edtMatricula.Text; servV.setVlrObjChave();
            Afastamento afast = new Afastamento();
            afast.CodVincul.Value = servV.CodVincul.Value.ToString();
            afast.Data.Value = DateTime.Now.ToString("dd/MM/yyyy");

            frmAfastamento frm = new frmAfastamento(servV);
            frm.Objeto = afast;
            frm.TpAbert = ShowFormCad.tpInserir;
            frm.ShowDialog();
            if (frm.AttEfFixo) ajustEvtAfast(servV, this.getResFolMes(edtMatricula.Text));
            frm.Dispose();
            carrListAfast();
            servV = null;
        }

        /// <summary>
        /// Works like the insert handler, but in edit mode on the leave taken from the current row
        /// of listAfast.
        /// </summary>
        private void BtnAltAfastClick(object sender, EventArgs e)
        {
            listAfast.Focus();
            ServiVincul servV = new ServiVincul();
            servV.CodVincul.Value = edtMatricula.Text; servV.setVlrObjChave();
            Afastamento afast = new Afastamento();
            // setVlrObj_DataGridView takes a ref of the base class, so the leave passes through a
            // variable of that type and is cast back after the grid values are copied into it.
            SYRELINClassBD obj = afast;
            utils.setVlrObj_DataGridView(listAfast, ref obj);
            afast = (Afastamento)obj;

            frmAfastamento frm = new frmAfastamento(servV);
            frm.Objeto = afast;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            if (frm.AttEfFixo) ajustEvtAfast(servV, this.getResFolMes(edtMatricula.Text));
            frm.Dispose();
            carrListAfast();
            servV = null;
        }

        /// <summary>
        /// Needs authorization level 4 and a Yes answer; the default button is No. After a
        /// successful delete it rebuilds the fixed events of the link for the current month,
        /// reconciles the summary, and may update the linked certificate. The grid is reloaded
        /// whether or not the delete succeeded.
        /// </summary>
        private void BtnExcAfastClick(object sender, EventArgs e)
        {
            listAfast.Focus();
            Afastamento afast = new Afastamento();
            if (frmLogin.Autoriza(afast, 4))
                if (MessageBox.Show("Deseja mesmo excluir o Afastamento Selecionado?", "SYRELIN Soluções",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    SYRELINClassBD obj = afast;
                    utils.setVlrObj_DataGridView(listAfast, ref obj);
                    afast = (Afastamento)obj;
                    if (afast.excluir())
                    {
                        ServiVincul servV = new ServiVincul();
                        // The link code comes from the hidden CODIG_VINCU cell of the leave row
                        // that is still current, because carrListAfast has not yet reloaded the
                        // grid.
                        servV.CodVincul.Value = listAfast.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                        servV.setVlrObjChave();
                        // The month is passed as MM/yyyy, taken from the date that Funcao.getData
                        // returns for the servant's database object.
                        EventFixo eveFixo = new EventFixo(servV, Funcao.getData(((Servidor)Objeto).ExecBco).Date.ToString("MM/yyyy"));
                        bool ehAfaMat = false;
                        // Only leave type code "80" sets ehAfaMat, which becomes the second flag
                        // of AddRemFixos.
                        if (afast.Tipo.Value.ToString().Equals("80"))
                            ehAfaMat = true;
                        eveFixo.AddRemFixos(false, ehAfaMat, false);
                        ajustEvtAfast(servV, this.getResFolMes(edtMatricula.Text));
                        // The certificate step runs only when the extra setting ASSOC_ATEST reads
                        // "1".
                        if (utils.getCfgExtra("ASSOC_ATEST", -1, "2").Equals("1"))
                            Afastamento.addARemfastAtest(afast, true);
                        servV = null;
                    }
                    carrListAfast();
                }
            afast = null;
        }

        /// <summary>
        /// A double-click on the leave grid opens the same edit flow as the edit button.
        /// </summary>
        private void ListAfastDoubleClick(object sender, EventArgs e)
        {
            BtnAltAfastClick(null, null);
        }

        /// <summary>
        /// Together with ListaServEnter, any grid wired to both handlers is yellow while it has
        /// focus and white after focus leaves.
        /// </summary>
        private void ListaServLeave(object sender, EventArgs e)
        {
            ((DataGridView)sender).DefaultCellStyle.BackColor = Color.White;
        }

        private void ListaServEnter(object sender, EventArgs e)
        {
            ((DataGridView)sender).DefaultCellStyle.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Shows painEscConta with the bank, agency and account from the link's extra data when
        /// that bank field is filled, and then hides btnCtasUG. Otherwise the panel stays hidden,
        /// and btnCtasUG is shown to users whose level is not 1. A blank matrícula returns before
        /// any visibility changes.
        /// </summary>
        private void visEscConta(string matricula)
        {
            if (matricula.Trim().Equals("")) return;
            painEscConta.Visible = false;
            if (infoBD.ObjConexao.NivUsuar != 1) btnCtasUG.Visible = true;
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = matricula; sv.setVlrObjChave();
            if (!Funcao.chavNula(sv.SvExtra))
            {
                if (!sv.SvExtra.Banco.Value.ToString().Equals(""))
                {
                    // For example, bank 001, agency 1234 and account 5678 display as "001
                    // 1234/5678".
                    lblContaCpoExtra.Text = sv.SvExtra.Banco.Value.ToString() + " " + sv.SvExtra.Agencia.Value + "/" + sv.SvExtra.Conta.Value;
                    painEscConta.Visible = true;
                    btnCtasUG.Visible = false;
                }
            }
            sv = null;
        }

        /// <summary>
        /// CellEnter fires on each cell the user moves to, so the servant fields and every label
        /// are rebuilt on each move, even within the same row. Rows with an empty CODIG_VINCU are
        /// ignored.
        /// </summary>
        private void ListVinculosCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!listVinculos.CurrentRow.Cells["CODIG_VINCU"].Value.ToString().Equals(""))
            {
                ((Servidor)Objeto).Matricula.Value = listVinculos.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                ((Servidor)Objeto).Secret.Value = listVinculos.CurrentRow.Cells["CODIG_EMPRE"].Value.ToString();
                edtMatricula.Text = listVinculos.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                edtSecret.Text = listVinculos.CurrentRow.Cells["CODIG_EMPRE"].Value.ToString();
                // An empty acquisition date is shown as "CAMPO VAZIO" rather than being parsed.
                if (!listVinculos.CurrentRow.Cells["AQUIS_SERVI"].Value.ToString().Equals(""))
                    lblInicPerAquis.Text = "Início do período aquisitivo: " + Funcoes.StrToDate(listVinculos.CurrentRow.Cells["AQUIS_SERVI"].Value.ToString()).ToString("dd/MM/yyyy");
                else lblInicPerAquis.Text = "Início do período aquisitivo: CAMPO VAZIO";
                // The eSocial receipt is appended to the same label only when it is present.
                if (!listVinculos.CurrentRow.Cells["RECIB_ESOCI"].Value.ToString().Equals(""))
                    lblInicPerAquis.Text += "  -  Esocial: " + listVinculos.CurrentRow.Cells["RECIB_ESOCI"].Value.ToString();

                // Codes are zero-padded for display; for example, setor 7 shows as "007" and seção
                // 12 as "0012".
                lblSetor.Text = "Tipo: " + listVinculos.CurrentRow.Cells["CODIG_SETOR"].Value.ToString().PadLeft(3, '0') + "-" + listVinculos.CurrentRow.Cells["DESCR_SETOR"].Value.ToString();
                lblSecao.Text = "Setor: " + listVinculos.CurrentRow.Cells["SECAO_SERVI"].Value.ToString().PadLeft(4, '0') + "-" + listVinculos.CurrentRow.Cells["DESCR_SECAO"].Value.ToString();
                lblCargo.Text = "Cargo: " + listVinculos.CurrentRow.Cells["CODIG_CARGO"].Value.ToString().PadLeft(3, '0') + "-" + listVinculos.CurrentRow.Cells["CARGO"].Value.ToString();
                lblFuncao.Text = "Função: " + listVinculos.CurrentRow.Cells["FUNCA_SERVI"].Value.ToString().PadLeft(3, '0') + "-" + listVinculos.CurrentRow.Cells["FUNCAO"].Value.ToString();
                lblQtdHor.Text = "Qde hora/mês: " + listVinculos.CurrentRow.Cells["QTHOR_MES"].Value.ToString();
                lblQtdVale.Text = "Qde vale: " + listVinculos.CurrentRow.Cells["VALE_DIARI"].Value.ToString();
                lblQtdProgr.Text = "Qde Progressão: " + listVinculos.CurrentRow.Cells["QTPRO_SERVI"].Value.ToString();
                // The progression letter is skipped when the main CNPJ equals this fixed value.
                if (!Empresa.CnpjPrinc.Equals("22980999000115"))
                {
                    // A non-numeric count falls back to 0, which shows no letter.
                    int qtdProg = Funcoes.StrToIntDef(listVinculos.CurrentRow.Cells["QTPRO_SERVI"].Value.ToString(), 0);
                    if (qtdProg > 0)
                    {
                        // For a count of n, the letter at zero-based position n of the sequence
                        // is shown next to the number, as Cargo shows it (1 gives B).
                        string letrProg = Cargo.getLetrProg();
                        // A count equal to or beyond the length of the sequence shows the number
                        // without a letter.
                        if (qtdProg < letrProg.Length) lblQtdProgr.Text += " (" + letrProg[qtdProg] + ")";
                    }
                }
                // Refreshes the account panel for the link that was just selected.
                visEscConta(edtMatricula.Text);
            }
        }

        /// <summary>
        /// Clears the new-record flag and returns focus to the servant list when it has rows.
        /// </summary>
        private void BtnCancelarClick(object sender, EventArgs e)
        {
            FEhNew = false;
            if (listaServ.Rows.Count > 0) listaServ.Focus();
        }

        /// <summary>
        /// Runs only while lblDescBco is visible. The code is turned into an integer before the
        /// lookup, so "001" is looked up as "1". The label shows the bank name, or "BANCO NÃO
        /// CADASTRADO" when no bank matches.
        /// </summary>
        private void carrDescrBco()
        {
            if (lblDescBco.Visible)
            {
                Banco objBco = new Banco();
                objBco.Chave.Value = Funcoes.StrToInt(edtBanco.Text).ToString();
                if (objBco.setVlrObjChave()) lblDescBco.Text = objBco.Nome.Value.ToString();
                else lblDescBco.Text = "BANCO NÃO CADASTRADO";
                objBco = null;
            }
        }

        private void EdtBancoLeave(object sender, EventArgs e)
        {
            if (!edtBanco.Text.Equals(""))
            {
                // For example, "1" becomes "001" for display, and the name lookup runs only while
                // saving is enabled, that is, while the record is being edited.
                edtBanco.Text = edtBanco.Text.PadLeft(3, '0');
                if (btnSalvar.Enabled) carrDescrBco();
            }
        }

        /// <summary>
        /// Reloads the servant list for the given key, loads that servant into Objeto and selects
        /// its row in listaServ. If the row is not found, a message is shown and the state is not
        /// set to browse. The form fields are refreshed a second time when the name is still blank
        /// after the first pass.
        /// </summary>
        private void forcPosChave(int chavServidor)
        {
            carrListServ(true, "", chavServidor);
            this.Objeto = ((Servidor)Objeto).getServidor(chavServidor);
            if (!utils.posDGV(listaServ, "CODIG_SERVI", chavServidor.ToString()))
                MessageBox.Show("Não foi posicionado corretamente no servidor!!!");
            else ((Servidor)Objeto).State = State.dsBrowse;
            forcAjustDadFrm();
            if (edtNome.Text.Trim().Equals("")) forcAjustDadFrm();
        }

        /// <summary>
        /// Runs only during insert or edit, and not while the form is cancelling. An invalid CPF
        /// moves focus back and shows a message unless FPermCPFVazio is set; the lookup for a
        /// duplicate below runs in either case.
        /// </summary>
        private void EdtCPFLeave(object sender, EventArgs e)
        {
            if (taCancelando()) return;
            if (((Servidor)Objeto).State == State.dsInsert || ((Servidor)Objeto).State == State.dsEdit)
            {
                if (!FPermCPFVazio)
                    if (!Funcao.cpf_cnpjOK(edtCPF.Text) || !(Funcao.soNumero(edtCPF.Text).Length == 11))
                    {
                        edtCPF.Focus();
                        MessageBox.Show("CPF Inválido!!!", "SYRELIN Soluções");
                    }

                Servidor servAux = new Servidor();
                // The search uses digits only, so masked and unmasked entries of the same CPF
                // match the same record.
                servAux.Cpf.Value = Funcao.soNumero(edtCPF.Text);
                if (servAux.setVlrObjChave())
                {
                    // While inserting, an existing CPF offers to jump to that record, and then
                    // warns when its matrícula starts with "REC".
                    if (((Servidor)Objeto).State == State.dsInsert)
                    {
                        if (MessageBox.Show("Esse documento já existe. Deseja posicionar no Funcionario?", "SYRELIN Soluções",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            forcPosChave(Funcoes.StrToInt(servAux.Chave.Value.ToString()));
                            if (((Servidor)Objeto).Matricula.Value.ToString().StartsWith("REC"))
                                MessageBox.Show("Esse documento está cadastrado como Prestador de Serviços, portanto, o cadastro está incompleto.",
                                    "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else edtCPF.Focus();
                    }
                    else if (!servAux.Chave.Value.ToString().Equals(((Servidor)Objeto).Chave.Value.ToString()))
                    {
                        // While editing, a CPF that belongs to another record is an error if the
                        // current servant has a matrícula. Otherwise the user may leave the
                        // current record in browse state and jump to the other one.
                        if (!((Servidor)Objeto).Matricula.Value.ToString().Equals(""))
                        {
                            Funcao.msgErroSimpl("Esse CPF ja existe em outro cadastro!"); edtCPF.Focus();
                        }
                        else
                        {
                            if (MessageBox.Show("Esse documento já existe. Deseja posicionar no Funcionario?", "SYRELIN Soluções",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                ((Servidor)Objeto).State = State.dsBrowse;
                                forcPosChave(Funcoes.StrToInt(servAux.Chave.Value.ToString()));
                            }
                            else edtCPF.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only during insert or edit with a non-empty PIS/PASEP. An invalid number moves
        /// focus back and stops. A valid number that belongs to another record offers to jump to
        /// it.
        /// </summary>
        private void EdtPasepLeave(object sender, EventArgs e)
        {
            if (taCancelando()) return;
            if ((((Servidor)Objeto).State == State.dsInsert || ((Servidor)Objeto).State == State.dsEdit) &&
                     !Funcao.soNumero(edtPasep.Text).Equals(""))
            {
                if (!Funcao.PisOK(edtPasep.Text))
                {
                    edtPasep.Focus();
                    MessageBox.Show("PIS/PASEP Inválido!!!", "SYRELIN Soluções"); return;
                }
                else
                {
                    Servidor servAux = new Servidor();
                    // getServByPsp returns the record that holds this number, and it replaces the
                    // empty instance created above.
                    servAux = servAux.getServByPsp(edtPasep.Text);
                    if (!Funcao.chavNula(servAux))
                    {
                        if (((Servidor)Objeto).State == State.dsInsert)
                        {
                            if (MessageBox.Show("Esse PASEP já existe. Deseja posicionar no Funcionario?", "SYRELIN Soluções",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // After the jump, the state passes through dsInactive around
                                // setControlObjeto(this) before it is set to browse.
                                forcPosChave(Funcoes.StrToInt(servAux.Chave.Value.ToString()));
                                ((Servidor)Objeto).State = State.dsInactive;
                                ((Servidor)Objeto).setControlObjeto(this);
                                ((Servidor)Objeto).State = State.dsBrowse;
                            }
                            else edtPasep.Focus();
                        }
                        else if (!servAux.Chave.Value.ToString().Equals(((Servidor)Objeto).Chave.Value.ToString()))
                        {
                            if (MessageBox.Show("Esse PASEP já existe. Deseja posicionar no Funcionario?", "SYRELIN Soluções",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                forcPosChave(Funcoes.StrToInt(servAux.Chave.Value.ToString()));
                                ((Servidor)Objeto).State = State.dsBrowse;
                            }
                            else edtPasep.Focus();
                        }
                    }
                    servAux = null;
                }
            }
        }

        /// <summary>
        /// A number is rejected only when Valida_TE fails and its digits are neither empty nor "0",
        /// so a blank or zero title is accepted.
        /// </summary>
        private void EdtTit_NumerLeave(object sender, EventArgs e)
        {
            if (taCancelando()) return;
            auxVB.auxVB FuncVB = new auxVB.auxVB();

            if (((Servidor)Objeto).State == State.dsInsert || ((Servidor)Objeto).State == State.dsEdit)
            {
                if (!FuncVB.Valida_TE(edtTit_Numer.Text))
                    if (!Funcao.soNumero(edtTit_Numer.Text).Equals("") && !Funcao.soNumero(edtTit_Numer.Text).Equals("0"))
                    {
                        edtTit_Numer.Focus();
                        MessageBox.Show("Título Inválido!!!", "SYRELIN Soluções"); return;
                    }
            }
            FuncVB = null;
        }

        /// <summary>
        /// Warns on entering any read-only TextBox wired to this handler; the sender is cast, so
        /// the handler is not tied to edtBanco.
        /// </summary>
        private void edtBanco_Enter(object sender, EventArgs e)
        {
            if (((TextBox)sender).ReadOnly)
                MessageBox.Show("Esse campo está bloqueado!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Writes relVinc.txt and relAfast.txt to the application folder, then calls ImpResVcAf
        /// with header fields. Each line in both files has five pipe-separated fields. The button
        /// shows "AGUARDE..." and is disabled during the run, then gets its text back.
        /// </summary>
        private void btnImpVinc_Click(object sender, EventArgs e)
        {
            string btnVatu = btnImpVinc.Text;
            btnImpVinc.Text = "AGUARDE...";
            btnImpVinc.Enabled = false;
            string pathVinc = Application.StartupPath + "\\relVinc.txt";
            string pathAfas = Application.StartupPath + "\\relAfast.txt";

            // The file is overwritten (append is false) and written in the system's default code
            // page.
            StreamWriter Texto = new StreamWriter(pathVinc, false, Encoding.Default);
            string where;
            int trabVez = 0;
            where = "select SEC.DESCR_SECRE, SV.DTADM_SERVI, DTDEM_SERVI, SC.DESCR_SECAO, FC.DESCR_CARGO as FUNCAO from SERVI_VINCU SV" +
                " left join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE left join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
                " left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO where  SV.CODIG_SERVI = "
                + (((Servidor)Objeto).Chave.Value.ToString()) + " and SV.FUNCA_SERVI <> '999999' order by SV.DTADM_SERVI";

            DataSet ds = infoBD.ObjConexao.getDataSet(where, ref infoBD.Conn);
            string dataDem;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                dataDem = "";
                if (!dr["DTDEM_SERVI"].ToString().Trim().Equals(""))
                    dataDem = Funcoes.StrToDate(dr["DTDEM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                Texto.WriteLine(Funcoes.StrToDate(dr["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy") + "|" + dataDem
                    + "|" + dr["DESCR_SECRE"].ToString() + "|" + dr["DESCR_SECAO"].ToString() + "|" + dr["FUNCAO"].ToString());
                trabVez++;
            }
            while (trabVez < 28) { Texto.WriteLine("||||"); trabVez++; } Texto.Close(); Texto.Dispose();

            ds.Dispose(); ds = null;
            // The grid is reloaded first, so the leave file covers only the link currently in
            // edtMatricula.
            this.carrListAfast();
            DataTable dtbAfast = utils.getTblDGV(listAfast);
            trabVez = 0;
            Texto = new StreamWriter(pathAfas, false, Encoding.Default);
            TipoAfastam2 afas = new TipoAfastam2();
            foreach (DataRow dr in dtbAfast.Rows)
            {
                DateTime Ini = DateTime.MinValue;
                DateTime Fim = DateTime.MinValue;
                // A blank or unparsable date leaves DateTime.MinValue, which is then written in
                // dd/MM/yyyy form.
                DateTime.TryParse(dr["INICI_MATER"].ToString(), out Ini);
                DateTime.TryParse(dr["FINAL_MATER"].ToString(), out Fim);
                afas.Chave = Funcoes.StrToInt(dr["TIPOS_AFAST"].ToString());
                afas.setDesObj();
                Texto.WriteLine(Ini.ToString("dd/MM/yyyy") + "|" + Fim.ToString("dd/MM/yyyy") + "|" + Funcao.inserCarac(Align.left, dr["TIPOS_AFAST"].ToString(),2,'0') + "-" + afas.Nome + "|" + dr["OBSER_AFAST"].ToString());
                trabVez++;
            }
            while (trabVez < 25) { Texto.WriteLine("||||"); trabVez++; } Texto.Close(); Texto.Dispose();
            dtbAfast.Dispose(); afas = null;

            // Header fields are passed as NAME=value pairs separated by pipes.
            string info = "DESCR_INSTI=" + Empresa.Nome + "|DESCR_SERVI=" + edtNome.Text + "|CPF_SERVI=" + edtCPF.Text +
                "|PASEP_SERVI=" + edtPasep.Text;
            FolAuxDLL FuncDLL = new FolAuxDLL();
            FuncDLL.ImpResVcAf(info); FuncDLL = null;
            btnImpVinc.Text = btnVatu;
            btnImpVinc.Enabled = true;
        }

        /// <summary>
        /// Only on the fixed-events tab do the Insert, Delete and Enter keys run the new, delete
        /// and edit event handlers; other tabs ignore these keys.
        /// </summary>
        private void tabControlVincul_KeyDown(object sender, KeyEventArgs e)
        {
            if (tabControlVincul.SelectedTab == tabEvFixo)
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        BtnNovEventClick(null, null);
                        break;
                    case Keys.Delete:
                        BtnExcEventClick(null, null);
                        break;
                    case Keys.Enter:
                        BtnAlterarClick(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// Blocked for users who have a fixed filter. Otherwise the user picks a unit whose
        /// SITUA_SECRE is not '2', and that unit's key goes into edtSecret before the servant list
        /// is reloaded.
        /// </summary>
        private void BtnUO_Click(object sender, EventArgs e)
        {
            if (!Empresa.WherUsuar.Equals(""))
            {
                MessageBox.Show("Usuário com filtro fixo estabelecido.", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            UnidOrcam uo = new UnidOrcam();
            uo.Consultar("SITUA_SECRE <> '2'");
            if (!Funcao.chavNula(uo))
            {
                edtSecret.Text = uo.Chave.Value.ToString();
                this.carrListServ(false, "", 0);
                if (listaServ.Rows.Count > 0) listaServ.Focus();
            }
            uo = null;
        }

        private void listVinculos_DoubleClick(object sender, EventArgs e)
        {
            // A double-click adds a new link only when the new-link button is enabled.
            if (btnNovVincul.Enabled) BtnNovVinculClick(null, null);
        }

        private void frmServi_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On closing, the main form records the value from frmFolha.getTitMatrFora() with an
            // empty string through addXMLMemor.
            infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
        }

        private void btnBuscCpoExtr_Click(object sender, EventArgs e)
        {
            // After the extra-fields editor closes, the account panel is refreshed so that a bank
            // entered there shows at once.
            frmServiVincul.abreCpoExtra(edtMatricula.Text, "");
            visEscConta(edtMatricula.Text);
        }
    }
}
