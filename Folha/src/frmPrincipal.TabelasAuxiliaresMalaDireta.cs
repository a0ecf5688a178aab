/*
 * Menu, toolbar and mouse handlers of the main form for payroll tools: mail-merge and HTML exports
 * built from employee filters, import and export of the INSS, IRRF, family-allowance and
 * minimum-wage tables as XML, manual backup, data migrations, and reports. Most handlers build a
 * modal form or a helper object, run it, and dispose or drop it before returning. Filtered flows
 * chain dialogs: a filter form yields a SQL where clause, an employee list confirms it, and a
 * model list then runs the chosen model with that same clause. The advanced filter is shared
 * through infoBD.frmPrin.AuxFiltAvanc, and limpFiltCompl resets it before the flows that use it.
 * Database access goes through the shared infoBD.ObjConexao and infoBD.Conn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;

namespace Folha
{
    public partial class frmPrincipal : Form
    {
        private void cancelarCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The argument "2" is passed as given. The form is shown modally and disposed right
            // after, because a form closed from ShowDialog is hidden, not disposed, and would
            // otherwise keep its handle until collected.
            frmCFBloqCart frm = new frmCFBloqCart("2");
            frm.ShowDialog();
            frm.Dispose();
        }

        private void menBuscArqDeb_Click(object sender, EventArgs e)
        {
            // Only shows an error message and returns; no file is read.
            Funcao.msgErroSimpl("Procedimento desabilitado temporariamente!");return;
        }

        private void menTrocSen_Click(object sender, EventArgs e)
        {
            frmAltSenha fAltSenh = new frmAltSenha(null);
            fAltSenh.ShowDialog();
            fAltSenh.Dispose();
        }

        private void menCartConsig_Click(object sender, EventArgs e)
        {
            frmCartConsig fCartCons = new frmCartConsig();
            fCartCons.ShowDialog();
            fCartCons.Dispose();
        }

        private void menMalDirCedC_Click(object sender, EventArgs e)
        {
            // The filter form sets SqlWher. If it is cancelled, the model list is skipped, but the
            // filter form is still disposed below.
            frmFiltCons frmFiltC = new frmFiltCons(true, false, "", "");

            if (frmFiltC.ShowDialog() == DialogResult.OK)
            {
                // The model list receives the same where clause and is limited to models whose
                // TIPO_MODEL is '3'.
                frmListModelPers frmMalaD = new frmListModelPers(frmFiltC.SqlWher, "TIPO_MODEL = '3'", "");
                frmMalaD.ShowDialog();
                // Generation runs only when the list leaves a model in FModelPers, so closing the
                // list without a choice does nothing.
                if (frmMalaD.FModelPers != null) frmMalaD.FModelPers.gerMalCedC(frmFiltC.SqlWher);
                frmMalaD.Dispose();
            }

            frmFiltC.Dispose();
        }

        private void menFinanc_Click(object sender, EventArgs e)
        {
            Servidor objSrv = new Servidor();

            // Consultar fills the employee object. An empty Matricula afterwards means no employee
            // was picked, and the financial view is skipped.
            objSrv.Consultar("");

            if (!objSrv.Matricula.Value.ToString().Equals(""))
            {
                ServiVincul objServVinc = new ServiVincul();

                // The employee's Matricula string is used as the link code, so the financial view
                // opens on that employee's record.
                objServVinc.CodVincul.Value = objSrv.Matricula.Value.ToString();

                objServVinc.setVlrObjChave();

                utils.exibFinanc(objServVinc, objSrv.Nome.Value.ToString(), 2, "", false, 0);

                objServVinc = null;
            }

            objSrv = null;
        }

        private void frmPrincipal_MouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse movement over the form zeroes the FOcioso idle count; the capture handler
            // below does the same.
            FOcioso = 0;
        }

        private void frmPrincipal_MouseCaptureChanged(object sender, EventArgs e)
        {
            FOcioso = 0;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Runs the same action as the menu item, passing null for both sender and arguments.
            menBxVersaoNova_Click(null, null);
        }

        private void toolStripButton1_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows a hand cursor while the pointer is over the button. MouseLeave restores the
        /// default cursor.
        /// </summary>
        private void toolStripButton1_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void menConvCred_Click(object sender, EventArgs e)
        {
            Conveniado objConv = new Conveniado();

            // The form opens only when frmLogin.Autoriza grants level 5 for the Conveniado object.
            if (frmLogin.Autoriza(objConv, 5))
            {
                frmConven frmConven = new frmConven(true, null, 0);
                frmConven.ShowDialog();
                frmConven.Dispose();
            }

            objConv = null;
        }

        private void importarDoAplicativoDeDiáriasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fDialog = new OpenFileDialog();
            Portaria objPort;

            // Only a suggested file name; the user can pick any file. Cancelling skips both the
            // import and the update.
            fDialog.FileName = "diarias.xml";

            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                objPort = new Portaria();

                objPort.buscXMLSGDR(fDialog.FileName);

                // After the import, fills GESTO_PORTA on each portaria where it is still null. The
                // value is the GESTO_SECRE of the secretaria whose CODIG_SECRE equals the
                // CODIG_EMPRE of the portaria's link. Rows that already have a value are left
                // alone, so running it twice changes nothing more.
                objPort.ExecBco.alterBD("update PORTARIA P set P.GESTO_PORTA = (select SEC.GESTO_SECRE from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE where SV.CODIG_VINCU = P.CODIG_VINCU) where P.GESTO_PORTA is null");

                objPort = null;
            }

            fDialog = null;
        }

        /// <summary>
        /// Updates the INSS, family-allowance, minimum-wage and IRRF tables from one XML file, or
        /// with empty data when no file is found. conseguiu returns true only if all four updates
        /// succeed.
        /// </summary>
        private static void attTblAux(string nomArqXML, bool ehAutom, ref bool conseguiu)
        {
            bool ehArqWEB;
            string strINSS, strIRRF, strSF, strSM;
            DataSet tbDados, tbTemp;

            ehArqWEB = false;

            // The prompt appears only for an interactive call with no file name. For example,
            // menAttTblAux passes ("", false) and gets the question, while a call with ehAutom
            // true and "" skips it, keeps ehArqWEB false and ends with four empty strings.
            if (nomArqXML.Equals("") && !ehAutom)
            {
                ehArqWEB = true;

                if (MessageBox.Show("A Atualização será diretamente da Internet?", "SYRELIN Soluções",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    OpenFileDialog fDialog = new OpenFileDialog();
                    fDialog.FileName = "TabelasAuxiliares.xml";
                    // If the user picks a file, ehArqWEB stays true; if the user cancels,
                    // nomArqXML stays "", and File.Exists below is false.
                    if (fDialog.ShowDialog() == DialogResult.OK) nomArqXML = fDialog.FileName;
                    fDialog.Dispose();
                    fDialog = null;
                }
            }

            strINSS = "";
            strIRRF = "";
            strSF = "";
            strSM = "";

            // A missing file, including the empty name, leaves all four strings "", and each
            // attTblWEB call still runs with "".
            if (File.Exists(nomArqXML))
            {
                tbDados = new DataSet();

                tbDados.ReadXml(nomArqXML);

                tbTemp = new DataSet();

                // Each table is copied into its own DataSet so that GetXml yields XML for that
                // table alone. The names match the ones menExpTblAux writes.
                Funcoes.addTBL(ref tbTemp, tbDados.Tables["INSS"], "INSS", true);
                strINSS = tbTemp.GetXml();
                tbTemp.Dispose();

                tbTemp = new DataSet();

                Funcoes.addTBL(ref tbTemp, tbDados.Tables["IRRF"], "IRRF", true);
                strIRRF = tbTemp.GetXml();
                tbTemp.Dispose();

                tbTemp = new DataSet();

                Funcoes.addTBL(ref tbTemp, tbDados.Tables["SAL_FAM"], "SAL_FAM", true);
                strSF = tbTemp.GetXml();
                tbTemp.Dispose();

                tbTemp = new DataSet();

                Funcoes.addTBL(ref tbTemp, tbDados.Tables["SAL_MINIMO"], "SAL_MINIMO", true);
                strSM = tbTemp.GetXml();
                tbTemp.Dispose();

                tbTemp = null;

                tbDados.Dispose();
                tbDados = null;
            }


            // Order is INSS, then family allowance, minimum wage and IRRF. Each step runs only if
            // the previous one succeeded, so the first failure stops the rest and leaves conseguiu
            // false.
            conseguiu = Inss.attTblWEB(strINSS, ehArqWEB);
            if (conseguiu) conseguiu = SalFamilia.attTblWEB(strSF, ehArqWEB);
            if (conseguiu) conseguiu = SalMinimo.attTblWEB(strSM, ehArqWEB);
            if (conseguiu) conseguiu = Irrf.attTblWEB(strIRRF, ehArqWEB);
        }

        private void menAttTblAux_Click(object sender, EventArgs e)
        {
            bool conseguiu = false;
            // The result is not read here; attTblAux shows its own prompts.
            attTblAux("", false, ref conseguiu);
        }

        private void menExpTblAux_Click(object sender, EventArgs e)
        {
            string caminhArq;
            DataSet tblAux, tbDados;
            string strSQL;

            // Saved next to the executable, under the same name the import dialog in attTblAux
            // suggests, so the file can be fed straight back in. WriteXml replaces an existing
            // file.
            caminhArq = System.Windows.Forms.Application.StartupPath + "\\TabelasAuxiliares.xml";

            tblAux = new DataSet();

            // Each table is read ordered by its start and limit columns. The minimum-wage table is
            // ordered by start date, newest first.
            strSQL = "select * from INSS order by INICI_INSS, LIMIT_INSS";

            tbDados = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

            // Each query result is added under a fixed table name (INSS, IRRF, SAL_FAM,
            // SAL_MINIMO), which attTblAux later looks up by name.
            Funcoes.addTBL(ref tblAux, tbDados.Tables[0], "INSS", true);

            strSQL = "select * from IRRF order by INICI_IRRF, LIMIT_IRRF";

            tbDados = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

            Funcoes.addTBL(ref tblAux, tbDados.Tables[0], "IRRF", true);

            strSQL = "select * from SAL_FAM order by INICI_SALFA, LIMIT_SALFA";

            tbDados = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

            Funcoes.addTBL(ref tblAux, tbDados.Tables[0], "SAL_FAM", true);

            strSQL = "select * from SAL_MINIMO order by INICI_SALMI desc";

            tbDados = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

            Funcoes.addTBL(ref tblAux, tbDados.Tables[0], "SAL_MINIMO", true);


            tbDados.Dispose();
            tbDados = null;

            tblAux.WriteXml(caminhArq);

            tblAux.Dispose();
            tblAux = null;

            MessageBox.Show("Arquivo salvo como: " + caminhArq);
        }

        /// <summary>
        /// Exports the full content of 13 lookup tables into one XML file, each under its own
        /// database table name, and reports the path.
        /// </summary>
        private void getTblInicial()
        {
            string caminhArq;
            DataSet tblIni, tbDados;
            string strSQL, nomeTable;


            caminhArq = System.Windows.Forms.Application.StartupPath + "\\TblIniciais.xml";

            tblIni = new DataSet();

            SYRELINClassBD[] lstObjBD = { 

                                    new Banco(), new Cbo(), new Desligamento(),
                                    new Municipio(), new Nacionalidade(), new NaturJurid(),
                                    new Raca(), new RPMCargo(), new RPMEvento(), new RPMSetor(),
                                    new Vinculo(), new Setor(), new UnidGestor()};

            foreach (SYRELINClassBD objCls1 in lstObjBD)
            {
                // The table name comes from the class's first field, so each class listed must
                // have at least one field.
                nomeTable = objCls1.Campos[0].NomTable;
                strSQL = "select * from " + nomeTable;
                // No where or order clause: every row of the table is exported in the order the
                // database returns it.
                tbDados = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

                Funcoes.addTBL(ref tblIni, tbDados.Tables[0], nomeTable, true);
                tbDados.Dispose();
                tbDados = null;
            }

            tblIni.WriteXml(caminhArq);

            tblIni.Dispose();
            tblIni = null;

            MessageBox.Show("Arquivo salvo como: " + caminhArq);
        }

        private void menUserFaltas_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();

            objConf.funcFalta();

            objConf = null;
        }

        private void menConsQtde_Click(object sender, EventArgs e)
        {
            frmConsQtdeFunc frmConsQtd = new frmConsQtdeFunc();
            frmConsQtd.ShowDialog();
            frmConsQtd.Dispose();
        }

        private void popMigrarFolDelphi_Click(object sender, EventArgs e)
        {
            frmMigraDelphi frmMigrDelphi = new frmMigraDelphi();
            frmMigrDelphi.ShowDialog();
            frmMigrDelphi.Dispose();
        }

        private void menImpRecTXT_Click(object sender, EventArgs e)
        {
            frmMigrRecTXT frmMigRecTXT = new frmMigrRecTXT();
            frmMigRecTXT.ShowDialog();
            frmMigRecTXT.Dispose();
        }

        private void menGerRecib_Click(object sender, EventArgs e)
        {
            frmRecibo frmSRecibo = new frmRecibo(null, null, null);
            frmSRecibo.ShowDialog();
            frmSRecibo.Dispose();
        }

        private void menRelAtesPer_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();

            objConf.relAtest();

            objConf = null;
        }

        private void consHEFunc_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();

            // Empty column and key arguments: the overtime report for each employee.
            objConf.consHotExtrConf("", "");

            objConf = null;
        }

        private void consHESecr_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();

            // Passes the secretaria code and description columns, plus CODIG_SECRE as the key, for
            // the per-secretaria variant.
            objConf.consHotExtrConf("SEC.CODIG_SECRE, SEC.DESCR_SECRE", "CODIG_SECRE");

            objConf = null;
        }

        private void consHESetor_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();

            // Same report, using the section code and description columns with CODIG_SECAO as the
            // key.
            objConf.consHotExtrConf("SC.CODIG_SECAO, SC.DESCR_SECAO", "CODIG_SECAO");

            objConf = null;
        }

        private void menImpPortTxt_Click(object sender, EventArgs e)
        {
            frmMigrPortTXT frmMigPortTXT = new frmMigrPortTXT();
            frmMigPortTXT.ShowDialog();
            frmMigPortTXT.Dispose();
        }

        private void menAnivRel_Click(object sender, EventArgs e)
        {
            Relatorio objRel = new Relatorio();
            // The flag is the only difference from menAnivArq_Click, which passes true.
            objRel.impAniv(false);
            objRel = null;
        }

        private void menAnivArq_Click(object sender, EventArgs e)
        {
            Relatorio objRel = new Relatorio();
            objRel.impAniv(true);
            objRel = null;
        }

        /// <summary>
        /// Manual backup. It must run on the database server unless the database is Access. Users
        /// other than "syrelin" are blocked by BLOQU_BKEXP = "1", except when ehInicio is true.
        /// </summary>
        private static void backUpManual(bool ehInicio, bool forcEnvNuv)
        {
            string cpoPesq;
            string nomArqP;
            bool ehComLog;

            Conexao.Banco bancoAt;

            string strSQL = "";

            // For any database except Access, the backup must run on the database server.
            // ehOServidor is called with strSQL by reference, and strSQL is not used afterwards.
            bancoAt = infoBD.Banco;
            if (bancoAt != Conexao.Banco.Access)
            {
                if (!infoBD.ehOServidor(ref strSQL))
                {
                    Funcao.msgErroSimpl("O Back-Up deverá ser feito no servidor");
                    return;
                }
            }

            // The "syrelin" login skips the block check. With Oracle, it is also the only login
            // offered the option of a backup with log.
            if (!infoBD.ObjConexao.NomUsLog.Equals("syrelin"))
                if (!ehInicio)
                    if (utils.getCfgExtra("BLOQU_BKEXP", -1, "2").Equals("1"))
                    {
                        MessageBox.Show("Sistema sem back-up configurado ou com licença vencida. Entre em contato com a SYRELIN Soluções.", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                
            // The last directory used is stored under ULTDIR_BKP. If nothing is stored, or the
            // stored value is empty, StartupPath\Dados is offered.
            cpoPesq = "ULTDIR_BKP";
            nomArqP = utils.getCfgExtra(cpoPesq, -1, Application.StartupPath + "\\Dados");
            if (nomArqP.Equals("")) nomArqP = Application.StartupPath + "\\Dados";

            nomArqP = utils.inputQuery("Informe o diretório para Back-UP", nomArqP);
            // Clearing the input cancels the backup, and the stored directory is not changed.
            if (nomArqP.Equals("")) return;

            ehComLog = false;

            // Asked only for Oracle and that login. In every other case the backup runs without
            // log.
            if (bancoAt == Conexao.Banco.Oracle && infoBD.ObjConexao.NomUsLog.Equals("syrelin"))
                if (MessageBox.Show("Esse usuário permite gerar back-up com log. Deseja gravar o log?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) ehComLog = true;

            Backup.gerBack(true, ehComLog, nomArqP, false, forcEnvNuv);

            // The directory is saved only after gerBack returns, so the next backup offers the
            // same folder.
            utils.setCfgExtra(cpoPesq, -1, nomArqP);
        }

        private void menBkpPeriod_Click(object sender, EventArgs e)
        {
            // ehInicio false: the BLOQU_BKEXP block check applies to users other than the exempt
            // login.
            backUpManual(false, false);
        }

        private void menAuxManad_Click(object sender, EventArgs e)
        {
            // Blocked if FBloqDir is set. The BLOQU_BKEXP setting is read only when FBloqDir is
            // false, and a value of "1" also blocks.
            bool bloqDir = FBloqDir;
            if(!bloqDir) bloqDir = utils.getCfgExtra("BLOQU_BKEXP", -1, "2").Equals("1");

            if (bloqDir)
            {
                Funcao.msgErroSimpl("Essa instituição está sem acesso ao Manad. Verifique o contrato com a SYRELINSoluções!");
                return;
            }

            // Created before the choice and disposed at the end, even when the options dialog is
            // cancelled.
            frmManad FManad = new frmManad();

            frmOpcoes frmO = new frmOpcoes();
            frmO.rbOpcao_1.Text = "Gerar arquivo apenas com Previdência INSS";
            frmO.rbOpcao_2.Text = "Gerar com todos os servidores com o PIS/PASEP cadastrado";
            if (frmO.ShowDialog() == DialogResult.OK)
            {
                // Option 1 gives geraManad(true) (INSS only). Any other confirmed choice gives
                // false (everyone with a PIS/PASEP).
                if (frmO.rbOpcao_1.Checked) FManad.geraManad(true);
                else FManad.geraManad(false);
            }
            frmO.Dispose();

            FManad.Dispose();
        }

        private void tabelaDeIncidênciasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorio objRel = new Relatorio();
            objRel.impTpEvtVtInc("", "");
            objRel = null;
        }

        private void relaçãoDeRescisõesPorPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();
            objConf.impRescGraf();
            objConf = null;
        }

        private void relaçãoCompletaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorio objRel = new Relatorio();
            objRel.impEvtFixo();
            objRel = null;
        }

        private void relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorio objRel = new Relatorio();
            objRel.impEvtFixNAvb();
            objRel = null;
        }

        private void arquivoCadastroMargemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMargemTxt frmMargTxt = new frmMargemTxt();
            frmMargTxt.ShowDialog();
            frmMargTxt.Dispose();
        }

        private void arquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmOutCsBanpara frmOutCBp = new frmOutCsBanpara();
            frmOutCBp.ShowDialog();
            frmOutCBp.Dispose();
        }

        private void menTabProg_Click(object sender, EventArgs e)
        {
            Usuario objUsr = new Usuario();

            // The same level-6 check on Usuario guards the custom mail-merge model setup below.
            if (frmLogin.Autoriza(objUsr, 6))
            {
                frmProgressao frmProg = new frmProgressao();
                frmProg.ShowDialog();
                frmProg.Dispose();
            }

            objUsr = null;
        }

        private void abrImportTxt()
        {
            frmImporTXT fImpT = new frmImporTXT();
            fImpT.ShowDialog();
            fImpT.Dispose();
        }

        private void importacaoCadastralDeArquivoTextoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrImportTxt();
        }

        private void ajustarOCódigoDaCompetênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The suggested competence is the database server's date, not the local clock,
            // formatted MM/yyyy (for example 03/2024). A blank answer cancels before anything
            // changes.
            DateTime dataServ = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
            string strNewComp = utils.inputQuery("Informe a competência para liberação:", dataServ.ToString("MM/yyyy"), false);
            if (strNewComp.Equals("")) return;

            bool conseguiu = false;

            // Steps run in order: carrBloqGer with true, then validation of the entered
            // competence, then attTblAuxAut with -1.
            carrBloqGer(true, ref conseguiu);

            validCodCompet(strNewComp);

            attTblAuxAut(-1);
        }

        private void importarSoftwareFolliToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMigraFolli frmMFolli = new frmMigraFolli();
            frmMFolli.ShowDialog();
            frmMFolli.Dispose();

            // TEM_PS is read again after the migration dialog closes, so the popPortServ item
            // shows any change made during it.
            popPortServ.Visible = utils.getCfgExtra("TEM_PS", -1, "2").Equals("1");
        }

        private void estruturaDeFechamentoDoCadastroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmListEstrut frmLEstrutCad = new frmListEstrut(0);
            frmLEstrutCad.ShowDialog();
            frmLEstrutCad.Dispose();
        }

        /// <summary>
        /// Makes sure the Atualiza table holds a record named Auxiliar.mdb. If setVlrObjChave finds
        /// none, downloads Auxiliar.zip into the temp folder, reads Auxiliar.mdb from there and
        /// stores its bytes and size through infoBD.gravAtual. An exception anywhere is caught and
        /// ignored, so menAlterBases_Click goes on with its remaining steps.
        /// </summary>
        private void ajustAtualiz()
        {          
            try
            {
                Atualiza objAtlz = new Atualiza();

                objAtlz.Nome.Value = "Auxiliar.mdb";

                if (!objAtlz.setVlrObjChave())
                {
                    string pathArqTemp;
                    string msgErr;
                    bool arqBaix;
                    System.IO.FileInfo fInfo;

                    auxFolWeb objWeb = new auxFolWeb();

                    msgErr = "";

                    // Downloads into the folder from frmFolha.getPathTemp(""). The path read below
                    // is built from the same folder plus "\Auxiliar.mdb".
                    arqBaix = objWeb.buscArqByte("Auxiliar.zip", "", frmFolha.getPathTemp(""), false, ref msgErr);

                    objWeb = null;

                    if (arqBaix)
                    {
                        pathArqTemp = frmFolha.getPathTemp("");
                        pathArqTemp += "\\Auxiliar.mdb";

                        FileStream objLeitor = new FileStream(pathArqTemp, FileMode.Open, FileAccess.Read);
                        BinaryReader objArqB = new BinaryReader(objLeitor);
                        // Reads the whole file at once; the length is cast to int for ReadBytes.
                        byte[] Arquivo = objArqB.ReadBytes((int)objLeitor.Length);
                        objArqB.Close();
                        objLeitor.Close();

                        fInfo = new System.IO.FileInfo(pathArqTemp);

                        // The size string comes from FileInfo on the same file, so it equals the
                        // length of Arquivo.
                        infoBD.gravAtual(Arquivo, "Auxiliar.mdb", "", fInfo.Length.ToString(), true);

                        fInfo = null;
                    }
                    else Funcao.msgErroSimpl("Erro ao buscar o arquivo access vazio na web!");
                }

                objAtlz = null;
            }
            catch
            {
            }
        }

        private void menAlterBases_Click(object sender, EventArgs e)
        {
            // If connecting to the chosen database fails, the main form closes.
            if (!conecBD(false, true, false))
            {
                Close();
                return;
            }

            else
            {
                // After switching databases, institution data is reloaded and the lock thread
                // restarts. AuxFiltAvanc is replaced so filters built on the previous database are
                // dropped. Version, auxiliary-file and CBO checks then run against the new one.
                carrDadInsti("", null);
                getThreadBloqDesb();

                AuxFiltAvanc = null;
                AuxFiltAvanc = new classes.auxFiltAvanc();

                versDif();

                ajustAtualiz();

                exibMsgBolVcdo(true);

                frmCargo.attCBO();
            }
        }

        private void importarFolhaAssessorPúblicoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMigraAssPub frmMAP = new frmMigraAssPub();
            frmMAP.ShowDialog();
            frmMAP.Dispose();
        }

        private void modelosPersonalizadosDeMalaDiretaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Usuario objUsr = new Usuario();

            if (frmLogin.Autoriza(objUsr, 6))
            {
                frmCadModPers frmCMP = new frmCadModPers();
                frmCMP.ShowDialog();
                frmCMP.Dispose();
            }

            objUsr = null;
        }

        private void gerarArquivoEmHtmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strWh;
            frmFiltCons frmFiltC;
            frmExibFuncFil frmExibF;

            frmFiltC = new frmFiltCons(true, false, "", "");

            // Text and CSV output are disabled on the filter form for the HTML export.
            frmFiltC.rbArq_Txt.Enabled = false;
            frmFiltC.rbArq_Csv.Enabled = false;

            if (frmFiltC.ShowDialog() == DialogResult.OK)
            {
                strWh = "where SV.SITUA_SERVI <> '2'";
                // The user's clause is appended with "and". For example, SqlWher "SV.CODIG_EMPRE =
                // 1" gives "where SV.SITUA_SERVI <> '2' and SV.CODIG_EMPRE = 1". An empty filter
                // keeps only the status condition.
                if (!frmFiltC.SqlWher.Trim().Equals("")) strWh += " and " + frmFiltC.SqlWher;

                frmExibF = new frmExibFuncFil("", strWh, false, true);

                frmExibF.ShowDialog();

                frmExibF.Dispose();
                frmExibF = null;
            }

            // Called whether or not the filter was confirmed.
            infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");

            frmFiltC.Dispose();
            frmFiltC = null;
        }

        /// <summary>
        /// Replaces the main form's advanced-filter state with a fresh instance, so criteria from
        /// an earlier flow do not carry into the next one.
        /// </summary>
        public static void limpFiltCompl()
        {
            infoBD.frmPrin.AuxFiltAvanc = null;
            infoBD.frmPrin.AuxFiltAvanc = new global::Folha.classes.auxFiltAvanc();
        }

        /// <summary>
        /// Two filter paths lead to the same output. The simple filter appends to the status
        /// condition. The full assistant replaces the whole clause when it returns one. Only a
        /// confirmed filter dialog sets algFiltro. Without it, the employee list and model list are
        /// skipped.
        /// </summary>
        private void gerarParaModeloPersonalizadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool algFiltro;
            string strWhr;
            DialogResult dr;
            frmFiltCons frmFiltC;
            frmOpcoes frmOpc;
            frmExibFuncFil frmExibF;
            frmListModelPers frmMalaD;
            frmFilAvancado frmFiltrAv;

            limpFiltCompl();

            algFiltro = false;

            strWhr = "where SV.SITUA_SERVI <> '2'";

            frmOpc = new frmOpcoes();
            frmOpc.rbOpcao_1.Text = "Utilizar filtro simplificado";
            frmOpc.rbOpcao_2.Text = "Assistente com filtro completo";

            dr = frmOpc.ShowDialog();

            if (dr == DialogResult.OK)
            {
                if (frmOpc.rbOpcao_1.Checked)
                {
                    frmFiltC = new frmFiltCons(true, false, "", "");

                    dr = frmFiltC.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        algFiltro = true;

                        if (!frmFiltC.SqlWher.Trim().Equals("")) strWhr += " and " + frmFiltC.SqlWher;
                    }

                    frmFiltC.Dispose();
                    frmFiltC = null;
                }
                else if (frmOpc.rbOpcao_2.Checked)
                {
                    frmFiltrAv = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1", null, false);

                    // Inactive employees are included: the SoAtiv flag and its checkbox are both
                    // cleared, and the absence tab is removed from the assistant.
                    infoBD.frmPrin.AuxFiltAvanc.SoAtiv = false;
                    frmFiltrAv.ChBxApenAtiv.Checked = false;

                    frmFiltrAv.tabControl1.TabPages.Remove(frmFiltrAv.tabAfast);

                    dr = frmFiltrAv.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        algFiltro = true;

                        // Unlike the simple path, the assistant's clause replaces strWhr, so the
                        // SITUA_SERVI condition is dropped. An empty clause keeps the default.
                        if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                            strWhr = "where " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
                    }

                    frmFiltrAv.Dispose();
                    frmFiltrAv = null;
                }
            }

            frmOpc.Dispose();
            frmOpc = null;

            if (algFiltro)
            {
                frmExibF = new frmExibFuncFil("", strWhr, true, true);
                if (frmExibF.ShowDialog() == DialogResult.OK)
                {
                    // Models of types '1', '2' and '11' are offered. The chosen model runs only if
                    // the employee list was confirmed and FModelPers is set.
                    frmMalaD = new frmListModelPers(strWhr, "TIPO_MODEL in ('1', '2', '11')", "");
                    frmMalaD.ShowDialog();
                    if (frmMalaD.FModelPers != null) frmMalaD.FModelPers.exibMaladirPadr(strWhr, null, null, false, false);
                    frmMalaD.Dispose();
                }

                frmExibF.Dispose();
                frmExibF = null;

                infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
            }
        }
               
        private void compararValoresDeDuasFolhasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmComp2Fols frmCF = new frmComp2Fols();
            frmCF.ShowDialog();
            frmCF.Dispose();
        }

        private void filtroSimplificadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Conferencia objConf = new Conferencia();

            objConf.consCpoConf("", "", null);

            objConf = null;
        }

        private void filtroCompletoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the advanced-filter state before opening the configurable-field form with
            // '1'.
            limpFiltCompl();

            frmCampConfgAv frm = new frmCampConfgAv('1');
            frm.ShowDialog();
            frm.Dispose();
        }

        private void contraChequeDiretoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFolha frmSF = new frmFolha(true);
            frmSF.ShowDialog();
            frmSF.Dispose();
        }

        private void penalidadesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPenalidade frmFPena = new frmPenalidade();
            frmFPena.ShowDialog();
            frmFPena.Dispose();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Forwards the original sender and arguments to mnSair.
            mnSair(sender, e);
        }

        private void menEnvCtChqServ_Click(object sender, EventArgs e)
        {
        }

        private void envDiarPend()
        {
            string strAno, msgErro;

            // The current year is suggested. A blank answer cancels.
            strAno = utils.inputQuery("Informe o exercício a ser enviado", DateTime.Now.ToString("yyyy"), false);

            if (strAno.Trim().Equals("")) return;

            msgErro = "";
            // envPWeb fills msgErro by reference and returns success. The message is shown either
            // way: with a warning icon on success and a stop icon on failure.
            if (frmPortaria.envPWeb(strAno, ref msgErro, false)) MessageBox.Show(msgErro, "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else MessageBox.Show(msgErro, "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void enviarAsPortariasAoServidorWEBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            envDiarPend();
        }

        /// <summary>
        /// The service address is derived from the institution CNPJ on the web helper. Only when
        /// soNumero of that CNPJ is not empty does it download the register base and reload
        /// institution data. The Empresa.Cnpj check at the end runs even when the download was
        /// skipped.
        /// </summary>
        private static void attGeralSoftDiar()
        {
            auxFolWeb objWeb = new auxFolWeb();

            objWeb.UrlCtChq = auxFolWeb.getUrlServCtChq(objWeb.CNPJInsti);
            if(!Funcao.soNumero(objWeb.CNPJInsti).Equals(""))
            {
                objWeb.getBasCadDiar();
                carrDadInsti("", null);
            }
            objWeb = null;

            if (Empresa.Cnpj.Equals("")) MessageBox.Show("Sistema com configuração incompleta!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private void atualizarCadastroDeFuncionáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            attGeralSoftDiar();

            // A fresh advanced-filter object follows the register refresh, so earlier filter state
            // is dropped.
            AuxFiltAvanc = null;
            AuxFiltAvanc = new classes.auxFiltAvanc();
        }

        private void importarDoMóduloWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strAno;

            strAno = utils.inputQuery("Informe o exercício:", DateTime.Now.ToString("yyyy"), false);

            if (strAno.Trim().Equals("")) return;

            auxFolWeb objWeb = new auxFolWeb();

            // Uses Empresa.CnpjPrinc for the service address, unlike attGeralSoftDiar, which uses
            // the helper's CNPJInsti.
            objWeb.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);

            objWeb.getPortaria(strAno, false);

            objWeb = null;
        }

        private void resumoDeDiáriasPorPeríToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Relatorio objRel = new Relatorio();
            objRel.relDiarPer(true);
            objRel = null;
        }
    }
}
