/*
 * Builds the extra-functions menu for the employee selected in listFunc and runs the chosen action
 * against the payroll held in folha. Most options open a modal form and dispose it after it
 * closes. Others run inline: copying events from another month, syncing summary rows with the
 * register, showing the 13th-salary or vacation calculation log, and writing the payroll to a
 * spreadsheet or a semicolon-separated text file. Every option reads the current row's cells, such
 * as CODIG_VINCU and CODIG_RESUM, so a row must be selected before the menu opens. Submenus end by
 * calling clicF6 again with the option to highlight, which keeps the user in the menu until it is
 * dismissed, and both exports first call clikImpContChq and then read back the XML files it
 * writes.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using static Folha.classes.infoBD;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        /// <summary>
        /// Opens the extra-functions menu for the employee row selected in listFunc; ultPosSelec is
        /// the option highlighted when the menu opens, so re-entrant calls return to the submenu
        /// just used.
        /// </summary>
        private void clicF6(int ultPosSelec)
        {
            string compet, nomeServi;
            // vinc is shared by several options; each one builds a fresh instance, loads it by
            // link code and drops it when done.
            ServiVincul vinc;
            string sTitul;
            DateTime dataAUX;
            // chavEvto stays 0 unless a vacation event code is found below; the ajustes-extras log
            // option reads it again to choose between the vacation and 13th-salary branches.
            int chavEvto = 0;
            DataRow linha;

            // folha.Data is converted through its string form; compet is the payroll month as
            // MM/yyyy, e.g. a date of 15/03/2024 gives 03/2024, and is passed to the annual
            // financial view in option 1.
            dataAUX = Funcoes.StrToDate(folha.Data.Value.ToString());
            compet = dataAUX.ToString("MM/yyyy");
            // nomeServi is the name in the current grid row and titles the dependants form and the
            // financial view.
            nomeServi = listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString();
            // Default label of option 4 in the ajustes-extras submenu; it is used when no vacation
            // condition holds.
            sTitul = "LOG DE CÁLCULO DO 13º";
            // Event type 23 in the current payroll items marks a vacation event; its code becomes
            // chavEvto, and a non-zero chavEvto means the 13th-salary log option is treated as a
            // vacation log.
            linha = utils.getLinhaTBL(dsItemRes.Tables[0], "EVVIN_TIPEV", "23");
            // When getLinhaTBL finds no matching row it yields null, and chavEvto keeps its 0.
            if (linha != null)
                chavEvto = Funcoes.StrToInt(linha["CODIG_EVENT"].ToString());
            else if (folha.Tipo.Value.ToString().Equals("1"))
            {
                // Event type 18 is checked only when the payroll type is "1" and type 23 was not
                // found.
                linha = utils.getLinhaTBL(dsItemRes.Tables[0], "EVVIN_TIPEV", "18");
                if (linha != null)
                    chavEvto = Funcoes.StrToInt(linha["CODIG_EVENT"].ToString());
            }
            // linha is cleared here because both export options later reuse it, one as a target
            // row and one as a query row.
            linha = null;
            // Payroll type "4" or any vacation event found above switches the last ajustes-extras
            // option to the vacation log title; sTitul must be set before the submenu is built
            // because it is one of its labels.
            if (folha.Tipo.Value.ToString().Equals("4") || chavEvto > 0)
                sTitul = "LOG DE CÁLCULO DE FÉRIAS";

            // The returned position is 1-based and follows the order of the labels; cases 15 to 17
            // have no label and do nothing.
            switch (frmFuncoes.getPosConsult("Funções extras",
                ultPosSelec,
                new string[] { "FINANCEIRO ANUAL", "CADASTRO DE DEPENDENTES", "CADASTRO DE AFASTAMENTOS",
                    "TB. INCIDÊNCIAS DO SERVIDOR", "TABELAS DE ALÍQUOTAS", "CONTRA-CHEQUE POR PERÍODO", "RESCISÃO DO VÍNCULO ATUAL",
                    "MODELOS PERSONALIZADOS", "COPIAR EVENTO(S) DE OUTRO MÊS", "RETORNO (CONV. PLAN. DO EXCEL)",
                    "FÉRIAS DO VÍNCULO", "AJUSTES EXTRAS NA FOLHA", "CÓPIA IDÊNTICA COM OUTRA DATA", "EXPORTACOES P/ TERCEIROS"}))
            {
                // The link is loaded from its code; setVlrObjChave is called after CodVincul is
                // set so the object's other fields are read before it is used.
                case 1:
                    vinc = new ServiVincul();
                    vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                    vinc.setVlrObjChave();
                    // Called with mode 2, the month compet, false and the payroll key to show the
                    // annual financial record; option 9 calls the same routine with true and no
                    // month to pick a source month instead.
                    utils.exibFinanc(vinc, nomeServi, 2, compet, false, Funcoes.StrToInt(folha.Chave.Value.ToString()));
                    vinc = null;
                    break;
                case 2:
                    vinc = new ServiVincul();
                    vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                    vinc.setVlrObjChave();

                    // The dependants list is keyed by ChavServi of the loaded link, which is why
                    // the link must be loaded first.
                    frmListDepend l2 = new frmListDepend(Funcoes.StrToInt(vinc.ChavServi.Value.ToString()), "");
                    l2.Text = "Dependentes de " + nomeServi;
                    l2.ShowDialog();
                    // AltDepen is read after the dialog closes; clicBtnAtual runs for the link
                    // only when dependants changed, and the form is disposed either way.
                    if (l2.AltDepen)
                        clicBtnAtual(vinc);
                    l2.Dispose();
                    break;
                case 3:
                    // The register opens in mode "AF" for the current link and payroll; after it
                    // closes, FMudTela1 is set and the event list is reloaded with the "-1"
                    // argument.
                    abreCadServidor(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), Funcoes.StrToInt(folha.Chave.Value.ToString()), "AF");
                    FMudTela1 = true;
                    carrListEvtos(true, "-1");
                    break;
                case 4:
                    Relatorio impressao = new Relatorio();
                    // The report is filtered by the current row's summary code, so it covers that
                    // one payroll summary, titled with the payroll title.
                    string sWhere = "where RF.CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value + "'";
                    impressao.impTpEvtVtInc(sWhere, folha.Titulo.Value.ToString());
                    impressao = null;
                    break;
                case 5:
                    // The tables submenu opens with nothing preselected (0); each choice opens its
                    // form modally and disposes it after it closes.
                    switch (frmFuncoes.getPosConsult("Funções - Alíquotas",
                        0, new string[] { "FAIXAS DO INSS", "SALÁRIO FAMÍLIA - INSS", "FAIXAS DO IRRF", "FX. PREV. MUNICIPAL", "SAL. FAMÍLIA - PREV. MUNICIPAL",
                            "ÚLTIMOS SALÁRIOS MÍNIMOS"}))
                    {
                        case 1:
                            frmInss l = new frmInss();
                           l.ShowDialog();
                            l.Dispose();
                            break;
                        case 2:
                            frmSalFam lsf = new frmSalFam('1'); //INSS
                            lsf.ShowDialog();
                            lsf.Dispose();
                            break;
                        case 3:
                            frmIrrf li = new frmIrrf();
                            li.ShowDialog();
                            li.Dispose();
                            break;
                        case 4:
                            frmIpm lti = new frmIpm();
                            lti.ShowDialog();
                            lti.Dispose();
                            break;
                        case 5:
                            frmSalFam lsfm = new frmSalFam('2'); //PREV. MUN.
                            lsfm.ShowDialog();
                            lsfm.Dispose();
                            break;
                        case 6:
                            frmSalMin lsm = new frmSalMin();
                            lsm.ShowDialog();
                            lsm.Dispose();
                            break;
                    }
                    // Reopens this menu positioned on the tables option, so the user stays in the
                    // menu after closing any table screen; every table choice and a cancelled
                    // submenu lead here.
                    clicF6(5);
                    break;
                case 6:
                    Periodo periodo = new Periodo();
                    // Builds the calendar year of the payroll date, e.g. a payroll dated
                    // 15/03/2024 gives 01/01/2024 to 31/12/2024.
                    periodo.Data1 = Funcoes.StrToDate("01/01/" + Funcoes.StrToDate(folha.Data.Value.ToString()).Year.ToString());
                    periodo.Data2 = Funcoes.StrToDate("31/12/" + Funcoes.StrToDate(folha.Data.Value.ToString()).Year.ToString());
                    // The payslip range is the whole calendar year, whatever month the payroll is
                    // in, and is limited to the current link.
                    frmFinanceiro.ctChqPeriod(periodo, listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), "");
                    periodo = null;
                    break;
                case 7:
                    Rescisao rescis = new Rescisao();
                    // The first instance serves only to call getRescisao, whose result replaces
                    // it; the current row's summary code and true are passed.
                    rescis = rescis.getRescisao(listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true);
                    // getRescisao returns an object whose key stays null when the record has no
                    // termination, which is what chavNula checks.
                    if (!Funcao.chavNula(rescis))
                    {
                        // The termination form opens only when a termination exists and is
                        // disposed after it closes.
                        frmRescisao l = new frmRescisao(rescis, false);
                        l.ShowDialog();
                        l.Dispose();
                    }
                    else
                        MessageBox.Show("Não existe rescisão na matrícula selecionada!!!", "Sistemas Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rescis = null;
                    break;
                case 8:
                    // The same clause drives the template list and the output, e.g. link 12 gives
                    // where SV.CODIG_VINCU = '12', and a type "3" template receives SV.CODIG_VINCU
                    // = '12'.
                    string comando = "where SV.CODIG_VINCU = '" + listFunc.CurrentRow.Cells["CODIG_VINCU"].Value + "'";

                    // Only template types 1, 2, 3 and 8 are listed, and the link code is passed
                    // separately as well.
                    frmListModelPers lMdPers = new frmListModelPers(comando, "TIPO_MODEL in ('1', '2', '3', '8')",
                        listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString());
                    lMdPers.ShowDialog();
                    // A null FModelPers means no template was chosen, so nothing is generated and
                    // the list form is simply disposed.
                    if (lMdPers.FModelPers != null)
                        {
                        // Template type "3" takes the filter without its leading "where " (six
                        // characters); other types take the full clause.
                        if (lMdPers.FModelPers.TpModel.Value.ToString().Equals("3"))
                            lMdPers.FModelPers.gerMalCedC(comando.Remove(0,6));
                        else
                            lMdPers.FModelPers.exibMaladirPadr(comando);
                    }
                    lMdPers.Dispose();
                    break;
                case 9:
                    vinc = new ServiVincul();
                    vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                    vinc.setVlrObjChave();
                    // Lets the user pick a source month for the same employee link; the returned
                    // key identifies that month's payroll summary and drives the query below.
                    int resum = utils.exibFinanc(vinc, listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString(), 2, "", true);
                    // The query lists the picked summary's items with event code, description,
                    // type, quantity and value; the inner joins to cargo, link, employee,
                    // secretaria and section keep only rows whose summary has all those records.
                    string sComando = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.TIPO_TIPEV,";
                    sComando += " IT.QUANT_EVENT, IT.VALOR_EVENT";
                    sComando += " from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV";
                    sComando += " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM";
                    sComando += " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO";
                    sComando += " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU";
                    sComando += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                    sComando += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE";
                    sComando += " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO";
                    // resum is quoted as text in the filter, and the same finished string is run
                    // twice: once by the list form and once below.
                    sComando += " where RF.CODIG_RESUM = '" + resum.ToString() + "'";
                    // Grouping on every selected column collapses identical item rows, so an event
                    // repeated with the same quantity and value is copied once.
                    sComando += " group by TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.TIPO_TIPEV,";
                    sComando += " IT.QUANT_EVENT, IT.VALOR_EVENT";

                        // The list form runs sComando to show the source month's events so the
                        // user can pick the ones to copy.
                        frmListEvent lEvt = new frmListEvent(sComando, "", false);
                    // getEvtos returns the chosen event codes as a comma-separated list, or an
                    // empty string when nothing is picked.
                    string sRetEvt = lEvt.getEvtos();
                    lEvt.Dispose();
                    vinc = null;
                    // With nothing picked, no wait message is started and the payroll on screen is
                    // left as it is.
                    if (!sRetEvt.Equals(""))
                    {
                        utils.inicParada("Aguarde, copiando e atualizando eventos...");
                        // Spaces are removed and the list is wrapped as "|a|b|", so the IndexOf
                        // below matches whole codes only; for example, code 1 does not match
                        // inside "|12|".
                        sRetEvt = sRetEvt.Replace(" ","");                                        
                        sRetEvt = sRetEvt.Replace(",", "|");
                        sRetEvt = "|" + sRetEvt + "|";
                        // Runs the same query again to get the full rows of the source month; only
                        // the codes picked by the user are kept.
                        DataSet ds = ObjConexao.getDataSet(sComando, ref Conn);
                        // dtResumFolh holds one row per picked item in the shape handed to
                        // lancEvto below; its columns are added without a type, so every value is
                        // stored as a string.
                        DataTable dtResumFolh = new DataTable();
                        dtResumFolh.Columns.Add("CODIG_RESUM");
                        dtResumFolh.Columns.Add("CODIG_VINCU");
                        dtResumFolh.Columns.Add("CODIG_EVENT");
                        dtResumFolh.Columns.Add("TIPO_EVENT");
                        dtResumFolh.Columns.Add("QUANT_EVENT");
                        dtResumFolh.Columns.Add("VALOR_EVENT");

                        // Because the query grouped only identical rows, one event code can still
                        // appear on several rows when quantity or value differs, and each such row
                        // is copied.
                        foreach (DataRow o in ds.Tables[0].Rows)
                        {
                            // For example, a picked list "5, 12" becomes "|5|12|"; code 5 searches
                            // for "|5|" and is kept, code 1 searches for "|1|" and is skipped.
                            if (sRetEvt.IndexOf("|" + o["CODIG_TIPEV"].ToString() + "|") <0)
                                continue;
                            DataRow linhaInser = dtResumFolh.NewRow();
                            // Rows are re-targeted to the summary and link of the current row, so
                            // events copied from another month land in the payroll on screen.
                            linhaInser["CODIG_RESUM"] = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
                            linhaInser["CODIG_VINCU"] = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                            linhaInser["CODIG_EVENT"] = o["CODIG_TIPEV"].ToString();
                            linhaInser["TIPO_EVENT"] = o["TIPO_TIPEV"].ToString();
                            linhaInser["QUANT_EVENT"] = o["QUANT_EVENT"].ToString();
                            linhaInser["VALOR_EVENT"] = o["VALOR_EVENT"].ToString();
                            dtResumFolh.Rows.Add(linhaInser);
                        }
                        // The source rows are no longer needed once the picked ones are copied
                        // into dtResumFolh.
                        ds.Dispose();
                        ds = null;

                        // The bulk-entry form is built on the current payroll and used only for
                        // its lancEvto routine; it is never shown and is disposed right after.
                        frmLancEvtEmMassa lancMass = new frmLancEvtEmMassa(folha, false);
                        lancMass.lancEvto("", dtResumFolh);
                        lancMass.Dispose();
                        dtResumFolh.Dispose();
                        dtResumFolh = null;

                        // The event list is reloaded before totals are recalculated, so both
                        // reflect the inserted events.
                        carrListEvtos(true, listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString());
                        atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), false, folha);
                        // finalParada closes the wait message opened before the copy, after the
                        // reload and recalculation have finished.
                        utils.finalParada();
                    }

                    break;
                case 10:
                    // Importing is blocked while Excel is running, because the spreadsheet read
                    // may conflict with an open workbook.
                    if (frmListModelPers.applAbert("EXCEL"))
                    {
                        MessageBox.Show("O Excel deverá ser fechado antes de prosseguir.", "Sistemas Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    // The agreement object starts empty; Consultar fills its key and name when the
                    // user picks one.
                    ConvenExcel conv = new ConvenExcel();
                    conv.Consultar("");
                    // Consultar lets the user pick an agreement; an unset key means the user
                    // cancelled, and nothing is imported.
                    if (!Funcao.chavNula(conv))
                    {
                        OpenFileDialog op = new OpenFileDialog();
                        // This import accepts .xls, .xlsx and .csv files, while the mass vacation
                        // option below accepts only .xls and .xlsx.
                        op.Filter = "Arquivos Excel|*.xls;*.xlsx;*.csv";
                        op.Title = "Informe a Planilha Excel compatível com o convênio: " + conv.Nome.Value.ToString() + ".";
                        if (op.ShowDialog() == DialogResult.OK)
                            frmLctEvtExcel.gerRetConvExcelConf(Funcoes.StrToInt(folha.Chave.Value.ToString()),
                                conv, op.FileName, null, null);
                        op.Dispose();
                    }
                    conv = null;
                    break;
                case 11:
                    vinc = new ServiVincul();
                    vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                    vinc.setVlrObjChave();
                    Servidor servi3 = new Servidor();
                    // getServidor is called on a fresh instance with the link code and its result
                    // replaces it; only Matricula and Nome are read, for the window title.
                    servi3 = servi3.getServidor(vinc.CodVincul.Value.ToString());

                    frmListFerInd l3 = new frmListFerInd(vinc,
                        Funcao.getData(vinc.ExecBco).Date.ToString("MM/yyyy"));
                    // The OK button is hidden and btnAddGozo shown, so the list is used for
                    // viewing and adding rather than for returning a choice.
                    l3.btnOk.Visible = false;
                    l3.btnAddGozo.Visible = true;
                    l3.Text = "Férias de: " + servi3.Matricula.Value.ToString() + " " + servi3.Nome.Value.ToString();
                    l3.ShowDialog();
                    l3.Dispose();
                    servi3 = null;
                    
                    vinc = null;
                    break;
                case 12:
                    // Positions are 1-based in label order; sTitul, set at the top of the method,
                    // supplies the label of option 4.
                    switch (frmFuncoes.getPosConsult("Funções - Ajustes Extras",
                        0, new string[] { "SINCRONIZAR LOTAÇÕES PELOS CADASTROS",
                            "ASSOCIAR FÉRIAS EM MASSA",
                            "MARGEM DO SERVIDOR SELECIONADO",
                            sTitul}))
                    {
                        case 1:
                            // Status "2" marks a blocked payroll, which may not be changed.
                            if (folha.Status.Value.ToString().Equals("2"))
                                Funcao.msgErroSimpl("Essa folha já está bloqueada!!!");
                            else if (MessageBox.Show("Deseja fazer uma sincronização personalizada da listagem exibida de acordo com o cadastro?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                                DialogResult.Yes)
                            {
                                // dtDadoItem lists the nine fields the user can sync; SEQ values 1
                                // to 9 match the branches that build the SET clause in the loop
                                // below.
                                DataTable dtDadoItem = new DataTable();
                                dtDadoItem.Columns.Add("SEQ");
                                dtDadoItem.Columns.Add("DESCRICAO");
                                dtDadoItem.Rows.Add(new object[] { "1", "Unidade orçamentaria" });
                                dtDadoItem.Rows.Add(new object[] { "2", "Setor/departamento" });
                                dtDadoItem.Rows.Add(new object[] { "3", "Vinculo empregaticio" });
                                dtDadoItem.Rows.Add(new object[] { "4", "Função" });
                                dtDadoItem.Rows.Add(new object[] { "5", "Nível da função" });
                                dtDadoItem.Rows.Add(new object[] { "6", "É horista?" });
                                dtDadoItem.Rows.Add(new object[] { "7", "Quantidade de progressões" });
                                dtDadoItem.Rows.Add(new object[] { "8", "Tipo de previdëncia" });
                                dtDadoItem.Rows.Add(new object[] { "9", "Aposentadora especial" });

                                // The array is only sized here; getChavesByCh replaces it with the
                                // SEQ values the user ticks, or null on cancel, which leaves the
                                // whole menu without reopening it.
                                string[] vetAux = new string[dtDadoItem.Rows.Count];
                                string s = "";
                                vetAux = utils.getChavesByCh("Selecione os campos que serão sincronizados:", vetAux, dtDadoItem, 0, ref s, false);
                                dtDadoItem.Dispose();
                                if (vetAux == null)
                                    return;
                                utils.inicParada("Aguarde, atualizando a lotação...");
                                // getTblDGV copies the rows of listFunc into a DataTable, from
                                // which CODIG_VINCU and CODIG_RESUM are read for each row.
                                DataTable tblAux = utils.getTblDGV(listFunc);

                                // Walks every row currently shown in the grid, not just the
                                // selected one, so any active filter limits the sync.
                                foreach (DataRow dRow in tblAux.Rows)
                                {
                                    utils.cancParada(tblAux.Rows.Count, false);
                                    vinc = new ServiVincul();
                                    vinc.CodVincul.Value = dRow["CODIG_VINCU"].ToString();
                                    // bRetBsNat is the result of loading the link; when it is
                                    // false the row is skipped and its summary keeps its current
                                    // values.
                                    bool bRetBsNat = vinc.setVlrObjChave();

                                    // When this payroll is linked to another one, the unit,
                                    // section, sector and function are taken from that linked
                                    // payroll's summary for the same link, overriding the register
                                    // values; an empty first column keeps the register values.
                                    if (bRetBsNat)
                                        if (!folha.Chave.Value.ToString().Equals(folha.FolVinc.Value.ToString()))
                                        {
                                            // sTitul is reused here as the SQL buffer; the menu
                                            // title it held is no longer needed at this point.
                                            sTitul = "select RF.EMPRE_SERVI, RF.SECAO_SERVI, RF.SETOR_SERVI, RF.FUNCA_SERVI";
                                            sTitul += " from RESUMO_FOLHA RF";
                                            sTitul += " where RF.CODIG_FOLHA = " + folha.FolVinc.Value.ToString();
                                            sTitul += " and RF.CODIG_VINCU = '" + vinc.CodVincul.Value.ToString() + "'";
                                            DataSet dsAux = ObjConexao.getDataSet(sTitul, ref infoBD.Conn);
                                            // Only the first returned row is used; when the linked
                                            // payroll has no summary for this link, the register
                                            // values stay in vinc.
                                            if (dsAux.Tables[0].Rows.Count > 0) {
                                                if (!dsAux.Tables[0].Rows[0][0].ToString().Equals("")) {
                                                    vinc.Secretaria.Value = dsAux.Tables[0].Rows[0]["EMPRE_SERVI"].ToString();
                                                    vinc.Secao.Value = dsAux.Tables[0].Rows[0]["SECAO_SERVI"].ToString();
                                                    vinc.Setor.Value = dsAux.Tables[0].Rows[0]["SETOR_SERVI"].ToString();
                                                    vinc.Funcao.Value = dsAux.Tables[0].Rows[0]["FUNCA_SERVI"].ToString();
                                                }
                                            }
                                            dsAux.Dispose();
                                            dsAux = null;
                                        }
                                        // This block is not nested in the linked-payroll check, so
                                        // it runs for every loaded link whether or not that query
                                        // ran.
                                        if (bRetBsNat)
                                        {
                                            // Empty progression count or level is written as SQL
                                            // null, since an empty value would break the update
                                            // statement.
                                            if (vinc.QtdProgres.Value.ToString().Equals(""))
                                                vinc.QtdProgres.Value = "null";
                                            if (vinc.Nivel.Value.ToString().Equals(""))
                                                vinc.Nivel.Value = "null";

                                            // Values are written unquoted, so the "null" set above
                                            // becomes a SQL null in the statement.
                                            sTitul = "update RESUMO_FOLHA RF set ";
                                            // vetAux holds only the ticked SEQ values; e.g. ticks
                                            // 1 and 4 build set RF.EMPRE_SERVI = x, RF.FUNCA_SERVI
                                            // = y, before the trailing comma is dropped.
                                            foreach (string s1 in vetAux)
                                            { if (s1.Equals("1"))
                                                sTitul += "RF.EMPRE_SERVI = " + vinc.Secretaria.Value.ToString() + ", ";
                                            else if (s1.Equals("2"))
                                                    sTitul += "RF.SECAO_SERVI = " + vinc.Secao.Value.ToString() + ", ";
                                            else if (s1.Equals("3"))
                                                        sTitul += "RF.SETOR_SERVI = " + vinc.Setor.Value.ToString() + ", ";
                                            else if (s1.Equals("4"))
                                                            sTitul += "RF.FUNCA_SERVI = " + vinc.Funcao.Value.ToString() + ", ";
                                            else if (s1.Equals("5"))
                                                                sTitul += "RF.NIVEL_SERVI = " + vinc.Nivel.Value.ToString() + ", ";
                                            else if (s1.Equals("6"))
                                                                sTitul += "RF.HORIS_SERVI = " + vinc.Horista.Value.ToString() + ", ";
                                            else if (s1.Equals("7"))
                                                                sTitul += "RF.QTPRO_SERVI = " + vinc.QtdProgres.Value.ToString() + ", ";
                                            else if (s1.Equals("8"))
                                                                sTitul += "RF.TPPRE_RESUM = " + vinc.TipPrevid.Value.ToString() + ", ";
                                            else if (s1.Equals("9"))
                                                sTitul += "RF.APOSE_ESPEC = " + vinc.AposEspec.Value.ToString() + ", ";
                                            }
                                            // Drops the trailing ", " left by the last assignment.
                                            // At least one field is always ticked when vetAux is
                                            // not null, so the SET list is never empty.
                                            sTitul = sTitul.Remove(sTitul.Length - 2);
                                            // The update targets the current payroll and the row's
                                            // summary code, so only that grid row's summary
                                            // changes.
                                            sTitul += " where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString();
                                            sTitul += " and RF.CODIG_RESUM = " + dRow["CODIG_RESUM"].ToString();
                                            // The statement runs through the link's ExecBco,
                                            // giving one update per grid row.
                                            vinc.ExecBco.alterBD(sTitul);
                                        }
                                        vinc = null;
                                }
                                tblAux.Dispose();
                                tblAux = null;
                                utils.finalParada();
                                // The grid is reloaded after the wait message closes so the synced
                                // fields show.
                                carrListFunc(null);
                            }
                            break;
                        case 2:
                            // An empty file name tells frmAssocFerMassa to use the events in the
                            // payroll; "CANCELOU" marks a cancelled file dialog and skips the
                            // form.
                            string arqXls = "";
                            // rbOpcao_1 keeps arqXls empty so the events in the payroll are used;
                            // rbOpcao_2 asks for a spreadsheet.
                            frmOpcoes fOp = new frmOpcoes();
                        fOp.rbOpcao_1.Text = "Baixar pelo Evento que consta na folha";
                        fOp.rbOpcao_2.Text = "Atraves de planilha do excel (sem amarração com a folha)";
                            // Cancelling frmOpcoes itself skips both the file dialog and the
                            // vacation form.
                            if (fOp.ShowDialog() == DialogResult.OK) {
                                if (fOp.rbOpcao_2.Checked) {
                                    OpenFileDialog abr = new OpenFileDialog();
                                    abr.Filter = "Arquivos Excel|*.xls;*.xlsx";
                                    abr.Title = "Informe a Planilha Excel que será baixada.";
                                    if (abr.ShowDialog() == DialogResult.OK)
                                        arqXls = abr.FileName;
                                    else
                                        arqXls = "CANCELOU";
                                    abr.Dispose();
                                }

                                if (!arqXls.Equals("CANCELOU"))
                                {
                                    // The form receives the payroll key and arqXls, which is
                                    // either empty or the chosen path, never "CANCELOU".
                                    frmAssocFerMassa lFerias = new frmAssocFerMassa(Funcoes.StrToInt(folha.Chave.Value.ToString()), arqXls);
                                    lFerias.ShowDialog();
                                    lFerias.Dispose();
                                }
                            }
                            fOp.Dispose();
                            break;
                        case 3:
                            // frmMargem gets mode "2", a filter on the current link and the
                            // payroll competence.
                            frmMargem l = new frmMargem("2",
                                "RF.CODIG_VINCU = '" + listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString() + "'", folha.Compet.Value.ToString());
                            l.ShowDialog();
                            l.Dispose();
                            break;

                        case 4:
                            // The log is offered only for payroll types "2", "3" and "4", or when
                            // a vacation event was found.
                            if (!folha.Tipo.Value.ToString().Equals("2") && !folha.Tipo.Value.ToString().Equals("3") &&
                                !folha.Tipo.Value.ToString().Equals("4") && chavEvto == 0)
                            {
                                Funcao.msgErroSimpl("Essa opção deverá ser solicitada com uma Folha de 13º ou Férias selecionada!"); 
                                break;
                            }
                            // The table read here is replaced below by the log kept in memory.
                            DataTable tabLog = getInicTblLog(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString());
                            vinc = new ServiVincul();
                            vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                            vinc.setVlrObjChave();
                            // The vacation branch takes payroll type "4" or a found vacation
                            // event; the check above leaves only types "2" and "3" for the
                            // 13th-salary branch.
                            if (folha.Tipo.Value.ToString().Equals("4") || chavEvto > 0)
                            {
                                bool bUsaMedia = false;
                                TipoEvento te = new TipoEvento();
                                // te is loaded by the vacation event code chavEvto so its two
                                // formulas can be copied into the event below.
                                te.Chave.Value = chavEvto.ToString();
                                te.setVlrObjChave();
                                // itf points at that event's item in the current summary and
                                // carries the loaded link into Evento.
                                ItemFolha itf = new ItemFolha();
                                itf.CodEvent.Value = chavEvto.ToString();
                                itf.ChavResumo.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
                                itf.setVlrObjChave();
                                itf.Vincul = vinc;
                                // Builds the vacation event only to read its formula; a formula
                                // using BSFERMEAN makes the vacation base use averages.
                                Evento evt = new Evento(folha.Compet.Value.ToString(), 23, itf, null);
                                evt.Chave = Funcoes.StrToInt(itf.CodEvent.Value.ToString());
                                evt.FormEvto = te.FormEvt.Value.ToString();
                                evt.FormEvtVinc = te.FormRPM.Value.ToString();
                                // getFormu gives the formula text that is searched for the average
                                // marker.
                                string sForm = evt.getFormu();
                                if (sForm.Contains("BSFERMEAN"))
                                    bUsaMedia = true;
                                te = null;
                                itf = null;
                                evt = null;
                                // getBaseFeria receives the competence, the average flag and 23,
                                // the same event type searched for at the top of the method.
                                vinc.getBaseFeria(folha.Compet.Value.ToString(), bUsaMedia, 23);

                            }
                            else
                            {
                                // A 13th-salary base uses linked event 11, or 16 for payroll type
                                // "2"; a formula containing BSDEC2 makes the calculation use the
                                // half base.
                                int eventBase = 11;
                                bool bBaseMeio = false;
                                // E.g. payroll type "2" uses linked event 16, and type "3" keeps
                                // 11; type "4" never reaches this branch.
                                if (folha.Tipo.Value.ToString().Equals("2"))
                                    eventBase = 16;

                                TipoEvento te = new TipoEvento();
                                // getEvByEvVinc turns the linked event number into the key te is
                                // loaded with; when loading fails, bBaseMeio stays false.
                                te.Chave.Value = TipoEvento.getEvByEvVinc(eventBase).ToString();
                                if (te.setVlrObjChave())
                                    if (te.FormEvt.Value.ToString().Contains("BSDEC2"))
                                        bBaseMeio = true;
                                te = null;
                                // The period is the payroll's month with the year of the payroll
                                // date, e.g. competence "122023" and date 20/12/2023 give
                                // "12/2023".
                                vinc.getBaseDecim(folha.Compet.Value.ToString().Substring(0, 2) + "/" + Funcoes.StrToDate(folha.Data.Value.ToString()).Year.ToString(), bBaseMeio, eventBase);
                            }

                            // Linha is passed by reference to getXMLMemor; its value is not read
                            // afterwards.
                            int Linha = 0;
                            // getBaseFeria and getBaseDecim fill the log in memory under
                            // getTitLog13; it is read back here as XML.
                            tabLog = Funcoes.getDsXML(global::Folha.classes.infoBD.frmPrin.getXMLMemor(Folha.getTitLog13(), ref Linha)).Tables[0];
                            // The second argument tells exibTblLog whether this is the vacation
                            // log, using the same test that chose the branch.
                            exibTblLog(tabLog, folha.Tipo.Value.ToString().Equals("4") || chavEvto > 0);
                            tabLog.Dispose();

                            // Clears the stored log after showing it, so the next request does not
                            // carry over old lines.
                            global::Folha.classes.infoBD.frmPrin.addXMLMemor(Folha.getTitLog13(), "");
                            break;
                    }
                    // Reopens the menu on the ajustes-extras option after any sub-choice or
                    // cancel.
                    clicF6(11);
                    break;
                case 13:
                    // The copy runs without reopening the menu.
                    efetCopiFolha();
                    break;
                case 14:
                    // The exports submenu opens with nothing preselected; option 1 writes a
                    // workbook and option 2 a semicolon-separated text file.
                    switch (frmFuncoes.getPosConsult("Funções - Outros Softwares",
                        0, new string[] { "Exportar para planilha Excel", "DIGITALCONSIG SISTEMAS" }))
                    {
                        case 1:
                            SaveFileDialog save = new SaveFileDialog();
                            // The default file name is carga_ plus the competence, e.g.
                            // carga_032024.xls.
                            save.FileName = "carga_" + folha.Compet.Value.ToString() + ".xls";
                            if (save.ShowDialog() == DialogResult.OK)
                            {
                                // The filter limits the export to this payroll; when FWherAux is
                                // not empty it is appended with "and" and narrows the rows
                                // further.
                                string where = "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
                                if (!FWherAux.Equals(""))
                                    where = where + " and " + FWherAux;
                                // clikImpContChq writes Dados_enviar.xml and Itens_enviar.xml to
                                // the application folder; both exports read those files right
                                // after, so this call must come first.
                                clikImpContChq(true, false, Funcoes.StrToInt(folha.Chave.Value.ToString()), false, false, where);

                                utils.inicParada("AGUARDE, montando o arquivo do Excel...");
                                // Five sheets are built: tabServidor with one register row per
                                // employee, tabItensFolha with each event code once,
                                // tabMovtoServidor with one row per item, tabTotalizadores with
                                // one row per employee, and tabMsg with the payslip messages.
                                DataTable tabServidor = new DataTable();
                                tabServidor.Columns.Add("Funcionario");
                                tabServidor.Columns.Add("CPF");
                                tabServidor.Columns.Add("PASEP");
                                tabServidor.Columns.Add("DtNascimento");
                                tabServidor.Columns.Add("Sexo");
                                tabServidor.Columns.Add("EstadoCivil");
                                tabServidor.Columns.Add("Orgao");
                                tabServidor.Columns.Add("Lotacao");
                                tabServidor.Columns.Add("OcupacacaoCargo");
                                tabServidor.Columns.Add("Matricula");
                                tabServidor.Columns.Add("Dtadmissao");
                                tabServidor.Columns.Add("DtDemissao");
                                tabServidor.Columns.Add("Situacao");
                                tabServidor.Columns.Add("Banco");
                                tabServidor.Columns.Add("Agencia");
                                tabServidor.Columns.Add("Conta");
                                tabServidor.Columns.Add("UC_COD");
                                tabServidor.Columns.Add("UC_DESCRICAO");

                                DataTable tabItensFolha = new DataTable();
                                // Only Codverba is typed, as int; the event code text from
                                // CODEVENTO is converted when assigned, and getLinhaTBL searches
                                // this column with that text.
                                tabItensFolha.Columns.Add("Codverba", typeof(int));
                                tabItensFolha.Columns.Add("Descricao");
                                tabItensFolha.Columns.Add("Tipo");

                                // Matricula in this sheet and in the others is filled with the
                                // link code, so the sheets join on it.
                                DataTable tabMovtoServidor = new DataTable();
                                tabMovtoServidor.Columns.Add("Matricula");
                                tabMovtoServidor.Columns.Add("Codverba");
                                tabMovtoServidor.Columns.Add("valor");
                                tabMovtoServidor.Columns.Add("Qtd");
                                tabMovtoServidor.Columns.Add("DtRefverba");
                                tabMovtoServidor.Columns.Add("VlrBase");

                                DataTable tabTotalizadores = new DataTable();
                                tabTotalizadores.Columns.Add("Matricula");
                                tabTotalizadores.Columns.Add("VlrFgtsMes");
                                tabTotalizadores.Columns.Add("BaseCalcFgts");
                                tabTotalizadores.Columns.Add("BaseCalcInss");
                                tabTotalizadores.Columns.Add("BaseCalcIfr");
                                tabTotalizadores.Columns.Add("VlrIfrdesconto");
                                tabTotalizadores.Columns.Add("TotalDesconto");
                                tabTotalizadores.Columns.Add("VlrLiquido");

                                DataTable tabMsg = new DataTable();
                                // tabMsg has five message columns, but only Msg1 and Msg2 are
                                // filled below.
                                for (int i = 1; i <= 5; i++)
                                    tabMsg.Columns.Add("Msg" + i.ToString());

                                DataSet dsFolha = new DataSet();
                                DataSet dsFolhaItens = new DataSet();
                                // Rows of dsFolha are walked one per employee, and rows of
                                // dsFolhaItens are matched to each by CODIG_FOLHA and CODIG_VINCU.
                                dsFolha.ReadXml(Application.StartupPath + "\\Dados_enviar.xml");
                                dsFolhaItens.ReadXml(Application.StartupPath + "\\Itens_enviar.xml");

                                // This query supplies the register fields read by column below:
                                // CPF, birth, admission and dismissal dates, bank details, PASEP,
                                // the setor and the control unit.
                                sComando = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI,";
                                sComando += " S.SEXO_SERVI, S.CIVIL_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, FC.DESCR_CARGO,";
                                sComando += " SV.DTADM_SERVI, SV.DTDEM_SERVI, ST.DESCR_SETOR, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.PASEP_SERVI,";
                                sComando += " UC.CODIG_CONTR, UC.DESCR_CONTR";
                                sComando += " from RESUMO_FOLHA RF";
                                sComando += " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU";
                                sComando += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                                sComando += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE";
                                sComando += " join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR";
                                sComando += " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO";
                                sComando += " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO";
                                sComando += " join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR ";
                                // where already begins with "where" and is appended after the last
                                // join, whose trailing space separates them.
                                sComando += where;
                                DataSet dsAux = ObjConexao.getDataSet(sComando, ref infoBD.Conn);
                                DataRow linhaAux;
                                DataRow[] dr;
                                double dValorV, dValorP, dValorD;
                                dValorP = 0; dValorD = 0;
                                // Only links found both in the generated file and in the query are
                                // exported; rows missing from either are skipped.
                                foreach (DataRow r in dsFolha.Tables[0].Rows)
                                {
                                    utils.cancParada(dsFolha.Tables[0].Rows.Count, false);
                                    // Each file row is matched to the query by link code; a
                                    // missing match skips the whole employee, items included.
                                    linhaAux = utils.getLinhaTBL(dsAux.Tables[0], "CODIG_VINCU", r["CODIG_VINCU"].ToString());
                                    if (linhaAux != null)
                                    {
                                        linha = tabServidor.NewRow();
                                        linha["Funcionario"] = linhaAux["NOMES_SERVI"].ToString();
                                        linha["CPF"] = linhaAux["CPF_SERVI"].ToString();
                                        linha["PASEP"] = linhaAux["PASEP_SERVI"].ToString();
                                        if (!linhaAux["DTNAS_SERVI"].ToString().Equals(""))
                                            linha["DtNascimento"] = Funcoes.StrToDate(linhaAux["DTNAS_SERVI"].ToString()).ToString("dd/MM/yyyy");
                                        // Sex code "2" is written as F; any other value, empty
                                        // included, as M.
                                        if (linhaAux["SEXO_SERVI"].ToString().Equals("2"))
                                            linha["Sexo"] = "F";
                                        else
                                            linha["Sexo"] = "M";
                                        // CIVIL_SERVI is compared with null only, so a DBNull
                                        // value reaches getDescEstCivil as an empty string.
                                        if (linhaAux["CIVIL_SERVI"] != null)
                                            linha["EstadoCivil"] = frmServi.getDescEstCivil(linhaAux["CIVIL_SERVI"].ToString());
                                        linha["Orgao"] = linhaAux["DESCR_SECRE"].ToString();
                                        linha["Lotacao"] = linhaAux["DESCR_SECAO"].ToString();
                                        linha["OcupacacaoCargo"] = linhaAux["DESCR_CARGO"].ToString();
                                        linha["Matricula"] = linhaAux["CODIG_VINCU"].ToString();
                                        if (!linhaAux["DTADM_SERVI"].ToString().Equals(""))
                                            linha["Dtadmissao"] = Funcoes.StrToDate(linhaAux["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                                        if (!linhaAux["DTDEM_SERVI"].ToString().Equals(""))
                                            linha["DtDemissao"] = Funcoes.StrToDate(linhaAux["DTDEM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                                        // The Situacao column is filled from the setor
                                        // description.
                                        linha["Situacao"] = linhaAux["DESCR_SETOR"].ToString();
                                        linha["Banco"] = linhaAux["BANCO_SERVI"].ToString();
                                        linha["Agencia"] = linhaAux["AGENC_SERVI"].ToString();
                                        linha["Conta"] = linhaAux["CONTA_SERVI"].ToString();
                                        linha["UC_COD"] = linhaAux["CODIG_CONTR"].ToString();
                                        linha["UC_DESCRICAO"] = linhaAux["DESCR_CONTR"].ToString();
                                        tabServidor.Rows.Add(linha);

                                        // Select picks this employee's items from the items file
                                        // by payroll and link, with both values quoted as text.
                                        dr = dsFolhaItens.Tables[0].Select("CODIG_FOLHA = '" + r["CODIG_FOLHA"].ToString() + "' and CODIG_VINCU = '" + r["CODIG_VINCU"].ToString() + "'");
                                        // Totals are reset for each employee so the sums below are
                                        // per person.
                                        dValorP = 0; dValorD = 0;

                                        foreach (DataRow r2 in dr)
                                        {
                                            // Each event code is added once to the code list; its
                                            // type comes from its first occurrence, "D" when it
                                            // has a discount.
                                            linhaAux = utils.getLinhaTBL(tabItensFolha, "Codverba", r2["CODEVENTO"].ToString());
                                            if (linhaAux == null)
                                            {
                                                linha = tabItensFolha.NewRow();
                                                linha["Codverba"] = r2["CODEVENTO"].ToString();
                                                linha["Descricao"] = r2["DESCEVENTO"].ToString();
                                                dValorV = 0;
                                                double.TryParse(r2["DESCONTO"].ToString(), out dValorV);
                                                if (dValorV > 0)
                                                    linha["Tipo"] = "D";
                                                else
                                                    linha["Tipo"] = "C";
                                                tabItensFolha.Rows.Add(linha);
                                            }
                                            linhaAux = null;

                                            dValorV = 0;
                                            linha = tabMovtoServidor.NewRow();
                                            linha["Matricula"] = r["CODIG_VINCU"].ToString();
                                            linha["Codverba"] = r2["CODEVENTO"].ToString();
                                            // VlrBase starts at 0 and takes the earning for
                                            // earning rows; deduction rows keep 0.
                                            linha["VlrBase"] = "0";
                                            // A row is a deduction when DESCONTO parses above
                                            // zero; otherwise VANTAGEM is the value, and
                                            // unreadable numbers count as zero.
                                            double.TryParse(r2["DESCONTO"].ToString(), out dValorV);
                                            if (dValorV <= 0)
                                            {
                                                double.TryParse(r2["VANTAGEM"].ToString(), out dValorV);
                                                linha["VlrBase"] = dValorV.ToString();
                                                dValorP = dValorP + dValorV;
                                            }
                                            else dValorD += dValorV;

                                            // valor holds the deduction for deduction rows and the
                                            // earning otherwise, because dValorV is overwritten in
                                            // the earning branch.
                                            linha["valor"] = dValorV.ToString();
                                            // Qtd takes REFERENCIA as it appears in the file.
                                            linha["Qtd"] = r2["REFERENCIA"].ToString();
                                            // Reference date is the last day of the competence
                                            // month, e.g. "022024" gives 01/02/2024, plus one
                                            // month, minus one day, so 29/02/2024.
                                            linha["DtRefverba"] = Funcoes.StrToDate("01/" + folha.Compet.Value.ToString().Insert(2, "/")).AddMonths(1).AddDays(-1).ToString("dd/MM/yyyy");
                                            tabMovtoServidor.Rows.Add(linha);
                                        }

                                        linha = tabTotalizadores.NewRow();
                                        linha["Matricula"] = r["CODIG_VINCU"].ToString();
                                        // The FGTS fields are always "0"; the INSS and IRRF bases
                                        // and the IRRF amount come from the file through
                                        // Funcao.fmtNum.
                                        linha["VlrFgtsMes"] = "0";
                                        linha["BaseCalcFgts"] = "0";
                                        linha["BaseCalcInss"] = Funcao.fmtNum(r["BASEINSS"].ToString());
                                        linha["BaseCalcIfr"] = Funcao.fmtNum(r["BASEIRRF"].ToString());
                                        linha["VlrIfrdesconto"] = Funcao.fmtNum(r["VALORIRRF"].ToString());
                                        // ToString with an empty format uses the general format of
                                        // the current culture.
                                        linha["TotalDesconto"] = dValorD.ToString("");
                                        // Net pay is earnings minus deductions summed over this
                                        // employee's items, e.g. 3000 - 450 = 2550.
                                        linha["VlrLiquido"] = (dValorP - dValorD).ToString("");
                                        tabTotalizadores.Rows.Add(linha);
                                    }
                                    linhaAux = null;
                                }

                                DataRow cfgRow;
                                Configuracao cfg = new Configuracao();
                                // Only configuration record 1 supplies the payslip messages;
                                // without it the message sheet stays empty.
                                cfg.Chave.Value = 1;
                                if (cfg.setVlrObjChave())
                                {
                                    cfgRow = tabMsg.NewRow();
                                    cfgRow["Msg1"] = cfg.Mens1.Value.ToString();
                                    cfgRow["Msg2"] = cfg.Mens2.Value.ToString();
                                    tabMsg.Rows.Add(cfgRow);
                                }
                                cfg = null;
                                dsAux.Dispose();
                                linhaAux = null;
                                dr = null;
                                tabItensFolha.DefaultView.Sort = "Codverba";
                                // Sorting on the integer Codverba column orders codes numerically,
                                // so 9 comes before 10.
                                tabItensFolha = tabItensFolha.DefaultView.ToTable();
                                utils.finalParada();

                                // The tables and sheet names are paired by position; their order
                                // must match.
                                ModelPers.getExcelTbl(new DataTable[] { tabMovtoServidor, tabTotalizadores, tabMsg, tabItensFolha, tabServidor },
                                    new string[] { "verbafuncionario", "Totalizadores", "Mensagem_contracheque", "Relacao de Verbas",
                        "cadastro" }, save.FileName, true, "");
                                // All five tables and both file data sets are disposed once the
                                // workbook is written.
                                tabServidor.Dispose();
                                tabItensFolha.Dispose();
                                tabMovtoServidor.Dispose();
                                tabTotalizadores.Dispose();
                                tabMsg.Dispose();
                                dsFolha.Dispose();
                                dsFolhaItens.Dispose();
                                utils.finalParada();
                            }
                            save.Dispose();
                            break;
                        case 2:
                            SaveFileDialog saveDig = new SaveFileDialog();
                            // The default file name is Folha_ plus the competence, e.g.
                            // Folha_032024.txt.
                            saveDig.FileName = "Folha_" + folha.Compet.Value.ToString() + ".txt";
                            if (saveDig.ShowDialog() == DialogResult.OK)
                            {
                                // The same filter and the same clikImpContChq call as the
                                // spreadsheet export produce the two XML files read below.
                                string where = "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
                                if (!FWherAux.Equals(""))
                                    where = where + " and " + FWherAux;
                                clikImpContChq(true, false, Funcoes.StrToInt(folha.Chave.Value.ToString()), false, false, where);

                                utils.inicParada("AGUARDE, montando o arquivo...");
                                DataSet dsFolha = new DataSet();
                                DataSet dsFolhaItens = new DataSet();
                                dsFolha.ReadXml(Application.StartupPath + "\\Dados_enviar.xml");
                                dsFolhaItens.ReadXml(Application.StartupPath + "\\Itens_enviar.xml");

                                // Unlike the spreadsheet query, this one also reads the employee
                                // key for the dependant count, the CBO code, the identity number
                                // and the management unit.
                                sComando = "select S.CODIG_SERVI, SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, RF.EMPRE_SERVI,";
                                sComando += " SEC.DESCR_SECRE, RF.SECAO_SERVI, SC.DESCR_SECAO, FC.CBO_CARGO, FC.DESCR_CARGO,";
                                sComando += " SV.DTADM_SERVI, RF.SETOR_SERVI, ST.DESCR_SETOR, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI,";
                                sComando += " S.PASEP_SERVI, S.IDENT_SERVI, UG.CODIG_UNGES";
                                sComando += " from RESUMO_FOLHA RF";
                                sComando += " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU";
                                sComando += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                                sComando += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE";
                                // The management unit is reached through SEC.GESTO_SECRE; as an
                                // inner join, it leaves out employees whose secretaria has none.
                                sComando += " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                                sComando += " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO";
                                sComando += " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO";
                                sComando += " join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR ";
                                sComando += where;
                                DataSet dsAux = ObjConexao.getDataSet(sComando, ref infoBD.Conn);
                                DataRow[] dr;
                                double dValorV;
                                double dValorP = 0, dValorD = 0;
                                string sDadosUn, sCodCargo, sCodEvento;
                                // Competence "MMyyyy" becomes "MM/yyyy", e.g. "032024" gives
                                // "03/2024"; it is used both as the dependant reference and in the
                                // output.
                                string sAux = folha.Compet.Value.ToString().Insert(2, "/");
                                // Lines use the system default ANSI encoding, and the file is
                                // overwritten when it exists.
                                StreamWriter sw = new StreamWriter(saveDig.FileName, false, Encoding.Default);
                                // A single Dependente instance answers getQtDep for every
                                // employee.
                                Dependente depend = new Dependente();
                                Cargo cargo = new Cargo();
                                ResDepend resDep;
                                foreach (DataRow r in dsFolha.Tables[0].Rows)
                                {
                                    utils.cancParada(dsFolha.Tables[0].Rows.Count, false);
                                    // linha, the method-level variable, now holds the query row
                                    // for this employee and is cleared after each pass.
                                    linha = utils.getLinhaTBL(dsAux.Tables[0], "CODIG_VINCU", r["CODIG_VINCU"].ToString());
                                    if (linha != null)
                                    {
                                        // An empty PASEP is written as "0"; the change affects
                                        // only the in-memory row.
                                        if (linha["PASEP_SERVI"].ToString().Equals(""))
                                            linha["PASEP_SERVI"] = "0";
                                        // sCodCargo is always "0" in this export and closes the F
                                        // line.
                                        sCodCargo = "0";
                                        // getQtDep receives null, the MM/yyyy competence and the
                                        // employee key; DepIRRF of its result is the income-tax
                                        // dependant count.
                                        resDep = depend.getQtDep(null, sAux, Funcoes.StrToInt(linha["CODIG_SERVI"].ToString()));

                                        // sCodEvento first carries the count of income-tax
                                        // dependants for the "F" line and is reused as the D/P
                                        // marker below.
                                        sCodEvento = resDep.DepIRRF.ToString();

                                        // sDadosUn identifies the employee on every line
                                        // (management unit; organ; CPF; link), so F, D/P, T and M
                                        // lines can be grouped by it.
                                        sDadosUn = linha["CODIG_UNGES"].ToString() + ";" + linha["EMPRE_SERVI"].ToString() +
                                                ";" + linha["CPF_SERVI"].ToString() + ";" + r["CODIG_VINCU"].ToString();
                                                
                                        // The F line carries, after the identity block, name, CBO,
                                        // company name, organ, birth and admission dates as
                                        // dd/MM/yyyy, competence, cargo, section code and name,
                                        // sector code and name, bank, then agency, account and
                                        // identity through Funcao.soNumero, PASEP, dependant count
                                        // and cargo code.
                                        sw.WriteLine("F;" + sDadosUn + ";" + linha["NOMES_SERVI"].ToString() + ";" +
                                            linha["CBO_CARGO"].ToString() + ";" + global::Folha.classes.Empresa.Nome + ";" + linha["DESCR_SECRE"].ToString() +
                                            ";" + Funcoes.StrToDate(linha["DTNAS_SERVI"].ToString()).ToString("dd/MM/yyyy") + ";" +
                                            Funcoes.StrToDate(linha["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy") + ";" + sAux + ";" +
                                            linha["DESCR_CARGO"].ToString() + ";" + linha["DESCR_SECAO"].ToString() + ";" + linha["SECAO_SERVI"].ToString() +
                                            ";" + linha["SETOR_SERVI"].ToString() + ";" + linha["DESCR_SETOR"].ToString() + ";" +
                                            linha["BANCO_SERVI"].ToString() + ";" + Funcao.soNumero(linha["AGENC_SERVI"].ToString()) +
                                            ";" + Funcao.soNumero(linha["CONTA_SERVI"].ToString()) + ";" + linha["PASEP_SERVI"].ToString() +
                                            ";" + Funcao.soNumero(linha["IDENT_SERVI"].ToString()) + ";" +
                                            sCodEvento + ";" + sCodCargo);

                                        dr = dsFolhaItens.Tables[0].Select("CODIG_FOLHA = '" + r["CODIG_FOLHA"].ToString() + "' and CODIG_VINCU = '" + r["CODIG_VINCU"].ToString() + "'");
                                        dValorP = 0;
                                        dValorD = 0;
                                        // Each item writes one line; e.g. DESCONTO 150 gives a D
                                        // line with 150 added to deductions, while DESCONTO 0 and
                                        // VANTAGEM 3000 give a P line with 3000 added to earnings.
                                        foreach (DataRow r2 in dr)
                                        {
                                            dValorV = 0;
                                            double.TryParse(r2["DESCONTO"].ToString(), out dValorV);
                                            if (dValorV > 0)
                                            {
                                                sCodEvento = "D";
                                                dValorD += dValorV;
                                            }
                                            else
                                            {
                                                double dValorTA = 0;
                                                double.TryParse(r2["VANTAGEM"].ToString(), out dValorTA);
                                                dValorV = dValorTA;
                                                dValorP += dValorTA;
                                                sCodEvento = "P";
                                            }

                                            // REFERENCIA has its commas turned into dots, and the
                                            // amount goes through getNrSoPonto, as every amount on
                                            // the T line does.
                                            sw.WriteLine(sCodEvento + ";" + sDadosUn + ";" + r2["CODEVENTO"].ToString()+ ";" + r2["DESCEVENTO"].ToString() + ";" +
                                            r2["REFERENCIA"].ToString().Replace(",",".") + ";" + getNrSoPonto(dValorV.ToString()));
                                        }

                                        // The INSS base is written twice and the fixed field is
                                        // "0.00"; the trailing empty fields keep the record at a
                                        // fixed field count.
                                        sw.WriteLine("T;"+ sDadosUn + ";" + getNrSoPonto(dValorP.ToString())+";"+ getNrSoPonto(dValorD.ToString()) +
                                            ";" + getNrSoPonto((dValorP - dValorD).ToString()) + ";" + getNrSoPonto(r["SALARBASE"].ToString()) +
                                            ";" + getNrSoPonto(r["BASEINSS"].ToString()) + ";" + getNrSoPonto(r["BASEINSS"].ToString()) +
                                            ";" + "0.00" + ";" + getNrSoPonto(r["BASEIRRF"].ToString()) + ";" + getNrSoPonto(r["ALIQIRRF"].ToString()) +
                                            ";;;;;");
                                        // Each employee's block ends with an M line holding only
                                        // the identity block and empty fields.
                                        sw.WriteLine("M;"+ sDadosUn + ";;;;;");
                                    }
                                    // linha is cleared so the next pass starts without the
                                    // previous employee's row.
                                    linha = null;
                                }
                                depend = null;
                                resDep = null;
                                cargo = null;

                                // The writer must be closed before the menu reopens, or the text
                                // may not be flushed to disk.
                                sw.Close();
                                sw.Dispose();
                                utils.finalParada();
                                
                                dsAux.Dispose();
                                dsFolha.Dispose();
                                dsFolhaItens.Dispose();
                            }
                            saveDig.Dispose();
                            break;
                    }
                    // Reopens the menu on the exports option whatever was chosen, including a
                    // cancelled save dialog.
                    clicF6(14);
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    break;
            }
        }

    }
}
