/*
 * Drives the program's web-backed jobs end to end. Each test takes the shared Firebird lock and
 * opens a fresh copy of the ready base through conecta. It then seeds rows on the web base with
 * utils.execSQLWEB or local settings with utils.setCfgExtra, and fires a menu handler or shows a
 * form while a Usuario answers the modal windows that come up. Assertions read the local base,
 * files written under the start-up or temp folders, and the texts Usuario collected. Every test
 * closes infoBD.Conn and removes the web rows and files it made in finally, so each later test
 * finds the web base as before.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>
    /// The jobs that go through the vendor's web services, against the running stand-in (stubs/web, started by
    /// .ci/run) and its web base, whose client is the institution 11222333000181: the start-up checks (unpaid,
    /// licence refused), the rate tables, the competence code, the SQL instructions, the vendor's billing documents,
    /// the download of the new version and the restore of a base from the cloud.
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// Taken from BaseComFolha so the rows inserted on the web base and the names of backup
        /// files belong to the institution of the base that conecta opens.
        /// </summary>
        private const string Cnpj = BaseComFolha.Cnpj;
        /// <summary>
        /// Path of the base copy returned by BaseComFolha.Abre, set on every conecta call; only the
        /// restore test reads it, to write it into the base list.
        /// </summary>
        private static string baseWeb;

        /// <summary>Answers the modal windows as the user of these jobs: Yes to questions, the text given to an input
        /// box, the second option of a choice; the wait window of a download is left to finish. Keeps their texts.</summary>
        private sealed class Usuario : IDisposable
        {
            /// <summary>
            /// A WinForms timer raises Tick through the message loop of the thread that pumps it,
            /// which is the test thread while a modal ShowDialog runs, so the handler can touch the
            /// forms directly.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// One line is appended per window answered; tests only check it with Contains, so the
            /// order of the windows does not matter.
            /// </summary>
            public string Textos = "";

            public Usuario(string digita = null)
            {
                timer.Tick += (s, e) =>
                {
                    // The break means only one modal window is answered per 100 ms tick, so nested
                    // dialogs are closed one after another over several ticks.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (!f.Modal || f is frmAguarde) continue;
                        // Only message boxes carry the private msgbox_text field, so its presence
                        // chooses both the text recorded and the answer; any other form
                        // contributes its caption.
                        FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Textos += (texto != null ? texto.GetValue(f) : f.Text) + "\n";
                        // The input box must hold a control named edtText, since [0] is read
                        // without checking that Find returned one.
                        if (f is frmInputBox && digita != null) f.Controls.Find("edtText", true)[0].Text = digita;
                        if (f is frmOpcoes) ((frmOpcoes)f).rbOpcao_2.Checked = true;
                        // Setting DialogResult on a modal form ends its ShowDialog: message boxes
                        // get Yes, input boxes and choice windows get OK.
                        f.DialogResult = texto != null ? DialogResult.Yes : DialogResult.OK;
                        break;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Stopped before disposal so no tick runs after the using block; windows raised
                // after that are left unanswered.
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>A copy of the shared ready base (institution 11222333000181, licence loaded) with the main window,
        /// its settings file pointing the web addresses at this machine as the one Folha ships does.</summary>
        private static frmPrincipal conecta()
        {
            // Cleared before the base opens so the main institution left by an earlier test in the
            // same process is not carried into this one.
            Empresa.CnpjPrinc = "";
            baseWeb = BaseComFolha.Abre();
            // pt-BR formatting is what the assertions expect, such as the competence "04/2014" and
            // the amount "175,50" in the receipt.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            DataSet cfg = new DataSet();
            cfg.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configura.xml"));
            // Only the url_ columns of the first row of configura.xml beside the test binaries are
            // copied into the program's settings; other columns are ignored.
            foreach (DataColumn c in cfg.Tables[0].Columns)
                if (c.ColumnName.StartsWith("url_"))
                    utils.setVlrConfig(Application.StartupPath, c.ColumnName, cfg.Tables[0].Rows[0][c].ToString(), false);
            // The main window built while the base opened; tests that need only the connection
            // discard it.
            return infoBD.frmPrin;
        }

        private static void menu(object alvo, string handler)
        {
            // Calls the handler as a click would, with a null sender and empty event arguments.
            Dialogos.Chama(alvo, handler, null, EventArgs.Empty);
        }

        private static string arquivo(string caminhoDoCodigo)
        {
            // The program builds paths with backslashes; swapping them makes the path usable where
            // the tests run, e.g. "temp\Certidoes\a.pdf" becomes "temp/Certidoes/a.pdf".
            return caminhoDoCodigo.Replace('\\', '/');
        }

        [Fact]
        public void Inicio_BoletosVencidosMostramORisco_LicencaRecusadaPedeOCodigo()
        {
            // The lock keeps the tests from sharing the base and the program's static state at the
            // same time.
            lock (BaseFirebird.Trava)
            {
                frmPrincipal prin = conecta();
                try
                {
                    // Both settings are written before verfBloqWeb so its web check starts from
                    // known values, whatever an earlier test left.
                    utils.setCfgExtra("ULTCONSBG", -1, "");
                    utils.setCfgExtra("BOLRPM_PEND", -1, "0");
                    using (var u = new Usuario())
                    {
                        Dialogos.Chama(prin, "verfBloqWeb");
                        Assert.Contains("Manutenção Mensal", u.Textos);
                    }
                    // After the refusal the last released competence stays at the one the base
                    // already had.
                    Assert.Equal("04/2014", frmPrincipal.UltCpt);
                    Dialogos.Chama(prin, "exibMsgBolVcdo", false);
                    // lblRiscDeBloq is private to frmPrincipal, so it is read by reflection.
                    Label risco = (Label)typeof(frmPrincipal).GetField("lblRiscDeBloq", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prin);
                    // Visible would also depend on the parent window, which is not shown here, so
                    // Control's private is_visible flag is read to see the label's own setting.
                    Assert.True((bool)typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(risco));
                    Assert.StartsWith("RISCO DE BLOQUEIO", risco.Text);
                    // The overdue slip only raises the warning: neither block flag of the main
                    // window is set.
                    Assert.False(frmPrincipal.FBloqDir || frmPrincipal.FBloqFech);
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void TabelasAuxiliares_ChegamDoServidorEVaoParaOArquivo()
        {
            lock (BaseFirebird.Trava)
            {
                frmPrincipal prin = conecta();
                string arq = Path.Combine(Application.StartupPath, "TabelasAuxiliares.xml");
                try
                {
                    ExecBanco ex = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                    // The four local tables are emptied first, so the counts below can only come
                    // from what the server sent.
                    foreach (string t in new[] { "INSS", "IRRF", "SAL_FAM", "SAL_MINIMO" })
                        ex.alterBD("delete from " + t);
                    using (new Usuario())
                        menu(prin, "menAttTblAux_Click");
                    Assert.Equal("9", valor("select count(*) from INSS"));
                    Assert.Equal("15", valor("select count(*) from IRRF"));
                    Assert.Equal("6", valor("select count(*) from SAL_FAM"));
                    // StrToCurr parses the pt-BR text read from the base, so the comparison does
                    // not depend on how the value was formatted.
                    Assert.Equal(724, comum.Funcoes.StrToCurr(valor("select VALOR_SALMI from SAL_MINIMO where INICI_SALMI = '2014-01-01'")));
                    Assert.Equal(4390.24, comum.Funcoes.StrToCurr(valor("select max(LIMIT_INSS) from INSS where INICI_INSS = '2014-01-01'")));

                    // Deleted first so the read below proves the export wrote the file.
                    File.Delete(arq);
                    using (new Usuario())
                        menu(prin, "menExpTblAux_Click");
                    DataSet ds = new DataSet();
                    ds.ReadXml(arq);
                    Assert.Equal(9, ds.Tables["INSS"].Rows.Count);
                    // The file has 3 minimum-wage rows; the earlier check only looked at the one
                    // starting in 2014-01.
                    Assert.Equal(3, ds.Tables["SAL_MINIMO"].Rows.Count);
                }
                finally { File.Delete(arq); infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void CodigoDaCompetencia_LicencaRecusada_CompetenciaLiberadaNaoMuda()
        {
            lock (BaseFirebird.Trava)
            {
                frmPrincipal prin = conecta();
                try
                {
                    // Loads the competence state that the menu handler and CptAutoriz read.
                    frmPrincipal.carrCpt();
                    using (var u = new Usuario())
                    {
                        menu(prin, "ajustarOCódigoDaCompetênciaToolStripMenuItem_Click");
                        Assert.Contains("Manutenção Mensal", u.Textos);
                    }
                    Assert.Equal("04/2014", frmPrincipal.UltCpt);
                    // With the licence refused, the current month is not authorised and the code
                    // shown for it reports it as not released.
                    Assert.False(frmPrincipal.CptAutoriz(DateTime.Now.ToString("MM/yyyy"), false));
                    Assert.Contains("não liberada", frmAddCpt.getCodCompet());
                    // an institution with no contract in the web base (its answer a table with no rows) is asked too
                    Empresa.Cnpj = "11444777000161";
                    using (var u = new Usuario())
                    {
                        menu(prin, "ajustarOCódigoDaCompetênciaToolStripMenuItem_Click");
                        Assert.Contains("Manutenção Mensal", u.Textos);
                    }
                }
                finally { Empresa.Cnpj = Cnpj; infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void InstrucoesSQLOnLine_RodamNaBaseLocal_ConsultasSaoListadas()
        {
            lock (BaseFirebird.Trava)
            {
                frmPrincipal prin = conecta();
                try
                {
                    // The marker "antes" is replaced only if the instruction sent below really
                    // runs on the local base.
                    utils.setCfgExtra("TESTE_WEB", -1, "antes");
                    // none yet for the institution: the answer is a table with no rows
                    using (var u = new Usuario())
                    {
                        menu(prin, "onLineViaWEBToolStripMenuItem_Click");
                        Assert.Contains("Nenhuma instrução foi executada!!!", u.Textos);
                    }
                    // The stored instruction writes _A_ around its literals; the assertion that
                    // TESTE_WEB later reads feito shows the program turns them into quotes before
                    // running it.
                    Assert.True(utils.execSQLWEB("insert into INST_DIRETA (CNPJ_INSTR, TITUL_INSTR, SQL_INSTR) values ('" + Cnpj + "', 'TESTE WEB', " +
                        "'update CONF_EXTRAS set DESCR_CONFI = _A_feito_A_ where CHAVE_CONFI = _A_TESTE_WEB_A_')", "", "brarebex3"));
                    using (var u = new Usuario())
                    {
                        menu(prin, "onLineViaWEBToolStripMenuItem_Click");
                        Assert.Contains("Total de instruções executadas: 1", u.Textos);
                    }
                    Assert.Equal("feito", utils.getCfgExtra("TESTE_WEB", -1, ""));

                    using (new Usuario())
                    using (frmGerInstPerson frm = new frmGerInstPerson())
                    {
                        // Show followed by DoEvents lets the form's load run and fill the grid
                        // before it is read.
                        frm.Show();
                        Application.DoEvents();
                        DataGridView lista = (DataGridView)frm.Controls.Find("lista", true)[0];
                        // The first listed query comes from the web base, not from anything this
                        // test inserted.
                        Assert.Equal("SERVIDORES POR NOME", lista.Rows[0].Cells["TITUL_INSTR"].Value);
                    }
                }
                finally
                {
                    // Removing the inserted instruction lets the first step of this test again
                    // find none on the next run.
                    utils.execSQLWEB("delete from INST_DIRETA where TITUL_INSTR = 'TESTE WEB'", "", "brarebex3");
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void DocumentosDeCobranca_BoletosENotas_ReciboDoMesPago_Certidoes()
        {
            lock (BaseFirebird.Trava)
            {
                frmPrincipal prin = conecta();
                string recibo = Path.Combine(Application.StartupPath, "Recibo.pdf");
                try
                {
                    // a paid slip of the institution and its NF, set by the test's own call
                    DateTime mes = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-6);
                    string comp = mes.ToString("MM/yyyy");
                    // Slip 9001 is paid on the 8th of the following month, before its due day;
                    // 9002 is due in the earlier month with no payment date. Both competences are
                    // stored through Funcao.getEncript, as the program stores them.
                    Assert.True(utils.execSQLWEB("insert into BOLETO (NOSNR_BOLET, BANCO_BOLET, CNPJ_BOLET, VALOR_BOLET, VENCI_BOLET, DTPGT_BOLET, VLRPG_BOLET, " +
                        "GRUPO_BOLET, COMPE_BOLET) values (9001, '001', '" + Cnpj + "', 175.50, '" + mes.AddMonths(1).ToString("yyyy-MM-10") + "', '" +
                        mes.AddMonths(1).ToString("yyyy-MM-08") + "', 175.50, '1', '" + Funcao.getEncript(comp) + "'), (9002, '001', '" + Cnpj + "', 175.50, '" +
                        mes.ToString("yyyy-MM-10") + "', null, 0, '1', '" + Funcao.getEncript(mes.AddMonths(-1).ToString("MM/yyyy")) + "')", "", "brarebex3"));
                    // The NF's favoured CNPJ is also stored encrypted, and its period runs from
                    // the first to the last day of the same month.
                    Assert.True(utils.execSQLWEB("insert into NF (NUMER_NOTA, CNPJ_FAVOR, DATA_INICI, DATA_FINAL, VALOR_NOTA) values (9001, '" +
                        Funcao.getEncript(Cnpj) + "', '" + mes.ToString("yyyy-MM-dd") + "', '" + mes.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + "', 175.50)", "", "brarebex3"));
                    using (new Usuario())
                    using (frmNFeFolha frm = new frmNFeFolha(DateTime.Now.AddYears(-2), false))
                    {
                        frm.Show();
                        Application.DoEvents();
                        DataGridView bol = (DataGridView)frm.Controls.Find("listBolet", true)[0];
                        DataGridView nf = (DataGridView)frm.Controls.Find("listNF", true)[0];
                        // PAGAMENTO holds a DateTime only for a paid slip, so this finds the row
                        // of 9001 and not that of 9002.
                        Assert.Contains(bol.Rows.Cast<DataGridViewRow>(), r => comp.Equals(r.Cells["COMPETENCIA"].Value) && r.Cells["PAGAMENTO"].Value is DateTime);
                        Assert.Contains(nf.Rows.Cast<DataGridViewRow>(), r => "9001".Equals(r.Cells["NOTA"].Value));
                    }

                    // Removed first so the text read below comes from the receipt made now.
                    File.Delete(recibo);
                    // The competence typed into the input box chooses the slip whose receipt is
                    // printed.
                    using (new Usuario(comp))
                        menu(prin, "reciboDePagamentoToolStripMenuItem_Click");
                    // pdftotext must be on the PATH; the "-" sends the text to standard output,
                    // which is read to the end before WaitForExit so a full pipe cannot block the
                    // process.
                    Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + recibo + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    string texto = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Assert.Contains("175,50", texto);
                    Assert.Contains("RECIBO Nº 9001", texto);
                    // the month of the unpaid slip (its payment date null)
                    using (var u = new Usuario(mes.AddMonths(-1).ToString("MM/yyyy")))
                    {
                        menu(prin, "reciboDePagamentoToolStripMenuItem_Click");
                        Assert.Contains("Não foi encontrado boleto pago nessa competência!!!", u.Textos);
                    }

                    // the certificate the vendor keeps on the server (row and file of the web base), printed from the list
                    using (new Usuario())
                    using (frmListCertidoes frm = new frmListCertidoes("rpm", true))
                    {
                        frm.Show();
                        Application.DoEvents();
                        // Assigning CurrentCell moves CurrentRow to the matching row; the
                        // assertion after the loop fails if no row had that title.
                        foreach (DataGridViewRow r in frm.listCertidoes.Rows)
                            if ("CERTIDAO NEGATIVA DE DEBITOS - EXEMPLO".Equals(r.Cells["TITUL_CERTI"].Value))
                                frm.listCertidoes.CurrentCell = r.Cells["TITUL_CERTI"];
                        Assert.Equal("CERTIDAO NEGATIVA DE DEBITOS - EXEMPLO", frm.listCertidoes.CurrentRow.Cells["TITUL_CERTI"].Value);
                        // The OK button saves the chosen certificate's file under the program's
                        // temp folder, in Certidoes.
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    }
                    string cert = arquivo(frmFolha.getPathTemp("") + "\\Certidoes\\certidao_negativa_exemplo.pdf");
                    Assert.Contains("CERTIDAO NEGATIVA DE DEBITOS", pdfTexto(cert));
                    File.Delete(cert);
                }
                finally
                {
                    utils.execSQLWEB("delete from BOLETO where NOSNR_BOLET in (9001, 9002)", "", "brarebex3");
                    utils.execSQLWEB("delete from NF where NUMER_NOTA = 9001", "", "brarebex3");
                    File.Delete(recibo);
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>Runs posted work on the thread that made it, through a control of that thread.</summary>
        private sealed class ContextoDaThread : System.Threading.SynchronizationContext
        {
            /// <summary>
            /// The control's handle is created in the constructor, so it belongs to the thread that
            /// built the context; BeginInvoke (Post) and Invoke (Send) run the callback on that
            /// thread, Send waiting for it.
            /// </summary>
            private readonly Control ctl = new Control();
            public ContextoDaThread() { ctl.CreateControl(); }
            public override void Post(System.Threading.SendOrPostCallback d, object state) { ctl.BeginInvoke(d, new object[] { state }); }
            public override void Send(System.Threading.SendOrPostCallback d, object state) { ctl.Invoke(d, new object[] { state }); }
        }

        [Fact]
        public void VersaoNova_BaixadaParaOTemp()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    // 700000 bytes from a fixed seed make the same content on every run, compared
                    // byte for byte at the end.
                    byte[] versao = new byte[700000];
                    new Random(8).NextBytes(versao);
                    string origem = BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "AtualFolha_teste.exe"));
                    File.WriteAllBytes(origem, versao);
                    // envArqByte uploads the file under the name AtualFolha.exe to download,
                    // filling msg and st with the server's answer.
                    auxFolWeb aux = new auxFolWeb { CNPJInsti = "PATH_DIRETO" };
                    string msg = ""; int st = 0;
                    Assert.True(aux.envArqByte(origem, "AtualFolha.exe", "download", true, ref msg, ref st));

                    string destino = arquivo(frmFolha.getPathTemp("") + "\\AtualFolha.exe");
                    // Deleted first so the comparison proves attFopag wrote it.
                    File.Delete(destino);
                    // the download's progress and end come back to this thread, as to the program's window thread (Mono's
                    // WinForms context posts to the thread that first made a control in this process, another test's here)
                    System.Threading.SynchronizationContext antes = System.Threading.SynchronizationContext.Current;
                    // With AutoInstall off, creating a control no longer replaces the current
                    // context, so ContextoDaThread stays in place during the download; finally
                    // restores both settings for later tests.
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    System.Threading.SynchronizationContext.SetSynchronizationContext(new ContextoDaThread());
                    try
                    {
                        using (new Usuario())
                            frmPrincipal.attFopag();
                    }
                    finally
                    {
                        System.Threading.SynchronizationContext.SetSynchronizationContext(antes);
                        WindowsFormsSynchronizationContext.AutoInstall = true;
                    }
                    Assert.Equal(versao, File.ReadAllBytes(destino));
                    File.Delete(destino);
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void RestauracaoDaNuvem_BackupEnviadoVoltaInteiroParaAPastaEscolhida()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string lista = Path.Combine(Application.StartupPath, "listBD.xml");
                string pasta = BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "restaura_web"));
                try
                {
                    // the backup the program sent to the cloud (Backup.reenvBkpNuv sends temp\<cnpj>5.FB_BKP)
                    byte[] bkp = new byte[1200000];
                    new Random(5).NextBytes(bkp);
                    Directory.CreateDirectory(arquivo(Application.StartupPath + "\\temp"));
                    // The name is the institution's CNPJ followed by 5.FB_BKP, the file
                    // reenvBkpNuv sends.
                    File.WriteAllBytes(arquivo(Application.StartupPath + "\\temp\\" + Cnpj + "5.FB_BKP"), bkp);
                    utils.setCfgExtra("TEM_PS", -1, "1");
                    Backup.reenvBkpNuv(false, true);

                    // the base list of a support station, with this base
                    DataTable t = new DataTable("MULTI_BANCO");
                    foreach (string c in new[] { "DESCR_DIRET", "DESCR_SGDB", "OBSER_DIRET", "CNPJ_INSTI", "URL_PORTAL" })
                        t.Columns.Add(c);
                    // Every column except URL_PORTAL is written through Funcao.getEncript, the way
                    // the base list keeps them.
                    t.Rows.Add(Funcao.getEncript(baseWeb), Funcao.getEncript("FIREBIRD"), Funcao.getEncript("BASE DE TESTE"), Funcao.getEncript(Cnpj), "");
                    t.WriteXml(lista);
                    // SUPORTE set to S makes the program act as a support station, the mode in
                    // which frmListBD reads this list.
                    utils.setVlrConfig(Application.StartupPath, "SUPORTE", "S", false);
                    // The folder is emptied so the only backup found in it afterwards is the
                    // restored one.
                    if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
                    Directory.CreateDirectory(pasta);

                    // The folder path is typed into the input box that asks where to save the
                    // restored backup.
                    using (var u = new Usuario(pasta))
                    using (frmListBD frm = new frmListBD(Application.StartupPath))
                    {
                        frm.Show();
                        Application.DoEvents();
                        Dialogos.Chama(frm, "btnRestBkpOrac_Click", null, EventArgs.Empty);
                        // Neither message may appear, whatever else the restore showed.
                        Assert.DoesNotContain("não bate", u.Textos);
                        Assert.DoesNotContain("não foi salvo", u.Textos);
                    }
                    // The file restored into the chosen folder must equal the one sent, byte for
                    // byte.
                    Assert.Equal(bkp, File.ReadAllBytes(Path.Combine(pasta, Cnpj + "5.FB_BKP")));
                }
                finally
                {
                    // The list file and the folder are removed so later tests find neither.
                    File.Delete(lista);
                    if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
                    infoBD.Conn.Close();
                }
            }
        }
    }
}
