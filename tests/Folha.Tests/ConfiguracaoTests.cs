/*
 * Exercises the payroll program's settings window, its photo export, the user-change log and that
 * log's spreadsheet export, the updater's complete update, and the main window's exit. Each test
 * runs on the database copy that BaseComFolha.Abre prepares. Every test holds BaseFirebird.Trava
 * for its whole body, because the tests share that base, the static connections in infoBD and
 * static flags such as frmPrincipal.BloqAltUs. Windows are opened with Show and DoEvents, and
 * their private handlers are invoked through Dialogos.Chama. The message boxes they raise are
 * answered by BaseComFolha.Responde, and the asserts read the texts it returns.
 * AtualizacaoCompleta is internal so the consignment tests can reuse the files it stores in the
 * base.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    /// <summary>Settings, photo export, the log's Excel export and the exit of the main window.</summary>
    public class ConfiguracaoTests
    {
        /// <summary>
        /// Runs a parameterised query and returns the first column of the first row, trimmed. It
        /// returns null when no row comes back, so a missing row can be told apart from a NULL
        /// column, which ToString turns into an empty string.
        /// </summary>
        private static string valor(string sql, params object[] prm)
        {
            DataTable t = utils.getTblParam(sql, prm);
            return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString().Trim();
        }

        /// <summary>
        /// Checks the unconfigured case first: with no account stored, getClientEmail returns null
        /// and shows a warning. The form is then filled in, and its test-mail button both saves the
        /// settings and sends. The test checks the saved column, the three extra settings and the
        /// mail file the send left behind.
        /// </summary>
        [Fact]
        public void Configuracoes_GravaAConfiguracaoEAContaEEnviaOTesteAoSmtp_SemContaAvisa()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // This static flag carries over between tests, so it is cleared before any window
                // reads it; conecta does the same in the consignment tests.
                frmPrincipal.BloqAltUs = false;
                string remet = "";
                using (Dialogos dlg = new Dialogos())
                {
                    // remet goes in by reference; only the null result and the warning are
                    // asserted.
                    Assert.Null(frmConfigura.getClientEmail(ref remet));
                    Assert.Contains("A conta de e-mail não foi configurada", dlg.Mensagens);
                }

                // the local mail catcher (.ci/run starts it): SMTP on localhost:2525, each mail a .eml file
                string emails = "/var/lib/folhaweb/emails", conta = "folha" + DateTime.Now.Ticks + "@prefeitura.example";
                string msgs;
                using (frmConfigura frm = new frmConfigura())
                {
                    frm.Show();
                    Application.DoEvents();
                    frm.Controls.Find("edtMens1", true)[0].Text = "PAGAMENTO EM DIA";
                    frm.Controls.Find("edtSmtp", true)[0].Text = "localhost";
                    frm.Controls.Find("edtPorta", true)[0].Text = "2525";
                    frm.Controls.Find("edtUsuEmail", true)[0].Text = conta;
                    frm.Controls.Find("edtSenhaEmail", true)[0].Text = "segredo";
                    ((CheckBox)frm.Controls.Find("chBxSSL", true)[0]).Checked = false;
                    // Responde gathers the text of every box the click raises into one string, so
                    // both the save confirmation and the send report are checked from msgs.
                    msgs = BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnTestEmail_Click", null, EventArgs.Empty));
                }
                Assert.Contains("Configurações gravadas!", msgs);
                Assert.Contains("E-mail enviado para " + conta, msgs);
                Assert.Equal("PAGAMENTO EM DIA", valor("select MENS1_CTCHQ from CONFIGURACAO where CHAVE_CONFIG = 1"));
                Assert.Equal("2525", utils.getCfgExtra("EMAIL_PORTA", -1, ""));
                // The password is stored encrypted; getDecript turns the stored value back so it
                // can be compared with what was typed.
                Assert.Equal("segredo", Funcao.getDecript(utils.getCfgExtra("EMAIL_SENHA", -1, "")));
                // The unchecked SSL box is stored as "2".
                Assert.Equal("2", utils.getCfgExtra("EMAIL_SSL", -1, ""));
                // Every mail file in the folder is read, and the test mail is the one whose From
                // header names this run's account; null means none was written.
                string eml = Directory.GetFiles(emails, "*.eml").Select(File.ReadAllText).FirstOrDefault(t => t.Contains("From: " + conta));
                Assert.NotNull(eml);
                Assert.Contains("Subject: Teste de e-mail", eml);
            }
        }

        /// <summary>
        /// A tiny JPEG is stored as the photo of one CPF. expFotoDir then writes each stored photo
        /// into the folder and reports how many it wrote. The exported bytes must match the
        /// original exactly.
        /// </summary>
        [Fact]
        public void ExportarFotos_GravaAFotoDeCadaCpfComoCpfJpg()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string dir = BaseFirebird.Temporario("fotos_");
                string jpg = BaseFirebird.Temporario("", ".jpg");
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(8, 10))
                    bmp.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
                // The CPF is given with its punctuation. The exported name 52998224725.jpg shows
                // that only the digits are used for the file name.
                frmFinanceiro.deArqParaFoto(jpg, "529.982.247-25");
                using (Dialogos dlg = new Dialogos())
                {
                    frmFinanceiro.expFotoDir(dir);
                    Assert.Contains("1 foto(s) exportada(s) para " + dir, dlg.Mensagens);
                }
                // Comparing raw bytes shows the photo is written back as stored, not re-encoded.
                Assert.Equal(File.ReadAllBytes(jpg), File.ReadAllBytes(Path.Combine(dir, "52998224725.jpg")));
                // the second employee has no photo
                Assert.Single(Directory.GetFiles(dir));
            }
        }

        /// <summary>
        /// Changes the institution's phone with logging on, then exports the log window's rows to a
        /// spreadsheet. The sheet must name the changed field and its table.
        /// </summary>
        [Fact]
        public void LogDosUsuarios_ExportaAsLinhasMostradasParaExcel()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                // Both cached log connections are dropped so the next logged change opens them
                // again, and UsuarLog and AdmLog are set to 1 before the change is written.
                infoBD.ConnLog = null;
                infoBD.ObjConeLog = null;
                infoBD.ObjConexao.UsuarLog = infoBD.ObjConexao.AdmLog = 1;
                // The time of day down to milliseconds makes the new phone differ from the stored
                // one, so alterar has a real change to log.
                string fone = DateTime.Now.ToString("HHmmssfff");
                Instituicao insti = new Instituicao();
                insti.Chave.Value = 1;
                // setVlrObjChave loads institution 1 by its key; the assert stops the test if that
                // row is missing.
                Assert.True(insti.setVlrObjChave());
                insti.Telefone.Value = fone;
                insti.alterar();

                // The export saves Relacao.xls in the current directory, so the test switches to a
                // fresh temporary folder. The finally restores the old directory even when the
                // window throws.
                string dir = BaseFirebird.Temporario("log_"), atual = Environment.CurrentDirectory;
                Directory.CreateDirectory(dir);
                Environment.CurrentDirectory = dir;
                string msgs;
                try
                {
                    using (frmLog frm = new frmLog(""))
                    {
                        // Show is wrapped in Responde because opening the log window may raise
                        // boxes of its own.
                        BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                        // The button must be enabled, which means the window has rows to export.
                        Assert.True(frm.btnExpExcel.Enabled);
                        // the file offered (Relacao.xls) is saved; the question to open it is answered No
                        msgs = BaseComFolha.Responde(() => Dialogos.Chama(frm, "btnExpExcel_Click", null, EventArgs.Empty), false);
                    }
                }
                finally { Environment.CurrentDirectory = atual; }
                // This question comes only after the file has been written, so seeing it shows the
                // export reached its end.
                Assert.Contains("Deseja abrir o arquivo gerado?", msgs);
                string xls = File.ReadAllText(Path.Combine(dir, "Relacao.xls"));
                // The cell text is matched between > and < so the field name is found as a whole
                // cell value.
                Assert.Contains(">FONE_INSTI<", xls);
                Assert.Contains(">INSTITUICAO<", xls);
            }
        }

        /// <summary>
        /// Makes two changes in a row to the institution's phone. The log row of the second change
        /// must hold the value the first change wrote, never the value the second one wrote.
        /// </summary>
        [Fact]
        public void LogDosUsuarios_AlteracaoGuardaOValorAnteriorDoCampo()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                infoBD.ConnLog = null;
                infoBD.ObjConeLog = null;
                infoBD.ObjConexao.UsuarLog = infoBD.ObjConexao.AdmLog = 1;
                // antes and fone share the same digits after the first one, which is 1 and 2
                // respectively, so both are unique to this run and can never be equal.
                string antes = "1" + DateTime.Now.ToString("HHmmssff"), fone = "2" + antes.Substring(1);
                Instituicao insti = new Instituicao();
                insti.Chave.Value = 1;
                Assert.True(insti.setVlrObjChave());
                insti.Telefone.Value = antes;
                Assert.True(insti.alterar());
                // The row is loaded again so the second alterar starts from the phone the first
                // one stored.
                Assert.True(insti.setVlrObjChave());
                insti.Telefone.Value = fone;
                Assert.True(insti.alterar());
                // the second change logs the phone it replaced, not the one it wrote
                string sql = "select count(*) from ALTER_DIVER where CAMPO_ALTER = 'FONE_INSTI' and VLANT_ALTER = @p0";
                Assert.Equal("1", valor(sql, antes));
                Assert.Equal("0", valor(sql, fone));
            }
        }

        /// <summary>AtFolha's "Atualização completa" on the connected base, run from the folder of the new version (here the folder
        /// the tests start from, which holds configura.xml) with the files it stores copied there; it finds the installed Folha
        /// through the pathFol.xml that Folha writes. Returns its messages.</summary>
        internal static string AtualizacaoCompleta()
        {
            // novo is where the updater looks for the new version's files; orig is the test
            // assembly's folder, which holds the shipped files. The two can differ.
            string novo = Application.StartupPath, orig = AppDomain.CurrentDomain.BaseDirectory;
            var copias = new System.Collections.Generic.List<string>();
            // Each listed file, and each file under modelosMalaDireta, is copied only when it is
            // missing from novo. Only those copies are recorded, so the finally never deletes a
            // file that was already there.
            foreach (string arq in new[] { "Folha.exe", "Npgsql.dll", "AssinadorXML.exe", "Assinatura1.jpg", "Assinatura2.jpg", "VAZIO_2_5.GDB",
                "AssinaturaSYRELIN.JPG", "ModeloGPS.JPG", "brasaoBrasil.JPG" }.Concat(Directory.GetFiles(Path.Combine(orig, "modelosMalaDireta"))
                .Select(m => Path.Combine("modelosMalaDireta", Path.GetFileName(m)))))
                if (!File.Exists(Path.Combine(novo, arq)))
                {
                    // Done on every copy because the model files need the subfolder;
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(Path.Combine(novo, "modelosMalaDireta"));
                    File.Copy(Path.Combine(orig, arq), Path.Combine(novo, arq));
                    copias.Add(Path.Combine(novo, arq));
                }
            try
            {
                // setPathAt is private on the main window and is run before the updater window
                // opens, so the installed program's path is in place when the updater reads it.
                Dialogos.Chama(new frmPrincipal(), "setPathAt");
                using (AtFolha.frmPrincipal frm = new AtFolha.frmPrincipal())
                {
                    // Opening the updater window may raise boxes, so it is answered too.
                    BaseComFolha.Responde(() => { frm.Show(); Application.DoEvents(); });
                    // the complete option (selected when the window opens)
                    return BaseComFolha.Responde(() => Dialogos.Chama(frm, "Button1Click", null, EventArgs.Empty));
                }
            }
            finally { copias.ForEach(File.Delete); }
        }

        /// <summary>
        /// Runs the complete update, then checks the stored version, the stored binaries and the
        /// models. It then sets a higher stored version and checks that versDif writes the stored
        /// program beside the running one.
        /// </summary>
        [Fact]
        public void AtFolha_AtualizacaoCompletaGuardaAVersaoNovaEAFolhaABaixaAoIniciar()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                string msgs = AtualizacaoCompleta(), novo = Application.StartupPath, orig = AppDomain.CurrentDomain.BaseDirectory;
                Assert.Contains("Dados atualizados com sucesso!!!", msgs);
                // The version stored in CONFIGURACAO must equal infoBD.getVersao().
                Assert.Equal(infoBD.getVersao(), valor("select VERSA_EXECU from CONFIGURACAO where CHAVE_CONFIG = 1"));
                Atualiza at = new Atualiza();
                // The update stores the program under the key FolhaNEW.exe; setVlrObjChave loads
                // that row, and its binary must equal the shipped Folha.exe byte for byte.
                at.Nome.Value = "FolhaNEW.exe";
                Assert.True(at.setVlrObjChave());
                Assert.Equal(File.ReadAllBytes(Path.Combine(orig, "Folha.exe")), at.ArqBinar.CodBinario);
                // the empty Firebird base the card and account bases are copied from
                Atualiza vazio = new Atualiza();
                vazio.Nome.Value = "VAZIO_2_5.GDB";
                Assert.True(vazio.setVlrObjChave());
                Assert.Equal(File.ReadAllBytes(Path.Combine(orig, "VAZIO_2_5.GDB")), vazio.ArqBinar.CodBinario);
                // The number of rows the complete update leaves in MODEL_PERSO for this base.
                Assert.Equal("11", valor("select count(*) from MODEL_PERSO"));

                // a Folha older than the version stored writes FolhaNEW.exe beside itself at start, for start.exe
                utils.execParam("update CONFIGURACAO set VERSA_EXECU = @p0 where CHAVE_CONFIG = 1", "9.9.9.9");
                string folhaNova = Path.Combine(novo, "FolhaNEW.exe");
                try
                {
                    // versDif is a private static method called by reflection; true means it found
                    // the versions different.
                    Assert.True((bool)Dialogos.Chama(typeof(frmPrincipal), "versDif"));
                    Assert.Equal(at.ArqBinar.CodBinario, File.ReadAllBytes(folhaNova));
                }
                finally
                {
                    // Deleted in the finally so that a failed assert does not leave the written
                    // program behind for later tests.
                    File.Delete(folhaNova);
                }
            }
        }

        /// <summary>
        /// Both the menu item and the toolbar button must ask before closing the program. Answering
        /// No must leave the window open.
        /// </summary>
        [Fact]
        public void Sair_MenuEBarraPerguntamAntesDeFecharAFolha()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                using (frmPrincipal frm = new frmPrincipal())
                {
                    // The menu item and the toolbar button are private fields, so they are read by
                    // reflection on the instance.
                    var bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                    ToolStripItem menu = (ToolStripItem)typeof(frmPrincipal).GetField("menSair", bf).GetValue(frm);
                    ToolStripItem barra = (ToolStripItem)typeof(frmPrincipal).GetField("btnSair", bf).GetValue(frm);
                    // answered No: the window stays
                    Assert.Equal("Deseja mesmo fechar a Folha?\n", BaseComFolha.Responde(() => menu.PerformClick(), false));
                    Assert.Equal("Deseja mesmo fechar a Folha?\n", BaseComFolha.Responde(() => barra.PerformClick(), false));
                    Assert.False(frm.IsDisposed);
                }
            }
        }
    }
}
