/*
 * Runs payroll processing for a selected set of vinculos and handles the event grid where a
 * vinculo's payroll items are added, changed and removed. BtnProcessClick gathers a filter and a
 * choice about vinculos that are already processed. processFolha then loads the rows and splits
 * them among three background workers. The event buttons build an ItemFolha from the current rows
 * of listFunc and listEvent, write it through Cadastrar or excluir, and then reload the grid and
 * call atuaEvent when chBxAtAut is checked. The radio-button handlers change which detail filters
 * and print controls are shown, using the OPC checkbox column of listDetalhes.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;
using comum;
using auxVB;
using Microsoft.Win32;
using System.Linq;


namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        /// <summary>
        /// Builds the final vinculo query from sqlFolha, loads it into FTblFolha and starts three
        /// workers over equal slices of its rows. igJaProcess tells it to drop vinculos that
        /// already have a RESUMO_FOLHA row in this folha. The wait message opened at the start is
        /// closed before the optional duplicate search, and a new one is opened for the processing
        /// phase.
        /// </summary>
        private void processFolha(string sqlFolha, bool igJaProcess)
        {
            classes.utils.inicParada("AGUARDE, buscando os servidores...");
            // Counters, start time and the cancel flag are reset on every run, so figures from an
            // earlier run never carry over.
            FQtdProcess = 0;
            FHorInicProc = DateTime.Now;                        
            FCancProcFol = false;
            this.Enabled = false;
            // The connection's UsuarLog value is kept in FChavUsuarLog, and the connection then
            // runs with zero for the whole processing.
            FChavUsuarLog = infoBD.ObjConexao.UsuarLog;
            infoBD.ObjConexao.UsuarLog = 0;
            // Removal runs before setIncidFol for the same folha key, so the incidence data is
            // rebuilt from an empty state.
            IncidFolha.remIncidFol(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), folha.ExecBco);
            IncidFolha.setIncidFol(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
            
            // Vinculos whose FUNCA_SERVI is '999999' are always left out, whatever filter the user
            // chose.
            sqlFolha += " and SV.FUNCA_SERVI <> '999999'";

            // Loads, for every folha of the same competence month, each vinculo's QUANT_EVENT on
            // events whose EVVIN_TIPEV is '23'. The result is stored in folha.TblFerMes before any
            // worker starts.
            string sql2 = "select RF.CODIG_VINCU, IT.QUANT_EVENT from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + folha.Compet.Value.ToString() + "' and TP.EVVIN_TIPEV = '23'";
            DataSet dsFol = infoBD.ObjConexao.getDataSet(sql2, ref infoBD.Conn);
            folha.TblFerMes = dsFol.Tables[0];

            // This exclusion only applies when igJaProcess is false. It drops vinculos that are
            // marked PENDE_SERVI = '2' in this folha. When igJaProcess is true, the broader
            // duplicate removal below is used instead.
            if ( temBloqParc() && !igJaProcess)
                sqlFolha += " and SV.CODIG_VINCU not in (select RFAUX.CODIG_VINCU from RESUMO_FOLHA RFAUX  where RFAUX.CODIG_FOLHA = " + folha.Chave.Value.ToString() + " and RFAUX.PENDE_SERVI = '2')";
            dsFol.Dispose();
            dsFol = infoBD.ObjConexao.getDataSet(sqlFolha, ref infoBD.Conn);
            classes.utils.finalParada();

            if (igJaProcess)
            {
                classes.utils.inicParada("Buscando servidores duplicados...");
                // Lists every matricula already in this folha's RESUMO_FOLHA. remDuplicMatric then
                // removes the matching CODIG_VINCU rows from dsFol in place, which is why dsFol is
                // passed by ref.
                DataSet dsMatSub = infoBD.ObjConexao.getDataSet("select RFAUX.CODIG_VINCU as MATRICULA from RESUMO_FOLHA RFAUX  where RFAUX.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'", ref infoBD.Conn);
                classes.utils.finalParada();
                frmExibFuncFil.remDuplicMatric(ref dsFol, dsMatSub.Tables[0], "CODIG_VINCU", "MATRICULA");
                dsMatSub.Dispose();
            }

            classes.utils.inicParada("AGUARDE, processando a Folha...");

            FTblFolha = dsFol.Tables[0];
            // Two empty columns, TEM_ERRO and MSG_ERRO, are appended to the loaded table before it
            // is shared with the workers.
            FTblFolha.Columns.Add("TEM_ERRO");
            FTblFolha.Columns.Add("MSG_ERRO");

            // The row count is taken after all filtering, so FQtdRegOrig is the number of vinculos
            // actually sent to processing.
            FQtdRegOrig = dsFol.Tables[0].Rows.Count;
            bool chmNova = false;
            // With chmNova false, the else branch always runs and the work is done by three
            // BackgroundWorkers.
            if (chmNova)
            {
                procTBL_DoWork(null, null);
                finalizProc();
            }
            else
            {
                // Each argument has the form "<n>INIC<first>|FIM<last>" with 1-based row numbers,
                // and the third slice takes the remainder. With 10 rows, linhas is 3 and the
                // slices are 1..3, 4..6 and 7..10. With 2 rows, linhas is 0, the first two
                // arguments are "1INIC1|FIM0" and "2INIC1|FIM0", and the third is "3INIC1|FIM2".
                int linhas = FTblFolha.Rows.Count / 3;
                int todas = 0;
                // FCtaThread is set to the number of workers created below.
                FCtaThread = 3;
                object argument = "1INIC1|FIM" + linhas.ToString();
                BackgroundWorker bk = getBkWorkProcFol(argument);
                todas += linhas;

                argument = "2INIC" + (todas + 1).ToString() + "|FIM" + (todas + linhas).ToString();
                BackgroundWorker bk2 = getBkWorkProcFol(argument);
                todas += linhas;

                linhas = FTblFolha.Rows.Count - todas;
                argument = "3INIC" + (todas + 1).ToString() + "|FIM" + (todas + linhas).ToString();
                BackgroundWorker bk3 = getBkWorkProcFol(argument);
            }
            // Only the DataSet wrapper is released here. FTblFolha still refers to its table.
            dsFol.Dispose();
            dsFol = null;
        }
        /// <summary>
        /// Prepares the shared processing state, asks for the vinculo filter, and calls
        /// processFolha only when the dialog returns OK with a non-empty SQL.
        /// </summary>
        void BtnProcessClick(object sender, EventArgs e)
        {
            limpTempProcFol();
            infoBD.ObjConexao.SuspLog = true;
            infoBD.frmPrin.setVlrVar("FOL_PROCESS", "1");
            // The config lookup defaults to "1", so the in-memory RPMSimpDS list holding a single
            // "GERAL" entry is created unless FOLHA_UT_MEM is set to something else.
            if (utils.getCfgExtra("FOLHA_UT_MEM",-1, "1").Equals("1"))
            {
                infoBD.frmPrin.RPMSimpDS = new List<RpmSimpDataset>();
                infoBD.frmPrin.RPMSimpDS.Add(new RpmSimpDataset("GERAL"));
                infoBD.frmPrin.setVlrVar("FOL_GERAL_MEM", "1");
            }
            // This return happens after the log suspension and the FOL_PROCESS flag are already
            // set, and before the try block, so GC.Collect is not reached on this path.
            if (folha.FolVazia.Value.ToString().Equals("1")) return;
            try
            {
                // The base query joins vinculo, servidor and cargo. The default condition keeps
                // situation '1' and leaves out codes starting with 'REC'.
                frmFiltVinc frmFltVin = new frmFiltVinc("select SV.*, FC.CODIG_RPMCG from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO",
                                                        " where SV.SITUA_SERVI = '1' and SV.CODIG_VINCU not like 'REC%'", 0);
                if (frmFltVin.ShowDialog() == DialogResult.OK)
                    if (!frmFltVin.Sql.Trim().Equals(""))
                    {
                        string sql = "select count(RFAUX.CODIG_VINCU) as QTDE from RESUMO_FOLHA RFAUX  where RFAUX.CODIG_FOLHA = '"+folha.Chave.Value.ToString()+"'";
                        DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        bool igJaProcess = false;
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            int qtdFuncProc = comum.Funcoes.StrToInt(ds.Tables[0].Rows[0][0].ToString());
                            // The question is only asked when more than one vinculo is already
                            // processed. With exactly one, igJaProcess stays false and that
                            // vinculo is included again. The default button is No.
                            if (qtdFuncProc > 1)
                                if (MessageBox.Show("Nessa folha existem " + qtdFuncProc.ToString() + " matriculas processadas. Deseja deixá-las fora desse novo processamento?",
                                    "Orbis Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    igJaProcess = true;
                        }
                        ds.Dispose();
                        processFolha(frmFltVin.Sql, igJaProcess);
                    }
                frmFltVin.Dispose();
            }
            finally
            {
                // Runs whether the dialog path finishes normally or throws.
                GC.Collect();
            }
        }
        /// <summary>
        /// Switches the print controls between the per-situation mode (rbDet_Setor or rbDet_UOSet)
        /// and the UC mode (rbDet_UC). It does nothing when listDetalhes is empty or none of those
        /// three options is checked.
        /// </summary>
        private void ajustRB_UC_Vinc()
        {
            if (listDetalhes.Rows.Count < 1) return;
            if (!rbDet_Setor.Checked && !rbDet_UC.Checked && !rbDet_UOSet.Checked) return;
            rbDet_Secret.ForeColor = System.Drawing.SystemColors.ControlText;
            rbDet_Secao.ForeColor = System.Drawing.SystemColors.ControlText;
            if (rbDet_Setor.Checked || rbDet_UOSet.Checked) {
                edtCodUCImp.Enabled = false;
                edtDescUCImp.Enabled = false;
                BtnUC.Enabled = false;
                //GroupBox
                foreach(Control c in gbSitFuncImpr.Controls)
                    if (c.GetType().ToString().Contains("Radio"))
                    {
                        RadioButton rb = (RadioButton) c;
                        rb.Visible = false;
                    }
                lblExibFilImpr.Visible = true;

                int chec = 0;
                // temDetChecado returns true only for two or more checked OPC rows. Zero or one
                // checked row takes the singular caption and shows the current row's second cell.
                if (!temDetChecado(ref chec))
                {
                    if (rbDet_UOSet.Checked)
                        gbSitFuncImpr.Text = "UO e Situação Funcional selecionada no cadastro inicial:";
                    else
                        gbSitFuncImpr.Text = "Situação Funcional selecionada no cadastro inicial:";
                    if (listDetalhes.CurrentRow != null)
                        lblExibFilImpr.Text = listDetalhes.CurrentRow.Cells[1].Value.ToString();
                }
                else
                {
                    if (rbDet_UOSet.Checked)
                        gbSitFuncImpr.Text = "UOs e Situações Funcionais selecionadas no cadastro inicial:";
                    else
                        gbSitFuncImpr.Text = "Situações Funcionais selecionadas no cadastro inicial:";
                    lblExibFilImpr.Text = listDetalhes.CurrentRow.Cells[1].Value.ToString();
                    lblExibFilImpr.Text = "";
                    // Builds a list of the second-cell texts of the checked rows. The separator is
                    // " e " when chec is 1, otherwise ", ". The final Remove trims the last two
                    // characters so the trailing ", " is dropped.
                    for (int i = 0; i < listDetalhes.RowCount; i++)
                        if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                        if ((bool)listDetalhes.Rows[i].Cells["OPC"].Value)
                            if (chec == 1)
                                lblExibFilImpr.Text += listDetalhes.Rows[i].Cells[1].Value.ToString() + " e ";
                            else
                                lblExibFilImpr.Text += listDetalhes.Rows[i].Cells[1].Value.ToString() + ", ";
                    lblExibFilImpr.Text = lblExibFilImpr.Text.Remove(lblExibFilImpr.Text.Length - 2);
                }
                // Only the Setor option clears the UC fields and resets FUltUC to 0. UOSet keeps
                // them.
                if (rbDet_Setor.Checked)
                {
                    edtCodUC.Text = ""; edtDescUC.Text = "";
                    edtCodUCImp.Text = ""; edtDescUCImp.Text = "";
                    FUltUC = 0;
                }
                rbDet_Secret.Enabled = false;
                // rbDet_UOSet is disabled only under Setor. Secret and Secao are disabled in both
                // modes.
                if (rbDet_Setor.Checked)
                    rbDet_UOSet.Enabled = false;
                rbDet_Secao.Enabled = false;
                rbDet_UC.ForeColor = System.Drawing.SystemColors.ControlText;
                rbDet_Setor.ForeColor = System.Drawing.Color.Blue;
            }
            else
            {
                edtCodUCImp.Enabled = true;
                edtDescUCImp.Enabled = true;
                BtnUC.Enabled = true;
                gbSitFuncImpr.Text = "Selecione a Situação Funcional:";
                foreach (Control c in gbSitFuncImpr.Controls)
                    if (c.GetType().ToString().Contains("Radio"))
                    {
                        RadioButton rb = (RadioButton)c;
                        rb.Visible = true;
                    }
                lblExibFilImpr.Visible = false;
                rbDet_Secret.Enabled = true;
                rbDet_UOSet.Enabled = true;
                rbDet_Secao.Enabled = true;
                rbDet_UC.ForeColor = System.Drawing.Color.Blue;
                rbDet_Setor.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }
        /// <summary>
        /// Shared click handler for the detail radios. It branches on the control's Name, clears
        /// the fields that depend on the new choice, and always ends by reloading listDetalhes
        /// through carrListDetal.
        /// </summary>
        void RbDet_UCClick(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            rb.ForeColor = System.Drawing.Color.Blue;
            lblSetDep.Text = "Setor/Departamento atual:";
            if (rb.Name.Equals("rbDet_UC") || rb.Name.Equals("rbDet_Setor"))
            {
                edtCodSecret.Text = ""; edtDescSecret.Text = "";
                edtCodSecao.Text = ""; edtDescSecao.Text = "";
                ajustRB_UC_Vinc();
            }
            else if (rb.Name.Equals("rbDet_Secret"))
            {
                edtCodSecao.Text = ""; edtDescSecao.Text = "";
                rbDet_Secao.ForeColor = System.Drawing.SystemColors.ControlText;
            }
            else if (rb.Name.Equals("rbDet_UOSet"))
            {
                lblSetDep.Text = "Situação funcional atual:";
                edtCodSecao.Text = ""; edtDescSecao.Text = "";
                rbDet_Secao.ForeColor = System.Drawing.SystemColors.ControlText;
                ajustRB_UC_Vinc();
            }
            else if (rb.Name.Equals("rbDet_Secao"))
            {
                // A Secao can only be chosen after a Unidade Orçamentária code exists. If the code
                // is empty, the user is warned and the selection is moved back to rbDet_Secret
                // before the list is reloaded.
                if (edtCodSecret.Text.Equals(""))
                {
                    MessageBox.Show("Selecione uma Unidade Orçamentária!!!");
                    rbDet_Secret.Checked = true;
                }
            }
            carrListDetal();
        }
        /// <summary>
        /// When the TIPO_EVENT cell holds "D", the whole row's default text colour is set to red,
        /// not just that cell. Other values leave the row style unchanged.
        /// </summary>
        void ListEventCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (listEvent.Columns[e.ColumnIndex].Name.ToUpper() == "TIPO_EVENT")
            {
                if (e.Value != null)
                {
                    if (e.Value.ToString() == "D")
                        listEvent.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }
        /// <summary>
        /// Adds an event to the vinculo selected in listFunc. It refuses while that vinculo's
        /// resumo equals FRfnaFila, which the message describes as being under update.
        /// </summary>
        void BtnNovEventClick(object sender, EventArgs e)
        {
            if (!btnNovEvent.Enabled) return;

            if (listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Equals(FRfnaFila))
            {
                Funcao.msgErroSimpl("Esse servidor está em atualização, aguarde o processamento!");
                return;
            }

            folha.setTblOutVinc();
            ServiVincul vinc = new ServiVincul();

            // Looks for an EVVIN_TIPEV 26 row among the vinculo's items. Its QUANT_EVENT is
            // compared with 30 when Horista is "2", otherwise with 100. For example, 30 with
            // Horista "2" sets temAfastMat, while 50 with any other Horista value does not. An
            // unparseable quantity counts as 0.
            DataRow dr = utils.getLinhaTBL(dsItemRes.Tables[0], "EVVIN_TIPEV", "26");
            bool temAfastMat = false;
            if (dr != null) {
                double calc = 0;
                double.TryParse(dr["QUANT_EVENT"].ToString(), out calc);
                vinc = new ServiVincul();
                vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                vinc.setVlrObjChave();
                if (vinc.Horista.Value.ToString().Equals("2"))
                    temAfastMat = (calc >= 30);
                else
                    temAfastMat = (calc >= 100);
                vinc = null;
            }
            dr = null;
            // This is only a warning. The add continues after the message.
            if (chBxAtAut.Checked & temAfastMat)
                MessageBox.Show("Funcionário com afastamento completo, só poderá ter evento de complemento de afastamento identificado pela natureza \"4010\" no mesmo!!!",
                                "Orbis Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            vinc = new ServiVincul();
            vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
            vinc.setVlrObjChave();
            ItemFolha it = new ItemFolha();
            it.ChavResumo.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
            it.Vincul = vinc;
            it.Matricula.Value = vinc.CodVincul.Value;
            it.TblComEvt = dsItemRes.Tables[0];
            it.Compet = folha.Compet.Value.ToString();
            // The first character of folha.Tipo is used as TpFolha, so an empty Tipo would throw
            // here.
            it.TpFolha = folha.Tipo.Value.ToString()[0];
            it.FolRecibo = folha.SubTipo.Value.ToString().Equals("3");
            it.AtAut = chBxAtAut.Checked;
            if (it.Cadastrar())
            {
                // InfCompl "41" reloads the events filtered by the new resumo key. Any other
                // result reloads the full list. "99941" also posts the folha accounting entry for
                // that resumo before atuaEvent recalculates.
                if (it.InfCompl.Value.ToString().Equals("41"))
                    carrListEvtos(true, it.ChavResumo.Value.ToString());
                else
                {
                    carrListEvtos(false, "-1");
                    if (it.InfCompl.Value.ToString().Equals("99941"))
                        Conta.addLctFolha("RF.CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() + "'", true, false, "");
                    if (listFunc.Rows.Count > 0 && chBxAtAut.Checked)
                        atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, folha);
                }
            }
            it = null;
            vinc = null;
            listEvent.Focus();
        }
        /// <summary>
        /// Writes the edited values of the current listEvent row back through ItemFolha.Cadastrar.
        /// It then keeps the matching fixed event and the vinculo's HoraMes in step with the new
        /// quantity.
        /// </summary>
        void BtnAlterarClick(object sender, EventArgs e)
        {
            if (!btnAltEvent.Enabled) return;

            folha.setTblOutVinc();
            listEvent.Focus();
            listEvent.Focus();
            // Events with EVVIN_TIPEV "41" need frmLogin.Autoriza(folha, 6) before editing, and
            // their value before the edit is kept in calcAnt.
            bool igCompEven = listEvent.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString().Equals("41");
            double calcAnt = 0;
            if (igCompEven)
            {
                double.TryParse(listEvent.CurrentRow.Cells["VALOR_EVENT"].Value.ToString(), out calcAnt);
                if (!frmLogin.Autoriza(folha, 6)) return;
            }
            bool igVantPerm = listEvent.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString().Equals("1");

            DataTable tbTmp = utils.getTblDGV(listEvent);
            
            ServiVincul vinc = new ServiVincul();
            vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
            vinc.setVlrObjChave();
            ItemFolha it = new ItemFolha();
            it.ChavResumo.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
            it.Vincul = vinc;
            it.Matricula.Value = vinc.CodVincul.Value;
            it.Compet = folha.Compet.Value.ToString();
            it.TblComEvt = dsItemRes.Tables[0];
            it.TpFolha = folha.Tipo.Value.ToString()[0];
            it.FolRecibo = folha.SubTipo.Value.ToString().Equals("3");
            it.AtAut = chBxAtAut.Checked;
            // setVlrObj_DataGridView takes the base SYRELINClassBD by ref to copy the grid row's
            // values into the object. The result is cast back to ItemFolha afterwards.
            SYRELINClassBD x = (SYRELINClassBD)it;
            utils.setVlrObj_DataGridView(listEvent, ref x);
            it = (ItemFolha)x;
                        
            if (it.Cadastrar())
            {
                if (it.InfCompl.Value.ToString().Equals("41"))
                    carrListEvtos(true, it.ChavResumo.Value.ToString());
                else
                {
                    if (igCompEven)
                        Conta.addLctFolha("RF.CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() + "'", true, false, "");
                    // A quantity of 999 skips the fixed-event sync. Otherwise, an existing
                    // EventFixo for the same matricula and event is only rewritten when its
                    // quantity or value text differs from the edited item.
                    if (comum.Funcoes.StrToCurrDef(it.Qtde.Value.ToString(), 0) != 999)
                    {
                        EventFixo ev = new EventFixo();
                        ev.Matricula.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                        ev.CodEvent.Value = it.CodEvent.Value;
                        if (ev.setVlrObjChave())
                            if (!ev.Qtde.Value.ToString().Equals(it.Qtde.Value.ToString()) || !ev.Valor.Value.ToString().Equals(it.Valor.Value.ToString()))
                            {
                                ev.Qtde.Value = it.Qtde.Value.ToString();
                                ev.Valor.Value = it.Valor.Value.ToString();
                                ev.alterar();
                            }
                        ev = null;
                    }
                    carrListEvtos(false, "-1");
                    if (listFunc.Rows.Count > 0 && chBxAtAut.Checked)
                        atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, folha);
                    // Applies only to an EVVIN_TIPEV "1" event on a vinculo with Horista "1", and
                    // only when no event of link type 20, 26, 53, 61 or 65 is present in the
                    // reloaded grid.
                    if (igVantPerm && vinc.Horista.Value.ToString().Equals("1"))
                    {
                        bool temDescVant = false;
                        DataTable tbTmp2 = utils.getTblDGV(listEvent);
                        foreach (DataRow dr2 in tbTmp2.Rows)
                            if (dr2["EVVIN_TIPEV"].ToString().ToString().Equals("20") || dr2["EVVIN_TIPEV"].ToString().ToString().Equals("26") ||
                                dr2["EVVIN_TIPEV"].ToString().ToString().Equals("53") || dr2["EVVIN_TIPEV"].ToString().ToString().Equals("61") || dr2["EVVIN_TIPEV"].ToString().ToString().Equals("65"))
                            {
                                temDescVant = true;
                                break;
                            }
                        tbTmp2.Dispose();
                        if (!temDescVant)
                        {
                            double calcAnt2 = 0;
                            double.TryParse(vinc.HoraMes.Value.ToString(), out calcAnt2);
                            double calcAtu2 = 0;
                            double.TryParse(it.Qtde.Value.ToString(), out calcAtu2);
                            DateTime dtAde;
                            DateTime.TryParse(vinc.Posse.Value.ToString(), out dtAde);
                            DateTime dtFol;
                            DateTime.TryParse(folha.Data.Value.ToString(), out dtFol);
                            // HoraMes changes only when the new quantity differs and Posse is on
                            // or before the first day of the folha's month, built as "01/" plus
                            // the folha's MM/yyyy. A Posse that fails to parse leaves dtAde at
                            // DateTime.MinValue, which passes this test.
                            if (calcAnt2 != calcAtu2 && dtAde <= comum.Funcoes.StrToDate("01/" + dtFol.ToString("MM/yyyy")))
                            {
                                vinc.HoraMes.Value = calcAtu2;
                                vinc.alterar();
                                atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, folha);
                            }
                        }
                    }
                }
            }
            vinc = null;
            tbTmp = null;
            
            listEvent.Focus();
            // After the reloads, the grid cursor is put back on the edited event's code.
            utils.posDGV(listEvent, "CODIG_EVENT", it.CodEvent.Value.ToString());
            it = null;

            if (igCompEven) {
                double calcAnt2 = 0;
                double.TryParse(listEvent.CurrentRow.Cells["VALOR_EVENT"].Value.ToString(), out calcAnt2);
                if (calcAnt != calcAnt2) {
                }
            }

        }

        /// <summary>
        /// Checks codEvtoVinc against the pipe-delimited list. The surrounding pipes force an exact
        /// match, so 10 returns true while 0 or 100 return false. Callers use a true result to skip
        /// the fixed-event prompt.
        /// </summary>
        public static bool ehPadrNoFixo(int codEvtoVinc)
        {
            String igNoFixo = "|1|2|8|10|25|79|";
            return igNoFixo.IndexOf("|" + codEvtoVinc.ToString() + "|") >= 0;
        }

        /// <summary>
        /// Deletes the selected event from the vinculo's resumo, together with its REFER_RESUMO
        /// rows and its in-memory item row. It then offers to remove the matching fixed event.
        /// </summary>
        void BtnExcEventClick(object sender, EventArgs e)
        {
            if (!btnExcEvent.Enabled) return;

            if (listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Equals(FRfnaFila))
            {
                Funcao.msgErroSimpl("Esse servidor está em atualização, aguarde o processamento!");
                return;
            }

            folha.setTblOutVinc();
            listEvent.Focus();
            // A non-empty FEvtsUsuar works as a pipe-delimited list of allowed event codes. An
            // empty value allows every event.
            if (!frmPrincipal.FEvtsUsuar.Equals(""))
                if (!frmPrincipal.FEvtsUsuar.Contains("|" + listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString() + "|")) {
                    Funcao.msgErroSimpl("O Evento não está acessível ao usuário!");
                    return;
                }
            TipoEvento te = new TipoEvento();
            te.Chave.Value = listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();
            te.setVlrObjChave();
            // For a "V" event whose link type is not "1", the net pay is recomputed without this
            // event's value, with the value of any link-79 row added back. For example, a net of
            // 100, an event of 150 and a link-79 value of 20 give -30, and the deletion is
            // blocked.
            if (te.Tipo.Value.ToString().Equals("V") && !te.EvtVinc.Value.ToString().Equals("1"))
            {
                double totFolha = ResumoFolha.getLiquido(dsItemRes.Tables[0],false, null);
                double valDesc = 0;
                double.TryParse(listEvent.CurrentRow.Cells["VALOR_EVENT"].Value.ToString(), out valDesc);
                totFolha -= valDesc;
                DataRow dr = utils.getLinhaTBL(dsItemRes.Tables[0],"EVVIN_TIPEV", "79");
                if (dr != null)
                    totFolha += Funcoes.StrToCurr(dr["VALOR_EVENT"].ToString());
                dr = null;
                if (totFolha < 0) {
                    MessageBox.Show("A Exclusão do evento deixará o funcionário negativo.\nPara prosseguir, será necessário excluir o(s) desconto(s)...", "Orbis Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    te = null;
                    return;
                }
            }
            te = null;
            // The link type is parsed to an int before comparing, so "41" and "18" are matched by
            // numeric value.
            int codTpEvto = Funcoes.StrToInt(listEvent.CurrentRow.Cells["EVVIN_TIPEV"].Value.ToString());
            bool igCompEven = codTpEvto.ToString().Equals("41");
            bool igAfasFuncPub = codTpEvto.ToString().Equals("18");
            if (MessageBox.Show("Deseja mesmo excluir o Evento: " + listEvent.CurrentRow.Cells["DESCR_TIPEV"].Value.ToString() + "?",
                "Orbis Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ServiVincul vinc = new ServiVincul();
                vinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                vinc.setVlrObjChave();
                ItemFolha it = new ItemFolha();
                it.ChavResumo.Value = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString();
                it.CodEvent.Value = listEvent.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();
                it.Vincul = vinc;
                it.Matricula.Value = vinc.CodVincul.Value;
                it.TblComEvt = dsItemRes.Tables[0];
                it.TpFolha = folha.Tipo.Value.ToString()[0];
                it.FolRecibo = folha.SubTipo.Value.ToString().Equals("3");
                it.AtAut = chBxAtAut.Checked;
                // Authorization for link type 41 is asked only after the user confirms. Refusing
                // it leaves the item untouched.
                if (igCompEven && !frmLogin.Autoriza(folha, 6)) return;
                if (it.excluir())
                {
                    if (igCompEven) {
                        Conta.remRFFolha(folha.Compet.Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString());
                    }

                    string sql = "delete from REFER_RESUMO REF where REF.CODIG_EVENT = '" + it.CodEvent.Value.ToString() +
                                 "' and REF.CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() + "'";
                    folha.ExecBco.alterBD(sql);

                    if (igAfasFuncPub)
                    {
                        // When an EVVIN_TIPEV 18 event is deleted, FERIAS rows pointing at this
                        // resumo lose their CODIG_RESUM. The statement runs with UsuarLog 0.
                        sql = "update FERIAS set CODIG_RESUM = null where CODIG_RESUM = '" + listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString() + "'";
                        it.ExecBco.UsuarLog = 0;
                        it.ExecBco.alterBD(sql);
                    }

                    // The deleted item is also removed from dsItemRes, and the change is accepted,
                    // so later net-pay checks and atuaEvent see the table without it. Select must
                    // return at least one row or the index throws.
                    dsItemRes.Tables[0].Select("CODIG_RESUM = '" + it.ChavResumo.Value.ToString() + "' and CODIG_EVENT = '" + it.CodEvent.Value.ToString() + "'")[0].Delete();
                    dsItemRes.Tables[0].AcceptChanges();
                    if (listFunc.Rows.Count > 0 && chBxAtAut.Checked)
                        atuaEvent(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString(), listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString(), true, folha);
                }
                // The fixed-event prompt runs whether or not excluir succeeded, and never for the
                // link types listed in ehPadrNoFixo.
                if (!ehPadrNoFixo(codTpEvto))
                {
                    EventFixo ev = new EventFixo();
                    ev.Matricula.Value = vinc.CodVincul.Value;
                    ev.CodEvent.Value = it.CodEvent.Value;
                    if (ev.setVlrObjChave())
                        if (MessageBox.Show("Deseja Excluir esse evento dos eventos fixos também?",
                            "Orbis Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            ev.excluir();
                    ev = null;
                }
                it = null;
                vinc = null;
                listEvent.Focus();
            }
        }
        /// <summary>
        /// Opens the edit path only when the edit button is visible. The null arguments are not
        /// read by BtnAlterarClick.
        /// </summary>
        void ListEventDoubleClick(object sender, EventArgs e)
        {
            if (btnAltEvent.Visible)
                BtnAlterarClick(null, null);
        }

        /// <summary>
        /// Counts the listDetalhes rows whose OPC cell is a checked box and returns the count
        /// through qtdChecad. The empty-string test skips unset cells before the bool cast. The
        /// result is true only for two or more, so a single checked row gives false with qtdChecad
        /// set to 1.
        /// </summary>
        private bool temDetChecado(ref int qtdChecad)
        {
            qtdChecad = 0;
            for (int i = 0; i < listDetalhes.RowCount; i++)
            {
                if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                if ((bool)listDetalhes.Rows[i].Cells["OPC"].Value)
                    qtdChecad++;
            }
            return qtdChecad > 1;
        }
    }
}
