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

namespace Folha.Tests
{
    /// <summary>The administration jobs of the Arquivo menu (backup, bases, clean-up, log, settings...).</summary>
    public class AdministracaoTests
    {
        private static string baseAdm;
        private const string Cnpj = "11222333000181";

        /// <summary>A base made once by the program's own new-base path, with its institution and the
        /// first user (admin/segredo1) logged in, joined to infoBD.</summary>
        private static void conecta()
        {
            if (baseAdm == null)
            {
                string path = BaseFirebird.NovaBase();
                BaseFirebird.Conecta(path);
                string tblInic = Path.Combine(Application.StartupPath, "TblIniciais.xml");
                try
                {
                    using (new Dialogos())
                    {
                        string opc = "";
                        infoBD.atuaBD(0, new Configuracao().ExecBco);
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), tblInic, true);
                        infoBD.execTblInic(ref opc);
                        using (frmUsuario frm = new frmUsuario(-1))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.Controls.Find("edtNome", true)[0].Text = "admin";
                            frm.Controls.Find("edtSenha1", true)[0].Text = "segredo1";
                            frm.Controls.Find("edtSenha2", true)[0].Text = "segredo1";
                            Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        }
                    }
                }
                finally { File.Delete(tblInic); }
                utils.execParam("insert into INSTITUICAO (CODIG_INSTI, NOMES_INSTI, CNPJ_INSTI) values (1, @p0, @p1)", "PREFEITURA MUNICIPAL DE TESTE", Cnpj);
                baseAdm = path;
            }
            else
                BaseFirebird.Conecta(baseAdm);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            infoBD.ObjConexao.UsuarLog = infoBD.ObjConexao.AdmLog = 1;
            infoBD.ObjConexao.NivUsuar = 6;
            infoBD.ObjConexao.NomUsLog = "admin";
            infoBD.ConnLog = null;
            infoBD.ObjConeLog = null;
            frmPrincipal.BloqAltUs = false;
            Empresa.CnpjPrinc = null;
            frmPrincipal.carrDadInsti("", null);
            if (infoBD.frmPrin == null)
                infoBD.frmPrin = new frmPrincipal();
        }

        private static string valor(string sql)
        {
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0].ToString().Trim();
        }

        /// <summary>Answers each modal window as Dialogos does (OK, texts recorded), after handing it to acao
        /// to read or fill it.</summary>
        private sealed class Responde : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 100 };
            public string Mensagens = "";

            public Responde(Action<Form> acao)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                        {
                            acao(f);
                            var texto = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                            Mensagens += (texto != null ? texto.GetValue(f) : f.Text) + "\n";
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
        }

        [Fact]
        public void Backup_NoServidorGeraOComandoDoGbakEMarcaOBackup_ForaDoServidorRecusa()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string bat = Path.Combine(Application.StartupPath, "Imagens", "bkp.bat"), linhas = "";
                using (var r = new Responde(f => { if (File.Exists(bat)) linhas = File.ReadAllText(bat); }))
                {
                    Dialogos.Chama(typeof(frmPrincipal), "backUpManual", false, false);
                    // the .bat is Windows': Mono cannot start it, and WinRAR is not here
                    Assert.Contains("Processo de back-up concluído", r.Mensagens);
                }
                Assert.Contains("gbak.exe\" -backup -v -user SYSDBA -password masterkey \"" + baseAdm + "\"", linhas);
                Assert.Contains(Cnpj + "0.fbk", linhas);
                Assert.Equal(Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).ToString("dd/MM/yyyy"), utils.getCfgExtra("DTBKP_LOCAL", -1, ""));

                // a base served by another machine is backed up there
                IDbConnection local = infoBD.Conn;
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
                string base2 = Path.Combine(Path.GetTempPath(), "folha_" + Guid.NewGuid().ToString("N") + ".fdb");
                string fbk = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fbk");
                string cs = "User=SYSDBA;Password=masterkey;DataSource=localhost;Port=3050;Database=";
                FbBackup bkp = new FbBackup(cs + baseAdm) { Verbose = true };
                bkp.BackupFiles.Add(new FbBackupFile(fbk));
                bkp.Execute();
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
                File.WriteAllText(cfg, "<configura><config><Banco>FIREBIRD</Banco><MULTI_BANCO>S</MULTI_BANCO><TpServidor>0</TpServidor>" +
                    "<namBanco>FOLHA</namBanco><pathBanco>" + baseAdm + "</pathBanco><userBanco>" + Funcao.getEncript("SYSDBA") +
                    "</userBanco><passBanco>" + Funcao.getEncript("masterkey") + "</passBanco></config></configura>");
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
                    Assert.Equal("admin", infoBD.ObjConexao.NomUsLog);
                    frmPrincipal.carrDadInsti("", null);
                    Assert.Equal("CAMARA MUNICIPAL DE TESTE", Empresa.Nome);
                }
                finally
                {
                    File.Delete(cfg);
                    File.Delete(lista);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void UnificarCPFs_ApagaServidorSemVinculoEListaOsCPFsValidosRepetidos()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                utils.execParam("delete from SERVI_VINCU");
                utils.execParam("delete from SERVIDOR");
                string[][] servidores = {
                    new[] { "101", "MARIA DA SILVA", "52998224725" }, new[] { "102", "MARIA SILVA", "52998224725" },
                    new[] { "103", "SEM VINCULO", "11144477735" }, new[] { "104", "CPF ERRADO", "12345678900" }, new[] { "105", "CPF ERRADO 2", "12345678900" } };
                foreach (string[] s in servidores)
                {
                    utils.execParam("insert into SERVIDOR (CODIG_SERVI, NOMES_SERVI, CPF_SERVI) values (@p0, @p1, @p2)", int.Parse(s[0]), s[1], s[2]);
                    if (s[0] != "103")
                        utils.execParam("insert into SERVI_VINCU (CODIG_VINCU, CODIG_SERVI) values (@p0, @p0)", int.Parse(s[0]));
                }
                DataTable lista = null;
                using (new Responde(f => { if (f is frmConsSimples) lista = ((DataTable)((frmConsSimples)f).listaCons.DataSource).Copy(); }))
                    Dialogos.Chama(infoBD.frmPrin, "unifCPFs_Click", null, EventArgs.Empty);

                Assert.Null(valor("select CODIG_SERVI from SERVIDOR where CODIG_SERVI = 103"));
                Assert.Equal("4", valor("select count(*) from SERVIDOR"));
                Assert.Single(lista.Rows);
                Assert.Equal("52998224725", lista.Rows[0]["CPF"]);
                Assert.Equal("2", lista.Rows[0]["QTDE"]);
            }
        }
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
                utils.execParam("delete from SERVI_VINCU");
                utils.execParam("delete from SERVIDOR");
                utils.execParam("insert into SERVIDOR (CODIG_SERVI, NOMES_SERVI, CPF_SERVI) values (7, 'ANA LIMA', '11144477735')");
                // an instruction as the web base hands it: signs and quotes written as markers, a period asked
                DataTable inst = new DataTable();
                foreach (string c in new[] { "SQL_INSTR", "SQL2_INSTR", "TITUL_INSTR" })
                    inst.Columns.Add(c);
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
                    lista.DataSource = inst;
                    frm.CreateControl();
                    lista.CurrentCell = lista.Rows[0].Cells["TITUL_INSTR"];
                    Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                }
                Assert.Equal("SERVIDORES", titulo);
                Assert.Single(linhas.Rows);
                Assert.Equal("ANA LIMA", linhas.Rows[0]["NOMES_SERVI"].ToString());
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
                string msg = "";
                try
                {
                    using (new Dialogos())
                        Assert.True(frmLog.conecBDLog(ref msg), msg);
                    // its tables, made as the schema update makes them
                    infoBD.criTblAutom(new SYRELINClassBD[] { new AlterDivers(), new LogExtra() });
                    string fone = DateTime.Now.ToString("HHmmssfff");
                    Instituicao insti = new Instituicao();
                    insti.Chave.Value = 1;
                    Assert.True(insti.setVlrObjChave());
                    insti.Telefone.Value = fone;
                    insti.alterar();
                    LogExtra log = new LogExtra();
                    log.Tabela.Value = "CONFIGURACAO";
                    log.Campo.Value = "MENS1_CONFI";
                    log.VlrAnter.Value = "MENSAGEM " + fone;
                    LogExtra.addLogExt(log);

                    DataTable linhas = null;
                    using (frmLog frm = new frmLog(""))
                    using (new Responde(f => { }))
                    {
                        frm.Show();
                        Application.DoEvents();
                        linhas = ((DataTable)((DataGridView)frm.Controls.Find("lista", true)[0]).DataSource).Copy();
                        Assert.True(frm.btnExpExcel.Enabled);
                    }
                    Assert.Contains(linhas.Rows.Cast<DataRow>(), r => r["CAMPO_ALTER"].ToString() == "FONE_INSTI" && r["DESCR_USUAR"].ToString() == "admin");
                    Assert.Contains(linhas.Rows.Cast<DataRow>(), r => r["VLANT_ALTER"].ToString() == "MENSAGEM " + fone && r["EHLOG_EXTRA"].ToString() == "1");
                }
                finally
                {
                    utils.setCfgExtra("PATH_LOG_GDB", -1, "");
                    if (infoBD.ConnLog != null) infoBD.ConnLog.Close();
                    infoBD.ConnLog = null;
                    infoBD.ObjConeLog = null;
                }
            }
        }
    }
}
