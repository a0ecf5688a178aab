/*
 * Drives the main window's startup and its menu actions. When the form is first shown,
 * FrmPrincipalShown loads settings. It sends a first-run install through user and institution
 * registration, and it runs the license and idle checks. Most menu handlers follow one pattern:
 * build a modal form, call ShowDialog, then Dispose it. A background thread started by
 * getThreadBloqDesb runs verfBloqWeb, which queries the web server for block flags and pending
 * instructions. Timer1Tick uses the FVerWeb and FOcioso counters to restart that check and to lock
 * the system when it sits idle. A value of -1 in either counter pauses its count.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data.OleDb;
using System.Net.Sockets;
using Microsoft.Win32;

using comum;
using Componentes.SYRELIN.Bases;
using auxVB;
using Folha.classes;
using Folha.forms;

namespace Folha
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Runs once when the form first appears. The order matters: configuration, status and the
        /// background web check are loaded behind the wait screen before any dialog is shown. The
        /// method then splits into the first-run path (no logged user) and the normal path.
        /// </summary>
        private void FrmPrincipalShown(object sender, EventArgs e)
        {
            // Both CNPJ fields are turned from null into empty strings here, so the later Equals
            // calls on them cannot throw.
            if (Empresa.Cnpj == null) Empresa.Cnpj = "";
            if (Empresa.CnpjPrinc == null) Empresa.CnpjPrinc = "";
            utils.inicParada("AGUARDE, carregando as configurações...");
            LblMenu.Text = "";
            AuxFiltAvanc = new auxFiltAvanc();
            // Starting the timer here begins the idle and web-check counters that Timer1Tick
            // advances.
            timer1.Enabled = true;
            setPathAt(); //relativos as automações
            carrStatus();
            // Starts the first background block check. It returns at once when there is no main
            // CNPJ or when FOL_PROCESS is set.
            getThreadBloqDesb();
            // The database date is read here and kept. Later it is compared with the stored sync
            // date, so that "today" follows the server clock rather than the workstation clock.
            System.DateTime vDataBD = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
            utils.finalParada();
            ajustAtualiz();
            confPess();
            // Configuration flags are read with defaults; "1" means on. For the char options, only
            // the first character of the stored value is kept, so a default of "2" gives the char
            // '2'.
            OpcEvtProg = utils.getCfgExtra("LCPROGSEP", -1, "2")[0];
            MantSalMi = utils.getCfgExtra("MANTALMI", -1, "1").Equals("1");
            AddCPC = utils.getCfgExtra("ADD_CPD", -1, "1").Equals("1");
            DecMedia = utils.getCfgExtra("13_MEDIA", -1, "2")[0];
            DecCtaVcto = utils.getCfgExtra("13_CTAVCTO", -1, "2").Equals("1");
            AtivCkList = utils.getCfgExtra("CHECK_LIST", -1, "2").Equals("1");
            
            // With UsuarLog equal to -1 there is no registered user. The method resets several
            // extra settings, opens user registration and, when no institution exists either,
            // institution registration. It then asks for a restart and closes the form, so none of
            // the normal startup below runs.
            if (infoBD.ObjConexao.UsuarLog == -1) { //sem usuário cadastrado conecta com administrador
                utils.setCfgExtra("FUNCPEND", -1, "2"); //zera configuração de exibir funcionários pendentes
                utils.setCfgExtra("CHECK_LIST", -1, "2"); //zera configuração de exibir funcionários pendentes
                utils.setCfgExtra("ANT13_SALMA", -1, "2"); //zera configuração do antecipado
                utils.setCfgExtra("ASSOC_ATEST", -1, "1"); //ativa configuração da associação de atest. de saúde em funcionários
                frmUsuario freUsuar = new frmUsuario(-1);
                freUsuar.ShowDialog();
                freUsuar.Dispose();
                // Empresa.Cnpj was normalised from null to "" above, so an institution that has
                // never been stored lands here as an empty string.
                if (Empresa.Cnpj.Equals("")) { //quer dizer que também não tem a instituição cadastrada
                    abreInsti();
                    envCadOnline();
                }
                MessageBox.Show("Reinicie a folha de pagamento!!!");
                this.Close();
            }
            else {
                //se esta instalando folha pela primeira vez, abri form para cadastrar empresa
                if (Empresa.Cnpj.Equals("NEW")) { 
                    abreInsti();
                    envCadOnline();
                }
                
                int vnResult = 0;
                // When there is no BASES entry in memory, the menu is shown only if the local
                // config has MULTI_BANCO equal to "S" (in any letter case). Otherwise the menu is
                // always shown.
                string vStr = infoBD.frmPrin.getXMLMemor("BASES", ref vnResult);
                if (vStr.Equals("")) //nao existe xml memor... verifica se no config tem MULTI_BANCO = S 
                     menAlterBases.Visible = utils.getVlrConfig(Application.StartupPath, "MULTI_BANCO", "N").ToUpper() == "S";
                else menAlterBases.Visible = true;
                Empresa.QtdRecEvt = Funcoes.StrToInt(utils.getCfgExtra("QUANT_RECALC", -1, "0"));

                menBkpPeriod.Text = "Efetuar um back-up (Executar no servidor)";
                popPortServ.Visible = utils.getCfgExtra("TEM_PS",-1,"2").Equals("1");
                // Adjusting the table space is enabled only when the active database is Oracle.
                popAjusTablesSpace.Enabled = infoBD.Banco == Conexao.Banco.Oracle;
                // The list is pipe-delimited and each test wraps the CNPJ in pipes. So only a
                // whole entry matches; a CNPJ that is just a prefix or part of one does not.
                string vStrIn = "|05105283000150|22980999000115|04314316000109|04873592000107|";
                popEnvSenhaEmail.Visible = vStrIn.Contains("|" + Empresa.CnpjPrinc + "|");

                // Loads sector key "999". If its name does not already contain "TEMPOR", it is
                // renamed and saved. Because of that check, the update happens only once.
                RPMSetor vSetor = new RPMSetor();
                vSetor.Chave.Value = "999";
                if (vSetor.setVlrObjChave()) { //alterar o nome para o contido no checkWEBCard
                    if (!vSetor.Nome.Value.ToString().Contains("TEMPOR")) {
                        vSetor.Nome.Value = "DEMAIS (TEMPORARIOS)";
                        vSetor.alterar();
                    }
                }
                vSetor = null;

                // In this mode every context-menu item is hidden first, and only the two listed
                // items are shown again. Other modes refresh the cargo code list instead.
                if (ehSofDiar()) {
                    for (int n = 0; n < contextMenuStrip1.Items.Count; n++) contextMenuStrip1.Items[n].Visible = false;
                    ajustarOCódigoDaCompetênciaToolStripMenuItem.Visible = true;
                    modelosPersonalizadosDeMalaDiretaToolStripMenuItem.Visible = true;
                    // An unset UO_SOFTDIAR (0) makes the user pick one. Both the chosen unit key
                    // and the management unit of its budget unit are then stored for this
                    // workstation. A lookup that returns a null key stores nothing, so the warning
                    // comes back on the next start.
                    if (Funcoes.StrToInt(utils.getCfgExtra("UO_SOFTDIAR", -1, "0")) == 0) {
                        MessageBox.Show("Sistema com Unidade Orçamentária padrão vazia nessa estação de trabalho. Clique em OK e selecione uma!!!","SYRELIN Soluções",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        UODiaria vUODiaria = new UODiaria();
                        vUODiaria.Consultar("");
                        if (!Funcao.chavNula(vUODiaria)) {
                            utils.setCfgExtra("UO_SOFTDIAR", -1, vUODiaria.Chave.Value.ToString());
                            UnidOrcam vUOrcam = new UnidOrcam();
                            vUOrcam.Chave.Value = vUODiaria.UnidOrcam.Value.ToString();
                            vUOrcam.setVlrObjChave();

                            utils.setCfgExtra("UG_SOFTDIAR", -1, vUOrcam.UnidGest.Value.ToString());
                            vUOrcam = null;
                        }
                        vUODiaria = null;
                    }
                }
                else frmCargo.attCBO();
                
                // Spreads the risk-of-block label across the main panel at half its height.
                lblRiscDeBloq.Left = 0;
                lblRiscDeBloq.Width = panPrinc.Width;
                lblRiscDeBloq.Top = panPrinc.Height / 2;
                // codSistema "3" runs integration mode. Here the main form stays hidden, and it
                // closes and returns when the integration dialog ends. The steps after this block
                // are then skipped.
                if (utils.getVlrConfig(Application.StartupPath, "codSistema", "1").Equals("3")) { //integração
                    //só abre a tela de retorno do contrato pois o admin está conectado
                    bool vCntBloq = false;
                    carrBloqGer(false, ref vCntBloq);
                    this.Visible = false;
                    if (vCntBloq) {
                        // The default button is No. Only a Yes reloads the block status with the
                        // server flag set, then waits 20 × 100 ms behind the wait screen. After
                        // that wait vCntBloq is checked again.
                        if (MessageBox.Show("O sistema de integração está sem contrato ativo! Já foi negociado o novo periodo com o suporte?",
                                            "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                            carrBloqGer(true, ref vCntBloq);
                            utils.inicParada("Aguarde! Verificando no servidor...");
                            for (int n = 1; n <= 20; n++) {
                                utils.cancParada(20, false);
                                Thread.Sleep(100);
                            }
                            utils.finalParada();
                            if (vCntBloq) Funcao.msgErroSimpl("O mesmo continua com o status de suspensão!");
                        }
                    }
                    // The integration form opens only when the contract is not blocked, whether it
                    // was clear at first or cleared by the recheck.
                    if (!vCntBloq) { //abre a tela dos servidores do BD
                        frmIntegContab freInteg = new frmIntegContab();
                        freInteg.ShowDialog();
                        freInteg.Dispose();
                    }                      
                    this.Close();
                    return;
                }

                exibMsgBolVcdo(true);
                
                if (Empresa.TemConvWC) {
                    string vAdminUnico = "";
                    // The current year's account base is checked only when this machine is the
                    // database server. For one specific CNPJ, in December, next year's base is
                    // also prepared.
                    if (infoBD.ehOServidor(ref vAdminUnico)) Conta.verifGDBExerc(DateTime.Now.Year);   
                    if (Empresa.CnpjPrinc.Equals("22980999000115")) { //em dez cria conta do ano Q vem tb (só o BOLETO)
                        if (DateTime.Now.Month == 12) Conta.verifGDBExerc(DateTime.Now.Year + 1);   
                    }
                    if (!ehSofDiar()) {
                        //avisa que não atualizou o webcard hoje
                        string vDtSincAlgor = utils.getCfgExtra("DTSINC_ALGORL", -1, "");
                        // The stored sync date is compared with the database date in dd/MM/yyyy
                        // form. The prompt appears only when they differ, so it shows once per
                        // day, after a sync writes today's date.
                        if (!vDtSincAlgor.Equals(vDataBD.ToString("dd/MM/yyyy"))) 
                            if (MessageBox.Show("O sistema ainda nao foi sincronizado com o WEBCard hoje. Deseja fazer agora?",
                                                "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                                MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                RelWebCard.escServWC(Empresa.CnpjPrinc, false, true, false);
                    }
                }
                
                // If an old Folha.dll sits next to the executable, it is deleted on each start.
                if (File.Exists(Application.StartupPath + @"\Folha.dll")) File.Delete(Application.StartupPath + @"\Folha.dll");
            }
        }
        
        void RemessaToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmPasepRemes freRemessa = new frmPasepRemes();
            freRemessa.ShowDialog();
            freRemessa.Dispose();
        }
        void SeçõesToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmSecao freSecao = new frmSecao(null);
            freSecao.ShowDialog();
            freSecao.Dispose();
        }

        /// <summary>
        /// Fills DTBAS_PROGR only where it is still null, copying from a column chosen by
        /// DB_PROGRESS. The default "2" picks DTBAS_TRIEN, "3" picks AQUIS_SERVI, and any other
        /// value picks POSSE_SERVI. Rows that already have a date are left alone.
        /// </summary>
        private void attDtProgress()
        {
            string vCampoBurl = "POSSE_SERVI";
            string vOpDtProg = utils.getCfgExtra("DB_PROGRESS",-1,"2");
            if (vOpDtProg.Equals("2")) vCampoBurl = "DTBAS_TRIEN";
            else if (vOpDtProg.Equals("3")) vCampoBurl = "AQUIS_SERVI";
            ExecBanco vExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            vExecBco.alterBD("update SERVI_VINCU set DTBAS_PROGR = " + vCampoBurl + " where DTBAS_PROGR is null");
            vExecBco = null;
        }

        void FuncionáriosToolStripMenuItemClick(object sender, EventArgs e)
        {
            exibMsgBolVcdo(false);
            // The progress dates are filled before the employee form opens, so records opened
            // there never show a null DTBAS_PROGR.
            attDtProgress();
            frmServi freSERV = new frmServi("", 0, "");
            freSERV.Location = new System.Drawing.Point(0, 74);
            freSERV.ShowDialog();
            freSERV.Dispose();
        }
        
        void RemessaToolStripMenuItem1Click(object sender, EventArgs e)
        {
            frmCtaBBRemes freRemessa = new frmCtaBBRemes();
            freRemessa.ShowDialog();
            freRemessa.Dispose();
        }
        void RetornoToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmPasepRetorn freRetorno = new frmPasepRetorn();
            freRetorno.ShowDialog();
            freRetorno.Dispose();
        }
        void RetornoToolStripMenuItem1Click(object sender, EventArgs e)
        {
            frmCtaRetorn freRetorno = new frmCtaRetorn();
            freRetorno.ShowDialog();
            freRetorno.Dispose();
        }

        /// <summary>
        /// The institution form is placed just below the main menu area (y = 74), the same place
        /// used for the employee and vacation forms.
        /// </summary>
        private static void abreInsti()
        {
            frmInsti freInsti = new frmInsti(null);
            freInsti.Location = new System.Drawing.Point(0, 74);
            freInsti.ShowDialog();
            freInsti.Dispose();
        }

        //obs: envia o relat email de cadastro do novo cliente on-line
        private static void envCadOnline()
        {
            // Nothing is sent when NatJurid is blank or "1066". After a send, NatJurid is cleared,
            // so a second call in the same session sends nothing.
            if (Empresa.NatJurid.Trim().Equals("") || Empresa.NatJurid.Trim().Equals("1066")) return;
            utils.inicParada("Aguarde, concluindo as configurações...");
            Funcoes.envEmail(Empresa.NatJurid, "Novo cliente:" + Empresa.Nome);
            Empresa.NatJurid = "";
            utils.finalParada();
        }
        
        /// <summary>
        /// Only this one CNPJ is refused here, and only in the mode where ehSofDiar is true. In
        /// every other case the institution form opens.
        /// </summary>
        void InstituiçãoToolStripMenuItem1Click(object sender, EventArgs e)
        {
            //acesso diarias ou acesso da contab
            if (ehSofDiar() && Empresa.CnpjPrinc.Equals("22980999000115")) Funcao.msgErroSimpl("Acesso não permitido à essa estação");                
            else abreInsti();            
        }
        void UnidadesDeControleToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmUnidControl freUnidCont = new frmUnidControl(null);
            freUnidCont.ShowDialog();
            freUnidCont.Dispose();
        }
        void MenuInstituicaoClick(object sender, EventArgs e)
        {
            frmUnidGestor freUniGes = new frmUnidGestor(null);
            freUniGes.ShowDialog();
            freUniGes.Dispose();
        }
        void UnidadesToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmUnidOrcam freUniOrc = new frmUnidOrcam(null);
            freUniOrc.ShowDialog();
            freUniOrc.Dispose();
        }
        void TiposDeAvaliaçãoToolStripMenuItemClick(object sender, EventArgs e)
        {
            Avaliacao vAvaliac = new Avaliacao();
            frmTpAval freTpAval = new frmTpAval();
            freTpAval.ShowDialog();
            freTpAval.Dispose();
        }
        void VínculosToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmSetor freSetor = new frmSetor();
            freSetor.ShowDialog();
            freSetor.Dispose();
        }
        void CargosToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmCargo freCargo = new frmCargo(null);
            freCargo.ShowDialog();
            freCargo.Dispose();
        }
        void TipoDeEventosToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmTipoEvento freTpEvento = new frmTipoEvento(null);
            freTpEvento.ShowDialog();
            freTpEvento.Dispose();
        }

        /// <summary>
        /// The processing form opens only while its menu entry is enabled. Afterwards the
        /// institution data is reloaded, because processing can change it.
        /// </summary>
        public void abreProcesFol()
        {
            if (menProcFol.Enabled) {
                frmFolha freFolha = new frmFolha(false);
                freFolha.ShowDialog();
                freFolha.Dispose();
                carrDadInsti("", null);
            }
            else Funcao.msgErroSimpl("O Menu Folha/Processasmento está desabilitado!!!");
        }
        void ProcessamentoToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Fills null progress dates first, so payroll processing never meets a null
            // DTBAS_PROGR.
            attDtProgress();
            abreProcesFol();
            exibMsgBolVcdo(false);
        }

        //carrega as colunas de uma planilha em modo Modo de Leit.Lógica
        private void setVlrTbl(ref DataTable tbl, ref StreamReader vArq, string linhaLida, char delimit)
        {
            // A null or blank line adds nothing. The first line given to an empty table becomes
            // the column headers. Each later line becomes a row whose fields fill the columns in
            // order.
            if (linhaLida == null || linhaLida.Trim().Equals("")) return;
            // Double quotes are removed before splitting, so a quoted field is stored without its
            // quotes. A delimiter inside quotes still splits the field.
            linhaLida = linhaLida.Replace("\"","");
            string vStrEnc;
            int vnAt, vnInd = 0;
            bool vCriaCols = tbl.Columns.Count <= 0;
            DataRow vDataRow = null;
            if (!vCriaCols) vDataRow = tbl.NewRow();
            // Splits at each delimiter. With ';', "a;b;c" gives "a", "b", "c". A trailing
            // delimiter, as in "a;b;", leaves an empty remainder that ends the loop, so no empty
            // last field is produced.
            while (!linhaLida.Equals(""))
            {
                vnAt = linhaLida.IndexOf(delimit.ToString());
                if (vnAt < 0)
                {
                    vStrEnc = linhaLida;
                    linhaLida = "";
                }
                else
                {
                    vStrEnc = linhaLida.Substring(0, vnAt);
                    linhaLida = linhaLida.Substring(vnAt + 1);
                }
                if (vCriaCols) tbl.Columns.Add(vStrEnc);
                else vDataRow[vnInd] = vStrEnc;
                vnInd++;
            }
            if (!vCriaCols) tbl.Rows.Add(vDataRow);
            vDataRow = null;
        }

        void RescisãoToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmRescisao freRescisao = new frmRescisao((Rescisao) null, false);
            freRescisao.ShowDialog();
            freRescisao.Dispose();
        }
        void EscalaDeFériasToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmFerias freFerias = new frmFerias();
            freFerias.Location = new System.Drawing.Point(0, 74);
            freFerias.ShowDialog();
            freFerias.Dispose();
        }
        void Button2Click(object sender, EventArgs e)
        {
            // The release code is built from the current year and month (yyMM), then 13 minus the
            // month padded left to two digits, then "BD". In month 3 the middle part is "10"; in
            // month 11 it is "02". The entered text is upper-cased before it is compared.
            string vKey = DateTime.Now.ToString("yyMM") + Funcao.inserCarac(Tipos.Align.left, (13 - DateTime.Now.Month).ToString(), 2, '0') + "BD";
            if (utils.inputQuery("Informe o código de liberação:", "", true).ToUpper().Equals(vKey)) {
                frmOpcoes5 freOp = new frmOpcoes5();
                freOp.rbOpcao_1.Text = "Base de dados local";
                freOp.rbOpcao_2.Text = "Base de dados externa";
                freOp.rbOpcao_3.Text = "Base de dados Access no servidor SYRELIN";
                freOp.rbOpcao_4.Text = "Base de dados de LOG separada";
                freOp.rbOpcao_5.Text = "Comparativo de Lançamentos WEBCard com CONTA local";
                // The separate-log option is enabled only when a log connection exists.
                freOp.rbOpcao_4.Enabled = infoBD.ConnLog != null;
                if (freOp.ShowDialog() == DialogResult.OK) {
                    if (freOp.rbOpcao_1.Checked) {
                        frmFiltCons freFil = new frmFiltCons(false, false, "1", "");
                        freFil.ShowDialog();
                        freFil.Dispose();
                    }
                    else if (freOp.rbOpcao_2.Checked) {
                        frmConectAux freConect = new frmConectAux();
                        if (freConect.ShowDialog() == DialogResult.OK) {
                            string vTipBD = "1";
                            // CNX_TP sets how the external base is opened. "4" switches to type
                            // "2" and uses the chosen path. "5" loads a spreadsheet picked from
                            // disk, starting at the row the user gives. Any other value hands over
                            // the auxiliary connection.
                            string vnOpcAx = utils.getCfgExtra("CNX_TP", -1, "");
                            if (vnOpcAx.Equals("4")) vTipBD = "2";
                            frmFiltCons freFil = new frmFiltCons(false, false, vTipBD, "");
                            if (vTipBD.Equals("2")) freFil.edtDirPadrao.Text = freConect.edtCamBD.Text;
                            if (utils.getCfgExtra("CNX_TP", -1, "").Equals("5")) {
                                OpenFileDialog dlg = new OpenFileDialog();
                                if (dlg.ShowDialog() == DialogResult.OK) {
                                    string vStrLinha = utils.inputQuery("Informe a linha inicial para os títulos da planilha:", "1", false);
                                    // A header row of zero or non-numeric text turns into a value
                                    // that is not positive, and in that case no spreadsheet is
                                    // loaded.
                                    if (Funcoes.StrToInt(vStrLinha) > 0) {
                                        DataTable vTable = ModelPers.getTblExcel(dlg.FileName, Funcoes.StrToInt(vStrLinha));
                                        freFil.listDetalhes.DataSource = vTable;
                                    }
                                }
                                dlg = null;
                            }
                            else {
                                if (freConect.ConnAux != null) {
                                    // When the auxiliary connection has no database name, the
                                    // caption shows the connection path instead.
                                    if (!freConect.ConnAux.Database.Equals("")) freFil.Text = "Base atual: " + freConect.ConnAux.Database;
                                    else freFil.Text = "Base atual: " + freConect.ObjCnxAux.Path;
                                }
                                freFil.objCnx = freConect.ObjCnxAux;
                                freFil.Conn = freConect.ConnAux;
                            }
                            freFil.ShowDialog();
                            freFil.Dispose();
                        }
                        freConect.Dispose();
                    }
                    else if (freOp.rbOpcao_3.Checked) {
                        frmFiltCons freFil = new frmFiltCons(false, false, "3", "");
                        freFil.edtDirPadrao.Text = Empresa.CnpjPrinc + @"\RPMConsig.mdb";
                        freFil.ShowDialog();
                        freFil.Dispose();
                    }
                    else if (freOp.rbOpcao_4.Checked) { //LOG
                        frmFiltCons freFil = new frmFiltCons(false, false, "1", "");
                        freFil.Text = "Base atual: " + infoBD.ObjConeLog.Path;
                        freFil.objCnx = infoBD.ObjConeLog;
                        freFil.Conn = infoBD.ConnLog;
                        freFil.ShowDialog();
                        freFil.Dispose();
                    }
                    else { //opção do conta.gdb
                        frmOpcoes freOpc = new frmOpcoes();
                        freOpc.rbOpcao_1.Text = "Conferencia dos lançamentos";
                        freOpc.rbOpcao_2.Text = "Abrir a base de dados CONTA.GDB";
                        if (freOpc.ShowDialog() == DialogResult.OK)
                        {
                            if (freOpc.rbOpcao_2.Checked)
                            {
                                frmFiltCons freFil = new frmFiltCons(false, false, "1", "");
                                Conta vContaAc;
                                // For this one CNPJ the user picks the year of the account base.
                                // Every other client opens the current year's base.
                                if (Empresa.CnpjPrinc.Equals("22980999000115")) {
                                    string vStrNum = utils.inputQuery("Informe o Exercício:", DateTime.Now.Year.ToString(), false);
                                    vContaAc = new Conta(Funcoes.StrToInt(vStrNum));
                                }
                                else vContaAc = new Conta(DateTime.Now.Year);
                                // Creates any missing tables and checks the automatic columns in
                                // the account base before it is opened for browsing.
                                infoBD.criTblAutom(new SYRELINClassBD[] { vContaAc });
                                infoBD.verCposAutom(new SYRELINClassBD[] { vContaAc });
                                freFil.Text = "Base atual: " + vContaAc.ExecBco.ObjConexao.Path;
                                freFil.objCnx = vContaAc.ExecBco.ObjConexao;
                                freFil.Conn = vContaAc.ExecBco.Conn;
                                freFil.ShowDialog();
                                freFil.Dispose();
                                vContaAc = null;
                            }
                            else { //comparativo quitacoes
                                frmCompCtaWEBCardFol freComp = new frmCompCtaWEBCardFol();
                                freComp.ShowDialog();
                                freComp.Dispose();
                            }
                        }    
                        freOpc.Dispose();
                    }
                }
                freOp.Dispose();
            }
            else MessageBox.Show("Chave inválida!!!","SYRELIN Soluções",MessageBoxButtons.OK,MessageBoxIcon.Stop);
        }
        void GFIPSEFIPToolStripMenuItemClick(object sender, EventArgs e)
        {
        }
        void CalculadoraToolStripMenuItemClick(object sender, EventArgs e)
        {
            utils.abreArquiv("calc.exe");
        }
        void UsuáriosToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Login checks can change the connection's logged user. The finally block puts the
            // original user back even if a form throws.
            int vUsuarLogANT = infoBD.ObjConexao.UsuarLog; //guarda o usuario logado normal, se existir
            try {
                //quem é setorista do cliente so pode cadastrar usuarios do mesmo nivel ou menor
                Usuario vUsuar = new Usuario();
                bool vPossAcesso = false;
                // In this mode no login is asked. Otherwise the user must pass authorisation at
                // level 6.
                if (ehSofDiar()) vPossAcesso = true; //diarias não pede login, mais tem nivel < 5
                else vPossAcesso = frmLogin.Autoriza(vUsuar, 6);
                if (vPossAcesso) {
                    frmUsuario freUsuar = new frmUsuario(vUsuarLogANT);
                    freUsuar.ShowDialog();
                    freUsuar.Dispose();
                }
                vUsuar = null;
            }
            finally { //restaura o usuario logado inicial
                infoBD.ObjConexao.UsuarLog = vUsuarLogANT;
            }
        }

        void ResumoPorCompetênciaToolStripMenuItemClick(object sender, EventArgs e)
        {
            frmResCompt freRes = new frmResCompt();
            freRes.ShowDialog();
            freRes.Dispose();
        }

        void RelaçãoDeFuncionáriosToolStripMenuItemClick(object sender, EventArgs e)
        {
            Relatorio vRel = new Relatorio();
            vRel.impFuncCarg();
            vRel = null;
        }

        //obs: busca apenas no servidor logado
        private void verfBloqWeb()
        {
            // Setting FVerWeb to -1 stops the timer's web counter and adds the "consulting the
            // web" status text while this check runs on its background thread.
            FVerWeb = -1;
            carrConfigShow();
            string vStrSql = "select M.BLOQU_MENSA, M.TEM_PS, M.BLOQU_BACK " +
                             "  from CF_MENSALIDADE M " +
                             " where M.CNPJ_MENSA = '" + Funcao.getEncript(Funcao.soNumero(Empresa.CnpjPrinc)) + "'";
            DataSet vDstRet = utils.getDSWEB(vStrSql, "");
            string vAtivPortServTMP = "0", vBloqBkpExp = "2";
            string vChave = "27856689012345";
            string vBlq = "2";
            // The local block flag is kept encrypted under a fixed key name. A missing or empty
            // value falls back to "2", which means not blocked.
            vBlq = Funcao.getDecript(utils.getCfgExtra(vChave, -1, Funcao.getEncript(vBlq)));
            if (vBlq.Equals("")) vBlq = "2";
            FBloqDir = vBlq.Equals("1");
            if (vDstRet.Tables.Count > 0) {
                if (vDstRet.Tables[0].Rows.Count > 0) {
                    // Server values replace the local flag only when a row exists and its TEM_PS
                    // field is not empty. Otherwise the local flag and the defaults stay.
                    if (!vDstRet.Tables[0].Rows[0]["TEM_PS"].ToString().Equals("")) {
                        vBlq = Funcao.getDecript(vDstRet.Tables[0].Rows[0]["BLOQU_MENSA"].ToString());
                        vAtivPortServTMP = Funcao.getDecript(vDstRet.Tables[0].Rows[0]["TEM_PS"].ToString());
                        vBloqBkpExp = Funcao.getDecript(vDstRet.Tables[0].Rows[0]["BLOQU_BACK"].ToString());
                    }
                }
            }
            if (vBlq.Equals("")) vBlq = "2";
            if (!vBlq.Equals("")) {
                string vBloqAnt = Funcao.getDecript(utils.getCfgExtra(vChave, -1, Funcao.getEncript("2")));
                // The flag is stored and an e-mail sent only when the value changes: "0" blocks
                // closing, "1" blocks the system, and any other value unblocks. So an unchanged
                // status sends no mail.
                if (!vBloqAnt.Equals(vBlq)) {
                    utils.setCfgExtra(vChave, -1, Funcao.getEncript(vBlq));
                    if (vBlq.Equals("0"))      Funcoes.envEmail("Fechamento BLOQUEADO em " + System.DateTime.Now.ToString() + ".", Empresa.CnpjPrinc + " " + Empresa.Nome);
                    else if (vBlq.Equals("1")) Funcoes.envEmail("Sistema BLOQUEADO em " + System.DateTime.Now.ToString() + ".", Empresa.CnpjPrinc + " " + Empresa.Nome);
                    else                       Funcoes.envEmail("Sistema DESBLOQUEADO em " + System.DateTime.Now.ToString() + ".", Empresa.CnpjPrinc + " " + Empresa.Nome);
                }
                FBloqDir = vBlq.Equals("1");
                FBloqFech = vBlq.Equals("0");
            }
            vDstRet.Dispose();
            vDstRet = null;
            bool fUsuWeb = false;
            auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc, ref fUsuWeb);
            // TEM_PS is turned on when either the server flag is "1" or the user is found on the
            // web service. It is turned off otherwise.
            if (vAtivPortServTMP.Equals("1") || fUsuWeb) utils.setCfgExtra("TEM_PS", -1, "1");
            else utils.setCfgExtra("TEM_PS", -1, "2");
            utils.setCfgExtra("BLOQU_BKEXP", -1, vBloqBkpExp);
            verInstrSolic(false); //obs: verifica msgs enviadas lá no gerencial
            if (lblRiscDeBloq.Visible) verifBolPend();
            // Resetting to 0 starts the timer counting again toward the next check.
            FVerWeb = 0;
        }

        //obs: executa as instruções enviadas pela tela gerencial para esta instituição (tabela inst_direta do servidor WEB)
        private void verInstrSolic(bool comMsg)
        {
            if (Empresa.CnpjPrinc == null || Empresa.CnpjPrinc.Equals("")) return;
            // Only instructions that do not begin with "select" are fetched, in order of their
            // titles, and they are run through execSQLPront. Nothing is fetched when there is no
            // main CNPJ.
            string vStrSql = "select SQL_INSTR from inst_direta where CNPJ_INSTR = '" + Funcao.soNumero(Empresa.CnpjPrinc) + "' and SQL_INSTR not like 'select%' order by TITUL_INSTR";
            DataSet vDstRet = utils.getDSWEB(vStrSql, "");
            if (vDstRet != null) {
                if (vDstRet.Tables.Count > 0) execSQLPront(vDstRet.Tables[0], null, comMsg);
                vDstRet.Dispose();
            }
        }

        //obs: verifica mensalidade ou avisos enviados pela tela gerencial
        private void getThreadBloqDesb()
        {
            if (Empresa.CnpjPrinc == null) return;
            if (Empresa.CnpjPrinc.Equals("")) return;
            // The web check is skipped while FOL_PROCESS is set. In that case FVerWeb is set to 0,
            // so the timer counts toward another try.
            if (infoBD.frmPrin.getVlrVar("FOL_PROCESS") == null) { 
                ThreadStart delegateThr = new ThreadStart(verfBloqWeb);
                Thread threadVer = new Thread(delegateThr);
                threadVer.Start();
            }
            else FVerWeb = 0;
        }
        
        private void Timer1Tick(object sender, EventArgs e)
        {
            // A counter at -1 is paused. The web counter is paused while a check runs; the idle
            // counter is paused while the lock dialog is pending.
            if (FOcioso != -1) FOcioso++;
            if (FVerWeb != -1) FVerWeb++;
            // When FVerWeb reaches 7200 a new check starts, and that check sets the counter back
            // to -1.
            if (FVerWeb >= 7200) getThreadBloqDesb();
            // On reaching the limit, the idle counter is paused and in-memory XML is cleared.
            // Cancel in the warning resets the count to 0; any other result locks the system. For
            // the one CNPJ left out, no dialog appears and the counter stays paused.
            if (FOcioso >= 1790) { //bloqueia apos 30min
                FOcioso = -1;
                AuxXMLMemor.Clear();
                if (!Empresa.CnpjPrinc.Equals("04302816000120")) {
                    frmAvisBloq freBloq = new frmAvisBloq();
                    if (freBloq.ShowDialog() != DialogResult.Cancel) infoBD.frmPrin.bloqueia(); //obs: bloqueia o sistema
                    else FOcioso = 0;
                    freBloq = null;
                }
            }
            stPainel2.Text = Empresa.Cidade + ", " + DateTime.Now.ToString("dddd") + " - " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH:mm:ss"); 
            if (FVerWeb == -1) stPainel2.Text += " (consultando a web)";
        }
        
        /// <summary>
        /// Walks the menu tree recursively and enables every item. For users below level 5, each
        /// leaf item stays enabled only if tblCMen has a MENU_USUAR row equal to the encrypted,
        /// accent-free item name. Users at level 5 or higher keep every item enabled.
        /// </summary>
        private void atualMenus(DataTable tblCMen, ToolStripMenuItem itens)
        {
            foreach (ToolStripItem vitItens in itens.DropDownItems)
            {
                vitItens.Enabled = true;
                // Separators are matched by their type name and are skipped, because they cannot
                // be cast to ToolStripMenuItem.
                if (!vitItens.GetType().ToString().Equals("System.Windows.Forms.ToolStripSeparator")) {
                    if (((ToolStripMenuItem)vitItens).HasDropDownItems) atualMenus(tblCMen, (ToolStripMenuItem)vitItens);
                    else if (infoBD.ObjConexao.NivUsuar < 5) {
                        if (utils.getLinhaTBL(tblCMen, "MENU_USUAR", Funcao.getEncript(Funcao.RemoveAcento(vitItens.Name))) == null) vitItens.Enabled = false;
                    }
                }
            }
        }
    }
}
