/*
 * Drives the payroll program's report menus end to end, answering their dialogs from a script and
 * checking what they show or write. Usuario polls every 100 ms for the modal window on top and
 * answers it with the next queued step. As it goes, it appends message texts, report previews and
 * grid or list rows to Visto. Each test takes BaseFirebird.Trava, reopens the payroll base with
 * abre and may insert rows. It then calls a menu handler inside a using Usuario, so the Usuario
 * must exist before the call, which blocks in the handler's modal loops. Assertions read Visto or
 * the files the handler wrote.
 */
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
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>
    /// Answers, in order, the modal windows a job opens, as a user would, and keeps what they show
    /// (messages, the report preview, grid and list rows). Steps: "#n" picks option n of an options
    /// dialog, "file:path" types a name in a file dialog, "!handler" presses a button of the window
    /// on top, "=control=text" fills a control (checks a radio button, picks an item of a list box),
    /// "+n" ticks item n of a list, "~" waits a moment, "@OK" closes with OK, "@Yes" answers a
    /// question with Yes; any other step is the text of an input box. A window with no step left is
    /// closed (a preview with Cancel).
    /// </summary>
    public sealed class Usuario : IDisposable
    {
        /// <summary>
        /// A System.Windows.Forms timer ticks on the UI thread's message loop, so it also fires
        /// inside the modal loops that ShowDialog runs; most ticks act on one step or one window.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        /// <summary>
        /// Steps are taken front to back and only when the front one fits the window on top; a step
        /// that fits no window stays at the front and blocks the ones behind it.
        /// </summary>
        private readonly Queue<string> passos;
        /// <summary>
        /// Accumulated text, one entry per line: message box texts, report preview texts and each
        /// grid or list row seen.
        /// </summary>
        public string Visto = "";

        public Usuario(params string[] passos)
        {
            this.passos = new Queue<string>(passos);
            timer.Tick += (s, e) => responde();
            timer.Start();
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared on a base class; a null result tells responde the form has no such field.
        /// </summary>
        private static object campo(object o, string nome)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }

        /// <summary>
        /// Depth-first, each child before its own descendants, so First() below picks the first
        /// match in that order.
        /// </summary>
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
            // The last visible modal form in OpenForms is the one opened most recently, the window
            // on top; between dialogs there is none and the tick does nothing.
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
            if (f == null) return;
            // Only message box forms carry this field, so a non-null value marks one.
            object msg = campo(f, "msgbox_text");
            if (msg != null)
            {
                Visto += msg + "\n";
                // Setting DialogResult closes a modal form; Yes only when "@Yes" is at the front,
                // otherwise OK with no step consumed.
                f.DialogResult = proximo("@Yes") != null ? DialogResult.Yes : DialogResult.OK;
                return;
            }
            string p;
            if ((p = proximo("!")) != null)
            {
                MethodInfo m = f.GetType().GetMethod(p, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                // BeginInvoke runs the handler after this tick returns, so a handler that opens
                // its own modal dialog does not hold up the tick; the handler gets the form as
                // sender and empty event args.
                f.BeginInvoke((Action)(() => m.Invoke(f, new object[] { f, EventArgs.Empty })));
                return;
            }
            if ((p = proximo("=")) != null)
            {
                // A count of 2 keeps any further '=' in the value: "edtCompet=04/2014" gives
                // "edtCompet" and "04/2014", and "rbMod_TermSalFa=" gives an empty value, which a
                // radio button ignores.
                string[] cv = p.Split(new[] { '=' }, 2);
                // Searches nested controls too and takes the first control with that name.
                Control c = f.Controls.Find(cv[0], true)[0];
                if (c is RadioButton) ((RadioButton)c).Checked = true;
                else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList) ((ComboBox)c).SelectedIndex = int.Parse(cv[1]);
                else c.Text = cv[1];
                return;
            }
            if ((p = proximo("+")) != null)
            {
                // "+3" would tick the fourth item of the first ListView found in depth order.
                todos(f).OfType<ListView>().First().Items[int.Parse(p)].Checked = true;
                return;
            }
            // "~" only uses up a tick, giving a handler queued by an earlier "!" step time to
            // finish, e.g. a search filling its grid before "!btnOk_Click".
            if (proximo("~") != null) return;
            // While Uteis.arquivoPronto(f) is false the tick stops here and the same window is
            // tried again 100 ms later.
            if (!Uteis.arquivoPronto(f)) return;
            // Only a window whose type belongs to System.Windows.Forms itself takes a "file:"
            // step: the name goes into its first editable combo box, then its Open or Save button
            // is clicked.
            if (f.GetType().Namespace == "System.Windows.Forms" && (p = proximo("file:")) != null)
            {
                todos(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = p;
                todos(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return;
            }
            switch (f.GetType().Name)
            {
                case "frmVisReport":
                    // A preview consumes no step: its text is recorded and Cancel closes it.
                    Visto += ((Control)campo(f, "edtTexto")).Text + "\n";
                    f.DialogResult = DialogResult.Cancel;
                    return;
                case "frmInputBox":
                    // An input box takes the front step whatever its prefix, e.g. "04/2014" or
                    // "05"; with an empty queue it is closed with OK and its current text.
                    if (passos.Count > 0) ((Control)campo(f, "edtText")).Text = passos.Dequeue();
                    break;
                case "frmOpcoes":
                case "frmOpcoes3":
                    // "#1" checks rbOpcao_1; without a "#" step at the front the dialog is closed
                    // with OK and its current choice.
                    if ((p = proximo("#")) != null) ((RadioButton)campo(f, "rbOpcao_" + p)).Checked = true;
                    break;
                default:
                    // Any other window has the rows of every grid and list view recorded, cells
                    // joined by " | " and null cells as "", e.g. "AGENTE ADMINISTRATIVO | 1500 | 2
                    // | 4500".
                    foreach (Control c in todos(f))
                    {
                        if (c is DataGridView)
                            foreach (DataGridViewRow r in ((DataGridView)c).Rows)
                                Visto += string.Join(" | ", r.Cells.Cast<DataGridViewCell>().Select(x => "" + x.Value)) + "\n";
                        if (c is ListView)
                            foreach (ListViewItem i in ((ListView)c).Items)
                                Visto += string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)) + "\n";
                    }
                    // Without "@OK" at the front the window is cancelled and closed, and the
                    // remaining steps wait for the next window.
                    if (proximo("@OK") == null)
                    {
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                        return;
                    }
                    break;
            }
            // Input boxes, option dialogs and windows answered with "@OK" all end here, closed
            // with OK.
            f.DialogResult = DialogResult.OK;
        }

        public void Dispose()
        {
            // Stopping the timer at the end of the using block keeps leftover steps from answering
            // windows of later code.
            timer.Stop();
            timer.Dispose();
        }
    }


    /// <summary>The reports (menu Relatórios and the toolbar), each from its menu handler on the base with the computed 04/2014 payroll.</summary>
    public class RelatoriosTests
    {
        /// <summary>A copy of the payroll base, with the main window as it is after it shows.</summary>
        private static void abre()
        {
            // pt-BR culture makes numbers and dates read and print as "1.500,00" and "04/2014",
            // the forms the assertions expect.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            BaseComFolha.Abre();
            infoBD.frmPrin.AuxFiltAvanc = new auxFiltAvanc();
            infoBD.ObjConexao.UsuarLog = 1;
        }

        private static void grava(SYRELINClassBD obj, params object[] campos)
        {
            // The arguments alternate field name and value, e.g. "CODIG_CARGO", 1, "INICI_SALAR",
            // a date, so i moves by two; the test fails unless the insert succeeds.
            for (int i = 0; i < campos.Length; i += 2)
                obj.fieldByName((string)campos[i]).Value = campos[i + 1];
            Assert.True(obj.inserir());
        }

        /// <summary>The cells of a spreadsheet written by ModelPers.getExcelTbl, separated by "|".</summary>
        private static string planilha(string arq)
        {
            // The file is deleted once read, so each spreadsheet can be checked only once.
            string xml = File.ReadAllText(arq);
            File.Delete(arq);
            // Each ss:Data element gives its text, and an empty cell gives "", which shows as "||"
            // between neighbours, e.g. "ADMINISTRACAO||10/05".
            return string.Join("|", System.Text.RegularExpressions.Regex.Matches(xml, "<ss:Data[^>]*>([^<]*)<").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
        }

        private static string arquivo(string nome)
        {
            // Files the program writes beside its executable, such as Aniversariantes.xls or
            // MalaDireta.html.
            return Path.Combine(Application.StartupPath, nome);
        }

        private static string temp(string nome)
        {
            return BaseFirebird.Temporario("", "_" + nome);
        }

        private static void menu(string handler)
        {
            // Calls the named handler of the main window; this blocks until every dialog it opens
            // is closed, which is why a Usuario is always created first.
            Dialogos.Chama(infoBD.frmPrin, handler, null, EventArgs.Empty);
        }

        [Fact]
        public void FuncionariosPorCargo_PreviewEPdfComAsLinhas()
        {
            // Tests share the database copy and the process's open forms, so they run one at a
            // time under this lock.
            lock (BaseFirebird.Trava)
            {
                abre();
                grava(new CargoSalario(), "CODIG_CARGO", 1, "INICI_SALAR", new DateTime(2013, 1, 1), "VALOR_SALAR", 1500.0);
                string pdf = temp("relatorio.pdf");
                // "#1" answers the options dialog and "!btnPDF_Click" presses that handler on the
                // window then on top. Its file dialog takes the "file:" step, the "Arquivo gerado"
                // message is recorded, and the preview, with no step left, is recorded and
                // cancelled.
                using (var u = new Usuario("#1", "!btnPDF_Click", "file:" + pdf))
                {
                    menu("MenRelFuncCargClick");
                    Assert.Contains("RELACAO DE FUNCIONARIOS POR CARGO", u.Visto);
                    Assert.Contains("FUNCAO: 00001 - AGENTE ADMINISTRATIVO", u.Visto);
                    Assert.Matches(@"1001 +ANA MARIA SOUZA +EFETIVO +1\.500,00", u.Visto);
                    // Two employees at 1.500,00 each give the group total of 3.000,00.
                    Assert.Matches(@"TOTAL DO GRUPO: 2 +3\.000,00", u.Visto);
                    Assert.Contains("Arquivo gerado", u.Visto);
                }
                string txt = pdfTexto(pdf);
                Assert.Contains("PREFEITURA MUNICIPAL DE EXEMPLO", txt);
                Assert.Matches(@"1002 +JOSE CARLOS LIMA +EFETIVO +1\.500,00", txt);
                File.Delete(pdf);
            }
        }

        [Fact]
        public void FuncionariosPorCargo_FuncaoQueVoltaNaOrdemDosNomesNaoRepeteOGrupo()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // a second function of the same name: in the report's order (name of the function, then of the
                // employee) its employee comes between Ana and José, whose function 1 then comes back
                Cargo carg = new Cargo();
                carg.Chave.Value = "2"; carg.Nome.Value = "AGENTE ADMINISTRATIVO"; carg.Salario.Value = "1800,00";
                carg.CarVinc.Value = "999"; carg.SetVinc.Value = "2"; carg.Ativo.Value = "1";
                Assert.True(carg.inserir());
                grava(new CargoSalario(), "CODIG_CARGO", 1, "INICI_SALAR", new DateTime(2013, 1, 1), "VALOR_SALAR", 1500.0);
                grava(new CargoSalario(), "CODIG_CARGO", 2, "INICI_SALAR", new DateTime(2013, 1, 1), "VALOR_SALAR", 1800.0);
                Servidor serv = new Servidor();
                serv.Chave.Value = "3"; serv.Nome.Value = "BRUNO COSTA"; serv.Cpf.Value = "39053344705";
                Assert.True(serv.inserir());
                ServiVincul vinc = new ServiVincul();
                vinc.CodVincul.Value = "1003"; vinc.ChavServi.Value = "3"; vinc.Secretaria.Value = "1"; vinc.Setor.Value = "1";
                vinc.Secao.Value = "1"; vinc.Cargo.Value = "2"; vinc.Funcao.Value = "2"; vinc.Situacao.Value = "1";
                vinc.Admissao.Value = "02/01/2013"; vinc.TipPrevid.Value = "1";
                Assert.True(vinc.inserir());
                using (var u = new Usuario("#1"))
                {
                    menu("MenRelFuncCargClick");
                    // Ana appears once even though her function comes back after Bruno's group in
                    // the name order.
                    Assert.Single(System.Text.RegularExpressions.Regex.Matches(u.Visto, @"1001 +ANA MARIA SOUZA").Cast<System.Text.RegularExpressions.Match>());
                    Assert.Matches(@"TOTAL DO GRUPO: 2 +3\.000,00", u.Visto);
                    // Bruno alone in function 2 at 1.800,00.
                    Assert.Matches(@"TOTAL DO GRUPO: 1 +1\.800,00", u.Visto);
                }
            }
        }

        [Fact]
        public void ResumoPorNivelOuCargo_ContaOsServidoresDaFolhaPeloCargo()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                grava(new CargoSalario(), "CODIG_CARGO", 1, "INICI_SALAR", new DateTime(2013, 1, 1), "VALOR_SALAR", 1500.0);
                // The competence goes into edtCompet; "@OK" closes the result window with OK after
                // its grid rows are recorded.
                using (var u = new Usuario("=edtCompet=04/2014", "@OK"))
                {
                    menu("ResumoPorNívelEouCargoToolStripMenuItemClick");
                    Assert.Contains("Qtde de funcionários: 2!!!", u.Visto);
                    Assert.Contains("AGENTE ADMINISTRATIVO | 1500 | 2 | 4500", u.Visto);
                }
            }
        }

        [Fact]
        public void Aniversariantes_RelatorioEArquivoDoMes()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // "05" is the month typed into the input box; the preview header names it as MAIO.
                using (var u = new Usuario("05"))
                {
                    menu("menAnivRel_Click");
                    Assert.Contains("Mes: MAIO.", u.Visto);
                    Assert.Matches(@"10/05 +1001 +ANA MARIA SOUZA", u.Visto);
                    Assert.Matches(@"10/05 +1002 +JOSE CARLOS LIMA", u.Visto);
                }
                // The same month for the spreadsheet export, which writes Aniversariantes.xls
                // beside the executable.
                using (var u = new Usuario("05"))
                    menu("menAnivArq_Click");
                Assert.Contains("SECRETARIA DE ADMINISTRACAO||10/05|1001|ANA MARIA SOUZA", planilha(arquivo("Aniversariantes.xls")));
            }
        }

        [Fact]
        public void AfastamentosDaCompetenciaEDoPeriodoDeInclusao_LancadoNoVinculo_DatasInteirasNasColunas()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // Afastamentos > Novo in the employee's bond: frmServi opens frmAfastamento already inserting
                using (var r = new Respostas(typeof(global::Folha.forms.frmAfastamento), f =>
                    { texto(f, "edtInicio", "10042014"); texto(f, "edtFim", "20042014"); texto(f, "edtCodTipo", "10"); salvar(f); }))
                using (var frm = new global::Folha.forms.frmServi("1001", 0, "AF"))
                {
                    frm.Show();
                    Application.DoEvents();
                    // the bond the form shows (its list's row enter loads the person, whose cities come from the web)
                    frm.Controls.Find("edtMatricula", true)[0].Text = "1001";
                    Dialogos.Chama(frm, "BtnNovAfastClick", null, EventArgs.Empty);
                    // r.Mensagens is shown when the bond was not saved.
                    Assert.True(valor("select CODIG_VINCU from AFAST_MATERNIDADE") == "1001", r.Mensagens);
                }
                // The competence typed in the input box is the one in which the absence from 10/04
                // to 20/04 falls.
                using (var u = new Usuario("04/2014"))
                {
                    menu("AToolStripMenuItemClick");
                    Assert.Contains("RELACAO DE AFASTAMENTOS DA COMPETENCIA 04/2014", u.Visto);
                    Assert.Matches(@"1001 +ANA MARIA SOUZA +ACIDENTE DO TRA 10/04/2014 20/04/2014", u.Visto);
                }
                // A month with no absence ends in the program's "Nenhum registro encontrado"
                // message.
                using (var u = new Usuario("05/2014"))
                {
                    menu("AToolStripMenuItemClick");
                    Assert.Contains("Nenhum registro encontrado", u.Visto);
                }
                // lançados no período: the month of today, the date it was entered
                using (var u = new Usuario())
                {
                    menu("MenAfasPerAppClick");
                    Assert.Matches(@"1001 +ANA MARIA SOUZA +ACIDENTE DO TRA 10/04/2014 20/04/2014", u.Visto);
                }
            }
        }

        [Fact]
        public void HorasExtrasPorSecretaria_HorasEValoresDaFolha()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // overtime posted in Ana's 04/2014 payroll
                var resumo = utils.getTblParam("select CODIG_RESUM from RESUMO_FOLHA where CODIG_VINCU = @p0 and CODIG_FOLHA = @p1", "1001", BaseComFolha.ChavFolha);
                // Ten overtime hours (event 12) worth 136,36 on Ana's payroll summary for the
                // computed payroll.
                grava(new ItemFolha(), "CODIG_RESUM", resumo.Rows[0][0], "CODIG_EVENT", 12, "TIPO_EVENT", "V", "QUANT_EVENT", 10.0, "VALOR_EVENT", 136.36);
                using (var u = new Usuario("04/2014"))
                {
                    menu("consHESecr_Click");
                    Assert.Contains("1 | SECRETARIA DE ADMINISTRACAO | 10 | 136,36 | 0 | 0", u.Visto);
                }
            }
        }

        [Fact]
        public void EventosFixosNaoAverbados_ListaQuemTeveOutroValorNaFolha()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                EventFixo fixo = new EventFixo();
                fixo.fieldByName("CODIG_VINCU").Value = "1001";
                fixo.fieldByName("CODIG_EVENT").Value = 1;
                // Loads Ana's fixed event 1 by its key before changing its value.
                Assert.True(fixo.setVlrObjChave());
                fixo.fieldByName("VALOR_EVENT").Value = 1400.0;
                Assert.True(fixo.alterar());
                // Competence, then in the search window field 0 with argument 1, search, one
                // tick's wait, and OK.
                using (var u = new Usuario("04/2014", "=cbCampo=0", "=edtArgumento=1", "!btnPesquisar_Click", "~", "!btnOk_Click"))
                {
                    menu("relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem_Click");
                    Assert.Contains("EVENTO FIXO: VENCIMENTO", u.Visto);
                    // Ana's fixed value 1.400,00 now differs from the 1.500,00 in the payroll.
                    Assert.Matches(@"1001 +52998224725 +ANA MARIA SOUZA +1\.400,00 +1\.500,00", u.Visto);
                    // Only Ana's fixed event was changed, so José's must not be listed.
                    Assert.DoesNotContain("JOSE CARLOS", u.Visto);
                }
            }
        }

        [Fact]
        public void ResumoDaCompetencia_PreviewEPlanilhaPorUnidade()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                using (var u = new Usuario("=edtCompet=04/2014", "!btnOk_Click"))
                {
                    menu("ResumoPorCompetênciaToolStripMenuItemClick");
                    Assert.Matches(@"1 +VENCIMENTO +2 +4\.500,00", u.Visto);
                    Assert.Matches(@"8 +INSS +2 +465,00", u.Visto);
                    // 4.500,00 gross less 531,17 of deductions gives the net 3.968,83, the same
                    // figures as the spreadsheet row below.
                    Assert.Matches(@"LIQUIDO +3\.968,83", u.Visto);
                }
                string xls = temp("Resumo042014.xls");
                // Competence, OK on the options window, then the spreadsheet's file name.
                using (var u = new Usuario("04/2014", "!btnOk_Click", "file:" + xls))
                    menu("resGeralUO_Click");
                Assert.Contains("1|SECRETARIA DE ADMINISTRACAO|2|4500|531.17|3968.83", planilha(xls));
            }
        }

        [Fact]
        public void FinanceiroAnual_DoServidorEPlanilhaDoExercicio()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // Year 2014, option 1, a search by argument 111444 picking José, one tick's wait,
                // OK, then "@OK" for the result window.
                using (var u = new Usuario("2014", "#1", "=edtArgumento=111444", "!btnPesquisar_Click", "~", "!btnOk_Click", "@OK"))
                {
                    menu("MemFinFuncClick");
                    Assert.Contains("Funcionario: 1002 JOSE CARLOS LIMA", u.Visto);
                    Assert.Matches(@"001 VENCIMENTO +30D +3\.000,00", u.Visto);
                    // 3.000,00 gross less 396,17 gives 2.603,83 net.
                    Assert.Matches(@"Total no Mes\.*: +3\.000,00 +396,17 +2\.603,83", u.Visto);
                }
                string xls = temp("Financeiro2014.xls");
                using (var u = new Usuario("2014", "file:" + xls))
                    menu("expExercExcel_Click");
                // 4500 is Ana's 1.500,00 plus José's 3.000,00 for the year.
                Assert.Contains("0001 VENCIMENTO (+) (V)||||4500|", planilha(xls));

                // the same export named .xml (the dialog takes any name): the table's XML keeps the "º"
                utils.execParam("update TIPO_EVENTO set DESCR_TIPEV = @p0 where CODIG_TIPEV = 1", "VENCIMENTO 1º NIVEL");
                string xml = temp("Financeiro2014.xml");
                using (var u = new Usuario("2014", "file:" + xml))
                    menu("expExercExcel_Click");
                Assert.Contains("0001 VENCIMENTO 1º NIVEL", File.ReadAllText(xml));
            }
        }

        [Fact]
        public void ConsultaDeCamposConfiguraveis_GradeFiltroSalvoEListaHtml()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // Runs the query, then confirms with OK; the grid rows are recorded before that.
                using (var u = new Usuario("!btnConsultar_Click", "!btnOk_Click"))
                {
                    menu("filtroCompletoToolStripMenuItem_Click");
                    Assert.Contains("1001 | ANA MARIA SOUZA | 52998224725 | SECRETARIA DE ADMINISTRACAO", u.Visto);
                }
                var filtro = utils.getTblParam("select CAMPO_FUNCI from FILTRO where TITUL_FILTRO = @p0", "CAMPOS_CONF_1");
                // The chosen columns are stored between "|" separators under the filter's title.
                Assert.Equal("|SV.CODIG_VINCU|S.NOMES_SERVI|S.CPF_SERVI|SEC.DESCR_SECRE|", filtro.Rows[0][0].ToString().Trim());

                // "@OK" closes the first window with OK, then btnOk_Click confirms the next one,
                // after which the HTML list is written.
                using (var u = new Usuario("@OK", "!btnOk_Click"))
                    menu("gerarArquivoEmHtmlToolStripMenuItem_Click");
                string html = File.ReadAllText(arquivo("ListaServidores.html"));
                Assert.Contains("<td>1002</td><td>JOSE CARLOS LIMA</td><td>SECRETARIA DE ADMINISTRACAO</td>", html);
                File.Delete(arquivo("ListaServidores.html"));
            }
        }

        [Fact]
        public void TermoDoSalarioFamilia_ModeloEnviadoPreenchidoComOServidor()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // the shipped model loaded as a user loads it (Manutenção de modelos)
                string modelo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modelosHtml", "salfamil.html");
                // Checks the salary-family model's radio button, opens the file dialog and loads
                // the shipped file, waits a tick, confirms, and answers the question with Yes.
                using (var u = new Usuario("=rbMod_TermSalFa=", "!BtnBuscArqClick", "file:" + modelo, "~", "!BtnOkClick", "@Yes"))
                    menu("PopModeloClick");
                // Searches for Ana by the start of her CPF and confirms.
                using (var u = new Usuario("=edtArgumento=529982", "!btnPesquisar_Click", "~", "!btnOk_Click"))
                    menu("MenTermSalFamClick");
                string html = File.ReadAllText(arquivo("salfamil.html"));
                Assert.Contains("TERMO DE RESPONSABILIDADE - SAL&Aacute;RIO-FAM&Iacute;LIA", html);
                Assert.Contains("<b>ANA MARIA SOUZA</b>", html);
                Assert.Contains("CPF: 529.982.247-25", html);
                Assert.Contains("PREFEITURA MUNICIPAL DE EXEMPLO<br>CNPJ: 11.222.333/0001-81", html);
                Assert.Contains("dependentes com direito ao sal&aacute;rio-fam&iacute;lia: <b>00</b>", html);
                // No field placeholder may be left unreplaced.
                Assert.DoesNotContain("NOME_FUNCI", html);
                // the model's lines kept apart (words at line ends were fused)
                Assert.Matches(@"no prazo\s+de 15", html);
                File.Delete(arquivo("salfamil.html"));
            }
        }

        [Fact]
        public void MalaDireta_ArquivoHtmlEModeloPersonalizadoAteOWord()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                string doc = temp("carta.xml");
                File.WriteAllText(doc, "<?xml version=\"1.0\"?><w:wordDocument xmlns:w=\"http://schemas.microsoft.com/office/word/2003/wordml\">" +
                    "<w:body><w:p><w:r><w:t>Declaramos que NOME trabalha em SECRETARIA_NOME.</w:t></w:r></w:p></w:body></w:wordDocument>");
                // The file dialog takes the model first; then Ana is searched by CPF and
                // confirmed.
                using (var u = new Usuario("file:" + doc, "=edtArgumento=529982", "!btnPesquisar_Click", "~", "!btnOk_Click"))
                    menu("MenModDirClick");
                string html = File.ReadAllText(arquivo("MalaDireta.html"));
                // An empty field is written as &nbsp;.
                Assert.Contains("<td>1001</td><td>ANA MARIA SOUZA</td><td>529.982.247-25</td><td>&nbsp;</td>", html);
                File.Delete(arquivo("MalaDireta.html"));

                // a custom model (mail merge) registered with its Word-XML file
                using (var u = new Usuario("!BtnNovoClick", "=edtCodtpMalaDir=1", "=edtDescricao=DECLARACAO", "!BtnSalvarClick", "!btnLoadArqu_Click", "file:" + doc))
                    menu("modelosPersonalizadosDeMalaDiretaToolStripMenuItem_Click");
                var mod = utils.getTblParam("select CHAVE_MODEL, TIPO_MODEL, SUBST_WORD, octet_length(MODEL_MODEL) from MODEL_PERSO where DESCR_MODEL = @p0", "DECLARACAO");
                Assert.Equal("501", mod.Rows[0][0].ToString());
                Assert.Equal("1", mod.Rows[0][1].ToString());
                Assert.Equal("2", mod.Rows[0][2].ToString());
                // The stored model's byte length equals the file's size.
                Assert.Equal(new FileInfo(doc).Length.ToString(), mod.Rows[0][3].ToString());

                // the mailing with it: the data spreadsheet and the model are written, Word (COM) is not here
                using (var u = new Usuario("#1", "@OK", "!btnOk_Click", "!btnOk_Click"))
                {
                    menu("gerarParaModeloPersonalizadoToolStripMenuItem_Click");
                    Assert.Contains("Erro ao tentar gerar a mala direta (System.PlatformNotSupportedException", u.Visto);
                }
                // The model is copied byte for byte into modelosMalaDireta under its description.
                Assert.Equal(File.ReadAllBytes(doc), File.ReadAllBytes(arquivo(Path.Combine("modelosMalaDireta", "DECLARACAO.xml"))));
                string dados = planilha(arquivo("MalaDiretaN.xls"));
                Assert.Contains("|1001|ANA MARIA SOUZA|529.982.247-25|", dados);
                Assert.Contains("|1002|JOSE CARLOS LIMA|", dados);
                File.Delete(doc);
            }
        }

        [Fact]
        public void ModeloPersonalizadoXml_SubstituicaoDiretaNoVinculoPreencheTodosOsCampos()
        {
            lock (BaseFirebird.Trava)
            {
                abre();
                // a custom model of direct substitution (Individual) with two fields
                string doc = temp("ficha.xml");
                // Two fields, <MATRICULA> and <NOME>, to be replaced by the bond's data.
                File.WriteAllText(doc, "<?xml version=\"1.0\"?><ficha>Matricula <MATRICULA>: <NOME>.</ficha>");
                // Like the DECLARACAO model but with "=rbInteg_Indiv=" choosing individual
                // substitution.
                using (var u = new Usuario("!BtnNovoClick", "=edtCodtpMalaDir=1", "=edtDescricao=FICHA", "=rbInteg_Indiv=", "!BtnSalvarClick", "!btnLoadArqu_Click", "file:" + doc))
                    menu("modelosPersonalizadosDeMalaDiretaToolStripMenuItem_Click");
                // the employee's Funções extras > Modelos personalizados: the model picked for bond 1001
                using (var u = new Usuario("!btnOk_Click"))
                using (var lista = new global::Folha.forms.frmListModelPers("where SV.CODIG_VINCU = '1001'", "DESCR_MODEL = 'FICHA'", "1001"))
                {
                    lista.ShowDialog();
                    // Runs after the list window is closed with OK, using the list's own SqlWher
                    // to generate the model for bond 1001.
                    lista.FModelPers.exibMaladirPadr(lista.SqlWher, null, null, false, false);
                }
                // Both fields replaced and the rest of the XML left as it was.
                Assert.Equal("<?xml version=\"1.0\"?><ficha>Matricula 1001: ANA MARIA SOUZA.</ficha>",
                    File.ReadAllText(arquivo(Path.Combine("modelosMalaDireta", "FICHA.xml"))));
                File.Delete(doc);
            }
        }
    }
}
