using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Xunit;

namespace Folha.Tests
{
    /// <summary>
    /// A base made by the program's new-base path (tables, seed rows, the HTML models shipped in
    /// modelosHtml) with registered units, cargos and employees, saved through the program's classes.
    /// </summary>
    public sealed class BaseRelatorios
    {
        public readonly string Path;
        public static string Pasta { get { return Application.StartupPath; } }

        public BaseRelatorios()
        {
            lock (BaseFirebird.Trava)
            {
                Path = BaseFirebird.NovaBase();
                BaseFirebird.Conecta(Path);
                string orig = AppDomain.CurrentDomain.BaseDirectory;
                using (new Dialogos())
                {
                    string opc = "";
                    infoBD.atuaBD(0, new Configuracao().ExecBco);
                    // the files Folha ships beside its exe, in the program's folder as the code sees it
                    File.Copy(System.IO.Path.Combine(orig, "TblIniciais.xml"), System.IO.Path.Combine(Pasta, "TblIniciais.xml"), true);
                    Directory.CreateDirectory(System.IO.Path.Combine(Pasta, "modelosHtml"));
                    foreach (string m in Directory.GetFiles(System.IO.Path.Combine(orig, "modelosHtml")))
                        File.Copy(m, System.IO.Path.Combine(Pasta, "modelosHtml", System.IO.Path.GetFileName(m)), true);
                    infoBD.execTblInic(ref opc);
                }
                grava(new Instituicao(), "CODIG_INSTI", 1, "NOMES_INSTI", "PREFEITURA MUNICIPAL DE EXEMPLO", "CNPJ_INSTI", "12345678000195");
                grava(new UnidGestor(), "CODIG_UNGES", 1, "DESCR_UNGES", "PREFEITURA", "CODIG_INSTI", 1);
                grava(new UnidControl(), "CODIG_CONTR", 1, "DESCR_CONTR", "CONTROLE GERAL");
                grava(new UnidOrcam(), "CODIG_SECRE", 1, "DESCR_SECRE", "SECRETARIA DE EDUCACAO", "GESTO_SECRE", 1, "UNCON_SECRE", 1, "SITUA_SECRE", '1');
                grava(new Secao(), "CODIG_SECAO", 1, "DESCR_SECAO", "ESCOLA CENTRAL", "SITUA_SECAO", '1');
                grava(new Setor(), "CODIG_SETOR", 1, "DESCR_SETOR", "EFETIVO", "CODIG_RPMST", 1);
                grava(new Cargo(), "CODIG_CARGO", 1, "DESCR_CARGO", "PROFESSOR", "QTDES_CARGO", 10, "CODIG_RPMCG", 1, "ATIVO_CARGO", '1', "CODIG_RPMST", 1);
                grava(new CargoSalario(), "CODIG_CARGO", 1, "INICI_SALAR", new DateTime(2014, 1, 1), "VALOR_SALAR", 1500.0);
                grava(new Servidor(), "CODIG_SERVI", 1, "NOMES_SERVI", "ANA PEREIRA", "CPF_SERVI", "11144477735", "DTNAS_SERVI", new DateTime(1980, 4, 15));
                grava(new Servidor(), "CODIG_SERVI", 2, "NOMES_SERVI", "BRUNO SOUZA", "CPF_SERVI", "52998224725", "DTNAS_SERVI", new DateTime(1975, 4, 28));
                grava(new ServiVincul(), "CODIG_VINCU", "000001", "CODIG_SERVI", 1, "CODIG_EMPRE", 1, "CODIG_SETOR", 1, "SECAO_SERVI", 1,
                    "CODIG_CARGO", 1, "FUNCA_SERVI", 1, "SITUA_SERVI", '1', "DTADM_SERVI", new DateTime(2010, 3, 1));
                grava(new ServiVincul(), "CODIG_VINCU", "000002", "CODIG_SERVI", 2, "CODIG_EMPRE", 1, "CODIG_SETOR", 1, "SECAO_SERVI", 1,
                    "CODIG_CARGO", 1, "FUNCA_SERVI", 1, "SITUA_SERVI", '2', "DTADM_SERVI", new DateTime(2012, 5, 2), "DTDEM_SERVI", new DateTime(2014, 3, 31));
                grava(new Afastamento(), "CODIG_VINCU", "000001", "INICI_MATER", new DateTime(2014, 4, 10), "FINAL_MATER", new DateTime(2014, 4, 20),
                    "TIPOS_AFAST", 10, "DATA_APEND", new DateTime(2014, 4, 11));
                infoBD.Conn.Close();
            }
        }

        private static void grava(SYRELINClassBD obj, params object[] campos)
        {
            for (int i = 0; i < campos.Length; i += 2)
                obj.fieldByName((string)campos[i]).Value = campos[i + 1];
            Assert.True(obj.inserir());
        }

        /// <summary>Joins infoBD to this base, with the main window and the institution as the program loads them.</summary>
        public void Conecta()
        {
            File.WriteAllText(System.IO.Path.Combine(Pasta, "configura.xml"), "<configura><config><Banco>FIREBIRD</Banco><TpServidor>0</TpServidor>" +
                "<pathBanco>" + Path + "</pathBanco><TpImpres>1</TpImpres></config></configura>");
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            BaseFirebird.Conecta(Path);
            infoBD.ObjConexao.UsuarLog = 1;
            infoBD.ObjConexao.NivUsuar = 6;
            infoBD.frmPrin = new frmPrincipal();
            frmPrincipal.carrDadInsti("", null);
        }
    }

    /// <summary>
    /// Answers, in order, the modal windows a job opens, as a user would, and keeps what they show
    /// (messages, the report preview, grid and list rows). Steps: "#n" picks option n of an options
    /// dialog, "file:path" types a name in a file dialog, "!handler" presses a button of the window
    /// on top, "=control=text" fills a control, "@OK" closes with OK; any other step is the text of
    /// an input box. A window with no step left is closed (a preview with Cancel).
    /// </summary>
    public sealed class Usuario : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly Queue<string> passos;
        public string Visto = "";

        public Usuario(params string[] passos)
        {
            this.passos = new Queue<string>(passos);
            timer.Tick += (s, e) => responde();
            timer.Start();
        }

        private static object campo(object o, string nome)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        private static IEnumerable<Control> todos(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in todos(x)) yield return y;
            }
        }

        private string proximo(string prefixo)
        {
            return passos.Count > 0 && passos.Peek().StartsWith(prefixo) ? passos.Dequeue().Substring(prefixo.Length) : null;
        }

        private void responde()
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
            if (f == null) return;
            object msg = campo(f, "msgbox_text");
            if (msg != null)
            {
                Visto += msg + "\n";
                f.DialogResult = DialogResult.OK;
                return;
            }
            string p;
            if ((p = proximo("!")) != null)
            {
                MethodInfo m = f.GetType().GetMethod(p, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                f.BeginInvoke((Action)(() => m.Invoke(f, new object[] { f, EventArgs.Empty })));
                return;
            }
            if ((p = proximo("=")) != null)
            {
                string[] cv = p.Split(new[] { '=' }, 2);
                f.Controls.Find(cv[0], true)[0].Text = cv[1];
                return;
            }
            if (f.GetType().Namespace == "System.Windows.Forms" && (p = proximo("file:")) != null)
            {
                todos(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = p;
                todos(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return;
            }
            switch (f.GetType().Name)
            {
                case "frmVisReport":
                    Visto += ((Control)campo(f, "edtTexto")).Text + "\n";
                    f.DialogResult = DialogResult.Cancel;
                    return;
                case "frmInputBox":
                    if (passos.Count > 0) ((Control)campo(f, "edtText")).Text = passos.Dequeue();
                    break;
                case "frmOpcoes":
                case "frmOpcoes3":
                    if ((p = proximo("#")) != null) ((RadioButton)campo(f, "rbOpcao_" + p)).Checked = true;
                    break;
                default:
                    foreach (Control c in todos(f))
                    {
                        if (c is DataGridView)
                            foreach (DataGridViewRow r in ((DataGridView)c).Rows)
                                Visto += string.Join(" | ", r.Cells.Cast<DataGridViewCell>().Select(x => "" + x.Value)) + "\n";
                        if (c is ListView)
                            foreach (ListViewItem i in ((ListView)c).Items)
                                Visto += string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)) + "\n";
                    }
                    if (proximo("@OK") == null)
                    {
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                        return;
                    }
                    break;
            }
            f.DialogResult = DialogResult.OK;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    public class RelatoriosTests : IClassFixture<BaseRelatorios>
    {
        private readonly BaseRelatorios baseRel;

        public RelatoriosTests(BaseRelatorios baseRel)
        {
            this.baseRel = baseRel;
        }

        private static string pdfTexto(string arq)
        {
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + arq + "\" -") { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                string txt = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return txt;
            }
        }

        private static string arquivo(string nome)
        {
            return Path.Combine(BaseRelatorios.Pasta, nome);
        }

        private static void menu(string handler)
        {
            Dialogos.Chama(infoBD.frmPrin, handler, null, EventArgs.Empty);
        }

        [Fact]
        public void RelacaoDeFuncionariosPorCargo_PreviewEPdfComAsLinhas()
        {
            lock (BaseFirebird.Trava)
            {
                baseRel.Conecta();
                string pdf = Path.Combine(Path.GetTempPath(), "rel_" + Guid.NewGuid().ToString("N") + ".pdf");
                using (var u = new Usuario("#1", "!btnPDF_Click", "file:" + pdf))
                {
                    menu("MenRelFuncCargClick");
                    Assert.Contains("RELACAO DE FUNCIONARIOS POR CARGO", u.Visto);
                    Assert.Contains("FUNCAO: 00001 - PROFESSOR", u.Visto);
                    Assert.Matches(@"000001 +ANA PEREIRA +EFETIVO +1\.500,00", u.Visto);
                    Assert.DoesNotContain("BRUNO", u.Visto);
                    Assert.Contains("Arquivo gerado", u.Visto);
                }
                string txt = pdfTexto(pdf);
                Assert.Contains("PREFEITURA MUNICIPAL DE EXEMPLO", txt);
                Assert.Matches(@"000001 +ANA PEREIRA +EFETIVO +1\.500,00", txt);
                File.Delete(pdf);
            }
        }

        [Fact]
        public void Aniversariantes_RelatorioEArquivoDoMes()
        {
            lock (BaseFirebird.Trava)
            {
                baseRel.Conecta();
                using (var u = new Usuario("04"))
                {
                    menu("menAnivRel_Click");
                    Assert.Contains("Mes: ABRIL.", u.Visto);
                    Assert.Matches(@"15/04 +000001 +ANA PEREIRA", u.Visto);
                    // only active bonds
                    Assert.DoesNotContain("BRUNO", u.Visto);
                }
                using (var u = new Usuario("04"))
                    menu("menAnivArq_Click");
                string xls = File.ReadAllText(arquivo("Aniversariantes.xls"));
                Assert.Contains(">15/04<", xls);
                Assert.Contains(">ANA PEREIRA<", xls);
                File.Delete(arquivo("Aniversariantes.xls"));
            }
        }

        [Fact]
        public void AfastamentosDaCompetencia_DatasInteirasNasColunas()
        {
            lock (BaseFirebird.Trava)
            {
                baseRel.Conecta();
                using (var u = new Usuario("04/2014"))
                {
                    menu("AToolStripMenuItemClick");
                    Assert.Contains("RELACAO DE AFASTAMENTOS DA COMPETENCIA 04/2014", u.Visto);
                    Assert.Matches(@"000001 +ANA PEREIRA +ACIDENTE DO TRA 10/04/2014 20/04/2014", u.Visto);
                }
                using (var u = new Usuario("05/2014"))
                {
                    menu("AToolStripMenuItemClick");
                    Assert.Contains("Nenhum registro encontrado", u.Visto);
                }
            }
        }

        [Fact]
        public void ConsultaDeCamposConfiguraveis_GradeFiltroSalvoEListaHtml()
        {
            lock (BaseFirebird.Trava)
            {
                baseRel.Conecta();
                using (var u = new Usuario("!btnConsultar_Click", "!btnOk_Click"))
                {
                    menu("filtroCompletoToolStripMenuItem_Click");
                    Assert.Contains("000001 | ANA PEREIRA | 11144477735 | SECRETARIA DE EDUCACAO", u.Visto);
                    Assert.DoesNotContain("BRUNO", u.Visto);
                }
                var filtro = utils.getTblParam("select CAMPO_FUNCI from FILTRO where TITUL_FILTRO = @p0", "CAMPOS_CONF_1");
                Assert.Equal("|SV.CODIG_VINCU|S.NOMES_SERVI|S.CPF_SERVI|SEC.DESCR_SECRE|", filtro.Rows[0][0].ToString().Trim());

                using (var u = new Usuario("@OK", "!btnOk_Click"))
                    menu("gerarArquivoEmHtmlToolStripMenuItem_Click");
                string html = File.ReadAllText(arquivo("ListaServidores.html"));
                Assert.Contains("<td>000001</td><td>ANA PEREIRA</td><td>SECRETARIA DE EDUCACAO</td>", html);
                File.Delete(arquivo("ListaServidores.html"));
            }
        }

        [Fact]
        public void TermoDoSalarioFamilia_ModeloEnviadoPreenchidoComOServidor()
        {
            lock (BaseFirebird.Trava)
            {
                baseRel.Conecta();
                using (var u = new Usuario("!btnOk_Click"))
                    menu("MenTermSalFamClick");
                string html = File.ReadAllText(arquivo("salfamil.html"));
                Assert.Contains("TERMO DE RESPONSABILIDADE - SAL&Aacute;RIO-FAM&Iacute;LIA", html);
                Assert.Contains("<b>ANA PEREIRA</b>", html);
                Assert.Contains("CPF: 111.444.777-35", html);
                Assert.Contains("PREFEITURA MUNICIPAL DE EXEMPLO<br>CNPJ: 12.345.678/0001-95", html);
                Assert.Contains("dependentes com direito ao sal&aacute;rio-fam&iacute;lia: <b>00</b>", html);
                Assert.DoesNotContain("NOME_FUNCI", html);
                File.Delete(arquivo("salfamil.html"));
            }
        }

        [Fact]
        public void MalaDireta_ArquivoHtmlEModeloPersonalizadoAteOWord()
        {
            lock (BaseFirebird.Trava)
            {
                baseRel.Conecta();
                string doc = Path.Combine(Path.GetTempPath(), "carta_" + Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllText(doc, "<?xml version=\"1.0\"?><w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\">" +
                    "<w:body><w:p><w:r><w:t>Declaramos que NOME trabalha em SECRETARIA_NOME.</w:t></w:r></w:p></w:body></w:wordDocument>");
                using (var u = new Usuario("file:" + doc, "!btnOk_Click"))
                    menu("MenModDirClick");
                string html = File.ReadAllText(arquivo("MalaDireta.html"));
                Assert.Contains("<td>000001</td><td>ANA PEREIRA</td><td>111.444.777-35</td><td>&nbsp;</td>", html);
                File.Delete(arquivo("MalaDireta.html"));

                // a custom model (mail merge) registered with its Word-XML file
                using (var u = new Usuario("!BtnNovoClick", "=edtCodtpMalaDir=1", "=edtDescricao=DECLARACAO", "!BtnSalvarClick", "!btnLoadArqu_Click", "file:" + doc))
                    menu("modelosPersonalizadosDeMalaDiretaToolStripMenuItem_Click");
                var mod = utils.getTblParam("select CHAVE_MODEL, TIPO_MODEL, SUBST_WORD, octet_length(MODEL_MODEL) from MODEL_PERSO where DESCR_MODEL = @p0", "DECLARACAO");
                Assert.Equal("501", mod.Rows[0][0].ToString());
                Assert.Equal("1", mod.Rows[0][1].ToString());
                Assert.Equal("2", mod.Rows[0][2].ToString());
                Assert.Equal(new FileInfo(doc).Length.ToString(), mod.Rows[0][3].ToString());

                // the mailing with it: the data spreadsheet and the model are written, Word (COM) is not here
                using (var u = new Usuario("#1", "@OK", "!btnOk_Click", "!btnOk_Click"))
                {
                    menu("gerarParaModeloPersonalizadoToolStripMenuItem_Click");
                    Assert.Contains("Erro ao tentar gerar a mala direta (System.PlatformNotSupportedException", u.Visto);
                }
                Assert.Equal(File.ReadAllBytes(doc), File.ReadAllBytes(arquivo(Path.Combine("modelosMalaDireta", "DECLARACAO.xml"))));
                string dados = File.ReadAllText(arquivo("MalaDiretaN.xls"));
                Assert.Contains(">ANA PEREIRA<", dados);
                Assert.DoesNotContain("BRUNO", dados);
                File.Delete(doc);
            }
        }
    }
}
