/*
 * Exercises the payroll program's agreement, margin, bank-file, card, travel-allowance and portal
 * features from xUnit by driving its WinForms screens and menu handlers against a copied Firebird
 * base that holds a processed payroll, plus local MySQL schemas and folders on disk. Each test
 * takes the shared lock, opens the base through conecta, seeds rows or settings, then calls a
 * screen's handler or a main-form menu handler by name. Modal windows raised along the way are
 * answered by Responde together with arquivo, periodoAbril or a lambda. Results are read back from
 * the database, recorded message texts, report text or written files. Each finally block undoes
 * the settings file, static institution fields and schemas the test touched, then closes the
 * connection so the next test can reopen the base.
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
using static Folha.Tests.Uteis;

namespace Folha.Tests
{
    /// <summary>Consignment agreements, margins, Banpará files, card reports and travel allowances (menu Convênios, Portarias).</summary>
    public class ConsignacoesTests
    {
        /// <summary>A copy of the base with the computed 04/2014 payroll (BaseComFolha), joined to infoBD as after login.</summary>
        private static void conecta()
        {
            // Static fields outlive a test, so they are reset here before the base opens. Tests
            // that change the institution clear CnpjPrinc again in their finally blocks.
            Empresa.CnpjPrinc = "";
            BaseComFolha.Abre();
            frmPrincipal.BloqAltUs = false;
        }


        /// <summary>A loan with the Banpará (discount event 300 of the kind "financiamentos", 250,00 fixed on bond 1002), as
        /// the event and fixed-event registers save it, in the 04/2014 payroll processed again.</summary>
        private static void emprestimo()
        {
            // EvtVinc and the flag values are used as given. EhMarCons set to "1" is what lets the
            // discount reach the margin and bank files built later from the payroll.
            TipoEvento ev = new TipoEvento();
            ev.Chave.Value = "300"; ev.Nome.Value = "EMPRESTIMO BANPARA"; ev.Tipo.Value = "D"; ev.EvtVinc.Value = "38";
            ev.EhMarCons.Value = "1"; ev.Ativo.Value = "1";
            ev.inserir();
            EventFixo fx = new EventFixo();
            // Quantity 1 at 250,00 on bond 1002 yields the 250,00 discount that the margin file,
            // the other-loans file and the contract list all expect.
            fx.Matricula.Value = "1002"; fx.CodEvent.Value = "300"; fx.Qtde.Value = "1"; fx.Valor.Value = "250,00"; fx.Ativo.Value = "1";
            // AddNorm is "1" while AddFer, AddResc and AddDec are "2". The reprocessed payroll is
            // the one the later files read.
            fx.AddNorm.Value = "1"; fx.AddFer.Value = "2"; fx.AddResc.Value = "2"; fx.AddDec.Value = "2";
            fx.inserir();
            // the bonds processed before are processed again ("deixá-las fora desse novo processamento?" No)
            BaseComFolha.Processa(BaseComFolha.ChavFolha, null, false);
        }

        /// <summary>The settings file the program keeps beside its exe (read by the reports), for the length of a test.</summary>
        private static string config(string extras = "")
        {
            // The file is written under Application.StartupPath, beside the program, and is
            // rebuilt from the copy in the test output folder. Callers delete the returned path in
            // their finally blocks so no test inherits another's settings.
            string cfg = Path.Combine(Application.StartupPath, "configura.xml");
            string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configura.xml"));
            // The extra elements go in just before the closing tag. If the source file has no
            // "</config>", Replace changes nothing and neither TpImpres nor extras are written.
            File.WriteAllText(cfg, xml.Replace("</config>", "<TpImpres>1</TpImpres>" + extras + "</config>"));
            return cfg;
        }


        /// <summary>The institution's portal bases on the web base (mdb_<cnpj>_*), which the web stand-in makes on their first use:
        /// dropped before and after a test of the portals, so each starts as on a new machine and leaves none behind.</summary>
        private static void apagaBasesPortal()
        {
            // The connection opens the portal's common schema only to list and drop the
            // institution's own schemas.
            Conexao web = new Conexao(Conexao.Banco.MySQL, "brarebex3", "localhost", "folhaweb", "folhaweb");
            // In a LIKE pattern an underscore matches any one character, so each underscore is
            // escaped with a backslash. The pattern then matches only names that start with the
            // literal institution prefix.
            foreach (DataRow bd in utils.getTblParam(web, "select SCHEMA_NAME from information_schema.SCHEMATA where SCHEMA_NAME like @p0", "mdb\\_11222333000181\\_%").Rows)
                utils.getTblParam(web, "drop database `" + bd[0] + "`");
        }

        /// <summary>Answers the modal windows a step opens: resposta gets each one first (true: handled),
        /// the others with their Ok button; the texts of message boxes are recorded.</summary>
        private sealed class Responde : IDisposable
        {
            /// <summary>
            /// This is the Windows Forms timer, so Tick runs on the UI thread. The modal message
            /// loop of whatever ShowDialog the step is blocked in still pumps it, and that lets a
            /// window be answered while the call that opened it has not yet returned.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Each recorded message box text is followed by "\n". Tests assert on substrings of
            /// the whole run.
            /// </summary>
            public string Mensagens = "";
            /// <summary>Message boxes answered Yes (a question the step asks) instead of OK.</summary>
            public bool Sim;

            public Responde(Func<Form, bool> resposta)
            {
                // each window once; the timer goes on while one is answered, so a window its answer opens is answered too
                var vistos = new System.Collections.Generic.HashSet<Form>();
                // Only one window is handled per tick. Anything it opens, including a message box
                // raised by an Ok handler, is picked up on a later tick.
                timer.Tick += (s, e) =>
                {
                    // The scan works on a copy of the list because answering a window can close it
                    // or open others, which changes Application.OpenForms while it is being
                    // walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Non-modal forms, such as the screen a test opened with Show, are left
                        // alone. A window already answered is skipped, so it is never answered
                        // twice while it closes.
                        if (!f.Modal || !f.Visible || vistos.Contains(f)) continue;
                        // When the window is not ready the scan stops for this tick without adding
                        // it to vistos. The same window is tried again about 100 ms later.
                        if (!Uteis.arquivoPronto(f)) break;
                        // The window is marked before it is answered. A resposta that starts slow
                        // work, or posts it with BeginInvoke, is then not entered a second time by
                        // the next tick.
                        vistos.Add(f);
                        // A window that has a private instance field named msgbox_text is treated
                        // as a message box. Its text is recorded, and resposta is never asked
                        // about it.
                        System.Reflection.FieldInfo texto = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        if (texto != null)
                            Mensagens += texto.GetValue(f) + "\n";
                        // Message boxes always take this branch. Other windows take it only when
                        // resposta returns false, so a resposta that returns true owns the whole
                        // answer, including closing the window.
                        if (texto != null || !resposta(f))
                        {
                            // the dialog's own Ok button first (its handler takes the choices; a preview's prints), then closed with OK
                            Control[] ok = f.Controls.Find("btnOk", true);
                            // Report previews are excluded from the click and only get a
                            // DialogResult. That lets the preview's text be read without running
                            // its Ok handler.
                            if (texto == null && !(f is frmVisReport) && ok.Length > 0 && ok[0].Visible && ok[0].Enabled)
                                ((Button)ok[0]).PerformClick();
                            // The Ok handler may already have closed and disposed the form, and
                            // setting DialogResult on it then would throw. For message boxes the
                            // result is Yes when Sim is set, otherwise OK.
                            if (!f.IsDisposed)
                                f.DialogResult = texto != null && Sim ? DialogResult.Yes : DialogResult.OK;
                        }
                        // The loop stops after the first window it handles, whether or not
                        // resposta answered it.
                        break;
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Stopping the timer at the end of the using block ensures no later tick answers
            /// windows that belong to the next step of the test.
            /// </summary>
            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Answers Mono's open/save file dialog (CommonDialog+DialogForm) with the file caminho, as a user types it and clicks the button.</summary>
        private static bool arquivo(Form f, string caminho)
        {
            // The file dialog's form is reached through its private owner field, and the
            // FileDialog's own private combo box and button are then driven by reflection.
            System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            System.Reflection.FieldInfo dono = f.GetType().GetField("owner", bf);
            FileDialog dlg = dono == null ? null : dono.GetValue(f) as FileDialog;
            // Returning false for any other window lets callers chain answers, as in arquivo(f, x)
            // || periodoAbril(f, ref r).
            if (dlg == null)
                return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(dlg)).Text = caminho;
            ((Button)typeof(FileDialog).GetField("openSaveButton", bf).GetValue(dlg)).PerformClick();
            // Returning true tells Responde the window is answered. The open/save button itself
            // accepts the name and closes the dialog.
            return true;
        }

        /// <summary>
        /// Finds the control anywhere in the form's child tree. A missing name throws
        /// IndexOutOfRangeException, and a wrong T throws InvalidCastException, so a renamed
        /// control fails the test at once.
        /// </summary>
        private static T controle<T>(Form frm, string nome) where T : Control
        {
            return (T)frm.Controls.Find(nome, true)[0];
        }

        /// <summary>
        /// Both kinds of agreement register are saved. Only the text-layout one appears in the
        /// discount-agreement list, and the list's Novo saves under the list's own type.
        /// </summary>
        [Fact]
        public void Convenios_ConveniadoDeTextoEPlanilhaSalvos_ListaMostraOsDeDesconto()
        {
            // Every test holds this lock for its whole run because they share one Firebird base
            // and static program state, and xUnit may otherwise run them in parallel.
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    using (var dlg = new Dialogos())
                    {
                        using (frmConveniad frm = new frmConveniad())
                        {
                            frm.Show();
                            Application.DoEvents();
                            // The Novo handler is called directly. That puts the register in
                            // insert mode before the fields are typed, as a click would.
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtNome", "SINDICATO DOS SERVIDORES");
                            texto(frm, "edtTipConv", "1");
                            texto(frm, "edtTipIdent", "1");
                            // The identification and value positions are given as ranges. The
                            // query below finds the saved row by that range text.
                            texto(frm, "edtCampID", "1-8");
                            texto(frm, "edtCampVlr", "9-18");
                            salvar(frm);
                        }
                        Assert.Equal("SINDICATO DOS SERVIDORES", valor("select DESCR_CONVE from CONVENIADO where CAMPO_IDENT_CONVE = '1-8'"));

                        using (frmCadConvExcel frm = new frmCadConvExcel())
                        {
                            frm.Show();
                            Application.DoEvents();
                            // The spreadsheet register is saved through its own Novo and save
                            // path. Its key column name is then checked in CONVENEXCEL.
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtNome", "BANCO CONSIGNADO");
                            texto(frm, "edtTipIdent", "2");
                            texto(frm, "edtPlanilha", "Plan1");
                            texto(frm, "edtColChave", "CPF");
                            texto(frm, "edtColValor", "PARCELA");
                            salvar(frm);
                        }
                        Assert.Equal("CPF", valor("select COLCH_CONVE from CONVENEXCEL where DESCR_CONVE = 'BANCO CONSIGNADO'"));

                        using (frmConven frm = new frmConven(false, null, 0))
                        {
                            frm.Show();
                            Application.DoEvents();
                            DataGridView lista = (DataGridView)frm.Controls.Find("listConv", true)[0];
                            // Exactly one row is expected even though both registers now hold an
                            // agreement. The spreadsheet agreement saved just above is not listed
                            // by this frmConven.
                            Assert.Equal(1, lista.Rows.Count);
                            Assert.Equal("SINDICATO DOS SERVIDORES", lista.Rows[0].Cells["DESCR_CONVE"].Value.ToString());
                        }
                    }
                    // the list's Novo: saved with the list's type; then the form's own Novo saves a second one under a new key
                    using (var r = new Respostas(typeof(frmConveniad), f =>
                    {
                        // The first name is typed into the form that the list's Novo opened. The
                        // second name first presses that form's own Novo, so it is saved as a new
                        // record rather than overwriting the first.
                        foreach (string nome in new[] { "ASSOCIACAO DOS SERVIDORES", "FARMACIA CONVENIADA" })
                        {
                            if (nome.StartsWith("F")) ((frmConveniad)f).btnNovo.PerformClick();
                            texto(f, "edtNome", nome);
                            texto(f, "edtCampID", "1-8");
                            salvar(f);
                        }
                    }))
                    using (frmConven frm = new frmConven(false, null, 0))
                    {
                        frm.Show();
                        Application.DoEvents();
                        // Dialogos.Chama invokes the private click handler by name, the same way
                        // the other tests reach handlers that are not public.
                        Dialogos.Chama(frm, "btnNovo_Click", null, EventArgs.Empty);
                        // The count of 2 with TIPO_CONVE '1' checks that both saves took the type
                        // passed by the list. The recorded messages become the failure text.
                        Assert.True("2".Equals(valor("select count(*) from CONVENIADO where TIPO_CONVE = '1' and DESCR_CONVE in ('ASSOCIACAO DOS SERVIDORES', 'FARMACIA CONVENIADA')")), r.Mensagens);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>
        /// A return written into a workbook whose agreement names no sheet must go to the sheet the
        /// read used.
        /// </summary>
        [Fact]
        public void Convenios_RetornoDeUmaPlanilhaSemNomeDeAba_GravadoNaAbaLida()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    // a convention as its register saves it, with no sheet named: the return goes to the sheet the read took
                    ConvenExcel conv = new ConvenExcel();
                    // The key comes from the register's sequence, as the form would take it, so it
                    // cannot clash with rows already in the base.
                    conv.Chave.Value = infoBD.getSequencial(conv.Chave, null);
                    conv.Nome.Value = "BANCO SEM ABA"; conv.TipIdent.Value = "1";
                    // The event is chosen by query rather than written as a fixed code, so the
                    // agreement points at an event that exists in this base.
                    conv.ChavsEvtos.Value = valor("select min(CODIG_TIPEV) from TIPO_EVENTO where EVVIN_TIPEV = 8");
                    conv.NomColChave.Value = "CPF"; conv.NomColContr.Value = "CONTRATO"; conv.NomColValor.Value = "PARCELA";
                    // These column names match the header row written below. The reader finds its
                    // columns by these header texts.
                    conv.NomColVlrDesc.Value = "DESCONTADO"; conv.NomColRetorn.Value = "RETORNO";
                    conv.inserir();
                    // bond 1002's INSS is 330,00 in the payroll: the sheet's 300,00 differs
                    string arq = Path.Combine(BaseFirebird.Temporario("conv_"), "retorno.xlsx");
                    Directory.CreateDirectory(Path.GetDirectoryName(arq));
                    var wb = new NPOI.XSSF.UserModel.XSSFWorkbook();
                    NPOI.SS.UserModel.ISheet plan = wb.CreateSheet("Plan1");
                    string[] cols = { "CPF", "CONTRATO", "PARCELA", "DESCONTADO", "RETORNO" };
                    NPOI.SS.UserModel.IRow lin = plan.CreateRow(0);
                    for (int c = 0; c < cols.Length; c++) lin.CreateCell(c).SetCellValue(cols[c]);
                    lin = plan.CreateRow(1);
                    // Only CPF, CONTRATO and PARCELA are filled. DESCONTADO (cell 3) and RETORNO
                    // (cell 4) are left empty for the return to write.
                    lin.CreateCell(0).SetCellValue("11144477735"); lin.CreateCell(1).SetCellValue("C-77"); lin.CreateCell(2).SetCellValue(300);
                    using (var fs = File.Create(arq)) wb.Write(fs);
                    using (var dlg = new Dialogos())
                    {
                        // The agreement's sheet name is empty, so the only sheet in the file,
                        // Plan1, is the one read and then written back.
                        frmLctEvtExcel.gerRetConvExcelConf(BaseComFolha.ChavFolha, conv, arq, null, null);
                        // Dialogos records message texts too. The save-error text would appear
                        // there if the return could not be written back.
                        Assert.DoesNotContain("Erro ao tentar salvar o retorno", dlg.Mensagens);
                    }
                    using (var fs = File.OpenRead(arq))
                    {
                        // The file is reopened from disk so the assertions see what was saved, not
                        // the in-memory workbook.
                        NPOI.SS.UserModel.IRow lida = new NPOI.XSSF.UserModel.XSSFWorkbook(fs).GetSheet("Plan1").GetRow(1);
                        // Cell 3 gets the payroll's discounted 330,00. Because it differs from the
                        // 300,00 in PARCELA, cell 4 holds COM DIFERENCA.
                        Assert.Equal("330,00", lida.GetCell(3).ToString());
                        Assert.Equal("COM DIFERENCA", lida.GetCell(4).ToString());
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>Answers the period dialog with April 2014, a lookup with its first row, and keeps the text of a report preview.</summary>
        private static bool periodoAbril(Form f, ref string relat)
        {
            // The period form gets its two date boxes filled and returns false, so Responde then
            // presses its Ok button.
            if (f is frmPeriodo)
            {
                controle<Control>(f, "edtData1").Text = "01/04/2014";
                controle<Control>(f, "edtData2").Text = "30/04/2014";
                return false;
            }
            // A lookup is accepted by calling its Ok handler with the first row selected.
            // Returning true stops Responde from clicking or closing it a second time.
            if (f is frmConsulta)
            {
                Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
                return true;
            }
            if (f is frmVisReport)
                relat += controle<Control>(f, "edtTexto").Text;
            return false;
        }

        /// <summary>
        /// A management unit and a portaria are saved, then both period reports and the portal PDF
        /// must show the portaria's total of quantity times value.
        /// </summary>
        [Fact]
        public void Diarias_SetorEmitenteEPortariaSalvos_RelatoriosPorPeriodoEFuncionarioSomamQtdeVezesValor()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    // The returned path is not kept because finally deletes the same fixed path
                    // under Application.StartupPath.
                    config();
                    using (var dlg = new Dialogos())
                    {
                        using (frmCadUODiaria frm = new frmCadUODiaria())
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtCodSecret", "1");
                            texto(frm, "edtNome", "SETOR DE DIARIAS");
                            salvar(frm);
                        }
                        // The new sector must take a code other than 1, because code 1 already
                        // holds the base's own sector, checked on the next line.
                        Assert.Equal("SETOR DE DIARIAS", valor("select DESCR_UO from UO_DIARIA where SECRE_UO = 1 and CODIG_UO <> 1"));
                        Assert.Equal("SECRETARIA DE ADMINISTRACAO", valor("select DESCR_UO from UO_DIARIA where CODIG_UO = 1"));

                        using (frmPortaria frm = new frmPortaria())
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            // Saving the empty new record must be refused with a missing-value
                            // message. The query confirms no portaria without a bond was written.
                            salvar(frm);
                            Assert.Contains("está sem valor", dlg.Mensagens);
                            Assert.Null(valor("select CODIG_PORTA from PORTARIA where CODIG_VINCU is null"));
                            texto(frm, "edtExercicio", "2014");
                            texto(frm, "edtVincul", "1002");
                            texto(frm, "edtData", "10/04/2014");
                            texto(frm, "edtInicio", "14/04/2014");
                            texto(frm, "edtFinal", "16/04/2014");
                            texto(frm, "edtValor", "120,00");
                            // Value 120,00 and quantity 3 give the 360,00 that both reports must
                            // show (120,00 × 3).
                            texto(frm, "edtQuant", "3");
                            texto(frm, "edtDestino", "BELEM");
                            texto(frm, "edtHist1", "REUNIAO NA CAPITAL");
                            salvar(frm);
                        }
                        Assert.Equal("BELEM", valor("select DESTI_PORTA from PORTARIA where CODIG_VINCU = '1002' and EXERC_PORTA = '2014'"));
                    }

                    string relat = "";
                    // relat is captured by the lambda and passed on by ref, so text appended by
                    // periodoAbril is visible here after the using block ends.
                    using (new Responde(f => periodoAbril(f, ref relat)))
                        new Relatorio().relDiarPer(false);
                    Assert.Contains("JOSE CARLOS LIMA", relat);
                    Assert.Contains("360,00", relat);

                    relat = "";
                    using (new Responde(f => periodoAbril(f, ref relat)))
                        new Relatorio().relDiarFunc();
                    Assert.Contains("BELEM", relat);
                    Assert.Contains("360,00", relat);

                    // Relatórios > Diárias para o portal: the period's portarias in relacaoDiariasPortal.pdf
                    string pdf = BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "relacaoDiariasPortal.pdf"));
                    // The old PDF is deleted first so the assertion can only pass on a file
                    // written by this run.
                    File.Delete(pdf);
                    // A file dialog is answered first with the PDF path. Any other window falls
                    // through to the period and preview answers.
                    using (var r = new Responde(f => arquivo(f, pdf) || periodoAbril(f, ref relat)))
                        Dialogos.Chama(infoBD.frmPrin, "menDiarPortal_Click", null, EventArgs.Empty);
                    Assert.Contains("JOSE CARLOS LIMA", pdfTexto(pdf));
                }
                finally
                {
                    File.Delete(Path.Combine(Application.StartupPath, "configura.xml"));
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void Diarias_ImportaDoAplicativo_SubstituiOExercicioEAvisaOCpfNaoEncontrado()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    // An older portaria already in the imported exercise, whose destination the
                    // import must not keep.
                    utils.execParam("insert into PORTARIA (CODIG_PORTA, EXERC_PORTA, CODIG_VINCU, DESTI_PORTA) values (90, '2013', '1002', 'ANTIGA')");
                    // the travel app's export: a DataSet written with an unquoted declaration
                    string xml = BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "diarias.xml"));
                    // The declaration's attribute values are unquoted. The export holds two
                    // portarias: one for the CPF of bond 1002 written with dots and dash, and one
                    // whose CPF matches no employee.
                    File.WriteAllText(xml, "<?xml version=1.0 standalone=yes?>\n<NewDataSet>" +
                        "<Table><IDENT_FOLHA>1</IDENT_FOLHA><EXERC_PORTA>2013</EXERC_PORTA><NRPOR_PORTA>7</NRPOR_PORTA><DOCUM_FAVOR>111.444.777-35</DOCUM_FAVOR>" +
                        "<DATAS_PORTA>2013-05-02T00:00:00</DATAS_PORTA><VALOR_PORTA>150</VALOR_PORTA><QUANT_PORTA>2</QUANT_PORTA><DESTI_PORTA>SANTARÉM</DESTI_PORTA>" +
                        "<HIST1_PORTA>CURSO</HIST1_PORTA><HIST2_PORTA></HIST2_PORTA><INICI_PORTA>2013-05-06T00:00:00</INICI_PORTA><FINAL_PORTA>2013-05-07T00:00:00</FINAL_PORTA></Table>" +
                        "<Table><IDENT_FOLHA>1</IDENT_FOLHA><EXERC_PORTA>2013</EXERC_PORTA><NRPOR_PORTA>8</NRPOR_PORTA><DOCUM_FAVOR>999.888.777-66</DOCUM_FAVOR>" +
                        "<DATAS_PORTA>2013-05-02T00:00:00</DATAS_PORTA><VALOR_PORTA>150</VALOR_PORTA><QUANT_PORTA>1</QUANT_PORTA><DESTI_PORTA>MARABA</DESTI_PORTA>" +
                        "<HIST1_PORTA>CURSO</HIST1_PORTA><HIST2_PORTA></HIST2_PORTA><INICI_PORTA>2013-05-06T00:00:00</INICI_PORTA><FINAL_PORTA>2013-05-06T00:00:00</FINAL_PORTA></Table></NewDataSet>",
                        System.Text.Encoding.UTF8);
                    using (var r = new Responde(f => arquivo(f, xml)))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "importarDoAplicativoDeDiáriasToolStripMenuItem_Click", null, EventArgs.Empty);
                        // The message quotes the unknown CPF as digits only. The second record is
                        // reported and skipped.
                        Assert.Contains("O CPF: 99988877766 não foi encontrado", r.Mensagens);
                        // Only the first record is counted as included.
                        Assert.Contains("Foi incluída 1 diária", r.Mensagens);
                    }
                    // After the import the exercise holds a single row. The earlier row with code
                    // 90 is gone, and the unknown CPF added nothing.
                    Assert.Equal("1", valor("select count(*) from PORTARIA where EXERC_PORTA = '2013'"));
                    // The imported portaria keeps its number 7 as key and is tied to bond 1002
                    // through the CPF. Its destination is stored without the accent it had in the
                    // file.
                    Assert.Equal("SANTAREM|1002|1", valor("select DESTI_PORTA || '|' || CODIG_VINCU || '|' || FUNCI_PORTA from PORTARIA where CODIG_PORTA = 7 and EXERC_PORTA = '2013'"));
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        /// <summary>The folder the local FTP server (vsftpd, started by .ci/run) serves as the card provider's FTP.</summary>
        private const string DirFtpAlgor = "/srv/algorix";

        /// <summary>
        /// The provider's FTP files are downloaded and turned into the year's card base, then the
        /// supplier and employee reports read purchases from it.
        /// </summary>
        [Fact]
        public void CartaoWeb_SincronizaDoFtp_MontaABaseDoAnoERelatoriosPorFornecedorEFuncionario()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                // the empty Firebird base the card and account bases are copied from, as AtFolha's complete update stores it
                Assert.Contains("Dados atualizados com sucesso!!!", ConfiguracaoTests.AtualizacaoCompleta());
                // the card provider's FTP as the shipped settings name it (the local server)
                string cfg = config();
                // dirFtp is where the synchronisation downloads to, and conta is the account base
                // the login would create beside the program. Both are removed in finally.
                string dirFtp = CartaoWeb.getDiretFTP(), conta = Path.Combine(Application.StartupPath, "Dados", "CONTA.GDB");
                string[] csvs = { "WEBCARD_CLIENTES.csv", "WEBCARD_LOJAS.csv", "WEBCARD_CONVENIOS.csv", "WEBCARD_COMPRAS_20140415.csv" };
                try
                {
                    // an institution with the card agreement 1
                    utils.execParam("update INSTITUICAO set CNPJ_INSTI = '22938658000181'");
                    Empresa.CnpjPrinc = "";
                    frmPrincipal.carrDadInsti("");
                    // the login's account base, made beside Folha.exe with its tables
                    using (new Dialogos())
                        Conta.verifGDBExerc(2014);
                    // The account base is opened directly and exactly the two named tables must
                    // exist in RDB$RELATIONS.
                    Assert.Equal("2", utils.getTblParam(new Conexao(Conexao.Banco.Firebird, "CONTA", "localhost:" + conta, "SYSDBA", "masterkey"),
                        "select count(*) from RDB$RELATIONS where RDB$RELATION_NAME in ('LANCAMENTO', 'DEB_APOSFECHA')").Rows[0][0].ToString());

                    // Every CSV has a header line, data lines and a closing line with Seq 999999
                    // and empty fields. Client account 501 and card number tie the purchase to
                    // bond 1002's CPF, and store code 77 ties it to the pharmacy.
                    File.WriteAllText(Path.Combine(DirFtpAlgor, csvs[0]), "Seq;Cartao;CPF;Nome;Conta;Convenio;Limite Total;Saldo Dev Total;Saldo Dev Mes;Situacao\n" +
                        "1;60610000010021;11144477735;JOSE CARLOS LIMA;501;1;1000,00;350,00;120,00;0\n999999;;;;;;;;;\n");
                    File.WriteAllText(Path.Combine(DirFtpAlgor, csvs[1]), "Seq;Codigo;CNPJ;Nome Loja\n1;77;11444777000161;FARMACIA CENTRAL\n999999;;;\n");
                    File.WriteAllText(Path.Combine(DirFtpAlgor, csvs[2]), "Seq;Codigo;CNPJ;Razao Social\n1;1;22938658000181;PREFEITURA\n999999;;;\n");
                    // One purchase of 240,00 in 2 parcels of 120,00. The supplier report shows the
                    // total and the employee report shows the parcel.
                    File.WriteAllText(Path.Combine(DirFtpAlgor, csvs[3]), "Seq;Id;Conta;Loja;Cartao;Valor Total;Parcelas;Valor Parcelas\n" +
                        "1;9001;501;77;60610000010021;240,00;2;120,00\n999999;;;;;;;\n");

                    // Utilitários > Testar conexão com os FTPs Algorix
                    using (var dlg = new Dialogos())
                    {
                        // The connection test must report access before the synchronisation is
                        // tried.
                        Dialogos.Chama(infoBD.frmPrin, "menTestFTPsAlgor_Click", null, EventArgs.Empty);
                        Assert.Contains("O sistema está com acesso ao FTPs da Algorix!", dlg.Mensagens);
                    }

                    // the synchronisation: download, then the yearly base WC2014.FDB
                    using (new Dialogos())
                        RelWebCard.escServWC(Empresa.CnpjPrinc, false, false, false);
                    // Every CSV placed on the server must have been downloaded into the local
                    // folder, and the file name is the failure text.
                    foreach (string csv in csvs)
                        Assert.True(File.Exists(Path.Combine(dirFtp, csv)), csv);
                    // the log of the run: each file downloaded, the agreement's card list sent to the web
                    string log = File.ReadAllText(Path.Combine(dirFtp, "LogRPM_FTP.log"), System.Text.Encoding.Default);
                    Assert.Contains("Arquivo: WEBCARD_CLIENTES.csv baixado com sucesso!", log);
                    Assert.Contains("Arquivo do CNPJ: 22938658000181 enviado com sucesso.", log);

                    string relat = "";
                    using (new Responde(f =>
                    {
                        // The input box asks for the month; the preview text is collected for the
                        // assertions below.
                        if (f is frmInputBox) controle<Control>(f, "edtText").Text = "04/2014";
                        if (f is frmVisReport) relat += controle<Control>(f, "edtTexto").Text;
                        return false;
                    }))
                        Dialogos.Chama(infoBD.frmPrin, "MenWCTotForn2Click", null, EventArgs.Empty);
                    Assert.Contains("FARMACIA CENTRAL", relat);
                    Assert.Contains("JOSE CARLOS LIMA", relat);
                    Assert.Contains("240,00", relat);

                    relat = "";
                    using (new Responde(f => { if (f is frmVisReport) relat += controle<Control>(f, "edtTexto").Text; return false; }))
                    using (frmRelWCTotFunc frm = new frmRelWCTotFunc())
                    {
                        frm.Show();
                        Application.DoEvents();
                        frm.edtMatricula.Text = "1002";
                        // rbAut_Fech is selected as the report's mode before the month is typed.
                        frm.rbAut_Fech.Checked = true;
                        frm.edtCompet.Text = "04/2014";
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    }
                    Assert.Contains("FARMACIA CENTRAL", relat);
                    Assert.Contains("120,00", relat);
                }
                finally
                {
                    // The server files, download folder, account base and settings are all removed
                    // so a later run starts with an empty FTP folder and no account base.
                    foreach (string csv in csvs)
                        File.Delete(Path.Combine(DirFtpAlgor, csv));
                    if (Directory.Exists(dirFtp))
                        Directory.Delete(dirFtp, true);
                    File.Delete(conta);
                    File.Delete(cfg);
                    // the other tests' institution (this one had the card agreement's)
                    Empresa.CnpjPrinc = "";
                    Empresa.TemConvWC = false;
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void Diarias_EnviaAsPortariasAoPortalETrazDeVolta_CadastroBasicoVaiEVolta()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                try
                {
                    // The year is cleared so inserting portaria 31 cannot collide and exactly one
                    // portaria is sent, matching "(1)" below.
                    utils.execParam("delete from PORTARIA where EXERC_PORTA = '2012'");
                    // @p0 appears twice, so the issue date and the start date are the same day.
                    utils.execParam("insert into PORTARIA (CODIG_PORTA, EXERC_PORTA, CODIG_VINCU, DATAS_PORTA, VALOR_PORTA, QUANT_PORTA, DESTI_PORTA, INICI_PORTA, FINAL_PORTA, SITUA_PORTA) " +
                        "values (31, '2012', '1002', @p0, 80, 2, 'ALTAMIRA', @p0, @p1, '1')", new DateTime(2012, 8, 6), new DateTime(2012, 8, 7));
                    // the travel-order module (codSistema 2, user level 0): Utilitários > Servidor WEB > Enviar as portarias
                    // ao servidor WEB, reached on its menu bar (exercise 2012)
                    infoBD.ObjConexao.NivUsuar = 0;
                    // A second main form is built so its menus are loaded for the lowered user
                    // level. The shared infoBD.frmPrin keeps its own menus until finally.
                    using (frmPrincipal modulo = new frmPrincipal())
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "2012"; return false; }))
                    {
                        modulo.carrMenus();
                        // the bar laid out as it is drawn: its items are on it (not left on the hidden menuSolfDiarias)
                        modulo.menuStrip1.PerformLayout();
                        // Single throws when the item is missing or repeated, so a renamed or
                        // duplicated menu fails here rather than clicking the wrong item.
                        ToolStripMenuItem util = modulo.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Utilitários");
                        // The item must belong to the visible bar, not to another strip.
                        Assert.Same(modulo.menuStrip1, util.GetCurrentParent());
                        ToolStripMenuItem web = util.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Servidor WEB");
                        web.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Enviar as portarias ao servidor WEB").PerformClick();
                        Assert.Contains("Portarias de 2012 enviadas (1)", r.Mensagens);
                    }
                    // Sending marks the portaria as sent.
                    Assert.Equal("1", valor("select ENVIA_PORTA from PORTARIA where CODIG_PORTA = 31 and EXERC_PORTA = '2012'"));

                    // Portarias > Importar do módulo web: the year's portarias come back from the portal
                    utils.execParam("update PORTARIA set DESTI_PORTA = 'ALTERADA' where EXERC_PORTA = '2012'");
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "2012"; return false; }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "importarDoMóduloWebToolStripMenuItem_Click", null, EventArgs.Empty);
                        Assert.Contains("Foi incluída 1 diária", r.Mensagens);
                    }
                    Assert.Equal("ALTAMIRA", valor("select DESTI_PORTA from PORTARIA where CODIG_PORTA = 31 and EXERC_PORTA = '2012'"));

                    // the basic cadastre of the last normal payroll goes to the portal (basicdiaria.bkp) and back
                    // the 04/2014 payroll as frmCadFolha saves it with "complementar" unchecked
                    utils.execParam("update FOLHA set COMPL_FOLHA = '2' where CODIG_FOLHA = @p0", BaseComFolha.ChavFolha);
                    using (new Responde(f => false))
                        Dialogos.Chama(infoBD.frmPrin, "menExpDadCadast_Click", null, EventArgs.Empty);
                    // Only this one servant's name is changed locally. The portal update must
                    // restore it from the exported cadastre.
                    utils.execParam("update SERVIDOR set NOMES_SERVI = 'NOME TROCADO' where CODIG_SERVI = 2");
                    using (new Responde(f => false))
                        Dialogos.Chama(infoBD.frmPrin, "atualizarCadastroDeFuncionáriosToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal("JOSE CARLOS LIMA", valor("select NOMES_SERVI from SERVIDOR where CODIG_SERVI = 2"));
                }
                finally
                {
                    File.Delete(cfg);
                    // The user level is put back and the shared main form's menus are reloaded, so
                    // later tests calling its handlers find the full menu.
                    infoBD.ObjConexao.NivUsuar = 6;
                    infoBD.frmPrin.carrMenus();
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void Diarias_ImportadasComUnidadeGestoraInvalida_PortariasDoAnoFicam()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                // The bond's secretariat and its management unit are read before the try, so
                // finally can put the unit back even if the test fails.
                string secre = valor("select CODIG_EMPRE from SERVI_VINCU where CODIG_VINCU = '1002'");
                string uncon = valor("select SEC.UNCON_SECRE from SECRETARIA SEC join SERVI_VINCU SV on SV.CODIG_EMPRE = SEC.CODIG_SECRE where SV.CODIG_VINCU = '1002'");
                try
                {
                    utils.execParam("delete from PORTARIA where EXERC_PORTA = '2012'");
                    utils.execParam("insert into PORTARIA (CODIG_PORTA, EXERC_PORTA, CODIG_VINCU, DATAS_PORTA, VALOR_PORTA, QUANT_PORTA, DESTI_PORTA, INICI_PORTA, FINAL_PORTA, SITUA_PORTA) " +
                        "values (31, '2012', '1002', @p0, 80, 2, 'ALTAMIRA', @p0, @p1, '1')", new DateTime(2012, 8, 6), new DateTime(2012, 8, 7));
                    // the bond's secretariat has no management unit, so the portal's file names none
                    utils.execParam("update SECRETARIA set UNCON_SECRE = null where CODIG_SECRE = @p0", secre);
                    string msg = "";
                    // The portarias are sent directly rather than through the menu, and msg
                    // carries the reason if sending fails.
                    Assert.True(frmPortaria.envPWeb("2012", ref msg, true), msg);
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "2012"; return false; }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "importarDoMóduloWebToolStripMenuItem_Click", null, EventArgs.Empty);
                        Assert.Contains("A Unidade Gestora que identifica as diárias é inválida!!!", r.Mensagens);
                    }
                    // The import is refused with the invalid-unit message and leaves the year's
                    // existing portaria as it was.
                    Assert.Equal("ALTAMIRA", valor("select DESTI_PORTA from PORTARIA where CODIG_PORTA = 31 and EXERC_PORTA = '2012'"));
                }
                finally
                {
                    // A saved empty text is written back as null, so a secretariat that had no
                    // unit before the test gets none again.
                    utils.execParam("update SECRETARIA set UNCON_SECRE = @p0 where CODIG_SECRE = @p1", uncon.Equals("") ? null : uncon, secre);
                    File.Delete(cfg);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void Margem_CalculadaSobreAFolhaDoMes_CartaDeConsignacaoTrazAMargemESaiImpressa()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    // the bond type shows its margin, the events count for it (their registers' "margem consignável"
                    // options); 30% of the net base (the setting the margin screens keep)
                    utils.execParam("update SETOR set MARGE_SETOR = '1' where CODIG_SETOR = 1");
                    utils.execParam("update TIPO_EVENTO set MARGE_EVENT = '1'");
                    utils.setCfgExtra("PERCE_MARGCS", -1, "30");
                    DataGridView grade;
                    using (new Responde(f => false))
                    using (frmMargem frm = new frmMargem("3", "", ""))
                    {
                        frm.Show();
                        Application.DoEvents();
                        // The screen opens on the month of the last processed payroll.
                        Assert.Equal("04/2014", frm.edtCompet.Text);
                        Dialogos.Chama(frm, "btnEfetCalc_Click", null, EventArgs.Empty);
                        grade = controle<DataGridView>(frm, "listDetalhes");
                        // One row per bond in the payroll.
                        Assert.Equal(2, grade.Rows.Count);
                        // Each row's margin is its net base times 0.3, rounded to cents. Both
                        // sides are parsed by the program's own StrToCurr so the comparison
                        // ignores formatting.
                        foreach (DataGridViewRow lin in grade.Rows)
                            Assert.Equal(Math.Round(comum.Funcoes.StrToCurr(lin.Cells["BASE_LIQUI"].Value.ToString()) * 0.3, 2),
                                comum.Funcoes.StrToCurr(lin.Cells["VALOR_MARGEM"].Value.ToString()));
                    }
                    string margem = "";
                    // The same margin is read as a table for bond 1002 without showing the form.
                    // The letter must reproduce its MARGEM_DISPON text.
                    using (frmMargem frm = new frmMargem("2", "RF.CODIG_VINCU = '1002'", "04/2014"))
                        margem = frm.getTblMargem(false, 0, false, null, false).Rows[0]["MARGEM_DISPON"].ToString();

                    // Convênios > Carta de consignação: the margin of the month, saved and printed
                    using (var dlg = new Dialogos())
                    using (frmCartConsig frm = new frmCartConsig())
                    {
                        frm.Show();
                        Application.DoEvents();
                        frm.BtnNovoClick(null, null);
                        texto(frm, "edtMatric", "1002");
                        texto(frm, "edtCompet", "04/2014");
                        Dialogos.Chama(frm, "btnCalcMarg_Click", null, EventArgs.Empty);
                        // The letter's calculate button must fill in exactly the available margin
                        // from the margin table.
                        Assert.Equal(margem, controle<Control>(frm, "edtValor").Text);
                        texto(frm, "edtData", "05/05/2014");
                        texto(frm, "edtExerc", "2014");
                        salvar(frm);
                        // The query has no filter, so the base must hold this single letter, for
                        // bond 1002 in the exercise typed, with TIPO_CARTA 1.
                        Assert.Equal("1002|2014|1", valor("select CODIG_VINCU || '|' || EXERC_CARTA || '|' || TIPO_CARTA from CARTA_CONS"));
                        Dialogos.Chama(frm, "btnImprimir_Click", null, EventArgs.Empty);
                        // The printed letter is an HTML file named after the letter's key and
                        // exercise, and Feito waits for it before it is read.
                        string carta = File.ReadAllText(BaseFirebird.Feito(Path.Combine(Path.GetTempPath(), "CartaConsig_" + valor("select CHAVE_CARTA from CARTA_CONS") + "_2014.html")));
                        Assert.Contains("JOSE CARLOS LIMA", carta);
                        Assert.Contains("R$ " + margem, carta);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void Banpara_ArquivosDeMargemEDeOutrosEmprestimosDaFolhaDoMes()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    emprestimo();
                    // the Banpará account of the managing unit (órgão 4321) and the Banpará registration = the bond's
                    utils.execParam("insert into CONTA_UG (CODIG_CONTA, CODIG_UNGES, CODIG_BANCO, AGENC_CONTA, CONTA_CONTA, ORGAO_CONTA) values (2, 1, 37, '0015', '123456', '4321')");
                    utils.setCfgExtra("MATR_037", -1, "1");
                    // The files go in a fresh temporary folder. The dialog names only
                    // CadastroMargem.txt, yet MargemConsig.txt is read from the same folder.
                    string dir = BaseFirebird.Temporario("banpara_");
                    Directory.CreateDirectory(dir);

                    // Convênios > Margem Banpará > Arquivo cadastro/margem: CadastroMargem.txt and MargemConsig.txt
                    using (new Responde(f => arquivo(f, Path.Combine(dir, "CadastroMargem.txt"))))
                    using (frmMargemTxt frm = new frmMargemTxt())
                    {
                        frm.Show();
                        Application.DoEvents();
                        controle<Control>(frm, "edtCompet").Text = "04/2014";
                        Dialogos.Chama(frm, "btnListar_Click", null, EventArgs.Empty);
                        // Both bonds of the month are listed before the files are written.
                        Assert.Equal(2, controle<DataGridView>(frm, "listFunc").Rows.Count);
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    }
                    string[] cad = File.ReadAllLines(Path.Combine(dir, "CadastroMargem.txt"));
                    Assert.Equal("01SERV20140401", cad[0]);
                    // The detail has a record type, the bond zero-padded to nine digits, "00", the
                    // name padded to 50, the órgão and the CPF. cad[1] is the other employee, and
                    // the check is on cad[2].
                    Assert.StartsWith("02" + "000001002" + "00" + "JOSE CARLOS LIMA".PadRight(50) + "004321" + "11144477735", cad[2]);
                    Assert.Equal("03000002", cad[3]);
                    // 30% of the fixed earnings (3.000,00 = 900,00), less the payroll's discounts (INSS 330,00, IRRF 66,17, loan 250,00)
                    string[] marg = File.ReadAllLines(Path.Combine(dir, "MargemConsig.txt"));
                    // Money fields are in cents: 00000300000 is 3.000,00, 00000090000 is 900,00,
                    // and 00000039617 is 396,17 (330,00 + 66,17). That leaves 00000025383, which
                    // is 253,83 = 900,00 − 396,17 − 250,00. The last field, 00000025000, is the
                    // loan's 250,00.
                    Assert.Equal("02" + "000001002" + "00" + "11144477735" + "JOSE CARLOS LIMA".PadRight(50) + "004321" + "00000300000" + "3000" +
                        "00000090000" + "00000025383" + "00000039617" + "00000000000" + "00000025000", marg[2]);

                    // Convênios > Margem Banpará > Arquivo de consignações: the listed events of the month
                    utils.setCfgExtra("DMCS_BANPARA", -1, "|300|");
                    using (new Responde(f => arquivo(f, Path.Combine(dir, "OutrosEmprestimos_042014.txt"))))
                    using (frmOutCsBanpara frm = new frmOutCsBanpara())
                    {
                        frm.Show();
                        Application.DoEvents();
                        controle<Control>(frm, "edtCompet").Text = "04/2014";
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    }
                    // One detail line for event 300 at 25000 (250,00) and a closing line repeating
                    // that total. The whole file must match line for line.
                    Assert.Equal(new[] { "01CS2014041", "02" + "".PadLeft(18, '0') + "000000002" + "00" + "00300" + "EMPRESTIMO".PadRight(20) + "".PadLeft(15, '0') + "00000025000" + "I",
                        "03000001" + "00000025000" }, File.ReadAllLines(Path.Combine(dir, "OutrosEmprestimos_042014.txt")));

                    // Convênios > Margem Banpará > Arquivo da Feira do Livro: the answers' defaults (sequence 01, 200,00 each)
                    string feira = "";
                    // The chosen path is kept so the file can be read afterwards. Returning true
                    // stops Responde from clicking anything else on the dialog.
                    using (new Responde(f => { if (arquivo(f, Path.Combine(dir, "feira.txt"))) { feira = Path.Combine(dir, "feira.txt"); return true; } return false; }))
                        Dialogos.Chama(infoBD.frmPrin, "arquivoFeiraDoLivroToolStripMenuItem_Click", null, EventArgs.Empty);
                    string[] fl = File.ReadAllLines(feira);
                    // Four lines: a header, one line per employee that opens with CPF and name,
                    // and a closing line.
                    Assert.Equal(4, fl.Length);
                    Assert.StartsWith("000000000000000FLPREF_     FLSTM     EXS", fl[0]);
                    Assert.StartsWith("52998224725ANA MARIA SOUZA", fl[1]);
                    Assert.StartsWith("11144477735JOSE CARLOS LIMA", fl[2]);
                    Assert.StartsWith("999999999999999000002", fl[3]);
                    // Every line is fixed-width, exactly 200 characters.
                    Assert.True(fl.All(l => l.Length == 200));
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void PortalTransparencia_RelacaoEmPdfCsvEnviadaAoServidorNoMySQLEExcluida()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                string dir = BaseFirebird.Temporario("portal_");
                Directory.CreateDirectory(dir);
                try
                {
                    // Relatórios > Portal da Transparência > Ajustar o nome: the name the portal shows
                    using (new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "MUNICIPIO DE EXEMPLO - PORTAL"; return false; }))
                        Dialogos.Chama(infoBD.frmPrin, "menAjustFantPort_Click", null, EventArgs.Empty);
                    // The name typed in the input box is stored in the PorTrans_Fant setting.
                    Assert.Equal("MUNICIPIO DE EXEMPLO - PORTAL", utils.getCfgExtra("PorTrans_Fant", -1, ""));

                    // ... > Relação: the PDF (first option), then the .csv (third option), of 04/2014 with every event
                    foreach (string opc in new[] { "rbOpcao_1", "rbOpcao_3" })
                        using (new Responde(f =>
                        {
                            if (f is frmOpcoes3) ((RadioButton)controle<Control>(f, opc)).Checked = true;
                            if (f is frmOpcoes) ((RadioButton)controle<Control>(f, "rbOpcao_2")).Checked = true;
                            if (f is frmInputBox) controle<Control>(f, "edtText").Text = "04/2014";
                            return arquivo(f, Path.Combine(dir, opc == "rbOpcao_1" ? "relacaoPortal.pdf" : "relacao.pdf"));
                        }))
                            Dialogos.Chama(infoBD.frmPrin, "menRelPortal_Click", null, EventArgs.Empty);
                    string pdf = pdfTexto(Path.Combine(dir, "relacaoPortal.pdf"));
                    Assert.Contains("MUNICIPIO DE EXEMPLO - PORTAL", pdf);
                    // The CPF appears masked, with only its middle digits shown.
                    Assert.Contains("***.444.777-**", pdf);
                    string[] csv = File.ReadAllLines(Path.Combine(dir, "relacao.csv"), System.Text.Encoding.Default);
                    // csv[2] is bond 1002's row: gross 3.000,00, discounts 396,17 (INSS 330,00 +
                    // IRRF 66,17) and net 2.603,83.
                    Assert.Equal("JOSE CARLOS LIMA;***.444.777-**;AGENTE ADMINISTRATIVO;SECRETARIA DE ADMINISTRACAO;3.000,00;396,17;2.603,83", csv[2]);

                    // with the online payslip portal (TEM_PS) the files go to the server, in 2014\04
                    utils.setCfgExtra("TEM_PS", -1, "1");
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "04/2014"; return false; }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "menRelPortal_Click", null, EventArgs.Empty);
                        Assert.Contains("enviados ao servidor", r.Mensagens);
                    }
                    string msg = "";
                    // The uploaded CSV is downloaded from the server's year and month folder into
                    // dir, and msg carries the reason if the download fails.
                    Assert.True(new auxFolWeb().buscArqByte("porttransp.csv", "2014\\04", dir, false, ref msg), msg);
                    // The server copy must match the local CSV line for line.
                    Assert.Equal(csv, File.ReadAllLines(Path.Combine(dir, "porttransp.csv"), System.Text.Encoding.Default));

                    // an institution whose portal reads MySQL: the month's rows in table contracheque, then removed
                    utils.execParam("update INSTITUICAO set CNPJ_INSTI = '22938658000181'");
                    Empresa.CnpjPrinc = "";
                    frmPrincipal.carrDadInsti("");
                    utils.setCfgExtra("PorTrans_Serv", -1, "localhost");
                    utils.setCfgExtra("PorTrans_NomBD", -1, "transparencia");
                    utils.setCfgExtra("PorTrans_Pass", -1, "transparencia");
                    Conexao portal = new Conexao(Conexao.Banco.MySQL, "transparencia", "localhost", "transparencia", "transparencia");
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "04/2014"; return false; }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "menRelPortal_Click", null, EventArgs.Empty);
                        // One row per bond of the month.
                        Assert.Contains("2 registro(s) da competência 04/2014", r.Mensagens);
                    }
                    DataTable linhas = utils.getTblParam(portal, "select nome, liquido from contracheque where competencia = @p0 order by nome", "04/2014");
                    // The net is read as decimal and printed with the invariant culture, so it
                    // shows a dot. Row 1 is the second name in alphabetical order.
                    Assert.Equal("JOSE CARLOS LIMA|2603.83", linhas.Rows[1][0] + "|" + ((decimal)linhas.Rows[1][1]).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // Sim answers the removal's confirmation question with Yes instead of OK.
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "04/2014"; return false; }) { Sim = true })
                    {
                        Dialogos.Chama(infoBD.frmPrin, "popRemPorTrans_Click", null, EventArgs.Empty);
                        Assert.Contains("excluída do Portal com sucesso", r.Mensagens);
                    }
                    Assert.Equal(0, utils.getTblParam(portal, "select nome from contracheque where competencia = @p0", "04/2014").Rows.Count);

                    // ... > Relação em HTML: the page with the portal in an iframe
                    using (new Responde(f => arquivo(f, Path.Combine(dir, "transparenciarh.html"))))
                        Dialogos.Chama(infoBD.frmPrin, "PopHtmlPortTransp_Click", null, EventArgs.Empty);
                    // The page embeds the portal address built from the institution's CNPJ.
                    Assert.Contains("transparenciarh.aspx?idCNPJ=22938658000181'", File.ReadAllText(Path.Combine(dir, "transparenciarh.html")));
                }
                finally
                {
                    Empresa.CnpjPrinc = "";
                    Empresa.TemConvWC = false;
                    File.Delete(cfg);
                    infoBD.Conn.Close();
                }
            }
        }
    
        [Fact]
        public void PortalDoServidor_CadastroAuxiliarMensagemLogotipoSenhasPorEmailERemocaoDoMes()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                string jpg = BaseFirebird.Temporario("logo_", ".jpg");
                Conexao web = new Conexao(Conexao.Banco.MySQL, "rpmbase04", "localhost", "folhaweb", "folhaweb");
                try
                {
                    // The institution's portal schemas are dropped first so each portal base is
                    // created again during this test.
                    apagaBasesPortal();
                    utils.setCfgExtra("TEM_PS", -1, "1");
                    // Both servants get an e-mail, so the mass sending below reaches two people.
                    utils.execParam("update SERVIDOR set EMAIL_SERVI = @p0 where CPF_SERVI = @p1", "ana@teste.example", "52998224725");
                    utils.execParam("update SERVIDOR set EMAIL_SERVI = @p0 where CPF_SERVI = @p1", "jose@teste.example", "11144477735");

                    // Portal do servidor > Atualizar dados cadastrais, then Utilitários > Comparar dados de um servidor
                    using (var r = new Responde(f => false))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "atualizarDadosCadastraisDosServidoresToolStripMenuItem_Click", null, EventArgs.Empty);
                        Servidor ana = new Servidor();
                        ana.Matricula.Value = "1001";
                        // The servant is loaded by its key before the comparison.
                        Assert.True(ana.setVlrObjChave());
                        frmListWebMsg.compDadServ(ana);
                        Assert.Contains("Cadastro auxiliar atualizado: 2 servidor(es)", r.Mensagens);
                        Assert.Contains("Dados do Servidor WEB\nNome: ANA MARIA SOUZA\nCPF: 529.982.247-25\nEMAIL: ana@teste.example\nDt. Nasc.: 10/05/1980\nMatrícula: 1001", r.Mensagens);
                        // After the update every compared field must match, and the recorded
                        // messages are the failure text.
                        Assert.True(r.Mensagens.Contains("Todos os campos estão iguais"), r.Mensagens);
                    }

                    // ... > Manutenção de mensagens > Nova Mensagem: the message in the portal's MENSAGEM.mdb, listed back
                    string titulo = "RECADASTRAMENTO " + Guid.NewGuid().ToString("N").Substring(0, 8);
                    int listadas = -1;
                    using (new Responde(f =>
                    {
                        // a button that opens a window is pressed once this answer has returned (so that window is answered too)
                        if (f is frmListWebMsg)
                        {
                            // The button is pressed after this answer returns. Responde's tick
                            // then ends and a later tick can fill in the frmCadWebMsg that
                            // btnNovMsg opens.
                            f.BeginInvoke((Action)(() =>
                            {
                                controle<Button>(f, "btnNovMsg").PerformClick();
                                // The count is taken once the new-message dialog has returned, so
                                // it reflects the saved message.
                                listadas = controle<DataGridView>(f, "listWebMsg").Rows.Cast<DataGridViewRow>().Count(l => l.Cells["TITUL_MENSA"].Value.ToString() == titulo);
                                f.DialogResult = DialogResult.OK;
                            }));
                            return true;
                        }
                        if (f is frmCadWebMsg)
                        {
                            controle<Control>(f, "edtTitMsg").Text = titulo;
                            controle<Control>(f, "edtWebMsg").Text = "Compareça ao RH até 30/04.";
                        }
                        return false;
                    }))
                        Dialogos.Chama(infoBD.frmPrin, "manutençãoDeMensagensToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(1, listadas);
                    DataTable msg = utils.getTblParam(new Conexao(Conexao.Banco.MySQL, "mdb_11222333000181_mensagem_mensagem", "localhost", "folhaweb", "folhaweb"),
                        "select TEXTO_MENSA, TODOS_MENSA from WEB_MENSA where TITUL_MENSA = @p0", titulo);
                    Assert.Equal("Compareça ao RH até 30/04.|1", msg.Rows[0][0] + "|" + msg.Rows[0][1]);

                    // ... > Logotipo do contra-cheque: the JPG chosen, stored and sent to the portal's image folder
                    new System.Drawing.Bitmap(65, 65).Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
                    string servidor = "/var/lib/folhaweb/arquivos/Web/wc/img/brasaoCtChq11222333000181.jpg";
                    // The target is deleted first so the check reads the file this run sent.
                    File.Delete(servidor);
                    using (var r = new Responde(f =>
                    {
                        if (f is frmLogoCtChqPort)
                        {
                            // The save and Ok buttons are pressed after the answer returns, so the
                            // file dialog that btnSalvLogo opens is answered by arquivo on a later
                            // tick.
                            f.BeginInvoke((Action)(() =>
                            {
                                controle<Button>(f, "btnSalvLogo").PerformClick();
                                controle<Button>(f, "btnOk").PerformClick();
                                f.DialogResult = DialogResult.OK;
                            }));
                            return true;
                        }
                        return arquivo(f, jpg);
                    }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "popEnvLogCtChq_Click", null, EventArgs.Empty);
                        Assert.Contains("Arquivo enviado com sucesso", r.Mensagens);
                    }
                    // The first two bytes FF D8 are the JPEG start-of-image marker, showing the
                    // uploaded file is the image.
                    Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(servidor).Take(2));

                    // Enviar senha por e-mail > Em massa (every employee with e-mail), then Manual (the password typed, for the first one listed)
                    DateTime antes = DateTime.Now.AddSeconds(-1);
                    using (var r = new Responde(f => false))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "popEnvSenhMassa_Click", null, EventArgs.Empty);
                        Assert.Contains("Senha enviada por e-mail a 2 servidor(es)", r.Mensagens);
                    }
                    using (var r = new Responde(f =>
                    {
                        // The lookup is accepted with its first row, which picks the servant for
                        // the manual password.
                        if (f is frmConsulta)
                        {
                            Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
                            return true;
                        }
                        if (f is frmAltSenha)
                        {
                            f.BeginInvoke((Action)(() =>
                            {
                                // Both password boxes get the same value before Ok.
                                controle<Control>(f, "edtSenha1").Text = "4321";
                                controle<Control>(f, "edtSenha2").Text = "4321";
                                controle<Button>(f, "btnOk").PerformClick();
                                f.DialogResult = DialogResult.OK;
                            }));
                            return true;
                        }
                        return false;
                    }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "popEnvSenhManual_Click", null, EventArgs.Empty);
                        Assert.Contains("Senha enviada por e-mail a 1 servidor(es)", r.Mensagens);
                    }
                    string[] mails = new DirectoryInfo("/var/lib/folhaweb/emails").GetFiles("*.eml").Where(a => a.LastWriteTime >= antes)
                        .Select(a => File.ReadAllText(a.FullName)).Where(t => t.Contains("@teste.example")).ToArray();
                    // Three mails: two from the mass sending and one from the manual sending.
                    Assert.Equal(3, mails.Length);
                    // Two mails to one address show the manual sending went to the servant whose
                    // address is asserted.
                    Assert.Equal(2, mails.Count(t => t.Contains("To: jose@teste.example")));
                    // The password stored on the portal is the program's encryption of the typed
                    // value.
                    Assert.Equal(Funcao.getEncript("4321"), utils.getTblParam(new Conexao(Conexao.Banco.MySQL, "mdb_11222333000181_folhaweb", "localhost", "folhaweb", "folhaweb"),
                        "select SENHA_SERVI from SERVIDOR where CPF_SERVI = @p0", "11144477735").Rows[0][0]);

                    // ... > Remover arquivos do portal > Contra-cheques: the month's payslips leave the portal
                    utils.getTblParam(web, "delete from dados_enviar where CNPJ_INSTI = @p0", "11222333000181");
                    utils.getTblParam(web, "insert into dados_enviar (CNPJ_INSTI, CODIG_VINCU, CODIG_FOLHA, CPF, EXERC_FOLHA) values (@p0, '1001', 1, @p1, 2014)",
                        "11222333000181", "52998224725");
                    using (var r = new Responde(f => { if (f is frmInputBox) controle<Control>(f, "edtText").Text = "04/2014"; return false; }))
                    {
                        Dialogos.Chama(infoBD.frmPrin, "popRemCtChq_Click", null, EventArgs.Empty);
                        Assert.Contains("Competência removida com sucesso", r.Mensagens);
                    }
                    // Removing the month leaves no payslip rows for the institution.
                    Assert.Equal(0, utils.getTblParam(web, "select CPF from dados_enviar where CNPJ_INSTI = @p0", "11222333000181").Rows.Count);
                }
                finally
                {
                    // The portal schemas this test created are dropped again, along with the image
                    // and settings file.
                    apagaBasesPortal();
                    File.Delete(jpg);
                    File.Delete(cfg);
                    infoBD.Conn.Close();
                }
            }
        }
        [Fact]
        public void Margem_PortalDeConsignacoes_ConveniosUsuariosEMargemDoMesEnviados()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                // Each portal base is a schema named with the institution prefix followed by the
                // base's name.
                Func<string, Conexao> acess = bd => new Conexao(Conexao.Banco.MySQL, "mdb_11222333000181_" + bd, "localhost", "folhaweb", "folhaweb");
                try
                {
                    // Agreement 7 is the one the new user is given below.
                    utils.execParam("insert into CONVENIADO (CODIG_CONVE, DESCR_CONVE, TIPO_CONVE) values (7, @p0, '1')", "BANCO CONSIGNADO");
                    utils.execParam("update SETOR set MARGE_SETOR = '1' where CODIG_SETOR = 1");
                    utils.execParam("update TIPO_EVENTO set MARGE_EVENT = '1'");
                    utils.setCfgExtra("PERCE_MARGCS", -1, "30");
                    apagaBasesPortal();

                    // Margem consignável > Sincronizar convênios: the institution and its agreements in RPMConsig.mdb
                    using (new Responde(f => false))
                        Dialogos.Chama(infoBD.frmPrin, "menConvMargem_Click", null, EventArgs.Empty);
                    // The synchronisation writes the institution and its agreements into the
                    // rpmconsig schema.
                    Assert.Equal("11222333000181", utils.getTblParam(acess("rpmconsig"), "select CNPJ_INSTI from INSTITUICOES").Rows[0][0]);
                    Assert.Equal("BANCO CONSIGNADO", utils.getTblParam(acess("rpmconsig"), "select DESCR_CONVE from CONVENIADO where CODIG_CONVE = 7").Rows[0][0]);

                    // ... > Usuários: a new user of the financial institution, given the agreement
                    using (new Responde(f =>
                    {
                        if (f is frmListUserSYRELINConsig)
                        {
                            // the lists are read from the portal in Shown, whose wait window lets this tick in before it ends: the
                            // clicks wait for the list of users, the last thing Shown loads
                            Timer espera = new Timer { Interval = 100 };
                            espera.Tick += (s, e) =>
                            {
                                if (controle<DataGridView>(f, "listUsers").DataSource == null) return;
                                // The timer is disposed before the clicks so they run exactly
                                // once.
                                espera.Dispose();
                                controle<Button>(f, "btnNovUsuar").PerformClick();
                                DataGridView conv = controle<DataGridView>(f, "listConvUser");
                                // The first agreement is ticked for the new user before the
                                // agreements are synchronised.
                                conv.Rows[0].Cells["OPC"].Value = true;
                                Dialogos.Chama(f, "btnSincConv_Click", null, EventArgs.Empty);
                                f.DialogResult = DialogResult.OK;
                            };
                            espera.Start();
                            return true;
                        }
                        if (f is frmCadUserSYRELINConsig)
                        {
                            controle<Control>(f, "edtDescInstFinan").Text = "BANCO CONSIGNADO";
                            controle<Control>(f, "edtDescUsuar").Text = "MARIA GERENTE";
                            controle<Control>(f, "edtLogin").Text = "maria";
                            controle<Control>(f, "edtSenha1").Text = "abc123";
                            controle<Control>(f, "edtSenha2").Text = "abc123";
                        }
                        return false;
                    }))
                        Dialogos.Chama(infoBD.frmPrin, "menUserMargem_Click", null, EventArgs.Empty);
                    DataTable us = utils.getTblParam(acess("syrelinconsig"), "select U.LOGIN_USUAR, UC.CODIG_CONVE from USUARIO U join USUAR_CONVENIO UC on UC.CODIG_USUAR = U.CODIG_USUAR");
                    // The user must exist with agreement 7 linked.
                    Assert.Equal("maria|7", us.Rows[0][0] + "|" + us.Rows[0][1]);

                    // ... > Margem mensal: the month's margins in margem.mdb, sent to the institution's folder 2014\04
                    infoBD.gravAtual(new byte[0], "Auxiliar.mdb", "", "0", true);
                    // The target is deleted first so the Access file read below comes from this
                    // run.
                    string enviado = "/var/lib/folhaweb/arquivos/Dados/CtChq/11222333000181/2014/04/margem.mdb";
                    File.Delete(enviado);
                    using (var r = new Responde(f =>
                    {
                        if (f is frmMargem)
                        {
                            // Calculate and Ok run after the answer returns, so windows they open
                            // are answered on later ticks.
                            f.BeginInvoke((Action)(() =>
                            {
                                Dialogos.Chama(f, "btnEfetCalc_Click", null, EventArgs.Empty);
                                Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
                                f.DialogResult = DialogResult.OK;
                            }));
                            return true;
                        }
                        return false;
                    }))
                        Dialogos.Chama(infoBD.frmPrin, "menMargMensal_Click", null, EventArgs.Empty);
                    // The uploaded file is read as an Access base, and one MENSAL row is expected
                    // per bond.
                    DataTable marg = utils.getDataSetAccess(enviado, "select MATRICULA, NOME, MARGEM from MENSAL order by MATRICULA").Tables[0];
                    Assert.Equal(2, marg.Rows.Count);
                    // Ordered by MATRICULA, the second row is bond 1002.
                    Assert.Equal("1002|JOSE CARLOS LIMA", marg.Rows[1][0] + "|" + marg.Rows[1][1]);
                }
                finally
                {
                    apagaBasesPortal();
                    File.Delete(cfg);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void Margem_ContratosDosConvenios_EventoFixoSemMesFinalListadoESincronizado()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                Conexao web = new Conexao(Conexao.Banco.MySQL, "mdb_11222333000181_syrelinconsig", "localhost", "folhaweb", "folhaweb");
                try
                {
                    emprestimo();
                    // Agreement 8 is tied to event 300, so bond 1002's fixed loan becomes its
                    // contract.
                    utils.execParam("insert into CONVENIADO (CODIG_CONVE, DESCR_CONVE, TIPO_CONVE, CODIG_EVENT) values (8, @p0, '1', 300)", "BANPARA");
                    // The start month is set and the end month left empty.
                    utils.execParam("update EVEN_FIXO set COMP1_EVENT = '042014', COMP2_EVENT = '' where CODIG_EVENT = 300");
                    apagaBasesPortal();
                    // A fixed event with a start month and no end month is listed and sent with an empty end
                    using (var r = new Responde(f => false))
                    using (frmMargContr frm = new frmMargContr())
                    {
                        frm.Show();
                        Application.DoEvents();
                        Dialogos.Chama(frm, "btnListar_Click", null, EventArgs.Empty);
                        DataGridView lista = controle<DataGridView>(frm, "listDetalhes");
                        Assert.Equal(1, lista.Rows.Count);
                        // The list shows the start month and an empty end.
                        Assert.Equal("04/2014|", lista.Rows[0].Cells["COMP_INICIAL"].Value + "|" + lista.Rows[0].Cells["COMP_FINAL"].Value);
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                    }
                    DataTable ct = utils.getTblParam(web, "select CODIG_CONVE, CPF_CONSIG, COMPE_INICI, COMPE_FINAL from CONTRATOS");
                    // The web contract stores the start as year followed by month and keeps the
                    // end empty.
                    Assert.Equal("8|11144477735|201404|", string.Join("|", ct.Rows[0].ItemArray.Select(o => o.ToString())));
                }
                finally
                {
                    apagaBasesPortal();
                    File.Delete(cfg);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void Margem_ContratosDosConvenios_DescontoDaFolhaListadoESincronizadoComAWeb()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                string cfg = config();
                Conexao web = new Conexao(Conexao.Banco.MySQL, "mdb_11222333000181_syrelinconsig", "localhost", "folhaweb", "folhaweb");
                try
                {
                    emprestimo();
                    utils.execParam("insert into CONVENIADO (CODIG_CONVE, DESCR_CONVE, TIPO_CONVE, CODIG_EVENT) values (8, @p0, '1', 300)", "BANPARA");
                    // Both start and end months are set for this contract.
                    utils.execParam("update EVEN_FIXO set COMP1_EVENT = '042014', COMP2_EVENT = '032015' where CODIG_EVENT = 300");
                    apagaBasesPortal();
                    // Margem consignável > Contratos dos convênios: the loan of 04/2014 is missing on the web, Sincronizar sends it
                    using (var r = new Responde(f => false))
                    using (frmMargContr frm = new frmMargContr())
                    {
                        frm.Show();
                        Application.DoEvents();
                        // The screen opens on the month of the last processed payroll.
                        Assert.Equal("04/2014", controle<Control>(frm, "edtCompet").Text);
                        Dialogos.Chama(frm, "btnListar_Click", null, EventArgs.Empty);
                        DataGridView lista = controle<DataGridView>(frm, "listDetalhes");
                        Assert.Equal(1, lista.Rows.Count);
                        // The listed value is the fixed event's 250.
                        Assert.Equal("BANPARA|JOSE CARLOS LIMA|250", lista.Rows[0].Cells["CONVENIADO"].Value + "|" + lista.Rows[0].Cells["NOME"].Value + "|" + lista.Rows[0].Cells["VALOR"].Value);
                        // The listing reports the one contract not yet on the web.
                        Assert.Contains("faltando sincronizar: 1", r.Mensagens);
                        Dialogos.Chama(frm, "btnOk_Click", null, EventArgs.Empty);
                        Dialogos.Chama(frm, "btnListar_Click", null, EventArgs.Empty);
                        // After Ok sends it and the list is refreshed, nothing is left to send and
                        // Ok is disabled.
                        Assert.False(controle<Button>(frm, "btnOk").Enabled);
                    }
                    DataTable ct = utils.getTblParam(web, "select CODIG_CONVE, CPF_CONSIG, VALOR_PARCE, COMPE_INICI, COMPE_FINAL from CONTRATOS");
                    // A double column is printed with its own ToString, so 250 appears as 250 and
                    // the row reads agreement, CPF, value, start and end.
                    Assert.Equal("8|11144477735|250|201404|201503", string.Join("|", ct.Rows[0].ItemArray.Select(o => o is double ? ((double)o).ToString() : o.ToString())));
                }
                finally
                {
                    apagaBasesPortal();
                    File.Delete(cfg);
                    infoBD.Conn.Close();
                }
            }
        }
    }
}
