/*
 * Adds payroll-form actions that send payslip data to a web server, rebuild one payroll's value
 * events, mark an event as fixed, log an unchecked option, write an integration XML file and
 * choose which institution's data is loaded. gerArqBkpCtChq is the main path: it turns a dialog
 * choice into one of four web options, can check with the server first, lists the matching
 * payrolls, passes each one to clikImpContChq and then hands the temp folder to envArqTempFol.
 * Several methods share the folder from getPathTemp(compet), the advanced filter in
 * infoBD.frmPrin.AuxFiltAvanc, the progress text frmPrincipal.FAuxAguard and the static Empresa
 * fields. Web calls need CNPJInsti settled before UrlCtChq is derived from it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
	public partial class frmFolha : frmPadrao
    {
        /// <summary>
        /// Builds or reuses the temp package for competence compet and sends it, or removes that
        /// month from the server. Simplified mode applies when tabCadInicial is the selected tab:
        /// no dialog is shown, option "1" is forced, server validation is turned off and the
        /// overwrite prompt is skipped. fazValid only matters for option "2".
        /// </summary>
        private void gerArqBkpCtChq(string compet, bool fazValid)
        {
            string mens = "";
            bool simplific = tabControl1.SelectedTab == tabCadInicial;
            if (simplific)
                fazValid = false;
            string opcWeb = "";
            if (!simplific)
            {
                frmOpcoes4 frm = new frmOpcoes4();
                // The label shows the value returned by soNumero with a slash inserted at index 2,
                // so "032024" would be shown as "03/2024".
                frm.rbOpcao_1.Text = "Enviar todas as folhas do mês: " + Funcao.soNumero(folha.Compet.Value.ToString()).Insert(2, "/") + ".";
                frm.rbOpcao_2.Text = "Enviar a folha atual utilizando o assistente de filtro.";
                frm.rbOpcao_3.Text = "Remover o mês: " + Funcao.soNumero(folha.Compet.Value.ToString()).Insert(2, "/") + " do Servidor Web.";
                frm.rbOpcao_4.Text = "Envio direto da base temporária disponível ao Servidor Web.";
                // Option 4 resends an existing base, so it is enabled only when CTCHQ.mdb is
                // already in the temp folder.
                frm.rbOpcao_4.Enabled = File.Exists(getPathTemp(compet) + "\\CTCHQ.mdb");
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Runs only after OK and whatever option was picked: it deletes the numbered
                    // copies CTCHQ.mdb_1 to CTCHQ.mdb_20 if any exist.
                    for (int i = 1; i <= 20; i++)
                        if (File.Exists(getPathTemp(compet) + "\\CTCHQ.mdb_" + i))
                            File.Delete(getPathTemp(compet) + "\\CTCHQ.mdb_" + i);
                    // If the dialog is cancelled, or no option is checked, opcWeb stays empty and
                    // the method returns at the next test.
                    if (frm.rbOpcao_1.Checked)
                        opcWeb = "1";
                    else if (frm.rbOpcao_2.Checked)
                        opcWeb = "2";
                    else if (frm.rbOpcao_3.Checked)
                        opcWeb = "3";
                    else if (frm.rbOpcao_4.Checked)
                        opcWeb = "4";
                }
                frm.Dispose();
            }
            else
                opcWeb = "1";
            if (opcWeb.Equals(""))
                return;
            else
            {
                if (opcWeb.Equals("4"))
                {
                    // Option 4 sends what is already in the temp folder and queries no payrolls.
                    envArqTempFol(compet, true, true);
                }
                else if (opcWeb.Equals("3"))
                {
                    // Option 3 removes the month. When the login name is "syrelin", the user must
                    // confirm the CNPJ, and an empty answer aborts before any server call.
                    classes.auxFolWeb objCtChqWEB = new classes.auxFolWeb();
                    if (infoBD.ObjConexao.NomUsLog.Equals("syrelin"))
                    {
                        objCtChqWEB.CNPJInsti = Funcao.soNumero(utils.inputQuery("Confirme o CNPJ da instituição:", Funcao.FmtCNPJ_CPF(objCtChqWEB.CNPJInsti), false));
                        if (objCtChqWEB.CNPJInsti.Equals(""))
                            return;
                    }
                    // The URL is derived only after any CNPJ override, so the request goes to the
                    // confirmed institution.
                    objCtChqWEB.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(objCtChqWEB.CNPJInsti);
                    // remMesCtChq returns false on failure and puts the error text into mens
                    // through ref.
                    if (!objCtChqWEB.remMesCtChq(compet, ref mens))
                        MessageBox.Show(mens, "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    else
                        MessageBox.Show("Competência removida com sucesso!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    objCtChqWEB = null;
                }
                else
                {
                    // Option "2" with validation first deletes CTCHQ.mdb and the marker
                    // folha1.tem. With the marker gone, the overwrite prompt further down does not
                    // appear for this run.
                    if (fazValid && opcWeb.Equals("2"))
                    {
                        if (File.Exists(getPathTemp(compet) + "\\CTCHQ.mdb")) File.Delete(getPathTemp(compet) + "\\CTCHQ.mdb");
                        if (File.Exists(getPathTemp(compet) + "\\folha1.tem")) File.Delete(getPathTemp(compet) + "\\folha1.tem");
                        classes.auxFolWeb objCtChqWEB = new classes.auxFolWeb();
                        if (infoBD.ObjConexao.NomUsLog.Equals("syrelin"))
                        {
                            objCtChqWEB.CNPJInsti = Funcao.soNumero(utils.inputQuery("Confirme o CNPJ da instituição:", Funcao.FmtCNPJ_CPF(objCtChqWEB.CNPJInsti), false));
                            if (objCtChqWEB.CNPJInsti.Equals(""))
                                return;
                        }
                        objCtChqWEB.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(objCtChqWEB.CNPJInsti);
                        // A failed validation whose message contains "ID001" is not an error: the
                        // text after its first six characters is read as the count of servants
                        // already on the server. Any other message is shown and the method aborts.
                        if (!objCtChqWEB.validEnvCtChq(compet, ref mens))
                        {
                            if (mens.Contains("ID001"))
                            {
                                // For example, "ID001 15" becomes "15", which is 15. Text that
                                // does not parse gives 0 through StrToIntDef, and then the run
                                // continues with nothing downloaded.
                                mens = mens.Remove(0, 6);
                                if (Funcoes.StrToIntDef(mens, 0) > 0)
                                {
                                    // The default button is No, and No cancels. Yes downloads the
                                    // server base so that new servants are added to it.
                                    if (MessageBox.Show("Esse mês ja consta no servidor WEB com " + mens + " servidor(es). Deseja buscar a base atual e incluir novos servidores?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                                        return;
                                    // A new auxFolWeb goes through the same CNPJ confirmation and
                                    // URL setup before the download.
                                    objCtChqWEB = new classes.auxFolWeb();
                                    if (infoBD.ObjConexao.NomUsLog.Equals("syrelin"))
                                    {
                                        objCtChqWEB.CNPJInsti = Funcao.soNumero(utils.inputQuery("Confirme o CNPJ da instituição:", Funcao.FmtCNPJ_CPF(objCtChqWEB.CNPJInsti), false));
                                        if (objCtChqWEB.CNPJInsti.Equals(""))
                                            return;
                                    }
                                    objCtChqWEB.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(objCtChqWEB.CNPJInsti);
                                    // The date is built as "01/" plus the MM/YYYY competence. With
                                    // digits "032024" the folder becomes
                                    // Dados\CtChq\<CnpjPrinc>\2024\03.
                                    DateTime data = Funcoes.StrToDate("01/" + Funcao.soNumero(folha.Compet.Value.ToString()).Insert(2, "/"));
                                    string folder = "Dados\\CtChq\\" + Empresa.CnpjPrinc + "\\" + data.Year.ToString() + "\\" + data.ToString("MM");
                                    // Downloads CTCHQ.mdb from that server folder into the temp
                                    // folder. Any failure shows an error and aborts.
                                    if (!objCtChqWEB.buscArqByte("CTCHQ.mdb", folder, getPathTemp(compet), false, ref mens))
                                    {
                                        Funcao.msgErroSimpl("Erro ao tentar buscar a base parcial na WEB!!!");
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(mens, "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                objCtChqWEB = null;
                                return;
                            }
                        }
                        objCtChqWEB = null;
                    }
                    // folha1.tem is the marker written below when a payroll of TIPO_FOLHA "1" was
                    // processed. If it exists, a prepared package is already on this computer.
                    string file = getPathTemp(compet) + "\\folha1.tem";
                    if (File.Exists(file) && !simplific)
                    {
                        // Before asking, if Dados_enviar.bkp2 is missing but
                        // Dados_enviar.bkp.original exists, both the Dados and the Itens originals
                        // are compressed into .bkp2 files.
                        if (!File.Exists(getPathTemp(compet) + "\\Dados_enviar.bkp2"))
                            if (File.Exists(getPathTemp(compet) + "\\Dados_enviar.bkp.original"))
                            {
                                Funcoes.CompacArquiv(getPathTemp(compet) + "\\Dados_enviar.bkp.original", getPathTemp(compet) + "\\Dados_enviar.bkp2");
                                Funcoes.CompacArquiv(getPathTemp(compet) + "\\Itens_enviar.bkp.original", getPathTemp(compet) + "\\Itens_enviar.bkp2");
                            }
                        // Cancel aborts. No sends the existing package without regenerating it.
                        // Yes deletes the whole temp folder recursively and rebuilds it.
                        DialogResult resp = MessageBox.Show("Ja existe arquivo pronto nesse computador para envio à WEB na pasta temporária. Deseja sobrescrevê-lo?", "SYRELIN Soluções", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (resp == System.Windows.Forms.DialogResult.Cancel)
                            return;
                        else if (resp == System.Windows.Forms.DialogResult.No)
                        {
                            envArqTempFol(compet, true, false);
                            return;
                        }
                        else if (resp == System.Windows.Forms.DialogResult.Yes)
                            Directory.Delete(getPathTemp(compet), true);
                    }
                    // Lists each payroll id and type once (see the group by below). Inner joins
                    // keep only payrolls with resume rows that have matching servant, secretary,
                    // section, cargo and event rows.
                    string esql = "select F.CODIG_FOLHA,  F.TIPO_FOLHA from FOLHA F" +
                        " join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA" +
                        " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                        " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM" +
                        " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                        " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                        " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                        " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO" +
                        " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO";
                    string wherPes = "";
                    // Option 1 takes every payroll with STATU_FOLHA '2', TIPO_FOLHA other than
                    // '5', SUBTP_FOLHA '1' and MES_FOLHA equal to the digits of compet.
                    if (opcWeb.Equals("1"))
                        esql += " where F.STATU_FOLHA = '2' and F.TIPO_FOLHA <> '5' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(compet) + "'";
                    else if (opcWeb.Equals("2"))
                    {
                        // Option 2 restricts the query to the current payroll plus the advanced
                        // filter. A false result from ExeFiltAvancFol aborts. The same wherPes is
                        // also passed to clikImpContChq for each payroll.
                        wherPes = "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
                        if (!ExeFiltAvancFol())
                            return;
                        else if (infoBD.frmPrin.AuxFiltAvanc.SqlWher != "")
                            wherPes += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                        esql += " " + wherPes;
                    }
                    // Rows are ordered by type and then id, both descending. The loop below
                    // depends on this order to decide which row is first and which is last.
                    esql += " group by F.CODIG_FOLHA,  F.TIPO_FOLHA order by F.TIPO_FOLHA desc, F.CODIG_FOLHA desc";
                    DataSet dsFol = infoBD.ObjConexao.getDataSet(esql, ref infoBD.Conn);
                    int cont = dsFol.Tables[0].Rows.Count;
                    // inic is false only while the first payroll is processed, so clikImpContChq
                    // can tell the first call from the later ones.
                    bool inic = false;
                    int auxultfolha = 0;
                    bool temprinc = false;
                    frmPrincipal.FAuxAguard = "";
                    foreach (DataRow rw in dsFol.Tables[0].Rows)
                    {
                        // Progress text counts up from the remaining counter, for example Etapa:
                        // 1/3, then 2/3, then 3/3.
                        frmPrincipal.FAuxAguard = "Etapa: " + (dsFol.Tables[0].Rows.Count - cont + 1).ToString() + "/" + dsFol.Tables[0].Rows.Count.ToString();
                        // cont reaches 1 only on the last row, so auxultfolha is set there. The
                        // fourth argument is therefore true only for the last payroll. With three
                        // rows the flags are false, false, true.
                        if (cont == 1)
                            auxultfolha = Funcoes.StrToInt(rw["CODIG_FOLHA"].ToString());
                        clikImpContChq(true, false, Funcoes.StrToInt(rw["CODIG_FOLHA"].ToString()), auxultfolha > 0 && rw["CODIG_FOLHA"].ToString().Equals(auxultfolha.ToString()), inic, wherPes);
                        cont--;
                        if (!inic)
                            inic = true;
                        // Records whether any processed payroll has TIPO_FOLHA "1", which decides
                        // whether the marker file is written.
                        if (rw["TIPO_FOLHA"].ToString().Equals("1") && !temprinc)
                            temprinc = true;
                    }
                    // The row count is saved before the DataSet is disposed. With no rows, nothing
                    // was generated and the user is told no payroll is available.
                    bool temFol = dsFol.Tables[0].Rows.Count > 0;
                    dsFol.Dispose();
                    dsFol = null;
                    if (!temFol)
                    {
                        MessageBox.Show("Nenhuma folha bloqueada para enviar à Web!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    frmPrincipal.FAuxAguard = "";
                    if (temprinc)
                    {
                        // Writes the folha1.tem marker, overwriting any existing one, that later
                        // runs check before asking to overwrite.
                        StreamWriter arqaux = new StreamWriter(file, false, System.Text.Encoding.Default);
                        arqaux.WriteLine("Existe folha principal gerada");
                        arqaux.Close();
                        arqaux.Dispose();
                        arqaux = null;
                    }
                    envArqTempFol(compet, true, false);
                }
            }
        }

        /// <summary>
        /// Refused while frmPrincipal.FBloqFech is set. Otherwise it reloads the institution data
        /// with an empty CNPJ and runs the export for the current competence with validation on.
        /// </summary>
        private void btnGerExcel_Click(object sender, System.EventArgs e)
        {
            if (frmPrincipal.FBloqFech)
            {
                Funcao.msgErroSimpl("Sistema bloqueado para esse procedimento! Favor entrar com contato com a SYRELINSoluções");
                return;
            }
            frmPrincipal.carrDadInsti("", null);
            gerArqBkpCtChq(folha.Compet.Value.ToString(), true);
        }

        #region filter
        /// <summary>
        /// Returns true only when a saved filter is chosen. The filter's title goes into
        /// FTitFiltro, and the filter is loaded by key into the shared AuxFiltAvanc. A
        /// frmFilAvancado is then built in mode "2" and disposed without being shown,
        /// carrWherAux(true) rebuilds the where clause, and FMudTela1 is set.
        /// </summary>
        private bool filtArmazenad()
        {
            bool resp = false;
            frmListFilFol frm = new frmListFilFol(infoBD.frmPrin.AuxFiltAvanc, FTitFiltro, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                FTitFiltro = frm.listFilt.CurrentRow.Cells["TITUL_FILTRO"].Value.ToString();
                Filtro filtro = new Filtro();
                filtro.Chave.Value = frm.listFilt.CurrentRow.Cells["CHAVE_FILTRO"].Value.ToString();
                filtro.setVlrObjChave();
                frmCampConfgAv.carrFiltSalv(filtro, infoBD.frmPrin.AuxFiltAvanc);
                filtro = null;
                frmFilAvancado x = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "2", null, true);
                x.Dispose();
                carrWherAux(true);
                FMudTela1 = true;
                resp = true;
            }
            frm.Dispose();
            return resp;
        }
        #endregion filter

        /// <summary>
        /// Acts only when the selected payroll title contains "14/2022". It replaces every 'V' item
        /// of each resume in that payroll with at most two summed items, split by APLIC_PREVI. The
        /// event with EVVIN_TIPEV 11 is used for APLIC_PREVI "1", and the event with EVVIN_TIPEV
        /// 999 and TIPO_TIPEV 'V' for the rest.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            listFolhas.Focus();
            if (listFolhas.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString().Contains("14/2022"))
            {
                string codeventpri = "";
                Funcao.msgInfoSimpl("Clique no Ok para selecionar o evento original do decimo!");
                TipoEvento tipev = new TipoEvento();
                tipev.Consultar("EVVIN_TIPEV = 11");
                if (!Funcao.chavNula(tipev))
                    codeventpri = tipev.Chave.Value.ToString();
                // A missing event leaves the code empty, StrToInt gives 0 and the method aborts
                // before any data is changed.
                if (Funcoes.StrToInt(codeventpri) == 0)
                {
                    Funcao.msgErroSimpl("Evento principal do decimo invalido!");
                    return;
                }
                Funcao.msgInfoSimpl("Clique no Ok para selecionar o evento de decimo que foi criado para alteração dos não incidentes!");
                tipev = new TipoEvento();
                tipev.Consultar("EVVIN_TIPEV = 999 and TIPO_TIPEV = 'V'");
                string codeventaux = "";
                if (!Funcao.chavNula(tipev))
                    codeventaux = tipev.Chave.Value.ToString();
                tipev = null;
                if (Funcoes.StrToInt(codeventaux) == 0)
                {
                    Funcao.msgErroSimpl("Evento auxiliar criado do decimo invalido!");
                    return;
                }
                utils.inicParada("Aguarde, ajustando a folha de decimo");
                // Returns one row per resume for each APLIC_PREVI value, with the summed 'V'
                // values. A resume holding both kinds gives two rows.
                DataSet dsresum = infoBD.ObjConexao.getDataSet("select IT.CODIG_RESUM, TP.APLIC_PREVI, sum(IT.VALOR_EVENT) as TOTAL_EVENT from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where IT.TIPO_EVENT = 'V' and RF.CODIG_FOLHA = '" + listFolhas.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString() + "' group by IT.CODIG_RESUM, TP.APLIC_PREVI", ref infoBD.Conn);
                // Quantities come from the item with CODIG_EVENT '1' in each resume. When a resume
                // has no such item, qtde stays "0".
                DataSet dsauxvvt = infoBD.ObjConexao.getDataSet("select IT.CODIG_RESUM, IT.QUANT_EVENT from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM where IT.CODIG_EVENT = '1' and RF.CODIG_FOLHA = '" + listFolhas.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString() + "'", ref infoBD.Conn);
                bool resp = false;
                // The ids are wrapped in pipes so only whole ids match. After resume 12 the text
                // is "|12|", and a search for "|2|" does not match it.
                string resitdelet = "|";
                foreach (DataRow rw in dsresum.Tables[0].Rows)
                {
                    utils.cancParada(dsresum.Tables[0].Rows.Count, false);
                    string qtde = "0";
                    DataRow rw2 = utils.getLinhaTBL(dsauxvvt.Tables[0], "CODIG_RESUM", rw["CODIG_RESUM"].ToString());
                    if (rw2 != null)
                        qtde = rw2["QUANT_EVENT"].ToString();
                    // The delete runs only for the first row of a resume. Without this check, the
                    // second row of the same resume would delete the item just inserted for the
                    // first row.
                    if (!resitdelet.Contains("|" + rw["CODIG_RESUM"].ToString() + "|"))
                    {
                        folha.ExecBco.alterBD("delete from ITENS_RESUMO IT where IT.CODIG_RESUM = '" + rw["CODIG_RESUM"].ToString() + "' and IT.TIPO_EVENT = 'V'");
                        resitdelet += rw["CODIG_RESUM"].ToString() + "|";
                    }
                    ItemFolha item = new ItemFolha();
                    item.ChavResumo.Value = rw["CODIG_RESUM"].ToString();
                    item.Tipo.Value = "V";
                    item.Qtde.Value = qtde;
                    // APLIC_PREVI "1" gets the principal event. Every other value, including
                    // empty, gets the auxiliary event.
                    if (rw["APLIC_PREVI"].ToString().Equals("1"))
                        item.CodEvent.Value = codeventpri;
                    else
                        item.CodEvent.Value = codeventaux;
                    item.Valor.Value = rw["TOTAL_EVENT"].ToString();
                    // When setVlrObjChave finds no item with this key, a new item is inserted with
                    // the summed value.
                    if (!item.setVlrObjChave())
                    {
                        folha.ExecBco.alterBD(item.montSQLInsercObj(item, ref resp));
                    }
                    else
                    {
                        // When the item already exists, TOTAL_EVENT is added to the value held
                        // after the lookup, for example 100 + 50 = 150, and the item is updated.
                        item.Valor.Value = Funcoes.StrToCurr(item.Valor.Value.ToString()) + Funcoes.StrToCurr(rw["TOTAL_EVENT"].ToString());
                        folha.ExecBco.alterBD(item.montSQLAlterObj(item));
                    }
                    item = null;
                }
                dsauxvvt.Dispose();
                dsresum.Dispose();
                utils.finalParada();
            }
            else
                Funcao.msgErroSimpl("A folha selecionada não é a de decimo de 2022!");
        }

        /// <summary>
        /// Uses the personal where clause from getWherPers(true). If that is blank, it falls back
        /// to "where " plus getWherResPers(true), then prints the event table under the payroll
        /// title.
        /// </summary>
        private void btnExibTblInc_Click(object sender, EventArgs e)
        {
            Relatorio rpt = new Relatorio();
            string where = getWherPers(true);
            if (where.Trim().Equals(""))
                where = "where " + getWherResPers(true);
            rpt.impTpEvtVtInc(where, folha.Titulo.Value.ToString());
            rpt = null;
        }

        /// <summary>
        /// Makes the selected event fixed for the selected servant link, keyed by CODIG_VINCU and
        /// CODIG_EVENT.
        /// </summary>
        private void btnEnvFixo_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Deseja mesmo enviar/alterar o Evento: " + listEvent.CurrentRow.Cells["DESCR_TIPEV"].Value.ToString() + " para o Fixo?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;
            listEvent.Focus();
            EventFixo fixo = new EventFixo();
            fixo.Matricula.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
            fixo.CodEvent.Value = listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();
            // When none exists, a new object gets the row's quantity and value with Ativo "1", is
            // inserted, and the grid's FIXO cell is marked "X". An existing one only gets its
            // quantity and value updated.
            if (!fixo.setVlrObjChave())
            {
                fixo = new EventFixo();
                fixo.Matricula.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                fixo.CodEvent.Value = listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();
                fixo.Qtde.Value = listEvent.CurrentRow.Cells["QUANT_EVENT"].Value.ToString();
                fixo.Valor.Value = listEvent.CurrentRow.Cells["VALOR_EVENT"].Value.ToString();
                fixo.Ativo.Value = "1";
                fixo.inserir();
                listEvent.CurrentRow.Cells["FIXO"].Value = "X";
            }
            else
            {
                fixo.Qtde.Value = listEvent.CurrentRow.Cells["QUANT_EVENT"].Value.ToString();
                fixo.Valor.Value = listEvent.CurrentRow.Cells["VALOR_EVENT"].Value.ToString();
                fixo.alterar();
            }
            fixo = null;
        }

        private void btnVerNegat_Click(object sender, EventArgs e)
        {
            verNegativ();
        }

        /// <summary>
        /// Only unchecking writes a log entry: table RESUMO_FOLHA, the selected row's resume code
        /// in Campo and previous value "S". Checking the box logs nothing.
        /// </summary>
        private void chBxAtAut_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!chBxAtAut.Checked)
            {
                LogExtra log = new LogExtra();
                log.Tabela.Value = "RESUMO_FOLHA";
                log.Campo.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
                log.VlrAnter.Value = "S";
                LogExtra.addLogExt(log);
                log = null;
            }
        }

        /// <summary>
        /// Writes the payroll's totals and pensions to an XML DataSet file for accounting
        /// integration. Nothing is generated if the save dialog is cancelled.
        /// </summary>
        private void gerResInteg()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // The default name is the title without accents, with slashes turned into underscores,
            // so "Folha 03/2024" becomes "Folha 03_2024.integ".
            dialog.FileName = Funcao.RemoveAcento(folha.Titulo.Value.ToString()).Replace("/", "_") + ".integ";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string esqlfol = getSqlFolha();
                string wher = "where " + getWherResPers(true);
                RPMReport rpmrpt = new RPMReport("", true);
                RelFecham rptfecham = new RelFecham(rpmrpt, folha.Compet.Value.ToString(), Funcoes.StrToInt(folha.Chave.Value.ToString()));
                // INTEGR_CONTAB is set to "1" before both reports are built, and removed only
                // after the XML has been written.
                infoBD.frmPrin.setVlrVar("INTEGR_CONTAB", "1");
                DataSet dsrpt = rptfecham.impResGeral(esqlfol + " " + wher + " order by RF.EMPRE_SERVI, RF.SETOR_SERVI", false, false, false, false);
                // Adds a CONFIGURA table with one row, MODEL_INTEGR = "1", after the report
                // tables.
                dsrpt.Tables.Add(new DataTable());
                dsrpt.Tables[dsrpt.Tables.Count - 1].TableName = "CONFIGURA";
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("CAMPO_CONFI");
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("VALOR_CONFI");
                string modelint = "1";
                dsrpt.Tables[dsrpt.Tables.Count - 1].Rows.Add(new object[] { "MODEL_INTEGR", modelint });
                // Adds a FOLHA table holding a single row that describes the current payroll.
                dsrpt.Tables.Add(new DataTable());
                dsrpt.Tables[dsrpt.Tables.Count - 1].TableName = "FOLHA";
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("CODIG_FOLHA");
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("COMPE_FOLHA");
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("COMPE_CONTA");
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("TITUL_FOLHA");
                dsrpt.Tables[dsrpt.Tables.Count - 1].Columns.Add("TIPO_FOLHA");
                dsrpt.Tables[dsrpt.Tables.Count - 1].Rows.Add(new object[] { folha.Chave.Value.ToString(), folha.Compet.Value.ToString(), folha.CompContab.Value.ToString(), folha.Titulo.Value.ToString(), folha.Tipo.Value.ToString() });
                utils.inicParada("Aguarde, gerando as pensões...");
                DataTable dtpensa = new DataTable();
                // Uses the same where clause with TP.EVVIN_TIPEV = '6' added. The result is
                // appended as the PENSAO table.
                rptfecham.impPensao(esqlfol + " " + wher + " and TP.EVVIN_TIPEV = '6' order by S.NOMES_SERVI, RF.CODIG_VINCU", ref dtpensa);
                dsrpt.Tables.Add(dtpensa);
                dsrpt.Tables[dsrpt.Tables.Count - 1].TableName = "PENSAO";
                dsrpt.WriteXml(dialog.FileName);
                infoBD.frmPrin.remVlrVar("INTEGR_CONTAB");
                dsrpt.Dispose();
                utils.finalParada();
                Funcao.msgInfoSimpl("Arquivo gerado com sucesso em " + dialog.FileName);
            }
            dialog.Dispose();
        }
        /// <summary>
        /// Picks which institution's data carrDadInsti loads, based on the CNPJs found for the rows
        /// that where selects. When where is empty and rbDet_UC is checked, the clause is built
        /// from the UC code instead.
        /// </summary>
        private void ajustEmpPorUC(string where)
        {
            if (rbDet_UC.Checked && where.Equals(""))
            {
                int cont = 0;
                bool val2 = false;
                for (int i = 0; i < listDetalhes.RowCount; i++)
                {
                    val2 = false;
                    // An OPC cell is cast to bool only when its text is not empty. Empty cells
                    // count as unchecked.
                    if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                        val2 = (bool)listDetalhes.Rows[i].Cells["OPC"].Value;
                    if (val2)
                        cont++;
                }
                // If more than one detail row is checked, the default institution data (empty
                // CNPJ) is loaded and nothing else is done.
                if (cont > 1)
                {
                    frmPrincipal.carrDadInsti("", null);
                    return;
                }
                // Builds the clause only for a positive UC code. It skips secretaries with
                // SITUA_SECRE '2' and doubles quotes in the typed code.
                if (Funcoes.StrToInt(edtCodUC.Text) > 0)
                    where = "where SEC.SITUA_SECRE <> '2' and SEC.UNCON_SECRE = '" + edtCodUC.Text.Replace("'", "''") + "'";
            }
            if (where.Equals(""))
                return;
            // Index 6 is right after "where ", so "where X" becomes "where RF.CODIG_FOLHA = '7'
            // and X" when the key is 7. This requires where to start with "where ".
            if (!where.ToUpper().Contains("CODIG_FOLHA"))
                where = where.Insert(6, "RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "' and ");
            string esql = "select I.CNPJ_INSTI, UG.DESCR_UNGES from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join INSTITUICAO I on UG.CNPJ_UNGES = I.CNPJ_INSTI join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " + where + " group by I.CNPJ_INSTI, UG.DESCR_UNGES";
            DataSet dsEmp = infoBD.ObjConexao.getDataSet(esql, ref infoBD.Conn);
            string cnpj0Aux = "";
            bool redir = false;
            // Keeps the first non-empty CNPJ and the unit name of its row, since an empty CNPJ
            // leaves cnpj0Aux empty for the next row. Stops at the first different non-empty CNPJ
            // and sets redir.
            foreach (DataRow rw in dsEmp.Tables[0].Rows)
            {
                if (cnpj0Aux.Equals(""))
                {
                    cnpj0Aux = rw["CNPJ_INSTI"].ToString();
                    Empresa.Nome = rw["DESCR_UNGES"].ToString();
                }
                if (!cnpj0Aux.Equals(rw["CNPJ_INSTI"].ToString()) && !rw["CNPJ_INSTI"].ToString().Equals(""))
                {
                    redir = true;
                    break;
                }
            }
            // When rows exist and the principal CNPJ equals this fixed value, the principal data
            // is loaded no matter what the query found.
            if (dsEmp.Tables[0].Rows.Count > 0 && Empresa.CnpjPrinc.Equals("01611666000149"))
                frmPrincipal.carrDadInsti(Empresa.CnpjPrinc, null);
            else if (redir)
            {
                // With several CNPJs, the user is asked only when the first one differs from the
                // principal. Option 2 loads the principal. Otherwise the first CNPJ is loaded
                // unless it is already current, and Cancel changes nothing.
                if (!cnpj0Aux.Equals(Empresa.CnpjPrinc))
                {
                    frmOpcoes dialog = new frmOpcoes();
                    dialog.Text = "Duplicidade de CNPJ na consulta";
                    dialog.rbOpcao_1.Text = "Utilizar o CNPJ: " + Funcao.FmtCNPJ_CPF(cnpj0Aux) + " selecionado pela consulta";
                    dialog.rbOpcao_2.Text = "Utilizar o CNPJ principal: " + Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc);
                    if (dialog.ShowDialog() == DialogResult.OK)
                        if (dialog.rbOpcao_2.Checked)
                            frmPrincipal.carrDadInsti(Empresa.CnpjPrinc, null);
                        else if (!cnpj0Aux.Equals(Empresa.Cnpj))
                            frmPrincipal.carrDadInsti(cnpj0Aux, null);
                    dialog.Dispose();
                }
            }
            else if (!cnpj0Aux.Equals(Empresa.Cnpj))
                frmPrincipal.carrDadInsti(cnpj0Aux, null);
            dsEmp.Dispose();
            dsEmp = null;
        }
    }
}
