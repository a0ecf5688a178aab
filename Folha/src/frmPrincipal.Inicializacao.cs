/*
 * Starts the desktop program and decides, from the first command-line argument and the
 * executable's file name, which single job to run. Main checks free disk space and connects to the
 * database. It then either runs a one-off task named by the executable (e-mail test, IRRF table
 * update), opens one dialog for a keyword such as DIRF or COPIAR, or does startup work that
 * differs between an existing database and a new one. Keywords containing RPM_ then run unattended
 * backup or service jobs and return; otherwise the user logs in, passes an age report and a
 * mandatory-backup check, may go through an import assistant chosen by the nomComput value that
 * execTblInic fills, and finally the main form runs. infoBD.frmPrin is the shared form instance
 * that these steps create, reuse and hand to Application.Run, while the constructor routes
 * unhandled UI-thread exceptions to TrataExp and arqNaPasta keeps downloaded import files inside
 * their folder.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Collections.Generic;
using System.Data; using System.Text;
using System.Windows.Forms;
using Folha.forms;
using Folha.classes;
using comum;

namespace Folha
{
    public partial class frmPrincipal : Form
    {
        private string FTeclas = "";
        private List<auxXMLMemor> AuxXMLMemor = new List<auxXMLMemor>();
        public int ChavUsuarInic = 0;
        private RpmSimpTbl tblComVar = null;
        public List<RpmSimpDataset> RPMSimpDS = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Windows Forms dialogs and controls need a single-threaded apartment on the thread that
        /// runs Main.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            char Unid = Application.StartupPath[0];
            Unid = 'C';
            double UnLivre = Funcoes.getUnLivre(Unid);
            string nomComput = "";
            // The free space of the drive in Unid is compared against 200; below that a message is
            // shown and Main ends before visual styles, any connection or any window.
            if (UnLivre < 200)
            {
                MessageBox.Show("O Espaço livre da unidade " + Unid + ", é insuficiente para a execução do aplicativo!!!");
                return;
            }
            // Both calls must come before the first window is created;
            // SetCompatibleTextRenderingDefault throws once any window exists, which is why they
            // sit ahead of every dialog below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string aux = "";
            string aux2 = "";
            // Only args[0] is used; with no arguments aux stays empty, which later marks a normal
            // interactive start.
            if (args.Length > 0)
            {
                aux = args[0].Trim();
                // When the argument contains CTCHQ_EMAIL, the first 11 characters stay in aux and
                // the rest moves to aux2, so "CTCHQ_EMAILABCD" gives aux "CTCHQ_EMAIL" and aux2
                // "ABCD", later passed on as "AB/CD". The split takes the first 11 characters, so
                // the keyword is expected at the start of the argument.
                if (aux.IndexOf("CTCHQ_EMAIL") >= 0)
                {
                    aux2 = aux.Substring(11);
                    aux = aux.Remove(11);
                }
            }
            // conecBD receives true, whether no argument was given, and whether the mode is
            // ORA_NEW or any RPM_ keyword. A failed connection ends Main, except for ORA_NEW and
            // arguments starting with RPM_AUXBKP, whose branches below still run.
            if (!conecBD(true, aux.Trim().Equals(""), aux.ToUpper().Equals("ORA_NEW") || aux.ToUpper().Contains("RPM_")))
                if (!aux.ToUpper().Equals("ORA_NEW") && !aux.StartsWith("RPM_AUXBKP"))
                    return;
            string aux3 = Application.ExecutablePath;
            // Only the file name after the last backslash is kept, upper-cased; a name containing
            // EMAIL or IRRF selects a one-off task that takes priority over every argument
            // keyword.
            aux3 = aux3.Substring(aux3.LastIndexOf('\\') + 1).ToUpper();
            if (aux3.ToUpper().IndexOf("EMAIL") >= 0)
            {
                // The wait window opened by inicParada is closed by finalParada before the result
                // text from envEmail is shown.
                utils.inicParada("AGUARDE, testando o envio de e-mail...");
                string str = Funcoes.envEmail("Testando o e-mail.", "Testando o e-mail.");
                utils.finalParada();
                MessageBox.Show(str);
            }
            else
            {
                if (aux3.ToUpper().IndexOf("IRRF") >= 0)
                {
                    // The boolean from attTblWEB alone decides which of the two messages appears;
                    // Main then ends without any login.
                    if (Irrf.attTblWEB("", true))
                        MessageBox.Show("Tabela do IRRF atualizada com sucesso!!!");
                    else
                        MessageBox.Show("Houve um erro ao tentar atualizar a tabela do IRRF!!!");
                }
                else
                {
                    // A start with no argument is accepted only when the executable name contains
                    // FOLHA; any other name with no argument is refused.
                    if (aux.Trim().Equals("")
                        && aux3.IndexOf("FOLHA") < 0)
                    {
                        MessageBox.Show("Forma de execução do aplicativo inválida!!!", "Acme Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    DataTable dataTable = null;

                    // Each keyword from here to RPM_AUXBKP opens a single modal dialog or task and
                    // returns, so at most one of them runs and the database work below is skipped;
                    // the using blocks dispose each dialog once ShowDialog returns.
                    if (aux.ToUpper().Equals("DIRF"))
                    {
                        using (frmDirf frmDirf = new frmDirf(true, ref dataTable, ""))
                            frmDirf.ShowDialog();
                        return;
                    }

                    if (aux.ToUpper().Equals("RAIS"))
                    {
                        using (frmRais frmRais = new frmRais(true))
                            frmRais.ShowDialog();
                        return;
                    }

                    if (aux.ToUpper().Equals("CTCHQ_EMAIL"))
                    {
                        // aux2 gets a slash after its first two characters before reaching the
                        // form; an aux2 shorter than two characters makes Insert throw.
                        using (frmEnvCtChqEmail frmEnvCtChqEmail = new frmEnvCtChqEmail(true, aux2.Insert(2, "/")))
                        {
                            frmEnvCtChqEmail.ShowDialog();
                            return;
                        }
                    }

                    if (aux.ToUpper().Equals("COMPET"))
                    {
                        using (frmAddCpt frmAddCpt = new frmAddCpt(true))
                            frmAddCpt.ShowDialog();
                        return;
                    }

                    if (aux.ToUpper().Equals("PORTAL_TRANSP"))
                    {
                        // Institution data is loaded with carrDadInsti before relPortTransp builds
                        // its report in the same unattended run.
                        carrDadInsti("", null);
                        relPortTransp(true);
                        return;
                    }

                    if (aux.ToUpper().Equals("COPIAR"))
                    {
                        // EhBDNew is true when the SERVIDOR table is missing; atuaBD then runs
                        // with the configured ExecBco before the copy dialog opens.
                        EhBDNew = !infoBD.tblExisteBD("SERVIDOR");
                        Configuracao conf = new Configuracao();
                        infoBD.atuaBD(0, conf.ExecBco);
                        conf = null;
                        using (frmCopiaBD frmCopia = new frmCopiaBD("1"))
                            frmCopia.ShowDialog();
                        return;
                    }

                    if (aux.ToUpper().Equals("ORA_NEW"))
                    {
                        using (frmCadBD frmCadBD = new frmCadBD("", true))
                            frmCadBD.ShowDialog();
                        return;
                    }

                    if (aux.ToUpper().StartsWith("RPM_AUXBKP"))
                    {
                        // CNPJ_MASTER is read from the configuration in the startup folder, and
                        // Empresa.Cnpj is set from aux through soNumero before the two Backup
                        // calls that follow, which are the only work done in this mode.
                        string BDMaster = utils.getVlrConfig(Application.StartupPath, "CNPJ_MASTER", "");
                        Empresa.Cnpj = Funcao.soNumero(aux);
                        Backup.NewInstOracPG(BDMaster, false);
                        Backup.confInicOraclVazio();
                        return;
                    }

                    // RPM_ modes use the inicParadaBkp wait window and interactive starts use
                    // inicParada; the same choice is repeated before carrDadInsti.
                    if (!aux.ToUpper().Contains("RPM_"))
                        utils.inicParada("AGUARDE, estabelecendo a Conexão...");
                    else
                        utils.inicParadaBkp("AGUARDE, estabelecendo a Conexão...");
                    
                    // A missing SERVIDOR table marks a new database and sends startup to the setup
                    // branch; an existing one gets maintenance and a version check, except in RPM_
                    // modes, which enter the setup branch but skip its work.
                    EhBDNew = !infoBD.tblExisteBD("SERVIDOR");
                    Configuracao configuracao = new Configuracao();
                    
                    if (!EhBDNew
                        && !aux.ToUpper().Contains("RPM_"))
                    {
                        try
                        {
                            // Chave is set to 1 before setVlrObjChave, and the same configuracao
                            // object is read afterwards for DirAtual.
                            configuracao.Chave.Value = 1;
                            configuracao.setVlrObjChave();
                            // buscOutArqAtt(false) here differs from the buscOutArqAtt(true) call
                            // made only when a new version is found.
                            infoBD.buscOutArqAtt(false);
                        }
                        catch { utils.finalParada(); }
                        finally { utils.finalParada(); }

                        // A failure while showing this message is reported but does not stop
                        // startup.
                        try
                        {
                            if (!aux.ToUpper().Contains("RPM_"))
                                exibMensBib(configuracao.DirAtual.Value.ToString());
                        }
                        catch { MessageBox.Show("Erro na exibição da Mensagem Bíblica!!!"); }

                        //corrigindo Secao nula nos resumos
                        utils.inicParada("AGUARDE, ajustando os Resumos...");
                        ExecBanco Banco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                        string ErrSQL = "";
                        // Summaries without a section are removed. If the first delete sets
                        // ErrSQL, the REFER_RESUMO rows pointing at those summaries are deleted
                        // first, and after a one-second pause the summary delete is repeated.
                        Banco.alterBD("delete from RESUMO_FOLHA RF where RF.SECAO_SERVI is null", ref ErrSQL);
                        if (!ErrSQL.Equals(""))
                        {
                            Banco.alterBD("delete from REFER_RESUMO REF where REF.CODIG_RESUM in " +
                                "(select RF.CODIG_RESUM from RESUMO_FOLHA RF where RF.SECAO_SERVI is null)", ref ErrSQL);
                            System.Threading.Thread.Sleep(1000);
                            Banco.alterBD("delete from RESUMO_FOLHA RF where RF.SECAO_SERVI is null", ref ErrSQL);
                        }
                        Banco = null;
                        utils.finalParada();
                        
                        utils.inicParada("AGUARDE, comparando as Versões...");
                        // When versDif reports a different version, the connection is closed and
                        // cleared, start.exe is launched with the startup folder plus a trailing
                        // separator as its argument, and Main returns with no login or main
                        // window.
                        if (versDif())
                        {
                            utils.finalParada();
                            MessageBox.Show("Versão nova do Sistema. Clique no \"OK\" e aguarde a atualização...", "Acme Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            infoBD.buscOutArqAtt(true);
                            infoBD.Conn.Close();
                            infoBD.ObjConexao = null;
                            infoBD.Conn = null;
                            System.Diagnostics.Process.Start(Application.StartupPath + "\\start.exe", Application.StartupPath + System.IO.Path.DirectorySeparatorChar);
                            return;
                        }
                        utils.finalParada();
                    }
                    else
                    {
                        if (!aux.ToUpper().Contains("RPM_"))
                        {
                            utils.finalParada();
                            // On a new database atuaBD and execTblInic run first; execTblInic
                            // fills nomComput by reference, and that value later chooses the
                            // assistant shown after login.
                            infoBD.atuaBD(0, configuracao.ExecBco);
                            infoBD.execTblInic(ref nomComput);
                            // Tablespace adjustment applies only to an Oracle database.
                            if (infoBD.Banco == Conexao.Banco.Oracle) infoBD.ajusTablesSpace();
                            infoBD.restBkpParc();
                            frmImporTXT.addRegBasic();
                            // A ModeloGPS.JPG left in the imagens folder is read whole into
                            // memory, stored through gravModel under the name GPS, then deleted,
                            // so it is imported once; the length is cast to int, so it must fit an
                            // int.
                            if (System.IO.File.Exists(Application.StartupPath + @"\imagens\ModeloGPS.JPG"))
                            {
                                System.IO.FileStream fileStream = new System.IO.FileStream(Application.StartupPath + @"\imagens\ModeloGPS.JPG", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fileStream);
                                byte[] imageBytes = binaryReader.ReadBytes((int)fileStream.Length);
                                binaryReader.Close();
                                fileStream.Close();
                                infoBD.gravModel(imageBytes, "GPS", true);
                                imageBytes = null;
                                System.IO.File.Delete(Application.StartupPath + @"\imagens\ModeloGPS.JPG");
                            }
                            // The first table of _IMPORT_FOLLI.xml is turned into XML text by
                            // getXMLTbl, encoded with Encoding.Default and stored as
                            // _IMPORT_FOLLI; unlike the GPS image, this file is left in place.
                            if (System.IO.File.Exists(Application.StartupPath + @"\_IMPORT_FOLLI.xml"))
                            {
                                DataSet dS = new DataSet();
                                dS.ReadXml(Application.StartupPath + @"\_IMPORT_FOLLI.xml");
                                infoBD.gravModel(Encoding.Default.GetBytes(Funcoes.getXMLTbl(dS.Tables[0])), "_IMPORT_FOLLI", true);
                                dS.Dispose();
                                dS = null;
                            }
                            // impFfolColunasAut receives the ref output of attTblAux, but nothing
                            // reads it here.
                            if (System.IO.File.Exists(Application.StartupPath + @"\TabelasAuxiliares.xml"))
                            {
                                bool impFfolColunasAut = false;
                                attTblAux(Application.StartupPath + @"\TabelasAuxiliares.xml", false, ref impFfolColunasAut);
                            }
                        }
                        else utils.finalParada();
                        configuracao = null;
                    }

                    if (!aux.ToUpper().Contains("RPM_"))
                        utils.inicParada("AGUARDE, iniciando o Aplicativo...");
                    else
                        utils.inicParadaBkp("AGUARDE, iniciando o Aplicativo...");
                    
                    // Institution data is loaded on every path that reaches this point, before any
                    // RPM_ job or the login.
                    carrDadInsti("", null);
                    
                    utils.finalParada();

                    // RPM_BACKUP keeps a per-day log: log.csv in a folder named yyyyMMdd under the
                    // temporary path, with HORA and HISTORICO columns, appended to if it exists
                    // and rewritten at the end.
                    if (aux.ToUpper().Equals("RPM_BACKUP"))
                    {
                        DateTime ts1 = DateTime.Now;
                        string BackupBD = utils.getCfgExtra("DTBKP_LOCAL");
                        DataSet ds1 = new DataSet();
                        string pathHoje = frmFolha.getPathTemp("") + "\\" + ts1.ToString("yyyyMMdd");
                        string arqHoje = pathHoje + "\\log.csv";
                        if (!System.IO.File.Exists(arqHoje))
                        {
                            ds1.Tables.Add("");
                            ds1.Tables[0].Columns.Add("HORA");
                            ds1.Tables[0].Columns.Add("HISTORICO");
                        }
                        else
                            ds1.Tables.Add(comum.Funcoes.getTblCsv(arqHoje, ';'));

                        // The day folder is created after the check for log.csv, so a new folder
                        // always pairs with the freshly built two-column table.
                        if (!System.IO.Directory.Exists(pathHoje))
                        {
                            System.IO.Directory.CreateDirectory(pathHoje);
                            ds1.Tables[0].Rows.Add(new object[] { ts1.ToString("HH:mm:ss"), "Diretorio do dia criado" });
                        }

                        bool enviadoC = false;
                        // temBkpComplet checks today's backup and may set enviadoC by reference; a
                        // complete backup or enviadoC leads to a resend with reenvBkpNuv,
                        // otherwise gerBack makes a new one.
                        bool tem = Backup.temBkpComplet(ts1.Date, false, false, ref enviadoC);
                        // infoBD.frmPrin gets a fresh form because setVlrVar is called on it in
                        // the loop below; it is disposed before returning.
                        infoBD.frmPrin = new frmPrincipal();

                        if (tem || enviadoC)
                        {
                            ds1.Tables[0].Rows.Add(new object[] { DateTime.Now.ToString("HH:mm:ss"), "procedimento de reenvio" });
                            Backup.reenvBkpNuv(false, false);
                        }
                        else
                        {
                            ds1.Tables[0].Rows.Add(new object[] { DateTime.Now.ToString("HH:mm:ss"), "solicitando novo backup" });
                            // The gerBack result is added as a row with one value, which lands in
                            // the first column, HORA.
                            ds1.Tables[0].Rows.Add(new object[] { Backup.gerBack(false, false, "", true, true) });
                        }

                        // The date is handled as a yyyyMMdd integer taken from the previous
                        // calendar day: 20240315 gives 20240314 and 20240301 gives 20240229.
                        int d2 = Int32.Parse(ts1.Date.AddDays(-1).ToString("yyyyMMdd"));
                        ds1.Tables[0].Rows.Add(new object[] { DateTime.Now.ToString("HH:mm:ss"), "analisando backup de " + d2.ToString()});
                        // The loop looks back at most eleven days: i2 = 0 checks the day before
                        // today and i2 = 10 checks eleven days back. It stops at the first day
                        // with no complete backup and enviadoC set, stores that day in bkpPenvio
                        // and resends; d2 moves at the end of each pass to the day the next pass
                        // checks.
                        for (int i2 = 0; i2 <= 10; i2++)
                        {
                            // Each pass queries the same day held in d2, which also feeds the log
                            // text and the bkpPenvio value.
                            if (!Backup.temBkpComplet(ts1.Date.AddDays(-1 - i2), false, false, ref enviadoC))
                            {
                                if (enviadoC)
                                {
                                    infoBD.frmPrin.setVlrVar("bkpPenvio", d2.ToString());
                                    ds1.Tables[0].Rows.Add(new object[] { DateTime.Now.ToString("HH:mm:ss"), "reenviando o dia " + d2.ToString() });
                                    Backup.reenvBkpNuv(false, false);
                                    break;
                                }
                            }
                            d2 = Int32.Parse(ts1.Date.AddDays(-2 - i2).ToString("yyyyMMdd"));
                        }
                        ds1.Tables[0].Rows.Add(new object[] { DateTime.Now.ToString("HH:mm:ss"), "Finalizando os procedimentos" });
                        // setCsvTbl writes the whole table back to log.csv with semicolons,
                        // replacing the earlier file.
                        comum.Funcoes.setCsvTbl(ds1.Tables[0], arqHoje, ';');
                        infoBD.frmPrin.Dispose();
                        ds1.Dispose();
                        ds1 = null;
                        return;
                    }

                    // Each service keyword runs one call with the main CNPJ or the FTP routine and
                    // returns without login.
                    if (aux.ToUpper().Equals("RPM_SERV_TODPROC"))
                    {
                        RelWebCard.escServWC(Empresa.CnpjPrinc);
                        return;
                    }

                    if (aux.ToUpper().Equals("RPM_SERV_FTP"))
                    {
                        CartaoWeb.execFtpAlgor(true);
                        return;
                    }

                    // RPM_BACKUPDIAR sends with the current year, through frmPortaria.envPWeb when
                    // ehSofDiar is true or auxFolWeb.getPortaria otherwise; only a true result
                    // stores today as dd/MM/yyyy in DTBKP_LOCAL_DIAR.
                    if (aux.ToUpper().Equals("RPM_BACKUPDIAR"))
                    {
                        DateTime ts4 = DateTime.Now;
                        string BackupBD = utils.getVlrConfig(Application.StartupPath, "DTBKP_LOCAL_DIAR");
                        // An empty DTBKP_LOCAL_DIAR defaults to yesterday's date text.
                        if (BackupBD.Equals(""))
                            BackupBD = ts4.AddDays(-1).ToString("dd/MM/yyyy");
                        string mm = "";
                        if (ehSofDiar())
                        {
                            if (frmPortaria.envPWeb(ts4.Year.ToString(), ref mm, true))
                                utils.setVlrConfig(Application.StartupPath, "DTBKP_LOCAL_DIAR", ts4.ToString("dd/MM/yyyy"));
                        }
                        else
                        {
                            auxFolWeb cChq = new auxFolWeb();
                            cChq.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
                            if (cChq.getPortaria(ts4.Year.ToString(), true))
                                utils.setVlrConfig(Application.StartupPath, "DTBKP_LOCAL_DIAR", ts4.ToString("dd/MM/yyyy"));
                            cChq = null;
                        }
                        return;
                    }

                    // A false result from frmLogin.Acessa skips everything below and falls through
                    // to GC.Collect, ending the program without the main window.
                    if (frmLogin.Acessa(Componentes.SYRELIN.Bases.Tipos.TpLogin.tpAcess))
                    {
                        // NomUsLog is turned from null into an empty string so the Equals call
                        // below cannot throw.
                        if (infoBD.ObjConexao.NomUsLog == null) infoBD.ObjConexao.NomUsLog = "";
                        // With ehSofDiar the user level becomes 0 and BloqAltUs is cleared;
                        // otherwise only the user named rpm clears BloqAltUs, and levels of 6 or
                        // more see the age report.
                        if (ehSofDiar())
                        {
                            infoBD.ObjConexao.NivUsuar = 0;
                            BloqAltUs = false;
                        }
                        else
                        {
                            if (infoBD.ObjConexao.NomUsLog.Equals("rpm"))
                                BloqAltUs = false;

                            if (infoBD.ObjConexao.NivUsuar >= 6)
                            {
                                // The report window covers two months, 75 years back: dInic is the
                                // first day of the current month 75 years ago and the end is two
                                // months later minus one day. In March, for example, births from
                                // March 1 to April 30 of the year 75 years earlier are listed.
                                DateTime dInic = Funcoes.StrToDate("01/" + DateTime.Now.ToString("MM/yyyy"));
                                dInic = dInic.AddYears(-75); //Subtrai os 75 anos

                                ExecBanco Banco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                                // Only links with SITUA_SERVI '1' in sectors with CODIG_RPMST '2'
                                // count, and grouping by name and birth date lists a person once
                                // even with several links; getFormDatSQL formats both bounds for
                                // the connected database.
                                DataSet dsCompFunc = infoBD.ObjConexao.getDataSet("select S.NOMES_SERVI, S.DTNAS_SERVI from SERVIDOR S join " +
                                    "SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI " +
                                    "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                                    "where SV.SITUA_SERVI = '1' and ST.CODIG_RPMST = '2' and S.DTNAS_SERVI between '" +
                                    Banco.getFormDatSQL(dInic) + "' and '" +
                                    Banco.getFormDatSQL(dInic.AddMonths(2).AddDays(-1)) + "' group by " +
                                    "S.NOMES_SERVI, S.DTNAS_SERVI order by S.NOMES_SERVI", ref infoBD.Conn);
                                if (dsCompFunc.Tables[0].Rows.Count > 0)
                                {
                                    dsCompFunc.Tables[0].Columns.Add("OBSERVACAO");
                                    foreach (DataRow dr in dsCompFunc.Tables[0].Rows)
                                    {
                                        // Each row's 75th birthday decides the note: a later
                                        // moment than DateTime.Now gives the expected day, exact
                                        // equality gives the today text, and anything earlier is
                                        // reported as already reached.
                                        DateTime dFim = Funcoes.StrToDate(dr["DTNAS_SERVI"].ToString());
                                        dFim = dFim.AddYears(75);
                                        if (dFim > DateTime.Now)
                                            dr["OBSERVACAO"] = "Data prevista para completar os 75 anos " + dFim.ToString("dd/MM/yyyy");
                                        else if (dFim == DateTime.Now)
                                            dr["OBSERVACAO"] = "Completando os 75 anos hoje";
                                        else
                                            dr["OBSERVACAO"] = "Completou os 75 anos em " + dFim.ToString("dd/MM/yyyy");
                                    }
                                    // Three report columns map field names to captions and widths
                                    // for exbRelFunc; the title shows the same two-month window in
                                    // the current year.
                                    ColReport[] aColReport = new ColReport[3];
                                    aColReport[0] = new ColReport();
                                    aColReport[0].FieldName = "NOMES_SERVI";
                                    aColReport[0].Display = "Nome";
                                    aColReport[0].Tamanho = 400;
                                    aColReport[1] = new ColReport();
                                    aColReport[1].FieldName = "DTNAS_SERVI";
                                    aColReport[1].Display = "Dt.Nascimento";
                                    aColReport[1].Tamanho = 80;
                                    aColReport[2] = new ColReport();
                                    aColReport[2].FieldName = "OBSERVACAO";
                                    aColReport[2].Display = "Observação";
                                    aColReport[2].Tamanho = 800;
                                    frmCargo.exbRelFunc(dsCompFunc.Tables[0], "Colaboradores completando 75 anos em: " +
                                        Funcoes.StrToDate("01/" + DateTime.Now.ToString("MM/yyyy")).ToString("dd/MM/yyyy") + "-" +
                                        Funcoes.StrToDate("01/" + DateTime.Now.ToString("MM/yyyy")).AddMonths(2).AddDays(-1).ToString("dd/MM/yyyy"), true, aColReport);
                                    // The dataset is disposed only in the branch where it had
                                    // rows.
                                    dsCompFunc.Dispose();
                                    Banco = null;
                                }
                            }
                        }

                        //Verificando se tem que fazer um Back-up obrigatório
                        bool timerNaWin = false;
                        // The mandatory backup check runs only when Empresa.CnpjPrinc is set.
                        // timerNaWin becomes true when a backup is overdue and stays true, keeping
                        // the main window closed, unless a dispensation code matches or the backup
                        // date reaches today.
                        if (Empresa.CnpjPrinc != null)
                        {
                            // Dates here come from the database through Funcao.getData, not from
                            // the local clock.
                            DateTime dSys = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
                            string BackupBD = utils.getCfgExtra("DTBKP_LOCAL");
                            // With no recorded backup date, today is stored, so a first run is
                            // never overdue.
                            if (BackupBD.Equals(""))
                            {
                                BackupBD = dSys.ToString("dd/MM/yyyy");
                                utils.setCfgExtra("DTBKP_LOCAL", -1, BackupBD);
                            }

                            // A backup is overdue once the stored date plus DiasFalback is on or
                            // before today: a stored day 10 with 3 days is overdue from day 13.
                            // One specific CnpjPrinc value gets 7 days instead of 3.
                            int DiasFalback = 3;
                            if (Empresa.CnpjPrinc.Equals("22980999000115")) DiasFalback = 7;
                            bool verif = Funcoes.StrToDate(BackupBD).AddDays(DiasFalback) <= dSys;
                            // BLOQU_BKEXP equal to 1, or PATH_BKP_AUTO equal to IGNORAR, cancels
                            // the demand.
                            if (verif)
                                if (utils.getCfgExtra("BLOQU_BKEXP", -1, "2").Equals("1"))
                                    verif = false;
                            if (verif)
                                if (utils.getCfgExtra("PATH_BKP_AUTO", -1, "").Equals("IGNORAR"))
                                    verif = false;

                            string msgBkp = "Há mais de " + DiasFalback.ToString() + " dias não é realizado um back-up dessa base de dados.";
                            // A SUPORTE setting of S in the startup folder configuration also
                            // skips the demand.
                            if (verif && !utils.getVlrConfig(Application.StartupPath, "SUPORTE", "N").ToUpper().Equals("S"))
                            {
                                timerNaWin = true;
                                string idSup = "";
                                global::Folha.forms.frmOpcoes frmOpcoes1 = new frmOpcoes();
                                frmOpcoes1.rbOpcao_1.Text = "Efetuar o back-up obrigatório agora";
                                frmOpcoes1.rbOpcao_2.Text = "Solicitar a dispensa da necessidade para: " + comum.Funcoes.getDataHora().ToString("dd/MM/yyyy");
                                // The second option requires the typed code to equal
                                // Backup.getLiberDiar(), and a match clears timerNaWin; the first
                                // option, a wrong code or closing the dialog without OK keeps it
                                // set.
                                if (frmOpcoes1.ShowDialog() == DialogResult.OK)
                                {
                                    if (frmOpcoes1.rbOpcao_2.Checked)
                                    {
                                        string codLib = Backup.getLiberDiar();
                                        string codSo = global::Folha.classes.utils.inputQuery(
                                            "Informe o código de dispensa do backup que foi solicitado ao suporte:", "", false);
                                        if (codLib.Equals(codSo))
                                            timerNaWin = false;
                                        else
                                            Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Código de liberação inválido! Será mesmo necessário a realização do backup obrigatório!");
                                    }
                                }
                                frmOpcoes1.Dispose();

                                if (timerNaWin) //faz backup se não foi fazer o pedido de dispensa da necessidade
                                {
                                    // A manual backup is offered only on the server machine or
                                    // with an Access database; any other station is told to run it on
                                    // the server.
                                    if (infoBD.ehOServidor(ref idSup) || infoBD.ObjConexao.BancoDados == Conexao.Banco.Access)
                                    {
                                        // If the user answers No, no backup runs and timerNaWin
                                        // stays set.
                                        if (MessageBox.Show(msgBkp + " Deseja efetuar agora?", "Acme Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                            backUpManual(true, false);
                                    }
                                    else
                                        Funcao.msgErroSimpl(msgBkp + " Abra a folha no Computador Servidor e utilize o menu: Administrativo/Efetuar um back-up!");
                                    // DTBKP_LOCAL is read again after the attempt; only when it
                                    // now equals today's database date is the main window allowed.
                                    BackupBD = utils.getCfgExtra("DTBKP_LOCAL");
                                    if (BackupBD.Equals(dSys.ToString("dd/MM/yyyy")))
                                        timerNaWin = false;
                                }
                            }
                        }

                        if (!timerNaWin)
                        {
                            // nomComput is filled by execTblInic for a new database; "2" opens
                            // the import assistant, "3" layout migration and "4" imports data from
                            // another system before the main window.
                            if (nomComput.Equals("2"))
                            {
                                // Each assistant is preceded by creating infoBD.frmPrin, which
                                // Application.Run reuses later, and followed by reloading
                                // institution data.
                                infoBD.frmPrin = new frmPrincipal();
                                frmMigraPlanilha frmMigraPlanilha = new frmMigraPlanilha("", 0, "", "", "");
                                frmMigraPlanilha.ShowDialog();
                                frmMigraPlanilha.Dispose();
                                carrDadInsti("", null);
                            }
                            else if (nomComput.Equals("3"))
                            {
                                infoBD.frmPrin = new frmPrincipal();
                                frmMigraLayout frmMigraLayout = new frmMigraLayout();
                                frmMigraLayout.ShowDialog();
                                frmMigraLayout.Dispose();
                                carrDadInsti("", null);
                            }
                            else if (nomComput.Equals("4"))
                            {
                                infoBD.frmPrin = new frmPrincipal();
                                // getSoftImport returns a code; 1, 2 and 3 append a folder name to
                                // the download path, and any other non-empty code keeps the base
                                // path.
                                string sfwImp = getSoftImport();
                                if (!sfwImp.Equals(""))
                                {
                                    string SubPath = "Dados/arqEnviar/Import/";
                                    switch (sfwImp)
                                    {
                                        case "1": SubPath += "Gerasys"; break;
                                        case "2": SubPath += "Aspec"; break;
                                        case "3": SubPath += "Fiorili"; break;
                                    }
                                    // recSucess starts false, so an empty file list counts as a
                                    // failed download.
                                    bool recSucess = false;
                                    string ErrMsg = "";
                                    Empresa.CnpjPrinc = null;
                                    auxFolWeb cWeb = new auxFolWeb();
                                    DataSet ds2 = cWeb.getInfArqServ("*.*", SubPath, ref ErrMsg);
                                    string pathImp = Funcao.getDirArq(frmMigraAssPub.getPathConfTpEvt(""));
                                    int actAtu = 1;
                                    // A returned DataSet with no tables gives a count of zero and
                                    // the loop is skipped.
                                    int actTot = ds2.Tables.Count > 0 ? ds2.Tables[0].Rows.Count : 0;
                                    if (ds2.Tables.Count > 0)
                                    {
                                        // Files are fetched one by one into pathImp, with
                                        // FAuxAguard showing progress such as "Etapa: 2/5"; a name
                                        // that arqNaPasta places outside pathImp or a failed
                                        // download stops the loop.
                                        foreach (DataRow dataRow in ds2.Tables[0].Rows)
                                        {
                                            FAuxAguard = "Etapa: " + actAtu.ToString() + "/" + actTot.ToString();
                                            if (!arqNaPasta(pathImp, dataRow["NOME_ARQUIVO"].ToString()))
                                            {
                                                recSucess = false;
                                                break;
                                            }
                                            recSucess = cWeb.buscArqByte(dataRow["NOME_ARQUIVO"].ToString(), SubPath, pathImp, false, ref ErrMsg);
                                            if (!recSucess)
                                                break;
                                            actAtu += 1;
                                        }
                                    }
                                    FAuxAguard = "";
                                    cWeb = null;
                                    // Any failure sets nomComput to FECHA, which keeps the main
                                    // window from opening after the error message.
                                    if (!recSucess)
                                    {
                                        nomComput = "FECHA";
                                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("O Sistema não baixou os arquivos necessários à importação. Verifique a conexão com a WEB!");
                                    }
                                    else
                                    {
                                        // The connection dialog is fixed to the Firebird option
                                        // with the name, user and password fields disabled; on OK,
                                        // frmFiltCons gets the auxiliary connection objects and
                                        // the import code.
                                        frmConectAux frmConectAux = new frmConectAux();
                                        frmConectAux.gb_SGBD.Enabled = false;
                                        frmConectAux.rbBD_Firebird.Checked = true;
                                        frmConectAux.edtNomBD.Enabled = false;
                                        frmConectAux.edtUsuario.Enabled = false;
                                        frmConectAux.edtSenha.Enabled = false;
                                        if (frmConectAux.ShowDialog() == DialogResult.OK)
                                        {
                                            frmFiltCons frmFiltCons1 = new frmFiltCons(false, false, "1", sfwImp);
                                            frmFiltCons1.Text = "Base atual: " + frmConectAux.ConnAux.Database;
                                            frmFiltCons1.objCnx = frmConectAux.ObjCnxAux;
                                            frmFiltCons1.Conn = frmConectAux.ConnAux;
                                            frmFiltCons1.ShowDialog();
                                            frmFiltCons1.Dispose();
                                        }
                                        frmConectAux.Dispose();
                                    }

                                    // The downloaded files are removed whatever the import result,
                                    // again only for names that arqNaPasta keeps inside pathImp.
                                    if (ds2.Tables.Count > 0)
                                    {
                                        foreach (DataRow ds2Row in ds2.Tables[0].Rows)
                                            if (arqNaPasta(pathImp, ds2Row["NOME_ARQUIVO"].ToString()))
                                                System.IO.File.Delete(pathImp + "\\" + ds2Row["NOME_ARQUIVO"].ToString());
                                    }
                                    ds2.Dispose();
                                }
                                carrDadInsti("", null);
                            }
                            // Unless FECHA was set, the main form runs, reusing the instance an
                            // assistant created or making a new one.
                            if (!nomComput.Equals("FECHA"))
                            {
                                if (infoBD.frmPrin == null)
                                    infoBD.frmPrin = new frmPrincipal();
                                Application.Run(infoBD.frmPrin);
                            }
                        }
                    }
                    // A full collection runs as Main ends, after the main form closes or when an
                    // earlier path falls through to here.
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Each construction subscribes TrataExp to the static Application.ThreadException event,
        /// which outlives the form; Main can create more than one instance.
        /// </summary>
        public frmPrincipal()
        {
            InitializeComponent();

            //Eventos de tratamento de erros globais
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(TrataExp);
        }

        /// <summary>
        /// Resolves the folder and the folder plus file name to full paths and returns true only
        /// when the file path is longer and starts with the folder path, ignoring case. With pasta
        /// D:\imp, a.txt gives D:\imp\a.txt and true, while ..\a.txt resolves to D:\a.txt and gives
        /// false; the trailing separator keeps D:\imp2 from matching, an empty name gives equal
        /// lengths and false, and any exception gives false.
        /// </summary>
        private static bool arqNaPasta(string pasta, string nomArq)
        {
            try
            {
                string pastaFull = System.IO.Path.GetFullPath(pasta + "\\");
                string arqFull = System.IO.Path.GetFullPath(pasta + "\\" + nomArq);
                return arqFull.Length > pastaFull.Length
                    && arqFull.StartsWith(pastaFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Resets the active form's cursor, closes any wait window and shows the exception's stack
        /// trace through Funcao.mensErro; with this handler attached, the application keeps running
        /// after the error.
        /// </summary>
        public static void TrataExp(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            if (Form.ActiveForm != null)
                Form.ActiveForm.Cursor = Cursors.Default;
            // likewise the wait window of the job the error ended is closed
            utils.finalParada();

            Funcao.mensErro("Erro Global!!!", t.Exception.StackTrace);
        }
    }
}
