/*
 * Drives the administration jobs of the main window against a real Firebird base, one xUnit fact
 * per job, each run under the BaseFirebird.Trava lock so no two facts use the shared connection at
 * the same time. conecta builds one base per process through the program's own new-base path,
 * reconnects to it on later calls and resets the session state held in infoBD each time; Dispose
 * then detaches the main window that conecta made. Each fact writes its input files or rows and
 * calls the job's handler through Dialogos.Chama. Meanwhile a Responde timer answers the modal
 * windows the job opens and records their texts. The outcome is then read back from the base with
 * valor or utils.getTblParam and compared with the expected values.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Services;
using Folha.classes;
using Folha.forms;
using Xunit;
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>The administration jobs of the Arquivo menu (backup, bases, clean-up, log, settings...).</summary>
    public class AdministracaoTests : IDisposable
    {
        /// <summary>
        /// Path of the shared base, null until the first conecta succeeds; it is static, so every
        /// test instance xUnit creates reuses the one base instead of building a new one.
        /// </summary>
        private static string baseAdm;
        /// <summary>
        /// The main window made by the latest conecta, kept so that Dispose can tell whether
        /// infoBD.frmPrin still holds this class's window or one set by someone else.
        /// </summary>
        private static frmPrincipal frmAdm;

        /// <summary>The main window's memory holds tables of this class's base: it is not left to the other classes.</summary>
        public void Dispose()
        {
            // Taken under the same lock as the facts, so the window is not cleared while another
            // class's fact is using infoBD; a window that another class has set in the meantime
            // fails the comparison and is left in place.
            lock (BaseFirebird.Trava)
                if (infoBD.frmPrin == frmAdm)
                    infoBD.frmPrin = null;
        }
        /// <summary>
        /// The institution's CNPJ: conecta stores it in the base, the backup job is expected to use
        /// it in the file name, the base-list prompt is given it and every K record of the assessor
        /// file carries it.
        /// </summary>
        private const string Cnpj = "11222333000181";

        /// <summary>A base made once by the program's own new-base path, with its institution and the
        /// first user (admin/segredo1) logged in, joined to infoBD.</summary>
        private static void conecta()
        {
            // Only the first call in the process builds the base; later calls just reconnect to
            // its path, so rows left by one fact are seen by the next, which is why the facts
            // delete or check their own codes before inserting.
            if (baseAdm == null)
            {
                // A new empty base file, opened as the current connection before any schema is
                // applied to it.
                string path = BaseFirebird.NovaBase();
                BaseFirebird.Conecta(path);
                // execTblInic reads the initial-tables file from the program's start folder, so it
                // is copied there from the test output; finally removes the copy even when the
                // setup throws.
                string tblInic = Path.Combine(Application.StartupPath, "TblIniciais.xml");
                try
                {
                    // While this scope is open, Dialogos answers the message windows that the
                    // schema update, the initial tables and the user form raise.
                    using (new Dialogos())
                    {
                        string opc = "";
                        // The schema is updated first, then the initial tables are loaded into it,
                        // and only then is the first user saved; the user form depends on those
                        // tables being in place.
                        infoBD.atuaBD(0, new Configuracao().ExecBco);
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), tblInic, true);
                        infoBD.execTblInic(ref opc);
                        // The user form is shown, its name and both password boxes are filled with
                        // the same text, and its OK handler is called, so the first user is saved
                        // by the form's own code and not by a direct insert.
                        using (frmUsuario frm = new frmUsuario(-1))
                        {
                            frm.Show();
                            // DoEvents lets the shown form finish loading before its controls are
                            // looked up and filled.
                            Application.DoEvents();
                            frm.Controls.Find("edtNome", true)[0].Text = "admin";
                            frm.Controls.Find("edtSenha1", true)[0].Text = "segredo1";
                            frm.Controls.Find("edtSenha2", true)[0].Text = "segredo1";
                            Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        }
                    }
                }
                finally { File.Delete(tblInic); }
                // The institution is inserted directly with code 1, the code that the backup, log
                // and instruction facts read and change.
                utils.execParam("insert into INSTITUICAO (CODIG_INSTI, NOMES_INSTI, CNPJ_INSTI) values (1, @p0, @p1)", "PREFEITURA MUNICIPAL DE TESTE", Cnpj);
                // baseAdm is set only after every step above has succeeded, so a setup that throws
                // leaves it null and the next conecta tries again with a new base.
                baseAdm = path;
            }
            else
                BaseFirebird.Conecta(baseAdm);
            // pt-BR makes the comma the decimal separator and puts the day first in dates, which
            // matches the text files these facts write, such as 1500,00 and day/month/year dates.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            // Every call logs in as user 1 with level 6 and the name admin, whatever a previous
            // fact left in the session.
            infoBD.ObjConexao.UsuarLog = infoBD.ObjConexao.AdmLog = 1;
            infoBD.ObjConexao.NivUsuar = 6;
            infoBD.ObjConexao.NomUsLog = "admin";
            // The log connection is dropped, so a fact only has one if it opens it itself, as the
            // log fact does and then clears.
            infoBD.ConnLog = null;
            infoBD.ObjConeLog = null;
            frmPrincipal.BloqAltUs = false;
            // CnpjPrinc is cleared before carrDadInsti reloads the institution data from the base
            // that is now connected.
            Empresa.CnpjPrinc = null;
            frmPrincipal.carrDadInsti("", null);
            // A fresh main window for each fact, stored both in infoBD and in frmAdm so that
            // Dispose can match the two.
            infoBD.frmPrin = frmAdm = new frmPrincipal();
        }

        /// <summary>Answers each modal window as Dialogos does (OK, texts recorded), after handing it to acao
        /// to read or fill it.</summary>
        private sealed class Responde : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal
            /// window runs its own message loop inside the call under test, and it can answer that
            /// window from there.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Text of every window answered, one per line, in the order they appeared; the facts
            /// search it for the messages a job shows.
            /// </summary>
            public string Mensagens = "";

            /// <summary>
            /// The timer starts as soon as the object is made and stops on Dispose, so the using
            /// block bounds which calls have their windows answered.
            /// </summary>
            public Responde(Action<Form> acao)
            {
                timer.Tick += (s, e) =>
                {
                    // Only the first modal form found in Application.OpenForms is handled in a
                    // tick; the break after it leaves any other modal form for a later tick, about
                    // 100 ms on.
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                        {
                            // A form that Uteis.arquivoPronto does not accept yet is left for the
                            // next tick, and no other form is tried in this one.
                            if (!Uteis.arquivoPronto(f)) break;
                            Mensagens += Texto(f) + "\n";
                            // acao runs before the default answer, so it can read the form, fill
                            // it or set its own DialogResult, such as Yes or No.
                            acao(f);
                            // OK is given only when acao left no result and the form is still
                            // shown; a form that acao answered or closed is not touched again.
                            if (f.DialogResult == DialogResult.None && f.Visible)
                                f.DialogResult = DialogResult.OK;
                            break;
                        }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }

            /// <summary>The text of a message box (Mono draws it itself), or the window's title.</summary>
            public static string Texto(Form f)
            {
                // The text of a message box is read from a private instance field; a form without
                // that field falls back to its title.
                var texto = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                return (texto != null ? texto.GetValue(f) : f.Text).ToString();
            }

            /// <summary>Answers Mono's open/save file window with the file name, as a user types it and clicks Open.</summary>
            public static void Arquivo(Form f, string nome)
            {
                var bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // The file window is a form whose private owner field holds the FileDialog behind
                // it; its name box is filled and its open/save handler is called through
                // reflection, the same path a click on the button takes.
                object dlg = f.GetType().GetField("owner", bf).GetValue(f);
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(dlg)).Text = nome;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", bf).Invoke(dlg, new object[] { null, EventArgs.Empty });
            }
        }

        /// <summary>A ';' text file of a table as the imports read it: the first line names every column of the
        /// table's class (the code copies each one), then one line per row; extra names the columns beyond them.</summary>
        private static void arqTabela(string arq, SYRELINClassBD obj, string[] extra, params string[][] linhas)
        {
            // Only the fields of the same table as the first field of Campos become columns;
            // fields of other tables in the class are left out.
            System.Collections.Generic.List<string> cols = new System.Collections.Generic.List<string>();
            foreach (SYRELINField c in obj.Campos)
                if (c.NomTable == obj.Campos[0].NomTable)
                    cols.Add(c.NomField);
            // The extra columns follow the table's own, in the given order.
            cols.AddRange(extra);
            System.Text.StringBuilder txt = new System.Text.StringBuilder(string.Join(";", cols) + "\n");
            foreach (string[] l in linhas)
            {
                string[] vals = new string[cols.Count];
                // Each row is a list of name/value pairs: for columns A;B;C and the pair B,x the
                // line is ;x; and unnamed columns stay empty. An odd last item is ignored, and a
                // name that is not in cols gives IndexOf -1, so the assignment throws.
                for (int i = 0; i + 1 < l.Length; i += 2)
                    vals[cols.IndexOf(l[i])] = l[i + 1];
                txt.Append(string.Join(";", vals) + "\n");
            }
            File.WriteAllText(arq, txt.ToString(), System.Text.Encoding.Default);
        }

        private static string pasta()
        {
            // A new folder per call in the test temporary area, so the files of one fact, or of
            // one part of a fact, never mix with those of another.
            string dir = BaseFirebird.Temporario("adm_");
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>An Access file of the older system made through the program's own Access connection (comum.Funcoes.getConAcess):
        /// each table its columns (text) and rows.</summary>
        private static void mdb(string arq, params string[][] tabelas)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(arq));
            // The folder is made and the file created empty before getConAcess opens it as the
            // Access file.
            File.WriteAllBytes(arq, new byte[0]);
            using (System.Data.Common.DbConnection c = comum.Funcoes.getConAcess(arq))
            {
                c.Open();
                foreach (string[] t in tabelas)
                {
                    // t[0] is the table name, t[1] its column names separated by ';', and each
                    // later item one row in the same order; every column is created as TEXT.
                    string[] cols = t[1].Split(';');
                    IDbCommand cmd = c.CreateCommand();
                    cmd.CommandText = "create table [" + t[0] + "] ([" + string.Join("] TEXT, [", cols) + "] TEXT)";
                    cmd.ExecuteNonQuery();
                    for (int i = 2; i < t.Length; i++)
                    {
                        // The ';' of the row become the separators between quoted values:
                        // 3;Salário gives values ('3', 'Salário'), and an empty field gives ''.
                        cmd.CommandText = "insert into [" + t[0] + "] values ('" + t[i].Replace(";", "', '") + "')";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>The section 1, the bond type 3, the control unit 1 and the managing unit 10101 that the imports
        /// give a link or a budget unit that names none (as a base with its units registered has them).</summary>
        private static void secaoEVinculo()
        {
            // Each row is inserted only when its code is missing, so the method can run any number
            // of times on the shared base without a duplicate key.
            if (valor("select CODIG_CONTR from UNID_CONTROLE where CODIG_CONTR = 1") == null)
                utils.execParam("insert into UNID_CONTROLE (CODIG_CONTR, DESCR_CONTR) values (1, 'CONTROLE GERAL')");
            if (valor("select CODIG_UNGES from UN_GESTORA where CODIG_UNGES = 10101") == null)
                utils.execParam("insert into UN_GESTORA (CODIG_UNGES, DESCR_UNGES) values (10101, 'PREFEITURA')");
            if (valor("select CODIG_SECAO from SECAO where CODIG_SECAO = 1") == null)
                utils.execParam("insert into SECAO (CODIG_SECAO, DESCR_SECAO, SITUA_SECAO) values (1, 'GERAL', '1')");
            if (valor("select CODIG_SETOR from SETOR where CODIG_SETOR = 3") == null)
                utils.execParam("insert into SETOR (CODIG_SETOR, DESCR_SETOR) values (3, 'ESTATUTARIO')");
        }

        /// <summary>A servant with one link, and the event of the base salary (internal link 1), as the registers leave them.</summary>
        private static void servidorEEvento(int cod, string nome, string cpf)
        {
            // The link is deleted before the servant it points to. CODIG_VINCU is text, so the
            // code goes as a string there and as a number for SERVIDOR.
            utils.execParam("delete from SERVI_VINCU where CODIG_VINCU = @p0", cod.ToString());
            utils.execParam("delete from SERVIDOR where CODIG_SERVI = @p0", cod);
            utils.execParam("insert into SERVIDOR (CODIG_SERVI, NOMES_SERVI, CPF_SERVI) values (@p0, @p1, @p2)", cod, nome, cpf);
            // The units must exist before the link that names section 1 and bond type 3.
            secaoEVinculo();
            // The link takes the servant's code as its own code and situation 1.
            utils.execParam("insert into SERVI_VINCU (CODIG_VINCU, CODIG_SERVI, SITUA_SERVI, SECAO_SERVI, CODIG_SETOR) values (@p0, @p1, '1', 1, 3)", cod.ToString(), cod);
            // The base salary event is added only when no event has EVVIN_TIPEV 1; an existing one
            // is kept, whatever its code.
            if (valor("select CODIG_TIPEV from TIPO_EVENTO where EVVIN_TIPEV = 1") == null)
                utils.execParam("insert into TIPO_EVENTO (CODIG_TIPEV, DESCR_TIPEV, TIPO_TIPEV, EVVIN_TIPEV, ATIVO_TIPEV) values (1, 'VENCIMENTO BASE', 'V', 1, '1')");
        }

        [Fact]
        public void Backup_NoServidorGeraOComandoDoGbakEMarcaOBackup_ForaDoServidorRecusa()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // linhas takes the batch file each time a modal window is answered and the file
                // exists, so it holds the content the job wrote before its final message.
                string bat = Path.Combine(Application.StartupPath, "Imagens", "bkp.bat"), linhas = "";
                using (var r = new Responde(f => { if (File.Exists(bat)) linhas = File.ReadAllText(bat); }))
                {
                    Dialogos.Chama(typeof(frmPrincipal), "backUpManual", false, false);
                    // the .bat is Windows': Mono cannot start it, and WinRAR is not here
                    Assert.Contains("Processo de back-up concluído", r.Mensagens);
                }
                // The command line must name the base by its full path, and the output must be the
                // CNPJ followed by 0.fbk.
                Assert.Contains("gbak.exe\" -backup -v -user SYSDBA -password masterkey \"" + baseAdm + "\"", linhas);
                Assert.Contains(Cnpj + "0.fbk", linhas);
                // The backup date is stored as DTBKP_LOCAL in the extra settings, and it must
                // match the date Funcao.getData gives for the current connection, not the machine
                // clock.
                Assert.Equal(Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).ToString("dd/MM/yyyy"), utils.getCfgExtra("DTBKP_LOCAL", -1, ""));

                // a base served by another machine is backed up there
                IDbConnection local = infoBD.Conn;
                // A connection string whose Database names another host makes the job see a base
                // served by another machine; the real connection is put back in finally, whatever
                // the outcome.
                infoBD.Conn = new FbConnection("User=SYSDBA;Password=masterkey;Database=servidor2:" + baseAdm + ";DataSource=localhost;Port=3050;");
                try
                {
                    using (var dlg = new Dialogos())
                    {
                        Dialogos.Chama(typeof(frmPrincipal), "backUpManual", false, false);
                        Assert.Contains("O Back-Up deverá ser feito no servidor", dlg.Mensagens);
                    }
                }
                finally { infoBD.Conn = local; }
            }
        }

        [Fact]
        public void AlterarBase_AbreABaseEscolhidaNaListaComOMesmoUsuario()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // a second base: a copy of the first, of another institution
                string base2 = BaseFirebird.NomeBase();
                string fbk = BaseFirebird.Temporario("", ".fbk");
                string cs = "User=SYSDBA;Password=masterkey;DataSource=localhost;Port=3050;Database=";
                FbBackup bkp = new FbBackup(cs + baseAdm) { Verbose = true };
                bkp.BackupFiles.Add(new FbBackupFile(fbk));
                bkp.Execute();
                // The Create flag makes the restore write a new base at base2.
                FbRestore rst = new FbRestore(cs + base2) { Options = FbRestoreFlags.Create, Verbose = true };
                rst.BackupFiles.Add(new FbBackupFile(fbk));
                rst.Execute();
                using (FbConnection c2 = new FbConnection(cs + base2))
                {
                    c2.Open();
                    new FbCommand("update INSTITUICAO set NOMES_INSTI = 'CAMARA MUNICIPAL DE TESTE'", c2).ExecuteNonQuery();
                }

                string cfg = Path.Combine(Application.StartupPath, "configura.xml");
                string lista = Path.Combine(Application.StartupPath, "listBD.xml");
                // configura.xml turns the multi-base mode on and points at the first base, with
                // the user and password encrypted the way the program reads them.
                File.WriteAllText(cfg, "<configura><config><Banco>FIREBIRD</Banco><MULTI_BANCO>S</MULTI_BANCO><TpServidor>0</TpServidor>" +
                    "<namBanco>FOLHA</namBanco><pathBanco>" + baseAdm + "</pathBanco><userBanco>" + Funcao.getEncript("SYSDBA") +
                    "</userBanco><passBanco>" + Funcao.getEncript("masterkey") + "</passBanco></config></configura>");
                // The list file has one MULTI_BANCO row per base, and every value is encrypted:
                // path, database kind, description and CNPJ.
                DataSet ds = new DataSet("listBD");
                DataTable t = ds.Tables.Add("MULTI_BANCO");
                foreach (string c in new[] { "DESCR_DIRET", "DESCR_SGDB", "OBSER_DIRET", "CNPJ_INSTI" })
                    t.Columns.Add(c);
                foreach (string[] b in new[] { new[] { baseAdm, "Prefeitura", Cnpj }, new[] { base2, "Camara", "11444777000161" } })
                    t.Rows.Add(Funcao.getEncript(b[0]), Funcao.getEncript("FIREBIRD"), Funcao.getEncript(b[1]), Funcao.getEncript(b[2]));
                ds.WriteXml(lista);
                try
                {
                    int linhas = 0;
                    // The list window is answered by choosing its second row, the copy; the number
                    // of rows shown is kept to check that both entries were read.
                    using (new Responde(f =>
                    {
                        frmListBD frm = f as frmListBD;
                        if (frm == null) return;
                        linhas = frm.listBDs.Rows.Count;
                        frm.listBDs.CurrentCell = frm.listBDs.Rows[1].Cells["DESCR_DIRET"];
                    }))
                        Assert.True((bool)Dialogos.Chama(typeof(frmPrincipal), "conecBD", false, true, false));
                    Assert.Equal(2, linhas);
                    Assert.Equal(base2, infoBD.Conn.Database);
                    // The logged user is still admin after the switch.
                    Assert.Equal("admin", infoBD.ObjConexao.NomUsLog);
                    // The institution data is reloaded, so Empresa.Nome now comes from the second
                    // base.
                    frmPrincipal.carrDadInsti("", null);
                    Assert.Equal("CAMARA MUNICIPAL DE TESTE", Empresa.Nome);

                    // the first start, with no list yet (PATH holding the Oracle folder, as the code's addPathOra.bat
                    // leaves it): the list is made with the current base and the CNPJ typed
                    File.Delete(lista);
                    string path = Environment.GetEnvironmentVariable("PATH");
                    // PATH is extended only while the window starts, and finally puts it back
                    // whatever happens.
                    Environment.SetEnvironmentVariable("PATH", path + Path.PathSeparator + @"C:\oraclexe\app\oracle\product\11.2.0\server\bin");
                    try
                    {
                        using (new Responde(f => { if (f is frmInputBox) f.Controls.Find("edtText", true)[0].Text = Cnpj; }))
                        using (frmListBD frm = new frmListBD(Application.StartupPath))
                        {
                            frm.Show();
                            Application.DoEvents();
                            // One row, and it holds the path of the base now connected.
                            Assert.Equal(1, frm.listBDs.Rows.Count);
                            Assert.Equal(infoBD.ObjConexao.Path, frm.listBDs.Rows[0].Cells["DESCR_DIRET"].Value);
                        }
                    }
                    finally { Environment.SetEnvironmentVariable("PATH", path); }
                }
                finally
                {
                    // The settings and list files are removed and the connection to the second
                    // base is closed, so the next conecta reconnects to the shared base.
                    File.Delete(cfg);
                    File.Delete(lista);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void UnificarCPFs_ApagaServidorSemVinculoListaOsCPFsValidosRepetidosEUneNoMenorCodigo()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // Codes 101 to 105 are cleared first, links before servants, since the shared base
                // may keep these rows from an earlier run.
                foreach (int cod in new[] { 101, 102, 103, 104, 105 })
                {
                    utils.execParam("delete from SERVI_VINCU where CODIG_VINCU = @p0", cod.ToString());
                    utils.execParam("delete from SERVIDOR where CODIG_SERVI = @p0", cod);
                }
                // 101 and 102 share one CPF, 103 will have no link, and 104 and 105 share another
                // CPF.
                string[][] servidores = {
                    new[] { "101", "MARIA DA SILVA", "52998224725" }, new[] { "102", "MARIA SILVA", "52998224725" },
                    new[] { "103", "SEM VINCULO", "11144477735" }, new[] { "104", "CPF ERRADO", "12345678900" }, new[] { "105", "CPF ERRADO 2", "12345678900" } };
                foreach (string[] s in servidores)
                {
                    utils.execParam("insert into SERVIDOR (CODIG_SERVI, NOMES_SERVI, CPF_SERVI) values (@p0, @p1, @p2)", int.Parse(s[0]), s[1], s[2]);
                    // Every servant but 103 gets a link with its own code.
                    if (s[0] != "103")
                        utils.execParam("insert into SERVI_VINCU (CODIG_VINCU, CODIG_SERVI) values (@p0, @p1)", s[0], int.Parse(s[0]));
                }
                DataTable lista = null;
                // the list, then Ajustar in bulk ("Em massa todos com campos essenciais OK")
                using (new Responde(f =>
                {
                    // Only the first list window is handled; once lista is set, later ticks that
                    // see the list skip it.
                    if (!(f is frmConsSimples) || lista != null) return;
                    // The list's rows are copied before the bulk adjustment changes them.
                    lista = ((DataTable)((frmConsSimples)f).listaCons.DataSource).Copy();
                    // the windows Ajustar opens over the list are answered by their own timer (this one is busy)
                    using (Timer t = new Timer { Interval = 100 })
                    {
                        t.Tick += (s, e) =>
                        {
                            // The last modal window that is not the list itself is taken as the
                            // one the adjustment has just opened.
                            Form m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x != f);
                            // In frmOpcoes3 the third option is checked, and the next line then
                            // confirms it with OK.
                            if (m is frmOpcoes3) ((frmOpcoes3)m).rbOpcao_3.Checked = true;
                            // frmAjustDupCPF is left alone by this timer; every other window the
                            // adjustment opens is confirmed with OK.
                            if (m != null && !(m is frmAjustDupCPF)) m.DialogResult = DialogResult.OK;
                        };
                        t.Start();
                        // btnAjustCPF_Click runs inside the outer tick, so the outer answer is
                        // blocked until it returns, and the inner timer answers the windows it
                        // opens meanwhile.
                        Dialogos.Chama(f, "btnAjustCPF_Click", null, EventArgs.Empty);
                    }
                }))
                    Dialogos.Chama(infoBD.frmPrin, "unifCPFs_Click", null, EventArgs.Empty);

                // 103, which had no link, is deleted.
                Assert.Null(valor("select CODIG_SERVI from SERVIDOR where CODIG_SERVI = 103"));
                // same essential data and no active link: joined into the lowest code
                Assert.Equal("101,104,105", valor("select list(CODIG_SERVI) from (select CODIG_SERVI from SERVIDOR where CODIG_SERVI in (101, 102, 104, 105) order by 1)"));
                // Link 102 now points to servant 101, the lower code of the pair.
                Assert.Equal("101", valor("select CODIG_SERVI from SERVI_VINCU where CODIG_VINCU = '102'"));
                // The list showed two servants for the CPF shared by 101 and 102.
                Assert.Equal("2", lista.Select("CPF = '52998224725'")[0]["QTDE"]);
                // No row of the list has the CPF of 104 and 105, although both of them carry it.
                Assert.Empty(lista.Select("CPF = '12345678900'"));
            }
        }
            /// <summary>
            /// The first DataGridView placed directly in the control named panel1, or null when
            /// there is none; Find throws when the form has no panel1 at all.
            /// </summary>
            private static DataGridView grade(Form f)
        {
            foreach (Control c in f.Controls.Find("panel1", true)[0].Controls)
                if (c is DataGridView) return (DataGridView)c;
            return null;
        }

        [Fact]
        public void ConsultaPersonalizada_TrocaOsMarcadoresEMostraAsLinhasDaBase()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // Servant 7 named X is made only if code 7 is free; the rewritten query is
                // expected to leave out the name X.
                if (valor("select CODIG_SERVI from SERVIDOR where CODIG_SERVI = 7") == null)
                    utils.execParam("insert into SERVIDOR (CODIG_SERVI, NOMES_SERVI, CPF_SERVI) values (7, 'X', '11122233396')");
                // Code 8 is inserted without a check; the delete at the end removes 7 and 8, so
                // the next run can insert it again.
                utils.execParam("insert into SERVIDOR (CODIG_SERVI, NOMES_SERVI, CPF_SERVI) values (8, 'BEATRIZ ROCHA', '11122233396')");
                // an instruction as the web base hands it: signs and quotes written as markers, a period asked
                DataTable inst = new DataTable();
                foreach (string c in new[] { "SQL_INSTR", "SQL2_INSTR", "TITUL_INSTR" })
                    inst.Columns.Add(c);
                // The first column holds the query with markers, the second an extra condition on
                // the two period parameters, and the third the title the result window gets.
                inst.Rows.Add("select S.NOMES_SERVI from SERVIDOR S where S.CODIG_SERVI _MAIOR_ 0 and S.NOMES_SERVI _DIFER_ _A_X_A_ ",
                    "and cast(:data1 as date) <= cast(:data2 as date)", "SERVIDORES");
                DataTable linhas = null;
                string titulo = "";
                using (frmGerInstPerson frm = new frmGerInstPerson())
                using (new Responde(f => { if (f.Name == "frmExbRelFunc") { titulo = f.Text; linhas = ((DataTable)grade(f).DataSource).Copy(); } }))
                {
                    DataGridView lista = (DataGridView)frm.Controls.Find("lista", true)[0];
                    // what Shown does besides fetching the list from the web base
                    typeof(frmGerInstPerson).GetField("FPeriod", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .SetValue(frm, new Periodo { Data1 = DateTime.Now, Data2 = DateTime.Now });
                    // The grid gets the instruction table directly, in place of the list the web
                    // base would give; FPeriod, set just above, makes data1 and data2 equal, so
                    // the period condition holds.
                    lista.DataSource = inst;
                    // CreateControl makes the grid build its rows, so row 0 exists before
                    // CurrentCell is set on it.
                    frm.CreateControl();
                    lista.CurrentCell = lista.Rows[0].Cells["TITUL_INSTR"];
                    Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                }
                // The result window, found by its name, must carry the instruction's title.
                Assert.Equal("SERVIDORES", titulo);
                // Every servant not named X is returned, and none named X.
                Assert.Equal(valor("select count(*) from SERVIDOR where NOMES_SERVI <> 'X'"), linhas.Rows.Count.ToString());
                Assert.Single(linhas.Select("NOMES_SERVI = 'BEATRIZ ROCHA'"));
                Assert.Empty(linhas.Select("NOMES_SERVI = 'X'"));
                utils.execParam("delete from SERVIDOR where CODIG_SERVI in (7, 8)");
            }
        }

        [Fact]
        public void LogDosUsuarios_AlteracoesELogExtraVaoParaABaseDeLogEAparecemNoPeriodo()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // the log base made by the setup (.ci/run), opened as the code opens it
                utils.setCfgExtra("PATH_LOG_GDB", -1, "/var/lib/firebird/ci/LOG.GDB");
                // the settings file beside the exe, which holds the log base's password (passBancoLog)
                string cfg = Path.Combine(Application.StartupPath, "configura.xml");
                // The settings file copied from the test output holds the log base's password,
                // which conecBDLog reads.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configura.xml"), cfg, true);
                string msg = "";
                try
                {
                    using (new Dialogos())
                        Assert.True(frmLog.conecBDLog(ref msg), msg);
                    // its tables, made as the schema update makes them
                    infoBD.criTblAutom(new SYRELINClassBD[] { new AlterDivers(), new LogExtra() });
                    // A time stamp down to the millisecond makes the phone and the message unique
                    // to this run, so the rows checked below are this run's own.
                    string fone = DateTime.Now.ToString("HHmmssfff");
                    Instituicao insti = new Instituicao();
                    insti.Chave.Value = 1;
                    // setVlrObjChave loads institution 1; the phone is then changed through
                    // alterar, so the change is recorded by the class's own path.
                    Assert.True(insti.setVlrObjChave());
                    insti.Telefone.Value = fone;
                    insti.alterar();
                    LogExtra log = new LogExtra();
                    log.Tabela.Value = "CONFIGURACAO";
                    log.Campo.Value = "MENS1_CONFI";
                    log.VlrAnter.Value = "MENSAGEM " + fone;
                    // An extra log entry written straight through LogExtra.addLogExt, with the old
                    // value carrying the same stamp.
                    LogExtra.addLogExt(log);

                    DataTable linhas = null;
                    using (frmLog frm = new frmLog(""))
                    using (new Responde(f => { }))
                    {
                        // Showing the window and pumping messages loads the log into the grid; the
                        // empty answer gives OK to any window the load raises.
                        frm.Show();
                        Application.DoEvents();
                        linhas = ((DataTable)((DataGridView)frm.Controls.Find("lista", true)[0]).DataSource).Copy();
                        Assert.True(frm.btnExpExcel.Enabled);
                    }
                    // The phone change must appear under field FONE_INSTI with user admin, and the
                    // extra entry with EHLOG_EXTRA 1.
                    Assert.Contains(linhas.Rows.Cast<DataRow>(), r => r["CAMPO_ALTER"].ToString() == "FONE_INSTI" && r["DESCR_USUAR"].ToString() == "admin");
                    Assert.Contains(linhas.Rows.Cast<DataRow>(), r => r["VLANT_ALTER"].ToString() == "MENSAGEM " + fone && r["EHLOG_EXTRA"].ToString() == "1");
                }
                finally
                {
                    // Undone even when a check fails: the log path setting, the settings file and
                    // the log connection, which is closed and then dropped.
                    utils.setCfgExtra("PATH_LOG_GDB", -1, "");
                    File.Delete(cfg);
                    if (infoBD.ConnLog != null) infoBD.ConnLog.Close();
                    infoBD.ConnLog = null;
                    infoBD.ObjConeLog = null;
                }
            }
        }
            [Fact]
        public void ImportacaoCadastralTexto_UmArquivoPorTabela_GravaSecaoCargoServidorEVinculo()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string dir = pasta();
                // One file per table, named after it; each class supplies the column line.
                arqTabela(Path.Combine(dir, "SECAO.txt"), new Secao(), new string[0], new[] { "CODIG_SECAO", "71", "DESCR_SECAO", "ARQUIVO GERAL" });
                arqTabela(Path.Combine(dir, "SETOR.txt"), new Setor(), new string[0], new[] { "CODIG_SETOR", "72", "DESCR_SETOR", "EFETIVO" });
                // INICI_SALAR is an extra column of the cargo file, beyond CARGO's own fields.
                arqTabela(Path.Combine(dir, "CARGO.txt"), new Cargo(), new[] { "INICI_SALAR" },
                    new[] { "CODIG_CARGO", "73", "DESCR_CARGO", "ARQUIVISTA", "VALOR_CARGO", "1500,00", "INICI_SALAR", "01/01/2014" });
                // The CPF is written with dots and a dash here and with digits only in the link
                // file; the check below finds the servant by the digits.
                arqTabela(Path.Combine(dir, "SERVIDOR.txt"), new Servidor(), new string[0],
                    new[] { "NOMES_SERVI", "JOAO PEREIRA", "CPF_SERVI", "123.456.789-09", "DTNAS_SERVI", "10/05/1980" });
                // The link file names its servant by name and CPF in extra columns instead of by
                // code.
                arqTabela(Path.Combine(dir, "SERVI_VINCU.txt"), new ServiVincul(), new[] { "NOMES_SERVI", "CPF_SERVI", "PASEP_SERVI", "MATRI_ESOCI" },
                    new[] { "CODIG_VINCU", "7400", "CODIG_CARGO", "73", "CODIG_SETOR", "72", "SECAO_SERVI", "71", "DTADM_SERVI", "01/02/2014",
                        "NOMES_SERVI", "JOAO PEREIRA", "CPF_SERVI", "12345678909" });
                using (frmImporTXT frm = new frmImporTXT())
                using (var r = new Responde(f => { if (Responde.Texto(f).StartsWith("Confirma")) f.DialogResult = DialogResult.Yes; }))
                {
                    frm.Show();
                    frm.Controls.Find("edtDiretorio", true)[0].Text = dir;
                    // Leaving the folder box lists the files it holds: five here.
                    Dialogos.Chama(frm, "edtDiretorio_Leave", null, EventArgs.Empty);
                    Assert.Equal(5, ((DataTable)((DataGridView)frm.Controls.Find("listArqs", true)[0]).DataSource).Rows.Count);
                    Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    Assert.Contains("Importação concluída", r.Mensagens);
                }
                Assert.Equal("ARQUIVO GERAL", valor("select DESCR_SECAO from SECAO where CODIG_SECAO = 71"));
                Assert.Equal("1500", valor("select cast(VALOR_CARGO as integer) from CARGO where CODIG_CARGO = 73"));
                string serv = valor("select CODIG_SERVI from SERVIDOR where CPF_SERVI = '12345678909'");
                Assert.NotNull(serv);
                // The link must hold the new servant's code, cargo 73, bond type 72, section 71
                // and situation 1, a value none of the files gave.
                Assert.Equal(serv + "|73|72|71|1", valor("select CODIG_SERVI || '|' || CODIG_CARGO || '|' || CODIG_SETOR || '|' || SECAO_SERVI || '|' || SITUA_SERVI from SERVI_VINCU where CODIG_VINCU = '7400'"));

                // bonds with the table's columns only (no MATRI_ESOCI): each one is saved, not just the first
                dir = pasta();
                // Two links of the same servant, using only the table's own columns.
                arqTabela(Path.Combine(dir, "SERVI_VINCU.txt"), new ServiVincul(), new string[0],
                    new[] { "CODIG_VINCU", "7401", "CODIG_SERVI", serv, "CODIG_CARGO", "73", "CODIG_SETOR", "72", "SECAO_SERVI", "71", "DTADM_SERVI", "01/03/2014" },
                    new[] { "CODIG_VINCU", "7402", "CODIG_SERVI", serv, "CODIG_CARGO", "73", "CODIG_SETOR", "72", "SECAO_SERVI", "71", "DTADM_SERVI", "01/03/2014" });
                // then a file that lacks the table's columns: the import stops on the error instead of saying it is done
                string dirFalta = pasta();
                // Only two columns: the import is expected to throw, wrapped in
                // TargetInvocationException by the reflection call, and not to report completion.
                File.WriteAllText(Path.Combine(dirFalta, "SERVI_VINCU.txt"), "CODIG_VINCU;CODIG_SERVI\n7403;" + serv + "\n");
                // The good folder runs first, then the one that lacks columns, each with its own
                // window and answer.
                foreach (string d in new[] { dir, dirFalta })
                    using (frmImporTXT frm = new frmImporTXT())
                    using (var r = new Responde(f => { if (Responde.Texto(f).StartsWith("Confirma")) f.DialogResult = DialogResult.Yes; }))
                    {
                        frm.Show();
                        frm.Controls.Find("edtDiretorio", true)[0].Text = d;
                        Dialogos.Chama(frm, "edtDiretorio_Leave", null, EventArgs.Empty);
                        if (d == dir)
                            Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        else
                            Assert.Throws<System.Reflection.TargetInvocationException>(() => Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty));
                        // Completion is reported only for the good folder.
                        Assert.Equal(d == dir, r.Mensagens.Contains("Importação concluída"));
                    }
                // Both links of the first folder were saved.
                Assert.Equal("2", valor("select count(*) from SERVI_VINCU where CODIG_VINCU in ('7401', '7402')"));
            }
        }

        [Fact]
        public void ImportacaoDeRecibosTexto_GravaAFolhaDeRecibosDoMesEOReciboDoVinculo()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                servidorEEvento(7501, "ANA LIMA", "11144477735");
                string arq = Path.Combine(pasta(), "recibos.txt");
                // The second line has no CPF and is expected to be counted apart from the one
                // receipt imported.
                File.WriteAllText(arq, "CPF_SERVI;DATAS_RECIB;VALOR;HIST1_RECIB\n11144477735;15/04/2014;800,00;SERVICO DE PINTURA\n;15/04/2014;100,00;SEM SERVIDOR\n");
                using (frmMigrRecTXT frm = new frmMigrRecTXT())
                using (var r = new Responde(f => { }))
                {
                    // The form is never shown; its path box is filled and its OK handler is called
                    // directly.
                    frm.Controls.Find("edtArquivo", true)[0].Text = arq;
                    Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    Assert.Contains("1 recibo(s) importado(s). 1 linha(s)", r.Mensagens);
                }
                // The receipts sheet of the month, subtype 3, must have a summary for link 7501.
                string resum = valor("select RF.CODIG_RESUM from RESUMO_FOLHA RF join FOLHA F on F.CODIG_FOLHA = RF.CODIG_FOLHA " +
                    "where F.TITUL_FOLHA = 'RECIBOS GERAIS MES: 04/2014 (TXT)' and F.SUBTP_FOLHA = '3' and RF.CODIG_VINCU = '7501'");
                Assert.NotNull(resum);
                // The receipt's value is expected on event code 1, cut to an integer for the
                // comparison.
                Assert.Equal("800", valor("select cast(VALOR_EVENT as integer) from ITENS_RESUMO where CODIG_RESUM = " + resum + " and CODIG_EVENT = 1"));
                // The receipt keeps the year of its date, its history and the summary it was
                // booked in.
                Assert.Equal("2014|SERVICO DE PINTURA|" + resum, valor("select EXERC_RECIB || '|' || HIST1_RECIB || '|' || CODIG_RESUM from RECIBO where CODIG_VINCU = '7501'"));
            }
        }

        [Fact]
        public void MigraFolli_DasBasesAccessAosCadastrosEAFolhaDoMes()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // conf is the file whose path getPathConfTpEvt gives; it is deleted before the run
                // and again in finally, so no earlier run's file is read.
                string dir = pasta(), conf = frmMigraAssPub.getPathConfTpEvt("");
                File.Delete(conf);
                // The folder layout the import reads: shared tables under Folha/Basico and under
                // Geral, and one source folder Fonte001 with files of its own.
                mdb(Path.Combine(dir, "Folha", "Basico", "FolhaDBE.Mdb"), new[] { "Profissões", "Código;Descrição;NumCBO", "91;Vigia;517420" },
                    new[] { "Eventos", "Código;Descrição", "3;Salário", "288;INSS" });
                mdb(Path.Combine(dir, "Geral", "GeralDBE.Mdb"), new[] { "Bancos", "Código;NúmeroBanco;NúmeroAgência", "1;001;1234" });
                string fonte = Path.Combine(dir, "Folha", "Fonte001");
                mdb(Path.Combine(fonte, "FolhaGer.Mdb"), new[] { "Centros", "Centro;Nome", "0201;Secretaria de Obras" });
                // Two closing rows of person 7 for the same month: item 3 worth 2000 and item 288
                // worth 220.
                mdb(Path.Combine(fonte, "FolhaLan.Mdb"), new[] { "Fechamentos", "Código;Item;AnoMês;Horas;Valor", "7;3;201404;30;2000", "7;288;201404;0;220" });
                // One person, code 7, with name, a punctuated CPF, birth, address, bank data and
                // admission.
                mdb(Path.Combine(fonte, "FolhaFun.Mdb"), new[] { "Funcionários", "Código;Nome;CpfNúmero;NascData;Sexo;RgNúmero;RgÓrgão;RgUf;RgEmissão;Logradouro;Número;Bairro;Cidade;Uf;Cep;" +
                    "NomeMãe;NomePai;TeNúmero;TeSeção;TeZona;CpNúmero;CpSérie;CpData;CpUf;NascCidade;NascUf;Telefone;CnhNúmero;CnhCategoria;CnhDataValidade;PisNúmero;EstadoCivil;" +
                    "Deficiente;Raça;Instrução;AdmVínculo;CcNumBB;CcBanco;CCAgência;CcDv;AdmData;Livre1",
                    "7;Paulo Folli;863.128.880-47;10/05/1980;M;123;SSP;PA;;Rua A;10;Centro;Belém;PA;66000-000;Maria;José;;;;;;;;Belém;PA;;;;;;Casado;N;1;7;10;5566;1;;7;01/02/2010;T" },
                    new[] { "Periódicos", "Código;AnoMês;Cargo;Departamento;HorasMês", "7;201404;Vigia;0201;200" },
                    new[] { "Dependentes", "Código;Nome;Grau;DtNas", "7;Lia Folli;2;10/10/2010" });
                try
                {
                    using (frmMigraFolli frm = new frmMigraFolli())
                    using (var r = new Responde(f => { if (Responde.Texto(f).StartsWith("Deseja criar os eventos")) f.DialogResult = DialogResult.No; }))
                    {
                        frm.Show();
                        Application.DoEvents();
                        frm.Controls.Find("edtCaminhoInst", true)[0].Text = dir;
                        // Start, end and last month are typed as bare digits into their boxes.
                        frm.Controls.Find("edtDatInicial", true)[0].Text = "01012014";
                        frm.Controls.Find("edtDataFinal", true)[0].Text = "30042014";
                        frm.Controls.Find("edtUltMesFolli", true)[0].Text = "042014";
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        // The run must report one source folder.
                        Assert.Contains("Quantidade de Diretório Fonte: 1", r.Mensagens);
                    }
                }
                finally { File.Delete(conf); }
                // Person 7 becomes servant 10007, with the name upper-cased and the CPF reduced to
                // digits.
                Assert.Equal("PAULO FOLLI|86312888047", valor("select NOMES_SERVI || '|' || CPF_SERVI from SERVIDOR where CODIG_SERVI = 10007"));
                // The link takes cargo 91, situation 1, bond type 3 and the secretariat named
                // after center 0201.
                Assert.Equal("91|1|3|SECRETARIA DE OBRAS", valor("select SV.CODIG_CARGO || '|' || SV.SITUA_SERVI || '|' || SV.CODIG_SETOR || '|' || SEC.DESCR_SECRE from SERVI_VINCU SV " +
                    "join SECRETARIA SEC on SEC.CODIG_SECRE = SV.CODIG_EMPRE where SV.CODIG_SERVI = 10007"));
                Assert.Equal("LIA FOLLI", valor("select NOMES_DEPEN from DEPENDENTE where CODIG_SERVI = 10007"));
                DataTable itens = utils.getTblParam("select I.CODIG_EVENT, I.VALOR_EVENT from ITENS_RESUMO I join RESUMO_FOLHA RF on RF.CODIG_RESUM = I.CODIG_RESUM " +
                    "join FOLHA F on F.CODIG_FOLHA = RF.CODIG_FOLHA join SERVI_VINCU SV on SV.CODIG_VINCU = RF.CODIG_VINCU " +
                    "where SV.CODIG_SERVI = 10007 and F.TITUL_FOLHA = 'FOLHA NORMAL DO MES 04/2014 (FOLLI)' order by I.CODIG_EVENT");
                // Items 3 and 288 are expected as events 1 and 8, with 2000 and 220 as their
                // values.
                Assert.Equal("1=2000|8=220", string.Join("|", itens.Rows.Cast<DataRow>().Select(l => l[0] + "=" + Convert.ToDecimal(l[1]).ToString("0.##"))));
            }
        }

        [Fact]
        public void AssistenteDeImportacoes_CargosDaPlanilhaAssociadosEGravados()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string arq = Path.Combine(pasta(), "cargos.xls");
                DataTable cargos = new DataTable();
                cargos.Columns.Add("CODIG_CARGO");
                cargos.Columns.Add("DESCR_CARGO");
                cargos.Columns.Add("VALOR_CARGO");
                cargos.Rows.Add("7701", "MOTORISTA", "1800");
                cargos.Rows.Add("7702", "PROFESSOR", "2500");
                // The sheet is written by the program's own export, with three columns named like
                // CARGO's fields.
                ModelPers.getExcelTbl(cargos, arq, false, "", true, null);
                // as the new base's option 2 opens it: the other software, then the sheet, its columns associated by name
                using (var r = new Responde(f =>
                {
                    // Option 4 picks the sheet source, the file window gets the sheet's path, the
                    // column match is accepted as proposed, the preview question gets No and the
                    // migration question Yes.
                    if (f is frmOpcoes4) ((frmOpcoes4)f).rbOpcao_4.Checked = true;
                    else if (f.GetType().Name == "DialogForm") Responde.Arquivo(f, arq);
                    else if (f is frmAssocColuna) Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
                    else if (Responde.Texto(f).StartsWith("deseja visualizar")) f.DialogResult = DialogResult.No;
                    else if (Responde.Texto(f).StartsWith("Confirma a migração")) f.DialogResult = DialogResult.Yes;
                }))
                using (frmMigraPlanilha frm = new frmMigraPlanilha("", 0, "", "", ""))
                {
                    frm.Show();
                    Application.DoEvents();
                    ((RadioButton)frm.Controls.Find("rbTp_Cargo", true)[0]).Checked = true;
                    Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    Assert.Contains("Cadastro concluido em:", r.Mensagens);
                }
                // Both positions must be saved with their values, listed in code order.
                Assert.Equal("MOTORISTA|1800|PROFESSOR|2500", valor("select list(DESCR_CARGO || '|' || cast(VALOR_CARGO as integer), '|') from " +
                    "(select DESCR_CARGO, VALOR_CARGO from CARGO where CODIG_CARGO in (7701, 7702) order by CODIG_CARGO)"));
            }
        }

        [Fact]
        public void InstrucoesSqlDePlanilha_ExecutaCadaLinhaConfirmada()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string arq = Path.Combine(pasta(), "instrucoes.xls");
                DataTable inst = new DataTable();
                inst.Columns.Add("SQL_INSTR");
                // Two updates, one per row, in the column SQL_INSTR.
                inst.Rows.Add("update INSTITUICAO set FONE_INSTI = '9144445555' where CODIG_INSTI = 1");
                inst.Rows.Add("update INSTITUICAO set CEP_INSTI = '66000111' where CODIG_INSTI = 1");
                ModelPers.getExcelTbl(inst, arq, false, "", true, null);
                // The file window gets the sheet's path; every other modal window, the
                // confirmation included, is answered Yes.
                using (var r = new Responde(f => { if (f.GetType().Name == "DialogForm") Responde.Arquivo(f, arq); else f.DialogResult = DialogResult.Yes; }))
                {
                    Dialogos.Chama(infoBD.frmPrin, "atravésDeArquivoExcelToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The count of instructions is asked for before the run and reported after it.
                    Assert.Contains("Confirma a execução de 2 instruções?", r.Mensagens);
                    Assert.Contains("Total de instruções executadas: 2", r.Mensagens);
                }
                Assert.Equal("9144445555|66000111", valor("select FONE_INSTI || '|' || CEP_INSTI from INSTITUICAO where CODIG_INSTI = 1"));
            }
        }

        [Fact]
        public void ImportacaoDePortariasTexto_NumeraNoExercicioEGravaAsPortarias()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                servidorEEvento(7601, "CARLOS DIAS", "98765432100");
                // All ordinances are deleted, so the two imported here are the only rows read
                // below.
                utils.execParam("delete from PORTARIA");
                string arq = Path.Combine(pasta(), "portarias.txt");
                // Two lines for the same CPF, with comma decimals and day-first dates.
                File.WriteAllText(arq, "CPF_SERVI;DATAS_PORTA;VALOR_PORTA;QUANT_PORTA;DESTI_PORTA;HIST1_PORTA;INICI_PORTA;FINAL_PORTA\n" +
                    "98765432100;10/04/2014;150,00;2;PALMAS;CURSO;11/04/2014;12/04/2014\n" +
                    "98765432100;20/04/2014;75,00;1;BELEM;REUNIAO;21/04/2014;21/04/2014\n");
                using (frmMigrPortTXT frm = new frmMigrPortTXT())
                using (var r = new Responde(f => { }))
                {
                    frm.Controls.Find("edtArquivo", true)[0].Text = arq;
                    Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    Assert.Contains("2 portaria(s) importada(s).", r.Mensagens);
                }
                DataTable t = utils.getTblParam("select EXERC_PORTA, CODIG_PORTA, DESTI_PORTA, CODIG_VINCU from PORTARIA order by CODIG_PORTA");
                Assert.Equal(2, t.Rows.Count);
                // The year comes from the ordinance's date.
                Assert.Equal("2014", t.Rows[0]["EXERC_PORTA"].ToString().Trim());
                // Each ordinance gets its own number within that year.
                Assert.NotEqual(t.Rows[0]["CODIG_PORTA"].ToString(), t.Rows[1]["CODIG_PORTA"].ToString());
                // The first by number is the first line's, with its destination and link 7601.
                Assert.Equal("PALMAS|7601", t.Rows[0]["DESTI_PORTA"].ToString().Trim() + "|" + t.Rows[0]["CODIG_VINCU"].ToString().Trim());
            }
        }

        [Fact]
        public void FolhaDoAssessorPublico_DoManadAosServidoresEAFolhaDoMes()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // The units of section 1 and bond type 3 must exist before the import, which gives
                // them to a link that names none.
                secaoEVinculo();
                string arq = Path.Combine(pasta(), "MANAD.txt");
                // One person record, two event records, one monthly record and two item records,
                // all carrying the base's CNPJ.
                File.WriteAllText(arq,
                    "K050|" + Cnpj + "|01012014|7700|86288366757|12345678900|01|ANTONIO SOUZA|01011980|01022014||1|||\n" +
                    "K150|" + Cnpj + "|01012014|101|SALARIO BASE\n" +
                    "K150|" + Cnpj + "|01012014|501|INSS\n" +
                    "K250|" + Cnpj + "|1|33|7700|042014|30042014|411005|01|AGENTE ADMINISTRATIVO|0|0|1500,00|1500,00\n" +
                    "K300|" + Cnpj + "|1|33|7700|042014|101|1500,00|P|1|1\n" +
                    "K300|" + Cnpj + "|1|33|7700|042014|501|120,00|D|1|1\n", System.Text.Encoding.Default);
                bool ok;
                string msgs;
                // Only the file window is answered with the path; every other window gets OK.
                using (var r = new Responde(f => { if (f.GetType().Name == "DialogForm") Responde.Arquivo(f, arq); }))
                {
                    // migraManad(true) is called directly, without any form of the job being open.
                    ok = frmMigraAssPub.migraManad(true);
                    msgs = r.Mensagens;
                }
                Assert.True(ok, msgs);
                Assert.True(msgs.Contains("Importação concluída!"), msgs);
                // A CSV of the items must be written next to the input file.
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(arq), "K300_Itens.csv")));
                Assert.Equal("ANTONIO SOUZA", valor("select S.NOMES_SERVI from SERVI_VINCU SV join SERVIDOR S on S.CODIG_SERVI = SV.CODIG_SERVI where SV.CODIG_VINCU = '7700'"));
                DataTable itens = utils.getTblParam("select T.DESCR_TIPEV, I.VALOR_EVENT, I.TIPO_EVENT from ITENS_RESUMO I join RESUMO_FOLHA RF on RF.CODIG_RESUM = I.CODIG_RESUM " +
                    "join FOLHA F on F.CODIG_FOLHA = RF.CODIG_FOLHA join TIPO_EVENTO T on T.CODIG_TIPEV = I.CODIG_EVENT " +
                    "where RF.CODIG_VINCU = '7700' and F.MES_FOLHA = '042014' order by I.TIPO_EVENT desc");
                // Ordered by type descending, so the V item comes before the D item.
                Assert.Equal(2, itens.Rows.Count);
                // Event 101 is stored as SALARIO BASE with type V and a value of 1500, and 501 as
                // INSS with type D.
                Assert.Equal("SALARIO BASE|1500|V", itens.Rows[0][0].ToString().Trim() + "|" + Convert.ToDecimal(itens.Rows[0][1]).ToString("0.##") + "|" + itens.Rows[0][2]);
                Assert.Equal("INSS|120|D", itens.Rows[1][0].ToString().Trim() + "|" + Convert.ToDecimal(itens.Rows[1][1]).ToString("0.##") + "|" + itens.Rows[1][2]);
            }
        }
        [Fact]
        public void MigraFolhaDelphi_ScriptComLinhaEmBrancoEValoresEntreAspasGravaATabela()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // Inserir script: a statement over lines with an empty one among them, quoted values before the date column
                string arq = Path.Combine(pasta(), "tabelas.sql");
                // One statement split over three lines, the middle one empty, with the date quoted
                // in year-month-day form.
                File.WriteAllText(arq, "insert into INSS (LIMIT_INSS, PERCE_INSS, INICI_INSS)\n\nvalues ('7786.02', '14', '2031-03-01');\n");
                // the settings file beside the program, which the window reads as it is made (dir_bdVazio)
                string cfg = Path.Combine(Application.StartupPath, "configura.xml");
                // dir_bdVazio points to an empty temporary folder ending in '/', read when the
                // window is made.
                File.WriteAllText(cfg, "<configura><config><dir_bdVazio>" + pasta() + "/</dir_bdVazio></config></configura>");
                try
                {
                    using (frmMigraDelphi frm = new frmMigraDelphi())
                    using (var r = new Responde(f => { if (f.GetType().Name == "DialogForm") Responde.Arquivo(f, arq); }))
                        Dialogos.Chama(frm, "BtnInsScriptClick", null, EventArgs.Empty);
                    // The row must exist with both values.
                    Assert.Equal("7786.02|14", valor("select cast(LIMIT_INSS as numeric(15,2)) || '|' || cast(PERCE_INSS as integer) from INSS where INICI_INSS = '2031-03-01'"));
                }
                finally
                {
                    // The row is deleted by its date, so the next run does not find it twice.
                    utils.execParam("delete from INSS where INICI_INSS = @p0", new DateTime(2031, 3, 1));
                    File.Delete(cfg);
                }
            }
        }
            [Fact]
        public void MigraFolhaDelphi_DaBaseAntigaAosXmlsEDelesANovaBase()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // the older system's base as its tables stand (secretariats in EMPRESA, one link per SERVIDOR row)
                string antiga = BaseFirebird.NomeBase();
                string cs = "User=SYSDBA;Password=masterkey;DataSource=localhost;Port=3050;Database=" + antiga;
                // A new Firebird base with page size 4096, laid out as the older system's base:
                // secretariats in EMPRESA and one SERVIDOR row holding each link's data.
                FbConnection.CreateDatabase(cs, 4096, true, true);
                using (FbConnection c = new FbConnection(cs))
                {
                    c.Open();
                    foreach (string sql in new[] {
                        "create table SECAO (CODIG_SECAO integer not null primary key, DESCR_SECAO varchar(60))",
                        "create table SETOR (CODIG_SETOR integer not null primary key, DESCR_SETOR varchar(60))",
                        "create table CARGO (CODIG_CARGO integer not null primary key, DESCR_CARGO varchar(60), VALOR_CARGO numeric(15,2))",
                        "create table EMPRESA (CODIG_EMPRE integer not null primary key, DESCR_EMPRE varchar(60))",
                        "create table SERVIDOR (CODIG_SERVI integer not null primary key, MATRI_SERVI varchar(15), PARTI_SERVI integer, NOMES_SERVI varchar(60), " +
                            "CPF_SERVI varchar(11), DTNAS_SERVI date, DEFIC_SERVI char(1), EMPRE_SERVI integer, SETOR_SERVI integer, SECAO_SERVI integer, CARGO_SERVI integer, " +
                            "FUNCAO_SERVI integer, SABAS_HORAS char(1), TPPRV_SERVI char(1), QTDE_PASSE integer, DESC_SABAS char(1), PERIO_AQUIS_MANUA char(1), PROGR_SERVI integer, HRTRA_SERVI integer)",
                        "insert into SECAO values (81, 'GABINETE')", "insert into SETOR values (82, 'EFETIVO')", "insert into CARGO values (83, 'PROFESSOR', 1500)",
                        "insert into EMPRESA values (84, 'SECRETARIA DE EDUCACAO')",
                        "insert into SERVIDOR values (5, '8501', 1, 'ANA DELPHI', '39053344705', '1980-05-10', '1', 84, 82, 81, 83, 83, '2', '1', 0, '2', '2', 0, 40)" })
                        new FbCommand(sql, c).ExecuteNonQuery();
                }
                // dir ends in '/' because file names are appended to it directly, as the file
                // answer below does.
                string dir = pasta() + "/";
                string cfg = Path.Combine(Application.StartupPath, "configura.xml");
                File.WriteAllText(cfg, "<configura><config><dir_bdVazio>" + dir + "</dir_bdVazio></config></configura>");
                try
                {
                    using (frmMigraDelphi frm = new frmMigraDelphi())
                    using (var r = new Responde(f => { if (f.GetType().Name == "DialogForm") Responde.Arquivo(f, dir + "AMservivincul.xml"); }))
                    {
                        // The old base is given as host and path.
                        frm.Controls.Find("edtCamBDAntigo", true)[0].Text = "localhost:" + antiga;
                        // registers and servants into their files, loaded; then the links, found by the servant's CPF, loaded from their file
                        foreach (string botao in new[] { "BtnAltConexClick", "BtnGerXMLClick", "Button1Click", "Button2Click", "Button3Click", "Button11Click",
                            "BtnServidorClick", "BtnGravRegXMLClick", "BtnVinculoClick", "BtnXMLIndivClick" })
                            Dialogos.Chama(frm, botao, null, EventArgs.Empty);
                        // Apart from the file prompts, the only message must be the final one; any
                        // other text means a step reported something.
                        Assert.Equal("Finalmente!!!\n", r.Mensagens.Replace("Selecione o arquivo XML\n", ""));
                    }
                }
                finally { File.Delete(cfg); }
                // The registers of the old base keep their codes, and EMPRESA 84 becomes
                // secretariat 84.
                Assert.Equal("GABINETE|EFETIVO|PROFESSOR|SECRETARIA DE EDUCACAO", valor("select (select DESCR_SECAO from SECAO where CODIG_SECAO = 81) || '|' || " +
                    "(select DESCR_SETOR from SETOR where CODIG_SETOR = 82) || '|' || (select DESCR_CARGO from CARGO where CODIG_CARGO = 83) || '|' || " +
                    "(select DESCR_SECRE from SECRETARIA where CODIG_SECRE = 84) from RDB$DATABASE"));
                // The link, coded by the old MATRI_SERVI 8501, keeps the old units and cargo, and
                // HRTRA_SERVI 40 is expected as QTHOR_MES 160, four times it.
                Assert.Equal("ANA DELPHI|84|82|81|83|160", valor("select S.NOMES_SERVI || '|' || SV.CODIG_EMPRE || '|' || SV.CODIG_SETOR || '|' || SV.SECAO_SERVI || '|' || SV.CODIG_CARGO || '|' || cast(SV.QTHOR_MES as integer) " +
                    "from SERVI_VINCU SV join SERVIDOR S on S.CODIG_SERVI = SV.CODIG_SERVI where SV.CODIG_VINCU = '8501'"));
            }
        }
    }
}
